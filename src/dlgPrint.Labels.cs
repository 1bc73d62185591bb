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
		private static Font TranslateFontStyle(string fontName, float fontSize, string fontStyleName)
		{
			checked
			{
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
					Exception ex2 = ex;
					result = new Font("Arial", 9f, FontStyle.Regular);
					gLogs.WriteErrorLog("TranlateFontStyle: \r\n" + ex2.Message, ex2.ToString());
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

		private void FillLabelNumbers()
		{
			int num = default(int);
			checked
			{
				try
				{
					int num2 = default(int);
					picLblDisplay.Visible = true;
					switch (cboLblType.Text.ToLower())
					{
						case "return address":
							num2 = 80;
							picLblDisplay.Image = pReturn.Image;
							break;
						case "shipping (10)":
							num2 = 10;
							picLblDisplay.Image = pShipping.Image;
							break;
						case "shipping (6)":
							num2 = 6;
							picLblDisplay.Image = pShipping6.Image;
							break;
						case "price tags":
							num2 = 50;
							picLblDisplay.Image = pPriceTags.Image;
							break;
						default:
							num2 = 30;
							picLblDisplay.Image = pAddress.Image;
							break;
					}
					ComboBox comboBox = cboLblNo;
					string text = comboBox.Text;
					comboBox.Items.Clear();
					int num3 = num2;
					num = 1;
					for (; num <= num3; num++)
					{
						int num4 = num;
						comboBox.Items.Add(num4.ToString());
					}
					if (text.Length > 0 && comboBox.Items.Contains(text))
					{
						comboBox.Text = text;
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					gLogs.WriteToLog(ref ex2);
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
					txtLblSample.Font = fontDialog.Font;
					txtLblSample.ForeColor = fontDialog.Color;
					lblPreview.ForeColor = fontDialog.Color;
					lblPreview.Font = fontDialog.Font;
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
				((IDisposable)fontDialog).Dispose();
			}
		}

		private string ReadLabelTemplate()
		{
			string text = "";
			try
			{
				text = text + txtLbl0.Text + "\r\n";
				text = text + txtLbl1.Text + "\r\n";
				text = text + txtLbl2.Text + "\r\n";
				text = text + txtLbl3.Text + "\r\n";
				text += txtLbl4.Text;
				text = text.TrimEnd('\r');
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, false);
				ProjectData.ClearProjectError();
			}
			return text;
		}

		private void ParseDesignTemplate(string labelTemplate)
		{
			string[] array = labelTemplate.Split('|');
			string newValue = "\n";
			checked
			{
				try
				{
					txtLbl0.Text = array[0].Replace(newValue, "");
					if (array.GetUpperBound(0) > 0)
					{
						txtLbl1.Text = array[1].Replace(newValue, "");
						if (array.GetUpperBound(0) > 1)
						{
							txtLbl2.Text = array[2].Replace(newValue, "");
							if (array.GetUpperBound(0) > 2)
							{
								txtLbl3.Text = array[3].Replace(newValue, "");
								if (array.GetUpperBound(0) > 3)
								{
									txtLbl4.Text = array[4].Replace(newValue, "");
								}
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
					Exception ex2 = ex;
					gLogs.WriteToLog(ref ex2);
					ProjectData.ClearProjectError();
				}
			}
		}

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

		private void cboCalFields_SelectedIndexChanged(object sender, EventArgs e)
		{
			string text = cboLblFields.Text;
			TextBox textBox = new TextBox();
			checked
			{
				try
				{
					if (text.Length > 0)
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
						textBox.Text = textBox.Text + "[" + text + "]";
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
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2);
				ProjectData.ClearProjectError();
			}
		}

		private void UpdatePreview()
		{
			string text = "";
			string text2 = "\r\n";
			checked
			{
				int num = default(int);
				int num2 = default(int);
				try
				{
					text = text + txtLbl0.Text + text2;
					text = text + txtLbl1.Text + text2;
					text = text + txtLbl2.Text + text2;
					text = text + txtLbl3.Text + text2;
					text += txtLbl4.Text;
					if (_typs == null)
					{
						_typs = new string[_flds.GetUpperBound(0) + 1];
					}
					if (_curRow != null)
					{
						int num3 = _curRow.Table.Columns.Count - 1;
						num2 = 0;
						while (num2 <= num3)
						{
							string columnName = _curRow.Table.Columns[num2].ColumnName;
							int upperBound = _flds.GetUpperBound(0);
							for (num = 0; num <= upperBound; num++)
							{
								if (Operators.CompareString(_flds[num], columnName, TextCompare: false) == 0 && _curRow[_flds[num]] != null)
								{
									string text3 = _curRow[_flds[num]].ToString();
									if (text3.Length > 0)
									{
										text3 = gPrintLabels.FormatValueForReplacement(text3, _typs[num]);
									}
									text = text.Replace("[" + _flds[num] + "]", text3);
								}
							}
							num2++;
						}
					}
					text = text.Replace("\r\n\r\n", "\r\n");
					text = text.TrimEnd('\r');
					lblPreview.Text = text.TrimEnd('\r');
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					gLogs.WriteToLog(ref ex2);
					ProjectData.ClearProjectError();
				}
			}
		}

		private void SetupChartInterface()
		{
			string text = "";
			checked
			{
				int num = default(int);
				try
				{
					_chtSettingsKey = "CHTS-" + _tableName + ": ";
					string systemFields = mData.SystemFields;
					if (_flds != null)
					{
						int upperBound = _flds.GetUpperBound(0);
						num = 0;
						while (num <= upperBound)
						{
							if (!systemFields.Contains(_flds[num]))
							{
								string text2 = _typs[num];
								if (Operators.CompareString(text2, mData.FLDTYPE_DATE, TextCompare: false) == 0)
								{
									_datFldList.Add(_flds[num]);
								}
								else if (Operators.CompareString(text2, mData.FLDTYPE_NUMERIC, TextCompare: false) == 0 || Operators.CompareString(text2, mData.FLDTYPE_DECIMAL, TextCompare: false) == 0)
								{
									_numFldList.Add(_flds[num]);
								}
								else if (Operators.CompareString(text2, mData.FLDTYPE_INT, TextCompare: false) == 0 || Operators.CompareString(text2, mData.FLDTYPE_BIGINT, TextCompare: false) == 0)
								{
									_intFldList.Add(_flds[num]);
								}
								else if (Operators.CompareString(text2, mData.FLDTYPE_MEMO, TextCompare: false) == 0 || Operators.CompareString(text2, mData.FLDTYPE_VARCHAR, TextCompare: false) == 0)
								{
									_cboCalFldList.Add(_flds[num]);
								}
							}
							num++;
						}
					}
					text = gPrefs.UserPrefRead(_tableName, "ChartType");
					if (text.Length == 0)
					{
						text = "Bar Chart";
					}
					ComboBox comboBox = cboChtType;
					comboBox.Items.Clear();
					comboBox.Items.Add("");
					comboBox.Sorted = false;
					comboBox.Items.Add("Bar Chart");
					comboBox.Items.Add("Pie Chart");
					comboBox.Text = text;
					ComboBox comboBox2 = cboChtDisplayFld;
					comboBox2.Items.Clear();
					comboBox2.Items.Add("");
					comboBox2.Sorted = true;
					IEnumerator enumerator = default(IEnumerator);
					try
					{
						enumerator = _cboCalFldList.GetEnumerator();
						while (enumerator.MoveNext())
						{
							string text3 = Conversions.ToString(enumerator.Current);
							if (!comboBox2.Items.Contains(text3))
							{
								comboBox2.Items.Add(text3);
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
					enumerator = default(IEnumerator);
					try
					{
						enumerator = _datFldList.GetEnumerator();
						while (enumerator.MoveNext())
						{
							string text3 = Conversions.ToString(enumerator.Current);
							if (!comboBox2.Items.Contains(text3))
							{
								comboBox2.Items.Add(text3);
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
					enumerator = default(IEnumerator);
					try
					{
						enumerator = _intFldList.GetEnumerator();
						while (enumerator.MoveNext())
						{
							string text3 = Conversions.ToString(enumerator.Current);
							if (!comboBox2.Items.Contains(text3))
							{
								comboBox2.Items.Add(text3);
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
					enumerator = default(IEnumerator);
					try
					{
						enumerator = _cboCalFldList.GetEnumerator();
						while (enumerator.MoveNext())
						{
							string text3 = Conversions.ToString(enumerator.Current);
							if (!comboBox5.Items.Contains(text3))
							{
								comboBox5.Items.Add(text3);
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
					enumerator = default(IEnumerator);
					try
					{
						enumerator = _datFldList.GetEnumerator();
						while (enumerator.MoveNext())
						{
							string text3 = Conversions.ToString(enumerator.Current);
							if (!comboBox5.Items.Contains(text3))
							{
								comboBox5.Items.Add(text3);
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
					enumerator = default(IEnumerator);
					try
					{
						enumerator = _numFldList.GetEnumerator();
						while (enumerator.MoveNext())
						{
							string text3 = Conversions.ToString(enumerator.Current);
							if (!comboBox5.Items.Contains(text3))
							{
								comboBox5.Items.Add(text3);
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
					enumerator = default(IEnumerator);
					try
					{
						enumerator = _intFldList.GetEnumerator();
						while (enumerator.MoveNext())
						{
							string text3 = Conversions.ToString(enumerator.Current);
							if (!comboBox5.Items.Contains(text3))
							{
								comboBox5.Items.Add(text3);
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
					text = gPrefs.UserPrefRead(_tableName, "BarColor");
					if (text.Length == 0)
					{
						text = gCharts.BARCHART_COLORS_DEFAULT;
					}
					string[] array = gCharts.BARCHART_COLORS.Split('|');
					ComboBox comboBox6 = cboChtColors;
					comboBox6.Items.Clear();
					comboBox6.Sorted = false;
					string[] array2 = array;
					foreach (string item in array2)
					{
						comboBox6.Items.Add(item);
					}
					if (comboBox6.Items.Contains(text))
					{
						comboBox6.Text = text;
					}
					bool flag = false;
					text = gPrefs.UserPrefRead(_tableName, "LastProject");
					ComboBox comboBox7 = cboChtProjects;
					comboBox7.Items.Clear();
					comboBox7.Items.Add("");
					string text4 = "System_Settings_ID Like '" + _chtSettingsKey + "%' AND IsDeleted = 'No'";
					ArrayList arrayList = gBase.ReadFieldList("System_Settings", "System_Settings_ID", text4, "", false, false);
					if (arrayList != null)
					{
						IEnumerator enumerator2 = arrayList.GetEnumerator();
						while (enumerator2.MoveNext())
						{
							string text3 = Conversions.ToString(enumerator2.Current);
							text3 = text3.Replace(_chtSettingsKey, "").Trim();
							if (!comboBox7.Items.Contains(text3))
							{
								comboBox7.Items.Add(text3);
							}
						}
						arrayList.Clear();
					}
					if (text.Length > 0 && comboBox7.Items.Contains(text))
					{
						comboBox7.Text = text;
						LoadSelectedChartProject();
						flag = txtChtTitle.Text.Length > 0;
					}
					if (!flag)
					{
						ComboBox comboBox8 = cboChtDisplayFld;
						text = gPrefs.UserPrefRead(_tableName, "DisplayTextField");
						if (comboBox8.Items.Contains(text))
						{
							comboBox8.Text = text;
						}
						ComboBox comboBox9 = cboChtCalcType;
						text = gPrefs.UserPrefRead(_tableName, "CalculationType");
						if (comboBox9.Items.Contains(text))
						{
							comboBox9.Text = text;
						}
						ComboBox comboBox10 = cboChtValueFld;
						text = gPrefs.UserPrefRead(_tableName, "ValueField");
						if (comboBox10.Items.Contains(text))
						{
							comboBox10.Text = text;
						}
						txtChtTitle.Text = gPrefs.UserPrefRead(_tableName, "ChartTitle");
						cboSortByNums.Text = gPrefs.UserPrefRead(_tableName, "SortByNumberValues");
						text = gPrefs.UserPrefRead(_tableName, "NumberDecimals");
						if (text.Length == 0)
						{
							text = "0";
						}
						txtChtNumDec.Text = text;
						text = gPrefs.UserPrefRead(_tableName, "SortByDisplayFld");
						chkChtSortByDisplayFld.Checked = Operators.CompareString(text, "1", TextCompare: false) == 0;
						text = gPrefs.UserPrefRead(_tableName, "ExcludeEmptyValues");
						chkChtExcludeEmpty.Checked = Operators.CompareString(text, "1", TextCompare: false) == 0;
						text = gPrefs.UserPrefRead(_tableName, "IncludePercentAndTotal");
						chkChtPercentTotal.Checked = Operators.CompareString(text, "1", TextCompare: false) == 0;
						text = gPrefs.UserPrefRead(_tableName, "IncludeCountsOnLegend");
						chkChtIncludeCount.Checked = Operators.CompareString(text, "1", TextCompare: false) == 0;
						text = gPrefs.UserPrefRead(_tableName, "ExcludeZeroValueRows");
						chkChtExcludeZeroValues.Checked = Operators.CompareString(text, "1", TextCompare: false) == 0;
						text = gPrefs.UserPrefRead(_tableName, "CalculateByGrandTotal");
						chkChtCalcGrTotal.Checked = Operators.CompareString(text, "1", TextCompare: false) == 0;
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
		}

		private void cboChtProjects_DropDownClosed(object sender, EventArgs e)
		{
			LoadSelectedChartProject();
		}

		private void LoadSelectedChartProject()
		{
			string text = cboChtProjects.Text;
			try
			{
				if (text.Length > 0)
				{
					string text2 = gBase.ReadSystemSetting(_chtSettingsKey + text, false);
					if (text2.Length > 0)
					{
						ShowProjectInfo(text2);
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

		private string ReadProjectInfo()
		{
			string text = "";
			string text2 = "0";
			string text3 = "0";
			string text4 = "0";
			string text5 = "0";
			string text6 = "0";
			string text7 = "0";
			string text8 = "0";
			try
			{
				if (chkChtExcludeEmpty.Checked)
				{
					text2 = "1";
				}
				if (chkChtSortByDisplayFld.Checked)
				{
					text3 = "1";
				}
				if (chkChtPercentTotal.Checked)
				{
					text4 = "1";
				}
				if (chkChtIncludeCount.Checked)
				{
					text5 = "1";
				}
				if (chkChtExcludeZeroValues.Checked)
				{
					text6 = "1";
				}
				if (chkChtCalcGrTotal.Checked)
				{
					text7 = "1";
				}
				if (chkChtOutlineBars.Checked)
				{
					text8 = "1";
				}
				text = txtChtTitle.Text + "|" + cboChtDisplayFld.Text + "|" + cboChtValueFld.Text + "|" + cboChtCalcType.Text + "|" + txtChtNumDec.Text + "|" + cboSortByNums.Text + "|" + cboChtType.Text + "|" + cboChtColors.Text + "|" + text2 + "|" + text3 + "|" + text4 + "|" + text5 + "|" + text6 + "|" + text7 + "|" + text8;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2);
				ProjectData.ClearProjectError();
			}
			return text;
		}

		private void ShowProjectInfo(string projectInfo)
		{
			string[] array = null;
			checked
			{
				int num = default(int);
				try
				{
					if (projectInfo.Length <= 0)
					{
						return;
					}
					array = projectInfo.Split('|');
					if (array.GetUpperBound(0) < 14)
					{
						array = (string[])Utils.CopyArray(array, new string[15]);
						int upperBound = array.GetUpperBound(0);
						for (num = 0; num <= upperBound; num++)
						{
							if (array[num] == null)
							{
								array[num] = "";
							}
						}
					}
					txtChtTitle.Text = array[0];
					cboChtDisplayFld.Text = array[1];
					cboChtValueFld.Text = array[2];
					cboChtCalcType.Text = array[3];
					txtChtNumDec.Text = array[4];
					cboSortByNums.Text = array[5];
					cboChtType.Text = array[6];
					cboChtColors.Text = array[7];
					chkChtExcludeEmpty.Checked = Operators.CompareString(array[8], "1", TextCompare: false) == 0;
					chkChtSortByDisplayFld.Checked = Operators.CompareString(array[9], "1", TextCompare: false) == 0;
					chkChtPercentTotal.Checked = Operators.CompareString(array[10], "1", TextCompare: false) == 0;
					chkChtIncludeCount.Checked = Operators.CompareString(array[11], "1", TextCompare: false) == 0;
					chkChtExcludeZeroValues.Checked = Operators.CompareString(array[12], "1", TextCompare: false) == 0;
					chkChtCalcGrTotal.Checked = Operators.CompareString(array[13], "1", TextCompare: false) == 0;
					chkChtOutlineBars.Checked = Operators.CompareString(array[14], "1", TextCompare: false) == 0;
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
					array = null;
				}
			}
		}

		private void btnChtSave_Click(object sender, EventArgs e)
		{
			string text = cboChtProjects.Text;
			try
			{
				if (text.Length == 0)
				{
					text = txtChtTitle.Text;
				}
				string text2 = Interaction.InputBox("Enter a name for this Chart Project", "Enter Name", text);
				if (text2.Length > 0)
				{
					string systemSettingValue = ReadProjectInfo();
					string text3 = text2;
					if (!text3.StartsWith(_chtSettingsKey))
					{
						text3 = _chtSettingsKey + text3;
					}
					if (gBase.SaveSystemSetting(text3, systemSettingValue) && !cboChtProjects.Items.Contains(text2))
					{
						cboChtProjects.Items.Add(text2);
						cboChtProjects.Text = text2;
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

		private void btnChtDelete_Click(object sender, EventArgs e)
		{
			string text = cboChtProjects.Text;
			try
			{
				if (text.Length > 0 && MessageBox.Show("Do you want to remove this Chart project from the list?", "Delete Selection?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && gBase.DeleteSystemSetting(_chtSettingsKey + text))
				{
					cboChtProjects.Items.Remove(text);
					cboChtProjects.Text = "";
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
	}
}
