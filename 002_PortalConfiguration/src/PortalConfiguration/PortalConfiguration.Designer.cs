namespace PortalConfiguration
{
    partial class PortalConfiguration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortalConfiguration));
            this.uctDMS1 = new uctDMS();
            this.SuspendLayout();
            // 
            // uctDMS1
            // 
            this.uctDMS1.BackColor = System.Drawing.Color.White;
            this.uctDMS1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uctDMS1.Location = new System.Drawing.Point(0, 0);
            this.uctDMS1.Margin = new System.Windows.Forms.Padding(5);
            this.uctDMS1.Name = "uctDMS1";
            this.uctDMS1.Size = new System.Drawing.Size(632, 573);
            this.uctDMS1.TabIndex = 0;
            // 
            // PortalConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(632, 573);
            this.Controls.Add(this.uctDMS1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "PortalConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Doc Office Manager - Configuration";
            this.ResumeLayout(false);
        }

        private uctDMS uctDMS1;
    }
}
