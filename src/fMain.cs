/*
 * Runs the main launcher window. OpenPage hides the form, opens the application, reopens a
 * database from the stored list when no login results, then fills the version and database labels,
 * applies button security, positions the form and shows it. The label-styled buttons do one of
 * three things: open a table page, drop a context menu beneath themselves, or toggle floating. The
 * designer wires their Click events and sends pnlMove and lblLogin mouse events to the base-class
 * drag handlers. SetSecurity reads the _isLoggedIn value that OpenPage sets just before calling
 * it.
 */
#pragma warning disable 1591

using System; 
using System.IO; 
using System.Windows.Forms; 

namespace BaseCode6 {
    internal partial class fMain : baseMain {
        public fMain()
        {

            // This call is required by the designer.
            InitializeComponent();

        }

        internal override void OpenPage ()
        {

            try
            {
                // The form stays hidden until Show near the end, so the label, border and button
                // changes are made off screen.
                Hide();

                _isLoggedIn = gBase.ApplicationOpen();

                // Captured before OpenDBFromList runs; ShowCurrentPath below rereads
                // mData.CurrentDatabase rather than this field.
                _curDatabase = mData.CurrentDatabase;

                // Open database that was open last
                if (!_isLoggedIn)
                {
                    OpenDBFromList();
                }

                // Alter controls for appearance
                pnlMove.Cursor = Cursors.SizeAll;

                // Get the version for display
                lblVersion.Text = gText.VersionBuild(true);


                // Without a border, closing, minimizing and moving rely on btnClose, btnMinimize
                // and the drag handlers on pnlMove and lblLogin.
                FormBorderStyle = FormBorderStyle.None;

                ShowCurrentPath(mData.CurrentDatabase);

                SetSecurity();

                Form thisForm = this;
                // LocateMe takes its form by ref, and this cannot be passed by ref, hence the
                // local copy.
                gForms.LocateMe(ref thisForm, false, "", false, false);

                BringToFront();
                Show();

                // Reached only when every step above succeeded; on an exception the catch logs it,
                // this flag stays unchanged, and Show may not have run.
                _isloaded = true;
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("OpenPage Failed:\r\n" + ex.Message, ex.ToString(), true);
            }
        }

        internal override void ShowLoginName(string loginName)
        {
            // For a login name of admin the label reads "Logged In As admin".
            lblLogin.Text = "Logged In As " + loginName;
        }

        internal override void RegisterLicense ()
        {
        }

        internal override void RegisterLicenseShowMenu ()
        {
        }

        internal override void FloatForm(bool floatMe)
        {
            try
            {
                // The preference is stored as "1" or "0" under FloatList in this form's section.
                string strFloat = "0";

                if (floatMe)
                    strFloat = "1";

                _floatDlg = floatMe;
                gPrefs.UserPrefSave(_sectionKey, "FloatList", strFloat, false);

                TopMost = floatMe;

                // Both float images sit at the same spot, so showing exactly one displays the
                // current state; clicking the visible one flips it.
                imgFloatOn.Visible  = floatMe;
                imgFloatOff.Visible = !floatMe;
            }
            catch { }
        }

        internal void ShowCurrentPath(string currentPath)
        {
            try
            {
                lblDB.Cursor = Cursors.Default;

                if (currentPath.Length > 0)
                {
                    // TrimEnd removes every trailing backslash, so C:\Data\\ becomes C:\Data.
                    if (currentPath.EndsWith("\\"))
                        currentPath = currentPath.TrimEnd(new [] { '\\'});

                    // The Hand cursor also serves as the flag lblDB_Click checks, and it is set
                    // only when the connection string is not an SQL one.
                    if (!mData.IsConnStrSQL(mData.CurrentConnectionString))
                        lblDB.Cursor = Cursors.Hand;

                    lblDB.Text = currentPath;
                    
                }
                else
                {
                    lblDB.Text = "No Database Connection";
                }
            }
            catch { }
        }

        private void lblDB_Click(object sender, EventArgs e)
        {
            // A non-Hand cursor means ShowCurrentPath found no path or an SQL connection, so there
            // is no folder to open.
            if (lblDB.Cursor != Cursors.Hand) return;

            string applicationPath = Path.GetDirectoryName(mData.CurrentDatabase);

            if (applicationPath.Length <= 0) return;
            // A trailing separator is added before the existence check, e.g. C:\Data\shop.db gives
            // C:\Data\.
            if (!applicationPath.EndsWith("\\")) applicationPath += "\\";
            if (!Directory.Exists(applicationPath)) return;

            gFiles.LaunchFile(applicationPath, 0, false);
        }

