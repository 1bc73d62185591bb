using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using static Microsoft.VisualBasic.CompilerServices.ProjectData;

namespace BaseCode6
{
    /// <summary>
    /// A PrintDocument that lays out a DataGridView as monthly calendar pages. Wide grids are split
    /// into page-wide bands of columns, and the page count grows as rows overflow or meet a
    /// page-break tag.
    /// </summary>
    internal class cPrintCalendar : PrintDocument
    {
        // Global variable declarations.
        // Default values are set in sub New().

        private bool _printGridLines;            // If True, print with grid lines

        private string _reportTitle;             // Print this title in Title font and center on each page

        private string _reportTitlePrepend;      // Prepend this value to the month name and year
        private string _reportTitleAppend;       // Append this value to the month name and year

        private Font _gridFont;                  // Font for printing the grid
        private object _titleFont;               // Font for printing title
        private object _columnFont;              // Font for printing column headings

        private bool _repeatColumnHeadings;      // True to repeat column headings at top of each page
        private bool _repeatTitle;               // True to repeat report title at top of each page
        private bool _compressToPage;            // True to reduce font size to force all columns to print
        private bool _useGridFormatting;         // If True, print fonts and colors from the grid

        private string _footerText;              // Footer definition
                                                 // Use pipe |character delimit for left, center and right sections.

        private string[] _footerAry;             // Saves footer info here
        private int _startMonth;                 // Blotter starting month
        private int _startYear;                  // Blotter starting year
        private int _curMonth;                   // Current month blotter is on, saved here for multi-page
        private int _curYear;                    // Current year blotter is on, saved here for multi-page

        private DataGridView _dataGridView;      // Holds the object with the data to print

        private string _delimPipe;               // Token delimiter used in Break-a-string

        private string _newPageTag;              // tag to forced page break in DataGrid
        private int _pageCount;                  // current page number
        private short _pagesHigh;                // # of page rows budgeted = 1
        private short _pagesWide;                // # of page columns budgeted = 1
        private double _rowHeight;               // measured average 1-row high for this font
        private short[,] _columnRange;           // bounding columns for each page column
        private short _columnFrom;               // calculated column from pointer for this page
        private short _columnTo;                 // calculated column to pointer for this page
        private short _rowFrom;                  // regulates # of rows budgeted
        private short _rowTo;                    //  ditto
        private double _xScale;                  // used to adjust column widths
        private double _yScale;                  //  ditto
        private int _colCount;                   // total # of columns to print

        private string[] _colHeadings;
        private int[] _colWidths;                // column widths
        private int[] _rowHeights;               // row heights

        private double _titleHeight;              // total height of title text
        private double _footerHeight;             // total height of footer text

        private HorizontalAlignment[] _horizAlign;  // alignments for column headings
        private Font _saveGridFont;              // save user font request for remap
        private double _pageWidth;               // selected printer page width
        private double _pageHeight;              // selected printer page height
        private bool _isPrintingNewPage;         // flags sub if new page being printed (calendar format)
        private double _minHeight;               // calclated min height of a row
        private double _defaultTextHeight;       // default height of printed text, factors in underlines and spacing
        private string _myName;                  // name of procedure or function for error handling

        // Public properties
        internal DataGridView DataGridView
        {
            get
            {
                return _dataGridView;
            }

            set
            {
                _dataGridView = value;
            }
        }

        internal bool RepeatTitle
        {
            get
            {
                return _repeatTitle;
            }

            set
            {
                _repeatTitle = value;
            }
        }

        internal bool CompressToPage
        {
            get
            {
                return _compressToPage;
            }

            set
            {
                _compressToPage = value;
            }
        }

        internal bool RepeatColumnHeadings
        {
            get
            {
                return _repeatColumnHeadings;
            }

            set
            {
                _repeatColumnHeadings = value;
            }
        }

        internal bool PrintGridLines
        {
            get
            {
                return _printGridLines;
            }

            set
            {
                _printGridLines = value;
            }
        }

        internal string ReportTitle
        {
            get
            {
                return _reportTitle;
            }

            set
            {
                _reportTitle = value.Replace("_", " ");     // replace underlines with spaces
            }
        }

        internal string ReportTitlePrePend
        {
            get
            {
                return _reportTitlePrepend;
            }

            set
            {
                _reportTitlePrepend = value;
            }
        }

        internal string ReportTitleAppend
        {
            get
            {
                return _reportTitleAppend;
            }

            set
            {
                _reportTitleAppend = value;
            }
        }

        internal string FooterText
        {
            get
            {
                return _footerText;
            }

            set
            {
                _footerText = value;
                // A footer made only of pipes and blanks is treated as no footer. It leaves a
                // single empty part, so the footer loop prints nothing.
                if (_footerText.Replace(_delimPipe, "").Trim().Length > 0)
                {
                    _footerAry = _footerText.Split(Conversions.ToChar(_delimPipe));
                }
                else
                {
                    _footerAry = new string[1];
                    _footerAry[0] = "";
                    _footerText = "";
                }
            }
        }

        internal Font GridFont
        {
            get
            {
                return _gridFont;
            }

            set
            {
                _gridFont = value;
            }
        }

        internal Font TitleFont
        {
            get
            {
                return (Font)_titleFont;
            }

            set
            {
                _titleFont = value;
            }
        }

        internal int StartMonth
        {
            set
            {
                _startMonth = value;
            }
        }

        internal int StartYear
        {
            set
            {
                _startYear = value;
            }
        }

        // Main procedure and properties to be edited before printing
        internal cPrintCalendar(DataGridView DataGridViewToPrint)
        {
            this.Disposed += new System.EventHandler(AnyPrintCalendar_Disposed);
            this.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintDocPage);
            this.BeginPrint += new System.Drawing.Printing.PrintEventHandler(BeginDocPrint);

            // Set up defaults.
            // Most defaults will use values specified in (Print Properties).

            _printGridLines = true;                                         // Default to print with gridlines

            _reportTitle = "";                                              // Defaults to no title

            _reportTitlePrepend = "";
            _reportTitleAppend = "";

