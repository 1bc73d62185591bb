/*
 * Describes the Invoice_Items table for its objTbl base through pipe-delimited design strings,
 * with one segment per field, and reacts to form events through override hooks. InitializeDesign
 * copies the strings into the base settings. ChangeUIFormat reruns it and then, for receipt rows,
 * switches to a reduced receipt layout. RunToolsOption dispatches numbered control actions to
 * recalculation, lookups and list refreshes. RecalculateItem reads the form into a scratch row,
 * evaluates the formulas and shows the row again. AddReceipts creates receipt items in bulk from a
 * quick-entry dialog. Saved receipts that carry a ledger key go on to gApp.UpdateLedgerItems. Most
 * methods catch errors and log them through gLogs instead of throwing.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace BaseCode6
{
	internal class objInvoiceItms : objTbl
	{
		//	Initialize Object Calls
		private string _tableNameEx = "Invoice_Items";
		/// <summary>
		/// Every other design list below is matched to these names by position, one pipe segment
		/// per field. Adding or moving a field therefore means inserting a segment at the same
		/// index in each list. For example, index 15 is Ledgers_ID: its control segment is
		/// cbo-refresh and its visible segment is g.
		/// </summary>
		private string _fldNamesEx = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Invoices_ID|Item_No|Item_Date|UPC_Code|Products_ID|Products_KeyID|Product_Name|Item_Description|Line_Item_Description|Ledgers_ID|Billing_Comment|Internal_Description|Is_Taxable|Item_Qty|Unit_of_Measure|Item_Price|Item_Price_Total|Sales_Tax_Rate_1|Sales_Tax_Rate_2|Sales_Tax_1|Sales_Tax_2|Total_Sales_Tax|Amount_Received|Transaction_Type|Total_Amount_Item|Contacts_KeyID|Invoices_KeyID|Ledgers_KeyID|Is_Receipt|DupCheck|Invoice_Items_ID";
		/// <summary>
		/// Item_No carries the combined label for the Item No., Date and UPC Code row, so Item_Date
		/// and UPC_Code have empty labels. The constructor and ChangeUIFormat swap this text for
		/// the Trans. No. wording.
		/// </summary>
		private string _fldLabelsEx = "System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Invoice ID|Item No. / Date / UPC Code|||Product|Product Key ID|Product Name|Item Description|Line Item Description|Update Ledger / Account…|Billing Comment|Internal Notes|Taxable?|Quantity|Unit of Measure|Price Per Unit|Total Items|Sales Tax Rate (1)|Sales Tax Rate (2)|S. Tax (1)|S. Tax (2)|Total Sales Tax|Amount Received|Transaction Type|Total Amount|Contacts Key|Invoices Key|Ledgers Key|Is Receipt|DupCheck|Invoice Items ID";
		private string _fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|DATETIME|VARCHAR|VARCHAR|VARCHAR|VARCHAR|TEXT|TEXT|VARCHAR|TEXT|TEXT|VARCHAR|NUMERIC|VARCHAR|NUMERIC|NUMERIC|NUMERIC|NUMERIC|NUMERIC|NUMERIC|NUMERIC|NUMERIC|VARCHAR|NUMERIC|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR";
		private string _fldLengthsEx = "100|4|4|4|50|0|255|10|0|50|255|50|100|0|0|255|0|0|4|0|30|0|0|0|0|0|0|0|0|100|0|50|50|50|4|255|255";
		private string _fldFormatsEx = "sys|sys|sys|sys|sys|sys|nogrid||d||nogrid||nogrid|nogrid|||nogrid|nogrid||n2||n2|n2|n6|n6|n2|n2|n2|n2||n2||||||";
		private string _fldRequiredEx = "||||||x|x|x||x||||||||||x||||||||||||||||";
		private string _fldVisibleEx = "|x|x||||x|x|x|x|x||x|x|g|g|x|x|x|x|x|x|x|x|x|g|g|x|g|g|x||||||";
		/// <summary>
		/// RecalculateItem evaluates these formulas. Take quantity 2, price 10, Is_Taxable Yes,
		/// rate 1 of 0.06 and rate 2 of 0. Item_Price_Total is 20, Sales_Tax_1 is 0.06 × 20 = 1.2,
		/// Sales_Tax_2 is 0 and Total_Sales_Tax is 1.2. The Total_Amount_Item formula then combines
		/// 20 plus 1.2 with Amount_Received. With Is_Taxable No, both taxes are 0. The last two
		/// entries are text templates for DupCheck and Invoice_Items_ID.
		/// </summary>
		private string _fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM|||@TODAY||||||@IF([Product_Name] <> '' ! [Product_Name] - [Item_Description] ! [Item_Description])|||||@DEFAULT(1)|||@NUMBER([Item_Qty] * [Item_Price])|||@IF([Is_Taxable] = Yes ! @NUMBER2([Sales_Tax_Rate_1] * [Item_Price_Total]) ! @NUMBER(0))|@IF([Is_Taxable] = Yes ! @NUMBER2([Sales_Tax_Rate_2] * [Item_Price_Total]) ! @NUMBER(0))|@NUMBER([Sales_Tax_1] + [Sales_Tax_2])|@DEFAULT(0)||@NUMBER([Item_Price_Total] + [Total_Sales_Tax]; - [Amount_Received])||||@DEFAULT(No)|[Product_Name] - [Item_No] - [Item_Date] ([Invoices_KeyID])|[Item_No] - [Item_Date]:  [Item_Qty] [Product_Name] -  ([Item_Price_Total])";
		private string _fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt|cbo-refresh-|cbo-add|txt|txt|cbo-refresh|txt|txt|txt-mm|txt-ro|cbo-refresh|txt-mm|txt-mm|chktxt|txt|cbo-add|txt|txt-ro|txt|txt|txt|txt|txt-ro|txt|cbo-add|txt-ro|txt|txt|txt|txt||";
		/// <summary>
		/// The only button label sits at index 16, the Billing_Comment field. That is the field
		/// AddSalesInfoFromInvoiceItem parses when RunToolsOption receives this button text.
		/// </summary>
		private string _fldButtonsEx = "||||||||||||||||Online Sales||||||||||||||||||||";
		private string _fldWidthsEx = "1|1|1|1|1|0.5|1|1.3|1.3|1.4|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1";
		private string _fldGroupsEx = "|1+||||||2+|||||||||||||||||||||||||||||";
		private string _fldSectionsEx = "||||||||||||||||||||||||||||||||||||";
		private string _navigatorFldEx = "Invoice_Items_ID";
		private string _copyFieldEx = "Invoice_Items_ID";
		private string _dupCheckFldEx = "DupCheck";
		private string _colorFldEx = "IsActive";
		private string _colorFieldsEx = "IsActive|Products_ID";
		private string _autoNumFieldEx = "Item_No";
		private int _autoNumStartEx = 0;
		private string _column2FieldEx = "Is_Taxable";
		private string _defSortEx = "Item_Date ASC, Item_No ASC, Products_ID ASC";
		private string _defLabelTemplateEx = "[Invoice_Items_ID]";
		private string _formTitleEx = "Invoice Details";
		private int _defaultColumnWidthEx = 360;
		private int _defaultColumnWidth2Ex = 160;
		private string _filterFieldsEx = "IsActive|Products_ID";
		private string _typeAheadFieldsEx = "";
		private string _storageFolderSettingEx = "";
		private string _storageFieldEx = "";
		private string _parentTableEx = "Invoices";
		private string _parentKeyFldEx = "Invoices_KeyID";
		private string _parentNavFldEx = "Invoices_ID";
		private string _childTablesEx = "";
		private string _changeFormatFieldEx = "Is_Receipt";
		private string _changeFormatValueEx = "Yes";
		/// <summary>
		/// Same as _fldVisibleEx except that Ledgers_ID at index 15 is empty. InitializeDesign uses
		/// it to hide the ledger field when no ledgers table is configured.
		/// </summary>
		private string _changeFormatVisibleEx = "|x|x||||x|x|x|x|x||x|x|g||x|x|x|x|x|x|x|x|x|g|g|x|g|g|x||||||";
		private string _changeFormatLabelsEx;
		private string _optionBtnsEx = "Recalculate";
		private string _optionSheetBtnsEx = "";
		private string _newItemOptionsEx = "Add Receipt";
		/// <summary>
		/// FillLists appends each of these to the Transaction_Type list when it is not already
		/// among the stored values.
		/// </summary>
		internal string _paymentTypes = "Cash|Check|CC - MasterCard|CC - Visa|CC - American Express|CC - Discover|CC - Other|Debit Card|Charge|Other";
		//	Standard Object Calls
		public objInvoiceItms()
		{
			// Only the Item_No label changes, so the segment count and field alignment stay the
			// same.
			_changeFormatLabelsEx = _fldLabelsEx.Replace("|Item No. / Date / UPC Code|", "|Item No. / Date / Trans. No.|");
		}
		internal override void InitializeDesign()
		{
			try
			{
				// The swap writes _fldVisibleEx itself, so the hidden Ledgers_ID stays in effect
				// for every later InitializeDesign call on this object.
				if (gApp._tblLedgers.Length == 0)
				{
					_fldVisibleEx = _changeFormatVisibleEx;
					_fldLabels = _changeFormatLabelsEx;
				}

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
				// Replacing |Online Sales| with || keeps the pipe count, so the remaining button
				// segments stay aligned with the field names.
				string s = _fldButtonsEx;
				if (gApp._tblOnlineSales.Length == 0)
				{
					s = s.Replace("|Online Sales|", "||");
				}
				_fldButtons = s;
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
				_defaultColumnWidth2 = _defaultColumnWidth2Ex;
				_filterFields = _filterFieldsEx;
				_parentTable = _parentTableEx;
				_parentKeyFld = _parentKeyFldEx;
				_parentNavFld = _parentNavFldEx;
				_childTables = _childTablesEx;
				_optionBtns = _optionBtnsEx;
				_optionSheetBtns = _optionSheetBtnsEx;
				_newItemOptions = _newItemOptionsEx;
				_storageFolderSetting = _storageFolderSettingEx;
				_storageField = _storageFieldEx;
				_typeAheadFields = _typeAheadFieldsEx;
				// The empty schema table is built only once per object and reused by later design
				// resets.
				if (_newTbl == null)
				{
					_newTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName, false);
				}
			}
			catch (Exception ex)
			{
				// The error is logged, not rethrown, so a failed load leaves whatever settings
				// were assigned before the failure.
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}
		internal override string ActiveConnection()
		{
			return mData.CurrentConnectionString;
		}
		internal override void ChangeUIFormat(ref DataRow dRow, bool isNewRecord)
		{
			string receiptFields = "";
			string receiptFlagField = "Is_Receipt";
			int upperBound;
			int fieldIndex;
			try
			{
				// Resetting the design first means receipt overrides from a previous row
				// (visibility, labels and the column 2 field) do not carry over to a non-receipt
				// row.
				InitializeDesign();
				if (dRow != null)
				{
					string receiptFlag = dRow[receiptFlagField].ToString();
					// A new record is a receipt when the pending new-item choice contains receipt
					// in any case, such as the Add Receipt option in _newItemOptionsEx.
					if (isNewRecord && _newItemSelection.ToLower().Contains("receipt"))
					{
						receiptFlag = "Yes";
						string productFilter = "Is_Default_Receipt_Entry = 'Yes' AND " + mData.FILTER_ACTIVE;
						// Sorting by EditDate descending means that, when several products are
						// flagged as the default receipt entry, the most recently edited one
						// supplies the defaults.
						DataTable receiptProducts = gBase.ReadTableData(gApp._tblProducts, false, 0, productFilter, "EditDate DESC", false, false);
						if (receiptProducts != null)
						{
							if (receiptProducts.Rows.Count > 0)
							{
								dRow["Products_ID"] = receiptProducts.Rows[0]["Products_ID"].ToString();
								dRow["Product_Name"] = receiptProducts.Rows[0]["Product_Name"].ToString();
								dRow["Products_KeyID"] = receiptProducts.Rows[0][mData.FLD_KEYID].ToString();
								dRow["Item_Description"] = receiptProducts.Rows[0]["Product_Description"].ToString();
								dRow["Internal_Description"] = receiptProducts.Rows[0]["Internal_Description"].ToString();
								dRow["Unit_of_Measure"] = receiptProducts.Rows[0]["Unit_of_Measure"].ToString();
								dRow["UPC_Code"] = receiptProducts.Rows[0]["UPC_Code"].ToString();
								dRow["Is_Receipt"] = "Yes";
								dRow["Is_Taxable"] = "No";
								dRow["Item_Qty"] = 1;
								// Amount_Received is prefilled with the parent invoice's
								// Balance_Due only when that value is non-empty and numeric;
								// otherwise the field keeps its default.
								string balanceDue = gBase.ReadFieldValueByKey(gApp._tblInvoices, "Balance_Due", dRow[_parentKeyFld].ToString(), false);
								if (balanceDue.Length > 0 && Versioned.IsNumeric(balanceDue))
								{
									dRow["Amount_Received"] = Conversions.ToDouble(balanceDue);
								}
							}
							receiptProducts = null;
						}
					}
					// In the receipt layout every field is hidden except those named in
					// receiptFields. This is why a receipt shows Amount_Received and
					// Transaction_Type but no price or tax fields.
					if (Operators.CompareString(receiptFlag, "Yes", false) == 0)
					{
						receiptFields = "|IsActive|IsDeleted|Invoices_ID|Item_No|Item_Date|UPC_Code|Products_ID|Product_Name|Item_Description|Internal_Description|Unit_of_Measure|Ledgers_ID|Amount_Received|Transaction_Type|";
						// For receipts this becomes Invoice_Items_Receipt; InitializeDesign does
						// not reset it.
						_altSectionKey = _tableName + "_Receipt";
						_column2Field = "Unit_of_Measure";
						string[] fieldNames = _fldNamesEx.Split(new char[]
						{
							'|'
						});
						string[] visibleFlags = _fldVisibleEx.Split(new char[]
						{
							'|'
						});
						string[] fieldLabels = _fldLabelsEx.Split(new char[]
						{
							'|'
						});
						receiptFields = "|" + receiptFields + "|";
						upperBound = fieldNames.GetUpperBound(0);
						fieldIndex = 0;
						while (fieldIndex <= upperBound)
						{
							visibleFlags[fieldIndex] = "";
							// Matching on |name| with both delimiters stops one name from matching
							// inside another. For example, Products_KeyID is not listed, so it
							// stays hidden even though Products_ID is shown.
							if (receiptFields.Contains("|" + fieldNames[fieldIndex] + "|"))
							{
								visibleFlags[fieldIndex] = "x";
							}
							if (Operators.CompareString(fieldNames[fieldIndex], "Item_No", false) == 0)
							{
								fieldLabels[fieldIndex] = "Item No. / Date / Trans. No.";
							}
							fieldIndex = checked(fieldIndex + 1);
						}
						_fldVisible = string.Join("|", visibleFlags);
						_fldLabels = string.Join("|", fieldLabels);
						fieldNames = null;
						visibleFlags = null;
						fieldLabels = null;
					}
				}
				// The new-item choice is consumed here, so it affects only the first layout change
				// after it is set.
				_newItemSelection = "";
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, false, "");
				ProjectData.ClearProjectError();
			}
		}
		internal override void CloseTableObject()
		{
			// There is nothing to release; the body only resets the Visual Basic project error
			// state.
			int num = 0;
			int num2 = 0;
			try
			{
				ProjectData.ClearProjectError();
				num = -2;
			}
			catch (Exception ex) when (ex != null && num != 0 && num2 == 0)
			{
				ProjectData.SetProjectError(ex);
			}
			if (num2 != 0)
			{
				ProjectData.ClearProjectError();
			}
		}
		internal override void FillLists(ref ctrlFlds cFlds)
		{
			ArrayList listValues = new ArrayList();
			ArrayList filledList = new ArrayList();
			string[] fieldNames = _fldNames.Split(new char[]
			{
				'|'
			});
			string[] fieldControls = _fldControls.Split(new char[]
			{
				'|'
			});
			try
			{
				string filter = "IsDeleted = 'No' AND IsActive = 'Yes'";
				string fieldName = "";
				bool sortList = true;
				bool addEmptyValue = true;
				// The loop runs over the control list and reads fieldNames at the same position,
				// so both lists must have the same segment count.
				int upperBound = fieldControls.GetUpperBound(0);
				int i = 0;
				while (i <= upperBound)
				{
					fieldName = fieldNames[i];
					sortList = true;
					addEmptyValue = true;
					// RunToolsOption's action 300 fills refreshable combos. With the current
					// control string this branch handles Invoices_ID, Products_ID and Ledgers_ID,
					// so the Products_ID and Ledgers_ID cases below apply only if their control
					// type changes.
					if (Operators.CompareString(fieldControls[i], "cbo-refresh", false) == 0 | Operators.CompareString(fieldControls[i], "cbo-refresh-", false) == 0)
					{
						RunToolsOption(fieldName, "", "", 300, "");
					}
					else
					{
						string[] paymentTypes;
						int lastPaymentIndex;
						string paymentType;
						{
							string fieldToMatch = fieldName;
							if (Operators.CompareString(fieldToMatch, "Transaction_Type", false) != 0)
							{
								if (Operators.CompareString(fieldToMatch, "Unit_of_Measure", false) != 0)
								{
									if (Operators.CompareString(fieldToMatch, "Ledgers_ID", false) != 0)
									{
										if (Operators.CompareString(fieldToMatch, "Products_ID", false) == 0)
										{
											listValues = gBase.ReadFieldList(gApp._tblProducts, fieldName, filter, "", false, false);
										}
										else
										{
											// A field with no list source gets an empty name,
											// which keeps it out of filledList and skips the fill
											// below.
											fieldName = "";
										}
									}
									else
									{
										string tableName = gApp._tblLedgers;
										string ledgersTableName = tableName;
										if (ledgersTableName.Length > 0)
										{
											listValues = gBase.ReadFieldList(tableName, fieldName, filter, "", false, false);
										}
									}
								}
								else
								{
									// The values come from ReadFieldList for this table, and
									// Receipt is then added once if it is not already among them.
									listValues = ReadFieldList(fieldName, filter, "");
									if (!listValues.Contains("Receipt"))
									{
										listValues.Add("Receipt");
									}
								}
							}
							else
							{
								listValues = ReadFieldList(fieldName, filter, "");
								// Stored Transaction_Type values come first, then each standard
								// payment type not yet present is appended; with sortList true,
								// the final order is left to FillComboListBox.
								paymentTypes = _paymentTypes.Split(new char[]
								{
									'|'
								});
								lastPaymentIndex = paymentTypes.GetUpperBound(0);
								int j = 0;
								while (j <= lastPaymentIndex)
								{
									paymentType = paymentTypes[j];
									if (!listValues.Contains(paymentType))
									{
										listValues.Add(paymentType);
									}
									j++;
								}
							}
						}
					}
					if (fieldName.Length > 0)
					{
						// Every handled field, including the refreshed combos, goes into
						// filledList, which is passed to FillListBoxes once the loop ends.
						// listValues is cleared after each fill so no values leak into the next
						// field's list.
						filledList.Add(fieldName);
						if (listValues != null && listValues.Count > 0)
						{
							cFlds.FillComboListBox(listValues, fieldName, sortList, addEmptyValue);
							listValues.Clear();
						}
					}
					i++;
				}
				FillListBoxes(ref cFlds, ref filledList);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				if (listValues != null)
				{
					listValues.Clear();
					listValues = null;
				}
				if (filledList != null)
				{
					filledList.Clear();
					filledList = null;
				}
				fieldNames = null;
				fieldControls = null;
			}
		}
		internal override bool RunToolsOption(string fieldName, string buttonText, string fieldValue, int ctrlAction, string currentKeyID)
		{
			bool result = false;
            try
			{
				// The Online Sales button is checked before the action switch, so it runs for any
				// ctrlAction value.
				if (Operators.CompareString(buttonText, "Online Sales", false) == 0)
				{
					AddSalesInfoFromInvoiceItem();
				}
				else
				{
					// result is never set to true here, so the method returns false on every path.
					switch (ctrlAction)
					{
					// Action 100 recalculates only for Item_Qty and Item_Price; for other fields
					// it does nothing.
					case 100:
						if (Operators.CompareString(fieldName, "Item_Qty", false) == 0 || Operators.CompareString(fieldName, "Item_Price", false) == 0)
						{
							RecalculateItem();
						}
						break;
					case 200:
						{
							// Choosing the parent invoice resolves its key, the invoice's contact
							// key and both tax rates. Each is written even when empty or zero, so
							// clearing the invoice also clears the values left from the previous
							// one.
							if (Operators.CompareString(fieldName, _parentNavFld, false) == 0)
							{
								string parentKeyID = "";
								if (fieldValue.Length > 0)
								{
									parentKeyID = gBase.ReadKeyByNavigatorValue(_parentTable, fieldName, fieldValue, false);
								}
								_cFlds.SetFieldValue(parentKeyID, _parentKeyFld, "");
								string contactsKeyID = "";
								if (parentKeyID.Length > 0)
								{
									contactsKeyID = gBase.ReadFieldValueByKey(_parentTable, "Contacts_KeyID", parentKeyID, false);
								}
								_cFlds.SetFieldValue(contactsKeyID, "Contacts_KeyID", "");
								double salesTaxRate = 0.0;
								double salesTaxRate2 = 0.0;
								if (parentKeyID.Length > 0)
								{
									// The rates come from the invoice, falling back to the contact
									// only when both invoice rates are zero.
									SalesTaxRatesByInvoiceKey(ref salesTaxRate, ref salesTaxRate2, parentKeyID, contactsKeyID);
								}
								_cFlds.SetFieldValue(salesTaxRate.ToString(), "Sales_Tax_Rate_1", "n6");
								_cFlds.SetFieldValue(salesTaxRate2.ToString(), "Sales_Tax_Rate_2", "n6");
							}
							else if (Operators.CompareString(fieldName, "Products_ID", false) == 0)
							{
								if (fieldValue.Length > 0)
								{
									DataRow productRow = gBase.ReadDataRow(gApp._tblProducts, "", fieldValue, "");
									if (productRow != null)
									{
										_cFlds.SetFieldValue(productRow[_keyFld].ToString(), "Products_KeyID", "");
										_cFlds.SetFieldValue(productRow["Product_Name"].ToString(), "Product_Name", "");
										_cFlds.SetFieldValue(productRow["UPC_Code"].ToString(), "UPC_Code", "");
										_cFlds.SetFieldValue(productRow["Product_Description"].ToString(), "Item_Description", "");
										_cFlds.SetFieldValue(productRow["Unit_of_Measure"].ToString(), "Unit_of_Measure", "");
										_cFlds.SetFieldValue(productRow["Internal_Description"].ToString(), "Internal_Description", "");
										_cFlds.SetFieldValue(productRow["Is_Taxable"].ToString(), "Is_Taxable", "");
										_cFlds.SetFieldValue(productRow["Product_Price"].ToString(), "Item_Price", "n2");
										productRow = null;
									}
								}
								else
								{
									// Clearing the product blanks these six fields but leaves
									// Unit_of_Measure and Item_Price as they were. The
									// recalculation below then runs on the remaining price.
									string[] productFields = "Products_KeyID|Product_Name|UPC_Code|Item_Description|Internal_Description|Is_Taxable".Split(new char[]
									{
										'|'
									});
									foreach (string productField in productFields)
									{
										_cFlds.SetFieldValue("", productField, "");
									}
								}
								RecalculateItem();
							}
							else if (Operators.CompareString(fieldName, "Ledgers_ID", false) == 0)
							{
								string tableName = gApp._tblLedgers;
								string ledgersTableName = tableName;
								if (ledgersTableName.Length > 0)
								{
									string ledgersKeyID = "";
									if (fieldValue.Length > 0)
									{
										ledgersKeyID = gBase.ReadKeyByNavigatorValue(tableName, fieldName, fieldValue, false);
									}
									_cFlds.SetFieldValue(ledgersKeyID, "Ledgers_KeyID", "");
								}
							}
							break;
						}
					case 300:
						{
							// Action 300 reloads combo lists of active records for the parent
							// navigator, product and ledger fields. Any other field leaves the
							// switch at the inner break, with the list untouched.
							string filter = mData.FILTER_ACTIVE;
							ArrayList listValues = null;
							if (Operators.CompareString(fieldName, _parentNavFld, false) == 0)
							{
								listValues = gBase.ReadFieldList(_parentTable, fieldName, filter, "", false, false);
								_cFlds.FillComboListBox(listValues, fieldName, true, true);
							}
							else if (Operators.CompareString(fieldName, "Products_ID", false) == 0)
							{
								listValues = gBase.ReadFieldList(gApp._tblProducts, fieldName, filter, "", false, false);
							}
							else if (Operators.CompareString(fieldName, "Ledgers_ID", false) == 0)
							{
								string tableName = gApp._tblLedgers;
								string ledgersTableName = tableName;
								if (ledgersTableName.Length > 0)
								{
									listValues = gBase.ReadFieldList(tableName, fieldName, filter, "", false, false);
								}
							}
							else
							{
								break;
							}
							_cFlds.FillComboListBox(listValues, fieldName, true, true);
							listValues.Clear();
							break;
						}
					case 400:
						{
							string lookupTable = "";
							string keyFieldName = "";
							// An empty field value opens the lookup table in add mode. Otherwise
							// the key held in the matching key field selects the record to edit.
							bool isNewRecord = fieldValue.Length == 0;
							string selectedKey = "";
							if (Operators.CompareString(fieldName, "Products_ID", false) == 0)
							{
								lookupTable = gApp._tblProducts;
								keyFieldName = "Products_KeyID";
							}
							else
							{
								if (Operators.CompareString(fieldName, "Ledgers_ID", false) != 0)
								{
									break;
								}
								string tableName = gApp._tblLedgers;
								string ledgersTableName = tableName;
								if (ledgersTableName.Length <= 0)
								{
									break;
								}
								lookupTable = tableName;
								keyFieldName = "Ledgers_KeyID";
							}
							if (!isNewRecord)
							{
								selectedKey = _cFlds.GetFieldValue(keyFieldName);
							}
							string navigatorValue = gBase.AddEditRecord(ref selectedKey, isNewRecord, false, false, lookupTable, "", "");
							// The displayed ID and the key are both written only when the dialog
							// returns a non-empty navigator value; an empty return keeps the
							// current selection.
							if (navigatorValue.Length > 0)
							{
								_cFlds.SetFieldValue(navigatorValue, fieldName, "");
								_cFlds.SetFieldValue(selectedKey, keyFieldName, "");
							}
							break;
						}
					case 500:
					case 900:
						break;
					case 600:
						// Action 600 serves the option buttons, and only the Recalculate button
						// from _optionBtnsEx is acted on.
						if (Operators.CompareString(buttonText, "Recalculate", false) == 0)
						{
							RecalculateItem();
						}
						break;
					case 700:
						// Action 700 serves the new-item options: Add Receipt reads the current
						// parent invoice's key and name and opens a new record under it.
						if (Operators.CompareString(buttonText, "Add Receipt", false) == 0)
						{
							string parentKeyID = "";
							string parentName = "";
							gBase.ParentKeyAndName(ref parentKeyID, ref parentName, _parentTable);
							string newKeyID = "";
							AddEditRecord(ref newKeyID, true, false, false, parentKeyID, parentName, true, true);
						}
						break;
					case 800:
						gBase.ShowColorDialog(_cFlds, fieldName, fieldValue);
						break;
					case 910:
						// Action 910 recalculates only for Is_Taxable, so both tax amounts follow
						// the current flag.
						if (Operators.CompareString(fieldName, "Is_Taxable", false) == 0)
						{
							RecalculateItem();
						}
						break;
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				// Exceptions in this method are swallowed without logging.
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}
		internal override void RecordSaved(ref DataRow dRow, bool isNewRecord)
		{
			try
			{
				// Only receipt rows with a non-blank Ledgers_KeyID are passed to the ledger
				// update; other rows are saved with no ledger change.
				if (dRow != null && Operators.CompareString(dRow["Is_Receipt"].ToString(), "Yes", false) == 0)
				{
					if (dRow["Ledgers_KeyID"].ToString().Trim().Length > 0)
					{
						gApp.UpdateLedgerItems(ref dRow, isNewRecord);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}
		internal override bool ValidateDataRow(ref DataRow dRow, bool isNewRecord, bool promptUser)
		{
			bool result = false;
			try
			{
				// Ledgers_KeyID is rederived from the displayed Ledgers_ID before the generic
				// validation runs, so the key follows the chosen ID. A row with an empty
				// Ledgers_ID keeps whatever key it already had.
				if (dRow != null && dRow["Ledgers_ID"].ToString().Length > 0)
				{
					string tableName = gApp._tblLedgers;
					string ledgersID = dRow["Ledgers_ID"].ToString();
					if (ledgersID.Length > 0)
					{
						string ledgersKeyID = gBase.ReadKeyByNavigatorValue(tableName, "Ledgers_ID", ledgersID, false);
						dRow.BeginEdit();
						dRow["Ledgers_KeyID"] = ledgersKeyID;
						dRow.EndEdit();
					}
				}
				result = gBase.ValidateInput(ref dRow, _fldNames, _fldTypes, _fldLabels, _fldFormats, _fldLengths, _fldRequired, _fldCalcs, _fldControls, isNewRecord, promptUser);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}
		private void RecalculateItem()
		{
			string[] fieldNames = _fldNames.Split(new char[]
			{
				'|'
			});
			string[] fieldTypes = _fldTypes.Split(new char[]
			{
				'|'
			});
			string[] fieldFormats = _fldFormats.Split(new char[]
			{
				'|'
			});
			string[] fieldCalcs = _fldCalcs.Split(new char[]
			{
				'|'
			});
			// The scratch row only carries values between the form controls and the formula
			// engine; it is not saved here.
			DataRow scratchRow = CreateNewRecord(false, false);
			try
			{
				ctrlFlds cFlds = _cFlds;
				bool isRead = gBase.ReadDataRowFromFldCtrl(ref cFlds, ref scratchRow, _fldNames, _fldTypes, _fldFormats, _fldControls, "");
				_cFlds = cFlds;
				if (isRead)
				{
					// Rates are fetched from the invoice only when the item is taxable and rate 1
					// is zero, so a rate typed on the item is kept. When the fetch runs, both
					// rates are overwritten, and with no invoice key both become 0. An empty
					// contacts key is passed, so no contact fallback applies.
					if (Operators.CompareString(scratchRow["Is_Taxable"].ToString(), "Yes", false) == 0 && Conversions.ToDouble(scratchRow["Sales_Tax_Rate_1"]) == 0.0)
					{
						double salesTaxRate = 0.0;
						double salesTaxRate2 = 0.0;
						string invoiceKeyID = scratchRow["Invoices_KeyID"].ToString();
						if (invoiceKeyID.Length > 0)
						{
							SalesTaxRatesByInvoiceKey(ref salesTaxRate, ref salesTaxRate2, invoiceKeyID, "");
						}
						scratchRow.BeginEdit();
						scratchRow["Sales_Tax_Rate_1"] = salesTaxRate;
						scratchRow["Sales_Tax_Rate_2"] = salesTaxRate2;
						scratchRow.EndEdit();
					}
					// The formulas are evaluated on the scratch row and the whole row is shown
					// back on the controls, so calculated fields such as Item_Price_Total update
					// on screen.
					gCalcs.CalculateFormulas(ref scratchRow, ref fieldNames, ref fieldTypes, ref fieldFormats, ref fieldCalcs, scratchRow[_keyFld].ToString());
					cFlds = _cFlds;
					gBase.ShowDataRowOnFldCtrl(ref cFlds, ref scratchRow, _fldNames, _fldTypes, _fldFormats, _fldControls, _tableName, _connString, "");
					_cFlds = cFlds;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				scratchRow = null;
				fieldNames = null;
				fieldTypes = null;
				fieldCalcs = null;
				fieldFormats = null;
			}
		}
		/// <summary>
		/// The ref arguments are overwritten only when a row is found, so the caller's starting
		/// values survive a missing invoice. Invoice rates 0 and 0 with a contact at 0.05 and 0.01
		/// yield 0.05 and 0.01. Invoice rates 0.07 and 0 are kept, and the contact is not read.
		/// </summary>
		private void SalesTaxRatesByInvoiceKey(ref double salesTaxRate1, ref double salesTaxRate2, string invoiceKeyID, string contactsKeyID)
		{
			try
			{
				if (invoiceKeyID.Length > 0)
				{
					DataRow invoiceRow = gBase.ReadDataRow(gApp._tblInvoices, invoiceKeyID, "", "");
					if (invoiceRow != null)
					{
						salesTaxRate1 = Conversions.ToDouble(invoiceRow["Sales_Tax_Rate_1"]);
						salesTaxRate2 = Conversions.ToDouble(invoiceRow["Sales_Tax_Rate_2"]);
						invoiceRow = null;
					}
				}
				if (salesTaxRate1 == 0.0 & salesTaxRate2 == 0.0 && contactsKeyID.Length > 0)
				{
					DataRow contactRow = gBase.ReadDataRow(gApp._tblContacts, contactsKeyID, "", "");
					if (contactRow != null)
					{
						salesTaxRate1 = Conversions.ToDouble(contactRow["Sales_Tax_Rate_1"]);
						salesTaxRate2 = Conversions.ToDouble(contactRow["Sales_Tax_Rate_2"]);
						contactRow = null;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}
		/// <summary>
		/// Returns true when any dialog entry targets displayedInvoiceKeyID, even if that entry's
		/// save fails. invTbl is passed by ref and set to null in the finally block, so the
		/// caller's variable is null afterwards.
		/// </summary>
		internal bool AddReceipts(ref DataTable invTbl, string displayedInvoiceKeyID)
		{
			bool result = false;
			dlgReceiptEntry dlgReceiptEntry = new dlgReceiptEntry();
			DataTable receiptEntries = null;
			string fldNames = "KeyID|Item_Date|Item_Description|Invoices_KeyID|Amount_Received|Transaction_Type|Ledgers_ID|Ledgers_KeyID";
			string fldTypes = "VARCHAR|DATETIME|VARCHAR|TEXT|NUMERIC|VARCHAR|VARCHAR|VARCHAR";
			int receiptsAdded = 0;
			int ledgerItemsAdded = 0;
			int entryIndex = 0;
			try
			{
				if (invTbl != null)
				{
					if (invTbl.Rows.Count > 0)
					{
						DataView defaultView = invTbl.DefaultView;
						// The dialog receives a sorted copy, so from here invTbl refers to a new
						// table, not the one the caller passed in.
						defaultView.Sort = "Contacts_ID ASC, Invoice_Date ASC, Reference_No ASC";
						invTbl = defaultView.ToTable();
						// receiptEntries starts as an empty table with the quick-entry columns,
						// and the dialog fills it. Its rows are processed only when
						// ShowQuickEntryDialog returns true.
						receiptEntries = mData.CreateEmptyTable(ref fldNames, ref fldTypes, "ItemsTbl", false);
						if (dlgReceiptEntry.ShowQuickEntryDialog(ref invTbl, ref receiptEntries))
						{
							string productKeyID = "";
							string productName = "";
							string productsID = "";
							string upcCode = "";
							string unitOfMeasure = "";
							// Every receipt uses the default receipt product (Is_Default_Receipt_Entry); with no product found,
							// nothing is saved and the summary reports zero.
							DataRow productRow = gBase.ReadDataRow(gApp._tblProducts, "", "", "Is_Default_Receipt_Entry = 'Yes' AND " + mData.FILTER_ACTIVE);
							if (productRow != null)
							{
								productKeyID = productRow["KeyID"].ToString();
								productName = productRow["Product_Name"].ToString();
								productsID = productRow["Products_ID"].ToString();
								productRow["Product_Description"].ToString();
								upcCode = productRow["UPC_Code"].ToString();
								unitOfMeasure = productRow["Unit_of_Measure"].ToString();
							}
							productRow = null;
							if (productKeyID.Length > 0)
							{
								int upperBound = receiptEntries.Rows.Count - 1;
								entryIndex = 0;
								while (entryIndex <= upperBound)
								{
									gWait.ShowProgressBar("Adding " + Conversions.ToString(unchecked(entryIndex + 1)) + " of " + receiptEntries.Rows.Count.ToString() + "...");
									string invoiceKeyID = receiptEntries.Rows[entryIndex]["Invoices_KeyID"].ToString();
									// An entry without an invoice key is skipped and not counted
									// as added, though the progress text still counts it.
									if (invoiceKeyID.Length > 0)
									{
										if (Operators.CompareString(invoiceKeyID, displayedInvoiceKeyID, false) == 0)
										{
											result = true;
										}
										DataRow newItem = CreateNewRecord(true, false);
										newItem["Invoices_KeyID"] = invoiceKeyID;
										// NextAutoNumber is scoped by a filter on this invoice's
										// key, with single quotes doubled for the filter syntax: a
										// key of ab'c becomes 'ab''c'.
										newItem["Item_No"] = NextAutoNumber(_parentKeyFld + " = '" + invoiceKeyID.Replace("'", "''") + "'", "", -1);
										string invoiceSummary = "";
										string contactsKeyID = "";
										// Invoice details come from the passed table, not the
										// database. If the key is missing there, Invoices_ID,
										// Contacts_KeyID and the internal summary stay empty.
										DataRow[] invoiceRows = invTbl.Select("KeyID = '" + invoiceKeyID.Replace("'", "''") + "'");
										if (invoiceRows != null && invoiceRows.Length > 0)
										{
											newItem["Invoices_ID"] = invoiceRows[0]["Invoices_ID"].ToString();
											contactsKeyID = invoiceRows[0]["Contacts_KeyID"].ToString();
											invoiceSummary = "Invoice No. " + invoiceRows[0]["Reference_No"].ToString() + " - " + invoiceRows[0]["Invoice_Description"].ToString() + " (" + Conversions.ToDate(invoiceRows[0]["Invoice_Date"]).ToShortDateString() + ")";
										}
										invoiceRows = null;
										newItem["Products_KeyID"] = productKeyID;
										newItem["Products_ID"] = productsID;
										newItem["Product_Name"] = productName;
										newItem["Item_Description"] = "Trans. No. " + receiptEntries.Rows[entryIndex]["Item_Description"].ToString();
										newItem["UPC_Code"] = upcCode;
										newItem["Unit_of_Measure"] = unitOfMeasure;
										newItem["Internal_Description"] = invoiceSummary;
										newItem["Billing_Comment"] = "";
										newItem["Item_Qty"] = 1;
										// A missing or non-date entry date falls back to today.
										newItem["Item_Date"] = receiptEntries.Rows[entryIndex]["Item_Date"] is DateTime itemDate ? itemDate : DateTime.Today;
										newItem["Is_Taxable"] = "No";
										newItem["Is_Receipt"] = "Yes";
										newItem["Item_Price"] = 0;
										newItem["Item_Price_Total"] = 0;
										newItem["Sales_Tax_Rate_1"] = 0;
										newItem["Sales_Tax_Rate_2"] = 0;
										newItem["Ledgers_KeyID"] = receiptEntries.Rows[entryIndex]["Ledgers_KeyID"].ToString();
										newItem["Ledgers_ID"] = receiptEntries.Rows[entryIndex]["Ledgers_ID"].ToString();
										newItem["Contacts_KeyID"] = contactsKeyID;
										newItem["Amount_Received"] = RuntimeHelpers.GetObjectValue(receiptEntries.Rows[entryIndex]["Amount_Received"]);
										newItem["Transaction_Type"] = RuntimeHelpers.GetObjectValue(receiptEntries.Rows[entryIndex]["Transaction_Type"]);
										// For each save the parent key points at that entry's
										// invoice, and afterwards it is restored to the displayed
										// invoice, so later saves from the form attach to the
										// displayed invoice.
										_parentRecordKeyID = invoiceKeyID;
										// A ledger item is attempted only after a successful save
										// and only when the entry has a ledger key; each success
										// is counted separately for the summary.
										if (SaveDataRow(ref newItem, true, false, true) > 0)
										{
											receiptsAdded = checked(receiptsAdded + 1);
											if (Operators.CompareString(newItem["Ledgers_KeyID"].ToString(), "", false) != 0 && gApp.UpdateLedgerItems(ref newItem, true) > 0)
											{
												ledgerItemsAdded = checked(ledgerItemsAdded + 1);
											}
										}
										_parentRecordKeyID = displayedInvoiceKeyID;
									}
									entryIndex = checked(entryIndex + 1);
								}
							}
							gWait.ShowProgressBar("");
							// For the summary, 0 receipts gives No Receipts, 1 gives One Receipt
							// and 3 gives 3 Receipts. A ledger line is appended only when at least
							// one ledger item was added.
							string summaryMessage = Strings.FormatNumber(receiptsAdded, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + " Receipts have been added to Invoice Items, and their respective Invoices have been updated accordingly.";
							if (receiptsAdded == 0)
							{
								summaryMessage = "No Receipts were added to Invoice Items.";
							}
							else if (receiptsAdded == 1)
							{
								summaryMessage = "One Receipt was added to Invoice Items.";
							}
							if (ledgerItemsAdded > 0 && ledgerItemsAdded != 0)
							{
								if (ledgerItemsAdded == 1)
								{
									summaryMessage += "\r\n\r\nOne Ledger Item was added to Account Ledgers.";
								}
								else
								{
									summaryMessage = summaryMessage + "\r\n\r\n" + Strings.FormatNumber(ledgerItemsAdded, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + " Ledger Items were added to Account Ledgers.";
								}
							}
							gLogs.WriteErrorLog(summaryMessage, "", true);
						}
					}
					else
					{
						MessageBox.Show("There are no Invoices to update.", "No Data Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				// Clearing the progress bar here as well keeps it from staying visible when an
				// exception ends the loop early.
				gWait.ShowProgressBar("");
				dlgReceiptEntry = null;
				invTbl = null;
				receiptEntries = null;
			}
			return result;
		}
		private void AddSalesInfoFromInvoiceItem()
		{
			string billingComment = _cFlds.GetFieldValue("Billing_Comment");
			DataRow itemRow = null;
			try
			{
				if (billingComment.Length > 0)
				{
					// & binds tighter than ||. The text counts as an order note when it contains a
					// line break and starts with ORDER NO in any case. Only when that test fails
					// is the user asked, and any answer but No continues.
					if (billingComment.Contains("\r\n") & billingComment.ToUpper().StartsWith("ORDER NO") || MessageBox.Show("This text doesn't appear to be an Order note... are you sure the Order information data is correct to parse into an Online Sales Record", "Edit Online Sales Record?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
					{
						itemRow = CreateNewRecord(false, false);
						ctrlFlds cFlds = _cFlds;
						// The current form values, saved or not, are read into a fresh row and
						// handed to gApp, so the online sales record reflects what is on screen.
						bool isRead = gBase.ReadDataRowFromFldCtrl(ref cFlds, ref itemRow, _fldNames, _fldTypes, _fldFormats, _fldControls, "");
						_cFlds = cFlds;
						if (isRead)
						{
							gApp.AddSalesInfoFromInvoiceItem(ref itemRow);
						}
					}
				}
				else
				{
					MessageBox.Show("There is no Order Information in the Billing Comments field.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				itemRow = null;
			}
		}
	}
}
