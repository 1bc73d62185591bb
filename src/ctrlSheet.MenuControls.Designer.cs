namespace BaseCode6
{
    internal partial class ctrlSheet : System.Windows.Forms.UserControl
    {
        internal virtual System.Windows.Forms.ToolStripMenuItem miResave {
            get { return _miResave;}
            set
            {
                if (_miResave != null)
                    _miResave.Click -= miResave_Click;
                _miResave = value;
                if (_miResave != null)
                    _miResave.Click += miResave_Click;
            }
        }
		
		internal virtual System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem1 { get; set; }

        internal virtual System.Windows.Forms.ToolStripMenuItem miCustomColor {
            get { return _miCustomColor;}
            set
            {
                if (_miCustomColor != null)
                    _miCustomColor.Click -= miCustomColor_Click;
                _miCustomColor = value;
                if (_miCustomColor != null)
                    _miCustomColor.Click += miCustomColor_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miDefaultColor {
            get { return _miDefaultColor;}
            set
            {
                if (_miDefaultColor != null)
                    _miDefaultColor.Click -= miDefaultColor_Click;
                _miDefaultColor = value;
                if (_miDefaultColor != null)
                    _miDefaultColor.Click += miDefaultColor_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripDropDownButton btnEditList { get; set; }

        internal virtual System.Windows.Forms.ToolStripMenuItem miEditRecord {
            get { return _miEditRecord;}
            set
            {
                if (_miEditRecord != null)
                    _miEditRecord.Click -= miEditRecord_Click;
                _miEditRecord = value;
                if (_miEditRecord != null)
                    _miEditRecord.Click += miEditRecord_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miBatchEdit {
            get { return _miBatchEdit;}
            set
            {
                if (_miBatchEdit != null)
                    _miBatchEdit.Click -= miBatchEdit_Click;
                _miBatchEdit = value;
                if (_miBatchEdit != null)
                    _miBatchEdit.Click += miBatchEdit_Click;
            }
        }
		
		internal virtual System.Windows.Forms.ToolStripSeparator sepBatch { get; set; }

        internal virtual System.Windows.Forms.ToolStripMenuItem miCustomFilter {
            get { return _miCustomFilter;}
            set
            {
                if (_miCustomFilter != null)
                    _miCustomFilter.Click -= miCustomFilter_Click;
                _miCustomFilter = value;
                if (_miCustomFilter != null)
                    _miCustomFilter.Click += miCustomFilter_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miFilterEquals {
            get { return _miFilterEquals;}
            set
            {
                if (_miFilterEquals != null)
                    _miFilterEquals.Click -= miFilterEquals_Click;
                _miFilterEquals = value;
                if (_miFilterEquals != null)
                    _miFilterEquals.Click += miFilterEquals_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miFilterEqualsNot {
            get { return _miFilterEqualsNot;}
            set
            {
                if (_miFilterEqualsNot != null)
                    _miFilterEqualsNot.Click -= miFilterEqualsNot_Click;
                _miFilterEqualsNot = value;
                if (_miFilterEqualsNot != null)
                    _miFilterEqualsNot.Click += miFilterEqualsNot_Click;
            }
        }
		
		internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator2 { get; set; }

        internal virtual System.Windows.Forms.ToolStripMenuItem miFilterGreater {
            get { return _miFilterGreater;}
            set
            {
                if (_miFilterGreater != null)
                    _miFilterGreater.Click -= miFilterGreater_Click;
                _miFilterGreater = value;
                if (_miFilterGreater != null)
                    _miFilterGreater.Click += miFilterGreater_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miFilterLessThan {
            get { return _miFilterLessThan;}
            set
            {
                if (_miFilterLessThan != null)
                    _miFilterLessThan.Click -= miFilterLessThan_Click;
                _miFilterLessThan = value;
                if (_miFilterLessThan != null)
                    _miFilterLessThan.Click += miFilterLessThan_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miFilterGreaterEqual {
            get { return _miFilterGreaterEqual;}
            set
            {
                if (_miFilterGreaterEqual != null)
                    _miFilterGreaterEqual.Click -= miFilterGreaterEqual_Click;
                _miFilterGreaterEqual = value;
                if (_miFilterGreaterEqual != null)
                    _miFilterGreaterEqual.Click += miFilterGreaterEqual_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miFilterLessThanEqual {
            get { return _miFilterLessThanEqual;}
            set
            {
                if (_miFilterLessThanEqual != null)
                    _miFilterLessThanEqual.Click -= miFilterLessThanEqual_Click;
                _miFilterLessThanEqual = value;
                if (_miFilterLessThanEqual != null)
                    _miFilterLessThanEqual.Click += miFilterLessThanEqual_Click;
            }
        }
		
		internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator12 { get; set; }

        internal virtual System.Windows.Forms.ToolStripMenuItem miFilterContains {
            get { return _miFilterContains;}
            set
            {
                if (_miFilterContains != null)
                    _miFilterContains.Click -= miFilterContains_Click;
                _miFilterContains = value;
                if (_miFilterContains != null)
                    _miFilterContains.Click += miFilterContains_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miFilterContainsNot {
            get { return _miFilterContainsNot;}
            set
            {
                if (_miFilterContainsNot != null)
                    _miFilterContainsNot.Click -= miFilterContainsNot_Click;
                _miFilterContainsNot = value;
                if (_miFilterContainsNot != null)
                    _miFilterContainsNot.Click += miFilterContainsNot_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miColStatsSel {
            get { return _miColStatsSel;}
            set
            {
                if (_miColStatsSel != null)
                    _miColStatsSel.Click -= miColStatsSel_Click;
                _miColStatsSel = value;
                if (_miColStatsSel != null)
                    _miColStatsSel.Click += miColStatsSel_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miBatchEditCopy {
            get { return _miBatchEditCopy;}
            set
            {
                if (_miBatchEditCopy != null)
                    _miBatchEditCopy.Click -= miBatchEditCopy_Click;
                _miBatchEditCopy = value;
                if (_miBatchEditCopy != null)
                    _miBatchEditCopy.Click += miBatchEditCopy_Click;
            }
        }
		
		internal virtual System.Windows.Forms.ToolStripSeparator sepFilter { get; set; }

        internal virtual System.Windows.Forms.ToolStripDropDownButton btnUnfilter {
            get { return _btnUnfilter;}
            set
            {
                if (_btnUnfilter != null)
                    _btnUnfilter.Click -= btnUnfilter_Click;
                _btnUnfilter = value;
                if (_btnUnfilter != null)
                    _btnUnfilter.Click += btnUnfilter_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miFilterActive {
            get { return _miFilterActive;}
            set
            {
                if (_miFilterActive != null)
                    _miFilterActive.Click -= miFilterActive_Click;
                _miFilterActive = value;
                if (_miFilterActive != null)
                    _miFilterActive.Click += miFilterActive_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripButton btnAttach {
            get { return _btnAttach;}
            set
            {
                if (_btnAttach != null)
                    _btnAttach.Click -= btnAttach_Click;
                _btnAttach = value;
                if (_btnAttach != null)
                    _btnAttach.Click += btnAttach_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripSeparator sepView { get; set; }

        internal virtual System.Windows.Forms.ToolStripSeparator sepImport { get; set; }

        internal virtual System.Windows.Forms.ToolStripMenuItem miImport {
            get { return _miImport;}
            set
            {
                if (_miImport != null)
                    _miImport.Click -= miImport_Click;
                _miImport = value;
                if (_miImport != null)
                    _miImport.Click += miImport_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miExportAll {
            get { return _miExportAll;}
            set
            {
                if (_miExportAll != null)
                    _miExportAll.Click -= miExport_Click;
                _miExportAll = value;
                if (_miExportAll != null)
                    _miExportAll.Click += miExport_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miExportSelected {
            get { return _miExportSelected;}
            set
            {
                if (_miExportSelected != null)
                    _miExportSelected.Click -= miExportRecord_Click;
                _miExportSelected = value;
                if (_miExportSelected != null)
                    _miExportSelected.Click += miExportRecord_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miExportDisplayed {
            get { return _miExportDisplayed;}
            set
            {
                if (_miExportDisplayed != null)
                    _miExportDisplayed.Click -= miExportDisplayed_Click;
                _miExportDisplayed = value;
                if (_miExportDisplayed != null)
                    _miExportDisplayed.Click += miExportDisplayed_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripDropDownButton btnDelete { get; set; }

        internal virtual System.Windows.Forms.ToolStripMenuItem miDeleteCurrent {
            get { return _miDeleteCurrent;}
            set
            {
                if (_miDeleteCurrent != null)
                    _miDeleteCurrent.Click -= miDeleteCurrent_Click;
                _miDeleteCurrent = value;
                if (_miDeleteCurrent != null)
                    _miDeleteCurrent.Click += miDeleteCurrent_Click;
            }
        }
		
		internal virtual System.Windows.Forms.ToolStripSeparator sepMIDelete { get; set; }

        internal virtual System.Windows.Forms.ToolStripMenuItem miDeleteSelected {
            get { return _miDeleteSelected;}
            set
            {
                if (_miDeleteSelected != null)
                    _miDeleteSelected.Click -= miDeleteSelected_Click;
                _miDeleteSelected = value;
                if (_miDeleteSelected != null)
                    _miDeleteSelected.Click += miDeleteSelected_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miDeleteDisplayed {
            get { return _miDeleteDisplayed;}
            set
            {
                if (_miDeleteDisplayed != null)
                    _miDeleteDisplayed.Click -= miDeleteDisplayed_Click;
                _miDeleteDisplayed = value;
                if (_miDeleteDisplayed != null)
                    _miDeleteDisplayed.Click += miDeleteDisplayed_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripSeparator sepUtils { get; set; }

        internal virtual System.Windows.Forms.ToolStripSeparator sepPurge { get; set; }

        internal virtual System.Windows.Forms.ToolStripMenuItem miPurge {
            get { return _miPurge;}
            set
            {
                if (_miPurge != null)
                    _miPurge.Click -= miPurge_Click;
                _miPurge = value;
                if (_miPurge != null)
                    _miPurge.Click += miPurge_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miUndeleteAll {
            get { return _miUndeleteAll;}
            set
            {
                if (_miUndeleteAll != null)
                    _miUndeleteAll.Click -= miUndeleteAll_Click;
                _miUndeleteAll = value;
                if (_miUndeleteAll != null)
                    _miUndeleteAll.Click += miUndeleteAll_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miUndeleteSelected {
            get { return _miUndeleteSelected;}
            set
            {
                if (_miUndeleteSelected != null)
                    _miUndeleteSelected.Click -= miUndeleteSelected_Click;
                _miUndeleteSelected = value;
                if (_miUndeleteSelected != null)
                    _miUndeleteSelected.Click += miUndeleteSelected_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripButton btnTextSearch {
            get { return _btnTextSearch;}
            set
            {
                if (_btnTextSearch != null)
                    _btnTextSearch.Click -= btnTextSearch_Click;
                _btnTextSearch = value;
                if (_btnTextSearch != null)
                    _btnTextSearch.Click += btnTextSearch_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miFilterInActive {
            get { return _miFilterInActive;}
            set
            {
                if (_miFilterInActive != null)
                    _miFilterInActive.Click -= miFilterInActive_Click;
                _miFilterInActive = value;
                if (_miFilterInActive != null)
                    _miFilterInActive.Click += miFilterInActive_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miViewOnForm {
            get { return _miViewOnForm;}
            set
            {
                if (_miViewOnForm != null)
                    _miViewOnForm.Click -= miViewOnForm_Click;
                _miViewOnForm = value;
                if (_miViewOnForm != null)
                    _miViewOnForm.Click += miViewOnForm_Click;
            }
        }
		
		internal virtual System.Windows.Forms.ToolStripSeparator sepViewOnForm { get; set; }
		
		internal virtual System.Windows.Forms.ToolStripSeparator sepUserFilter { get; set; }

        internal virtual System.Windows.Forms.ToolStripMenuItem miUserFilter {
            get { return _miUserFilter;}
            set
            {
                if (_miUserFilter != null)
                    _miUserFilter.Click -= miUserFilter_Click;
                _miUserFilter = value;
                if (_miUserFilter != null)
                    _miUserFilter.Click += miUserFilter_Click;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miUserFilterClear {
            get { return _miUserFilterClear;}
            set
            {
                if (_miUserFilterClear != null)
                    _miUserFilterClear.Click -= miUserFilterClear_Click;
                _miUserFilterClear = value;
                if (_miUserFilterClear != null)
                    _miUserFilterClear.Click += miUserFilterClear_Click;
            }
        }
		
		internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator1 { get; set; }
    }
}
