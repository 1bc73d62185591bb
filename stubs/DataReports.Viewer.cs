// Stand-in for the DataReports report engine, part 3: the print viewer control. It shows the
// generated pages one at a time with page navigation and zoom, prints them (with or without a print
// dialog) and exports them as PDF, as an image file and as HTML.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace DataReports.Viewer
{
    /// <summary>
    /// The viewer shows one generated page at a time. Setting Document goes back to the first page.
    /// ShowPage keeps the page index within the page count, updates the page label and calls
    /// LayoutPage, which sizes and centres the inner panel from ZoomFactor, but only once the
    /// control's handle exists. "Page Width" and "Whole Page" fit the page to the scroller's client
    /// area less 24 pixels. A percentage scales 1/100 inch by dpi/100, so "150%" at 96 dpi draws an
    /// 850-wide Letter page 1224 pixels wide, and text that does not parse, or is not above zero,
    /// gives 100%. Each print or export call returns without doing anything when no document or
    /// target file name is set.
    /// </summary>
    public class PrintViewer : UserControl
    {
        public event EventHandler ImageCreatedFromDocument;
        public event EventHandler PDFFileCreatedForEmail;

        private RptDocument _document;
        private int _pageIndex;
        private string _zoom = "100%";
        private readonly ToolStrip _tools = new ToolStrip();
        private readonly ToolStripLabel _lblPage = new ToolStripLabel();
        private readonly ToolStripComboBox _cboZoom = new ToolStripComboBox();
        private readonly Panel _scroller = new Panel();
        private readonly PagePanel _pagePanel = new PagePanel();

        public string pdfTitle { get; set; } = "";
        public string pdfFilename { get; set; } = "";
        public string imageFilename { get; set; } = "";

        public PrintViewer()
        {
            var btnPrint = new ToolStripButton("Print") { ToolTipText = "Print the report" };
            btnPrint.Click += (s, e) => Print();
            var btnFirst = new ToolStripButton("|<") { ToolTipText = "First page" };
            btnFirst.Click += (s, e) => ShowPage(0);
            var btnPrev = new ToolStripButton("<") { ToolTipText = "Previous page" };
            btnPrev.Click += (s, e) => ShowPage(_pageIndex - 1);
            var btnNext = new ToolStripButton(">") { ToolTipText = "Next page" };
            btnNext.Click += (s, e) => ShowPage(_pageIndex + 1);
            var btnLast = new ToolStripButton(">|") { ToolTipText = "Last page" };
            btnLast.Click += (s, e) => ShowPage(PageCount - 1);
            _cboZoom.Items.AddRange(new object[] { "Page Width", "Whole Page", "50%", "75%", "100%", "125%", "150%", "200%" });
            _cboZoom.DropDownStyle = ComboBoxStyle.DropDownList;
            _cboZoom.SelectedIndexChanged += (s, e) => { ZoomPageWidth = _cboZoom.Text; };
            _tools.Items.AddRange(new ToolStripItem[] { btnPrint, new ToolStripSeparator(), btnFirst, btnPrev, _lblPage, btnNext, btnLast, new ToolStripSeparator(), new ToolStripLabel("Zoom:"), _cboZoom });
            _tools.Dock = DockStyle.Top;
            _tools.GripStyle = ToolStripGripStyle.Hidden;
            // Room at the left for the host's close button, which sits over the viewer's corner.
            _tools.Padding = new Padding(36, 0, 0, 0);
            _scroller.Dock = DockStyle.Fill;
            _scroller.AutoScroll = true;
            _scroller.BackColor = Color.DarkGray;
            _scroller.Controls.Add(_pagePanel);
            _scroller.Resize += (s, e) => LayoutPage();
            Controls.Add(_scroller);
            Controls.Add(_tools);
            HandleCreated += (s, e) => LayoutPage();
            UpdatePageLabel();
        }

        private int PageCount => _document == null ? 0 : _document.Pages.Count;

        public RptDocument Document
        {
            get { return _document; }
            set
            {
                _document = value;
                _pageIndex = 0;
                if (_document != null && !string.IsNullOrEmpty(pdfTitle))
                    _document.DocumentName = pdfTitle;
                ShowPage(0);
            }
        }

        /// <summary>The zoom, such as "100%", "Page Width" or "Whole Page".</summary>
        public string ZoomPageWidth
        {
            get { return _zoom; }
            set
            {
                _zoom = string.IsNullOrEmpty(value) ? "100%" : value;
                if (_cboZoom.Text != _zoom)
                {
                    int idx = _cboZoom.Items.IndexOf(_zoom);
                    if (idx < 0)
                        idx = _cboZoom.Items.Add(_zoom);
                    _cboZoom.SelectedIndex = idx;
                }
                LayoutPage();
            }
        }

        private void ShowPage(int index)
        {
            _pageIndex = Math.Max(0, Math.Min(index, PageCount - 1));
            _pagePanel.Page = PageCount > 0 ? _document.Pages[_pageIndex] : null;
            UpdatePageLabel();
            LayoutPage();
        }

        private void UpdatePageLabel()
        {
            _lblPage.Text = PageCount == 0 ? "No pages" : "Page " + (_pageIndex + 1) + " of " + PageCount;
        }

        private float ZoomFactor(SizeF pageSize)
        {
            // Page sizes are in 1/100 inch; 100% shows them at the screen's resolution.
            float dpi = 96f;
            if (IsHandleCreated)
                using (Graphics g = CreateGraphics())
                    dpi = g.DpiX;
            float avail = Math.Max(50, _scroller.ClientSize.Width - 24);
            float availH = Math.Max(50, _scroller.ClientSize.Height - 24);
            float pxPerHundredth = dpi / 100f;
            switch (_zoom)
            {
                case "Page Width":
                    return avail / pageSize.Width;
                case "Whole Page":
                    return Math.Min(avail / pageSize.Width, availH / pageSize.Height);
            }
            float pct;
            if (!float.TryParse(_zoom.Replace("%", "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out pct) || pct <= 0)
                pct = 100f;
            return pxPerHundredth * pct / 100f;
        }

        private void LayoutPage()
        {
            if (_pagePanel.Page == null || !IsHandleCreated)
            {
                _pagePanel.Size = new Size(0, 0);
                return;
            }
            float scale = ZoomFactor(_pagePanel.Page.Size);
            _pagePanel.Scale = scale;
            var size = new Size((int)(_pagePanel.Page.Size.Width * scale), (int)(_pagePanel.Page.Size.Height * scale));
            _pagePanel.Size = size;
            _pagePanel.Location = new Point(Math.Max(10, (_scroller.ClientSize.Width - size.Width) / 2) + _scroller.AutoScrollPosition.X, 10 + _scroller.AutoScrollPosition.Y);
            _pagePanel.Invalidate();
        }

        /// <summary>Prints the pages after the print dialog.</summary>
        public void Print()
        {
            if (_document == null)
                return;
            using (var dlg = new PrintDialog { Document = _document, AllowSomePages = true, UseEXDialog = true })
            {
                dlg.PrinterSettings.MinimumPage = 1;
                dlg.PrinterSettings.MaximumPage = Math.Max(1, PageCount);
                dlg.PrinterSettings.FromPage = 1;
                dlg.PrinterSettings.ToPage = Math.Max(1, PageCount);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    _document.Print();
            }
        }

        /// <summary>Prints all pages to the current printer without a print dialog unless asked.</summary>
        public void PrintBatch(bool showPrintDialog)
        {
            if (_document == null)
                return;
            if (showPrintDialog)
            {
                Print();
                return;
            }
            _document.PrinterSettings.PrintRange = PrintRange.AllPages;
            _document.PrintController = new StandardPrintController();
            _document.Print();
        }

        /// <summary>Writes the pages to pdfFilename, then raises PDFFileCreatedForEmail.</summary>
        public void ExportDocumentAsPDF(bool embedFonts)
        {
            // embedFonts: the writer uses the standard PDF fonts, which readers always have.
            if (_document == null || string.IsNullOrEmpty(pdfFilename))
                return;
            string dir = Path.GetDirectoryName(pdfFilename);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            RptPdfWriter.Write(_document, pdfFilename, pdfTitle);
            PDFFileCreatedForEmail?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the pages to imageFilename (format from its extension), then raises ImageCreatedFromDocument.</summary>
        public void CreateImageFromDocument()
        {
            if (_document == null || string.IsNullOrEmpty(imageFilename))
                return;
            // The caller hands the name over with doubled backslashes.
            string path = imageFilename.Replace("\\\\", "\\");
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            RptImageWriter.Write(_document, path, 100f);
            ImageCreatedFromDocument?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the pages as one HTML page.</summary>
        public void ExportDocumentAsHTML(string documentName, string htmlFilePath, bool openWhenDone)
        {
            if (_document == null || string.IsNullOrEmpty(htmlFilePath))
                return;
            RptHtmlWriter.Write(_document, documentName, htmlFilePath);
            if (openWhenDone)
                System.Diagnostics.Process.Start(htmlFilePath);
        }

        private sealed class PagePanel : Control
        {
            internal RptPage Page;
            internal new float Scale = 1f;

            public PagePanel()
            {
                DoubleBuffered = true;
                BackColor = Color.White;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (Page == null)
                    return;
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                e.Graphics.ScaleTransform(Scale, Scale);
                RptPainter.DrawPage(e.Graphics, Page, false);
            }
        }
    }
}
