/*
 * Shows a modal prompt after a scan and reports the user's choice to the caller.
 * ShowScanConfirmation positions the form and shows it modally. When the dialog closes with OK, it
 * copies _userSelection into the caller's ref argument and returns true. Continue leaves that
 * value at "ok" and Re-Scan sets it to "scan", though both close with OK. Cancel or an exception
 * returns false and leaves the argument as it was.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
	internal partial class dlgScanOK : global::BaseCode6.baseDlg
	{

		public dlgScanOK()
		{
			// Set before the form is shown, so Continue reports "ok" without its handler touching
			// the field.
			_userSelection = "ok";
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}


		private string _userSelection;
		internal string UserSelection
		{
			get
			{
				return _userSelection;
			}
		}

		internal bool ShowScanConfirmation(ref string userSelection)
		{
			_retValue = false;

			try
			{
				_myName = "ScanOK.";

				this._allowEnterToCloseForm = true;
				this._isClosing = false;

				btnOK.Select();

				global::System.Windows.Forms.Form formToLocate = this;
				gForms.LocateMe(ref formToLocate, false, "", false, false);
				// Continue and Re-Scan both end here with OK; only _userSelection tells them
				// apart.
				if (this.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					userSelection = _userSelection;
					_retValue = true;
				}
				formToLocate = this;
				gForms.LocateMeSave(ref formToLocate, "");
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);

				_retValue = false;
				gLogs.WriteErrorLog(_myName + "ShowScanConfirmation:" + "\r\n" + e.Message, e.ToString(), false);
				ProjectData.ClearProjectError();
			}

			return _retValue;
		}

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgScanOK));
            this.Label8 = new System.Windows.Forms.Label();
            this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Label1 = new System.Windows.Forms.Label();
            this.btnScan = new System.Windows.Forms.Button();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.sepCancel = new System.Windows.Forms.ToolStripSeparator();
            this.TableLayoutPanel1.SuspendLayout();
            this.ToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label8
            // 
            this.Label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Label8.AutoSize = true;
            this.Label8.BackColor = System.Drawing.Color.Transparent;
            this.Label8.ForeColor = System.Drawing.Color.Black;
            this.Label8.Location = new System.Drawing.Point(109, 42);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(249, 15);
            this.Label8.TabIndex = 28;
            this.Label8.Text = "or click \'Cancel\' to discard the scanned item.";
            // 
            // TableLayoutPanel1
            // 
            this.TableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.TableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.TableLayoutPanel1.ColumnCount = 1;
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanel1.Controls.Add(this.Label1, 0, 0);
            this.TableLayoutPanel1.Controls.Add(this.Label8, 0, 1);
            this.TableLayoutPanel1.Controls.Add(this.btnScan, 0, 3);
            this.TableLayoutPanel1.Location = new System.Drawing.Point(30, 49);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            this.TableLayoutPanel1.RowCount = 5;
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel1.Size = new System.Drawing.Size(468, 141);
            this.TableLayoutPanel1.TabIndex = 0;
            // 
            // Label1
            // 
            this.Label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.ForeColor = System.Drawing.Color.Black;
            this.Label1.Location = new System.Drawing.Point(73, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(321, 42);
            this.Label1.TabIndex = 33;
            this.Label1.Text = "If the scan was successful, click \'OK\', else click \'Re-Scan\' to scan the item aga" +
    "in,";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnScan
            // 
            this.btnScan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnScan.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScan.Location = new System.Drawing.Point(174, 80);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(120, 28);
            this.btnScan.TabIndex = 0;
            this.btnScan.TabStop = false;
            this.btnScan.Text = "   Re-Scan";
            this.btnScan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnScan.UseVisualStyleBackColor = true;
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOK,
            this.sepCancel,this.btnCancel});
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(532, 25);
            this.ToolStrip1.TabIndex = 513;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 22);
            this.btnOK.Text = "Continue";
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 22);
            this.btnCancel.Text = "Cancel";
            // 
            // sepCancel
            // 
            this.sepCancel.Name = "sepCancel";
            this.sepCancel.Size = new System.Drawing.Size(6, 25);
            // 
            // dlgScanOK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(532, 195);
            this.ControlBox = false;
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.TableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgScanOK";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Verify Scan Results";
            this.TableLayoutPanel1.ResumeLayout(false);
            this.TableLayoutPanel1.PerformLayout();
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private void btnScan_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The caller sees true plus "scan" and must test the string to decide on a rescan.
				_userSelection = "scan";
				_OKToClose = true;
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The shown ValidateInput yields true unless its body throws.
				if (ValidateInput())
				{
					_isClosing = true;
					DialogResult = System.Windows.Forms.DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				ProjectData.ClearProjectError();
				_isClosing = true;
				// A Cancel result makes ShowScanConfirmation return false without writing the
				// caller's string.
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		private bool ValidateInput()
		{
			bool validateInputRet = default;

			try
			{
				validateInputRet = true;
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				validateInputRet = false;

				gLogs.WriteErrorLog("ValidateInput:" + "\r\n" + e.Message, e.ToString(), false);
				ProjectData.ClearProjectError();
			}
			return validateInputRet;

		}

	}
}
