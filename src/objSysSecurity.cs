/*
 * Defines the System_Security user table and holds the logged-in user's identity and table
 * permissions for the rest of the application. The constructor fills pipe-delimited design
 * strings, and InitializeDesign copies them into the inherited table fields; FillLists,
 * RunToolsOption, RecordSaved and ValidateDataRow then act on the edit form.
 * UserTryLoginToDatabase loads every user row into the shared _secTbl cache and matches one row by
 * Windows login or through a login prompt. It then fills the _user* fields and the three table
 * lists. UserAccessByTable, SecurityUserIsEditor and SecurityFilterByUserKey answer permission
 * questions from those cached values, and most other lookups read _secTbl, loading it first when
 * it is null.
 */
using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
namespace BaseCode6
{
    /// <summary>
    /// Holds both the design of the System_Security table and the current session's login state, so
    /// permission answers depend on the fields filled at login on this same instance.
    /// </summary>
    class objSysSecurity : objTbl
    {
        #region "INIT OBJECT / ADD VALUES"
        /// <summary>
        /// Sets every design string and resets login state. The user fields start empty and
        /// _userIsAdmin starts true, so until a login runs, UserAccessByTable grants editor access
        /// to any table.
        /// </summary>
        public objSysSecurity() : base()
        {

            _tableNameEx = "System_Security";
            // Each pipe-delimited string below holds one slot per field in this list (21 fields),
            // matched by position. For example, slot 9 is User_Password, with type VARCHAR, length
            // 100, format pwd and required mark x.
            _fldNamesEx = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|User_Name|User_Initials|User_Password|User_Domain_Login|User_Email_Address|User_Signature|Comments|User_App_Version|User_Is_Logged_In|Is_Administrator|Is_Replicator|Owner_Tables|Reader_Tables|No_Access_Tables|System_Security_ID";
            _fldLabelsEx = "System Key|Record Is Active|Marked for Deletion|Is Edited|Last Editor|Last Edited On|User Name / Initials||User Password|Windows Login|Email Address|Signature|Comments|User Has Version:|User Is Currently Logged In|User Is Administrator (Full Access)|This System is a Replicator Host|Owner Access Only|Read Access Only|NO Access|User Name";
            // EditDate is NUMERIC and User_Signature is IMAGE; UserValueByKeyOrName reads the
            // signature back as a byte array.
            _fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|IMAGE|TEXT|VARCHAR|VARCHAR|VARCHAR|VARCHAR|TEXT|TEXT|TEXT|VARCHAR";
            // The zero lengths fall on the NUMERIC, IMAGE and TEXT slots.
            _fldLengthsEx = "100|4|4|4|50|0|150|10|100|100|100|0|0|50|4|4|4|0|0|0|255";
            _fldFormatsEx = "sys|sys|sys|sys|sys|sys||upper|pwd||email||||||||||";
            // The slots marked required are User_Name, User_Initials, User_Password and
            // User_Email_Address; ValidateDataRow passes this string on for checking.
            _fldRequiredEx = "||||||x|x|x||x||||||||||";
            // The hidden slots are KeyID, IsEdited, Editor, EditDate and System_Security_ID.
            _fldVisibleEx = "|x|x||||x|x|x|x|x|x|x|x|x|x|x|x|x|x|";
            // The last slot makes System_Security_ID, which is the navigator and duplicate-check
            // field, take the User_Name value.
            _fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM|||||||||||||||[User_Name]";
            // The txt-btn on User_Domain_Login and the three lst controls match the branches in
            // RunToolsOption. Every control whose name starts with txt also gets a type-ahead list
            // in FillLists.
            _fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt|txt|txt|txt|txt-btn|txt|txt|txt-mm|txt-ro|chktxt|chktxt|chktxt|lst|lst|lst|txt";
            // Add;Delete buttons sit on slots 18 to 20 (Owner_Tables, Reader_Tables,
            // No_Access_Tables); RunToolsOption compares the button text, lower-cased, with add
            // and delete.
            _fldButtonsEx = "|||||||||||||||||Add;Delete|Add;Delete|Add;Delete|";
            _fldWidthsEx = "1|1|1|1|1|0.5|1.75|1.25|1|1|1|1|1|1|1|1|1|1|1|1|1";
            _fldGroupsEx = "|1+|||||+1||||||||||||||";
            // The section heading is attached to slot 18, the first of the three table-list
            // fields.
            _fldSectionsEx = "|||||||||||||||||User is 'Editor' to All Tables NOT Checked Below-@byg|||";
            _navigatorFldEx = _tableNameEx + "_ID";
            _copyFieldEx = "User_Name";
            _dupCheckFldEx = _tableNameEx + "_ID";
            _colorFldEx = "IsActive";
            _colorFieldsEx = "IsActive|Is_Administrator|Is_Replicator";
            _autoNumFieldEx = "";
            _autoNumStartEx = 0;
            _column2FieldEx = "Owner_Tables";
            _defSortEx = "User_Name ASC";
            _defLabelTemplateEx = "[User_Name]|[User_Email_Address]";
            _formTitleEx = "Security / User Logins";
            _defaultColumnWidthEx = 300;
            _defaultColumnWidthEx2 = 300;
            _crossLinkFldEx = "";
            _filterFieldsEx = "IsActive|User_App_Version|User_Is_Logged_In|Is_Administrator|Is_Replicator";
            _parentTableEx = "";
            _parentKeyFldEx = "";
            _parentNavFldEx = "";
            _childTablesEx = "";
            // Without the trailing +, these two labels are the two button texts RunToolsOption
            // checks before anything else.
            _optionBtnsEx = "Copy This Role+|Update Security Names App-Wide+";
            _optionSheetBtnsEx = "";
            _newItemOptionsEx = "";

            // Fixed key of the built-in administrator. UserValueByKeyOrName maps this key back to
            // the default name when no cached row carries it.
            _defaultSysID = "ABC55010E46F44F34E24834A687FBE72";
            _defaultSysName = "Administrator";
            // Default password for the built-in login; AddDefaultValues writes it unchanged into
            // User_Password, and ClearLoginValues copies it into _userPassword.
            _defaultSysPwd = "administrator";
            _defaultSysInit = "ADM";
            // Read from the application's configured address once, when the object is constructed.
            _defaultSysEmail = gApp.AppEmailAddress;

            _tableList = null;
            _userKeyID = "";
            _userName = "";
            _userPassword = "";
            _userEmail = "";
            _userInitials = "";
            _userIsLoggedIn = false;
            _userIsAdmin = true;
            _userIsEditor = false;
            // These lists stay null until ClearLoginValues creates them, and the own-user branch
            // of UserAccessByTable reads them directly.
            _userOwnerTables = null;
            _userReaderTables = null;
            _userNoAccessTables = null;
            _securityEnabled = false;

            _secTbl = null;
        }

