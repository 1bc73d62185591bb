using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
    internal partial class ctrlFlds : System.Windows.Forms.UserControl
    {
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlFlds));
            Panel1 = new System.Windows.Forms.Panel();
            btnStickyNote = new System.Windows.Forms.PictureBox();
            btnOpts = new System.Windows.Forms.PictureBox();
            pnlControls = new System.Windows.Forms.Panel();
            btnCustomFront = new System.Windows.Forms.Button();
            txtFileName = new System.Windows.Forms.TextBox();
            btnDown = new System.Windows.Forms.Button();
            btnUp = new System.Windows.Forms.Button();
            btnComment = new System.Windows.Forms.Button();
            btnAttPreview = new System.Windows.Forms.Button();
            btnNone = new System.Windows.Forms.Button();
            btnHelp = new System.Windows.Forms.Button();
            btnCustom = new System.Windows.Forms.Button();
            btnAdd = new System.Windows.Forms.Button();
            btnAll = new System.Windows.Forms.Button();
            ComboBox1 = new System.Windows.Forms.ComboBox();
            btnColor = new System.Windows.Forms.Button();
            btnRefresh = new System.Windows.Forms.Button();
            btnPwd = new System.Windows.Forms.Button();
            TextBox1 = new System.Windows.Forms.TextBox();
            btnCustomSm = new System.Windows.Forms.Button();
            btnBrowse = new System.Windows.Forms.Button();
            CheckBox1 = new System.Windows.Forms.CheckBox();
            pnlHidden = new System.Windows.Forms.Panel();
            mnuRefresh = new System.Windows.Forms.ContextMenuStrip(components);
            miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            miRefreshNew = new System.Windows.Forms.ToolStripMenuItem();
            miRefreshEdit = new System.Windows.Forms.ToolStripMenuItem();
            mnuDefaults = new System.Windows.Forms.ContextMenuStrip(components);
            miSearchList = new System.Windows.Forms.ToolStripMenuItem();
            sepList = new System.Windows.Forms.ToolStripSeparator();
            miDefaultSet = new System.Windows.Forms.ToolStripMenuItem();
            miDefaultClear = new System.Windows.Forms.ToolStripMenuItem();
            ToolTip1 = new System.Windows.Forms.ToolTip(components);
            mnuOpts = new System.Windows.Forms.ContextMenuStrip(components);
            Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnStickyNote).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnOpts).BeginInit();
            pnlControls.SuspendLayout();
            mnuRefresh.SuspendLayout();
            mnuDefaults.SuspendLayout();
            SuspendLayout();
            // 
            // Panel1
            // 
            Panel1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            Panel1.BackColor = Color.Transparent;
            Panel1.Controls.Add(btnStickyNote);
            Panel1.Controls.Add(btnOpts);
            Panel1.Controls.Add(pnlControls);
            Panel1.Controls.Add(pnlHidden);
            Panel1.ForeColor = Color.Black;
            Panel1.Location = new Point(1, 1);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(503, 251);
            Panel1.TabIndex = 0;
            // 
            // btnStickyNote
            // 
            btnStickyNote.BackColor = System.Drawing.Color.Transparent;
            btnStickyNote.BackgroundImage = (Image)resources.GetObject("btnStickyNote.BackgroundImage");
            btnStickyNote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnStickyNote.Cursor = System.Windows.Forms.Cursors.Hand;
            btnStickyNote.Location = new Point(401, 77);
            btnStickyNote.Name = "btnStickyNote";
            btnStickyNote.Size = new System.Drawing.Size(28, 28);
            btnStickyNote.TabIndex = 81;
            btnStickyNote.TabStop = false;
            ToolTip1.SetToolTip(btnStickyNote, "Open Sticky Notes");
            // 
            // btnOpts
            // 
            btnOpts.BackColor = System.Drawing.Color.Transparent;
            btnOpts.BackgroundImage = (Image)resources.GetObject("btnOpts.BackgroundImage");
            btnOpts.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnOpts.Cursor = System.Windows.Forms.Cursors.Hand;
            btnOpts.Location = new System.Drawing.Point(322, 73);
            btnOpts.Name = "btnOpts";
            btnOpts.Size = new System.Drawing.Size(73, 36);
            btnOpts.TabIndex = 80;
            btnOpts.TabStop = false;
            ToolTip1.SetToolTip(btnOpts, "Click for Additional Options");
            // 
            // pnlControls
            // 
            pnlControls.Controls.Add(btnCustomFront);
            pnlControls.Controls.Add(txtFileName);
            pnlControls.Controls.Add(btnDown);
            pnlControls.Controls.Add(btnUp);
            pnlControls.Controls.Add(btnComment);
            pnlControls.Controls.Add(btnAttPreview);
            pnlControls.Controls.Add(btnNone);
            pnlControls.Controls.Add(btnHelp);
            pnlControls.Controls.Add(btnCustom);
            pnlControls.Controls.Add(btnAdd);
            pnlControls.Controls.Add(btnAll);
            pnlControls.Controls.Add(ComboBox1);
            pnlControls.Controls.Add(btnColor);
            pnlControls.Controls.Add(btnRefresh);
            pnlControls.Controls.Add(btnPwd);
            pnlControls.Controls.Add(TextBox1);
            pnlControls.Controls.Add(btnCustomSm);
            pnlControls.Controls.Add(btnBrowse);
            pnlControls.Controls.Add(CheckBox1);
            pnlControls.Location = new Point(3, 3);
            pnlControls.Name = "pnlControls";
            pnlControls.Size = new Size(406, 64);
            pnlControls.TabIndex = 75;
            pnlControls.Visible = false;
            // 
            // btnCustomFront
            // 
            btnCustomFront.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCustomFront.Image = (Image)resources.GetObject("btnCustomFront.Image");
            btnCustomFront.Location = new Point(298, 5);
            btnCustomFront.Name = "btnCustomFront";
            btnCustomFront.Size = new Size(24, 24);
            btnCustomFront.TabIndex = 78;
            btnCustomFront.UseVisualStyleBackColor = true;
            btnCustomFront.Visible = false;
            // 
            // txtFileName
            // 
            txtFileName.Location = new Point(198, 5);
            txtFileName.Name = "txtFileName";
            txtFileName.Size = new Size(10, 21);
            txtFileName.TabIndex = 76;
            txtFileName.Visible = false;
            // 
            // btnDown
            // 
            btnDown.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnDown.Image = (Image)resources.GetObject("btnDown.Image");
            btnDown.Location = new Point(334, 31);
            btnDown.Name = "btnDown";
            btnDown.Size = new Size(24, 24);
            btnDown.TabIndex = 77;
            btnDown.UseVisualStyleBackColor = true;
            btnDown.Visible = false;
            // 
            // btnUp
            // 
            btnUp.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnUp.Image = (Image)resources.GetObject("btnUp.Image");
            btnUp.Location = new Point(310, 31);
            btnUp.Name = "btnUp";
            btnUp.Size = new Size(24, 24);
            btnUp.TabIndex = 76;
            btnUp.UseVisualStyleBackColor = true;
            btnUp.Visible = false;
            // 
            // btnComment
            // 
            btnComment.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnComment.Image = (Image)resources.GetObject("btnComment.Image");
            btnComment.Location = new Point(286, 31);
            btnComment.Name = "btnComment";
            btnComment.Size = new Size(24, 24);
            btnComment.TabIndex = 75;
            btnComment.UseVisualStyleBackColor = true;
            btnComment.Visible = false;
            // 
            // btnAttPreview
            // 
            btnAttPreview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            btnAttPreview.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnAttPreview.Location = new Point(328, 5);
            btnAttPreview.Name = "btnAttPreview";
            btnAttPreview.Size = new Size(75, 40);
            btnAttPreview.TabIndex = 15;
            btnAttPreview.Text = "Preview Image";
            btnAttPreview.UseVisualStyleBackColor = true;
            btnAttPreview.Visible = false;
            // 
            // btnNone
            // 
            btnNone.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnNone.Image = (Image)resources.GetObject("btnNone.Image");
            btnNone.Location = new Point(142, 31);
            btnNone.Name = "btnNone";
            btnNone.Size = new Size(24, 24);
            btnNone.TabIndex = 10;
            btnNone.UseVisualStyleBackColor = true;
            btnNone.Visible = false;
            // 
            // btnHelp
            // 
            btnHelp.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnHelp.Image = (Image)resources.GetObject("btnHelp.Image");
            btnHelp.Location = new Point(70, 31);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(24, 24);
            btnHelp.TabIndex = 18;
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Visible = false;
            // 
            // btnCustom
            // 
            btnCustom.AutoSize = true;
            btnCustom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            btnCustom.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCustom.Location = new Point(10, 31);
            btnCustom.Name = "btnCustom";
            btnCustom.Size = new Size(54, 24);
            btnCustom.TabIndex = 11;
            btnCustom.Text = "Button1";
            btnCustom.UseVisualStyleBackColor = true;
            btnCustom.Visible = false;
            // 
            // btnAdd
            // 
            btnAdd.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnAdd.Image = (Image)resources.GetObject("btnAdd.Image");
            btnAdd.Location = new Point(190, 31);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(24, 24);
            btnAdd.TabIndex = 12;
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Visible = false;
            // 
            // btnAll
            // 
            btnAll.BackgroundImageLayout = ImageLayout.None;
            btnAll.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnAll.Image = (Image)resources.GetObject("btnAll.Image");
            btnAll.Location = new Point(118, 31);
            btnAll.Name = "btnAll";
            btnAll.Size = new Size(24, 24);
            btnAll.TabIndex = 9;
            btnAll.UseVisualStyleBackColor = true;
            btnAll.Visible = false;
            // 
            // ComboBox1
            // 
            ComboBox1.FormattingEnabled = true;
            ComboBox1.Location = new Point(10, 5);
            ComboBox1.Name = "ComboBox1";
            ComboBox1.Size = new Size(88, 23);
            ComboBox1.TabIndex = 5;
            ComboBox1.Visible = false;
            // 
            // btnColor
            // 
            btnColor.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnColor.Image = (Image)resources.GetObject("btnColor.Image");
            btnColor.Location = new Point(262, 31);
            btnColor.Name = "btnColor";
            btnColor.Size = new Size(24, 24);
            btnColor.TabIndex = 17;
            btnColor.UseVisualStyleBackColor = true;
            btnColor.Visible = false;
            // 
            // btnRefresh
            // 
            btnRefresh.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnRefresh.Image = (Image)resources.GetObject("btnRefresh.Image");
            btnRefresh.Location = new Point(214, 31);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(24, 24);
            btnRefresh.TabIndex = 13;
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Visible = false;
            // 
            // btnPwd
            // 
            btnPwd.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnPwd.Image = (Image)resources.GetObject("btnPwd.Image");
            btnPwd.Location = new Point(94, 31);
            btnPwd.Name = "btnPwd";
            btnPwd.Size = new Size(24, 24);
            btnPwd.TabIndex = 0;
            btnPwd.UseVisualStyleBackColor = true;
            btnPwd.Visible = false;
            // 
            // TextBox1
            // 
            TextBox1.Location = new Point(104, 4);
            TextBox1.Name = "TextBox1";
            TextBox1.Size = new Size(88, 21);
            TextBox1.TabIndex = 7;
            TextBox1.Visible = false;
            // 
            // btnCustomSm
            // 
            btnCustomSm.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCustomSm.Image = (Image)resources.GetObject("btnCustomSm.Image");
            btnCustomSm.Location = new Point(238, 31);
            btnCustomSm.Name = "btnCustomSm";
            btnCustomSm.Size = new Size(24, 24);
            btnCustomSm.TabIndex = 16;
            btnCustomSm.UseVisualStyleBackColor = true;
            btnCustomSm.Visible = false;
            // 
            // btnBrowse
            // 
            btnBrowse.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnBrowse.Image = (Image)resources.GetObject("btnBrowse.Image");
            btnBrowse.Location = new Point(166, 31);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(24, 24);
            btnBrowse.TabIndex = 14;
            btnBrowse.TabStop = false;
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Visible = false;
            // 
            // CheckBox1
            // 
            CheckBox1.AutoSize = true;
            CheckBox1.Location = new Point(218, 6);
            CheckBox1.Name = "CheckBox1";
            CheckBox1.Size = new Size(88, 19);
            CheckBox1.TabIndex = 6;
            CheckBox1.Text = "CheckBox1";
            CheckBox1.UseVisualStyleBackColor = true;
            CheckBox1.Visible = false;
            // 
            // pnlHidden
            // 
            pnlHidden.BackColor = Color.Transparent;
            pnlHidden.Location = new System.Drawing.Point(415, 3);
            pnlHidden.Name = "pnlHidden";
            pnlHidden.Size = new Size(77, 64);
            pnlHidden.TabIndex = 1;
            pnlHidden.Visible = false;
            // 
            // mnuRefresh
            // 
            mnuRefresh.Font = new Font("Arial", 9.0F);
            mnuRefresh.Items.AddRange(new ToolStripItem[] { miRefresh, ToolStripSeparator1, miRefreshNew, miRefreshEdit });
            mnuRefresh.Name = "mnuRefresh";
            mnuRefresh.Size = new Size(148, 76);
            // 
            // miRefresh
            // 
            miRefresh.Image = (Image)resources.GetObject("miRefresh.Image");
            miRefresh.Name = "miRefresh";
            miRefresh.Size = new Size(147, 22);
            miRefresh.Text = "Refresh List";
            // 
            // ToolStripSeparator1
            // 
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new Size(144, 6);
            // 
            // miRefreshNew
            // 
            miRefreshNew.Image = (Image)resources.GetObject("miRefreshNew.Image");
            miRefreshNew.Name = "miRefreshNew";
            miRefreshNew.Size = new Size(147, 22);
            miRefreshNew.Text = "Add New";
            // 
            // miRefreshEdit
            // 
            miRefreshEdit.Image = (Image)resources.GetObject("miRefreshEdit.Image");
            miRefreshEdit.Name = "miRefreshEdit";
            miRefreshEdit.Size = new Size(147, 22);
            miRefreshEdit.Text = "Open Record";
            // 
            // mnuDefaults
            // 
            mnuDefaults.Font = new Font("Arial", 9.0F);
            mnuDefaults.Items.AddRange(new ToolStripItem[] { miSearchList, sepList, miDefaultSet, miDefaultClear });
            mnuDefaults.Name = "mnuDefaults";
            mnuDefaults.Size = new Size(180, 76);
            // 
            // miSearchList
            // 
            miSearchList.Image = (Image)resources.GetObject("miSearchList.Image");
            miSearchList.Name = "miSearchList";
            miSearchList.Size = new Size(179, 22);
            miSearchList.Text = "Search List";
            // 
            // sepList
            // 
            sepList.Name = "sepList";
            sepList.Size = new Size(176, 6);
            // 
            // miDefaultSet
            // 
            miDefaultSet.Image = (Image)resources.GetObject("miDefaultSet.Image");
            miDefaultSet.Name = "miDefaultSet";
            miDefaultSet.Size = new Size(179, 22);
            miDefaultSet.Text = "Set Default Value";
            // 
            // miDefaultClear
            // 
            miDefaultClear.Image = (Image)resources.GetObject("miDefaultClear.Image");
            miDefaultClear.Name = "miDefaultClear";
            miDefaultClear.Size = new Size(179, 22);
            miDefaultClear.Text = "Clear Default Value";
            // 
            // mnuOpts
            // 
            mnuOpts.Font = new Font("Arial", 9.0F);
            mnuOpts.Name = "mnuDefaults";
            mnuOpts.ShowImageMargin = false;
            mnuOpts.Size = new Size(36, 4);
            // 
            // ctrlFlds
            //             
            AutoScaleDimensions = new System.Drawing.SizeF(96.0F, 96.0F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(Panel1);
            DoubleBuffered = true;
            Font = new Font("Arial", 9.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "ctrlFlds";
            Size = new Size(507, 255);
            Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)btnStickyNote).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnOpts).EndInit();
            pnlControls.ResumeLayout(false);
            pnlControls.PerformLayout();
            mnuRefresh.ResumeLayout(false);
            mnuDefaults.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
