using System.Runtime.CompilerServices;

namespace BaseCode6
{
    internal partial class ctrlSheet : System.Windows.Forms.UserControl
    {
        internal virtual System.Windows.Forms.ToolStripMenuItem miResaveValidate
        {
            get
            {
                return _miResaveValidate;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler eventHandler = miResaveValidate_Click;
                if (_miResaveValidate != null)
                {
                    _miResaveValidate.Click -= eventHandler;
                }

                _miResaveValidate = value;
                if (_miResaveValidate != null)
                {
                    _miResaveValidate.Click += eventHandler;
                }
            }
        }

        internal virtual System.Windows.Forms.ToolStripSeparator sepCopyCell
        {
            get
            {
                return _sepCopyCell;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepCopyCell = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miCopyCell
        {
            get
            {
                return _miCopyCell;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler eventHandler = miCopyCell_Click;
                if (_miCopyCell != null)
                {
                    _miCopyCell.Click -= eventHandler;
                }

                _miCopyCell = value;
                if (_miCopyCell != null)
                {
                    _miCopyCell.Click += eventHandler;
                }
            }
        }

        internal virtual System.Windows.Forms.ToolStripButton btnDeleteEntry
        {
            get
            {
                return _btnDeleteEntry;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler eventHandler = btnDeleteEntry_Click;
                if (_btnDeleteEntry != null)
                {
                    _btnDeleteEntry.Click -= eventHandler;
                }

                _btnDeleteEntry = value;
                if (_btnDeleteEntry != null)
                {
                    _btnDeleteEntry.Click += eventHandler;
                }
            }
        }

        internal virtual System.Windows.Forms.ToolStripButton btnEditEntry
        {
            get
            {
                return _btnEditEntry;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler eventHandler = btnEditEntry_Click;
                if (_btnEditEntry != null)
                {
                    _btnEditEntry.Click -= eventHandler;
                }

                _btnEditEntry = value;
                if (_btnEditEntry != null)
                {
                    _btnEditEntry.Click += eventHandler;
                }
            }
        }

        internal virtual System.Windows.Forms.ToolStripSeparator sepEntry1
        {
            get
            {
                return _sepEntry1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepEntry1 = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripSeparator sepSummary
        {
            get
            {
                return _sepSummary;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepSummary = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miSummary
        {
            get
            {
                return _miSummary;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler eventHandler = miSummary_Click_1;
                if (_miSummary != null)
                {
                    _miSummary.Click -= eventHandler;
                }

                _miSummary = value;
                if (_miSummary != null)
                {
                    _miSummary.Click += eventHandler;
                }
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miCustomEdit
        {
            get
            {
                return _miCustomEdit;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler eventHandler = miCustomEdit_Click;
                if (_miCustomEdit != null)
                {
                    _miCustomEdit.Click -= eventHandler;
                }

                _miCustomEdit = value;
                if (_miCustomEdit != null)
                {
                    _miCustomEdit.Click += eventHandler;
                }
            }
        }

        internal virtual System.Windows.Forms.ToolStripSeparator sepSort
        {
            get
            {
                return _sepSort;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepSort = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miDefaultSort
        {
            get
            {
                return _miDefaultSort;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler eventHandler = miDefaultSort_Click;
                if (_miDefaultSort != null)
                {
                    _miDefaultSort.Click -= eventHandler;
                }

                _miDefaultSort = value;
                if (_miDefaultSort != null)
                {
                    _miDefaultSort.Click += eventHandler;
                }
            }
        }

        internal virtual System.Windows.Forms.DataGridView DataGridView1
        {
            get
            {
                return _DataGridView1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.DataGridViewCellFormattingEventHandler eventHandler = DataGridView1_CellFormatting;
                System.Windows.Forms.DataGridViewCellMouseEventHandler eventHandler1 = DataGridView1_CellMouseMove;
                System.Windows.Forms.DataGridViewCellMouseEventHandler eventHandler2 = DataGridView1_ColumnHeaderMouseClick;
                System.Windows.Forms.DataGridViewCellEventHandler eventHandler3 = DataGridView1_CellEnter;
                System.Windows.Forms.DataGridViewDataErrorEventHandler eventHandler4 = DataGridView1_DataError;
                System.Windows.Forms.DataGridViewColumnEventHandler eventHandler5 = DataGridView1_ColumnAdded;
                System.EventHandler eventHandler6 = DataGridView1_DoubleClick;
                System.EventHandler eventHandler7 = DataGridView1_MouseHover;
                System.Windows.Forms.MouseEventHandler eventHandler8 = DataGridView1_MouseDown;
                System.Windows.Forms.MouseEventHandler eventHandler9 = DataGridView1_MouseUp;
                System.EventHandler eventHandler10 = DataGridView1_LostFocus;
                System.Windows.Forms.ScrollEventHandler eventHandler11 = DataGridView1_Scroll;
                System.Windows.Forms.KeyEventHandler eventHandler12 = DataGridView1_KeyDown;
                if (_DataGridView1 != null)
                {
                    _DataGridView1.CellFormatting -= eventHandler;
                    _DataGridView1.CellMouseMove -= eventHandler1;
                    _DataGridView1.ColumnHeaderMouseClick -= eventHandler2;
                    _DataGridView1.CellEnter -= eventHandler3;
                    _DataGridView1.DataError -= eventHandler4;
                    _DataGridView1.ColumnAdded -= eventHandler5;
                    _DataGridView1.DoubleClick -= eventHandler6;
                    _DataGridView1.MouseHover -= eventHandler7;
                    _DataGridView1.MouseDown -= eventHandler8;
                    _DataGridView1.MouseUp -= eventHandler9;
                    _DataGridView1.LostFocus -= eventHandler10;
                    _DataGridView1.Scroll -= eventHandler11;
                    _DataGridView1.KeyDown -= eventHandler12;
                }

                _DataGridView1 = value;
                if (_DataGridView1 != null)
                {
                    _DataGridView1.CellFormatting += eventHandler;
                    _DataGridView1.CellMouseMove += eventHandler1;
                    _DataGridView1.ColumnHeaderMouseClick += eventHandler2;
                    _DataGridView1.CellEnter += eventHandler3;
                    _DataGridView1.DataError += eventHandler4;
                    _DataGridView1.ColumnAdded += eventHandler5;
                    _DataGridView1.DoubleClick += eventHandler6;
                    _DataGridView1.MouseHover += eventHandler7;
                    _DataGridView1.MouseDown += eventHandler8;
                    _DataGridView1.MouseUp += eventHandler9;
                    _DataGridView1.LostFocus += eventHandler10;
                    _DataGridView1.Scroll += eventHandler11;
                    _DataGridView1.KeyDown += eventHandler12;
                }
            }
        }

        internal string CurrentFilter
        {
            get
            {
                return _currentFilter;
            }
        }

        internal bool StayOnTopEnabled
        {
            set
            {
                _stayOnTopEnabled = value;
            }
        }

        internal string CurrentSortOrder
        {
            get
            {
                string columnName = "";
                System.Windows.Forms.DataGridViewColumn dataGridViewColumn = DataGridView1.SortedColumn;
                if (dataGridViewColumn != null)
                {
                    columnName = dataGridViewColumn.Name;

                    if (DataGridView1.SortOrder == System.Windows.Forms.SortOrder.Descending)
                        columnName = columnName + " DESC";
                    else
                        columnName = columnName + " ASC";
                }

                return columnName;
            }
        }

        internal string CurrentRecordKeyID
        {
            get
            {
                _currentRecordKeyID = "";
                if (HasData())
                {
                    System.Windows.Forms.DataGridView dataGridView = DataGridView1;

                    if (dataGridView.SelectedRows.Count > 0)
                    {
                        if (dataGridView.SelectedRows[0].Cells[0].Value != null)
                            _currentRecordKeyID = dataGridView.SelectedRows[0].Cells[0].Value.ToString();
                        else
                            _currentRecordKeyID = dataGridView.Rows[0].Cells[0].Value.ToString();
                    }
                    else
                    {
                        _currentRecordKeyID = dataGridView.Rows[0].Cells[0].Value.ToString();
                    }
                }

                return _currentRecordKeyID;
            }
        }

        internal string CurrentParentKeyID
        {
            get
            {
                return _currentParentKeyID;
            }

            set
            {
                _currentParentKeyID = value;
            }
        }

        internal bool IsViewOnlyWorksheet
        {
            set
            {
                _isViewOnlyWorksheet = value;
            }
        }

        internal bool IsChildWorksheet
        {
            set
            {
                _isChildWorksheet = value;
            }
        }

        internal string ParentFieldName
        {
            set
            {
                _parentFieldName = value;
            }
        }

        internal bool IsOnTabControl
        {
            set
            {
                _isOnTabControl = value;
            }
        }

        internal bool UseSplitRecord
        {
            set
            {
                _useSplitRecord = value;
            }
        }

        internal event _ClosePageEventHandler _ClosePage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _ClosePageEvent = (_ClosePageEventHandler)System.Delegate.Combine(_ClosePageEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _ClosePageEvent = (_ClosePageEventHandler)System.Delegate.Remove(_ClosePageEvent, value);
            }
        }

        internal event _RequestEditEventHandler _RequestEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RequestEditEvent = (_RequestEditEventHandler)System.Delegate.Combine(_RequestEditEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RequestEditEvent = (_RequestEditEventHandler)System.Delegate.Remove(_RequestEditEvent, value);
            }
        }

        internal event _RequestLoadDataEventHandler _RequestLoadData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RequestLoadDataEvent = (_RequestLoadDataEventHandler)System.Delegate.Combine(_RequestLoadDataEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RequestLoadDataEvent = (_RequestLoadDataEventHandler)System.Delegate.Remove(_RequestLoadDataEvent, value);
            }
        }

        internal event _RequestPrintReportsEventHandler _RequestPrintReports
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RequestPrintReportsEvent = (_RequestPrintReportsEventHandler)System.Delegate.Combine(_RequestPrintReportsEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RequestPrintReportsEvent = (_RequestPrintReportsEventHandler)System.Delegate.Remove(_RequestPrintReportsEvent, value);
            }
        }

        internal event _RequestCopyRecordEventHandler _RequestCopyRecord
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RequestCopyRecordEvent = (_RequestCopyRecordEventHandler)System.Delegate.Combine(_RequestCopyRecordEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RequestCopyRecordEvent = (_RequestCopyRecordEventHandler)System.Delegate.Remove(_RequestCopyRecordEvent, value);
            }
        }

        internal event _RequestBatchEditEventHandler _RequestBatchEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RequestBatchEditEvent = (_RequestBatchEditEventHandler)System.Delegate.Combine(_RequestBatchEditEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RequestBatchEditEvent = (_RequestBatchEditEventHandler)System.Delegate.Remove(_RequestBatchEditEvent, value);
            }
        }

        internal event _RequestTextFormattingEventHandler _RequestTextFormatting
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RequestTextFormattingEvent = (_RequestTextFormattingEventHandler)System.Delegate.Combine(_RequestTextFormattingEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RequestTextFormattingEvent = (_RequestTextFormattingEventHandler)System.Delegate.Remove(_RequestTextFormattingEvent, value);
            }
        }

        internal event _RequestDeduplicateTableEventHandler _RequestDeduplicateTable
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RequestDeduplicateTableEvent = (_RequestDeduplicateTableEventHandler)System.Delegate.Combine(_RequestDeduplicateTableEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RequestDeduplicateTableEvent = (_RequestDeduplicateTableEventHandler)System.Delegate.Remove(_RequestDeduplicateTableEvent, value);
            }
        }

        internal event _RequestResaveTableEventHandler _RequestResaveTable
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RequestResaveTableEvent = (_RequestResaveTableEventHandler)System.Delegate.Combine(_RequestResaveTableEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RequestResaveTableEvent = (_RequestResaveTableEventHandler)System.Delegate.Remove(_RequestResaveTableEvent, value);
            }
        }

        internal event _RequestImportDataEventHandler _RequestImportData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RequestImportDataEvent = (_RequestImportDataEventHandler)System.Delegate.Combine(_RequestImportDataEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RequestImportDataEvent = (_RequestImportDataEventHandler)System.Delegate.Remove(_RequestImportDataEvent, value);
            }
        }

