/*
 * Handles the support, system, tools, features and resource menus, plus the Ctrl+Space shortcut
 * that moves windows back home. Most handlers close their menu first and then hand the work to a
 * static helper. Items that show a system table go through OpenTablePage, so the user's worksheet
 * preference applies to them too. Tool dialogs turn TopMost off while they are open and then set
 * back the TopMost value saved before they opened.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Ionic.Zip;

namespace BaseCode6
{
	public partial class baseMain : Form
    {

        #region SUPPORT MENU

        private void miViewLogs_Click(System.Object sender, EventArgs e)
        {
            mnuSupport.Close();
            gLogs.LogFileView();
        }

        private void miEmailLogs_Click(System.Object sender, EventArgs e)
        {
            mnuSupport.Close();
            gLogs.LogFileEmail();
        }

        private void miRegisterLicense_Click(System.Object sender, EventArgs e)
        {
            mnuSupport.Close();
            // A new licensing library with the same product code and trial length as in
            // baseMain_Load is given to the registration dialog.
            var dlg = new LorsaRix.Common.Gui.frmRegistration(new LorsaRix.Licensing.LicensingLibrary(_productCode, _productName, _webSite) { TrialDays = _trialDays});

            dlg.ShowDialog(this);
        }

        private void miSystemInfo_Click(System.Object sender, EventArgs e)
        {
            mnuSupport.Close();
            gFiles.WriteSystemInfoToFile(true, true);
        }

        private void miWebSite_Click(System.Object sender, EventArgs e)
        {
            gUtils.OpenWebSite(gApp.AppWebAddress);
        }

        /// <summary>
        /// Shows two dialogs one after the other. The second is built from a new license check, so
        /// its extra license text is current.
        /// </summary>
        private void miAbout_Click(System.Object sender, EventArgs e)
        {
            mnuSupport.Close();
            gDialogs.ShowAboutDialog(gApp.AppTitleCustom, _curDatabase, _isLoggedIn);

            var lib = new LorsaRix.Licensing.LicensingLibrary(_productCode, _productName, _webSite) { TrialDays = _trialDays };

            lib.CheckLicense();
            var dlg = new LorsaRix.Common.Gui.frmAbout(_productName, _formCaption, _companyName, _webSite, "info@vendor.example", "support@vendor.example", lib.AdditionalInfo);

            dlg.ShowDialog(this);
        }

        private void miCloseObjects_Click(System.Object sender, EventArgs e)
        {
            mnuSupport.Close();
            gBase.CloseAllAppObjects(false);
        }

        #endregion

        #region KEYBOARD
        /// <summary>
        /// Ctrl sets the flag. The next non-Ctrl key runs MoveWindowsHome if it is Space, and
        /// always clears the flag, so Ctrl then A then Space does nothing.
        /// </summary>
        private void baseMain_KeyDown(System.Object sender, KeyEventArgs e)
        {

            try
            {
                if (e.KeyCode == Keys.ControlKey)
                    _ctrlKey = true;
                else
                {
                    if (e.KeyCode == Keys.Space & _ctrlKey == true)
                        MoveWindowsHome();
                    _ctrlKey = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void miMoveWindows_Click(System.Object sender, EventArgs e)
        {
            MoveWindowsHome();
        }

        /// <summary>
        /// Every open form of the application, including this one, is moved to the primary screen;
        /// the same rectangle is passed by ref to each call.
        /// </summary>
        private void MoveWindowsHome()
        {
            Rectangle rect = new Rectangle();
            foreach (Form openForm in Application.OpenForms)
            {
                Form frm = openForm;
                gForms.MoveToPrimaryScreen(ref rect, ref frm);
            }
        }
        #endregion

        #region SYSTEM MENU

        private void miSystemSettings_Click(System.Object sender, EventArgs e)
        {
            mnuSystem.Close();
            OpenTablePage(gBase._tblSysSettings);
        }

        private void miSecurity_Click(System.Object sender, EventArgs e)
        {
            mnuSystem.Close();
            OpenTablePage(gBase._tblSysSecurity);
        }

        private void miCompanyInfo_Click(System.Object sender, EventArgs e)
        {
            mnuSystem.Close();
            gBase.ShowCompanyInfo();
        }

        private void miFTP_Click(System.Object sender, EventArgs e)
        {
            mnuSystem.Close();
            OpenTablePage(gBase._tblSysFTP);
        }

        private void miReportDesigner_Click(System.Object sender, EventArgs e)
        {
            mnuSystem.Close();
            OpenTablePage(gBase._tblSysReports);
        }

        private void miAppLookups_Click(System.Object sender, EventArgs e)
        {
            OpenTablePage(gBase._tblSysLkups);
        }

        #endregion

        #region TOOLS MENU

        private void miPrefs_Click(System.Object sender, EventArgs e)
        {
            // The current TopMost value is saved rather than _floatDlg, so the exact state from
            // before the dialog is restored.
            bool topMostWindow = TopMost;   // remove topmost prevents it from hiding.. reset at end

            try
            {
                mnuTools.Close();
                TopMost = false;
                gPrefs.ShowPreferences();
                // The worksheet list is read again after the dialog, using the same pipe wrapping
                // as baseMain_Load, so changes apply to the next table that opens.
                _openWksheets = gPrefs.PrefOpenAsWorksheets;
                if (_openWksheets.Length > 0)
                    _openWksheets = "|" + _openWksheets + "|";
                BackColor = gPrefs.PrefFormBackColor;
                Refresh();
                TopMost = topMostWindow;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        private void miImageConvert_Click(System.Object sender, EventArgs e)
        {
            mnuTools.Close();
            string newFile = "";

            // Empty source and null image with an empty output path passed by ref; the helper
            // chooses the file itself.
            gImages.ConvertImageFormat("", null, ref newFile);
        }

        private void miMeasurements_Click(System.Object sender, EventArgs e)
        {
            dlgConverter dlg = new dlgConverter();
            bool topMostWindow = TopMost;   // remove topmost prevents it from hiding.. reset at end

            try
            {
                mnuTools.Close();
                TopMost = false;
                dlg.ShowConverter();
                TopMost = topMostWindow;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                dlg = null;
            }
        }

        private void miFinanceCalc_Click(System.Object sender, EventArgs e)
        {
            bool topMostWindow = TopMost;   // remove topmost prevents it from hiding.. reset at end
            dlgMoney dlg = new dlgMoney();

            try
            {
                mnuTools.Close();
                TopMost = false;
                dlg.ShowFinancialCalculators();
                TopMost = topMostWindow;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                dlg = null;
            }
        }
        #endregion

        #region FEATURES MENU

        private void miMailbox_Click(System.Object sender, EventArgs e)
        {
            mnuFeatures.Close();
            // An empty file name is passed, so no file is added when the mailbox opens.
            gMailbox.AddFileToMailbox("");
        }

        private void miLabelMaker_Click(System.Object sender, EventArgs e)
        {
            mnuFeatures.Close();
            OpenTablePage(gBase._tblSysLabels);
        }

        private void miToDo_Click(System.Object sender, EventArgs e)
        {
            mnuFeatures.Close();
            OpenTablePage(gBase._tblSysTasks);
        }

        private void miAttach_Click(System.Object sender, EventArgs e)
        {
            mnuFeatures.Close();
            OpenTablePage(gBase._tblSysAttach);
        }

        private void miSearch_Click(System.Object sender, EventArgs e)
        {
            mnuFeatures.Close();
            gTextSearch.RunTextSearch(false);
        }

        private void miSearchAtt_Click(System.Object sender, EventArgs e)
        {
            mnuFeatures.Close();
            gTextSearch.RunTextSearch(true);
        }

        private void miDocWriter_Click(System.Object sender, EventArgs e)
        {
            gBase.OpenNextPage(gBase._tblSysDocs);
        }

        private void miScriptMgr_Click(System.Object sender, EventArgs e)
        {
            mData.ShowScriptManager("", mData.CurrentConnectionString);
        }

        private void miQryBuilder_Click(System.Object sender, EventArgs e)
        {
            mData.ReadDataThroughQueryBuilder();
        }

        private void miBDFTable_Click(System.Object sender, EventArgs e)
        {
            mData.ReadBDFFiles();
        }

        #endregion
        #region RESOURCE MENU

        /// <summary>
        /// Turns the status from RestoreSystemData into a message. A value above 1 is a record
        /// count (1234 shows as "1,234" with comma grouping), 1 is a single record, -1 points to
        /// the log, and -5 shows no message at all. Zero and any other value keep the default "No
        /// Updates were made." text.
        /// </summary>
        private void miRestoreDefaults_Click(System.Object sender, EventArgs e)
        {
            string msgTxt = "No Updates were made.";
            int statusValue = gResource.RestoreSystemData();

            switch (statusValue)
            {
                case var @case when @case > 1:
                    {
                        msgTxt = statusValue.ToString("N0") + " records were added or updated in this database.";
                        break;
                    }

                case -5:
                    {
                        msgTxt = "";
                        break;
                    }

                case -1:
                    {
                        msgTxt = "Check the Log File for a specific error message.";
                        break;
                    }

                case 1:
                    {
                        msgTxt = "One records was added or updated in this database.";
                        break;
                    }
            }

            if (msgTxt.Length > 0)
                MessageBox.Show(msgTxt, "Restore Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void miCreateResourceFile_Click(System.Object sender, EventArgs e)
        {
            gResource.CreateResourceFile();
        }

        #endregion
    }
}
