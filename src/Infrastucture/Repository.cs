/*
 * Stores goods in a SQLite file at a fixed path, opening a fresh connection for each operation and
 * closing it before returning. The constructor creates or upgrades the database before any other
 * call can run. Lookups turn scanned codes into item codes, saves write back print and inventory
 * counts, and bulk import and export go through CsvHelper with progress reported every ten rows. A
 * single-row PrintCount table holds the running total of labels to print, and callers adjust it
 * together with each item's own count.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PriceChecker.Interfaces;
using PriceChecker.Migration;
using PriceChecker.Models;
using PriceChecker.Utils;
using System.Data;
using Dapper;
using System.Data.SQLite;

namespace PriceChecker.Infrastucture
{
    public class Repository : IRepository
    {
        /// <summary>
        /// A rooted path with no drive letter; the same string serves the existence check, file
        /// creation and the connection string.
        /// </summary>
        public const string DatabaseName = @"\Program Files\PriceChecker\goods.db";

        public IDbConnection GetConnection()
        {
            // With Pooling=False, disposing a connection really closes it instead of returning it
            // to a pool.
            var connection = new SQLiteConnection($"Data Source={DatabaseName};Pooling=False;Version=3");
            connection.Open();
            return connection;
        }
        public Repository()
        {
            InitDatabase();
        }

        public void CloseDb()
        {
            using (var db = GetConnection())
            {
                db.Close();
            }
        }

        public Good GetGoodByCode(string codeParam)
        {
            using (IDbConnection db = GetConnection())
            {
                // The scanned code is reduced to an item code first, so the weight barcode
                // "2100123012345" looks up "00123"; Printcount is aliased to match the property
                // name.
                var goods =
                    db.Query<Good>(
                        "select [Code], [Name], [Price], [Quantity], Printcount as [PrintCount], [InventoryCount] from goods where Code = @Code",
                        new { Code = StringExtension.ExtractGoodCode(codeParam) });
                db.Close();
                var result = goods.FirstOrDefault();
                if (result != null)
                {
                    // The full scanned string is kept so IsWeight and Weight can read it; without
                    // it they would see null and give false and 0.
                    result.SourceCode = codeParam;
                }
                return result;

            }
        }

        public void SaveGood(Good good)
        {
            using (IDbConnection db = GetConnection())
            {
                // Only the two counts are written back; a code with no matching row changes
                // nothing and raises no error.
                db.Execute(
                    "update goods set PrintCount = @PrintCount, InventoryCount = @InventoryCount where Code = @Code",
                    new {good.PrintCount, good.InventoryCount, good.Code});
                db.Close();

            }
        }

        public void LoadGoods(string fileName, IProgressForm progressForm)
        {
            using (IDbConnection db = GetConnection())
            {
                var goods = CsvHelper.ReadGoods(fileName);
                if (progressForm != null) progressForm.SetMax(goods.Count());
                var number = 0;
                foreach (var good in goods)
                {
                    // Upsert: for an existing code, Name, Price, Quantity and InventoryCount are
                    // replaced while PrintCount is kept, so a reimport leaves print counts as they
                    // were.
                    db.Execute("insert into goods(Code, Name, Price, PrintCount, Quantity, InventoryCount) values(@Code, @Name, @Price, @PrintCount, @Quantity, @InventoryCount) ON CONFLICT(Code) DO UPDATE SET Name=excluded.Name, Price=excluded.Price, Quantity = excluded.Quantity, InventoryCount = excluded.InventoryCount;", new { good.Code, good.Name, good.Price, good.PrintCount, good.Quantity, good.InventoryCount });
                    number++;
                    // Progress is reported on every tenth row: with 25 rows SetCurrent gets 10 and
                    // 20, and the final 25 is not reported.
                    if (number%10 == 0)
                    {
                        if (progressForm != null) progressForm.SetCurrent(number);
                    }
                }
                db.Close();
            }
        }

        public void GenerateGoodsToPrint(string fileName, IProgressForm progressForm)
        {
            using (IDbConnection db = GetConnection())
            {
                // Only rows with a positive print or inventory count are exported; Quantity is not
                // selected, so ToCsv writes it as 0.
                var goods = db.Query<Good>("select [Code], [Name], [Price], [PrintCount], [InventoryCount] from goods where PrintCount > 0 or InventoryCount > 0");
                var builder = new StringBuilder();
                if (progressForm != null) progressForm.SetMax(goods.Count());
                var number = 0;
                foreach (var good in goods)
                {
                    builder.AppendLine(good.ToCsv());
                    number++;
                    if (number%10 == 0)
                    {
                        if (progressForm != null) progressForm.SetCurrent(number);
                    }
                }
                CsvHelper.WriteGoods(fileName, builder);
                db.Close();
            }
        }

        /// <summary>
        /// An existing file gets any missing tables plus the migration; a new file gets the goods
        /// table and one sample row, and then the same tables and migration as an existing one.
        /// </summary>
        private void InitDatabase()
        {
            if (File.Exists(DatabaseName))
            {
                using (IDbConnection db = GetConnection())
                {
                    db.Execute(
                        "create table IF NOT EXISTS goods (Code varchar(100) primary key, Name varchar(100), Price varchar(20), PrintCount int, Quantity int)");
                    db.Execute(
                        "CREATE TABLE IF NOT EXISTS PrintCount (Id Int primary key, PrintCount int default 0)");
                    // Guarantees the single total row with Id 1 exists without resetting a total
                    // that is already stored.
                    db.Execute("insert or ignore into PrintCount(Id, PrintCount) VALUES(1, 0)");
                    

                    var migration = new DatabaseMigration(db);
                    migration.Migrate();
                }
            }
            else
            {
                try
                {
                    SQLiteConnection.CreateFile(DatabaseName);
                    
                    using (var db = GetConnection())
                    {
                        db.Execute("create table IF NOT EXISTS goods (Code varchar(100) primary key, Name varchar(100), Price varchar(20), PrintCount int, Quantity int)");
                        // The sample row gives five values, one for each column of the table just
                        // created.
                        db.Execute("insert into goods values('1', 'test name', '1.23', 0, 0)");
                        db.Close();
                    }
                }
                catch (Exception ex)
                {
                    // The error is shown and then rethrown, so the Repository constructor fails.
                    MessageBox.Show($"Не могу создать базу данных. {ex.Message}");
                    throw;
                }
                // The file now exists, so this second call takes the first branch, adding the
                // PrintCount table and running the migration; the recursion is one level deep.
                InitDatabase();
            }
        }

        public void UpdateTotalPrintCount(int value)
        {
            using (IDbConnection db = GetConnection())
            {
                // The total is clamped at zero: a total of 3 with value -5 becomes 0.
                db.Execute("update PrintCount set PrintCount = Max(0, PrintCount + @value)", new { value });
                db.Close();
            }
        }

        public int GetTotalPrintCount()
        {
            using (IDbConnection db = GetConnection())
            {
                var totals = db.Query<int>("SELECT PrintCount FROM PrintCount");
                db.Close();
                // If the table is empty, FirstOrDefault returns 0.
                return totals.FirstOrDefault();
            }
        }

        public void ClearPrintCount()
        {
            using (IDbConnection db = GetConnection())
            {
                // Item counts and the total are reset together so they stay consistent.
                db.Execute("update goods set PrintCount = 0 where PrintCount > 0");
                db.Execute("update PrintCount set PrintCount = 0");
                db.Close();
            }
        }

        public void ClearInventoryCount()
        {
            using (IDbConnection db = GetConnection())
            {
                // Only inventory counts are cleared; the print total is left as it is.
                db.Execute("update goods set InventoryCount = 0 where InventoryCount > 0 ");
                db.Close();
            }
        }
    }
}
