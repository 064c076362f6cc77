using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// While an action runs on this (UI) thread, answers the dialogs it opens: records the text of
    /// each message box and closes it, and hands every other new form to a callback.
    /// </summary>
    public sealed class DialogWatcher : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public readonly List<Form> Forms = new List<Form>();
        private readonly HashSet<Form> seen;
        private readonly Timer timer = new Timer { Interval = 100 };
        private readonly Action<Form> answer;

        public DialogWatcher(Action<Form> answer = null)
        {
            this.answer = answer;
            seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!form.Visible || !seen.Add(form)) continue;
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (null != text)
                    {
                        Messages.Add((string)text.GetValue(form));
                        form.Close();
                    }
                    else
                    {
                        Forms.Add(form);
                        answer?.Invoke(form);
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
