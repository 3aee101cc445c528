/*
 * Starts the Outlook add-in through HostSession, over a mailbox of two test mails and a portal
 * with the cache enabled. Tests then use it as a user would: selecting mirrored folders, the item
 * context menu, pasting onto a mirrored folder, an opened mail's ribbon button, and quitting.
 * Filing finishes on the add-in's own work, so tests poll with WaitFor until forms or history rows
 * appear. Rows from earlier runs are excluded by comparing ids with _historyBefore. The
 * constructor resets the add-in's static state, because xUnit builds one instance per test in the
 * same process.
 */
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using OfficeAPI;
using OfficeAPI.Helper;
using OfficeAPI.Models;
using OutlookHost;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Folder = Microsoft.Office.Interop.Outlook.Folder;
using Application = System.Windows.Forms.Application;

namespace Tests
{
    /// <summary>
    /// The add-in started by the Outlook stand-in as Outlook's VSTO runtime starts it, over a
    /// mailbox holding the tests' two mails, against the portal stand-in.
    /// </summary>
    public class OutlookAddInTests : IDisposable
    {
        private readonly Portal _portal = new Portal();
        /// <summary>
        /// The highest history id before the test starts; DefaultIfEmpty(0) gives 0 for an empty
        /// table, where Max alone would throw.
        /// </summary>
        private readonly int _historyBefore = DBHelperHistory.GetHistoryItems().Select(h => h.Id).DefaultIfEmpty(0).Max();
        private HostSession _session;

        public OutlookAddInTests()
        {
            // A new Outlook process: the add-in's set-once globals and the loaded rules start empty.
            foreach (string field in new[] { "_ThisAddIn", "_factory", "_ThisRibbonCollection" })
                typeof(OutlookAddIn2010.ThisAddIn).Assembly.GetType("OutlookAddIn2010.Globals").GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Empties the lists held in statics, so one test's filings don't carry over into the
            // next.
            OfficeAPI.SyviRioApi.InprogressList.Clear();
            OutlookAddIn2010.SyviRioDMSFolderItemManager.InitList();
            // With the data cache, as the README's settings have it, which offers the rules' refresh.
            _portal.Configure(useCache: true);
            // Startup runs under Dialogs.Answer, so any message shown while starting gets OK.
            Dialogs.Answer(DialogResult.OK, () =>
            {
                _session = HostSession.Start(typeof(OutlookAddIn2010.ThisAddIn).Assembly.Location,
                    new[] { "invoice.eml", "meeting.eml" }.Select(f => Path.Combine(TestEnvironment.TestData, f)));
                // Startup is complete once the mirror folder exists with its two top folders.
                WaitFor(() => Mirror != null && Mirror.Folders.Count == 2);
            });
        }

        public void Dispose()
        {
            Dialogs.CloseAll();
            _portal.Dispose();
        }

        private MAPIFolder Mirror
        {
            // Null when the mirror folder is absent, as after quitting.
            get { return _session.Inbox.Folders.Cast<MAPIFolder>().FirstOrDefault(f => f.Name == "SyviRio Portal"); }
        }

        private MailItem Mail(string subject)
        {
            return _session.Inbox.Items.Cast<MailItem>().Single(m => m.Subject == subject);
        }

        /// <summary>
        /// Polls every 50 ms and pumps Windows messages in between, so forms and add-in work can
        /// proceed. The test fails once the given number of seconds, 60 by default, has passed.
        /// </summary>
        private static void WaitFor(Func<bool> condition, int seconds = 60)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        private static Form OpenFilingForm()
        {
            Form form = null;
            // Hidden filing forms are skipped; only a visible one is returned.
            WaitFor(() => (form = Application.OpenForms.OfType<OutlookAddIn2010.frmWorkFlow>().FirstOrDefault(f => f.Visible)) != null);
            return form;
        }

        /// <summary>
        /// This test's history rows of a mail or an attachment.
        /// </summary>
        private HistoryItem[] History(string title)
        {
            // Rows whose id is not above _historyBefore belong to earlier tests and are excluded.
            return DBHelperHistory.GetHistoryItems().Where(h => h.Id > _historyBefore && h.Title == title).ToArray();
        }

