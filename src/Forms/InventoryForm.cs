/*
 * An inventory screen built on CommonCheckForm. After a code lookup, focus moves to a count box,
 * where Enter saves the counted quantity for that good and returns focus to the code box for the
 * next scan. A count that is already stored can be added to or replaced, and the picture button
 * restores the count the good had when it was looked up.
 */
using System;
using System.Windows.Forms;
using PriceChecker.Utils;

namespace PriceChecker.Forms
{
    public class InventoryForm : CommonCheckForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox InventoryCount;
        private System.Windows.Forms.PictureBox pictureBox1;
        protected System.Windows.Forms.Label lTotalQuantity;
        protected System.Windows.Forms.Label totalQuantity;

        /// <summary>
        /// The count the current good had when it was looked up; the picture button restores it,
        /// and it is reset to 0 when no good is found.
        /// </summary>
        private double _previousValue = 0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (InventoryForm));
            this.label3 = new System.Windows.Forms.Label();
            this.InventoryCount = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lTotalQuantity = new System.Windows.Forms.Label();
            this.totalQuantity = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 233);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 21);
            this.label3.Text = "Количество:";
            // 
            // InventoryCount
            // 
            this.InventoryCount.Location = new System.Drawing.Point(109, 229);
            this.InventoryCount.Name = "InventoryCount";
            this.InventoryCount.Size = new System.Drawing.Size(95, 25);
            this.InventoryCount.TabIndex = 2;
            this.InventoryCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InventoryCount_KeyDown);
            this.InventoryCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InventoryCount_KeyPress);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image) (resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(209, 229);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 21);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // lTotalQuantity
            // 
            this.lTotalQuantity.Location = new System.Drawing.Point(3, 205);
            this.lTotalQuantity.Name = "lTotalQuantity";
            this.lTotalQuantity.Size = new System.Drawing.Size(108, 20);
            this.lTotalQuantity.Text = "Подсчитанно:";
            // 
            // totalQuantity
            // 
            this.totalQuantity.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.totalQuantity.Location = new System.Drawing.Point(109, 201);
            this.totalQuantity.Name = "totalQuantity";
            this.totalQuantity.Size = new System.Drawing.Size(117, 26);
            this.totalQuantity.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // InventoryForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.lTotalQuantity);
            this.Controls.Add(this.totalQuantity);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.InventoryCount);
            this.Controls.Add(this.label3);
            this.Name = "InventoryForm";
            this.Text = "Инвентаризация";
            this.Activated += new System.EventHandler(this.InventoryForm_Activated);
            this.ResumeLayout(false);
        }

        public InventoryForm()
            : base()
        {
            // The base constructor has already created the shared code, name and price controls;
            // this call adds the inventory controls beside them.
            InitializeComponent();
            codeTextBox.Focus();
        }

        protected override void DoSetCurrentGood()
        {
            if ( good != null )
            {
                _previousValue = good.InventoryCount;
                if ( good.IsWeight )
                {
                    // Weighed goods get their weight filled in, so 1.25 shows as 1.250; piece
                    // goods keep the box's current text.
                    InventoryCount.Text = good.Weight.ToString("0.000");
                }
                InventoryCount.Focus();
                InventoryCount.SelectAll();
            }
            else
            {
                _previousValue = 0;
                InventoryCount.Text = string.Empty;
            }
        }

        protected override void SetQuantityValue(Models.Good good)
        {
            base.SetQuantityValue( good );
            // The counted-so-far value uses three decimals for weighed goods (2.5 shows as 2.500)
            // and none for pieces.
            if ( good.IsWeight )
            {
                totalQuantity.Text = good.InventoryCount.ToString("0.000");
            }
            else
            {
                totalQuantity.Text = good.InventoryCount.ToString("0");
            }
        }


        private void InventoryCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }

            SaveGood();
            codeTextBox.Focus();
        }

        private void InventoryCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the key. Backspace, digits, '.' and ',' always pass;
            // any other character passes only if the text with it appended still parses as a
            // float.
            e.Handled = !IntegerList.Contains(e.KeyChar)
                        && e.KeyChar != '.'
                        && e.KeyChar != ','
                        && !(InventoryCount.Text + e.KeyChar).IsFloatValue();

        }

        private void InventoryForm_Activated(object sender, EventArgs e)
        {
            codeTextBox.Focus();
        }

        private void SaveGood()
        {
            // Nothing is saved when no good is shown or the entered number equals the stored
            // count, though KeyDown still sends focus back to the code box.
            if (good == null || good.InventoryCount == InventoryCount.Text.ToFloat())
            {
                return;
            }
            if (InventoryCount.Text.ToFloat() > 5000 )
            {
                if (MessageBox.Show(string.Format("Слишком большое число!{0}Вы уверены что хотите продолжить?", Environment.NewLine), "Учет", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    InventoryCount.Text = string.Empty;
                    InventoryCount.Focus();
                    return;
                }
            }

            // With 3 already counted and 2 entered, Yes stores 5 and No stores 2; a stored count
            // of zero or below is simply replaced.
            if (good.InventoryCount > 0)
            {
                if (MessageBox.Show(string.Format("Добавить {0} к посчитанному количеству {1}{2}Да - Добавить, Нет - Заменить", InventoryCount.Text, good.InventoryCount.ToString("0.000"), Environment.NewLine), "Учет", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    good.InventoryCount += InventoryCount.Text.ToFloat();
                }
                else
                {
                    good.InventoryCount = InventoryCount.Text.ToFloat();
                }
            }
            else
            {
                good.InventoryCount = InventoryCount.Text.ToFloat();
            }

            repository.SaveGood( good );
            // Clearing the code box raises TextChanged without a line break, so no lookup runs.
            restQuantity.Text = totalQuantity.Text = codeTextBox.Text = GoodName.Text = GoodPrice.Text = InventoryCount.Text = string.Empty;            
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (good == null)
            {
                return;
            }
            if ( good.IsWeight )
            {
                InventoryCount.Text = _previousValue.ToString("0.000");
            }
            else
            {
                InventoryCount.Text = _previousValue.ToString("0.##");
            }
        }
    }
}
