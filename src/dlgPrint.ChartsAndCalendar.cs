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
		/// <summary>
		/// This runs when the value field's drop-down closes. It adjusts the decimal count or
		/// calculation type to suit the chosen field.
		/// </summary>
		private void cboChtValueFld_DropDownClosed(object sender, EventArgs e)
		{
			string fldName = cboChtValueFld.Text;
			try
			{
				if (fldName.Length > 0)
				{
					// The decimal count defaults to 2 for fields in the numeric list and 0 for
					// fields in the integer list. Other fields keep the current value.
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
				gLogs.WriteToLog(ref ex, false, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnChtView_Click(object sender, EventArgs e)
		{
			ValidateChart();
		}

		/// <summary>
		/// The checks run in order and stop at the first missing or invalid entry, which shows a
		/// message and skips the run.
		/// </summary>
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
					// This normalises the decimal count to a whole number, so "2.4" becomes "2".
					txtChtNumDec.Text = Strings.FormatNumber(txtChtNumDec.Text, 0);
					if (cboChtCalcType.Text.Length == 0)
					{
						cboChtCalcType.Select();
						MessageBox.Show("Please choose how to calculate the data.", "No Value", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						// These defaults are applied before the title check, so they stay in the
						// controls even when the title prompt stops the run.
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
								// The chart options are passed on with "|" turned into "#".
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
				gLogs.WriteToLog(ref ex, false, "");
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

		/// <summary>
		/// Preview and Print both land here, and _showPreview is set by the caller. On success this
		/// closes the dialog with OK instead of printing directly.
		/// </summary>
		private void ValidateCalendar()
		{
			// This call sits outside the try, so an exception from it is not logged here.
			string printSettings = PrintSettingMargins();
			bool textIsUserDefined = false;
			string dateField = cboCalDateFlds.Text;
			string subjectField = cboCalTextFlds.Text;
			try
			{
				if (dateField.Length == 0)
				{
					MessageBox.Show("Please choose a Date Field.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					cboCalDateFlds.Select();
					return;
				}
				if (subjectField.Length == 0)
				{
					MessageBox.Show("Please choose a Subject Field.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					cboCalTextFlds.Select();
					return;
				}
				string calTitle1 = txtCalTitle1.Text;
				string calTitle3 = txtCalTitle3.Text;
				Font font = txtCalTitle2.Font;
				// The font is passed by ref and written back to the control, since the call may
				// hand back a different Font instance.
				string titleFontText = gText.ConvertFontToText(ref font, txtCalTitle2.ForeColor.ToString());
				txtCalTitle2.Font = font;
				font = txtCalSample.Font;
				string gridFontText = gText.ConvertFontToText(ref font, txtCalSample.ForeColor.ToString());
				txtCalSample.Font = font;
				string footerText = "";
				string footer1 = ConvertFooterStringForSaving((cboCalF1.Text), ref textIsUserDefined);
				if (textIsUserDefined)
				{
					footer1 = txtCalF1.Text;
				}
				string footer2 = ConvertFooterStringForSaving((cboCalF2.Text), ref textIsUserDefined);
				if (textIsUserDefined)
				{
					footer2 = txtCalF2.Text;
				}
				string footer3 = ConvertFooterStringForSaving((cboCalF3.Text), ref textIsUserDefined);
				if (textIsUserDefined)
				{
					footer3 = txtCalF3.Text;
				}
				footerText = footer1 + "|" + footer2 + "|" + footer3;
				// The top-level parts are joined with "#" while the three footers stay joined by
				// "|", so the footer block can be split apart separately. The part order is
				// title1, title3, title font, grid font, date field, subject field, footers, and
				// whatever reads this string depends on that order.
				_calendarSettings = calTitle1 + "#" + calTitle3 + "#" + titleFontText + "#" + gridFontText + "#" + dateField + "#" + subjectField + "#" + footerText;
				_selectedOption = 150;
				// This flag is set before DialogResult because assigning DialogResult on a modal
				// form starts closing it.
				_isClosing = true;
				base.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void SetupCalendarInterface()
		{
			string[] footerChoices = _footerChoices.Split('|');
			string prefValue = "";
			try
			{
				prefValue = gPrefs.UserPrefRead(_tableName, "CalendarOrientation");
				if (Operators.CompareString(prefValue, "1", TextCompare: false) == 0)
				{
					rBtnL.Checked = true;
				}
				else
				{
					rBtnP.Checked = true;
				}
				prefValue = gPrefs.UserPrefRead(_tableName, "CalendarDateField");
				ComboBox dateCombo = cboCalDateFlds;
				dateCombo.Items.Clear();
				// The blank first entry lets the user pick no field. With Sorted on it still sorts
				// first.
				dateCombo.Items.Add("");
				dateCombo.Sorted = true;
				IEnumerator dateFieldEnumerator = default(IEnumerator);
				try
				{
					dateFieldEnumerator = _datFldList.GetEnumerator();
					while (dateFieldEnumerator.MoveNext())
					{
						string fieldName = Conversions.ToString(dateFieldEnumerator.Current);
						dateCombo.Items.Add(fieldName);
					}
				}
				finally
				{
					if (dateFieldEnumerator is IDisposable)
					{
						(dateFieldEnumerator as IDisposable).Dispose();
					}
				}
				// The saved preference is restored only if that field is still offered. Otherwise
				// the combo stays blank.
				if (dateCombo.Items.Contains(prefValue))
				{
					dateCombo.Text = prefValue;
				}
				dateCombo = null;
				prefValue = gPrefs.UserPrefRead(_tableName, "CalendarSubjectField");
				ComboBox subjectCombo = cboCalTextFlds;
				subjectCombo.Items.Clear();
				subjectCombo.Items.Add("");
				subjectCombo.Sorted = true;
				IEnumerator subjectFieldEnumerator = default(IEnumerator);
				try
				{
					subjectFieldEnumerator = _cboCalFldList.GetEnumerator();
					while (subjectFieldEnumerator.MoveNext())
					{
						string fieldName = Conversions.ToString(subjectFieldEnumerator.Current);
						subjectCombo.Items.Add(fieldName);
					}
				}
				finally
				{
					if (subjectFieldEnumerator is IDisposable)
					{
						(subjectFieldEnumerator as IDisposable).Dispose();
					}
				}
				if (subjectCombo.Items.Contains(prefValue))
				{
					subjectCombo.Text = prefValue;
				}
				subjectCombo = null;
				cboCalF1.Items.Clear();
				cboCalF2.Items.Clear();
				cboCalF3.Items.Clear();
				// All three footer combos get the same choices and start blank. ShowFooterText
				// then fills them from the saved preference.
				string[] choices = footerChoices;
				foreach (string footerChoice in choices)
				{
					cboCalF1.Items.Add(footerChoice);
					cboCalF2.Items.Add(footerChoice);
					cboCalF3.Items.Add(footerChoice);
				}
				cboCalF1.Text = "";
				cboCalF2.Text = "";
				cboCalF3.Text = "";
				footerChoices = null;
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
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void ShowFooterText()
		{
			string footerDisplay = "";
			bool textIsUserDefined = false;
			try
			{
				// An empty saved footer blanks all three combos.
				if (_footerText.Length > 0)
				{
					// Saved footers look like "pageno||longdate". A value with fewer than three
					// parts fills only the leading combos and leaves the rest as they were.
					string[] footerParts = _footerText.Split('|');
					footerDisplay = ConvertFooterStringForDisplay(footerParts[0], ref textIsUserDefined);
					if (textIsUserDefined)
					{
						// The combo is set before the text box is filled, so a
						// SelectedIndexChanged raised by the combo change cannot clear the text
						// written afterward.
						cboCalF1.Text = _userDefinedTag;
						txtCalF1.Enabled = true;
						txtCalF1.Text = footerDisplay;
					}
					else
					{
						cboCalF1.Text = footerDisplay;
						txtCalF1.Text = "";
						txtCalF1.Enabled = false;
					}
					if (footerParts.GetUpperBound(0) > 0)
					{
						footerDisplay = ConvertFooterStringForDisplay(footerParts[1], ref textIsUserDefined);
						if (textIsUserDefined)
						{
							cboCalF2.Text = _userDefinedTag;
							txtCalF2.Enabled = true;
							txtCalF2.Text = footerDisplay;
						}
						else
						{
							cboCalF2.Text = footerDisplay;
							txtCalF2.Text = "";
							txtCalF2.Enabled = false;
						}
						if (footerParts.GetUpperBound(0) > 1)
						{
							footerDisplay = ConvertFooterStringForDisplay(footerParts[2], ref textIsUserDefined);
							if (textIsUserDefined)
							{
								cboCalF3.Text = _userDefinedTag;
								txtCalF3.Enabled = true;
								txtCalF3.Text = footerDisplay;
							}
							else
							{
								cboCalF3.Text = footerDisplay;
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
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private string ConvertFooterStringForSaving(string footerText, ref bool textIsUserDefined)
		{
			string result = "";
			try
			{
				// The caller reuses one flag for all three footers, so it is cleared on every
				// call. Without this, a user-defined first footer would leak into the next one.
				textIsUserDefined = false;
				bool flag = true;
				// Only the combo choice is matched here, by its label prefix. The dated part in
				// parentheses is rebuilt from today's date on display, so "Short Date (" still
				// matches whatever date is shown. The Date/Time labels do not contain the plain
				// "Short Date (" or "Long Date (" text, so the order of these tests does not mix
				// them up.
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
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// This is the reverse of ConvertFooterStringForSaving. Known tokens become labels carrying
		/// today's date, "" or null gives "", and anything else is returned as user-defined text
		/// with the flag set.
		/// </summary>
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
				gLogs.WriteToLog(ref ex, true, "");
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
				gLogs.WriteToLog(ref ex, true, "");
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
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				fontDialog.Dispose();
			}
		}

		private void cboCalF1_SelectedIndexChanged(object sender, EventArgs e)
		{
			string selectedChoice = cboCalF1.Text;
			try
			{
				if (Operators.CompareString(selectedChoice, _userDefinedTag, TextCompare: false) == 0)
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
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void cboCalF2_SelectedIndexChanged(object sender, EventArgs e)
		{
			string selectedChoice = cboCalF2.Text;
			try
			{
				if (Operators.CompareString(selectedChoice, _userDefinedTag, TextCompare: false) == 0)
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
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void cboCalF3_SelectedIndexChanged(object sender, EventArgs e)
		{
			string selectedChoice = cboCalF3.Text;
			try
			{
				if (Operators.CompareString(selectedChoice, _userDefinedTag, TextCompare: false) == 0)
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
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void SetupViewInterface()
		{
			string lastViewName = "";
			try
			{
				// The trailing ": " is part of the key. Each saved view is stored as one
				// System_Settings row whose ID is this key plus the view name.
				_viewSettingsKey = "VIEW-" + _tableName + ": ";
				lastViewName = gPrefs.UserPrefRead(_tableName, "LastCustomView");
				ComboBox comboBox = cboViewList;
				comboBox.Items.Clear();
				comboBox.Items.Add("");
				string whereClause = "System_Settings_ID LIKE '" + _viewSettingsKey + "%' AND IsDeleted = 'No'";
				ArrayList settingIds = gBase.ReadFieldList("System_Settings", "System_Settings_ID", whereClause);
				if (settingIds != null)
				{
					IEnumerator settingIdEnumerator = default(IEnumerator);
					try
					{
						settingIdEnumerator = settingIds.GetEnumerator();
						while (settingIdEnumerator.MoveNext())
						{
							string viewName = Conversions.ToString(settingIdEnumerator.Current);
							// This strips the key to get back the view name. The Contains check
							// then keeps names that trim to the same text from being listed twice.
							viewName = viewName.Replace(_viewSettingsKey, "").Trim();
							if (!comboBox.Items.Contains(viewName))
							{
								comboBox.Items.Add(viewName);
							}
						}
					}
					finally
					{
						if (settingIdEnumerator is IDisposable)
						{
							(settingIdEnumerator as IDisposable).Dispose();
						}
					}
					settingIds.Clear();
				}
				// The last view used is reloaded only if it still exists in the settings list.
				if ((lastViewName.Length > 0) && comboBox.Items.Contains(lastViewName))
				{
					comboBox.Text = lastViewName;
					LoadSelectedViewProject();
				}
				comboBox = null;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void cboViewList_DropDownClosed(object sender, EventArgs e)
		{
			LoadSelectedViewProject();
		}

		private void LoadSelectedViewProject()
		{
			string viewName = cboViewList.Text;
			try
			{
				if (viewName.Length > 0)
				{
					string viewProject = gBase.ReadSystemSetting(_viewSettingsKey + viewName);
					if (viewProject.Length > 0)
					{
						if (viewProject.Contains("|"))
						{
							string[] viewParts = viewProject.Split('|');
							// The stored format is "query|calc|group". Values with two parts or
							// one part still load. Fields with no matching part keep their current
							// text rather than being cleared, and a value with more than three
							// parts loads only the query.
							if (viewParts.Length == 3)
							{
								txtViewQry.Text = viewParts[0];
								txtViewCalc.Text = viewParts[1];
								txtViewGrp.Text = viewParts[2];
							}
							else if (viewParts.Length == 2)
							{
								txtViewQry.Text = viewParts[0];
								txtViewCalc.Text = viewParts[1];
							}
							else
							{
								txtViewQry.Text = viewParts[0];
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
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnViewSave_Click(object sender, EventArgs e)
		{
			string previousName = cboViewList.Text;
			bool replaceExisting = false;
			try
			{
				string viewName = Interaction.InputBox("Edit the name for this Custom View.", "Enter Name", previousName, -1, -1);
				if (viewName.Length > 0)
				{
					// The single "&" binds tighter than "&&". The prompt therefore appears only
					// when there was a previous name and the entered name differs from it.
					if (previousName.Length > 0 & (Operators.CompareString(previousName, viewName, TextCompare: false) != 0) && MessageBox.Show("Do you want to replace the current saved View with this one?", "Replace View?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						replaceExisting = true;
					}
					// This is always saved with three parts, even when some are empty.
					string viewProject = txtViewQry.Text + "|" + txtViewCalc.Text + "|" + txtViewGrp.Text;
					// The list changes only when the save succeeds and the name is not already
					// listed. Re-saving under the same name just overwrites the setting.
					if (gBase.SaveSystemSetting(_viewSettingsKey + viewName, viewProject) && !cboViewList.Items.Contains(viewName))
					{
						cboViewList.Items.Add(viewName);
						cboViewList.Text = viewName;
					}
					// The old name is removed only after the new one has been written. The list
					// entry is dropped only if the delete succeeded.
					if (replaceExisting && gBase.DeleteSystemSetting(_viewSettingsKey + previousName))
					{
						cboViewList.Items.Remove(previousName);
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

		private void btnViewDel_Click(object sender, EventArgs e)
		{
			string viewName = cboViewList.Text;
			try
			{
				// The chained "&&" means nothing is deleted without a name and a Yes answer. The
				// combo changes only if the setting delete succeeds.
				if ((viewName.Length > 0) && (MessageBox.Show("Do you want to remove this Custom View from the list?", "Delete Selection?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) && gBase.DeleteSystemSetting(_viewSettingsKey + viewName))
				{
					cboViewList.Items.Remove(viewName);
					cboViewList.Text = "";
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnViewDisplay_Click(object sender, EventArgs e)
		{
			ShowCustomView();
		}

		private void ShowCustomView()
		{
			string viewQuery = txtViewQry.Text;
			string currentConnectionString = mData.CurrentConnectionString;
			try
			{
				// Calculated fields are inserted before the group-by text, so the grouping is
				// applied to the query that already holds those fields.
				if (txtViewCalc.Text.Length > 0)
				{
					viewQuery = mData.InsertCalculatedFields(viewQuery, txtViewCalc.Text);
				}
				if (txtViewGrp.Text.Length > 0)
				{
					viewQuery = mData.InsertGroupByText(viewQuery, txtViewGrp.Text);
				}
				gData.VerifyQuery(viewQuery, currentConnectionString, true, true);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnViewEdit_Click(object sender, EventArgs e)
		{
			string viewQuery = txtViewQry.Text;
			string calcFields = txtViewCalc.Text;
			string groupBy = txtViewGrp.Text;
			string currentConnectionString = mData.CurrentConnectionString;
			string currentDatabaseType = mData.CurrentDatabaseType;
			// The ref values are copied back into the boxes only when the builder returns true. A
			// cancel leaves the boxes unchanged.
			if (mData.ShowQueryBuilder(ref viewQuery, ref calcFields, ref groupBy, currentDatabaseType, currentConnectionString))
			{
				txtViewQry.Text = viewQuery;
				txtViewCalc.Text = calcFields;
				txtViewGrp.Text = groupBy;
			}
		}

		private void SetupScriptInterface()
		{
			string lastScriptName = "";
			try
			{
				lblScripts.Visible = false;
				tblPanelScripts.Visible = true;
				// Scripts use their own key prefix in the same System_Settings table, so view
				// names and script names cannot collide.
				_scriptSettingsKey = "SCRIPTS-" + _tableName + ": ";
				lastScriptName = gPrefs.UserPrefRead(_tableName, "LastCustomScript");
				ComboBox comboBox = cboScripts;
				comboBox.Items.Clear();
				comboBox.Items.Add("");
				string whereClause = "System_Settings_ID LIKE '" + _scriptSettingsKey + "%' AND IsDeleted = 'No'";
				ArrayList settingIds = gBase.ReadFieldList("System_Settings", "System_Settings_ID", whereClause);
				if (settingIds != null)
				{
					IEnumerator settingIdEnumerator = default(IEnumerator);
					try
					{
						settingIdEnumerator = settingIds.GetEnumerator();
						while (settingIdEnumerator.MoveNext())
						{
							string scriptName = Conversions.ToString(settingIdEnumerator.Current);
							scriptName = scriptName.Replace(_scriptSettingsKey, "").Trim();
							if (!comboBox.Items.Contains(scriptName))
							{
								comboBox.Items.Add(scriptName);
							}
						}
					}
					finally
					{
						if (settingIdEnumerator is IDisposable)
						{
							(settingIdEnumerator as IDisposable).Dispose();
						}
					}
					settingIds.Clear();
				}
				if ((lastScriptName.Length > 0) && comboBox.Items.Contains(lastScriptName))
				{
					comboBox.Text = lastScriptName;
					LoadSelectedScriptProject();
				}
				comboBox = null;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void cboScripts_DropDownClosed(object sender, EventArgs e)
		{
			LoadSelectedScriptProject();
		}

		private void LoadSelectedScriptProject()
		{
			string scriptName = cboScripts.Text;
			try
			{
				if (scriptName.Length > 0)
				{
					string scriptText = gBase.ReadSystemSetting(_scriptSettingsKey + scriptName);
					string scriptDesc = "";
					// The stored format is the script, then _scriptDelim, then the description.
					// Everything from the first delimiter onward is the description. Without a
					// delimiter the whole value is script text and the description is blank.
					if (scriptText.Contains(_scriptDelim))
					{
						scriptDesc = scriptText.Substring(scriptText.IndexOf(_scriptDelim));
						scriptText = scriptText.Replace(scriptDesc, "");
						scriptDesc = scriptDesc.Replace(_scriptDelim, "");
					}
					txtScripts.Text = scriptText;
					txtScriptDesc.Text = scriptDesc;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnSaveScript_Click(object sender, EventArgs e)
		{
			string previousName = cboScripts.Text;
			bool replaceExisting = false;
			try
			{
				string scriptName = Interaction.InputBox("Edit the name for this Custom Script.", "Enter Name", previousName, -1, -1);
				if (scriptName.Length > 0)
				{
					if (previousName.Length > 0 & (Operators.CompareString(previousName, scriptName, TextCompare: false) != 0) && MessageBox.Show("Do you want to replace the current saved Project with this one?", "Replace Script Project?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						replaceExisting = true;
					}
					string scriptProject = txtScripts.Text;
					string scriptDesc = txtScriptDesc.Text.Trim();
					// The delimiter is added only when there is a description. A script saved
					// without one therefore reloads with no description.
					if (scriptDesc.Length > 0)
					{
						scriptProject = scriptProject + _scriptDelim + scriptDesc;
					}
					if (gBase.SaveSystemSetting(_scriptSettingsKey + scriptName, scriptProject) && !cboScripts.Items.Contains(scriptName))
					{
						cboScripts.Items.Add(scriptName);
						cboScripts.Text = scriptName;
					}
					// As with views, the new name is saved before the old entry is deleted.
					if (replaceExisting && gBase.DeleteSystemSetting(_scriptSettingsKey + previousName))
					{
						cboScripts.Items.Remove(previousName);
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

		private void btnScriptDelete_Click(object sender, EventArgs e)
		{
			string scriptName = cboScripts.Text;
			try
			{
				if ((scriptName.Length > 0) && (MessageBox.Show("Do you want to remove this Custom Script Project from the list?", "Delete Selection?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) && gBase.DeleteSystemSetting(_scriptSettingsKey + scriptName))
				{
					cboScripts.Items.Remove(scriptName);
					cboScripts.Text = "";
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnEditScript_Click(object sender, EventArgs e)
		{
			string editedScript = mData.ShowScriptManager(txtScripts.Text, mData.CurrentConnectionString);
			// An empty result from the script manager leaves the current script in place.
			if (editedScript.Length > 0)
			{
				txtScripts.Text = editedScript;
			}
		}

		private void btnRunScript_Click(object sender, EventArgs e)
		{
			// The script runs only when there is text and the user confirms.
			if ((txtScripts.Text.Length > 0) && (MessageBox.Show("Are you sure you want to run this script on this database?", "Run Script?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
			{
				RunScript();
			}
		}
	}
}