        /// <summary>
        /// Copies each design value into the inherited field of the same name without the Ex
        /// suffix. The empty schema table in _newTbl is built only on the first call. Errors are
        /// logged and swallowed.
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
                _optionBtns = _optionBtnsEx;
                _optionSheetBtns = _optionSheetBtnsEx;
                _newItemOptions = _newItemOptionsEx;

                if ((_newTbl == null))
                    _newTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            return;
        }
        #endregion

        #region "CLASS PROPERTIES"
        /// <summary>
        /// Values built by the constructor and copied into the base-class fields by
        /// InitializeDesign.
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
        private string _crossLinkFldEx;
        private string _filterFieldsEx;
        private string _parentTableEx;
        private string _parentKeyFldEx;
        private string _parentNavFldEx;
        private string _childTablesEx;
        private string _optionBtnsEx;
        private string _optionSheetBtnsEx;
        private string _newItemOptionsEx;

        string _defaultSysID;
        string _defaultSysName;
        string _defaultSysPwd;
        string _defaultSysInit;
        string _defaultSysEmail;
        /// <summary>
        /// Table names offered by the Add button. FillTableAccessList builds this list once, and
        /// CloseTableObject resets it.
        /// </summary>
        ArrayList _tableList;
        /// <summary>
        /// Cached values from the logged-in user's row; ClearLoginValues resets them to the
        /// built-in administrator defaults.
        /// </summary>
        string _userKeyID;
        string _userName;
        /// <summary>
        /// Held in plain text: both the login and the password change store the decrypted value
        /// here.
        /// </summary>
        string _userPassword;
        string _userEmail;
        string _userInitials;
        bool _userIsLoggedIn;
        bool _userIsAdmin;
        /// <summary>
        /// True when the user's row is active or the user is an administrator; set at login.
        /// </summary>
        bool _userIsEditor;
        List<string> _userOwnerTables;      // tables that can do anything                         READ, DELETE, ADD, EDIT       GRANT ACCESS TO NEW ADD
        List<string> _userReaderTables;     // tables that can only read - has READ access         READ
        List<string> _userNoAccessTables;   // tables that have NO access                          NONE
        /// <summary>
        /// Copy of the flag passed to UserTryLoginToDatabase. When it is false, ClearLoginValues
        /// makes the default user both administrator and editor.
        /// </summary>
        bool _securityEnabled;
        /// <summary>
        /// In-memory copy of every System_Security row. LoadSecurityCacheTable loads it, and
        /// RecordSaved updates it after each save.
        /// </summary>
        DataTable _secTbl;


        /// <summary>
        /// Returns the logged-in user's reader list. When the list was never created, a list
        /// holding one empty string is created and kept, so callers never receive null.
        /// </summary>
        internal List<string> ReadAccessTables
        {
            get
            {
                if ((_userReaderTables == null))   // this no read access
                {
                    _userReaderTables = new List<string>();
                    _userReaderTables.Add("");
                }

                return _userReaderTables;
            }
        }




        internal string SecurityUserKeyID
        {
            get { return _userKeyID; }
        }

        internal string SecurityUserName
        {
            get { return _userName; }
        }

        /// <summary>
        /// The password returned here is the decrypted value stored at login or after a password
        /// change.
        /// </summary>
        internal string SecurityUserPassword
        {
            get { return _userPassword; }
        }

        internal string SecurityUserEmail
        {
            get { return _userEmail; }
        }

        internal string SecurityUserInitials
        {
            get { return _userInitials; }
        }

        /// <summary>
        /// Settable, so callers can override the flag the login set; UserAccessByTable checks it
        /// before anything else.
        /// </summary>
        internal bool SecurityUserIsAdmin
        {
            get { return _userIsAdmin; }
            set { _userIsAdmin = value; }
        }
        internal bool SecurityUserIsLoggedIn
        {
            get { return _userIsLoggedIn; }
            set { _userIsLoggedIn = value; }
        }






        #endregion

        #region "CLASS UTILITIES"
        /// <summary>
        /// Security rows use the same connection string as the current database.
        /// </summary>
        internal override string ActiveConnection()
        {
            // '    RETURN THE CONNECTION FOR THIS CLASS'

            return mData.CurrentConnectionString;
        }

        /// <summary>
        /// Releases the owner and reader lists, the user cache and the table list. The cache and
        /// the table list are rebuilt on demand by LoadSecurityCacheTable and FillTableAccessList.
        /// Errors are cleared rather than logged.
        /// </summary>
        internal override void CloseTableObject()
        {
            try
            {
                if ((_userOwnerTables != null))
                {
                    _userOwnerTables.Clear();
                    _userOwnerTables = null;
                }

                if ((_userReaderTables != null))
                {
                    _userReaderTables.Clear();
                    _userReaderTables = null;
                }

                _secTbl = null;
                _tableList = null;
            }
            catch (Exception)
            {
                Information.Err().Clear();
            }

            return;
        }

