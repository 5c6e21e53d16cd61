/*
 * Main menu window whose buttons each open another screen as a modal dialog and dispose it once it
 * closes. The load and save buttons first ask for a file through a file dialog and, only when the
 * user confirms, open ProgressForm with the chosen path and a ProcessType telling it to import or
 * export.
 */
using System;
using System.Windows.Forms;

namespace PriceChecker.Forms
{
    /// <summary>
    /// Main window: opens the price check, inventory and settings screens, and imports or exports
    /// goods through the progress screen.
    /// </summary>
    public class MainForm : Form
    {
        private System.Windows.Forms.Button checkPrice;
        private System.Windows.Forms.Button inventory;
        private System.Windows.Forms.Button settings;
        private System.Windows.Forms.Button loadGoods;
        private System.Windows.Forms.Button saveGoods;

        public MainForm()
            : base()
        {
            InitializeComponent();
        }

        private void checkPrice_Click(object sender, EventArgs e)
        {
            ShowScreen(new Checker());
        }

        private void inventory_Click(object sender, EventArgs e)
        {
            ShowScreen(new InventoryForm());
        }

        private void settings_Click(object sender, EventArgs e)
        {
            ShowScreen(new ConfigurationForm());
        }

        private void loadGoods_Click(object sender, EventArgs e)
        {
            // The import dialog offers CSV files and also all files, so a file with another
            // extension can still be picked.
            RunProcess(new OpenFileDialog { Filter = "CSV (*.csv)|*.csv|Все файлы (*.*)|*.*" }, ProcessType.Load);
        }

        private void saveGoods_Click(object sender, EventArgs e)
        {
            // DefaultExt makes a name typed without an extension get ".csv" added.
            RunProcess(new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", DefaultExt = "csv" }, ProcessType.Save);
        }

        /// <summary>
        /// Asks for the file, then imports or exports it on the progress screen.
        /// </summary>
        private static void RunProcess(FileDialog dialog, ProcessType processType)
        {
            // The using disposes the dialog whether the user confirms or cancels.
            using (dialog)
            {
                // On Cancel or close the method returns and no progress screen opens.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ShowScreen(new ProgressForm(processType, dialog.FileName));
                }
            }
        }

        /// <summary>
        /// ShowDialog blocks until the screen closes, and a form closed after ShowDialog is not
        /// disposed automatically, so the using releases it.
        /// </summary>
        private static void ShowScreen(Form form)
        {
            using (form)
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// The buttons are stacked 56 pixels apart, each 40 high, and every Click is wired to its
        /// handler; layout scales from a 96 DPI design.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkPrice = new System.Windows.Forms.Button();
            this.inventory = new System.Windows.Forms.Button();
            this.settings = new System.Windows.Forms.Button();
            this.loadGoods = new System.Windows.Forms.Button();
            this.saveGoods = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkPrice
            // 
            this.checkPrice.Location = new System.Drawing.Point(5, 10);
            this.checkPrice.Name = "checkPrice";
            this.checkPrice.Size = new System.Drawing.Size(230, 40);
            this.checkPrice.TabIndex = 0;
            this.checkPrice.Text = "Проверка цен";
            this.checkPrice.Click += new System.EventHandler(this.checkPrice_Click);
            // 
            // inventory
            // 
            this.inventory.Location = new System.Drawing.Point(5, 66);
            this.inventory.Name = "inventory";
            this.inventory.Size = new System.Drawing.Size(230, 40);
            this.inventory.TabIndex = 1;
            this.inventory.Text = "Инвентаризация";
            this.inventory.Click += new System.EventHandler(this.inventory_Click);
            // 
            // settings
            // 
            this.settings.Location = new System.Drawing.Point(5, 122);
            this.settings.Name = "settings";
            this.settings.Size = new System.Drawing.Size(230, 40);
            this.settings.TabIndex = 2;
            this.settings.Text = "Настройки";
            this.settings.Click += new System.EventHandler(this.settings_Click);
            // 
            // loadGoods
            // 
            this.loadGoods.Location = new System.Drawing.Point(5, 178);
            this.loadGoods.Name = "loadGoods";
            this.loadGoods.Size = new System.Drawing.Size(230, 40);
            this.loadGoods.TabIndex = 3;
            this.loadGoods.Text = "Загрузить товары";
            this.loadGoods.Click += new System.EventHandler(this.loadGoods_Click);
            // 
            // saveGoods
            // 
            this.saveGoods.Location = new System.Drawing.Point(5, 234);
            this.saveGoods.Name = "saveGoods";
            this.saveGoods.Size = new System.Drawing.Size(230, 40);
            this.saveGoods.TabIndex = 4;
            this.saveGoods.Text = "Выгрузить ценники и остатки";
            this.saveGoods.Click += new System.EventHandler(this.saveGoods_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.saveGoods);
            this.Controls.Add(this.loadGoods);
            this.Controls.Add(this.settings);
            this.Controls.Add(this.inventory);
            this.Controls.Add(this.checkPrice);
            this.Name = "MainForm";
            this.Text = "Меню";
            this.ResumeLayout(false);
        }
    }
}