            _gridFont = new Font("Arial", 9.0f, FontStyle.Regular);         // Need fonts
            _titleFont = new Font("Arial", 12.0f, FontStyle.Bold);
            _columnFont = new Font("Arial", 10.0f, FontStyle.Bold);

            _repeatColumnHeadings = true;                                   // Default to True
            _repeatTitle = false;                                           // Default to False
            _compressToPage = false;                                        // Default to False
            _useGridFormatting = false;                                     // Default to False

            _footerText = "";                                               // Defaults to no footer
            _footerAry = null;

            _startMonth = DateAndTime.Month(DateTime.Today);        // Set initial month
            _startYear = DateAndTime.Year(DateTime.Today);          // Set initial year
            _curMonth = 0;                                          // To be determined at document printing
            _curYear = 0;

            // define other constants for this class

            _dataGridView = null;                                   // Make sure user fills in this object.

            _delimPipe = "|";                               // For footer and for breaking strings.

            _newPageTag = "[[NEW PAGE]]";                   // for embedded new page commands

            // Set up values used in this class.
            // Not configurable by user.

            _pageCount = 0;                                 // Initialize current page count
            _pagesHigh = 1;                                 // budgeting values
            _pagesWide = 1;
            _rowHeight = 0.0;                               // measured height of a GUI row
            _columnRange = null;                            // edge columns for each page
            _columnFrom = 0;                                // calculated beginning column for this page
            _columnTo = 0;                                  // ditto ending column for this page
            _rowFrom = 0;                                   // calculated beginning row for this page
            _rowTo = 0;                                     // ditto ending row for this page
            _xScale = 0.0;                                  // scaling values
            _yScale = 0.0;
            _colCount = 0;                                  // count of cells to print
            _colHeadings = null;                            // array of headings to print
            _colWidths = null;                              // what the say, widths of columns to print
            _rowHeights = null;                             // ditto rows
            _titleHeight = 0.0;                             // space occupied by report title if entered
            _footerHeight = 0.0;                            // space occupied by footer if entered
            _horizAlign = null;                             // alignments for column headings
            _pageWidth = 0.0;                               // current page width
            _pageHeight = 0.0;                              // current page height
            _isPrintingNewPage = true;                      // flags if printing new page or just 
                                                            // continuing old text
            _minHeight = 0.0;                               // calculated min height of a row
            _defaultTextHeight = 0.0;                       // calculated at PrintPage with options added in

            _myName = "cPrintCalendar.";                    // error handling in procedure names


            // Establish this DataGridView as an object we can work with
            _dataGridView = DataGridViewToPrint;                            // Object that holds the data to be printed
        }

        // Shows the current print object in a preview dialog.
        // Settings must be previously set, such as font type and sizes,
        // and which DataGridView to print.

        internal void PrintPreview()
        {

            var previewDialog = new dlgPrintPreview();          // New preview dialog
            previewDialog.Document = this;                                  // Attach this printing object
            previewDialog.WindowState = FormWindowState.Maximized;          // Take up the entire screen area
            previewDialog.FormBorderStyle = FormBorderStyle.Fixed3D;        // Try to prevent resizing
            previewDialog.OpenPage();                                       // Show it

        }

        // Dispose of allocated memory
        private void AnyPrintCalendar_Disposed(object sender, EventArgs e)
        {
            _colHeadings = null;
            _colWidths = null;
            _rowHeights = null;
            _horizAlign = null;
        }

        // Print ONLY the visible columns from the DataGridView.
        // Also, this will print any gridlines, title in Title font, and column headings in Header font
        // which the user may have set in the DataGridView properties
        private void PrintDocPage(object Sender, PrintPageEventArgs e)

