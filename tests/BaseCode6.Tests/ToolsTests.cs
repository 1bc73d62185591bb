/*
 * Runs the program's tool features end to end as xUnit facts. Each fact builds its input in a
 * fresh temporary folder, calls the program's public entry points, and checks the files written,
 * the dialog state or the returned values. Modal dialogs are driven by handlers registered with
 * Answer before the call that opens them. Settings reach the code through gPrefs and through
 * environment variables set just before use. Forms found through Application.OpenForms with Single
 * are closed again by the fact that opened them, so a later lookup finds only its own.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BaseCode6;
using Xunit;
using static BaseCode6.Tests.Ui;

namespace BaseCode6.Tests
{
    /// <summary>
    /// The tools: zip with a password, the Excel, Word and Outlook stand-ins through the
    /// program's own gMSExcel / dlgSpellCheck / gMSOutlook code, the mailbox, the scanner, the
    /// calculator, the memo editor's e-mail and System Info.
    /// </summary>
    public class ToolsTests
    {
        /// <summary>
        /// Gives each caller a new directory under the system temp path. The first eight hex digits
        /// of a GUID keep repeated runs apart. The folders are never deleted.
        /// </summary>
        private static string NewFolder(string name)
        {
            // Assertions that expect exactly one file in a folder rely on this unique name,
            // because no earlier run can have left files there.
            string dir = Path.Combine(Path.GetTempPath(), "toolstest-" + name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Mail goes to a private stand-in mail folder, with Outlook support switched on.</summary>
        private static string UseOutlook()
        {
            // Turns on mail support in the preferences and points the environment variable at a
            // new empty folder. The Sent and Drafts lookups in the mail tests then see only the
            // message each test produced.
            gPrefs.InitializePrefsFile();
            gPrefs.MSOutlookSupported = true;
            string store = NewFolder("outlook");
            Environment.SetEnvironmentVariable("OUTLOOK_STANDIN_FOLDER", store);
            return store;
        }

        /// <summary>
        /// Packs two files into an archive with a password and unpacks them into another folder.
        /// Text and binary content must come back byte for byte, and the value 250 checks that high
        /// bytes survive.
        /// </summary>
        [Fact]
        public void Zip_FolderRoundTripsWithItsPassword()
        {
            gPrefs.InitializePrefsFile();
            string src = NewFolder("zipsrc");
            File.WriteAllText(Path.Combine(src, "a.txt"), "alpha");
            File.WriteAllBytes(Path.Combine(src, "b.bin"), new byte[] { 1, 2, 3, 250 });
            string zip = Path.Combine(NewFolder("zip"), "backup.zip");
            Assert.True(gFileZip.CompressFolder(src, zip, "s3cret"));

            string outDir = NewFolder("zipout");
            Assert.True(gFileZip.UncompressFolder(zip, outDir, "s3cret"));
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(outDir, "a.txt")));
            Assert.Equal(new byte[] { 1, 2, 3, 250 }, File.ReadAllBytes(Path.Combine(outDir, "b.bin")));

            // Opening the archive directly with the Ionic zip reader proves that every entry is
            // encrypted, not merely that the password was accepted.
            using (var z = Ionic.Zip.ZipFile.Read(zip))
                Assert.All(z.Entries, e => Assert.True(e.UsesEncryption));
        }

        /// <summary>
        /// Round-trips a two-row table through a spreadsheet file, then overwrites the same file to
        /// check that the second export replaces its rows.
        /// </summary>
        [Fact]
        public void Excel_ExportedTableReadsBackFromTheXlsxFile()
        {
            gPrefs.InitializePrefsFile();
            var dt = new DataTable("Products");
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Qty", typeof(int));
            dt.Rows.Add("Apple", 3);
            dt.Rows.Add("Pear", 12);
            string ext = gMSExcel.GetExcelExtensionByVersion();
            Assert.Equal(".xlsx", ext);
            string path = Path.Combine(NewFolder("excel"), "products" + ext);

            // The return value is the number of data rows exported: Apple and Pear give 2.
            Assert.Equal(2, gMSExcel.ExportDataToSpreadsheet(ref dt, path, "Products"));
            Assert.True(File.Exists(path));
            Assert.Contains("Products", gMSExcel.ReadWorksheetNames(path).Cast<string>());

            object[,] data = null;
            Assert.Equal(2, gMSExcel.ReadSpreadsheet(ref data, path, "Products"));
            Assert.Equal("Name", data[1, 1]);
            Assert.Equal("Pear", data[3, 1]);
            Assert.Equal(12.0, Convert.ToDouble(data[3, 2]));

            // Exporting again over the existing file saves the new rows to that file.
            dt.Rows[1]["Name"] = "Plum";
            Assert.Equal(2, gMSExcel.ExportDataToSpreadsheet(ref dt, path, "Products"));
            Assert.Equal(2, gMSExcel.ReadSpreadsheet(ref data, path, "Products"));
            Assert.Equal("Plum", data[3, 1]);
        }

        /// <summary>
        /// Answer is registered before ShowSpellCheck so the handler is ready when the modal dialog
        /// opens. It picks the suggestion, clicks Change, then clicks OK.
        /// </summary>
        [Fact]
        public void SpellCheck_ChangesAMisspelledWordToWordsSuggestion()
        {
            gPrefs.InitializePrefsFile();
            Assert.True(gMSWord.WordIsEnabled);
            string text = "This speling is wrong";
            string rtf = "";
            Answer<dlgSpellCheck>(dlg =>
            {
                Assert.Contains("spelling", dlg.lstSuggest.Items.Cast<object>().Select(o => o.ToString()));
                dlg.lstSuggest.SelectedItem = "spelling";
                dlg.btnChange.PerformClick();
                dlg.btnOK.PerformClick();
            });
            // ShowSpellCheck updates both text and rtf by reference and returns true after OK.
            Assert.True(gDialogs.ShowSpellCheck(ref text, ref rtf));
            Assert.Equal("This spelling is wrong", text);

            // Leading spaces are not part of the word, and a bold word stays bold in the rich text.
            text = "  speling is wrong";
            // Select(2, 7) covers exactly "speling" after the two leading spaces and bolds it, so
            // the rich text has a bold run that the replacement must keep.
            using (var box = new RichTextBox { Text = text })
            {
                box.Select(2, 7);
                box.SelectionFont = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold);
                rtf = box.Rtf;
            }
            Answer<dlgSpellCheck>(dlg =>
            {
                dlg.lstSuggest.SelectedItem = "spelling";
                dlg.btnChange.PerformClick();
                dlg.btnOK.PerformClick();
            });
            Assert.True(gDialogs.ShowSpellCheck(ref text, ref rtf));
            Assert.Equal("  spelling is wrong", text);
            // Reloading the returned RTF and selecting the first character at index 2 checks that
            // the replaced word kept its bold font. TrimEnd ignores trailing whitespace added by
            // the RTF round trip.
            using (var box = new RichTextBox { Rtf = rtf })
            {
                Assert.Equal("  spelling is wrong", box.Text.TrimEnd());
                box.Select(2, 1);
                Assert.True(box.SelectionFont.Bold);
            }
        }

        /// <summary>
        /// Sends one message with a single attachment and reads the written message file back as
        /// raw text.
        /// </summary>
        [Fact]
        public void Outlook_SentMessageIsWrittenWithItsAttachment()
        {
            string store = UseOutlook();
            string file = Path.Combine(NewFolder("attach"), "report.txt");
            File.WriteAllText(file, "report body");
            var attachments = new ArrayList { file };

            Assert.True(gMSOutlook.SendEmailMessage("boss@example.com", "Monthly report", "See attached.", attachments, "", "", false, "HTML"));

            // Single also asserts that exactly one message was written.
            string sent = Directory.GetFiles(Path.Combine(store, "Sent"), "*.eml").Single();
            string mail = File.ReadAllText(sent);
            Assert.Contains("To: boss@example.com", mail);
            Assert.Contains("Subject: Monthly report", mail);
            Assert.Contains("filename=\"report.txt\"", mail);
            // The attachment body is expected base64-encoded from its UTF-8 bytes, so the test
            // compares against the same encoding.
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("report body")), mail);
        }

        /// <summary>
        /// The memo's Email button must save the memo text as a draft message in the Drafts folder.
        /// Cancel then closes the editor without further action.
        /// </summary>
        [Fact]
        public void MemoEditor_EmailButtonDisplaysTheTextAsADraft()
        {
            string store = UseOutlook();
            Answer<dlgMemoEditor>(dlg =>
            {
                dlg.btnEmail.PerformClick();
                dlg.btnCancel.PerformClick();
            });
            // Answer must already be registered, because ShowTextEditor opens the editor modally
            // and returns only after the handler clicks Cancel.
            gDialogs.ShowTextEditor("Call the supplier on Monday.", true, null, 0, "Memo");
            string draft = Directory.GetFiles(Path.Combine(store, "Drafts"), "*.eml").Single();
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Call the supplier on Monday.")), File.ReadAllText(draft));
        }

        /// <summary>
        /// Adding the same file twice must still list one row, so duplicates are merged. Hiding the
        /// mailbox minimizes the form, and CloseMailbox disposes it.
        /// </summary>
        [Fact]
        public void Mailbox_ListsTheAddedFileWithItsRecord()
        {
            gPrefs.InitializePrefsFile();
            string file = Path.Combine(NewFolder("mailbox"), "invoice.pdf");
            File.WriteAllText(file, "%PDF-1.4");
            gMailbox.AddFileToMailbox(file, "K42", "Invoices");
            gMailbox.AddFileToMailbox(file, "K42", "Invoices");
            // AddFileToMailbox shows the mailbox form itself, so the test finds it among the open
            // forms instead of creating it.
            dlgMailbox box = Application.OpenForms.OfType<dlgMailbox>().Single();
            var list = (ListView)box.Controls.OfType<ListView>().Single();
            Assert.Equal(1, list.Items.Count);
            Assert.Equal(file, list.Items[0].Text);
            // Sub-item 1 holds the second argument passed after the path, here the table name.
            Assert.Equal("Invoices", list.Items[0].SubItems[1].Text);
            Assert.True(gMailbox.HideMailbox());
            Assert.Equal(FormWindowState.Minimized, box.WindowState);
            gMailbox.CloseMailbox();
            Assert.True(box.IsDisposed);
        }

        /// <summary>
        /// Puts one 20 by 10 red PNG in the folder named by SCANNER_FEED and confirms the scan in
        /// dlgScanOK. It then checks the target box and the feed folder.
        /// </summary>
        [Fact]
        public void Scanner_ConfirmedScanReachesTheAttachmentBox()
        {
            gPrefs.InitializePrefsFile();
            string feed = NewFolder("scanfeed");
            Environment.SetEnvironmentVariable("SCANNER_FEED", feed);
            using (var bmp = new Bitmap(20, 10))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
                bmp.Save(Path.Combine(feed, "page1.png"), ImageFormat.Png);
            }
            var box = new TextBox();
            Answer<dlgScanOK>(dlg => dlg.btnOK.PerformClick());
            gImages.ScannerStart(ref box, true);

            // The box text is split on '|', and the first part is taken as the path of the scanned
            // image. That file must open with the same size as the fed page.
            string scanned = box.Text.Split('|')[0];
            Assert.True(File.Exists(scanned));
            using (var img = Image.FromFile(scanned))
                Assert.Equal(new Size(20, 10), img.Size);
            // The scanned page must also appear under a "scanned" subfolder of the feed.
            Assert.True(File.Exists(Path.Combine(feed, "scanned", "page1.png")));
            gImages.ScannerClose();
        }

        [Fact]
        public void TempFile_IsAPathImageReadersOpen()
        {
            gPrefs.InitializePrefsFile();
            string file = gFiles.CreateTempDirTempFile(".png");
            // The path must already use the platform separator. Replacing backslashes must leave
            // it unchanged, so the image reader and writer below can open it directly.
            Assert.Equal(file.Replace('\\', Path.DirectorySeparatorChar), file);
            using (var bmp = new Bitmap(8, 6))
                bmp.Save(file, ImageFormat.Png);
            using (var img = Image.FromFile(file))
                Assert.Equal(new Size(8, 6), img.Size);
        }

        /// <summary>
        /// Buttons 0, 3 and 6 form the left column of the grid. The extra clicks on 1 and 4 are
        /// part of the sequence that ends in a win, counted as one score and one game.
        /// </summary>
        [Fact]
        public void TicTacToe_ColumnOfOsWinsTheGame()
        {
            gPrefs.InitializePrefsFile();
            // Every 100 ms the timer closes any open form titled "Results", so a result window
            // shown during the clicks does not stop them. It runs only while the clicks are made.
            var closeResults = new System.Windows.Forms.Timer { Interval = 100 };
            closeResults.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Text == "Results") f.Close();
            };
            string score = null, games = null;
            Answer<dlgTicTacToe>(dlg =>
            {
                closeResults.Start();
                foreach (Button b in new[] { dlg.btnTTT0, dlg.btnTTT1, dlg.btnTTT3, dlg.btnTTT4, dlg.btnTTT6 })
                    b.PerformClick();
                closeResults.Stop();
                score = dlg.txtScore1.Text;
                games = dlg.txtGames.Text;
                dlg.btnOK.PerformClick();
            });
            // The scoreboard text is copied inside the handler, because the dialog is closed by
            // the time ShowTicTacToeGame returns.
            new dlgTicTacToe().ShowTicTacToeGame();
            Assert.Equal("1", score);
            Assert.Equal("1", games);
        }

        /// <summary>
        /// The editor's print document is reached through reflection because the property is
        /// non-public. Printing goes through a preview controller, so no printer is used.
        /// </summary>
        [Fact]
        public void RichTextPreview_StopsWhenAPageTakesNoText()
        {
            gPrefs.InitializePrefsFile();
            var editor = new ctrlRTFUI();
            editor.RichTextData = @"{\rtf1\ansi Dear customer}";
            var doc = (System.Drawing.Printing.PrintDocument)typeof(ctrlRTFUI)
                .GetProperty("PrintDocument1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(editor);
            int pages = 0;
            // The extra handler counts pages. After more than three pages it forces the job to
            // stop, so a page loop that never ends fails the assertion instead of hanging the
            // test. A one-line document must print exactly one page.
            doc.PrintPage += (s, e) =>
            {
                pages++;
                if (pages > 3) { e.HasMorePages = false; e.Cancel = true; }
            };
            doc.PrintController = new System.Drawing.Printing.PreviewPrintController();
            doc.Print();
            Assert.Equal(1, pages);
        }

        /// <summary>
        /// First run: the field value "12" is loaded, then "+ 3 =" gives 15. Digit buttons are
        /// looked up by caption rather than by name.
        /// </summary>
        [Fact]
        public void Calculator_AddsToTheFieldValue()
        {
            gPrefs.InitializePrefsFile();
            string value = "12";
            Answer<dlgCalculator>(dlg =>
            {
                dlg.btnPlus.PerformClick();
                new[] { dlg.Button1, dlg.Button2, dlg.Button3, dlg.Button4, dlg.Button5, dlg.Button6, dlg.Button7, dlg.Button8, dlg.Button9, dlg.Button10 }
                    .First(b => b.Text == "3").PerformClick();
                dlg.btnEquals.PerformClick();
                dlg.btnOK.PerformClick();
            });
            // The result comes back as the method's return string.
            Assert.Equal("15", gDialogs.ShowStdCalculator(ref value));

            // A digit typed after "=" starts a new calculation: 12 + 3 = then 4 + 1 = gives 5.
            Answer<dlgCalculator>(dlg =>
            {
                var digits = new[] { dlg.Button1, dlg.Button2, dlg.Button3, dlg.Button4, dlg.Button5, dlg.Button6, dlg.Button7, dlg.Button8, dlg.Button9, dlg.Button10 };
                dlg.btnPlus.PerformClick();
                digits.First(b => b.Text == "3").PerformClick();
                dlg.btnEquals.PerformClick();
                digits.First(b => b.Text == "4").PerformClick();
                dlg.btnPlus.PerformClick();
                digits.First(b => b.Text == "1").PerformClick();
                dlg.btnEquals.PerformClick();
                dlg.btnOK.PerformClick();
            });
            Assert.Equal("5", gDialogs.ShowStdCalculator(ref value));
        }

        /// <summary>
        /// Reads the system information text without its two optional parts. It expects a drive
        /// listed with the name "/", padded after its 30-character label, as on Unix-like systems.
        /// </summary>
        [Fact]
        public void SystemInfo_ListsTheDrivesByName()
        {
            gPrefs.InitializePrefsFile();
            string info = gFiles.ReadSystemInfo(false, false);
            Assert.Contains("Drive Information", info);
            Assert.Contains("Drive Name:".PadRight(30, ' ') + "/", info);
        }

        /// <summary>
        /// Depth-first search over the child controls in collection order, returning the first
        /// control of type T. The parent itself is never tested, and null comes back when no
        /// descendant matches.
        /// </summary>
        private static T FindControl<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t) return t;
                T inner = FindControl<T>(c);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>
        /// Searches a folder of .cs files for "FindMe" through the toolkit and reads the exported
        /// spreadsheet back. Only a.cs contains the text, so one hit row is expected.
        /// </summary>
        [Fact]
        public void Toolkit_CodeSearchExportsTheHitsOfAFolderToASpreadsheet()
        {
            gPrefs.InitializePrefsFile();
            string src = NewFolder("codesearch");
            File.WriteAllText(Path.Combine(src, "a.cs"), "int x = 1;\r\n// FindMe here\r\nint y = 2;\r\n");
            File.WriteAllText(Path.Combine(src, "b.cs"), "nothing to see\r\n");
            mData.ShowDeveloperUtilities("", true);
            dlgToolkit kit = Application.OpenForms.OfType<dlgToolkit>().Single();
            try
            {
                // One second is subtracted from the start time so a file written within the same
                // timestamp tick still counts as new.
                DateTime start = DateTime.Now.AddSeconds(-1);
                kit.TabControl1.SelectedTab = kit.TabPage5;
                kit.txtFolder.Text = src;
                kit.txtItems.Text = "FindMe";
                kit.txtTypes.Text = ".cs";
                // The button is enabled, and pending messages are processed before the click,
                // because PerformClick does nothing on a button that cannot be selected.
                kit.btnCodeSearchRun.Enabled = true;
                Application.DoEvents();
                kit.btnCodeSearchRun.PerformClick();

                // The newest .xlsx in the temp directory written since the start time is taken as
                // this run's export.
                string xlsx = new DirectoryInfo(gFiles.GetTempDirectory().Replace('\\', Path.DirectorySeparatorChar)).GetFiles("*.xlsx")
                    .Where(f => f.LastWriteTime >= start).OrderByDescending(f => f.LastWriteTime).First().FullName;
                object[,] data = null;
                Assert.Equal(1, gMSExcel.ReadSpreadsheet(ref data, xlsx, "CodeSearch"));
                // Row 1 is the header and row 2 the first hit. Any of its columns, 1 through
                // GetUpperBound(1), may hold the matched line.
                Assert.Contains(Enumerable.Range(1, data.GetUpperBound(1)).Select(c => Convert.ToString(data[2, c])), v => v.Contains("FindMe"));
            }
            finally
            {
                // Closing in finally keeps a failed run from leaving a toolkit form that would
                // break Single in the next toolkit test.
                kit.Close();
            }
        }

        /// <summary>
        /// The replacement pair is entered through the data-entry dialog. The replace text contains
        /// its own '=', and the whole replace text must land in the file, not only part of it.
        /// </summary>
        [Fact]
        public void Toolkit_FindReplaceWritesTheWholeReplaceText()
        {
            gPrefs.InitializePrefsFile();
            string src = NewFolder("findreplace");
            string vb = Path.Combine(src, "a.vb");
            File.WriteAllText(vb, "x = OldCall()\r\n");
            mData.ShowDeveloperUtilities("", true);
            dlgToolkit kit = Application.OpenForms.OfType<dlgToolkit>().Single();
            try
            {
                kit.TabControl1.SelectedTab = kit.TabPage1;
                kit.lstFRText.Items.Clear();
                kit.txtFRFolder.Text = src;
                // The replace text holds an '=' of its own.
                Answer<dlgDataEntry2>(d =>
                {
                    d.Controls.OfType<TextBox>().Single(t => t.Name == "txtEntry1").Text = "OldCall()";
                    d.Controls.OfType<TextBox>().Single(t => t.Name == "txtEntry2").Text = "NewCall(a = 1)";
                    // The dialog's OK handler and the toolkit's handlers are invoked by name, so
                    // the handler logic runs as though the buttons were clicked.
                    Call(d, "btnOK_Click", null, EventArgs.Empty);
                });
                Click(kit, "btnFRAddText_Click");
                // The answer for the finish message is queued before the run that shows it.
                AnswerMessage("Utility Finished", DialogResult.OK);
                Click(kit, "btnFRRun_Click");
                Assert.Equal("x = NewCall(a = 1)\r\n", File.ReadAllText(vb));
            }
            finally
            {
                kit.Close();
            }
        }

        /// <summary>
        /// Opens the document writer on a short letter and, inside the dialog, works the merge
        /// field list, appends text and exports to a file. It then checks the returned RTF, the
        /// export and a backup file.
        /// </summary>
        [Fact]
        public void DocWriter_KeepsABackupAndReturnsTheEditedText()
        {
            gPrefs.InitializePrefsFile();
            string title = "Letter";
            string rtf = @"{\rtf1\ansi Dear customer}";
            string fmt = "";
            int orientation = 0;
            string exported = Path.Combine(NewFolder("docwriter"), "letter.rtf");
            DateTime start = DateTime.Now.AddSeconds(-1);
            // The flag starts true, so the later assertion can pass only if the handler ran and
            // found the field list closed. Any exception from CloseMergeFields is recorded and
            // asserted after the dialog returns.
            bool fieldListOpen = true;
            Exception closeError = null;
            Answer<dlgDocWriter>(dlg =>
            {
                ctrlRTFUI editor = FindControl<ctrlRTFUI>(dlg);
                RichTextBox box = FindControl<CtrlRTFI>(editor);
                // Closing the field list closes it alone.
                Click(editor, "btnMergeFlds_Click");
                // Activating the dialog again after the field list opens makes it the active form
                // before CloseMergeFields is called.
                dlg.Activate();
                closeError = Record.Exception(() => editor.CloseMergeFields());
                fieldListOpen = Application.OpenForms.Cast<Form>().Any(f => f.Text == "Double-Click To Insert A Field");
                box.SelectionStart = box.TextLength;
                box.SelectedText = ", thank you.";
                editor.SaveRTFDocument(exported);
                dlg.btnOK.PerformClick();
            });
            // The last argument "Notes" is expected to prefix the backup file name, checked below
            // as Notes_*.rtf in the backup folder.
            Assert.True(new dlgDocWriter().ShowDocWriter(ref title, ref rtf, ref fmt, ref orientation, "Name|City", true, false, "Notes"));
            Assert.Contains("Dear customer, thank you.", rtf);
            Assert.Null(closeError);
            Assert.False(fieldListOpen);
            var check = new RichTextBox();
            check.LoadFile(exported);
            Assert.Equal("Dear customer, thank you.", check.Text.Trim());
            string backups = gPrefs.PrefRTFBackupFolder.Replace('\\', Path.DirectorySeparatorChar);
            Assert.Contains(new DirectoryInfo(backups).GetFiles("Notes_*.rtf"), f => f.LastWriteTime >= start);
        }

        /// <summary>
        /// Converts a comma-separated file to a workbook. The quoted "Smith, Ann" must stay one
        /// field, so two data rows come back.
        /// </summary>
        [Fact]
        public void Excel_CsvFileBecomesAWorkbookThatReadsAsATable()
        {
            gPrefs.InitializePrefsFile();
            string dir = NewFolder("csv");
            string csv = Path.Combine(dir, "contacts.csv");
            File.WriteAllText(csv, "Name,City\r\n\"Smith, Ann\",Boston\r\nLee,Denver\r\n");
            string book = Path.Combine(dir, "contacts" + gMSExcel.GetExcelExtensionByVersion());
            Assert.True(gMSExcel.ConvertExcelCompatFileToWorkbook(csv, book));
            DataTable dt = gMSExcel.ReadSpreadsheetData(book, "contacts", false);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("Smith, Ann", dt.Rows[0]["Name"].ToString());
            Assert.Equal("Denver", dt.Rows[1]["City"].ToString());

            // A ';' file limited to its sample rows: the workbook gets ten, the source keeps all.
            string semi = Path.Combine(dir, "orders.csv");
            // A header and fifteen ';'-separated lines give sixteen lines. With the sample flag
            // true, the workbook holds only the first ten rows, so row index 9 is "Order 10". The
            // source file must keep all sixteen lines.
            File.WriteAllLines(semi, new[] { "Name;Qty" }.Concat(Enumerable.Range(1, 15).Select(i => "Order " + i + ";" + i)));
            string orders = Path.Combine(dir, "orders" + gMSExcel.GetExcelExtensionByVersion());
            Assert.True(gMSExcel.ConvertFileToSpreadsheet(semi, orders, ";", true, "Orders"));
            Assert.Equal(16, File.ReadAllLines(semi).Length);
            dt = gMSExcel.ReadSpreadsheetData(orders, "Orders", false);
            Assert.Equal(10, dt.Rows.Count);
            Assert.Equal("Order 10", dt.Rows[9]["Name"].ToString());
        }

        /// <summary>
        /// Opens a 64 by 48 image in the clipper dialog. The dialog must offer ten zoom levels and
        /// show the image at its own size, and Cancel makes the call return false.
        /// </summary>
        [Fact]
        public void Clipper_ShowsTheImageWithItsZoomLevels()
        {
            gPrefs.InitializePrefsFile();
            string png = Path.Combine(NewFolder("clipper"), "photo.png");
            using (var bmp = new Bitmap(64, 48))
                bmp.Save(png, ImageFormat.Png);
            int zoomLevels = 0;
            Size shown = Size.Empty;
            Answer<dlgClipper>(dlg =>
            {
                zoomLevels = dlg.cboZoom.Items.Count;
                shown = dlg.picImage.BackgroundImage.Size;
                dlg.btnCancel.PerformClick();
            });
            Assert.False(gDialogs.ShowImageOnClipper(png));
            Assert.Equal(10, zoomLevels);
            Assert.Equal(new Size(64, 48), shown);
        }

        [Fact]
        public void StickyNote_SavesTheEditedNoteOfTheRecord()
        {
            gPrefs.InitializePrefsFile();
            // A shown host form serves as the parent passed by reference to the sticky note.
            using (var host = new Form())
            {
                host.Show();
                Control parent = host;
                var note = new dlgStickyNote();
                string savedKey = null, savedText = null, savedTable = null;
                bool closed = false;
                note._StickyNoteSave += (k, t, tbl) => { savedKey = k; savedText = t; savedTable = tbl; };
                note._StickyNotesClose += () => closed = true;
                note.ShowStickyNote(ref parent, "K7", "Call back", "Invoices", true);
                Assert.True(note.Visible);
                note.txtNote.Text = "Call back on Friday";
                // Calling the protected OnClick through reflection raises the Click event
                // directly, without PerformClick's check that the button can be selected. That
                // click is expected to raise the save event with the key, edited text and table,
                // then the close event.
                note.btnClose.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(note.btnClose, new object[] { EventArgs.Empty });
                Assert.Equal("K7", savedKey);
                Assert.Equal("Call back on Friday", savedText);
                Assert.Equal("Invoices", savedTable);
                Assert.True(closed);
                note.Close();
            }
        }
    }
}
