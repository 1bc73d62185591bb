/*
 * Builds a WHERE clause in a modal dialog from a field, an operator and a value, or from text
 * typed straight into the clause box. PromptUserForInput splits the pipe-delimited field names and
 * types into parallel arrays, fills the field list and shows the starting clause. Each Add looks
 * up the field's type by its position, has CreateCondition format one condition and appends it
 * with the chosen AND or OR. On OK, the trimmed clause text goes back by ref.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// A small filter builder: pick a field, an operator and a value, add the condition with AND
    /// or OR; the WHERE text can also be edited by hand.
    /// </summary>
    internal class dlgFilterMini : baseDlg
    {
        private ComboBox cboField;
        private ComboBox cboOperator;
        private ComboBox cboJoin;
        private TextBox txtValue;
        private TextBox txtWhere;
        private Button btnAdd;
        private Button btnClear;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Parallel arrays matched by index; a field with no type at its position is treated as
        /// VARCHAR.
        /// </summary>
        private string[] _flds;
        private string[] _typs;
        private string _databaseType = "";
        private bool _requireBrackets;

        public dlgFilterMini() : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            cboJoin = new ComboBox();
            cboField = new ComboBox();
            cboOperator = new ComboBox();
            txtValue = new TextBox();
            btnAdd = new Button();
            btnClear = new Button();
            txtWhere = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            cboJoin.DropDownStyle = ComboBoxStyle.DropDownList;
            cboJoin.Items.AddRange(new object[] { "AND", "OR" });
            cboJoin.SelectedIndex = 0;
            cboJoin.SetBounds(12, 12, 60, 21);
            cboField.DropDownStyle = ComboBoxStyle.DropDownList;
            cboField.SetBounds(78, 12, 170, 21);
            cboOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOperator.Items.AddRange(new object[] { "=", "<>", ">", ">=", "<", "<=", "LIKE", "NOT LIKE", "IS NULL", "IS NOT NULL" });
            cboOperator.SelectedIndex = 0;
            cboOperator.SetBounds(254, 12, 90, 21);
            txtValue.SetBounds(350, 12, 150, 21);
            btnAdd.Text = "Add";
            btnAdd.SetBounds(506, 11, 60, 24);
            btnAdd.Click += btnAdd_Click;
            txtWhere.Multiline = true;
            txtWhere.ScrollBars = ScrollBars.Vertical;
            txtWhere.SetBounds(12, 44, 554, 110);
            txtWhere.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnClear.Text = "Clear";
            btnClear.SetBounds(12, 164, 80, 26);
            btnClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnClear.Click += (s, e) => txtWhere.Text = "";
            btnOK.Text = "OK";
            btnOK.SetBounds(400, 164, 80, 26);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(486, 164, 80, 26);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelButton = btnCancel;
            ClientSize = new Size(578, 200);
            Controls.AddRange(new Control[] { cboJoin, cboField, cboOperator, txtValue, btnAdd, txtWhere, btnClear, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "dlgFilterMini";
            Text = "Filter Records";
            ResumeLayout(false);
        }

        /// <summary>One condition: the value is quoted, dated or left as a number by field type.</summary>
        internal static string CreateCondition(string fieldName, string fieldType, string op, string value, string databaseType, bool requireBrackets)
        {
            string fld = requireBrackets ? "[" + fieldName + "]" : fieldName;
            // The null tests ignore the value entirely: "Name IS NULL".
            if (op == "IS NULL" || op == "IS NOT NULL")
            {
                return fld + " " + op;
            }
            // The type is upper-cased before it is compared with the mData type constants.
            string typ = fieldType.ToUpper();
            string val;
            if (op == "LIKE" || op == "NOT LIKE")
            {
                // LIKE is tested before the type, so even numeric fields get a quoted pattern;
                // O'Neil becomes '%O''Neil%'.
                val = "'%" + value.Replace("'", "''") + "%'";
            }
            else if (typ == mData.FLDTYPE_INT || typ == mData.FLDTYPE_BIGINT || typ == mData.FLDTYPE_NUMERIC || typ == mData.FLDTYPE_DECIMAL)
            {
                // A non-numeric entry becomes 0: "abc" gives "Qty = 0", while " 12 " gives "Qty =
                // 12".
                val = Versioned.IsNumeric(value) ? value.Trim() : "0";
            }
            else if (typ == mData.FLDTYPE_DATE && Information.IsDate(value))
            {
                // A date field whose value is not a valid date falls through to the quoted-string
                // case.
                val = dlgQryPrompt.FormatQueryValue(value, databaseType, false);
            }
            else
            {
                val = "'" + value.Replace("'", "''") + "'";
            }
            return fld + " " + op + " " + val;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cboField.SelectedIndex < 0)
            {
                return;
            }
            string fld = cboField.SelectedItem.ToString();
            int idx = Array.IndexOf(_flds, fld);
            // The bounds check covers a types list shorter than the names list.
            string typ = (idx >= 0 && idx <= _typs.GetUpperBound(0)) ? _typs[idx] : mData.FLDTYPE_VARCHAR;
            string cond = CreateCondition(fld, typ, cboOperator.SelectedItem.ToString(), txtValue.Text, _databaseType, _requireBrackets);
            // Conditions are appended with no parentheses, e.g. "A = 1" plus OR and "B > 2" gives
            // "A = 1 OR B > 2", so mixed AND and OR follow SQL precedence.
            txtWhere.Text = txtWhere.Text.Trim().Length > 0 ? txtWhere.Text.Trim() + " " + cboJoin.SelectedItem + " " + cond : cond;
            txtValue.Text = "";
        }

        internal bool PromptUserForInput(ref string whereText, string fieldNames, string fieldTypes, string databaseType, bool requireBrackets = false)
        {
            bool success = false;
            try
            {
                // A null fieldNames or fieldTypes throws here; the catch logs it and the method
                // returns false.
                _flds = fieldNames.Split('|');
                _typs = fieldTypes.Split('|');
                _databaseType = databaseType;
                _requireBrackets = requireBrackets;
                foreach (string f in _flds)
                {
                    // Empty and duplicate names are not added to the list, but _flds keeps them,
                    // so the first match's type is used.
                    if (f.Length > 0 && !cboField.Items.Contains(f))
                    {
                        cboField.Items.Add(f);
                    }
                }
                if (cboField.Items.Count > 0)
                {
                    cboField.SelectedIndex = 0;
                }
                txtWhere.Text = whereText;
                Form f2 = this;
                gForms.LocateMe(ref f2, false, "", false, false);
                _isLoaded = true;
                if (ShowDialog() == DialogResult.OK)
                {
                    // whereText is changed only on OK, and then trimmed.
                    whereText = txtWhere.Text.Trim();
                    success = true;
                }
                Form s = this;
                gForms.LocateMeSave(ref s, "");
            }
            catch (Exception ex)
            {
                success = false;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return success;
        }
    }
}
