using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PriceChecker.Models;

namespace PriceChecker.Utils
{
    /// <summary>
    /// Reads and writes the goods files; a line holds the fields in the order Good.ToCsv writes
    /// them: Code, Name, Price, Quantity, PrintCount, InventoryCount.
    /// </summary>
    public static class CsvHelper
    {
        public static List<Good> ReadGoods(string fileName)
        {
            return File.ReadAllLines(fileName, Encoding.UTF8)
                .Where(line => !string.IsNullOrWhiteSpace(line))
                .Select(line => line.Split(Constants.Delimeter))
                .Select(fields => new Good
                {
                    Code = fields[0],
                    Name = fields[1],
                    Price = fields[2].ToFloat(),
                    Quantity = fields[3].ToInt(),
                    PrintCount = fields[4].ToInt(),
                    InventoryCount = fields[5].ToFloat()
                })
                .ToList();
        }

        public static void WriteGoods(string fileName, StringBuilder builder)
        {
            File.WriteAllText(fileName, builder.ToString(), new UTF8Encoding(false));
        }
    }
}
