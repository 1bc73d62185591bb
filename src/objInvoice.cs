using System;
using Microsoft.VisualBasic;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	internal class objInvoice : objTbl
	{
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
		private string _filterFieldsEx;
		private string _typeAheadFieldsEx;
		private string _storageFolderSettingEx;
		private string _storageFieldEx;
		private string _parentTableEx;
		private string _parentKeyFldEx;
		private string _parentNavFldEx;
		private string _childTablesEx;
		private string _optionBtnsEx;
		private string _optionBtnsPlus;
		private string _optionSheetBtnsEx;
		private string _newItemOptionsEx;

		public objInvoice()
		{

			_tableNameEx = "Invoices";
			// Each field-definition string is pipe-delimited and read by position, so every one of
			// them must keep the same number of entries in the same order as this list of names.
			_fldNamesEx = @"KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Contacts_ID|Contacts_KeyID|Work_Location|Contact_Name|Sales_Person|PO_Number|Reference_No|Invoice_Date|Finance_Terms|Invoice_Year|Invoice_Month|Invoice_Description|Comments_Billing|Comments_Internal|Phone_1|FAX_Number|Mailing_Address|Billing_History|Invoice_Type|Invoice_SubTotal|Sales_Tax_No|Sales_Tax_Rate_1|Sales_Tax_Rate_2|Sales_Tax_1|Sales_Tax_2|Sales_Tax|Discount_Rate_1|Discount_Rate_2|Discount_1_Description|Discount_2_Description|Discount_Override|Discount_1|Discount_2|Total_Amount|Total_Received|Balance_Due|Invoice_Status|Invoice_Lkup|Invoice_Date_Txt|Invoices_ID";
			// A blank label follows a combined label such as "PO No. / Ref. No.", which covers
			// both fields.
			_fldLabelsEx = @"System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Billing Address|Customers Key|Work Location/Site|Contact Name / Sales Person||PO No. / Ref. No.||Invoice Date / Term||Invoice Year|Invoice Month|Invoice Description|Billing /Internal Comments||Phone / FAX||Mail To / Billing History||Type|SUBTOTAL|Sales Tax ID|Sales Tax Rate (1)|Sales Tax Rate (2)|Sales Tax (1)|Sales Tax (2)|Sales Tax|Disc Rate (1 / 2)||Disc Desc (1)|Disc Desc (2)|Override Discount Calculation|Discount (1 / 2)||TOTAL|Total Received|BALANCE DUE|Status|Invoice Lookup|Invoice Date Text|Invoices ID";
			_fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|DATETIME|VARCHAR|VARCHAR|VARCHAR|VARCHAR|TEXT|TEXT|VARCHAR|VARCHAR|VARCHAR|TEXT|VARCHAR|NUMERIC|VARCHAR|NUMERIC|NUMERIC|NUMERIC|NUMERIC|NUMERIC|NUMERIC|NUMERIC|VARCHAR|VARCHAR|VARCHAR|NUMERIC|NUMERIC|NUMERIC|NUMERIC|NUMERIC|VARCHAR|VARCHAR|VARCHAR|VARCHAR";
			_fldLengthsEx = "100|4|4|4|50|0|255|50|50|50|100|30|20|0|100|10|20|100|0|0|30|30|255|0|30|0|30|0|0|0|0|0|0|0|50|50|4|0|0|0|0|0|30|255|20|255";
			_fldFormatsEx = "sys|sys|sys|sys|sys|sys||||||||d|||||||phone|phone||||n2||n6|n6|n2|n2|n2|n6|n6||||n2|n2|c2|c2|c2||||";
			_fldRequiredEx = "||||||x|||||||||||x|||||||x|||||||||||||||||||||";
			_fldVisibleEx = "|x|x||||x||x|x|x|x|x|x|x|g|g|x|x|x|x|x|x|x|x|x|x|g|g|g|g|x|x|x|x|x|x|x|x|x|x|x|x|||";
			// Formulas name other fields in [brackets] and run top to bottom. Discount_1 is
			// Invoice_SubTotal * Discount_Rate_1 unless Discount_Override is Yes; for example 1000
			// * 0.05 = 50. Total_Amount is SubTotal + Sales_Tax - Discount_1 - Discount_2, so 1000
			// + 80 - 50 - 0 = 1030.
			_fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM||||||||@TODAY||@YEAR([Invoice_Date])|@MONTHTEXT([Invoice_Date])||||||||@DEFAULT(Invoice)|SELECT SUM(Item_Price_Total) AS Result FROM Invoice_Items WHERE Invoices_KeyID = '[KeyID]' AND IsDeleted = 'No'||||SELECT SUM(Sales_Tax_1) AS Result FROM Invoice_Items WHERE Invoices_KeyID = '[KeyID]' AND IsDeleted = 'No'|SELECT SUM(Sales_Tax_2) AS Result FROM Invoice_Items WHERE Invoices_KeyID = '[KeyID]' AND IsDeleted = 'No'|@NUMBER2([Sales_Tax_1] + [Sales_Tax_2])||||||@IF([Discount_Override] = Yes ! @NUMBER([Discount_1]) ! @NUMBER2([Invoice_SubTotal] * [Discount_Rate_1]))|@IF([Discount_Override] = Yes ! @NUMBER([Discount_2]) ! @NUMBER2([Invoice_SubTotal] * [Discount_Rate_2]))|@NUMBER([Invoice_SubTotal] + [Sales_Tax]; - [Discount_1]; - [Discount_2])|SELECT SUM(Amount_Received) AS Result FROM Invoice_Items WHERE Invoices_KeyID = '[KeyID]' AND IsDeleted = 'No'|@IF([Invoice_Type] <> Estimate ! @NUMBER([Total_Amount] - [Total_Received]) ! @NUMBER(0))|@IF([Total_Amount] <>  0 & [Balance_Due] = 0 ! Complete ! [Invoice_Status])|@TEXT([Reference_No] - [Invoice_Date]  / Total = [Total_Amount]; Balance = [Balance_Due])|@TEXT([Invoice_Date])|@LEFTDASH([Contacts_ID])###@VAR1:  [Invoice_Type] No. [Reference_No] - [Invoice_Date_Txt]";
			_fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt|cbo-refresh|txt|txt|txt|cbo-add|txt|txt|txt|cbo-add|txt-ro|txt-ro|txt|txt-m|txt-m|txt|txt|txt-mm|txt-mm|cbo-add|txt-ro|txt|txt|txt|txt|txt|txt-ro|txt|txt|txt|txt|chktxt|txt|txt|txt-ro|txt|txt-ro|cbo-add-clr|txt|txt|txt";
			_fldButtonsEx = "|||||||||||||||||||||||||||||||||||||||||||||";
			_fldWidthsEx = "1|1|1|1|1|0.5|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|0.5|0.5|0.5|0.5|0.5|0.5|0.5|0.5|0.5|0.5|0.5|0.5|1|0.5|0.5|0.5|0.5|0.5|0.5|0.5|0.5|0.5";
			_fldGroupsEx = "|1+||||||||1+||1+||1+|||||1+||1+||1+||||||||||1+|||||1+||||||||";
			_fldSectionsEx = "|||||||||||||||||||||||||||||||||||||||||||||";
			_navigatorFldEx = _tableNameEx + "_ID";
			_copyFieldEx = _tableNameEx + "_ID";
			_dupCheckFldEx = _tableNameEx + "_ID";
            _colorFldEx = "Invoice_Status";
			_colorFieldsEx = "Invoice_Status|Invoice_Type|Invoice_Year";
			_autoNumFieldEx = "Reference_No";
			// Reference_No numbering starts at this value when no higher number is found.
			_autoNumStartEx = 100000;
			_column2FieldEx = "Invoice_Type";
			_defSortEx = "Contacts_ID ASC, Invoice_Date ASC";
			_defLabelTemplateEx = "[Contacts_ID]|Terms: [Finance_Terms]|Balance Due: [Balance_Due]";
			_formTitleEx = "Invoices & Estimates";
			_defaultColumnWidthEx = 390;
			_filterFieldsEx = "IsActive|Invoice_Type|Contacts_ID|Invoice_Date|Invoice_Status|Invoice_Year|Invoice_Month|Sales_Person|Balance_Due";
			_typeAheadFieldsEx = "";
			_storageFolderSettingEx = "";
            _storageFieldEx = "";
            _parentTableEx = "";
			_parentKeyFldEx = "Invoices_KeyID";
			_parentNavFldEx = "Invoices_ID";
			_childTablesEx = "Invoice_Items";

			// The "+" suffix and "-" separator entries are menu markup. The Update button's text
			// is built from the navigator field, so it must stay identical to the comparison in
			// RunToolsOption.
			_optionBtnsEx = @"Sticky Notes//|New Invoice - Same Customer+|Update Billing History+|Quick Entry Receipts+|Recalculate+|-|Update " + _navigatorFldEx + " Names+";
			_optionBtnsPlus = "|-|Online Sales, All+|Online Sales, Unlicensed+";
			_optionSheetBtnsEx = "All Invoice Items";
			_newItemOptionsEx = "";

		}

		//BASIC FUNCTIONS
		internal override void InitializeDesign()
		{
			//The design class determines how each of the objects and their fields
			//will appear to the user. The design is initialized in this class.

			try
			{
				//GENERAL
				//Identifies the main table used in this object.
				_tableName = _tableNameEx;
				//A series of strings that describe each of the fields in the table.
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

                //TABLE ATTRIBUTES
                //the ID field for the table - all tables have one
                _navigatorFld = _navigatorFldEx;
				//the record key that can be copied to create a new record
				_copyField = _copyFieldEx;
				//a field to check for duplication if a user enters a new record
                _dupCheckFld = _dupCheckFldEx;
                //various built-in colors that can be applied depending on value of this field (example: 1 - 31)
                _colorFld = _colorFldEx;

                //DATA CONFIGURATION
                //An autoNumber (Integers only) that can be set before adding/editing an item. 
                _colorFields = _colorFieldsEx;
				_autoNumField = _autoNumFieldEx;
				_autoNumStart = _autoNumStartEx;
				//Typically Type,Status,Year, etc. Max 3 columns. or "".
				_column2Field = _column2FieldEx;
                //SQL Sort syntax without the word ORDER, example: "FileName DESC, FileDate ASC" or "".
                _defSort = _defSortEx;
                //Builds display labels. Start with [Field], followed by any number of [Field] or other characters. No quotes. @LEFTDASH
                _defLabelTemplate = _defLabelTemplateEx;

                //NEW UNIVERSAL PROPERTIES
                _formTitle = _formTitleEx;
                _defaultColumnWidth = _defaultColumnWidthEx;
                _filterFields = _filterFieldsEx;
                //identify the parent table - no special ending required
                _parentTable = _parentTableEx;
                //identify the fieldname of the child table that will match the parent tables "_keyFld"
                _parentKeyFld = _parentKeyFldEx;
                //identify the field name of the child table that will populate with the updated parent table navigator value
                _parentNavFld = _parentNavFldEx;
                //identify the child table names requiring special updating besides the normal child sheet tables - just ending is required
                _childTables = _childTablesEx; 

                //TOOLS SELECTION
                if (gApp._tblOnlineSales.Length > 0)
				{
					_optionBtns = _optionBtnsEx + _optionBtnsPlus;
				}
				else
				{
					_optionBtns = _optionBtnsEx;
				}
				_optionSheetBtns = _optionSheetBtnsEx;
				_newItemOptions = _newItemOptionsEx;
                
                //IMAGE STORAGE CONFIGURATION
                _storageFolderSetting = _storageFolderSettingEx;
				_storageField = _storageFieldEx;

                //OPTIONAL TYPE AHEAD properties
                _typeAheadFields = _typeAheadFieldsEx;

                //INITIALIZE A NEW EMPTY TABLE USED FOR INTERIM FILTERING
                //always passes false for temporary table stored in memory
                if (_newTbl == null)
				{
					// The filtering table is built once and reused on later InitializeDesign
					// calls.
					_newTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName, false);
				}


			}
			catch (Exception ex)
			{
				//Log exception
                gLogs.WriteToLog(ref ex, true, "");
			}
		}

        internal override string ActiveConnection()
        {
            //Ticket #1136, object needs to be able to refresh connection parameters.
            return mData.CurrentConnectionString;
        }

        internal override void CloseTableObject()
        {
            //destroy this object instance
            try
            {
            }
            catch (Exception)
            {
            }
        }


		//FUNCTIONAL METHODS
		internal override void FillLists(ref ctrlFlds cFlds)
		{
			ArrayList List = new ArrayList();
			ArrayList utilizedBoxes = new ArrayList();
            string[] fNames = _fldNames.Split(new char[] { '|' });
            string[] fControls = _fldControls.Split(new char[] { '|' });

			try
			{
				string sharedFilter = "";
				string fieldName = "";
				bool isCombo = true;
				bool isEditable = true;

				//Adding acive filter. Ticket #1805.
                sharedFilter = "IsDeleted = 'No' AND IsActive = 'Yes'";

				//identify which controls are combo boxes and fill their lists
				for (int nCtl = 0; nCtl <= fControls.GetUpperBound(0); nCtl++)
				{
					fieldName = fNames[nCtl];
					isCombo = true;
					isEditable = true;

					// Refresh-style combos are refilled through RunToolsOption action 300, which
					// reloads the active Contacts_ID list.
					if (fControls[nCtl] == "cbo-refresh" | fControls[nCtl] == "cbo-refresh-")
					{
						RunToolsOption(fieldName, "", "", 300, "");
					}
					else if (fieldName == "Invoice_Type")
					{
						// Values already stored in the field come first, then the fixed choices
						// are appended without duplicates.
						List = ReadFieldList(fieldName, sharedFilter, "");
                        if (List != null)
                        {
                            foreach (var lstName in "Invoice|Estimate|Contract|Trade|Bad Debt|Template".Split(new char[] { '|' }))
                            {
                                if (!List.Contains(lstName))
                                {
                                    List.Add(lstName);
                                }
                            }
                        }
                    }
					else if (fieldName == "Invoice_Status")
					{
						List = ReadFieldList(fieldName, sharedFilter, "");
                        if (List != null)
                        {
                            foreach (var lstName in "Open|Complete|On Hold|Cancelled|Trade|Bad Debt|Template".Split(new char[] { '|' }))
                            {
                                if (!List.Contains(lstName))
                                {
                                    List.Add(lstName);
                                }
                            }
                        }
                    }
                    else
					{
						// An empty field name marks this control as having no list, so it is not
						// added to utilizedBoxes.
						fieldName = "";
					}

					//fill control if list was created
					if (fieldName.Length > 0)
					{
						utilizedBoxes.Add(fieldName);
						if (List != null)
						{
							if (List.Count > 0)
							{
								cFlds.FillComboListBox(List, fieldName, isCombo, isEditable);
								// The list is cleared after filling so the next combo does not
								// receive these entries.
								List.Clear();
							}
						}
					}

				}

				//pass booleans to identify which controls are listboxes
				FillListBoxes(ref cFlds, ref utilizedBoxes);
			}
			catch (Exception ex)
			{
				//Log exception
                gLogs.WriteToLog(ref ex, true, "");
			}
			finally
			{
				if (List != null) { List.Clear(); List = null; }
				if (utilizedBoxes != null) { utilizedBoxes.Clear(); utilizedBoxes = null; }
                fNames = null;
                fControls = null;
            }
		}

		internal override void ParentChildRecordSaved(string childTableName, string parentKeyID )
		{
			//this method could be used to enable a child worksheet to affect/update a parent ctrlFlds
			//for example, a invoice workcard entry would force a recalculation of that invoice

			try
			{
				// Subtotal, taxes and received amounts are sums over Invoice_Items, so any saved
				// item changes the parent totals.
				if (childTableName == "Invoice_Items")
				{
					// Quick Entry Receipts saves items for invoices other than the one on screen;
					// such an invoice is recalculated and saved from its own row.
					if (parentKeyID.Length > 0 && (_cFlds == null || parentKeyID != _cFlds.GetFieldValue(_keyFld)))
					{
						DataRow dRow = ReadDataRow(parentKeyID, "", "", false);
						if (dRow != null)
						{
							RecalculateDataRow(ref dRow);
							gData.SaveDataRow(ref dRow, _connString, _tableName, _fldNames, _fldTypes, false, false);
						}
					}
					RecalculateRecord(true);
				}
			}
			catch (Exception ex)
			{
				//Log exception
                gLogs.WriteToLog(ref ex, true, "");
			}
		}

		internal override bool RunToolsOption(string fieldName, string buttonText, string fieldValue, int ctrlAction, string currentKeyID)
		{
			bool result = false;

			try
			{
                //shared object
                if (buttonText == "Sticky Notes")
                {
                    //check for valid key
                    string clrKeyVal = _cFlds.GetFieldValue("Contacts_KeyID");
                    // Sticky notes are keyed by the customer key, so nothing opens until a
                    // customer is chosen.
                    if (clrKeyVal.Length > 0)
                    {
                        //when called by itself these 2 are the same, but its a design preference
                        Form fp = _fPage;
                        gBase.ShowSystemNote(ref fp, clrKeyVal, _tableNameEx, true, true);
                        _fPage = (fPage)fp;
                    }
                }
                else if (buttonText == "Update " + _navigatorFldEx + " Names")
                {
                    //update all navigator fields
                    ChildTablesUpdateParentID(true);
                }
                else
                {
                    switch (buttonText)
                    {
                        //working within worksheet
                        case "Recalculate":

                            RecalculateRecord(true);

                            break;
                        case "All Invoice Items":
							OpenChildWorksheet(gApp._tblInvoiceItems, "");
							break;
                        case "Update Billing History":

                            //custom prompt
                            UpdateBillingHistory();

                            break;

                        case "Refresh Balance":

                            //recalculate
                            RecalculateRecord(true);

                            break;
                        case "Quick Entry Receipts":

                            //open receipt tool - passing the [fieldvalue] as a default filter
                            string thisRecordKey = _cFlds.GetFieldValue(_keyFld);
                            bool balancesDue = false;

                            // Only true invoices with an outstanding balance qualify; estimates,
                            // templates and inactive or deleted records are excluded.
                            string filter = "Balance_Due <> 0 AND Invoice_Type = 'Invoice' AND IsDeleted = 'No' AND IsActive = 'Yes'";
                            DataTable dataTbl = ReadTableData(false, 0, filter, _defSort);

                            if (dataTbl != null)
                            {
                                if (dataTbl.Rows.Count > 0)
                                {
                                    balancesDue = true;

                                    string tb = gApp._tblInvoiceItems;
                                    bool wasFound = false;
                                    objInvoiceItms om = (objInvoiceItms)gBase.ReferenceToTableObject(ref wasFound, tb);
                                    if (om != null)
                                    {
                                        // The receipt tool receives every open invoice. The child
                                        // sheet is reloaded only when receipts were actually
                                        // recorded.
                                        bool hasChanges = om.AddReceipts(ref dataTbl, thisRecordKey);
                                        if (hasChanges)
                                        {
                                            LoadChildSheetData(thisRecordKey, false);
                                        }

                                        //If We Opened The Object, Then We Should Close Out The Object.
                                        //Configuration That Has Been Saved To The Object Will Remain Active.
                                        if (wasFound == false) { gBase.CloseAppObject(tb); }
                                    }
                                }

                                dataTbl = null;
                            }

                            // The no-balances message also appears when the read returns no table
                            // at all.
                            if (balancesDue == false)
                            {
                                string msg = "There are no unpaid balances at this time.";
               
                                MessageBox.Show(msg, "No Balances Due", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }


                            break;
                        case "New Invoice - Same Customer":

                            //load the new record form definition based on the match of this tables field records
                            CreateSameCustomerInvoice();

                            break;

                        case "Online Sales, All":
                        case "Online Sales, Unlicensed":

                            //Online Sales Box Config ID ticket 1333
                            string salesFilter = "";
                            if (buttonText.Contains("Unlicensed"))
                            {
                                //show unlicensed
                                salesFilter = "Is_Key_Sent = 'No'";
                            }
                            gBase.OpenNextPage(gApp._tblOnlineSales, "", false, salesFilter);

                            break;
                        //end of objItem specific code
                        //
                        //everything after this should be identical for all worksheets.
                        //

                        default:

                            // These actions need no invoice-specific handling here.
                            switch (ctrlAction)
                            {
                                case 500:
                                case 600:
                                case 700:
                                case 900:
                                case 910:
                                    break;

                                case 100:

                                    //Evaluate Specific Cases - previously we used a bunch of "or" statements.
                                    switch (fieldName)
                                    {
                                        // These fields feed the discount and tax formulas, so
                                        // editing them triggers a recalculation without saving.
                                        case "Sales_Tax_Rate_1":
                                        case "Sales_Tax_Rate_2":
                                        case "Discount_Rate_1":
                                        case "Discount_Rate_2":
                                        case "Discount_1":
                                        case "Discount_2":

                                            //recalculate record
                                            RecalculateRecord(false);
                                            break;
                                        default:
                                            break;
                                    }

                                    break;

                                case 200:

                                    //type ahead 2 (alternate button)
                                    if (fieldName == "Contacts_ID")
                                    {

                                        //passing the key to the tableGUI workcard should set the record
                                        //note that in billing Contacts_ID is a combo box, not a type ahead
                                        if (fieldValue.Length > 0)
                                        {
                                            // The customer row is looked up by its navigator value
                                            // and then copied into the invoice fields.
                                            DataRow aDr = gBase.ReadDataRow(gApp._tblContacts, "", fieldValue, "");

                                            if (aDr != null)
                                            {
                                                //Set the Table Keys
                                                _cFlds.SetFieldValue(aDr[_keyFld].ToString(), "Contacts_KeyID", "");

                                                //Set the Standard Fields
                                                string aAdrs = aDr["Alternate_Billing_Address"].ToString();
                                                // An alternate billing address takes precedence over
                                                // the customer's full address.
                                                if (aAdrs.Length == 0)
                                                {
                                                    aAdrs = aDr["Full_Address"].ToString();
                                                }

                                                _cFlds.SetFieldValue(aAdrs, "Mailing_Address", "");
                                                _cFlds.SetFieldValue(aDr["Primary_Contact"].ToString(), "Contact_Name", "");
                                                _cFlds.SetFieldValue(aDr["Finance_Terms"].ToString(), "Finance_Terms", "");
                                                _cFlds.SetFieldValue(aDr["Phone_1"].ToString(), "Phone_1", "");
                                                _cFlds.SetFieldValue(aDr["FAX_Number"].ToString(), "FAX_Number", "");
                                                _cFlds.SetFieldValue(aDr["Sales_Tax_No"].ToString(), "Sales_Tax_No", "");

                                                // A tax-exempt customer gets zero rates no matter
                                                // what rates are stored on the customer.
                                                if (aDr["Sales_Tax_Exempt"].ToString() != "Yes")
                                                {
                                                    _cFlds.SetFieldValue(aDr["Sales_Tax_Rate_1"].ToString(), "Sales_Tax_Rate_1", "n6");
                                                    _cFlds.SetFieldValue(aDr["Sales_Tax_Rate_2"].ToString(), "Sales_Tax_Rate_2", "n6");
                                                }
                                                else
                                                {
                                                    _cFlds.SetFieldValue("0", "Sales_Tax_Rate_1", "n6");
                                                    _cFlds.SetFieldValue("0", "Sales_Tax_Rate_2", "n6");
                                                }

                                                _cFlds.SetFieldValue(aDr["Discount_Rate_1"].ToString(), "Discount_Rate_1", "n6");
                                                _cFlds.SetFieldValue(aDr["Discount_Rate_2"].ToString(), "Discount_Rate_2", "n6");
                                                _cFlds.SetFieldValue(aDr["Commission_Rate_1"].ToString(), "Commission_Rate_1", "n6");
                                                _cFlds.SetFieldValue(aDr["Commission_Rate_2"].ToString(), "Commission_Rate_2", "n6");

                                                aDr = null;
                                            }

                                        }
                                        else
                                        {

                                            //Set the Table Keys - Clear if no data
                                            foreach (var aCtrl in "Contacts_KeyID|Mailing_Address|Contact_Name|Finance_Terms|Phone_1|FAX_Number|Sales_Tax_No".Split(new char[] { '|' }))
                                            {
                                                _cFlds.SetFieldValue("", aCtrl, "");
                                            }

                                            _cFlds.SetFieldValue("0", "Sales_Tax_Rate_1", "n6");
                                            _cFlds.SetFieldValue("0", "Sales_Tax_Rate_2", "n6");
                                            _cFlds.SetFieldValue("0", "Discount_Rate_1", "n6");
                                            _cFlds.SetFieldValue("0", "Discount_Rate_2", "n6");
                                            _cFlds.SetFieldValue("0", "Commission_Rate_1", "n6");
                                            _cFlds.SetFieldValue("0", "Commission_Rate_2", "n6");
                                        }
                                    }

                                    break;

                                case 300:


                                    string referenceWhereClause = mData.FILTER_ACTIVE;

                                    //refresh the dropdown items
                                    if (fieldName == "Contacts_ID")
                                    {
                                        ArrayList aList = gBase.ReadFieldList(gApp._tblContacts, fieldName, referenceWhereClause);
                                        _cFlds.FillComboListBox(aList, fieldName, true, true);
                                        aList.Clear();
                                    }


                                    break;

                                case 400:

                                    string adTbl = "";
                                    string fkFld = "";
                                    // An empty field value means a new customer is being added;
                                    // otherwise the current customer is edited.
                                    bool addMode = (fieldValue.Length == 0);
                                    string fkID = "";

                                    //ADD/EDIT requested
                                    if (fieldName == "Contacts_ID")
                                    {
                                        adTbl = gApp._tblContacts;
                                        fkFld = "Contacts_KeyID";

                                        if (addMode == false)
                                        {
                                            fkID = _cFlds.GetFieldValue(fkFld);
                                        }

                                        string fieldValueX = gBase.AddEditRecord(ref fkID, addMode, false, false, adTbl, "", "");

                                        // An empty return from the add/edit dialog leaves the
                                        // combo unchanged.
                                        if (fieldValueX.Length > 0)
                                        {
                                            //Update The Combo
                                            _cFlds.SetFieldValue(fieldValueX, fieldName, "");

                                            if (addMode)
                                            {
                                                fkID = gBase.ReadKeyByNavigatorValue(adTbl, fieldName, fieldValueX, false);
                                                _cFlds.SetFieldValue(fkID, fkFld, "");
                                            }
                                        }
                                    }

                                    break;

                                case 800:
                            
                                    //refresh bck bg colors
                                    gBase.ShowColorDialog(_cFlds, fieldName, fieldValue);

                                    break;

                            }

                            break;

                    }

                }
            }
			catch (Exception)
			{
                result = false;
            }

            return result;
		}

		internal override void UpdateNewDataRow(ref DataRow curRow)
		{
			//could be used to send a message to user (Validation call - updatenewdr)
            //during "new entry" regarding the lack of a value in a key field, etc.

			try
			{
                if (curRow != null)
                {
                    // A configured default for Invoice_Status wins; "Open" is used only when none
                    // is set.
                    string defValue = gBase.DefaultValueByFieldName(ref _defaultValues, _fldNames, "Invoice_Status");
                    if (defValue.Length == 0) {defValue = "Open";}
                    curRow["Invoice_Status"] = defValue;
                }
			}
			catch (Exception ex)
			{
				//Log exception
                gLogs.WriteToLog(ref ex, false, "");
			}
		}

		internal override bool ValidateDataRow(ref DataRow dRow, bool isNewRecord, bool promptUser )
		{
			bool result = false;

			try
			{
				// Validation uses the same parallel field strings, so their entry counts must
				// match.
				result = gBase.ValidateInput(ref dRow, _fldNames, _fldTypes, _fldLabels, _fldFormats, _fldLengths, _fldRequired, _fldCalcs, _fldControls, isNewRecord, promptUser);
			}
			catch (Exception ex)
			{
                //Log exception
                gLogs.WriteToLog(ref ex, true, "");
                result = false;
            }

            return result;
		}


		//DESIGN CLASS SPECIFIC FUNCTIONS & METHODS NOT ALREADY DEFINED
		private void CreateSameCustomerInvoice()
		{
			//KEY FLD
			string contactsKey = _cFlds.GetFieldValue("Contacts_KeyID");
			DataRow curRow = null;

			//control call to tools selection when done
			bool updateNavi = true;

			string newRecordKey = "";
			string newRecordID = "";

			try
			{

				//The Container
				if (_newTbl == null) { return; }

				//New Row
				curRow = _newTbl.NewRow();
				// The new row is detached until added, so clearing _newTbl next does not discard
				// it.
				if (curRow == null) { return; }

				//Clear the New Table
				_newTbl.Rows.Clear();

				//Read the Controls
				ctrlFlds cFlds = _cFlds;
                // The current form values are copied into the row; if the read fails, no record is
                // created.
                bool readok = gBase.ReadDataRowFromFldCtrl(ref cFlds, ref curRow, _fldNames, _fldTypes, _fldFormats, _fldControls, "");
                _cFlds = cFlds;

                if (!readok)
				{
					return;
				}

				//Build a Blank Row for the New Group - May Conflict with validation.
				_origRow = curRow.Table.NewRow();

				//Field Formatting
				string cVal = "";
				if (_autoNumField.Length > 0 )
				{
					cVal = NextAutoNumber("IsDeleted = 'No'");
				}

                //copy the row, autonumber only if it is to be used
                if (gBase.CopyRecord(ref curRow, ref _newTbl, _copyField, _autoNumField, Conversions.ToBoolean(cVal), "1", 0) != 1)
				{
					return;
				}


				//Set Custom Field Values in New Row
				DataRow aRow = _newTbl.Rows[0];
                aRow["Invoice_Date"] = DateTime.Today;
                aRow["Reference_No"] = NextAutoNumber("IsDeleted = 'No'");
                aRow["PO_Number"] = "";
                aRow["Comments_Billing"] = "";
                aRow["Comments_Internal"] = "";
                aRow["Billing_History"] = "";
                aRow["Invoice_SubTotal"] = 0;
                aRow["Total_Amount"] = 0;
                aRow["Total_Received"] = 0;
                aRow["Balance_Due"] = 0;
                aRow["Invoice_Lkup"] = "";
                aRow["Invoices_ID"] = "";
                aRow["Invoice_Status"] = "Open";

                DataRow aDr = _newTbl.Rows[0];
				// A return of 1 means the row was saved; only then are the new key and ID
				// available.
				if (SaveDataRow(ref aDr, true, false, true) == 1)
				{

					//the data saved okay - update the _keyFld field value
					newRecordKey = _newTbl.Rows[0][_keyFld].ToString();
					newRecordID = _newTbl.Rows[0][_navigatorFld].ToString();

					//update the key for the currently loaded datarow
					if (_cNav != null)
					{
						aDr = _newTbl.Rows[0];
						// When the navigator cannot take the new row, the worksheet is refreshed
						// directly further down.
						if (_cNav.UpdateNavigatorWithChange(ref aDr, true, false) == false)
						{
							updateNavi = false;
						}
					}

					//save the record key to be used to refresh this table's worksheet, if any
					_lastRecordKey = newRecordKey;
					_lastRecordID = newRecordID;

					//this is specific to the implementations Ctrl forms
					//saverecord will automatically refresh the worksheet if precursor conditions are met
					if (!updateNavi)
					{
						//this call refreshes the worksheet after changing key to what was just saved
						LoadChildSheetData(newRecordKey, false);
					}

				}
			}
			catch (Exception ex)
			{
                //Log exception
                gLogs.WriteToLog(ref ex, true, "");
            }
			finally
			{
				curRow = null;
			}
		}

		private void UpdateBillingHistory()
		{
			string curHistory = _cFlds.GetFieldValue("Billing_History");
			string invRateType = _cFlds.GetFieldValue("Invoice_Type");
			bool updateAll = false;
			string updateValue = "";

            try
            {
                if (invRateType.Length == 0)
                {
                    invRateType = "Invoice";
                }

                //call billing history dialog
                updateValue = ShowBillingHistoryUpdateDlg(ref updateAll, invRateType);

                //don't update if user cancels entry
                if (updateValue.Length <= 0)
                {
                    return;
                }

                if (updateAll)
                {

                    // "Update all" touches every undeleted record with a non-zero balance.
                    // Estimates always have a zero balance, so they are never included.
                    DataTable invTbl = ReadTableData(false, 0, "Balance_Due <> 0 AND IsDeleted = 'No'", _defSort);
                    if (invTbl != null)
                    {
                        int procRec = 0;
                        string recordCount = invTbl.Rows.Count.ToString();
                        foreach (DataRow aInv in invTbl.Rows)
                        {
                            procRec = procRec + 1;
                            gWait.ShowProgressBar("Updating " + procRec.ToString() + " of " + recordCount + "...");

                            aInv.BeginEdit();

                            string existVal = aInv["Billing_History"].ToString();
                            // New entries go on top. For example, "Reminder sent" over "Paid part"
                            // becomes "Reminder sent\r\nPaid part".
                            aInv["Billing_History"] = (existVal.Length <= 0) ? updateValue : updateValue + "\r\n" + existVal;

                            aInv.EndEdit();
                            // The invoice on screen gets the same line, so the save of the displayed record
                            // below does not write its old history back.
                            if (aInv[_keyFld].ToString() == _cFlds.GetFieldValue(_keyFld)) { _cFlds.SetFieldValue(aInv["Billing_History"].ToString(), "Billing_History", ""); }

                            DataRow invDr = aInv;
                            // Each record is saved on its own as the loop runs, so a failure part
                            // way leaves the earlier records updated.
                            SaveDataRow(ref invDr, false, false, true);
                        }

                        //close progress
                        gWait.ShowProgressBar("");

                        invTbl = null;
                    }

                }
                else
                {
                    if (curHistory.Length > 0)
                    {
                        //append to current history
                        updateValue = updateValue + "\r\n" + curHistory;
                    }

                    _cFlds.SetFieldValue(updateValue, "Billing_History", "");
                }

                //update record
                RecalculateRecord(true);
            }
			catch (Exception ex)
			{
                //Log exception
                gLogs.WriteToLog(ref ex, true, "");
            }
		}

		private string ShowBillingHistoryUpdateDlg(ref bool updateAll, string documentType )
		{
			// Shows custom settings dialog.

			string entryValue = "";
			dlgBillingHistory nForm = new dlgBillingHistory();

			try
			{
				// The dialog returns the entry text and sets updateAll by reference.
				entryValue = nForm.ShowBillingHistoryUpdate(ref updateAll, documentType);
			}
			catch (Exception ex)
			{
				//Log exception
				entryValue = "";
                gLogs.WriteToLog(ref ex, true, "");
			}

			finally
			{
				nForm = null;
			}

			return entryValue;
		}
	}

}