        internal event _RequestExportDataEventHandler _RequestExportData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RequestExportDataEvent = (_RequestExportDataEventHandler)System.Delegate.Combine(_RequestExportDataEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RequestExportDataEvent = (_RequestExportDataEventHandler)System.Delegate.Remove(_RequestExportDataEvent, value);
            }
        }

        internal event _RequestRenumberAutoNumberFieldEventHandler _RequestRenumberAutoNumberField
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RequestRenumberAutoNumberFieldEvent = (_RequestRenumberAutoNumberFieldEventHandler)System.Delegate.Combine(_RequestRenumberAutoNumberFieldEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RequestRenumberAutoNumberFieldEvent = (_RequestRenumberAutoNumberFieldEventHandler)System.Delegate.Remove(_RequestRenumberAutoNumberFieldEvent, value);
            }
        }

        internal event _RequestSwapAutoNumberValuesEventHandler _RequestSwapAutoNumberValues
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RequestSwapAutoNumberValuesEvent = (_RequestSwapAutoNumberValuesEventHandler)System.Delegate.Combine(_RequestSwapAutoNumberValuesEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RequestSwapAutoNumberValuesEvent = (_RequestSwapAutoNumberValuesEventHandler)System.Delegate.Remove(_RequestSwapAutoNumberValuesEvent, value);
            }
        }
    }
}
