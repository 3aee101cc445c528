namespace OutlookAddIn2010
{
    partial class frmEmailsInProgress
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
            this.components = new System.ComponentModel.Container();
            this.lblWait = new System.Windows.Forms.Label();
            this.lstMails = new System.Windows.Forms.ListBox();
            this.progressBarWait = new System.Windows.Forms.ProgressBar();
            this.timerProgress = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblWait
            // 
            this.lblWait.Location = new System.Drawing.Point(12, 9);
            this.lblWait.Name = "lblWait";
            this.lblWait.Size = new System.Drawing.Size(360, 32);
            this.lblWait.TabIndex = 0;
            this.lblWait.Text = "Classement en cours...";
            // 
            // lstMails
            // 
            this.lstMails.Location = new System.Drawing.Point(12, 44);
            this.lstMails.Name = "lstMails";
            this.lstMails.Size = new System.Drawing.Size(360, 108);
            this.lstMails.TabIndex = 1;
            // 
            // progressBarWait
            // 
            this.progressBarWait.Location = new System.Drawing.Point(12, 160);
            this.progressBarWait.Name = "progressBarWait";
            this.progressBarWait.Size = new System.Drawing.Size(360, 14);
            this.progressBarWait.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarWait.TabIndex = 2;
            // 
            // timerProgress
            // 
            this.timerProgress.Enabled = true;
            this.timerProgress.Interval = 500;
            this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
            // 
            // frmEmailsInProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 186);
            this.ControlBox = false;
            this.Controls.Add(this.progressBarWait);
            this.Controls.Add(this.lstMails);
            this.Controls.Add(this.lblWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmEmailsInProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SyviRio";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblWait;
        private System.Windows.Forms.ListBox lstMails;
        private System.Windows.Forms.ProgressBar progressBarWait;
        private System.Windows.Forms.Timer timerProgress;
    }
}
