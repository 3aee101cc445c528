/*
 * Main configuration window, which hosts the docked uctDMS control. Its title and icon come from
 * the designer defaults and are then replaced at runtime. Any failure is logged, and the designer
 * value stays in place.
 */
using OPI;
using System;
using System.Drawing;
using System.Windows.Forms;
using OfficeAPI;

namespace PortalConfiguration
{
    public partial class PortalConfiguration : Form
    {
        public PortalConfiguration()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because that call also sets Icon and would
            // overwrite the runtime logo.
            InitResources();
            Traduction();
        }

        private void Traduction()
        {
            try
            {
                this.Text = I18n._("PortalConfiguration.Form.Name");
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }
        private void InitResources()
        {
            try
            {
                this.Icon = new Icon(OfficeConst.LogoIcon);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }
    }
}
