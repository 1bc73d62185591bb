/*
 * Keeps a list of file paths, each with the table and record it came from, and sends them together
 * as the attachments of one e-mail. Callers add files through AddDocumentFileToList, which also
 * shows the form modelessly and brings it forward. The Add button feeds the same method with no
 * table or record. The files live only in the ListView rows, and a send that reports success
 * empties them.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// The mailbox: a modeless list of files (reports, documents, images) collected to be sent
    /// later in one e-mail. gMailbox keeps the one instance; files arrive through
    /// AddDocumentFileToList with the record and table they came from.
    /// </summary>
    internal class dlgMailbox : baseDlg
    {
        private ListView lvFiles;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnOpen;
        private Button btnSend;
        private Button btnClose;

        public dlgMailbox()
        {
            _myName = "dlgMailbox.";
            _allowEnterToCloseForm = false;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lvFiles = new ListView();
            btnAdd = new Button();
            btnRemove = new Button();
            btnOpen = new Button();
            btnSend = new Button();
            btnClose = new Button();
            SuspendLayout();
            lvFiles.View = View.Details;
            lvFiles.FullRowSelect = true;
            lvFiles.HideSelection = false;
            lvFiles.Columns.Add("File", 260);
            lvFiles.Columns.Add("Table", 110);
            lvFiles.Columns.Add("Record", 110);
            lvFiles.Location = new System.Drawing.Point(8, 8);
            lvFiles.Size = new System.Drawing.Size(500, 250);
            lvFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvFiles.DoubleClick += btnOpen_Click;
            Button[] buttons = { btnAdd, btnRemove, btnOpen, btnSend, btnClose };
            string[] captions = { "Add File...", "Remove", "Open", "E-mail Files", "Close" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = captions[i];
                buttons[i].Size = new System.Drawing.Size(92, 26);
                buttons[i].Location = new System.Drawing.Point(8 + i * 100, 266);
                buttons[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                Controls.Add(buttons[i]);
            }
            btnAdd.Click += btnAdd_Click;
            btnRemove.Click += btnRemove_Click;
            btnOpen.Click += btnOpen_Click;
            btnSend.Click += btnSend_Click;
            btnClose.Click += (s, e) => CloseThisDialog();
            Controls.Add(lvFiles);
            ClientSize = new System.Drawing.Size(516, 300);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = true;
            Text = "Mailbox";
            ResumeLayout(false);
        }

        /// <summary>
        /// Adds the file (once) and brings the mailbox up; an empty path only shows it.
        /// </summary>
        internal void AddDocumentFileToList(string filePath, string parentKeyID, string parentTable)
        {
            try
            {
                // A file is listed only when the path is non-empty, the file exists and the path
                // is not already listed; paths compare case-insensitively, so "Report.PDF" and
                // "report.pdf" count once.
                if (filePath.Length > 0 && File.Exists(filePath) && FindFile(filePath) == null)
                {
                    ListViewItem li = new ListViewItem(filePath);
                    li.SubItems.Add(parentTable);
                    li.SubItems.Add(parentKeyID);
                    lvFiles.Items.Add(li);
                }
                if (!Visible)
                {
                    Show();
                }
                // Setting the state to Normal brings a minimised mailbox back before it is raised.
                WindowState = FormWindowState.Normal;
                BringToFront();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        internal void CloseThisDialog()
        {
            _isClosing = true;
            Close();
        }

        private ListViewItem FindFile(string filePath)
        {
            foreach (ListViewItem li in lvFiles.Items)
            {
                if (string.Equals(li.Text, filePath, StringComparison.OrdinalIgnoreCase))
                    return li;
            }
            return null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string filePath = gDialogs.ShowOpenDialog("Add File to Mailbox");
            if (filePath.Length > 0)
            {
                AddDocumentFileToList(filePath, "", "");
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem li in lvFiles.SelectedItems)
            {
                lvFiles.Items.Remove(li);
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (lvFiles.SelectedItems.Count > 0)
            {
                // Only the first selected file is opened, both for the button and for a
                // double-click.
                gFiles.LaunchFile(lvFiles.SelectedItems[0].Text, 0);
            }
        }

        /// <summary>
        /// Sends every listed file in one message through Outlook, after the user edits the
        /// subject; a sent mailbox is emptied.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                ArrayList attachments = new ArrayList();
                string tableName = "";
                foreach (ListViewItem li in lvFiles.Items)
                {
                    // Rows whose file has gone are left out of the attachments but stay in the
                    // list until a send succeeds.
                    if (File.Exists(li.Text))
                        attachments.Add(li.Text);
                    // The subject uses the first non-empty table name among the rows.
                    if (tableName.Length == 0)
                        tableName = li.SubItems[1].Text;
                }
                string subject = gMailbox.PromptUserForSubjectChange("[Subject]", tableName, attachments.Count);
                // An empty subject from the prompt cancels the send and keeps the list.
                if (subject.Length == 0)
                {
                    return;
                }
                if (gMSOutlook.SendEmailMessage("", subject, "", attachments, "", "", true, "HTML"))
                {
                    // The list is cleared only when the send reports success, so a failed send
                    // keeps every file for another try.
                    lvFiles.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }
    }
}