        {
            // Note that measurements are in 100ths of an inch.
            // We convert them to in pixels.

            double topMarginInPxl;                    // measures in pixels
            double leftMarginInPxl;
            double printAreaHeight;
            double pageCenter = 0;                 // for centering
            double leftMargin;                        // local copy of main object's properties
            int c = 0;
            int i = 0;
            int rowIndex = 0;
            string[] pArray = null;                   // allocate as string array when we get the # of columns
            string pStr = "";
            bool isNewPage = false;
            bool isZebraed = false;                // used in row highlights or flags
            bool isPink = false;
            int pStrInt = 0;                       // used in row highlights

            Font fTemp = _gridFont;                // font for the footer
            _columnFont = new Font(_gridFont.FontFamily.Name, 10.0f, FontStyle.Bold);
            DataGridViewTriState wrapMode = _dataGridView.DefaultCellStyle.WrapMode;

            try
            {
                // Set print coordinates in pixels. On a printer they are points, 72 to the
                // inch: Mono draws and measures text on a printer in points whatever the unit.
                e.Graphics.PageUnit = PrintController.IsPreview ? GraphicsUnit.Pixel : GraphicsUnit.Point;
                float dpiX = PrintController.IsPreview ? e.Graphics.DpiX : 72f;
                float dpiY = PrintController.IsPreview ? e.Graphics.DpiY : 72f;
                // Mono hands every page the same Graphics, still clipped to the last cell drawn.
                e.Graphics.ResetClip();

                if (_pageCount == 0)
                {
                    // We only need to do this the first time.  Otherwise, once done, these values are valid for
                    // the rest of the print run.

                    _colCount = GetColCount();


                    // We need to determine the scaling from the datagridview to the resultant printer page
                    // We will use the graphics objects of the two to do this.
                    // Get a Graphics object for the printer.
                    // Get a Graphics object for the DataGridView.
                    // Both are based on a DC in units of k/10,000 inch, vertical and horizontal.
                    // Comparing the vertical and horizontal conversion parameters between the two objects gives us our
                    // scaling parameters.
                    // e.Graphics.DpiX and *.DpiY are # of Pixels per Inch

                    Form ifrm = new Form();
                    var GraphicObject = ifrm.CreateGraphics();

                    // The scale is the printer DPI over the screen DPI. For example, a 600 DPI
                    // printer against a 96 DPI screen gives 6.25, which turns grid pixel widths
                    // into printer pixels.
                    if (dpiX != GraphicObject.DpiX | dpiY != GraphicObject.DpiY)

                    {
                        // In landscape the printer DPI axes are swapped, because the grid is laid
                        // out for a portrait page.
                        if (DefaultPageSettings.Landscape) // e is a control of type PrintPageEventArgs.
                        {
                            // the x and y scale for landscape will be inverted, because DataGridViews are intended for
                            // print in a portrait mode, so if the page is printen is "landscape", the scales must be altered.
                            _xScale = dpiY / GraphicObject.DpiX;
                            _yScale = dpiX / GraphicObject.DpiY;
                        }
                        else
                        {
                            _xScale = dpiX / GraphicObject.DpiX;
                            _yScale = dpiY / GraphicObject.DpiY;

                        }
                    }
                    else
                    {
                        _xScale = 1.0;
                        _yScale = 1.0;
                    }


                    // Establish scaling between DataGridView and the target printer page.

                    short[] iColFrom = new short[2] { 0, 0 }; // references by pageCount (screen datagridview pages with margins)
                var iColTo = new short[2] { 0, 0 };

                    _pagesWide = 1;
                    _pagesHigh = 1;

                    // make our best guess (by the total # of pages) of the width / height of the preview area.

                    PageSettings printerSettings = this.DefaultPageSettings;      // can have multiple sizes

                    _pageHeight = printerSettings.PaperSize.Height - (printerSettings.Margins.Top + printerSettings.Margins.Bottom);
                    _pageWidth = printerSettings.PaperSize.Width - (printerSettings.Margins.Left + printerSettings.Margins.Right);

                    // Paper sizes and margins are in hundredths of an inch. For example, 1100 −
                    // 200 = 900 hundredths at 600 DPI gives 5400 pixels.
                    _pageHeight = _pageHeight / 100 * dpiY;                        // dots per 100th in inch, to pixels
                    _pageWidth = _pageWidth / 100 * dpiX;

                    printerSettings = null;

                    double swapWidth;

                    // Screen print can be handled in the DefaultPageSettings

                    if (DefaultPageSettings.Landscape)      // works for printers and for screen draw print
                    {
                        swapWidth = _pageHeight;
                        _pageHeight = _pageWidth;
                        _pageWidth = swapWidth;
                    }

                    GraphicObject.Dispose();                                            // reset like the code above
                    ifrm.Dispose();
                    double reqColWidth = 0;

                    // shrink all columns into a page's worth
                    if (_compressToPage)
                    {

                        // The loop runs up to and including _colCount, because GetColCount returns
                        // the last index, not the count.
                        reqColWidth = 0;
                        c = _colCount;
                        i = 0;
                        for (; i <= c; i = checked(i + 1))
                        {
                            reqColWidth += _colWidths[i] * _xScale;
                        }

                        reqColWidth += 5;
                        _saveGridFont = _gridFont;
                        float iFontSize;
                        iFontSize = _saveGridFont.Size;
                        // The font shrinks by the page-to-content ratio and is then truncated to a
                        // whole point. For example, 9pt with a page of 800 and content of 1000
                        // gives 7.2, which becomes 7pt. If the result is below 1 the font is left
                        // unchanged.
                        iFontSize = (float)(iFontSize * (_pageWidth / reqColWidth));      // MR#756, PC#P00234
                        iFontSize = (float)Conversion.Int(iFontSize);             // MR#756, PC#P00234. To conform to MSOffice

                        if (iFontSize >= 1)
                        {

                            // 757 - Create a copy of the font, then change the SIZE.  We already have the style (e.g. italic) from before.
                            _gridFont = new System.Drawing.Font(_saveGridFont.FontFamily, iFontSize, _saveGridFont.Style);

                            // Both axes are scaled by the width ratio so that rows shrink in step
                            // with the columns.
                            _xScale *= (_pageWidth / reqColWidth);                                       // Adjust scaling too
                            _yScale *= (_pageWidth / reqColWidth);
                        }
                        reqColWidth = 0;                                                    // reset
                    }

                    // this part determines the maximum page budget across and down
                    // so we may start to refer to pages by column ranges of pages and row ranges of pages
                    // first pass, calc # pages across
                    // calc margins

                    iColFrom[1] = 0;                                            // test columns across
                    c = _colCount;
                    i = 0;
                    // This pass splits the visible columns into page-wide bands. A column that
                    // would push the running width past _pageWidth starts a new band. A column
                    // wider than a whole page still gets a band of its own.
                    for (; i <= c; i = checked(i + 1))                       // so we don't violate 'ByRef
                    {
                        if (_colWidths[i] > 0)
                        {
                            reqColWidth = _colWidths[i] * _xScale;             // in pixels
                            // pageCenter is borrowed here as the running width of the current
                            // band. It is reset before the title is centred.
                            if (reqColWidth + pageCenter < _pageWidth)       // defensive programming.  minor error possible
                                                                             // if column too large
                            {
                                pageCenter += reqColWidth;
                                iColTo[_pagesWide] = (short)i;
                            }
                            else
                            {
                                _pagesWide = (short)(_pagesWide + 1);
                                pageCenter = reqColWidth;
                                // The from/to arrays grow by one slot for each new band. Index 0
                                // is never used, so band n is stored at index n.
                                iColFrom = (short[])Utils.CopyArray(iColFrom, new short[_pagesWide + 1]);       // preserve values
                                iColTo = (short[])Utils.CopyArray(iColTo, new short[_pagesWide + 1]);

                                iColFrom[_pagesWide] = (short)i;
                                iColTo[_pagesWide] = (short)i;
                            }
                        }
                    }

                    var columnRange = new short[(short)(_pagesWide + 1), 2];          // from & to columns, by page across

                    int c1 = _pagesWide;
                    for (i = 1; i <= c1; i = checked(i + 1))
                    {                  // so we don't Fat 'ByRef warning
                        columnRange[i, 0] = iColFrom[i];
                        columnRange[i, 1] = iColTo[i];
                    }
                    _columnRange = columnRange;

                    // A line of text is allowed 1.2 times the font height, to leave room for
                    // underlines and spacing.
                    _defaultTextHeight = (_gridFont.Height * _yScale) * 1.2;

                    if (_reportTitle.Length > 0)
                    {
                        // defensive programming, could have multiple title fonts identified
                        _titleHeight = (Conversions.ToDouble(((_titleFont as Font).Height * _yScale) * 1.5)) + _defaultTextHeight;
                    }
                    else
                    {
                        _titleHeight = 0;
                    }

                    if (_footerText.Length > 0)
                    {
                        _footerHeight = ((_gridFont.Height - 1) * _yScale) * 1.5;
                    }
                    else
                    {
                        _footerHeight = 0;
                    }

                    _rowTo = (short)(_dataGridView.Rows.Count - 1);

                    // calc min height of a row as to how to subdivide calendar rows

                    _minHeight = _pageHeight - _titleHeight - _footerHeight - 100;
                    // A header height of 2.5 times the scaled value is reserved, which is more
                    // than the headings themselves are drawn at.
                    _minHeight -= _dataGridView.ColumnHeadersHeight * _yScale * 2.5;
                    _minHeight /= 6;
                }

                _pageCount = checked(_pageCount + 1);

                CalcPageCols();

                // First, initialize working variables.
                if (!DefaultPageSettings.Landscape)
                {
                    // In landscape the margins are taken rotated: Left serves as the top and
                    // Bottom as the left.
                    topMarginInPxl = (DefaultPageSettings.Margins.Top / 100d * dpiY);
                    leftMarginInPxl = (DefaultPageSettings.Margins.Left / 100d * dpiX);
                }
                else
                {
                    topMarginInPxl = (DefaultPageSettings.Margins.Left / 100.0 * dpiX);
                    leftMarginInPxl = (DefaultPageSettings.Margins.Bottom / 100d * dpiY);
                }

                // height in pixels of printable page
                printAreaHeight = GetBottomOfPrintablePage(_defaultTextHeight, dpiY);
                // One inch of slack is taken off the printable height as spacing before the
                // footer.
                printAreaHeight -= 100;                              // reduce 1 inch to allow for spacing

                // adjust printable page, but remember the left margin setting so the columns start in the same place always.
                leftMargin = leftMarginInPxl;

                // _curMonth and _curYear are zero only after a reset, so the starting month is
                // applied once for each print run.
                if (_curMonth == 0 | _curYear == 0)                    // Set initial month and year
                {
                    _curMonth = _startMonth;
                    _curYear = _startYear;
                }

                if (_isPrintingNewPage == true)
                {
                    // =====================================
                    // Print title, if there is one ...
                    // =====================================

                    var titleDate = DateAndTime.DateSerial(_curYear, _curMonth, 1);
                    _reportTitle = Strings.Format(titleDate, "MMMM") + " " + _curYear.ToString();

                    if (_reportTitlePrepend.Length > 0)
                    {
                        _reportTitle = _reportTitlePrepend + " " + _reportTitle;
                    }

                    if (_reportTitleAppend.Length > 0)
                    {
                        _reportTitle = _reportTitle + " " + _reportTitleAppend;
                    }

                    int wd = (int)Math.Round((double)e.Graphics.MeasureString(_reportTitle, (Font)_titleFont).Width);
                    // The title is centred within the printable width and pinned to the left
                    // margin if it is wider than the page.
                    pageCenter = (long)Math.Round(_pageWidth - wd) / 2L;
                    if (pageCenter < 0d)
                    {
                        pageCenter = 0.0;
                    }
                    e.Graphics.DrawString(_reportTitle, (Font)_titleFont, Brushes.Black, (float)(leftMarginInPxl + pageCenter), (float)topMarginInPxl);

                    topMarginInPxl = Conversions.ToDouble(topMarginInPxl + (_titleFont as Font).Height * _yScale * 1.5);

                    topMarginInPxl += _defaultTextHeight / 2;

                    leftMarginInPxl = leftMargin;

                    // print the column headings at the top just under the title line

                    var colHdrHeight = Conversions.ToSingle((_titleFont as Font).Height * _yScale * 1.5);

                    // center column heading text verticaly
                    var yPos = ((colHdrHeight - _defaultTextHeight) / 2.0);

                    // need to know column widths here.

                    short i1 = _columnFrom;
                    c = _columnTo;
                    Rectangle rect = new Rectangle();

                    for (i = i1; i <= c; i = checked(i + 1))
                    {                 // so no byRef error, or other errors

                        if (_colWidths[i] > 0)
                        {

                            rect = new Rectangle((int)Math.Round(leftMarginInPxl), (int)Math.Round(topMarginInPxl), (int)Math.Round((double)(_colWidths[i] * _xScale)), (int)Math.Round((double)colHdrHeight));

                            System.Drawing.Region region = new System.Drawing.Region(rect);
                            // Each cell is clipped to its own rectangle, so long text cannot spill
                            // into the next cell.
                            e.Graphics.Clip = region;

                            if (i == _columnTo)
                            {
                                int workint;
                                workint = rect.Width;
                                workint -= 1;
                                rect.Width = workint;
                            }

                            e.Graphics.FillRectangle(Brushes.LightGray, rect);
                            e.Graphics.DrawRectangle(Pens.Black, rect);
                        }

                        // Headings for zero-width columns still reach this point and reuse the
                        // previous rect. The left position is not moved forward for them.
                        pageCenter = AdjustAlignment(_colHeadings[i], rect.Width, e.Graphics, _horizAlign[i], (Font)_columnFont);
                        e.Graphics.DrawString(_colHeadings[i], (Font)_columnFont, Brushes.Black, (float)(leftMarginInPxl + pageCenter), (float)(topMarginInPxl + yPos));
                        // keep moving across page as columns adjusted

                        leftMarginInPxl += _colWidths[i] * _xScale;
                    }

                    // move ypos down height of column headings row

                    topMarginInPxl += colHdrHeight;
                }

                isNewPage = false;

                int r = -1;                                 // row counter for highlighting


                short r1 = _rowFrom;
                int r3 = _rowTo;
                for (rowIndex = r1; rowIndex <= r3; rowIndex = checked(rowIndex + 1))
                {             // need to know current row for dynamic font size adjustment
                    isNewPage = false;
                    leftMarginInPxl = leftMargin;                             // always sync start position

                    var r2 = _dataGridView.Rows[rowIndex];                  // for 'by ref' errors

                    // A row is given 1.5 times its scaled screen height, but never less than
                    // _minHeight.
                    _rowHeight = (r2.Height * _yScale) * 1.5;               // 4.24.18, testing hiding rows

                    if (_rowHeight < _minHeight)                           // got too short because budgeted too many days in a row
                                                                           // can happen because many lines of text wind up in one cell.
                    {
                        _rowHeight = _minHeight;
                    }

                    isZebraed = false;
                    isPink = false;

                    r = checked(r + 1);

                    // The position of a row within the page decides the shading. The first row (r
                    // == 0) can hold days carried over from the previous month, and rows from the
                    // fifth on (r >= 4) can hold days from the next month.
                    if (r <= 0) { isZebraed = true; }
                    else if (r >= 4) { isPink = true; }

                    if (r2.Visible == true & r2.IsNewRow == false)
                    {

                        // print data for one row, in multiple columns

                        pArray = new string[checked((short)unchecked(_columnTo - _columnFrom) + 1)];
                        c = 0;
                        short i1 = _columnFrom;
                        int c2 = _columnTo;

                        for (i = i1; i <= c2; i = checked(i + 1))
                        { // issue with limits

                            if (_colWidths[i] > 0 & r2.Cells.Count > i)
                            {
                                pStr = r2.Cells[i].Value != null ? r2.Cells[i].Value.ToString() : "";

                                if (i == 0)
                                {                                        // Can't be in the middle
                                    // A first-column cell equal to _newPageTag ends the page, and
                                    // that row is never drawn. The check runs against the
                                    // upper-cased text, so the tag must stay all upper case to
                                    // match.
                                    if ((pStr.ToUpper() ?? "") == (_newPageTag ?? ""))
                                    {              // hack for Month Recap
                                                   // Don't print it out
                                        if (_rowFrom == 0)
                                            _pagesHigh = 1;                     // top of page - don't increment count
                                        _rowFrom = (short)(rowIndex + 1);       // skip this row, go to next row for printing
                                        _pagesHigh = (short)(_pagesHigh + 1);

                                        isNewPage = true;                         // break current page, do this one first

                                        // Each forced break moves the calendar on to the next
                                        // month and rolls the year over after month 12. The next
                                        // page's title is built from this pair, so it names the
                                        // following month.
                                        _curMonth = checked(_curMonth + 1);
                                        if (_curMonth > 12)
                                        {
                                            _curMonth = 1;
                                            _curYear = checked(_curYear + 1);
                                        }

                                        _isPrintingNewPage = true;
                                        break;
                                    }
                                }

                                var pStrWidth = (int)Math.Round(_colWidths[i] * _xScale);
                                // The cell text is re-wrapped in place to fit the column. The
                                // returned row height is not used, so _rowHeight stays the same.
                                AdjustRowHeight(ref pStr, ref pStrWidth, e.Graphics, _gridFont, _rowHeight);

                                pArray[c] = pStr;
                                c = checked(c + 1);
                            }
                        }                                              // next column i

                        // if we encountered a forced page break, do it.
                        if (isNewPage == true) { break; }               // for r

                        // The row did not fit, so this page ends here. The same row starts the
                        // next page, and _isPrintingNewPage is cleared, so that continuation page
                        // gets no title and no column headings. A row that is first on its page
                        // is printed here anyway, so a row taller than a page cannot repeat.
                        if ((_rowHeight + topMarginInPxl) >= printAreaHeight & rowIndex > r1) // for r   // toss it 
                        {
                            // _pagesHigh is reset to 1 only when the first break comes from the
                            // top of the data. It then grows once for every page that follows.
                            if (_rowFrom == 0)
                                _pagesHigh = 1;                         // top of page - don't increment count
                            _rowFrom = (short)rowIndex;                 // this row starts the next page
                            _pagesHigh = (short)(_pagesHigh + 1);

                            isNewPage = true;                             // print a new page
                            _isPrintingNewPage = false;

                            break;
                        }

                        // This drawing loop must apply the same filter as the wrapping loop above,
                        // or the pArray slots will pair up with the wrong columns.
                        c = 0;

                        short i2 = _columnFrom;
                        int c3 = _columnTo;
                        for (i = i2; i <= c3; i = checked(i + 1))
                        {                  // so don't get byref warning

                            if (_colWidths[i] > 0 & r2.Cells.Count > i)
                            {
                                pStr = pArray[c];
                                c = checked(c + 1);

                                Rectangle rect = new Rectangle((int)Math.Round(leftMarginInPxl), (int)Math.Round(topMarginInPxl), (int)Math.Round((double)(_colWidths[i] * _xScale)), (int)Math.Round(_rowHeight));
                                System.Drawing.Region region = new System.Drawing.Region(rect);
                                e.Graphics.Clip = region;

                                // The last column and the last row are drawn one pixel smaller, so
                                // their right and bottom borders fall inside the clip region and
                                // still show.
                                if (i == _columnTo | i == (_dataGridView.Columns.Count - 1))
                                {
                                    int workint;
                                    workint = rect.Width;
                                    workint -= 1;
                                    rect.Width = workint;
                                }

                                if (rowIndex == _rowTo | r2.Index == (_dataGridView.Rows.Count - 1))
                                {    // for last row
                                    int workint;
                                    workint = rect.Height;
                                    workint -= 1;
                                    rect.Height = workint;
                                }

                                // if row is numbered, and it's high or low, highlight it
                                string pStrNum = pStr;
                                // Only the first line of a wrapped cell is tested as the day
                                // number.
                                if (pStrNum.Contains("\r\n"))
                                {
                                    pStrNum = pStr.Substring(0, pStrNum.IndexOf("\r\n"));
                                }
                                pStrInt = 1;
                                if (Versioned.IsNumeric(pStrNum))
                                {
                                    pStrInt = int.Parse(pStrNum);
                                }

                                // A cell is shaded when its leading number is over 15 in the first
                                // row, or under 15 in the fifth row or later. For example, a 30 in
                                // the first row or a 2 in the fifth row is a day from a
                                // neighbouring month. Text that is not numeric counts as 1, and an
                                // exact 15 is never shaded.
                                if ((isZebraed == true & pStrInt > 15 & r == 0) | (isPink == true & pStrInt < 15 & r >= 4))
                                {
                                    e.Graphics.FillRectangle(Brushes.WhiteSmoke, rect);
                                }

                                e.Graphics.DrawRectangle(Pens.Black, rect);

                                pageCenter = AdjustAlignment(pStr, rect.Width, e.Graphics, HorizontalAlignment.Left, _gridFont);

                                e.Graphics.DrawString(pStr, _gridFont, Brushes.Black, (float)(leftMarginInPxl + pageCenter), (float)topMarginInPxl);

                                // keep moving across page as columns adjusted
                                leftMarginInPxl += _colWidths[i] * _xScale;

                            }
                        }                                              // next column i

                        // advance printer to next row position any way we got here.
                        topMarginInPxl += _rowHeight;

                    }                                              // vis IsNewRow

                }                                                  // next row

                // Printing stops once the page count reaches _pagesHigh times _pagesWide.
                // _pagesHigh grows by one at each forced break or overflow, so the total page
                // budget expands as the rows are laid out.
                if (_pageCount >= (short)unchecked(_pagesHigh * _pagesWide))
                {
                    e.HasMorePages = false;

                    // _saveGridFont is set only when CompressToPage ran, and the user's font is
                    // restored only after the last page.
                    if (_compressToPage)
                    {
                        _gridFont = _saveGridFont;               // restore user font
                    }
                }
                else
                {
                    e.HasMorePages = true;
                }

                // =============================================
                // Print footer, if any ...
                // =============================================

                if (_footerText.Length == 0)
                    return;

                // The footer sits one and a half text lines above the bottom limit.
                topMarginInPxl = GetBottomOfPrintablePage(_defaultTextHeight, dpiY);
                topMarginInPxl -= _defaultTextHeight * 1.5;

                int j;
                string curFooter = "";
                // The page is split into three footer slots. Array element 0 is left-aligned, 1 is
                // centred, and 2 or more are right-aligned and share the third slot.
                var footerWidth = _pageWidth / 3.0 - 2;                   // divide page into 3 parts, after we get possible margins
                var footerAlign = HorizontalAlignment.Left;             // show footer text status param

                int footerFontSize = (int)Math.Round((double)(_gridFont.Size));   // test for safety of fit
                // Footer text is capped at 8pt.
                if (footerFontSize > 8) { footerFontSize = 8; }
                fTemp = new System.Drawing.Font(_gridFont.FontFamily.Name, footerFontSize, FontStyle.Regular);

                var iArrUBound = _footerAry.GetUpperBound(0);

                for (j = 0; j <= iArrUBound; j = checked(j + 1))
                {             // so don't get byRef error
                    if (_footerAry[j].Length > 0)
                    {
                        curFooter = GetFooterValue(_footerAry[j], _pageCount);
                        Rectangle rect;
                        switch (j)
                        {
                            case 0:
                            {
                                leftMarginInPxl = leftMargin;
                                rect = new Rectangle((int)Math.Round(leftMarginInPxl), (int)Math.Round(topMarginInPxl), (int)Math.Round(footerWidth), (int)Math.Round(_footerHeight + 30));
                                
                                footerAlign = HorizontalAlignment.Left;
                                break;
                            }

                            case 1:
                            {
                                leftMarginInPxl = leftMargin + footerWidth;
                                rect = new Rectangle((int)Math.Round(leftMarginInPxl), (int)Math.Round(topMarginInPxl), (int)Math.Round(footerWidth), (int)Math.Round(_footerHeight + 30));

                                footerAlign = HorizontalAlignment.Center;
                                break;
                            }

                            default:
                            {
                                leftMarginInPxl = leftMargin + footerWidth * 2;
                                rect = new Rectangle((int)Math.Round(leftMarginInPxl), (int)Math.Round(topMarginInPxl), (int)Math.Round(footerWidth), (int)Math.Round(_footerHeight + 30));

                                footerAlign = HorizontalAlignment.Right;
                                break;
                            }

                        }

                        System.Drawing.Region region = new System.Drawing.Region(rect);
                        e.Graphics.Clip = region;

                        pageCenter = AdjustAlignment(curFooter, rect.Width, e.Graphics, footerAlign, fTemp);

                        e.Graphics.DrawString(curFooter, fTemp, Brushes.Black, (float)(leftMarginInPxl + pageCenter), (float)topMarginInPxl);
                    }
                }                                 // next element
            }
            catch (Exception exc) when (exc != null )
            {
                SetProjectError(exc);
                gLogs.WriteErrorLog(_myName + "PrintPage Failed" + "\r\n" + exc.Message + "\r\n" + exc.ToString(), "", true);
                ClearProjectError();
            }
            
            finally
            {
                pArray = null;
            }
        }                                 // PrintDocPage


