namespace AddInManager
{
    partial class uctOffice2007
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uctOffice2007));
            this.gbxOffice2007 = new System.Windows.Forms.GroupBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.installOutlookAddin2007 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.installPowerPointAddin2007 = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.installExcelAddin2007 = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.installWordAddin2007 = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.gbxOffice2007.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxOffice2007
            // 
            this.gbxOffice2007.BackColor = System.Drawing.Color.White;
            this.gbxOffice2007.Controls.Add(this.pictureBox4);
            this.gbxOffice2007.Controls.Add(this.pictureBox3);
            this.gbxOffice2007.Controls.Add(this.pictureBox2);
            this.gbxOffice2007.Controls.Add(this.pictureBox1);
            this.gbxOffice2007.Controls.Add(this.installOutlookAddin2007);
            this.gbxOffice2007.Controls.Add(this.label21);
            this.gbxOffice2007.Controls.Add(this.installPowerPointAddin2007);
            this.gbxOffice2007.Controls.Add(this.label22);
            this.gbxOffice2007.Controls.Add(this.installExcelAddin2007);
            this.gbxOffice2007.Controls.Add(this.label23);
            this.gbxOffice2007.Controls.Add(this.installWordAddin2007);
            this.gbxOffice2007.Controls.Add(this.label24);
            this.gbxOffice2007.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxOffice2007.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbxOffice2007.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.gbxOffice2007.ForeColor = System.Drawing.Color.Orange;
            this.gbxOffice2007.Location = new System.Drawing.Point(0, 0);
            this.gbxOffice2007.Name = "gbxOffice2007";
            this.gbxOffice2007.Size = new System.Drawing.Size(595, 168);
            this.gbxOffice2007.TabIndex = 16;
            this.gbxOffice2007.TabStop = false;
            this.gbxOffice2007.Text = "Microsoft Office 2007";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::AddInManager.Properties.Resources.ms_outlook_2007;
            this.pictureBox4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox4.Location = new System.Drawing.Point(6, 112);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(20, 20);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 11;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::AddInManager.Properties.Resources.ms_powerpoint_2007;
            this.pictureBox3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox3.Location = new System.Drawing.Point(6, 82);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 10;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::AddInManager.Properties.Resources.ms_excel_2007;
            this.pictureBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox2.Location = new System.Drawing.Point(6, 52);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::AddInManager.Properties.Resources.ms_word_2007;
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(6, 22);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // installOutlookAddin2007
            // 
            this.installOutlookAddin2007.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("installOutlookAddin2007.BackgroundImage")));
            this.installOutlookAddin2007.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.installOutlookAddin2007.FlatAppearance.BorderSize = 0;
            this.installOutlookAddin2007.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installOutlookAddin2007.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.installOutlookAddin2007.ForeColor = System.Drawing.Color.White;
            this.installOutlookAddin2007.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.installOutlookAddin2007.Location = new System.Drawing.Point(355, 108);
            this.installOutlookAddin2007.Name = "installOutlookAddin2007";
            this.installOutlookAddin2007.Size = new System.Drawing.Size(130, 28);
            this.installOutlookAddin2007.TabIndex = 7;
            this.installOutlookAddin2007.Text = "   Installer";
            this.installOutlookAddin2007.UseVisualStyleBackColor = true;
            this.installOutlookAddin2007.Click += new System.EventHandler(this.installOutlookAddin2007_Click);
            this.installOutlookAddin2007.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.installOutlookAddin2007.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.installOutlookAddin2007.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label21.Location = new System.Drawing.Point(50, 115);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(118, 15);
            this.label21.TabIndex = 6;
            this.label21.Text = "Outlook Addin 2007";
            // 
            // installPowerPointAddin2007
            // 
            this.installPowerPointAddin2007.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("installPowerPointAddin2007.BackgroundImage")));
            this.installPowerPointAddin2007.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.installPowerPointAddin2007.FlatAppearance.BorderSize = 0;
            this.installPowerPointAddin2007.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installPowerPointAddin2007.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.installPowerPointAddin2007.ForeColor = System.Drawing.Color.White;
            this.installPowerPointAddin2007.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.installPowerPointAddin2007.Location = new System.Drawing.Point(355, 78);
            this.installPowerPointAddin2007.Name = "installPowerPointAddin2007";
            this.installPowerPointAddin2007.Size = new System.Drawing.Size(130, 28);
            this.installPowerPointAddin2007.TabIndex = 5;
            this.installPowerPointAddin2007.Text = "   Installer";
            this.installPowerPointAddin2007.UseVisualStyleBackColor = true;
            this.installPowerPointAddin2007.Click += new System.EventHandler(this.installPowerPointAddin2007_Click);
            this.installPowerPointAddin2007.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.installPowerPointAddin2007.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.installPowerPointAddin2007.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label22.Location = new System.Drawing.Point(50, 85);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(138, 15);
            this.label22.TabIndex = 4;
            this.label22.Text = "PowerPoint Addin 2007";
            // 
            // installExcelAddin2007
            // 
            this.installExcelAddin2007.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("installExcelAddin2007.BackgroundImage")));
            this.installExcelAddin2007.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.installExcelAddin2007.FlatAppearance.BorderSize = 0;
            this.installExcelAddin2007.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installExcelAddin2007.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.installExcelAddin2007.ForeColor = System.Drawing.Color.White;
            this.installExcelAddin2007.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.installExcelAddin2007.Location = new System.Drawing.Point(355, 48);
            this.installExcelAddin2007.Name = "installExcelAddin2007";
            this.installExcelAddin2007.Size = new System.Drawing.Size(130, 28);
            this.installExcelAddin2007.TabIndex = 3;
            this.installExcelAddin2007.Text = "   Installer";
            this.installExcelAddin2007.UseVisualStyleBackColor = false;
            this.installExcelAddin2007.Click += new System.EventHandler(this.installExcelAddin2007_Click);
            this.installExcelAddin2007.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.installExcelAddin2007.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.installExcelAddin2007.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label23.Location = new System.Drawing.Point(50, 55);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(102, 15);
            this.label23.TabIndex = 2;
            this.label23.Text = "Excel Addin 2007";
            // 
            // installWordAddin2007
            // 
            this.installWordAddin2007.BackColor = System.Drawing.Color.White;
            this.installWordAddin2007.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("installWordAddin2007.BackgroundImage")));
            this.installWordAddin2007.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.installWordAddin2007.FlatAppearance.BorderSize = 0;
            this.installWordAddin2007.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installWordAddin2007.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.installWordAddin2007.ForeColor = System.Drawing.Color.White;
            this.installWordAddin2007.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.installWordAddin2007.Location = new System.Drawing.Point(355, 18);
            this.installWordAddin2007.Name = "installWordAddin2007";
            this.installWordAddin2007.Size = new System.Drawing.Size(130, 28);
            this.installWordAddin2007.TabIndex = 1;
            this.installWordAddin2007.Text = "   Installer";
            this.installWordAddin2007.UseVisualStyleBackColor = false;
            this.installWordAddin2007.Click += new System.EventHandler(this.installWordAddin2007_Click);
            this.installWordAddin2007.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.installWordAddin2007.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.installWordAddin2007.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label24.Location = new System.Drawing.Point(50, 25);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(104, 15);
            this.label24.TabIndex = 0;
            this.label24.Text = "Word Addin 2007";
            // 
            // uctOffice2007
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gbxOffice2007);
            this.Name = "uctOffice2007";
            this.Size = new System.Drawing.Size(595, 168);
            this.Load += new System.EventHandler(this.uctOffice2007_Load);
            this.gbxOffice2007.ResumeLayout(false);
            this.gbxOffice2007.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxOffice2007;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        public System.Windows.Forms.Button installOutlookAddin2007;
        private System.Windows.Forms.Label label21;
        public System.Windows.Forms.Button installPowerPointAddin2007;
        private System.Windows.Forms.Label label22;
        public System.Windows.Forms.Button installExcelAddin2007;
        private System.Windows.Forms.Label label23;
        public System.Windows.Forms.Button installWordAddin2007;
        private System.Windows.Forms.Label label24;
        public System.Windows.Forms.PictureBox pictureBox1;
    }
}
