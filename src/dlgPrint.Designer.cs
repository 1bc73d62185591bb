namespace BaseCode6
{
    using global::Microsoft.VisualBasic.CompilerServices;
    using global::System;
    using global::System.ComponentModel;
    using global::System.Data;
    using global::System.Diagnostics;
    using global::System.Drawing;
    using global::System.Runtime.CompilerServices;
    using global::System.Windows.Forms;

    internal partial class dlgPrint : baseDlg
    {
        private IContainer components;

        // Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lblSngReports")]
        private Label _lblSngReports;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ToolStrip1")]
        private ToolStrip _ToolStrip1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TabControl1")]
        private TabControl _TabControl1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TabPage1")]
        private TabPage _TabPage1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnCancel")]
        private ToolStripButton _btnCancel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TabPage5")]
        private TabPage _TabPage5;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TableLayoutPanel1")]
        private TableLayoutPanel _TableLayoutPanel1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnChtDelete")]
        private Button _btnChtDelete;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboChtValueFld")]
        private ComboBox _cboChtValueFld;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboChtProjects")]
        private ComboBox _cboChtProjects;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboChtDisplayFld")]
        private ComboBox _cboChtDisplayFld;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lblLow")]
        private Label _lblLow;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lblHigh")]
        private Label _lblHigh;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtChtNumDec")]
        private TextBox _txtChtNumDec;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label1")]
        private Label _Label1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lblChartTitle")]
        private Label _lblChartTitle;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtChtTitle")]
        private TextBox _txtChtTitle;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label2")]
        private Label _Label2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnChtSave")]
        private Button _btnChtSave;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label4")]
        private Label _Label4;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboChtCalcType")]
        private ComboBox _cboChtCalcType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("chkChtExcludeEmpty")]
        private CheckBox _chkChtExcludeEmpty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("chkChtPercentTotal")]
        private CheckBox _chkChtPercentTotal;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TabPage6")]
        private TabPage _TabPage6;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("sepCancel")]
        private ToolStripSeparator _sepCancel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnPageSettings")]
        private ToolStripButton _btnPageSettings;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("sepSetup")]
        private ToolStripSeparator _sepSetup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnPrtrSetup")]
        private ToolStripButton _btnPrtrSetup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TableLayoutPanel2")]
        private TableLayoutPanel _TableLayoutPanel2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label8")]
        private Label _Label8;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label9")]
        private Label _Label9;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboLblFields")]
        private ComboBox _cboLblFields;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnLblClearLines")]
        private Button _btnLblClearLines;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label10")]
        private Label _Label10;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnLblDefTemplate")]
        private Button _btnLblDefTemplate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("grpLblPreview")]
        private GroupBox _grpLblPreview;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lblPreview")]
        private Label _lblPreview;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboLblType")]
        private ComboBox _cboLblType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtLbl0")]
        private TextBox _txtLbl0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label11")]
        private Label _Label11;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtLbl1")]
        private TextBox _txtLbl1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtLbl2")]
        private TextBox _txtLbl2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtLbl3")]
        private TextBox _txtLbl3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtLbl4")]
        private TextBox _txtLbl4;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("picLblDisplay")]
        private PictureBox _picLblDisplay;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label12")]
        private Label _Label12;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtLblSample")]
        private TextBox _txtLblSample;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnLblFont")]
        private Button _btnLblFont;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtLblNum")]
        private TextBox _txtLblNum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lblCopies")]
        private Label _lblCopies;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("chkCurLbl")]
        private CheckBox _chkCurLbl;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("chkLblUnique")]
        private CheckBox _chkLblUnique;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboLblNo")]
        private ComboBox _cboLblNo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("pPriceTags")]
        private PictureBox _pPriceTags;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("pShipping")]
        private PictureBox _pShipping;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("pAddress")]
        private PictureBox _pAddress;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("pReturn")]
        private PictureBox _pReturn;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lstCurrentRecord")]
        private CheckedListBox _lstCurrentRecord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TabPage2")]
        private TabPage _TabPage2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("tblPanelCalendar")]
        private TableLayoutPanel _tblPanelCalendar;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtCalF2")]
        private TextBox _txtCalF2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboCalF3")]
        private ComboBox _cboCalF3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtCalSample")]
        private TextBox _txtCalSample;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label15")]
        private Label _Label15;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboCalTextFlds")]
        private ComboBox _cboCalTextFlds;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnCalGridFont")]
        private Button _btnCalGridFont;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtCalTitle3")]
        private TextBox _txtCalTitle3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboCalDateFlds")]
        private ComboBox _cboCalDateFlds;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtCalF1")]
        private TextBox _txtCalF1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label16")]
        private Label _Label16;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label17")]
        private Label _Label17;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label18")]
        private Label _Label18;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("rBtnL")]
        private RadioButton _rBtnL;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtCalTitle1")]
        private TextBox _txtCalTitle1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("rBtnP")]
        private RadioButton _rBtnP;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtCalTitle2")]
        private TextBox _txtCalTitle2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnCalTitleFont")]
        private Button _btnCalTitleFont;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboCalF1")]
        private ComboBox _cboCalF1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboCalF2")]
        private ComboBox _cboCalF2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtCalF3")]
        private TextBox _txtCalF3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("sepRpt")]
        private ToolStripSeparator _sepRpt;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lblFullReports")]
        private Label _lblFullReports;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnSimpleRpt")]
        private ToolStripDropDownButton _btnSimpleRpt;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miTxtRptCurRecord")]
        private ToolStripMenuItem _miTxtRptCurRecord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miTxtRptAll")]
        private ToolStripMenuItem _miTxtRptAll;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TableLayoutPanel4")]
        private TableLayoutPanel _TableLayoutPanel4;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label3")]
        private Label _Label3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnRptMailbox")]
        private Button _btnRptMailbox;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnRptPreview")]
        private Button _btnRptPreview;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnRptPrint")]
        private Button _btnRptPrint;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnLblPrint")]
        private Button _btnLblPrint;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnLblPreview")]
        private Button _btnLblPreview;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnCalPreview")]
        private Button _btnCalPreview;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnCalPrint")]
        private Button _btnCalPrint;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnChtView")]
        private Button _btnChtView;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("chkChtSortByDisplayFld")]
        private CheckBox _chkChtSortByDisplayFld;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboChtType")]
        private ComboBox _cboChtType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label7")]
        private Label _Label7;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label19")]
        private Label _Label19;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label20")]
        private Label _Label20;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TabPage3")]
        private TabPage _TabPage3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TableLayoutPanel5")]
        private TableLayoutPanel _TableLayoutPanel5;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnViewDel")]
        private Button _btnViewDel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboViewList")]
        private ComboBox _cboViewList;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label24")]
        private Label _Label24;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnViewDisplay")]
        private Button _btnViewDisplay;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnViewSave")]
        private Button _btnViewSave;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtViewQry")]
        private TextBox _txtViewQry;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnViewEdit")]
        private Button _btnViewEdit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label5")]
        private Label _Label5;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label21")]
        private Label _Label21;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtViewCalc")]
        private TextBox _txtViewCalc;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtViewGrp")]
        private TextBox _txtViewGrp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lstReports")]
        private CheckedListBox _lstReports;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TableLayoutPanel3")]
        private TableLayoutPanel _TableLayoutPanel3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboChtColors")]
        private ComboBox _cboChtColors;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label22")]
        private Label _Label22;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TabPage4")]
        private TabPage _TabPage4;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("tblPanelScripts")]
        private TableLayoutPanel _tblPanelScripts;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnScriptDelete")]
        private Button _btnScriptDelete;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label6")]
        private Label _Label6;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnRunScript")]
        private Button _btnRunScript;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnSaveScript")]
        private Button _btnSaveScript;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboScripts")]
        private ComboBox _cboScripts;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtScripts")]
        private TextBox _txtScripts;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnEditScript")]
        private Button _btnEditScript;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miTxtRptCurRecordP")]
        private ToolStripMenuItem _miTxtRptCurRecordP;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miTxtRptCurRecordL")]
        private ToolStripMenuItem _miTxtRptCurRecordL;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miTxtRptAllP")]
        private ToolStripMenuItem _miTxtRptAllP;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miTxtRptAllL")]
        private ToolStripMenuItem _miTxtRptAllL;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtScriptDesc")]
        private TextBox _txtScriptDesc;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label14")]
        private Label _Label14;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label23")]
        private Label _Label23;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lblScripts")]
        private Label _lblScripts;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TabPage7")]
        private TabPage _TabPage7;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("pnlDocs")]
        private TableLayoutPanel _pnlDocs;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label25")]
        private Label _Label25;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TableLayoutPanel7")]
        private TableLayoutPanel _TableLayoutPanel7;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label26")]
        private Label _Label26;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label27")]
        private Label _Label27;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnDocsPreview")]
        private Button _btnDocsPreview;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnDocsPrint")]
        private Button _btnDocsPrint;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lstDocs")]
        private ListBox _lstDocs;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lblDocs")]
        private Label _lblDocs;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("chkDocCurRecord")]
        private CheckBox _chkDocCurRecord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnReportsNone")]
        private Button _btnReportsNone;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("chkChtIncludeCount")]
        private CheckBox _chkChtIncludeCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("chkChtExcludeZeroValues")]
        private CheckBox _chkChtExcludeZeroValues;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("chkChtCalcGrTotal")]
        private CheckBox _chkChtCalcGrTotal;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label28")]
        private Label _Label28;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboSortByNums")]
        private ComboBox _cboSortByNums;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label13")]
        private Label _Label13;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("chkChtOutlineBars")]
        private CheckBox _chkChtOutlineBars;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("pShipping6")]
        private PictureBox _pShipping6;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("chkDocNoFilter")]
        private CheckBox _chkDocNoFilter;

        private int _selectedOption;
        private string _keyFld;
        private string _tableName;
        private string[] _flds;
        private string[] _typs;
        private string[] _fmts;
        private string _sysFlds;
        private DataRow _curRow;
        private bool _hasSingleRow;
        private int _textRptOrientation;
        private bool _showPreview;
        private bool _addToMailbox;
        private global::System.Drawing.Printing.PrinterSettings _prtSettings;
        private global::System.Drawing.Printing.PageSettings _pgSettings;
        private string _allLabelTypes;
        private string _defLabelTemplate;
        private int _selectedTxt;
        private bool _isClearingText;
        private string _finalLabelTemplate;
        private int _labelNoCopies;
        private string _labelType;
        private int _firstLabelIndex;
        private global::System.Drawing.Font _labelFont;
        private int _labelForeColor;
        private bool _labelUnique;
        private bool _labelCurRecord;
        private global::System.Collections.ArrayList _datFldList;
        private global::System.Collections.ArrayList _numFldList;
        private global::System.Collections.ArrayList _intFldList;
        private global::System.Collections.ArrayList _cboCalFldList;
        private string _chtSettingsKey;
        private string _chtOptions;
        private string _userDefinedTag;
        private string _calendarSettings;
        private global::System.Drawing.Font _titleFont;
        private global::System.Drawing.Font _gridFont;
        private string _footerText;
        private string _footerChoices;
        private string _viewSettingsKey;
        private string _scriptSettingsKey;
        private string _scriptDelim;
        [AccessedThroughProperty("lblSngReports")]
        private Label m_lblSngReports;
        [AccessedThroughProperty("ToolStrip1")]
        private ToolStrip m_ToolStrip1;
        [AccessedThroughProperty("TabControl1")]
        private TabControl m_TabControl1;
        [AccessedThroughProperty("TabPage1")]
        private TabPage m_TabPage1;
        [AccessedThroughProperty("TabPage5")]
        private TabPage m_TabPage5;
        [AccessedThroughProperty("TableLayoutPanel1")]
        private TableLayoutPanel m_TableLayoutPanel1;
        [AccessedThroughProperty("cboChtDisplayFld")]
        private ComboBox m_cboChtDisplayFld;
        [AccessedThroughProperty("lblLow")]
        private Label m_lblLow;
        [AccessedThroughProperty("lblHigh")]
        private Label m_lblHigh;
        [AccessedThroughProperty("txtChtNumDec")]
        private TextBox m_txtChtNumDec;
        [AccessedThroughProperty("Label1")]
        private Label m_Label1;
        [AccessedThroughProperty("lblChartTitle")]
        private Label m_lblChartTitle;
        [AccessedThroughProperty("txtChtTitle")]
        private TextBox m_txtChtTitle;
        [AccessedThroughProperty("Label2")]
        private Label m_Label2;
        [AccessedThroughProperty("Label4")]
        private Label m_Label4;
        [AccessedThroughProperty("cboChtCalcType")]
        private ComboBox m_cboChtCalcType;
        [AccessedThroughProperty("chkChtExcludeEmpty")]
        private CheckBox m_chkChtExcludeEmpty;
        [AccessedThroughProperty("chkChtPercentTotal")]
        private CheckBox m_chkChtPercentTotal;
        [AccessedThroughProperty("TabPage6")]
        private TabPage m_TabPage6;
        [AccessedThroughProperty("sepCancel")]
        private ToolStripSeparator m_sepCancel;
        [AccessedThroughProperty("sepSetup")]
        private ToolStripSeparator m_sepSetup;
        [AccessedThroughProperty("TableLayoutPanel2")]
        private TableLayoutPanel m_TableLayoutPanel2;
        [AccessedThroughProperty("Label8")]
        private Label m_Label8;
        [AccessedThroughProperty("Label9")]
        private Label m_Label9;
        [AccessedThroughProperty("Label10")]
        private Label m_Label10;
        [AccessedThroughProperty("grpLblPreview")]
        private GroupBox m_grpLblPreview;
        [AccessedThroughProperty("lblPreview")]
        private Label m_lblPreview;
        [AccessedThroughProperty("Label11")]
        private Label m_Label11;
        [AccessedThroughProperty("picLblDisplay")]
        private PictureBox m_picLblDisplay;
        [AccessedThroughProperty("Label12")]
        private Label m_Label12;
        [AccessedThroughProperty("txtLblSample")]
        private TextBox m_txtLblSample;
        [AccessedThroughProperty("txtLblNum")]
        private TextBox m_txtLblNum;
        [AccessedThroughProperty("lblCopies")]
        private Label m_lblCopies;
        [AccessedThroughProperty("chkCurLbl")]
        private CheckBox m_chkCurLbl;
        [AccessedThroughProperty("chkLblUnique")]
        private CheckBox m_chkLblUnique;
        [AccessedThroughProperty("cboLblNo")]
        private ComboBox m_cboLblNo;
        [AccessedThroughProperty("pPriceTags")]
        private PictureBox m_pPriceTags;
        [AccessedThroughProperty("pShipping")]
        private PictureBox m_pShipping;
        [AccessedThroughProperty("pAddress")]
        private PictureBox m_pAddress;
        [AccessedThroughProperty("pReturn")]
        private PictureBox m_pReturn;
        [AccessedThroughProperty("lstCurrentRecord")]
        private CheckedListBox m_lstCurrentRecord;
        [AccessedThroughProperty("TabPage2")]
        private TabPage m_TabPage2;
        [AccessedThroughProperty("tblPanelCalendar")]
        private TableLayoutPanel m_tblPanelCalendar;
        [AccessedThroughProperty("txtCalF2")]
        private TextBox m_txtCalF2;
        [AccessedThroughProperty("txtCalSample")]
        private TextBox m_txtCalSample;
        [AccessedThroughProperty("Label15")]
        private Label m_Label15;
        [AccessedThroughProperty("cboCalTextFlds")]
        private ComboBox m_cboCalTextFlds;
        [AccessedThroughProperty("txtCalTitle3")]
        private TextBox m_txtCalTitle3;
        [AccessedThroughProperty("cboCalDateFlds")]
        private ComboBox m_cboCalDateFlds;
        [AccessedThroughProperty("txtCalF1")]
        private TextBox m_txtCalF1;
        [AccessedThroughProperty("Label16")]
        private Label m_Label16;
        [AccessedThroughProperty("Label17")]
        private Label m_Label17;
        [AccessedThroughProperty("Label18")]
        private Label m_Label18;
        [AccessedThroughProperty("rBtnL")]
        private RadioButton m_rBtnL;
        [AccessedThroughProperty("txtCalTitle1")]
        private TextBox m_txtCalTitle1;
        [AccessedThroughProperty("rBtnP")]
        private RadioButton m_rBtnP;
        [AccessedThroughProperty("txtCalTitle2")]
        private TextBox m_txtCalTitle2;
        [AccessedThroughProperty("txtCalF3")]
        private TextBox m_txtCalF3;
        [AccessedThroughProperty("sepRpt")]
        private ToolStripSeparator m_sepRpt;
        [AccessedThroughProperty("lblFullReports")]
        private Label m_lblFullReports;
        [AccessedThroughProperty("btnSimpleRpt")]
        private ToolStripDropDownButton m_btnSimpleRpt;
        [AccessedThroughProperty("miTxtRptCurRecord")]
        private ToolStripMenuItem m_miTxtRptCurRecord;
        [AccessedThroughProperty("miTxtRptAll")]
        private ToolStripMenuItem m_miTxtRptAll;
        [AccessedThroughProperty("TableLayoutPanel4")]
        private TableLayoutPanel m_TableLayoutPanel4;
        [AccessedThroughProperty("Label3")]
        private Label m_Label3;
        [AccessedThroughProperty("chkChtSortByDisplayFld")]
        private CheckBox m_chkChtSortByDisplayFld;
        [AccessedThroughProperty("cboChtType")]
        private ComboBox m_cboChtType;
        [AccessedThroughProperty("Label7")]
        private Label m_Label7;
        [AccessedThroughProperty("Label19")]
        private Label m_Label19;
        [AccessedThroughProperty("Label20")]
        private Label m_Label20;
        [AccessedThroughProperty("TabPage3")]
        private TabPage m_TabPage3;
        [AccessedThroughProperty("TableLayoutPanel5")]
        private TableLayoutPanel m_TableLayoutPanel5;
        [AccessedThroughProperty("Label24")]
        private Label m_Label24;
        [AccessedThroughProperty("txtViewQry")]
        private TextBox m_txtViewQry;
        [AccessedThroughProperty("Label5")]
        private Label m_Label5;
        [AccessedThroughProperty("Label21")]
        private Label m_Label21;
        [AccessedThroughProperty("txtViewCalc")]
        private TextBox m_txtViewCalc;
        [AccessedThroughProperty("txtViewGrp")]
        private TextBox m_txtViewGrp;
        [AccessedThroughProperty("lstReports")]
        private CheckedListBox m_lstReports;
        [AccessedThroughProperty("TableLayoutPanel3")]
        private TableLayoutPanel m_TableLayoutPanel3;
        [AccessedThroughProperty("cboChtColors")]
        private ComboBox m_cboChtColors;
        [AccessedThroughProperty("Label22")]
        private Label m_Label22;
        [AccessedThroughProperty("TabPage4")]
        private TabPage m_TabPage4;
        [AccessedThroughProperty("tblPanelScripts")]
        private TableLayoutPanel m_tblPanelScripts;
        [AccessedThroughProperty("Label6")]
        private Label m_Label6;
        [AccessedThroughProperty("txtScripts")]
        private TextBox m_txtScripts;
        [AccessedThroughProperty("txtScriptDesc")]
        private TextBox m_txtScriptDesc;
        [AccessedThroughProperty("Label14")]
        private Label m_Label14;
        [AccessedThroughProperty("Label23")]
        private Label m_Label23;
        [AccessedThroughProperty("lblScripts")]
        private Label m_lblScripts;
        [AccessedThroughProperty("TabPage7")]
        private TabPage m_TabPage7;
        [AccessedThroughProperty("pnlDocs")]
        private TableLayoutPanel m_pnlDocs;
        [AccessedThroughProperty("Label25")]
        private Label m_Label25;
        [AccessedThroughProperty("TableLayoutPanel7")]
        private TableLayoutPanel m_TableLayoutPanel7;
        [AccessedThroughProperty("Label26")]
        private Label m_Label26;
        [AccessedThroughProperty("Label27")]
        private Label m_Label27;
        [AccessedThroughProperty("lstDocs")]
        private ListBox m_lstDocs;
        [AccessedThroughProperty("lblDocs")]
        private Label m_lblDocs;
        [AccessedThroughProperty("chkDocCurRecord")]
        private CheckBox m_chkDocCurRecord;
        [AccessedThroughProperty("chkChtIncludeCount")]
        private CheckBox m_chkChtIncludeCount;
        [AccessedThroughProperty("chkChtExcludeZeroValues")]
        private CheckBox m_chkChtExcludeZeroValues;
        [AccessedThroughProperty("chkChtCalcGrTotal")]
        private CheckBox m_chkChtCalcGrTotal;
        [AccessedThroughProperty("Label28")]
        private Label m_Label28;
        [AccessedThroughProperty("cboSortByNums")]
        private ComboBox m_cboSortByNums;
        [AccessedThroughProperty("Label13")]
        private Label m_Label13;
        [AccessedThroughProperty("chkChtOutlineBars")]
        private CheckBox m_chkChtOutlineBars;
        [AccessedThroughProperty("pShipping6")]
        private PictureBox m_pShipping6;
    }
}
