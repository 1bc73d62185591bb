/*
 * Prints the rows of a DataGridView as a sheet of labels, one grid row per row of labels and one
 * cell per label, either to a printer or to a preview dialog. The constructor hooks BeginPrint,
 * which clears the per-job state, and PrintPage, which lays out the sheet on its first call of a
 * job and then draws one page per call. That first call works out the printable area, each label's
 * size and the number of pages. CalcPageCols picks each page's grid rows from the range left by
 * the page before, so pages must be drawn in order within one job. AdjustAlignment supplies the
 * horizontal offset of the text inside each label.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Drawing;
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Derives from PrintDocument so the same object can be handed to a preview dialog or printed
    /// directly; all drawing happens in the handlers wired in the constructor.
    /// </summary>
    class cPrintLabels : PrintDocument
    {
        //  Designed to print labels. 
        // =================================================================================================
        // GLOBAL VARIABLES
        // =================================================================================================

        private DataGridView _dataGridView = null;
        private Font _gridFont;
        //  Label measurements in inches.
        private double _labelWidth;
        private double _labelHeight;
        //  Number of columns/rows per page.
        private int _labelColumns;
        private int _labelRows;
        //  Margin measurements in inches.
        private double _marginTop;
        private double _marginBtm;
        private double _marginLeft;
        private double _marginRight;

        //  Private variables
        private Color _fontColor;
        /// <summary>
        /// Pages drawn so far in the current job; zero tells PrintDocPage to lay out the sheet
        /// before drawing, and BeginDocPrint sets it back to zero.
        /// </summary>
        private int _pageCount;
        /// <summary>
        /// Pages needed for the grid's rows at LabelRows per page; pages across stay at 1, so the
        /// job ends after _pagesHigh pages.
        /// </summary>
        private short _pagesHigh;
        private short _pagesWide;
        /// <summary>
        /// Size of one label in the current drawing units, found by splitting the printable area
        /// into LabelRows by LabelColumns.
        /// </summary>
        private double _rowHeight;
        private double _colWidth;
        /// <summary>
        /// Inclusive range of grid row indexes drawn on the current page; CalcPageCols builds each
        /// range from the previous _rowTo.
        /// </summary>
        private short _rowFrom;
        private short _rowTo;
        private double _xScale;
        private double _yScale;
        /// <summary>
        /// Printable area (paper minus margins) in drawing units, with width and height swapped in
        /// landscape.
        /// </summary>
        private double _pageWidth;
        private double _pageHeight;
        /// <summary>
        /// Prefix naming the class in error log text.
        /// </summary>
        private string _myName = "cPrintLabels.";


        // =================================================================================================
        // NEW OBJECTS/DEFAULTS
        // =================================================================================================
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

        internal Color FontColor
        {
            get
            {
                return _fontColor;
            }
            set
            {
                _fontColor = value;
            }
        }

        internal double LabelWidth
        {
            get
            {
                return _labelWidth;
            }
            set
            {
                _labelWidth = value;
            }
        }

        internal double LabelHeight
        {
            get
            {
                return _labelHeight;
            }
            set
            {
                _labelHeight = value;
            }
        }

        /// <summary>
        /// Also the number of cells read from each grid row and the switch between the two left
        /// indents in AdjustAlignment.
        /// </summary>
        internal int LabelColumns
        {
            get
            {
                return _labelColumns;
            }
            set
            {
                _labelColumns = value;
            }
        }

        /// <summary>
        /// Also the number of grid rows placed on each page.
        /// </summary>
        internal int LabelRows
        {
            get
            {
                return _labelRows;
            }
            set
            {
                _labelRows = value;
            }
        }

        /// <summary>
        /// The four margins are in inches and are written to DefaultPageSettings in hundredths when
        /// a job's first page is laid out, so a change takes effect on the next print.
        /// </summary>
        internal double MarginTopInches
        {
            get
            {
                return _marginTop;
            }
            set
            {
                _marginTop = value;
            }
        }

        internal double MarginBtmInches
        {
            get
            {
                return _marginBtm;
            }
            set
            {
                _marginBtm = value;
            }
        }

        internal double MarginLeftInches
        {
            get
            {
                return _marginLeft;
            }
            set
            {
                _marginLeft = value;
            }
        }

        internal double MarginRightInches
        {
            get
            {
                return _marginRight;
            }
            set
            {
                _marginRight = value;
            }
        }

        // =================================================================================================
        // METHODS
        // =================================================================================================
        // CONSTRUCTOR
        internal cPrintLabels(DataGridView DataGridViewToPrint)
        {
            //  Define the DataGridViewToPrint
            PrintPage += PrintDocPage;
            // BeginPrint fires before each job's first page, so the reset in ClearLocalVariables
            // makes a later run, such as printing after a preview, lay out again from page one.
            BeginPrint += BeginDocPrint;

            _dataGridView = DataGridViewToPrint;
            // Defaults describe a sheet of three columns by ten rows of 2.5 by 1 inch labels with
            // half-inch margins on every side.
            _gridFont = new Font("Arial", 10F, FontStyle.Regular);
            _labelWidth = 2.5;
            _labelHeight = 1.0;
            _labelColumns = 3;
            _labelRows = 10;
            _marginTop = 0.5;
            _marginBtm = 0.5;
            _marginLeft = 0.5;
            _marginRight = 0.5;
            _fontColor = Color.Black;
            _pageCount = 0;
            _pagesHigh = 1;
            _pagesWide = 1;
            _rowHeight = 0.0;
            _colWidth = 0.0;
            _rowFrom = 0;
            _rowTo = 0;
            _xScale = 0.0;
            _yScale = 0.0;
            _pageWidth = 0.0;
            _pageHeight = 0.0;
        }

        // PUBLIC METHODS
        internal void PrintPreview()
        {
            // Shows this document in a maximized dlgPrintPreview through its OpenPage call, then
            // disposes the dialog; any exception is logged through gLogs instead of reaching the
            // caller.
            dlgPrintPreview dlgprintpreview = new dlgPrintPreview();
            try
            {
                dlgprintpreview.Document = this;
                dlgprintpreview.WindowState = FormWindowState.Maximized;
                dlgprintpreview.FormBorderStyle = FormBorderStyle.Fixed3D;
                dlgPrintPreview dlg = dlgprintpreview;
                dlg.OpenPage();
                dlg.Dispose();
                dlg = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        // PRIVATE METHODS
        private void PrintDocPage(object Sender, PrintPageEventArgs e)
        {
            // Runs once per page: lays out the sheet on the first call of a job, then takes the
            // page's rows from CalcPageCols, draws them and sets HasMorePages.
            float NewX = 0.0f;
            float NewY = 0.0f;
            float X2 = 0.0f;
            float Y2 = 0.0f;
            var Loop_To = default(int);
            var Loop_To1 = default(int);
            int x;
            int y;
            Brush myBrush = new SolidBrush(_fontColor);
            try
            {
                //Printing graphics mode: pixels, or on a printer points, 72 to the inch (Mono
                //draws and measures text on a printer in points whatever the unit)
                e.Graphics.PageUnit = PrintController.IsPreview ? GraphicsUnit.Pixel : GraphicsUnit.Point;
                // Units per inch used to turn hundredths of an inch into drawing units: the device
                // DPI in preview, 72 when drawing in points.
                float dpiX = PrintController.IsPreview ? e.Graphics.DpiX : 72f;
                float dpiY = PrintController.IsPreview ? e.Graphics.DpiY : 72f;

                //  On the first call, page settings are calculated.
                if (_pageCount == 0)
                {
                    //Getting the target graphic (display,printer,or whatever) dpi
                    Form f = new Form();
                    Graphics dpiGraphic = f.CreateGraphics();
                    if (!(dpiX == dpiGraphic.DpiX) | !(dpiY == dpiGraphic.DpiY))
                    {
                        //NOTE: there is a .net bug about landscape printer settings and the dpi
                        if (DefaultPageSettings.Landscape)
                        {
                            _xScale = dpiY / dpiGraphic.DpiX;
                            _yScale = dpiX / dpiGraphic.DpiY;
                        }
                        else
                        {
                            _xScale = dpiX / dpiGraphic.DpiX;
                            _yScale = dpiY / dpiGraphic.DpiY;
                        }
                    }
                    else
                    {
                        _xScale = 1;
                        _yScale = 1;
                    }

                    //  Calculate this ONE time (Hard coded for 1 page wide)
                    _pagesWide = 1;
                    _pagesHigh = 1;

                    //Apply the user margin configuration  hunderdth´s of inch to pixels
                    PageSettings ps = DefaultPageSettings;
                    // Margins are held in hundredths of an inch, so 0.5 inch becomes 50.
                    ps.Margins.Top = checked((int)System.Math.Round(MarginTopInches * 100));
                    ps.Margins.Bottom = checked((int)System.Math.Round(MarginBtmInches * 100));
                    ps.Margins.Left = checked((int)System.Math.Round(MarginLeftInches * 100));
                    ps.Margins.Right = checked((int)System.Math.Round(MarginRightInches * 100));
                    // PaperSize is in hundredths of an inch too; 8.5 by 11 inch paper with
                    // half-inch margins leaves 750 by 1000.
                    _pageHeight = checked(ps.PaperSize.Height - (ps.Margins.Top + ps.Margins.Bottom));
                    _pageWidth = checked(ps.PaperSize.Width - (ps.Margins.Left + ps.Margins.Right));

                    //Converting the width and height in hunderdth of inch to pixels
                    _pageHeight = _pageHeight / 100 * dpiY;
                    _pageWidth = _pageWidth / 100 * dpiX;

                    ps = null;
                    // In landscape the two dimensions trade places so the area matches the turned
                    // page.
                    if (DefaultPageSettings.Landscape)
                    {
                        double BlankPageHeight = _pageHeight;
                        _pageHeight = _pageWidth;
                        _pageWidth = BlankPageHeight;
                    }

                    //Freeing memory
                    dpiGraphic.Dispose();
                    f.Dispose();

                    //Calculating page constants
                    _rowHeight = _pageHeight / LabelRows;
                    _colWidth = _pageWidth / LabelColumns;

                    // Calculate the number of pages high
                    var Val = _dataGridView.Rows.Count;

                    _pagesHigh = 1;
                    while (Val > 0)
                    {
                        Val = checked(Val - _labelRows);
                        if (Val > 0)
                            _pagesHigh = checked((short)(_pagesHigh + 1));
                    }
                }
                // Counted after the layout step so CalcPageCols sees 1 on the first page.
                _pageCount = checked(_pageCount + 1);

                //  Calculate the columns, and from/to rows for the page being printed
                CalcPageCols();

                //Calculating the top left corner of the print
                if (DefaultPageSettings.Landscape)
                {
                    // In landscape the origin comes from the left margin for Y and the bottom
                    // margin for X, matching the swapped page size.
                    NewY = (float)(DefaultPageSettings.Margins.Left / 100.0 * dpiX);
                    NewX = (float)(DefaultPageSettings.Margins.Bottom / 100.0 * dpiY);
                }
                else
                {
                    NewY = (float)(DefaultPageSettings.Margins.Top / 100.0 * dpiY);
                    NewX = (float)(DefaultPageSettings.Margins.Left / 100.0 * dpiX);
                }

                //  Y2 keeps the left edge of the first label in each row
                Y2 = NewX;

                // With a top margin of 50 hundredths at 72 units per inch, NewY drops from 36 to
                // 30 when this applies.
                if (_rowHeight <= 301)
                {
                    //  For 6" format labels, move the text up a little
                    NewY = (float)(NewY - (NewY / 6));
                }

                //Printing the current cells
                Loop_To = _rowTo;
                // Each grid row fills one row of labels, its first LabelColumns cells going left
                // to right; if a row has fewer cells, the indexer throws, the error is logged and
                // HasMorePages keeps its default of false, ending the job.
                for (y = _rowFrom; y <= Loop_To; y++)
                {
                    //  If this is a new row, zero out the x offset.
                    NewX = Y2;
                    var vRow = _dataGridView.Rows[y];
                    Loop_To1 = checked(_labelColumns - 1);
                    for (x = 0; x <= Loop_To1; x++)
                    {
                        // Rounded to whole units; clipping to it keeps text that runs past the
                        // label's width or height out of the neighbouring labels.
                        Rectangle cellBounds = checked(new Rectangle((int)System.Math.Round((double)NewX), (int)System.Math.Round((double)NewY), (int)System.Math.Round(_colWidth), (int)System.Math.Round(_rowHeight)));
                        var cr = new Region(cellBounds);
                        e.Graphics.Clip = cr;

                        // A null cell value converts to an empty string, leaving that label blank.
                        string cellText = Convert.ToString(vRow.Cells[x].Value);
                        // Only Left is passed, so X2 is a fixed indent, 18 points for three or
                        // fewer columns when printing.
                        X2 = (float)AdjustAlignment(cellText, cellBounds.Width, e.Graphics, HorizontalAlignment.Left, _gridFont);
                        e.Graphics.DrawString(cellText, _gridFont, myBrush, NewX + X2, NewY);
                        NewX = (float)(NewX + _colWidth);
                    }
                    NewY = (float)(NewY + _rowHeight);
                }

                //  Determine if printing has completed.
                if (_pageCount >= checked((short)(_pagesHigh * _pagesWide)))
                {
                    e.HasMorePages = false;
                }
                else
                {
                    e.HasMorePages = true;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // The message and full exception text go to the error log with the class prefix;
                // the page is not drawn again.
                gLogs.WriteErrorLog(_myName + "PrintPage:" + Constants.vbCrLf + ex.Message + Constants.vbCrLf + ex.ToString(), Conversions.ToString(true), false);
                ProjectData.ClearProjectError();
            }
        }

        private double AdjustAlignment(string PrintString, int PrintWidth, Graphics GraphicObject, HorizontalAlignment HorizAlignment, Font PrintFont)
        {
            double Position = 0.0;

            try
            {
                // Left alignment ignores the text and returns a fixed indent, 0.25 inch for up to
                // three columns and 0.15 inch for more.
                if (HorizAlignment == HorizontalAlignment.Left)
                {
                    // Points are 72 to the inch, otherwise the device DPI is used, so 0.25 inch is
                    // 18 points when printing.
                    float dpi = GraphicObject.PageUnit == GraphicsUnit.Point ? 72f : GraphicObject.DpiX;
                    Position = _labelColumns <= 3 ? 0.25 * dpi : 0.15 * dpi;
                }
                else
                {
                    // Right alignment leaves the free width, never below zero, as the offset; for
                    // a 180 wide label and 99 wide text that is 81.
                    Position = GraphicObject.MeasureString(PrintString, PrintFont).Width;
                    Position = PrintWidth - Position;
                    if (Position < 0.0)
                        Position = 0.0;
                    // Center rounds the free width to a whole number and halves it with integer
                    // division, so 81 becomes 40.
                    if (HorizAlignment == HorizontalAlignment.Center)
                        Position = checked((long)System.Math.Round(Position)) / 2L;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }

            // If measuring fails, the exception is logged and the offset reached so far is
            // returned.
            return Position;
        }

        private void CalcPageCols()
        {
            // With _pagesWide at 1, vMOD is 0 and becomes 1, and vCnt ends up equal to the page
            // number.
            short vMOD = checked((short)(_pageCount % _pagesWide));
            short vCnt = checked((short)System.Math.Round(Conversion.Int((double)_pageCount / _pagesWide)));
            try
            {
                if (vMOD == 0)
                {
                    vMOD = _pagesWide;
                }
                else
                {
                    vCnt = checked((short)(vCnt + 1));
                }
                // Page 1 starts at row 0; later pages continue one past the previous page's last
                // row, so this must run once per page, in order. For 25 rows at 10 per page: 0 to
                // 9, 10 to 19, then 20 to 29 cut back to 24.
                if (vCnt == 1)
                {
                    _rowFrom = 0;
                    _rowTo = checked((short)(_labelRows - 1));
                }
                else
                {
                    _rowFrom = checked((short)(_rowTo + 1));
                    _rowTo = checked((short)(_rowFrom + _labelRows - 1));
                }
                // An empty grid leaves _rowTo at -1, so the drawing loop runs no rows.
                if (_rowTo > checked(_dataGridView.Rows.Count - 1))
                    _rowTo = checked((short)(_dataGridView.Rows.Count - 1));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        private void ClearLocalVariables()
        {
            try
            {
                // Resets only the state derived while printing; the layout properties and margins
                // keep their values.
                ProjectData.ClearProjectError();
                _pageCount = 0;
                _pagesHigh = 1;
                _pagesWide = 1;
                _rowHeight = 0.0;
                _colWidth = 0.0;
                _rowFrom = 0;
                _rowTo = 0;
                _xScale = 0.0;
                _yScale = 0.0;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
            }
        }

        private void BeginDocPrint(object Sender, PrintEventArgs e)
        {
            ClearLocalVariables();
        }
    }
}
