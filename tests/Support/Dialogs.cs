using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Message boxes are modal: while an action runs, each one it shows is read and answered,
    /// and windows the action leaves open may be driven the same way. A timer does it; the
    /// driving runs as a posted message, since a timer does not tick again inside its own tick.
    /// </summary>
    public static class Dialogs
    {
        /// <summary>
        /// Runs the action on this thread as a WinForms thread. Every message box shown is
        /// answered with <paramref name="answer"/>; its text is returned.
        /// </summary>
        public static List<string> Answer(DialogResult answer, Action action, Action<Form> onForm = null)
        {
            var texts = new List<string>();
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var seen = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        if (!seen.Add(form))
                            continue;
                        var field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        texts.Add(field?.GetValue(form) as string ?? form.Text);
                        form.DialogResult = answer;
                    }
                    else if (onForm != null && form.Visible && seen.Add(form))
                    {
                        form.BeginInvoke(onForm, form);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>
        /// Closes the windows a test left open.
        /// </summary>
        public static void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Raises a control's protected event method, as the user's action would.
        /// </summary>
        public static void Raise(Control control, string onMethod, EventArgs e)
        {
            control.GetType().GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }
    }
}
