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
	internal class objDocuments : objTbl
	{
		private string _tableNameEx = "System_Documents";

		private string _fldNamesEx = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Document_Category|Document_TableName|Reference_No|Document_Name|Document_Body|Document_Body_Text|System_Documents_ID";

		private string _fldLabelsEx = "System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Category / Table / Reference No.|||Document Name|Document Body|Document Body Text|";

		private string _fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|BIGINT|VARCHAR|TEXT|TEXT|VARCHAR";

		private string _fldLengthsEx = "100|4|4|4|50|0|50|50|0|100|0|0|255";

		private string _fldFormatsEx = "sys|sys|sys|sys|sys|sys|||nt||nogrid||";

		private string _fldRequiredEx = "||||||x|||x|||";

		private string _fldVisibleEx = "|x|x||||x|x|x|x|x|g|";

		private string _fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM||||||@RTFTEXT([Document_Body])|[Document_Name] - [Reference_No]";

		private string _fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt|cbo-add|cbo|txt-ro|txt|rtf-12|txt|txt";

		private string _fldButtonsEx = "||||||||||Edit||";

		private string _fldWidthsEx = "1|1|1|1|1|0.5|1.4|1.4|1.2|1|1|1|1";

		private string _fldGroupsEx = "|1+|||||2+||||||";

		private string _fldSectionsEx = "||||||||||||";

		private string _navigatorFldEx;

		private string _copyFieldEx = "Document_Name";

		private string _dupCheckFldEx;

		private string _colorFldEx = "Document_Category";

		private string _colorFieldsEx = "IsActive|Document_Category|Document_TableName";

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

		dlgDocWriter __dlgDocWriter;

		string _concatenatedPageBreak;

		string _noData;

		private dlgDocWriter _dlgDocWriter
		{
			get
			{
				return __dlgDocWriter;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Unhooks the handler from the old dialog before hooking it to the new one, so a
				// replaced dialog can no longer push values into the fields.
				dlgDocWriter._RequestValueChangedEventHandler value2 = _dlgDocWriter__RequestValueChanged;
				if (__dlgDocWriter != null)
				{
					__dlgDocWriter._RequestValueChanged -= value2;
				}
				__dlgDocWriter = value;
				if (__dlgDocWriter != null)
				{
					__dlgDocWriter._RequestValueChanged += value2;
				}
			}
		}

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
				if (_newTbl == null)
				{
					_newTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName, false);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2);
				ProjectData.ClearProjectError();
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
				ProjectData.ClearProjectError();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		internal override void FillLists(ref ctrlFlds cFlds)
		{
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			string[] array = _fldNames.Split('|');
			string[] array2 = _fldControls.Split('|');
			checked
			{
				try
				{
					_ = mData.FILTER_ACTIVE;
					string text = "";
					bool flag = true;
					bool flag2 = true;
					int num = array2.GetUpperBound(0);
					int num2 = 0;
					while (true)
					{
						int num3 = num2;
						int num4 = num;
						if (num3 > num4)
						{
							break;
						}
						text = array[num2];
						flag = true;
						flag2 = true;
						// cbo-refresh controls are filled through the case 300 handler, which
						// returns early unless the field is the parent navigator field. All other
						// controls are filled here.
						if (Operators.CompareString(array2[num2], "cbo-refresh", TextCompare: false) != 0 && Operators.CompareString(array2[num2], "cbo-refresh-", TextCompare: false) != 0)
						{
							if (Operators.CompareString(array2[num2], "txt", TextCompare: false) == 0 || array2[num2].StartsWith("txt"))
							{
								TypeAheadFillList(text);
							}
							else if (Operators.CompareString(text, "Document_TableName", TextCompare: false) == 0)
							{
								// The table-name combo lists the custom tables, split on '|'.
								string[] array3 = gApp.TABLES_CUSTOM.Split('|');
								foreach (string value in array3)
								{
									arrayList.Add(value);
								}
							}
							else
							{
								// Clearing the name keeps this field out of the list-box fill
								// below.
								text = "";
							}
						}
						else
						{
							RunToolsOption(text, "", "", 300, "");
						}
						if (text.Length > 0)
						{
							arrayList2.Add(text);
							if (arrayList != null && arrayList.Count > 0)
							{
								cFlds.FillComboListBox(arrayList, text, flag, flag2);
								arrayList.Clear();
							}
						}
						num2++;
					}
					FillListBoxes(ref cFlds, ref arrayList2);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					gLogs.WriteToLog(ref ex2);
					ProjectData.ClearProjectError();
				}
				finally
				{
					if (arrayList != null)
					{
						arrayList.Clear();
						arrayList = null;
					}
					if (arrayList2 != null)
					{
						arrayList2.Clear();
						arrayList2 = null;
					}
					array = null;
					array2 = null;
				}
			}
		}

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
					string empty = string.Empty;
					if (Operators.CompareString(fieldName, _parentNavFld, TextCompare: false) != 0)
					{
						break;
					}
					parentTable = _parentTable;
					parentKeyFld = _parentKeyFld;
					if (fieldValue.Length > 0)
					{
						empty = gBase.ReadKeyByNavigatorValue(parentTable, fieldName, fieldValue, false);
					}
					// An empty navigator value clears the parent key field.
					_cFlds.SetFieldValue(empty, parentKeyFld, "");
					break;
				}
				case 300:
				{
					string filter = mData.FILTER_ACTIVE;
					ArrayList arrayList = null;
					if (Operators.CompareString(fieldName, _parentNavFld, TextCompare: false) != 0)
					{
						break;
					}
					arrayList = gBase.ReadFieldList(_parentTable, fieldName, filter);
					_cFlds.FillComboListBox(arrayList, fieldName, true, true);
					arrayList.Clear();
					break;
				}
				case 400:
					break;
				case 600:
				{
					if (Operators.CompareString(fieldName, "Document_Body", TextCompare: false) != 0)
					{
						break;
					}
					string fieldValue2 = _cFlds.GetFieldValue(fieldName);
					string fieldValue3 = _cFlds.GetFieldValue("Document_TableName");
					if (EditRichText(ref fieldValue2, fieldName, fieldValue3))
					{
						_cFlds.SetFieldValue(fieldValue2, fieldName, "");
					}
					break;
				}
				case 800:
				{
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
			// This always returns false, even when an action runs successfully.
			return result;
		}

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
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		private bool EditRichText(ref string rtfData, string fieldName, string tableName)
		{
			bool result = false;
			bool isExternalDB = false;
			objTbl objTbl = null;
			string documentFields = "";
			string setting = null;
			string str = "";
			try
			{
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
					objTbl = gBase.ReferenceToTableObject(ref isExternalDB, tableName);
				}
				if (objTbl != null)
				{
					// Only fields with a non-empty visibility flag are offered as merge fields. If
					// this list comes out empty for a named table, the writer dialog is never
					// shown and the method returns false; a document with no table is edited
					// without merge fields.
					string[] array = objTbl._fldNames.Split('|');
					string[] array2 = objTbl._fldVisible.Split('|');
					int upperBound = array.GetUpperBound(0);
					checked
					{
						for (int i = 0; i <= upperBound; i++)
						{
							if (array2[i].Length > 0)
							{
								documentFields = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(documentFields, (object)array[i]), (object)"|"));
							}
						}
						array = null;
						array2 = null;
						documentFields = documentFields.TrimEnd('|');
					}
				}
				setting = gPrefs.ReadSetting(_tableName, fieldName + "-PRT");
				if (setting.Length == 0)
				{
					// The default print setting holds four values of 50, separated by pipes. A
					// changed setting is saved only when the dialog confirms.
					setting = "50|50|50|50";
				}
				if (_cFlds != null)
				{
					str = _cFlds.GetFieldValue(_keyFld);
				}
				if (documentFields.Length > 0 || tableName.Length == 0)
				{
					string str2 = fieldName.Replace("_", " ");
					string title = "Edit " + str2;
					int docIndex = 0;
					if (_dlgDocWriter.ShowDocWriter(ref title, ref rtfData, ref setting, ref docIndex, documentFields, false, true, fieldName, str))
					{
						result = true;
						gPrefs.SaveSetting(_tableName, fieldName + "-PRT", setting);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2);
				result = false;
				ProjectData.ClearProjectError();
			}
			finally
			{
				// The dialog reference is cleared after every edit, which also unhooks the
				// value-changed handler, so each edit starts with a fresh writer.
				_dlgDocWriter = null;
			}
			return result;
		}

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
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2);
				ProjectData.ClearProjectError();
			}
		}

		internal void PrintRTFDocument(string documentName, bool showPreview, string recordKeyID, string currentFilter, string tableName)
		{
			DataTable dataTable = null;
			string docTableName = "";
			string rtfText = "";
			string mergeFldNames = "";
			string mergeFldTypes = "";
			try
			{
				DataRow dataRow = ReadDataRow("", documentName);
				if (dataRow != null)
				{
					docTableName = dataRow["Document_TableName"].ToString();
					if (docTableName.Length == 0)
					{
						// Templates with no table of their own fall back to the caller's table. If
						// both are empty, no data is read and only the standard tags are merged.
						docTableName = tableName;
					}
					rtfText = dataRow["Document_Body_Text"].ToString();
					// Document_Body_Text holds the plain-text copy, computed by @RTFTEXT. It is
					// used only to skip empty templates; the merge itself runs on the RTF in
					// Document_Body.
					if (rtfText.Length > 0)
					{
						rtfText = dataRow["Document_Body"].ToString();
						if (docTableName.Length > 0)
						{
							if (recordKeyID.Length > 0)
							{
								// A specific record key overrides the caller's filter, so only
								// that one record is merged. Single quotes are doubled before
								// going into the SQL literal.
								currentFilter = _keyFld + " = '" + recordKeyID.Replace("'", "''") + "'";
							}
							dataTable = gBase.ReadTableData(docTableName, false, 0, currentFilter);
							mData.DesignFieldsTypesByTable(ref mergeFldNames, ref mergeFldTypes, docTableName);
						}
						if (UpdateRTFDocumentWithData(ref rtfText, ref dataTable, mergeFldNames, mergeFldTypes))
						{
							ExportRTF(rtfText, documentName);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2);
				ProjectData.ClearProjectError();
			}
		}

		internal void ExportRTF(string rtfData, string documentName = "")
		{
			string text = gText.CleanupFileName(documentName);
			// The output file name comes from the document name after cleanup, and the file is
			// opened only once it exists on disk.
			string text2 = gFiles.CreateTempDirTempFile(".rtf", text);
			CtrlRTFI ctrlRTFI = new CtrlRTFI();
			checked
			{
				try
				{
					if (rtfData.Length > 0)
					{
						ctrlRTFI.Rtf = rtfData;
						if (text2.Length > 0)
						{
							ctrlRTFI.SaveFile(text2);
							if (File.Exists(text2))
							{
								gFiles.LaunchFile(text2, 0);
							}
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					gLogs.WriteToLog(ref ex2);
					ProjectData.ClearProjectError();
				}
				finally
				{
					if (ctrlRTFI != null)
					{
						ctrlRTFI.Dispose();
						ctrlRTFI = null;
					}
				}
			}
		}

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
					// Writes the body and saves only when the open record is the document being
					// edited; an empty key on the form is treated as a match.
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
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2);
				ProjectData.ClearProjectError();
			}
		}

		internal bool UpdateRTFDocumentWithData(ref string rtfText, ref DataTable dtTbl, string mergeFldNames, string mergeFldTypes)
		{
			bool result = true;
			string str = "[[";
			string str2 = "]]";
			string[] array = new string[1];
			int num = -1;
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			checked
			{
				try
				{
					if (dtTbl != null)
					{
						string[] array2 = mergeFldNames.Split('|');
						string[] array3 = mergeFldNames.Split('|');
						string[] array4 = mergeFldTypes.Split('|');
						string[] array5 = mergeFldTypes.Split('|');
						int upperBound = array3.GetUpperBound(0);
						num2 = 0;
						while (true)
						{
							int num5 = num2;
							int num6 = upperBound;
							if (num5 > num6)
							{
								break;
							}
							// array3 now holds the tags in the form "[[Field]]", while array2
							// keeps the plain column names in the same order. Both arrays, and
							// array4 and array5, must stay aligned by index.
							array3[num2] = str + array3[num2] + str2;
							num2++;
						}
						int upperBound2 = array5.GetUpperBound(0);
						// Turns each column type into a .NET format string: for example, 1234.5 as
						// NUMERIC prints with "n2" as "1,234.50" under the current culture. Types
						// not listed get "" and fall back to ToString.
						for (num2 = 0; num2 <= upperBound2; num2++)
						{
							switch (array5[num2])
							{
							case "NUMERIC":
							case "DECIMAL":
								array5[num2] = "n2";
								break;
							case "INT":
							case "BIGINT":
								array5[num2] = "n0";
								break;
							case "DATE":
							case "DATETIME":
								array5[num2] = "d";
								break;
							case "TIME":
								array5[num2] = "t";
								break;
							default:
								array5[num2] = "";
								break;
							}
						}
						// Reads the key of the last row so each merged copy can tell whether it is
						// the final one; an empty table throws here, is logged, and the method
						// returns false.
						string text = dtTbl.Rows[dtTbl.Rows.Count - 1][_keyFld].ToString();
						IEnumerator enumerator = null;
						try
						{
							enumerator = dtTbl.Rows.GetEnumerator();
							while (enumerator.MoveNext())
							{
								DataRow dataRow = (DataRow)enumerator.Current;
								num4++;
								// Rows whose first column holds the no-data marker produce no copy
								// and are left out of the joined output.
								if (Operators.CompareString(dataRow[0].ToString(), _noData, TextCompare: false) == 0)
								{
									continue;
								}
								string text2 = rtfText;
								if (text2.Length <= 0)
								{
									continue;
								}
								gWait.ShowProgressBar("Please wait... updating document " + num4.ToString() + "...");
								int upperBound3 = array3.GetUpperBound(0);
								num3 = 0;
								while (true)
								{
									int num7 = num3;
									int num8 = upperBound3;
									if (num7 > num8)
									{
										break;
									}
									if (text2.Contains(array3[num3]))
									{
										// array4 keeps the raw type names so that image columns
										// can still be recognised after array5 has been turned
										// into format strings.
										if (Operators.CompareString(array4[num3].ToUpper(), mData.FLDTYPE_IMAGE, TextCompare: false) == 0)
										{
											if (!Information.IsDBNull(dataRow[array2[num3]]))
											{
												CtrlRTFI ctrlRTFI = new CtrlRTFI();
												string tempFileName = Path.GetTempFileName();
												byte[] buffer = (byte[])dataRow[array2[num3]];
												File.WriteAllBytes(tempFileName, buffer);
												if (File.Exists(tempFileName))
												{
													// Images reach the RTF by way of the system
													// clipboard, which overwrites whatever the user had
													// copied and needs an STA thread.
													Clipboard.SetDataObject((object)Image.FromFile(tempFileName));
													DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
													if (ctrlRTFI.CanPaste(format))
													{
														ctrlRTFI.Paste(format);
														text2 = text2.Replace(array3[num3], ctrlRTFI.Rtf);
													}
												}
												ctrlRTFI.Dispose();
												buffer = null;
											}
											else
											{
												text2 = text2.Replace(array3[num3], "");
											}
										}
										else if (dataRow[array2[num3]] == null)
										{
											text2 = text2.Replace(array3[num3], "");
										}
										else if (array5[num3].Length > 0)
										{
											string replaceValue = string.Format("{0:" + array5[num3] + "}", RuntimeHelpers.GetObjectValue(dataRow[array2[num3]]));
											text2 = text2.Replace(array3[num3], replaceValue);
										}
										else
										{
											string text3 = dataRow[array2[num3]].ToString();
											// Carriage returns become RTF paragraph marks so that
											// multi-line values keep their line breaks; other RTF
											// control characters such as braces or backslashes are
											// escaped first.
											text3 = text3.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}");
											text3 = text3.Replace("\r", "\\par");
											text2 = text2.Replace(array3[num3], text3);
										}
									}
									// Computed per tag index, but its value depends only on the
									// row, so every pass for one row gives the same answer. With a
									// single row this is always false, so [[NEW PAGE]] becomes a
									// page break even though that copy is last.
									bool lastRecord = Operators.CompareString(dataRow[_keyFld].ToString(), text, TextCompare: false) == 0 && dtTbl.Rows.Count > 1;
									// Runs once for every tag index, not once per row. After the
									// first pass the standard tags are already replaced, so later
									// passes find nothing more to change.
									UpdateStandardMergeTags(ref text2, lastRecord);
									num3++;
								}
								num++;
								// The array grows by one slot per merged row; num starts at -1, so
								// the first row lands at index 0.
								array = (string[])Utils.CopyArray(array, new string[num + 1]);
								array[num] = text2;
								if (num > 0)
								{
									array[num - 1] = array[num - 1].Trim();
									// The previous copy is trimmed and has trailing closing braces
									// removed so that the next copy, joined directly after it,
									// continues inside the same RTF group. This strips every
									// trailing '}', not just one, so nesting inside each copy
									// depends on the following copy's text.
									array[num - 1] = array[num - 1].TrimEnd('}');
								}
							}
						}
						finally
						{
							if (enumerator is IDisposable)
							{
								(enumerator as IDisposable).Dispose();
							}
						}
						rtfText = string.Join("", array);
						array2 = null;
						array3 = null;
						array4 = null;
						array5 = null;
					}
					else
					{
						// With no record table, only the date, page, logo and company tags are
						// filled in, and the page tag becomes a page break.
						UpdateStandardMergeTags(ref rtfText, false);
					}
					// Only carriage returns are trimmed from the end; trailing line feeds and
					// spaces stay.
					rtfText = rtfText.TrimEnd('\r');
					return result;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					result = false;
					gLogs.WriteToLog(ref ex2);
					ProjectData.ClearProjectError();
					return result;
				}
				finally
				{
					array = null;
					gWait.ShowProgressBar("");
				}
			}
		}

		private void UpdateStandardMergeTags(ref string thisDoc, bool isLastRecord)
		{
			// The dates use the current culture's short and long formats, taken once at the moment
			// of the call.
			string text = Strings.Format(DateTime.Today, "Short Date");
			string text2 = Strings.Format(DateTime.Today, "Long Date");
			string text3 = "[[Short Date]]";
			string text4 = "[[Long Date]]";
			string text5 = "[[NEW PAGE]]";
			string text6 = "[[Image1]]";
			string text7 = gBase.CompanyLogoByIndex(1);
			string text8 = "[[Image2]]";
			string text9 = gBase.CompanyLogoByIndex(2);
			string text10 = "[[Image3]]";
			string text11 = gBase.CompanyLogoByIndex(3);
			string text12 = "[[Image4]]";
			string text13 = gBase.CompanyLogoByIndex(4);
			string text14 = "[[InfoText1]]";
			string text15 = "[[InfoText2]]";
			string text16 = "[[InfoText3]]";
			string text17 = "[[InfoText4]]";
			string text18 = "[[InfoText5]]";
			string text19 = "[[InfoText6]]";
			string text20 = "[[InfoText7]]";
			string text21 = "[[InfoText8]]";
			string text22 = "[[InfoText9]]";
			string text23 = "[[InfoText10]]";
			string text24 = gBase.CompanyInfoByIndex(1);
			string text25 = gBase.CompanyInfoByIndex(2);
			string text26 = gBase.CompanyInfoByIndex(3);
			string text27 = gBase.CompanyInfoByIndex(4);
			string text28 = gBase.CompanyInfoByIndex(5);
			string text29 = gBase.CompanyInfoByIndex(6);
			string text30 = gBase.CompanyInfoByIndex(7);
			string text31 = gBase.CompanyInfoByIndex(8);
			string text32 = gBase.CompanyInfoByIndex(9);
			string text33 = gBase.CompanyInfoByIndex(10);
			try
			{
				if (thisDoc.Contains(text5))
				{
					// Every copy except the last gets a real page break, so the joined copies each
					// start on a new page without leaving a blank page at the end.
					thisDoc = ((!isLastRecord) ? thisDoc.Replace(text5, "\\page") : thisDoc.Replace(text5, ""));
				}
				// The [[MULTPAGE]] marker always becomes a page break, regardless of position.
				if (thisDoc.Contains(_concatenatedPageBreak))
				{
					thisDoc = thisDoc.Replace(_concatenatedPageBreak, "\\page");
				}
				if (thisDoc.Contains(text3))
				{
					thisDoc = thisDoc.Replace(text3, text);
				}
				if (thisDoc.Contains(text4))
				{
					thisDoc = thisDoc.Replace(text4, text2);
				}
				if (thisDoc.Contains(text6))
				{
					CtrlRTFI ctrlRTFI = new CtrlRTFI();
					if (File.Exists(text7))
					{
						Clipboard.SetDataObject((object)Image.FromFile(text7));
						DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
						if (ctrlRTFI.CanPaste(format))
						{
							ctrlRTFI.Paste(format);
							thisDoc = thisDoc.Replace(text6, ctrlRTFI.Rtf);
						}
					}
					ctrlRTFI.Dispose();
				}
				if (thisDoc.Contains(text8))
				{
					CtrlRTFI ctrlRTFI2 = new CtrlRTFI();
					if (File.Exists(text9))
					{
						Clipboard.SetDataObject((object)Image.FromFile(text9));
						DataFormats.Format format2 = DataFormats.GetFormat(DataFormats.Bitmap);
						if (ctrlRTFI2.CanPaste(format2))
						{
							ctrlRTFI2.Paste(format2);
							thisDoc = thisDoc.Replace(text8, ctrlRTFI2.Rtf);
						}
					}
					ctrlRTFI2.Dispose();
				}
				if (thisDoc.Contains(text10))
				{
					CtrlRTFI ctrlRTFI3 = new CtrlRTFI();
					if (File.Exists(text11))
					{
						Clipboard.SetDataObject((object)Image.FromFile(text11));
						DataFormats.Format format3 = DataFormats.GetFormat(DataFormats.Bitmap);
						if (ctrlRTFI3.CanPaste(format3))
						{
							ctrlRTFI3.Paste(format3);
							thisDoc = thisDoc.Replace(text10, ctrlRTFI3.Rtf);
						}
					}
					ctrlRTFI3.Dispose();
				}
				if (thisDoc.Contains(text12))
				{
					CtrlRTFI ctrlRTFI4 = new CtrlRTFI();
					if (File.Exists(text13))
					{
						Clipboard.SetDataObject((object)Image.FromFile(text13));
						DataFormats.Format format4 = DataFormats.GetFormat(DataFormats.Bitmap);
						if (ctrlRTFI4.CanPaste(format4))
						{
							ctrlRTFI4.Paste(format4);
							thisDoc = thisDoc.Replace(text12, ctrlRTFI4.Rtf);
						}
					}
					ctrlRTFI4.Dispose();
				}
				// Only an unreplaced [[Image1]] is cleared when its logo file is missing;
				// [[Image2]] to [[Image4]] remain in the text in that case.
				if (thisDoc.Contains(text6))
				{
					thisDoc = thisDoc.Replace(text6, "");
				}
				if (thisDoc.Contains(text14))
				{
					thisDoc = thisDoc.Replace(text14, text24);
				}
				if (thisDoc.Contains(text15))
				{
					thisDoc = thisDoc.Replace(text15, text25);
				}
				if (thisDoc.Contains(text16))
				{
					thisDoc = thisDoc.Replace(text16, text26);
				}
				if (thisDoc.Contains(text17))
				{
					thisDoc = thisDoc.Replace(text17, text27);
				}
				if (thisDoc.Contains(text18))
				{
					thisDoc = thisDoc.Replace(text18, text28);
				}
				if (thisDoc.Contains(text19))
				{
					thisDoc = thisDoc.Replace(text19, text29);
				}
				if (thisDoc.Contains(text20))
				{
					thisDoc = thisDoc.Replace(text20, text30);
				}
				if (thisDoc.Contains(text21))
				{
					thisDoc = thisDoc.Replace(text21, text31);
				}
				if (thisDoc.Contains(text22))
				{
					thisDoc = thisDoc.Replace(text22, text32);
				}
				if (thisDoc.Contains(text23))
				{
					thisDoc = thisDoc.Replace(text23, text33);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, false);
				ProjectData.ClearProjectError();
			}
		}
	}
}
