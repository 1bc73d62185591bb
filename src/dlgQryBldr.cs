/*
 * Edits a SELECT query along with the calculated-field and GROUP BY texts kept beside it.
 * ShowQueryBuilder fills the table combo, parses an existing SELECT for its table, fields, filter
 * and sort, and selects the table with _loading set so the change handler does not reload the
 * fields. It then calls LoadFields itself with the parsed fields so they come up checked.
 * LoadFields also builds _fldTypes, which btnFilter_Click passes to dlgFilterMini together with
 * the field names. BuildQuery turns the table, the checked fields, the filter and the sort into
 * text through CreateSelectQuery, and Test and OK fall back to it when the query box is empty.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// Builds a SELECT query on a table of the connection: fields, filter and sort, plus the
    /// calculated-fields and GROUP BY texts that are kept beside the query. "Test" runs it.
    /// </summary>
    internal class dlgQryBldr : baseDlg
    {
        private Label lblTable;
        private ComboBox cboTable;
        private CheckedListBox lstFields;
        private Label lblWhere;
        private TextBox txtWhere;
        private Button btnFilter;
        private Label lblOrder;
        private TextBox txtOrder;
        private Label lblCalc;
        private TextBox txtCalc;
        private Label lblGroup;
        private TextBox txtGroup;
        private Label lblQuery;
        private TextBox txtQuery;
        private Button btnBuild;
        private Button btnTest;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Set by ShowQueryBuilder and used to read field names and to test the query.
        /// </summary>
        private string _connString = "";
        private string _databaseType = "";
        /// <summary>
        /// The '|'-joined custom type of each listed field, in the same order as the lstFields
        /// items.
        /// </summary>
        private string _fldTypes = "";
        /// <summary>
        /// True only while ShowQueryBuilder selects the initial table.
        /// </summary>
        private bool _loading;

        public dlgQryBldr() : base()
        {
            InitializeComponent();
        }

        private static Label NewLabel(string text, int x, int y)
        {
            Label l = new Label();
            l.Text = text;
            l.BackColor = Color.Transparent;
            l.SetBounds(x, y, 120, 18);
            return l;
        }

        private void InitializeComponent()
        {
            lblTable = NewLabel("Table:", 12, 12);
            cboTable = new ComboBox();
            lstFields = new CheckedListBox();
            lblWhere = NewLabel("Filter (WHERE):", 250, 12);
            txtWhere = new TextBox();
            btnFilter = new Button();
            lblOrder = NewLabel("Sort (ORDER BY):", 250, 76);
            txtOrder = new TextBox();
            lblCalc = NewLabel("Calculated Fields:", 250, 120);
            txtCalc = new TextBox();
            lblGroup = NewLabel("Group By:", 250, 164);
            txtGroup = new TextBox();
            lblQuery = NewLabel("Query:", 12, 262);
            txtQuery = new TextBox();
            btnBuild = new Button();
            btnTest = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            cboTable.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTable.SetBounds(12, 32, 226, 21);
            cboTable.SelectedIndexChanged += cboTable_SelectedIndexChanged;
            lstFields.CheckOnClick = true;
            lstFields.SetBounds(12, 60, 226, 196);
            txtWhere.SetBounds(250, 32, 406, 40);
            txtWhere.Multiline = true;
            btnFilter.Text = "...";
            btnFilter.SetBounds(660, 32, 30, 24);
            btnFilter.Click += btnFilter_Click;
            txtOrder.SetBounds(250, 94, 440, 21);
            txtCalc.SetBounds(250, 138, 440, 21);
            txtGroup.SetBounds(250, 182, 440, 21);
            btnBuild.Text = "Build Query";
            btnBuild.SetBounds(250, 222, 100, 26);
            btnBuild.Click += (s, e) => txtQuery.Text = BuildQuery();
            btnTest.Text = "Test";
            btnTest.SetBounds(356, 222, 80, 26);
            btnTest.Click += btnTest_Click;
            txtQuery.Multiline = true;
            txtQuery.ScrollBars = ScrollBars.Vertical;
            txtQuery.Font = new Font(FontFamily.GenericMonospace, 9f);
            txtQuery.SetBounds(12, 282, 678, 110);
            txtQuery.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnOK.Text = "OK";
            btnOK.SetBounds(524, 402, 80, 26);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(610, 402, 80, 26);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelButton = btnCancel;
            ClientSize = new Size(702, 438);
            Controls.AddRange(new Control[] { lblTable, cboTable, lstFields, lblWhere, txtWhere, btnFilter, lblOrder, txtOrder, lblCalc, txtCalc, lblGroup, txtGroup, btnBuild, btnTest, lblQuery, txtQuery, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "dlgQryBldr";
            Text = "Query Builder";
            _allowEnterToCloseForm = false;
            ResumeLayout(false);
        }

        /// <summary>"SELECT f1, f2 FROM t [WHERE w] [ORDER BY o]" (all fields when none are checked).</summary>
        internal static string CreateSelectQuery(string tableName, string[] fields, string whereText, string orderText)
        {
            // For example, table Orders with fields Id and Total, filter " Total > 5 " and an
            // empty sort gives "SELECT Id, Total FROM Orders WHERE Total > 5". whereText and
            // orderText are trimmed, so they must not be null, and blank ones add no clause.
            string flds = (fields == null || fields.Length == 0) ? "*" : string.Join(", ", fields);
            string qry = "SELECT " + flds + " FROM " + tableName;
            if (whereText.Trim().Length > 0)
            {
                qry += " WHERE " + whereText.Trim();
            }
            if (orderText.Trim().Length > 0)
            {
                qry += " ORDER BY " + orderText.Trim();
            }
            return qry;
        }

        private string BuildQuery()
        {
            if (cboTable.SelectedIndex < 0)
            {
                // With no table selected there is nothing to build, so the query text stays as it
                // is.
                return txtQuery.Text;
            }
            // Checked fields are taken in list order.
            string[] flds = new string[lstFields.CheckedItems.Count];
            for (int i = 0; i < flds.Length; i++)
            {
                flds[i] = lstFields.CheckedItems[i].ToString();
            }
            return CreateSelectQuery(cboTable.SelectedItem.ToString(), flds, txtWhere.Text, txtOrder.Text);
        }

        private void LoadFields(string[] checkedFields)
        {
            lstFields.Items.Clear();
            // Cleared first so an empty table choice or a failed read leaves no stale fields or
            // types.
            _fldTypes = "";
            if (cboTable.SelectedIndex < 0)
            {
                return;
            }
            object[,] fldAry = (object[,])gData.ReadFieldNames(_connString, cboTable.SelectedItem.ToString(), false);
            if (fldAry == null)
            {
                return;
            }
            for (int i = 0; i <= fldAry.GetUpperBound(0); i++)
            {
                // Column 1 of each row holds the field name and column 2 its system type.
                string f = Convert.ToString(fldAry[i, 1]);
                // Brackets are stripped and case is ignored, so "[Order Date]" from a parsed query
                // checks the field "order date".
                bool isChecked = checkedFields != null && Array.Exists(checkedFields, x => string.Compare(x.Replace("[", "").Replace("]", ""), f, StringComparison.OrdinalIgnoreCase) == 0);
                lstFields.Items.Add(f, isChecked);
                // Appended once per listed field, which keeps the types in step with the list by
                // position.
                _fldTypes += (_fldTypes.Length > 0 ? "|" : "") + mData.TranslateSystemTypeToCustom(Convert.ToString(fldAry[i, 2]));
            }
        }

        private void cboTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while ShowQueryBuilder sets the table, because it then loads the fields with
            // their checks itself.
            if (!_loading)
            {
                LoadFields(null);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            // Every listed field is offered to the filter, not only the checked ones.
            string names = "";
            foreach (object o in lstFields.Items)
            {
                names += (names.Length > 0 ? "|" : "") + o.ToString();
            }
            dlgFilterMini dlg = new dlgFilterMini();
            string where = txtWhere.Text;
            // The filter text changes only when the filter dialog returns true.
            if (dlg.PromptUserForInput(ref where, names, _fldTypes, _databaseType, false))
            {
                txtWhere.Text = where;
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            string qry = txtQuery.Text.Trim();
            if (qry.Length == 0)
            {
                // An empty query box is filled with the built query, so the text that gets tested
                // is also shown.
                qry = txtQuery.Text = BuildQuery();
            }
            // The calculated fields and grouping are merged only into the text being tested; the
            // query box keeps the plain SELECT.
            qry = mData.InsertCalculatedFields(qry, txtCalc.Text.Trim());
            qry = mData.InsertGroupByText(qry, txtGroup.Text.Trim());
            gData.VerifyQuery(qry, _connString, true, true);
        }

        internal bool ShowQueryBuilder(ref string dataQry, ref string calculatedQry, ref string groupQry, string databaseType, string connString, string tableName = "", bool allowEdit = true)
        {
            bool success = false;
            try
            {
                _connString = connString;
                _databaseType = databaseType;
                ArrayList tables = gData.ReadTableNames(connString);
                if (tables != null)
                {
                    tables.Sort();
                    foreach (object t in tables)
                    {
                        cboTable.Items.Add(t.ToString());
                    }
                }
                string curTable = tableName;
                string[] curFields = null;
                // Only text starting with "SELECT " is parsed. Otherwise the tableName argument
                // picks the table and the filter and sort boxes stay empty.
                if (dataQry.Trim().ToUpper().StartsWith("SELECT "))
                {
                    curTable = mData.ReadTableNameFromQuery(dataQry, false);
                    curFields = mData.ReadFieldNamesFromQuery(dataQry, false);
                    string filterText = "";
                    string sortText = "";
                    mData.ReadFilterAndSortTextFromQuery(ref filterText, ref sortText, dataQry);
                    txtWhere.Text = filterText;
                    txtOrder.Text = sortText;
                }
                _loading = true;
                int idx = curTable.Length > 0 ? cboTable.FindStringExact(curTable) : -1;
                // A table that is not found, or no table at all, falls back to the first table, or
                // to none when the list is empty.
                cboTable.SelectedIndex = idx >= 0 ? idx : (cboTable.Items.Count > 0 ? 0 : -1);
                _loading = false;
                LoadFields(curFields);
                txtQuery.Text = dataQry;
                txtCalc.Text = calculatedQry;
                txtGroup.Text = groupQry;
                // allowEdit locks only the query text; the other boxes stay editable.
                txtQuery.ReadOnly = !allowEdit;
                Form f = this;
                gForms.LocateMe(ref f, false, "", false, false);
                _isLoaded = true;
                if (ShowDialog() == DialogResult.OK)
                {
                    // Pressing OK with an empty query box returns the built query.
                    if (txtQuery.Text.Trim().Length == 0)
                    {
                        txtQuery.Text = BuildQuery();
                    }
                    // The by-ref values change only on OK, and they come back trimmed.
                    dataQry = txtQuery.Text.Trim();
                    calculatedQry = txtCalc.Text.Trim();
                    groupQry = txtGroup.Text.Trim();
                    success = true;
                }
                Form s = this;
                // The form's position is saved whether the dialog ended with OK or Cancel.
                gForms.LocateMeSave(ref s, "");
            }
            catch (Exception ex)
            {
                // An exception reports no change to the caller and is logged.
                success = false;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return success;
        }
    }
}
