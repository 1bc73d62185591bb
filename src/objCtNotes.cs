/*
 * Describes a contact-notes table as a set of pipe-delimited design strings and copies them into
 * the base class when InitializeDesign runs. That method then builds the empty table once.
 * FillLists walks the field controls to fill combo lists: refresh combos go through RunToolsOption
 * action 300, text fields through type-ahead, and Communication_Type merges its stored values with
 * a fixed list of contact types. RunToolsOption handles numeric action codes for the parent-key
 * lookup, the parent list, printing notes and the color dialog. ValidateDataRow passes the same
 * design strings to a shared validator, and UpdateEmailedCustomers writes one Email note per
 * contact it finds.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;

namespace BaseCode6
{
	internal class objCtNotes : objTbl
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

		private int _defaultColumnWidthEx2;

		private string _crossLinkFldEx;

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
		/// Fixed communication types that FillLists adds to the Communication_Type combo when
		/// stored data lacks them.
		/// </summary>
		private string _contactTypes;

		public objCtNotes()
		{
			this._tableNameEx = "Contact_Notes";
			// The design strings are positional: the nth pipe-separated entry of each one
			// describes the nth name here, so adding or removing a field means editing every
			// string at the same position.
			this._fldNamesEx = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Contacts_ID|Contact_Date|Communication_Type|Contact_Month|Contact_Year|Person_Name|Customer_Request|Contact_Subject|Notes|Mileage|Time_Spent|Contacts_KeyID|DupCheck|Contact_Notes_ID";
			this._fldLabelsEx = "System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Contact|Date / Contact Type||Contact Month|Contact Year|Person Contacted|Requested by Contact|Subject|Contact Notes (What Happened)|Mileage / Hours||Contacts Key|DupCheck|Contact Notes ID";
			this._fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|DATETIME|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|TEXT|NUMERIC|NUMERIC|VARCHAR|VARCHAR|VARCHAR";
			this._fldLengthsEx = "100|4|4|4|50|0|255|0|50|20|10|255|4|80|0|0|0|50|255|255";
			this._fldFormatsEx = "sys|sys|sys|sys|sys|sys||d||||||||n2|n2|||";
			this._fldRequiredEx = "||||||x|x||||x||x||||||";
			this._fldVisibleEx = "|x|x||||x|x|x|g|g|x|x|x|x|x|x|||";
			// Bracketed names refer to other fields of the same row. DupCheck, which is named as
			// the duplicate-check field below, is built from Contact_Date, Person_Name,
			// Contact_Subject, Communication_Type and Contacts_KeyID.
			this._fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM||@TODAY||@MONTHTEXT([Contact_Date])|@YEAR([Contact_Date])||||||||@TEXT([Contact_Date] - [Person_Name]: [Contact_Subject] ([Communication_Type]) - [Contacts_KeyID])|[Contact_Date] - [Person_Name]: [Contact_Subject] ([Communication_Type])";
			// Position 6 (Contacts_ID) is the only cbo-refresh entry, and FillLists fills it from
			// the parent table. Position 8 (Communication_Type) is cbo-add, and position 14
			// (Notes) is txt-mmmm.
			this._fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt|cbo-refresh|txt|cbo-add|txt|txt|txt|chktxt|txt|txt-mmmm|txt|txt|txt|txt|txt";
			// The Print entry sits at index 14, the Notes field, which is the pair RunToolsOption
			// action 600 checks for.
			this._fldButtonsEx = "||||||||||||||Print|||||";
			this._fldWidthsEx = "1|1|1|1|1|0.5|1|1|1|1|1|1|1|1|1|0.5|0.5|1|1|1";
			this._fldGroupsEx = "|1+||||||1+||||1+||||1+||||";
			this._fldSectionsEx = "|||||||||||||||||||";
			// Gives "Contact_Notes_ID", which is the last entry of the field names.
			this._navigatorFldEx = this._tableNameEx + "_ID";
			this._copyFieldEx = "Contact_Subject";
			this._dupCheckFldEx = "DupCheck";
			this._colorFldEx = "Communication_Type";
			this._colorFieldsEx = "Communication_Type|Contact_Year|Customer_Request";
			this._autoNumFieldEx = "";
			this._autoNumStartEx = 0;
			this._column2FieldEx = "";
			this._defSortEx = "Contacts_ID ASC, Contact_Date DESC";
			this._defLabelTemplateEx = "[Person_Name] - [Communication_Type]|[Contact_Subject]";
			this._formTitleEx = "Contact Notes";
			this._defaultColumnWidthEx = 400;
			this._defaultColumnWidthEx2 = 300;
			this._crossLinkFldEx = "";
			this._filterFieldsEx = "IsActive|Communication_Type|Contact_Month|Contact_Year|Contact_Subject|Mileage|Time_Spent|Customer_Request";
			this._typeAheadFieldsEx = "Person_Name|Contact_Subject";
			this._storageFolderSettingEx = "";
			this._storageFieldEx = "";
			// Contacts_ID (the parent navigator field) holds the value the user picks, and
			// Contacts_KeyID holds the parent's key. RunToolsOption action 200 derives the second
			// from the first.
			this._parentTableEx = "Contacts";
			this._parentKeyFldEx = "Contacts_KeyID";
			this._parentNavFldEx = "Contacts_ID";
			this._childTablesEx = "";
			this._optionBtnsEx = "";
			this._optionSheetBtnsEx = "";
			this._newItemOptionsEx = "";
			this._contactTypes = "Phone Call|In Person|Email|Text Message|IM|Skype|Other";
		}

		/// <summary>
		/// Copies every Ex value into the base-class fields, then creates the empty table. Any
		/// exception is logged and swallowed, so a failure leaves the design partly copied.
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
				this._defaultColumnWidth2 = this._defaultColumnWidthEx2;
				this._filterFields = this._filterFieldsEx;
				this._crossLinkFld = this._crossLinkFldEx;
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
				// Creates the table only on the first call, so calling this method again keeps the
				// existing table.
				if (this._newTbl == null)
				{
					// The names and types are passed together, so the two strings must have the
					// same number of entries.
					this._newTbl = mData.CreateEmptyTable(ref this._fldNames, ref this._fldTypes, this._tableName, false);
				}
			}
			catch (Exception exception1)
			{
				ProjectData.SetProjectError(exception1);
				gLogs.WriteToLog(ref exception1, true, "");
				ProjectData.ClearProjectError();
			}
		}

		internal override string ActiveConnection()
		{
			return mData.CurrentConnectionString;
		}

		internal override void CloseTableObject()
		{
			int num = 0;
			int num1 = 0;
			try
			{
				ProjectData.ClearProjectError();
				num = -2;
			}
			catch (Exception exception1) when (exception1 != null && num != 0 && num1 == 0)
			{
				ProjectData.SetProjectError(exception1);
			}
			if (num1 != 0)
			{
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// For each field position, picks a fill strategy from its control type. It records each
		/// handled field in filledList and hands that list to FillListBoxes at the end.
		/// </summary>
		internal override void FillLists(ref ctrlFlds cFlds)
		{
			ArrayList listValues = new ArrayList();
			ArrayList filledList = new ArrayList();
			string[] fieldNames = this._fldNames.Split(('|'));
			string[] fieldControls = this._fldControls.Split(('|'));
			try
			{
				string activeFilter = mData.FILTER_ACTIVE;
				string fieldName = "";
				bool sortList = true;
				bool addEmptyValue = true;
				// The loop bound comes from the controls string and indexes fieldNames with it, so
				// fieldNames needs at least as many entries.
				int upperBound = checked((int)fieldControls.GetUpperBound(0));
				int fieldIndex = 0;
				while (fieldIndex <= upperBound)
				{
					fieldName = fieldNames[fieldIndex];
					sortList = true;
					addEmptyValue = true;
					if ((Operators.CompareString(fieldControls[fieldIndex], "cbo-refresh", false) == 0 ? true : Operators.CompareString(fieldControls[fieldIndex], "cbo-refresh-", false) == 0))
					{
						// Refresh combos (here Contacts_ID) fill their own list through the
						// parent-table read in case 300, so listValues stays empty for them.
						this.RunToolsOption(fieldName, "", "", 300, "");
					}
					else if ((Operators.CompareString(fieldControls[fieldIndex], "txt", false) == 0 ? true : fieldControls[fieldIndex].StartsWith("txt")))
					{
						this.TypeAheadFillList(fieldName);
					}
					else if (Operators.CompareString(fieldName, "Communication_Type", false) != 0)
					{
						fieldName = "";
					}
					else
					{
						// Stored values are read first and each fixed type is added only if
						// missing. For example, stored {"Email","Fax"} becomes
						// {"Email","Fax","Phone Call","In Person",...} with no duplicate Email.
						listValues = this.ReadFieldList(fieldName, activeFilter, "");
						string[] contactTypes = this._contactTypes.Split(('|'));
						int length = checked((int)contactTypes.Length);
						for (int i = 0; i < length; i = checked(i + 1))
						{
							string contactType = contactTypes[i];
							if (!listValues.Contains(contactType))
							{
								listValues.Add(contactType);
							}
						}
					}
					// Refresh and text fields are also recorded here, but their listValues is
					// empty, so only Communication_Type reaches FillComboListBox.
					if (fieldName.Length > 0)
					{
						filledList.Add(fieldName);
						if ((listValues == null ? false : listValues.Count > 0))
						{
							cFlds.FillComboListBox(listValues, fieldName, sortList, addEmptyValue);
							// Cleared after use so values from one field never carry over to a
							// later one.
							listValues.Clear();
						}
					}
					fieldIndex = checked(fieldIndex + 1);
				}
				// Receives the names already handled in this loop, together with the control set.
				this.FillListBoxes(ref cFlds, ref filledList);
			}
			catch (Exception exception1)
			{
				ProjectData.SetProjectError(exception1);
				gLogs.WriteToLog(ref exception1, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				// Runs even after a logged exception, releasing both lists.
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

		/// <summary>
		/// Dispatches on ctrlAction, and codes other than 200, 300, 600 and 800 do nothing. No path
		/// sets result to true, so the method returns false.
		/// </summary>
		internal override bool RunToolsOption(string fieldName, string buttonText, string fieldValue, int ctrlAction, string currentKeyID)
		{
			bool result = false;
			try
			{
				switch (ctrlAction)
				{
					// When the parent navigator field changes, looks up the matching parent key
					// and writes it into Contacts_KeyID.
					case 200:
					{
						string parentTable = "";
						string parentKeyFld = "";
						string parentKeyID = "";
						if (Operators.CompareString(fieldName, this._parentNavFld, false) == 0)
						{
							parentTable = this._parentTable;
							parentKeyFld = this._parentKeyFld;
							// An empty navigator value leaves parentKeyID empty, so the parent key field
							// is cleared rather than looked up.
							if (fieldValue.Length > 0)
							{
								parentKeyID = gBase.ReadKeyByNavigatorValue(parentTable, fieldName, fieldValue, false);
							}
							this._cFlds.SetFieldValue(parentKeyID, parentKeyFld, "");
						}
						break;
					}
					// Fills the Contacts_ID combo from the active rows of the parent table, sorted
					// and with an empty entry.
					case 300:
					{
						string activeFilter = mData.FILTER_ACTIVE;
						ArrayList parentNavValues = null;
						if (Operators.CompareString(fieldName, this._parentNavFld, false) == 0)
						{
							parentNavValues = gBase.ReadFieldList(this._parentTable, fieldName, activeFilter, "", false, false);
							this._cFlds.FillComboListBox(parentNavValues, fieldName, true, true);
							parentNavValues.Clear();
						}
						break;
					}
					// Prints the Notes text only for the Print button on the Notes field, and
					// skips an empty note.
					case 600:
					{
						if ((Operators.CompareString(fieldName, "Notes", false) != 0 ? false : Operators.CompareString(buttonText, "Print", false) == 0))
						{
							string notesText = this._cFlds.GetFieldValue(fieldName);
							if (notesText.Length > 0)
							{
								gPrintText.PrintText(notesText, null, false, "", "", 0);
							}
						}
						break;
					}
					// Opens the color dialog for any field name passed in, without checking it
					// against the color fields.
					case 800:
					{
						gBase.ShowColorDialog(this._cFlds, fieldName, fieldValue);
						break;
					}
				}
			}
			catch (Exception exception1)
			{
				// Exceptions here are swallowed without being written to the log, unlike the other
				// methods.
				ProjectData.SetProjectError(exception1);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Delegates all checks to gBase.ValidateInput using the design strings. An exception there
		/// counts as invalid input.
		/// </summary>
		internal override bool ValidateDataRow(ref DataRow dRow, bool isNewRecord, bool promptUser)
		{
			bool isValid;
			try
			{
				isValid = gBase.ValidateInput(ref dRow, this._fldNames, this._fldTypes, this._fldLabels, this._fldFormats, this._fldLengths, this._fldRequired, this._fldCalcs, this._fldControls, isNewRecord, promptUser);
			}
			catch (Exception exception1)
			{
				ProjectData.SetProjectError(exception1);
				gLogs.WriteToLog(ref exception1, true, "");
				isValid = false;
				ProjectData.ClearProjectError();
			}
			return isValid;
		}

		/// <summary>
		/// For each customer key, looks up the contact and saves a new Email note dated today with
		/// zero mileage and time. It counts only the saves that report a positive result.
		/// </summary>
		internal void UpdateEmailedCustomers(ref string[] customerKeyIDs, string emailSubject)
		{
			string contactsTable = gApp._tblContacts;
			int notesCreated = 0;
			try
			{
				// A null or empty array skips everything, including the summary log entry.
				if ((customerKeyIDs == null ? false : (int)customerKeyIDs.Length != 0))
				{
					string[] customerKeys = customerKeyIDs;
					int length = checked((int)customerKeys.Length);
					for (int i = 0; i < length; i = checked(i + 1))
					{
						string customerKeyID = customerKeys[i];
						// Empty keys and keys with no matching contact row are skipped silently.
						if (customerKeyID.Length > 0)
						{
							DataRow contactRow = gBase.ReadDataRow(contactsTable, customerKeyID, "", "");
							if (contactRow != null)
							{
								DataRow newNote = this.CreateNewRecord(true, false);
								// Copies the parent's navigator value and name so the note links
								// to its contact the same way the form's parent lookup would.
								newNote["Contacts_ID"] = RuntimeHelpers.GetObjectValue(contactRow["Contacts_ID"]);
								newNote["Contact_Date"] = DateAndTime.Today;
								newNote["Communication_Type"] = "Email";
								newNote["Person_Name"] = RuntimeHelpers.GetObjectValue(contactRow["Full_Name"]);
								newNote["Customer_Request"] = "No";
								// An emailSubject of "Renewal" gives the subject "Email: Renewal".
								newNote["Contact_Subject"] = "Email: ".ToString() + emailSubject;
								newNote["Notes"] = "Email message sent using Emailer.";
								newNote["Mileage"] = 0;
								newNote["Time_Spent"] = 0;
								newNote["Contacts_KeyID"] = customerKeyID;
								// The trailing true and false arguments match the ones passed to
								// CreateNewRecord above.
								if (this.SaveDataRow(ref newNote, true, false, true) > 0)
								{
									notesCreated = checked(notesCreated + 1);
								}
								contactRow = null;
							}
						}
					}
					// The log entry is written whenever the array was non-empty. For keys
					// {"A","","B"} where only A is found and saved, it reads "1 Contact Notes
					// created by Emailer, for message '...' sent."
					string[] logParts = new string[] { Strings.FormatNumber(notesCreated, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault), " Contact Notes created by Emailer, for message '", emailSubject, "' sent." };
					gLogs.WriteErrorLog(string.Concat(logParts), "", false);
				}
			}
			catch (Exception exception1)
			{
				ProjectData.SetProjectError(exception1);
				// Unlike the other handlers here, this one passes false as the second argument to
				// WriteToLog.
				gLogs.WriteToLog(ref exception1, false, "");
				ProjectData.ClearProjectError();
			}
		}
	}
}
