/*
 * Sets up the toolbar from the flags given to ShowTextEditor, loads the text into TextBox1 and
 * shows the form modally. It then returns the edited text, the original text or an empty string,
 * depending on the button used. While the dialog is open, the toolbar and menu handlers act on
 * TextBox1 and on the private fields below. A default picked from the right-click menu is appended
 * to the return value only after ShowDialog returns. ShowTextEditor must set everything up before
 * ShowDialog, because the handlers read that state.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
	internal partial class dlgMemoEditor
	{
		/// <summary>
		/// Decided once in each ShowTextEditor call, and ShowSpellCheck does nothing while it is
		/// false, so the button and the action stay in step.
		/// </summary>
		private bool _spellCheckEnabled;
		/// <summary>
		/// Holds the window title as the caller set it; btnPrint_Click prints it as a heading.
		/// </summary>
		private string _printCaption;
		/// <summary>
		/// Empty means nothing is appended to the result; otherwise it holds the text captured from
		/// the menu or the clear marker.
		/// </summary>
		private string _defaultValue;
		private ContextMenu _blankContextMenu = new ContextMenu();
		/// <summary>
		/// Holds the full text from just before the last find/replace; an empty value means there
		/// is nothing to undo.
		/// </summary>
		private string _undoFindText;

		#region ShowTextEditor
		/// <summary>
		/// Returns originalText unless OK is clicked while editing is allowed; Cancel with
		/// clearValuesOnCancel returns an empty string. If an exception is caught, whatever
		/// returnValue held at that point is returned. selectListItems is a list separated by '|'.
		/// </summary>
		internal string ShowTextEditor(string originalText, bool allowEdit = true, Font textFont = null, int textColor = 0, string dialogCaption = "", 
			bool clearValuesOnCancel = false, bool showFormulaBtn = false, bool hideSpellCheck = false, bool showPrintButton = true, bool showEmailButton = true, string selectListItems = "")
		{
			string returnValue = originalText;

			try
			{
				_myName = "MemoEditor.";
				_allowEnterToCloseForm = false;
				_isClosing = false;
				_allowEdit = allowEdit;

				btnFormula.Visible = showFormulaBtn;

				// YOU CANNOT ADD MAXIMIZEBOX to this dialog as it has no corresponding minimize button or min/max events
				this.FormBorderStyle = FormBorderStyle.Sizable;

				// Spell check needs editing allowed, hideSpellCheck false and no formula button,
				// and then also Word enabled; for example, showFormulaBtn true turns it off
				// whatever the other flags are.
				if (!hideSpellCheck & allowEdit)
				{
					_spellCheckEnabled = !showFormulaBtn;
					if (_spellCheckEnabled)
					{
						_spellCheckEnabled = gMSWord.WordIsEnabled;
					}
				}
				else
				{
					_spellCheckEnabled = false;
				}

				btnPrint.Visible = showPrintButton;
				btnSpellCheck.Visible = _spellCheckEnabled;
				sepSpellChk.Visible = _spellCheckEnabled;
				btnEmail.Visible = showEmailButton;
				sepEmail.Visible = showPrintButton | showEmailButton;

				sepFind.Visible = allowEdit;
				btnFindReplace.Visible = allowEdit;
				btnFindReplaceUndo.Visible = false;

				// Both branches of the selectListItems test below set this again, so this value
				// never lasts.
				sepSelect.Visible = allowEdit;

				var withBlock = TextBox1;
				withBlock.ShortcutsEnabled = true;
				withBlock.ContextMenu = _blankContextMenu;
				// Builds a sorted list with a blank entry and skips duplicates, so "B|A|B" gives
				// "", "A", "B". The width becomes the widest measured item plus 20.
				if (selectListItems.Length > 0)
				{
					sepSelect.Visible = true;
					lblSelect.Visible = true;
					cboSelect.Visible = true;

					var withBlock1 = cboSelect;
					int wid = withBlock1.Width;
					withBlock1.AutoSize = false;
					withBlock1.Items.Clear();
					withBlock1.Sorted = true;
					withBlock1.Items.Add("");
					foreach (string item in selectListItems.Split(new[] { '|' }))
					{
						if (!withBlock1.Items.Contains(item))
						{
							withBlock1.Items.Add(item);
							int x = gText.MeasureTextLength(item, cboSelect.Font);
							if (x > wid)
								wid = x;
						}
					}
					withBlock1.Width = wid + 20;
				}
				else
				{
					sepSelect.Visible = false;
					lblSelect.Visible = false;
					cboSelect.Visible = false;
				}

				var withBlock2 = TextBox1;
				withBlock2.ReadOnly = !allowEdit;
				withBlock2.AcceptsReturn = true;
				withBlock2.AcceptsTab = true;
				withBlock2.Text = originalText;
				withBlock2.SelectionStart = 0;
				withBlock2.SelectionLength = 0;
				if (textFont != null)
				{
					withBlock2.Font = textFont;
				}

				// Zero keeps the black set in the designer; any other value is read as packed
				// ARGB.
				if (textColor != 0)
				{
					withBlock2.ForeColor = Color.FromArgb(textColor);
				}

				if (dialogCaption.Length > 0)
				{
					Label1.Text = dialogCaption;
					// The part before the first "; " becomes the window title and the whole
					// caption goes on the label, so "Notes; daily log" gives the title "Notes".
					if (dialogCaption.Contains("; "))
					{
						Text = dialogCaption.Substring(0, dialogCaption.IndexOf("; "));
					}
					else
					{
						Text = dialogCaption;
					}
				}

				// Captured before the read-only branch below can change the title to "Review
				// Item", so the print heading keeps the caller's caption.
				_printCaption = Text;
				if (!allowEdit)
				{
					btnOK.Visible = false;
					sepCancel.Visible = false;
					btnCancel.Text = "Close";
					if (!Text.StartsWith("View "))
					{
						Text = "Review Item";
					}

					if (!Label1.Text.StartsWith("View "))
					{
						Label1.Text = "NOTE: This text is NOT editable";
					}
				}

				{
					Form withBlock3 = this;
					gForms.LocateMe(ref withBlock3, false, "", false, false);
				}

				// The event handlers below run only inside this call.
				if (ShowDialog() == DialogResult.OK)
				{
					if (allowEdit)
					{
						returnValue = TextBox1.Text;
					}
				}
				else
				{
					// DIALOG CANCELLED
					if (clearValuesOnCancel)
					{
						returnValue = "";
					}
				}

				// This runs after both OK and Cancel. With the result "abc" and the default "xyz",
				// the return is "abc###$$$!!!xyz", which the caller must split.
				if (_defaultValue.Length > 0)
				{
					returnValue = returnValue + "###$$$!!!" + _defaultValue;
				}

				{
					Form withBlock4 = this;
					gForms.LocateMeSave(ref withBlock4, "");
				}
			}
			catch (Exception ex)
			{
				Information.Err().Clear();
				gLogs.WriteErrorLog("ShowTextEditor Failed:" + Constants.vbCrLf + ex.Message, ex.ToString(), true);
			}

			return returnValue;
		}
		#endregion

		#region Events
		private void TextBox1_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				// TextBox1 carries an empty ContextMenu from ShowTextEditor, so a right-click
				// shows this menu in its place, and only when editing is allowed.
				if (_allowEdit && e.Button == MouseButtons.Right)
				{
					mnuDefaults.Show(TextBox1, e.X, e.Y);
				}
			}
			catch (Exception ex)
			{
				Information.Err().Clear();
				gLogs.WriteToLog(ref ex, false, "");
			}
		}

		private void miDefaultSet_Click(object sender, EventArgs e)
		{
			{
				var withBlock = mnuDefaults;
				withBlock.Close();
			}

			_defaultValue = TextBox1.Text;
		}

		private void miDefaultClear_Click(object sender, EventArgs e)
		{
			{
				var withBlock = mnuDefaults;
				withBlock.Close();
			}

			// A marker is stored instead of an empty string, because an empty string would mean no
			// default and nothing would be appended.
			_defaultValue = "XXXCLEARXXX";
		}

		private void btnFormula_Click(object sender, EventArgs e)
		{
			ArrayList myShorties = gCalcs.AllFormulas();
			try
			{
				// The chosen template replaces the selected text; if nothing is selected, it is
				// added at the end of the text, not at the caret.
				string selectedItem = gDialogs.ShowListBox(myShorties, "", "Select A Formula Template", true, false, false, false);
				if (selectedItem.Length > 0)
				{
					var withBlock = TextBox1;
					if (withBlock.SelectedText.Length > 0)
					{
						withBlock.SelectedText = selectedItem;
					}
					else
					{
						withBlock.Text += selectedItem;
					}
				}
			}
			catch (Exception ex)
			{
				Information.Err().Clear();
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		private void btnSpellCheck_Click(object sender, EventArgs e)
		{
			ShowSpellCheck(true);
		}

		private void ShowSpellCheck(bool runSpellCheck)
		{
			try
			{
				if (_spellCheckEnabled)
				{
					string newText = TextBox1.Text;
					string origText = "";
					// TextBox1 is updated only when the spell-check dialog returns true.
					if (gDialogs.ShowSpellCheck(ref newText, ref origText))
					{
						TextBox1.Text = newText;
					}
				}
			}
			catch (Exception ex)
			{
				Information.Err().Clear();
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			try
			{
				if (TextBox1.Text.Length > 0)
				{
					string textToPrint = TextBox1.Text;
					if (_printCaption.Length > 0)
					{
						// Builds a heading of the caption in upper case, then a row of '=' two
						// characters longer than the caption, then three line breaks. For "Notes"
						// that is "NOTES" over seven '='.
						textToPrint = _printCaption.ToUpper() + Constants.vbCrLf + Strings.StrDup(_printCaption.Length + 2, '=') + Constants.vbCrLf + Constants.vbCrLf + Constants.vbCrLf + textToPrint;
					}

					gPrintText.PrintText(textToPrint, TextBox1.Font, false, "", "", 0);
				}
			}
			catch (Exception ex)
			{
				Information.Err().Clear();
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		private void btnEmail_Click(object sender, EventArgs e)
		{
			try
			{
				if (TextBox1.Text.Length > 0)
				{
					// Both paths get the window title and the text; SendEmailNote is used when
					// OutlookIsActive returns false.
					if (gMSOutlook.OutlookIsActive(true))
					{
						// DON'T WANT TO TARGET ADMIN RESID SINCE THAT SHOULD BE SPECIFIED IN THE TEXT ITSELF
						// AND gSendEmailMessage defaults to system admin anyway
						gMSOutlook.SendEmailMessage("", this.Text, TextBox1.Text, null, "", "", true, "");
					}
					else
					{
						gUtils.SendEmailNote("", this.Text, TextBox1.Text);
					}
				}
			}
			catch (Exception ex)
			{
				Information.Err().Clear();
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		private void cboSelect_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (cboSelect.Text.Length > 0)
				{
					// ALLOW FOR MULTIPLE ITEMS - USER HAS TO SWITCH TO ANOTHER FIELD TO CALM ME
					if (TextBox1.Text.Length > 0)
					{
						// Each selection is added again after a space, so picking the same item
						// twice adds it twice.
						TextBox1.Text = TextBox1.Text + " " + cboSelect.Text;
					}
					else
					{
						TextBox1.Text = cboSelect.Text;
					}
				}
			}
			catch (Exception ex)
			{
				Information.Err().Clear();
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		private void btnFindReplace_Click(object sender, EventArgs e)
		{
			string findText = "";
			string replaceText = "";
			if (gDialogs.ShowTwoFieldDataEntry(ref findText, ref replaceText, "Enter Text To Find", "Replace With...", false))
			{
				if (findText.Length > 0)
				{
					var withBlock = TextBox1;
					// The whole text is saved before Replace, which matches case exactly and
					// replaces every occurrence; "a-a" with "a" replaced by "b" becomes "b-b".
					_undoFindText = withBlock.Text;
					withBlock.Text = _undoFindText.Replace(findText, replaceText);
					withBlock.SelectionStart = 0;
					withBlock.SelectionLength = 0;
					withBlock.ScrollToCaret();
					btnFindReplaceUndo.Visible = true;
				}
			}
		}

		private void btnFindReplaceUndo_Click(System.Object sender, System.EventArgs e)
		{
			// There is only one level of undo; after restoring, the saved text is cleared and the
			// button hidden, so a second undo does nothing.
			if (_undoFindText.Length > 0)
			{
				TextBox1.Text = _undoFindText;
				_undoFindText = "";
				btnFindReplaceUndo.Visible = false;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (ValidateInput())
				{
					_isClosing = true;
					DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				Information.Err().Clear();
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				Information.Err().Clear();

				_isClosing = true;
				DialogResult = DialogResult.Cancel;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns true unless an exception is thrown, so OK always closes the dialog.
		/// </summary>
		private bool ValidateInput()
		{
			bool returnValue = false;

			try
			{
				returnValue = true;
			}
			catch (Exception ex)
			{
				Information.Err().Clear();
				returnValue = false;
				gLogs.WriteErrorLog("ValidateInput" + Constants.vbCrLf + ex.Message, ex.ToString(), false);
			}

			return returnValue;
		}
		#endregion
	}
}
