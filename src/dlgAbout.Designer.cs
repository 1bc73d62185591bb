using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
namespace BaseCode6
{
	internal partial class dlgAbout : baseDlg
	{

		//Form overrides dispose to clean up the component list.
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

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgAbout));
			this.lblWeb = new Label();
			this.lblDesc = new Label();
			this.TableLayoutPanel1 = new TableLayoutPanel();
			this.lblRelease = new Label();
			this.Label1 = new Label();
			this.lblCopyright = new Label();
			this.lblName = new Label();
			this.ToolStrip1 = new ToolStrip();
			this.btnOK = new ToolStripButton();
			this.TableLayoutPanel1.SuspendLayout();
			this.ToolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblWeb
			// 
			this.lblWeb.Anchor = AnchorStyles.None;
			this.lblWeb.AutoSize = true;
			this.lblWeb.BackColor = System.Drawing.Color.Transparent;
			this.lblWeb.Font = new Font("Arial", 8.25f, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, GraphicsUnit.Point, Conversions.ToByte(0));
			this.lblWeb.ForeColor = System.Drawing.Color.Black;
			this.lblWeb.Location = new Point(137, 63);
			this.lblWeb.Name = "lblWeb";
			this.lblWeb.Size = new Size(69, 14);
			this.lblWeb.TabIndex = 14;
			this.lblWeb.Text = "website URL";
			// 
			// lblDesc
			// 
			this.lblDesc.Anchor = AnchorStyles.None;
			this.lblDesc.AutoSize = true;
			this.lblDesc.BackColor = System.Drawing.Color.Transparent;
			this.lblDesc.Font = new Font("Arial", 8.25f, System.Drawing.FontStyle.Italic, GraphicsUnit.Point, Conversions.ToByte(0));
			this.lblDesc.ForeColor = System.Drawing.Color.Black;
			this.lblDesc.Location = new Point(110, 43);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new Size(122, 14);
			this.lblDesc.TabIndex = 336;
			this.lblDesc.Text = "Application Description";
			this.lblDesc.UseMnemonic = false;
			// 
			// TableLayoutPanel1
			// 
			this.TableLayoutPanel1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.TableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.TableLayoutPanel1.ColumnCount = 1;
			this.TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.TableLayoutPanel1.Controls.Add(this.lblWeb, 0, 2);
			this.TableLayoutPanel1.Controls.Add(this.lblDesc, 0, 1);
			this.TableLayoutPanel1.Controls.Add(this.lblRelease, 0, 6);
			this.TableLayoutPanel1.Controls.Add(this.Label1, 0, 5);
			this.TableLayoutPanel1.Controls.Add(this.lblCopyright, 0, 4);
			this.TableLayoutPanel1.Controls.Add(this.lblName, 0, 0);
			this.TableLayoutPanel1.Location = new Point(8, 38);
			this.TableLayoutPanel1.Name = "TableLayoutPanel1";
			this.TableLayoutPanel1.RowCount = 8;
			this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40.0f));
			this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20.0f));
			this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20.0f));
			this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10.0f));
			this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20.0f));
			this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20.0f));
			this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20.0f));
			this.TableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20.0f));
			this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20.0f));
			this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20.0f));
			this.TableLayoutPanel1.Size = new Size(343, 195);
			this.TableLayoutPanel1.TabIndex = 0;
			// 
			// lblRelease
			// 
			this.lblRelease.Anchor = AnchorStyles.None;
			this.lblRelease.AutoSize = true;
			this.lblRelease.BackColor = System.Drawing.Color.Transparent;
			this.lblRelease.Font = new Font("Arial", 8.25f, System.Drawing.FontStyle.Italic, GraphicsUnit.Point, Conversions.ToByte(0));
			this.lblRelease.ForeColor = System.Drawing.Color.Black;
			this.lblRelease.Location = new Point(138, 133);
			this.lblRelease.Name = "lblRelease";
			this.lblRelease.Size = new Size(66, 14);
			this.lblRelease.TabIndex = 348;
			this.lblRelease.Text = "Released ...";
			// 
			// Label1
			// 
			this.Label1.Anchor = AnchorStyles.None;
			this.Label1.AutoSize = true;
			this.Label1.BackColor = System.Drawing.Color.Transparent;
			this.Label1.Font = new Font("Arial", 8.25f, System.Drawing.FontStyle.Italic, GraphicsUnit.Point, Conversions.ToByte(0));
			this.Label1.ForeColor = System.Drawing.Color.Black;
			this.Label1.Location = new Point(117, 113);
			this.Label1.Name = "Label1";
			this.Label1.Size = new Size(108, 14);
			this.Label1.TabIndex = 350;
			this.Label1.Text = "All Rights Reserved.";
			// 
			// lblCopyright
			// 
			this.lblCopyright.Anchor = AnchorStyles.None;
			this.lblCopyright.AutoSize = true;
			this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
			this.lblCopyright.Font = new Font("Arial", 8.25f, System.Drawing.FontStyle.Italic, GraphicsUnit.Point, Conversions.ToByte(0));
			this.lblCopyright.ForeColor = System.Drawing.Color.Black;
			this.lblCopyright.Location = new Point(127, 93);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new Size(89, 14);
			this.lblCopyright.TabIndex = 339;
			this.lblCopyright.Text = "Copyright© 2016";
			// 
			// lblName
			// 
			this.lblName.Anchor = AnchorStyles.None;
			this.lblName.AutoSize = true;
			this.lblName.BackColor = System.Drawing.Color.Transparent;
			this.lblName.Font = new Font("Arial", 15.75f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte(0));
			this.lblName.ForeColor = System.Drawing.Color.Black;
			this.lblName.Location = new Point(86, 8);
			this.lblName.Name = "lblName";
			this.lblName.Size = new Size(171, 24);
			this.lblName.TabIndex = 351;
			this.lblName.Text = "Application Name";
			this.lblName.UseMnemonic = false;
			// 
			// ToolStrip1
			// 
			this.ToolStrip1.Font = new Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte(0));
			this.ToolStrip1.Items.AddRange(new ToolStripItem[] {
			this.btnOK});
			this.ToolStrip1.Location = new Point(0, 0);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new Size(363, 25);
			this.ToolStrip1.TabIndex = 1;
			this.ToolStrip1.Text = "ToolStrip1";
			// 
			// btnOK
			// 
			this.btnOK.Font = new Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte(0));
			this.btnOK.Image = (System.Drawing.Image)resources.GetObject("btnOK.Image");
			this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(60, 22);
			this.btnOK.Text = "Close";
			// 
			// dlgAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96.0f, 96.0f);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(363, 238);
			this.ControlBox = false;
			this.Controls.Add(this.ToolStrip1);
			this.Controls.Add(this.TableLayoutPanel1);
			this.DoubleBuffered = true;
			this.Font = new Font("Arial", 9.0f);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgAbout";
			this.Text = "About...";
			this.TableLayoutPanel1.ResumeLayout(false);
			this.TableLayoutPanel1.PerformLayout();
			this.ToolStrip1.ResumeLayout(false);
			this.ToolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		internal virtual Label lblWeb
		{
			get
			{
				return _lblWeb;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler EventHandler = lblWeb_Click;
				var withBlock = _lblWeb;
				if (withBlock != null)
				{
					withBlock.Click -= EventHandler;
				}
				_lblWeb = value;
				withBlock = _lblWeb;
				if (withBlock != null)
				{
					withBlock.Click += EventHandler;
				}
			}
		}

		internal virtual Label lblDesc
		{
			get
			{
				return _lblDesc;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblDesc = value;
			}
		}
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

		internal virtual Label lblRelease
		{
			get
			{
				return _lblRelease;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblRelease = value;
			}
		}

		internal virtual Label Label1
		{
			get
			{
				return _Label1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label1 = value;
			}
		}

		internal virtual Label lblCopyright
		{
			get
			{
				return _lblCopyright;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblCopyright = value;
			}
		}

		internal virtual Label lblName
		{
			get
			{
				return _lblName;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblName = value;
			}
		}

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
		internal virtual ToolStripButton btnOK
		{
			get
			{
				return _btnOK;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler EventHandler = btnOk_Click;
				var withBlock = _btnOK;
				if (withBlock != null)
				{
					withBlock.Click -= EventHandler;
				}
				_btnOK = value;
				withBlock = _btnOK;
				if (withBlock != null)
				{
					withBlock.Click += EventHandler;
				}
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("lblWeb")]
		private Label _lblWeb;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("lblDesc")]
		private Label _lblDesc;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("TableLayoutPanel1")]
		private TableLayoutPanel _TableLayoutPanel1;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("lblRelease")]
		private Label _lblRelease;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("Label1")]
		private Label _Label1;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("lblCopyright")]
		private Label _lblCopyright;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("lblName")]
		private Label _lblName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("ToolStrip1")]
		private ToolStrip _ToolStrip1;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), AccessedThroughProperty("btnOK")]
		private ToolStripButton _btnOK;
	}
}
