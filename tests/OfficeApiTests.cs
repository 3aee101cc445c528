/*
 * Calls the shared OfficeAPI library directly against a per-test portal. It covers settings
 * loading, rules fetched from the portal or the local cache, file and mail uploads, drawing and
 * reading the index panel, and list values with their sublists. Each test configures the portal
 * first, some with the cache turned on, and picks rules from Api.GetWorflows with Rule. FileMail
 * repeats the steps a mail filing takes and is also used by the Outlook add-in tests. Message
 * boxes are answered through Dialogs.Answer, whose returned list holds the texts shown.
 */
using Microsoft.Office.Interop.Outlook;
using OfficeAPI;
using OfficeAPI.Helper;
using OfficeAPI.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Api = OfficeAPI.SyviRioApi;
using Folder = OfficeAPI.Models.Folder;

namespace Tests
{
    public class OfficeApiTests : IDisposable
    {
        private readonly Portal _portal = new Portal();

        public void Dispose()
        {
            Dialogs.CloseAll();
            _portal.Dispose();
        }

        private static Workflow Rule(Workflows workflows, string name)
        {
            // Single throws when the name is missing or repeated, so an unexpected rule list fails
            // the test at once.
            return workflows.workflows.Single(w => w.Name == name);
        }

        [Fact]
        public void IsPortalConfigured_LoadsAndDecryptsTheSettings_OnlyWhenAnAddressIsSet()
        {
            _portal.Configure();
            var settings = new SyviRioPortalSetting();
            Assert.True(Utilities.IsPortalConfigured(ref settings));
            // The API key comes back decrypted, and the password is empty in this configuration.
            Assert.Equal(Portal.ApiKey, settings.DbApiKey);
            Assert.Equal("", settings.DbPwd);

            // A user without an address does not count as configured.
            TestEnvironment.WriteSettings(new SyviRioPortalSetting { DbUser = Portal.Login });
            settings = new SyviRioPortalSetting();
            Assert.False(Utilities.IsPortalConfigured(ref settings));
            File.Delete(TestEnvironment.SettingsFile);
            // With no settings file at all, the answer is also false.
            Assert.False(Utilities.IsPortalConfigured(ref settings));
        }

        [Fact]
        public void GetWorflows_ComesFromThePortalThenFromTheCache_AndCreatesTheMailType()
        {
            // A newer portal whose version has fewer parts.
            _portal.Server.State.version = "7.0";
            // With the cache on, fetched rules are also saved as JSON files under the filing
            // categories folder, as asserted below.
            var settings = _portal.Configure(useCache: true);

            var fromPortal = Api.GetWorflows(settings, false, false);
            Assert.Equal(new[] { "Invoice", "Contract", "Letter" }, fromPortal.workflows.Select(w => w.Name));
            // FolderNaming keeps its <Client> placeholder as the portal sends it.
            Assert.Equal("/Accounting/Invoices/<Client>", Rule(fromPortal, "Invoice").FolderNaming);
            // Fetching rules leaves the mail category on the portal with From, Subject and To
            // metadata.
            var mailType = _portal.Server.State.categories.Single(c => c.name == OfficeConst.DomMail);
            Assert.Equal(new[] { "From", "Subject", "To" }, mailType.metadata.Select(m => m.name));
            Assert.NotEmpty(Directory.GetFiles(OfficeConst.FilingCategoriesPortalFolder, "*.json"));

            // A new program with the portal gone still gets the rules, from the cache.
            Portal.ForgetLoadedRules();
            // Disposing the portal makes it unreachable, so the rules below can only come from the
            // cached files.
            _portal.Dispose();
            var fromCache = Api.GetWorflows(settings, false, true);
            Assert.Equal(new[] { "Invoice", "Contract", "Letter" }, fromCache.workflows.Select(w => w.Name));
            // Invoice, an automatic rule, is left out of the manual rules.
            Assert.Equal(new[] { "Contract", "Letter" }, Api.GetManualWorklows(fromCache).workflows.Select(w => w.Name));
        }

