// Stand-in for the maker's quick-entry control (LorsaRix.Common_Gui.ctrlQuickEntry), used by
// dlgReceiptEntry to enter many receipts at once. Written from its callers: one grid row per open
// invoice; the user types a date, a transaction number, an amount and a payment type on the rows
// that were paid, and the dialog reads back the rows that hold an amount.
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace LorsaRix.Common_Gui
{
    public class ctrlQuickEntry : UserControl
    {
        private readonly DataGridView _grid = new DataGridView();
        private readonly Label _lblHint = new Label();
        private string _btnSaveCaption = "Save";
        private string _dateFormatString = "MM/dd/yyyy";
        private bool _showContactNames = false;
        private string[] _types = new string[0];

        public ctrlQuickEntry()
        {
            _lblHint.Dock = DockStyle.Top;
            _lblHint.Height = 34;
            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.RowHeadersVisible = false;
            _grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _grid.KeyDown += Grid_KeyDown;
            _grid.DataError += (s, e) => { e.ThrowException = false; };

            AddTextColumn("KeyID", "KeyID", true).Visible = false;
            AddTextColumn("Contacts_ID", "Customer", true).Visible = _showContactNames;
            AddTextColumn("Invoices_ID", "Invoice", true).FillWeight = 180;
            AddTextColumn("Balance_Due", "Balance Due", true).DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            AddTextColumn("Item_Date", "Date", false);
            AddTextColumn("Item_Description", "Trans. No.", false);
            AddTextColumn("Amount_Received", "Amount", false).DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The payment type is picked from a menu that a click on the cell opens (Mono's grid
            // combo-box cells open no list).
            AddTextColumn("Transaction_Type", "Type", true);
            _grid.CellClick += Grid_CellClick;

            Controls.Add(_grid);
            Controls.Add(_lblHint);
            ShowHint();
        }

        private DataGridViewTextBoxColumn AddTextColumn(string name, string header, bool readOnly)
        {
            var col = new DataGridViewTextBoxColumn { Name = name, HeaderText = header, ReadOnly = readOnly, SortMode = DataGridViewColumnSortMode.NotSortable };
            _grid.Columns.Add(col);
            return col;
        }

        private void ShowHint()
        {
            _lblHint.Text = "Enter the date, transaction number, amount and type of each payment received, then click '" + _btnSaveCaption + "'.";
        }

        /// <summary>Caption of the button that saves the entries (named in the hint line).</summary>
        public string BtnSaveCaption
        {
            get { return _btnSaveCaption; }
            set { _btnSaveCaption = value ?? ""; ShowHint(); }
        }

        /// <summary>Format in which dates are shown and read.</summary>
        public string DateFormatString
        {
            get { return _dateFormatString; }
            set { _dateFormatString = string.IsNullOrEmpty(value) ? "MM/dd/yyyy" : value; }
        }

        /// <summary>When checked, Enter moves to the next cell of the row instead of the next row.</summary>
        public bool PreviewKeyDownChecked { get; set; }

        /// <summary>Shows the customer column.</summary>
        public bool ShowContactNames
        {
            get { return _showContactNames; }
            set { _showContactNames = value; _grid.Columns["Contacts_ID"].Visible = value; }
        }

        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || _grid.Columns[e.ColumnIndex].Name != "Transaction_Type" || _types.Length == 0) return;
            DataGridViewCell cell = _grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var menu = new ContextMenuStrip();
            foreach (string t in _types)
            {
                string type = t;
                menu.Items.Add(type, null, (s, a) => { cell.Value = type; });
            }
            System.Drawing.Rectangle r = _grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            menu.Show(_grid, r.Left, r.Bottom);
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (!PreviewKeyDownChecked || e.KeyCode != Keys.Enter || _grid.CurrentCell == null) return;
            int col = _grid.CurrentCell.ColumnIndex + 1;
            while (col < _grid.Columns.Count && (!_grid.Columns[col].Visible || _grid.Columns[col].ReadOnly)) col++;
            if (col < _grid.Columns.Count)
            {
                _grid.CurrentCell = _grid.Rows[_grid.CurrentCell.RowIndex].Cells[col];
                e.Handled = true;
            }
        }

        /// <summary>
        /// One row per invoice of invTbl (KeyID, Contacts_ID, Invoices_ID, Balance_Due); the
        /// payment types are a pipe-delimited list, the first being the default.
        /// </summary>
        public void LoadInvoices(DataTable invTbl, string paymentTypes)
        {
            _grid.Rows.Clear();
            string[] types = (paymentTypes ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            _types = types;
            if (invTbl == null) return;
            string today = DateTime.Today.ToString(_dateFormatString, CultureInfo.InvariantCulture);
            foreach (DataRow r in invTbl.Rows)
            {
                double bal;
                double.TryParse(r["Balance_Due"].ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out bal);
                int i = _grid.Rows.Add(r["KeyID"].ToString(), r["Contacts_ID"].ToString(), r["Invoices_ID"].ToString(),
                                       bal.ToString("N2"), today, "", "", types.Length > 0 ? types[0] : null);
                _grid.Rows[i].Tag = r["KeyID"].ToString();
            }
        }

        /// <summary>
        /// Adds one row to itemsTbl for every grid row holding a non-zero amount. Returns the number
        /// of rows added, or -1 (with the cell selected and a message shown) when an amount or a
        /// date can't be read.
        /// </summary>
        public int ReadEntries(DataTable itemsTbl)
        {
            _grid.EndEdit();
            int added = 0;
            foreach (DataGridViewRow row in _grid.Rows)
            {
                string amountText = Convert.ToString(row.Cells["Amount_Received"].Value ?? "").Trim();
                if (amountText.Length == 0) continue;
                double amount;
                if (!double.TryParse(amountText, NumberStyles.Any, CultureInfo.CurrentCulture, out amount))
                {
                    _grid.CurrentCell = row.Cells["Amount_Received"];
                    MessageBox.Show("The amount '" + amountText + "' is not a number.", "Check Amount", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                }
                if (amount == 0) continue;
                string dateText = Convert.ToString(row.Cells["Item_Date"].Value ?? "").Trim();
                DateTime itemDate;
                if (!DateTime.TryParseExact(dateText, _dateFormatString, CultureInfo.InvariantCulture, DateTimeStyles.None, out itemDate)
                    && !DateTime.TryParse(dateText, CultureInfo.CurrentCulture, DateTimeStyles.None, out itemDate))
                {
                    _grid.CurrentCell = row.Cells["Item_Date"];
                    MessageBox.Show("The date '" + dateText + "' is not a date (" + _dateFormatString + ").", "Check Date", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                }
                DataRow nr = itemsTbl.NewRow();
                nr["KeyID"] = Guid.NewGuid().ToString("N").ToUpper();
                nr["Item_Date"] = itemDate;
                nr["Item_Description"] = Convert.ToString(row.Cells["Item_Description"].Value ?? "").Trim();
                nr["Invoices_KeyID"] = Convert.ToString(row.Tag);
                nr["Amount_Received"] = amount;
                nr["Transaction_Type"] = Convert.ToString(row.Cells["Transaction_Type"].Value ?? "");
                nr["Ledgers_ID"] = "";
                nr["Ledgers_KeyID"] = "";
                itemsTbl.Rows.Add(nr);
                added++;
            }
            return added;
        }
    }
}
