/*
 * Copies rows between two databases, exports chosen tables to files, searches the text columns of
 * every table and opens the developer toolkit. ReplicateDatabases resolves both connection strings
 * and the table list, then hands each table to ReplicateTable. ReplicateTable aligns the target
 * design with the source and decides row by row, using KeyID and the EditDate number from
 * EditDateValue, whether to insert, replace or skip it. The export and the search each walk the
 * table names of one connection and read each table through gData. Errors are logged through
 * WriteToLog, and finally blocks clear the progress bar on the early returns as well.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Replication between two databases of any kind, the bulk export, the text search of any
    /// database and the developer utilities.
    /// </summary>
    static partial class mData
    {
        /// <summary>
        /// Copies the rows of the listed tables (every table of the source when none are given)
        /// from the source database to the target. Into a new database every row is added; into an
        /// existing one a row is added when its KeyID is missing there and replaces the target's
        /// row when its EditDate is later. Databases are given by name or by connection string;
        /// with no target at all the user chooses a new one, whose name comes back in
        /// targetDatabase. Returns the number of rows written, or -1 on error.
        /// </summary>
        internal static long ReplicateDatabases(ref string sourceDatabase, ref string targetDatabase, bool showProgress, string whereFilter, bool isNewDatabase, string[] tableNames, string sourceConnString, string targetConnString, bool isConversion = false, bool showMessages = false)
        {
            long totalRows = 0L;
            try
            {
                // An explicit connection string wins over the database name; the name is turned
                // into a connection string only when none was given.
                string srcConn = sourceConnString;
                if (srcConn.Length == 0)
                {
                    srcConn = CreateConnectionString(sourceDatabase, "", "", false, false, false, false, showMessages);
                }
                string targConn = targetConnString;
                if (targConn.Length == 0)
                {
                    // With neither a target connection nor a target name, only a copy to a new
                    // database can go on, by asking the user; otherwise nothing is replicated and
                    // 0 comes back.
                    if (targetDatabase.Length == 0)
                    {
                        if (!isNewDatabase)
                        {
                            return 0L;
                        }
                        // A conversion or a copy to a new database: the user picks (and creates) it.
                        targetDatabase = CreateOrOpenDatabaseByUser(ref targConn, true, showMessages);
                        // CreateOrOpenDatabaseByUser may fill targConn itself through the ref
                        // argument. An empty name ends the call with 0, and a connection string it
                        // did not fill is built from the returned name.
                        if (targetDatabase.Length == 0)
                        {
                            return 0L;
                        }
                        if (targConn.Length == 0)
                        {
                            targConn = CreateConnectionString(targetDatabase, "", "", false, false, false, false, showMessages);
                        }
                    }
                    else
                    {
                        // Only this call passes isNewDatabase on to CreateConnectionString. For a
                        // SQLite target whose file does not exist yet, the connection string is
                        // replaced by what gDataSQLite.ValidateDatabase returns for that path with
                        // its second argument true.
                        targConn = CreateConnectionString(targetDatabase, "", "", false, isNewDatabase, false, false, showMessages);
                        if (IsConnStrSQLIte(targConn) && !File.Exists(targetDatabase))
                        {
                            targConn = gDataSQLite.ValidateDatabase(targetDatabase, true);
                        }
                    }
                }
                // An empty connection here is the one failure that returns -1 before any table is
                // touched. The log names the source database if its connection is the empty one,
                // otherwise the target.
                if (srcConn.Length == 0 || targConn.Length == 0)
                {
                    WriteErrorLog("ReplicateDatabases: no connection to " + (srcConn.Length == 0 ? sourceDatabase : targetDatabase), "", showMessages);
                    return -1L;
                }

                List<string> tables = new List<string>();
                // A null array means every table of the source. An empty array leaves the list
                // empty, so nothing is copied and 0 is returned.
                if (tableNames == null)
                {
                    ArrayList allTables = gData.ReadTableNames(srcConn);
                    if (allTables != null)
                    {
                        foreach (object t in allTables)
                        {
                            tables.Add(t.ToString());
                        }
                    }
                }
                else
                {
                    tables.AddRange(tableNames);
                }

                int tblNo = 0;
                foreach (string tableName in tables)
                {
                    // tblNo advances before the blank-name check, so the progress text counts
                    // positions in the list. With five entries, the second of them blank, the
                    // third table shows as 3 of 5.
                    tblNo++;
                    if (tableName == null || tableName.Length == 0)
                    {
                        continue;
                    }
                    if (showProgress)
                    {
                        ShowProgressBar("Replicating " + tableName + " (" + tblNo + " of " + tables.Count + ")...");
                    }
                    long n = ReplicateTable(srcConn, targConn, tableName, whereFilter, isNewDatabase, showMessages);
                    // Only positive counts are summed. An exception in any table jumps to the
                    // catch below, which sets the total to -1 and skips the remaining tables.
                    if (n > 0)
                    {
                        totalRows += n;
                    }
                }
                // The summary goes to the log without a message box. A database given only by
                // connection string is named through DatabaseNameFromConnStr.
                WriteErrorLog("ReplicateDatabases: " + totalRows + " records written from " + (sourceDatabase.Length > 0 ? sourceDatabase : DatabaseNameFromConnStr(srcConn)) + " to " + (targetDatabase.Length > 0 ? targetDatabase : DatabaseNameFromConnStr(targConn)) + ".", "", false);
            }
            catch (Exception ex)
            {
                totalRows = -1L;
                WriteToLog(ref ex, showMessages, "ReplicateDatabases");
            }
            finally
            {
                // This block also runs on the early returns above, so a progress bar shown for an
                // earlier table is cleared there too.
                if (showProgress)
                {
                    ShowProgressBar("");
                }
            }
            return totalRows;
        }

        /// <summary>
        /// One table of ReplicateDatabases: makes the target table match the source design, then
        /// adds or replaces rows (by KeyID and EditDate). Returns the rows written.
        /// </summary>
        private static long ReplicateTable(string srcConn, string targConn, string tableName, string whereFilter, bool isNewDatabase, bool showMessages)
        {
            long rowsWritten = 0L;
            // Each row of fldAry describes one field: column 1 holds its name, column 2 its system
            // type and column 3 its length. Blank names are dropped, and a name seen twice
            // (compared case-sensitively) is kept once, so the three '|' lists stay aligned index
            // by index.
            object[,] fldAry = (object[,])gData.ReadFieldNames(srcConn, tableName, true);
            if (fldAry == null)
            {
                WriteErrorLog("ReplicateDatabases: unable to read the fields of " + tableName + ".", "", false);
                return 0L;
            }
            List<string> names = new List<string>();
            List<string> types = new List<string>();
            List<string> lengths = new List<string>();
            for (int i = 0; i <= fldAry.GetUpperBound(0); i++)
            {
                string fName = Conversions.ToString(fldAry[i, 1]);
                if (fName.Length > 0 && !names.Contains(fName))
                {
                    names.Add(fName);
                    types.Add(TranslateSystemTypeToCustom(Conversions.ToString(fldAry[i, 2])));
                    lengths.Add(Conversions.ToString(fldAry[i, 3]));
                }
            }
            string fldNames = string.Join("|", names);
            string fldTypes = string.Join("|", types);
            string fldLengths = string.Join("|", lengths);

            bool fldsUpdated = false;
            // ValidateTable creates the target table or brings its fields in line before any row
            // is read, so the rows saved below find their columns in the target.
            if (!gData.ValidateTable(ref fldsUpdated, targConn, tableName, fldNames, fldTypes, fldLengths, true, false))
            {
                WriteErrorLog("ReplicateDatabases: unable to create or update " + tableName + " in the target.", "", false);
                return 0L;
            }

            // whereFilter is appended as SQL text and narrows only the source rows. The target key
            // read below is not filtered.
            string qry = "SELECT * FROM " + tableName;
            if (whereFilter.Length > 0)
            {
                qry += " WHERE " + whereFilter;
            }
            DataTable srcTbl = gData.ReadDataTable(srcConn, qry, "", tableName, "", fldNames, fldTypes, "", "", 0, false);
            if (srcTbl == null || srcTbl.Rows.Count == 0)
            {
                return 0L;
            }

            // targDates maps each target KeyID, compared case-insensitively, to its EditDate
            // number, or to 0 when that column is not read. For a new database or a keyless table
            // it stays empty and is not consulted. A KeyID repeated in the target keeps its first
            // date.
            bool hasKey = srcTbl.Columns.Contains(FLD_KEYID);
            Dictionary<string, double> targDates = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
            if (!isNewDatabase && hasKey)
            {
                // EditDate is selected only when the source table has it, because the source
                // decides below whether dates are compared at all.
                string keyQry = "SELECT " + FLD_KEYID + (srcTbl.Columns.Contains(FLD_EDITDATE) ? ", " + FLD_EDITDATE : "") + " FROM " + tableName;
                DataTable targKeys = gData.ReadDataTable(targConn, keyQry, "", tableName, "", fldNames, fldTypes, "", "", 0, false);
                if (targKeys != null)
                {
                    foreach (DataRow r in targKeys.Rows)
                    {
                        string k = r[FLD_KEYID].ToString();
                        if (k.Length > 0 && !targDates.ContainsKey(k))
                        {
                            targDates.Add(k, targKeys.Columns.Contains(FLD_EDITDATE) ? EditDateValue(r[FLD_EDITDATE]) : 0d);
                        }
                    }
                }
            }

            // Clone copies the column design without rows, and ImportRow copies each chosen row
            // into it, so srcTbl itself is not altered.
            DataTable newRows = srcTbl.Clone();
            List<DataRow> changedRows = new List<DataRow>();
            foreach (DataRow r in srcTbl.Rows)
            {
                string k = hasKey ? r[FLD_KEYID].ToString() : "";
                // A new database takes every row. An existing one skips keyless rows, inserts rows
                // whose KeyID the target lacks, and replaces a row only when its EditDate is
                // strictly later. For example, a target date of 45000.5 is replaced by a source
                // row dated 45001.25 but kept against an equal 45000.5. A source table without
                // EditDate never replaces existing rows.
                if (isNewDatabase || !hasKey || !targDates.ContainsKey(k))
                {
                    if (!isNewDatabase && !hasKey)
                    {
                        // Without a key a row cannot be matched; only a new database takes them.
                        continue;
                    }
                    newRows.ImportRow(r);
                }
                else if (srcTbl.Columns.Contains(FLD_EDITDATE) && EditDateValue(r[FLD_EDITDATE]) > targDates[k])
                {
                    changedRows.Add(r);
                }
            }

            if (newRows.Rows.Count > 0)
            {
                // New rows are saved in one batch, keyed on KeyID when the table has it. A zero or
                // negative result adds nothing to the count.
                int saved = gData.SaveDataTable(ref newRows, targConn, tableName, fldNames, fldTypes, true, false, hasKey ? FLD_KEYID : "", "");
                if (saved > 0)
                {
                    rowsWritten += saved;
                }
            }
            foreach (DataRow r in changedRows)
            {
                // A foreach iteration variable cannot be passed by ref in C#, so each changed row
                // is copied to a local first. Each save that reports more than zero counts as one
                // row written.
                DataRow row = r;
                if (gData.SaveDataRow(ref row, targConn, tableName, fldNames, fldTypes, false, false) > 0)
                {
                    rowsWritten++;
                }
            }
            return rowsWritten;
        }

        /// <summary>EditDate is kept as an OLE date number; a date value is turned into one.</summary>
        private static double EditDateValue(object value)
        {
            // Turns any stored EditDate into a comparable number. Null, DBNull and anything
            // unreadable become 0, which ranks below any positive date.
            if (value == null || value == DBNull.Value)
            {
                return 0d;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToOADate();
            }
            string s = value.ToString();
            double d;
            // A numeric string is tried with the invariant culture first, then with the current
            // culture: "45000.5" gives 45000.5. Only a string that is not a number is read as date
            // text and converted with ToOADate.
            if (double.TryParse(s, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d) || double.TryParse(s, out d))
            {
                return d;
            }
            if (Information.IsDate(s))
            {
                return Conversions.ToDate(s).ToOADate();
            }
            return 0d;
        }

        /// <summary>
        /// Exports the chosen tables of the current database, each to its own file of the chosen
        /// export type in one folder.
        /// </summary>
        internal static void ExportDataFromSQLDB()
        {
            string exportType = "";
            bool useFilter = false;
            int totalTables = 0;
            long totalRecs = 0;
            try
            {
                // Every table is read through the current connection, so the export follows
                // whichever database is open at the time.
                string conn = CurrentConnectionString;
                ArrayList tables = gData.ReadTableNames(conn);
                if (tables == null || tables.Count == 0)
                {
                    MessageBox.Show("There are no tables in the current database.", "No Tables Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                ArrayList chosen = gDialogs.ShowCheckListBox(tables, tables, "Choose Which Tables To Export", false, false, false);
                if (chosen == null || chosen.Count == 0)
                {
                    return;
                }
                if (!gExport.ShowExportOptions(ref exportType, ref useFilter, false))
                {
                    return;
                }
                string folder = gDialogs.ShowOpenFolder("Export Data To Folder", "");
                if (folder.Length == 0)
                {
                    return;
                }
                // Leading asterisks are trimmed from the extension the export type reports, so a
                // pattern such as *.csv would become .csv in the file names.
                string ext = gExport.FileExtensionByExportType(exportType).TrimStart('*');
                foreach (object t in chosen)
                {
                    string tableName = t.ToString();
                    gWait.ShowProgressBar("Exporting " + tableName + "...");
                    DataTable dtTbl = gData.ReadDataTable(conn, "SELECT * FROM " + tableName, "", tableName, "", "", "", "", "", 0, false);
                    if (dtTbl == null)
                    {
                        continue;
                    }
                    string fldNames = "";
                    string fldTypes = "";
                    string fldLens = "";
                    // Names, types and lengths come from the read DataTable itself, since the
                    // query passed no field lists.
                    ReadSchemaFromTable(ref dtTbl, ref fldNames, ref fldTypes, ref fldLens);
                    string exportPath = Path.Combine(folder, tableName + ext);
                    // For BDF every table goes to the same Export file, so the path no longer
                    // depends on the table name.
                    if (string.Compare(exportType, FileTypeBDF, StringComparison.Ordinal) == 0)
                    {
                        // One BDF database holds every exported table.
                        exportPath = Path.Combine(folder, "Export" + ext);
                    }
                    // A negative result counts neither the table nor its rows. A table that could
                    // not be read is skipped before this call and is also left out of the totals.
                    int recs = gExport.DataExportFromTable(ref dtTbl, "", tableName, fldNames, fldTypes, fldLens, exportType, exportPath, false, true, false);
                    if (recs >= 0)
                    {
                        totalTables++;
                        totalRecs += recs;
                    }
                }
                gWait.ShowProgressBar("");
                MessageBox.Show(totalTables + " table(s) with " + totalRecs + " record(s) were exported to " + folder + ".", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                WriteToLog(ref ex, true);
            }
            finally
            {
                gWait.ShowProgressBar("");
            }
        }

        /// <summary>
        /// Searches every text field of every table of the database behind connString for the text
        /// the user enters, and shows the matches (table, field, value) in a worksheet.
        /// </summary>
        internal static void RunTextSearch(string connString)
        {
            // Design of the result worksheet: one row per matching field value, carrying the row's
            // KeyID, the search text, the value found and the table and field it was found in.
            string resNames = "KeyID|IsDeleted|Search_For|Search_Results|Table_Name|Field_Name";
            string resTypes = "VARCHAR|VARCHAR|VARCHAR|TEXT|VARCHAR|VARCHAR";
            try
            {
                // InputBox returns an empty string when nothing is entered or the box is
                // cancelled, and that ends the search.
                string text = Interaction.InputBox("Please enter the text to search for (NOT case-sensitive):", "Enter Text", "", -1, -1);
                if (text.Length == 0)
                {
                    return;
                }
                DataTable results = CreateEmptyTable(ref resNames, ref resTypes, "Search_Results", false);
                ArrayList tables = gData.ReadTableNames(connString);
                if (tables != null)
                {
                    foreach (object t in tables)
                    {
                        string tableName = t.ToString();
                        object[,] fldAry = (object[,])gData.ReadFieldNames(connString, tableName, true);
                        if (fldAry == null)
                        {
                            continue;
                        }
                        List<string> names = new List<string>();
                        List<string> types = new List<string>();
                        List<string> lengths = new List<string>();
                        for (int i = 0; i <= fldAry.GetUpperBound(0); i++)
                        {
                            names.Add(Conversions.ToString(fldAry[i, 1]));
                            types.Add(TranslateSystemTypeToCustom(Conversions.ToString(fldAry[i, 2])));
                            string len = Conversions.ToString(fldAry[i, 3]);
                            // A reported length of 0 or -1 is passed to the table search as 255;
                            // other lengths pass through unchanged.
                            lengths.Add(len == "0" || len == "-1" ? "255" : len);
                        }
                        string searchText = "";
                        // searchText is a ref argument that the call may fill. The rows it returns
                        // are checked again below, field by field.
                        DataTable found = gTextSearch.RunTextSearchByTable(ref searchText, connString, tableName, string.Join("|", names), string.Join("|", types), string.Join("|", lengths), "", true, text);
                        if (found == null)
                        {
                            continue;
                        }
                        foreach (DataRow r in found.Rows)
                        {
                            // Every string column of each returned row is tested with a
                            // lower-cased Contains, so a row matching in three fields adds three
                            // result rows. Columns of other data types are never tested.
                            foreach (DataColumn c in found.Columns)
                            {
                                string val = r[c].ToString();
                                if (c.DataType == typeof(string) && val.ToLower().Contains(text.ToLower()))
                                {
                                    DataRow nr = results.NewRow();
                                    // KeyID is left empty for tables without that column;
                                    // IsDeleted is set to No on every result row.
                                    nr["KeyID"] = found.Columns.Contains(FLD_KEYID) ? r[FLD_KEYID].ToString() : "";
                                    nr["IsDeleted"] = "No";
                                    nr["Search_For"] = text;
                                    nr["Search_Results"] = val;
                                    nr["Table_Name"] = tableName;
                                    nr["Field_Name"] = c.ColumnName;
                                    results.Rows.Add(nr);
                                }
                            }
                        }
                    }
                }
                if (results.Rows.Count > 0)
                {
                    ShowWorksheet(ref results, "Search_Results", true, "Search Results for '" + text + "'");
                }
                else
                {
                    MessageBox.Show("No matches were found for '" + text + "'.", "Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                WriteToLog(ref ex, true);
            }
            finally
            {
                // Clears any progress bar left by the table search, including when the method
                // returns early or logs an exception.
                ShowProgressBar("");
            }
        }

        /// <summary>
        /// Opens the developer toolkit (database utilities, code search, file reader ...).
        /// </summary>
        internal static void ShowDeveloperUtilities(string databaseName, bool showToolkit = true)
        {
            try
            {
                // With showToolkit false the method does nothing; otherwise the toolkit dialog
                // opens through OpenToolkit.
                if (showToolkit)
                {
                    dlgToolkit dlg = new dlgToolkit();
                    dlg.OpenToolkit();
                }
            }
            catch (Exception ex)
            {
                WriteToLog(ref ex, true);
            }
        }
    }
}
