/*
 * Builds the record form's field control, moves record data between that control and data rows,
 * and drives the link list, sticky notes and child worksheets that follow whichever record is
 * shown. It also opens two grid worksheets, a main one (_dlg/_sheet) and an alternate one
 * (_altDlg/_altSheet), and routes the grid's request events to the table's own add, edit, delete,
 * import and export routines. ShowRowOnForm fills the form first, then loads child sheets through
 * LoadChildSheetData, then fills the link list through ShowLinks. _parentRecordKeyID is shared by
 * both worksheets, the load handler and the import handler. Several handlers clear _reloadGrid,
 * run an operation that may set it, and copy it back to the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace BaseCode6
{
    internal partial class objTbl
    {
        /// <summary>
        /// Closes any field control passed in through cFlds, then puts a new one on dlgPg.pnlFlds
        /// and builds its fields from the parallel pipe-delimited field lists. Because cFlds is
        /// passed by ref, the caller ends up holding the new control. Returns true only when
        /// InitializeFieldControl succeeds. If the build fails without an exception, a message box
        /// is shown; if an exception occurs, it is logged. Either way the result is false.
        /// </summary>
        internal bool BuildFormTemp(ref fEdit dlgPg, ref ctrlFlds cFlds)
        {
            bool bTmp = false;

            // Create custom control for the form fields...
            try
            {
                if (cFlds != null)
                {
                    // The old control is closed before the reference is replaced, so the caller
                    // never holds two live field controls through this parameter.
                    cFlds.CloseControl();
                    cFlds = null;
                }

                cFlds = new ctrlFlds();
                dlgPg.pnlFlds.Controls.Add(cFlds);
                cFlds.Top = 2;
                cFlds.Left = 2;
                // Leaves a 10-pixel margin inside the panel; for example, a panel 600 wide gives a
                // control 590 wide. With Top|Left anchoring only, the control keeps this size if
                // the panel is later resized.
                cFlds.Width = dlgPg.pnlFlds.Width - 10;
                cFlds.Height = dlgPg.pnlFlds.Height - 10;
                cFlds.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                // Settings for the custom color fields...
                ReadNavListColors(ref _colorFld, ref _clrValues, ref _clrLabels, ref _clrsDisabled);
                // Required-field styling comes from the global preferences, while the custom-color
                // settings are assigned after ReadNavListColors has run on the table's color
                // fields.
                cFlds.RequiredBackColor = gPrefs.PrefRequiredFieldBackColor;
                cFlds.RequiredFieldsBold = gPrefs.PrefRequiredFieldsBold;
                cFlds.CustomColoredFields = _coloredFields;
                cFlds.CustomFieldColor = _customFieldColor;

                // Copy default column width
                if (_defaultColumnWidth2 == 0 & _column2Field.Length > 0)
                {
                    // The second-column width falls back to the first column's default only when a
                    // second-column field is configured and no width of its own was set. For
                    // example, _defaultColumnWidth 150, _defaultColumnWidth2 0 and a non-empty
                    // _column2Field give 150.
                    _defaultColumnWidth2 = _defaultColumnWidth;
                }

                cFlds.EnterToTabDown = _allowEnterToTabDown;

                // Build the form...
                if (cFlds.InitializeFieldControl(_fldNames, _fldLabels, _fldTypes, _fldLengths, _fldFormats, _fldRequired, _fldVisible, _fldControls, _fldButtons, _fldWidths, _fldGroups, _fldSections, _optionBtns, _defaultColumnWidth, _defaultColumnWidth2, _column2Field))
                {
                    // This is the only path that returns true; the control is put into page mode
                    // "none", then shown and refreshed.
                    cFlds.PageModeCurrent = "none";
                    cFlds.Visible = true;
                    cFlds.Refresh();
                    bTmp = true;
                }
                else
                {
                    MessageBox.Show("Unable To create this form; unknown Error.", "Error Loading Form", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so callers only ever see false.
                gLogs.WriteToLog(ref ex);
                bTmp = false;
            }

            return bTmp;
        }

        // READ DATA FROM THE FORM INTO THE PASSED ROW (OBJECT)...
        internal bool ReadRowFromForm(ref ctrlFlds fldCtrl, ref DataRow dRow)
        {
            // When no row is supplied, a new record row is created first; because dRow is by ref,
            // the caller receives that new row along with the values read into it.
            if (dRow == null)
            {
                dRow = CreateNewRecord(false, false);
            }
            
            // The same parallel field lists that built the form map each control back to its
            // column; the result is whatever ReadDataRowFromFldCtrl reports.
            return gBase.ReadDataRowFromFldCtrl(ref fldCtrl, ref dRow, _fldNames, _fldTypes, _fldFormats, _fldControls, _imageDirectory);
        }

        // SHOW THE PASSED RECORD (ROW) ON THE FORM...
        internal void ShowRowOnForm(ref ctrlFlds fldCtrl, ref DataRow dRow)
        {
            // These stay empty and false when dRow is null, so child loading and the link list
            // then fall back to their own key sources: the last parent key and the key shown on
            // the form.
            string sKeyID = "";
            bool isDeleted = false;

            if (dRow != null)
            {
                sKeyID = dRow[_keyFld].ToString();
                // A row counts as deleted only when the delete column reads exactly "Yes"; any
                // other value, including empty, is treated as live.
                isDeleted = dRow[_deleteFld].ToString() == "Yes";
            }

            if (fldCtrl != null)
            {
                // The row is passed even when it is null. FieldControlDataLoaded runs only after
                // the controls have been filled, so it sees the displayed values.
                gBase.ShowDataRowOnFldCtrl(ref fldCtrl, ref dRow, _fldNames, _fldTypes, _fldFormats, _fldControls, _tableName, _connString,_imageDirectory);
                FieldControlDataLoaded(ref fldCtrl);
            }

            // Load the child worksheets to save time...
            if (_isParentTable && !_isCancelling)
            {
                // Child sheets reload only for parent tables and not while a cancel is in
                // progress; the deleted flag is passed on to each child load. The link list after
                // this block is refreshed in every case.
                LoadChildSheetData(sKeyID, isDeleted);
            }

            // If this table has cross links, load the control's link list...
            ShowLinks(sKeyID);

            // Sticky Notes
            if (_useStickyNotes)
            {
                // The sticky-note key comes from its own configured column rather than _keyFld,
                // and stays empty when no row is shown.
                string stickyKeyID = "";

                if (dRow != null)
                {
                    stickyKeyID = dRow[_stickyNoteKeyFld].ToString();
                }

                // ShowSystemNote takes a ref Form, so the page goes through a Form variable and is
                // cast back afterward; the cast throws if the call leaves a form of another type
                // in the variable.
                Form frmTmp = _fPage;
                gBase.ShowSystemNote(ref frmTmp, stickyKeyID, _tableName, _isEditor, false);
                _fPage = (fPage)frmTmp;
            }
        }

        // ADD LINK...
        internal void UpdateLinks(string buttonText, string fieldName, string selectedItem)
        {
            // Handles the link-list buttons. "add" and "delete" change cross links and then
            // recount link totals; "refresh" reloads the list; "jump" selects the chosen item in
            // the navigator. Any other button text does nothing apart from the initial key read.
            ArrayList alTmp = null;
            string sParentKey = _cFlds.GetFieldValue(_keyFld);    // sParentKey.Length = 0 if this is a NEW EMPTY RECORD...
            List<string> recordsToUpdate = new List<string>();
            string sNewID = "";
            string stemp = "";
            bool isAddOrDelete = false;

            try
            {
                if (buttonText == "add" || buttonText == "delete")
                {
                    isAddOrDelete = true;

                    // Read the linked table if it doesn't already exist...
                    if (_linkTbl == null)
                    {
                        // The link table is read once, with only non-deleted rows, and kept in
                        // _linkTbl for later add and delete clicks; the false flag passed to
                        // ReadTableData carries the note on this line.
                        string sFilter = "IsDeleted = 'No'";
                        _linkTbl = ReadTableData(true, 0, sFilter);  // Don't resave table.
                    }
                }

                switch (buttonText)
                {
                    case "add":
                        // The checklist shows the link table's rows by the navigator column, found
                        // through its ordinal j, and returns the display values of the checked
                        // rows in alTmp.
                        if (_linkTbl != null && _linkTbl.Rows.Count > 0)
                        {
                            int j = _linkTbl.Columns[_navigatorFld].Ordinal;
                            alTmp = gDialogs.ShowCheckListBox(ref _linkTbl, null, "Choose Record(s) to Link To", j);

                            if (alTmp != null)
                            {
                                if (alTmp.Count > 0)
                                {
                                    for (int k = 0; k <= alTmp.Count - 1; k++)
                                    {
                                        stemp = alTmp[k].ToString();
                                        if (stemp.Length > 0)
                                        {
                                            // Single quotes are doubled so the value stays inside
                                            // the Select literal; for example, O'Brien becomes
                                            // 'O''Brien'.
                                            string stemp2 = stemp.Replace("'", "''");
                                            DataRow[] dRows = _linkTbl.Select(_navigatorFld + " = '" + stemp2 + "'");
                                            if (dRows != null)
                                            {
                                                // Only a unique match is linked; a display value
                                                // that matches no row, or several rows, is skipped
                                                // without notice.
                                                if (dRows.Length == 1)
                                                {
                                                    // Update the link table...
                                                    sNewID = dRows[0][_keyFld].ToString();
                                                    if (sNewID.Length > 0)
                                                    {
                                                        // The two flags (true, false) request an add, while
                                                        // the delete case below passes (false, true). The
                                                        // form's list and the recount list are updated only
                                                        // when the call succeeds.
                                                        if (gBase.AddEditCrossLink(sParentKey, sNewID, _tableName, _crossLinkFld, true, false))
                                                        {
                                                            // Update the link list on the form...
                                                            _cFlds.LinkListAddValue(_crossLinkFld, stemp);

                                                            // Add to list to update field counter...
                                                            recordsToUpdate.Add(sNewID);
                                                        }
                                                    }
                                                }
                                                dRows = null;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    case "delete":
                        // Delete works on the single selected item. Its key is queued for
                        // recounting before the delete call, so the recount still runs for it even
                        // if the delete fails.
                        if (selectedItem.Length > 0)
                        {
                            string stemp2 = selectedItem.Replace("'", "''");
                            DataRow[] dRows = _linkTbl.Select(_navigatorFld + " = '" + stemp2 + "'");
                            if (dRows != null)
                            {
                                if (dRows.Length == 1)
                                {
                                    sNewID = dRows[0][_keyFld].ToString();
                                    if (sNewID.Length > 0)
                                    {
                                        recordsToUpdate.Add(sNewID);

                                        // Delete it...
                                        if (gBase.AddEditCrossLink(sParentKey, sNewID, _tableName, _crossLinkFld, false, true))
                                        {
                                            _cFlds.LinkListDeleteValue(_crossLinkFld, selectedItem);
                                        }
                                    }
                                }
                                dRows = null;
                            }
                        }
                        break;

                    case "refresh":
                        // The parent key may be empty for a new record, in which case ShowLinks
                        // reads the key from the form itself.
                        ShowLinks(sParentKey);
                        break;

                    case "jump":
                        // Jump needs both a selected item and a navigator control; otherwise
                        // nothing happens.
                        if (selectedItem.Length > 0 && _cNav != null)
                        {
                            // Find this item in the navigator and scroll to it...
                            _cNav.SelectItem(selectedItem, true);
                        }
                        break;
                }

                // Update the number of linked items...
                if (isAddOrDelete & sParentKey.Length > 0 & recordsToUpdate.Count > 0)
                {
                    // The parent key is appended so that both ends of each changed link are
                    // recounted. Linking records B and C from parent P queues B, C and P,
                    // producing three UPDATE statements. Each one sets the record's link field to
                    // the number of non-deleted link rows for this table in which the key appears
                    // at either end.
                    recordsToUpdate.Add(sParentKey);
                    string[] stmt = new string[recordsToUpdate.Count];
                    for (int i = 0; i <= recordsToUpdate.Count - 1; i++)
                    {
                        string sKey = recordsToUpdate[i].Replace("'", "''");
                        stmt[i] = "UPDATE " + _tableName + " SET " + _crossLinkFld + " = " +
                            "(SELECT COUNT(KeyID) FROM " + gBase._tblSysLinks + " WHERE Parent_Table = '" + _tableName + "' AND " +
                            "( Record1_KeyID = '" + sKey + "' OR Record2_KeyID = '" + sKey + "' ) AND IsDeleted = 'No')  " +
                            "WHERE KeyID = '" + sKey + "'";
                    }
                    // All recount statements are handed to the data layer in one array call.
                    gData.ExecuteUpdateQueryArray(_connString, ref stmt, false, false);
                    stmt = null;

                    recordsToUpdate.Clear();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                // Release variables...
                recordsToUpdate = null;
                alTmp = null;
            }
        }

        /// <summary>
        /// Fills the form's link list with the navigator values of every record linked to
        /// currentKeyID. It returns early when the table has no cross-link field or no field
        /// control exists. When the key is empty or no links are found, an empty list is passed to
        /// the control.
        /// </summary>
        internal void ShowLinks(string currentKeyID)
        {
            ArrayList alTmp = new ArrayList();

            try
            {
                if (_crossLinkFld.Length <= 0 || _cFlds == null)
                {
                    return;
                }

                // NO KeyID PASSED IN...Get current KeyID
                if (currentKeyID.Length == 0)
                {
                    // An empty key argument falls back to the key currently shown on the form.
                    currentKeyID = _cFlds.GetFieldValue(_keyFld);
                }

                if (currentKeyID.Length > 0)
                {
                    // Link List -- get list of linked items...
                    DataTable dtLinks = gBase.CrossLinksByKey(_tableName, currentKeyID);
                    if (dtLinks != null)
                    {
                        if (dtLinks.Rows.Count > 0)
                        {
                            // Add to ArrayList for filtering...
                            foreach (DataRow dr in dtLinks.Rows)
                            {
                                // Add these records...
                                string sKeyID = dr["Record1_KeyID"].ToString();
                                // A link row names two records, and either end may be the current
                                // one, so both ends are checked and only the other end is looked
                                // up. For example, a row with Record1 = A and Record2 = X, viewed
                                // from X, adds only A.
                                if (sKeyID.Length > 0 & sKeyID != currentKeyID)
                                {
                                    // Get the navigator value for this record...
                                    string sTmp2 = ReadFieldValueByFilter(_navigatorFld, _keyFld + " = '" + sKeyID + "'");
                                    if (sTmp2.Length > 0)
                                    {
                                        // Add to list...
                                        if (!alTmp.Contains(sTmp2))
                                        {
                                            alTmp.Add(sTmp2);
                                        }
                                    }
                                }

                                sKeyID = dr["Record2_KeyID"].ToString();
                                if (sKeyID.Length > 0 & sKeyID != currentKeyID)
                                {
                                    // Get the navigator value for this record...
                                    string sTmp2 = ReadFieldValueByFilter(_navigatorFld, _keyFld + " = '" + sKeyID + "'");
                                    if (sTmp2.Length > 0)
                                    {
                                        // Add to list...
                                        if (!alTmp.Contains(sTmp2))
                                        {
                                            alTmp.Add(sTmp2);
                                        }
                                    }
                                }

                            }
                        }
                        dtLinks = null;
                    }
                }

                // Update link list...
                _cFlds.FillCtrlLinkList(alTmp, _crossLinkFld);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                alTmp.Clear();
            }
        }


        /// <summary>
        /// Closes the form and controls, prepares to exit the tool.
        /// </summary>
        private void CloseFormPage ()
        {
            // Hides the page and closes its controls, then closes the navigator and field controls
            // and removes them from split1.Panel2 before dropping the references. _fPage is nulled
            // even if it was already disposed. The stored user filter is then restored and
            // FormIsClosing runs. An exception anywhere skips the remaining steps without being
            // logged.
            try
            {
                if (_fPage != null)
                {
                    if (!_fPage.IsDisposed)
                    {
                        _fPage.Visible = false;
                        _fPage.CloseFormAndControls();

                        // Close the navigator control...
                        if (_cNav != null)
                        {
                            if (!_cNav.IsDisposed)
                            {
                                _cNav.CloseControl();
                                _fPage.split1.Panel2.Controls.Remove(_cNav);
                                _cNav = null;
                            }
                        }

                        // Close the field control...
                        if (_cFlds != null)
                        {
                            if (!(_cFlds.IsDisposed))
                            {
                                _cFlds.CloseControl();
                                _fPage.split1.Panel2.Controls.Remove(_cFlds);
                                _cFlds = null;
                            }
                        }
                    }
                    _fPage = null;
                }

                // Reset the user filter to be what is stored in the DB, in case the user canceled out of the workpage...
                _userFilter = gPrefs.UserFilterByTable(_tableName);


                // This object's form was closed...
                _frmIsOpen = false;

                FormIsClosing();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens a form page for the workform.  recordKeyID = "" or filterText = ""
        /// to use the default, otherwise it opens up this record only.
        /// </summary>
        /// <param name="filterText"></param>
        /// <param name="recordKeyID"></param>
        internal void OpenWorksheet(string filterText = "", string recordKeyID = "")
        {
            // Replaces any open main worksheet with a new dialog hosting a ctrlSheet, initializes
            // the sheet with this table's field lists and the filter, and shows it. When a form
            // page is open, that page is then closed, so this path leaves the worksheet in its
            // place. Returns at once if the object isn't initialized.
            try
            {
                // Check to see if object is usable...
                if (!IsInitialized())
                {
                    return;
                }

                // Find out if this is a child table and if a parent record was passed in...
                if (_isChildTable && filterText.Length > 0)
                {
                    // A parent key is taken only from a filter that begins with the parent key
                    // field, by stripping "Field = '" and the quotes. A result that is not exactly
                    // 32 characters, such as one with extra clauses, is cleared. For a child table
                    // called with an empty filter, the previous parent key is kept.
                    if (filterText.StartsWith(_parentKeyFld))
                    {
                        _parentRecordKeyID = filterText.Replace(_parentKeyFld + " = '", "");
                        _parentRecordKeyID = _parentRecordKeyID.Replace("'", "").Trim();
                        if (_parentRecordKeyID.Length != 32)
                        {
                            _parentRecordKeyID = "";
                       }
                    }
                }
                else if (!_isChildTable)
                {
                    // Non-child tables never carry a parent key into the sheet.
                    _parentRecordKeyID = "";
                }

                // Close an open dialog box...
                if (_dlg != null)
                {
                    // The old sheet is detached and closed before its dialog; _OKToClose is set
                    // before Close is called on the dialog.
                    if (_sheet != null)
                    {
                        _dlg.Controls.Remove(_sheet);
                        _sheet.CloseControl();
                        _sheet = null;
                    }
                    _dlg._OKToClose = true;
                    _dlg.Close();
                    _dlg = null;
                }

                // Create this control/form...
                _dlg = new baseDlg();

                // Create worksheet user control...
                _sheet = new ctrlSheet();
                _dlg.Controls.Add(_sheet);
                _sheet.Top = 1;
                _sheet.Left = 1;
                // The size is taken from the new dialog's default size before the dialog is
                // enlarged below; anchoring on all four sides makes the sheet follow that resize.
                _sheet.Width = _dlg.Width - 16;
                _sheet.Height = _dlg.Height - 40;
                _sheet.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                _sheet.Visible = true;
                
                // Mark if this is a child worksheet and parent record KeyID...
                if (_fldFormats.Contains("attach"))
                {
                    // The attach button is hidden whenever any field's format contains the text
                    // "attach".
                    _sheet.btnAttach.Visible = false;
                }
                // The parent key is handed to the sheet before InitializeControl runs.
                _sheet.CurrentParentKeyID = _parentRecordKeyID;

                // Now set the properities...
                _dlg.Tag = _tableName;
                _dlg.Text = _formTitle + " Worksheet";
                // The dialog first fills the primary screen's working area less 20 pixels.
                // LocateMe may then apply the position stored under tableName + "-grid", which
                // WorksheetClose saves.
                _dlg.Width = Screen.PrimaryScreen.WorkingArea.Width - 20;
                _dlg.Height = Screen.PrimaryScreen.WorkingArea.Height - 20;
                _dlg.Icon = gMain.gMainDlg.Icon;
                _dlg.FormBorderStyle = FormBorderStyle.Sizable;
                _dlg.ControlBox = true;

                // FOR PAGE ONLY...
                WorksheetIsOpening();

                // worksheet from navigator...
                if (_sheet.InitializeControl(filterText, recordKeyID, _tableName, _keyFld, _navigatorFld, _fldNames,
                    _fldLabels, _fldTypes, _fldFormats, _fldVisible, _fldControls, _defSort, _autoNumField,
                    _autoNumStart, false, _optionSheetBtns, _newItemOptions))
                {
                    // SetConditionalFormatting takes its sheet by ref, so it is given a local copy
                    // of the field.
                    ctrlSheet sht = _sheet; SetConditionalFormatting(ref sht);
                    Form frmTmp = _dlg;
                    gForms.LocateMe(ref frmTmp, false, _tableName + "-grid", false);
                    _dlg = (baseDlg)frmTmp;
                    _dlg.Show();
                    // Mono's grid drops its generated columns and rows when its window is first
                    // shown, so the data is bound again once the window is up.
                    _sheet.LoadData(true);
                    // Only reached after a successful initialization, so a failed sheet leaves the
                    // form page open.
                    if (_frmIsOpen)
                    {
                        // Now close the Form Page...
                        _fPage.Close();
                        _frmIsOpen = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged; the half-built dialog is left in _dlg for the next call to
                // close.
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// When additionalFieldsToShow is passed in, the fldVisible input values will be prepended with an "x"
        /// for those fields to show the worksheet.  
        /// </summary>
        /// <param name="additionalFieldsToShow">A string like: |BCID|LotNo|PONo|</param>
        /// <param name="useTheseFieldsOnly">If true, set the fldVisible array to all empty strings first.</param>
        internal void UpdateVisibleFields(string additionalFieldsToShow, bool useTheseFieldsOnly = false)
        {
            // Marks fields as visible in the worksheet by setting "x" in the _fldVisible entries
            // that share a position with the matching names in _fldNames.
            string[] sNames;
            string[] sVisible;

            sNames = _fldNames.Split('|');
            sVisible = _fldVisible.Split('|');
        
            try
            {
                // Wrapping the list in pipes makes matches whole names only. For example,
                // "BCID|LotNo" becomes "|BCID|LotNo|", so a field named Lot does not match LotNo.
                // Input that already has outer pipes still matches.
                additionalFieldsToShow = $"|{additionalFieldsToShow}|";

                int n = sNames.GetUpperBound(0);
                for (int i = 0; i <= n; i++)
                {
                    // Clear these values, only these fields can be shown...
                    if (useTheseFieldsOnly)
                    {
                        // With useTheseFieldsOnly, every entry is blanked first, so only the
                        // listed fields end up visible.
                        sVisible[i] = "";
                    }

                    // If field is present...
                    if (additionalFieldsToShow.Contains($"|{sNames[i]}|"))
                    {
                        sVisible[i] = "x";
                    }
                }

                // Update the string...
                _fldVisible = String.Join("|", sVisible);
            }
            catch (Exception ex)
            {
                // If _fldVisible has fewer entries than _fldNames, indexing throws before the
                // join, the error is logged, and _fldVisible is left unchanged.
                gLogs.WriteToLog(ref ex, false);
            }
            finally
            {
                sNames = null;
                sVisible = null;
            }
        }

        // This form is only for linked records, and will have no page view functions, still uses
        // the _sheet object.
        internal void OpenAlternateWorksheet(string filterText = "")
        {
            // Opens a second, always-on-top grid in _altDlg/_altSheet that is not placed on a tab
            // control. It also receives _customEditOptions and never closes the form page. Any
            // alternate dialog already open is closed first, and the same initialization check as
            // the main worksheet applies.
            try
            {
                // Check to see if object is usable...
                if (!IsInitialized())
                {
                    return;
                }

                // Close an open dialog box...
                if (_altDlg != null)
                {
                    if (_altSheet != null)
                    {
                        _altSheet.CloseControl();
                        _altDlg.Controls.Remove(_altSheet);
                        _altSheet = null;
                    }
                    _altDlg._OKToClose = true;
                    _altDlg.Close();
                    _altDlg = null;
                }

                // Create this control/form...
                _altDlg = new baseDlg();

                // Create worksheet user control...
                _altSheet = new ctrlSheet();
                _altDlg.Controls.Add(_altSheet);
                // This is overwritten below by whether a parent key was found in the filter.
                _altSheet.IsChildWorksheet = true;
                _altSheet.StayOnTopEnabled = true;
                _altSheet.Top = 1;
                _altSheet.Left = 1;
                _altSheet.Width = _altDlg.Width - 16;
                _altSheet.Height = _altDlg.Height - 40;
                _altSheet.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                _altSheet.Visible = true;
                
                // Mark if this is a child worksheet and parent record KeyID...
                if (_fldFormats.Contains("attach"))
                {
                    _altSheet.btnAttach.Visible = false;
                }

                // Now set the properities...
                _altDlg.Tag = _tableName;
                _altDlg.Text = _formTitle + " Worksheet";
                _altDlg.Width = Screen.PrimaryScreen.WorkingArea.Width - 20;
                _altDlg.Height = Screen.PrimaryScreen.WorkingArea.Height - 20;
                _altDlg.Icon = gMain.gMainDlg.Icon;
                _altDlg.FormBorderStyle = FormBorderStyle.Sizable;
                _altDlg.ControlBox = true;

                // The shared parent key is cleared on every call, which also affects the main
                // sheet's title lookup and the import handler that read this field.
                _parentRecordKeyID = "";
                // Find out if this is a child table and if a parent record was passed in...
                if (_isChildTable & filterText.Length > 0 && filterText.Contains(_parentKeyFld))
                {
                    // Takes the text after the first occurrence of the parent key field, removes
                    // every "=" and quote, and cuts at the first space when more than 32
                    // characters remain. For example, "ParentID = 'K' AND IsDeleted = 'No'", with
                    // K 32 characters long, becomes "K AND IsDeleted  No" and then K. Only a
                    // 32-character result is kept.
                    string sTmp2 = filterText.Substring((filterText.IndexOf(_parentKeyFld) + _parentKeyFld.Length));
                    sTmp2 = sTmp2.Trim();
                    sTmp2 = sTmp2.Replace("=", "");
                    sTmp2 = sTmp2.Replace("'", "").Trim();
                    if (sTmp2.Length > 32 & sTmp2.Contains(" "))
                    {
                        sTmp2 = sTmp2.Substring(0, sTmp2.IndexOf(" ")).Trim();
                    }
                    if (sTmp2.Length == 32)
                    {
                        _parentRecordKeyID = sTmp2;
                    }
                }

                // The sheet is marked as a child worksheet only when a parent key was actually
                // found.
                _altSheet.CurrentParentKeyID = _parentRecordKeyID;
                _altSheet.IsChildWorksheet = (_parentRecordKeyID.Length > 0);
                _altSheet.IsOnTabControl = false;

                // worksheet from navigator...
                if (_altSheet.InitializeControl(filterText, "", _tableName, _keyFld, _navigatorFld, _fldNames,
                    _fldLabels, _fldTypes, _fldFormats, _fldVisible, _fldControls, _defSort,
                    _autoNumField, _autoNumStart, false, _optionSheetBtns, _newItemOptions, _customEditOptions))
                {
                    ctrlSheet sht = _altSheet; SetConditionalFormatting(ref sht);
                    Form frmTmp = _altDlg;
                    gForms.LocateMe(ref frmTmp, false, _tableName + "-grid", false);
                    _altDlg = (baseDlg)frmTmp;
                    _altDlg.Show();
                    // The data is bound again after Show, as with the main worksheet.
                    _altSheet.LoadData(true);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }


        //******************************************************************
        // WORKSHEET CONTROL EVENTS...
        //******************************************************************

        // Read alternate data, like special queries or complex joins...
        private void _sheet__RequestLoadData(ref DataTable dtTbl, string navigatorFilter, string tableName)
        {
            // Supplies the grid's data table. dtTbl is reset to null so that a non-null result
            // from WorksheetLoadAlternateData can signal that the hook handled the load. Otherwise
            // the table is read with the navigator filter.
            try
            {
                // Allow this event to be overridden...
                dtTbl = null;
                WorksheetLoadAlternateData(ref dtTbl, navigatorFilter, tableName);
                if (dtTbl != null)
                {
                    // Exit, it was caught by the overridden sub...
                    return;
                }

                // Otherwise load the table here...
                dtTbl = ReadTableData(false, 0, navigatorFilter, "", true);
                // For a child table with the main dialog open, the title shows the parent's
                // navigator value, looked up by the shared parent key, or just the form title when
                // the lookup is empty.
                if (_isChildTable & _dlg != null)
                {
                    // Read the parent's NavigatorFld...
                    string sTmp = gBase.ReadFieldValueByKey(_parentTable, _parentNavFld, _parentRecordKeyID);
                    if (sTmp.Length > 0)
                    {
                        _dlg.Text = _formTitle + " - " + sTmp;
                    }
                    else
                    {
                        _dlg.Text = _formTitle;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Closing from the grid goes through the same routine as closing from the page view.
        /// </summary>
        private void _sheet__ClosePage()
        {
            WorksheetClose();
        }

        /// <summary>
        /// Saves the dialog's position under tableName + "-grid" so OpenWorksheet can restore it.
        /// The sheet is closed and detached before the dialog closes, and both references are
        /// nulled. Exceptions are ignored.
        /// </summary>
        private void WorksheetClose()
        {
            try
            {
                if (_dlg != null)
                {
                    Form frmTmp = _dlg;
                    gForms.LocateMeSave(ref frmTmp, _tableName + "-grid");
                    _dlg = (baseDlg)frmTmp;
                    if (_sheet != null)
                    {
                        _sheet.CloseControl();
                        _dlg.Controls.Remove(_sheet);
                        _sheet = null;
                    }
                    _dlg.Close();
                    _dlg = null;
                }
            }
            catch (Exception)
            {
            }
        }

        // Alternate Sheet Close...when a child tab control is closed...
        private void _altSheet__ClosePage()
        {
            // Same as WorksheetClose for the alternate dialog, but only when it isn't disposed. If
            // it is already disposed, the references are left in place for OpenAlternateWorksheet
            // to deal with on its next call.
            try
            {
                if (_altDlg != null)
                {
                    if (!_altDlg.IsDisposed)
                    {
                        Form frmTmp = _altDlg;
                        gForms.LocateMeSave(ref frmTmp, _tableName + "-grid");
                        _altDlg = (baseDlg)frmTmp;
                        if (_altSheet != null)
                        {
                            _altSheet.CloseControl();
                            _altDlg.Controls.Remove(_altSheet);
                            _altSheet = null;
                        }
                        _altDlg.Close();
                        _altDlg = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Option buttons and new-item buttons both go through RunToolsOption and differ only in
        /// the numeric argument, 600 here and 700 for new items.
        /// </summary>
        private void _sheet__RequestOptionClicked(string tableName, string buttonText)
        {
            RunToolsOption("", buttonText, "", 600, "");
        }

        /// <summary>
        /// The chosen button text is stored in _newItemSelection before the option runs.
        /// </summary>
        private void _sheet__RequestNewItemClicked(string tableName, string buttonText)
        {
            _newItemSelection = buttonText;
            RunToolsOption("", buttonText, "", 700, "");
        }

        /// <summary>
        /// The batch-edit result is used directly as the grid's reload flag.
        /// </summary>
        private void _sheet__RequestBatchEdit(ref bool reloadData, ArrayList keyList, bool isCopyFunction, string tableName)
        {
            reloadData = BatchEditRecord(keyList, isCopyFunction);
        }

        private void _sheet__RequestShowWorksheet(string tableName, string filterText)
        {
            OpenAlternateWorksheet(filterText);
        }

        /// <summary>
        /// The worksheet is closed before the form page is opened on the chosen record.
        /// </summary>
        private void _sheet__RequestShowPageView(string tableName, string recordKeyID)
        {
            WorksheetClose();
            OpenFormPage("", recordKeyID);
        }

        /// <summary>
        /// _reloadGrid is cleared, CopyRecord may set it, and its value becomes the success flag;
        /// the resave and import handlers use the same pattern.
        /// </summary>
        private void _sheet__RequestCopyRecord(ref bool copySuccessful, string recordKeyID, string tableName)
        {
            _reloadGrid = false;
            CopyRecord(recordKeyID, true);
            copySuccessful = _reloadGrid;
        }

        /// <summary>
        /// The report always uses the main sheet's current filter and sort order.
        /// </summary>
        private void _sheet__RequestPrintReports(string recordKeyID, string tableName)
        {
            PrintReports(recordKeyID, _sheet.CurrentFilter, _sheet.CurrentSortOrder);
        }

        private void _sheet__RequestTextSearch()
        {
            TextSearchStart(true);
        }

        private void _sheet__RequestDeduplicateTable(ref bool reloadData, string filterText)
        {
            reloadData = DeduplicateTable(filterText);
        }

        private void _sheet__RequestCustomEdit(string currentRecordKeyID)
        {
            CustomEditRecord(currentRecordKeyID);
        }

        /// <summary>
        /// For editors, adds or edits the first id, or deletes, undeletes or purges every non-empty
        /// id in the list. Non-editors only view the first id. reloadGrid is written only on those
        /// paths, so the caller's value is otherwise kept.
        /// </summary>
        private void _sheet__RequestEdit(ref bool reloadGrid, ArrayList idList, bool isNewRecord, bool editRecord, bool doDelete, bool unDeleteRecord, bool purgeRecord, string tableName)
        {
            try
            {
                _reloadGrid = false;

                if (_isEditor)
                {
                    if (isNewRecord)
                    {
                        // The key is passed by ref to AddEditRecord, but any change it makes is
                        // not passed back to the grid.
                        string s1 = idList[0].ToString();
                        AddEditRecord(ref s1, true);
                        reloadGrid = _reloadGrid;
                    }
                    else if (editRecord)
                    {
                        string s1 = idList[0].ToString();
                        AddEditRecord(ref s1, false);
                        reloadGrid = _reloadGrid;
                    }
                    else
                    {
                        // Delete or UnDelete...
                        if (idList == null)
                        {
                            return;
                        }

                        // isFinalDeleteRecord is true only for the first non-empty id, and lastRow
                        // only when the list's last index is reached. With three ids the calls get
                        // (true, false), (false, false), (false, true), and _isImporting is true
                        // for all but the last. If the last id is empty, no call gets lastRow.
                        bool isFinalDeleteRecord = true;
                        bool lastRow = false;
                        int cnt = 0;

                        for (int i = 0; i <= idList.Count - 1; i++)
                        {
                            string sTmp = idList[i].ToString();

                            if (sTmp.Length > 0)
                            {
                                if (cnt != 0)
                                {
                                    isFinalDeleteRecord = false;
                                }

                                if (i == idList.Count - 1)
                                {
                                    lastRow = true;
                                }

                                _isImporting = !lastRow;
                                cnt++;

                                if (cnt > 1)
                                {
                                    // The progress bar appears from the second deletion onward;
                                    // for example, "Deleting 2...".
                                    gWait.ShowProgressBar("Deleting " + cnt + "...");
                                }

                                // One successful deletion is enough to request a grid reload.
                                if (DeleteRecord(ref sTmp, isFinalDeleteRecord, purgeRecord, unDeleteRecord, "", lastRow))
                                {
                                    reloadGrid = true;
                                }
                                // DeleteRecord can set the key to "CANCEL" through its ref
                                // parameter; the remaining ids are then left untouched and
                                // _isImporting is reset below.
                                if (sTmp == "CANCEL")
                                {
                                    break;
                                }
                            }
                        }
                        _isImporting = false;
                    }
                }
                else
                {
                    ViewRecord(idList[0].ToString());
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                // The progress bar is cleared on every path, including the early return.
                gWait.ShowProgressBar("");
            }
        }

        private void _sheet__RequestExportData(string filterText, string recordKeyID, bool exportAll, bool exportDisplayed, bool exportRecord)
        {
            ExportData(filterText, recordKeyID, exportAll, exportDisplayed, exportRecord, true);
        }

        /// <summary>
        /// The parent key for the import comes from the alternate sheet whenever one exists;
        /// otherwise, for a child table, from the shared parent key. The reload flag follows
        /// _reloadGrid.
        /// </summary>
        private void _sheet__RequestImportData(ref bool reloadData)
        {
            _reloadGrid = false;
            string parentKeyID = "";
            if (_altSheet != null)
            {
                parentKeyID = _altSheet.CurrentParentKeyID;
            }
            else if (_isChildTable)
            {
                parentKeyID = _parentRecordKeyID;
            }
            ImportData(true, parentKeyID);
            reloadData = _reloadGrid;
        }

        private void _sheet__RequestRenumberAutoNumberField(ref bool reloadData, string filterText, string sortOrder, ArrayList keyList, int gapNo, string tableName)
        {
            reloadData = RenumberAutoNumField(filterText, sortOrder, keyList, gapNo);
        }

        private void _sheet__RequestSwapAutoNumberValues(ref bool reloadData, string rowOneKey, string rowTwoKey, bool moveDown, string tableName)
        {
            reloadData = SwapAutoNumberValues(rowOneKey, rowTwoKey, moveDown);
        }

        private void _sheet__RequestViewReadOnlyForm(string currentRecordKeyID)
        {
            if (currentRecordKeyID.Length > 0)
            {
                ViewRecord(currentRecordKeyID);
            }
        }

        private void _sheet__RequestSplitEntryDelete(string currentRecordKeyID)
        {
            SplitEntryDelete(currentRecordKeyID);
        }

        private void _sheet__RequestSplitEntryEdit(string currentRecordKeyID)
        {
            SplitEntryEdit(currentRecordKeyID);
        }

        private void _sheet__RequestResaveTable(ref bool reloadData, string filterText, bool useValidation)
        {
            _reloadGrid = false;
            ResaveTable(filterText, true, useValidation);
            reloadData = _reloadGrid;
        }

        private void _sheet__RequestTextFormatting(ref bool reloadData, string thisFilter, ArrayList columnList, string formatText, string tableName)
        {
            _reloadGrid = UpdateTextFormat(thisFilter, columnList, formatText);
            reloadData = _reloadGrid;
        }

        private void _sheet__RequestToggleYesNo(ref bool reloadData, ArrayList keyList, string tableName, string fieldName)
        {
            // Convert.ToBoolean turns the toggle result into the reload flag; there is no try
            // block, so a conversion error reaches the caller.
            reloadData = Convert.ToBoolean(ToggleYesNoValue(keyList, fieldName));
        }

        /// <summary>
        /// When a parent record is selected, load all of it's child tables from the _childTbls() array.
        /// This funciton will create the child worksheets to save time later.
        /// </summary>
        /// <param name="parentKeyID"></param>
        private void InitChildSheets(string parentKeyID)
        {
            // Needs both the field control and the page. Child sheets are placed 4 pixels below
            // the field control; for example, Top 2 and Height 400 give 406. Names of child tables
            // that fail to initialize are collected and reported in a single message.
            int top = 0;
            int left = 0;
            string sVal = "";
            string mes = "";
            string filter;

            // The filter has the form "ParentField = 'key'" and is the same for every child table.
            filter = _parentKeyFld + " = '" + parentKeyID + "'";

            try
            {
                if (_cFlds != null && _fPage != null)
                {
                    // Get the IDCode for the parent record...
                    sVal = ReadFieldValueByFilter(_navigatorFld, mData.FLD_KEYID + " = '" + parentKeyID + "'");

                    // _lastParentKey is cleared so that the next LoadChildSheetData call reloads
                    // even for this same parent.
                    _parentRecordKeyID = parentKeyID;
                    _lastParentKey = "";

                    top = _cFlds.Top + _cFlds.Height + 4;
                    left = _cFlds.Left;

                    //Build child sheets...
                    for (int i = 0; i <= _childTbls.GetUpperBound(0); i++)
                    {
                        string sCt = _childTbls[i];

                        if (sCt.Length > 0)
                        {
                            // If this is a bulky form it causes the program to time out on 
                            // slower machines.  Testing shows that it doesn't seem to slow machines
                            // more modern than three years old at all...
                            gWait.ShowProgressBar("Loading " + sCt.Replace("_", " ") + "...");
                            // Only child tables that AddChildTableOnTab accepts get a worksheet;
                            // empty slots in _childTbls are skipped.
                            if (AddChildTableOnTab(sCt))
                            {
                                fPage pg = _fPage;
                                if (!(gBase.ChildInitializeWorksheet(ref pg, sCt, filter, sVal, parentKeyID, "",
                                top, left)))
                                {
                                    mes = $"{mes}{sCt}; ";
                                }
                            }
                        }
                    }
                }
                gWait.ShowProgressBar("");
                // Failures collect as "A; B; ", so trimming the space and then the trailing
                // semicolon gives "A; B" in the message.
                mes = mes.Trim();
                if (mes.Length > 0)
                {
                    mes = mes.TrimEnd(';');
                    MessageBox.Show($"{mes} Child Tables were not successfully loaded.", "Unknown Errors", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                // The progress bar is cleared again in finally so an exception can't leave it
                // showing.
                gWait.ShowProgressBar("");
            }
        }

        internal void LoadChildSheetData(string parentKeyID, bool isDeletedRecord = false)
        {
            string filter = "";
            string filter2 = "";

            try
            {
                // An empty key reuses the last parent key and clears it, which forces a reload.
                // For example, with _lastParentKey "K1", a call with "" loads K1 again because the
                // stored key is now "".
                if (parentKeyID.Length == 0)
                {
                    parentKeyID = _lastParentKey;
                    _lastParentKey = "";
                }
                filter = _parentKeyFld + " = '" + parentKeyID + "'";

                // Only reload child sheet if from new record or it's a different parent record...
                if (parentKeyID != _lastParentKey | _isCancelling)
                {
                    if (_fPage != null)
                    {
                        for (int i = 0; i <= _childTbls.GetUpperBound(0); i++)
                        {
                            string sCt = _childTbls[i];
                            // AdditionalFilter may change both filter and sCt by ref; a change to
                            // filter carries into later iterations. A blanked table name is
                            // restored from _childTbls[i].
                            string sCustomFilter = AdditionalFilter(ref filter, ref sCt);
                            if (sCt.Length == 0)
                            {
                                sCt = _childTbls[i];
                            }
                            if (AddChildTableOnTab(sCt))
                            {
                                filter2 = filter;
                                // Add custom filter...
                                if (sCustomFilter.Length > 0)
                                {
                                    // The custom filter is joined with AND; for example, "ParentID
                                    // = 'K'" plus "Status = 'Open'" gives "ParentID = 'K' AND
                                    // Status = 'Open'".
                                    filter2 = filter2.Length <= 0 ? sCustomFilter : filter2 + " AND " + sCustomFilter;
                                }

                                if (sCt.Length > 0)
                                {
                                    // The load uses the original name from _childTbls rather than
                                    // any name AdditionalFilter returned.
                                    gBase.ChildLoadWorksheet(_childTbls[i], filter2, parentKeyID, isDeletedRecord);
                                }
                            }
                        }
                    }

                    // The key is recorded even when no page exists, so a later call with the same
                    // key is skipped unless a cancel is in progress.
                    _lastParentKey = parentKeyID;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }


    } // END CLASS
} // END NAMESPACE
