/*
 * Shows a modal dialog that takes the current password and a new one typed twice, and returns the
 * new password or "". PromptForPasswordChange keeps the expected current password in _currentPwd,
 * clears the boxes, positions the form and shows it. The OK button runs ValidateInput and sets
 * DialogResult only when every check passes, so the dialog stays open until the input is valid or
 * the user cancels. Any exception is logged and gives "".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
  /// <summary>
  /// Change Password (objSysSecurity.PromptUserToChangePassword): asks for the current password
  /// and the new one twice. Passwords are case-sensitive, as at login (dlgSecurity).
  /// </summary>
  internal class dlgChgPwd : baseDlg
  {
    private ToolStrip ToolStrip1;
    private ToolStripButton btnOK;
    private ToolStripSeparator sepCancel;
    private ToolStripButton btnCancel;
    private TableLayoutPanel TableLayoutPanel1;
    private Label lblCurrent;
    private TextBox txtCurrent;
    private Label lblNew;
    private TextBox txtNew;
    private Label lblConfirm;
    private TextBox txtConfirm;
    /// <summary>
    /// Expected current password; a null passed in becomes "", so an empty Current Password box
    /// then matches.
    /// </summary>
    private string _currentPwd = "";

    public dlgChgPwd()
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
      lblCurrent = new Label();
      txtCurrent = new TextBox();
      lblNew = new Label();
      txtNew = new TextBox();
      lblConfirm = new Label();
      txtConfirm = new TextBox();
      ToolStrip1.SuspendLayout();
      TableLayoutPanel1.SuspendLayout();
      SuspendLayout();

      ToolStrip1.Font = new Font("Arial", 9f);
      ToolStrip1.Items.AddRange(new ToolStripItem[] { btnOK, sepCancel, btnCancel });
      ToolStrip1.Name = "ToolStrip1";
      btnOK.Name = "btnOK";
      btnOK.Text = "Change Password";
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
      TableLayoutPanel1.Controls.Add(lblCurrent, 0, 0);
      TableLayoutPanel1.Controls.Add(txtCurrent, 1, 0);
      TableLayoutPanel1.Controls.Add(lblNew, 0, 1);
      TableLayoutPanel1.Controls.Add(txtNew, 1, 1);
      TableLayoutPanel1.Controls.Add(lblConfirm, 0, 2);
      TableLayoutPanel1.Controls.Add(txtConfirm, 1, 2);
      TableLayoutPanel1.Location = new Point(10, 38);
      TableLayoutPanel1.Name = "TableLayoutPanel1";
      TableLayoutPanel1.Size = new Size(332, 90);

      lblCurrent.Anchor = AnchorStyles.Left;
      lblCurrent.AutoSize = true;
      lblCurrent.BackColor = Color.Transparent;
      lblCurrent.Text = "Current Password";
      txtCurrent.Name = "txtCurrent";
      txtCurrent.PasswordChar = '*';
      txtCurrent.Size = new Size(160, 21);
      txtCurrent.TabIndex = 0;

      lblNew.Anchor = AnchorStyles.Left;
      lblNew.AutoSize = true;
      lblNew.BackColor = Color.Transparent;
      lblNew.Text = "New Password";
      txtNew.Name = "txtNew";
      txtNew.PasswordChar = '*';
      txtNew.Size = new Size(160, 21);
      txtNew.TabIndex = 1;

      lblConfirm.Anchor = AnchorStyles.Left;
      lblConfirm.AutoSize = true;
      lblConfirm.BackColor = Color.Transparent;
      lblConfirm.Text = "Confirm New Password";
      txtConfirm.Name = "txtConfirm";
      txtConfirm.PasswordChar = '*';
      txtConfirm.Size = new Size(160, 21);
      txtConfirm.TabIndex = 2;

      AutoScaleDimensions = new SizeF(96f, 96f);
      AutoScaleMode = AutoScaleMode.Dpi;
      ClientSize = new Size(348, 135);
      Controls.Add(ToolStrip1);
      Controls.Add(TableLayoutPanel1);
      DoubleBuffered = true;
      Font = new Font("Arial", 9f);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Name = "dlgChgPwd";
      Text = "Change Password";
      ToolStrip1.ResumeLayout(false);
      ToolStrip1.PerformLayout();
      TableLayoutPanel1.ResumeLayout(false);
      TableLayoutPanel1.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }

    /// <summary>
    /// Returns the new password, or "" when the user cancels.
    /// </summary>
    internal string PromptForPasswordChange(string currentPwd)
    {
      string newPwd = "";
      try
      {
        _myName = "dlgChgPwd.";
        _allowEnterToCloseForm = false;
        _currentPwd = currentPwd ?? "";
        // The boxes are cleared on each call so text from an earlier showing of this instance does
        // not carry over.
        txtCurrent.Text = "";
        txtNew.Text = "";
        txtConfirm.Text = "";
        Form frm = this;
        gForms.LocateMe(ref frm, false);
        // Only OK returns the typed text; Cancel or closing the window leaves newPwd as "".
        if (ShowDialog() == DialogResult.OK)
        {
          newPwd = txtNew.Text;
        }
        frm = this;
        gForms.LocateMeSave(ref frm);
      }
      catch (Exception ex)
      {
        newPwd = "";
        gLogs.WriteToLog(ref ex, true, "");
      }
      return newPwd;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // When validation fails, DialogResult is left unset and the modal dialog stays open for
      // correction.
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

    private bool ValidateInput()
    {
      // Ordinal comparison is exact: "Secret" against "secret" fails.
      if (string.CompareOrdinal(txtCurrent.Text, _currentPwd) != 0)
      {
        txtCurrent.Select();
        MessageBox.Show("The current password is not correct. NOTE: passwords are case-sensitive.", "Incorrect Password", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
      }
      // Only an empty entry is rejected; a password of spaces passes.
      if (txtNew.Text.Length == 0)
      {
        txtNew.Select();
        MessageBox.Show("Please enter the new password.", "No Password", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
      }
      // Checks run in order (current, new, confirm), and focus moves to the first box that fails.
      if (string.CompareOrdinal(txtNew.Text, txtConfirm.Text) != 0)
      {
        txtConfirm.Select();
        MessageBox.Show("The new password and its confirmation do not match.", "Please Re-enter", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
      }
      return true;
    }
  }
}