        // Calculates maximum distance a print head may travel before exceeding the printer's
        // paper. Not including the margins defined in DefaultPageSettings.
        // Returns value in dpi (dots per inch).
        private double GetBottomOfPrintablePage(double defaultRowHt, double scaleY)

        {

            double dpi = 0;

            try     // returned value in hundredths of an inch (dpi)
            {
                var printSetup = DefaultPageSettings;
                // Get the paper size for the current sheet
                double paperSize = printSetup.PaperSize.Height;
                // Get the marging for the bottom of the sheet
                double marginFromBottom = printSetup.Margins.Bottom;                 // in 100ths in to bottom margin
                // The bottom margin is raised to at least three-quarters of an inch. In landscape
                // the left margin is used as it stands.
                if (marginFromBottom < 75)
                {                         // Brother's machines have a (min) 
                                          // bottom margin of .75 inch              
                    marginFromBottom = 75;                                       // default min 3/4 inch
                }

                // First calc may not be landscape 

                // Check if current page is landscape
                if (printSetup.Landscape)
                {
                    // If landscape, we need to use the width as the height
                    paperSize = printSetup.PaperSize.Width;
                    marginFromBottom = printSetup.Margins.Left;
                }

                dpi = (paperSize - marginFromBottom);
                dpi = dpi / 100 * scaleY;
                // Twice the row height is added back on top of the paper height minus the margin.
                dpi += (defaultRowHt * 2);                      // and one full row for a legend or one row of blank space

                printSetup = null;
            }
            catch (Exception exc) when (exc != null)
            {
                SetProjectError(exc);
                gLogs.WriteToLog(ref exc, false, "");
                ClearProjectError();
            }

            // We return dpi var

            return dpi;
        }                      // GetBottomOfPrintablePage

