/*
 * Implements the toolkit dialog's code-search tab and its database-utility tab. For code search,
 * the form supplies a root folder, semicolon-separated search terms and comma-separated file
 * extensions. CodeSearchBeginSearch validates and parses these, builds an empty result DataTable
 * and passes it by ref to CodeSearchRunUtil. That method walks the folders, filters files by
 * extension and calls CodeSearchCheckFilesForValues, which appends one row per matching line.
 * Results are written to a temporary spreadsheet and launched, or, when the first term starts with
 * '#Region', to a temporary text file of that region's lines grouped by file. The database side
 * fills the utility combo, restores and saves connection paths, logins and the chosen utility as
 * user preferences, dispatches the chosen utility by its display text, and offers browse, verify
 * and password-mask helpers for the first connection.
 */
using System;
using System.Collections;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace BaseCode6
{
    partial class dlgToolkit : baseDlg
    {
        /// <summary>
        /// Appends the C#.NET-related extensions to the file-type box after
        /// CodeSearchCleanupTypesText has run on it. Each extension is added only when the box text
        /// does not already contain it. It gets a ", " prefix unless the box is empty, so an empty
        /// box ends as ".cs, .sln, .sou, .csproj, .user". The checks run in order and each sees the
        /// text left by the previous one. A failure is written to the error log instead of
        /// propagating.
        /// </summary>
        private void btnCSNet_Click(object sender, EventArgs e)
        {
            try
            {
                CodeSearchCleanupTypesText();

                // Contains is a substring test over the whole box text, not a match against single
                // comma-separated entries.
                if (!txtTypes.Text.Contains((".cs").ToString()))
                {
                    if ((txtTypes.Text.Length > 0))
                    {
                        txtTypes.Text += (", .cs").ToString();
                    }
                    else
                    {
                        txtTypes.Text += (".cs").ToString();
                    }
                }

                if (!txtTypes.Text.Contains((".sln").ToString()))
                {
                    if ((txtTypes.Text.Length > 0))
                    {
                        txtTypes.Text += (", .sln").ToString();
                    }
                    else
                    {
                        txtTypes.Text += (".sln").ToString();
                    }
                }

                if (!txtTypes.Text.Contains((".sou").ToString()))
                {
                    if ((txtTypes.Text.Length > 0))
                    {
                        txtTypes.Text += (", .sou").ToString();
                    }
                    else
                    {
                        txtTypes.Text += (".sou").ToString();
                    }
                }

                if (!txtTypes.Text.Contains((".csproj").ToString()))
                {
                    if ((txtTypes.Text.Length > 0))
                    {
                        txtTypes.Text += (", .csproj").ToString();
                    }
                    else
                    {
                        txtTypes.Text += (".csproj").ToString();
                    }
                }

                if (!txtTypes.Text.Contains((".user").ToString()))
                {
                    if ((txtTypes.Text.Length > 0))
                    {
                        txtTypes.Text += (", .user").ToString();
                    }
                    else
                    {
                        txtTypes.Text += (".user").ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry carries both the short message and the full exception text.
                gLogs.WriteErrorLog((".Adding C#.NET Extensions Failed\r\n" + ex.Message).ToString(), (ex.ToString()).ToString(), true);
            }
        }

        /// <summary>
        /// Appends web-related extensions in the same way as the C# button, so an empty box ends as
        /// ".asp, .aspx, .css, .htm, .html".
        /// </summary>
        private void btnASP_Click(object sender, EventArgs e)
        {
            try
            {
                CodeSearchCleanupTypesText();

                // Because ".asp" is a substring of ".aspx", a box already holding ".aspx" also
                // skips the ".asp" addition. The shorter extension is added first, and the longer
                // one gets its own check below.
                if (!txtTypes.Text.Contains((".asp").ToString()) & !txtTypes.Text.Contains((".aspx").ToString()))
                {
                    if ((txtTypes.Text.Length > 0))
                    {
                        txtTypes.Text += (", .asp").ToString();
                    }
                    else
                    {
                        txtTypes.Text += (".asp").ToString();
                    }
                }

                if (!txtTypes.Text.Contains((".aspx").ToString()))
                {
                    if ((txtTypes.Text.Length > 0))
                    {
                        txtTypes.Text += (", .aspx").ToString();
                    }
                    else
                    {
                        txtTypes.Text += (".aspx").ToString();
                    }
                }

                if (!txtTypes.Text.Contains((".css").ToString()))
                {
                    if ((txtTypes.Text.Length > 0))
                    {
                        txtTypes.Text += (", .css").ToString();
                    }
                    else
                    {
                        txtTypes.Text += (".css").ToString();
                    }
                }

                // The .htm/.html pair works like .asp/.aspx: an existing ".html" entry already
                // contains ".htm", so ".htm" is not appended then.
                if (!txtTypes.Text.Contains((".htm").ToString()) & !txtTypes.Text.Contains((".html").ToString()))
                {
                    if ((txtTypes.Text.Length > 0))
                    {
                        txtTypes.Text += (", .htm").ToString();
                    }
                    else
                    {
                        txtTypes.Text += (".htm").ToString();
                    }
                }

                if (!txtTypes.Text.Contains((".html").ToString()))
                {
                    if ((txtTypes.Text.Length > 0))
                    {
                        txtTypes.Text += (", .html").ToString();
                    }
                    else
                    {
                        txtTypes.Text += (".html").ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog((".Adding ASP Extensions Failed\r\n" + ex.Message).ToString(), (ex.ToString()).ToString(), true);
            }
        }
       
        /// <summary>
        /// Lets the user pick the root folder, opening the dialog at the current one. The Run
        /// button is enabled only while a folder is set.
        /// </summary>
        private void btnSearchFolder_Click(object sender, EventArgs e)
        {
            string VarTemp = txtFolder.Text;
            txtFolder.Text = gDialogs.ShowOpenFolder("Select Top Level Folder", txtFolder.Text);
            btnCodeSearchRun.Enabled = (txtFolder.Text.Length > 0);
            // CompareString with text-compare off is a binary comparison, so the exclusion list is
            // cleared only when the new path sorts before the old one. For example, moving from
            // "C:\Src\App" to "C:\Src" clears it, because the shorter prefix sorts first. Moving
            // from "C:\Src" to "C:\Src\App", or picking the same folder, keeps it.
            if (Operators.CompareString(txtFolder.Text, VarTemp, false) < 0)
            {
                lstExcludeFolders.Items.Clear();
            }
        }

        /// <summary>
        /// Adds a folder to the exclusion list only when the picker returns a non-empty path that
        /// is not listed yet. Empty and duplicate results are ignored silently; only a path outside
        /// the search folder gets a message.
        /// </summary>
        private void btnSearchFldrAdd_Click(object sender, EventArgs e)
        {
            var tmpFolder = gDialogs.ShowOpenFolder("Select Folder To Exclude", txtFolder.Text);
            if ((tmpFolder.Length > 0) && !lstExcludeFolders.Items.Contains(tmpFolder))
            {
                // StartsWith is case-sensitive here, so "c:\src\lib" is rejected under a search
                // folder of "C:\Src".
                if (!tmpFolder.StartsWith(txtFolder.Text))
                {
                    MessageBox.Show("This directory is NOT within the Search Folder.", "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                lstExcludeFolders.Items.Add(tmpFolder);
            }
        }

        private void btnSearchFldrDel_Click(object sender, EventArgs e)
        {
            var VarListControl = lstExcludeFolders;
            // SelectedIndex is -1 when nothing is selected, and the click then does nothing.
            if (VarListControl.SelectedIndex > -1)
            {
                VarListControl.Items.RemoveAt(VarListControl.SelectedIndex);
            }
        }

        /// <summary>
        /// The add and remove buttons follow the checkbox. Unticking keeps the list's contents, but
        /// CodeSearchRunUtil writes them to the log header only while it is ticked.
        /// </summary>
        private void chkExcludeFldrs_CheckedChanged(object sender, EventArgs e)
        {
            btnSearchFldrAdd.Enabled = chkExcludeFldrs.Checked;
            btnSearchFldrDel.Enabled = chkExcludeFldrs.Checked;
        }
        
        private void btnStart_Click(object sender, EventArgs e)
        {
            CodeSearchBeginSearch();
        }

        /// <summary>
        /// Runs a full code search from the form's current values. It checks that a folder and
        /// terms are present, normalises the folder path, and splits terms and types. It then
        /// builds the result table and runs the search. It finishes by writing results to a text
        /// file (region mode) or a spreadsheet and launching it. Each validation failure returns
        /// before any table is created.
        /// </summary>
        private void CodeSearchBeginSearch()
        {
            string folderToSearch = "";
            string[] typeValues = null;
            string[] textValues = null;
            bool caseSensitive = chkCase.Checked;
            bool excludeTypes = chkExclude.Checked;
            bool ignoreSpaces = chkSpaces.Checked;
            DataTable ResultsTbl = null;
            int idx = 0;

            try
            {
                // Each validation failure shows a message, moves focus to the control to fix, and
                // stops.
                if ((txtFolder.Text.Length == 0))
                {
                    MessageBox.Show("Please click the 'Browse' button and choose the top level folder to search.", "No Folder Selected", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    btnSearchFolder.Select();
                    return;
                }
                if ((txtItems.Text.Length == 0))
                {
                    MessageBox.Show("Please enter at least one text item to search for.", "No Search Criteria", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtItems.Select();
                    return;
                }

                folderToSearch = txtFolder.Text;
                // A trailing backslash is ensured, so "C:\Src" becomes "C:\Src\" before the folder
                // walk.
                if (!folderToSearch.EndsWith(@"\"))
                {
                    folderToSearch += @"\";
                }

                // "Foo;Bar" becomes {"Foo", "Bar"}, while text without ';' stays one term, commas
                // included. Empty pieces such as the tail of "Foo;" are kept here and skipped
                // later, because CodeSearchCheckFilesForValues ignores terms that trim to nothing.
                if (txtItems.Text.Contains(";"))
                {
                    textValues = txtItems.Text.Split(';');
                }
                else
                {
                    textValues = new string[] { txtItems.Text };
                }

                // Terms are trimmed here only when chkSpaces is ticked. Matching trims them
                // anyway, but the untrimmed value is what Search_Text records and what the
                // '#Region' test below sees.
                if (ignoreSpaces)
                {
                    for (idx = 0; idx <= textValues.GetUpperBound(0); idx++)
                        textValues[idx] = textValues[idx].ToString().Trim();
                }

                // The cleanup runs before the split so the array is built from the normalised box
                // text.
                CodeSearchCleanupTypesText();

                if (txtTypes.Text.Length > 0)
                {
                    // Types are lowercased and trimmed to match the lowercased file paths; " .CS,
                    // .Sln" gives {".cs", ".sln"}.
                    typeValues = txtTypes.Text.Split(',');
                    for (idx = 0; idx <= typeValues.GetUpperBound(0); idx++)
                        typeValues[idx] = typeValues[idx].ToLower().Trim();
                }
                else
                {
                    // A single empty string is how CodeSearchRunUtil recognises "all file types".
                    typeValues = new string[] { "" };
                }

                // Init DataTable
                var VarColNames = _fldNamesCS.Split('|');
                // The column names come from a pipe-separated string. They must include Item_No,
                // Source_Path, Source_File, Line_No, Search_Text and Line_of_Code, because result
                // rows are filled by those names.
                var VarColTypes = _fldTypesCS.Split('|');

                ResultsTbl = mData.CreateEmptyTable(ref VarColNames, ref VarColTypes, "CodeSearch");
                // If no table could be created, the search ends without a message.
                if (ResultsTbl is null)
                {
                    return;
                }
                // chkCase.Checked arrives as the ignoreCase argument, so ticking it makes
                // CodeSearchCheckFilesForValues lowercase both line and term before matching.
                CodeSearchRunUtil(ref ResultsTbl, ref textValues, ref typeValues, folderToSearch, chkSubFldrs.Checked, caseSensitive, excludeTypes);

                if (ResultsTbl.Rows.Count == 0)
                {
                    // The progress bar and cursor are reset before the message box so the wait
                    // display does not stay up behind it.
                    gWait.ShowProgressBar();
                    Cursor = Cursors.Default;
                    gLogs.WriteErrorLog("No results found for selected search criteria", "", false);
                    MessageBox.Show("No matching items were found.", "Results", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Region mode is decided by the first term alone; any further terms are not used
                // in that mode.
                if (textValues[0].StartsWith("#Region"))
                {
                    // The array starts with one null slot and a count of -1, so the first growth
                    // to one element replaces that slot.
                    string[] VarLines = new string[] { null };
                    int VarLineCount = -1;
                    string VarLastPath = "";

                    string OutFile = gFiles.CreateTempDirTempFile(".txt"); // get a temp text file to show results
                    foreach (DataRow VarRow in ResultsTbl.Rows)
                    {
                        string VarPath = VarRow["Source_File"].ToString();
                        string VarCode = VarRow["Line_of_Code"].ToString();
                        // A header is written whenever Source_File (the file name, not the full
                        // path) differs from the previous row. For example, two rows from A.vb
                        // then one from B.vb give five entries: header A, line, line, header B,
                        // line.
                        if (Operators.CompareString(VarPath, VarLastPath, false) != 0)
                        {
                            VarLineCount += 1;
                            VarLines = (string[])Utils.CopyArray((Array)VarLines, new string[VarLineCount + 1]);
                            // The dash line is three longer than the name, so "Form1.vb" (8
                            // characters) gets 11 dashes. The embedded CRLFs add a blank line
                            // above the name.
                            VarLines[VarLineCount] = "\r\n" + VarPath + "\r\n" + Strings.StrDup(VarPath.Length + 3, "-") + "\r\n";
                            VarLastPath = VarPath;
                        }
                        VarLineCount += 1;
                        // Utils.CopyArray copies the old contents into an array one element
                        // larger, so the array grows by one per entry.
                        VarLines = (string[])Utils.CopyArray((Array)VarLines, new string[VarLineCount + 1]);
                        VarLines[VarLineCount] = VarCode;
                    }
                    File.WriteAllLines(OutFile, VarLines); // save to file

                    // The file is launched only if it exists after writing.
                    if (File.Exists(OutFile))  // still there?
                    {
                        gLogs.WriteErrorLog("Region Text exported.", "", false);
                        gFiles.LaunchFile(OutFile);
                    }

                    return;
                }

                // Export and open in Excel
                var VarXLPath = gFiles.CreateTempDirTempFile(gMSExcel.GetExcelExtensionByVersion());

                // VarResp stays 0 unless the export runs; only a positive result is logged as an
                // item count and launches the file.
                int VarResp = 0;
                if ((VarXLPath.Length > 0))
                {
                    VarResp = gMSExcel.ExportDataToSpreadsheet(ref ResultsTbl, VarXLPath, "CodeSearch");
                }
                else
                {
                    // An empty temp path ends the search with no export and no message.
                    return;
                }

                if ((VarResp > 0))
                {
                    gLogs.WriteErrorLog(VarResp.ToString() + " items exported for selected search criteria", "", false);
                    gFiles.LaunchFile(VarXLPath);
                }

            }
            catch (Exception ex)
            {
                // Any exception in parsing, searching or exporting is logged here rather than
                // shown as an unhandled error.
                gLogs.WriteToLog(ref ex, true, "");
            }
            finally
            {
                folderToSearch = null;
                typeValues = null;
                textValues = null;
                ResultsTbl = null;
            }
        }

        /// <summary>
        /// Walks the folder list and picks which files to search by extension, then passes each
        /// chosen file to CodeSearchCheckFilesForValues, which appends rows to resultsTbl. It first
        /// writes a header describing the search to the log. When the types array holds only empty
        /// strings, every file is searched. The finally block resets the progress bar and cursor on
        /// every exit path, including early returns and errors.
        /// </summary>
        private void CodeSearchRunUtil(ref DataTable resultsTbl,ref string[] textVals, ref string[] types, string folderToSearch, bool searchSubFolders, bool ignoreCase, bool excludeExts, bool showProgressBar = true)
        {
            string[] VarFiles = null;
            var VarFolders = new ArrayList();
            bool blankTypes = false; // = Yes for all types
            int idx = 0;
            int VarFileCount = 0;
            int VarFolderCount = 0;
            int VarFileIdx = 0;

            // The header starts with a CRLF, 50 '=' characters and another CRLF, followed by the
            // folder being searched.
            var VarStr = Constants.vbCrLf + Strings.StrDup(50, '=') + Constants.vbCrLf + "Beginning Search in " + txtFolder.Text;
            if (chkSubFldrs.Checked)
            {
                VarStr += "    ...Including Sub-Folders";
            }
            VarStr += Constants.vbCrLf;
            if (chkExcludeFldrs.Checked)
            {
                if ((lstExcludeFolders.Items.Count > 0))
                {
                    VarStr += "---Excluding Folders:\r\n";
                    foreach (string VarFldr in lstExcludeFolders.Items)
                        VarStr += Strings.Space(6) + VarFldr + Constants.vbCrLf;
                    VarStr += Constants.vbCrLf;
                }
            }
            VarStr += "---Searching For: " + Constants.vbCrLf + Strings.Space(6) + txtItems.Text + Constants.vbCrLf + Constants.vbCrLf;
            // The header reads txtFolder, chkSubFldrs, txtItems and chkExclude directly, so it
            // reflects the form rather than the arguments passed in.
            VarStr += (!chkExclude.Checked ? "---Searching File Types: " + Constants.vbCrLf + Strings.Space(6) + txtTypes.Text + Constants.vbCrLf : "---Excluding File Types: " + Constants.vbCrLf + Strings.Space(6) + txtTypes.Text + Constants.vbCrLf);
            gLogs.WriteErrorLog(VarStr, "", false);


            try
            {
                // An empty folder argument skips the search; the finally block still runs.
                if (folderToSearch.Length > 0)
                {
                    VarFolders.Clear();
                    // This cleanup acts on the textbox only; the types array already passed in is
                    // not rebuilt from it.
                    CodeSearchCleanupTypesText();
                    // check to include all files
                    blankTypes = true;
                    // blankTypes is cleared by the first non-empty type, so {""} means search
                    // everything, while {"", ".cs"} filters by the listed types.
                    foreach (string VarType in types)
                    {
                        if (VarType.Length > 0)
                        {
                            blankTypes = false;
                            break;
                        }
                    }

                    if (showProgressBar)
                        gWait.ShowProgressBar("Reading directories...");
                    // ReadDirectoryAndSubFolders fills VarFolders with folder paths, and files are
                    // read only when it returns true.
                    if (ReadDirectoryAndSubFolders(ref VarFolders, folderToSearch, searchSubFolders))
                    {
                        // Returning here still runs the finally block.
                        if (resultsTbl is null)
                        {
                            return;
                        }

                        // VarFolderCount holds the last index, not the count, which is why the
                        // loop uses <=.
                        VarFolderCount = VarFolders.Count - 1;
                        for (VarFileIdx = 0; VarFileIdx <= VarFolderCount; VarFileIdx++)
                        {
                            if (VarFolders[VarFileIdx].ToString().Length > 0)
                            {
                                if (showProgressBar)
                                    gWait.ShowProgressBar("Reading files from folder " + (VarFileIdx + 1).ToString() + " of " + VarFolders.Count.ToString());
                                // Directory.GetFiles without a pattern lists only the files
                                // directly in that folder, so deeper folders are reached only
                                // through entries in VarFolders.
                                VarFiles = Directory.GetFiles(VarFolders[VarFileIdx].ToString());
                                if ((VarFiles != null))
                                {
                                    // VarFileCount is the upper bound minus one, which is two less
                                    // than the number of files: 10 files give 8. This value and
                                    // the folder index VarFileIdx are the numbers shown in the
                                    // per-file progress text.
                                    VarFileCount = VarFiles.GetUpperBound(0) - 1;
                                    int VarFileUB = VarFiles.GetUpperBound(0);
                                    for (idx = 0; idx <= VarFileUB; idx++)
                                    {
                                        if (VarFiles[idx].Length > 0)
                                        {
                                            bool VarSearchFile = false;
                                            // The path is lowercased so EndsWith can compare it
                                            // with the already lowercased types.
                                            string VarFilePath = VarFiles[idx].ToLower();
                                            if (blankTypes)
                                            {
                                                // include all
                                                VarSearchFile = true;
                                            }
                                            else
                                            {
                                                // In exclude mode a file is searched unless its path
                                                // ends with any listed type.
                                                if (excludeExts)
                                                {
                                                    VarSearchFile = true;
                                                    // don't include any of these file types, but all others
                                                    foreach (string VarType in types)
                                                    {
                                                        if (VarFilePath.EndsWith(VarType))
                                                        {
                                                            VarSearchFile = false;
                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Find any of these types
                                                    foreach (string VarType in types)
                                                    {
                                                        // A ".vb" entry matches VB files but not designer
                                                        // files, so "form1.vb" is searched and
                                                        // "form1.designer.vb" is not. Every other type is a
                                                        // plain EndsWith test.
                                                        if (Operators.CompareString(VarType, ".vb", false) == 0)
                                                        {
                                                            // special logic for VB.Net; don't search 'Designer' files
                                                            if (VarFilePath.EndsWith(".vb") & !VarFilePath.EndsWith("designer.vb"))
                                                            {
                                                                VarSearchFile = true;
                                                                break;
                                                            }
                                                        }
                                                        else if (VarFilePath.EndsWith(VarType))
                                                        {
                                                            VarSearchFile = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            // The folder index, not the file index, is passed as
                                            // curIdx for the progress text.
                                            if (VarSearchFile)
                                            {
                                                // check it for the desired values
                                                CodeSearchCheckFilesForValues(ref resultsTbl, ref textVals, VarFiles[idx], VarFileIdx, VarFileCount, ignoreCase, showProgressBar);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
            finally
            {
                VarFiles = null;
                VarFolders.Clear();

                // Calling ShowProgressBar with no arguments here and resetting the cursor happens
                // on every exit from the search.
                gWait.ShowProgressBar();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads one file and appends result rows for it, either for a whole '#Region' block or for
        /// each line that contains any search term. Item_No continues from the table's current row
        /// count, so numbering runs across all files in one search. Line_No is 1-based. Any read or
        /// row error is logged and ends only this file, so the caller's loop moves on to the next
        /// one.
        /// </summary>
        private void CodeSearchCheckFilesForValues(ref DataTable resultsTbl, ref string[] textVals, string filePath, int curIdx, int fileCount, bool ignoreCase, bool showProgressBar = true)
        {
            string[] VarLines = null;
            string VarFile = Path.GetFileName(filePath);
            var Y = 0;

            try
            {
                // ReadAllLines throws for missing or locked files; the catch below turns that into
                // a log entry.
                VarLines = File.ReadAllLines(filePath);
                if (VarLines is null)
                {
                    return;
                }
                if (showProgressBar)
                    gWait.ShowProgressBar("Searching " + VarLines.GetUpperBound(0) + " of code in File " + (curIdx + 1) + " of " + fileCount);

                if (textVals[0].StartsWith("#Region"))
                {
                    // get region
                    var VarInReg = false;
                    // The region name is the first term trimmed, for example "#Region
                    // \"Helpers\"".
                    var VarRegionName = textVals[0].Trim();
                    int upper = VarLines.GetUpperBound(0);
                    for (Y = 0; Y <= upper; Y++)
                    {
                        // Lines are trimmed in place, so indented region lines still match and
                        // stored code is trimmed.
                        VarLines[Y] = VarLines[Y].Trim();
                        // This is a binary equality test on the whole trimmed line. Recording
                        // starts at the region line itself, so that line is the first row stored.
                        if (Operators.CompareString(VarLines[Y], VarRegionName, false)==0)
                        {
                            VarInReg = true;
                        }
                        if (VarInReg)
                        {
                            var VarRowNew = resultsTbl.NewRow();
                            // Item_No is the table's row count plus one, so numbering continues
                            // across files.
                            VarRowNew["Item_No"] = resultsTbl.Rows.Count + 1;
                            VarRowNew["Source_Path"] = filePath;
                            VarRowNew["Source_File"] = VarFile;
                            VarRowNew["Line_No"] = (Y + 1).ToString();
                            VarRowNew["Search_Text"] = VarRegionName;
                            VarRowNew["Line_of_Code"] = VarLines[Y];
                            resultsTbl.Rows.Add(VarRowNew);
                            // The "#End Region" line is stored before the loop stops, so each
                            // region appears with its opening and closing lines. If no matching
                            // start line is found, no rows are added.
                            if (Operators.CompareString(VarLines[Y], "#End Region", false) == 0)
                            {
                                break; // found end of region
                            }
                        }
                    }
                    // Region mode returns here, so the per-term search below never runs for it.
                    return; // done already
                }
                // Look at each individual value

                int upper9 = VarLines.GetUpperBound(0);
                for (Y = 0; Y <= upper9; Y++)
                {
                    VarLines[Y] = VarLines[Y].Trim();
                    // Blank lines are skipped after trimming.
                    if ((VarLines[Y].Length > 0))
                    {
                        foreach (string VarVal in textVals)
                        {
                            // Terms that trim to nothing are skipped, so "Foo;" searches only for
                            // Foo.
                            if (VarVal.Trim().Length > 0)
                            {
                                string VarSchVal = VarVal.Trim();
                                string VarCon = VarLines[Y];
                                // Lowercasing acts on local copies only, so Line_of_Code keeps the
                                // line's original case.
                                if (ignoreCase)
                                {
                                    VarCon = VarCon.ToLower();
                                    VarSchVal = VarSchVal.ToLower();
                                }

                                // Contains is an ordinal substring test. With ignoreCase set, the
                                // term "getdata" matches the line "Dim x = GetData()".
                                if (VarCon.Contains(VarSchVal))
                                {
                                    int VarIdx = resultsTbl.Rows.Count + 1;
                                    DataRow VarNewRow = resultsTbl.NewRow();

                                    VarNewRow["Item_No"] = VarIdx;
                                    VarNewRow["Source_Path"] = filePath;
                                    VarNewRow["Source_File"] = VarFile;
                                    VarNewRow["Line_No"] = (Y + 1).ToString();
                                    // Search_Text records the term as entered (untrimmed, original
                                    // case), not the compared copy.
                                    VarNewRow["Search_Text"] = VarVal;
                                    VarNewRow["Line_of_Code"] = VarLines[Y];
                                    // A row is added for each matching term, so one line
                                    // containing two terms produces two rows.
                                    resultsTbl.Rows.Add(VarNewRow);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
            finally
            {
                VarLines = null;
            }
        }

        /// <summary>
        /// Fills the utility combo with a blank first entry at index 0 followed by six utilities,
        /// then restores saved settings. ReadDBSettings must run after the items are added, because
        /// it checks the saved index against Items.Count.
        /// </summary>
        private void InitializeDBUtils()
        {
            var VarCombo = cboDBUtility;
            VarCombo.Items.Clear();
            VarCombo.Items.Add("");
            VarCombo.Items.Add(DBUTIL_READSCHEMA);
            VarCombo.Items.Add(DBUTIL_READSYSOBJECTS);
            VarCombo.Items.Add(DBUTIL_COMPARETABLES);
            VarCombo.Items.Add(DBUTIL_RECORDCOUNTS);
            VarCombo.Items.Add(DBUTIL_COPYSQLDB);
            VarCombo.Items.Add(DBUTIL_DBTEXTSEARCH);
            ReadDBSettings();
        }

        /// <summary>
        /// Saves the connection settings, then empties the temp directory and removes it if no
        /// files remain. Any failure, such as a temp file still open in another program, is
        /// swallowed by the empty catch. A File.Delete failure stops the remaining deletions.
        /// </summary>
        private void CloseDBUtils()
        {
            try
            {
                SaveDBSettings();

                // Delete the TEMP folder & files
                string tmpDir = gFiles.GetTempDirectory();
                if (Directory.Exists(tmpDir))
                {
                    string[] tmpLst = Directory.GetFiles(tmpDir);

                    int idx = 0;
                    idx = 0;
                    for (; idx <= tmpLst.GetUpperBound(0); idx++)
                        File.Delete(tmpLst[idx]);
                    // The file list is read again so the directory is removed only after every
                    // file is gone.
                    tmpLst = Directory.GetFiles(tmpDir);
                    if (tmpLst is null)
                    {
                        Directory.Delete(tmpDir);
                    }
                    else if (tmpLst.Length == 0)
                    {
                        // Only files are deleted. A directory still holding subfolders makes
                        // Directory.Delete throw, and the empty catch absorbs that.
                        Directory.Delete(tmpDir);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Loads both connections' path, login and password and the chosen utility from the user
        /// preferences section in _sectionKey. Any error leaves the controls as they are.
        /// </summary>
        private void ReadDBSettings()
        {
            try
            {
                txtPath1.Text = gPrefs.UserPrefRead(_sectionKey, PREF_PATH1);
                txtLogin1.Text = gPrefs.UserPrefRead(_sectionKey, PREF_LOGIN1);
                txtPwd1.Text = gPrefs.UserPrefRead(_sectionKey, PREF_PWD1);
                txtPath2.Text = gPrefs.UserPrefRead(_sectionKey, PREF_PATH2);
                txtLogin2.Text = gPrefs.UserPrefRead(_sectionKey, PREF_LOGIN2);
                txtPwd2.Text = gPrefs.UserPrefRead(_sectionKey, PREF_PWD2);
                var VarVal = gPrefs.UserPrefRead(_sectionKey, PREF_DBUTIL);
                int idx = 0;
                // Only a numeric value below the item count is used: with seven items, a stored
                // "9" falls back to 0, the blank entry, as does non-numeric text.
                if ((VarVal.Length > 0) && Versioned.IsNumeric(VarVal))
                {
                    idx = Conversions.ToInteger(VarVal);
                    if (idx >= cboDBUtility.Items.Count)
                    {
                        idx = 0;
                    }
                }
                cboDBUtility.SelectedIndex = idx;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Writes each connection field only when it is non-empty, so clearing a box does not erase
        /// the stored value, and the old value returns on the next ReadDBSettings.
        /// </summary>
        private void SaveDBSettings()
        {
            try
            {
                if (txtPath1.Text.Length > 0)
                {
                    gPrefs.UserPrefSave(_sectionKey, PREF_PATH1, txtPath1.Text);
                }

                if (txtLogin1.Text.Length > 0)
                {
                    gPrefs.UserPrefSave(_sectionKey, PREF_LOGIN1, txtLogin1.Text);
                }

                if (txtPwd1.Text.Length > 0)
                {
                    gPrefs.UserPrefSave(_sectionKey, PREF_PWD1, txtPwd1.Text);
                }

                if (txtPath2.Text.Length > 0)
                {
                    gPrefs.UserPrefSave(_sectionKey, PREF_PATH2, txtPath2.Text);
                }

                if (txtLogin2.Text.Length > 0)
                {
                    gPrefs.UserPrefSave(_sectionKey, PREF_LOGIN2, txtLogin2.Text);
                }

                if (txtPwd2.Text.Length > 0)
                {
                    gPrefs.UserPrefSave(_sectionKey, PREF_PWD2, txtPwd2.Text);
                }

                // A selection of -1 (nothing chosen) is not saved, so the previously stored index
                // remains.
                if (cboDBUtility.SelectedIndex > -1)
                {
                    gPrefs.UserPrefSave(_sectionKey, PREF_DBUTIL, cboDBUtility.SelectedIndex.ToString());
                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Runs the utility whose display text is selected in the combo. The DBUTIL_ values serve
        /// as case labels, so the combo text must match one exactly. Errors are swallowed by the
        /// empty catch.
        /// </summary>
        private void btnDBUtility_Click(object sender, EventArgs e)
        {
            try
            {
                // The ?? "" makes a null combo text fall through to the default case.
                switch (cboDBUtility.Text ?? "")
                {
                    case DBUTIL_READSCHEMA:
                            {
                                // The same analysis runs with false for the schema utility and
                                // true for the system-objects utility.
                                AnalyzeTableSchema(false);
                                break;
                            }

                    case DBUTIL_READSYSOBJECTS:
                            {
                                AnalyzeTableSchema(true);
                                break;
                            }

                    case DBUTIL_COMPARETABLES:
                            {
                                CompareTableSchema();
                                break;
                            }

                    case DBUTIL_RECORDCOUNTS:
                            {
                                CountTableRecords();
                                break;
                            }

                    case DBUTIL_COPYSQLDB:
                            {
                                mData.CopySQLDatabase();
                                break;
                            }

                    case DBUTIL_DBTEXTSEARCH:
                            {
                                // The text search runs only when the first connection validates
                                // and _conn1 is non-empty afterwards.
                                if (ValidateSourceConnection1())
                                {
                                    if (_conn1.Length > 0)
                                    {
                                        mData.RunTextSearch(_conn1);
                                    }
                                }
                                break;
                            }

                    // The blank first combo entry lands here and shows the prompt.
                    default:
                            {
                                MessageBox.Show("Please choose the Utility from the list.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                break;
                            }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Panel2 is disabled only for the read-schema utility and enabled for every other choice,
        /// including the blank entry.
        /// </summary>
        private void cboDBUtility_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (Operators.CompareString(cboDBUtility.Text, DBUTIL_READSCHEMA, false) == 0)
                {
                    Panel2.Enabled = false;
                }
                else
                {
                    Panel2.Enabled = true;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Asks mData to let the user create or open a database. If a name comes back, it writes
        /// that name and mData's stored external login name and password into the ref arguments and
        /// returns true. Otherwise the arguments keep their incoming values and the result is
        /// false.
        /// </summary>
        private bool OpenDatabase(ref string dbName, ref string loginName, ref string loginPwd)
        {
            string OutLoc = "";
            bool RtnBool = false;
            string tmpDB = mData.CreateOrOpenDatabaseByUser(ref OutLoc, false, true);
            if ((tmpDB.Length > 0))
            {
                dbName = tmpDB;
                loginName = mData._TMPExternalLoginName;
                loginPwd = mData._TMPExternalLoginPwd;
                RtnBool = true;
            }
            return RtnBool;
        }
        /// <summary>
        /// Builds a connection string for the given database and credentials and reports the
        /// outcome in a message box. An empty connection string means the connection failed.
        /// Exceptions are swallowed.
        /// </summary>
        private void VerifyConnection(string thisDB, string loginName, string loginPwd)
        {
            try
            {
                string VarConn = mData.CreateConnectionString(thisDB, loginName, loginPwd, true, false, false, true, true);

                if (VarConn.Length == 0)
                {
                    string VarMsg = "";
                    // The failure message is chosen by the uppercased name. Any name containing
                    // "SQL" gets the login/password message first, even "D:\MySqlBackups\a.mdb".
                    // Other names ending ".MDB", such as "C:\Data\Orders.mdb", get the password
                    // message, and everything else gets the missing-file message.
                    if (thisDB.ToUpper().Contains("SQL") == true)
                    {
                        VarMsg = "Unable to connect to this database with the current login name/password. ";
                    }
                    else
                    {
                        if (thisDB.ToUpper().EndsWith(".MDB") == true)
                        {
                            VarMsg = "Unable to connect to this database with the current password. ";
                        }
                        else
                        {
                            VarMsg = "Unable to access the data in this source; does the file still exists? ";
                        }
                    }
                    // connection failed
                    MessageBox.Show(VarMsg + "Please check that this information is correct, then click the checkmark button again to test.", "No Connection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("Connection Verified!", "Connection OK", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns a path a spreadsheet reader can open. A source whose type is CSV is converted
        /// into a temporary spreadsheet and that path is returned; any other type returns
        /// sourcePath itself. An empty string means conversion failed, the Excel extension was
        /// unavailable, or an exception was logged.
        /// </summary>
        private string ConvertTextFileToExcel(string sourcePath)
        {
            var VarRtn = "";

            // Get DB type
            var VarDBType = mData.DatabaseTypeFromPath(ref sourcePath);

            // DatabaseTypeFromPath runs before this try, so an exception from it reaches the
            // caller rather than being logged here.
            try
            {
                if (Operators.CompareString(VarDBType, mData.FileTypeCSV, false) == 0)
                {
                    // copy text file to temp Excel location
                    var VarExcelType = gMSExcel.GetExcelExtensionByVersion();
                    // With no Excel extension available, the result stays empty and no message is
                    // shown.
                    if ((VarExcelType.Length > 0))
                    {
                        var TrgPath = gFiles.CreateTempDirTempFile(VarExcelType);
                        // A failed conversion shows a message and leaves the result empty.
                        if (!gMSExcel.ConvertFileToSpreadsheet(sourcePath, TrgPath, "", false, "", true))
                        {
                            MessageBox.Show("Unable to read " + sourcePath + ".", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            VarRtn = TrgPath;
                        }
                    }
                }
                else
                {
                    VarRtn = sourcePath;
                }
            }
            catch (Exception ex)
            {
                // Any exception clears the result so callers see an empty path.
                VarRtn = "";
                gLogs.WriteToLog(ref ex, true, "");
            }

            return VarRtn;
        }
        /// <summary>
        /// Checks the first connection using whatever is currently typed in its three boxes.
        /// </summary>
        private void btnVerify1_Click(object sender, EventArgs e)
        {
            try
            {
                VerifyConnection(txtPath1.Text, txtLogin1.Text, txtPwd1.Text);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The Text properties are copied into locals because C# cannot pass properties by ref. The
        /// boxes are updated only when OpenDatabase returns true, so a cancelled pick leaves them
        /// unchanged.
        /// </summary>
        private void btnBrowse1_Click(object sender, EventArgs e)
        {
            string tmpDB = txtPath1.Text;
            string tmpName = txtLogin1.Text;
            string tmpPwd = txtPwd1.Text;
            if (OpenDatabase(ref tmpDB, ref tmpName, ref tmpPwd))
            {
                txtPath1.Text = tmpDB;
                txtLogin1.Text = tmpName;
                txtPwd1.Text = tmpPwd;
            }
        }

        /// <summary>
        /// Toggles masking of the first password box. A '*' mask becomes '\0', which shows the
        /// text. Any other value, including '\0', becomes '*'.
        /// </summary>
        private void btnPwd1_Click(object sender, EventArgs e)
        {
            try
            {
                var VarC = txtPwd1;
                if (Operators.CompareString(Conversions.ToString(VarC.PasswordChar), "*", false) == 0)
                {
                    VarC.PasswordChar = '\0';
                }
                else
                {
                    VarC.PasswordChar = '*';
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
