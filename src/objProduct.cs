/*
 * Defines the "Products" table, its product and service records and their edit form. The
 * constructor fills the design as pipe-delimited strings whose entries line up by position with
 * the field list. InitializeDesign copies that design into the base object and builds an empty
 * DataTable from it, once. The other overrides use the same design: FillLists loads combo lists,
 * RunToolsOption runs help, option-button and control actions, and ValidateDataRow checks a row.
 * DefaultReceiptProductRow reads the product flagged as the receipt template.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    class objProduct : objTbl
    {
        /// <summary>
        /// These fields hold this table's design from the constructor until InitializeDesign copies
        /// each one into the base field of the same name without the "Ex" suffix.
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
        private int _defaultColumnWidth2Ex;

        private string _filterFieldsEx;
        private string _typeAheadFieldsEx;
        private string _storageFolderSettingEx;
        private string _storageFieldEx;
        private string _parentTableEx;
        private string _parentKeyFldEx;
        private string _parentNavFldEx;
        private string _childTablesEx;
        private string _optionBtnsEx;
        private string _optionSheetBtnsEx;
        private string _newItemOptionsEx;


        /// <summary>
        /// Sets the design only; nothing reaches the base object until InitializeDesign runs.
        /// </summary>
        public objProduct()
        {

            this._tableNameEx = "Products";

            // There are 31 names, and entry i of every other per-field string below describes name
            // i. To add or move a field, put a token at the same position in every one of those
            // strings, or later entries describe the wrong fields.
            this._fldNamesEx = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Product_Category|Item_No|Product_Name|Product_Description|Internal_Description|Product_Code|UPC_Code|Unit_of_Measure|Product_Status|Product_Price|Is_Taxable|Include_In_Catalog|Is_Default_Receipt_Entry|Contacts_ID|Contacts_KeyID|Consigner_Rate|Inventory_In|Inventory_Out|Inventory_Count|Image_Title_1|Image_1|Image_Title_2|Image_2|Comments|Products_ID";
            // Item_No's label is empty. Inventory_In carries "Start Inv / Sold / Variance", and
            // Inventory_Out and Inventory_Count have no label.
            this._fldLabelsEx = "System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Product Category / Order||Product Name|Description|Internal Notes|Product Code|Bar Code (UPC)|Unit of Measure|Product Status|Price|Taxable?|Include in Catalog|This is the Receipt Template|Consigner|Consigner Key|Consigner Rate|Start Inv / Sold / Variance|||Image Title (1)|Image (1)|Image Title (2)|Image (2)|Comments|Products/Services ID";
            this._fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|VARCHAR|TEXT|TEXT|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|INT|INT|INT|VARCHAR|IMAGE|VARCHAR|IMAGE|TEXT|VARCHAR";
            // NUMERIC, INT, TEXT and IMAGE entries use length 0. A length is given only for
            // VARCHAR fields, for example 100 for Product_Name.
            this._fldLengthsEx = "100|4|4|4|50|0|50|10|100|0|0|50|50|30|20|0|4|4|4|255|50|0|0|0|0|50|0|50|0|0|255";
            // "sys" covers the six bookkeeping fields. Product_Price uses n2, Consigner_Rate uses
            // n4, and the three inventory fields use n0.
            this._fldFormatsEx = "sys|sys|sys|sys|sys|sys||||||||||n2||||||n4|n0|n0|n0||||||";
            // Product_Category, Item_No, Product_Name and Unit_of_Measure are the required fields.
            this._fldRequiredEx = "||||||x|x|x|||||x|||||||||||||||||";
            // KeyID, IsEdited, Editor, EditDate, Contacts_KeyID and Products_ID have no "x" and
            // are the hidden fields.
            this._fldVisibleEx = "|x|x||||x|x|x|x|x|x|x|x|x|x|x|x|x|x||x|x|x|x|x|x|x|x|x|";
            // Inventory_Out is a SQL sum of non-receipt, non-deleted Invoice_Items quantities for
            // this record's KeyID. Inventory_Count is In minus Out, so In 50 and Out 12 give 38.
            // Products_ID comes from the template "[Product_Category] - [Product_Name]".
            this._fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM||||||||||||@DEFAULT(No)|@DEFAULT(No)|||||SELECT SUM(Item_Qty) FROM Invoice_Items WHERE Products_KeyID = '[KeyID]' AND Is_Receipt = 'No' AND IsDeleted = 'No'|@NUMBER([Inventory_In] - [Inventory_Out])||||||[Product_Category] - [Product_Name]";
            // The only "cbo-refresh" entry is Contacts_ID, which FillLists refreshes through
            // RunToolsOption. UPC_Code's "txt-btn+-hlp" matches the help and GS1 branches in
            // RunToolsOption.
            this._fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt|cbo-add|cbo-add|txt|txt-m|txt-mmm|txt|txt-btn+-hlp|cbo-add|cbo-add|txt|chktxt|chktxt|chktxt|cbo-refresh|txt|txt|txt|txt|txt|txt|ctrlImage|txt|ctrlImage|txt-mm|txt";
            this._fldButtonsEx = "||||||||||||||||||||||||||||||";
            // Product_Category (1.6) and Item_No (1.4) are wider than the default 1.
            // Unit_of_Measure, Product_Status, Product_Price and Consigner_Rate are narrower at
            // 0.6.
            this._fldWidthsEx = "1|1|1|1|1|1|1.6|1.4|1|1|1|1|1|0.6|0.6|0.6|1|1|1|1|1|0.6|1|1|1|1|1|1|1|1|1";
            // The "1+" marker sits on Product_Category and "2+" sits on Inventory_In. These are
            // the fields whose labels name more than one value.
            this._fldGroupsEx = "|1+|||||1+||||||||||||||||2+||||||||";
            // Section headings begin at Contacts_ID, Inventory_In and Image_Title_1.
            this._fldSectionsEx = "|||||||||||||||||||If Product is Consigned, Enter Info Below-@byg|||Inventory Tracking-@byg|||Catalog Images-@byg|||||";
            // This evaluates to "Products_ID", the calculated field. The duplicate check below
            // uses the same field.
            this._navigatorFldEx = this._tableNameEx + "_ID";
            this._copyFieldEx = "Product_Name";
            this._dupCheckFldEx = this._tableNameEx + "_ID";
            this._colorFldEx = "Product_Category";
            this._colorFieldsEx = "Product_Category|Product_Status|Is_Taxable|Include_In_Catalog";

            // Item_No is the auto-number field, and it starts from 0.
            this._autoNumFieldEx = "Item_No";
            this._autoNumStartEx = 0;
            this._column2FieldEx = "Inventory_In";
            this._defSortEx = "Item_No ASC, Inventory_In ASC";
            this._defLabelTemplateEx = "[Product_Category]|[Product_Name] ...[Product_Price]";
            this._formTitleEx = "Products and Services";
            this._defaultColumnWidthEx = 280;
            this._defaultColumnWidth2Ex = 260;

            this._filterFieldsEx = "IsActive|Product_Category|Product_Name|UPC_Code|Product_Status|Unit_of_Measure|Product_Price|Is_Taxable|Include_In_Catalog|Is_Default_Receipt_Entry|Inventory_Count";
            this._typeAheadFieldsEx = "";
            this._storageFolderSettingEx = "";
            this._storageFieldEx = "";

            this._parentTableEx = "";
            this._parentKeyFldEx = "";
            this._parentNavFldEx = "";
            this._childTablesEx = "";
            // The trailing "+" is part of the design entry. RunToolsOption compares against the
            // text without it.
            this._optionBtnsEx = "Refresh Inventory Counts+";
            this._optionSheetBtnsEx = "";
            this._newItemOptionsEx = "";
        }

        /// <summary>
        /// Copies every Ex field into the base design fields and then builds _newTbl from the names
        /// and types. The table is only built while _newTbl is null, so later calls refresh the
        /// design strings but keep the existing table. Exceptions are logged and not rethrown, so a
        /// failed build leaves _newTbl null.
        /// </summary>
        internal override void InitializeDesign()
        {
            try
            {
                this._tableName = this._tableNameEx;

                this._fldNames = this._fldNamesEx;
                this._fldLabels = this._fldLabelsEx;
                this._fldTypes = this._fldTypesEx;
                this._fldLengths = this._fldLengthsEx;
                this._fldFormats = this._fldFormatsEx;
                this._fldRequired = this._fldRequiredEx;
                this._fldVisible = this._fldVisibleEx;
                this._fldCalcs = this._fldCalcsEx;
                this._fldControls = this._fldControlsEx;
                this._fldButtons = this._fldButtonsEx;
                this._fldWidths = this._fldWidthsEx;
                this._fldGroups = this._fldGroupsEx;
                this._fldSections = this._fldSectionsEx;
                this._navigatorFld = this._navigatorFldEx;
                this._copyField = this._copyFieldEx;
                this._dupCheckFld = this._dupCheckFldEx;

                this._colorFld = this._colorFldEx;
                this._colorFields = this._colorFieldsEx;
                this._autoNumField = this._autoNumFieldEx;
                this._autoNumStart = this._autoNumStartEx;
                this._column2Field = this._column2FieldEx;

                this._defSort = this._defSortEx;
                this._defLabelTemplate = this._defLabelTemplateEx;
                this._formTitle = this._formTitleEx;
                this._defaultColumnWidth = this._defaultColumnWidthEx;
                this._defaultColumnWidth2 = this._defaultColumnWidth2Ex;

                this._filterFields = this._filterFieldsEx;

                this._parentTable = this._parentTableEx;
                this._parentKeyFld = this._parentKeyFldEx;
                this._parentNavFld = this._parentNavFldEx;
                this._childTables = this._childTablesEx;
                this._optionBtns = this._optionBtnsEx;
                this._optionSheetBtns = this._optionSheetBtnsEx;
                this._newItemOptions = this._newItemOptionsEx;

                this._storageFolderSetting = this._storageFolderSettingEx;
                this._storageField = this._storageFieldEx;
                this._typeAheadFields = this._typeAheadFieldsEx;

                // Create the empty table from the field design
                if (this._newTbl == null)
                {
                    this._newTbl = mData.CreateEmptyTable(ref this._fldNames, ref this._fldTypes, this._tableName, false);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Returns the shared current connection string from mData, not a connection of this
        /// table's own.
        /// </summary>
        internal override string ActiveConnection()
        {
            return mData.CurrentConnectionString;
        }

        /// <summary>
        /// Does nothing; the empty try block catches nothing.
        /// </summary>
        internal override void CloseTableObject()
        {
            try
            {
            }
            catch (Exception)
            {
                //hide the error
            }
        }

        /// <summary>
        /// Walks the control list by index and fills the combo lists that need special handling.
        /// Contacts_ID is refreshed from its own table, and Product_Status and Unit_of_Measure get
        /// built-in defaults. All the other fields go to FillListBoxes. Errors are logged and the
        /// lists are released in finally.
        /// </summary>
        internal override void FillLists(ref ctrlFlds cFlds)
        {
            ArrayList dbList = new ArrayList();
            ArrayList fldList = new ArrayList();
            // fList is read at each index of cList, so _fldControls must have no more entries than
            // _fldNames.
            string[] fList = this._fldNames.Split('|');
            string[] cList = this._fldControls.Split('|');

            try
            {
                // Lists come only from records that are active and not marked for deletion.
                string criteria = "IsDeleted = 'No' AND IsActive = 'Yes'";
                string thisFld = "";
                bool isEdit = true;
                bool isRemove = true;

                for (int i = 0; i <= cList.GetUpperBound(0); i++)
                {
                    thisFld = fList[i];
                    isEdit = true;
                    isRemove = true;

                    // Refresh the lists of fields with a refresh control
                    if (cList[i] == "cbo-refresh" || cList[i] == "cbo-refresh-")
                    {                        
                        // The refresh fills the Contacts_ID combo itself. thisFld keeps its name,
                        // so the field is still added to fldList and left out of FillListBoxes.
                        RunToolsOption(thisFld, "", "", gData.ctrlActionComboRefresh, "");
                    }
                    else if (thisFld == "Product_Status")
                    {
                        // Values already stored come first, and any missing defaults are appended
                        // in the order shown. Stored "In Stock" and "Backordered" give In Stock,
                        // Backordered, Out of Stock, Discontinued. ArrayList.Contains compares
                        // exactly, so "in stock" would not block the default "In Stock".
                        dbList = this.ReadFieldList(thisFld, criteria);
                        // A null result skips the defaults, and the combo is not filled further
                        // down.
                        if(dbList != null)
                        {
                            string[] optList = "In Stock|Out of Stock|Discontinued".Split('|');
                            foreach (string opt in optList)
                            {
                                if (dbList.Contains(opt) == false)
                                {
                                    dbList.Add(opt);
                                }
                            }
                        }
                    }
                    else if (thisFld == "Unit_of_Measure")
                    {
                        // Uses the same merge as Product_Status: stored units first, then any of
                        // Each, Inch, Foot, Yard and Package not already present.
                        dbList = this.ReadFieldList(thisFld, criteria);
                        if (dbList != null)
                        {
                            string[] optList = "Each|Inch|Foot|Yard|Package".Split('|');
                            foreach (string opt in optList)
                            {
                                if (dbList.Contains(opt) == false)
                                {
                                    dbList.Add(opt);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Clearing the name keeps the field off the filled list, so FillListBoxes
                        // fills it by its control (Product_Category from the table, Item_No 1 to 100).
                        thisFld = "";
                    }

                    // Does this item need to be added to the list of fields
                    if (thisFld.Length > 0)
                    {
                        fldList.Add(thisFld);
                        // An empty dbList only records the field name. dbList is cleared after
                        // each fill so the next field starts empty.
                        if(dbList != null && dbList.Count > 0)
                        {
                            cFlds.FillComboListBox(dbList, thisFld, isEdit, isRemove);
                            dbList.Clear();
                        }
                    }                   
                }
                // fldList names the fields already handled. Of all the fields, this list can only
                // include Product_Status, Unit_of_Measure and Contacts_ID.
                this.FillListBoxes(ref cFlds, ref fldList);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                if (dbList != null)
                {
                    dbList.Clear();
                    dbList = null;
                }
                if (fldList != null)
                {
                    fldList.Clear();
                    fldList = null;
                }
                fList = null;
                cList = null;
            }
        }

        /// <summary>
        /// Dispatches first on buttonText: "help" shows field help and "Refresh Inventory Counts"
        /// saves the form. Any other text dispatches on ctrlAction. Exceptions are swallowed here
        /// and not logged.
        /// </summary>
        internal override bool RunToolsOption(string fieldName, string buttonText = "", string fieldValue = "", int ctrlAction = -1, string currentKeyID = "")
        {
            bool funcSuccess = false;

            try
            {
                // Equals is case-sensitive, so only the exact lowercase "help" reaches the help
                // text.
                if (buttonText.Equals("help"))
                {
                    string helpMsg = "";
                    string helpTitle = "About This Option";

                    // UPC / Bar Code
                    if (fieldName == "UPC_Code")
                    {
                        helpMsg = "You can add a UPC or bar code by clicking in the 'Bar Code (UPC)' field, then scanning the product bar code using any type of code scanner.  The text value of the code will be transferred into this field.";
                        helpTitle = "Adding A UPC/Bar Code";
                    }

                    // Fields with no help text set show no message box.
                    if (helpMsg.Length > 0)
                    {
                        helpMsg = gText.CleanupKeyWords(helpMsg);
                        MessageBox.Show(helpMsg, helpTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (buttonText.Equals("Refresh Inventory Counts"))
                {
                    // Save the form to rerun the calculations
                    this.SaveFormChanges(false, false, false);
                }
                else
                {
                    switch (ctrlAction)
                    {
                        // These actions need nothing for this table.
                        case gData.ctrlActionRefreshData:
                        case gData.ctrlActionCalculate:
                        case gData.ctrlActionUpdate:
                        case gData.ctrlActionShowInstructions:
                        case gData.ctrlActionShowVideo:
                            break;

                        // Search For Linked Navigators                        
                        case gData.ctrlActionShowItem:
                            string tableName = "";
                            string keyFld = "";
                            string fldValue = "";

                            // _parentNavFld is empty for this table, so only an empty fieldName
                            // would take this branch.
                            if (fieldName == this._parentNavFld)
                            {
                                tableName = this._parentTable;
                                keyFld = this._parentKeyFld;
                            }
                            else if (fieldName == "Contacts_ID")
                            {
                                tableName = gApp._tblContacts;
                                keyFld = "Contacts_KeyID";
                            }
                            else
                            {
                                break; // unknown call
                            }

                            // Get the foreign key value
                            if (fieldValue.Length > 0)
                            {
                                fldValue = gBase.ReadKeyByNavigatorValue(tableName, fieldName, fieldValue);
                            }

                            // Set the control value or clear it
                            this._cFlds.SetFieldValue(fldValue, keyFld, "");
                            break;

                        // Refresh ComboLists
                        case gData.ctrlActionComboRefresh:
                            string cFilter = mData.FILTER_ACTIVE;
                            ArrayList dbList = null;

                            // Contacts_ID lists come from the contacts table, filtered by
                            // mData.FILTER_ACTIVE. Unknown fields leave the combo unchanged.
                            if (fieldName == this._parentNavFld)
                            {
                                dbList = gBase.ReadFieldList(this._parentTable, fieldName, cFilter);
                            }
                            else if (fieldName == "Contacts_ID")
                            {                                
                                dbList = gBase.ReadFieldList(gApp._tblContacts, fieldName, cFilter);
                            }
                            else
                            {
                                break; // unknown call
                            }
                            this._cFlds.FillComboListBox(dbList, fieldName, true, true);
                            dbList.Clear();

                            break;

                        // Add a new record
                        case gData.ctrlActionAdd:
                            string tbl = "";
                            string kFld = "";
                            // An empty Contacts_ID value means a new contact is being created.
                            // Otherwise the current Contacts_KeyID is passed in so the existing
                            // contact is edited.
                            bool isNewRecord = (fieldValue.Length == 0);
                            string fldKey = "";

                            if (fieldName == "Contacts_ID")
                            {
                                tbl = gApp._tblContacts;
                                kFld = "Contacts_KeyID";

                                // Get the current value
                                if (isNewRecord == false)
                                {
                                    fldKey = this._cFlds.GetFieldValue(kFld);
                                }

                                // Edit the selected record                                
                                string tableKey = gBase.AddEditRecord(ref fldKey, isNewRecord, false, false, tbl);
                                // An empty return changes nothing on the form. Otherwise the
                                // returned value goes into Contacts_ID. For a new record it is
                                // then used as a navigator value to look up the key for
                                // Contacts_KeyID.
                                if (tableKey.Length > 0)
                                {
                                    // Update Interface With New Key Id Value
                                    this._cFlds.SetFieldValue(tableKey, fieldName, "");
                                    // Update the form for the new key value
                                    if (isNewRecord)
                                    {
                                        fldKey = gBase.ReadKeyByNavigatorValue(tbl, fieldName, tableKey);
                                        this._cFlds.SetFieldValue(fldKey, kFld, "");
                                    }
                                }
                            }
                            else
                            {
                                break; // unknown call
                            }
                            break;

                        // Validate UPC Value
                        case gData.ctrlActionValidateGS1:
                            // Builds a one-row table holding only the current Product_Name and
                            // UPC_Code and passes it to the "UPC Code" system report. An empty
                            // code only shows a prompt.
                            if (fieldName == "UPC_Code")
                            {
                                // Load Product Data
                                string contentName = this._cFlds.GetFieldValue("Product_Name");
                                string contentCode = this._cFlds.GetFieldValue("UPC_Code");

                                if (contentCode.Length > 0)
                                {
                                    string ptrFields = "Product_Name|UPC_Code";
                                    string ptrTypes = "VARCHAR|VARCHAR";
                                    DataTable ptrTbl = mData.CreateEmptyTable(ref ptrFields, ref ptrTypes, this._tableName, false);

                                    if (ptrTbl != null)
                                    {
                                        DataRow newRow = ptrTbl.NewRow();
                                        newRow["Product_Name"] = contentName;
                                        newRow["UPC_Code"] = contentCode;
                                        ptrTbl.Rows.Add(newRow);
                                        gBase.RunSystemReport(ref ptrTbl, "UPC Code", "", true, false);
                                        newRow = null;
                                        ptrTbl = null;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Please enter the UPC/Bar Code.", "No Code", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            break;

                        // Show the Color Dialog
                        case (gData.ctrlActionShowColor):
                            gBase.ShowColorDialog(this._cFlds, fieldName, fieldValue);
                            break;
                    }
                }
            }
            catch (Exception)
            {
                funcSuccess = false;
            }
            return funcSuccess;
        }

        /// <summary>
        /// Passes the row with the full set of per-field design strings to gBase.ValidateInput,
        /// which does the actual checks. Any exception is logged and reported as a failed
        /// validation.
        /// </summary>
        internal override bool ValidateDataRow(ref DataRow dRow, bool isNewRecord, bool promptUser)
        {
            bool funcSuccess = false;

            try
            {
                funcSuccess = gBase.ValidateInput(ref dRow, this._fldNames, this._fldTypes, this._fldLabels,
                              this._fldFormats, this._fldLengths, this._fldRequired,
                              this._fldCalcs, this._fldControls, isNewRecord, promptUser);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                funcSuccess = false;
            }
            return funcSuccess;
        }

        // Extra Methods
        internal DataRow DefaultReceiptProductRow()
        {
            // Reads the active, non-deleted product marked as the receipt template. Returns null
            // if the read throws; the value for no match comes from ReadDataRowByFilter.
            DataRow fRow = null;
            string cFilter = "Is_Default_Receipt_Entry = 'Yes' AND IsActive = 'Yes' AND IsDeleted = 'No'";
            try
            {
                fRow = this.ReadDataRowByFilter(cFilter, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                fRow = null;
            }
            return fRow;
        }
    }
}