        /// <summary>
        /// Walks the control and name lists slot by slot. Each cbo-refresh control triggers
        /// RunToolsOption with action 300, any control starting with txt gets a type-ahead list,
        /// and other slots are dropped. The names kept are collected and handed to FillListBoxes at
        /// the end.
        /// </summary>
        internal override void FillLists(ref ctrlFlds cFlds)
        {

            ArrayList oList = new ArrayList();
            ArrayList fldList = new ArrayList();
            string[] fldCtrls = _fldControls.Split('|');
            string[] fldNames = _fldNames.Split('|');

            try
            {
                string filterActive = mData.FILTER_ACTIVE;

                // FILL THE LIST BOXES AND/OR OTHER PICK LISTS ON THE EDIT SCREEN

                string fldName = "";
                bool isActive = true;
                bool checkExisting = true;
                int iCtr = 0;
                // The loop bound is the last control slot; here both lists hold 21 slots, so
                // indexes line up.
                var loopTo = Information.UBound(fldCtrls);
                for (iCtr = 0; iCtr <= loopTo; iCtr++)
                {
                    fldName = fldNames[iCtr];
                    isActive = true;
                    checkExisting = true;

                    if ((string.Compare(fldCtrls[iCtr], "cbo-refresh", false) == 0) | (string.Compare(fldCtrls[iCtr], "cbo-refresh-", false) == 0))
                    {
                        RunToolsOption(fldName, "", "", 300, "");
                    }
                    else if ((string.Compare(fldCtrls[iCtr], "txt", false) == 0) | fldCtrls[iCtr].StartsWith("txt"))
                    {
                        TypeAheadFillList(fldName);
                    }
                    else
                    {
                        // Clearing the name keeps this slot out of fldList.
                        fldName = "";
                    }

                    if (fldName.Length > 0)
                    {
                        fldList.Add(fldName);
                        if (((oList != null)) && (oList.Count > 0))
                        {
                            cFlds.FillComboListBox(oList, fldName, isActive, checkExisting);
                            oList.Clear();
                        }
                    }
                }

                // FillListBoxes receives only the names of the slots kept in the loop.
                FillListBoxes(ref cFlds, ref fldList);
                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                // The finally block runs on both the normal return and the exception path,
                // emptying the working lists.
                if (oList is object)
                {
                    oList.Clear();
                    oList = null;
                }

                if (fldList is object)
                {
                    fldList.Clear();
                    fldList = null;
                }

                fldNames = null;
                fldCtrls = null;
            }
        }

