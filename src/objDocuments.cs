/*
 * Defines a documents table whose records hold rich text templates, and merges those templates
 * with rows of another table into an RTF file that is then launched. InitializeDesign copies the
 * pipe-delimited design strings into the base fields, which FillLists, ValidateDataRow and
 * RunToolsOption then read. Editing Document_Body goes through RunToolsOption action 600 and
 * EditRichText, which opens a writer dialog; that dialog's value-changed event writes text back
 * into the form. Printing runs from PrintRTFDocument through UpdateRTFDocumentWithData, which
 * fills [[Field]] tags once per data row and calls UpdateStandardMergeTags, and ends in ExportRTF.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
	/// <summary>
	/// Table object for stored documents and letters; the Ex fields hold its design and are only
	/// copied into the base-class fields by InitializeDesign.
	/// </summary>
	internal class objDocuments : objTbl
	{
		private string _tableNameEx = "System_Documents";

		/// <summary>
		/// Every design string below is split on '|' and matched to these names by index, so each
		/// must keep exactly thirteen entries; adding a field means adding an entry to every list.
		/// </summary>
		private string _fldNamesEx = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Document_Category|Document_TableName|Reference_No|Document_Name|Document_Body|Document_Body_Text|System_Documents_ID";

		/// <summary>
		/// Category, table name and reference number share the single label at index 6, and the two
		/// entries after it are empty.
		/// </summary>
		private string _fldLabelsEx = "System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Category / Table / Reference No.|||Document Name|Document Body|Document Body Text|";

		private string _fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|BIGINT|VARCHAR|TEXT|TEXT|VARCHAR";

		private string _fldLengthsEx = "100|4|4|4|50|0|50|50|0|100|0|0|255";

		private string _fldFormatsEx = "sys|sys|sys|sys|sys|sys|||nt||nogrid||";

		/// <summary>
		/// Only Document_Category (index 6) and Document_Name (index 9) are marked as required.
		/// </summary>
		private string _fldRequiredEx = "||||||x|||x|||";

		private string _fldVisibleEx = "|x|x||||x|x|x|x|x|g|";

		private string _fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM||||||@RTFTEXT([Document_Body])|[Document_Name] - [Reference_No]";

		/// <summary>
		/// Document_Category uses "cbo-add" and Document_TableName uses plain "cbo"; FillLists
		/// fills only the table-name list itself and leaves the category list to FillListBoxes.
		/// </summary>
		private string _fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt|cbo-add|cbo|txt-ro|txt|rtf-12|txt|txt";

		/// <summary>
		/// The single "Edit" entry sits at index 10, Document_Body, which matches the field that
		/// RunToolsOption action 600 handles.
		/// </summary>
		private string _fldButtonsEx = "||||||||||Edit||";

		private string _fldWidthsEx = "1|1|1|1|1|0.5|1.4|1.4|1.2|1|1|1|1";

		private string _fldGroupsEx = "|1+|||||2+||||||";

		private string _fldSectionsEx = "||||||||||||";

		private string _navigatorFldEx;

		private string _copyFieldEx = "Document_Name";

		private string _dupCheckFldEx;

		private string _colorFldEx = "Document_Category";

		private string _colorFieldsEx = "IsActive|Document_Category|Document_TableName";

		/// <summary>
		/// Reference_No is the auto-numbered field and starts from the value in the next field.
		/// </summary>
		private string _autoNumFieldEx = "Reference_No";

		private int _autoNumStartEx = 100000;

		private string _column2FieldEx = "";

		private string _crossLinkFldEx = "";

		private string _newButtonOptionsEX = "";

		private string _defSortEx = "Document_Name ASC, Reference_No ASC";

		private string _defLabelTemplateEx;

		private string _formTitleEx = "Documents & Letters";

		private int _defaultColumnWidthEx = 450;

		private int _defaultColumnWidthEx2 = 260;

		private string _filterFieldsEx = "IsActive|Document_Category|Document_TableName";

		private string _parentTableEx = "";

		private string _parentKeyFldEx = "";

		private string _parentNavFldEx = "";

		private string _childTablesEx = "";

		private string _optionBtnsEx = "";

		private string _optionSheetBtnsEx;

		private string _newItemOptionsEx = "";

		/// <summary>
		/// Backing field for the dialog; assign it only through the property below so that the
		/// event handler follows the instance.
		/// </summary>
		dlgDocWriter __dlgDocWriter;

		/// <summary>
		/// Replaced by a page break in every merged copy, including the last one, unlike [[NEW
		/// PAGE]].
		/// </summary>
		string _concatenatedPageBreak;

		/// <summary>
		/// Merge rows whose first column equals this marker are skipped.
		/// </summary>
		string _noData;

		private dlgDocWriter _dlgDocWriter
		{
			get
			{
				return __dlgDocWriter;
			}
			// The setter detaches the handler from the old dialog before attaching it to the new
			// one, so at most one dialog feeds this object. Setting null, as EditRichText does on
			// exit, stops further events.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				dlgDocWriter._RequestValueChangedEventHandler valueChangedHandler = _dlgDocWriter__RequestValueChanged;
				if (__dlgDocWriter != null)
				{
					__dlgDocWriter._RequestValueChanged -= valueChangedHandler;
				}
				__dlgDocWriter = value;
				if (__dlgDocWriter != null)
				{
					__dlgDocWriter._RequestValueChanged += valueChangedHandler;
				}
			}
		}

		/// <summary>
		/// Derives the navigator and duplicate-check names from the table name, giving
		/// "System_Documents_ID", which matches the last field name. _optionSheetBtnsEx copies
		/// whatever _optionBtnsEx holds at this point, which is empty.
		/// </summary>
		public objDocuments()
		{
			_navigatorFldEx = _tableNameEx + "_ID";
			_dupCheckFldEx = _tableNameEx + "_ID";
			_defLabelTemplateEx = "[" + _tableNameEx + "_ID]";
			_optionSheetBtnsEx = _optionBtnsEx;
			_dlgDocWriter = null;
			_concatenatedPageBreak = "[[MULTPAGE]]";
			_noData = "<<NO DATA>>";
		}

		/// <summary>
		/// Must run before FillLists, ValidateDataRow or RunToolsOption, because they split the
		/// base fields set here. Calling it again resets the design but keeps the existing _newTbl.
		/// Any failure is logged and not rethrown.
		/// </summary>
		internal override void InitializeDesign()
		{
			try
			{
				_allowEditWithoutParentKey = false;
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
				_altSectionKey = "";
				// The empty table is built from the names and types only on the first call.
				if (_newTbl == null)
				{
					_newTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName, false);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Uses the shared current connection rather than one of its own.
		/// </summary>
		internal override string ActiveConnection()
		{
			return mData.CurrentConnectionString;
		}

		/// <summary>
		/// Holds nothing to release; it only clears the VB project error state.
		/// </summary>
		internal override void CloseTableObject()
		{
			try
			{
				ProjectData.ClearProjectError();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		/// <summary>
		/// Walks the fields by index and fills each field's list according to its control type.
		/// Names handled here are collected in filledList, and that list is then passed to
		/// FillListBoxes. With this design, the txt fields get type-ahead lists, Document_TableName
		/// gets the custom table names, and Document_Category is left to FillListBoxes.
		/// </summary>
		internal override void FillLists(ref ctrlFlds cFlds)
		{
			ArrayList listValues = new ArrayList();
			ArrayList filledList = new ArrayList();
			string[] fieldNames = _fldNames.Split('|');
			string[] fieldControls = _fldControls.Split('|');
			checked
			{
				try
				{
					_ = mData.FILTER_ACTIVE;
					string fieldName = "";
					bool sortList = true;
					bool addEmptyValue = true;
					int lastIndex = fieldControls.GetUpperBound(0);
					int fieldIndex = 0;
					while (true)
					{
						int currentIndex = fieldIndex;
						int endIndex = lastIndex;
						if (currentIndex > endIndex)
						{
							break;
						}
						fieldName = fieldNames[fieldIndex];
						sortList = true;
						addEmptyValue = true;
						// Fields with "cbo-refresh" controls are handed to action 300 of
						// RunToolsOption and are added to filledList.
						if (Operators.CompareString(fieldControls[fieldIndex], "cbo-refresh", TextCompare: false) != 0 && Operators.CompareString(fieldControls[fieldIndex], "cbo-refresh-", TextCompare: false) != 0)
						{
							// StartsWith also matches "txt-ro", so Reference_No gets a type-ahead
							// list too.
							if (Operators.CompareString(fieldControls[fieldIndex], "txt", TextCompare: false) == 0 || fieldControls[fieldIndex].StartsWith("txt"))
							{
								TypeAheadFillList(fieldName);
							}
							else if (Operators.CompareString(fieldName, "Document_TableName", TextCompare: false) == 0)
							{
								// The table-name choices come from the pipe-separated custom-table
								// setting, one entry per name.
								string[] customTables = gApp.TABLES_CUSTOM.Split('|');
								foreach (string customTable in customTables)
								{
									listValues.Add(customTable);
								}
							}
							else
							{
								// Clearing the name keeps the field out of filledList. For
								// example, Document_Category ("cbo-add") ends up here.
								fieldName = "";
							}
						}
						else
						{
							RunToolsOption(fieldName, "", "", 300, "");
						}
						// listValues is shared across fields and is cleared after each fill, so
						// the next field starts from an empty list.
						if (fieldName.Length > 0)
						{
							filledList.Add(fieldName);
							if (listValues != null && listValues.Count > 0)
							{
								cFlds.FillComboListBox(listValues, fieldName, sortList, addEmptyValue);
								listValues.Clear();
							}
						}
						fieldIndex++;
					}
					FillListBoxes(ref cFlds, ref filledList);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex);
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
		}

		/// <summary>
		/// Dispatches on ctrlAction: 200 resolves a parent key, 300 fills a parent list, 600 edits
		/// rich text and 800 opens a colour dialog; the other codes do nothing. result is never set
		/// to true, so every path returns false.
		/// </summary>
		internal override bool RunToolsOption(string fieldName, string buttonText, string fieldValue, int ctrlAction = 100, string currentKeyID = "")
		{
			bool result = false;
			try
			{
				switch (ctrlAction)
				{
				case 200:
				{
					string parentTable = _parentTable;
					string parentKeyFld = _parentKeyFld;
					string parentKeyID = string.Empty;
					// _parentNavFld is empty in this design, so only an empty fieldName gets past
					// this check.
					if (Operators.CompareString(fieldName, _parentNavFld, TextCompare: false) != 0)
					{
						break;
					}
					parentTable = _parentTable;
					parentKeyFld = _parentKeyFld;
					// An empty value leaves parentKeyID empty, so the parent key field is cleared.
					if (fieldValue.Length > 0)
					{
						parentKeyID = gBase.ReadKeyByNavigatorValue(parentTable, fieldName, fieldValue, false);
					}
					_cFlds.SetFieldValue(parentKeyID, parentKeyFld, "");
					break;
				}
				case 300:
				{
					// Loads the active values of the parent navigator field and refills that combo
					// list, sorted and with an empty entry.
					string filter = mData.FILTER_ACTIVE;
					ArrayList parentNavValues = null;
					if (Operators.CompareString(fieldName, _parentNavFld, TextCompare: false) != 0)
					{
						break;
					}
					parentNavValues = gBase.ReadFieldList(_parentTable, fieldName, filter);
					_cFlds.FillComboListBox(parentNavValues, fieldName, true, true);
					parentNavValues.Clear();
					break;
				}
				case 400:
					break;
				case 600:
				{
					// Only Document_Body opens the writer. The table name passed along decides
					// which merge fields the dialog offers.
					if (Operators.CompareString(fieldName, "Document_Body", TextCompare: false) != 0)
					{
						break;
					}
					string documentBody = _cFlds.GetFieldValue(fieldName);
					string documentTableName = _cFlds.GetFieldValue("Document_TableName");
					// The form field is overwritten only when the editor reports success;
					// otherwise it keeps its old value.
					if (EditRichText(ref documentBody, fieldName, documentTableName))
					{
						_cFlds.SetFieldValue(documentBody, fieldName, "");
					}
					break;
				}
				case 800:
				{
					// Action 800 opens the colour dialog for the field.
					gBase.ShowColorDialog(_cFlds, fieldName, fieldValue);
					break;
				}
				case 100:
					break;
				case 500:
					break;
				case 700:
					break;
				case 900:
					break;
				case 910:
					break;
				case 915:
					break;
				default:
					break;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Validation is entirely delegated to the shared routine and fed every design string of
		/// this table. An exception counts as a failed validation.
		/// </summary>
		internal override bool ValidateDataRow(ref DataRow dRow, bool isNewRecord = false, bool promptUser = false)
		{
			bool result = false;
			try
			{
				result = gBase.ValidateInput(ref dRow, _fldNames, _fldTypes, _fldLabels, _fldFormats, _fldLengths, _fldRequired, _fldCalcs, _fldControls, isNewRecord, promptUser);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Opens the writer dialog on rtfData and returns true only if the dialog reports success,
		/// in which case rtfData holds the edited text. The merge-field list comes from the visible
		/// fields of the table named by tableName.
		/// </summary>
		private bool EditRichText(ref string rtfData, string fieldName, string tableName)
		{
			bool result = false;
			bool isExternalDB = false;
			objTbl tableObject = null;
			string documentFields = "";
			string setting = null;
			string recordKeyID = "";
			try
			{
				// A new dialog is created when none exists or the old one is disposed. Assigning
				// it through the property attaches the value-changed handler.
				if (_dlgDocWriter == null)
				{
					_dlgDocWriter = new dlgDocWriter();
				}
				else if (_dlgDocWriter.IsDisposed)
				{
					_dlgDocWriter = new dlgDocWriter();
				}
				if (tableName.Length > 0)
				{
					// The isExternalDB flag is filled by the lookup but not used afterwards.
					tableObject = gBase.ReferenceToTableObject(ref isExternalDB, tableName);
				}
				if (tableObject != null)
				{
					// Only fields with a non-empty visibility flag are offered as merge fields. If
					// this list comes out empty for a named table, the writer dialog is never
					// shown and the method returns false; a document with no table is edited
					// without merge fields.
					string[] fieldNames = tableObject._fldNames.Split('|');
					string[] visibleFlags = tableObject._fldVisible.Split('|');
					int upperBound = fieldNames.GetUpperBound(0);
					checked
					{
						for (int i = 0; i <= upperBound; i++)
						{
							if (visibleFlags[i].Length > 0)
							{
								documentFields = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(documentFields, (object)fieldNames[i]), (object)"|"));
							}
						}
						fieldNames = null;
						visibleFlags = null;
						documentFields = documentFields.TrimEnd('|');
					}
				}
				// Dialog settings are stored per field under a key such as "Document_Body-PRT".
				// When nothing is stored, the four-part default is used.
				setting = gPrefs.ReadSetting(_tableName, fieldName + "-PRT");
				if (setting.Length == 0)
				{
					setting = "50|50|50|50";
				}
				if (_cFlds != null)
				{
					// The key of the record on the form is passed so the dialog can tie its
					// changes to that record.
					recordKeyID = _cFlds.GetFieldValue(_keyFld);
				}
				if (documentFields.Length > 0 || tableName.Length == 0)
				{
					// For example, "Document_Body" gives the title "Edit Document Body".
					string fieldCaption = fieldName.Replace("_", " ");
					string title = "Edit " + fieldCaption;
					int docIndex = 0;
					if (_dlgDocWriter.ShowDocWriter(ref title, ref rtfData, ref setting, ref docIndex, documentFields, false, true, fieldName, recordKeyID))
					{
						result = true;
						// The possibly changed settings are written back only after a successful
						// edit.
						gPrefs.SaveSetting(_tableName, fieldName + "-PRT", setting);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			finally
			{
				// Clearing the dialog here also detaches the event handler, even after an
				// exception.
				_dlgDocWriter = null;
			}
			return result;
		}

		/// <summary>
		/// Raised by the writer dialog; it copies the RTF into the named field on the open form. It
		/// is ignored when the name is empty or no form is attached.
		/// </summary>
		private void _dlgDocWriter__RequestValueChanged(string fieldName, string rtfData)
		{
			try
			{
				if (fieldName.Length > 0 && _cFlds != null)
				{
					_cFlds.SetFieldValue(rtfData, fieldName, "");
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Loads the named document, merges it with data from its table, and exports and launches
		/// the result. Nothing is produced when the document is missing, its text column is empty
		/// or the merge fails.
		/// </summary>
		internal void PrintRTFDocument(string documentName, bool showPreview, string recordKeyID, string currentFilter, string tableName)
		{
			DataTable mergeTable = null;
			string docTableName = "";
			string rtfText = "";
			string mergeFldNames = "";
			string mergeFldTypes = "";
			try
			{
				DataRow documentRow = ReadDataRow("", documentName);
				if (documentRow != null)
				{
					// A table named on the document takes precedence, and the caller's tableName
					// is used only as a fallback.
					docTableName = documentRow["Document_TableName"].ToString();
					if (docTableName.Length == 0)
					{
						docTableName = tableName;
					}
					rtfText = documentRow["Document_Body_Text"].ToString();
					// The text column only gates the print; the RTF body is what gets merged.
					if (rtfText.Length > 0)
					{
						rtfText = documentRow["Document_Body"].ToString();
						if (docTableName.Length > 0)
						{
							// A record key replaces the caller's filter. For example, key O'Neil
							// becomes KeyField = 'O''Neil' with the quote doubled.
							if (recordKeyID.Length > 0)
							{
								currentFilter = _keyFld + " = '" + recordKeyID.Replace("'", "''") + "'";
							}
							mergeTable = gBase.ReadTableData(docTableName, false, 0, currentFilter);
							// The names and types come back as aligned pipe lists, which
							// UpdateRTFDocumentWithData splits by the same index.
							mData.DesignFieldsTypesByTable(ref mergeFldNames, ref mergeFldTypes, docTableName);
						}
						// With no table name, mergeTable stays null, and only the standard tags
						// such as dates and company info are filled.
						if (UpdateRTFDocumentWithData(ref rtfText, ref mergeTable, mergeFldNames, mergeFldTypes))
						{
							ExportRTF(rtfText, documentName);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Writes the RTF to a temporary .rtf file named after the cleaned document name and opens
		/// it. Empty RTF produces no file and nothing is launched.
		/// </summary>
		internal void ExportRTF(string rtfData, string documentName = "")
		{
			string cleanName = gText.CleanupFileName(documentName);
			string tempFile = gFiles.CreateTempDirTempFile(".rtf", cleanName);
			CtrlRTFI ctrlRTFI = new CtrlRTFI();
			checked
			{
				try
				{
					if (rtfData.Length > 0)
					{
						ctrlRTFI.Rtf = rtfData;
						if (tempFile.Length > 0)
						{
							ctrlRTFI.SaveFile(tempFile);
							// The file is launched only if the save actually created it.
							if (File.Exists(tempFile))
							{
								gFiles.LaunchFile(tempFile, 0);
							}
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex);
					ProjectData.ClearProjectError();
				}
				finally
				{
					// The rich text control is disposed whether or not the save succeeded.
					if (ctrlRTFI != null)
					{
						ctrlRTFI.Dispose();
						ctrlRTFI = null;
					}
				}
			}
		}

		/// <summary>
		/// Stores RTF coming back from the writer into Document_Body and saves the form, but only
		/// when the form shows the same document. Example: form key "" and documentKeyID "K1" is
		/// treated as a match; form key "K2" skips the update.
		/// </summary>
		internal void UpdateRTFFromWriter(ref string rtfData, string documentKeyID)
		{
			try
			{
				if (_cFlds != null)
				{
					string fieldValue = _cFlds.GetFieldValue(_keyFld);
					if (fieldValue.Length == 0)
					{
						fieldValue = documentKeyID;
					}
					if (Operators.CompareString(fieldValue, documentKeyID, TextCompare: false) == 0)
					{
						_cFlds.SetFieldValue(rtfData, "Document_Body", "");
						SaveFormChanges(false, false, false);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Builds one copy of the template for each data row, replacing [[Field]] tags with that
		/// row's values, and then joins the copies into a single RTF string in rtfText. Returns
		/// false only when an exception is caught. Without a table, only the standard tags are
		/// filled.
		/// </summary>
		internal bool UpdateRTFDocumentWithData(ref string rtfText, ref DataTable dtTbl, string mergeFldNames, string mergeFldTypes)
		{
			bool result = true;
			string tagOpen = "[[";
			string tagClose = "]]";
			string[] mergedCopies = new string[1];
			int copyIndex = -1;
			int fieldIndex = 0;
			int tagIndex = 0;
			int rowNumber = 0;
			checked
			{
				try
				{
					if (dtTbl != null)
					{
						// The four arrays start from two source lists: tags and formats are
						// rewritten in place below, while fieldNames and fieldTypes keep the raw
						// values.
						string[] fieldNames = mergeFldNames.Split('|');
						string[] mergeTags = mergeFldNames.Split('|');
						string[] fieldTypes = mergeFldTypes.Split('|');
						string[] fieldFormats = mergeFldTypes.Split('|');
						int upperBound = mergeTags.GetUpperBound(0);
						fieldIndex = 0;
						while (true)
						{
							int currentIndex = fieldIndex;
							int endIndex = upperBound;
							if (currentIndex > endIndex)
							{
								break;
							}
							// mergeTags now holds the tags in the form "[[Field]]", while fieldNames
							// keeps the plain column names in the same order. Both arrays, and
							// fieldTypes and fieldFormats, must stay aligned by index.
							mergeTags[fieldIndex] = tagOpen + mergeTags[fieldIndex] + tagClose;
							fieldIndex++;
						}
						int formatUpperBound = fieldFormats.GetUpperBound(0);
						// Maps database types to .NET format strings, for example BIGINT to "n0"
						// and DATETIME to "d". Unlisted types get "" and are later inserted as
						// escaped text.
						for (fieldIndex = 0; fieldIndex <= formatUpperBound; fieldIndex++)
						{
							switch (fieldFormats[fieldIndex])
							{
							case "NUMERIC":
							case "DECIMAL":
								fieldFormats[fieldIndex] = "n2";
								break;
							case "INT":
							case "BIGINT":
								fieldFormats[fieldIndex] = "n0";
								break;
							case "DATE":
							case "DATETIME":
								fieldFormats[fieldIndex] = "d";
								break;
							case "TIME":
								fieldFormats[fieldIndex] = "t";
								break;
							default:
								fieldFormats[fieldIndex] = "";
								break;
							}
						}
						// The key of the last row identifies the final copy, which drops its [[NEW
						// PAGE]] break.
						string lastRowKey = dtTbl.Rows[dtTbl.Rows.Count - 1][_keyFld].ToString();
						IEnumerator rowEnumerator = null;
						try
						{
							rowEnumerator = dtTbl.Rows.GetEnumerator();
							while (rowEnumerator.MoveNext())
							{
								DataRow record = (DataRow)rowEnumerator.Current;
								rowNumber++;
								// Rows with the no-data marker are skipped, but rowNumber still
								// counts them, so the progress text numbers every row.
								if (Operators.CompareString(record[0].ToString(), _noData, TextCompare: false) == 0)
								{
									continue;
								}
								// Every row starts again from the untouched template.
								string docCopy = rtfText;
								if (docCopy.Length <= 0)
								{
									continue;
								}
								gWait.ShowProgressBar("Please wait... updating document " + rowNumber.ToString() + "...");
								int tagUpperBound = mergeTags.GetUpperBound(0);
								tagIndex = 0;
								while (true)
								{
									int currentTagIndex = tagIndex;
									int endTagIndex = tagUpperBound;
									if (currentTagIndex > endTagIndex)
									{
										break;
									}
									if (docCopy.Contains(mergeTags[tagIndex]))
									{
										// fieldTypes keeps the raw type names so that image columns
										// can still be recognised after fieldFormats has been turned
										// into format strings.
										if (Operators.CompareString(fieldTypes[tagIndex].ToUpper(), mData.FLDTYPE_IMAGE, TextCompare: false) == 0)
										{
											if (!Information.IsDBNull(record[fieldNames[tagIndex]]))
											{
												CtrlRTFI ctrlRTFI = new CtrlRTFI();
												// The image bytes go through a temp file and the
												// clipboard into a fresh rich text control, so the
												// user's clipboard contents are replaced. The tag
												// becomes that control's complete RTF.
												string tempFileName = Path.GetTempFileName();
												byte[] buffer = (byte[])record[fieldNames[tagIndex]];
												File.WriteAllBytes(tempFileName, buffer);
												if (File.Exists(tempFileName))
												{
													Clipboard.SetDataObject((object)Image.FromFile(tempFileName));
													DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
													if (ctrlRTFI.CanPaste(format))
													{
														ctrlRTFI.Paste(format);
														docCopy = docCopy.Replace(mergeTags[tagIndex], ctrlRTFI.Rtf);
													}
												}
												ctrlRTFI.Dispose();
												buffer = null;
											}
											else
											{
												docCopy = docCopy.Replace(mergeTags[tagIndex], "");
											}
										}
										else if (record[fieldNames[tagIndex]] == null)
										{
											docCopy = docCopy.Replace(mergeTags[tagIndex], "");
										}
										else if (fieldFormats[tagIndex].Length > 0)
										{
											// Example: format "n2" with value 1234.5 gives
											// "1,234.50" under an English (US) culture; the output
											// follows the current culture.
											string replaceValue = string.Format("{0:" + fieldFormats[tagIndex] + "}", RuntimeHelpers.GetObjectValue(record[fieldNames[tagIndex]]));
											docCopy = docCopy.Replace(mergeTags[tagIndex], replaceValue);
										}
										else
										{
											string fieldText = record[fieldNames[tagIndex]].ToString();
											// Carriage returns become RTF paragraph marks so that
											// multi-line values keep their line breaks; other RTF
											// control characters such as braces or backslashes are
											// escaped first.
											fieldText = fieldText.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}");
											fieldText = fieldText.Replace("\r", "\\par");
											docCopy = docCopy.Replace(mergeTags[tagIndex], fieldText);
										}
									}
									// Example: with three rows, the third row's key matches, so
									// its [[NEW PAGE]] is removed while rows one and two get
									// \page. A single-row table never counts as last.
									bool lastRecord = Operators.CompareString(record[_keyFld].ToString(), lastRowKey, TextCompare: false) == 0 && dtTbl.Rows.Count > 1;
									UpdateStandardMergeTags(ref docCopy, lastRecord);
									tagIndex++;
								}
								copyIndex++;
								// The array grows by one slot per merged row; copyIndex starts at -1, so
								// the first row lands at index 0.
								mergedCopies = (string[])Utils.CopyArray(mergedCopies, new string[copyIndex + 1]);
								mergedCopies[copyIndex] = docCopy;
								// Example: "{\rtf1 A}" followed by "{\rtf1 B}" becomes "{\rtf1
								// A{\rtf1 B}" after joining. TrimEnd removes every trailing brace
								// of the earlier copy, not just one.
								if (copyIndex > 0)
								{
									mergedCopies[copyIndex - 1] = mergedCopies[copyIndex - 1].Trim();
									mergedCopies[copyIndex - 1] = mergedCopies[copyIndex - 1].TrimEnd('}');
								}
							}
						}
						finally
						{
							if (rowEnumerator is IDisposable)
							{
								(rowEnumerator as IDisposable).Dispose();
							}
						}
						// If every row was skipped, the array still holds its single null slot,
						// and Join returns an empty string.
						rtfText = string.Join("", mergedCopies);
						fieldNames = null;
						mergeTags = null;
						fieldTypes = null;
						fieldFormats = null;
					}
					else
					{
						UpdateStandardMergeTags(ref rtfText, false);
					}
					// Trailing carriage returns are removed from the final text in both branches.
					rtfText = rtfText.TrimEnd('\r');
					return result;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					result = false;
					gLogs.WriteToLog(ref ex);
					ProjectData.ClearProjectError();
					return result;
				}
				finally
				{
					mergedCopies = null;
					gWait.ShowProgressBar("");
				}
			}
		}

		/// <summary>
		/// Replaces the fixed tags: page breaks, today's date in short and long form, four logo
		/// images and ten company info texts. The logo and info lookups run before the try block,
		/// so errors there go to the caller instead of this method's log.
		/// </summary>
		private void UpdateStandardMergeTags(ref string thisDoc, bool isLastRecord)
		{
			string shortDate = Strings.Format(DateTime.Today, "Short Date");
			string longDate = Strings.Format(DateTime.Today, "Long Date");
			string shortDateTag = "[[Short Date]]";
			string longDateTag = "[[Long Date]]";
			string newPageTag = "[[NEW PAGE]]";
			string image1Tag = "[[Image1]]";
			string logo1File = gBase.CompanyLogoByIndex(1);
			string image2Tag = "[[Image2]]";
			string logo2File = gBase.CompanyLogoByIndex(2);
			string image3Tag = "[[Image3]]";
			string logo3File = gBase.CompanyLogoByIndex(3);
			string image4Tag = "[[Image4]]";
			string logo4File = gBase.CompanyLogoByIndex(4);
			string infoText1Tag = "[[InfoText1]]";
			string infoText2Tag = "[[InfoText2]]";
			string infoText3Tag = "[[InfoText3]]";
			string infoText4Tag = "[[InfoText4]]";
			string infoText5Tag = "[[InfoText5]]";
			string infoText6Tag = "[[InfoText6]]";
			string infoText7Tag = "[[InfoText7]]";
			string infoText8Tag = "[[InfoText8]]";
			string infoText9Tag = "[[InfoText9]]";
			string infoText10Tag = "[[InfoText10]]";
			string companyInfo1 = gBase.CompanyInfoByIndex(1);
			string companyInfo2 = gBase.CompanyInfoByIndex(2);
			string companyInfo3 = gBase.CompanyInfoByIndex(3);
			string companyInfo4 = gBase.CompanyInfoByIndex(4);
			string companyInfo5 = gBase.CompanyInfoByIndex(5);
			string companyInfo6 = gBase.CompanyInfoByIndex(6);
			string companyInfo7 = gBase.CompanyInfoByIndex(7);
			string companyInfo8 = gBase.CompanyInfoByIndex(8);
			string companyInfo9 = gBase.CompanyInfoByIndex(9);
			string companyInfo10 = gBase.CompanyInfoByIndex(10);
			try
			{
				// [[NEW PAGE]] must be handled before the copies are joined; the last record loses
				// it so the output does not end with an empty page.
				if (thisDoc.Contains(newPageTag))
				{
					thisDoc = ((!isLastRecord) ? thisDoc.Replace(newPageTag, "\\page") : thisDoc.Replace(newPageTag, ""));
				}
				if (thisDoc.Contains(_concatenatedPageBreak))
				{
					thisDoc = thisDoc.Replace(_concatenatedPageBreak, "\\page");
				}
				if (thisDoc.Contains(shortDateTag))
				{
					thisDoc = thisDoc.Replace(shortDateTag, shortDate);
				}
				if (thisDoc.Contains(longDateTag))
				{
					thisDoc = thisDoc.Replace(longDateTag, longDate);
				}
				// Each logo is pasted through the clipboard into its own control. If the file is
				// missing or cannot be pasted, the tag is left as it is.
				if (thisDoc.Contains(image1Tag))
				{
					CtrlRTFI ctrlRTFI = new CtrlRTFI();
					if (File.Exists(logo1File))
					{
						Clipboard.SetDataObject((object)Image.FromFile(logo1File));
						DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
						if (ctrlRTFI.CanPaste(format))
						{
							ctrlRTFI.Paste(format);
							thisDoc = thisDoc.Replace(image1Tag, ctrlRTFI.Rtf);
						}
					}
					ctrlRTFI.Dispose();
				}
				if (thisDoc.Contains(image2Tag))
				{
					CtrlRTFI ctrlRTFI2 = new CtrlRTFI();
					if (File.Exists(logo2File))
					{
						Clipboard.SetDataObject((object)Image.FromFile(logo2File));
						DataFormats.Format format2 = DataFormats.GetFormat(DataFormats.Bitmap);
						if (ctrlRTFI2.CanPaste(format2))
						{
							ctrlRTFI2.Paste(format2);
							thisDoc = thisDoc.Replace(image2Tag, ctrlRTFI2.Rtf);
						}
					}
					ctrlRTFI2.Dispose();
				}
				if (thisDoc.Contains(image3Tag))
				{
					CtrlRTFI ctrlRTFI3 = new CtrlRTFI();
					if (File.Exists(logo3File))
					{
						Clipboard.SetDataObject((object)Image.FromFile(logo3File));
						DataFormats.Format format3 = DataFormats.GetFormat(DataFormats.Bitmap);
						if (ctrlRTFI3.CanPaste(format3))
						{
							ctrlRTFI3.Paste(format3);
							thisDoc = thisDoc.Replace(image3Tag, ctrlRTFI3.Rtf);
						}
					}
					ctrlRTFI3.Dispose();
				}
				if (thisDoc.Contains(image4Tag))
				{
					CtrlRTFI ctrlRTFI4 = new CtrlRTFI();
					if (File.Exists(logo4File))
					{
						Clipboard.SetDataObject((object)Image.FromFile(logo4File));
						DataFormats.Format format4 = DataFormats.GetFormat(DataFormats.Bitmap);
						if (ctrlRTFI4.CanPaste(format4))
						{
							ctrlRTFI4.Paste(format4);
							thisDoc = thisDoc.Replace(image4Tag, ctrlRTFI4.Rtf);
						}
					}
					ctrlRTFI4.Dispose();
				}
				// A leftover [[Image1]] is removed, while unreplaced [[Image2]] to [[Image4]] tags
				// stay in the text.
				if (thisDoc.Contains(image1Tag))
				{
					thisDoc = thisDoc.Replace(image1Tag, "");
				}
				// Company info values are inserted as returned, without the brace and backslash
				// escaping that merge field values get.
				if (thisDoc.Contains(infoText1Tag))
				{
					thisDoc = thisDoc.Replace(infoText1Tag, companyInfo1);
				}
				if (thisDoc.Contains(infoText2Tag))
				{
					thisDoc = thisDoc.Replace(infoText2Tag, companyInfo2);
				}
				if (thisDoc.Contains(infoText3Tag))
				{
					thisDoc = thisDoc.Replace(infoText3Tag, companyInfo3);
				}
				if (thisDoc.Contains(infoText4Tag))
				{
					thisDoc = thisDoc.Replace(infoText4Tag, companyInfo4);
				}
				if (thisDoc.Contains(infoText5Tag))
				{
					thisDoc = thisDoc.Replace(infoText5Tag, companyInfo5);
				}
				if (thisDoc.Contains(infoText6Tag))
				{
					thisDoc = thisDoc.Replace(infoText6Tag, companyInfo6);
				}
				if (thisDoc.Contains(infoText7Tag))
				{
					thisDoc = thisDoc.Replace(infoText7Tag, companyInfo7);
				}
				if (thisDoc.Contains(infoText8Tag))
				{
					thisDoc = thisDoc.Replace(infoText8Tag, companyInfo8);
				}
				if (thisDoc.Contains(infoText9Tag))
				{
					thisDoc = thisDoc.Replace(infoText9Tag, companyInfo9);
				}
				if (thisDoc.Contains(infoText10Tag))
				{
					thisDoc = thisDoc.Replace(infoText10Tag, companyInfo10);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, false);
				ProjectData.ClearProjectError();
			}
		}
	}
}
