/*
 * Exports a DataTable to Access, Excel, XML, BDF or CSV files, and supplies the export-type picker
 * and the wildcard pattern for each type. DataExportFromTable is the entry point. It settles on an
 * export type, asking the user through ShowExportOptions when none is passed. It then filters the
 * table and drops system columns if asked, asks for a path when none is given, and hands the table
 * to the writer for that type. CSV files are written here by ExportDataAsCSVFile, which can fall
 * back to a generated file name from CreateTempCSVFile. Exceptions are logged through
 * mData.WriteToLog, and both counting methods return -1 when one is caught.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace BaseCode6
{
    internal sealed class gExport
    {
        private const string _myName = "gExport.";
        /// <summary>
        /// Pipe-separated list of export type names that ShowExportOptions splits into the picker
        /// entries; since it is a static, non-readonly field, assigning it changes the choices
        /// offered.
        /// </summary>
        internal static string _exportTypes = mData.ExportTypesAll;

        /// <summary>
        /// Returns a wildcard pattern for a file filter, with Excel's extension taken from gMSExcel
        /// by version; for example, FileTypeBDF gives "*.bdf" and any unrecognised type string
        /// gives "*.csv".
        /// </summary>
        internal static string FileExtensionByExportType(string exportType)
        {
            string fileExtension = "*.*";

            try
            {
                // Anything unmatched falls through to the CSV or BDF default.
                switch (exportType)
                {
                    case var s when string.Compare(s, mData.FileTypeAccess, StringComparison.Ordinal) == 0:
                        fileExtension = ".mdb";
                        break;

                    case var s when string.Compare(s, mData.FileTypeExcel, StringComparison.Ordinal) == 0:
                        fileExtension = gMSExcel.GetExcelExtensionByVersion();
                        break;

                    case var s when string.Compare(s, mData.FileTypeXML, StringComparison.Ordinal) == 0:
                        fileExtension = ".xml";
                        break;

                    default:
                        fileExtension = string.Compare(exportType, mData.FileTypeBDF, StringComparison.Ordinal) == 0
                            ? ".bdf"
                            : ".csv";
                        break;
                }

                // The asterisk is added once, after the switch, so every branch only needs to
                // supply the bare extension.
                fileExtension = $"*{fileExtension}";
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex, true, "");
                // On an exception the match-all pattern is returned, so callers still get a usable
                // filter.
                fileExtension = "*.*";
            }

            return fileExtension;
        }

        /// <summary>
        /// Returns true only when the user picks a type, and writes the choice back through
        /// exportType; when exportType comes in empty, the list preselects the type stored under
        /// Exports/LastExportType.
        /// </summary>
        internal static bool ShowExportOptions(ref string exportType, ref bool useFilter, bool filterExists)
        {
            bool showOptions = false;
            string[] types = _exportTypes.Split('|');

            try
            {
                string defaultSelection = exportType;
                if (defaultSelection.Length == 0)
                {
                    defaultSelection = gPrefs.UserPrefRead("Exports", "LastExportType", false);
                }

                exportType = gDialogs.ShowListBox(types, defaultSelection, "Export Data As...", true, false, false, false);
                // An empty result from the list box counts as a cancel.
                showOptions = exportType.Length > 0;

                if (showOptions)
                {
                    // The type is saved only on a real pick, so a cancel keeps the earlier default
                    // for next time.
                    gPrefs.UserPrefSave("Exports", "LastExportType", exportType, false);
                }
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex, true, "");
                showOptions = false;
            }

            return showOptions;
        }

        /// <summary>
        /// Returns the number of records exported, 0 when the type or path prompt is cancelled, and
        /// -1 if an exception is caught. thisTbl is passed by ref because filtering replaces it
        /// with a filtered copy and excludeSysFields removes columns from it, so the caller sees
        /// the changed table afterwards.
        /// </summary>
        internal static int DataExportFromTable(
            ref DataTable thisTbl,
            string filterText,
            string tableName,
            string fieldNames,
            string fieldTypes,
            string fieldLens,
            string exportType = "",
            string exportPath = "",
            bool excludeSysFields = false,
            bool hideExportOptions = false,
            bool showMessages = true,
            bool formatColumns = false,
            bool replaceSpreadsheetData = false,
            string overrideReplaceOption = "")
        {
            int totalRecs = 0;
            // Any non-empty filterText turns filtering on; the text is used as a DataView
            // RowFilter expression.
            bool useFilter = filterText.Length > 0;
            string exportExt = "";

            try
            {
                // Prompt for the export type only when none was given.
                if (exportType.Length != 0 || ShowExportOptions(ref exportType, ref useFilter, useFilter))
                {
                    if (exportType.Length > 0)
                    {
                        // This extension has no asterisk because it is passed to the save dialog
                        // as the default extension.
                        switch (exportType)
                        {
                            case var s when string.Compare(s, mData.FileTypeAccess, StringComparison.Ordinal) == 0:
                                exportExt = ".mdb";
                                break;

                            case var s when string.Compare(s, mData.FileTypeExcel, StringComparison.Ordinal) == 0:
                                exportExt = gMSExcel.GetExcelExtensionByVersion();
                                break;

                            case var s when string.Compare(s, mData.FileTypeXML, StringComparison.Ordinal) == 0:
                                exportExt = ".xml";
                                break;

                            default:
                                exportExt = string.Compare(exportType, mData.FileTypeBDF, StringComparison.Ordinal) == 0
                                    ? ".bdf"
                                    : ".csv";
                                break;
                        }

                        if (useFilter)
                        {
                            // The filter is set on the table's own DefaultView, so it stays on
                            // that view after the export.
                            DataView dView = thisTbl.DefaultView;
                            dView.RowFilter = filterText;
                            // ToTable builds a new table holding only the rows that pass the
                            // filter, so filtering does not delete rows from the original table.
                            DataTable dtFiltered = dView.ToTable();
                            thisTbl = dtFiltered.Copy();
                        }

                        if (exportPath.Length == 0)
                        {
                            // Multi-select is compared against the literal "Excel Spreadsheet"
                            // rather than mData.FileTypeExcel.
                            bool multiSelect = string.Compare(exportType, "Excel Spreadsheet", StringComparison.Ordinal) == 0;
                            exportPath = gDialogs.ShowSaveDialog("Export Data To..", exportExt, "", "", multiSelect, exportExt);
                        }

                        if (excludeSysFields)
                        {
                            // System field names are pipe-separated, and any name that is not a
                            // column of the table is skipped.
                            string[] thisSystemFieldList = mData.SystemFields.Split('|');
                            foreach (string sysField in thisSystemFieldList)
                            {
                                if (thisTbl.Columns.Contains(sysField))
                                {
                                    thisTbl.Columns.Remove(sysField);
                                }
                            }
                        }

                        // An empty path, such as a cancelled save dialog, skips both writing and
                        // the completion message, so the method returns 0.
                        if (exportPath.Length > 0)
                        {
                            switch (exportType)
                            {
                                case var s when string.Compare(s, mData.FileTypeAccess, StringComparison.Ordinal) == 0:
                                    totalRecs = gData.ExportDataToAccess(ref thisTbl, exportPath, tableName, fieldNames, fieldTypes, fieldLens, showMessages, overrideReplaceOption);
                                    break;

                                case var s when string.Compare(s, mData.FileTypeExcel, StringComparison.Ordinal) == 0:
                                    // Without column formatting, the table is first written to a
                                    // temp XML file, which gMSExcel converts into the workbook.
                                    // The temp file is deleted only after the conversion succeeds
                                    // and the target file exists. If either step fails, the count
                                    // stays 0.
                                    if (!formatColumns)
                                    {
                                        string newXMLFile = gFiles.CreateTempDirTempFile(".xml", "", "");
                                        gWait.ShowProgressBar("Exporting Data...");
                                        if (gDataXML.WriteDataTableToXML(ref thisTbl, newXMLFile))
                                        {
                                            gWait.ShowProgressBar("Updating workbook...");
                                            if (gMSExcel.ConvertExcelCompatFileToWorkbook(newXMLFile, exportPath, ""))
                                            {
                                                totalRecs = thisTbl.Rows.Count;
                                                if (File.Exists(exportPath))
                                                {
                                                    File.Delete(newXMLFile);
                                                }
                                            }
                                            // The progress bar is cleared here only when the XML
                                            // write succeeded.
                                            gWait.ShowProgressBar("");
                                        }
                                    }
                                    else
                                    {
                                        // With column formatting, gMSExcel writes the spreadsheet
                                        // directly and supplies the record count.
                                        totalRecs = gMSExcel.ExportDataToSpreadsheet(ref thisTbl, exportPath, tableName, true, formatColumns, replaceSpreadsheetData);
                                    }
                                    break;

                                case var s when string.Compare(s, mData.FileTypeXML, StringComparison.Ordinal) == 0:
                                    if (gDataXML.WriteDataTableToXML(ref thisTbl, exportPath))
                                    {
                                        totalRecs = thisTbl.Rows.Count;
                                    }
                                    break;

                                default:
                                    if (string.Compare(exportType, mData.FileTypeBDF, StringComparison.Ordinal) == 0)
                                    {
                                        string dbConn = "";
                                        // A connection string is built only when the BDF database
                                        // was created, so an empty dbConn means nothing is saved
                                        // and the count stays 0.
                                        if (gDataBDF.BDFCreateDatabase(exportPath, true, false))
                                        {
                                            dbConn = gDataBDF.BDFCreateConnectionString(exportPath, true, false, true, false);
                                        }
                                        if (dbConn.Length > 0)
                                        {
                                            // The checked cast throws OverflowException for a
                                            // count above int range; the catch below turns that
                                            // into -1.
                                            totalRecs = checked((int)gDataBDF.BDFSaveDataTable(ref thisTbl, dbConn, tableName, "", ""));
                                        }
                                    }
                                    else
                                    {
                                        // exportPath is already non-empty on this branch, so the
                                        // CSV writer does not prompt again.
                                        totalRecs = ExportDataAsCSVFile(ref thisTbl, ref exportPath, showMessages);
                                    }
                                    break;
                            }

                            if (showMessages)
                            {
                                // For example, 1 gives "One record was exported." and 5 gives "5
                                // records were exported."; a count of 0 or -1 also goes through
                                // the plural form.
                                string exportMsg = $"{(totalRecs == 1 ? "One record was " : totalRecs + " records were ")}exported.";
                                MessageBox.Show(exportMsg, "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex, showMessages, "");
                totalRecs = -1;
            }

            return totalRecs;
        }

        /// <summary>
        /// Writes a header line and then one line per row, each ending in CRLF, with no quoting.
        /// Returns the number of data rows written, 0 when no path is obtained, and -1 if an
        /// exception is caught. exportPath is by ref so the caller learns a chosen or generated
        /// path. An empty path prompts the user when showMessages is true and is generated silently
        /// otherwise.
        /// </summary>
        internal static int ExportDataAsCSVFile(ref DataTable dtTbl, ref string exportPath, bool showMessages = true)
        {
            int totalRecs = 0;
            string csvLine = "";
            string csvDelimiter = ",";

            try
            {
                if (exportPath.Length == 0)
                {
                    if (showMessages)
                    {
                        exportPath = gDialogs.ShowSaveDialog("Save Data As CSV File...", ".csv", "", "", true, "");
                    }
                    else
                    {
                        exportPath = CreateTempCSVFile();
                    }
                }

                if (exportPath.Length > 0)
                {
                    // Write headers
                    for (int i = 0, loopTo = dtTbl.Columns.Count - 1; i <= loopTo; i++)
                    {
                        string colName = dtTbl.Columns[i].ColumnName;
                        if (colName.Length > 0)
                        {
                            // Columns with empty names are skipped in the header, and the row loop
                            // applies the same test, so values stay under their headers.
                            csvLine = csvLine.Length > 0 ? csvLine + csvDelimiter + colName : colName;
                        }
                    }
                    csvLine += "\r\n";
                    // WriteAllText replaces an existing file rather than adding to it. Exporting
                    // twice to the same path keeps only the latest output.
                    File.WriteAllText(exportPath, csvLine);

                    // Write rows
                    int loopTo1 = dtTbl.Rows.Count;
                    // Each row is added with its own AppendAllText call, and the progress text
                    // reads like "Exporting Row 3 of 10....".
                    for (int r = 0, loopTo2 = dtTbl.Rows.Count - 1; r <= loopTo2; r++)
                    {
                        csvLine = "";
                        gWait.ShowProgressBar($"Exporting Row {r + 1} of {loopTo1}....");

                        // A row's last ItemArray index equals the column count minus one, so c
                        // walks every column.
                        for (int c = 0, loopTo4 = dtTbl.Rows[r].ItemArray.GetUpperBound(0); c <= loopTo4; c++)
                        {
                            if (dtTbl.Columns[c].ColumnName.Length > 0)
                            {
                                string cellValue = dtTbl.Rows[r][c].ToString();
                                // Clean data for CSV
                                cellValue = cellValue
                                    .Replace('\t', ' ')
                                    .Replace('\n', ' ')
                                    .Replace('\r', ' ')
                                    .Replace(csvDelimiter, " ");

                                csvLine = csvLine.Length > 0 ? csvLine + csvDelimiter + cellValue : cellValue;
                            }
                        }
                        csvLine += "\r\n";
                        File.AppendAllText(exportPath, csvLine);
                        totalRecs++;
                    }
                }
                else
                {
                    totalRecs = 0;
                }
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex, showMessages, "");
                totalRecs = -1;
            }
            finally
            {
                // Runs after an error or an empty path too, so the progress bar never stays on
                // screen.
                gWait.ShowProgressBar("");
            }

            return totalRecs;
        }

        /// <summary>
        /// Builds a path in the user's Personal folder from the first 8 characters of
        /// mData.CreateUniqueID plus ".csv", without creating the file. If an exception is caught,
        /// such as an ID shorter than 8 characters making Substring throw, it returns an empty
        /// string, and ExportDataAsCSVFile then writes nothing and returns 0.
        /// </summary>
        private static string CreateTempCSVFile()
        {
            string newFile = "";
            string fullPath = "";

            try
            {
                string rawId = mData.CreateUniqueID();
                newFile = rawId.Substring(0, 8) + ".csv";

                fullPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), newFile);
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex, false, "");
            }

            return fullPath;
        }
    }
}
