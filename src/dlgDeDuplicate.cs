/*
 * Shows a modal dialog where the user picks which non-system fields to compare for duplicates and
 * whether to keep the oldest or newest record, with both choices restored from and saved to user
 * preferences keyed by table name. ShowDeduplicateOptions fills the list and combo, runs
 * ShowDialog, and on OK returns the choices through its ref parameters. The Continue button closes
 * the dialog only after ValidateInput passes. The window position is saved on FormClosing and
 * again after the dialog returns.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    internal partial class dlgDeDuplicate
    {
        /// <summary>
        /// Field that the default button makes the only checked item; set from defaultDupCheckField
        /// before the dialog opens.
        /// </summary>
        private string _dupCheckFld;

        internal bool ShowDeduplicateOptions(ref string fldList, ref string keepOption, string fldNames, string tableName, string defaultDupCheckField)
        {
            bool functionReturnValue = false;
            // Wrapping in pipes makes Contains match whole names only: with system fields
            // "ID|Created" the text becomes "|ID|Created|", so a field "Created" is skipped but
            // "Create" is listed.
            string sysFlds = "|" + mData.SystemFields + "|";
            string definedFlds = "";
            int j = 0;
            try
            {
                _myName = "DeDuplicate.";
                _allowEnterToCloseForm = false;
                _backcolorDark = gPrefs.PrefFormBackColor;
                _dupCheckFld = defaultDupCheckField;
                FormBorderStyle = FormBorderStyle.FixedSingle;

                var lstUsing = lstFlds;
                lstUsing.Items.Clear();
                lstUsing.Sorted = true;
                lstUsing.CheckOnClick = true;
                // fldNames is pipe-delimited; names not in the system list are added and the list
                // keeps them sorted.
                foreach (string f in fldNames.Split('|'))
                {
                    if (!sysFlds.Contains("|" + f + "|"))
                        lstUsing.Items.Add(f);
                }

                definedFlds = gPrefs.UserPrefRead(tableName + "_DeDup", "SelectedFields");
                if (definedFlds.Length > 0)
                {
                    // Same whole-name matching, so a saved "Name|City" checks "City" but not
                    // "Cit"; items not in the saved list are unchecked.
                    definedFlds = "|" + definedFlds + "|";
                    for (j = 0; j <= lstUsing.Items.Count - 1; j++)
                        lstUsing.SetItemChecked(j, definedFlds.Contains("|" + lstUsing.Items[j].ToString() + "|"));
                }


                // definedFlds is reused to hold the saved keep option.
                definedFlds = gPrefs.UserPrefRead(tableName + "_DeDup", "KeepOption");

                var cbo = cboKeep;
                cbo.Items.Clear();
                cbo.Sorted = true;
                cbo.Items.Add("Oldest Record");
                cbo.Items.Add("Newest Record");
                // A saved value is restored only if it is one of the two entries; otherwise
                // "Oldest Record" is used.
                if (definedFlds.Length > 0 && cbo.Items.Contains(definedFlds))
                    cbo.Text = definedFlds;
                if (cbo.Text.Length == 0)
                    cbo.Text = "Oldest Record";




                Form tForm = this;
                gForms.LocateMe(ref tForm, false, "", false, false);
                // Keeps the title bar on screen if LocateMe placed the form above the top edge.
                if (Top < 0)
                    Top = 0;
                _isLoaded = true;
                if (ShowDialog() == DialogResult.OK)
                {
                    // Checked items are joined with pipes and the trailing pipe trimmed, e.g.
                    // "City|Name". On cancel the ref parameters keep their incoming values and
                    // false is returned.
                    fldList = "";
                    foreach (string s in lstFlds.CheckedItems)
                        fldList += s + "|";
                    fldList = fldList.TrimEnd('|');
                    gPrefs.UserPrefSave(tableName + "_DeDup", "SelectedFields", fldList);
                    keepOption = cboKeep.Text;
                    gPrefs.UserPrefSave(tableName + "_DeDup", "KeepOption", keepOption);
                    functionReturnValue = true;
                }

                tForm = this;
                gForms.LocateMeSave(ref tForm);



            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("ShowDeduplicateOptions\r\n" + ex.Message + "\r\n" + ex.ToString(), true.ToString());
                functionReturnValue = false;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Saves the position however the form closes, whether by Continue or Cancel.
        /// </summary>
        private void Me_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form tForm = this;
            gForms.LocateMeSave(ref tForm);
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            try
            {
                int firstIdx = 0, j = 0;
                var lst = lstFlds;
                // When the default field is listed, it becomes the only checked item and firstIdx
                // records its index so the list scrolls to it; otherwise no checks change and the
                // list scrolls to the top. StrComp with binary compare is a case-sensitive exact
                // match.
                if (_dupCheckFld.Length > 0 && lst.Items.Contains(_dupCheckFld))
                {
                    for (j = 0; j <= lst.Items.Count - 1; j++)
                    {
                        bool isChecked = Strings.StrComp(lst.Items[j].ToString(), _dupCheckFld, Constants.vbBinaryCompare) == 0;
                        lst.SetItemChecked(j, isChecked);
                        if (isChecked) firstIdx = j;
                    }
                }

                lst.TopIndex = firstIdx;
                lst = null;
            }
            catch (Exception)
            {
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ValidateInput())
            {
                _isClosing = true;
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _isClosing = true;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Fails with a message and focus on the offending control when no field is checked or no
        /// keep option is chosen.
        /// </summary>
        private bool ValidateInput()
        {
            bool functionReturnValue = false;
            try
            {
                var l = lstFlds;
                if (l.CheckedItems.Count == 0)
                {
                    l.Select();
                    MessageBox.Show("Please check at least ONE field to compare for de-duplication.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return functionReturnValue;
                }

                l = null;

                if (cboKeep.Text.Length == 0)
                {
                    MessageBox.Show("Please choose which records to keep when Duplicates are found.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    cboKeep.Select();
                    return functionReturnValue;
                }

                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                functionReturnValue = false;
                gLogs.WriteToLog(ref ex, showErrorMessage: false);
            }

            return functionReturnValue;
        }
    }
}
