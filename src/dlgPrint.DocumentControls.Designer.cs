using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace BaseCode6
{
    internal partial class dlgPrint : baseDlg
    {

        public dlgPrint()
        {
            Closing += new System.ComponentModel.CancelEventHandler(dlgPrint_Closing);

            _selectedOption = 0;
            _keyFld = mData.FLD_KEYID;
            _tableName = "";
            _flds = null;
            _typs = null;
            _fmts = null;
            _sysFlds = "|" + mData.SystemFields + "|";
            _curRow = null;
            _hasSingleRow = false;
            _textRptOrientation = 0;
            _showPreview = false;
            _addToMailbox = false;

            _prtSettings = new System.Drawing.Printing.PrinterSettings();
            _pgSettings = new System.Drawing.Printing.PageSettings();

            _allLabelTypes = "Mailing|Price Tags|Return Address|Shipping (10)|Shipping (6)";
            _defLabelTemplate = "";
            _selectedTxt = 0;
            _isClearingText = false;
            _finalLabelTemplate = "";
            _labelNoCopies = 0;
            _labelType = "Mailing";
            _firstLabelIndex = 1;
            _labelFont = null;
            _labelForeColor = System.Drawing.Color.Black.ToArgb();

            _labelUnique = false;
            _labelCurRecord = false;

            _datFldList = new System.Collections.ArrayList();
            _numFldList = new System.Collections.ArrayList();
            _intFldList = new System.Collections.ArrayList();
            _cboCalFldList = new System.Collections.ArrayList();

            _chtSettingsKey = "";
            _chtOptions = "";

            _userDefinedTag = "User-Defined";
            _calendarSettings = "";

            _titleFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
            _gridFont = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Regular);
            _footerText = "";
            _footerChoices = "|Page Number|Short Date (" + System.DateTime.Today.ToShortDateString() +
                             ")|Short Date/Time (" + System.DateTime.Today.ToShortDateString() +
                             " " + System.DateTime.Today.ToShortTimeString() +
                             ")|Long Date (" + System.DateTime.Today.ToLongDateString() + ")|Long Date/Time (" +
                             System.DateTime.Today.ToLongDateString() + " " + System.DateTime.Today.ToShortTimeString() +
                             ")|" + _userDefinedTag;

            _viewSettingsKey = "";
            _scriptSettingsKey = "";
            _scriptDelim = "###@@@###";
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        internal virtual ToolStripMenuItem miTxtRptCurRecordP
        {
            get
            {
                return _miTxtRptCurRecordP;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = miTxtRptCurRecordP_Click;
                ToolStripMenuItem value_Click1 = _miTxtRptCurRecordP;
                if (value_Click1 != null)
                    value_Click1.Click -= value_Click;
                _miTxtRptCurRecordP = value;
                value_Click1 = _miTxtRptCurRecordP;
                if (value_Click1 != null)
                    value_Click1.Click += value_Click;
            }
        }

        internal virtual ToolStripMenuItem miTxtRptCurRecordL
        {
            get
            {
                return _miTxtRptCurRecordL;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = miTxtRptCurRecordL_Click;
                ToolStripMenuItem value_Click1 = _miTxtRptCurRecordL;
                if (value_Click1 != null)
                    value_Click1.Click -= value_Click;
                _miTxtRptCurRecordL = value;
                value_Click1 = _miTxtRptCurRecordL;
                if (value_Click1 != null)
                    value_Click1.Click += value_Click;
            }
        }

        internal virtual ToolStripMenuItem miTxtRptAllP
        {
            get
            {
                return _miTxtRptAllP;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = miTxtRptAllP_Click;
                ToolStripMenuItem value_Click1 = _miTxtRptAllP;
                if (value_Click1 != null)
                    value_Click1.Click -= value_Click;
                _miTxtRptAllP = value;
                value_Click1 = _miTxtRptAllP;
                if (value_Click1 != null)
                    value_Click1.Click += value_Click;
            }
        }

        internal virtual ToolStripMenuItem miTxtRptAllL
        {
            get
            {
                return _miTxtRptAllL;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = miTxtRptAllL_Click;
                ToolStripMenuItem value_Click1 = _miTxtRptAllL;
                if (value_Click1 != null)
                    value_Click1.Click -= value_Click;
                _miTxtRptAllL = value;
                value_Click1 = _miTxtRptAllL;
                if (value_Click1 != null)
                    value_Click1.Click += value_Click;
            }
        }

        internal virtual TextBox txtScriptDesc
        {
            get
            {
                return _txtScriptDesc;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtScriptDesc = value;
            }
        }

        internal virtual Label Label14
        {
            get
            {
                return _Label14;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label14 = value;
            }
        }

        internal virtual Label Label23
        {
            get
            {
                return _Label23;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label23 = value;
            }
        }

        internal virtual Label lblScripts
        {
            get
            {
                return _lblScripts;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblScripts = value;
            }
        }

        internal virtual TabPage TabPage7
        {
            get
            {
                return _TabPage7;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TabPage7 = value;
            }
        }

        internal virtual TableLayoutPanel pnlDocs
        {
            get
            {
                return _pnlDocs;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pnlDocs = value;
            }
        }

        internal virtual Label Label25
        {
            get
            {
                return _Label25;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label25 = value;
            }
        }

        internal virtual TableLayoutPanel TableLayoutPanel7
        {
            get
            {
                return _TableLayoutPanel7;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TableLayoutPanel7 = value;
            }
        }

        internal virtual Label Label26
        {
            get
            {
                return _Label26;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label26 = value;
            }
        }

        internal virtual Label Label27
        {
            get
            {
                return _Label27;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label27 = value;
            }
        }

        internal virtual Button btnDocsPreview
        {
            get
            {
                return _btnDocsPreview;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = btnDocsPreviewClick;
                Button value_Click1 = _btnDocsPreview;
                if (value_Click1 != null)
                    value_Click1.Click -= value_Click;
                _btnDocsPreview = value;
                value_Click1 = _btnDocsPreview;
                if (value_Click1 != null)
                    value_Click1.Click += value_Click;
            }
        }

        internal virtual Button btnDocsPrint
        {
            get
            {
                return _btnDocsPrint;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = btnDocsPrint_Click;
                Button value_Click1 = _btnDocsPrint;
                if (value_Click1 != null)
                    value_Click1.Click -= value_Click;
                _btnDocsPrint = value;
                value_Click1 = _btnDocsPrint;
                if (value_Click1 != null)
                    value_Click1.Click += value_Click;
            }
        }

        internal virtual ListBox lstDocs
        {
            get
            {
                return _lstDocs;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lstDocs = value;
            }
        }

        internal virtual Label lblDocs
        {
            get
            {
                return _lblDocs;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblDocs = value;
            }
        }

        internal virtual CheckBox chkDocCurRecord
        {
            get
            {
                return _chkDocCurRecord;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkDocCurRecord = value;
            }
        }

        internal virtual Button btnReportsNone
        {
            get
            {
                return _btnReportsNone;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = btnReportsNone_Click;
                Button value_Click1 = _btnReportsNone;
                if (value_Click1 != null)
                    value_Click1.Click -= value_Click;
                _btnReportsNone = value;
                value_Click1 = _btnReportsNone;
                if (value_Click1 != null)
                    value_Click1.Click += value_Click;
            }
        }

        internal virtual CheckBox chkChtIncludeCount
        {
            get
            {
                return _chkChtIncludeCount;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkChtIncludeCount = value;
            }
        }

        internal virtual CheckBox chkChtExcludeZeroValues
        {
            get
            {
                return _chkChtExcludeZeroValues;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkChtExcludeZeroValues = value;
            }
        }

        internal virtual CheckBox chkChtCalcGrTotal
        {
            get
            {
                return _chkChtCalcGrTotal;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkChtCalcGrTotal = value;
            }
        }

        internal virtual Label Label28
        {
            get
            {
                return _Label28;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label28 = value;
            }
        }

        internal virtual ComboBox cboSortByNums
        {
            get
            {
                return _cboSortByNums;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboSortByNums = value;
            }
        }

        internal virtual Label Label13
        {
            get
            {
                return _Label13;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label13 = value;
            }
        }

        internal virtual CheckBox chkChtOutlineBars
        {
            get
            {
                return _chkChtOutlineBars;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkChtOutlineBars = value;
            }
        }

        internal virtual PictureBox pShipping6
        {
            get
            {
                return _pShipping6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pShipping6 = value;
            }
        }

        internal virtual CheckBox chkDocNoFilter
        {
            get
            {
                return _chkDocNoFilter;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_CheckedChanged = chkDocNoFilter_CheckedChanged;
                CheckBox value_CheckedChanged1 = _chkDocNoFilter;
                if (value_CheckedChanged1 != null)
                    value_CheckedChanged1.CheckedChanged -= value_CheckedChanged;
                _chkDocNoFilter = value;
                value_CheckedChanged1 = _chkDocNoFilter;
                if (value_CheckedChanged1 != null)
                    value_CheckedChanged1.CheckedChanged += value_CheckedChanged;
            }
        }

        internal System.Drawing.Printing.PrinterSettings CurrentPrinterSettings
        {
            get
            {
                if (_prtSettings == null)
                {
                    _prtSettings = new System.Drawing.Printing.PrinterSettings();
                }

                return _prtSettings;
            }
            set
            {
                _prtSettings = value;

                if (_prtSettings == null)
                {
                    _prtSettings = new System.Drawing.Printing.PrinterSettings();
                }
            }
        }

        internal System.Drawing.Printing.PageSettings CurrentPageSettings
        {
            get
            {
                if (_pgSettings == null)
                {
                    _pgSettings = new System.Drawing.Printing.PageSettings();
                }

                return _pgSettings;
            }
            set
            {
                _pgSettings = value;

                if (_pgSettings == null)
                {
                    _pgSettings = new System.Drawing.Printing.PageSettings();
                }
            }
        }

    }
}
