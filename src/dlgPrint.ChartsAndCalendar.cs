using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	internal partial class dlgPrint : baseDlg
	{
		private void cboChtValueFld_DropDownClosed(object sender, EventArgs e)
		{
			string fldName = cboChtValueFld.Text;
			try
			{
				if (fldName.Length > 0)
				{
					if (_numFldList.Contains(fldName))
					{
						txtChtNumDec.Text = "2";
					}
					else if (_intFldList.Contains(fldName))
					{
						txtChtNumDec.Text = "0";
					}
					else if ((_datFldList.Contains(fldName) | _cboCalFldList.Contains(fldName)) && (Operators.CompareString(cboChtCalcType.Text, "SUM", TextCompare: false) == 0))
					{
						cboChtCalcType.Text = "COUNT";
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, false, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnChtView_Click(object sender, EventArgs e)
		{
			ValidateChart();
		}

		private void ValidateChart()
		{
			try
			{
				if (cboChtDisplayFld.Text.Length == 0)
				{
					cboChtDisplayFld.Select();
					MessageBox.Show("Please choose the field that will be used to display the Chart Labels.", "No Field", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (cboChtValueFld.Text.Length == 0)
				{
					cboChtValueFld.Select();
					MessageBox.Show("Please choose the field that has the Values.", "No Field", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (txtChtNumDec.Text.Length == 0)
				{
					txtChtTitle.Select();
					MessageBox.Show("Please enter the number of decimals to display in the Values.", "No Value", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (!Versioned.IsNumeric(txtChtNumDec.Text))
				{
					MessageBox.Show("Please enter a valid number (0, 1, 2).", "Not A Number", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					txtChtNumDec.Text = Strings.FormatNumber(txtChtNumDec.Text, 0);
					if (cboChtCalcType.Text.Length == 0)
					{
						cboChtCalcType.Select();
						MessageBox.Show("Please choose how to calculate the data.", "No Value", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						if (cboChtType.Text.Length == 0)
						{
							cboChtType.Text = "Bar Chart";
						}
						if ((Operators.CompareString(cboChtType.Text, "Bar Chart", TextCompare: false) == 0) && (cboChtColors.Text.Length == 0))
						{
							cboChtColors.Text = gCharts.BARCHART_COLORS_DEFAULT;
						}
						if (txtChtTitle.Text.Length == 0)
						{
							txtChtTitle.Select();
							MessageBox.Show("Please enter a Title for this Chart.", "No Title", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							string printSettings = PrintSettingMargins();
							_chtOptions = ReadProjectInfo();
							if (_chtOptions.Length > 0)
							{
								_chtOptions = _chtOptions.Replace("|", "#");
							}
							_selectedOption = 140;
							gBase.RunPrintOption(_tableName, _curRow[mData.FLD_KEYID].ToString(), _selectedOption, printSettings, 0, _chtOptions);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, false, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnCalPreview_Click(object sender, EventArgs e)
		{
			_showPreview = true;
			ValidateCalendar();
		}

		private void btnCalPrint_Click(object sender, EventArgs e)
		{
			_showPreview = false;
			ValidateCalendar();
		}

		private void ValidateCalendar()
		{
			string printSettings = PrintSettingMargins();
			bool textIsUserDefined = false;
			string text2 = cboCalDateFlds.Text;
			string text3 = cboCalTextFlds.Text;
			try
			{
				if (text2.Length == 0)
				{
					MessageBox.Show("Please choose a Date Field.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					cboCalDateFlds.Select();
					return;
				}
				if (text3.Length == 0)
				{
					MessageBox.Show("Please choose a Subject Field.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					cboCalTextFlds.Select();
					return;
				}
				string text4 = txtCalTitle1.Text;
				string text5 = txtCalTitle3.Text;
				Font font = txtCalTitle2.Font;
				string fontToText5 = gText.ConvertFontToText(ref font, txtCalTitle2.ForeColor.ToString());
				txtCalTitle2.Font = font;
				font = txtCalSample.Font;
				string fontToText6 = gText.ConvertFontToText(ref font, txtCalSample.ForeColor.ToString());
				txtCalSample.Font = font;
				string text6 = "";
				string fldName = ConvertFooterStringForSaving((cboCalF1.Text), ref textIsUserDefined);
				if (textIsUserDefined)
				{
					fldName = txtCalF1.Text;
				}
				string fldName2 = ConvertFooterStringForSaving((cboCalF2.Text), ref textIsUserDefined);
				if (textIsUserDefined)
				{
					fldName2 = txtCalF2.Text;
				}
				string fldName3 = ConvertFooterStringForSaving((cboCalF3.Text), ref textIsUserDefined);
				if (textIsUserDefined)
				{
					fldName3 = txtCalF3.Text;
				}
				text6 = fldName + "|" + fldName2 + "|" + fldName3;
				_calendarSettings = text4 + "#" + text5 + "#" + fontToText5 + "#" + fontToText6 + "#" + text2 + "#" + text3 + "#" + text6;
				_selectedOption = 150;
				_isClosing = true;
				base.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void SetupCalendarInterface()
		{
			string[] array = _footerChoices.Split('|');
			string text = "";
			try
			{
				text = gPrefs.UserPrefRead(_tableName, "CalendarOrientation");
				if (Operators.CompareString(text, "1", TextCompare: false) == 0)
				{
					rBtnL.Checked = true;
				}
				else
				{
					rBtnP.Checked = true;
				}
				text = gPrefs.UserPrefRead(_tableName, "CalendarDateField");
				ComboBox obj = cboCalDateFlds;
				obj.Items.Clear();
				obj.Items.Add("");
				obj.Sorted = true;
				IEnumerator enumerator = default(IEnumerator);
				try
				{
					enumerator = _datFldList.GetEnumerator();
					while (enumerator.MoveNext())
					{
						string value = Conversions.ToString(enumerator.Current);
						obj.Items.Add(value);
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						(enumerator as IDisposable).Dispose();
					}
				}
				if (obj.Items.Contains(text))
				{
					obj.Text = text;
				}
				obj = null;
				text = gPrefs.UserPrefRead(_tableName, "CalendarSubjectField");
				ComboBox obj2 = cboCalTextFlds;
				obj2.Items.Clear();
				obj2.Items.Add("");
				obj2.Sorted = true;
				IEnumerator enumerator2 = default(IEnumerator);
				try
				{
					enumerator2 = _cboCalFldList.GetEnumerator();
					while (enumerator2.MoveNext())
					{
						string value2 = Conversions.ToString(enumerator2.Current);
						obj2.Items.Add(value2);
					}
				}
				finally
				{
					if (enumerator2 is IDisposable)
					{
						(enumerator2 as IDisposable).Dispose();
					}
				}
				if (obj2.Items.Contains(text))
				{
					obj2.Text = text;
				}
				obj2 = null;
				cboCalF1.Items.Clear();
				cboCalF2.Items.Clear();
				cboCalF3.Items.Clear();
				string[] array2 = array;
				foreach (string item in array2)
				{
					cboCalF1.Items.Add(item);
					cboCalF2.Items.Add(item);
					cboCalF3.Items.Add(item);
				}
				cboCalF1.Text = "";
				cboCalF2.Text = "";
				cboCalF3.Text = "";
				array = null;
				txtCalTitle1.Font = _titleFont;
				txtCalTitle2.Font = _titleFont;
				txtCalTitle3.Font = _titleFont;
				txtCalTitle1.Text = gPrefs.UserPrefRead(_tableName, "CalendarTitle1");
				txtCalTitle2.Text = "Month - Year";
				txtCalTitle3.Text = gPrefs.UserPrefRead(_tableName, "CalendarTitle2");
				TextBox textBox = txtCalSample;
				textBox.Text = "Sample";
				textBox.Font = _gridFont;
				textBox.ReadOnly = true;
				_footerText = gPrefs.UserPrefRead(_tableName, "CalendarFooterText");
				ShowFooterText();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void ShowFooterText()
		{
			string text = "";
			bool textIsUserDefined = false;
			try
			{
				if (_footerText.Length > 0)
				{
					string[] array = _footerText.Split('|');
					text = ConvertFooterStringForDisplay(array[0], ref textIsUserDefined);
					if (textIsUserDefined)
					{
						cboCalF1.Text = _userDefinedTag;
						txtCalF1.Enabled = true;
						txtCalF1.Text = text;
					}
					else
					{
						cboCalF1.Text = text;
						txtCalF1.Text = "";
						txtCalF1.Enabled = false;
					}
					if (array.GetUpperBound(0) > 0)
					{
						text = ConvertFooterStringForDisplay(array[1], ref textIsUserDefined);
						if (textIsUserDefined)
						{
							cboCalF2.Text = _userDefinedTag;
							txtCalF2.Enabled = true;
							txtCalF2.Text = text;
						}
						else
						{
							cboCalF2.Text = text;
							txtCalF2.Text = "";
							txtCalF2.Enabled = false;
						}
						if (array.GetUpperBound(0) > 1)
						{
							text = ConvertFooterStringForDisplay(array[2], ref textIsUserDefined);
							if (textIsUserDefined)
							{
								cboCalF3.Text = _userDefinedTag;
								txtCalF3.Enabled = true;
								txtCalF3.Text = text;
							}
							else
							{
								cboCalF3.Text = text;
								txtCalF3.Text = "";
								txtCalF3.Enabled = false;
							}
						}
					}
				}
				else
				{
					cboCalF1.Text = "";
					cboCalF2.Text = "";
					cboCalF3.Text = "";
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private string ConvertFooterStringForSaving(string footerText, ref bool textIsUserDefined)
		{
			string result = "";
			try
			{
				textIsUserDefined = false;
				bool flag = true;
				if (flag == footerText.Contains("Page Number"))
				{
					result = "pageno";
				}
				else if (flag == footerText.Contains("Short Date ("))
				{
					result = "shortdate";
				}
				else if (flag == footerText.Contains("Short Date/Time ("))
				{
					result = "shortdatetime";
				}
				else if (flag == footerText.Contains("Long Date ("))
				{
					result = "longdate";
				}
				else if (flag == footerText.Contains("Long Date/Time ("))
				{
					result = "longdatetime";
				}
				else if (flag != (Operators.CompareString(footerText, "", TextCompare: false) == 0))
				{
					result = footerText;
					textIsUserDefined = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
			return result;
		}

		private string ConvertFooterStringForDisplay(string footerText, ref bool textIsUserDefined)
		{
			string result = "";
			textIsUserDefined = false;
			try
			{
				switch (footerText)
				{
				case "pageno":
					result = "Page Number";
					break;
				case "shortdate":
					result = "Short Date (" + DateTime.Today.ToShortDateString() + ")";
					break;
				case "shortdatetime":
					result = "Short Date/Time (" + DateTime.Today.ToShortDateString() + " " + DateTime.Today.ToShortTimeString() + ")";
					break;
				case "longdate":
					result = "Long Date (" + DateTime.Today.ToLongDateString() + ")";
					break;
				case "longdatetime":
					result = "Long Date/Time (" + DateTime.Today.ToLongDateString() + " " + DateTime.Today.ToShortTimeString() + ")";
					break;
				case "":
				case null:
					break;
				default:
					result = footerText;
					textIsUserDefined = true;
					break;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
			return result;
		}

		private void btnCalTitleFont_Click(object sender, EventArgs e)
		{
			FontDialog fontDialog = new FontDialog();
			try
			{
				fontDialog.ShowApply = false;
				fontDialog.ShowColor = true;
				fontDialog.Font = txtCalTitle1.Font;
				fontDialog.Color = txtCalTitle1.ForeColor;
				if (fontDialog.ShowDialog() != DialogResult.Cancel)
				{
					txtCalTitle1.Font = fontDialog.Font;
					txtCalTitle1.ForeColor = fontDialog.Color;
					txtCalTitle2.ForeColor = fontDialog.Color;
					txtCalTitle2.Font = fontDialog.Font;
					txtCalTitle3.ForeColor = fontDialog.Color;
					txtCalTitle3.Font = fontDialog.Font;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				fontDialog.Dispose();
			}
		}

		private void btnCalGridFont_Click(object sender, EventArgs e)
		{
			FontDialog fontDialog = new FontDialog();
			try
			{
				fontDialog.ShowApply = false;
				fontDialog.ShowColor = true;
				fontDialog.Font = txtCalSample.Font;
				fontDialog.Color = txtCalSample.ForeColor;
				if (fontDialog.ShowDialog() != DialogResult.Cancel)
				{
					txtCalSample.Font = fontDialog.Font;
					txtCalSample.ForeColor = fontDialog.Color;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				fontDialog.Dispose();
			}
		}

		private void cboCalF1_SelectedIndexChanged(object sender, EventArgs e)
		{
			string text = cboCalF1.Text;
			try
			{
				if (Operators.CompareString(text, _userDefinedTag, TextCompare: false) == 0)
				{
					txtCalF1.Enabled = true;
				}
				else
				{
					txtCalF1.Text = "";
					txtCalF1.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void cboCalF2_SelectedIndexChanged(object sender, EventArgs e)
		{
			string text = cboCalF2.Text;
			try
			{
				if (Operators.CompareString(text, _userDefinedTag, TextCompare: false) == 0)
				{
					txtCalF2.Enabled = true;
				}
				else
				{
					txtCalF2.Text = "";
					txtCalF2.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void cboCalF3_SelectedIndexChanged(object sender, EventArgs e)
		{
			string text = cboCalF3.Text;
			try
			{
				if (Operators.CompareString(text, _userDefinedTag, TextCompare: false) == 0)
				{
					txtCalF3.Enabled = true;
				}
				else
				{
					txtCalF3.Text = "";
					txtCalF3.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void SetupViewInterface()
		{
			string text = "";
			try
			{
				_viewSettingsKey = "VIEW-" + _tableName + ": ";
				text = gPrefs.UserPrefRead(_tableName, "LastCustomView");
				ComboBox comboBox = cboViewList;
				comboBox.Items.Clear();
				comboBox.Items.Add("");
				string whereClause = "System_Settings_ID LIKE '" + _viewSettingsKey + "%' AND IsDeleted = 'No'";
				ArrayList arrayList = gBase.ReadFieldList("System_Settings", "System_Settings_ID", whereClause);
				if (arrayList != null)
				{
					IEnumerator enumerator = default(IEnumerator);
					try
					{
						enumerator = arrayList.GetEnumerator();
						while (enumerator.MoveNext())
						{
							string text2 = Conversions.ToString(enumerator.Current);
							text2 = text2.Replace(_viewSettingsKey, "").Trim();
							if (!comboBox.Items.Contains(text2))
							{
								comboBox.Items.Add(text2);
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
					arrayList.Clear();
				}
				if ((text.Length > 0) && comboBox.Items.Contains(text))
				{
					comboBox.Text = text;
					LoadSelectedViewProject();
				}
				comboBox = null;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void cboViewList_DropDownClosed(object sender, EventArgs e)
		{
			LoadSelectedViewProject();
		}

		private void LoadSelectedViewProject()
		{
			string text = cboViewList.Text;
			try
			{
				if (text.Length > 0)
				{
					string viewProject = gBase.ReadSystemSetting(_viewSettingsKey + text);
					if (viewProject.Length > 0)
					{
						if (viewProject.Contains("|"))
						{
							string[] array = viewProject.Split('|');
							if (array.Length == 3)
							{
								txtViewQry.Text = array[0];
								txtViewCalc.Text = array[1];
								txtViewGrp.Text = array[2];
							}
							else if (array.Length == 2)
							{
								txtViewQry.Text = array[0];
								txtViewCalc.Text = array[1];
							}
							else
							{
								txtViewQry.Text = array[0];
							}
						}
						else
						{
							txtViewQry.Text = viewProject;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnViewSave_Click(object sender, EventArgs e)
		{
			string previousName = cboViewList.Text;
			bool replaceExisting = false;
			try
			{
				string text = Interaction.InputBox("Edit the name for this Custom View.", "Enter Name", previousName, -1, -1);
				if (text.Length > 0)
				{
					if (previousName.Length > 0 & (Operators.CompareString(previousName, text, TextCompare: false) != 0) && MessageBox.Show("Do you want to replace the current saved View with this one?", "Replace View?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						replaceExisting = true;
					}
					string text2 = txtViewQry.Text + "|" + txtViewCalc.Text + "|" + txtViewGrp.Text;
					if (gBase.SaveSystemSetting(_viewSettingsKey + text, text2) && !cboViewList.Items.Contains(text))
					{
						cboViewList.Items.Add(text);
						cboViewList.Text = text;
					}
					if (replaceExisting && gBase.DeleteSystemSetting(_viewSettingsKey + previousName))
					{
						cboViewList.Items.Remove(previousName);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnViewDel_Click(object sender, EventArgs e)
		{
			string text = cboViewList.Text;
			try
			{
				if ((text.Length > 0) && (MessageBox.Show("Do you want to remove this Custom View from the list?", "Delete Selection?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) && gBase.DeleteSystemSetting(_viewSettingsKey + text))
				{
					cboViewList.Items.Remove(text);
					cboViewList.Text = "";
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnViewDisplay_Click(object sender, EventArgs e)
		{
			ShowCustomView();
		}

		private void ShowCustomView()
		{
			string text = txtViewQry.Text;
			string currentConnectionString = mData.CurrentConnectionString;
			try
			{
				if (txtViewCalc.Text.Length > 0)
				{
					text = mData.InsertCalculatedFields(text, txtViewCalc.Text);
				}
				if (txtViewGrp.Text.Length > 0)
				{
					text = mData.InsertGroupByText(text, txtViewGrp.Text);
				}
				gData.VerifyQuery(text, currentConnectionString, true, true);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnViewEdit_Click(object sender, EventArgs e)
		{
			string text = txtViewQry.Text;
			string text2 = txtViewCalc.Text;
			string text3 = txtViewGrp.Text;
			string currentConnectionString = mData.CurrentConnectionString;
			string currentDatabaseType = mData.CurrentDatabaseType;
			if (mData.ShowQueryBuilder(ref text, ref text2, ref text3, currentDatabaseType, currentConnectionString))
			{
				txtViewQry.Text = text;
				txtViewCalc.Text = text2;
				txtViewGrp.Text = text3;
			}
		}

		private void SetupScriptInterface()
		{
			string text = "";
			try
			{
				lblScripts.Visible = false;
				tblPanelScripts.Visible = true;
				_scriptSettingsKey = "SCRIPTS-" + _tableName + ": ";
				text = gPrefs.UserPrefRead(_tableName, "LastCustomScript");
				ComboBox comboBox = cboScripts;
				comboBox.Items.Clear();
				comboBox.Items.Add("");
				string whereClause = "System_Settings_ID LIKE '" + _scriptSettingsKey + "%' AND IsDeleted = 'No'";
				ArrayList arrayList = gBase.ReadFieldList("System_Settings", "System_Settings_ID", whereClause);
				if (arrayList != null)
				{
					IEnumerator enumerator = default(IEnumerator);
					try
					{
						enumerator = arrayList.GetEnumerator();
						while (enumerator.MoveNext())
						{
							string text2 = Conversions.ToString(enumerator.Current);
							text2 = text2.Replace(_scriptSettingsKey, "").Trim();
							if (!comboBox.Items.Contains(text2))
							{
								comboBox.Items.Add(text2);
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
					arrayList.Clear();
				}
				if ((text.Length > 0) && comboBox.Items.Contains(text))
				{
					comboBox.Text = text;
					LoadSelectedScriptProject();
				}
				comboBox = null;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void cboScripts_DropDownClosed(object sender, EventArgs e)
		{
			LoadSelectedScriptProject();
		}

		private void LoadSelectedScriptProject()
		{
			string text = cboScripts.Text;
			try
			{
				if (text.Length > 0)
				{
					string text2 = gBase.ReadSystemSetting(_scriptSettingsKey + text);
					string text3 = "";
					if (text2.Contains(_scriptDelim))
					{
						text3 = text2.Substring(text2.IndexOf(_scriptDelim));
						text2 = text2.Replace(text3, "");
						text3 = text3.Replace(_scriptDelim, "");
					}
					txtScripts.Text = text2;
					txtScriptDesc.Text = text3;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnSaveScript_Click(object sender, EventArgs e)
		{
			string text = cboScripts.Text;
			bool flag = false;
			try
			{
				string text2 = Interaction.InputBox("Edit the name for this Custom Script.", "Enter Name", text, -1, -1);
				if (text2.Length > 0)
				{
					if (text.Length > 0 & (Operators.CompareString(text, text2, TextCompare: false) != 0) && MessageBox.Show("Do you want to replace the current saved Project with this one?", "Replace Script Project?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						flag = true;
					}
					string text3 = txtScripts.Text;
					string text4 = txtScriptDesc.Text.Trim();
					if (text4.Length > 0)
					{
						text3 = text3 + _scriptDelim + text4;
					}
					if (gBase.SaveSystemSetting(_scriptSettingsKey + text2, text3) && !cboScripts.Items.Contains(text2))
					{
						cboScripts.Items.Add(text2);
						cboScripts.Text = text2;
					}
					if (flag && gBase.DeleteSystemSetting(_scriptSettingsKey + text))
					{
						cboScripts.Items.Remove(text);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnScriptDelete_Click(object sender, EventArgs e)
		{
			string text = cboScripts.Text;
			try
			{
				if ((text.Length > 0) && (MessageBox.Show("Do you want to remove this Custom Script Project from the list?", "Delete Selection?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) && gBase.DeleteSystemSetting(_scriptSettingsKey + text))
				{
					cboScripts.Items.Remove(text);
					cboScripts.Text = "";
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnEditScript_Click(object sender, EventArgs e)
		{
			string text = mData.ShowScriptManager(txtScripts.Text, mData.CurrentConnectionString);
			if (text.Length > 0)
			{
				txtScripts.Text = text;
			}
		}

		private void btnRunScript_Click(object sender, EventArgs e)
		{
			if ((txtScripts.Text.Length > 0) && (MessageBox.Show("Are you sure you want to run this script on this database?", "Run Script?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
			{
				RunScript();
			}
		}
	}
}
