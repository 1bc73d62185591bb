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

    /// <summary>Lays out the forms below as a message above one row of buttons.</summary>
    internal static class MessageLayout
    {
        internal static Label Build(Form form, string caption, out FlowLayoutPanel buttons)
        {
            var info = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
            buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            form.Text = caption;
            form.Size = new Size(420, 220);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.Controls.Add(info);
            form.Controls.Add(buttons);
            return info;
        }

        internal static Button AddButton(FlowLayoutPanel buttons, string text, DialogResult result)
        {
            var btn = new Button { Text = text, DialogResult = result, AutoSize = true };
            buttons.Controls.Add(btn);
            return btn;
        }
    }

    /// <summary>The trial reminder shown at start while the program is not licensed.</summary>
    public class frmNag : Form
    {
        public frmNag(LicensingLibrary lib, string url)
        {
            MessageLayout.Build(this, lib.ProductName, out var buttons).Text = lib.ProductName + " is not registered.\r\n\r\n" + lib.AdditionalInfo + "\r\n\r\n" + url;
            AcceptButton = MessageLayout.AddButton(buttons, "Continue", DialogResult.OK);
        }
    }

    /// <summary>Takes a user name and licence key and hands them to the library.</summary>
    public class frmRegistration : Form
    {
        private readonly TextBox txtUser = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox txtKey = new TextBox { Dock = DockStyle.Top };

        public frmRegistration(LicensingLibrary lib)
        {
            MessageLayout.Build(this, "Register " + lib.ProductName, out var buttons).Text = "User name and license key:";
            Controls.Add(txtKey);
            Controls.Add(txtUser);
            txtKey.BringToFront();
            MessageLayout.AddButton(buttons, "Cancel", DialogResult.Cancel);
            var btnOK = MessageLayout.AddButton(buttons, "Register", DialogResult.None);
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

    public class frmAbout : Form
    {
        public frmAbout(string productName, string caption, string company, string webSite, string infoMail, string supportMail, string info)
        {
            MessageLayout.Build(this, "About " + productName, out var buttons).Text = caption + "\r\n" + company + "\r\n" + webSite + "\r\n" + infoMail + "\r\n" + supportMail + "\r\n\r\n" + info;
            AcceptButton = MessageLayout.AddButton(buttons, "OK", DialogResult.OK);
        }
    }
}
