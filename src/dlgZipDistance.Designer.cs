using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
  [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
  internal partial class dlgZipDistance : baseDlg
  {
      //Form overrides dispose to clean up the component list.
      [System.Diagnostics.DebuggerNonUserCode()]
      protected override void Dispose(bool disposing)
      {
          try
          {
              if (disposing && this.components != null)
              {
                  this.components.Dispose();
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
      [System.Diagnostics.DebuggerStepThrough()]
      private void InitializeComponent()
      {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgZipDistance));
        this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
        this.btnOK = new System.Windows.Forms.ToolStripButton();
        this.btnCancel = new System.Windows.Forms.ToolStripButton();
        this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.Label2 = new System.Windows.Forms.Label();
        this.TextBox2 = new System.Windows.Forms.TextBox();
        this.Label3 = new System.Windows.Forms.Label();
        this.TextBox1 = new System.Windows.Forms.TextBox();
        this.sepCancel = new System.Windows.Forms.ToolStripSeparator();
        ToolStrip1.SuspendLayout();
        TableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        //
        //ToolStrip1
        //
        ToolStrip1.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnOK, sepCancel, btnCancel});
        ToolStrip1.Location = new System.Drawing.Point(0, 0);
        ToolStrip1.Name = "ToolStrip1";
        ToolStrip1.Size = new System.Drawing.Size(348, 25);
        ToolStrip1.TabIndex = 3;
        ToolStrip1.Text = "ToolStrip1";
        //
        //btnOK
        //
        btnOK.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        btnOK.Image = (System.Drawing.Image)resources.GetObject("btnOK.Image");
        btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
        btnOK.Name = "btnOK";
        btnOK.Size = new System.Drawing.Size(77, 22);
        btnOK.Text = "Continue";
        //
        //btnCancel
        //
        btnCancel.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(50, 22);
        btnCancel.Text = "Cancel";
        //
        //TableLayoutPanel1
        //
        TableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        TableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
        TableLayoutPanel1.ColumnCount = 3;
        TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        TableLayoutPanel1.Controls.Add(Label2, 0, 0);
        TableLayoutPanel1.Controls.Add(TextBox2, 1, 1);
        TableLayoutPanel1.Controls.Add(Label3, 0, 1);
        TableLayoutPanel1.Controls.Add(TextBox1, 1, 0);
        TableLayoutPanel1.Location = new System.Drawing.Point(10, 38);
        TableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
        TableLayoutPanel1.Name = "TableLayoutPanel1";
        TableLayoutPanel1.RowCount = 3;
        TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10f));
        TableLayoutPanel1.Size = new System.Drawing.Size(332, 70);
        TableLayoutPanel1.TabIndex = 2;
        //
        //Label2
        //
        Label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
        Label2.AutoSize = true;
        Label2.BackColor = System.Drawing.Color.Transparent;
        Label2.ForeColor = System.Drawing.Color.Black;
        Label2.Location = new System.Drawing.Point(2, 5);
        Label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        Label2.Name = "Label2";
        Label2.Size = new System.Drawing.Size(134, 15);
        Label2.TabIndex = 25;
        Label2.Text = "Enter Starting Zip Code";
        //
        //TextBox2
        //
        TextBox2.BackColor = System.Drawing.Color.White;
        TextBox2.ForeColor = System.Drawing.Color.Black;
        TextBox2.Location = new System.Drawing.Point(161, 27);
        TextBox2.Margin = new System.Windows.Forms.Padding(2);
        TextBox2.Name = "TextBox2";
        TextBox2.Size = new System.Drawing.Size(125, 21);
        TextBox2.TabIndex = 1;
        //
        //Label3
        //
        Label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
        Label3.AutoSize = true;
        Label3.BackColor = System.Drawing.Color.Transparent;
        Label3.ForeColor = System.Drawing.Color.Black;
        Label3.Location = new System.Drawing.Point(2, 30);
        Label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        Label3.Name = "Label3";
        Label3.Size = new System.Drawing.Size(155, 15);
        Label3.TabIndex = 26;
        Label3.Text = "Enter Destination Zip Code";
        //
        //TextBox1
        //
        TextBox1.BackColor = System.Drawing.Color.White;
        TextBox1.ForeColor = System.Drawing.Color.Black;
        TextBox1.Location = new System.Drawing.Point(161, 2);
        TextBox1.Margin = new System.Windows.Forms.Padding(2);
        TextBox1.Name = "TextBox1";
        TextBox1.Size = new System.Drawing.Size(125, 21);
        TextBox1.TabIndex = 0;
        //
        //sepCancel
        //
        sepCancel.Name = "sepCancel";
        sepCancel.Size = new System.Drawing.Size(6, 25);
        //
        //dlgZipDistance
        //
        AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        ClientSize = new System.Drawing.Size(348, 115);
        this.Controls.Add(ToolStrip1);
        this.Controls.Add(TableLayoutPanel1);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Arial", 9f);
        this.Margin = new System.Windows.Forms.Padding(2);
        Name = "dlgZipDistance";
        Text = "Choose Start/Destination Zip Codes";
        ToolStrip1.ResumeLayout(false);
        ToolStrip1.PerformLayout();
        TableLayoutPanel1.ResumeLayout(false);
        TableLayoutPanel1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
      }

      private System.Windows.Forms.ToolStrip _ToolStrip1;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal virtual System.Windows.Forms.ToolStrip ToolStrip1
      {
          get
          {
              return _ToolStrip1;
          }

          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          set
          {
              _ToolStrip1 = value;
          }
      }

      private System.Windows.Forms.ToolStripButton _btnOK;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal virtual System.Windows.Forms.ToolStripButton btnOK
      {
          get
          {
              return _btnOK;
          }

          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          set
          {
              System.EventHandler value_Click = this.btnOK_Click;
              var withBlock = _btnOK;
              if (withBlock != null)
                  withBlock.Click -= value_Click;
              _btnOK = value;
              withBlock = _btnOK;
              if (withBlock != null)
                  withBlock.Click += value_Click;
          }
      }

      private System.Windows.Forms.ToolStripButton _btnCancel;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal virtual System.Windows.Forms.ToolStripButton btnCancel
      {
          get
          {
              return _btnCancel;
          }

          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          set
          {
              System.EventHandler value_Click = this.btnCancel_Click;
              var withBlock = _btnCancel;
              if (withBlock != null)
                  withBlock.Click -= value_Click;
              _btnCancel = value;
              withBlock = _btnCancel;
              if (withBlock != null)
                  withBlock.Click += value_Click;
          }
      }

      private System.Windows.Forms.TableLayoutPanel _TableLayoutPanel1;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel1
      {
          get
          {
              return _TableLayoutPanel1;
          }

          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          set
          {
              _TableLayoutPanel1 = value;
          }
      }

      private System.Windows.Forms.Label _Label2;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal virtual System.Windows.Forms.Label Label2
      {
          get
          {
              return _Label2;
          }

          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          set
          {
              _Label2 = value;
          }
      }

      private System.Windows.Forms.TextBox _TextBox2;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal virtual System.Windows.Forms.TextBox TextBox2
      {
          get
          {
              return _TextBox2;
          }

          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          set
          {
              _TextBox2 = value;
          }
      }

      private System.Windows.Forms.Label _Label3;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal virtual System.Windows.Forms.Label Label3
      {
          get
          {
              return _Label3;
          }

          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          set
          {
              _Label3 = value;
          }
      }

      private System.Windows.Forms.TextBox _TextBox1;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal virtual System.Windows.Forms.TextBox TextBox1
      {
          get
          {
              return _TextBox1;
          }

          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          set
          {
              _TextBox1 = value;
          }
      }

      private System.Windows.Forms.ToolStripSeparator _sepCancel;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal virtual System.Windows.Forms.ToolStripSeparator sepCancel
      {
          get
          {
              return _sepCancel;
          }

          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          set
          {
              _sepCancel = value;
          }
      }
  }
}
