/*
 * Prints or previews a month-by-month calendar built from a DataTable of dated entries.
 * PrintCalendar first has FillCalendarGrid turn the table into a seven-column DataGridView with
 * one block of six week rows per month, from the earliest date to the latest; each day cell holds
 * the day number and the subjects dated that day. It then applies orientation and margins, and
 * hands the grid, titles, fonts and start month to a cPrintCalendar held in a static property,
 * which previews or prints. The static _showPreview flag is read once per call and set back to
 * true afterwards, so it must be set before each call it should affect. Failures in either step go
 * to the error log rather than being thrown.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
    internal class gPrintCalendar
    {
        /// <summary>
        /// Marker text written alone into the first cell of the row that comes before every month
        /// block after the first; the grid is handed to cPrintCalendar with these rows in place.
        /// </summary>
        private static string _newPageTag = "[[NEW PAGE]]";
        /// <summary>
        /// Backing field for dbCalendarPrt; it still refers to the last printer object after
        /// PrintCalendar has disposed it.
        /// </summary>
        private static cPrintCalendar _dbCalendarPrt;
        private static Color _cellThisMonth = Color.White;
        private static Color _cellOtherMonth = Color.WhiteSmoke;
        /// <summary>The Print dialog's choice: false prints the next calendar without the preview.</summary>
        internal static bool _showPreview = true;

        /// <summary>
        /// Builds the calendar grid from dtTbl, then prints or previews it. dateField must name a
        /// column whose values convert to dates, and subjectField the column whose text goes into
        /// the day cells. An orientatn of 1 means landscape; any other value means portrait.
        /// </summary>
        internal static void PrintCalendar(ref System.Data.DataTable dtTbl, string title1, string title2, System.Drawing.Font titleFont, System.Drawing.Font gridFont, string dateField,
                                           string subjectField, string footerText, int orientatn, string marginSettings)
        {
            string[] tmpStrArry = null;
            DataGridView dataGvw = new DataGridView();
            System.Drawing.Printing.PrinterSettings printSettings = new System.Drawing.Printing.PrinterSettings();
            PageSettings pgSettings = new PageSettings();

            int startMonth = 0;
            int startYear = 0;

            try
            {
                // On false, FillCalendarGrid has already logged the error, so nothing is printed;
                // the finally block still resets _showPreview.
                if (!(FillCalendarGrid(ref dataGvw, ref dtTbl, ref startMonth, ref startYear, dateField, subjectField, gridFont)))
                {
                    return;
                }

                // Landscape is set on the printer's default page settings and also on the page
                // settings given to cPrintCalendar, since both objects are passed on below.
                printSettings.DefaultPageSettings.Landscape = (orientatn == 1);
                // tmpPgSettings refers to the same object as pgSettings, so the margins set
                // through it land in pgSettings; setting tmpPgSettings to null later leaves
                // pgSettings intact.
                PageSettings tmpPgSettings = pgSettings;
                tmpPgSettings.Landscape = (orientatn == 1);
                // Margins default to 75 on each side. marginSettings must be
                // "right|left|top|bottom", as the Print dialog writes it. Any other part count
                // keeps the defaults, and a non-numeric part throws and is logged below.
                tmpPgSettings.Margins.Left = 75;
                tmpPgSettings.Margins.Right = 75;
                tmpPgSettings.Margins.Top = 75;
                tmpPgSettings.Margins.Bottom = 75;
                if (marginSettings.Length > 0)
                {
                    tmpStrArry = marginSettings.Split('|');
                    if (tmpStrArry.Length == 4)
                    {
                        // The first part is the right margin and the second the left, so
                        // "50|80|60|60" gives Left 80, Right 50, Top 60 and Bottom 60.
                        tmpPgSettings.Margins.Left = Conversions.ToInteger(tmpStrArry[1]);
                        tmpPgSettings.Margins.Right = Conversions.ToInteger(tmpStrArry[0]);
                        tmpPgSettings.Margins.Top = Conversions.ToInteger(tmpStrArry[2]);
                        tmpPgSettings.Margins.Bottom = Conversions.ToInteger(tmpStrArry[3]);
                    }
                    tmpStrArry = null;
                }
                tmpPgSettings = null;

                // The printer object is built around the filled grid; StartMonth and StartYear
                // come from the earliest date that FillCalendarGrid found.
                dbCalendarPrt = new cPrintCalendar(dataGvw);
                {
                    var withBlock = dbCalendarPrt;

                    withBlock.ReportTitlePrePend = title1;
                    withBlock.ReportTitleAppend = title2;
                    withBlock.FooterText = footerText;
                    withBlock.GridFont = gridFont;
                    withBlock.TitleFont = titleFont;
                    withBlock.StartMonth = startMonth;
                    withBlock.StartYear = startYear;
                    withBlock.PrinterSettings = printSettings;
                    withBlock.DefaultPageSettings = pgSettings;
                    withBlock.PrintGridLines = true;
                    withBlock.CompressToPage = true;
                    withBlock.RepeatColumnHeadings = true;

                    // The flag is read only here; the finally block sets it back to true whatever
                    // happens.
                    if (_showPreview) withBlock.PrintPreview(); else withBlock.Print();

                    // Dispose runs only when preview or print returns normally; an exception skips
                    // it and goes to the catch block.
                    withBlock.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller gets no sign that printing
                // failed.
                gLogs.WriteErrorLog("PrintCalendar Failed" + "\r\n" + ex.Message + "\r\n" + ex.ToString(), "", true);
            }
            finally
            {
                tmpStrArry = null;
                dataGvw = null; printSettings = null; pgSettings = null;
                _showPreview = true;
            }
        }

        private static cPrintCalendar dbCalendarPrt
        {
            get
            {
                return _dbCalendarPrt;
            }
            // Only the setter is synchronized, and since the property is static the lock is on the
            // type; the getter takes no lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _dbCalendarPrt = value;
            }
        }

        /// <summary>
        /// Fills dataGrid from dtTbl and returns true, or logs the error and returns false.
        /// startMonth and startYear receive the month and year of the earliest non-empty date.
        /// </summary>
        private static bool FillCalendarGrid(ref DataGridView dataGrid, ref DataTable dtTbl, ref int startMonth, ref int startYear, string dateField, string subjectField,
                                             Font gridFont)
        {
            bool success = true;
            ArrayList mnthsYrsQtal = new ArrayList();
            string strCaption = "";
            // minDate starts late and maxDate starts early, so the first real date in the table
            // replaces both.
            System.DateTime minDate = DateAndTime.DateSerial(2200, 1, 1);
            System.DateTime maxDate = DateAndTime.DateSerial(2000, 1, 1);
            System.DateTime mnthYr = DateAndTime.DateSerial(2000, 1, 1);
            System.DateTime aMnthDate = DateAndTime.DateSerial(2000, 1, 1);
            System.Drawing.Printing.PrinterSettings printSettings = new System.Drawing.Printing.PrinterSettings();

            int rowIndx = -1;
            int colWidth = 0;
            string txtDay = "";
            DataGridViewRow dataGVwRow = new DataGridViewRow();
            string txtSubject = "";
            System.DateTime tmpDate = mnthYr;
            int cu = 0;
            int i = 0;
            int j = 0;
            int k = 0;
            int l = 0;

            try
            {
                for (cu = 0; cu <= checked(dtTbl.Rows.Count - 1); cu++)
                {
                    // Null and empty values are skipped, and a DBNull also gives an empty string,
                    // so it is skipped too. A non-empty value that is not a date throws, and the
                    // method returns false.
                    if (dtTbl.Rows[cu][dateField] != null && dtTbl.Rows[cu][dateField].ToString().Length > 0)
                    {
                        System.DateTime aDate = Conversions.ToDate(dtTbl.Rows[cu][dateField]);
                        if (DateTime.Compare(aDate, minDate) < 0)
                        {
                            minDate = aDate;
                        }
                        if (DateTime.Compare(aDate, maxDate) > 0)
                        {
                            maxDate = aDate;
                        }
                    }
                }

                // Lists the first day of every month from minDate's month to maxDate's month
                // inclusive. For 15 Nov 2023 and 3 Feb 2024 it lists 1 Nov, 1 Dec, 1 Jan and 1
                // Feb. With no dates in the table the year range runs from 2200 to 2000 and is
                // empty, so no month is listed and the start becomes January 2200.
                for (i = Conversions.ToInteger(DateAndTime.Year(minDate)); i <= Conversions.ToInteger(DateAndTime.Year(maxDate)); i++)
                {
                    for (j = i == Conversions.ToInteger(DateAndTime.Year(minDate)) ? DateAndTime.Month(minDate) : 1;
                    j <= (i == Conversions.ToInteger(DateAndTime.Year(maxDate)) ? DateAndTime.Month(maxDate) : 12); j++)
                    {
                        mnthYr = DateAndTime.DateSerial(i, j, 1);
                        if (!mnthsYrsQtal.Contains(mnthYr))
                        {
                            mnthsYrsQtal.Add(mnthYr);
                        }
                    }
                }
                startMonth = DateAndTime.Month(minDate);
                startYear = DateAndTime.Year(minDate);

                {
                    var withBlock = dataGrid;
                    withBlock.RowCount = 1;
                    withBlock.Name = "DataGridView1";
                    withBlock.Font = gridFont;
                    withBlock.ForeColor = Color.Black;
                    withBlock.ColumnHeadersVisible = true;
                    withBlock.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    withBlock.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    withBlock.RowHeadersVisible = false;
                    withBlock.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    withBlock.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                    // Seven columns, one for each weekday, with Sunday first.
                    withBlock.ColumnCount = 7;
                    // Column width is the default printer's printable-area height minus its top
                    // and bottom margins, split over 7 columns less 2. For example, a height of
                    // 1100 with 100 for each margin gives 900 / 7 - 2 = 126.57, which rounds to
                    // 127. Where the printer reports no printable area (Mono), the paper height
                    // stands in for it.
                    float printHeight = printSettings.DefaultPageSettings.PrintableArea.Height > 0 ? printSettings.DefaultPageSettings.PrintableArea.Height : printSettings.DefaultPageSettings.PaperSize.Height;
                    colWidth = checked((int)Math.Round((double)(printHeight - printSettings.DefaultPageSettings.Margins.Top - printSettings.DefaultPageSettings.Margins.Bottom)));
                    colWidth = checked((int)Math.Round((double)(colWidth / 7.0 - 2.0)));

                    for (i = 0; i <= checked(withBlock.ColumnCount - 1); i++)
                    {
                        withBlock.Columns[i].Width = colWidth;
                    }

                    // tmpDate starts as 1 Jan 2000, a Saturday, and steps back to Sunday 26 Dec
                    // 1999. From there the seven headers take the day names of the current
                    // culture, Sunday to Saturday.
                    while (DateAndTime.Weekday(tmpDate, FirstDayOfWeek.Sunday) != 1)
                    {
                        tmpDate = DateAndTime.DateAdd(DateInterval.Day, -1.0, tmpDate);
                    }

                    aMnthDate = tmpDate;
                    for (j = 0; j <= 6; j++)
                    {
                        strCaption = Strings.Format(aMnthDate, "dddd");
                        withBlock.Columns[j].HeaderText = strCaption;
                        withBlock.Columns[j].Name = strCaption;
                        withBlock.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        aMnthDate = DateAndTime.DateAdd(DateInterval.Day, 1.0, aMnthDate);
                    }

                    rowIndx = -1;
                    // Sorting keeps the months in date order, so the blocks are laid out
                    // chronologically.
                    mnthsYrsQtal.Sort();
                    for (i = 0; i <= checked(mnthsYrsQtal.Count - 1); i++)
                    {
                        // mnthYr becomes the day before the month's first day; the break test in
                        // the week-row loop compares against it.
                        mnthYr = DateAndTime.DateSerial(DateAndTime.Year(Conversions.ToDate(mnthsYrsQtal[i])), DateAndTime.Month(Conversions.ToDate(mnthsYrsQtal[i])), 1);
                        mnthYr = DateAndTime.DateAdd(DateInterval.Day, -1.0, mnthYr);
                        tmpDate = Conversions.ToDate(mnthsYrsQtal[i]);
                        // Each block starts on the Sunday on or before the first of the month. A
                        // month that begins on a Sunday starts a week earlier, so its first day
                        // always sits in the second week row. March 2024 began on a Friday, so its
                        // block starts on Sunday 25 February.
                        if (DateAndTime.Weekday(tmpDate, FirstDayOfWeek.Sunday) != 1)
                        {
                            while (DateAndTime.Weekday(tmpDate, FirstDayOfWeek.Sunday) != 1)
                            {
                                tmpDate = DateAndTime.DateAdd(DateInterval.Day, -1.0, tmpDate);
                            }
                        }
                        else
                        {
                            tmpDate = DateAndTime.DateAdd(DateInterval.Day, -7.0, tmpDate);
                        }

                        // Adds the first row of the block. For every month after the first, this
                        // row becomes the marker row and another row is added for the first week.
                        dataGrid.Rows.Add();
                        rowIndx = (int)(rowIndx + 1L);
                        dataGVwRow = dataGrid.Rows[rowIndx];
                        if (i > 0)
                        {
                            dataGVwRow.Cells[0].Value = _newPageTag;
                            dataGrid.Rows.Add();
                            rowIndx = (int)(rowIndx + 1L);
                            dataGVwRow = dataGrid.Rows[rowIndx];
                        }

                        // Six week rows of seven days make each block cover 42 days. Days from the
                        // neighbouring months also get their numbers and entries.
                        for (k = 0; k <= 5; k++)
                        {
                            for (j = 0; j <= 6; j++)
                            {
                                // The leading zero is dropped, so "05" becomes "5".
                                txtDay = Strings.Format(tmpDate, "dd");
                                if (txtDay.Length > 1)
                                {
                                    if (txtDay.StartsWith("0"))
                                    {
                                        txtDay = txtDay.Substring(1, 1);
                                    }
                                }
                                // The date goes inside # marks in invariant-culture form, which is
                                // the DataTable expression form for dates. Only rows whose value
                                // equals this day at midnight match, and each non-empty subject
                                // goes on its own line below the day number.
                                DataRow[] drs = dtTbl.Select(dateField + " = #" + tmpDate.ToString(CultureInfo.InvariantCulture) + "#");
                                if (drs != null)
                                {
                                    for (l = 0; l <= drs.Length - 1; l++)
                                    {
                                        if (drs[l][dateField].ToString().Length > 0)
                                        {
                                            if (DateTime.Compare(Conversions.ToDate(drs[l][dateField]), tmpDate) == 0)
                                            {
                                                txtSubject = Convert.ToString(drs[l][subjectField]);
                                                if (txtSubject.Length > 0)
                                                {
                                                    txtDay += ("\r\n" + txtSubject);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Collapses a doubled line break into one, for example where a
                                // subject itself begins with a line break.
                                dataGVwRow.Cells[j].Value = txtDay.Replace("\r\n\r\n", "\r\n");

                                tmpDate = DateAndTime.DateAdd(DateInterval.Day, 1.0, tmpDate);
                            }
                            // At the sixth week tmpDate is 42 days past the block's start, which
                            // lies at most six days before mnthYr, so the test always holds there.
                            // Each block therefore ends with exactly six week rows and no empty
                            // row after them.
                            if (k >= 5 && DateTime.Compare(tmpDate, mnthYr) >= 0)
                            {
                                break;
                            }
                            dataGrid.Rows.Add();
                            rowIndx = (int)(rowIndx + 1L);
                            dataGVwRow = dataGrid.Rows[rowIndx];
                        }
                    }
                    // Row heights grow to fit the wrapped, multi-line day text.
                    withBlock.AutoResizeRows();
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a value that will not convert to a date, is logged and
                // returns false, so PrintCalendar stops without printing.
                gLogs.WriteErrorLog("FillCalendarGrid Failed" + "\r\n" + ex.Message + "\r\n" + ex.ToString(), "", true);
                success = false;
            }
            finally
            {
                mnthsYrsQtal.Clear();
                printSettings = null;
            }

            return success;
        }

    }
}
