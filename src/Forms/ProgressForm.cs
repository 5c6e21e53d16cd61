/*
 * Modal screen that runs the goods import or export on the UI thread as soon as it is first shown,
 * then closes itself, which returns control to the caller's ShowDialog. Repository reports
 * progress back through the IProgressForm methods SetMax and SetCurrent while the work runs.
 */
using System;
using System.Windows.Forms;
using PriceChecker.Infrastucture;
using PriceChecker.Interfaces;

namespace PriceChecker.Forms
{
    /// <summary>
    /// Progress screen: once shown it imports (Load) or exports (Save) the goods file, reporting
    /// to its progress bar, and then closes.
    /// </summary>
    public class ProgressForm : Form, IProgressForm
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar;

        private readonly ProcessType _processType;
        private readonly string _fileName;

        public ProgressForm(ProcessType processType, string fileName)
            : base()
        {
            _processType = processType;
            _fileName = fileName;
            // InitializeComponent must run first because the next line uses label1.
            InitializeComponent();
            label1.Text = processType == ProcessType.Load ? "Загрузка товаров..." : "Выгрузка товаров...";
        }

        public void SetMax(int value)
        {
            // Call this before SetCurrent, since ProgressBar throws when Value is set above
            // Maximum.
            progressBar.Maximum = value;
        }

        public void SetCurrent(int value)
        {
            progressBar.Value = value;
            // Update repaints at once, because the work blocks the UI thread and no paint messages
            // are handled until it ends.
            progressBar.Update();
        }

        private void ProgressForm_Shown(object sender, EventArgs e)
        {
            // Refresh paints the form before the blocking work starts, so the label and bar are
            // visible.
            Refresh();
            var repository = new Repository();
            if (_processType == ProcessType.Load)
            {
                repository.LoadGoods(_fileName, this);
            }
            else
            {
                repository.GenerateGoodsToPrint(_fileName, this);
            }
            // Closing here ends the caller's ShowDialog.
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 110);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(230, 20);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(5, 135);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(230, 25);
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label1);
            this.Name = "ProgressForm";
            this.Text = "Обработка";
            this.Shown += new System.EventHandler(this.ProgressForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
