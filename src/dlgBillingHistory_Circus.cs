/*
 * Runs the modal billing-history prompt and turns the user's choices into a single note string.
 * ShowBillingHistoryUpdate fills the controls from saved preferences, then shows the form.
 * Continue goes through TryOKClick to ValidateInput, which builds _billingText and closes the form
 * only when a delivery method and a date are present. After an OK result the caller gets the
 * sentence and the update-all flag, and the preferences are saved.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    internal partial class dlgBillingHistory
    {
        /// <summary>
        /// Written by ValidateInput and read after ShowDialog returns OK.
        /// </summary>
        private string _billingText;
        private string _sectionKey;

        /// <summary>
        /// Returns an empty string on cancel or error, and assigns updateAll only on OK, so
        /// otherwise the caller's value is left unchanged.
        /// </summary>
        internal string ShowBillingHistoryUpdate(ref bool updateAll, string documentType)
        {
            string ShowBillingHistoryUpdateRet = "";
            try
            {
                _myName = "dlgBillingHistory.";
                txtDocType.Text = documentType;
                ReadSettings();
                // Focus starts on the delivery list, the first field the user must fill.
                cboSend.Select();
                _OKToClose = true;
                _isLoaded = true;
                Form me = this;
                // Paired with LocateMeSave after the dialog closes.
                gForms.LocateMe(ref me, false, "", false, false);
                // Blocks until a button handler sets DialogResult.
                if (ShowDialog() == DialogResult.OK)
                {
                    ShowBillingHistoryUpdateRet = _billingText;
                    updateAll = chkAll.Checked;
                    // Preferences are saved only on OK, so cancelling keeps the earlier choices.
                    SaveSettings();
                }

                me = this;
                // Runs whether the dialog was accepted or cancelled.
                gForms.LocateMeSave(ref me, "");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ShowBillingHistoryUpdateRet = "";
                gLogs.WriteErrorLog(_myName + "Update Billing History Failed" + Constants.vbCrLf + ex.Message, ex.ToString(), true);
                ProjectData.ClearProjectError();
            }

            return ShowBillingHistoryUpdateRet;
        }

        private void ReadSettings()
        {
            try
            {
                ProjectData.ClearProjectError();
                // read options
                var sOptions = gPrefs.UserPrefRead(_sectionKey, "SendType", false);
                var co = cboSend;
                co.Items.Clear();
                // With sorting on, the empty entry comes first, giving a blank choice above
                // Delivered, Emailed, Mailed and Printed.
                co.Sorted = true;
                co.Items.Add("");
                foreach (string o in "Mailed|Emailed|Printed|Delivered".Split('|'))
                    co.Items.Add(o);

                // A saved value is applied only if it matches an item; otherwise the list stays
                // blank and validation will ask for a choice.
                if (co.Items.Contains(sOptions))
                    co.Text = sOptions;
                co = null;
                // The date is not persisted; it always resets to today.
                txtDate.Text = System.DateTime.Today.ToShortDateString();
                txtNote.Text = gPrefs.UserPrefRead(_sectionKey, "AddMessage", false);
            }
            catch (Exception ex)
            {
                // Errors are recorded and swallowed, so the dialog still opens with whatever was
                // filled in.
                ProjectData.SetProjectError(ex);
            }
        }

        private void SaveSettings()
        {
            try
            {
                ProjectData.ClearProjectError();
                // save options
                gPrefs.UserPrefSave(_sectionKey, "SendType", cboSend.Text, false);
                gPrefs.UserPrefSave(_sectionKey, "AddMessage", txtNote.Text, false);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
            }
        }

        private void txtDate_DoubleClick(object sender, EventArgs e)
        {
            // Replaces the date with the calendar's result, starting from the current text.
            txtDate.Text = gDialogs.ShowCalendar(txtDate.Text, "");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            TryOKClick();
        }

        private void TryOKClick()
        {
            try
            {
                if (ValidateInput())
                {
                    // Setting DialogResult on a modal form ends ShowDialog; nothing is set when
                    // validation fails, so the form stays open.
                    _isClosing = true;
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                _isClosing = true;
                DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
            }
        }

        private bool ValidateInput()
        {
            var ValidateInputRet = default(bool);
            try
            {
                // Builds the result step by step. For example, "Invoice" plus "Emailed", date D
                // and note "Copy sent" gives "Invoice was Emailed on D. Copy sent".
                _billingText = txtDocType.Text;
                if (cboSend.Text.Length > 0)
                {
                    _billingText = _billingText + " was " + cboSend.Text;
                    // The date is only checked for being non-empty, not parsed.
                    if (txtDate.Text.Length > 0)
                    {
                        _billingText = _billingText + " on " + txtDate.Text + ".";
                        // The note is optional and is appended after the sentence's full stop.
                        if (txtNote.Text.Length > 0)
                            _billingText = _billingText + " " + txtNote.Text;
                        ValidateInputRet = true;
                    }
                    else
                    {
                        MessageBox.Show("Please enter a date or double-click to choose it from the Calendar.", "No Date", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtDate.Select();
                    }
                }
                else
                {
                    // With no delivery method chosen, the user is asked for one, focus returns to
                    // the list, and the result stays false.
                    MessageBox.Show("Please select how this " + txtDocType.Text + " was delivered.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    cboSend.Select();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Any exception counts as invalid, so the dialog remains open.
                ValidateInputRet = false;
                gLogs.WriteErrorLog("ValidateInput" + Constants.vbCrLf + ex.Message, ex.ToString(), false);
                ProjectData.ClearProjectError();
            }

            return ValidateInputRet;
        }
    }
}
