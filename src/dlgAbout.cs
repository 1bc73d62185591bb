/*
 * Fills the about dialog's labels from application, preference and project info, then shows it
 * modally. The designer part's property setters attach the Click events of lblWeb and btnOK to the
 * handlers below, so assigning those controls wires them. OpenAboutDialog passes the form by ref
 * to gForms.LocateMe before ShowDialog and to LocateMeSave after it returns.
 */
using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;
namespace BaseCode6
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	internal partial class dlgAbout : baseDlg
	{

		public dlgAbout() : base()
		{
			//This call is required by the Windows Form Designer.
			this.InitializeComponent();
		}

		internal void OpenAboutDialog(string appTitle, string currentDatabase, bool userIsLoggedIn, bool isEvalVersion = false)
		{
			try
			{
				//  background color for the data input characteristics
				_backcolorDark = gPrefs.PrefFormBackColor;
				_isClosing = false;
				this.lblWeb.Text = gApp.AppWebAddress;
				this.lblDesc.Text = gApp.AppDescription;
				this.lblRelease.Text = gText.VersionBuild(true);
				this.lblCopyright.Text = My.MyProject.Application.Info.Copyright;
				this.Text = "About " + appTitle;
				this.lblName.Text = appTitle;
				this.lblWeb.Cursor = Cursors.Hand;
				this.ShowInTaskbar = false;
				this.Icon = My.MyProject.Forms.fMain.Icon;
				Form vForm = this;
				gForms.LocateMe(ref vForm, false, "", false, false);
				this.ShowDialog();
				// ShowDialog blocks until the form closes; vForm is reassigned because the earlier
				// ref call may have replaced it.
				vForm = this;
				gForms.LocateMeSave(ref vForm, "");
			}
			catch (Exception ex)
			{
				// Any exception, including one raised while the dialog is open, is logged and not
				// rethrown.
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			this._isClosing = true;
			this.Close();
		}

		private void lblWeb_Click(object sender, EventArgs e)
		{
			string app = this.lblWeb.Text;
			try
			{
				// An empty label text skips opening anything.
				if (app.Length > 0)
				{
					gUtils.OpenWebSite(app);
				};
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
		}
	}
}
