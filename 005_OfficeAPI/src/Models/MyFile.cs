using System;
using System.IO;

namespace OfficeAPI.Models
{
    /// <summary>
    /// A local file being filed; it is sent from a copy in its own working folder.
    /// </summary>
    public class MyFile
    {
        public MyFile(FileInfo f)
        {
            ItemFile = f;
            MyFileId = Guid.NewGuid();
            WorkingFolder = new DirectoryInfo(Path.Combine(OfficeConst.TempFolder, MyFileId.ToString()));
        }

        public FileInfo ItemFile { get; set; }
        public Guid MyFileId { get; set; }
        public DirectoryInfo WorkingFolder { get; set; }
        public FileInfo MyFileNamePdfOrWord { get; set; }
    }
}
