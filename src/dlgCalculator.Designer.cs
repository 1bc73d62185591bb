using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
	[DesignerGenerated()]
	internal partial class dlgCalculator : BaseCode6.baseDlg
	{
		
		// Form overrides dispose to clean up the component list.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgCalculator));
			this.txtResults = new System.Windows.Forms.TextBox();
			this.Button1 = new System.Windows.Forms.Button();
			this.Button2 = new System.Windows.Forms.Button();
			this.Button3 = new System.Windows.Forms.Button();
			this.Button4 = new System.Windows.Forms.Button();
			this.Button5 = new System.Windows.Forms.Button();
			this.Button6 = new System.Windows.Forms.Button();
			this.Button7 = new System.Windows.Forms.Button();
			this.Button8 = new System.Windows.Forms.Button();
			this.Button9 = new System.Windows.Forms.Button();
			this.Button10 = new System.Windows.Forms.Button();
			this.btnAst = new System.Windows.Forms.Button();
			this.btnDiv = new System.Windows.Forms.Button();
			this.btnMinus = new System.Windows.Forms.Button();
			this.btnPlus = new System.Windows.Forms.Button();
			this.btnPeriod = new System.Windows.Forms.Button();
			this.btnPlusMinus = new System.Windows.Forms.Button();
			this.btnEquals = new System.Windows.Forms.Button();
			this.btnPercent = new System.Windows.Forms.Button();
			this.btnCE = new System.Windows.Forms.Button();
			this.btnC = new System.Windows.Forms.Button();
			this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnOK = new System.Windows.Forms.ToolStripButton();
			sepCancel = new System.Windows.Forms.ToolStripSeparator();
			this.btnCancel = new System.Windows.Forms.ToolStripButton();
			this.txtKeys = new System.Windows.Forms.TextBox();
			this.TableLayoutPanel1.SuspendLayout();
			this.ToolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtResults
			// 
			this.txtResults.BackColor = System.Drawing.Color.White;
			this.txtResults.Font = new System.Drawing.Font("Arial", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.txtResults.ForeColor = System.Drawing.Color.Black;
			this.txtResults.Location = new System.Drawing.Point(9, 31);
			this.txtResults.Name = "txtResults";
			this.txtResults.ReadOnly = true;
			this.txtResults.Size = new System.Drawing.Size(234, 25);
			this.txtResults.TabIndex = 3;
			this.txtResults.TabStop = false;
			this.txtResults.TextAlign = HorizontalAlignment.Right;
			this.txtResults.WordWrap = false;
			// 
			// Button1
			// 
			Button1.AutoSize = true;
			this.Button1.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.Button1.Location = new System.Drawing.Point(3, 87);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(42, 36);
			this.Button1.TabIndex = 6;
			this.Button1.Text = "1";
			this.Button1.UseVisualStyleBackColor = true;
			// 
			// Button2
			// 
			Button2.AutoSize = true;
			this.Button2.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.Button2.Location = new System.Drawing.Point(51, 87);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(42, 36);
			this.Button2.TabIndex = 7;
			this.Button2.Text = "2";
			this.Button2.UseVisualStyleBackColor = true;
			// 
			// Button3
			// 
			Button3.AutoSize = true;
			this.Button3.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.Button3.Location = new System.Drawing.Point(99, 87);
			this.Button3.Name = "Button3";
			this.Button3.Size = new System.Drawing.Size(42, 36);
			this.Button3.TabIndex = 8;
			this.Button3.Text = "3";
			this.Button3.UseVisualStyleBackColor = true;
			// 
			// Button4
			// 
			Button4.AutoSize = true;
			this.Button4.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.Button4.Location = new System.Drawing.Point(3, 45);
			this.Button4.Name = "Button4";
			this.Button4.Size = new System.Drawing.Size(42, 36);
			this.Button4.TabIndex = 3;
			this.Button4.Text = "4";
			this.Button4.UseVisualStyleBackColor = true;
			// 
			// Button5
			// 
			Button5.AutoSize = true;
			this.Button5.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.Button5.Location = new System.Drawing.Point(51, 45);
			this.Button5.Name = "Button5";
			this.Button5.Size = new System.Drawing.Size(42, 36);
			this.Button5.TabIndex = 4;
			this.Button5.Text = "5";
			this.Button5.UseVisualStyleBackColor = true;
			// 
			// Button6
			// 
			Button6.AutoSize = true;
			this.Button6.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.Button6.Location = new System.Drawing.Point(99, 45);
			this.Button6.Name = "Button6";
			this.Button6.Size = new System.Drawing.Size(42, 36);
			this.Button6.TabIndex = 5;
			this.Button6.Text = "6";
			this.Button6.UseVisualStyleBackColor = true;
			// 
			// Button7
			// 
			Button7.AutoSize = true;
			this.Button7.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.Button7.Location = new System.Drawing.Point(3, 3);
			this.Button7.Name = "Button7";
			this.Button7.Size = new System.Drawing.Size(42, 36);
			this.Button7.TabIndex = 0;
			this.Button7.Text = "7";
			this.Button7.UseVisualStyleBackColor = true;
			// 
			// Button8
			// 
			Button8.AutoSize = true;
			this.Button8.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.Button8.Location = new System.Drawing.Point(51, 3);
			this.Button8.Name = "Button8";
			this.Button8.Size = new System.Drawing.Size(42, 36);
			this.Button8.TabIndex = 1;
			this.Button8.Text = "8";
			this.Button8.UseVisualStyleBackColor = true;
			// 
			// Button9
			// 
			Button9.AutoSize = true;
			this.Button9.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.Button9.Location = new System.Drawing.Point(99, 3);
			this.Button9.Name = "Button9";
			this.Button9.Size = new System.Drawing.Size(42, 36);
			this.Button9.TabIndex = 2;
			this.Button9.Text = "9";
			this.Button9.UseVisualStyleBackColor = true;
			// 
			// Button10
			// 
			Button10.AutoSize = true;
			this.Button10.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.Button10.Location = new System.Drawing.Point(3, 129);
			this.Button10.Name = "Button10";
			this.Button10.Size = new System.Drawing.Size(42, 36);
			this.Button10.TabIndex = 9;
			this.Button10.Text = "0";
			this.Button10.UseVisualStyleBackColor = true;
			// 
			// btnAst
			// 
			this.btnAst.AutoSize = true;
			this.btnAst.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.btnAst.Location = new System.Drawing.Point(147, 45);
			this.btnAst.Name = "btnAst";
			this.btnAst.Size = new System.Drawing.Size(42, 36);
			this.btnAst.TabIndex = 13;
			this.btnAst.Text = "*";
			this.btnAst.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnAst.UseVisualStyleBackColor = true;
			// 
			// btnDiv
			// 
			this.btnDiv.AutoSize = true;
			this.btnDiv.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.btnDiv.Location = new System.Drawing.Point(147, 3);
			this.btnDiv.Name = "btnDiv";
			this.btnDiv.Size = new System.Drawing.Size(42, 36);
			this.btnDiv.TabIndex = 12;
			this.btnDiv.Text = "/";
			this.btnDiv.UseVisualStyleBackColor = true;
			// 
			// btnMinus
			// 
			this.btnMinus.AutoSize = true;
			this.btnMinus.Font = new System.Drawing.Font("Arial", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.btnMinus.Location = new System.Drawing.Point(147, 87);
			this.btnMinus.Name = "btnMinus";
			this.btnMinus.Size = new System.Drawing.Size(42, 36);
			this.btnMinus.TabIndex = 14;
			this.btnMinus.Text = "-";
			this.btnMinus.UseVisualStyleBackColor = true;
			// 
			// btnPlus
			// 
			this.btnPlus.AutoSize = true;
			this.btnPlus.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.btnPlus.Location = new System.Drawing.Point(147, 129);
			this.btnPlus.Name = "btnPlus";
			this.btnPlus.Size = new System.Drawing.Size(42, 36);
			this.btnPlus.TabIndex = 15;
			this.btnPlus.Text = "+";
			this.btnPlus.UseVisualStyleBackColor = true;
			// 
			// btnPeriod
			// 
			this.btnPeriod.AutoSize = true;
			this.btnPeriod.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.btnPeriod.Location = new System.Drawing.Point(99, 129);
			this.btnPeriod.Name = "btnPeriod";
			this.btnPeriod.Size = new System.Drawing.Size(42, 36);
			this.btnPeriod.TabIndex = 11;
			this.btnPeriod.Text = ".";
			this.btnPeriod.UseVisualStyleBackColor = true;
			// 
			// btnPlusMinus
			// 
			this.btnPlusMinus.AutoSize = true;
			this.btnPlusMinus.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.btnPlusMinus.Location = new System.Drawing.Point(51, 129);
			this.btnPlusMinus.Name = "btnPlusMinus";
			this.btnPlusMinus.Size = new System.Drawing.Size(42, 36);
			this.btnPlusMinus.TabIndex = 10;
			this.btnPlusMinus.Text = "+/-";
			this.btnPlusMinus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnPlusMinus.UseVisualStyleBackColor = true;
			// 
			// btnEquals
			// 
			this.btnEquals.AutoSize = true;
			this.btnEquals.BackColor = System.Drawing.Color.Transparent;
			this.btnEquals.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.btnEquals.Location = new System.Drawing.Point(195, 129);
			this.btnEquals.Name = "btnEquals";
			this.btnEquals.Size = new System.Drawing.Size(42, 36);
			this.btnEquals.TabIndex = 19;
			this.btnEquals.Text = "=";
			this.btnEquals.UseVisualStyleBackColor = false;
			// 
			// btnPercent
			// 
			this.btnPercent.AutoSize = true;
			this.btnPercent.BackColor = System.Drawing.Color.Transparent;
			this.btnPercent.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.btnPercent.Location = new System.Drawing.Point(195, 87);
			this.btnPercent.Name = "btnPercent";
			this.btnPercent.Size = new System.Drawing.Size(42, 36);
			this.btnPercent.TabIndex = 18;
			this.btnPercent.Text = "%";
			this.btnPercent.UseVisualStyleBackColor = false;
			// 
			// btnCE
			// 
			this.btnCE.AutoSize = true;
			this.btnCE.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.btnCE.Location = new System.Drawing.Point(195, 45);
			this.btnCE.Name = "btnCE";
			this.btnCE.Size = new System.Drawing.Size(42, 36);
			this.btnCE.TabIndex = 17;
			this.btnCE.Text = "CE";
			this.btnCE.UseVisualStyleBackColor = true;
			// 
			// btnC
			// 
			this.btnC.AutoSize = true;
			this.btnC.Font = new System.Drawing.Font("Arial Narrow", (float)11.25D, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.btnC.Location = new System.Drawing.Point(195, 3);
			this.btnC.Name = "btnC";
			this.btnC.Size = new System.Drawing.Size(42, 36);
			this.btnC.TabIndex = 16;
			this.btnC.Text = "C";
			this.btnC.UseVisualStyleBackColor = true;
			// 
			// TableLayoutPanel1
			// 
			this.TableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.TableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			TableLayoutPanel1.ColumnCount = 5;
			TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.TableLayoutPanel1.Controls.Add(Button7, 0, 0);
			this.TableLayoutPanel1.Controls.Add(this.btnEquals, 4, 3);
			this.TableLayoutPanel1.Controls.Add(this.btnPercent, 4, 2);
			this.TableLayoutPanel1.Controls.Add(this.btnPlus, 3, 3);
			this.TableLayoutPanel1.Controls.Add(this.btnPeriod, 2, 3);
			this.TableLayoutPanel1.Controls.Add(this.btnPlusMinus, 1, 3);
			this.TableLayoutPanel1.Controls.Add(this.btnCE, 4, 1);
			this.TableLayoutPanel1.Controls.Add(this.btnC, 4, 0);
			this.TableLayoutPanel1.Controls.Add(Button8, 1, 0);
			this.TableLayoutPanel1.Controls.Add(Button9, 2, 0);
			this.TableLayoutPanel1.Controls.Add(this.btnDiv, 3, 0);
			this.TableLayoutPanel1.Controls.Add(this.btnMinus, 3, 2);
			this.TableLayoutPanel1.Controls.Add(Button4, 0, 1);
			this.TableLayoutPanel1.Controls.Add(Button3, 2, 2);
			this.TableLayoutPanel1.Controls.Add(Button1, 0, 2);
			this.TableLayoutPanel1.Controls.Add(Button2, 1, 2);
			this.TableLayoutPanel1.Controls.Add(Button10, 0, 3);
			this.TableLayoutPanel1.Controls.Add(this.btnAst, 3, 1);
			this.TableLayoutPanel1.Controls.Add(Button5, 1, 1);
			this.TableLayoutPanel1.Controls.Add(Button6, 2, 1);
			this.TableLayoutPanel1.Location = new System.Drawing.Point(6, 86);
			this.TableLayoutPanel1.Name = "TableLayoutPanel1";
			TableLayoutPanel1.RowCount = 4;
			TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLayoutPanel1.Size = new System.Drawing.Size(243, 173);
			this.TableLayoutPanel1.TabIndex = 0;
			// 
			// ToolStrip1
			// 
			ToolStrip1.Items.AddRange(new ToolStripItem[] {this.btnOK, sepCancel, this.btnCancel});
			this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new System.Drawing.Size(254, 25);
			this.ToolStrip1.TabIndex = 5;
			this.ToolStrip1.Text = "ToolStrip1";
			// 
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font("Arial", (float)9.0F, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.btnOK.Image = (System.Drawing.Image)resources.GetObject("btnOK.Image");
			this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(77, 22);
			this.btnOK.Text = "Continue";
			// 
			// sepCancel
			// 
			sepCancel.Name = "sepCancel";
			sepCancel.Size = new System.Drawing.Size(6, 25);
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Arial", (float)9.0F, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(50, 22);
			this.btnCancel.Text = "Cancel";
			// 
			// txtKeys
			// 
			this.txtKeys.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtKeys.Font = new System.Drawing.Font("Arial", (float)9.0F, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular), System.Drawing.GraphicsUnit.Point, (byte)(0));
			this.txtKeys.ForeColor = System.Drawing.Color.DimGray;
			this.txtKeys.Location = new System.Drawing.Point(9, 59);
			this.txtKeys.Name = "txtKeys";
			this.txtKeys.ReadOnly = true;
			this.txtKeys.Size = new System.Drawing.Size(234, 21);
			this.txtKeys.TabIndex = 6;
			this.txtKeys.TabStop = false;
			this.txtKeys.TextAlign = HorizontalAlignment.Right;
			this.txtKeys.WordWrap = false;
			// 
			// dlgCalculator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF((float)96.0F, (float)96.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(254, 263);
			this.Controls.Add(this.txtKeys);
			this.Controls.Add(this.ToolStrip1);
			this.Controls.Add(this.TableLayoutPanel1);
			this.Controls.Add(this.txtResults);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", (float)9.0F);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgCalculator";
			this.Text = "Calculator";
			this.TableLayoutPanel1.ResumeLayout(false);
			this.TableLayoutPanel1.PerformLayout();
			this.ToolStrip1.ResumeLayout(false);
			this.ToolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		internal virtual System.Windows.Forms.TextBox txtResults
		{
			get
			{
				return _txtResults;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				KeyEventHandler value1 = TextKeyDown;
				if (_txtResults != null)
				{
					_txtResults.KeyDown -= value1;
				}
				_txtResults = value;
				if (_txtResults != null)
				{
					_txtResults.KeyDown += value1;
				}
			}
		}
		private System.Windows.Forms.TextBox _txtResults;
		internal virtual System.Windows.Forms.Button Button1
		{
			get
			{
				return _Button1;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = NumberButtonClick;
				if (_Button1 != null)
				{
					_Button1.Click -= value1;
				}
				_Button1 = value;
				if (_Button1 != null)
				{
					_Button1.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _Button1;
		internal virtual System.Windows.Forms.Button Button2
		{
			get
			{
				return _Button2;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = NumberButtonClick;
				if (_Button2 != null)
				{
					_Button2.Click -= value1;
				}
				_Button2 = value;
				if (_Button2 != null)
				{
					_Button2.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _Button2;
		internal virtual System.Windows.Forms.Button Button3
		{
			get
			{
				return _Button3;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = NumberButtonClick;
				if (_Button3 != null)
				{
					_Button3.Click -= value1;
				}
				_Button3 = value;
				if (_Button3 != null)
				{
					_Button3.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _Button3;
		internal virtual System.Windows.Forms.Button Button4
		{
			get
			{
				return _Button4;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = NumberButtonClick;
				if (_Button4 != null)
				{
					_Button4.Click -= value1;
				}
				_Button4 = value;
				if (_Button4 != null)
				{
					_Button4.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _Button4;
		internal virtual System.Windows.Forms.Button Button5
		{
			get
			{
				return _Button5;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = NumberButtonClick;
				if (_Button5 != null)
				{
					_Button5.Click -= value1;
				}
				_Button5 = value;
				if (_Button5 != null)
				{
					_Button5.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _Button5;
		internal virtual System.Windows.Forms.Button Button6
		{
			get
			{
				return _Button6;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = NumberButtonClick;
				if (_Button6 != null)
				{
					_Button6.Click -= value1;
				}
				_Button6 = value;
				if (_Button6 != null)
				{
					_Button6.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _Button6;
		internal virtual System.Windows.Forms.Button Button7
		{
			get
			{
				return _Button7;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = NumberButtonClick;
				if (_Button7 != null)
				{
					_Button7.Click -= value1;
				}
				_Button7 = value;
				if (_Button7 != null)
				{
					_Button7.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _Button7;
		internal virtual System.Windows.Forms.Button Button8
		{
			get
			{
				return _Button8;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = NumberButtonClick;
				if (_Button8 != null)
				{
					_Button8.Click -= value1;
				}
				_Button8 = value;
				if (_Button8 != null)
				{
					_Button8.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _Button8;
		internal virtual System.Windows.Forms.Button Button9
		{
			get
			{
				return _Button9;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = NumberButtonClick;
				if (_Button9 != null)
				{
					_Button9.Click -= value1;
				}
				_Button9 = value;
				if (_Button9 != null)
				{
					_Button9.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _Button9;
		internal virtual System.Windows.Forms.Button Button10
		{
			get
			{
				return _Button10;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = NumberButtonClick;
				if (_Button10 != null)
				{
					_Button10.Click -= value1;
				}
				_Button10 = value;
				if (_Button10 != null)
				{
					_Button10.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _Button10;
		internal virtual System.Windows.Forms.Button btnAst
		{
			get
			{
				return _btnAst;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = OperatorButtonClick;
				if (_btnAst != null)
				{
					_btnAst.Click -= value1;
				}
				_btnAst = value;
				if (_btnAst != null)
				{
					_btnAst.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _btnAst;
		internal virtual System.Windows.Forms.Button btnDiv
		{
			get
			{
				return _btnDiv;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = OperatorButtonClick;
				if (_btnDiv != null)
				{
					_btnDiv.Click -= value1;
				}
				_btnDiv = value;
				if (_btnDiv != null)
				{
					_btnDiv.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _btnDiv;
		internal virtual System.Windows.Forms.Button btnMinus
		{
			get
			{
				return _btnMinus;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = OperatorButtonClick;
				if (_btnMinus != null)
				{
					_btnMinus.Click -= value1;
				}
				_btnMinus = value;
				if (_btnMinus != null)
				{
					_btnMinus.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _btnMinus;
		internal virtual System.Windows.Forms.Button btnPlus
		{
			get
			{
				return _btnPlus;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = OperatorButtonClick;
				if (_btnPlus != null)
				{
					_btnPlus.Click -= value1;
				}
				_btnPlus = value;
				if (_btnPlus != null)
				{
					_btnPlus.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _btnPlus;
		internal virtual System.Windows.Forms.Button btnPeriod
		{
			get
			{
				return _btnPeriod;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = NumberButtonClick;
				if (_btnPeriod != null)
				{
					_btnPeriod.Click -= value1;
				}
				_btnPeriod = value;
				if (_btnPeriod != null)
				{
					_btnPeriod.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _btnPeriod;
		internal virtual System.Windows.Forms.Button btnPlusMinus
		{
			get
			{
				return _btnPlusMinus;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = OperatorButtonClick;
				if (_btnPlusMinus != null)
				{
					_btnPlusMinus.Click -= value1;
				}
				_btnPlusMinus = value;
				if (_btnPlusMinus != null)
				{
					_btnPlusMinus.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _btnPlusMinus;
		internal virtual System.Windows.Forms.Button btnEquals
		{
			get
			{
				return _btnEquals;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = OperatorButtonClick;
				if (_btnEquals != null)
				{
					_btnEquals.Click -= value1;
				}
				_btnEquals = value;
				if (_btnEquals != null)
				{
					_btnEquals.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _btnEquals;
		internal virtual System.Windows.Forms.Button btnPercent
		{
			get
			{
				return _btnPercent;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = OperatorButtonClick;
				if (_btnPercent != null)
				{
					_btnPercent.Click -= value1;
				}
				_btnPercent = value;
				if (_btnPercent != null)
				{
					_btnPercent.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _btnPercent;
		internal virtual System.Windows.Forms.Button btnCE
		{
			get
			{
				return _btnCE;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = OperatorButtonClick;
				if (_btnCE != null)
				{
					_btnCE.Click -= value1;
				}
				_btnCE = value;
				if (_btnCE != null)
				{
					_btnCE.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _btnCE;
		internal virtual System.Windows.Forms.Button btnC
		{
			get
			{
				return _btnC;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = OperatorButtonClick;
				if (_btnC != null)
				{
					_btnC.Click -= value1;
				}
				_btnC = value;
				if (_btnC != null)
				{
					_btnC.Click += value1;
				}
			}
		}
		private System.Windows.Forms.Button _btnC;
		
		internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel1
		{
			get
			{
				return withEventsField_TableLayoutPanel1;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				withEventsField_TableLayoutPanel1 = value;
			}
		}
		private System.Windows.Forms.TableLayoutPanel withEventsField_TableLayoutPanel1;
		internal virtual System.Windows.Forms.ToolStrip ToolStrip1
		{
			get
			{
				return withEventsField_ToolStrip1;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				withEventsField_ToolStrip1 = value;
			}
		}
		private System.Windows.Forms.ToolStrip withEventsField_ToolStrip1;
		internal virtual System.Windows.Forms.ToolStripButton btnOK
		{
			get
			{
				return _btnOK;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = btnOK_Click;
				if (_btnOK != null)
				{
					_btnOK.Click -= value1;
				}
				_btnOK = value;
				if (_btnOK != null)
				{
					_btnOK.Click += value1;
				}
			}
		}
		private System.Windows.Forms.ToolStripButton _btnOK;
		internal virtual System.Windows.Forms.ToolStripButton btnCancel
		{
			get
			{
				return _btnCancel;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = btnCancel_Click;
				if (_btnCancel != null)
				{
					_btnCancel.Click -= value1;
				}
				_btnCancel = value;
				if (_btnCancel != null)
				{
					_btnCancel.Click += value1;
				}
			}
		}
		private System.Windows.Forms.ToolStripButton _btnCancel;
		internal virtual System.Windows.Forms.TextBox txtKeys
		{
			get
			{
				return withEventsField_txtKeys;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				withEventsField_txtKeys = value;
			}
		}
		private System.Windows.Forms.TextBox withEventsField_txtKeys;
		internal virtual System.Windows.Forms.ToolStripSeparator sepCancel
		{
			get
			{
				return withEventsField_sepCancel;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				withEventsField_sepCancel = value;
			}
		}
		private System.Windows.Forms.ToolStripSeparator withEventsField_sepCancel;
	}
}
