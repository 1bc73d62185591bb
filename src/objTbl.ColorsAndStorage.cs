/*
 * Loads, edits and saves per-table conditional color settings, and manages attachment files kept
 * in a storage folder for each record. ReadConditionalFormattingInfo reads the disabled flag, the
 * pipe-delimited values and the colors from user preferences keyed by table name into cached
 * fields. ShowConditionalColorCodes uses those cached fields to fill a color dialog. On
 * confirmation it saves the results under the same preference keys and reapplies formatting to
 * both sheets. StorageFolderInitiate first resolves the root through StorageFolderVerify, then
 * builds table and record subfolders, acts on the requested action and may refill the storage
 * field's list. Exceptions are logged rather than passed to callers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    internal partial class objTbl
    {

        // STRUCTURES USED BY OBJTBL OBJECTS

        public struct TypeAheadLists
        {
            /// <summary>
            /// Pairs a field name with the list of items held for it.
            /// </summary>
            public string fieldName;
            public ArrayList listItems;
        }


        // CONDITIONAL FORMATTING

        private void ReadConditionalFormattingInfo()
        {
            string setting = "";

            try
            {
                // Preferences are only read when a value field is configured; otherwise the cached
                // formatting fields keep whatever they held before.
                if (_condFmtValueField.Length > 0)
                {
                    // DISABLED BOOLEAN

                    setting = gPrefs.UserPrefRead(_tableName, "FieldworkColorFieldDisabled", false);
                    // The stored flag means disabled, so a missing preference becomes "0" and
                    // formatting starts out enabled; any other stored text, such as "1", turns it
                    // off.
                    if (setting.Length == 0) setting = "0";
                    _condFormattingEnabled = setting == "0";

                    // FIELD VALUES

                    setting = gPrefs.UserPrefRead(_tableName, "FieldworkColorFieldValues", false);
                    // A string made only of separators, such as "||", holds no entries and is
                    // normalized to empty.
                    if (setting.Replace("|", "").Length == 0) setting = "";
                    _condFmtFieldValues = setting;

                    // FIELD COLORS

                    setting = gPrefs.UserPrefRead(_tableName, "FieldworkColorFieldColors", false);
                    if (setting.Replace("|", "").Length == 0) setting = "";
                    _condFmtFieldColors = setting;

                    // FIELD NAMES

                    var specifiedFields = _condFmtFieldValues.Split('|');
                    // Builds a names list parallel to the values list: values "A|B|C" with value
                    // field "Status" give "Status|Status|Status". An empty values string splits
                    // into one empty element, so the field name appears once.
                    var maxFV = specifiedFields.GetUpperBound(0);
                    for (var intFV = 0; intFV <= maxFV; intFV++) specifiedFields[intFV] = _condFmtValueField;
                    _condFmtFieldNames = string.Join("|", specifiedFields);
                    specifiedFields = null;
                }
            }

            catch (Exception ex)
            {
                // State read before the failure stays in the cached fields.
                gLogs.WriteToLog(ref ex, true);
            }

        }

        /// <summary>
        /// Lets the user pick colors for values of the value field and saves them only when the
        /// dialog is confirmed.
        /// </summary>
        internal void ShowConditionalColorCodes()
        {

            // Working copies are passed by reference to the dialog, so the cached fields change
            // only after the user accepts.
            var setting = _condFmtFieldColors;
            var sLvalues = _condFmtFieldValues;
            System.Collections.ArrayList sArray = null;

            // The dialog edits a disabled flag, so the enabled field is inverted here and inverted
            // back after saving.
            var setting0 = !_condFormattingEnabled;
            var setting1 = "";
            var i = 0;

            try
            {
                // BEFORE CHECKING FOR COLOR CODES, MAKE SURE FIELD NAMES ARE CORRECT

                RefreshConditionalFormattingFields();

                // MAKE ARRAY LIST OF ALL VALUES EXPLICITLY DEFINED IN USER PREFERENCES

                if (_condFmtFieldValues.Length > 0)
                {
                    // Values listed in preferences take priority over what is currently in the
                    // database.
                    sArray = new System.Collections.ArrayList();
                    var specifiedValues = _condFmtFieldValues.Split('|');
                    foreach (var specifiedValue in specifiedValues) sArray.Add(specifiedValue);
                }

                // IF NO SPECIFIC VALUES WERE DEFINED IN USER PREFERENCES, PRESENT CURRENT VALUES FROM DATABASE

                else
                {
                    // With no stored values, the distinct values now in the field are read under
                    // the active filter instead.
                    sArray = ReadFieldList(_condFmtValueField, mData.FILTER_ACTIVE, "");
                }
                // A null list means the values could not be read, so the method leaves without
                // showing anything.
                if (sArray == null) return;

                // SHOW LIST OF VALUES ON SCREEN

                if (sArray.Count > 0)
                {
                    // SHOW LIST OF VALUES ON SCREEN

                    var frm = new dlgNavColors();

                    // A true result means the user accepted. The by-reference arguments then hold
                    // the edited values, colors and disabled flag, and they may also replace the
                    // value field itself.
                    if (frm.PromptForNavColors(ref sArray, ref sLvalues, ref setting, ref setting0, ref _condFmtValueField, _condFmtValueField, _tableName, true, _condFmtLockFieldValues)) // MAIN CALL
                    {

                        // DISABLED

                        setting1 = "0";
                        // Saved as "1" when disabled, matching how ReadConditionalFormattingInfo
                        // interprets the flag.
                        if (setting0) setting1 = "1";
                        gPrefs.UserPrefSave(_tableName, "FieldworkColorFieldDisabled", setting1, false);

                        // FIELD VALUES

                        gPrefs.UserPrefSave(_tableName, "FieldworkColorFieldValues", sLvalues, false);

                        // FIELD COLORS

                        gPrefs.UserPrefSave(_tableName, "FieldworkColorFieldColors", setting, false);

                        // UPDATE VARIABLES WHERE COLOR CODES ARE STORED

                        _condFormattingEnabled = !setting0;

                        // FIELD NAMES

                        var specifiedFields = sLvalues.Split('|');
                        // The names are built from sLvalues, so their count follows the newly
                        // chosen values.
                        var maxFV = specifiedFields.GetUpperBound(0);
                        // Uses the value field returned by the dialog, so the names follow any
                        // change the user made to it.
                        for (i = 0; i <= maxFV; i++) specifiedFields[i] = _condFmtValueField;
                        _condFmtFieldNames = string.Join("|", specifiedFields);
                        specifiedFields = null;

                        // FIELD VALUES AND COLORS

                        _condFmtFieldValues = sLvalues;
                        // Values and colors are stored as separate pipe-delimited strings; their
                        // entries line up by position.
                        _condFmtFieldColors = setting;

                        // UPDATE SHEET COLOR FORMATTING FOR CURRENT TABLE

                        if (_sheet != null)
                        {
                            // Passed through a local and written back, so whatever
                            // SetConditionalFormatting assigns to its ref parameter ends up in the
                            // field.
                            var sht = _sheet;
                            SetConditionalFormatting(ref sht);
                            _sheet = sht;
                        }
                        // The alternate sheet gets the same formatting so both views stay
                        // consistent.
                        if (_altSheet != null)
                        {
                            var sht = _altSheet;
                            SetConditionalFormatting(ref sht);
                            _altSheet = sht;
                        }

                    }
                }

                else MessageBox.Show("There are no existing values in the field called " + _condFmtValueField + ".", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }


        }

        // SAVING ATTACHMENTS

        internal void StorageFolderInitiate(ref ctrlFlds cFlds, string recordKeyID, string actionName, bool showMessage = true)
        {

            // The last folder the user copied files from, used as the start folder of the open
            // dialog.
            string setting = gPrefs.UserPrefRead(_tableName, "LastStorageFolder", false);
            string[] sArray = null;
            var sList = new ArrayList();
            var halt = false;
            var i = 0;

            try
            {
                // Stops when no usable storage root can be found or created.
                if (!StorageFolderVerify(showMessage)) return;
                // Attachments live under <storage root>\<table>\<record key>\. The root may be
                // given with or without a trailing backslash.
                var folder = System.IO.Path.Combine(_storageFolder, _tableName) + @"\";
                // For root "D:\Store" and table "Orders" this is "D:\Store\Orders\"; Path.Combine
                // accepts the root with or without a trailing backslash. The folder is created,
                // then checked again, because creation can fail.
                if (!System.IO.Directory.Exists(folder)) System.IO.Directory.CreateDirectory(folder);
                if (System.IO.Directory.Exists(folder))
                {
                    // Each record gets its own subfolder, for example "D:\Store\Orders\1042\".
                    folder = folder + recordKeyID + @"\";
                    if (!System.IO.Directory.Exists(folder)) System.IO.Directory.CreateDirectory(folder);
                    // Falls back to the storage root when no previous source folder was saved.
                    if (setting.Length == 0) setting = _storageFolder;
                    // Actions are matched case-insensitively; an unrecognized action changes
                    // nothing and does not refresh the list.
                    switch (actionName.ToLower())
                    {

                        // ADD SELECTED FILES TO THE FOLDER

                        case "add":
                            // Multiple selection is allowed, and the result is split on '|' into
                            // separate paths.
                            setting = gDialogs.ShowOpenDialog("Choose one Or more files to copy", "*.*", setting, true);
                            if (setting.Length > 0)
                            {
                                sArray = setting.Split('|');
                                var max = sArray.GetUpperBound(0);
                                for (i = 0; i <= max; i++)
                                {
                                    if (sArray[i].Length > 0)
                                    {
                                        var fileNm = System.IO.Path.GetFileName(sArray[i]);
                                        var fileNmFull = folder + fileNm;
                                        gWait.ShowProgressBar("Copying " + fileNm + "...");
                                        // Copies the file by name into the record folder and
                                        // overwrites any file already there with the same name.
                                        System.IO.File.Copy(sArray[i], fileNmFull, true);
                                    }
                                }
                                gWait.ShowProgressBar("");
                                // Remembers the directory of the first selected file, with a
                                // trailing backslash, for the next add.
                                setting = System.IO.Path.GetDirectoryName(sArray[0]) + @"\";
                                gPrefs.UserPrefSave(_tableName, "LastStorageFolder", setting, false);
                                sArray = null;
                                // Setting halt makes the file list below be rebuilt so the new
                                // copies appear.
                                halt = true;
                            }

                            break;

                        // OPEN THE STORAGE FOLDER IN WINDOWS

                        case "view all":

                            // Passes the record folder itself to LaunchFile instead of a single
                            // file.
                            gFiles.LaunchFile(folder, 0, false);
                            break;

                        // OPENS THE CURRENT ATTACHMENT BASED ON CURRENT VALUE IN THE STORAGE FIELD

                        case "openfile":

                            if (cFlds != null)
                            {
                                var selectedFile = cFlds.GetFieldValue(_storageField);
                                if (selectedFile.Length > 0)
                                {
                                    // The field may hold a semicolon-separated list. "a.pdf;
                                    // b.doc" becomes "a.pdf;b.doc", and only the first entry,
                                    // "a.pdf", is joined to the record folder and opened.
                                    selectedFile = selectedFile.Replace("; ", ";");
                                    sArray = selectedFile.Split(';');
                                    var launchFile = folder + sArray[0];
                                    if (System.IO.File.Exists(launchFile))
                                    {
                                        gWait.ShowProgressBar("Opening " + launchFile + "...");
                                        gFiles.LaunchFile(launchFile, 0, false);
                                        gWait.ShowProgressBar("");
                                    }
                                    else
                                    {
                                        // A missing file is reported but not removed here; a
                                        // refresh rebuilds the list from the folder.
                                        if (showMessage) MessageBox.Show("The file, " + launchFile + " does Not exist; click 'Refresh' to remove it from the list.", "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                            }

                            break;

                        // REFRESH THE LIST OF FILES ASSOCIATED WITH THIS FORM

                        case "refresh":
                            // Refresh only sets the flag; the rebuild below does the work.
                            halt = true;
                            break;
                    }

                    // The list is rebuilt only after a successful add or a refresh, and only when
                    // there are field controls to fill.
                    if (halt && cFlds != null)
                    {

                        // ADD ALL FILES FROM STORAGE FOLDER TO LIST

                        sArray = System.IO.Directory.GetFiles(folder);
                        if (sArray != null && sArray.Length > 0)
                        {
                            var max = sArray.GetUpperBound(0);
                            for (i = 0; i <= max; i++)
                            {
                                if (sArray[i].Length > 0)
                                {
                                    gWait.ShowProgressBar("Adding " + sArray[i] + "...");
                                    // Only file names are listed, not full paths, which matches
                                    // how the openfile action rebuilds the path from the record
                                    // folder.
                                    sList.Add(System.IO.Path.GetFileName(sArray[i]));
                                }
                            }
                        }

                        // UPDATE LIST OF FILES FOR THIS FORM

                        cFlds.FillComboListBox(sList, _storageField, true, false);

                    }
                }

                else
                {
                    // Shown when the table-level folder under the storage root could not be
                    // created.
                    if (showMessage) MessageBox.Show("Unable to create a Storage folder for this table:  " + folder + ".", "Unable To Create Folder", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showMessage);
            }

            finally
            {
                // Runs even after an exception, so the progress bar never stays visible.
                gWait.ShowProgressBar("");
                if (sArray != null)
                {
                    Array.Clear(sArray, 0, sArray.Length);
                    sArray = null;
                }
            }

        }

        /// <summary>
        /// Returns true when a storage root is known. The root is loaded from system settings and
        /// created on first use, then kept in _storageFolder for later calls.
        /// </summary>
        private bool StorageFolderVerify(bool showMessage = true)
        {

            var modeOK = false;

            try
            {

                // IF MODULE CONTAINS NO FOLDER PATH, CHECK SYSTEM SETTINGS

                if (_storageFolder.Length == 0)
                {
                    // The setting name joins the table name and a suffix, for example
                    // "Orders-StorageFolder".
                    _storageFolder = gBase.ReadSystemSetting(_tableName + "-StorageFolder", false, false);

                    if (_storageFolder.Length <= 0)
                    {
                        if (showMessage) MessageBox.Show("A folder designated as a storage directory for " + _formTitle + " has not been defined.  Open 'Features, Custom Settings' on the Main Menu and enter a path to the folder for the setting called '" + _storageFolderSetting + "' in the 'Setting Value' field.", "No Storage Folder", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    else
                    {

                        // CREATE FOLDER IF IT DOESN'T EXIST

                        if (!System.IO.Directory.Exists(_storageFolder))
                        {
                            System.IO.Directory.CreateDirectory(_storageFolder);
                        }

                        // INFORM THE USER THAT THERE'S A PROBLEM WITH THE FOLDER PATH

                        if (!System.IO.Directory.Exists(_storageFolder))
                        {
                            if (showMessage) MessageBox.Show("A folder designated as a storage directory for " + _formTitle + " called '" + _storageFolderSetting + "' does not exist and cannot be created.  Be sure you have 'Write' access to that folder, or update the Custom Setting to a different editable directory.", "Directory Doesn't Exist", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Clearing the cached path makes the next call read the setting and
                            // try creating the folder again.
                            _storageFolder = "";
                        }

                    }
                }

                // VERIFY IF THE STORAGE FOLDER IS AVAILABLE

                modeOK = _storageFolder.Length > 0;

            }

            catch (Exception ex)
            {
                // Because modeOK is assigned only at the end of the try block, an exception makes
                // the method return false.
                gLogs.WriteToLog(ref ex, showMessage);
            }

            return modeOK;

        }

    }

}
