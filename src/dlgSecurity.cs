/*
 * Shows a modal login dialog that checks a typed login name and password against rows of a
 * security table supplied by the caller. PromptForLoginInfo loads the table, the name and the
 * database label, shows the form, and copies the name back only when the dialog closes with OK.
 * The OK button, Enter in the password box and the email link each look up the row whose
 * System_Security_ID matches the name and decrypt its User_Password with gText.UnencryptText.
 * Handlers are attached by the control property setters in the designer part, and every handler
 * that reads _sTbl depends on PromptForLoginInfo having set it first.
 */
using BaseCode6;
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace BaseCode6
{
    partial class dlgSecurity : baseDlg
    {
        /// <summary>
        /// Counts Enter presses in the password box during one showing; only the first press
        /// submits, and PromptForLoginInfo resets the count to zero after the dialog closes.
        /// </summary>
        private int _numTries;
        /// <summary>
        /// Security table set by PromptForLoginInfo; its rows are found by System_Security_ID and
        /// hold User_Password and User_Email_Address. While it is null, the Select calls throw and
        /// the exception is logged.
        /// </summary>
        private DataTable _sTbl;

        public dlgSecurity()
        {
            _numTries = 0;
            _sTbl = null;
            InitializeComponent();
        }

        /// <summary>
        /// Returns true and writes the typed name back into userName only when the dialog ends with
        /// OK, which TryOKClick sets after ValidateInput passes. Any exception is logged and the
        /// method returns false.
        /// </summary>
        internal bool PromptForLoginInfo(ref string userName, ref DataTable secTbl, string databaseName, bool changeLogin=false)
        {
            // to get the login info from the user with a front-end interface.
            var retv = false;
            try
            {
                _myName = "dlgSecurity.";

                _allowEnterToCloseForm = false;
                _isClosing = false;
                _sTbl = secTbl;
                lblDBName.Text = databaseName;
                txtLogin.Text = userName;
                txtPwd.Text = "";
                // Example: a userName of "jsmith" with changeLogin false puts focus on the
                // password box; an empty name, or changeLogin true, puts it on the login box.
                if (txtLogin.Text.Length > 0 && !changeLogin)
                {
                    txtPwd.Select();
                }
                else
                {
                    txtLogin.Select();
                }

                FormBorderStyle = FormBorderStyle.Sizable;
                var frm = (Form)this;
                // LocateMe runs before ShowDialog and LocateMeSave after it; both are passed this
                // form as a Form reference.
                gForms.LocateMe(ref frm, false);
                if (ShowDialog() == DialogResult.OK)
                {
                    userName = txtLogin.Text;
                    retv = true;
                }

                // Resetting here lets a later showing of the same instance accept an Enter submit
                // again.
                _numTries = 0;
                frm = (Form)this;
                gForms.LocateMeSave(ref frm);
            }
            catch (Exception ex)
            {
                {
                    retv = false;
                    gLogs.WriteToLog(ref ex, true, "");
                }
            }

            return retv;
        }

        /// <summary>
        /// Toggles masking: a PasswordChar of '\0' shows the text plainly, and '*' hides it again.
        /// The char is converted to a string, so only an exact "*" counts as masked.
        /// </summary>
        private void btnPwd_Click(object sender, EventArgs e)
        {
            try
            {
                if (Operators.CompareString(Conversions.ToString(txtPwd.PasswordChar), "*", false) == 0)
                {
                    txtPwd.PasswordChar = '\0';
                }
                else
                {
                    txtPwd.PasswordChar = '*';
                }
            }
            catch (Exception ex1)
            {
                {
                    gLogs.WriteToLog(ref ex1, false, "");
                }
            }
        }

        /// <summary>
        /// Does nothing if the login box is empty or no row matches. On a match, it sends the row's
        /// decrypted password to that row's email address, through Outlook when gMSOutlook reports
        /// it active and otherwise through gUtils.SendEmailNote. It then closes with Cancel, so
        /// PromptForLoginInfo returns false.
        /// </summary>
        private void lblEmail_Click(object sender, EventArgs e)
        {
            // find password and email it to the user
            try
            {
                string msgText;
                string email;
                string subject;
                if (txtLogin.Text.Length > 0)
                {
                    string loginName = txtLogin.Text;
                    // Doubling single quotes keeps a name such as O'Neil as one literal in the
                    // DataTable.Select filter: System_Security_ID = 'O''Neil'.
                    var fRow = _sTbl.Select("System_Security_ID = '" + loginName.Replace("'", "''") + "'");
                    if (fRow is object && fRow.Length > 0)
                    {
                        string thPwd = fRow[0]["User_Password"].ToString();
                        thPwd = gText.UnencryptText(thPwd);
                        email = fRow[0]["User_Email_Address"].ToString();
                        subject = gApp.AppTitleCustom + " User Information";
                        msgText = "Your password for the login name '" + loginName + "' is " + thPwd + ".";
                        if (gMSOutlook.OutlookIsActive(true) == true)
                        {
                            string ccTo = "";
                            string bccTo = "";
                            gMSOutlook.SendEmailMessage(email, subject, msgText, null, ccTo, bccTo, true, "HTML");
                        }
                        else
                        {
                            gUtils.SendEmailNote(email, subject, msgText);
                        }

                        MessageBox.Show("Your login information has been sent. Please check your email shortly and try logging in again.", "Info Sent", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _isClosing = true;
                        DialogResult = DialogResult.Cancel;
                        fRow = null;
                    }
                }
            }
            catch (Exception ex1)
            {
                {
                    gLogs.WriteToLog(ref ex1, true, "");
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            TryOKClick();
        }

        /// <summary>
        /// Shared by the OK button and by Enter in the password box; if validation fails,
        /// DialogResult is not set and the dialog stays open.
        /// </summary>
        private void TryOKClick()
        {
            try
            {
                if (ValidateInput() == true)
                {
                    _isClosing = true;
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex1)
            {
                {
                    gLogs.WriteToLog(ref ex1, true, "");
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                _isClosing = true;
                DialogResult = DialogResult.Cancel;
            }
            catch (Exception)
            {
            }
        }

        private void txtLogin_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Keys.Enter and Keys.Return have the same value, so both tests match the same
                // key.
                if (e.KeyCode == Keys.Enter | e.KeyCode == Keys.Return)
                {
                    txtPwd.Select();
                    // Selecting all lets the user type over a password left from an earlier
                    // attempt.
                    txtPwd.SelectAll();
                }
            }
            catch (Exception ex1)
            {
                {
                    gLogs.WriteToLog(ref ex1, true, "");
                }
            }
        }

        private void txtPwd_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter | e.KeyCode == Keys.Return)
                {
                    // After a failed check, later Enter presses only raise the count, so the user
                    // must press OK to try again in this showing.
                    if (_numTries == 0)
                    {
                        TryOKClick();
                    }

                    _numTries = _numTries + 1;
                }
            }
            catch (Exception ex1)
            {
                {
                    gLogs.WriteToLog(ref ex1, true, "");
                }
            }
        }

        /// <summary>
        /// Checks in order: empty name, empty password, then the matching row's decrypted password,
        /// compared case-sensitively (textCompare false). Each failure focuses the relevant box and
        /// shows a message, and only an exact match returns true.
        /// </summary>
        private bool ValidateInput()
        {
            var retv = default(bool);
            try
            {
                retv = false;
                if (txtLogin.Text.Length == 0)
                {
                    txtLogin.Select();
                    MessageBox.Show("Please enter your User Name.", "No User Name", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (txtPwd.Text.Length == 0)
                {
                    txtPwd.Select();
                    MessageBox.Show("Please enter your Password.", "No Password", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    string loginName = txtLogin.Text;
                    string thPwd = "";
                    var fRow = _sTbl.Select("System_Security_ID = '" + loginName.Replace("'", "''") + "'");
                    if (fRow is object && fRow.Length > 0)
                    {
                        thPwd = fRow[0]["User_Password"].ToString();
                        thPwd = gText.UnencryptText(thPwd);
                        fRow = null;
                        if (Operators.CompareString(txtPwd.Text, thPwd, false) != 0)
                        {
                            txtPwd.Select();
                            MessageBox.Show("Incorrect password; please re-enter your password. NOTE: passwords are case-sensitive.", "Incorrect Password", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            retv = true;
                        }
                    }

                    // Reached when no row matches, since thPwd stays "". A matching row whose
                    // password decrypts to empty also lands here, because the typed password is
                    // non-empty and cannot equal it.
                    if (thPwd.Length == 0 && !retv)
                    {
                        MessageBox.Show("The name, '" + loginName + "', is not active in this database", "Incorrect Login Name", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex1)
            {
                {
                    retv = false;
                    gLogs.WriteToLog(ref ex1, false, "");
                }
            }

            return retv;
        }
    }
}
