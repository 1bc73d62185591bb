/*
 * Asks the user for a low and high bound, either as numbers or as dates, and hands the accepted
 * text back to the caller. PromptForValueRange sets the labels for the chosen mode, fills both
 * boxes, positions the form and shows it modally. The Continue button runs ValidateInput through
 * TryOKClick and closes the dialog only when both values pass. Cancel closes it without changing
 * the caller's strings.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.Information;

namespace BaseCode6
{

	
	internal partial class dlgChooseRange
	{

		// =================================================================
		// Simple Form - Ask User for Range
		// =================================================================

		public dlgChooseRange()
		{
			InitializeComponent();
		}

	

		// Variables
		private bool _isNumberRange;
		private bool _isDateRange;

		/// <summary>
		/// Returns true only when the dialog closed with OK. A cancel or any exception returns
		/// false.
		/// </summary>
		internal bool PromptForValueRange(ref string lowRange, ref string highRange, bool isNumberRange)
		{
			bool A_0 = false;
			try
			{
				_myName = "dlgChooseRange.";
				_allowEnterToCloseForm = false;
				_isClosing = false;
				//
				_isNumberRange = isNumberRange;
				// The two flags are always opposites, so exactly one of the number or date checks
				// in ValidateInput applies.
				_isDateRange = !isNumberRange;
				if (_isNumberRange)
				{
					lblLow.Text = "Find Values Greater Than or Equal To:";
					lblHigh.Text = "And Less Than or Equal To:";
				}
				else
				{
					lblLow.Text = "Find Values On or After:";
					lblHigh.Text = "And On or Before:";
				}
				txtLow.Text = lowRange;
				txtHigh.Text = highRange;
				txtLow.Select();
				//
				// We need this for LocateMe
				this.FormBorderStyle = FormBorderStyle.Sizable;
				Form frm = this;
				gForms.LocateMe(ref frm, false, "", false, false);
				//
				if (ShowDialog() == DialogResult.OK)
				{
					A_0 = true;
					// The ref strings are overwritten only on OK. On cancel or failure the caller
					// keeps its original values.
					lowRange = txtLow.Text;
					highRange = txtHigh.Text;
				}
				//
				frm = this;
				// Runs after the dialog has closed, on both the OK and cancel paths. It is skipped
				// if an exception was thrown earlier.
				gForms.LocateMeSave(ref frm, "");
			}
			catch (Exception ex)
			{
				gLogs.WriteErrorLog("PromptForValueRange Failed:" + "" + Constants.vbCrLf + ex.Message, ex.ToString(), true);
			}
			return A_0;
		}

		// ===========================================================

		private void btnOK_Click(object sender, EventArgs e)
		{
			TryOKClick();
		}

		private void TryOKClick()
		{
			try
			{
				// When validation fails, DialogResult is left unset, so the modal dialog stays
				// open for correction.
				if (ValidateInput())
				{
					_isClosing = true;
					// Assigning DialogResult on a modal form closes it, and ShowDialog in
					// PromptForValueRange returns this value.
					DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				_isClosing = true;
				DialogResult = DialogResult.Cancel;
			}
			catch (Exception)
			{
				// errors are ignored here
			}
		}

		// ==============================================================

		private bool ValidateInput()
		{
			// Check data
			bool isValid = false;
			string itemLabel = "";
			string lowLabel = "";
			string highLabel = "";
			try
			{
				itemLabel = "number";
				lowLabel = "lowest";
				highLabel = "highest";
				if (_isDateRange)
				{
					itemLabel = "date";
					lowLabel = "earliest";
					highLabel = "latest";
				}
				// Checks run in order: low empty, low format, high empty, high format, then range
				// order. The first failure focuses the offending box, shows its message and skips
				// the rest.
				if (txtLow.Text.Length == 0)
				{
					txtLow.Select();
					MessageBox.Show("Please enter the " + lowLabel + " " + itemLabel + ".", "No Value", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (_isDateRange && !IsDate(txtLow.Text))
				{
					txtLow.Select();
					MessageBox.Show("Please enter a valid date in mm/dd/yyyy format.", "Not A Date", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (_isNumberRange && !Versioned.IsNumeric(txtLow.Text))
				{
					txtLow.Select();
					MessageBox.Show("Please enter a valid number.", "Not A Number", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (txtHigh.Text.Length == 0)
				{
					txtHigh.Select();
					MessageBox.Show("Please enter the " + highLabel + " " + itemLabel + ".", "No Value", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (_isDateRange && !IsDate(txtHigh.Text))
				{
					txtHigh.Select();
					MessageBox.Show("Please enter a valid date in mm/dd/yyyy format.", "Not A Date", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (_isNumberRange && !Versioned.IsNumeric(txtHigh.Text))
				{
					txtHigh.Select();
					MessageBox.Show("Please enter a valid number.", "Not A Number", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (_isNumberRange && Conversions.ToDouble(txtHigh.Text) < Conversions.ToDouble(txtLow.Text))
				{
					// The test is strictly less-than. For example, low 10 and high 5 fails, while
					// 5 and 5 passes.
					txtHigh.Select();
					MessageBox.Show("The low number MUST be smaller than the high number.", "Invalid Range", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (_isDateRange && DateTime.Compare(Conversions.ToDate(txtHigh.Text), Conversions.ToDate(txtLow.Text)) < 0)
				{
					txtHigh.Select();
					MessageBox.Show("The first date MUST be before the last date.", "Invalid Range", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					isValid = true;
				}
			}
			catch (Exception ex2)
			{
				// A conversion or other error is logged, and the method reports the input as
				// invalid, which keeps the dialog open.
				isValid = false;
				gLogs.WriteErrorLog("ValidateInput" + "" + Constants.vbCrLf + ex2.Message, ex2.ToString(), false);
			}
			return isValid;
		}

	}
}
