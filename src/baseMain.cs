/*
 * Builds the main shell form for the application: the constructor sets fixed product identity
 * values and wires the load, closing, key and shown events, and the load handler checks the
 * license before any preferences, menus or pages are set up. The form only holds the flags that
 * the other partial files read (login, admin, current database, floating mode, worksheet list);
 * the database, preference and security work itself goes through the static helpers.
 * SetBaseSecurity turns the current login and admin state into enabled and visible menu items and
 * buttons. The empty virtual routines at the end are hooks that derived forms can override:
 * OpenPage, FloatForm, ShowLoginName and SetSecurity are called from here and from the other
 * partial files.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BaseCode6
{
    public partial class baseMain : Form
    {
        /// <summary>
        /// Major assembly version as text; the product code and the caption are built from it.
        /// </summary>
        private readonly string _version;
        private readonly string _productCode;
        private readonly string _productName;
        private readonly string _webSite;

        /// <summary>
        /// Caption text built as name, major and minor version; with version 6.2 it ends in "6.2".
        /// </summary>
        private readonly string _formCaption;
        private readonly string _companyName;
        private readonly int _trialDays;

        /// <summary>
        /// Stays true until the license check in baseMain_Load finds a licensed user.
        /// </summary>
        private bool _trialMode = true;

        internal bool _isloaded;
        internal bool _isLoggedIn;
        internal bool _userIsAdmin;
        internal string _curDatabase;
        internal bool _floatDlg;
        /// <summary>
        /// Preference section that baseMain_Load reads the FloatList key from.
        /// </summary>
        internal string _sectionKey;
        /// <summary>
        /// Pipe-wrapped list of tables that open as worksheets; it stays empty when the preference
        /// is empty.
        /// </summary>
        internal string _openWksheets;
        /// <summary>
        /// Drag state for FormMouseDown, FormMouseMove and FormMouseUp: the flag is set while the
        /// left button is held, and the point where it was pressed is stored in form coordinates.
        /// </summary>
        private bool _blnMoving;
        private int _mouseX;
        private int _mouseY;
        /// <summary>
        /// Set by a Ctrl key press and cleared by the next key, so Ctrl+Space can be detected
        /// across two KeyDown events.
        /// </summary>
        private bool _ctrlKey;

        public baseMain()
        {
            // Handlers are attached before InitializeComponent, so every event raised from then on
            // reaches them.
            Load += new EventHandler(baseMain_Load);
            Closing += new CancelEventHandler(baseMain_Closing);
            base.KeyDown += new KeyEventHandler(baseMain_KeyDown);
            KeyPreview = true;      // Ctrl+Space reaches the form while a button has the focus
            base.Shown += new EventHandler(MainForm_Shown);
            _isloaded = false;
            _isLoggedIn = false; // assume user has not logged in yet
            // Starts as admin until SetBaseSecurity reads the real state from gBase.
            _userIsAdmin = true; // assume user is admin
            _curDatabase = "";
            _floatDlg = false;
            _sectionKey = "General";
            _openWksheets = "";
            _blnMoving = false;
            _ctrlKey = false;

            InitializeComponent();
            // This item is added in code after the designer items, so it comes last in the Tools
            // menu and has no designer field.
            mnuTools.Items.Add("Tic Tac Toe", null, (s, e) => new dlgTicTacToe().ShowTicTacToeGame());

            // Add any initialization after the InitializeComponent() call.
            _version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
            // Product code ends with the major version, so version 6 gives "Sales-V6"; the same
            // code is passed to every licensing library created in this class.
            _productCode = "Sales-V" + _version;
            _productName = "lorsaRix Sales";
            _webSite = "http://www.vendor.example/";
            _formCaption = _productName + " " + _version + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor;
            _companyName = "Dorlania Software";
            _trialDays = 30;
            LorsaRix.Common.Gui.GuiException.ProgramName = "lorsaRix Sales";
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
        }

        private void btnLicense_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs in two stages. The license check comes first, and a failed check ends the
        /// application before the second stage. The second stage checks the .NET version, restores
        /// the floating mode and the worksheet list from the preferences, adjusts the menus, and
        /// then opens the first page.
        /// </summary>
        private void baseMain_Load(object sender, EventArgs e)
        {
            try
            {
                // WARNING: DO NOT USE gLogs here.

                var lib = new LorsaRix.Licensing.LicensingLibrary(_productCode, _productName, _webSite);

                // Trial length has to be set before CheckLicense so the trial period is measured
                // against it.
                lib.TrialDays = _trialDays;
                lib.CheckLicense();
                if (!lib.LicensedUser)
                {
                    var dlg = new LorsaRix.Common.Gui.frmNag(lib, "http://www.vendor.example");

                    dlg.ShowDialog(this);
                    // The license is checked again after the dialog, so a registration made in the
                    // dialog takes effect at once.
                    if (!lib.CheckLicense())
                    {
                        // Exit is only queued here; the return skips the second stage so nothing
                        // more is set up for a closing application.
                        Application.Exit();
                        return;
                    }

                    if (lib.LicensedUser)
                        _trialMode = false;
                }
                else
                    _trialMode = false;
            }
            catch (Exception ex)
            {
                LorsaRix.Common.Gui.GuiException.HandleException(ex);
            }

            try
            {
                // Closes the form and stops setup when the .NET check fails.
                if (!gBase.ValidateDotNetVersion()) { Close(); return; }

                DoubleBuffered = true;
                ShowIcon = true;
                ShowInTaskbar = true;
                FormBorderStyle = FormBorderStyle.Sizable;
                // Manual start position overrides the designer's CenterScreen, so the position can
                // be restored from saved settings.
                StartPosition = FormStartPosition.Manual;
                Text = "";

                // check if there is a preference key for this
                gPrefs.InitializePrefsFile();
                string key = gPrefs.UserPrefRead(_sectionKey, "FloatList", false);

                // Only the exact value "1" turns on floating mode; a missing or other value leaves
                // it off.
                _floatDlg = key == "1";
                FloatForm(_floatDlg);
                _openWksheets = gPrefs.PrefOpenAsWorksheets;
                // Wrapping in pipes lets OpenTableAsWorksheet match whole names: "Orders|Items"
                // becomes "|Orders|Items|", so "Item" finds no match.
                if (_openWksheets.Length > 0)
                    _openWksheets = "|" + _openWksheets + "|";
                miImportV5.Visible = false;     // do not need it anymore
                miCustomForms.Visible = gApp.AppAllowsCustomDesigns;
                sepCustom.Visible = false;
                miAppLookups.Visible = false;   // No custom settings for most programs
                OpenPage();
            }
            catch (Exception ex)
            {
            }
        }

        #region Public Routines

        /// <summary>
        /// Passes the table to OpenNextPage and picks worksheet or page view from the user's
        /// worksheet preference.
        /// </summary>
        internal void OpenTablePage(string tableName)
        {
            try
            {
                var useAsWorksheet = OpenTableAsWorksheet(tableName);

                gBase.OpenNextPage(tableName, "", useAsWorksheet);
            }
            catch (Exception ex)
            {
            };
        }

        internal bool OpenTableAsWorksheet(string tableName)
        {
            // With an empty list, "|name|" is never found, so every table opens as a normal page.
            return _openWksheets.Contains("|" + tableName + "|");
        }

        /// <summary>
        /// buttonNames is a pipe-separated list of buttons that stay enabled even without a login.
        /// It refreshes the login and admin flags from gBase, then sets the form's buttons and menu
        /// items from them. A null argument throws at Length, and the catch logs it.
        /// </summary>
        internal void SetBaseSecurity(string buttonNames)
        {
            bool recs = false;
            string[] strButtons = null;

            try
            {
                _isLoggedIn = gBase.UserIsLoggedIn();
                _userIsAdmin = gBase.UserIsAdmin();
                miCreateResourceFile.Visible = gUtils.IsThisMyComputer();
                // The System menu is usable only by a logged-in admin.
                mnuSystem.Enabled = _isLoggedIn & _userIsAdmin;

                // An empty list skips the loop and leaves every button's Enabled state as it was.
                if (buttonNames.Length > 0)
                {
                    strButtons = buttonNames.Split('|');
                    // Only direct child controls whose names start with "btn" are handled;
                    // controls nested in containers are not visited.
                    foreach (Control ctrl in Controls)
                    {
                        if (ctrl.Name.StartsWith("btn"))
                        {
                            ctrl.Cursor = Cursors.Hand;
                            if (strButtons.Contains(ctrl.Name))
                                ctrl.Enabled = true;
                            else
                                ctrl.Enabled = _isLoggedIn;
                        }
                    }
                }

                // allow some options for all users
                miSearch.Enabled = _isLoggedIn;
                miSearchAtt.Enabled = _isLoggedIn;
                miMailbox.Enabled = _isLoggedIn;
                miRepClient.Enabled = _isLoggedIn;

                miDBBackup.Enabled = _isLoggedIn;
                miDBRestore.Enabled = _isLoggedIn;
                miDBConvert.Enabled = _isLoggedIn;
                miDBChgLogin.Visible = _isLoggedIn;
                miDBChgPwd.Visible = _isLoggedIn;

                // Admins get these items whenever logged in; other users get each item from a
                // separate access check on the table behind it.
                if (_userIsAdmin)
                {
                    miAttach.Enabled = _isLoggedIn;
                    miFTP.Enabled = _isLoggedIn;
                    miToDo.Enabled = _isLoggedIn;
                    miLabelMaker.Enabled = _isLoggedIn;
                    miReportDesigner.Enabled = _isLoggedIn;
                }
                else
                {
                    bool usrCanRead, usrCanChange, usrCanAdd;

                    usrCanRead = false;
                    usrCanChange = false;
                    usrCanAdd = true;
                    recs = gBase.UserAccessByTable(ref usrCanRead, ref usrCanChange, ref usrCanAdd, gBase._tblSysAttach);
                    miAttach.Enabled = recs;
                    usrCanAdd = false;
                    usrCanChange = false;
                    usrCanRead = true;
                    recs = gBase.UserAccessByTable(ref usrCanAdd, ref usrCanChange, ref usrCanRead, gBase._tblSysFTP);
                    miFTP.Enabled = recs;
                    usrCanRead = false;
                    usrCanChange = false;
                    usrCanAdd = true;
                    recs = gBase.UserAccessByTable(ref usrCanRead, ref usrCanChange, ref usrCanAdd, gBase._tblSysTasks);
                    miToDo.Enabled = recs;
                    usrCanAdd = false;
                    usrCanChange = false;
                    usrCanRead = true;
                    recs = gBase.UserAccessByTable(ref usrCanAdd, ref usrCanChange, ref usrCanRead, gBase._tblSysLabels);
                    miLabelMaker.Enabled = recs;
                    usrCanRead = false;
                    usrCanChange = false;
                    usrCanAdd = true;
                    recs = gBase.UserAccessByTable(ref usrCanRead, ref usrCanChange, ref usrCanAdd, gBase._tblSysReports);
                    miReportDesigner.Enabled = recs;
                }

                bool blnVisible = gBase.SecurityEnabled();

                // These assignments come after the login-based ones above, so whether security is
                // enabled is what decides their visibility.
                miDBChgLogin.Visible = blnVisible;
                miDBChgPwd.Visible = blnVisible;
                string userName = gBase.UserName();
                if (userName.Length == 0)
                {
                    userName = gUtils.CurrentUserDomainLoginName;  // user is not logging  in direcly
                    if (userName.Contains(@"\"))
                        userName = userName.Substring(userName.IndexOf(@"\") + 1);
                }

                ShowLoginName(userName);

                blnVisible = gUtils.IsThisMyComputer();
                miScriptMgr.Visible = blnVisible;
                miQryBuilder.Visible = blnVisible;
                miBDFTable.Visible = blnVisible;

                string cn = mData.CurrentConnectionString;
                // The connection string is passed by ref and then stored back, so any change the
                // helper makes to it becomes the current one.
                string dbType = mData.DatabaseTypeFromConnectionString(ref cn, false);

                mData.CurrentConnectionString = cn;
                string type = dbType;
                // Copy SQL DB appears only for SQL Server and SQL Express databases.
                miCopySQLDB.Visible = type == mData.FileTypeSQL | type == mData.FileTypeSQLEXP;
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("SetBaseSecurity Failed:\r\n" + ex.Message, ex.ToString(), false);
            }
        }

        private void baseMain_Closing(System.Object sender, CancelEventArgs e)
        {
            try
            {
                Form me = this;

                // Saves the window position before the application's objects are closed.
                gForms.LocateMeSave(ref me);
                gBase.ApplicationClose();
            }
            catch (Exception ex)
            {
            }
        }

        internal void FormMouseDown(System.Object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    _blnMoving = true;
                    _mouseX = e.X;
                    _mouseY = e.Y;
                }
            }
            catch (Exception ex)
            {

            }
        }

        internal void FormMouseUp(System.Object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    _blnMoving = false;
                }
            }
            catch (Exception ex)
            {

            }
        }

        internal void FormMouseMove(System.Object sender, MouseEventArgs e)
        {
            try
            {
                if (_blnMoving == true)
                {
                    Point t;

                    t = new Point();
                    // Moves the form by how far the pointer has moved since the press: pressed at
                    // (10,5) and now at (30,8), the form shifts by (20,3), which brings the
                    // pointer back to the same spot on the form.
                    t.X = Location.X + (e.X - _mouseX);
                    t.Y = Location.Y + (e.Y - _mouseY);
                    Location = t;
                }
            }
            catch (Exception ex)
            {

            }
        }

        #endregion


        #region Virtual Routines

        /// <summary>
        /// Empty in this class; derived forms can override these hooks.
        /// </summary>
        internal virtual void RegisterLicenseShowMenu()
        {
        }

        internal virtual void RegisterLicense()
        {
        }

        internal virtual void OpenPage()
        {
        }

        internal virtual void SetSecurity()
        {
        }

        internal virtual void FloatForm(bool floatMe)
        {
        }

        internal virtual void ShowLoginName(string loginName)
        {
        }

        internal virtual void ImportFromPreviousVersion()
        {
        }

        internal virtual void OpenCustomSettings()
        {
        }

        #endregion
    }
}
