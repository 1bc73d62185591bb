/*
 * Provides a modal unit-conversion dialog. ShowConverter fills the type list from a pipe-joined
 * constant and shows the form. Picking a type fires UpdateMeasurementValues through the cboType
 * TextChanged hook, which loads the matching unit names into both the From and To lists and clears
 * the number and result boxes. Clicking Convert, or leaving the number box, runs
 * CalculateConversion, which checks the inputs, finds a fixed factor or formula through nested
 * switches on lower-cased names, then shows the answer and copies it to the clipboard. The hooks
 * are attached in the control property setters that InitializeComponent assigns, and ShowConverter
 * returns the result text when the dialog closes with OK.
 */
namespace BaseCode6 {
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Modal dialog built on baseDlg. Each control field below is backed by a property whose setter
    /// attaches that control's event handlers, so handlers exist only once InitializeComponent has
    /// assigned the controls. State shared between the methods lives in the controls themselves:
    /// the three combo boxes hold the chosen type and units, txtNumber holds the input, and
    /// txtResults holds the output that ShowConverter reads back.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    internal class dlgConverter : baseDlg {
        /// <summary>
        /// Sets the list separator first and then builds the controls; each control assignment in
        /// InitializeComponent runs a property setter that wires that control's events.
        /// </summary>
        public dlgConverter() {
            // Kept as a string; Conversions.ToChar later takes its first character to split the
            // pipe-joined type and unit lists.
            _delimPipe = "|";
            // Nothing is wired before this call returns, because the handlers are attached only as
            // each control property is assigned inside it.
            InitializeComponent();
        }

        #region InitializeComponent

        /// <summary>
        /// Builds and lays out every control. The TableLayoutPanel has two columns and nine rows:
        /// row 0 holds the italic hint spanning both columns, rows 1 and 7 are fixed 10-pixel
        /// spacers, rows 2 to 6 pair a label with the type, from, to, number and result fields, and
        /// row 8 holds the Convert button. Tab order runs type, from, to, number, Convert; the
        /// result box is read-only and skipped by Tab. Both containers are suspended during setup
        /// and resumed at the end so layout runs once. Button images are loaded from the form's
        /// resources by key.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgConverter));
            this.txtResults = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.cboTo = new System.Windows.Forms.ComboBox();
            this.cboFrom = new System.Windows.Forms.ComboBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.btnConvert = new System.Windows.Forms.Button();
            this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.sepCancel = new System.Windows.Forms.ToolStripSeparator();
            TableLayoutPanel1.SuspendLayout();
            ToolStrip1.SuspendLayout();
            SuspendLayout();
            //
            //txtResults
            //
            this.txtResults.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtResults.ForeColor = System.Drawing.Color.Black;
            this.txtResults.Location = new System.Drawing.Point(96, 141);
            this.txtResults.Name = "txtResults";
            this.txtResults.ReadOnly = true;
            this.txtResults.Size = new System.Drawing.Size(135, 21);
            this.txtResults.TabIndex = 5;
            this.txtResults.TabStop = false;
            //
            //Label5
            //
            this.Label5.Anchor = AnchorStyles.Left;
            this.Label5.AutoSize = true;
            this.Label5.BackColor = System.Drawing.Color.Transparent;
            this.Label5.Location = new System.Drawing.Point(3, 144);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(53, 15);
            this.Label5.TabIndex = 11;
            this.Label5.Text = "Results:";
            //
            //Label4
            //
            this.Label4.Anchor = AnchorStyles.Left;
            this.Label4.AutoSize = true;
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.Label4.Location = new System.Drawing.Point(3, 117);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(87, 15);
            this.Label4.TabIndex = 10;
            this.Label4.Text = "Enter Number:";
            //
            //txtNumber
            //
            this.txtNumber.BackColor = System.Drawing.Color.White;
            this.txtNumber.ForeColor = System.Drawing.Color.Black;
            this.txtNumber.Location = new System.Drawing.Point(96, 114);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(205, 21);
            this.txtNumber.TabIndex = 3;
            //
            //Label3
            //
            this.Label3.Anchor = AnchorStyles.Left;
            this.Label3.AutoSize = true;
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.Location = new System.Drawing.Point(3, 89);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(68, 15);
            this.Label3.TabIndex = 8;
            this.Label3.Text = "Convert To:";
            //
            //Label2
            //
            this.Label2.Anchor = AnchorStyles.Left;
            this.Label2.AutoSize = true;
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.Location = new System.Drawing.Point(3, 60);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(84, 15);
            this.Label2.TabIndex = 7;
            this.Label2.Text = "Convert From:";
            //
            //cboTo
            //
            this.cboTo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboTo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboTo.BackColor = System.Drawing.Color.White;
            this.cboTo.ForeColor = System.Drawing.Color.Black;
            this.cboTo.FormattingEnabled = true;
            this.cboTo.Location = new System.Drawing.Point(96, 85);
            this.cboTo.Name = "cboTo";
            this.cboTo.Size = new System.Drawing.Size(205, 23);
            this.cboTo.Sorted = true;
            this.cboTo.TabIndex = 2;
            //
            //cboFrom
            //
            this.cboFrom.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboFrom.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboFrom.BackColor = System.Drawing.Color.White;
            this.cboFrom.ForeColor = System.Drawing.Color.Black;
            this.cboFrom.FormattingEnabled = true;
            this.cboFrom.Location = new System.Drawing.Point(96, 56);
            this.cboFrom.Name = "cboFrom";
            this.cboFrom.Size = new System.Drawing.Size(205, 23);
            this.cboFrom.Sorted = true;
            this.cboFrom.TabIndex = 1;
            //
            //cboType
            //
            this.cboType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboType.BackColor = System.Drawing.Color.White;
            this.cboType.ForeColor = System.Drawing.Color.Black;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(96, 27);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(205, 23);
            this.cboType.Sorted = true;
            this.cboType.TabIndex = 0;

