/*
 * Collects a starting and a destination zip code through a modal dialog. ShowZipSearch fills the
 * boxes from saved preferences, lets non-empty caller values replace them, and shows the dialog.
 * On OK it copies the box texts back through the ref parameters. Continue closes the dialog only
 * after ValidateInput finds both boxes filled.
 */
using System;
using System.Windows.Forms;

namespace BaseCode6
{
  partial class dlgZipDistance : baseDlg
  {
    public dlgZipDistance()
    {
      InitializeComponent();
    }

    internal bool ShowZipSearch(ref string startZip, ref string endZip)
    {
      bool success = false;
      try
      {
        ShowLastDistanceSettings();
        // Empty arguments keep the saved values; only non-empty ones replace them.
        if (startZip.Length > 0) TextBox1.Text = startZip;
        if (endZip.Length > 0) TextBox2.Text = endZip;

        if (this.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          startZip = TextBox1.Text;
          endZip = TextBox2.Text;
          success = true;
        }

        // Runs after both OK and Cancel, so whatever is left in the boxes is saved either way.
        SaveLastDistanceSettings();
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, true, "");
      }

      return success;
    }

    private void ShowLastDistanceSettings()
    {
      try
      {
        // If reading fails, the error is ignored and the boxes keep their current text.
        TextBox1.Text = gPrefs.ReadSetting("ZipDistance", "ZipDistanceStart", false);
        TextBox2.Text = gPrefs.ReadSetting("ZipDistance", "ZipDistanceEnd", false);
      }
      catch (Exception)
      {
      }
    }

    private void SaveLastDistanceSettings()
    {
      try
      {
        gPrefs.SaveSetting("ZipDistance", "ZipDistanceStart", TextBox1.Text, false);
        gPrefs.SaveSetting("ZipDistance", "ZipDistanceEnd", TextBox2.Text, false);
      }
      catch (Exception)
      {
      }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      try
      {
        // If validation fails, DialogResult stays unset, so the dialog stays open for the user to
        // correct the input.
        if (ValidateInput()) this.DialogResult = System.Windows.Forms.DialogResult.OK;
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
        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      }
      catch (Exception)
      {
      }
    }

    private bool ValidateInput()
    {
      bool retVal = false;
      try
      {
        // The starting box is checked first, so only one message is shown even when both boxes are
        // empty.
        if (TextBox1.Text.Length == 0)
        {
          MessageBox.Show("Please enter the Starting ZipCode.", "Value Required", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        else if (TextBox2.Text.Length == 0)
        {
          MessageBox.Show("Please enter the Destination ZipCode.", "Value Required", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        else
        {
          retVal = true;
        }
      }
      catch (Exception Ex)
      {
        retVal = false;
        gLogs.WriteErrorLog(_myName + "ValidateUserInput Failed \r\n" + Ex.Message, Ex.ToString(), true);
      }
      return retVal;
    }
  }
}
