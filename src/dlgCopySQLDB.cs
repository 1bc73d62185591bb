/*
 * Copies one SQL database into a new one, with both picked through server prompts. The two
 * read-only boxes are filled only by BrowseServer, which also stores each side's login, password
 * and Windows-auth flag in the fields that btnCopy_Click later reads. The copy builds a source
 * connection string, has ValidateDatabase create the target, builds a target connection string and
 * runs ReplicateDatabases, then reports the record count. ShowCopySQLDatabase fills in the source
 * from the current database when it is SQL Server or SQL Express, then shows the dialog modally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// Copies a SQL Server (or SQL Express) database into a new database, on the same or another
    /// server: the new database is created with the application's tables, then every table's rows
    /// are replicated into it.
    /// </summary>
    internal class dlgCopySQLDB : baseDlg
    {
        private Label lblSource;
        private TextBox txtSource;
        private Button btnSource;
        private Label lblTarget;
        private TextBox txtTarget;
        private Button btnTarget;
        private Button btnCopy;
        private Button btnClose;
        /// <summary>
        /// Credentials for each side, set while browsing and used when copying; the source ones may
        /// also be set from the current database on opening.
        /// </summary>
        private string _srcLogin = "";
        private string _srcPwd = "";
        private bool _srcWinAuth;
        private string _targLogin = "";
        private string _targPwd = "";
        private bool _targWinAuth;

        public dlgCopySQLDB() : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblSource = new Label();
            txtSource = new TextBox();
            btnSource = new Button();
            lblTarget = new Label();
            txtTarget = new TextBox();
            btnTarget = new Button();
            btnCopy = new Button();
            btnClose = new Button();
            SuspendLayout();
            lblSource.Text = "Copy From (server\\\\database):";
            lblSource.BackColor = Color.Transparent;
            lblSource.SetBounds(12, 12, 300, 18);
            txtSource.SetBounds(12, 32, 400, 21);
            txtSource.ReadOnly = true;
            btnSource.Text = "...";
            btnSource.SetBounds(418, 31, 30, 23);
            btnSource.Click += (s, e) => BrowseServer(txtSource, ref _srcLogin, ref _srcPwd, ref _srcWinAuth, false);
            lblTarget.Text = "Copy To (server\\\\new database):";
            lblTarget.BackColor = Color.Transparent;
            lblTarget.SetBounds(12, 64, 300, 18);
            txtTarget.SetBounds(12, 84, 400, 21);
            txtTarget.ReadOnly = true;
            btnTarget.Text = "...";
            btnTarget.SetBounds(418, 83, 30, 23);
            btnTarget.Click += (s, e) => BrowseServer(txtTarget, ref _targLogin, ref _targPwd, ref _targWinAuth, true);
            btnCopy.Text = "Copy";
            btnCopy.SetBounds(282, 122, 80, 26);
            btnCopy.Click += btnCopy_Click;
            btnClose.Text = "Close";
            btnClose.SetBounds(368, 122, 80, 26);
            btnClose.DialogResult = DialogResult.Cancel;
            CancelButton = btnClose;
            ClientSize = new Size(460, 160);
            Controls.AddRange(new Control[] { lblSource, txtSource, btnSource, lblTarget, txtTarget, btnTarget, btnCopy, btnClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "dlgCopySQLDB";
            Text = "Copy SQL Database";
            _allowEnterToCloseForm = false;
            ResumeLayout(false);
        }

        private void BrowseServer(TextBox txt, ref string login, ref string pwd, ref bool winAuth, bool isNewDatabase)
        {
            string serverName = "";
            string databaseName = txt.Text;
            // Login and password are reset to the application's SQL role before each prompt, so
            // values from an earlier browse are replaced; winAuth goes in as it stands.
            login = mData.SQLRoleName;
            pwd = mData.SQLRolePassword;
            if (mData.PromptUserForServerInfo(ref serverName, ref databaseName, ref login, ref pwd, ref winAuth, isNewDatabase, false, false))
            {
                // The box changes only when the prompt returns true, and is written as server,
                // SQL_DELIM, then database.
                txt.Text = serverName + mData.SQL_DELIM + databaseName;
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                string src = txtSource.Text;
                string targ = txtTarget.Text;
                // The comparison ignores case, so "SRV\Sales" and "srv\sales" count as the same
                // database and are refused.
                if (src.Length == 0 || targ.Length == 0 || string.Compare(src, targ, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    MessageBox.Show("Please choose the database to copy and a new database to copy it to.", "Choose Databases", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string srcConn = mData.CreateConnectionString(src, _srcLogin, _srcPwd, _srcWinAuth, false, false, true, true);
                // An empty connection string stops the copy with no message from this method.
                if (srcConn.Length == 0)
                {
                    return;
                }
                string targConn = "";
                // An empty result from ValidateDatabase counts as failure to create the target;
                // the targConn it fills is replaced on the next step.
                if (mData.ValidateDatabase(ref targConn, targ, true, _targLogin, _targPwd, _targWinAuth).Length == 0)
                {
                    MessageBox.Show("Unable to create " + targ + ".", "Copy Failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                targConn = mData.CreateConnectionString(targ, _targLogin, _targPwd, _targWinAuth, false, false, false, true);
                long n = mData.ReplicateDatabases(ref src, ref targ, true, "", true, null, srcConn, targConn, false, true);
                // A negative count is reported as a failure; zero or more is shown as the number
                // copied.
                MessageBox.Show(n >= 0 ? n + " records were copied from " + src + " to " + targ + "." : "The copy failed; please check the logs.", "Copy Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        internal void ShowCopySQLDatabase()
        {
            try
            {
                // For any other database type the source box stays as it is and must be chosen by
                // browsing.
                if (mData.CurrentDatabaseType == mData.FileTypeSQL || mData.CurrentDatabaseType == mData.FileTypeSQLEXP)
                {
                    txtSource.Text = mData.CurrentDatabase;
                    _srcLogin = mData.SQLRoleName;
                    _srcPwd = mData.SQLRolePassword;
                }
                Form f = this;
                gForms.LocateMe(ref f, false, "", false, false);
                _isLoaded = true;
                ShowDialog();
                Form s = this;
                gForms.LocateMeSave(ref s, "");
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }
    }
}