            //
            //Label1
            //
            this.Label1.Anchor = AnchorStyles.Left;
            this.Label1.AutoSize = true;
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.Location = new System.Drawing.Point(3, 31);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(82, 15);
            this.Label1.TabIndex = 3;
            this.Label1.Text = "Choose Type:";
            //
            //Label6
            //
            this.Label6.Anchor = AnchorStyles.Left;
            this.Label6.AutoSize = true;
            this.Label6.BackColor = System.Drawing.Color.Transparent;
            this.TableLayoutPanel1.SetColumnSpan(this.Label6, 2);
            this.Label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            this.Label6.ForeColor = System.Drawing.Color.Black;
            this.Label6.Location = new System.Drawing.Point(3, 0);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(259, 14);
            this.Label6.TabIndex = 13;
            this.Label6.Text = "Choose from the drop-down lists and click \'Convert\'";
            //
            //btnConvert
            //
            this.btnConvert.AutoSize = true;
            this.btnConvert.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnConvert.Image = (System.Drawing.Image)resources.GetObject("btnConvert.Image");
            this.btnConvert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConvert.Location = new System.Drawing.Point(96, 178);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(135, 28);
            this.btnConvert.TabIndex = 4;
            this.btnConvert.Text = "Convert";
            this.btnConvert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConvert.UseVisualStyleBackColor = true;
            //
            //TableLayoutPanel1
            //
            TableLayoutPanel1.Anchor = (AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top));
            TableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            TableLayoutPanel1.ColumnCount = 2;
            TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TableLayoutPanel1.Controls.Add(cboType, 1, 2);
            TableLayoutPanel1.Controls.Add(cboFrom, 1, 3);
            TableLayoutPanel1.Controls.Add(Label5, 0, 6);
            TableLayoutPanel1.Controls.Add(txtNumber, 1, 5);
            TableLayoutPanel1.Controls.Add(btnConvert, 1, 8);
            TableLayoutPanel1.Controls.Add(Label4, 0, 5);
            TableLayoutPanel1.Controls.Add(Label3, 0, 4);
            TableLayoutPanel1.Controls.Add(Label2, 0, 3);
            TableLayoutPanel1.Controls.Add(Label1, 0, 2);
            TableLayoutPanel1.Controls.Add(txtResults, 1, 6);
            TableLayoutPanel1.Controls.Add(cboTo, 1, 4);
            TableLayoutPanel1.Controls.Add(Label6, 0, 0);
            TableLayoutPanel1.Location = new System.Drawing.Point(21, 50);
            TableLayoutPanel1.Name = "TableLayoutPanel1";
            TableLayoutPanel1.RowCount = 9;
            TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10));
            TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10));
            TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TableLayoutPanel1.Size = new System.Drawing.Size(366, 256);
            TableLayoutPanel1.TabIndex = 0;
            //
            //ToolStrip1
            //
            ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnOK, sepCancel, btnCancel });
            ToolStrip1.Location = new System.Drawing.Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.Size = new System.Drawing.Size(390, 25);
            ToolStrip1.TabIndex = 8;
            ToolStrip1.Text = "ToolStrip1";
            //
            //btnOK
            //
            this.btnOK.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnOK.Image = (System.Drawing.Image)resources.GetObject("btnOK.Image");
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 22);
            this.btnOK.Text = "Close";
            //
            //btnCancel
            //
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 22);
            this.btnCancel.Text = "Cancel";
            //
            //sepCancel
            //
            this.sepCancel.Name = "sepCancel";
            this.sepCancel.Size = new System.Drawing.Size(6, 25);
            //
            //dlgConverter
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(390, 309);
            this.ControlBox = false;
            this.Controls.Add(ToolStrip1);
            this.Controls.Add(TableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgConverter";
            this.ShowIcon = false;
            this.Text = "Measurement Converter";
            TableLayoutPanel1.ResumeLayout(false);
            TableLayoutPanel1.PerformLayout();
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Releases the component container when disposing is true, then hands over to the base
        /// class.
        /// </summary>
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing) {
            try {
                if (disposing && this.components != null) {
                    components.Dispose();
                }
            }
            finally {
                // Sits in finally so the base Dispose still runs, and the form's own resources are
                // still released, even if components.Dispose throws.
                base.Dispose(disposing);
            }
        }
        private Label _Label1;

        /// <summary>
        /// Plain wrapper: the getter returns the field and the setter only stores it, with no
        /// events attached. MethodImplOptions.Synchronized makes the setter lock on the dialog
        /// instance while it runs; the other label, panel and separator properties follow the same
        /// pattern.
        /// </summary>
        internal virtual Label Label1 {
            get {
                return _Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label1 = value;
            }
        }

        private TextBox _txtResults;

        /// <summary>
        /// Output box for the converted value: CalculateConversion writes it,
        /// UpdateMeasurementValues blanks it, and ShowConverter returns its text when the dialog
        /// closes with OK.
        /// </summary>
        internal virtual TextBox txtResults {
            get {
                return _txtResults;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _txtResults = value;
            }
        }

        private Label _Label5;

        internal virtual Label Label5 {
            get {
                return _Label5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label5 = value;
            }
        }

        private Label _Label4;

        internal virtual Label Label4 {
            get {
                return _Label4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label4 = value;
            }
        }

        private TextBox _txtNumber;

        /// <summary>
        /// Input box whose LostFocus runs the same CalculateConversion handler as the Convert
        /// button, so moving focus away from it also converts, or shows a prompt if a field is
        /// missing.
        /// </summary>
        internal virtual TextBox txtNumber {
            get {
                return _txtNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                // The delegate is created once so that the same instance is removed from the old
                // control and added to the new one.
                EventHandler obj = CalculateConversion;
                TextBox temp = _txtNumber;
                if (temp != null) {
                    // Detaching from the previous control first stops a replaced text box from
                    // still calling CalculateConversion.
                    temp.LostFocus -= obj;
                }
                _txtNumber = value;
                temp = _txtNumber;
                if (temp != null) {
                    // Setting the property to null leaves no handler attached to any control.
                    temp.LostFocus += obj;
                }
            }
        }

        private Label _Label3;

        internal virtual Label Label3 {
            get {
                return _Label3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label3 = value;
            }
        }

        private Label _Label2;

        internal virtual Label Label2 {
            get {
                return _Label2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label2 = value;
            }
        }

        private ComboBox _cboTo;

        /// <summary>
        /// The To list shares the type list's KeyPress handler, which turns a typed letter into a
        /// jump to the next item that starts with it.
        /// </summary>
        internal virtual ComboBox cboTo {
            get {
                return _cboTo;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                KeyPressEventHandler obj = cboType_KeyPress;
                ComboBox temp = _cboTo;
                if (temp != null) {
                    temp.KeyPress -= obj;
                }
                _cboTo = value;
                temp = _cboTo;
                if (temp != null) {
                    temp.KeyPress += obj;
                }
            }
        }

        private ComboBox _cboFrom;

        /// <summary>
        /// Same KeyPress wiring as cboTo. The items come from UpdateMeasurementValues, and this
        /// setter attaches no TextChanged handler, so changing the From unit does not recompute the
        /// result by itself.
        /// </summary>
        internal virtual ComboBox cboFrom {
            get {
                return _cboFrom;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                KeyPressEventHandler obj = cboType_KeyPress;
                ComboBox temp = _cboFrom;
                if (temp != null) {
                    temp.KeyPress -= obj;
                }
                _cboFrom = value;
                temp = _cboFrom;
                if (temp != null) {
                    temp.KeyPress += obj;
                }
            }
        }

        private ComboBox _cboType;

        /// <summary>
        /// The type list carries two handlers: KeyPress for the letter jump and TextChanged, which
        /// reloads the unit lists. Because cboType_KeyPress sets Text, a letter press that finds a
        /// match also fires UpdateMeasurementValues.
        /// </summary>
        internal virtual ComboBox cboType {
            get {
                return _cboType;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                KeyPressEventHandler obj = cboType_KeyPress;
                EventHandler obj2 = UpdateMeasurementValues;
                ComboBox temp = _cboType;
                if (temp != null) {
                    temp.KeyPress -= obj;
                    // Both handlers are removed from the old control before the field is replaced,
                    // so the old box stops reloading the unit lists.
                    temp.TextChanged -= obj2;
                }
                _cboType = value;
                temp = _cboType;
                if (temp != null) {
                    temp.KeyPress += obj;
                    // TextChanged fires for selections from the list and for programmatic Text
                    // changes such as the one in cboType_KeyPress.
                    temp.TextChanged += obj2;
                }
            }
        }

        private Label _Label6;

        internal virtual Label Label6 {
            get {
                return _Label6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label6 = value;
            }
        }

        private Button _btnConvert;

        /// <summary>
        /// Clicking Convert runs CalculateConversion, the same handler txtNumber uses on LostFocus.
        /// </summary>
        internal virtual Button btnConvert {
            get {
                return _btnConvert;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler obj = CalculateConversion;
                Button temp = _btnConvert;
                if (temp != null) {
                    temp.Click -= obj;
                }
                _btnConvert = value;
                temp = _btnConvert;
                if (temp != null) {
                    temp.Click += obj;
                }
            }
        }
        private TableLayoutPanel _TableLayoutPanel1;

        internal virtual TableLayoutPanel TableLayoutPanel1 {
            get {
                return _TableLayoutPanel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _TableLayoutPanel1 = value;
            }
        }
        private ToolStrip _ToolStrip1;

        internal virtual ToolStrip ToolStrip1 {
            get {
                return _ToolStrip1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _ToolStrip1 = value;
            }
        }

        private ToolStripButton _btnOK;

        /// <summary>
        /// The toolbar button labelled Close; its handler sets DialogResult.OK, which makes
        /// ShowConverter return the result text.
        /// </summary>
        internal virtual ToolStripButton btnOK {
            get {
                return _btnOK;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler obj = btnOK_Click;
                ToolStripButton temp = _btnOK;
                if (temp != null) {
                    temp.Click -= obj;
                }
                _btnOK = value;
                temp = _btnOK;
                if (temp != null) {
                    temp.Click += obj;
                }
            }
        }

        private ToolStripButton _btnCancel;

        /// <summary>
        /// Its handler sets DialogResult.Cancel, so ShowConverter returns an empty string.
        /// </summary>
        internal virtual ToolStripButton btnCancel {
            get {
                return _btnCancel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                EventHandler obj = btnCancel_Click;
                ToolStripButton temp = _btnCancel;
                if (temp != null) {
                    temp.Click -= obj;
                }
                _btnCancel = value;
                temp = _btnCancel;
                if (temp != null) {
                    temp.Click += obj;
                }
            }
        }

        private ToolStripSeparator _sepCancel;

        internal virtual ToolStripSeparator sepCancel {
            get {
                return _sepCancel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _sepCancel = value;
            }
        }
