namespace AddInManager
{
    partial class FrmManager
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
            this.flpOffice = new System.Windows.Forms.FlowLayoutPanel();
            this.gbxExplorer = new System.Windows.Forms.GroupBox();
            this.pictureBoxExplorer = new System.Windows.Forms.PictureBox();
            this.lblExplorerState = new System.Windows.Forms.Label();
            this.btnExplorerAdd = new System.Windows.Forms.Button();
            this.btnExplorerRemove = new System.Windows.Forms.Button();
            this.lblInstallMessage = new System.Windows.Forms.Label();
            this.progressBarInstall = new System.Windows.Forms.ProgressBar();
            this.btnInstallAll = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbxExplorer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExplorer)).BeginInit();
            this.SuspendLayout();
            // 
            // flpOffice
            // 
            this.flpOffice.AutoScroll = true;
            this.flpOffice.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpOffice.Location = new System.Drawing.Point(12, 12);
            this.flpOffice.Name = "flpOffice";
            this.flpOffice.Size = new System.Drawing.Size(625, 360);
            this.flpOffice.TabIndex = 0;
            this.flpOffice.WrapContents = false;
            // 
            // gbxExplorer
            // 
            this.gbxExplorer.Controls.Add(this.pictureBoxExplorer);
            this.gbxExplorer.Controls.Add(this.lblExplorerState);
            this.gbxExplorer.Controls.Add(this.btnExplorerAdd);
            this.gbxExplorer.Controls.Add(this.btnExplorerRemove);
            this.gbxExplorer.Location = new System.Drawing.Point(12, 378);
            this.gbxExplorer.Name = "gbxExplorer";
            this.gbxExplorer.Size = new System.Drawing.Size(595, 60);
            this.gbxExplorer.TabIndex = 1;
            this.gbxExplorer.TabStop = false;
            this.gbxExplorer.Text = "Explorateur";
            // 
            // pictureBoxExplorer
            // 
            this.pictureBoxExplorer.Image = global::AddInManager.Properties.Resources.folder_xp_icon_20x20;
            this.pictureBoxExplorer.Location = new System.Drawing.Point(10, 24);
            this.pictureBoxExplorer.Name = "pictureBoxExplorer";
            this.pictureBoxExplorer.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxExplorer.TabIndex = 0;
            this.pictureBoxExplorer.TabStop = false;
            // 
            // lblExplorerState
            // 
            this.lblExplorerState.Location = new System.Drawing.Point(40, 26);
            this.lblExplorerState.Name = "lblExplorerState";
            this.lblExplorerState.Size = new System.Drawing.Size(265, 20);
            this.lblExplorerState.TabIndex = 1;
            // 
            // btnExplorerAdd
            // 
            this.btnExplorerAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExplorerAdd.Location = new System.Drawing.Point(330, 20);
            this.btnExplorerAdd.Name = "btnExplorerAdd";
            this.btnExplorerAdd.Size = new System.Drawing.Size(120, 28);
            this.btnExplorerAdd.TabIndex = 2;
            this.btnExplorerAdd.Text = "Installer";
            this.btnExplorerAdd.UseVisualStyleBackColor = false;
            this.btnExplorerAdd.Click += new System.EventHandler(this.btnExplorerAdd_Click);
            // 
            // btnExplorerRemove
            // 
            this.btnExplorerRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExplorerRemove.Location = new System.Drawing.Point(460, 20);
            this.btnExplorerRemove.Name = "btnExplorerRemove";
            this.btnExplorerRemove.Size = new System.Drawing.Size(120, 28);
            this.btnExplorerRemove.TabIndex = 3;
            this.btnExplorerRemove.Text = "Désinstaller";
            this.btnExplorerRemove.UseVisualStyleBackColor = false;
            this.btnExplorerRemove.Click += new System.EventHandler(this.btnExplorerRemove_Click);
            // 
            // lblInstallMessage
            // 
            this.lblInstallMessage.Location = new System.Drawing.Point(12, 448);
            this.lblInstallMessage.Name = "lblInstallMessage";
            this.lblInstallMessage.Size = new System.Drawing.Size(330, 20);
            this.lblInstallMessage.TabIndex = 2;
            // 
            // progressBarInstall
            // 
            this.progressBarInstall.Location = new System.Drawing.Point(12, 470);
            this.progressBarInstall.Name = "progressBarInstall";
            this.progressBarInstall.Size = new System.Drawing.Size(330, 14);
            this.progressBarInstall.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarInstall.TabIndex = 3;
            this.progressBarInstall.Visible = false;
            // 
            // btnInstallAll
            // 
            this.btnInstallAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInstallAll.Location = new System.Drawing.Point(357, 452);
            this.btnInstallAll.Name = "btnInstallAll";
            this.btnInstallAll.Size = new System.Drawing.Size(120, 28);
            this.btnInstallAll.TabIndex = 4;
            this.btnInstallAll.Text = "Tout installer";
            this.btnInstallAll.UseVisualStyleBackColor = false;
            this.btnInstallAll.Click += new System.EventHandler(this.btnInstallAll_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(487, 452);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 28);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Fermer";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(649, 494);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnInstallAll);
            this.Controls.Add(this.progressBarInstall);
            this.Controls.Add(this.lblInstallMessage);
            this.Controls.Add(this.gbxExplorer);
            this.Controls.Add(this.flpOffice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add-in Manager";
            this.gbxExplorer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExplorer)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flpOffice;
        private System.Windows.Forms.GroupBox gbxExplorer;
        private System.Windows.Forms.PictureBox pictureBoxExplorer;
        private System.Windows.Forms.Label lblExplorerState;
        private System.Windows.Forms.Button btnExplorerAdd;
        private System.Windows.Forms.Button btnExplorerRemove;
        private System.Windows.Forms.Label lblInstallMessage;
        private System.Windows.Forms.ProgressBar progressBarInstall;
        private System.Windows.Forms.Button btnInstallAll;
        private System.Windows.Forms.Button btnClose;
    }
}
