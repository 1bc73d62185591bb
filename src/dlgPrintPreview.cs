using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// The print preview window of the calendar, the labels and the rich-text editor: shows the
    /// pages of Document, prints them, and (for the editor, which handles the two events) stores
    /// the document in the mailbox or sends it by e-mail, optionally as a Word document.
    /// </summary>
    internal class dlgPrintPreview : baseDlg
    {
        internal delegate void StoreInMailboxEventHandler(bool attachAsWordDoc);
        internal delegate void SendEmailEventHandler(bool attachAsWordDocument);

        internal event StoreInMailboxEventHandler StoreInMailbox;
        internal event SendEmailEventHandler SendEmail;

        private PrintPreviewControl _preview;
        private ToolStrip _tools;
        private ToolStripButton _btnPrint;
        private ToolStripComboBox _cboZoom;
        private ToolStripButton _btnPrev;
        private ToolStripLabel _lblPage;
        private ToolStripButton _btnNext;
        private ToolStripSplitButton _btnMailbox;
        private ToolStripSplitButton _btnEmail;
        private ToolStripButton _btnClose;
        private PrintDocument _document;

        /// <summary>True when the previewed text is rich text, so it can also go out as a Word document.</summary>
        internal bool IsRichTextDocument { get; set; }

        internal PrintDocument Document
        {
            get { return _document; }
            set
            {
                _document = value;
                _preview.Document = value;
            }
        }

        internal dlgPrintPreview()
        {
            _myName = "dlgPrintPreview.";
            _allowEnterToCloseForm = false;
            Text = "Print Preview";
            Size = new Size(900, 700);
            ShowInTaskbar = false;

            _preview = new PrintPreviewControl { Dock = DockStyle.Fill, AutoZoom = true, UseAntiAlias = true };
            _tools = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            _btnPrint = new ToolStripButton("Print");
            _cboZoom = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 90 };
            _cboZoom.Items.AddRange(new object[] { "Auto", "50%", "75%", "100%", "150%", "200%" });
            _cboZoom.SelectedIndex = 0;
            _btnPrev = new ToolStripButton("< Page");
            _lblPage = new ToolStripLabel("1");
            _btnNext = new ToolStripButton("Page >");
            _btnMailbox = new ToolStripSplitButton("Mailbox");
            _btnMailbox.DropDownItems.Add("Store as Word Document", null, (s, e) => StoreInMailbox?.Invoke(true));
            _btnEmail = new ToolStripSplitButton("E-mail");
            _btnEmail.DropDownItems.Add("Attach as Word Document", null, (s, e) => SendEmail?.Invoke(true));
            _btnClose = new ToolStripButton("Close");
            _tools.Items.AddRange(new ToolStripItem[] { _btnPrint, new ToolStripSeparator(), _cboZoom, _btnPrev, _lblPage, _btnNext,
                                                        new ToolStripSeparator(), _btnMailbox, _btnEmail, new ToolStripSeparator(), _btnClose });
            Controls.Add(_preview);
            Controls.Add(_tools);

            _btnPrint.Click += btnPrint_Click;
            _cboZoom.SelectedIndexChanged += cboZoom_SelectedIndexChanged;
            _btnPrev.Click += (s, e) => ShowPage(_preview.StartPage - 1);
            _btnNext.Click += (s, e) => ShowPage(_preview.StartPage + 1);
            _btnMailbox.ButtonClick += (s, e) => StoreInMailbox?.Invoke(false);
            _btnEmail.ButtonClick += (s, e) => SendEmail?.Invoke(false);
            _btnClose.Click += (s, e) => Close();
        }

        /// <summary>Shows the document's pages modally, from the first page.</summary>
        internal void OpenPage()
        {
            try
            {
                // Mailbox and e-mail are offered only where the caller handles them; the Word
                // choice only for rich text.
                _btnMailbox.Visible = StoreInMailbox != null;
                _btnEmail.Visible = SendEmail != null;
                _btnMailbox.DropDownButtonWidth = IsRichTextDocument ? 11 : 0;
                _btnEmail.DropDownButtonWidth = IsRichTextDocument ? 11 : 0;
                _preview.Document = _document;
                _preview.StartPage = 0;
                _lblPage.Text = "1";
                _preview.InvalidatePreview();
                _isLoaded = true;
                ShowDialog();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        private void ShowPage(int pageIndex)
        {
            if (pageIndex < 0)
                return;
            _preview.StartPage = pageIndex;
            _lblPage.Text = (_preview.StartPage + 1).ToString();
        }

        private void cboZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            string zoom = _cboZoom.Text;
            if (zoom == "Auto")
                _preview.AutoZoom = true;
            else
                _preview.Zoom = double.Parse(zoom.TrimEnd('%')) / 100.0;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (_document != null)
                {
                    // The preview leaves its own controller on the document (Mono), which would
                    // only draw the pages again; the printer gets them through the standard one.
                    _document.PrintController = new StandardPrintController();
                    _document.Print();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }
    }
}
