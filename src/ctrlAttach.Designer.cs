using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
    [DesignerGenerated()]
    internal partial class ctrlAttach : UserControl
    {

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

        // Required by the Windows Form Designer
        private IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlAttach));
            this.lst = new System.Windows.Forms.ListBox();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripDropDownButton();
            this.miAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.sepScan = new System.Windows.Forms.ToolStripSeparator();
            this.miScanImg = new System.Windows.Forms.ToolStripMenuItem();
            this.miScanImage = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectScanner = new System.Windows.Forms.ToolStripMenuItem();
            this.sepAttachOutlook = new System.Windows.Forms.ToolStripSeparator();
            this.miAttachOutlookMsgs = new System.Windows.Forms.ToolStripMenuItem();
            this.sepClipbrd = new System.Windows.Forms.ToolStripSeparator();
            this.miAttachText = new System.Windows.Forms.ToolStripMenuItem();
            this.miAttachFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.miAttachImage = new System.Windows.Forms.ToolStripMenuItem();
            this.sep0 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnReAttach = new System.Windows.Forms.ToolStripButton();
            this.sep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.sepCount = new System.Windows.Forms.ToolStripSeparator();
            this.lblCount = new System.Windows.Forms.ToolStripLabel();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.mnuOpts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miRename = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip1.SuspendLayout();
            this.mnuOpts.SuspendLayout();
            this.SuspendLayout();
            // 
            // lst
            // 
            this.lst.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lst.BackColor = System.Drawing.Color.White;
            this.lst.ForeColor = System.Drawing.Color.Black;
            this.lst.FormattingEnabled = true;
            this.lst.ItemHeight = 15;
            this.lst.Location = new System.Drawing.Point(3, 28);
            this.lst.Name = "lst";
            this.lst.Size = new System.Drawing.Size(283, 79);
            this.lst.TabIndex = 0;
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.AutoSize = false;
            this.ToolStrip1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnAdd, this.sep0, this.btnOpen, this.btnReAttach, this.sep1, this.btnDelete, this.sepCount, this.lblCount });
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(289, 25);
            this.ToolStrip1.TabIndex = 2;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // btnAdd
            // 
            this.btnAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miAddFile, this.sepScan, this.miScanImg, this.sepAttachOutlook, this.miAttachOutlookMsgs, this.sepClipbrd, this.miAttachText, this.miAttachFiles, this.miAttachImage });
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(40, 22);
            this.btnAdd.Text = "Add";
            this.btnAdd.ToolTipText = "Add New File";
            // 
            // miAddFile
            // 
            this.miAddFile.Name = "miAddFile";
            this.miAddFile.Size = new System.Drawing.Size(212, 22);
            this.miAddFile.Text = "Browse for File";
            // 
            // sepScan
            // 
            this.sepScan.Name = "sepScan";
            this.sepScan.Size = new System.Drawing.Size(209, 6);
            // 
            // miScanImg
            // 
            this.miScanImg.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miScanImage, this.miSelectScanner });
            this.miScanImg.Name = "miScanImg";
            this.miScanImg.Size = new System.Drawing.Size(212, 22);
            this.miScanImg.Text = "Scanner/Digital Camera";
            // 
            // miScanImage
            // 
            this.miScanImage.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.miScanImage.Image = (Image)resources.GetObject("miScanImage.Image");
            this.miScanImage.Name = "miScanImage";
            this.miScanImage.Size = new System.Drawing.Size(152, 22);
            this.miScanImage.Text = "Scan Image";
            // 
            // miSelectScanner
            // 
            this.miSelectScanner.Image = (Image)resources.GetObject("miSelectScanner.Image");
            this.miSelectScanner.Name = "miSelectScanner";
            this.miSelectScanner.Size = new System.Drawing.Size(152, 22);
            this.miSelectScanner.Text = "Select Scanner";
            // 
            // sepAttachOutlook
            // 
            this.sepAttachOutlook.Name = "sepAttachOutlook";
            this.sepAttachOutlook.Size = new System.Drawing.Size(209, 6);
            // 
            // miAttachOutlookMsgs
            // 
            this.miAttachOutlookMsgs.ImageScaling = ToolStripItemImageScaling.None;
            this.miAttachOutlookMsgs.Name = "miAttachOutlookMsgs";
            this.miAttachOutlookMsgs.Size = new System.Drawing.Size(212, 22);
            this.miAttachOutlookMsgs.Text = "Attach Outlook Message(s)";
            // 
            // sepClipbrd
            // 
            this.sepClipbrd.Name = "sepClipbrd";
            this.sepClipbrd.Size = new System.Drawing.Size(209, 6);
            // 
            // miAttachText
            // 
            this.miAttachText.ImageScaling = ToolStripItemImageScaling.None;
            this.miAttachText.Name = "miAttachText";
            this.miAttachText.Size = new System.Drawing.Size(212, 22);
            this.miAttachText.Text = "Attach Text from Clipboard";
            // 
            // miAttachFiles
            // 
            this.miAttachFiles.ImageScaling = ToolStripItemImageScaling.None;
            this.miAttachFiles.Name = "miAttachFiles";
            this.miAttachFiles.Size = new System.Drawing.Size(212, 22);
            this.miAttachFiles.Text = "Attach File(s) from Clipboard";
            // 
            // miAttachImage
            // 
            this.miAttachImage.Name = "miAttachImage";
            this.miAttachImage.Size = new System.Drawing.Size(212, 22);
            this.miAttachImage.Text = "Attach Image from Clipboard";
            // 
            // sep0
            // 
            this.sep0.Name = "sep0";
            this.sep0.Size = new System.Drawing.Size(6, 25);
            // 
            // btnOpen
            // 
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(37, 22);
            this.btnOpen.Text = "Open";
            this.btnOpen.ToolTipText = "Open File";
            // 
            // btnReAttach
            // 
            this.btnReAttach.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReAttach.Name = "btnReAttach";
            this.btnReAttach.Size = new System.Drawing.Size(56, 22);
            this.btnReAttach.Text = "ReAttach";
            this.btnReAttach.ToolTipText = "Save Changes";
            // 
            // sep1
            // 
            this.sep1.Name = "sep1";
            this.sep1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnDelete
            // 
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(41, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.ToolTipText = "Delete File";
            // 
            // sepCount
            // 
            this.sepCount.Name = "sepCount";
            this.sepCount.Size = new System.Drawing.Size(6, 25);
            // 
            // lblCount
            // 
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(13, 22);
            this.lblCount.Text = "0";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(253, 59);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(10, 21);
            this.txtFileName.TabIndex = 3;
            this.txtFileName.Visible = false;
            // 
            // mnuOpts
            // 
            this.mnuOpts.Font = new System.Drawing.Font("Arial", 9f);
            this.mnuOpts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miRename });
            this.mnuOpts.Name = "mnuGrid";
            this.mnuOpts.Size = new System.Drawing.Size(186, 26);
            // 
            // miRename
            // 
            this.miRename.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.miRename.Name = "miRename";
            this.miRename.Size = new System.Drawing.Size(185, 22);
            this.miRename.Text = "Rename Attachment";
            // 
            // ctrlAttach
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.lst);
            this.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Name = "ctrlAttach";
            this.Size = new System.Drawing.Size(289, 111);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.mnuOpts.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ListBox _lst;

        internal virtual ListBox lst
        {
            get
            {
                return _lst;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var valueEventHandler = new EventHandler(lst_DoubleClick);
                var valueEventHandler1 = new MouseEventHandler(lst_MouseUp);
                if (_lst != null)
                {
                    _lst.DoubleClick -= valueEventHandler;
                    _lst.MouseUp -= valueEventHandler1;
                }

                _lst = value;
                if (_lst != null)
                {
                    _lst.DoubleClick += valueEventHandler;
                    _lst.MouseUp += valueEventHandler1;
                }
            }
        }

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

        private ToolStripSeparator _sep0;

        internal virtual ToolStripSeparator sep0
        {
            get
            {
                return _sep0;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sep0 = value;
            }
        }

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
                var valueEventHandler = new EventHandler(btnDelete_Click);
                if (_btnDelete != null)
                {
                    _btnDelete.Click -= valueEventHandler;
                }

                _btnDelete = value;
                if (_btnDelete != null)
                {
                    _btnDelete.Click += valueEventHandler;
                }
            }
        }

        private ToolStripButton _btnOpen;

        internal virtual ToolStripButton btnOpen
        {
            get
            {
                return _btnOpen;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var valueEventHandler = new EventHandler(btnOpen_Click);
                if (_btnOpen != null)
                {
                    _btnOpen.Click -= valueEventHandler;
                }

                _btnOpen = value;
                if (_btnOpen != null)
                {
                    _btnOpen.Click += valueEventHandler;
                }
            }
        }

        private ToolStripButton _btnReAttach;

        internal virtual ToolStripButton btnReAttach
        {
            get
            {
                return _btnReAttach;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var valueEventHandler = new EventHandler(btnReAttach_Click);
                if (_btnReAttach != null)
                {
                    _btnReAttach.Click -= valueEventHandler;
                }

                _btnReAttach = value;
                if (_btnReAttach != null)
                {
                    _btnReAttach.Click += valueEventHandler;
                }
            }
        }

        private ToolStripSeparator _sep1;

        internal virtual ToolStripSeparator sep1
        {
            get
            {
                return _sep1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sep1 = value;
            }
        }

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

        private ToolStripDropDownButton _btnAdd;

        internal virtual ToolStripDropDownButton btnAdd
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

        private ToolStripMenuItem _miAddFile;

        internal virtual ToolStripMenuItem miAddFile
        {
            get
            {
                return _miAddFile;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var valueEventHandler = new EventHandler(miAddFile_Click);
                if (_miAddFile != null)
                {
                    _miAddFile.Click -= valueEventHandler;
                }

                _miAddFile = value;
                if (_miAddFile != null)
                {
                    _miAddFile.Click += valueEventHandler;
                }
            }
        }

        private ToolStripSeparator _sepScan;

        internal virtual ToolStripSeparator sepScan
        {
            get
            {
                return _sepScan;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepScan = value;
            }
        }

        private ToolStripMenuItem _miScanImg;

        internal virtual ToolStripMenuItem miScanImg
        {
            get
            {
                return _miScanImg;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _miScanImg = value;
            }
        }

        private ToolStripMenuItem _miScanImage;

        internal virtual ToolStripMenuItem miScanImage
        {
            get
            {
                return _miScanImage;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var valueEventHandler = new EventHandler(miScanImage_Click);
                if (_miScanImage != null)
                {
                    _miScanImage.Click -= valueEventHandler;
                }

                _miScanImage = value;
                if (_miScanImage != null)
                {
                    _miScanImage.Click += valueEventHandler;
                }
            }
        }

        private ToolStripMenuItem _miSelectScanner;

        internal virtual ToolStripMenuItem miSelectScanner
        {
            get
            {
                return _miSelectScanner;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var valueEventHandler = new EventHandler(miSelectScanner_Click);
                if (_miSelectScanner != null)
                {
                    _miSelectScanner.Click -= valueEventHandler;
                }

                _miSelectScanner = value;
                if (_miSelectScanner != null)
                {
                    _miSelectScanner.Click += valueEventHandler;
                }
            }
        }

        private TextBox _txtFileName;

        internal virtual TextBox txtFileName
        {
            get
            {
                return _txtFileName;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var valueEventHandler = new EventHandler(txtFileName_TextChanged);
                if (_txtFileName != null)
                {
                    _txtFileName.TextChanged -= valueEventHandler;
                }

                _txtFileName = value;
                if (_txtFileName != null)
                {
                    _txtFileName.TextChanged += valueEventHandler;
                }
            }
        }

        private ToolStripSeparator _sepAttachOutlook;

        internal virtual ToolStripSeparator sepAttachOutlook
        {
            get
            {
                return _sepAttachOutlook;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepAttachOutlook = value;
            }
        }

        private ToolStripMenuItem _miAttachOutlookMsgs;

        internal virtual ToolStripMenuItem miAttachOutlookMsgs
        {
            get
            {
                return _miAttachOutlookMsgs;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var valueEventHandler = new EventHandler(miAttachOutlookMsgs_Click);
                if (_miAttachOutlookMsgs != null)
                {
                    _miAttachOutlookMsgs.Click -= valueEventHandler;
                }

                _miAttachOutlookMsgs = value;
                if (_miAttachOutlookMsgs != null)
                {
                    _miAttachOutlookMsgs.Click += valueEventHandler;
                }
            }
        }

        private ToolStripMenuItem _miAttachText;

        internal virtual ToolStripMenuItem miAttachText
        {
            get
            {
                return _miAttachText;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var valueEventHandler = new EventHandler(miAttachText_Click);
                if (_miAttachText != null)
                {
                    _miAttachText.Click -= valueEventHandler;
                }

                _miAttachText = value;
                if (_miAttachText != null)
                {
                    _miAttachText.Click += valueEventHandler;
                }
            }
        }

        private ToolStripMenuItem _miAttachFiles;

        internal virtual ToolStripMenuItem miAttachFiles
        {
            get
            {
                return _miAttachFiles;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var valueEventHandler = new EventHandler(miAttachFiles_Click);
                if (_miAttachFiles != null)
                {
                    _miAttachFiles.Click -= valueEventHandler;
                }

                _miAttachFiles = value;
                if (_miAttachFiles != null)
                {
                    _miAttachFiles.Click += valueEventHandler;
                }
            }
        }

        private ToolStripMenuItem _miAttachImage;

        internal virtual ToolStripMenuItem miAttachImage
        {
            get
            {
                return _miAttachImage;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var valueEventHandler = new EventHandler(miAttachImage_Click);
                if (_miAttachImage != null)
                {
                    _miAttachImage.Click -= valueEventHandler;
                }

                _miAttachImage = value;
                if (_miAttachImage != null)
                {
                    _miAttachImage.Click += valueEventHandler;
                }
            }
        }

        private ToolStripSeparator _sepClipbrd;

        internal virtual ToolStripSeparator sepClipbrd
        {
            get
            {
                return _sepClipbrd;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepClipbrd = value;
            }
        }

        private ContextMenuStrip _mnuOpts;

        internal virtual ContextMenuStrip mnuOpts
        {
            get
            {
                return _mnuOpts;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _mnuOpts = value;
            }
        }

        private ToolStripMenuItem _miRename;

        internal virtual ToolStripMenuItem miRename
        {
            get
            {
                return _miRename;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var valueEventHandler = new EventHandler(miRename_Click);
                if (_miRename != null)
                {
                    _miRename.Click -= valueEventHandler;
                }

                _miRename = value;
                if (_miRename != null)
                {
                    _miRename.Click += valueEventHandler;
                }
            }
        }
    }
}