        [Fact]
        public void ShowfrmOfficeWorkFlow_FilesTheDocumentWhereTheAutomaticRulePlacesIt()
        {
            var settings = _portal.Configure();
            string path = Path.Combine(TestEnvironment.Root, "invoice7.pdf");
            File.WriteAllText(path, "invoice 7");

            // Prompts are answered with Yes; only the filing form is driven.
            Dialogs.Answer(DialogResult.Yes, () => Utilities.ShowfrmOfficeWorkFlow(settings, path), form =>
            {
                if (!(form is frmOfficeWorkFlow))
                    return;
                FilingForm.Invoice(form, "7", "Globex");
                Dialogs.Find<Button>(form, "cmdClassement").PerformClick();
            });

            var document = _portal.Document("Invoice_Globex_7_1");
            // PathOf rebuilds the parent's full path, which equals the rule's folder template with
            // the client filled in.
            Assert.Equal("/Accounting/Invoices/Globex", _portal.Server.State.PathOf(_portal.Server.State.Folder(document.idParentFolder)));
            Assert.Equal("invoice 7", File.ReadAllText(document.storedFile));
        }

        [Fact]
        public void UploadDocumentRest_FilesTheFileWithItsMetadata_AndRefusesAnUnknownIndex()
        {
            var settings = _portal.Configure();
            var contract = Rule(Api.GetWorflows(settings, false, false), "Contract");
            string path = Path.Combine(TestEnvironment.Root, "lease.pdf");
            File.WriteAllText(path, "lease terms");
            // The date is given as day/month/year; the metadata assertion below shows it stored as
            // year-month-day.
            var indexes = new List<Index> { new Index("Title", "Lease", "text"), new Index("Signed", "25/12/2024", "date") };

            var messages = Dialogs.Answer(DialogResult.OK, () =>
                Assert.True(Api.UploadDocumentRest(new MyFile(new FileInfo(path)), contract, indexes, "Lease contract.pdf", "4", "")));

            // A valid upload shows no message at all.
            Assert.Empty(messages);
            var document = _portal.Document("Lease contract");
            Assert.Equal("4", document.idParentFolder);
            // Metadata is keyed by index ids, and the document name drops the .pdf extension of
            // the name passed in.
            Assert.Equal(new Dictionary<string, string> { { "21", "Lease" }, { "22", "2024-12-25" } }, document.metadatas);
            Assert.Equal("lease terms", File.ReadAllText(document.storedFile));

            // An index name the rule does not have makes the upload return false after one
            // message.
            messages = Dialogs.Answer(DialogResult.OK, () =>
                Assert.False(Api.UploadDocumentRest(new MyFile(new FileInfo(path)), contract, new List<Index> { new Index("Unknown", "x", "text") }, "Other.pdf", "4", "")));
            Assert.Single(messages);
            // Nothing new is stored; only the first document exists.
            Assert.Single(_portal.Server.State.documents);
        }

        /// <summary>
        /// Builds an in-memory mail with the given attachments, each holding "content of " plus its
        /// name.
        /// </summary>
        private static MailItem Mail(string subject, params string[] attachments)
        {
            var mail = new MailItem { Subject = subject, SenderName = "Alice", To = "Bob", SentOn = new DateTime(2024, 5, 1, 10, 30, 0), Body = "See attached." };
            // A fresh GUID-based value is set on this property for each mail, so two mails from
            // this helper never share it.
            mail.PropertyAccessor.SetProperty("http://schemas.microsoft.com/mapi/proptag/0x1035001F", "<" + Guid.NewGuid() + "@example.test>");
            foreach (string name in attachments)
                mail.Attachments.Add(name, System.Text.Encoding.UTF8.GetBytes("content of " + name));
            return mail;
        }

        /// <summary>
        /// What the filing form and the add-in's threads do with a mail: history rows, files,
        /// upload.
        /// </summary>
        internal static UploadMailData FileMail(MyMail mail, Workflow rule, List<Index> indexes, string docName, string folder, out int archived, out int errors)
        {
            // UploadMailData bundles the mail, rule, indexes, document name and target folder for
            // the steps that follow.
            var data = new UploadMailData(mail, rule, indexes, docName, folder, false);
            // Adds one history row for the mail, then one per attachment numbered from 1. Their
            // ids are stored on the mail and its attachments, which is how later statuses reach
            // those rows.
            data.Mymail.IdHistoryItem = Utilities.AddHistoryItem(mail, rule.Name);
            int n = 1;
            foreach (PJ pj in data.Mymail.PieceJointe)
                pj.IdHistoryItem = Utilities.AddAttachementOfHistoryItem(mail, pj.NamePJ, rule.Name, n++);
            // The files are written before UploadRest sends them. archived and errors count the
            // items uploaded and the items not uploaded.
            Utilities.CreateFilesToArchive(data);
            Utilities.UploadRest(data, out archived, out errors);
            return data;
        }

