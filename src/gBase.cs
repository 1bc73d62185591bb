/*
 * Routes work between forms and per-table objects. Each system table has one lazily created object
 * in a static field, and any other table name is handed to gApp. Most methods first call
 * IsObjectInitialized or ReferenceToTableObject, which create the object on demand and report
 * through a ref flag whether it already existed; many then close it in a finally block if this
 * call created it. ApplicationOpen and RestartApplication set the date culture, choose a database
 * and log in, and ApplicationClose undoes this. The rest moves values between DataRows and
 * ctrlFlds controls, sets page modes, validates, compares and copies rows, and keeps default-value
 * arrays, all driven by parallel pipe-delimited field lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    sealed internal class gBase
    {
        /// <summary>
        /// Codes for field-control events. Each constant has a distinct value, so the codes can be
        /// compared with == or used as switch labels without overlapping.
        /// </summary>
        internal const int ACTION_TEXTBOXLOSTFOCUS = 100;
        internal const int ACTION_COMBOBOXCHANGED = 200;
        internal const int ACTION_COMBOBOXREFRESH = 300;
        internal const int ACTION_COMBOBOXREFRESHEDIT = 400;
        internal const int ACTION_BTNBROWSE = 500;
        internal const int ACTION_BTNCUSTOM = 600;
        internal const int ACTION_BTNNEWITEM = 700;
        internal const int ACTION_BTNCOLOR = 800;
        internal const int ACTION_LISTBOXDBLCLICK = 900;
        internal const int ACTION_CHECKBOXCHANGED = 910;
        internal const int ACTION_CHECKLISTBOXCLICK = 915;

        /// <summary>
        /// Print option codes. They are returned by dlgPrint.ShowPrintOptions and switched on in
        /// PrintReports and RunPrintOption. PRINT_TEXTREPORT_RECORD and PRINT_TEXTREPORT_All share
        /// one case in both switches; in RunPrintOption the RECORD code narrows the filter to the
        /// current key.
        /// </summary>
        internal const int PRINT_REPORTS = 100;
        internal const int PRINT_DOCUMENT = 120;
        internal const int PRINT_CHART = 140;
        internal const int PRINT_CALENDAR = 150;
        internal const int PRINT_LABELS = 160;
        internal const int PRINT_TEXTREPORT_RECORD = 180;
        internal const int PRINT_TEXTREPORT_All = 182;

        /// <summary>
        /// Holds the culture saved by DateFormatSetDefault before it replaces the thread culture.
        /// ApplicationClose puts this culture back. The field stays null until DateFormatSetDefault
        /// runs, and while it is null ApplicationClose leaves the culture unchanged.
        /// </summary>
        private static CultureInfo _currentCulture;

        private DataRow _origRow;

        public gBase() { _origRow = null; }

        /// <summary>
        /// Joins the five mData file-type strings with '|'. The expression is rebuilt on every
        /// read, so a change to any mData value shows up at once.
        /// </summary>
        internal static string DatabaseTypesAll => mData.FileTypeSQLite + "|" + mData.FileTypeSQL + "|" + mData.FileTypeSQLEXP + "|" + mData.FileTypeAccess + "|" + mData.FileTypeBDF;

        /// <summary>
        /// Uses the same joining as DatabaseTypesAll but keeps only the three types listed here.
        /// The Access and BDF types are left out.
        /// </summary>
        internal static string DatabaseTypesAllNewDB => mData.FileTypeSQLite + "|" + mData.FileTypeSQL + "|" + mData.FileTypeSQLEXP;

        /// <summary>
        /// Minimum framework version as a dotted string. ValidateDotNetVersion removes the dots and
        /// compares the remaining digits as one integer, so "4.6.1" is checked as 461.
        /// </summary>
        private static string _minDotNetVersionRequired = "4.6.1";

        /// <summary>
        /// Key column name copied from mData.FLD_KEYID when the type initializes. HasReports,
        /// AddEditCrossLink, the print routing, DataRowIsDuplicate, CopyRecord and
        /// DefaultValuesApplyToRow use it for key lookups.
        /// </summary>
        private static string _keyFld = mData.FLD_KEYID;

        /// <summary>
        /// ApplicationOpen copies this flag from the user preference. SetPageMode reads it to
        /// decide where focus goes: to the first editable text box that is empty when true, or to
        /// the first editable text box when false.
        /// </summary>
        internal static bool _selectFirstEmptyField = false;

        /// <summary>
        /// CreateOrOpenDatabase sets this to the connection string in use just before a new
        /// database is created.
        /// </summary>
        internal static string _lastConnBeforeCreate = "";

        // System tables
        private static objSysSettings _oSysSettings = null;

        /// <summary>
        /// Each system table has a name string and a static object slot. A slot stays null until
        /// IsObjectInitialized creates its object, and goes back to null when CloseAppObject closes
        /// it. The name strings must match an entry in TABLES_SYSTEM or TABLES_SYSTEM_DESIGNS,
        /// because routing checks list membership before it compares names.
        /// </summary>
        internal static string _tblSysSettings = "System_Settings";
        private static objSysSecurity _oSysSecurity = null;
        internal static string _tblSysSecurity = "System_Security";

        private static objSysAttach _oSysAttach = null;
        internal static string _tblSysAttach = "System_Attachments";
        private static objSysReports _oSysReports = null;
        internal static string _tblSysReports = "System_Reports";
        private static objDocuments _oSysDocs = null;
        internal static string _tblSysDocs = "System_Documents";
        private static objLookups _oSysLookups = null;
        internal static string _tblSysLkups = "System_Lookups";

        /// <summary>
        /// Pipe-joined list that the routing methods read with Split and Contains. A table name
        /// listed here is handled by the branches in this class and never reaches gApp.
        /// </summary>
        internal static string TABLES_SYSTEM = "System_Settings|System_Security|System_Attachments|System_Reports|System_Documents|System_Lookups";

        /// <summary>
        /// Design tables. Each gets an objDesign instance whose _tableName is set when it is
        /// created. Like TABLES_SYSTEM, a name listed here keeps the table away from gApp.
        /// </summary>
        internal static string TABLES_SYSTEM_DESIGNS = "System_FTP|System_Labels|System_Links|System_Notes|System_Tasks"; // System Designs

        private static objDesign _oSysFTP = null;
        internal static string _tblSysFTP = "System_FTP";
        private static objDesign _oSysLabels = null;
        internal static string _tblSysLabels = "System_Labels";
        private static objDesign _oSysLinks = null;
        internal static string _tblSysLinks = "System_Links";
        private static objDesign _oSysNotes = null;
        internal static string _tblSysNotes = "System_Notes";
        private static objDesign _oSysTasks = null;
        internal static string _tblSysTasks = "System_Tasks";

        /// <summary>
        /// Filter template for attachment rows. AddAttachments replaces the angle-bracket token
        /// with the escaped category name before reading System_Attachments, so only rows of that
        /// category that are not deleted come back.
        /// </summary>
        private static string _attachFilter = "File_Category = '<CUSTOM FILE CATEGORY>' AND IsDeleted = 'No'";

        /// <summary>
        /// Holds the WebClient created by the most recent UploadFile call. Each upload replaces it
        /// with a new client, and ApplicationClose clears the reference.
        /// </summary>
        internal static WebClient _ftpClient = null;

        /// <summary>
        /// Upload dialog shared by ShowUploadDialog and ShowUploadFileListDialog. It is created
        /// again only when it is null or has been disposed.
        /// </summary>
        internal static dlgFTPUpload _dlgFTP = null;

        /// <summary>
        /// Lookup choices that SysLookupsFieldValues generates in code instead of splitting a
        /// stored value. Each of these eight names matches one case label there. The switch also
        /// handles "SELECT QUERY", which is not in this list.
        /// </summary>
        internal static string SysLookupOptions = "Weekdays|Months|Years (-5 to +10)|Years (-10 to +20)|Years (-20 to +5)|Years (-50 to +50)|States (Abbreviations)|States (Full Name)";

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted literal in a filter or SQL
        /// string. A null value becomes "". For example, it's becomes it''s.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns the pipe-joined table list. When includeSystemTables is false it is only the
        /// custom tables; otherwise it is the system, design and custom lists joined with '|'. If
        /// an exception is logged, the result is "", and a caller that splits it gets a single
        /// empty entry.
        /// </summary>
        internal static string AppAllTables(bool includeSystemTables = true)
        {
            string appTablesList = "";

            try
            {
                // System tables come first and custom tables last, so CloseAllAppObjects,
                // InitializeAllTables and ConvertDatabase all walk the tables in this order.
                if (includeSystemTables == false)
                    appTablesList = gApp.TABLES_CUSTOM;
                else
                    appTablesList = gBase.TABLES_SYSTEM + "|" + gBase.TABLES_SYSTEM_DESIGNS + "|" + gApp.TABLES_CUSTOM;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }

            return appTablesList;
        }

        /// <summary>
        /// Closes every open object, makes connString current for a while, and then creates each
        /// table's object in turn and closes it again, showing progress for each table. The finally
        /// block restores the previous connection, so the caller's database is current again
        /// afterward even if a step throws. Returns false only when an exception escapes.
        /// </summary>
        internal static bool InitializeAllTables(string connString)
        {
            bool retVal = true;

            // The table list is split once, before gApp is closed, so the loop walks a fixed set
            // of names.
            string[] tablesArr = gBase.AppAllTables().Split('|');
            // Saved so the finally block can restore it whatever happens in the loop.
            string currentConn = mData.CurrentConnectionString;

            try
            {
                // Every object is closed before the connection changes, so each system object met
                // in the loop is created afresh while connString is current.
                gBase.CloseAllAppObjects();
                gApp.ApplicationClose();
                // The objects created in the loop below are constructed while this connection
                // string is current.
                mData.CurrentConnectionString = connString;

                foreach (string tbl in tablesArr)
                {
                    // The progress text names the table being initialized, and the finally block
                    // clears it.
                    gWait.ShowProgressBar("Initializing " + tbl + "...");

                    bool wasInitialized = false;
                    // IsObjectInitialized creates the object when it is missing. A true result
                    // means it came up on this connection, and the object is closed again at once,
                    // so the loop does not leave initialized objects open.
                    if (gBase.IsObjectInitialized(ref wasInitialized, tbl) == true)
                        gBase.CloseAppObject(tbl);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining tables. Because the finally block still runs,
                // the old connection is restored.
                gLogs.WriteToLog(ref ex);
                retVal = false;
            }
            finally
            {
                // Restoring the connection here, in finally, also covers the exception path.
                mData.CurrentConnectionString = currentConn;
                tablesArr = null;
                gWait.ShowProgressBar("");
            }

            return retVal;
        }

        /// <summary>
        /// Turns the dotted minimum version into an integer by removing the dots ("4.6.1" becomes
        /// 461) and asks gUtils whether the installed framework meets it. If it does not, a message
        /// box names the minimum version and false is returned. An exception is logged and also
        /// gives false.
        /// </summary>
        internal static bool ValidateDotNetVersion()
        {
            bool retVal = false;

            string minVer = gBase._minDotNetVersionRequired;

            try
            {
                // Replace any '.' and convert it to integer
                minVer = minVer.Replace(".", "");

                // Conversions.ToInteger throws on text that is not numeric, and the catch below
                // turns that into false.
                if (gUtils.ValidateRequiredDotNetVersion(Conversions.ToInteger(minVer)) == false)
                    MessageBox.Show("This application requires a minimum .NET Framework Version of " + gBase._minDotNetVersionRequired + ".  Please visit the download page on our website for a link to the Microsoft installer for this system upgrade.", ".NET " + gBase._minDotNetVersionRequired + " Version Required", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    retVal = true;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Startup sequence. It sets the date culture, then prepares the preferences file, the log
        /// file and the stored procedures, in that order, before RestartApplication opens a
        /// database and logs in. Returns RestartApplication's result, or false when an exception is
        /// logged.
        /// </summary>
        internal static bool ApplicationOpen()
        {
            bool retVal = false;

            try
            {
                // Runs first, so every date parsed or shown during the rest of startup uses the
                // MM/dd/yyyy short date pattern.
                gBase.DateFormatSetDefault();

                gPrefs.InitializePrefsFile();

                gLogs.InitializeLogFile();

                gDataSQL.InitializeStoredProcedures();

                // Passes false for a new database. RestartApplication still switches to creating a
                // database when none is current and the user picks the create option.
                retVal = gBase.RestartApplication(false);

                // Read after the preferences file is initialized above, so the flag reflects the
                // saved preference.
                gBase._selectFirstEmptyField = gPrefs.PrefSelectFirstEmptyField;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Closes open objects, makes sure a database is chosen, records it as current and last
        /// opened, seeds default system records into a new database, and logs in. With no current
        /// database the user picks open or create from a list box; if the user backs out, curDB
        /// stays empty and false is returned without a login. Returns true once a database path is
        /// set, even when seeding the defaults fails; a message box reports that failure.
        /// </summary>
        internal static bool RestartApplication(bool isNewDatabase)
        {
            bool retVal = false;

            string newConn = "";
            string curDB = "";

            try
            {
                // isNewDatabase is passed as closeSystemObjects. When reopening the same
                // database, Settings and Security are kept open. For a new database, or when they
                // were opened on another database (the CurrentDatabase getter rebuilds the current
                // connection), everything is closed, so security and the login come from the
                // database being opened.
                bool otherDB = gBase._oSysSettings != null && mData.CurrentDatabase.Length > 0 && gBase._oSysSettings._connString != mData.CurrentConnectionString;
                gBase.CloseAllAppObjects(isNewDatabase || otherDB);

                // An empty name means no database is set yet. Only that case asks the user to
                // choose.
                curDB = mData.CurrentDatabase;

                if (curDB.Length == 0)
                {
                    // The two choices are pipe-joined in one string for the list box. An empty
                    // result means nothing was picked, and the method falls through with curDB
                    // still empty.
                    string chosenVal = Convert.ToString(gDialogs.ShowListBox("Open Existing Database|Create New Database", "", "Create A New, Or Open An Existing Database", false, false, false, false));
                    if (chosenVal.Length > 0)
                    {
                        // The text of the choice decides the mode. An entry starting with "Create"
                        // sets isNewDatabase, which also triggers the default-record restore
                        // further down.
                        isNewDatabase = chosenVal.StartsWith("Create");

                        // Returns the chosen database path and fills newConn through the ref
                        // parameter. An empty path means the user backed out.
                        curDB = mData.CreateOrOpenDatabaseByUser(ref newConn, isNewDatabase, true);
                    }
                }
                else
                    newConn = mData.CurrentConnectionString;

                if (curDB.Length > 0)
                {
                    // The path is shown in the main form, recorded as last opened, and newConn
                    // becomes the current connection, all before seeding or login run.
                    My.MyProject.Forms.fMain.ShowCurrentPath(curDB);
                    mData.AppLastOpenDatabase = curDB;
                    mData.CurrentConnectionString = newConn;

                    retVal = curDB.Length > 0;

                    if (retVal == true)
                    {
                        if (isNewDatabase == true)
                        {
                            // RestoreSystemData returns a count, and zero or less is treated as
                            // failure. The failure is reported, but the method still goes on to
                            // log in.
                            if (gResource.RestoreSystemData("", "", true) <= 0)
                                MessageBox.Show("Adding all default records to this database has failed. Please rebuild this database by using the 'Create New Database' utility. If this occurs again, please contact support.", "Default Values Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        // Only login to DB if prev. statements succeeded...
                        gBase.SecurityLoginToDatabase(true);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

            return retVal;
        }

        /// <summary>
        /// Saves the thread's current culture first so ApplicationClose can restore it. Only the
        /// calling thread's culture changes. A second call would save the en-US culture set by the
        /// first call, and ApplicationClose would then restore that one.
        /// </summary>
        private static void DateFormatSetDefault() // Manually set the regional setting to show short date as MM/DD/YYYY
        {
            var newCulture = new CultureInfo("en-US");
            gBase._currentCulture = Thread.CurrentThread.CurrentCulture;
            // Only the short date pattern is overridden; the rest of en-US formatting stays as the
            // culture defines it.
            newCulture.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
            Thread.CurrentThread.CurrentCulture = newCulture;
        }

        /// <summary>
        /// Shutdown sequence. It closes all table objects, lets gApp close, removes resource and
        /// temporary files, clears RTF backups when the preferences ask for it, drops the FTP
        /// client reference and restores the saved culture. An exception is logged and skips the
        /// steps after the one that failed.
        /// </summary>
        internal static bool ApplicationClose()
        {
            bool retVal = false;

            try
            {
                // Objects here are closed before gApp closes, the same order InitializeAllTables
                // uses.
                gBase.CloseAllAppObjects();
                gApp.ApplicationClose();
                gResource.ResourceFolderCleanup();
                gFiles.CleanupTempFiles();

                // Runs before the culture is restored, while the application's preferences are
                // still in effect.
                gBase.CleanupRTFBackups();

                // Cleanup internet connections
                if (gBase._ftpClient != null)
                    gBase._ftpClient = null;

                // Revert to original datetime format
                if (gBase._currentCulture != null)
                    Thread.CurrentThread.CurrentCulture = gBase._currentCulture;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Deletes the contents of the RTF backup folder only when both PrefRTFBackupEnable and
        /// PrefRTFBackupClear are true; otherwise the folder is left alone. An error is logged
        /// quietly (second argument false), as in AppAllTables.
        /// </summary>
        internal static void CleanupRTFBackups()
        {
            bool doSave = gPrefs.PrefRTFBackupEnable;

            try
            {
                if ((doSave == true) && gPrefs.PrefRTFBackupClear)
                    gFiles.DeleteDirectoryContents(gPrefs.PrefRTFBackupFolder);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        #region StandardTableOpenClose

        /// <summary>
        /// Creates the object for tableName on first use and returns whether it reports itself
        /// initialized. WasInitialized comes back true when the object already existed and false
        /// when this call had to create it; callers use this flag to decide whether to close the
        /// object again. Names in neither system list go to gApp, which receives the flag by
        /// reference. A listed name with no matching branch leaves the flag true and the result
        /// false. An exception is logged and returns false.
        /// </summary>
        internal static bool IsObjectInitialized(ref bool WasInitialized, string tableName)
        {
            bool retVal = false;

            try
            {
                // Set WasInitialized to TRUE because object already existed
                WasInitialized = true;

                // The name is matched whole against the entries of the pipe-joined name lists, so
                // only a listed system name takes the system branch. A name that matches none of
                // the branches below leaves retVal false.
                if (gBase.TABLES_SYSTEM.Split('|').Contains(tableName) | gBase.TABLES_SYSTEM_DESIGNS.Split('|').Contains(tableName))
                {
                    // SYSTEM TABLES
                    if ((tableName ?? "") == (gBase._tblSysSettings ?? ""))
                    {
                        // System_Settings
                        if (gBase._oSysSettings == null)
                        {
                            // The new object is stored before IsInitialized is asked. If its
                            // initialization fails, the slot stays filled and the next call reuses
                            // that object instead of creating another.
                            gBase._oSysSettings = new objSysSettings();
                            WasInitialized = false; // set WasInit to false because we had to init an obj
                        }

                        // IsInitialized is asked on every call, not only after creation, so an
                        // object that failed to initialize keeps returning false until
                        // CloseAppObject clears its slot.
                        retVal = gBase._oSysSettings.IsInitialized();
                    }
                    else if ((tableName ?? "") == (gBase._tblSysSecurity ?? ""))
                    {
                        // System_Security
                        if (gBase._oSysSecurity == null)
                        {
                            gBase._oSysSecurity = new objSysSecurity();
                            WasInitialized = false; // set WasInit to false because we had to init an obj
                        }

                        retVal = gBase._oSysSecurity.IsInitialized();
                    }
                    else if ((tableName ?? "") == (gBase._tblSysAttach ?? ""))
                    {
                        // System_Attachments
                        if (gBase._oSysAttach == null)
                        {
                            gBase._oSysAttach = new objSysAttach();
                            WasInitialized = false; // set WasInit to false because we had to init an obj
                        }

                        retVal = gBase._oSysAttach.IsInitialized();
                    }
                    else if ((tableName ?? "") == (gBase._tblSysReports ?? ""))
                    {
                        // System_Reports
                        if (gBase._oSysReports == null)
                        {
                            gBase._oSysReports = new objSysReports();
                            WasInitialized = false; // set WasInit to false because we had to init an obj
                        }

                        retVal = gBase._oSysReports.IsInitialized();
                    }
                    else if ((tableName ?? "") == (gBase._tblSysDocs ?? ""))
                    {
                        // System_Documents
                        if (gBase._oSysDocs == null)
                        {
                            gBase._oSysDocs = new objDocuments();
                            WasInitialized = false; // set WasInit to false because we had to init an obj
                        }

                        retVal = gBase._oSysDocs.IsInitialized();
                    }
                    else if ((tableName ?? "") == (gBase._tblSysLkups ?? ""))
                    {
                        // System_Lookups
                        if (gBase._oSysLookups == null)
                        {
                            gBase._oSysLookups = new objLookups();
                            WasInitialized = false; // set WasInit to false because we had to init an obj
                        }

                        retVal = gBase._oSysLookups.IsInitialized();
                    }
                    else if ((tableName ?? "") == (gBase._tblSysNotes ?? ""))
                    {
                        // System_Notes
                        if (gBase._oSysNotes == null)
                        {
                            gBase._oSysNotes = new objDesign();
                            // objDesign serves several design tables, so each instance gets its
                            // table name right after it is created and before IsInitialized runs
                            // on it.
                            gBase._oSysNotes._tableName = tableName;
                            WasInitialized = false; // set WasInit to false because we had to init an obj
                        }

                        retVal = gBase._oSysNotes.IsInitialized();
                    }
                    else if ((tableName ?? "") == (gBase._tblSysLabels ?? ""))
                    {
                        // System_Labels
                        if (gBase._oSysLabels == null)
                        {
                            gBase._oSysLabels = new objDesign();
                            gBase._oSysLabels._tableName = tableName;
                            WasInitialized = false; // set WasInit to false because we had to init an obj
                        }

                        retVal = gBase._oSysLabels.IsInitialized();
                    }
                    else if ((tableName ?? "") == (gBase._tblSysFTP ?? ""))
                    {
                        // System_FTP
                        if (gBase._oSysFTP == null)
                        {
                            gBase._oSysFTP = new objDesign();
                            gBase._oSysFTP._tableName = tableName;
                            WasInitialized = false; // set WasInit to false because we had to init an obj
                        }

                        retVal = gBase._oSysFTP.IsInitialized();
                    }
                    else if ((tableName ?? "") == (gBase._tblSysLinks ?? ""))
                    {
                        // System_Links
                        if (gBase._oSysLinks == null)
                        {
                            gBase._oSysLinks = new objDesign();
                            gBase._oSysLinks._tableName = tableName;
                            WasInitialized = false; // set WasInit to false because we had to init an obj
                        }

                        retVal = gBase._oSysLinks.IsInitialized();
                    }
                    else if ((tableName ?? "") == (gBase._tblSysTasks ?? ""))
                    {
                        // System_Tasks
                        if (gBase._oSysTasks == null)
                        {
                            gBase._oSysTasks = new objDesign();
                            gBase._oSysTasks._tableName = tableName;
                            WasInitialized = false; // set WasInit to false because we had to init an obj
                        }

                        retVal = gBase._oSysTasks.IsInitialized();
                    }
                }
                else
                    // NON SYSTEM TABLES
                    retVal = gApp.IsObjectInitialized(ref WasInitialized, tableName);
            }
            catch (Exception ex)
            {
                // On failure the flag keeps whatever value it had reached, so a caller may still
                // close an object that this call created.
                gLogs.WriteToLog(ref ex);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the object for tableName only when IsObjectInitialized succeeds; otherwise it
        /// returns null. A system object that failed to initialize stays in its slot even though
        /// null is returned. The ref flag is passed through, so callers learn whether this call
        /// created the object. Errors are logged quietly.
        /// </summary>
        internal static objTbl ReferenceToTableObject(ref bool WasInitialized, string tableName)
        {
            objTbl retObj = null;

            try
            {
                // Initialization and lookup are separate steps: IsObjectInitialized fills the
                // slot, and the branches below only read it back.
                if (gBase.IsObjectInitialized(ref WasInitialized, tableName) == true)
                {
                    // Uses the same membership test as IsObjectInitialized, so both methods agree
                    // on which names are system tables.
                    if (gBase.TABLES_SYSTEM.Split('|').Contains(tableName) | gBase.TABLES_SYSTEM_DESIGNS.Split('|').Contains(tableName))
                    {
                        // SYSTEM TABLES
                        if ((tableName ?? "") == (gBase._tblSysSettings ?? ""))
                            // System_Settings
                            retObj = gBase._oSysSettings;
                        else if ((tableName ?? "") == (gBase._tblSysSecurity ?? ""))
                            // System_Security
                            retObj = gBase._oSysSecurity;
                        else if ((tableName ?? "") == (gBase._tblSysAttach ?? ""))
                            // System_Attachments
                            retObj = gBase._oSysAttach;
                        else if ((tableName ?? "") == (gBase._tblSysLabels ?? ""))
                            // System_Labels
                            retObj = gBase._oSysLabels;
                        else if ((tableName ?? "") == (gBase._tblSysReports ?? ""))
                            // System_Reports
                            retObj = gBase._oSysReports;
                        else if ((tableName ?? "") == (gBase._tblSysLinks ?? ""))
                            // System_Links
                            retObj = gBase._oSysLinks;
                        else if ((tableName ?? "") == (gBase._tblSysTasks ?? ""))
                            // System_Tasks
                            retObj = gBase._oSysTasks;
                        else if ((tableName ?? "") == (gBase._tblSysNotes ?? ""))
                            // System_Notes
                            retObj = gBase._oSysNotes;
                        else if ((tableName ?? "") == (gBase._tblSysFTP ?? ""))
                            // System_FTP
                            retObj = gBase._oSysFTP;
                        else if ((tableName ?? "") == (gBase._tblSysDocs ?? ""))
                            // System_Documents
                            retObj = gBase._oSysDocs;
                        else if ((tableName ?? "") == (gBase._tblSysLkups ?? ""))
                            // System_Lookups
                            retObj = gBase._oSysLookups;
                    }
                    else
                        // NON SYSTEM TABLES
                        retObj = gApp.ReferenceToTableObject(tableName);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
                retObj = null;
            }

            return retObj;
        }

        // You won't be able to close an object if it was never initialized!
        internal static void CloseAppObject(string tableName)
        {
            // Calls CloseObject on the matching system object and clears its slot, so the next
            // IsObjectInitialized builds a fresh object; an empty slot is skipped. Names in
            // neither system list go to gApp.CloseAppObject. Errors are logged.
            try
            {
                // A name in neither list is sent to gApp, so a system name must be spelled exactly
                // as it appears in TABLES_SYSTEM or TABLES_SYSTEM_DESIGNS to be closed here.
                if (gBase.TABLES_SYSTEM.Split('|').Contains(tableName) | gBase.TABLES_SYSTEM_DESIGNS.Split('|').Contains(tableName))
                {
                    // SYSTEM TABLES
                    if ((tableName ?? "") == (gBase._tblSysSettings ?? ""))
                    {
                        // System_Settings
                        if (gBase._oSysSettings != null)
                        {
                            // The slot is cleared after CloseObject, so a closed object is never
                            // handed out again by ReferenceToTableObject.
                            gBase._oSysSettings.CloseObject();
                            gBase._oSysSettings = null;
                        }
                    }
                    else if ((tableName ?? "") == (gBase._tblSysSecurity ?? ""))
                    {
                        // System_Security
                        if (gBase._oSysSecurity != null)
                        {
                            gBase._oSysSecurity.CloseObject();
                            gBase._oSysSecurity = null;
                        }
                    }
                    else if ((tableName ?? "") == (gBase._tblSysReports ?? ""))
                    {
                        // System_Reports
                        if (gBase._oSysReports != null)
                        {
                            gBase._oSysReports.CloseObject();
                            gBase._oSysReports = null;
                        }
                    }
                    else if ((tableName ?? "") == (gBase._tblSysAttach ?? ""))
                    {
                        // System_Attachments
                        if (gBase._oSysAttach != null)
                        {
                            gBase._oSysAttach.CloseObject();
                            gBase._oSysAttach = null;
                        }
                    }
                    else if ((tableName ?? "") == (gBase._tblSysLabels ?? ""))
                    {
                        // System_Labels
                        if (gBase._oSysLabels != null)
                        {
                            gBase._oSysLabels.CloseObject();
                            gBase._oSysLabels = null;
                        }
                    }
                    else if ((tableName ?? "") == (gBase._tblSysLinks ?? ""))
                    {
                        // System_Links
                        if (gBase._oSysLinks != null)
                        {
                            gBase._oSysLinks.CloseObject();
                            gBase._oSysLinks = null;
                        }
                    }
                    else if ((tableName ?? "") == (gBase._tblSysTasks ?? ""))
                    {
                        // System_Tasks
                        if (gBase._oSysTasks != null)
                        {
                            gBase._oSysTasks.CloseObject();
                            gBase._oSysTasks = null;
                        }
                    }
                    else if ((tableName ?? "") == (gBase._tblSysNotes ?? ""))
                    {
                        // System_Notes
                        if (gBase._oSysNotes != null)
                        {
                            gBase._oSysNotes.CloseObject();
                            gBase._oSysNotes = null;
                        }
                    }
                    else if ((tableName ?? "") == (gBase._tblSysFTP ?? ""))
                    {
                        // System_FTP
                        if (gBase._oSysFTP != null)
                        {
                            gBase._oSysFTP.CloseObject();
                            gBase._oSysFTP = null;
                        }
                    }
                    else if ((tableName ?? "") == (gBase._tblSysDocs ?? ""))
                    {
                        // System_Documents
                        if (gBase._oSysDocs != null)
                        {
                            gBase._oSysDocs.CloseObject();
                            gBase._oSysDocs = null;
                        }
                    }
                    else if ((tableName ?? "") == (gBase._tblSysLkups ?? ""))
                    {
                        // System_Lookups
                        if (gBase._oSysLookups != null)
                        {
                            gBase._oSysLookups.CloseObject();
                            gBase._oSysLookups = null;
                        }
                    }
                }
                else
                    // NON SYSTEM TABLES
                    gApp.CloseAppObject(tableName);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Walks every table name from AppAllTables and closes its object. When closeSystemObjects
        /// is false, Settings, Security and Notes stay open, which RestartApplication uses to keep
        /// them open when reopening the same database. All other objects, including the remaining
        /// system tables, are closed either way. Returns false only if an exception escapes the
        /// loop.
        /// </summary>
        internal static bool CloseAllAppObjects(bool closeSystemObjects = true)
        {
            bool retVal = true;
            // The list is split once before the loop; AppAllTables returns "" after a logged
            // error, which gives a single empty name.
            string[] tablesArr = gBase.AppAllTables().Split('|');

            try
            {
                foreach (string tbl in tablesArr)
                {
                    // Settings and Security are singled out so a restart on the same database can
                    // keep the login.
                    if ((tbl ?? "") == (gBase._tblSysSettings ?? "") || (tbl ?? "") == (gBase._tblSysSecurity ?? ""))
                    {
                        if (closeSystemObjects == true)
                        {
                            CloseAppObject(tbl);
                        }
                    }
                    else if ((tbl ?? "") == (gBase._tblSysNotes ?? ""))
                    {
                        if (closeSystemObjects == true)
                        {
                            // Notes go through CloseSystemNotes, which also closes the sticky-note
                            // dialog and unhooks its events before closing the Notes object.
                            CloseSystemNotes();
                        }
                    }
                    else
                        CloseAppObject(tbl);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retVal = false;
            }
            finally
            {
                tablesArr = null;
            }

            return retVal;
        }
        #endregion

        #region STANDARD_INTERFACE
        /// <summary>
        /// Opens tableName as a worksheet or as a form page, passing the filter text and the key to
        /// select. A null object, meaning initialization failed, shows a message. Unlike the read
        /// helpers further down, this method leaves the object open after the page opens.
        /// </summary>
        internal static void OpenNextPage(string tableName, string selectedKeyID = "", bool showWorksheet = false, string loadedFilterText = "")
        {
            string connString = mData.CurrentConnectionString;

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                // wasInitialized is not used afterward here, so the object stays open whether or
                // not this call created it.
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                {
                    if (showWorksheet == true)
                        tblObj.OpenWorksheet(loadedFilterText, selectedKeyID);
                    else
                        tblObj.OpenFormPage(loadedFilterText, selectedKeyID);
                }
                else
                    MessageBox.Show("Unable to initialize the class object for " + tableName + ". Please rebuild the Stored Procedures (if this is a SQL database) to resolve this issue.  If still unable to open this page, contact Support.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Forwards add, edit, copy or deleted-record handling to the table object, which may
        /// change selectedKey through the ref parameter. Returns the object's string result, or ""
        /// when the object cannot be reached or an exception is logged. The object stays open
        /// afterward.
        /// </summary>
        internal static string AddEditRecord(ref string selectedKey, bool isNewRecord, bool isCopyRecord, bool isDeletedRecord, string tableName, string parentKeyID = "", string parentName = "")
        {
            string copiedValue = "";

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                    copiedValue = tblObj.AddEditRecord(ref selectedKey, isNewRecord, isCopyRecord, isDeletedRecord, parentKeyID, parentName);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                copiedValue = "";
            }

            return copiedValue;
        }

        /// <summary>
        /// Same forwarding with a template filter. It returns whatever string the table object
        /// reports, and "" on failure, so an empty result does not by itself separate success from
        /// a logged exception.
        /// </summary>
        internal static string AddEditRecordByTemplate(string tableName, string recordKeyID, string recordName, string parentKeyID, string parentName, string copyTemplateFilter, bool isNewRecord, bool isCopyRecord, bool isDeletedRecord)
        {
            string errString = "";

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                    errString = tblObj.AddEditRecordByTemplate(recordKeyID, recordName, parentKeyID, parentName, copyTemplateFilter, isNewRecord, isCopyRecord, isDeletedRecord);

            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                errString = "";
            }

            return errString;
        }

        /// <summary>
        /// Reads rows through the table object and always passes false as the last argument.
        /// Returns null when the object cannot be reached or an exception is logged. The object is
        /// left open, unlike ReadDataRow and the other single-value readers.
        /// </summary>
        internal static DataTable ReadTableData(string tableName, bool requestNavigatorList = true, int recordsToReturn = 0, string additionalFilter = "", string additionalSort = "", bool includeUserFilter = true, bool showMessage = true)
        {
            DataTable retTable = null;

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                    retTable = tblObj.ReadTableData(requestNavigatorList, recordsToReturn, additionalFilter, additionalSort, includeUserFilter, showMessage, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retTable = null;
            }

            return retTable;
        }

        /// <summary>
        /// Asks the table object for an aggregate of fieldName under filterText and returns it as
        /// text. HasReports uses it with "COUNT". Returns "" when the object is unavailable or on
        /// error.
        /// </summary>
        internal static string ReadAggregateValue(string tableName, string fieldName, string filterText, string calculationType)
        {
            string aggregateValue = "";

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                    aggregateValue = tblObj.ReadAggregateValue(fieldName, filterText, calculationType);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                aggregateValue = "";
            }

            return aggregateValue;
        }

        /// <summary>
        /// Looks up a record key by navigator value. The finally block closes the object when this
        /// call created it, so a lookup on a table nobody has open leaves nothing open behind it.
        /// </summary>
        internal static string KeyIDByNavigator(string tableName, string navigatorValue)
        {
            string retVal = "";

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                    retVal = tblObj.KeyIDByNavigator(navigatorValue);

                // Returning here still runs the finally block first, so a temporary object is
                // closed before the caller gets the key.
                return retVal;
            }
            catch (Exception ex)
            {
                retVal = "";
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                // wasInitialized is false only when IsObjectInitialized had to create the object
                // during this call, so an object opened elsewhere, such as one behind an open
                // page, is left alone.
                if (wasInitialized == false) // close the object if not otherwise initialized
                    gBase.CloseAppObject(tableName);
            }

            return retVal;
        }

        /// <summary>
        /// Reads one row by key, navigator value or custom filter; which argument is used is
        /// decided by the table object. Returns null when nothing is found or on error. A
        /// temporarily created object is closed in finally.
        /// </summary>
        internal static DataRow ReadDataRow(string tableName, string recordKeyID, string navigatorValue = "", string customFilter = "")
        {
            DataRow retRow = null;

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                    retRow = tblObj.ReadDataRow(recordKeyID, navigatorValue, customFilter);

                return retRow;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retRow = null;
            }
            finally
            {
                if (wasInitialized == false) // close the object if not otherwise initialized
                    gBase.CloseAppObject(tableName);
            }

            return retRow;
        }

        /// <summary>
        /// Reads the first row the table object returns for filterText. It returns null when
        /// nothing is found or on error, and closes the object in finally when this call created
        /// it.
        /// </summary>
        internal static DataRow ReadDataRowByFilter(string tableName, string filterText, bool showMessages = true)
        {
            DataRow retRow = null;

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                    retRow = tblObj.ReadDataRowByFilter(filterText, showMessages);

                return retRow;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retRow = null;
            }
            finally
            {
                if (wasInitialized == false) // close the object if not otherwise initialized
                    gBase.CloseAppObject(tableName);
            }

            return retRow;
        }

        /// <summary>
        /// Returns either the table's field names or the values of one field. With
        /// returnFieldNames, the names come from the object's pipe-joined _fldNames, and the six
        /// system columns (key, editor, edited, edit date, delete and active) are kept only when
        /// returnSystemFieldNames is also true; fieldName, filterText and sortText are ignored in
        /// that mode. An exception is logged and empties the list. A temporary object is closed in
        /// finally.
        /// </summary>
        internal static ArrayList ReadFieldList(string tableName, string fieldName, string filterText, string sortText = "", bool returnFieldNames = false, bool returnSystemFieldNames = false)
        {
            ArrayList retList = new ArrayList();

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                {
                    if (returnFieldNames == true)
                    {
                        string[] tmpArr = tblObj._fldNames.Split('|');
                        foreach (string fldnam in tmpArr)
                        {
                            // The test compares against the mData column-name constants. For
                            // example, _fldNames holding the key column, Name and the active
                            // column yields only Name when system names are not requested.
                            if (((fldnam ?? "") == (mData.FLD_KEYID ?? "")) || ((fldnam ?? "") == (mData.FLD_EDITOR ?? "")) || ((fldnam ?? "") == (mData.FLD_EDITED ?? "")) || ((fldnam ?? "") == (mData.FLD_EDITDATE ?? "")) || ((fldnam ?? "") == (mData.FLD_DELETE ?? "")) || ((fldnam ?? "") == (mData.FLD_ACTIVE ?? "")))
                            {
                                if (returnSystemFieldNames == true)
                                    retList.Add(fldnam);
                            }
                            else
                                retList.Add(fldnam);
                        }
                    }
                    else
                        retList = tblObj.ReadFieldList(fieldName, filterText, sortText);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retList.Clear();
            }
            finally
            {
                if (wasInitialized == false) // close the object if not otherwise initialized
                    gBase.CloseAppObject(tableName);
            }

            return retList;
        }

        /// <summary>
        /// Runs the table object's import and returns its record count. -1 marks an exception, and
        /// 0 also comes back when the object cannot be reached. A temporary object is closed in
        /// finally.
        /// </summary>
        internal static int ImportData(string tableName, bool showMessage = false, string parentKey = "")
        {
            int numRecords = 0;

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                    numRecords = tblObj.ImportData(showMessage, parentKey);

                return numRecords;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                numRecords = -1;
            }
            finally
            {
                if (wasInitialized == false) // close the object if not otherwise initialized
                    gBase.CloseAppObject(tableName);
            }

            return numRecords;
        }

        /// <summary>
        /// Builds the filter navigatorField = 'value', with single quotes doubled so it's becomes
        /// it''s, and reads the key column through ReadFieldValueByFilter. An empty navigator value
        /// skips the lookup and returns "".
        /// </summary>
        internal static string ReadKeyByNavigatorValue(string tableName, string navigatorField, string navigatorValue, bool promptUser = false)
        {
            string keyVal = "";

            string filterText = "";

            try
            {
                if (navigatorValue.Length > 0)
                {
                    navigatorValue = navigatorValue.Replace("'", "''");

                    filterText = navigatorField + " = '" + navigatorValue + "'";

                    keyVal = gBase.ReadFieldValueByFilter(tableName, mData.FLD_KEYID, filterText, promptUser);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, promptUser);
                // On an exception the key returned is the text "False" produced by converting the
                // boolean, not an empty string.
                keyVal = Conversions.ToString(false);
            }

            return keyVal;
        }

        /// <summary>
        /// Turns the key into a key-column filter and delegates to ReadFieldValueByFilter. An empty
        /// key returns "" without touching the table.
        /// </summary>
        internal static string ReadFieldValueByKey(string tableName, string fieldName, string recordKeyID, bool promptUser = false)
        {
            string fieldValue = "";
            string filterText = "";

            try
            {
                if (recordKeyID.Length > 0)
                {
                    // The key is quote-escaped, so a key containing an apostrophe still forms a
                    // valid literal.
                    filterText = mData.FLD_KEYID + " = '" + gBase.EscapeQuotes(recordKeyID) + "'";

                    fieldValue = gBase.ReadFieldValueByFilter(tableName, fieldName, filterText, promptUser);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                fieldValue = "";
            }

            return fieldValue;
        }

        /// <summary>
        /// Reads one field from the first matching row through the table object. promptUser is
        /// accepted, but the table object is always called with false. The object is closed in
        /// finally if this call created it.
        /// </summary>
        internal static string ReadFieldValueByFilter(string tableName, string fieldName, string filterText, bool promptUser = false)
        {
            string fieldValue = "";

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                    fieldValue = tblObj.ReadFieldValueByFilter(fieldName, filterText, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                fieldValue = "";
            }
            finally
            {
                if (wasInitialized == false) // close the object if not otherwise initialized
                    gBase.CloseAppObject(tableName);
            }

            return fieldValue;
        }

        /// <summary>
        /// Deletes through the table object, which may rewrite recordKeyID by reference.
        /// doHardDelete is passed as DeleteRecord's third argument, the same one AddEditCrossLink
        /// sets to true when it purges a link. Returns false on any failure. A temporary object is
        /// closed in finally.
        /// </summary>
        internal static bool DeleteRecordByKey(string tableName, string recordKeyID, bool promptUser = false, bool doHardDelete = false)
        {
            bool retVal = false;

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                    retVal = tblObj.DeleteRecord(ref recordKeyID, promptUser, doHardDelete);

                return retVal;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                if (wasInitialized == false) // close the object if not otherwise initialized
                    gBase.CloseAppObject(tableName);
            }

            return retVal;
        }

        /// <summary>
        /// Deletes the rows matching filterText directly through gData on the current connection,
        /// without opening or closing a table object. Both the table name and the filter must be
        /// non-empty, so an empty filter never reaches the delete. Returns gData's count, 0 when
        /// skipped, or -1 on exception.
        /// </summary>
        internal static int DeleteRecordsByFilter(string tableName, string filterText, bool promptUser = false)
        {
            int numRecs = 0;

            try
            {
                if ((tableName.Length > 0) && (filterText.Length > 0))
                    numRecs = gData.DeleteByQueryOrKey(mData.CurrentConnectionString, tableName, filterText, "", false, promptUser);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, promptUser);
                numRecs = -1;
            }

            return numRecs;
        }

        /// <summary>
        /// Shows one record read-only. When no key is given, the key is first looked up with
        /// alternateFilter. Exceptions are not caught here and reach the caller, and the object is
        /// left open.
        /// </summary>
        internal static void ViewReadOnlyForm(string tableName, string recordKeyID, string alternateFilter)
        {
            bool wasInitialized = false;
            objTbl tblObj = null;

            if (tableName.Length > 0)
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                {
                    if (recordKeyID.Length == 0)
                        recordKeyID = tblObj.KeyIDByFilter(alternateFilter);

                    tblObj.ViewRecord(recordKeyID);
                }
            }
        }
        #endregion

        #region CHILDREN_FORMS
        /// <summary>
        /// Sets up the child worksheet for tableName inside the parent page frmPg at the given
        /// position. _isInitialized is reset to false first, so the child sheet is built again even
        /// when the object already existed. Returns the object's result, or false on error.
        /// </summary>
        internal static bool ChildInitializeWorksheet(ref fPage frmPg, string tableName, string parentFilter, string parentName, string parentKeyID, string recordKeyID, int topPosition, int leftPosition)
        {
            bool retVal = false;

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                {
                    // The reset happens after ReferenceToTableObject has returned, so it affects
                    // only InitializeChildSheet and not the lookup.
                    tblObj._isInitialized = false;
                    retVal = tblObj.InitializeChildSheet(ref frmPg, parentFilter, parentName, parentKeyID, recordKeyID, topPosition, leftPosition);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Reloads the child worksheet with the parent filter and key, then sends the sheet's
        /// record count to the tab for this child on the parent page. The count step is skipped
        /// when the object has no sheet.
        /// </summary>
        internal static void ChildLoadWorksheet(string tableName, string parentFilter, string parentKeyID, bool isDeletedView)
        {
            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                {
                    tblObj.ReloadWorksheetByFilter(parentFilter, parentKeyID, isDeletedView);

                    if (tblObj._sheet != null)
                    {
                        string recordCount = tblObj._sheet.RecordCount();
                        // The parent is taken from the child object's _parentTable, so the child
                        // must know its parent for the tab to update.
                        gBase.ParentUpdateRecordCountOnTab(tblObj._parentTable, tableName, recordCount);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Finds the parent table's object and updates the tab for childTableName with recordCount.
        /// Nothing changes when the parent has no open form page.
        /// </summary>
        internal static void ParentUpdateRecordCountOnTab(string parentTable, string childTableName, string recordCount)
        {
            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, parentTable);

                if (tblObj != null)
                {
                    if (tblObj._fPage != null)
                        tblObj._fPage.UpdateRecordCountOnTab(childTableName, recordCount);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Copies child records from one parent to each key in newParentKeyList through the table
        /// object. Returns the number added, or -1 on exception.
        /// </summary>
        internal static int ChildCopyRecords(string tableName, string originalParentKeyID, ArrayList newParentKeyList)
        {
            int numAdded = 0;

            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, tableName);

                if (tblObj != null)
                    numAdded = tblObj.ChildCopyRecords(originalParentKeyID, newParentKeyList);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                numAdded = -1;
            }

            return numAdded;
        }

        /// <summary>
        /// Tells the parent table's object that a child record under parentKeyID was saved. The
        /// lookup uses parentTable, not the child table.
        /// </summary>
        internal static void ParentChildRecordSaved(string childTableName, string parentTable, string parentKeyID)
        {
            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, parentTable);
                if (tblObj != null)
                    tblObj.ParentChildRecordSaved(childTableName, parentKeyID);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Fills parentKeyID and parentName from the parent table's object through the ref
        /// parameters. If the object cannot be reached, both keep the values passed in.
        /// </summary>
        internal static void ParentKeyAndName(ref string parentKeyID, ref string parentName, string parentTable)
        {
            bool wasInitialized = false;
            objTbl tblObj = null;

            try
            {
                tblObj = gBase.ReferenceToTableObject(ref wasInitialized, parentTable);
                if (tblObj != null)
                    tblObj.ParentKeyAndName(ref parentKeyID, ref parentName);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        #endregion

        #region SYSTEM_ADMIN
        #region SETTINGS
        /// <summary>
        /// True when application security is on or, failing that, when Windows login is on, so
        /// either setting counts for the login step. Reads the Settings object and creates it if
        /// needed. Returns false when Settings cannot be initialized.
        /// </summary>
        internal static bool SecurityEnabled()
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSettings) == true)
            {
                retVal = gBase._oSysSettings.SecurityEnabled;

                // Uses windows login if user application security is not enabled
                if (retVal == false)
                    retVal = gBase._oSysSettings.SecurityWinLoginEnabled;
            }
            return retVal;
        }

        /// <summary>
        /// Reports only the Windows-login setting, without the application-security setting that
        /// SecurityEnabled also checks.
        /// </summary>
        internal static bool SecurityWindowsLoginEnabled()
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSettings) == true)
                retVal = gBase._oSysSettings.SecurityWinLoginEnabled;

            return retVal;
        }

        /// <summary>
        /// The Settings helpers share one pattern: make sure the Settings object exists and is
        /// initialized, then delegate to it. When initialization fails they return "" or false. The
        /// object is not closed afterward.
        /// </summary>
        internal static string ReadSystemSetting(string systemKey, bool decryptValue = false, bool returnDateFieldValue = false)
        {
            string retVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSettings) == true)
                retVal = gBase._oSysSettings.ReadSystemSetting(systemKey, decryptValue, returnDateFieldValue);

            return retVal;
        }

        /// <summary>
        /// Passes every argument through unchanged. Whether the value is encrypted or stored as a
        /// date is up to the Settings object.
        /// </summary>
        internal static bool SaveSystemSetting(string systemKey, string systemValue = "", bool encryptValue = false, string newKeyIDValue = "", bool isDateFieldValue = false)
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSettings) == true)
                retVal = gBase._oSysSettings.SaveSystemSetting(systemKey, systemValue, encryptValue, newKeyIDValue, isDateFieldValue);

            return retVal;
        }

        /// <summary>
        /// Returns the image path the Settings object gives for systemKey, or "" when Settings is
        /// unavailable.
        /// </summary>
        internal static string ReadImageByKey(string systemKey)
        {
            string imagePath = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSettings) == true)
                imagePath = gBase._oSysSettings.ReadImageByKey(systemKey);

            return imagePath;
        }

        internal static void SaveImageByKey(string systemKey, string imageFileName)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSettings) == true)
                gBase._oSysSettings.SaveImageByKey(systemKey, imageFileName);
        }

        /// <summary>
        /// Passes the setting key straight to DeleteRecord as the record key, with prompting off.
        /// </summary>
        internal static bool DeleteSystemSetting(string systemKey)
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSettings) == true)
                retVal = gBase._oSysSettings.DeleteRecord(ref systemKey, false);

            return retVal;
        }

        internal static void UpdateAppID()
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSettings) == true)
                gBase._oSysSettings.UpdateAppID();
        }

        /// <summary>
        /// Returns the Settings object's ApplicationID, or "" when Settings is unavailable.
        /// </summary>
        internal static string ApplicationID()
        {
            string appID = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSettings) == true)
                appID = gBase._oSysSettings.ApplicationID;

            return appID;
        }

        internal static string ReplicationID()
        {
            string repID = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSettings) == true)
                repID = gBase._oSysSettings.ReplicationID;

            return repID;
        }
        #endregion

        #region USERS
        /// <summary>
        /// The user helpers share one pattern: make sure the Security object exists, then read its
        /// current-user state. When Security cannot be initialized they return false or "".
        /// </summary>
        internal static bool UserIsLoggedIn()
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                retVal = gBase._oSysSecurity.SecurityUserIsLoggedIn;

            return retVal;
        }

        internal static bool ValidateUserID(string userID)
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                retVal = gBase._oSysSecurity.ValidateUserID(userID);

            return retVal;
        }

        internal static bool UserIsAdmin()
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                retVal = gBase._oSysSecurity.SecurityUserIsAdmin;

            return retVal;
        }

        /// <summary>
        /// Editor rights are asked per table, so the answer can differ between tables for the same
        /// user.
        /// </summary>
        internal static bool UserIsEditor(string tableName)
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                retVal = gBase._oSysSecurity.SecurityUserIsEditor(tableName);

            return retVal;
        }

        internal static string UserInitials()
        {
            string usrVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                usrVal = gBase._oSysSecurity.SecurityUserInitials;

            return usrVal;
        }

        internal static string UserKeyID()
        {
            string usrVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                usrVal = gBase._oSysSecurity.SecurityUserKeyID;

            return usrVal;
        }

        internal static string UserName()
        {
            string usrVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                usrVal = gBase._oSysSecurity.SecurityUserName;

            return usrVal;
        }

        internal static string UserEmailAddress()
        {
            string usrVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                usrVal = gBase._oSysSecurity.SecurityUserEmail;

            return usrVal;
        }

        /// <summary>
        /// Only the flags the caller sets decide which user value the Security object returns. The
        /// user is found by key or by name.
        /// </summary>
        internal static string UserValueByKeyOrName(string userKeyID, string userName, bool returnKey = false, bool returnName = false, bool returnPassword = false, bool returnEmail = false, bool returnSignature = false, bool returnInitials = false, bool returnAppVersion = false)
        {
            string usrVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                usrVal = gBase._oSysSecurity.UserValueByKeyOrName(userKeyID, userName, returnKey, returnName, returnPassword, returnEmail, returnSignature, returnInitials, returnAppVersion);

            return usrVal;
        }

        /// <summary>
        /// Fills the editor, owner and reader flags for tableName. If Security cannot be
        /// initialized, the method returns true and the flags keep the caller's values, so a caller
        /// that checks only the return value sees access allowed.
        /// </summary>
        internal static bool UserAccessByTable(ref bool userIsEditor, ref bool userIsOwner, ref bool userIsReader, string tableName, string otherUserKeyID = "")
        {
            bool retVal = true;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                retVal = gBase._oSysSecurity.UserAccessByTable(ref userIsEditor, ref userIsOwner, ref userIsReader, tableName, otherUserKeyID);

            return retVal;
        }

        /// <summary>
        /// The list comes from the Security object's ReadAccessTables property. A new empty list is
        /// returned when Security is unavailable.
        /// </summary>
        internal static List<string> ReadAccessTables()
        {
            List<string> retList = new List<string>();

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                retList = gBase._oSysSecurity.ReadAccessTables;

            return retList;
        }

        // Launches the change login info form
        internal static void PromptUserToChangePassword()
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                gBase._oSysSecurity.PromptUserToChangePassword();
        }

        internal static string SecurityReplicatorEmailAddress()
        {
            string emailAddress = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
                emailAddress = gBase._oSysSecurity.SecurityReplicatorEmailAddress();

            return emailAddress;
        }

        /// <summary>
        /// Computes SecurityEnabled, which also counts Windows login, and passes it to the Security
        /// object's login attempt together with the message and change-login flags.
        /// RestartApplication calls this with showMessages set to true.
        /// </summary>
        internal static void SecurityLoginToDatabase(bool showMessages = false, bool changeLogin = false)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysSecurity) == true)
            {
                bool securityEnabled = gBase.SecurityEnabled();

                gBase._oSysSecurity.UserTryLoginToDatabase(securityEnabled, showMessages, changeLogin);
            }
        }

        /// <summary>
        /// Unlike the other security helpers, this one never creates the Security object. If none
        /// exists yet, the filter is "".
        /// </summary>
        internal static string SecurityFilterByUserKey(string tableName)
        {
            string filterText = "";

            if (gBase._oSysSecurity != null)
                filterText = gBase._oSysSecurity.SecurityFilterByUserKey(tableName);

            return filterText;
        }
        #endregion

        #region ATTACHMENTS
        /// <summary>
        /// Returns the attachments object's _pastedTextAttachKey, or "" when the object is
        /// unavailable.
        /// </summary>
        internal static string AttachmentsPastedTextKey()
        {
            string returnKey = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                returnKey = gBase._oSysAttach._pastedTextAttachKey;

            return returnKey;
        }

        internal static string AttachmentKeyByDescription(string fileDescription)
        {
            string returnKey = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                returnKey = gBase._oSysAttach._pastedTextAttachKey;

            return returnKey;
        }

        internal static void AttachmentsOpenByKey(string attachKeyID)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                gBase._oSysAttach.AttachmentsOpenByKey(attachKeyID);
        }

        /// <summary>
        /// Attaches items to a parent record. With selectFromAttachmentsTable, it lists the
        /// existing attachments of the given category, lets the user tick some, and saves each
        /// ticked entry as a new attachment row linked to parentTable and parentKeyID; a category
        /// with no rows falls back to adding from the source table. Without that flag it goes
        /// straight to the source table with the category. DocumentsAdded is set by each save, so
        /// it ends up holding the result of the last save.
        /// </summary>
        internal static void AddAttachments(ref bool DocumentsAdded, string attachCustomCategory, string parentKeyID, string parentTable, bool selectFromAttachmentsTable = true)
        {
            DataTable attachTbl = null;

            try
            {
                if (selectFromAttachmentsTable == true)
                {
                    // The file category links the description and key, even for entries added outside a table field
                    string filterText = gBase._attachFilter.Replace("<CUSTOM FILE CATEGORY>", gBase.EscapeQuotes(attachCustomCategory));

                    // Reads without the navigator list, record limit, user filter or messages, so
                    // every matching row of the category comes back.
                    attachTbl = gBase.ReadTableData(gBase._tblSysAttach, false, 0, filterText, "", false, false);

                    bool rowsFound = false;

                    if ((attachTbl != null))
                    {
                        if (attachTbl.Rows.Count > 0)
                            rowsFound = true;
                    }

                    if (rowsFound == true)
                    {
                        // Show selected items
                        int dispColOrdinal = attachTbl.Columns["File_Description"].Ordinal;

                        // The check list shows the File_Description column. The returned items are
                        // matched back to rows by their description text.
                        ArrayList desiredItemKeys = gDialogs.ShowCheckListBox(ref attachTbl, (ArrayList)null, "Choose " + attachCustomCategory + " to attach to this record", dispColOrdinal);

                        if (desiredItemKeys.Count > 0)
                        {
                            for (int ctr = 0, loopTo = desiredItemKeys.Count - 1; ctr <= loopTo; ctr++)
                            {
                                string dispVal = desiredItemKeys[ctr].ToString();
                                if (dispVal.Length > 0)
                                {
                                    DataRow[] att = null;

                                    // Single quotes are stripped, not doubled, before the text
                                    // goes into the Select filter string.
                                    dispVal = dispVal.Replace("'", "");
                                    // When several rows share a description, only the first match
                                    // is used.
                                    att = attachTbl.Select("File_Description = '" + dispVal + "'");
                                    if ((att != null))
                                    {
                                        if (att.Length > 0)
                                        {
                                            // The selected row itself becomes the new record. It
                                            // gets a fresh key, the category, the next file number
                                            // and the parent link before SaveAttachmentRow stores
                                            // it as new.
                                            att[0][mData.FLD_KEYID] = mData.CreateUniqueID();
                                            att[0]["File_Category"] = attachCustomCategory;
                                            // The next file number is fetched once per ticked
                                            // item, so each new row gets its own number from the
                                            // attachments object.
                                            att[0]["File_No"] = AttachmentGetNextFileNo();
                                            att[0]["SourceTable"] = parentTable;
                                            att[0]["SourceKeyID"] = parentKeyID;

                                            DocumentsAdded = gBase.SaveAttachmentRow(ref att[0], true);
                                        }

                                        att = null;
                                    }
                                }
                            }
                        }
                    }
                    else
                        // No items selected... open source table and return.
                        DocumentsAdded = gBase.AddAttachmentFromSourceTable("", "", parentKeyID, parentTable);
                }
                else
                    DocumentsAdded = gBase.AddAttachmentFromSourceTable("", "", parentKeyID, parentTable, attachCustomCategory);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                attachTbl = null;
            }
        }

        /// <summary>
        /// Returns 0 when the attachments object is unavailable.
        /// </summary>
        internal static int AttachmentGetNextFileNo()
        {
            int fileNo = 0;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                fileNo = gBase._oSysAttach.GetNextFileNo();

            return fileNo;
        }

        /// <summary>
        /// Every argument is passed through. The empty path and description used by AddAttachments
        /// leave the choice of file to the attachments object.
        /// </summary>
        internal static bool AddAttachmentFromSourceTable(string filePath, string fileDescription, string sourceKeyID, string sourceTable, string fileCategory = "", string fileDetails = "")
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                retVal = gBase._oSysAttach.AddAttachmentFromSourceTable(filePath, fileDescription, sourceKeyID, sourceTable, fileCategory, fileDetails);

            return retVal;
        }

        /// <summary>
        /// Hands clipboard pasting to the attachments object, including whether the item is text or
        /// an image and the source record to link it to.
        /// </summary>
        internal static void PasteFromClipboard(bool itemIsText, bool openRecord = true, string srcKey = "", string srcTbl = "", bool isImageOnClipboard = false)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                gBase._oSysAttach.PasteFromClipboard(itemIsText, openRecord, srcKey, srcTbl, isImageOnClipboard);
        }

        /// <summary>
        /// The row goes by reference, so the attachments object may change it while saving. Returns
        /// false when the object is unavailable.
        /// </summary>
        internal static bool SaveAttachmentRow(ref DataRow attRow, bool isNewRecord = false)
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                retVal = gBase._oSysAttach.SaveAttachmentRow(ref attRow, isNewRecord);

            return retVal;
        }

        internal static void AddAttachmentsFromOutlook(string sourceKeyID, string sourceTable, string fileCategory = "", bool showMessages = true)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                gBase._oSysAttach.AddAttachmentsFromOutlook(sourceKeyID, sourceTable, fileCategory, showMessages);
        }

        internal static void AttachmentsShowByParentKey(string sourceKeyValue, string sourceTable)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                gBase._oSysAttach.AttachmentsShowByParentKey(sourceKeyValue, sourceTable);
        }

        /// <summary>
        /// The flags are passed unchanged to the attachments object, which decides how the
        /// attachment is matched and kept.
        /// </summary>
        internal static void ReattachAttachmentByKeyID(string recordKeyID, bool removeFromListIfNotSaved = false, bool compareDateTime = true)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                gBase._oSysAttach.ReattachAttachmentByKeyID(recordKeyID, removeFromListIfNotSaved, compareDateTime);
        }

        /// <summary>
        /// Writes out, opens or prints an attachment by key through the attachments object. attObj
        /// is passed by reference and may be filled by it. Returns the object's text result, or ""
        /// when the object is unavailable.
        /// </summary>
        internal static string DetachAttachment(ref object attObj, string keyID, string fileName, bool isCompressed, bool openFile, bool printFile, bool writeOutFileOnly = false, string writeToFolder = "", bool useActualFileName = true, bool showMessages = true)
        {
            string retVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                retVal = gBase._oSysAttach.DetachAttachment(ref attObj, keyID, fileName, isCompressed, openFile, printFile, writeOutFileOnly, writeToFolder, useActualFileName, showMessages);

            return retVal;
        }

        /// <summary>
        /// Returns null, not an empty table, when the attachments object is unavailable.
        /// </summary>
        internal static DataTable ReadAttachmentsByParentKey(string sourceKeyValue, bool excludeImageFiles = false)
        {
            DataTable retTbl = null;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                retTbl = gBase._oSysAttach.ReadAttachmentsByParentKey(sourceKeyValue, excludeImageFiles);

            return retTbl;
        }

        internal static string DetachAttachmentFromDataRow(ref DataRow dRow, bool openFile, bool printFile, bool writeOutFileOnly = false, string writeToFolder = "", bool useActualFileName = true)
        {
            string retVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                retVal = gBase._oSysAttach.DetachAttachmentFromDataRow(ref dRow, openFile, printFile, writeOutFileOnly, writeToFolder, useActualFileName);

            return retVal;
        }

        /// <summary>
        /// Searches the attachment held in dRow for textToFind through the attachments object.
        /// Returns "" when the object is unavailable.
        /// </summary>
        internal static string AttachmentsReadTextFromDocument(ref DataRow dRow, string textToFind)
        {
            string retVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysAttach) == true)
                retVal = gBase._oSysAttach.ReadTextFromAttachment(ref dRow, textToFind);

            return retVal;
        }
        #endregion

        #region REPORTS
        /// <summary>
        /// The report helpers follow the Settings pattern with the Reports object: initialize it,
        /// delegate, and return "" or false when it cannot be initialized.
        /// </summary>
        internal static void ShowCompanyInfo()
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                gBase._oSysReports.ShowCompanyInfo();
        }

        internal static string CompanyUseDate()
        {
            string retVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                retVal = gBase._oSysReports.CompanyUseDate();

            return retVal;
        }

        internal static bool CompanyUseDateSave(string setting)
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                retVal = gBase._oSysReports.CompanyUseDateSave(setting);

            return retVal;
        }

        /// <summary>
        /// Company info is indexed by number; the Reports object decides which indexes are valid.
        /// </summary>
        internal static string CompanyInfoByIndex(int itemIdx)
        {
            string retVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                retVal = gBase._oSysReports.CompanyInfoByIndex(itemIdx);

            return retVal;
        }

        internal static bool CompanyInfoByIndexSave(int itemIdx, string infoText)
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                retVal = gBase._oSysReports.CompanyInfoByIndexSave(itemIdx, infoText);

            return retVal;
        }

        internal static string CompanyLogoByIndex(int itemIdx)
        {
            string retVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                retVal = gBase._oSysReports.CompanyLogoByIndex(itemIdx);

            return retVal;
        }

        internal static bool CompanyLogoByIndexSave(int itemIdx, string filePath)
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                retVal = gBase._oSysReports.CompanyLogoByIndexSave(itemIdx, filePath);

            return retVal;
        }

        /// <summary>
        /// Fills both report lists by reference for tableName; with chartRptsOnly the Reports
        /// object limits them to chart reports.
        /// </summary>
        internal static bool ActiveReports(ref ArrayList sngList, ref ArrayList rptList, string tableName, bool chartRptsOnly = false)
        {
            bool retVal = false;

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                retVal = gBase._oSysReports.ActiveReports(ref sngList, ref rptList, tableName, chartRptsOnly);

            return retVal;
        }

        /// <summary>
        /// Counts active report rows whose Menu_Table equals tableName, using ReadAggregateValue
        /// with COUNT on the key column. True only when the result is numeric and above zero: "3"
        /// gives true, while "" or "0" give false.
        /// </summary>
        internal static bool HasReports(string tableName)
        {
            bool retVal = false;

            string filterText = "Menu_Table = '" + gBase.EscapeQuotes(tableName) + "' AND " + mData.FILTER_ACTIVE;

            string cntVal = gBase.ReadAggregateValue(gBase._tblSysReports, gBase._keyFld, filterText, "COUNT");

            if ((cntVal.Length > 0) && Versioned.IsNumeric(cntVal))
                retVal = Conversions.ToInteger(cntVal) > 0;

            return retVal;
        }

        /// <summary>
        /// Passes the single-record and full report lists, the current key and the output flags to
        /// the Reports object. Nothing runs when the object is unavailable.
        /// </summary>
        internal static void RunReports(ArrayList sngReportList, ArrayList fullReportList, string currentRecordKeyID, string tableName, bool showPreview, bool directExportToPDF, string exportToPDFFolder, bool sendToMailbox, bool showMessages = true)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                gBase._oSysReports.RunReports(sngReportList, fullReportList, currentRecordKeyID, tableName, showPreview, directExportToPDF, exportToPDFFolder, sendToMailbox, showMessages);
        }

        /// <summary>
        /// The data table goes by reference and is printed under the given report name and title.
        /// </summary>
        internal static void RunSystemReport(ref DataTable dtTbl, string reportName, string reportTitle, bool previewReport, bool showMessages = true)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                gBase._oSysReports.RunSystemReport(ref dtTbl, reportName, reportTitle, previewReport, showMessages);
        }

        internal static string ChooseReportTemplate()
        {
            string retVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                retVal = gBase._oSysReports.ChooseReportTemplate();

            return retVal;
        }

        /// <summary>
        /// Returns the Reports object's text result for the combined PDF, or "" when the object is
        /// unavailable.
        /// </summary>
        internal static string ReportsWriteMultipleToPDF(ArrayList sngReportList, ArrayList fullReportList, string currentRecordKeyID, string documentTitle, string tableName, bool showMessages = true)
        {
            string retVal = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                retVal = gBase._oSysReports.WriteMultipleReportsToPDF(sngReportList, fullReportList, currentRecordKeyID, documentTitle, tableName, showMessages);

            return retVal;
        }

        internal static string ReportsEmailFileNameTemplateRead(string tableName)
        {
            string fileName = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                fileName = gBase._oSysReports.ReportFilenameTemplate(tableName);

            return fileName;
        }

        internal static string ReportsEmailSubjectTemplateRead(string tableName)
        {
            string subject = "";

            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                subject = gBase._oSysReports.EmailSubjectTemplate(tableName);

            return subject;
        }

        /// <summary>
        /// The row goes by reference, and the field names and types are passed on for building the
        /// file-name template.
        /// </summary>
        internal static void ReportsEditEmailFileNameTemplate(ref DataRow curRow, string tableName, string fieldNames, string fieldTypes)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                gBase._oSysReports.EditEmailFileNameTemplate(ref curRow, tableName, fieldNames, fieldTypes);
        }

        internal static void ReportsEditEmailSubjectTemplate(ref DataRow curRow, string tableName, string fieldNames, string fieldTypes)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysReports) == true)
                gBase._oSysReports.EditEmailSubjectTemplate(ref curRow, tableName, fieldNames, fieldTypes);
        }
        #endregion

        #region SYSTEM_DOCS_REPORT_WRITER
        /// <summary>
        /// Prints an RTF document from the Documents object with the given record key and filter.
        /// PrintReports clears both for all-records printing.
        /// </summary>
        internal static void SysDocsPrintRTFDocument(string documentName, bool showPreview, string recordKeyID, string currentFilter, string tableName)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysDocs) == true)
                gBase._oSysDocs.PrintRTFDocument(documentName, showPreview, recordKeyID, currentFilter, tableName);
        }
        #endregion

        #region STANDOUT_PLUGINS
        #region SYSTEM_LINKS
        /// <summary>
        /// For each cross link of copyFromKey in parentTable, adds the same link for every key in
        /// copyToKeyList, once in each direction. The other end of each link is whichever of
        /// Record1 and Record2 is not copyFromKey. retVal adds one for each AddEditCrossLink call
        /// that succeeds, and the reverse direction is tried only when the first call succeeds.
        /// Nothing is done when the list is empty or the source key is empty; any exception gives
        /// -1.
        /// </summary>
        internal static int CopyLinksByTable(string copyFromKey, ArrayList copyToKeyList, string parentTable, string linkFieldName)
        {
            DataTable crossTbl = null;
            int retVal = 0;
            int clinkIdx = 0;
            int linksIdx = 0;

            try
            {
                if ((copyToKeyList != null) && (copyToKeyList.Count > 0) && (copyFromKey.Length > 0))
                {
                    // 1. Get all cross links where key is present as 1 or 2
                    crossTbl = gBase.CrossLinksByKey(parentTable, copyFromKey);

                    if (crossTbl != null)
                    {
                        // 2. Loop through cross links found
                        for (clinkIdx = 0; clinkIdx <= crossTbl.Rows.Count - 1; clinkIdx++)
                        {
                            // 3. Loop through keys and add Cross Link records
                            for (linksIdx = 0; linksIdx <= copyToKeyList.Count - 1; linksIdx++)
                            {
                                string copyToKey = copyToKeyList[linksIdx].ToString();
                                string linkKey = "";

                                // A link may hold copyFromKey on either side, so the partner key
                                // is taken from the opposite column.
                                if ((crossTbl.Rows[clinkIdx]["Record1_KeyID"].ToString() ?? "") == (copyFromKey ?? ""))
                                    linkKey = crossTbl.Rows[clinkIdx]["Record2_KeyID"].ToString();
                                else
                                    linkKey = crossTbl.Rows[clinkIdx]["Record1_KeyID"].ToString();

                                // A link whose other side is empty is skipped.
                                if (linkKey.Length > 0)
                                {
                                    // i. Add 1 -> 2
                                    if (gBase.AddEditCrossLink(copyToKey, linkKey, parentTable, linkFieldName, true, false) == true)
                                    {
                                        retVal += 1;

                                        // ii. Add 2 -> 1
                                        if (gBase.AddEditCrossLink(linkKey, copyToKey, parentTable, linkFieldName, true, false) == true)
                                            retVal += 1;
                                    }
                                }
                            }
                        }

                        crossTbl = null;
                    }
                }
            }
            catch (Exception)
            {
                retVal = -1;
            }

            return retVal;
        }

        /// <summary>
        /// Reads the non-deleted link rows in tableName whose Record1_KeyID or Record2_KeyID holds
        /// the key. Both the key and the table name are quote-escaped. Returns null when the Links
        /// object cannot be initialized, the key is empty, or an error occurs.
        /// </summary>
        internal static DataTable CrossLinksByKey(string tableName, string recordKeyID)
        {
            DataTable retTbl = null;

            try
            {
                bool wasInitialized = false;

                if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysLinks) == true && (recordKeyID.Length > 0))
                {
                    string keyText = gBase.EscapeQuotes(recordKeyID);
                    string filterText = "Parent_Table = '" + gBase.EscapeQuotes(tableName) + "' AND (Record1_KeyID = '" + keyText + "' OR Record2_KeyID = '" + keyText + "') AND IsDeleted = 'No'";
                    retTbl = gBase._oSysLinks.ReadTableData(false, 0, filterText, "", false, false);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retTbl = null;
            }

            return retTbl;
        }

        /// <summary>
        /// Deletes or saves the link between two keys. The filter matches the pair in either order,
        /// so A–B and B–A are the same link. Delete mode purges the row and removes it from the
        /// Links object's navigator table. Save mode updates the matching row if one is found and
        /// creates one otherwise; the isNewRecord argument is replaced by that lookup. The required
        /// fields are written every time, so an updated row also takes the key order given and has
        /// IsDeleted reset to No.
        /// </summary>
        internal static bool AddEditCrossLink(string tblKey1, string tblKey2, string parentTable, string linkFieldName, bool isNewRecord, bool deleteRecord)
        {
            bool retVal = false;

            DataRow crossRow = null;
            string key1Text = gBase.EscapeQuotes(tblKey1);
            string key2Text = gBase.EscapeQuotes(tblKey2);
            // For keys A and B in table T this reads: Parent_Table = 'T' AND ((Record1_KeyID = 'A'
            // AND Record2_KeyID = 'B') OR (Record1_KeyID = 'B' AND Record2_KeyID = 'A')). Unlike
            // CrossLinksByKey it does not exclude deleted rows, so a soft-deleted link is found
            // and set back to IsDeleted = No.
            string filterText = "Parent_Table = '" + gBase.EscapeQuotes(parentTable) + "' AND ((Record1_KeyID = '" + key1Text + "' AND Record2_KeyID = '" + key2Text + "') OR (Record1_KeyID = '" + key2Text + "' AND Record2_KeyID = '" + key1Text + "'))";

            int tblCtr = 0;

            try
            {
                bool wasInitialized = false;

                if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysLinks) == true)
                {
                    if (deleteRecord == true)
                    {
                        // Delete this reference (not undelete, purge it)
                        string rowKey = gBase._oSysLinks.KeyIDByFilter(filterText);

                        if (rowKey.Length > 0)
                        {
                            retVal = gBase._oSysLinks.DeleteRecord(ref rowKey, false, true);

                            if (retVal == true)
                            {
                                // Remove reference to deleted link
                                if (gBase._oSysLinks._navTbl != null)
                                {
                                    // Walks backward and stops at the first row holding the
                                    // deleted key. DataRow.Delete removes an Added row outright
                                    // and only marks other rows, and walking from the end keeps
                                    // the lower indexes valid in both cases.
                                    for (tblCtr = gBase._oSysLinks._navTbl.Rows.Count - 1; tblCtr >= 0; tblCtr += -1)
                                    {
                                        if ((gBase._oSysLinks._navTbl.Rows[tblCtr][gBase._keyFld].ToString() ?? "") == (rowKey ?? ""))
                                        {
                                            gBase._oSysLinks._navTbl.Rows[tblCtr].Delete();
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // First, set IsNew to FALSE; then if no row found, set it to TRUE (to save one check if not working with new record)
                        isNewRecord = false;

                        // Prompts are off, so a missing link does not show a message before a new
                        // row is created.
                        crossRow = gBase._oSysLinks.ReadDataRowByFilter(filterText, false);

                        if (crossRow == null)
                        {
                            // A null lookup means no link exists in either order, so a new row is
                            // created and saved as new.
                            crossRow = gBase._oSysLinks.CreateNewRecord(true);
                            isNewRecord = true;
                        }

                        // Fields are written only when a row exists. SaveDataRow is called either
                        // way, and a result of zero or more counts as success.
                        if (crossRow != null)
                        {
                            // Re-assert Required Fields - IsNew will set newKeyID later
                            crossRow["Parent_Table"] = parentTable;
                            crossRow["Link_Field_Name"] = linkFieldName;
                            crossRow["Record1_KeyID"] = tblKey1;
                            crossRow["Record2_KeyID"] = tblKey2;
                            crossRow["IsDeleted"] = "No";
                        }

                        // Save the Record
                        retVal = gBase._oSysLinks.SaveDataRow(ref crossRow, isNewRecord, false) >= 0;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retVal = false;
            }

            return retVal;
        }

        internal static bool ImportSystemLinksByTable(string dataSourceConn, string tableName)
        {
            bool retVal = false;

            try
            {
                if (tableName.Length > 0)
                {
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

            return retVal;
        }

        /// <summary>
        /// Finds cross links whose keys no longer point at a live record and offers to purge them.
        /// It then recounts the link field on each parent that is still linked and zeroes that
        /// field on the other rows of the same table. All SQL is collected in arrays and run
        /// through gData.ExecuteUpdateQueryArray on the current connection. A summary reports
        /// removed links and updated parents; retVal is true when a purge ran or any update
        /// reported rows.
        /// </summary>
        internal static bool CleanupLinkOrphans(string tableToClean = "")
        {
            bool retVal = false;

            DataTable dTbl = null;

            var linkKeyList = default(ArrayList);
            var tblKeyList = default(ArrayList);

            var fieldNameList = default(ArrayList);

            var parKeyList = default(ArrayList);

            var parTblList = default(ArrayList);

            var parFldList = default(ArrayList);

            var parKeySetList = default(ArrayList);

            var setTblList = default(ArrayList);
            string[] sqlStmts = null;

            string filterText = "";
            string dataConn = mData.CurrentConnectionString;

            int orphanCtr = 0;
            int orphanHits = 0;
            int updtHits = 0;
            int fldCtr = 0;

            try
            {
                bool wasInitialized = false;

                if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysLinks) == true)
                {
                    // 1. Read all tables represented by Cross Links
                    if (tableToClean.Length > 0)
                    {
                        // An empty tableToClean leaves the filter empty, so every table that has
                        // links is checked.
                        filterText = "Parent_Table = '" + gBase.EscapeQuotes(tableToClean) + "'";
                    }

                    // The list holds the Parent_Table value of each link row; each non-empty entry
                    // is checked in the loop below.
                    var tmpList = gBase._oSysLinks.ReadFieldList("Parent_Table", filterText);

                    if (tmpList != null)
                    {
                        if (tmpList.Count > 0) // Cross Links found
                        {
                            // 2. Loop Through Each Table and read Valid Keys into Arry
                            linkKeyList = new ArrayList();

                            parTblList = new ArrayList();
                            parFldList = new ArrayList();
                            parKeyList = new ArrayList();

                            int tmCtr;

                            for (tmCtr = 0; tmCtr <= tmpList.Count - 1; tmCtr++)
                            {
                                string currTable = tmpList[tmCtr].ToString();

                                if (currTable.Length > 0)
                                {
                                    gWait.ShowProgressBar("Checking " + currTable + "...");

                                    // i. Collect valid Keys for this table
                                    tblKeyList = gBase.ReadFieldList(currTable, mData.FLD_KEYID, "IsDeleted = 'No'");

                                    if (tblKeyList == null)
                                    {
                                        tblKeyList = new ArrayList();
                                        // The empty placeholder keeps the list non-null and
                                        // non-empty. Links with an empty key are sent to the
                                        // orphan list before this list is searched, so the
                                        // placeholder matches nothing that is tested.
                                        tblKeyList.Add("");
                                    }
                                    else if (tblKeyList.Count == 0)
                                        tblKeyList.Add("");

                                    // ii. Read All Cross Link fields for the selected table
                                    dTbl = gBase._oSysLinks.ReadTableData(false, 0, "Parent_Table = '" + gBase.EscapeQuotes(currTable) + "'", "", false, false);

                                    if (dTbl != null)
                                    {
                                        for (fldCtr = 0; fldCtr <= dTbl.Rows.Count - 1; fldCtr++)
                                        {
                                            // iii. Validate Parents
                                            string linkKey = dTbl.Rows[fldCtr][mData.FLD_KEYID].ToString();
                                            string fldName = dTbl.Rows[fldCtr]["Link_Field_Name"].ToString();
                                            string key1 = dTbl.Rows[fldCtr]["Record1_KeyID"].ToString();
                                            string key2 = dTbl.Rows[fldCtr]["Record2_KeyID"].ToString();

                                            // A link with Record1 = A and Record2 = B stays valid
                                            // only if both A and B are live keys. If B was
                                            // deleted, or either side is empty, the link's own key
                                            // goes to linkKeyList.
                                            if (key1.Length > 0 & key2.Length > 0)
                                            {
                                                if (!(tblKeyList.Contains(key1) & tblKeyList.Contains(key2)))
                                                    // Parent key was NOT FOUND - Add to orphan list
                                                    linkKeyList.Add(linkKey);
                                                else
                                                {
                                                    // Each parent key is recorded once, with the table
                                                    // and link field of the first valid link that names
                                                    // it. parKeyList, parFldList and parTblList stay
                                                    // index-aligned because the three are always added
                                                    // together.
                                                    if (parKeyList.Contains(key1) == false)
                                                    {
                                                        parKeyList.Add(key1);
                                                        parFldList.Add(fldName);
                                                        parTblList.Add(currTable);
                                                    }

                                                    if (parKeyList.Contains(key2) == false)
                                                    {
                                                        parKeyList.Add(key2);
                                                        parFldList.Add(fldName);
                                                        parTblList.Add(currTable);
                                                    }
                                                }
                                            }
                                            else // Key1 or Key2 is empty
                                                linkKeyList.Add(linkKey);
                                        }
                                    }
                                }
                            }

                            // Reset before any prompt, so a declined purge reports zero removed
                            // links in the summary.
                            orphanHits = 0;
                            updtHits = 0;

                            gWait.ShowProgressBar("");

                            if (linkKeyList.Count > 0)
                            {
                                // 3. PROMPT USER for DELETION OF ORPHANS (SHOW Count)
                                string msgText = linkKeyList.Count.ToString();

                                if (MessageBox.Show("There are " + msgText + " CrossLink records with missing keys... either parent record may already been deleted. Do you want to delete these orphan records now?", "Delete Orphan Records?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // 4. Delete (Purge) Each orphaned Cross Link Key
                                    sqlStmts = new string[linkKeyList.Count - 1 + 1];

                                    // 4A. Assemble Array
                                    for (orphanCtr = 0; orphanCtr <= linkKeyList.Count - 1; orphanCtr++)
                                        sqlStmts[orphanCtr] = "DELETE FROM " + gBase._tblSysLinks + " WHERE KeyID = '" + gBase.EscapeQuotes(Conversions.ToString(linkKeyList[orphanCtr])) + "'";

                                    // 4B. Execute Update
                                    gWait.ShowProgressBar("Deleting Orphan records...");
                                    // The number reported by gData becomes orphanHits for the
                                    // summary message.
                                    orphanHits = gData.ExecuteUpdateQueryArray(dataConn, ref sqlStmts, false, false);

                                    sqlStmts = null;

                                    retVal = true;
                                }
                            }

                            gWait.ShowProgressBar("");

                            // 5. PROMPT USER to UPDATE Valid Parent Keys where counts might be off
                            if (parKeyList.Count > 0)
                            {
                                // When orphans existed, parents are updated without asking,
                                // whether or not the user agreed to the purge. The question
                                // appears only when there were no orphans, and answering No
                                // returns at once with retVal false and no summary.
                                if (linkKeyList.Count == 0)
                                {
                                    // Let user know that children were not deleted.
                                    if (MessageBox.Show("There are " + parKeyList.Count.ToString() + " parent records that may or may not have accurate link counts.  Do you want to update them?", "Update Parent Records?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                        return retVal; // No orphans, and don't want to update valid ones
                                }

                                fieldNameList = new ArrayList();
                                setTblList = new ArrayList();
                                parKeySetList = new ArrayList();

                                // One recount statement per distinct parent key, in the same order
                                // as parKeyList.
                                sqlStmts = new string[parKeyList.Count - 1 + 1];

                                // 5A. Assemble Array
                                for (int prntCtr = 0; prntCtr <= parKeyList.Count - 1; prntCtr++)
                                {
                                    // The key is escaped once and used both in the per-table key
                                    // set and in the UPDATE text.
                                    string parKey = gBase.EscapeQuotes(parKeyList[prntCtr].ToString());
                                    string tblName = parTblList[prntCtr].ToString();
                                    // Each statement sets the parent's link field to the number of
                                    // non-deleted links naming it on either side, for example
                                    // UPDATE T SET F = (SELECT COUNT(KeyID) FROM System_Links
                                    // WHERE Parent_Table = 'T' AND (Record1_KeyID = 'A' OR
                                    // Record2_KeyID = 'A') AND IsDeleted = 'No') WHERE KeyID =
                                    // 'A'.
                                    string fldName = parFldList[prntCtr].ToString();

                                    // i. Add fields to set lists...
                                    if (setTblList.Contains(tblName) == false)
                                    {
                                        // setTblList, fieldNameList and parKeySetList are
                                        // index-aligned, with one entry per table: its link field
                                        // and a comma-separated list of quoted parent keys such as
                                        // 'A', 'B'. The field name kept is the first one seen for
                                        // that table.
                                        setTblList.Add(tblName);
                                        fieldNameList.Add(fldName);
                                        parKeySetList.Add("'" + parKey + "'");
                                    }
                                    else
                                    {
                                        // The table's entry is found by searching back from the
                                        // end, and its key set is extended in place.
                                        for (int idx = setTblList.Count - 1; idx >= 0; idx += -1)
                                        {
                                            if ((setTblList[idx].ToString() ?? "") == (tblName ?? ""))
                                            {
                                                string keyList = parKeySetList[idx].ToString();

                                                // A key is appended only when its text is not
                                                // already in the joined list.
                                                if (keyList.Contains(parKey) == false)
                                                    keyList += ", '" + parKey + "'";

                                                parKeySetList[idx] = keyList;
                                                break;
                                            }
                                        }
                                    }

                                    // ii. Build statement for updating the sets
                                    sqlStmts[prntCtr] = "UPDATE " + tblName + " SET " + fldName + " = (SELECT COUNT(KeyID) FROM " + gBase._tblSysLinks + " WHERE Parent_Table = '" + gBase.EscapeQuotes(tblName) + "' AND ( Record1_KeyID = '" + parKey + "' OR Record2_KeyID = '" + parKey + "' ) AND IsDeleted = 'No')  WHERE KeyID = '" + parKey + "'";
                                }

                                // 5B. EXECUTE CHGS
                                gWait.ShowProgressBar("Updating Parent records...");
                                // updtHits counts rows touched by the recount statements, and
                                // retVal follows it.
                                updtHits = gData.ExecuteUpdateQueryArray(dataConn, ref sqlStmts, false, false);
                                sqlStmts = null;
                                retVal = updtHits > 0;

                                // Now update the values that do NOT have any counts
                                if (setTblList.Count > 0)
                                {
                                    // Second pass, one statement per table: every row whose key is
                                    // not among that table's linked parents gets its link field
                                    // set to 0, for example UPDATE T SET F = 0 WHERE KeyID NOT IN
                                    // ('A', 'B').
                                    sqlStmts = new string[setTblList.Count - 1 + 1];

                                    // 6A. Assemble Update Statements
                                    for (int updCtr = 0; updCtr <= setTblList.Count - 1; updCtr++)
                                    {
                                        string updFld = setTblList[updCtr].ToString();
                                        string updVal = fieldNameList[updCtr].ToString();
                                        string keySet = parKeySetList[updCtr].ToString();

                                        if (keySet.Length > 0)
                                            sqlStmts[updCtr] = "UPDATE " + updFld + " SET " + updVal + " = 0 WHERE KeyID NOT IN (" + keySet + ")";
                                    }

                                    // 6B. Execute Updates
                                    gWait.ShowProgressBar("Updating Unlinked Parent records...");
                                    // Rows zeroed here are added to updtHits and also make retVal
                                    // true.
                                    int unlinkedHits = gData.ExecuteUpdateQueryArray(dataConn, ref sqlStmts, false, false);
                                    if (unlinkedHits > 0)
                                    {
                                        updtHits += unlinkedHits;
                                        retVal = true;
                                    }

                                    sqlStmts = null;
                                }
                            }
                        }
                        else
                        {
                            // No links at all: this message replaces the summary, and retVal stays
                            // false.
                            MessageBox.Show("There are no Cross Links in this database.", "No Data Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return retVal;
                        }

                        gWait.ShowProgressBar("");
                        string displayText = "";

                        // Summary text: 0 gives "No Links were removed", 1 gives "One Link was
                        // removed", and any other count is formatted without decimals, for example
                        // "12 Links were removed". A clause about updated parents is added when
                        // updtHits is non-zero.
                        switch (orphanHits)
                        {
                            case 0:
                                {
                                    displayText = "No Links were removed";
                                    break;
                                }

                            case 1:
                                {
                                    displayText = "One Link was removed";
                                    break;
                                }

                            default:
                                {
                                    displayText = Strings.FormatNumber(orphanHits, 0) + " Links were removed";
                                    break;
                                }
                        }

                        if (updtHits != 0)
                        {
                            if (updtHits == 1)
                                displayText = displayText + "; One parent record was updated.";
                            else
                                displayText = displayText + "; " + Strings.FormatNumber(updtHits, 0) + " parent records were updated";
                        }

                        // The closing period is added once after both parts, so the single-update
                        // text ends up with two periods while the plural text gets one.
                        displayText = displayText + ".";

                        MessageBox.Show(displayText, "Orphans Cleared", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retVal = false;
            }
            finally
            {
                // Runs on every exit, including the early returns, so the progress display is
                // always cleared.
                gWait.ShowProgressBar("");
                dTbl = null;
                linkKeyList = null;
                tblKeyList = null;
                fieldNameList = null;
                parKeyList = null;
                parTblList = null;
                parFldList = null;
                parKeySetList = null;
                setTblList = null;
                sqlStmts = null;
            }

            return retVal;
        }
        #endregion

        #region SYSTEM_NOTES
        /// <summary>
        /// Reads the note stored under keyID and returns its Note_Message. SaveSystemNote uses the
        /// parent record's key as the note's key. Returns "" when the note is missing, the key is
        /// empty, or an error occurs.
        /// </summary>
        internal static string SystemNoteByKey(string keyID)
        {
            string retVal = "";

            try
            {
                bool wasInitialized = false;

                if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysNotes) == true)
                {
                    if (keyID.Length > 0)
                    {
                        // Called with empty navigator and filter values, so the lookup is by key
                        // alone.
                        DataRow noteRow = gBase._oSysNotes.ReadDataRow(keyID, "", "", false);

                        if (noteRow != null)
                            retVal = noteRow["Note_Message"].ToString();

                        noteRow = null;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retVal = "";
            }

            return retVal;
        }

        /// <summary>
        /// Upserts the note for keyID. It reads the row and creates one only when none exists and
        /// the message is non-empty, then writes the key, IsDeleted = No, the parent table and the
        /// message, and saves. An existing row is edited between BeginEdit and EndEdit; a new row
        /// is not. With no row and an empty message nothing is saved.
        /// </summary>
        internal static void SaveSystemNote(string keyID, string parentTableName, string noteMessage)
        {
            try
            {
                bool wasInitialized = false;

                if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysNotes) == true)
                {
                    if (keyID.Length > 0)
                    {
                        bool isNewRow = false;
                        DataRow noteRow = gBase._oSysNotes.ReadDataRow(keyID);

                        // An empty message with no existing row leaves noteRow null, so the save
                        // below is skipped.
                        if (noteRow == null & noteMessage.Length > 0)
                        {
                            noteRow = gBase._oSysNotes.CreateNewRecord(true);
                            isNewRow = true;
                        }

                        if (noteRow != null)
                        {
                            if (isNewRow == false)
                                noteRow.BeginEdit();

                            noteRow[mData.FLD_KEYID] = keyID;
                            // IsDeleted is reset on every save, so saving over a soft-deleted note
                            // brings it back.
                            noteRow["IsDeleted"] = "No";
                            noteRow["Parent_Table_Name"] = parentTableName;
                            noteRow["Note_Message"] = noteMessage;

                            if (isNewRow == false)
                                noteRow.EndEdit();

                            gBase._oSysNotes.SaveDataRow(ref noteRow, isNewRow, false);
                            noteRow = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Lists every non-deleted note of one parent table in a text viewer. The query pulls the
        /// parent's &lt;table&gt;_ID column through a subquery matched on KeyID, so the parent
        /// table must have a column named that way, such as Projects_ID for table Projects.
        /// </summary>
        internal static void ViewSystemNotes(string parentTableName)
        {
            string selectQry = "";
            DataTable dTbl = null;
            // The ID column name is built from the table name: Site_Visits gives Site_Visits_ID.
            string parentIDField = parentTableName + "_ID";
            string dataConn = mData.CurrentConnectionString;

            try
            {
                bool wasInitialized = false;

                if ((gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysNotes) == true) && (parentTableName.Length > 0))
                {
                    // Need this to include the Alias of Parent Table
                    // Parent ID Field = ProjectID or CompanyID or similar
                    selectQry = "SELECT KeyID, Parent_Table_Name, Note_Message, ( SELECT " + parentIDField + " FROM " + parentTableName + " WHERE " + gBase._tblSysNotes + ".KeyID = " + parentTableName + ".KeyID) AS " + parentIDField + " FROM " + gBase._tblSysNotes + " WHERE " + gBase._tblSysNotes + ".Parent_Table_Name = '" + gBase.EscapeQuotes(parentTableName) + "' AND " + gBase._tblSysNotes + ".IsDeleted = 'No'";

                    // Runs on the current connection captured at the start of the method.
                    dTbl = gData.ReadDataTable(dataConn, selectQry, "", gBase._tblSysNotes, "", "", "", "", "", 0, false);

                    if (dTbl == null)
                        return;

                    if (dTbl.Rows.Count > 0)
                    {
                        // Underscores in the table name become spaces in the title: Site_Visits
                        // gives "Site Visits Sticky Notes".
                        string titleText = parentTableName.Replace("_", " ") + " Sticky Notes";

                        // Convert to String for Printing
                        string displayFields = parentIDField + "|Note_Message";
                        // One type per displayed field; both fields are shown as text.
                        string displayFieldTypes = "VARCHAR|VARCHAR";
                        string dispDelim = "|";

                        // Show the printed Text using Text viewer
                        string dataText = gText.ConvertDataToText(ref dTbl, displayFields, displayFieldTypes, dispDelim, 9f, 0, titleText);

                        if (dataText.Length > 0)
                        {
                            // Courier New is a fixed-pitch font, used at the same 9-point size
                            // passed to ConvertDataToText.
                            var fnt = new Font("Courier New", 9f, FontStyle.Regular);

                            gDialogs.ShowTextEditor(dataText, true, fnt, 0, titleText, false, false);
                        }
                    }
                    else
                        MessageBox.Show("No notes to display.", "No Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                dTbl = null;
            }
        }

        /// <summary>
        /// Deletes each non-empty key in idList through the Notes object with prompting off and
        /// counts only the deletes that report success. An exception stops the loop, and the count
        /// reached so far is returned.
        /// </summary>
        internal static int DeleteNotesByKeys(ArrayList idList, bool doHardDelete)
        {
            int numRecs = 0;

            try
            {
                bool wasInitialized = false;

                if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysNotes) == true)
                {
                    foreach (object idItem in idList)
                    {
                        string recordKeyID = Conversions.ToString(idItem);
                        if ((recordKeyID.Length > 0) && gBase._oSysNotes.DeleteRecord(ref recordKeyID, false, doHardDelete))
                            numRecs = numRecs + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

            return numRecs;
        }

        /// <summary>
        /// Shows the note for parentKeyID in the shared sticky-note dialog. With openIfNotShowing,
        /// the dialog is created when it is missing or disposed; without it, nothing happens unless
        /// a live dialog already exists.
        /// </summary>
        internal static void ShowSystemNote(ref Form parentForm, string parentKeyID, string tableName, bool allowEdit, bool openIfNotShowing = false)
        {
            try
            {
                bool wasInitialized = false;

                if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysNotes) == true)
                {
                    // Don't open if form is not already open
                    if (openIfNotShowing == true)
                    {
                        if (gBase._dlgNotes == null)
                            gBase._dlgNotes = new dlgStickyNote();
                        else if (gBase._dlgNotes.IsDisposed == true)
                            gBase._dlgNotes = new dlgStickyNote();
                    }
                    else if (gBase._dlgNotes == null || gBase._dlgNotes.IsDisposed == true)
                        return;

                    if (gBase._dlgNotes != null)
                    {
                        // The note text is read fresh for each call, so the dialog always shows
                        // what is stored for this key.
                        string noteMessage = gBase.SystemNoteByKey(parentKeyID);

                        // ShowStickyNote takes a ref Control, so the form goes through a Control
                        // local and is cast back afterward. If something other than a Form comes
                        // back, the cast throws and the exception is logged.
                        Control obj = parentForm;
                        gBase._dlgNotes.ShowStickyNote(ref obj, parentKeyID, noteMessage, tableName, allowEdit);
                        parentForm = (Form)obj;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private static dlgStickyNote __dlgNotes;

        /// <summary>
        /// The setter detaches the three handlers from the old dialog and attaches them to the new
        /// one, so a replaced or cleared dialog no longer raises save, view-all or close into this
        /// class. Removal works even though new delegates are built each time, because delegates
        /// for the same static method compare equal. Synchronized on a static member locks on the
        /// type, so two threads cannot swap the dialog at the same time.
        /// </summary>
        private static dlgStickyNote _dlgNotes
        {
            get
            {
                return __dlgNotes;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventLambda = new dlgStickyNote._StickyNoteSaveEventHandler(_dlgNotes__StickyNoteSave);
                var eventLambda1 = new dlgStickyNote._StickyNotesViewAllEventHandler(_dlgNotes__StickyNotesViewAll);
                var eventLambda2 = new dlgStickyNote._StickyNotesCloseEventHandler(_dlgNotes__StickyNotesClose);

                if (__dlgNotes != null)
                {
                    __dlgNotes._StickyNoteSave -= eventLambda;
                    __dlgNotes._StickyNotesViewAll -= eventLambda1;
                    __dlgNotes._StickyNotesClose -= eventLambda2;
                }

                __dlgNotes = value;

                if (__dlgNotes != null)
                {
                    __dlgNotes._StickyNoteSave += eventLambda;
                    __dlgNotes._StickyNotesViewAll += eventLambda1;
                    __dlgNotes._StickyNotesClose += eventLambda2;
                }
            }
        }

        /// <summary>
        /// The dialog supplies key, message and table, while SaveSystemNote takes key, table and
        /// message, so the arguments are reordered here.
        /// </summary>
        private static void _dlgNotes__StickyNoteSave(string parentKeyID, string noteMessage, string tableName)
        {
            gBase.SaveSystemNote(parentKeyID, tableName, noteMessage);
        }

        /// <summary>
        /// View-all from the dialog lists every note for the table through ViewSystemNotes.
        /// </summary>
        private static void _dlgNotes__StickyNotesViewAll(string tableName)
        {
            gBase.ViewSystemNotes(tableName);
        }

        /// <summary>
        /// Closing the dialog also closes the Notes table object.
        /// </summary>
        private static void _dlgNotes__StickyNotesClose()
        {
            gBase.CloseSystemNotes();
        }

        /// <summary>
        /// Closes the dialog and clears it through the setter, which unhooks its events, then
        /// closes the Notes object if it initializes. Exceptions are caught and ignored here,
        /// without logging.
        /// </summary>
        internal static void CloseSystemNotes()
        {
            bool wasInitialized = false;

            try
            {
                if (gBase._dlgNotes != null)
                {
                    gBase._dlgNotes.Close();
                    // Setting the property to null runs the setter, which removes the handlers
                    // from the closed dialog.
                    gBase._dlgNotes = null;
                }

                // IsObjectInitialized creates the Notes object when it is missing, so this call
                // may create the object only to close it again.
                if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysNotes) == true)
                    gBase.CloseAppObject(gBase._tblSysNotes);
            }
            catch
            {
            }
        }
        #endregion

        #region BACKUPS
        internal static void ShowMetadataBackupDialog()
        {
            gData.ShowMetadataBackupDialog();
        }

        /// <summary>
        /// Lets the user create or pick a database. Before creating, the current connection is
        /// saved in _lastConnBeforeCreate. An existing database must pass ValidateIsAppDatabase;
        /// the chosen database then becomes current and RestartApplication runs with the same
        /// new-database flag. Returns the database path, or "" when the user cancels, the database
        /// is rejected, or an error occurs.
        /// </summary>
        internal static string CreateOrOpenDatabase(bool isNewDatabase, bool showMessages = false)
        {
            string retDB = "";
            string connString = "";
            string usersDB = "";

            try
            {
                if (isNewDatabase == true)
                    gBase._lastConnBeforeCreate = mData.CurrentConnectionString;

                usersDB = mData.CreateOrOpenDatabaseByUser(ref connString, isNewDatabase, showMessages);
                // Both the path and the connection string must be non-empty; either one empty
                // means the user backed out.
                if ((usersDB.Length > 0) & (connString.Length > 0))
                {
                    if (isNewDatabase == true || mData.ValidateIsAppDatabase(connString, showMessages))
                    {
                        mData.CurrentDatabase = usersDB;
                        gBase.RestartApplication(isNewDatabase);
                        retDB = usersDB;
                    }
                }
            }
            catch (Exception ex)
            {
                retDB = "";
                gLogs.WriteToLog(ref ex);
            }

            return retDB;
        }

        /// <summary>
        /// Asks for a folder and backs up the current database there. On a non-zero result, the
        /// database name saved before the backup is made current again and the application
        /// restarts, which closes and reopens the objects. An empty folder choice does nothing.
        /// </summary>
        internal static void BackupDatabase()
        {
            string oldConn = mData.CurrentDatabase;

            string targetFolder = gDialogs.ShowOpenFolder("Choose A Backup Folder");

            try
            {
                if ((targetFolder.Length > 0) && (mData.BackupDatabase(targetFolder) != 0L))
                {
                    mData.CurrentDatabase = oldConn;
                    gBase.RestartApplication(false);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Restores from a chosen backup folder. When records were transferred and a database name
        /// came back, the user chooses between the restored database and the previous one; then
        /// every object is closed and the application restarts on the chosen database. Nothing
        /// happens when the folder choice is empty or no records were restored.
        /// </summary>
        internal static void RestoreDatabase()
        {
            string oldConn = mData.CurrentDatabase;

            string backupDBFolder = gDialogs.ShowOpenFolder("Choose The Backup Folder To Restore");
            string restoredDB = "";

            long numRecords = 0L;

            try
            {
                if (backupDBFolder.Length <= 0)
                    return;

                numRecords = mData.RestoreDatabase(ref restoredDB, backupDBFolder, true);
                if (numRecords > 0L & restoredDB.Length > 0)
                {
                    if (MessageBox.Show("The database has been successfully restored as '" + restoredDB + "' (" + numRecords.ToString() + " records transferred). Do you want to connect to it now?", "Open Restored Database?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        mData.CurrentDatabase = restoredDB;
                    else
                        // User said 'NO', restore old connection
                        mData.CurrentDatabase = oldConn;

                    gBase.CloseAllAppObjects();
                    gBase.RestartApplication(false);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        // This takes a NON-TEMPLATE Database (newly converted or restored) and resets the System Settings
        internal static bool ConvertDatabase()
        {
            // Lets the user tick tables, with all of them ticked at the start, then replicates
            // them from the current database into a new one and offers to switch to it. After a
            // successful replication the application restarts on whichever database the user
            // keeps. Nothing happens if no table is ticked or the user does not confirm.
            bool retVal = false;
            string oldConn = mData.CurrentDatabase;
            string newDB = "";

            ArrayList allTables = null;

            ArrayList tblsToUpdate = null;

            string tblList = gBase.AppAllTables();
            string[] tblValues = tblList.Split('|');
            long numRecords = 0L;

            try
            {
                if (tblValues != null)
                {
                    // The same pipe list becomes both the items and the preselected entries, so
                    // every table starts ticked.
                    allTables = gText.StringToArrayList(tblList, "|");
                    tblsToUpdate = gDialogs.ShowCheckListBox(tblValues, allTables, "Choose Which Tables To Include", false, false, false);
                }

                if ((tblsToUpdate != null) && (tblsToUpdate.Count > 0))
                {
                    if (MessageBox.Show("Do you want to continue with this conversion?", "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The ticked items become the table array handed to ReplicateDatabases.
                        tblValues = gText.ArrayListToStringArray(ref tblsToUpdate);

                        numRecords = mData.ReplicateDatabases(ref oldConn, ref newDB, true, "", true, tblValues, mData.CurrentConnectionString, "", true, false);
                        if (numRecords > 0L & newDB.Length > 0)
                        {
                            if (MessageBox.Show("The database has been successfully converted as '" + newDB + "' (" + numRecords.ToString() + " records transferred). Do you want to connect to it now?", "Open Converted Database?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                mData.CurrentDatabase = newDB;
                            else
                                // User said 'NO', restore old connection
                                mData.CurrentDatabase = oldConn;

                            gBase.CloseAllAppObjects();
                            gBase.RestartApplication(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                tblValues = null;
            }

            return retVal;
        }
        #endregion

        #region MAINTENANCE
        /// <summary>
        /// Runs one UPDATE that sets navFldName to newNavValue on rows where keyFldName equals
        /// keyValue, with whereClause ANDed in (by default, rows that are not deleted). An empty
        /// newNavValue is allowed and blanks the field, but the table name and key must be
        /// non-empty. The update count goes to the error log and is shown only when showResults is
        /// set. Returns the count, 0 when skipped, or -1 on exception.
        /// </summary>
        internal static int UpdateNavValuesByKey(string tableToUpdate, string keyFldName, string navFldName, string keyValue, string newNavValue, bool showResults = false, string whereClause = "IsDeleted = 'No'")
        {
            int numUpdated = 0;

            string connString = mData.CurrentConnectionString;
            string stmt = "";

            try
            {
                if ((tableToUpdate.Length > 0) & (keyValue.Length > 0)) // allow to blank out fields
                {
                    newNavValue = newNavValue.Replace("'", "''");

                    // For example, table T, key field K, navigator field N, key 'k' and value x
                    // give UPDATE T SET N = 'x' WHERE K = 'k' AND (IsDeleted = 'No'); an empty
                    // whereClause drops the AND part.
                    stmt = "UPDATE " + tableToUpdate + " SET " + navFldName + " = '" + newNavValue + "' WHERE " + keyFldName + " = '" + gBase.EscapeQuotes(keyValue) + "'";

                    if (whereClause.Length > 0)
                        stmt += " AND (" + whereClause + ")";

                    numUpdated = gData.ExecuteUpdateQuery(connString, stmt, showMessage: false);

                    string errText = "";
                    string labelText = tableToUpdate.Replace("_", " ");

                    errText = Strings.FormatNumber(numUpdated, 0) + " records were updated.";
                    gLogs.WriteErrorLog(errText, "", showResults);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                numUpdated = -1;
            }

            return numUpdated;
        }
        #endregion

        #region DOC_WRITER
        /// <summary>
        /// The RTF text goes by reference, so the Documents object can replace it with the
        /// document's content.
        /// </summary>
        internal static void DocWriterUpdateRTFFromDoc(ref string rtfData, string documentKeyID)
        {
            bool wasInitialized = false;

            if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysDocs) == true)
                gBase._oSysDocs.UpdateRTFFromWriter(ref rtfData, documentKeyID);
        }
        #endregion
        #endregion
        #endregion

        #region PRINTING_PLUGINS
        /// <summary>
        /// Shows the print options dialog for the current row and dispatches on the option code it
        /// returns, unpacking passedArr by position for each option. The dialog fills passedArr,
        /// and each case does nothing when it comes back null. Every case reads the key from dRow,
        /// so a null dRow ends in a logged exception.
        /// </summary>
        internal static void PrintReports(ref DataRow dRow, string tableName, string fldNames, string fldTypes, string fldFmts, string labelTemplate, string currentFilter, string currentSortOrder)
        {
            var printDlg = new dlgPrint();
            object[] passedArr = null;

            // Default margins and orientation. The chart option passes these defaults to
            // RunPrintOption; calendar and text reports replace them with the dialog's values.
            string marginList = "50|50|50|50";
            int pgOrient = 0;

            try
            {
                // The dialog fills passedArr by reference, and the option code it returns chooses
                // the case below.
                int printOption = printDlg.ShowPrintOptions(ref dRow, ref passedArr, tableName, fldNames, fldTypes, fldFmts, labelTemplate);

                switch (printOption)
                {
                    // passedArr holds [0] the single-record report list, [1] the full report list,
                    // [2] the preview flag and [3] the send-to-mailbox flag. A missing list stays
                    // empty.
                    case gBase.PRINT_REPORTS:
                        {
                            // ALL RECORDS
                            if (passedArr != null)
                            {
                                ArrayList fullReportList = new ArrayList();
                                ArrayList sngReportList = new ArrayList();
                                if (passedArr[0] != null)
                                    sngReportList = (ArrayList)passedArr[0];
                                if (passedArr[1] != null)
                                    fullReportList = (ArrayList)passedArr[1];
                                bool showPreview = Conversions.ToBoolean(passedArr[2]);
                                bool sendToMailbox = Conversions.ToBoolean(passedArr[3]);
                                gBase.RunReports(sngReportList, fullReportList, dRow[gBase._keyFld].ToString(), tableName, showPreview, false, "", sendToMailbox);
                            }
                            break;
                        }

                    case gBase.PRINT_CHART:
                        {
                            if (passedArr != null)
                            {
                                // [0] is the chart's option string, passed to RunPrintOption as
                                // optionInfo; margins and orientation keep their defaults.
                                string chartKeyID = passedArr[0].ToString();
                                gBase.RunPrintOption(tableName, dRow[gBase._keyFld].ToString(), printOption, marginList, pgOrient, chartKeyID); // this form being printed (individual row) Or All
                            }

                            break;
                        }

                    case gBase.PRINT_CALENDAR:
                        {
                            if (passedArr != null)
                            {
                                // [0] margins, [1] orientation, [2] the calendar's option string.
                                marginList = passedArr[0].ToString();
                                pgOrient = Conversions.ToInteger(passedArr[1]);
                                string calendarKeyID = passedArr[2].ToString();
                                gBase.RunPrintOption(tableName, dRow[gBase._keyFld].ToString(), printOption, marginList, pgOrient, calendarKeyID); // this form being printed (individual row) Or All
                            }

                            break;
                        }

                    case gBase.PRINT_LABELS:
                        {
                            if (passedArr != null)
                            {
                                DataTable lblTbl = null;
                                string lblKeyID = dRow[mData.FLD_KEYID].ToString();

                                bool allRecords = true;
                                string labelColor = "";
                                int labelFontColor = 0;
                                string labelTypeface = "Mailing";
                                int lblCountPerRow = 1;
                                var lblFont = default(Font);
                                int lblColors = Color.Black.ToArgb();
                                bool printBarCode = false;
                                bool selectedRecordOnly = false;
                                // Ten values by position: margins, all-records flag, label color,
                                // font color, typeface, labels per row, font, colors, barcode flag
                                // and selected-record-only flag.
                                marginList = passedArr[0].ToString();
                                allRecords = Conversions.ToBoolean(passedArr[1]);
                                labelColor = passedArr[2].ToString();
                                labelFontColor = Conversions.ToInteger(passedArr[3]);
                                labelTypeface = passedArr[4].ToString();
                                lblCountPerRow = Conversions.ToInteger(passedArr[5]);
                                lblFont = (Font)passedArr[6];
                                lblColors = Conversions.ToInteger(passedArr[7]);
                                printBarCode = Conversions.ToBoolean(passedArr[8]);
                                selectedRecordOnly = Conversions.ToBoolean(passedArr[9]);

                                // When the whole table is printed it is read again with the
                                // current filter and sort; for the selected record only, a copy of
                                // the table holding dRow is passed instead.
                                if (selectedRecordOnly == false)
                                    lblTbl = gBase.ReadTableData(tableName, false, 0, currentFilter, currentSortOrder, true, false);
                                else
                                    lblTbl = dRow.Table.Copy();

                                gPrintLabels.RunLabelPrinter(ref lblTbl, ref dRow, tableName, labelTypeface, labelColor, lblFont, lblColors, lblCountPerRow, selectedRecordOnly, printBarCode, labelFontColor, allRecords, fldNames, fldTypes, false);
                                lblTbl = null;
                            }

                            break;
                        }

                    case gBase.PRINT_TEXTREPORT_RECORD:
                    case gBase.PRINT_TEXTREPORT_All:
                        {
                            if (passedArr != null)
                            {
                                // [0] margins, [1] orientation. The option code itself tells
                                // RunPrintOption whether to print one record or all of them.
                                marginList = passedArr[0].ToString();
                                pgOrient = Conversions.ToInteger(passedArr[1]);
                                gBase.RunPrintOption(tableName, dRow[gBase._keyFld].ToString(), printOption, marginList, pgOrient); // this form being printed (individual row) Or All
                            }

                            break;
                        }

                    case gBase.PRINT_DOCUMENT:
                        {
                            if (passedArr != null)
                            {
                                // [0] document name, [1] preview, [2] key-only, [3] all records.
                                // Key-only limits printing to this row's key; all-records clears
                                // both the key and the filter and overrides key-only.
                                string docName = passedArr[0].ToString();
                                bool showPreview = Conversions.ToBoolean(passedArr[1]);
                                string chartKeyID = "";
                                bool keyOnly = Conversions.ToBoolean(passedArr[2]);
                                bool allRecords = Conversions.ToBoolean(passedArr[3]);
                                if (keyOnly == true)
                                    chartKeyID = dRow[gBase._keyFld].ToString();
                                string currentDataFilter = currentFilter;
                                if (allRecords == true)
                                {
                                    currentDataFilter = "";
                                    chartKeyID = "";
                                }

                                gBase.SysDocsPrintRTFDocument(docName, showPreview, chartKeyID, currentDataFilter, tableName);
                            }

                            break;
                        }
                }

                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                passedArr = null;
            }
        }

        /// <summary>
        /// Reads the table's design info, then prints a chart, a calendar or a plain text report
        /// from freshly read table data. For the four codes below, filter validation is turned off
        /// before DesignInfoByTable, which may change it by reference. An empty display list from
        /// the design info ends the method with nothing printed.
        /// </summary>
        internal static void RunPrintOption(string tableName, string currentKeyID, int printOption, string printMargins, int pgOrientation, string optionInfo = "")
        {
            DataTable dataTbl = null;

            string fieldDisplayList = "";
            string fieldList = "";
            string fieldFormats = "";
            string fieldTypes = "";
            string rptTitle = "";
            string filterText = "";
            string sortValue = "";
            bool validateFilters = true;
            string printDocFile = "";

            try
            {
                switch (printOption)
                {
                    case PRINT_CHART:
                    case PRINT_CALENDAR:
                    case PRINT_TEXTREPORT_RECORD:
                    case PRINT_TEXTREPORT_All:
                        {
                            validateFilters = false;
                            break;
                        }
                }

                // The filter and sort text may come back with an error, in that case nothing happens as there is nothing to print...
                mData.DesignInfoByTable(ref fieldDisplayList, ref fieldList, ref fieldFormats, ref fieldTypes, ref filterText, ref sortValue, ref validateFilters, tableName, true);

                // An empty display list means no design was found, and nothing is printed.
                if (fieldDisplayList.Length <= 0)
                    return;

                switch (printOption)
                {
                    case PRINT_CHART:
                        {
                            if (optionInfo.Length > 0)
                            {
                                // optionInfo is '#'-separated and needs at least 15 parts: parts
                                // 0–7 are text settings and parts 8–14 are flags, where only "1"
                                // counts as true. With fewer parts the chart is skipped.
                                var parms = optionInfo.Split('#');
                                if (parms.Length >= 15)
                                {
                                    string seriesField = parms[0].Trim();
                                    string labelField = parms[1].Trim();
                                    string chartType = parms[2].Trim();
                                    string groupByField = parms[3].Trim();
                                    string timePeriod = parms[4].Trim();
                                    string valField = parms[5].Trim();
                                    string calculation = parms[6].Trim();
                                    string calcVariance = parms[7].Trim();
                                    bool showDataLabels = Operators.CompareString(parms[8], "1", false) == 0;
                                    bool showAllValues = Operators.CompareString(parms[9], "1", false) == 0;
                                    bool showTotals = Operators.CompareString(parms[10], "1", false) == 0;
                                    bool print3D = Operators.CompareString(parms[11], "1", false) == 0;
                                    bool colorBoxes = Operators.CompareString(parms[12], "1", false) == 0;
                                    bool extraOption = Operators.CompareString(parms[13], "1", false) == 0;
                                    bool printTableData = Operators.CompareString(parms[14], "1", false) == 0;

                                    // When a variance calculation is set and table data is printed
                                    // too, a '*' is added to the variance text before it goes to
                                    // ShowChart, so "Prior" is passed as "Prior*".
                                    if ((calcVariance.Length > 0) && printTableData == true)
                                        calcVariance += "*";

                                    // The chart reads with the design's filter and sort, and
                                    // without the user filter or messages.
                                    dataTbl = gBase.ReadTableData(tableName, false, 0, filterText, sortValue, false, false);

                                    if (dataTbl != null)
                                        gCharts.ShowChart(ref dataTbl, labelField, chartType, calcVariance, showAllValues, seriesField, Conversions.ToInteger(timePeriod), groupByField, showDataLabels, print3D, colorBoxes, extraOption, valField, "", calculation, showTotals, "");
                                }
                            }
                            break;
                        }

                    case PRINT_CALENDAR:
                        {
                            if (optionInfo.Length > 0)
                            {
                                var parms = optionInfo.Split('#');
                                // A calendar needs exactly seven '#' parts: from field, label
                                // field, heading font, label font, weekday list and two colors.
                                // Empty font parts keep Arial 12 bold and Arial 9.
                                if (parms.Length == 7)
                                {
                                    string fromField = parms[0].Trim();
                                    string labelField = parms[1].Trim();
                                    var headingFnt = new Font("Arial", 12f, FontStyle.Bold);
                                    string fontVal = parms[2].Trim();
                                    if (fontVal.Length > 0)
                                        headingFnt = gText.ConvertTextToFont(fontVal);

                                    var labelFnt = new Font("Arial", 9f, FontStyle.Regular);
                                    fontVal = parms[3].Trim();
                                    if (fontVal.Length > 0)
                                        labelFnt = gText.ConvertTextToFont(fontVal);

                                    string weekdayList = parms[4].Trim();
                                    string thisWeekColor = parms[5].Trim();
                                    string thisDayColor = parms[6].Trim();

                                    // A null table and an empty table get different messages
                                    // below, so the user can tell a query error from a query that
                                    // found nothing.
                                    dataTbl = gBase.ReadTableData(tableName, false, 0, filterText, sortValue, false, false);
                                    if (dataTbl != null)
                                    {
                                        if (dataTbl.Rows.Count > 0)
                                            gPrintCalendar.PrintCalendar(ref dataTbl, fromField, labelField, headingFnt, labelFnt, weekdayList, thisWeekColor, thisDayColor, pgOrientation, printMargins);
                                        else
                                            MessageBox.Show("No data was found based on the query for this Report.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                        MessageBox.Show("Either no data was found based on the query for this Report or an error occurred (check the query to ensure that it's correct).", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }

                            break;
                        }

                    case PRINT_TEXTREPORT_RECORD:
                    case PRINT_TEXTREPORT_All:
                        {
                            // The single-record code replaces the design filter with a key filter,
                            // so only the current record prints. The all-records code keeps the
                            // design filter.
                            if (printOption == gBase.PRINT_TEXTREPORT_RECORD)
                                filterText = mData.FLD_KEYID + " = '" + gBase.EscapeQuotes(currentKeyID) + "'";

                            dataTbl = gBase.ReadTableData(tableName, false, 0, filterText, sortValue, false, false);

                            // Underscores become spaces in the default title, so Work_Orders gives
                            // "Work Orders Information"; a non-empty optionInfo replaces it.
                            rptTitle = tableName.Replace("_", " ") + " Information";

                            if (optionInfo.Length > 0)
                                rptTitle = optionInfo;

                            if (dataTbl != null)
                                gPrintText.PrintSimpleTextReport(ref dataTbl, tableName, printDocFile, fieldDisplayList, fieldList, fieldTypes, rptTitle, printMargins, pgOrientation);

                            break;
                        }
                }

                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                dataTbl = null;
            }
        }
        #endregion

        #region FTP_PLUGINS
        /// <summary>
        /// Evaluated on every read, so each check runs a new query through FTPProfileList.
        /// </summary>
        internal static bool FTPProfilesExist => FTPProfileList().Count > 0;

        /// <summary>
        /// Reads the System_FTP_ID values of active FTP profiles. It returns an empty list rather
        /// than null when the table is missing or the read fails.
        /// </summary>
        internal static ArrayList FTPProfileList()
        {
            ArrayList retList = new ArrayList();

            try
            {
                retList = gBase.ReadFieldList(gBase._tblSysFTP, "System_FTP_ID", mData.FILTER_ACTIVE);
                if (retList == null)
                    retList = new ArrayList();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
                retList = new ArrayList(); // return EMPTY list if FTP table doesnt exist, otherwise other places will fail..
            }

            return retList;
        }

        /// <summary>
        /// Looks up a profile by navigator value and fills the site address, login name, decrypted
        /// password and description. The password is decrypted only when it is non-empty. Returns
        /// true when the row was found, and false otherwise or on error.
        /// </summary>
        internal static bool ProfileLoginInfo(ref string ftpSiteName, ref string loginName, ref string loginPwd, ref string profileDescription, string profileName)
        {
            bool retVal = false;
            string profilePwd = "";

            try
            {
                // Quotes in the profile name are doubled before it is used as the navigator value.
                profileName = profileName.Replace("'", "''");

                DataRow ftpRow = gBase.ReadDataRow(gBase._tblSysFTP, "", profileName);

                if (ftpRow != null)
                {
                    ftpSiteName = ftpRow["FTP_Profile_Address"].ToString();
                    loginName = ftpRow["Profile_Login_Name"].ToString();

                    profilePwd = ftpRow["Profile_Login_Password"].ToString();
                    if (profilePwd.Length > 0)
                        profilePwd = gText.UnencryptText(profilePwd);

                    loginPwd = profilePwd;

                    profileDescription = ftpRow["Profile_Description"].ToString();
                    retVal = true;
                }

                ftpRow = null;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retVal = false;
            }

            return retVal;
        }

        // Displays the Dialog to Upload ONE File - All Current Settings are in it. Allows 'Add Another'
        internal static void ShowUploadDialog(string fileName)
        {
            // The dialog is kept in _dlgFTP and reused; a disposed form cannot be shown again, so
            // a disposed one is replaced.
            try
            {
                if (gBase._dlgFTP == null)
                    gBase._dlgFTP = new dlgFTPUpload();
                else if (gBase._dlgFTP.IsDisposed == true)
                {
                    gBase._dlgFTP = null;
                    gBase._dlgFTP = new dlgFTPUpload();
                }

                gBase._dlgFTP.ShowUploadDialog(fileName);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Uses the same reuse-or-recreate rule as ShowUploadDialog and hands the whole list to the
        /// dialog.
        /// </summary>
        internal static void ShowUploadFileListDialog(ArrayList fileList)
        {
            try
            {
                if (gBase._dlgFTP == null)
                    gBase._dlgFTP = new dlgFTPUpload();
                else if (gBase._dlgFTP.IsDisposed == true)
                {
                    gBase._dlgFTP = null;
                    gBase._dlgFTP = new dlgFTPUpload();
                }

                gBase._dlgFTP.ShowUploadFileListDialog(fileList);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Uploads each path in the list that is non-empty and exists on disk, counting successful
        /// uploads. A non-string item makes the foreach cast throw, and the whole result becomes
        /// -1.
        /// </summary>
        internal static int UploadFileList(ArrayList fileList, string ftpSitePath, string loginName, string loginPwd)
        {
            int numUploaded = 0;

            try
            {
                foreach (string fileName in fileList)
                {
                    if ((fileName.Length > 0) && File.Exists(fileName))
                    {
                        if (UploadFile(fileName, ftpSitePath, loginName, loginPwd))
                            numUploaded += 1;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                numUploaded = -1;
            }

            return numUploaded;
        }

        /// <summary>
        /// Builds the target by trimming trailing '/' from ftpSitePath, adding "//" and the file's
        /// name, so a path ending in dir/ plus a local file b.txt becomes dir//b.txt. Each call
        /// creates a new WebClient with the given credentials and keeps it in _ftpClient. An
        /// exception is logged and returns false.
        /// </summary>
        internal static bool UploadFile(string fileName, string ftpSitePath, string loginName, string loginPwd)
        {
            bool retVal = false;

            try
            {
                ftpSitePath = ftpSitePath.TrimEnd('/');
                ftpSitePath = ftpSitePath + "//";

                gBase._ftpClient = new WebClient();
                gBase._ftpClient.Credentials = new NetworkCredential(loginName, loginPwd);

                gBase._ftpClient.UploadFile(ftpSitePath + Path.GetFileName(fileName), fileName);

                retVal = true;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retVal = false;
            }

            return retVal;
        }
        #endregion

        #region SPECIAL_FUNCTIONS
        /// <summary>
        /// Shows the de-duplicate options dialog. fldList and keepOption are filled by reference,
        /// and the dialog's result is returned; the result is false on error.
        /// </summary>
        internal static bool ShowDeDuplicateDlg(ref string fldList, ref string keepOption, string fieldNames, string tableName, string dupCheckFld)
        {
            var dedupeDlg = new dlgDeDuplicate();
            bool retVal = false;

            try
            {
                retVal = dedupeDlg.ShowDeduplicateOptions(ref fldList, ref keepOption, fieldNames, tableName, dupCheckFld);
                return retVal;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                dedupeDlg = null;
            }

            return retVal;
        }

        /// <summary>
        /// Opens the color dialog at the color stored in fieldValue when it is numeric, and at
        /// black otherwise. The chosen color is written back to the field as its ARGB integer text
        /// and also set as the field's text color; opaque black is stored as -16777216.
        /// </summary>
        internal static void ShowColorDialog(ctrlFlds fldCtrl, string fieldName, string fieldValue)
        {
            var txtColor = Color.Black;

            try
            {
                // Default
                if (Versioned.IsNumeric(fieldValue))
                    txtColor = Color.FromArgb((int)Conversions.ToLong(fieldValue));

                var outColor = gDialogs.ShowColorDialog(txtColor, true);
                fldCtrl.SetFieldValue(outColor.ToArgb().ToString(), fieldName, "");
                fldCtrl.SetFieldTextColor(outColor, fieldName, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Switches each listed field between showing its value and showing its field name, keeping
        /// the value in AccessibleName while the name is shown. The IsActive control decides the
        /// direction: if its text already equals its name, names are showing and values are
        /// restored; otherwise names are shown. A field whose control is none of the handled types
        /// has its "lbl" plus field name label toggled instead, turned red while the name shows.
        /// </summary>
        internal static void ToggleFieldNames(ref ctrlFlds fldCtrl, string fldNames, string fldCtrls)
        {
            string[] fldArr = fldNames.Split('|');
            string[] ctrlArr = fldCtrls.Split('|');

            bool toName = true;
            int rowCtr = 0;

            try
            {
                var fldPanel = fldCtrl.Controls;
                Control[] objArr = fldPanel.Find("IsActive", true);

                if ((objArr != null) && objArr.Length > 0)
                {
                    // When the IsActive control shows a value such as "Yes", toName stays true.
                    // Once a toggle has set its text to "IsActive", the next call restores the
                    // values.
                    if (Operators.CompareString(objArr[0].Text, objArr[0].Name, false) == 0)
                        toName = false;
                }

                for (rowCtr = 0; rowCtr <= fldArr.GetUpperBound(0); rowCtr++)
                {
                    string fldName = fldArr[rowCtr];

                    objArr = fldPanel.Find(fldName, true);

                    if ((objArr != null) && objArr.Length > 0)
                    {
                        if (objArr[0] is TextBox)
                        {
                            if (toName == true)
                            {
                                // The value is kept in AccessibleName, so any accessibility name
                                // set on the control is overwritten and then cleared on the way
                                // back.
                                objArr[0].AccessibleName = objArr[0].Text;
                                objArr[0].Text = fldName;
                            }
                            else
                            {
                                objArr[0].Text = objArr[0].AccessibleName;
                                objArr[0].AccessibleName = "";
                            }
                        }
                        else if (objArr[0] is RichTextBox)
                        {
                            var rTxt = (RichTextBox)objArr[0];
                            if (toName == true)
                            {
                                // The RichTextBox keeps its formatting by saving Rtf rather than
                                // Text.
                                rTxt.AccessibleName = rTxt.Rtf;
                                rTxt.Rtf = fldName;
                            }
                            else
                            {
                                rTxt.Rtf = rTxt.AccessibleName;
                                rTxt.AccessibleName = "";
                            }
                        }
                        else if (objArr[0] is CheckBox)
                        {
                            var chkBox = (CheckBox)objArr[0];
                            if (toName == true)
                            {
                                chkBox.AccessibleName = chkBox.Text;
                                chkBox.Text = fldName;
                            }
                            else
                            {
                                chkBox.Text = chkBox.AccessibleName;
                                chkBox.AccessibleName = "";
                            }
                        }
                        else if (objArr[0] is ComboBox)
                        {
                            var cboVal = (ComboBox)objArr[0];

                            if (cboVal != null)
                            {
                                if (toName == true)
                                {
                                    cboVal.AccessibleName = cboVal.Text;
                                    // The name is added as an item so the combo can display it.
                                    // When values are restored, the item removed is the one equal
                                    // to the control's Name.
                                    if (cboVal.Items.Contains(fldName) == false)
                                        cboVal.Items.Add(fldName);
                                    cboVal.Text = fldName;
                                }
                                else
                                {
                                    cboVal.Text = cboVal.AccessibleName;
                                    cboVal.AccessibleName = "";
                                    cboVal.Items.Remove(cboVal.Name);
                                }
                            }
                        }
                        else
                        {
                            objArr = fldPanel.Find("lbl" + fldName, true);

                            if ((objArr != null) && objArr.Length > 0)
                            {
                                // Only visible labels are toggled. A hidden label keeps its text.
                                if (objArr[0].Visible == true)
                                {
                                    if (toName == true)
                                    {
                                        objArr[0].AccessibleName = objArr[0].Text;
                                        objArr[0].Text = fldName;
                                        objArr[0].ForeColor = Color.Red;
                                    }
                                    else
                                    {
                                        objArr[0].Text = objArr[0].AccessibleName;
                                        objArr[0].AccessibleName = "";
                                        objArr[0].ForeColor = Color.Black;
                                    }

                                    objArr[0].Refresh();
                                }
                            }
                        }
                    }

                    objArr = null;
                }

                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                fldArr = null;
            }
        }

        /// <summary>
        /// Copies each listed field from dRow into the control of the same name on fldCtrl,
        /// formatting it by control type and the parallel type and format lists. A null dRow fills
        /// the controls with empty values. Layout is suspended during the loop. Image fields with
        /// the "image-m" format get their marker text from a companion control named
        /// &lt;field&gt;_M in a second pass, after all values are set. Returns false on exception.
        /// </summary>
        internal static bool ShowDataRowOnFldCtrl(ref ctrlFlds fldCtrl, ref DataRow dRow, string fldNames, string fldTypes, string fldFmts, string fldCtrls, string tableName, string connString, string imageDirectory = "")
        {
            bool retVal = true;
            var imgFieldList = new ArrayList();
            string[] fldArr = fldNames.Split('|');                                                                                 // field names
            string[] typArr = fldTypes.Split('|');                                                                                 // field types
            string[] fmtArr = fldFmts.Split('|');                                                                                  // field formats ('time', etc)
            var ctrlArr = fldCtrls.Split('|');                                                                                     // control names ('txt', etc.)

            int rowCtr = 0;
            int itmCtr = 0;

            try
            {
                fldCtrl.SuspendLayout();

                for (rowCtr = 0; rowCtr <= fldArr.GetUpperBound(0); rowCtr++)
                {
                    string fldName = fldArr[rowCtr];
                    string fldValue = "";
                    // Trailing spaces are trimmed from every value before display.
                    if (dRow != null)
                        fldValue = dRow[fldName].ToString().TrimEnd();

                    var objArr = fldCtrl.Controls.Find(fldName, true);

                    if ((objArr != null) && objArr.Length > 0)
                    {
                        if (Operators.CompareString(typArr[rowCtr], mData.FLDTYPE_IMAGE, false) == 0) // Image Control
                        {
                            // With the "attach" format or a TextBox control, the raw value goes
                            // into the control's Tag and the attachment display is refreshed. The
                            // Tag is cleared first, so a null or DBNull value leaves no earlier
                            // attachment behind.
                            if (Operators.CompareString(fmtArr[rowCtr], "attach", false) == 0 | objArr[0] is TextBox)
                            {
                                // Attachment Viewer
                                objArr[0].Tag = null;

                                if ((dRow != null) && (dRow[fldName] != DBNull.Value) && (dRow[fldName] != null))
                                {
                                    objArr[0].Tag = RuntimeHelpers.GetObjectValue(dRow[fldName]);
                                    fldCtrl.AttachmentImageUpdate();
                                }
                            }
                            else if (objArr[0] is ctrlImage)
                            {
                                var imgCtrl = (ctrlImage)objArr[0];
                                object imgObj = null;

                                if (dRow != null)
                                    imgObj = RuntimeHelpers.GetObjectValue(dRow[fldName]);
                                if (imgCtrl != null)
                                    imgCtrl.ImageBinary = RuntimeHelpers.GetObjectValue(imgObj);
                            }

                            // Fields with markers are collected here and handled after the main
                            // loop.
                            if (Operators.CompareString(fmtArr[rowCtr], "image-m", false) == 0)
                                imgFieldList.Add(fldName);
                        }
                        else if (objArr[0] is TextBox)
                        {
                            objArr[0].ForeColor = Color.Black;

                            // A numeric Tag sets the text color from its ARGB value; without one
                            // the text is black.
                            if (Information.IsNothing(objArr[0].Tag) == false)
                            {
                                if (Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(objArr[0].Tag)))
                                    objArr[0].ForeColor = Color.FromArgb(Conversions.ToInteger(objArr[0].Tag));
                            }

                            switch (fmtArr[rowCtr]) // Meaning of 'text' && 'multiline' are already defaults so no need to check for them here
                            {
                                case "url":
                                case "email":
                                    {
                                        objArr[0].ForeColor = Color.MediumBlue;
                                        break;
                                    }

                                // The "pwd" and "*" formats hold encrypted text in the row. It is
                                // decrypted for display, and ReadDataRowFromFldCtrl encrypts it
                                // again when saving.
                                case "pwd":
                                case "*":
                                    {
                                        fldValue = gPrefs.UnencryptText(fldValue);

                                        break;
                                    }

                                case "dup":
                                case "nogrid":
                                case "sys":
                                // These formats, and a missing one, show the value unchanged.
                                case "":
                                case null:
                                    {
                                        break;
                                    }

                                default:
                                    {
                                        fldValue = gText.FormatDisplayText(fldValue, fmtArr[rowCtr]);

                                        break;
                                    }
                            }

                            objArr[0].Text = fldValue;

                            string fieldType = typArr[rowCtr];

                            // Negative numbers in int, bigint, decimal or numeric fields are shown
                            // in red; -12.5 turns the box red, while 0 keeps the color set above.
                            if ((Operators.CompareString(fieldType, mData.FLDTYPE_INT, false) == 0 || Operators.CompareString(fieldType, mData.FLDTYPE_BIGINT, false) == 0 || Operators.CompareString(fieldType, mData.FLDTYPE_DECIMAL, false) == 0 || Operators.CompareString(fieldType, mData.FLDTYPE_NUMERIC, false) == 0) && (Versioned.IsNumeric(fldValue) && Conversions.ToDouble(fldValue) < 0d))
                                objArr[0].ForeColor = Color.Red;
                        }
                        else if (objArr[0] is RichTextBox)
                        {
                            // Worksheets are grids - RTF fields can only be shown on Forms
                            var rTxt = (RichTextBox)objArr[0];

                            // Read original formatting as RTF
                            if (fldValue.Length > 0)
                            {
                                // Check that this is really RTF first
                                if (fldValue.StartsWith("{\\rtf"))
                                    rTxt.Rtf = fldValue;
                                else
                                    rTxt.Text = fldValue;
                            }
                            else
                                rTxt.Rtf = "";
                        }
                        else if (objArr[0] is CheckBox)
                        {
                            var chkBox = (CheckBox)objArr[0];

                            // Varchar check fields store Yes/No and other types store 1/0. Only
                            // the exact text "Yes" or "1" ticks the box.
                            if (Operators.CompareString(typArr[rowCtr], mData.FLDTYPE_VARCHAR, false) == 0)
                                // Return a "Yes" value
                                chkBox.Checked = Operators.CompareString(fldValue, "Yes", false) == 0;
                            else
                                // Return as number
                                chkBox.Checked = Operators.CompareString(fldValue, "1", false) == 0;
                        }
                        else if (objArr[0] is ComboBox)
                        {
                            if (fmtArr[rowCtr].Length > 0)
                                fldValue = gText.FormatDisplayText(fldValue, fmtArr[rowCtr]);

                            var cboVal = (ComboBox)objArr[0];

                            if (cboVal != null)
                            {
                                // A value missing from the list is added first so setting Text can
                                // show it; as the inline note says, setting Text raises the
                                // combo's change event.
                                if (cboVal.Items.Contains(fldValue) == false)
                                    cboVal.Items.Add(fldValue);
                                cboVal.Text = fldValue; // Causes Event!!!
                            }
                        }
                        else if (objArr[0] is CheckedListBox)
                        {
                            var chkList = (CheckedListBox)objArr[0];

                            if (chkList != null)
                            {
                                chkList.Enabled = true;

                                // If display is sorted, causes issues with sorting after setting checks; temporarily set to false and
                                // reset control variable when done - don't assume sorted, could have been changed later...
                                bool listIsSorted = chkList.Sorted;
                                if (fldValue.Length > 0)
                                {
                                    // Pipe used by repeating grids && multi-value lookup lists
                                    string[] selectedValuesArr = null;

                                    // Values are split on '|' when one is present, otherwise on
                                    // ';', so a value holding both is split only on the pipes.
                                    if (fldValue.Contains("|"))
                                        selectedValuesArr = fldValue.Split('|');
                                    else if (fldValue.Contains(";"))
                                        selectedValuesArr = fldValue.Split(';');
                                    else
                                        selectedValuesArr = new[] { fldValue };

                                    int arrItemCtr = selectedValuesArr.GetUpperBound(0);

                                    for (itmCtr = 0; itmCtr <= arrItemCtr; itmCtr++)
                                    {
                                        selectedValuesArr[itmCtr] = selectedValuesArr[itmCtr].Trim();                                                    // no leading/trailing spaces!

                                        // Stored values that are not among the items are added so
                                        // they can be ticked.
                                        if (selectedValuesArr[itmCtr].Length > 0 && !chkList.Items.Contains(selectedValuesArr[itmCtr]))
                                            chkList.Items.Add(selectedValuesArr[itmCtr]);                                                          // had the checked value in the db, but not as item to pick
                                    }

                                    int firstSelectedIdx = 0;                                                                                               // default

                                    int lookupValuesCtr = chkList.Items.Count - 1;

                                    for (itmCtr = 0; itmCtr <= lookupValuesCtr; itmCtr++)
                                    {
                                        // An item is ticked only when its text exactly matches a
                                        // trimmed stored value, so a stored "Red; Blue" ticks the
                                        // items "Red" and "Blue".
                                        bool itmIsInGrid = selectedValuesArr.Contains(chkList.Items[itmCtr].ToString());
                                        chkList.SetItemChecked(itmCtr, itmIsInGrid);
                                        if (firstSelectedIdx == 0)
                                            firstSelectedIdx = itmCtr;
                                    }

                                    chkList.Sorted = listIsSorted;
                                    chkList.TopIndex = firstSelectedIdx;                                   // Shows the top most selected item instead of always showing from index = 0 and scrolling down...
                                    selectedValuesArr = null;
                                }
                                else
                                {
                                    // An empty value unticks every item.
                                    int lookupValuesCtr = chkList.Items.Count - 1;

                                    for (itmCtr = 0; itmCtr <= lookupValuesCtr; itmCtr++)
                                        chkList.SetItemChecked(itmCtr, false);
                                }
                            }
                        }
                        else if (objArr[0] is ctrlAttach)
                        {
                            var attCtrl = (ctrlAttach)objArr[0];
                            string attKeyID = "";
                            if (dRow != null)
                                attKeyID = dRow[mData.FLD_KEYID].ToString();
                            // The attachment control loads its own list from the record key, table
                            // and connection, not from the field value.
                            attCtrl.InitializeControl(attKeyID, tableName, connString);
                        }
                        else if (objArr[0] is ListBox)
                        {
                            var lstCtrl = (ListBox)objArr[0];

                            lstCtrl.Enabled = true;

                            if (lstCtrl != null)
                            {
                                // A ListBox shows the stored items themselves. The value is split
                                // the same way as for the checked list, each part is trimmed and
                                // empty parts are dropped, and the list is sorted unless its Tag
                                // is "nosort".
                                string[] selectedValuesArr = fldValue.Contains("|") ? fldValue.Split('|') : fldValue.Contains(";") ? fldValue.Split(';') : new string[] { fldValue };

                                var lstBox = lstCtrl;
                                lstBox.Items.Clear();
                                bool sortIt = true;

                                if (lstCtrl.Tag?.ToString() == "nosort")
                                    sortIt = false;
                                lstBox.Sorted = sortIt;

                                string firstString = "";

                                foreach (var rowData in selectedValuesArr)
                                {
                                    string strValue = rowData;

                                    strValue = strValue.Trim();

                                    if (strValue.Length > 0)
                                    {
                                        lstBox.Items.Add(strValue);

                                        if (firstString.Length == 0)
                                            firstString = strValue;
                                    }
                                }

                                if (firstString.Length > 0)
                                {
                                    // The first non-empty stored value is selected and scrolled to
                                    // the top, wherever sorting has placed it.
                                    lstBox.SelectedItem = firstString;
                                    lstBox.TopIndex = lstBox.SelectedIndex;
                                }
                                else
                                    lstBox.TopIndex = 0;

                                lstBox = null;
                            }
                        }
                    }

                    objArr = null;
                }

                if (imgFieldList.Count > 0)
                {
                    // The marker text comes from the control named <field>_M; when that control is
                    // missing, the image gets empty marker info.
                    for (rowCtr = 0; rowCtr <= imgFieldList.Count - 1; rowCtr++)
                    {
                        string markerInfo = "";
                        var imgCtrlM = fldCtrl.Controls.Find(imgFieldList[rowCtr].ToString() + "_M", true);
                        if ((imgCtrlM != null) && imgCtrlM.Length > 0)
                            markerInfo = imgCtrlM[0].Text;
                        imgCtrlM = null;

                        var imgCtrl = fldCtrl.Controls.Find(imgFieldList[rowCtr].ToString(), true);
                        if ((imgCtrl != null) && imgCtrl.Length > 0)
                            ((ctrlImage)imgCtrl[0]).MarkerInfo = markerInfo;
                        imgCtrl = null;
                    }
                }

                fldCtrl.ResumeLayout();

                return retVal;
            }
            catch (Exception ex)
            {
                retVal = false;
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                fldArr = null;
                typArr = null;
                fmtArr = null;
            }

            return retVal;
        }

        /// <summary>
        /// The reverse of ShowDataRowOnFldCtrl. It reads each listed control back into dRow between
        /// BeginEdit and EndEdit, converting text to the column's type; empty or invalid numbers
        /// become 0, and empty or invalid dates become DBNull. Marker text for "image-m" fields is
        /// then copied from the image control into the &lt;field&gt;_M control and column. Nothing
        /// is read when dRow is null, and false is returned. Layout is resumed in finally.
        /// </summary>
        internal static bool ReadDataRowFromFldCtrl(ref ctrlFlds fldCtrl, ref DataRow dRow, string fldNames, string fldTypes, string fldFormats, string fldControls, string imageDirectory = "")
        {
            bool retVal = false;
            string[] fldArr = fldNames.Split('|');                                                                                 // field names
            string[] typArr = fldTypes.Split('|');                                                                                 // field types
            string[] fmtArr = fldFormats.Split('|');                                                                               // field formats ('time', etc.)
            var imgFieldList = new ArrayList();

            int rowCtr = 0;
            int itmCtr = 0;

            try
            {
                fldCtrl.SuspendLayout();
                if (dRow != null)                                          // Most recent values being put into master structure...
                {
                    dRow.BeginEdit();

                    for (rowCtr = 0; rowCtr <= fldArr.GetUpperBound(0); rowCtr++)
                    {
                        string fldName = fldArr[rowCtr];

                        var objArr = fldCtrl.Controls.Find(fldName, true);

                        if ((objArr != null) && objArr.Length > 0)
                        {
                            string descType = fmtArr[rowCtr];
                            string dataType = typArr[rowCtr];

                            if (Operators.CompareString(dataType, mData.FLDTYPE_IMAGE, false) == 0) // Image Control
                            {
                                // An attachment field writes the control's Tag back as the value,
                                // and DBNull when the Tag is empty.
                                if (Operators.CompareString(fmtArr[rowCtr], "attach", false) == 0 | objArr[0] is TextBox)
                                {
                                    // Attachment Viewer
                                    if (objArr[0].Tag != null)
                                        dRow[fldName] = RuntimeHelpers.GetObjectValue(objArr[0].Tag);
                                    else
                                        dRow[fldName] = DBNull.Value;
                                }
                                else if (objArr[0] is ctrlImage)
                                {
                                    var imgCtrl = (ctrlImage)objArr[0];
                                    if (imgCtrl != null)
                                    {
                                        object imgObj = RuntimeHelpers.GetObjectValue(imgCtrl.ImageBinary);

                                        dRow[fldName] = RuntimeHelpers.GetObjectValue(imgObj);
                                    }

                                    if (Operators.CompareString(fmtArr[rowCtr], "image-m", false) == 0) // has markers
                                        imgFieldList.Add(fldName);
                                }
                            }
                            else if (objArr[0] is TextBox)
                            {
                                string txtVal = objArr[0].Text;

                                if (Operators.CompareString(dataType, mData.FLDTYPE_DATE, false) == 0)     // Converting DataType
                                {
                                    // Empty or non-date text stores DBNull instead of failing the
                                    // save.
                                    if (txtVal.Length == 0)
                                        dRow[fldName] = DBNull.Value;
                                    else if (Information.IsDate(txtVal) == false)
                                        dRow[fldName] = DBNull.Value;
                                    else
                                        dRow[fldName] = Conversions.ToDate(txtVal);
                                }
                                else if (Operators.CompareString(dataType, mData.FLDTYPE_INT, false) == 0)     // Converting DataType
                                {
                                    // A ctrlLinks control in an int field stores its ListCount
                                    // instead of parsed text.
                                    if (objArr[0] is ctrlLinks)        // Total of links
                                    {
                                        var lnkCtrl = (ctrlLinks)objArr[0];
                                        if (lnkCtrl != null)
                                            dRow[fldName] = lnkCtrl.ListCount();
                                    }
                                    else
                                    {
                                        // Percent signs are stripped, so "45%" stores 45;
                                        // non-numeric text stores 0.
                                        txtVal = txtVal.Replace("%", "");

                                        if (txtVal.Length == 0)
                                            dRow[fldName] = 0;
                                        else if (Versioned.IsNumeric(txtVal) == false)
                                            dRow[fldName] = 0;
                                        else
                                            dRow[fldName] = Conversions.ToInteger(txtVal);
                                    }
                                }
                                else if (Operators.CompareString(dataType, mData.FLDTYPE_BIGINT, false) == 0) // Converting DataType
                                {
                                    txtVal = txtVal.Replace("%", "");

                                    if (txtVal.Length == 0)
                                        dRow[fldName] = 0;
                                    else if (Versioned.IsNumeric(txtVal) == false)
                                        dRow[fldName] = 0;
                                    else
                                        dRow[fldName] = Conversions.ToLong(txtVal);
                                }
                                else if ((Operators.CompareString(dataType, mData.FLDTYPE_NUMERIC, false) == 0) || (Operators.CompareString(dataType, mData.FLDTYPE_DECIMAL, false) == 0)) // Converting DataType
                                {
                                    // In decimal and numeric fields, "12.5%" becomes 0.125 when
                                    // the format starts with "p". With any other format the sign
                                    // is just removed and 12.5 is stored.
                                    if (txtVal.Contains("%"))
                                    {
                                        // if field type is '####.#%', convert back to decimal
                                        txtVal = txtVal.Replace("%", "");
                                        if (Versioned.IsNumeric(txtVal) && descType.StartsWith("p"))
                                            txtVal = Conversions.ToString(Conversions.ToDouble(txtVal) / 100.0);
                                    }

                                    if (txtVal.Length == 0)
                                        dRow[fldName] = 0;
                                    else if (Versioned.IsNumeric(txtVal) == false)
                                        dRow[fldName] = 0;
                                    else
                                        dRow[fldName] = Conversions.ToDouble(txtVal);
                                }
                                else
                                {
                                    // Password formats are encrypted before storing, the
                                    // counterpart of the decryption in ShowDataRowOnFldCtrl.
                                    if (Operators.CompareString(descType, "pwd", false) == 0 || Operators.CompareString(descType, "*", false) == 0) // Password - Always encrypt
                                        txtVal = gPrefs.EncryptText(txtVal);

                                    dRow[fldName] = txtVal;
                                }
                            }
                            else if (objArr[0] is RichTextBox)
                            {
                                var rTxt = (RichTextBox)objArr[0];

                                // Write original formatting as RTF
                                dRow[fldName] = rTxt.Rtf;
                            }
                            else if (objArr[0] is CheckBox)
                            {
                                var chkBox = (CheckBox)objArr[0];

                                // Varchar fields store "Yes"/"No" and other types store "0"/"1" as
                                // text, matching how the display side reads them.
                                if (Operators.CompareString(dataType, mData.FLDTYPE_VARCHAR, false) == 0)
                                {
                                    // Return a "Yes" value
                                    string chkVal = "No";
                                    if (chkBox.Checked)
                                        chkVal = "Yes";
                                    dRow[fldName] = chkVal;
                                }
                                else
                                {
                                    // Return as number
                                    string chkVal = "0";
                                    if (chkBox.Checked)
                                        chkVal = "1";
                                    dRow[fldName] = chkVal;
                                }
                            }
                            else if (objArr[0] is ComboBox)
                            {
                                // Only varchar and date combo fields are written back; a combo on
                                // any other type leaves its column unchanged.
                                if (dataType == mData.FLDTYPE_VARCHAR)
                                    dRow[fldName] = objArr[0].Text;
                                else if (dataType == mData.FLDTYPE_DATE)
                                {
                                    dRow[fldName] = DBNull.Value;
                                    if (objArr[0].Text.Length > 0)
                                    {
                                        if (Information.IsDate(objArr[0].Text))
                                            dRow[fldName] = Conversions.ToDate(objArr[0].Text);
                                    }
                                }
                            }
                            else if (objArr[0] is CheckedListBox)
                            {
                                var chkList = (CheckedListBox)objArr[0];

                                if (chkList != null)
                                {
                                    string chkVal = "";

                                    // The separator is ';' unless some ticked item itself contains
                                    // ';', in which case '|' is used for the whole field.
                                    string separatorChar = ";";

                                    var tmpList = chkList;
                                    int fldIdx = tmpList.CheckedItems.Count - 1;
                                    for (itmCtr = 0; itmCtr <= fldIdx; itmCtr++)
                                    {
                                        chkVal = tmpList.CheckedItems[itmCtr].ToString();
                                        if (chkVal.Contains(";"))
                                        {
                                            separatorChar = "|";
                                            break;
                                        }
                                    }

                                    tmpList = null;

                                    chkVal = "";  // Check against the one hit above for ';' and set separator accordingly for FULL field

                                    tmpList = chkList;
                                    fldIdx = tmpList.CheckedItems.Count - 1;
                                    for (itmCtr = 0; itmCtr <= fldIdx; itmCtr++)
                                        chkVal = chkVal + tmpList.CheckedItems[itmCtr].ToString() + separatorChar;
                                    tmpList = null;

                                    // The loop adds a separator after every item; TrimEnd removes
                                    // the last one, along with any separator characters at the end
                                    // of the final item.
                                    chkVal = chkVal.TrimEnd(Conversions.ToChar(separatorChar));                    // strip off last char

                                    // With ';' a space follows each separator, so ticked items Red
                                    // and Blue are stored as "Red; Blue", which the display side
                                    // trims when reading.
                                    if (Operators.CompareString(separatorChar, ";", false) == 0)
                                        chkVal = chkVal.Replace(";", "; ");                 // Add a space following to match original

                                    dRow[fldName] = chkVal;
                                }
                            }
                            else if (objArr[0] is ListBox)
                            {
                                // Every item in a plain ListBox is saved, selected or not, using
                                // the same separator rule as the checked list.
                                var listCtrl = (ListBox)objArr[0];
                                string listVal = "";
                                string separatorChar = ";";

                                // Find same separator in loop below
                                var tmpList = listCtrl;
                                int fldIdx = tmpList.Items.Count - 1;
                                for (itmCtr = 0; itmCtr <= fldIdx; itmCtr++)
                                {
                                    listVal = tmpList.Items[itmCtr].ToString();
                                    if (listVal.Contains(";"))
                                    {
                                        separatorChar = "|";
                                        break;
                                    }
                                }

                                tmpList = null;

                                listVal = "";

                                tmpList = listCtrl;
                                fldIdx = tmpList.Items.Count - 1;
                                for (itmCtr = 0; itmCtr <= fldIdx; itmCtr++)
                                    listVal = listVal + tmpList.Items[itmCtr].ToString() + separatorChar;
                                tmpList = null;

                                listVal = listVal.TrimEnd(Conversions.ToChar(separatorChar));                   // strip off last char

                                if (Operators.CompareString(separatorChar, ";", false) == 0)
                                    listVal = listVal.Replace(";", "; ");               // Add a space following to match original

                                dRow[fldName] = listVal;
                            }
                            else if (objArr[0] is ctrlLinks)
                            {
                                // Read out number of links for field value
                                var lnkCtrl = (ctrlLinks)objArr[0];
                                // Here the link control's ItemCount is stored as the field value.
                                dRow[fldName] = lnkCtrl.ItemCount();
                            }
                            else if (objArr[0] is ctrlAttach)
                            {
                                var attCtrl = (ctrlAttach)objArr[0];
                                dRow[fldName] = attCtrl.Value;
                            }
                        }

                        objArr = null;
                    }

                    // Update Images with Markers if any
                    if (imgFieldList.Count > 0)
                    {
                        for (rowCtr = 0; rowCtr <= imgFieldList.Count - 1; rowCtr++)
                        {
                            string markerInfo = "";
                            // FindMyControl is used for the marker pass. The marker info goes both
                            // to the _M control's text and to the row's _M column, so the row must
                            // have that column.
                            var imgCtrl = fldCtrl.FindMyControl(imgFieldList[rowCtr].ToString());
                            if (imgCtrl != null)
                                markerInfo = ((ctrlImage)imgCtrl).MarkerInfo;
                            imgCtrl = null;

                            string markerFld = imgFieldList[rowCtr].ToString() + "_M";
                            imgCtrl = fldCtrl.FindMyControl(markerFld);
                            if (imgCtrl != null)
                            {
                                imgCtrl.Text = markerInfo;
                                dRow[markerFld] = markerInfo;
                            }

                            imgCtrl = null;
                        }

                        imgFieldList.Clear();
                    }

                    dRow.EndEdit();

                    retVal = true;
                }

                return retVal;
            }
            catch (Exception ex)
            {
                retVal = false;
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                fldCtrl.ResumeLayout();
                fldArr = null;
                typArr = null;
                fmtArr = null;
            }

            return retVal;
        }

        /// <summary>
        /// Applies a page mode to every control on fldCtrl. The modes "add" and "edit" allow
        /// editing; any other mode, or a user who is not an editor, makes the page display-only and
        /// enables the command buttons instead. Buttons are set by their Tag code first. Then each
        /// visible field gets its enabled state, colors for required and computed fields, a cursor
        /// or password mask by format, and its related buttons. The button panel is hidden during
        /// the work and shown again in finally.
        /// </summary>
        internal static void SetPageMode(ref ctrlFlds fldCtrl, string pageMode, bool isEditor, string fldNames, string fldTypes, string fldFmts, string fldCtrls, string fldVisible, string fldRequired, string fldButtons, string tableName, string connString)
        {
            string[] fldNameArr = fldNames.Split('|');
            string[] fldTypeArr = fldTypes.Split('|');  // not necessary here
            string[] fmtArr = fldFmts.Split('|');
            string[] ctrlArr = fldCtrls.Split('|');
            string[] visArr = fldVisible.Split('|');
            string[] reqArr = fldRequired.Split('|');
            string[] btnArr = fldButtons.Split('|');
            bool allowEdit = false;
            bool allowCommand = false;
            string setFocusTo = "";

            int ctrlCtr = 0;

            try
            {
                // Hidden while the controls change; the finally block shows it again even after an
                // error.
                fldCtrl.Panel1.Visible = false;                                                 // Optimization
                fldCtrl.PageModeCurrent = pageMode;
                // allowEdit and allowCommand always end up opposite: true/false for an editor in
                // add or edit mode, false/true in every other case.
                if (Operators.CompareString(pageMode, "add", false) == 0 || Operators.CompareString(pageMode, "edit", false) == 0)                         // All Other Modes allow these events...
                    allowEdit = true;
                else
                {
                    allowEdit = false;
                    allowCommand = true;
                }

                if (isEditor == false)
                {
                    allowEdit = false;
                    allowCommand = true;
                }

                foreach (Control buttonCtrl in fldCtrl.Panel1.Controls)
                {
                    if (buttonCtrl.Name.StartsWith("btn"))
                    {
                        // The password-copy, color and help buttons stay enabled in every mode.
                        if ((buttonCtrl.Name.StartsWith("btnPwdC")) | buttonCtrl.Name.StartsWith("btnColor") | buttonCtrl.Name.StartsWith("btnHelp"))
                        {
                            // Password Clipboard Copy button && Color Button && Help button
                            buttonCtrl.Enabled = true;
                        }
                        else if (Operators.CompareString(buttonCtrl.Name, "btnOpts", false) == 0) // Record Options
                        {
                            buttonCtrl.Enabled = true;

                            Control mnuCtrl = fldCtrl.mnuOpts;
                            if (mnuCtrl != null)
                            {
                                var fldMnu = (ContextMenuStrip)mnuCtrl;
                                if ((fldMnu != null) && fldMnu.Items.Count > 0)
                                {
                                    int menuCtr = fldMnu.Items.Count - 1;
                                    for (ctrlCtr = 0; ctrlCtr <= menuCtr; ctrlCtr++)
                                    {
                                        if (fldMnu.Items[ctrlCtr] is ToolStripMenuItem)
                                        {
                                            bool controlByEdit = true;
                                            // Menu items are keyed by Tag: "+" items are enabled
                                            // in display mode, "/" items in edit mode and "//"
                                            // items always. For an item with any other Tag it is
                                            // the Options button, not the item, that takes the
                                            // edit state, so the last such item decides the
                                            // button.
                                            if (Operators.ConditionalCompareObjectEqual(controlByEdit, Operators.CompareObjectEqual(fldMnu.Items[ctrlCtr].Tag, "+", false), false))
                                                fldMnu.Items[ctrlCtr].Enabled = allowCommand;
                                            else if (Operators.ConditionalCompareObjectEqual(controlByEdit, Operators.CompareObjectEqual(fldMnu.Items[ctrlCtr].Tag, "/", false), false))
                                                fldMnu.Items[ctrlCtr].Enabled = allowCommand == false;
                                            else if (Operators.ConditionalCompareObjectEqual(controlByEdit, Operators.CompareObjectEqual(fldMnu.Items[ctrlCtr].Tag, "//", false), false))
                                                fldMnu.Items[ctrlCtr].Enabled = true; // Print Options - Always allow
                                            else
                                                buttonCtrl.Enabled = allowEdit; // If form is Edit allow
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Save, Cancel, Delete, Copy, Print buttons
                            if (buttonCtrl.Tag != null)
                            {
                                bool controlByEdit = true;

                                // Tag "+" follows display mode, "/" follows editor rights in any
                                // mode, "//" is always on, and "cbo" or any other Tag follows edit
                                // mode. Buttons without a Tag keep their current state.
                                if (Operators.ConditionalCompareObjectEqual(controlByEdit, Operators.CompareObjectEqual(buttonCtrl.Tag, "+", false), false))
                                    buttonCtrl.Enabled = allowCommand;
                                else if (Operators.ConditionalCompareObjectEqual(controlByEdit, Operators.CompareObjectEqual(buttonCtrl.Tag, "/", false), false))
                                    buttonCtrl.Enabled = isEditor;
                                else if (Operators.ConditionalCompareObjectEqual(controlByEdit, Operators.CompareObjectEqual(buttonCtrl.Tag, "//", false), false))
                                    buttonCtrl.Enabled = true;
                                else if (Operators.ConditionalCompareObjectEqual(controlByEdit, Operators.CompareObjectEqual(buttonCtrl.Tag, "cbo", false), false))
                                    buttonCtrl.Enabled = allowEdit;
                                else
                                    buttonCtrl.Enabled = allowEdit; // If form is Edit allow
                            }
                        }
                    }
                }

                for (ctrlCtr = 0; ctrlCtr <= fldNameArr.GetUpperBound(0); ctrlCtr++)
                {
                    string fldName = fldNameArr[ctrlCtr];

                    // Only fields marked "x" in the visible list are touched; hidden fields keep
                    // their state.
                    if (Operators.CompareString(visArr[ctrlCtr], "x", false) == 0) // Visible Fields
                    {
                        Control objArr = fldCtrl.FindMyControl(fldName);                                                   // Find the control, if any...

                        if (objArr != null)
                        {
                            // A "chktxt" control is enabled with edit mode, and is bold when
                            // editable and listed as a computed field.
                            if (Operators.CompareString(ctrlArr[ctrlCtr], "chktxt", false) == 0)
                            {
                                objArr.Enabled = allowEdit;

                                var chkFont = new Font(objArr.Font.Name, objArr.Font.Size, FontStyle.Regular);
                                if (allowEdit && fldCtrl._coloredFields.Contains(objArr.Name))
                                    // Mark computed fields
                                    chkFont = new Font(objArr.Font.Name, objArr.Font.Size, FontStyle.Bold);
                                objArr.Font = chkFont;
                            }
                            else if (objArr is ctrlImage) // image control doesn't have a style; it has an image + caption
                            {
                                ((ctrlImage)objArr).PageMode = pageMode;
                            }
                            else if (ctrlArr[ctrlCtr].StartsWith("chklst"))
                            {
                                // ChkList Text Fields
                                var chkBox = (CheckedListBox)objArr;

                                chkBox.Enabled = allowEdit;

                                // Editable lists tick on click and get a white, required or
                                // computed background, in that priority, so a required field never
                                // shows the computed color.
                                if (allowEdit)
                                {
                                    chkBox.CheckOnClick = true;

                                    chkBox.BackColor = Color.White;
                                    if (Operators.CompareString(reqArr[ctrlCtr], "x", false) == 0)
                                        // Mark required fields
                                        chkBox.BackColor = fldCtrl._requiredBackColor;
                                    else if (fldCtrl._coloredFields.Contains(chkBox.Name))
                                        // Mark computed fields
                                        chkBox.BackColor = fldCtrl._colorCustomFields;
                                }
                                else
                                {
                                    // Not allow edit...
                                    chkBox.CheckOnClick = false;
                                    chkBox.BackColor = Color.WhiteSmoke;
                                }
                            }
                            else if (Operators.CompareString(ctrlArr[ctrlCtr], "lst", false) == 0)
                            {
                                if (allowEdit)
                                {
                                    objArr.BackColor = Color.White;

                                    if (Operators.CompareString(reqArr[ctrlCtr], "x", false) == 0)
                                        // Mark required fields
                                        objArr.BackColor = fldCtrl._requiredBackColor;
                                    else if (fldCtrl._coloredFields.Contains(objArr.Name))
                                        // Mark computed fields
                                        objArr.BackColor = fldCtrl._colorCustomFields;
                                }
                                else
                                    // Not allow edit...
                                    objArr.BackColor = Color.WhiteSmoke;
                            }
                            else if (Operators.CompareString(ctrlArr[ctrlCtr], "lst-disp", false) == 0)
                            {
                                // A "lst-disp" control stays enabled in every mode, so its list
                                // can always be read and scrolled.
                                objArr.BackColor = Color.White;
                                objArr.Enabled = true;                                       // Always allowed
                                if (Operators.CompareString(reqArr[ctrlCtr], "x", false) == 0)
                                    // Mark required fields
                                    objArr.BackColor = fldCtrl._requiredBackColor;
                                else if (fldCtrl._coloredFields.Contains(objArr.Name))
                                    // Mark computed fields
                                    objArr.BackColor = fldCtrl._colorCustomFields;
                            }
                            else if (Operators.CompareString(ctrlArr[ctrlCtr], "att", false) == 0 | ctrlArr[ctrlCtr].StartsWith("att-"))
                            {
                                var attCtrl = (ctrlAttach)objArr;
                                attCtrl.SetPageMode(allowEdit);

                                // Attachment and link controls use allowCommand for the grey
                                // read-only background, which here is the same as allowEdit being
                                // false.
                                if (allowCommand) // == 'State is display only'
                                    attCtrl.lst.BackColor = Color.WhiteSmoke;
                                else if (Operators.CompareString(reqArr[ctrlCtr], "x", false) == 0)
                                    // Mark required fields
                                    attCtrl.lst.BackColor = fldCtrl._requiredBackColor;
                                else if (fldCtrl._coloredFields.Contains(attCtrl.Name))
                                    // Mark computed fields
                                    attCtrl.lst.BackColor = fldCtrl._colorCustomFields;
                            }
                            else if (Operators.CompareString(ctrlArr[ctrlCtr], "lst-link", false) == 0 | Operators.CompareString(ctrlArr[ctrlCtr], "lst-link-lg", false) == 0)
                            {
                                var lnkCtrl = (ctrlLinks)objArr;

                                lnkCtrl.SetPageMode(allowCommand, isEditor);

                                if (allowCommand == true) // == 'State is display only'
                                    lnkCtrl.lst.BackColor = Color.WhiteSmoke;
                                else if (Operators.CompareString(reqArr[ctrlCtr], "x", false) == 0)
                                    // Mark required fields
                                    lnkCtrl.lst.BackColor = fldCtrl._requiredBackColor;
                                else if (fldCtrl._coloredFields.Contains(lnkCtrl.Name))
                                    // Mark computed fields
                                    lnkCtrl.lst.BackColor = fldCtrl._colorCustomFields;
                            }
                            else if (Operators.CompareString(ctrlArr[ctrlCtr], "chktxt-ro", false) == 0) // read-only CHECKBOX
                                objArr.Enabled = false;
                        }

                        // ALL CONTROLS: - Not SPECIFIC TO 'CONTROL TYPES'
                        if ((objArr != null) && (fmtArr[ctrlCtr].Length > 0))
                        {
                            // url and email text boxes show a hand cursor only while editable. A
                            // pwd text box shows its text plainly in add mode and masked with '*'
                            // in every other mode.
                            switch (fmtArr[ctrlCtr])
                            {
                                case "url":
                                case "email":
                                    {
                                        var objTxt = (TextBox)objArr;
                                        if (allowEdit)
                                            objTxt.Cursor = Cursors.Hand;
                                        else
                                            objTxt.Cursor = Cursors.Default;
                                        break;
                                    }

                                case "pwd":
                                    {
                                        var objTxt = (TextBox)objArr;
                                        if (Operators.CompareString(pageMode, "add", false) == 0)
                                            objTxt.PasswordChar = '\0';
                                        else
                                            objTxt.PasswordChar = '*';
                                        break;
                                    }
                            }
                        }

                        // Set Associated Button Controls Enabled/Disabled
                        string btnName = "";
                        // The related button's name is built from a suffix in the control code and
                        // the field name, so "txt-browse" on the field Photo gives btnBrowsePhoto.
                        // The first matching suffix wins, in the order -cmt, -browse, -refresh,
                        // -btn.
                        if (ctrlArr[ctrlCtr].Contains("-cmt")) // Comments fields
                            btnName = "btnComment" + fldName;
                        else if (ctrlArr[ctrlCtr].Contains("-browse")) // Browse buttons
                            btnName = "btnBrowse" + fldName;
                        else if (ctrlArr[ctrlCtr].Contains("-refresh")) // Refresh buttons
                            btnName = "btnRefresh" + fldName;
                        else if (ctrlArr[ctrlCtr].Contains("-btn")) // Col = 1 is always a browse or custom button
                            btnName = "btnCustom" + fldName;

                        if (btnName.Length > 0)
                            fldCtrl.EnableButton("", allowEdit, btnName);

                        bool cmdVisible = allowEdit;

                        // Options may be called from either 'single' or 'multiple' custom button
                        if (btnArr[ctrlCtr].Length > 0)
                        {
                            if (Operators.CompareString(ctrlArr[ctrlCtr], "lst-disp", false) == 0)
                                cmdVisible = true;

                            // Up to six numbered custom buttons, btnCustom<field>_0 to _5, are
                            // switched together. "lst-disp" fields keep them enabled even in
                            // display mode.
                            for (int ctr = 0; ctr <= 5; ctr++)
                            {
                                btnName = "btnCustom" + fldName + "_" + ctr.ToString();
                                fldCtrl.EnableButton("", cmdVisible, btnName);
                            }
                        }

                        // Combo Boxes
                        if (objArr is ComboBox)
                        {
                            objArr.BackColor = Color.White;
                            objArr.Enabled = allowEdit;

                            var cboFont = new Font(objArr.Font.Name, objArr.Font.Size, FontStyle.Regular);

                            if (allowEdit)
                            {
                                if (Operators.CompareString(reqArr[ctrlCtr], "x", false) == 0)
                                    // Mark required fields
                                    objArr.BackColor = fldCtrl._requiredBackColor;
                                else if (fldCtrl._coloredFields.Contains(objArr.Name))
                                {
                                    // Mark computed fields
                                    objArr.BackColor = fldCtrl._colorCustomFields;
                                    cboFont = new Font(objArr.Font.Name, objArr.Font.Size, FontStyle.Bold);
                                }
                            }

                            objArr.Font = cboFont;
                        }

                        // "-ro" in the control code makes the rich-text and text-box handling
                        // below read-only even in edit mode. It is applied after the custom
                        // buttons, so those buttons keep their state.
                        if (ctrlArr[ctrlCtr].Contains("-ro"))
                            cmdVisible = false;

                        if (objArr is RichTextBox)
                        {
                            // Rich Text Fields
                            objArr.BackColor = Color.White;
                            objArr.Enabled = cmdVisible;
                            if (cmdVisible)
                            {
                                if (Operators.CompareString(reqArr[ctrlCtr], "x", false) == 0)
                                    // Mark required fields
                                    objArr.BackColor = fldCtrl._requiredBackColor;
                                else if (fldCtrl._coloredFields.Contains(objArr.Name))
                                    // Mark computed fields
                                    objArr.BackColor = fldCtrl._colorCustomFields;
                            }
                        }

                        if (objArr is TextBox)
                        {
                            // Text Fields
                            var objTxt = (TextBox)objArr;

                            if (cmdVisible)
                            {
                                objTxt.BorderStyle = BorderStyle.Fixed3D;
                                objArr.BackColor = Color.White;
                                objTxt.ReadOnly = false;
                                if (Operators.CompareString(reqArr[ctrlCtr], "x", false) == 0)
                                    // Mark required fields
                                    objArr.BackColor = fldCtrl._requiredBackColor;
                                else if (fldCtrl._coloredFields.Contains(objArr.Name))
                                    // Mark computed fields
                                    objArr.BackColor = fldCtrl._colorCustomFields;

                                // Focus goes to the first editable text box, or with
                                // _selectFirstEmptyField to the first editable text box that is
                                // empty. Once setFocusTo is set, later boxes do not take focus.
                                if (setFocusTo.Length == 0)
                                {
                                    if (gBase._selectFirstEmptyField)
                                    {
                                        if (objTxt.Text.Length == 0)
                                        {
                                            setFocusTo = fldNameArr[ctrlCtr];
                                            objTxt.Select();
                                        }
                                    }
                                    else
                                    {
                                        setFocusTo = fldNameArr[ctrlCtr];
                                        objTxt.Select();
                                    }
                                }
                            }
                            else
                            {
                                // Read-only Fields
                                objArr.BackColor = Color.WhiteSmoke;
                                objTxt.BorderStyle = BorderStyle.FixedSingle;
                                objTxt.ReadOnly = true;
                            }
                        }
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                fldCtrl.Panel1.Visible = true;

                fldNameArr = null;
                fldTypeArr = null; // not necessary here
                fmtArr = null;
                ctrlArr = null;
                visArr = null;
                reqArr = null;
                btnArr = null;
                setFocusTo = "";
            }
        }

        /// <summary>
        /// Runs the field formulas on dRow, then checks each field by type in list order and stops
        /// at the first problem. With promptUser the problem is shown in a message box and false is
        /// returned. Without promptUser no error text is produced and the result is true. Labels
        /// come from the label list, or from the field name with underscores shown as spaces.
        /// </summary>
        internal static bool ValidateInput(ref DataRow dRow, string fldNames, string fldTypes, string fldLabels, string fldFormats, string fldLengths, string fldRequired, string fldCalcs, string fldCtrls, bool isNewRecord, bool promptUser)
        {
            bool retVal = false;
            string[] fldNameArr = fldNames.Split('|');
            string[] dataTypeArr = fldTypes.Split('|');
            string[] fldLblArr = fldLabels.Split('|');
            string[] fmtArr = fldFormats.Split('|');
            string[] lenArr = fldLengths.Split('|');
            string[] reqArr = fldRequired.Split('|');
            string[] descArr = fldCalcs.Split('|');
            string[] ctrlArr = fldCtrls.Split('|');
            string strErr = "";
            string errType = "Invalid Entry";

            int rowCtr = 0;

            try
            {
                if (dRow != null)
                {
                    // Check calculations...
                    gCalcs.CalculateFormulas(ref dRow, ref fldNameArr, ref dataTypeArr, ref fmtArr, ref descArr, dRow[gBase._keyFld].ToString());
                    for (rowCtr = 0; rowCtr <= fldNameArr.GetUpperBound(0); rowCtr++)
                    {
                        string fldName = fldNameArr[rowCtr];

                        // TypeCast back
                        object fldValue = RuntimeHelpers.GetObjectValue(dRow[fldName]);

                        string fldLabel = fldLblArr[rowCtr];
                        // An empty label falls back to the field name with spaces for underscores.
                        // A label containing " / " keeps only the text before it, so "Due Date /
                        // Deadline" gives "Due Date".
                        if (fldLabel.Length == 0)
                            fldLabel = fldName.Replace("_", " ");
                        else if (fldLabel.Contains(" / "))
                            // the '?' Label. Return first segment
                            fldLabel = fldLabel.Substring(0, fldLabel.IndexOf(" / ")).Trim();

                        // a mismatched null doesn't equal anything
                        if ((fldValue == null) | (fldValue == DBNull.Value))
                            fldValue = "";

                        // fldTypeArr = VarChar... stuff - not the control property itself
                        string fldTypeArr = dataTypeArr[rowCtr];
                        // An empty value becomes 0 before the number check, so an empty required
                        // number gets "Please enter a number" rather than "Is Not a Number".
                        if (Operators.CompareString(fldTypeArr, mData.FLDTYPE_BIGINT, false) == 0)
                        {
                            if (fldValue.ToString().Length == 0)
                                fldValue = 0;
                            if (Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(fldValue)) == false)
                            {
                                if (promptUser)
                                    strErr = fldValue + " Is Not a Number (" + fldLabel + ").";
                                else
                                    fldValue = 0;
                            }
                            if (strErr.Length == 0 && Operators.CompareString(reqArr[rowCtr], "x", false) == 0 && Conversions.ToLong(fldValue) == 0L && promptUser)
                            {
                                strErr = "Please enter a number in the " + fldLabel + " field.";
                                errType = "Field Is Required";
                            }
                        }
                        else if (Operators.CompareString(fldTypeArr, mData.FLDTYPE_INT, false) == 0)
                        {
                            if (fldValue.ToString().Length == 0)
                                fldValue = 0;
                            if (Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(fldValue)) == false)
                            {
                                if (promptUser)
                                    strErr = fldValue + " Is Not a Number (" + fldLabel + ").";
                                else
                                    fldValue = 0;
                            }
                            else if (mData.IsBigInt(Conversions.ToLong(fldValue)))
                            {
                                if (promptUser)
                                    strErr = fldValue + " Is too large to be stored in an INT field (" + fldLabel + ").";
                                else
                                    fldValue = 0;
                            }
                            if (strErr.Length == 0 && Operators.CompareString(reqArr[rowCtr], "x", false) == 0 && Conversions.ToInteger(fldValue) == 0 && promptUser)
                            {
                                strErr = "Please enter a number in the " + fldLabel + " field.";
                                errType = "Field Is Required";
                            }
                        }
                        else if (Operators.CompareString(fldTypeArr, mData.FLDTYPE_NUMERIC, false) == 0 || Operators.CompareString(fldTypeArr, mData.FLDTYPE_DECIMAL, false) == 0)
                        {
                            if (fldValue.ToString().Length == 0)
                                fldValue = 0;
                            if (Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(fldValue)) == false)
                            {
                                if (promptUser)
                                    strErr = fldValue + " Is Not a Number (" + fldLabel + ").";
                                else
                                    fldValue = 0;
                            }
                            if (strErr.Length == 0 && Operators.CompareString(reqArr[rowCtr], "x", false) == 0 && Conversions.ToDouble(fldValue) == 0d && promptUser)
                            {
                                strErr = "Please enter a number in the " + fldLabel + " field.";
                                errType = "Field Is Required";
                            }
                        }
                        else if (Operators.CompareString(fldTypeArr, mData.FLDTYPE_DATE, false) == 0)
                        {
                            // An empty date passes the format check; the required check afterward
                            // catches it.
                            if (fldValue.ToString().Length > 0)
                            {
                                if (Information.IsDate(RuntimeHelpers.GetObjectValue(fldValue)) == false)
                                {
                                    if (promptUser)
                                        strErr = fldValue + " Is Not a Date (" + fldLabel + ").";
                                    else
                                        fldValue = DBNull.Value;
                                }
                            }

                            if (strErr.Length == 0 & Operators.CompareString(reqArr[rowCtr], "x", false) == 0 & fldValue.ToString().Length == 0 & promptUser)
                            {
                                strErr = "Please enter a date in the " + fldLabel + " field.";
                                errType = "Field Is Required";
                            }
                        }
                        else if (Operators.CompareString(fldTypeArr, mData.FLDTYPE_VARCHAR, false) == 0)
                        {
                            if (fldValue.ToString().Length > 0)
                            {
                                // The length limit defaults to 255 when the length list has no
                                // number for the field. A 300-character value in a field of length
                                // 100 gives the too-long message when prompting.
                                int fldLen = 255;
                                if (Versioned.IsNumeric(lenArr[rowCtr]))
                                    fldLen = Conversions.ToInteger(lenArr[rowCtr]);
                                if (fldValue.ToString().Length > fldLen)
                                {
                                    if (promptUser)
                                        strErr = "This value Is TOO long for the field " + fldLabel + "; value must be Not longer than " + fldLen.ToString() + " characters.";
                                    else
                                        fldValue = fldValue.ToString().Substring(0, fldLen - 1);
                                }
                            }
                            else
                                fldValue = "";

                            if (strErr.Length == 0 & Operators.CompareString(reqArr[rowCtr], "x", false) == 0 & fldValue.ToString().Length == 0 & promptUser)
                            {
                                // Required list or combo fields get the "select a value" wording,
                                // and other fields the "enter a value" wording.
                                if (ctrlArr[rowCtr].Contains("cbo") | ctrlArr[rowCtr].Contains("lst"))
                                    strErr = "Please select a value in the " + fldLabel + " list.";
                                else
                                    strErr = "Please enter a value in the " + fldLabel + " field.";
                                errType = "Field Is Required";
                            }
                        }
                        else if (Operators.CompareString(fldTypeArr, mData.FLDTYPE_MEMO, false) == 0 && Operators.CompareString(reqArr[rowCtr], "x", false) == 0 & fldValue.ToString().Length == 0 & promptUser)
                        {
                            strErr = "Please enter a value in the " + fldLabel + " field.";
                            errType = "Field Is Required";
                        }

                        // Stops at the first field with an error, so only one problem is reported
                        // per call.
                        if (strErr.Length > 0)
                            break;
                    }
                }

                if (strErr.Length > 0 & promptUser)
                    MessageBox.Show(strErr, errType, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    retVal = true;

                return retVal;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, promptUser);
                retVal = false;
            }
            finally
            {
                fldNameArr = null;
                dataTypeArr = null;
                fldLblArr = null;
                fmtArr = null;
                lenArr = null;
                descArr = null;
                reqArr = null;
                ctrlArr = null;
            }

            return retVal;
        }

        // Triggers Markers for Set='chg', Field='modified'
        internal static bool DataRowIsChanged(ref DataRow thisRow, ref DataRow thatRow, string fldNames, string fldTypes, string fldFormats)
        {
            // Compares the listed fields of two rows and returns true at the first difference,
            // skipping EditDate, Editor and IsEdited. Numbers are compared as numbers, so 1.50 and
            // 1.5 are equal; dates are compared as dates, byte-array images byte by byte, and
            // other types as text. DBNull on one side only counts as a change, and image fields
            // with the "attach" format always count as changed. Any exception also returns true.
            bool retVal = false;
            string[] fldNameArr = fldNames.Split('|');
            string[] typeArr = fldTypes.Split('|');
            string[] fldFmtArr = fldFormats.Split('|');

            int rowCtr = 0;

            try
            {
                for (rowCtr = 0; rowCtr <= fldNameArr.GetUpperBound(0); rowCtr++)
                {
                    // Edit tracking fields are not compared
                    if (fldNameArr[rowCtr] != "EditDate" && fldNameArr[rowCtr] != "Editor" && fldNameArr[rowCtr] != "IsEdited")
                    {
                        if (((thisRow[fldNameArr[rowCtr]] != DBNull.Value) & (thatRow[fldNameArr[rowCtr]] != DBNull.Value)))
                        {
                            string fldType = typeArr[rowCtr];
                            if (Operators.CompareString(fldType, mData.FLDTYPE_NUMERIC, false) == 0 || Operators.CompareString(fldType, mData.FLDTYPE_DECIMAL, false) == 0)
                            {
                                // If either value is not numeric, the field is passed over rather
                                // than compared as text.
                                if (((Versioned.IsNumeric(thisRow[fldNameArr[rowCtr]])) & (Versioned.IsNumeric(thatRow[fldNameArr[rowCtr]]))))
                                {
                                    if (Conversions.ToDouble(thisRow[fldNameArr[rowCtr]]) != Conversions.ToDouble(thatRow[fldNameArr[rowCtr]]))
                                    {
                                        retVal = true;
                                        break;
                                    }
                                }
                            }
                            else if (Operators.CompareString(fldType, mData.FLDTYPE_INT, false) == 0)
                            {
                                if (((Versioned.IsNumeric(thisRow[fldNameArr[rowCtr]])) & (Versioned.IsNumeric(thatRow[fldNameArr[rowCtr]]))))
                                {
                                    if (Conversions.ToInteger(thisRow[fldNameArr[rowCtr]]) != Conversions.ToInteger(thatRow[fldNameArr[rowCtr]]))
                                    {
                                        retVal = true;
                                        break;
                                    }
                                }
                            }
                            else if (Operators.CompareString(fldType, mData.FLDTYPE_BIGINT, false) == 0)
                            {
                                if (((Versioned.IsNumeric(thisRow[fldNameArr[rowCtr]])) & (Versioned.IsNumeric(thatRow[fldNameArr[rowCtr]]))))
                                {
                                    if (Conversions.ToLong(thisRow[fldNameArr[rowCtr]]) != Conversions.ToLong(thatRow[fldNameArr[rowCtr]]))
                                    {
                                        retVal = true;
                                        break;
                                    }
                                }
                            }
                            else if (Operators.CompareString(fldType, mData.FLDTYPE_IMAGE, false) == 0)
                            {
                                if (Operators.CompareString(fldFmtArr[rowCtr], "attach", false) == 0)
                                {
                                    // always consider THIS field 'changed'
                                    retVal = true;
                                    break;
                                }
                                else if (Information.IsArray(RuntimeHelpers.GetObjectValue(thisRow[fldNameArr[rowCtr]])) & Information.IsArray(RuntimeHelpers.GetObjectValue(thatRow[fldNameArr[rowCtr]])))
                                {
                                    byte[] imgArrOrg = (byte[])RuntimeHelpers.GetObjectValue(thisRow[fldNameArr[rowCtr]]);
                                    byte[] imgArrMod = (byte[])RuntimeHelpers.GetObjectValue(thatRow[fldNameArr[rowCtr]]);
                                    bool imgDiff = false;
                                    // Images of different lengths differ. Otherwise every byte is
                                    // compared, and the loop runs to the end even after it finds a
                                    // difference.
                                    if (imgArrOrg.Length != imgArrMod.Length)
                                        imgDiff = true;
                                    else
                                    {
                                        for (int idx = 0; idx <= imgArrOrg.GetUpperBound(0); idx++)
                                        {
                                            if (imgArrOrg[idx] != imgArrMod[idx])
                                                imgDiff = true;
                                        }
                                    }

                                    imgArrOrg = null;
                                    imgArrMod = null;
                                    if (imgDiff)
                                    {
                                        retVal = true;
                                        break;
                                    }
                                }
                                else if ((Information.IsArray(RuntimeHelpers.GetObjectValue(thisRow[fldNameArr[rowCtr]])) & !Information.IsArray(RuntimeHelpers.GetObjectValue(thatRow[fldNameArr[rowCtr]]))) | ((!Information.IsArray(RuntimeHelpers.GetObjectValue(thisRow[fldNameArr[rowCtr]]))) & Information.IsArray(RuntimeHelpers.GetObjectValue(thatRow[fldNameArr[rowCtr]]))))
                                {
                                    retVal = true;
                                    break;
                                }
                            }
                            else if (Operators.CompareString(fldType, mData.FLDTYPE_DATE, false) == 0)
                            {
                                // If either side does not parse as a date, the field is passed
                                // over.
                                if (((Information.IsDate(RuntimeHelpers.GetObjectValue(thisRow[fldNameArr[rowCtr]]))) & (Information.IsDate(RuntimeHelpers.GetObjectValue(thatRow[fldNameArr[rowCtr]])))))
                                {
                                    if ((DateTime.Compare(Conversions.ToDate(thisRow[fldNameArr[rowCtr]]), Conversions.ToDate(thatRow[fldNameArr[rowCtr]]))) != 0)
                                    {
                                        retVal = true;
                                        break;
                                    }
                                }
                            }
                            else if (Operators.CompareString(thisRow[fldNameArr[rowCtr]].ToString(), thatRow[fldNameArr[rowCtr]].ToString(), false) != 0)
                            {
                                retVal = true;
                                break;
                            }
                        }
                        else if (thisRow[fldNameArr[rowCtr]] == DBNull.Value)
                        {
                            if (thatRow[fldNameArr[rowCtr]] == DBNull.Value)
                                continue;
                            retVal = true;
                            break;
                        }
                        else if (thatRow[fldNameArr[rowCtr]] == DBNull.Value)
                        {
                            retVal = true;
                            break;
                        }
                    }
                }

                return retVal;
            }
            catch (Exception ex)
            {
                retVal = true;
                gLogs.WriteToLog(ref ex, false);
            }
            finally
            {
                fldNameArr = null;
                typeArr = null;
                fldFmtArr = null;
            }

            return retVal;
        }

        /// <summary>
        /// Uses DataTable.Compute to count other rows in navTbl that have the same value in
        /// dupCheckFld, are not deleted and have the same IsActive value, limited to the same
        /// parent when parentKeyFld is given. A row marked deleted in dRow is never checked. A
        /// match shows or logs a message and returns true; an error is logged and returns false.
        /// </summary>
        internal static bool DataRowIsDuplicate(ref DataTable navTbl, ref DataRow dRow, string dupCheckFld, string parentKeyFld, bool promptUser)
        {
            bool retVal = false;

            try
            {
                if ((dRow != null) && (dupCheckFld.Length > 0 && (Operators.CompareString(dRow[mData.FLD_DELETE].ToString(), "Yes", false) != 0)))
                {
                    string currentVal = dRow[dupCheckFld].ToString();
                    string keyVal = dRow[gBase._keyFld].ToString();
                    string activeVal = dRow["IsActive"].ToString();
                    // With field Name, value Acme and active value Yes, the filter reads Name =
                    // 'Acme' AND <key column> <> '<this key>' AND IsDeleted = 'No' AND IsActive =
                    // 'Yes'.
                    string filterText = dupCheckFld + " = '" + currentVal.Replace("'", "''") + "' AND " + gBase._keyFld + " <> '" + gBase.EscapeQuotes(keyVal) + "' AND IsDeleted = 'No' AND IsActive = '" + gBase.EscapeQuotes(activeVal) + "'";

                    if (parentKeyFld.Length > 0)
                        filterText = parentKeyFld + " = '" + gBase.EscapeQuotes(dRow[parentKeyFld].ToString()) + "' AND " + filterText;

                    // Compute counts only the rows already loaded into navTbl, so records that are
                    // not in the navigator table are not considered.
                    object nRetVal = navTbl.Compute("COUNT(" + gBase._keyFld + ")", filterText);

                    if (nRetVal != null && Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(nRetVal)) && Conversions.ToInteger(nRetVal) > 0)
                    {
                        string errString = "This is a duplicate record; please change the " + currentVal + " value to make it unique.";
                        if (promptUser)
                            MessageBox.Show(errString, "Duplicate Record", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            gLogs.WriteErrorLog(errString);

                        retVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

            return retVal;
        }

        /// <summary>
        /// Adds copyCtr copies of rowToCopy to newTbl, asking the user how many when copyCtr is 0.
        /// Each copy gets a new key, the source's value for every other column by name, optionally
        /// the next auto number, and a "Copy n" suffix on copyField. The source row must therefore
        /// have all of newTbl's columns. Returns the number of copies added, -9 when the user
        /// cancels the prompt, 0 when the user declines a large count, or -1 on error.
        /// </summary>
        internal static int CopyRecord(ref DataRow rowToCopy, ref DataTable newTbl, string copyField, string autoNumField, bool autoNumIsItem, string nextAutoNo, int copyCtr = 0)
        {
            int recCtr = 0;
            string numCopies = "";

            int autoNum = 0;
            int newRow = 0;
            int colCtr = 0;

            try
            {
                if (rowToCopy != null)
                {
                    bool doCopy = true;

                    // Ask how many copies to make
                    if (copyCtr == 0)
                    {
                        while (true)
                        {
                            // The prompt repeats until the text is numeric or empty. Empty text,
                            // which includes Cancel, stops the copy with -9.
                            numCopies = Interaction.InputBox("How many copies to you want to make?", "Enter Number", "1");
                            if (numCopies.Length == 0)
                            {
                                recCtr = -9;
                                doCopy = false;
                                break;
                            }

                            // invalid number repeat prompt
                            else if (Versioned.IsNumeric(numCopies) == false)
                                MessageBox.Show("Please enter a valid number.", "Not A Number", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            // got valid number...
                            else
                                break;
                        }

                        if (doCopy)
                        {
                            // More than 10 copies asks for confirmation, so 25 answered with No
                            // makes nothing; a count of zero or less makes no copies.
                            if (Conversions.ToInteger(numCopies) > 10 && MessageBox.Show("Are you sure you want to create " + numCopies + " copies?", "That's Quite A Lot!??", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                doCopy = false;
                            else
                                copyCtr = Conversions.ToInteger(numCopies);
                        }
                    }

                    // If user STILL wants copies (opt out)...
                    if (doCopy && copyCtr > 0)
                    {
                        // newTbl is emptied first, so afterward it holds only the copies made by
                        // this call.
                        if (newTbl.Rows.Count > 0)
                            newTbl.Rows.Clear();                                 // newTbl is not unique when > 0

                        if (autoNumField.Length > 0 && Versioned.IsNumeric(nextAutoNo))
                            autoNum = Conversions.ToInteger(nextAutoNo);

                        int copyIdx = copyCtr;
                        for (newRow = 1; newRow <= copyIdx; newRow++)
                        {
                            var newCopy = newTbl.NewRow();

                            int fldCtr = newTbl.Columns.Count - 1;
                            for (colCtr = 0; colCtr <= fldCtr; colCtr++)
                            {
                                string fldName = newTbl.Columns[colCtr].ColumnName;

                                if (autoNumField.Length > 0 & Operators.CompareString(fldName, autoNumField, false) == 0)
                                {
                                    // Auto numbers count up from nextAutoNo, one per copy. As an
                                    // item number the value is zero-padded to three digits, so 7
                                    // and 8 become "007" and "008".
                                    if (autoNumIsItem) // Convert back to 3 digit for display
                                        newCopy[fldName] = autoNum.ToString().PadLeft(3, '0');
                                    else
                                        newCopy[fldName] = autoNum;
                                    autoNum += 1;
                                }
                                else
                                    newCopy[fldName] = RuntimeHelpers.GetObjectValue(rowToCopy[fldName]);
                            }

                            // The key is set after the column loop, so it replaces the key copied
                            // from the source row.
                            newCopy[gBase._keyFld] = mData.CreateUniqueID();                                        // make sure key is unique

                            if (copyField.Length > 0)
                            {
                                string copyVal = rowToCopy[copyField].ToString().Trim();                               // trim so the length check works

                                // "Widget" becomes "Widget - Copy 1", "Widget - Copy 2" and so on;
                                // an empty value becomes "Copy 1".
                                newCopy[copyField] = copyVal.Length <= 0 ? "Copy " + newRow.ToString() : copyVal + " - Copy " + newRow.ToString();
                            }

                            newTbl.Rows.Add(newCopy);
                            recCtr += 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                recCtr = -1;
            }

            return recCtr;
        }

        /// <summary>
        /// Finds the active lookup row for tableName and fieldName and turns its List_Values into a
        /// list. The result is a built-in list, a range of years around the current year, the
        /// distinct non-empty first-column values of Select_Query when List_Values is "SELECT
        /// QUERY", or otherwise the distinct trimmed parts of a ';'-separated list. With no lookup
        /// row, the default case yields an empty list.
        /// </summary>
        internal static ArrayList SysLookupsFieldValues(string tableName, string fieldName)
        {
            ArrayList funcRetValue = new ArrayList();
            string optionList = "";
            string selectQuery = "";

            int idx = 0;

            try
            {
                bool wasInitialized = false;
                if (gBase.IsObjectInitialized(ref wasInitialized, gBase._tblSysLkups) == true)
                {
                    DataTable dTbl = gBase.ReadTableData(gBase._tblSysLkups, false, 0, "Table_Name = '" + gBase.EscapeQuotes(tableName) + "' AND Field_Name = '" + gBase.EscapeQuotes(fieldName) + "' AND " + mData.FILTER_ACTIVE, "", false, false);
                    if (dTbl != null)
                    {
                        if (dTbl.Rows.Count > 0)
                        {
                            // Only the first matching row is used when several match.
                            optionList = dTbl.Rows[0]["List_Values"].ToString();
                            selectQuery = dTbl.Rows[0]["Select_Query"].ToString();
                        }

                        dTbl = null;
                    }

                    switch (optionList)
                    {
                        case "Weekdays":
                            {
                                funcRetValue = gText.GenerateDayList();
                                break;
                            }

                        case "Months":
                            {
                                funcRetValue = gText.GenerateMonthList();
                                break;
                            }

                        // Year ranges include both ends as integers. For the current year Y, "-5
                        // to +10" yields Y-5 through Y+10, sixteen entries.
                        case "Years (-5 to +10)":
                            {
                                int thisYr = DateAndTime.Today.Year;
                                int fromYr = thisYr - 5;
                                int toYr = thisYr + 10;

                                for (idx = fromYr; idx <= toYr; idx++)
                                    funcRetValue.Add(idx);
                                break;
                            }

                        case "Years (-10 to +20)":
                            {
                                int thisYr = DateAndTime.Today.Year;
                                int fromYr = thisYr - 10;
                                int toYr = thisYr + 20;

                                for (idx = fromYr; idx <= toYr; idx++)
                                    funcRetValue.Add(idx);
                                break;
                            }

                        case "Years (-20 to +5)":
                            {
                                int thisYr = DateAndTime.Today.Year;
                                int fromYr = thisYr - 20;
                                int toYr = thisYr + 5;

                                for (idx = fromYr; idx <= toYr; idx++)
                                    funcRetValue.Add(idx);
                                break;
                            }

                        case "Years (-50 to +50)":
                            {
                                int thisYr = DateAndTime.Today.Year;
                                int fromYr = thisYr - 50;
                                int toYr = thisYr + 50;

                                for (idx = fromYr; idx <= toYr; idx++)
                                    funcRetValue.Add(idx);
                                break;
                            }

                        case "States (Abbreviations)":
                            {
                                funcRetValue = gText.GenerateStateList();
                                break;
                            }

                        case "States (Full Name)":
                            {
                                funcRetValue = gText.GenerateStateList(true);
                                break;
                            }

                        case "SELECT QUERY":
                            {
                                if (selectQuery.Length > 0)
                                {
                                    // The query runs as written on the current connection, and
                                    // only column 0 of the result is used.
                                    var lookupTbl = gData.ReadDataTable(mData.CurrentConnectionString, selectQuery, "");
                                    if (lookupTbl is object)
                                    {
                                        if (lookupTbl.Rows.Count > 0)
                                        {
                                            int rowCtr = lookupTbl.Rows.Count - 1;
                                            for (idx = 0; idx <= rowCtr; idx++)
                                            {
                                                string lookupValue = lookupTbl.Rows[idx][0].ToString();
                                                if (lookupValue.Length > 0)
                                                {
                                                    if (funcRetValue.Contains(lookupValue) == false)
                                                        funcRetValue.Add(lookupValue);
                                                }
                                            }
                                        }

                                        lookupTbl = null;
                                    }
                                }

                                break;
                            }

                        default:
                            {
                                // Static semicolon separated fixed list
                                string[] textValueList = optionList.Split(';');
                                for (idx = 0; idx < textValueList.Length; idx++)
                                {
                                    var newVal = textValueList[idx];
                                    newVal = newVal.Trim();
                                    if (newVal.Length > 0)
                                    {
                                        if (funcRetValue.Contains(newVal) == false)
                                            funcRetValue.Add(newVal);
                                    }
                                }

                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }

            return funcRetValue;
        }

        /// <summary>
        /// Same create, use and close-if-created pattern as the finally-based readers, written
        /// inline: the object is closed only when this call created it. Exceptions are not caught
        /// here and reach the caller.
        /// </summary>
        internal static string KeyIDByFilter(string tableName, string alternateFilter)
        {
            string funcRetValue = "";

            if (tableName.Length > 0)
            {
                bool WasInitialized = false;
                var tblObj = gBase.ReferenceToTableObject(ref WasInitialized, tableName);

                if (tblObj != null)
                {
                    funcRetValue = tblObj.KeyIDByFilter(alternateFilter);

                    if (WasInitialized == false)
                        gBase.CloseAppObject(tableName);
                }
            }

            return funcRetValue;
        }

        /// <summary>
        /// The table object copies the record matching filterText and applies the paired fieldList
        /// and valueList. Its text result is returned, or "" for an empty table name or unreachable
        /// object.
        /// </summary>
        internal static string CopyRecordByFilter(string tableName, string filterText, ArrayList fieldList, ArrayList valueList)
        {
            string funcRetValue = "";

            if (tableName.Length > 0)
            {
                bool WasInitialized = false;
                var tblObj = gBase.ReferenceToTableObject(ref WasInitialized, tableName);

                if (tblObj != null)
                {
                    funcRetValue = tblObj.CopyRecordByFilter(filterText, fieldList, valueList);

                    if (WasInitialized == false)
                        gBase.CloseAppObject(tableName);
                }
            }

            return funcRetValue;
        }

        /// <summary>
        /// Passes the purge, undelete, navigator and refresh options straight to the table object's
        /// DeleteRecord. The key may be rewritten by reference.
        /// </summary>
        internal static bool DeleteRecordByNameOrKey(string tableName, string recordKeyID, bool promptUser, bool purgeRecord = false, bool unDeleteRecord = false, string navigatorValue = "", bool doRefresh = true)
        {
            bool funcRetValue = false;

            if (tableName.Length > 0)
            {
                bool WasInitialized = false;
                var tblObj = gBase.ReferenceToTableObject(ref WasInitialized, tableName);

                if (tblObj != null)
                {
                    funcRetValue = tblObj.DeleteRecord(ref recordKeyID, promptUser, purgeRecord, unDeleteRecord, navigatorValue, doRefresh);

                    if (WasInitialized == false)
                        gBase.CloseAppObject(tableName);
                }
            }

            return funcRetValue;
        }

        /// <summary>
        /// The target table's object does the update using the source row and the source table's
        /// name. It is closed afterward if this call created it.
        /// </summary>
        internal static bool UpdateRelatedDataRow(ref DataRow sourceRow, string sourceTableName, string targetTableName, bool promptUser, bool doRefresh = true)
        {
            bool funcRetValue = false;

            if (targetTableName.Length > 0)
            {
                bool WasInitialized = false;
                var tblObj = gBase.ReferenceToTableObject(ref WasInitialized, targetTableName);

                if (tblObj != null)
                {
                    funcRetValue = tblObj.UpdateRelatedDataRow(ref sourceRow, sourceTableName, promptUser, doRefresh);

                    if (WasInitialized == false)
                        gBase.CloseAppObject(targetTableName);
                }
            }

            return funcRetValue;
        }

        internal static void DefaultValuesInit(ref string[] defaultValues, string fieldNames, string fieldTypes, string fieldCalcs, string tableName)
        {
            string[] fldNameArr = fieldNames.Split('|');
            string[] fldTypeArr = fieldTypes.Split('|');
            string[] calcArr = fieldCalcs.Split('|');

            // user pref for default value (only if not set by calculated default values)
            string tmpDefaultValue = "";

            int fldCtr = 0;

            try
            {
                if (defaultValues != null)
                    return;

                // The array is created before the loop, so an exception partway through leaves a
                // partly filled array rather than null.
                defaultValues = new string[fldNameArr.GetUpperBound(0) + 1];

                int calcCtr = calcArr.GetUpperBound(0);
                for (fldCtr = 0; fldCtr <= calcCtr; fldCtr++)
                {
                    tmpDefaultValue = "";

                    string defType = calcArr[fldCtr].Trim();
                    if (defType.Length > 0)
                    {
                        // The text is upper-cased before matching, so "@today" matches as well as
                        // "@TODAY".
                        if (defType.ToUpper().StartsWith("@DEFAULT") | defType.ToUpper().StartsWith("@TODAY") | defType.ToUpper().StartsWith("@CREAT") | defType.ToUpper().StartsWith("@COPYRIGHT") | defType.ToUpper().StartsWith("@SYSTEMSETTING"))
                            // set up default value marker
                            tmpDefaultValue = gCalcs.EvaluateFieldFormula(defType, "", "", fldTypeArr[fldCtr]);
                    }
                    else
                        tmpDefaultValue = gPrefs.UserPrefRead(tableName, fldNameArr[fldCtr] + "-DEF");

                    // Convert nulls to blanks
                    if (tmpDefaultValue is null)
                        tmpDefaultValue = "";
                    // Null results are stored as "", so every filled slot holds a string.
                    defaultValues[fldCtr] = tmpDefaultValue;
                }

                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                fldNameArr = null;
                fldTypeArr = null;
                calcArr = null;
            }
        }

        /// <summary>
        /// Initializes the default array if needed, then writes it into dRow. The key column always
        /// gets a new unique ID. Every other field takes its non-empty default converted to the
        /// column type; values that do not convert, and image fields, are skipped. A default of
        /// "12" in an int field stores 12, while "abc" is skipped.
        /// </summary>
        internal static void DefaultValuesApplyToRow(ref DataRow dRow, ref string[] defaultValues, string fieldNames, string fieldTypes, string fieldCalcs, string tableName)
        {
            string[] fldNameArr = fieldNames.Split('|');
            string[] fldTypeArr = fieldTypes.Split('|');

            int fldCtr = 0;

            try
            {
                if (defaultValues is null)
                    DefaultValuesInit(ref defaultValues, fieldNames, fieldTypes, fieldCalcs, tableName);
                // The array is still null only if DefaultValuesInit failed before creating it.
                if (defaultValues is null)
                    return;
                int calcCtr = fldNameArr.GetUpperBound(0);
                for (fldCtr = 0; fldCtr <= calcCtr; fldCtr++)
                {
                    // The key column is matched against the cached key name and always gets a
                    // fresh ID, whatever its default holds.
                    if (Operators.CompareString(fldNameArr[fldCtr], gBase._keyFld, false) == 0)
                        dRow[fldNameArr[fldCtr]] = mData.CreateUniqueID();
                    else
                    {
                        string tmpDefaultValue = defaultValues[fldCtr];
                        if (tmpDefaultValue is object && tmpDefaultValue.Length > 0)
                        {
                            string fldType = fldTypeArr[fldCtr];
                            if (Operators.CompareString(fldType, mData.FLDTYPE_BIGINT, false) == 0)
                            {
                                if (Versioned.IsNumeric(tmpDefaultValue))
                                    dRow[fldNameArr[fldCtr]] = Conversions.ToLong(tmpDefaultValue);
                            }
                            else if (Operators.CompareString(fldType, mData.FLDTYPE_INT, false) == 0)
                            {
                                if (Versioned.IsNumeric(tmpDefaultValue))
                                    dRow[fldNameArr[fldCtr]] = Conversions.ToInteger(tmpDefaultValue);
                            }
                            else if (Operators.CompareString(fldType, mData.FLDTYPE_NUMERIC, false) == 0 || Operators.CompareString(fldType, mData.FLDTYPE_DECIMAL, false) == 0)
                            {
                                if (Versioned.IsNumeric(tmpDefaultValue))
                                    dRow[fldNameArr[fldCtr]] = Conversions.ToDouble(tmpDefaultValue);
                            }
                            else if (Operators.CompareString(fldType, mData.FLDTYPE_DATE, false) == 0)
                            {
                                if (Information.IsDate(tmpDefaultValue))
                                    dRow[fldNameArr[fldCtr]] = Conversions.ToDate(tmpDefaultValue);
                            }
                            else if (Operators.CompareString(fldType, mData.FLDTYPE_IMAGE, false) != 0)
                                // No images for default values...
                                dRow[fldNameArr[fldCtr]] = tmpDefaultValue;
                        }
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
            finally
            {
                fldNameArr = null;
                fldTypeArr = null;
            }
        }

        /// <summary>
        /// Returns the default at the position where fieldName appears in fldNames. Returns "" when
        /// there is no array or no such field. The match is exact and case-sensitive.
        /// </summary>
        internal static string DefaultValueByFieldName(ref string[] defaultValues, string fldNames, string fieldName)
        {
            string funcRetValue = "";
            string[] fldArr = fldNames.Split('|');

            int fldCtr = 0;

            try
            {
                if (defaultValues != null)
                {
                    for (fldCtr = 0; fldCtr <= fldArr.GetUpperBound(0); fldCtr++)
                    {
                        if (Operators.CompareString(fldArr[fldCtr], fieldName, false) == 0)
                        {
                            funcRetValue = defaultValues[fldCtr];
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
                funcRetValue = "";
            }
            finally
            {
                fldArr = null;
            }

            return funcRetValue;
        }

        /// <summary>
        /// Replaces the default at fieldName's position, and stops at the first match. An unknown
        /// name changes nothing. A null array throws inside the loop and the error is logged.
        /// </summary>
        internal static void DefaultValuesUpdateByField(ref string[] defaultValues, string fieldName, string newDefaultValue, string fldNames)
        {
            string[] fldArr = fldNames.Split('|');
            int fldCtr = 0;

            try
            {
                for (fldCtr = 0; fldCtr <= fldArr.GetUpperBound(0); fldCtr++)
                {
                    if (Operators.CompareString(fldArr[fldCtr], fieldName, false) == 0)
                    {
                        defaultValues[fldCtr] = newDefaultValue;
                        break;
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
            finally
            {
                fldArr = null;
            }
        }
        #endregion
    }
}