        [Fact]
        public void Startup_MirrorsThePortalFolders_OpeningOneSyncsIt_AndMovingAFolderIntoItIsRefused()
        {
            // The mirror holds the portal's top folders, in this order.
            Assert.Equal(new[] { "Accounting", "Contracts" }, Mirror.Folders.Cast<MAPIFolder>().Select(f => f.Name));
            var accounting = Mirror.Folders["Accounting"];

            var messages = Dialogs.Answer(DialogResult.OK, () =>
            {
                _session.Application.ActiveExplorer().SelectFolder(accounting);
                // Selecting a mirrored folder loads its subfolders from the portal; here there is
                // one.
                WaitFor(() => accounting.Folders.Count == 1);
                // Moving another folder into the mirror is refused: UserMoveTo returns false and
                // the message below is shown.
                Assert.False(((Folder)_session.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems)).UserMoveTo(accounting));
            });

            Assert.Equal("Invoices", accounting.Folders.Cast<MAPIFolder>().Single().Name);
            Assert.Equal(new[] { "A folder cannot be moved into the portal folders." }, messages);
        }

        [Fact]
        public void FileToPortal_WithAnAutomaticRule_FilesTheMailAndItsAttachment()
        {
            Dialogs.Answer(DialogResult.Yes, () =>
            {
                var explorer = _session.Application.ActiveExplorer();
                explorer.AddToSelection(Mail("Invoice 42"));
                // The File to portal button of the item context menu starts filing for the current
                // selection.
                _session.Application.ShowItemContextMenu(explorer.Selection).Controls.Cast<Microsoft.Office.Core.CommandBarButton>()
                    .Single(b => b.Caption == "File to portal").Execute();
                var form = OpenFilingForm();
                FilingForm.Invoice(form, "42", "ACME");
                Dialogs.Find<Button>(form, "cmdClassement").PerformClick();
                // The upload finishes in the background, so the test waits for Success rows of
                // both the mail and its attachment.
                WaitFor(() => History("Invoice 42").Concat(History("invoice42.txt")).Count(h => h.Status == "Success") == 2);
                form.Close();

                // With nothing selected, nothing is offered for filing.
                explorer.ClearSelection();
                _session.Application.ShowItemContextMenu(explorer.Selection).Controls.Cast<Microsoft.Office.Core.CommandBarButton>()
                    .Single(b => b.Caption == "File to portal").Execute();
                // No visible filing form opens.
                Assert.DoesNotContain(Application.OpenForms.OfType<OutlookAddIn2010.frmWorkFlow>(), f => f.Visible);
            });

            var acme = _portal.Folder("ACME");
            var filed = _portal.Server.State.documents.Where(d => d.idParentFolder == acme.idFolder).ToList();
            // The ordinal sort puts the mail's PDF, starting with 'I' (73), before the attachment,
            // starting with 'i' (105).
            Assert.Equal(new[] { "Invoice 42.pdf", "invoice42.txt" }, filed.Select(d => d.fileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.All(filed, d => Assert.Equal("42", d.metadatas["11"]));
            // The attachment is stored with its own content; Trim drops surrounding whitespace.
            Assert.Equal("Invoice 42 - ACME - 1200 EUR", File.ReadAllText(filed.Single(d => d.fileName == "invoice42.txt").storedFile).Trim());
        }

        [Fact]
        public void PastingAMailOnAMirroredFolder_FilesItIntoThatPortalFolder()
        {
            var contracts = Mirror.Folders["Contracts"];
            Dialogs.Answer(DialogResult.Yes, () =>
            {
                // PasteItems returns false, since the mail is not moved into the folder; the
                // filing form opens instead.
                Assert.False(_session.Application.ActiveExplorer().PasteItems(new Selection(new object[] { Mail("Invoice 42") }), contracts));
                var form = OpenFilingForm();
                FilingForm.Choose(form, "Letter");
                // Reloading the rules still offers only the manual ones.
                Dialogs.Find<Button>(form, "btnRefreshTypeDoc").PerformClick();
                // Invoice is an automatic rule, so it is absent after the reload.
                Assert.DoesNotContain("Invoice", Dialogs.Find<ComboBox>(form, "cmbWorkFlow").Items.Cast<Workflow>().Select(w => w.Name));
                // Letter is chosen again after the reload before the Subject is typed.
                FilingForm.Choose(form, "Letter");
                FilingForm.Index(form, "Subject").Text = "Paid";
                Dialogs.Find<Button>(form, "cmdClassement").PerformClick();
                // Waits until neither row is InProgress; the assertion below then requires both to
                // be Success.
                WaitFor(() => History("Invoice 42").Concat(History("invoice42.txt")).Count(h => h.Status != "InProgress") == 2);
                form.Close();
            });

            // A mail with attachments goes, with them, into a subfolder named after it.
            var subfolder = _portal.Folder("Invoice 42");
            Assert.Equal("4", subfolder.idParent);
            // Both the mail and its attachment carry "Paid" in index "31".
            Assert.Equal(2, _portal.Server.State.documents.Count(d => d.idParentFolder == subfolder.idFolder && d.metadatas["31"] == "Paid"));
            Assert.All(History("Invoice 42").Concat(History("invoice42.txt")), h => Assert.Equal("Success", h.Status));
            // The mail is still in the inbox after filing.
            Assert.Contains(Mail("Invoice 42"), _session.Inbox.Items.Cast<MailItem>());
        }

        [Fact]
        public void RibbonButtonOfAnOpenedMail_FilesThatMail()
        {
            var mail = Mail("Meeting notes");
            Dialogs.Answer(DialogResult.Yes, () =>
            {
                // The add-in offers one ribbon for an opened mail, with a single button.
                var ribbon = AddInRuntime.RibbonsForInspector(_session.AddIn, new Inspector(mail)).Single();
                ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).OfType<RibbonButton>().Single().PerformClick();
                var form = OpenFilingForm();
                FilingForm.Invoice(form, "7", "Globex");
                Dialogs.Find<Button>(form, "cmdClassement").PerformClick();
                WaitFor(() => History("Meeting notes").Any(h => h.Status == "Success"));
                form.Close();
            });

            var document = _portal.Document("Invoice_Globex_7_1");
            Assert.Equal("Globex", _portal.Server.State.Folder(document.idParentFolder).name);
            // The mail is stored as a PDF file named after its subject, while the document takes
            // the rule's naming.
            Assert.Equal("Meeting notes.pdf", document.fileName);
        }

        [Fact]
        public void FilingHistoryEntry_ListsAFilingWithItsStatus()
        {
            var letter = OfficeAPI.SyviRioApi.GetWorflows(_portal.Settings(), true, false).workflows.Single(w => w.Name == "Letter");
            // Files the mail directly through the library, so a history row exists before the
            // history window opens.
            OfficeApiTests.FileMail(new MyMail(Mail("Meeting notes"), true), letter, new System.Collections.Generic.List<Index> { new Index("Subject", "Minutes", "string") }, "Meeting notes", "4", out _, out _);
            ListViewItem row = null;
            Dialogs.Answer(DialogResult.OK, () =>
            {
                var explorer = _session.Application.ActiveExplorer();
                explorer.AddToSelection(Mail("Meeting notes"));
                _session.Application.ShowItemContextMenu(explorer.Selection).Controls.Cast<Microsoft.Office.Core.CommandBarButton>()
                    .Single(b => b.Caption == "Filing history").Execute();
                // The history window fills in the background; the test waits for a row whose
                // second column holds the mail's title.
                WaitFor(() => (row = Application.OpenForms.OfType<OutlookAddIn2010.frmHistory>().Select(f => Dialogs.Find<ListView>(f, "lvwHistory"))
                    .SelectMany(l => l.Items.Cast<ListViewItem>()).FirstOrDefault(i => i.SubItems[1].Text == "Meeting notes")) != null);
            });

            // The columns after the first hold the title, the rule and the status text; a
            // successful filing shows as Filed.
            Assert.Equal(new[] { "Meeting notes", "Letter", "Filed" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Take(3).Select(s => s.Text));
        }

        [Fact]
        public void Quit_MarksTheUnfinishedFilings_AndRemovesTheMirror()
        {
            var mail = new MyMail(Mail("Meeting notes"), true);
            // A new history row that is never finished, so the filing is still open when the
            // session quits.
            Utilities.AddHistoryItem(mail, "Letter");

            Dialogs.Answer(DialogResult.Yes, () => _session.Quit());

            var row = DBHelperHistory.GetHistoryItems().Single(h => h.FilingId == mail.MyMailId.ToString());
            Assert.Equal("Error", row.Status);
            // Quitting turns the unfinished row into an Error carrying the interrupted message.
            Assert.Equal(DBHelperHistory.InterruptedMessage, row.ErrorMessage);
            Assert.Null(Mirror);
            // The mirror is removed without being left in Deleted Items.
            Assert.Empty(_session.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems).Folders);
        }
    }
}
