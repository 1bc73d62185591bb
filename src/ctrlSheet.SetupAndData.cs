/*
 * Sets up a record-list worksheet control and moves data into its grid. InitializeControl stores
 * the table settings and splits the pipe-delimited field metadata into parallel arrays. It then
 * builds the New and Tools drop-downs and calls SetupInterface, which sets toolbar visibility by
 * mode and creates the DataGridView once. The load methods get a DataTable from the caller or from
 * _RequestLoadDataEvent and hand it to LoadDataTable. LoadDataTable copies the table, applies the
 * row filter and hidden columns, and reselects the current key. _isLoaded is cleared during
 * loading and teardown so the CellFormatting handler does nothing while the grid is changing.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;

namespace BaseCode6
{
    internal partial class ctrlSheet : UserControl
    {

        /// <summary>
        /// Stores the table settings, builds the toolbar and, unless split-record mode is on, loads
        /// the first data set. It returns false only when an exception is thrown here, and that
        /// exception is logged. The six metadata strings must list fields in the same order,
        /// because index n in each array describes the same field. For example, fldNames
        /// "ID|Name|Email" goes with fldTypes "int|text|text".
        /// </summary>
        internal bool InitializeControl(string navigatorFilter, string recordKeyID, string tableName, string keyField, string navField, string fldNames, string fldLabels, string fldTypes, string fldFmts, string fldVisible, string fldControls, string defaultSortOrder, 
            string autoNumFld = "", int autoNumStart = 0, bool useSplitRecord = false, string optionButtons = "", string newButtonOpts = "", string customEditOption = "")
        {
            bool returnValue = true;
            int n = 0;

            try
            {
                _tableName = tableName;
                _navKeyFld = navField;
                _keyField = keyField;
                _autoNumFld = autoNumFld;
                _autoNumStart = autoNumStart;
                _useSplitRecord = useSplitRecord;
                _currentRecordKeyID = recordKeyID;
                // Removes every leading '>' character, so ">>Export|Print" is stored as
                // "Export|Print" before SetupInterface splits it.
                _optionButtons = optionButtons.TrimStart('>');
                _customEditOption = customEditOption;
                // Passing the not-deleted filter constant leaves the previous _navigatorFilter
                // unchanged instead of overwriting it.
                if (navigatorFilter != _filterDELNo)
                {
                    _navigatorFilter = navigatorFilter;
                }

                _defSortOrder = defaultSortOrder;
                _showAllColumns = false;

                // An empty input string still gives a one-element array holding "", so every loop
                // over these arrays runs at least once.
                _flds = fldNames.Split('|');
                _lbls = fldLabels.Split('|');
                _typs = fldTypes.Split('|');
                _fmts = fldFmts.Split('|');
                _visF = fldVisible.Split('|');
                _ctrls = fldControls.Split('|');
                AddToggleFields();

                // The email button starts hidden and is shown by the first field whose name
                // contains "email" in any case, unless its trimmed name starts or ends with "@".
                // For example "HomeEmail" shows it and "@Email" does not, and the loop stops at
                // the first match.
                btnEmails.Visible = false;
                sepEmails.Visible = false;
                var loopTo = _flds.GetUpperBound(0);
                for (n = 0; n <= loopTo; n++)
                {
                    if (_flds[n].ToLower().Contains("email"))
                    {
                        var fldname = _flds[n].Trim();
                        if (!fldname.StartsWith("@") & !fldname.EndsWith("@"))
                        {
                            btnEmails.Visible = true;
                            sepEmails.Visible = true;
                            break;
                        }
                    }
                }

                // these are defaulted visible so any setup overrides them
                btnNew.Visible = true;
                btnNewOpts.Visible = false;

                // An empty newButtonOpts keeps the plain New button. "NO NEW" hides New, Copy and
                // their separators. Any other value turns New into a drop-down of the listed
                // options.
                if (newButtonOpts.Length > 0)
                {

                    if (newButtonOpts == "NO NEW")
                    {
                        btnNew.Visible = false;
                        btnNewOpts.Visible = false;
                        sepCustom.Visible = false;
                        btnCopy.Visible = false;
                        sepCopy.Visible = false;
                    }
                    else
                    {
                        // Enumerates an ArrayList copy because removing items from DropDownItems
                        // while enumerating it directly would throw. Only the design-time
                        // miNewItem and sepNewItem survive, so items added by an earlier
                        // initialization are not duplicated.
                        foreach (ToolStripItem miNew in new ArrayList(btnNewOpts.DropDownItems))
                        {
                            var s = miNew.Name;
                            if (s != "miNewItem" && s != "sepNewItem")
                            {
                                btnNewOpts.DropDownItems.Remove(miNew);
                            }
                        }

                        // Each option is trimmed and blank ones are skipped; "-" becomes a
                        // separator. For example "Invoice| - |Quote" yields Invoice, a separator,
                        // then Quote.
                        var itmOpts = newButtonOpts.Split('|');
                        for (int i = 0, loopTo1 = itmOpts.Length - 1; i <= loopTo1; i++)
                        {
                            var itemOption = itmOpts[i];
                            itemOption = itemOption.Trim();
                            if (itemOption.Length > 0)
                            {
                                if (itemOption == "-")
                                {
                                    ToolStripSeparator miSep = new();
                                    btnNewOpts.DropDownItems.Add(miSep);
                                }
                                else
                                {
                                    // The item's text is its only identity: NewMenuItemClick reads
                                    // it back through sender.ToString() and passes it to the
                                    // event.
                                    btnNewOpts.DropDownItems.Add(itemOption, null, NewMenuItemClick);
                                }
                            }
                        }

                        btnNew.Visible = false;
                        btnNewOpts.Visible = true;
                    }
                }

                // If SetupInterface fails it returns false, so loading and the record count are
                // skipped. _isLoaded is still set and InitializeControl still returns true.
                if (SetupInterface())
                {
                    // In split-record mode nothing is loaded here, so the grid stays empty until
                    // one of the load methods is called.
                    if (!_useSplitRecord)
                    {
                        LoadData();
                        ShowHideMenuOptions();
                    }

                    ShowRecordCount();
                }

                // Set last so the CellFormatting handler stays inert until setup and the first
                // load have finished.
                _isLoaded = true;
            }

            catch (Exception ex)
            {
                returnValue = false;
                gLogs.WriteToLog(ref ex, true);
            }

            return returnValue;
        }

        /// <summary>
        /// Sets toolbar visibility for one of four cases: split record, view-only, child worksheet,
        /// or top-level worksheet. It then rebuilds the Tools menu, ensures the grid exists and
        /// labels the Excel button. Any exception is logged and makes it return false.
        /// </summary>
        private bool SetupInterface()
        {
            bool returnValue = true;
            int n = 0;

            try
            {
                _URLColumns.Clear();
                var loopTo = _fmts.GetUpperBound(0);
                for (n = 0; n <= loopTo; n++)
                {
                    // Records the names of fields formatted "website" or "email". It indexes _flds
                    // by positions in _fmts, so if _fmts has more entries the index throws, and
                    // the catch makes the method return false.
                    if (_fmts[n] == "website" | _fmts[n] == "email")
                    {
                        _URLColumns.Add(_flds[n]);
                    }
                }

                SetDefaultSelectionColor();
                // For table "Client_List" the key is "Client_List-Grid"; LoadDataTable reads the
                // HiddenColumns preference under this key.
                _userPrefsKey = _tableName + "-Grid";
                UnfilterClearFilters();
                btnUnfilter.Visible = false;
                lblPath.Text = mData.CurrentDatabase;
                ShowOrHideMoveButtons();

                // Split-record mode first hides every toolbar item, then re-shows only the entry
                // edit/delete buttons and the record count.
                if (_useSplitRecord)
                {
                    foreach (ToolStripItem nn in ToolStrip1.Items)
                    {
                        nn.Visible = false;
                    }

                    btnDeleteEntry.Visible = true;
                    btnEditEntry.Visible = true;
                    sepEntry1.Visible = true;
                    lblCount.Visible = true;
                    sepCount.Visible = true;
                }
                else
                {
                    btnDeleteEntry.Visible = false;
                    btnEditEntry.Visible = false;
                    sepEntry1.Visible = false;
                    btnGoToColumn.Visible = true;
                    miCustomEdit.Visible = _customEditOption.Length > 0;
                    miCustomEdit.Text = _customEditOption;

                    // A view-only worksheet keeps Close and Excel and hides everything that edits,
                    // prints, searches or changes the view.
                    if (_isViewOnlyWorksheet)
                    {
                        btnClose.Visible = true;
                        btnExcel.Visible = true;
                        btnTextSearch.Visible = false;
                        sepSearch.Visible = false;
                        lblWordWrap.Text = "Toggle Word Wrap";
                        btnAttach.Visible = false;
                        sepAttach.Visible = false;
                        btnNew.Visible = false;
                        btnCopy.Visible = false;
                        sepCopy.Visible = false;
                        btnDelete.Visible = false;
                        sepDelete.Visible = false;
                        btnEditList.Visible = false;
                        btnFormat.Visible = false;
                        sepFormat.Visible = false;
                        btnPrint.Visible = false;
                        sepPrint.Visible = false;
                        btnUtils.Visible = false;
                        sepUtils.Visible = false;
                        btnView.Visible = false;
                        sepView.Visible = false;
                        btnPageView.Visible = false;
                        sepPgView.Visible = false;
                        miViewOnForm.Visible = false;
                        sepViewOnForm.Visible = false;
                        btnStayOnTop.Visible = false;
                        miSheetAll.Visible = false;
                        sepSheet.Visible = false;
                        sepSummary.Visible = false;
                        miSummary.Visible = false;
                    }

                    else
                    {
                        lblWordWrap.Text = "W";
                        ReadColorSettings();
                        // Underscores become spaces, so "Order_Items" becomes "Order Items".
                        _defaultCaption = _tableName.Replace("_", " ");
                        miBatchEdit.Visible = _useBatchEdit;
                        miBatchEditCopy.Visible = _useBatchEdit;
                        sepBatch.Visible = _useBatchEdit;
                        _allowEdit = true;
                        _userIsAdmin = gBase.UserIsAdmin();
                        // Non-admins are limited by table rights; if the rights lookup fails,
                        // editing is not allowed.
                        if (!_userIsAdmin)
                        {
                            // UserAccessByTable fills the three role flags by ref. Because &&
                            // short-circuits, a failed lookup denies editing without reading the
                            // flags. A reader-only user also ends up with _allowEdit false.
                            _allowEdit = gBase.UserAccessByTable(ref _userIsEditor, ref _userIsOwner, ref _userIsReader, _tableName, "") && (_userIsEditor | _userIsOwner);
                        }

                        // Edit actions are disabled rather than hidden, so users without rights
                        // still see them; Import is hidden instead.
                        btnEditList.Enabled = _allowEdit;
                        btnDelete.Enabled = _allowEdit;
                        btnNew.Enabled = _allowEdit;
                        btnCopy.Enabled = _allowEdit;
                        miImport.Visible = _allowEdit;
                        btnPageView.Visible = true;
                        sepPgView.Visible = true;

                        // A child worksheet shows Close and stay-on-top only when
                        // _stayOnTopEnabled, and hides Utilities when placed on a tab control. Its
                        // status bar is undocked and hidden, which is why SetupDataGrid gives a
                        // child grid extra height.
                        if (_isChildWorksheet)
                        {
                            btnClose.Visible = _stayOnTopEnabled;
                            sepCustom.Visible = _stayOnTopEnabled;
                            btnUtils.Visible = !_isOnTabControl;
                            sepUtils.Visible = !_isOnTabControl;
                            btnPrint.Visible = false;
                            sepPrint.Visible = false;
                            btnPageView.Visible = false;
                            sepPgView.Visible = false;
                            btnStayOnTop.Visible = _stayOnTopEnabled;
                            statBar.Dock = DockStyle.None;
                            statBar.Visible = false;
                            // The value is fixed at true, so a child worksheet always shows
                            // miSheetAll and its separator.
                            var hasVisibleMetaData = true;
                            miSheetAll.Visible = hasVisibleMetaData;
                            sepSheet.Visible = hasVisibleMetaData;
                        }
                        else
                        {
                            btnStayOnTop.Visible = false;
                            miDeduplicate.Visible = _allowEdit;
                            miFindReplace.Visible = _allowEdit;
                            statBar.Visible = true;
                            miSheetAll.Visible = false;
                            sepSheet.Visible = false;
                        }
                    }
                }

                // The Tools menu is hidden and emptied on every call, so repeated setup rebuilds
                // it from _optionButtons instead of appending duplicates.
                btnXSheet.Visible = _isOnTabControl;
                sepXSheet.Visible = _isOnTabControl;
                sepTools.Visible = false;
                btnTools.Visible = false;
                btnTools.DropDownItems.Clear();

                if (_optionButtons.Length > 0)
                {
                    var buttonOptions = _optionButtons.Split('|');
                    foreach (var btnOpt in buttonOptions)
                    {
                        var btnOption = btnOpt.Trim();
                        // Trailing '/' characters are removed first, then trailing '+' characters.
                        // "Run+/" becomes "Run", but "Run/+" becomes "Run/".
                        btnOption = btnOption.TrimEnd('/');
                        btnOption = btnOption.TrimEnd('+');
                        if (btnOption.Length > 0)
                        {
                            if (btnOption == "-")
                            {
                                ToolStripSeparator miSep = new();
                                btnTools.DropDownItems.Add(miSep);
                            }
                            else
                            {
                                btnTools.DropDownItems.Add(btnOption, null, ToolsMenuItemClick);
                            }
                        }
                    }

                    // The Tools button is shown whenever the option string is non-empty, even if
                    // every entry in it was blank.
                    sepTools.Visible = true;
                    btnTools.Visible = true;
                }

                // This runs after ReadColorSettings and SetDefaultSelectionColor so the grid picks
                // up the colours they set, but only if the grid is being created now.
                SetupDataGrid();
                SetViewStatus(false);
                // The button caption reflects whether the Excel connection could be initialized;
                // otherwise the export is described as going to the clipboard.
                if (gMSExcel.InitializeExcelTalker(false))
                {
                    btnExcel.Text = "Copy to Excel";
                }
                else
                {
                    btnExcel.Text = "Copy to Clipboard";
                }
            }

            catch (Exception ex)
            {
                returnValue = false;
                gLogs.WriteToLog(ref ex, true);
            }

            return returnValue;
        }

        /// <summary>
        /// Passes focus on to the grid so keyboard navigation works at once. Any error, including a
        /// missing grid, is ignored.
        /// </summary>
        private void ctrlSheet_GotFocus(object sender, EventArgs e)
        {
            try
            {
                Information.Err().Clear();
                if (DataGridView1 is not null)
                {
                    DataGridView1.Select();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ToolStripItem.ToString returns the item's Text, so handlers receive the table name and
        /// the caption as built in SetupInterface. Nothing happens when no handler is attached.
        /// </summary>
        private void ToolsMenuItemClick(object sender, EventArgs e)
        {
            var option = sender.ToString();
            _RequestOptionClickedEvent?.Invoke(_tableName, option);
        }

        private void NewMenuItemClick(object sender, EventArgs e)
        {
            var option = sender.ToString();
            _RequestNewItemClickedEvent?.Invoke(_tableName, option);
        }

        /// <summary>
        /// Builds the grid only when none exists. CloseControl sets DataGridView1 to null, so the
        /// next setup after a close creates a fresh one.
        /// </summary>
        private void SetupDataGrid()
        {
            try
            {
                if (DataGridView1 is null)
                {
                    DataGridView1 = new DataGridView();
                    Controls.Add(DataGridView1);
                    // DoubleBuffered is a protected property of Control, so it is set through
                    // reflection to reduce flicker while scrolling large lists.
                    DataGridView1.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(DataGridView1, true, null);
                    var dgv = DataGridView1;
                    {
                        dgv.Location = new Point(3, ToolStrip1.Height + 8);
                        dgv.Width = Width - 12;
                        var withBlock = dgv;
                        // A non-child grid is 10 pixels shorter than the remaining space, and a
                        // child grid is 10 pixels taller because its status bar is hidden. For
                        // example, Height 500 with statBar 22 and ToolStrip1 25 gives 443 or 463.
                        withBlock.Height = !_isChildWorksheet ? Height - statBar.Height - ToolStrip1.Height - 10 : Height - statBar.Height - ToolStrip1.Height + 10;
                        withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        withBlock.Visible = true;
                        // ReadOnly together with EditProgrammatically means users cannot edit
                        // cells in the grid itself.
                        withBlock.ReadOnly = true;
                        withBlock.EnableHeadersVisualStyles = false;
                        withBlock.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.Never;
                        withBlock.VirtualMode = true;
                        withBlock.AllowUserToAddRows = false;
                        withBlock.AllowUserToDeleteRows = false;
                        withBlock.AllowUserToOrderColumns = true;
                        withBlock.AllowUserToResizeColumns = true;

                        withBlock.AllowUserToResizeRows = true;
                        // Columns are generated from the first bound view; LoadDataTable turns
                        // this off right after binding so later DataSource changes keep the
                        // existing columns.
                        withBlock.AutoGenerateColumns = true;
                        withBlock.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
                        withBlock.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                        withBlock.ScrollBars = ScrollBars.Both;
                        withBlock.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        withBlock.EditMode = DataGridViewEditMode.EditProgrammatically;
                        withBlock.MultiSelect = true;
                        withBlock.Enabled = true;
                        withBlock.ColumnHeadersVisible = true;
                        withBlock.RowHeadersVisible = false;
                        withBlock.Columns.Clear();
                        withBlock.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                        withBlock.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                        withBlock.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        withBlock.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                        withBlock.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                        withBlock.DefaultCellStyle.Font = new Font("Arial", 9f, FontStyle.Regular);
                        withBlock.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 9f, FontStyle.Regular);
                        withBlock.DefaultCellStyle.ForeColor = Color.Black;
                        withBlock.DefaultCellStyle.BackColor = Color.White;
                        withBlock.DefaultCellStyle.SelectionBackColor = _selectionBackClr;
                        withBlock.DefaultCellStyle.SelectionForeColor = _selectionForeClr;
                        withBlock.AlternatingRowsDefaultCellStyle.BackColor = _altBackColor;
                        withBlock.AlternatingRowsDefaultCellStyle.ForeColor = _altForeColor;
                        withBlock.BackgroundColor = gPrefs.PrefFormBackColorByTable(_tableName);
                        withBlock.Visible = true;
                    }
                }
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Tears down the control so it can be initialized again. _isLoaded is cleared first so the
        /// formatting handler stops during teardown. Errors are swallowed by the empty catch, which
        /// also skips every step after the one that threw.
        /// </summary>
        internal void CloseControl()
        {
            try
            {
                Information.Err().Clear();
                _isLoaded = false;
                _dtTbl = null;
                UnfilterClearFilters();
                // Stores the current key under "LastKey" for the table only when a key is
                // selected.
                if (_currentRecordKeyID.Length > 0)
                {
                    gPrefs.UserPrefSave(_tableName, "LastKey", _currentRecordKeyID, false);
                }

                if (DataGridView1 is not null)
                {
                    // Grid settings are saved only when the first column's AutoSizeMode is
                    // AllCells. A grid with no columns throws here, and the remaining teardown
                    // steps are skipped.
                    if (DataGridView1.Columns[0].AutoSizeMode == DataGridViewAutoSizeColumnMode.AllCells)
                    {
                        SaveSettings();
                    }

                    Controls.Remove(DataGridView1);
                    DataGridView1 = null;
                }

                foreach (ToolStripItem miNew in new ArrayList(btnNewOpts.DropDownItems))
                {
                    var s = miNew.Name;
                    if (s != "miNewItem" && s != "sepNewItem")
                    {
                        btnNewOpts.DropDownItems.Remove(miNew);
                    }
                }

                // Empties the rule lists so formatting stays off until SetConditionalFormatting is
                // called again.
                CloseConditionalFormatting();
                RemoveToggleFields();
                _flds = null;
                _lbls = null;
                _typs = null;
                _fmts = null;
                _visF = null;
                _showAllColumns = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets up row colouring rules from three pipe lists that line up by position. An empty
        /// fieldNames turns colouring off and clears all rules.
        /// </summary>
        internal void SetConditionalFormatting(string fieldNames, string fieldValues, string fieldColors, bool fieldColorsAreBackground = false)
        {
            string[] arrTemp = null;
            int i;

            try
            {
                if (fieldNames.Length > 0)
                {
                    _condFmtFields.Clear();
                    arrTemp = fieldNames.Split('|');
                    var loopTo = arrTemp.GetUpperBound(0);
                    for (i = 0; i <= loopTo; i++)
                    {
                        _condFmtFields.Add(arrTemp[i]);
                    }

                    arrTemp = null;
                    arrTemp = fieldValues.Split('|');
                    _condFmtValues.Clear();
                    var loopTo1 = arrTemp.GetUpperBound(0);
                    for (i = 0; i <= loopTo1; i++)
                    {
                        _condFmtValues.Add(arrTemp[i]);
                    }

                    arrTemp = null;
                    arrTemp = fieldColors.Split('|');
                    _condFmtColors.Clear();
                    var loopTo2 = arrTemp.GetUpperBound(0);
                    for (i = 0; i <= loopTo2; i++)
                    {
                        _condFmtColors.Add(arrTemp[i]);
                    }

                    arrTemp = null;
                    // Colours are padded with black's ARGB string or trimmed to match the value
                    // count. Values "Open|Closed|Hold" with colours "-65536" become "-65536", then
                    // black twice.
                    while (_condFmtColors.Count < _condFmtValues.Count)
                    {
                        _condFmtColors.Add(Color.Black.ToArgb().ToString());
                    }

                    while (_condFmtColors.Count > _condFmtValues.Count)
                    {
                        i = _condFmtColors.Count - 1;
                        _condFmtColors.RemoveAt(i);
                    }

                    // When the field count differs from the value count, the first field is used
                    // for every value. Fields "Status" with three values gives Status three times,
                    // so several values can be tested against one column.
                    if (_condFmtFields.Count != _condFmtValues.Count)
                    {
                        string sFld = _condFmtFields[0].ToString();
                        _condFmtFields.Clear();
                        foreach (var fieldValue in _condFmtValues)
                        {
                            _condFmtFields.Add(sFld);
                        }
                    }

                    _condFmtColorsBackground = fieldColorsAreBackground;
                    _condFmtEnabled = true;
                }
                else
                {
                    _condFmtFields.Clear();
                    _condFmtValues.Clear();
                    _condFmtColors.Clear();
                    _condFmtEnabled = false;
                    _condFmtColorsBackground = false;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Applies the colouring rules. On every formatting event it resets each row's default
        /// colours to black on white, then tests every rule against the row. When a rule's column
        /// text equals its value and its colour is non-empty, every cell in the row is coloured.
        /// Later matching rules win over earlier ones. An unknown column name throws, and the
        /// exception is logged.
        /// </summary>
        private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int i;

            try
            {
                if (!_isLoaded | !_condFmtEnabled)
                {
                    return;
                }

                var dgv = DataGridView1;
                foreach (DataGridViewRow dr in dgv.Rows)
                {
                    dr.DefaultCellStyle.ForeColor = Color.Black;
                    dr.DefaultCellStyle.BackColor = Color.White;
                    var loopTo = _condFmtFields.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        var colName = _condFmtFields[i].ToString();
                        var colValue = _condFmtValues[i].ToString();
                        if (dr.Cells[colName].Value.ToString() == colValue)
                        {
                            if (_condFmtColors[i].ToString().Length > 0)
                            {
                                // The colour is stored as a signed ARGB integer string, such as
                                // "-65536", and Color.FromArgb turns it back into a colour.
                                var colorValue = Conversions.ToInteger(_condFmtColors[i].ToString());
                                foreach (DataGridViewCell cell in dr.Cells)
                                {
                                    if (_condFmtColorsBackground)
                                    {
                                        cell.Style.BackColor = Color.FromArgb(colorValue);
                                    }
                                    else
                                    {
                                        cell.Style.ForeColor = Color.FromArgb(colorValue);
                                    }
                                }
                            }
                        }
                    }
                }

                dgv = null;
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// The null-conditional calls let this run even if the rule lists were never created.
        /// </summary>
        private void CloseConditionalFormatting()
        {
            try
            {
                Information.Err().Clear();
                _condFmtFields?.Clear();
                _condFmtValues?.Clear();
                _condFmtColors?.Clear();
                _condFmtColorsBackground = false;
                _condFmtEnabled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Counts displayed rows, which reflects the current RowFilter. It throws if the grid has
        /// not been created.
        /// </summary>
        private bool HasData()
        {
            return DataGridView1.Rows.Count > 0;
        }

        /// <summary>
        /// Replaces the navigator filter, then raises _RequestLoadDataEvent so the handler can fill
        /// dtTmp. The result goes to LoadDataTable without refreshing the format. With no handler
        /// attached dtTmp stays null, the grid is cleared, and the method still returns true.
        /// </summary>
        internal bool LoadDataByParent(string newNavigatorFilter)
        {
            bool returnValue = false;
            DataTable dtTmp = null;

            try
            {
                _navigatorFilter = newNavigatorFilter;
                _RequestLoadDataEvent?.Invoke(ref dtTmp, _navigatorFilter, _tableName);
                SetViewStatus(IsDeletedView);
                UpdateCurrentFilter(true);
                returnValue = LoadDataTable(ref dtTmp, false);
                ShowHideMenuOptions();
            }
            catch (Exception ex)
            {
                returnValue = false;
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                dtTmp = null;
            }

            return returnValue;
        }

        /// <summary>
        /// Reloads with the existing navigator filter and passes clearFilters as false, so the
        /// user's current filters survive the reload.
        /// </summary>
        internal bool LoadData(bool refreshFormat = true)
        {
            bool returnValue = false;
            DataTable dtTmp = null;

            try
            {
                _RequestLoadDataEvent?.Invoke(ref dtTmp, _navigatorFilter, _tableName);
                returnValue = LoadDataTable(ref dtTmp, refreshFormat, "", false);
            }
            catch (Exception ex)
            {
                returnValue = false;
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                dtTmp = null;
            }

            return returnValue;
        }

        /// <summary>
        /// Takes the table straight from the caller instead of raising the load event, and always
        /// shows the not-deleted view.
        /// </summary>
        internal bool LoadChildDataTable(ref DataTable dtTbl, string parentFilter)
        {
            bool returnValue = false;

            try
            {
                _navigatorFilter = parentFilter;
                SetViewStatus(false);
                UpdateCurrentFilter(true);
                returnValue = LoadDataTable(ref dtTbl, false);
            }
            catch (Exception ex)
            {
                returnValue = false;
                gLogs.WriteToLog(ref ex, true);
            }

            return returnValue;
        }

        /// <summary>
        /// Binds a copy of dtTbl, so the filtering and sorting done here never alter the caller's
        /// table. A null table clears the grid but still counts as success. It returns false only
        /// when an exception is logged.
        /// </summary>
        internal bool LoadDataTable(ref DataTable dtTbl, bool refreshFormat = true, string searchText = "", bool clearFilters = true)
        {
            bool returnValue = false;
            var lastRecordKey = _currentRecordKeyID;

            try
            {
                Cursor = Cursors.WaitCursor;
                _textSearch = searchText;
                _isLoaded = false;
                _dtTbl = null;
                if (dtTbl is not null)
                {
                    _dtTbl = dtTbl.Copy();
                }

                // Each load turns word wrap off.
                ToggleGridWordWrap(false);
                if (!_preserveCurrentFilter)
                {
                    UpdateCurrentFilter(clearFilters);
                }

                var dgv = DataGridView1;
                {
                    var withBlock = dgv;
                    withBlock.SuspendLayout();
                    if (_dtTbl is not null)
                    {
                        var dw = _dtTbl.DefaultView;
                        // The default sort order is used only until a sort has been stored;
                        // SetSortOrder applies it even when the grid is cleared.
                        if (_lastSortOrder.Length == 0)
                        {
                            _lastSortOrder = _defSortOrder;
                        }

                        if (_currentFilter.Length > 0)
                        {
                            dw.RowFilter = _currentFilter;
                        }

                        withBlock.AutoGenerateColumns = true;
                        withBlock.DataSource = dw;
                        withBlock.AutoGenerateColumns = false;
                        // Hidden columns are read from preferences once and then cached in
                        // _settingColsHidden. They are applied only when more than one column is
                        // bound, and names not in the grid are skipped.
                        if (withBlock.Columns.Count > 1)
                        {
                            if (_settingColsHidden.Length == 0)
                            {
                                _settingColsHidden = gPrefs.UserPrefRead(_userPrefsKey, "HiddenColumns", false);
                            }

                            if (_settingColsHidden.Length > 0)
                            {
                                var hiddenCols = _settingColsHidden.Split('|');
                                foreach (var col in hiddenCols)
                                {
                                    if (col.Length > 0)
                                    {
                                        if (withBlock.Columns.Contains(col))
                                        {
                                            withBlock.Columns[col].Visible = false;
                                        }
                                    }
                                }
                            }
                        }

                        FormatDataGrid();
                        // If the key was emptied during loading, the value captured on entry is
                        // restored. If it is still empty, the first cell of the first displayed
                        // row becomes the current key.
                        if (_currentRecordKeyID.Length == 0)
                        {
                            _currentRecordKeyID = lastRecordKey;
                        }

                        if (_currentRecordKeyID.Length == 0 && withBlock.Rows.Count > 0)
                        {
                            _currentRecordKeyID = withBlock.Rows[0].Cells[0].Value.ToString();
                        }

                        if (_currentRecordKeyID.Length > 0)
                        {
                            SelectRowByKey(_currentRecordKeyID, true);
                        }
                    }
                    else
                    {
                        ClearData();
                    }

                    SetSortOrder(_lastSortOrder);
                    withBlock.ResumeLayout();
                    withBlock.Refresh();
                }

                dgv = null;
                ShowRecordCount();
                _isLoaded = true;
                returnValue = true;
                _searchText = "";
                lblMessage.Text = _searchText;
                Cursor = Cursors.Default;
                // The deleted view is inferred from the filter text: any filter containing the
                // deleted-yes clause marks the sheet as showing deleted records.
                IsDeletedView = _currentFilter.Contains(_filterDELYes);
            }
            catch (Exception ex)
            {
                returnValue = false;
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                // Restores the normal cursor even when loading throws.
                Cursor = Cursors.Default;
            }

            return returnValue;
        }

        private void ClearData()
        {
            try
            {
                DataGridView1.DataSource = null;
                ShowRecordCount();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Hides rows instead of deleting them from _dtTbl. Apostrophes are doubled for DataView
        /// filter syntax. Keys A1 and B'2 with key field ID give "ID &lt;&gt; 'A1' AND  ID &lt;&gt;
        /// 'B''2'" followed by the deleted-flag clause. That filter replaces any previous RowFilter
        /// on the view. An empty list makes Substring throw, and the method returns false.
        /// </summary>
        private bool RemoveRows(ArrayList keyIDList)
        {
            bool returnValue = true;
            var sFilter = "";
            try
            {
                foreach (var keyItem in keyIDList)
                {
                    var key = Conversions.ToString(keyItem);
                    sFilter = sFilter + " " + _keyField + " <> '" + key.Replace("'", "''") + "' AND ";
                }

                sFilter = sFilter.Trim();
                sFilter = sFilter.Substring(0, sFilter.Length - 3).Trim();
                sFilter = !IsDeletedView ? sFilter + " AND " + _filterDELNo : sFilter + " AND " + _filterDELYes;
                if (sFilter.Length > 0)
                {
                    _isLoaded = false;
                    var dgv = DataGridView1;
                    if (_dtTbl is not null)
                    {
                        var dw = _dtTbl.DefaultView;
                        dw.RowFilter = sFilter;
                        dgv.DataSource = dw;
                        dgv.Refresh();
                    }

                    dgv = null;
                    _isLoaded = true;
                }
            }

            catch (Exception ex)
            {
                returnValue = false;
                gLogs.WriteToLog(ref ex, true);
            }

            return returnValue;
        }

        /// <summary>
        /// Flips word wrap based on the grid's current default WrapMode.
        /// </summary>
        private void ToggleWordWrap()
        {
            bool doWrap = true;

            try
            {
                if (DataGridView1.DefaultCellStyle.WrapMode == DataGridViewTriState.True)
                {
                    doWrap = false;
                }

                ToggleGridWordWrap(doWrap);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }
    }
}
