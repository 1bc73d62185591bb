/*
 * Handles the database menu items: open, open from list, create, convert, back up, restore, change
 * login or password, replication, SQL copy and developer utilities. Before a modal dialog is
 * shown, TopMost is turned off so the dialog is not covered by a floating main form; afterwards it
 * is set back to _floatDlg. After a database switch, the handlers refresh _curDatabase and the
 * login flag, then call SetSecurity so the menus match the new database.
 */
using System;
using System.Windows.Forms;

namespace BaseCode6
{
    public partial class baseMain : Form
    {
        #region DEVELOPER TOOLS

        private void miDBOpen_Click(System.Object sender, EventArgs e)
        {
            TopMost = false;
            // Closes the menu first so it does not stay open over the dialog that follows.
            mnuDBUtils.Close();
            OpenOrCreateDatabase(false);
            TopMost = _floatDlg;
        }

        private void miDBConvert_Click(System.Object sender, EventArgs e)
        {

            TopMost = false;
            mnuDBUtils.Close();
            try
            {
                // The path is recorded before conversion so the page is reopened only if
                // conversion switched to a different database.
                string cur = mData.CurrentDatabase;
                if (gBase.ConvertDatabase())
                {
                    _curDatabase = mData.CurrentDatabase;
                    if (cur != _curDatabase)
                        OpenPage();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                // In finally so the floating state is restored even when the conversion throws.
                TopMost = _floatDlg;
            }
        }

        private void miImportV5_Click(System.Object sender, EventArgs e)
        {
            ImportFromPreviousVersion();
        }

        private void miCopySQLDB_Click(System.Object sender, EventArgs e)
        {
            mnuDBUtils.Close();
            mData.CopySQLDatabase();
        }

        private void miRepClient_Click(System.Object sender, EventArgs e)
        {

            // replication notifications
            TopMost = false;
            mnuDBUtils.Close();
            gReplication.OpenReplicationDialog();
            TopMost = _floatDlg;
        }

        private void miDBList_Click(System.Object sender, EventArgs e)
        {
            mnuDBUtils.Close();
            TopMost = false;
            OpenDBFromList();
            TopMost = _floatDlg;
        }

        /// <summary>
        /// Refreshes the login state and menus only when a database was picked from the list.
        /// </summary>
        internal void OpenDBFromList()
        {
            try
            {
                // A false result leaves the database, the login flag and the menus unchanged.
                if (mData.OpenDatabaseFromList())
                {
                    _curDatabase = mData.CurrentDatabase;
                    _isLoggedIn = gBase.UserIsLoggedIn();
                    // OpenDatabaseFromList has already restarted and logged in (see
                    // OpenOrCreateDatabase).
                    SetSecurity();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// isNewDatabase chooses between creating and opening. An empty name from gBase leaves the
        /// current state unchanged; any other name becomes the current database.
        /// </summary>
        internal void OpenOrCreateDatabase(bool isNewDatabase)
        {
            // This call is outside the try, so exceptions from it go to the click handler, which
            // has no catch.
            string dbName = gBase.CreateOrOpenDatabase(isNewDatabase);

            try
            {
                if (dbName.Length > 0)
                {
                    _curDatabase = dbName;
                    _isLoggedIn = gBase.UserIsLoggedIn();
                    // CreateOrOpenDatabase has already restarted and logged in; OpenPage would
                    // restart and prompt for the login a second time.
                    SetSecurity();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        private void miDBNew_Click(System.Object sender, EventArgs e)
        {
            mnuDBUtils.Close();
            OpenOrCreateDatabase(true);
        }

        private void miDBBackup_Click(System.Object sender, EventArgs e)
        {
            try
            {
                mnuDBUtils.Close();
                gBase.BackupDatabase();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        private void miDBRestore_Click(System.Object sender, EventArgs e)
        {
            try
            {
                mnuDBUtils.Close();
                gBase.RestoreDatabase();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        private void miDBChgPwd_Click(System.Object sender, EventArgs e)
        {
            try
            {
                TopMost = false;
                mnuDBUtils.Close();
                gBase.PromptUserToChangePassword();
                TopMost = _floatDlg;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
                // The floating state is also restored in the catch, so a failed dialog does not
                // leave TopMost off.
                TopMost = _floatDlg;
            }
        }

        private void miDBChgLogin_Click(System.Object sender, EventArgs e)
        {
            try
            {
                TopMost = false;
                mnuDBUtils.Close();
                gBase.SecurityLoginToDatabase(true, true);
                // Menus are refreshed because the new login can have different admin rights.
                SetSecurity();
                TopMost = _floatDlg;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
                TopMost = _floatDlg;
            }
        }

        private void miDevUtils_Click(System.Object sender, EventArgs e)
        {
            mnuSupport.Close();
            mData.ShowDeveloperUtilities(mData.CurrentDatabase, true);
        }

        #endregion

    }
}
