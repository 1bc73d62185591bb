using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	[DesignerGenerated]
	internal partial class dlgChooseRange : baseDlg
	{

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(dlgChooseRange));
			ToolStrip1 = new ToolStrip();
			btnOK = new ToolStripButton();
			btnCancel = new ToolStripButton();
			txtLow = new TextBox();
			lblLow = new Label();
			lblHigh = new Label();
			txtHigh = new TextBox();
			TableLayoutPanel1 = new TableLayoutPanel();
			sepCancel = new ToolStripSeparator();
			ToolStrip1.SuspendLayout();
			TableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			ToolStrip1.Items.AddRange(new ToolStripItem[] { btnOK, sepCancel, btnCancel });
			ToolStrip1.Location = new Point(0, 0);
			ToolStrip1.Name = "ToolStrip1";
			ToolStrip1.Size = new Size(456, 25);
			ToolStrip1.TabIndex = 4;
			ToolStrip1.Text = "ToolStrip1";
			btnOK.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			btnOK.Image = (Image)resources.GetObject("btnOK.Image");
			btnOK.ImageTransparentColor = Color.Magenta;
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(77, 22);
			btnOK.Text = "Continue";
			btnCancel.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			btnCancel.ImageTransparentColor = Color.Magenta;
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(50, 22);
			btnCancel.Text = "Cancel";
			txtLow.Anchor = AnchorStyles.Left;
			txtLow.BackColor = Color.White;
			txtLow.ForeColor = Color.Black;
			txtLow.Location = new Point(223, 3);
			txtLow.Name = "txtLow";
			txtLow.Size = new Size(148, 21);
			txtLow.TabIndex = 0;
			lblLow.Anchor = AnchorStyles.Left;
			lblLow.AutoSize = true;
			lblLow.BackColor = Color.Transparent;
			lblLow.Location = new Point(3, 6);
			lblLow.Name = "lblLow";
			lblLow.Size = new Size(214, 15);
			lblLow.TabIndex = 8;
			lblLow.Text = "Find Values Greater Than or Equal To:";
			lblHigh.Anchor = AnchorStyles.Left;
			lblHigh.AutoSize = true;
			lblHigh.BackColor = Color.Transparent;
			lblHigh.Location = new Point(3, 33);
			lblHigh.Name = "lblHigh";
			lblHigh.Size = new Size(158, 15);
			lblHigh.TabIndex = 14;
			lblHigh.Text = "And Less Than or Equal To:";
			txtHigh.Anchor = AnchorStyles.Left;
			txtHigh.BackColor = Color.White;
			txtHigh.ForeColor = Color.Black;
			txtHigh.Location = new Point(223, 30);
			txtHigh.Name = "txtHigh";
			txtHigh.Size = new Size(148, 21);
			txtHigh.TabIndex = 1;
			TableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			TableLayoutPanel1.BackColor = Color.Transparent;
			TableLayoutPanel1.ColumnCount = 3;
			TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			TableLayoutPanel1.Controls.Add(lblLow, 0, 0);
			TableLayoutPanel1.Controls.Add(txtHigh, 1, 1);
			TableLayoutPanel1.Controls.Add(lblHigh, 0, 1);
			TableLayoutPanel1.Controls.Add(txtLow, 1, 0);
			TableLayoutPanel1.Location = new Point(28, 41);
			TableLayoutPanel1.Name = "TableLayoutPanel1";
			TableLayoutPanel1.RowCount = 3;
			TableLayoutPanel1.RowStyles.Add(new RowStyle());
			TableLayoutPanel1.RowStyles.Add(new RowStyle());
			TableLayoutPanel1.RowStyles.Add(new RowStyle());
			TableLayoutPanel1.Size = new Size(416, 83);
			TableLayoutPanel1.TabIndex = 0;
			sepCancel.Name = "sepCancel";
			sepCancel.Size = new Size(6, 25);
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			ClientSize = new Size(456, 127);
			ControlBox = false;
			Controls.Add(TableLayoutPanel1);
			Controls.Add(ToolStrip1);
			DoubleBuffered = true;
			Font = new Font("Arial", 9f);
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "dlgChooseRange";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Choose Low / High Range";
			ToolStrip1.ResumeLayout(false);
			ToolStrip1.PerformLayout();
			TableLayoutPanel1.ResumeLayout(false);
			TableLayoutPanel1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		private IContainer components;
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

		[AccessedThroughProperty("btnOK")]
		private ToolStripButton _btnOK;

		internal virtual ToolStripButton btnOK
		{
			get
			{
				return _btnOK;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = btnOK_Click;
				var obj = _btnOK;
				if (obj != null)
					obj.Click -= value2;
				_btnOK = value;
				obj = _btnOK;
				if (obj != null)
					obj.Click += value2;
			}
		}

		[AccessedThroughProperty("btnCancel")]
		private ToolStripButton _btnCancel;

		internal virtual ToolStripButton btnCancel
		{
			get
			{
				return _btnCancel;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = btnCancel_Click;
				var obj = _btnCancel;
				if (obj != null)
					obj.Click -= value2;
				_btnCancel = value;
				obj = _btnCancel;
				if (obj != null)
					obj.Click += value2;
			}
		}

		[AccessedThroughProperty("txtLow")]
		private TextBox _txtLow;

		internal virtual TextBox txtLow
		{
			get
			{
				return _txtLow;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtLow = value;
			}
		}

		[AccessedThroughProperty("lblLow")]
		private Label _lblLow;

		internal virtual Label lblLow
		{
			get
			{
				return _lblLow;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblLow = value;
			}
		}

		[AccessedThroughProperty("lblHigh")]
		private Label _lblHigh;

		internal virtual Label lblHigh
		{
			get
			{
				return _lblHigh;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblHigh = value;
			}
		}

		[AccessedThroughProperty("txtHigh")]
		private TextBox _txtHigh;

		internal virtual TextBox txtHigh
		{
			get
			{
				return _txtHigh;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtHigh = value;
			}
		}

		[AccessedThroughProperty("TableLayoutPanel1")]
		private TableLayoutPanel _TableLayoutPanel1;

		internal virtual TableLayoutPanel TableLayoutPanel1
		{
			get
			{
				return _TableLayoutPanel1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_TableLayoutPanel1 = value;
			}
		}

		[AccessedThroughProperty("sepCancel")]
		private ToolStripSeparator _sepCancel;

		internal virtual ToolStripSeparator sepCancel
		{
			get
			{
				return _sepCancel;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_sepCancel = value;
			}
		}
	}
}
