using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace BaseCode6
{
	internal partial class dlgPrint : baseDlg
	{
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgPrint));
			this.lblSngReports = new System.Windows.Forms.Label();
			this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnCancel = new System.Windows.Forms.ToolStripButton();
			this.sepCancel = new System.Windows.Forms.ToolStripSeparator();
			this.btnPageSettings = new System.Windows.Forms.ToolStripButton();
			this.sepSetup = new System.Windows.Forms.ToolStripSeparator();
			this.btnPrtrSetup = new System.Windows.Forms.ToolStripButton();
			this.sepRpt = new System.Windows.Forms.ToolStripSeparator();
			this.btnSimpleRpt = new System.Windows.Forms.ToolStripDropDownButton();
			this.miTxtRptCurRecord = new System.Windows.Forms.ToolStripMenuItem();
			this.miTxtRptCurRecordP = new System.Windows.Forms.ToolStripMenuItem();
			this.miTxtRptCurRecordL = new System.Windows.Forms.ToolStripMenuItem();
			this.miTxtRptAll = new System.Windows.Forms.ToolStripMenuItem();
			this.miTxtRptAllP = new System.Windows.Forms.ToolStripMenuItem();
			this.miTxtRptAllL = new System.Windows.Forms.ToolStripMenuItem();
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.TableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.TableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.btnReportsNone = new System.Windows.Forms.Button();
			this.Label19 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.btnRptMailbox = new System.Windows.Forms.Button();
			this.btnRptPreview = new System.Windows.Forms.Button();
			this.btnRptPrint = new System.Windows.Forms.Button();
			this.lstReports = new System.Windows.Forms.CheckedListBox();
			this.lblFullReports = new System.Windows.Forms.Label();
			this.lstCurrentRecord = new System.Windows.Forms.CheckedListBox();
			this.TabPage7 = new System.Windows.Forms.TabPage();
			this.lblDocs = new System.Windows.Forms.Label();
			this.pnlDocs = new System.Windows.Forms.TableLayoutPanel();
			this.chkDocNoFilter = new System.Windows.Forms.CheckBox();
			this.Label25 = new System.Windows.Forms.Label();
			this.TableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.Label26 = new System.Windows.Forms.Label();
			this.Label27 = new System.Windows.Forms.Label();
			this.btnDocsPreview = new System.Windows.Forms.Button();
			this.btnDocsPrint = new System.Windows.Forms.Button();
			this.lstDocs = new System.Windows.Forms.ListBox();
			this.chkDocCurRecord = new System.Windows.Forms.CheckBox();
			this.TabPage5 = new System.Windows.Forms.TabPage();
			this.pShipping6 = new System.Windows.Forms.PictureBox();
			this.TableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.Label20 = new System.Windows.Forms.Label();
			this.btnLblPrint = new System.Windows.Forms.Button();
			this.btnLblPreview = new System.Windows.Forms.Button();
			this.Label9 = new System.Windows.Forms.Label();
			this.cboLblFields = new System.Windows.Forms.ComboBox();
			this.btnLblClearLines = new System.Windows.Forms.Button();
			this.Label10 = new System.Windows.Forms.Label();
			this.grpLblPreview = new System.Windows.Forms.GroupBox();
			this.lblPreview = new System.Windows.Forms.Label();
			this.Label8 = new System.Windows.Forms.Label();
			this.cboLblType = new System.Windows.Forms.ComboBox();
			this.txtLbl0 = new System.Windows.Forms.TextBox();
			this.Label11 = new System.Windows.Forms.Label();
			this.txtLbl1 = new System.Windows.Forms.TextBox();
			this.txtLbl2 = new System.Windows.Forms.TextBox();
			this.txtLbl3 = new System.Windows.Forms.TextBox();
			this.txtLbl4 = new System.Windows.Forms.TextBox();
			this.picLblDisplay = new System.Windows.Forms.PictureBox();
			this.Label12 = new System.Windows.Forms.Label();
			this.txtLblSample = new System.Windows.Forms.TextBox();
			this.btnLblFont = new System.Windows.Forms.Button();
			this.txtLblNum = new System.Windows.Forms.TextBox();
			this.lblCopies = new System.Windows.Forms.Label();
			this.chkCurLbl = new System.Windows.Forms.CheckBox();
			this.chkLblUnique = new System.Windows.Forms.CheckBox();
			this.cboLblNo = new System.Windows.Forms.ComboBox();
			this.btnLblDefTemplate = new System.Windows.Forms.Button();
			this.pPriceTags = new System.Windows.Forms.PictureBox();
			this.pShipping = new System.Windows.Forms.PictureBox();
			this.pAddress = new System.Windows.Forms.PictureBox();
			this.pReturn = new System.Windows.Forms.PictureBox();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.tblPanelCalendar = new System.Windows.Forms.TableLayoutPanel();
			this.txtCalF2 = new System.Windows.Forms.TextBox();
			this.rBtnL = new System.Windows.Forms.RadioButton();
			this.rBtnP = new System.Windows.Forms.RadioButton();
			this.cboCalF3 = new System.Windows.Forms.ComboBox();
			this.txtCalSample = new System.Windows.Forms.TextBox();
			this.Label15 = new System.Windows.Forms.Label();
			this.cboCalTextFlds = new System.Windows.Forms.ComboBox();
			this.btnCalGridFont = new System.Windows.Forms.Button();
			this.txtCalTitle3 = new System.Windows.Forms.TextBox();
			this.cboCalDateFlds = new System.Windows.Forms.ComboBox();
			this.txtCalF1 = new System.Windows.Forms.TextBox();
			this.Label16 = new System.Windows.Forms.Label();
			this.Label17 = new System.Windows.Forms.Label();
			this.Label18 = new System.Windows.Forms.Label();
			this.txtCalTitle1 = new System.Windows.Forms.TextBox();
			this.txtCalTitle2 = new System.Windows.Forms.TextBox();
			this.btnCalTitleFont = new System.Windows.Forms.Button();
			this.cboCalF1 = new System.Windows.Forms.ComboBox();
			this.cboCalF2 = new System.Windows.Forms.ComboBox();
			this.txtCalF3 = new System.Windows.Forms.TextBox();
			this.btnCalPreview = new System.Windows.Forms.Button();
			this.btnCalPrint = new System.Windows.Forms.Button();
			this.TabPage6 = new System.Windows.Forms.TabPage();
			this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnChtDelete = new System.Windows.Forms.Button();
			this.cboChtValueFld = new System.Windows.Forms.ComboBox();
			this.cboChtProjects = new System.Windows.Forms.ComboBox();
			this.cboChtDisplayFld = new System.Windows.Forms.ComboBox();
			this.lblLow = new System.Windows.Forms.Label();
			this.lblHigh = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.chkChtSortByDisplayFld = new System.Windows.Forms.CheckBox();
			this.chkChtIncludeCount = new System.Windows.Forms.CheckBox();
			this.cboChtColors = new System.Windows.Forms.ComboBox();
			this.Label22 = new System.Windows.Forms.Label();
			this.cboChtType = new System.Windows.Forms.ComboBox();
			this.txtChtNumDec = new System.Windows.Forms.TextBox();
			this.cboChtCalcType = new System.Windows.Forms.ComboBox();
			this.Label7 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label28 = new System.Windows.Forms.Label();
			this.cboSortByNums = new System.Windows.Forms.ComboBox();
			this.chkChtCalcGrTotal = new System.Windows.Forms.CheckBox();
			this.chkChtExcludeZeroValues = new System.Windows.Forms.CheckBox();
			this.chkChtPercentTotal = new System.Windows.Forms.CheckBox();
			this.chkChtExcludeEmpty = new System.Windows.Forms.CheckBox();
			this.txtChtTitle = new System.Windows.Forms.TextBox();
			this.Label13 = new System.Windows.Forms.Label();
			this.lblChartTitle = new System.Windows.Forms.Label();
			this.btnChtView = new System.Windows.Forms.Button();
			this.btnChtSave = new System.Windows.Forms.Button();
			this.chkChtOutlineBars = new System.Windows.Forms.CheckBox();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.TableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.btnViewDel = new System.Windows.Forms.Button();
			this.Label24 = new System.Windows.Forms.Label();
			this.btnViewDisplay = new System.Windows.Forms.Button();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label21 = new System.Windows.Forms.Label();
			this.btnViewSave = new System.Windows.Forms.Button();
			this.cboViewList = new System.Windows.Forms.ComboBox();
			this.txtViewQry = new System.Windows.Forms.TextBox();
			this.txtViewCalc = new System.Windows.Forms.TextBox();
			this.txtViewGrp = new System.Windows.Forms.TextBox();
			this.btnViewEdit = new System.Windows.Forms.Button();
			this.TabPage4 = new System.Windows.Forms.TabPage();
			this.lblScripts = new System.Windows.Forms.Label();
			this.tblPanelScripts = new System.Windows.Forms.TableLayoutPanel();
			this.btnScriptDelete = new System.Windows.Forms.Button();
			this.Label6 = new System.Windows.Forms.Label();
			this.btnRunScript = new System.Windows.Forms.Button();
			this.btnSaveScript = new System.Windows.Forms.Button();
			this.cboScripts = new System.Windows.Forms.ComboBox();
			this.txtScripts = new System.Windows.Forms.TextBox();
			this.btnEditScript = new System.Windows.Forms.Button();
			this.txtScriptDesc = new System.Windows.Forms.TextBox();
			this.Label14 = new System.Windows.Forms.Label();
			this.Label23 = new System.Windows.Forms.Label();
			this.ToolStrip1.SuspendLayout();
			this.TabControl1.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TableLayoutPanel3.SuspendLayout();
			this.TableLayoutPanel4.SuspendLayout();
			this.TabPage7.SuspendLayout();
			this.pnlDocs.SuspendLayout();
			this.TableLayoutPanel7.SuspendLayout();
			this.TabPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pShipping6)).BeginInit();
			this.TableLayoutPanel2.SuspendLayout();
			this.grpLblPreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLblDisplay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pPriceTags)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pShipping)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pReturn)).BeginInit();
			this.TabPage2.SuspendLayout();
			this.tblPanelCalendar.SuspendLayout();
			this.TabPage6.SuspendLayout();
			this.TableLayoutPanel1.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.TableLayoutPanel5.SuspendLayout();
			this.TabPage4.SuspendLayout();
			this.tblPanelScripts.SuspendLayout();
			this.SuspendLayout();
			//
			//lblSngReports
			//
			this.lblSngReports.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblSngReports.AutoSize = true;
			this.lblSngReports.BackColor = System.Drawing.Color.Transparent;
			this.lblSngReports.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSngReports.ForeColor = System.Drawing.Color.Black;
			this.lblSngReports.Location = new System.Drawing.Point(3, 5);
			this.lblSngReports.Name = "lblSngReports";
			this.lblSngReports.Size = new System.Drawing.Size(312, 15);
			this.lblSngReports.TabIndex = 29;
			this.lblSngReports.Text = "Choose One or More SINGLE RECORD Reports to Print";
			//
			//ToolStrip1
			//
			this.ToolStrip1.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ToolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.btnCancel,
				this.sepCancel,
				this.btnPageSettings,
				this.sepSetup,
				this.btnPrtrSetup,
				this.sepRpt,
				this.btnSimpleRpt
			});
			this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new System.Drawing.Size(764, 27);
			this.ToolStrip1.TabIndex = 0;
			this.ToolStrip1.Text = "ToolStrip1";
			//
			//btnCancel
			//
			this.btnCancel.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.Image = (System.Drawing.Image)resources.GetObject("btnCancel.Image");
			this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 24);
			this.btnCancel.Text = "Close";
			//
			//sepCancel
			//
			this.sepCancel.Name = "sepCancel";
			this.sepCancel.Size = new System.Drawing.Size(6, 27);
			//
			//btnPageSettings
			//
			this.btnPageSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPageSettings.Name = "btnPageSettings";
			this.btnPageSettings.Size = new System.Drawing.Size(88, 24);
			this.btnPageSettings.Text = "Page Settings";
			this.btnPageSettings.ToolTipText = "Print Labels";
			//
			//sepSetup
			//
			this.sepSetup.Name = "sepSetup";
			this.sepSetup.Size = new System.Drawing.Size(6, 27);
			//
			//btnPrtrSetup
			//
			this.btnPrtrSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrtrSetup.Name = "btnPrtrSetup";
			this.btnPrtrSetup.Size = new System.Drawing.Size(82, 24);
			this.btnPrtrSetup.Text = "Printer Setup";
			this.btnPrtrSetup.ToolTipText = "Change Printer Settings";
			//
			//sepRpt
			//
			this.sepRpt.Name = "sepRpt";
			this.sepRpt.Size = new System.Drawing.Size(6, 27);
			//
			//btnSimpleRpt
			//
			this.btnSimpleRpt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.miTxtRptCurRecord,
				this.miTxtRptAll
			});
			this.btnSimpleRpt.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSimpleRpt.Name = "btnSimpleRpt";
			this.btnSimpleRpt.Size = new System.Drawing.Size(147, 24);
			this.btnSimpleRpt.Text = "Field: Value Text Report";
			this.btnSimpleRpt.ToolTipText = "Change Printer Settings";
			//
			//miTxtRptCurRecord
			//
			this.miTxtRptCurRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.miTxtRptCurRecord.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.miTxtRptCurRecordP,
				this.miTxtRptCurRecordL
			});
			this.miTxtRptCurRecord.Name = "miTxtRptCurRecord";
			this.miTxtRptCurRecord.Size = new System.Drawing.Size(158, 22);
			this.miTxtRptCurRecord.Text = "Current Record";
			//
			//miTxtRptCurRecordP
			//
			this.miTxtRptCurRecordP.Name = "miTxtRptCurRecordP";
			this.miTxtRptCurRecordP.Size = new System.Drawing.Size(136, 22);
			this.miTxtRptCurRecordP.Text = "Portrait";
			//
			//miTxtRptCurRecordL
			//
			this.miTxtRptCurRecordL.Name = "miTxtRptCurRecordL";
			this.miTxtRptCurRecordL.Size = new System.Drawing.Size(136, 22);
			this.miTxtRptCurRecordL.Text = "Landscape";
			//
			//miTxtRptAll
			//
			this.miTxtRptAll.AccessibleRole = System.Windows.Forms.AccessibleRole.Link;
			this.miTxtRptAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.miTxtRptAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.miTxtRptAllP,
				this.miTxtRptAllL
			});
			this.miTxtRptAll.Name = "miTxtRptAll";
			this.miTxtRptAll.ShowShortcutKeys = false;
			this.miTxtRptAll.Size = new System.Drawing.Size(158, 22);
			this.miTxtRptAll.Text = "All Records";
			//
			//miTxtRptAllP
			//
			this.miTxtRptAllP.Name = "miTxtRptAllP";
			this.miTxtRptAllP.Size = new System.Drawing.Size(136, 22);
			this.miTxtRptAllP.Text = "Portrait";
			//
			//miTxtRptAllL
			//
			this.miTxtRptAllL.Name = "miTxtRptAllL";
			this.miTxtRptAllL.Size = new System.Drawing.Size(136, 22);
			this.miTxtRptAllL.Text = "Landscape";
			//
			//TabControl1
			//
			this.TabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.TabControl1.Controls.Add(this.TabPage1);
			this.TabControl1.Controls.Add(this.TabPage7);
			this.TabControl1.Controls.Add(this.TabPage5);
			this.TabControl1.Controls.Add(this.TabPage2);
			this.TabControl1.Controls.Add(this.TabPage6);
			this.TabControl1.Controls.Add(this.TabPage3);
			this.TabControl1.Controls.Add(this.TabPage4);
			this.TabControl1.Location = new System.Drawing.Point(12, 54);
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.Size = new System.Drawing.Size(740, 449);
			this.TabControl1.TabIndex = 1;
			//
			//TabPage1
			//
			this.TabPage1.Controls.Add(this.TableLayoutPanel3);
			this.TabPage1.Location = new System.Drawing.Point(4, 24);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.TabPage1.Size = new System.Drawing.Size(732, 421);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "Reports";
			this.TabPage1.UseVisualStyleBackColor = true;
			//
			//TableLayoutPanel3
			//
			this.TableLayoutPanel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.TableLayoutPanel3.ColumnCount = 2;
			this.TableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel3.Controls.Add(this.lblSngReports, 0, 0);
			this.TableLayoutPanel3.Controls.Add(this.TableLayoutPanel4, 1, 1);
			this.TableLayoutPanel3.Controls.Add(this.lstReports, 0, 3);
			this.TableLayoutPanel3.Controls.Add(this.lblFullReports, 0, 2);
			this.TableLayoutPanel3.Controls.Add(this.lstCurrentRecord, 0, 1);
			this.TableLayoutPanel3.Location = new System.Drawing.Point(20, 17);
			this.TableLayoutPanel3.Margin = new System.Windows.Forms.Padding(2);
			this.TableLayoutPanel3.Name = "TableLayoutPanel3";
			this.TableLayoutPanel3.RowCount = 5;
			this.TableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25.0f));
			this.TableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25.0f));
			this.TableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel3.Size = new System.Drawing.Size(693, 402);
			this.TableLayoutPanel3.TabIndex = 31;
			//
			//TableLayoutPanel4
			//
			this.TableLayoutPanel4.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.TableLayoutPanel4.AutoSize = true;
			this.TableLayoutPanel4.ColumnCount = 1;
			this.TableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel4.Controls.Add(this.btnReportsNone, 0, 0);
			this.TableLayoutPanel4.Controls.Add(this.Label19, 0, 1);
			this.TableLayoutPanel4.Controls.Add(this.Label3, 0, 2);
			this.TableLayoutPanel4.Controls.Add(this.btnRptMailbox, 0, 5);
			this.TableLayoutPanel4.Controls.Add(this.btnRptPreview, 0, 3);
			this.TableLayoutPanel4.Controls.Add(this.btnRptPrint, 0, 4);
			this.TableLayoutPanel4.Location = new System.Drawing.Point(524, 44);
			this.TableLayoutPanel4.Name = "TableLayoutPanel4";
			this.TableLayoutPanel4.RowCount = 6;
			this.TableLayoutPanel3.SetRowSpan(this.TableLayoutPanel4, 3);
			this.TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel4.Size = new System.Drawing.Size(148, 295);
			this.TableLayoutPanel4.TabIndex = 2;
			//
			//btnReportsNone
			//
			this.btnReportsNone.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnReportsNone.AutoSize = true;
			this.btnReportsNone.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnReportsNone.Image = (System.Drawing.Image)resources.GetObject("btnReportsNone.Image");
			this.btnReportsNone.Location = new System.Drawing.Point(3, 3);
			this.btnReportsNone.Name = "btnReportsNone";
			this.btnReportsNone.Size = new System.Drawing.Size(142, 34);
			this.btnReportsNone.TabIndex = 0;
			this.btnReportsNone.Text = "Clear Selections";
			this.btnReportsNone.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnReportsNone.UseVisualStyleBackColor = true;
			//
			//Label19
			//
			this.Label19.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Label19.BackColor = System.Drawing.Color.Transparent;
			this.Label19.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label19.ForeColor = System.Drawing.Color.Black;
			this.Label19.Location = new System.Drawing.Point(3, 40);
			this.Label19.Name = "Label19";
			this.Label19.Size = new System.Drawing.Size(141, 66);
			this.Label19.TabIndex = 35;
			this.Label19.Text = "NOTE:  Page Orientation is determined by the Report Design.";
			this.Label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//Label3
			//
			this.Label3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Label3.BackColor = System.Drawing.Color.Transparent;
			this.Label3.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label3.ForeColor = System.Drawing.Color.Black;
			this.Label3.Location = new System.Drawing.Point(11, 106);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(126, 69);
			this.Label3.TabIndex = 34;
			this.Label3.Text = "Click a button below to process all selected reports";
			this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btnRptMailbox
			//
			this.btnRptMailbox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnRptMailbox.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRptMailbox.Location = new System.Drawing.Point(3, 258);
			this.btnRptMailbox.Name = "btnRptMailbox";
			this.btnRptMailbox.Size = new System.Drawing.Size(142, 34);
			this.btnRptMailbox.TabIndex = 3;
			this.btnRptMailbox.Text = "  Send to Mailbox";
			this.btnRptMailbox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnRptMailbox.UseVisualStyleBackColor = true;
			//
			//btnRptPreview
			//
			this.btnRptPreview.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnRptPreview.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRptPreview.Location = new System.Drawing.Point(3, 178);
			this.btnRptPreview.Name = "btnRptPreview";
			this.btnRptPreview.Size = new System.Drawing.Size(142, 34);
			this.btnRptPreview.TabIndex = 1;
			this.btnRptPreview.Text = "  Preview Reports";
			this.btnRptPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnRptPreview.UseVisualStyleBackColor = true;
			//
			//btnRptPrint
			//
			this.btnRptPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnRptPrint.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRptPrint.Location = new System.Drawing.Point(3, 218);
			this.btnRptPrint.Name = "btnRptPrint";
			this.btnRptPrint.Size = new System.Drawing.Size(142, 34);
			this.btnRptPrint.TabIndex = 2;
			this.btnRptPrint.Text = "  Print Reports";
			this.btnRptPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnRptPrint.UseVisualStyleBackColor = true;
			//
			//lstReports
			//
			this.lstReports.BackColor = System.Drawing.Color.White;
			this.lstReports.CheckOnClick = true;
			this.lstReports.ForeColor = System.Drawing.Color.Black;
			this.lstReports.FormattingEnabled = true;
			this.lstReports.Location = new System.Drawing.Point(3, 207);
			this.lstReports.Name = "lstReports";
			this.lstReports.Size = new System.Drawing.Size(498, 148);
			this.lstReports.TabIndex = 1;
			//
			//lblFullReports
			//
			this.lblFullReports.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFullReports.AutoSize = true;
			this.lblFullReports.BackColor = System.Drawing.Color.Transparent;
			this.lblFullReports.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFullReports.ForeColor = System.Drawing.Color.Black;
			this.lblFullReports.Location = new System.Drawing.Point(3, 184);
			this.lblFullReports.Name = "lblFullReports";
			this.lblFullReports.Size = new System.Drawing.Size(325, 15);
			this.lblFullReports.TabIndex = 30;
			this.lblFullReports.Text = "Choose One or More MULTIPLE RECORD Reports to Print";
			//
			//lstCurrentRecord
			//
			this.lstCurrentRecord.BackColor = System.Drawing.Color.White;
			this.lstCurrentRecord.CheckOnClick = true;
			this.lstCurrentRecord.ForeColor = System.Drawing.Color.Black;
			this.lstCurrentRecord.FormattingEnabled = true;
			this.lstCurrentRecord.Location = new System.Drawing.Point(3, 28);
			this.lstCurrentRecord.Name = "lstCurrentRecord";
			this.lstCurrentRecord.Size = new System.Drawing.Size(498, 148);
			this.lstCurrentRecord.TabIndex = 2;
			//
			//TabPage7
			//
			this.TabPage7.Controls.Add(this.lblDocs);
			this.TabPage7.Controls.Add(this.pnlDocs);
			this.TabPage7.Location = new System.Drawing.Point(4, 24);
			this.TabPage7.Name = "TabPage7";
			this.TabPage7.Size = new System.Drawing.Size(732, 421);
			this.TabPage7.TabIndex = 9;
			this.TabPage7.Text = "Documents";
			this.TabPage7.UseVisualStyleBackColor = true;
			//
			//lblDocs
			//
			this.lblDocs.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblDocs.BackColor = System.Drawing.Color.Transparent;
			this.lblDocs.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDocs.ForeColor = System.Drawing.Color.Red;
			this.lblDocs.Location = new System.Drawing.Point(65, 45);
			this.lblDocs.Name = "lblDocs";
			this.lblDocs.Size = new System.Drawing.Size(345, 75);
			this.lblDocs.TabIndex = 33;
			this.lblDocs.Text = "There are no Documents for this Table.\r\n\r\nOn the Main Menu, click on 'Features', '" + "Doc Writer' to create a document that wll mail merge with this table.";
			//
			//pnlDocs
			//
			this.pnlDocs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlDocs.ColumnCount = 2;
			this.pnlDocs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlDocs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlDocs.Controls.Add(this.chkDocNoFilter, 0, 3);
			this.pnlDocs.Controls.Add(this.Label25, 0, 0);
			this.pnlDocs.Controls.Add(this.TableLayoutPanel7, 1, 1);
			this.pnlDocs.Controls.Add(this.lstDocs, 0, 1);
			this.pnlDocs.Controls.Add(this.chkDocCurRecord, 0, 2);
			this.pnlDocs.Location = new System.Drawing.Point(20, 22);
			this.pnlDocs.Margin = new System.Windows.Forms.Padding(2);
			this.pnlDocs.Name = "pnlDocs";
			this.pnlDocs.RowCount = 4;
			this.pnlDocs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25.0f));
			this.pnlDocs.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlDocs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35.0f));
			this.pnlDocs.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlDocs.Size = new System.Drawing.Size(693, 389);
			this.pnlDocs.TabIndex = 32;
			//
			//chkDocNoFilter
			//
			this.chkDocNoFilter.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkDocNoFilter.AutoSize = true;
			this.chkDocNoFilter.Location = new System.Drawing.Point(3, 362);
			this.chkDocNoFilter.Name = "chkDocNoFilter";
			this.chkDocNoFilter.Size = new System.Drawing.Size(360, 19);
			this.chkDocNoFilter.TabIndex = 2;
			this.chkDocNoFilter.Text = "No Filter; This Document Uses Data Not Found on This Page";
			this.chkDocNoFilter.UseVisualStyleBackColor = true;
			//
			//Label25
			//
			this.Label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label25.AutoSize = true;
			this.Label25.BackColor = System.Drawing.Color.Transparent;
			this.Label25.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label25.ForeColor = System.Drawing.Color.Black;
			this.Label25.Location = new System.Drawing.Point(3, 5);
			this.Label25.Name = "Label25";
			this.Label25.Size = new System.Drawing.Size(316, 15);
			this.Label25.TabIndex = 29;
			this.Label25.Text = "Choose Which Document to Merge with the Current Data";
			//
			//TableLayoutPanel7
			//
			this.TableLayoutPanel7.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.TableLayoutPanel7.AutoSize = true;
			this.TableLayoutPanel7.ColumnCount = 1;
			this.TableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel7.Controls.Add(this.Label26, 0, 0);
			this.TableLayoutPanel7.Controls.Add(this.Label27, 0, 1);
			this.TableLayoutPanel7.Controls.Add(this.btnDocsPreview, 0, 2);
			this.TableLayoutPanel7.Controls.Add(this.btnDocsPrint, 0, 3);
			this.TableLayoutPanel7.Location = new System.Drawing.Point(531, 49);
			this.TableLayoutPanel7.Name = "TableLayoutPanel7";
			this.TableLayoutPanel7.RowCount = 5;
			this.TableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel7.Size = new System.Drawing.Size(151, 247);
			this.TableLayoutPanel7.TabIndex = 3;
			//
			//Label26
			//
			this.Label26.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Label26.BackColor = System.Drawing.Color.Transparent;
			this.Label26.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label26.ForeColor = System.Drawing.Color.Black;
			this.Label26.Location = new System.Drawing.Point(5, 0);
			this.Label26.Name = "Label26";
			this.Label26.Size = new System.Drawing.Size(141, 69);
			this.Label26.TabIndex = 35;
			this.Label26.Text = "NOTE:  Page Orientation is determined by the Document page settings.";
			this.Label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//Label27
			//
			this.Label27.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Label27.BackColor = System.Drawing.Color.Transparent;
			this.Label27.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label27.ForeColor = System.Drawing.Color.Black;
			this.Label27.Location = new System.Drawing.Point(3, 69);
			this.Label27.Name = "Label27";
			this.Label27.Size = new System.Drawing.Size(145, 98);
			this.Label27.TabIndex = 34;
			this.Label27.Text = "Click a button below to merge the document with the data displayed in the Naviga" + "tor.";
			this.Label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btnDocsPreview
			//
			this.btnDocsPreview.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnDocsPreview.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDocsPreview.Location = new System.Drawing.Point(4, 170);
			this.btnDocsPreview.Name = "btnDocsPreview";
			this.btnDocsPreview.Size = new System.Drawing.Size(142, 34);
			this.btnDocsPreview.TabIndex = 0;
			this.btnDocsPreview.Text = "  Preview Document";
			this.btnDocsPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnDocsPreview.UseVisualStyleBackColor = true;
			//
			//btnDocsPrint
			//
			this.btnDocsPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnDocsPrint.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDocsPrint.Location = new System.Drawing.Point(4, 210);
			this.btnDocsPrint.Name = "btnDocsPrint";
			this.btnDocsPrint.Size = new System.Drawing.Size(142, 34);
			this.btnDocsPrint.TabIndex = 1;
			this.btnDocsPrint.Text = "  Print Document";
			this.btnDocsPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnDocsPrint.UseVisualStyleBackColor = true;
			//
			//lstDocs
			//
			this.lstDocs.BackColor = System.Drawing.Color.White;
			this.lstDocs.ForeColor = System.Drawing.Color.Black;
			this.lstDocs.FormattingEnabled = true;
			this.lstDocs.ItemHeight = 15;
			this.lstDocs.Location = new System.Drawing.Point(3, 28);
			this.lstDocs.Name = "lstDocs";
			this.lstDocs.Size = new System.Drawing.Size(514, 289);
			this.lstDocs.TabIndex = 0;
			//
			//chkDocCurRecord
			//
			this.chkDocCurRecord.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkDocCurRecord.AutoSize = true;
			this.chkDocCurRecord.Location = new System.Drawing.Point(3, 328);
			this.chkDocCurRecord.Name = "chkDocCurRecord";
			this.chkDocCurRecord.Size = new System.Drawing.Size(172, 19);
			this.chkDocCurRecord.TabIndex = 1;
			this.chkDocCurRecord.Text = "Print Current Record ONLY";
			this.chkDocCurRecord.UseVisualStyleBackColor = true;
			//
			//TabPage5
			//
			this.TabPage5.Controls.Add(this.pShipping6);
			this.TabPage5.Controls.Add(this.TableLayoutPanel2);
			this.TabPage5.Controls.Add(this.pPriceTags);
			this.TabPage5.Controls.Add(this.pShipping);
			this.TabPage5.Controls.Add(this.pAddress);
			this.TabPage5.Controls.Add(this.pReturn);
			this.TabPage5.Location = new System.Drawing.Point(4, 24);
			this.TabPage5.Name = "TabPage5";
			this.TabPage5.Size = new System.Drawing.Size(732, 421);
			this.TabPage5.TabIndex = 4;
			this.TabPage5.Text = "Labels";
			this.TabPage5.UseVisualStyleBackColor = true;
			//
			//pShipping6
			//
			this.pShipping6.Image = (System.Drawing.Image)resources.GetObject("pShipping6.Image");
			this.pShipping6.Location = new System.Drawing.Point(725, 3);
			this.pShipping6.Name = "pShipping6";
			this.pShipping6.Size = new System.Drawing.Size(91, 174);
			this.pShipping6.TabIndex = 124;
			this.pShipping6.TabStop = false;
			this.pShipping6.Visible = false;
			//
			//TableLayoutPanel2
			//
			this.TableLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.TableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
			this.TableLayoutPanel2.ColumnCount = 7;
			this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20.0f));
			this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9.0f));
			this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel2.Controls.Add(this.Label20, 6, 13);
			this.TableLayoutPanel2.Controls.Add(this.btnLblPrint, 4, 13);
			this.TableLayoutPanel2.Controls.Add(this.btnLblPreview, 3, 13);
			this.TableLayoutPanel2.Controls.Add(this.Label9, 3, 0);
			this.TableLayoutPanel2.Controls.Add(this.cboLblFields, 0, 1);
			this.TableLayoutPanel2.Controls.Add(this.btnLblClearLines, 1, 1);
			this.TableLayoutPanel2.Controls.Add(this.Label10, 0, 9);
			this.TableLayoutPanel2.Controls.Add(this.grpLblPreview, 0, 10);
			this.TableLayoutPanel2.Controls.Add(this.Label8, 0, 0);
			this.TableLayoutPanel2.Controls.Add(this.cboLblType, 4, 1);
			this.TableLayoutPanel2.Controls.Add(this.txtLbl0, 0, 3);
			this.TableLayoutPanel2.Controls.Add(this.Label11, 3, 1);
			this.TableLayoutPanel2.Controls.Add(this.txtLbl1, 0, 4);
			this.TableLayoutPanel2.Controls.Add(this.txtLbl2, 0, 5);
			this.TableLayoutPanel2.Controls.Add(this.txtLbl3, 0, 6);
			this.TableLayoutPanel2.Controls.Add(this.txtLbl4, 0, 7);
			this.TableLayoutPanel2.Controls.Add(this.picLblDisplay, 6, 1);
			this.TableLayoutPanel2.Controls.Add(this.Label12, 3, 3);
			this.TableLayoutPanel2.Controls.Add(this.txtLblSample, 3, 11);
			this.TableLayoutPanel2.Controls.Add(this.btnLblFont, 3, 10);
			this.TableLayoutPanel2.Controls.Add(this.txtLblNum, 3, 7);
			this.TableLayoutPanel2.Controls.Add(this.lblCopies, 4, 7);
			this.TableLayoutPanel2.Controls.Add(this.chkCurLbl, 3, 6);
			this.TableLayoutPanel2.Controls.Add(this.chkLblUnique, 3, 5);
			this.TableLayoutPanel2.Controls.Add(this.cboLblNo, 4, 3);
			this.TableLayoutPanel2.Controls.Add(this.btnLblDefTemplate, 1, 0);
			this.TableLayoutPanel2.Location = new System.Drawing.Point(14, 14);
			this.TableLayoutPanel2.Name = "TableLayoutPanel2";
			this.TableLayoutPanel2.RowCount = 15;
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10.0f));
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9.0f));
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20.0f));
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel2.Size = new System.Drawing.Size(706, 396);
			this.TableLayoutPanel2.TabIndex = 0;
			//
			//Label20
			//
			this.Label20.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Label20.BackColor = System.Drawing.Color.Transparent;
			this.Label20.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label20.ForeColor = System.Drawing.Color.Black;
			this.Label20.Location = new System.Drawing.Point(557, 322);
			this.Label20.Name = "Label20";
			this.Label20.Size = new System.Drawing.Size(141, 53);
			this.Label20.TabIndex = 36;
			this.Label20.Text = "NOTE:  Page Orientation is always \'Portrait\'";
			this.Label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btnLblPrint
			//
			this.btnLblPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnLblPrint.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLblPrint.Location = new System.Drawing.Point(425, 327);
			this.btnLblPrint.Name = "btnLblPrint";
			this.btnLblPrint.Size = new System.Drawing.Size(103, 43);
			this.btnLblPrint.TabIndex = 14;
			this.btnLblPrint.Text = "  Print Labels";
			this.btnLblPrint.UseVisualStyleBackColor = true;
			//
			//btnLblPreview
			//
			this.btnLblPreview.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnLblPreview.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLblPreview.Location = new System.Drawing.Point(304, 327);
			this.btnLblPreview.Name = "btnLblPreview";
			this.btnLblPreview.Size = new System.Drawing.Size(103, 43);
			this.btnLblPreview.TabIndex = 13;
			this.btnLblPreview.Text = "  Preview Labels";
			this.btnLblPreview.UseVisualStyleBackColor = true;
			//
			//Label9
			//
			this.Label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label9.AutoSize = true;
			this.Label9.BackColor = System.Drawing.Color.Transparent;
			this.TableLayoutPanel2.SetColumnSpan(this.Label9, 2);
			this.Label9.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label9.ForeColor = System.Drawing.Color.Black;
			this.Label9.Location = new System.Drawing.Point(302, 10);
			this.Label9.Name = "Label9";
			this.Label9.Size = new System.Drawing.Size(143, 14);
			this.Label9.TabIndex = 119;
			this.Label9.Text = "Choose Formatting Options";
			//
			//cboLblFields
			//
			this.cboLblFields.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboLblFields.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboLblFields.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboLblFields.BackColor = System.Drawing.Color.White;
			this.cboLblFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLblFields.ForeColor = System.Drawing.Color.Black;
			this.cboLblFields.FormattingEnabled = true;
			this.cboLblFields.Location = new System.Drawing.Point(3, 40);
			this.cboLblFields.Name = "cboLblFields";
			this.cboLblFields.Size = new System.Drawing.Size(237, 23);
			this.cboLblFields.Sorted = true;
			this.cboLblFields.TabIndex = 0;
			//
			//btnLblClearLines
			//
			this.btnLblClearLines.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnLblClearLines.Image = (System.Drawing.Image)resources.GetObject("btnLblClearLines.Image");
			this.btnLblClearLines.Location = new System.Drawing.Point(247, 37);
			this.btnLblClearLines.Name = "btnLblClearLines";
			this.btnLblClearLines.Size = new System.Drawing.Size(28, 28);
			this.btnLblClearLines.TabIndex = 1;
			this.btnLblClearLines.UseVisualStyleBackColor = true;
			//
			//Label10
			//
			this.Label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label10.AutoSize = true;
			this.Label10.BackColor = System.Drawing.Color.Transparent;
			this.Label10.ForeColor = System.Drawing.Color.Black;
			this.Label10.Location = new System.Drawing.Point(3, 224);
			this.Label10.Name = "Label10";
			this.Label10.Size = new System.Drawing.Size(84, 15);
			this.Label10.TabIndex = 110;
			this.Label10.Text = "Label Preview";
			//
			//grpLblPreview
			//
			this.grpLblPreview.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.grpLblPreview.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel2.SetColumnSpan(this.grpLblPreview, 2);
			this.grpLblPreview.Controls.Add(this.lblPreview);
			this.grpLblPreview.ForeColor = System.Drawing.Color.Black;
			this.grpLblPreview.Location = new System.Drawing.Point(3, 242);
			this.grpLblPreview.Name = "grpLblPreview";
			this.TableLayoutPanel2.SetRowSpan(this.grpLblPreview, 4);
			this.grpLblPreview.Size = new System.Drawing.Size(273, 132);
			this.grpLblPreview.TabIndex = 109;
			this.grpLblPreview.TabStop = false;
			//
			//lblPreview
			//
			this.lblPreview.AutoSize = true;
			this.lblPreview.BackColor = System.Drawing.Color.White;
			this.lblPreview.ForeColor = System.Drawing.Color.Black;
			this.lblPreview.Location = new System.Drawing.Point(17, 16);
			this.lblPreview.Name = "lblPreview";
			this.lblPreview.Size = new System.Drawing.Size(50, 15);
			this.lblPreview.TabIndex = 108;
			this.lblPreview.Text = "Preview";
			this.lblPreview.UseMnemonic = false;
			//
			//Label8
			//
			this.Label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label8.AutoSize = true;
			this.Label8.BackColor = System.Drawing.Color.Transparent;
			this.Label8.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label8.Location = new System.Drawing.Point(3, 10);
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(211, 14);
			this.Label8.TabIndex = 113;
			this.Label8.Text = "Choose Field or Enter Text For Each Line";
			//
			//cboLblType
			//
			this.cboLblType.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboLblType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboLblType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboLblType.BackColor = System.Drawing.Color.White;
			this.cboLblType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLblType.ForeColor = System.Drawing.Color.Black;
			this.cboLblType.FormattingEnabled = true;
			this.cboLblType.Location = new System.Drawing.Point(415, 40);
			this.cboLblType.Name = "cboLblType";
			this.cboLblType.Size = new System.Drawing.Size(123, 23);
			this.cboLblType.TabIndex = 7;
			//
			//txtLbl0
			//
			this.txtLbl0.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtLbl0.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel2.SetColumnSpan(this.txtLbl0, 2);
			this.txtLbl0.ForeColor = System.Drawing.Color.Black;
			this.txtLbl0.Location = new System.Drawing.Point(3, 82);
			this.txtLbl0.Name = "txtLbl0";
			this.txtLbl0.Size = new System.Drawing.Size(273, 21);
			this.txtLbl0.TabIndex = 2;
			//
			//Label11
			//
			this.Label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label11.AutoSize = true;
			this.Label11.BackColor = System.Drawing.Color.Transparent;
			this.Label11.ForeColor = System.Drawing.Color.Black;
			this.Label11.Location = new System.Drawing.Point(302, 43);
			this.Label11.Name = "Label11";
			this.Label11.Size = new System.Drawing.Size(69, 15);
			this.Label11.TabIndex = 102;
			this.Label11.Text = "Label Type:";
			//
			//txtLbl1
			//
			this.txtLbl1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtLbl1.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel2.SetColumnSpan(this.txtLbl1, 2);
			this.txtLbl1.ForeColor = System.Drawing.Color.Black;
			this.txtLbl1.Location = new System.Drawing.Point(3, 110);
			this.txtLbl1.Name = "txtLbl1";
			this.txtLbl1.Size = new System.Drawing.Size(273, 21);
			this.txtLbl1.TabIndex = 3;
			//
			//txtLbl2
			//
			this.txtLbl2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtLbl2.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel2.SetColumnSpan(this.txtLbl2, 2);
			this.txtLbl2.ForeColor = System.Drawing.Color.Black;
			this.txtLbl2.Location = new System.Drawing.Point(3, 137);
			this.txtLbl2.Name = "txtLbl2";
			this.txtLbl2.Size = new System.Drawing.Size(273, 21);
			this.txtLbl2.TabIndex = 4;
			//
			//txtLbl3
			//
			this.txtLbl3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtLbl3.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel2.SetColumnSpan(this.txtLbl3, 2);
			this.txtLbl3.ForeColor = System.Drawing.Color.Black;
			this.txtLbl3.Location = new System.Drawing.Point(3, 164);
			this.txtLbl3.Name = "txtLbl3";
			this.txtLbl3.Size = new System.Drawing.Size(273, 21);
			this.txtLbl3.TabIndex = 5;
			//
			//txtLbl4
			//
			this.txtLbl4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtLbl4.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel2.SetColumnSpan(this.txtLbl4, 2);
			this.txtLbl4.ForeColor = System.Drawing.Color.Black;
			this.txtLbl4.Location = new System.Drawing.Point(3, 191);
			this.txtLbl4.Name = "txtLbl4";
			this.txtLbl4.Size = new System.Drawing.Size(273, 21);
			this.txtLbl4.TabIndex = 6;
			//
			//picLblDisplay
			//
			this.picLblDisplay.Image = (System.Drawing.Image)resources.GetObject("picLblDisplay.Image");
			this.picLblDisplay.Location = new System.Drawing.Point(553, 37);
			this.picLblDisplay.Name = "picLblDisplay";
			this.TableLayoutPanel2.SetRowSpan(this.picLblDisplay, 10);
			this.picLblDisplay.Size = new System.Drawing.Size(135, 223);
			this.picLblDisplay.TabIndex = 121;
			this.picLblDisplay.TabStop = false;
			//
			//Label12
			//
			this.Label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label12.AutoSize = true;
			this.Label12.BackColor = System.Drawing.Color.Transparent;
			this.Label12.ForeColor = System.Drawing.Color.Black;
			this.Label12.Location = new System.Drawing.Point(302, 85);
			this.Label12.Name = "Label12";
			this.Label12.Size = new System.Drawing.Size(107, 15);
			this.Label12.TabIndex = 103;
			this.Label12.Text = "Start On Label No:";
			//
			//txtLblSample
			//
			this.txtLblSample.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtLblSample.BackColor = System.Drawing.Color.White;
			this.txtLblSample.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TableLayoutPanel2.SetColumnSpan(this.txtLblSample, 2);
			this.txtLblSample.ForeColor = System.Drawing.Color.Black;
			this.txtLblSample.Location = new System.Drawing.Point(332, 276);
			this.txtLblSample.Name = "txtLblSample";
			this.txtLblSample.Size = new System.Drawing.Size(175, 21);
			this.txtLblSample.TabIndex = 14;
			this.txtLblSample.Text = "Sample";
			this.txtLblSample.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//btnLblFont
			//
			this.btnLblFont.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.TableLayoutPanel2.SetColumnSpan(this.btnLblFont, 2);
			this.btnLblFont.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLblFont.Location = new System.Drawing.Point(332, 242);
			this.btnLblFont.Name = "btnLblFont";
			this.btnLblFont.Size = new System.Drawing.Size(175, 28);
			this.btnLblFont.TabIndex = 12;
			this.btnLblFont.Text = "Text Font && Color";
			this.btnLblFont.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnLblFont.UseVisualStyleBackColor = true;
			//
			//txtLblNum
			//
			this.txtLblNum.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.txtLblNum.BackColor = System.Drawing.Color.White;
			this.txtLblNum.ForeColor = System.Drawing.Color.Black;
			this.txtLblNum.Location = new System.Drawing.Point(375, 191);
			this.txtLblNum.Name = "txtLblNum";
			this.txtLblNum.Size = new System.Drawing.Size(34, 21);
			this.txtLblNum.TabIndex = 11;
			this.txtLblNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			//lblCopies
			//
			this.lblCopies.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCopies.AutoSize = true;
			this.lblCopies.BackColor = System.Drawing.Color.Transparent;
			this.lblCopies.ForeColor = System.Drawing.Color.Black;
			this.lblCopies.Location = new System.Drawing.Point(415, 194);
			this.lblCopies.Name = "lblCopies";
			this.lblCopies.Size = new System.Drawing.Size(47, 15);
			this.lblCopies.TabIndex = 12;
			this.lblCopies.Text = "Copies";
			//
			//chkCurLbl
			//
			this.chkCurLbl.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkCurLbl.AutoSize = true;
			this.chkCurLbl.BackColor = System.Drawing.Color.Transparent;
			this.TableLayoutPanel2.SetColumnSpan(this.chkCurLbl, 2);
			this.chkCurLbl.ForeColor = System.Drawing.Color.Black;
			this.chkCurLbl.Location = new System.Drawing.Point(302, 165);
			this.chkCurLbl.Name = "chkCurLbl";
			this.chkCurLbl.Size = new System.Drawing.Size(155, 19);
			this.chkCurLbl.TabIndex = 10;
			this.chkCurLbl.Text = "Print current record only";
			this.chkCurLbl.UseVisualStyleBackColor = false;
			//
			//chkLblUnique
			//
			this.chkLblUnique.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkLblUnique.AutoSize = true;
			this.chkLblUnique.BackColor = System.Drawing.Color.Transparent;
			this.TableLayoutPanel2.SetColumnSpan(this.chkLblUnique, 2);
			this.chkLblUnique.ForeColor = System.Drawing.Color.Black;
			this.chkLblUnique.Location = new System.Drawing.Point(302, 138);
			this.chkLblUnique.Name = "chkLblUnique";
			this.chkLblUnique.Size = new System.Drawing.Size(156, 19);
			this.chkLblUnique.TabIndex = 9;
			this.chkLblUnique.Text = "Print unique values only";
			this.chkLblUnique.UseVisualStyleBackColor = false;
			//
			//cboLblNo
			//
			this.cboLblNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboLblNo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboLblNo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboLblNo.BackColor = System.Drawing.Color.White;
			this.cboLblNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLblNo.ForeColor = System.Drawing.Color.Black;
			this.cboLblNo.FormattingEnabled = true;
			this.cboLblNo.Location = new System.Drawing.Point(415, 81);
			this.cboLblNo.Name = "cboLblNo";
			this.cboLblNo.Size = new System.Drawing.Size(86, 23);
			this.cboLblNo.TabIndex = 8;
			//
			//btnLblDefTemplate
			//
			this.btnLblDefTemplate.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnLblDefTemplate.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLblDefTemplate.Image = (System.Drawing.Image)resources.GetObject("btnLblDefTemplate.Image");
			this.btnLblDefTemplate.Location = new System.Drawing.Point(247, 3);
			this.btnLblDefTemplate.Name = "btnLblDefTemplate";
			this.btnLblDefTemplate.Size = new System.Drawing.Size(28, 28);
			this.btnLblDefTemplate.TabIndex = 122;
			this.btnLblDefTemplate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnLblDefTemplate.UseVisualStyleBackColor = true;
			//
			//pPriceTags
			//
			this.pPriceTags.Image = (System.Drawing.Image)resources.GetObject("pPriceTags.Image");
			this.pPriceTags.Location = new System.Drawing.Point(534, 50);
			this.pPriceTags.Name = "pPriceTags";
			this.pPriceTags.Size = new System.Drawing.Size(107, 178);
			this.pPriceTags.TabIndex = 125;
			this.pPriceTags.TabStop = false;
			this.pPriceTags.Visible = false;
			//
			//pShipping
			//
			this.pShipping.Image = (System.Drawing.Image)resources.GetObject("pShipping.Image");
			this.pShipping.Location = new System.Drawing.Point(721, 139);
			this.pShipping.Name = "pShipping";
			this.pShipping.Size = new System.Drawing.Size(91, 174);
			this.pShipping.TabIndex = 123;
			this.pShipping.TabStop = false;
			this.pShipping.Visible = false;
			//
			//pAddress
			//
			this.pAddress.Image = (System.Drawing.Image)resources.GetObject("pAddress.Image");
			this.pAddress.Location = new System.Drawing.Point(721, 50);
			this.pAddress.Name = "pAddress";
			this.pAddress.Size = new System.Drawing.Size(95, 178);
			this.pAddress.TabIndex = 121;
			this.pAddress.TabStop = false;
			this.pAddress.Visible = false;
			//
			//pReturn
			//
			this.pReturn.Image = (System.Drawing.Image)resources.GetObject("pReturn.Image");
			this.pReturn.Location = new System.Drawing.Point(721, 272);
			this.pReturn.Name = "pReturn";
			this.pReturn.Size = new System.Drawing.Size(95, 173);
			this.pReturn.TabIndex = 122;
			this.pReturn.TabStop = false;
			this.pReturn.Visible = false;
			//
			//TabPage2
			//
			this.TabPage2.Controls.Add(this.tblPanelCalendar);
			this.TabPage2.Location = new System.Drawing.Point(4, 24);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.TabPage2.Size = new System.Drawing.Size(732, 421);
			this.TabPage2.TabIndex = 6;
			this.TabPage2.Text = "Calendars";
			this.TabPage2.UseVisualStyleBackColor = true;
			//
			//tblPanelCalendar
			//
			this.tblPanelCalendar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tblPanelCalendar.BackColor = System.Drawing.Color.Transparent;
			this.tblPanelCalendar.ColumnCount = 8;
			this.tblPanelCalendar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblPanelCalendar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblPanelCalendar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblPanelCalendar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5.0f));
			this.tblPanelCalendar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblPanelCalendar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5.0f));
			this.tblPanelCalendar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblPanelCalendar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblPanelCalendar.Controls.Add(this.txtCalF2, 4, 8);
			this.tblPanelCalendar.Controls.Add(this.rBtnL, 6, 5);
			this.tblPanelCalendar.Controls.Add(this.rBtnP, 6, 4);
			this.tblPanelCalendar.Controls.Add(this.cboCalF3, 6, 7);
			this.tblPanelCalendar.Controls.Add(this.txtCalSample, 4, 5);
			this.tblPanelCalendar.Controls.Add(this.Label15, 0, 2);
			this.tblPanelCalendar.Controls.Add(this.cboCalTextFlds, 1, 5);
			this.tblPanelCalendar.Controls.Add(this.btnCalGridFont, 4, 4);
			this.tblPanelCalendar.Controls.Add(this.txtCalTitle3, 6, 2);
			this.tblPanelCalendar.Controls.Add(this.cboCalDateFlds, 1, 4);
			this.tblPanelCalendar.Controls.Add(this.txtCalF1, 1, 8);
			this.tblPanelCalendar.Controls.Add(this.Label16, 0, 4);
			this.tblPanelCalendar.Controls.Add(this.Label17, 0, 5);
			this.tblPanelCalendar.Controls.Add(this.Label18, 0, 7);
			this.tblPanelCalendar.Controls.Add(this.txtCalTitle1, 1, 2);
			this.tblPanelCalendar.Controls.Add(this.txtCalTitle2, 4, 2);
			this.tblPanelCalendar.Controls.Add(this.btnCalTitleFont, 4, 0);
			this.tblPanelCalendar.Controls.Add(this.cboCalF1, 1, 7);
			this.tblPanelCalendar.Controls.Add(this.cboCalF2, 4, 7);
			this.tblPanelCalendar.Controls.Add(this.txtCalF3, 6, 8);
			this.tblPanelCalendar.Controls.Add(this.btnCalPreview, 4, 10);
			this.tblPanelCalendar.Controls.Add(this.btnCalPrint, 4, 11);
			this.tblPanelCalendar.Location = new System.Drawing.Point(20, 27);
			this.tblPanelCalendar.Name = "tblPanelCalendar";
			this.tblPanelCalendar.RowCount = 13;
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10.0f));
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10.0f));
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10.0f));
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20.0f));
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelCalendar.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelCalendar.Size = new System.Drawing.Size(698, 367);
			this.tblPanelCalendar.TabIndex = 0;
			//
			//txtCalF2
			//
			this.txtCalF2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtCalF2.BackColor = System.Drawing.Color.White;
			this.txtCalF2.ForeColor = System.Drawing.Color.Black;
			this.txtCalF2.Location = new System.Drawing.Point(285, 178);
			this.txtCalF2.Name = "txtCalF2";
			this.txtCalF2.Size = new System.Drawing.Size(187, 21);
			this.txtCalF2.TabIndex = 13;
			//
			//rBtnL
			//
			this.rBtnL.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rBtnL.AutoSize = true;
			this.rBtnL.BackColor = System.Drawing.Color.Transparent;
			this.rBtnL.ForeColor = System.Drawing.Color.Black;
			this.rBtnL.Location = new System.Drawing.Point(483, 112);
			this.rBtnL.Name = "rBtnL";
			this.rBtnL.Size = new System.Drawing.Size(87, 19);
			this.rBtnL.TabIndex = 1;
			this.rBtnL.Text = "Landscape";
			this.rBtnL.UseVisualStyleBackColor = false;
			//
			//rBtnP
			//
			this.rBtnP.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rBtnP.AutoSize = true;
			this.rBtnP.BackColor = System.Drawing.Color.Transparent;
			this.rBtnP.Checked = true;
			this.rBtnP.ForeColor = System.Drawing.Color.Black;
			this.rBtnP.Location = new System.Drawing.Point(483, 82);
			this.rBtnP.Name = "rBtnP";
			this.rBtnP.Size = new System.Drawing.Size(64, 19);
			this.rBtnP.TabIndex = 0;
			this.rBtnP.TabStop = true;
			this.rBtnP.Text = "Portrait";
			this.rBtnP.UseVisualStyleBackColor = false;
			//
			//cboCalF3
			//
			this.cboCalF3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboCalF3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboCalF3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboCalF3.BackColor = System.Drawing.Color.White;
			this.cboCalF3.ForeColor = System.Drawing.Color.Black;
			this.cboCalF3.FormattingEnabled = true;
			this.cboCalF3.Location = new System.Drawing.Point(483, 149);
			this.cboCalF3.Name = "cboCalF3";
			this.cboCalF3.Size = new System.Drawing.Size(187, 23);
			this.cboCalF3.TabIndex = 11;
			//
			//txtCalSample
			//
			this.txtCalSample.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtCalSample.BackColor = System.Drawing.Color.White;
			this.txtCalSample.ForeColor = System.Drawing.Color.Black;
			this.txtCalSample.Location = new System.Drawing.Point(285, 111);
			this.txtCalSample.Name = "txtCalSample";
			this.txtCalSample.Size = new System.Drawing.Size(187, 21);
			this.txtCalSample.TabIndex = 146;
			this.txtCalSample.Text = "Sample";
			this.txtCalSample.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//Label15
			//
			this.Label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label15.AutoSize = true;
			this.Label15.BackColor = System.Drawing.Color.Transparent;
			this.Label15.ForeColor = System.Drawing.Color.Black;
			this.Label15.Location = new System.Drawing.Point(3, 46);
			this.Label15.Name = "Label15";
			this.Label15.Size = new System.Drawing.Size(30, 15);
			this.Label15.TabIndex = 0;
			this.Label15.Text = "Title";
			//
			//cboCalTextFlds
			//
			this.cboCalTextFlds.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboCalTextFlds.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboCalTextFlds.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboCalTextFlds.BackColor = System.Drawing.Color.White;
			this.tblPanelCalendar.SetColumnSpan(this.cboCalTextFlds, 2);
			this.cboCalTextFlds.ForeColor = System.Drawing.Color.Black;
			this.cboCalTextFlds.FormattingEnabled = true;
			this.cboCalTextFlds.Location = new System.Drawing.Point(87, 110);
			this.cboCalTextFlds.Name = "cboCalTextFlds";
			this.cboCalTextFlds.Size = new System.Drawing.Size(187, 23);
			this.cboCalTextFlds.TabIndex = 7;
			//
			//btnCalGridFont
			//
			this.btnCalGridFont.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnCalGridFont.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCalGridFont.Location = new System.Drawing.Point(285, 80);
			this.btnCalGridFont.Name = "btnCalGridFont";
			this.btnCalGridFont.Size = new System.Drawing.Size(187, 24);
			this.btnCalGridFont.TabIndex = 8;
			this.btnCalGridFont.Text = "Change Calendar Font";
			this.btnCalGridFont.UseVisualStyleBackColor = true;
			//
			//txtCalTitle3
			//
			this.txtCalTitle3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtCalTitle3.BackColor = System.Drawing.Color.White;
			this.txtCalTitle3.ForeColor = System.Drawing.Color.Black;
			this.txtCalTitle3.Location = new System.Drawing.Point(483, 43);
			this.txtCalTitle3.Name = "txtCalTitle3";
			this.txtCalTitle3.Size = new System.Drawing.Size(187, 21);
			this.txtCalTitle3.TabIndex = 5;
			//
			//cboCalDateFlds
			//
			this.cboCalDateFlds.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboCalDateFlds.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboCalDateFlds.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboCalDateFlds.BackColor = System.Drawing.Color.White;
			this.tblPanelCalendar.SetColumnSpan(this.cboCalDateFlds, 2);
			this.cboCalDateFlds.ForeColor = System.Drawing.Color.Black;
			this.cboCalDateFlds.FormattingEnabled = true;
			this.cboCalDateFlds.Location = new System.Drawing.Point(87, 81);
			this.cboCalDateFlds.Name = "cboCalDateFlds";
			this.cboCalDateFlds.Size = new System.Drawing.Size(187, 23);
			this.cboCalDateFlds.TabIndex = 6;
			//
			//txtCalF1
			//
			this.txtCalF1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtCalF1.BackColor = System.Drawing.Color.White;
			this.tblPanelCalendar.SetColumnSpan(this.txtCalF1, 2);
			this.txtCalF1.ForeColor = System.Drawing.Color.Black;
			this.txtCalF1.Location = new System.Drawing.Point(87, 178);
			this.txtCalF1.Name = "txtCalF1";
			this.txtCalF1.Size = new System.Drawing.Size(187, 21);
			this.txtCalF1.TabIndex = 12;
			//
			//Label16
			//
			this.Label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label16.AutoSize = true;
			this.Label16.BackColor = System.Drawing.Color.Transparent;
			this.Label16.ForeColor = System.Drawing.Color.Black;
			this.Label16.Location = new System.Drawing.Point(3, 84);
			this.Label16.Name = "Label16";
			this.Label16.Size = new System.Drawing.Size(63, 15);
			this.Label16.TabIndex = 16;
			this.Label16.Text = "Date Field";
			//
			//Label17
			//
			this.Label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label17.AutoSize = true;
			this.Label17.BackColor = System.Drawing.Color.Transparent;
			this.Label17.ForeColor = System.Drawing.Color.Black;
			this.Label17.Location = new System.Drawing.Point(3, 114);
			this.Label17.Name = "Label17";
			this.Label17.Size = new System.Drawing.Size(78, 15);
			this.Label17.TabIndex = 114;
			this.Label17.Text = "Subject Field";
			//
			//Label18
			//
			this.Label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label18.AutoSize = true;
			this.Label18.BackColor = System.Drawing.Color.Transparent;
			this.Label18.ForeColor = System.Drawing.Color.Black;
			this.Label18.Location = new System.Drawing.Point(3, 153);
			this.Label18.Name = "Label18";
			this.Label18.Size = new System.Drawing.Size(42, 15);
			this.Label18.TabIndex = 9;
			this.Label18.Text = "Footer";
			//
			//txtCalTitle1
			//
			this.txtCalTitle1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtCalTitle1.BackColor = System.Drawing.Color.White;
			this.tblPanelCalendar.SetColumnSpan(this.txtCalTitle1, 2);
			this.txtCalTitle1.ForeColor = System.Drawing.Color.Black;
			this.txtCalTitle1.Location = new System.Drawing.Point(87, 43);
			this.txtCalTitle1.Name = "txtCalTitle1";
			this.txtCalTitle1.Size = new System.Drawing.Size(186, 21);
			this.txtCalTitle1.TabIndex = 3;
			//
			//txtCalTitle2
			//
			this.txtCalTitle2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtCalTitle2.BackColor = System.Drawing.Color.White;
			this.txtCalTitle2.ForeColor = System.Drawing.Color.Black;
			this.txtCalTitle2.Location = new System.Drawing.Point(285, 43);
			this.txtCalTitle2.Name = "txtCalTitle2";
			this.txtCalTitle2.ReadOnly = true;
			this.txtCalTitle2.Size = new System.Drawing.Size(187, 21);
			this.txtCalTitle2.TabIndex = 4;
			this.txtCalTitle2.Text = "Month - Year";
			this.txtCalTitle2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//btnCalTitleFont
			//
			this.btnCalTitleFont.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnCalTitleFont.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCalTitleFont.Location = new System.Drawing.Point(285, 3);
			this.btnCalTitleFont.Name = "btnCalTitleFont";
			this.btnCalTitleFont.Size = new System.Drawing.Size(187, 24);
			this.btnCalTitleFont.TabIndex = 2;
			this.btnCalTitleFont.Text = "Change Title Font";
			this.btnCalTitleFont.UseVisualStyleBackColor = true;
			//
			//cboCalF1
			//
			this.cboCalF1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboCalF1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboCalF1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboCalF1.BackColor = System.Drawing.Color.White;
			this.tblPanelCalendar.SetColumnSpan(this.cboCalF1, 2);
			this.cboCalF1.ForeColor = System.Drawing.Color.Black;
			this.cboCalF1.FormattingEnabled = true;
			this.cboCalF1.Location = new System.Drawing.Point(87, 149);
			this.cboCalF1.Name = "cboCalF1";
			this.cboCalF1.Size = new System.Drawing.Size(187, 23);
			this.cboCalF1.TabIndex = 9;
			//
			//cboCalF2
			//
			this.cboCalF2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboCalF2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboCalF2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboCalF2.BackColor = System.Drawing.Color.White;
			this.cboCalF2.ForeColor = System.Drawing.Color.Black;
			this.cboCalF2.FormattingEnabled = true;
			this.cboCalF2.Location = new System.Drawing.Point(285, 149);
			this.cboCalF2.Name = "cboCalF2";
			this.cboCalF2.Size = new System.Drawing.Size(187, 23);
			this.cboCalF2.TabIndex = 10;
			//
			//txtCalF3
			//
			this.txtCalF3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtCalF3.BackColor = System.Drawing.Color.White;
			this.txtCalF3.ForeColor = System.Drawing.Color.Black;
			this.txtCalF3.Location = new System.Drawing.Point(483, 178);
			this.txtCalF3.Name = "txtCalF3";
			this.txtCalF3.Size = new System.Drawing.Size(187, 21);
			this.txtCalF3.TabIndex = 14;
			//
			//btnCalPreview
			//
			this.btnCalPreview.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnCalPreview.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCalPreview.Location = new System.Drawing.Point(312, 225);
			this.btnCalPreview.Name = "btnCalPreview";
			this.btnCalPreview.Size = new System.Drawing.Size(132, 38);
			this.btnCalPreview.TabIndex = 15;
			this.btnCalPreview.Text = "  Preview Calendar";
			this.btnCalPreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCalPreview.UseVisualStyleBackColor = true;
			//
			//btnCalPrint
			//
			this.btnCalPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnCalPrint.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCalPrint.Location = new System.Drawing.Point(312, 269);
			this.btnCalPrint.Name = "btnCalPrint";
			this.btnCalPrint.Size = new System.Drawing.Size(132, 38);
			this.btnCalPrint.TabIndex = 16;
			this.btnCalPrint.Text = "  Print Calendar";
			this.btnCalPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCalPrint.UseVisualStyleBackColor = true;
			//
			//TabPage6
			//
			this.TabPage6.Controls.Add(this.TableLayoutPanel1);
			this.TabPage6.Location = new System.Drawing.Point(4, 24);
			this.TabPage6.Name = "TabPage6";
			this.TabPage6.Size = new System.Drawing.Size(732, 421);
			this.TabPage6.TabIndex = 5;
			this.TabPage6.Text = "Charts";
			this.TabPage6.UseVisualStyleBackColor = true;
			//
			//TableLayoutPanel1
			//
			this.TableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.TableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.TableLayoutPanel1.ColumnCount = 6;
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10.0f));
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20.0f));
			this.TableLayoutPanel1.Controls.Add(this.btnChtDelete, 4, 0);
			this.TableLayoutPanel1.Controls.Add(this.cboChtValueFld, 1, 4);
			this.TableLayoutPanel1.Controls.Add(this.cboChtProjects, 1, 0);
			this.TableLayoutPanel1.Controls.Add(this.cboChtDisplayFld, 1, 3);
			this.TableLayoutPanel1.Controls.Add(this.lblLow, 0, 3);
			this.TableLayoutPanel1.Controls.Add(this.lblHigh, 0, 4);
			this.TableLayoutPanel1.Controls.Add(this.Label2, 0, 0);
			this.TableLayoutPanel1.Controls.Add(this.Label4, 0, 5);
			this.TableLayoutPanel1.Controls.Add(this.chkChtSortByDisplayFld, 3, 3);
			this.TableLayoutPanel1.Controls.Add(this.chkChtIncludeCount, 3, 4);
			this.TableLayoutPanel1.Controls.Add(this.cboChtColors, 1, 9);
			this.TableLayoutPanel1.Controls.Add(this.Label22, 0, 9);
			this.TableLayoutPanel1.Controls.Add(this.cboChtType, 1, 8);
			this.TableLayoutPanel1.Controls.Add(this.txtChtNumDec, 1, 7);
			this.TableLayoutPanel1.Controls.Add(this.cboChtCalcType, 1, 5);
			this.TableLayoutPanel1.Controls.Add(this.Label7, 0, 8);
			this.TableLayoutPanel1.Controls.Add(this.Label1, 0, 7);
			this.TableLayoutPanel1.Controls.Add(this.Label28, 0, 6);
			this.TableLayoutPanel1.Controls.Add(this.cboSortByNums, 1, 6);
			this.TableLayoutPanel1.Controls.Add(this.chkChtCalcGrTotal, 3, 7);
			this.TableLayoutPanel1.Controls.Add(this.chkChtExcludeZeroValues, 3, 6);
			this.TableLayoutPanel1.Controls.Add(this.chkChtPercentTotal, 3, 5);
			this.TableLayoutPanel1.Controls.Add(this.chkChtExcludeEmpty, 3, 8);
			this.TableLayoutPanel1.Controls.Add(this.txtChtTitle, 1, 2);
			this.TableLayoutPanel1.Controls.Add(this.Label13, 1, 11);
			this.TableLayoutPanel1.Controls.Add(this.lblChartTitle, 0, 2);
			this.TableLayoutPanel1.Controls.Add(this.btnChtView, 1, 12);
			this.TableLayoutPanel1.Controls.Add(this.btnChtSave, 3, 12);
			this.TableLayoutPanel1.Controls.Add(this.chkChtOutlineBars, 3, 9);
			this.TableLayoutPanel1.Location = new System.Drawing.Point(28, 26);
			this.TableLayoutPanel1.Name = "TableLayoutPanel1";
			this.TableLayoutPanel1.RowCount = 14;
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10.0f));
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10.0f));
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30.0f));
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.Size = new System.Drawing.Size(689, 381);
			this.TableLayoutPanel1.TabIndex = 0;
			//
			//btnChtDelete
			//
			this.btnChtDelete.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnChtDelete.AutoSize = true;
			this.btnChtDelete.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnChtDelete.Image = (System.Drawing.Image)resources.GetObject("btnChtDelete.Image");
			this.btnChtDelete.Location = new System.Drawing.Point(623, 3);
			this.btnChtDelete.Name = "btnChtDelete";
			this.btnChtDelete.Size = new System.Drawing.Size(26, 26);
			this.btnChtDelete.TabIndex = 1;
			this.btnChtDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnChtDelete.UseVisualStyleBackColor = true;
			//
			//cboChtValueFld
			//
			this.cboChtValueFld.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboChtValueFld.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboChtValueFld.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboChtValueFld.BackColor = System.Drawing.Color.White;
			this.cboChtValueFld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChtValueFld.ForeColor = System.Drawing.Color.Black;
			this.cboChtValueFld.FormattingEnabled = true;
			this.cboChtValueFld.Location = new System.Drawing.Point(141, 113);
			this.cboChtValueFld.Name = "cboChtValueFld";
			this.cboChtValueFld.Size = new System.Drawing.Size(274, 23);
			this.cboChtValueFld.Sorted = true;
			this.cboChtValueFld.TabIndex = 4;
			//
			//cboChtProjects
			//
			this.cboChtProjects.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboChtProjects.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboChtProjects.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboChtProjects.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel1.SetColumnSpan(this.cboChtProjects, 3);
			this.cboChtProjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChtProjects.ForeColor = System.Drawing.Color.Black;
			this.cboChtProjects.FormattingEnabled = true;
			this.cboChtProjects.Location = new System.Drawing.Point(141, 5);
			this.cboChtProjects.Name = "cboChtProjects";
			this.cboChtProjects.Size = new System.Drawing.Size(476, 23);
			this.cboChtProjects.Sorted = true;
			this.cboChtProjects.TabIndex = 0;
			//
			//cboChtDisplayFld
			//
			this.cboChtDisplayFld.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboChtDisplayFld.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboChtDisplayFld.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboChtDisplayFld.BackColor = System.Drawing.Color.White;
			this.cboChtDisplayFld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChtDisplayFld.ForeColor = System.Drawing.Color.Black;
			this.cboChtDisplayFld.FormattingEnabled = true;
			this.cboChtDisplayFld.Location = new System.Drawing.Point(141, 84);
			this.cboChtDisplayFld.Name = "cboChtDisplayFld";
			this.cboChtDisplayFld.Size = new System.Drawing.Size(274, 23);
			this.cboChtDisplayFld.Sorted = true;
			this.cboChtDisplayFld.TabIndex = 3;
			//
			//lblLow
			//
			this.lblLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblLow.AutoSize = true;
			this.lblLow.BackColor = System.Drawing.Color.Transparent;
			this.lblLow.Location = new System.Drawing.Point(3, 88);
			this.lblLow.Name = "lblLow";
			this.lblLow.Size = new System.Drawing.Size(109, 15);
			this.lblLow.TabIndex = 8;
			this.lblLow.Text = "Display Text from...";
			//
			//lblHigh
			//
			this.lblHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblHigh.AutoSize = true;
			this.lblHigh.BackColor = System.Drawing.Color.Transparent;
			this.lblHigh.Location = new System.Drawing.Point(3, 117);
			this.lblHigh.Name = "lblHigh";
			this.lblHigh.Size = new System.Drawing.Size(107, 15);
			this.lblHigh.TabIndex = 14;
			this.lblHigh.Text = "Use Values from...";
			//
			//Label2
			//
			this.Label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label2.AutoSize = true;
			this.Label2.BackColor = System.Drawing.Color.Transparent;
			this.Label2.Location = new System.Drawing.Point(3, 8);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(81, 15);
			this.Label2.TabIndex = 20;
			this.Label2.Text = "Saved Charts";
			//
			//Label4
			//
			this.Label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label4.AutoSize = true;
			this.Label4.BackColor = System.Drawing.Color.Transparent;
			this.Label4.Location = new System.Drawing.Point(3, 146);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(97, 15);
			this.Label4.TabIndex = 2;
			this.Label4.Text = "Calculation Type";
			//
			//chkChtSortByDisplayFld
			//
			this.chkChtSortByDisplayFld.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkChtSortByDisplayFld.AutoSize = true;
			this.TableLayoutPanel1.SetColumnSpan(this.chkChtSortByDisplayFld, 2);
			this.chkChtSortByDisplayFld.Location = new System.Drawing.Point(431, 86);
			this.chkChtSortByDisplayFld.Name = "chkChtSortByDisplayFld";
			this.chkChtSortByDisplayFld.Size = new System.Drawing.Size(137, 19);
			this.chkChtSortByDisplayFld.TabIndex = 10;
			this.chkChtSortByDisplayFld.Text = "Sort by Display Field";
			this.chkChtSortByDisplayFld.UseVisualStyleBackColor = true;
			//
			//chkChtIncludeCount
			//
			this.chkChtIncludeCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkChtIncludeCount.AutoSize = true;
			this.TableLayoutPanel1.SetColumnSpan(this.chkChtIncludeCount, 2);
			this.chkChtIncludeCount.Location = new System.Drawing.Point(431, 115);
			this.chkChtIncludeCount.Name = "chkChtIncludeCount";
			this.chkChtIncludeCount.Size = new System.Drawing.Size(198, 19);
			this.chkChtIncludeCount.TabIndex = 11;
			this.chkChtIncludeCount.Text = "Include Count on Legend Label";
			this.chkChtIncludeCount.UseVisualStyleBackColor = true;
			//
			//cboChtColors
			//
			this.cboChtColors.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboChtColors.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboChtColors.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboChtColors.BackColor = System.Drawing.Color.White;
			this.cboChtColors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChtColors.ForeColor = System.Drawing.Color.Black;
			this.cboChtColors.FormattingEnabled = true;
			this.cboChtColors.Location = new System.Drawing.Point(141, 256);
			this.cboChtColors.Name = "cboChtColors";
			this.cboChtColors.Size = new System.Drawing.Size(146, 23);
			this.cboChtColors.Sorted = true;
			this.cboChtColors.TabIndex = 9;
			//
			//Label22
			//
			this.Label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label22.AutoSize = true;
			this.Label22.BackColor = System.Drawing.Color.Transparent;
			this.Label22.Location = new System.Drawing.Point(3, 260);
			this.Label22.Name = "Label22";
			this.Label22.Size = new System.Drawing.Size(66, 15);
			this.Label22.TabIndex = 37;
			this.Label22.Text = "Bar Colors";
			//
			//cboChtType
			//
			this.cboChtType.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboChtType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboChtType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboChtType.BackColor = System.Drawing.Color.White;
			this.cboChtType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChtType.ForeColor = System.Drawing.Color.Black;
			this.cboChtType.FormattingEnabled = true;
			this.cboChtType.Location = new System.Drawing.Point(141, 227);
			this.cboChtType.Name = "cboChtType";
			this.cboChtType.Size = new System.Drawing.Size(146, 23);
			this.cboChtType.Sorted = true;
			this.cboChtType.TabIndex = 8;
			//
			//txtChtNumDec
			//
			this.txtChtNumDec.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtChtNumDec.BackColor = System.Drawing.Color.White;
			this.txtChtNumDec.ForeColor = System.Drawing.Color.Black;
			this.txtChtNumDec.Location = new System.Drawing.Point(141, 200);
			this.txtChtNumDec.Name = "txtChtNumDec";
			this.txtChtNumDec.Size = new System.Drawing.Size(146, 21);
			this.txtChtNumDec.TabIndex = 7;
			//
			//cboChtCalcType
			//
			this.cboChtCalcType.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboChtCalcType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboChtCalcType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboChtCalcType.BackColor = System.Drawing.Color.White;
			this.cboChtCalcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChtCalcType.ForeColor = System.Drawing.Color.Black;
			this.cboChtCalcType.FormattingEnabled = true;
			this.cboChtCalcType.Location = new System.Drawing.Point(141, 142);
			this.cboChtCalcType.Name = "cboChtCalcType";
			this.cboChtCalcType.Size = new System.Drawing.Size(146, 23);
			this.cboChtCalcType.Sorted = true;
			this.cboChtCalcType.TabIndex = 5;
			//
			//Label7
			//
			this.Label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label7.AutoSize = true;
			this.Label7.BackColor = System.Drawing.Color.Transparent;
			this.Label7.Location = new System.Drawing.Point(3, 231);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(65, 15);
			this.Label7.TabIndex = 36;
			this.Label7.Text = "Chart Type";
			//
			//Label1
			//
			this.Label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label1.AutoSize = true;
			this.Label1.BackColor = System.Drawing.Color.Transparent;
			this.Label1.Location = new System.Drawing.Point(3, 203);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(95, 15);
			this.Label1.TabIndex = 17;
			this.Label1.Text = "No. of Decimals";
			//
			//Label28
			//
			this.Label28.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label28.AutoSize = true;
			this.Label28.BackColor = System.Drawing.Color.Transparent;
			this.Label28.Location = new System.Drawing.Point(3, 175);
			this.Label28.Name = "Label28";
			this.Label28.Size = new System.Drawing.Size(132, 15);
			this.Label28.TabIndex = 40;
			this.Label28.Text = "Sort by Number Values";
			//
			//cboSortByNums
			//
			this.cboSortByNums.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboSortByNums.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboSortByNums.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboSortByNums.BackColor = System.Drawing.Color.White;
			this.cboSortByNums.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSortByNums.ForeColor = System.Drawing.Color.Black;
			this.cboSortByNums.FormattingEnabled = true;
			this.cboSortByNums.Location = new System.Drawing.Point(141, 171);
			this.cboSortByNums.Name = "cboSortByNums";
			this.cboSortByNums.Size = new System.Drawing.Size(274, 23);
			this.cboSortByNums.Sorted = true;
			this.cboSortByNums.TabIndex = 6;
			//
			//chkChtCalcGrTotal
			//
			this.chkChtCalcGrTotal.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkChtCalcGrTotal.AutoSize = true;
			this.TableLayoutPanel1.SetColumnSpan(this.chkChtCalcGrTotal, 2);
			this.chkChtCalcGrTotal.Location = new System.Drawing.Point(431, 201);
			this.chkChtCalcGrTotal.Name = "chkChtCalcGrTotal";
			this.chkChtCalcGrTotal.Size = new System.Drawing.Size(222, 19);
			this.chkChtCalcGrTotal.TabIndex = 14;
			this.chkChtCalcGrTotal.Text = "Calculate % / Counts by Grand Total";
			this.chkChtCalcGrTotal.UseVisualStyleBackColor = true;
			//
			//chkChtExcludeZeroValues
			//
			this.chkChtExcludeZeroValues.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkChtExcludeZeroValues.AutoSize = true;
			this.TableLayoutPanel1.SetColumnSpan(this.chkChtExcludeZeroValues, 2);
			this.chkChtExcludeZeroValues.Location = new System.Drawing.Point(431, 173);
			this.chkChtExcludeZeroValues.Name = "chkChtExcludeZeroValues";
			this.chkChtExcludeZeroValues.Size = new System.Drawing.Size(221, 19);
			this.chkChtExcludeZeroValues.TabIndex = 13;
			this.chkChtExcludeZeroValues.Text = "Exclude Zero-Value Rows On Count";
			this.chkChtExcludeZeroValues.UseVisualStyleBackColor = true;
			//
			//chkChtPercentTotal
			//
			this.chkChtPercentTotal.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkChtPercentTotal.AutoSize = true;
			this.TableLayoutPanel1.SetColumnSpan(this.chkChtPercentTotal, 2);
			this.chkChtPercentTotal.Location = new System.Drawing.Point(431, 144);
			this.chkChtPercentTotal.Name = "chkChtPercentTotal";
			this.chkChtPercentTotal.Size = new System.Drawing.Size(170, 19);
			this.chkChtPercentTotal.TabIndex = 12;
			this.chkChtPercentTotal.Text = "Show Percentages && Total";
			this.chkChtPercentTotal.UseVisualStyleBackColor = true;
			//
			//chkChtExcludeEmpty
			//
			this.chkChtExcludeEmpty.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkChtExcludeEmpty.AutoSize = true;
			this.TableLayoutPanel1.SetColumnSpan(this.chkChtExcludeEmpty, 2);
			this.chkChtExcludeEmpty.Location = new System.Drawing.Point(431, 229);
			this.chkChtExcludeEmpty.Name = "chkChtExcludeEmpty";
			this.chkChtExcludeEmpty.Size = new System.Drawing.Size(146, 19);
			this.chkChtExcludeEmpty.TabIndex = 15;
			this.chkChtExcludeEmpty.Text = "Exclude Empty Values";
			this.chkChtExcludeEmpty.UseVisualStyleBackColor = true;
			//
			//txtChtTitle
			//
			this.txtChtTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtChtTitle.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel1.SetColumnSpan(this.txtChtTitle, 4);
			this.txtChtTitle.ForeColor = System.Drawing.Color.Black;
			this.txtChtTitle.Location = new System.Drawing.Point(141, 45);
			this.txtChtTitle.Multiline = true;
			this.txtChtTitle.Name = "txtChtTitle";
			this.txtChtTitle.Size = new System.Drawing.Size(508, 33);
			this.txtChtTitle.TabIndex = 2;
			//
			//Label13
			//
			this.Label13.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Label13.AutoSize = true;
			this.Label13.BackColor = System.Drawing.Color.Transparent;
			this.TableLayoutPanel1.SetColumnSpan(this.Label13, 3);
			this.Label13.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label13.ForeColor = System.Drawing.Color.Black;
			this.Label13.Location = new System.Drawing.Point(269, 299);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(220, 15);
			this.Label13.TabIndex = 13;
			this.Label13.Text = "Print Options Available On \'View\' Dialog";
			this.Label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//lblChartTitle
			//
			this.lblChartTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblChartTitle.AutoSize = true;
			this.lblChartTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblChartTitle.Location = new System.Drawing.Point(3, 54);
			this.lblChartTitle.Name = "lblChartTitle";
			this.lblChartTitle.Size = new System.Drawing.Size(63, 15);
			this.lblChartTitle.TabIndex = 16;
			this.lblChartTitle.Text = "Chart Title";
			//
			//btnChtView
			//
			this.btnChtView.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnChtView.AutoSize = true;
			this.btnChtView.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnChtView.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnChtView.Location = new System.Drawing.Point(221, 325);
			this.btnChtView.Name = "btnChtView";
			this.btnChtView.Size = new System.Drawing.Size(114, 29);
			this.btnChtView.TabIndex = 17;
			this.btnChtView.Text = "View Chart";
			this.btnChtView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnChtView.UseVisualStyleBackColor = true;
			//
			//btnChtSave
			//
			this.btnChtSave.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnChtSave.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnChtSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnChtSave.Location = new System.Drawing.Point(467, 325);
			this.btnChtSave.Name = "btnChtSave";
			this.btnChtSave.Size = new System.Drawing.Size(114, 29);
			this.btnChtSave.TabIndex = 18;
			this.btnChtSave.Text = "Save Selections";
			this.btnChtSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnChtSave.UseVisualStyleBackColor = true;
			//
			//chkChtOutlineBars
			//
			this.chkChtOutlineBars.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkChtOutlineBars.AutoSize = true;
			this.TableLayoutPanel1.SetColumnSpan(this.chkChtOutlineBars, 2);
			this.chkChtOutlineBars.Location = new System.Drawing.Point(431, 258);
			this.chkChtOutlineBars.Name = "chkChtOutlineBars";
			this.chkChtOutlineBars.Size = new System.Drawing.Size(166, 19);
			this.chkChtOutlineBars.TabIndex = 16;
			this.chkChtOutlineBars.Text = "Outline Bars on Bar Chart";
			this.chkChtOutlineBars.UseVisualStyleBackColor = true;
			//
			//TabPage3
			//
			this.TabPage3.Controls.Add(this.TableLayoutPanel5);
			this.TabPage3.Location = new System.Drawing.Point(4, 24);
			this.TabPage3.Margin = new System.Windows.Forms.Padding(2);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(732, 421);
			this.TabPage3.TabIndex = 7;
			this.TabPage3.Text = "Quick Views";
			this.TabPage3.UseVisualStyleBackColor = true;
			//
			//TableLayoutPanel5
			//
			this.TableLayoutPanel5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.TableLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
			this.TableLayoutPanel5.ColumnCount = 7;
			this.TableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100.0f));
			this.TableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel5.Controls.Add(this.btnViewDel, 4, 0);
			this.TableLayoutPanel5.Controls.Add(this.Label24, 0, 0);
			this.TableLayoutPanel5.Controls.Add(this.btnViewDisplay, 2, 6);
			this.TableLayoutPanel5.Controls.Add(this.Label5, 0, 3);
			this.TableLayoutPanel5.Controls.Add(this.Label21, 0, 4);
			this.TableLayoutPanel5.Controls.Add(this.btnViewSave, 3, 6);
			this.TableLayoutPanel5.Controls.Add(this.cboViewList, 1, 0);
			this.TableLayoutPanel5.Controls.Add(this.txtViewQry, 1, 2);
			this.TableLayoutPanel5.Controls.Add(this.txtViewCalc, 1, 3);
			this.TableLayoutPanel5.Controls.Add(this.txtViewGrp, 1, 4);
			this.TableLayoutPanel5.Controls.Add(this.btnViewEdit, 0, 2);
			this.TableLayoutPanel5.Location = new System.Drawing.Point(21, 20);
			this.TableLayoutPanel5.Name = "TableLayoutPanel5";
			this.TableLayoutPanel5.RowCount = 8;
			this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8.0f));
			this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8.0f));
			this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel5.Size = new System.Drawing.Size(701, 386);
			this.TableLayoutPanel5.TabIndex = 0;
			//
			//btnViewDel
			//
			this.btnViewDel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnViewDel.AutoSize = true;
			this.btnViewDel.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnViewDel.Image = (System.Drawing.Image)resources.GetObject("btnViewDel.Image");
			this.btnViewDel.Location = new System.Drawing.Point(635, 3);
			this.btnViewDel.Name = "btnViewDel";
			this.btnViewDel.Size = new System.Drawing.Size(26, 26);
			this.btnViewDel.TabIndex = 1;
			this.btnViewDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnViewDel.UseVisualStyleBackColor = true;
			//
			//Label24
			//
			this.Label24.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label24.AutoSize = true;
			this.Label24.BackColor = System.Drawing.Color.Transparent;
			this.Label24.Location = new System.Drawing.Point(3, 8);
			this.Label24.Name = "Label24";
			this.Label24.Size = new System.Drawing.Size(77, 15);
			this.Label24.TabIndex = 20;
			this.Label24.Text = "Saved Views";
			//
			//btnViewDisplay
			//
			this.btnViewDisplay.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnViewDisplay.AutoSize = true;
			this.btnViewDisplay.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnViewDisplay.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnViewDisplay.Location = new System.Drawing.Point(212, 325);
			this.btnViewDisplay.Name = "btnViewDisplay";
			this.btnViewDisplay.Size = new System.Drawing.Size(125, 34);
			this.btnViewDisplay.TabIndex = 5;
			this.btnViewDisplay.Text = "View Data";
			this.btnViewDisplay.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnViewDisplay.UseVisualStyleBackColor = true;
			//
			//Label5
			//
			this.Label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label5.AutoSize = true;
			this.Label5.BackColor = System.Drawing.Color.Transparent;
			this.Label5.Location = new System.Drawing.Point(3, 212);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(103, 15);
			this.Label5.TabIndex = 21;
			this.Label5.Text = "Calculated Fields";
			//
			//Label21
			//
			this.Label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label21.AutoSize = true;
			this.Label21.BackColor = System.Drawing.Color.Transparent;
			this.Label21.Location = new System.Drawing.Point(3, 275);
			this.Label21.Name = "Label21";
			this.Label21.Size = new System.Drawing.Size(57, 15);
			this.Label21.TabIndex = 22;
			this.Label21.Text = "Group By";
			//
			//btnViewSave
			//
			this.btnViewSave.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnViewSave.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnViewSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnViewSave.Location = new System.Drawing.Point(423, 325);
			this.btnViewSave.Name = "btnViewSave";
			this.btnViewSave.Size = new System.Drawing.Size(125, 34);
			this.btnViewSave.TabIndex = 6;
			this.btnViewSave.Text = "Save View";
			this.btnViewSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnViewSave.UseVisualStyleBackColor = true;
			//
			//cboViewList
			//
			this.cboViewList.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboViewList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboViewList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboViewList.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel5.SetColumnSpan(this.cboViewList, 3);
			this.cboViewList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboViewList.ForeColor = System.Drawing.Color.Black;
			this.cboViewList.FormattingEnabled = true;
			this.cboViewList.Location = new System.Drawing.Point(112, 5);
			this.cboViewList.Name = "cboViewList";
			this.cboViewList.Size = new System.Drawing.Size(517, 23);
			this.cboViewList.Sorted = true;
			this.cboViewList.TabIndex = 0;
			//
			//txtViewQry
			//
			this.txtViewQry.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtViewQry.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel5.SetColumnSpan(this.txtViewQry, 4);
			this.txtViewQry.Font = new System.Drawing.Font("Courier New", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtViewQry.ForeColor = System.Drawing.Color.MediumBlue;
			this.txtViewQry.Location = new System.Drawing.Point(112, 43);
			this.txtViewQry.Multiline = true;
			this.txtViewQry.Name = "txtViewQry";
			this.txtViewQry.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtViewQry.Size = new System.Drawing.Size(548, 142);
			this.txtViewQry.TabIndex = 2;
			//
			//txtViewCalc
			//
			this.txtViewCalc.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtViewCalc.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel5.SetColumnSpan(this.txtViewCalc, 4);
			this.txtViewCalc.Font = new System.Drawing.Font("Courier New", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtViewCalc.ForeColor = System.Drawing.Color.Red;
			this.txtViewCalc.Location = new System.Drawing.Point(112, 191);
			this.txtViewCalc.Multiline = true;
			this.txtViewCalc.Name = "txtViewCalc";
			this.txtViewCalc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtViewCalc.Size = new System.Drawing.Size(548, 57);
			this.txtViewCalc.TabIndex = 3;
			//
			//txtViewGrp
			//
			this.txtViewGrp.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtViewGrp.BackColor = System.Drawing.Color.White;
			this.TableLayoutPanel5.SetColumnSpan(this.txtViewGrp, 4);
			this.txtViewGrp.Font = new System.Drawing.Font("Courier New", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtViewGrp.ForeColor = System.Drawing.Color.Purple;
			this.txtViewGrp.Location = new System.Drawing.Point(112, 254);
			this.txtViewGrp.Multiline = true;
			this.txtViewGrp.Name = "txtViewGrp";
			this.txtViewGrp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtViewGrp.Size = new System.Drawing.Size(548, 57);
			this.txtViewGrp.TabIndex = 4;
			//
			//btnViewEdit
			//
			this.btnViewEdit.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnViewEdit.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnViewEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnViewEdit.Location = new System.Drawing.Point(16, 97);
			this.btnViewEdit.Name = "btnViewEdit";
			this.btnViewEdit.Size = new System.Drawing.Size(76, 34);
			this.btnViewEdit.TabIndex = 6;
			this.btnViewEdit.Text = "Edit Filter";
			this.btnViewEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnViewEdit.UseVisualStyleBackColor = true;
			//
			//TabPage4
			//
			this.TabPage4.Controls.Add(this.lblScripts);
			this.TabPage4.Controls.Add(this.tblPanelScripts);
			this.TabPage4.Location = new System.Drawing.Point(4, 24);
			this.TabPage4.Name = "TabPage4";
			this.TabPage4.Size = new System.Drawing.Size(732, 421);
			this.TabPage4.TabIndex = 8;
			this.TabPage4.Text = "Schema / Data Scripts";
			this.TabPage4.UseVisualStyleBackColor = true;
			//
			//lblScripts
			//
			this.lblScripts.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblScripts.AutoSize = true;
			this.lblScripts.BackColor = System.Drawing.Color.Transparent;
			this.lblScripts.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblScripts.ForeColor = System.Drawing.Color.Red;
			this.lblScripts.Location = new System.Drawing.Point(164, 61);
			this.lblScripts.Name = "lblScripts";
			this.lblScripts.Size = new System.Drawing.Size(379, 15);
			this.lblScripts.TabIndex = 24;
			this.lblScripts.Text = "You must have Administrator Access to Create and/or Run Scripts";
			//
			//tblPanelScripts
			//
			this.tblPanelScripts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tblPanelScripts.BackColor = System.Drawing.Color.Transparent;
			this.tblPanelScripts.ColumnCount = 7;
			this.tblPanelScripts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblPanelScripts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100.0f));
			this.tblPanelScripts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblPanelScripts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblPanelScripts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblPanelScripts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblPanelScripts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tblPanelScripts.Controls.Add(this.btnScriptDelete, 4, 1);
			this.tblPanelScripts.Controls.Add(this.Label6, 0, 1);
			this.tblPanelScripts.Controls.Add(this.btnRunScript, 2, 7);
			this.tblPanelScripts.Controls.Add(this.btnSaveScript, 3, 7);
			this.tblPanelScripts.Controls.Add(this.cboScripts, 1, 1);
			this.tblPanelScripts.Controls.Add(this.txtScripts, 1, 3);
			this.tblPanelScripts.Controls.Add(this.btnEditScript, 0, 3);
			this.tblPanelScripts.Controls.Add(this.txtScriptDesc, 1, 5);
			this.tblPanelScripts.Controls.Add(this.Label14, 0, 5);
			this.tblPanelScripts.Controls.Add(this.Label23, 0, 0);
			this.tblPanelScripts.Location = new System.Drawing.Point(16, 14);
			this.tblPanelScripts.Name = "tblPanelScripts";
			this.tblPanelScripts.RowCount = 9;
			this.tblPanelScripts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35.0f));
			this.tblPanelScripts.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelScripts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10.0f));
			this.tblPanelScripts.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelScripts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10.0f));
			this.tblPanelScripts.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelScripts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10.0f));
			this.tblPanelScripts.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelScripts.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblPanelScripts.Size = new System.Drawing.Size(701, 404);
			this.tblPanelScripts.TabIndex = 0;
			//
			//btnScriptDelete
			//
			this.btnScriptDelete.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnScriptDelete.AutoSize = true;
			this.btnScriptDelete.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnScriptDelete.Image = (System.Drawing.Image)resources.GetObject("btnScriptDelete.Image");
			this.btnScriptDelete.Location = new System.Drawing.Point(614, 38);
			this.btnScriptDelete.Name = "btnScriptDelete";
			this.btnScriptDelete.Size = new System.Drawing.Size(26, 26);
			this.btnScriptDelete.TabIndex = 1;
			this.btnScriptDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnScriptDelete.UseVisualStyleBackColor = true;
			//
			//Label6
			//
			this.Label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label6.AutoSize = true;
			this.Label6.BackColor = System.Drawing.Color.Transparent;
			this.Label6.Location = new System.Drawing.Point(3, 43);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(82, 15);
			this.Label6.TabIndex = 20;
			this.Label6.Text = "Saved Scripts";
			//
			//btnRunScript
			//
			this.btnRunScript.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnRunScript.AutoSize = true;
			this.btnRunScript.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRunScript.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnRunScript.Location = new System.Drawing.Point(191, 334);
			this.btnRunScript.Name = "btnRunScript";
			this.btnRunScript.Size = new System.Drawing.Size(125, 34);
			this.btnRunScript.TabIndex = 4;
			this.btnRunScript.Text = "Run Script";
			this.btnRunScript.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnRunScript.UseVisualStyleBackColor = true;
			//
			//btnSaveScript
			//
			this.btnSaveScript.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnSaveScript.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSaveScript.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSaveScript.Location = new System.Drawing.Point(402, 334);
			this.btnSaveScript.Name = "btnSaveScript";
			this.btnSaveScript.Size = new System.Drawing.Size(125, 34);
			this.btnSaveScript.TabIndex = 5;
			this.btnSaveScript.Text = "Save Script";
			this.btnSaveScript.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnSaveScript.UseVisualStyleBackColor = true;
			//
			//cboScripts
			//
			this.cboScripts.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cboScripts.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboScripts.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboScripts.BackColor = System.Drawing.Color.White;
			this.tblPanelScripts.SetColumnSpan(this.cboScripts, 3);
			this.cboScripts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboScripts.ForeColor = System.Drawing.Color.Black;
			this.cboScripts.FormattingEnabled = true;
			this.cboScripts.Location = new System.Drawing.Point(91, 39);
			this.cboScripts.Name = "cboScripts";
			this.cboScripts.Size = new System.Drawing.Size(517, 23);
			this.cboScripts.Sorted = true;
			this.cboScripts.TabIndex = 0;
			//
			//txtScripts
			//
			this.txtScripts.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtScripts.BackColor = System.Drawing.Color.White;
			this.tblPanelScripts.SetColumnSpan(this.txtScripts, 4);
			this.txtScripts.Font = new System.Drawing.Font("Courier New", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtScripts.ForeColor = System.Drawing.Color.MediumBlue;
			this.txtScripts.Location = new System.Drawing.Point(91, 80);
			this.txtScripts.Multiline = true;
			this.txtScripts.Name = "txtScripts";
			this.txtScripts.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtScripts.Size = new System.Drawing.Size(548, 148);
			this.txtScripts.TabIndex = 2;
			//
			//btnEditScript
			//
			this.btnEditScript.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnEditScript.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEditScript.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnEditScript.Location = new System.Drawing.Point(6, 137);
			this.btnEditScript.Name = "btnEditScript";
			this.btnEditScript.Size = new System.Drawing.Size(76, 34);
			this.btnEditScript.TabIndex = 6;
			this.btnEditScript.Text = "Edit Script";
			this.btnEditScript.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnEditScript.UseVisualStyleBackColor = true;
			//
			//txtScriptDesc
			//
			this.txtScriptDesc.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtScriptDesc.BackColor = System.Drawing.Color.White;
			this.tblPanelScripts.SetColumnSpan(this.txtScriptDesc, 4);
			this.txtScriptDesc.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtScriptDesc.ForeColor = System.Drawing.Color.Black;
			this.txtScriptDesc.Location = new System.Drawing.Point(91, 244);
			this.txtScriptDesc.Multiline = true;
			this.txtScriptDesc.Name = "txtScriptDesc";
			this.txtScriptDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtScriptDesc.Size = new System.Drawing.Size(548, 74);
			this.txtScriptDesc.TabIndex = 3;
			//
			//Label14
			//
			this.Label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label14.AutoSize = true;
			this.Label14.BackColor = System.Drawing.Color.Transparent;
			this.Label14.Location = new System.Drawing.Point(3, 273);
			this.Label14.Name = "Label14";
			this.Label14.Size = new System.Drawing.Size(70, 15);
			this.Label14.TabIndex = 22;
			this.Label14.Text = "Description";
			//
			//Label23
			//
			this.Label23.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label23.AutoSize = true;
			this.Label23.BackColor = System.Drawing.Color.Transparent;
			this.tblPanelScripts.SetColumnSpan(this.Label23, 5);
			this.Label23.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label23.Location = new System.Drawing.Point(3, 10);
			this.Label23.Name = "Label23";
			this.Label23.Size = new System.Drawing.Size(561, 15);
			this.Label23.TabIndex = 23;
			this.Label23.Text = "Supported Types:  SELECT, UPDATE, INSERT INTO, DELETE FROM, DROP, ALTER (SQL / A" + "ccess Only)";
			//
			//dlgPrint
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96.0f, 96.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(764, 530);
			this.ControlBox = false;
			this.Controls.Add(this.TabControl1);
			this.Controls.Add(this.ToolStrip1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", 9.0f);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(779, 569);
			this.Name = "dlgPrint";
			this.Text = "Reports, Labels, Charts & Views";
			this.ToolStrip1.ResumeLayout(false);
			this.ToolStrip1.PerformLayout();
			this.TabControl1.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TableLayoutPanel3.ResumeLayout(false);
			this.TableLayoutPanel3.PerformLayout();
			this.TableLayoutPanel4.ResumeLayout(false);
			this.TableLayoutPanel4.PerformLayout();
			this.TabPage7.ResumeLayout(false);
			this.pnlDocs.ResumeLayout(false);
			this.pnlDocs.PerformLayout();
			this.TableLayoutPanel7.ResumeLayout(false);
			this.TabPage5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pShipping6)).EndInit();
			this.TableLayoutPanel2.ResumeLayout(false);
			this.TableLayoutPanel2.PerformLayout();
			this.grpLblPreview.ResumeLayout(false);
			this.grpLblPreview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLblDisplay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pPriceTags)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pShipping)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pReturn)).EndInit();
			this.TabPage2.ResumeLayout(false);
			this.tblPanelCalendar.ResumeLayout(false);
			this.tblPanelCalendar.PerformLayout();
			this.TabPage6.ResumeLayout(false);
			this.TableLayoutPanel1.ResumeLayout(false);
			this.TableLayoutPanel1.PerformLayout();
			this.TabPage3.ResumeLayout(false);
			this.TableLayoutPanel5.ResumeLayout(false);
			this.TableLayoutPanel5.PerformLayout();
			this.TabPage4.ResumeLayout(false);
			this.TabPage4.PerformLayout();
			this.tblPanelScripts.ResumeLayout(false);
			this.tblPanelScripts.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
