using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace BaseCode6
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    internal partial class dlgPrint : baseDlg
    {

        internal virtual Label lblSngReports
        {
            get
            {
                return _lblSngReports;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblSngReports = value;
            }
        }

        internal virtual ToolStrip ToolStrip1
        {
            get
            {
                return _ToolStrip1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStrip1 = value;
            }
        }

        internal virtual TabControl TabControl1
        {
            get
            {
                return _TabControl1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TabControl1 = value;
            }
        }

        internal virtual TabPage TabPage1
        {
            get
            {
                return _TabPage1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TabPage1 = value;
            }
        }

        internal virtual ToolStripButton btnCancel
        {
            get
            {
                return _btnCancel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(btnCancel_Click);
                var _btnCancel_Click = _btnCancel;
                if (_btnCancel_Click != null)
                {
                    _btnCancel_Click.Click -= EventHandler;
                }

                _btnCancel = value;
                _btnCancel_Click = _btnCancel;
                if (_btnCancel_Click != null)
                {
                    _btnCancel_Click.Click += EventHandler;
                }
            }
        }

        internal virtual TabPage TabPage5
        {
            get
            {
                return _TabPage5;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TabPage5 = value;
            }
        }

        internal virtual TableLayoutPanel TableLayoutPanel1
        {
            get
            {
                return _TableLayoutPanel1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TableLayoutPanel1 = value;
            }
        }

        internal virtual Button btnChtDelete
        {
            get
            {
                return _btnChtDelete;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(btnChtDelete_Click);
                var _btnChtDelete_Click = _btnChtDelete;
                if (_btnChtDelete_Click != null)
                {
                    _btnChtDelete_Click.Click -= EventHandler;
                }

                _btnChtDelete = value;
                _btnChtDelete_Click = _btnChtDelete;
                if (_btnChtDelete_Click != null)
                {
                    _btnChtDelete_Click.Click += EventHandler;
                }
            }
        }

        internal virtual ComboBox cboChtValueFld
        {
            get
            {
                return _cboChtValueFld;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(cboChtValueFld_DropDownClosed);
                var _cboChtValueFld_DropDownClosed = _cboChtValueFld;
                if (_cboChtValueFld_DropDownClosed != null)
                {
                    _cboChtValueFld_DropDownClosed.DropDownClosed -= EventHandler;
                }

                _cboChtValueFld = value;
                _cboChtValueFld_DropDownClosed = _cboChtValueFld;
                if (_cboChtValueFld_DropDownClosed != null)
                {
                    _cboChtValueFld_DropDownClosed.DropDownClosed += EventHandler;
                }
            }
        }

        internal virtual ComboBox cboChtProjects
        {
            get
            {
                return _cboChtProjects;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(cboChtProjects_DropDownClosed);
                var _cboChtProjects_DropDownClosed = _cboChtProjects;
                if (_cboChtProjects_DropDownClosed != null)
                {
                    _cboChtProjects_DropDownClosed.DropDownClosed -= EventHandler;
                }

                _cboChtProjects = value;
                _cboChtProjects_DropDownClosed = _cboChtProjects;
                if (_cboChtProjects_DropDownClosed != null)
                {
                    _cboChtProjects_DropDownClosed.DropDownClosed += EventHandler;
                }
            }
        }

        internal virtual ComboBox cboChtDisplayFld
        {
            get
            {
                return _cboChtDisplayFld;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboChtDisplayFld = value;
            }
        }

        internal virtual Label lblLow
        {
            get
            {
                return _lblLow;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLow = value;
            }
        }

        internal virtual Label lblHigh
        {
            get
            {
                return _lblHigh;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblHigh = value;
            }
        }

        internal virtual TextBox txtChtNumDec
        {
            get
            {
                return _txtChtNumDec;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtChtNumDec = value;
            }
        }

        internal virtual Label Label1
        {
            get
            {
                return _Label1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        internal virtual Label lblChartTitle
        {
            get
            {
                return _lblChartTitle;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblChartTitle = value;
            }
        }

        internal virtual TextBox txtChtTitle
        {
            get
            {
                return _txtChtTitle;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtChtTitle = value;
            }
        }

        internal virtual Label Label2
        {
            get
            {
                return _Label2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label2 = value;
            }
        }

        internal virtual Button btnChtSave
        {
            get
            {
                return _btnChtSave;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(btnChtSave_Click);
                var _btnChtSave_Click = _btnChtSave;
                if (_btnChtSave_Click != null)
                {
                    _btnChtSave_Click.Click -= EventHandler;
                }

                _btnChtSave = value;
                _btnChtSave_Click = _btnChtSave;
                if (_btnChtSave_Click != null)
                {
                    _btnChtSave_Click.Click += EventHandler;
                }
            }
        }

        internal virtual Label Label4
        {
            get
            {
                return _Label4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label4 = value;
            }
        }

        internal virtual ComboBox cboChtCalcType
        {
            get
            {
                return _cboChtCalcType;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboChtCalcType = value;
            }
        }

        internal virtual CheckBox chkChtExcludeEmpty
        {
            get
            {
                return _chkChtExcludeEmpty;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkChtExcludeEmpty = value;
            }
        }

        internal virtual CheckBox chkChtPercentTotal
        {
            get
            {
                return _chkChtPercentTotal;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkChtPercentTotal = value;
            }
        }

        internal virtual TabPage TabPage6
        {
            get
            {
                return _TabPage6;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TabPage6 = value;
            }
        }

        internal virtual ToolStripSeparator sepCancel
        {
            get
            {
                return _sepCancel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepCancel = value;
            }
        }

        internal virtual ToolStripButton btnPageSettings
        {
            get
            {
                return _btnPageSettings;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(btnPageSettings_Click);
                var _btnPageSettings_Click = _btnPageSettings;
                if (_btnPageSettings_Click != null)
                {
                    _btnPageSettings_Click.Click -= EventHandler;
                }

                _btnPageSettings = value;
                _btnPageSettings_Click = _btnPageSettings;
                if (_btnPageSettings_Click != null)
                {
                    _btnPageSettings_Click.Click += EventHandler;
                }
            }
        }

        internal virtual ToolStripSeparator sepSetup
        {
            get
            {
                return _sepSetup;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepSetup = value;
            }
        }

        internal virtual ToolStripButton btnPrtrSetup
        {
            get
            {
                return _btnPrtrSetup;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(btnPrtrSetup_Click);
                var _btnPrtrSetup_Click = _btnPrtrSetup;
                if (_btnPrtrSetup_Click != null)
                {
                    _btnPrtrSetup_Click.Click -= EventHandler;
                }

                _btnPrtrSetup = value;
                _btnPrtrSetup_Click = _btnPrtrSetup;
                if (_btnPrtrSetup_Click != null)
                {
                    _btnPrtrSetup_Click.Click += EventHandler;
                }
            }
        }

        internal virtual TableLayoutPanel TableLayoutPanel2
        {
            get
            {
                return _TableLayoutPanel2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TableLayoutPanel2 = value;
            }
        }

        internal virtual Label Label8
        {
            get
            {
                return _Label8;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label8 = value;
            }
        }

        internal virtual Label Label9
        {
            get
            {
                return _Label9;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label9 = value;
            }
        }

        internal virtual ComboBox cboLblFields
        {
            get
            {
                return _cboLblFields;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(cboCalFields_SelectedIndexChanged);
                var _cboLblFields_SelectedIndexChanged = _cboLblFields;
                if (_cboLblFields_SelectedIndexChanged != null)
                {
                    _cboLblFields_SelectedIndexChanged.SelectedIndexChanged -= EventHandler;
                }

                _cboLblFields = value;
                _cboLblFields_SelectedIndexChanged = _cboLblFields;
                if (_cboLblFields_SelectedIndexChanged != null)
                {
                    _cboLblFields_SelectedIndexChanged.SelectedIndexChanged += EventHandler;
                }
            }
        }

        internal virtual Button btnLblClearLines
        {
            get
            {
                return _btnLblClearLines;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(btnlblClearLines_Click);
                var _btnLblClearLines_Click = _btnLblClearLines;
                if (_btnLblClearLines_Click != null)
                {
                    _btnLblClearLines_Click.Click -= EventHandler;
                }

                _btnLblClearLines = value;
                _btnLblClearLines_Click = _btnLblClearLines;
                if (_btnLblClearLines_Click != null)
                {
                    _btnLblClearLines_Click.Click += EventHandler;
                }
            }
        }

        internal virtual Label Label10
        {
            get
            {
                return _Label10;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label10 = value;
            }
        }

        internal virtual Button btnLblDefTemplate
        {
            get
            {
                return _btnLblDefTemplate;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(btnlblDefTemplate_Click);
                var _btnLblDefTemplate_Click = _btnLblDefTemplate;
                if (_btnLblDefTemplate_Click != null)
                {
                    _btnLblDefTemplate_Click.Click -= EventHandler;
                }

                _btnLblDefTemplate = value;
                _btnLblDefTemplate_Click = _btnLblDefTemplate;
                if (_btnLblDefTemplate_Click != null)
                {
                    _btnLblDefTemplate_Click.Click += EventHandler;
                }
            }
        }

        internal virtual GroupBox grpLblPreview
        {
            get
            {
                return _grpLblPreview;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _grpLblPreview = value;
            }
        }

        internal virtual Label lblPreview
        {
            get
            {
                return _lblPreview;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPreview = value;
            }
        }

        internal virtual ComboBox cboLblType
        {
            get
            {
                return _cboLblType;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(cbolblType_SelectedIndexChanged);
                var _cboLblType_SelectedIndexChanged = _cboLblType;
                if (_cboLblType_SelectedIndexChanged != null)
                {
                    _cboLblType_SelectedIndexChanged.SelectedIndexChanged -= EventHandler;
                }

                _cboLblType = value;
                _cboLblType_SelectedIndexChanged = _cboLblType;
                if (_cboLblType_SelectedIndexChanged != null)
                {
                    _cboLblType_SelectedIndexChanged.SelectedIndexChanged += EventHandler;
                }
            }
        }

        internal virtual TextBox txtLbl0
        {
            get
            {
                return _txtLbl0;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(txtLbl0_Enter);
                EventHandler EventHandler1 = new EventHandler(UserChangedText);
                var _txtLbl0_Enter = _txtLbl0;
                if (_txtLbl0_Enter != null)
                {
                    _txtLbl0_Enter.Enter -= EventHandler;
                    _txtLbl0_Enter.TextChanged -= EventHandler1;
                }

                _txtLbl0 = value;
                _txtLbl0_Enter = _txtLbl0;
                if (_txtLbl0_Enter != null)
                {
                    _txtLbl0_Enter.Enter += EventHandler;
                    _txtLbl0_Enter.TextChanged += EventHandler1;
                }
            }
        }

        internal virtual Label Label11
        {
            get
            {
                return _Label11;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label11 = value;
            }
        }

        internal virtual TextBox txtLbl1
        {
            get
            {
                return _txtLbl1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(txtLbl1_Enter);
                EventHandler EventHandler1 = new EventHandler(UserChangedText);
                var _txtLbl1_Enter = _txtLbl1;
                if (_txtLbl1_Enter != null)
                {
                    _txtLbl1_Enter.Enter -= EventHandler;
                    _txtLbl1_Enter.TextChanged -= EventHandler1;
                }

                _txtLbl1 = value;
                _txtLbl1_Enter = _txtLbl1;
                if (_txtLbl1_Enter != null)
                {
                    _txtLbl1_Enter.Enter += EventHandler;
                    _txtLbl1_Enter.TextChanged += EventHandler1;
                }
            }
        }

        internal virtual TextBox txtLbl2
        {
            get
            {
                return _txtLbl2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(txtLbl2_Enter);
                EventHandler EventHandler1 = new EventHandler(UserChangedText);
                var _txtLbl2_Enter = _txtLbl2;
                if (_txtLbl2_Enter != null)
                {
                    _txtLbl2_Enter.Enter -= EventHandler;
                    _txtLbl2_Enter.TextChanged -= EventHandler1;
                }

                _txtLbl2 = value;
                _txtLbl2_Enter = _txtLbl2;
                if (_txtLbl2_Enter != null)
                {
                    _txtLbl2_Enter.Enter += EventHandler;
                    _txtLbl2_Enter.TextChanged += EventHandler1;
                }
            }
        }

        internal virtual TextBox txtLbl3
        {
            get
            {
                return _txtLbl3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(txtLbl3_Enter);
                EventHandler EventHandler1 = new EventHandler(UserChangedText);
                var _txtLbl3_Enter = _txtLbl3;
                if (_txtLbl3_Enter != null)
                {
                    _txtLbl3_Enter.Enter -= EventHandler;
                    _txtLbl3_Enter.TextChanged -= EventHandler1;
                }

                _txtLbl3 = value;
                _txtLbl3_Enter = _txtLbl3;
                if (_txtLbl3_Enter != null)
                {
                    _txtLbl3_Enter.Enter += EventHandler;
                    _txtLbl3_Enter.TextChanged += EventHandler1;
                }
            }
        }

        internal virtual TextBox txtLbl4
        {
            get
            {
                return _txtLbl4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(txtLbl4_Enter);
                EventHandler EventHandler1 = new EventHandler(UserChangedText);
                var _txtLbl4_Enter = _txtLbl4;
                if (_txtLbl4_Enter != null)
                {
                    _txtLbl4_Enter.Enter -= EventHandler;
                    _txtLbl4_Enter.TextChanged -= EventHandler1;
                }

                _txtLbl4 = value;
                _txtLbl4_Enter = _txtLbl4;
                if (_txtLbl4_Enter != null)
                {
                    _txtLbl4_Enter.Enter += EventHandler;
                    _txtLbl4_Enter.TextChanged += EventHandler1;
                }
            }
        }

        internal virtual PictureBox picLblDisplay
        {
            get
            {
                return _picLblDisplay;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _picLblDisplay = value;
            }
        }

        internal virtual Label Label12
        {
            get
            {
                return _Label12;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label12 = value;
            }
        }

        internal virtual TextBox txtLblSample
        {
            get
            {
                return _txtLblSample;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtLblSample = value;
            }
        }

        internal virtual Button btnLblFont
        {
            get
            {
                return _btnLblFont;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(btnlblFont_Click);
                var _btnLblFont_Click = _btnLblFont;
                if (_btnLblFont_Click != null)
                {
                    _btnLblFont_Click.Click -= EventHandler;
                }

                _btnLblFont = value;
                _btnLblFont_Click = _btnLblFont;
                if (_btnLblFont_Click != null)
                {
                    _btnLblFont_Click.Click += EventHandler;
                }
            }
        }

        internal virtual TextBox txtLblNum
        {
            get
            {
                return _txtLblNum;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtLblNum = value;
            }
        }

        internal virtual Label lblCopies
        {
            get
            {
                return _lblCopies;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblCopies = value;
            }
        }

        internal virtual CheckBox chkCurLbl
        {
            get
            {
                return _chkCurLbl;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkCurLbl = value;
            }
        }

        internal virtual CheckBox chkLblUnique
        {
            get
            {
                return _chkLblUnique;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkLblUnique = value;
            }
        }

        internal virtual ComboBox cboLblNo
        {
            get
            {
                return _cboLblNo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboLblNo = value;
            }
        }

        internal virtual PictureBox pPriceTags
        {
            get
            {
                return _pPriceTags;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pPriceTags = value;
            }
        }

        internal virtual PictureBox pShipping
        {
            get
            {
                return _pShipping;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pShipping = value;
            }
        }

        internal virtual PictureBox pAddress
        {
            get
            {
                return _pAddress;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pAddress = value;
            }
        }

        internal virtual PictureBox pReturn
        {
            get
            {
                return _pReturn;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pReturn = value;
            }
        }

        internal virtual CheckedListBox lstCurrentRecord
        {
            get
            {
                return _lstCurrentRecord;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lstCurrentRecord = value;
            }
        }

        internal virtual TabPage TabPage2
        {
            get
            {
                return _TabPage2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TabPage2 = value;
            }
        }

        internal virtual TableLayoutPanel tblPanelCalendar
        {
            get
            {
                return _tblPanelCalendar;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tblPanelCalendar = value;
            }
        }

        internal virtual TextBox txtCalF2
        {
            get
            {
                return _txtCalF2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtCalF2 = value;
            }
        }

        internal virtual ComboBox cboCalF3
        {
            get
            {
                return _cboCalF3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = new EventHandler(cboCalF3_SelectedIndexChanged);
                var _cboCalF3_SelectedIndexChanged = _cboCalF3;
                if (_cboCalF3_SelectedIndexChanged != null)
                {
                    _cboCalF3_SelectedIndexChanged.SelectedIndexChanged -= EventHandler;
                }

                _cboCalF3 = value;
                _cboCalF3_SelectedIndexChanged = _cboCalF3;
                if (_cboCalF3_SelectedIndexChanged != null)
                {
                    _cboCalF3_SelectedIndexChanged.SelectedIndexChanged += EventHandler;
                }
            }
        }

        internal virtual TextBox txtCalSample
        {
            get
            {
                return _txtCalSample;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtCalSample = value;
            }
        }

        internal virtual Label Label15
        {
            get
            {
                return _Label15;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label15 = value;
            }
        }
    }
}
