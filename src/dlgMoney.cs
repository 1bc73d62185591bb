/*
 * Runs three money calculations with monthly compounding in a tabbed dialog. InitializeComponent
 * builds one tab for each entry of _tabTitles, with a label and a text box for each caption in
 * _captions, and keeps the boxes in _entries in the same order. Calculate reads the boxes of the
 * selected tab through ReadValue and passes the numbers by position to LoanPayment, LoanAmount or
 * SavingsGrowth, and the text they return goes into lblResult. Each calculator turns the annual
 * percentage into a monthly rate by dividing it by 1200, and turns years into months by
 * multiplying by 12. Switching tabs clears the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Tools > Financial Calculators: loan payment, affordable loan amount and savings growth,
    /// each worked out with monthly compounding through Microsoft.VisualBasic.Financial.
    /// </summary>
    internal class dlgMoney : baseDlg
    {
        private TabControl tabCalcs;
        private Button btnCalc;
        private Button btnClose;
        private Label lblResult;
        // One set of entry boxes per tab, in tab order.
        private TextBox[][] _entries;

        private static readonly string[] _tabTitles = { "Loan Payment", "Loan Amount", "Savings Growth" };
        /// <summary>
        /// Parallel to _tabTitles: each row sets how many boxes its tab gets and the argument order
        /// Calculate passes. Reordering a row means changing the matching case in Calculate.
        /// </summary>
        private static readonly string[][] _captions =
        {
            new[] { "Loan Amount", "Annual Interest Rate (%)", "Term (Years)" },
            new[] { "Monthly Payment", "Annual Interest Rate (%)", "Term (Years)" },
            new[] { "Starting Balance", "Monthly Deposit", "Annual Interest Rate (%)", "Term (Years)" }
        };

        public dlgMoney()
        {
            // Prefix for the messages this form writes to the error log.
            _myName = "dlgMoney.";
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            tabCalcs = new TabControl();
            btnCalc = new Button();
            btnClose = new Button();
            lblResult = new Label();
            SuspendLayout();
            tabCalcs.Location = new Point(10, 10);
            tabCalcs.Size = new Size(380, 170);
            tabCalcs.Name = "tabCalcs";
            _entries = new TextBox[_tabTitles.Length][];
            for (int t = 0; t < _tabTitles.Length; t++)
            {
                TabPage page = new TabPage(_tabTitles[t]);
                _entries[t] = new TextBox[_captions[t].Length];
                for (int i = 0; i < _captions[t].Length; i++)
                {
                    Label lbl = new Label { Text = _captions[t][i], AutoSize = true, Location = new Point(12, 16 + i * 32) };
                    TextBox txt = new TextBox { Location = new Point(200, 12 + i * 32), Size = new Size(150, 22), TextAlign = HorizontalAlignment.Right, Text = "0" };
                    page.Controls.Add(lbl);
                    page.Controls.Add(txt);
                    _entries[t][i] = txt;
                }
                tabCalcs.TabPages.Add(page);
            }
            lblResult.Location = new Point(10, 188);
            lblResult.Size = new Size(380, 60);
            lblResult.BackColor = Color.Transparent;
            lblResult.Font = new Font("Arial", 10f, FontStyle.Bold);
            lblResult.Name = "lblResult";
            btnCalc.Location = new Point(234, 254);
            btnCalc.Size = new Size(75, 26);
            btnCalc.Text = "Calculate";
            btnCalc.Name = "btnCalc";
            btnClose.Location = new Point(315, 254);
            btnClose.Size = new Size(75, 26);
            btnClose.Text = "Close";
            btnClose.Name = "btnClose";
            ClientSize = new Size(400, 290);
            Controls.AddRange(new Control[] { tabCalcs, lblResult, btnCalc, btnClose });
            Font = new Font("Arial", 9f);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgMoney";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Financial Calculators";
            ResumeLayout(false);
            // Enter calculates instead of closing.
            _allowEnterToCloseForm = false;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; Calculate(); } };
            btnCalc.Click += (s, e) => Calculate();
            btnClose.Click += (s, e) => { _isClosing = true; Close(); };
            tabCalcs.SelectedIndexChanged += (s, e) => lblResult.Text = "";
        }

        internal void ShowFinancialCalculators()
        {
            try
            {
                ShowDialog();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // A failure in the modal dialog is logged, not rethrown.
                gLogs.WriteErrorLog(_myName + "ShowFinancialCalculators:\r\n" + ex.Message, ex.ToString(), true);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>Reads one entry box as a number; a non-number is reported and gives false.</summary>
        private bool ReadValue(TextBox txt, string caption, out double value)
        {
            value = 0;
            // Strips thousands separators and the currency and percent signs, so "$1,200" is read
            // as 1200 and "6.5%" as 6.5.
            string text = txt.Text.Replace(",", "").Replace("$", "").Replace("%", "").Trim();
            if (!Information.IsNumeric(text))
            {
                MessageBox.Show("'" + caption + "' Is Not a Number.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Focus goes to the offending box so it can be corrected at once.
                txt.Focus();
                return false;
            }
            value = Conversions.ToDouble(text);
            return true;
        }

        internal void Calculate()
        {
            int t = tabCalcs.SelectedIndex;
            double[] v = new double[_entries[t].Length];
            for (int i = 0; i < v.Length; i++)
            {
                // Stops at the first box that is not a number and leaves the previous result in
                // place. The message box has already been shown by ReadValue.
                if (!ReadValue(_entries[t][i], _captions[t][i], out v[i]))
                    return;
            }
            try
            {
                // The case numbers follow the tab order of _tabTitles.
                switch (t)
                {
                    case 0:
                        lblResult.Text = LoanPayment(v[0], v[1], v[2]);
                        break;
                    case 1:
                        lblResult.Text = LoanAmount(v[0], v[1], v[2]);
                        break;
                    case 2:
                        lblResult.Text = SavingsGrowth(v[0], v[1], v[2], v[3]);
                        break;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // An exception from a Financial call clears the result and is shown to the user.
                lblResult.Text = "";
                MessageBox.Show("These values cannot be calculated: " + ex.Message, "Calculation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ProjectData.ClearProjectError();
            }
        }

        internal static string LoanPayment(double amount, double annualRatePct, double years)
        {
            double months = years * 12;
            // Pmt returns a negative payment for a positive loan amount, hence the minus sign. For
            // example, 10000 at 6% over 5 years uses 0.005 over 60 months and gives 193.33, a
            // total of 11599.68 and 1599.68 interest. A rate of exactly 0 is divided out evenly:
            // 12000 over 1 year gives 1000 a month.
            double payment = annualRatePct == 0 ? amount / months : -Financial.Pmt(annualRatePct / 1200, months, amount);
            return "Monthly Payment: " + payment.ToString("C2") + "\r\nTotal Paid: " + (payment * months).ToString("C2")
                + "\r\nTotal Interest: " + (payment * months - amount).ToString("C2");
        }

        internal static string LoanAmount(double monthlyPayment, double annualRatePct, double years)
        {
            double months = years * 12;
            // PV with a positive payment comes back negative and is negated. At a 0 rate the loan
            // amount equals the total paid, so the interest shows 0.
            double amount = annualRatePct == 0 ? monthlyPayment * months : -Financial.PV(annualRatePct / 1200, months, monthlyPayment);
            return "Loan Amount: " + amount.ToString("C2") + "\r\nTotal Paid: " + (monthlyPayment * months).ToString("C2")
                + "\r\nTotal Interest: " + (monthlyPayment * months - amount).ToString("C2");
        }

        internal static string SavingsGrowth(double startBalance, double monthlyDeposit, double annualRatePct, double years)
        {
            double months = years * 12;
            // FV is given the starting balance as present value and the deposit as payment, and
            // its negative result is negated. For example, 1000 with no deposits at 12% for 1 year
            // compounds 1.01 over 12 months to 1126.83, so the interest earned is 126.83.
            double total = annualRatePct == 0 ? startBalance + monthlyDeposit * months : -Financial.FV(annualRatePct / 1200, months, monthlyDeposit, startBalance);
            double deposited = startBalance + monthlyDeposit * months;
            return "Final Balance: " + total.ToString("C2") + "\r\nTotal Deposited: " + deposited.ToString("C2")
                + "\r\nInterest Earned: " + (total - deposited).ToString("C2");
        }
    }
}
