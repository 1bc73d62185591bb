using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
#if false
[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
#endif
internal partial class ctrlSheet : UserControl
{
    /// <summary>
    /// Designer-generated layout; SuspendLayout before and ResumeLayout after avoid relayout per
    /// item.
    /// </summary>
    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlSheet));
        this.mnuCols = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.miFilter = new System.Windows.Forms.ToolStripMenuItem();
        this.miFilterActive = new System.Windows.Forms.ToolStripMenuItem();
        this.miFilterInActive = new System.Windows.Forms.ToolStripMenuItem();
        this.miCustomFilter = new System.Windows.Forms.ToolStripMenuItem();
        this.miFilterEquals = new System.Windows.Forms.ToolStripMenuItem();
        this.miFilterEqualsNot = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.miFilterGreater = new System.Windows.Forms.ToolStripMenuItem();
        this.miFilterLessThan = new System.Windows.Forms.ToolStripMenuItem();
        this.miFilterGreaterEqual = new System.Windows.Forms.ToolStripMenuItem();
        this.miFilterLessThanEqual = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
        this.miFilterContains = new System.Windows.Forms.ToolStripMenuItem();
        this.miFilterContainsNot = new System.Windows.Forms.ToolStripMenuItem();
        this.miFilterClear = new System.Windows.Forms.ToolStripMenuItem();
        this.sepToggleActive = new System.Windows.Forms.ToolStripSeparator();
        this.miToggleActive = new System.Windows.Forms.ToolStripMenuItem();
        this.sepSummary = new System.Windows.Forms.ToolStripSeparator();
        this.miSummary = new System.Windows.Forms.ToolStripMenuItem();
        this.sepViewOnForm = new System.Windows.Forms.ToolStripSeparator();
        this.miViewOnForm = new System.Windows.Forms.ToolStripMenuItem();
        this.sepFilter1 = new System.Windows.Forms.ToolStripSeparator();
        this.miColGoTo = new System.Windows.Forms.ToolStripMenuItem();
        this.miOrderColsList = new System.Windows.Forms.ToolStripMenuItem();
        this.miSaveSettings = new System.Windows.Forms.ToolStripMenuItem();
        this.miColOrderReset = new System.Windows.Forms.ToolStripMenuItem();
        this.sepSort = new System.Windows.Forms.ToolStripSeparator();
        this.miDefaultSort = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.miHide = new System.Windows.Forms.ToolStripMenuItem();
        this.miUnhide = new System.Windows.Forms.ToolStripMenuItem();
        this.sepStats = new System.Windows.Forms.ToolStripSeparator();
        this.miColStatsSel = new System.Windows.Forms.ToolStripMenuItem();
        this.miColStats = new System.Windows.Forms.ToolStripMenuItem();
        this.sepCopyCell = new System.Windows.Forms.ToolStripSeparator();
        this.miCopyCell = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
        this.btnClose = new System.Windows.Forms.ToolStripButton();
        this.sepCustom = new System.Windows.Forms.ToolStripSeparator();
        this.btnNew = new System.Windows.Forms.ToolStripButton();
        this.btnNewOpts = new System.Windows.Forms.ToolStripDropDownButton();
        this.miNewItem = new System.Windows.Forms.ToolStripMenuItem();
        this.sepNewItem = new System.Windows.Forms.ToolStripSeparator();
        this.sepEdit = new System.Windows.Forms.ToolStripSeparator();
        this.btnEditList = new System.Windows.Forms.ToolStripDropDownButton();
        this.miEditRecord = new System.Windows.Forms.ToolStripMenuItem();
        this.sepBatch = new System.Windows.Forms.ToolStripSeparator();
        this.miBatchEdit = new System.Windows.Forms.ToolStripMenuItem();
        this.miBatchEditCopy = new System.Windows.Forms.ToolStripMenuItem();
        this.miCustomEdit = new System.Windows.Forms.ToolStripMenuItem();
        this.sepCopy = new System.Windows.Forms.ToolStripSeparator();
        this.btnEditEntry = new System.Windows.Forms.ToolStripButton();
        this.sepEntry1 = new System.Windows.Forms.ToolStripSeparator();
        this.btnDeleteEntry = new System.Windows.Forms.ToolStripButton();
        this.btnCopy = new System.Windows.Forms.ToolStripButton();
        this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
        this.btnPrint = new System.Windows.Forms.ToolStripButton();
        this.sepWordWrap = new System.Windows.Forms.ToolStripSeparator();
        this.lblWordWrap = new System.Windows.Forms.ToolStripLabel();
        this.sepFormat = new System.Windows.Forms.ToolStripSeparator();
        this.btnFormat = new System.Windows.Forms.ToolStripDropDownButton();
        this.miWordWrap = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
        this.miAlign = new System.Windows.Forms.ToolStripMenuItem();
        this.miAlignLeft = new System.Windows.Forms.ToolStripMenuItem();
        this.miAlignCenter = new System.Windows.Forms.ToolStripMenuItem();
        this.miAlignRight = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        this.miAlignClear = new System.Windows.Forms.ToolStripMenuItem();
        this.miFormatText = new System.Windows.Forms.ToolStripMenuItem();
        this.miUpperCase = new System.Windows.Forms.ToolStripMenuItem();
        this.miLowerCase = new System.Windows.Forms.ToolStripMenuItem();
        this.miProperCase = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.miFormatPhoneDash = new System.Windows.Forms.ToolStripMenuItem();
        this.miFormatPhoneParen = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
        this.miFormatZipCode = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
        this.miSSN = new System.Windows.Forms.ToolStripMenuItem();
        this.miEIN = new System.Windows.Forms.ToolStripMenuItem();
        this.sepFindReplace = new System.Windows.Forms.ToolStripSeparator();
        this.miFindReplace = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
        this.miColors = new System.Windows.Forms.ToolStripMenuItem();
        this.miColorsAltBgrnd = new System.Windows.Forms.ToolStripMenuItem();
        this.miColorsAltText = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
        this.miColorsAltClear = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
        this.miColorsSelBackgrnd = new System.Windows.Forms.ToolStripMenuItem();
        this.miColorsSelText = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.miColorsSelClear = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.miCustomColor = new System.Windows.Forms.ToolStripMenuItem();
        this.miDefaultColor = new System.Windows.Forms.ToolStripMenuItem();
        this.sepAttach = new System.Windows.Forms.ToolStripSeparator();
        this.btnAttach = new System.Windows.Forms.ToolStripButton();
        this.sepExcel = new System.Windows.Forms.ToolStripSeparator();
        this.btnExcel = new System.Windows.Forms.ToolStripButton();
        this.sepTools = new System.Windows.Forms.ToolStripSeparator();
        this.btnTools = new System.Windows.Forms.ToolStripDropDownButton();
        this.sepUtils = new System.Windows.Forms.ToolStripSeparator();
        this.btnUtils = new System.Windows.Forms.ToolStripDropDownButton();
        this.miShowAllFields = new System.Windows.Forms.ToolStripMenuItem();
        this.miReload = new System.Windows.Forms.ToolStripMenuItem();
        this.miResave = new System.Windows.Forms.ToolStripMenuItem();
        this.miResaveValidate = new System.Windows.Forms.ToolStripMenuItem();
        this.miDeduplicate = new System.Windows.Forms.ToolStripMenuItem();
        this.sepImport = new System.Windows.Forms.ToolStripSeparator();
        this.miImport = new System.Windows.Forms.ToolStripMenuItem();
        this.miExportSelected = new System.Windows.Forms.ToolStripMenuItem();
        this.miExportDisplayed = new System.Windows.Forms.ToolStripMenuItem();
        this.miExportAll = new System.Windows.Forms.ToolStripMenuItem();
        this.sepUserFilter = new System.Windows.Forms.ToolStripSeparator();
        this.miUserFilter = new System.Windows.Forms.ToolStripMenuItem();
        this.miUserFilterClear = new System.Windows.Forms.ToolStripMenuItem();
        this.sepEmails = new System.Windows.Forms.ToolStripSeparator();
        this.btnEmails = new System.Windows.Forms.ToolStripDropDownButton();
        this.miEmailCopyToText = new System.Windows.Forms.ToolStripMenuItem();
        this.miEmailCopyToSS = new System.Windows.Forms.ToolStripMenuItem();
        this.sepEmailCopy = new System.Windows.Forms.ToolStripSeparator();
        this.miEmailCopyClipboard = new System.Windows.Forms.ToolStripMenuItem();
        this.sepPgView = new System.Windows.Forms.ToolStripSeparator();
        this.btnStayOnTop = new System.Windows.Forms.ToolStripButton();
        this.btnPageView = new System.Windows.Forms.ToolStripButton();
        this.sepDelete = new System.Windows.Forms.ToolStripSeparator();
        this.btnDelete = new System.Windows.Forms.ToolStripDropDownButton();
        this.miDeleteCurrent = new System.Windows.Forms.ToolStripMenuItem();
        this.sepMIDelete = new System.Windows.Forms.ToolStripSeparator();
        this.miDeleteSelected = new System.Windows.Forms.ToolStripMenuItem();
        this.miDeleteDisplayed = new System.Windows.Forms.ToolStripMenuItem();
        this.sepPurge = new System.Windows.Forms.ToolStripSeparator();
        this.miPurge = new System.Windows.Forms.ToolStripMenuItem();
        this.miUndeleteSelected = new System.Windows.Forms.ToolStripMenuItem();
        this.miUndeleteAll = new System.Windows.Forms.ToolStripMenuItem();
        this.sepXSheet = new System.Windows.Forms.ToolStripSeparator();
        this.btnXSheet = new System.Windows.Forms.ToolStripButton();
        this.sepView = new System.Windows.Forms.ToolStripSeparator();
        this.btnView = new System.Windows.Forms.ToolStripDropDownButton();
        this.miSheetAll = new System.Windows.Forms.ToolStripMenuItem();
        this.sepSheet = new System.Windows.Forms.ToolStripSeparator();
        this.miViewCurrent = new System.Windows.Forms.ToolStripMenuItem();
        this.miViewDeleted = new System.Windows.Forms.ToolStripMenuItem();
        this.sepSearch = new System.Windows.Forms.ToolStripSeparator();
        this.btnTextSearch = new System.Windows.Forms.ToolStripButton();
        this.sepFilter = new System.Windows.Forms.ToolStripSeparator();
        this.btnUnfilter = new System.Windows.Forms.ToolStripDropDownButton();
        this.sepUpDown = new System.Windows.Forms.ToolStripSeparator();
        this.btnUp = new System.Windows.Forms.ToolStripButton();
        this.sepRowDown = new System.Windows.Forms.ToolStripSeparator();
        this.btnDown = new System.Windows.Forms.ToolStripButton();
        this.sepRenumber = new System.Windows.Forms.ToolStripSeparator();
        this.btnRenumber = new System.Windows.Forms.ToolStripDropDownButton();
        this.miRenum1 = new System.Windows.Forms.ToolStripMenuItem();
        this.miRenum3 = new System.Windows.Forms.ToolStripMenuItem();
        this.miRenum5 = new System.Windows.Forms.ToolStripMenuItem();
        this.sepRenumC = new System.Windows.Forms.ToolStripSeparator();
        this.miRenumCustom = new System.Windows.Forms.ToolStripMenuItem();
        this.sepCount = new System.Windows.Forms.ToolStripSeparator();
        this.lblCount = new System.Windows.Forms.ToolStripLabel();
        this.lblSearch = new System.Windows.Forms.ToolStripLabel();
        this.lblMessage = new System.Windows.Forms.ToolStripLabel();
        this.sepGoTo = new System.Windows.Forms.ToolStripSeparator();
        this.btnGoToColumn = new System.Windows.Forms.ToolStripButton();
        this.statBar = new System.Windows.Forms.StatusStrip();
        this.lblFilter = new System.Windows.Forms.ToolStripStatusLabel();
        this.lblPath = new System.Windows.Forms.ToolStripStatusLabel();
        this.mnuCols.SuspendLayout();
        this.ToolStrip1.SuspendLayout();
        this.statBar.SuspendLayout();
        this.SuspendLayout();
        // 
        // mnuCols
        // 
        this.mnuCols.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.mnuCols.ImageScalingSize = new System.Drawing.Size(20, 20);
        this.mnuCols.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miFilter,
			this.miFilterActive,
			this.miFilterInActive,
			this.miCustomFilter,
			this.miFilterClear,
			this.sepToggleActive,
			this.miToggleActive,
			this.sepSummary,
			this.miSummary,
			this.sepViewOnForm,
			this.miViewOnForm,
			this.sepFilter1,
			this.miColGoTo,
			this.miOrderColsList,
			this.miSaveSettings,
			this.miColOrderReset,
			this.sepSort,
			this.miDefaultSort,
			this.ToolStripSeparator3,
			this.miHide,
			this.miUnhide,
			this.sepStats,
			this.miColStatsSel,
			this.miColStats,
			this.sepCopyCell,
			this.miCopyCell});
        this.mnuCols.Name = "mnuCols";
        this.mnuCols.ShowImageMargin = false;
        this.mnuCols.Size = new System.Drawing.Size(199, 448);
        // 
        // miFilter
        // 
        this.miFilter.Name = "miFilter";
        this.miFilter.Size = new System.Drawing.Size(198, 22);
        this.miFilter.Text = "Filter By This Column";
        // 
        // miFilterActive
        // 
        this.miFilterActive.Name = "miFilterActive";
        this.miFilterActive.Size = new System.Drawing.Size(198, 22);
        this.miFilterActive.Text = "Show Active Only";
        // 
        // miFilterInActive
        // 
        this.miFilterInActive.Name = "miFilterInActive";
        this.miFilterInActive.Size = new System.Drawing.Size(198, 22);
        this.miFilterInActive.Text = "Show Inactive Only";
        // 
        // miCustomFilter
        // 
        this.miCustomFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miFilterEquals,
			this.miFilterEqualsNot,
			this.ToolStripSeparator2,
			this.miFilterGreater,
			this.miFilterLessThan,
			this.miFilterGreaterEqual,
			this.miFilterLessThanEqual,
			this.ToolStripSeparator12,
			this.miFilterContains,
			this.miFilterContainsNot});
        this.miCustomFilter.Name = "miCustomFilter";
        this.miCustomFilter.Size = new System.Drawing.Size(198, 22);
        this.miCustomFilter.Text = "Filter This Column Where...";
        // 
        // miFilterEquals
        // 
        this.miFilterEquals.Name = "miFilterEquals";
        this.miFilterEquals.Size = new System.Drawing.Size(253, 22);
        this.miFilterEquals.Text = "Value Equals...";
        // 
        // miFilterEqualsNot
        // 
        this.miFilterEqualsNot.Name = "miFilterEqualsNot";
        this.miFilterEqualsNot.Size = new System.Drawing.Size(253, 22);
        this.miFilterEqualsNot.Text = "Value Does NOT Equal...";
        // 
        // ToolStripSeparator2
        // 
        this.ToolStripSeparator2.Name = "ToolStripSeparator2";
        this.ToolStripSeparator2.Size = new System.Drawing.Size(250, 6);
        // 
        // miFilterGreater
        // 
        this.miFilterGreater.Name = "miFilterGreater";
        this.miFilterGreater.Size = new System.Drawing.Size(253, 22);
        this.miFilterGreater.Text = "Value is Greater Than...";
        // 
        // miFilterLessThan
        // 
        this.miFilterLessThan.Name = "miFilterLessThan";
        this.miFilterLessThan.Size = new System.Drawing.Size(253, 22);
        this.miFilterLessThan.Text = "Value is Less Than...";
        // 
        // miFilterGreaterEqual
        // 
        this.miFilterGreaterEqual.Name = "miFilterGreaterEqual";
        this.miFilterGreaterEqual.Size = new System.Drawing.Size(253, 22);
        this.miFilterGreaterEqual.Text = "Value is Greater or Equal To...";
        // 
        // miFilterLessThanEqual
        // 
        this.miFilterLessThanEqual.Name = "miFilterLessThanEqual";
        this.miFilterLessThanEqual.Size = new System.Drawing.Size(253, 22);
        this.miFilterLessThanEqual.Text = "Value is Less Than or Equal To...";
        // 
        // ToolStripSeparator12
        // 
        this.ToolStripSeparator12.Name = "ToolStripSeparator12";
        this.ToolStripSeparator12.Size = new System.Drawing.Size(250, 6);
        // 
        // miFilterContains
        // 
        this.miFilterContains.Name = "miFilterContains";
        this.miFilterContains.Size = new System.Drawing.Size(253, 22);
        this.miFilterContains.Text = "Value CONTAINS";
        // 
        // miFilterContainsNot
        // 
        this.miFilterContainsNot.Name = "miFilterContainsNot";
        this.miFilterContainsNot.Size = new System.Drawing.Size(253, 22);
        this.miFilterContainsNot.Text = "Value DOES NOT CONTAIN";
        // 
        // miFilterClear
        // 
        this.miFilterClear.Name = "miFilterClear";
        this.miFilterClear.Size = new System.Drawing.Size(198, 22);
        this.miFilterClear.Text = "Show All";
        // 
        // sepToggleActive
        // 
        this.sepToggleActive.Name = "sepToggleActive";
        this.sepToggleActive.Size = new System.Drawing.Size(195, 6);
        // 
        // miToggleActive
        // 
        this.miToggleActive.Name = "miToggleActive";
        this.miToggleActive.Size = new System.Drawing.Size(198, 22);
        this.miToggleActive.Text = "Toggle 'Is Active'";
        // 
        // sepSummary
        // 
        this.sepSummary.Name = "sepSummary";
        this.sepSummary.Size = new System.Drawing.Size(195, 6);
        // 
        // miSummary
        // 
        this.miSummary.Name = "miSummary";
        this.miSummary.Size = new System.Drawing.Size(198, 22);
        this.miSummary.Text = "Create Summary";
        // 
        // sepViewOnForm
        // 
        this.sepViewOnForm.Name = "sepViewOnForm";
        this.sepViewOnForm.Size = new System.Drawing.Size(195, 6);
        // 
        // miViewOnForm
        // 
        this.miViewOnForm.Name = "miViewOnForm";
        this.miViewOnForm.Size = new System.Drawing.Size(198, 22);
        this.miViewOnForm.Text = "View (Read Only)";
        // 
        // sepFilter1
        // 
        this.sepFilter1.Name = "sepFilter1";
        this.sepFilter1.Size = new System.Drawing.Size(195, 6);
        // 
        // miColGoTo
        // 
        this.miColGoTo.Name = "miColGoTo";
        this.miColGoTo.Size = new System.Drawing.Size(198, 22);
        this.miColGoTo.Text = "Go to Column...";
        // 
        // miOrderColsList
        // 
        this.miOrderColsList.Name = "miOrderColsList";
        this.miOrderColsList.Size = new System.Drawing.Size(198, 22);
        this.miOrderColsList.Text = "Set Column Order";
        // 
        // miSaveSettings
        // 
        this.miSaveSettings.Name = "miSaveSettings";
        this.miSaveSettings.Size = new System.Drawing.Size(198, 22);
        this.miSaveSettings.Text = "Save Column Order/Widths";
        // 
        // miColOrderReset
        // 
        this.miColOrderReset.Name = "miColOrderReset";
        this.miColOrderReset.Size = new System.Drawing.Size(198, 22);
        this.miColOrderReset.Text = "Reset Column Order";
        // 
        // sepSort
        // 
        this.sepSort.Name = "sepSort";
        this.sepSort.Size = new System.Drawing.Size(195, 6);
        // 
        // miDefaultSort
        // 
        this.miDefaultSort.Name = "miDefaultSort";
        this.miDefaultSort.Size = new System.Drawing.Size(198, 22);
        this.miDefaultSort.Text = "Reset Default Sort Order";
        // 
        // ToolStripSeparator3
        // 
        this.ToolStripSeparator3.Name = "ToolStripSeparator3";
        this.ToolStripSeparator3.Size = new System.Drawing.Size(195, 6);
        // 
        // miHide
        // 
        this.miHide.Name = "miHide";
        this.miHide.Size = new System.Drawing.Size(198, 22);
        this.miHide.Text = "Hide Selected Column";
        // 
        // miUnhide
        // 
        this.miUnhide.Name = "miUnhide";
        this.miUnhide.Size = new System.Drawing.Size(198, 22);
        this.miUnhide.Text = "Unhide Column";
        // 
        // sepStats
        // 
        this.sepStats.Name = "sepStats";
        this.sepStats.Size = new System.Drawing.Size(195, 6);
        // 
        // miColStatsSel
        // 
        this.miColStatsSel.Name = "miColStatsSel";
        this.miColStatsSel.Size = new System.Drawing.Size(198, 22);
        this.miColStatsSel.Text = "Selected Statistics";
        // 
        // miColStats
        // 
        this.miColStats.Name = "miColStats";
        this.miColStats.Size = new System.Drawing.Size(198, 22);
        this.miColStats.Text = "Column Statistics";
        // 
        // sepCopyCell
        // 
        this.sepCopyCell.Name = "sepCopyCell";
        this.sepCopyCell.Size = new System.Drawing.Size(195, 6);
        // 
        // miCopyCell
        // 
        this.miCopyCell.Name = "miCopyCell";
        this.miCopyCell.Size = new System.Drawing.Size(198, 22);
        this.miCopyCell.Text = "Copy Cell Value";
        // 
        // ToolStrip1
        // 
        this.ToolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
        this.ToolStrip1.Font = new System.Drawing.Font("Arial", 9.0F);
        this.ToolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
        this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnClose,
			this.sepCustom,
			this.btnNew,
			this.btnNewOpts,
			this.sepEdit,
			this.btnEditList,
			this.sepCopy,
			this.btnEditEntry,
			this.sepEntry1,
			this.btnDeleteEntry,
			this.btnCopy,
			this.sepPrint,
			this.btnPrint,
			this.sepWordWrap,
			this.lblWordWrap,
			this.sepFormat,
			this.btnFormat,
			this.sepAttach,
			this.btnAttach,
			this.sepExcel,
			this.btnExcel,
			this.sepTools,
			this.btnTools,
			this.sepUtils,
			this.btnUtils,
			this.sepEmails,
			this.btnEmails,
			this.sepPgView,
			this.btnStayOnTop,
			this.btnPageView,
			this.sepDelete,
			this.btnDelete,
			this.sepXSheet,
			this.btnXSheet,
			this.sepView,
			this.btnView,
			this.sepSearch,
			this.btnTextSearch,
			this.sepFilter,
			this.btnUnfilter,
			this.sepUpDown,
			this.btnUp,
			this.sepRowDown,
			this.btnDown,
			this.sepRenumber,
			this.btnRenumber,
			this.sepCount,
			this.lblCount,
			this.lblSearch,
			this.lblMessage,
			this.sepGoTo,
			this.btnGoToColumn});
        this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
        this.ToolStrip1.Name = "ToolStrip1";
        this.ToolStrip1.Size = new System.Drawing.Size(232, 27);
        this.ToolStrip1.TabIndex = 2;
        this.ToolStrip1.Text = "ToolStrip1";
        // 
        // btnClose
        // 
        this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
        this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new System.Drawing.Size(64, 24);
        this.btnClose.Text = "Close";
        // 
        // sepCustom
        // 
        this.sepCustom.Name = "sepCustom";
        this.sepCustom.Size = new System.Drawing.Size(6, 27);
        // 
        // btnNew
        // 
        this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnNew.ForeColor = System.Drawing.Color.Blue;
        this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnNew.Name = "btnNew";
        this.btnNew.Size = new System.Drawing.Size(36, 24);
        this.btnNew.Tag = "";
        this.btnNew.Text = "New";
        this.btnNew.ToolTipText = "Create A New Record";
        // 
        // btnNewOpts
        // 
        this.btnNewOpts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnNewOpts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miNewItem,
			this.sepNewItem});
        this.btnNewOpts.ForeColor = System.Drawing.Color.Blue;
        this.btnNewOpts.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnNewOpts.Name = "btnNewOpts";
        this.btnNewOpts.Size = new System.Drawing.Size(45, 24);
        this.btnNewOpts.Tag = "";
        this.btnNewOpts.Text = "New";
        this.btnNewOpts.ToolTipText = "Create A New Record";
        // 
        // miNewItem
        // 
        this.miNewItem.Name = "miNewItem";
        this.miNewItem.Size = new System.Drawing.Size(122, 22);
        this.miNewItem.Text = "Add Item";
        // 
        // sepNewItem
        // 
        this.sepNewItem.Name = "sepNewItem";
        this.sepNewItem.Size = new System.Drawing.Size(119, 6);
        // 
        // sepEdit
        // 
        this.sepEdit.Name = "sepEdit";
        this.sepEdit.Size = new System.Drawing.Size(6, 27);
        // 
        // btnEditList
        // 
        this.btnEditList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnEditList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miEditRecord,
			this.sepBatch,
			this.miBatchEdit,
			this.miBatchEditCopy,
			this.miCustomEdit});
        this.btnEditList.ForeColor = System.Drawing.Color.Green;
        this.btnEditList.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnEditList.Name = "btnEditList";
        this.btnEditList.Size = new System.Drawing.Size(41, 24);
        this.btnEditList.Tag = "";
        this.btnEditList.Text = "Edit";
        this.btnEditList.ToolTipText = "Edit Current Record";
        // 
        // miEditRecord
        // 
        this.miEditRecord.Name = "miEditRecord";
        this.miEditRecord.Size = new System.Drawing.Size(261, 22);
        this.miEditRecord.Text = "Edit Selected Record";
        // 
        // sepBatch
        // 
        this.sepBatch.Name = "sepBatch";
        this.sepBatch.Size = new System.Drawing.Size(258, 6);
        // 
        // miBatchEdit
        // 
        this.miBatchEdit.Name = "miBatchEdit";
        this.miBatchEdit.Size = new System.Drawing.Size(261, 22);
        this.miBatchEdit.Text = "Batch Edit Selected Records";
        // 
        // miBatchEditCopy
        // 
        this.miBatchEditCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.miBatchEditCopy.Name = "miBatchEditCopy";
        this.miBatchEditCopy.Size = new System.Drawing.Size(261, 22);
        this.miBatchEditCopy.Text = "Copy/Batch Edit Selected Records";
        // 
        // miCustomEdit
        // 
        this.miCustomEdit.Name = "miCustomEdit";
        this.miCustomEdit.Size = new System.Drawing.Size(261, 22);
        this.miCustomEdit.Text = "Custom Edit Option";
        // 
        // sepCopy
        // 
        this.sepCopy.ForeColor = System.Drawing.Color.Green;
        this.sepCopy.Name = "sepCopy";
        this.sepCopy.Size = new System.Drawing.Size(6, 27);
        // 
        // btnEditEntry
        // 
        this.btnEditEntry.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnEditEntry.ForeColor = System.Drawing.Color.Green;
        this.btnEditEntry.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnEditEntry.Name = "btnEditEntry";
        this.btnEditEntry.Size = new System.Drawing.Size(32, 24);
        this.btnEditEntry.Tag = "";
        this.btnEditEntry.Text = "Edit";
        this.btnEditEntry.ToolTipText = "Edit Selected Entry";
        // 
        // sepEntry1
        // 
        this.sepEntry1.Name = "sepEntry1";
        this.sepEntry1.Size = new System.Drawing.Size(6, 27);
        // 
        // btnDeleteEntry
        // 
        this.btnDeleteEntry.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnDeleteEntry.ForeColor = System.Drawing.Color.Red;
        this.btnDeleteEntry.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnDeleteEntry.Name = "btnDeleteEntry";
        this.btnDeleteEntry.Size = new System.Drawing.Size(47, 24);
        this.btnDeleteEntry.Tag = "";
        this.btnDeleteEntry.Text = "Delete";
        this.btnDeleteEntry.ToolTipText = "Delete Selected Entry";
        // 
        // btnCopy
        // 
        this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnCopy.Name = "btnCopy";
        this.btnCopy.Size = new System.Drawing.Size(39, 24);
        this.btnCopy.Tag = "";
        this.btnCopy.Text = "Copy";
        this.btnCopy.ToolTipText = "Copy Current Record";
        // 
        // sepPrint
        // 
        this.sepPrint.Name = "sepPrint";
        this.sepPrint.Size = new System.Drawing.Size(6, 27);
        // 
        // btnPrint
        // 
        this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnPrint.Name = "btnPrint";
        this.btnPrint.Size = new System.Drawing.Size(36, 24);
        this.btnPrint.Tag = "";
        this.btnPrint.Text = "Print";
        this.btnPrint.ToolTipText = "Show Print Options";
        // 
        // sepWordWrap
        // 
        this.sepWordWrap.Name = "sepWordWrap";
        this.sepWordWrap.Size = new System.Drawing.Size(6, 27);
        // 
        // lblWordWrap
        // 
        this.lblWordWrap.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblWordWrap.Name = "lblWordWrap";
        this.lblWordWrap.Size = new System.Drawing.Size(19, 24);
        this.lblWordWrap.Tag = "";
        this.lblWordWrap.Text = "W";
        // 
        // sepFormat
        // 
        this.sepFormat.Name = "sepFormat";
        this.sepFormat.Size = new System.Drawing.Size(6, 27);
        // 
        // btnFormat
        // 
        this.btnFormat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miWordWrap,
			this.ToolStripSeparator11,
			this.miAlign,
			this.miFormatText,
			this.sepFindReplace,
			this.miFindReplace,
			this.ToolStripSeparator10,
			this.miColors,
			this.ToolStripMenuItem1});
        this.btnFormat.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnFormat.Name = "btnFormat";
        this.btnFormat.Size = new System.Drawing.Size(59, 24);
        this.btnFormat.Text = "Format";
        this.btnFormat.ToolTipText = "Toggle Word Wrap";
        // 
        // miWordWrap
        // 
        this.miWordWrap.Name = "miWordWrap";
        this.miWordWrap.Size = new System.Drawing.Size(175, 22);
        this.miWordWrap.Text = "Toggle Word Wrap";
        // 
        // ToolStripSeparator11
        // 
        this.ToolStripSeparator11.Name = "ToolStripSeparator11";
        this.ToolStripSeparator11.Size = new System.Drawing.Size(172, 6);
        // 
        // miAlign
        // 
        this.miAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miAlignLeft,
			this.miAlignCenter,
			this.miAlignRight,
			this.ToolStripSeparator5,
			this.miAlignClear});
        this.miAlign.Name = "miAlign";
        this.miAlign.Size = new System.Drawing.Size(175, 22);
        this.miAlign.Text = "Text Alignment";
        // 
        // miAlignLeft
        // 
        this.miAlignLeft.Name = "miAlignLeft";
        this.miAlignLeft.Size = new System.Drawing.Size(215, 22);
        this.miAlignLeft.Text = "Align Left";
        // 
        // miAlignCenter
        // 
        this.miAlignCenter.Name = "miAlignCenter";
        this.miAlignCenter.Size = new System.Drawing.Size(215, 22);
        this.miAlignCenter.Text = "Align Center";
        // 
        // miAlignRight
        // 
        this.miAlignRight.Name = "miAlignRight";
        this.miAlignRight.Size = new System.Drawing.Size(215, 22);
        this.miAlignRight.Text = "Align Right";
        // 
        // ToolStripSeparator5
        // 
        this.ToolStripSeparator5.Name = "ToolStripSeparator5";
        this.ToolStripSeparator5.Size = new System.Drawing.Size(212, 6);
        // 
        // miAlignClear
        // 
        this.miAlignClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.miAlignClear.Name = "miAlignClear";
        this.miAlignClear.Size = new System.Drawing.Size(215, 22);
        this.miAlignClear.Text = "Clear Custom Alignments";
        // 
        // miFormatText
        // 
        this.miFormatText.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miUpperCase,
			this.miLowerCase,
			this.miProperCase,
			this.ToolStripSeparator1,
			this.miFormatPhoneDash,
			this.miFormatPhoneParen,
			this.ToolStripSeparator6,
			this.miFormatZipCode,
			this.ToolStripSeparator13,
			this.miSSN,
			this.miEIN});
        this.miFormatText.Name = "miFormatText";
        this.miFormatText.Size = new System.Drawing.Size(175, 22);
        this.miFormatText.Text = "Text Formatting";
        // 
        // miUpperCase
        // 
        this.miUpperCase.Image = ((System.Drawing.Image)(resources.GetObject("miUpperCase.Image")));
        this.miUpperCase.Name = "miUpperCase";
        this.miUpperCase.Size = new System.Drawing.Size(250, 26);
        this.miUpperCase.Text = "Upper Case";
        // 
        // miLowerCase
        // 
        this.miLowerCase.Image = ((System.Drawing.Image)(resources.GetObject("miLowerCase.Image")));
        this.miLowerCase.Name = "miLowerCase";
        this.miLowerCase.Size = new System.Drawing.Size(250, 26);
        this.miLowerCase.Text = "Lower Case";
        // 
        // miProperCase
        // 
        this.miProperCase.Image = ((System.Drawing.Image)(resources.GetObject("miProperCase.Image")));
        this.miProperCase.Name = "miProperCase";
        this.miProperCase.Size = new System.Drawing.Size(250, 26);
        this.miProperCase.Text = "Proper Case";
        // 
        // ToolStripSeparator1
        // 
        this.ToolStripSeparator1.Name = "ToolStripSeparator1";
        this.ToolStripSeparator1.Size = new System.Drawing.Size(247, 6);
        // 
        // miFormatPhoneDash
        // 
        this.miFormatPhoneDash.Name = "miFormatPhoneDash";
        this.miFormatPhoneDash.Size = new System.Drawing.Size(250, 26);
        this.miFormatPhoneDash.Text = "Phone Number 000-000-0000";
        // 
        // miFormatPhoneParen
        // 
        this.miFormatPhoneParen.Name = "miFormatPhoneParen";
        this.miFormatPhoneParen.Size = new System.Drawing.Size(250, 26);
        this.miFormatPhoneParen.Text = "Phone Number (000) 000-0000";
        // 
        // ToolStripSeparator6
        // 
        this.ToolStripSeparator6.Name = "ToolStripSeparator6";
        this.ToolStripSeparator6.Size = new System.Drawing.Size(247, 6);
        // 
        // miFormatZipCode
        // 
        this.miFormatZipCode.Name = "miFormatZipCode";
        this.miFormatZipCode.Size = new System.Drawing.Size(250, 26);
        this.miFormatZipCode.Text = "Zip Code 00000-0000";
        // 
        // ToolStripSeparator13
        // 
        this.ToolStripSeparator13.Name = "ToolStripSeparator13";
        this.ToolStripSeparator13.Size = new System.Drawing.Size(247, 6);
        // 
        // miSSN
        // 
        this.miSSN.Name = "miSSN";
        this.miSSN.Size = new System.Drawing.Size(250, 26);
        this.miSSN.Text = "SSN:  000-00-0000";
        // 
        // miEIN
        // 
        this.miEIN.Name = "miEIN";
        this.miEIN.Size = new System.Drawing.Size(250, 26);
        this.miEIN.Text = "EIN:  00-0000000";
        // 
        // sepFindReplace
        // 
        this.sepFindReplace.Name = "sepFindReplace";
        this.sepFindReplace.Size = new System.Drawing.Size(172, 6);
        // 
        // miFindReplace
        // 
        this.miFindReplace.Name = "miFindReplace";
        this.miFindReplace.Size = new System.Drawing.Size(175, 22);
        this.miFindReplace.Text = "Find / Replace";
        // 
        // ToolStripSeparator10
        // 
        this.ToolStripSeparator10.Name = "ToolStripSeparator10";
        this.ToolStripSeparator10.Size = new System.Drawing.Size(172, 6);
        // 
        // miColors
        // 
        this.miColors.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miColorsAltBgrnd,
			this.miColorsAltText,
			this.ToolStripSeparator8,
			this.miColorsAltClear,
			this.ToolStripSeparator7,
			this.miColorsSelBackgrnd,
			this.miColorsSelText,
			this.ToolStripSeparator4,
			this.miColorsSelClear});
        this.miColors.Name = "miColors";
        this.miColors.Size = new System.Drawing.Size(175, 22);
        this.miColors.Text = "Row Colors";
        // 
        // miColorsAltBgrnd
        // 
        this.miColorsAltBgrnd.Image = ((System.Drawing.Image)(resources.GetObject("miColorsAltBgrnd.Image")));
        this.miColorsAltBgrnd.Name = "miColorsAltBgrnd";
        this.miColorsAltBgrnd.Size = new System.Drawing.Size(228, 26);
        this.miColorsAltBgrnd.Text = "Alternate Background Color";
        // 
        // miColorsAltText
        // 
        this.miColorsAltText.Image = ((System.Drawing.Image)(resources.GetObject("miColorsAltText.Image")));
        this.miColorsAltText.Name = "miColorsAltText";
        this.miColorsAltText.Size = new System.Drawing.Size(228, 26);
        this.miColorsAltText.Text = "Alternate Text Color";
        // 
        // ToolStripSeparator8
        // 
        this.ToolStripSeparator8.Name = "ToolStripSeparator8";
        this.ToolStripSeparator8.Size = new System.Drawing.Size(225, 6);
        // 
        // miColorsAltClear
        // 
        this.miColorsAltClear.Image = ((System.Drawing.Image)(resources.GetObject("miColorsAltClear.Image")));
        this.miColorsAltClear.Name = "miColorsAltClear";
        this.miColorsAltClear.Size = new System.Drawing.Size(228, 26);
        this.miColorsAltClear.Text = "Clear Alternate Colors";
        // 
        // ToolStripSeparator7
        // 
        this.ToolStripSeparator7.Name = "ToolStripSeparator7";
        this.ToolStripSeparator7.Size = new System.Drawing.Size(225, 6);
        // 
        // miColorsSelBackgrnd
        // 
        this.miColorsSelBackgrnd.Image = ((System.Drawing.Image)(resources.GetObject("miColorsSelBackgrnd.Image")));
        this.miColorsSelBackgrnd.Name = "miColorsSelBackgrnd";
        this.miColorsSelBackgrnd.Size = new System.Drawing.Size(228, 26);
        this.miColorsSelBackgrnd.Text = "Selected Background Color";
        // 
        // miColorsSelText
        // 
        this.miColorsSelText.Image = ((System.Drawing.Image)(resources.GetObject("miColorsSelText.Image")));
        this.miColorsSelText.Name = "miColorsSelText";
        this.miColorsSelText.Size = new System.Drawing.Size(228, 26);
        this.miColorsSelText.Text = "Selected Text Color";
        // 
        // ToolStripSeparator4
        // 
        this.ToolStripSeparator4.Name = "ToolStripSeparator4";
        this.ToolStripSeparator4.Size = new System.Drawing.Size(225, 6);
        // 
        // miColorsSelClear
        // 
        this.miColorsSelClear.Image = ((System.Drawing.Image)(resources.GetObject("miColorsSelClear.Image")));
        this.miColorsSelClear.Name = "miColorsSelClear";
        this.miColorsSelClear.Size = new System.Drawing.Size(228, 26);
        this.miColorsSelClear.Text = "Clear Select Colors";
        // 
        // ToolStripMenuItem1
        // 
        this.ToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miCustomColor,
			this.miDefaultColor});
        this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
        this.ToolStripMenuItem1.Size = new System.Drawing.Size(175, 22);
        this.ToolStripMenuItem1.Text = "Page Color";
        // 
        // miCustomColor
        // 
        this.miCustomColor.Image = ((System.Drawing.Image)(resources.GetObject("miCustomColor.Image")));
        this.miCustomColor.Name = "miCustomColor";
        this.miCustomColor.Size = new System.Drawing.Size(186, 26);
        this.miCustomColor.Text = "Custom Color";
        // 
        // miDefaultColor
        // 
        this.miDefaultColor.Image = ((System.Drawing.Image)(resources.GetObject("miDefaultColor.Image")));
        this.miDefaultColor.Name = "miDefaultColor";
        this.miDefaultColor.Size = new System.Drawing.Size(186, 26);
        this.miDefaultColor.Text = "Reset Default Color";
        // 
        // sepAttach
        // 
        this.sepAttach.Name = "sepAttach";
        this.sepAttach.Size = new System.Drawing.Size(6, 27);
        // 
        // btnAttach
        // 
        this.btnAttach.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnAttach.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnAttach.Name = "btnAttach";
        this.btnAttach.Size = new System.Drawing.Size(44, 24);
        this.btnAttach.Text = "Attach";
        // 
        // sepExcel
        // 
        this.sepExcel.Name = "sepExcel";
        this.sepExcel.Size = new System.Drawing.Size(6, 27);
        // 
        // btnExcel
        // 
        this.btnExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnExcel.Name = "btnExcel";
        this.btnExcel.Size = new System.Drawing.Size(84, 24);
        this.btnExcel.Text = "Copy to Excel";
        // 
        // sepTools
        // 
        this.sepTools.Name = "sepTools";
        this.sepTools.Size = new System.Drawing.Size(6, 27);
        // 
        // btnTools
        // 
        this.btnTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnTools.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnTools.Name = "btnTools";
        this.btnTools.Size = new System.Drawing.Size(50, 24);
        this.btnTools.Text = "Tools";
        // 
        // sepUtils
        // 
        this.sepUtils.Name = "sepUtils";
        this.sepUtils.Size = new System.Drawing.Size(6, 27);
        // 
        // btnUtils
        // 
        this.btnUtils.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnUtils.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miShowAllFields,
			this.miReload,
			this.miResave,
			this.miResaveValidate,
			this.miDeduplicate,
			this.sepImport,
			this.miImport,
			this.miExportSelected,
			this.miExportDisplayed,
			this.miExportAll,
			this.sepUserFilter,
			this.miUserFilter,
			this.miUserFilterClear});
        this.btnUtils.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnUtils.Name = "btnUtils";
        this.btnUtils.Size = new System.Drawing.Size(61, 24);
        this.btnUtils.Text = "Utilities";
        this.btnUtils.ToolTipText = "Data Utilities";
        // 
        // miShowAllFields
        // 
        this.miShowAllFields.Name = "miShowAllFields";
        this.miShowAllFields.Size = new System.Drawing.Size(278, 22);
        this.miShowAllFields.Text = "Show All Fields";
        // 
        // miReload
        // 
        this.miReload.Name = "miReload";
        this.miReload.Size = new System.Drawing.Size(278, 22);
        this.miReload.Text = "Reload Data";
        // 
        // miResave
        // 
        this.miResave.Name = "miResave";
        this.miResave.Size = new System.Drawing.Size(278, 22);
        this.miResave.Text = "Resave Records";
        // 
        // miResaveValidate
        // 
        this.miResaveValidate.Name = "miResaveValidate";
        this.miResaveValidate.Size = new System.Drawing.Size(278, 22);
        this.miResaveValidate.Text = "Resave Records (with Validation)";
        // 
        // miDeduplicate
        // 
        this.miDeduplicate.Name = "miDeduplicate";
        this.miDeduplicate.Size = new System.Drawing.Size(278, 22);
        this.miDeduplicate.Text = "De-Duplicate Records";
        // 
        // sepImport
        // 
        this.sepImport.Name = "sepImport";
        this.sepImport.Size = new System.Drawing.Size(275, 6);
        // 
        // miImport
        // 
        this.miImport.Name = "miImport";
        this.miImport.Size = new System.Drawing.Size(278, 22);
        this.miImport.Text = "Import Data";
        // 
        // miExportSelected
        // 
        this.miExportSelected.Name = "miExportSelected";
        this.miExportSelected.Size = new System.Drawing.Size(278, 22);
        this.miExportSelected.Text = "Export Selected Row(s)";
        // 
        // miExportDisplayed
        // 
        this.miExportDisplayed.Name = "miExportDisplayed";
        this.miExportDisplayed.Size = new System.Drawing.Size(278, 22);
        this.miExportDisplayed.Text = "Export Displayed Rows";
        // 
        // miExportAll
        // 
        this.miExportAll.Name = "miExportAll";
        this.miExportAll.Size = new System.Drawing.Size(278, 22);
        this.miExportAll.Text = "Export All Data";
        // 
        // sepUserFilter
        // 
        this.sepUserFilter.Name = "sepUserFilter";
        this.sepUserFilter.Size = new System.Drawing.Size(275, 6);
        // 
        // miUserFilter
        // 
        this.miUserFilter.Name = "miUserFilter";
        this.miUserFilter.Size = new System.Drawing.Size(278, 22);
        this.miUserFilter.Text = "Edit User Filter";
        // 
        // miUserFilterClear
        // 
        this.miUserFilterClear.Name = "miUserFilterClear";
        this.miUserFilterClear.Size = new System.Drawing.Size(278, 22);
        this.miUserFilterClear.Text = "Clear User Filter (until page reopens)";
        // 
        // sepEmails
        // 
        this.sepEmails.Name = "sepEmails";
        this.sepEmails.Size = new System.Drawing.Size(6, 27);
        // 
        // btnEmails
        // 
        this.btnEmails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnEmails.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miEmailCopyToText,
			this.miEmailCopyToSS,
			this.sepEmailCopy,
			this.miEmailCopyClipboard});
        this.btnEmails.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnEmails.Name = "btnEmails";
        this.btnEmails.Size = new System.Drawing.Size(114, 19);
        this.btnEmails.Text = "Email Addresses";
        this.btnEmails.ToolTipText = "Save Email Addresses";
        // 
        // miEmailCopyToText
        // 
        this.miEmailCopyToText.Name = "miEmailCopyToText";
        this.miEmailCopyToText.Size = new System.Drawing.Size(245, 22);
        this.miEmailCopyToText.Text = "Copy to Text File";
        // 
        // miEmailCopyToSS
        // 
        this.miEmailCopyToSS.Name = "miEmailCopyToSS";
        this.miEmailCopyToSS.ShowShortcutKeys = false;
        this.miEmailCopyToSS.Size = new System.Drawing.Size(245, 22);
        this.miEmailCopyToSS.Text = "Copy to Spreadsheet";
        // 
        // sepEmailCopy
        // 
        this.sepEmailCopy.Name = "sepEmailCopy";
        this.sepEmailCopy.Size = new System.Drawing.Size(242, 6);
        // 
        // miEmailCopyClipboard
        // 
        this.miEmailCopyClipboard.Name = "miEmailCopyClipboard";
        this.miEmailCopyClipboard.Size = new System.Drawing.Size(245, 22);
        this.miEmailCopyClipboard.Text = "Copy to Clipboard (semi-colon)";
        // 
        // sepPgView
        // 
        this.sepPgView.Name = "sepPgView";
        this.sepPgView.Size = new System.Drawing.Size(6, 27);
        // 
        // btnStayOnTop
        // 
        this.btnStayOnTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnStayOnTop.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnStayOnTop.Name = "btnStayOnTop";
        this.btnStayOnTop.Size = new System.Drawing.Size(76, 19);
        this.btnStayOnTop.Text = "Stay On Top";
        this.btnStayOnTop.ToolTipText = "Open Page View";
        // 
        // btnPageView
        // 
        this.btnPageView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnPageView.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnPageView.Name = "btnPageView";
        this.btnPageView.Size = new System.Drawing.Size(69, 19);
        this.btnPageView.Text = "Page View";
        this.btnPageView.ToolTipText = "Open Page View";
        // 
        // sepDelete
        // 
        this.sepDelete.Name = "sepDelete";
        this.sepDelete.Size = new System.Drawing.Size(6, 27);
        // 
        // btnDelete
        // 
        this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miDeleteCurrent,
			this.sepMIDelete,
			this.miDeleteSelected,
			this.miDeleteDisplayed,
			this.sepPurge,
			this.miPurge,
			this.miUndeleteSelected,
			this.miUndeleteAll});
        this.btnDelete.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnDelete.ForeColor = System.Drawing.Color.Red;
        this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Size = new System.Drawing.Size(56, 19);
        this.btnDelete.Text = "Delete";
        this.btnDelete.ToolTipText = "Click to delete selected rows";
        // 
        // miDeleteCurrent
        // 
        this.miDeleteCurrent.Name = "miDeleteCurrent";
        this.miDeleteCurrent.Size = new System.Drawing.Size(280, 22);
        this.miDeleteCurrent.Text = "Delete Current Record";
        // 
        // sepMIDelete
        // 
        this.sepMIDelete.Name = "sepMIDelete";
        this.sepMIDelete.Size = new System.Drawing.Size(277, 6);
        // 
        // miDeleteSelected
        // 
        this.miDeleteSelected.Name = "miDeleteSelected";
        this.miDeleteSelected.Size = new System.Drawing.Size(280, 22);
        this.miDeleteSelected.Text = "Delete Selected Rows";
        // 
        // miDeleteDisplayed
        // 
        this.miDeleteDisplayed.Name = "miDeleteDisplayed";
        this.miDeleteDisplayed.Size = new System.Drawing.Size(280, 22);
        this.miDeleteDisplayed.Text = "Delete Displayed Rows";
        // 
        // sepPurge
        // 
        this.sepPurge.Name = "sepPurge";
        this.sepPurge.Size = new System.Drawing.Size(277, 6);
        // 
        // miPurge
        // 
        this.miPurge.Name = "miPurge";
        this.miPurge.Size = new System.Drawing.Size(280, 22);
        this.miPurge.Text = "Purge Displayed Rows (No Undelete)";
        // 
        // miUndeleteSelected
        // 
        this.miUndeleteSelected.Name = "miUndeleteSelected";
        this.miUndeleteSelected.Size = new System.Drawing.Size(280, 22);
        this.miUndeleteSelected.Text = "Undelete Selected Rows";
        // 
        // miUndeleteAll
        // 
        this.miUndeleteAll.Name = "miUndeleteAll";
        this.miUndeleteAll.Size = new System.Drawing.Size(280, 22);
        this.miUndeleteAll.Text = "Undelete All Displayed Records";
        // 
        // sepXSheet
        // 
        this.sepXSheet.Name = "sepXSheet";
        this.sepXSheet.Size = new System.Drawing.Size(6, 27);
        // 
        // btnXSheet
        // 
        this.btnXSheet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnXSheet.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnXSheet.Name = "btnXSheet";
        this.btnXSheet.Size = new System.Drawing.Size(70, 19);
        this.btnXSheet.Text = "Worksheet";
        this.btnXSheet.ToolTipText = "Current Sheet";
        // 
        // sepView
        // 
        this.sepView.Name = "sepView";
        this.sepView.Size = new System.Drawing.Size(6, 27);
        // 
        // btnView
        // 
        this.btnView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miSheetAll,
			this.sepSheet,
			this.miViewCurrent,
			this.miViewDeleted});
        this.btnView.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnView.Name = "btnView";
        this.btnView.Size = new System.Drawing.Size(46, 19);
        this.btnView.Text = "View";
        // 
        // miSheetAll
        // 
        this.miSheetAll.Name = "miSheetAll";
        this.miSheetAll.Size = new System.Drawing.Size(205, 22);
        this.miSheetAll.Text = "Worksheet - All Records";
        // 
        // sepSheet
        // 
        this.sepSheet.Name = "sepSheet";
        this.sepSheet.Size = new System.Drawing.Size(202, 6);
        // 
        // miViewCurrent
        // 
        this.miViewCurrent.Name = "miViewCurrent";
        this.miViewCurrent.Size = new System.Drawing.Size(205, 22);
        this.miViewCurrent.Text = "Current Records";
        // 
        // miViewDeleted
        // 
        this.miViewDeleted.Name = "miViewDeleted";
        this.miViewDeleted.Size = new System.Drawing.Size(205, 22);
        this.miViewDeleted.Text = "Deleted Records";
        // 
        // sepSearch
        // 
        this.sepSearch.Name = "sepSearch";
        this.sepSearch.Size = new System.Drawing.Size(6, 27);
        // 
        // btnTextSearch
        // 
        this.btnTextSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnTextSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnTextSearch.Name = "btnTextSearch";
        this.btnTextSearch.Size = new System.Drawing.Size(50, 19);
        this.btnTextSearch.Text = "Search";
        // 
        // sepFilter
        // 
        this.sepFilter.Name = "sepFilter";
        this.sepFilter.Size = new System.Drawing.Size(6, 27);
        // 
        // btnUnfilter
        // 
        this.btnUnfilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnUnfilter.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnUnfilter.Name = "btnUnfilter";
        this.btnUnfilter.Size = new System.Drawing.Size(67, 19);
        this.btnUnfilter.Text = "Un-Filter";
        this.btnUnfilter.Visible = false;
        // 
        // sepUpDown
        // 
        this.sepUpDown.Name = "sepUpDown";
        this.sepUpDown.Size = new System.Drawing.Size(6, 27);
        this.sepUpDown.Tag = "e";
        // 
        // btnUp
        // 
        this.btnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
        this.btnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnUp.Name = "btnUp";
        this.btnUp.Size = new System.Drawing.Size(24, 24);
        this.btnUp.ToolTipText = "Move Row Up";
        // 
        // sepRowDown
        // 
        this.sepRowDown.Name = "sepRowDown";
        this.sepRowDown.Size = new System.Drawing.Size(6, 27);
        // 
        // btnDown
        // 
        this.btnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
        this.btnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnDown.Name = "btnDown";
        this.btnDown.Size = new System.Drawing.Size(24, 24);
        this.btnDown.ToolTipText = "Move Row Down";
        // 
        // sepRenumber
        // 
        this.sepRenumber.Name = "sepRenumber";
        this.sepRenumber.Size = new System.Drawing.Size(6, 27);
        // 
        // btnRenumber
        // 
        this.btnRenumber.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnRenumber.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miRenum1,
			this.miRenum3,
			this.miRenum5,
			this.sepRenumC,
			this.miRenumCustom});
        this.btnRenumber.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnRenumber.Name = "btnRenumber";
        this.btnRenumber.Size = new System.Drawing.Size(79, 19);
        this.btnRenumber.Text = "Renumber";
        // 
        // miRenum1
        // 
        this.miRenum1.Name = "miRenum1";
        this.miRenum1.Size = new System.Drawing.Size(187, 22);
        this.miRenum1.Text = "Renumber by 1";
        // 
        // miRenum3
        // 
        this.miRenum3.Name = "miRenum3";
        this.miRenum3.Size = new System.Drawing.Size(187, 22);
        this.miRenum3.Text = "Renumber by 3";
        // 
        // miRenum5
        // 
        this.miRenum5.Name = "miRenum5";
        this.miRenum5.Size = new System.Drawing.Size(187, 22);
        this.miRenum5.Text = "Renumber by 5";
        // 
        // sepRenumC
        // 
        this.sepRenumC.Name = "sepRenumC";
        this.sepRenumC.Size = new System.Drawing.Size(184, 6);
        // 
        // miRenumCustom
        // 
        this.miRenumCustom.Name = "miRenumCustom";
        this.miRenumCustom.Size = new System.Drawing.Size(187, 22);
        this.miRenumCustom.Text = "Renumber - Custom";
        // 
        // sepCount
        // 
        this.sepCount.Name = "sepCount";
        this.sepCount.Size = new System.Drawing.Size(6, 27);
        // 
        // lblCount
        // 
        this.lblCount.Name = "lblCount";
        this.lblCount.Size = new System.Drawing.Size(14, 15);
        this.lblCount.Text = "0";
        // 
        // lblSearch
        // 
        this.lblSearch.Name = "lblSearch";
        this.lblSearch.Size = new System.Drawing.Size(0, 0);
        // 
        // lblMessage
        // 
        this.lblMessage.Name = "lblMessage";
        this.lblMessage.Size = new System.Drawing.Size(0, 0);
        // 
        // sepGoTo
        // 
        this.sepGoTo.Name = "sepGoTo";
        this.sepGoTo.Size = new System.Drawing.Size(6, 27);
        // 
        // btnGoToColumn
        // 
        this.btnGoToColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.btnGoToColumn.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnGoToColumn.Name = "btnGoToColumn";
        this.btnGoToColumn.Size = new System.Drawing.Size(52, 19);
        this.btnGoToColumn.Text = "Go To...";
        // 
        // statBar
        // 
        this.statBar.ImageScalingSize = new System.Drawing.Size(20, 20);
        this.statBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lblFilter,
			this.lblPath});
        this.statBar.Location = new System.Drawing.Point(0, 119);
        this.statBar.Name = "statBar";
        this.statBar.Size = new System.Drawing.Size(232, 23);
        this.statBar.TabIndex = 3;
        this.statBar.Text = "StatusStrip1";
        // 
        // lblFilter
        // 
        this.lblFilter.BackColor = System.Drawing.Color.Transparent;
        this.lblFilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblFilter.Name = "lblFilter";
        this.lblFilter.Size = new System.Drawing.Size(72, 18);
        this.lblFilter.Text = "No User Filter";
        // 
        // lblPath
        // 
        this.lblPath.BackColor = System.Drawing.Color.Transparent;
        this.lblPath.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
        this.lblPath.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.lblPath.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblPath.Name = "lblPath";
        this.lblPath.Size = new System.Drawing.Size(145, 18);
        this.lblPath.Spring = true;
        this.lblPath.Text = "...";
        // 
        // ctrlSheet
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.statBar);
        this.Controls.Add(this.ToolStrip1);
        this.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Name = "ctrlSheet";
        this.Size = new System.Drawing.Size(232, 142);
        this.mnuCols.ResumeLayout(false);
        this.ToolStrip1.ResumeLayout(false);
        this.ToolStrip1.PerformLayout();
        this.statBar.ResumeLayout(false);
        this.statBar.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
}
