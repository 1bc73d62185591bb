/*
 * Designer-built layout for the dialog. It has a toolstrip with OK, Cancel, Save and Company Info
 * buttons and separators, a scrolling panel that SetupInterface fills with the editor, and a
 * status strip whose label shows the document title. InitializeComponent assigns each control
 * through its property. The four button properties hook their Click handlers in their setters, so
 * clicks reach the handlers in the form's other part only through that assignment.
 */
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword

using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;

namespace BaseCode6
{
	[DesignerGenerated()]
	internal partial class dlgDocWriter : baseDlg
	{

		/// <summary>
		/// Disposes the designer's component container only when called for managed disposal, and
		/// the finally block still lets the base form dispose if that throws.
		/// </summary>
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

		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgDocWriter));
			ToolStrip1 = new ToolStrip();
			btnOK = new ToolStripButton();
			ToolStripSeparator1 = new ToolStripSeparator();
			btnCancel = new ToolStripButton();
			sepSave = new ToolStripSeparator();
			btnSave = new ToolStripButton();
			sepCompInfo = new ToolStripSeparator();
			btnCompanyInfo = new ToolStripButton();
			sepDocType = new ToolStripSeparator();
			pnlRTF = new Panel();
			StatusStrip1 = new StatusStrip();
			lblDocTitle = new ToolStripStatusLabel();
			ToolStrip1.SuspendLayout();
			StatusStrip1.SuspendLayout();
			SuspendLayout();
			// 
			// ToolStrip1
			// 
			ToolStrip1.Font = new Font("Arial", 9F);
			ToolStrip1.Items.AddRange(new ToolStripItem[] { btnOK, ToolStripSeparator1, btnCancel, sepSave, btnSave, sepCompInfo, btnCompanyInfo, sepDocType });
			ToolStrip1.Location = new Point(0, 0);
			ToolStrip1.Name = "ToolStrip1";
			ToolStrip1.Size = new Size(924, 25);
			ToolStrip1.TabIndex = 4;
			ToolStrip1.Text = "Toolstrip1";
			// 
			// btnOK
			// 
			btnOK.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			btnOK.Image = (Image)resources.GetObject("btnOK.Image");
			btnOK.ImageTransparentColor = Color.Magenta;
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(44, 22);
			btnOK.Text = "OK";
			// 
			// ToolStripSeparator1
			// 
			ToolStripSeparator1.Name = "ToolStripSeparator1";
			ToolStripSeparator1.Size = new Size(6, 25);
			// 
			// btnCancel
			// 
			btnCancel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			btnCancel.Image = (Image)resources.GetObject("btnCancel.Image");
			btnCancel.ImageTransparentColor = Color.Magenta;
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(66, 22);
			btnCancel.Text = "Cancel";
			// 
			// sepSave
			// 
			sepSave.Name = "sepSave";
			sepSave.Size = new Size(6, 25);
			// 
			// btnSave
			// 
			btnSave.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			btnSave.Image = (Image)resources.GetObject("btnSave.Image");
			btnSave.ImageTransparentColor = Color.Magenta;
			btnSave.Name = "btnSave";
			btnSave.Size = new Size(54, 22);
			btnSave.Text = "Save";
			// 
			// sepCompInfo
			// 
			sepCompInfo.Name = "sepCompInfo";
			sepCompInfo.Size = new Size(6, 25);
			// 
			// btnCompanyInfo
			// 
			btnCompanyInfo.Image = (Image)resources.GetObject("btnCompanyInfo.Image");
			btnCompanyInfo.ImageTransparentColor = Color.Magenta;
			btnCompanyInfo.Name = "btnCompanyInfo";
			btnCompanyInfo.Size = new Size(103, 22);
			btnCompanyInfo.Text = "Company Info";
			// 
			// sepDocType
			// 
			sepDocType.Name = "sepDocType";
			sepDocType.Size = new Size(6, 25);
			// 
			// pnlRTF
			// 
			pnlRTF.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			pnlRTF.AutoScroll = true;
			pnlRTF.AutoScrollMargin = new Size(24, 24);
			pnlRTF.BackColor = Color.LightGray;
			pnlRTF.Location = new Point(2, 28);
			pnlRTF.Name = "pnlRTF";
			pnlRTF.Size = new Size(912, 609);
			pnlRTF.TabIndex = 5;
			// 
			// StatusStrip1
			// 
			StatusStrip1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			StatusStrip1.ImageScalingSize = new Size(20, 20);
			StatusStrip1.Items.AddRange(new ToolStripItem[] { lblDocTitle });
			StatusStrip1.Location = new Point(0, 640);
			StatusStrip1.Name = "StatusStrip1";
			StatusStrip1.Size = new Size(924, 22);
			StatusStrip1.TabIndex = 6;
			StatusStrip1.Text = "StatusStrip1";
			// 
			// lblDocTitle
			// 
			lblDocTitle.Name = "lblDocTitle";
			lblDocTitle.Size = new Size(92, 17);
			lblDocTitle.Text = "New Document";
			// 
			// dlgDocWriter
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			ClientSize = new Size(924, 662);
			Controls.Add(pnlRTF);
			Controls.Add(StatusStrip1);
			Controls.Add(ToolStrip1);
			DoubleBuffered = true;
			Font = new Font("Arial", 9F);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Margin = new Padding(4);
			Name = "dlgDocWriter";
			StartPosition = FormStartPosition.Manual;
			Text = "Doc Writer";
			ToolStrip1.ResumeLayout(false);
			ToolStrip1.PerformLayout();
			StatusStrip1.ResumeLayout(false);
			StatusStrip1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();

		}

		/// <summary>
		/// Backing fields for the four buttons whose properties attach Click handlers; assigning
		/// these fields directly would leave the handlers on the old button.
		/// </summary>
		private System.Windows.Forms.ToolStripButton _btnOK;
		private System.Windows.Forms.ToolStripButton _btnCancel;
		private System.Windows.Forms.ToolStripButton _btnSave;
		private System.Windows.Forms.ToolStripButton _btnCompanyInfo;

		internal virtual System.Windows.Forms.ToolStrip ToolStrip1 { get; set; }
		/// <summary>
		/// Each assignment detaches btnOK_Click from the previous button and attaches it to the new
		/// one, so assigning null leaves OK unwired.
		/// </summary>
		internal virtual System.Windows.Forms.ToolStripButton btnOK
		{
			get
			{
				return _btnOK;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler obj = btnOK_Click;
				var withEventsField_btnOK = _btnOK;
				if (withEventsField_btnOK != null)
				{
					withEventsField_btnOK.Click -= obj;
				}

				_btnOK = value;
				withEventsField_btnOK = _btnOK;
				if (withEventsField_btnOK != null)
				{
					withEventsField_btnOK.Click += obj;
				}
			}
		}

		internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator1 { get; set; }
		/// <summary>
		/// SetupInterface adds the editor to this panel and replaces its LightGray background with
		/// WhiteSmoke.
		/// </summary>
		internal virtual System.Windows.Forms.Panel pnlRTF { get; set; }
		internal virtual System.Windows.Forms.StatusStrip StatusStrip1 { get; set; }
		internal virtual System.Windows.Forms.ToolStripStatusLabel lblDocTitle { get; set; }
		/// <summary>
		/// Same wiring for btnCancel_Click.
		/// </summary>
		internal virtual System.Windows.Forms.ToolStripButton btnCancel
		{
			get
			{
				return _btnCancel;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler obj = btnCancel_Click;
				var withEventsField_btnCancel = _btnCancel;
				if (withEventsField_btnCancel != null)
				{
					withEventsField_btnCancel.Click -= obj;
				}

				_btnCancel = value;
				withEventsField_btnCancel = _btnCancel;
				if (withEventsField_btnCancel != null)
				{
					withEventsField_btnCancel.Click += obj;
				}
			}
		}

		internal virtual System.Windows.Forms.ToolStripSeparator sepSave { get; set; }
		/// <summary>
		/// Same wiring for btnSave_Click; SetupInterface always makes this button visible.
		/// </summary>
		internal virtual System.Windows.Forms.ToolStripButton btnSave
		{
			get
			{
				return _btnSave;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler obj = btnSave_Click;
				var withEventsField_btnSave = _btnSave;
				if (withEventsField_btnSave != null)
				{
					withEventsField_btnSave.Click -= obj;
				}

				_btnSave = value;
				withEventsField_btnSave = _btnSave;
				if (withEventsField_btnSave != null)
				{
					withEventsField_btnSave.Click += obj;
				}
			}
		}

		internal virtual System.Windows.Forms.ToolStripSeparator sepCompInfo { get; set; }
		/// <summary>
		/// Same wiring for btnCompanyInfo_Click; this button is hidden while a single RTF field is
		/// edited.
		/// </summary>
		internal virtual System.Windows.Forms.ToolStripButton btnCompanyInfo
		{
			get
			{
				return _btnCompanyInfo;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler obj = btnCompanyInfo_Click;
				var withEventsField_btnCompanyInfo = _btnCompanyInfo;
				if (withEventsField_btnCompanyInfo != null)
				{
					withEventsField_btnCompanyInfo.Click -= obj;
				}

				_btnCompanyInfo = value;
				withEventsField_btnCompanyInfo = _btnCompanyInfo;
				if (withEventsField_btnCompanyInfo != null)
				{
					withEventsField_btnCompanyInfo.Click += obj;
				}
			}
		}

		/// <summary>
		/// Hidden together with Company Info while a single RTF field is edited.
		/// </summary>
		internal virtual System.Windows.Forms.ToolStripSeparator sepDocType { get; set; }
	}
}
