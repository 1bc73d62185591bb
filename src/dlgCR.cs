/*
 * Runs the cash register dialog: entering a SKU or picking from the lookup list fills the item
 * fields, and the item total is worked out from quantity, price, tax and the return flag.
 * OpenCashRegister opens the product, invoice and invoice-item table objects through
 * SetupRegister. Only if all three are available does it show the form modally. SetupRegister
 * clears the register, fills the payment types, wires keyboard handlers onto the layout panel's
 * controls and styles the grid. The Closing handler can demand a password, and it releases the
 * three table objects before the form goes away.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BaseCode6
{
    internal partial class dlgCR
    {
        /// <summary>
        /// Hooks Closing and sets every working field to its starting value before
        /// InitializeComponent builds the controls.
        /// </summary>
        public dlgCR()
        {
            // Attached here rather than in the designer code, so the password check and table
            // release run on every close, including the toolbar Close button.
            Closing += new System.ComponentModel.CancelEventHandler(dlgCR_Closing);
            _isLoaded = false;
            _isClosing = false;
            // Section name under which preferences such as the default payment type are read.
            _sectionKey = "CashRegister";
            _hasChanges = false;

            // An empty string means the Closing handler lets the form close without asking for a
            // password.
            _closingPassword = "";
            _rowSales = null;
            _rowItem = null;

            _salesTaxRate = 0.0D;               
            _receiptNo = 0;
            _prodSkuList = new ArrayList();

            _tProd = null;
            _tInv = null;
            _tItems = null;

            _altBackColor = Color.White;
            _altForeColor = Color.Black;
            _selectionBackClrDefault = Color.LightYellow;
            // The grid's selection colour is taken from this field in SetupDataGrid, so changing
            // it afterwards has no effect until SetupDataGrid runs again.
            _selectionBackClr = _selectionBackClrDefault;
            _selectionForeClr = Color.Black;
            
            InitializeComponent();
        }
        /// <summary>
        /// Set true only after SetupRegister succeeds and just before ShowDialog;
        /// ComboBoxPreventScroll checks it before it blocks mouse-wheel scrolling.
        /// </summary>
        private bool _isLoaded;
        private bool _isClosing;      
        private string _sectionKey;
        private bool _hasChanges;
        private string _closingPassword;
        private DataRow _rowSales;
        private DataRow _rowItem;
        /// <summary>
        /// A fraction multiplied by the item price in LookupAllProductInfo, so 0.07 would give 0.07
        /// tax on a 1.00 price.
        /// </summary>
        private double _salesTaxRate;
        private int _receiptNo;
        /// <summary>
        /// Filled in SetupRegister with the UPC_Code of each row that matches mData.FILTER_ACTIVE.
        /// </summary>
        private ArrayList _prodSkuList;

        private objProduct _tProd;
        private objInvoice _tInv;
        private objInvoiceItms _tItems;

        private Color _altBackColor;
        private Color _altForeColor;
        private Color _selectionBackClrDefault;
        private Color _selectionBackClr;
        private Color _selectionForeClr;

        /// <summary>
        /// Entry point for showing the register: it resets the state flags, stores the password for
        /// the Closing check, and only shows the form maximized and modal if SetupRegister returns
        /// true. ShowDialog blocks until the form closes. If setup fails, the user sees a message
        /// and the form is never shown.
        /// </summary>
        internal void OpenCashRegister(string closingPassword)
        {
            try
            {
                _isClosing = false;
                _isLoaded = false;
                _hasChanges = false;

                _closingPassword = closingPassword;
                if (SetupRegister())
                {
                    WindowState = FormWindowState.Maximized;
                    // Set before ShowDialog so that wheel blocking is active from the first paint.
                    _isLoaded = true;

                    ShowDialog();
                }
                else
                {
                    MessageBox.Show("Unable to connect to Product Catalog and/or Invoicing. Please close " + gApp.AppTitleCustom + ", then restart and try again.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while the dialog is open and not handled further down ends
                // up here and is logged.
                gLogs.WriteToLog(ref ex, true);                
            }
        }
        /// <summary>
        /// Returns true only when all three table objects are obtained and the setup after that
        /// completes without throwing; any exception is logged and turns the result to false.
        /// </summary>
        private bool SetupRegister()
        {
            bool rValue = false;
            bool dummyBool = false;
            
            try
            {
                _tProd = (objProduct)gBase.ReferenceToTableObject(ref dummyBool, gApp._tblProducts);
                _tInv = (objInvoice)gBase.ReferenceToTableObject(ref dummyBool, gApp._tblInvoices);
                _tItems = (objInvoiceItms)gBase.ReferenceToTableObject(ref dummyBool, gApp._tblInvoiceItems);

                // The non-short-circuit & evaluates all three checks, and rValue becomes true only
                // when none of the objects is null.
                if (_tProd != null & _tInv != null & _tItems != null)
                {
                    rValue = true;
                }

                if (rValue)
                {
                    _prodSkuList = new ArrayList();
                    DataRow[] rows = _tProd._navTbl.Select(mData.FILTER_ACTIVE);
                    if (rows != null)
                    {
                        foreach (var row in rows)
                            _prodSkuList.Add(row["UPC_Code"]).ToString();

                        rows = null;
                    }

                    // ClearRegister resets the text boxes and shows the next receipt number.
                    // _receiptNo is then set to 100000 after that, and this assignment does not
                    // change the Reference_No text that was already shown.
                    ClearRegister();
                    _salesTaxRate = 0.0D;
                    _receiptNo = 100000;

                    ComboBox combo = Payment_Type;
                    combo.Items.Clear();
                    combo.Sorted = false;
                    // The leading empty entry gives the payment type list a blank choice at index
                    // 0.
                    combo.Items.Add("");
                    // Payment types are stored as one pipe-separated string, so a value of
                    // "Cash|Check" adds two entries after the blank one.
                    foreach (string item in _tItems._paymentTypes.Split('|'))
                        combo.Items.Add(item);

                    string pref = gPrefs.ReadSetting(_sectionKey, "PaymentType");
                    // If no saved preference exists, "Cash" is used. It is applied only when it
                    // matches an entry in the list, because with DropDownList style the Text
                    // property must name an existing item.
                    if (pref.Length == 0)
                        pref = "Cash";
                    if (combo.Items.Contains(pref))
                        combo.Text = pref;
                    combo = null;

                    // Walks only the direct children of tblPanelForm, so controls inside
                    // TableLayoutPanel2, such as Total_Item_Qty, get none of these handlers.
                    foreach (Control ctl in tblPanelForm.Controls)
                    {
                        if (ctl is TextBox)
                        {
                            TextBox tb = (TextBox)ctl;
                            // Editable boxes join the tab order and move focus on Enter. Read-only
                            // boxes are taken out of the tab order, so Enter skips over the
                            // calculated and receipt fields.
                            if (!tb.ReadOnly)
                            {
                                tb.TabStop = true;   
                                ctl.KeyPress += EnterToTabForwardKillBeep;
                                ctl.KeyUp += EnterToTabForward;
                            }
                            else
                            {
                                tb.TabStop = false;
                            }

                            // textbox
                            switch (ctl.Name)
                            {
                                // When any of these three inputs loses focus, the item total is
                                // recalculated, so editing quantity, price or tax updates
                                // Total_Item_Value.
                                case "Item_Qty":
                                case "Item_Price":
                                case "Item_Sales_Tax":
                                    {
                                        ctl.LostFocus += new EventHandler(CalculatedFieldLostFocus);
                                        break;
                                    }
                            }
                        }
                        else if (ctl is ComboBox)
                        {
                            ComboBox cmb = (ComboBox)ctl;
                            cmb.KeyPress += ComboBoxKeyPress;
                            cmb.MouseWheel += ComboBoxPreventScroll;
                            cmb.KeyUp += ComboToTabForward;
                        }
                        else if (ctl is CheckBox)
                        {
                            ctl.KeyUp += CheckBoxToTabForward;
                        }
                    }

                    SetupDataGrid();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
                rValue = false;
            }

            return rValue;
        }

        /// <summary>
        /// Styles DataGridView1 as a read-only, full-row-select list with alternating row colours.
        /// Any error is logged and otherwise ignored.
        /// </summary>
        private void SetupDataGrid()
        {
            PropertyInfo property = default;

            try
            {
                // DoubleBuffered is a protected Control property, so reflection is used to switch
                // it on and reduce flicker while the grid repaints.
                property = DataGridView1.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
                property.SetValue(DataGridView1, true, null);

                DataGridView dgv = DataGridView1;
                dgv.Visible = true;

                dgv.ReadOnly = true;
                dgv.EnableHeadersVisualStyles = false;       
                dgv.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.Never;
                // VirtualMode tells the grid to request cell values through its CellValueNeeded
                // events rather than holding them itself.
                dgv.VirtualMode = true;
                dgv.AllowUserToAddRows = false;
                dgv.AllowUserToDeleteRows = false;
                dgv.AllowUserToOrderColumns = true;
                dgv.AllowUserToResizeColumns = true;
                dgv.AllowUserToResizeRows = true;
                dgv.AutoGenerateColumns = true;               
                dgv.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
                dgv.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                dgv.ScrollBars = ScrollBars.Both;
                dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgv.EditMode = DataGridViewEditMode.EditProgrammatically;
                
                dgv.MultiSelect = true;
                dgv.Enabled = true;
                dgv.ColumnHeadersVisible = true;
                dgv.RowHeadersVisible = false;

                // Removes any existing columns so that repeated setup starts from an empty grid.
                dgv.Columns.Clear();
                dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                dgv.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize; 

                dgv.DefaultCellStyle.Font = new Font("Arial", 9.0F, FontStyle.Regular);
                dgv.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 9.0F, FontStyle.Regular);
                dgv.DefaultCellStyle.ForeColor = Color.Black;
                dgv.DefaultCellStyle.BackColor = Color.White;

                dgv.DefaultCellStyle.SelectionBackColor = _selectionBackClr;
                dgv.DefaultCellStyle.SelectionForeColor = _selectionForeClr;
                dgv.AlternatingRowsDefaultCellStyle.BackColor = _altBackColor;
                dgv.AlternatingRowsDefaultCellStyle.ForeColor = _altForeColor;
                
                dgv.BackgroundColor = Color.Silver;               
                dgv.Visible = true;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// When a closing password is set, the user must type it into an InputBox. An empty entry
        /// cancels the close silently, and a wrong entry beeps and cancels. Only after that check
        /// does the handler release the three table objects through gApp.CloseAppObject and drop
        /// its references. Exceptions are swallowed, so a failure while releasing still lets the
        /// form close.
        /// </summary>
        private void dlgCR_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (_closingPassword.Length > 0)
                {
                    string aSwear = Interaction.InputBox("Enter the Password:", "Password to Close Register");
                    if (aSwear.Length > 0)
                    {
                        // The ?? "" guards make a null on either side compare as an empty string.
                        if ((aSwear ?? "") == (_closingPassword ?? ""))
                        {
                            // Close the app
                        }
                        else
                        {
                            // Cancel exit
                            Interaction.Beep();
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                if (_tProd != null)
                {
                    gApp.CloseAppObject(gApp._tblProducts);
                    _tProd = null;
                }

                if (_tInv != null)
                {
                    gApp.CloseAppObject(gApp._tblInvoices);
                    _tInv = null;
                }

                if (_tItems != null)
                {
                    gApp.CloseAppObject(gApp._tblInvoiceItems);
                    _tItems = null;
                }

                _prodSkuList = null;
                _rowSales = null;
                _rowItem = null;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Used as the LostFocus handler for Item_Qty, Item_Price and Item_Sales_Tax, so leaving
        /// any of them recomputes the item total.
        /// </summary>
        private void CalculatedFieldLostFocus(object sender, System.EventArgs e)
        {
            try
            {
                CalculateAmounts();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on KeyUp. Enter moves focus forward to the next tab stop among the sender's
        /// siblings, and wraps from the last control to the first.
        /// </summary>
        private void EnterToTabForward(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter | e.KeyCode == Keys.Return)
                {
                    TextBox txt = (TextBox)sender;
                    // The arguments are forward, tab stops only, no nested children, and wrap.
                    // Moving therefore stays inside the same parent panel.
                    txt.Parent.SelectNextControl(txt, true, true, false, true);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs on KeyPress. It marks a carriage return (character 13) as handled so that a
        /// single-line TextBox does not beep; EnterToTabForward does the actual move on KeyUp.
        /// </summary>
        private void EnterToTabForwardKillBeep(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Strings.ChrW(13))
                    e.Handled = true;
            }
            catch (Exception)
            {
            }
        }
        private void ComboToTabForward(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter | e.KeyCode == Keys.Return)
                {
                    ComboBox cmb = (ComboBox)sender;
                    cmb.Parent.SelectNextControl(cmb, true, true, false, true);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// After loading, a mouse-wheel turn over a closed combo box is marked handled, so the
        /// selection does not change by accident. When the list is dropped down, the wheel still
        /// scrolls it.
        /// </summary>
        private void ComboBoxPreventScroll(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (_isLoaded && !((ComboBox)sender).DroppedDown)
                {
                    ((HandledMouseEventArgs)e).Handled = true;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Replaces the default letter search in the payment type and lookup combos. Each printable
        /// key picks the next item whose text starts with that letter, searching forward from the
        /// current selection and wrapping around.
        /// </summary>
        private void ComboBoxKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                var cmb = (ComboBox)sender;
                int indexLevel = cmb.SelectedIndex;
                int iLetter = Strings.Asc(e.KeyChar);
                string text;
                bool foundMatch;
                int i;

                text = e.KeyChar.ToString().ToLower();
                foundMatch = false;
                i = 0;

                // Only printable ASCII (32 to 127) is intercepted. Keys such as Backspace and
                // Enter pass through to the control unchanged.
                if (iLetter >= 32 && iLetter <= 127)
                {
                    e.Handled = true;

                    // start search AFTER current selection      
                    {
                        var withBlock = cmb;
                        // For example, with items "", "Cash", "Check" and "Cash" selected at index
                        // 1, pressing 'c' starts at index 2 and selects "Check". Pressing 'c'
                        // again wraps to index 0 and lands on "Cash".
                        for (i = indexLevel + 1; i <= withBlock.Items.Count - 1; i++)
                        {
                            if (withBlock.Items[i].ToString().ToLower().StartsWith(text))
                            {
                                withBlock.Text = withBlock.Items[i].ToString();
                                foundMatch = true;
                                break;
                            }
                        }

                        // The wrap pass runs from 0 up to and including the current index. If
                        // nothing else matches, the current item itself can be picked again.
                        if (!foundMatch)
                        {
                            // Continue search at first item
                            for (i = 0; i <= indexLevel; i++)
                            {
                                // But stop at current item
                                if (withBlock.Items[i].ToString().ToLower().StartsWith(text))
                                {
                                    withBlock.Text = withBlock.Items[i].ToString();
                                    foundMatch = true;
                                    break;
                                }
                            }
                        }

                        if (foundMatch)
                        {
                            // Highlight text after found item so that next letter types over it.
                            withBlock.SelectAll();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void CheckBoxToTabForward(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter | e.KeyCode == Keys.Return)
                {
                    CheckBox cmb = (CheckBox)sender;
                    cmb.Parent.SelectNextControl(cmb, true, true, false, true);
                }
            }
            catch (Exception)
            {
            }
        }
        #region Items

        /// <summary>
        /// Choosing an entry from the lookup list loads that product in the same way as typing its
        /// SKU.
        /// </summary>
        private void prodLkup_DropDownClosed(object sender, System.EventArgs e)
        {
            CheckProductList();
        }
        /// <summary>
        /// Takes the selected lookup entry, keeps only the SKU before ": " (so "123: Soap" gives
        /// "123"), puts it in Product_SKU and removes the entry from the list. It then looks the
        /// product up. Nothing happens if no entry is selected.
        /// </summary>
        private void CheckProductList()
        {
            try
            {
                {
                    var withBlock = prodLkup;
                    if (withBlock.SelectedIndex > -1)
                    {
                        string prod = withBlock.SelectedItem.ToString();
                        if (prod.Contains(": "))
                            prod = prod.Substring(0, prod.IndexOf(": ")).Trim();
                        Product_SKU.Text = prod;
                        withBlock.Items.RemoveAt(withBlock.SelectedIndex);

                        LookupAllProductInfo(Product_SKU.Text);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fires on every key down in the SKU box. The text read here is the value before the
        /// pressed key's character is inserted.
        /// </summary>
        private void Product_SKU_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string tmpSKU = Product_SKU.Text;

            try
            {
                ComboBox cmb = prodLkup;
                // Enter triggers the lookup-list match only when the list has entries from an
                // earlier multiple-match search. The comparison ignores case.
                if (cmb.Items.Count > 0 && e.KeyCode == Keys.Enter)
                {
                    for (int i = 0; i <= cmb.Items.Count - 1; i++)
                    {
                        // On Enter, the first lookup entry starting with the typed text wins, and
                        // the key is suppressed so it is not added to the box.
                        if (cmb.Items[i].ToString().ToUpper().StartsWith(tmpSKU.ToUpper()))
                        {
                            cmb.SelectedIndex = i;
                            e.SuppressKeyPress = true;
                            CheckProductList();
                            return;
                        }
                    }
                }

                cmb = null;
                // Reached for every key other than Enter, and for Enter when no list entry
                // matched. The product search then runs on the current text.
                LookupAllProductInfo(tmpSKU);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }
        /// <summary>
        /// Searches active products whose UPC_Code starts with skuText. Exactly one hit fills the
        /// item fields, sets quantity to 1, computes the total and returns true. Several hits fill
        /// the lookup combo with "SKU: Name" entries, and no hits leave everything unchanged; both
        /// of these return false. An empty skuText does nothing.
        /// </summary>
        private bool LookupAllProductInfo(string skuText)
        {
            bool rValue = false;

            try
            {
                if (skuText.Length > 0)
                {
                    // Single quotes are doubled so the text fits inside the DataTable filter's
                    // quoted literal, and the trailing % makes it a prefix match.
                    string expr = "UPC_Code LIKE '" + skuText.Replace("'", "''") + "%' AND " + mData.FILTER_ACTIVE;
                    var rows = _tProd._navTbl.Select(expr);
                    if (rows != null)
                    {
                        if (rows.Length == 1)
                        {
                            // Single product selection                             
                            Product_SKU.Text = rows[0]["UPC_Code"].ToString();
                            double price = Conversions.ToDouble(rows[0]["Product_Price"]);
                            Unit_of_Measure.Text = rows[0]["Unit_of_Measure"].ToString();
                            Item_Description.Text = rows[0]["Product_Name"].ToString();
                            Item_Price.Text = Strings.FormatNumber(price, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);

                            double tax = 0.0D;
                            // Tax is charged only when the rate is above zero and the product's
                            // Is_Taxable column holds exactly "Yes". While the rate is 0.0, as
                            // SetupRegister sets it, the tax stays 0.00.
                            if (_salesTaxRate > 0.0D)
                            {
                                if ((rows[0]["Is_Taxable"].ToString() ?? "") == ("Yes" ?? ""))
                                    tax = price * _salesTaxRate;
                            }
                            Item_Sales_Tax.Text = Strings.FormatNumber(tax, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);

                            Item_Qty.Text = "1";
                            CalculateAmounts();

                            // Focus moves to the quantity box with its text selected, so typing a
                            // new quantity replaces the 1.
                            Item_Qty.Select();
                            Item_Qty.SelectAll();

                            rValue = true;

                            {
                                var withBlock = prodLkup;
                                // A single match empties the lookup list, so a later Enter in the
                                // SKU box no longer matches stale entries.
                                withBlock.Items.Clear();
                                withBlock.Text = "";
                            }
                        }
                        else if (rows.Length == 0)
                        {
                            // No products found                              
                        }
                        else
                        {
                            // Multiple product selection
                            {
                                var withBlock = prodLkup;
                                withBlock.Items.Clear();
                                // The list is sorted, and the Contains check skips any duplicate
                                // "SKU: Name" text. The first sorted entry is shown as the combo's
                                // text.
                                withBlock.Sorted = true;
                                foreach (var row in rows)
                                {
                                    string prodDetail = row["UPC_Code"].ToString() + ": " + row["Product_Name"].ToString();
                                    if (!prodLkup.Items.Contains(prodDetail))
                                        prodLkup.Items.Add(prodDetail);
                                }

                                if (withBlock.Items.Count > 0)
                                    withBlock.Text = withBlock.Items[0].ToString();
                            }
                        }

                        rows = null;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
                rValue = false;
            }

            return rValue;
        }
        #endregion

        #region Transactions
        /// <summary>
        /// Ticking or clearing the return box recomputes the item total, which flips the signs of
        /// quantity and tax.
        /// </summary>
        private void Is_Return_Item_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                CalculateAmounts();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads quantity, price and tax from their boxes, writes them back normalised, and sets
        /// Total_Item_Value to qty * price + tax, all shown to two decimal places. Text that is not
        /// numeric falls back to a quantity of 1, a price of 0 and a tax of 0.
        /// </summary>
        private void CalculateAmounts()
        {
            int qty = 1;
            double upPrice = 0.0D;
            double salesTax = 0.0D;
            double itemTotal = 0.0D;
            string numstr = "";

            try
            {
                // 1_) Validate entries

                numstr = Item_Qty.Text;
                // Conversions.ToInteger rounds a fractional quantity, so an entry of 2.6 becomes
                // 3.
                if (Information.IsNumeric(numstr))
                    qty = Conversions.ToInteger(numstr);

                numstr = Item_Price.Text;
                if (Information.IsNumeric(numstr))
                    upPrice = Conversions.ToDouble(numstr);
                Item_Price.Text = Strings.FormatNumber(upPrice, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);

                numstr = Item_Sales_Tax.Text;
                if (Information.IsNumeric(numstr))
                    salesTax = Conversions.ToDouble(numstr);

                // 2_) Adjust for RETURN
                qty = Math.Abs(qty);
                // Both values are first made positive, and then negated together when
                // Is_Return_Item is checked. Toggling the box several times therefore never
                // cancels the sign out.
                salesTax = Math.Abs(salesTax);
                if (Is_Return_Item.Checked)
                {
                    qty *= -1;
                    salesTax *= -1.0D;
                }
                Item_Qty.Text = Conversions.ToString(qty);
                Item_Sales_Tax.Text = Strings.FormatNumber(salesTax, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);

                // 3_) Do the math...

                itemTotal = qty * upPrice + salesTax;
                // Worked example: a quantity of 2, a price of 3.50 and a tax of 0.28 give 7.28.
                // With the return box checked, the values become -2 and -0.28, and the total is -2
                // * 3.50 - 0.28 = -7.28.
                Total_Item_Value.Text = Strings.FormatNumber(itemTotal, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }
        #endregion

        #region Register
        /// <summary>
        /// Resets the panel for a new receipt. It empties every text box that is a direct child of
        /// tblPanelForm, clears the return flag, zeroes the counters, and shows the next receipt
        /// number with today's date and time. Focus then returns to the SKU box.
        /// </summary>
        private void ClearRegister()
        {
            try
            {
                foreach (Control ctl in tblPanelForm.Controls)
                {
                    if (ctl is TextBox)
                        ctl.Text = "";
                }

                Is_Return_Item.Checked = false;

                Item_Count.Text = "0";
                Total_Item_Qty.Text = "0";

                // The next receipt number is the highest stored Reference_No plus one, so a
                // maximum of 100245 gives 100246.
                _receiptNo = Conversions.ToInteger(gBase.ReadAggregateValue(gApp._tblInvoices, "Reference_No", "", "MAX"));
                _receiptNo += 1;
                Reference_No.Text = Conversions.ToString(_receiptNo);

                Receipt_Date.Text = DateTime.Today.ToShortDateString();
                Receipt_Time.Text = DateTime.Now.ToShortTimeString();

                Product_SKU.Select();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }
        #endregion

        #region Menu Buttons


        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Starts a new receipt by clearing the register, which also fetches a fresh receipt
        /// number.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            ClearRegister();
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
        }

        private void btnClearItem_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Recomputes only the current item's total from its three input boxes.
        /// </summary>
        private void btnRecalc_Click(object sender, EventArgs e)
        {
            CalculateAmounts();
        }
    }
}
