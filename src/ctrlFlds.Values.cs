/*
 * Reads, writes and styles the data-entry controls hosted by ctrlFlds, each looked up by field
 * name, and turns their UI events into this control's own events. Most methods resolve the control
 * through FindMyControl, branch on its concrete type, and log any exception through gLogs instead
 * of throwing, so a missing field or a failed call simply does nothing or returns an empty
 * default. A ListBox's Tag holds its selected text: ListBoxSelect and SetFieldValue write it, and
 * GetFieldValue falls back to it after ListBoxLostFocus clears the selection. Most handlers that
 * raise events first check that _isLoaded is true and _isPageModeNone is false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	partial class ctrlFlds : System.Windows.Forms.UserControl
    {

		/// <summary>
		/// Adds the value only if it is not already an item, so repeated calls never create
		/// duplicates. When selectNewValue is true the value is also selected or checked and
		/// scrolled into view.
		/// </summary>
		internal void AddValueToList(string valueToAdd, string fieldName, bool selectNewValue = true)
		{
			try
			{
				var ctrl = FindMyControl(fieldName);
				if (ctrl == null)
					return;

				// Order of the type tests matters: CheckedListBox derives from ListBox, so it must
				// be tested before the ListBox branch or it would be treated as a plain list.
				if (ctrl is System.Windows.Forms.ComboBox)
				{
					var cbx = (ComboBox)ctrl;
					if (cbx.Items.Contains(valueToAdd) == false)
						cbx.Items.Add(valueToAdd);
					if (selectNewValue == true)
					{
						cbx.SelectedValue = valueToAdd;
						cbx.Text = valueToAdd;
					}

					cbx = null;
				}
				else if (ctrl is System.Windows.Forms.CheckedListBox)
				{
					var chk = (CheckedListBox)ctrl;
					if (chk.Items.Contains(valueToAdd) == false)
						chk.Items.Add(valueToAdd);
					if (selectNewValue == true)
					{
						// Compares each item's ToString with the value and checks only the first
						// match. Checking does not uncheck other items, so earlier checked items
						// stay checked.
						for (var ndx = 0; ndx <= chk.Items.Count - 1; ndx += 1)
						{
							if (chk.Items[ndx].ToString() == valueToAdd)
							{
								chk.SetItemChecked(ndx, true);
								chk.TopIndex = ndx;
								break;
							}
						}
					}

					chk = null;
				}
				else if (ctrl is System.Windows.Forms.ListBox)
				{
					var lbx = (ListBox)ctrl;
					if (lbx.Items.Contains(valueToAdd) == false)
						lbx.Items.Add(valueToAdd);
					if (selectNewValue == true)
					{
						// TopIndex is set to the new selection so the selected item scrolls to the
						// top of the visible list.
						lbx.SelectedItem = valueToAdd;
						lbx.TopIndex = lbx.SelectedIndex;
					}

					lbx = null;
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		internal void RemoveListValue(string valueToRemove, string fieldName)
		{
			try
			{
				var ctrl = FindMyControl(fieldName);
				if (ctrl != null)
				{
					// This test also matches a CheckedListBox, because it derives from ListBox.
					// Any other control type is ignored.
					if (ctrl is System.Windows.Forms.ListBox)
					{
						var lbx = (ListBox)ctrl;
						if (lbx.Items.Contains(valueToRemove))
							lbx.Items.Remove(valueToRemove);
						lbx = null;
					}
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Overwrites whatever Tag the control held. For a ListBox, the Tag is later replaced by
		/// ListBoxSelect and SetFieldValue, which keep the selected text there.
		/// </summary>
		internal void SetFieldTag(ref object tagObject, string fieldName)
		{
			try
			{
				var ctrl = FindMyControl(fieldName);
				if (ctrl != null)
					ctrl.Tag = tagObject;
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Returns null when the field is not found or the lookup throws.
		/// </summary>
		internal object GetFieldTag(string fieldName)
		{
			object ret = null;

			try
			{
				var ctrl = FindMyControl(fieldName);
				if (ctrl != null)
					ret = ctrl.Tag;
			}
			catch (Exception ex)
			{
				ret = null;
				gLogs.WriteToLog(ref ex);
			}

			return ret;
		}

		/// <summary>
		/// Gets a reference to a textbox, if exists.
		/// </summary>
		/// <remarks>DO NOT DISPOSE THE OBJECT RETURNED!!</remarks>
		internal System.Windows.Forms.TextBox ReferenceToTextBox(string fieldName)
		{
			// Stays null when the field is missing or is not a TextBox. A RichTextBox is not a
			// TextBox, so it also yields null.
			System.Windows.Forms.TextBox ret = null;

			try
			{
				var ctrl = FindMyControl(fieldName);
				if (ctrl != null)
				{
					if (ctrl is System.Windows.Forms.TextBox)
					{
						ret = (TextBox)ctrl;
					}
				}
			}
			catch (Exception ex)
			{
				ret = null;
				gLogs.WriteToLog(ref ex);
			}

			return ret;
		}

		/// <summary>
		/// Gets a reference to a combobox, if exists.
		/// </summary>
		/// <remarks>DO NOT DISPOSE THE OBJECT RETURNED!!</remarks>
		internal System.Windows.Forms.ComboBox ReferenceToComboBox(string fieldName)
		{
			// Stays null when the field is missing or is not a ComboBox.
			System.Windows.Forms.ComboBox ret = null;

			try
			{
				var ctrl = FindMyControl(fieldName);
				if ((ctrl != null))
				{
					if (ctrl is System.Windows.Forms.ComboBox)
					{
						ret = (ComboBox)ctrl;
					}
				}
			}
			catch (Exception ex)
			{
				ret = null;
				gLogs.WriteToLog(ref ex);
			}

			return ret;
		}

		/// <summary>
		/// The bold font is built from the control's current font name and size. Passing false
		/// leaves the font as it is, so it does not undo an earlier bold.
		/// </summary>
		internal void SetFieldTextColor(System.Drawing.Color textColor, string fieldName, bool useBoldText = false)
		{
			try
			{
				var ctrl = FindMyControl(fieldName);
				if ((ctrl != null))
				{
					ctrl.ForeColor = textColor;
					if (useBoldText == true)
						ctrl.Font = new System.Drawing.Font(ctrl.Font.Name, ctrl.Font.Size, FontStyle.Bold);
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

	   /// <summary>
	   /// Keeps _requiredFields free of duplicates. Required fields are enabled and get
	   /// _requiredBackColor; other fields get a white back color. CheckBoxes keep their back color
	   /// in both cases. A field that is not required is disabled only when disableNotReqField is
	   /// true and is never re-enabled here.
	   /// </summary>
	   internal void UpdateRequiredFieldStatus(bool isRequired, string fieldName, bool disableNotReqField = false)
		{
			var color = _requiredBackColor;

			try
			{
				var ctrl = FindMyControl(fieldName);
				if ((ctrl == null))
					return;

				if (isRequired == true)
				{
					if (_requiredFields.Contains(fieldName) == false)
						_requiredFields.Add(fieldName);
					ctrl.Enabled = true;
					if (ctrl is CheckBox == false)
						ctrl.BackColor = _requiredBackColor;
				}
				else
				{
					color = Color.White;
					if (_requiredFields.Contains(fieldName) == true)
						_requiredFields.Remove(fieldName);
					if (disableNotReqField == true)
						ctrl.Enabled = false;
					if (ctrl is CheckBox == false)
						ctrl.BackColor = color;
				}

				// update field label, if exists
				ctrl = FindMyControl("lbl" + fieldName);
				// Looks for a label named "lbl" plus the field name. Its font is built from this
				// user control's own font, regular first and then bold when the field is required.
				if (ctrl != null)
				{
					ctrl.Font = new System.Drawing.Font(Font.Name, Font.Size, FontStyle.Regular);
					if (isRequired == true)
					{
						ctrl.Font = new System.Drawing.Font(Font.Name, Font.Size, FontStyle.Bold);
					}
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		internal void UpdateSectionLabel(string sectionText, string fieldName)
		{
			try
			{
				var ctrl = FindMyControl(fieldName);
				if (ctrl != null)
					ctrl.Text = sectionText;
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		internal void AppendFieldValue(string newText, string fieldName)
		{
			try
			{
				var ctrl = FindMyControl(fieldName);
				// Only TextBoxes are handled, and the new text is joined directly with no
				// separator: "abc" plus "def" gives "abcdef".
				if ((ctrl != null) && ctrl is System.Windows.Forms.TextBox)
				{
					var txt = ctrl.Text;
					txt = (ctrl.Text = (txt.Length > 0) ? txt + newText : newText);
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Writes newText into the field according to its type. fieldFormat is applied only to the
		/// fallback branch for plain text controls.
		/// </summary>
		internal void SetFieldValue(string newText, string fieldName, string fieldFormat = "")
		{
			var ndx = 0;

			try
			{
				var ctrl = FindMyControl(fieldName);
				if ((ctrl == null))
					return;

				// ctrl specific code
				if (ctrl is CheckedListBox)
				{
					var chk = (CheckedListBox)ctrl;
					string[] arrVals = null;
					// A pipe takes precedence over a semicolon: "A|B;C" splits only on the pipe
					// into "A" and "B;C".
					if (newText.Contains("|") == true)
					{
						arrVals = newText.Split('|');
					}
					else if (newText.Contains(";") == true)
					{
						arrVals = newText.Split(';');
					}
					else
					{
						arrVals = new string[] { newText };
					}

					if ((arrVals != null))
					{
						for (ndx = 0; ndx <= arrVals.GetUpperBound(0); ndx += 1)
							arrVals[ndx] = arrVals[ndx].Trim();
						// Every item is set, so items not in the list become unchecked. For
						// example, "Red; Blue" checks Red and Blue and clears all others. Matching
						// is by exact text after trimming.
						for (ndx = 0; ndx <= chk.Items.Count - 1; ndx += 1)
							chk.SetItemChecked(ndx, arrVals.Contains(chk.Items[ndx].ToString()));
					}

					arrVals = null;
				}
				else
				{
					if (ctrl is ListBox)
					{
						var lbx = (ListBox)ctrl;
						string[] arrVals = null;
						if (newText.Contains("|") == true)
						{
							arrVals = newText.Split('|');
						}
						else if (newText.Contains(";") == true)
						{
							arrVals = newText.Split(';');
						}
						else
						{
							arrVals = new string[] { newText };
						}

						// The list is rebuilt from the values, skipping blanks. The first
						// non-blank value is selected and stored in Tag so GetFieldValue can still
						// return it once the selection is cleared. For example, "x; ; y" gives the
						// items x and y, with x selected.
						var targetLbx = lbx;
						targetLbx.Items.Clear();
						string selItem = "";
						foreach (var rawVal in arrVals)
						{
							var newVal = rawVal;
							newVal = newVal.Trim();
							if (newVal.Length <= 0)
								continue;
							targetLbx.Items.Add(newVal);
							if (selItem.Length == 0)
								selItem = newVal;
						}

						if (selItem.Length > 0)
						{
							targetLbx.SelectedItem = selItem;
							targetLbx.Tag = selItem;
							targetLbx.TopIndex = targetLbx.SelectedIndex;
						}
						else
						{
							targetLbx.TopIndex = 0;
						}

						targetLbx = null;
					}
					else
					{
						if (ctrl is ComboBox)
						{
							var cbx = (ComboBox)ctrl;
							if (cbx == null)
								return;
							// An unknown value is added as a new item first, so the text always
							// matches an entry in the list.
							if (cbx.Items.Contains(newText) == false)
								cbx.Items.Add(newText);
							cbx.Text = newText;
							string tipText = "";
							if (newText.Length > 0)
							{
								// The tooltip is set only when the text is wider than the box less
								// 10 pixels. For a box 120 wide, text measuring 115 exceeds 110
								// and gets a tooltip. Otherwise the empty string clears any
								// earlier tooltip.
								if (gText.MeasureTextLength(newText, cbx.Font) > cbx.Width - 10)
								{
									tipText = newText;
								}
							}

							ToolTip1.SetToolTip(cbx, tipText);
						}
						else
						{
							if (ctrl is CheckBox)
							{
								var chk = (CheckBox)ctrl;
								// Only an exact, case-sensitive "1" or "Yes" checks the box. Any
								// other text, including "yes", unchecks it.
								chk.Checked = Operators.CompareString(newText, "1", false) == 0 | Operators.CompareString(newText, "Yes", false) == 0;
							}
							else
							{
								if (ctrl is RichTextBox)
								{
									var rtf = (RichTextBox)ctrl;
									// The text is assigned as RTF markup, not as plain text.
									rtf.Rtf = newText;
								}
								else
								{
									if (fieldFormat.Length > 0)
										newText = gText.FormatDisplayText(newText, fieldFormat);
									ctrl.Text = newText;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Returns 0 for a missing field or on error.
		/// </summary>
		internal int GetControlWidth(string fieldName)
		{
			int ret = 0;
			try
			{
				var ctrl = FindMyControl(fieldName);
				if ((ctrl != null))
					ret = ctrl.Width;
			}
			catch (Exception ex)
			{
				ret = 0;
				gLogs.WriteToLog(ref ex);
			}

			return ret;
		}

		/// <summary>
		/// Returns every item's text in list order and sets selIdx to the selected index. When the
		/// list is empty or an error occurs, the list is empty and selIdx is -1. This also matches
		/// a CheckedListBox.
		/// </summary>
		internal ArrayList GetListBoxValues(ref int selIdx, string fieldName)
		{
			var ret = new ArrayList();
			var ctr = 0;

			try
			{
				var ctrl = FindMyControl(fieldName);
				if ((ctrl != null))
				{
					if (ctrl is System.Windows.Forms.ListBox)
					{
						var lbx = (ListBox)ctrl;

						selIdx = lbx.SelectedIndex;
						var lbxControl = lbx;
						if (lbxControl.Items.Count > 0)
						{
							for (ctr = 0; ctr <= lbxControl.Items.Count - 1; ctr += 1)
								ret.Add(lbxControl.Items[ctr].ToString());
						}
						else
						{
							ret.Clear();
							selIdx = -1;
						}

						lbxControl = null;
					}
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
				ret.Clear();
				selIdx = -1;
			}

			return ret;
		}

		internal string GetFieldValue(string fieldName)
		{
			string ret = "";

			var ctr = 0;

			try
			{
				var ctrl = FindMyControl(fieldName);
				if (ctrl != null)
				{
					// Checked items are joined with ", ": checked A and B give "A, B, ", which
					// trims to "A, B,", and TrimEnd then gives "A, B".
					if (ctrl is CheckedListBox)
					{
						var chk = (CheckedListBox)ctrl;
						
						foreach (var val in chk.CheckedItems)
						{
							ret = ret + Conversions.ToString(val) + ", ";
						}

						chk = null;

						ret = ret.Trim();
						ret = ret.TrimEnd(',');
					}
					else
					{
						if (ctrl is ListBox)
						{
							var lbx = (ListBox)ctrl;

							var selText = "";

							if (lbx.SelectedIndex > -1)
								selText = lbx.SelectedItem.ToString();
							// When nothing is selected, falls back to the Tag written by
							// ListBoxSelect or SetFieldValue.
							if (selText.Length == 0 && lbx.Tag != null)
								selText = lbx.Tag.ToString();

							var lbxControl = lbx;
							if (lbxControl.Items.Count > 0)
							{
								// The selected text goes first and the other items follow in list
								// order. With items A, B, C and B selected, the loop builds
								// "A;C;", which becomes "B;A;C" and then "B; A; C".
								for (ctr = 0; ctr <= lbxControl.Items.Count - 1; ctr += 1)
								{
									if (Operators.CompareString(lbxControl.Items[ctr].ToString(), selText, false) != 0)
										ret = ret + lbxControl.Items[ctr].ToString() + ";";
								}

								ret = selText + ";" + ret.TrimEnd(';');
								ret = ret.Replace(";", "; ");
								ret = ret.Trim();
								ret = ret.TrimEnd(';');
							}
							else
							{
								ret = "";
							}
							
							lbxControl = null;
						}
						else
						{
							if (ctrl is CheckBox)
							{
								var chk = (CheckBox)ctrl;

								var aDesc = chk.AccessibleDescription;
								// A box whose AccessibleDescription is "chktxt" or "chktxt-ro"
								// reports "Yes" or "No". Any other box reports "1" or "0".
								// SetFieldValue accepts both "1" and "Yes" back.
								if (Operators.CompareString(aDesc, "chktxt", false) == 0 || Operators.CompareString(aDesc, "chktxt-ro", false) == 0)
								{
									ret = "No";
									if (chk.Checked == true)
										ret = "Yes";
								}
								else
								{
									ret = "0";
									if (chk.Checked == true)
										ret = "1";
								}
							}
							else
							{
								if (ctrl is RichTextBox)
								{
									var rtf = (RichTextBox)ctrl;
									ret = rtf.Rtf;
								}
								else
								{
									ret = ctrl.Text;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ret = "";
				gLogs.WriteToLog(ref ex);
			}

			return ret;
		}

		private void txtFileName_TextChanged(object sender, EventArgs e)
		{
			// this is primarly used to process Scanner TXT inforamtion
			var fullFileInfo = txtFileName.Text;

			try
			{
				// Raises the event only for non-empty text and then clears the box. Clearing fires
				// this handler again with empty text, and the length check stops that second pass
				// from raising the event.
				if (fullFileInfo.Length > 0)
				{
					_ScannerTXTFileInfoChangedEvent?.Invoke(fullFileInfo);
				}

				txtFileName.Text = "";
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Forwards the sending TextBox's name and text to subscribers. The cast throws if the
		/// sender is not a TextBox.
		/// </summary>
		private void OpenWebsite(object sender, EventArgs e)
		{
			var txt = default(TextBox);
			txt = (TextBox)sender;
			if (txt != null)
			{
				_RequestOpenWebsiteEvent?.Invoke(txt.Name, txt.Text);
			}

			txt = null;
		}

		/// <summary>
		/// Same forwarding as OpenWebsite, but raises the send-email event instead.
		/// </summary>
		private void SendEmail(object sender, EventArgs e)
		{
			var txt = default(TextBox);
			txt = (TextBox)sender;
			if (txt != null)
			{
				_RequestSendEmailEvent?.Invoke(txt.Name, txt.Text);
			}

			txt = null;
		}
		
		/// <summary>
        ///  method to mask values to passord fields that are read-only
        /// </summary>
        private void PasswordFieldTextChanged(object sender, EventArgs e)
        {
            var txt = (TextBox)sender;

            try
            {
                // Only a disabled box is masked. An enabled password box keeps whatever
                // PasswordChar it already had.
                if (txt != null && !txt.Enabled)
                    txt.PasswordChar = '*';
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }
        
        /// <summary>
        /// Marks a mouse-wheel event as handled while the list is closed, so scrolling the page
        /// does not change the ComboBox value. Any error, such as args that are not
        /// HandledMouseEventArgs, is silently ignored.
        /// </summary>
        private void ComboBoxPreventScroll(object sender, MouseEventArgs e)
        {
            try
            {
                if (_isPageModeNone == false && this._isLoaded == true)
                {
                    if (((ComboBox)sender).DroppedDown == false)
                        ((HandledMouseEventArgs)e).Handled = true;
                    }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Type-ahead on the first letter, ignoring case. The search starts just after the current
        /// selection and wraps from the top through the current index. For example, with Apple,
        /// Avocado and Banana and Apple selected, pressing "a" finds Avocado.
        /// </summary>
        private void ComboBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                var cbx = (ComboBox)sender;
                int selIdx = cbx.SelectedIndex;

                int keyAscii = Strings.Asc(e.KeyChar);

                var keyChar = e.KeyChar.ToString();
                keyChar = keyChar.ToLower();

                bool foundMatch = false;

                // Only codes 32 through 127 are handled. Control keys and other characters fall
                // through to default handling.
                if (1 == ((keyAscii < 32 || keyAscii > 127) ? 0 : 1))
                {
                    // The key is marked handled even when no item matches, so a printable key
                    // never types into the box.
                    e.Handled = true;

                    for (int ndx = selIdx + 1, loopTo = cbx.Items.Count - 1; ndx <= loopTo; ndx++)
                    {
                        var tmpStr = cbx.Items[ndx].ToString().ToLower();
                        if (tmpStr.StartsWith(keyChar) == true)
                        {
                            cbx.Text = cbx.Items[ndx].ToString();
                            foundMatch = true;
                            break;
                        }
                    }

                    if (foundMatch == false)
                    {
                        // The wrap-around pass stops at selIdx. When nothing is selected, selIdx
                        // is -1 and this pass does nothing, but the first pass has already scanned
                        // the whole list.
                        for (int ndx = 0, loopTo1 = selIdx; ndx <= loopTo1; ndx++)
                        {
                            var tmpStr = cbx.Items[ndx].ToString().ToLower();
                            if (tmpStr.StartsWith(keyChar) == true)
                            {
                                cbx.Text = cbx.Items[ndx].ToString();
                                foundMatch = true;
                                break;
                            }
                        }
                    }

                    if (foundMatch == true)
                        cbx.SelectAll();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Refreshes the overflow tooltip the same way SetFieldValue does, then raises the
        /// value-changed event with the box name and its text.
        /// </summary>
        private void ComboBoxSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (_isPageModeNone == true || this._isLoaded == false)
                    return;

                var cbx = (ComboBox)sender;
                var fldName = cbx.Name;
                var cbxvalue = cbx.Text;

                // tooltips for combobox
                var tipText = "";

                if (cbxvalue.Length > 0)
                {
                    if (gText.MeasureTextLength(cbxvalue, cbx.Font) > cbx.Width - 10)
                    {
                        tipText = cbxvalue;
                    }
                }

                ToolTip1.SetToolTip(cbx, tipText);

                _ComboBoxValueChangedEvent?.Invoke(fldName, cbxvalue);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        private void CheckBoxValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (_isPageModeNone == false && this._isLoaded == true)
                {
                    CheckBox chk = (CheckBox)sender;

                    var fldName = chk.Name;
                    // Forwards the checked state as a bool, not the Yes/No or 1/0 text that
                    // GetFieldValue returns.
                    var newValue = chk.Checked == true;

                    _CheckBoxValueChangedEvent?.Invoke(fldName, newValue);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        private void CheckedListBoxMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender is System.Windows.Forms.CheckedListBox)
                {
                    var cklbx = (CheckedListBox)sender;
                    // A WhiteSmoke back color is the cue used here and in ListBoxDoubleClick: such
                    // boxes are disabled on mouse down, and all others are enabled.
                    if (cklbx.BackColor == Color.WhiteSmoke)
                    {
                        cklbx.Enabled = false;
                    } // checklistbox seems to lose focus, so we have to re-enable it (below)
                    else
                    {
                        cklbx.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        private void ListBoxSelect(object sender, EventArgs e)
        {
            try
            {
                if (sender is System.Windows.Forms.ListBox)
                {
                    var lbx = (ListBox)sender;
                    // Stores the selected text, or an empty string when nothing is selected.
                    // GetFieldValue reads this Tag as its fallback.
                    if (lbx.SelectedIndex > -1)
                    {
                        lbx.Tag = lbx.SelectedItem.ToString();
                    }
                    else
                    {
                        lbx.Tag = "";
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        private void ListBoxDoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (sender is System.Windows.Forms.ListBox)
                {
                    // Subscribers get enabled as false when the list's back color is WhiteSmoke,
                    // and true otherwise.
                    bool enabled = true;
                    var listBox = (ListBox)sender;
                    if (listBox.BackColor == Color.WhiteSmoke)
                    {
                        enabled = false;
                    }

                    _ListBoxDoubleClickEvent?.Invoke(listBox.Name, enabled);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        // remove list box selection when focus changes
        private void ListBoxLostFocus(object sender, EventArgs e)
        {
            try
            {
                if (sender is System.Windows.Forms.ListBox)
                {
                    var lbx = (ListBox)sender;
                    // The selected text survives in the Tag set by ListBoxSelect, so GetFieldValue
                    // still reports it.
                    lbx.ClearSelected();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        private void TextBoxLeave(object sender, EventArgs e)
        {
            try
            {
                if (!_isPageModeNone & _isLoaded)
                {
                    var txt = (TextBox)sender;

                    // The TextBox's AccessibleDescription serves as the display format passed to
                    // FormatDisplayText.
                    var numFmt = txt.AccessibleDescription;
                    var fldValue = txt.Text;

                    txt.Text = gText.FormatDisplayText(fldValue, numFmt);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        private void TextBoxLostFocus(object sender, EventArgs e)
        {
            try
            {
                // When wired to LostFocus, this runs after the Leave handler, because WinForms
                // raises Leave first. The value sent is then already formatted.
                if (!_isPageModeNone & _isLoaded)
                {
                    var txt = (TextBox)sender;

                    var fldName = txt.Name;
                    var fldValue = txt.Text;

                    _TextBoxLostFocusEvent?.Invoke(fldName, fldValue);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        private void TextBoxLookupAutoType(object sender, KeyEventArgs e)
        {
            var txt = (TextBox)sender;
            if (!_isPageModeNone & _isLoaded && txt != null)
            {
                // Passes the TextBox by reference and the key code as an int, so subscribers can
                // act on the box directly.
                _TextBoxLookupTypeaheadValueEvent?.Invoke(ref txt, txt.Name, (int)e.KeyCode);
            }
        }

        private void ImageMarkerUpdated(ref string markerNumber, bool newMarker, bool markerDeleted, string fieldName)
        {
            // markerNumber is passed by reference, so subscribers can change the number seen by
            // the caller.
            if ((!this._isPageModeNone && this._isLoaded))
            {
                _ImageMarkerUpdatedEvent?.Invoke(ref markerNumber, newMarker, markerDeleted, fieldName);
            }
        }

        internal void ImageChanged(bool imageCleared, string fieldName)
        {
            if ((!this._isPageModeNone && this._isLoaded))
            {
                _ImageChangedEvent?.Invoke(imageCleared, fieldName);
            }
        }

        /// <summary>
        /// The value is assigned only when the field is a ctrlImage. Note that FindMyControl runs
        /// outside the try block, unlike the other lookups here.
        /// </summary>
        internal void SetImageMarkers(string markerInfo, string imageFldName)
        {
            var ctrl = FindMyControl(imageFldName);

            try
            {
                if ((ctrl != null) && ctrl is ctrlImage)
                {
                    var img = (ctrlImage)ctrl;
                    img.MarkerInfo = markerInfo;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        private void AttachmentEnablePreviewButton(object sender, EventArgs e)
        {
            try
            {
                // Runs only when an attachment field name and a preview button are both set. The
                // button is enabled only when that field's text is exactly "Yes".
                if ((this._attachFldImg.Length > 0 & this._btnPreview != null))
                {
                    var yesctrl = FindMyControl(this._attachFldImg);
                    if (yesctrl != null)
                    {
                        this._btnPreview.Enabled = Operators.CompareString(yesctrl.Text, "Yes", false) == 0;
                        if ((this._btnPreview.Enabled))
                        {
                            this._btnPreview.BackColor = Color.LightYellow;
                        }
                        else
                        {
                            // clear any image value stored if preview disabled
                            this._btnPreview.BackColor = Color.Transparent;
                            var pic = (PictureBox)FindMyControl("picImage");
                            if ((pic.BackgroundImage != null))
                            {
                                // The old image is disposed before the reference is cleared, which
                                // frees its resources at once.
                                pic.BackgroundImage.Dispose();
                                pic.BackgroundImage = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void AttachmentImagePreview(object sender, EventArgs e)
        {
            // Delegates the whole preview to AttachmentImageUpdate.
            AttachmentImageUpdate();
        }
	}

}
