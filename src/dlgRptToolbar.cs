/*
 * Builds a small tool window of eight text buttons whose clicks only raise matching parameterless
 * events, so the subscriber does all the work. Show attaches the window to the form that contains
 * a given control, and the Shown event asks the subscriber to place it through _RelocateToolbar.
 * HideButton lets the subscriber drop buttons by name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// The report preview's floating toolbar. It stays over the preview (ctrlRptPreview shows it with
    /// itself as owner) and only raises events: the preview control does the work for each button.
    /// </summary>
    internal class dlgRptToolbar : baseDlg
    {
        /// <summary>
        /// Every event takes no arguments, so a handler learns only which button was pressed.
        /// </summary>
        internal delegate void _RelocateToolbarEventHandler();
        internal event _RelocateToolbarEventHandler _RelocateToolbar;
        internal delegate void _AttachInDatabaseEventHandler();
        internal event _AttachInDatabaseEventHandler _AttachInDatabase;
        internal delegate void _CreateChartPreviewEventHandler();
        internal event _CreateChartPreviewEventHandler _CreateChartPreview;
        internal delegate void _EmailDirectToOutlookEventHandler();
        internal event _EmailDirectToOutlookEventHandler _EmailDirectToOutlook;
        internal delegate void _EmailStoreInFileAttacherEventHandler();
        internal event _EmailStoreInFileAttacherEventHandler _EmailStoreInFileAttacher;
        internal delegate void _ExportPDFToFolderEventHandler();
        internal event _ExportPDFToFolderEventHandler _ExportPDFToFolder;
        internal delegate void _ExportAsHTMLEventHandler();
        internal event _ExportAsHTMLEventHandler _ExportAsHTML;
        internal delegate void _ExportDataEventHandler();
        internal event _ExportDataEventHandler _ExportData;
        internal delegate void _UploadFTPEventHandler();
        internal event _UploadFTPEventHandler _UploadFTP;
        internal delegate void _ShowWorksheetEventHandler();
        internal event _ShowWorksheetEventHandler _ShowWorksheet;

        private readonly ToolStrip _tools = new ToolStrip();

        public dlgRptToolbar()
        {
            _myName = "dlgRptToolbar.";
            _allowEnterToCloseForm = false;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            // The manual start position leaves placing the window to the _RelocateToolbar handler,
            // which is raised once the form is first shown.
            StartPosition = FormStartPosition.Manual;
            Text = "Report Tools";
            Font = new Font("Arial", 9f);
            _tools.GripStyle = ToolStripGripStyle.Hidden;
            _tools.Dock = DockStyle.Fill;
            // Flow layout wraps the buttons onto further rows if the window is narrower than they
            // need.
            _tools.LayoutStyle = ToolStripLayoutStyle.Flow;
            // Each click invokes its event with ?., so a button with no subscriber does nothing.
            AddButton("btnExportPDF", "Export", "Export the report to a folder (PDF or image)", () => _ExportPDFToFolder?.Invoke());
            AddButton("btnHTML", "HTML", "Save the report as an HTML page", () => _ExportAsHTML?.Invoke());
            AddButton("btnAttach", "Attach", "Attach the report to the record", () => _AttachInDatabase?.Invoke());
            AddButton("btnOutlook", "E-mail", "E-mail the report", () => _EmailDirectToOutlook?.Invoke());
            AddButton("btnMailbox", "Mailbox", "Store the report in the mailbox", () => _EmailStoreInFileAttacher?.Invoke());
            AddButton("btnFTP", "FTP", "Upload the report to an FTP site", () => _UploadFTP?.Invoke());
            AddButton("btnExportData", "Data", "Export the report's data", () => _ExportData?.Invoke());
            AddButton("btnWorksheet", "Worksheet", "Show the report's data in a worksheet", () => _ShowWorksheet?.Invoke());
            Controls.Add(_tools);
            ClientSize = new Size(540, 28);   // one row holds all eight buttons
            Shown += (s, e) => _RelocateToolbar?.Invoke();
        }

        private void AddButton(string name, string text, string tip, Action click)
        {
            var btn = new ToolStripButton(text) { Name = name, ToolTipText = tip, DisplayStyle = ToolStripItemDisplayStyle.Text };
            // The action reads the event field at click time, so handlers added after construction
            // are still reached.
            btn.Click += (s, e) => click();
            _tools.Items.Add(btn);
        }

        /// <summary>
        /// Shows the toolbar over the form that holds owner (the preview control), so it stays above
        /// that form; the owner form may not be visible yet.
        /// </summary>
        internal new void Show(IWin32Window owner)
        {
            // A control is turned into its containing form, which is null while the control is on
            // no form. Any other window that is not a Form also gives null, and the owner then
            // stays as it was.
            Form ownerForm = owner is Control ctl ? ctl.FindForm() : owner as Form;
            // Owner is changed only when it differs, and it is never set to the toolbar itself.
            if (ownerForm != null && ownerForm != this && Owner != ownerForm)
                Owner = ownerForm;
            // An already visible toolbar is not shown again. Because new hides Form.Show, a call
            // through a Form-typed reference runs the base version instead.
            if (!Visible)
                Show();
        }

        /// <summary>Hides one button by its name (the preview hides btnOutlook and btnMailbox when Outlook is off).</summary>
        internal void HideButton(string buttonName)
        {
            // Every item with a matching name is hidden; an unknown name changes nothing.
            foreach (ToolStripItem item in _tools.Items)
            {
                if (item.Name == buttonName)
                    item.Visible = false;
            }
        }
    }
}
