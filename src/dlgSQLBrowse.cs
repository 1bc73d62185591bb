/*
 * Shows a modal dialog where the user picks a SQL Server and database, or only updates login
 * details, and hands the choices back through ref parameters. PromptForServerInfo fills the server
 * and database combo boxes from the passed lists and from saved preferences, sets the login
 * controls, then shows the form. On OK it copies the control values back and saves server and
 * database under the ServerPrompt preference section. Continue runs ValidateInput before setting
 * DialogResult to OK, while Cancel sets it directly; either one ends ShowDialog. The small side
 * buttons unmask the login fields, load default role credentials or write a default path file.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Designer-style dialog built on baseDlg. Each control is exposed through a property whose
    /// setter can attach Click handlers, so the assignments in InitializeComponent are what connect
    /// the buttons to their handlers.
    /// </summary>
    [DesignerGenerated()]
    internal class dlgSQLBrowse : baseDlg
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Disposes the designer component container only when called with disposing true. The
        /// finally block makes sure base.Dispose still runs if disposing the container throws.
        /// </summary>
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds the layout. tblPanel1 holds the server and database rows, tblPanel2 holds the
        /// authentication and login rows, and TableLayoutPanel1 stacks the two. The toolbar order
        /// is Continue, separator, Cancel, separator, Save As Default Path. Some values set here
        /// are replaced at run time: both combo boxes are switched to DropDown style, the caption
        /// and lblSQL text are rewritten, and the path button and its separator are shown or hidden
        /// per machine. ControlBox is false, so the title bar has no close button.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgSQLBrowse));
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.sepCancel = new System.Windows.Forms.ToolStripSeparator();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.tblPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.cboDatabases = new System.Windows.Forms.ComboBox();
            this.lblSQL = new System.Windows.Forms.Label();
            this.cboServer = new System.Windows.Forms.ComboBox();
            this.tblPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.Label3 = new System.Windows.Forms.Label();
            this.chkWinAuth = new System.Windows.Forms.CheckBox();
            this.lblBackDoor = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.txtSQLLoginName = new System.Windows.Forms.TextBox();
            this.txtSQLLoginPwd = new System.Windows.Forms.TextBox();
            this.btnPwd1 = new System.Windows.Forms.Button();
            this.btnPwd2 = new System.Windows.Forms.Button();
            this.btnDefaults = new System.Windows.Forms.Button();
            this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDBPath = new System.Windows.Forms.ToolStripButton();
            this.sepPath = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStrip1.SuspendLayout();
            this.tblPanel1.SuspendLayout();
            this.tblPanel2.SuspendLayout();
            this.TableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnOK, this.sepCancel, this.btnCancel, this.sepPath, this.btnDBPath });
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(423, 25);
            this.ToolStrip1.TabIndex = 0;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
            this.btnOK.Image = (System.Drawing.Image)resources.GetObject("btnOK.Image");
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 22);
            this.btnOK.Text = "Continue";
            // 
            // sepCancel
            // 
            this.sepCancel.Name = "sepCancel";
            this.sepCancel.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 22);
            this.btnCancel.Text = "Cancel";
            // 
            // tblPanel1
            // 
            this.tblPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tblPanel1.ColumnCount = 3;
            this.tblPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel1.Controls.Add(this.Label2, 0, 2);
            this.tblPanel1.Controls.Add(this.Label1, 0, 1);
            this.tblPanel1.Controls.Add(this.cboDatabases, 1, 2);
            this.tblPanel1.Controls.Add(this.lblSQL, 0, 0);
            this.tblPanel1.Controls.Add(this.cboServer, 1, 1);
            this.tblPanel1.Location = new System.Drawing.Point(3, 3);
            this.tblPanel1.Name = "tblPanel1";
            this.tblPanel1.RowCount = 4;
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanel1.Size = new System.Drawing.Size(376, 104);
            this.tblPanel1.TabIndex = 0;
            // 
            // Label2
            // 
            this.Label2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left);
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(3, 61);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(98, 15);
            this.Label2.TabIndex = 0;
            this.Label2.Text = "Database Name";
            // 
            // Label1
            // 
            this.Label1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left);
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(3, 32);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(79, 15);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Server Name";
            // 
            // cboDatabases
            // 
            this.cboDatabases.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboDatabases.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboDatabases.BackColor = System.Drawing.Color.White;
            this.cboDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDatabases.ForeColor = System.Drawing.Color.Black;
            this.cboDatabases.FormattingEnabled = true;
            this.cboDatabases.Location = new System.Drawing.Point(107, 57);
            this.cboDatabases.Name = "cboDatabases";
            this.cboDatabases.Size = new System.Drawing.Size(242, 23);
            this.cboDatabases.TabIndex = 1;
            // 
            // lblSQL
            // 
            this.lblSQL.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left);
            this.lblSQL.AutoSize = true;
            this.tblPanel1.SetColumnSpan(this.lblSQL, 2);
            this.lblSQL.Location = new System.Drawing.Point(3, 5);
            this.lblSQL.Name = "lblSQL";
            this.lblSQL.Size = new System.Drawing.Size(276, 15);
            this.lblSQL.TabIndex = 1;
            this.lblSQL.Text = "Enter the Server Name and choose the Database";
            // 
            // cboServer
            // 
            this.cboServer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboServer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboServer.BackColor = System.Drawing.Color.White;
            this.cboServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServer.ForeColor = System.Drawing.Color.Black;
            this.cboServer.FormattingEnabled = true;
            this.cboServer.Location = new System.Drawing.Point(107, 28);
            this.cboServer.Name = "cboServer";
            this.cboServer.Size = new System.Drawing.Size(242, 23);
            this.cboServer.TabIndex = 0;
            // 
            // tblPanel2
            // 
            this.tblPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tblPanel2.ColumnCount = 4;
            this.tblPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel2.Controls.Add(this.Label3, 0, 0);
            this.tblPanel2.Controls.Add(this.chkWinAuth, 1, 0);
            this.tblPanel2.Controls.Add(this.lblBackDoor, 0, 1);
            this.tblPanel2.Controls.Add(this.Label5, 0, 3);
            this.tblPanel2.Controls.Add(this.Label6, 0, 2);
            this.tblPanel2.Controls.Add(this.txtSQLLoginName, 1, 2);
            this.tblPanel2.Controls.Add(this.txtSQLLoginPwd, 1, 3);
            this.tblPanel2.Controls.Add(this.btnPwd1, 2, 2);
            this.tblPanel2.Controls.Add(this.btnPwd2, 2, 3);
            this.tblPanel2.Controls.Add(this.btnDefaults, 2, 1);
            this.tblPanel2.Location = new System.Drawing.Point(3, 113);
            this.tblPanel2.Name = "tblPanel2";
            this.tblPanel2.RowCount = 5;
            this.tblPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanel2.Size = new System.Drawing.Size(377, 137);
            this.tblPanel2.TabIndex = 1;
            // 
            // Label3
            // 
            this.Label3.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left);
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(3, 5);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(62, 15);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "CHOOSE:";
            // 
            // chkWinAuth
            // 
            this.chkWinAuth.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left);
            this.chkWinAuth.AutoSize = true;
            this.chkWinAuth.Location = new System.Drawing.Point(106, 3);
            this.chkWinAuth.Name = "chkWinAuth";
            this.chkWinAuth.Size = new System.Drawing.Size(182, 19);
            this.chkWinAuth.TabIndex = 0;
            this.chkWinAuth.Text = "Use Windows Authentication";
            this.chkWinAuth.UseVisualStyleBackColor = true;
            // 
            // lblBackDoor
            // 
            this.lblBackDoor.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left);
            this.lblBackDoor.AutoSize = true;
            this.tblPanel2.SetColumnSpan(this.lblBackDoor, 2);
            this.lblBackDoor.Location = new System.Drawing.Point(3, 34);
            this.lblBackDoor.Name = "lblBackDoor";
            this.lblBackDoor.Size = new System.Drawing.Size(218, 15);
            this.lblBackDoor.TabIndex = 1;
            this.lblBackDoor.Text = "OR Enter the Login Name && Password";
            // 
            // Label5
            // 
            this.Label5.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left);
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(3, 100);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(97, 15);
            this.Label5.TabIndex = 0;
            this.Label5.Text = "Login Password";
            // 
            // Label6
            // 
            this.Label6.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left);
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(3, 67);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(75, 15);
            this.Label6.TabIndex = 0;
            this.Label6.Text = "Login Name";
            // 
            // txtSQLLoginName
            // 
            this.txtSQLLoginName.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left);
            this.txtSQLLoginName.BackColor = System.Drawing.Color.White;
            this.txtSQLLoginName.ForeColor = System.Drawing.Color.Black;
            this.txtSQLLoginName.Location = new System.Drawing.Point(106, 64);
            this.txtSQLLoginName.Name = "txtSQLLoginName";
            this.txtSQLLoginName.PasswordChar = '*';
            this.txtSQLLoginName.Size = new System.Drawing.Size(210, 21);
            this.txtSQLLoginName.TabIndex = 1;
            // 
            // txtSQLLoginPwd
            // 
            this.txtSQLLoginPwd.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left);
            this.txtSQLLoginPwd.BackColor = System.Drawing.Color.White;
            this.txtSQLLoginPwd.ForeColor = System.Drawing.Color.Black;
            this.txtSQLLoginPwd.Location = new System.Drawing.Point(106, 97);
            this.txtSQLLoginPwd.Name = "txtSQLLoginPwd";
            this.txtSQLLoginPwd.PasswordChar = '*';
            this.txtSQLLoginPwd.Size = new System.Drawing.Size(210, 21);
            this.txtSQLLoginPwd.TabIndex = 2;
            // 
            // btnPwd1
            // 
            this.btnPwd1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPwd1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
            this.btnPwd1.Image = (System.Drawing.Image)resources.GetObject("btnPwd1.Image");
            this.btnPwd1.Location = new System.Drawing.Point(322, 61);
            this.btnPwd1.Name = "btnPwd1";
            this.btnPwd1.Size = new System.Drawing.Size(26, 27);
            this.btnPwd1.TabIndex = 3;
            this.btnPwd1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPwd1.UseVisualStyleBackColor = true;
            // 
            // btnPwd2
            // 
            this.btnPwd2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPwd2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
            this.btnPwd2.Image = (System.Drawing.Image)resources.GetObject("btnPwd2.Image");
            this.btnPwd2.Location = new System.Drawing.Point(322, 94);
            this.btnPwd2.Name = "btnPwd2";
            this.btnPwd2.Size = new System.Drawing.Size(26, 27);
            this.btnPwd2.TabIndex = 4;
            this.btnPwd2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPwd2.UseVisualStyleBackColor = true;
            // 
            // btnDefaults
            // 
            this.btnDefaults.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDefaults.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
            this.btnDefaults.Image = (System.Drawing.Image)resources.GetObject("btnDefaults.Image");
            this.btnDefaults.Location = new System.Drawing.Point(322, 28);
            this.btnDefaults.Name = "btnDefaults";
            this.btnDefaults.Size = new System.Drawing.Size(26, 27);
            this.btnDefaults.TabIndex = 5;
            this.btnDefaults.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDefaults.UseVisualStyleBackColor = true;
            // 
            // TableLayoutPanel1
            // 
            this.TableLayoutPanel1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.TableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.TableLayoutPanel1.ColumnCount = 1;
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanel1.Controls.Add(this.tblPanel1, 0, 0);
            this.TableLayoutPanel1.Controls.Add(this.tblPanel2, 0, 1);
            this.TableLayoutPanel1.Location = new System.Drawing.Point(16, 42);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            this.TableLayoutPanel1.RowCount = 2;
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel1.Size = new System.Drawing.Size(399, 278);
            this.TableLayoutPanel1.TabIndex = 1;
            // 
            // btnDBPath
            // 
            this.btnDBPath.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
            this.btnDBPath.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDBPath.Name = "btnDBPath";
            this.btnDBPath.Size = new System.Drawing.Size(124, 22);
            this.btnDBPath.Text = "Save As Default Path";
            // 
            // sepPath
            // 
            this.sepPath.Name = "sepPath";
            this.sepPath.Size = new System.Drawing.Size(6, 25);
            // 
            // dlgSQLBrowse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(423, 322);
            this.ControlBox = false;
            this.Controls.Add(this.TableLayoutPanel1);
            this.Controls.Add(this.ToolStrip1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSQLBrowse";
            this.Text = "Select SQL Server & Database";
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.tblPanel1.ResumeLayout(false);
            this.tblPanel1.PerformLayout();
            this.tblPanel2.ResumeLayout(false);
            this.tblPanel2.PerformLayout();
            this.TableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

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

            // Event-wiring setter, repeated for every control with a Click handler. It detaches
            // btnOK_Click from the previous button and attaches it to the new one, so the handler
            // is never left on a replaced control and never added twice. The Synchronized
            // attribute locks on the dialog instance for the duration of the assignment.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnOK_Click;
                ToolStripButton oldbtnOK = _btnOK;
                if (oldbtnOK != null)
                {
                    oldbtnOK.Click -= handler;
                }

                _btnOK = value;
                // The local variable is reused here to hold the new value, so the null check
                // guards against assigning null.
                oldbtnOK = _btnOK;
                if (oldbtnOK != null)
                {
                    oldbtnOK.Click += handler;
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
                EventHandler handler = btnCancel_Click;
                ToolStripButton oldbtnCancel = _btnCancel;
                if (oldbtnCancel != null)
                {
                    oldbtnCancel.Click -= handler;
                }

                _btnCancel = value;
                oldbtnCancel = _btnCancel;
                if (oldbtnCancel != null)
                {
                    oldbtnCancel.Click += handler;
                }
            }
        }

        private TableLayoutPanel _tblPanel1;

        internal virtual TableLayoutPanel tblPanel1
        {
            get
            {
                return _tblPanel1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tblPanel1 = value;
            }
        }

        private Label _lblSQL;

        internal virtual Label lblSQL
        {
            get
            {
                return _lblSQL;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblSQL = value;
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

        private ComboBox _cboDatabases;

        internal virtual ComboBox cboDatabases
        {
            get
            {
                return _cboDatabases;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboDatabases = value;
            }
        }

        private TableLayoutPanel _tblPanel2;

        internal virtual TableLayoutPanel tblPanel2
        {
            get
            {
                return _tblPanel2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tblPanel2 = value;
            }
        }

        private Label _lblBackDoor;

        internal virtual Label lblBackDoor
        {
            get
            {
                return _lblBackDoor;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblBackDoor = value;
            }
        }

        private Label _Label5;

        internal virtual Label Label5
        {
            get
            {
                return _Label5;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label5 = value;
            }
        }

        private Label _Label6;

        internal virtual Label Label6
        {
            get
            {
                return _Label6;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label6 = value;
            }
        }

        private TextBox _txtSQLLoginName;

        internal virtual TextBox txtSQLLoginName
        {
            get
            {
                return _txtSQLLoginName;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtSQLLoginName = value;
            }
        }

        private TextBox _txtSQLLoginPwd;

        internal virtual TextBox txtSQLLoginPwd
        {
            get
            {
                return _txtSQLLoginPwd;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtSQLLoginPwd = value;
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
                EventHandler handler = btnPwd1_Click;
                Button oldbtnPwd1 = _btnPwd1;
                if (oldbtnPwd1 != null)
                {
                    oldbtnPwd1.Click -= handler;
                }

                _btnPwd1 = value;
                oldbtnPwd1 = _btnPwd1;
                if (oldbtnPwd1 != null)
                {
                    oldbtnPwd1.Click += handler;
                }
            }
        }

        private Button _btnPwd2;

        internal virtual Button btnPwd2
        {
            get
            {
                return _btnPwd2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnPwd2_Click;
                Button oldbtnPwd2 = _btnPwd2;
                if (oldbtnPwd2 != null)
                {
                    oldbtnPwd2.Click -= handler;
                }

                _btnPwd2 = value;
                oldbtnPwd2 = _btnPwd2;
                if (oldbtnPwd2 != null)
                {
                    oldbtnPwd2.Click += handler;
                }
            }
        }

        private Label _Label3;

        internal virtual Label Label3
        {
            get
            {
                return _Label3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label3 = value;
            }
        }

        private CheckBox _chkWinAuth;

        internal virtual CheckBox chkWinAuth
        {
            get
            {
                return _chkWinAuth;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkWinAuth = value;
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

        private ComboBox _cboServer;

        internal virtual ComboBox cboServer
        {
            get
            {
                return _cboServer;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboServer = value;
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

        private Button _btnDefaults;

        internal virtual Button btnDefaults
        {
            get
            {
                return _btnDefaults;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnDefaults_Click;
                Button oldbtnDefaults = _btnDefaults;
                if (oldbtnDefaults != null)
                {
                    oldbtnDefaults.Click -= handler;
                }

                _btnDefaults = value;
                oldbtnDefaults = _btnDefaults;
                if (oldbtnDefaults != null)
                {
                    oldbtnDefaults.Click += handler;
                }
            }
        }

        private ToolStripSeparator _sepPath;

        internal virtual ToolStripSeparator sepPath
        {
            get
            {
                return _sepPath;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepPath = value;
            }
        }

        private ToolStripButton _btnDBPath;

        internal virtual ToolStripButton btnDBPath
        {
            get
            {
                return _btnDBPath;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = btnDBPath_Click;
                ToolStripButton oldbtnDBPath = _btnDBPath;
                if (oldbtnDBPath != null)
                {
                    oldbtnDBPath.Click -= handler;
                }

                _btnDBPath = value;
                oldbtnDBPath = _btnDBPath;
                if (oldbtnDBPath != null)
                {
                    oldbtnDBPath.Click += handler;
                }
            }
        }

        /// <summary>
        /// Set from the isNewDatabase argument on each prompt. When true, the database text is not
        /// preloaded and lblSQL asks for a new name.
        /// </summary>
        private bool _isNewDatabase;
        /// <summary>
        /// Preference section name used for both reading and saving ServerName and DatabaseName.
        /// </summary>
        private string _sectionKey;

        /// <summary>
        /// Sets the defaults before InitializeComponent, so the fields are ready before any control
        /// exists.
        /// </summary>
        public dlgSQLBrowse()
        {
            _isNewDatabase = false;
            _sectionKey = "ServerPrompt";
            InitializeComponent();
        }

        /// <summary>
        /// Returns true only when the user confirms with OK and no exception occurs. Cancel leaves
        /// the default false, and an exception also yields false and is logged. The ref values
        /// change only on OK: server and database are always returned and saved to preferences, but
        /// login name, password and useWinAuth are copied back only when updateloginInfo is true.
        /// When updateloginInfoOnly is true, tblPanel1 is hidden and ValidateInput checks only the
        /// login fields. The database combo is then not refilled, yet its current text is still
        /// returned and saved.
        /// </summary>
        internal bool PromptForServerInfo(ref string serverName, ref string databaseName, ref string loginName, ref string loginPwd, ref bool useWinAuth, bool isNewDatabase, ArrayList databaseList, ArrayList serverList, bool updateloginInfo = false, bool updateloginInfoOnly = false)
        {
            bool PromptForServerInfoRet = default;
            try
            {
                // These fields are not declared in this class; they are reset on each call, so a
                // dialog instance can be prompted again.
                _backcolorDark = gPrefs.PrefFormBackColor;
                _isClosing = false;
                _isNewDatabase = isNewDatabase;

                // -- If this is one of my computers, show the "Save As Default Path" button.
                bool isMyComputer = gUtils.IsThisMyComputer();
                btnDBPath.Visible = isMyComputer;
                sepPath.Visible = isMyComputer;

                if (updateloginInfoOnly)
                {
                    Text = "Update Login Information";
                    // The visibility of tblPanel1 is also the switch ValidateInput uses to decide
                    // which fields to check.
                    tblPanel1.Visible = false;
                }
                else
                {
                    Text = "Select SQL Server / Database";
                    tblPanel1.Visible = true;
                }

                // -- If servename was not passed, get the serverName from preferences.
                if (serverName.Length == 0)
                    serverName = gPrefs.UserPrefRead(_sectionKey, "ServerName");

                // -- Update the Server Name Combo Box
                var serverCombo = cboServer;
                serverCombo.Items.Clear();
                serverCombo.Sorted = true;
                // DropDown replaces the designer's DropDownList, so the user can type a server
                // name that is not in the list.
                serverCombo.DropDownStyle = ComboBoxStyle.DropDown;
                IEnumerator serverEnumerator = default;
                try
                {
                    serverEnumerator = serverList.GetEnumerator();
                    while (serverEnumerator.MoveNext())
                    {
                        // Duplicates in serverList are skipped, so each name appears once in the
                        // sorted combo.
                        string server = Conversions.ToString(serverEnumerator.Current);
                        if (!serverCombo.Items.Contains(server))
                        {
                            serverCombo.Items.Add(server);
                        }
                    }
                }
                finally
                {
                    if (serverEnumerator is IDisposable)
                        ((IDisposable)serverEnumerator).Dispose();
                }

                // Uses the non-short-circuit &, so both sides are evaluated; an empty name is
                // never added. A name read from preferences but missing from serverList is added
                // so that setting Text matches an item.
                if (serverName.Length > 0 & !serverCombo.Items.Contains(serverName))
                {
                    serverCombo.Items.Add(serverName);
                }

                // Serves as the preselected value. An empty serverName leaves the combo blank,
                // which ValidateInput later rejects.
                serverCombo.Text = serverName;
                serverCombo = null;

                if (!updateloginInfoOnly)
                {
                    // -- Update the Database Name Combo Box
                    var databaseCombo = cboDatabases;
                    databaseCombo.Items.Clear();
                    databaseCombo.Sorted = true;
                    // Sorting places the blank entry first, so Items[0] is the empty string
                    // whenever the list is filled.
                    databaseCombo.Items.Add("");
                    if (_isNewDatabase)
                        lblSQL.Text = "Enter the Server Name, then enter a new Database name";
                    else
                    {
                        lblSQL.Text = "Enter the Server Name and choose or enter the Database";
                    }

                    databaseCombo.DropDownStyle = ComboBoxStyle.DropDown;
                    IEnumerator databaseEnumerator = default;
                    try
                    {
                        databaseEnumerator = databaseList.GetEnumerator();
                        while (databaseEnumerator.MoveNext())
                        {
                            string database = Conversions.ToString(databaseEnumerator.Current);
                            // Strips leading backslashes, then drops everything up to and
                            // including the first double backslash. For example, \\HOST\\Sales
                            // becomes HOST\\Sales and then Sales, while Sales or HOST\Sales are
                            // left unchanged.
                            database = database.TrimStart('\\');
                            if (database.Contains(@"\\"))
                            {
                                database = database.Substring(database.IndexOf(@"\\") + 2);
                            }

                            // The check runs after trimming, so entries that reduce to the same
                            // name, or to the blank already added, are not listed twice.
                            if (!databaseCombo.Items.Contains(database))
                            {
                                databaseCombo.Items.Add(database);
                            }
                        }
                    }
                    finally
                    {
                        if (databaseEnumerator is IDisposable)
                            ((IDisposable)databaseEnumerator).Dispose();
                    }

                    // -- Update the database name.
                    if (!_isNewDatabase)
                    {
                        // If database name was not passed, get from pref file 
                        if (databaseName.Length == 0)
                        {
                            // Only reached for an existing database: a new database never takes a
                            // name from preferences.
                            databaseName = gPrefs.UserPrefRead(_sectionKey, "DatabaseName");
                        }

                        // -- If there's a database name, add it....
                        if (databaseName.Length > 0)
                        {
                            // A saved name that the current server list lacks is still added, so
                            // the previous choice is kept.
                            if (!databaseCombo.Items.Contains(databaseName))
                            {
                                databaseCombo.Items.Add(databaseName);
                            }

                            cboDatabases.Text = databaseName;
                        }
                        else
                        {
                            // -- Otherwise select the first item.
                            cboDatabases.Text = cboDatabases.Items[0].ToString();
                        }
                    }

                    databaseCombo = null;
                }

                // -- Update the Login Information Controls
                chkWinAuth.Checked = useWinAuth;
                // Uses the non-short-circuit |. If either credential is empty, Windows
                // authentication is forced on whatever useWinAuth said. For example, with
                // loginName "sa" and an empty loginPwd, the box ends up checked.
                if (loginName.Length == 0 | loginPwd.Length == 0)
                    chkWinAuth.Checked = true;
                txtSQLLoginName.Text = loginName;
                txtSQLLoginPwd.Text = loginPwd;

                // -- position and show the form...
                Form thisForm = this;
                // Positions the form before showing it. The matching LocateMeSave call below runs
                // after the dialog closes, whether the result was OK or Cancel.
                gForms.LocateMe(ref thisForm, false);
                BringToFront();
                // Blocks until a toolbar handler sets DialogResult. Only OK copies values back and
                // writes preferences.
                if (ShowDialog() == DialogResult.OK)
                {
                    // Read from Text rather than SelectedItem, so typed names that are not in the
                    // list are returned as well.
                    serverName = cboServer.Text;
                    databaseName = cboDatabases.Text;

                    // -- Should we update login information?
                    if (updateloginInfo == true)
                    {
                        loginName = txtSQLLoginName.Text;
                        loginPwd = txtSQLLoginPwd.Text;
                        useWinAuth = chkWinAuth.Checked;
                    }

                    // save selections to user prefs
                    gPrefs.UserPrefSave(_sectionKey, "ServerName", serverName);
                    gPrefs.UserPrefSave(_sectionKey, "DatabaseName", databaseName);
                    PromptForServerInfoRet = true;
                }

                thisForm = this;
                gForms.LocateMeSave(ref thisForm);
            }

            catch (Exception ex)
            {
                PromptForServerInfoRet = false;
                gLogs.WriteToLog(ref ex);
            }

            return PromptForServerInfoRet;
        }

        /// <summary>
        /// Loads the role credentials from mData and unchecks Windows authentication, so the login
        /// fields become the ones ValidateInput checks in login-only mode.
        /// </summary>
        private void btnDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                txtSQLLoginName.Text = mData.SQLRoleName;
                txtSQLLoginPwd.Text = mData.SQLRolePassword;
                chkWinAuth.Checked = false;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Toggles masking of the login name. A PasswordChar of '\0' (new char()) makes the TextBox
        /// show plain text, and '*' masks it again; the designer starts this box masked.
        /// </summary>
        private void btnPwd1_Click(object sender, EventArgs e)
        {
            try
            {
                if (Conversions.ToString(txtSQLLoginName.PasswordChar) == "*")
                    txtSQLLoginName.PasswordChar = new char();
                else
                {
                    txtSQLLoginName.PasswordChar = '*';
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Same toggle as btnPwd1_Click, applied to the password box.
        /// </summary>
        private void btnPwd2_Click(object sender, EventArgs e)
        {
            try
            {
                if (Conversions.ToString(txtSQLLoginPwd.PasswordChar) == "*")
                    txtSQLLoginPwd.PasswordChar = new char();
                else
                {
                    txtSQLLoginPwd.PasswordChar = '*';
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Requires both a server and a database name before calling mData.CreateDefaultPathFile.
        /// The login fields are passed as typed, even when Windows authentication is checked. This
        /// button is reachable only when PromptForServerInfo has made it visible. There is no try
        /// block here, so an exception from the call is not logged by this method.
        /// </summary>
        private void btnDBPath_Click(object sender, EventArgs e)
        {
            string serverName = cboServer.Text;
            string databaseName = cboDatabases.Text;
            string loginName = txtSQLLoginName.Text;
            string loginPwd = txtSQLLoginPwd.Text;
            if (serverName.Length > 0 & databaseName.Length > 0)
                mData.CreateDefaultPathFile(serverName, databaseName, loginName, loginPwd);
            else
                MessageBox.Show("Please select the Server and Database names.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            TryOKClick();
        }

        /// <summary>
        /// Closes the dialog only when ValidateInput passes. Otherwise the message shown there
        /// stands and the form stays open with focus on the bad field.
        /// </summary>
        private void TryOKClick()
        {
            try
            {
                if (ValidateInput())
                {
                    // Set before DialogResult, because assigning DialogResult on a modal form
                    // starts closing it at once.
                    _isClosing = true;
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Any exception is swallowed without logging, unlike the other handlers.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                _isClosing = true;
                DialogResult = DialogResult.Cancel;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Has two modes. With tblPanel1 visible, it checks only that server and database text are
        /// present; the login fields are not checked. With it hidden, it requires a login name and
        /// password only when Windows authentication is unchecked. Checks run in order and stop at
        /// the first failure, which shows a message and moves focus to that control.
        /// </summary>
        private bool ValidateInput()
        {
            bool ValidateInputRet = false;
            try
            {
                // -- Check to see if a valid SQL Server has been selected.
                if (tblPanel1.Visible)
                {
                    if (cboServer.Text.Length == 0)
                    {
                        MessageBox.Show("Please enter or choose the name of the Server.", "No Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cboServer.Select();
                    }
                    else if (cboDatabases.Text.Length == 0)
                    {
                        MessageBox.Show("Please choose the Database Name.", "No Database", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cboDatabases.Select();
                    }
                    else
                    {
                        ValidateInputRet = true;
                    }
                }
                else
                {
                    if (!chkWinAuth.Checked)
                    {
                        if (txtSQLLoginName.Text.Length == 0)
                        {
                            MessageBox.Show("Please enter the login name.", "No Name", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtSQLLoginName.Select();
                        }
                        else if (txtSQLLoginPwd.Text.Length == 0)
                        {
                            MessageBox.Show("Please enter the login password.", "No Password", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtSQLLoginPwd.Select();
                        }
                        else
                        {
                            ValidateInputRet = true;
                        }
                    }
                    else
                    {
                        ValidateInputRet = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ValidateInputRet = false;
                // Logs to the error log with the method name prefixed, rather than through
                // WriteToLog like the other handlers, and returns false so the dialog stays open.
                gLogs.WriteErrorLog("ValidateInput\r\n" + ex.Message, ex.ToString());
            }

            return ValidateInputRet;
        }
    }
}
