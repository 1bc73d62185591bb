/*
 * Provides the general-utilities tab of the toolkit dialog. A list box is filled with tool names,
 * and the Run button dispatches on the selected item's text to helpers that compare table record
 * counts across two connections, list file details, count code lines, strip a prefs INI file for
 * release, zip or unzip folders, generate IDs or passwords, and turn HTML lines into quoted text.
 * Most helpers follow one pattern: prompt through a dialog, build a DataTable or string, then
 * export it to a temp spreadsheet, write a temp text file or copy it to the clipboard, and launch
 * or show the result. Most methods catch exceptions and write them to the log instead of
 * rethrowing. The file-reader settings are read on init through ReadFileReaderSettings, and
 * SaveFileReaderSettings is called on close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using File = System.IO.File;
using Path = System.IO.Path;

namespace BaseCode6
{
    internal partial class dlgToolkit
    {
        /// <summary>
        /// Builds a per-table record-count comparison between _conn1 and _conn2. The first loop
        /// walks the sorted side-1 table names. It counts each table on side 1, and also on side 2
        /// when the name is in the side-2 list. The second loop then counts tables found only on
        /// side 2. Variance is count1 minus count2. For example, 120 and 100 give 20, a side-1-only
        /// table with 120 gives 120, and a side-2-only table with 40 gives -40. The finished table
        /// goes to a temp spreadsheet, which is then launched.
        /// </summary>
        private void CountTableRecords()
        {
            ArrayList tables1 = new ArrayList();
            ArrayList tables2 = new ArrayList();
            DataTable dt = null;
            var server1 = txtPath1.Text;
            var server2 = txtPath2.Text;
            var fldNames = _fldNamesTblCt.Split('|');
            var fldTypes = _fldTypesTblCt.Split('|');
            int ctr = 0;

            try
            {
                // The single & evaluates both validations even when the first fails, and the
                // method returns unless both pass.
                if (!(ValidateSourceConnection1() & ValidateSourceConnection2()))
                    return;
                tables1 = gData.ReadTableNames(_conn1);
                tables2 = gData.ReadTableNames(_conn2);

                // LOOP THROUGH EACH TABLE
                if (tables1 != null)
                {
                    // Column names and types come from the pipe-delimited _fldNamesTblCt and
                    // _fldTypesTblCt. The row code below writes Item_No, Database_1, Database_2,
                    // Table_Name, Num_Records_1, Num_Records_2 and Variance, so those columns must
                    // exist in that definition.
                    dt = mData.CreateEmptyTable(ref fldNames, ref fldTypes, "CountRecords");
                    if (dt != null)
                    {

                        // Sorting tables1 orders the output rows by side-1 table name, and sorting
                        // tables2 orders the side-2-only rows appended at the end.
                        tables1.Sort();
                        if (tables2 != null)
                            tables2.Sort();
                        else
                        {
                            // When side 2 returns no table list, a list holding one empty name is
                            // substituted, so the Contains check and the trailing loop have a
                            // non-null list to work with.
                            tables2 = new ArrayList();
                            tables2.Add("");
                        }

                        // CLEAN THE DATABASE NAME
                        if (server1.ToLower().EndsWith(".mdb") | server1.ToLower().EndsWith(".xls") | server1.ToLower().EndsWith(".xlsx") | server1.ToLower().EndsWith(".xlsm") | server1.ToLower().EndsWith(".csv"))
                        {
                            // File-based sources are cut down to the file name, so a full path
                            // ending in sales.mdb becomes sales.mdb in the Database_1 column.
                            server1 = Path.GetFileName(server1);
                        }
                        else if (server1.ToLower().EndsWith(".bdf"))
                        {
                            server1 = Path.GetFileName(server1);
                        }
                        else if (server1.Contains(mData.SQL_DELIM))
                        {
                            var serverName = "";
                            // For a server string containing mData.SQL_DELIM, server1 is passed by
                            // ref and rewritten by SplitDBServerAndDatabaseName. The serverName
                            // output is not used.
                            mData.SplitDBServerAndDatabaseName(ref server1, ref serverName);
                        }

                        // CLEAN THE DATABASE NAME
                        if (server2.ToLower().EndsWith(".mdb") | server2.ToLower().EndsWith(".xls") | server2.ToLower().EndsWith(".xlsx") | server2.ToLower().EndsWith(".xlsm") | server2.ToLower().EndsWith(".csv"))
                        {
                            // This applies the same label cleanup to the second path, so both
                            // Database columns are shown in the same form.
                            server2 = Path.GetFileName(server2);
                        }
                        else if (server2.ToLower().EndsWith(".bdf"))
                        {
                            server2 = Path.GetFileName(server2);
                        }
                        else if (server2.Contains(mData.SQL_DELIM))
                        {
                            var serverName = "";
                            mData.SplitDBServerAndDatabaseName(ref server2, ref serverName);
                        }

                        foreach (string tbl in tables1)
                        {
                            // BUILD COUNT QUERY
                            string query = "SELECT COUNT(*) FROM [" + tbl + "]";
                            System.Data.DataTable dt2 = null;

                            // GET COUNT FROM CONN2
                            if (tables2.Contains(tbl))
                            {
                                // Once a table has been counted on side 2, its name is removed
                                // here, so tables2 ends the loop holding only the names that side
                                // 1 does not have.
                                dt2 = gData.ReadDataTable(_conn2, query, "", tbl);
                                tables2.Remove(tbl);
                            }

                            // GET COUNT FROM CONN1
                            System.Data.DataTable dt1 = gData.ReadDataTable(_conn1, query, "", tbl);
                            // The progress message is updated after the side-1 query has already
                            // run for this table.
                            gWait.ShowProgressBar("Reading information for table called '" + tbl + "'... please wait");
                            // A row is added only when the side-1 count query returns a row. The
                            // name was already removed from tables2 above, so it does not come
                            // back in the trailing loop.
                            if (dt1 != null && dt1.Rows.Count > 0)
                            {
                                // Converts the single COUNT(*) cell to an int.
                                int qty1 = Conversions.ToInteger(dt1.Rows[0][0]);
                                int qty2 = 0;
                                DataRow r = dt.NewRow();

                                // ADD TO TABLE
                                ctr += 1;
                                // ctr numbers rows across both loops starting at 1, so Item_No
                                // runs on from the side-1 rows into the side-2-only rows without
                                // restarting.
                                r["Item_No"] = ctr;
                                r["Database_1"] = server1;
                                // These defaults treat the table as absent on side 2: blank
                                // Database_2, a count of 0 and Variance equal to qty1. They are
                                // overwritten below when a side-2 count exists.
                                r["Database_2"] = "";
                                r["Table_Name"] = tbl;
                                r["Num_Records_1"] = qty1;
                                r["Num_Records_2"] = 0;
                                r["Variance"] = qty1;

                                // CHECK FOR COPY
                                if (dt2 != null && dt2.Rows.Count > 0)
                                {
                                    qty2 = Conversions.ToInteger(dt2.Rows[0][0]);
                                    r["Database_2"] = server2;
                                    r["Num_Records_2"] = qty2;
                                    // For example, qty1 = 500 and qty2 = 480 give a Variance of
                                    // 20. A negative value means side 2 holds more records.
                                    r["Variance"] = qty1 - qty2;
                                }

                                // ADD NEW ROW
                                dt.Rows.Add(r);
                            }

                            // REMOVE DATA TABLES
                            dt1 = null;
                            dt2 = null;
                        }
                    }
                }

                // GET ANY REMAINING ONES IN TABLES2
                foreach (string tbl in tables2)
                {
                    // BUILD COUNT QUERY
                    string query = "SELECT COUNT(*) FROM [" + tbl + "]";

                    // GET COUNT FROM CONN2
                    System.Data.DataTable dt2 = gData.ReadDataTable(_conn2, query, "", tbl);
                    // This loop covers names left in tables2, which are tables with no side-1
                    // match.
                    gWait.ShowProgressBar("Reading information for table called '" + tbl + "'... please wait");
                    if (dt2 != null && dt2.Rows.Count > 0)
                    {
                        int qty2 = Conversions.ToInteger(dt2.Rows[0][0]);
                        DataRow r = dt.NewRow();

                        // ADD TO TABLE
                        ctr += 1;
                        r["Item_No"] = ctr;
                        r["Database_1"] = "";
                        r["Database_2"] = server2;
                        r["Table_Name"] = tbl;
                        r["Num_Records_1"] = 0;
                        r["Num_Records_2"] = qty2;
                        // Side-2-only tables get a negative Variance, so a table with 40 records
                        // shows -40.
                        r["Variance"] = 0 - qty2;

                        // ADD NEW ROW
                        dt.Rows.Add(r);
                    }

                    // REMOVE DATA TABLES
                    dt2 = null;
                }

                // SEE IF WE HAVE A RESULT SET
                if (dt.Rows.Count == 0)
                {
                    // With no rows, the UI is reset, the message is logged and shown, and the
                    // method returns. The finally block still runs and repeats the reset.
                    gWait.ShowProgressBar("");
                    this.Cursor = Cursors.Default;
                    gLogs.WriteErrorLog("No results found for selected search criteria");
                    MessageBox.Show("No matching items were found.", "Results", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // EXPORT DATA TO EXCEL
                string tmpFile = gFiles.CreateTempDirTempFile(gMSExcel.GetExcelExtensionByVersion());
                if (tmpFile.Length > 0)
                {
                    // The export returns the number of rows written. The file is logged and
                    // launched only when that number is above zero.
                    var numRows = gMSExcel.ExportDataToSpreadsheet(ref dt, tmpFile, "CountRecords", false, false, false);
                    if (numRows > 0)
                    {
                        // A successful export is still recorded through WriteErrorLog.
                        gLogs.WriteErrorLog(numRows + " items exported for selected search criteria");
                        gFiles.LaunchFile(tmpFile, 0, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch resets the progress bar and cursor before logging, and the finally
                // block resets them again.
                gWait.ShowProgressBar("");
                this.Cursor = Cursors.Default;
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                // REMOVE OBJECTS
                tables1?.Clear();
                fldNames = null;
                fldTypes = null;
                gWait.ShowProgressBar("");
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Fills the tool list. Sorted is set to true, so the displayed order is alphabetical
        /// whatever the add order. Each text added here must match a case label in
        /// btnRunGenUtil_Click exactly, because dispatch compares SelectedItem.ToString().
        /// </summary>
        private void InitializeGeneralUtilities()
        {
            ListBox li = default;
            try
            {
                li = lstGenUtils;
                li.Items.Clear();
                li.Sorted = true;
                li.Items.Add("Create KeyIDs");
                li.Items.Add("Script Manager");
                li.Items.Add("Create Key Codes");
                li.Items.Add("Count Code Lines");
                li.Items.Add("Text Scrambler");
                li.Items.Add("Read System Info");
                li.Items.Add("Convert HTML To Variable Text");
                li.Items.Add("Create Backdoor Password");
                li.Items.Add("Read File Info");
                li.Items.Add("Read File Create Date & Size");
                li.Items.Add("Validate Key Code");
                li.Items.Add("Zip Folder with Password");
                li.Items.Add("Zip (Unzip) Folder with Password");
                li.Items.Add("Cleanup Prefs File for Release");
                li.Items.Add("Create Framework Code");
                // Using the DBUTIL_COPYSQLDB constant here and in the switch keeps the list entry
                // and its case label identical.
                li.Items.Add(DBUTIL_COPYSQLDB);
                li.Items.Add("Export BDF Table to Excel");
                li.Items.Add("Read Data Through Query Builder");
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                // REMOVE OBJECTS
                li = null;
            }
        }
        /// <summary>
        /// Has no cleanup to perform.
        /// </summary>
        private void CloseGeneralUtilities()
        {
            // DO NOTHING
        }
        /// <summary>
        /// Runs the selected tool by matching its display text. With no selection (index -1),
        /// nothing happens. A text with no matching case label falls through with no action.
        /// </summary>
        private void btnRunGenUtil_Click(object sender, EventArgs e)
        {
            ListBox li = default;
            try
            {
                li = lstGenUtils;
                if (li.SelectedIndex > -1)
                {
                    switch (li.SelectedItem.ToString())
                    {
                        case "Create KeyIDs":
                            {
                                CreateKeyIDs();
                                break;
                            }

                        case "Script Manager":
                            {
                                // Opens the script manager with an empty first argument and the
                                // current connection string.
                                mData.ShowScriptManager("", mData.CurrentConnectionString);
                                break;
                            }

                        case "Create Key Codes":
                            {
                                break;
                            }

                        case "Count Code Lines":
                            {
                                CountCodeLines();
                                break;
                            }

                        case "Text Scrambler":
                            {
                                ShowTextScrambler();
                                break;
                            }

                        case "Read System Info":
                            {
                                // Both boolean arguments are passed as true.
                                gFiles.WriteSystemInfoToFile(true, true);
                                break;
                            }

                        case "Create Backdoor Password":
                            {
                                // The generated password is copied to the clipboard and shown in a
                                // message. Nothing happens if an empty string comes back.
                                string password = gText.CreateRandomPassword(true);
                                if (password.Length > 0)
                                {
                                    Clipboard.SetText(password);
                                    MessageBox.Show("The password, '" + password + "', is on the clipboard.", "Password Created", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }

                                break;
                            }

                        case "Convert HTML To Variable Text":
                            {
                                ConvertHTMLToText();
                                break;
                            }

                        case "Read File Info":
                            {
                                ReadFileInfoInFolder();
                                break;
                            }

                        case "Read File Create Date & Size":
                            {
                                ReadFileDateSize();
                                break;
                            }

                        case "Validate Key Code":
                            {
                                break;
                            }

                        case "Zip Folder with Password":
                            {
                                // true selects the zip path and false selects the unzip path in
                                // ZipUnzipFolderWithPassword.
                                ZipUnzipFolderWithPassword(true);
                                break;
                            }

                        case "Zip (Unzip) Folder with Password":
                            {
                                ZipUnzipFolderWithPassword(false);
                                break;
                            }

                        case "Cleanup Prefs File for Release":
                            {
                                CleanupPrefsFile();
                                break;
                            }

                        case "Create Framework Code":
                            {
                                gDevTools.CreateFrameworkCode("");
                                break;
                            }

                        case DBUTIL_COPYSQLDB:
                            {
                                mData.CopySQLDatabase();
                                break;
                            }

                        case "Export BDF Table to Excel":
                            {
                                mData.ReadBDFFiles();
                                break;
                            }

                        case "Read Data Through Query Builder":
                            {
                                mData.ReadDataThroughQueryBuilder();
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                // REMOVE OBJECTS
                li = null;
            }
        }
        /// <summary>
        /// Creates a new scrambler dialog on each call and hands control to its ShowTextScrambler
        /// method.
        /// </summary>
        private void ShowTextScrambler()
        {
            dlgScrambler dlg = new dlgScrambler();
            try
            {
                dlg.ShowTextScrambler();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                // DESTROY OBJECT
                dlg = null;
            }
        }
        /// <summary>
        /// Writes a release copy of an INI prefs file. The last source and target paths are kept
        /// under ConvertPrefs/PREF_PATH1 and PREF_PATH2, and they seed the dialogs next time. Each
        /// trimmed line is blanked when it contains EqualsPrompt= or -DEF=, is one of four fixed
        /// headers, is a [Code...] header or lies inside that section, or starts with a delItems
        /// key. Other section headers get a blank line in front. Blank lines are then collapsed
        /// before the file is written and launched.
        /// </summary>
        private void CleanupPrefsFile()
        {
            // LIST OF PREF ITEMS THAT HAVE TO BE KEPT
            object fldList = gPrefs.ReadSetting("ConvertPrefs", PREF_PATH1);
            object tmpList = gPrefs.ReadSetting("ConvertPrefs", PREF_PATH2);
            string filePath = gDialogs.ShowOpenDialog("Choose the Prefs File to Convert", "*.ini", Conversions.ToString(fldList));
            string tgtFile = "";
            string[] items = null;
            bool boolCodeFound = false;
            // Each key is matched with StartsWith, including the "=". So "Path1=" does not match a
            // Path10 line, and "LastImport=" does not match LastImportTable, which is why both are
            // listed. Matching is case-sensitive.
            string[] delItems = new[]{"ServerName=", "DatabaseName=", "ConvertPrefs=", "SQLServerList=", "SQLDatabaseList=", "SQLServerName=", "SQLRoleName=", "SQLRolePassword=", "PrefDatabaseList=", "SourceFilter=", "LastImport=", "LastSQLDatabase=", "LastOpenDatabase=", "DatabaseList=", "LastSQLServer=", "Path1=", "Pwd1=", "Path2=", "Pwd2=", "LastKey=", "LastLogin=", "LastItem=", "LastProject=", "LastImportTable=", "LastExportType=", "HiddenColumns="};
            int i = 0;
            {
                try
                {
                    // CHECK
                    if (filePath.Length <= 0)
                        return;

                    // UPDATE
                    gPrefs.SaveSetting("ConvertPrefs", PREF_PATH1, filePath);
                    tgtFile = gDialogs.ShowSaveDialog("Choose Final Location", "*.ini", Conversions.ToString(tmpList), "prefs.ini");
                    if (tgtFile.Length <= 0)
                        return;
                    gPrefs.SaveSetting("ConvertPrefs", PREF_PATH2, tgtFile);

                    // READ ALL LINES
                    items = File.ReadAllLines(filePath);
                    for (i = 0; i <= items.GetUpperBound(0); i++)
                    {
                        // REMOVE EXTRA SPACES
                        string item = items[i].Trim();
                        if (item.Contains("EqualsPrompt=") | item.Contains("-DEF="))
                            item = "";
                        else if (item == "[NETBIOS]" | item == "[NetBios]" | item == "[DataSettings]" | item == "[ServerPrompt]")
                            item = "";
                        // SKIP KEY INFO
                        else if (item.StartsWith("[Code") & item.EndsWith("]"))
                        {
                            // Setting the flag blanks this header and every following line, until
                            // some other section header clears it.
                            item = "";
                            boolCodeFound = true;
                        }
                        else if (item.StartsWith("[") & item.EndsWith("]"))
                        {
                            // PRESERVE SECTION NAME (AND ADD SOME NEW LINES)
                            item = Constants.vbCrLf + item;
                            // Prepending CRLF puts an empty line before the section in the output.
                            // Clearing the flag ends any [Code...] section, so this section's
                            // lines are kept.
                            boolCodeFound = false;
                        }
                        else
                        {
                            // LOOK FOR ITEMS THAT TO REMOVE
                            foreach (var onedelItems in delItems)
                            {
                                // The first matching key blanks the line, and break skips the
                                // remaining keys.
                                if (item.StartsWith(onedelItems))
                                {
                                    item = "";
                                    break;
                                }
                            }
                        }

                        // CHECK IF WE ARE CURRENTLY DELETING CODE LINES
                        if (boolCodeFound)
                            item = "";

                        // REPLACE PIPES WITH SOMETHING OTHER THAN CRLF
                        if (item.Contains("|"))
                            item = item.Replace("|", "@@@@####^^^");

                        // SAVE BACK TO ITEMS
                        items[i] = item;
                    }

                    // CREATE BACK THE PIPED ARRAY
                    items = string.Join("|", items).TrimStart('|').TrimEnd('|').Replace("||", "|").Replace("||", "|").Replace("||", "|").Split('|');
                    // The preceding join, trim and triple Replace("||","|") remove blank lines.
                    // Leading and trailing pipes are trimmed, and each pass halves a run of pipes,
                    // rounded up. A run of 5 pipes becomes 3, then 2, then 1. Runs of up to 8
                    // pipes, which is 7 consecutive blank lines, collapse to a single separator,
                    // while longer runs keep some empty entries.
                    for (i = 0; i <= items.GetUpperBound(0); i++)
                        items[i] = items[i].Replace("@@@@####^^^", "|");

                    // WRITE THE NEW FILE
                    if (File.Exists(tgtFile))
                    {
                        File.Delete(tgtFile);
                    }
                    // Section items that carry an embedded CRLF produce the extra blank line when
                    // written out.
                    File.WriteAllLines(tgtFile, items);

                    // SHOW THE FILE
                    gFiles.LaunchFile(tgtFile);
                }
                catch (Exception ex)
                {
                    gLogs.WriteToLog(ref ex);
                }
                finally
                {
                    // REMOVE OBJECTS
                    items = null;
                    delItems = null;
                }
            }
        }
        /// <summary>
        /// Zips a chosen folder to a chosen .zip file, or unzips one into a chosen folder,
        /// protected by a password entered through InputBox. When zipping, compression runs only if
        /// both the password and target are non-empty. When unzipping, cancelling either dialog or
        /// entering an empty password ends the method with no message. The Boolean result of the
        /// compress or uncompress call selects the message text.
        /// </summary>
        private void ZipUnzipFolderWithPassword(bool zipIt)
        {
            string pwd = "";
            string path = "";
            string tgt = "";
            try
            {
                if (zipIt)
                {
                    path = gDialogs.ShowOpenFolder("Choose the folder to Zip.", "");
                    if (path.Length > 0)
                    {
                        tgt = gDialogs.ShowSaveDialog("Choose where to save the Zip file.", ".zip");
                        pwd = Interaction.InputBox("Enter the password that will protect this file.", "Enter Password");
                        if (pwd.Length > 0 && tgt.Length > 0)
                        {
                            // The compress call returns a Boolean that selects the success or
                            // warning text. Both cases use the Information icon.
                            MessageBox.Show(gFileZip.CompressFolder(path, tgt, pwd) ? "The folder was successfully zipped." : "Please check the folder; an error may have occurred.", "Done!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    tgt = gDialogs.ShowOpenDialog("Choose the file to unzip.", ".zip");
                    if (tgt.Length > 0)
                    {
                        path = gDialogs.ShowOpenFolder("Choose where to UnZip the File.", "");
                        if (path.Length > 0)
                        {
                            pwd = Interaction.InputBox("Enter the password to unzip this file.", "Enter Password");
                            // The message is shown only when a non-empty password was entered.
                            if (pwd.Length > 0)
                                MessageBox.Show(gFileZip.UncompressFolder(tgt, path, pwd) ? "The folder was successfully unzipped." : "Please check the folder; an error may have occurred.", "Done!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }
        /// <summary>
        /// Reports the creation date, time and size of the files picked in a multi-select open
        /// dialog, whose result is split on '|'. An empty result splits into one empty string, so
        /// the Length check does not stop it. The empty entry is skipped by the trim check instead,
        /// and no file is written.
        /// </summary>
        private void ReadFileDateSize()
        {
            string[] paths = gDialogs.ShowOpenDialog("Choose the File", "*.*", "", true).Split('|');
            try
            {
                // CHECK
                if (paths.Length <= 0)
                    return;

                // LOOP
                string fileInfo = "";
                int i = 0;
                for (i = 0; i <= paths.GetUpperBound(0); i++)
                {
                    string fileName = paths[i].Trim();
                    if (fileName.Length > 0)
                    {
                        var x = new System.IO.FileInfo(fileName);
                        string date = x.CreationTime.ToShortDateString() + " " + x.CreationTime.ToShortTimeString();
                        // Size is shown in bytes with group separators and no decimals, so 1234567
                        // becomes 1,234,567 in a culture that uses commas.
                        string fileSize = Strings.FormatNumber(x.Length, 0);
                        // Each file adds three lines (name, date and time, size) and then a blank
                        // line.
                        fileInfo += Path.GetFileName(fileName) + "\r\n" + date + "\r\n" + fileSize + "\r\n\r\n";
                    }
                }

                // SHOW
                if (fileInfo.Length > 0)
                {
                    // The text is written to a temp .txt file and launched only if that file
                    // exists afterwards.
                    string tmpFile = gFiles.CreateTempDirTempFile(".txt");
                    File.WriteAllText(tmpFile, fileInfo);
                    if (File.Exists(tmpFile))
                    {
                        gFiles.LaunchFile(tmpFile);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }
        /// <summary>
        /// Generates the requested number of unique IDs, 50 by default, one per line, and copies
        /// them to the clipboard. A cancelled or empty input returns at once. A non-numeric input
        /// shows a message and calls this method again to re-prompt, so the repetition ends only on
        /// a cancel or a numeric entry.
        /// </summary>
        private void CreateKeyIDs()
        {
            var numKeys = Interaction.InputBox("Enter the number of Keys to create:", "Create Unique IDs", "50");
            var ctr = 0;
            var items = "";
            try
            {
                // CHECK
                if (numKeys.Length <= 0)
                    return;

                // VALIDATE
                if (Information.IsNumeric(numKeys))
                {
                    int maxnum = int.Parse(numKeys);

                    // CREATE CONNECTIONS
                    for (ctr = 0; ctr <= maxnum - 1; ctr++)
                    {
                        string ID = mData.CreateUniqueID();
                        // IDs that come back empty are skipped, so the clipboard may hold fewer
                        // lines than requested.
                        if (ID.Length > 0)
                            items = items + ID + Environment.NewLine;
                    }

                    // COPY TO CLIPBOARD
                    My.MyProject.Computer.Clipboard.SetText(items);
                    MessageBox.Show("The IDs have been copied to the clipboard.", numKeys + " IDs Created", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Please enter a valid number!", "Not A Number", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    CreateKeyIDs();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("CreateKeyIDs:\r\n" + ex.Message, ex.ToString());
            }
        }
        /// <summary>
        /// Totals non-blank code and comment lines across the chosen folder and its subfolders.
        /// ReadDirectoryAndSubFolders fills the folders list by ref, and CountFileLines adds each
        /// folder's counts into the shared counters by ref. The summary text is copied to the
        /// clipboard and shown. If folder reading returns false, the counts stay at zero and are
        /// still reported.
        /// </summary>
        private void CountCodeLines()
        {
            var path = gDialogs.ShowOpenFolder("Open Folder", "");
            string[] files = null;
            ArrayList folders = new ArrayList();
            int totalCount = 0;
            int codeCount = 0;
            int cmtCount = 0;
            try
            {
                // CHECK
                if (path.Length <= 0)
                    return;

                // READ ALL SUBFOLDERS & THIS FOLDER
                if (ReadDirectoryAndSubFolders(ref folders, path, true))
                {
                    for (int i = 0; i <= folders.Count - 1; i++)
                    {
                        if (folders[i].ToString().Length > 0)
                        {
                            files = System.IO.Directory.GetFiles(folders[i].ToString());
                            CountFileLines(ref files, ref codeCount, ref cmtCount);
                        }
                    }
                }

                // DISPLAT INFO
                totalCount = codeCount + cmtCount;
                // Total Lines is the sum of code and comment lines, so blank lines are never
                // included.
                var r = "Total Lines of Code:\r\nThe results are: \r\nCode Lines:  " + Strings.FormatNumber(codeCount, 0) + "\r\nComment Lines:  " + Strings.FormatNumber(cmtCount, 0) + "\r\nTotal Lines:  " + Strings.FormatNumber(totalCount, 0);

                // COPY INFO TO CLIPBOARD
                Clipboard.SetText(r);
                MessageBox.Show(r, "Results", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("CountCodeLines:\r\n" + ex.Message, ex.ToString());
            }
            finally
            {
                // CLEANUP OBJECTS
                files = null;
            }
        }
        /// <summary>
        /// Counts lines only in files with the extensions .resx, .vb, .bas, .frm, .frx and .cls.
        /// Every other file is ignored. Each trimmed, non-blank line counts as a comment when it
        /// starts with an apostrophe, and as code otherwise. So "' note" is a comment, while "x = 1
        /// ' note" is code. The counters are ref parameters and accumulate across calls.
        /// </summary>
        private void CountFileLines(ref string[] files, ref int codeCtr, ref int cmtCtr)
        {
            string[] bits = null;
            int i = 0;
            int ii = 0;
            try
            {
                // CHECK PARAMETERS
                if (files == null)
                    return;

                // LOOP THROUGH FOLDERS
                for (i = 0; i <= files.GetUpperBound(0); i++)
                {
                    // CHECK FILE EXTENSION
                    string fExt = Path.GetExtension(files[i]).ToLower();
                    // GetExtension is lowercased first, so .VB and .vb both match.
                    if (fExt == ".resx" | fExt == ".vb" | fExt == ".bas" | fExt == ".frm" | fExt == ".frx" | fExt == ".cls")
                    {
                        // READ FILE
                        bits = File.ReadAllLines(files[i]);
                        if (bits != null)
                        {
                            for (ii = 0; ii <= bits.GetUpperBound(0); ii++)
                            {
                                // REMOVE SPACES
                                bits[ii] = bits[ii].Trim();

                                // SKIP BLANK LINES
                                if (bits[ii].Length > 0)
                                {
                                    // SEE IF IT IS A COMMENT LINE
                                    if (bits[ii].Substring(0, 1) == "'")
                                        cmtCtr += 1;
                                    else
                                        codeCtr += 1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("CountFileLines:\r\n" + ex.Message, ex.ToString());
            }
            finally
            {
                // REMOVE OBJECTS
                files = null;
                bits = null;
            }
        }
        /// <summary>
        /// Lists every file under the chosen folder and its subfolders in a spreadsheet. The dialog
        /// starts at txtFileReaderFolder. Paths are de-duplicated and sorted by full path. Each row
        /// holds the item number, the folder relative to the chosen base, the file name, the size
        /// in bytes and the last write date and time. The sheet is written to a temp file and
        /// launched.
        /// </summary>
        private void ReadFileInfoInFolder()
        {
            var folder = gDialogs.ShowOpenFolder("Open Folder", txtFileReaderFolder.Text);
            string[] files = null;
            ArrayList folders = new ArrayList();
            ArrayList files2 = new ArrayList();
            int i = 0;
            int ii = 0;

            try
            {
                // CHECK
                if (folder.Length <= 0)
                    return;

                // SAVE SOURCE PATH
                string basePath = folder;

                // CLEAR OBJECTS
                files2.Clear();

                // READ ALL SUBFOLDERS & THIS FOLDER
                if (ReadDirectoryAndSubFolders(ref folders, folder, true) == false)
                    return;
                for (i = 0; i <= folders.Count - 1; i++)
                {
                    if (folders[i].ToString().Length > 0)
                    {
                        files = System.IO.Directory.GetFiles(folders[i].ToString());
                        if (files != null)
                        {
                            for (ii = 0; ii <= files.GetUpperBound(0); ii++)
                            {
                                // ADD TO ARRAY
                                if (files[ii].Length > 0 && !files2.Contains(files[ii]))
                                    files2.Add(files[ii]);
                            }
                        }
                    }
                }

                // CHECK
                if (files2.Count <= 0)
                    return;

                // SORT
                files2.Sort();

                // CREATE EMPTY TABLE
                var tblFields = "Item_No|Folder_Name|File_Name|File_Size|Date_Last_Modified".Split('|');
                var tblTypes = "INT|VARCHAR|VARCHAR|INT|VARCHAR".Split('|');
                DataTable tbl = mData.CreateEmptyTable(ref tblFields, ref tblTypes, "FileInfo");
                if (tbl == null)
                    return;

                // LOOP THROUGH ARRAY
                for (i = 0; i <= files2.Count - 1; i++)
                {
                    var r = tbl.NewRow();
                    r["Item_No"] = i + 1;
                    string folderName = Path.GetDirectoryName(Conversions.ToString(files2[i]));
                    // Replace strips the base path wherever it occurs in the folder name. A file
                    // in base\lib shows as \lib, and a file directly in the base shows as an empty
                    // string.
                    r["Folder_Name"] = folderName.Replace(basePath, "");
                    r["File_Name"] = Path.GetFileName(Conversions.ToString(files2[i]));
                    var fInfo = new System.IO.FileInfo(files2[i].ToString());
                    r["File_Size"] = fInfo.Length;
                    r["Date_Last_Modified"] = fInfo.LastWriteTime.ToShortDateString() + " " + fInfo.LastWriteTime.ToShortTimeString();
                    tbl.Rows.Add(r);
                }

                // EXPORT RECORDSET TO EXCEL
                string tmpFile = gFiles.CreateTempDirTempFile(gMSExcel.GetExcelExtensionByVersion());
                if (tmpFile.Length > 0)
                {
                    var numRows = gMSExcel.ExportDataToSpreadsheet(ref tbl, tmpFile, "FileInfo", false, false, false);
                    if (numRows > 0)
                    {
                        gLogs.WriteErrorLog(numRows + " items exported for selected search criteria");
                        gFiles.LaunchFile(tmpFile, 0, false);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("GenericUtilsReadProjectInfo:\r\n" + ex.Message, ex.ToString());
            }
            finally
            {
                // REMOVE OBJECTS
                files = null;
                folders.Clear();
                files2.Clear();
            }
        }
        /// <summary>
        /// Turns the lines of a chosen HTML page into text that can be pasted into code, and copies
        /// the result to the clipboard. Blank lines, lines starting with "&lt;!" and lines ending
        /// with "--&gt;" are skipped. Right single quotes are removed. A line ending in a span
        /// opener is merged with the text after the first "&gt;" on the next line. Remaining span
        /// tags are stripped, and each double quote is doubled, as VB string literals expect.
        /// </summary>
        private void ConvertHTMLToText()
        {
            var fileName = gDialogs.ShowOpenDialog("Select the HTML Page To Read", ".htm");
            var findCtr = "<!";
            var commentCtr = "-->";
            int i = 0;
            string converted = "";
            try
            {
                // CHECK
                if (fileName.Length <= 0)
                    return;

                // READ THE WEBPAGE
                string[] pageBits = File.ReadAllLines(fileName);
                for (i = 0; i <= pageBits.GetUpperBound(0); i++)
                {
                    gWait.ShowProgressBar("Line " + Conversions.ToString(i + 1) + "...");
                    string currentLine = pageBits[i].Trim();
                    // && binds more loosely than &, so this reads as Length > 0 && (not starting
                    // with "<!" & not ending with "-->"). Both tag tests are evaluated.
                    if (currentLine.Length > 0 && !currentLine.StartsWith(findCtr) & !currentLine.EndsWith(commentCtr))
                    {
                        // REMOVE UNWANTED CHARACTERS
                        currentLine = currentLine.Replace("’", "");
                        // The next line's text after its first ">" is appended, and that line is
                        // blanked so the loop skips it. For example, "Hello <span" followed by
                        // "class='x'>world" becomes "Helloworld", because the Trim removes the
                        // space. A ">" at index 0 is not stripped, because cPos must be above
                        // zero.
                        if (currentLine.EndsWith("<span"))
                        {
                            var nextLine = pageBits[i + 1];

                            // REMOVE UNWANTED CHARACTERS
                            nextLine = nextLine.Replace("’", "");

                            // DELETE FORWARD INFO IN NEXT LINE
                            var cPos = nextLine.IndexOf(">");
                            if (cPos > 0)
                                nextLine = nextLine.Substring(cPos + 1).Trim();

                            // MERGE LINE
                            currentLine = currentLine.Replace("<span", "").Trim();
                            currentLine = currentLine + nextLine;

                            // CLEAR NEXT LINE
                            pageBits[i + 1] = "";
                        }

                        // CHECK FOR MORE/NEW INFO
                        if (currentLine.EndsWith("<span style='display:"))
                        {
                            var nextLine = pageBits[i + 1];

                            // REMOVE UNWANTED CHARACTERS
                            nextLine = nextLine.Replace("’", "");

                            // DELETE FORWARD INFO IN NEXT LINE
                            var cPos = nextLine.IndexOf(">");
                            if (cPos > 0)
                                nextLine = nextLine.Substring(cPos + 1).Trim();

                            // MERGE LINE
                            currentLine = currentLine.Replace("<span style='display:", "").Trim();
                            currentLine = currentLine + nextLine;

                            // CLEAR NEXT LINE
                            pageBits[i + 1] = "";
                        }

                        // REMOVE REMAINING STUFF
                        currentLine = currentLine.Replace("<span style='display:none'>", "");
                        currentLine = currentLine.Replace("</span>", "");

                        // INDICATE QUOTES
                        currentLine = currentLine.Replace("\"", "\"\"");
                        converted += currentLine + "\r\n";
                    }
                }

                // CLOSE PROGRESS BAR
                gWait.ShowProgressBar("");

                // COPY TO CLIPBOARD
                if (converted.Length > 0)
                    Clipboard.SetText(converted);

                // CLEANUP OBJECT
                pageBits = null;
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("ConvertHTMLToText:\r\n" + ex.Message, ex.ToString());
            }
        }
        /// <summary>
        /// A shared handler for text boxes. It opens the text editor dialog seeded with the box's
        /// text, font and colour, and writes the editor's result back into that box.
        /// </summary>
        private void ShowTextEditor(object sender, EventArgs e)
        {
            var txt = (TextBox)sender;
            try
            {
                txt.Text = gDialogs.ShowTextEditor(txt.Text, true, txt.Font, txt.ForeColor.ToArgb(), "Edit Info", false, false, true, true, true, "");
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }
        /// <summary>
        /// Loads the file-reader settings when the tab starts, and CloseFileReader saves them when
        /// it closes.
        /// </summary>
        private void InitializeFileReader()
        {
            ReadFileReaderSettings();
        }
        private void CloseFileReader()
        {
            SaveFileReaderSettings();
        }
        /// <summary>
        /// Restores the FileReader_Folder setting under _sectionKey into txtFileReaderFolder, which
        /// ReadFileInfoInFolder then uses as its starting folder.
        /// </summary>
        private void ReadFileReaderSettings()
        {
            try
            {
                txtFileReaderFolder.Text = gPrefs.ReadSetting(_sectionKey, "FileReader_Folder");
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }
    }
}
