using System;
using System.Reflection;
using System.Windows.Forms;

namespace BaseCode6.Tests
{
    /// <summary>
    /// What the test classes share: answering the next dialog, message box or input box from a
    /// timer while the program's code waits on it, and calling a form's private handlers.
    /// </summary>
    internal static class Ui
    {
        /// <summary>Answers the first visible dialog of type T once the modal call below has opened it.</summary>
        internal static void Answer<T>(Action<T> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T dlg && f.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        act(dlg);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next message box whose caption is given.</summary>
        internal static void AnswerMessage(string caption, DialogResult answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && f.Text == caption)
                    {
                        timer.Stop();
                        timer.Dispose();
                        f.DialogResult = answer;
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Types the text into the next input box whose caption is given, and OKs it.</summary>
        internal static void AnswerInput(string caption, string text)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && f.Text == caption)
                    {
                        timer.Stop();
                        timer.Dispose();
                        foreach (Control c in f.Controls)
                        {
                            if (c is TextBox)
                                c.Text = text;
                        }
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Calls a method of the target's type or of a base type, private ones too.</summary>
        internal static object Call(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                var mi = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (mi != null)
                    return mi.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        internal static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }
    }
}
