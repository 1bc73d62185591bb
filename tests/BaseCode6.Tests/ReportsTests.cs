/*
 * Runs the report features against a freshly created SQLite database. NewReportsDb seeds three
 * System_Lookups rows and a System_Reports row that holds the Layout XML as UTF-8 bytes.
 * RunReports is driven in three modes, export to a folder, print and preview, and its output is
 * checked by running pdftotext on the PDFs. Dialogs that open modally are answered in advance with
 * Answer or AnswerMessage from Ui. Private members are reached through Call, Field and SetField.
 * Each test closes the table objects it opened once it is done.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BaseCode6;
using Xunit;
using static BaseCode6.Tests.Ui;

namespace BaseCode6.Tests
{
    /// <summary>
    /// Designed reports on a new SQLite database — a System_Reports definition whose
    /// layout lists System_Lookups, run through objSysReports (PDF to a folder, print to the CUPS PDF
    /// printer, preview with its toolbar), the System_Reports designer and utilities, and the Print
    /// dialog's script runner.
    /// </summary>
    public class ReportsTests : ModalWatchdogTests
    {
        /// <summary>
        /// The header label's [ReportNumber] token comes out as the report's Item_No. The detail
        /// rows print Table_Name and Field_Name, and the footer prints the page counts. The script
        /// line lets the designer tests check that the script is kept and later cleared.
        /// </summary>
        private const string Layout = @"<?xml version=""1.0"" encoding=""utf-8""?>
<Report>
  <PageSettings PaperKind=""A4"" Orientation=""Portrait"" DefaultPaperSize=""False"" MarginLeft=""12.7"" MarginRight=""12.7"" MarginTop=""12.7"" MarginBottom=""12.7"" />
  <Section Type=""ReportHeader"" Height=""40"">
    <Label Name=""lblTitle"" Left=""0"" Top=""0"" Width=""500"" Height=""30"" Text=""Lookup List [ReportNumber]"" FontSize=""14"" FontStyle=""Bold"" ForeColor=""TextColor"" />
  </Section>
  <Section Type=""Detail"" Height=""20"">
    <TextBox Name=""txtTable"" Left=""0"" Top=""0"" Width=""200"" Height=""18"" DataField=""Table_Name"" />
    <TextBox Name=""txtField"" Left=""210"" Top=""0"" Width=""200"" Height=""18"" DataField=""Field_Name"" />
  </Section>
  <Section Type=""PageFooter"" Height=""25"">
    <Label Left=""0"" Top=""5"" Width=""700"" Height=""18"" Text=""Page [PageNumber] of [PageCount]"" Align=""Center"" />
  </Section>
  <ScriptInfo ScriptLanguage=""VB"" Script=""x = _Report.Fields(&quot;Field_Name&quot;).Value"" />
</Report>";

        /// <summary>
        /// Reads a public or non-public instance field declared on the object's runtime type. If no
        /// such field exists, GetField returns null and the GetValue call throws.
        /// </summary>
        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>
        /// Sets a field found by the same lookup rules as Field.
        /// </summary>
        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        /// <summary>
        /// Creates a uniquely named temp folder so runs do not see each other's output.
        /// </summary>
        private static string NewFolder(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "reports-" + name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A new database with three lookups and the "Lookup List" report on System_Lookups.</summary>
        private static objSysReports NewReportsDb(out objTbl lookups)
        {
            NewSqliteDatabase("reportstest");
            bool was = false;
            // Gives the table object for System_Lookups; the ref flag is not checked.
            lookups = gBase.ReferenceToTableObject(ref was, gBase._tblSysLkups);
            foreach (var pair in new[] { new[] { "Orders", "Status" }, new[] { "Orders", "Region" }, new[] { "Contacts", "City" } })
            {
                DataRow row = lookups.CreateNewRecord(true);
                row["Table_Name"] = pair[0];
                row["Field_Name"] = pair[1];
                // SaveDataRow returns 1 when the single row is stored.
                Assert.Equal(1, lookups.SaveDataRow(ref row, true, false));
            }
            var reports = (objSysReports)gBase.ReferenceToTableObject(ref was, gBase._tblSysReports);
            Assert.NotNull(reports);
            DataRow rpt = reports.CreateNewRecord(true);
            // Item_No 7 is what the title prints, so the PDF checks look for "Lookup List 7".
            rpt["Item_No"] = "7";
            rpt["Report_Category"] = "Lists";
            rpt["Report_Title"] = "Lookup List";
            rpt["Use_Current_Connection"] = "Yes";
            rpt["Data_Query"] = "SELECT * FROM System_Lookups";
            rpt["Menu_Table"] = gBase._tblSysLkups;
            rpt["Is_SingleReport"] = "No";
            rpt["Default_Font"] = "Arial";
            rpt["Default_Color"] = "0";
            // The layout is stored as UTF-8 bytes; the designer tests decode it the same way.
            rpt["Report_Template"] = Encoding.UTF8.GetBytes(Layout);
            Assert.Equal(1, reports.SaveDataRow(ref rpt, true, false));
            return reports;
        }

        private static DataRow ReportRow(objSysReports reports)
        {
            // Reads the stored report row back by its title.
            return reports.ReadDataRowByFilter("Report_Title = 'Lookup List'", false);
        }

        private static string PdfText(string path)
        {
            // The program's temp paths are joined with backslashes (MONO_IOMAP maps them for the
            // program itself, not for an outside tool).
            path = path.Replace('\\', '/');
            // The "-" argument makes pdftotext write to standard output.
            var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + path + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            // Standard output is read to the end before WaitForExit, so a full pipe cannot stall
            // the child process.
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        [Fact]
        public void DesignedReport_ExportsPdfToFolder_AndPrintsToThePrinter()
        {
            objTbl lookups;
            objSysReports reports = NewReportsDb(out lookups);
            string folder = NewFolder("pdf");
            // Direct export to a folder (the route the Print dialog's Mailbox takes, with a folder).
            reports.RunReports(new ArrayList(), new ArrayList { "Lookup List" }, "", gBase._tblSysLkups, false, true, folder, false, false);
            string pdf = Path.Combine(folder, "Lookup List.pdf");
            if (!File.Exists(pdf))
                pdf = Directory.GetFiles(folder, "*.pdf", SearchOption.AllDirectories).FirstOrDefault() ?? pdf;
            Assert.True(File.Exists(pdf), "no PDF in " + folder);
            string text = PdfText(pdf);
            Assert.Contains("Lookup List 7", text);
            Assert.Contains("Contacts", text);
            Assert.Contains("Region", text);
            // Three lookup rows fit on one page.
            Assert.Contains("Page 1 of 1", text);
            // The PDF written for a list of reports comes back by its path.
            Assert.True(File.Exists(gBase.ReportsWriteMultipleToPDF(new ArrayList(), new ArrayList { "Lookup List" }, "", "Lookup List", gBase._tblSysLkups, false)));

            // Print (no preview): the pages go to the default printer, CUPS's PDF printer here.
            string pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // The start time is moved back one second, so a file stamped in the same second as the
            // print still counts.
            DateTime start = DateTime.Now.AddSeconds(-1);
            reports.RunReports(new ArrayList(), new ArrayList { "Lookup List" }, "", gBase._tblSysLkups, false, false, "", false, false);
            string printed = null;
            // Polls every 200 ms, up to 100 times (about 20 seconds), for the print job's PDF to
            // appear.
            for (int i = 0; i < 100 && printed == null; i++)
            {
                Thread.Sleep(200);
                if (!Directory.Exists(pdfDir))
                    continue;
                foreach (string f in Directory.GetFiles(pdfDir, "*.pdf"))
                {
                    try
                    {
                        // A file counts only if it was written after the start, is non-empty and
                        // holds the report title. Any IOException from a file that is still being
                        // written is swallowed, and the next poll retries it.
                        if (File.GetLastWriteTime(f) >= start && new FileInfo(f).Length > 0 && PdfText(f).Contains("Lookup List 7"))
                            printed = PdfText(f);
                    }
                    catch (IOException) { }
                }
            }
            Assert.NotNull(printed);
            Assert.Contains("Region", printed);
            lookups.CloseObject();
            reports.CloseObject();
        }

        [Fact]
        public void PrintDialog_ReportsTab_MailboxGetsThePdf()
        {
            objTbl lookups;
            objSysReports reports = NewReportsDb(out lookups);
            DataRow rec = lookups.ReadDataRowByFilter("Field_Name = 'City'", false);
            // PrintReports shows dlgPrint modally, so the handler is set first. It checks that the
            // report is listed, ticks it and clicks Mailbox.
            Answer<dlgPrint>(dlg =>
            {
                Assert.Contains("Lookup List", dlg.lstReports.Items.Cast<string>());
                dlg.lstReports.SetItemChecked(dlg.lstReports.Items.IndexOf("Lookup List"), true);
                Call(dlg, "btnRptMailbox_Click", null, EventArgs.Empty);
            });
            // The current record, table name and the lookups' field lists are passed to the print
            // dialog.
            gBase.PrintReports(ref rec, gBase._tblSysLkups, lookups._fldNames, lookups._fldTypes, lookups._fldFormats, "", "", "");
            Application.DoEvents();
            // The mailbox dialog stays open after the call, so it is looked up among the open
            // forms.
            dlgMailbox mailbox = Application.OpenForms.OfType<dlgMailbox>().FirstOrDefault();
            Assert.NotNull(mailbox);
            // Each item's text in the mailbox's private list view is a file path that PdfText can
            // open.
            var files = ((ListView)Field(mailbox, "lvFiles")).Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
            string pdf = files.FirstOrDefault(f => f.EndsWith(".pdf"));
            Assert.NotNull(pdf);
            Assert.Contains("Contacts", PdfText(pdf));
            mailbox.CloseThisDialog();
            lookups.CloseObject();
            reports.CloseObject();
        }

        [Fact]
        public void Preview_ShowsPagesAndToolbar_ExportsHtml()
        {
            objTbl lookups;
            objSysReports reports = NewReportsDb(out lookups);
            int before = Application.OpenForms.Count;
            reports.RunReports(new ArrayList(), new ArrayList { "Lookup List" }, "", gBase._tblSysLkups, true, false, "", false, false);
            Application.DoEvents();
            dlgRptPreview preview = Application.OpenForms.OfType<dlgRptPreview>().LastOrDefault();
            Assert.NotNull(preview);
            Assert.True(preview.Visible);
            // The preview control and its viewer are non-public properties, reached by reflection.
            var ctrl = (ctrlRptPreview)preview.GetType().GetProperty("_ctrlPreview", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(preview);
            var viewer = (DataReports.Viewer.PrintViewer)ctrl.GetType().GetProperty("_printViewer1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ctrl);
            Assert.NotNull(viewer.Document);
            // The three rows give a one-page document.
            Assert.Single(viewer.Document.Pages);
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is dlgRptToolbar && f.Visible);

            // Toolbar: HTML export to the report's export path.
            string html = Path.Combine(NewFolder("html"), "lookups.pdf");
            SetField(ctrl, "_exportFilePath", html);
            Call(ctrl, "_toolbar__ExportAsHTML");
            string htmlFile = Path.ChangeExtension(html, ".html");
            Assert.True(File.Exists(htmlFile));
            Assert.Contains("Contacts", File.ReadAllText(htmlFile));

            // A second layout on the same preview gets the font it asks for.
            string layout = Path.Combine(NewFolder("layout"), "lookups.xml");
            // The second layout gives the title label a FontName of Arial.
            File.WriteAllText(layout, Layout.Replace("FontSize=\"14\"", "FontName=\"Arial\" FontSize=\"14\""));
            DataTable data = lookups.ReadTableData(false, 0, "", "", false, false);
            // The data table is passed by ref, with "DejaVu Sans" as the font. Afterwards the
            // layout file carries DejaVu Sans in place of Arial.
            ctrl.SaveReportAsPDFFile(ref data, layout, "0", "DejaVu Sans", Path.ChangeExtension(layout, ".pdf"), false);
            Assert.Contains("FontName=\"DejaVu Sans\"", File.ReadAllText(layout));

            // The preview's close button closes the toolbar with it.
            Call(preview, "btnClose_Click", null, EventArgs.Empty);
            Application.DoEvents();
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is dlgRptToolbar && f.Visible);
            lookups.CloseObject();
            reports.CloseObject();
        }

        [Fact]
        public void Designer_EditsAndSavesTheLayout_UtilitiesClearTheScript()
        {
            objTbl lookups;
            objSysReports reports = NewReportsDb(out lookups);
            DataRow row = ReportRow(reports);
            Answer<dlgRptLayout>(dlg =>
            {
                // The end-user designer is held in the dialog's __dsnBuild field.
                var designer = (DataReports.Design.UserDesigner.EndUserDesigner)Field(dlg, "__dsnBuild");
                // Add a text box for a data field, then close (Close saves the layout).
                designer.AddControl("TextBox", "Reference_No");
                // Calling the dialog's RunButtonClick with "close" closes it, and the layout is
                // saved.
                Call(dlg, "RunButtonClick", "close");
            });
            // OpenDesigner writes the saved layout back into the row's Report_Template.
            Assert.True(reports.OpenDesigner(ref row));
            string xml = Encoding.UTF8.GetString((byte[])row["Report_Template"]);
            Assert.Contains("DataField=\"Reference_No\"", xml);
            // Adding a control keeps the existing script.
            Assert.Contains("_Report.Fields(&quot;Field_Name&quot;)", xml);

            // Designer Utilities: Clear Script empties the layout's script.
            AnswerMessage("Clear Scripts?", DialogResult.Yes);
            AnswerMessage("Update Complete", DialogResult.OK);
            Assert.True(reports.ClearScriptFromXML(ref row));
            xml = Encoding.UTF8.GetString((byte[])row["Report_Template"]);
            Assert.Contains("Script=\"\"", xml);
            Assert.DoesNotContain("_Report.Fields", xml);
            lookups.CloseObject();
            reports.CloseObject();
        }

        [Fact]
        public void NewDatabase_SampleTemplateOpensInTheDesigner_AndListsTheContacts()
        {
            // A new database with the default rows of Resource/basicRes21.dll and two contacts.
            NewSqliteDatabase("reportsample");
            // Cleans the resource folder before restoring system data; the restore must add at
            // least one row.
            gResource.ResourceFolderCleanup();
            Assert.True(gResource.RestoreSystemData("", "", false) > 0);
            bool was = false;
            objTbl contacts = gBase.ReferenceToTableObject(ref was, "Contacts");
            foreach (string[] c in new[] { new[] { "Alice", "Zephyrson", "555-0101" }, new[] { "Bob", "Yardley", "555-0202" } })
            {
                DataRow row = contacts.CreateNewRecord(true);
                row["First_Name"] = c[0];
                row["Last_Name"] = c[1];
                row["Phone_1"] = c[2];
                Assert.Equal(1, contacts.SaveDataRow(ref row, true, false));
            }

            // A new report on Contacts with no template: Open Designer offers the sample, the
            // designer opens it, its title label is changed and Close saves it.
            var reports = (objSysReports)gBase.ReferenceToTableObject(ref was, gBase._tblSysReports);
            DataRow rpt = reports.CreateNewRecord(true);
            rpt["Report_Category"] = "Lists";
            rpt["Report_Title"] = "Customer Phone List";
            rpt["Use_Current_Connection"] = "Yes";
            rpt["Data_Query"] = "SELECT * FROM Contacts";
            rpt["Menu_Table"] = "Contacts";
            rpt["Is_SingleReport"] = "No";
            Assert.Equal(1, reports.SaveDataRow(ref rpt, true, false));
            // The saved row is read back, so the designer gets the stored record.
            rpt = reports.ReadDataRowByFilter("Report_Title = 'Customer Phone List'", false);
            var offered = new ArrayList();
            // The list dialog's items are copied out before the sample is chosen, so the test can
            // check what was offered.
            Answer<dlgListbox>(d =>
            {
                var list = (ListBox)d.Controls.Find("ListBox1", true)[0];
                offered.AddRange(list.Items);
                list.SelectedItem = "Sample - Contact List (001)";
                d.DialogResult = DialogResult.OK;
            });
            Answer<dlgRptLayout>(dlg =>
            {
                var designer = (DataReports.Design.UserDesigner.EndUserDesigner)Field(dlg, "__dsnBuild");
                // Edits the layout XML directly, changing the lblTitle label's text to "Our
                // Customers".
                designer.Report.Layout.Root.Descendants("Label").First(l => (string)l.Attribute("Name") == "lblTitle").SetAttributeValue("Text", "Our Customers");
                Call(dlg, "RunButtonClick", "close");
            });
            Assert.True(reports.OpenDesigner(ref rpt));
            Assert.Contains("Sample - Contact List (001)", offered.Cast<string>());
            // The designer changed the row in memory only; this save stores it.
            Assert.Equal(1, reports.SaveDataRow(ref rpt, false, false));

            // The report lays out the contacts under the changed label.
            string folder = NewFolder("sample");
            reports.RunReports(new ArrayList(), new ArrayList { "Customer Phone List" }, "", "Contacts", false, true, folder, false, false);
            string pdf = Directory.GetFiles(folder, "*.pdf", SearchOption.AllDirectories).FirstOrDefault();
            Assert.NotNull(pdf);
            string text = PdfText(pdf);
            Assert.Contains("Our Customers", text);
            // Each contact prints as "last, first", as the sample layout lays it out.
            Assert.Contains("Zephyrson, Alice", text);
            Assert.Contains("555-0202", text);
            Assert.Contains("Page 1 of 1", text);
            contacts.CloseObject();
            reports.CloseObject();
        }

        [Fact]
        public void CompanyInfo_IsSavedAndUsedByTheReport()
        {
            objTbl lookups;
            objSysReports reports = NewReportsDb(out lookups);
            Answer<dlgRptInfo>(dlg =>
            {
                // _txtInfo is an array of text boxes; index 1 is the one CompanyInfoByIndex(1)
                // reads back.
                var boxes = (TextBox[])Field(dlg, "_txtInfo");
                boxes[1].Text = "ACME Trading";
                var ok = dlg.Controls.OfType<Button>().First(b => b.Text == "OK");
                // PerformClick on the OK button saves the entries and closes the dialog.
                ok.PerformClick();
            });
            reports.ShowCompanyInfo();
            Assert.Equal("ACME Trading", gBase.CompanyInfoByIndex(1));
            lookups.CloseObject();
            reports.CloseObject();
        }

        [Fact]
        public void PrintDialog_PageSetupKeepsTheMarginsForTheJobs()
        {
            var dlg = new dlgPrint();
            // A WinForms timer ticks on the UI thread while the modal page setup dialog runs its
            // message loop. Each tick presses OK on the first visible modal form other than dlg.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            int answered = 0;
            timer.Tick += (s, e) =>
            {
                // The page setup dialog: OK with its current settings.
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && f != dlg && f.Modal)
                    {
                        answered++;
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            };
            timer.Start();
            // Margins takes left, right, top, bottom, so this is left 40, right 60, top 70, bottom
            // 80.
            dlg.CurrentPageSettings.Margins = new System.Drawing.Printing.Margins(40, 60, 70, 80);
            Call(dlg, "ShowPageSettings");
            // The timer is stopped before the checks, so it cannot answer any later dialog.
            timer.Stop();
            Assert.True(answered > 0);
            // Margins leave the dialog as right|left|top|bottom.
            Assert.Equal("60|40|70|80", (string)Call(dlg, "PrintSettingMargins"));
            dlg.Dispose();
        }

        [Fact]
        public void Script_UpdateTestRunRollsBack_YesRunsItOnce()
        {
            objTbl lookups;
            objSysReports reports = NewReportsDb(out lookups);
            var dlg = new dlgPrint();
            // SQLite's || appends 'X' to Field_Name in the two Orders rows (Status and Region).
            dlg.txtScripts.Text = "UPDATE System_Lookups SET Field_Name = Field_Name || 'X' WHERE Table_Name = 'Orders'";
            // Answering No gives the test run, which is rolled back, so no row ends in X.
            AnswerMessage("Run Query?", DialogResult.No);
            Call(dlg, "RunScript");
            Assert.Equal(0, lookups.ReadTableData(false, 0, "Field_Name LIKE '%X'", "", false, false).Rows.Count);
            // Answering Yes applies the update: two rows end in X.
            AnswerMessage("Run Query?", DialogResult.Yes);
            Call(dlg, "RunScript");
            Assert.Equal(2, lookups.ReadTableData(false, 0, "Field_Name LIKE '%X'", "", false, false).Rows.Count);
            // No row ends in XX, so the update was applied once and not again on top of the test
            // run.
            Assert.Equal(0, lookups.ReadTableData(false, 0, "Field_Name LIKE '%XX'", "", false, false).Rows.Count);
            dlg.Dispose();
            lookups.CloseObject();
            reports.CloseObject();
        }
    }
}
