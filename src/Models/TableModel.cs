namespace PriceChecker.Models
{
    /// <summary>
    /// A row of "pragma table_info"; only the column name is read.
    /// </summary>
    public class TableModel
    {
        public string name { get; set; }
    }
}
