/*
 * Shows a modal preferences dialog that loads user settings from gPrefs and related globals into
 * its controls, lets the user edit them, and writes them back. ShowUserPrefs drives the sequence:
 * ReadSettings fills the controls, then ShowDialog blocks until btnOK passes ValidateInput and
 * sets DialogResult, and finally SaveSettings copies control values back into gPrefs. Some
 * settings do not wait for SaveSettings: the color buttons, the chart-style and Outlook checkboxes
 * and the image-size checkboxes write to gPrefs from their event handlers as soon as they change.
 * The control properties attach those handlers when InitializeComponent assigns them. Inherited
 * flags such as _isLoaded and _hasChanges track whether edits happened after loading.
 */
#pragma warning disable 0219
#pragma warning disable 0414

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// Marks the class as designer-generated; the form derives from baseDlg and reads and writes
    /// the inherited members _isLoaded, _hasChanges, _isClosing, _myName and _backcolorDark.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    internal class dlgPrefs : baseDlg
    {
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private bool _reloadToolbar;

        /// <summary>
        /// InitializeComponent assigns every control through the event-wiring properties, so all
        /// Click and CheckedChanged handlers are attached by the time the constructor returns.
        /// </summary>
        public dlgPrefs()
        {
            _reloadToolbar = false;
            InitializeComponent();
        }
        /// <summary>
        /// Calls base.Dispose in the finally block so the base form is still torn down if disposing
        /// components throws; components is disposed only on an explicit Dispose, where disposing
        /// is true.
        /// </summary>
        [DebuggerNonUserCode()]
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
        /// <summary>
        /// Creates every control and suspends layout on the form and on each table panel while
        /// properties are set. It then resumes and performs layout once at the end, so the grid is
        /// not recalculated after every addition. tblPanel1 is the main grid of 7 columns and 19
        /// rows: Controls.Add(control, column, row) places each control, and SetRowSpan or
        /// SetColumnSpan widen it. For example, chkTabs sits at column 5, row 9 and spans 9 rows.
        /// Nested panels group the Outlook, image-size and document-backup options.
        /// AutoScaleMode.Dpi against a 96 DPI base rescales the layout on other screen settings,
        /// and ControlBox false removes the title-bar close button.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(dlgPrefs));
            this.btnOK = new ToolStripButton();
            this.ToolStrip1 = new ToolStrip();
            this.sepCustom = new ToolStripSeparator();
            this.Label1 = new Label();
            this.chkUseOutlook = new CheckBox();
            this.btnBackColorDef = new Button();
            this.Label5 = new Label();
            this.tblPanel1 = new TableLayoutPanel();
            this.chkTabs = new CheckedListBox();
            this.Label3 = new Label();
            this.TableLayoutPanel2 = new TableLayoutPanel();
            this.Label16 = new Label();
            this.chkRTFBackup = new CheckBox();
            this.TableLayoutPanel3 = new TableLayoutPanel();
            this.Label13 = new Label();
            this.txtRTFBackup = new TextBox();
            this.chkRTFCleanup = new CheckBox();
            this.btnScanner = new Button();
            this.btnBackColorCustom = new Button();
            this.chkReqFldsBold = new CheckBox();
            this.btnGridSelColorDef = new Button();
            this.btnGridSelColorCustom = new Button();
            this.Label2 = new Label();
            this.btnReqFldsDefClr = new Button();
            this.btnReqFldsColor = new Button();
            this.cboProgBar = new ComboBox();
            this.cboScreenDPI = new ComboBox();
            this.Label8 = new Label();
            this.Label9 = new Label();
            this.chkTbls = new CheckedListBox();
            this.Label6 = new Label();
            this.tblPanelOutlook = new TableLayoutPanel();
            this.Label10 = new Label();
            this.optAttachAll = new RadioButton();
            this.optAttachExcludeAll = new RadioButton();
            this.optAttachExcludeSize = new RadioButton();
            this.TableLayoutPanel1 = new TableLayoutPanel();
            this.Label11 = new Label();
            this.txtAttachSize = new TextBox();
            this.Label12 = new Label();
            this.chkSaveMMDocs = new CheckBox();
            this.tblColumn3 = new TableLayoutPanel();
            this.chkChartStyle = new CheckBox();
            this.pnlSizes = new TableLayoutPanel();
            this.Label4 = new Label();
            this.chkImgSizeNone = new CheckBox();
            this.chkImgSize320 = new CheckBox();
            this.chkImgSize480 = new CheckBox();
            this.chkImgSize640 = new CheckBox();
            this.chkImgSize800 = new CheckBox();
            this.chkImgSize1024 = new CheckBox();
            this.chkSelectEmptyField = new CheckBox();
            this.ToolStrip1.SuspendLayout();
            this.tblPanel1.SuspendLayout();
            this.TableLayoutPanel2.SuspendLayout();
            this.TableLayoutPanel3.SuspendLayout();
            this.tblPanelOutlook.SuspendLayout();
            this.TableLayoutPanel1.SuspendLayout();
            this.pnlSizes.SuspendLayout();
            this.SuspendLayout();
            //
            //btnOK
            //
            this.btnOK.Font = new Font("Arial", Convert.ToSingle(9.0), FontStyle.Regular, GraphicsUnit.Point,
                    System.Convert.ToByte(0));
            this.btnOK.Image = ((Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageTransparentColor = Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(44, 22);
            this.btnOK.Text = "OK";
            //
            //ToolStrip1
            //
            this.ToolStrip1.Font = new Font("Arial", Convert.ToSingle(9.0));
            this.ToolStrip1.Items.AddRange(new ToolStripItem[] { this.btnOK, this.sepCustom });
            this.ToolStrip1.Location = new Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new Size(919, 25);
            this.ToolStrip1.TabIndex = 0;
            this.ToolStrip1.Text = "ToolStrip1";
            //
            //sepCustom
            //
            this.sepCustom.Name = "sepCustom";
            this.sepCustom.Size = new Size(6, 25);
            //
            //Label1
            //
            this.Label1.Anchor = AnchorStyles.Left;
            this.Label1.AutoSize = true;
            this.tblPanel1.SetColumnSpan(this.Label1, 3);
            this.Label1.Font = new Font("Arial", Convert.ToSingle(9.0), FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, Convert.ToByte(0));
            this.Label1.Location = new Point(3, 64);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(121, 15);
            this.Label1.TabIndex = 547;
            this.Label1.Text = "Grid Selection Color";
            //
            //chkUseOutlook
            //
            this.chkUseOutlook.Anchor = AnchorStyles.Left;
            this.chkUseOutlook.AutoSize = true;
            this.chkUseOutlook.BackColor = Color.Transparent;
            this.tblPanelOutlook.SetColumnSpan(this.chkUseOutlook, 3);
            this.chkUseOutlook.Location = new Point(3, 3);
            this.chkUseOutlook.Name = "chkUseOutlook";
            this.chkUseOutlook.Size = new Size(171, 19);
            this.chkUseOutlook.TabIndex = 0;
            this.chkUseOutlook.Text = "Enable Outlook Integration";
            this.chkUseOutlook.UseVisualStyleBackColor = false;
            //
            //btnBackColorDef
            //
            this.btnBackColorDef.Anchor = AnchorStyles.Left;
            this.btnBackColorDef.Font = new Font("Arial", Convert.ToSingle(8.25), FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            this.btnBackColorDef.Location = new Point(23, 28);
            this.btnBackColorDef.Name = "btnBackColorDef";
            this.btnBackColorDef.Size = new Size(135, 28);
            this.btnBackColorDef.TabIndex = 0;
            this.btnBackColorDef.Text = "Set to Default";
            this.btnBackColorDef.UseVisualStyleBackColor = true;
            //
            //Label5
            //
            this.Label5.Anchor = AnchorStyles.Left;
            this.Label5.AutoSize = true;
            this.tblPanel1.SetColumnSpan(this.Label5, 2);
            this.Label5.Font = new Font("Arial", Convert.ToSingle(9.0), FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, Convert.ToByte(0));
            this.Label5.Location = new Point(3, 5);
            this.Label5.Name = "Label5";
            this.Label5.Size = new Size(110, 15);
            this.Label5.TabIndex = 534;
            this.Label5.Text = "Background Color";
            //
            //tblPanel1
            //
            this.tblPanel1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.tblPanel1.BackColor = Color.Transparent;
            this.tblPanel1.ColumnCount = 7;
            this.tblPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            this.tblPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tblPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tblPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40f));
            this.tblPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tblPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tblPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tblPanel1.Controls.Add(this.chkTabs, 5, 9);
            this.tblPanel1.Controls.Add(this.Label3, 5, 0);
            this.tblPanel1.Controls.Add(this.TableLayoutPanel2, 4, 14);
            this.tblPanel1.Controls.Add(this.btnScanner, 1, 13);
            this.tblPanel1.Controls.Add(this.Label5, 0, 0);
            this.tblPanel1.Controls.Add(this.btnBackColorDef, 1, 1);
            this.tblPanel1.Controls.Add(this.btnBackColorCustom, 2, 1);
            this.tblPanel1.Controls.Add(this.chkReqFldsBold, 1, 6);
            this.tblPanel1.Controls.Add(this.Label1, 0, 2);
            this.tblPanel1.Controls.Add(this.btnGridSelColorDef, 1, 3);
            this.tblPanel1.Controls.Add(this.btnGridSelColorCustom, 2, 3);
            this.tblPanel1.Controls.Add(this.Label2, 0, 4);
            this.tblPanel1.Controls.Add(this.btnReqFldsDefClr, 1, 5);
            this.tblPanel1.Controls.Add(this.btnReqFldsColor, 2, 5);
            this.tblPanel1.Controls.Add(this.cboProgBar, 1, 11);
            this.tblPanel1.Controls.Add(this.cboScreenDPI, 1, 9);
            this.tblPanel1.Controls.Add(this.Label8, 1, 8);
            this.tblPanel1.Controls.Add(this.Label9, 1, 10);
            this.tblPanel1.Controls.Add(this.chkTbls, 5, 1);
            this.tblPanel1.Controls.Add(this.Label6, 5, 8);
            this.tblPanel1.Controls.Add(this.tblPanelOutlook, 4, 9);
            this.tblPanel1.Controls.Add(this.Label12, 0, 14);
            this.tblPanel1.Controls.Add(this.chkSaveMMDocs, 1, 15);
            this.tblPanel1.Controls.Add(this.tblColumn3, 6, 5);
            this.tblPanel1.Controls.Add(this.chkChartStyle, 4, 0);
            this.tblPanel1.Controls.Add(this.pnlSizes, 4, 1);
            this.tblPanel1.Controls.Add(this.chkSelectEmptyField, 1, 17);
            this.tblPanel1.Location = new Point(18, 42);
            this.tblPanel1.Name = "tblPanel1";
            this.tblPanel1.RowCount = 19;
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanel1.RowStyles.Add(new RowStyle());
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanel1.RowStyles.Add(new RowStyle());
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanel1.RowStyles.Add(new RowStyle());
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanel1.RowStyles.Add(new RowStyle());
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanel1.RowStyles.Add(new RowStyle());
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanel1.RowStyles.Add(new RowStyle());
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanel1.RowStyles.Add(new RowStyle());
            this.tblPanel1.Size = new Size(889, 572);
            this.tblPanel1.TabIndex = 1;
            //
            //chkTabs
            //
            this.chkTabs.BackColor = Color.White;
            this.chkTabs.ForeColor = Color.Black;
            this.chkTabs.FormattingEnabled = true;
            this.chkTabs.Location = new Point(644, 269);
            this.chkTabs.Name = "chkTabs";
            this.tblPanel1.SetRowSpan(this.chkTabs, 9);
            this.chkTabs.Size = new Size(209, 276);
            this.chkTabs.TabIndex = 17;
            //
            //Label3
            //
            this.Label3.Anchor = AnchorStyles.Left;
            this.Label3.AutoSize = true;
            this.Label3.Font = new Font("Arial", Convert.ToSingle(9.0), (FontStyle.Bold | FontStyle.Italic), GraphicsUnit.Point, Convert.ToByte(0));
            this.Label3.Location = new Point(644, 5);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(142, 15);
            this.Label3.TabIndex = 534;
            this.Label3.Text = "Display As Worksheets";
            //
            //TableLayoutPanel2
            //
            this.TableLayoutPanel2.ColumnCount = 3;
            this.TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            this.TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanel2.Controls.Add(this.Label16, 0, 0);
            this.TableLayoutPanel2.Controls.Add(this.chkRTFBackup, 1, 1);
            this.TableLayoutPanel2.Controls.Add(this.TableLayoutPanel3, 2, 1);
            this.TableLayoutPanel2.Controls.Add(this.chkRTFCleanup, 1, 2);
            this.TableLayoutPanel2.Location = new Point(345, 451);
            this.TableLayoutPanel2.Name = "TableLayoutPanel2";
            this.TableLayoutPanel2.RowCount = 3;
            this.tblPanel1.SetRowSpan(this.TableLayoutPanel2, 4);
            this.TableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.TableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.TableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.TableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.TableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.TableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.TableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.TableLayoutPanel2.Size = new Size(293, 90);
            this.TableLayoutPanel2.TabIndex = 15;
            //
            //Label16
            //
            this.Label16.Anchor = AnchorStyles.Left;
            this.Label16.AutoSize = true;
            this.TableLayoutPanel2.SetColumnSpan(this.Label16, 3);
            this.Label16.Font = new Font("Arial", Convert.ToSingle(9.0), (FontStyle.Bold | FontStyle.Italic), GraphicsUnit.Point, Convert.ToByte(0));
            this.Label16.Location = new Point(3, 5);
            this.Label16.Name = "Label16";
            this.Label16.Size = new Size(222, 15);
            this.Label16.TabIndex = 558;
            this.Label16.Text = "When Editing DocWriter Documents...";
            //
            //chkRTFBackup
            //
            this.chkRTFBackup.Anchor = AnchorStyles.Left;
            this.chkRTFBackup.AutoSize = true;
            this.chkRTFBackup.BackColor = Color.Transparent;
            this.chkRTFBackup.Location = new Point(23, 32);
            this.chkRTFBackup.Name = "chkRTFBackup";
            this.chkRTFBackup.Size = new Size(116, 19);
            this.chkRTFBackup.TabIndex = 0;
            this.chkRTFBackup.Text = "Auto-Save Every ";
            this.chkRTFBackup.UseVisualStyleBackColor = false;
            //
            //TableLayoutPanel3
            //
            this.TableLayoutPanel3.Anchor = AnchorStyles.Left;
            this.TableLayoutPanel3.AutoSize = true;
            this.TableLayoutPanel3.ColumnCount = 2;
            this.TableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanel3.Controls.Add(this.Label13, 1, 0);
            this.TableLayoutPanel3.Controls.Add(this.txtRTFBackup, 0, 0);
            this.TableLayoutPanel3.Location = new Point(145, 28);
            this.TableLayoutPanel3.Name = "TableLayoutPanel3";
            this.TableLayoutPanel3.RowCount = 1;
            this.TableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.TableLayoutPanel3.Size = new Size(113, 27);
            this.TableLayoutPanel3.TabIndex = 1;
            //
            //Label13
            //
            this.Label13.Anchor = AnchorStyles.Left;
            this.Label13.AutoSize = true;
            this.Label13.Font = new Font("Arial", Convert.ToSingle(9.0));
            this.Label13.Location = new Point(81, 6);
            this.Label13.Name = "Label13";
            this.Label13.Size = new Size(29, 15);
            this.Label13.TabIndex = 1;
            this.Label13.Text = "Min.";
            //
            //txtRTFBackup
            //
            this.txtRTFBackup.Anchor = AnchorStyles.Right;
            this.txtRTFBackup.Location = new Point(3, 3);
            this.txtRTFBackup.Name = "txtRTFBackup";
            this.txtRTFBackup.Size = new Size(72, 21);
            this.txtRTFBackup.TabIndex = 0;
            //
            //chkRTFCleanup
            //
            this.chkRTFCleanup.Anchor = AnchorStyles.Left;
            this.chkRTFCleanup.AutoSize = true;
            this.chkRTFCleanup.BackColor = Color.Transparent;
            this.TableLayoutPanel2.SetColumnSpan(this.chkRTFCleanup, 2);
            this.chkRTFCleanup.Location = new Point(23, 64);
            this.chkRTFCleanup.Name = "chkRTFCleanup";
            this.chkRTFCleanup.Size = new Size(191, 19);
            this.chkRTFCleanup.TabIndex = 2;
            this.chkRTFCleanup.Text = "Clear Backup Folder on Close";
            this.chkRTFCleanup.UseVisualStyleBackColor = false;
            //
            //btnScanner
            //
            this.btnScanner.Anchor = AnchorStyles.None;
            this.tblPanel1.SetColumnSpan(this.btnScanner, 2);
            this.btnScanner.Font = new Font("Arial", Convert.ToSingle(8.25), FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            this.btnScanner.Location = new Point(63, 397);
            this.btnScanner.Name = "btnScanner";
            this.btnScanner.Size = new Size(196, 28);
            this.btnScanner.TabIndex = 9;
            this.btnScanner.Text = "Select Scanner";
            this.btnScanner.UseVisualStyleBackColor = true;
            //
            //btnBackColorCustom
            //
            this.btnBackColorCustom.Anchor = AnchorStyles.Left;
            this.btnBackColorCustom.Font = new Font("Arial", Convert.ToSingle(8.25), FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            this.btnBackColorCustom.Location = new Point(164, 28);
            this.btnBackColorCustom.Name = "btnBackColorCustom";
            this.btnBackColorCustom.Size = new Size(135, 28);
            this.btnBackColorCustom.TabIndex = 1;
            this.btnBackColorCustom.Text = "Choose Custom Color";
            this.btnBackColorCustom.UseVisualStyleBackColor = true;
            //
            //chkReqFldsBold
            //
            this.chkReqFldsBold.Anchor = AnchorStyles.Left;
            this.chkReqFldsBold.AutoSize = true;
            this.chkReqFldsBold.BackColor = Color.Transparent;
            this.tblPanel1.SetColumnSpan(this.chkReqFldsBold, 2);
            this.chkReqFldsBold.Location = new Point(23, 209);
            this.chkReqFldsBold.Name = "chkReqFldsBold";
            this.chkReqFldsBold.Size = new Size(272, 19);
            this.chkReqFldsBold.TabIndex = 6;
            this.chkReqFldsBold.Text = "Show Required Fields on Forms in Bold Font";
            this.chkReqFldsBold.UseVisualStyleBackColor = false;
            //
            //btnGridSelColorDef
            //
            this.btnGridSelColorDef.Anchor = AnchorStyles.Left;
            this.btnGridSelColorDef.Font = new Font("Arial", Convert.ToSingle(8.25), FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            this.btnGridSelColorDef.Location = new Point(23, 87);
            this.btnGridSelColorDef.Name = "btnGridSelColorDef";
            this.btnGridSelColorDef.Size = new Size(135, 28);
            this.btnGridSelColorDef.TabIndex = 2;
            this.btnGridSelColorDef.Text = "Set to Default";
            this.btnGridSelColorDef.UseVisualStyleBackColor = true;
            //
            //btnGridSelColorCustom
            //
            this.btnGridSelColorCustom.Anchor = AnchorStyles.Left;
            this.btnGridSelColorCustom.Font = new Font("Arial", Convert.ToSingle(8.25), FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            this.btnGridSelColorCustom.Location = new Point(164, 87);
            this.btnGridSelColorCustom.Name = "btnGridSelColorCustom";
            this.btnGridSelColorCustom.Size = new Size(135, 28);
            this.btnGridSelColorCustom.TabIndex = 3;
            this.btnGridSelColorCustom.Text = "Choose Custom Color";
            this.btnGridSelColorCustom.UseVisualStyleBackColor = true;
            //
            //Label2
            //
            this.Label2.Anchor = AnchorStyles.Left;
            this.Label2.AutoSize = true;
            this.tblPanel1.SetColumnSpan(this.Label2, 3);
            this.Label2.Font = new Font("Arial", Convert.ToSingle(9.0), (FontStyle.Bold | FontStyle.Italic), GraphicsUnit.Point, Convert.ToByte(0));
            this.Label2.Location = new Point(3, 123);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(184, 15);
            this.Label2.TabIndex = 548;
            this.Label2.Text = "Required Fields Highlight Color";
            //
            //btnReqFldsDefClr
            //
            this.btnReqFldsDefClr.Anchor = AnchorStyles.Left;
            this.btnReqFldsDefClr.Font = new Font("Arial", Convert.ToSingle(8.25), FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            this.btnReqFldsDefClr.Location = new Point(23, 160);
            this.btnReqFldsDefClr.Name = "btnReqFldsDefClr";
            this.btnReqFldsDefClr.Size = new Size(135, 28);
            this.btnReqFldsDefClr.TabIndex = 4;
            this.btnReqFldsDefClr.Text = "Set to Default";
            this.btnReqFldsDefClr.UseVisualStyleBackColor = true;
            //
            //btnReqFldsColor
            //
            this.btnReqFldsColor.Anchor = AnchorStyles.Left;
            this.btnReqFldsColor.Font = new Font("Arial", Convert.ToSingle(8.25), FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            this.btnReqFldsColor.Location = new Point(164, 160);
            this.btnReqFldsColor.Name = "btnReqFldsColor";
            this.btnReqFldsColor.Size = new Size(135, 28);
            this.btnReqFldsColor.TabIndex = 5;
            this.btnReqFldsColor.Text = "Choose Custom Color";
            this.btnReqFldsColor.UseVisualStyleBackColor = true;
            //
            //cboProgBar
            //
            this.cboProgBar.Anchor = AnchorStyles.None;
            this.cboProgBar.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cboProgBar.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cboProgBar.BackColor = Color.White;
            this.tblPanel1.SetColumnSpan(this.cboProgBar, 2);
            this.cboProgBar.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboProgBar.ForeColor = Color.Black;
            this.cboProgBar.FormattingEnabled = true;
            this.cboProgBar.Location = new Point(63, 323);
            this.cboProgBar.Name = "cboProgBar";
            this.cboProgBar.Size = new Size(196, 23);
            this.cboProgBar.TabIndex = 8;
            //
            //cboScreenDPI
            //
            this.cboScreenDPI.Anchor = AnchorStyles.None;
            this.cboScreenDPI.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cboScreenDPI.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cboScreenDPI.BackColor = Color.White;
            this.tblPanel1.SetColumnSpan(this.cboScreenDPI, 2);
            this.cboScreenDPI.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboScreenDPI.ForeColor = Color.Black;
            this.cboScreenDPI.FormattingEnabled = true;
            this.cboScreenDPI.Location = new Point(63, 269);
            this.cboScreenDPI.Name = "cboScreenDPI";
            this.cboScreenDPI.Size = new Size(196, 23);
            this.cboScreenDPI.TabIndex = 7;
            //
            //Label8
            //
            this.Label8.Anchor = AnchorStyles.None;
            this.Label8.AutoSize = true;
            this.tblPanel1.SetColumnSpan(this.Label8, 2);
            this.Label8.Font = new Font("Arial", Convert.ToSingle(9.0), (FontStyle.Bold | FontStyle.Italic), GraphicsUnit.Point, Convert.ToByte(0));
            this.Label8.Location = new Point(92, 246);
            this.Label8.Name = "Label8";
            this.Label8.Size = new Size(137, 15);
            this.Label8.TabIndex = 553;
            this.Label8.Text = "Screen Display Setting";
            //
            //Label9
            //
            this.Label9.Anchor = AnchorStyles.None;
            this.Label9.AutoSize = true;
            this.tblPanel1.SetColumnSpan(this.Label9, 2);
            this.Label9.Font = new Font("Arial", Convert.ToSingle(9.0), (FontStyle.Bold | FontStyle.Italic), GraphicsUnit.Point, Convert.ToByte(0));
            this.Label9.Location = new Point(98, 300);
            this.Label9.Name = "Label9";
            this.Label9.Size = new Size(125, 15);
            this.Label9.TabIndex = 555;
            this.Label9.Text = "Locate Progress Bar";
            //
            //chkTbls
            //
            this.chkTbls.BackColor = Color.White;
            this.chkTbls.ForeColor = Color.Black;
            this.chkTbls.FormattingEnabled = true;
            this.chkTbls.Location = new Point(644, 28);
            this.chkTbls.Name = "chkTbls";
            this.tblPanel1.SetRowSpan(this.chkTbls, 6);
            this.chkTbls.Size = new Size(209, 164);
            this.chkTbls.TabIndex = 16;
            //
            //Label6
            //
            this.Label6.Anchor = AnchorStyles.Left;
            this.Label6.AutoSize = true;
            this.Label6.Font = new Font("Arial", Convert.ToSingle(9.0), (FontStyle.Bold | FontStyle.Italic), GraphicsUnit.Point, Convert.ToByte(0));
            this.Label6.Location = new Point(644, 246);
            this.Label6.Name = "Label6";
            this.Label6.Size = new Size(175, 15);
            this.Label6.TabIndex = 556;
            this.Label6.Text = "Show Parent Form on 1st Tab";
            //
            //tblPanelOutlook
            //
            this.tblPanelOutlook.ColumnCount = 3;
            this.tblPanelOutlook.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25f));
            this.tblPanelOutlook.ColumnStyles.Add(new ColumnStyle());
            this.tblPanelOutlook.ColumnStyles.Add(new ColumnStyle());
            this.tblPanelOutlook.Controls.Add(this.Label10, 0, 1);
            this.tblPanelOutlook.Controls.Add(this.optAttachAll, 1, 2);
            this.tblPanelOutlook.Controls.Add(this.optAttachExcludeAll, 1, 3);
            this.tblPanelOutlook.Controls.Add(this.optAttachExcludeSize, 1, 4);
            this.tblPanelOutlook.Controls.Add(this.TableLayoutPanel1, 1, 5);
            this.tblPanelOutlook.Controls.Add(this.chkUseOutlook, 0, 0);
            this.tblPanelOutlook.Location = new Point(345, 269);
            this.tblPanelOutlook.Name = "tblPanelOutlook";
            this.tblPanelOutlook.RowCount = 6;
            this.tblPanel1.SetRowSpan(this.tblPanelOutlook, 5);
            this.tblPanelOutlook.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanelOutlook.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblPanelOutlook.RowStyles.Add(new RowStyle());
            this.tblPanelOutlook.RowStyles.Add(new RowStyle());
            this.tblPanelOutlook.RowStyles.Add(new RowStyle());
            this.tblPanelOutlook.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tblPanelOutlook.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tblPanelOutlook.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tblPanelOutlook.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tblPanelOutlook.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tblPanelOutlook.Size = new Size(293, 157);
            this.tblPanelOutlook.TabIndex = 14;
            //
            //Label10
            //
            this.Label10.Anchor = AnchorStyles.Left;
            this.Label10.AutoSize = true;
            this.tblPanelOutlook.SetColumnSpan(this.Label10, 2);
            this.Label10.Font = new Font("Arial", Convert.ToSingle(9.0), (FontStyle.Bold | FontStyle.Italic), GraphicsUnit.Point, Convert.ToByte(0));
            this.Label10.Location = new Point(3, 30);
            this.Label10.Name = "Label10";
            this.Label10.Size = new Size(208, 15);
            this.Label10.TabIndex = 556;
            this.Label10.Text = "When Attaching Outlook Messages";
            //
            //optAttachAll
            //
            this.optAttachAll.Anchor = AnchorStyles.Left;
            this.optAttachAll.AutoSize = true;
            this.tblPanelOutlook.SetColumnSpan(this.optAttachAll, 2);
            this.optAttachAll.Location = new Point(28, 53);
            this.optAttachAll.Name = "optAttachAll";
            this.optAttachAll.Size = new Size(199, 19);
            this.optAttachAll.TabIndex = 1;
            this.optAttachAll.TabStop = true;
            this.optAttachAll.Text = "Always Include ALL Attachments";
            this.optAttachAll.UseVisualStyleBackColor = true;
            //
            //optAttachExcludeAll
            //
            this.optAttachExcludeAll.Anchor = AnchorStyles.Left;
            this.optAttachExcludeAll.AutoSize = true;
            this.tblPanelOutlook.SetColumnSpan(this.optAttachExcludeAll, 2);
            this.optAttachExcludeAll.Location = new Point(28, 78);
            this.optAttachExcludeAll.Name = "optAttachExcludeAll";
            this.optAttachExcludeAll.Size = new Size(228, 19);
            this.optAttachExcludeAll.TabIndex = 2;
            this.optAttachExcludeAll.TabStop = true;
            this.optAttachExcludeAll.Text = "Exclude ALL Attachments in Message";
            this.optAttachExcludeAll.UseVisualStyleBackColor = true;
            //
            //optAttachExcludeSize
            //
            this.optAttachExcludeSize.Anchor = AnchorStyles.Left;
            this.optAttachExcludeSize.AutoSize = true;
            this.tblPanelOutlook.SetColumnSpan(this.optAttachExcludeSize, 2);
            this.optAttachExcludeSize.Location = new Point(28, 103);
            this.optAttachExcludeSize.Name = "optAttachExcludeSize";
            this.optAttachExcludeSize.Size = new Size(254, 19);
            this.optAttachExcludeSize.TabIndex = 3;
            this.optAttachExcludeSize.TabStop = true;
            this.optAttachExcludeSize.Text = "Exclude IMAGE Attachments Smaller Than";
            this.optAttachExcludeSize.UseVisualStyleBackColor = true;
            //
            //TableLayoutPanel1
            //
            this.TableLayoutPanel1.Anchor = AnchorStyles.Right;
            this.TableLayoutPanel1.AutoSize = true;
            this.TableLayoutPanel1.ColumnCount = 2;
            this.TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanel1.Controls.Add(this.Label11, 1, 0);
            this.TableLayoutPanel1.Controls.Add(this.txtAttachSize, 0, 0);
            this.TableLayoutPanel1.Location = new Point(101, 128);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            this.TableLayoutPanel1.RowCount = 1;
            this.TableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.TableLayoutPanel1.Size = new Size(110, 26);
            this.TableLayoutPanel1.TabIndex = 4;
            //
            //Label11
            //
            this.Label11.Anchor = AnchorStyles.Left;
            this.Label11.AutoSize = true;
            this.Label11.Font = new Font("Arial", Convert.ToSingle(9.0));
            this.Label11.Location = new Point(84, 6);
            this.Label11.Name = "Label11";
            this.Label11.Size = new Size(23, 15);
            this.Label11.TabIndex = 1;
            this.Label11.Text = "KB";
            //
            //txtAttachSize
            //
            this.txtAttachSize.Anchor = AnchorStyles.Right;
            this.txtAttachSize.Location = new Point(3, 3);
            this.txtAttachSize.Name = "txtAttachSize";
            this.txtAttachSize.Size = new Size(75, 21);
            this.txtAttachSize.TabIndex = 0;
            //
            //Label12
            //
            this.Label12.Anchor = AnchorStyles.Left;
            this.Label12.AutoSize = true;
            this.tblPanel1.SetColumnSpan(this.Label12, 3);
            this.Label12.Font = new Font("Arial", Convert.ToSingle(9.0), FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, Convert.ToByte(0));
            this.Label12.Location = new Point(3, 453);
            this.Label12.Name = "Label12";
            this.Label12.Size = new Size(228, 15);
            this.Label12.TabIndex = 558;
            this.Label12.Text = "When Creating Mail Merge Documents";
            //
            //chkSaveMMDocs
            //
            this.chkSaveMMDocs.Anchor = AnchorStyles.Left;
            this.chkSaveMMDocs.AutoSize = true;
            this.chkSaveMMDocs.BackColor = Color.Transparent;
            this.tblPanel1.SetColumnSpan(this.chkSaveMMDocs, 2);
            this.chkSaveMMDocs.Location = new Point(23, 476);
            this.chkSaveMMDocs.Name = "chkSaveMMDocs";
            this.chkSaveMMDocs.Size = new Size(221, 19);
            this.chkSaveMMDocs.TabIndex = 10;
            this.chkSaveMMDocs.Text = "Save Each Copy in File Attachments";
            this.chkSaveMMDocs.UseVisualStyleBackColor = false;
            //
            //tblColumn3
            //
            this.tblColumn3.AutoSize = true;
            this.tblColumn3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tblColumn3.BackColor = Color.Transparent;
            this.tblColumn3.ColumnCount = 1;
            this.tblColumn3.ColumnStyles.Add(new ColumnStyle());
            this.tblColumn3.Location = new Point(859, 146);
            this.tblColumn3.Name = "tblColumn3";
            this.tblColumn3.RowCount = 9;
            this.tblColumn3.RowStyles.Add(new RowStyle());
            this.tblColumn3.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
            this.tblColumn3.RowStyles.Add(new RowStyle());
            this.tblColumn3.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
            this.tblColumn3.RowStyles.Add(new RowStyle());
            this.tblColumn3.RowStyles.Add(new RowStyle());
            this.tblColumn3.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
            this.tblColumn3.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.tblColumn3.RowStyles.Add(new RowStyle());
            this.tblColumn3.Size = new Size(0, 55);
            this.tblColumn3.TabIndex = 5;
            //
            //chkChartStyle
            //
            this.chkChartStyle.Anchor = AnchorStyles.Left;
            this.chkChartStyle.AutoSize = true;
            this.chkChartStyle.BackColor = Color.Transparent;
            this.chkChartStyle.Font = new Font("Arial", Convert.ToSingle(9.0), FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
            this.chkChartStyle.Location = new Point(345, 3);
            this.chkChartStyle.Name = "chkChartStyle";
            this.chkChartStyle.Size = new Size(196, 19);
            this.chkChartStyle.TabIndex = 12;
            this.chkChartStyle.Text = "Default Chart Style = Pie Chart";
            this.chkChartStyle.UseVisualStyleBackColor = false;
            //
            //pnlSizes
            //
            this.pnlSizes.AutoSize = true;
            this.pnlSizes.BackColor = Color.Transparent;
            this.pnlSizes.ColumnCount = 1;
            this.pnlSizes.ColumnStyles.Add(new ColumnStyle());
            this.pnlSizes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            this.pnlSizes.Controls.Add(this.Label4, 0, 0);
            this.pnlSizes.Controls.Add(this.chkImgSizeNone, 0, 1);
            this.pnlSizes.Controls.Add(this.chkImgSize320, 0, 2);
            this.pnlSizes.Controls.Add(this.chkImgSize480, 0, 3);
            this.pnlSizes.Controls.Add(this.chkImgSize640, 0, 4);
            this.pnlSizes.Controls.Add(this.chkImgSize800, 0, 5);
            this.pnlSizes.Controls.Add(this.chkImgSize1024, 0, 6);
            this.pnlSizes.Location = new Point(345, 28);
            this.pnlSizes.Name = "pnlSizes";
            this.pnlSizes.RowCount = 8;
            this.tblPanel1.SetRowSpan(this.pnlSizes, 5);
            this.pnlSizes.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            this.pnlSizes.RowStyles.Add(new RowStyle());
            this.pnlSizes.RowStyles.Add(new RowStyle());
            this.pnlSizes.RowStyles.Add(new RowStyle());
            this.pnlSizes.RowStyles.Add(new RowStyle());
            this.pnlSizes.RowStyles.Add(new RowStyle());
            this.pnlSizes.RowStyles.Add(new RowStyle());
            this.pnlSizes.RowStyles.Add(new RowStyle());
            this.pnlSizes.Size = new Size(134, 175);
            this.pnlSizes.TabIndex = 13;
            //
            //Label4
            //
            this.Label4.Anchor = AnchorStyles.Left;
            this.Label4.AutoSize = true;
            this.Label4.Font = new Font("Arial", Convert.ToSingle(9.0), FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, Convert.ToByte(0));
            this.Label4.Location = new Point(3, 5);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(128, 15);
            this.Label4.TabIndex = 0;
            this.Label4.Text = "Maximum Image Size";
            //
            //chkImgSizeNone
            //
            this.chkImgSizeNone.Anchor = AnchorStyles.Left;
            this.chkImgSizeNone.AutoSize = true;
            this.chkImgSizeNone.BackColor = Color.Transparent;
            this.chkImgSizeNone.Location = new Point(3, 28);
            this.chkImgSizeNone.Name = "chkImgSizeNone";
            this.chkImgSizeNone.Size = new Size(95, 19);
            this.chkImgSizeNone.TabIndex = 0;
            this.chkImgSizeNone.Text = "Don't Resize";
            this.chkImgSizeNone.UseVisualStyleBackColor = false;
            //
            //chkImgSize320
            //
            this.chkImgSize320.Anchor = AnchorStyles.Left;
            this.chkImgSize320.AutoSize = true;
            this.chkImgSize320.BackColor = Color.Transparent;
            this.chkImgSize320.Location = new Point(3, 53);
            this.chkImgSize320.Name = "chkImgSize320";
            this.chkImgSize320.Size = new Size(79, 19);
            this.chkImgSize320.TabIndex = 1;
            this.chkImgSize320.Text = "320 x 200";
            this.chkImgSize320.UseVisualStyleBackColor = false;
            //
            //chkImgSize480
            //
            this.chkImgSize480.Anchor = AnchorStyles.Left;
            this.chkImgSize480.AutoSize = true;
            this.chkImgSize480.BackColor = Color.Transparent;
            this.chkImgSize480.Location = new Point(3, 78);
            this.chkImgSize480.Name = "chkImgSize480";
            this.chkImgSize480.Size = new Size(79, 19);
            this.chkImgSize480.TabIndex = 2;
            this.chkImgSize480.Text = "480 x 320";
            this.chkImgSize480.UseVisualStyleBackColor = false;
            //
            //chkImgSize640
            //
            this.chkImgSize640.Anchor = AnchorStyles.Left;
            this.chkImgSize640.AutoSize = true;
            this.chkImgSize640.BackColor = Color.Transparent;
            this.chkImgSize640.Location = new Point(3, 103);
            this.chkImgSize640.Name = "chkImgSize640";
            this.chkImgSize640.Size = new Size(79, 19);
            this.chkImgSize640.TabIndex = 3;
            this.chkImgSize640.Text = "640 x 480";
            this.chkImgSize640.UseVisualStyleBackColor = false;
            //
            //chkImgSize800
            //
            this.chkImgSize800.Anchor = AnchorStyles.Left;
            this.chkImgSize800.AutoSize = true;
            this.chkImgSize800.BackColor = Color.Transparent;
            this.chkImgSize800.Location = new Point(3, 128);
            this.chkImgSize800.Name = "chkImgSize800";
            this.chkImgSize800.Size = new Size(79, 19);
            this.chkImgSize800.TabIndex = 4;
            this.chkImgSize800.Text = "800 x 600";
            this.chkImgSize800.UseVisualStyleBackColor = false;
            //
            //chkImgSize1024
            //
            this.chkImgSize1024.Anchor = AnchorStyles.Left;
            this.chkImgSize1024.AutoSize = true;
            this.chkImgSize1024.BackColor = Color.Transparent;
            this.chkImgSize1024.Location = new Point(3, 153);
            this.chkImgSize1024.Name = "chkImgSize1024";
            this.chkImgSize1024.Size = new Size(86, 19);
            this.chkImgSize1024.TabIndex = 5;
            this.chkImgSize1024.Text = "1024 x 768";
            this.chkImgSize1024.UseVisualStyleBackColor = false;
            //
            //chkSelectEmptyField
            //
            this.chkSelectEmptyField.Anchor = AnchorStyles.Left;
            this.chkSelectEmptyField.AutoSize = true;
            this.chkSelectEmptyField.BackColor = Color.Transparent;
            this.tblPanel1.SetColumnSpan(this.chkSelectEmptyField, 3);
            this.chkSelectEmptyField.Location = new Point(23, 526);
            this.chkSelectEmptyField.Name = "chkSelectEmptyField";
            this.chkSelectEmptyField.Size = new Size(210, 19);
            this.chkSelectEmptyField.TabIndex = 11;
            this.chkSelectEmptyField.Text = "Select First Empty Field on Forms";
            this.chkSelectEmptyField.UseVisualStyleBackColor = false;
            //
            //Me
            //
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(919, 626);
            this.ControlBox = false;
            this.Controls.Add(this.tblPanel1);
            this.Controls.Add(this.ToolStrip1);
            this.DoubleBuffered = true;
            this.Font = new Font("Arial", Convert.ToSingle(9.0));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(930, 660);
            this.Name = "dlgPrefs";
            this.Text = "Update User Preferences";
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.tblPanel1.ResumeLayout(false);
            this.tblPanel1.PerformLayout();
            this.TableLayoutPanel2.ResumeLayout(false);
            this.TableLayoutPanel2.PerformLayout();
            this.TableLayoutPanel3.ResumeLayout(false);
            this.TableLayoutPanel3.PerformLayout();
            this.tblPanelOutlook.ResumeLayout(false);
            this.tblPanelOutlook.PerformLayout();
            this.TableLayoutPanel1.ResumeLayout(false);
            this.TableLayoutPanel1.PerformLayout();
            this.pnlSizes.ResumeLayout(false);
            this.pnlSizes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Event-wired property: the setter detaches btnOK_Click from the control it replaces,
        /// stores the new control, then attaches the handler to it. Swapping the control therefore
        /// never leaves the handler on an old button or attaches it twice. Synchronized on the
        /// setter locks on the form instance during the swap.
        /// </summary>
        internal virtual ToolStripButton btnOK
        {
            get
            {
                return _btnOK;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Built once and used for both -= and +=; delegate equality means the removal
                // matches a handler attached by an earlier set.
                EventHandler eventHandler = this.btnOK_Click;
                ToolStripButton withEventsField_btnOK = _btnOK;
                // Null on the first assignment from InitializeComponent, so there is nothing to
                // detach.
                if (withEventsField_btnOK != null)
                {
                    withEventsField_btnOK.Click -= eventHandler;
                }
                _btnOK = value;
                withEventsField_btnOK = _btnOK;
                // Assigning null detaches the handler and leaves the field empty, with nothing
                // reattached.
                if (withEventsField_btnOK != null)
                {
                    withEventsField_btnOK.Click += eventHandler;
                }
            }
        }
        private ToolStripButton _btnOK;
        /// <summary>
        /// Controls that need no event handler use plain auto-properties; the setter is still
        /// synchronized like the event-wired ones.
        /// </summary>
        internal virtual ToolStrip ToolStrip1
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual TableLayoutPanel tblPanel1
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual Label Label5
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        /// <summary>
        /// Wires btnBackColorDef_Click, which resets the stored form background to its default.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnBackColorDef
        {
            get
            {
                return _btnBackColorDef;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.btnBackColorDef_Click;
                System.Windows.Forms.Button withEventsField_btnBackColorDef = _btnBackColorDef;
                if (withEventsField_btnBackColorDef != null)
                {
                    withEventsField_btnBackColorDef.Click -= eventHandler;
                }
                _btnBackColorDef = value;
                withEventsField_btnBackColorDef = _btnBackColorDef;
                if (withEventsField_btnBackColorDef != null)
                {
                    withEventsField_btnBackColorDef.Click += eventHandler;
                }
            }
        }
        private System.Windows.Forms.Button _btnBackColorDef;
        /// <summary>
        /// Wires chkUseOutlook_CheckedChanged, so every toggle writes gPrefs.MSOutlookSupported at
        /// once. This includes the programmatic set in ReadSettings.
        /// </summary>
        internal virtual CheckBox chkUseOutlook
        {
            get
            {
                return _chkUseOutlook;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.chkUseOutlook_CheckedChanged;
                CheckBox withEventsField_chkUseOutlook = _chkUseOutlook;
                if (withEventsField_chkUseOutlook != null)
                {
                    withEventsField_chkUseOutlook.CheckedChanged -= eventHandler;
                }
                _chkUseOutlook = value;
                withEventsField_chkUseOutlook = _chkUseOutlook;
                if (withEventsField_chkUseOutlook != null)
                {
                    withEventsField_chkUseOutlook.CheckedChanged += eventHandler;
                }
            }
        }
        private CheckBox _chkUseOutlook;
        internal virtual Label Label1
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        /// <summary>
        /// Each of the six image-size checkbox properties wires its own CheckedChanged handler;
        /// together the handlers make a newly checked size the only checked one.
        /// </summary>
        internal virtual CheckBox chkImgSize1024
        {
            get
            {
                return _chkImgSize1024;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.chkImgSize1024_CheckedChanged;
                CheckBox withEventsField_chkImgSize1024 = _chkImgSize1024;
                if (withEventsField_chkImgSize1024 != null)
                {
                    withEventsField_chkImgSize1024.CheckedChanged -= eventHandler;
                }
                _chkImgSize1024 = value;
                withEventsField_chkImgSize1024 = _chkImgSize1024;
                if (withEventsField_chkImgSize1024 != null)
                {
                    withEventsField_chkImgSize1024.CheckedChanged += eventHandler;
                }
            }
        }
        private CheckBox _chkImgSize1024;
        internal virtual CheckBox chkImgSize800
        {
            get
            {
                return _chkImgSize800;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.chkImgSize800_CheckedChanged;
                CheckBox withEventsField_chkImgSize800 = _chkImgSize800;
                if (withEventsField_chkImgSize800 != null)
                {
                    withEventsField_chkImgSize800.CheckedChanged -= eventHandler;
                }
                _chkImgSize800 = value;
                withEventsField_chkImgSize800 = _chkImgSize800;
                if (withEventsField_chkImgSize800 != null)
                {
                    withEventsField_chkImgSize800.CheckedChanged += eventHandler;
                }
            }
        }
        private CheckBox _chkImgSize800;
        internal virtual CheckBox chkImgSize640
        {
            get
            {
                return _chkImgSize640;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.chkImgSize640_CheckedChanged;
                CheckBox withEventsField_chkImgSize640 = _chkImgSize640;
                if (withEventsField_chkImgSize640 != null)
                {
                    withEventsField_chkImgSize640.CheckedChanged -= eventHandler;
                }
                _chkImgSize640 = value;
                withEventsField_chkImgSize640 = _chkImgSize640;
                if (withEventsField_chkImgSize640 != null)
                {
                    withEventsField_chkImgSize640.CheckedChanged += eventHandler;
                }
            }
        }
        private CheckBox _chkImgSize640;
        internal virtual CheckBox chkImgSize480
        {
            get
            {
                return _chkImgSize480;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.chkImgSize480_CheckedChanged;
                CheckBox withEventsField_chkImgSize480 = _chkImgSize480;
                if (withEventsField_chkImgSize480 != null)
                {
                    withEventsField_chkImgSize480.CheckedChanged -= eventHandler;
                }
                _chkImgSize480 = value;
                withEventsField_chkImgSize480 = _chkImgSize480;
                if (withEventsField_chkImgSize480 != null)
                {
                    withEventsField_chkImgSize480.CheckedChanged += eventHandler;
                }
            }
        }
        private CheckBox _chkImgSize480;
        internal virtual CheckBox chkImgSize320
        {
            get
            {
                return _chkImgSize320;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.chkImgSize320_CheckedChanged;
                CheckBox withEventsField_chkImgSize320 = _chkImgSize320;
                if (withEventsField_chkImgSize320 != null)
                {
                    withEventsField_chkImgSize320.CheckedChanged -= eventHandler;
                }
                _chkImgSize320 = value;
                withEventsField_chkImgSize320 = _chkImgSize320;
                if (withEventsField_chkImgSize320 != null)
                {
                    withEventsField_chkImgSize320.CheckedChanged += eventHandler;
                }
            }
        }
        private CheckBox _chkImgSize320;
        internal virtual Label Label4
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        /// <summary>
        /// Wires chkImgSizeNone_CheckedChanged, the entry that stores "0" for no resizing.
        /// </summary>
        internal virtual CheckBox chkImgSizeNone
        {
            get
            {
                return _chkImgSizeNone;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.chkImgSizeNone_CheckedChanged;
                CheckBox withEventsField_chkImgSizeNone = _chkImgSizeNone;
                if (withEventsField_chkImgSizeNone != null)
                {
                    withEventsField_chkImgSizeNone.CheckedChanged -= eventHandler;
                }
                _chkImgSizeNone = value;
                withEventsField_chkImgSizeNone = _chkImgSizeNone;
                if (withEventsField_chkImgSizeNone != null)
                {
                    withEventsField_chkImgSizeNone.CheckedChanged += eventHandler;
                }
            }
        }
        private CheckBox _chkImgSizeNone;
        internal virtual TableLayoutPanel pnlSizes
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        /// <summary>
        /// Wires btnScanner_Click, which hands off to gImages.ScannerSelect.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnScanner
        {
            get
            {
                return _btnScanner;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.btnScanner_Click;
                System.Windows.Forms.Button withEventsField_btnScanner = _btnScanner;
                if (withEventsField_btnScanner != null)
                {
                    withEventsField_btnScanner.Click -= eventHandler;
                }
                _btnScanner = value;
                withEventsField_btnScanner = _btnScanner;
                if (withEventsField_btnScanner != null)
                {
                    withEventsField_btnScanner.Click += eventHandler;
                }
            }
        }
        private System.Windows.Forms.Button _btnScanner;
        /// <summary>
        /// Wires the handler that restores the default grid selection color.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnGridSelColorDef
        {
            get
            {
                return _btnGridSelColorDef;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.btnGridSelColorDef_Click;
                System.Windows.Forms.Button withEventsField_btnGridSelColorDef = _btnGridSelColorDef;
                if (withEventsField_btnGridSelColorDef != null)
                {
                    withEventsField_btnGridSelColorDef.Click -= eventHandler;
                }
                _btnGridSelColorDef = value;
                withEventsField_btnGridSelColorDef = _btnGridSelColorDef;
                if (withEventsField_btnGridSelColorDef != null)
                {
                    withEventsField_btnGridSelColorDef.Click += eventHandler;
                }
            }
        }
        private System.Windows.Forms.Button _btnGridSelColorDef;
        internal virtual ToolStripSeparator sepCustom
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual Label Label8
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual ComboBox cboScreenDPI
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual ComboBox cboProgBar
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual Label Label9
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual Label Label10
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        /// <summary>
        /// Selecting this option makes ValidateInput require a numeric txtAttachSize and makes
        /// SaveSettings store that size.
        /// </summary>
        internal virtual RadioButton optAttachExcludeSize
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual RadioButton optAttachExcludeAll
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual RadioButton optAttachAll
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        /// <summary>
        /// Holds the size in KB; its value is validated and saved only while optAttachExcludeSize
        /// is selected.
        /// </summary>
        internal virtual TextBox txtAttachSize
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual Label Label11
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual Label Label2
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        /// <summary>
        /// Wires the handler that restores the default required-field highlight color.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnReqFldsDefClr
        {
            get
            {
                return _btnReqFldsDefClr;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.btnReqFldsDefClr_Click;
                System.Windows.Forms.Button withEventsField_btnReqFldsDefClr = _btnReqFldsDefClr;
                if (withEventsField_btnReqFldsDefClr != null)
                {
                    withEventsField_btnReqFldsDefClr.Click -= eventHandler;
                }
                _btnReqFldsDefClr = value;
                withEventsField_btnReqFldsDefClr = _btnReqFldsDefClr;
                if (withEventsField_btnReqFldsDefClr != null)
                {
                    withEventsField_btnReqFldsDefClr.Click += eventHandler;
                }
            }
        }
        private System.Windows.Forms.Button _btnReqFldsDefClr;
        /// <summary>
        /// Wires the handler that opens a color picker for the required-field highlight.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnReqFldsColor
        {
            get
            {
                return _btnReqFldsColor;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.btnReqFldsColor_Click;
                System.Windows.Forms.Button withEventsField_btnReqFldsColor = _btnReqFldsColor;
                if (withEventsField_btnReqFldsColor != null)
                {
                    withEventsField_btnReqFldsColor.Click -= eventHandler;
                }
                _btnReqFldsColor = value;
                withEventsField_btnReqFldsColor = _btnReqFldsColor;
                if (withEventsField_btnReqFldsColor != null)
                {
                    withEventsField_btnReqFldsColor.Click += eventHandler;
                }
            }
        }
        private System.Windows.Forms.Button _btnReqFldsColor;
        internal virtual TableLayoutPanel TableLayoutPanel1
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual CheckBox chkReqFldsBold
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        /// <summary>
        /// Wires the handler that opens a color picker for the form background.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnBackColorCustom
        {
            get
            {
                return _btnBackColorCustom;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.btnBackColorCustom_Click;
                System.Windows.Forms.Button withEventsField_btnBackColorCustom = _btnBackColorCustom;
                if (withEventsField_btnBackColorCustom != null)
                {
                    withEventsField_btnBackColorCustom.Click -= eventHandler;
                }
                _btnBackColorCustom = value;
                withEventsField_btnBackColorCustom = _btnBackColorCustom;
                if (withEventsField_btnBackColorCustom != null)
                {
                    withEventsField_btnBackColorCustom.Click += eventHandler;
                }
            }
        }
        private System.Windows.Forms.Button _btnBackColorCustom;
        /// <summary>
        /// Wires the handler that opens a color picker for the grid selection color.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnGridSelColorCustom
        {
            get
            {
                return _btnGridSelColorCustom;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.btnGridSelColorCustom_Click;
                System.Windows.Forms.Button withEventsField_btnGridSelColorCustom = _btnGridSelColorCustom;
                if (withEventsField_btnGridSelColorCustom != null)
                {
                    withEventsField_btnGridSelColorCustom.Click -= eventHandler;
                }
                _btnGridSelColorCustom = value;
                withEventsField_btnGridSelColorCustom = _btnGridSelColorCustom;
                if (withEventsField_btnGridSelColorCustom != null)
                {
                    withEventsField_btnGridSelColorCustom.Click += eventHandler;
                }
            }
        }
        private System.Windows.Forms.Button _btnGridSelColorCustom;
        /// <summary>
        /// Wires chkChartStyle_CheckedChanged, which writes PrefShowPieChart as soon as the box
        /// changes; SaveSettings writes the same value again.
        /// </summary>
        internal virtual CheckBox chkChartStyle
        {
            get
            {
                return _chkChartStyle;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = this.chkChartStyle_CheckedChanged;
                CheckBox withEventsField_chkChartStyle = _chkChartStyle;
                if (withEventsField_chkChartStyle != null)
                {
                    withEventsField_chkChartStyle.CheckedChanged -= eventHandler;
                }
                _chkChartStyle = value;
                withEventsField_chkChartStyle = _chkChartStyle;
                if (withEventsField_chkChartStyle != null)
                {
                    withEventsField_chkChartStyle.CheckedChanged += eventHandler;
                }
            }
        }
        private CheckBox _chkChartStyle;
        internal virtual TableLayoutPanel tblColumn3
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual TableLayoutPanel tblPanelOutlook
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual Label Label3
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        /// <summary>
        /// Filled by ReadSettings from gApp.TABLES_WKSHEET; its checked items are saved,
        /// pipe-joined, to PrefOpenAsWorksheets.
        /// </summary>
        internal virtual CheckedListBox chkTbls
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        /// <summary>
        /// Filled from gApp.AppParentTables; its checked items are saved, pipe-joined, to
        /// PrefDisplayParentOnTab.
        /// </summary>
        internal virtual CheckedListBox chkTabs
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual Label Label6
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual Label Label12
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual CheckBox chkSaveMMDocs
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual TableLayoutPanel TableLayoutPanel2
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual Label Label16
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual CheckBox chkRTFBackup
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual TableLayoutPanel TableLayoutPanel3
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual Label Label13
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        /// <summary>
        /// Minutes between auto-saves; SaveSettings falls back to 5 when the box is empty or not
        /// numeric.
        /// </summary>
        internal virtual TextBox txtRTFBackup
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual CheckBox chkRTFCleanup
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        internal virtual CheckBox chkSelectEmptyField
        {
            get;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set;
        }
        #region " DEFAULT (GENERIC) EVENT ROUTINES "
        /// <summary>
        /// Runs the whole dialog lifecycle synchronously (load values, show modally, then save) and
        /// returns only after the dialog has closed. An exception in any of these steps is logged
        /// under the form name, and this method then returns normally.
        /// </summary>
        internal void ShowUserPrefs()
        {
            try
            {
                // Reset so a reused dialog does not start in the closing state; ValidateAndClose
                // sets it true again.
                _isClosing = false;

                // Prefix for log messages. Name is set to dlgPrefs in InitializeComponent, so this
                // gives "dlgPrefs." and log entries start "dlgPrefs.ShowUserPrefs:".
                this._myName = (this.Name + ".");

                // ReadSettings sets Checked on several boxes, which fires their CheckedChanged
                // handlers before the dialog is visible.
                ReadSettings();

                // Cleared after ReadSettings so that anything marked by load-time handlers is not
                // counted as a user edit.
                _hasChanges = false;

                // A local variable is needed because C# cannot pass this by ref.
                Form thisForm = this;
                gForms.LocateMe(ref thisForm, false, "", false, false);

                // Set just before showing, so image-size changes from this point on mark
                // _hasChanges.
                this._isLoaded = true;
                // Blocks until DialogResult is set, which ValidateAndClose does after validation
                // succeeds.
                this.ShowDialog();

                // Runs once ShowDialog returns, whatever the DialogResult, and copies control
                // values into gPrefs.
                SaveSettings();

                // Reassigned because the earlier ref call could have replaced the local.
                thisForm = this;
                gForms.LocateMeSave(ref thisForm, "");
            }
            catch (Exception ex)
            {
                // Logs the method name and message as the summary and the full exception text as
                // the detail.
                gLogs.WriteErrorLog(this._myName + "ShowUserPrefs:\r\n" + ex.Message, ex.ToString(), true);
            }
        }
        #endregion

        #region " LOCAL ROUTINES "
        /// <summary>
        /// Fills every control from stored preferences. Simple flags go straight to checkboxes, and
        /// the two combo boxes get fixed item lists. The two checked lists are built from
        /// pipe-delimited table names and ticked by matching each name against a pipe-delimited
        /// preference string. On an exception the error is logged, and any controls not yet reached
        /// keep their earlier state.
        /// </summary>
        private void ReadSettings()
        {
            string[] arws = null;
            string agnTFillerMaster;
            bool IsAdmin;
            string myNames;
            int i;

            // Pipe list of system tables that non-admin users are not offered as worksheets.
            agnTFillerMaster = gBase.TABLES_SYSTEM;   // special hard-coded local default
            // Read once before the loop, so the privilege check is not repeated for each table.
            IsAdmin = gBase.UserIsAdmin();
            myNames = "";

            try
            {
                //Use Outlook
                chkUseOutlook.Checked = gMSOutlook.OutlookIsEnabled;
                //Required Fields Bold
                this.chkReqFldsBold.Checked = gPrefs.PrefRequiredFieldsBold;
                //Chart Style
                this.chkChartStyle.Checked = gPrefs.PrefShowPieChart;

                //Screen DPI%
                {
                    // DropDownList style means Text selects only an item whose text matches
                    // exactly; after the Clear, a stored value outside the three percentages
                    // leaves no item selected.
                    ComboBox withBlock = this.cboScreenDPI;
                    withBlock.Items.Clear();
                    // Unsorted, so the items keep the order in which they are added.
                    withBlock.Sorted = false;

                    withBlock.Items.Add("100%");
                    withBlock.Items.Add("125%");
                    withBlock.Items.Add("150%");

                    withBlock.Text = gPrefs.PrefDisplaySetting;
                }


                //Progress Bar Location
                {
                    ComboBox withBlock = this.cboProgBar;
                    withBlock.Items.Clear();
                    withBlock.Sorted = false;

                    withBlock.Items.Add("Top Left");
                    withBlock.Items.Add("Top Middle");
                    withBlock.Items.Add("Top Right");
                    withBlock.Items.Add("Center Screen");
                    withBlock.Items.Add("Bottom Left");
                    withBlock.Items.Add("Bottom Middle");
                    withBlock.Items.Add("Bottom Right");

                    // Same exact-match rule as the display-setting box.
                    withBlock.Text = gPrefs.PrefProgBarLocation;
                }

                // Stored as names separated by pipes, for example "Orders|Items".
                myNames =  gPrefs.PrefOpenAsWorksheets;
                if (myNames.Length > 0)
                {
                    // Wrapping in pipes lets each name be tested as "|name|": "|Orders|Items|"
                    // contains "|Items|" but not "|Item|", so a name never matches inside a longer
                    // one. An empty preference stays empty, and nothing gets checked.
                    myNames = "|" + myNames + "|";
                }

                // Wrapped the same way, so the system-table test below also matches whole names
                // only.
                agnTFillerMaster = "|" + agnTFillerMaster + "|";

                // Split on pipes; empty segments from leading, trailing or doubled pipes are
                // skipped below.
                arws = gApp.TABLES_WKSHEET.Split(new char[] { '|' });
                {
                    CheckedListBox withBlock = this.chkTbls;
                    withBlock.Items.Clear();
                    // Sorted before adding, so the list is alphabetical and the checking loop
                    // below walks the items in their final order.
                    withBlock.Sorted = true;
                    // A single click toggles the check instead of first selecting the row.
                    withBlock.CheckOnClick = true;

                    var loopTo = arws.GetUpperBound(0);
                    for (i = 0; i <= loopTo; i++)
                    {
                        // Skips empty segments produced by the split.
                        if (arws[i].Length > 0)
                        {
                            if (!IsAdmin)
                            {
                                // Non-admins are not offered tables named in TABLES_SYSTEM. For
                                // example, if that list is "A|B" and the worksheet list is "A|C",
                                // only C is added.
                                if (!agnTFillerMaster.Contains("|" + arws[i] + "|"))
                                {
                                    withBlock.Items.Add(arws[i]);
                                }
                            }  // respect the user's privilege (admins get to see everything)
                            else
                            {
                                withBlock.Items.Add(arws[i]);
                            }
                        }
                    }


                    // figure out what to mark as checked true yes
                    var loopTo1 = withBlock.Items.Count - 1;
                    // Runs after all items are added because sorting changes their indexes; an
                    // item is checked when its pipe-wrapped name appears in the wrapped
                    // preference.
                    for (i = 0; i <= loopTo1; i++)
                    {
                        string checkfor = "|" + withBlock.Items[i].ToString() + "|";
                        bool doThis = myNames.Contains(checkfor);
                        withBlock.SetItemChecked(i, doThis);
                    }
                }
                arws = null;
                this.chkSaveMMDocs.Checked = gPrefs.PrefAttachMailMergeDoc;



                myNames = ""; // initialize;
                myNames =  gPrefs.PrefDisplayParentOnTab;
                if (myNames.Length > 0)
                {
                    myNames = "|" + myNames + "|";
                }

                // Every segment is added here, with no admin filter and no skipping of empty
                // segments.
                arws = gApp.AppParentTables.Split(new char[] { '|' });
                {
                    CheckedListBox withBlock = this.chkTabs;
                    withBlock.Items.Clear();
                    withBlock.Sorted = true;
                    withBlock.CheckOnClick = true;

                    var loopTo2 = arws.GetUpperBound(0);
                    for (i = 0; i <= loopTo2; i++)
                    {
                        withBlock.Items.Add(arws[i]);
                    }

                    // figure out what to mark as checked true yes
                    var loopTo3 = withBlock.Items.Count - 1;
                    // Same whole-name match as for chkTbls, here against PrefDisplayParentOnTab.
                    for (i = 0; i <= loopTo3; i++)
                    {
                        string checkfor = "|" + withBlock.Items[i].ToString() + "|";
                        bool doThis = myNames.Contains(checkfor);
                        withBlock.SetItemChecked(i, doThis);
                    }
                }


                arws = null;

                //Outlook Documents
                myNames = gPrefs.PrefOutlookDocumentOpt;

                // "1" and "2" select the two exclusion options; any other value, including empty,
                // falls back to including all attachments. Checking one radio button clears the
                // others in the same panel.
                if (myNames == "1")
                {
                    this.optAttachExcludeAll.Checked = true;
                }
                else if (myNames == "2")
                {
                    this.optAttachExcludeSize.Checked = true;
                }
                else
                {
                    this.optAttachAll.Checked = true;
                }

                // The size is shown even when the size option is not selected, so switching to
                // that option starts from the stored value.
                long ifileSize =  gPrefs.PrefOutlookDocumentsize;
                this.txtAttachSize.Text = ifileSize.ToString();

                //Image Resize
                switch (gPrefs.PrefImageResize)
                {
                    // Each Checked assignment fires the matching handler, which writes
                    // PrefImageResize back. For a stored value outside the list, such as "1280" or
                    // empty, the default branch checks Don't Resize and its handler stores "0".
                    case "320":
                        this.chkImgSize320.Checked = true;
                        break;
                    case "480":
                        this.chkImgSize480.Checked = true;
                        break;
                    case "640":
                        this.chkImgSize640.Checked = true;
                        break;
                    case "800":
                        this.chkImgSize800.Checked = true;
                        break;
                    case "1024":
                        this.chkImgSize1024.Checked = true;
                        break;
                    default:
                        this.chkImgSizeNone.Checked = true;
                        break;
                }

                // The backup flags and minutes load here unchanged; SaveSettings replaces an
                // unusable minutes value with 5.
                this.chkRTFBackup.Checked = gPrefs.PrefRTFBackupEnable;
                this.chkRTFCleanup.Checked = gPrefs.PrefRTFBackupClear;
                this.txtRTFBackup.Text = gPrefs.PrefRTFBackupMinutes.ToString();

                this.chkSelectEmptyField.Checked = gPrefs.PrefSelectFirstEmptyField;
            }
            catch (Exception ex)
            {
                // Logs with the second argument true, as the save and validation paths do, whereas
                // the per-control handlers pass false.
                gLogs.WriteToLog(ref ex, true, "");
            }
        }
        /// <summary>
        /// Copies control values back into gPrefs after the dialog closes. Colors, image size and
        /// the Outlook flag were already written by event handlers and are not written here, while
        /// the chart style is written a second time. An exception stops the remaining writes and is
        /// logged.
        /// </summary>
        private void SaveSettings()
        {
            string myValue;
            int i;

            try
            {
                // Combo Text is the selected item's text, or empty when nothing is selected.
                gPrefs.PrefDisplaySetting =  cboScreenDPI.Text;
                gPrefs.PrefProgBarLocation =  cboProgBar.Text;

                gPrefs.PrefRequiredFieldsBold = this.chkReqFldsBold.Checked;
                gPrefs.PrefShowPieChart =  chkChartStyle.Checked;
                gPrefs.PrefSelectFirstEmptyField = this.chkSelectEmptyField.Checked;

                // Encodes the attachment option as 0 for all, 1 for exclude all and 2 for exclude
                // below a size, the same codes ReadSettings decodes.
                myValue = "0";
                if (this.optAttachExcludeAll.Checked)
                {
                    myValue = "1";
                }
                else if (this.optAttachExcludeSize.Checked)
                {
                    myValue = "2";
                    // Stored only with option 2; ValidateInput has already rejected an empty or
                    // non-numeric entry in that case.
                    gPrefs.PrefOutlookDocumentsize = Conversions.ToLong(this.txtAttachSize.Text);
                }
                gPrefs.PrefOutlookDocumentOpt = myValue;

                // Rebuilt from the checked items, each followed by a pipe. For example, A and B
                // checked gives "A|B|", trimmed to "A|B"; with none checked the result is "".
                // CheckedItems follows the sorted order of the list.
                myValue = "";
                {
                    CheckedListBox withBlock = this.chkTbls;
                    var loopTo = withBlock.CheckedItems.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        myValue = myValue + withBlock.CheckedItems[i].ToString() + "|";
                    }

                }

                string myNames =  myValue.TrimEnd(new char[] { '|' });
                gPrefs.PrefOpenAsWorksheets = myNames;

                myValue = myNames;

                myValue = "";
                {
                    // Same join-and-trim format as the worksheet list, here for the parent-tab
                    // tables.
                    CheckedListBox withBlock = this.chkTabs;
                    var loopTo1 = withBlock.CheckedItems.Count - 1;
                    for (i = 0; i <= loopTo1; i++)
                    {
                        myValue = myValue + withBlock.CheckedItems[i].ToString() + "|";
                    }
                }
                myNames =  myValue.TrimEnd(new char[] { '|' });
                gPrefs.PrefDisplayParentOnTab = myNames;
                myValue = myNames;

                gPrefs.PrefAttachMailMergeDoc = this.chkSaveMMDocs.Checked;


                // Built as "0" or "1" and converted with the Visual Basic rules, where "1" gives
                // true and "0" gives false.
                myValue = "0";
                if (this.chkRTFBackup.Checked)
                {
                    myValue = "1";
                }
                gPrefs.PrefRTFBackupEnable = Conversions.ToBoolean(myValue);

                myValue = "0";
                if (this.chkRTFCleanup.Checked)
                {
                    myValue = "1";
                }
                gPrefs.PrefRTFBackupClear = Conversions.ToBoolean(myValue);

                // Example: "" or "abc" becomes "5", while "10" is saved as 10.
                myValue = this.txtRTFBackup.Text;
                if (myValue.Length == 0)
                {
                    myValue = "5";
                }
                if (!Versioned.IsNumeric(myValue))
                {
                    myValue = "5";
                }

                gPrefs.PrefRTFBackupMinutes = Conversions.ToInteger(myValue);

            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }
        #endregion  // EO LOCAL ROUTINES

        #region " CONTROL EVENT ROUTINES "
        /// <summary>
        /// Writes MSOutlookSupported on every change, including the one ReadSettings causes when it
        /// loads the box from gMSOutlook.OutlookIsEnabled.
        /// </summary>
        private void chkUseOutlook_CheckedChanged(object sender, EventArgs e)
        {
            gPrefs.MSOutlookSupported = this.chkUseOutlook.Checked;
        }
        /// <summary>
        /// Takes effect in gPrefs immediately, before SaveSettings runs.
        /// </summary>
        private void chkChartStyle_CheckedChanged(object sender, EventArgs e)
        {
            gPrefs.PrefShowPieChart = this.chkChartStyle.Checked;
        }
        private void btnScanner_Click(object sender, EventArgs e)
        {
            gImages.ScannerSelect();
        }
        /// <summary>
        /// Resets both the stored form background and the local copy _backcolorDark, then repaints;
        /// an exception is logged and the dialog stays open.
        /// </summary>
        private void btnBackColorDef_Click(object sender, EventArgs e)
        {
            Color backColor = gPrefs.DefaultFormBackColor;
            try
            {
                gPrefs.PrefFormBackColor = backColor;
                _backcolorDark = backColor;
                this.Refresh();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }
        private void btnBackColorCustom_Click(object sender, EventArgs e)
        {
            // The current _backcolorDark seeds the color dialog, so the picker opens on the color
            // in use.
            Color backColor = gDialogs.ShowColorDialog(_backcolorDark, true);
            try
            {
                gPrefs.PrefFormBackColor = backColor;
                _backcolorDark = backColor;
                // Copies the chosen color to the clipboard as its signed ARGB integer; for
                // example, opaque white is 0xFFFFFFFF, which prints as "-1".
                Clipboard.SetText(_backcolorDark.ToArgb().ToString());
                this.Refresh();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }
        private void btnGridSelColorDef_Click(object sender, EventArgs e)
        {
            // Writes the default straight into gPrefs; SaveSettings does not touch this value.
            gPrefs.PrefGridSelectionColor = gPrefs.DefaultGridSelectionColor;
        }
        private void btnGridSelColorCustom_Click(object sender, EventArgs e)
        {
            // The picker opens on the current grid selection color, and its result is stored at
            // once.
            gPrefs.PrefGridSelectionColor = gDialogs.ShowColorDialog(gPrefs.PrefGridSelectionColor, true);
        }
        private void btnReqFldsDefClr_Click(object sender, EventArgs e)
        {
            // Restores the required-field highlight from gPrefs._defaultReqFldColor immediately.
            gPrefs.PrefRequiredFieldBackColor = gPrefs._defaultReqFldColor;
        }
        private void btnReqFldsColor_Click(object sender, EventArgs e)
        {
            // The picker opens on the current highlight color, and its result is stored at once.
            gPrefs.PrefRequiredFieldBackColor = gDialogs.ShowColorDialog(gPrefs.PrefRequiredFieldBackColor, true);
        }
        /// <summary>
        /// Each image-size handler acts only when its box becomes checked: it stores its size
        /// string, unchecks the other five and, once _isLoaded is set, marks a change. The unchecks
        /// fire the other handlers, but those do nothing because their box is now unchecked, so
        /// there is no recursion. Clearing the checked box directly leaves no box checked and
        /// PrefImageResize unchanged.
        /// </summary>
        private void chkImgSizeNone_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkImgSizeNone.Checked)
                {
                    gPrefs.PrefImageResize = "0";
                    this.chkImgSize1024.Checked = false;
                    this.chkImgSize800.Checked = false;
                    this.chkImgSize640.Checked = false;
                    this.chkImgSize480.Checked = false;
                    this.chkImgSize320.Checked = false;
                    if (_isLoaded)
                    {
                        _hasChanges = true;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }
        /// <summary>
        /// Stores "1024" and clears the other five boxes.
        /// </summary>
        private void chkImgSize1024_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkImgSize1024.Checked)
                {
                    gPrefs.PrefImageResize = "1024";
                    this.chkImgSizeNone.Checked = false;
                    this.chkImgSize800.Checked = false;
                    this.chkImgSize640.Checked = false;
                    this.chkImgSize480.Checked = false;
                    this.chkImgSize320.Checked = false;
                    if (_isLoaded)
                    {
                        _hasChanges = true;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }
        /// <summary>
        /// Stores "320" and clears the other five boxes.
        /// </summary>
        private void chkImgSize320_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkImgSize320.Checked)
                {
                    gPrefs.PrefImageResize = "320";
                    this.chkImgSizeNone.Checked = false;
                    this.chkImgSize1024.Checked = false;
                    this.chkImgSize800.Checked = false;
                    this.chkImgSize640.Checked = false;
                    this.chkImgSize480.Checked = false;
                    if (_isLoaded)
                    {
                        _hasChanges = true;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }
        /// <summary>
        /// Stores "480" and clears the other five boxes.
        /// </summary>
        private void chkImgSize480_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkImgSize480.Checked)
                {
                    gPrefs.PrefImageResize = "480";
                    this.chkImgSizeNone.Checked = false;
                    this.chkImgSize1024.Checked = false;
                    this.chkImgSize800.Checked = false;
                    this.chkImgSize640.Checked = false;
                    this.chkImgSize320.Checked = false;
                    if (_isLoaded)
                    {
                        _hasChanges = true;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }
        /// <summary>
        /// Stores "640" and clears the other five boxes.
        /// </summary>
        private void chkImgSize640_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkImgSize640.Checked)
                {
                    gPrefs.PrefImageResize = "640";
                    this.chkImgSizeNone.Checked = false;
                    this.chkImgSize1024.Checked = false;
                    this.chkImgSize800.Checked = false;
                    this.chkImgSize480.Checked = false;
                    this.chkImgSize320.Checked = false;
                    if (_isLoaded)
                    {
                        _hasChanges = true;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }
        /// <summary>
        /// Stores "800" and clears the other five boxes.
        /// </summary>
        private void chkImgSize800_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkImgSize800.Checked)
                {
                    gPrefs.PrefImageResize = "800";
                    this.chkImgSizeNone.Checked = false;
                    this.chkImgSize1024.Checked = false;
                    this.chkImgSize640.Checked = false;
                    this.chkImgSize480.Checked = false;
                    this.chkImgSize320.Checked = false;
                    if (_isLoaded)
                    {
                        _hasChanges = true;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }
        /// <summary>
        /// Closing depends on validation; an invalid entry leaves the dialog open with focus on the
        /// box that failed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ValidateAndClose();
        }
        #endregion

        #region " VALIDATION "
        /// <summary>
        /// Setting DialogResult on a modal form closes it and lets ShowDialog in ShowUserPrefs
        /// return.
        /// </summary>
        private void ValidateAndClose()
        {
            try
            {
                if (ValidateInput())
                {
                    _isClosing = true;
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }
        /// <summary>
        /// Checks only the size box, and only when optAttachExcludeSize is selected; every other
        /// combination is valid. Example: "" shows the No Value message, "12k" shows the Invalid
        /// Entry message, and "12" passes.
        /// </summary>
        private bool ValidateInput()
        {
            bool isValid = false;
            string sizeText = this.txtAttachSize.Text;

            try
            {
                if (this.optAttachExcludeSize.Checked && sizeText.Length == 0)
                {
                    MessageBox.Show("Please enter the smallest image size to attach (Default = 5 KB).", "No Value", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Select returns focus to the box so the user can correct it.
                    this.txtAttachSize.Select();
                }
                else if (this.optAttachExcludeSize.Checked && !Versioned.IsNumeric(sizeText))
                {
                    MessageBox.Show("Please enter a number only in the Document Size setting.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtAttachSize.Select();
                }
                else
                {
                    isValid = true;
                }
            }
            catch (Exception ex)
            {
                // An exception counts as invalid, which keeps the dialog open.
                isValid = false;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return isValid;
        }
        #endregion
    }

}
