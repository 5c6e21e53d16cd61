/*
 * Holds one good as read from the database, together with the raw scanned code, from which
 * weight-barcode status and weight are worked out on each access. ToCsv writes the fields
 * separated by semicolons in the order code, name, price, quantity, print count, inventory count,
 * with price and inventory formatted to two decimals.
 */
using PriceChecker.Utils;

namespace PriceChecker.Models
{
    public class Good
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public double Price { get; set; }
        public int PrintCount { get; set; }
        public int Quantity { get; set; }
        public double InventoryCount { get; set; }
        public string SourceCode { get; set; }
        public bool IsWeight => SourceCode.IsWeightGood();
        public double Weight => SourceCode.ExtractWeightGood();

        public override string ToString()
        {
            return $"{Code} {Name}: {Price}";
        }

        public string ToCsv()
        {
            return $"{Code}{Constants.Delimeter}{Name}{Constants.Delimeter}{Price.ToString("0.00")}{Constants.Delimeter}{Quantity}{Constants.Delimeter}{PrintCount}{Constants.Delimeter}{InventoryCount.ToString("0.00")}";
        }
    }
}
