/*
 * Exercises the program's shell outside printing. It covers preference round trips through the INI
 * file, the modal shell dialogs, the money calculators, an FTP upload to a local server,
 * attachments, switching databases from the recent list, and restoring default rows into a new
 * database. Modal dialogs are answered by Ui timers armed before the call that opens them, so each
 * call can block and still return. The tests share the program's static state, such as the
 * preferences file and the current database, and most first make a new SQLite database current.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BaseCode6;
using Xunit;
using static BaseCode6.Tests.Ui;

namespace BaseCode6.Tests
{
    /// <summary>
    /// The main window and shell: the INI store, the shell dialogs, FTP upload, attachments and
    /// the default rows a new database gets from Resource/basicRes21.dll.
    /// </summary>
    public class ShellTests
    {
        /// <summary>
        /// Searches every nested control for the name and takes the first; a name that is not found
        /// throws, because the result array is empty.
        /// </summary>
        private static Control Find(Form f, string name) => f.Controls.Find(name, true)[0];

        /// <summary>
        /// Sets en-US with a month/day/year short date on the running thread, so the date strings
        /// and dollar amounts in the assertions come out the same on any machine.
        /// </summary>
        private static void UsProgramCulture()
        {
            var culture = new CultureInfo("en-US");
            culture.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
            Thread.CurrentThread.CurrentCulture = culture;
        }

        /// <summary>A new, empty SQLite database made current, as the first-run choice does.</summary>
        private static string NewDatabase() => NewSqliteDatabase("shelltest", true);

        [Fact]
        public void Prefs_SavedFloatStateComesBackThroughTheIniFile()
        {
            gPrefs.InitializePrefsFile();
            gPrefs.UserPrefSave("General", "FloatList", "1", false);
            gPrefs.UserPrefSave("UserPrefs", "PrefOpenAsWorksheets", "Invoices|Products", false);
            string iniPath = gPrefs.PrefsFilePath;
            // With the path cleared, a read gives "" rather than the saved value; reinitialising
            // brings the values back, which shows they come from the file.
            gPrefs.ClearPrefsFilePath();
            Assert.Equal("", gPrefs.UserPrefRead("General", "FloatList", false));
            gPrefs.InitializePrefsFile();
            Assert.Equal("1", gPrefs.UserPrefRead("General", "FloatList", false));
            // The property reads the value saved under the UserPrefs section just above.
            Assert.Equal("Invoices|Products", gPrefs.PrefOpenAsWorksheets);
            string ini = File.ReadAllText(iniPath);
            Assert.Contains("[General]", ini);
            Assert.Contains("FloatList=1", ini);
            // Saving the same key again overwrites the earlier value.
            gPrefs.UserPrefSave("General", "FloatList", "0", false);
            Assert.Equal("0", gPrefs.UserPrefRead("General", "FloatList", false));

            gPrefs.PrefAttachMailMergeDoc = true;
            Assert.True(gPrefs.PrefAttachMailMergeDoc);
            gPrefs.PrefAttachMailMergeDoc = false;
            Assert.False(gPrefs.PrefAttachMailMergeDoc);
        }

        [Fact]
        public void ListBox_FirstRunChoiceReturnsThePickedItem()
        {
            // Items come in one '|'-separated string; selecting index 1 returns the second item.
            Answer<dlgListbox>(d => { ((ListBox)Find(d, "ListBox1")).SelectedIndex = 1; d.DialogResult = DialogResult.OK; });
            string chosen = gDialogs.ShowListBox("Open Existing Database|Create New Database", "", "Create A New, Or Open An Existing Database", false, false, false, false);
            Assert.Equal("Create New Database", chosen);

            // Cancel returns an empty string even though a default item is given.
            Answer<dlgListbox>(d => d.DialogResult = DialogResult.Cancel);
            Assert.Equal("", gDialogs.ShowListBox(new[] { "SQLite", "BDF" }, "BDF", "Choose Database Type"));

            // A table list shows one column and returns another (the value column).
            var tbl = new DataTable();
            tbl.Columns.Add("User_Name");
            tbl.Columns.Add("User_Email_Address");
            tbl.Rows.Add("Zoe", "zoe@example.test");
            tbl.Rows.Add("Adam", "adam@example.test");
            // Index 0 returns the value of the row added second, so the list does not show rows in
            // the order they were added.
            Answer<dlgListbox>(d => { ((ListBox)Find(d, "ListBox1")).SelectedIndex = 0; d.DialogResult = DialogResult.OK; });
            Assert.Equal("adam@example.test", gDialogs.ShowListBox(ref tbl, "", "Select", 0, true, 1));
        }

        [Fact]
        public void Calendar_And_TwoFieldEntry_GiveBackTheirValues()
        {
            UsProgramCulture();
            Answer<dlgCalendar>(d => d.DialogResult = DialogResult.OK);
            // OK without picking keeps the passed date; Cancel below returns the input unchanged,
            // even text that is not a date.
            Assert.Equal("02/03/2024", gDialogs.ShowCalendar("02/03/2024"));
            Answer<dlgCalendar>(d => d.DialogResult = DialogResult.Cancel);
            Assert.Equal("not a date", gDialogs.ShowCalendar("not a date"));

            string find = "", replace = "";
            Answer<dlgDataEntry2>(d => { Find(d, "txtEntry1").Text = "Acme"; Find(d, "txtEntry2").Text = "ACME Inc."; d.DialogResult = DialogResult.OK; });
            // The two boxes come back through the ref parameters, and the call returns true on OK.
            Assert.True(gDialogs.ShowTwoFieldDataEntry(ref find, ref replace, "Enter Text To Find", "Replace With...", false));
            Assert.Equal("Acme", find);
            Assert.Equal("ACME Inc.", replace);
        }

        [Fact]
        public void FinancialCalculators_LoanPayment()
        {
            UsProgramCulture();
            // Monthly amortisation of 100,000 at 6 % a year over 30 years, that is 360 payments at
            // 0.5 % a month, gives 599.55.
            Assert.StartsWith("Monthly Payment: $599.55", dlgMoney.LoanPayment(100000, 6, 30));
            // 1,200.00 is twelve times 100, with nothing added for growth.
            Assert.StartsWith("Final Balance: $1,200.00", dlgMoney.SavingsGrowth(0, 100, 0, 1));
        }

        [Fact]
        public void FtpUpload_SendsTheFileToTheServerOfTheProfile()
        {
            string root = Path.Combine(Path.GetTempPath(), "shellftp-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            string upload = Path.Combine(root, "upload");
            Directory.CreateDirectory(upload);
            // The server root gets 755 and the upload folder 777: vsftpd refuses a chroot root
            // that can be written to, while anonymous uploads need a writable folder.
            Process.Start("chmod", "755 " + root).WaitForExit();
            Process.Start("chmod", "777 " + upload).WaitForExit();
            // A random port from 22000 to 23999 lowers the chance of clashing with another server
            // or run.
            int port = 22000 + new Random().Next(0, 2000);
            string conf = Path.Combine(Path.GetTempPath(), Path.GetFileName(root) + ".conf");
            // Listens on loopback only, allows anonymous login without a password and anonymous
            // uploads, and stays in the foreground so Kill stops it.
            File.WriteAllText(conf, "listen=YES\nlisten_address=127.0.0.1\nlisten_port=" + port + "\nbackground=NO\nanonymous_enable=YES\nlocal_enable=NO\n"
                + "write_enable=YES\nanon_upload_enable=YES\nanon_root=" + root + "\nno_anon_password=YES\nsecure_chroot_dir=/var/run/vsftpd/empty\n"
                + "seccomp_sandbox=NO\npasv_enable=YES\n");
            // vsftpd needs the secure_chroot_dir folder to exist before it starts.
            Directory.CreateDirectory("/var/run/vsftpd/empty");
            Process ftpd = Process.Start(new ProcessStartInfo("/usr/sbin/vsftpd", conf) { UseShellExecute = false });
            try
            {
                // Gives the server time to start listening, since nothing else checks that it is
                // ready.
                Thread.Sleep(700);
                string file = Path.Combine(Path.GetTempPath(), "shell-invoice-" + port + ".txt");
                File.WriteAllText(file, "Invoice 1001");
                // Returns how many files were sent; the single file must arrive in the upload
                // folder under its own name.
                int sent = gBase.UploadFileList(new ArrayList { file }, "ftp://127.0.0.1:" + port + "/upload", "anonymous", "");
                Assert.Equal(1, sent);
                Assert.Equal("Invoice 1001", File.ReadAllText(Path.Combine(upload, Path.GetFileName(file))));
            }
            finally
            {
                // In finally, so the server stops even when an assertion fails.
                ftpd.Kill();
            }
        }

        [Fact]
        public void Attachments_AddListDetachAndSearchText()
        {
            NewDatabase();
            string file = Path.Combine(Path.GetTempPath(), "shell-note-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".txt");
            File.WriteAllText(file, "Customer asked for blue widgets.");
            // The parent key links the attachment to a record, and the same key reads it back
            // below.
            Assert.True(gBase.AddAttachmentFromSourceTable(file, "Phone note", "CUSTKEY1", "Contacts", "Notes", ""));
            DataTable att = gBase.ReadAttachmentsByParentKey("CUSTKEY1", false);
            Assert.Single(att.Rows);
            DataRow row = att.Rows[0];
            Assert.Equal("Phone note", row["File_Description"].ToString());
            string outDir = Path.Combine(Path.GetTempPath(), "shell-detach-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            // Writes the stored file into outDir and returns the path written, whose text must
            // match the original.
            string written = gBase.DetachAttachmentFromDataRow(ref row, false, false, true, outDir, true);
            Assert.Equal("Customer asked for blue widgets.", File.ReadAllText(written));
            // Searching for "blue" must return text that holds the matched phrase.
            Assert.Contains("blue widgets", gBase.AttachmentsReadTextFromDocument(ref row, "blue"));
        }

        /// <summary>Answers every visible dialog of type T until the returned timer is stopped; counts the answers.</summary>
        private static System.Windows.Forms.Timer AnswerEach<T>(Action<T> act, int[] count) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            // Unlike Answer, this timer keeps running; the set makes each form instance handled
            // once only.
            var answered = new System.Collections.Generic.HashSet<Form>();
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // At most one new dialog is handled per tick.
                    if (f is T dlg && f.Visible && answered.Add(f))
                    {
                        // The one-element array lets the caller read the count that this lambda
                        // raises.
                        count[0]++;
                        act(dlg);
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void OpenDatabaseFromList_SecurityAndLoginComeFromTheOpenedDatabase()
        {
            // A plain database, and a secured one with the user alice; the secured one is current.
            string plainDb = NewDatabase();
            Assert.False(gBase.SecurityEnabled());
            // The second NewDatabase becomes current, so the security user and setting below go
            // into it only.
            string secureDb = NewDatabase();
            bool wasInit = false;
            objTbl sec = gBase.ReferenceToTableObject(ref wasInit, "System_Security");
            DataRow user = sec.CreateNewRecord(true);
            user["User_Name"] = "alice";
            user["System_Security_ID"] = "alice";
            // The password is stored encrypted with the program's own EncryptText.
            user["User_Password"] = gPrefs.EncryptText("pw1");
            user["Is_Administrator"] = "Yes";
            Assert.True(sec.SaveDataRow(ref user, true, false, false) > 0);
            // SecurityEnabled is true only after the user row and this setting, as the assertions
            // before and after show.
            Assert.True(gBase.SaveSystemSetting("NETBIOS", "1"));
            Assert.True(gBase.SecurityEnabled());
            // Both paths go into the recent list so the list box offers them.
            ArrayList recent = gPrefs.PrefDatabaseList;
            recent.Add(plainDb);
            recent.Add(secureDb);
            gPrefs.PrefDatabaseList = recent;

            var logins = new int[1];
            // Every login dialog is answered with the saved user's name and password; logins[0]
            // counts the prompts.
            var loginTimer = AnswerEach<dlgSecurity>(d => { d.txtLogin.Text = "alice"; d.txtPwd.Text = "pw1"; d.btnOK.PerformClick(); }, logins);
            // No other window is expected (message box, main window, licence reminder); each one
            // that comes is counted, and closed unless it is the main window, so the test cannot hang.
            var otherWindows = new System.Collections.Generic.HashSet<Form>();
            var otherTimer = new System.Windows.Forms.Timer { Interval = 200 };
            // Handles only the first newly seen window per tick; setting DialogResult closes a
            // modal form.
            otherTimer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && !(f is dlgListbox) && !(f is dlgSecurity) && otherWindows.Add(f) && !(f is fMain))
                    {
                        f.DialogResult = DialogResult.Cancel;
                        return;
                    }
            };
            otherTimer.Start();
            fMain main = BaseCode6.My.MyProject.Forms.fMain;
            try
            {
                // To the plain database: its settings are read (no security, no login prompt).
                Answer<dlgListbox>(d => { var lb = (ListBox)Find(d, "ListBox1"); lb.SelectedIndex = lb.Items.IndexOf(plainDb); d.DialogResult = DialogResult.OK; });
                // Blocks in the list box until the timer answers, then opens the chosen database
                // and reads its settings.
                main.OpenDBFromList();
                Assert.Equal(plainDb, mData.CurrentDatabase);
                Assert.False(gBase.SecurityEnabled());
                Assert.Equal(0, logins[0]);

                // Back to the secured database: the login dialog comes exactly once.
                Answer<dlgListbox>(d => { var lb = (ListBox)Find(d, "ListBox1"); lb.SelectedIndex = lb.Items.IndexOf(secureDb); d.DialogResult = DialogResult.OK; });
                main.OpenDBFromList();
                Assert.Equal(secureDb, mData.CurrentDatabase);
                Assert.True(gBase.SecurityEnabled());
                // Exactly one login prompt, answered by the timer, and the user name afterwards is
                // the one typed there.
                Assert.Equal(1, logins[0]);
                Assert.Equal("alice", gBase.UserName());
            }
            finally
            {
                // Timers are stopped and the main window hidden whatever happened, so later tests
                // start without them.
                loginTimer.Stop();
                otherTimer.Stop();
                main.Hide();
            }
            // Checked after finally, so an unexpected window also fails a test whose other asserts
            // passed.
            Assert.Empty(otherWindows);
        }

        [Fact]
        public void NewDatabase_GetsTheDefaultRowsOfTheResourceFile()
        {
            Assert.True(File.Exists(gFiles.ResourceFolder + "basicRes21.dll"), "Resource/basicRes21.dll must sit beside the exe");
            NewDatabase();
            // Clears the resource folder before the restore reads from the resource file.
            gResource.ResourceFolderCleanup();
            // Returns how many rows were restored, which must be more than zero.
            int restored = gResource.RestoreSystemData("", "", false);
            Assert.True(restored > 0, "restored " + restored);
            // The company info setting must hold the default text taken from the resource file.
            Assert.Equal("Company Name", gBase.ReadSystemSetting("CompanyInfo01", false, false));
        }
    }
}
