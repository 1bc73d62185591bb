/*
 * Drives the program's print paths end to end against a fresh SQLite database that holds three
 * notes across two months. It checks what reaches paper by reading back the PDF that the CUPS PDF
 * printer writes. Each test first arms a dialog answer or guard timer, then calls the print entry
 * point, which blocks in its own modal dialogs while those timers fill them in. WaitForPdf then
 * polls the output folder for a file newer than a timestamp taken just before the job and
 * containing text unique to that job. Charts are checked on screen and through the image they
 * save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseCode6;
using Xunit;
using static BaseCode6.Tests.Ui;

namespace BaseCode6.Tests
{
    /// <summary>
    /// The simple text report, the calendar, the labels (through the Print dialog) and
    /// the charts, on Contact_Notes rows of a new SQLite database. Printing goes to the CUPS PDF
    /// printer; each job's PDF is found in ~/PDF by its own text and read back with pdftotext.
    /// </summary>
    public class PrintTests : ModalWatchdogTests
    {
        private const string Table = "Contact_Notes";
        /// <summary>
        /// Static, so it lasts across every test in the run: once a PDF has been matched it is
        /// never returned again, even when a later job's marker also appears in it.
        /// </summary>
        private static readonly HashSet<string> _seenPdfs = new HashSet<string>();
        /// <summary>
        /// Falls back to /root when HOME is unset; WaitForPdf looks for printed output only in the
        /// PDF folder under this home.
        /// </summary>
        private static readonly string PdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF");

        /// <summary>
        /// Makes a new database current and adds three notes, two in one month and one in the next,
        /// so calendar output spans two month pages. key1 is the key of the first note, the record
        /// the current-record jobs print.
        /// </summary>
        private static objTbl NewNotesTable(out string key1)
        {
            NewSqliteDatabase("printtest");
            bool was = false;
            objTbl tbl = gBase.ReferenceToTableObject(ref was, Table);
            Assert.NotNull(tbl);
            Assert.True(tbl.IsInitialized());
            key1 = AddNote(tbl, new DateTime(2024, 3, 5), "Alice Zeppelin", "Kickstart Zeppelin");
            AddNote(tbl, new DateTime(2024, 3, 19), "Bob Quokka", "Review Quokka");
            AddNote(tbl, new DateTime(2024, 4, 2), "Carol Narwhal", "Launch Narwhal");
            return tbl;
        }

        /// <summary>
        /// Saves one note, then finds its key by reading it back through a filter on its subject,
        /// so each subject must be unique in the table and hold no quote; SaveDataRow must report
        /// exactly one saved row.
        /// </summary>
        private static string AddNote(objTbl tbl, DateTime date, string person, string subject)
        {
            DataRow row = tbl.CreateNewRecord(true);
            row["Contacts_ID"] = "ACME";
            row["Contact_Date"] = date;
            row["Person_Name"] = person;
            row["Contact_Subject"] = subject;
            Assert.Equal(1, tbl.SaveDataRow(ref row, true, false));
            return tbl.ReadDataRowByFilter("Contact_Subject = '" + subject + "'", false)[mData.FLD_KEYID].ToString();
        }

        private static string Run(string exe, string args)
        {
            // Runs a command-line tool and returns what it writes to standard output.
            var psi = new ProcessStartInfo(exe, args) { RedirectStandardOutput = true, UseShellExecute = false };
            using (var p = Process.Start(psi))
            {
                // Output is read to the end before WaitForExit, so a large output cannot fill the
                // pipe and stall both processes.
                string o = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return o;
            }
        }

        /// <summary>The text of the first PDF written since 'since' that holds marker (waits for CUPS).</summary>
        private static string WaitForPdf(DateTime since, string marker, out string path)
        {
            // Up to 60 passes half a second apart, about thirty seconds, before giving up with an
            // empty text and path; the callers' Contains assertions then fail.
            for (int i = 0; i < 60; i++)
            {
                if (Directory.Exists(PdfDir))
                {
                    // Only files written at or after since and not claimed by an earlier wait are
                    // read; a new PDF without the marker (another job, or one still being written)
                    // is tried again on the next pass.
                    foreach (string f in Directory.GetFiles(PdfDir, "*.pdf").Where(f => File.GetLastWriteTimeUtc(f) >= since && !_seenPdfs.Contains(f)))
                    {
                        // -layout keeps the page's text columns in place and "-" sends the text to
                        // standard output.
                        string text = Run("pdftotext", "-layout \"" + f + "\" -");
                        if (text.Contains(marker))
                        {
                            _seenPdfs.Add(f);
                            path = f;
                            return text;
                        }
                    }
                }
                // Pumps the message loop so dialog timers armed by the test can still fire while
                // this waits.
                Application.DoEvents();
                Thread.Sleep(500);
            }
            path = "";
            return "";
        }

        private static DateTime Now()
        {
            // CUPS stamps the file after the job; a second's slack for the file time's resolution.
            return DateTime.UtcNow.AddSeconds(-1);
        }

        [Fact]
        public void SimpleTextReport_CurrentRecordPortrait_AllLandscape()
        {
            // The current-record report must hold only the first note in portrait; the all-records
            // report must hold all three in landscape. The last RunPrintOption argument is 0 for
            // the first job and 1 for the second, and pdfinfo shows the change as width and height
            // swapping places.
            objTbl tbl = NewNotesTable(out string key1);

            DateTime t0 = Now();
            gBase.RunPrintOption(Table, key1, gBase.PRINT_TEXTREPORT_RECORD, "50|50|50|50", 0);
            // Both jobs carry this heading; _seenPdfs keeps the second wait from returning the
            // first job's PDF.
            string text = WaitForPdf(t0, "Contact Notes Information", out string pdf);
            Assert.Contains("Kickstart Zeppelin", text);
            Assert.Contains("Alice Zeppelin", text);
            // Nothing from the second note may appear, proving only the current record was
            // printed.
            Assert.DoesNotContain("Quokka", text);
            Assert.Contains("595 x 841", Run("pdfinfo", "\"" + pdf + "\""));

            t0 = Now();
            gBase.RunPrintOption(Table, key1, gBase.PRINT_TEXTREPORT_All, "50|50|50|50", 1);
            text = WaitForPdf(t0, "Contact Notes Information", out pdf);
            Assert.Contains("Review Quokka", text);
            Assert.Contains("Kickstart Zeppelin", text);
            Assert.Contains("Launch Narwhal", text);
            Assert.Contains("841 x 595", Run("pdfinfo", "\"" + pdf + "\""));
        }

        [Fact]
        public void Calendar_PreviewThenPrint_MonthPages()
        {
            objTbl tbl = NewNotesTable(out string key1);
            // The preview's Print button sends the pages to the printer.
            Answer(f => f is dlgPrintPreview, f => { Click(f, "btnPrint_Click"); f.Close(); });

            DateTime t0 = Now();
            // Answer is armed before this call because the preview is modal and blocks until the
            // timer's handler presses Print and closes it. The '#'-separated options carry the
            // title "(test)", later used as the marker, the date and text fields, and footer text
            // in which pageno becomes "Page 1", as the assertions show.
            gBase.RunPrintOption(Table, key1, gBase.PRINT_CALENDAR, "50|50|50|50", 0,
                                 "Notes:#(test)###Contact_Date#Contact_Subject#Left footer pageno||Right footer");
            string text = WaitForPdf(t0, "(test)", out string pdf);
            Assert.Contains("March 2024", text);
            Assert.Contains("Kickstart Zeppelin", text);
            Assert.Contains("Left footer Page 1", text);
            Assert.Contains("Kickstart Zeppelin", text);
            Assert.Contains("Review Quokka", text);
            Assert.Contains("April 2024", text);
            // Two notes in the first month and one in the next give two month pages.
            Assert.Contains("Pages:           2", Run("pdfinfo", "\"" + pdf + "\""));

            // The Print dialog's Print Calendar prints straight away: no preview opens.
            bool previewed = false;
            // Polls every 200 ms for the whole direct-print call; any preview it finds is closed
            // and noted, so a preview fails the test instead of blocking it.
            var guard = new System.Windows.Forms.Timer { Interval = 200 };
            guard.Tick += (s, e) => { foreach (Form p in Application.OpenForms.OfType<dlgPrintPreview>().ToList()) { previewed = true; p.Close(); } };
            guard.Start();
            // PrintReports takes the current row by reference, so it is read fresh from the table
            // first.
            DataRow row = tbl.ReadDataRow(key1, "", "", false);
            Answer(f => f is dlgPrint, f =>
            {
                var dlg = (dlgPrint)f;
                dlg.txtCalTitle1.Text = "(direct)";
                dlg.cboCalDateFlds.Text = "Contact_Date";
                dlg.cboCalTextFlds.Text = "Contact_Subject";
                // A user-defined footer prints the text typed for it.
                dlg.cboCalF1.Text = "User-Defined";
                dlg.txtCalF1.Text = "Typed footer note";
                Click(dlg, "btnCalPrint_Click");
            });
            t0 = Now();
            // Opens the Print dialog modally; the Answer above fills the Calendar tab and clicks
            // Print Calendar, and only then does the call return.
            gBase.PrintReports(ref row, Table, tbl._fldNames, tbl._fldTypes, tbl._fldFormats, "", "", "");
            guard.Stop();
            guard.Dispose();
            Assert.False(previewed);
            text = WaitForPdf(t0, "(direct)", out pdf);
            Assert.Contains("Review Quokka", text);
            Assert.Contains("Typed footer note", text);

            // A note whose subject is NULL in the database still leaves the calendar printable.
            AddNote(tbl, new DateTime(2024, 3, 12), "Dan Blank", "Blank");
            // The note is saved with a subject and then set to NULL by direct SQL, because AddNote
            // finds rows by their subject.
            Assert.Equal(1, gData.ExecuteUpdateQuery(mData.CurrentConnectionString, "UPDATE Contact_Notes SET Contact_Subject = NULL WHERE Person_Name = 'Dan Blank'"));
            // Armed again because each Answer disposes its timer after one use.
            Answer(f => f is dlgPrintPreview, f => { Click(f, "btnPrint_Click"); f.Close(); });
            t0 = Now();
            gBase.RunPrintOption(Table, key1, gBase.PRINT_CALENDAR, "50|50|50|50", 0,
                                 "Notes:#(blank)###Contact_Date#Contact_Subject#Left footer pageno||Right footer");
            // The new marker "(blank)" keeps this job's PDF apart from the earlier calendar PDFs.
            Assert.Contains("Kickstart Zeppelin", WaitForPdf(t0, "(blank)", out pdf));
        }

        [Fact]
        public void Labels_FromPrintDialog_AllSheetTypes()
        {
            objTbl tbl = NewNotesTable(out string key1);
            foreach (string labelType in new[] { "Mailing", "Return Address", "Shipping (10)", "Shipping (6)", "Price Tags" })
            {
                // A marker unique to each type: "LBL-" plus the first four letters plus the name's
                // length. So "Mailing" gives LBL-Mail7 and the two Shipping sheets give LBL-Ship13
                // and LBL-Ship12, keeping every job's PDF distinct.
                string tag = "LBL-" + labelType.Substring(0, 4) + labelType.Length;
                DataRow row = tbl.ReadDataRow(key1, "", "", false);
                Answer(f => f is dlgPrint, f =>
                {
                    var dlg = (dlgPrint)f;
                    dlg.cboLblType.Text = labelType;
                    // Bracketed field names on label lines are replaced by each row's values, as
                    // the name and subject assertions show; the third line carries the plain
                    // marker.
                    dlg.txtLbl0.Text = "[Person_Name]";
                    dlg.txtLbl1.Text = "[Contact_Subject]";
                    dlg.txtLbl2.Text = tag;
                    dlg.txtLbl3.Text = "";
                    dlg.txtLbl4.Text = "";
                    dlg.txtLblNum.Text = "2";
                    dlg.cboLblNo.Text = "1";
                    dlg.chkCurLbl.Checked = false;
                    dlg.chkLblUnique.Checked = false;
                    Click(dlg, "btnLblPrint_Click");
                });
                DateTime t0 = Now();
                gBase.PrintReports(ref row, Table, tbl._fldNames, tbl._fldTypes, tbl._fldFormats, "", "", "");
                string text = WaitForPdf(t0, tag, out string pdf);
                Assert.Contains("Kickstart", text);
                Assert.Contains("Quokka", text);
                Assert.Contains("Carol Narwhal", text);
                // Two copies of each of the three labels.
                Assert.Equal(6, text.Split(new[] { tag }, StringSplitOptions.None).Length - 1);
            }
        }

        [Theory]
        [InlineData("Bar Chart")]
        [InlineData("Pie Chart")]
        public void Chart_ViewAndSaveAsImage(string chartType)
        {
            objTbl tbl = NewNotesTable(out string key1);
            // A random file name keeps runs from reading each other's images.
            string savePath = Path.Combine(Path.GetTempPath(), "printchart-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".bmp");
            // Title|display|value|calc|decimals|sort by value|type|colours|7 flags, as the Print dialog's Charts tab sends it.
            string options = "Notes per Person|Person_Name|Contact_Subject|COUNT|0||" + chartType + "|Blue|0|1|1|1|0|0|0";

            // The dialog's '|' separators become '#', the separator RunPrintOption takes, as in
            // the calendar options. The chart opens in a window that is not modal, so the call
            // returns and the window is then found by name.
            gBase.RunPrintOption(Table, key1, gBase.PRINT_CHART, "50|50|50|50", 0, options.Replace("|", "#"));
            Form chartForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "System_Charts");
            Assert.NotNull(chartForm);
            try
            {
                Assert.Equal("Notes per Person", chartForm.Text);
                ctrlCharts chart = chartForm.Controls.OfType<ctrlCharts>().Single();
                Assert.Equal(chartType, chart.ChartType);
                // Lets the window paint before the image is saved.
                Application.DoEvents();

                // Save Image asks where to save: the file name is typed into the save dialog.
                Answer(f => f.GetType().Name.Contains("FileDialog") || f.Text == "Save Chart As...", f =>
                {
                    ComboBox name = AllControls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    name.Text = savePath;
                    Button save = AllControls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save");
                    save.PerformClick();
                });
                // The handler opens the save dialog modally; the Answer above types the path and
                // saves, after which the file must exist.
                Click(chart, "btnSave_Click");
                Assert.True(File.Exists(savePath));
                using (var bmp = new Bitmap(savePath))
                {
                    Assert.True(bmp.Width > 100 && bmp.Height > 50);
                    // Colour is drawn below the title: the bars or the slices (random slice colours
                    // on a gradient from WhiteSmoke may be pale, so any tint counts).
                    bool drawn = false;
                    // Samples every third pixel, across the whole width and downward from row 60
                    // to pass the title band, and stops at the first tinted one.
                    for (int x = 0; x < bmp.Width && !drawn; x += 3)
                        for (int y = 60; y < bmp.Height && !drawn; y += 3)
                        {
                            Color c = bmp.GetPixel(x, y);
                            // Tint is the spread between the highest and lowest channel: grey and
                            // white give 0 and pure blue (0,0,255) gives 255; anything above 24
                            // counts as drawn.
                            drawn = Math.Max(c.R, Math.Max(c.G, c.B)) - Math.Min(c.R, Math.Min(c.G, c.B)) > 24;
                        }
                    Assert.True(drawn);
                }
            }
            finally
            {
                // Runs even when an assertion fails, so no chart window or image is left behind
                // for later tests.
                chartForm.Close();
                File.Delete(savePath);
            }
        }

        /// <summary>
        /// Yields every control under parent depth first, each parent before its children, so the
        /// save dialog's controls nested inside containers are reached too.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control cc in AllControls(c))
                    yield return cc;
            }
        }
    }
}
