using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// The chart window's control: a title over a bar chart (ctrlChartBar) or a pie chart
    /// (ctrlChartPie) of the same data, with a toolbar to switch the chart type and font size,
    /// print the chart through a chart report, save it as an image, copy it, and close.
    /// </summary>
    internal class ctrlCharts : UserControl
    {
        /// <summary>
        /// The table is passed by ref, but this control never reads it back after raising the
        /// event.
        /// </summary>
        internal delegate void _RequestPrintDataEventHandler(ref DataTable chartTable, string reportTitle, string reportName);
        internal delegate void _RequestSaveChartBitmapEventHandler(string filePath);
        internal delegate void _RequestLogErrorEventHandler(string sourceAction, string errorMessage);

        internal event _RequestPrintDataEventHandler _RequestPrintData;
        internal event _RequestSaveChartBitmapEventHandler _RequestSaveChartBitmap;
        internal event _RequestLogErrorEventHandler _RequestLogError;

        private const string BAR_CHART = "Bar Chart";
        private const string PIE_CHART = "Pie Chart";

        private ToolStrip _tools;
        private ToolStripComboBox _cboType;
        private ToolStripComboBox _cboFont;
        private ToolStripDropDownButton _btnPrint;
        private ToolStripButton _btnSave;
        private ToolStripButton _btnCopy;
        private ToolStripButton _btnClose;
        private Label _lblTitle;
        private Label _lblSubTitle;
        private ctrlChartBar _barChart;
        private ctrlChartPie _pieChart;

        private string _chartType = BAR_CHART;
        private bool _isLoading;
        private DataTable _chartTbl;
        private string _displayTextField = "";
        private string _valueField = "";
        private string _barColor = "";
        private bool _sortByGroup;
        private int _numDecimals;
        private string _chartTitle = "";
        private string _calculationType = "";
        private bool _excludeEmptyValues;
        private bool _includeCountsOnLegend;
        private bool _countsExcludeZeros;
        private bool _calculateByFullTotal;
        private string _sortByValueTotal = "";
        private string _filterText = "";
        private bool _includePercentsAndTotal = true;

        internal string ChartTableName { get; set; } = "";
        internal string ChartTitleField { get; set; } = "";
        internal string ChartSubTitleField { get; set; } = "";
        internal string ChartImageField { get; set; } = "";
        internal string TempDirectory { get; set; } = "";
        /// <summary>Largest printed size of the chart image, in inches.</summary>
        internal int ChartPrintMaxWidth { get; set; } = 7;
        internal int ChartPrintMaxHeight { get; set; } = 9;

        /// <summary>TempDirectory as a real path: the image files are written by GDI+, which maps no backslashes.</summary>
        private string TempDir
        {
            // An empty TempDirectory falls back to the user's temp folder.
            get { return (TempDirectory.Length > 0 ? TempDirectory : Path.GetTempPath()).Replace('\\', Path.DirectorySeparatorChar); }
        }

        internal bool ShowCloseButton
        {
            get { return _btnClose.Visible; }
            set { _btnClose.Visible = value; }
        }

        internal bool ShowFontDropDownList
        {
            get { return _cboFont.Visible; }
            set { _cboFont.Visible = value; }
        }

        /// <summary>"Bar Chart" or "Pie Chart"; a loaded chart is redrawn in the new type.</summary>
        internal string ChartType
        {
            get { return _chartType; }
            set
            {
                // Any value other than "Pie Chart" gives a bar chart.
                _chartType = value == PIE_CHART ? PIE_CHART : BAR_CHART;
                // Stops the combo's change handler from setting ChartType again and drawing the
                // chart twice.
                _isLoading = true;
                _cboType.Text = _chartType;
                _isLoading = false;
                if (_chartTbl != null)
                    ReloadChart();
            }
        }

        public ctrlCharts()
        {
            Size = new Size(880, 540);
            _tools = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            _cboType = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            _cboType.Items.AddRange(new object[] { BAR_CHART, PIE_CHART });
            _cboType.Text = BAR_CHART;
            _cboFont = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            _cboFont.Items.AddRange(new object[] { "Small Font", "Medium Font", "Large Font" });
            _cboFont.Text = "Medium Font";
            _btnPrint = new ToolStripDropDownButton("Print");
            _btnSave = new ToolStripButton("Save Image");
            _btnCopy = new ToolStripButton("Copy");
            _btnClose = new ToolStripButton("Close") { Alignment = ToolStripItemAlignment.Right };
            _tools.Items.AddRange(new ToolStripItem[] { _cboType, _cboFont, new ToolStripSeparator(), _btnPrint, _btnSave, _btnCopy, _btnClose });

            _lblTitle = new Label { Dock = DockStyle.Top, Height = 28, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Arial", 12f, FontStyle.Bold), BackColor = Color.White };
            _lblSubTitle = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Arial", 9f, FontStyle.Italic), BackColor = Color.White };
            _barChart = new ctrlChartBar { Dock = DockStyle.Fill, BackColor = Color.White };
            _pieChart = new ctrlChartPie { Dock = DockStyle.Fill, BackColor = Color.White, Visible = false };

            BackColor = Color.White;
            // The last added control docks first, so the toolbar sits at the very top, then the
            // title, then the filter line, and the chart fills the rest.
            Controls.Add(_barChart);
            Controls.Add(_pieChart);
            Controls.Add(_lblSubTitle);
            Controls.Add(_lblTitle);
            Controls.Add(_tools);

            // A user's choice goes through ChartType, which does the redraw.
            _cboType.SelectedIndexChanged += (s, e) => { if (!_isLoading) ChartType = _cboType.Text; };
            // Before any LoadChart there is no table, so a font change draws nothing.
            _cboFont.SelectedIndexChanged += (s, e) => { if (!_isLoading && _chartTbl != null) ReloadChart(); };
            _btnSave.Click += btnSave_Click;
            _btnCopy.Click += btnCopy_Click;
            // Closes the whole hosting form; does nothing when the control sits on no form.
            _btnClose.Click += (s, e) => { if (ParentForm != null) ParentForm.Close(); };
            _barChart._RequestLogError += LogError;
            _pieChart._RequestLogError += LogError;
            _pieChart._RequestCreateTempFile += pieChart_RequestCreateTempFile;
        }

        internal void LoadChart(ref DataTable dtTbl, string displayTextField, string valueField, string barColor, bool sortByGroupFld, int numDecimals, string chartTitle,
                                string calculationType, bool excludeEmptyValues, bool includeCountsOnLegend, bool countsExcludeZeros, bool calculateByFullTotal,
                                string sortByValueTotal, string chartType, string displayFilterText = "", bool includePercentsAndTotal = true)
        {
            try
            {
                // The caller's table is held, not copied; later type and font changes redraw from
                // it.
                _chartTbl = dtTbl;
                _displayTextField = displayTextField;
                _valueField = valueField;
                _barColor = barColor;
                _sortByGroup = sortByGroupFld;
                _numDecimals = numDecimals;
                _chartTitle = chartTitle;
                _calculationType = calculationType;
                _excludeEmptyValues = excludeEmptyValues;
                _includeCountsOnLegend = includeCountsOnLegend;
                _countsExcludeZeros = countsExcludeZeros;
                _calculateByFullTotal = calculateByFullTotal;
                _sortByValueTotal = sortByValueTotal;
                _filterText = displayFilterText;
                _includePercentsAndTotal = includePercentsAndTotal;
                _lblTitle.Text = chartTitle;
                _lblSubTitle.Text = displayFilterText;
                // This flag also decides whether CreateChartImage leaves room for the filter line.
                _lblSubTitle.Visible = displayFilterText.Length > 0;
                FillPrintMenu();
                // Setting the type draws the chart.
                ChartType = chartType;
            }
            catch (Exception ex)
            {
                // Errors go only to the listener; nothing is thrown to the caller.
                LogError("Load Chart", ex.Message + "\r\n" + ex.ToString());
            }
        }

        /// <summary>Empties the Print menu of chart reports.</summary>
        internal void ClearPrintMenu()
        {
            // Handlers are detached before the items are dropped, so the old items keep no link to
            // this control.
            foreach (ToolStripItem item in _btnPrint.DropDownItems)
                item.Click -= PrintMenuItem_Click;
            _btnPrint.DropDownItems.Clear();
        }

        private void ReloadChart()
        {
            // A local is passed by ref, so a table replaced by the chart does not overwrite
            // _chartTbl.
            DataTable tbl = _chartTbl;
            // Small is 8 pt, Large is 11 pt, and anything else is 9 pt.
            float fontSize = _cboFont.Text.StartsWith("Small") ? 8f : _cboFont.Text.StartsWith("Large") ? 11f : 9f;
            bool isPie = _chartType == PIE_CHART;

            _barChart.Visible = !isPie;
            _pieChart.Visible = isPie;
            if (isPie)
            {
                _pieChart.Font = new Font("Arial", fontSize);
                _pieChart.LoadChart(ref tbl, _displayTextField, _valueField, _sortByGroup, _numDecimals, _chartTitle, _calculationType, _excludeEmptyValues,
                                    _includeCountsOnLegend, _countsExcludeZeros, _calculateByFullTotal, _sortByValueTotal, _cboFont.Text, _includePercentsAndTotal);
            }
            else
            {
                _barChart.Font = new Font("Arial", fontSize);
                _barChart.LoadChart(ref tbl, _displayTextField, _valueField, _sortByGroup, _numDecimals, _chartTitle, _calculationType, _excludeEmptyValues,
                                    _includeCountsOnLegend, _countsExcludeZeros, _calculateByFullTotal, _sortByValueTotal, _cboFont.Text, _includePercentsAndTotal, _barColor);
            }
        }

        private void FillPrintMenu()
        {
            ArrayList sngList = null;
            ArrayList rptList = null;

            ClearPrintMenu();
            // The chart reports are the system reports marked as printing charts.
            if (gBase.ActiveReports(ref sngList, ref rptList, gBase._tblSysSettings, true))
            {
                foreach (string reportName in rptList)
                    _btnPrint.DropDownItems.Add(reportName, null, PrintMenuItem_Click);
            }
            // With no chart reports, Print stays disabled.
            _btnPrint.Enabled = _btnPrint.DropDownItems.Count > 0;
        }

        private void PrintMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Bitmap bmp = CreateChartImage(true);
                if (bmp == null)
                    return;
                // One row: the title, the filter text and the chart picture.
                DataTable chartTbl = new DataTable(ChartTableName);
                // Two equal non-empty field names make Columns.Add throw; the error is logged and
                // nothing prints.
                chartTbl.Columns.Add(ChartTitleField, typeof(string));
                chartTbl.Columns.Add(ChartSubTitleField, typeof(string));
                chartTbl.Columns.Add(ChartImageField, typeof(byte[]));
                using (MemoryStream ms = new MemoryStream())
                {
                    // The report gets the picture as PNG bytes in the byte[] column.
                    bmp.Save(ms, ImageFormat.Png);
                    chartTbl.Rows.Add(_chartTitle, _filterText, ms.ToArray());
                }
                bmp.Dispose();
                // The report to print is the clicked menu item's text.
                _RequestPrintData?.Invoke(ref chartTbl, _chartTitle, ((ToolStripItem)sender).Text);
            }
            catch (Exception ex)
            {
                LogError("Print Chart", ex.Message + "\r\n" + ex.ToString());
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Bitmap bmp = CreateChartImage(false);
                if (bmp == null)
                    return;
                string name = _chartTitle.Length > 0 ? _chartTitle : "Chart";
                // For example, "Sales/Region" becomes "Sales_Region.bmp", so a given title always
                // maps to the same path.
                foreach (char c in Path.GetInvalidFileNameChars())
                    name = name.Replace(c, '_');
                string filePath = Path.Combine(TempDir, name + ".bmp");
                bmp.Save(filePath, ImageFormat.Bmp);
                bmp.Dispose();
                // The listener gets the path only after the file is written.
                _RequestSaveChartBitmap?.Invoke(filePath);
            }
            catch (Exception ex)
            {
                LogError("Save Image", ex.Message + "\r\n" + ex.ToString());
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Bitmap bmp = CreateChartImage(false);
                if (bmp != null)
                    Clipboard.SetImage(bmp);
            }
            catch (Exception ex)
            {
                LogError("Copy Image To Clipboard", ex.Message + "\r\n" + ex.ToString());
            }
        }

        /// <summary>
        /// The shown chart as a picture with the title (and filter text) above it; for printing it
        /// is scaled down to fit ChartPrintMaxWidth x ChartPrintMaxHeight inches.
        /// </summary>
        private Bitmap CreateChartImage(bool fitToPrintSize)
        {
            Bitmap bmp = null;
            // With these label heights the header band is 28 pixels, or 48 with the filter line
            // shown.
            int titleHeight = _lblTitle.Height + (_lblSubTitle.Visible ? _lblSubTitle.Height : 0);
            try
            {
                Panel panel = _chartType == PIE_CHART ? _pieChart.Panel1 : _barChart.Panel1;
                bmp = _chartType == PIE_CHART ? _pieChart.CreateBitmapFromPanel(titleHeight) : _barChart.CreateBitmapFromPanel(titleHeight);
                if (bmp == null)
                {
                    LogError("Create Image", "The chart could not be drawn.");
                    return null;
                }
                // Mono draws the panel without its bars, labels and pie: they are drawn one by
                // one over it (where the panel drew them already, they land on themselves).
                for (int i = panel.Controls.Count - 1; i >= 0; i--)
                {
                    Control ctl = panel.Controls[i];
                    if (ctl.Visible && ctl.Width > 0 && ctl.Height > 0)
                        ctl.DrawToBitmap(bmp, new Rectangle(ctl.Left, ctl.Top + titleHeight, ctl.Width, ctl.Height));
                }
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // The band is blanked first, so the title text is drawn once, on white.
                    g.FillRectangle(Brushes.White, 0, 0, bmp.Width, titleHeight);
                    StringFormat fmt = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                    g.DrawString(_lblTitle.Text, _lblTitle.Font, Brushes.Black, new RectangleF(0, 0, bmp.Width, _lblTitle.Height), fmt);
                    if (_lblSubTitle.Visible)
                        g.DrawString(_lblSubTitle.Text, _lblSubTitle.Font, Brushes.Black, new RectangleF(0, _lblTitle.Height, bmp.Width, _lblSubTitle.Height), fmt);
                }
            }
            catch (Exception ex)
            {
                LogError("Create Image", ex.Message + "\r\n" + ex.ToString());
                // Every caller treats null as "stop", so a failed image ends the action after the
                // error is logged.
                return null;
            }

            if (fitToPrintSize)
            {
                try
                {
                    // The chart is drawn in screen pixels.
                    float dpiX, dpiY;
                    using (Graphics g = CreateGraphics())
                    {
                        dpiX = g.DpiX;
                        dpiY = g.DpiY;
                    }
                    // At 96 dpi the limit is 672 x 864 pixels; a 1000 x 500 image gives min(0.672,
                    // 1.728) = 0.672, or 672 x 336.
                    double scale = Math.Min(ChartPrintMaxWidth * dpiX / bmp.Width, ChartPrintMaxHeight * dpiY / bmp.Height);
                    // Only shrinks: an image already within the limits keeps its pixels.
                    if (scale < 1.0)
                    {
                        // Keeps each side at least 1 pixel for very thin images.
                        Bitmap small = new Bitmap(bmp, Math.Max(1, (int)(bmp.Width * scale)), Math.Max(1, (int)(bmp.Height * scale)));
                        bmp.Dispose();
                        bmp = small;
                    }
                }
                catch (Exception ex)
                {
                    // A failed resize still returns the full-size image.
                    LogError("Resize Image", ex.Message + "\r\n" + ex.ToString());
                }
            }
            return bmp;
        }

        private void pieChart_RequestCreateTempFile(ref string tempFileName, string fileExt)
        {
            try
            {
                // A new name each time: the shown pie keeps its file open.
                tempFileName = Path.Combine(TempDir, "Chart_" + Guid.NewGuid().ToString("N") + fileExt);
            }
            catch (Exception ex)
            {
                tempFileName = "";
                LogError("Create Image File", ex.Message + "\r\n" + ex.ToString());
            }
        }

        private void LogError(string sourceAction, string errorMessage)
        {
            // With no listener attached, errors are dropped without a trace.
            _RequestLogError?.Invoke(sourceAction, errorMessage);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The charts are closed before the base dispose, while their controls still exist.
                _barChart.CloseControl();
                _pieChart.CloseControl();
            }
            base.Dispose(disposing);
        }
    }
}