        private string GetFooterValue(string footerParam, int pageCount)
        {
            string footerText = footerParam;

            try
            {
                // The replacements run from the longest token down. longdatetime is swapped before
                // longdate, and shortdatetime before shortdate, so the shorter token cannot eat
                // part of the longer one.
                footerText = footerText.Replace("pageno", ("Page " + pageCount.ToString()));
                footerText = footerText.Replace("longdatetime", (DateTime.Today.ToLongDateString() + " " + DateTime.Now.ToLongTimeString()));
                footerText = footerText.Replace("longdate", DateTime.Today.ToLongDateString());
                footerText = footerText.Replace("shortdatetime", (DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()));
                footerText = footerText.Replace("shortdate", DateTime.Today.ToShortDateString());
            }
            catch (Exception exc) when (exc != null )
            {
                SetProjectError(exc);
                footerText = "";
                gLogs.WriteErrorLog(_myName + "GetFooterValue Failed" + "\r\n" + exc.Message + "\r\n" + exc.ToString(), "", false);
                ClearProjectError();
            }
            return footerText;

        }

        // adjust height to display all text
        // returns new height
        // NOTE: uses a lot of 'ByRef  so could be dangerous if not checked before making copies!

        private double AdjustRowHeight(ref string PrintString, ref int PrintWidth, Graphics GraphicObject, Font PrintFont, double singleRowHeight)
        {
            string newStr = "";
            string substr = "";
            string substrChar = "";
            double newrowheight = singleRowHeight;                  // start with this
            double res = singleRowHeight;
            try
            {
                int ctr = 0;

                // defensive programming, def treatment for #
                // Doesn't handle multiple \szObject due to word wrap (yet)

                var workStr = PrintString.Replace("#", "@@");                   // developer substitute
                workStr = workStr.Replace("\r\n", "#");                // or Environment.NewLine

                // Text that fits on one line is returned unchanged, with its original CRLFs.
                if (GraphicObject.MeasureString(workStr, PrintFont).Width > PrintWidth)
                {

                    int c = (workStr.Length - 1);

                    for (ctr = 0; ctr <= c; ctr = checked(ctr + 1))
                    {

                        substrChar = workStr.Substring(ctr, 1); //    so no 'byref error

                        if (substrChar == "#")
                        {                         // look no further

                            if (newStr.Length > 0 & (!newStr.EndsWith("\r\n")))
                            {
                                newStr = (newStr + "\r\n");
                            }
                            newStr = (newStr + substr + "\r\n");
                            newrowheight = (newrowheight + singleRowHeight);

                            substr = "";
                        }
                        else
                        {

                            substr = (substr + substrChar);               // otherwise we get errors with the \rn

                        }

                        if (substr.Length > 0)
                        {                             // not '>0 may be line with only CR at end
                            if (GraphicObject.MeasureString(substr, PrintFont).Width > PrintWidth)
                            {

                                // Let's see if we can work at it
                                if (substr.Contains(" "))
                                {

                                    // On overflow, everything up to the last space is flushed as a
                                    // line and the rest carries on. Only that prefix is taken off
                                    // the front.
                                    int usePos = substr.LastIndexOf(" ");
                                    string replWord = substr.Substring(0, usePos);  // don't need trim
                                    substr = substr.Substring(usePos).Trim();
                                    if (!newStr.EndsWith("\r\n"))
                                    {
                                        newStr = (newStr + "\r\n" + replWord);
                                    }
                                    else if (newStr.Length > 0)
                                    {
                                        newStr = (newStr + replWord);
                                    }
                                    else
                                    {
                                        newStr = replWord;
                                    }
                                    newrowheight += singleRowHeight;
                                }
                                else
                                {

                                    // Couldn't fix it, so flush line
                                    if (!newStr.EndsWith("\r\n"))
                                    {
                                        newStr = (newStr + "\r\n" + substr);
                                    }
                                    else if (newStr.Length > 0)
                                    {
                                        newStr = (newStr + substr);
                                    }
                                    else
                                    {
                                        newStr = substr;
                                    }
                                    newrowheight += singleRowHeight;
                                    substr = "";                                // flush last line
                                }
                            }
                        }
                    }                   // next iStr

                    // dont lose last few 
                    if (substr.Length > 0)
                    {                                 // flush 
                        newStr = (newStr + "\r\n" + substr);
                    }
                }
                else
                {
                    newStr = PrintString;                               // no change
                }

                PrintString = newStr.Replace("@@", "#");
                res = newrowheight;                                       // in hundredths

            }
            catch (Exception exc) when (exc != null)
            {
                SetProjectError(exc);
                res = singleRowHeight;
                gLogs.WriteErrorLog(_myName + "AdjustRowHeight Failed" + "\r\n" + exc.Message + "\r\n" + exc.ToString(), "", false);
                ClearProjectError();
            }

            return res;
        }

