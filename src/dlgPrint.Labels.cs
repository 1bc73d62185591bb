using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BaseCode6
{
	internal partial class dlgPrint : baseDlg
	{
		/// <summary>
		/// Turns a saved style name into a font. The names are the FontStyle.ToString text in lower
		/// case, with the flags in Bold, Italic, Underline, Strikeout order. For example, "Bold,
		/// Italic" saved by SaveLabelPrintSettings arrives as "bold, italic". Any other text,
		/// including the default "0", gives a regular font.
		/// </summary>
		private static Font TranslateFontStyle(string fontName, float fontSize, string fontStyleName)
		{
			checked
			{
				// This first construction runs outside the try. A failure here, such as a size of
				// zero or less, reaches the caller instead of getting the Arial fallback.
				Font result = new Font(fontName, fontSize, FontStyle.Regular);
				try
				{
					fontStyleName = fontStyleName.ToLower();
					switch (fontStyleName)
					{
						case "regular":
							result = new Font(fontName, fontSize, FontStyle.Regular);
							break;
						case "underline":
							result = new Font(fontName, fontSize, FontStyle.Underline);
							break;
						case "strikeout":
							result = new Font(fontName, fontSize, FontStyle.Strikeout);
							break;
						case "underline, strikeout":
							result = new Font(fontName, fontSize, FontStyle.Underline | FontStyle.Strikeout);
							break;
						case "italic":
							result = new Font(fontName, fontSize, FontStyle.Italic);
							break;
						case "italic, underline":
							result = new Font(fontName, fontSize, FontStyle.Italic | FontStyle.Underline);
							break;
						case "italic, strikeout":
							result = new Font(fontName, fontSize, FontStyle.Italic | FontStyle.Strikeout);
							break;
						case "italic, underline, strikeout":
							result = new Font(fontName, fontSize, FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
							break;
						case "bold":
							result = new Font(fontName, fontSize, FontStyle.Bold);
							break;
						case "bold, underline":
							result = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Underline);
							break;
						case "bold, strikeout":
							result = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Strikeout);
							break;
						case "bold, underline, strikeout":
							result = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Underline | FontStyle.Strikeout);
							break;
						case "bold, italic":
							result = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic);
							break;
						case "bold, italic, underline":
							result = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
							break;
						case "bold, italic, strikeout":
							result = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Strikeout);
							break;
						case "bold, italic, underline, strikeout":
							result = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
							break;
						default:
							result = new Font(fontName, fontSize, FontStyle.Regular);
							break;
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					// Any failure inside the try, including a null style name at ToLower, falls
					// back to Arial 9 regular.
					result = new Font("Arial", 9f, FontStyle.Regular);
					gLogs.WriteErrorLog("TranlateFontStyle: \r\n" + ex.Message, ex.ToString());
					ProjectData.ClearProjectError();
				}
				return result;
			}
		}

		private void btnlblClearLines_Click(object sender, EventArgs e)
		{
			ClearLabelLines();
		}

		private void ClearLabelLines()
		{
			try
			{
				ProjectData.ClearProjectError();
				// While this flag is set, UserChangedText skips its preview refresh. The preview
				// is then rebuilt once, after the boxes are empty.
				_isClearingText = true;
				txtLbl0.Text = "";
				txtLbl1.Text = "";
				txtLbl2.Text = "";
				txtLbl3.Text = "";
				UpdatePreview();
				txtLbl0.Select();
				_isClearingText = false;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		/// <summary>
		/// Sets the sheet picture and fills the label-number list from 1 to the labels per sheet
		/// for the chosen type. Type names are compared in lower case. Any name without a case,
		/// "Mailing" included, gets 30 per sheet and the address picture.
		/// </summary>
		private void FillLabelNumbers()
		{
			int labelNo = default(int);
			checked
			{
				try
				{
					int labelsPerSheet = default(int);
					picLblDisplay.Visible = true;
					switch (cboLblType.Text.ToLower())
					{
						case "return address":
							labelsPerSheet = 80;
							picLblDisplay.Image = pReturn.Image;
							break;
						case "shipping (10)":
							labelsPerSheet = 10;
							picLblDisplay.Image = pShipping.Image;
							break;
						case "shipping (6)":
							labelsPerSheet = 6;
							picLblDisplay.Image = pShipping6.Image;
							break;
						case "price tags":
							labelsPerSheet = 50;
							picLblDisplay.Image = pPriceTags.Image;
							break;
						default:
							labelsPerSheet = 30;
							picLblDisplay.Image = pAddress.Image;
							break;
					}
					ComboBox comboBox = cboLblNo;
					// The number is read before Clear so it can be reselected. For example, 8
					// stays selected when switching to "Shipping (10)" but not when switching to
					// "Shipping (6)", whose list stops at 6.
					string selectedNo = comboBox.Text;
					comboBox.Items.Clear();
					int maxLabelNo = labelsPerSheet;
					labelNo = 1;
					for (; labelNo <= maxLabelNo; labelNo++)
					{
						int thisLabelNo = labelNo;
						comboBox.Items.Add(thisLabelNo.ToString());
					}
					if (selectedNo.Length > 0 && comboBox.Items.Contains(selectedNo))
					{
						comboBox.Text = selectedNo;
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex);
					ProjectData.ClearProjectError();
					return;
				}
			}
		}

		private void cbolblType_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillLabelNumbers();
		}

		private void btnlblFont_Click(object sender, EventArgs e)
		{
			FontDialog fontDialog = new FontDialog();
			try
			{
				fontDialog.ShowApply = false;
				fontDialog.ShowColor = true;
				fontDialog.Font = txtLblSample.Font;
				fontDialog.Color = txtLblSample.ForeColor;
				if (fontDialog.ShowDialog() != DialogResult.Cancel)
				{
					// The sample and the preview are updated together. ValidateLabels and
					// SaveLabelPrintSettings take the font and colour from txtLblSample. On Cancel
					// both stay as they were.
					txtLblSample.Font = fontDialog.Font;
					txtLblSample.ForeColor = fontDialog.Color;
					lblPreview.ForeColor = fontDialog.Color;
					lblPreview.Font = fontDialog.Font;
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
				((IDisposable)fontDialog).Dispose();
			}
		}

		/// <summary>
		/// Joins the five line boxes with CRLF. Empty boxes keep their place, so line positions
		/// survive the save as '|' and the later split in ParseDesignTemplate. An exception is
		/// logged without a message, and the text built so far is returned.
		/// </summary>
		private string ReadLabelTemplate()
		{
			string labelTemplate = "";
			try
			{
				labelTemplate = labelTemplate + txtLbl0.Text + "\r\n";
				labelTemplate = labelTemplate + txtLbl1.Text + "\r\n";
				labelTemplate = labelTemplate + txtLbl2.Text + "\r\n";
				labelTemplate = labelTemplate + txtLbl3.Text + "\r\n";
				labelTemplate += txtLbl4.Text;
				labelTemplate = labelTemplate.TrimEnd('\r');
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, false);
				ProjectData.ClearProjectError();
			}
			return labelTemplate;
		}

		/// <summary>
		/// Fills the line boxes by position from a '|'-separated template. For example, "A|B" sets
		/// only the first two boxes. Boxes with no matching part keep their current text, and parts
		/// after the fifth are ignored.
		/// </summary>
		private void ParseDesignTemplate(string labelTemplate)
		{
			// The split runs outside the try, so a null template throws to the caller.
			string[] templateLines = labelTemplate.Split('|');
			string lineFeed = "\n";
			checked
			{
				try
				{
					txtLbl0.Text = templateLines[0].Replace(lineFeed, "");
					if (templateLines.GetUpperBound(0) > 0)
					{
						txtLbl1.Text = templateLines[1].Replace(lineFeed, "");
						if (templateLines.GetUpperBound(0) > 1)
						{
							txtLbl2.Text = templateLines[2].Replace(lineFeed, "");
							if (templateLines.GetUpperBound(0) > 2)
							{
								txtLbl3.Text = templateLines[3].Replace(lineFeed, "");
								if (templateLines.GetUpperBound(0) > 3)
								{
									txtLbl4.Text = templateLines[4].Replace(lineFeed, "");
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex);
					ProjectData.ClearProjectError();
					return;
				}
			}
		}

		private void btnlblDefTemplate_Click(object sender, EventArgs e)
		{
			checked
			{
				try
				{
					ParseDesignTemplate(_defLabelTemplate);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// _selectedTxt records the last line box entered, from 0 to 4.
		/// cboCalFields_SelectedIndexChanged inserts the picked field into that box.
		/// </summary>
		private void txtLbl0_Enter(object sender, EventArgs e)
		{
			_selectedTxt = 0;
		}

		private void txtLbl1_Enter(object sender, EventArgs e)
		{
			_selectedTxt = 1;
		}

		private void txtLbl2_Enter(object sender, EventArgs e)
		{
			_selectedTxt = 2;
		}

		private void txtLbl3_Enter(object sender, EventArgs e)
		{
			_selectedTxt = 3;
		}

		private void txtLbl4_Enter(object sender, EventArgs e)
		{
			_selectedTxt = 4;
		}

		/// <summary>
		/// Appends the field picked in cboLblFields to the last line box entered, as "[name]". That
		/// is the form UpdatePreview replaces with the row's value.
		/// </summary>
		private void cboCalFields_SelectedIndexChanged(object sender, EventArgs e)
		{
			string fieldName = cboLblFields.Text;
			// This is the fallback target. If _selectedTxt is not 0 to 4, the text goes into this
			// box, which is not on the form, and is never seen.
			TextBox textBox = new TextBox();
			checked
			{
				try
				{
					// The blank first entry of the list inserts nothing.
					if (fieldName.Length > 0)
					{
						int selectedTxt = _selectedTxt;
						if (selectedTxt == 0)
						{
							textBox = txtLbl0;
						}
						else if (selectedTxt == 1)
						{
							textBox = txtLbl1;
						}
						else if (selectedTxt == 2)
						{
							textBox = txtLbl2;
						}
						else if (selectedTxt == 3)
						{
							textBox = txtLbl3;
						}
						else if (selectedTxt == 4)
						{
							textBox = txtLbl4;
						}
						// The field is always added at the end of the box, not at the caret.
						textBox.Text = textBox.Text + "[" + fieldName + "]";
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex);
					ProjectData.ClearProjectError();
				}
			}
		}

		private void UserChangedText(object sender, EventArgs e)
		{
			try
			{
				if (!_isClearingText)
				{
					UpdatePreview();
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
		/// Rebuilds the label preview from the five line boxes, replacing each "[field]" with the
		/// current row's value. Without a current row, the placeholders are shown as typed.
		/// </summary>
		private void UpdatePreview()
		{
			string previewText = "";
			string newLine = "\r\n";
			checked
			{
				int fieldIndex = default(int);
				int columnIndex = default(int);
				try
				{
					previewText = previewText + txtLbl0.Text + newLine;
					previewText = previewText + txtLbl1.Text + newLine;
					previewText = previewText + txtLbl2.Text + newLine;
					previewText = previewText + txtLbl3.Text + newLine;
					previewText += txtLbl4.Text;
					// Keeps _typs[fieldIndex] in range when no types are set. The types passed to
					// FormatValueForReplacement are then null.
					if (_typs == null)
					{
						_typs = new string[_flds.GetUpperBound(0) + 1];
					}
					if (_curRow != null)
					{
						int lastColumnIndex = _curRow.Table.Columns.Count - 1;
						columnIndex = 0;
						while (columnIndex <= lastColumnIndex)
						{
							string columnName = _curRow.Table.Columns[columnIndex].ColumnName;
							int upperBound = _flds.GetUpperBound(0);
							for (fieldIndex = 0; fieldIndex <= upperBound; fieldIndex++)
							{
								// Field and column names must match exactly, case included. A
								// placeholder whose name matches no column stays in the preview.
								if (Operators.CompareString(_flds[fieldIndex], columnName, TextCompare: false) == 0 && _curRow[_flds[fieldIndex]] != null)
								{
									// A database null comes back as DBNull, whose text is empty.
									// Its placeholder is therefore removed without formatting.
									string fieldValue = _curRow[_flds[fieldIndex]].ToString();
									if (fieldValue.Length > 0)
									{
										fieldValue = gPrintLabels.FormatValueForReplacement(fieldValue, _typs[fieldIndex]);
									}
									previewText = previewText.Replace("[" + _flds[fieldIndex] + "]", fieldValue);
								}
							}
							columnIndex++;
						}
					}
					// This is a single pass. One empty line drops out, but two in a row leave one.
					// For example, "A", two blank lines, "B" becomes "A", one blank line, "B".
					previewText = previewText.Replace("\r\n\r\n", "\r\n");
					previewText = previewText.TrimEnd('\r');
					lblPreview.Text = previewText.TrimEnd('\r');
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Sorts the non-system fields by type into the date, numeric, integer and text lists, then
		/// fills the chart combos. It then restores the last project or, failing that, the separate
		/// chart preferences.
		/// </summary>
		private void SetupChartInterface()
		{
			string prefValue = "";
			checked
			{
				int fieldIndex = default(int);
				try
				{
					// Chart projects are stored as System_Settings ids of the form "CHTS-T: P" for
					// table T and project P.
					_chtSettingsKey = "CHTS-" + _tableName + ": ";
					string systemFields = mData.SystemFields;
					if (_flds != null)
					{
						int upperBound = _flds.GetUpperBound(0);
						fieldIndex = 0;
						while (fieldIndex <= upperBound)
						{
							if (!systemFields.Contains(_flds[fieldIndex]))
							{
								string fieldType = _typs[fieldIndex];
								if (Operators.CompareString(fieldType, mData.FLDTYPE_DATE, TextCompare: false) == 0)
								{
									// The four lists are only ever appended to. Repeated names are
									// dropped by the Contains checks when the combos are filled.
									_datFldList.Add(_flds[fieldIndex]);
								}
								else if (Operators.CompareString(fieldType, mData.FLDTYPE_NUMERIC, TextCompare: false) == 0 || Operators.CompareString(fieldType, mData.FLDTYPE_DECIMAL, TextCompare: false) == 0)
								{
									_numFldList.Add(_flds[fieldIndex]);
								}
								else if (Operators.CompareString(fieldType, mData.FLDTYPE_INT, TextCompare: false) == 0 || Operators.CompareString(fieldType, mData.FLDTYPE_BIGINT, TextCompare: false) == 0)
								{
									_intFldList.Add(_flds[fieldIndex]);
								}
								else if (Operators.CompareString(fieldType, mData.FLDTYPE_MEMO, TextCompare: false) == 0 || Operators.CompareString(fieldType, mData.FLDTYPE_VARCHAR, TextCompare: false) == 0)
								{
									_cboCalFldList.Add(_flds[fieldIndex]);
								}
							}
							fieldIndex++;
						}
					}
					prefValue = gPrefs.UserPrefRead(_tableName, "ChartType");
					if (prefValue.Length == 0)
					{
						prefValue = "Bar Chart";
					}
					ComboBox comboBox = cboChtType;
					comboBox.Items.Clear();
					comboBox.Items.Add("");
					comboBox.Sorted = false;
					comboBox.Items.Add("Bar Chart");
					comboBox.Items.Add("Pie Chart");
					comboBox.Text = prefValue;
					// Display-field choices are text, date and integer fields. Numeric and decimal
					// fields are offered only as value fields below.
					ComboBox comboBox2 = cboChtDisplayFld;
					comboBox2.Items.Clear();
					comboBox2.Items.Add("");
					comboBox2.Sorted = true;
					IEnumerator fieldEnumerator = default(IEnumerator);
					try
					{
						fieldEnumerator = _cboCalFldList.GetEnumerator();
						while (fieldEnumerator.MoveNext())
						{
							string fieldName = Conversions.ToString(fieldEnumerator.Current);
							if (!comboBox2.Items.Contains(fieldName))
							{
								comboBox2.Items.Add(fieldName);
							}
						}
					}
					finally
					{
						if (fieldEnumerator is IDisposable)
						{
							(fieldEnumerator as IDisposable).Dispose();
						}
					}
					fieldEnumerator = default(IEnumerator);
					try
					{
						fieldEnumerator = _datFldList.GetEnumerator();
						while (fieldEnumerator.MoveNext())
						{
							string fieldName = Conversions.ToString(fieldEnumerator.Current);
							if (!comboBox2.Items.Contains(fieldName))
							{
								comboBox2.Items.Add(fieldName);
							}
						}
					}
					finally
					{
						if (fieldEnumerator is IDisposable)
						{
							(fieldEnumerator as IDisposable).Dispose();
						}
					}
					fieldEnumerator = default(IEnumerator);
					try
					{
						fieldEnumerator = _intFldList.GetEnumerator();
						while (fieldEnumerator.MoveNext())
						{
							string fieldName = Conversions.ToString(fieldEnumerator.Current);
							if (!comboBox2.Items.Contains(fieldName))
							{
								comboBox2.Items.Add(fieldName);
							}
						}
					}
					finally
					{
						if (fieldEnumerator is IDisposable)
						{
							(fieldEnumerator as IDisposable).Dispose();
						}
					}
					ComboBox comboBox3 = cboSortByNums;
					comboBox3.Items.Clear();
					comboBox3.Sorted = false;
					comboBox3.Items.Add("");
					comboBox3.Items.Add("ASC");
					comboBox3.Items.Add("ASC - TOP 10");
					comboBox3.Items.Add("ASC - TOP 12");
					comboBox3.Items.Add("ASC - TOP 15");
					comboBox3.Items.Add("ASC - TOP 20");
					comboBox3.Items.Add("DESC");
					comboBox3.Items.Add("DESC - TOP 10");
					comboBox3.Items.Add("DESC - TOP 12");
					comboBox3.Items.Add("DESC - TOP 15");
					comboBox3.Items.Add("DESC - TOP 20");
					ComboBox comboBox4 = cboChtCalcType;
					comboBox4.Items.Clear();
					comboBox4.Sorted = false;
					comboBox4.Items.Add("");
					comboBox4.Items.Add("SUM");
					comboBox4.Items.Add("AVERAGE");
					comboBox4.Items.Add("COUNT");
					ComboBox comboBox5 = cboChtValueFld;
					comboBox5.Items.Clear();
					comboBox5.Items.Add("");
					comboBox5.Sorted = true;
					fieldEnumerator = default(IEnumerator);
					try
					{
						fieldEnumerator = _cboCalFldList.GetEnumerator();
						while (fieldEnumerator.MoveNext())
						{
							string fieldName = Conversions.ToString(fieldEnumerator.Current);
							if (!comboBox5.Items.Contains(fieldName))
							{
								comboBox5.Items.Add(fieldName);
							}
						}
					}
					finally
					{
						if (fieldEnumerator is IDisposable)
						{
							(fieldEnumerator as IDisposable).Dispose();
						}
					}
					fieldEnumerator = default(IEnumerator);
					try
					{
						fieldEnumerator = _datFldList.GetEnumerator();
						while (fieldEnumerator.MoveNext())
						{
							string fieldName = Conversions.ToString(fieldEnumerator.Current);
							if (!comboBox5.Items.Contains(fieldName))
							{
								comboBox5.Items.Add(fieldName);
							}
						}
					}
					finally
					{
						if (fieldEnumerator is IDisposable)
						{
							(fieldEnumerator as IDisposable).Dispose();
						}
					}
					fieldEnumerator = default(IEnumerator);
					try
					{
						fieldEnumerator = _numFldList.GetEnumerator();
						while (fieldEnumerator.MoveNext())
						{
							string fieldName = Conversions.ToString(fieldEnumerator.Current);
							if (!comboBox5.Items.Contains(fieldName))
							{
								comboBox5.Items.Add(fieldName);
							}
						}
					}
					finally
					{
						if (fieldEnumerator is IDisposable)
						{
							(fieldEnumerator as IDisposable).Dispose();
						}
					}
					fieldEnumerator = default(IEnumerator);
					try
					{
						fieldEnumerator = _intFldList.GetEnumerator();
						while (fieldEnumerator.MoveNext())
						{
							string fieldName = Conversions.ToString(fieldEnumerator.Current);
							if (!comboBox5.Items.Contains(fieldName))
							{
								comboBox5.Items.Add(fieldName);
							}
						}
					}
					finally
					{
						if (fieldEnumerator is IDisposable)
						{
							(fieldEnumerator as IDisposable).Dispose();
						}
					}
					prefValue = gPrefs.UserPrefRead(_tableName, "BarColor");
					if (prefValue.Length == 0)
					{
						prefValue = gCharts.BARCHART_COLORS_DEFAULT;
					}
					string[] barColors = gCharts.BARCHART_COLORS.Split('|');
					ComboBox comboBox6 = cboChtColors;
					comboBox6.Items.Clear();
					comboBox6.Sorted = false;
					string[] colorNames = barColors;
					foreach (string colorName in colorNames)
					{
						comboBox6.Items.Add(colorName);
					}
					// A saved colour that is no longer in BARCHART_COLORS is not applied.
					if (comboBox6.Items.Contains(prefValue))
					{
						comboBox6.Text = prefValue;
					}
					bool projectLoaded = false;
					prefValue = gPrefs.UserPrefRead(_tableName, "LastProject");
					ComboBox comboBox7 = cboChtProjects;
					comboBox7.Items.Clear();
					comboBox7.Items.Add("");
					// Only this table's projects that are not marked deleted are listed.
					string settingFilter = "System_Settings_ID Like '" + _chtSettingsKey + "%' AND IsDeleted = 'No'";
					ArrayList settingIds = gBase.ReadFieldList("System_Settings", "System_Settings_ID", settingFilter, "", false, false);
					if (settingIds != null)
					{
						IEnumerator settingIdEnumerator = settingIds.GetEnumerator();
						while (settingIdEnumerator.MoveNext())
						{
							string projectName = Conversions.ToString(settingIdEnumerator.Current);
							// Names are shown without the key prefix. LoadSelectedChartProject and
							// btnChtDelete_Click add it back.
							projectName = projectName.Replace(_chtSettingsKey, "").Trim();
							if (!comboBox7.Items.Contains(projectName))
							{
								comboBox7.Items.Add(projectName);
							}
						}
						settingIds.Clear();
					}
					if (prefValue.Length > 0 && comboBox7.Items.Contains(prefValue))
					{
						comboBox7.Text = prefValue;
						LoadSelectedChartProject();
						// A project with an empty title counts as not loaded, so the separate
						// preferences below then overwrite what it set.
						projectLoaded = txtChtTitle.Text.Length > 0;
					}
					if (!projectLoaded)
					{
						ComboBox comboBox8 = cboChtDisplayFld;
						prefValue = gPrefs.UserPrefRead(_tableName, "DisplayTextField");
						if (comboBox8.Items.Contains(prefValue))
						{
							comboBox8.Text = prefValue;
						}
						ComboBox comboBox9 = cboChtCalcType;
						prefValue = gPrefs.UserPrefRead(_tableName, "CalculationType");
						if (comboBox9.Items.Contains(prefValue))
						{
							comboBox9.Text = prefValue;
						}
						ComboBox comboBox10 = cboChtValueFld;
						prefValue = gPrefs.UserPrefRead(_tableName, "ValueField");
						if (comboBox10.Items.Contains(prefValue))
						{
							comboBox10.Text = prefValue;
						}
						txtChtTitle.Text = gPrefs.UserPrefRead(_tableName, "ChartTitle");
						cboSortByNums.Text = gPrefs.UserPrefRead(_tableName, "SortByNumberValues");
						prefValue = gPrefs.UserPrefRead(_tableName, "NumberDecimals");
						if (prefValue.Length == 0)
						{
							prefValue = "0";
						}
						txtChtNumDec.Text = prefValue;
						prefValue = gPrefs.UserPrefRead(_tableName, "SortByDisplayFld");
						// Flags are stored as "1" for checked. Any other value, including none,
						// leaves the box clear.
						chkChtSortByDisplayFld.Checked = Operators.CompareString(prefValue, "1", TextCompare: false) == 0;
						prefValue = gPrefs.UserPrefRead(_tableName, "ExcludeEmptyValues");
						chkChtExcludeEmpty.Checked = Operators.CompareString(prefValue, "1", TextCompare: false) == 0;
						prefValue = gPrefs.UserPrefRead(_tableName, "IncludePercentAndTotal");
						chkChtPercentTotal.Checked = Operators.CompareString(prefValue, "1", TextCompare: false) == 0;
						prefValue = gPrefs.UserPrefRead(_tableName, "IncludeCountsOnLegend");
						chkChtIncludeCount.Checked = Operators.CompareString(prefValue, "1", TextCompare: false) == 0;
						prefValue = gPrefs.UserPrefRead(_tableName, "ExcludeZeroValueRows");
						chkChtExcludeZeroValues.Checked = Operators.CompareString(prefValue, "1", TextCompare: false) == 0;
						prefValue = gPrefs.UserPrefRead(_tableName, "CalculateByGrandTotal");
						chkChtCalcGrTotal.Checked = Operators.CompareString(prefValue, "1", TextCompare: false) == 0;
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex);
					ProjectData.ClearProjectError();
				}
			}
		}

		private void cboChtProjects_DropDownClosed(object sender, EventArgs e)
		{
			LoadSelectedChartProject();
		}

		/// <summary>
		/// Reads the project under its full key and applies it. An empty name or an empty stored
		/// value leaves the chart fields as they are.
		/// </summary>
		private void LoadSelectedChartProject()
		{
			string projectName = cboChtProjects.Text;
			try
			{
				if (projectName.Length > 0)
				{
					string projectInfo = gBase.ReadSystemSetting(_chtSettingsKey + projectName, false);
					if (projectInfo.Length > 0)
					{
						ShowProjectInfo(projectInfo);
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
		/// Packs the chart settings into 15 '|'-separated values, with checkboxes written as "1" or
		/// "0". The order must stay in step with the indexes in ShowProjectInfo.
		/// </summary>
		private string ReadProjectInfo()
		{
			string projectInfo = "";
			string excludeEmpty = "0";
			string sortByDisplayFld = "0";
			string percentTotal = "0";
			string includeCount = "0";
			string excludeZeroValues = "0";
			string calcGrTotal = "0";
			string outlineBars = "0";
			try
			{
				if (chkChtExcludeEmpty.Checked)
				{
					excludeEmpty = "1";
				}
				if (chkChtSortByDisplayFld.Checked)
				{
					sortByDisplayFld = "1";
				}
				if (chkChtPercentTotal.Checked)
				{
					percentTotal = "1";
				}
				if (chkChtIncludeCount.Checked)
				{
					includeCount = "1";
				}
				if (chkChtExcludeZeroValues.Checked)
				{
					excludeZeroValues = "1";
				}
				if (chkChtCalcGrTotal.Checked)
				{
					calcGrTotal = "1";
				}
				if (chkChtOutlineBars.Checked)
				{
					outlineBars = "1";
				}
				projectInfo = txtChtTitle.Text + "|" + cboChtDisplayFld.Text + "|" + cboChtValueFld.Text + "|" + cboChtCalcType.Text + "|" + txtChtNumDec.Text + "|" + cboSortByNums.Text + "|" + cboChtType.Text + "|" + cboChtColors.Text + "|" + excludeEmpty + "|" + sortByDisplayFld + "|" + percentTotal + "|" + includeCount + "|" + excludeZeroValues + "|" + calcGrTotal + "|" + outlineBars;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
			return projectInfo;
		}

		private void ShowProjectInfo(string projectInfo)
		{
			string[] projectFields = null;
			checked
			{
				int fieldIndex = default(int);
				try
				{
					if (projectInfo.Length <= 0)
					{
						return;
					}
					projectFields = projectInfo.Split('|');
					// A value with fewer than 15 parts is padded with empty strings, so the
					// missing settings come out blank or unchecked. For example, 12 parts leave
					// the last three checkboxes clear. Parts after the fifteenth are ignored.
					if (projectFields.GetUpperBound(0) < 14)
					{
						projectFields = (string[])Utils.CopyArray(projectFields, new string[15]);
						int upperBound = projectFields.GetUpperBound(0);
						for (fieldIndex = 0; fieldIndex <= upperBound; fieldIndex++)
						{
							if (projectFields[fieldIndex] == null)
							{
								projectFields[fieldIndex] = "";
							}
						}
					}
					txtChtTitle.Text = projectFields[0];
					cboChtDisplayFld.Text = projectFields[1];
					cboChtValueFld.Text = projectFields[2];
					cboChtCalcType.Text = projectFields[3];
					txtChtNumDec.Text = projectFields[4];
					cboSortByNums.Text = projectFields[5];
					cboChtType.Text = projectFields[6];
					cboChtColors.Text = projectFields[7];
					chkChtExcludeEmpty.Checked = Operators.CompareString(projectFields[8], "1", TextCompare: false) == 0;
					chkChtSortByDisplayFld.Checked = Operators.CompareString(projectFields[9], "1", TextCompare: false) == 0;
					chkChtPercentTotal.Checked = Operators.CompareString(projectFields[10], "1", TextCompare: false) == 0;
					chkChtIncludeCount.Checked = Operators.CompareString(projectFields[11], "1", TextCompare: false) == 0;
					chkChtExcludeZeroValues.Checked = Operators.CompareString(projectFields[12], "1", TextCompare: false) == 0;
					chkChtCalcGrTotal.Checked = Operators.CompareString(projectFields[13], "1", TextCompare: false) == 0;
					chkChtOutlineBars.Checked = Operators.CompareString(projectFields[14], "1", TextCompare: false) == 0;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex);
					ProjectData.ClearProjectError();
				}
				finally
				{
					projectFields = null;
				}
			}
		}

		private void btnChtSave_Click(object sender, EventArgs e)
		{
			string defaultName = cboChtProjects.Text;
			try
			{
				if (defaultName.Length == 0)
				{
					defaultName = txtChtTitle.Text;
				}
				// InputBox returns an empty string on Cancel, so nothing is saved.
				string projectName = Interaction.InputBox("Enter a name for this Chart Project", "Enter Name", defaultName);
				if (projectName.Length > 0)
				{
					string systemSettingValue = ReadProjectInfo();
					string settingId = projectName;
					// A name typed with the prefix already present is not prefixed twice.
					if (!settingId.StartsWith(_chtSettingsKey))
					{
						settingId = _chtSettingsKey + settingId;
					}
					// An existing name is overwritten in place. The list only grows when the save
					// succeeds and the name is new.
					if (gBase.SaveSystemSetting(settingId, systemSettingValue) && !cboChtProjects.Items.Contains(projectName))
					{
						cboChtProjects.Items.Add(projectName);
						cboChtProjects.Text = projectName;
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

		private void btnChtDelete_Click(object sender, EventArgs e)
		{
			string projectName = cboChtProjects.Text;
			try
			{
				// Evaluated left to right: there is no prompt for an empty name, and no deletion
				// unless the answer is Yes. The entry stays listed if DeleteSystemSetting reports
				// failure.
				if (projectName.Length > 0 && MessageBox.Show("Do you want to remove this Chart project from the list?", "Delete Selection?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && gBase.DeleteSystemSetting(_chtSettingsKey + projectName))
				{
					cboChtProjects.Items.Remove(projectName);
					cboChtProjects.Text = "";
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}
	}
}
