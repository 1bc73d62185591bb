/*
 * Shows a modal prompt with two captioned text boxes, and on OK copies both texts back into the
 * caller's by-ref strings. The OK button and the Enter key both go through btnOK_Click. When
 * find/replace checking is on, that handler refuses to close while the first box is empty.
 * ShowTwoFieldDataEntry returns true only on OK and logs any exception as false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Two-field entry prompt behind gDialogs.ShowTwoFieldDataEntry (find / replace pairs). Both
    /// entries come in by ref and go back with the text typed; false on cancel.
    /// </summary>
    internal class dlgDataEntry2 : baseDlg
    {
        private Label lblEntry1;
        private Label lblEntry2;
        private TextBox txtEntry1;
        private TextBox txtEntry2;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Set on each call to ShowTwoFieldDataEntry and read by btnOK_Click.
        /// </summary>
        private bool _validateFindReplace;

        public dlgDataEntry2()
        {
            _myName = "dlgDataEntry2.";
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblEntry1 = new Label();
            lblEntry2 = new Label();
            txtEntry1 = new TextBox();
            txtEntry2 = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblEntry1.AutoSize = true;
            lblEntry1.BackColor = Color.Transparent;
            lblEntry1.Location = new Point(12, 12);
            lblEntry1.Name = "lblEntry1";
            txtEntry1.Location = new Point(12, 32);
            txtEntry1.Size = new Size(380, 22);
            txtEntry1.Name = "txtEntry1";
            txtEntry1.TabIndex = 0;
            lblEntry2.AutoSize = true;
            lblEntry2.BackColor = Color.Transparent;
            lblEntry2.Location = new Point(12, 64);
            lblEntry2.Name = "lblEntry2";
            txtEntry2.Location = new Point(12, 84);
            txtEntry2.Size = new Size(380, 22);
            txtEntry2.Name = "txtEntry2";
            txtEntry2.TabIndex = 1;
            btnOK.Location = new Point(236, 120);
            btnOK.Size = new Size(75, 26);
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.TabIndex = 2;
            btnCancel.Location = new Point(317, 120);
            btnCancel.Size = new Size(75, 26);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.TabIndex = 3;
            ClientSize = new Size(404, 158);
            Controls.AddRange(new Control[] { lblEntry1, txtEntry1, lblEntry2, txtEntry2, btnOK, btnCancel });
            Font = new Font("Arial", 9f);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgDataEntry2";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Enter Values";
            ResumeLayout(false);
            PerformLayout();
            // Enter is handled here, so the entries are checked before the dialog closes.
            _allowEnterToCloseForm = false;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; btnOK_Click(s, e); } };
            btnOK.Click += btnOK_Click;
            btnCancel.Click += (s, e) => { _isClosing = true; DialogResult = DialogResult.Cancel; };
        }

        /// <summary>
        /// validateFindReplace: the first entry (the text to find) must not be empty. useScriptFont:
        /// both boxes use the fixed-width script font.
        /// </summary>
        internal bool ShowTwoFieldDataEntry(ref string entry1, ref string entry2, string caption1, string caption2, bool validateFindReplace, bool useScriptFont = false)
        {
            bool result = false;
            try
            {
                _validateFindReplace = validateFindReplace;
                lblEntry1.Text = caption1;
                lblEntry2.Text = caption2;
                // Null entries are shown as empty boxes.
                txtEntry1.Text = entry1 ?? "";
                txtEntry2.Text = entry2 ?? "";
                if (useScriptFont)
                {
                    txtEntry1.Font = new Font("Courier New", 9f, FontStyle.Regular);
                    txtEntry2.Font = txtEntry1.Font;
                }
                // On cancel, entry1 and entry2 are left exactly as passed in.
                if (ShowDialog() == DialogResult.OK)
                {
                    entry1 = txtEntry1.Text;
                    entry2 = txtEntry2.Text;
                    result = true;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                result = false;
                gLogs.WriteErrorLog(_myName + "ShowTwoFieldDataEntry:\r\n" + ex.Message, ex.ToString(), true);
                ProjectData.ClearProjectError();
            }
            return result;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only an empty first entry is refused; the second may be empty, and a first entry of
            // spaces passes.
            if (_validateFindReplace && txtEntry1.Text.Length == 0)
            {
                MessageBox.Show("Please enter the text to find.", "Missing Value", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtEntry1.Focus();
                return;
            }
            _isClosing = true;
            // Both closing flags are set before DialogResult, which closes the modal dialog.
            _OKToClose = true;
            DialogResult = DialogResult.OK;
        }
    }
}
