/*
 * Presents the rows of a host-supplied DataTable as a sorted, searchable, optionally colored list,
 * and turns list actions into key-based events for the host. The host configures the control
 * through SetColorParameters, SetFilters or LoadFilterFields and _displayFld, then calls
 * LoadDataIntoList, which keeps a private copy of the table in _navTbl and fills the list through
 * LoadNavigatorList. The list holds only display text, so clicks, double-clicks and the view menu
 * items map the chosen text back to a row key with KeyValueBySelection before raising
 * _ItemSelected, _ItemEdit or _ViewItem. The view combo, the field filter dialogs and the search
 * box all work against _navTbl, and the combined filter of the last load that produced items is
 * kept in _lastFilterText so that later field filters narrow it further. After the host saves a
 * record, UpdateNavigatorWithChange updates both _navTbl and the list without a reload.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// Navigator control whose child controls are built by InitializeComponent. The rest of the
    /// class reads them through the properties below, and assigning one of those properties is what
    /// attaches that control's event handlers.
    /// </summary>
    [DesignerGenerated()]
    class ctrlNav : UserControl
    {
        //UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes the base class dispose even when disposing the component
            // container throws.
            try
            {
                // components owns the two context menus created with it, and it is only disposed
                // on an explicit Dispose call, not on the finalizer path where disposing is false.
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

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlNav));
            cboNav = new ComboBox();
            mnuNav = new ContextMenuStrip(components);
            miViewRecord = new ToolStripMenuItem();
            miViewRecordGrid = new ToolStripMenuItem();
            sepView = new ToolStripSeparator();
            miCopyName = new ToolStripMenuItem();
            miCopyList = new ToolStripMenuItem();
            sepCopyKey = new ToolStripSeparator();
            miCopyKey = new ToolStripMenuItem();
            txtSearch = new TextBox();
            btnClear = new PictureBox();
            lstNav = new ListBox();
            mnuUserFilter = new ContextMenuStrip(components);
            miUserFilterUpdate = new ToolStripMenuItem();
            sepF = new ToolStripSeparator();
            miUserFilterClear = new ToolStripMenuItem();
            lblFilter = new Label();
            btnFilter = new PictureBox();
            lblCount = new Label();
            mnuNav.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnClear).BeginInit();
            mnuUserFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnFilter).BeginInit();
            SuspendLayout();
            // 
            // cboNav
            // 
            cboNav.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            cboNav.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cboNav.AutoCompleteSource = AutoCompleteSource.ListItems;
            cboNav.BackColor = Color.White;
            cboNav.DropDownStyle = ComboBoxStyle.DropDownList;
            cboNav.ForeColor = Color.Black;
            cboNav.FormattingEnabled = true;
            cboNav.Location = new Point(3, 6);
            cboNav.Name = "cboNav";
            cboNav.Size = new Size(415, 23);
            cboNav.TabIndex = 0;
            // 
            // mnuNav
            // 
            mnuNav.Font = new System.Drawing.Font("Arial", 9F);
            mnuNav.Items.AddRange(new ToolStripItem[] { miViewRecord, miViewRecordGrid, sepView, miCopyName, miCopyList, sepCopyKey, miCopyKey });
            mnuNav.Name = "mnuGrid";
            mnuNav.Size = new System.Drawing.Size(219, 126);
            // 
            // miViewRecord
            // 
            miViewRecord.DisplayStyle = ToolStripItemDisplayStyle.Text;
            miViewRecord.Name = "miViewRecord";
            miViewRecord.Size = new System.Drawing.Size(218, 22);
            miViewRecord.Text = "View Record";
            // 
            // miViewRecordGrid
            // 
            miViewRecordGrid.DisplayStyle = ToolStripItemDisplayStyle.Text;
            miViewRecordGrid.Name = "miViewRecordGrid";
            miViewRecordGrid.Size = new System.Drawing.Size(218, 22);
            miViewRecordGrid.Text = "View Record in Worksheet";
            // 
            // sepView
            // 
            sepView.Name = "sepView";
            sepView.Size = new System.Drawing.Size(215, 6);
            // 
            // miCopyName
            // 
            miCopyName.DisplayStyle = ToolStripItemDisplayStyle.Text;
            miCopyName.Name = "miCopyName";
            miCopyName.Size = new System.Drawing.Size(218, 22);
            miCopyName.Text = "Copy Selected Name";
            // 
            // miCopyList
            // 
            miCopyList.DisplayStyle = ToolStripItemDisplayStyle.Text;
            miCopyList.Name = "miCopyList";
            miCopyList.Size = new System.Drawing.Size(218, 22);
            miCopyList.Text = "Copy Items to Clipboard";
            // 
            // sepCopyKey
            // 
            sepCopyKey.Name = "sepCopyKey";
            sepCopyKey.Size = new System.Drawing.Size(215, 6);
            // 
            // miCopyKey
            // 
            miCopyKey.Name = "miCopyKey";
            miCopyKey.Size = new System.Drawing.Size(218, 22);
            miCopyKey.Text = "Copy Selected KeyID";
            // 
            // txtSearch
            // 
            txtSearch.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            txtSearch.BackColor = Color.White;
            txtSearch.ForeColor = Color.Navy;
            txtSearch.Location = new Point(3, 36);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new Size(377, 21);
            txtSearch.TabIndex = 1;
            // 
            // btnClear
            // 
            btnClear.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btnClear.BackColor = Color.Transparent;
            btnClear.BackgroundImage = (Image)resources.GetObject("btnClear.BackgroundImage");
            btnClear.BackgroundImageLayout = ImageLayout.Zoom;
            btnClear.Cursor = Cursors.Hand;
            btnClear.Location = new Point(385, 30);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(32, 31);
            btnClear.TabIndex = 3;
            btnClear.TabStop = false;
            // 
            // lstNav
            // 
            lstNav.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            lstNav.BackColor = Color.White;
            lstNav.BorderStyle = BorderStyle.None;
            lstNav.ForeColor = Color.Black;
            lstNav.FormattingEnabled = true;
            lstNav.ItemHeight = 15;
            lstNav.Location = new Point(3, 97);
            lstNav.Name = "lstNav";
            lstNav.Size = new Size(417, 135);
            lstNav.TabIndex = 2;
            // 
            // mnuUserFilter
            // 
            mnuUserFilter.AccessibleDescription = "";
            mnuUserFilter.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            mnuUserFilter.Items.AddRange(new ToolStripItem[] { miUserFilterUpdate, sepF, miUserFilterClear });
            mnuUserFilter.Name = "mnuUtils";
            mnuUserFilter.Size = new System.Drawing.Size(244, 54);
            // 
            // miUserFilterUpdate
            // 
            miUserFilterUpdate.Name = "miUserFilterUpdate";
            miUserFilterUpdate.Size = new System.Drawing.Size(243, 22);
            miUserFilterUpdate.Text = "Update User Filter";
            // 
            // sepF
            // 
            sepF.Name = "sepF";
            sepF.Size = new System.Drawing.Size(240, 6);
            // 
            // miUserFilterClear
            // 
            miUserFilterClear.DisplayStyle = ToolStripItemDisplayStyle.Text;
            miUserFilterClear.Name = "miUserFilterClear";
            miUserFilterClear.Size = new System.Drawing.Size(243, 22);
            miUserFilterClear.Tag = "x";
            miUserFilterClear.Text = "Clear User Filter (Until Reload)";
            // 
            // lblFilter
            // 
            lblFilter.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            lblFilter.AutoEllipsis = true;
            lblFilter.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            lblFilter.Location = new Point(3, 68);
            lblFilter.Name = "lblFilter";
            lblFilter.Size = new Size(377, 21);
            lblFilter.TabIndex = 3;
            lblFilter.Text = "No User Filter";
            // 
            // btnFilter
            // 
            btnFilter.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btnFilter.BackColor = Color.Transparent;
            btnFilter.BackgroundImage = (Image)resources.GetObject("btnFilter.BackgroundImage");
            btnFilter.BackgroundImageLayout = ImageLayout.Zoom;
            btnFilter.Cursor = Cursors.Hand;
            btnFilter.Location = new Point(385, 63);
            btnFilter.Name = "btnFilter";
            btnFilter.Size = new Size(32, 31);
            btnFilter.TabIndex = 6;
            btnFilter.TabStop = false;
            // 
            // lblCount
            // 
            lblCount.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            lblCount.AutoSize = true;
            lblCount.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblCount.Location = new Point(6, 249);
            lblCount.Name = "lblCount";
            lblCount.Size = new Size(60, 15);
            lblCount.TabIndex = 7;
            lblCount.Text = "Count = 0";
            // 
            // ctrlNav
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(lblCount);
            Controls.Add(btnFilter);
            Controls.Add(lblFilter);
            Controls.Add(lstNav);
            Controls.Add(btnClear);
            Controls.Add(txtSearch);
            Controls.Add(cboNav);
            Font = new System.Drawing.Font("Arial", 9F);
            Margin = new Padding(3, 4, 3, 4);
            Name = "ctrlNav";
            Size = new Size(423, 276);
            mnuNav.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)btnClear).EndInit();
            mnuUserFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)btnFilter).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        // Required by the Windows Form Designer

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Backing fields for the designer controls. AccessedThroughProperty marks that code
        /// reaches each one through the property of the same name, and DebuggerBrowsable hides the
        /// raw field from debugger views.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("cboNav")]
        private ComboBox _cboNav;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miCopyList")]
        private ToolStripMenuItem _miCopyList;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miCopyName")]
        private ToolStripMenuItem _miCopyName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("txtSearch")]
        private TextBox _txtSearch;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnClear")]
        private PictureBox _btnClear;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("lstNav")]
        private ListBox _lstNav;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miViewRecord")]
        private ToolStripMenuItem _miViewRecord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miUserFilterUpdate")]
        private ToolStripMenuItem _miUserFilterUpdate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miUserFilterClear")]
        private ToolStripMenuItem _miUserFilterClear;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("btnFilter")]
        private PictureBox _btnFilter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miCopyKey")]
        private ToolStripMenuItem _miCopyKey;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("miViewRecordGrid")]
        private ToolStripMenuItem _miViewRecordGrid;

        /// <summary>
        /// Returns the view combo. Its setter moves the DropDown, MouseWheel and DropDownClosed
        /// handlers from any previous combo onto the new one, so assigning the same combo again
        /// still leaves each handler attached once.
        /// </summary>
        internal virtual ComboBox cboNav
        {
            get
            {
                return _cboNav;
            }

            // Synchronized makes the setter lock on this control instance, so two threads cannot
            // interleave the detach and attach steps.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Each delegate is created once and used for both the removal and the addition.
                // Delegates to the same method on the same instance compare equal, so the removal
                // finds the handler that an earlier call added.
                EventHandler _cboNav_DropDown = cboNav_DropDown;
                MouseEventHandler _cboNav_MouseWheel = cboNav_MouseWheel;
                EventHandler _cboNav_DropDownClosed = cboNav_DropDownClosed;
                var withEventsField__cboNav = _cboNav;
                if (withEventsField__cboNav != null)
                {
                    withEventsField__cboNav.DropDown -= _cboNav_DropDown;
                    withEventsField__cboNav.MouseWheel -= _cboNav_MouseWheel;
                    withEventsField__cboNav.DropDownClosed -= _cboNav_DropDownClosed;
                }

                // Assigning null detaches everything and leaves the field null, so later reads of
                // cboNav return null.
                _cboNav = value;
                withEventsField__cboNav = _cboNav;
                if (withEventsField__cboNav != null)
                {
                    withEventsField__cboNav.DropDown += _cboNav_DropDown;
                    withEventsField__cboNav.MouseWheel += _cboNav_MouseWheel;
                    withEventsField__cboNav.DropDownClosed += _cboNav_DropDownClosed;
                }
            }
        }

        /// <summary>
        /// No handlers live on the menu itself because its items are wired through their own
        /// properties, so this setter only stores the reference.
        /// </summary>
        internal virtual ContextMenuStrip mnuNav
        {
            get
            {
                return _mnuNav;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _mnuNav = value;
            }
        }

        /// <summary>
        /// Wires Click to miCopyList_Click, which copies every list entry to the clipboard.
        /// </summary>
        internal virtual ToolStripMenuItem miCopyList
        {
            get
            {
                return _miCopyList;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler _miCopyList_Click = miCopyList_Click;
                if (_miCopyList != null)
                {
                    _miCopyList.Click -= _miCopyList_Click;
                }

                _miCopyList = value;
                if (_miCopyList != null)
                {
                    _miCopyList.Click += _miCopyList_Click;
                }
            }
        }

        /// <summary>
        /// Wires Click to miCopyName_Click, which copies the selected display text.
        /// </summary>
        internal virtual ToolStripMenuItem miCopyName
        {
            get
            {
                return _miCopyName;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler _miCopyName_Click = miCopyName_Click;
                if (_miCopyName != null)
                {
                    _miCopyName.Click -= _miCopyName_Click;
                }

                _miCopyName = value;
                if (_miCopyName != null)
                {
                    _miCopyName.Click += _miCopyName_Click;
                }
            }
        }

        /// <summary>
        /// Wires KeyDown so that pressing Enter in the search box runs SearchNavigator.
        /// </summary>
        internal virtual TextBox txtSearch
        {
            get
            {
                return _txtSearch;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyEventHandler _txtSearch_KeyDown = txtSearch_KeyDown;
                if (_txtSearch != null)
                {
                    _txtSearch.KeyDown -= _txtSearch_KeyDown;
                }

                _txtSearch = value;
                if (_txtSearch != null)
                {
                    _txtSearch.KeyDown += _txtSearch_KeyDown;
                }
            }
        }

        /// <summary>
        /// Wires the clear picture's Click to btnClear_Click_1, which resets the search and returns
        /// the view to &lt;Show All&gt;.
        /// </summary>
        internal virtual PictureBox btnClear
        {
            get
            {
                return _btnClear;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler _btnClear_Click = btnClear_Click_1;
                if (_btnClear != null)
                {
                    _btnClear.Click -= _btnClear_Click;
                }

                _btnClear = value;
                if (_btnClear != null)
                {
                    _btnClear.Click += _btnClear_Click;
                }
            }
        }

        /// <summary>
        /// Wires six list handlers. DrawItem only fires once LoadNavigatorList switches the list to
        /// owner drawing, and KeyDown and KeyPress together let typing in the list build the search
        /// text.
        /// </summary>
        internal virtual ListBox lstNav
        {
            get
            {
                return _lstNav;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler _lstNav_Click = lstNav_Click;
                EventHandler _lstNav_DoubleClick = lstNav_DoubleClick;
                MouseEventHandler _lstNav_MouseUp = lstNav_MouseUp;
                DrawItemEventHandler _lstNav_DrawItem = lstNav_DrawItem;
                KeyEventHandler _lstNav_KeyDown = lstNav_KeyDown;
                KeyPressEventHandler _lstNav_KeyPress = lstNav_KeyPress;
                if (_lstNav != null)
                {
                    _lstNav.Click -= _lstNav_Click;
                    _lstNav.DoubleClick -= _lstNav_DoubleClick;
                    _lstNav.MouseUp -= _lstNav_MouseUp;
                    _lstNav.DrawItem -= _lstNav_DrawItem;
                    _lstNav.KeyDown -= _lstNav_KeyDown;
                    _lstNav.KeyPress -= _lstNav_KeyPress;
                }

                _lstNav = value;
                if (_lstNav != null)
                {
                    _lstNav.Click += _lstNav_Click;
                    _lstNav.DoubleClick += _lstNav_DoubleClick;
                    _lstNav.MouseUp += _lstNav_MouseUp;
                    _lstNav.DrawItem += _lstNav_DrawItem;
                    _lstNav.KeyDown += _lstNav_KeyDown;
                    _lstNav.KeyPress += _lstNav_KeyPress;
                }
            }
        }

        /// <summary>
        /// Wires the View Record item to raise _ViewItem with viewInWorksheet set to false.
        /// </summary>
        internal virtual ToolStripMenuItem miViewRecord
        {
            get
            {
                return _miViewRecord;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler _miViewRecord_Click = miViewRecord_Click;
                if (_miViewRecord != null)
                {
                    _miViewRecord.Click -= _miViewRecord_Click;
                }

                _miViewRecord = value;
                if (_miViewRecord != null)
                {
                    _miViewRecord.Click += _miViewRecord_Click;
                }
            }
        }

        /// <summary>
        /// A separator with no events, so the setter only stores it.
        /// </summary>
        internal virtual ToolStripSeparator sepView
        {
            get
            {
                return _sepView;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepView = value;
            }
        }

        /// <summary>
        /// Menu that btnFilter_Click opens beside the filter picture; its items are wired through
        /// their own properties.
        /// </summary>
        internal virtual ContextMenuStrip mnuUserFilter
        {
            get
            {
                return _mnuUserFilter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _mnuUserFilter = value;
            }
        }

        /// <summary>
        /// Wires the update item to raise _RequestUserFilterUpdate for the host.
        /// </summary>
        internal virtual ToolStripMenuItem miUserFilterUpdate
        {
            get
            {
                return _miUserFilterUpdate;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler _miUserFilterUpdate_Click = miUserFilterUpdate_Click;
                if (_miUserFilterUpdate != null)
                {
                    _miUserFilterUpdate.Click -= _miUserFilterUpdate_Click;
                }

                _miUserFilterUpdate = value;
                if (_miUserFilterUpdate != null)
                {
                    _miUserFilterUpdate.Click += _miUserFilterUpdate_Click;
                }
            }
        }

        internal virtual ToolStripSeparator sepF
        {
            get
            {
                return _sepF;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepF = value;
            }
        }

        /// <summary>
        /// Wires the clear item to raise _RequestUserFilterClearTemp.
        /// </summary>
        internal virtual ToolStripMenuItem miUserFilterClear
        {
            get
            {
                return _miUserFilterClear;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler _miUserFilterClear_Click = miUserFilterClear_Click;
                if (_miUserFilterClear != null)
                {
                    _miUserFilterClear.Click -= _miUserFilterClear_Click;
                }

                _miUserFilterClear = value;
                if (_miUserFilterClear != null)
                {
                    _miUserFilterClear.Click += _miUserFilterClear_Click;
                }
            }
        }

        /// <summary>
        /// Label that ShowUserFilter writes the current user filter text into.
        /// </summary>
        internal virtual Label lblFilter
        {
            get
            {
                return _lblFilter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblFilter = value;
            }
        }

        /// <summary>
        /// Wires the filter picture's Click so that it opens mnuUserFilter.
        /// </summary>
        internal virtual PictureBox btnFilter
        {
            get
            {
                return _btnFilter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler _btnFilter_Click = btnFilter_Click;
                if (_btnFilter != null)
                {
                    _btnFilter.Click -= _btnFilter_Click;
                }

                _btnFilter = value;
                if (_btnFilter != null)
                {
                    _btnFilter.Click += _btnFilter_Click;
                }
            }
        }

        /// <summary>
        /// Label written by ShowRecordCount.
        /// </summary>
        internal virtual Label lblCount
        {
            get
            {
                return _lblCount;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblCount = value;
            }
        }

        internal virtual ToolStripSeparator sepCopyKey
        {
            get
            {
                return _sepCopyKey;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepCopyKey = value;
            }
        }

        /// <summary>
        /// Wires Copy Selected KeyID to miCopyKey_Click.
        /// </summary>
        internal virtual ToolStripMenuItem miCopyKey
        {
            get
            {
                return _miCopyKey;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler _miCopyKey_Click = miCopyKey_Click;
                if (_miCopyKey != null)
                {
                    _miCopyKey.Click -= _miCopyKey_Click;
                }

                _miCopyKey = value;
                if (_miCopyKey != null)
                {
                    _miCopyKey.Click += _miCopyKey_Click;
                }
            }
        }

        /// <summary>
        /// Wires the worksheet view item to raise _ViewItem with viewInWorksheet set to true.
        /// </summary>
        internal virtual ToolStripMenuItem miViewRecordGrid
        {
            get
            {
                return _miViewRecordGrid;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler _miViewRecordGrid_Click = miViewRecordGrid_Click;
                if (_miViewRecordGrid != null)
                {
                    _miViewRecordGrid.Click -= _miViewRecordGrid_Click;
                }

                _miViewRecordGrid = value;
                if (_miViewRecordGrid != null)
                {
                    _miViewRecordGrid.Click += _miViewRecordGrid_Click;
                }
            }
        }

        #region "Public methods and properties"
        /// <summary>
        /// True when the list shows at least one item. An empty filter result reads false even
        /// though _navTbl may still hold rows.
        /// </summary>
        internal bool HasData
        {
            get
            {
                return lstNav.Items.Count > 0;
            }
        }

        /// <summary>
        /// Compares the combo text with &lt;Show Deleted&gt; using a binary, case-sensitive
        /// comparison, so this is true only while the deleted view is chosen.
        /// </summary>
        internal bool IsDeletedView
        {
            get
            {
                return Operators.CompareString(cboNav.Text, SHOW_DELETED, false) == 0;
            }
        }
        #endregion

        #region "Events"
        /// <summary>
        /// Custom add accessor. It combines the new handler with a snapshot of the field and
        /// publishes the result with CompareExchange, looping until no other thread has changed the
        /// field between the read and the write.
        /// </summary>
        internal event _RequestReloadDataEventHandler _RequestReloadData
        {
            add
            {
                _RequestReloadDataEventHandler handler = _RequestReloadDataEvent;
                _RequestReloadDataEventHandler preValue;
                do
                {
                    preValue = handler;
                    var combinedValue = (_RequestReloadDataEventHandler)System.Delegate.Combine(preValue, value);
                    // CompareExchange returns the value the field held. If that is not the
                    // snapshot, another add or remove got there first, and the loop retries from
                    // that value.
                    handler = System.Threading.Interlocked.CompareExchange(ref _RequestReloadDataEvent, combinedValue, preValue);
                }
                while ((object)handler != preValue);
            }

            // Remove mirrors add, retrying Delegate.Remove until the exchange succeeds. Removing a
            // handler that was never added leaves the invocation list unchanged.
            remove
            {
                _RequestReloadDataEventHandler handler = _RequestReloadDataEvent;
                _RequestReloadDataEventHandler preValue;
                do
                {
                    preValue = handler;
                    var removedValue = (_RequestReloadDataEventHandler)System.Delegate.Remove(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _RequestReloadDataEvent, removedValue, preValue);
                }
                while ((object)handler != preValue);
            }
        }

        /// <summary>
        /// True while the list shows the results of a custom text search. LoadDataIntoList sets it,
        /// and ShowSelectedView clears it after asking the host to reload everything.
        /// </summary>
        private bool _isTextSearch = false;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestReloadDataEventHandler _RequestReloadDataEvent;
        /// <summary>
        /// Raised on a double-click by editors, carrying the selected record key; it uses the same
        /// lock-free accessor pattern as the other events.
        /// </summary>
        internal event _ItemEditEventHandler _ItemEdit
        {
            add
            {
                _ItemEditEventHandler handler = _ItemEditEvent;
                _ItemEditEventHandler preValue;
                do
                {
                    preValue = handler;
                    var combinedValue = (_ItemEditEventHandler)System.Delegate.Combine(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _ItemEditEvent, combinedValue, preValue);
                }
                while ((object)handler != preValue);
            }

            remove
            {
                _ItemEditEventHandler handler = _ItemEditEvent;
                _ItemEditEventHandler preValue;
                do
                {
                    preValue = handler;
                    var removedValue = (_ItemEditEventHandler)System.Delegate.Remove(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _ItemEditEvent, removedValue, preValue);
                }
                while ((object)handler != preValue);
            }
        }

        /// <summary>
        /// User filter passed to the last LoadNavigatorList call. It is shown in lblFilter,
        /// appended to _lastFilterText, and passed on again when ShowSelectedView rebuilds the
        /// list.
        /// </summary>
        private string _userFilter = "";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _ItemEditEventHandler _ItemEditEvent;
        /// <summary>
        /// Raised by the two View Record menu items with the selected key and a flag saying whether
        /// to open the record in a worksheet.
        /// </summary>
        internal event _ViewItemEventHandler _ViewItem
        {
            add
            {
                _ViewItemEventHandler handler = _ViewItemEvent;
                _ViewItemEventHandler preValue;
                do
                {
                    preValue = handler;
                    var combinedValue = (_ViewItemEventHandler)System.Delegate.Combine(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _ViewItemEvent, combinedValue, preValue);
                }
                while ((object)handler != preValue);
            }

            remove
            {
                _ViewItemEventHandler handler = _ViewItemEvent;
                _ViewItemEventHandler preValue;
                do
                {
                    preValue = handler;
                    var removedValue = (_ViewItemEventHandler)System.Delegate.Remove(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _ViewItemEvent, removedValue, preValue);
                }
                while ((object)handler != preValue);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _ViewItemEventHandler _ViewItemEvent;
        /// <summary>
        /// Raised when an item is chosen. Clicks and SelectNavigatorItem pass both key and text,
        /// while some callers pass only one of them and leave the other argument empty.
        /// </summary>
        internal event _ItemSelectedEventHandler _ItemSelected
        {
            add
            {
                _ItemSelectedEventHandler handler = _ItemSelectedEvent;
                _ItemSelectedEventHandler preValue;
                do
                {
                    preValue = handler;
                    var combinedValue = (_ItemSelectedEventHandler)System.Delegate.Combine(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _ItemSelectedEvent, combinedValue, preValue);
                }
                while ((object)handler != preValue);
            }

            remove
            {
                _ItemSelectedEventHandler handler = _ItemSelectedEvent;
                _ItemSelectedEventHandler preValue;
                do
                {
                    preValue = handler;
                    var removedValue = (_ItemSelectedEventHandler)System.Delegate.Remove(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _ItemSelectedEvent, removedValue, preValue);
                }
                while ((object)handler != preValue);
            }
        }

        /// <summary>
        /// Preference section built in SetColorParameters from the table name plus "_NAV".
        /// CloseControl saves the selected text under LastItem there, and LoadNavigatorList reads
        /// it back when nothing is selected.
        /// </summary>
        private string _sectionKey = "";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _ItemSelectedEventHandler _ItemSelectedEvent;
        /// <summary>
        /// Raised by ClearSearchCriteria each time the search text is reset.
        /// </summary>
        internal event _TextSearchClearedEventHandler _TextSearchCleared
        {
            add
            {
                _TextSearchClearedEventHandler handler = _TextSearchClearedEvent;
                _TextSearchClearedEventHandler preValue;
                do
                {
                    preValue = handler;
                    var combinedValue = (_TextSearchClearedEventHandler)System.Delegate.Combine(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _TextSearchClearedEvent, combinedValue, preValue);
                }
                while ((object)handler != preValue);
            }

            remove
            {
                _TextSearchClearedEventHandler handler = _TextSearchClearedEvent;
                _TextSearchClearedEventHandler preValue;
                do
                {
                    preValue = handler;
                    var removedValue = (_TextSearchClearedEventHandler)System.Delegate.Remove(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _TextSearchClearedEvent, removedValue, preValue);
                }
                while ((object)handler != preValue);
            }
        }

        /// <summary>
        /// Column whose text is shown in the list and is used to look rows up by display value. The
        /// host sets it before loading data.
        /// </summary>
        internal string _displayFld = "";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _TextSearchClearedEventHandler _TextSearchClearedEvent;
        /// <summary>
        /// Raised by ShowSelectedView with the filter text it has just applied.
        /// </summary>
        internal event _NavFilterUpdatedEventHandler _NavFilterUpdated
        {
            add
            {
                _NavFilterUpdatedEventHandler handler = _NavFilterUpdatedEvent;
                _NavFilterUpdatedEventHandler preValue;
                do
                {
                    preValue = handler;
                    var combinedValue = (_NavFilterUpdatedEventHandler)System.Delegate.Combine(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _NavFilterUpdatedEvent, combinedValue, preValue);
                }
                while ((object)handler != preValue);
            }

            remove
            {
                _NavFilterUpdatedEventHandler handler = _NavFilterUpdatedEvent;
                _NavFilterUpdatedEventHandler preValue;
                do
                {
                    preValue = handler;
                    var removedValue = (_NavFilterUpdatedEventHandler)System.Delegate.Remove(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _NavFilterUpdatedEvent, removedValue, preValue);
                }
                while ((object)handler != preValue);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _NavFilterUpdatedEventHandler _NavFilterUpdatedEvent;
        /// <summary>
        /// Raised by the Clear User Filter menu item; the control itself changes nothing in
        /// response.
        /// </summary>
        internal event _RequestUserFilterClearTempEventHandler _RequestUserFilterClearTemp
        {
            add
            {
                _RequestUserFilterClearTempEventHandler handler = _RequestUserFilterClearTempEvent;
                _RequestUserFilterClearTempEventHandler preValue;
                do
                {
                    preValue = handler;
                    var combinedValue = (_RequestUserFilterClearTempEventHandler)System.Delegate.Combine(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _RequestUserFilterClearTempEvent, combinedValue, preValue);
                }
                while ((object)handler != preValue);
            }

            remove
            {
                _RequestUserFilterClearTempEventHandler handler = _RequestUserFilterClearTempEvent;
                _RequestUserFilterClearTempEventHandler preValue;
                do
                {
                    preValue = handler;
                    var removedValue = (_RequestUserFilterClearTempEventHandler)System.Delegate.Remove(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _RequestUserFilterClearTempEvent, removedValue, preValue);
                }
                while ((object)handler != preValue);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestUserFilterClearTempEventHandler _RequestUserFilterClearTempEvent;
        /// <summary>
        /// Raised by the Update User Filter menu item so that the host can build a new filter.
        /// </summary>
        internal event _RequestUserFilterUpdateEventHandler _RequestUserFilterUpdate
        {
            add
            {
                _RequestUserFilterUpdateEventHandler handler = _RequestUserFilterUpdateEvent;
                _RequestUserFilterUpdateEventHandler preValue;
                do
                {
                    preValue = handler;
                    var combinedValue = (_RequestUserFilterUpdateEventHandler)System.Delegate.Combine(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _RequestUserFilterUpdateEvent, combinedValue, preValue);
                }
                while ((object)handler != preValue);
            }

            remove
            {
                _RequestUserFilterUpdateEventHandler handler = _RequestUserFilterUpdateEvent;
                _RequestUserFilterUpdateEventHandler preValue;
                do
                {
                    preValue = handler;
                    var removedValue = (_RequestUserFilterUpdateEventHandler)System.Delegate.Remove(preValue, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _RequestUserFilterUpdateEvent, removedValue, preValue);
                }
                while ((object)handler != preValue);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestUserFilterUpdateEventHandler _RequestUserFilterUpdateEvent;
        #endregion

        // Event declarations
        internal delegate void _RequestReloadDataEventHandler(bool reloadData, bool requestNavigatorList, int recordsToReturn, string additionalFilter, bool showMessage);
        /// <summary>
        /// Signatures for the events above. Record keys are passed as strings read from the key
        /// column of _navTbl.
        /// </summary>
        internal delegate void _ItemEditEventHandler(string selectedKey);
        internal delegate void _ViewItemEventHandler(string selectedKey, bool viewInWorksheet);
        internal delegate void _ItemSelectedEventHandler(string selectedKey, string selectedItem);
        internal delegate void _TextSearchClearedEventHandler();
        internal delegate void _NavFilterUpdatedEventHandler(string navigatorFilter);
        internal delegate void _RequestUserFilterClearTempEventHandler();
        internal delegate void _RequestUserFilterUpdateEventHandler();
        #region "Local variables"
        /// <summary>
        /// Private copy of the host table made by LoadDataIntoList. Lookups, filters and color
        /// decisions all read it, and UpdateNavigatorWithChange edits it in place.
        /// </summary>
        private DataTable _navTbl = null;
        private string _tableName = "";
        /// <summary>
        /// Set by SetPageMode; it only drives the enabled state of the child controls.
        /// </summary>
        private bool _allowEdit = true;
        /// <summary>
        /// Result of gBase.UserIsEditor for the table. A double-click raises _ItemEdit only while
        /// this is true, and it stays true until SetColorParameters runs.
        /// </summary>
        private bool _isEditor = true;
        /// <summary>
        /// Set after the first LoadDataIntoList. Until then ShowSelectedView does nothing and
        /// HasItem reports false.
        /// </summary>
        private bool _isLoaded = false;
        /// <summary>
        /// Set by CloseControl, and nothing in this class resets it. While it is true,
        /// LoadDataIntoList and SelectNavigatorItem return without doing any work.
        /// </summary>
        private bool _isClosing = false;
        /// <summary>
        /// Key of the last chosen record. Clicks, menu actions, selections and saves update it, and
        /// a load that finds no rows clears it.
        /// </summary>
        private string _lastKey = "";
        /// <summary>
        /// Filter of the last load that produced items, including the user filter.
        /// CreateFieldFilter uses it to limit the values it offers, and ShowSelectedView extends it
        /// when another field filter is picked.
        /// </summary>
        private string _lastFilterText = "";
        /// <summary>
        /// View filter behind the current list contents. KeyValueBySelection tries it first, so a
        /// display value is resolved against the rows that are actually listed.
        /// </summary>
        private string _listFilterText = "";
        /// <summary>
        /// Sentinel entries in the view combo. ShowSelectedView, LoadDataIntoList and
        /// ShowRecordCount switch on exact matches of these texts.
        /// </summary>
        private const string SHOW_ALL = "<Show All>";
        private const string SHOW_DELETED = "<Show Deleted>";
        private const string SHOW_CUSTOM = "<Search Results>";
        /// <summary>
        /// Key column used by UpdateNavigatorWithChange; the other lookups use FLD_KEY instead.
        /// </summary>
        private string _keyFld = mData.FLD_KEYID;
        private string[] _filterFlds = null;
        /// <summary>
        /// Key column used by list loading, by selection and by KeyValueBySelection.
        /// </summary>
        private string FLD_KEY = "KeyID";
        #endregion

        #region "List Colors Local Variables"
        /// <summary>
        /// Selection highlight used by lstNav_DrawItem, read from preferences once when the control
        /// is created.
        /// </summary>
        private Color _selColor = gPrefs.PrefGridSelectionColor;
        /// <summary>
        /// True when SetColorParameters received a color field. Without it ColorByText returns
        /// black.
        /// </summary>
        private bool _hasColors = false;
        /// <summary>
        /// Column whose value, split on semicolons, picks the text color of an item.
        /// </summary>
        private string _clrField = "";
        /// <summary>
        /// Parallel arrays: the value at an index in _clrValues selects the color text at the same
        /// index in _clrColors, and that color text is used only when it is numeric.
        /// </summary>
        private string[] _clrValues = null;
        private string[] _clrColors = null;
        /// <summary>
        /// Backing fields for the designer controls that need no event handlers.
        /// </summary>
        [AccessedThroughProperty("mnuNav")]
        private ContextMenuStrip _mnuNav;
        [AccessedThroughProperty("sepView")]
        private ToolStripSeparator _sepView;
        [AccessedThroughProperty("mnuUserFilter")]
        private ContextMenuStrip _mnuUserFilter;
        [AccessedThroughProperty("sepF")]
        private ToolStripSeparator _sepF;
        [AccessedThroughProperty("lblFilter")]
        private Label _lblFilter;
        [AccessedThroughProperty("lblCount")]
        private Label _lblCount;
        [AccessedThroughProperty("sepCopyKey")]
        private ToolStripSeparator _sepCopyKey;
        #endregion

        #region "Set columns colors"
        /// <summary>
        /// Sets the table name, the preference section and the editor rights, then the color rules
        /// for list text. fieldValues and colorValues are pipe-separated lists paired by position:
        /// "Late|Urgent" with "11|22" gives Late the first color and Urgent the second, and each
        /// color is later passed to Color.FromArgb. An empty fieldWithValues turns coloring off.
        /// </summary>
        internal void SetColorParameters(string fieldWithValues, string fieldValues, string colorValues, string tableName)
        {
            try
            {
                _tableName = tableName;
                // For example, the table name Orders gives the section Orders_NAV.
                _sectionKey = _tableName + "_NAV";

                // Editor rights are asked for here, so they follow the table named in the latest
                // call.
                _isEditor = gBase.UserIsEditor(_tableName);

                if (fieldWithValues.Length > 0)
                {
                    _clrField = fieldWithValues;

                    if (fieldValues.Length > 0)
                    {
                        _clrValues = fieldValues.Split('|');
                        _clrColors = colorValues.Split('|');
                    }
                    else
                    {
                        // Placeholder pair. The empty color text is not numeric, so ColorByText
                        // finds no color and draws every item black even though it still looks up
                        // the field.
                        _clrValues = new string[1];
                        _clrValues[0] = "";
                        _clrColors = new string[1];
                        _clrColors[0] = "";
                    }
                    _hasColors = true;
                    // Gives the list the input focus.
                    lstNav.Select();
                }
                else
                {
                    _hasColors = false;
                    _clrField = "";
                    _clrValues = null;
                    _clrColors = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, leaving whatever color state was set before the
                // failure.
                gLogs.WriteToLog(ref ex, false, "");
            }
        }
        #endregion

        #region "Initialization and Closing"
        /// <summary>
        /// Rebuilds the view combo with the two sentinels followed by one caption per
        /// pipe-separated field, with underscores shown as spaces. Empty entries and repeated
        /// captions are skipped, and the fields keep their given order. For example
        /// "Due_Date||Status|Status" yields &lt;Show All&gt;, &lt;Show Deleted&gt;, Due Date,
        /// Status.
        /// </summary>
        internal void SetFilters(string filterFields)
        {
            try
            {
                var navFilter = cboNav;
                navFilter.Items.Clear();
                navFilter.Items.Add(SHOW_ALL);
                navFilter.Items.Add(SHOW_DELETED);

                if (filterFields.Length > 0)
                {
                    _filterFlds = filterFields.Split('|');

                    foreach (string fld in _filterFlds)
                    {
                        if (fld.Length > 0)
                        {
                            string caption = fld.Replace("_", " ");

                            if (!navFilter.Items.Contains(caption))
                            {
                                navFilter.Items.Add(caption);
                            }
                        }
                    }
                }
                else
                {
                    // One empty entry is stored instead of null, so after a successful call
                    // _filterFlds is not null.
                    _filterFlds = new string[1];
                    _filterFlds[0] = "";
                }

                // With a DropDownList combo, setting Text selects the matching item, so the view
                // returns to <Show All>. No DropDownClosed fires, so the list is not rebuilt here.
                navFilter.Text = SHOW_ALL;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        /// <summary>
        /// Adds &lt;Search Results&gt; once, selects it and writes the search text into the search
        /// box, so the combo shows that the list holds search hits rather than a view.
        /// cboNav_DropDown removes the entry again as soon as the user opens the combo.
        /// </summary>
        internal void ShowCustomFilter(string searchText)
        {
            try
            {
                var navFilter = cboNav;
                if (!navFilter.Items.Contains(SHOW_CUSTOM))
                {
                    navFilter.Items.Add(SHOW_CUSTOM);
                }
                navFilter.Text = SHOW_CUSTOM;
                txtSearch.Text = searchText;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Rebuilds the combo like SetFilters, but sorts the field names, keeps duplicates, leaves
        /// _filterFlds untouched and restores the requested view. selectedItem must match a caption
        /// as displayed, with spaces: "Due Date" is kept, while "Due_Date" or an unknown name falls
        /// back to &lt;Show All&gt;. The method also resets the control's colors and font and
        /// empties the search box.
        /// </summary>
        internal void LoadFilterFields(string filterFields, string selectedItem)
        {
            try
            {
                // The context menu has text-only items, so the image margin is turned off.
                mnuNav.ShowImageMargin = false;
                var cbo = cboNav;
                cbo.Items.Clear();
                cbo.Sorted = false;
                cbo.Visible = true;
                cbo.Items.Add(SHOW_ALL);
                cbo.Items.Add(SHOW_DELETED);

                if (filterFields.Length > 0)
                {
                    string[] flds = filterFields.Split('|');
                    // Array.Sort orders the raw names with culture-sensitive comparison, before
                    // the underscores are turned into spaces.
                    Array.Sort(flds);

                    foreach (string fld in flds)
                        cbo.Items.Add(fld.Replace("_", " "));
                }

                // The | operator evaluates both tests. Contains on an empty string causes no
                // error, so the outcome matches a short-circuit check.
                if (selectedItem.Length == 0 | !cboNav.Items.Contains(selectedItem))
                    selectedItem = SHOW_ALL;

                cbo.Text = selectedItem;

                BackColor = Color.White;
                Font = new Font("Arial", 9f, FontStyle.Regular);

                txtSearch.Text = "";
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Enables or disables the combo, the list and the clear picture together. In view-only
        /// mode the search box stays enabled but becomes read-only with a grey background.
        /// btnFilter is left as it is.
        /// </summary>
        internal void SetPageMode(bool allowEdit)
        {
            try
            {
                _allowEdit = allowEdit;
                cboNav.Enabled = _allowEdit;
                lstNav.Enabled = _allowEdit;
                btnClear.Enabled = _allowEdit;

                var txt = txtSearch;
                if (_allowEdit)
                {
                    txt.BackColor = Color.White;
                    txt.ReadOnly = false;
                }
                else
                {
                    txt.BackColor = Color.WhiteSmoke;
                    txt.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Shuts the control down. It first marks the control as closing so that later loads and
        /// selections are ignored, then stores the selected display text under LastItem for the
        /// next session. It also clears the search, which raises _TextSearchCleared, and drops the
        /// table and color data. Any error is swallowed so that closing completes.
        /// </summary>
        internal void CloseControl()
        {
            try
            {
                _isClosing = true;

                // Only a selected item is saved. With no selection, the previous LastItem value is
                // not overwritten.
                if (lstNav.SelectedIndex > -1)
                    gPrefs.UserPrefSave(_sectionKey, "LastItem", lstNav.SelectedItem.ToString(), false);

                ClearSearchCriteria();
                _filterFlds = null;
                _navTbl = null;
                _clrValues = null;
                _clrColors = null;
                _clrField = "";
                _hasColors = false;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region "Load methods"
        /// <summary>
        /// Entry point for filling the list. A non-null navTbl is copied into _navTbl, so later
        /// changes to the host's table do not reach the list, and passing null reuses the previous
        /// copy. The combo's view becomes the row filter: &lt;Show All&gt; keeps IsDeleted = 'No',
        /// &lt;Show Deleted&gt; keeps IsDeleted = 'Yes', and any other view text loads every row.
        /// The finally block resets the progress text and the cursor even when the control is
        /// closing.
        /// </summary>
        internal void LoadDataIntoList(ref DataTable navTbl, string selectedKeyID = "", string customSearchText = "", string userFilter = "")
        {
            try
            {
                if (!_isClosing)
                {
                    gWait.ShowProgressBar("Loading Navigator...");

                    lstNav.Cursor = Cursors.WaitCursor;

                    // This must be set before LoadNavigatorList runs, because it reads the flag to
                    // decide whether to show the search-results view.
                    _isTextSearch = customSearchText.Length > 0;

                    if (navTbl is object)
                        _navTbl = navTbl.Copy();

                    string filterText = cboNav.Text;
                    if (Operators.CompareString(filterText, SHOW_ALL, false) == 0)
                    {
                        filterText = "IsDeleted = 'No'";
                    }
                    else if (Operators.CompareString(filterText, SHOW_DELETED, false) == 0)
                    {
                        filterText = "IsDeleted = 'Yes'";
                    }
                    else
                    {
                        filterText = "";
                    }

                    LoadNavigatorList(filterText, customSearchText, selectedKeyID, userFilter);
                    // A combo change can only rebuild the list after this first load.
                    _isLoaded = true;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
            finally
            {
                gWait.ShowProgressBar("");
                lstNav.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the list from _navTbl.Select(filterText) and restores a selection. The item to
        /// select comes from selectedKeyID when one is given, otherwise from the currently selected
        /// text, otherwise from the LastItem preference, and it falls back to the first item. The
        /// user filter is shown and recorded in _lastFilterText but takes no part in the Select.
        /// The list is hidden while it fills, and _ItemSelected is raised afterwards with the
        /// chosen text.
        /// </summary>
        internal void LoadNavigatorList(string filterText = "", string customSearchText = "", string selectedKeyID = "", string userFilter = "")
        {
            string key = "";
            string itemText = "";
            try
            {
                // For a text search the combo switches to <Search Results>, which also keeps the
                // <Show All> check at the end from wiping the search text.
                if (_isTextSearch)
                {
                    ShowCustomFilter(customSearchText);
                }

                _userFilter = userFilter;
                ShowUserFilter(_userFilter);

                _listFilterText = filterText;

                var navList = lstNav;
                // Hiding the list while it refills avoids repainting as each item is added.
                navList.SuspendLayout();
                navList.Visible = false;
                // Owner drawing sends painting through lstNav_DrawItem, which colors the text with
                // ColorByText.
                navList.DrawMode = DrawMode.OwnerDrawFixed;
                navList.MultiColumn = false;
                navList.SelectionMode = SelectionMode.One;

                // The selected text is read before Items.Clear, which drops the selection.
                if (navList.SelectedIndex > -1)
                {
                    itemText = navList.Items[navList.SelectedIndex].ToString();
                }
                else
                {
                    itemText = gPrefs.UserPrefRead(_sectionKey, "LastItem", false);
                }
                navList.Items.Clear();
                // Sorted keeps the list alphabetical, so list positions do not follow row order
                // and duplicate texts sit next to each other; the duplicate handling in
                // KeyValueBySelection walks those adjacent entries.
                navList.Sorted = true;

                if (_navTbl is object && _navTbl.Rows.Count > 0)
                {
                    // An empty filter string returns every current row.
                    var dRows = _navTbl.Select(filterText);
                    if (dRows is object && dRows.Length > 0)
                    {
                        // GetUpperBound(0) equals Length - 1, so the loop covers every returned
                        // row.
                        int cnt = dRows.GetUpperBound(0);

                        for (int index = 0, loopTo = cnt; index <= loopTo; index++)
                        {
                            string tmpValue = dRows[index][_displayFld].ToString();
                            // Worked case: a selectedKeyID of 42 whose row shows Widget sets
                            // itemText to Widget and key to 42. Without a key, a remembered Widget
                            // takes the key of the last row showing that text, because the loop
                            // keeps overwriting key.
                            if (selectedKeyID.Length > 0)
                            {
                                if (Operators.CompareString(selectedKeyID, dRows[index][FLD_KEY].ToString(), false) == 0)
                                {
                                    itemText = tmpValue;
                                    key = selectedKeyID;
                                }
                            }
                            else if (Operators.CompareString(tmpValue, itemText, false) == 0)
                            {
                                key = dRows[index][FLD_KEY].ToString();
                            }
                            navList.Items.Add(tmpValue);
                        }
                    }
                }

                if (navList.Items.Count > 0)
                {
                    // The remembered text can be missing after filtering or a rename. It is then
                    // dropped and the first item is used instead.
                    if (itemText.Length > 0 && !navList.Items.Contains(itemText))
                    {
                        itemText = "";
                        key = "";
                    }

                    if (itemText.Length == 0)
                    {
                        itemText = navList.Items[0].ToString();
                        // SelectedIndex is -1 here after the clear, so KeyValueBySelection returns
                        // the first matching row's key without any duplicate adjustment.
                        key = KeyValueBySelection(navList.Items[0].ToString());
                    }

                    // With no key nothing is selected, but itemText is still reported below.
                    if (key.Length > 0)
                    {
                        SelectNavigatorItem(key);
                    }

                    // Only a load that produced items updates the combined filter. For example,
                    // IsDeleted = 'No' with the user filter Status = 'Open' becomes IsDeleted =
                    // 'No' AND Status = 'Open', and the Contains test stops the user filter from
                    // being appended twice.
                    _lastFilterText = filterText;
                    if (_userFilter.Length > 0 && !_lastFilterText.Contains(_userFilter))
                    {
                        if (_lastFilterText.Length > 0)
                            _lastFilterText = _lastFilterText + " AND " + _userFilter;
                        else
                            _lastFilterText = _userFilter;
                    }
                }
                else
                {
                    // An empty result clears the last key and reports empty text.
                    _lastKey = "";
                    itemText = "";
                }

                navList.ResumeLayout();
                navList.Visible = true;
                navList.BringToFront();
                navList.Refresh();

                ShowRecordCount();

                // Raised with an empty key, so listeners receive only the display text.
                _ItemSelectedEvent?.Invoke("", itemText);

                // Every <Show All> load clears the search box and raises _TextSearchCleared.
                if (Operators.CompareString(cboNav.Text, SHOW_ALL, false) == 0)
                    ClearSearchCriteria();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }
        #endregion

        #region "Navigator methods"
        /// <summary>
        /// Returns the combined filter of the last load that produced items, or an empty string
        /// before any such load.
        /// </summary>
        internal string CurrentFilterText()
        {
            return _lastFilterText;
        }

        /// <summary>
        /// Writes the item count with digit grouping and no decimals; for example, 1234 shows as
        /// "Count = 1,234" under a culture that groups with commas. It also tints the list pink
        /// while the deleted view is chosen. Errors are ignored.
        /// </summary>
        private void ShowRecordCount()
        {
            try
            {
                lblCount.Text = "Count = " + Strings.FormatNumber(lstNav.Items.Count, 0);

                var bkColor = Color.White;
                if (Operators.CompareString(cboNav.Text, SHOW_DELETED, false) == 0)
                {
                    bkColor = Color.LightPink;
                }

                lstNav.BackColor = bkColor;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resolves the selected display text to a record key through KeyValueBySelection. Returns
        /// an empty string when nothing is selected or no row matches.
        /// </summary>
        internal string CurrentRecordKey()
        {
            string key = "";

            try
            {
                var navList = lstNav;
                if (navList.SelectedIndex > -1)
                {
                    string selValue = navList.Items[navList.SelectedIndex].ToString();
                    key = KeyValueBySelection(selValue);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }

            return key;
        }

        /// <summary>
        /// Finds the key of the row behind a display value. Rows are searched within the current
        /// list filter first and then across the whole table. When several rows share the text, the
        /// number of identical entries directly above the selected list item decides which match is
        /// used, so the n-th duplicate in the list takes the n-th row returned by Select. Returns
        /// an empty string for empty input, when there is no table, or on an error.
        /// </summary>
        private string KeyValueBySelection(string selectedValue)
        {
            string key = "";

            try
            {
                if (selectedValue.Length > 0 && _navTbl is object)
                {
                    // Quotes are doubled inside the expression literal, so with a display column
                    // Name the value Chef's Knife becomes Name = 'Chef''s Knife'.
                    string filter = string.Concat(_displayFld, " = '", selectedValue.Replace("'", "''"), "'");
                    // Rows outside the list's view filter are skipped; a row added to the list
                    // after loading that the filter does not match falls back to the whole table.
                    var dRows = _listFilterText.Length > 0 ? _navTbl.Select(string.Concat("(", _listFilterText, ") AND ", filter)) : null;
                    // A null result means no list filter was set.
                    if (dRows is null || dRows.Length == 0)
                        dRows = _navTbl.Select(filter);
                    if (dRows is object)
                    {
                        key = dRows[0][FLD_KEY].ToString();

                        if (dRows.Length > 1)
                        {
                            var navList = lstNav;

                            // Duplicate example: for the list Widget, Widget, Widget with index 2
                            // selected, the walk visits 2, 1 and 0 while the text matches and ends
                            // with pos at 0. cnt is then 2, so the key of the third matching row
                            // is used. With nothing selected, origPos is -1 and the walk does not
                            // run.
                            int origPos = navList.SelectedIndex;
                            int pos = origPos;
                            for (int index = origPos, loopTo = 0; index >= loopTo; index += -1)
                            {
                                if (Operators.CompareString(navList.Items[index].ToString(), selectedValue, false) == 0)
                                {
                                    pos = index;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (pos < origPos)
                            {
                                int cnt = origPos - pos;
                                // The bound check keeps cnt inside the returned rows; otherwise
                                // the first row's key is kept.
                                if (dRows.GetUpperBound(0) >= cnt)
                                {
                                    key = dRows[cnt][FLD_KEY].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
                key = "";
            }

            return key;
        }

        /// <summary>
        /// True when the loaded list holds an item with exactly this text, and false before the
        /// first load.
        /// </summary>
        internal bool HasItem(string itemValue)
        {
            bool isFound = false;
            try
            {
                if (_isLoaded)
                {
                    isFound = lstNav.Items.Contains(itemValue);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
                isFound = false;
            }

            return isFound;
        }

        /// <summary>
        /// Selects the list entry for a record key. It looks the key up in _navTbl and selects the
        /// row's display text if the list shows it, raising _ItemSelected only when
        /// raiseSelectEvent is set. Returns false when the key, its text or the list entry is
        /// missing. _lastKey is set to the key even when nothing could be selected.
        /// </summary>
        internal bool SelectNavigatorItem(string keyToSelect, bool raiseSelectEvent = false)
        {
            bool itemFound = false;

            try
            {
                if (!_isClosing)
                {
                    if (_navTbl is object)
                    {
                        // The key is compared as a quoted string literal, exactly as it was
                        // passed.
                        string filter = string.Concat(FLD_KEY, " = '", keyToSelect, "'");
                        var dRows = _navTbl.Select(filter);
                        if (dRows is object)
                        {
                            if (dRows.Length > 0)
                            {
                                string dspValue = dRows[0][_displayFld].ToString();
                                if (dspValue.Length > 0)
                                {
                                    var navList = lstNav;
                                    if (navList.Items.Contains(dspValue))
                                    {
                                        // Setting SelectedItem selects the first entry with this
                                        // text, which may be an earlier duplicate; SearchNavigator
                                        // sets its index again after calling this method.
                                        navList.SelectedItem = dspValue;
                                        itemFound = true;

                                        if (raiseSelectEvent)
                                            _ItemSelectedEvent?.Invoke(keyToSelect, dspValue);
                                    }
                                }
                            }
                        }
                    }

                    _lastKey = keyToSelect;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
                itemFound = false;
            }

            return itemFound;
        }

        /// <summary>
        /// A click on an item raises _ItemSelected with both the key and the text. A click that
        /// resolves to no key raises nothing.
        /// </summary>
        private void lstNav_Click(object sender, EventArgs e)
        {
            string key = CurrentRecordKey();
            if (key.Length > 0)
            {
                _lastKey = key;
                _ItemSelectedEvent?.Invoke(key, lstNav.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Only editors can open a record for editing by double-click, and the key is stored in
        /// _lastKey before the host is told.
        /// </summary>
        private void lstNav_DoubleClick(object sender, EventArgs e)
        {
            if (_isEditor)
            {
                string key = CurrentRecordKey();
                if (key.Length > 0)
                {
                    _lastKey = key;
                    _ItemEditEvent?.Invoke(key);
                }
            }
        }

        /// <summary>
        /// Asks the host to show the selected record outside a worksheet.
        /// </summary>
        private void miViewRecord_Click(object sender, EventArgs e)
        {
            string key = CurrentRecordKey();
            if (key.Length > 0)
            {
                _lastKey = key;
                _ViewItemEvent?.Invoke(key, false);
            }
        }

        /// <summary>
        /// Works like View Record but asks for the worksheet view.
        /// </summary>
        private void miViewRecordGrid_Click(object sender, EventArgs e)
        {
            string key = CurrentRecordKey();
            if (key.Length > 0)
            {
                _lastKey = key;
                _ViewItemEvent?.Invoke(key, true);
            }
        }

        /// <summary>
        /// Removes the selection without raising any event.
        /// </summary>
        internal void ClearSelection()
        {
            try
            {
                lstNav.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Selects by display text. When duplicates exist the first one is chosen, and the event,
        /// if raised, carries no key.
        /// </summary>
        internal void SelectItem(string selectedItem, bool raiseItemSelectedEvent)
        {
            try
            {
                var navList = lstNav;
                if (navList.Items.Contains(selectedItem))
                {
                    navList.SelectedItem = selectedItem;

                    if (raiseItemSelectedEvent)
                        _ItemSelectedEvent?.Invoke("", selectedItem);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Empties only the visible list. _navTbl and the filters remain, so the count shows 0
        /// until the next load.
        /// </summary>
        internal void ClearList()
        {
            try
            {
                lstNav.Items.Clear();
                ShowRecordCount();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Switches the combo to &lt;Show All&gt; and rebuilds the list. Before the first load
        /// ShowSelectedView returns without doing any work.
        /// </summary>
        internal void ShowDefaultView()
        {
            try
            {
                cboNav.Text = SHOW_ALL;
                ShowSelectedView();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }
        #endregion

        #region "User Filter methods"
        /// <summary>
        /// An empty filter is shown as "No User Filter", the same text the label starts with.
        /// </summary>
        internal void ShowUserFilter(string filterText)
        {
            try
            {
                if (filterText.Length == 0) filterText = "No User Filter";
                lblFilter.Text = filterText;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pops up the user filter menu at the button's right edge, level with its top.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            mnuUserFilter.Show(btnFilter, btnFilter.Width, 0);
        }

        /// <summary>
        /// The host builds and applies the new filter; this handler only raises the request.
        /// </summary>
        private void miUserFilterUpdate_Click(object sender, EventArgs e)
        {
            _RequestUserFilterUpdateEvent?.Invoke();
        }

        private void miUserFilterClear_Click(object sender, EventArgs e)
        {
            _RequestUserFilterClearTempEvent?.Invoke();
        }
        #endregion

        #region "Filter methods"
        /// <summary>
        /// Releasing the right button opens the copy and view menu at the pointer, and its items
        /// act on the current selection.
        /// </summary>
        private void lstNav_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    mnuNav.Show(lstNav, e.X, e.Y);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Paints one row. A selected row gets the preference selection color, and any other row
        /// gets the list's own back color, which is pink in the deleted view. The text is then
        /// drawn in the color from ColorByText, followed by the focus rectangle. Two brushes are
        /// created on every call. Exceptions are ignored so that one bad row does not stop
        /// painting.
        /// </summary>
        private void lstNav_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Brush bkBrush = new SolidBrush(lstNav.BackColor);
                Brush selBrush = new SolidBrush(_selColor);
                e.DrawBackground();
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.FillRectangle(selBrush, e.Bounds);
                }
                else
                {
                    e.Graphics.FillRectangle(bkBrush, e.Bounds);
                }

                var navList = lstNav;
                // e.Index is the position of the row being painted.
                if (navList.Items[e.Index] is object)
                {
                    string text = navList.Items[e.Index].ToString();
                    var textColor = ColorByText(text);
                    // The text starts at the row's top-left corner and uses the event's font.
                    e.Graphics.DrawString(text, e.Font, textColor, new PointF(e.Bounds.X, e.Bounds.Y));
                    e.DrawFocusRectangle();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Picks the brush for a display value. With colors on, it finds the first row showing that
        /// text, splits that row's color field on semicolons, and takes the first trimmed part that
        /// is listed in _clrValues and whose paired color text is numeric; that number is passed to
        /// Color.FromArgb. Example: with _clrValues Late and Urgent, a field value of "Urgent;
        /// Late" chooses Urgent's color. Any other case, including errors, gives black.
        /// </summary>
        private Brush ColorByText(string txtValue)
        {
            Brush returnColor = Brushes.Black;
            bool colorFound = false;

            try
            {
                if (_hasColors & txtValue.Length > 0)
                {
                    string filter = _displayFld + " = '" + txtValue.Replace("'", "''") + "'";
                    // A fresh Select runs against _navTbl for every row that is painted.
                    var dRows = _navTbl.Select(filter);
                    if (dRows is object && dRows.Length > 0)
                    {
                        string matchValue = dRows[0][_clrField].ToString();
                        if (matchValue.Length > 0)
                        {
                            string[] catList = null;
                            if (matchValue.Contains(";"))
                            {
                                catList = matchValue.Split(';');
                            }
                            else
                            {
                                catList = new string[] { matchValue };
                            }

                            colorFound = false;
                            foreach (var cat in catList)
                            {
                                matchValue = cat.Trim();
                                // The LINQ Contains check comes first, so the index loop only runs
                                // when the value is listed.
                                if (_clrValues.Contains(matchValue))
                                {
                                    for (int index = 0, loopTo = _clrValues.GetUpperBound(0); index <= loopTo; index++)
                                    {
                                        if (Operators.CompareString(_clrValues[index], matchValue, false) == 0 && Information.IsNumeric(_clrColors[index]))
                                        {
                                            returnColor = new SolidBrush(Color.FromArgb(Conversions.ToInteger(_clrColors[index])));
                                            colorFound = true;
                                            break;
                                        }
                                    }
                                }
                                if (colorFound)
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                returnColor = Brushes.Black;
            }

            return returnColor;
        }

        /// <summary>
        /// Removes &lt;Search Results&gt; as the list opens, so the user can leave a search view
        /// but cannot pick it again.
        /// </summary>
        private void cboNav_DropDown(object sender, EventArgs e)
        {
            try
            {
                var cbo = cboNav;
                if (cbo.Items.Contains(SHOW_CUSTOM))
                {
                    cbo.Items.Remove(SHOW_CUSTOM);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// While the combo is closed, the wheel event is marked handled so that it cannot scroll to
        /// another view; views change only through DropDownClosed.
        /// </summary>
        private void cboNav_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // WinForms passes HandledMouseEventArgs for wheel events, which is what makes the
                // cast and the Handled flag available.
                if (!cboNav.DroppedDown)
                {
                    ((HandledMouseEventArgs)e).Handled = true;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Each time the drop-down closes the chosen view is applied again, even if the user picked
        /// the same entry or cancelled.
        /// </summary>
        private void cboNav_DropDownClosed(object sender, EventArgs e)
        {
            ShowSelectedView();
        }

        /// <summary>
        /// Applies the combo's view. &lt;Show All&gt; and &lt;Show Deleted&gt; rebuild the list
        /// with the IsDeleted filter, and after a text search &lt;Show All&gt; first asks the host
        /// to reload all data. A field caption opens a value dialog through CreateFieldFilter and
        /// narrows the last filter. Leaving &lt;Search Results&gt; selected changes nothing in the
        /// list. Apart from a cancelled or empty field filter and the not-yet-loaded case,
        /// _NavFilterUpdated then reports the filter text, which for &lt;Search Results&gt; is the
        /// sentinel text itself.
        /// </summary>
        private void ShowSelectedView()
        {
            try
            {
                string filterText;
                if (!_isLoaded)
                    return;
                filterText = cboNav.Text;
                if (Operators.CompareString(filterText, SHOW_ALL, false) == 0)
                {
                    filterText = "IsDeleted = 'No'";
                    if (_isTextSearch)
                    {
                        _RequestReloadDataEventHandler ev = _RequestReloadDataEvent;
                        // The arguments, by parameter name, are: reload the data, request the
                        // navigator list, return 0 records, add no extra filter, and show a
                        // message.
                        ev?.Invoke(true, true, 0, "", true);
                        _isTextSearch = false;
                    }
                    LoadNavigatorList(filterText, "", "", _userFilter);
                }
                else if (Operators.CompareString(filterText, SHOW_DELETED, false) == 0)
                {
                    filterText = "IsDeleted = 'Yes'";
                    LoadNavigatorList(filterText, "", "", _userFilter);
                }
                else if (Operators.CompareString(filterText, SHOW_CUSTOM, false) != 0)
                {
                    // An empty result means the field is unknown, no rows matched, or the dialog
                    // was cancelled; the method then returns without raising anything.
                    filterText = CreateFieldFilter(filterText);
                    if (filterText.Length > 0)
                    {
                        // Field filters stack. With _lastFilterText set to IsDeleted = 'No' and a
                        // pick of Status = 'Open', the filter becomes IsDeleted = 'No' AND (
                        // Status = 'Open' ), and a later field pick is added to that once the load
                        // has produced items.
                        if (_lastFilterText.Length > 0 && !_lastFilterText.Contains(filterText))
                        {
                            filterText = _lastFilterText + " AND ( " + filterText + " )";
                        }

                        // The field view never includes deleted rows; the clause is appended only
                        // when it is absent.
                        if (!filterText.Contains("IsDeleted = 'No'"))
                        {
                            filterText = filterText + " AND IsDeleted = 'No'";
                        }

                        LoadNavigatorList(filterText, "", "", _userFilter);
                        // The applied expression is written into the search box.
                        txtSearch.Text = filterText;
                    }
                    else
                    {
                        return;
                    }
                }

                _NavFilterUpdatedEvent?.Invoke(filterText);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Builds a DataTable filter expression for one column chosen in the combo, asking the user
        /// for a value. The caption is turned back into a column name, and the values offered come
        /// only from rows that match _lastFilterText. Numeric columns get a min/max range, dates
        /// get a date range, delimited memo columns get a LIKE test on one part, and other columns
        /// get an equality test on one distinct value. Returns an empty string when the column is
        /// missing, no rows match, or a dialog is cancelled.
        /// </summary>
        private string CreateFieldFilter(string fieldName)
        {
            string fltrText = "";
            // Due Date becomes Due_Date, and that column must exist in _navTbl.
            string fld = fieldName.Replace(" ", "_");
            string type = "";
            string valMax = "";
            string valMin = "";

            try
            {
                if (fld.Length > 0 && _navTbl is object && _navTbl.Columns.Contains(fld))
                {
                    type = _navTbl.Columns[fld].DataType.ToString();
                    // The .NET type name is mapped to the application's field type names that the
                    // cases below compare against.
                    type = mData.TranslateSystemTypeToCustom(type, false);

                    var dv = _navTbl.DefaultView;
                    // Setting RowFilter on _navTbl's DefaultView leaves that filter on the view
                    // after this method returns; list loading uses Select, which ignores the view.
                    dv.RowFilter = _lastFilterText;
                    var tbl = dv.ToTable();

                    if (tbl is object)
                    {
                        if (tbl.Rows.Count > 0)
                        {
                            switch (type ?? "")
                            {
                                case var @case when @case == mData.FLDTYPE_BIGINT:
                                case var case1 when case1 == mData.FLDTYPE_INT:
                                case var case2 when case2 == mData.FLDTYPE_DECIMAL:
                                case var case3 when case3 == mData.FLDTYPE_NUMERIC:
                                    {
                                        // The dialog's defaults are the current minimum and
                                        // maximum, for example 3 and 250 for an amount column.
                                        valMin = Conversions.ToString(tbl.Compute("MIN(" + fld + ")", ""));
                                        valMax = Conversions.ToString(tbl.Compute("MAX(" + fld + ")", ""));
                                        // A false result means the user cancelled, and break
                                        // leaves the filter empty.
                                        if (!gDialogs.PromptForValueRange(ref valMin, ref valMax, true))
                                            break;
                                        // Invariant formatting keeps '.' as the decimal separator,
                                        // giving for example Amount >= 3 AND Amount <= 250.5.
                                        fltrText = fld + " >= " + Conversions.ToDouble(valMin).ToString(CultureInfo.InvariantCulture) + " AND " + fld + " <= " + Conversions.ToDouble(valMax).ToString(CultureInfo.InvariantCulture);
                                        break;
                                    }

                                case var case4 when case4 == mData.FLDTYPE_DATE:
                                    {
                                        valMin = Conversions.ToString(tbl.Compute("MIN(" + fld + ")", ""));
                                        valMax = Conversions.ToString(tbl.Compute("MAX(" + fld + ")", ""));
                                        if (!gDialogs.PromptForValueRange(ref valMin, ref valMax, false))
                                            break;
                                        // '#' delimits date literals in DataTable expressions, and
                                        // the dates are written with the invariant culture.
                                        fltrText = fld + " >= #" + Conversions.ToDate(valMin).ToString(CultureInfo.InvariantCulture) + "# AND " + fld + " <= #" + Conversions.ToDate(valMax).ToString(CultureInfo.InvariantCulture) + "#";
                                        break;
                                    }

                                default:
                                    {
                                        // See if we are dealing with a delimited field rather than the original datatype.
                                        if (tbl.Columns[fld].DefaultValue is object && tbl.Columns[fld].DefaultValue != DBNull.Value && Operators.CompareString(tbl.Columns[fld].DefaultValue.ToString(), mData.FLDTYPE_MEMO, false) == 0)
                                        {
                                            // A column whose DefaultValue equals the memo type
                                            // marker is treated as semicolon-delimited text.
                                            type = mData.FLDTYPE_MEMO;
                                        }

                                        // ToTable(true, ...) returns one row per distinct value of
                                        // the column.
                                        var newTbl = tbl.DefaultView.ToTable(true, new[] { fld });
                                        if (newTbl is object && newTbl.Rows.Count > 0)
                                        {
                                            if (Operators.CompareString(type, mData.FLDTYPE_MEMO, false) == 0)
                                            {
                                                // Get the delimited valued into a simple collection
                                                var valCol = new ArrayList();
                                                // Example: the values "A; B", "B" and "C" yield the
                                                // choices A, B and C, each once.
                                                foreach (DataRow def in newTbl.Rows)
                                                {
                                                    string defValue = def[fld].ToString();
                                                    if (defValue.Length > 0)
                                                    {
                                                        if (defValue.Contains(";"))
                                                        {
                                                            string[] ary = defValue.Split(';');

                                                            for (int index = 0, loopTo = ary.Length - 1; index <= loopTo; index++)
                                                            {
                                                                string catValue = ary[index];
                                                                catValue = catValue.Trim();

                                                                if (!valCol.Contains(catValue))
                                                                    valCol.Add(catValue);
                                                            }
                                                        }
                                                        else if (!valCol.Contains(defValue))
                                                        {
                                                            valCol.Add(defValue);
                                                        }
                                                    }
                                                }

                                                // Make a filter statement using the 'like' keyword
                                                string val = gDialogs.ShowListBox(valCol, "", "Filter Navigator By...", false, false, false, false);
                                                if (val.Length > 0)
                                                {
                                                    val = val.Replace("'", "''");
                                                    // The LIKE test matches rows whose field contains
                                                    // the chosen part anywhere in its text.
                                                    fltrText = fld + " LIKE '%" + val + "%'";
                                                }
                                                break;
                                            }

                                            {
                                                // This block runs for non-memo columns, since the
                                                // memo branch breaks before reaching it, and it
                                                // offers the distinct-value table directly.
                                                string val = gDialogs.ShowListBox(ref newTbl, "", "Filter Navigator By...", 0, true, -1, false, false, false);

                                                // Make a filter stamtement using the 'equals' keyword
                                                if (val.Length > 0)
                                                {
                                                    val = val.Replace("'", "''");
                                                    // Builds an equality test such as Status = 'Open',
                                                    // with quotes doubled first.
                                                    fltrText = fld + " = '" + val + "'";
                                                }
                                                break;
                                            }
                                        }

                                        break;
                                    }
                            }
                        }

                        tbl = null;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }

            return fltrText;
        }

        /// <summary>
        /// Applies one saved record to _navTbl and to the list. A new record that is already in
        /// _navTbl only updates _lastKey, and any other new record is copied into _navTbl, then
        /// added to the list and selected. For an existing record, the row is found by key and its
        /// IsDeleted, display and color values are updated; the list entry with the old text is
        /// then replaced or, when isDeleted is set, removed with a neighbour selected. Returns
        /// false on error or when the list ends up empty.
        /// </summary>
        internal bool UpdateNavigatorWithChange(ref DataRow dRow, bool isNewRecord, bool isDeleted)
        {
            bool success = false;

            string displayValue = dRow[_displayFld].ToString();
            string hasClrValue = "";
            string origItemValue = "";
            string key = dRow[_keyFld].ToString();
            int index = 0;

            try
            {
                // The color value is copied only when the saved row carries the color column.
                if (_hasColors && dRow.Table.Columns.Contains(_clrField))
                {
                    hasClrValue = dRow[_clrField].ToString();
                }

                // A new record whose key is already in _navTbl counts as listed, so it is not
                // added a second time.
                if (isNewRecord && _navTbl != null && _navTbl.Select(_keyFld + " = '" + key.Replace("'", "''") + "'").Length > 0)
                {
                    // Already listed (the save itself listed it).
                    _lastKey = key;
                    success = true;
                }
                else if (isNewRecord)
                {
                    var newRow = _navTbl.NewRow();

                    // IMPORTANT!    Setting columns each call, will invalidate the row, 
                    //               so insert the data and set the columns AFTER the data is set.

                    for (int ndx = 0, loopTo = _navTbl.Columns.Count - 1; ndx <= loopTo; ndx++)
                    {
                        string colName = _navTbl.Columns[ndx].ColumnName;
                        // Only columns present in both tables are copied, and the others keep
                        // their defaults.
                        if (dRow.Table.Columns.Contains(colName))
                        {
                            newRow[colName] = RuntimeHelpers.GetObjectValue(dRow[colName]);
                        }
                    }

                    _navTbl.Rows.Add(newRow);

                    displayValue = dRow[_displayFld].ToString();
                    _lastKey = key;
                    // The list is sorted, so the new entry takes its alphabetical place before it
                    // is selected.
                    lstNav.Items.Add(displayValue);
                    lstNav.SelectedItem = displayValue;
                    success = true;
                }
                else
                {
                    foreach (DataRow dr in _navTbl.Rows)
                    {
                        // Rows in the Deleted state are skipped, because reading their values
                        // throws.
                        if (dr.RowState != DataRowState.Deleted && Operators.CompareString(dr[_keyFld].ToString(), key, false) == 0)
                        {
                            origItemValue = dr[_displayFld].ToString();
                            // deleted holds the new IsDeleted value. With isDeleted set, an
                            // already deleted row whose saved copy says No is restored to "No",
                            // any other already deleted row is removed from _navTbl (the empty
                            // value skips the edit), and a live row becomes "Yes". Without
                            // isDeleted the row is marked "No".
                            string deleted = "No";

                            if (isDeleted)
                            {
                                if (Operators.CompareString(dr[mData.FLD_DELETE].ToString(), "Yes", false) == 0)
                                {
                                    if (Operators.CompareString(dRow[mData.FLD_DELETE].ToString(), "No", false) == 0)
                                    {
                                        deleted = "No";
                                    }
                                    else
                                    {
                                        // Delete marks a committed row as deleted, and the row
                                        // leaves the table at the next AcceptChanges.
                                        dr.Delete();
                                        deleted = "";
                                    }
                                }
                                else
                                {
                                    deleted = "Yes";
                                }
                            }

                            if (deleted.Length > 0)
                            {
                                dr.BeginEdit();
                                dr[mData.FLD_DELETE] = deleted;
                                dr[_displayFld] = displayValue;
                                if (_hasColors)
                                {
                                    dr[_clrField] = hasClrValue;
                                }
                                dr.EndEdit();
                                // AcceptChanges commits this edit and also removes any rows that
                                // were marked deleted earlier.
                                _navTbl.AcceptChanges();
                            }

                            break;
                        }
                    }

                    var navList = lstNav;
                    // The entry is matched by its old display text because the list holds no keys.
                    // If the row was not found, origItemValue is an empty string.
                    if (navList.Items.Contains(origItemValue))
                    {
                        int cnt = navList.Items.Count - 1;
                        for (int ndx = 0, loopTo1 = cnt; ndx <= loopTo1; ndx++)
                        {
                            if (Operators.CompareString(navList.Items[ndx].ToString(), origItemValue, false) == 0)
                            {
                                index = ndx;

                                // A restore also passes through this branch when isDeleted is set,
                                // so the entry leaves the current list.
                                if (isDeleted)
                                {
                                    navList.Items.RemoveAt(ndx);

                                    if (navList.Items.Count > 0)
                                    {
                                        // Neighbour selection: removing B from A, B, C leaves A,
                                        // C, and index 0 selects A. With one item left the index
                                        // is 0. Removing the first entry gives -1, and the list
                                        // text is cleared instead.
                                        index = navList.Items.Count == 1 ? 0 : index - 1;
                                        while (index > navList.Items.Count - 1)
                                        {
                                            index = index - 1;
                                            if (index < 0)
                                            {
                                                break;
                                            }
                                        }

                                        if (index > -1)
                                        {
                                            navList.SelectedIndex = index;
                                            navList.Text = navList.Items[index].ToString();
                                        }
                                        else
                                        {
                                            navList.Text = "";
                                        }
                                    }
                                    else
                                    {
                                        navList.Text = "";
                                    }
                                }
                                else
                                {
                                    // A rename replaces the entry at the same index.
                                    navList.Items[ndx] = displayValue;
                                }
                                success = true;
                                break;
                            }
                        }
                    }

                    if (navList.Items.Count == 0)
                        success = false;
                }
                ShowRecordCount();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
                success = false;
            }

            return success;
        }
        #endregion

        #region "Clipboard methods"
        /// <summary>
        /// Copies every list entry, each followed by CR LF, so A and B give "A\r\nB\r\n". It closes
        /// the menu first and beeps when done.
        /// </summary>
        private void miCopyList_Click(object sender, EventArgs e)
        {
            int i = 0;
            string items = "";

            try
            {
                mnuNav.Close();
                var navList = lstNav;
                int endIndex = navList.Items.Count - 1;
                for (i = 0; i <= endIndex; i++)
                    items += navList.Items[i].ToString() + "\r\n";
                Clipboard.SetText(items);
                Interaction.Beep();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }
        #endregion

        #region "Navigator List"
        /// <summary>
        /// Returns the display texts in list order, which is alphabetical; keys are not included.
        /// </summary>
        internal ArrayList NavigatorList()
        {
            var items = new ArrayList();
            int i = 0;

            try
            {
                var navList = lstNav;
                int endIndex = navList.Items.Count - 1;
                for (i = 0; i <= endIndex; i++)
                    items.Add(navList.Items[i].ToString());
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }

            return items;
        }
        #endregion

        public ctrlNav()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Copies the selected display text; nothing happens when no item is selected.
        /// </summary>
        private void miCopyName_Click(object sender, EventArgs e)
        {
            try
            {
                mnuNav.Close();
                var navList = lstNav;
                if (navList.SelectedIndex > -1)
                {
                    Clipboard.SetText(navList.Items[navList.SelectedIndex].ToString());
                    Interaction.Beep();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Copies the key from CurrentRecordKey, which is an empty string when nothing is selected.
        /// </summary>
        private void miCopyKey_Click(object sender, EventArgs e)
        {
            try
            {
                mnuNav.Close();
                Clipboard.SetText(CurrentRecordKey());
                Interaction.Beep();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Keys typed in the list edit the search box. Enter searches with its text, Backspace
        /// drops the last character, and navigation and modifier keys leave it unchanged.
        /// </summary>
        private void lstNav_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Return)
                {
                    // Suppressing the key press keeps Enter from reaching lstNav_KeyPress.
                    e.SuppressKeyPress = true;
                    if (txtSearch.Text.Length > 0)
                        SearchNavigator(txtSearch.Text);
                    return;
                }

                switch (e.KeyCode)
                {
                    case Keys.Back:
                        {
                            // "abc" becomes "ab", and a single character or empty text becomes an
                            // empty string.
                            if (txtSearch.Text.Length > 1)
                            {
                                txtSearch.Text = txtSearch.Text.Substring(0, txtSearch.Text.Length - 1);
                            }
                            else
                            {
                                txtSearch.Text = "";
                            }
                            break;
                        }

                    case Keys.Tab:
                        {
                            break;
                        }

                    case Keys.Home:
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                    case Keys.Delete:
                    case Keys.LShiftKey:
                    case Keys.RShiftKey:
                    case Keys.Shift:
                    case Keys.Control:
                    case Keys.Alt:
                        {
                            break;
                        }

                    default:
                        {
                            // Other keys add their typed character in lstNav_KeyPress, so
                            // typing in the list builds the search text.
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Appends each printable character. Control characters such as Backspace and Enter are
        /// skipped here because lstNav_KeyDown handles them.
        /// </summary>
        private void lstNav_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
                txtSearch.Text = txtSearch.Text + e.KeyChar.ToString();
        }

        /// <summary>
        /// Clears the search text, which raises _TextSearchCleared, then sets &lt;Show All&gt; and
        /// applies it; after a text search this asks the host to reload.
        /// </summary>
        private void btnClear_Click_1(object sender, EventArgs e)
        {
            ClearSearchCriteria(true);
            cboNav.Text = SHOW_ALL;
            ShowSelectedView();
        }

        /// <summary>
        /// Raises _TextSearchCleared on every call, even when the box was already empty.
        /// </summary>
        private void ClearSearchCriteria(bool showAll = false)
        {
            try
            {
                txtSearch.Text = "";
                _TextSearchClearedEvent?.Invoke();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Enter in the search box starts SearchNavigator and is suppressed so it is not typed into
        /// the box.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                if (txtSearch.Text.Length > 0)
                    SearchNavigator(txtSearch.Text);
            }
        }

        /// <summary>
        /// Finds the next item containing searchText, ignoring case. The search starts after the
        /// current selection, wraps to the top, and stops just before the selected item. Example:
        /// with items Apple, Banana, Grape, Pineapple, Pineapple selected and the text "app",
        /// nothing follows it, so the search wraps and finds Apple. With no selection the whole
        /// list is searched once; the selected item on its own is never checked again.
        /// </summary>
        private void SearchNavigator(string searchText)
        {
            int index = -1;
            try
            {
                var navList = lstNav;
                // ToLower on both sides gives a case-insensitive substring test under the current
                // culture.
                searchText = searchText.ToLower();
                if (navList.SelectedIndex > -1)
                {
                    index = navList.SelectedIndex;
                }

                int match = -1;
                int start = index + 1;
                int endIndex = navList.Items.Count - 1;

                for (int i = start; i <= endIndex; i++)
                {
                    if (navList.Items[i].ToString().ToLower().Contains(searchText))
                    {
                        match = i;
                        break;
                    }
                }

                // The second pass covers the items above the current selection.
                if (match == -1 & index < navList.Items.Count)
                {
                    int endSrch = index - 1;
                    for (int i = 0, loopTo1 = endSrch; i <= loopTo1; i++)
                    {
                        if (navList.Items[i].ToString().ToLower().Contains(searchText))
                        {
                            match = i;
                            break;
                        }
                    }
                }

                if (match > -1)
                {
                    // The index is set first so that KeyValueBySelection counts the duplicates
                    // above the matched entry.
                    navList.SelectedIndex = match;
                    string key = KeyValueBySelection(navList.Items[match].ToString());
                    SelectNavigatorItem(key);
                    // SelectNavigatorItem selects by text and can move to an earlier duplicate, so
                    // the matched index is set again.
                    navList.SelectedIndex = match;

                    // Raised with the key and an empty display text.
                    _ItemSelectedEvent?.Invoke(key, "");
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }
    }
}
