namespace PriceChecker.Forms
{
    partial class Checker
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.AddToPrint1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.AddToPrint5 = new System.Windows.Forms.Button();
            this.PrintCount = new System.Windows.Forms.Label();
            this.AddToPrint_1 = new System.Windows.Forms.Button();
            this.AddToPrint_5 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // AddToPrint1
            // 
            this.AddToPrint1.Enabled = false;
            this.AddToPrint1.Location = new System.Drawing.Point(78, 233);
            this.AddToPrint1.Name = "AddToPrint1";
            this.AddToPrint1.Size = new System.Drawing.Size(122, 35);
            this.AddToPrint1.TabIndex = 6;
            this.AddToPrint1.Tag = "1";
            this.AddToPrint1.Text = "+1";
            this.AddToPrint1.Click += new System.EventHandler(this.AddToPrinter_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 207);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(114, 19);
            this.label3.Text = "Кол-во копий:";
            this.label3.ParentChanged += new System.EventHandler(this.label3_ParentChanged);
            // 
            // AddToPrint5
            // 
            this.AddToPrint5.Enabled = false;
            this.AddToPrint5.Location = new System.Drawing.Point(202, 233);
            this.AddToPrint5.Name = "AddToPrint5";
            this.AddToPrint5.Size = new System.Drawing.Size(35, 35);
            this.AddToPrint5.TabIndex = 15;
            this.AddToPrint5.Tag = "5";
            this.AddToPrint5.Text = "+5";
            this.AddToPrint5.Click += new System.EventHandler(this.AddToPrinter_Click);
            // 
            // PrintCount
            // 
            this.PrintCount.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.PrintCount.Location = new System.Drawing.Point(126, 206);
            this.PrintCount.Name = "PrintCount";
            this.PrintCount.Size = new System.Drawing.Size(101, 20);
            this.PrintCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // AddToPrint_1
            // 
            this.AddToPrint_1.Enabled = false;
            this.AddToPrint_1.Location = new System.Drawing.Point(40, 233);
            this.AddToPrint_1.Name = "AddToPrint_1";
            this.AddToPrint_1.Size = new System.Drawing.Size(36, 35);
            this.AddToPrint_1.TabIndex = 19;
            this.AddToPrint_1.Tag = "-1";
            this.AddToPrint_1.Text = "-1";
            this.AddToPrint_1.Click += new System.EventHandler(this.AddToPrinter_Click);
            // 
            // AddToPrint_5
            // 
            this.AddToPrint_5.Enabled = false;
            this.AddToPrint_5.Location = new System.Drawing.Point(3, 233);
            this.AddToPrint_5.Name = "AddToPrint_5";
            this.AddToPrint_5.Size = new System.Drawing.Size(35, 35);
            this.AddToPrint_5.TabIndex = 20;
            this.AddToPrint_5.Tag = "-5";
            this.AddToPrint_5.Text = "-5";
            this.AddToPrint_5.Click += new System.EventHandler(this.AddToPrinter_Click);
            // 
            // Checker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.AddToPrint_5);
            this.Controls.Add(this.AddToPrint_1);
            this.Controls.Add(this.PrintCount);
            this.Controls.Add(this.AddToPrint5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.AddToPrint1);
            this.KeyPreview = true;
            this.Name = "Checker";
            this.Text = "Проверка цен";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button AddToPrint1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button AddToPrint5;
        private System.Windows.Forms.Label PrintCount;
        private System.Windows.Forms.Button AddToPrint_1;
        private System.Windows.Forms.Button AddToPrint_5;
    }
}
