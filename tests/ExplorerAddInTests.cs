/*
 * Runs the explorer add-in's entry point in-process against a configured test portal and a fresh
 * per-test folder, then works its windows as a user would. Each test creates documents with
 * Document and calls Run with a file or folder path. Inside the drive callback, the test acts only
 * on the form types it cares about and ends the run with the filing or cancel button. Run returns
 * the texts of the messages shown. The assertions then read the portal server's recorded folders
 * and documents, the metadata keyed by index id, and the stored file content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ExplorerAddIn run as the right-click entry starts it, with a settings file in place; the
    /// filing form is driven as a user would.
    /// </summary>
    public class ExplorerAddInTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own portal and
        /// its own folder.
        /// </summary>
        private readonly Portal _portal = new Portal();
        /// <summary>
        /// A GUID-named folder under the test root, so one test's files never show up in another
        /// test's folder listing.
        /// </summary>
        private readonly string _folder = Path.Combine(TestEnvironment.Root, "docs-" + Guid.NewGuid().ToString("N"));

        public ExplorerAddInTests()
        {
            // Writes the settings before any Run, so they are in place when Main starts.
            _portal.Configure();
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // Closes any window a failing test left open, before the portal is disposed.
            Dialogs.CloseAll();
            _portal.Dispose();
        }

        /// <summary>
        /// Creates a file under the test folder and returns its full path. The name may include a
        /// subfolder, as in "sub/d.PDF"; its directory is created first.
        /// </summary>
        private string Document(string name, string content = "content")
        {
            string path = Path.Combine(_folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// Runs the program on a path; <paramref name="drive"/> gets each window it opens.
        /// </summary>
        private static List<string> Run(string path, Action<Form> drive)
        {
            // Main is non-public, so it is found through reflection with NonPublic | Static.
            var main = typeof(ExplorerAddIn.Program).GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // Main gets one argument, the path. Yes is the reply to the program's prompts, drive
            // handles each window, and the list of message texts shown is returned.
            return Dialogs.Answer(DialogResult.Yes, () => main.Invoke(null, new object[] { new[] { path } }), drive);
        }

        [Fact]
        public void AutomaticRule_FilesTheFileWhereTheRulePlacesIt_WithItsMetadata()
        {
            string naming = null;
            Run(Document("scan.pdf", "invoice 42"), form =>
            {
                // Other windows are left alone; only the filing form is driven.
                if (!(form is ExplorerAddIn.frmExplorerAddInWorkFlow))
                    return;
                FilingForm.Invoice(form, "42", "ACME");
                // The folder and document naming previews are captured before filing and joined
                // with '|' so one assertion checks both.
                naming = Dialogs.Find<Label>(form, "labelFolderNamingValue").Text + "|" + Dialogs.Find<Label>(form, "labelDocNamingValue").Text;
                Dialogs.Find<Button>(form, "cmdClassement").PerformClick();
            });

            // The folder preview is the rule's template with the client filled in. The document
            // name is the one the portal lookup below finds.
            Assert.Equal("/Accounting/Invoices/ACME|Invoice_ACME_42_1", naming);
            var document = _portal.Document("Invoice_ACME_42_1");
            // The document's parent is the last folder of the previewed path, named after the
            // client.
            Assert.Equal("ACME", _portal.Server.State.folders.Single(f => f.idFolder == document.idParentFolder).name);
            // Metadata is keyed by the portal's index ids as strings, not by index names.
            Assert.Equal("42", document.metadatas["11"]);
            Assert.Equal("ACME", document.metadatas["12"]);
            Assert.Equal("1", document.metadatas["16"]);
            // The stored file holds the text written by Document, so the file itself was uploaded.
            Assert.Equal("invoice 42", File.ReadAllText(document.storedFile));
        }

        [Fact]
        public void ManualRule_FilesTheTickedFilesIntoTheFolderChosen()
        {
            Document("a.pdf");
            Document("b.docx");
            // A folder path lists its allowed documents instead of a single file.
            Run(_folder, form =>
            {
                if (form is ExplorerAddIn.frmExplorerAddInWorkFlow)
                {
                    Dialogs.Find<CheckBox>(form, "ckCheckAll").Checked = true;
                    // Letter is a manual rule, so filing opens the portal folder picker handled in
                    // the next branch.
                    FilingForm.Choose(form, "Letter");
                    FilingForm.Index(form, "Subject").Text = "Mail of the day";
                    Dialogs.Find<Button>(form, "cmdClassement").PerformClick();
                }
                else if (form is OfficeAPI.Forms.frmPortalFolders)
                {
                    var tree = Dialogs.Find<TreeView>(form, "tvwFolders");
                    // The children of the first root node are the top portal folders. Contracts is
                    // picked, whose id the assertions below expect to be "4".
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Contracts");
                    Dialogs.Find<Button>(form, "btnClass").PerformClick();
                }
            });

            var filed = _portal.Server.State.documents.Where(d => d.idParentFolder == "4").ToList();
            // Documents are named after their file name without extension. The names are sorted
            // because filing order is not asserted.
            Assert.Equal(new[] { "a", "b" }, filed.Select(d => d.name).OrderBy(n => n));
            // Index "31" holds the Subject typed on the form; every ticked file gets the same
            // value.
            Assert.All(filed, d => Assert.Equal("Mail of the day", d.metadatas["31"]));
        }

        [Fact]
        public void MandatoryIndexLeftEmpty_FilesNothing()
        {
            var messages = Run(Document("lease.pdf"), form =>
            {
                if (!(form is ExplorerAddIn.frmExplorerAddInWorkFlow))
                    return;
                // Contract has a mandatory index that stays empty. The filing click shows a
                // warning and leaves the form open for the cancel click, which asks for
                // confirmation.
                FilingForm.Choose(form, "Contract");
                Dialogs.Find<Button>(form, "cmdClassement").PerformClick();
                Dialogs.Find<Button>(form, "cmdAnnuler").PerformClick();
            });

            // The messages come back in the order they were shown: the validation warning, then
            // the cancel prompt answered Yes.
            Assert.Equal(new[] { "Please fill every mandatory index (*).", "Cancel the filing?" }, messages);
            Assert.Empty(_portal.Server.State.documents);
        }

        [Fact]
        public void RuleTextMatchingNoRule_ClearsTheIndexes_AndChoosingTheSameRuleDrawsThemAgain()
        {
            // -1 marks values never set, so a callback that never runs makes both assertions fail.
            int left = -1, redrawn = -1;
            Run(Document("scan.pdf"), form =>
            {
                if (!(form is ExplorerAddIn.frmExplorerAddInWorkFlow))
                    return;
                var rules = Dialogs.Find<ComboBox>(form, "cmbWorkFlow");
                var indexes = Dialogs.Find<Panel>(form, "pnlIndexes");
                FilingForm.Choose(form, "Invoice");
                // What typing does: no rule selected. The list's binding puts back its first
                // rule (the same one) at the first try.
                while (rules.SelectedIndex != -1)
                    rules.SelectedIndex = -1;
                // Text naming no rule, followed by the combo's leave event raised through
                // Dialogs.Raise, is what a user tabbing away after typing produces.
                rules.Text = "Inv";
                Dialogs.Raise(rules, "OnLeave", EventArgs.Empty);
                // Counts every control left in the index panel after leaving the combo.
                left = indexes.Controls.Count;
                FilingForm.Choose(form, "Invoice");
                // Choosing the same rule again must redraw its fields; exactly one control is
                // tagged with the Number index name.
                redrawn = indexes.Controls.Cast<Control>().Count(c => Equals(c.Tag, "Number"));
                Dialogs.Find<Button>(form, "cmdAnnuler").PerformClick();
            });

            Assert.Equal(0, left);
            Assert.Equal(1, redrawn);
        }

        [Fact]
        public void FolderArgument_KeepsOnlyTheAllowedExtensions()
        {
            Document("a.pdf");
            Document("b.docx");
            // c.exe has an extension outside the allowed ones and must not be listed.
            Document("c.exe");
            // An upper-case extension inside a subfolder checks both the recursive search and
            // case-insensitive matching.
            Document("sub/d.PDF");
            List<string> listed = null;
            Run(_folder, form =>
            {
                if (!(form is ExplorerAddIn.frmExplorerAddInWorkFlow))
                    return;
                // Item texts are bare file names; they are sorted so listing order does not
                // matter.
                listed = Dialogs.Find<ListView>(form, "lvwDocuments").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToList();
                Dialogs.Find<Button>(form, "cmdAnnuler").PerformClick();
            });

            Assert.Equal(new[] { "a.pdf", "b.docx", "d.PDF" }, listed);
        }
    }
}
