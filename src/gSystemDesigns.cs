/*
 * Builds the design settings for a small set of built-in system tables and runs one table-specific
 * tool action. InitializeDesign picks a branch by exact table name and fills pipe-delimited
 * strings in which segment n of each string describes field n of fNames. It also sets form-level
 * settings, and only then copies everything into the caller's objTbl. RunToolsOptions sends one
 * button text on the labels table to AddLabelFromContacts, which creates or updates a label row
 * from a chosen contact, saves it and moves the navigator onto it. Each method logs exceptions
 * instead of throwing them.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;

namespace BaseCode6
{
    /// <summary>
    /// Has only static members, so it serves as a set of helpers rather than something to
    /// instantiate.
    /// </summary>
    internal sealed class gSystemDesigns
    {

        /// <summary>
        /// Everything is staged in locals and written to oTable in one block at the end. An unknown
        /// table name, or an exception inside a branch, therefore leaves oTable as it was.
        /// </summary>
        internal static void InitializeDesign(ref objTbl oTable, string tableName, bool showMessages = false) {

            // These per-field strings are positional: segment n of each one describes field n of
            // fNames, so adding or removing a field means editing the same position in every
            // string. For example, in the FTP design segment 6 is EditDate, with type NUMERIC,
            // length 0 and width 0.5.
            var fNames = "";
            var fLbls = "";
            var fTypes = "";
            var fLens = "";
            var fCalcs = "";
            var fForms = "";
            var fReqd = "";
            var fVis = "";
            var fCtrls = "";
            var fButs = "";
            var fWidths = "";
            var fGrps = "";
            var fSecs = "";

            // These are form-level settings. Most hold a field name or a pipe-delimited list of
            // field names from fNames, and defSort holds a sort clause.
            var formTitle = "";
            var defSort = "";
            var colorFld = "";
            var autoFld = "";
            // This is the starting number for the field named in autoFld. Branches with an empty
            // autoFld leave it at 0.
            int autoStart = 0;
            bool autoNumIncrementOnCopy = false;
            var navFld = "";
            var copyFld = "";
            var dupFld = "";
            var typeAheadFlds = "";
            var filterFlds = "";
            var colorFlds = "";
            // winW is set per branch and saved as _defaultColumnWidth. No branch changes winW2, so
            // _defaultColumnWidth2 is always 300.
            var winW = 0;
            var winW2 = 300;
            var cLinks = "";
            var col2Fld = "";
            var optBtns = "";
            var optSheetBtns = "";
            var newItemOpts = "";
            var altSectionKey = "";
            var colorFn = "";
            bool allowEnterToTabDown = false;
            bool allowEditWithoutParentKey = false;
            // No branch assigns parentTbl, childTbls or typeAheadFlds, so they are saved as empty
            // strings.
            var parentTbl = "";
            var childTbls = "";
            var pKeyFld = "";
            var pNavFlds = "";
            var storageFolderSetting = ""; // optional specific folder to where each record will have a specific folder - daughter folders of templates and copies will be saved here
            var storageField = ""; // optional specific folder to where each record will have a specific folder - daughter folders of templates and copies will be saved here

            try {

                #region "Sys Tables"

                // Every branch starts with the same six housekeeping fields, KeyID through
                // EditDate, each with format sys and the same calc entries. Every branch ends with
                // a System_..._ID field whose calc is made of bracketed references to other fields
                // of the same table.
                if (tableName == gBase._tblSysFTP) {
                    fNames = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Created_By|Created_Date|Reference_No|FTP_Profile_Name|FTP_Profile_Address|Profile_Login_Name|Profile_Login_Password|Profile_Description|System_FTP_ID".ToString();
                    fLbls = @"System Key|Record Is Active|Marked for Deletion|Is Edited|Last Editor|Last Edited On|Created By / Date||Reference No.|Profile Name|FTP Address|Login Name|Login Password|Description|Record ID".ToString();
                    fTypes = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|DATETIME|BIGINT|VARCHAR|VARCHAR|VARCHAR|VARCHAR|TEXT|VARCHAR".ToString();
                    fLens = "100|4|4|4|50|0|50|0|0|100|255|50|50|0|255".ToString();
                    // Beyond sys, the format codes fall by position: dt on Created_Date, nt on
                    // Reference_No, url on FTP_Profile_Address and pwd on Profile_Login_Password.
                    fForms = "sys|sys|sys|sys|sys|sys||dt|nt||url||pwd||".ToString();
                    fReqd = "|||||||||x|x||||".ToString();
                    fVis = "|x|x||||x|x|x|x|x|x|x|x|".ToString();
                    fCalcs = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM|@CREATORNAME|@CREATEDATE|||@DEFAULT(ftp://)||||@TEXT([Reference_No] - [FTP_Profile_Name])".ToString();
                    fCtrls = "txt|chktxt|chktxt|txt|txt|txt|txt-ro|txt-ro|txt|txt|txt|txt|txt|txt-mmmm|txt".ToString();
                    fButs = "||||||||||||||".ToString();
                    fWidths = "1|1|1|1|1|0.5|1|1|0.5|1|1|1|1|1|1".ToString();
                    // The 1+ on Created_By (segment 7) lines up with its combined label "Created
                    // By / Date" and with the blank label on Created_Date that follows it.
                    fGrps = "|1+|||||1+||||||||".ToString();
                    fSecs = "||||||||||||||".ToString();

                    formTitle = "FTP Profiles";
                    defSort = "Reference_No ASC, FTP_Profile_Name ASC";
                    colorFld = "IsActive";
                    autoFld = "Reference_No";
                    // Reference_No numbering starts at 100000, and the flag below has it advance
                    // when a record is copied.
                    autoStart = 100000;
                    autoNumIncrementOnCopy = true;
                    navFld = "System_FTP_ID";
                    copyFld = "FTP_Profile_Name";
                    dupFld = "System_FTP_ID";
                    winW = 300;
                    cLinks = "";
                    col2Fld = "";
                    optBtns = "";
                    optSheetBtns = "";
                    newItemOpts = "";
                    altSectionKey = "";
                    filterFlds = "IsActive";
                    colorFlds = "IsActive";
                    colorFn = "";
                    allowEnterToTabDown = false;
                    allowEditWithoutParentKey = false;

                    pKeyFld = "";
                    pNavFlds = "";
                    storageFolderSetting = "";  // optional specific folder to where each record will have a specific folder - daughter folders of templates and copies will be saved here
                    storageField = "";// optional specific folder to where each record will have a specific folder - daughter folders of templates and copies will be saved here

                }

                else if (tableName == gBase._tblSysLabels) {
                    // This is the labels design used by AddLabelFromContacts. Source_KeyID holds
                    // the key of the record a label was built from.
                    fNames = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Label_Title|Label_Category|Line_1|Line_2|Line_3|Line_4|Line_5|Source_KeyID|System_Labels_ID".ToString();
                    fLbls = @"System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Label Title|Category|Line 1|Line 2|Line 3|Line 4|Line 5|Source Key|Label Title".ToString();
                    fTypes = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR".ToString();
                    fLens = "100|4|4|4|50|0|100|100|100|100|100|100|100|50|255".ToString();
                    fForms = "sys|sys|sys|sys|sys|sys|||||||||".ToString();
                    fReqd = "||||||x|x|||||||".ToString();
                    fVis = "|x|x||||x|x|x|x|x|x|x||".ToString();
                    fCalcs = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM|||||||||[Label_Title]".ToString();
                    // Label_Category uses a cbo-add control. AddLabelFromContacts fills it with
                    // the source table's name.
                    fCtrls = "txt|chktxt|chktxt|txt|txt|txt|txt|cbo-add|txt|txt|txt|txt|txt|txt|txt".ToString();
                    fButs = "||||||||||||||".ToString();
                    fWidths = "1|1|1|1|1|0.5|1|1|1|1|1|1|1|1|1".ToString();
                    fGrps = "|1+|||||||||||||".ToString();
                    fSecs = "||||||||||||||".ToString();

                    formTitle = "Label Designer";
                    defSort = "Label_Category ASC, Label_Title ASC";
                    colorFld = "Label_Category";
                    autoFld = "";
                    autoStart = 0;
                    autoNumIncrementOnCopy = true;
                    navFld = "System_Labels_ID";
                    copyFld = "Label_Title";
                    dupFld = "System_Labels_ID";
                    winW = 360;
                    cLinks = "";
                    col2Fld = "";
                    // RunToolsOptions compares against "Add/Edit Label from Contacts" without the
                    // trailing + to start AddLabelFromContacts.
                    optBtns = "Add/Edit Label from Contacts+";
                    optSheetBtns = "Add/Edit Label from Contacts+";
                    newItemOpts = "";
                    altSectionKey = "";
                    filterFlds = "IsActive|Label_Category";
                    colorFlds = "IsActive|Label_Category";
                    colorFn = "";
                    allowEnterToTabDown = false;
                    allowEditWithoutParentKey = false;

                    pKeyFld = "";
                    pNavFlds = "";
                    storageFolderSetting = "";  // optional specific folder to where each record will have a specific folder - daughter folders of templates and copies will be saved here
                    storageField = "";// optional specific folder to where each record will have a specific folder - daughter folders of templates and copies will be saved here
                    // The default template is written only when no LabelTemplate preference is
                    // stored yet, so a template the user has already saved is not overwritten. The
                    // template refers to the five Line fields by bracketed name.
                    if (gPrefs.UserPrefRead(tableName, "LabelTemplate", false).Length == 0) gPrefs.UserPrefSave(tableName, "LabelTemplate", "[Line_1]|[Line_2]|[Line_3]|[Line_4]|[Line_5]", false);
                }

                else if (tableName == gBase._tblSysLinks) {
                    // This design holds cross-reference links that pair two record keys under a
                    // parent table and a link field name.
                    fNames = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Parent_Table|Link_Field_Name|Record1_KeyID|Record2_KeyID|System_Links_ID".ToString();
                    fLbls = @"System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Parent_Table|Link Field|Record 1 Key|Record 2 Key|Cross Links ID".ToString();
                    fTypes = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR".ToString();
                    fLens = "100|4|4|4|50|0|50|50|50|50|255".ToString();
                    fForms = "sys|sys|sys|sys|sys|sys|||||".ToString();
                    fReqd = "||||||||||".ToString();
                    fVis = "|x|x||||x|x|x|x|".ToString();
                    fCalcs = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM|||||[Record1_KeyID] [Record2_KeyID]".ToString();
                    // Parent_Table gets a cbo-add control, while the two record keys are plain
                    // text boxes.
                    fCtrls = "txt|chktxt|chktxt|txt|txt|txt|cbo-add|txt|txt|txt|txt".ToString();
                    fButs = "||||||||||".ToString();
                    fWidths = "1|1|1|1|1|0.5|1|1|1|1|1".ToString();
                    fGrps = "|1+|||||||||".ToString();
                    fSecs = "||||||||||".ToString();

                    formTitle = "Cross-Reference Links";
                    defSort = "Parent_Table ASC, Record1_KeyID ASC";
                    colorFld = "IsActive";
                    autoFld = "";
                    autoStart = 0;
                    autoNumIncrementOnCopy = true;
                    navFld = "System_Links_ID";
                    copyFld = "Parent_Table";
                    dupFld = "System_Links_ID";
                    winW = 360;
                    cLinks = "";
                    col2Fld = "";
                    optBtns = "";
                    optSheetBtns = "";
                    newItemOpts = "";
                    altSectionKey = "";
                    filterFlds = "IsActive";
                    colorFlds = "IsActive";
                    colorFn = "";
                    allowEnterToTabDown = false;
                    allowEditWithoutParentKey = false;

                    pKeyFld = "";
                    pNavFlds = "";
                    storageFolderSetting = "";  // optional specific folder to where each record will have a specific folder - daughter folders of templates and copies will be saved here
                    storageField = "";// optional specific folder to where each record will have a specific folder - daughter folders of templates and copies will be saved here

                }

                else if (tableName == gBase._tblSysNotes) {
                    // This design holds sticky notes tied to a parent table by name.
                    fNames = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Parent_Table_Name|Note_Message|System_Notes_ID".ToString();
                    fLbls = "System Key|Record Is Active|Marked for Deletion|Is Edited|Last Editor|Last Edited On|Parent Table|Sticky Note|Sticky Note ID".ToString();
                    fTypes = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|VARCHAR".ToString();
                    fLens = "100|4|4|4|50|0|30|255|255".ToString();
                    fForms = "sys|sys|sys|sys|sys|sys|||".ToString();
                    // Parent_Table_Name and Note_Message are the required fields. The name is
                    // limited to 30 characters and the message to 255.
                    fReqd = "||||||x|x|".ToString();
                    fVis = "|x|x||||x|x|".ToString();
                    fCalcs = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM|||[Parent_Table_Name] - [KeyID]".ToString();
                    fCtrls = "txt|chktxt|chktxt|txt|txt|txt|txt|txt|txt".ToString();
                    fButs = "||||||||".ToString();
                    fWidths = "1|1|1|1|1|0.5|1|1|1".ToString();
                    fGrps = "|1+|||||||".ToString();
                    fSecs = "||||||||".ToString();

                    formTitle = "Sticky Note";
                    defSort = "Parent_Table_Name ASC, EditDate DESC";
                    colorFld = "IsActive";
                    autoFld = "";
                    autoStart = 0;
                    autoNumIncrementOnCopy = true;
                    // Unlike the other branches, the navigator shows the note text itself, and the
                    // ID field is the copy field.
                    navFld = "Note_Message";
                    copyFld = "System_Notes_ID";
                    dupFld = "System_Notes_ID";
                    winW = 300;
                    cLinks = "";
                    col2Fld = "";
                    optBtns = "";
                    optSheetBtns = "";
                    newItemOpts = "";
                    altSectionKey = "";
                    filterFlds = "IsActive|Parent_Table_Name";
                    colorFlds = "IsActive";
                    colorFn = "";
                    allowEnterToTabDown = false;
                    allowEditWithoutParentKey = false;

                    pKeyFld = "";
                    pNavFlds = "";
                    storageFolderSetting = "";  // optional specific folder to where each record will have a specific folder - daughter folders of templates and copies will be saved here
                    storageField = "";// optional specific folder to where each record will have a specific folder - daughter folders of templates and copies will be saved here
                }

                else if (tableName == gBase._tblSysTasks) {
                    // Image_1 and Image_2 are typed IMAGE with length 0, like the other
                    // non-character types across these designs.
                    fNames = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Created_By|Created_Date|Reference_No|Task_Name|Task_Category|Task_Group|Task_Status|Task_Due_Date|Task_Is_Personal|Task_Description|Image_1|Image_2|Task_Status_No|System_Tasks_ID".ToString();
                    fLbls = @"System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Created By / Date / No.|||Task Name|Category / Group||Current Status / Due By||This Is A Personal Task|Description|Image (1)|Image (2)|Task No.|Record ID".ToString();
                    fTypes = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|DATETIME|BIGINT|VARCHAR|VARCHAR|VARCHAR|VARCHAR|DATETIME|VARCHAR|TEXT|IMAGE|IMAGE|VARCHAR|VARCHAR".ToString();
                    fLens = "100|4|4|4|50|0|50|0|0|100|50|50|30|0|4|0|0|0|4|255".ToString();
                    fForms = "sys|sys|sys|sys|sys|sys||dt|nt|||||d||||||".ToString();
                    fReqd = "|||||||||x|x|x|x|||||||".ToString();
                    fVis = "|x|x||||x|x|x|x|x|x|x|x|x|x|x|x||".ToString();
                    // Task_Status defaults to "00 - Not Started", and Task_Status_No is calculated
                    // from Task_Status with @LEFTDASH. The default sort puts Task_Status_No first.
                    fCalcs = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM|@CREATORNAME|@CREATEDATE|||||@DEFAULT(00 - Not Started)||||||@LEFTDASH([Task_Status])|[Task_Status_No] - [Task_Category]:[Task_Group] - [Task_Name] ([Reference_No])".ToString();
                    fCtrls = "txt|chktxt|chktxt|txt|txt|txt|txt-ro|txt-ro|txt|txt|cbo-add|cbo-add|cbo-add|txt|chktxt|txt-mm|image|image|txt|txt".ToString();
                    fButs = "|||||||||||||||||||".ToString();
                    fWidths = "1|1|1|1|1|0.5|1.4|1.4|1.2|1|1|1|1|1|1|1|1|1|1|1".ToString();
                    // In this design the number in a group marker equals the number of
                    // blank-labelled fields that follow. 2+ on Created_By precedes Created_Date
                    // and Reference_No, while 1+ on Task_Category and on Task_Status each precede
                    // one.
                    fGrps = "|1+|||||2+||||1+||1+|||||||".ToString();
                    // The only section text sits at segment 17, which is Image_1.
                    fSecs = "||||||||||||||||Add a photo, screen print or other image about this Task-@byg|||".ToString();

                    formTitle = "Tasks and To-Dos";
                    defSort = "Task_Status_No ASC, Task_Name ASC";
                    colorFld = "Task_Category";
                    autoFld = "Reference_No";
                    // Tasks use a seven-digit starting number for Reference_No, compared with
                    // 100000 for FTP profiles.
                    autoStart = 1000000;
                    autoNumIncrementOnCopy = true;
                    navFld = "System_Tasks_ID";
                    copyFld = "Task_Name";
                    dupFld = "System_Tasks_ID";
                    winW = 400;
                    cLinks = "";
                    col2Fld = "";
                    optBtns = "";
                    optSheetBtns = "";
                    newItemOpts = "";
                    altSectionKey = "";
                    filterFlds = "IsActive|Task_Category|Task_Group|Task_Is_Personal|Task_Status";
                    colorFlds = "Task_Category|Task_Group|Task_Status|Task_Is_Personal";
                    colorFn = "";
                    allowEnterToTabDown = false;
                    allowEditWithoutParentKey = false;

                    pKeyFld = "";
                    pNavFlds = "";
                    storageFolderSetting = "";  // optional specific folder to where each record will have a specific folder - daughter folders of templates and copies will be saved here
                    storageField = "";// optional specific folder to where each record will have a specific folder - daughter folders of templates and copies will be saved here

                } else {
                    // Any other table name exits here without assigning anything to oTable.
                    return;
                }

                #endregion

                // This guards the copy below, so a branch that set no field names writes nothing.
                if (fNames.Length == 0) return;

                #region "Save to Table"

                // Several locals go to differently named members: cLinks to _crossLinkFld, winW to
                // _defaultColumnWidth, and colorFn to _condFmtValueField.
                oTable._tableName = tableName;
                oTable._fldNames = fNames;
                oTable._fldLabels = fLbls;
                oTable._fldTypes = fTypes;
                oTable._fldLengths = fLens;
                oTable._fldFormats = fForms;
                oTable._fldRequired = fReqd;
                oTable._fldVisible = fVis;
                oTable._fldCalcs = fCalcs;
                oTable._fldControls = fCtrls;
                oTable._fldButtons = fButs;
                oTable._fldWidths = fWidths;
                oTable._fldGroups = fGrps;
                oTable._fldSections = fSecs;
                oTable._navigatorFld = navFld;
                oTable._copyField = copyFld;
                oTable._dupCheckFld = dupFld;
                oTable._colorFld = colorFld;
                oTable._colorFields = colorFlds;
                oTable._autoNumField = autoFld;
                oTable._autoNumStart = autoStart;
                oTable._column2Field = col2Fld;
                oTable._defSort = defSort;
                oTable._formTitle = formTitle;
                oTable._defaultColumnWidth = winW;
                oTable._defaultColumnWidth2 = winW2;
                oTable._filterFields = filterFlds;
                oTable._crossLinkFld = cLinks;
                oTable._autoNumIncrementOnCopy = autoNumIncrementOnCopy;
                oTable._parentTable = parentTbl;
                oTable._parentKeyFld = pKeyFld;
                oTable._parentNavFld = pNavFlds;
                oTable._childTables = childTbls;
                oTable._optionBtns = optBtns;
                oTable._optionSheetBtns = optSheetBtns;
                oTable._newItemOptions = newItemOpts;
                oTable._altSectionKey = altSectionKey;
                oTable._allowEnterToTabDown = allowEnterToTabDown;
                oTable._allowEditWithoutParentKey = allowEditWithoutParentKey;
                oTable._storageFolderSetting = storageFolderSetting;
                oTable._storageField = storageField;
                oTable._typeAheadFields = typeAheadFlds;
                oTable._condFmtValueField = colorFn;

                #endregion

            }

            catch (Exception ex) {
                // The exception is logged and not rethrown, so the caller cannot tell a failure
                // from an unknown table.
                gLogs.WriteToLog(ref ex, true);
            }

        }

        // tools option for specialized tables
        internal static bool RunToolsOptions(ref objDesign objDsn, ref ctrlFlds ctrlFields, string tableName, string fieldName, string buttonText, string fieldValue, int ctrlAction, string currentKeyID) {
            // Returns true unless an exception is logged. Other tables, and button texts that do
            // not match, do nothing and still return true.
            var success = true;
            try {
                if (tableName == gBase._tblSysLabels) {
                    // This is an exact, case-sensitive match on the button text, and it is the
                    // only action wired up here.
                    if (buttonText == "Add/Edit Label from Contacts") AddLabelFromContacts(ref objDsn);
                }
                else {
                    success = true;
                }
            }
            catch (Exception ex) {
                gLogs.WriteToLog(ref ex, true);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Picks a contact, then finds the label whose Source_KeyID equals the contact's key or
        /// creates one. It fills in the name and address lines, saves through objDsn and selects
        /// the saved row in the navigator.
        /// </summary>
        private static void AddLabelFromContacts(ref objDesign objDsn) {
            System.Collections.ArrayList contactIds = null;
            DataRow iRow = null;
            var isNewLabel = false;
            // The table must supply Full_Name, Address, City_Name, State_Name, Zip_Code,
            // Contacts_ID and the key field, since each is read by name below.
            var objTable = gApp._tblContacts;  // it doesn't have to be contacts, so long as it has a Full_Name and an Address field
            var appTables = gBase.AppAllTables(true);

            try {

                // The name is wrapped in pipes so it matches only a whole entry of the
                // pipe-delimited table list. For example, "|Contacts|" does not match inside
                // "|OldContacts|".
                if (!appTables.Contains("|" + objTable + "|")) return;

                // create a list of all the contacts
                contactIds = gBase.ReadFieldList(objTable, 
                                                 "Contacts_ID", 
                                                 "IsDeleted = 'No'");
                // A null list means nothing could be read, so there is nothing to pick from.
                if (contactIds == null) return;

                // show a list box of table items: Contacts_ID is the field we will return from the selected record
                var ben = gDialogs.ShowListBox(contactIds, "", "Choose A Contact");
                // An empty result means no contact was chosen, for example when the dialog is
                // cancelled.
                if (ben.Length == 0) return;

                // read the selected contact's record
                var cca = gBase.ReadDataRow(objTable, "", ben);
                // A null row means the chosen key was not found, so nothing is written.
                if (cca == null) return;

                // set the values - for normal "Contacts" table, "Address" is same as "Line_2"
                var dss = cca["Full_Name"].ToString();
                var fed = cca["Address"].ToString();
                var nul = cca["City_Name"].ToString();
                var mur = cca["State_Name"].ToString();
                var mee = cca["Zip_Code"].ToString();
                // This contact key is stored in Source_KeyID. Running the tool again for the same
                // contact then finds and updates the same label instead of adding a duplicate.
                var col = cca[mData.FLD_KEYID].ToString();

                // Single quotes are doubled so the key stays one literal in the filter. A key of
                // O'Brien becomes 'O''Brien'.
                iRow = objDsn.ReadDataRowByFilter("Source_KeyID = '" + col.Replace("'", "''") + "'");
                
                // With no existing label, a new record is created and flagged so the save below
                // treats it as an insert.
                if (iRow == null) {
                    iRow = objDsn.CreateNewRecord(true);
                    isNewLabel = true;
                }
                else {
                    // An existing row is put into edit mode before its fields change. The matching
                    // EndEdit comes just before the save.
                    iRow.BeginEdit();
                }

                // This guards against CreateNewRecord returning null, in which case nothing is
                // written.
                if (iRow != null) {
                    // build the third line of the label, which, for regular "Contacts" tables is City, State, Zip
                    var ace = nul;
                    if (ace.Length > 0) {
                        if (mur.Length > 0) ace = ace + ", " + mur;
                    }
                    else {
                        ace = mur;
                    }
                    if (ace.Length > 0) {
                        if (mee.Length > 0) ace = ace + " " + mee;
                    }
                    else {
                        ace = mee;
                    }
                    // trim long lines to the maximum allowed size
                    if (ace.Length > 97) ace = ace.Substring(0, 96) + "...";

                    // save the values to the label table
                    iRow["IsDeleted"] = "No";
                    // The label title repeats the full name. The category is the source table's
                    // name, which the labels design uses for filtering and colouring.
                    iRow["Label_Title"] = dss; // first line
                    iRow["Label_Category"] = objTable;
                    iRow["Line_1"] = dss; // first line
                    iRow["Line_2"] = fed; // second line
                    // After the trim above, this is at most 99 characters. A 120-character line
                    // keeps its first 96 characters plus "...", which fits the 100-character
                    // length of Line_3.
                    iRow["Line_3"] = ace; // third line
                    iRow["Line_4"] = "";
                    iRow["Line_5"] = "";
                    iRow["Source_KeyID"] = col; // key from contacts

                    // save in the new Labels table design
                    if (isNewLabel == false) iRow.EndEdit();
                    // A positive result is taken as a successful save. Only then is the navigator
                    // reloaded and moved to the row.
                    if (objDsn.SaveDataRow(ref iRow, isNewLabel, true) > 0) {
                        // switch the grid to this item
                        var acu = iRow[objDsn._navigatorFld].ToString();
                        objDsn.LoadNavigator(true, true, 0, "", "", true);
                        objDsn._cNav.SelectItem(acu, true); //-- need this because it's a different table from requested
                    }
                    
                    iRow = null;
                }

                cca = null;

            }

            catch (Exception ex) {
                gLogs.WriteToLog(ref ex, true);
            }
            finally {
                // The contact list is cleared on every path out of the method, including the early
                // returns after it was filled.
                if (contactIds != null) contactIds.Clear();
            }

        }

    }

}