        private void lblWebsite_Click(object sender, EventArgs e)
        {
            gUtils.OpenWebSite(gApp.AppWebAddress);
        }

        // Forms Processing
        private void imgFloatOn_Click(object sender, EventArgs e)
        {
            try
            {
                FloatForm(false);
            }
            catch { }
        }
        private void imgFloatOff_Click(object sender, EventArgs e)
        {
            try
            {
                FloatForm(true);
            }
            catch { }
        }

        // Button
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch { }
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            try
            {
                // Only TopMost is cleared; FloatForm is not called, so the saved FloatList
                // preference and the float images keep their state.
                TopMost = false;
                WindowState = FormWindowState.Minimized;
            }
            catch { }
        }

        private void btnDBUtils_Click(object sender, EventArgs e)
        {
            // The offset of the label's height drops the menu just below the label, aligned to its
            // left edge.
            mnuDBUtils.Show(btnDBUtils, 0, btnDBUtils.Height);
        }

        private void btnSupport_Click(object sender, EventArgs e)
        {
            mnuSupport.Show(btnSupport, 0, btnSupport.Height);
        }

        private void btnSystem_Click(object sender, EventArgs e)
        {
            mnuSystem.Show(btnSystem, 0, btnSystem.Height);
        }

        private void btnTools_Click(object sender, EventArgs e)
        {
            mnuTools.Show(btnTools, 0, btnTools.Height);
        }

        private void btnFeatures_Click(object sender, EventArgs e)
        {
            mnuFeatures.Show(btnFeatures, 0, btnFeatures.Height);
        }

        private void Me_MouseDown(object sender, MouseEventArgs e)
        {
            FormMouseDown(sender, e);
        }

        private void Me_MouseUp(object sender, MouseEventArgs e)
        {
            FormMouseUp(sender, e);
        }

        private void Me_MouseMove(object sender, MouseEventArgs e)
        {
            FormMouseMove(sender, e);
        }

        internal override void SetSecurity()
        {
            // The pipe-separated control names are handed to SetBaseSecurity as one string.
            string disableButtons = "btnTools|" + "btnDBUtils|" + "btnSupport|" + "btnClose";

            try
            {
                SetBaseSecurity(disableButtons);

                // Enable/Disable buttons (security)
                if (_userIsAdmin)
                {
                    // Admins get all table buttons whenever logged in; the cash register
                    // additionally needs CashRegisterEnabled.
                    btnCRM.Enabled       = _isLoggedIn;
                    btnProducts.Enabled  = _isLoggedIn;
                    btnInvoices.Enabled  = _isLoggedIn;
                    btnCashReg.Enabled   = _isLoggedIn && gApp.CashRegisterEnabled;
                    return;
                }

                // Is a table status
                bool u = false;
                bool a = false;
                bool v = true;

                bool hasAccess = gBase.UserAccessByTable(ref u, ref a, ref v, gApp._tblContacts, "");
                btnCRM.Enabled = hasAccess;

                v = false;
                u = false;
                // With the locals passed in the order v, u, a, the arguments are false, false,
                // true, the same values the contacts and invoices calls pass.
                a = true;
                hasAccess = gBase.UserAccessByTable(ref v, ref u, ref a, gApp._tblProducts, "");
                btnProducts.Enabled = hasAccess;

                u = false;
                a = false;
                v = true;
                hasAccess = gBase.UserAccessByTable(ref u, ref a, ref v, gApp._tblInvoices, "");

                btnInvoices.Enabled = hasAccess;
                // The cash register shares the invoices access result, so losing invoice access
                // also disables it.
                btnCashReg.Enabled  = hasAccess && gApp.CashRegisterEnabled;
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("SetSecurity Failed:\r\n" + ex.Message, ex.ToString(), false);
            }
        }

        private void btnCRM_Click(object sender, EventArgs e)
        {
            OpenTablePage(gApp._tblContacts);
        }

        private void btnInvoices_Click(object sender, EventArgs e)
        {
            OpenTablePage(gApp._tblInvoices);
        }

        private void btnProducts_Click(object sender, EventArgs e)
        {
            OpenTablePage(gApp._tblProducts);
        }

        private void btnCashReg_Click(object sender, EventArgs e)
        {
            dlgCR cashRegister = new dlgCR();
            // An empty customer ID is passed, so the register opens without a preselected
            // customer.
            string customerID = "";

            try
            {
                cashRegister.OpenCashRegister(customerID);
            }
            catch (Exception ex)
            {
                // The exception goes by ref together with the show flag true.
                gLogs.WriteToLog(ref ex, true, "");
            }
            finally
            {
                cashRegister = null;
            }
        }
    }
}
