/*
 * Lists files for upload in a window that stays open alongside the rest of the program.
 * ShowUploadDialog wraps one file in a list for ShowUploadFileListDialog, which adds new non-empty
 * paths. When the window is hidden, that method also loads the profiles, places the window and
 * shows it; it then restores and activates it in every case. LoadProfiles fills the combo and
 * selects the saved last profile or the first, and changing the selection shows that profile's
 * site. btnUpload_Click looks up the profile's login again, saves it as the last profile and
 * uploads a copy of the list. It clears the list only when every file went. Closing the window
 * saves its position.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Modeless FTP upload window that gBase keeps (gBase._dlgFTP). Files handed to it are listed;
    /// the user picks one of the FTP profiles (System_FTP), may add other files, and uploads the
    /// list through gBase.UploadFileList with the profile's address and login.
    /// </summary>
    internal class dlgFTPUpload : baseDlg
    {
        private Label lblProfile;
        private ComboBox cboProfile;
        private Label lblAddress;
        private ListBox lstFiles;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnUpload;
        private Button btnClose;
        /// <summary>
        /// Preference section under which the last used profile name is stored.
        /// </summary>
        private const string _sectionKey = "FTPUpload";

        public dlgFTPUpload()
        {
            _myName = "dlgFTPUpload.";
            _allowEnterToCloseForm = false;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblProfile = new Label();
            cboProfile = new ComboBox();
            lblAddress = new Label();
            lstFiles = new ListBox();
            btnAdd = new Button();
            btnRemove = new Button();
            btnUpload = new Button();
            btnClose = new Button();
            SuspendLayout();
            lblProfile.AutoSize = true;
            lblProfile.BackColor = Color.Transparent;
            lblProfile.Location = new Point(12, 15);
            lblProfile.Text = "FTP Profile";
            cboProfile.DropDownStyle = ComboBoxStyle.DropDownList;
            cboProfile.Location = new Point(100, 12);
            cboProfile.Size = new Size(340, 22);
            cboProfile.Name = "cboProfile";
            lblAddress.BackColor = Color.Transparent;
            lblAddress.Location = new Point(100, 38);
            lblAddress.Size = new Size(340, 18);
            lblAddress.Name = "lblAddress";
            lstFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstFiles.HorizontalScrollbar = true;
            lstFiles.IntegralHeight = false;
            lstFiles.Location = new Point(12, 62);
            lstFiles.Size = new Size(428, 170);
            lstFiles.Name = "lstFiles";
            Button[] buttons = { btnAdd, btnRemove, btnUpload, btnClose };
            string[] captions = { "Add Another...", "Remove", "Upload", "Close" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = captions[i];
                buttons[i].Size = new Size(100, 26);
                buttons[i].Location = new Point(12 + i * 109, 242);
                buttons[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            }
            ClientSize = new Size(452, 280);
            Controls.AddRange(new Control[] { lblProfile, cboProfile, lblAddress, lstFiles, btnAdd, btnRemove, btnUpload, btnClose });
            Font = new Font("Arial", 9f);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "dlgFTPUpload";
            ShowInTaskbar = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FTP Upload";
            ResumeLayout(false);
            PerformLayout();
            cboProfile.SelectedIndexChanged += cboProfile_SelectedIndexChanged;
            btnAdd.Click += btnAdd_Click;
            btnRemove.Click += (s, e) => { if (lstFiles.SelectedIndex > -1) lstFiles.Items.RemoveAt(lstFiles.SelectedIndex); };
            btnUpload.Click += btnUpload_Click;
            btnClose.Click += (s, e) => { _isClosing = true; Close(); };
            FormClosing += (s, e) => { Form me = this; gForms.LocateMeSave(ref me, ""); };
        }

        /// <summary>Adds one file to the list and shows the window.</summary>
        internal void ShowUploadDialog(string fileName)
        {
            ArrayList fileList = new ArrayList();
            // A null or empty name still shows the window, with nothing added.
            if ((fileName ?? "").Length > 0)
            {
                fileList.Add(fileName);
            }
            ShowUploadFileListDialog(fileList);
        }

        /// <summary>Adds the files to the list (each once) and shows the window.</summary>
        internal void ShowUploadFileListDialog(ArrayList fileList)
        {
            try
            {
                if (fileList != null)
                {
                    foreach (object item in fileList)
                    {
                        // A null item converts to "" and is skipped by the length check.
                        string filePath = Convert.ToString(item);
                        // Contains compares strings exactly, so the same path in different letter
                        // case is listed twice.
                        if (filePath.Length > 0 && !lstFiles.Items.Contains(filePath))
                        {
                            lstFiles.Items.Add(filePath);
                        }
                    }
                }
                // Profiles are reloaded only when the window was hidden, so an already open window
                // keeps the user's current selection.
                if (!Visible)
                {
                    LoadProfiles();
                    Form me = this;
                    gForms.LocateMe(ref me, false, "", false, false);
                    Show();
                }
                // Restores a minimized window before bringing it forward.
                WindowState = FormWindowState.Normal;
                BringToFront();
                Activate();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteErrorLog(_myName + "ShowUploadDialog:\r\n" + ex.Message, ex.ToString(), true);
                ProjectData.ClearProjectError();
            }
        }

        private void LoadProfiles()
        {
            cboProfile.Items.Clear();
            foreach (object profile in gBase.FTPProfileList())
            {
                cboProfile.Items.Add(Convert.ToString(profile));
            }
            string lastProfile = gPrefs.UserPrefRead(_sectionKey, "LastProfile");
            // FindStringExact ignores case; if the saved name is gone, the first profile is chosen
            // (saved "Web" with items "Backup", "Web" gives 1). With no profiles, idx stays -1 and
            // nothing is selected.
            int idx = cboProfile.FindStringExact(lastProfile);
            if (idx < 0 && cboProfile.Items.Count > 0)
            {
                idx = 0;
            }
            cboProfile.SelectedIndex = idx;
        }

        private void cboProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            string site = "", login = "", pwd = "", desc = "";
            lblAddress.Text = "";
            // The lookup uses the displayed profile name; if it fails, the address label stays
            // blank.
            if (cboProfile.SelectedIndex > -1 && gBase.ProfileLoginInfo(ref site, ref login, ref pwd, ref desc, cboProfile.Text))
            {
                lblAddress.Text = site;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string filePath = gDialogs.ShowOpenDialog("Choose A File To Upload", "*.*", "");
            if (filePath.Length > 0 && !lstFiles.Items.Contains(filePath))
            {
                lstFiles.Items.Add(filePath);
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            string site = "", login = "", pwd = "", desc = "";
            try
            {
                if (cboProfile.SelectedIndex < 0)
                {
                    MessageBox.Show("Please choose an FTP Profile first (System > FTP Profiles adds them).", "No FTP Profile", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (lstFiles.Items.Count == 0)
                {
                    MessageBox.Show("There are no files to upload.", "No Files", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (!gBase.ProfileLoginInfo(ref site, ref login, ref pwd, ref desc, cboProfile.Text))
                {
                    // A failed login lookup stops here without a message from this method.
                    return;
                }
                // The profile is remembered only after all checks pass, before the upload runs.
                gPrefs.UserPrefSave(_sectionKey, "LastProfile", cboProfile.Text);
                // A copy of the items, so the count and list used below do not change if lstFiles
                // is cleared.
                ArrayList fileList = new ArrayList(lstFiles.Items);
                Cursor = Cursors.WaitCursor;
                gWait.ShowProgressBar("Uploading " + fileList.Count.ToString() + " file(s)...");
                int numUploaded = gBase.UploadFileList(fileList, site, login, pwd);
                gWait.CloseProgressBar();
                Cursor = Cursors.Default;
                if (numUploaded == fileList.Count)
                {
                    // On a partial upload the whole list stays, including files that did upload.
                    lstFiles.Items.Clear();
                }
                // Math.Max keeps a negative count from showing; e.g. 2 of 3 adds the line pointing
                // to the log.
                MessageBox.Show(Math.Max(numUploaded, 0).ToString() + " of " + fileList.Count.ToString() + " file(s) were uploaded to '" + site + "'."
                    + (numUploaded == fileList.Count ? "" : "\r\nPlease check the log file for the errors."),
                    "FTP Upload", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // The progress bar and cursor are reset here too, since the exception may come
                // after they were set.
                gWait.CloseProgressBar();
                Cursor = Cursors.Default;
                gLogs.WriteErrorLog(_myName + "Upload:\r\n" + ex.Message, ex.ToString(), true);
                ProjectData.ClearProjectError();
            }
        }
    }
}