        [Fact]
        public void UploadRest_FilesAMailAndItsAttachmentsInASubfolder_AndMarksAttachmentsOfARefusedMail()
        {
            var settings = _portal.Configure();
            var letter = Rule(Api.GetWorflows(settings, true, false), "Letter");
            var mail = new MyMail(Mail("Quarterly report", "figures.xlsx", "notes.txt"), true);

            FileMail(mail, letter, new List<Index> { new Index("Subject", "Q3", "string") }, "Quarterly report", "4", out int archived, out int errors);

            // Three items: the mail and its two attachments.
            Assert.Equal(3, archived);
            Assert.Equal(0, errors);
            // A mail with attachments goes into a subfolder named after its document name, created
            // under folder "4".
            var subfolder = _portal.Folder("Quarterly report");
            Assert.Equal("4", subfolder.idParent);
            // The mail comes first, then its attachments in order; attachment documents are named
            // without their extension.
            Assert.Equal(new[] { "Quarterly report", "figures", "notes" }, _portal.Server.State.documents.Where(d => d.idParentFolder == subfolder.idFolder).Select(d => d.name));
            // The mail itself is stored as a PDF, recognised here by its header.
            Assert.StartsWith("%PDF", System.IO.File.ReadAllText(_portal.Document("Quarterly report").storedFile));
            Assert.Equal("content of notes.txt", System.IO.File.ReadAllText(_portal.Document("notes").storedFile));
            var rows = DBHelperHistory.GetHistoryItems().Where(h => h.FilingId == mail.MyMailId.ToString()).ToList();
            Assert.Equal(3, rows.Count);
            Assert.All(rows, row => Assert.Equal("Success", row.Status));

            var refused = new MyMail(Mail("Refused", "a.txt", "b.txt"), true);
            // An index the rule lacks makes the portal refuse the mail.
            FileMail(refused, letter, new List<Index> { new Index("Unknown", "x", "text") }, "Refused", "4", out archived, out errors);

            Assert.Equal(0, archived);
            // All three items count as errors, the attachments included.
            Assert.Equal(3, errors);
            rows = DBHelperHistory.GetHistoryItems().Where(h => h.FilingId == refused.MyMailId.ToString()).ToList();
            Assert.All(rows, row => Assert.Equal("Error", row.Status));
            // The two attachment rows carry the IgnoredDueParentsError text instead of an error of
            // their own.
            Assert.Equal(2, rows.Count(row => row.ErrorMessage == "OfficeAPI.SyviRioApi.IgnoredDueParentsError"));
        }

        /// <summary>
        /// Draws a rule's index panel in a shown window, as the filing forms do.
        /// </summary>
        private static Panel Draw(Workflow rule, out Label folderNaming, out Label docNaming)
        {
            var panel = new Panel();
            var form = new Form();
            form.Controls.Add(panel);
            // The panel sits on a shown form before drawing, as on the filing forms. The labels
            // are created here and passed by ref, so the draw call can fill them.
            form.Show();
            folderNaming = new Label();
            docNaming = new Label();
            Utilities.DrawIndexeOnSelectedWorkFlowChanged(rule, ref panel, ref docNaming, ref folderNaming);
            return panel;
        }