#endregion InitializeComponent
        /// <summary>
        /// Separator for every pipe-joined constant below; the constructor sets it before
        /// InitializeComponent wires any handler.
        /// </summary>
        private string _delimPipe;

        #region ShowConverter

        /// <summary>
        /// Type names shown in cboType. UpdateMeasurementValues and CalculateConversion compare
        /// them lower-cased, so each entry must match one of their case labels; for example
        /// "Weight" becomes "weight", which selects MASS_VALUES.
        /// </summary>
        private const string CONVERSION_TYPES = "Length|Weight|Volume|Speed|Power|Temperature|Area";
        /// <summary>
        /// Unit names are matched lower-cased in CalculateConversion, so renaming an entry here
        /// needs the same change to its case labels there, in both the from and to switches.
        /// </summary>
        private const string LENGTH_VALUES = "Kilometer(s)|Meter(s)|Decimeter(s)|Centimeter(s)|Millimeter(s)|Statute Mile(s)|Yard(s)|Feet|Inches";
        private const string AREA_VALUES = "Hectares|Acres|Square Rods";
        /// <summary>
        /// Shown to the user under the type name Weight.
        /// </summary>
        private const string MASS_VALUES = "Kilogram(s)|Gram(s)|Milligram(s)|Metric Tonne(s)|Short Ton(s)|Pound(s)|Ounce(s)";
        /// <summary>
        /// Liter and cubic decimeter share case labels in CalculateConversion, as do milliliter and
        /// cubic centimeter, so each pair gives identical results.
        /// </summary>
        private const string VOLUME_VALUES = "Liter(s)|Milliliter(s)|Cubic Centimeter(s)|Cubic Decimeter(s)|Quart(s)|Pint(s)|Gallon(s)|Cup(s)|Cubic Feet|Fluid Ounce(s)|Cubic Inch(es)";
        private const string SPEED_VALUES = "Kilometers/Hour|Miles/Hour|Meters/Hour|Meters/Second|Feet/Hour";
        /// <summary>
        /// Watts and Joules/Second share case labels and convert identically.
        /// </summary>
        private const string POWER_VALUES = "Horsepower|Watts|Kilowatts|Joules/Second";
        /// <summary>
        /// Temperature is the only type converted with an offset formula rather than a single
        /// factor.
        /// </summary>
        private const string TEMPERATURE_VALUES = "Degrees Centigrade|Degrees Fahrenheit";

        /// <summary>
        /// Prepares the dialog and shows it modally. It returns the text of txtResults if the
        /// dialog closed with OK, and an empty string if it closed any other way or if any step
        /// threw. gForms.LocateMe runs before ShowDialog and gForms.LocateMeSave after the dialog
        /// closes.
        /// </summary>
        internal string ShowConverter() {
            // Stays empty unless the dialog returns OK.
            string sResult = "";
            try {
                // _myName and the other underscore fields set here belong to baseDlg and are
                // assigned before the form is shown.
                this._myName = "Converter.";
                this._isClosing = false;
                // Clears the clipboard before the dialog opens; CalculateConversion then places
                // each new result on it.
                Clipboard.Clear();
                this._allowEnterToCloseForm = false;
                this._backcolorDark = gPrefs.PrefFormBackColor;
                ComboBox cbo = this.cboType;
                // Splits on the first character of _delimPipe, giving seven type names. Because
                // cboType is sorted, they appear alphabetically (Area, Length, Power, Speed,
                // Temperature, Volume, Weight) and not in constant order.
                var types = CONVERSION_TYPES.Split(Conversions.ToChar(this._delimPipe));
                // GetUpperBound(0) is the last index, 6 here, so the loop below runs from 0
                // through 6 inclusive.
                int lastIdx = types.GetUpperBound(0);
                int idx = 0;
                // Adds each type name in turn to a list that InitializeComponent left empty.
                while (idx <= lastIdx) {
                    cbo.Items.Add(types[idx]);
                    idx = checked(idx + 1);
                }
                // Drops the local alias only; the combo box itself stays on the form.
                cbo = null;
                Form frm = this;
                // The form goes through a Form variable because LocateMe takes a ref Form
                // parameter and `this` cannot be passed by ref.
                gForms.LocateMe(ref frm, false, "", false, false);
                // Blocks until the dialog closes; DialogResult.OK comes from btnOK_Click after
                // ValidateInput returns true.
                if (ShowDialog() == DialogResult.OK) {
                    // Read after the dialog has closed; a form shown with ShowDialog is not
                    // disposed on close, so its controls can still be read.
                    sResult = this.txtResults.Text;
                }
                // Reassigned because LocateMe received the variable by ref and could have replaced
                // it.
                frm = this;
                // Runs whether the dialog returned OK or Cancel, but is skipped if anything above
                // threw.
                gForms.LocateMeSave(ref frm, "");
            }
            catch (Exception ex) {
                // The VB runtime error state is set while the failure is logged and cleared
                // afterwards, as in the other handlers.
                ProjectData.SetProjectError(ex);
                // Any failure, including one after ShowDialog returned, yields an empty result.
                sResult = "";
                gLogs.WriteErrorLog("ShowConverter Failed:\r\n" + ex.Message + "\r\n" + ex.ToString(), Conversions.ToString(true), false);
                ProjectData.ClearProjectError();
            }
            return sResult;
        }

        /// <summary>
        /// Letter-jump search shared by all three combo boxes. A printable key selects the next
        /// item after the current selection whose text starts with that character, wrapping round
        /// to the top. For example, in the sorted type list with Power selected (index 2), pressing
        /// s scans from index 3 and picks Speed. Pressing p finds nothing from 3 to 6, then scans 0
        /// to 2 and lands on Power again.
        /// </summary>
        private void cboType_KeyPress(object sender, KeyPressEventArgs e) {
            ComboBox cboBox = (ComboBox)sender;
            // -1 when nothing is selected, so the first pass starts at index 0 and the wrap-around
            // pass, which would end at -1, does not run.
            int sPos = cboBox.SelectedIndex;
            // Codes outside 32 to 127, such as Backspace (8) or Enter (13), return before Handled
            // is set, so the combo box processes them normally.
            int asci = Strings.Asc(e.KeyChar);
            // The key and each item are lower-cased so the match ignores case.
            string key = e.KeyChar.ToString().ToLower();
            bool found = false;
            int x = 0;
            try {
                if (asci < 32 || asci > 127) // only cares abt the character keys, not the controlls
                    return;
                // Marks every printable key as handled, so the typed character never enters the
                // text, even when no item matches and the text stays as it was.
                e.Handled = true;
                //          Check from current pos to the end
                int startPos = sPos + 1;
                // An empty list gives endPos -1, so neither pass finds anything.
                int endPos = cboBox.Items.Count - 1;
                x = startPos;
                while (x <= endPos) {
                    if (cboBox.Items[x].ToString().ToLower().StartsWith(key)) {
                        // Setting Text fires TextChanged; on cboType that reloads the unit lists
                        // through UpdateMeasurementValues, while cboFrom and cboTo have no
                        // TextChanged handler.
                        cboBox.Text = cboBox.Items[x].ToString();
                        found = true;
                        break;
                    }
                    x = checked(x + 1);
                }
                //          Check from start until the current position
                if (!found) {
                    // The second pass includes the current item, so a key whose only match is the
                    // selected item reselects it.
                    endPos = sPos;
                    x = 0;
                    // x restarts at 0 for the wrap-around pass.
                    while (x <= endPos) {
                        if (cboBox.Items[x].ToString().ToLower().StartsWith(key)) {
                            cboBox.Text = cboBox.Items[x].ToString();
                            found = true;
                            break;
                        }
                        x = checked(x + 1);
                    }
                }
                // Runs only when one of the passes found a match; an unmatched key leaves both the
                // text and the selection unchanged.
                if (found) {
                    cboBox.SelectAll();
                }
            }
            catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                // Exceptions are logged through gLogs.WriteToLog and not rethrown, so a failure
                // here does not escape the key event.
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Runs on every cboType TextChanged. It maps the type text, compared lower-cased, to its
        /// pipe-joined unit list, loads that list into both cboFrom and cboTo, then blanks the
        /// number and result boxes. Empty text returns at once without clearing anything. An
        /// unrecognised type leaves both unit lists as they were but still clears the two text
        /// boxes.
        /// </summary>
        private void UpdateMeasurementValues(object sender, EventArgs e) {
            string sType = this.cboType.Text;
            string[] arValues = null;
            string sValues = "";
            try {
                if (sType.Length > 0) {
                    // The type text is lower-cased but not trimmed, so it must equal a case label
                    // exactly apart from case.
                    switch (sType.ToLower()) {
                        case "length":
                            sValues = LENGTH_VALUES;
                            break;
                        case "area":
                            sValues = AREA_VALUES;
                            break;
                        // The type named Weight loads MASS_VALUES.
                        case "weight":
                            sValues = MASS_VALUES;
                            break;
                        case "volume":
                            sValues = VOLUME_VALUES;
                            break;
                        case "speed":
                            sValues = SPEED_VALUES;
                            break;
                        case "power":
                            sValues = POWER_VALUES;
                            break;
                        case "temperature":
                            sValues = TEMPERATURE_VALUES;
                            break;
                        default:
                            // An unrecognised type gives an empty list string, which skips the
                            // reload below.
                            sValues = "";
                            break;
                    }
                }
                else {
                    return;
                }
                // Only a recognised type replaces the lists.
                if (sValues.Length > 0) {
                    // Strings.Split with limit -1 returns every piece, and binary comparison
                    // matches the delimiter by exact character code. The char is turned back into
                    // a string because this overload takes a string delimiter.
                    arValues = Strings.Split(sValues, Conversions.ToString(Conversions.ToChar(this._delimPipe)), -1, CompareMethod.Binary);
                    int idx = 0;
                    // Both lists are cleared before refilling, so switching type never mixes the
                    // units of two categories.
                    this.cboFrom.Items.Clear();
                    this.cboTo.Items.Clear();
                    int lastIdx = arValues.GetUpperBound(0);
                    idx = 0;
                    // Each unit goes into both lists, which are sorted; for example the power
                    // units appear as Horsepower, Joules/Second, Kilowatts, Watts.
                    while (idx <= lastIdx) {
                        this.cboFrom.Items.Add(arValues[idx]);
                        this.cboTo.Items.Add(arValues[idx]);
                        idx = checked(idx + 1);
                    }
                }
                // A value entered or computed for the previous type is cleared so it cannot be
                // read as one of the new units.
                this.txtNumber.Text = "";
                this.txtResults.Text = "";
            }
            catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally {
                // Releases the local array reference on every exit, including the exception path.
                arValues = null;
            }
        }

        /// <summary>
        /// Converts the number in txtNumber from the unit in cboFrom to the unit in cboTo. It
        /// checks, in order, that the type, from unit, to unit and number are present, shows a
        /// prompt and focuses the first missing control, then requires numeric input. The answer
        /// comes from a three-level switch on the lower-cased type, from and to names; each leaf
        /// multiplies by a fixed factor, divides, or for temperature applies a formula. The result
        /// replaces txtResults and is copied to the clipboard. Exceptions are logged; one raised
        /// before the result is written leaves txtResults unchanged.
        /// </summary>
        private void CalculateConversion(object sender, EventArgs e) {
            try {
                // Only the type is lower-cased here; from and to are lower-cased inside each
                // switch by ToLower or Strings.LCase, which give the same result for these
                // strings. Unlike the units, the type is not trimmed.
                string sType = this.cboType.Text.ToLower();
                // Strings.Len counts a null string as length 0, so a missing type and an empty one
                // take the same path.
                if (Strings.Len(sType) == 0) {
                    MessageBox.Show("Please select the type of Conversion.", "More Info Required");
                    // Select moves focus to the control that needs filling; each of the following
                    // checks does the same for its own control.
                    this.cboType.Select();
                    return;
                }
                // Trimmed so that surrounding spaces do not stop a match against the case labels.
                string sFrom = this.cboFrom.Text.Trim();
                if (sFrom.Length == 0) {
                    MessageBox.Show("Please select the source type.", "More Info Required");
                    this.cboFrom.Select();
                    return;
                }
                string sTo = this.cboTo.Text.Trim();
                if (sTo.Length == 0) {
                    MessageBox.Show("Please select the target type.", "More Info Required");
                    this.cboTo.Select();
                    return;
                }
                // A blank or all-space number skips to the else branch at the end and prompts for
                // a number.
                if (this.txtNumber.Text.Trim().Length > 0) {
                    // Information.IsNumeric decides whether to parse; text it rejects, such as
                    // "abc", shows a prompt and refocuses the number box.
                    if (!Information.IsNumeric(this.txtNumber.Text)) {
                        MessageBox.Show("Please enter a valid number to convert.", "More Info Required");
                        this.txtNumber.Select();
                        return;
                    }
                    // double.Parse uses the current culture; if it throws on text that IsNumeric
                    // accepted, the catch logs the exception and no result is written.
                    double dblNum = double.Parse(this.txtNumber.Text);
                    // Starts at 0.0, which is what remains when a branch matches no case and sets
                    // nothing: an unknown from unit under weight, volume, speed, power or
                    // temperature, or an unrecognised type.
                    double dblAnswer = 0.0;
                    // Each category has the same shape: an outer switch on the from unit and an
                    // inner switch on the to unit. The same unit on both sides returns the input,
                    // and a to unit missing from the inner switch gives -1.
                    switch (sType) {
                        case "length":
                            // Length branch; a from unit that matches none of the length units
                            // gives -1 from the default below.
                            switch (sFrom.ToLower()) {
                                case "kilometer(s)":
                                    switch (sTo.ToLower()) {
                                        case "kilometer(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "meter(s)":
                                            // Example: 5 kilometers to meters is 5 * 1000 = 5000.
                                            dblAnswer = dblNum * 1000.0;
                                            break;
                                        case "decimeter(s)":
                                            dblAnswer = dblNum * 10000.0;
                                            break;
                                        case "centimeter(s)":
                                            dblAnswer = dblNum * 100000.0;
                                            break;
                                        case "millimeter(s)":
                                            dblAnswer = dblNum * 1000000.0;
                                            break;
                                        case "statute mile(s)":
                                            // Example: 10 kilometers gives 10 * 0.6214 = 6.214
                                            // statute miles.
                                            dblAnswer = dblNum * 0.6214;
                                            break;
                                        case "yard(s)":
                                            dblAnswer = dblNum * 1093.6;
                                            break;
                                        case "feet":
                                            dblAnswer = dblNum * 3280.8;
                                            break;
                                        case "inches":
                                            dblAnswer = dblNum * 39370;
                                            break;
                                        default:
                                            // -1 marks a target outside this category's list;
                                            // every category's inner default uses the same value.
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "meter(s)":
                                    // Strings.LCase lower-cases the target like ToLower above;
                                    // every inner switch from here on uses it.
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometer(s)":
                                            dblAnswer = dblNum / 1000.0;
                                            break;
                                        case "meter(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "decimeter(s)":
                                            dblAnswer = dblNum * 10.0;
                                            break;
                                        case "centimeter(s)":
                                            dblAnswer = dblNum * 100.0;
                                            break;
                                        case "millimeter(s)":
                                            dblAnswer = dblNum * 1000.0;
                                            break;
                                        case "statute mile(s)":
                                            // The metric rows scale the kilometer row by powers of
                                            // ten, e.g. 0.6214 / 1000 = 0.0006214 mile per meter.
                                            dblAnswer = dblNum * 0.0006214;
                                            break;
                                        case "yard(s)":
                                            dblAnswer = dblNum * 1.0936;
                                            break;
                                        case "feet":
                                            dblAnswer = dblNum * 3.2808;
                                            break;
                                        case "inches":
                                            dblAnswer = dblNum * 39.37;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "decimeter(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometer(s)":
                                            dblAnswer = dblNum / 10000.0;
                                            break;
                                        case "meter(s)":
                                            dblAnswer = dblNum / 10.0;
                                            break;
                                        case "decimeter(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "centimeter(s)":
                                            dblAnswer = dblNum * 10.0;
                                            break;
                                        case "millimeter(s)":
                                            dblAnswer = dblNum * 100.0;
                                            break;
                                        case "statute mile(s)":
                                            dblAnswer = dblNum * 0.00006214;
                                            break;
                                        case "yard(s)":
                                            dblAnswer = dblNum * 0.10936;
                                            break;
                                        case "feet":
                                            dblAnswer = dblNum * 0.32808;
                                            break;
                                        case "inches":
                                            dblAnswer = dblNum * 3.937;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "centimeter(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometer(s)":
                                            dblAnswer = dblNum / 100000.0;
                                            break;
                                        case "meter(s)":
                                            dblAnswer = dblNum / 100.0;
                                            break;
                                        case "decimeter(s)":
                                            dblAnswer = dblNum / 10.0;
                                            break;
                                        case "centimeter(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "millimeter(s)":
                                            dblAnswer = dblNum * 10.0;
                                            break;
                                        case "statute mile(s)":
                                            dblAnswer = dblNum * 0.000006214;
                                            break;
                                        case "yard(s)":
                                            dblAnswer = dblNum * 0.010936;
                                            break;
                                        case "feet":
                                            dblAnswer = dblNum * 0.032808;
                                            break;
                                        case "inches":
                                            dblAnswer = dblNum * 0.3937;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "millimeter(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometer(s)":
                                            dblAnswer = dblNum / 1000000.0;
                                            break;
                                        case "meter(s)":
                                            dblAnswer = dblNum / 1000.0;
                                            break;
                                        case "decimeter(s)":
                                            dblAnswer = dblNum / 100.0;
                                            break;
                                        case "centimeter(s)":
                                            dblAnswer = dblNum / 10.0;
                                            break;
                                        case "millimeter(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "statute mile(s)":
                                            dblAnswer = dblNum * 0.0000006214;
                                            break;
                                        case "yard(s)":
                                            dblAnswer = dblNum * 0.0010936;
                                            break;
                                        case "feet":
                                            dblAnswer = dblNum * 0.0032808;
                                            break;
                                        case "inches":
                                            dblAnswer = dblNum * 0.03937;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "statute mile(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometer(s)":
                                            // Example: 3 miles gives 3 * 1.60934 = 4.82802
                                            // kilometers.
                                            dblAnswer = dblNum * 1.60934;
                                            break;
                                        case "meter(s)":
                                            dblAnswer = dblNum * 1609.34;
                                            break;
                                        case "decimeter(s)":
                                            dblAnswer = dblNum * 16093.44;
                                            break;
                                        case "centimeter(s)":
                                            dblAnswer = dblNum * 160934.4;
                                            break;
                                        case "millimeter(s)":
                                            dblAnswer = dblNum * 1609344.0;
                                            break;
                                        case "statute mile(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "yard(s)":
                                            // Imperial-to-imperial factors are whole numbers, e.g.
                                            // 3 miles * 1760 = 5280 yards.
                                            dblAnswer = dblNum * 1760.0;
                                            break;
                                        case "feet":
                                            dblAnswer = dblNum * 5280.0;
                                            break;
                                        case "inches":
                                            dblAnswer = dblNum * 63360.0;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "yard(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometer(s)":
                                            dblAnswer = dblNum * 0.0009144;
                                            break;
                                        case "meter(s)":
                                            dblAnswer = dblNum * 0.9144;
                                            break;
                                        case "decimeter(s)":
                                            dblAnswer = dblNum * 9.144;
                                            break;
                                        case "centimeter(s)":
                                            dblAnswer = dblNum * 91.44;
                                            break;
                                        case "millimeter(s)":
                                            dblAnswer = dblNum * 914.4;
                                            break;
                                        case "statute mile(s)":
                                            dblAnswer = dblNum / 1760.0;
                                            break;
                                        case "yard(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "feet":
                                            dblAnswer = dblNum * 3.0;
                                            break;
                                        case "inches":
                                            dblAnswer = dblNum * 36.0;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "feet":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometer(s)":
                                            dblAnswer = dblNum * 0.0003048;
                                            break;
                                        case "meter(s)":
                                            dblAnswer = dblNum * 0.3048;
                                            break;
                                        case "decimeter(s)":
                                            dblAnswer = dblNum * 3.048;
                                            break;
                                        case "centimeter(s)":
                                            dblAnswer = dblNum * 30.48;
                                            break;
                                        case "millimeter(s)":
                                            dblAnswer = dblNum * 304.8;
                                            break;
                                        case "statute mile(s)":
                                            dblAnswer = dblNum / 5280.0;
                                            break;
                                        case "yard(s)":
                                            // Dividing by 3 turns feet into yards, so 9 feet
                                            // becomes 3.
                                            dblAnswer = dblNum / 3.0;
                                            break;
                                        case "feet":
                                            dblAnswer = dblNum;
                                            break;
                                        case "inches":
                                            dblAnswer = dblNum * 12.0;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "inches":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometer(s)":
                                            dblAnswer = dblNum * 0.0000254;
                                            break;
                                        case "meter(s)":
                                            dblAnswer = dblNum * 0.0254;
                                            break;
                                        case "decimeter(s)":
                                            dblAnswer = dblNum * 0.254;
                                            break;
                                        case "centimeter(s)":
                                            dblAnswer = dblNum * 2.54;
                                            break;
                                        case "millimeter(s)":
                                            dblAnswer = dblNum * 25.4;
                                            break;
                                        case "statute mile(s)":
                                            dblAnswer = dblNum / 63360.0;
                                            break;
                                        case "yard(s)":
                                            dblAnswer = dblNum / 36.0;
                                            break;
                                        case "feet":
                                            dblAnswer = dblNum / 12.0;
                                            break;
                                        case "inches":
                                            dblAnswer = dblNum;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                default:
                                    // Reached when the from text matches none of the length units.
                                    dblAnswer = -1;
                                    break;
                            }
                            break;

                        // Area offers only hectares, acres and square rods; 10 hectares gives 10 *
                        // 2.47 = 24.7 acres.
                        case "area":
                            switch (Strings.LCase(sFrom)) {
                                case "hectares":
                                    switch (Strings.LCase(sTo)) {
                                        case "hectares":
                                            dblAnswer = dblNum;
                                            break;
                                        case "acres":
                                            dblAnswer = dblNum * 2.47;
                                            break;
                                        case "square rods":
                                            dblAnswer = dblNum * 395.2;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "acres":
                                    switch (Strings.LCase(sTo)) {
                                        case "hectares":
                                            dblAnswer = dblNum * 0.4047;
                                            break;
                                        case "acres":
                                            dblAnswer = dblNum;
                                            break;
                                        case "square rods":
                                            // One acre is 160 square rods, so 0.5 acre gives 80.
                                            dblAnswer = dblNum * 160.0;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "square rods":
                                    switch (Strings.LCase(sTo)) {
                                        case "hectares":
                                            // Example: 100 square rods gives 100 * 0.002529375 =
                                            // 0.2529375 hectares.
                                            dblAnswer = dblNum * 0.00252937500;
                                            break;
                                        case "acres":
                                            dblAnswer = dblNum * 0.00625;
                                            break;
                                        case "square rods":
                                            dblAnswer = dblNum;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                default:
                                    dblAnswer = -1;
                                    break;
                            }
                            break;

                        case "weight":
                            // Weight branch, listed to the user as Weight and filled from
                            // MASS_VALUES.
                            switch (Strings.LCase(sFrom)) {
                                case "kilogram(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilogram(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "gram(s)":
                                            dblAnswer = dblNum * 1000.0;
                                            break;
                                        case "milligram(s)":
                                            dblAnswer = dblNum * 1000000.0;
                                            break;
                                        case "metric tonne(s)":
                                            dblAnswer = dblNum * 0.001;
                                            break;
                                        case "short ton(s)":
                                            dblAnswer = dblNum * 0.001102;
                                            break;
                                        case "pound(s)":
                                            // Example: 2 kilograms gives 2 * 2.2046 = 4.4092
                                            // pounds.
                                            dblAnswer = dblNum * 2.2046;
                                            break;
                                        case "ounce(s)":
                                            dblAnswer = dblNum * 35.2736;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "gram(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilogram(s)":
                                            dblAnswer = dblNum / 1000.0;
                                            break;
                                        case "gram(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "milligram(s)":
                                            dblAnswer = dblNum * 1000.0;
                                            break;
                                        case "metric tonne(s)":
                                            dblAnswer = dblNum * 0.000001;
                                            break;
                                        case "short ton(s)":
                                            dblAnswer = dblNum * 0.000001102;
                                            break;
                                        case "pound(s)":
                                            dblAnswer = dblNum * 0.0022046;
                                            break;
                                        case "ounce(s)":
                                            dblAnswer = dblNum * 0.0352736;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "milligram(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilogram(s)":
                                            dblAnswer = dblNum / 1000000.0;
                                            break;
                                        case "gram(s)":
                                            dblAnswer = dblNum / 1000.0;
                                            break;
                                        case "milligram(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "metric tonne(s)":
                                            dblAnswer = dblNum * 0.000000001;
                                            break;
                                        case "short ton(s)":
                                            dblAnswer = dblNum * 0.000000001102;
                                            break;
                                        case "pound(s)":
                                            dblAnswer = dblNum * 0.0000022046;
                                            break;
                                        case "ounce(s)":
                                            dblAnswer = dblNum * 0.0000352736;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "metric tonne(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilogram(s)":
                                            dblAnswer = dblNum * 1000.0;
                                            break;
                                        case "gram(s)":
                                            dblAnswer = dblNum * 1000000.0;
                                            break;
                                        case "milligram(s)":
                                            dblAnswer = dblNum * 1000000000.0;
                                            break;
                                        case "metric tonne(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "short ton(s)":
                                            dblAnswer = dblNum * 1.102;
                                            break;
                                        case "pound(s)":
                                            dblAnswer = dblNum * 2204.0;
                                            break;
                                        case "ounce(s)":
                                            dblAnswer = dblNum * 35264.0;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "short ton(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilogram(s)":
                                            dblAnswer = dblNum * 907.44;
                                            break;
                                        case "gram(s)":
                                            dblAnswer = dblNum * 907440.0;
                                            break;
                                        case "milligram(s)":
                                            dblAnswer = dblNum * 907440000.0;
                                            break;
                                        case "metric tonne(s)":
                                            dblAnswer = dblNum * 0.90744;
                                            break;
                                        case "short ton(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "pound(s)":
                                            // 2000 pounds per short ton, so 1.5 short tons gives
                                            // 3000 pounds.
                                            dblAnswer = dblNum * 2000.0;
                                            break;
                                        case "ounce(s)":
                                            dblAnswer = dblNum * 32000.0;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "pound(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilogram(s)":
                                            dblAnswer = dblNum * 0.4536;
                                            break;
                                        case "gram(s)":
                                            dblAnswer = dblNum * 453.6;
                                            break;
                                        case "milligram(s)":
                                            dblAnswer = dblNum * 453600.0;
                                            break;
                                        case "metric tonne(s)":
                                            dblAnswer = dblNum * 0.0004537;
                                            break;
                                        case "short ton(s)":
                                            dblAnswer = dblNum * 0.0005;
                                            break;
                                        case "pound(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "ounce(s)":
                                            dblAnswer = dblNum * 16.0;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "ounce(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilogram(s)":
                                            dblAnswer = dblNum * 0.02835;
                                            break;
                                        case "gram(s)":
                                            dblAnswer = dblNum * 28.35;
                                            break;
                                        case "milligram(s)":
                                            dblAnswer = dblNum * 28350.0;
                                            break;
                                        case "metric tonne(s)":
                                            dblAnswer = dblNum * 0.00002836;
                                            break;
                                        case "short ton(s)":
                                            dblAnswer = dblNum * 0.00003125;
                                            break;
                                        case "pound(s)":
                                            dblAnswer = dblNum / 16.0;
                                            break;
                                        case "ounce(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                default:
                                    // Unlike length and area, an unknown from unit here sets
                                    // nothing, so the displayed answer is 0 rather than -1.
                                    break;
                            }
                            break;

                        case "volume":
                            switch (Strings.LCase(sFrom)) {
                                // Liter and cubic decimeter share this branch, and the inner
                                // switch pairs them again, so Liter to Cubic Decimeter returns the
                                // input unchanged.
                                case "liter(s)":
                                case "cubic decimeter(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "liter(s)":
                                        case "cubic decimeter(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "milliliter(s)":
                                        case "cubic centimeter(s)":
                                            // Milliliter and cubic centimeter share one case, so 2
                                            // liters gives 2000 for either target.
                                            dblAnswer = dblNum * 1000.0;
                                            break;
                                        case "quart(s)":
                                            dblAnswer = dblNum * 1.057;
                                            break;
                                        case "pint(s)":
                                            dblAnswer = dblNum * 2.112;
                                            break;
                                        case "gallon(s)":
                                            dblAnswer = dblNum * 0.2642;
                                            break;
                                        case "cup(s)":
                                            dblAnswer = dblNum * 4.224;
                                            break;
                                        case "cubic feet":
                                            dblAnswer = dblNum * 0.0353;
                                            break;
                                        case "fluid ounce(s)":
                                            dblAnswer = dblNum * 33.792;
                                            break;
                                        case "cubic inch(es)":
                                            dblAnswer = dblNum * 60.9;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "milliliter(s)":
                                case "cubic centimeter(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "liter(s)":
                                        case "cubic decimeter(s)":
                                            dblAnswer = dblNum * 0.001;
                                            break;
                                        case "milliliter(s)":
                                        case "cubic centimeter(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "quart(s)":
                                            dblAnswer = dblNum * 0.001057;
                                            break;
                                        case "pint(s)":
                                            dblAnswer = dblNum * 0.002112;
                                            break;
                                        case "gallon(s)":
                                            dblAnswer = dblNum * 0.0002642;
                                            break;
                                        case "cup(s)":
                                            dblAnswer = dblNum * 0.004224;
                                            break;
                                        case "cubic feet":
                                            dblAnswer = dblNum * 0.0000353;
                                            break;
                                        case "fluid ounce(s)":
                                            dblAnswer = dblNum * 0.033792;
                                            break;
                                        case "cubic inch(es)":
                                            dblAnswer = dblNum * 0.0609;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "quart(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "liter(s)":
                                        case "cubic decimeter(s)":
                                            dblAnswer = dblNum * 0.9464;
                                            break;
                                        case "milliliter(s)":
                                        case "cubic centimeter(s)":
                                            dblAnswer = dblNum * 946.4;
                                            break;
                                        case "quart(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "pint(s)":
                                            dblAnswer = dblNum * 2.0;
                                            break;
                                        case "gallon(s)":
                                            // Four quarts to a gallon, so 6 quarts gives 6 / 4 =
                                            // 1.5 gallons.
                                            dblAnswer = dblNum / 4.0;
                                            break;
                                        case "cup(s)":
                                            dblAnswer = dblNum * 4.0;
                                            break;
                                        case "cubic feet":
                                            dblAnswer = dblNum * 0.0334;
                                            break;
                                        case "fluid ounce(s)":
                                            dblAnswer = dblNum * 32.0;
                                            break;
                                        case "cubic inch(es)":
                                            dblAnswer = dblNum * 57.6;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "pint(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "liter(s)":
                                        case "cubic decimeter(s)":
                                            dblAnswer = dblNum * 0.473;
                                            break;
                                        case "milliliter(s)":
                                        case "cubic centimeter(s)":
                                            dblAnswer = dblNum * 473.0;
                                            break;
                                        case "quart(s)":
                                            dblAnswer = dblNum / 2.0;
                                            break;
                                        case "pint(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "gallon(s)":
                                            dblAnswer = dblNum / 8.0;
                                            break;
                                        case "cup(s)":
                                            dblAnswer = dblNum * 2.0;
                                            break;
                                        case "cubic feet":
                                            dblAnswer = dblNum * 0.0167;
                                            break;
                                        case "fluid ounce(s)":
                                            dblAnswer = dblNum * 16.0;
                                            break;
                                        case "cubic inch(es)":
                                            dblAnswer = dblNum * 28.8;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "gallon(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "liter(s)":
                                        case "cubic decimeter(s)":
                                            // Example: 2 gallons gives 2 * 3.785 = 7.57 liters.
                                            dblAnswer = dblNum * 3.785;
                                            break;
                                        case "milliliter(s)":
                                        case "cubic centimeter(s)":
                                            dblAnswer = dblNum * 3785.0;
                                            break;
                                        case "quart(s)":
                                            dblAnswer = dblNum * 4.0;
                                            break;
                                        case "pint(s)":
                                            dblAnswer = dblNum * 8.0;
                                            break;
                                        case "gallon(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "cup(s)":
                                            dblAnswer = dblNum * 16.0;
                                            break;
                                        case "cubic feet":
                                            dblAnswer = dblNum * 0.1337;
                                            break;
                                        case "fluid ounce(s)":
                                            dblAnswer = dblNum * 128.0;
                                            break;
                                        case "cubic inch(es)":
                                            dblAnswer = dblNum * 230.6;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "cup(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "liter(s)":
                                        case "cubic decimeter(s)":
                                            dblAnswer = dblNum * 0.2366;
                                            break;
                                        case "milliliter(s)":
                                        case "cubic centimeter(s)":
                                            dblAnswer = dblNum * 236.6;
                                            break;
                                        case "quart(s)":
                                            dblAnswer = dblNum / 4.0;
                                            break;
                                        case "pint(s)":
                                            dblAnswer = dblNum / 2.0;
                                            break;
                                        case "gallon(s)":
                                            dblAnswer = dblNum / 16.0;
                                            break;
                                        case "cup(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "cubic feet":
                                            dblAnswer = dblNum * 0.00835;
                                            break;
                                        case "fluid ounce(s)":
                                            dblAnswer = dblNum * 8.0;
                                            break;
                                        case "cubic inch(es)":
                                            dblAnswer = dblNum * 14.42;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "cubic feet":
                                    switch (Strings.LCase(sTo)) {
                                        case "liter(s)":
                                        case "cubic decimeter(s)":
                                            dblAnswer = dblNum * 28.32;
                                            break;
                                        case "milliliter(s)":
                                        case "cubic centimeter(s)":
                                            dblAnswer = dblNum * 28320.0;
                                            break;
                                        case "quart(s)":
                                            dblAnswer = dblNum * 29.91;
                                            break;
                                        case "pint(s)":
                                            dblAnswer = dblNum * 59.83;
                                            break;
                                        case "gallon(s)":
                                            dblAnswer = dblNum * 7.478;
                                            break;
                                        case "cup(s)":
                                            dblAnswer = dblNum * 119.7;
                                            break;
                                        case "cubic feet":
                                            dblAnswer = dblNum;
                                            break;
                                        case "fluid ounce(s)":
                                            dblAnswer = dblNum * 957.5;
                                            break;
                                        case "cubic inch(es)":
                                            dblAnswer = dblNum * 1728.0;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "fluid ounce(s)":
                                    switch (Strings.LCase(sTo)) {
                                        case "liter(s)":
                                        case "cubic decimeter(s)":
                                            dblAnswer = dblNum * 0.0295;
                                            break;
                                        case "milliliter(s)":
                                        case "cubic centimeter(s)":
                                            dblAnswer = dblNum * 29.5;
                                            break;
                                        case "quart(s)":
                                            dblAnswer = dblNum * 0.03125;
                                            break;
                                        case "pint(s)":
                                            dblAnswer = dblNum * 0.0625;
                                            break;
                                        case "gallon(s)":
                                            dblAnswer = dblNum * 0.0078125;
                                            break;
                                        case "cup(s)":
                                            dblAnswer = dblNum * 0.125;
                                            break;
                                        case "cubic feet":
                                            dblAnswer = dblNum * 0.00104;
                                            break;
                                        case "fluid ounce(s)":
                                            dblAnswer = dblNum;
                                            break;
                                        case "cubic inch(es)":
                                            dblAnswer = dblNum * 1.805;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "cubic inch(es)":
                                    switch (Strings.LCase(sTo)) {
                                        case "liter(s)":
                                        case "cubic decimeter(s)":
                                            dblAnswer = dblNum * 0.01639;
                                            break;
                                        case "milliliter(s)":
                                        case "cubic centimeter(s)":
                                            dblAnswer = dblNum * 16.39;
                                            break;
                                        case "quart(s)":
                                            dblAnswer = dblNum * 0.0173;
                                            break;
                                        case "pint(s)":
                                            dblAnswer = dblNum * 0.0346;
                                            break;
                                        case "gallon(s)":
                                            dblAnswer = dblNum * 0.0043;
                                            break;
                                        case "cup(s)":
                                            dblAnswer = dblNum * 0.0692;
                                            break;
                                        case "cubic feet":
                                            dblAnswer = dblNum * 0.000578;
                                            break;
                                        case "fluid ounce(s)":
                                            dblAnswer = dblNum * 0.553;
                                            break;
                                        case "cubic inch(es)":
                                            dblAnswer = dblNum;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                // An unknown volume from unit sets nothing and leaves the answer
                                // at 0.
                                default:
                                    break;
                            }
                            break;

                        case "speed":
                            // Speed branch; 100 kilometers/hour gives 100 * 0.6214 = 62.14
                            // miles/hour.
                            switch (Strings.LCase(sFrom)) {
                                case "kilometers/hour":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometers/hour":
                                            dblAnswer = dblNum;
                                            break;
                                        case "miles/hour":
                                            dblAnswer = dblNum * 0.6214;
                                            break;
                                        case "meters/hour":
                                            dblAnswer = dblNum * 1000.0;
                                            break;
                                        case "meters/second":
                                            dblAnswer = dblNum * 0.277;
                                            break;
                                        case "feet/hour":
                                            dblAnswer = dblNum * 3280.0;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "miles/hour":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometers/hour":
                                            dblAnswer = dblNum * 1.609;
                                            break;
                                        case "miles/hour":
                                            dblAnswer = dblNum;
                                            break;
                                        case "meters/hour":
                                            dblAnswer = dblNum * 1609.0;
                                            break;
                                        case "meters/second":
                                            dblAnswer = dblNum * 0.447;
                                            break;
                                        case "feet/hour":
                                            dblAnswer = dblNum * 5280.0;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "meters/hour":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometers/hour":
                                            dblAnswer = dblNum * 0.001;
                                            break;
                                        case "miles/hour":
                                            dblAnswer = dblNum * 0.0006214;
                                            break;
                                        case "meters/hour":
                                            dblAnswer = dblNum;
                                            break;
                                        case "meters/second":
                                            dblAnswer = dblNum * 0.000277;
                                            break;
                                        case "feet/hour":
                                            dblAnswer = dblNum * 3.28;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "meters/second":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometers/hour":
                                            // 3.6 turns meters per second into kilometers per
                                            // hour, so 10 gives 36.
                                            dblAnswer = dblNum * 3.6;
                                            break;
                                        case "miles/hour":
                                            dblAnswer = dblNum * 2.237;
                                            break;
                                        case "meters/hour":
                                            dblAnswer = dblNum * 3600.0;
                                            break;
                                        case "meters/second":
                                            dblAnswer = dblNum;
                                            break;
                                        case "feet/hour":
                                            dblAnswer = dblNum * 11842.0;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "feet/hour":
                                    switch (Strings.LCase(sTo)) {
                                        case "kilometers/hour":
                                            dblAnswer = dblNum * 0.000305;
                                            break;
                                        case "miles/hour":
                                            dblAnswer = dblNum * 0.000189;
                                            break;
                                        case "meters/hour":
                                            dblAnswer = dblNum * 0.305;
                                            break;
                                        case "meters/second":
                                            dblAnswer = dblNum * 0.0000847;
                                            break;
                                        case "feet/hour":
                                            dblAnswer = dblNum;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                default:
                                    break;
                            }
                            break;

                        // Power branch: 2 horsepower gives 2 * 746 = 1492 watts or joules/second,
                        // or 2 * 0.746 = 1.492 kilowatts.
                        case "power":
                            switch (Strings.LCase(sFrom)) {
                                case "horsepower":
                                    switch (Strings.LCase(sTo)) {
                                        case "horsepower":
                                            dblAnswer = dblNum;
                                            break;
                                        case "kilowatts":
                                            dblAnswer = dblNum * 0.746;
                                            break;
                                        case "watts":
                                        // Watts and joules/second share one case, so both targets
                                        // give the same number.
                                        case "joules/second":
                                            dblAnswer = dblNum * 746.0;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                // Watts and joules/second also share this from branch, so
                                // converting between them returns the input.
                                case "watts":
                                case "joules/second":
                                    switch (Strings.LCase(sTo)) {
                                        case "horsepower":
                                            dblAnswer = dblNum * 0.00134;
                                            break;
                                        case "watts":
                                        case "joules/second":
                                            dblAnswer = dblNum;
                                            break;
                                        case "kilowatts":
                                            dblAnswer = dblNum * 0.001;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                case "kilowatts":
                                    switch (Strings.LCase(sTo)) {
                                        case "horsepower":
                                            dblAnswer = dblNum * 1.341;
                                            break;
                                        case "watts":
                                        case "joules/second":
                                            dblAnswer = dblNum * 1000.0;
                                            break;
                                        case "kilowatts":
                                            dblAnswer = dblNum;
                                            break;
                                        default:
                                            dblAnswer = -1;
                                            break;
                                    }
                                    break;

                                default:
                                    break;
                            }
                            break;

                        // Temperature uses an if/else chain on the from unit instead of a switch;
                        // a from unit matching neither branch sets nothing and leaves 0.
                        case "temperature":
                            string sFromLower = Strings.LCase(sFrom);
                            // The == comparison is case-sensitive, so the from text is lower-cased
                            // once and compared with lower-case literals.
                            if (sFromLower == "degrees centigrade") {
                                switch (Strings.LCase(sTo)) {
                                    case "degrees centigrade":
                                        dblAnswer = dblNum;
                                        break;
                                    case "degrees fahrenheit":
                                        // Fahrenheit = Celsius * 1.8 + 32, so 100 gives 212 and
                                        // -40 gives -40.
                                        dblAnswer = (dblNum * 1.8) + 32.0;
                                        break;
                                    default:
                                        dblAnswer = -1;
                                        break;
                                }
                            }
                            else if (sFromLower == "degrees fahrenheit") {
                                switch (Strings.LCase(sTo)) {
                                    case "degrees centigrade":
                                        // Inverse of the formula above: 212 gives (212 - 32) / 1.8
                                        // = 100.
                                        dblAnswer = (dblNum - 32.0) / 1.8;
                                        break;
                                    case "degrees fahrenheit":
                                        dblAnswer = dblNum;
                                        break;
                                    default:
                                        dblAnswer = -1;
                                        break;
                                }
                            }
                            break;

                        // An unrecognised type sets nothing, so the result shown is 0.
                        default:
                            break;
                    }
                    // double.ToString uses the current culture's default format; the -1 and 0 left
                    // by unmatched pairs are shown like any other result.
                    this.txtResults.Text = dblAnswer.ToString();
                    // Each conversion overwrites the clipboard with the text just shown, so
                    // converting 5 kilometers to meters leaves 5000 there.
                    Clipboard.SetText(this.txtResults.Text);
                }
                else {
                    // Reached when the number box is blank or holds only spaces after type and
                    // units are chosen, including each time it loses focus while still empty.
                    MessageBox.Show("Please enter a number to convert.", "More Info Required");
                    this.txtNumber.Select();
                }
            }
            catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                // Logs and swallows the exception so the dialog stays open.
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }
        #endregion

        /// <summary>
        /// The Close button: it ends the dialog with OK when ValidateInput returns true, so
        /// ShowConverter returns the current result text, which is empty if no conversion has run.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            try {
                if (ValidateInput()) {
                    this._isClosing = true;
                    // Assigning DialogResult on a modal form closes it and makes ShowDialog return
                    // this value.
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Ends the dialog with Cancel, so ShowConverter returns an empty string whatever
        /// txtResults holds.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            try {
                // Clears any VB error state left by an earlier handler before closing.
                ProjectData.ClearProjectError();
                this._isClosing = true;
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex) {
                ProjectData.SetProjectError(ex);
            }
        }

        /// <summary>
        /// Check for the Close button: the result starts false, becomes true once the try block
        /// runs, and is set back to false, with a logged error, if that block throws.
        /// </summary>
        private bool ValidateInput() {
            bool bResult = false;
            try {
                bResult = true;
            }
            catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                bResult = false;
                // The logged text holds the message followed by the full exception string, which
                // includes the stack trace.
                gLogs.WriteErrorLog("ValidateInput:\r\n" + ex.Message + "\r\n" + ex.ToString(), Conversions.ToString(false), false);
                ProjectData.ClearProjectError();
            }
            return bResult;
        }
    }
}
