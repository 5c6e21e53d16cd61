using System;
using System.Linq;
using System.Windows.Forms;
using PriceChecker.Utils;

namespace PriceChecker.Forms
{
    public partial class Checker : CommonCheckForm
    {
        public Checker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The count buttons stay disabled while no item is shown, so the click handler only meets
        /// a null good if called another way.
        /// </summary>
        protected override void DoSetCurrentGood()
        {
            AddToPrint1.Enabled = AddToPrint5.Enabled = AddToPrint_1.Enabled = AddToPrint_5.Enabled = PrintCount.Enabled =  (good != null);
            if (good != null)
            {
                PrintCount.Text = good.PrintCount.ToString();
            }

        }

        private void AddToPrinter_Click(object sender, EventArgs e)
        {
            if (CurrentGood == null) return;
            // The button Tag holds the signed step, for example "-5". The item is clamped at zero
            // and the shared total changes by the item's real change, so the two stay in step.
            var previousCount = CurrentGood.PrintCount;
            CurrentGood.PrintCount += int.Parse(((Button)sender).Tag.ToString());
            CurrentGood.PrintCount = Math.Max(0, CurrentGood.PrintCount);
            repository.UpdateTotalPrintCount(CurrentGood.PrintCount - previousCount);
            PrintCount.Text = CurrentGood.PrintCount.ToString();
            repository.SaveGood(CurrentGood);
            // Focus goes back to the code box so the next scan lands there.
            codeTextBox.Focus();
        }

        private void label3_ParentChanged(object sender, EventArgs e)
        {

        }
    }
}
