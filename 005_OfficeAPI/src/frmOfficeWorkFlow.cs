using ExplorerAddIn;
using OfficeAPI.Models;
using System.Collections.Generic;
using System.IO;

namespace OfficeAPI
{
    /// <summary>
    /// Files one Office document: the Explorer filing form, given that single file.
    /// </summary>
    public class frmOfficeWorkFlow : frmExplorerAddInWorkFlow
    {
        public frmOfficeWorkFlow(FileInfo document, Workflows workflows)
            : base(new List<FileInfo> { document }, workflows)
        {
        }
    }
}