        [Fact]
        public void IndexPanel_GivesBackTheValuesTyped_PreviewsTheNaming_AndRefusesAnEmptyMandatoryIndex()
        {
            var settings = _portal.Configure();
            var invoice = Rule(Api.GetWorflows(settings, false, false), "Invoice");
            Dialogs.Answer(DialogResult.OK, () =>
            {
                var panel = Draw(invoice, out Label folderNaming, out Label docNaming);
                // Fields are found by a Tag holding the index name, or by the cmbList name prefix
                // for list indexes.
                panel.Controls.OfType<TextBox>().First(t => (string)t.Tag == "Number").Text = "42";
                panel.Controls.OfType<ComboBox>().First(c => c.Name.StartsWith("cmbList")).Text = "ACME";
                // The only checkbox belongs to the Paid index; a checked box reads back as "1".
                panel.Controls.OfType<CheckBox>().Single().Checked = true;

                var indexes = new List<Index>();
                Utilities.FillCurrentWorkFlowIndex(ref indexes, panel, invoice);
                Assert.Equal("42", indexes.Single(i => i.Name == "Number").Value);
                Assert.Equal("ACME", indexes.Single(i => i.Name == "Client").Value);
                Assert.Equal("1", indexes.Single(i => i.Name == "Paid").Value);
                // An untouched date reads back as empty, and validation still passes with it
                // empty.
                Assert.Equal("", indexes.Single(i => i.Name == "Date").Value);
                Assert.True(Utilities.ValidIndexes(indexes));

                // The preview is built from the values just read from the panel.
                Utilities.SetFolderAndDocNaming(ref folderNaming, ref docNaming);
                Assert.Equal("/Accounting/Invoices/ACME", folderNaming.Text);
                Assert.Equal("Invoice_ACME_42_1", docNaming.Text);
            });

            var messages = Dialogs.Answer(DialogResult.OK, () =>
            {
                var panel = Draw(invoice, out Label folderNaming, out Label docNaming);
                var indexes = new List<Index>();
                Utilities.FillCurrentWorkFlowIndex(ref indexes, panel, invoice);
                // A fresh panel with nothing typed fails validation and shows a single warning.
                Assert.False(Utilities.ValidIndexes(indexes));
            });
            Assert.Equal(new[] { "Please fill every mandatory index (*)." }, messages);
        }

        [Fact]
        public void ListValues_ComeFromThePortalThenFromTheCache_WithTheirSublist()
        {
            var settings = _portal.Configure(useCache: true);
            var invoice = Rule(Api.GetWorflows(settings, false, false), "Invoice");

            // List "7" holds the clients. Each item carries the id of its sublist, or an empty id
            // when it has none.
            var clients = Api.GetListItems("7", out string error);
            Assert.Equal("", error);
            Assert.Equal(new[] { "ACME:8", "Globex:" }, clients.Select(c => c.Name + ":" + c.SublistId));
            // A fetched list is cached as its id followed by .json.
            Assert.True(System.IO.File.Exists(OfficeConst.ListPortalFolder + "7.json"));
            Api.GetListItems("99", out error);
            // An unknown list id gives no exception, only the LIST_NOT_FOUND error text.
            Assert.Equal("LIST_NOT_FOUND", error);
            var owner = Rule(Api.GetWorflows(settings, false, true), "Contract").Indexs.Single(i => i.Name == "Owner");
            // Owner's values are users and groups, with ids prefixed by user: or group:.
            Assert.Equal(new[] { "user:2=John Doe", "group:1=Accounting" }, Api.GetUsersGroups(false, owner).Select(u => u.ID + "=" + u.Name));

            // Draws the invoice panel, opens the client drop-down, picks the client and returns
            // the names in the sublist combo that this fills.
            Func<List<string>> pickAcme = () =>
            {
                List<string> sites = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var panel = Draw(invoice, out Label folderNaming, out Label docNaming);
                    var client = panel.Controls.OfType<ComboBox>().First(c => c.Name.StartsWith("cmbList"));
                    // The drop-down event is raised directly, as a user opening the list would
                    // trigger it, before the item is selected.
                    Dialogs.Raise(client, "OnDropDown", EventArgs.Empty);
                    client.SelectedItem = client.Items.Cast<IndexListItem>().Single(i => i.Name == "ACME");
                    sites = panel.Controls.OfType<ComboBox>().Single(c => c.Name.StartsWith("cmbSubList")).Items.Cast<IndexListItem>().Select(i => i.Name).ToList();
                });
                return sites;
            };
            // The sublist starts with an empty entry, followed by the client's values.
            Assert.Equal(new[] { "", "Paris", "Lyon" }, pickAcme());
            Assert.True(System.IO.File.Exists(OfficeConst.ListPortalFolder + "8.json"));

            _portal.Dispose();
            // With the portal gone, the same sublist comes from the cached list files.
            Assert.Equal(new[] { "", "Paris", "Lyon" }, pickAcme());
        }
    }
}
