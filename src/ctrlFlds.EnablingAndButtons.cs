using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static System.Drawing.Color;
using static Microsoft.VisualBasic.CompilerServices.Conversions;
using static Microsoft.VisualBasic.CompilerServices.Operators;
using static Microsoft.VisualBasic.CompilerServices.ProjectData;
using static Microsoft.VisualBasic.Strings;
using static System.Windows.Forms.AnchorStyles;
using static System.Windows.Forms.BorderStyle;
using static System.Windows.Forms.FlatStyle;
using static System.Windows.Forms.MessageBoxButtons;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace BaseCode6
{
	internal partial class ctrlFlds : UserControl
	{
#if false
		internal virtual PictureBox btnOpts { get; set; }
#endif
		#region ========================= CONTROL METHODS =========================

		internal void SelectControlByFieldName(string fieldName)
		{
			Control[] foundControls;

			foundControls = Panel1.Controls.Find(fieldName, true);
			try
			{
				// Only the first match is selected. Its text is highlighted only when it is an
				// editable, enabled TextBox.
				if (foundControls != null && foundControls.Length > 0)
				{
					foundControls[0].Select();

					if (foundControls[0] is TextBox)
					{
						var tf = (TextBox)foundControls[0];
						if(!tf.ReadOnly && tf.Enabled)
						    tf.SelectAll();
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}

		internal void EnableButton(string buttonText, bool enableIt, string buttonName = "")
		{
			
				try
				{
					// A supplied button name takes priority; buttonText is then ignored. Without a
					// name, only the first Button whose text matches exactly is changed.
					if (buttonName.Length > 0)
					{
						var foundControls = Panel1.Controls.Find(buttonName, true);

						if (foundControls != null && foundControls.Length > 0)
						{
							// A button tagged "+" or "comment" is forced enabled whatever the
							// caller asked, so those buttons can never be disabled through this
							// path.
							if (foundControls[0].Tag != null && ((Operators.CompareString(foundControls[0].Tag.ToString(), "+", false) == 0) | (Operators.CompareString(foundControls[0].Tag.ToString().ToLower(), "comment", false) == 0)))
							{
								enableIt = true;
							}

							foundControls[0].Enabled = enableIt;
						}
					}
					else
					{
						if (buttonText.Length <= 0)
						{
							return;
						}

						foreach (Control ctl in Panel1.Controls)
						{
							if (ctl is Button && Operators.CompareString(ctl.Text, buttonText, false) == 0)
							{
								ctl.Enabled = enableIt;
								break;
							}
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}
		}

		internal void EnableControl(string fieldName, string fieldType, bool enableIt, bool clearValue = false, bool boldActiveLabel = false)
		{
			string btnNames = "btnAll" + fieldName + "|btnNone" + fieldName + "|btnAdd" + fieldName + "|btnBrowse" + fieldName + "|btnCustom" + fieldName + "|btnPwd" + fieldName + "|btnPwdC" + fieldName + "|btnRefresh" + fieldName;
			int i = 0;
			
				try
				{
					var fld = FindMyControl(fieldName);
					if (fld == null)
					{
						return;
					}

					fld.Enabled = enableIt;

					if (fld is TextBox tf)
					{
						if (enableIt)
						{
							tf.BorderStyle = Fixed3D;
							tf.BackColor = White;
							tf.ReadOnly = false;
						}
						else
						{
							tf.BorderStyle = FixedSingle;
							tf.BackColor = WhiteSmoke;
							tf.ReadOnly = true;
							if (clearValue)
							{
							    if (Operators.CompareString(fieldType, mData.FLDTYPE_BIGINT, false) == 0 || Operators.CompareString(fieldType, mData.FLDTYPE_INT, false) == 0)
							    {
							        // A cleared integer field shows a formatted zero with no
							        // decimals; numeric and decimal fields show two decimals.
							        tf.Text = FormatNumber(0, 0);
							    }
							    else if (Operators.CompareString(fieldType, mData.FLDTYPE_NUMERIC, false) == 0 || Operators.CompareString(fieldType, mData.FLDTYPE_DECIMAL, false) == 0)
							    {
							        tf.Text = FormatNumber(0, 2);
							    }
							    else
							    {
							        tf.Text = "";
							    }
							}
						}
					}
					else if (fld is ListBox && !(clearValue && !enableIt && fld is CheckedListBox))
					{
						if (!enableIt)
						{
							((ListBox)fld).ClearSelected();
						}
					}
					else if (clearValue && !enableIt)
					{
						if (fld is CheckBox)
						{
							var cb = (CheckBox)fld;
							cb.Checked = false;
						}
						else if (fld is CheckedListBox)
						{
							var lb = (CheckedListBox)fld;
							lb.ClearSelected();

							for (i = 0; i <= lb.Items.Count - 1; i++)
							{
								lb.SetItemChecked(i, false);
							}
						}
						else if (fld is ComboBox)
						{
							((ComboBox)fld).Text = "";
						}
						else if (fld is RichTextBox)
						{
							((RichTextBox)fld).Rtf = "";
						}
					}

					if (fld is CheckBox || fld is Label)
					{
						// Check boxes and labels have no companion buttons, so the button pass is
						// skipped for them.
						btnNames = "";
					}

					fld = FindMyControl("lbl" + fieldName);
					if (fld != null)
					{
						fld.Enabled = enableIt;
						var grrrr = fld;
						// The label is bold only when it is both enabled and boldActiveLabel is
						// set; a disabled field always gets a regular label.
						var ohyeah = !(enableIt & boldActiveLabel) ? new Font(Font.Name, Font.Size, FontStyle.Regular) : new Font(Font.Name, Font.Size, FontStyle.Bold);
						grrrr.Font = ohyeah;
					}


					if (btnNames.Length > 0)
					{
						string[] btnName;
						btnName = btnNames.Split('|');

						for (i = 0; i <= btnName.GetUpperBound(0); i++)
						{
						    bool isCustButton = btnName[i].StartsWith("btnCustomXtra_");
                            EnableButton("", isCustButton, btnName[i]);
						    // The name is enabled in two passes: first enabled only if it is an
						    // extra custom button, then set to enableIt; buttons tagged "+" or
						    // "comment" stay enabled regardless.
						    EnableButton("", enableIt, btnName[i]);

						    if (btnName[i].StartsWith("btnCustom"))
						    {
						        int j = 0;
						        do
						        {
						            // Custom buttons built by AddCustomButton are named with a "_"
						            // and their index, so suffixes 0 through 5 are also switched;
						            // a seventh or later custom button is not reached here.
						            EnableButton("", enableIt, btnName[i] + "_" + j);
						            j++;
						        }while(j <= 5);
						    }
                       }
						btnName = null;
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}
		}
		#region EnableDisableFieldsBySection

		internal void EnableDisableFieldsBySection(bool enableFlds, string sectionText, bool disableAllSubsequentSections = false, bool clearFieldValuesIfDisabled = false, string fieldName = "")
		{
			int i = 0;
			int j = 0;

			try
			{
				SuspendLayout();

				// If the field name was supplied, AND the section text wasn't
				// then find the section associated with the field name
				if (fieldName.Length > 0 & sectionText.Length == 0)
				{
					// loop through the fields
					for (i = 0; i <= _visFlds.Count - 1; i++)
					{
						// If we find the field, then copy the section
						if (Operators.CompareString(_visFlds[i], fieldName, false) == 0)
						{
							sectionText = _visSecs[i];
							break;
						}
					}
				}


				if (sectionText.Length > 0)
				{
					// loop through the sections
					for (i = 0; i <= _visSecs.Count - 1; i++)
					{
						// If we find the section
						if (Operators.CompareString(_visSecs[i], sectionText, false) == 0)
						{
							// loop through the fields starting at our
							// just found section
							for (j = i; j <= _visFlds.Count - 1; j++)
							{
								// If we should not disable all subsequent sections,
								if (!disableAllSubsequentSections)
								{
									// and there is some section text, and is NOT our found
									// section then we are outta here.
									if ((_visSecs[j].Length > 0) & Operators.CompareString(_visSecs[j], sectionText, false) != 0)
									{
										// Layout is resumed before this early return so the
										// control is not left suspended.
										this.ResumeLayout();
										return;
									}
								}

								string currentFieldName = _visFlds[j];
								EnableControl(currentFieldName, "", enableFlds, clearFieldValuesIfDisabled);
							}

							break;
						}
					}
				}
				this.ResumeLayout();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}
		#endregion
		internal void EnableDisableAllFields(bool enableFlds, bool applyToFieldsWithNoSectionLbls, bool clearFieldValuesIfDisabled, bool disableRequired = true)
		{
			int i = 0;
			
				try
				{
					for (i = 0; i <= _visLbls.Count - 1; i++)
					{
						// Fields with no section label are included only when
						// applyToFieldsWithNoSectionLbls is set. _visLbls, _visFlds and _visSecs
						// are indexed in parallel and must keep the same length.
						if (_visLbls[i].Length > 0 | applyToFieldsWithNoSectionLbls)
						{
							EnableControl(_visFlds[i], "", enableFlds, clearFieldValuesIfDisabled);
							if (disableRequired && !enableFlds)
							{
								UpdateRequiredFieldStatus(false, _visFlds[i]);
							}
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}
		}

		internal string FieldValueFromParentForm(string fieldName)
		{
			string fldVal = "";

			
				try
				{
					if (fieldName.Length > 0 && ParentForm != null)
					{
						var foundControl = ParentForm.Controls.Find(fieldName, true);
						if (foundControl != null && foundControl.Length > 0)
						{
							fldVal = foundControl[0].Text;
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					// On failure an empty string is returned instead of a partial value.
					fldVal = "";
					gLogs.WriteToLog(ref ex, false, "");
					ProjectData.ClearProjectError();
				}

			return fldVal;
		}

		internal Control FindMyControl(string controlName)
		{
			Control c = null;
			
				try
				{
					// The lookup order is Panel1, then pnlHidden, then a deep search of the parent
					// form; the first hit wins. Without a parent form the search throws and null
					// is returned.
					c = Panel1.Controls[controlName];
					if (c == null)
					{
						c = pnlHidden.Controls[controlName];
						if (c == null)
						{
							var foundControl = ParentForm.Controls.Find(controlName, true);
							if (foundControl != null && foundControl.Length > 0)
							{
								c = foundControl[0];
							}
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					c = null;
					ProjectData.ClearProjectError();
				}

			return c;
		}
		#endregion
		#region PRIVATE CONTROL METHODS

		private void AddCustomButton(string customButtonText, string fieldName, bool hasStandardButtons = false)
		{
			Label lbl = null;
			string[] buttonText;
			int topPos;
			int index = 0;
			int leftPos;
			int maxWidth = 0;
			var ctl = FindMyControl("lbl" + fieldName);
			if (ctl != null)
			{
				lbl = (Label)ctl;
			}


			buttonText = customButtonText.Split(';');
			// lbl must be found; a missing label makes this line throw before the try block.
			topPos = lbl.Top + 4;
			leftPos = lbl.Left;

			Font fnt = new Font(Font.Name, 8.25f, FontStyle.Regular);
			if (hasStandardButtons)
			{
				topPos += btnAdd.Height + 4;
				leftPos = lbl.Left + 8;
			}



			try
			{

				for (index = 0; index <= buttonText.GetUpperBound(0); index++)
				{
					int w = gText.MeasureTextLength(buttonText[index].Trim(), fnt);
					w += 24;
					// Only widths narrower than the label are considered, so a button is never
					// wider than its label; if all are too wide, every button takes the label
					// width minus 1.
					if (w < (lbl.Width - 4) && w > maxWidth)
					{
						maxWidth = w;
					}
				}

				if (maxWidth == 0)
				{
					maxWidth = lbl.Width - 1;
					leftPos = lbl.Left;
				}

				for (index = 0; index <= buttonText.GetUpperBound(0); index++)
				{
					Button newButton;
					string btnText = buttonText[index].Trim();
					string btnTag = "";

					// A trailing "+" tags the button so EnableButton always keeps it enabled; a
					// trailing "/" is also stored as the tag.
					if (btnText.EndsWith("+"))
					{
						btnTag = "+";
						btnText = btnText.TrimEnd('+');
					}
					else if (btnText.EndsWith("/"))
					{
						btnTag = "/";
						// Unlike the "+" case, this strips the untrimmed text, so leading spaces
						// from the source entry remain.
						btnText = buttonText[index].TrimEnd('/');
					}

					newButton = new Button();
					Panel1.Controls.Add(newButton);
					{
						var withBlock = newButton;
						withBlock.Name = "btnCustom" + fieldName + "_" + index.ToString();
						withBlock.UseMnemonic = true;
						withBlock.Text = btnText;
						withBlock.TabStop = false;
						withBlock.Tag = btnTag;
						withBlock.Height = btnCustom.Height;
						withBlock.Width = btnCustom.Width;
						withBlock.Font = fnt;

						withBlock.Left = leftPos;
						withBlock.Width = maxWidth;
						// With several buttons they stack downward from the label top; a single
						// button sits just below the label.
						if (buttonText.GetUpperBound(0) != 0)
						{
							topPos += withBlock.Height + 2;
						}
						else
						{
							topPos = lbl.Top + lbl.Height + 2;
						}
						withBlock.Top = topPos;
                        


						withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left;
						withBlock.FlatStyle = Standard;
						withBlock.BringToFront();
						withBlock.Visible = true;
					}
					newButton.Click += ButtonCustomClick;
				}

				return;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();

				return;
			}
		}

		private void ButtonMoveItemUp(object sender, EventArgs e)
		{
				try
				{
					ProjectData.ClearProjectError();
					string btnName = ((Button)sender).Name.Replace("btnUp", "");

					MoveListItemUpdown(btnName, true);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
				}
		}

		private void ButtonMoveItemDown(object sender, EventArgs e)
		{
			Button btn = ((Button)sender);
			if (btn != null)
			{
				string btnName = btn.Name.Replace("btnDown", "");
				MoveListItemUpdown(btnName, false);
			}
		}

		private void MoveListItemUpdown(string controlName, bool moveUp)
		{
			Control lb = FindMyControl(controlName);
			
				try
				{
					if (lb != null)
					{
						if (lb is ListBox)
						{
							ListBox ctl = (ListBox)lb;
							// Sorting is turned off first; a sorted list would reorder the swapped
							// items straight away.
							ctl.Sorted = false;
							// With no selection, SelectedIndex is -1 and the item access throws,
							// which is logged. At either end j equals i and the item is swapped
							// with itself.
							int i = ctl.SelectedIndex;
							int j = i;
							if (moveUp)
							{
								if (i > 0)
								{
									j -= 1;
								}
							}
							else if (i < ctl.Items.Count - 1)
							{
								j += 1;
							}

							// Items are written back as strings, so any non-string item object is
							// replaced by its text.
							string temp = ctl.Items[i].ToString();
							string temp1 = ctl.Items[j].ToString();
							ctl.Items[i] = temp1;
							ctl.Items[j] = temp;
							ctl.SelectedIndex = j;
							ctl = null;
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}

		}

		private void ButtonSelectAllItems(object sender, EventArgs e)
		{
			Button btn = ((Button)sender);
			if (btn != null)
			{
				string btnName = btn.Name.Replace("btnAll", "");
				SelectCheckBoxItems(btnName, true);
			}
		}

		private void ButtonDeselectAllItems(object sender, EventArgs e)
		{
			Button btn = ((Button)sender);
			if (btn != null)
			{
				string btnName = btn.Name.Replace("btnNone", "");
				SelectCheckBoxItems(btnName, false);
			}
		}

		private void SelectCheckBoxItems(string controlName, bool selectAll)
		{
			Control cb = FindMyControl(controlName);
			int i = 0;
			
				try
				{
					if (cb == null | !(cb is CheckedListBox))
					{
						return;
					}

					CheckedListBox ctl = (CheckedListBox)cb;
					var ctlLocalVar = ctl;
					for (i = 0; i <= ctlLocalVar.Items.Count - 1; i++)
					{
						string lowerItem = ctlLocalVar.Items[i].ToString().ToLower();
						// Saturday and Sunday are never checked by "select all", but "select none"
						// unchecks them like any other item.
						if (Operators.CompareString(lowerItem, "sunday", false) == 0 || Operators.CompareString(lowerItem, "saturday", false) == 0)
						{
							// Keep sat/sun UNSELECTED
							if (!selectAll)
							{
								ctlLocalVar.SetItemChecked(i, selectAll);
							}
						}
						else
						{
							ctlLocalVar.SetItemChecked(i, selectAll);
						}
					}
					ctlLocalVar = null;

					// Make the call-back so user can re-validate the field if needed
					_CheckedListBoxClickEvent?.Invoke(ctl.Name);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}

		}

		private void ButtonTogglePasswordChar(object sender, EventArgs e)
		{
			string btnName = ((Button)sender).Name.Replace("btnPwd", "");
			
				try
				{
					Control pwd = FindMyControl(btnName);

					if (pwd != null && pwd is TextBox)
					{
						TextBox pTextBox = (TextBox)pwd;
						// "*" is the masked state; '\0' shows plain text, and any other mask char
						// is turned into "*".
						if (Operators.CompareString(Conversions.ToString(pTextBox.PasswordChar), "*", false) == 0)
						{
							pTextBox.PasswordChar = '\0';
						}
						else
						{
							pTextBox.PasswordChar = '*';
						}

						pTextBox = null;
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}
		}

		private void ButtonPasswordCopyFieldText(object sender, EventArgs e)
		{
			string btnName = ((Button)sender).Name.Replace("btnPwdC", "");
			
				try
				{
					Control pwd = FindMyControl(btnName);
					if (pwd != null && pwd is TextBox)
					{
						TextBox pTextBox = (TextBox)pwd;
						// An empty field is not copied, so an empty value never overwrites the
						// clipboard.
						if (pTextBox.Text.Length > 0)
						{
							Clipboard.SetText(pTextBox.Text);
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}

		}

		private void ButtonBrowse(object sender, EventArgs e)
		{
			Button btn = ((Button)sender);
			if (btn != null)
			{
				string btnName = btn.Name.Replace("btnBrowse", "");
				_ButtonClickBrowseEvent?.Invoke(btnName);
			}
		}

		private void ButtonCustomClick(object sender, EventArgs e)
		{
			Button btn = ((Button)sender);
			

				try
				{

					if (btn == null)
					{
						return;
					}


					string btnName = btn.Name.Replace("btnCustom", "");

					// A name ending in "_" and one digit, such as "Notes_3", loses the suffix to
					// give "Notes", so every custom button of a field reports the same field name.
					// Only single-digit indexes are stripped.
					if (Versioned.IsNumeric(btnName.Substring(btnName.Length - 1)) && Operators.CompareString(btnName.Substring(btnName.Length - 2).Substring(0, 1), "_", false) == 0)
					{
						btnName = btnName.Substring(0, btnName.LastIndexOf("_"));
					}

                    string clickedButtonText = btn.Text.Trim();

					if (btn.Tag != null)
					{
						// A button tagged "Color" reports "Color" instead of its caption.
						if (Operators.CompareString(btn.Tag.ToString(), "Color", false) == 0)
						{
							clickedButtonText = "Color";
						}
					}

					_ButtonClickCustomEvent?.Invoke(btnName, clickedButtonText);

				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}
		}

		private void StickyNoteButtonClick(object sender, EventArgs e)
		{
			_ButtonClickCustomEvent?.Invoke("", "Sticky Notes");
		}

		private void btnOpts_Click(object sender, EventArgs e)
		{
			mnuOpts.Show(btnOpts, 0, btnOpts.Height);
		}

		private void MenuItemClick(object sender, EventArgs e)
		{
			ToolStripMenuItem mi = ((ToolStripMenuItem)sender);

			try
			{
				if (mi != null)
				{
					_ButtonClickCustomEvent?.Invoke("", mi.Text.Trim());
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}

		}

		private void ButtonColorClick(object sender, EventArgs e)
		{
			try
			{
				Button btn = ((Button)sender);
				if (btn != null)
				{
					string btnName = btn.Name.Replace("btnColor", "");

					var cControl = FindMyControl(btnName);
					if (cControl != null)
					{
						string hexColor = cControl.Text;

						_ButtonClickColorEvent?.Invoke(btnName, hexColor);

						cControl = null;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}
		private void ButtonHelpClick(object sender, EventArgs e)
		{
			Button btn = ((Button)sender);
			if (btn != null)
			{
				string btnName = btn.Name.Replace("btnHelp", "");
				_ButtonClickCustomEvent?.Invoke(btnName, "help");
			}
		}

		private void ButtonCommentClick(object sender, EventArgs e)
		{
			Button btn = ((Button)sender);
			if (btn != null)
			{
				string btnName = btn.Name.Replace("btnComment", "");
				_ButtonClickCustomEvent?.Invoke(btnName, "comment");
			}
		}

		private void ButtonRefreshField(object sender, EventArgs e)
		{
			Button btn = ((Button)sender);
			string btnName = btn.Name.Replace("btnRefresh", "");
			
				try
				{
					if (btn.Tag != null)
					{
						// A "reload" tag shows the refresh menu; the field name goes on each menu
						// item's tag so the item handlers know which field to act on. Any other
						// non-null tag requests a refresh directly, and a null tag does nothing.
						if (Operators.ConditionalCompareObjectEqual(btn.Tag, "reload", false))
						{
							miRefresh.Tag = btnName;
							miRefreshNew.Tag = btnName;
							miRefreshEdit.Tag = btnName;
							miRefreshEdit.Visible = true;

							mnuRefresh.Show(btn, 1, 1);
						}
						else
						{
							_RequestRefreshListEvent?.Invoke(btnName);
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}
		}

		private void miRefresh_Click(object sender, EventArgs e)
		{
			
				try
				{
					mnuRefresh.Close();
					string controlName = "";
					ToolStripMenuItem mi = ((ToolStripMenuItem)sender);
					if (mi.Tag != null)
					{
						controlName = mi.Tag.ToString();
						_RequestRefreshListEvent?.Invoke(controlName);
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}
		}

		private void miRefreshNew_Click(object sender, EventArgs e)
		{
			mnuRefresh.Close();
			string controlName = "";
			ToolStripMenuItem mi = ((ToolStripMenuItem)sender);
			
				try
				{
					if (mi.Tag == null)
					{
						return;
					}
					controlName = mi.Tag.ToString();
					// Have the event return a string
					// and we'll just add that to the drop-down and set it
					string getVal = "";
					// The host fills getVal by reference; an empty result means nothing was added.
					_RequestRefreshAddEditItemEvent?.Invoke(ref getVal, controlName);
					if (getVal.Length <= 0)
					{
						return;
					}

					var fType = FindMyControl(controlName);
					if (fType == null)
					{
						return;
					}

					// The field must be a ComboBox; any other type throws here and is logged.
					ComboBox cb = (ComboBox)fType;
					{
						var ctl = cb;
						if (!ctl.Items.Contains(getVal))
						{
							ctl.Items.Add(getVal);
						}

						// Text is also set because SelectedValue has no effect without a data
						// source.
						ctl.SelectedValue = getVal;
						ctl.Text = getVal;
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}
		}

		private void miRefreshEdit_Click(object sender, EventArgs e)
		{
			mnuRefresh.Close();
			ToolStripMenuItem mi = ((ToolStripMenuItem)sender);
			string controlName = "";
			
				try
				{
					if (mi.Tag == null)
					{
						return;
					}
					controlName = mi.Tag.ToString();

					// This searches only inside this control, unlike FindMyControl, which also
					// looks in the parent form.
					var foundControl = this.Controls.Find(controlName, true);
					if (foundControl == null || foundControl.Length == 0)
					{
						return;
					}

					var fType = foundControl[0];


					if (fType == null)
					{
						return;
					}

					ComboBox cb = (ComboBox)fType;
					var ctl = cb;

					// grab the current val from the combo
					string getVal = ctl.Text;
					string existingVal = getVal;

					// ask caller to edit the item
					_RequestRefreshAddEditItemEvent?.Invoke(ref getVal, controlName);

					// this assumes that the value has been edited
					if (getVal.Length > 0 & Operators.CompareString(getVal, existingVal, false) != 0)
					{
						// so now remove the existing value
						if (ctl.Items.Contains(existingVal))
						{
							ctl.Items.Remove(existingVal);
						}
						// and add the new value
						if (!ctl.Items.Contains(getVal))
						{
							ctl.Items.Add(getVal);
						}

						ctl.SelectedValue = getVal;
						ctl.Text = getVal;
					}

					ctl = null;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}
		}

		private void ButtonDeleteListItem(object sender, EventArgs e)
		{
			string controlName = ((Button)sender).Name.Replace("btnDelete", "");
			
				try
				{
					Control fType = FindMyControl(controlName);

					if (fType != null)
					{
						ListBox lb = (ListBox)fType;

						// With no selection, SelectedIndex is -1 and nothing is removed.
						if (lb.SelectedIndex > -1)
						{
							lb.Items.RemoveAt(lb.SelectedIndex);
						}
						lb = null;
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();
				}
		}

		private void ButtonAddNewListValue(object sender, EventArgs e)
		{
			string fldName = ((Button)sender).Name.Replace("btnAdd", "");
			// Underscores in the field name are shown as spaces in the prompt, so "Ship_Via" reads
			// "Ship Via".
			string fldDesc = fldName.Replace("_", " ");
			
				try
				{
					string newVal = Interaction.InputBox("Enter a new " + Conversions.ToString(fldDesc) + " value:", "Enter " + Conversions.ToString(fldDesc), "");
					// A cancelled InputBox returns an empty string, so nothing is added.
					if (newVal.Length > 0)
					{
						AddValueToList(newVal, fldName, true);
					}


				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					gLogs.WriteToLog(ref ex, true, "");
					ProjectData.ClearProjectError();

				}
		}

		#endregion
	}
}
