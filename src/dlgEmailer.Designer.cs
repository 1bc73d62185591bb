using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	internal partial class dlgEmailer : baseDlg
	{
		private System.ComponentModel.IContainer components;

		[DebuggerNonUserCode]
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

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgEmailer));
			this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.chkOutlook = new System.Windows.Forms.CheckBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.lblSubject = new System.Windows.Forms.Label();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.lstEmails = new System.Windows.Forms.CheckedListBox();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnOK = new System.Windows.Forms.ToolStripButton();
			this.sepAll = new System.Windows.Forms.ToolStripSeparator();
			this.btnAll = new System.Windows.Forms.ToolStripButton();
			this.sepNone = new System.Windows.Forms.ToolStripSeparator();
			this.btnNone = new System.Windows.Forms.ToolStripButton();
			this.sepCount = new System.Windows.Forms.ToolStripSeparator();
			this.lblCount = new System.Windows.Forms.ToolStripLabel();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.txtName = new System.Windows.Forms.TextBox();
			this.TableLayoutPanel1.SuspendLayout();
			this.ToolStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			// TableLayoutPanel1
			//
			this.TableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right))));
			this.TableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.TableLayoutPanel1.ColumnCount = 4;
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10f));
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel1.Controls.Add(this.txtName, 2, 7);
			this.TableLayoutPanel1.Controls.Add(this.chkOutlook, 0, 4);
			this.TableLayoutPanel1.Controls.Add(this.btnSend, 0, 5);
			this.TableLayoutPanel1.Controls.Add(this.lblSubject, 2, 0);
			this.TableLayoutPanel1.Controls.Add(this.txtSubject, 2, 1);
			this.TableLayoutPanel1.Controls.Add(this.lstEmails, 2, 3);
			this.TableLayoutPanel1.Controls.Add(this.btnRefresh, 0, 1);
			this.TableLayoutPanel1.Controls.Add(this.Label1, 0, 3);
			this.TableLayoutPanel1.Controls.Add(this.Label2, 2, 2);
			this.TableLayoutPanel1.Location = new System.Drawing.Point(21, 45);
			this.TableLayoutPanel1.Name = "TableLayoutPanel1";
			this.TableLayoutPanel1.RowCount = 8;
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10f));
			this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.Size = new System.Drawing.Size(614, 439);
			this.TableLayoutPanel1.TabIndex = 1;
			//
			// chkOutlook
			//
			this.chkOutlook.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkOutlook.BackColor = System.Drawing.Color.Transparent;
			this.chkOutlook.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
			this.chkOutlook.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkOutlook.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkOutlook.ForeColor = System.Drawing.Color.Black;
			this.chkOutlook.Location = new System.Drawing.Point(3, 175);
			this.chkOutlook.Name = "chkOutlook";
			this.chkOutlook.Size = new System.Drawing.Size(140, 72);
			this.chkOutlook.TabIndex = 1;
			this.chkOutlook.Text = "3. Review Emails in Outlook Before Sending?";
			this.chkOutlook.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkOutlook.UseVisualStyleBackColor = false;
			//
			// btnSend
			//
			this.btnSend.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnSend.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnSend.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnSend.Location = new System.Drawing.Point(3, 279);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(140, 74);
			this.btnSend.TabIndex = 2;
			this.btnSend.Text = "4. Send Message to Selected \r\nAddresses";
			this.btnSend.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnSend.UseVisualStyleBackColor = false;
			//
			// lblSubject
			//
			this.lblSubject.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblSubject.AutoSize = true;
			this.lblSubject.BackColor = System.Drawing.Color.Transparent;
			this.lblSubject.Font = new System.Drawing.Font("Arial", 9f);
			this.lblSubject.ForeColor = System.Drawing.Color.Black;
			this.lblSubject.Location = new System.Drawing.Point(159, 5);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(134, 15);
			this.lblSubject.TabIndex = 2;
			this.lblSubject.Text = "Selected Email Subject";
			//
			// txtSubject
			//
			this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSubject.BackColor = System.Drawing.Color.White;
			this.txtSubject.Font = new System.Drawing.Font("Arial", 9f);
			this.txtSubject.ForeColor = System.Drawing.Color.DarkBlue;
			this.txtSubject.Location = new System.Drawing.Point(159, 28);
			this.txtSubject.Multiline = true;
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.ReadOnly = true;
			this.txtSubject.Size = new System.Drawing.Size(425, 44);
			this.txtSubject.TabIndex = 3;
			//
			// lstEmails
			//
			this.lstEmails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lstEmails.BackColor = System.Drawing.Color.White;
			this.lstEmails.CheckOnClick = true;
			this.lstEmails.ForeColor = System.Drawing.Color.Black;
			this.lstEmails.FormattingEnabled = true;
			this.lstEmails.Location = new System.Drawing.Point(159, 103);
			this.lstEmails.Name = "lstEmails";
			this.TableLayoutPanel1.SetRowSpan(this.lstEmails, 3);
			this.lstEmails.Size = new System.Drawing.Size(425, 276);
			this.lstEmails.TabIndex = 4;
			//
			// btnRefresh
			//
			this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnRefresh.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnRefresh.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRefresh.ForeColor = System.Drawing.Color.Black;
			this.btnRefresh.Location = new System.Drawing.Point(3, 28);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(140, 44);
			this.btnRefresh.TabIndex = 0;
			this.btnRefresh.Text = "1. Verify/Refresh Selected Message";
			this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnRefresh.UseVisualStyleBackColor = false;
			//
			// Label1
			//
			this.Label1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.Label1.BackColor = System.Drawing.Color.Transparent;
			this.Label1.Font = new System.Drawing.Font("Arial", 9f);
			this.Label1.ForeColor = System.Drawing.Color.Black;
			this.Label1.Location = new System.Drawing.Point(9, 100);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(128, 72);
			this.Label1.TabIndex = 6;
			this.Label1.Text = "2. Check All or Some Email Addresses in the List";
			this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// Label2
			//
			this.Label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label2.AutoSize = true;
			this.Label2.BackColor = System.Drawing.Color.Transparent;
			this.Label2.Font = new System.Drawing.Font("Arial", 9f);
			this.Label2.ForeColor = System.Drawing.Color.Black;
			this.Label2.Location = new System.Drawing.Point(159, 80);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(405, 15);
			this.Label2.TabIndex = 7;
			this.Label2.Text = "Click an item to view the Contact Name; double-click to change selection.";
			//
			// ToolStrip1
			//
			this.ToolStrip1.Font = new System.Drawing.Font("Arial", 9f);
			this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.btnOK,
				this.sepAll,
				this.btnAll,
				this.sepNone,
				this.btnNone,
				this.sepCount,
				this.lblCount
			});
			this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new System.Drawing.Size(644, 25);
			this.ToolStrip1.TabIndex = 0;
			this.ToolStrip1.Text = "ToolStrip1";
			//
			// btnOK
			//
			this.btnOK.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(60, 22);
			this.btnOK.Text = "Close";
			//
			// sepAll
			//
			this.sepAll.Name = "sepAll";
			this.sepAll.Size = new System.Drawing.Size(6, 25);
			//
			// btnAll
			//
			this.btnAll.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAll.Name = "btnAll";
			this.btnAll.Size = new System.Drawing.Size(60, 22);
			this.btnAll.Text = "Select All";
			//
			// sepNone
			//
			this.sepNone.Name = "sepNone";
			this.sepNone.Size = new System.Drawing.Size(6, 25);
			//
			// btnNone
			//
			this.btnNone.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNone.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnNone.Name = "btnNone";
			this.btnNone.Size = new System.Drawing.Size(78, 22);
			this.btnNone.Text = "Select None";
			//
			// sepCount
			//
			this.sepCount.Name = "sepCount";
			this.sepCount.Size = new System.Drawing.Size(6, 25);
			//
			// lblCount
			//
			this.lblCount.Font = new System.Drawing.Font("Arial", 9f);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(60, 22);
			this.lblCount.Text = "Count = 0";
			//
			// txtName
			//
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Font = new System.Drawing.Font("Arial", 9f);
			this.txtName.ForeColor = System.Drawing.Color.DarkBlue;
			this.txtName.Location = new System.Drawing.Point(159, 395);
			this.txtName.Multiline = true;
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Size = new System.Drawing.Size(425, 21);
			this.txtName.TabIndex = 4;
			//
			// dlgEmailer
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.ClientSize = new System.Drawing.Size(644, 496);
			this.Controls.Add(this.ToolStrip1);
			this.Controls.Add(this.TableLayoutPanel1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", 9f);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(660, 520);
			this.Name = "dlgEmailer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Contacts Emailer";
			this.TableLayoutPanel1.ResumeLayout(false);
			this.TableLayoutPanel1.PerformLayout();
			this.ToolStrip1.ResumeLayout(false);
			this.ToolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.TableLayoutPanel TableLayoutPanel1
		{
			get
			{
				return _TableLayoutPanel1;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_TableLayoutPanel1 = value;
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.Label lblSubject
		{
			get
			{
				return _lblSubject;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblSubject = value;
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.CheckBox chkOutlook
		{
			get
			{
				return _chkOutlook;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_chkOutlook = value;
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.TextBox txtSubject
		{
			get
			{
				return _txtSubject;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_txtSubject = value;
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.Button btnRefresh
		{
			get
			{
				return _btnRefresh;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				global::System.EventHandler value2 = btnRefresh_Click;
				Button btnRefresh = _btnRefresh;
				if (btnRefresh != null)
				{
					btnRefresh.Click -= value2;
				}

				_btnRefresh = value;
				btnRefresh = _btnRefresh;
				if (btnRefresh != null)
				{
					btnRefresh.Click += value2;
				}
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.Button btnSend
		{
			get
			{
				return _btnSend;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				global::System.EventHandler value2 = btnSend_Click;
				Button btnSend = _btnSend;
				if (btnSend != null)
				{
					btnSend.Click -= value2;
				}

				_btnSend = value;
				btnSend = _btnSend;
				if (btnSend != null)
				{
					btnSend.Click += value2;
				}
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.ToolStrip ToolStrip1
		{
			get
			{
				return _ToolStrip1;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStrip1 = value;
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.ToolStripButton btnOK
		{
			get
			{
				return _btnOK;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				global::System.EventHandler value2 = btnOK_Click;
				global::System.Windows.Forms.ToolStripButton btnOK = _btnOK;
				if (btnOK != null)
				{
					btnOK.Click -= value2;
				}

				_btnOK = value;
				btnOK = _btnOK;
				if (btnOK != null)
				{
					btnOK.Click += value2;
				}
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.ToolStripSeparator sepAll
		{
			get
			{
				return _sepAll;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepAll = value;
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.ToolStripButton btnAll
		{
			get
			{
				return _btnAll;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				global::System.EventHandler value2 = btnAll_Click;
				global::System.Windows.Forms.ToolStripButton btnAll = _btnAll;
				if (btnAll != null)
				{
					btnAll.Click -= value2;
				}

				_btnAll = value;
				btnAll = _btnAll;
				if (btnAll != null)
				{
					btnAll.Click += value2;
				}
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.ToolStripSeparator sepNone
		{
			get
			{
				return _sepNone;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepNone = value;
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.ToolStripButton btnNone
		{
			get
			{
				return _btnNone;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				global::System.EventHandler value2 = btnNone_Click;
				global::System.Windows.Forms.ToolStripButton btnNone = _btnNone;
				if (btnNone != null)
				{
					btnNone.Click -= value2;
				}

				_btnNone = value;
				btnNone = _btnNone;
				if (btnNone != null)
				{
					btnNone.Click += value2;
				}
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.CheckedListBox lstEmails
		{
			get
			{
				return _lstEmails;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				global::System.Windows.Forms.MouseEventHandler value2 = lstEmails_MouseUp;
				CheckedListBox lstEmails = _lstEmails;
				if (lstEmails != null)
				{
					lstEmails.MouseUp -= value2;
				}

				_lstEmails = value;
				lstEmails = _lstEmails;
				if (lstEmails != null)
				{
					lstEmails.MouseUp += value2;
				}
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.ToolStripSeparator sepCount
		{
			get
			{
				return _sepCount;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepCount = value;
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.ToolStripLabel lblCount
		{
			get
			{
				return _lblCount;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblCount = value;
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.Label Label1
		{
			get
			{
				return _Label1;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_Label1 = value;
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.ToolTip ToolTip1
		{
			get
			{
				return _ToolTip1;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolTip1 = value;
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.Label Label2
		{
			get
			{
				return _Label2;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_Label2 = value;
			}
		}

		[DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		internal virtual global::System.Windows.Forms.TextBox txtName
		{
			get
			{
				return _txtName;
			}

			[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_txtName = value;
			}
		}
	}
}
