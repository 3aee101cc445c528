using System.Windows.Forms;

namespace OfficeAPI
{
    /// <summary>
    /// The check-box tree of the mails and attachments being filed.
    /// </summary>
    public class CustomTreeView : TreeView
    {
    }
}
