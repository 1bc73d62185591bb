using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    internal class dlgRptLayout : baseDlg
    {

        // Form overrides dispose to clean up the component list.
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

        // Required by the Windows Form Designer

        private global::System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgRptLayout));
            ToolStrip2 = new System.Windows.Forms.ToolStrip();
            btnAlignToGrid = new System.Windows.Forms.ToolStripButton();
            btnSizeToGrid = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            btnAlignLeft = new System.Windows.Forms.ToolStripButton();
            btnAlignCtr = new System.Windows.Forms.ToolStripButton();
            btnRightAlign = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            btnAlignTop = new System.Windows.Forms.ToolStripButton();
            btnAlignMiddle = new System.Windows.Forms.ToolStripButton();
            btnAlignBtm = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            btnSizeWidth = new System.Windows.Forms.ToolStripButton();
            btnSizeHt = new System.Windows.Forms.ToolStripButton();
            btnSizeBoth = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            btnHorizEqual = new System.Windows.Forms.ToolStripButton();
            btnHorizInc = new System.Windows.Forms.ToolStripButton();
            btnHorizDec = new System.Windows.Forms.ToolStripButton();
            btnHorizRemove = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            btnVertEqual = new System.Windows.Forms.ToolStripButton();
            btnVertInc = new System.Windows.Forms.ToolStripButton();
            btnVertDec = new System.Windows.Forms.ToolStripButton();
            btnVertRemove = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            btnCtrHoriz = new System.Windows.Forms.ToolStripButton();
            btnCtrVert = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            btnFront = new System.Windows.Forms.ToolStripButton();
            btnBack = new System.Windows.Forms.ToolStripButton();
            ToolStrip1 = new System.Windows.Forms.ToolStrip();
            btnClose = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            btnNew = new System.Windows.Forms.ToolStripButton();
            btnOpen = new System.Windows.Forms.ToolStripButton();
            btnSave = new System.Windows.Forms.ToolStripButton();
            btnDelete = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            btnPageSetup = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            btnCut = new System.Windows.Forms.ToolStripButton();
            btnCopy = new System.Windows.Forms.ToolStripButton();
            btnPaste = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            btnExplorer = new System.Windows.Forms.ToolStripButton();
            btnProperties = new System.Windows.Forms.ToolStripButton();
            btnGrid = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            btnReorder = new System.Windows.Forms.ToolStripButton();
            btnScript = new System.Windows.Forms.ToolStripButton();
            btnVBScript = new System.Windows.Forms.ToolStripButton();
            btnVBScriptsWksht = new System.Windows.Forms.ToolStripButton();
            btnLayouts = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            btnUndo = new System.Windows.Forms.ToolStripButton();
            btnRedo = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            btnCompInfo = new System.Windows.Forms.ToolStripButton();
            ToolStrip2.SuspendLayout();
            ToolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // ToolStrip2
            // 
            ToolStrip2.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            ToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnAlignToGrid, btnSizeToGrid, ToolStripSeparator9, btnAlignLeft, btnAlignCtr, btnRightAlign, ToolStripSeparator5, btnAlignTop, btnAlignMiddle, btnAlignBtm, ToolStripSeparator6, btnSizeWidth, btnSizeHt, btnSizeBoth, ToolStripSeparator7, btnHorizEqual, btnHorizInc, btnHorizDec, btnHorizRemove, ToolStripSeparator8, btnVertEqual, btnVertInc, btnVertDec, btnVertRemove, ToolStripSeparator10, btnCtrHoriz, btnCtrVert, ToolStripSeparator11, btnFront, btnBack });
            ToolStrip2.Location = new System.Drawing.Point(0, 25);
            ToolStrip2.Name = "ToolStrip2";
            ToolStrip2.Size = new System.Drawing.Size(628, 25);
            ToolStrip2.TabIndex = 1;
            ToolStrip2.Text = "ToolStrip2";
            // 
            // btnAlignToGrid
            // 
            btnAlignToGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnAlignToGrid.Image = (System.Drawing.Image)resources.GetObject("btnAlignToGrid.Image");
            btnAlignToGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAlignToGrid.Name = "btnAlignToGrid";
            btnAlignToGrid.Size = new System.Drawing.Size(23, 22);
            btnAlignToGrid.Text = "Align To Grid";
            // 
            // btnSizeToGrid
            // 
            btnSizeToGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSizeToGrid.Image = (System.Drawing.Image)resources.GetObject("btnSizeToGrid.Image");
            btnSizeToGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSizeToGrid.Name = "btnSizeToGrid";
            btnSizeToGrid.Size = new System.Drawing.Size(23, 22);
            btnSizeToGrid.Text = "Size To Grid";
            // 
            // ToolStripSeparator9
            // 
            ToolStripSeparator9.Name = "ToolStripSeparator9";
            ToolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAlignLeft
            // 
            btnAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnAlignLeft.Image = (System.Drawing.Image)resources.GetObject("btnAlignLeft.Image");
            btnAlignLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAlignLeft.Name = "btnAlignLeft";
            btnAlignLeft.Size = new System.Drawing.Size(23, 22);
            btnAlignLeft.Text = "Left Align Objects";
            // 
            // btnAlignCtr
            // 
            btnAlignCtr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnAlignCtr.Image = (System.Drawing.Image)resources.GetObject("btnAlignCtr.Image");
            btnAlignCtr.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAlignCtr.Name = "btnAlignCtr";
            btnAlignCtr.Size = new System.Drawing.Size(23, 22);
            btnAlignCtr.Text = "Center Align Objects";
            // 
            // btnRightAlign
            // 
            btnRightAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnRightAlign.Image = (System.Drawing.Image)resources.GetObject("btnRightAlign.Image");
            btnRightAlign.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRightAlign.Name = "btnRightAlign";
            btnRightAlign.Size = new System.Drawing.Size(23, 22);
            btnRightAlign.Text = "Right Align Objects";
            // 
            // ToolStripSeparator5
            // 
            ToolStripSeparator5.Name = "ToolStripSeparator5";
            ToolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAlignTop
            // 
            btnAlignTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnAlignTop.Image = (System.Drawing.Image)resources.GetObject("btnAlignTop.Image");
            btnAlignTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAlignTop.Name = "btnAlignTop";
            btnAlignTop.Size = new System.Drawing.Size(23, 22);
            btnAlignTop.Text = "Top Align Objects";
            // 
            // btnAlignMiddle
            // 
            btnAlignMiddle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnAlignMiddle.Image = (System.Drawing.Image)resources.GetObject("btnAlignMiddle.Image");
            btnAlignMiddle.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAlignMiddle.Name = "btnAlignMiddle";
            btnAlignMiddle.Size = new System.Drawing.Size(23, 22);
            btnAlignMiddle.Text = "Middle Align Objects";
            // 
            // btnAlignBtm
            // 
            btnAlignBtm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnAlignBtm.Image = (System.Drawing.Image)resources.GetObject("btnAlignBtm.Image");
            btnAlignBtm.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAlignBtm.Name = "btnAlignBtm";
            btnAlignBtm.Size = new System.Drawing.Size(23, 22);
            btnAlignBtm.Text = "Bottom Align Objects";
            // 
            // ToolStripSeparator6
            // 
            ToolStripSeparator6.Name = "ToolStripSeparator6";
            ToolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSizeWidth
            // 
            btnSizeWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSizeWidth.Image = (System.Drawing.Image)resources.GetObject("btnSizeWidth.Image");
            btnSizeWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSizeWidth.Name = "btnSizeWidth";
            btnSizeWidth.Size = new System.Drawing.Size(23, 22);
            btnSizeWidth.Text = "Make Same Width";
            // 
            // btnSizeHt
            // 
            btnSizeHt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSizeHt.Image = (System.Drawing.Image)resources.GetObject("btnSizeHt.Image");
            btnSizeHt.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSizeHt.Name = "btnSizeHt";
            btnSizeHt.Size = new System.Drawing.Size(23, 22);
            btnSizeHt.Text = "Make Same Height";
            // 
            // btnSizeBoth
            // 
            btnSizeBoth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSizeBoth.Image = (System.Drawing.Image)resources.GetObject("btnSizeBoth.Image");
            btnSizeBoth.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSizeBoth.Name = "btnSizeBoth";
            btnSizeBoth.Size = new System.Drawing.Size(23, 22);
            btnSizeBoth.Text = "Make Same Width/Height";
            // 
            // ToolStripSeparator7
            // 
            ToolStripSeparator7.Name = "ToolStripSeparator7";
            ToolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // btnHorizEqual
            // 
            btnHorizEqual.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnHorizEqual.Image = (System.Drawing.Image)resources.GetObject("btnHorizEqual.Image");
            btnHorizEqual.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnHorizEqual.Name = "btnHorizEqual";
            btnHorizEqual.Size = new System.Drawing.Size(23, 22);
            btnHorizEqual.Text = "Space Objects Horizontally Equal";
            // 
            // btnHorizInc
            // 
            btnHorizInc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnHorizInc.Image = (System.Drawing.Image)resources.GetObject("btnHorizInc.Image");
            btnHorizInc.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnHorizInc.Name = "btnHorizInc";
            btnHorizInc.Size = new System.Drawing.Size(23, 22);
            btnHorizInc.Text = "Increase Horizontal Spacing";
            // 
            // btnHorizDec
            // 
            btnHorizDec.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnHorizDec.Image = (System.Drawing.Image)resources.GetObject("btnHorizDec.Image");
            btnHorizDec.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnHorizDec.Name = "btnHorizDec";
            btnHorizDec.Size = new System.Drawing.Size(23, 22);
            btnHorizDec.Text = "Decrease Horizontal Spacing";
            // 
            // btnHorizRemove
            // 
            btnHorizRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnHorizRemove.Image = (System.Drawing.Image)resources.GetObject("btnHorizRemove.Image");
            btnHorizRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnHorizRemove.Name = "btnHorizRemove";
            btnHorizRemove.Size = new System.Drawing.Size(23, 22);
            btnHorizRemove.Text = "Remove Horizontal Spacing";
            // 
            // ToolStripSeparator8
            // 
            ToolStripSeparator8.Name = "ToolStripSeparator8";
            ToolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // btnVertEqual
            // 
            btnVertEqual.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnVertEqual.Image = (System.Drawing.Image)resources.GetObject("btnVertEqual.Image");
            btnVertEqual.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnVertEqual.Name = "btnVertEqual";
            btnVertEqual.Size = new System.Drawing.Size(23, 22);
            btnVertEqual.Text = "Space Objects Vertically Equal";
            // 
            // btnVertInc
            // 
            btnVertInc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnVertInc.Image = (System.Drawing.Image)resources.GetObject("btnVertInc.Image");
            btnVertInc.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnVertInc.Name = "btnVertInc";
            btnVertInc.Size = new System.Drawing.Size(23, 22);
            btnVertInc.Text = "Increase Vertical Spacing";
            // 
            // btnVertDec
            // 
            btnVertDec.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnVertDec.Image = (System.Drawing.Image)resources.GetObject("btnVertDec.Image");
            btnVertDec.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnVertDec.Name = "btnVertDec";
            btnVertDec.Size = new System.Drawing.Size(23, 22);
            btnVertDec.Text = "Decrease Vertical Spacing";
            // 
            // btnVertRemove
            // 
            btnVertRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnVertRemove.Image = (System.Drawing.Image)resources.GetObject("btnVertRemove.Image");
            btnVertRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnVertRemove.Name = "btnVertRemove";
            btnVertRemove.Size = new System.Drawing.Size(23, 22);
            btnVertRemove.Text = "Remove Vertical Spacing";
            // 
            // ToolStripSeparator10
            // 
            ToolStripSeparator10.Name = "ToolStripSeparator10";
            ToolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCtrHoriz
            // 
            btnCtrHoriz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnCtrHoriz.Image = (System.Drawing.Image)resources.GetObject("btnCtrHoriz.Image");
            btnCtrHoriz.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnCtrHoriz.Name = "btnCtrHoriz";
            btnCtrHoriz.Size = new System.Drawing.Size(23, 22);
            btnCtrHoriz.Text = "Center Objects Horizontally";
            // 
            // btnCtrVert
            // 
            btnCtrVert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnCtrVert.Image = (System.Drawing.Image)resources.GetObject("btnCtrVert.Image");
            btnCtrVert.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnCtrVert.Name = "btnCtrVert";
            btnCtrVert.Size = new System.Drawing.Size(23, 22);
            btnCtrVert.Text = "Center Objects Vertically";
            // 
            // ToolStripSeparator11
            // 
            ToolStripSeparator11.Name = "ToolStripSeparator11";
            ToolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // btnFront
            // 
            btnFront.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnFront.Image = (System.Drawing.Image)resources.GetObject("btnFront.Image");
            btnFront.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnFront.Name = "btnFront";
            btnFront.Size = new System.Drawing.Size(23, 22);
            btnFront.Text = "Bring To Front";
            // 
            // btnBack
            // 
            btnBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnBack.Image = (System.Drawing.Image)resources.GetObject("btnBack.Image");
            btnBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnBack.Name = "btnBack";
            btnBack.Size = new System.Drawing.Size(23, 22);
            btnBack.Text = "Send To Back";
            // 
            // ToolStrip1
            // 
            ToolStrip1.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnClose, ToolStripSeparator12, btnNew, btnOpen, btnSave, btnDelete, ToolStripSeparator2, btnPageSetup, ToolStripSeparator13, btnCut, btnCopy, btnPaste, ToolStripSeparator3, btnExplorer, btnProperties, btnGrid, ToolStripSeparator4, btnReorder, btnScript, btnVBScript, btnVBScriptsWksht, btnLayouts, ToolStripSeparator14, btnUndo, btnRedo, ToolStripSeparator15, btnCompInfo });
            ToolStrip1.Location = new System.Drawing.Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.Size = new System.Drawing.Size(628, 25);
            ToolStrip1.TabIndex = 0;
            ToolStrip1.Text = "ToolStrip1";
            // 
            // btnClose
            // 
            btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnClose.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnClose.Image = (System.Drawing.Image)resources.GetObject("btnClose.Image");
            btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(23, 22);
            btnClose.Text = "Close Designer";
            // 
            // ToolStripSeparator12
            // 
            ToolStripSeparator12.Name = "ToolStripSeparator12";
            ToolStripSeparator12.Size = new System.Drawing.Size(6, 25);
            // 
            // btnNew
            // 
            btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnNew.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnNew.Image = (System.Drawing.Image)resources.GetObject("btnNew.Image");
            btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnNew.Name = "btnNew";
            btnNew.Size = new System.Drawing.Size(23, 22);
            btnNew.Text = "New Report";
            // 
            // btnOpen
            // 
            btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnOpen.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnOpen.Image = (System.Drawing.Image)resources.GetObject("btnOpen.Image");
            btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new System.Drawing.Size(23, 22);
            btnOpen.Text = "Open Report";
            // 
            // btnSave
            // 
            btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSave.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnSave.Image = (System.Drawing.Image)resources.GetObject("btnSave.Image");
            btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(23, 22);
            btnSave.Text = "Save";
            // 
            // btnDelete
            // 
            btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnDelete.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnDelete.Image = (System.Drawing.Image)resources.GetObject("btnDelete.Image");
            btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(23, 22);
            btnDelete.Text = "Delete";
            // 
            // ToolStripSeparator2
            // 
            ToolStripSeparator2.Name = "ToolStripSeparator2";
            ToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPageSetup
            // 
            btnPageSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnPageSetup.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnPageSetup.Image = (System.Drawing.Image)resources.GetObject("btnPageSetup.Image");
            btnPageSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPageSetup.Name = "btnPageSetup";
            btnPageSetup.Size = new System.Drawing.Size(23, 22);
            btnPageSetup.Text = "Show Page Setup";
            // 
            // ToolStripSeparator13
            // 
            ToolStripSeparator13.Name = "ToolStripSeparator13";
            ToolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCut
            // 
            btnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnCut.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnCut.Image = (System.Drawing.Image)resources.GetObject("btnCut.Image");
            btnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnCut.Name = "btnCut";
            btnCut.Size = new System.Drawing.Size(23, 22);
            btnCut.Text = "Cut";
            // 
            // btnCopy
            // 
            btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnCopy.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnCopy.Image = (System.Drawing.Image)resources.GetObject("btnCopy.Image");
            btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnCopy.Name = "btnCopy";
            btnCopy.Size = new System.Drawing.Size(23, 22);
            btnCopy.Text = "Copy";
            // 
            // btnPaste
            // 
            btnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnPaste.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnPaste.Image = (System.Drawing.Image)resources.GetObject("btnPaste.Image");
            btnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPaste.Name = "btnPaste";
            btnPaste.Size = new System.Drawing.Size(23, 22);
            btnPaste.Text = "Paste";
            // 
            // ToolStripSeparator3
            // 
            ToolStripSeparator3.Name = "ToolStripSeparator3";
            ToolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnExplorer
            // 
            btnExplorer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnExplorer.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnExplorer.Image = (System.Drawing.Image)resources.GetObject("btnExplorer.Image");
            btnExplorer.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnExplorer.Name = "btnExplorer";
            btnExplorer.Size = new System.Drawing.Size(23, 22);
            btnExplorer.Text = "View Explorer";
            // 
            // btnProperties
            // 
            btnProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnProperties.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnProperties.Image = (System.Drawing.Image)resources.GetObject("btnProperties.Image");
            btnProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnProperties.Name = "btnProperties";
            btnProperties.Size = new System.Drawing.Size(23, 22);
            btnProperties.Text = "View Properties";
            // 
            // btnGrid
            // 
            btnGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnGrid.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnGrid.Image = (System.Drawing.Image)resources.GetObject("btnGrid.Image");
            btnGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnGrid.Name = "btnGrid";
            btnGrid.Size = new System.Drawing.Size(23, 22);
            btnGrid.Text = "View Grid";
            // 
            // ToolStripSeparator4
            // 
            ToolStripSeparator4.Name = "ToolStripSeparator4";
            ToolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // btnReorder
            // 
            btnReorder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnReorder.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnReorder.Image = (System.Drawing.Image)resources.GetObject("btnReorder.Image");
            btnReorder.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnReorder.Name = "btnReorder";
            btnReorder.Size = new System.Drawing.Size(23, 22);
            btnReorder.Text = "Reorder Group Section";
            // 
            // btnScript
            // 
            btnScript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnScript.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnScript.Image = (System.Drawing.Image)resources.GetObject("btnScript.Image");
            btnScript.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnScript.Name = "btnScript";
            btnScript.Size = new System.Drawing.Size(23, 22);
            btnScript.Text = "Edit Script";
            // 
            // btnVBScript
            // 
            btnVBScript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnVBScript.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnVBScript.Image = (System.Drawing.Image)resources.GetObject("btnVBScript.Image");
            btnVBScript.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnVBScript.Name = "btnVBScript";
            btnVBScript.Size = new System.Drawing.Size(23, 22);
            btnVBScript.Text = "Add Default VB Scripts";
            // 
            // btnVBScriptsWksht
            // 
            btnVBScriptsWksht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnVBScriptsWksht.Image = (System.Drawing.Image)resources.GetObject("btnVBScriptsWksht.Image");
            btnVBScriptsWksht.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnVBScriptsWksht.Name = "btnVBScriptsWksht";
            btnVBScriptsWksht.Size = new System.Drawing.Size(23, 22);
            btnVBScriptsWksht.Text = "Add Default VB Scripts for Worksheet Reports";
            // 
            // btnLayouts
            // 
            btnLayouts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnLayouts.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnLayouts.Image = (System.Drawing.Image)resources.GetObject("btnLayouts.Image");
            btnLayouts.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnLayouts.Name = "btnLayouts";
            btnLayouts.Size = new System.Drawing.Size(23, 22);
            btnLayouts.Text = "Change Layout Template";
            // 
            // ToolStripSeparator14
            // 
            ToolStripSeparator14.Name = "ToolStripSeparator14";
            ToolStripSeparator14.Size = new System.Drawing.Size(6, 25);
            // 
            // btnUndo
            // 
            btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnUndo.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnUndo.Image = (System.Drawing.Image)resources.GetObject("btnUndo.Image");
            btnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnUndo.Name = "btnUndo";
            btnUndo.Size = new System.Drawing.Size(23, 22);
            btnUndo.Text = "Undo Last Action";
            // 
            // btnRedo
            // 
            btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnRedo.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnRedo.Image = (System.Drawing.Image)resources.GetObject("btnRedo.Image");
            btnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRedo.Name = "btnRedo";
            btnRedo.Size = new System.Drawing.Size(23, 22);
            btnRedo.Text = "Redo Last Action";
            // 
            // ToolStripSeparator15
            // 
            ToolStripSeparator15.Name = "ToolStripSeparator15";
            ToolStripSeparator15.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCompInfo
            // 
            btnCompInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnCompInfo.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            btnCompInfo.Image = (System.Drawing.Image)resources.GetObject("btnCompInfo.Image");
            btnCompInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnCompInfo.Name = "btnCompInfo";
            btnCompInfo.Size = new System.Drawing.Size(23, 22);
            btnCompInfo.Text = "Show Company Info";
            // 
            // dlgRptLayout
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96.0f, 96.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(628, 247);
            Controls.Add(ToolStrip2);
            Controls.Add(ToolStrip1);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Arial", 9.0f);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "dlgRptLayout";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Report Designer";
            ToolStrip2.ResumeLayout(false);
            ToolStrip2.PerformLayout();
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        private bool _isChanged;
        private bool _useSaveAs;
        private System.Data.DataTable _dataTbl;
        private string _layoutFile;

        private global::System.Windows.Forms.ToolStrip __ToolStrip2;

        internal global::System.Windows.Forms.ToolStrip ToolStrip2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStrip2;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStrip2 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnAlignToGrid;

        internal global::System.Windows.Forms.ToolStripButton btnAlignToGrid
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnAlignToGrid;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnAlignToGrid_Click = btnAlignToGrid_Click;
                if (__btnAlignToGrid != null)
                {
                    __btnAlignToGrid.Click -= withEventsField_btnAlignToGrid_Click;
                }

                __btnAlignToGrid = value;
                if (__btnAlignToGrid != null)
                {
                    __btnAlignToGrid.Click += withEventsField_btnAlignToGrid_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnSizeToGrid;

        internal global::System.Windows.Forms.ToolStripButton btnSizeToGrid
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnSizeToGrid;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnSizeToGrid_Click = btnSizeToGrid_Click;
                if (__btnSizeToGrid != null)
                {
                    __btnSizeToGrid.Click -= withEventsField_btnSizeToGrid_Click;
                }

                __btnSizeToGrid = value;
                if (__btnSizeToGrid != null)
                {
                    __btnSizeToGrid.Click += withEventsField_btnSizeToGrid_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator9;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator9
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator9;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator9 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnAlignLeft;

        internal global::System.Windows.Forms.ToolStripButton btnAlignLeft
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnAlignLeft;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnAlignLeft_Click = btnAlignLeft_Click;
                if (__btnAlignLeft != null)
                {
                    __btnAlignLeft.Click -= withEventsField_btnAlignLeft_Click;
                }

                __btnAlignLeft = value;
                if (__btnAlignLeft != null)
                {
                    __btnAlignLeft.Click += withEventsField_btnAlignLeft_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnAlignCtr;

        internal global::System.Windows.Forms.ToolStripButton btnAlignCtr
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnAlignCtr;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnAlignCtr_Click = btnAlignCtr_Click;
                if (__btnAlignCtr != null)
                {
                    __btnAlignCtr.Click -= withEventsField_btnAlignCtr_Click;
                }

                __btnAlignCtr = value;
                if (__btnAlignCtr != null)
                {
                    __btnAlignCtr.Click += withEventsField_btnAlignCtr_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnRightAlign;

        internal global::System.Windows.Forms.ToolStripButton btnRightAlign
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnRightAlign;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnRightAlign_Click = btnRightAlign_Click;
                if (__btnRightAlign != null)
                {
                    __btnRightAlign.Click -= withEventsField_btnRightAlign_Click;
                }

                __btnRightAlign = value;
                if (__btnRightAlign != null)
                {
                    __btnRightAlign.Click += withEventsField_btnRightAlign_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator5;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator5;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator5 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnAlignTop;

        internal global::System.Windows.Forms.ToolStripButton btnAlignTop
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnAlignTop;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnAlignTop_Click = btnAlignTop_Click;
                if (__btnAlignTop != null)
                {
                    __btnAlignTop.Click -= withEventsField_btnAlignTop_Click;
                }

                __btnAlignTop = value;
                if (__btnAlignTop != null)
                {
                    __btnAlignTop.Click += withEventsField_btnAlignTop_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnAlignMiddle;

        internal global::System.Windows.Forms.ToolStripButton btnAlignMiddle
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnAlignMiddle;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnAlignMiddle_Click = btnAlignMiddle_Click;
                if (__btnAlignMiddle != null)
                {
                    __btnAlignMiddle.Click -= withEventsField_btnAlignMiddle_Click;
                }

                __btnAlignMiddle = value;
                if (__btnAlignMiddle != null)
                {
                    __btnAlignMiddle.Click += withEventsField_btnAlignMiddle_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnAlignBtm;

        internal global::System.Windows.Forms.ToolStripButton btnAlignBtm
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnAlignBtm;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnAlignBtm_Click = btnAlignBtm_Click;
                if (__btnAlignBtm != null)
                {
                    __btnAlignBtm.Click -= withEventsField_btnAlignBtm_Click;
                }

                __btnAlignBtm = value;
                if (__btnAlignBtm != null)
                {
                    __btnAlignBtm.Click += withEventsField_btnAlignBtm_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator6;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator6
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator6;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator6 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnSizeWidth;

        internal global::System.Windows.Forms.ToolStripButton btnSizeWidth
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnSizeWidth;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnSizeWidth_Click = btnSizeWidth_Click;
                if (__btnSizeWidth != null)
                {
                    __btnSizeWidth.Click -= withEventsField_btnSizeWidth_Click;
                }

                __btnSizeWidth = value;
                if (__btnSizeWidth != null)
                {
                    __btnSizeWidth.Click += withEventsField_btnSizeWidth_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnSizeHt;

        internal global::System.Windows.Forms.ToolStripButton btnSizeHt
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnSizeHt;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnSizeHt_Click = btnSizeHt_Click;
                if (__btnSizeHt != null)
                {
                    __btnSizeHt.Click -= withEventsField_btnSizeHt_Click;
                }

                __btnSizeHt = value;
                if (__btnSizeHt != null)
                {
                    __btnSizeHt.Click += withEventsField_btnSizeHt_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnSizeBoth;

        internal global::System.Windows.Forms.ToolStripButton btnSizeBoth
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnSizeBoth;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnSizeBoth_Click = btnSizeBoth_Click;
                if (__btnSizeBoth != null)
                {
                    __btnSizeBoth.Click -= withEventsField_btnSizeBoth_Click;
                }

                __btnSizeBoth = value;
                if (__btnSizeBoth != null)
                {
                    __btnSizeBoth.Click += withEventsField_btnSizeBoth_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator7;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator7
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator7;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator7 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnHorizEqual;

        internal global::System.Windows.Forms.ToolStripButton btnHorizEqual
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnHorizEqual;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnHorizEqual_Click = btnHorizEqual_Click;
                if (__btnHorizEqual != null)
                {
                    __btnHorizEqual.Click -= withEventsField_btnHorizEqual_Click;
                }

                __btnHorizEqual = value;
                if (__btnHorizEqual != null)
                {
                    __btnHorizEqual.Click += withEventsField_btnHorizEqual_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnHorizInc;

        internal global::System.Windows.Forms.ToolStripButton btnHorizInc
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnHorizInc;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnHorizInc_Click = btnHorizInc_Click;
                if (__btnHorizInc != null)
                {
                    __btnHorizInc.Click -= withEventsField_btnHorizInc_Click;
                }

                __btnHorizInc = value;
                if (__btnHorizInc != null)
                {
                    __btnHorizInc.Click += withEventsField_btnHorizInc_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnHorizDec;

        internal global::System.Windows.Forms.ToolStripButton btnHorizDec
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnHorizDec;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnHorizDec_Click = btnHorizDec_Click;
                if (__btnHorizDec != null)
                {
                    __btnHorizDec.Click -= withEventsField_btnHorizDec_Click;
                }

                __btnHorizDec = value;
                if (__btnHorizDec != null)
                {
                    __btnHorizDec.Click += withEventsField_btnHorizDec_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnHorizRemove;

        internal global::System.Windows.Forms.ToolStripButton btnHorizRemove
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnHorizRemove;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnHorizRemove_Click = btnHorizRemove_Click;
                if (__btnHorizRemove != null)
                {
                    __btnHorizRemove.Click -= withEventsField_btnHorizRemove_Click;
                }

                __btnHorizRemove = value;
                if (__btnHorizRemove != null)
                {
                    __btnHorizRemove.Click += withEventsField_btnHorizRemove_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator8;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator8
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator8;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator8 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnVertEqual;

        internal global::System.Windows.Forms.ToolStripButton btnVertEqual
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnVertEqual;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnVertEqual_Click = btnVertEqual_Click;
                if (__btnVertEqual != null)
                {
                    __btnVertEqual.Click -= withEventsField_btnVertEqual_Click;
                }

                __btnVertEqual = value;
                if (__btnVertEqual != null)
                {
                    __btnVertEqual.Click += withEventsField_btnVertEqual_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnVertInc;

        internal global::System.Windows.Forms.ToolStripButton btnVertInc
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnVertInc;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnVertInc_Click = btnVertInc_Click;
                if (__btnVertInc != null)
                {
                    __btnVertInc.Click -= withEventsField_btnVertInc_Click;
                }

                __btnVertInc = value;
                if (__btnVertInc != null)
                {
                    __btnVertInc.Click += withEventsField_btnVertInc_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnVertDec;

        internal global::System.Windows.Forms.ToolStripButton btnVertDec
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnVertDec;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnVertDec_Click = btnVertDec_Click;
                if (__btnVertDec != null)
                {
                    __btnVertDec.Click -= withEventsField_btnVertDec_Click;
                }

                __btnVertDec = value;
                if (__btnVertDec != null)
                {
                    __btnVertDec.Click += withEventsField_btnVertDec_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnVertRemove;

        internal global::System.Windows.Forms.ToolStripButton btnVertRemove
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnVertRemove;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnVertRemove_Click = btnVertRemove_Click;
                if (__btnVertRemove != null)
                {
                    __btnVertRemove.Click -= withEventsField_btnVertRemove_Click;
                }

                __btnVertRemove = value;
                if (__btnVertRemove != null)
                {
                    __btnVertRemove.Click += withEventsField_btnVertRemove_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator10;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator10
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator10;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator10 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnCtrHoriz;

        internal global::System.Windows.Forms.ToolStripButton btnCtrHoriz
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnCtrHoriz;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnCtrHoriz_Click = btnCtrHoriz_Click;
                if (__btnCtrHoriz != null)
                {
                    __btnCtrHoriz.Click -= withEventsField_btnCtrHoriz_Click;
                }

                __btnCtrHoriz = value;
                if (__btnCtrHoriz != null)
                {
                    __btnCtrHoriz.Click += withEventsField_btnCtrHoriz_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnCtrVert;

        internal global::System.Windows.Forms.ToolStripButton btnCtrVert
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnCtrVert;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnCtrVert_Click = btnCtrVert_Click;
                if (__btnCtrVert != null)
                {
                    __btnCtrVert.Click -= withEventsField_btnCtrVert_Click;
                }

                __btnCtrVert = value;
                if (__btnCtrVert != null)
                {
                    __btnCtrVert.Click += withEventsField_btnCtrVert_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator11;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator11
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator11;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator11 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnFront;

        internal global::System.Windows.Forms.ToolStripButton btnFront
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnFront;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnFront_Click = btnFront_Click;
                if (__btnFront != null)
                {
                    __btnFront.Click -= withEventsField_btnFront_Click;
                }

                __btnFront = value;
                if (__btnFront != null)
                {
                    __btnFront.Click += withEventsField_btnFront_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnBack;

        internal global::System.Windows.Forms.ToolStripButton btnBack
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnBack;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnBack_Click = btnBack_Click;
                if (__btnBack != null)
                {
                    __btnBack.Click -= withEventsField_btnBack_Click;
                }

                __btnBack = value;
                if (__btnBack != null)
                {
                    __btnBack.Click += withEventsField_btnBack_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStrip __ToolStrip1;

        internal global::System.Windows.Forms.ToolStrip ToolStrip1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStrip1;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStrip1 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnClose;

        internal global::System.Windows.Forms.ToolStripButton btnClose
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnClose;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnClose_Click = btnClose_Click;
                if (__btnClose != null)
                {
                    __btnClose.Click -= withEventsField_btnClose_Click;
                }

                __btnClose = value;
                if (__btnClose != null)
                {
                    __btnClose.Click += withEventsField_btnClose_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator12;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator12
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator12;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator12 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnNew;

        internal global::System.Windows.Forms.ToolStripButton btnNew
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnNew;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnNew_Click = btnNew_Click;
                if (__btnNew != null)
                {
                    __btnNew.Click -= withEventsField_btnNew_Click;
                }

                __btnNew = value;
                if (__btnNew != null)
                {
                    __btnNew.Click += withEventsField_btnNew_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnOpen;

        internal global::System.Windows.Forms.ToolStripButton btnOpen
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnOpen;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnOpen_Click = btnOpen_Click;
                if (__btnOpen != null)
                {
                    __btnOpen.Click -= withEventsField_btnOpen_Click;
                }

                __btnOpen = value;
                if (__btnOpen != null)
                {
                    __btnOpen.Click += withEventsField_btnOpen_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnSave;

        internal global::System.Windows.Forms.ToolStripButton btnSave
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnSave;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnSave_Click = btnSave_Click;
                if (__btnSave != null)
                {
                    __btnSave.Click -= withEventsField_btnSave_Click;
                }

                __btnSave = value;
                if (__btnSave != null)
                {
                    __btnSave.Click += withEventsField_btnSave_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnDelete;

        internal global::System.Windows.Forms.ToolStripButton btnDelete
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnDelete;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnDelete_Click = btnDelete_Click;
                if (__btnDelete != null)
                {
                    __btnDelete.Click -= withEventsField_btnDelete_Click;
                }

                __btnDelete = value;
                if (__btnDelete != null)
                {
                    __btnDelete.Click += withEventsField_btnDelete_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator2;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator2;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator2 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnPageSetup;

        internal global::System.Windows.Forms.ToolStripButton btnPageSetup
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnPageSetup;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnPageSetup_Click = btnPageSetup_Click;
                if (__btnPageSetup != null)
                {
                    __btnPageSetup.Click -= withEventsField_btnPageSetup_Click;
                }

                __btnPageSetup = value;
                if (__btnPageSetup != null)
                {
                    __btnPageSetup.Click += withEventsField_btnPageSetup_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator13;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator13
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator13;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator13 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnCut;

        internal global::System.Windows.Forms.ToolStripButton btnCut
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnCut;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnCut_Click = btnCut_Click;
                if (__btnCut != null)
                {
                    __btnCut.Click -= withEventsField_btnCut_Click;
                }

                __btnCut = value;
                if (__btnCut != null)
                {
                    __btnCut.Click += withEventsField_btnCut_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnCopy;

        internal global::System.Windows.Forms.ToolStripButton btnCopy
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnCopy;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnCopy_Click = btnCopy_Click;
                if (__btnCopy != null)
                {
                    __btnCopy.Click -= withEventsField_btnCopy_Click;
                }

                __btnCopy = value;
                if (__btnCopy != null)
                {
                    __btnCopy.Click += withEventsField_btnCopy_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnPaste;

        internal global::System.Windows.Forms.ToolStripButton btnPaste
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnPaste;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnPaste_Click = btnPaste_Click;
                if (__btnPaste != null)
                {
                    __btnPaste.Click -= withEventsField_btnPaste_Click;
                }

                __btnPaste = value;
                if (__btnPaste != null)
                {
                    __btnPaste.Click += withEventsField_btnPaste_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator3;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator3;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator3 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnExplorer;

        internal global::System.Windows.Forms.ToolStripButton btnExplorer
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnExplorer;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnExplorer_Click = btnExplorer_Click;
                if (__btnExplorer != null)
                {
                    __btnExplorer.Click -= withEventsField_btnExplorer_Click;
                }

                __btnExplorer = value;
                if (__btnExplorer != null)
                {
                    __btnExplorer.Click += withEventsField_btnExplorer_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnProperties;

        internal global::System.Windows.Forms.ToolStripButton btnProperties
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnProperties;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnProperties_Click = btnProperties_Click;
                if (__btnProperties != null)
                {
                    __btnProperties.Click -= withEventsField_btnProperties_Click;
                }

                __btnProperties = value;
                if (__btnProperties != null)
                {
                    __btnProperties.Click += withEventsField_btnProperties_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnGrid;

        internal global::System.Windows.Forms.ToolStripButton btnGrid
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnGrid;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnGrid_Click = btnGrid_Click;
                if (__btnGrid != null)
                {
                    __btnGrid.Click -= withEventsField_btnGrid_Click;
                }

                __btnGrid = value;
                if (__btnGrid != null)
                {
                    __btnGrid.Click += withEventsField_btnGrid_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator4;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator4;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator4 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnReorder;

        internal global::System.Windows.Forms.ToolStripButton btnReorder
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnReorder;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnReorder_Click = btnReorder_Click;
                if (__btnReorder != null)
                {
                    __btnReorder.Click -= withEventsField_btnReorder_Click;
                }

                __btnReorder = value;
                if (__btnReorder != null)
                {
                    __btnReorder.Click += withEventsField_btnReorder_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnScript;

        internal global::System.Windows.Forms.ToolStripButton btnScript
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnScript;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnScript_Click = btnScript_Click;
                if (__btnScript != null)
                {
                    __btnScript.Click -= withEventsField_btnScript_Click;
                }

                __btnScript = value;
                if (__btnScript != null)
                {
                    __btnScript.Click += withEventsField_btnScript_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator14;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator14
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator14;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator14 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnUndo;

        internal global::System.Windows.Forms.ToolStripButton btnUndo
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnUndo;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnUndo_Click = btnUndo_Click;
                if (__btnUndo != null)
                {
                    __btnUndo.Click -= withEventsField_btnUndo_Click;
                }

                __btnUndo = value;
                if (__btnUndo != null)
                {
                    __btnUndo.Click += withEventsField_btnUndo_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnRedo;

        internal global::System.Windows.Forms.ToolStripButton btnRedo
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnRedo;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnRedo_Click = btnRedo_Click;
                if (__btnRedo != null)
                {
                    __btnRedo.Click -= withEventsField_btnRedo_Click;
                }

                __btnRedo = value;
                if (__btnRedo != null)
                {
                    __btnRedo.Click += withEventsField_btnRedo_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripSeparator __ToolStripSeparator15;

        internal global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator15
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __ToolStripSeparator15;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                __ToolStripSeparator15 = value;
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnCompInfo;

        internal global::System.Windows.Forms.ToolStripButton btnCompInfo
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnCompInfo;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnCompInfo_Click = btnCompInfo_Click;
                if (__btnCompInfo != null)
                {
                    __btnCompInfo.Click -= withEventsField_btnCompInfo_Click;
                }

                __btnCompInfo = value;
                if (__btnCompInfo != null)
                {
                    __btnCompInfo.Click += withEventsField_btnCompInfo_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnVBScript;

        internal global::System.Windows.Forms.ToolStripButton btnVBScript
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnVBScript;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnVBScript_Click = btnVBScript_Click;
                if (__btnVBScript != null)
                {
                    __btnVBScript.Click -= withEventsField_btnVBScript_Click;
                }

                __btnVBScript = value;
                if (__btnVBScript != null)
                {
                    __btnVBScript.Click += withEventsField_btnVBScript_Click;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnLayouts;

        internal global::System.Windows.Forms.ToolStripButton btnLayouts
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnLayouts;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnLayouts_Click = btnLayouts_Click;
                if (__btnLayouts != null)
                {
                    __btnLayouts.Click -= withEventsField_btnLayouts_Click;
                }

                __btnLayouts = value;
                if (__btnLayouts != null)
                {
                    __btnLayouts.Click += withEventsField_btnLayouts_Click;
                }
            }
        }

        private DataReports.Design.UserDesigner.EndUserDesigner __dsnBuild;

        private DataReports.Design.UserDesigner.EndUserDesigner _dsnBuild
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __dsnBuild;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField__dsnBuild_SelectionChanged = _dsnBuild_SelectionChanged;
                DataReports.Design.LayoutChangedHandler withEventsField__dsnBuild_LayoutChanged = _dsnBuild_LayoutChanged;
                if (__dsnBuild != null)
                {
                    __dsnBuild.SelectionChanged -= withEventsField__dsnBuild_SelectionChanged;
                    __dsnBuild.LayoutChanged -= withEventsField__dsnBuild_LayoutChanged;
                }

                __dsnBuild = value;
                if (__dsnBuild != null)
                {
                    __dsnBuild.SelectionChanged += withEventsField__dsnBuild_SelectionChanged;
                    __dsnBuild.LayoutChanged += withEventsField__dsnBuild_LayoutChanged;
                }
            }
        }

        private global::System.Windows.Forms.ToolStripButton __btnVBScriptsWksht;

        internal global::System.Windows.Forms.ToolStripButton btnVBScriptsWksht
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return __btnVBScriptsWksht;
            }

            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler withEventsField_btnVBScriptsWksht_Click = btnVBScriptsWksht_Click;
                if (__btnVBScriptsWksht != null)
                {
                    __btnVBScriptsWksht.Click -= withEventsField_btnVBScriptsWksht_Click;
                }

                __btnVBScriptsWksht = value;
                if (__btnVBScriptsWksht != null)
                {
                    __btnVBScriptsWksht.Click += withEventsField_btnVBScriptsWksht_Click;
                }
            }
        }

        public dlgRptLayout() : base()
        {
            Load += LoadingForm;
            FormClosing += ClosingForm;
            Resize += dlgDataRptDesign_Resize;
            VisibleChanged += dlgDataRptDesign_VisibleChanged;

            // This call is required by the Windows Form Designer.
            InitializeComponent();
            _isChanged = false;
            _useSaveAs = false;
            _dataTbl = null;
            _layoutFile = "";
            _dsnBuild = null;
        }

        internal void ShowReportDesigner(ref System.Data.DataTable rptDataTable, ref string layoutFileName, bool showModal = false, bool useSaveAs = false)
        {
            _myName = "dlgReportLayout.";
            _isClosing = false;
            _useSaveAs = useSaveAs;
            if (_dsnBuild is null)
            {
                _dsnBuild = new DataReports.Design.UserDesigner.EndUserDesigner();
            }

            else if (_dsnBuild.IsDisposed)
            {
                _dsnBuild = new DataReports.Design.UserDesigner.EndUserDesigner();
            }

            try
            {
                if (AddDesigner())
                {
                    _dataTbl = rptDataTable;
                    _layoutFile = layoutFileName;
                    if (_dataTbl is not null)
                    {
                        _dsnBuild.Report.DataSource = _dataTbl;
                    }

                    if (_layoutFile.Length > 0 && System.IO.File.Exists(_layoutFile))
                    {
                        _dsnBuild.LoadLayout(_layoutFile);
                        SetupInterface();
                        var reportLayout = new System.IO.MemoryStream();
                        _dsnBuild.SaveLayout(reportLayout);
                        reportLayout.Position = 0L;
                        _dsnBuild.Report.DataSource = _dataTbl;
                    }
                    else
                    {
                        SetupInterface();
                    }

                    _dsnBuild.Report.PageSetting.Margins.Top = _dsnBuild.Margin.Top / 10.0f;
                    _dsnBuild.Report.PageSetting.Margins.Bottom = _dsnBuild.Margin.Bottom / 10.0f;
                    _dsnBuild.Report.PageSetting.Margins.Left = _dsnBuild.Margin.Left / 10.0f;
                    _dsnBuild.Report.PageSetting.Margins.Right = _dsnBuild.Margin.Right / 10.0f;
                    ResizeMe();
                    _isLoaded = true;
                    if (!showModal)
                    {
                        Show();
                    }

                    else if (ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        layoutFileName = _layoutFile;
                    }
                }
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void SetupInterface()
        {
            try
            {
                ShowCaption();
                if (_layoutFile.Length.Equals(0))
                {
                    var rptLayout = _dsnBuild.Report;
                    rptLayout.PaperKind = System.Drawing.Printing.PaperKind.Letter;
                    rptLayout.Orientation = DataReports.PageOrientation.Portrait;
                    rptLayout.DefaultPaperSource = true;
                    rptLayout.DefaultPaperSize = true;
                    rptLayout.ScriptLanguage = DataReports.ScriptLanguage.VB;
                    var pageSetup = _dsnBuild.Report.PageSetting;
                    pageSetup.PaperKind = System.Drawing.Printing.PaperKind.Letter;
                    pageSetup.DefaultPaperSize = true;
                    pageSetup.Orientation = DataReports.PageOrientation.Portrait;
                    pageSetup.Margins.Top = 0.5f;
                    pageSetup.Margins.Bottom = 0.5f;
                    pageSetup.Margins.Left = 0.5f;
                    pageSetup.Margins.Right = 0.5f;
                }

                WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private bool AddDesigner()
        {
            bool ret = true;
            try
            {
                var argCtl = _dsnBuild;
                argCtl.Top = ToolStrip2.Top + ToolStrip2.Height + 4;
                argCtl.Left = 2;
                argCtl.Size = new System.Drawing.Size(Width - 30, Height - argCtl.Top - 50);
                argCtl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                argCtl.Visible = true;
                Controls.Add(_dsnBuild);
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
                ret = false;
            }

            return ret;
        }

        private void dlgDataRptDesign_Resize(object sender, EventArgs e)
        {
            ResizeMe();
        }

        private void dlgDataRptDesign_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                ResizeMe();
            }
        }

        private void ResizeMe()
        {
            try
            {
                if (_dsnBuild is not null)
                {
                    var argCtl = _dsnBuild;
                    argCtl.Size = new System.Drawing.Size(Width - 30, Height - argCtl.Top - 50);
                }
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        private void ShowCaption()
        {
            string dFile = _layoutFile;
            string cap = "Report Designer";
            try
            {
                cap = Text = dFile.Length > 0 ? cap + " [" + dFile + "]" : cap + " [New Template]";
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        private void LoadingForm(object sender, EventArgs e)
        {
            SetLayoutToolBar();
            SetReportToolBar();
        }

        private void ClosingForm(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                Information.Err().Clear();
                if (_isChanged)
                {
                    if (MessageBox.Show("Do you want to save this Report Layout?", "Save Changes?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        _dsnBuild.Execute(DataReports.Design.CommandType.FileSave);
                    }
                }

                _dataTbl = null;
                if (_dsnBuild is not null)
                {
                    _dsnBuild.Report.Dispose();
                    _dsnBuild.Dispose();
                    _dsnBuild = null;
                }
            }

            catch (Exception ex)
            {
            }
        }

        private void _dsnBuild_SelectionChanged(object sender, EventArgs e)
        {
            SetLayoutToolBar();
            SetReportToolBar();
        }

        private void _dsnBuild_LayoutChanged(object sender, DataReports.Design.LayoutChangedArgs e)
        {
            SetLayoutToolBar();
            SetReportToolBar();
            _isChanged = true;
        }

        private void SetLayoutToolBar()
        {
            try
            {
                if (_dsnBuild is null)
                {
                    _dsnBuild = new DataReports.Design.UserDesigner.EndUserDesigner();
                }

                else if (_dsnBuild.IsDisposed)
                {
                    _dsnBuild = new DataReports.Design.UserDesigner.EndUserDesigner();
                }

                SuspendLayout();
                int ctlcnt = _dsnBuild.SelectedControlCount;
                btnClose.Enabled = true;
                btnOpen.Enabled = true;
                btnSave.Enabled = true;
                btnNew.Enabled = true;
                btnPageSetup.Enabled = true;
                if (ctlcnt > 2)
                {
                    btnAlignBtm.Enabled = true;
                    btnAlignCtr.Enabled = true;
                    btnAlignLeft.Enabled = true;
                    btnAlignMiddle.Enabled = true;
                    btnRightAlign.Enabled = true;
                    btnAlignToGrid.Enabled = true;
                    btnAlignTop.Enabled = true;
                    btnFront.Enabled = true;
                    btnCtrHoriz.Enabled = true;
                    btnCtrVert.Enabled = true;
                    btnHorizDec.Enabled = true;
                    btnVertDec.Enabled = true;
                    btnHorizInc.Enabled = true;
                    btnVertInc.Enabled = true;
                    btnHorizEqual.Enabled = true;
                    btnSizeWidth.Enabled = true;
                    btnSizeHt.Enabled = true;
                    btnSizeBoth.Enabled = true;
                    btnVertEqual.Enabled = true;
                    btnHorizRemove.Enabled = true;
                    btnVertRemove.Enabled = true;
                    btnBack.Enabled = true;
                    btnSizeToGrid.Enabled = true;
                }

                else if (ctlcnt.Equals(2))
                {
                    btnAlignBtm.Enabled = true;
                    btnAlignCtr.Enabled = true;
                    btnAlignLeft.Enabled = true;
                    btnAlignMiddle.Enabled = true;
                    btnRightAlign.Enabled = true;
                    btnAlignToGrid.Enabled = true;
                    btnAlignTop.Enabled = true;
                    btnFront.Enabled = true;
                    btnCtrHoriz.Enabled = true;
                    btnCtrVert.Enabled = true;
                    btnHorizDec.Enabled = false;
                    btnVertDec.Enabled = false;
                    btnHorizInc.Enabled = false;
                    btnVertInc.Enabled = false;
                    btnHorizEqual.Enabled = false;
                    btnSizeWidth.Enabled = true;
                    btnSizeHt.Enabled = true;
                    btnSizeBoth.Enabled = true;
                    btnVertEqual.Enabled = false;
                    btnHorizRemove.Enabled = true;
                    btnVertRemove.Enabled = true;
                    btnBack.Enabled = true;
                    btnSizeToGrid.Enabled = true;
                }

                else if (ctlcnt.Equals(1))
                {
                    btnAlignBtm.Enabled = false;
                    btnAlignCtr.Enabled = false;
                    btnAlignLeft.Enabled = false;
                    btnAlignMiddle.Enabled = false;
                    btnRightAlign.Enabled = false;
                    btnAlignToGrid.Enabled = true;
                    btnAlignTop.Enabled = false;
                    btnCtrHoriz.Enabled = true;
                    btnCtrVert.Enabled = true;
                    btnVertDec.Enabled = false;
                    btnVertInc.Enabled = false;
                    btnHorizDec.Enabled = false;
                    btnHorizInc.Enabled = false;
                    btnHorizEqual.Enabled = false;
                    btnSizeWidth.Enabled = false;
                    btnSizeHt.Enabled = false;
                    btnSizeBoth.Enabled = false;
                    btnVertEqual.Enabled = false;
                    btnHorizRemove.Enabled = false;
                    btnVertRemove.Enabled = false;
                    btnBack.Enabled = true;
                    btnSizeToGrid.Enabled = true;
                    btnFront.Enabled = true;
                }

                else if (ctlcnt.Equals(0))
                {
                    btnAlignBtm.Enabled = false;
                    btnAlignCtr.Enabled = false;
                    btnAlignLeft.Enabled = false;
                    btnAlignMiddle.Enabled = false;
                    btnRightAlign.Enabled = false;
                    btnAlignToGrid.Enabled = false;
                    btnAlignTop.Enabled = false;
                    btnFront.Enabled = false;
                    btnCtrHoriz.Enabled = false;
                    btnCtrVert.Enabled = false;
                    btnHorizDec.Enabled = false;
                    btnVertDec.Enabled = false;
                    btnHorizInc.Enabled = false;
                    btnVertInc.Enabled = false;
                    btnHorizEqual.Enabled = false;
                    btnSizeWidth.Enabled = false;
                    btnSizeHt.Enabled = false;
                    btnSizeBoth.Enabled = false;
                    btnVertEqual.Enabled = false;
                    btnHorizRemove.Enabled = false;
                    btnVertRemove.Enabled = false;
                    btnBack.Enabled = false;
                    btnSizeToGrid.Enabled = false;
                }

                ResumeLayout();
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        private void SetReportToolBar()
        {
            try
            {
                SuspendLayout();
                if (_dsnBuild.SelectedControlCount > 0)
                {
                    btnDelete.Enabled = true;
                    btnCut.Enabled = true;
                    btnCopy.Enabled = true;
                }

                else
                {
                    btnDelete.Enabled = false;
                    btnCut.Enabled = false;
                    btnCopy.Enabled = false;
                }

                btnPaste.Enabled = _dsnBuild.ClipBoardStatus;
                ResumeLayout();
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            RunButtonClick("filenew");
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            RunButtonClick("fileopen");
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            RunButtonClick("filesave");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RunButtonClick("delete");
        }

        private void btnCut_Click(object sender, EventArgs e)
        {
            RunButtonClick("cut");
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            RunButtonClick("copy");
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            RunButtonClick("paste");
        }

        private void btnExplorer_Click(object sender, EventArgs e)
        {
            RunButtonClick("viewreportexplorer");
        }

        private void btnProperties_Click(object sender, EventArgs e)
        {
            RunButtonClick("viewpropgrid");
        }

        private void btnGrid_Click(object sender, EventArgs e)
        {
            RunButtonClick("viewgrid");
        }

        private void btnReorder_Click(object sender, EventArgs e)
        {
            RunButtonClick("reordergroup");
        }

        private void btnScript_Click(object sender, EventArgs e)
        {
            RunButtonClick("editscript");
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            RunButtonClick("undo");
        }

        private void btnRedo_Click(object sender, EventArgs e)
        {
            RunButtonClick("redo");
        }

        private void btnAlignToGrid_Click(object sender, EventArgs e)
        {
            RunButtonClick("aligntogrid");
        }

        private void btnSizeToGrid_Click(object sender, EventArgs e)
        {
            RunButtonClick("sizetogrid");
        }

        private void btnAlignLeft_Click(object sender, EventArgs e)
        {
            RunButtonClick("alignleft");
        }

        private void btnAlignCtr_Click(object sender, EventArgs e)
        {
            RunButtonClick("aligncenter");
        }

        private void btnRightAlign_Click(object sender, EventArgs e)
        {
            RunButtonClick("alignright");
        }

        private void btnAlignTop_Click(object sender, EventArgs e)
        {
            RunButtonClick("aligntop");
        }

        private void btnAlignMiddle_Click(object sender, EventArgs e)
        {
            RunButtonClick("alignmiddle");
        }

        private void btnAlignBtm_Click(object sender, EventArgs e)
        {
            RunButtonClick("alignbottom");
        }

        private void btnSizeWidth_Click(object sender, EventArgs e)
        {
            RunButtonClick("equalwidth");
        }

        private void btnSizeHt_Click(object sender, EventArgs e)
        {
            RunButtonClick("equalheight");
        }

        private void btnSizeBoth_Click(object sender, EventArgs e)
        {
            RunButtonClick("equalsize");
        }

        private void btnHorizEqual_Click(object sender, EventArgs e)
        {
            RunButtonClick("horizspaceequal");
        }

        private void btnHorizInc_Click(object sender, EventArgs e)
        {
            RunButtonClick("horizspaceincrease");
        }

        private void btnHorizDec_Click(object sender, EventArgs e)
        {
            RunButtonClick("horizspacedecrease");
        }

        private void btnHorizRemove_Click(object sender, EventArgs e)
        {
            RunButtonClick("horizspaceremove");
        }

        private void btnVertEqual_Click(object sender, EventArgs e)
        {
            RunButtonClick("vertspaceequal");
        }

        private void btnVertInc_Click(object sender, EventArgs e)
        {
            RunButtonClick("vertspaceincrease");
        }

        private void btnVertDec_Click(object sender, EventArgs e)
        {
            RunButtonClick("vertspacedecrease");
        }

        private void btnVertRemove_Click(object sender, EventArgs e)
        {
            RunButtonClick("vertspaceremove");
        }

        private void btnCtrHoriz_Click(object sender, EventArgs e)
        {
            RunButtonClick("centerhoriz");
        }

        private void btnCtrVert_Click(object sender, EventArgs e)
        {
            RunButtonClick("centervert");
        }

        private void btnFront_Click(object sender, EventArgs e)
        {
            RunButtonClick("bringtofront");
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            RunButtonClick("sendtoback");
        }

        private void btnPageSetup_Click(object sender, EventArgs e)
        {
            RunButtonClick("pagesetup");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Information.Err().Clear();
                _isClosing = true;
                RunButtonClick("close");
            }

            catch (Exception ex)
            {
            }
        }

        private void btnVBScript_Click(object sender, EventArgs e)
        {
            RunButtonClick("pagescriptvb");
        }

        private void btnVBScriptsWksht_Click(object sender, EventArgs e)
        {
            RunButtonClick("pagescriptvbwkshts");
        }

        private void RunButtonClick(string action)
        {
            try
            {
                switch (action.ToLower() ?? "")
                {
                    case "close":
                        {
                            SaveFile();
                            DialogResult = System.Windows.Forms.DialogResult.OK;
                            Close();
                            break;
                        }

                    case "filenew":
                        {
                            NewFile();
                            break;
                        }

                    case "fileopen":
                        {
                            OpenFile();
                            break;
                        }

                    case "pagesetup":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.PageSetup);
                            break;
                        }

                    case "filesave":
                        {
                            SaveFile();
                            break;
                        }

                    case "pagescriptvb":
                        {
                            AddVBScripts();
                            break;
                        }

                    case "pagescriptvbwkshts":
                        {
                            AddVBScriptsWorksheet();
                            break;
                        }

                    case "delete":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.EditDelete);
                            break;
                        }

                    case "cut":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.EditCut);
                            break;
                        }

                    case "copy":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.EditCopy);
                            break;
                        }

                    case "paste":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.EditPaste);
                            break;
                        }

                    case "viewreportexplorer":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.ViewReportExplorer);
                            break;
                        }

                    case "viewpropgrid":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.ViewPropertyGrid);
                            break;
                        }

                    case "viewgrid":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.ViewGrid);
                            break;
                        }

                    case "reordergroup":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.ReorderGroups);
                            break;
                        }

                    case "editscript":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.EditScript);
                            break;
                        }

                    case "undo":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.EditUndo);
                            break;
                        }

                    case "redo":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.EditRedo);
                            break;
                        }

                    case "alignleft":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.AlignLefts);
                            break;
                        }

                    case "aligncenter":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.AlignCenters);
                            break;
                        }

                    case "alignright":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.AlignRights);
                            break;
                        }

                    case "aligntop":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.AlignTops);
                            break;
                        }

                    case "alignmiddle":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.AlignMiddles);
                            break;
                        }

                    case "alignbottom":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.AlignBottoms);
                            break;
                        }

                    case "equalwidth":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.SameWidth);
                            break;
                        }

                    case "equalheight":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.SameHeight);
                            break;
                        }

                    case "equalsize":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.SameSize);
                            break;
                        }

                    case "horizspaceequal":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.HorizSpaceEqual);
                            break;
                        }

                    case "horizspaceincrease":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.HorizSpaceIncrease);
                            break;
                        }

                    case "horizspacedecrease":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.HorizSpaceDecrease);
                            break;
                        }

                    case "horizspaceremove":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.HorizSpaceRemove);
                            break;
                        }

                    case "vertspaceequal":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.VertSpaceEqual);
                            break;
                        }

                    case "vertspaceincrease":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.VertSpaceIncrease);
                            break;
                        }

                    case "vertspacedecrease":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.VertSpaceDecrease);
                            break;
                        }

                    case "vertspaceremove":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.VertSpaceRemove);
                            break;
                        }

                    case "centerhoriz":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.CenterHorizontally);
                            break;
                        }

                    case "centervert":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.CenterVertically);
                            break;
                        }

                    case "aligntogrid":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.AlignToGrid);
                            break;
                        }

                    case "sizetogrid":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.SizeToGrid);
                            break;
                        }

                    case "sendtoback":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.SendToBack);
                            break;
                        }

                    case "bringtofront":
                        {
                            _dsnBuild.Execute(DataReports.Design.CommandType.BringToFront);
                            break;
                        }
                }
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void NewFile()
        {
            try
            {
                _dsnBuild.Execute(DataReports.Design.CommandType.FileNew);
                if (_dataTbl is not null)
                {
                    _dsnBuild.Report.DataSource = _dataTbl;
                    _layoutFile = "";
                    ShowCaption();
                }
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void OpenFile()
        {
            string dFile = gDialogs.ShowOpenDialog("Open Report Template", ".xml", _layoutFile, false);
            try
            {
                if (dFile.Length > 0)
                {
                    _layoutFile = dFile;
                    _dsnBuild.LoadLayout(_layoutFile);
                }

                ShowCaption();
                if (_dataTbl is not null)
                {
                    _dsnBuild.Report.DataSource = _dataTbl;
                }
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void SaveFile()
        {
            string dFile = _layoutFile;
            try
            {
                if (_useSaveAs)
                {
                    dFile = gDialogs.ShowSaveDialog("Save Report Template As...", ".xml", _layoutFile, "", true, "");
                }

                if (dFile.Length > 0)
                {
                    _layoutFile = dFile;
                    _dsnBuild.Report.SaveLayout(_layoutFile);
                    _isChanged = false;
                }

                ShowCaption();
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void AddVBScripts()
        {
            try
            {
                if (MessageBox.Show("Do you want to add the default VB scripts for populating the Company information image and text controls, and for printing the Report ID, page numbers & the current date on the page footer?", "Add Script?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    string scripts = "";
                    string sFile = gFiles.ResourceFolder + "VBScript.txt";
                    if (System.IO.File.Exists(sFile))
                    {
                        scripts = System.IO.File.ReadAllText(sFile);
                        var rad_ATReport = _dsnBuild.Report;
                        rad_ATReport.ScriptLanguage = DataReports.ScriptLanguage.VB;
                        rad_ATReport.Script = scripts;
                        MessageBox.Show("Please refer to the User Guide to fine-tune these scripts and add the appropriate controls in each section.", "More Info");
                        _isChanged = true;
                    }

                    else
                    {
                        MessageBox.Show("The scripts file, '" + sFile + "', is not available.", "File Not Found");
                    }
                }
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void AddVBScriptsWorksheet()
        {
            try
            {
                if (MessageBox.Show("Do you want to add the default WORKSHEET VB scripts for populating the Company information image and text controls, and for printing the Report ID, page numbers & the current date on the page footer?", "Add Script?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    string scripts = "";
                    string sFile = gFiles.ResourceFolder + "VBScript_Wksheets.txt";
                    if (System.IO.File.Exists(sFile))
                    {
                        scripts = System.IO.File.ReadAllText(sFile);
                        var rad_ATReport = _dsnBuild.Report;
                        rad_ATReport.ScriptLanguage = DataReports.ScriptLanguage.VB;
                        rad_ATReport.Script = scripts;
                        MessageBox.Show("Please refer to the User Guide to fine-tune these scripts and add the appropriate controls in each section.", "More Info");
                        _isChanged = true;
                    }

                    else
                    {
                        MessageBox.Show("The scripts file, '" + sFile + "', is not available.", "File Not Found");
                    }
                }
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void btnCompInfo_Click(object sender, EventArgs e)
        {
            gBase.ShowCompanyInfo();
        }

        private void btnLayouts_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Do you want to start over with a new Report Template?", "Import Template?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    string sFile = gBase.ChooseReportTemplate();
                    if (sFile.Length > 0)
                    {
                        if (System.IO.File.Exists(sFile))
                        {
                            _layoutFile = sFile;
                            _dsnBuild.LoadLayout(_layoutFile);
                            var reportLayout = new System.IO.MemoryStream();
                            _dsnBuild.SaveLayout(reportLayout);
                            reportLayout.Position = 0L;
                            _dsnBuild.Report.DataSource = _dataTbl;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }
    }
}
