/*
 * Builds and wires the child controls of a link-list user control: a toolstrip with Add, Delete,
 * Jump and Refresh buttons plus a count label, above a list box that fills the rest.
 * InitializeComponent creates the controls and assigns them through properties. The setters of
 * those properties attach the click handlers that turn button presses into
 * _RequestLinkListButtonClick requests. The two flags at the end hold the edit state that
 * EnableButtons reads to decide which buttons are usable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    [DesignerGenerated()]
    internal partial class ctrlLinks : UserControl
    {
        /// <summary>
        /// Stays null unless something adds components to it; Dispose checks for that.
        /// </summary>
        private IContainer components;

        // UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even if disposing the component list throws.
            try
            {
                // Components are released only on an explicit Dispose, not when called from a
                // finalizer (disposing false).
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
            lst = new ListBox();
            ToolStrip1 = new ToolStrip();
            btnAdd = new ToolStripButton();
            sepDelete = new ToolStripSeparator();
            btnDelete = new ToolStripButton();
            sepWksheet = new ToolStripSeparator();
            btnJump = new ToolStripButton();
            sepRefresh = new ToolStripSeparator();
            btnRefresh = new ToolStripButton();
            sepCount = new ToolStripSeparator();
            lblCount = new ToolStripLabel();
            ToolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // lst
            // 
            lst.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            lst.BackColor = Color.White;
            lst.ForeColor = Color.Black;
            lst.FormattingEnabled = true;

              lst.ItemHeight = 15;
            lst.Location = new Point(2, 39);
            lst.Name = "lst";
            lst.Size = new Size(419, 379);
            lst.TabIndex = 0;
            // 
            // ToolStrip1
            // 
            ToolStrip1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ToolStrip1.Items.AddRange(new ToolStripItem[] { btnAdd, sepDelete, btnDelete, sepWksheet, btnJump, sepRefresh, btnRefresh, sepCount, lblCount });
            ToolStrip1.Location = new Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.Size = new Size(425, 25);
            ToolStrip1.TabIndex = 2;
            ToolStrip1.Text = "ToolStrip1";
            // 
            // btnAdd
            // 
            btnAdd.ImageScaling = ToolStripItemImageScaling.None;
            btnAdd.ImageTransparentColor = Color.Magenta;
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(31, 22);
            btnAdd.Text = "Add";
            btnAdd.ToolTipText = "Add Link to Another Record";
            // 
            // sepDelete
            // 
            sepDelete.Name = "sepDelete";
            sepDelete.Size = new Size(6, 25);
            // 
            // btnDelete
            // 
            btnDelete.ImageScaling = ToolStripItemImageScaling.None;
            btnDelete.ImageTransparentColor = Color.Magenta;
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(41, 22);
            btnDelete.Text = "Delete";
            btnDelete.ToolTipText = "Delete Selected Link";
            // 
            // sepWksheet
            // 
            sepWksheet.Name = "sepWksheet";
            sepWksheet.Size = new Size(6, 25);
            // 
            // btnJump
            // 
            btnJump.ImageScaling = ToolStripItemImageScaling.None;
            btnJump.ImageTransparentColor = Color.Magenta;
            btnJump.Name = "btnJump";
            btnJump.Size = new Size(36, 22);
            btnJump.Text = "Jump";
            btnJump.ToolTipText = "Jump to Selected Record";
            // 
            // sepRefresh
            // 
            sepRefresh.Name = "sepRefresh";
            sepRefresh.Size = new Size(6, 25);
            // 
            // btnRefresh
            // 
            btnRefresh.ImageScaling = ToolStripItemImageScaling.None;
            btnRefresh.ImageTransparentColor = Color.Magenta;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(50, 22);
            btnRefresh.Text = "Refresh";
            btnRefresh.ToolTipText = "Refresh List";
            // 
            // sepCount
            // 
            sepCount.Name = "sepCount";
            sepCount.Size = new Size(6, 25);

              lblCount.Name = "lblCount";
            lblCount.Size = new Size(13, 22);
            lblCount.Text = "0";
            // 
            // ctrlLinks
            // 
            AutoScaleMode = AutoScaleMode.None;           

            BackColor = System.Drawing.SystemColors.Control;

            Controls.Add(ToolStrip1);
            Controls.Add(lst);
            Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "ctrlLinks";
            Size = new Size(425, 426);
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Designer placement at (2, 39) is replaced by ctrlLinks_Resize, which puts the list 2
        /// pixels below the toolstrip. For example, a 25-high strip at top 0 and a control height
        /// of 426 give Top 27 and Height 426 - 31 = 395.
        /// </summary>
        [AccessedThroughProperty("lst")]
        private ListBox _lst;

        internal virtual ListBox lst
        {
            get
            {
                return _lst;
            }
            // Synchronized locks on the control instance, so two concurrent assignments cannot
            // interleave the detach and attach steps.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A fresh delegate still removes the earlier subscription because delegates
                // compare equal by target and method. Double-clicking an item therefore raises the
                // same "jump" request as the Jump button, and only when an item is selected.
                var handler = new EventHandler(btnJump_Click);
                if (_lst != null)
                {
                    _lst.DoubleClick -= handler;
                }

                // The old list is detached before replacement so it keeps no handler pointing at
                // this control, and the new one is wired only if non-null.
                _lst = value;
                if (_lst != null)
                {
                    _lst.DoubleClick += handler;
                }
            }
        }

        /// <summary>
        /// Only positioned and read for layout, so no handler is wired here.
        /// </summary>
        [AccessedThroughProperty("ToolStrip1")]
        private ToolStrip _ToolStrip1;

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

        [AccessedThroughProperty("btnDelete")]
        private ToolStripButton _btnDelete;

        internal virtual ToolStripButton btnDelete
        {
            get
            {
                return _btnDelete;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same detach-then-attach pattern as lst: only the current button raises the
                // "delete" request, and only one subscription exists however often the property is
                // set.
                var handler = new EventHandler(btnDelete_Click);
                if (_btnDelete != null)
                {
                    _btnDelete.Click -= handler;
                }

                _btnDelete = value;
                if (_btnDelete != null)
                {
                    _btnDelete.Click += handler;
                }
            }
        }

        [AccessedThroughProperty("sepDelete")]
        private ToolStripSeparator _sepDelete;

        internal virtual ToolStripSeparator sepDelete
        {
            get
            {
                return _sepDelete;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepDelete = value;
            }
        }

        [AccessedThroughProperty("sepCount")]
        private ToolStripSeparator _sepCount;

        internal virtual ToolStripSeparator sepCount
        {
            get
            {
                return _sepCount;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepCount = value;
            }
        }

        /// <summary>
        /// EnableButtons writes the item count here, formatted with no decimals, for example 1234
        /// becomes "1,234" under a culture that groups thousands.
        /// </summary>
        [AccessedThroughProperty("lblCount")]
        private ToolStripLabel _lblCount;

        internal virtual ToolStripLabel lblCount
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

        [AccessedThroughProperty("btnAdd")]
        private ToolStripButton _btnAdd;

        internal virtual ToolStripButton btnAdd
        {
            get
            {
                return _btnAdd;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Add raises its request with an empty selected value, as Refresh does, since
                // neither depends on the selection.
                var handler = new EventHandler(btnAdd_Click);
                if (_btnAdd != null)
                {
                    _btnAdd.Click -= handler;
                }

                _btnAdd = value;
                if (_btnAdd != null)
                {
                    _btnAdd.Click += handler;
                }
            }
        }

        [AccessedThroughProperty("sepWksheet")]
        private ToolStripSeparator _sepWksheet;

        internal virtual ToolStripSeparator sepWksheet
        {
            get
            {
                return _sepWksheet;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepWksheet = value;
            }
        }

        [AccessedThroughProperty("btnJump")]
        private ToolStripButton _btnJump;

        internal virtual ToolStripButton btnJump
        {
            get
            {
                return _btnJump;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Shares btnJump_Click with the list's DoubleClick.
                var handler = new EventHandler(btnJump_Click);
                if (_btnJump != null)
                {
                    _btnJump.Click -= handler;
                }

                _btnJump = value;
                if (_btnJump != null)
                {
                    _btnJump.Click += handler;
                }
            }
        }

        [AccessedThroughProperty("sepRefresh")]
        private ToolStripSeparator _sepRefresh;

        internal virtual ToolStripSeparator sepRefresh
        {
            get
            {
                return _sepRefresh;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepRefresh = value;
            }
        }

        [AccessedThroughProperty("btnRefresh")]
        private ToolStripButton _btnRefresh;

        internal virtual ToolStripButton btnRefresh
        {
            get
            {
                return _btnRefresh;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var handler = new EventHandler(btnRefresh_Click);
                if (_btnRefresh != null)
                {
                    _btnRefresh.Click -= handler;
                }

                _btnRefresh = value;
                if (_btnRefresh != null)
                {
                    _btnRefresh.Click += handler;
                }
            }
        }

        /// <summary>
        /// Set from isPageModeNone in SetPageMode; starts false in the constructor. Refresh needs
        /// only this flag, and Jump needs it plus at least one item.
        /// </summary>
        private bool _allowEdit;
        /// <summary>
        /// Starts true. Add and Delete need both flags, so with _allowEdit true, _isEditor false
        /// and 3 items, Add and Delete are disabled while Jump and Refresh are enabled. Until
        /// SetPageMode or a fill calls EnableButtons, the buttons keep their designer defaults.
        /// </summary>
        private bool _isEditor;
    }
}
