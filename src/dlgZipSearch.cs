/*
 * A modal prompt for a zip code, a radius of 1 to 3000 miles and a country, returned through ref
 * parameters. ShowZipSearch seeds the fields from the zip and radius saved last time and then from
 * the caller's values. Continue refuses a blank zip. An accepted search saves the zip and radius
 * back through gPrefs for the next run; the country is not saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
  /// <summary>
  /// Asks for the zip code, the search radius in miles and the country of a zip-code radius search
  /// (gZipCodes.SearchZipCodes). Laid out like dlgZipDistance; the last values are kept in the
  /// user settings.
  /// </summary>
  internal class dlgZipSearch : baseDlg
  {
    private ToolStrip ToolStrip1;
    private ToolStripButton btnOK;
    private ToolStripSeparator sepCancel;
    private ToolStripButton btnCancel;
    private TableLayoutPanel TableLayoutPanel1;
    private Label lblZip;
    private TextBox txtZip;
    private Label lblRadius;
    private NumericUpDown numRadius;
    private Label lblCountry;
    private ComboBox cboCountry;

    public dlgZipSearch()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      ToolStrip1 = new ToolStrip();
      btnOK = new ToolStripButton();
      sepCancel = new ToolStripSeparator();
      btnCancel = new ToolStripButton();
      TableLayoutPanel1 = new TableLayoutPanel();
      lblZip = new Label();
      txtZip = new TextBox();
      lblRadius = new Label();
      numRadius = new NumericUpDown();
      lblCountry = new Label();
      cboCountry = new ComboBox();
      ToolStrip1.SuspendLayout();
      TableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)numRadius).BeginInit();
      SuspendLayout();

      ToolStrip1.Font = new Font("Arial", 9f);
      ToolStrip1.Items.AddRange(new ToolStripItem[] { btnOK, sepCancel, btnCancel });
      ToolStrip1.Name = "ToolStrip1";
      btnOK.Name = "btnOK";
      btnOK.Text = "Continue";
      btnOK.Click += btnOK_Click;
      btnCancel.Name = "btnCancel";
      btnCancel.Text = "Cancel";
      btnCancel.Click += btnCancel_Click;

      TableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      TableLayoutPanel1.BackColor = Color.Transparent;
      TableLayoutPanel1.ColumnCount = 2;
      TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      TableLayoutPanel1.RowCount = 3;
      TableLayoutPanel1.Controls.Add(lblZip, 0, 0);
      TableLayoutPanel1.Controls.Add(txtZip, 1, 0);
      TableLayoutPanel1.Controls.Add(lblRadius, 0, 1);
      TableLayoutPanel1.Controls.Add(numRadius, 1, 1);
      TableLayoutPanel1.Controls.Add(lblCountry, 0, 2);
      TableLayoutPanel1.Controls.Add(cboCountry, 1, 2);
      TableLayoutPanel1.Location = new Point(10, 38);
      TableLayoutPanel1.Name = "TableLayoutPanel1";
      TableLayoutPanel1.Size = new Size(332, 90);

      lblZip.Anchor = AnchorStyles.Left;
      lblZip.AutoSize = true;
      lblZip.BackColor = Color.Transparent;
      lblZip.Text = "Enter Zip Code";
      txtZip.Name = "txtZip";
      txtZip.Size = new Size(125, 21);
      txtZip.TabIndex = 0;

      lblRadius.Anchor = AnchorStyles.Left;
      lblRadius.AutoSize = true;
      lblRadius.BackColor = Color.Transparent;
      lblRadius.Text = "Search Radius (Miles)";
      numRadius.Name = "numRadius";
      numRadius.Minimum = 1;
      numRadius.Maximum = 3000;
      numRadius.Value = 10;
      numRadius.Size = new Size(80, 21);
      numRadius.TabIndex = 1;

      lblCountry.Anchor = AnchorStyles.Left;
      lblCountry.AutoSize = true;
      lblCountry.BackColor = Color.Transparent;
      lblCountry.Text = "Country";
      cboCountry.Name = "cboCountry";
      cboCountry.Size = new Size(125, 21);
      cboCountry.TabIndex = 2;

      AutoScaleDimensions = new SizeF(96f, 96f);
      AutoScaleMode = AutoScaleMode.Dpi;
      ClientSize = new Size(348, 135);
      Controls.Add(ToolStrip1);
      Controls.Add(TableLayoutPanel1);
      DoubleBuffered = true;
      Font = new Font("Arial", 9f);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Name = "dlgZipSearch";
      Text = "Zip Code Radius Search";
      ToolStrip1.ResumeLayout(false);
      ToolStrip1.PerformLayout();
      TableLayoutPanel1.ResumeLayout(false);
      TableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)numRadius).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    /// <summary>
    /// countries fills the country list; country, zip and radiusMiles are the start values and
    /// take the user's entries on Continue. Returns false on Cancel.
    /// </summary>
    internal bool ShowZipSearch(ref string[] countries, ref string country, ref string zip, ref int radiusMiles)
    {
      bool success = false;
      try
      {
        _myName = "dlgZipSearch.";
        _allowEnterToCloseForm = false;
        cboCountry.Items.Clear();
        // A null array leaves the list empty. The country is set as text, so it may be a value the
        // list does not hold.
        if (countries != null) cboCountry.Items.AddRange(countries);
        cboCountry.Text = country;

        // The saved zip is shown first and replaced below by a non-empty caller zip.
        txtZip.Text = gPrefs.ReadSetting("ZipSearch", "ZipSearchZip", false);
        string lastRadius = gPrefs.ReadSetting("ZipSearch", "ZipSearchRadius", false);
        int savedRadius;
        // A saved radius is used only inside the control's range, because setting
        // NumericUpDown.Value outside Minimum and Maximum throws.
        if (int.TryParse(lastRadius, out savedRadius) && savedRadius >= numRadius.Minimum && savedRadius <= numRadius.Maximum)
          numRadius.Value = savedRadius;
        if (zip.Length > 0) txtZip.Text = zip;
        // The caller's radius wins only when in range; for example, 0 keeps the saved radius or
        // the default 10.
        if (radiusMiles >= numRadius.Minimum && radiusMiles <= numRadius.Maximum) numRadius.Value = radiusMiles;

        Form frm = this;
        gForms.LocateMe(ref frm, false);
        if (ShowDialog() == DialogResult.OK)
        {
          // Values are trimmed before being returned and saved.
          zip = txtZip.Text.Trim();
          radiusMiles = (int)numRadius.Value;
          country = cboCountry.Text.Trim();
          gPrefs.SaveSetting("ZipSearch", "ZipSearchZip", zip, false);
          gPrefs.SaveSetting("ZipSearch", "ZipSearchRadius", radiusMiles.ToString(), false);
          success = true;
        }
        frm = this;
        // The window position is saved whether the search was accepted or cancelled.
        gForms.LocateMeSave(ref frm);
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, true, "");
      }
      return success;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // A blank or all-space zip keeps the dialog open and puts the cursor back in the zip box.
      if (txtZip.Text.Trim().Length == 0)
      {
        MessageBox.Show("Please enter the Zip Code to search from.", "Value Required", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        txtZip.Select();
        return;
      }
      _isClosing = true;
      DialogResult = DialogResult.OK;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      _isClosing = true;
      DialogResult = DialogResult.Cancel;
    }
  }
}
