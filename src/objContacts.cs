using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace BaseCode6
{
	/// <summary>
	/// Contacts & Customers (table Contacts), the main window's first button. Invoices read the
	/// billing fields from here (address, terms, tax and discount rates); Contact_Notes is its
	/// child table. Its page also opens the zip-code radius search and distance (gZipCodes), the
	/// e-mailer (dlgEmailer) and the sales-tax tables.
	/// </summary>
	internal class objContacts : objTbl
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
		private string _contactTypes;
		private string _countries;

		public objContacts()
		{
			_tableNameEx = "Contacts";
			// Each field-definition string is pipe-delimited and read by position: every one of
			// them keeps the same 37 entries in the order of this list of names.
			_fldNamesEx = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Contact_Type|Company_Name|First_Name|Middle_Name|Last_Name|Full_Name|Primary_Contact|Address|City_Name|State_Name|Zip_Code|Country|Full_Address|Alternate_Billing_Address|Phone_1|Phone_2|Phone_3|FAX_Number|Main_Email_Address|Web_Site|Finance_Terms|Sales_Tax_No|Sales_Tax_Exempt|Sales_Tax_Rate_1|Sales_Tax_Rate_2|Discount_Rate_1|Discount_Rate_2|Commission_Rate_1|Commission_Rate_2|Comments|Contacts_ID";
			_fldLabelsEx = "System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Contact Type|Company Name|First / Middle / Last Name|||Full Name|Primary Contact|Address|City / State / Zip|||Country|Full Address|Alternate Billing Address|Phone (1 / 2 / 3)|||FAX|Email Address|Web Site|Finance Terms|Sales Tax ID|Sales Tax Exempt|Sales Tax Rate (1 / 2)||Discount Rate (1 / 2)||Commission Rate (1 / 2)||Comments|Contacts ID";
			_fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|NUMERIC|NUMERIC|NUMERIC|NUMERIC|NUMERIC|TEXT|VARCHAR";
			_fldLengthsEx = "100|4|4|4|50|0|50|150|50|50|50|150|100|255|50|50|20|50|255|255|30|30|30|30|100|255|100|30|4|0|0|0|0|0|0|0|255";
			_fldFormatsEx = "sys|sys|sys|sys|sys|sys||||||||||state|zip||||phone|phone|phone|phone|email|website||||n6|n6|n6|n6|n6|n6||";
			_fldRequiredEx = "||||||||||||||||||||||||||||||||||||";
			_fldVisibleEx = "|x|x||||x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|x|";
			// Formulas run top to bottom: Full_Name joins the name parts (doubled spaces are
			// dropped), then Contacts_ID is the company name, or "Last, First" without one.
			// Full_Address is built in ValidateDataRow.
			_fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM|@DEFAULT(Customer)|||||[First_Name] [Middle_Name] [Last_Name]||||||@DEFAULT(USA)|||||||||||@DEFAULT(No)||||||||@IF([Company_Name] <> '' ! [Company_Name] ! [Last_Name], [First_Name])";
			_fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt|cbo-add|txt|txt|txt|txt|txt-ro|txt|txt|txt|txt|txt|cbo-add|txt-mm|txt-mm|txt|txt|txt|txt|txt|txt|cbo-add|txt|chktxt|txt|txt|txt|txt|txt|txt|txt-mm|txt";
			_fldButtonsEx = "||||||||||||||||||||||||||||||||||||";
			_fldWidthsEx = "1|1|1|1|1|0.5|1|1|0.4|0.2|0.4|1|1|1|0.4|0.2|0.4|1|1|1|0.34|0.33|0.33|1|1|1|1|1|1|0.5|0.5|0.5|0.5|0.5|0.5|1|1";
			_fldGroupsEx = "|1+|||||||2+||||||2+||||||2+|||||||||1+||1+||1+|||";
			_fldSectionsEx = "||||||||||||||||||||||||||Billing Information-@byg||||||||||";
			_navigatorFldEx = _tableNameEx + "_ID";
			_copyFieldEx = "Company_Name";
			_dupCheckFldEx = _tableNameEx + "_ID";
			_colorFldEx = "Contact_Type";
			_colorFieldsEx = "Contact_Type|State_Name|Country";
			_autoNumFieldEx = "";
			_autoNumStartEx = 0;
			_column2FieldEx = "Finance_Terms";
			_defSortEx = "Contacts_ID ASC";
			_defLabelTemplateEx = "[Contacts_ID]|[Phone_1]|[Main_Email_Address]";
			_formTitleEx = "Contacts & Customers";
			_defaultColumnWidthEx = 360;
			_defaultColumnWidth2Ex = 300;
			_filterFieldsEx = "IsActive|Contact_Type|City_Name|State_Name|Zip_Code|Country|Finance_Terms|Sales_Tax_Exempt";
			_typeAheadFieldsEx = "";
			_storageFolderSettingEx = "";
			_storageFieldEx = "";
			_parentTableEx = "";
			_parentKeyFldEx = "Contacts_KeyID";
			_parentNavFldEx = "Contacts_ID";
			_childTablesEx = "Contact_Notes";

			// "+" ends a menu entry and "-" is a separator, as in the other objects; RunToolsOption
			// compares the text without them.
			_optionBtnsEx = "Zip Code Search+|Distance Between Zip Codes+|Email Contacts+|-|Sales Tax Rates+|Tax Categories+";
			_optionSheetBtnsEx = "Zip Code Search+|Email Contacts+";
			_newItemOptionsEx = "";

			// Default pick-list entries, added to the values already stored.
			_contactTypes = "Customer|Prospect|Vendor|Employee|Other";
			_countries = "USA|Canada";
		}

		//BASIC FUNCTIONS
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

				//INITIALIZE A NEW EMPTY TABLE USED FOR INTERIM FILTERING
				if (_newTbl == null)
				{
					_newTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName, false);
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		internal override string ActiveConnection()
		{
			return mData.CurrentConnectionString;
		}

		internal override void CloseTableObject()
		{
			try
			{
				// The zip-code list is read into memory by the searches; release it with the page.
				gZipCodes.CloseZipLookup();
			}
			catch (Exception)
			{
			}
		}

		//FUNCTIONAL METHODS
		internal override void FillLists(ref ctrlFlds cFlds)
		{
			ArrayList List = null;
			ArrayList utilizedBoxes = new ArrayList();
			string[] fNames = _fldNames.Split('|');
			string[] fControls = _fldControls.Split('|');

			try
			{
				string sharedFilter = mData.FILTER_ACTIVE;
				string fieldName = "";
				string defaults = "";

				for (int nCtl = 0; nCtl <= fControls.GetUpperBound(0); nCtl++)
				{
					fieldName = fNames[nCtl];
					defaults = "";

					if (!fControls[nCtl].StartsWith("cbo"))
					{
						continue;
					}
					if (fieldName == "Contact_Type")
					{
						defaults = _contactTypes;
					}
					else if (fieldName == "Country")
					{
						defaults = _countries;
					}

					// Values already stored come first, then the defaults not yet in the list.
					List = ReadFieldList(fieldName, sharedFilter, "");
					if (List != null)
					{
						foreach (string lstName in defaults.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
						{
							if (!List.Contains(lstName))
							{
								List.Add(lstName);
							}
						}
					}

					utilizedBoxes.Add(fieldName);
					if (List != null && List.Count > 0)
					{
						cFlds.FillComboListBox(List, fieldName, true, true);
						List.Clear();
					}
				}

				FillListBoxes(ref cFlds, ref utilizedBoxes);
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
			finally
			{
				if (List != null) { List.Clear(); List = null; }
				utilizedBoxes.Clear();
			}
		}

		internal override bool RunToolsOption(string fieldName, string buttonText, string fieldValue, int ctrlAction, string currentKeyID)
		{
			bool result = false;

			try
			{
				switch (buttonText)
				{
					case "Zip Code Search":
						// Starts from the zip code of the contact on screen; the dialog asks for the
						// radius (and lets the zip code be changed).
						gZipCodes.SearchZipCodes(CurrentFieldValue("Zip_Code"), 0, "");
						result = true;
						break;

					case "Distance Between Zip Codes":
						double miles = gZipCodes.FindDistanceBetweenZipCodes(CurrentFieldValue("Zip_Code"), "");
						if (miles > 0)
						{
							MessageBox.Show("The distance between the two zip codes is approximately " + miles.ToString("N2") + " miles.", "Distance Between Zip Codes", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						result = miles >= 0;
						break;

					case "Email Contacts":
						EmailContacts();
						result = true;
						break;

					case "Sales Tax Rates":
						gBase.OpenNextPage(gApp._tblSalesTaxRates);
						result = true;
						break;

					case "Tax Categories":
						gBase.OpenNextPage(gApp._tblTaxCategories);
						result = true;
						break;

					default:
						switch (ctrlAction)
						{
							case 800:
								//refresh bck bg colors
								gBase.ShowColorDialog(_cFlds, fieldName, fieldValue);
								break;
						}
						break;
				}
			}
			catch (Exception ex)
			{
				result = false;
				gLogs.WriteToLog(ref ex, true, "");
			}

			return result;
		}

		internal override bool ValidateDataRow(ref DataRow dRow, bool isNewRecord, bool promptUser)
		{
			bool result = false;

			try
			{
				// The mailing block that invoices copy (Mailing_Address) when there is no
				// alternate billing address.
				dRow["Full_Address"] = gText.ConcatenateAddress(dRow["Address"].ToString().Trim(), dRow["City_Name"].ToString().Trim(),
																dRow["State_Name"].ToString().Trim(), dRow["Zip_Code"].ToString().Trim());
				result = gBase.ValidateInput(ref dRow, _fldNames, _fldTypes, _fldLabels, _fldFormats, _fldLengths, _fldRequired, _fldCalcs, _fldControls, isNewRecord, promptUser);
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
				result = false;
			}

			return result;
		}

		//CONTACTS SPECIFIC FUNCTIONS

		/// <summary>
		/// Finds a contact by its key (companyKeyID, else otherCompanyKey) or by its Contacts ID
		/// (otherCompanyID, else companyName) and returns its key, name, address block, phones, web
		/// site and e-mail (one a line) and Contacts ID. False when no contact matches.
		/// </summary>
		internal bool LookupContactInfo(ref string companyKeyID, ref string companyName, ref string companyAddress, ref string phones,
										ref string webSiteEmailAdd, ref string companyIDNo, string otherCompanyKey = "", string otherCompanyID = "")
		{
			bool result = false;
			DataRow dRow = null;

			try
			{
				string keyID = companyKeyID.Length > 0 ? companyKeyID : otherCompanyKey;
				string navID = otherCompanyID.Length > 0 ? otherCompanyID : companyName;

				if (keyID.Length > 0)
				{
					dRow = ReadDataRow(keyID, "", "", false);
				}
				if (dRow == null && navID.Length > 0)
				{
					dRow = ReadDataRow("", navID, "", false);
				}

				if (dRow != null)
				{
					companyKeyID = dRow[mData.FLD_KEYID].ToString();
					companyName = dRow["Company_Name"].ToString();
					if (companyName.Length == 0)
					{
						companyName = dRow["Full_Name"].ToString();
					}
					companyAddress = dRow["Full_Address"].ToString();

					phones = "";
					foreach (string phoneFld in "Phone_1|Phone_2|Phone_3|FAX_Number".Split('|'))
					{
						string phoneNo = dRow[phoneFld].ToString();
						if (phoneNo.Length > 0)
						{
							if (phoneFld == "FAX_Number") { phoneNo = "FAX: " + phoneNo; }
							phones = phones.Length > 0 ? phones + "\r\n" + phoneNo : phoneNo;
						}
					}

					webSiteEmailAdd = dRow["Web_Site"].ToString();
					string email = dRow["Main_Email_Address"].ToString();
					if (email.Length > 0)
					{
						webSiteEmailAdd = webSiteEmailAdd.Length > 0 ? webSiteEmailAdd + "\r\n" + email : email;
					}

					companyIDNo = dRow[_navigatorFld].ToString();
					result = true;
				}
			}
			catch (Exception ex)
			{
				result = false;
				gLogs.WriteToLog(ref ex, true, "");
			}
			finally
			{
				dRow = null;
			}

			return result;
		}

		/// <summary>
		/// Adds one contact with the given values and the design's default values; validated and
		/// saved like a record entered on the page. True when it was saved.
		/// </summary>
		internal bool AddContact(string companyName, string firstName, string lastName, string midName, string streetAddress,
								 string cityName, string stateName, string zipCode, string countryName,
								 string phoneNo, string emailAddress, string contactType, string additionalNotes = "")
		{
			bool result = false;
			DataRow dRow = null;

			try
			{
				dRow = CreateNewRecord(true);
				if (dRow == null)
				{
					return false;
				}

				dRow["Company_Name"] = companyName;
				dRow["First_Name"] = firstName;
				dRow["Last_Name"] = lastName;
				dRow["Middle_Name"] = midName;
				dRow["Address"] = streetAddress;
				dRow["City_Name"] = cityName;
				dRow["State_Name"] = stateName;
				dRow["Zip_Code"] = zipCode;
				if (countryName.Length > 0) { dRow["Country"] = countryName; }
				dRow["Phone_1"] = phoneNo;
				dRow["Main_Email_Address"] = emailAddress;
				if (contactType.Length > 0) { dRow["Contact_Type"] = contactType; }
				dRow["Comments"] = additionalNotes;

				_origRow = dRow.Table.NewRow();
				result = SaveDataRow(ref dRow, true, false, true) > 0;
			}
			catch (Exception ex)
			{
				result = false;
				gLogs.WriteToLog(ref ex, true, "");
			}
			finally
			{
				dRow = null;
			}

			return result;
		}

		/// <summary>
		/// Opens the e-mailer with the contacts selected on the worksheet; with no worksheet or no
		/// selected row, with every active contact that has an e-mail address. The e-mailer lets
		/// the user check the addresses to send to, and logs a Contact Note for each.
		/// </summary>
		private void EmailContacts()
		{
			ArrayList keyList = new ArrayList();
			ArrayList emailList = new ArrayList();
			ArrayList nameList = new ArrayList();
			ArrayList contactKeyList = new ArrayList();
			ArrayList licenseKeyList = new ArrayList();
			dlgEmailer dlg = null;

			try
			{
				DataTable cTbl = null;
				if (_sheet != null && _sheet.GetKeyIDList(ref keyList, true))
				{
					cTbl = _newTbl.Clone();
					foreach (string key in keyList)
					{
						DataRow kRow = ReadDataRow(key, "", "", false);
						if (kRow != null) { cTbl.ImportRow(kRow); }
					}
				}
				else
				{
					cTbl = ReadTableData(false, 0, "Main_Email_Address <> '' AND " + mData.FILTER_ACTIVE, _defSort);
				}

				if (cTbl != null)
				{
					foreach (DataRow cRow in cTbl.Rows)
					{
						string email = cRow["Main_Email_Address"].ToString().Trim();
						if (email.Length > 0)
						{
							emailList.Add(email);
							nameList.Add(cRow["Full_Name"].ToString().Length > 0 ? cRow["Full_Name"].ToString() : cRow[_navigatorFld].ToString());
							contactKeyList.Add(cRow[mData.FLD_KEYID].ToString());
							licenseKeyList.Add("");
						}
					}
				}

				if (emailList.Count == 0)
				{
					MessageBox.Show("There are no contacts with an email address to send to.", "No Email Addresses", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				dlg = new dlgEmailer();
				dlg.ShowEmailer(emailList, nameList, contactKeyList, licenseKeyList, _tableName);
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
			finally
			{
				dlg = null;
			}
		}

		/// <summary>
		/// A field of the record shown on the page; "" when the page is not open.
		/// </summary>
		private string CurrentFieldValue(string fieldName)
		{
			try
			{
				if (_cFlds != null)
				{
					return _cFlds.GetFieldValue(fieldName);
				}
			}
			catch (Exception)
			{
			}
			return "";
		}
	}
}
