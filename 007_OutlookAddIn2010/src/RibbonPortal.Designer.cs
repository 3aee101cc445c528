namespace OutlookAddIn2010
{
    partial class RibbonPortal
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.RibbonTabPortal = this.Factory.CreateRibbonTab();
            this.groupPortal = this.Factory.CreateRibbonGroup();
            this.btnClass = this.Factory.CreateRibbonButton();
            // 
            // RibbonTabPortal
            // 
            this.RibbonTabPortal.Groups.Add(this.groupPortal);
            this.RibbonTabPortal.Label = "SyviRio";
            this.RibbonTabPortal.Name = "RibbonTabPortal";
            // 
            // groupPortal
            // 
            this.groupPortal.Items.Add(this.btnClass);
            this.groupPortal.Label = "Classement";
            this.groupPortal.Name = "groupPortal";
            // 
            // btnClass
            // 
            this.btnClass.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnClass.Label = "Classer";
            this.btnClass.Name = "btnClass";
            this.btnClass.ShowImage = true;
            this.btnClass.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnClass_Click);
            // 
            // RibbonPortal
            // 
            this.Name = "RibbonPortal";
            this.RibbonType = "Microsoft.Outlook.Mail.Read";
            this.Tabs.Add(this.RibbonTabPortal);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
        }

        internal Microsoft.Office.Tools.Ribbon.RibbonTab RibbonTabPortal;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupPortal;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnClass;
    }
}
