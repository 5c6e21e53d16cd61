/*
 * Looks up a good by the code typed or scanned into a multiline box and shows its name, price and
 * stock. A line break in the box runs ValidateGood, which assigns CurrentGood to fill the labels
 * or show a red not-found message. It then calls DoSetCurrentGood so subclasses can act on the
 * result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PriceChecker.Configuration;
using PriceChecker.Infrastucture;
using PriceChecker.Models;


namespace PriceChecker.Forms
{
	public class CommonCheckForm : Form
	{
		protected IRepository repository;
		protected Good good;
		/// <summary>
		/// Static, so every form shares it; it holds Backspace (8) and, once a form is built, the
		/// digit codes 48 to 57, which subclasses use to filter typed keys.
		/// </summary>
		protected static readonly List<int> IntegerList = new List<int> { (int)Keys.Back };

		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Label restQuantityLabel;
		protected System.Windows.Forms.Label restQuantity;
		protected System.Windows.Forms.Label label2;
		protected System.Windows.Forms.Label GoodPrice;
		protected System.Windows.Forms.Label GoodName;
		protected System.Windows.Forms.Label label1;
		protected System.Windows.Forms.TextBox codeTextBox;
        
		public CommonCheckForm()
		{
			for (var i = 0; i <= 9; i++)
			{
				IntegerList.Add(i + 48);
			}

		    repository = new Repository();
			InitializeComponent();
		}

		private void codeTextBox_TextChanged(object sender, EventArgs e)
		{
			// A scanner or the Enter key ends the code with a line break; until that arrives, each
			// keystroke only edits the text.
			if (codeTextBox.Text.Contains(Environment.NewLine) )
			{
				ValidateGood();
			}
		}

	    protected void ValidateGood()
	    {			
	        // Blank or whitespace-only input is ignored and the previous good stays shown; the box
	        // is emptied so its line break does not fire a lookup on each key of the next scan.
	        if (String.IsNullOrEmpty(codeTextBox.Text.Trim()))
	        {
	            codeTextBox.Text = string.Empty;
	            return;
	        }

	        CurrentGood = repository.GetGoodByCode(codeTextBox.Text.Trim());
	        // Writing back the trimmed code drops the line break, so the TextChanged this raises
	        // does not start a second lookup; selecting all lets the next scan replace the code.
	        codeTextBox.Text = codeTextBox.Text.Trim();
	        codeTextBox.Focus();
	        codeTextBox.SelectAll();

	        DoSetCurrentGood();
	    }

        protected virtual void SetQuantityValue(Good good)
        {
            // The setting is read on every lookup, so a saved change takes effect on the next
            // scan; when the setting is off, the stock is masked.
            restQuantity.Text = Configuration.Configuration.AppConfig.GetValue<bool>("showQuantity")
	                        ? good.Quantity.ToString()
	                        : "XXXXX";
        }

	    public Good CurrentGood
		{
			get { return good; }
			set
			{
				good = value;
				if (good != null)
				{
					GoodName.ForeColor = Color.Black;
					GoodName.Text = good.Name;
					// Always two decimals, so 12.5 shows as 12.50 with the current culture's
					// separator.
					GoodPrice.Text = string.Format("{0:0.00}", good.Price);
                    SetQuantityValue(good);
				}
                else 
				{
					GoodName.ForeColor = Color.Red;
					GoodName.Text = "!!! Товар не найден !!!";
					GoodPrice.Text = string.Empty;
					restQuantity.Text = string.Empty;
					ClearSubInfo();
				}
			}
		}

		protected void ClearSubInfo()
		{
			GoodPrice.Text = string.Empty;
		}

		private void CommonCheckForm_Activated(object sender, EventArgs e)
		{
			codeTextBox.Focus();
		}

		private void codeTextBox_GotFocus(object sender, EventArgs e)
		{
			codeTextBox.SelectAll();
		}

        private void restQuantityLabel_ParentChanged(object sender, System.EventArgs e)
        {
          
        }

        protected virtual void DoSetCurrentGood()
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.restQuantityLabel = new System.Windows.Forms.Label();
            this.restQuantity = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.GoodPrice = new System.Windows.Forms.Label();
            this.GoodName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.codeTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // restQuantityLabel
            // 
            this.restQuantityLabel.Location = new System.Drawing.Point(3, 179);
            this.restQuantityLabel.Name = "restQuantityLabel";
            this.restQuantityLabel.Size = new System.Drawing.Size(75, 20);
            this.restQuantityLabel.Text = "Остаток:";
            this.restQuantityLabel.ParentChanged += new System.EventHandler(this.restQuantityLabel_ParentChanged);
            // 
            // restQuantity
            // 
            this.restQuantity.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.restQuantity.Location = new System.Drawing.Point(101, 175);
            this.restQuantity.Name = "restQuantity";
            this.restQuantity.Size = new System.Drawing.Size(126, 26);
            this.restQuantity.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 149);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 20);
            this.label2.Text = "Цена:";
            // 
            // GoodPrice
            // 
            this.GoodPrice.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.GoodPrice.Location = new System.Drawing.Point(101, 145);
            this.GoodPrice.Name = "GoodPrice";
            this.GoodPrice.Size = new System.Drawing.Size(126, 26);
            this.GoodPrice.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // GoodName
            // 
            this.GoodName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.GoodName.Location = new System.Drawing.Point(3, 59);
            this.GoodName.Name = "GoodName";
            this.GoodName.Size = new System.Drawing.Size(234, 75);
            this.GoodName.Tag = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 20);
            this.label1.Text = "Код:";
            // 
            // codeTextBox
            // 
            this.codeTextBox.Location = new System.Drawing.Point(54, 34);
            this.codeTextBox.Multiline = true;
            this.codeTextBox.Name = "codeTextBox";
            this.codeTextBox.Size = new System.Drawing.Size(183, 21);
            this.codeTextBox.TabIndex = 6;
            this.codeTextBox.TextChanged += new System.EventHandler(this.codeTextBox_TextChanged);
            this.codeTextBox.GotFocus += new System.EventHandler(this.codeTextBox_GotFocus);
            // 
            // CommonCheckForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.restQuantityLabel);
            this.Controls.Add(this.restQuantity);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.GoodPrice);
            this.Controls.Add(this.GoodName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.codeTextBox);
            this.Name = "CommonCheckForm";
            this.Text = "CommonCheckForm";
            this.Activated += new System.EventHandler(this.CommonCheckForm_Activated);
            this.ResumeLayout(false);
        }
	}
}
