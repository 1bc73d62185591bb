namespace BaseCode6
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Microsoft.VisualBasic.CompilerServices;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;

    [DesignerGenerated()]
    internal partial class ctrlFlds : System.Windows.Forms.UserControl
    {

#if false
        //UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
#endif

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

#if false
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._Panel1 = new System.Windows.Forms.Panel();
            this._pnlHidden = new System.Windows.Forms.Panel();
            this._TextBox1 = new System.Windows.Forms.TextBox();
            this._CheckBox1 = new System.Windows.Forms.CheckBox();
            this._ComboBox1 = new System.Windows.Forms.ComboBox();
            this._btnPwd = new System.Windows.Forms.Button();
            this._btnAll = new System.Windows.Forms.Button();
            this._btnNone = new System.Windows.Forms.Button();
            this._btnCustom = new System.Windows.Forms.Button();
            this._btnAdd = new System.Windows.Forms.Button();
            this._btnRefresh = new System.Windows.Forms.Button();
            this._btnBrowse = new System.Windows.Forms.Button();
            this._btnAttPreview = new System.Windows.Forms.Button();
            this._btnCustomSm = new System.Windows.Forms.Button();
            this._mnuRefresh = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this._miRefreshNew = new System.Windows.Forms.ToolStripMenuItem();
            this._ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._miRefreshEdit = new System.Windows.Forms.ToolStripMenuItem();
            this._mnuDefaults = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._miDefaultSet = new System.Windows.Forms.ToolStripMenuItem();
            this._miDefaultClear = new System.Windows.Forms.ToolStripMenuItem();
            this._btnColor = new System.Windows.Forms.Button();
            this._btnHelp = new System.Windows.Forms.Button();
            this._pnlControls = new System.Windows.Forms.Panel();
            this._btnComment = new System.Windows.Forms.Button();
            this._ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._btnDown = new System.Windows.Forms.Button();
            this._btnUp = new System.Windows.Forms.Button();
            this._miSearchList = new System.Windows.Forms.ToolStripMenuItem();
            this._sepList = new System.Windows.Forms.ToolStripSeparator();
            this._btnCustomFront = new System.Windows.Forms.Button();
            this._txtFileName = new System.Windows.Forms.TextBox();
            this._mnuOpts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._btnOpts = new System.Windows.Forms.PictureBox();
            this._btnStickyNote = new System.Windows.Forms.PictureBox();
            this.pnlHidden.SuspendLayout();
            this._mnuRefresh.SuspendLayout();
            this._mnuDefaults.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this._mnuOpts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this._btnOpts).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._btnStickyNote).BeginInit();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this._Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Panel1.Location = new System.Drawing.Point(1, 1);
            this._Panel1.Name = "_Panel1";
            this._Panel1.Size = new System.Drawing.Size(754, 248);
            this._Panel1.TabIndex = 5;
            // 
            // pnlHidden
            // 
            this.pnlHidden.Controls.Add(this._TextBox1);
            this.pnlHidden.Controls.Add(this._CheckBox1);
            this.pnlHidden.Controls.Add(this._ComboBox1);
            this.pnlHidden.Controls.Add(this._btnPwd);
            this.pnlHidden.Controls.Add(this._btnAll);
            this.pnlHidden.Controls.Add(this._btnNone);
            this.pnlHidden.Controls.Add(this._btnCustom);
            this.pnlHidden.Controls.Add(this._btnAdd);
            this.pnlHidden.Controls.Add(this._btnRefresh);
            this.pnlHidden.Controls.Add(this._btnBrowse);
            this.pnlHidden.Controls.Add(this._btnAttPreview);
            this.pnlHidden.Controls.Add(this._btnCustomSm);
            this.pnlHidden.Controls.Add(this._btnColor);
            this.pnlHidden.Controls.Add(this._btnHelp);
            this.pnlHidden.Controls.Add(this._btnComment);
            this.pnlHidden.Controls.Add(this._btnDown);
            this.pnlHidden.Controls.Add(this._btnUp);
            this.pnlHidden.Controls.Add(this._btnCustomFront);
            this.pnlHidden.Location = new System.Drawing.Point(17, 1152);
            this.pnlHidden.Name = "pnlHidden";
            this.pnlHidden.Size = new System.Drawing.Size(1214, 28);
            this.pnlHidden.TabIndex = 0;
            this.pnlHidden.Visible = false;
            // 
            // TextBox1
            // 
            this._TextBox1.BackColor = System.Drawing.SystemColors.Window;
            this._TextBox1.Location = new System.Drawing.Point(238, 0);
            this._TextBox1.Name = "_TextBox1";
            this._TextBox1.Size = new System.Drawing.Size(106, 26);
            this._TextBox1.TabIndex = 0;
            // 
            // CheckBox1
            // 
            this._CheckBox1.CausesValidation = false;
            this._CheckBox1.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this._CheckBox1.Location = new System.Drawing.Point(136, 0);
            this._CheckBox1.Name = "_CheckBox1";
            this._CheckBox1.Size = new System.Drawing.Size(102, 20);
            this._CheckBox1.TabIndex = 1;
            this._CheckBox1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ComboBox1
            // 
            this._ComboBox1.BackColor = System.Drawing.SystemColors.Window;
            this._ComboBox1.Location = new System.Drawing.Point(0, 0);
            this._ComboBox1.Name = "_ComboBox1";
            this._ComboBox1.Size = new System.Drawing.Size(136, 28);
            this._ComboBox1.TabIndex = 2;
            // 
            // btnPwd
            // 
            this._btnPwd.Location = new System.Drawing.Point(448, 0);
            this._btnPwd.Name = "_btnPwd";
            this._btnPwd.Size = new System.Drawing.Size(64, 28);
            this._btnPwd.TabIndex = 3;
            this._btnPwd.Text = "Password";
            // 
            // btnAll
            // 
            this._btnAll.ForeColor = System.Drawing.SystemColors.WindowText;
            this._btnAll.Location = new System.Drawing.Point(344, 0);
            this._btnAll.Name = "_btnAll";
            this._btnAll.Size = new System.Drawing.Size(24, 28);
            this._btnAll.TabIndex = 4;
            this._btnAll.Text = "+";
            // 
            // btnNone
            // 
            this._btnNone.ForeColor = System.Drawing.SystemColors.WindowText;
            this._btnNone.Location = new System.Drawing.Point(368, 0);
            this._btnNone.Name = "_btnNone";
            this._btnNone.Size = new System.Drawing.Size(24, 28);
            this._btnNone.TabIndex = 5;
            this._btnNone.Text = "-";
            // 
            // btnCustom
            // 
            this._btnCustom.Location = new System.Drawing.Point(392, 0);
            this._btnCustom.Name = "_btnCustom";
            this._btnCustom.Size = new System.Drawing.Size(56, 28);
            this._btnCustom.TabIndex = 6;
            this._btnCustom.Text = "Custom";
            // 
            // btnAdd
            // 
            this._btnAdd.ForeColor = System.Drawing.SystemColors.WindowText;
            this._btnAdd.Location = new System.Drawing.Point(320, 0);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(24, 28);
            this._btnAdd.TabIndex = 7;
            this._btnAdd.Text = "A";
            // 
            // btnRefresh
            // 
            this._btnRefresh.Location = new System.Drawing.Point(360, 0);
            this._btnRefresh.Name = "_btnRefresh";
            this._btnRefresh.Size = new System.Drawing.Size(40, 28);
            this._btnRefresh.TabIndex = 8;
            this._btnRefresh.Text = "Refresh";
            // 
            // btnBrowse
            // 
            this._btnBrowse.Location = new System.Drawing.Point(392, 0);
            this._btnBrowse.Name = "_btnBrowse";
            this._btnBrowse.Size = new System.Drawing.Size(72, 28);
            this._btnBrowse.TabIndex = 9;
            this._btnBrowse.Text = "Browse";
            // 
            // btnAttPreview
            // 
            this._btnAttPreview.Location = new System.Drawing.Point(472, 0);
            this._btnAttPreview.Name = "_btnAttPreview";
            this._btnAttPreview.Size = new System.Drawing.Size(56, 28);
            this._btnAttPreview.TabIndex = 10;
            this._btnAttPreview.Text = "Preview";
            // 
            // btnCustomSm
            // 
            this._btnCustomSm.Location = new System.Drawing.Point(394, 0);
            this._btnCustomSm.Name = "_btnCustomSm";
            this._btnCustomSm.Size = new System.Drawing.Size(25, 28);
            this._btnCustomSm.TabIndex = 11;
            this._btnCustomSm.Text = "...";
            // 
            // mnuRefresh
            // 
            this._mnuRefresh.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this._miRefresh, this._miRefreshNew, this._ToolStripSeparator1, this._miRefreshEdit, this._miSearchList, this._sepList });
            this._mnuRefresh.Name = "mnuRefresh";
            this._mnuRefresh.Size = new System.Drawing.Size(177, 126);
            // 
            // miRefresh
            // 
            this._miRefresh.Name = "_miRefresh";
            this._miRefresh.Size = new System.Drawing.Size(176, 22);
            this._miRefresh.Text = "A&dd/Edit Single";
            // 
            // miRefreshNew
            // 
            this._miRefreshNew.Name = "_miRefreshNew";
            this._miRefreshNew.Size = new System.Drawing.Size(176, 22);
            this._miRefreshNew.Text = "Add &Multiple";
            // 
            // ToolStripSeparator1
            // 
            this._ToolStripSeparator1.Name = "_ToolStripSeparator1";
            this._ToolStripSeparator1.Size = new System.Drawing.Size(173, 6);
            // 
            // miRefreshEdit
            // 
            this._miRefreshEdit.Name = "_miRefreshEdit";
            this._miRefreshEdit.Size = new System.Drawing.Size(176, 22);
            this._miRefreshEdit.Text = "Edit &Connected";
            // 
            // mnuDefaults
            // 
            this._mnuDefaults.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this._miDefaultSet, this._miDefaultClear });
            this._mnuDefaults.Name = "mnuDefaults";
            this._mnuDefaults.Size = new System.Drawing.Size(140, 48);
            // 
            // miDefaultSet
            // 
            this._miDefaultSet.Name = "_miDefaultSet";
            this._miDefaultSet.Size = new System.Drawing.Size(139, 22);
            this._miDefaultSet.Text = "Set Default";
            // 
            // miDefaultClear
            // 
            this._miDefaultClear.Name = "_miDefaultClear";
            this._miDefaultClear.Size = new System.Drawing.Size(139, 22);
            this._miDefaultClear.Text = "Clear Default";
            // 
            // btnColor
            // 
            this._btnColor.ForeColor = System.Drawing.SystemColors.WindowText;
            this._btnColor.Location = new System.Drawing.Point(424, 0);
            this._btnColor.Name = "_btnColor";
            this._btnColor.Size = new System.Drawing.Size(64, 28);
            this._btnColor.TabIndex = 13;
            this._btnColor.Text = "Color";
            // 
            // btnHelp
            // 
            this._btnHelp.Location = new System.Drawing.Point(488, 0);
            this._btnHelp.Name = "_btnHelp";
            this._btnHelp.Size = new System.Drawing.Size(56, 28);
            this._btnHelp.TabIndex = 12;
            this._btnHelp.Text = "Help";
            // 
            // pnlControls
            // 
            this.pnlControls.AllowDrop = true;
            this.pnlControls.AutoScroll = true;
            this.pnlControls.BackColor = System.Drawing.SystemColors.Control;
            this.pnlControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlControls.Controls.Add(this._Panel1);
            this.pnlControls.Location = new System.Drawing.Point(21, 14);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(754, 248);
            this.pnlControls.TabIndex = 1;
            this.pnlControls.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragAndReorderDocField_DragDrop);
            this.pnlControls.DragEnter += new System.Windows.Forms.DragEventHandler(this.DragAndReorderDocField_DragEnter);
            this.pnlControls.DragLeave += new System.EventHandler(this.DragAndReorderDocField_DragLeave);
            this.pnlControls.DragOver += new System.Windows.Forms.DragEventHandler(this.DragAndReorderDocField_DragOver);
            this.pnlControls.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DragAndReorderDocField_MouseDown);
            this.pnlControls.Resize += new System.EventHandler(this.ctrlFlds_Resize);
            // 
            // btnComment
            // 
            this._btnComment.Location = new System.Drawing.Point(614, 0);
            this._btnComment.TabIndex = 15;
            this._btnComment.Text = "Comments";
            // 
            // ToolTip1
            // 
            // 
            // btnDown
            // 
            this._btnDown.Location = new System.Drawing.Point(560, 0);
            this._btnDown.TabIndex = 16;
            this._btnDown.Text = "↓";
            // 
            // btnUp
            // 
            this._btnUp.Location = new System.Drawing.Point(584, 0);
            this._btnUp.TabIndex = 17;
            this._btnUp.Text = "↑";
            // 
            // miSearchList
            // 
            this._miSearchList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._miSearchList.Name = "_miSearchList";
            this._miSearchList.Size = new System.Drawing.Size(176, 22);
            this._miSearchList.Text = "S&earch List";
            // 
            // sepList
            // 
            this._sepList.Name = "_sepList";
            this._sepList.Size = new System.Drawing.Size(173, 6);
            // 
            // btnCustomFront
            // 
            this._btnCustomFront.Location = new System.Drawing.Point(624, 0);
            this._btnCustomFront.Name = "_btnCustomFront";
            this._btnCustomFront.Size = new System.Drawing.Size(56, 28);
            this._btnCustomFront.TabIndex = 18;
            this._btnCustomFront.Text = "Custom";
            // 
            // txtFileName
            // 
            this._txtFileName.BackColor = System.Drawing.SystemColors.Window;
            this._txtFileName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txtFileName.ForeColor = System.Drawing.Color.Blue;
            this._txtFileName.Location = new System.Drawing.Point(31, 1212);
            this._txtFileName.Name = "_txtFileName";
            this._txtFileName.Size = new System.Drawing.Size(281, 17);
            this._txtFileName.TabIndex = 6;
            // 
            // mnuOpts
            // 
            this._mnuOpts.Name = "mnuOpts";
            this._mnuOpts.Size = new System.Drawing.Size(61, 4);
            // 
            // btnOpts
            // 
            this._btnOpts.Location = new System.Drawing.Point(28, 1214);
            this._btnOpts.Name = "_btnOpts";
            this._btnOpts.Size = new System.Drawing.Size(16, 15);
            this._btnOpts.TabIndex = 4;
            this._btnOpts.TabStop = false;
            this._btnOpts.Image = new System.Drawing.Bitmap(54, 54);
            // 
            // btnStickyNote
            // 
            this._btnStickyNote.Location = new System.Drawing.Point(14, 364);
            this._btnStickyNote.Name = "_btnStickyNote";
            this._btnStickyNote.TabIndex = 19;
            this._btnStickyNote.TabStop = false;
            this._btnStickyNote.Image = new System.Drawing.Bitmap(54, 54);
            // 
            // ctrlFlds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AllowDrop = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._btnStickyNote);
            this.Controls.Add(this._btnOpts);
            this.Controls.Add(this._txtFileName);
            this.Controls.Add(this.pnlHidden);
            this.Controls.Add(this.pnlControls);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ctrlFlds";
            this.Size = new System.Drawing.Size(800, 284);
            this.pnlHidden.ResumeLayout(false);
            this.pnlHidden.PerformLayout();
            this._mnuRefresh.ResumeLayout(false);
            this._mnuDefaults.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this._mnuOpts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this._btnOpts).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._btnStickyNote).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
