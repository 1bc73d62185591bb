/*
 * Runs a modal print-options dialog for one table and persists its settings per table.
 * ShowPrintOptions stores the caller's row, table name and '|'-split field lists in shared fields,
 * then calls SetupInterface, which fills the report lists and the document, label and other tabs
 * from user preferences saved under that table name. Button and menu handlers check the user's
 * choice, set _selectedOption to a code (100 reports, 120 documents, 160 labels, 180 or 182 text
 * reports) and close the dialog with OK. ShowPrintOptions then packs the settings for that code
 * into returnParams. SaveSettings runs after the dialog closes whether or not it was cancelled, so
 * the next SetupInterface restores the same choices.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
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
		/// Returns the option code the dialog closed with, or 0 when it is cancelled or an
		/// exception is caught before OK is handled. returnParams is replaced only for a recognised
		/// code; otherwise the caller's array is left as passed. The three field strings are each
		/// split on '|', so a null one throws, is logged and gives 0.
		/// </summary>
		internal int ShowPrintOptions(ref DataRow curRow, ref object[] returnParams, string tableName, string fldNames, string fldTypes, string fldFmts, string labelTemplate)
		{
			int tempShowPrintOptions = 0;
			int printOrientation = 0;
			
			try
			{
				this._myName = "dlgPrint.";
				_curRow = curRow;
				_tableName = tableName;
				_flds = fldNames.Split('|');
				_typs = fldTypes.Split('|');
				_fmts = fldFmts.Split('|');
				_defLabelTemplate = labelTemplate;
				// A null row marks the dialog as having no current record.
				_hasSingleRow = _curRow != null;
				_allowEnterToCloseForm = false;
				_isClosing = false;
				
				// THIS INITIALIZES SHOWS ALL REPORTS
				SetupInterface();
	
                Form tempDialog = this;
                gForms.LocateMe(ref tempDialog, false);
                
				// Show() DOESN'T WORK LIKE COMMON DIALOG (WAITS UNTIL DIALOG IS CLOSED)
				if (this.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					tempShowPrintOptions = _selectedOption;
					
					// printOrientation becomes 1 when rBtnL is checked and stays 0 otherwise; only
					// the calendar branch passes it on.
					if (this.rBtnL.Checked)
					{
						printOrientation = 1;
					}
					
					switch (_selectedOption)
					{
						// ValidateDocuments sets 120 only when lstDocs has a selection, so
						// SelectedItem is set here. The array holds document name, preview flag,
						// current-record flag and no-filter flag, in that order.
						case 120:
							// DOCUMENT
							returnParams = new object[]{this.lstDocs.SelectedItem.ToString(), _showPreview, this.chkDocCurRecord.Checked, this.chkDocNoFilter.Checked};
							break;
						
						case 100:
							// SINGLE/FULL REPORT
                            System.Collections.ArrayList tempPrintNamesOne = new System.Collections.ArrayList();
                            System.Collections.ArrayList tempPrintNamesMulti = new System.Collections.ArrayList();
		
                            var _with1 = this.lstCurrentRecord;
                            if (_with1.CheckedItems.Count > 0)
                            {
                                foreach (string tempValueTmp in _with1.CheckedItems)
                                {
                                    tempPrintNamesOne.Add(tempValueTmp);
                                }
                            }
                            var _with2 = this.lstReports;
                            if (_with2.CheckedItems.Count > 0)
                            {
                                foreach (string tempValueTmp in _with2.CheckedItems)
                                {
                                    tempPrintNamesMulti.Add(tempValueTmp);
                                }
                            }
			
                            // Order is single-record names, multi-record names, preview flag,
                            // mailbox flag.
                            returnParams = new object[]{tempPrintNamesOne, tempPrintNamesMulti, _showPreview, _addToMailbox};
							break;
						
						case 150:
							// CALENDAR
							gPrintCalendar._showPreview = _showPreview;
							returnParams = new object[]{PrintSettingMargins(), printOrientation, _calendarSettings};
							break;
						
						case 160:
							// LABELS
							returnParams = new object[]{PrintSettingMargins(), _showPreview, _finalLabelTemplate, _labelNoCopies, _labelType, _firstLabelIndex, _labelFont, _labelForeColor, _labelUnique, _labelCurRecord};
							break;
						
						case 180:
							// SINGLE TXT REPORT
							returnParams = new object[]{PrintSettingMargins(), _textRptOrientation};
							break;
						// Codes 180 and 182 return the same shape; only the returned code tells
						// current record from all records.
						case 182:
							// TABLE TXT REPORT
							returnParams = new object[]{PrintSettingMargins(), _textRptOrientation};
							break;
					}
				}
	
				// Settings are saved after OK and after Cancel alike, so list checks, tab and
				// chart choices persist either way.
				SaveSettings();

                Form tempDialog2 = this;
                gForms.LocateMeSave(ref tempDialog2, "");
            }
			catch (Exception ex)
			{
				// The second argument is the string form of true, not a boolean.
				gLogs.WriteErrorLog("ShowPrintOptions\r\n" + ex.Message + "\r\n" + ex.ToString(), System.Convert.ToString(true));
			}
			
			return tempShowPrintOptions;
		}
	
		/// <summary>
		/// Fills every tab from the report lists and saved preferences for _tableName. An empty
		/// table name stops after margins and report lists are loaded, leaving the controls
		/// unfilled.
		/// </summary>
		private void SetupInterface()
		{
            ArrayList tempActiveRepsMulti = null;
			ArrayList tempActiveRepsOne = null;
			string[] idList = null;
			string idListAsString = "";
			// Minimum list height in pixels, given for about two rows of checkboxes; lists are
			// only grown, never shrunk.
			int tempHeight = 164; // TWO ROWS OF CHECKBOXES
			int i = 0;
            int idCount = 0;
			
			try
			{
				_backcolorDark = gPrefs.PrefFormBackColor;
				this.DoubleBuffered = true;
				
				// Margins are stored as one '|' string read back in right, left, top, bottom
				// order; an empty preference keeps the current page settings untouched.
				idListAsString = gPrefs.UserPrefRead(_tableName, "PrintMargins", false);
				if (idListAsString.Length > 0)
				{
					idList = idListAsString.Split('|');
					_pgSettings = CurrentPageSettings;
					_pgSettings.Margins.Right = System.Convert.ToInt32(idList[0]);
					_pgSettings.Margins.Left = System.Convert.ToInt32(idList[1]);
					_pgSettings.Margins.Top = System.Convert.ToInt32(idList[2]);
					_pgSettings.Margins.Bottom = System.Convert.ToInt32(idList[3]);
					idList = null;
				}
				
				// When no active reports are found, empty lists replace the outputs so the Count
				// checks below never see null.
				if (! gBase.ActiveReports(ref tempActiveRepsOne, ref tempActiveRepsMulti, _tableName)) // PROCEED IF ANY REPORTS
				{
					tempActiveRepsMulti = new System.Collections.ArrayList();
					tempActiveRepsOne = new System.Collections.ArrayList();
				}
				
				// Returning here still runs the finally block.
				if (_tableName.Length <= 0) // EXIT IF CALLED IN LIBRARY MODE
				{
					return;
				}
				
				lblSngReports.Text = "Select One or More Reports to Print";
                
                var _with3 = lstCurrentRecord;
				_with3.Items.Clear();
				_with3.Sorted = false;
				_with3.CheckOnClick = true;
				
				if (tempActiveRepsOne.Count > 0)
				{
					foreach (string tempActiveRepTmp in tempActiveRepsOne)
					{
						_with3.Items.Add(tempActiveRepTmp);
					}
					tempActiveRepsOne.Clear();
				}
				
				if (_with3.Items.Count == 0)
				{
					lblSngReports.Text = "No SINGLE Reports Available";
				}
				else
				{
					lblSngReports.Text = "Choose One or More SINGLE RECORD Reports to Print";

					// idCount ends as the list index of the first saved name that matches, taken
					// in saved order, and becomes TopIndex so that item is scrolled into view.
					// Example: items A,B,C and saved "C|A" check C (idCount 2) and then A, and
					// TopIndex is 2. With no saved preference it stays 0.
					idCount = 0;
					idListAsString = gPrefs.UserPrefRead(_tableName, "SingleReports", false);
					if (idListAsString.Length > 0)
					{
						idList = idListAsString.Split('|');
						idCount = -1;
                        foreach (string idListAsStringTmp in idList)
                        {
                            if (_with3.Items.Contains(idListAsStringTmp))
                            {
                                var loopTo = System.Convert.ToInt32(_with3.Items.Count - 1);
                                for (i = 0; i <= loopTo; i++)
                                {
                                    // CompareString with TextCompare false is case-sensitive, so a
                                    // saved name differing only in case leaves the item unchecked;
                                    // Contains above has already filtered names not in the list.
                                    if (Operators.CompareString(_with3.Items[i].ToString(), idListAsStringTmp, TextCompare: false) == 0)
                                    {
                                        if (idCount == -1)
                                        {
                                            idCount = i;
                                        }
                                        _with3.SetItemChecked(i, true);
                                        break;
                                    }
                                }
                            }
                        }
						idList = null;
					}

					_with3.TopIndex = idCount;
                    if (_with3.Height < tempHeight)
					{
						_with3.Height = tempHeight;
					}
				}
				

                // Same fill-and-restore as the single-record list, using the "AllReports"
                // preference.
                var _with4 = lstReports;
				_with4.Items.Clear();
				_with4.Sorted = false;
				_with4.CheckOnClick = true;
				
				if (tempActiveRepsMulti.Count > 0)
				{
					foreach (string tempActiveRepTmp in tempActiveRepsMulti)
					{
						_with4.Items.Add(tempActiveRepTmp);
					}
					tempActiveRepsMulti.Clear();
				}
				
				if (_with4.Items.Count == 0)
				{
					lblFullReports.Text = "No REPORTS Available";
				}
				else
				{
					lblFullReports.Text = "Choose One or More MULTIPLE RECORD Reports to Print";

					idCount = 0;
					idListAsString = gPrefs.UserPrefRead(_tableName, "AllReports", false);
					if (idListAsString.Length > 0)
					{
						idList = idListAsString.Split('|');
						idCount = -1;
                        foreach (string idListAsStringTmp in idList)
                        {
                            if (_with4.Items.Contains(idListAsStringTmp))
                            {
                                var loopTo1 = System.Convert.ToInt32(_with4.Items.Count - 1);
                                for (i = 0; i <= loopTo1; i++)
                                {
                                    if (Operators.CompareString(_with4.Items[i].ToString(), idListAsStringTmp, TextCompare: false) == 0)
                                    {
                                        if (idCount == -1)
                                        {
                                            idCount = i;
                                        }
                                        _with4.SetItemChecked(i, true);
                                        break;
                                    }
                                }
                            }
                        }
						idList = null;
					}

					_with4.TopIndex = idCount;
                    if (_with4.Height < tempHeight)
					{
						_with4.Height = tempHeight;
					}
				}


                // Each tab has its own setup method; they run after the report lists are filled.
                SetupDocumentsInterface();
                SetupLabelInterface();
	
				SetupChartInterface();
				SetupCalendarInterface();

                SetupViewInterface();
                
                // Only administrators get the scripts panel; other users see lblScripts in its
                // place.
                if (gBase.UserIsAdmin())
                {
                    SetupScriptInterface();
                }
                else
                {
                    lblScripts.Visible = true;
                    tblPanelScripts.Visible = false;
                }
				
				// For the system labels table the Labels tab is always chosen; otherwise the tab
				// saved by SaveSettings is restored by case-sensitive text match. With no match,
				// the tab selection is left unchanged.
				idListAsString = Operators.CompareString(this._tableName, gBase._tblSysLabels, TextCompare: false) != 0 ? gPrefs.UserPrefRead(this._tableName, "PrintTabSelected", false) : "Labels";
				var _with5 = TabControl1;
				foreach (TabPage tempTabPage in _with5.TabPages)
				{
					if (Operators.CompareString(tempTabPage.Text, idListAsString, TextCompare: false) == 0)
					{
						_with5.SelectedTab = tempTabPage;
						break;
					}
				}
                return;
            }
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, showErrorMessage: true);
			}
			finally
			{
				idList = null;

                if (tempActiveRepsMulti != null)
                {
                    tempActiveRepsMulti.Clear();
                    tempActiveRepsMulti = null;
                }
			}
		}

        /// <summary>
        /// Writes the state of every tab to preferences keyed by _tableName; SetupInterface and the
        /// tab setup methods read the same keys back. Errors are logged without a message to the
        /// user.
        /// </summary>
        private void SaveSettings()
		{
			
			string printSelection = "";
			int i = 0;
			
			try
			{
				// Checked names are joined with '|' and the trailing '|' trimmed. With nothing
				// checked an empty string is saved, which SetupInterface treats as no saved
				// selection.
				var _with6 = lstCurrentRecord;
				if (_with6.CheckedItems.Count > 0)
				{
					var loopTo = System.Convert.ToInt32(_with6.CheckedItems.Count - 1);
					for (i = 0; i <= loopTo; i++)
					{
						printSelection = printSelection + _with6.CheckedItems[i].ToString() + "|";
					}
				}
                _with6 = null;
				printSelection = printSelection.TrimEnd('|');
				gPrefs.UserPrefSave(_tableName, "SingleReports", printSelection, false);
				
				printSelection = "";
                var _with7 = lstReports;
				if (_with7.CheckedItems.Count > 0)
				{
					var loopTo1 = System.Convert.ToInt32(_with7.CheckedItems.Count - 1);
					for (i = 0; i <= loopTo1; i++)
					{
						printSelection = printSelection + _with7.CheckedItems[i].ToString() + "|";
					}
				}
                _with7 = null;
				printSelection = printSelection.TrimEnd('|');
				gPrefs.UserPrefSave(_tableName, "AllReports", printSelection, false);

                SaveLabelPrintSettings();
				
				// Checkbox states are stored as "0" or "1".
				printSelection = "0";
				if (this.chkChtExcludeEmpty.Checked)
				{
					printSelection = "1";
				}
				gPrefs.UserPrefSave(_tableName, "ExcludeEmptyValues", printSelection, false);
				gPrefs.UserPrefSave(_tableName, "ChartType", this.cboChtType.Text, false);
				
				printSelection = "0";
				if (this.chkChtSortByDisplayFld.Checked)
				{
					printSelection = "1";
				}
				gPrefs.UserPrefSave(_tableName, "SortByDisplayFld", printSelection, false);
				
				printSelection = "0";
				if (this.chkChtIncludeCount.Checked)
				{
					printSelection = "1";
				}
				gPrefs.UserPrefSave(_tableName, "IncludeCountsOnLegend", printSelection, false);
				
				printSelection = "0";
				if (this.chkChtPercentTotal.Checked)
				{
					printSelection = "1";
				}
				gPrefs.UserPrefSave(_tableName, "IncludePercentAndTotal", printSelection, false);
				
				gPrefs.UserPrefSave(_tableName, "BarColor", this.cboChtColors.Text, false);
				
				// An empty project combo does not overwrite the last saved project.
				if (this.cboChtProjects.Text.Length > 0)
				{
					gPrefs.UserPrefSave(_tableName, "LastProject", this.cboChtProjects.Text, false);
				}
				
				gPrefs.UserPrefSave(_tableName, "DisplayTextField", this.cboChtDisplayFld.Text, false);
				gPrefs.UserPrefSave(_tableName, "ValueField", this.cboChtValueFld.Text, false);
				gPrefs.UserPrefSave(_tableName, "ChartTitle", this.txtChtTitle.Text, false);
				gPrefs.UserPrefSave(_tableName, "NumberDecimals", this.txtChtNumDec.Text, false);
				gPrefs.UserPrefSave(_tableName, "CalculationType", this.cboChtCalcType.Text, false);
				
				printSelection = "0";
				if (rBtnL.Checked)
				{
					printSelection = "1";
				}
				gPrefs.UserPrefSave(_tableName, "CalendarOrientation", printSelection, false);
				
				gPrefs.UserPrefSave(_tableName, "CalendarDateField", this.cboCalDateFlds.Text, false);
				gPrefs.UserPrefSave(_tableName, "CalendarSubjectField", this.cboCalTextFlds.Text, false);
				
				string tempFooterText1 = "";
				string tempFooterText2 = "";
				string tempFooterText3 = "";
				bool tempFooterIsFullText = false;
				
				// A footer is stored in its converted form unless ConvertFooterStringForSaving
				// reports it as full text, in which case the text typed for it is kept.
				tempFooterText1 = ConvertFooterStringForSaving(this.cboCalF1.Text, ref tempFooterIsFullText);
				if (tempFooterIsFullText)
				{
					tempFooterText1 = txtCalF1.Text;
				}
				
				tempFooterText2 = ConvertFooterStringForSaving(this.cboCalF2.Text, ref tempFooterIsFullText);
				if (tempFooterIsFullText)
				{
					tempFooterText2 = txtCalF2.Text;
				}
				
				tempFooterText3 = ConvertFooterStringForSaving(this.cboCalF3.Text, ref tempFooterIsFullText);
				if (tempFooterIsFullText)
				{
					tempFooterText3 = txtCalF3.Text;
				}
				
				_footerText = tempFooterText1 + "|" + tempFooterText2 + "|" + tempFooterText3;
				
				gPrefs.UserPrefSave(_tableName, "CalendarFooterText", _footerText, false);
				gPrefs.UserPrefSave(_tableName, "CalendarTitle1", this.txtCalTitle1.Text, false);
				gPrefs.UserPrefSave(_tableName, "CalendarTitle2", this.txtCalTitle3.Text, false);
				
				// The tab caption saved here is what SetupInterface matches against tab texts on
				// the next open.
				printSelection = this.TabControl1.SelectedTab.Text;
				gPrefs.UserPrefSave(_tableName, "PrintTabSelected", printSelection, false);
				
				// Margins go through PrintSettingMargins, the same method ShowPrintOptions uses
				// for returned margins.
				printSelection = PrintSettingMargins();
				gPrefs.UserPrefSave(_tableName, "PrintMargins", printSelection, false);
				
				printSelection = cboViewList.Text;
				gPrefs.UserPrefSave(_tableName, "LastCustomView", printSelection, false);

                // SAVE LAST SCRIPT SELECTED
                printSelection = cboScripts.Text;
                gPrefs.UserPrefSave(_tableName, "LastCustomScript", printSelection, false);
            }
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, showErrorMessage: false);
			}
		}
	
		/// <summary>
		/// Releases the split field arrays when the form closes; any exception is ignored.
		/// </summary>
		private void dlgPrint_Closing(object sender, CancelEventArgs e)
		{
            try
            {
                _flds = null;
                _typs = null;
                _fmts = null;
            }
            catch { }
		}
	
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
	
		/// <summary>
		/// Unchecks every item in both report lists; the saved selection changes only when
		/// SaveSettings runs.
		/// </summary>
		private void btnReportsNone_Click(object sender, EventArgs e)
		{
			int i = 0;
	
			var _with8 = this.lstCurrentRecord;
			var loopTo = _with8.Items.Count - 1;
			for (i = 0; i <= loopTo; i++)
			{
				_with8.SetItemChecked(i, false);
			}

            var _with9 = this.lstReports;
			var loopTo1 = _with9.Items.Count - 1;
			for (i = 0; i <= loopTo1; i++)
			{
				_with9.SetItemChecked(i, false);
			}
		}
	
		/// <summary>
		/// Preview, print and mailbox handlers differ only in the two flags they set before
		/// ValidateReports, which ShowPrintOptions later returns.
		/// </summary>
		private void btnRptPreview_Click(object sender, EventArgs e)
		{
			this._showPreview = true;
            this._addToMailbox = false;
			ValidateReports();
		}
	
		private void btnRptPrint_Click(object sender, EventArgs e)
		{
			this._showPreview = false;
            this._addToMailbox = false;
			ValidateReports();
		}

        private void btnRptMailbox_Click(object sender, EventArgs e)
        {
            this._showPreview = false;
            this._addToMailbox = true;
            ValidateReports();
        }
	
		/// <summary>
		/// A check in either list is enough. Setting DialogResult closes the modal dialog and
		/// returns control to ShowPrintOptions with code 100.
		/// </summary>
		private void ValidateReports()
		{
			try
			{
				// The non-short-circuit '|' evaluates both counts, which has no side effects here.
				if (this.lstCurrentRecord.CheckedItems.Count > 0 | this.lstReports.CheckedItems.Count > 0)
				{
					_selectedOption = 100;
					this._isClosing = true;
					this.DialogResult = System.Windows.Forms.DialogResult.OK;
				}
				else
				{
					MessageBox.Show("Please select at least ONE report to print.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, showErrorMessage: true);
			}
		}
	
		/// <summary>
		/// Lists the IDs of active system documents that have no table name or belong to this
		/// table, and shows the document panel or the "none" label to match.
		/// </summary>
		private void SetupDocumentsInterface()
		{
            ArrayList tempReports = null;
			
			try
			{
				// Single quotes in the table name are doubled so the name stays inside the SQL
				// string literal.
				tempReports = gBase.ReadFieldList(gBase._tblSysDocs, "System_Documents_ID", "( Document_TableName = '' OR Document_TableName = '" + this._tableName.Replace("'", "''") + "' ) AND " + mData.FILTER_ACTIVE, "");
				
                var _with10 = lstDocs;
				_with10.Items.Clear();
				_with10.Sorted = true;
				
				if (tempReports != null)
				{
					foreach (string tempReportTmp in tempReports)
					{
						_with10.Items.Add(tempReportTmp);
					}
				}
				
				if (_with10.Items.Count > 0)
				{
					pnlDocs.Visible = true;
					lblDocs.Visible = false;
				}
				else
				{
					pnlDocs.Visible = false;
					lblDocs.Visible = true;
				}
                return;
            }
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, showErrorMessage: true);
			}
			finally
			{
                if (tempReports != null)
                {
                    tempReports.Clear();
                    tempReports = null;
                }
			}
		}

        /// <summary>
        /// Checking no-filter clears the current-record option; checking current-record does not
        /// clear no-filter.
        /// </summary>
        private void chkDocNoFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDocNoFilter.Checked)
            {
                chkDocCurRecord.Checked = false;
            }
        }
	
		private void btnDocsPreviewClick(object sender, EventArgs e)
		{
			this._showPreview = true;
            this._addToMailbox = false;
            ValidateDocuments();
		}
	
		private void btnDocsPrint_Click(object sender, EventArgs e)
		{
			this._showPreview = false;
            this._addToMailbox = false;
            ValidateDocuments();
		}

        /// <summary>
        /// Closes with code 120 only when a document is selected; otherwise a message asks for one
        /// and the dialog stays open.
        /// </summary>
        private void ValidateDocuments()
        {
            try
            {
                if (lstDocs.SelectedItems.Count > 0)
                {
                    this._selectedOption = 120;
                    this._isClosing = true;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    MessageBox.Show("Please Select the Document To print.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showErrorMessage: true);
            }
        }
	
		/// <summary>
		/// The four text-report menu items close the dialog at once with no validation: 180 for the
		/// current record, 182 for all, with _textRptOrientation 0 for the P items and 1 for the L
		/// items.
		/// </summary>
		private void miTxtRptCurRecordP_Click(object sender, EventArgs e)
		{
			_selectedOption = 180;
			_textRptOrientation = 0;
			_isClosing = true;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	
		private void miTxtRptCurRecordL_Click(object sender, EventArgs e)
		{
			_selectedOption = 180;
			_textRptOrientation = 1;
			_isClosing = true;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	
		private void miTxtRptAllP_Click(object sender, EventArgs e)
		{
			_selectedOption = 182;
			_textRptOrientation = 0;
			_isClosing = true;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	
		private void miTxtRptAllL_Click(object sender, EventArgs e)
		{
			_selectedOption = 182;
			_textRptOrientation = 1;
			_isClosing = true;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// Label preview and print set only _showPreview; _addToMailbox is not part of the label
		/// return values.
		/// </summary>
		private void btnLblPreview_Click(object sender, EventArgs e)
		{
			_showPreview = true;
			ValidateLabels();
		}
	
		private void btnLblPrint_Click(object sender, EventArgs e)
		{
			_showPreview = false;
			ValidateLabels();
		}

        /// <summary>
        /// Checks run in order: a non-empty template from ReadLabelTemplate, then a label type,
        /// then a numeric txtLblNum. The first failure shows a message and returns with the dialog
        /// still open. On success the values ShowPrintOptions returns for code 160 are captured
        /// here.
        /// </summary>
        private void ValidateLabels()
        {
            try
            {
                this._finalLabelTemplate = ReadLabelTemplate();
                if (this._finalLabelTemplate.Length == 0)
                {
                    MessageBox.Show("Please Select at least field To print Or enter some text In one Of the textboxes.", "No Fields/Text Selected", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                _labelType = cboLblType.Text;
                if (_labelType.Length == 0)
                {
                    MessageBox.Show("Please choose the Type of Label.", "No Label Type", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    cboLblType.Select();
                }
                else if (this.txtLblNum.Text.Length > 0)
                {
                    if (Information.IsNumeric(this.txtLblNum.Text))
                    {
                        // txtLblNum gives the copy count. cboLblNo gives the first label index; a
                        // non-numeric cboLblNo throws, is logged and leaves the dialog open.
                        this._labelNoCopies = Conversions.ToInteger(this.txtLblNum.Text);
                        this.txtLblNum.Select();
                        this._firstLabelIndex = Conversions.ToInteger(this.cboLblNo.Text);
                        // Font and colour come from the sample text box, which SetupLabelInterface
                        // fills from preferences.
                        this._labelFont = this.txtLblSample.Font;
                        this._labelForeColor = this.txtLblSample.ForeColor.ToArgb();
                        this._labelUnique = this.chkLblUnique.Checked;
                        this._labelCurRecord = this.chkCurLbl.Checked;
                        _selectedOption = 160;
                        this._isClosing = true;
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.txtLblNum.Select();
                    }
                }
                else
                {
                    MessageBox.Show("Please choose the Starting Label position.", "Review Needed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtLblNum.Select();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showErrorMessage: true);
            }
        }
	
		/// <summary>
		/// Restores the label tab from preferences, falling back to the caller's template and to
		/// fixed defaults. It skips all work when no table name is set.
		/// </summary>
		private void SetupLabelInterface()
		{
            ArrayList displayFields = null;
			string tempPref = "";
			string tempFName = "";
			string tempFSize = "";
			string tempFStyle = "";
			
			try
			{
				if (_tableName.Length <= 0) // EXIT IF CALLED IN LIBRARY MODE
				{
					return;
				}
				
				tempPref = gPrefs.UserPrefRead(_tableName, "LabelTemplate", false);
				if (tempPref.Length == 0)
				{
					tempPref = _defLabelTemplate;
				}
				// Template lines are stored '|'-separated (see SaveLabelPrintSettings), and
				// ParseDesignTemplate takes that form. The default-template button appears only
				// when the caller supplied one.
				ParseDesignTemplate(tempPref);
				UpdatePreview();
				btnLblDefTemplate.Visible = (_defLabelTemplate.Length > 0);
				
				// Missing font preferences default to Arial, size 9 and style "0" before
				// TranslateFontStyle builds the font.
				tempFName = gPrefs.UserPrefRead(_tableName, "LabelFontName", false);
				if (tempFName.Length == 0)
				{
					tempFName = "Arial";
				}
				tempFSize = gPrefs.UserPrefRead(_tableName, "LabelFontSize", false);
				if (tempFSize.Length == 0)
				{
					tempFSize = "9";
				}
				tempFStyle = gPrefs.UserPrefRead(_tableName, "LabelFontStyle", false);
				if (tempFStyle.Length == 0)
				{
					tempFStyle = "0";
				}
				txtLblSample.Font = TranslateFontStyle(tempFName, System.Convert.ToSingle(tempFSize), tempFStyle);
				lblPreview.Font = txtLblSample.Font;
				
				tempPref = gPrefs.UserPrefRead(_tableName, "LabelFontColor", false);
				if (tempPref.Length == 0)
				{
					// A missing colour defaults to black, stored as its ARGB integer like saved
					// colours.
					tempPref = Color.Black.ToArgb().ToString();
				}
				txtLblSample.ForeColor = Color.FromArgb(System.Convert.ToInt32(tempPref));
				lblPreview.ForeColor = txtLblSample.ForeColor;
				
				// An empty or non-numeric saved index falls back to "1"; the same rule applies to
				// the copy count below.
				tempPref = gPrefs.UserPrefRead(_tableName, "LabelIndex", false);
				if (tempPref.Length == 0)
				{
					tempPref = "1";
				}
                if (!Information.IsNumeric(tempPref))
                {
                    tempPref = "1";
                }
                
				cboLblNo.Text = tempPref;
				
				tempPref = gPrefs.UserPrefRead(_tableName, "LabelCopyCount", false);
                if (tempPref.Length == 0)
				{
					tempPref = "1";
				}
                if (!Information.IsNumeric(tempPref))
                {
                    tempPref = "1";
                }
				txtLblNum.Text = tempPref;
				
				// A blank first entry allows no field. A field is left out when "|name|" appears
				// in _sysFlds, so _sysFlds needs a '|' on each side of every name.
				var _with11 = cboLblFields;
				_with11.Items.Clear();
				_with11.Sorted = true;
				_with11.Items.Add("");
				foreach (string tempFieldTmp in this._flds)
				{
					if (! _sysFlds.Contains("|" + tempFieldTmp + "|"))
					{
						_with11.Items.Add(tempFieldTmp);
					}
				}

                var _with12 = cboLblType;
				_with12.Items.Clear();
				_with12.Sorted = true;
				_with12.Items.Add("");
				foreach (string tempLabelTmp in _allLabelTypes.Split('|'))
				{
					_with12.Items.Add(tempLabelTmp);
				}
				
				// The saved type, or "Mailing" when none is saved, is applied only if it is among
				// the types split from _allLabelTypes.
				tempPref = gPrefs.UserPrefRead(_tableName, "LabelType", false);
				if (tempPref.Length == 0)
				{
					tempPref = "Mailing";
				}
				if (tempPref.Length > 0 && _with12.Items.Contains(tempPref))
				{
					_with12.Text = tempPref;
				}
				
				// The position list is filled only when it holds at most one item. LabelStartNo is
				// applied only if it is one of those items, replacing the text set from LabelIndex
				// above.
				if (cboLblNo.Items.Count <= 1)
				{
					FillLabelNumbers();
				}
				tempPref = gPrefs.UserPrefRead(_tableName, "LabelStartNo", false);
				if (tempPref.Length == 0)
				{
					tempPref = "1";
				}
				if (tempPref.Length > 0 && cboLblNo.Items.Contains(tempPref))
				{
					cboLblNo.Text = tempPref;
				}

                // The current-record option defaults to off and the unique option to on when
                // nothing is saved.
                tempPref = gPrefs.UserPrefRead(_tableName, "LabelUseCurrent", false);
                chkCurLbl.Checked = Operators.CompareString(tempPref, "1", false) == 0;
                tempPref = gPrefs.UserPrefRead(_tableName, "LabelUnique", false);
                if (tempPref.Length == 0)
				{
					tempPref = "1";
				}
				chkLblUnique.Checked = Operators.CompareString(tempPref, "1", false) == 0;
                return;  
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, showErrorMessage: true);
            }
            finally
            {
                if (displayFields != null)
                {
                    displayFields.Clear();
                    displayFields = null;
                }
            }
		}
	
		/// <summary>
		/// Saves the label tab to the keys SetupLabelInterface reads back. Template line breaks
		/// become '|' so the template fits in one preference value.
		/// </summary>
		internal void SaveLabelPrintSettings()
		{
			string tempLabelTemplate = "";
			
			try
			{
				tempLabelTemplate = ReadLabelTemplate();
				tempLabelTemplate = tempLabelTemplate.Replace("\r\n", "|");
				
				gPrefs.UserPrefSave(_tableName, "LabelTemplate", tempLabelTemplate, false);
				gPrefs.UserPrefSave(_tableName, "LabelFontName", txtLblSample.Font.Name, false);
				gPrefs.UserPrefSave(_tableName, "LabelFontSize", txtLblSample.Font.Size.ToString(), false);
				gPrefs.UserPrefSave(_tableName, "LabelFontStyle", txtLblSample.Font.Style.ToString(), false);
				gPrefs.UserPrefSave(_tableName, "LabelFontColor", txtLblSample.ForeColor.ToArgb().ToString(), false);
				// LabelIndex and LabelStartNo are both taken from cboLblNo.
				gPrefs.UserPrefSave(_tableName, "LabelIndex", cboLblNo.Text.ToString(), false);
				gPrefs.UserPrefSave(_tableName, "LabelCopyCount", txtLblNum.Text, false);
                gPrefs.UserPrefSave(_tableName, "LabelType", cboLblType.Text, false);
                gPrefs.UserPrefSave(_tableName, "LabelStartNo", cboLblNo.Text, false);
                
				tempLabelTemplate = "0";
				if (this.chkCurLbl.Checked)
				{
					tempLabelTemplate = "1";
				}
				
				gPrefs.UserPrefSave(_tableName, "LabelUseCurrent", tempLabelTemplate, false);
				
				tempLabelTemplate = "0";
				if (this.chkLblUnique.Checked)
				{
					tempLabelTemplate = "1";
				}
				gPrefs.UserPrefSave(_tableName, "LabelUnique", tempLabelTemplate, false);
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, showErrorMessage: true);
			}
		}
	}
	
}
