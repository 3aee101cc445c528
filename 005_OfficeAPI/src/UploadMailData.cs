/*
 * Bundles what an upload of a mail needs: a clone of the mail, its workflow, indexes, document
 * name, destination folder id, an archive flag and optionally a Form.
 */
using OfficeAPI.Models;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OfficeAPI
{
    public class UploadMailData
    {
        public MyMail Mymail { get; set; }

        public Workflow Workflow { get; set; }

        public List<Index> Indexes { get; set; }
        public string DocName { get; set; }

        public string IdPortalDestFolder { get; set; }

        public bool ReadyToArchive { get; set; }
        public Guid IdFilingWindow { get; set; }
        public Form Mywindow { get; set; }

        public UploadMailData()
        {

        }

        public UploadMailData(Form window, MyMail myMail, Workflow wf, List<Index> indexes, string docName, string idPortalDestFolder, bool isReadyToArchive)
        {
            // Stores the result of Clone cast with as, so Mymail becomes null if Clone returns
            // something other than a MyMail. A null myMail throws here.
            Mymail = myMail.Clone() as MyMail;
            Workflow = wf;
            Indexes = indexes;
            DocName = docName;
            IdPortalDestFolder = idPortalDestFolder;
            ReadyToArchive = isReadyToArchive;
            Mywindow = window;
        }

        /// <summary>
        /// Same as the overload taking a Form, but leaves Mywindow null. Neither constructor sets
        /// IdFilingWindow, so it stays Guid.Empty.
        /// </summary>
        public UploadMailData(MyMail myMail, Workflow wf, List<Index> indexes, string docName, string idPortalDestFolder, bool isReadyToArchive)
        {
            Mymail = myMail.Clone() as MyMail;
            Workflow = wf;
            Indexes = indexes;
            DocName = docName;
            IdPortalDestFolder = idPortalDestFolder;
            ReadyToArchive = isReadyToArchive;
        }
    }
}