        // centers string in width (and any horiz space)
        private double AdjustAlignment(string PrintString, int PrintWidth, Graphics GraphicObject, HorizontalAlignment HorizAlignment, Font PrintFont)
        {
            double res = 0;
            try
            {

                if (HorizAlignment != HorizontalAlignment.Left)
                {
                    res = GraphicObject.MeasureString(PrintString, PrintFont).Width;
                    res = PrintWidth - res;
                    if (res < 0d)
                    {
                        res = 0.0;                                             // can't happen
                    }

                    if (HorizAlignment == HorizontalAlignment.Center)
                    {
                        // Centring halves the leftover width, rounded to whole pixels. Right
                        // alignment uses the full leftover, and left alignment is always 0.
                        res = (long)Math.Round(res) / 2L;
                    }
                }
            }
            catch (Exception exc) when (exc != null)
            {
                SetProjectError(exc);
                res = 0;
                gLogs.WriteErrorLog(_myName + "AdjustAlignment Failed" + "\r\n" + exc.Message + "\r\n" + exc.ToString(), "", false);
                ClearProjectError();
            }
            return res;
        }
        // Sub CalcPageCols
        // Calcs starting column and row based on pageCount.
        // Called from PrintPage when page count changes.
        private void CalcPageCols()
        {
            // Pages are numbered from 1 and run across before down. For example, with _pagesWide =
            // 2, page 3 gives pageMod 1 and pageRow 2, and page 4 gives pageMod 0, which is turned
            // into column band 2 of row 2.
            short pageMod = (short)(_pageCount % _pagesWide);         // remainder
            short pageRow = (short)Math.Round(Conversion.Int((double)(_pageCount) / _pagesWide));   // vertical page #

            try
            {

                if (pageMod == 0)
                {
                    pageMod = _pagesWide;
                }
                else
                {
                    pageRow = (short)(pageRow + 1);
                }


                // _columnRange is indexed from 1. Band 0 is never filled, so pageMod must always
                // fall between 1 and _pagesWide.
                _columnFrom = _columnRange[pageMod, 0];
                _columnTo = _columnRange[pageMod, 1];
                _rowTo = (short)(_dataGridView.Rows.Count - 1);
            }
            catch (Exception exc) when (exc != null)
            {
                SetProjectError(exc);
                gLogs.WriteErrorLog(_myName + "CalcPageCols Failed" + "\r\n" + exc.Message + "\r\n" + exc.ToString(), "", false);
                ClearProjectError();
            }
        }                                                               // CalcPageCols

