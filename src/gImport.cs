/*
 * Imports rows from a source the user picks (SQLite, Access, Excel workbook, CSV, BDF file or SQL
 * Server database) into an in-memory DataTable, mapping source columns to target columns.
 * ImportRecords asks for the source type and then a file or server, builds a connection and hands
 * it to ImportFromSource. ImportFromSource picks a table, reads its field names and row count,
 * gets a field mapping from the import dialog when none is given, reads the data and calls
 * CopyDataByFieldMaps. CopyDataByFieldMaps builds one target row per source row from literal,
 * formula or column mappings, then either adds it or overwrites the mapped columns of existing
 * rows with the same key. Static fields carry the key field name and the last chosen table between
 * these calls, so ImportFromSource depends on values set by ImportRecords. Results are integer
 * codes: a positive row count, 0 for nothing imported, -5 for a cancel, -7 for no tables, and -1
 * for an error caught in ImportRecords or CopyDataByFieldMaps.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// Every member is static, so the private fields below act as state for one import run:
    /// ImportRecords sets them and ImportFromSource reads them.
    /// </summary>
    internal sealed class gImport
    {

        /// <summary>
        /// Prefix put before method names in error-log entries, e.g. "gImport.ImportRecords:".
        /// </summary>
        private static string _myName = "gImport.";

        private const string _lookupKey = " <<<";

        internal static string ImportProjectSystemKey = "IMPPRJ";
        /// <summary>
        /// Name of the source table chosen last. ImportRecords loads it from user preferences,
        /// ImportFromSource uses it to preselect the table list and replaces it with the new
        /// choice, and ImportRecords saves it back afterwards.
        /// </summary>
        private static string _lastTableName = "";
        /// <summary>
        /// Key column used to match imported rows to existing target rows. ImportRecords stores it
        /// here and ImportFromSource passes it to CopyDataByFieldMaps, so a direct call to
        /// ImportFromSource uses whatever value the last ImportRecords call left.
        /// </summary>
        private static string _keyIDFld = "";
        private static string _accessPassword = "";

        /// <summary>
        /// Source types offered in the first picker; ImportRecords compares the chosen caption
        /// against the mData.FileType constants.
        /// </summary>
        private static string _importFileTypes = mData.ImportTypesAll;

        /// <summary>
        /// Runs the whole interactive import. It asks for the source type, preselecting the last
        /// type saved for this table, collects a file or SQL Server details, builds srcConn and
        /// calls ImportFromSource. It returns ImportFromSource's code, -5 when the user backs out
        /// of a prompt, or -1 on an exception. dataSourceConn is written only for a code the switch
        /// below does not list, such as a positive row count. targTbl is filled in place.
        /// </summary>
        internal static int ImportRecords(ref string dataSourceConn, ref DataTable targTbl, ref string fieldMatchText, string tableName, string targFldNames, string keyIDFld, string accessPassword, string parentKeyField = "", string parentKeyID = "", bool includeFieldLengths = false)
        {
            int intRet = 0;
            // Set for Excel and CSV sources when Excel is not available, which stops the import
            // before any file is requested.
            bool exlMissing = false;

            string fileExt = "";
            string winTitle = "";
            string srcConn = "";
            string targProjID = "";

            string srcSrvName = "";
            string srcSrvDB = "";
            string srcSrvUser = "";
            string srcSrvPwd = "";
            bool srcSrvInt = false;

            string locCaption = "";
            string locErrMsg = "";
            string locErrType = "";
            
            // Kept in static fields because ImportFromSource reads _keyIDFld instead of taking it
            // as a parameter.
            _keyIDFld = keyIDFld;
            _accessPassword = accessPassword;
            // An empty caller password falls back to gData.ACCESS_DBPWD.
            if(_accessPassword.Length == 0)
            {
                _accessPassword = gData.ACCESS_DBPWD;
            }

            try
            {
                //get the source data type
                winTitle = gPrefs.UserPrefRead(tableName, "LastImport", false);
                // An empty result is treated as a cancel (-5), and in that case the choice is not
                // saved as the table's last import type.
                locCaption = gDialogs.ShowListBox(_importFileTypes, winTitle, "Choose Import Data Source", true, false, false, false);
                if (locCaption.Length == 0)
                {
                    intRet = -5;
                    return intRet;
                }
                gPrefs.UserPrefSave(tableName, "LastImport", locCaption, false);

                if (locCaption == mData.FileTypeSQLite)
                {
                    fileExt = gDataSQLite.SQLite_DB_EXT;
                }
                else if (locCaption == mData.FileTypeAccess)
                {
                    fileExt = ".mdb|.accdb";
                }
                else if (locCaption == mData.FileTypeExcel)
                {
                    // CSV files are converted to a workbook through gMSExcel in ImportFromSource,
                    // so both Excel and CSV imports need Excel enabled.
                    exlMissing = !gMSExcel.ExcelIsEnabled;
                    fileExt = ".xls*";
                }
                else if (locCaption == mData.FileTypeCSV)
                {
                    exlMissing = !gMSExcel.ExcelIsEnabled;
                    fileExt = ".csv";
                }
                else if (locCaption == mData.FileTypeBDF)
                {
                    fileExt = ".bdf";
                }
                else if (locCaption == mData.FileTypeSQL || locCaption == mData.FileTypeSQLEXP)
                {
                    //SQL Server source database, read server and database info from user
                    if (!mData.PromptUserForServerInfo(ref srcSrvName, ref srcSrvDB, ref srcSrvUser, ref srcSrvPwd, ref srcSrvInt, false, true, false))
                    {
                        // Cancelling the server prompt returns -5.
                        intRet = -5;
                        return intRet;
                    }

                    // Both SQL captions are normalized here. The type becomes FileTypeSQLEXP only
                    // when the server name contains "EXPRESS" in any letter case, e.g.
                    // "PC\SQLEXPRESS"; otherwise it is FileTypeSQL, whichever of the two the user
                    // picked.
                    locCaption = mData.FileTypeSQL;
                    // The database name serves as the source name shown in the mapping dialog and
                    // written to the results log.
                    targProjID = srcSrvDB;
                    if(srcSrvName.ToUpper().Contains("EXPRESS"))
                    {
                        locCaption = mData.FileTypeSQLEXP;
                    }

                    // Server and database are joined with mData.SQL_DELIM into the single first
                    // argument.
                    srcConn = mData.CreateConnectionString(srcSrvName + mData.SQL_DELIM + srcSrvDB, srcSrvUser, srcSrvPwd, srcSrvInt, false, false, true, true);
                    if (srcConn.Length == 0)
                    {
                        // intRet is still 0 here, so an empty connection string returns 0 and
                        // shows no message.
                        return intRet;
                    }
                }
                else
                {
                    // Any caption not matched above is treated as a cancel.
                    intRet = -5;
                    return intRet;
                }

                if(exlMissing)
                {
                    MessageBox.Show("Unable to import from " + locCaption + ", as this system does not have an active version of Microsoft Excel installed, which is required for this type of import.", "No Excel Installed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    intRet = -5;
                    return intRet;
                }

                // Loaded before ImportFromSource runs so its table picker can preselect it.
                _lastTableName = gPrefs.UserPrefRead("Imports", "LastImportTable", false);

                // SQL Server already has a connection at this point, so only file-based types
                // reach the file dialog.
                if (srcConn.Length == 0)
                {
                    //ask for the source file
                    string srcFile = gDialogs.ShowOpenDialog("Import Data From...", fileExt, "", false);
                    // If the dialog returns no file, srcConn stays empty, the import is skipped
                    // and the method returns 0 without a message.
                    if (srcFile.Length > 0)
                    {
                        // The file name without its folder serves as the source name.
                        targProjID = Path.GetFileName(srcFile);
                        if (locCaption == mData.FileTypeSQLite)
                        {
                            srcConn = mData.CreateConnectionString(srcFile, "", gDataSQLite.SQLite_DBPassword, false, false, false, false, true);
                        }
                        else if (locCaption == mData.FileTypeAccess)
                        {
                            // Access files are tried first with the shared password, then with no
                            // password, then with a password the user types.
                            srcConn = mData.CreateConnectionString(srcFile, "", gData.ACCESS_DBPWD, false, false, false, false, true);
                            if (srcConn.Length == 0)
                            {
                                //try again without a password
                                string altConn = mData.CreateConnectionString(srcFile, "", "", false, false, false, false, true);
                                if (altConn.Length > 0)
                                {
                                    srcConn = altConn;
                                }
                                else if (MessageBox.Show("Unable to read the data from " + srcFile + ". If this database has a password, click 'Yes', then enter the password in the next dialog. Do you want to enter a password for this database?", "Requires Password?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // If the typed password is empty or still gives no connection,
                                    // srcConn stays empty and the import is skipped with a return
                                    // of 0. Answering No instead returns -5.
                                    string dbPwd = Interaction.InputBox("Enter the Database Password:", "Enter Password", "", -1, -1);
                                    if (dbPwd.Length > 0)
                                    {
                                        altConn = mData.CreateConnectionString(srcFile, "", dbPwd, false, false, false, false, true);
                                        if (altConn.Length > 0)
                                        {
                                            srcConn = altConn;
                                        }
                                    }
                                }
                                else
                                {
                                    intRet = -5;
                                    return intRet;
                                }
                            }
                        }
                        else if (locCaption == mData.FileTypeExcel || locCaption == mData.FileTypeBDF)
                        {
                            // Excel and BDF files get a built connection string. CSV files get the
                            // raw file path, which ImportFromSource converts to a workbook.
                            srcConn = mData.CreateConnectionString(srcFile, "", "", false, false, false, false, false);
                        }
                        else
                        {
                            srcConn = srcFile;
                        }
                    }
                }

                if(srcConn.Length > 0)
                {
                    intRet = ImportFromSource(ref targTbl, ref fieldMatchText, srcConn, locCaption, targProjID, tableName, targFldNames, parentKeyField, parentKeyID, includeFieldLengths);
                    // -5 shows nothing. -9, -7, 0 and -1 each show a message. Any other value, in
                    // practice a positive row count, counts as success and hands the connection
                    // back.
                    switch (intRet)
                    {
                        case -5:
                            //nothing to do, user cancelled import
                            locErrMsg = "";
                            break;

                        case -9:
                            //at least one new record was not imported ...
                            locErrMsg = locErrMsg + "One or more records may not have been successfully saved when importing from " + srcConn + ".\r\n";
                            locErrType = "Unknown Error";
                            break;

                        case -7:
                            locErrMsg = "There are no tables in this data source.";
                            locErrType = "No Tables Found";
                            break;

                        case 0:
                            locErrMsg = "No records were imported.";
                            locErrType = "No Data";
                            break;

                        case -1:
                            locErrMsg = locErrMsg + "An unknown error has occurred importing from " + srcConn + ".\r\n";
                            locErrType = "Unknown Error";
                            break;

                        default:
                            locErrMsg = "";
                            // Only a successful import returns the connection string to the
                            // caller.
                            dataSourceConn = srcConn;
                            break;
                    }

                    if (locErrMsg.Length > 0)
                    {
                        //cleanup key words and show message
                        locErrMsg = gText.CleanupKeyWords(locErrMsg);
                        MessageBox.Show(locErrMsg, locErrType, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                // Saved whether or not the import ran, so a table picked in ImportFromSource is
                // remembered even when the copy then fails.
                gPrefs.UserPrefSave("Imports", "LastImportTable", _lastTableName, false);
            }
            catch (Exception exc)
            {
                // The exception is only logged with the table name; no dialog is shown.
                intRet = -1;
                mData.WriteErrorLog(gImport._myName + "ImportRecords:\r\n(TBL: " + tableName + "; MSG: " + locErrMsg + "\r\n" + exc.Message + "\r\n" + exc.ToString(), "", false);
            }
            return intRet;
        }

        /// <summary>
        /// Imports one table from an opened source. It lists the tables and lets the user pick one,
        /// or takes the only one, then reads that table's field names and types, counts its rows,
        /// gets a mapping and copies the data into targTbl through CopyDataByFieldMaps. sourceType
        /// decides how tables are listed, and a CSV is first converted to a temporary workbook and
        /// then handled as Excel. Returns CopyDataByFieldMaps's count or code, 0 when the source
        /// has no rows or an exception occurs, -7 when no table list comes back, and -5 when
        /// nothing is chosen.
        /// </summary>
        internal static int ImportFromSource(ref DataTable targTbl, ref string fieldMatchText, string sourceConn, string sourceType, string sourceName, string tableName, string targFldNames, string parentKeyField = "", string parentKeyID = "", bool includeFieldLengths = true)
        {
            int rint = 0;

            DataTable locTbl = null;
            
            object[,] locFldArr = null;

            string[] srcFldArr = null;
            string[] srcTypeArr = null;

            // Target field names arrive pipe-separated; "Title|Qty|Price" becomes three entries
            // for the mapping dialog.
            string[] mapTargArr = targFldNames.Split('|');

            // When true, field names are always bracketed and the flag is passed negated to
            // ReadFieldNames. It starts true for Excel and is also set for Excel connection
            // strings and converted CSV files below.
            bool accessIsEmbedded = sourceType == mData.FileTypeExcel;

            string locSrcDB = "";
            string srcFlds = "";
            string srcTypes = "";
            string whereFilter = "";
            string fldMatchText = "";
            
            int dupCtr = 0;
            ArrayList tabList = new ArrayList();
            string selSrcStmnt = "";
            int srcRecCnt = 0;

            try
            {
                //import a source table and data - data field names do not have to be same as this table
                if (sourceConn.Length > 0)
                {
                    //make sure we know how to get tables from the source
                    if (sourceType == mData.FileTypeSQL || sourceType == mData.FileTypeSQLEXP || sourceType == mData.FileTypeAccess || sourceType == mData.FileTypeSQLite)
                    {
                        // SQL Server, Access and SQLite sources are all listed the same way,
                        // through the connection string.
                        tabList = gData.ReadTableNames(sourceConn);
                    }
                    else if (sourceType == mData.FileTypeExcel)
                    {
                        string srcBook = sourceConn;
                        // An Excel source coming from ImportRecords arrives as a provider
                        // connection string. It is reduced to the workbook path, which is then
                        // used both to list worksheets and for every later read.
                        if (srcBook.ToLower().StartsWith("provider="))
                        {
                            //get workbook name from the connection string
                            srcBook = mData.DatabaseNameFromConnStr(sourceConn);
                            sourceConn = srcBook;
                            accessIsEmbedded = true;
                        }

                        //worksheetList
                        tabList = gMSExcel.ReadWorksheetNames(srcBook);
                    }
                    else if (sourceType == mData.FileTypeCSV)
                    {
                        //convert csv to xls spreadsheet
                        string targFile = gFiles.CreateTempDirTempFile(gMSExcel.GetExcelExtensionByVersion(), "", "");
                        // If the conversion fails, tabList stays the empty list created above and
                        // the method returns -5 further down.
                        if (gMSExcel.ConvertExcelCompatFileToWorkbook(sourceConn, targFile, ""))
                        {
                            //just a single worksheet
                            tabList = gMSExcel.ReadWorksheetNames(targFile);
                        }
                        //now retarget the filesource for import
                        sourceConn = targFile;
                        // sourceConn and sourceType are reassigned so all code below treats the
                        // CSV as an Excel workbook.
                        sourceType = mData.FileTypeExcel;
                        accessIsEmbedded = true;
                    }
                    else if (sourceType == mData.FileTypeBDF)
                    {
                        tabList = gData.ReadTableNames(sourceConn);
                    }

                    // -7 is returned only when the lister returns null; an empty list falls
                    // through to the -5 branch below.
                    if (tabList == null)
                    {
                        //no table names in this data source ...
                        rint = -7;
                        return rint;
                    }

                    if (tabList.Count > 1)
                    {
                        //prompt user to choose the table...
                        locSrcDB = "";
                        // The remembered table is used for preselection only when it exists in
                        // this source; otherwise it is cleared.
                        if (_lastTableName.Length > 0 && !tabList.Contains(_lastTableName))
                        {
                            _lastTableName = "";
                        }
                        locSrcDB = gDialogs.ShowListBox(tabList, _lastTableName, "Choose Import Table", true, false, false, false);
                        if (locSrcDB.Length == 0)
                        {
                            rint = -5;
                            return rint;
                        }
                    }
                    else if (tabList.Count == 1)
                    {
                        // A single table is taken without asking the user.
                        locSrcDB = tabList[0].ToString();
                    }
                    else
                    {
                        // An empty list, for example from a CSV whose conversion failed, is
                        // reported as a cancel.
                        rint = -5;
                        return rint;
                    }

                    //record it ...
                    _lastTableName = locSrcDB;

                    //get the table field lists ...
                    gWait.ShowProgressBar("Reading Field Names...");

                    //locFldArr is Name and Type array
                    locFldArr = (object[,])gData.ReadFieldNames(sourceConn, locSrcDB, !accessIsEmbedded);
                    // Each row of locFldArr describes one field: column 1 holds the name and
                    // column 2 a type name compared with the mData.FLDTYPE constants. A null array
                    // leaves srcRecCnt at 0, so the method returns 0.
                    if (locFldArr != null)
                    {
                        // The COUNT query below defaults to the first field's name; the loop then
                        // replaces it with the last VARCHAR field it finds.
                        string sourceFldData = locFldArr[0, 1].ToString();

                        for (int fldArr = 0; fldArr <= locFldArr.GetUpperBound(0); fldArr++)
                        {
                            string fldName = locFldArr[fldArr, 1].ToString().Trim();

                            // | binds tighter than &&, so this reads (accessIsEmbedded | name has
                            // a space) && not already bracketed. "Unit Price" becomes "[Unit
                            // Price]" and "[Qty]" is left alone. The result is written back into
                            // locFldArr.
                            if (accessIsEmbedded | fldName.Contains(" ") && !fldName.StartsWith("["))
                            {
                                fldName = "[" + fldName + "]";
                            }
                            locFldArr[fldArr, 1] = fldName;

                            // Blank names are dropped from both lists so they stay aligned index
                            // by index, e.g. srcFlds "ID|[Unit Price]" with srcTypes holding the
                            // two matching type names.
                            if (fldName.Length > 0)
                            {
                                srcFlds = srcFlds + fldName + "|";
                                srcTypes = srcTypes + locFldArr[fldArr, 2].ToString() + "|";

                                if (locFldArr[fldArr, 2].ToString() == mData.FLDTYPE_VARCHAR)
                                {
                                    sourceFldData = fldName;
                                }
                            }
                        }

                        // The trailing pipe is removed so Split yields no empty last entry.
                        srcFlds = srcFlds.TrimEnd(new char[]{'|'});
                        srcTypes = srcTypes.TrimEnd(new char[]{'|'});

                        //get the table record count ...
                        gWait.ShowProgressBar("Counting Records to Import...");
                        
                        // Lists the possibly bracketed field names comma-separated, e.g. "SELECT
                        // ID, [Unit Price] FROM Orders". A WHERE clause may be added after
                        // mapping.
                        selSrcStmnt = "SELECT " + srcFlds.Replace("|", ", ") + " FROM " + locSrcDB;

                        //SQL return count data
                        if (sourceType == mData.FileTypeExcel)
                        {
                            // Excel sources skip the count query; the value 1 only lets the
                            // mapping step run.
                            srcRecCnt = 1;
                        }
                        else
                        {
                            string cntStmt = "SELECT COUNT(" + sourceFldData + ") FROM " + locSrcDB;
                            locTbl = gData.ReadDataTable(sourceConn, cntStmt, "", locSrcDB, "", srcFlds, srcTypes, "", "", 0, false);

                            if (locTbl != null)
                            {
                                // A single row holding a number is taken as the count, and a
                                // single non-numeric row leaves the count at 0. Any other number
                                // of rows is used as the count itself.
                                if (locTbl.Rows.Count == 1)
                                {
                                    if (Information.IsNumeric(locTbl.Rows[0][0]))
                                    {
                                        srcRecCnt = Conversions.ToInteger(locTbl.Rows[0][0]);
                                    }
                                }
                                else
                                {
                                    //self - count the result (usually zero)
                                    srcRecCnt = locTbl.Rows.Count;
                                }
                                locTbl = null;
                            }
                        }
                    }

                    gWait.ShowProgressBar("");
                    // With no rows, the dialog and copy are skipped and 0 is returned, which
                    // ImportRecords reports as "No records were imported."
                    if (srcRecCnt > 0)
                    {
                        //records found, show mapping dialog, if no match text passed
                        if (fieldMatchText.Length > 0)
                        {
                            // A mapping passed in by the caller is reused as it is, with no
                            // filter, because only the dialog fills whereFilter.
                            fldMatchText = fieldMatchText;
                        }
                        else
                        {
                            srcFldArr = srcFlds.Split(new char[]{'|'});
                            srcTypeArr = srcTypes.Split(new char[]{'|'});

                            // The dialog result is also written back to the ref parameter so the
                            // caller can reuse the mapping on a later import. The dialog may fill
                            // whereFilter as well.
                            fldMatchText = fieldMatchText = ShowImportDialog(ref srcFldArr, ref srcTypeArr, ref mapTargArr, ref whereFilter, sourceName, mData.CurrentDatabase, locSrcDB, tableName, true, "", "");
                        }

                        // Empty mapping text means the dialog was cancelled or failed, which gives
                        // -5.
                        if (fldMatchText.Length > 0)
                        {
                            if (whereFilter.Length > 0)
                            {
                                selSrcStmnt = selSrcStmnt + " WHERE " + whereFilter;
                            }

                            //read the source data...
                            gWait.ShowProgressBar("Reading Data to Import...");

                            DataTable src = gData.ReadDataTable(sourceConn, selSrcStmnt, "", locSrcDB, "", srcFlds, srcTypes, "", "", 0, false);
                            // A null data read gives 0 rather than an error code.
                            rint = src != null ? CopyDataByFieldMaps(ref src, ref targTbl, ref dupCtr, fldMatchText, _keyIDFld, parentKeyField, parentKeyID) : 0;
                        }
                        else
                        {
                            rint = -5;
                        }
                    }
                    else
                    {
                        rint = 0;
                    }
                }

                gWait.ShowProgressBar("");
                // This summary goes to the log through gLogs.WriteErrorLog on every run that
                // reaches the end of the try block; the early returns above skip it.
                gLogs.WriteErrorLog(gImport._myName + "ImportFromSource Results" + "\r\nSource: " + sourceName + "\r\nTarget Table: " + tableName + "\r\nRecords Imported: " + rint.ToString() + "\r\nDuplicates Updated: " + dupCtr.ToString(), "", false);
            }
            catch (Exception ex)
            {
                // The exception is logged and reported as 0, so ImportRecords shows "No records
                // were imported." rather than its unknown-error message.
                gLogs.WriteToLog(ref ex, true, "");
                rint = 0;
            }
            finally
            {
                mapTargArr = null;
                srcFldArr = null;
                srcTypeArr = null;
                locFldArr = null;
                locTbl = null;
                // The progress display is cleared on every exit path, including the early returns.
                gWait.ShowProgressBar("");
            }
            return rint;
        }

        /// <summary>
        /// Creates a dlgImport and returns its mapping text. An exception is logged and gives an
        /// empty string, which ImportFromSource treats as a cancel. The ref arrays and
        /// sourceFilterText are passed straight through, so changes the dialog makes reach the
        /// caller.
        /// </summary>
        internal static string ShowImportDialog(ref string[] srcList, ref string[] srcTypeList, ref string[] targList, ref string sourceFilterText, string srcDatabase, string targDatabase, string sourceTable, string targetTable, bool showProjectFields = true, string currentMappings = "", string dialogCaption = "")
        {

            string rstr = "";
            var importDlg = new dlgImport();
            try
            {
                rstr = importDlg.ShowImportDialog(ref srcList, ref srcTypeList, ref targList, ref sourceFilterText, srcDatabase, targDatabase, sourceTable, targetTable, showProjectFields, currentMappings, dialogCaption);
            }
            catch (Exception ex1)
            {
                rstr = "";
                gLogs.WriteToLog(ref ex1, true, "");
            }
            finally
            {
                importDlg = null;
            }

            return rstr;
        }

        /// <summary>
        /// copy data from one data table to another using the field mappings in mapInfo
        /// </summary>
        internal static int CopyDataByFieldMaps(ref DataTable srcTbl, ref DataTable targTbl, 
            ref int dupCtr, string mapInfo, string keyFldName = "", string parentKeyField = "", string parentKeyID = "")
        {

            // Returns the number of rows added plus rows updated, -5 when mapInfo is empty, or -1
            // on an exception. dupCtr grows by one for each source row that matched existing rows.
            // Rows added before an exception stay in targTbl.
            int rint = 0;
            bool doParentID = false;
            string[] srcArr = null;
            var mapTarg = new ArrayList();
            var dataType = new ArrayList();
            var mapData = new ArrayList();
            string[] srcField = null;

            object targVal = null;
            string targFld = "";

            try
            {
                if(mapInfo.Length > 0 )
                {
                    // Stamping a parent ID needs both a field name and an ID.
                    if (parentKeyField.Length > 0 & parentKeyID.Length > 0)
                    {
                        doParentID = true;
                    }

                    gWait.ShowProgressBar("Matching field data...");
                    // mapInfo holds "Target = Source" entries separated by pipes; entries without
                    // " = " are ignored. "Title = [Name]|Total = [Qty]*[Price]" yields the targets
                    // Title and Total with the sources "[Name]" and "[Qty]*[Price]".
                    string[] mapArr = mapInfo.Split(new char[]{'|'});
                    int mapCnt = mapArr.GetUpperBound(0);

                    for (int mapRow = 0; mapRow <= mapCnt; mapRow++)
                    {
                        if(mapArr[mapRow].Contains(" = "))
                        {
                            string mapFrom = mapArr[mapRow].Substring(0, mapArr[mapRow].IndexOf(" = ")).Trim();
                            // The source part is what is left after "Title = " is removed from the
                            // entry.
                            string mapTo = mapArr[mapRow].Replace(mapFrom + " = ", "").Trim();

                            mapTarg.Add(mapFrom);
                            mapData.Add(mapTo);
                        }
                    }
                    mapArr = null;
                    // srcField and srcArr are parallel arrays of source column names and their
                    // custom type names, both passed to the formula helper.
                    srcField = new string[srcTbl.Columns.Count];
                    srcArr = new string[srcTbl.Columns.Count];

                    for (int fInt = 0; fInt < srcTbl.Columns.Count; fInt++)
                    {
                        srcField[fInt] = srcTbl.Columns[fInt].ColumnName;
                        srcArr[fInt] = mData.TranslateSystemTypeToCustom(srcTbl.Columns[fInt].DataType.ToString(), true);
                    }

                    for (int addRow = 0; addRow < mapTarg.Count; addRow++)
                    {
                        // Each mapped target must be a column of targTbl. Otherwise this lookup
                        // fails, the exception is caught and -1 is returned before any row is
                        // added.
                        string colDataType = targTbl.Columns[mapTarg[addRow].ToString()].DataType.ToString();
                        colDataType = mData.TranslateSystemTypeToCustom(colDataType, false);
                        dataType.Add(colDataType);
                    }

                    string iCount = srcTbl.Rows.Count.ToString();
                    // With 1000 or more rows, the progress text is updated on every 100th row (0,
                    // 100, 200...); with fewer, it is updated on each row.
                    bool slowRel = srcTbl.Rows.Count >= 1000;
                    int rowCnt = srcTbl.Rows.Count;

                    for (int rInt = 0; rInt < rowCnt; rInt++)
                    {
                        if(slowRel)
                        {
                            if (rInt % 100 == 0)
                            {
                                gWait.ShowProgressBar("Copying data, " + rInt.ToString() + " of " + iCount + "...");
                            }
                        }
                        else
                        {
                            gWait.ShowProgressBar("Copying data, " + rInt.ToString() + " of " + iCount + "...");
                        }

                        // A detached row with targTbl's schema. It is added at the end only if no
                        // existing row has the same key.
                        DataRow trgRow = targTbl.NewRow();

                        for (int addRow = 0; addRow < mapTarg.Count; addRow++)
                        {
                            string targColName = mapTarg[addRow].ToString();
                            string mapTo = mapData[addRow].ToString();
                            string targDataType = dataType[addRow].ToString();

                            // By operator precedence this is StartsWith("@") | (Contains("[") &
                            // mapTo != "[" + target + "]"). "[Qty]*[Price]" for target Total
                            // counts as a formula; "[Total]" for target Total does not.
                            bool doFormula = mapTo.StartsWith("@") | mapTo.Contains("[") & "[" + targColName + "]" != mapTo;

                            //if the user picks up a calculated field that has been already defined - just use it !
                            if (doFormula)
                            {
                                string calcName = mapTo.Replace("[", "");
                                calcName = calcName.Replace("]", "");
                                // Stripping brackets from "[Name]" gives "Name". If that is a
                                // source column, the mapping is copied as a plain column instead
                                // of evaluated. "[Qty]*[Price]" gives "Qty*Price", which is no
                                // column, so it stays a formula.
                                doFormula = !srcTbl.Columns.Contains(calcName);
                            }

                            bool notCalc = false;

                            // Braced text is a constant and is checked before the formula flag;
                            // "{N/A}" stores "N/A" in every row.
                            if (mapTo.StartsWith("{") & mapTo.EndsWith("}"))
                            {
                                //this is straight formula text: clear out the brackets
                                targVal = mapTo.Replace("{", "").Replace("}", "");
                                targFld = targColName;
                            }
                            else if (doFormula)
                            {
                                DataRow reprRow = srcTbl.Rows[rInt];
                                // Field references in the formula are replaced with this row's
                                // values before evaluation. An empty result falls back to the
                                // plain column copy below.
                                string repStr = gCalcs.ReplaceFieldNamesWithValues(ref reprRow, ref srcField, srcArr, mapTo, true, false);
                                if (repStr.Length > 0)
                                {
                                    targVal = gCalcs.EvaluateFieldFormula(repStr, "", "", "");
                                    targFld = targColName;
                                }
                                else
                                {
                                    notCalc = true;
                                }
                            }
                            else
                            {
                                notCalc = true;
                            }

                            if (notCalc)
                            {
                                targFld = targColName;
                                // If mapTo is not a source column as written, its other form is
                                // tried: "[Name]" becomes "Name" and "Name" becomes "[Name]". If
                                // neither exists, the row indexer throws and the copy ends with
                                // -1.
                                if (srcTbl.Columns.Contains(mapTo) == false )
                                {
                                    if (mapTo.StartsWith("["))
                                    {
                                        mapTo = mapTo.TrimStart(new char[]{'['});
                                        mapTo = mapTo.TrimEnd(new char[]{']'});
                                    }
                                    else
                                    {
                                        mapTo = "[" + mapTo + "]";
                                    }
                                }
                                targVal = srcTbl.Rows[rInt][mapTo];
                            }
                            if (targFld.Length > 0)
                            {
                                // The value is stored through mData.UpdateFieldByColumnDataType
                                // with the target column's custom type worked out before the row
                                // loop.
                                mData.UpdateFieldByColumnDataType(ref trgRow, targFld, targVal, 0, targDataType);
                            }
                            // Both are reset after each mapping so one mapping's value cannot be
                            // written by the next.
                            targFld = "";
                            targVal = null;
                        }

                        bool isNew = true;
                        // An empty key, including DBNull, gets a new ID from mData.CreateUniqueID.
                        // If the key field is not a target column, this indexer throws and the
                        // copy ends with -1.
                        if (keyFldName.Length > 0)
                        {
                            string newKeyID = trgRow[keyFldName].ToString();
                            if (newKeyID.Length == 0)
                            {
                                newKeyID = mData.CreateUniqueID();
                            }
                            trgRow[keyFldName] = newKeyID;
                        }

                        //now see if we need to set the parent or target prKeyIDFld value
                        if (doParentID & parentKeyField.Length > 0 & parentKeyID.Length > 0 & trgRow.Table.Columns.Contains(parentKeyField) ==true)
                        {
                            string prKeyVal = "";
                            if (trgRow[parentKeyField] != null)
                            {
                                prKeyVal = trgRow[parentKeyField].ToString().Trim();
                            }
                            //not already overloaded - but make sure the field is empty
                            if (prKeyVal.Length == 0)
                            {
                                //this just saves lots of per-record navigation to a property field
                                trgRow[parentKeyField] = parentKeyID;
                            }
                        }

                        DataRow[] lkupRows = null;
                        string filterStr = "";
                        if (keyFldName.Length > 0 & targTbl.Columns.Contains(keyFldName) == true)
                        {
                            string targKeyID = trgRow[keyFldName].ToString();
                            // Quotes are doubled for the Select string literal and commas get a
                            // backslash; key O'Neil gives "KeyID = 'O''Neil'".
                            targKeyID = targKeyID.Replace("'", "''");
                            targKeyID = targKeyID.Replace(",", @"\,");
                            filterStr = keyFldName + " = '" + targKeyID + "'";
                        }
                        if (filterStr.Length > 0)
                        {
                            lkupRows = targTbl.Select(filterStr);
                        }
                        // A match is updated instead of duplicated. Each updated row adds 1 to
                        // rint and the source row adds 1 to dupCtr, so a key found in two rows
                        // gives rint +2 and dupCtr +1. trgRow itself is then discarded.
                        if (lkupRows != null && lkupRows.Length > 0)
                        {
                            //there is already an item found in the table - update it
                            isNew = false;
                            for (int updRows = 0; updRows <= lkupRows.GetUpperBound(0); updRows++)
                            {
                                // BeginEdit and EndEdit group the column writes below into one
                                // edit of the existing row.
                                lkupRows[updRows].BeginEdit();
                                for (int colIdx = 0; colIdx < targTbl.Columns.Count; colIdx++)
                                {
                                    var cName = targTbl.Columns[colIdx].ColumnName;
                                    if (trgRow.Table.Columns.Contains(cName) && mapTarg.Contains(cName))
                                    {
                                        // Only mapped columns are copied, so unmapped fields in
                                        // the existing row keep their values.
                                        lkupRows[updRows][cName] = trgRow[cName];
                                    }
                                }
                                //see comment above
                                if (doParentID && lkupRows[updRows].Table.Columns.Contains(parentKeyField))
                                {
                                    string prKeyVal = "";
                                    if (lkupRows[updRows][parentKeyField] != null)
                                    {
                                        prKeyVal = lkupRows[updRows][parentKeyField].ToString().Trim();
                                    }
                                    //not already overloaded - but make sure the field is empty
                                    if (prKeyVal.Length == 0)
                                    {
                                        //this just saves lots of per-record navigation to a property field
                                        lkupRows[updRows][parentKeyField] = parentKeyID;
                                    }
                                }                              
                                
                                lkupRows[updRows].EndEdit();

                                // Counted per updated row, not per source row.
                                rint += 1;

                            }

                            dupCtr += 1;

                        }

                        lkupRows = null;
                        if (isNew == true)
                        {
                            // Only rows without a key match are added, so when no key field is
                            // given every source row is added.
                            targTbl.Rows.Add(trgRow);
                            rint += 1;
                        }

                    }
                }
                else
                {
                    // Empty mapping text is treated as a cancel.
                    rint = -5;
                }
            }
            catch (Exception ex1)
            {

                rint = -1;
                mData.WriteToLog(ref ex1, false, "");
            }
            finally
            {
                // The lists are cleared and the progress display reset on every exit, including
                // after an exception.
                mapTarg.Clear();
                mapData.Clear();
                srcField = null;
                srcArr = null;
                gWait.ShowProgressBar("");
            }

            return rint;

        }

        /// <summary>
        /// Builds an AND-joined filter template from the columns named in lkupSrc, using the
        /// runtime type of each value in dRow to choose the comparison. The template holds
        /// "[column]" placeholders, not the row's values. VARCHAR columns give "Name = '[Name]'",
        /// MEMO columns give a LIKE with % on both sides, and numeric and image columns add no
        /// clause. Returns an empty string when no clause is built or on an exception.
        /// </summary>
        private static string CreateFilterTemplateByDataType(ref ArrayList lkupSrc, ref DataRow dRow)
        {
            string rStr = "";
            try
            {
                foreach (var aCol in lkupSrc)
                {
                    var colName = Conversions.ToString(aCol);
                    // Blank column names in lkupSrc are skipped.
                    if (colName.Length > 0)
                    {
                        string compStr = "";
                        string compOp = "=";

                        // The type comes from the value held in dRow, translated to the custom
                        // type names, not from the column's declared type.
                        string dataType = mData.TranslateSystemTypeToCustom(dRow[colName].GetType().ToString(), false);
                        if (dataType != mData.FLDTYPE_INT && dataType != mData.FLDTYPE_BIGINT && dataType != mData.FLDTYPE_NUMERIC && dataType != mData.FLDTYPE_DECIMAL)
                        {
                            if (dataType == mData.FLDTYPE_DATE)
                            {
                                if (compStr.Length > 0)
                                {
                                    compStr = "#" + "[" + colName + "]" + "#";
                                }
                            }
                            else if (dataType == mData.FLDTYPE_IMAGE)
                            {
                                compStr = "";
                            }
                            else if (dataType == mData.FLDTYPE_MEMO)
                            {
                                compOp = "LIKE";
                                // Because of the leading space in compStr, the finished clause
                                // reads "Notes LIKE  '%[Notes]%'" with two spaces.
                                compStr = " '%" + "[" + colName + "]" + "%'";
                            }
                            else if (dataType == mData.FLDTYPE_VARCHAR)
                            {
                                compStr = "'" + "[" + colName + "]" + "'";
                            }
                        }

                        if (compStr.Length > 0)
                        {
                            // A Name column (VARCHAR) followed by a Notes column (MEMO) gives
                            // "Name = '[Name]' AND Notes LIKE  '%[Notes]%'".
                            if (rStr.Length > 0)
                            {
                                rStr = rStr + " AND " + colName + " " + compOp + " " + compStr;
                            }
                            else
                            {
                                rStr = colName + " " + compOp + " " + compStr;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and empties the result, so callers get no partial
                // filter.
                mData.WriteToLog(ref ex, false, "");
                rStr = "";
            }

            return rStr;
        }
    }
}
