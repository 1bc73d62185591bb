/*
 * Defines a table design object built on objTbl. It holds default design strings, loads its design
 * from gSystemDesigns or gDesigns, fills the form's list controls, runs tool-button and control
 * actions, validates rows, and pushes sales tax rates to Contacts after a save. The inherited
 * pipe-delimited strings such as _fldNames, _fldControls and _fldLabels are read by position, so
 * entry i of each describes the same field. RunToolsOption and UpdateTaxRatesByState both work on
 * the shared _cFlds form-field object. FillLists calls RunToolsOption to refresh some combos. Any
 * action this class does not fully handle is passed on to gSystemDesigns, but only for tables
 * listed in gBase.TABLES_SYSTEM_DESIGNS.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace BaseCode6
{
    internal class objDesign : objTbl
    {
        /// <summary>
        /// The fields ending in Ex hold default design values as pipe-delimited strings, one entry
        /// per field. The constructor sets six entries each, matching the six names in _fldNamesEx.
        /// </summary>
        internal string _tableNameEx;
        internal string _fldNamesEx;
        internal string _fldLabelsEx;
        internal string _fldTypesEx;
        internal string _fldLengthsEx;
        internal string _fldFormatsEx;
        internal string _fldRequiredEx;
        internal string _fldVisibleEx;
        internal string _fldCalcsEx;
        internal string _fldControlsEx;
        internal string _fldButtonsEx;
        internal string _fldWidthsEx;
        internal string _fldGroupsEx;
        internal string _fldSectionsEx;
        internal string _navigatorFldEx;
        internal string _copyFieldEx;
        internal string _dupCheckFldEx;
        internal string _colorFldEx;
        internal string _colorFieldsEx;
        internal string _autoNumFieldEx;
        /// <summary>
        /// Starting number for the auto-number field; it is 0 while _autoNumFieldEx is empty.
        /// </summary>
        internal int _autoNumStartEx;
        internal string _column2FieldEx;
        internal string _crossLinkFldEx;
        internal string _defSortEx;
        internal string _formTitleEx;
        /// <summary>
        /// Both default column widths start at 300 and are set independently.
        /// </summary>
        internal int _defaultColumnWidthEx;
        internal int _defaultColumnWidthEx2;
        internal string _filterFieldsEx;
        internal string _typeAheadFieldsEx;
        internal string _condFmtValueFieldEX;
        /// <summary>
        /// Private, unlike the other defaults, so only this class can read or change these two
        /// storage defaults.
        /// </summary>
        private string _storageFolderSettingEx;
        private string _storageFieldEx;
        internal string _parentTableEx;
        internal string _parentKeyFldEx;
        internal string _parentNavFldEx;
        internal string _childTablesEx;
        internal string _optionBtnsEx;
        internal string _optionSheetBtnsEx;
        internal string _newItemOptionsEx;
        /// <summary>
        /// Help text lines; CloseTableObject sets this back to null.
        /// </summary>
        internal string[] _helpTxt;

        /// <summary>
        /// Fills every Ex default. Several values are built from _tableNameEx, so that field must
        /// be assigned first.
        /// </summary>
        public objDesign()
        {
            _tableNameEx = "tablename";
            // Entry positions line up across these strings. For example, EditDate is the sixth
            // name, so it has type NUMERIC, length 0, calc @EDITDATENUM and width 0.5.
            _fldNamesEx = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate";
            _fldLabelsEx = "System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On";
            _fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC";
            _fldLengthsEx = "100|4|4|4|50|0";
            _fldFormatsEx = "sys|sys|sys|sys|sys|sys";
            _fldRequiredEx = "|||||";
            // Splitting on pipes gives six entries; only the second and third (IsActive,
            // IsDeleted) hold "x".
            _fldVisibleEx = "|x|x|||";
            _fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM";
            _fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt";
            _fldButtonsEx = "|||||";
            _fldWidthsEx = "1|1|1|1|1|0.5";
            // Only the second entry, IsActive, carries a group value ("1+").
            _fldGroupsEx = "|1+||||";
            _fldSectionsEx = "|||||";
            // With the default name these become "tablename_ID", and the sort becomes
            // "tablename_ID ASC".
            _navigatorFldEx = _tableNameEx + "_ID";
            _copyFieldEx = _tableNameEx + "_ID";
            _dupCheckFldEx = _tableNameEx + "_ID";
            _colorFldEx = "IsActive";
            _colorFieldsEx = "IsActive";
            _autoNumFieldEx = "";
            _autoNumStartEx = 0;
            _column2FieldEx = "";
            _crossLinkFldEx = "";
            _defSortEx = _tableNameEx + "_ID ASC";
            // Underscores become spaces, so a name like "sales_tax" would give the title "sales
            // tax". The default "tablename" is unchanged.
            _formTitleEx = _tableNameEx.Replace("_", " ");
            _defaultColumnWidthEx = 300;
            _defaultColumnWidthEx2 = 300;
            _filterFieldsEx = "IsActive";
            _typeAheadFieldsEx = "";
            _condFmtValueFieldEX = "";
            _storageFolderSettingEx = "";
            _storageFieldEx = "";
            _parentTableEx = "";
            _parentKeyFldEx = "";
            _parentNavFldEx = "";
            _childTablesEx = "";
            _optionBtnsEx = "";
            // Copies the value _optionBtnsEx holds at this point, which is the empty string. Later
            // changes to _optionBtnsEx are not carried over.
            _optionSheetBtnsEx = _optionBtnsEx;
            _newItemOptionsEx = "";
            _helpTxt = null;
        }

        /// <summary>
        /// Runs only while _isInitialized is false. Any exception is logged rather than thrown to
        /// the caller.
        /// </summary>
        internal override void InitializeDesign()
        {
            try
            {
                if (!_isInitialized)
                {
                    // Splits the list on pipes and looks for an exact entry, so a table name that
                    // is only part of a listed name does not match.
                    if (gBase.TABLES_SYSTEM_DESIGNS.Split('|').Contains(_tableName))
                    {
                        // Passes this through a local variable because a ref argument cannot be
                        // this. Reassigning the local inside the callee would not replace the
                        // current object.
                        objTbl design = this;
                        gSystemDesigns.InitializeDesign(ref design, _tableName, false);
                    }
                    else
                    {
                        objTbl design = this;
                        gDesigns.InitializeDesign(ref design, _tableName, false);
                    }
                    // Builds the empty table from the field names and types only once, keeping any
                    // table that already exists.
                    if (_newTbl == null)
                    {
                        _newTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName, false);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Returns whichever connection string mData holds at the moment of the call.
        /// </summary>
        internal override string ActiveConnection()
        {
            return mData.CurrentConnectionString;
        }

        /// <summary>
        /// Only drops the help text; other state on the object is left as it is.
        /// </summary>
        internal override void CloseTableObject()
        {
            _helpTxt = null;
        }

        /// <summary>
        /// Walks the fields by the index of each control and chooses a fill strategy from the
        /// control code. Each field that ends up with a name is collected, then the full set is
        /// handed to FillListBoxes.
        /// </summary>
        internal override void FillLists(ref ctrlFlds cFlds)
        {
            ArrayList valueList = new ArrayList();
            ArrayList filledFields = new ArrayList();
            string[] fieldNames = _fldNames.Split('|');
            string[] fieldControls = _fldControls.Split('|');
            try
            {
                string filter = mData.FILTER_ACTIVE;
                string fieldName = "";
                bool clearList = true;
                bool sortList = true;
                // The loop is bounded by the control list, so _fldNames needs at least as many
                // entries. Otherwise the indexing throws, the catch logs it, and FillListBoxes is
                // not reached.
                for (int i = 0; i <= fieldControls.GetUpperBound(0); i++)
                {
                    fieldName = fieldNames[i];
                    // Both flags are reset for every field, so each fill clears the control and
                    // sorts its values.
                    clearList = true;
                    sortList = true;
                    string control = fieldControls[i];
                    // This test must come before the general cbo test, which would also match
                    // these codes. Code 300 makes RunToolsOption fill the combo itself.
                    if (control == "cbo-refresh" || control == "cbo-refresh-")
                    {
                        RunToolsOption(fieldName, "", "", 300, "");
                    }
                    else if (control == "txt" || control.StartsWith("txt"))
                    {
                        TypeAheadFillList(fieldName);
                    }
                    else if (control.StartsWith("cbo") || control.StartsWith("chklst") || control.StartsWith("lst"))
                    {
                        // Only these three codes read the field's own stored values. Other list
                        // codes start from valueList as it stands, normally empty after the
                        // previous Clear.
                        if (control == "cbo-add" || control == "chklst" || control == "chklst+")
                        {
                            valueList = ReadFieldList(fieldName, filter, "");
                        }
                        ArrayList lookupValues = gBase.SysLookupsFieldValues(_tableName, fieldName);
                        if (lookupValues != null)
                        {
                            foreach (object item in lookupValues)
                            {
                                string value = Convert.ToString(item);
                                // Lookup values are appended only when absent. For example, stored
                                // values {A, B} plus lookups {B, C} give {A, B, C}.
                                if (!valueList.Contains(value))
                                {
                                    valueList.Add(value);
                                }
                            }
                            lookupValues = null;
                        }
                        // A list with no values blanks the field name, so the field is neither
                        // recorded as filled nor given a list.
                        if (valueList == null)
                        {
                            fieldName = "";
                        }
                        else if (valueList.Count == 0)
                        {
                            fieldName = "";
                        }
                    }
                    else
                    {
                        // Handles any other control code. FillListByIDField may blank fieldName
                        // through the ref argument when the field is not a table ID.
                        valueList = FillListByIDField(ref fieldName);
                    }
                    if (fieldName.Length > 0)
                    {
                        filledFields.Add(fieldName);
                        if (valueList != null && valueList.Count > 0)
                        {
                            cFlds.FillComboListBox(valueList, fieldName, clearList, sortList);
                            // Emptied after each fill so the next field does not inherit these
                            // values.
                            valueList.Clear();
                        }
                    }
                }
                FillListBoxes(ref cFlds, ref filledFields);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
            finally
            {
                if (valueList != null)
                {
                    valueList.Clear();
                    valueList = null;
                }
                if (filledFields != null)
                {
                    filledFields.Clear();
                    filledFields = null;
                }
                fieldNames = null;
                fieldControls = null;
            }
        }

        /// <summary>
        /// Branches first on known button captions, then on the ctrlAction code. Returns true only
        /// when gSystemDesigns reports it handled a deferred option. Actions finished here return
        /// false, and any exception also gives false, without logging.
        /// </summary>
        internal override bool RunToolsOption(string fieldName, string buttonText, string fieldValue, int ctrlAction, string currentKeyID)
        {
            bool runSystemOption = false;
            bool result = false;
            try
            {
                if (buttonText == "help" || buttonText == "comment")
                {
                    runSystemOption = true;
                }
                else if (buttonText == "Update " + _navigatorFld.Replace("_", " ") + " Names")
                {
                    ChildTablesUpdateParentID(true);
                }
                else if (buttonText == "Color-Code Worksheet")
                {
                    bool isFound = false;
                    if (_childTables.Length > 0)
                    {
                        // Uses only the first child table. For example, "Orders|Items" gives
                        // "Orders".
                        string childTable = _childTables;
                        if (childTable.Contains("|"))
                        {
                            childTable = childTable.Substring(0, childTable.IndexOf("|"));
                        }
                        ((objDesign)gBase.ReferenceToTableObject(ref isFound, childTable))?.ShowConditionalColorCodes();
                    }
                }
                else if (buttonText == "Update Tax Rates")
                {
                    UpdateTaxRatesByState(true);
                }
                else
                {
                    switch (ctrlAction)
                    {
                        // Code 200 resolves the key of the chosen navigator value. For the parent
                        // navigator field, that key is written into the parent key field and
                        // remembered as the parent record key.
                        case 200:
                            {
                                string parentTable = "";
                                string parentKeyFld = "";
                                string keyID = "";
                                if (fieldName == _parentNavFld)
                                {
                                    parentTable = _parentTable;
                                    parentKeyFld = _parentKeyFld;
                                }
                                else
                                {
                                    runSystemOption = true;
                                }
                                if (fieldValue.Length > 0)
                                {
                                    keyID = gBase.ReadKeyByNavigatorValue(parentTable, fieldName, fieldValue, false);
                                }
                                // An empty fieldValue leaves keyID empty, so the target field is
                                // cleared.
                                _cFlds.SetFieldValue(keyID, parentKeyFld, "");
                                if (fieldName == _parentNavFld)
                                {
                                    _parentRecordKeyID = keyID;
                                }
                                break;
                            }
                        case 300:
                            {
                                // Code 300 refills the parent navigator combo with the active rows
                                // of the parent table. FillLists reaches this code for cbo-refresh
                                // controls.
                                string filter = mData.FILTER_ACTIVE;
                                if (fieldName == _parentNavFld)
                                {
                                    ArrayList list = gBase.ReadFieldList(_parentTable, fieldName, filter, "", false, false);
                                    _cFlds.FillComboListBox(list, fieldName, true, true);
                                    list.Clear();
                                }
                                else
                                {
                                    runSystemOption = true;
                                }
                                break;
                            }
                        case 400:
                            runSystemOption = true;
                            break;
                        case 500:
                            {
                                // Code 500 offers a file picker that starts from the current
                                // value. An empty result leaves the field unchanged.
                                string currentFile = _cFlds.GetFieldValue(fieldName);
                                string fileName = gDialogs.ShowOpenDialog("Choose File", "*.*", currentFile, false);
                                if (fileName.Length > 0)
                                {
                                    _cFlds.SetFieldValue(fileName, fieldName, "");
                                }
                                break;
                            }
                        // Code 600 either opens storage-folder handling or edits a multi-value
                        // field whose values are kept as "; "-separated text.
                        case 600:
                            {
                                if (fieldName == "")
                                {
                                    runSystemOption = true;
                                    break;
                                }
                                if (fieldName == _storageField)
                                {
                                    string keyID = _cFlds.GetFieldValue(_keyFld);
                                    // The form object goes through a local so that any replacement
                                    // made by the callee is written back to _cFlds. The same
                                    // pattern appears for codes 900 and the deferred path.
                                    ctrlFlds fields = _cFlds;
                                    StorageFolderInitiate(ref fields, keyID, buttonText, true);
                                    _cFlds = fields;
                                    break;
                                }
                                if (buttonText == "Add" || buttonText == "Edit" || buttonText == "Delete")
                                {
                                    string fieldText = _cFlds.GetFieldValue(fieldName);
                                    // An empty field becomes a single empty entry, so the Add,
                                    // Edit and Delete steps always have a values[0].
                                    string[] values = new string[] { "" };
                                    if (fieldText.Length > 0)
                                    {
                                        // For example, "Red; Blue" becomes "Red|Blue" and then the
                                        // array {Red, Blue}.
                                        fieldText = fieldText.Replace("; ", "|");
                                        values = fieldText.Split('|');
                                    }
                                    // The prompt uses the field's label, matched by position in
                                    // _fldLabels. If the name is not listed, it falls back to the
                                    // field name with spaces for underscores.
                                    string label = fieldName.Replace("_", " ");
                                    string[] names = _fldNames.Split('|');
                                    string[] labels = _fldLabels.Split('|');
                                    for (int i = 0; i <= names.GetUpperBound(0); i++)
                                    {
                                        if (names[i] == fieldName)
                                        {
                                            label = labels[i];
                                            break;
                                        }
                                    }
                                    names = null;
                                    labels = null;
                                    switch (buttonText)
                                    {
                                        case "Add":
                                            {
                                                string newValue = Interaction.InputBox("Add " + label, "Add Value", "", -1, -1);
                                                // An empty input or an exact, case-sensitive
                                                // duplicate leaves the field untouched.
                                                if (newValue.Length <= 0 || values.Contains(newValue))
                                                {
                                                    break;
                                                }
                                                // If the field was empty, the new value stands alone.
                                                fieldText = string.Join("|", values);
                                                // For example, {Red, Blue} plus "Green" gives "Red;
                                                // Blue; Green". From an empty field, the join gives
                                                // an empty string and "Green" is stored alone.
                                                fieldText = fieldText.Length > 0 ? fieldText + "|" + newValue : newValue;
                                                fieldText = fieldText.Replace("|", "; ");
                                                _cFlds.SetFieldValue(fieldText, fieldName, "");
                                                break;
                                            }
                                        case "Edit":
                                            {
                                                if (values == null || values.Length < 1)
                                                {
                                                    break;
                                                }
                                                // Only the first entry can be edited. For example,
                                                // "Red; Blue" edited to "Crimson" becomes "Crimson;
                                                // Blue".
                                                string oldValue = values[0];
                                                string editedValue = Interaction.InputBox("Edit " + label, "Edit Value", oldValue, -1, -1);
                                                // Cancelling, clearing the box, or leaving the text
                                                // unchanged skips the update.
                                                if (editedValue.Length <= 0 || editedValue == oldValue)
                                                {
                                                    break;
                                                }
                                                values[0] = editedValue;
                                                fieldText = string.Join("|", values);
                                                fieldText = fieldText.Replace("|", "; ");
                                                _cFlds.SetFieldValue(fieldText, fieldName, "");
                                                break;
                                            }
                                        case "Delete":
                                            if (values != null && values.Length >= 1)
                                            {
                                                // Removes the first entry by blanking it and
                                                // trimming the stray pipe. For example, {Red, Blue}
                                                // becomes "|Blue", then "Blue". A lone value leaves
                                                // the field empty.
                                                values[0] = "";
                                                fieldText = string.Join("|", values);
                                                fieldText = fieldText.Replace("||", "|").Trim('|');
                                                fieldText = fieldText.Replace("|", "; ");
                                                _cFlds.SetFieldValue(fieldText, fieldName, "");
                                            }
                                            break;
                                    }
                                    values = null;
                                    break;
                                }
                                runSystemOption = true;
                                break;
                            }
                        case 800:
                            // Code 800 hands the field and its current value to the shared color
                            // dialog.
                            gBase.ShowColorDialog(_cFlds, fieldName, fieldValue);
                            break;
                        case 900:
                            {
                                // Code 900 opens a file from the record's storage folder when the
                                // storage field is the target.
                                if (fieldName == _storageField)
                                {
                                    string keyID = _cFlds.GetFieldValue(_keyFld);
                                    ctrlFlds fields = _cFlds;
                                    StorageFolderInitiate(ref fields, keyID, "OpenFile", true);
                                    _cFlds = fields;
                                    break;
                                }
                                runSystemOption = true;
                                break;
                            }
                        default:
                            runSystemOption = true;
                            break;
                    }
                }

                // Deferred options run only for tables in the system design list. The design is
                // initialized again before gSystemDesigns handles the option, and its answer
                // becomes this method's result.
                if (runSystemOption && gBase.TABLES_SYSTEM_DESIGNS.Split('|').Contains(_tableName))
                {
                    objTbl table = this;
                    gSystemDesigns.InitializeDesign(ref table, _tableName, false);
                    objDesign design = this;
                    ctrlFlds fields = _cFlds;
                    bool handled = gSystemDesigns.RunToolsOptions(ref design, ref fields, _tableName, fieldName, buttonText, fieldValue, ctrlAction, currentKeyID);
                    _cFlds = fields;
                    result = handled;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Delegates all checks to gBase.ValidateInput, passing the design's pipe-delimited field
        /// strings. An exception is logged and treated as invalid.
        /// </summary>
        internal override bool ValidateDataRow(ref DataRow dRow, bool isNewRecord, bool promptUser)
        {
            bool isValid = false;
            try
            {
                isValid = gBase.ValidateInput(ref dRow, _fldNames, _fldTypes, _fldLabels, _fldFormats, _fldLengths, _fldRequired, _fldCalcs, _fldControls, isNewRecord, promptUser);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Treats a field named "X_ID" as a link to table X and reads that table's active values.
        /// When the field is not such a link, it blanks fieldName through the ref argument so the
        /// caller skips it.
        /// </summary>
        private ArrayList FillListByIDField(ref string fieldName)
        {
            ArrayList list = new ArrayList();
            // The pipes added at both ends make the test match whole table names. "|Vendor|" does
            // not match inside "|Vendors|".
            string allTables = "|" + gBase.AppAllTables(true) + "|";
            try
            {
                if (fieldName.EndsWith("_ID"))
                {
                    // Drops the three-character "_ID" suffix. For example, "Vendor_ID" gives
                    // "Vendor".
                    string tableName = fieldName.Substring(0, fieldName.Length - 3);
                    if (allTables.Contains("|" + tableName + "|"))
                    {
                        list = gBase.ReadFieldList(tableName, fieldName, mData.FILTER_ACTIVE, "", false, false);
                    }
                    else
                    {
                        fieldName = "";
                    }
                }
                else
                {
                    fieldName = "";
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
            return list;
        }

        /// <summary>
        /// A saved Sales Tax Rates record updates the rates of the contacts in its state, as its
        /// design's section says ("All Contacts Are Updated When You Save Your Changes").
        /// </summary>
        internal override void RecordSaved(ref DataRow dRow, bool isNewRecord)
        {
            // Runs only when the saved row is the record shown on the form, compared by key ID.
            // Saving any other row does not update contacts. The update then runs without
            // prompting.
            if (_tableName == gApp._tblSalesTaxRates && _cFlds != null && _cFlds.GetFieldValue(mData.FLD_KEYID) == dRow[mData.FLD_KEYID].ToString())
            {
                UpdateTaxRatesByState();
            }
        }

        /// <summary>
        /// Reads the state name, abbreviation and both rates from the form. It then updates every
        /// Contacts row not marked deleted whose State_Name equals the name or the abbreviation,
        /// and reports the count when prompting.
        /// </summary>
        private void UpdateTaxRatesByState(bool promptUser = false)
        {
            string entityName = _cFlds.GetFieldValue("Entity_Name");
            string entityAbbreviation = _cFlds.GetFieldValue("Entity_Abbreviation");
            string taxRate1 = _cFlds.GetFieldValue("Sales_Tax_Rate_1");
            string taxRate2 = _cFlds.GetFieldValue("Sales_Tax_Rate_2");
            bool doUpdate = true;
            try
            {
                // Does nothing when no Contacts table is configured or the state name is empty.
                if (!gApp.TABLES_CUSTOM.Contains("Contacts") || entityName.Length <= 0)
                {
                    return;
                }
                string message = " the State = '" + entityName + "'";
                if (entityAbbreviation.Length > 0)
                {
                    message = message + " OR the State = '" + entityAbbreviation + "'";
                }
                // When prompting, answering No skips the update. Without prompting, the update
                // always runs.
                if (promptUser && MessageBox.Show("Do you want to update all Contact records where" + message + " with the State and Local Rates of " + taxRate1 + " and " + taxRate2 + "?", "Update Contacts?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    doUpdate = false;
                }
                if (doUpdate)
                {
                    double rate1 = 0d;
                    double rate2 = 0d;
                    // A percent sign means the value is divided by 100. For example, "6.5%" gives
                    // 0.065 and "0.065" stays 0.065. Non-numeric text without "%" gives 0, while
                    // something like "abc%" makes the conversion throw and the error is logged.
                    if (taxRate1.Contains("%"))
                    {
                        taxRate1 = taxRate1.Replace("%", "");
                        rate1 = Convert.ToDouble(taxRate1) / 100d;
                    }
                    else if (Information.IsNumeric(taxRate1))
                    {
                        rate1 = Convert.ToDouble(taxRate1);
                    }
                    if (taxRate2.Contains("%"))
                    {
                        taxRate2 = taxRate2.Replace("%", "");
                        rate2 = Convert.ToDouble(taxRate2) / 100d;
                    }
                    else if (Information.IsNumeric(taxRate2))
                    {
                        rate2 = Convert.ToDouble(taxRate2);
                    }
                    // Doubling single quotes keeps a name such as O'Brien inside the SQL string
                    // literal.
                    string safeName = entityName.Replace("'", "''");
                    string safeAbbreviation = entityAbbreviation.Replace("'", "''");
                    // The system field assignments from mData come first in the SET list, ahead of
                    // the two rates.
                    string systemFields = mData.SystemFieldUpdateQry();
                    string sql = "UPDATE Contacts SET " + systemFields + ", Sales_Tax_Rate_1 = " + rate1.ToString() + ", Sales_Tax_Rate_2 = " + rate2.ToString() + " WHERE IsDeleted = 'No' AND (State_Name = '" + safeName + "'";
                    if (entityAbbreviation.Length > 0)
                    {
                        sql = sql + " OR State_Name = '" + safeAbbreviation + "'";
                    }
                    sql = sql + ")";
                    // The returned count drives the result message. Zero or a negative count gives
                    // the "No Contact records" text, and "N0" formats 1234 with a group separator.
                    int updatedCount = gData.ExecuteUpdateQuery(_connString, sql, false, false);
                    if (promptUser)
                    {
                        message = updatedCount <= 0 ? "No Contact records have been updated." : updatedCount.ToString("N0") + " Contact records have been updated.";
                        MessageBox.Show(message, "Results", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log call receives promptUser, so the button path and the silent after-save
                // path report errors differently.
                gLogs.WriteToLog(ref ex, promptUser, "");
            }
        }
    }
}