        // Called once at beginning of print sequence.  Gets # of columns,
        // allocates storage for the column headings, widths, and font
        private int GetColCount()
        {
            // This returns the last column index, not the count. Hidden and zero-width columns get
            // a width of 0, and the print loops skip them.
            int UBound = _dataGridView.Columns.Count - 1;                          // count of cells we are to print
            _colHeadings = new string[UBound + 1];
            _colWidths = new int[UBound + 1];
            _horizAlign = new HorizontalAlignment[UBound + 1];
            try
            {

                for (int ctr = 0, loopTo = UBound; ctr <= loopTo; ctr = checked(ctr + 1))
                {

                    if (_dataGridView.Columns[ctr].Visible)
                    {
                        _colWidths[ctr] = _dataGridView.Columns[ctr].Width;

                        // added 01.04.19, testing possible column width = 0 problem.
                        if (_colWidths[ctr] > 0)
                        {

                            // The grid alignment is held in the HorizontalAlignment array only
                            // long enough to be mapped to Left, Right or Center. Hidden columns
                            // keep the raw value.
                            _horizAlign[ctr] = (HorizontalAlignment)_dataGridView.Columns[ctr].DefaultCellStyle.Alignment;

                            switch ((DataGridViewContentAlignment)_horizAlign[ctr])
                            {
                                case DataGridViewContentAlignment.TopLeft:
                                case DataGridViewContentAlignment.MiddleLeft:
                                case DataGridViewContentAlignment.BottomLeft:

                                {
                                    _horizAlign[ctr] = HorizontalAlignment.Left;
                                    break;
                                }

                                case DataGridViewContentAlignment.TopRight:
                                case DataGridViewContentAlignment.MiddleRight:
                                case DataGridViewContentAlignment.BottomRight:

                                {
                                    _horizAlign[ctr] = HorizontalAlignment.Right;
                                    break;
                                }

                                default:
                                {
                                    _horizAlign[ctr] = HorizontalAlignment.Center;
                                    break;
                                }
                            }
                            _colHeadings[ctr] = _dataGridView.Columns[ctr].HeaderText;
                        }
                    }
                    else
                    {
                        _colWidths[ctr] = 0;
                        _horizAlign[ctr] = (HorizontalAlignment)_dataGridView.Columns[ctr].DefaultCellStyle.Alignment;
                    }
                }
            }
            catch (Exception exc) when (exc != null )
            {
                SetProjectError(exc);
                gLogs.WriteErrorLog(_myName + "GetColCount Failed" + "\r\n" + exc.Message + "\r\n" + exc.ToString(), "", false);
                ClearProjectError();
            }
            return UBound;
        }

