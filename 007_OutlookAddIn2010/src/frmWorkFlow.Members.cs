using OfficeAPI;
using System;
using System.Collections.Generic;

namespace OutlookAddIn2010
{
    public partial class frmWorkFlow
    {
        /// <summary>
        /// The mails shown in the tree, as the user ticks them.
        /// </summary>
        private List<MyMail> _myMails;
        private List<MyMail> checkedMails;

        /// <summary>
        /// Starts the add-in's filing threads once a batch is queued.
        /// </summary>
        public Action AskToStartCreateMailFilesCallback { get; set; }
    }
}
