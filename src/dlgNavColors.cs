/*
 * Lets the user give a colour to each listed value of a field, and hands the choices back as two
 * '|'-joined strings that match by position. PromptForNavColors loads the saved pairs into
 * _colors, fills lstValues, and fills and selects the field combo while its change handler is
 * detached. It then shows the form modally and, on OK, writes back only the listed values that
 * have a colour, in list order. The colour and no-colour buttons edit _colors for the selected
 * value and repaint the owner-drawn list, which draws each value in its colour. Choosing another
 * field, unless locked, empties _colors and lists that field's values. The form disposes itself
 * when the prompt returns, so one instance serves one call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Picks a colour for each value of a field: the navigator's list colours (objTbl.ShowNavColorDialog)
    /// and the worksheets' conditional colours (objTbl.ShowConditionalColorCodes). Values and colours
    /// come and go as two '|'-joined lists of equal length, the colours as ARGB integers, the form
    /// ctrlNav.SetColorParameters and ctrlSheet.SetConditionalFormatting read.
    /// </summary>
    internal class dlgNavColors : baseDlg
    {
        private readonly ComboBox cboField = new ComboBox();
        private readonly ListBox lstValues = new ListBox();
        private readonly CheckBox chkDisabled = new CheckBox();
        private readonly Button btnColor = new Button();
        private readonly Button btnClear = new Button();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        /// <summary>
        /// Maps value text to its colour. A value without an entry has no colour: it is drawn in
        /// the list's normal text colour and left out of the returned lists.
        /// </summary>
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
        private string _tableName = "";
        /// <summary>
        /// When true, the value list passed in is kept and field changes do not reload it.
        /// </summary>
        private bool _lockFieldValues;

        public dlgNavColors()
        {
            Text = "List Colors";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 400);
            Font = new Font("Arial", 9f, FontStyle.Regular);
            _allowEnterToCloseForm = false;

            var lblField = new Label { Text = "Color By Field:", Left = 10, Top = 14, Width = 95, BackColor = Color.Transparent };
            cboField.SetBounds(110, 10, 260, 22);
            cboField.DropDownStyle = ComboBoxStyle.DropDownList;
            lstValues.SetBounds(10, 42, 260, 310);
            // Owner drawing is what lets lstValues_DrawItem paint each value in its own colour.
            lstValues.DrawMode = DrawMode.OwnerDrawFixed;
            lstValues.IntegralHeight = false;
            btnColor.SetBounds(280, 42, 90, 26);
            btnColor.Text = "Color...";
            btnClear.SetBounds(280, 74, 90, 26);
            btnClear.Text = "No Color";
            chkDisabled.SetBounds(10, 362, 160, 24);
            chkDisabled.Text = "Disable Colors";
            chkDisabled.BackColor = Color.Transparent;
            btnOK.SetBounds(200, 362, 80, 28);
            btnOK.Text = "OK";
            btnCancel.SetBounds(290, 362, 80, 28);
            btnCancel.Text = "Cancel";
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblField, cboField, lstValues, btnColor, btnClear, chkDisabled, btnOK, btnCancel });

            lstValues.DrawItem += lstValues_DrawItem;
            // Double-clicking a value opens the colour picker just as the button does.
            lstValues.DoubleClick += btnColor_Click;
            btnColor.Click += btnColor_Click;
            btnClear.Click += btnClear_Click;
            cboField.SelectedIndexChanged += cboField_SelectedIndexChanged;
        }

        /// <summary>
        /// Shows the values of colorField with their colours. fieldValues/fieldColors hold the saved
        /// lists and come back with the new ones when OK is clicked (true); colorField comes back
        /// with the field chosen among colorFields ('|'-separated). With lockFieldValues the value
        /// list stays as passed in; otherwise choosing another field lists that field's values.
        /// </summary>
        internal bool PromptForNavColors(ref ArrayList valueList, ref string fieldValues, ref string fieldColors, ref bool colorsDisabled, ref string colorField, string colorFields, string tableName, bool showDisableOption, bool lockFieldValues)
        {
            bool retVal = false;
            try
            {
                _tableName = tableName;
                _lockFieldValues = lockFieldValues;
                Text = tableName.Replace("_", " ") + " Colors";
                _backcolorDark = gPrefs.PrefFormBackColorByTable(tableName);

                // the saved colours, matched to the values by position
                string[] vals = (fieldValues ?? "").Split('|');
                string[] clrs = (fieldColors ?? "").Split('|');
                // Pairs are taken only up to the shorter list. For example, "Open|Closed" with a
                // single colour gives Open its colour and leaves Closed uncoloured.
                for (int i = 0; i <= vals.GetUpperBound(0) && i <= clrs.GetUpperBound(0); i++)
                {
                    // Empty values, colours that are not numbers and repeated values are skipped;
                    // for a repeated value the first colour wins.
                    if (vals[i].Length > 0 && Versioned.IsNumeric(clrs[i]) && !_colors.ContainsKey(vals[i]))
                        _colors.Add(vals[i], Color.FromArgb(Conversions.ToInteger(clrs[i])));
                }

                FillValues(valueList);

                // Detached so that selecting the current field below does not run the handler,
                // which would clear the colours just loaded and replace the value list passed in.
                cboField.SelectedIndexChanged -= cboField_SelectedIndexChanged;
                // colorField is appended so the current field is offered even when colorFields
                // lacks it. Empty names and duplicates are dropped.
                foreach (string fld in ((colorFields ?? "") + "|" + colorField).Split('|'))
                {
                    if (fld.Length > 0 && !cboField.Items.Contains(fld))
                        cboField.Items.Add(fld);
                }
                cboField.SelectedItem = colorField;
                // Field choice is offered only when values are not locked and there is more than
                // one field.
                cboField.Enabled = !lockFieldValues && cboField.Items.Count > 1;
                cboField.SelectedIndexChanged += cboField_SelectedIndexChanged;

                chkDisabled.Visible = showDisableOption;
                chkDisabled.Checked = colorsDisabled;

                if (ShowDialog() == DialogResult.OK)
                {
                    var outVals = new List<string>();
                    var outClrs = new List<string>();
                    // Walking the list rather than the dictionary keeps the output in list order
                    // and drops colours of values no longer listed.
                    foreach (object item in lstValues.Items)
                    {
                        string v = item.ToString();
                        if (_colors.ContainsKey(v))
                        {
                            outVals.Add(v);
                            // Colours are stored as the signed integer of ToArgb, the form read
                            // back through Color.FromArgb above.
                            outClrs.Add(_colors[v].ToArgb().ToString());
                        }
                    }
                    fieldValues = string.Join("|", outVals);
                    fieldColors = string.Join("|", outClrs);
                    colorsDisabled = chkDisabled.Checked;
                    // With no field selected, colorField is left as passed in.
                    if (cboField.SelectedItem != null)
                        colorField = cboField.SelectedItem.ToString();
                    // The caller gets the list as shown, which may be another field's values if
                    // the field was changed.
                    valueList = new ArrayList(lstValues.Items);
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
                // Any failure reports false, so the caller treats it like Cancel.
                retVal = false;
            }
            finally
            {
                _isClosing = true;
                // Disposed on every path, so the dialog cannot be shown again after this call.
                Dispose();
            }
            return retVal;
        }

        private void FillValues(ArrayList valueList)
        {
            lstValues.Items.Clear();
            if (valueList == null)
                return;
            foreach (object v in valueList)
            {
                // Convert.ToString turns null into an empty string, so null, empty and repeated
                // values are all skipped.
                string s = Convert.ToString(v);
                if (s.Length > 0 && !lstValues.Items.Contains(s))
                    lstValues.Items.Add(s);
            }
        }

        private void cboField_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (_lockFieldValues || cboField.SelectedItem == null)
                    return;
                // The old colours belong to the previous field's values, so they are dropped
                // before the new values are listed.
                _colors.Clear();
                FillValues(gBase.ReadFieldList(_tableName, cboField.SelectedItem.ToString(), mData.FILTER_ACTIVE));
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            if (lstValues.SelectedIndex < 0)
                return;
            string v = lstValues.SelectedItem.ToString();
            // An uncoloured value opens the picker at black.
            Color cur = _colors.ContainsKey(v) ? _colors[v] : Color.Black;
            _colors[v] = gDialogs.ShowColorDialog(cur, true);
            // Invalidate repaints the list so the new colour shows right away.
            lstValues.Invalidate();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (lstValues.SelectedIndex < 0)
                return;
            // Removing the entry returns the value to the default colour and leaves it out of the
            // output; a value with no colour is simply unchanged.
            _colors.Remove(lstValues.SelectedItem.ToString());
            lstValues.Invalidate();
        }

        private void lstValues_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The index is -1 when the list is empty.
            if (e.Index < 0)
                return;
            e.DrawBackground();
            string v = lstValues.Items[e.Index].ToString();
            // The fallback uses the event's fore colour, so an uncoloured value still reads
            // correctly when highlighted.
            Color c = _colors.ContainsKey(v) ? _colors[v] : e.ForeColor;
            using (var b = new SolidBrush(c))
                e.Graphics.DrawString(v, e.Font, b, e.Bounds.X, e.Bounds.Y);
            e.DrawFocusRectangle();
        }
    }
}
