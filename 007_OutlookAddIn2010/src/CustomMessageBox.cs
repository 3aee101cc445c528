using System.Windows.Forms;

namespace OutlookAddIn2010
{
    /// <summary>
    /// The add-in's own message window, created at start-up.
    /// </summary>
    public partial class CustomMessageBox : Form
    {
        public CustomMessageBox()
        {
            InitializeComponent();
        }
    }
}
