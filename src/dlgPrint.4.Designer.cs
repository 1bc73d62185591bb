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
                return aat;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                aat = value;
            }
        }

        internal virtual Label Label14
        {
            get
            {
                return aau;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                aau = value;
            }
        }

        internal virtual Label Label23
        {
            get
            {
                return aav;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                aav = value;
            }
        }

        internal virtual Label lblScripts
        {
            get
            {
                return aaw;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                aaw = value;
            }
        }

        internal virtual TabPage TabPage7
        {
            get
            {
                return aax;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                aax = value;
            }
        }

        internal virtual TableLayoutPanel pnlDocs
        {
            get
            {
                return aay;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                aay = value;
            }
        }

        internal virtual Label Label25
        {
            get
            {
                return aaz;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                aaz = value;
            }
        }

        internal virtual TableLayoutPanel TableLayoutPanel7
        {
            get
            {
                return aba;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                aba = value;
            }
        }

        internal virtual Label Label26
        {
            get
            {
                return abb;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abb = value;
            }
        }

        internal virtual Label Label27
        {
            get
            {
                return abc;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abc = value;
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
                return abd;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abd = value;
            }
        }

        internal virtual Label lblDocs
        {
            get
            {
                return abe;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abe = value;
            }
        }

        internal virtual CheckBox chkDocCurRecord
        {
            get
            {
                return abf;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abf = value;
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
                return abg;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abg = value;
            }
        }

        internal virtual CheckBox chkChtExcludeZeroValues
        {
            get
            {
                return abh;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abh = value;
            }
        }

        internal virtual CheckBox chkChtCalcGrTotal
        {
            get
            {
                return abi;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abi = value;
            }
        }

        internal virtual Label Label28
        {
            get
            {
                return abj;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abj = value;
            }
        }

        internal virtual ComboBox cboSortByNums
        {
            get
            {
                return abk;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abk = value;
            }
        }

        internal virtual Label Label13
        {
            get
            {
                return abl;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abl = value;
            }
        }

        internal virtual CheckBox chkChtOutlineBars
        {
            get
            {
                return abm;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abm = value;
            }
        }

        internal virtual PictureBox pShipping6
        {
            get
            {
                return abn;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                abn = value;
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
