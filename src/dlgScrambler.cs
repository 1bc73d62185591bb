/*
 * Shows a modal form where the top box's text is passed through gText.EncryptText when Scramble is
 * pressed. The result appears read-only below and is copied to the clipboard.
 */
using System;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// Toolkit "Text Scrambler": scrambles the typed text the way the program stores encrypted
    /// settings (gText.EncryptText) and copies the result to the clipboard.
    /// </summary>
    internal class dlgScrambler : baseDlg
    {
        private TextBox txtText;
        private TextBox txtScrambled;
        private Button btnScramble;
        private Button btnClose;

        public dlgScrambler()
        {
            _myName = "dlgScrambler.";
            _allowEnterToCloseForm = false;
            txtText = new TextBox { Location = new System.Drawing.Point(8, 8), Size = new System.Drawing.Size(400, 22) };
            txtScrambled = new TextBox { Location = new System.Drawing.Point(8, 38), Size = new System.Drawing.Size(400, 80), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            btnScramble = new Button { Text = "Scramble", Location = new System.Drawing.Point(232, 126), Size = new System.Drawing.Size(84, 26) };
            btnClose = new Button { Text = "Close", Location = new System.Drawing.Point(324, 126), Size = new System.Drawing.Size(84, 26), DialogResult = DialogResult.Cancel };
            btnScramble.Click += btnScramble_Click;
            Controls.AddRange(new Control[] { txtText, txtScrambled, btnScramble, btnClose });
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(416, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "Text Scrambler";
        }

        internal void ShowTextScrambler()
        {
            // Modal; the dialog result is not used, because the form's only output is the
            // clipboard text.
            ShowDialog();
        }

        private void btnScramble_Click(object sender, EventArgs e)
        {
            try
            {
                txtScrambled.Text = gText.EncryptText(txtText.Text);
                // Clipboard.SetText throws on an empty string, so an empty result is only shown,
                // not copied.
                if (txtScrambled.Text.Length > 0)
                {
                    Clipboard.SetText(txtScrambled.Text);
                }
            }
            catch (Exception ex)
            {
                // A failure in encrypting or in the clipboard call is logged, and the form stays
                // open.
                gLogs.WriteToLog(ref ex, true);
            }
        }
    }
}
