/*
 * A keypad calculator dialog. Digits and operators arrive as form key presses or button clicks.
 * Each is appended to an infix expression in txtKeys, while txtResults shows the operand being
 * typed. On "=", "+/-" or "%" the expression is normalised and evaluated with DataTable.Compute.
 * _justCalcd links an evaluation to the next digit, which then starts a fresh expression.
 * ShowCalculator seeds the display, runs the dialog modally and returns txtResults only when OK
 * closes it.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
	internal partial class dlgCalculator
	{
		
		/// <summary>
		/// Set by ShowCalculatedValue. Cleared by EnterNumber and by operators that do not
		/// evaluate. While true, the next digit wipes both boxes instead of appending.
		/// </summary>
		private bool _justCalcd;
		
		public dlgCalculator() : base()
		{
			// Together with KeyPreview set in ShowCalculator, the form sees typed characters
			// before the focused button does.
			KeyPress += Me_KeyPress;
			
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
			// Add any initialization after the InitializeComponent() call.
			_justCalcd = false;
		}

		/// <summary>
		/// Returns the seed value, possibly rewritten, unless the dialog ends with OK. For example,
		/// "25%" becomes "0.25" and is returned even on Cancel. If a conversion throws, the catch
		/// logs it and the unchanged seed is returned.
		/// </summary>
		internal string ShowCalculator(string currentValue)
		{
			string result = currentValue;
			try
			{
				_myName = "Calculator."; // Threading Calls...
				_isClosing = false;

				// Defaults...

				txtResults.TextAlign = HorizontalAlignment.Right;
				KeyPreview = true;

				// Set up...

				ClearCalculator();
				txtResults.Text = "";

				if (currentValue.Length > 0)
				{
					if (currentValue.Contains("%"))
					{
						currentValue = currentValue.Replace("%", "");
						currentValue = (Conversions.ToDouble(currentValue) / (double)100).ToString();
						result = currentValue;
					}
					// Non-numeric seeds become "0". Because of the zero check below, they leave
					// the display blank.
					if (Information.IsNumeric(currentValue) == false)
					{
						currentValue = "0";
						result = "0";
					}
					if (Conversions.ToDouble(currentValue) != (double)0)
					{
						txtResults.Text = currentValue;
						txtKeys.Text = currentValue;
					}
				}

				// Form Settings...

				{
					System.Windows.Forms.Form withBlock = this;
					gForms.LocateMe(ref withBlock, false, "");
					Select();
				}

				// Wait for Done...

				if (ShowDialog() == DialogResult.OK)
				{
					// This is whatever the entry box holds. After an operator the box is empty, so
					// "5 +" then Continue returns "".
					result = txtResults.Text;
				}

				// Form Settings...

				{
					System.Windows.Forms.Form withBlock1 = this;
					gForms.LocateMeSave(ref withBlock1, "");
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteErrorLog("ShowCalculator" + "\r\n" + ex.Message, ex.ToString(), true);
			}
			return result;
		}


		/// <summary>
		/// Holds "C" only right after a typed C, so a following E (typed "CE") clears the entry
		/// box. Any other handled key resets it.
		/// </summary>
		private string _lastKey = "";
		private void Me_KeyPress(System.Object sender, KeyPressEventArgs e)
		{
			string upKey;

			upKey = e.KeyChar.ToString();
			try
			{
				// Check key...

				if (upKey == "\r")
				{
					upKey = "=";
				}
				else if (upKey == "\b")
				{
					// Backspace trims only the expression, not txtResults, and skips highlighting.
					// "12 + " trims to "12 +", then drops "+" to give "12 ".
					string newKeys = txtKeys.Text.Trim();
					if (newKeys.Length > 0)
					{
						newKeys = newKeys.Substring(0, newKeys.Length - 1);
					}
					txtKeys.Text = newKeys;
					Select();
					return;
				}

				// Upper-casing lets lowercase c and e act as C and E.
				upKey = upKey.ToUpper();
				switch (upKey)
				{
					case "0":
					case "1":
					case "2":
					case "3":
					case "4":
					case "5":
					case "6":
					case "7":
					case "8":
					case "9":
					case ".":
                        EnterNumber(upKey);
                        _lastKey = ""; 
						break;
					case "+":
					case "-":
					case "/":
					case "*":
					case "%":
					case "=":
						EnterOperator(upKey);
                        _lastKey = ""; 
						break;
					case "C":
						ClearCalculator();
                        _lastKey = upKey; 
						break;
					case "E":
						if (Operators.CompareString(_lastKey, "C", false) == 0)
						{
							txtResults.Text = "";
						}
                        _lastKey = ""; 
						break;
				}

				if (upKey.Length > 0)
				{
					// Lights the button whose caption equals the key, so Enter lights "=". A key
					// with no matching caption clears all highlights.
					HighlightButton(upKey);
				}

				// All done...
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, false);
			}
			finally
			{
				Select();
			}
		}

		private void TextKeyDown(System.Object sender, KeyEventArgs e)
		{
			// Suppressing every key down keeps typed characters out of the read-only results box.
			e.SuppressKeyPress = true;
		}

		private void NumberButtonClick(System.Object sender, System.EventArgs e)
		{
			string strButton;

			// Button.ToString yields the type name, ", Text: " and the caption. The last character
			// is the one-character caption, such as "7" or ".".
			strButton = sender.ToString();
			try
			{
				// Get value & show...

				strButton = strButton.Substring(strButton.Length - 1);
				EnterNumber(strButton);
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true);
			}
		}

		private void OperatorButtonClick(System.Object sender, System.EventArgs e)
		{
			string strButton;

			strButton = sender.ToString();
			try
			{
				// Get value...

				if (strButton.Length > 0)
				{
					// Takes the text after the last colon, so "...Button, Text: +/-" yields "+/-".
					strButton = strButton.Substring(strButton.LastIndexOf(":") + 1).Trim();
				}

				// Switch onto it...

				if (Operators.CompareString(strButton, "C", false) == 0)
				{
					ClearCalculator();
					HighlightButton("");
				}
				else if (Operators.CompareString(strButton, "CE", false) == 0)
				{
					txtResults.Text = "";
					HighlightButton("");
				}
				else
				{
					EnterOperator(strButton);
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteErrorLog("OperatorButtonClick" + "\r\n" + ex.Message, ex.ToString(), false);
			}
		}

		private void EnterNumber(string numberText)
		{
			try
			{
				// First 
				if (_justCalcd)
				{
					txtResults.Text = "";
					txtKeys.Text = "";
				}
				_justCalcd = false;

				// Display result...

				txtResults.Text = txtResults.Text + numberText;

				// Show in Keys...

				txtKeys.Text = txtKeys.Text + numberText;

				// All done...
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true);
			}
			finally
			{
				Select();
			}
		}

		/// <summary>
		/// "+/-" and "%" append " * -1 " or " / 100 " and evaluate at once. For example, "50" then
		/// "%" computes "50 / 100" = 0.5. Other operators append the spaced operator and empty the
		/// entry box for the next operand. After "=" gives 8, pressing "+" makes the keys "8 + ".
		/// </summary>
		private void EnterOperator(string strOper)
		{
			try
			{
				if (strOper.Length > 0)
				{
					switch (strOper)
					{
						case "=":  // Biggy...
							// Calc...
							ShowCalculatedValue();
							break;
						case "+/-":  // Change +/-...
							txtKeys.Text = txtKeys.Text + " * -1 ";
							ShowCalculatedValue();
							break;
						case "%":  // Change % (Divide by 100)...
							txtKeys.Text = txtKeys.Text + " / 100 ";
							ShowCalculatedValue();
							break;
						default:
                            txtKeys.Text = txtKeys.Text + " " + strOper + " ";
                            txtResults.Text = "";
                            _justCalcd = false;
							break;
					}
				}

				// All done...
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true);
			}
			finally
			{
				Select();
			}
		}

		private void ClearCalculator()
		{

			// Empty display...

			try
			{
				txtResults.Text = "";
				txtKeys.Text = "";
				return;
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true);
			}
			finally
			{
				Select();
			}
		}

		private void ShowCalculatedValue()
		{

			// Try and display calculated value...
			string strKeys;
			string[] strTemp;
			object Result = 0;

			try
			{
				strKeys = txtKeys.Text.Trim();
				// Doubled spaces produce empty tokens, and middle ones are skipped. The last token
				// is kept only if numeric, so "5 + 3 *" evaluates as "5 + 3".
				strTemp = strKeys.Split(new char[] { ' ' });

				strKeys = "";
				for (int i = 0; i <= strTemp.GetUpperBound(0); i++)
				{
					if (i == strTemp.GetUpperBound(0))
					{
						if (Information.IsNumeric(strTemp[i]))
						{
							// Reformatting numbers through double normalises entries such as "007"
							// to "7" and "3." to "3".
							strKeys = strKeys + " " + Conversions.ToDouble(strTemp[i]).ToString();
						}
					}
					else if (strTemp[i].Length > 0)
					{
						if (Information.IsNumeric(strTemp[i]))
						{
							// Convert the Number...
							strKeys = strKeys + " " + Conversions.ToDouble(strTemp[i]).ToString();
						}
						else
						{
							strKeys = strKeys + " " + strTemp[i];
						}
					}
				}
				strKeys = strKeys.Trim();
				if (strKeys.Length > 0)
				{
					// A non-numeric result is shown as 0. The result also replaces the expression,
					// so further operators chain from it.
					Result = new System.Data.DataTable().Compute(strKeys, null);
					if (Result != null)
					{
						if (Information.IsNumeric(Result) == false)
						{
							Result = 0;
						}
					}
					txtResults.Text = Result.ToString();
					txtKeys.Text = txtResults.Text;
				}

				// All done...
				_justCalcd = true;
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true);
			}
			finally
			{
				strTemp = null;
				Select();
			}
		}

		private void HighlightButton(string buttonText)
		{

			// Remove existing highlighting; this means going through all controls in the panel...

			try
			{
				// At most caption matches are yellowed. Every other button is reset to
				// Transparent, and an empty caption clears them all.
				foreach (System.Windows.Forms.Control ctl in TableLayoutPanel1.Controls)
				{
					if (ctl is Button)
					{
						var btnSelected = (Button)ctl;
						if (Operators.CompareString(btnSelected.Text, buttonText, false) == 0)
						{
							btnSelected.BackColor = Color.LightYellow;
						}
						else if (btnSelected.BackColor != Color.Transparent)
						{
							btnSelected.BackColor = Color.Transparent;
						}
					}
				}

				// All done...
				return;
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, false);
			}
			finally
			{
				Select();
			}
		}
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				ProjectData.ClearProjectError();
				_isClosing = true;
				// Setting DialogResult closes the modal dialog and makes ShowDialog return OK, so
				// ShowCalculator returns txtResults.
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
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
	}
}
