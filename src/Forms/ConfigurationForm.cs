/*
 * A settings screen that shows how many price tags have been picked, lets the user reset those
 * picks or the inventory counts, and stores the show-quantity option. Each action opens its own
 * Repository, and the total is read again whenever the form is activated.
 */
using System;
using System.Windows.Forms;
using PriceChecker.Configuration;
using PriceChecker.Infrastucture;

namespace PriceChecker.Forms
{
    public class ConfigurationForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button clearToPrinter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label TotalPrint;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button clearInventoryCount;
        public System.Windows.Forms.CheckBox showQuantity;
        private System.Windows.Forms.Label lShowQuantity;

        public ConfigurationForm()
            : base()
        {
            InitializeComponent();
            lShowQuantity.Text = string.Format("Показывать остатки {0}при инвентаризации", Environment.NewLine);
            // When the stored value is true, setting Checked raises CheckStateChanged, so the
            // handler saves that same value back once during construction.
            showQuantity.Checked = Configuration.Configuration.AppConfig.GetValue<bool>("showQuantity");        
        }

        private void clearToPrinter_Click(object sender, EventArgs e)
        {
            // Button2 makes No the default, so pressing Enter cancels; the form closes only after
            // a confirmed reset.
            if (MessageBox.Show("Вы уверены, что хотите очистить ранее отобранные ценники?", "Сброс", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                var repository = new Repository();
                repository.ClearPrintCount();
                TotalPrint.Text = "0";
                MessageBox.Show("Данные успешно очищены!");
                Close();
            }
        }

        private void Configuration_Activated(object sender, EventArgs e)
        {
            var repository = new Repository();
            // Read again on every activation, so the total is current each time the form comes to
            // the front.
            TotalPrint.Text = repository.GetTotalPrintCount().ToString();
        }

        private void clearInventoryCount_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Вы уверены, что хотите сбросить подсчитанное количество для товаров?", "Сброс", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                var repository = new Repository();
                repository.ClearInventoryCount();
                MessageBox.Show("Данные успешно сброшены!");
                Close();
            }
        }

        private void showQuantity_CheckStateChanged(object sender, EventArgs e)
        {
            // Saved at once on every change; CommonCheckForm reads this key on each lookup.
            Configuration.Configuration.AppConfig.SetValue("showQuantity", showQuantity.Checked);
            Configuration.Configuration.AppConfig.Save();
        }

        private void lShowQuantity_ParentChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The show-quantity checkbox and its label are created with Visible set to false.
        /// </summary>
        private void InitializeComponent()
        {
            this.clearToPrinter = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TotalPrint = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.clearInventoryCount = new System.Windows.Forms.Button();
            this.showQuantity = new System.Windows.Forms.CheckBox();
            this.lShowQuantity = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // clearToPrinter
            // 
            this.clearToPrinter.Location = new System.Drawing.Point(153, 69);
            this.clearToPrinter.Name = "clearToPrinter";
            this.clearToPrinter.Size = new System.Drawing.Size(80, 29);
            this.clearToPrinter.TabIndex = 0;
            this.clearToPrinter.Text = "Очистить";
            this.clearToPrinter.Click += new System.EventHandler(this.clearToPrinter_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 29);
            this.label1.Text = "Очистить отобранные ценники";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 29);
            this.label2.Text = "Общее количество отобранных ценников";
            // 
            // TotalPrint
            // 
            this.TotalPrint.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.TotalPrint.Location = new System.Drawing.Point(153, 30);
            this.TotalPrint.Name = "TotalPrint";
            this.TotalPrint.Size = new System.Drawing.Size(79, 29);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 29);
            this.label3.Text = "Сброс подсчитанного количество";
            // 
            // clearInventoryCount
            // 
            this.clearInventoryCount.Location = new System.Drawing.Point(153, 108);
            this.clearInventoryCount.Name = "clearInventoryCount";
            this.clearInventoryCount.Size = new System.Drawing.Size(80, 29);
            this.clearInventoryCount.TabIndex = 4;
            this.clearInventoryCount.Text = "Сбросить";
            this.clearInventoryCount.Click += new System.EventHandler(this.clearInventoryCount_Click);
            // 
            // showQuantity
            // 
            this.showQuantity.Location = new System.Drawing.Point(5, 140);
            this.showQuantity.Name = "showQuantity";
            this.showQuantity.Size = new System.Drawing.Size(24, 26);
            this.showQuantity.TabIndex = 8;
            this.showQuantity.Visible = false;
            this.showQuantity.CheckStateChanged += new System.EventHandler(this.showQuantity_CheckStateChanged);
            // 
            // lShowQuantity
            // 
            this.lShowQuantity.Location = new System.Drawing.Point(35, 140);
            this.lShowQuantity.Name = "lShowQuantity";
            this.lShowQuantity.Size = new System.Drawing.Size(197, 35);
            this.lShowQuantity.Visible = false;
            this.lShowQuantity.ParentChanged += new System.EventHandler(this.lShowQuantity_ParentChanged);
            // 
            // ConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.lShowQuantity);
            this.Controls.Add(this.showQuantity);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.clearInventoryCount);
            this.Controls.Add(this.TotalPrint);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.clearToPrinter);
            this.Name = "ConfigurationForm";
            this.Text = "Настройки";
            this.Activated += new System.EventHandler(this.Configuration_Activated);
            this.ResumeLayout(false);
        }
    }
}
