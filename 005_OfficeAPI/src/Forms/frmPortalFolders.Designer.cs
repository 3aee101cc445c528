namespace OfficeAPI.Forms
{
    partial class frmPortalFolders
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
            this.lblChooseFolder = new System.Windows.Forms.Label();
            this.tvwFolders = new System.Windows.Forms.TreeView();
            this.btnClass = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblChooseFolder
            // 
            this.lblChooseFolder.Location = new System.Drawing.Point(12, 9);
            this.lblChooseFolder.Name = "lblChooseFolder";
            this.lblChooseFolder.Size = new System.Drawing.Size(410, 20);
            this.lblChooseFolder.TabIndex = 0;
            this.lblChooseFolder.Text = "Choisissez le dossier de destination";
            // 
            // tvwFolders
            // 
            this.tvwFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvwFolders.HideSelection = false;
            this.tvwFolders.Location = new System.Drawing.Point(12, 32);
            this.tvwFolders.Name = "tvwFolders";
            this.tvwFolders.Size = new System.Drawing.Size(410, 300);
            this.tvwFolders.TabIndex = 1;
            this.tvwFolders.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvwFolders_BeforeExpand);
            // 
            // btnClass
            // 
            this.btnClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClass.Location = new System.Drawing.Point(216, 342);
            this.btnClass.Name = "btnClass";
            this.btnClass.Size = new System.Drawing.Size(100, 30);
            this.btnClass.TabIndex = 2;
            this.btnClass.Text = "Classer";
            this.btnClass.UseVisualStyleBackColor = false;
            this.btnClass.Click += new System.EventHandler(this.btnClass_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(322, 342);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Annuler";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmPortalFolders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(434, 384);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClass);
            this.Controls.Add(this.tvwFolders);
            this.Controls.Add(this.lblChooseFolder);
            this.MinimizeBox = false;
            this.Name = "frmPortalFolders";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dossiers du portail";
            this.Load += new System.EventHandler(this.frmPortalFolders_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblChooseFolder;
        private System.Windows.Forms.TreeView tvwFolders;
        private System.Windows.Forms.Button btnClass;
        private System.Windows.Forms.Button btnCancel;
    }
}
