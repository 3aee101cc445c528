using OfficeAPI.Models;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// What a user does in a filing form (Explorer, Office or Outlook): choose a rule and fill its
    /// indexes.
    /// </summary>
    public static class FilingForm
    {
        public static void Choose(Form form, string rule)
        {
            var rules = Dialogs.Find<ComboBox>(form, "cmbWorkFlow");
            rules.SelectedItem = rules.Items.Cast<Workflow>().Single(w => w.Name == rule);
        }

        public static Control Index(Form form, string name)
        {
            return Dialogs.Find<Panel>(form, "pnlIndexes").Controls.Cast<Control>().Single(c => !(c is Button) && (Equals(c.Tag, name) || c.Name.Contains("_" + name + "_")));
        }

        /// <summary>
        /// The automatic rule "Invoice": its number typed, its client picked from the list's
        /// drop-down, which loads the values when it opens.
        /// </summary>
        public static void Invoice(Form form, string number, string client)
        {
            Choose(form, "Invoice");
            Index(form, "Number").Text = number;
            var clients = (ComboBox)Index(form, "Client");
            Dialogs.Raise(clients, "OnDropDown", EventArgs.Empty);
            clients.SelectedItem = clients.Items.Cast<IndexListItem>().Single(i => i.Name == client);
        }
    }
}