#endif

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Panel1")]
        private System.Windows.Forms.Panel _Panel1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("pnlHidden")]
        private System.Windows.Forms.Panel _pnlHidden;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("TextBox1")]
        private System.Windows.Forms.TextBox _TextBox1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("CheckBox1")]
        private System.Windows.Forms.CheckBox _CheckBox1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ComboBox1")]
        private System.Windows.Forms.ComboBox _ComboBox1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnPwd")]
        private System.Windows.Forms.Button _btnPwd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnAll")]
        private System.Windows.Forms.Button _btnAll;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnNone")]
        private System.Windows.Forms.Button _btnNone;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnCustom")]
        private System.Windows.Forms.Button _btnCustom;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnAdd")]
        private System.Windows.Forms.Button _btnAdd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnRefresh")]
        private System.Windows.Forms.Button _btnRefresh;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnBrowse")]
        private System.Windows.Forms.Button _btnBrowse;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnAttPreview")]
        private System.Windows.Forms.Button _btnAttPreview;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnCustomSm")]
        private System.Windows.Forms.Button _btnCustomSm;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("mnuRefresh")]
        private System.Windows.Forms.ContextMenuStrip _mnuRefresh;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miRefresh")]
        private System.Windows.Forms.ToolStripMenuItem _miRefresh;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miRefreshNew")]
        private System.Windows.Forms.ToolStripMenuItem _miRefreshNew;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ToolStripSeparator1")]
        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miRefreshEdit")]
        private System.Windows.Forms.ToolStripMenuItem _miRefreshEdit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("mnuDefaults")]
        private System.Windows.Forms.ContextMenuStrip _mnuDefaults;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miDefaultSet")]
        private System.Windows.Forms.ToolStripMenuItem _miDefaultSet;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miDefaultClear")]
        private System.Windows.Forms.ToolStripMenuItem _miDefaultClear;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnColor")]
        private System.Windows.Forms.Button _btnColor;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnHelp")]
        private System.Windows.Forms.Button _btnHelp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("pnlControls")]
        private System.Windows.Forms.Panel _pnlControls;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnComment")]
        private System.Windows.Forms.Button _btnComment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ToolTip1")]
        private System.Windows.Forms.ToolTip _ToolTip1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnDown")]
        private System.Windows.Forms.Button _btnDown;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnUp")]
        private System.Windows.Forms.Button _btnUp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miSearchList")]
        private System.Windows.Forms.ToolStripMenuItem _miSearchList;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("sepList")]
        private System.Windows.Forms.ToolStripSeparator _sepList;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnCustomFront")]
        private System.Windows.Forms.Button _btnCustomFront;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtFileName")]
        private System.Windows.Forms.TextBox _txtFileName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("mnuOpts")]
        private System.Windows.Forms.ContextMenuStrip _mnuOpts;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnOpts")]
        private System.Windows.Forms.PictureBox _btnOpts;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnStickyNote")]
        private System.Windows.Forms.PictureBox _btnStickyNote;

        internal bool _isLoaded;
        internal System.Drawing.Color _requiredBackColor;
        private ArrayList _requiredFields;
        private bool _requiredFieldsBold;
        private int _minimumWidth;
        private bool _enterToTabDown;
        private List<string> _visFlds;
        private List<string> _visLbls;
        private List<string> _visSecs;
        internal string[] _coloredFields;
        internal System.Drawing.Color _colorCustomFields;
        private int _defaultTop;
        private int _defaultLeft;
        private int _defaultGap;
        private int _defaultHt;
        private int _minCtrlWidth;
        internal int LastCtrlRight;
        private string _firstVisibleField;
        private string _pageModeCurrent;
        private bool _isPageModeNone;
        private System.Windows.Forms.ContextMenu _blankContextMenu;
        private string _attachFld;
        private string _attachFldFile;
        private string _attachFldComp;
        private string _attachFldImg;
        private bool _attachFunctionsOK;
        private System.Windows.Forms.Button _btnPreview;
        private bool _isEditor;
        private string _tableName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _ButtonClickBrowseEventHandler _ButtonClickBrowseEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _ButtonClickCustomEventHandler _ButtonClickCustomEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _ButtonClickColorEventHandler _ButtonClickColorEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestRefreshListEventHandler _RequestRefreshListEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestRefreshAddEditItemEventHandler _RequestRefreshAddEditItemEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _ComboBoxValueChangedEventHandler _ComboBoxValueChangedEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _CheckBoxValueChangedEventHandler _CheckBoxValueChangedEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _ListBoxDoubleClickEventHandler _ListBoxDoubleClickEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _CheckedListBoxClickEventHandler _CheckedListBoxClickEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _ScannerTXTFileInfoChangedEventHandler _ScannerTXTFileInfoChangedEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestOpenWebsiteEventHandler _RequestOpenWebsiteEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestSendEmailEventHandler _RequestSendEmailEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _DefaultValueChangedEventHandler _DefaultValueChangedEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestDefaultValueEventHandler _RequestDefaultValueEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestAddAttachmentsEventHandler _RequestAddAttachmentsEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestLinkListButtonClickEventHandler _RequestLinkListButtonClickEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _ImageMarkerUpdatedEventHandler _ImageMarkerUpdatedEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _ImageChangedEventHandler _ImageChangedEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _TextBoxLookupTypeaheadValueEventHandler _TextBoxLookupTypeaheadValueEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _TextBoxLostFocusEventHandler _TextBoxLostFocusEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestRTFDataUpdatedEventHandler _RequestRTFDataUpdatedEvent;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("_dlgDocWriter")]
        private dlgDocWriter __dlgDocWriter;
        private string _ctrlClicked;
        private bool _checkedListBoxItemCheckedIsRunning;

        internal virtual System.Windows.Forms.Panel Panel1
        {
            get
            {
                return _Panel1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Panel1 = value;
            }
        }

        internal virtual System.Windows.Forms.Panel pnlHidden
        {
            get
            {
                return _pnlHidden;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pnlHidden = value;
            }
        }

        internal virtual System.Windows.Forms.TextBox TextBox1
        {
            get
            {
                return _TextBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox1 = value;
            }
        }

        internal virtual System.Windows.Forms.CheckBox CheckBox1
        {
            get
            {
                return _CheckBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _CheckBox1 = value;
            }
        }

        internal virtual System.Windows.Forms.ComboBox ComboBox1
        {
            get
            {
                return _ComboBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ComboBox1 = value;
            }
        }

        internal virtual System.Windows.Forms.Button btnPwd
        {
            get
            {
                return _btnPwd;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnPwd = value;
            }
        }

        internal virtual System.Windows.Forms.Button btnAll
        {
            get
            {
                return _btnAll;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnAll = value;
            }
        }

        internal virtual System.Windows.Forms.Button btnNone
        {
            get
            {
                return _btnNone;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnNone = value;
            }
        }

        internal virtual System.Windows.Forms.Button btnCustom
        {
            get
            {
                return _btnCustom;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnCustom = value;
            }
        }

        internal virtual System.Windows.Forms.Button btnAdd
        {
            get
            {
                return _btnAdd;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnAdd = value;
            }
        }

        internal virtual System.Windows.Forms.Button btnRefresh
        {
            get
            {
                return _btnRefresh;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnRefresh = value;
            }
        }

        internal virtual System.Windows.Forms.Button btnBrowse
        {
            get
            {
                return _btnBrowse;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnBrowse = value;
            }
        }

        internal virtual System.Windows.Forms.Button btnAttPreview
        {
            get
            {
                return _btnAttPreview;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnAttPreview = value;
            }
        }

        internal virtual System.Windows.Forms.Button btnCustomSm
        {
            get
            {
                return _btnCustomSm;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnCustomSm = value;
            }
        }

        internal virtual System.Windows.Forms.ContextMenuStrip mnuRefresh
        {
            get
            {
                return _mnuRefresh;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _mnuRefresh = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem miRefresh
        {
            get
            {
                return _miRefresh;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = miRefresh_Click;
                if (_miRefresh != null)
                {
                    _miRefresh.Click -= obj;
                }

                _miRefresh = value;
                if (_miRefresh != null)
                {
                    _miRefresh.Click += obj;
                }
            }
        }
    }
}
