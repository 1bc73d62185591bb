using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;

namespace BaseCode6
{
    /// <summary>
    /// Plain-text printing: the simple text report of a table (the current record or all rows,
    /// as "Field: value" lines) and any text such as a note or a memo.
    /// </summary>
    internal static class gPrintText
    {
        private static string _printText = "";
        private static int _printPos;
        private static Font _printFont;

        /// <summary>
        /// Prints the rows of dataTbl as text. fldNames, fldTypes and fldFormats are the '|' lists
        /// of the table's printable fields; printMargins is "right|left|top|bottom" in hundredths
        /// of an inch; pgOrientation 1 is landscape.
        /// </summary>
        internal static void PrintSimpleTextReport(ref DataTable dataTbl, string tableName, string printDocFile, string fldNames, string fldTypes, string fldFormats, string rptTitle, string printMargins, int pgOrientation)
        {
            try
            {
                if (dataTbl == null || fldNames.Length == 0)
                    return;
                // Courier 9 fits the characters per line the text is arranged for.
                string dataText = gText.ConvertDataToText(ref dataTbl, fldNames, fldTypes, fldFormats, 9f, pgOrientation, rptTitle);
                if (dataText.Length > 0)
                    PrintText(dataText, new Font("Courier New", 9f, FontStyle.Regular), false, printDocFile.Length > 0 ? printDocFile : rptTitle, printMargins, pgOrientation);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Prints the text on the default printer, word-wrapped over as many pages as it needs, or
        /// shows it in the print preview first.
        /// </summary>
        internal static void PrintText(string textToPrint, Font printFont = null, bool showPreview = false, string docTitle = "", string printMargins = "", int pgOrientation = 0)
        {
            PrintDocument doc = new PrintDocument();
            try
            {
                _printText = textToPrint.Replace("\t", "    ");
                _printFont = printFont ?? new Font("Courier New", 9f, FontStyle.Regular);
                doc.DocumentName = docTitle.Length > 0 ? docTitle : "Text";
                doc.DefaultPageSettings.Landscape = pgOrientation == 1;
                string[] margins = printMargins.Split('|');
                if (margins.Length == 4)
                {
                    doc.DefaultPageSettings.Margins.Right = Convert.ToInt32(margins[0]);
                    doc.DefaultPageSettings.Margins.Left = Convert.ToInt32(margins[1]);
                    doc.DefaultPageSettings.Margins.Top = Convert.ToInt32(margins[2]);
                    doc.DefaultPageSettings.Margins.Bottom = Convert.ToInt32(margins[3]);
                }
                doc.BeginPrint += (s, e) => _printPos = 0;
                doc.PrintPage += PrintTextPage;

                if (showPreview)
                {
                    dlgPrintPreview dlg = new dlgPrintPreview();
                    dlg.Document = doc;
                    dlg.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                    dlg.OpenPage();
                    dlg.Dispose();
                }
                else
                    doc.Print();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                doc.Dispose();
            }
        }

        private static void PrintTextPage(object sender, PrintPageEventArgs e)
        {
            StringFormat fmt = new StringFormat(StringFormat.GenericTypographic);
            fmt.Trimming = StringTrimming.Word;
            fmt.FormatFlags |= StringFormatFlags.LineLimit;
            // Mono draws and measures text in the device's own unit whatever the page unit:
            // pixels on the preview, points on a printer; the margins are converted to it.
            bool isPreview = ((PrintDocument)sender).PrintController.IsPreview;
            e.Graphics.PageUnit = isPreview ? GraphicsUnit.Pixel : GraphicsUnit.Point;
            float fx = isPreview ? e.Graphics.DpiX / 100f : 0.72f;
            float fy = isPreview ? e.Graphics.DpiY / 100f : 0.72f;
            RectangleF area = new RectangleF(e.MarginBounds.X * fx, e.MarginBounds.Y * fy, e.MarginBounds.Width * fx, e.MarginBounds.Height * fy);
            string rest = _printText.Substring(_printPos);
            Font font = _printFont;
            int chars, lines;

            // Mono also draws printer text a third larger than its size: measured against the
            // screen, such a font is scaled back so the lines keep their width.
            if (!isPreview)
            {
                float onPrinter = e.Graphics.MeasureString("MMMMMMMMMM", font).Width;
                float onScreen;
                using (Bitmap bmp = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.PageUnit = GraphicsUnit.Pixel;
                    onScreen = g.MeasureString("MMMMMMMMMM", font).Width * 72f / g.DpiX;
                }
                if (onPrinter > onScreen * 1.05f)
                    font = new Font(font.FontFamily, font.Size * onScreen / onPrinter, font.Style);
            }

            // As many whole lines of what is left as fit inside the margins.
            e.Graphics.MeasureString(rest, font, area.Size, fmt, out chars, out lines);
            if (chars <= 0 && rest.Length > 0)
                chars = rest.Length;
            e.Graphics.DrawString(rest.Substring(0, chars), font, Brushes.Black, area, fmt);
            _printPos += chars;
            e.HasMorePages = _printPos < _printText.Length;
        }
    }
}
