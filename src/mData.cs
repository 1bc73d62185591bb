/*
 * Keeps track of the database the application is working with and offers helper dialogs for
 * choosing and using databases. The current database path is loaded lazily from user preferences
 * or a default-path file. Each read of CurrentDatabase rebuilds the matching connection string and
 * database type in shared static fields. SQL Server login details, the server list and the
 * database list are stored in two places, with fallbacks between them. PromptUserForServerInfo
 * merges saved server and database lists with the databases read from the server, shows
 * dlgSQLBrowse, and saves the user's choices. The type helpers classify a path or connection
 * string by substring tests, checked in a fixed order where the first match wins.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace BaseCode6
{
    static partial class mData
    {
        /// <summary>
        /// Name of the default-path file: the custom application title followed by " DP.txt". For
        /// example, a title of "Sales" gives "Sales DP.txt".
        /// </summary>
        internal static string AppDefaultPathFileName
        {
            get
            {
                return gApp.AppTitleCustom + " DP.txt";
            }
        }

        /// <summary>
        /// Pipe-delimited list of import choices: every database type, then Excel, then CSV. XML is
        /// offered for export but not for import.
        /// </summary>
        internal static string ImportTypesAll
        {
            get { return gBase.DatabaseTypesAll + "|" + FileTypeExcel + "|" + FileTypeCSV; }
        }
        /// <summary>
        /// Export choices in fixed order: Access, Excel, XML, CSV, BDF. Callers split the list on
        /// the pipe.
        /// </summary>
        internal static string ExportTypesAll
        {
            get { return FileTypeAccess + "|" + FileTypeExcel + "|" + FileTypeXML + "|" + FileTypeCSV + "|" + FileTypeBDF; }
        }
        #region "Open Databases"

        /// <summary>
        /// When the cached path is empty, it falls back to the last-opened database. Every read of
        /// a non-empty path rebuilds _currentConnString and _currentDatabaseType, so reading this
        /// property refreshes both as a side effect.
        /// </summary>
        internal static string CurrentDatabase
        {
            get
            {
                if (_currentDatabase.Length == 0)
                {
                    _currentDatabase = AppLastOpenDatabase;
                }
                if (_currentDatabase.Length > 0)
                {
                    // Empty login name and password are passed, so the string is built only from
                    // the path and the fixed flags.
                    _currentConnString = CreateConnectionString(_currentDatabase, "", "", false, false, false, true);
                    // An empty connection string means the path could not be used. Both the path
                    // and the type are cleared, so the next read tries AppLastOpenDatabase again.
                    if (_currentConnString.Length == 0)
                    {
                        _currentDatabase = "";
                        _currentDatabaseType = "";
                    }
                    else
                    {
                        // The type is derived from the path only after a connection string has
                        // been built from it.
                        _currentDatabaseType = DatabaseTypeFromPath(ref _currentDatabase, false);
                    }
                }
                return _currentDatabase;
            }
            set
            {
                // The path is saved to preferences and the database history on every assignment,
                // even when it equals the current path.
                AppLastOpenDatabase = value;
                // Data objects restart only when the path actually changes, and before the new
                // path is stored. Assigning the same path twice restarts nothing.
                if (value != _currentDatabase)
                {
                    RestartDataObjects();
                    _currentDatabase = value;
                }
            }
        }

        internal static string AppLastOpenDatabase
        {
            get
            {
                // A value saved in preferences wins; the default-path file is read only when
                // preferences hold nothing.
                string databasePath = gPrefs.UserPrefRead(_sectionKey, "LastOpenDatabase");
                if (databasePath.Length == 0)
                {
                    ReadDefaultPathFile(ref databasePath);
                    // Only local file paths are checked against the disk. A path containing "SQL"
                    // in any case, or containing a double backslash as a network share does, is
                    // returned without checking.
                    if ((databasePath.Length > 0) && !databasePath.ToUpper().Contains("SQL") && ! databasePath.Contains(@"\\"))
                    {
                        bool isValid = System.IO.File.Exists(databasePath);
                        if (isValid)
                        {
                            string databaseFolder = System.IO.Path.GetDirectoryName(databasePath);
                            databaseFolder = CheckSeparator(databaseFolder);
                            // 03-20-2022  Just in case someone copied the wrong DP file or deleted the directory (or files), create the DatabaseFolder
                            if (!Directory.Exists(databaseFolder)) { Directory.CreateDirectory(databaseFolder); }
                        }
                        else {
                            // A local path whose file is missing is dropped, so the caller sees no
                            // last database.
                            databasePath = "";
                        }
                    }
                }
                return databasePath;
            }
            set
            {
                // Saves the last-opened path, then adds it to the history list. A value already in
                // the list is not added again.
                gPrefs.UserPrefSave(_sectionKey, "LastOpenDatabase", value);
                System.Collections.ArrayList databases = gPrefs.PrefDatabaseList;
                // Both branches add the value when the list is empty; the Contains test only
                // matters for a non-empty list.
                if (databases.Count > 0)
                {
                    if (!databases.Contains(value))
                    {
                        databases.Add(value);
                    }
                }
                else
                {
                    databases.Add(value);
                }

                // Rebuilds the stored history as a pipe-joined string. For example, ["a.mdb",
                // "b.mdb"] plus "c.mdb" is saved as "a.mdb|b.mdb|c.mdb".
                string tempStrAll = "";
                foreach (string x in databases)
                {
                    string tempStr = x;
                    tempStrAll += tempStr + "|";
                }
                // Removes the trailing pipe left by the loop; an empty list is saved as an empty
                // string.
                tempStrAll = tempStrAll.TrimEnd('|');
                gPrefs.UserPrefSave(_sectionKey, "DatabaseList", tempStrAll);
            }
        }

        #endregion

        /// <summary>
        /// Holds the connection string last built by the CurrentDatabase getter; it can also be set
        /// directly.
        /// </summary>
        internal static string CurrentConnectionString { get { return _currentConnString; } set { _currentConnString = value; } }
        internal static string CurrentDatabaseType { get { return _currentDatabaseType; } set { _currentDatabaseType = value; } }

        #region "Sql Database Login Info"

        internal static string SQLRoleName
        {
            get
            {
                // The role name is cached once found and is not re-read from storage while
                // non-empty. The search order is: system setting, then the encrypted user
                // preference under _sqlSectionKey, then SQLRoleNameDefault.
                if (_sqlRoleName.Length == 0)
                {
                    _sqlRoleName = "";
                    object value = ReadSystemSetting("SQLRoleName", true);
                    if (value != null)
                    {
                        _sqlRoleName = value.ToString();
                    }
                    if (_sqlRoleName.Length == 0)
                    {
                        _sqlRoleName = UserPrefRead(_sqlSectionKey, "SQLRoleName", true).ToString();
                    }
                    if (_sqlRoleName.Length == 0)
                    {
                        _sqlRoleName = SQLRoleNameDefault;
                    }
                }
                return _sqlRoleName;
            }
            set
            {
                // Empty values are ignored, so the setter cannot clear a saved name. A non-empty
                // name updates the cache and both stores, with encryption requested.
                if (value.Length > 0)
                {
                    _sqlRoleName = value;
                    SaveSystemSetting("SQLRoleName", value, true);
                    UserPrefSave(_sqlSectionKey, "SQLRoleName", value, true);
                }
            }
        }

        internal static string SQLRolePassword
        {
            get
            {
                // Uses the same cached, three-step lookup as SQLRoleName, ending at
                // SQLRolePasswordDefault.
                if (_sqlRolePwd.Length == 0)
                {
                    _sqlRolePwd = "";
                    object value = ReadSystemSetting("SQLRolePassword", true);
                    if (value != null)
                    {
                        _sqlRolePwd = value.ToString();
                    }
                    if (_sqlRolePwd.Length == 0)
                    {
                        _sqlRolePwd = UserPrefRead(_sqlSectionKey, "SQLRolePassword", true).ToString();
                    }
                    if (_sqlRolePwd.Length == 0)
                    {
                        _sqlRolePwd = SQLRolePasswordDefault;
                    }
                }
                return _sqlRolePwd;
            }
            set
            {
                // Like the role name, an empty password is ignored, and a non-empty one is written
                // to the cache and both encrypted stores.
                if (value.Length > 0)
                {
                    _sqlRolePwd = value;
                    SaveSystemSetting("SQLRolePassword", value, true);
                    UserPrefSave(_sqlSectionKey, "SQLRolePassword", value, true);
                }
            }
        }

        // We now use the Default Instance if one is specified so we need to remember it
        internal static string SQLServerName
        {
            // Not cached: each read goes to the system setting, then the user preference. It
            // returns an empty string when neither holds a value, since there is no default.
            get
            {
                string serverName = "";
                object setting = ReadSystemSetting("SQLServerName", true);
                if (setting != null)
                {
                    serverName = setting.ToString();
                }
                if (serverName.Length == 0)
                {
                    serverName = UserPrefRead(_sqlSectionKey, "SQLServerName", true).ToString();
                }
                return serverName;
            }
            set
            {
                if (value.Length > 0)
                {
                    SaveSystemSetting("SQLServerName", value, true);
                    UserPrefSave(_sqlSectionKey, "SQLServerName", value, true);
                }
            }
        }

        internal static string SQLServerList
        {
            // Uncached pipe-delimited server list, read with the same two-store fallback as
            // SQLServerName.
            get
            {
                string serverList = "";
                object setting = ReadSystemSetting("SQLServerList", true);
                if (setting != null)
                {
                    serverList = setting.ToString();
                }
                if (serverList.Length == 0)
                {
                    serverList = UserPrefRead(_sqlSectionKey, "SQLServerList", true).ToString();
                }
                return serverList;
            }
            set
            {
                // An empty list is never saved, so the stored list can be replaced but not
                // cleared.
                if (value.Length > 0)
                {
                    SaveSystemSetting("SQLServerList", value, true);
                    UserPrefSave(_sqlSectionKey, "SQLServerList", value, true);
                }
            }
        }

        internal static string SQLDatabaseList
        {
            get
            {
                // The server part is stripped only from values taken from the user preference
                // fallback. A value read from the system setting is returned as stored.
                string dbList = "";
                object setting = ReadSystemSetting("SQLDatabaseList", true);
                if (setting != null)
                {
                    dbList = setting.ToString();
                }
                if (dbList.Length == 0)
                {
                    dbList = UserPrefRead(_sqlSectionKey, "SQLDatabaseList", true).ToString();
                    // Each entry of the form server, SQL_DELIM, database keeps only the text after
                    // the first delimiter. Entries without the delimiter are left unchanged, and
                    // the list is re-joined with pipes.
                    if ((dbList.Length > 0) && dbList.Contains(SQL_DELIM))
                    {
                        var dbs = dbList.Split('|');
                        int i;
                        var loopTo = (int)dbs.GetUpperBound(0);
                        for (i = 0; i <= loopTo; i++)
                        {
                            if (dbs[i].Contains(SQL_DELIM))
                            {
                                dbs[i] = dbs[i].Substring(dbs[i].IndexOf(SQL_DELIM) + SQL_DELIM.Length);
                            }
                        }
                        dbList = string.Join("|", dbs);
                    }
                }
                return dbList;
            }
            set
            {
                // The whole value is cut once, after the first SQL_DELIM found anywhere in it,
                // before it is saved.
                if (value.Length > 0)
                {
                    if (value.Contains(SQL_DELIM))
                    {
                        value = value.Substring(value.IndexOf(SQL_DELIM) + SQL_DELIM.Length);
                    }
                    // Checked again because the cut can leave nothing, for example when the value
                    // ends with the delimiter.
                    if (value.Length > 0)
                    {
                        SaveSystemSetting("SQLDatabaseList", value, true);
                        UserPrefSave(_sqlSectionKey, "SQLDatabaseList", value, true);
                    }
                }
            }
        }

        #endregion

        #region "Data Store Methods"
        /// <summary>
        /// Passes the exception and options straight to gLogs, so callers in this class log through
        /// one point.
        /// </summary>
        internal static void WriteToLog(ref Exception ex, bool showErrorMessage = false, string additionalInfo = "")
        {
            gLogs.WriteToLog(ref ex, showErrorMessage, additionalInfo);
        }

        internal static void WriteErrorLog(string userMessage, string techMessage = "", bool showErrorMessage = false)
        {
            gLogs.WriteErrorLog(userMessage, techMessage, showErrorMessage);
        }
        internal static void ShowProgressBar(string currentMessage)
        {
            gWait.ShowProgressBar(currentMessage);
        }
        internal static object ReadSystemSetting(string settingKey, bool encryptSetting)
        {
            return "";
        }

        internal static void SaveSystemSetting(string settingKey, string settingValue, bool encryptSetting)
        {
        }

        /// <summary>
        /// Returns the preference as an object, so callers here convert it with ToString.
        /// Encryption defaults to off.
        /// </summary>
        internal static object UserPrefRead(string sectionKey, string settingKey, bool encryptSetting = false)
        {
            return gPrefs.UserPrefRead(sectionKey, settingKey, encryptSetting);
        }

        internal static void UserPrefSave(string sectionKey, string settingKey, string settingValue, bool encryptSetting = false)
        {
            gPrefs.UserPrefSave(sectionKey, settingKey, settingValue, encryptSetting);
        }

        #endregion

        #region "High Level Methods - UI Dialogs/Simple functions"
        /// <summary>
        /// Shows a list of database types and returns the one the user picks. When a new database
        /// is being created, the narrower new-database list is used instead. A list with no pipe
        /// holds a single type, which is returned without showing a dialog.
        /// </summary>
        internal static string PromptUserForDatabaseType(string currentDatabaseType, bool excludeCurrentType = false, bool isNewDatabase = false)
        {
            string databaseType = "";
            string allTypes = gBase.DatabaseTypesAll;
            try
            {
                if (isNewDatabase)
                {
                    allTypes = gBase.DatabaseTypesAllNewDB;
                }
                if (!allTypes.Contains("|"))
                {
                    databaseType = allTypes;
                }
                else
                {
                    databaseType = gDialogs.ShowListBox(allTypes, currentDatabaseType, "Choose Database Type");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with a message shown to the user, and an empty type is
                // returned.
                WriteToLog(ref ex, true);
                databaseType = "";
            }
            return databaseType;
        }

        /// <summary>
        /// Lets the user edit only the login details for the current connection. The browse dialog
        /// is called in login-only mode, so no server or database lists are built.
        /// </summary>
        internal static void PromptUserToUpdateServerInfo(bool updateloginInfoOnly = false)
        {
            string serverName = "";
            string databaseName = CurrentDatabase;
            string loginName = "";
            string loginPwd = "";
            bool useWinAuth = false;
            string databaseType = CurrentDatabaseType;

            try
            {
                // For a SQL database, the current path is split into server and database names.
                // For other types, the saved SQL server is offered and the database name is left
                // empty.
                if (databaseType == FileTypeSQL || databaseType == FileTypeSQLEXP)
                {
                    SplitDBServerAndDatabaseName(ref databaseName, ref serverName);
                }
                else
                {
                    databaseName = "";
                    serverName = SQLServerName;
                }
                loginName = SQLRoleName;
                loginPwd = SQLRolePassword;

                bool dlgReturn = PromptUserForServerInfo(ref serverName, ref databaseName, ref loginName, ref loginPwd, ref useWinAuth, false, true, true);
                if (dlgReturn)
                {
                    // Choosing Windows authentication empties the name and password. The setters
                    // ignore empty values, so the stored login then stays as it was.
                    if (useWinAuth) { loginName = ""; loginPwd = ""; }
                    if (databaseType == FileTypeSQL || databaseType == FileTypeSQLEXP)
                    {
                        // Credentials are stored only when the current database is a SQL type. The
                        // confirmation message appears whenever the dialog returns true.
                        SQLRoleName = loginName;
                        SQLRolePassword = loginPwd;
                    }
                    MessageBox.Show("The Login information has been updated.", "Update Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                WriteToLog(ref ex, true);

            }
        }

        /// <summary>
        /// Gathers server and database choices, shows the SQL browse dialog, and saves what the
        /// user picks. Unless updateloginInfoOnly is set, the last-used server and database come
        /// from preferences. The database list is read live from the server and merged with the
        /// saved list. The server list is merged with the saved one. On success, both lists are
        /// written back in pipe-delimited form.
        /// </summary>
        internal static bool PromptUserForServerInfo(ref string serverName, ref string databaseName, ref string loginName, ref string loginPwd, ref bool useWinAuth, bool isNewDatabase, bool updateloginInfo = false, bool updateloginInfoOnly = false)
        {
            bool success;
            dlgSQLBrowse dlg = new dlgSQLBrowse();
            ArrayList databaseList = new ArrayList();
            ArrayList serverList = new ArrayList();
            string delimStr = SQL_DELIM;
            string tempStr = "";

            try
            {
                // Access file paths are discarded so they are never split as a server/database
                // pair.
                if ((databaseName.Length > 0) && databaseName.ToLower().EndsWith(".mdb"))
                {
                    databaseName = "";
                }
                if (databaseName.Length > 0)
                {
                    SplitDBServerAndDatabaseName(ref databaseName, ref serverName);
                }
                if (!updateloginInfoOnly)
                {
                    // In full mode, the last-used server and database from preferences replace
                    // whatever the caller or the split supplied.
                    serverName = gPrefs.UserPrefRead(_sectionKey, "LastSQLServerName");
                    databaseName = gPrefs.UserPrefRead(_sectionKey, "LastSQLDatabase");
                    string currentConnStr = "";
                    // A stored database name that still contains the delimiter names one server
                    // and database. The connection string is built from it before the split
                    // separates the two names.
                    if (databaseName.Contains(delimStr))
                    {
                        currentConnStr = CreateConnectionString(databaseName, loginName, loginPwd, useWinAuth);
                        // pulls the server from the current database name
                        SplitDBServerAndDatabaseName(ref databaseName, ref serverName);
                    }
                    else
                    {
                        if (serverName.Length == 0)
                        {
                            serverName = SQLServerName;
                        }
                        if ((serverName.Length > 0) & (currentConnStr.Length == 0))
                        {
                            // This just gets a list of databases ... but needs the password
                            currentConnStr = CreateConnectionString(serverName + delimStr, loginName, loginPwd, useWinAuth);
                        }
                    }
                    if ((currentConnStr.Length > 0))
                    {
                        // Server databases are read only when a connection string was built;
                        // otherwise the list starts empty.
                        databaseList = gDataSQL.ReadDatabases(currentConnStr, true);
                    }

                    tempStr = SQLServerList;
                    if ((tempStr.Length > 0))
                    {
                        // Saved server names are trimmed, blanks are skipped and duplicates
                        // removed before the current server is added.
                        var servers = tempStr.Split('|');
                        int i;
                        var loopTo = (int)servers.GetUpperBound(0);
                        for (i = 0; i <= loopTo; i++)
                        {
                            string tempStr2 = servers[i];
                            tempStr2 = tempStr2.Trim();
                            if (tempStr2.Length > 0 && !(serverList.Contains(tempStr2)))
                            {
                                serverList.Add(tempStr2);
                            }
                        }
                    }
                    if (!serverList.Contains(serverName))
                    {
                        serverList.Add(serverName);
                    }
                    // We have to save the list because the dbList from connecting to the Server has different delimiters
                    tempStr = SQLDatabaseList;
                    if ((tempStr.Length > 0))
                    {
                        var dbs = tempStr.Split('|');
                        int i;
                        var loopTo1 = (int)dbs.GetUpperBound(0);
                        for (i = 0; i <= loopTo1; i++)
                        {
                            string tempStr2 = dbs[i];
                            tempStr2 = tempStr2.Trim();
                            if ((tempStr2.Length > 0) && !(databaseList.Contains(tempStr2)))
                            {
                                databaseList.Add(tempStr2);
                            }
                        }
                    }
                    // With no database chosen yet, the name is taken from the current connection
                    // string and split into server and database.
                    if (databaseName.Length == 0)
                    {
                        databaseName = DatabaseNameFromConnStr(CurrentConnectionString);
                        SplitDBServerAndDatabaseName(ref databaseName, ref serverName);
                    }
                    // A placeholder entry keeps the dialog's database list from being empty.
                    if (databaseList.Count == 0)
                    {
                        databaseList.Add("MySQLDatabase");
                    }
                }
                else
                {
                    // In login-only mode, no lists are built; only an empty server name is filled
                    // from the saved setting.
                    if (serverName.Length == 0)
                    {
                        serverName = SQLServerName;
                    }
                }
                // 09-24-2023  Support updating the login info from the Connections menu Option
                success = dlg.PromptForServerInfo(ref serverName, ref databaseName, ref loginName, ref loginPwd, ref useWinAuth, isNewDatabase, databaseList, serverList, updateloginInfo, updateloginInfoOnly);
                if (success)
                {
                    // Last-used server and database are saved only outside login-update mode.
                    if (!updateloginInfo)
                    {
                        gPrefs.UserPrefSave(_sectionKey, "LastSQLServerName", serverName);
                        gPrefs.UserPrefSave(_sectionKey, "LastSQLDatabase", databaseName);
                    }
                    tempStr = SQLServerList;
                    // A server is appended to the saved list only when its name is not already
                    // found in the pipe-joined text.
                    if ((tempStr.Length > 0))
                    {
                        if (!tempStr.Contains(serverName))
                        {
                            tempStr = tempStr + "|" + serverName;
                        }
                    }
                    else
                    {
                        tempStr = serverName;
                    }
                    SQLServerList = tempStr;
                    tempStr = SQLDatabaseList;
                    if ((tempStr.Length > 0))
                    {
                        if (!tempStr.Contains(databaseName))
                        {
                            tempStr = tempStr + "|" + databaseName;
                        }
                    }
                    else
                    {
                        tempStr = databaseName;
                    }
                    // Saving goes through the SQLDatabaseList setter, which strips any server
                    // prefix before storing.
                    SQLDatabaseList = tempStr;
                }
            }
            catch (Exception ex)
            {
                // Any error returns false after logging with a message.
                success = false;
                WriteToLog(ref ex, true);
            }
            finally
            {
                dlg = null;
            }
            return success;
        }

        /// <summary>
        /// Opens the script manager on the given script and returns the edited script only when the
        /// dialog reports success. Cancel and errors both return an empty string.
        /// </summary>
        internal static string ShowScriptManager(string currentScript, string currentConnection, string sampleScriptPath = "")
        {
            string scriptText = "";
            dlgScriptMgr dlg = new dlgScriptMgr();
            try
            {
                bool success = dlg.ShowScriptManager(ref currentScript, currentConnection, null, gData.ACCESS_DBPWD);
                if (success) { scriptText = currentScript; }
            }
            catch (Exception ex)
            {
                WriteToLog(ref ex, true);
                scriptText = "";
            }
            dlg = null;
            return scriptText;
        }

        /// <summary>
        /// Edits the data, calculated and group queries in place through the query builder. Returns
        /// the dialog's result, or false after logging an error.
        /// </summary>
        internal static bool ShowQueryBuilder(ref string dataQry, ref string calculatedQry, ref string groupQry, string databaseType, string currentConnection)
        {
            bool success = false;
            try
            {
                dlgQryBldr dlg = new dlgQryBldr();
                success = dlg.ShowQueryBuilder(ref dataQry, ref calculatedQry, ref groupQry, databaseType, currentConnection, "", true);
            }
            catch (Exception ex)
            {
                WriteToLog(ref ex, true);
                success = false;
            }
            return success;
        }

        internal static bool ShowQueryPrompt(ref string currentQry, string currentConnection, string recordKeyID = "", string dialogTitle = "", string childTable = "")
        {
            bool queryWasRun = false;
            // The type is worked out before the try block with messages off, so an unrecognized
            // connection string is logged without a prompt and gives an empty type.
            string databaseType = DatabaseTypeFromConnectionString(ref currentConnection, false);
            try
            {
                dlgQryPrompt dlg = new dlgQryPrompt();
                // The current user key from gBase is passed with the query, so the prompt can work
                // with the user's identity.
                queryWasRun = dlg.PromptUserWithQuery(ref currentQry, currentConnection, databaseType, gBase.UserKeyID(), recordKeyID, dialogTitle, childTable);
            }
            catch (Exception ex)
            {
                WriteToLog(ref ex, true);
                queryWasRun = false;
            }
            return queryWasRun;

        }

        /// <summary>
        /// Shows the copy-database dialog; any error is logged with a message shown.
        /// </summary>
        internal static void CopySQLDatabase()
        {
            dlgCopySQLDB dlg = new dlgCopySQLDB();
            try
            {
                dlg.ShowCopySQLDatabase();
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

        /// <summary>
        /// Opens a non-modal window with a ctrlSheet bound to the given table. Each field name from
        /// the schema is cleaned, mapped to a display format, and marked as either a system or
        /// non-system field. These settings are passed as pipe-joined strings that line up by
        /// column index. Toolbar buttons are hidden according to which columns exist. The window is
        /// then placed, shown and given a caption.
        /// </summary>
        internal static void ShowWorksheet(ref DataTable dtTbl, string tableName, bool isReadOnly = false, string formCaption = "", string columnHeaders = "")
        {
            baseDlg dlg = new baseDlg();
            ctrlSheet sheet = new ctrlSheet();
            string[] formatTypes = null;
            string[] formatOptions = null;
            string readOnlyFields = "";
            string fieldTypesStr = "";
            string colHdrs = "";
            string formatTypesStr = "";
            string formatOptionsStr = "";
            string dataTypesStr = "";
            string sysFlds = "|" + SystemFields + "|";
            int col = 0;
            try
            {
                dlg.Controls.Add(sheet);
                sheet.Top = 1;
                sheet.Left = 1;
                // The sheet is sized from the dialog's original size before the dialog is
                // enlarged. Its four-side anchor keeps these margins when the dialog grows to
                // nearly the full working area.
                sheet.Width = dlg.Width - 16;
                sheet.Height = dlg.Height - 40;
                sheet.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                sheet.IsViewOnlyWorksheet = true;
                sheet.Visible = true;
                dlg.Width = Screen.PrimaryScreen.WorkingArea.Width - 20;
                dlg.Height = Screen.PrimaryScreen.WorkingArea.Height - 20;
                dlg.Icon = gApp.AppIcon;
                dlg.FormBorderStyle = FormBorderStyle.Sizable;
                dlg.ControlBox = true;

                // If the schema cannot be read, the method returns without showing the window.
                if (!ReadSchemaFromTable(ref dtTbl, ref readOnlyFields, ref fieldTypesStr))
                {
                    return;
                }
                string[] flds = readOnlyFields.Split('|');
                // The three arrays are sized to the number of fields, so each index refers to the
                // same column in every pipe string.
                string[] dataTypes = new string[flds.GetUpperBound(0) + 1];
                formatTypes = new string[flds.GetUpperBound(0) + 1];
                formatOptions = new string[flds.GetUpperBound(0) + 1];
                var loopTo = (int)flds.GetUpperBound(0);
                for (col = 0; col <= loopTo; col++)
                {
                    string colName = flds[col];
                    // Removes the table prefix and the brackets. For example, "Orders.Qty" or
                    // "[Qty]" becomes "Qty", which must match a DataTable column name or the
                    // lookup throws.
                    colName = colName.Replace(tableName + ".", "");
                    colName = colName.Replace("[", "");
                    colName = flds[col] = colName.Replace("]", "");
                    string colType = dtTbl.Columns[colName].DataType.ToString();
                    formatTypes[col] = TranslateSystemTypeToCustom(colType, true);
                    // Sales tax rates get six decimal places instead of the two used for other
                    // numbers of that type.
                    if (formatTypes[col] == "n2" && colName.ToLower().Contains("sales_tax_rate"))
                    {
                        formatTypes[col] = "n6";
                    }
                    formatOptions[col] = "";
                    // The system field list is wrapped in pipes so only whole names match: "|Qty|"
                    // is not found inside "|Qty_Total|". Non-system fields are marked with "x".
                    if (!sysFlds.Contains("|" + colName + "|"))
                    {
                        formatOptions[col] = "x";
                    }
                    dataTypes[col] = "txt";
                }
                readOnlyFields = string.Join("|", flds);
                // Without explicit headers, field names are used with underscores shown as spaces,
                // so "Unit_Price" is headed "Unit Price".
                colHdrs = columnHeaders.Length > 0 ? columnHeaders : readOnlyFields.Replace("_", " ");
                formatTypesStr = string.Join("|", formatTypes);
                formatOptionsStr = string.Join("|", formatOptions);
                dataTypesStr = string.Join("|", dataTypes);
                formatTypes = null;
                formatOptions = null;
                // The move and renumber buttons only make sense with an Item_No column, so they
                // are hidden when no field name contains it.
                if (!readOnlyFields.Contains("Item_No"))
                {
                    sheet.btnUp.Visible = false;
                    sheet.btnDown.Visible = false;
                    sheet.btnRenumber.Visible = false;
                    sheet.sepRenumber.Visible = false;
                    sheet.sepUpDown.Visible = false;
                }
                // formatParms will insert a Select object -> so we wont see the attachments button
                if (formatTypesStr.Contains("attach"))
                {
                    sheet.btnAttach.Visible = false;
                    sheet.sepAttach.Visible = false;
                }
                sheet.btnXSheet.Visible = false;
                sheet.sepXSheet.Visible = false;
                // Read-only mode hides only separators; the buttons themselves keep the visibility
                // set above.
                if (isReadOnly)
                {
                    sheet.sepCount.Visible = false;
                    sheet.sepPrint.Visible = false;
                    sheet.sepCopy.Visible = false;
                    sheet.sepEdit.Visible = false;
                    sheet.sepCustom.Visible = false;
                }
                if (sheet.InitializeControl("", "", tableName, FLD_KEYID, "", readOnlyFields, colHdrs, fieldTypesStr, formatTypesStr, formatOptionsStr, dataTypesStr, "", "", 0) == true)
                {
                    if (sheet.LoadDataTable(ref dtTbl, true, "", true))
                    {
                        // The double-click handler needs both the key column and Table_Name to
                        // open a record, so it is attached only when both are present.
                        if (readOnlyFields.Contains(FLD_KEYID) & readOnlyFields.Contains("Table_Name"))
                        {
                            // Grid View Double Click ONLY PASS the HWND OBJECT i.e. sheet.grd -> otherwise the handles still point to the 
                            // form and dont get removed when the worksheet form gets unloaded
                            sheet.DataGridView1.DoubleClick += GridViewDoubleClick;
                        }
                        Form frm = dlg;
                        // LocateMe restores the window's saved position under a key built from
                        // _tableNameEx. The form is passed as a base Form and cast back
                        // afterwards.
                        gForms.LocateMe(ref frm, false, _tableNameEx + "-viewgrid", false);
                        dlg = (baseDlg)frm;
                        // Show is non-modal, so this method returns while the worksheet stays
                        // open.
                        dlg.Show();
                        // Mono's grid drops its generated columns and rows when its window is
                        // first shown, so the table is bound again once the window is up.
                        sheet.LoadDataTable(ref dtTbl, true, "", true);
                        if (formCaption.Length == 0)
                        {
                            // Default caption example: table "Order_Lines" gives "View Order Lines
                            // Results".
                            formCaption = "View " + tableName.Replace("_", " ") + " Results";
                        }
                        dlg.Text = formCaption;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }
        /// <summary>
        /// Opens the record behind the first selected grid row. The row's FLD_KEYID and Table_Name
        /// values are passed to gBase.OpenNextPage. Nothing happens when either column is missing
        /// or either value is empty. Errors are logged without a message shown.
        /// </summary>
        internal static void GridViewDoubleClick(object sender, EventArgs e)
        {
            DataGridView grd = (DataGridView)sender;
            string keyID = "";
            string tableName = "";
            try
            {
                if (grd == null)
                {
                    return;
                }
                if ((grd.SelectedRows.Count > 0) && grd.Columns.Contains(FLD_KEYID))
                {
                    keyID = grd.SelectedRows[0].Cells[FLD_KEYID].Value.ToString();
                    if (keyID.Length > 0 && grd.Columns.Contains("Table_Name"))
                    {
                        tableName = grd.SelectedRows[0].Cells["Table_Name"].Value.ToString();
                        if (tableName.Length > 0)
                        {
                            gBase.OpenNextPage(tableName, keyID, false);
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
        /// Edits the filter text in place. The current database type is passed so the dialog can
        /// shape the filter for that type.
        /// </summary>
        internal static bool ShowFiltersDialog(ref string whereText, string fldNames, string fldTypes, bool requireBrackets = false)
        {
            bool success = false;
            dlgFilterMini dlg = new dlgFilterMini();
            string databaseType = CurrentDatabaseType;
            try
            {
                success = dlg.PromptUserForInput(ref whereText, fldNames, fldTypes, databaseType, requireBrackets);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
                success = false;
            }
            return success;
        }
        #endregion

        #region "Support Routines"
        /// <summary>
        /// Checks run in order and the first match wins. A path containing SQL_DELIM is SQL, or SQL
        /// Express if "SQLEXPRESS" appears anywhere in it, in any case. Then come the SQLite
        /// extension, .mdb or .accdb endings, ".xls" anywhere (which also matches .xlsx), and
        /// finally BDF. Anything else gives an empty type, and CSV is never detected here.
        /// </summary>
        internal static string DatabaseTypeFromPath(ref string databasePath, bool showMessage = false)
        {
            string databaseType = "";
            try
            {
                if (databasePath.Contains(SQL_DELIM))
                {
                    databaseType = FileTypeSQL;
                    if (databasePath.ToUpper().Contains("SQLEXPRESS"))
                    {
                        databaseType = FileTypeSQLEXP;
                    }
                }
                else if (databasePath.ToLower().EndsWith(_sqliteExt))
                {
                    databaseType = FileTypeSQLite;
                }
                else if (databasePath.ToLower().EndsWith(".mdb") || databasePath.ToLower().EndsWith(".accdb"))
                {
                    databaseType = FileTypeAccess;
                }
                else if (databasePath.ToLower().Contains(".xls"))
                {
                    databaseType = FileTypeExcel;
                }
                else if (gDataBDF.IsBDFType(databasePath))
                {
                    databaseType = FileTypeBDF;
                }

            }
            catch (Exception ex)
            {
                WriteToLog(ref ex, true);
            }
            return databaseType;
        }

        /// <summary>
        /// Classifies a connection string with the same first-match order, using substring tests.
        /// An OLE DB SQL provider means SQL, or SQL Express when "SQLEXPRESS" appears, such as in a
        /// Data Source of HOST\SQLEXPRESS. Then come SQLite, Access, Excel, CSV and BDF. An
        /// unmatched non-empty string is reported as unsupported, showing a message only when
        /// showMessage is true. An empty string returns an empty type quietly.
        /// </summary>
        internal static string DatabaseTypeFromConnectionString(ref string databaseConnStr, bool showMessage)
        {
            string databaseType = "";
            try
            {

                if (databaseConnStr.ToUpper().Contains("PROVIDER=SQLOLEDB") || databaseConnStr.ToUpper().Contains("PROVIDER=MSOLEDBSQL"))
                {
                    databaseType = FileTypeSQL;
                    if (databaseConnStr.ToUpper().Contains("SQLEXPRESS"))
                    {
                        databaseType = FileTypeSQLEXP;
                    }
                }
                else if (databaseConnStr.ToUpper().Contains(_sqliteExt.ToUpper()))
                {
                    databaseType = FileTypeSQLite;
                }
                else if (databaseConnStr.ToLower().Contains(".mdb") || databaseConnStr.ToLower().Contains(".accdb"))
                {
                    databaseType = FileTypeAccess;
                }
                else if (databaseConnStr.ToLower().Contains(".xls"))
                {
                    databaseType = FileTypeExcel;
                }
                else if (databaseConnStr.ToLower().Contains(".csv"))
                {
                    databaseType = FileTypeCSV;
                }
                else if (gDataBDF.IsBDFType(databaseConnStr))
                {
                    databaseType = FileTypeBDF;
                }
                else if (databaseConnStr.Length > 0)
                {
                    WriteErrorLog("This application does Not support this database type (type unknown).", "", showMessage);
                }
            }
            catch (Exception ex)
            {
                WriteToLog(ref ex, true);
            }
            return databaseType;
        }

        /// <summary>
        /// Pulls a display name from a connection string. The string is split on semicolons, and
        /// the Data Source and Initial Catalog values are taken from the text after the first "=".
        /// Entry names are matched case-insensitively, but only when the entry starts right after
        /// the semicolon.
        /// </summary>
        internal static string DatabaseNameFromConnStr(string databaseConnStr)
        {
            string databaseName = "";
            string databaseType = "";
            string[] connSet = null;
            string serverName = "";
            string databaseFileSchema = "";
            try
            {
                if (databaseConnStr.Length > 0)
                {
                    databaseType = DatabaseTypeFromConnectionString(ref databaseConnStr, false);
                    connSet = databaseConnStr.Split(';');
                    int i;
                    var loopTo = (int)connSet.GetUpperBound(0);
                    for (i = 0; i <= loopTo; i++)
                    {
                        if (connSet[i].ToUpper().StartsWith("DATA SOURCE"))
                        {
                            serverName = connSet[i].Substring(connSet[i].IndexOf("=") + 1);
                        }
                        else if (connSet[i].ToUpper().StartsWith("INITIAL CATALOG"))
                        {
                            databaseFileSchema = connSet[i].Substring(connSet[i].IndexOf("=") + 1);
                        }
                    }
                    // A null type falls through to an empty string, which matches no case and
                    // leaves the name empty.
                    switch (databaseType ?? "")
                    {
                        case var @case when @case == FileTypeSQL || @case == FileTypeSQLEXP:
                            {
                                // For SQL, the result is server, SQL_DELIM, catalog when both are
                                // present. It is the server alone when there is no catalog, or the
                                // catalog alone when there is no server.
                                if (serverName.Length > 0)
                                {
                                    if (databaseFileSchema.Length > 0)
                                    {
                                        databaseName = serverName + SQL_DELIM + databaseFileSchema;
                                    }
                                    else
                                    {
                                        databaseName = serverName;
                                    }
                                }
                                else
                                {
                                    databaseName = databaseFileSchema;
                                }

                                break;
                            }

                        case var case1 when case1 == FileTypeSQLite:
                            {
                                // For SQLite, the whole connection string is treated as a path:
                                // the file name after the last separator, without its extension,
                                // becomes the name.
                                databaseName = System.IO.Path.GetFileNameWithoutExtension(databaseConnStr);
                                break;
                            }

                        case var case2 when case2 == FileTypeAccess || case2 == FileTypeExcel:
                            {
                                // For Access and Excel, the full Data Source path is the name.
                                databaseName = serverName;
                                break;
                            }

                        case var case3 when case3 == FileTypeBDF:
                            {
                                // For BDF, only the file name of the Data Source, without its
                                // extension, is used.
                                databaseName = System.IO.Path.GetFileNameWithoutExtension(serverName);
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an error, the raw connection string is returned as the name, and the error is
                // logged with a message.
                databaseName = databaseConnStr;
                WriteToLog(ref ex, true);
            }
            return databaseName;
        }

        #endregion
    }
}
