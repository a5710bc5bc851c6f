using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Xunit;

namespace Fenvavik.Tests
{
    /// <summary>
    /// Answers the dialogs that a call opens, as a user would: each handler in turn gets the newest visible
    /// form that is not the one handled last. Returns what each handled form said (a message box's text).
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Run(Action action, params Action<Form>[] handlers)
        {
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            List<string> said = new List<string>();
            Form last = null;
            int next = 0;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !before.Contains(f));
                if (top == null || top == last || next >= handlers.Length)
                    return;
                last = top;
                FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                said.Add(text != null ? (string)text.GetValue(top) : top.Text);
                // Run from the dialog's own loop, so that a dialog this one opens is answered in turn.
                Action<Form> handler = handlers[next++];
                top.BeginInvoke(new Action(() => handler(top)));
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            Assert.Equal(handlers.Length, next);
            return said;
        }

        /// <summary>Closes a message box or dialog with OK.</summary>
        public static void Ok(Form form)
        {
            form.DialogResult = DialogResult.OK;
        }

        /// <summary>Types into the named text boxes: name, text, name, text...</summary>
        public static void Type(Form form, params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
                form.Controls.Find(pairs[i], true)[0].Text = pairs[i + 1];
        }

        public static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }
    }
}
