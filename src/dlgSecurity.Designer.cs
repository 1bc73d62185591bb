using BaseCode6;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    [DesignerGenerated()]
    partial class dlgSecurity
    {
        // Form overrides dispose to clean up the component list.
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgSecurity));
            ToolStrip1 = new ToolStrip();
            btnOK = new ToolStripButton();
            btnCancel = new ToolStripButton();
            txtLogin = new TextBox();
            lblPwd = new Label();
            btnPwd1 = new Button();
            Label1 = new Label();
            txtPwd = new TextBox();
            TableLayoutPanel1 = new TableLayoutPanel();
            Label2 = new Label();
            lblEmail = new Label();
            lblDBName = new Label();
            sepCancel = new ToolStripSeparator();
            ToolStrip1.SuspendLayout();
            TableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // ToolStrip1
            // 
            ToolStrip1.Items.AddRange(new ToolStripItem[] { btnOK, sepCancel, btnCancel });
            ToolStrip1.Location = new Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.Size = new Size(571, 25);
            ToolStrip1.TabIndex = 4;
            ToolStrip1.Text = "ToolStrip1";
            // 
            // btnOK
            // 
            btnOK.Font = new Font("Arial", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnOK.Image = (Image)resources.GetObject("btnOK.Image");
            btnOK.ImageTransparentColor = Color.Magenta;
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(44, 22);
            btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.Font = new Font("Arial", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnCancel.ImageTransparentColor = Color.Magenta;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(50, 22);
            btnCancel.Text = "Cancel";
            // 
            // txtLogin
            // 
            txtLogin.Anchor = AnchorStyles.Left;
            txtLogin.BackColor = Color.White;
            txtLogin.ForeColor = Color.Black;
            txtLogin.Location = new Point(119, 47);
            txtLogin.Name = "txtLogin";
            txtLogin.Size = new Size(233, 21);
            txtLogin.TabIndex = 0;
            // 
            // lblPwd
            // 
            lblPwd.Anchor = AnchorStyles.Left;
            lblPwd.AutoSize = true;
            lblPwd.BackColor = Color.Transparent;
            lblPwd.Location = new Point(3, 50);
            lblPwd.Name = "lblPwd";
            lblPwd.Size = new Size(110, 15);
            lblPwd.TabIndex = 8;
            lblPwd.Text = "Enter Login Name:";
            // 
            // btnPwd1
            // 
            btnPwd1.Anchor = AnchorStyles.Left;
            btnPwd1.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnPwd1.Image = (Image)resources.GetObject("btnPwd1.Image");
            btnPwd1.Location = new Point(358, 74);
            btnPwd1.Name = "btnPwd1";
            btnPwd1.Size = new Size(28, 28);
            btnPwd1.TabIndex = 2;
            btnPwd1.TabStop = false;
            btnPwd1.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            Label1.Anchor = AnchorStyles.Left;
            Label1.AutoSize = true;
            Label1.BackColor = Color.Transparent;
            Label1.Location = new Point(3, 80);
            Label1.Name = "Label1";
            Label1.Size = new Size(98, 15);
            Label1.TabIndex = 14;
            Label1.Text = "Enter Password:";
            // 
            // txtPwd
            // 
            txtPwd.Anchor = AnchorStyles.Left;
            txtPwd.BackColor = Color.White;
            txtPwd.ForeColor = Color.Black;
            txtPwd.Location = new Point(119, 77);
            txtPwd.Name = "txtPwd";
            txtPwd.PasswordChar = '*';
            txtPwd.Size = new Size(233, 21);
            txtPwd.TabIndex = 1;
            // 
            // TableLayoutPanel1
            // 
            TableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TableLayoutPanel1.BackColor = Color.Transparent;
            TableLayoutPanel1.ColumnCount = 5;
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanel1.Controls.Add(Label2, 0, 0);
            TableLayoutPanel1.Controls.Add(lblPwd, 0, 1);
            TableLayoutPanel1.Controls.Add(btnPwd1, 2, 2);
            TableLayoutPanel1.Controls.Add(txtPwd, 1, 2);
            TableLayoutPanel1.Controls.Add(txtLogin, 1, 1);
            TableLayoutPanel1.Controls.Add(Label1, 0, 2);
            TableLayoutPanel1.Controls.Add(lblEmail, 1, 4);
            TableLayoutPanel1.Controls.Add(lblDBName, 1, 0);
            TableLayoutPanel1.Location = new Point(31, 57);
            TableLayoutPanel1.Name = "TableLayoutPanel1";
            TableLayoutPanel1.RowCount = 6;
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 15.0f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25.0f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.Size = new Size(528, 165);
            TableLayoutPanel1.TabIndex = 0;
            // 
            // Label2
            // 
            Label2.Anchor = AnchorStyles.Left;
            Label2.AutoSize = true;
            Label2.BackColor = Color.Transparent;
            Label2.Font = new Font("Arial", 9.0f, FontStyle.Italic, GraphicsUnit.Point, (byte)0);
            Label2.Location = new Point(3, 14);
            Label2.Name = "Label2";
            Label2.Size = new Size(57, 15);
            Label2.TabIndex = 15;
            Label2.Text = "Login To:";
            // 
            // lblEmail
            // 
            lblEmail.Anchor = AnchorStyles.None;
            lblEmail.AutoSize = true;
            lblEmail.BackColor = Color.Transparent;
            lblEmail.Cursor = Cursors.Hand;
            lblEmail.Font = new Font("Arial", 9.0f, FontStyle.Italic | FontStyle.Underline, GraphicsUnit.Point, (byte)0);
            lblEmail.ForeColor = Color.MediumBlue;
            lblEmail.Location = new Point(141, 125);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new Size(188, 15);
            lblEmail.TabIndex = 3;
            lblEmail.Text = "Email my login information to me";
            // 
            // lblDBName
            // 
            lblDBName.Anchor = AnchorStyles.Left;
            lblDBName.BackColor = Color.Transparent;
            TableLayoutPanel1.SetColumnSpan(lblDBName, 3);
            lblDBName.Font = new Font("Arial", 9.0f, FontStyle.Italic, GraphicsUnit.Point, (byte)0);
            lblDBName.Location = new Point(119, 0);
            lblDBName.Name = "lblDBName";
            lblDBName.Size = new Size(390, 44);
            lblDBName.TabIndex = 16;
            lblDBName.Text = "...dbName";
            lblDBName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // sepCancel
            // 
            sepCancel.Name = "sepCancel";
            sepCancel.Size = new Size(6, 25);
            // 
            // dlgSecurity
            // 
            AutoScaleDimensions = new SizeF(96.0f, 96.0f);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(571, 234);
            Controls.Add(TableLayoutPanel1);
            Controls.Add(ToolStrip1);
            DoubleBuffered = true;
            Font = new Font("Arial", 9.0f);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgSecurity";
            Text = "Login to Database";
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            TableLayoutPanel1.ResumeLayout(false);
            TableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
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
                EventHandler eventHandler = btnOK_Click;
                if (_btnOK != null)
                {
                    _btnOK.Click -= eventHandler;
                }

                _btnOK = value;
                if (_btnOK != null)
                {
                    _btnOK.Click += eventHandler;
                }
            }
        }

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
                EventHandler eventHandler = btnCancel_Click;
                if (_btnCancel != null)
                {
                    _btnCancel.Click -= eventHandler;
                }

                _btnCancel = value;
                if (_btnCancel != null)
                {
                    _btnCancel.Click += eventHandler;
                }
            }
        }

        private TextBox _txtLogin;

        internal virtual TextBox txtLogin
        {
            get
            {
                return _txtLogin;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyEventHandler eventHandler = txtLogin_KeyUp;
                if (_txtLogin != null)
                {
                    _txtLogin.KeyUp -= eventHandler;
                }

                _txtLogin = value;
                if (_txtLogin != null)
                {
                    _txtLogin.KeyUp += eventHandler;
                }
            }
        }

        private Label _lblPwd;

        internal virtual Label lblPwd
        {
            get
            {
                return _lblPwd;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPwd = value;
            }
        }

        private Button _btnPwd1;

        internal virtual Button btnPwd1
        {
            get
            {
                return _btnPwd1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnPwd_Click;
                if (_btnPwd1 != null)
                {
                    _btnPwd1.Click -= eventHandler;
                }

                _btnPwd1 = value;
                if (_btnPwd1 != null)
                {
                    _btnPwd1.Click += eventHandler;
                }
            }
        }

        private Label _Label1;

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

        private TextBox _txtPwd;

        internal virtual TextBox txtPwd
        {
            get
            {
                return _txtPwd;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyEventHandler eventHandler = txtPwd_KeyUp;
                if (_txtPwd != null)
                {
                    _txtPwd.KeyUp -= eventHandler;
                }

                _txtPwd = value;
                if (_txtPwd != null)
                {
                    _txtPwd.KeyUp += eventHandler;
                }
            }
        }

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

        private Label _Label2;

        internal virtual Label Label2
        {
            get
            {
                return _Label2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label2 = value;
            }
        }

        private Label _lblDBName;

        internal virtual Label lblDBName
        {
            get
            {
                return _lblDBName;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblDBName = value;
            }
        }

        private Label _lblEmail;

        internal virtual Label lblEmail
        {
            get
            {
                return _lblEmail;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = lblEmail_Click;
                if (_lblEmail != null)
                {
                    _lblEmail.Click -= eventHandler;
                }

                _lblEmail = value;
                if (_lblEmail != null)
                {
                    _lblEmail.Click += eventHandler;
                }
            }
        }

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
