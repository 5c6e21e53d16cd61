/*
 * End-to-end tests that drive the screens and Repository against the database file
 * Repository.DatabaseName. Each test deletes that file and imports sample goods first. Forms are
 * shown without a message loop, so scanner input is simulated by setting text, and key, click and
 * activate events by invoking the protected On methods through reflection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PriceChecker.Forms;
using PriceChecker.Infrastucture;
using PriceChecker.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriceChecker.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Fields per line are Code;Name;Price;Quantity;PrintCount;InventoryCount; code 12345 is
        /// the item behind the weighed barcodes used below.
        /// </summary>
        private const string Goods = "1;test name;1.50;10;0;0.00\n12345;Apples by weight;89.90;25;0;0.00\n4600000000017;Milk;65.00;12;0;0.00\n";

        /// <summary>
        /// Deleting the file makes Repository start from a new database; LoadGoods is given null
        /// instead of a progress form.
        /// </summary>
        private static Repository NewDatabase(string goods = Goods)
        {
            File.Delete(Repository.DatabaseName);
            var repository = new Repository();
            repository.LoadGoods(WriteFile(goods), null);
            return repository;
        }

        private static string WriteFile(string text)
        {
            var fileName = Path.GetTempFileName();
            File.WriteAllText(fileName, text);
            return fileName;
        }

        /// <summary>
        /// Find searches nested controls too; Single throws if the name is missing or repeated, so
        /// a renamed control fails the test.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// The trailing newline stands in for the Enter a scanner sends after a code.
        /// </summary>
        private static void Scan(Form form, string code) => Find<TextBox>(form, "codeTextBox").Text = code + Environment.NewLine;

        /// <summary>
        /// Events such as KeyDown cannot be raised from outside a control, so the protected On
        /// method is called directly.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs args) =>
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });

        [Fact]
        public void PriceCheckShowsGoodByCodeAndWeighedBarcodeAndUnknownCode()
        {
            NewDatabase();
            using (var checker = new Checker())
            {
                checker.Show();
                // The weighed barcode resolves to good 12345.
                Scan(checker, "2112345012500");
                Assert.Equal("Apples by weight", Find<Label>(checker, "GoodName").Text);
                Assert.Equal(string.Format("{0:0.00}", 89.9), Find<Label>(checker, "GoodPrice").Text);
                // With showQuantity false the stock is masked.
                Assert.Equal("XXXXX", Find<Label>(checker, "restQuantity").Text);

                // AppConfig is shared by all tests, so finally resets it for later ones.
                Configuration.Configuration.AppConfig.SetValue("showQuantity", true);
                try
                {
                    Scan(checker, "1");
                    Assert.Equal("10", Find<Label>(checker, "restQuantity").Text);
                }
                finally
                {
                    Configuration.Configuration.AppConfig.SetValue("showQuantity", false);
                }

                // An unknown code shows the red message and clears the price.
                Scan(checker, "999");
                Assert.Equal("!!! Товар не найден !!!", Find<Label>(checker, "GoodName").Text);
                Assert.Equal(Color.Red, Find<Label>(checker, "GoodName").ForeColor);
                Assert.Equal(string.Empty, Find<Label>(checker, "GoodPrice").Text);
            }
        }

        [Fact]
        public void PrintTagButtonsKeepGoodAndTotalInStepAndNeverBelowZero()
        {
            var repository = NewDatabase();
            using (var checker = new Checker())
            {
                checker.Show();
                // Trace: good 1 gets +5, giving 5 and total 5; good 12345 gets +1, giving 1 and
                // total 6; −5 would give −4, so it stops at 0 and the total drops by only 1, back
                // to 5.
                Scan(checker, "1");
                Find<Button>(checker, "AddToPrint5").PerformClick();
                Scan(checker, "12345");
                Find<Button>(checker, "AddToPrint1").PerformClick();
                Find<Button>(checker, "AddToPrint_5").PerformClick();
                Assert.Equal("0", Find<Label>(checker, "PrintCount").Text);
            }
            // Values are read from the repository after the form is disposed, so they were saved.
            Assert.Equal(0, repository.GetGoodByCode("12345").PrintCount);
            Assert.Equal(5, repository.GetGoodByCode("1").PrintCount);
            Assert.Equal(5, repository.GetTotalPrintCount());
        }

        [Fact]
        public void InventoryPrefillsWeightAndSavesCountOnEnter()
        {
            var repository = NewDatabase();
            using (var form = new InventoryForm())
            {
                form.Show();
                Scan(form, "2112345012500");
                var count = Find<TextBox>(form, "InventoryCount");
                // The 1.25 weight from the barcode is prefilled with three decimals in the current
                // culture.
                Assert.Equal(1.25.ToString("0.000"), count.Text);
                // Enter stores the count.
                Raise(count, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            }
            Assert.Equal(1.25, repository.GetGoodByCode("12345").InventoryCount);
        }

        [Fact]
        public void InventoryPictureRestoresStoredCountAndKeyFilterLetsOnlyNumbersIn()
        {
            // The stored InventoryCount is 3.
            var repository = NewDatabase("7;Bread;30.00;5;0;3.00\n");
            using (var form = new InventoryForm())
            {
                form.Show();
                Scan(form, "7");
                var count = Find<TextBox>(form, "InventoryCount");
                count.Text = "9";
                // The picture click discards the typed 9 and shows the stored 3; the stored count
                // stays 3.
                Raise(Find<PictureBox>(form, "pictureBox1"), "OnClick", EventArgs.Empty);
                Assert.Equal("3", count.Text);

                // Handled true means the key is rejected: digits, comma and backspace pass,
                // letters do not.
                Func<char, bool> blocked = key =>
                {
                    var args = new KeyPressEventArgs(key);
                    Raise(count, "OnKeyPress", args);
                    return args.Handled;
                };
                Assert.False(blocked('5'));
                Assert.False(blocked(','));
                Assert.False(blocked('\b'));
                Assert.True(blocked('a'));
            }
            Assert.Equal(3, repository.GetGoodByCode("7").InventoryCount);
        }

        [Fact]
        public void SettingsShowTotalAndClearTagsAndCounts()
        {
            var repository = NewDatabase("10;A;1.00;1;2;4.00\n20;B;2.00;1;0;1.50\n");
            repository.UpdateTotalPrintCount(2);
            using (var form = new ConfigurationForm())
            {
                form.Show();
                // Activated is raised by hand because Show without a message loop may not raise
                // it, and TotalPrint is filled there.
                Raise(form, "OnActivated", EventArgs.Empty);
                Assert.Equal("2", Find<Label>(form, "TotalPrint").Text);
            }
            repository.ClearPrintCount();
            repository.ClearInventoryCount();
            Assert.Equal(0, repository.GetTotalPrintCount());
            foreach (var code in new[] { "10", "20" })
            {
                Assert.Equal(0, repository.GetGoodByCode(code).PrintCount);
                Assert.Equal(0, repository.GetGoodByCode(code).InventoryCount);
            }
        }

        [Fact]
        public void ImportUpsertsByCodeAndKeepsPrintCount()
        {
            var repository = NewDatabase();
            var good = repository.GetGoodByCode("1");
            good.PrintCount = 4;
            repository.SaveGood(good);

            // Code 1 exists and 555 does not, so this covers both update and insert.
            using (var form = new ProgressForm(ProcessType.Load, WriteFile("1;renamed;2.00;7;0;0.00\n555;new;3.00;1;0;0.00\n")))
            {
                // ShowDialog returns because the Shown handler closes the form after the work.
                form.ShowDialog();
            }

            good = repository.GetGoodByCode("1");
            // Name, price and quantity come from the file, but the PrintCount of 4 set above is
            // kept.
            Assert.Equal(new object[] { "renamed", 2.0, 7, 4 }, new object[] { good.Name, good.Price, good.Quantity, good.PrintCount });
            Assert.Equal("new", repository.GetGoodByCode("555").Name);
        }

        [Fact]
        public void ExportWritesOnlyGoodsWithTagsOrCountsAsCsv()
        {
            // Good 10 has tags and 20 has a count, so only they are exported; good 30 has neither.
            var repository = NewDatabase("10;A;1.50;10;2;0.00\n20;B;2.00;1;0;1.25\n30;C;3.00;1;0;0.00\n");
            var fileName = Path.GetTempFileName();
            using (var form = new ProgressForm(ProcessType.Save, fileName))
            {
                form.ShowDialog();
            }
            var expected = new[] { "10", "20" }.Select(code =>
            {
                var good = repository.GetGoodByCode(code);
                // The exported lines carry Quantity 0, so the expected text is built with it
                // zeroed.
                good.Quantity = 0;
                return good.ToCsv();
            });
            Assert.Equal(expected, File.ReadAllLines(fileName));
            Assert.Equal(2, CsvHelper.ReadGoods(fileName).Count);
        }

        [Fact]
        public void NewDatabaseHasSampleGoodAndPrintTotal()
        {
            // A new database starts with sample good 1 priced 1.23.
            File.Delete(Repository.DatabaseName);
            var repository = new Repository();
            var good = repository.GetGoodByCode("1");
            Assert.Equal("test name", good.Name);
            Assert.Equal(1.23, good.Price);
            repository.UpdateTotalPrintCount(3);
            Assert.Equal(3, repository.GetTotalPrintCount());
        }

        [Fact]
        public void WeighedGoodsCodesAreReducedToItemCodeAndWeight()
        {
            // A 13-digit code starting "21" yields code 12345 and weight 1.25.
            Assert.True("2112345012500".IsWeightGood());
            Assert.Equal("12345", "2112345012500".ExtractGoodCode());
            Assert.Equal(1.25, "2112345012500".ExtractWeightGood(), 3);

            // A 17-digit zero-padded code yields the same item and weight.
            Assert.True("00000001234501250".IsWeightGood());
            Assert.Equal("12345", "00000001234501250".ExtractGoodCode());
            Assert.Equal(1.25, "00000001234501250".ExtractWeightGood(), 3);

            Assert.True("00000000123401250".IsWeightGood());
            Assert.Equal("1234", "00000000123401250".ExtractGoodCode());

            // A 13-digit code with eight zeros is too short for a weight, or with more for an item code.
            Assert.Equal(0, "0000000012345".ExtractWeightGood());
            Assert.Equal("0000000000123", "0000000000123".ExtractGoodCode());

            // A code too short to hold a weight and an ordinary 13-digit code pass through
            // unchanged, with weight 0.
            foreach (var plain in new[] { "211234", "4600000000017" })
            {
                Assert.False(plain.IsWeightGood());
                Assert.Equal(plain, plain.ExtractGoodCode());
                Assert.Equal(0, plain.ExtractWeightGood());
            }
        }
    }
}
