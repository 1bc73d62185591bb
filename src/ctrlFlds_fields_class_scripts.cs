/*
 * Supplies the field-level behaviour of the ctrlFlds form control. It reloads an attachment
 * preview image from field values and opens text editor, calculator and calendar dialogs that
 * write their result back into a text box. It moves focus on Enter through the names listed in
 * _visFlds, keeps a default item exclusive in checked list boxes, and fills combo, list and
 * checked list boxes from delimited strings, ArrayLists, string arrays or DataRows. It also builds
 * the options menu and the image field controls. The string and ArrayList fill overloads turn
 * their input into a string array and pass it to the string-array overload. Most methods catch
 * every exception, log it through gLogs and clear the VB project error so that a UI event never
 * fails outright.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace BaseCode6
{
    internal partial class ctrlFlds : UserControl
    {

        #region ctrlImage Attachment File

        /// <summary>
        /// Rebuilds the preview in the "picImage" box (created by AddImageFieldControl for the
        /// "attach" format) from the attachment field values, and does nothing until
        /// _attachFunctionsOK and _isLoaded are both true.
        /// </summary>
        internal void AttachmentImageUpdate()
        {
            try
            {
                if ( ! _attachFunctionsOK  |  ! _isLoaded)
                    return;
                Control ctrl = FindMyControl("picImage");
                if ( ctrl == null)
                    return;
                PictureBox picBox = (PictureBox)ctrl;
                // The old image is disposed before it is dropped, because an image loaded with
                // Image.FromFile keeps its file open until it is disposed; otherwise each refresh
                // would leave a file handle open.
                if ( picBox.BackgroundImage != null)
                {
                    picBox.BackgroundImage.Dispose();
                    picBox.BackgroundImage = null;
                }
                string sImg = GetFieldValue(_attachFldImg);
                // The comparison is binary and case-sensitive, so only exactly "Yes" or "1" shows
                // an image; "yes", "True" or an empty value leave the box blank after the clear
                // above.
                if (Operators.CompareString(sImg, "Yes", false) == 0 | Operators.CompareString(sImg, "1", false) == 0)
                {
                    // The tag of the attachment field holds the attachment data and is passed by
                    // reference, so DetachAttachment may replace it; GetObjectValue copies a boxed
                    // value type before the call.
                    object oTag = RuntimeHelpers.GetObjectValue(GetFieldTag(_attachFld));
                    string sComp = GetFieldValue(_attachFldComp);
                    string sFile = GetFieldValue(_attachFldFile);
                    // The compression flag is true only when the compression field reads exactly
                    // "Yes"; the returned path is then tested, not trusted, before loading.
                    string tFile = gBase.DetachAttachment(ref oTag, "", sFile, Operators.CompareString(sComp, "Yes", false) == 0, false, false);
                    // When no file was produced the box stays empty rather than showing the
                    // previous image, since that was already cleared.
                    if (File.Exists(tFile))
                    {
                        picBox.BackgroundImageLayout = ImageLayout.None;
                        picBox.BackgroundImage = Image.FromFile(tFile);
                    }
                }
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }
        #endregion
        #region Calc and Editor

        /// <summary>
        /// Click-style handler that shows the current text in the text editor dialog and puts the
        /// dialog's returned text back into the box. Editing is allowed only when the box is
        /// enabled, not read-only and the control is in editor mode (_isEditor).
        /// </summary>
        internal void OpenTextEditor(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a TextBox throws InvalidCastException here, which is caught
                // and logged below; the null test only covers a null sender.
                TextBox txtCalc = (TextBox)sender;
                if ( txtCalc != null)
                {
                    bool sEditable = ! txtCalc.ReadOnly & txtCalc.Enabled & _isEditor;
                    // The box text is replaced by whatever the dialog returns, also in read-only
                    // mode, so the dialog decides whether the value changes.
                    txtCalc.Text = gDialogs.ShowTextEditor(txtCalc.Text, sEditable, txtCalc.Font, txtCalc.ForeColor.ToArgb(), "Edit Text; then Click 'OK' to Update Field Value");
                }
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Opens the standard calculator for an enabled, editable text box and stores the
        /// calculator's result in it.
        /// </summary>
        internal void OpenCalculator(object sender, EventArgs e)
        {
            try
            {
                TextBox txtCalc = (TextBox)sender;
                if ( txtCalc != null  &&  ! txtCalc.ReadOnly  &  txtCalc.Enabled)
                {
                    TextBox argtxtCalc = txtCalc;
                    string tempRefParam = argtxtCalc.Text;
                    // The text goes in by reference and is first written back to the box, then
                    // overwritten by the return value. For example, with text "12" and a result of
                    // "36", the box briefly holds the ref value and ends with "36".
                    string retS = gDialogs.ShowStdCalculator(ref tempRefParam);
                    argtxtCalc.Text = tempRefParam;
                    txtCalc.Text = retS;
                }
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        #endregion
        #region Calendar

        /// <summary>
        /// Replaces the text of an enabled, editable text box with the value returned by the
        /// calendar dialog, which is seeded with the current text.
        /// </summary>
        internal void OpenCalendar(object sender, EventArgs e)
        {
            try
            {
                TextBox txtObj = (TextBox)sender;
                if ( txtObj != null  &&  ! txtObj.ReadOnly  &  txtObj.Enabled)
                {
                    txtObj.Text = gDialogs.ShowCalendar(txtObj.Text);
                }
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }
        #endregion

        #region TabControl High Speed Data Entry

        /// <summary>
        /// KeyDown handler that sends Enter to the row-aware navigation in TabForwardOrDown. Errors
        /// are cleared without logging so that a key press never shows a failure.
        /// </summary>
        private void EnterToTabForward(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Return)
                    TabForwardOrDown(ref sender);
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Same Enter handling as EnterToTabForward, hooked up separately for combo boxes.
        /// </summary>
        private void ComboToTabForward(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Return)
                    TabForwardOrDown(ref sender);
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Same Enter handling as EnterToTabForward, hooked up separately for check boxes.
        /// </summary>
        private void CheckBoxToTabForward(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Return)
                    TabForwardOrDown(ref sender);
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Moves focus on Enter when _enterToTabDown is set and the sender's name ends in "_" plus
        /// a number, which this code treats as the row. It searches _visFlds in order for a
        /// focusable control: first later entries with the same suffix, then earlier entries with
        /// the next suffix, then any entry ending in "_1". For example, with _visFlds = [A_1, A_2,
        /// B_1, B_2], Enter in A_1 selects B_1; in B_1 it finds no later "_1", so it looks for "_2"
        /// before index 2 and selects A_2; in B_2 nothing matches "_3", so it falls back to A_1.
        /// </summary>
        private void TabForwardOrDown(ref object sender)
        {
            bool xFound = false;
            // The name is read by late binding before the try, so a sender without a name property
            // throws into the calling key handler, whose catch swallows it.
            string sName = Conversions.ToString(NewLateBinding.LateGet(sender, null, "name", new object[] { }, null, null, null));
            int i;
            int j;
            try
            {
                if (_enterToTabDown == false | !sName.Contains("_"))
                    return;
                string sPos = sName.Substring(sName.LastIndexOf("_") + 1);
                // A name such as "Notes_x" has a non-numeric suffix and leaves focus where it is.
                if (!Versioned.IsNumeric(sPos))
                    return;
                int loopTo = _visFlds.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    if (Operators.CompareString(_visFlds[i], sName, false) == 0)
                    {
                        // at fld.
                        int loopTo1 = _visFlds.Count - 1;
                        for (j = i + 1; j <= loopTo1; j++) // gotta look in the forward direction
                        {
                            if (_visFlds[j].EndsWith("_" + sPos))
                            {
                                var nxtCtrlName = _visFlds[j].ToString();
                                var ctrl = FindMyControl(nxtCtrlName);
                                if ( ctrl != null)
                                {
                                    // Controls with TabStop false, such as the hidden attachment
                                    // ID text box and the image preview, are skipped so focus
                                    // lands only on fields that can take input.
                                    if (ctrl.TabStop)
                                    {
                                        ctrl.Select();
                                        xFound = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if ( ! xFound)
                        {
                            // try looking for the next group (row)
                            sPos = (Conversions.ToInteger(sPos) + 1).ToString();
                            // The search for the next row covers only entries before the current
                            // one, because later entries with the current suffix were already
                            // checked above.
                            int loopTo2 = i - 1;
                            for (j = 0; j <= loopTo2; j++)
                            {
                                if (_visFlds[j].EndsWith("_" + sPos))
                                {
                                    var nxtCtrlName = _visFlds[j].ToString();
                                    var ctrl = FindMyControl(nxtCtrlName);
                                    if (ctrl != null)
                                    {
                                        if (ctrl.TabStop)
                                        {
                                            ctrl.Select();
                                            xFound = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // The last fallback wraps to the first focusable "_1" control in list
                        // order, so Enter in the last field of the last row returns to the start.
                        if ( ! xFound)
                        {
                            // set the next group (row) to the first available (_1)
                            int loopTo3 = _visFlds.Count - 1;
                            for (j = 0; j <= loopTo3; j++)
                            {
                                if (_visFlds[j].EndsWith("_1"))
                                {
                                    var nxtCtrlName = _visFlds[j].ToString();
                                    var ctrl = FindMyControl(nxtCtrlName);
                                    if (ctrl != null)
                                    {
                                        if (ctrl.TabStop)
                                        {
                                            ctrl.Select();
                                            xFound = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// KeyPress handler that marks the carriage return as handled, so the control does not
        /// process the Enter character itself after the KeyDown navigation has moved focus.
        /// </summary>
        private void EnterToTabForwardKillBeep(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r' | e.KeyChar == '\r')
                    e.Handled = true;
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// Checked list boxes use the parent's standard tab order instead of the row navigation:
        /// forward, tab stops only, into nested controls, wrapping at the end. A box with no parent
        /// throws, and the error is cleared.
        /// </summary>
        private void CheckedListBoxToTabForward(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return | e.KeyCode == Keys.Return)
                {
                    CheckedListBox lbx = (CheckedListBox)sender;
                    lbx.Parent.SelectNextControl(lbx, true, true, false, true);
                }
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        #endregion

        #region CheckedListBox stuff

        /// <summary>
        /// Raises _CheckedListBoxClickEvent with the box name. The delegate is copied to a local
        /// first so that a subscriber removed between the check and the call cannot cause a null
        /// invoke. There is no try here, so a sender of another type throws to the caller.
        /// </summary>
        private void CheckedListBoxClick(object sender, EventArgs e)
        {
            CheckedListBox lbx = (CheckedListBox)sender;
            if ( lbx != null)
            {
                var handler = _CheckedListBoxClickEvent;
                handler?.Invoke(lbx.Name);
            }
        }

        /// <summary>
        /// Keeps the default value exclusive in a checked list box. Picking the default unchecks
        /// every other item, and picking any other item unchecks the default. For example, with
        /// items [None, Red, Blue], default "None" and None checked, checking Red unchecks None;
        /// checking None afterwards unchecks Red and Blue.
        /// </summary>
        private void CheckedListBoxItemChecked(object sender, EventArgs e)
        {
            try
            {
                // SetItemChecked below raises the item-check events again, and this flag stops
                // those nested calls from running the same logic recursively.
                if (_checkedListBoxItemCheckedIsRunning == true)
                    return;
                int i;
                CheckedListBox lbx = (CheckedListBox)sender;
                // The changed item is taken from SelectedItem, not from event arguments, so
                // nothing happens when no item is selected.
                if ( lbx == null || (lbx.SelectedItem == null))
                    return;
                string newValue = lbx.SelectedItem.ToString();
                if (newValue.Length <= 0 |  !(lbx.CheckedItems.Count > 0))
                    return;
                string defaultValue = "";
                // The default value comes from whichever handler fills the ref argument; with no
                // subscriber, or an empty result, the boxes are left as the user set them.
                var handler = _RequestDefaultValueEvent;
                handler?.Invoke(ref defaultValue, lbx.Name);
                if (defaultValue == null || (defaultValue.Length <= 0))
                    return;
                _checkedListBoxItemCheckedIsRunning = true;
                if (Operators.CompareString(defaultValue, newValue, false) == 0)
                {
                    int loopTo = lbx.Items.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        if (Operators.CompareString(lbx.Items[i].ToString(), defaultValue, false) != 0)
                            lbx.SetItemChecked(i, false);
                    }
                }

                else
                {
                    int loopTo1 = lbx.Items.Count - 1;
                    for (i = 0; i <= loopTo1; i++)
                    {
                        if (Operators.CompareString(lbx.Items[i].ToString(), defaultValue, false) == 0)
                        {
                            lbx.SetItemChecked(i, false);
                            break;
                        }
                    }
                }
                _checkedListBoxItemCheckedIsRunning = false;
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false);
                ProjectData.ClearProjectError();
            }
        }
        #endregion

        #region ComboListBoxes
        /// <summary>
        /// Splits a delimited string using the first delimiter found, in the order "|", ";", ",",
        /// and fills the named control. For example, "a;b|c" splits on "|" into "a;b" and "c", and
        /// a checked list box then splits "a;b" again on ";". An empty string leaves the array
        /// null, so the control is only cleared (a combo box also gets the blank item). A null
        /// string throws on Length and is logged.
        /// </summary>
        internal void FillComboListBox(string valuesToAdd, string fieldName, bool sortList = true, bool addEmptyValue = true)
        {
            string[] ValArr = null;
            try
            {
                if (valuesToAdd.Length > 0)
                {
                    if (valuesToAdd.Contains("|"))
                        ValArr = valuesToAdd.Split('|');
                    else if (valuesToAdd.Contains(";"))
                        ValArr = valuesToAdd.Split(';');
                    else if (valuesToAdd.Contains(","))
                        ValArr = valuesToAdd.Split(',');
                    else
                        ValArr = new[] { valuesToAdd };
                }

                FillComboListBox(ref ValArr, fieldName, sortList, addEmptyValue);
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }

            finally
            {
                ValArr = null;
            }
        }

        /// <summary>
        /// Converts each ArrayList element with ToString before filling. A null element throws and
        /// is logged, and the control is then not changed at all because the fill is never reached.
        /// </summary>
        internal void FillComboListBox(ArrayList valuesToAdd, string fieldName, bool sortList = true, bool addEmptyValue = true)
        {
            string[] ValArr = null;
            try
            {
                int i;
                if (valuesToAdd != null)
                {
                    // Count - 1 + 1 is simply Count, so the array matches the list size exactly.
                    ValArr = new string[valuesToAdd.Count - 1 + 1];
                    int loopTo = valuesToAdd.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                        ValArr[i] = valuesToAdd[i].ToString();
                }
                FillComboListBox(ref ValArr, fieldName, sortList, addEmptyValue);
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }

            finally
            {
                ValArr = null;
            }
        }

        /// <summary>
        /// Fills the named control by its type. CheckedListBox is tested before ListBox because it
        /// derives from ListBox and would otherwise take the plain list path. Controls of any other
        /// type, and names that are not found, are left untouched.
        /// </summary>
        internal void FillComboListBox(ref string[] valuesToAdd, string fieldName, bool sortList = true, bool addEmptyValue = true)
        {
            try
            {
                Control ctrl = FindMyControl(fieldName);
                if ( ctrl == null)
                    return;
                if (ctrl is ComboBox)
                {
                    ComboBox cbx = (ComboBox)ctrl;
                    ComboBox argcbx = cbx;
                    // The current text is saved before clearing so that it can be restored when
                    // the new list still contains it; otherwise the combo text is lost.
                    string prevText = argcbx.Text;
                    argcbx.Items.Clear();
                    // With sorting on, the blank item added next still sorts first, because the
                    // empty string orders before any other text.
                    argcbx.Sorted = sortList;
                    if (addEmptyValue)
                        argcbx.Items.Add("");
                    if (valuesToAdd != null)
                    {
                        foreach (string itm in valuesToAdd)
                        {
                            // Combo values are added as given, without trimming. A duplicate is
                            // skipped by an exact, case-sensitive Equals match, so " a" and "a"
                            // both appear.
                            if (!(argcbx.Items.Contains(itm)))
                            {
                                argcbx.Items.Add(itm);
                                // The drop-down only ever widens to fit the longest measured item;
                                // it is never narrowed when shorter lists are loaded later.
                                int flen = gText.MeasureTextLength(itm, cbx.Font);
                                if (flen > cbx.DropDownWidth)
                                    cbx.DropDownWidth = flen;
                            }
                        }
                        if (prevText.Length > 0)
                        {
                            if (argcbx.Items.Contains(prevText))
                            {
                                argcbx.SelectedValue = prevText;
                                argcbx.Text = prevText;
                            }
                        }
                    }
                    argcbx = null;
                }
                else if (ctrl is CheckedListBox)
                {
                    CheckedListBox clbx = (CheckedListBox)ctrl;
                    clbx.Items.Clear();
                    clbx.Sorted = sortList;
                    if (valuesToAdd != null)
                    {
                        foreach (string valAdd in valuesToAdd)
                        {
                            // Each entry is trimmed and then split again, on ";" or, only when
                            // there is no ";", on "|". For example, "Red; Blue|Green" contains
                            // ";", so it yields "Red" and "Blue|Green" after trimming.
                            var valsToAdd = valAdd.Trim();
                            if ( valsToAdd.Length > 0)
                            {
                                string delim = ";";
                                if ( ! valsToAdd.Contains(delim) &  valsToAdd.Contains("|"))
                                    delim = "|";
                                var vArr = valsToAdd.Split(Conversions.ToChar(delim));
                                foreach (string v in vArr)
                                {
                                    var valAdded = v.Trim();
                                    if ( valAdded.Length > 0)
                                    {
                                        if ( ! clbx.Items.Contains(valAdded))
                                        {
                                            clbx.Items.Add(valAdded);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    clbx = null;
                }
                else if (ctrl is ListBox)
                {
                    // A plain list box keeps each trimmed entry whole, with no further splitting;
                    // addEmptyValue is not used for list boxes.
                    ListBox lbx = (ListBox)ctrl;
                    lbx.Items.Clear();
                    lbx.Sorted = sortList;
                    if (valuesToAdd != null)
                    {
                        foreach (string valAdd in valuesToAdd)
                        {
                            var valsToAdd = valAdd.Trim();
                            if ( valsToAdd.Length > 0)
                            {
                                if ( ! lbx.Items.Contains(valsToAdd))
                                    lbx.Items.Add(valsToAdd);
                            }
                        }
                    }
                    lbx = null;
                }
                else
                    return;
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Same fill by control type as the string-array overload, but each value is read from the
        /// DataRow column whose name equals the control name; a row without that column throws
        /// ArgumentException, which is logged. An empty array gives an upper bound of -1, so the
        /// loop is skipped and the control is only cleared.
        /// </summary>
        internal void FillComboListBox(ref DataRow[] dRows, string fieldName, bool sortList = true, bool addEmptyValue = true)
        {
            int i;
            try
            {
                Control ctrl = FindMyControl(fieldName);
                if ( ctrl == null)
                    return;
                if (ctrl is ComboBox)
                {
                    ComboBox cbx = (ComboBox)ctrl;
                    ComboBox argcbx = cbx;
                    string prevText = argcbx.Text;
                    argcbx.Items.Clear();
                    argcbx.Sorted = sortList;
                    if (addEmptyValue)
                        argcbx.Items.Add("");
                    if (dRows != null)
                    {
                        int loopTo = dRows.GetUpperBound(0);
                        for (i = 0; i <= loopTo; i++)
                        {
                            // Unlike the string-array overload, combo values from rows are
                            // trimmed, and blank values (including DBNull, which converts to an
                            // empty string) are skipped.
                            var valAdd = dRows[i][fieldName].ToString().Trim();
                            if ( valAdd.Length > 0)
                            {
                                if ( ! argcbx.Items.Contains(valAdd))
                                {
                                    argcbx.Items.Add(valAdd);
                                    int flen = gText.MeasureTextLength(valAdd, cbx.Font);
                                    if (flen > cbx.DropDownWidth)
                                        cbx.DropDownWidth = flen;
                                }
                            }
                        }
                        if (prevText.Length > 0)
                        {
                            if (argcbx.Items.Contains(prevText))
                            {
                                argcbx.SelectedValue = prevText;
                                argcbx.Text = prevText;
                            }
                        }
                    }
                    argcbx = null;
                }
                else if (ctrl is CheckedListBox)
                {
                    CheckedListBox clbx = (CheckedListBox)ctrl;
                    clbx.Items.Clear();
                    clbx.Sorted = sortList;
                    if (dRows != null)
                    {
                        int loopTo1 = dRows.GetUpperBound(0);
                        for (i = 0; i <= loopTo1; i++)
                        {
                            // DBNull.ToString gives an empty string, so null
                            // column values are dropped by the length check.
                            var valAdd = dRows[i][fieldName].ToString();
                            valAdd = valAdd.Trim();
                            if ( valAdd.Length > 0)
                            {
                                string delim = ";";
                                if ( ! valAdd.Contains(delim) &  valAdd.Contains("|"))
                                    delim = "|";
                                var vArr = valAdd.Split(Conversions.ToChar(delim));
                                foreach (string v in vArr)
                                {
                                    var valAdded = v.Trim();
                                    if ( valAdded.Length > 0)
                                    {
                                        if ( ! clbx.Items.Contains(valAdded))
                                            clbx.Items.Add(valAdded);
                                    }
                                }
                            }
                        }
                    }
                    clbx = null;
                }
                else if (ctrl is ListBox)
                {
                    ListBox lbx = (ListBox)ctrl;
                    lbx.Items.Clear();
                    lbx.Sorted = sortList;
                    if (dRows != null)
                    {
                        int loopTo2 = dRows.GetUpperBound(0);
                        for (i = 0; i <= loopTo2; i++)
                        {
                            string valAdd = dRows[i][fieldName].ToString().Trim();
                            if (valAdd.Length > 0)
                            {
                                if ( ! lbx.Items.Contains(valAdd))
                                    lbx.Items.Add(valAdd);
                            }
                        }
                    }
                    lbx = null;
                }
                else
                    return;
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }
        #endregion

        /// <summary>
        /// Shows btnOpts at topPosition - 8 and moves topPosition past it with a 6-pixel gap, then
        /// rebuilds mnuOpts from a "|" separated list. "-" becomes a separator, and an entry
        /// starting with "Sticky Notes" shows btnStickyNote beside btnOpts instead of adding a menu
        /// item. A trailing "+", "//" or "/" is stripped from the text and stored in Tag for
        /// MenuItemClick. For example, "Print|-|Sticky Notes|-|Export/" gives Print, a separator
        /// and Export with Tag "/". Returns false only when an exception was logged.
        /// </summary>
        private bool AddOptionButtons(ref int topPosition, int columnWidth, int columnLeft, string optionButtons)
        {
            bool rVal = true;
            int pnt;
            try
            {
                if (optionButtons.Length > 0)
                {
                    string[] optButtons = optionButtons.Split('|');
                    var picBox = btnOpts;
                    picBox.BackColor = Color.Transparent;
                    picBox.ForeColor = Color.Black;
                    picBox.Top = topPosition - 8;
                    picBox.Left = columnLeft;
                    topPosition = picBox.Top + picBox.Height + 6; // skip a row
                    picBox.Visible = true;
                    picBox = null;
                    // Items are removed from the end so that the remaining indices stay valid
                    // during removal.
                    for (pnt = mnuOpts.Items.Count - 1; pnt >= 0; pnt += -1)
                        mnuOpts.Items.RemoveAt(pnt);
                    mnuOpts.ShowImageMargin = false;
                    btnStickyNote.Visible = false;
                    int loopTo = optButtons.GetUpperBound(0);
                    for (int m = 0; m <= loopTo; m++)
                    {
                        string btnNm = optButtons[m].Trim();
                        if (btnNm.StartsWith("Sticky Notes"))
                        {
                            // process the notes button
                            btnStickyNote.BackColor = Color.Transparent;
                            btnStickyNote.Top = btnOpts.Top + 4;
                            btnStickyNote.Left = btnOpts.Left + btnOpts.Width + 6;
                            btnStickyNote.Visible = true;
                            btnStickyNote.Click += new EventHandler(StickyNoteButtonClick);
                            btnNm = "";
                            // The separator right after the sticky note entry is blanked so the
                            // menu does not show a separator for a button that is not in it. Only
                            // an exact "-" is blanked, since the next entry has not been trimmed
                            // yet.
                            if (m + 1 < optButtons.Length)
                            {
                                if ("-" == optButtons[m + 1])
                                    optButtons[m + 1] = "";
                            }
                        }
                        if (btnNm.Length > 0)
                        {
                            string clickType;
                            if ("-" == btnNm)
                            {
                                var c = new ToolStripSeparator();
                                c.Name = "sep" + m.ToString();
                                c.Tag = "";
                                mnuOpts.Items.Add(c);
                            }
                            else
                            {
                                clickType = "";
                                if (btnNm.EndsWith(@"+"))
                                {
                                    clickType = "+";
                                    btnNm = btnNm.TrimEnd('+');
                                }
                                else if (btnNm.EndsWith("//"))
                                {
                                    clickType = "//";
                                    btnNm = btnNm.TrimEnd('/');
                                }
                                else if (btnNm.EndsWith("/"))
                                {
                                    clickType = "/";
                                    btnNm = btnNm.TrimEnd('/');
                                }
                                var c = new ToolStripMenuItem();
                                c.Text = btnNm;
                                c.Tag = clickType;
                                mnuOpts.Items.Add(c);
                                c.Click += new EventHandler(MenuItemClick);
                            }
                        }
                    }
                    optButtons = null;
                }
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                rVal = false;
                gLogs.WriteToLog(ref ex, false);
                ProjectData.ClearProjectError();
            }

            return rVal;
        }

        /// <summary>
        /// Creates the field's on-screen control. The "attach" format adds a hidden text box named
        /// after the field plus a fixed-name "picImage" preview box that AttachmentImageUpdate
        /// looks up, and it does not move topPosition. Other formats add a ctrlImage named after
        /// the field, using tabCtr as its tab index.
        /// </summary>
        private void AddImageFieldControl(ref int topPosition, string fldName, string fldFormat, int rowHeight, int fldWidth, int leftPosition, int tabCtr, string customBtns)
        {
            try
            {
                if (Operators.CompareString(fldFormat, "attach", false) == 0)
                {
                    var txtBox = new TextBox();
                    pnlHidden.Controls.Add(txtBox);
                    txtBox.Name = fldName;
                    txtBox.TabStop = false;
                    var picBox = new PictureBox();
                    Panel1.Controls.Add(picBox);
                    picBox.Name = "picImage";
                    picBox.Tag = fldName;
                    picBox.Height = rowHeight - 2;
                    picBox.Width = fldWidth;
                    picBox.Top = topPosition;
                    picBox.Left = leftPosition;
                    picBox.TabStop = false;
                    picBox.BackColor = Color.White;
                    picBox.BorderStyle = BorderStyle.FixedSingle;
                    picBox.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                    picBox.Visible = true;
                    // LastCtrlRight only ever grows, tracking the rightmost edge among the
                    // controls placed so far.
                    int rt = picBox.Left + picBox.Width;
                    if (rt > LastCtrlRight)
                        LastCtrlRight = rt;
                    picBox = null; // leave the text box hidden,  it is used to hold an ID
                }
                else
                {
                    var xImgCtrl = new ctrlImage();
                    Panel1.Controls.Add(xImgCtrl);
                    var xImgCtrl2 = xImgCtrl;
                    xImgCtrl2.Name = fldName;
                    xImgCtrl2.Height = rowHeight - 2;
                    xImgCtrl2.Width = fldWidth;
                    xImgCtrl2.Top = topPosition;
                    xImgCtrl2.Left = leftPosition;
                    xImgCtrl2.BackColor = Color.White;
                    xImgCtrl2.TabStop = true;
                    xImgCtrl2.TabIndex = tabCtr;
                    xImgCtrl2.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                    // Only the "image-m" format turns on markers, subscribes to marker and
                    // image-change events, and advances topPosition by the control's height; for
                    // other formats topPosition is left to the caller.
                    if (Operators.CompareString(fldFormat, "image-m", false) == 0)
                    {
                        xImgCtrl2.ShowMarkers = true;
                        xImgCtrl._ImageMarkerUpdated += ImageMarkerUpdated;
                        xImgCtrl._ImageChanged += new ctrlImage._ImageChangedEventHandler(ImageChanged);
                        topPosition = topPosition + xImgCtrl2.Height;
                    }
                    xImgCtrl2.Visible = true;
                    xImgCtrl2 = null;
                    if (customBtns.Length > 0)
                        AddCustomButton(customBtns, fldName, false);
                }
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// Forwards a marker to the named field when that control is a ctrlImage; names that are
        /// not found or controls of other types are ignored without error.
        /// </summary>
        internal void AddMarker(string fieldName, int lblIdx, int posLeft, int posTop)
        {
            try
            {
                Control ctrl = FindMyControl(fieldName);
                if ( ctrl != null)
                {
                    if (ctrl is ctrlImage)
                        ((ctrlImage)ctrl).AddMarker(lblIdx, posLeft, posTop);
                }
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false);
                ProjectData.ClearProjectError();
            }
        }
    }
}
