/*
 * Routes data reads, row and table saves, deletes, schema checks, raw update statements, Access
 * export and system-table backup to the back-end helper that matches a connection string. Most
 * methods first pass the connection string by reference to mData.DatabaseTypeFromConnectionString,
 * which returns a type name and may rewrite the string. They then switch on that name and call the
 * SQL Server, Access, OLEDB, SQLite, BDF, Excel or CSV routines. Each method catches and logs its
 * own errors; SaveDataRow, SaveDataTable and DeleteByQueryOrKey report -1 after an exception and
 * -2 for a type they do not handle, while the lookup methods return null or false. Several methods
 * build on others here: VerifyQuery reads through ReadDataTable, a CSV read converts the file to a
 * temporary workbook and calls ReadDataTable again, ExportDataToAccess saves each row through
 * SaveDataRow, and BackupSystemTablesToAccess clears tables through ExecuteUpdateQueryArray.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.IO;

namespace BaseCode6
{
    /// <summary>
    /// This is a private routines for gData that handle OLEDB data
    /// </summary>
    internal sealed partial class gData
    {

        private static string _sectionKey = "DataSettings";
        /// <summary>
        /// Name of the key column, used by SaveDataRow to build the WHERE clause that picks out an
        /// existing row when it is updated rather than inserted.
        /// </summary>
        private static string _keyFld = mData.FLD_KEYID;

        /// <summary>
        /// Static initializers run once, when the class is first used, so this field keeps the
        /// Access password value read at that moment and is used as the replica password in
        /// BackupSystemTablesToAccess.
        /// </summary>
        internal static string ACCESS_DBPWD = gDataAccess.AccessDBPassword;
        /// <summary>
        /// Stored-procedure names kept under _Ex aliases. Apart from the literal here and the
        /// navigator name below, each is read from gDataSQL when the class is initialized.
        /// </summary>
        internal static string SP_READBYTBL_Ex = "usp_ReadAllByTable";
        internal static string SP_SUMFIELDVALUE_Ex = gDataSQL.SP_SUMFIELDVALUE;
        internal static string SP_AVGFIELDVALUE_Ex = gDataSQL.SP_AVGFIELDVALUE;
        internal static string SP_CNTFIELDVALUE_Ex = gDataSQL.SP_CNTFIELDVALUE;
        internal static string SP_MINFIELDVALUE_Ex = gDataSQL.SP_MINFIELDVALUE;
        internal static string SP_MAXFIELDVALUE_Ex = gDataSQL.SP_MAXFIELDVALUE;
        internal static string SP_DISTINCTFIELD_Ex = gDataSQL.SP_DISTINCTFIELD;
        
        internal static string SP_READNAVIGATOR_Ex = gDataSQL.SP_READNAVIGATOR;
        internal static string SP_READNAVIGATOR_NAME = "tbl_ReadNavigator";

        /// <summary>
        /// Reads a query result into a DataTable for any supported source type. It normalizes the
        /// connection, prepares a row limit, optionally prompts for '@' parameters, dispatches to
        /// the reader for the type, and names the table. It returns null when the prompt fails,
        /// when the type matches no case, or when any step throws.
        /// </summary>
        internal static DataTable ReadDataTable(string databaseConn, string selectQry, string procedureName, string tableName = "", string sqlField = "", string fieldNames="", string fieldTypes="", string BDFFilter="", string BDFSortText = "", int numberOfRowsToReturn = 0, bool showMessage = true)
        {
            DataTable dtResults = null;
            // The connection is passed by reference, so every reader below receives whatever form
            // this call leaves in databaseConn, not necessarily the caller's text.
            string podType = BaseCode6.mData.DatabaseTypeFromConnectionString(ref databaseConn, showMessage);
            string qry = selectQry;
            // Starts as the requested count; it can be replaced by a number parsed from a leading
            // TOP clause, and it is only passed on to the spreadsheet reader and to the CSV
            // recursion.
            int numRows = numberOfRowsToReturn;

            try
            {
                switch (podType)
                {
                    case mData.FileTypeSQL:
                    case mData.FileTypeSQLEXP:
                    case mData.FileTypeAccess:
                    case mData.FileTypeSQLite:

                        // An empty query skips the row-limit preparation. Excel, CSV and BDF types
                        // never enter this block, so their numRows stays at the caller's value.
                        if (qry.Length > 0)
                        {
                            if (numberOfRowsToReturn > 0)
                            {
                                // Only qry is rewritten here; selectQry keeps the caller's text,
                                // and the Excel fallback later reads its sheet name from that
                                // text.
                                qry = mData.AddTOPNumberToQuery(qry, numberOfRowsToReturn);
                            }
                            else
                            {
                                // With no explicit count, a leading "SELECT TOP n" is removed from
                                // selectQry and n is kept in numRows. Only the Excel and CSV paths
                                // use numRows and selectQry later, while qry still holds the TOP
                                // clause for the SQL, Access and SQLite readers (SQLite turns it into a LIMIT).
                                if (selectQry.ToUpper().StartsWith("SELECT TOP "))
                                {
                                    // Worked example: "SELECT TOP 10 Name FROM T" gives "10 Name
                                    // FROM T" after index 11, nStr becomes "10", and Substring(12
                                    // + 2) skips the number and its following space, leaving
                                    // "SELECT Name FROM T".
                                    selectQry = selectQry.Trim();
                                    // SELECT TOP 
                                    string nStr = selectQry.Substring(11).Trim();
                                    nStr = nStr.Substring(0, nStr.IndexOf(" ")).Trim();
                                    selectQry = "SELECT " + selectQry.Substring(12 + nStr.Length).Trim();
                                    // A token after TOP that is not numeric still gets removed
                                    // from selectQry, but numRows keeps its earlier value.
                                    if (Information.IsNumeric(nStr))
                                    {
                                        numRows = Conversions.ToInteger(nStr);
                                    }
                                }
                            }
                        }
                        break;
                }

                // The prompt runs only when messages are allowed, the text contains '@' and no
                // stored procedure is named. The prompt receives qry by reference, so the text it
                // returns is what the readers execute. A false result stops the read with a
                // message and returns null before any data source is touched.
                if ((showMessage & qry.Contains("@")) && procedureName.Length == 0)
                {
                    if (mData.ShowQueryPrompt(ref qry, databaseConn) == false)
                    {
                        MessageBox.Show("Unable to verify (run) this query; please check for correct script formation.", "Error In Query", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return null;
                    }
                }

                switch (podType)
                {
                    case mData.FileTypeSQL:
                    case mData.FileTypeSQLEXP:

                        // Only the SQL Server reader receives procedureName and sqlField; the
                        // Access and SQLite readers take just the table name and query text.
                        dtResults = gDataSQL.ReadDataTable(databaseConn, procedureName, tableName, qry, sqlField, showMessage);

                        break;

                    case mData.FileTypeAccess:

                        dtResults = gDataAccess.ReadDataTable(databaseConn, tableName, qry, showMessage);

                        break;

                    case mData.FileTypeSQLite:

                        dtResults = gDataSQLite.ReadDataTable(databaseConn, tableName, qry, showMessage);

                        break;

                    case mData.FileTypeExcel:

                        // first check to see if the databaseConn contains a valid Spreadsheet connection:
                        bool bUseSheetNameRoutine = false;
                        // A provider-style Excel connection with a query is tried through OLEDB
                        // first. Any other Excel connection goes straight to the sheet-reading
                        // routine.
                        if (databaseConn.ToUpper().StartsWith("PROVIDER=") && qry.Length > 0)
                        {
                            dtResults = gDataOLEDB.ExecuteReadDataQuery(databaseConn, qry, showMessage);
                            // A null OLEDB result, a result with no columns, or one whose second
                            // column is named "F2" is treated as unusable; the table is discarded
                            // and the sheet routine reads the file instead.
                            if (dtResults == null)
                            {
                                bUseSheetNameRoutine = true;
                            }
                            else
                            if (dtResults.Columns.Count == 0)
                            {
                                bUseSheetNameRoutine = true;
                                dtResults = null;
                            }
                            else
                            if (dtResults.Columns.Count > 1 && dtResults.Columns[1].ColumnName.ToUpper() == "F2")
                            {
                                bUseSheetNameRoutine = true;
                                dtResults = null;
                            }
                        }
                        else
                        {
                            bUseSheetNameRoutine = true;
                        }

                        if (bUseSheetNameRoutine == true)
                        {
                            // The sheet routine works from the file itself, so a provider string
                            // is reduced to the database name it contains.
                            if (databaseConn.ToUpper().StartsWith("PROVIDER="))
                            {
                                databaseConn = mData.DatabaseNameFromConnStr(databaseConn);
                            }

                            // The sheet name comes from selectQry, which has any leading TOP
                            // already removed. Trailing '$' characters are trimmed because OLEDB
                            // sheet names carry that suffix and the sheet reader is called with
                            // the bare name.
                            tableName = mData.ReadTableNameFromQuery(selectQry, false);
                            tableName = tableName.TrimEnd('$');
                            // numRows carries either the caller's count or the number taken from
                            // "SELECT TOP n", so the TOP limit still applies when OLEDB is
                            // bypassed.
                            dtResults = gMSExcel.ReadSpreadsheetData(databaseConn, tableName, showMessage, numRows);

                            // this checks for an "As" appended to the query to use DT to handle actual datatype for the selected column
                            if (dtResults != null && dtResults.Columns.Count > 0 && selectQry.ToUpper().Contains(" AS "))
                            {
                                string[] tempAry = selectQry.Split(' ');

                                for (int ii = 0; ii <= tempAry.GetUpperBound(0); ii++)
                                {
                                    if (tempAry[ii].ToUpper() == "AS")
                                    {
                                        string newColName = tempAry[ii + 1];

                                        // With several aliased columns the alias token carries the
                                        // separating comma, as in "Note,", and the comma is
                                        // removed before it is used as a column name.
                                        if (newColName.EndsWith(","))
                                        {
                                            newColName = newColName.TrimEnd(',').Trim();
                                        }

                                        string fType = mData.FLDTYPE_VARCHAR;
                                        string rightTempAry = tempAry[ii - 1];
                                        if (rightTempAry.StartsWith("'") & rightTempAry.EndsWith("'"))
                                        {
                                            rightTempAry = rightTempAry.Trim('\'');
                                        }

                                        // The date test runs before the numeric test, so a value
                                        // accepted by both becomes a date column. Anything else
                                        // stays varchar, for example 'abc'.
                                        if (Information.IsDate(rightTempAry))
                                        {
                                            fType = mData.FLDTYPE_DATE;
                                        }
                                        else if (Information.IsNumeric(rightTempAry))
                                        {
                                            fType = mData.FLDTYPE_NUMERIC;
                                        }

                                        // Rows are filled only when AppendNewFieldToTable reports
                                        // success; otherwise the table is returned without that
                                        // column being filled.
                                        if (mData.AppendNewFieldToTable(ref dtResults, newColName, fType) == true)
                                        {
                                            foreach (DataRow dRow in dtResults.Rows)
                                            {
                                                dRow.BeginEdit();
                                                // The quote-stripped text is assigned to every row,
                                                // and the DataTable converts it to the column's type
                                                // on assignment.
                                                dRow[newColName] = rightTempAry;
                                                dRow.EndEdit();
                                            }
                                        }

                                    }
                                }



                            }


                        }
                        break;

                    case mData.FileTypeCSV:        // same as excel, except use the excel converter to read data

                        dtResults = null;

                        // The CSV is first converted into a temporary workbook whose extension
                        // matches the installed Excel version, so the spreadsheet reading logic
                        // can be reused.
                        string tempConnFile = gFiles.CreateTempDirTempFile(gMSExcel.GetExcelExtensionByVersion());
                        if (gMSExcel.ConvertExcelCompatFileToWorkbook(databaseConn, tempConnFile) == true)
                        {
                            // The recursive call passes an empty query and the row limit worked
                            // out above. The temporary file's type is detected again from its
                            // name, so its result depends on how that extension is classified.
                            dtResults = ReadDataTable(tempConnFile, "", "", "", "", "", "", "", "", numRows, showMessage);
                        }

                        break;

                    case mData.FileTypeBDF:     // BDF csv files

                        // When the caller gives no table name for a BDF read, it is taken from the
                        // query text.
                        if (tableName.Length == 0)
                        {
                            tableName = mData.ReadTableNameFromQuery(qry, false);
                        }

                        // if we have a filter, then find it
                        if (BDFFilter.Length == 0)
                        {
                            // Worked example: for "SELECT * FROM T WHERE A = 1", IndexOf(" WHERE
                            // ") + 6 points at the space after WHERE, so the filter becomes "A =
                            // 1". Everything after WHERE is taken, so any trailing text ends up in
                            // the filter too. The query is searched only when the caller supplies
                            // no filter.
                            if (qry.ToUpper().Contains(" WHERE "))
                            {
                                int qIdx = qry.ToUpper().IndexOf(" WHERE ") + 6;
                                BDFFilter = qry.Substring(qIdx).Trim();
                            }
                        }

                        dtResults = gDataBDF.BDFReadData(databaseConn, tableName, fieldNames, fieldTypes, showMessage, BDFFilter, BDFSortText);
                        break;
                }


                // Only a non-empty name is applied. For Excel and BDF this may be the name worked
                // out above rather than the caller's argument.
                if (dtResults != null & tableName.Length > 0)
                {
                    dtResults.TableName = tableName;
                }



            }
            catch (Exception ex)
            {

                // Any failure, including parsing errors in the TOP or AS handling above, is
                // logged, and the method returns null.
                mData.WriteToLog(ref ex, showMessage, "");
                dtResults = null;
            }

            return dtResults;

        }

        /// <summary>
        /// Checks a query by prompting for its parameters and running it through ReadDataTable. It
        /// returns true whenever a table comes back, even an empty one, and false when the prompt
        /// is declined, the connection is empty, the read fails or an exception occurs.
        /// </summary>
        internal static bool VerifyQuery(string dataQry, string connStr, bool showMessages = true, bool showData = true)
        {

            string returnStr = "";
            string returnStrTitle = "";
            bool result = false;
            DataTable tempTbl = null;

            // Only the by-reference normalization of connStr matters here; the returned type name
            // is discarded.
            mData.DatabaseTypeFromConnectionString(ref connStr, showMessages);
  
            try
            {
                if (dataQry.Length > 0)
                {
                    // The query is passed by reference, so ReadDataTable receives the text
                    // produced by the prompt. ReadDataTable prompts again only if that text still
                    // contains '@' and messages are on.
                    if (mData.ShowQueryPrompt(ref dataQry, connStr) == true)
                    {
                        // An empty connection string leaves tempTbl null, so the method returns
                        // false without a message.
                        if (connStr.Length > 0)
                        {
                            tempTbl = ReadDataTable(connStr, dataQry, "", "", "", "", "", "", "", 0, showMessages);
                        }

                        if (tempTbl != null)
                        {
                            if (showData == true)
                            {
                                if (tempTbl.Rows.Count > 0)
                                {
                                   // With rows present the data is shown in a worksheet and no
                                   // message box follows. An empty result leaves a message with an
                                   // empty caption.
                                   mData.ShowWorksheet(ref tempTbl, tempTbl.TableName);

                                }
                                else
                                {
                                    returnStr = "The query ran without errors, but found no data.";
                                }

                                // Both branches set true once a table exists. showData only
                                // decides whether the rows or a confirmation message are shown.
                                result = true;

                            }
                            else
                            {
                                returnStr = "This query has been successfully verified.";
                                returnStrTitle = "Query Is Valid";
                                result = true;
                            }

                        }

                    }
                }


                // The non-short-circuit & evaluates both sides, which is harmless here because
                // returnStr is never null.
                if (showMessages & returnStr.Length > 0)
                {
                    MessageBox.Show(returnStr, returnStrTitle);
                }


            }
            catch (Exception ex)
            {

                result = false;
                // Errors are logged through gLogs with no message shown, so the caller sees only
                // false.
                gLogs.WriteToLog(ref ex);
            }
            finally
            {

                tempTbl = null;
            }

            return result;

        }



        /// <summary>
        /// Inserts or updates one row. It builds the statement for the back end from the field list
        /// and returns the helper's result: -2 for an unhandled type and -1 after an exception.
        /// </summary>
        internal static int SaveDataRow(ref DataRow dRow, string databaseConn, string tableName, string fldNames, string fldTypes, bool isNewRecord, bool showMessage = true)
        {
            int bytesSaved = 0;
            string podType = mData.DatabaseTypeFromConnectionString(ref databaseConn, showMessage);
            bool isMSAccess = false;

            try
            {
                switch (podType)
                {
                    case mData.FileTypeSQL:
                    case mData.FileTypeSQLEXP:
                    case mData.FileTypeAccess:

                        // The flag is true for the two SQL Server types and false for Access, and
                        // it is passed to the OLEDB helper exactly as computed.
                        isMSAccess = (podType != mData.FileTypeAccess);

                        string whereClause = "";
                        if (isNewRecord == false)
                        {
                            // Updates target the row by its key value with single quotes doubled.
                            // Example: a key O'Brien gives the clause KeyID = 'O''Brien', with the
                            // key column's actual name in place of KeyID. New records get an empty
                            // clause.
                            whereClause = _keyFld + " = '" + dRow[_keyFld].ToString().Replace("'", "''") + "'";
                        }

                        // An empty statement from the builder skips the save, and the method
                        // returns 0.
                        string qry = gDataOLEDB.CreateUpdateQuery(whereClause, tableName, fldNames, isNewRecord);
                        if (qry.Length > 0)
                        {
                            bytesSaved = gDataOLEDB.SaveDataRow(ref dRow, databaseConn, qry, fldNames, fldTypes, isMSAccess, isNewRecord, showMessage);
                        }
                        break;

                    case mData.FileTypeSQLite:
                        // whereClause and qry were declared in the previous case; a switch shares
                        // one scope across its sections, so they are assigned again here rather
                        // than redeclared.
                        whereClause = "";
                        if (isNewRecord == false)
                        {
                            whereClause = _keyFld + " = '" + dRow[_keyFld].ToString().Replace("'", "''") + "'";
                        }

                        qry = gDataSQLite.CreateUpdateQuery(whereClause, tableName, fldNames, isNewRecord);
                        if (qry.Length > 0)
                        {
                            bytesSaved = gDataSQLite.SaveDataRow(ref dRow, databaseConn, qry, fldNames, fldTypes, isNewRecord, showMessage);
                        }


                        break;



                    case mData.FileTypeBDF:
                        // BDF saves need no WHERE clause or statement; the row and field lists go
                        // straight to the BDF writer, which also ignores isNewRecord.
                        bytesSaved = gDataBDF.BDFSaveDataRow(ref dRow, databaseConn, tableName, fldNames, fldTypes);
                        break;


                    default:

                        bytesSaved = -2;

                        break;
                }

            }
            catch (Exception ex)
            {

                bytesSaved = -1;
                mData.WriteToLog(ref ex, showMessage);
            }

            return bytesSaved;
        }

        /// <summary>
        /// Saves a whole table through the helper for its type. It differs from SaveDataRow in
        /// building the statement with an empty WHERE clause and in passing keyFldName and
        /// navFldName on to the OLEDB and SQLite helpers. Its return codes match SaveDataRow.
        /// </summary>
        internal static int SaveDataTable(ref DataTable thisTbl, string databaseConn, string tableName, string fldNames, string fldTypes, bool isNewRecord, bool showMessage = true, string keyFldName = "", string navFldName = "")
        {
            int bytes = 0;
            string podType = mData.DatabaseTypeFromConnectionString(ref databaseConn, showMessage);
            bool isMSAccess = false;

            try
            {
                switch (podType)
                {
                    case mData.FileTypeSQL:
                    case mData.FileTypeSQLEXP:
                    case mData.FileTypeAccess:

                        isMSAccess = (podType != mData.FileTypeAccess);
                        string qry = gDataOLEDB.CreateUpdateQuery("", tableName, fldNames, isNewRecord);

                        if (qry.Length > 0)
                        {
                            bytes = gDataOLEDB.SaveDataTable(ref thisTbl, databaseConn, qry, tableName, fldNames, fldTypes, isMSAccess, isNewRecord, showMessage, keyFldName, navFldName);
                        }
                        break;

                    case mData.FileTypeSQLite:

                        qry = gDataSQLite.CreateUpdateQuery("", tableName, fldNames, isNewRecord);

                        if (qry.Length > 0)
                        {
                            bytes = gDataSQLite.SaveDataTable(ref thisTbl, databaseConn, qry, tableName, fldNames, fldTypes, isNewRecord, showMessage, keyFldName, navFldName);
                        }


                        break;

                    case mData.FileTypeBDF:

                        // The BDF result is converted with Visual Basic conversion rules so it can
                        // be returned as an int.
                        bytes = Conversions.ToInteger(gDataBDF.BDFSaveDataTable(ref thisTbl, databaseConn, tableName, fldNames, fldTypes));
                        break;

                    default:

                        bytes = -2;
                        break;

                }



            }
            catch (Exception ex)
            {

                bytes = -1;
                mData.WriteToLog(ref ex, showMessage);
            }

            return bytes;

        }

        /// <summary>
        /// Builds a DELETE statement from the table name and an optional condition. testQueryOnly
        /// defaults to true, so a caller must pass false for rows to be removed on SQL, Access or
        /// SQLite.
        /// </summary>
        internal static int DeleteByQueryOrKey(string databaseConn, string tableName, string whereClause, string keyValue = "", bool testQueryOnly = true, bool showMessage = true)
        {
            int deletedRecs = 0;

            string podType = mData.DatabaseTypeFromConnectionString(ref databaseConn, showMessage);
            bool isMSAccess = false;

            try
            {
                switch (podType)
                {
                    case mData.FileTypeSQL:
                    case mData.FileTypeSQLEXP:
                    case mData.FileTypeAccess:

                        isMSAccess = (podType != mData.FileTypeAccess);
                        // An empty whereClause leaves a bare "DELETE FROM table", which applies to
                        // every row.
                        string qry = "DELETE FROM " + tableName;
                        if (whereClause.Length > 0)
                        {
                            whereClause = whereClause.Trim();
                            // The WHERE keyword is optional in the argument. "Status = 1" and
                            // "where Status = 1" both give "DELETE FROM T WHERE Status = 1"-style
                            // text, because the check is on the upper-cased value.
                            if ((whereClause.ToUpper().StartsWith("WHERE ")))
                            {
                                qry = qry + " " + whereClause;
                            }
                            else
                            {
                                qry = qry + " WHERE " + whereClause;
                            }
                        }
                        deletedRecs = gDataOLEDB.ExecuteUpdateQuery(databaseConn, qry, isMSAccess, testQueryOnly, showMessage);
                        break;

                    case mData.FileTypeSQLite:

                        qry = "DELETE FROM " + tableName;
                        if (whereClause.Length > 0)
                        {
                            whereClause = whereClause.Trim();
                            if ((whereClause.ToUpper().StartsWith("WHERE ")))
                            {
                                qry = qry + " " + whereClause;
                            }
                            else
                            {
                                qry = qry + " WHERE " + whereClause;
                            }
                        }

                        deletedRecs = gDataSQLite.ExecuteUpdateQuery(databaseConn, qry, testQueryOnly, showMessage);


                        break;

                    case mData.FileTypeBDF:

                        // keyValue is used only by this branch; the other back ends delete by
                        // whereClause alone.
                        deletedRecs = gDataBDF.BDFDeleteByQueryOrKey(databaseConn, tableName, whereClause, keyValue, true);
                        break;

                    default:

                        deletedRecs = -2;

                        break;

                }

            }
            catch (Exception ex)
            {
                deletedRecs = -1;

                mData.WriteToLog(ref ex, showMessage);
            }

            return deletedRecs;

        }

        /// <summary>
        /// Checks, and where allowed creates or alters, a table so that it matches the given field
        /// names, types and lengths, using the back-end helper for the connection type.
        /// </summary>
        internal static bool ValidateTable(ref bool fldsUpdated, string databaseConnStr, string tableName, string fieldNames, string fieldTypes, string fieldLengths, bool shouldAddTable = true, bool removeUnusedFields = false)
        {
            bool result = false;
            // The caller's removeUnusedFields argument is always replaced by the global
            // mData.TableRemoveUnusedFields setting.
            removeUnusedFields = mData.TableRemoveUnusedFields;
            try
            {

                if (databaseConnStr.Length != 0)
                {

                    string pType = mData.DatabaseTypeFromConnectionString(ref databaseConnStr, false);
                    // fldsUpdated is reset only when a connection string is given. The Access and
                    // BDF branches do not pass it on, so it stays false for them.
                    fldsUpdated = false;

                    switch (pType)
                    {
                        case mData.FileTypeAccess:
                            result = gDataAccess.ValidateTable(databaseConnStr, tableName, fieldNames, fieldTypes, fieldLengths, shouldAddTable, removeUnusedFields);
                            break;

                        case mData.FileTypeSQL:
                        case mData.FileTypeSQLEXP:
                            result = gDataSQL.ValidateTable(ref fldsUpdated, databaseConnStr, tableName, fieldNames, fieldTypes, fieldLengths, shouldAddTable, removeUnusedFields);
                            break;

                        case mData.FileTypeSQLite:
                            result = gDataSQLite.ValidateTable(ref fldsUpdated, databaseConnStr, tableName, fieldNames, fieldTypes, fieldLengths, shouldAddTable, removeUnusedFields);
                            break;
                        // The BDF branch matches the literal type name "System Resource File", not
                        // a named constant.
                        case "System Resource File":
                            result = gDataBDF.BDFValidateTable(databaseConnStr, tableName, fieldNames, fieldTypes, shouldAddTable);
                            break;

                    }

                }

            }
            catch (Exception ex)
            {
                result = false;
                // Failures are logged with the message and the full exception text; no dialog is
                // shown, and the method returns false.
                mData.WriteErrorLog("ValidateTable Failed: \r\n" + ex.Message, ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Reports whether a table exists. An empty connection, an unlisted type or any exception
        /// gives false, and exceptions are not logged.
        /// </summary>
        internal static bool TableExists(string databaseConnStr, string tableName)
        {
            bool result = false;

            try
            {
                if (databaseConnStr.Length != 0)
                {

                    string podType = mData.DatabaseTypeFromConnectionString(ref databaseConnStr, false);

                    switch (podType)
                    {
                        case mData.FileTypeAccess:
                        case mData.FileTypeSQL:
                        case mData.FileTypeSQLEXP:
                            result = gDataOLEDB.TableExists(databaseConnStr, tableName);
                            break;

                        case mData.FileTypeSQLite:
                            result = gDataSQLite.TableExists(databaseConnStr, tableName);
                            break;
                        case "System Resource File":
                            result = gDataBDF.BDFTableExists(databaseConnStr, tableName);
                            break;
                    }

                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;

        }

        /// <summary>
        /// Lists table names for a connection. It returns null for an empty connection, an unlisted
        /// type or an exception. The list comes from the database for OLEDB and SQLite, from sheet
        /// names for Excel, and from the file name for CSV.
        /// </summary>
        internal static ArrayList ReadTableNames(string databaseConnStr)
        {
            ArrayList result = null;

            try
            {
                if (databaseConnStr.Length != 0)
                {

                    string podType = mData.DatabaseTypeFromConnectionString(ref databaseConnStr, false);

                    switch (podType)
                    {
                        case mData.FileTypeAccess:
                        case mData.FileTypeSQL:
                        case mData.FileTypeSQLEXP:
                            result = gDataOLEDB.TablesReadNames(databaseConnStr);
                            break;

                        case mData.FileTypeSQLite:
                            result = gDataSQLite.TablesReadNames(databaseConnStr);
                            break;

                        case mData.FileTypeExcel:

                            if (databaseConnStr.ToUpper().StartsWith("PROVIDER="))
                            {
                                // The worksheet reader needs a file path, so a provider string is
                                // reduced to its database name first.
                                databaseConnStr = mData.DatabaseNameFromConnStr(databaseConnStr);
                            }

                            result = gMSExcel.ReadWorksheetNames(databaseConnStr);
                            break;

                        case mData.FileTypeCSV:

                            // A CSV holds one table named after its file: "Sales 2.csv" becomes
                            // one entry taken from "Sales 2" after gText.CleanupTableName. A
                            // missing file gives an empty list rather than null.
                            result = new ArrayList();

                            if (File.Exists(databaseConnStr))
                            {
                                string tableName = Path.GetFileNameWithoutExtension(databaseConnStr);

                                if (tableName.Length > 0)
                                {
                                    tableName = gText.CleanupTableName(tableName, false);
                                    result.Add(tableName);
                                }
                            }

                            break;

                        case "System Resource File":
                            result = gDataBDF.BDFReadTableNames(databaseConnStr);
                            break;
                    }

                }
            }
            catch (Exception)
            {
                result = null;
            }

            return result;

        }


        /// <summary>
        /// Returns field information as a two-dimensional object array, or null when the type is
        /// unlisted, a schema read reports false, or an error occurs. Each branch fills the array
        /// through its own helper, except CSV, which builds it from the file header here.
        /// </summary>
        internal static object ReadFieldNames(string databaseConnStr, string tableName, bool includeFieldLengths = true)
        {
            object[,] fieldsAry = null;
            int ii = 0;
            try
            {
                if (databaseConnStr.Length != 0)
                {

                    string podType = mData.DatabaseTypeFromConnectionString(ref databaseConnStr, false);

                    switch (podType)
                    {
                        case mData.FileTypeAccess:
                            if (gDataAccess.ReadFieldNames(ref fieldsAry, tableName, databaseConnStr, false, includeFieldLengths) == false)
                            {
                                fieldsAry = null;
                            }

                            break;

                        case mData.FileTypeSQLite:

                            if (gDataSQLite.ReadSchema(ref fieldsAry, databaseConnStr, tableName, false, false) == false)
                            {
                                fieldsAry = null;
                            }

                            break;

                        case "System Resource File":
                            // The BDF result is cast to the array type. A result of another type
                            // throws, and the catch below turns that into null.
                            fieldsAry = (object[,])gDataBDF.BDFReadFieldNames(databaseConnStr, tableName);
                            break;


                        case mData.FileTypeExcel:

                            if (databaseConnStr.ToUpper().StartsWith("PROVIDER="))
                            {
                                // As in the table-name lookup, an Excel provider string is cut
                                // down to the file name before the sheet is read.
                                databaseConnStr = mData.DatabaseNameFromConnStr(databaseConnStr);
                            }

                            fieldsAry = gMSExcel.ReadFieldNames(databaseConnStr, tableName);
                            break;
                        case mData.FileTypeCSV:

                            if (File.Exists(databaseConnStr))
                            {
                                string csvTableName = Path.GetFileNameWithoutExtension(databaseConnStr);
                                csvTableName = gText.CleanupTableName(csvTableName, false);

                                // The whole file is read, but only the first non-empty line is
                                // used as the header. A file with no non-empty line leaves the
                                // result null.
                                string[] lineArray = File.ReadAllLines(databaseConnStr);
                                if (lineArray != null)
                                {
                                    foreach (var line in lineArray)
                                    {
                                        if (line.Length > 0)
                                        {
                                            // The header is split on every comma. Example:
                                            // "Id,Name" gives a 2-by-6 array with rows [table,
                                            // "Id", varchar, "255", "", ""] and [table, "Name",
                                            // varchar, "255", "", ""].
                                            var items = line.Split(',');
                                            fieldsAry = new object[items.GetUpperBound(0) + 1, 6];

                                            for (ii = 0; ii <= items.GetUpperBound(0); ii++)
                                            {
                                                fieldsAry[ii, 0] = csvTableName;
                                                fieldsAry[ii, 1] = items[ii];
                                                fieldsAry[ii, 2] = mData.FLDTYPE_VARCHAR;
                                                fieldsAry[ii, 3] = "255";
                                                fieldsAry[ii, 4] = "";
                                                fieldsAry[ii, 5] = "";
                                            }
                                            items = null;
                                            // Leaves the line loop after the header, so later
                                            // lines never reallocate the array.
                                            break;
                                        }
                                    }

                                    lineArray = null;
                                }

                            }



                            break;


                        case mData.FileTypeSQL:
                        case mData.FileTypeSQLEXP:
                            if (gDataSQL.ReadSchema(ref fieldsAry, databaseConnStr, tableName, false) == false)
                            {
                                fieldsAry = null;
                            }

                            break;

                        default:
                            fieldsAry = null;
                            break;
                    }

                }
            }
            catch (Exception)
            {
                fieldsAry = null;
            }

            return fieldsAry;
        }

        /// <summary>
        /// Runs one data-changing statement on the back end for the connection. It returns the
        /// helper's result, 0 for an unlisted type or after a caught exception, and -5 for a BDF
        /// statement that does not start with "DELETE FROM ".
        /// </summary>
        internal static int ExecuteUpdateQuery(string connString, string updateQry, bool testQueryOnly = false, bool showMessage = true)
        {
            int retVal = 0;
            string podType = mData.DatabaseTypeFromConnectionString(ref connString, showMessage);

            try
            {
                switch (podType)
                {
                    case mData.FileTypeSQLite:

                        retVal = gDataSQLite.ExecuteUpdateQuery(connString, updateQry, testQueryOnly, showMessage);
                        break;

                    case mData.FileTypeAccess:
                    case mData.FileTypeSQL:
                    case mData.FileTypeSQLEXP:

                        // As elsewhere, the flag passed to the OLEDB helper is true for the SQL
                        // Server types and false for Access.
                        bool isMSAccess = (podType != mData.FileTypeAccess);
                        retVal = gDataOLEDB.ExecuteUpdateQuery(connString, updateQry, isMSAccess, testQueryOnly, showMessage);
                        break;

                    case mData.FileTypeBDF:

                        // The prefix test is case-sensitive, so BDF handles only an upper-case
                        // "DELETE FROM ".
                        if (updateQry.StartsWith("DELETE FROM "))
                        {

                            string tableName = updateQry.Substring("DELETE FROM ".Length).Trim();
                            // The table name ends at the first space, or at the end of the text
                            // when nothing follows the name, as in "DELETE FROM T".
                            if (tableName.IndexOf(" ") > 0)
                            {
                                tableName = tableName.Substring(0, tableName.IndexOf(" ")).Trim();
                            }

                            // Without a WHERE clause the whole BDF table is deleted rather than
                            // emptied. Success is reported as 1.
                            if (!updateQry.ToUpper().Contains(" WHERE "))
                            {
                                // A test run leaves the table in place.
                                if (!testQueryOnly && gDataBDF.BDFDeleteTable(connString, tableName) == true)
                                {
                                    retVal = 1;
                                }
                            }
                            else
                            {
                                int whIdx = updateQry.IndexOf(" WHERE ");
                                string whereClause = updateQry.Substring(whIdx);
                                // Example: for "DELETE FROM T WHERE KeyID = 'x'", the clause
                                // becomes "KeyID = 'x'" once the keyword is removed, with the key
                                // column's actual name in place of KeyID.
                                whereClause = whereClause.Replace("WHERE", "").Trim();
                                string keyField = "";
                                if (whereClause.StartsWith(mData.FLD_KEYID + " = '"))
                                {
                                    keyField = whereClause.Replace(mData.FLD_KEYID + " = '", "");
                                    keyField = keyField.Replace("'", "").Trim();
                                    // Only a 32-character value counts as a key, in which case the
                                    // delete goes by key alone. Any other length falls back to the
                                    // full clause.
                                    if (keyField.Length == 32)
                                    {
                                        whereClause = "";       // if we have a keyField, we do not need the where Clause
                                    }
                                    else
                                    {
                                        keyField = "";          // otherwise, process the whereClause
                                    }
                                }

                                // Any non-zero BDF result is reported as 1, so callers get success
                                // or failure, not a row count.
                                if (gDataBDF.BDFDeleteByQueryOrKey(connString, tableName, whereClause, keyField, false) != 0)
                                {
                                    retVal = 1;
                                }
                            }
                        }
                        else
                        {
                            retVal = -5;
                        }

                        break;
                }

            }
            catch (Exception ex)
            {

                mData.WriteToLog(ref ex, showMessage);
            }

            return retVal;

        }

        /// <summary>
        /// Runs a batch of statements. SQL, Access and SQLite send the whole array to their
        /// helpers, which may rewrite it through the reference. The BDF branch runs each non-empty
        /// statement through ExecuteUpdateQuery one at a time.
        /// </summary>
        internal static int ExecuteUpdateQueryArray(string connString, ref string[] queryAry, bool testQueryOnly = false, bool showMessage = true)
        {

            int retVal = 0;
            string podType = mData.DatabaseTypeFromConnectionString(ref connString, showMessage);

            try
            {
                switch (podType)
                {
                    case mData.FileTypeSQLite:

                        retVal = gDataSQLite.ExecuteUpdateQueryArray(connString, ref queryAry, testQueryOnly, showMessage);
                        break;

                    case mData.FileTypeAccess:
                    case mData.FileTypeSQL:
                    case mData.FileTypeSQLEXP:

                        bool isMSAccess = (podType != mData.FileTypeAccess);
                        retVal = gDataOLEDB.ExecuteUpdateQueryArray(connString, ref queryAry, isMSAccess, testQueryOnly, showMessage);
                        break;

                    case mData.FileTypeBDF:

                        // Because each successful BDF statement returns 1, this total counts the
                        // statements that succeeded; 0 and negative results such as -5 are not
                        // added.
                        int rVal = 0;   // running value

                        foreach (string qryStr in queryAry)
                        {
                            if (qryStr.Length > 0)
                            {
                                int iVal = ExecuteUpdateQuery(connString, qryStr, testQueryOnly, showMessage);
                                if (iVal > 0)
                                {
                                    rVal += iVal;
                                }

                            }
                        }

                        return rVal;
                }

            }
            catch (Exception ex)
            {

                mData.WriteToLog(ref ex, showMessage);
            }

            return retVal;
        }

        /// <summary>
        /// Passes the export straight to gExport, adding only error handling: an exception is
        /// logged and reported as -1.
        /// </summary>
        internal static int DataExportFromTable(ref DataTable thisTbl, string filterText, string tableName, string fieldNames, string fieldTypes, string fieldLens, string exportType = "", string exportPath = "", bool excludeSysFields = false, bool hideExportOptions = false, bool showMessages = true, bool formatColumns = false, bool replaceSpreadsheetData = false, string overrideReplaceOption = "")
        {
            int retVal = 0;

            try
            {
                retVal = gExport.DataExportFromTable(ref thisTbl, filterText, tableName, fieldNames, fieldTypes, fieldLens, exportType, exportPath, excludeSysFields, hideExportOptions, showMessages, formatColumns, replaceSpreadsheetData, overrideReplaceOption);

            }
            catch (Exception ex)
            {

                mData.WriteToLog(ref ex, showMessages);
                retVal = -1;
            }

            return retVal;

        }

        /// <summary>
        /// Passes the import straight to gImport. Errors are logged without a message box and
        /// reported as -1, and the reference arguments come back as gImport leaves them.
        /// </summary>
        internal static int ImportRecords(ref string sourceConn, ref DataTable targTbl, ref string fieldMatchText, string tableName, string targFldNames, string keyIDFld, string accessPassword, string parentKeyField = "", string parentKeyID = "", bool includeFieldLengths = false)
        {
            int retVal = 0;

            try
            {
                retVal = gImport.ImportRecords(ref sourceConn, ref targTbl, ref fieldMatchText, tableName, targFldNames, keyIDFld, accessPassword, parentKeyField, parentKeyID, includeFieldLengths);

            } catch (Exception ex)
            {

                mData.WriteToLog(ref ex, false);
                retVal = -1;
            }

            return retVal;
        }

        /// <summary>
        /// Copies a DataTable into a table in an Access file, creating the file when it is missing.
        /// The mode is update by key, add with new keys, or replace by dropping the table. The
        /// method returns the number of rows saved, -5 when the user cancels or the schema cannot
        /// be read, -1 after an exception, and 0 when no connection could be made.
        /// </summary>
        internal static int ExportDataToAccess(ref DataTable thisTbl, string accessDBPath, string tableName, string fieldNames, string fieldTypes, string fieldLengths, bool showPrompts = true, string overrideReplaceOption = "")
        {

            string connStr = "";
            int recCount = 0;

            bool shouldAppend = true;
            bool shouldAddNewWithoutUpdate = false;
            string importType = "";
            int kk = 0;

            try
            {

                if (!File.Exists(accessDBPath))
                {
                    // A newly created database has no rows to match, so every row is inserted.
                    shouldAppend = false;

                    if (gDataAccess.CreateDatabase(accessDBPath, "", "", false) == true)
                    {
                        connStr = gDataAccess.CreateConnectionString(accessDBPath, "", true, false, false, false);
                    }

                }
                else
                {
                    connStr = gDataAccess.CreateConnectionString(accessDBPath, gDataAccess.AccessDBPassword, false, false, true, false);

                    if (gDataOLEDB.TableExists(connStr, tableName) == true)
                    {

                        // An override sets the mode directly: "update" keeps key matching, "add"
                        // assigns new keys, and any other value, such as "replace", clears both
                        // flags, so only "replace" goes on to drop the table.
                        if (overrideReplaceOption.Length > 0)
                        {
                            importType = overrideReplaceOption;
                            shouldAppend = (importType == "update");
                            shouldAddNewWithoutUpdate = (importType == "add");
                        }
                        else
                        {
                            if (showPrompts == false)
                            {
                                // Without prompts an existing table is replaced by default.
                                importType = "replace";
                            }
                            else
                            {

                                MessageBox.Show("The table '" + tableName + "' is already in the database called '" + accessDBPath + "'; please select one of the options in the next message box that describes how to add data to this table.", "Table Exists", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                string returnValue = gDialogs.ShowListBox(new ArrayList() { "Replace all records with the current data", "Add all records even if they create duplicates (with new Key)", "Update matching records based on the unique key" }, "", "Choose How To Add These Records To The Database");
                                if (returnValue.Length > 0)
                                {
                                    // The first word of the chosen option gives the mode: "Replace
                                    // all..." becomes "replace", "Add all..." becomes "add", and
                                    // "Update matching..." becomes "update", which keeps the
                                    // default shouldAppend of true.
                                    importType = returnValue.Substring(0, returnValue.IndexOf(" ")).Trim().ToLower();
                                    if (importType == "add")
                                    {
                                        shouldAppend = false;
                                        shouldAddNewWithoutUpdate = true;
                                    }
                                }
                                else
                                {
                                    return -5; // system abort

                                }

                            }        

                        }

                    }

                }

                // An empty connection string, for example after a failed database creation, skips
                // the export and returns 0.
                if (connStr.Length > 0)
                {

                    mData.ShowProgressBar("Exporting data...");

                    // The flag is cleared only when the drop does not return a negative result.
                    // The table is then rebuilt by ValidateTable below and filled with inserts.
                    if (importType == "replace"  && gDataOLEDB.ExecuteSchemaUpdateQuery(connStr, "DROP TABLE " + tableName) >= 0)
                    {
                        shouldAppend = false;
                    }

                    // double check to see if the fieldNames and lengths were set (from table form functions), and get it if missing
                    if (fieldNames.Length == 0)
                    {
                        // we need to get the schema from the datatable
                        if (mData.ReadSchemaFromTable(ref thisTbl, ref fieldNames, ref fieldTypes, ref fieldLengths) == false)
                        {
                            return -5; // system abort
                        }
                    }

                    // Creates the table if needed and lines it up with the field list. A false
                    // result skips the export, leaving the count at 0.
                    if (gDataAccess.ValidateTable(connStr, tableName, fieldNames, fieldTypes, fieldLengths, true, false) == true)
                    {


                        DataTable accessUniqueIDTbl = null;

                        if (shouldAppend == true)
                        {
                            if (thisTbl.Columns.Contains(mData.FLD_KEYID))
                            {
                                // In update mode the existing key values are read once, so each
                                // row can be checked against them without another query.
                                accessUniqueIDTbl = gDataAccess.ReadDataTable(connStr, tableName, "SELECT " + mData.FLD_KEYID + " FROM " + tableName, false);
                            }
                        }
                        else
                        {
                            if (shouldAddNewWithoutUpdate == true)
                            {
                                // Add mode needs the key column to assign new keys; without it the
                                // rows are saved as new records unchanged.
                                shouldAddNewWithoutUpdate = thisTbl.Columns.Contains(mData.FLD_KEYID);
                                
                            }

                        }

                        bool saveAsNewRecord = true;


                        string cntVal = thisTbl.Rows.Count.ToString();
                        for (kk = 0; kk <= (thisTbl.Rows.Count - 1); kk++)
                        {
                            mData.ShowProgressBar("Exporting " + (kk + 1).ToString() + "... of " + cntVal + "...");

                            saveAsNewRecord = true;

                            if (shouldAppend == true)
                            {
                                if (accessUniqueIDTbl != null)
                                {

                                    // A matching key in the target means the row already exists
                                    // and is saved as an update rather than an insert.
                                    DataRow[] accessKeyRow = accessUniqueIDTbl.Select("KeyID = '" + thisTbl.Rows[kk][mData.FLD_KEYID].ToString() + "'");
                                    if (accessKeyRow != null && accessKeyRow.Length > 0)
                                    {
                                        saveAsNewRecord = false;
                                    }

                                }

                            }
                            else if (shouldAddNewWithoutUpdate == true)
                            {
                                // The new key is written into the caller's table, so after an
                                // "add" export the source rows carry the keys used in the
                                // database.
                                thisTbl.Rows[kk][mData.FLD_KEYID] = mData.CreateUniqueID();
                            }

                            DataRow thisRow = thisTbl.Rows[kk];
                            // Each row is saved with messages off. Only results above zero are
                            // counted, so rows that fail reduce the returned count without
                            // stopping the loop.
                            if (SaveDataRow(ref thisRow, connStr, tableName, fieldNames, fieldTypes, saveAsNewRecord, false) > 0)
                            {
                                recCount += 1;
                            }

                        } // end of for loop

                      

                        accessUniqueIDTbl = null;


                    } // end of ValidateTable
                }



            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex, showPrompts);
                recCount = -1;
            }
            finally
            {

                // Runs on every exit path, including the aborts that return -5, so the progress
                // display is always cleared.
                mData.ShowProgressBar("");
            }

            return recCount;
        }

        /// <summary>
        /// Shows the metadata backup utilities dialog. Any exception is logged with a message shown
        /// to the user.
        /// </summary>
        internal static void ShowMetadataBackupDialog()
        {

            dlgMetaBackup dlg = new dlgMetaBackup();
            try
            {
                dlg.ShowMetaDataBackupUtilities();

            }
            catch (Exception ex)
            {

                mData.WriteToLog(ref ex, true);
            }
            finally
            {

                dlg = null;
            }

        }

        internal static long BackupSystemTablesToAccess(ArrayList tableList, string replicaDB, bool isNewDatabase, bool restoreFromBackupOnly, bool showMessages = false)
        {
            // this function is set up for the two primary system tables and returns the number of records replicated

            long backupID = 0;
            // Every mode uses the current application connection as one side of the copy.
            bool isBidirectional = false; string dbConnStr = mData.CurrentConnectionString;

            string podPassword = ACCESS_DBPWD;

            string sourceDB = "";
            string targetDB = "";
            try

            {
                // An empty replica path does nothing and returns 0. The three modes are a fresh
                // backup, a restore from the backup, and a two-way sync, and each can be cancelled
                // at a prompt, which also returns 0.
                if (replicaDB.Length > 0)
                {
                    if (isNewDatabase == true)
                    {
                        string msg;
                        if (File.Exists(replicaDB))
                        {
                            msg = "This will delete all data in the existing Backup Database and add the tables from THIS database. Do you want to continue?";
                            if (MessageBox.Show(msg, "Delete Existing Backup?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                            {
                                return backupID;
                            }

                            // After the user confirms, the old backup file is removed, so the
                            // exists check below is false and a new database is created with the
                            // Access password.
                            File.Delete(replicaDB);
                        }

                        if (File.Exists(replicaDB) || gDataAccess.CreateDatabase(replicaDB, "", podPassword, showMessages))
                        {

                            sourceDB = dbConnStr;
                            targetDB = mData.CreateConnectionString(replicaDB, "", podPassword, false, false, false, false, showMessages);

                        }
                        else
                        {
                            return backupID;
                        }
                    }
                    else
                    if (restoreFromBackupOnly == true)
                    {

                        // A restore copies from the backup into the current database, so source
                        // and target are swapped compared with a backup.
                        sourceDB = mData.CreateConnectionString(replicaDB, "", podPassword, false, false, false, false, showMessages);
                        targetDB = dbConnStr;
                        // No connection to the backup (no Access provider): the current tables stay.
                        if (sourceDB.Length == 0) return backupID;

                        // delete the system tables in the current database

                        string[] deleteQry = null;
                        // One DELETE per listed table, in list order; an empty table name leaves
                        // its slot unfilled.
                        deleteQry = new string[tableList.Count - 1 + 1];

                        for (int ii = 0; ii <= (tableList.Count - 1); ii++)
                        {
                            if (tableList[ii].ToString().Length > 0)
                            {
                                deleteQry[ii] = "DELETE FROM " + tableList[ii].ToString();
                            }
                        }
                        // The first pass runs in test mode (testQueryOnly true), so the statements
                        // are checked before the user is asked to confirm.
                        int deleteResult = ExecuteUpdateQueryArray(targetDB, ref deleteQry, true, false);


                        // OLEDB call to delete applicable system tables
                        if (deleteResult == -1)
                        {
                            if (showMessages == true)
                            {
                                MessageBox.Show("Unable to delete the data in the current System Tables.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return backupID;
                            }
                        }
                        else
                        {
                            string msg = "This will delete all data in the existing ACTIVE Database System Tables and restore the data from the Backup database. Do you want to continue?";
                            if (MessageBox.Show(msg, "Delete Existing Records?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                            {
                                return backupID;
                            }

                            // Only after confirmation are the same statements run for real,
                            // clearing the current system tables before the backup rows are copied
                            // in.
                            deleteResult = ExecuteUpdateQueryArray(targetDB, ref deleteQry, false, false);
                        }

                        deleteQry = null;

                    }
                    else
                    {
                        // A two-way sync runs replication from the current database to the
                        // replica, then from the replica back to the current database.
                        string msg = "This will synchronize both databases based on the 'Last Edit Date' values in each. Do you want to continue?";
                        if (MessageBox.Show(msg, "Replicate Databases?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                        {
                            return backupID;
                        }

                        isBidirectional = true;
                        sourceDB = dbConnStr;
                        targetDB = mData.CreateConnectionString(replicaDB, "", podPassword, false, false, false, false, showMessages);

                    }

                    // An empty target connection, for example when no connection could be made to
                    // the replica, ends the method with 0 before any replication.
                    if (targetDB.Length == 0) return backupID;
                    //  from here the targetDB is already created.  Now we just need to make sure the tables are valid and we can use the datatable SaveTable method

                    string[] ReplicatedTables = gText.ArrayListToStringArray(ref tableList);
                    string tableName = "";
                    string whereClause = "";

                    backupID = mData.ReplicateDatabases(ref tableName, ref whereClause, true, "", isNewDatabase, ReplicatedTables, sourceDB, targetDB, false, false);
                    if (isBidirectional == true)
                    {
                        whereClause = "";
                        tableName = "";

                        // The second pass swaps source and target. Its two reference arguments are
                        // both empty at this point, so their swapped order makes no difference;
                        // only a positive count is added to the total.
                        long returnVal = mData.ReplicateDatabases(ref whereClause, ref tableName, true, "", isNewDatabase, ReplicatedTables, targetDB, sourceDB, false, false);
                        if (returnVal > 0)
                        {
                            backupID += returnVal;
                        }
                    }

                    ReplicatedTables = null;

                }

            }
            catch (Exception ex)
            {

                mData.WriteToLog(ref ex, showMessages);
                backupID = -1;
            }

            return backupID;



        }


        // depends on the field-type definitions of int, double and datetime; otherwise it compares a string field

        internal static void ApplyRowLimit(ref DataTable dtTbl, string topNumberCountText, string duplicateFieldName, bool showMessages = true)
        {
            // Trims an already-sorted table to its first N rows, where N comes from text such as
            // "Top 10" or "10"; empty text, "All", non-numeric text or N of zero or less leave the
            // table as it is. With a tie field, rows after the Nth that share its value are kept
            // as well.
            int numberOfRows = 0; int ii = 0;

            // duplicateFieldName is the actual field name that can exist in the database 

            try
            {
                if (topNumberCountText.Length <= 0 || topNumberCountText == "All")
                {
                    return;
                }

                // The removal of "Top" is case-sensitive, so "Top 10" becomes "10", while "TOP 10"
                // stays non-numeric and the method returns without trimming.
                topNumberCountText = topNumberCountText.Replace("Top", "").Trim();
                if (Information.IsNumeric(topNumberCountText) == false)
                {
                    return;
                }

                numberOfRows = Conversions.ToInteger(topNumberCountText);
                if (numberOfRows <= 0)
                {
                    return;
                }

                // dTbl refers to the same table as the caller's dtTbl, so the deletions below
                // change the caller's table in place.
                DataTable dTbl = dtTbl;
                int limitRowIdx = numberOfRows;
                if (duplicateFieldName.Length > 0)
                {

                    // Brackets are removed so a quoted name such as "[Last Name]" matches the
                    // DataTable column "Last Name".
                    duplicateFieldName = duplicateFieldName.Replace("[", "");
                    duplicateFieldName = duplicateFieldName.Replace("]", "").Trim();
                    // The tie search runs only when the column exists and the table has at least N
                    // + 2 rows.
                    if (dTbl.Columns.Contains(duplicateFieldName) && (dTbl.Rows.Count - 1) > numberOfRows)
                    {
                        // this is complicated; we have to verify that it has ties/duplicates at the Nth row
                        string nbrVal = dTbl.Rows[numberOfRows - 1][duplicateFieldName].ToString();
                        // The column's .NET type name is translated to a custom field type, which
                        // decides whether values are compared as longs, ints, doubles, dates or
                        // case-insensitive strings.
                        string colType = mData.TranslateSystemTypeToCustom(dTbl.Columns[duplicateFieldName].DataType.ToString());

                        bool valueIsDifferent = false;

                        string compVal;
                        // Worked example: with N = 3 and values 9, 7, 5, 5, 5, 2, the Nth value is
                        // 5; rows 3 and 4 tie, row 5 differs, so limitRowIdx becomes 5 and five
                        // rows remain.
                        for (ii = numberOfRows; ii <= (dTbl.Rows.Count - 1); ii++)
                        {

                            compVal = dTbl.Rows[ii][duplicateFieldName].ToString();

                            switch (colType)
                            {
                                case mData.FLDTYPE_BIGINT:
                                    if (Information.IsNumeric(nbrVal) & Information.IsNumeric(compVal))
                                    {
                                        if (Conversions.ToLong(nbrVal) != Conversions.ToLong(compVal))
                                        {
                                            valueIsDifferent = true;
                                        }
                                    }
                                    else
                                    {
                                        // A value that cannot be read as a number counts as
                                        // different, which ends the tie run at that row.
                                        valueIsDifferent = true;
                                    }

                                    break;

                                case mData.FLDTYPE_INT:
                                    if (Information.IsNumeric(nbrVal) & Information.IsNumeric(compVal))
                                    {
                                        if (Conversions.ToInteger(nbrVal) != Conversions.ToInteger(compVal))
                                        {
                                            valueIsDifferent = true;
                                        }
                                    }
                                    else
                                    {
                                        valueIsDifferent = true;
                                    }

                                    break;

                                case mData.FLDTYPE_NUMERIC:
                                case mData.FLDTYPE_DECIMAL:
                                    if (Information.IsNumeric(nbrVal) & Information.IsNumeric(compVal))
                                    {
                                        if (Conversions.ToDouble(nbrVal) != Conversions.ToDouble(compVal))
                                        {
                                            valueIsDifferent = true;
                                        }
                                    }
                                    else
                                    {
                                        valueIsDifferent = true;
                                    }

                                    break;

                                case mData.FLDTYPE_DATE:
                                    if (Information.IsDate(nbrVal) & Information.IsDate(compVal))
                                    {
                                        if (DateTime.Compare(Conversions.ToDate(nbrVal), Conversions.ToDate(compVal)) != 0)
                                        {
                                            valueIsDifferent = true;
                                        }
                                    }
                                    else
                                    {
                                        valueIsDifferent = true;
                                    }

                                    break;

                                default:
                                    if (nbrVal.ToUpper() != compVal.ToUpper())
                                    {
                                        valueIsDifferent = true;
                                    }

                                    break;
                            }

                            if (valueIsDifferent == true)
                            {
                                // The scan stops at the first differing row, and every row from
                                // that index on is removed.
                                limitRowIdx = ii;
                                break;
                            }
                        }

                    }

                }

                // Deleting from the end backwards keeps the lower indices valid while rows are
                // marked deleted. AcceptChanges then removes the marked rows. An N larger than the
                // row count deletes nothing.
                for (ii = dTbl.Rows.Count - 1; ii >= limitRowIdx; ii -= 1)
                {
                    dTbl.Rows[ii].Delete();
                }

                dTbl.AcceptChanges();
                dTbl = null;


            }
            catch (Exception ex)
            {
                // An error leaves the table in whatever state the deletions had reached, and it is
                // logged.
                mData.WriteToLog(ref ex, showMessages);

            }

        }

        /// <summary>
        /// Drops a table; an empty databaseType is worked out from the connection. The result is
        /// false for unlisted types, and true when the drop returned anything above -1.
        /// </summary>
        internal static bool DeleteTable(string connStr, string databaseType, string tableName)
        {

            bool result = false;

            try
            {
                if (databaseType.Length == 0)
                {
                    databaseType = mData.DatabaseTypeFromConnectionString(ref connStr, false);
                }


                switch (databaseType)
                {
                    case mData.FileTypeSQL:
                    case mData.FileTypeSQLEXP:
                    case mData.FileTypeAccess:
                    case mData.FileTypeSQLite:

                        // databaseType only selects this branch; ExecuteUpdateQuery works out the
                        // type again from connStr, and the drop runs for real with messages off.
                        result = (ExecuteUpdateQuery(connStr, "DROP TABLE " + tableName, false, false) > -1);
                        break;

                    case mData.FileTypeBDF:

                        result = gDataBDF.BDFDeleteTable(connStr, tableName);
                       
                        break;
                }


            }
            catch (Exception ex)
            {

                gLogs.WriteToLog(ref ex, false, "");
                result = false;
            }

            return result;
        }


        /// <summary>
        /// Ensures the shared stored procedures exist on SQL Server. Any other connection type
        /// returns true without doing anything, and an exception returns false.
        /// </summary>
        internal static bool ValidateGlobalStoredProcs(string connStr, bool recreateIfExists = true)
        {
            bool result = true;

            try
            {

                if (mData.IsConnStrSQL(connStr))
                {
                    result = gDataSQL.ValidateGlobalStoredProcs(connStr, recreateIfExists);
                }

            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }


        /// <summary>
        /// Ensures the stored procedures for one table exist on SQL Server, with navigatorFields
        /// passed on to the SQL helper. Other types return true unchanged, and errors return false
        /// without logging.
        /// </summary>
        internal static bool ValidateTableStoredProcs(string connStr, string navigatorFields, string tableName, bool recreateIfExists)
        {
            bool result = true;

            try
            {

                if (mData.IsConnStrSQL(connStr))
                {
                    result = gDataSQL.ValidateTableStoredProcs(connStr, navigatorFields, tableName, recreateIfExists);
                }

            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }
    }
}