        // Called when page count is zero.  Returns # of rows
        private int GetRowCount()
        {
            int UBound = _dataGridView.Rows.Count - 1;                              // row count to print

            _rowHeights = new int[UBound + 1];                               // constant for any row

            try
            {

                for (int ctr = 0, loopTo = UBound - 1; ctr <= loopTo; ctr = checked(ctr + 1))
                {

                    if (_dataGridView.Rows[ctr].Visible)
                    {
                        _rowHeights[ctr] = _dataGridView.Rows[ctr].Height + 2;
                    }
                    else
                    {
                        _rowHeights[ctr] = 0;
                    }
                }
            }
            catch (Exception exc) when (exc != null)
            {
                SetProjectError(exc);
                gLogs.WriteErrorLog(_myName + "GetRowCount Failed" + "\r\n" + exc.Message + "\r\n" + exc.ToString(), "", false);
                ClearProjectError();
            }
            return UBound;
        }                                                     // GetRowCount

        private void ClearLocalVariables()
        {
            try
            {
                ClearProjectError();
                _pageCount = 0;
                _pagesHigh = 1;
                _pagesWide = 1;
                _rowHeight = 0.0;
                _columnRange = null;
                _columnFrom = 0;
                _columnTo = 0;
                _rowFrom = 0;
                _rowTo = 0;
                _xScale = 0.0;
                _yScale = 0.0;
                _colCount = 0;
                _colHeadings = null;
                _colWidths = null;
                _rowHeights = null;
                _titleHeight = 0.0;
                _footerHeight = 0.0;
                _horizAlign = null;
                _saveGridFont = null;
                _pageWidth = 0.0;
                _pageHeight = 0.0;
                _isPrintingNewPage = true;
                _minHeight = 0.0;
                _defaultTextHeight = 0.0;
                _curMonth = 0;
                _curYear = 0;
            }
            catch (Exception exc) when (exc != null)
            {
                SetProjectError(exc);
            }
        }

        /// <summary>
        /// All layout state is reset at the start of each print run, so a preview followed by a
        /// print starts again from page 0 and the start month.
        /// </summary>
        private void BeginDocPrint(object Sender, PrintEventArgs e)
        {
            ClearLocalVariables();
        }
    }
}
