using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BaseCode6.Tests
{
    /// <summary>
    /// What the test classes share: answering the next dialog, message box or input box from a
    /// timer while the program's code waits on it, calling a form's private handlers, and a new
    /// SQLite database.
    /// </summary>
    internal static class Ui
    {
        /// <summary>Runs act once on the first visible form that matches, from a timer while the program's code waits.</summary>
        internal static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && match(f))
                    {
                        timer.Stop();
                        timer.Dispose();
                        act(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Answers the first visible dialog of type T once the modal call below has opened it.</summary>
        internal static void Answer<T>(Action<T> act) where T : Form
        {
            Answer(f => f is T, f => act((T)f));
        }

        /// <summary>Answers the next message box whose caption is given.</summary>
        internal static void AnswerMessage(string caption, DialogResult answer)
        {
            Answer(f => f.Text == caption, f => f.DialogResult = answer);
        }

        /// <summary>Types the text into the next input box whose caption is given, and OKs it.</summary>
        internal static void AnswerInput(string caption, string text)
        {
            Answer(f => f.Text == caption, f =>
            {
                foreach (Control c in f.Controls)
                {
                    if (c is TextBox)
                        c.Text = text;
                }
                f.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>A new, empty SQLite database made current, as the first-run choice does; returns its path.</summary>
        internal static string NewSqliteDatabase(string prefix, bool validateConnection = false)
        {
            gPrefs.InitializePrefsFile();
            string dbPath = Path.Combine(Path.GetTempPath(), prefix + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + mData._sqliteExt);
            string conn = mData.CreateConnectionString(dbPath, "", "", false, true, false, validateConnection, false);
            Assert.False(string.IsNullOrEmpty(conn));
            mData.CurrentDatabase = dbPath;
            mData.CurrentConnectionString = conn;
            gBase.CloseAllAppObjects(true);
            return dbPath;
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

    /// <summary>
    /// Test classes whose jobs open modal dialogs: two minutes into a test, every modal form still
    /// open is cancelled, so no test hangs.
    /// </summary>
    public abstract class ModalWatchdogTests : IDisposable
    {
        private readonly System.Windows.Forms.Timer _watchdog = new System.Windows.Forms.Timer { Interval = 120000 };

        protected ModalWatchdogTests()
        {
            _watchdog.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.DialogResult = DialogResult.Cancel; };
            _watchdog.Start();
        }

        public void Dispose()
        {
            _watchdog.Stop();
            _watchdog.Dispose();
        }
    }
}
