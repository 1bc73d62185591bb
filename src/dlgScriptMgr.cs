/*
 * Lets the user edit a SQL script against one connection string and then test or run it.
 * SplitScript turns the selected text, or the whole text when nothing is selected, into
 * statements. RunScript sends reads to VerifyQuery or ReadDataTable and everything else to
 * ExecuteUpdateQuery, counting the outcomes for one summary box. ShowScriptManager sets the
 * connection and starting script, and hands back the edited text only on OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// Edits, loads, saves, tests and runs SQL scripts on a connection. Statements are split at
    /// lines holding only "GO" or at a ";" ending a line; a SELECT shows its rows, any other
    /// statement is run as an update (inside a rolled-back transaction when testing).
    /// </summary>
    internal class dlgScriptMgr : baseDlg
    {
        private TextBox txtScript;
        private Label lblConn;
        private Button btnOpen;
        private Button btnSave;
        private Button btnTest;
        private Button btnRun;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Set by ShowScriptManager before the form shows; when it is empty, Test and Run are
        /// disabled.
        /// </summary>
        private string _connString = "";
        private string _sampleScriptPath = "";

        public dlgScriptMgr() : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblConn = new Label();
            txtScript = new TextBox();
            btnOpen = new Button();
            btnSave = new Button();
            btnTest = new Button();
            btnRun = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblConn.SetBounds(12, 8, 676, 18);
            lblConn.BackColor = Color.Transparent;
            lblConn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtScript.Multiline = true;
            txtScript.AcceptsReturn = true;
            txtScript.AcceptsTab = true;
            txtScript.ScrollBars = ScrollBars.Both;
            txtScript.WordWrap = false;
            txtScript.Font = new Font(FontFamily.GenericMonospace, 10f);
            txtScript.ForeColor = Color.MediumBlue;
            txtScript.SetBounds(12, 30, 676, 360);
            txtScript.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnOpen.Text = "Open...";
            btnSave.Text = "Save As...";
            btnTest.Text = "Test";
            btnRun.Text = "Run";
            btnOK.Text = "OK";
            btnCancel.Text = "Cancel";
            Button[] left = { btnOpen, btnSave, btnTest, btnRun };
            for (int i = 0; i < left.Length; i++)
            {
                left[i].SetBounds(12 + i * 86, 400, 80, 26);
                left[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            }
            btnOK.SetBounds(522, 400, 80, 26);
            btnCancel.SetBounds(608, 400, 80, 26);
            btnOK.Anchor = btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOpen.Click += btnOpen_Click;
            btnSave.Click += btnSave_Click;
            btnTest.Click += (s, e) => RunScript(true);
            btnRun.Click += (s, e) => RunScript(false);
            CancelButton = btnCancel;
            ClientSize = new Size(700, 436);
            Controls.AddRange(new Control[] { lblConn, txtScript, btnOpen, btnSave, btnTest, btnRun, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.Sizable;
            ShowInTaskbar = false;
            Name = "dlgScriptMgr";
            Text = "Script Manager";
            _allowEnterToCloseForm = false;
            ResumeLayout(false);
        }

        /// <summary>The statements of a script: split at "GO" lines and at ";" ending a line.</summary>
        internal static List<string> SplitScript(string script)
        {
            List<string> stmts = new List<string>();
            string cur = "";
            foreach (string rawLine in script.Replace("\r\n", "\n").Split('\n'))
            {
                string line = rawLine.TrimEnd();
                // A GO line, in any case and with spaces around it, ends the current statement and
                // is not kept.
                if (line.Trim().ToUpper() == "GO")
                {
                    if (cur.Trim().Length > 0) stmts.Add(cur.Trim());
                    cur = "";
                    continue;
                }
                // Only whole comment lines are dropped; a -- after code on the same line stays in
                // the statement.
                if (line.Trim().StartsWith("--"))
                {
                    continue;
                }
                cur += line + "\r\n";
                // A ';' ends a statement only at the end of a line. Trace for the lines "UPDATE T
                // SET A = 1", "WHERE B = 2;", "GO", "DELETE FROM U": the first two join with a
                // line break into one statement without its ';'. GO adds nothing because the
                // pending text is empty. The final check keeps the last line.
                if (line.EndsWith(";"))
                {
                    // TrimEnd removes every trailing ';', so "x;;" gives "x".
                    string s = cur.Trim().TrimEnd(';').Trim();
                    if (s.Length > 0) stmts.Add(s);
                    cur = "";
                }
            }
            if (cur.Trim().Length > 0) stmts.Add(cur.Trim().TrimEnd(';').Trim());
            return stmts;
        }

        private void RunScript(bool testOnly)
        {
            int updated = 0;
            int selects = 0;
            int failed = 0;
            try
            {
                string script = txtScript.SelectionLength > 0 ? txtScript.SelectedText : txtScript.Text;
                foreach (string stmt in SplitScript(script))
                {
                    // Only text that starts with SELECT and a space is read as a query; every
                    // other statement goes to ExecuteUpdateQuery.
                    if (stmt.ToUpper().StartsWith("SELECT "))
                    {
                        string qry = stmt;
                        if (testOnly)
                        {
                            // Testing only checks that the query is valid; no rows are read or
                            // shown.
                            if (gData.VerifyQuery(qry, _connString, false, false)) selects++; else failed++;
                        }
                        else
                        {
                            DataTable dt = gData.ReadDataTable(_connString, qry, "", "", "", "", "", "", "", 0, true);
                            if (dt == null)
                            {
                                failed++;
                                continue;
                            }
                            selects++;
                            // Each SELECT opens its own worksheet, named after the table when the
                            // result has a name.
                            mData.ShowWorksheet(ref dt, dt.TableName.Length > 0 ? dt.TableName : "Results", true);
                        }
                    }
                    else
                    {
                        int n = gData.ExecuteUpdateQuery(_connString, stmt, testOnly, true);
                        // A negative count marks a failed statement; otherwise the number of
                        // changed records is added.
                        if (n < 0) failed++; else updated += n;
                    }
                }
                MessageBox.Show((testOnly ? "Test run (nothing was changed): " : "") + selects + " query(ies) read, " + updated + " record(s) " + (testOnly ? "would be " : "") + "changed, " + failed + " statement(s) failed.", testOnly ? "Test Complete" : "Script Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // An exception stops the remaining statements, and no summary is shown.
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            string startPath = _sampleScriptPath.Length > 0 ? _sampleScriptPath : "";
            string f = gDialogs.ShowOpenDialog("Open Script", ".sql|.txt", startPath, false);
            if (f.Length > 0 && File.Exists(f))
            {
                // The file replaces the whole editor text.
                txtScript.Text = File.ReadAllText(f);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string f = gDialogs.ShowSaveDialog("Save Script As...", ".sql", _sampleScriptPath, "", true, ".sql");
            if (f.Length > 0)
            {
                // The whole script is saved, even when only part of it is selected.
                File.WriteAllText(f, txtScript.Text);
            }
        }

        /// <summary>
        /// Shows the script on the connection; returns true with the edited script on OK. An Access
        /// password is already part of an Access connection string here.
        /// </summary>
        internal bool ShowScriptManager(ref string currentScript, string connString, string sampleScriptPath = "", string accessPassword = "")
        {
            bool success = false;
            try
            {
                _connString = connString ?? "";
                _sampleScriptPath = sampleScriptPath ?? "";
                txtScript.Text = currentScript ?? "";
                lblConn.Text = "Database: " + mData.DatabaseNameFromConnStr(_connString) + " (" + mData.DatabaseTypeFromConnectionString(ref _connString, false) + ")";
                btnTest.Enabled = btnRun.Enabled = _connString.Length > 0;
                Form f = this;
                gForms.LocateMe(ref f, false, "", false, false);
                _isLoaded = true;
                if (ShowDialog() == DialogResult.OK)
                {
                    // Cancel leaves currentScript as it was passed in; the window position is
                    // saved after either button.
                    currentScript = txtScript.Text;
                    success = true;
                }
                Form s = this;
                gForms.LocateMeSave(ref s, "");
            }
            catch (Exception ex)
            {
                success = false;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return success;
        }
    }
}