        /// <summary>
        /// Keeps _secTbl in step with a saved row. The cached row with the same key has its values
        /// replaced, and a key not found in the cache is appended. If there is no cache yet, the
        /// whole table is loaded instead. A null row does nothing.
        /// </summary>
        internal override void RecordSaved(ref DataRow dRow, bool isNewRecord)
        {
            string thisKey = "";

            try
            {
                if ((dRow is null))
                    return;

                if ((_secTbl is object))
                {
                    thisKey = dRow[_keyFld].ToString();
                    bool inCache = false;
                    foreach (DataRow orow in _secTbl.Rows)
                    {
                        if (string.Compare(orow[_keyFld].ToString(), thisKey, false) == 0)
                        {
                            orow.BeginEdit();
                            // ItemArray copies values by column position, so the saved row must
                            // have the cache's column layout.
                            orow.ItemArray = dRow.ItemArray;
                            orow.EndEdit();
                            inCache = true;
                            break;
                        }
                    }
                    // A user added since the cache was read joins it.
                    if (!inCache)
                        _secTbl.Rows.Add(dRow.ItemArray);
                }
                else
                {
                    LoadSecurityCacheTable();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            return;
        }

        /// <summary>
        /// Handles the two option buttons by their text. For action 600 it also handles the field
        /// buttons on User_Domain_Login and on the three table-list fields, whose values hold table
        /// names separated by "; ".
        /// </summary>
        internal override bool RunToolsOption(string fieldName, string buttonText, string fieldValue, int ctrlAction, string currentKeyID)
        {
            bool rtnVal = false;

            try
            {
                string keyTxt;
                string[] tblArray;
                string delimTables;
                ArrayList newList;
                string ele;
                string allTables;

                if ((string.Compare(buttonText, "Copy This Role", false) == 0))
                {
                    // The key of the record on screen is the source of the role being copied.
                    keyTxt = _cFlds.GetFieldValue(mData.FLD_KEYID);
                    CopyRoleToOtherRecords(keyTxt);
                }
                else if ((string.Compare(buttonText, "Update Security Names App-Wide", false) == 0))
                {
                    // SHOW THE PARENT FORM
                    gApp.UpdateParentNames(_tableNameEx);
                }
                else
                {
                    switch (ctrlAction)
                    {
                        case 600:
                            {
                                switch (fieldName ?? "")
                                {
                                    case "User_Domain_Login":
                                        {
                                            // Fills the field with the current user's domain login
                                            // name.
                                            string dLogin = gUtils.CurrentUserDomainLoginName;
                                            _cFlds.SetFieldValue(dLogin, "User_Domain_Login", "");
                                            break;
                                        }

                                    case "Owner_Tables":
                                    case "Reader_Tables":
                                    case "No_Access_Tables":
                                        {
                                            tblArray = default;
                                            // For example, "Orders; Parts" becomes "Orders;Parts"
                                            // and splits into two names. An empty field gives a
                                            // single empty entry.
                                            delimTables = _cFlds.GetFieldValue(fieldName);
                                            if (delimTables.Length <= 0)
                                            {
                                                tblArray = new[] { "" };
                                            }
                                            else
                                            {
                                                // FORMAT THE STRING
                                                delimTables = delimTables.Replace("; ", ";");
                                                tblArray = delimTables.Split(';');
                                            }

                                            // Delete blanks the first name in the list and rejoins
                                            // the rest with "; " before writing the field back.
                                            if ((string.Compare(buttonText.ToLower(), "delete", false) == 0))
                                            {
                                                tblArray[0] = "";
                                                delimTables = string.Join("|", tblArray);
                                                delimTables = delimTables.Replace("||", "|");
                                                delimTables = delimTables.Replace("|", "; ");
                                                _cFlds.SetFieldValue(delimTables, fieldName, "");
                                            }
                                            else if ((string.Compare(buttonText.ToLower(), "add", false) == 0))
                                            {
                                                // Add offers every application table, with the names
                                                // already in the field pre-checked. If the dialog
                                                // returns a non-empty list, that list replaces the
                                                // field; for example, checking Orders and Parts
                                                // gives "Orders; Parts". A null or empty return
                                                // leaves the field unchanged.
                                                FillTableAccessList();
                                                ArrayList selList = new ArrayList();
                                                foreach (var str in tblArray)
                                                {
                                                    if (str.Length > 0)
                                                        selList.Add(str);
                                                }

                                                newList = gDialogs.ShowCheckListBox(_tableList, selList, "Choose the Tables to Include", false, false, false);
                                                if (newList is object)
                                                {
                                                    if (newList.Count > 0)
                                                    {
                                                        allTables = "";

                                                        foreach (var currentEle in newList)
                                                        {
                                                            ele = Convert.ToString(currentEle);
                                                            allTables = allTables + ele + "|";
                                                        }

                                                        allTables = allTables.TrimEnd('|');
                                                        allTables = allTables.Replace("|", "; ");
                                                        _cFlds.SetFieldValue(allTables, fieldName, "");
                                                    }

                                                    newList = null;
                                                }

                                                selList = null;
                                            }

                                            tblArray = null;
                                            break;
                                        }
                                    default:
                                        {
                                            break;
                                        }
                                }

                                break;
                            }

                        default:
                            {
                                break;
                            }
                    }
                }
            }
            catch (Exception)
            {
                rtnVal = false;
            }

            return rtnVal;
        }

        /// <summary>
        /// Delegates to gBase.ValidateInput with all the design strings, so the required, format
        /// and length rules come from the slots set in the constructor. An exception counts as
        /// invalid.
        /// </summary>
        internal override bool ValidateDataRow(ref DataRow dRow, bool isNewRecord, bool promptUser)
        {
            bool rtnVal = false;

            try
            {
                rtnVal = gBase.ValidateInput(ref dRow, _fldNames, _fldTypes, _fldLabels, _fldFormats, _fldLengths, _fldRequired, _fldCalcs, _fldControls, isNewRecord, promptUser);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                rtnVal = false;
            }
            return rtnVal;
        }

        /// <summary>
        /// Built once per object: when the list already exists the method returns at once, so
        /// tables added later appear only after CloseTableObject clears it. The names come from
        /// gBase.AppAllTables as one pipe-delimited string.
        /// </summary>
        private void FillTableAccessList()
        {
            try
            {
                if ((_tableList is object))
                    return;
                _tableList = new ArrayList();
                string tblValues = gBase.AppAllTables(true);
                if (tblValues.Length > 0)
                {
                    foreach (var str in tblValues.Split('|'))
                        _tableList.Add(str);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }
        #endregion

        #region "USER / PASSWORD / SECURITY METHODS"
        /// <summary>
        /// Writes the built-in administrator row with the fixed key and the default values. The
        /// domain login is the environment's user domain plus the default name, for example
        /// DOMAIN\Administrator. Returns true when SaveDataRow reports a result above zero.
        /// </summary>
        internal bool AddDefaultValues()
        {
            bool rtnVal = false;

            try
            {
                DataRow oRow = CreateNewRecord(true, false);
                oRow["KeyID"] = _defaultSysID;
                oRow["User_Name"] = _defaultSysName;
                oRow["User_Password"] = _defaultSysPwd;
                oRow["User_Initials"] = _defaultSysInit;
                oRow["User_Email_Address"] = _defaultSysEmail;
                oRow["User_Domain_Login"] = System.Environment.UserDomainName + "\\" + _defaultSysName;
                oRow["Comments"] = "Default System Administrator Login";
                oRow["User_App_Version"] = gText.VersionBuild(true);
                oRow["User_Is_Logged_In"] = "No";
                oRow["Is_Administrator"] = "Yes";
                oRow["Is_Replicator"] = "No";
                oRow["Owner_Tables"] = "";
                oRow["Reader_Tables"] = "";
                rtnVal = (SaveDataRow(ref oRow, true, false, false) > 0);
                oRow = null;
            }
            catch (Exception ex)
            {
                rtnVal = false;
                gLogs.WriteToLog(ref ex);
            }

            return rtnVal;
        }

        /// <summary>
        /// Shows active users, sorted by name, as "name - email" entries. The incoming emailList
        /// sets the pre-selection and is replaced by the dialog result. Returns true when at least
        /// one entry is chosen. With no active users the list is left as passed, or empty if it was
        /// null.
        /// </summary>
        internal bool SelectActiveEmailAddresses(ref ArrayList emailList)
        {
            bool rtnVal = false;

            try
            {
                if (emailList is null)
                    emailList = new ArrayList();
                string iTxt = mData.FILTER_ACTIVE;
                DataTable wTbl = ReadTableData(false, 0, iTxt, _defSort);
                if (((wTbl is object)) && wTbl.Rows.Count > 0)
                {
                    int nmOrdinal = wTbl.Columns["User_Name"].Ordinal;
                    int emlOrdinal = wTbl.Columns["User_Email_Address"].Ordinal;
                    emailList = gDialogs.ShowCheckListBox(ref wTbl, emailList, "Please choose the User Names/Email Addresses", nmOrdinal, emlOrdinal, true, " - ");
                    rtnVal = (emailList.Count > 0);
                }

                wTbl = null;
            }
            catch (Exception ex)
            {
                rtnVal = false;
                gLogs.WriteToLog(ref ex);
            }

            return rtnVal;
        }

        /// <summary>
        /// Reads every row with no filter or sort. If the read returns null, an empty table with
        /// the design's columns is used, so callers can still test Rows.Count. Errors are cleared,
        /// which can leave _secTbl null.
        /// </summary>
        private void LoadSecurityCacheTable()
        {
            try
            {
                _secTbl = ReadTableData(false, 0, "", "");
                if ((_secTbl is null))
                    _secTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName);
            }
            catch (Exception)
            {
                Information.Err().Clear();
            }
            return;
        }

        /// <summary>
        /// True when UserAccessByTable grants editor or owner access. A reader gets false, because
        /// UserAccessByTable clears both of those flags for readers.
        /// </summary>
        internal bool SecurityUserIsEditor(string tableName)
        {
            // READ CACHED VALUES FOR THE LOGGED-IN USER

            bool rtnVal = false;
            bool isEd = false;
            bool isOw = false;
            bool isRd = false;
            try
            {
                if (UserAccessByTable(ref isEd, ref isOw, ref isRd, tableName))
                {
                    // LOGGED-IN USER; an owner edits its own rows (as the worksheet allows)

                    rtnVal = isEd | isOw;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
                rtnVal = false;
            }

            return rtnVal;
        }

        /// <summary>
        /// Finds one user in the cache, by key or, when the key is empty and a name is given, by
        /// name. It returns a single value chosen by the first true flag in parameter order.
        /// Anything other than exactly one match gives an empty string.
        /// </summary>
        internal string UserValueByKeyOrName(string userKeyID, string userName, bool returnKey = false, bool returnName = false, bool returnPassword = false, bool returnEmail = false, bool returnSignature = false, bool returnInitials = false, bool returnAppVersion = false)
        {
            string rtnVal = "";
            string fldName = "";
            DataRow dRow = null;
            try
            {
                // Name lookups double any single quotes; the key is inserted as given.
                string rFilter = _keyFld + " = '" + userKeyID + "'";
                if (userKeyID.Length == 0 & userName.Length > 0)
                    rFilter = "User_Name = '" + userName.Replace("'", "''") + "'";
                if (rFilter.Length != 0)
                {
                    if ((_secTbl is null))
                        LoadSecurityCacheTable();
                    if (_secTbl.Rows.Count != 0)
                    {
                        DataRow[] rRows = _secTbl.Select(rFilter);
                        // A filter that matches more than one row is treated as not found.
                        if (((rRows is object)) && rRows.Length == 1)
                            dRow = rRows[0];
                        if (dRow is object)
                        {
                            if ((returnKey))
                            {
                                fldName = _keyFld;
                            }
                            else if ((returnName))
                            {
                                fldName = "User_Name";
                            }
                            else if ((returnPassword))
                            {
                                fldName = "User_Password";
                            }
                            else if ((returnEmail))
                            {
                                fldName = "User_Email_Address";
                            }
                            else if ((returnSignature))
                            {
                                // The signature bytes are written to a new temporary .bmp file and
                                // its path is returned. If the file is missing after writing, a
                                // second temporary file is tried; if that also fails, the result
                                // is an empty string.
                                fldName = "User_Signature";
                                byte[] dataBytes = default;
                                if (dRow["User_Signature"] != DBNull.Value && dRow["User_Signature"] != null)
                                {
                                    // NEED TO RETURN A FILE NAME
                                    // CONVERT THE DATA BACK TO IMAGE
                                    dataBytes = (byte[])dRow["User_Signature"];
                                    rtnVal = gFiles.CreateTempDirTempFile(".bmp");
                                    File.WriteAllBytes(rtnVal, dataBytes);
                                    if (!File.Exists(rtnVal))
                                    {
                                        rtnVal = gFiles.CreateTempDirTempFile(".bmp");
                                        File.WriteAllBytes(rtnVal, dataBytes);
                                        if (!File.Exists(rtnVal))
                                            rtnVal = "";
                                    }

                                    dataBytes = null;
                                }

                                // Cleared so the generic field read below does not overwrite the
                                // file path.
                                fldName = "";
                            }
                            else if ((returnInitials))
                            {
                                fldName = "User_Initials";
                            }
                            else if ((returnAppVersion))
                            {
                                fldName = "User_App_Version";
                            }

                            if (fldName.Length > 0)
                            {
                                rtnVal = dRow[fldName].ToString();
                                // Passwords are returned decrypted.
                                if ((returnPassword))
                                    rtnVal = gText.UnencryptText(rtnVal);
                            }

                            dRow = null;
                            rRows = null;
                        }
                    }
                }
                // The built-in administrator has no user row.
                if (rtnVal.Length == 0 && returnName && userKeyID == _defaultSysID)
                    rtnVal = _defaultSysName;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                rtnVal = "";
            }

            return rtnVal;
        }

        /// <summary>
        /// Decides a user's access to one table. When the current session is an administrator,
        /// editor is set even when otherUserKeyID names someone else. Otherwise the flags come from
        /// the logged-in user's lists, or from the cached row of otherUserKeyID. No-access wins
        /// over everything, reader over owner, and owner over editor, so at most one flag stays
        /// true. Returns false when no flag is true.
        /// </summary>
        internal bool UserAccessByTable(ref bool userIsEditor, ref bool userIsOwner, ref bool userIsReader, string tableName, string otherUserKeyID = "")
        {
            bool rtnVal = true;
            bool noAccess = false;
            try
            {
                if ((_userIsAdmin))
                {
                    userIsEditor = true;
                    userIsOwner = false;
                    userIsReader = false;
                    rtnVal = true;
                }
                else
                {
                    // GET VALUE FOR CURRENT USER

                    if (otherUserKeyID.Length <= 0)
                    {
                        userIsEditor = _userIsEditor;
                        // The lists hold trimmed names from login, so matching here is exact and
                        // case-sensitive.
                        userIsOwner = _userOwnerTables.Contains(tableName);
                        userIsReader = _userReaderTables.Contains(tableName);
                        noAccess = _userNoAccessTables.Contains(tableName);
                    }
                    // MAKE SURE LOGIN WAS FOUND
                    else
                    {
                        if ((_secTbl is null))
                            LoadSecurityCacheTable();
                        // With an empty cache the method returns true and leaves the flags as the
                        // caller passed them.
                        if (_secTbl.Rows.Count == 0)
                            return rtnVal;
                        DataRow oRow = null;
                        DataRow[] oRows = _secTbl.Select(_keyFld + " = '" + otherUserKeyID + "'");
                        if (((oRows is object)) && oRows.Length == 1)
                            oRow = oRows[0];
                        if (oRow is object)
                        {
                            // Another user counts as editor when their row is active or marked
                            // administrator. Table membership is tested as a substring of the
                            // stored "; "-separated text.
                            userIsEditor = (string.Compare(oRow["IsActive"].ToString(), "Yes", false) == 0 | string.Compare(oRow["Is_Administrator"].ToString(), "Yes", false) == 0);
                            userIsOwner = (oRow["Owner_Tables"].ToString().Contains(tableName));
                            userIsReader = (oRow["Reader_Tables"].ToString().Contains(tableName));
                            noAccess = oRow["No_Access_Tables"].ToString().Contains(tableName);
                            oRow = null;
                        }
                    }

                    if ((noAccess))
                    {
                        userIsEditor = false;
                        userIsOwner = false;
                        userIsReader = false;
                    }
                    else
                    {
                        // For example, a table in both Owner_Tables and Reader_Tables ends as
                        // reader only, while an active user whose lists do not mention the table
                        // stays editor.
                        if ((userIsOwner))
                            userIsEditor = false;
                        if ((userIsReader))
                        {
                            userIsEditor = false;
                            userIsOwner = false;
                        }
                    }

                    if (!userIsReader & !userIsEditor & !userIsOwner)
                        rtnVal = false;
                }

            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                rtnVal = false;
            }

            return rtnVal;
        }

        /// <summary>
        /// Runs a login attempt. It resets the user fields to the defaults; with security enabled
        /// it then loads the cache, tries a Windows-login match, and falls back to the login
        /// dialog. It fills the user fields from the row found and marks that row logged in.
        /// Returns the _userIsLoggedIn flag as it stands after the attempt; with security off,
        /// every call logs in as the default administrator.
        /// </summary>
        internal bool UserTryLoginToDatabase(bool securityIsEnabled, bool showMessages = true, bool changeLogin = false)
        {
            bool allowLogin = _userIsLoggedIn;
            var frm = new dlgSecurity();
            // The previous key is saved because ClearLoginValues overwrites _userKeyID, and it is
            // needed to stamp the old user as logged off when switching users.
            string oldUserKeyID = _userKeyID;
            try
            {
                _securityEnabled = securityIsEnabled;
                ClearLoginValues();
                if ((_securityEnabled))
                {
                    string currentDbName = mData.CurrentDatabase;
                    string lastLogin = gPrefs.UserPrefRead("General", "LastLogin", true);
                    DataRow dRow = null;
                    LoadSecurityCacheTable();
                    // The Windows-login match is skipped when changing user, so a switch always
                    // goes through the dialog.
                    if ((gBase.SecurityEnabled() && (!changeLogin) && gBase.SecurityWindowsLoginEnabled()))
                    {
                        // SEE IF THE CURRENT DOMAIN LOGIN NAME EXISTS

                        string wdName = gUtils.CurrentUserDomainLoginName;
                        if ((wdName.Length > 0))
                        {
                            // Exactly one active row must carry this domain login; zero or several
                            // matches fall through to the prompt.
                            string securityFilter1 = "User_Domain_Login = '" + wdName.Replace("'", "''") + "' AND " + mData.FILTER_ACTIVE;
                            DataRow[] uRows = _secTbl.Select(securityFilter1);
                            if (((uRows is object)) && uRows.Length == 1)
                                dRow = uRows[0];
                        }
                    }

                    // The dialog runs only when no row was found yet, and it hands back the
                    // entered name through lastLogin.
                    if ((dRow is null) && frm.PromptForLoginInfo(ref lastLogin, ref _secTbl, currentDbName, changeLogin))
                    {
                        string securityFilter = "User_Name = '" + (lastLogin ?? "").Replace("'", "''") + "' AND " + mData.FILTER_ACTIVE;
                        DataRow[] uRows = _secTbl.Select(securityFilter);
                        if (((uRows is object)) && uRows.Length == 1)
                            dRow = uRows[0];
                        if (dRow is null)
                            MessageBox.Show("Unable to find this Login Name in this database.", "User Not Found");
                    }

                    if (dRow is object)
                    {
                        // STAMP THIS USER AS BEING LOGGED OFF

                        if ((_userIsLoggedIn & changeLogin & oldUserKeyID.Length > 0))
                        {
                            DataRow oRow = ReadDataRow(oldUserKeyID, "", "", true);
                            if ((oRow is object))
                            {
                                UpdateLoginStatus(ref oRow, false);
                                oRow = null;
                            }
                        }

                        // FILL THE CACHE VALUES

                        _userKeyID = dRow[_keyFld].ToString();
                        _userName = dRow["User_Name"].ToString();
                        _userInitials = dRow["User_Initials"].ToString();
                        // The password is kept decrypted in memory.
                        _userPassword = gPrefs.UnencryptText(dRow["User_Password"].ToString());
                        _userEmail = dRow["User_Email_Address"].ToString();
                        _userIsAdmin = string.Compare(dRow["Is_Administrator"].ToString(), "Yes", false) == 0;
                        _userIsEditor = string.Compare(dRow["IsActive"].ToString(), "Yes", false) == 0 | _userIsAdmin;

                        // List fields are split on ";" and trimmed, so "Orders; Parts" gives
                        // Orders and Parts. ClearLoginValues emptied the lists, so no names carry
                        // over from an earlier login.
                        if (dRow["Owner_Tables"].ToString().Length > 0)
                        {
                            {
                                var withBlock = dRow["Owner_Tables"].ToString().Split(';');
                                foreach (var st in withBlock)
                                    _userOwnerTables.Add(st.Trim());
                            }
                        }

                        if (dRow["Reader_Tables"].ToString().Length > 0)
                        {
                            {
                                var withBlock1 = dRow["Reader_Tables"].ToString().Split(';');
                                foreach (var st in withBlock1)
                                    _userReaderTables.Add(st.Trim());
                            }
                        }

                        if (dRow["No_Access_Tables"].ToString().Length > 0)
                        {
                            {
                                var withBlock2 = dRow["No_Access_Tables"].ToString().Split(';');
                                foreach (var st in withBlock2)
                                    _userNoAccessTables.Add(st.Trim());
                            }
                        }

                        // Saved so the next prompt can start from this name.
                        gPrefs.UserPrefSave("General", "LastLogin", _userName, true);
                        _userIsLoggedIn = true;
                        // dRow is passed by ref, and UpdateLoginStatus sets the caller's variable
                        // to null when it finishes.
                        UpdateLoginStatus(ref dRow, true);
                        dRow = null;
                    }

                    allowLogin = _userIsLoggedIn;
                }
                else
                {
                    // With security off, the defaults set by ClearLoginValues already make this
                    // user administrator and editor.
                    allowLogin = true;
                    _userIsLoggedIn = true;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                allowLogin = false;
            }
            finally
            {
                frm = null;
            }

            return allowLogin;
        }

        /// <summary>
        /// Resets the user fields to the built-in administrator defaults and empties the three
        /// lists, creating any that are null. The admin and editor flags are the inverse of
        /// _securityEnabled, so that field must be set before this call, as UserTryLoginToDatabase
        /// does. _userIsLoggedIn is not changed.
        /// </summary>
        private void ClearLoginValues()
        {
            try
            {
                _userKeyID = _defaultSysID;
                _userName = _defaultSysName;
                _userPassword = _defaultSysPwd;
                _userEmail = _defaultSysEmail;
                _userInitials = _defaultSysInit;
                _userIsAdmin = !_securityEnabled;
                _userIsEditor = !_securityEnabled;
                if ((_userOwnerTables is null))
                    _userOwnerTables = new List<string>();
                else
                    _userOwnerTables.Clear();
                if ((_userReaderTables is null))
                    _userReaderTables = new List<string>();
                else
                    _userReaderTables.Clear();
                if ((_userNoAccessTables is null))
                    _userNoAccessTables = new List<string>();
                else
                    _userNoAccessTables.Clear();
            }
            catch (Exception)
            {
                Information.Err().Clear();
            }
            return;
        }

        /// <summary>
        /// Stamps a user row with the running version and a Yes or No logged-in value, then saves
        /// it. A null dRow means the logged-in user's cached row. The row's values before the edit
        /// are first copied into _origRow. Because dRow is passed by ref and set to null in
        /// finally, the caller's variable is null afterwards.
        /// </summary>
        internal void UpdateLoginStatus(ref DataRow dRow, bool userIsLoggingIn)
        {
            string statusMsg = "No";
            try
            {
                // With no current key nothing is stamped, even when an explicit row is passed.
                if (_userKeyID.Length <= 0)
                    return;
                if ((userIsLoggingIn))
                    statusMsg = "Yes";
                if ((_secTbl is null))
                    LoadSecurityCacheTable();
                if (_secTbl.Rows.Count == 0)
                    return;

                // GET RECORD
                if ((dRow is null))
                {
                    foreach (DataRow orow in _secTbl.Rows)
                    {
                        if (string.Compare(orow[_keyFld].ToString(), _userKeyID, false) == 0)
                        {
                            dRow = orow;
                            break;
                        }
                    }
                }

                // SAVE STATUS
                if (dRow is object)
                {
                    _origRow = dRow.Table.NewRow();
                    _origRow.ItemArray = dRow.ItemArray;
                    dRow.BeginEdit();
                    dRow["User_App_Version"] = gText.VersionBuild(true);
                    dRow["User_Is_Logged_In"] = statusMsg;
                    dRow.EndEdit();
                    SaveDataRow(ref dRow, false, false, true);
                }

                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
            finally
            {
                dRow = null;
            }

            return;
        }

        /// <summary>
        /// Finds the logged-in user's cached row and shows the change dialog with the decrypted
        /// current password. On a non-empty answer it stores the new password encrypted. The
        /// in-memory password changes only after SaveDataRow reports a result above zero.
        /// </summary>
        internal void PromptUserToChangePassword()
        {
            var frm = new dlgChgPwd();
            string currentPsswd = "";
            DataRow dRow = null;
            try
            {
                if ((_secTbl is null))
                    LoadSecurityCacheTable();
                if (_secTbl.Rows.Count == 0)
                    return;

                // GET RECORD
                if ((dRow is null))
                {
                    foreach (DataRow orow in _secTbl.Rows)
                    {
                        if (string.Compare(orow[_keyFld].ToString(), _userKeyID, false) == 0)
                        {
                            dRow = orow;
                            break;
                        }
                    }
                }

                // When the cache has no row with the current key, the method ends without showing
                // the dialog.
                if ((dRow is null))
                    return;
                _origRow = dRow.Table.NewRow();
                _origRow.ItemArray = dRow.ItemArray;
                currentPsswd = dRow["User_Password"].ToString();
                currentPsswd = gText.UnencryptText(currentPsswd);
                string newPassword = frm.PromptForPasswordChange(currentPsswd);
                if (newPassword.Length > 0)
                {
                    dRow.BeginEdit();
                    dRow["User_Password"] = gText.EncryptText(newPassword);
                    dRow.EndEdit();
                    if (SaveDataRow(ref dRow, false, false, true) > 0)
                    {
                        _userPassword = newPassword;
                        MessageBox.Show("Your password has been successfully changed.", "Password Updated");
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

            frm = null;
            return;
        }

        /// <summary>
        /// Looks up active replicator rows with a non-empty email, newest edit first. A single row
        /// returns its email directly, several rows open a pick list, and no rows show a message
        /// and return an empty string.
        /// </summary>
        internal string SecurityReplicatorEmailAddress()
        {
            string rtnVal = "";
            try
            {
                string iTxt = "Is_Replicator = 'Yes' AND User_Email_Address <> '' AND " + mData.FILTER_ACTIVE;
                DataTable wTbl = ReadTableData(false, 0, iTxt, "EditDate DESC");
                if ((wTbl is object))
                {
                    if (wTbl.Rows.Count > 0)
                    {
                        if (((wTbl).Rows.Count > 1))
                        {
                            int nmOrdinal = wTbl.Columns["User_Name"].Ordinal;
                            int emlOrdinal = wTbl.Columns["User_Email_Address"].Ordinal;
                            rtnVal = gDialogs.ShowListBox(ref wTbl, "", "Select The Server Replicator", nmOrdinal, true, emlOrdinal);
                        }
                        else
                        {
                            rtnVal = wTbl.Rows[0]["User_Email_Address"].ToString();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Unable to find a Replication Server in this database.", "No Name Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                rtnVal = "";
            }
            return rtnVal;
        }

        /// <summary>
        /// True when userID is the logged-in key, or when the cached row with that key is both not
        /// deleted and active. Empty IDs and unknown keys give false. The found row's values are
        /// copied into _origRow whether or not it passes.
        /// </summary>
        internal bool ValidateUserID(string userID)
        {
            bool rtnVal = false;
            try
            {
                if (userID.Length > 0)
                {
                    if ((string.Compare(userID, _userKeyID, false) != 0))
                    {
                        // FOR OTHER SECURITY RECORDS, GET THE VALUE FROM THE SQL DATABASE

                        if ((_secTbl is null))  // PULL NEW CACHE FILE
                            LoadSecurityCacheTable();
                        if (_secTbl.Rows.Count != 0)
                        {
                            foreach (DataRow oRow in _secTbl.Rows)
                            {
                                if (string.Compare(oRow[_keyFld].ToString(), userID, false) == 0)
                                {
                                    _origRow = oRow.Table.NewRow();
                                    _origRow.ItemArray = oRow.ItemArray;
                                    // The row must have IsDeleted "No" and IsActive "Yes"; any
                                    // other pair stops the scan with false.
                                    if (!(oRow["IsDeleted"].ToString() == "No" & oRow["IsActive"].ToString() == "Yes"))
                                        break;
                                    rtnVal = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        rtnVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            return rtnVal;
        }

        /// <summary>
        /// For a non-admin user with security on, a table in the owner list gets a filter that
        /// keeps only rows whose Editor is this user's key. For example, Orders with key K gives
        /// [Orders].Editor = 'K'. Readers, editors and administrators get an empty string.
        /// </summary>
        internal string SecurityFilterByUserKey(string tableName)
        {
            // ONLY > RECORD OWNERS < SHOULD GET A RETURN VALUE FROM THIS METHOD

            string rtnVal = "";
            try
            {
                if ((_securityEnabled && !_userIsAdmin))
                {
                    if ((_userOwnerTables.Contains(tableName)))
                        rtnVal = $"[{tableName}].Editor = '{(_userKeyID ?? "").Replace("'", "''")}'";
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
            return rtnVal;
        }

        /// <summary>
        /// Copies the access lists, the replicator and administrator flags and the comments from
        /// record keyTxt to other non-deleted users picked from a check list. Each copied row gets
        /// an empty app version and a logged-out status and is saved. A row is counted when
        /// SaveDataRow returns above -1.
        /// </summary>
        private void CopyRoleToOtherRecords(string keyTxt)
        {
            DataRow[] updRows = null;
            DataRow wRow = null;
            string safeKey = (keyTxt ?? "").Replace("'", "''");
            string updFilter = mData.FLD_KEYID + " <> '" + safeKey + "' AND IsDeleted = 'No'";
            int updCtr = 0;
            int iCtr = 0;
            try
            {
                if ((_secTbl is null))
                    LoadSecurityCacheTable();
                if (_secTbl.Rows.Count == 0)
                    return;
                // Candidates come from the cache, sorted by name, with the source key excluded.
                updRows = _secTbl.Select(updFilter, "User_Name ASC");
                // The source row is read from the database first; a cache row with the same key
                // replaces it when present.
                wRow = ReadDataRowByFilter(mData.FLD_KEYID + " = '" + safeKey + "'", false);

                // GET THE ROLE TO COPY
                // IF THIS IS A NEW RECORD, IT MAY NOT BE IN THE LIST DB YET

                foreach (DataRow orow in _secTbl.Rows)
                {
                    if (string.Compare(orow[_keyFld].ToString(), keyTxt, false) == 0)
                    {
                        wRow = orow;
                        break;
                    }
                }

                if (updRows is null || wRow is null)
                    return;
                if (updRows.Length != 0)
                {
                    var nm = new ArrayList();
                    foreach (var dt in updRows)
                        nm.Add(dt["User_Name"].ToString());
                    // Rows are chosen by displayed name, so when a checked name is shared by
                    // several users, all of them are updated.
                    var newList = gDialogs.ShowCheckListBox(nm, (ArrayList)null, "Copy These Security Settings", false, false, false);
                    if (newList is null)
                        return;
                    if (newList.Count > 0)
                    {
                        int endCtr = updRows.GetUpperBound(0);
                        for (iCtr = 0; iCtr <= endCtr; iCtr++)
                        {
                            string thisName = updRows[iCtr]["User_Name"].ToString();
                            string thisKey = updRows[iCtr][_keyFld].ToString();
                            if ((newList.Contains(thisName)))
                            {
                                updRows[iCtr].BeginEdit();
                                updRows[iCtr]["Owner_Tables"] = wRow["Owner_Tables"];
                                updRows[iCtr]["Reader_Tables"] = wRow["Reader_Tables"];
                                updRows[iCtr]["No_Access_Tables"] = wRow["No_Access_Tables"];
                                updRows[iCtr]["Is_Replicator"] = wRow["Is_Replicator"];
                                updRows[iCtr]["Is_Administrator"] = wRow["Is_Administrator"];
                                updRows[iCtr]["Comments"] = wRow["Comments"];
                                updRows[iCtr]["User_App_Version"] = "";
                                updRows[iCtr]["User_Is_Logged_In"] = "No";
                                updRows[iCtr].EndEdit();
                                if (SaveDataRow(ref updRows[iCtr], false, false, true) > -1)
                                    updCtr += 1;
                            }
                        }

                        if (updCtr > 0)
                        {
                            // The wording follows the count: 1 gives "One record has been
                            // updated.", and 3 gives "3 records have been updated.".
                            string iMsg = "One record has been updated.";
                            if (updCtr > 1)
                                iMsg = updCtr + " records have been updated.";
                            MessageBox.Show(iMsg, "Records Updated", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                    newList = null;
                    return;
                }

                // Reached only when no other non-deleted user exists in the cache.
                MessageBox.Show("There are no other Security records.", "No Records Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            return;
        }
        #endregion
    }
}
