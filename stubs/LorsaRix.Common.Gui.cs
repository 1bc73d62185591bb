// Stand-in for the maker's common GUI library (LorsaRix.Common.Gui): the trial reminder, the
// registration form, the licence About box and the exception handler, as plain forms.
using System;
using System.Drawing;
using System.Windows.Forms;
using LorsaRix.Licensing;

namespace LorsaRix.Common.Gui
{
    public static class GuiException
    {
        public static string ProgramName = "";

        public static void HandleException(Exception ex)
        {
            MessageBox.Show(ex.Message, ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>A small form with a message and one row of buttons.</summary>
    public class frmLicenseBase : Form
    {
        protected readonly Label lblInfo = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
        protected readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };

        protected frmLicenseBase(string caption)
        {
            Text = caption;
            Size = new Size(420, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(lblInfo);
            Controls.Add(pnlButtons);
        }

        protected Button AddButton(string text, DialogResult result)
        {
            var btn = new Button { Text = text, DialogResult = result, AutoSize = true };
            pnlButtons.Controls.Add(btn);
            return btn;
        }
    }

    /// <summary>The trial reminder shown at start while the program is not licensed.</summary>
    public class frmNag : frmLicenseBase
    {
        public frmNag(LicensingLibrary lib, string url) : base(lib.ProductName)
        {
            lblInfo.Text = lib.ProductName + " is not registered.\r\n\r\n" + lib.AdditionalInfo + "\r\n\r\n" + url;
            AcceptButton = AddButton("Continue", DialogResult.OK);
        }
    }

    /// <summary>Takes a user name and licence key and hands them to the library.</summary>
    public class frmRegistration : frmLicenseBase
    {
        private readonly TextBox txtUser = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox txtKey = new TextBox { Dock = DockStyle.Top };

        public frmRegistration(LicensingLibrary lib) : base("Register " + lib.ProductName)
        {
            lblInfo.Text = "User name and license key:";
            Controls.Add(txtKey);
            Controls.Add(txtUser);
            txtKey.BringToFront();
            AddButton("Cancel", DialogResult.Cancel);
            var btnOK = AddButton("Register", DialogResult.None);
            btnOK.Click += (s, e) =>
            {
                bool ok = lib.Register(txtUser.Text, txtKey.Text);
                MessageBox.Show(this, lib.AdditionalInfo, Text, MessageBoxButtons.OK, ok ? MessageBoxIcon.Information : MessageBoxIcon.Exclamation);
                if (ok)
                    DialogResult = DialogResult.OK;
            };
            AcceptButton = btnOK;
        }
    }

    public class frmAbout : frmLicenseBase
    {
        public frmAbout(string productName, string caption, string company, string webSite, string infoMail, string supportMail, string info) : base("About " + productName)
        {
            lblInfo.Text = caption + "\r\n" + company + "\r\n" + webSite + "\r\n" + infoMail + "\r\n" + supportMail + "\r\n\r\n" + info;
            AcceptButton = AddButton("OK", DialogResult.OK);
        }
    }
}
