#pragma warning disable 1591

namespace BaseCode6 {
    internal partial class fMain {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label _lblTrial;

        internal virtual System.Windows.Forms.Label lblTrial {
            get {
                return _lblTrial;
            }

            set {
                _lblTrial = value;
            }
        }

        private System.Windows.Forms.PictureBox _picImg;

        internal virtual System.Windows.Forms.PictureBox picImg {
            get {
                return _picImg;
            }

            set {
                _picImg = value;
            }
        }

        private System.Windows.Forms.Label _lblVersion;

        internal virtual System.Windows.Forms.Label lblVersion {
            get {
                return _lblVersion;
            }

            set {
                _lblVersion = value;
            }
        }

        private System.Windows.Forms.PictureBox _picName;

        internal virtual System.Windows.Forms.PictureBox picName {
            get {
                return _picName;
            }

            set {
                _picName = value;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing)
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

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMain));
            this.lblDB = new System.Windows.Forms.Label();
            this.pnlMove = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Label();
            this.btnCRM = new System.Windows.Forms.Label();
            this.btnInvoices = new System.Windows.Forms.Label();
            this.btnCashReg = new System.Windows.Forms.Label();
            this.btnProducts = new System.Windows.Forms.Label();
            this.btnSystem = new System.Windows.Forms.Label();
            this.btnTools = new System.Windows.Forms.Label();
            this.btnDBUtils = new System.Windows.Forms.Label();
            this.btnSupport = new System.Windows.Forms.Label();
            this.lblLogin = new System.Windows.Forms.Label();
            this.imgFloatOn = new System.Windows.Forms.PictureBox();
            this.imgFloatOff = new System.Windows.Forms.PictureBox();
            this.lblTrial = new System.Windows.Forms.Label();
            this.btnMinimize = new System.Windows.Forms.Label();
            this.btnFeatures = new System.Windows.Forms.Label();
            this.lblWebsite = new System.Windows.Forms.Label();
            this.picImg = new System.Windows.Forms.PictureBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.picName = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgFloatOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgFloatOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picName)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDB
            // 
            this.lblDB.AutoEllipsis = true;
            this.lblDB.BackColor = System.Drawing.Color.Transparent;
            this.lblDB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDB.ForeColor = System.Drawing.Color.Black;
            this.lblDB.Location = new System.Drawing.Point(37, 323);
            this.lblDB.Name = "lblDB";
            this.lblDB.Size = new System.Drawing.Size(503, 26);
            this.lblDB.TabIndex = 68;
            this.lblDB.Text = "No Database Connection";
            this.lblDB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlMove
            // 
            this.pnlMove.BackColor = System.Drawing.Color.Transparent;
            this.pnlMove.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.pnlMove.Font = new System.Drawing.Font("Times New Roman", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlMove.ForeColor = System.Drawing.Color.Black;
            this.pnlMove.Location = new System.Drawing.Point(12, 68);
            this.pnlMove.Name = "pnlMove";
            this.pnlMove.Size = new System.Drawing.Size(187, 180);
            this.pnlMove.TabIndex = 70;
            this.pnlMove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnClose.Location = new System.Drawing.Point(511, 24);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(23, 22);
            this.btnClose.TabIndex = 71;
            this.btnClose.Text = "X";
            // 
            // btnCRM
            // 
            this.btnCRM.BackColor = System.Drawing.Color.Transparent;
            this.btnCRM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCRM.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCRM.ForeColor = System.Drawing.Color.White;
            this.btnCRM.Location = new System.Drawing.Point(213, 54);
            this.btnCRM.Name = "btnCRM";
            this.btnCRM.Size = new System.Drawing.Size(85, 45);
            this.btnCRM.TabIndex = 83;
            this.btnCRM.Text = "Contacts & Customers";
            this.btnCRM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCRM.UseMnemonic = false;
            // 
            // btnInvoices
            // 
            this.btnInvoices.BackColor = System.Drawing.Color.Transparent;
            this.btnInvoices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInvoices.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoices.ForeColor = System.Drawing.Color.White;
            this.btnInvoices.Location = new System.Drawing.Point(245, 180);
            this.btnInvoices.Name = "btnInvoices";
            this.btnInvoices.Size = new System.Drawing.Size(81, 54);
            this.btnInvoices.TabIndex = 84;
            this.btnInvoices.Text = "Estimates & Invoices";
            this.btnInvoices.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInvoices.UseMnemonic = false;
            // 
            // btnCashReg
            // 
            this.btnCashReg.BackColor = System.Drawing.Color.Transparent;
            this.btnCashReg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCashReg.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCashReg.ForeColor = System.Drawing.Color.White;
            this.btnCashReg.Location = new System.Drawing.Point(164, 239);
            this.btnCashReg.Name = "btnCashReg";
            this.btnCashReg.Size = new System.Drawing.Size(81, 41);
            this.btnCashReg.TabIndex = 85;
            this.btnCashReg.Text = "Cash Register";
            this.btnCashReg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCashReg.UseMnemonic = false;
            // 
            // btnProducts
            // 
            this.btnProducts.BackColor = System.Drawing.Color.Transparent;
            this.btnProducts.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnProducts.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProducts.ForeColor = System.Drawing.Color.White;
            this.btnProducts.Location = new System.Drawing.Point(250, 116);
            this.btnProducts.Name = "btnProducts";
            this.btnProducts.Size = new System.Drawing.Size(87, 51);
            this.btnProducts.TabIndex = 86;
            this.btnProducts.Text = "Products & Services";
            this.btnProducts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnProducts.UseMnemonic = false;
            // 
            // btnSystem
            // 
            this.btnSystem.AutoSize = true;
            this.btnSystem.BackColor = System.Drawing.Color.Transparent;
            this.btnSystem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSystem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSystem.ForeColor = System.Drawing.Color.White;
            this.btnSystem.Location = new System.Drawing.Point(480, 225);
            this.btnSystem.Name = "btnSystem";
            this.btnSystem.Size = new System.Drawing.Size(60, 18);
            this.btnSystem.TabIndex = 93;
            this.btnSystem.Text = "System";
            this.btnSystem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnTools
            // 
            this.btnTools.AutoSize = true;
            this.btnTools.BackColor = System.Drawing.Color.Transparent;
            this.btnTools.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTools.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTools.ForeColor = System.Drawing.Color.White;
            this.btnTools.Location = new System.Drawing.Point(496, 120);
            this.btnTools.Name = "btnTools";
            this.btnTools.Size = new System.Drawing.Size(44, 18);
            this.btnTools.TabIndex = 96;
            this.btnTools.Text = "Tools";
            this.btnTools.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDBUtils
            // 
            this.btnDBUtils.AutoSize = true;
            this.btnDBUtils.BackColor = System.Drawing.Color.Transparent;
            this.btnDBUtils.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDBUtils.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDBUtils.ForeColor = System.Drawing.Color.White;
            this.btnDBUtils.Location = new System.Drawing.Point(443, 190);
            this.btnDBUtils.Name = "btnDBUtils";
            this.btnDBUtils.Size = new System.Drawing.Size(97, 18);
            this.btnDBUtils.TabIndex = 97;
            this.btnDBUtils.Text = "Data Utilities";
            this.btnDBUtils.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSupport
            // 
            this.btnSupport.AutoSize = true;
            this.btnSupport.BackColor = System.Drawing.Color.Transparent;
            this.btnSupport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSupport.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSupport.ForeColor = System.Drawing.Color.White;
            this.btnSupport.Location = new System.Drawing.Point(477, 85);
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.Size = new System.Drawing.Size(63, 18);
            this.btnSupport.TabIndex = 98;
            this.btnSupport.Text = "Support";
            this.btnSupport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLogin
            // 
            this.lblLogin.AutoEllipsis = true;
            this.lblLogin.BackColor = System.Drawing.Color.Transparent;
            this.lblLogin.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.lblLogin.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogin.ForeColor = System.Drawing.Color.Black;
            this.lblLogin.Location = new System.Drawing.Point(37, 292);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(503, 22);
            this.lblLogin.TabIndex = 99;
            this.lblLogin.Text = "No Login";
            this.lblLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imgFloatOn
            // 
            this.imgFloatOn.BackColor = System.Drawing.Color.Transparent;
            this.imgFloatOn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgFloatOn.BackgroundImage")));
            this.imgFloatOn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgFloatOn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgFloatOn.Location = new System.Drawing.Point(430, 22);
            this.imgFloatOn.Name = "imgFloatOn";
            this.imgFloatOn.Size = new System.Drawing.Size(26, 26);
            this.imgFloatOn.TabIndex = 100;
            this.imgFloatOn.TabStop = false;
            // 
            // imgFloatOff
            // 
            this.imgFloatOff.BackColor = System.Drawing.Color.Transparent;
            this.imgFloatOff.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgFloatOff.BackgroundImage")));
            this.imgFloatOff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgFloatOff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgFloatOff.Location = new System.Drawing.Point(430, 22);
            this.imgFloatOff.Name = "imgFloatOff";
            this.imgFloatOff.Size = new System.Drawing.Size(26, 26);
            this.imgFloatOff.TabIndex = 101;
            this.imgFloatOff.TabStop = false;
            // 
            // lblTrial
            // 
            this.lblTrial.AutoSize = true;
            this.lblTrial.BackColor = System.Drawing.Color.Transparent;
            this.lblTrial.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTrial.Enabled = false;
            this.lblTrial.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrial.ForeColor = System.Drawing.Color.Yellow;
            this.lblTrial.Location = new System.Drawing.Point(359, 54);
            this.lblTrial.Name = "lblTrial";
            this.lblTrial.Size = new System.Drawing.Size(40, 19);
            this.lblTrial.TabIndex = 104;
            this.lblTrial.Text = "Trial";
            // 
            // btnMinimize
            // 
            this.btnMinimize.BackColor = System.Drawing.Color.Transparent;
            this.btnMinimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMinimize.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMinimize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnMinimize.Location = new System.Drawing.Point(464, 23);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new System.Drawing.Size(32, 22);
            this.btnMinimize.TabIndex = 105;
            this.btnMinimize.Text = "---";
            this.btnMinimize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnFeatures
            // 
            this.btnFeatures.AutoSize = true;
            this.btnFeatures.BackColor = System.Drawing.Color.Transparent;
            this.btnFeatures.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFeatures.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFeatures.ForeColor = System.Drawing.Color.White;
            this.btnFeatures.Location = new System.Drawing.Point(470, 155);
            this.btnFeatures.Name = "btnFeatures";
            this.btnFeatures.Size = new System.Drawing.Size(70, 18);
            this.btnFeatures.TabIndex = 106;
            this.btnFeatures.Text = "Features";
            this.btnFeatures.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWebsite
            // 
            this.lblWebsite.BackColor = System.Drawing.Color.Transparent;
            this.lblWebsite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblWebsite.Font = new System.Drawing.Font("Times New Roman", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWebsite.ForeColor = System.Drawing.Color.Black;
            this.lblWebsite.Location = new System.Drawing.Point(253, 19);
            this.lblWebsite.Name = "lblWebsite";
            this.lblWebsite.Size = new System.Drawing.Size(160, 27);
            this.lblWebsite.TabIndex = 110;
            this.lblWebsite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // picImg
            // 
            this.picImg.BackColor = System.Drawing.Color.Transparent;
            this.picImg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picImg.BackgroundImage")));
            this.picImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picImg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picImg.Location = new System.Drawing.Point(94, 166);
            this.picImg.Name = "picImg";
            this.picImg.Size = new System.Drawing.Size(36, 42);
            this.picImg.TabIndex = 113;
            this.picImg.TabStop = false;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblVersion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.ForeColor = System.Drawing.Color.Black;
            this.lblVersion.Location = new System.Drawing.Point(26, 22);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(201, 24);
            this.lblVersion.TabIndex = 114;
            this.lblVersion.Text = "Version 6";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picName
            // 
            this.picName.BackColor = System.Drawing.Color.Transparent;
            this.picName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picName.BackgroundImage")));
            this.picName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picName.Cursor = System.Windows.Forms.Cursors.Default;
            this.picName.Location = new System.Drawing.Point(70, 108);
            this.picName.Name = "picName";
            this.picName.Size = new System.Drawing.Size(86, 63);
            this.picName.TabIndex = 116;
            this.picName.TabStop = false;
            // 
            // fMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(585, 369);
            this.Controls.Add(this.lblTrial);
            this.Controls.Add(this.picImg);
            this.Controls.Add(this.picName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblWebsite);
            this.Controls.Add(this.btnFeatures);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.imgFloatOff);
            this.Controls.Add(this.imgFloatOn);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.btnSupport);
            this.Controls.Add(this.btnDBUtils);
            this.Controls.Add(this.btnTools);
            this.Controls.Add(this.btnCashReg);
            this.Controls.Add(this.btnProducts);
            this.Controls.Add(this.btnInvoices);
            this.Controls.Add(this.btnCRM);
            this.Controls.Add(this.btnSystem);
            this.Controls.Add(this.lblDB);
            this.Controls.Add(this.pnlMove);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "basic Sales";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(150)))), ((int)(((byte)(41)))));
            ((System.ComponentModel.ISupportInitialize)(this.imgFloatOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgFloatOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picName)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _lblDB;

        internal virtual System.Windows.Forms.Label lblDB {
            get {
                return _lblDB;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.lblDB_Click;
                if (_lblDB != null) {
                    _lblDB.Click -= handler;
                }

                _lblDB = value;
                if (_lblDB != null) {
                    _lblDB.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _pnlMove;

        internal virtual System.Windows.Forms.Label pnlMove {
            get {
                return _pnlMove;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.Windows.Forms.MouseEventHandler handler = this.Me_MouseDown;
                System.Windows.Forms.MouseEventHandler handler1 = this.Me_MouseUp;
                System.Windows.Forms.MouseEventHandler handler2 = this.Me_MouseMove;
                if (_pnlMove != null) {
                    _pnlMove.MouseDown -= handler;
                    _pnlMove.MouseUp -= handler1;
                    _pnlMove.MouseMove -= handler2;
                }

                _pnlMove = value;
                if (_pnlMove != null) {
                    _pnlMove.MouseDown += handler;
                    _pnlMove.MouseUp += handler1;
                    _pnlMove.MouseMove += handler2;
                }
            }
        }

        private System.Windows.Forms.Label _btnClose;

        internal virtual System.Windows.Forms.Label btnClose {
            get {
                return _btnClose;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.btnClose_Click;
                if (_btnClose != null) {
                    _btnClose.Click -= handler;
                }

                _btnClose = value;
                if (_btnClose != null) {
                    _btnClose.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _btnCRM;

        internal virtual System.Windows.Forms.Label btnCRM {
            get {
                return _btnCRM;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.btnCRM_Click;
                if (_btnCRM != null) {
                    _btnCRM.Click -= handler;
                }

                _btnCRM = value;
                if (_btnCRM != null) {
                    _btnCRM.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _btnInvoices;

        internal virtual System.Windows.Forms.Label btnInvoices {
            get {
                return _btnInvoices;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.btnInvoices_Click;
                if (_btnInvoices != null) {
                    _btnInvoices.Click -= handler;
                }

                _btnInvoices = value;
                if (_btnInvoices != null) {
                    _btnInvoices.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _btnCashReg;

        internal virtual System.Windows.Forms.Label btnCashReg {
            get {
                return _btnCashReg;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.btnCashReg_Click;
                if (_btnCashReg != null) {
                    _btnCashReg.Click -= handler;
                }

                _btnCashReg = value;
                if (_btnCashReg != null) {
                    _btnCashReg.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _btnProducts;

        internal virtual System.Windows.Forms.Label btnProducts {
            get {
                return _btnProducts;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.btnProducts_Click;
                if (_btnProducts != null) {
                    _btnProducts.Click -= handler;
                }

                _btnProducts = value;
                if (_btnProducts != null) {
                    _btnProducts.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _btnSystem;

        internal virtual System.Windows.Forms.Label btnSystem {
            get {
                return _btnSystem;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.btnSystem_Click;
                if (_btnSystem != null) {
                    _btnSystem.Click -= handler;
                }

                _btnSystem = value;
                if (_btnSystem != null) {
                    _btnSystem.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _btnTools;

        internal virtual System.Windows.Forms.Label btnTools {
            get {
                return _btnTools;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.btnTools_Click;
                if (_btnTools != null) {
                    _btnTools.Click -= handler;
                }

                _btnTools = value;
                if (_btnTools != null) {
                    _btnTools.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _btnDBUtils;

        internal virtual System.Windows.Forms.Label btnDBUtils {
            get {
                return _btnDBUtils;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.btnDBUtils_Click;
                if (_btnDBUtils != null) {
                    _btnDBUtils.Click -= handler;
                }

                _btnDBUtils = value;
                if (_btnDBUtils != null) {
                    _btnDBUtils.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _btnSupport;

        internal virtual System.Windows.Forms.Label btnSupport {
            get {
                return _btnSupport;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.btnSupport_Click;
                if (_btnSupport != null) {
                    _btnSupport.Click -= handler;
                }

                _btnSupport = value;
                if (_btnSupport != null) {
                    _btnSupport.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _lblLogin;

        internal virtual System.Windows.Forms.Label lblLogin {
            get {
                return _lblLogin;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.Windows.Forms.MouseEventHandler handler = this.Me_MouseDown;
                System.Windows.Forms.MouseEventHandler handler1 = this.Me_MouseUp;
                System.Windows.Forms.MouseEventHandler handler2 = this.Me_MouseMove;
                if (_lblLogin != null) {
                    _lblLogin.MouseDown -= handler;
                    _lblLogin.MouseUp -= handler1;
                    _lblLogin.MouseMove -= handler2;
                }

                _lblLogin = value;
                if (_lblLogin != null) {
                    _lblLogin.MouseDown += handler;
                    _lblLogin.MouseUp += handler1;
                    _lblLogin.MouseMove += handler2;
                }
            }
        }

        private System.Windows.Forms.PictureBox _imgFloatOn;

        internal virtual System.Windows.Forms.PictureBox imgFloatOn {
            get {
                return _imgFloatOn;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.imgFloatOn_Click;
                if (_imgFloatOn != null) {
                    _imgFloatOn.Click -= handler;
                }

                _imgFloatOn = value;
                if (_imgFloatOn != null) {
                    _imgFloatOn.Click += handler;
                }
            }
        }

        private System.Windows.Forms.PictureBox _imgFloatOff;

        internal virtual System.Windows.Forms.PictureBox imgFloatOff {
            get {
                return _imgFloatOff;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.imgFloatOff_Click;
                if (_imgFloatOff != null) {
                    _imgFloatOff.Click -= handler;
                }

                _imgFloatOff = value;
                if (_imgFloatOff != null) {
                    _imgFloatOff.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _btnMinimize;

        internal virtual System.Windows.Forms.Label btnMinimize {
            get {
                return _btnMinimize;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.btnMinimize_Click;
                if (_btnMinimize != null) {
                    _btnMinimize.Click -= handler;
                }

                _btnMinimize = value;
                if (_btnMinimize != null) {
                    _btnMinimize.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _btnFeatures;

        internal virtual System.Windows.Forms.Label btnFeatures {
            get {
                return _btnFeatures;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.btnFeatures_Click;
                if (_btnFeatures != null) {
                    _btnFeatures.Click -= handler;
                }

                _btnFeatures = value;
                if (_btnFeatures != null) {
                    _btnFeatures.Click += handler;
                }
            }
        }

        private System.Windows.Forms.Label _lblWebsite;

        internal virtual System.Windows.Forms.Label lblWebsite {
            get {
                return _lblWebsite;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            set {
                System.EventHandler handler = this.lblWebsite_Click;
                if (_lblWebsite != null) {
                    _lblWebsite.Click -= handler;
                }

                _lblWebsite = value;
                if (_lblWebsite != null) {
                    _lblWebsite.Click += handler;
                }
            }
        }
        #endregion
    }
}
