/*
 * Describes the editing form for the System_Lookups table, whose rows hold user-defined fill-list
 * values keyed by a table name and field name. The constructor sets parallel pipe-delimited
 * strings with one slot per column, and InitializeDesign copies them into the inherited design
 * fields and creates the empty table. FillLists, RunToolsOption and ValidateDataRow read those
 * inherited fields (_fldNames, _fldControls, _cFlds and the rest), not the constructor's fields,
 * so they rely on InitializeDesign having run. FillLists loads the combo lists, RunToolsOption
 * handles control actions and the Select_Query and List_Values buttons through _cFlds, and
 * ValidateDataRow passes a row to the shared validator.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    
    /// <summary>
    /// Holds only configuration and list-handling logic; storage, form building and the inherited
    /// fields such as _tableName, _cFlds and _newTbl come from objTbl.
    /// </summary>
    internal class objLookups : objTbl
    {
        /// <summary>
        /// Each field below holds a design value that InitializeDesign copies into the matching
        /// inherited field; changing one here has no effect until that copy runs.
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
        private string _dupCheckFldEx;
        private string _copyFieldEx;
        private string _colorFldEx;
        private string _colorFieldsEx;
        private string _autoNumFieldEx;
        private int _autoNumStartEx;
        private bool _autoNumIncrementOnCopyEx;
        private string _column2FieldEx;
        private string _crossLinkFldEx;
        private string _newButtonOptionsEX;
        private string _defSortEx;
        private string _formTitleEx;
        private int _defaultColumnWidthEx;
        private int _defaultColumnWidthEx2;
        private string _filterFieldsEx;
        private bool _allowEnterToTabDownEx;
        private string _parentTableEx;
        private string _parentKeyFldEx;
        private string _parentNavFldEx;
        private string _childTablesEx;
        private string _optionBtnsEx;
        private string _optionSheetBtnsEx;
        private string _newItemOptionsEx;

        public objLookups()
        {
            _tableNameEx = "System_Lookups";
            // Names 14 columns; every per-column string below must keep exactly 14 pipe-separated
            // slots in this order, because slot i describes column i. FillLists also indexes
            // fields[i] by the control slot count, so a mismatch would misalign or fail.
            _fldNamesEx = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Reference_No|Table_Name|Field_Name|Standard_List_Option|Select_Query|List_Values|Copy_Name|System_Lookups_ID";
            // The ninth slot is empty, so Field_Name has no label of its own; the Table_Name label
            // covers both columns.
            _fldLabelsEx = "System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Reference No.|Table Name / Field Name||Other Fill-List Options|Select Query|List Values|Copy Tag|Record ID";
            _fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|BIGINT|VARCHAR|VARCHAR|VARCHAR|TEXT|TEXT|VARCHAR|VARCHAR";
            _fldLengthsEx = "100|4|4|4|50|0|0|50|50|50|0|0|255|255";
            _fldFormatsEx = "sys|sys|sys|sys|sys|sys|nt|||||||";
            // Slots 8 and 9 are marked, so Table_Name and Field_Name are the only required
            // columns.
            _fldRequiredEx = "|||||||x|x|||||";
            _fldVisibleEx = "|x|x||||x|x|x|x|x|x|x|";
            // The last slot builds System_Lookups_ID from Table_Name and Field_Name, adding
            // Copy_Name in parentheses when it is not empty. For example Orders, Status and Alt
            // give "Orders - Status (Alt)", and without a copy name "Orders - Status".
            _fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM||||||||@IF([Copy_Name] <> '' ! [Table_Name] - [Field_Name] ([Copy_Name]) ! [Table_Name] - [Field_Name])";
            // Slot 11 (Select_Query) starts with "txt", so FillLists routes it to type-ahead
            // filling. Slot 12 (List_Values) is "lst-lg", which FillLists does not fill.
            _fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt|txt|cbo|cbo|cbo|txt-script-4|lst-lg|txt|txt";
            // Select_Query gets an Edit button and List_Values gets Add, Delete and Paste;
            // RunToolsOption handles these under action 600 by field name and lower-cased button
            // text.
            _fldButtonsEx = "||||||||||Edit|Add;Delete;Paste||";
            _fldWidthsEx = "1|1|1|1|1|0.5|0.5|1|1|1|1|1|0.5|1";
            _fldGroupsEx = "|1+||||||1+||||||";
            _fldSectionsEx = "|||||||Choose Table and Field for 'Fill List' Function-@byg||||||";
            _navigatorFldEx = "System_Lookups_ID";
            // Duplicates are checked on the computed System_Lookups_ID, so two rows with the same
            // table, field and copy name collide.
            _dupCheckFldEx = "System_Lookups_ID";
            _copyFieldEx = "Copy_Name";
            _colorFldEx = "IsActive";
            _colorFieldsEx = "IsActive|Table_Name";
            _autoNumFieldEx = "Reference_No";
            // Reference_No is auto-numbered from 100000, and the next setting also numbers copied
            // records.
            _autoNumStartEx = 100000;
            _autoNumIncrementOnCopyEx = true;
            _column2FieldEx = "";
            _crossLinkFldEx = "";
            _newButtonOptionsEX = "";
            _defSortEx = "Table_Name ASC, Field_Name ASC";
            _formTitleEx = "User-Defined List Values";
            _defaultColumnWidthEx = 350;
            _defaultColumnWidthEx2 = 300;
            _filterFieldsEx = "IsActive|Table_Name";
            _allowEnterToTabDownEx = false;
            _parentTableEx = "";
            _parentKeyFldEx = "";
            _parentNavFldEx = "";
            _childTablesEx = "";
            _optionBtnsEx = "";
            // The sheet option buttons take the same value as the option buttons, which are empty
            // here.
            _optionSheetBtnsEx = _optionBtnsEx;
            _newItemOptionsEx = "";
        }

        internal override void InitializeDesign()
        {
            // Overflow checking applies to the whole method body.
            checked
            {
                try
                {
                    _allowEditWithoutParentKey = false;
                    _autoNumIncrementOnCopy = _autoNumIncrementOnCopyEx;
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
                    _altSectionKey = "";
                    _allowEnterToTabDown = _allowEnterToTabDownEx;
                    if (_newTbl == null)
                    {
                        // The empty table is built from the column names and types only on the
                        // first call, so later calls keep the existing _newTbl.
                        _newTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName, false);
                    }
                }
                catch (Exception exception1)
                {
                    // Any failure while copying the design is logged and swallowed, so the object
                    // can be left partly configured without the caller being told.
                    ProjectData.SetProjectError(exception1);
                    gLogs.WriteToLog(ref exception1, true, "");
                    ProjectData.ClearProjectError();
                }
            }
        }

        internal override string ActiveConnection()
        {
            // Every query for this table uses the shared current connection; nothing here selects
            // a database.
            return mData.CurrentConnectionString;
        }

        internal override void CloseTableObject()
        {
            // Only resets the Visual Basic error state; there is nothing to release here.
            ProjectData.ClearProjectError();
        }

        /// <summary>
        /// Walks every column, fills the combo lists that can be built locally, and collects the
        /// names of the filled fields for FillListBoxes.
        /// </summary>
        internal override void FillLists(ref ctrlFlds cFlds)
        {
            checked
            {
                // values is reused for each column and emptied after each fill, so one column's
                // items never carry over to the next.
                ArrayList values = new ArrayList();
                ArrayList valueLists = new ArrayList();
                string[] fields = _fldNames.Split('|');
                string[] controls = _fldControls.Split('|');
                try
                {
                    string filterString = mData.FILTER_ACTIVE;
                    string fld = "";
                    bool exclusiveList = true;
                    bool fillNullValue = true;
                    // The loop bound comes from the control slots while fields[i] comes from the
                    // name slots, which is why both strings must have the same count.
                    var loopTo = controls.GetUpperBound(0);
                    for (var i = 0; i <= loopTo; i++)
                    {
                        fld = fields[i];
                        exclusiveList = true;
                        fillNullValue = true;
                        // Branches are tested in order, so "txt-script-4" takes the type-ahead
                        // path through StartsWith. A column matching no branch, such as Field_Name
                        // (cbo) or List_Values (lst-lg), has fld set to empty and is skipped;
                        // Field_Name is filled later by RunToolsOption action 200 once a table is
                        // chosen.
                        if ((Operators.CompareString(controls[i], "cbo-refresh", false) == 0)
                            | string.Equals(controls[i], "cbo-refresh-", StringComparison.Ordinal))
                            RunToolsOption(fld, "", "", 300, "");
                        else if ((Operators.CompareString(controls[i], "txt", false) == 0) | controls[i].StartsWith("txt"))
                            TypeAheadFillList(fld);
                        else if (Operators.CompareString(fld, "Table_Name", false) == 0)
                        {
                            // Table names come pipe-delimited from gBase, and the Contains check
                            // drops any name already added.
                            string[] tables = gBase.AppAllTables(true).Split('|');
                            foreach (string table in tables)
                            {
                                if (!values.Contains(table))
                                    values.Add(table);
                            }
                        }
                        else if (Operators.CompareString(fld, "Standard_List_Option", false) == 0)
                        {
                            string[] sysLookupOptions = gBase.SysLookupOptions.Split('|');
                            // Standard options are added without removing duplicates and passed
                            // with exclusiveList false, unlike the table list.
                            exclusiveList = false;
                            foreach (string option in sysLookupOptions)
                                values.Add(option);
                        }
                        else
                            fld = "";

                        // Skips columns cleared by the branches above, including the cbo-refresh
                        // and txt columns, whose lists are handled inside the calls they made.
                        if (fld.Length <= 0)
                            continue;

                        // The field name is recorded for FillListBoxes even if its item list
                        // turned out empty.
                        valueLists.Add(fld);
                        if (values != null && values.Count > 0)
                        {
                            cFlds.FillComboListBox(values, fld, exclusiveList, fillNullValue);
                            values.Clear();
                        }
                    }

                    // FillListBoxes runs after the loop so it sees every field name collected
                    // above.
                    FillListBoxes(ref cFlds, ref valueLists);
                    return;
                }
                catch (Exception exception1)
                {
                    ProjectData.SetProjectError(exception1);
                    gLogs.WriteToLog(ref exception1, true, "");
                    ProjectData.ClearProjectError();
                    return;
                }
                finally
                {
                    // The finally block clears and releases the working lists on both the normal
                    // and the error path.
                    if (values != null)
                    {
                        values.Clear();
                        values = null;
                    }

                    if (valueLists != null)
                    {
                        valueLists.Clear();
                        valueLists = null;
                    }

                    fields = null;
                    controls = null;
                }
            }
        }

        /// <summary>
        /// Dispatches on ctrlAction, the numeric action code, and edits field values through
        /// _cFlds; a button text of "help" skips all handling.
        /// </summary>
        internal override bool RunToolsOption(string fieldName, string buttonText, string fieldValue, int ctrlAction, string currentKeyID)
        {
            checked
            {
                bool flag = false;
                string filterString = mData.FILTER_ACTIVE;
                try
                {
                    if (Operators.CompareString(buttonText, "help", false) != 0)
                    {
                        switch (ctrlAction)
                        {
                            case 300:
                            {
                                ArrayList parentKeyFieldsWhereClause = new ArrayList();
                                // Only the parent navigation field is refilled, from the parent
                                // table's active rows. With _parentNavFld and _parentTable empty
                                // in this class, this fill runs only when fieldName is empty.
                                if ((Operators.CompareString(fieldName, _parentNavFld, false) == 0))
                                {
                                    parentKeyFieldsWhereClause = gBase.ReadFieldList(_parentTable, fieldName, filterString, "", false, false);
                                    _cFlds.FillComboListBox(parentKeyFieldsWhereClause, fieldName, true, true);
                                    parentKeyFieldsWhereClause.Clear();
                                }
                            }
                                break;

                            case 600:
                            {
                                if ((Operators.CompareString(fieldName, "Select_Query", false) == 0))
                                {
                                    // The current query text is opened in the script manager. A
                                    // non-empty result replaces the query and sets List_Values to
                                    // the marker "SELECT QUERY"; an empty result changes neither
                                    // field.
                                    fieldValue = _cFlds.GetFieldValue(fieldName);
                                    fieldValue = mData.ShowScriptManager(fieldValue, mData.CurrentConnectionString, "");
                                    if (fieldValue.Length > 0)
                                    {
                                        _cFlds.SetFieldValue(fieldValue, fieldName, "");
                                        _cFlds.SetFieldValue("SELECT QUERY", "List_Values", "");
                                    }
                                }
                                else if ((Operators.CompareString(fieldName, "List_Values", false) == 0))
                                {
                                    // The button text is lower-cased, so "Add", "Delete" and
                                    // "Paste" from the button list match these cases.
                                    switch (buttonText.ToLower())
                                    {
                                        case "add":
                                        {
                                            // An empty input box result adds nothing.
                                            string value = Interaction.InputBox("Add A Value", "Add Item");
                                            if (value.Length > 0)
                                                _cFlds.AddValueToList(value, fieldName, true);
                                        }
                                            break;

                                        case "delete":
                                        {
                                            fieldValue = _cFlds.GetFieldValue(fieldName);
                                            if (fieldValue.Length > 0)
                                            {
                                                // Normalises "; " to ";", blanks the first item,
                                                // trims the ends and collapses the resulting double
                                                // separator, then restores "; ". For example "a; b;
                                                // c" becomes "b; c", and a single item "a" becomes
                                                // an empty value.
                                                fieldValue = fieldValue.Replace("; ", ";");
                                                string[] values = fieldValue.Split(';');
                                                values[0] = "";
                                                fieldValue = string.Join(";", values).Trim(';');
                                                fieldValue = fieldValue.Replace(";;", ";");
                                                fieldValue = fieldValue.Replace(";", "; ");
                                                _cFlds.SetFieldValue(fieldValue, fieldName, "");
                                            }
                                        }
                                            break;

                                        case "paste":
                                        {
                                            // Any answer other than Yes stops the paste and leaves
                                            // the field unchanged.
                                            if (MessageBox.Show(
                                                    "Are all items copied from an Excel column to the Windows Clipboard?",
                                                    "Items Copied?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) !=
                                                DialogResult.Yes)
                                                break;

                                            fieldValue = _cFlds.GetFieldValue(fieldName);
                                            if (fieldValue.Length > 0)
                                            {
                                                // The value is wrapped in ';' so each existing item
                                                // can be matched whole as ";item;". This keeps "Red"
                                                // from being taken as already present inside "Dark
                                                // Red".
                                                fieldValue = fieldValue.Replace("; ", ";");
                                                fieldValue = ";" + fieldValue + ";";
                                            }
                                            else
                                            {
                                                fieldValue = ";";
                                            }

                                            string pasteValue = Clipboard.GetText();
                                            if (pasteValue.Length > 0)
                                            {
                                                // Clipboard lines are split on carriage return, and
                                                // each piece then has its line feed removed and is
                                                // trimmed. Blank pieces, such as the one after a
                                                // trailing newline, are skipped.
                                                string[] pasteValues = pasteValue.Split('\r');
                                                var loopTo = pasteValues.GetUpperBound(0);
                                                for (var i = 0; i <= loopTo; i++)
                                                {
                                                    pasteValues[i] = pasteValues[i].Replace("\n", "").Trim();
                                                    if (pasteValues[i].Length <= 0)
                                                        continue;

                                                    // Items already in the list, including items pasted
                                                    // earlier in the same loop, are not added again.
                                                    if (fieldValue.Contains(";" + pasteValues[i] + ";"))
                                                        continue;

                                                    fieldValue = fieldValue + pasteValues[i] + ";";
                                                }
                                            }

                                            // Traced: the existing value "A; B" with clipboard
                                            // text "B\r\nC\r\n" gives ";A;B;", then B is skipped
                                            // and C appended to make ";A;B;C;", which ends as "A;
                                            // B; C".
                                            fieldValue = fieldValue.Trim(';');
                                            fieldValue = fieldValue.Replace(";;", ";");
                                            fieldValue = fieldValue.Replace(";", "; ");
                                            _cFlds.SetFieldValue(fieldValue, fieldName, "");
                                        }
                                            break;
                                    }
                                }
                            }
                                break;

                            case 800:
                            {
                                // Opens the shared colour dialog for the field and its current
                                // value.
                                gBase.ShowColorDialog(_cFlds, fieldName, fieldValue);
                            }
                                break;

                            case 200:
                            {
                                ArrayList fieldNames = new ArrayList();
                                if ((Operators.CompareString(fieldName, "Table_Name", false) == 0))
                                {
                                    fieldNames = new ArrayList();
                                    string tableName = _cFlds.GetFieldValue(fieldName);
                                    if (tableName.Length > 0)
                                    {
                                        // The chosen table's column names become the Field_Name
                                        // combo items. An empty table name leaves Field_Name
                                        // untouched, and a null list fills nothing.
                                        fieldNames = gBase.ReadFieldList(tableName, "", "", "", true, false);
                                        if (fieldNames != null)
                                        {
                                            _cFlds.FillComboListBox(fieldNames, "Field_Name", true, true);
                                            fieldNames = null;
                                        }
                                    }
                                }
                                else if ((Operators.CompareString(fieldName, "Standard_List_Option", false) == 0))
                                {
                                    // Choosing a standard option copies its text into List_Values;
                                    // an empty choice leaves List_Values unchanged.
                                    string standardOptionValue = _cFlds.GetFieldValue(fieldName);
                                    if (standardOptionValue.Length > 0)
                                        _cFlds.SetFieldValue(standardOptionValue, "List_Values", "");
                                }
                            }
                                break;

                            // These action codes are accepted with no handling for this table.
                            case 100:
                            case 400:
                            case 500:
                            case 700:
                            case 900:
                            case 910:
                            case 915:
                                break;
                        }
                    }
                }
                catch (Exception exception1)
                {
                    // Errors here are cleared without being logged, unlike the other methods, and
                    // the method returns false.
                    ProjectData.SetProjectError(exception1);
                    flag = false;
                    ProjectData.ClearProjectError();
                }

                return flag;
            }
        }

        internal override bool ValidateDataRow(ref DataRow dRow, bool isNewRecord, bool promptUser)
        {
            bool valid = false;
            try
            {
                // All checks are driven by the same pipe-delimited column strings set in
                // InitializeDesign, so required, type, length and format rules come from those
                // slots.
                valid = gBase.ValidateInput(ref dRow, _fldNames, _fldTypes, _fldLabels, _fldFormats, _fldLengths, _fldRequired, _fldCalcs, _fldControls, isNewRecord, promptUser);
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                gLogs.WriteToLog(ref exception1, true, "");
                // A validator exception is logged and the row counts as invalid.
                valid = false;
                ProjectData.ClearProjectError();
            }

            return valid;
        }
    }
}
