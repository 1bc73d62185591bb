/*
 * Keeps application-wide settings as rows of the System_Settings table, where each row is found by
 * its System_Settings_ID key and holds a text value, a date or an image. The constructor fills the
 * design fields, and InitializeDesign copies them into the objTbl base fields and builds the tools
 * menu for the current database type. RunToolsOption then maps each menu label to a utility. Reads
 * and writes of single settings go through ReadDataRow and SaveDataRow; every write first takes a
 * snapshot of the row in _origRow. ApplicationID, ReplicationID and the two security flags are
 * typed wrappers over ReadSystemSetting and SaveSystemSetting, and the default-seeding methods
 * call one another to fill in standard keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Interaction;
using static Microsoft.VisualBasic.Strings;
namespace BaseCode6
{
    /// <summary>
    /// Table object for the System_Settings table: it supplies design strings and tools-menu
    /// handling to the objTbl base, and adds key/value access methods on top of the base record
    /// methods.
    /// </summary>
    class objSysSettings : objTbl
    {
        /// <summary>
        /// The design fields ending in Ex hold this table's layout. InitializeDesign copies each
        /// one into the base field of the same name without the suffix. Each field list is a
        /// pipe-separated string with ten positions, one for each column in _fldNamesEx and in the
        /// same order.
        /// </summary>
        private string _tableNameEx;
        private string _fldNamesEx;
        private string _fldLabelsEx;
        private string _fldTypesEx;
        private string _fldLengthsEx;
        private string _fldFormatsEx;
        private string _fldRequiredEx;
        private string _fldVisibleEx;
        private string _fldCalcsEx;
        private string _fldControlsEx;
        private string _fldButtonsEx;
        private string _fldWidthsEx;
        private string _fldGroupsEx;
        private string _fldSectionsEx;

        /// <summary>
        /// Record-level design values that are also copied into the base class. The navigator, copy
        /// and duplicate-check fields all resolve to the key column System_Settings_ID.
        /// </summary>
        private string _navigatorFldEx;
        private string _copyFieldEx;
        private string _dupCheckFldEx;
        private string _colorFldEx;
        private string _colorFieldsEx;
        private string _autoNumFieldEx;
        private int _autoNumStartEx;
        private string _column2FieldEx;
        private string _defSortEx;
        private string _defLabelTemplateEx;
        private string _formTitleEx;
        private int _defaultColumnWidthEx;
        private int _defaultColumnWidthEx2;

        /// <summary>
        /// There is no parent or child table and no cross-link field, so these stay empty strings.
        /// </summary>
        private string _crossLinkFldEx;
        private string _filterFieldsEx;
        private string _parentTableEx;
        private string _parentKeyFldEx;
        private string _parentNavFldEx;
        private string _childTablesEx;

        /// <summary>
        /// Menu labels separated by pipes. _optionBtnsSQL is added only for SQL Server databases,
        /// in InitializeDesign.
        /// </summary>
        private string _optionBtnsEx;
        private string _optionSheetBtnsEx;
        private string _optionBtnsSQL;

        private string _newItemOptionsEx;

        /// <summary>
        /// Column names and key names used by the value accessors. The two bools are caches that
        /// the security properties refresh on every read.
        /// </summary>
        private string _idFld;
        private string _settingsFld;
        private string _dateFld;
        private string _imageFld;
        private string _appIDKey;
        private string _repIDKey;
        private string _secEnabledKey;
        private bool _securityEnabled;
        private string _secWinEnabledKey;
        private bool _securityWinEnabled;

        /// <summary>
        /// The getter returns the SystemValue text stored under the ApplicationID key, or "" when
        /// there is no such row. The setter logs an error when SaveSystemSetting returns false; the
        /// value is not encrypted.
        /// </summary>
        internal string ApplicationID { get { return ReadSystemSetting(_appIDKey); } set { if (!SaveSystemSetting(_appIDKey, value)) gLogs.WriteErrorLog("ApplicationID Failed to Update System Record"); } }

        /// <summary>
        /// Works like ApplicationID but on the ReplicationID key. RunToolsOption and
        /// AddDefaultValues fill it from mData.CreateUniqueID.
        /// </summary>
        internal string ReplicationID {  get { return ReadSystemSetting(_repIDKey); } set { if (!SaveSystemSetting(_repIDKey, value)) gLogs.WriteErrorLog("ReplicationID Failed to Update System Record"); } }

        /// <summary>
        /// Overall login-security flag, stored as the text "1" or "0" under _secEnabledKey.
        /// </summary>
        internal bool SecurityEnabled
        {
            get
            {
                // Only the exact text "1" counts as enabled. A missing row reads as "", and "0",
                // "true" or any other text all give false. The cache is overwritten each time this
                // getter runs.
                string securityStatus = ReadSystemSetting(_secEnabledKey);
                _securityEnabled = securityStatus == "1";
                return _securityEnabled;
            }

            // Writes "1" or "0" and does not check the result of SaveSystemSetting. Turning
            // security off also stores "0" for the Windows auto-login key, so auto-login is never
            // left on when overall security is off.
            set
            {
                string securityStatus = "0";
                if (value) securityStatus = "1";
                _securityEnabled = (securityStatus == "1");
                SaveSystemSetting(_secEnabledKey, securityStatus);
                if (!_securityEnabled) SecurityWinLoginEnabled = false;
            }
        }

        /// <summary>
        /// Windows auto-login flag, stored as "1" or "0" under _secWinEnabledKey.
        /// </summary>
        internal bool SecurityWinLoginEnabled
        {
            get
            {
                string securityStatus = ReadSystemSetting(_secWinEnabledKey);
                _securityWinEnabled = securityStatus == "1";
                // When auto-login reads as on, only the cached _securityEnabled is set to true;
                // the stored overall key does not change. The SecurityEnabled getter reads the
                // database again and replaces this cache.
                if (_securityWinEnabled) _securityEnabled = true;
                return _securityWinEnabled;
            }

            // Writes only its own key. Turning auto-login on does not turn overall security on
            // here; ChangeWinLoginOption does that separately.
            set
            {
                string securityStatus = "0";
                if (value) securityStatus = "1";
                _securityWinEnabled = (securityStatus == "1");
                SaveSystemSetting(_secWinEnabledKey, securityStatus);
            }
        }

        /// <summary>
        /// Fills the design strings. In each list, position N applies to the Nth name in
        /// _fldNamesEx. For example, "x" at position 6 of _fldRequiredEx marks System_Settings_ID,
        /// and "d" at position 7 of _fldFormatsEx applies to SystemDate.
        /// </summary>
        public objSysSettings()
        {
            _tableNameEx = "System_Settings";
            _fldNamesEx = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|System_Settings_ID|SystemDate|SystemValue|SystemImage";
            _fldLabelsEx = "System Key|Record Is Active|Marked for Deletion|Is Edited|Last Editor|Last Edited On|System ID|System Date|System Value|System Image";
            _fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|DATETIME|TEXT|IMAGE";
            _fldLengthsEx = "100|4|4|4|50|0|255|0|0|0";
            _fldFormatsEx = "sys|sys|sys|sys|sys|sys||d||";
            _fldRequiredEx = "||||||x|||";
            _fldVisibleEx = "|x|x||||x|x|x|x";
            _fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM||||";
            _fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt|txt|txt|txt-mm|img";
            _fldButtonsEx = "|||||||||";
            _fldWidthsEx = "1|1|1|1|1|1|1|0.5|1|1";
            _fldGroupsEx = "|1+||||||||";
            _fldSectionsEx = "||||||Click 'Edit' to Change; 'New' to Add a Record-@byg|||";

            // Every record-level setting points at the key column "System_Settings_ID", which is
            // built from the table name.
            _navigatorFldEx = _tableNameEx + "_ID";
            _copyFieldEx = _tableNameEx + "_ID";
            _dupCheckFldEx = _tableNameEx + "_ID";
            _colorFldEx = "IsActive";
            _colorFieldsEx = "IsActive";
            _autoNumFieldEx = "";
            _autoNumStartEx = 0;
            _column2FieldEx = "";
            _defSortEx = _tableNameEx + "_ID ASC";
            _defLabelTemplateEx = "[" + _tableNameEx + "_ID]";
            // Replacing the underscore gives the form title "System Settings".
            _formTitleEx = _tableNameEx.Replace('_', ' ');
            _defaultColumnWidthEx = 400;
            _defaultColumnWidthEx2 = 300;

            _crossLinkFldEx = "";
            _filterFieldsEx = "IsActive";
            _parentTableEx = "";
            _parentKeyFldEx = "";
            _parentNavFldEx = "";
            _childTablesEx = "";
            // Each entry ends with "+". The cases in RunToolsOption use the same labels without
            // that trailing character. The "-" entries have no case and reach the default branch
            // there.
            _optionBtnsEx = "Script Manager+|Query Builder+|-|Enable/Disable Security Logins+|Enable/Disable Windows Auto-Login+|-|Import Cross Links+|Cleanup Link Orphans+|-|Generate New Replication ID+|Update Default Path+|-|Create Data Dictionary+|Meta-Data Backup Utilities+|-|Delete Orphan Tables+|Purge Deleted Data+|-|Add Default System Settings+|-|Export Data from SQL DB+";
            _optionSheetBtnsEx = _optionBtnsEx;     //'show in both the form and navigator sheets!
            // This string starts with "|", so appending it keeps the separators correct, for
            // example "...Export Data from SQL DB+|-|Rebuild System Stored Procedures+|...".
            _optionBtnsSQL = "|-|Rebuild System Stored Procedures+|Reset SQL Login/Password+|Resize Fields by Table+";

            _newItemOptionsEx = "";

            _idFld = _tableNameEx + "_ID";   //'primary key that will receive a random value
            _settingsFld = "SystemValue";    //'text
            _dateFld = "SystemDate";         //'datetime
            _imageFld = "SystemImage";       //'binary type
            _appIDKey = "ApplicationID";      //'key for Title of Application
            _repIDKey = "ReplicationID";     //'key for a randomly generated number that ID's the replication set
            _secEnabledKey = "NETBIOS";      //'key to determine whether to enable security logins or not
            _securityEnabled = false;
            _secWinEnabledKey = "WINBIOS";   //'key to determine whether to enable security windows logins or not
            _securityWinEnabled = false;
        }

        /// <summary>
        /// Copies every Ex field into its base counterpart, then builds the two menu strings. It
        /// must run before the base class uses the design fields. Any exception is logged and not
        /// rethrown, so a failure leaves the design only partly copied.
        /// </summary>
        internal override void InitializeDesign()
        {
            try
            {
                _tableName = _tableNameEx;
                _fldNames = _fldNamesEx;
                _fldLabels = _fldLabelsEx;
                _fldTypes = _fldTypesEx;
                _fldLengths = _fldLengthsEx;
                _fldFormats = _fldFormatsEx;
                _fldRequired = _fldRequiredEx;
                _fldVisible = _fldVisibleEx;
                _fldCalcs = _fldCalcsEx;
                _fldControls = _fldControlsEx;
                _fldButtons = _fldButtonsEx;
                _fldWidths = _fldWidthsEx;
                _fldGroups = _fldGroupsEx;
                _fldSections = _fldSectionsEx;

                _navigatorFld = _navigatorFldEx;
                _copyField = _copyFieldEx;
                _dupCheckFld = _dupCheckFldEx;
                _colorFld = _colorFldEx;
                _colorFields = _colorFieldsEx;
                _autoNumField = _autoNumFieldEx;
                _autoNumStart = _autoNumStartEx;
                _column2Field = _column2FieldEx;
                _defSort = _defSortEx;
                _defLabelTemplate = _defLabelTemplateEx;
                _formTitle = _formTitleEx;
                _defaultColumnWidth = _defaultColumnWidthEx;
                _defaultColumnWidth2 = _defaultColumnWidthEx2;

                _filterFields = _filterFieldsEx;
                _crossLinkFld = _crossLinkFldEx;
                _parentTable = _parentTableEx;
                _parentKeyFld = _parentKeyFldEx;
                _parentNavFld = _parentNavFldEx;
                _childTables = _childTablesEx;

                _newItemOptions = _newItemOptionsEx;

                string xtraBtns = "";
                string xDBType = mData.CurrentDatabaseType;
                // The ?? "" operands turn null into an empty string before comparing, so a null
                // database type never throws here. The SQL-only tools are added for both the SQL
                // and the SQL Express file types.
                if ((xDBType ?? "") == (mData.FileTypeSQL ?? "") || (xDBType ?? "") == (mData.FileTypeSQLEXP ?? ""))
                    xtraBtns = _optionBtnsSQL;

                _optionBtns = _optionBtnsEx + xtraBtns;
                // The replicator entry goes only into the form menu. _optionSheetBtns gets the
                // base list plus the SQL extras, but never this entry.
                if (gReplication.EnableRemoteReplication) _optionBtns += "|" + "Open Server Replicator Dialog" + "+";

                _optionSheetBtns = _optionSheetBtnsEx + xtraBtns;

                // The empty schema table is built only once. Later calls keep the existing _newTbl
                // even though the other design fields are copied again.
                if (_newTbl is null) _newTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Returns the global current connection string. RebuildAllStoredProcs uses the base field
        /// _connString instead.
        /// </summary>
        internal override string ActiveConnection()
        {
            return mData.CurrentConnectionString;
        }

        /// <summary>
        /// There are no resources to release, so the body is empty.
        /// </summary>
        internal override void CloseTableObject()
        {
            try
            {
                //nothing to unload!
            }
            catch { }
        }

        /// <summary>
        /// Walks the parallel name and control lists and collects the fields that get list data. It
        /// then passes those names to FillListBoxes.
        /// </summary>
        internal override void FillLists(ref ctrlFlds cFlds)
        {
            System.Collections.ArrayList btnLists = new System.Collections.ArrayList();
            System.Collections.ArrayList fldLists = new System.Collections.ArrayList();
            string[] fldName = _fldNames.Split('|');
            string[] fldControl = _fldControls.Split('|');
            try
            {
                string filterField = mData.FILTER_ACTIVE;

                string thisFld = "";
                bool addBlankFirst = true;
                bool enableList = true;
                // The loop is bounded by the control list. The name list has the same ten
                // positions, so fldName[i] stays in range.
                var loopTo = fldControl.GetUpperBound(0);
                for (int i = 0; i <= loopTo; i++)
                {
                    thisFld = fldName[i];
                    addBlankFirst = true;
                    enableList = true;

                    // No column in this table uses a cbo-refresh control. That branch would call
                    // RunToolsOption with empty button text, which ends in the default case.
                    if (fldControl[i] == "cbo-refresh" || fldControl[i] == "cbo-refresh-")
                        RunToolsOption(thisFld, "", "", 300, "");
                    else if(fldControl[i] == "txt" || fldControl[i].StartsWith("txt"))
                        TypeAheadFillList(thisFld);
                    else
                        thisFld = "";

                    if (thisFld.Length > 0)
                    {
                        fldLists.Add(thisFld);
                        if (btnLists != null && btnLists.Count > 0)
                        {
                            cFlds.FillComboListBox(btnLists, thisFld, addBlankFirst, enableList);
                            btnLists.Clear();
                        }
                    }
                }

                // Receives only the seven names collected above, in column order.
                FillListBoxes(ref cFlds, ref fldLists);
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                btnLists.Clear();
                btnLists = null;
                fldLists.Clear();
                fldLists = null;
                fldName = null;
                fldControl = null;
            }
        }

        /// <summary>
        /// Runs the utility chosen from the tools menu, selected by the label text. Exceptions are
        /// caught and not logged, and the method returns retValue.
        /// </summary>
        internal override bool RunToolsOption(string fieldName, string buttonText, string fieldValue, int ctrlAction, string currentKeyID)
        {
            bool retValue = false;
            try
            {
                // Most cases that change data first ask a Yes/No question. Any answer other than
                // Yes leaves the switch before any work is done.
                switch (buttonText)
                {
                    case "Rebuild System Stored Procedures":
                        RebuildAllStoredProcs();
                        break;
                    case "Script Manager":
                        mData.ShowScriptManager("", mData.CurrentConnectionString);
                        break;
                    case "Query Builder":
                        string builtWhereClause = "";
                        string selectedField = "";
                        string selectedTable = "";
                        // The query builder writes its results into the three local ref variables,
                        // and its converted return value is not kept.
                        Conversions.ToString(mData.ShowQueryBuilder(ref builtWhereClause, ref selectedField, ref selectedTable, mData.CurrentDatabaseType, mData.CurrentConnectionString));
                        break;
                    case "Enable/Disable Security Logins":
                        ChangeSecurityOption();
                        break;
                    case "Enable/Disable Windows Auto-Login":
                        ChangeWinLoginOption();
                        break;
                    case "Create Data Dictionary":
                        mData.CreateDataDictionary();
                        break;
                    case "Reset SQL Login/Password":
                        mData.PromptUserToUpdateServerInfo(false);
                        break;
                    case "Delete Orphan Tables":
                        mData.DeleteOrphanTables();
                        break;
                    case "Cleanup Link Orphans":
                        if (MessageBox.Show("This utility will cleanup and/or remove Cross Links that no longer are associated with records in all Tables. Do you want to continue?", "Cleanup Link Orphans?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            break;
                        gBase.CleanupLinkOrphans("");
                        break;
                    case "Resize Fields by Table":
                        mData.ResizeFieldsByTable();
                        break;
                    case "Purge Deleted Data":
                        mData.PurgeDeletedRecords();
                        break;
                    case "Update Default Path":
                        if (MessageBox.Show("Do you want To Set the Default Path To the current database?", "Make Current Database the Default?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            break;
                        // The default-path file sits in the resource folder. Any existing file is
                        // deleted before the new content is checked, so when EncryptText returns
                        // an empty string the old file is gone and no new file is written.
                        string defFilePath = gFiles.ResourceFolder + mData.AppDefaultPathFileName;
                        if (File.Exists(defFilePath))
                            File.Delete(defFilePath);
                        string defFileContent = gPrefs.EncryptText(mData.CurrentDatabase);
                        if (defFileContent.Length <= 0)
                            break;
                        File.WriteAllText(defFilePath, defFileContent);
                        // The beep is the only sign that the write succeeded.
                        Beep();
                        break;
                    case "Meta-Data Backup Utilities":
                        gData.ShowMetadataBackupDialog();
                        break;
                    case "Import Cross Links":
                        if (MessageBox.Show("Do you want to import Cross Links into this database?", "Import Cross Links?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            break;
                        bool wasOpen = false;
                        // wasOpen tells whether the links table object was already open. It is
                        // closed afterwards only when this call opened it, so a form the user has
                        // open stays open.
                        var objLinks = gBase.ReferenceToTableObject(ref wasOpen, gBase._tblSysLinks);
                        if (objLinks is null)
                            break;
                        ((objDesign)objLinks).ImportData();
                        if (wasOpen)
                            break;
                        gBase.CloseAppObject(gBase._tblSysLinks);
                        break;
                    case "Open Server Replicator Dialog":
                        gReplication.OpenReplicatorDialog();
                        break;
                    case "Generate New Replication ID":
                        if (MessageBox.Show("Do you want to generate a new Replication ID?", "Update Replication ID?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            break;
                        // A new ID replaces the stored one, and the navigator is reloaded with the
                        // default sort so the grid reads the rows again.
                        ReplicationID = mData.CreateUniqueID();
                        LoadNavigator(true, true, 0, "", _defSort, true, false);
                        break;
                    case "Add Default System Settings":
                        if (MessageBox.Show("Do you want to update all default System Settings?", "Update System Settings?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            break;
                        // Resets the title and replication ID, then rewrites the logo and info
                        // placeholders without asking a second time, because the user already
                        // confirmed.
                        ApplicationID = gApp.AppTitleCustom;
                        ReplicationID = mData.CreateUniqueID();
                        AddCompanyLogosInfos(false);
                        LoadNavigator(true, true, 0, "", _defSort, true, false);
                        break;
                    case "Export Data from SQL DB":
                        mData.ExportDataFromSQLDB();
                        break;
                    default:
                        break;        
                }

            }
            catch (Exception)
            {
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Passes all ten-position design lists to gBase.ValidateInput, so validation follows the
        /// same column order as the design. An exception gives false.
        /// </summary>
        internal override bool ValidateDataRow(ref DataRow dRow, bool isNewRecord, bool promptUser = true)
        {
            bool retValue = false;

            try
            {
                retValue = gBase.ValidateInput(ref dRow, _fldNames, _fldTypes, _fldLabels, _fldFormats, _fldLengths, _fldRequired,
                                                _fldCalcs, _fldControls, isNewRecord, promptUser);

            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Returns the text stored for a key, optionally decrypted, or the date column as a short
        /// date string when returnDateFieldValue is true.
        /// </summary>
        internal string ReadSystemSetting(string systemKey, bool decryptValue = false, bool returnDateFieldValue = false)
        {
            string retValue = "";

            try
            {
                // An empty key returns "" without reading any row.
                if (systemKey.Length > 0)
                {
                    DataRow dRow = ReadDataRow("", systemKey);
                    if (dRow != null)
                    {
                        if (returnDateFieldValue == false)
                        {
                            // ToString turns a DBNull SystemValue into "", so a row with no value
                            // reads the same as a missing row.
                            retValue = dRow[_settingsFld].ToString();

                            if (decryptValue == true)
                                retValue = gPrefs.UnencryptText(retValue);
                        }
                        else
                        {
                            // In date mode a null, DBNull or non-date value leaves the result as
                            // "". The text column is not read in this mode, and decryptValue is
                            // ignored.
                            if (dRow[_dateFld] != null && dRow[_dateFld] != DBNull.Value && Information.IsDate(dRow[_dateFld]) == true)
                                retValue = Conversions.ToDate(dRow[_dateFld]).ToShortDateString();
                        }
                    }
                    dRow = null;
                }

            }
            catch (Exception ex)
            {
                retValue = "";
                gLogs.WriteToLog(ref ex);
            }
            return retValue;

        }

        /// <summary>
        /// Inserts or updates the row for systemKey and returns true when SaveDataRow reports more
        /// than zero affected rows. Any exception gives false.
        /// </summary>
        internal bool SaveSystemSetting(string systemKey, string systemValue = "", bool encryptValue = false, string newKeyIDValue = "", bool isDateFieldValue = false)
        {
            bool retValue = false;
            bool isNewRow = false;
            try
            {
                DataRow dRow = ReadDataRow("", systemKey);
                if (dRow == null)
                {
                    isNewRow = true;
                    // A missing key creates a new record instead of failing, so saving also acts
                    // as adding a default.
                    dRow = CreateNewRecord(true);
                }

                if (dRow != null)
                {
                    // _origRow is the before-image used by the save. For an existing row it takes
                    // a copy of the current values before BeginEdit. For a new row it stays a
                    // blank row from the same table.
                    _origRow = dRow.Table.NewRow();

                    //data integrity engine requires the row be edited to save changes
                    if (isNewRow == false)
                    {
                        _origRow.ItemArray = dRow.ItemArray;
                        dRow.BeginEdit();
                    }

                    // A non-empty newKeyIDValue renames the key: the row is found by the old key
                    // and saved with the new one. For example, ("Old", "v", false, "New") finds
                    // the "Old" row and writes ID "New" and value "v". If there is no "Old" row, a
                    // new row is created under "New".
                    if (newKeyIDValue.Length > 0)   //'update the Primary KEY
                        systemKey = newKeyIDValue;

                    dRow[_idFld] = systemKey;

                    // Date mode writes only SystemDate, and a value that is not a date is stored
                    // as DBNull. Text mode writes only SystemValue, so each call changes one of
                    // the two columns.
                    if (isDateFieldValue == true)
                    {
                        if (Information.IsDate(systemValue))
                            dRow[_dateFld] = Conversions.ToDate(systemValue);
                        else
                            dRow[_dateFld] = DBNull.Value;
                    }
                    else
                    {
                        if (encryptValue == true)
                            systemValue = gPrefs.EncryptText(systemValue);

                        dRow[_settingsFld] = systemValue;
                    }

                    if (isNewRow == false)
                        dRow.EndEdit();

                    // This reaches the base save with isNewRow, and the value false is passed as
                    // the last argument.
                    retValue = SaveDataRow(ref dRow, isNewRow, false) > 0;
                    dRow = null;
                }

            }
            catch (Exception ex)
            {
                retValue = false;
                gLogs.WriteToLog(ref ex);
            }
            return retValue;
        }

        /// <summary>
        /// Writes the image bytes for a key to a new temporary .bmp file and returns its path. The
        /// file is not deleted here.
        /// </summary>
        internal string ReadImageByKey(string systemKey)
        {
            byte[] binaryData = null;
            string tmpFile = "";

            try
            {
                DataRow dRow = ReadDataRow("", systemKey);
                if (dRow != null)
                {
                    // The row is not edited, but the _origRow snapshot is still replaced.
                    _origRow = dRow.Table.NewRow();
                    _origRow.ItemArray = dRow.ItemArray;

                    if (dRow[_imageFld] != DBNull.Value && dRow[_imageFld] != null)
                    {
                        // The cast expects a byte array. Any other stored type throws, and the
                        // catch block then returns "".
                        binaryData = (byte[])dRow[_imageFld];
                        // An array of one byte or less is treated as having no image, and the
                        // result stays "".
                        if (binaryData.Length > 1)
                        {
                            tmpFile = gFiles.CreateTempDirTempFile(".bmp");

                            File.WriteAllBytes(tmpFile, binaryData);

                            //'try again if no file
                            if (File.Exists(tmpFile) == false)
                            {
                                tmpFile = gFiles.CreateTempDirTempFile(".bmp");
                                File.WriteAllBytes(tmpFile, binaryData);

                                if (File.Exists(tmpFile) == false)
                                    tmpFile = "";
                            }
                        }
                    }
                }
                dRow = null;

            }
            catch (Exception ex)
            {
                tmpFile = "";
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                binaryData = null;
            }

            return tmpFile;
        }

        /// <summary>
        /// Stores a file's bytes in the image column for a key. An empty file name clears the image
        /// instead. Errors are logged and not returned.
        /// </summary>
        internal void SaveImageByKey(string systemKey, string imageFileName)
        {
            byte[] binaryData = null;
            DataRow dRow = null;
            bool isNewRow = false;

            try
            {
                dRow = ReadDataRow("", systemKey);

                // A non-empty name must point to an existing file before any row is created or
                // changed.
                if (imageFileName.Length > 0)
                {
                    if (File.Exists(imageFileName))
                    {
                        binaryData = File.ReadAllBytes(imageFileName);
                        if (binaryData != null)
                        {
                            if (dRow == null)
                            {
                                isNewRow = true;
                                dRow = CreateNewRecord(true);
                                // A new row gets its key before the _origRow snapshot is taken, so
                                // the before-image of a new row already carries the ID.
                                dRow[_idFld] = systemKey;
                            }

                            if (dRow != null)
                            {
                                _origRow = dRow.Table.NewRow();
                                _origRow.ItemArray = dRow.ItemArray;

                                if (isNewRow == false)
                                    dRow.BeginEdit();

                                // Only the image column is written. The text and date values of an
                                // existing row are kept.
                                dRow[_imageFld] = binaryData;

                                if (isNewRow == false)
                                    dRow.EndEdit();

                                binaryData = null;
                            }
                        }
                    }
                }
                else
                {
                    if (dRow != null)
                    {
                        _origRow = dRow.Table.NewRow();
                        _origRow.ItemArray = dRow.ItemArray;

                        dRow.BeginEdit();
                        dRow[_imageFld] = DBNull.Value;
                        dRow.EndEdit();
                    }
                }

                if (dRow != null)
                {
                    // Only a negative save result is logged. A result of zero is not logged.
                    if (SaveDataRow(ref dRow, isNewRow, false) < 0)
                    {
                        Exception noException = null;
                        gLogs.WriteToLog(ref noException, true, "WriteImageByKey:\r\nUnknown error saving Image for key called '" + systemKey + "'.");
                    }
                    dRow = null;
                }

            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Removes the row for a key through the base DeleteRecord and returns its bool result. The
        /// message string passed by ref is not used afterwards.
        /// </summary>
        internal bool DeleteSystemSetting(string systemKey)
        {
            string retValue = "";
            return DeleteRecord(ref retValue, false, false, false, systemKey);
        }

        /// <summary>
        /// Writes the current custom application title into ApplicationID. Exceptions are logged
        /// with the false flag and not rethrown.
        /// </summary>
        internal void UpdateAppID()
        {
            try
            {
                ApplicationID = gApp.AppTitleCustom;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }

        }

        /// <summary>
        /// Asks once, then validates the global stored procedures and then each application table's
        /// procedures. Afterwards it shows a summary of updated and failed tables.
        /// </summary>
        private void RebuildAllStoredProcs()
        {
            // The table list is split on pipes, and empty names are skipped in the loop.
            string[] appTables = gBase.AppAllTables(true).Split('|');

            string rebuildMessage = "";
            string tablesUpdated = "";
            string tablesFailed = "";

            try
            {
                if (MessageBox.Show("Do you want to delete all existing Stored Procedures and rebuild them using the current version requirements?", "Rebuild Stored Procedures?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                // A failed global rebuild adds no line to the message; the table results are still
                // collected.
                if (gData.ValidateGlobalStoredProcs(_connString, true) == true)
                    rebuildMessage = "All Global Stored Procedures have been updated.";

                foreach (string xTable in appTables.Where(x => x.Length > 0))
                {
                    bool wasOpen = false;

                    // The table object is fetched to read its navigator fields. After a successful
                    // rebuild it is closed again only if it was not already open.
                    string xNavFlds = gBase.ReferenceToTableObject(ref wasOpen, xTable)._navFlds;

                    if (gData.ValidateTableStoredProcs(_connString, xNavFlds, xTable, true) == true)
                    {
                        tablesUpdated = tablesUpdated + xTable + "; ";

                        if (!wasOpen)
                            gBase.CloseAppObject(xTable);
                    }
                    else
                        tablesFailed = tablesFailed + xTable + "; ";
                }

                // Strips the trailing separator from each list. For example, "A; B; " becomes "A;
                // B;" after Trim and "A; B" after TrimEnd.
                tablesUpdated = tablesUpdated.Trim();
                tablesUpdated = tablesUpdated.TrimEnd(';');

                tablesFailed = tablesFailed.Trim();
                tablesFailed = tablesFailed.TrimEnd(';');

                if (tablesUpdated.Length > 0)
                    rebuildMessage = rebuildMessage.Length > 0 ? rebuildMessage + "\r\n\r\nTables Updated: " + tablesUpdated + "." : "Tables Updated: " + tablesUpdated + ".";

                // With global success, A updated and B failed, the message is "All Global Stored
                // Procedures have been updated." followed by "Tables Updated: A." and "Tables NOT
                // Updated: B.", separated by blank lines. The closing success sentence is added
                // only when no table failed.
                rebuildMessage = tablesFailed.Length > 0 ? (rebuildMessage.Length > 0 ? rebuildMessage + "\r\n\r\nTables NOT Updated: " + tablesFailed + "." : "Tables NOT Updated: " + tablesFailed + ".") : rebuildMessage.Length > 0 ? rebuildMessage + "\r\n\r\nAll tables were successfully updated." : "All tables were successfully updated.";

                // Reloads the navigator with the same arguments used after other changes to system
                // data.
                if (rebuildMessage.Length > 0)
                    LoadNavigator(true, true, 0, "", _defSort, true, false);
                else
                    rebuildMessage = "All Updates Have Failed! Please review the log files for details.";

                MessageBox.Show(rebuildMessage, "Utility Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                appTables = null;
            }
        }

        /// <summary>
        /// Toggles overall login security after a confirmation that names the current state. The
        /// new setting takes effect on the next start.
        /// </summary>
        private void ChangeSecurityOption()
        {
            // Reads the stored value through the getter, so the prompt reflects the database and
            // not the cache.
            bool secStatus = SecurityEnabled;
            try
            {
                string promptMsg = "Security is currently disabled; do you want to ACTIVATE/ENABLE it?";
                if (secStatus == true)
                    promptMsg = "Security is currently enabled; do you want to DISABLE it?";

                if (MessageBox.Show(promptMsg, "Change Security Settings?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // A C# assignment returns the assigned value, so secStatus becomes !secStatus
                    // and is not read back from the getter.
                    secStatus = SecurityEnabled = !secStatus;

                    // This writes the auto-login key as off. The SecurityEnabled setter has
                    // already done the same when turning security off.
                    if (secStatus == false)
                        SecurityWinLoginEnabled = false;

                    MessageBox.Show("The updated Security Settings will be applied the next time you open this application.", "Security Updated", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Toggles Windows auto-login. Enabling it while overall security is off enables both, and
        /// the prompt says so.
        /// </summary>
        private void ChangeWinLoginOption()
        {
            bool secStatus = SecurityWinLoginEnabled;
            string promptMsg = "";
            bool alsoChangeOverall = false;
            try
            {
                if (secStatus == true)
                    promptMsg = "Windows Login Security is currently enabled; do you want to DISABLE it?";
                else
                {
                    promptMsg = "Windows Login Security is currently disabled; do you want to ACTIVATE/ENABLE it?";
                    // This reads the stored overall key again, so the cache set by the
                    // SecurityWinLoginEnabled getter above has no effect on the check.
                    if (SecurityEnabled == false)
                    {
                        promptMsg = promptMsg + " NOTE: Overall Login Security will ALSO be enabled (currently disabled).";
                        alsoChangeOverall = true;
                    }
                }

                if (MessageBox.Show(promptMsg, "Change Security Settings?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Writes only the auto-login key. The overall key is set next, and only when
                    // the prompt said it would be.
                    secStatus = SecurityWinLoginEnabled = !secStatus;
                    if (alsoChangeOverall)
                        SecurityEnabled = true;

                    MessageBox.Show("The updated Security Settings will be applied the next time you open this application.", "Security Updated", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Saves a value for each key in keyIDList, then restores the standard keys. It returns
        /// true whether or not the user declined; false only on an exception.
        /// </summary>
        internal bool AddDefaultValues(ref System.Collections.ArrayList keyIDList, ref string valueList, bool promptUser = false)
        {
            bool retValue = false;

            try
            {
                bool updateRecords = true;

                // The question is asked only when promptUser is true. Declining skips all writes
                // but still returns true.
                if (promptUser == true)
                    if (MessageBox.Show("Do you want to add/restore the default System Settings?", "Reset Default Settings?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        updateRecords = false;

                if (updateRecords == true)
                {
                    if (keyIDList != null)
                    {
                        // For keys "A","B" and valueList "1", A gets "1" and B gets "". Existing
                        // rows are overwritten because SaveSystemSetting updates a row when one is
                        // found.
                        for (int i = 0; i <= keyIDList.Count - 1; i++)
                        {
                            string newKeyID = keyIDList[i].ToString();
                            string newValue = "";
                            object encryptVal = null;

                            if (valueList != null)
                            {
                                // valueList is pipe-separated, one value per key at the same
                                // position. A key with no matching value gets an empty string.
                                string[] values = valueList.Split('|');
                                if (i < values.Length)
                                    newValue = values[i];
                            }

                            // The key slot gets the list key, the value slot gets the list value,
                            // and the encrypt flag is the converted null encryptVal, which is false.
                            SaveSystemSetting(newKeyID, newValue, Conversions.ToBoolean(encryptVal));
                        }
                    }

                    //'(over-write the following values if they exist)
                    ApplicationID = gApp.AppTitleCustom;
                    // Each run creates a new replication ID and replaces the stored one.
                    ReplicationID = mData.CreateUniqueID();
                    AddCompanyLogosInfos();
                    AddDefaultSystemProjects();
                }

                retValue = true;

            }

            catch (Exception ex)
            {
                retValue = false;
                gLogs.WriteToLog(ref ex);
            }

            return retValue;

        }

        /// <summary>
        /// Writes fixed placeholder text to CompanyLogo01 to 04, CompanyInfo01 to 10 and
        /// CompanyInfo99, replacing any values already stored.
        /// </summary>
        internal bool AddCompanyLogosInfos(bool promptUser = false)
        {
            bool retValue = false;

            try
            {
                bool updateRecords = true;

                // With promptUser true, a No answer returns false and writes nothing. The default
                // false writes without asking.
                if (promptUser == true)
                    if (MessageBox.Show("Do you want to add or update the records used by Reporting which store four Logos and ten text information values?", "Add Default Info Data?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        updateRecords = false;

                if (updateRecords == true)
                {
                    // Each call is a separate SaveSystemSetting, and its result is not checked.
                    // One failed key does not stop the others or change the return value.
                    SaveSystemSetting("CompanyLogo01", "Add Main Logo Here");
                    SaveSystemSetting("CompanyLogo02", "Add Additional Logo Here");
                    SaveSystemSetting("CompanyLogo03", "Add Additional Logo Here");
                    SaveSystemSetting("CompanyLogo04", "Add Additional Logo Here");

                    SaveSystemSetting("CompanyInfo01", "Company Name");
                    SaveSystemSetting("CompanyInfo02", "Company Address, City/State/Zip");
                    SaveSystemSetting("CompanyInfo03", "Phone: 1-800-555-1234 / FAX: 1-000-555-1111");
                    SaveSystemSetting("CompanyInfo04", "Visit us at http://www.ourwebsite.example");
                    SaveSystemSetting("CompanyInfo05", "Email: sales@ourdomain.example");
                    SaveSystemSetting("CompanyInfo06", "Additional Information");
                    SaveSystemSetting("CompanyInfo07", "Additional Information");
                    SaveSystemSetting("CompanyInfo08", "Additional Information");
                    SaveSystemSetting("CompanyInfo09", "Additional Information");
                    SaveSystemSetting("CompanyInfo10", "Additional Information");
                    SaveSystemSetting("CompanyInfo99", "Additional Comments");

                    retValue = true;
                }

            }

            catch (Exception ex)
            {
                retValue = false;
                gLogs.WriteToLog(ref ex);
            }

            return retValue;

        }

        /// <summary>
        /// Restores the stored system rows for three key prefixes from gResource and returns the
        /// total number restored, or -1 on an exception.
        /// </summary>
        private int AddDefaultSystemProjects()
        {
            int retValue = 0;
            string whereClause = "";
            string importKey = gImport.ImportProjectSystemKey;
            string chartKey = gCharts.ChartProjectSystemKey;
            string scriptKey = "SCRIPTS";
            int tmpR = 0;

            try
            {
                // Each filter selects System_Settings_ID values that begin with the given key plus
                // "-". The import key, chart key and "SCRIPTS" are restored in that order.
                whereClause = mData.CreateAllTablesFilter("System_Settings_ID", importKey + "-", ": ", false);
                tmpR = gResource.RestoreTableData(_tableName, whereClause);

                // Only positive counts are added. For example, results of 2, 0 and 3 return 5, and
                // a negative result from one restore does not lower the total.
                if (tmpR > 0)
                    retValue = tmpR;

                whereClause = "";
                whereClause = mData.CreateAllTablesFilter("System_Settings_ID", chartKey + "-", ": ", false);
                tmpR = gResource.RestoreTableData(_tableName, whereClause);

                if (tmpR > 0)
                    retValue = retValue + tmpR;

                whereClause = "";
                whereClause = mData.CreateAllTablesFilter("System_Settings_ID", scriptKey + "-", ": ", false);
                tmpR = gResource.RestoreTableData(_tableName, whereClause);

                if (tmpR > 0)
                    retValue = retValue + tmpR;
            }
            catch (Exception ex)
            {
                // After an exception the total is replaced by -1, even if earlier restores had
                // succeeded.
                gLogs.WriteToLog(ref ex, false);
                retValue = -1;
            }

            return retValue;

        }

    }

}
