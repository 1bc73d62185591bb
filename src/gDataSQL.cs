/*
 * Builds OLE DB connection strings for SQL Server and manages a set of dynamic-SQL stored
 * procedures whose names are published in the static SP_ fields, then reads tables through those
 * procedures with a fallback to plain queries. ValidateGlobalStoredProcs and
 * ValidateTableStoredProcs assemble CREATE PROCEDURE text, and CreateStoredProcedures runs it on
 * one connection with the help of StoredProcExists, DeleteStoredProcedure and ExecuteCommandText.
 * When a procedure fails to create, CreateStoredProcedures blanks its list entry so the caller can
 * clear the matching SP_ field, and ReadDataTable sends a read with an empty name straight to the
 * plain query. The remaining methods create and check databases, and reshape tables from
 * pipe-delimited field lists by reading the current columns with ReadSchema and issuing CREATE,
 * ALTER and DROP statements. The driver flags and SP_ fields are static and shared by every call
 * in the process.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// All members are static, so the SP_ names and driver flags set by one caller are seen by
    /// every other caller in the process.
    /// </summary>
    internal sealed class gDataSQL
    {
        /// <summary>
        /// Suffix appended after "field_table" when ValidateTable names the primary-key constraint
        /// of a new table.
        /// </summary>
        static string PrimaryKey = "_PK";
        /// <summary>
        /// When true, CreateConnectionString swaps the provider to MSOLEDBSQL; it is cleared for
        /// the rest of the process when the single trial connection with that provider fails.
        /// </summary>
        internal static bool _MSOLEDBSQLDriverEnabled = false;
        /// <summary>
        /// Records that the MSOLEDBSQL trial has already run, so the trial connection is opened at
        /// most once per process and afterwards the enabled flag alone decides.
        /// </summary>
        internal static bool _MSOLEDBSQLDriverValidated = false;
        #region "STORED PROCEDURES"

        /// <summary>
        /// Each SP_ field holds the procedure name currently usable for that operation, or "" when
        /// none is available; the paired constant holds the fixed name those initialising methods
        /// copy in.
        /// </summary>
        internal static string SP_READBYTBL = "";
        internal const string READBYTBL = "usp_ReadAllByTable";
        internal static string SP_SUMFIELDVALUE = "";
        private const string SUMFIELDVALUE = "usp_ReadSumFieldValue";
        internal static string SP_AVGFIELDVALUE = "";
        private const string AVGFIELDVALUE = "usp_ReadAvgFieldValue";
        internal static string SP_CNTFIELDVALUE = "";
        private const string CNTFIELDVALUE = "usp_ReadCntFieldValue";
        internal static string SP_MINFIELDVALUE = "";
        private const string MINFIELDVALUE = "usp_ReadMinFieldValue";
        internal static string SP_MAXFIELDVALUE = "";
        private const string MAXFIELDVALUE = "usp_ReadMaxFieldValue";
        internal static string SP_DISTINCTFIELD = "";
        private const string DISTINCTFIELD = "usp_ReadDistinctField";
        internal static string SP_READNAVIGATOR = "";
        /// <summary>
        /// Only a base name; the navigator procedure actually created is named from
        /// gData.SP_READNAVIGATOR_NAME plus "_" and the table name, and CreateStoredProcedures
        /// stores that full name in SP_READNAVIGATOR.
        /// </summary>
        internal const string READNAVIGATOR = "tbl_ReadNavigator";

        #endregion

        /// <summary>
        /// Chooses a SQL login when loginName is non-empty and an integrated Windows login
        /// otherwise. Returns "" on any exception or when the requested validation fails, so
        /// callers test for an empty result instead of catching.
        /// </summary>
        internal static string CreateConnectionString(string databaseName, string serverName,
                         string loginName = "", string loginPwd = "", bool useWindowsAuthSQL = false,
                         bool isNewDatabase = false, bool isDeletingDatabase = false,
                         bool validateConnection = false, bool showMessage = false)
        {
            string result = "";
            try
            {
                // For create or delete, Initial Catalog is left out so the connection does not
                // depend on the target database, which may not exist yet or is about to be
                // dropped.
                if (isNewDatabase | isDeletingDatabase)
                {
                    if (loginName.Length > 0)
                    {
                        // for creating a NEW DB, use the login from this form
                        result = "Provider=SQLOLEDB;Data Source=" + serverName + ";User ID=" +
                                 loginName + ";Password=" + loginPwd + ";";
                    }
                    else
                    {
                        // for creating a NEW DB, use the login from this form
                        result = "Provider=SQLOLEDB;Data Source=" + serverName + ";Trusted_Connection=yes;";
                    }
                }
                else
                {
                    // Example trace: serverName "srv", databaseName "db" and an empty login give
                    // "Provider=SQLOLEDB;Data Source=srv;Initial
                    // Catalog=db;Trusted_Connection=yes;".
                    if (loginName.Length <= 0)
                    {
                        // for accessing the DB, use the login from this form
                        result = "Provider=SQLOLEDB;Data Source=" + serverName + ";Initial Catalog=" +
                                 databaseName + ";Trusted_Connection=yes;";
                    }
                    else
                    {
                        // for accessing the DB, use the login from this form
                        result = "Provider=SQLOLEDB;Data Source=" + serverName + ";Initial Catalog=" +
                                 databaseName + ";User ID=" + loginName + ";Password=" + loginPwd + ";";
                    }
                }

                if (_MSOLEDBSQLDriverEnabled)
                {
                    // Only the provider token is swapped, so every other keyword of the string
                    // carries over unchanged.
                    string alternateConnString = result.Replace("Provider=SQLOLEDB", "Provider=MSOLEDBSQL");
                    // Once the trial has run, the cached decision is reused without opening
                    // another connection.
                    if (_MSOLEDBSQLDriverValidated)
                    {
                        result = alternateConnString;
                    }
                    else
                    {
                        // The trial goes through mData.ValidateConnectionString; on failure the
                        // string keeps SQLOLEDB and the enabled flag is cleared, so later calls
                        // never retry the newer provider.
                        if (mData.ValidateConnectionString(alternateConnString, false))
                        {
                            result = alternateConnString;
                        }
                        else
                        {
                            _MSOLEDBSQLDriverEnabled = false;
                        }

                        // Marked as validated whether the trial passed or failed.
                        _MSOLEDBSQLDriverValidated = true;
                    }
                }

                // The optional check runs through gDataOLEDB.ValidateConnectionString against the
                // final provider choice; a failed check returns "" rather than a string the caller
                // might store.
                if ((result.Length > 0) & validateConnection)
                {
                    if (gDataOLEDB.ValidateConnectionString(result) == false)
                    {
                        // null database is okay.
                        result = "";
                        if (showMessage)
                        {
                            MessageBox.Show("Unable to validate this connection.", "Connection Failed",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Publishes the fixed procedure names without contacting the server, so it assumes the
        /// procedures already exist; ValidateGlobalStoredProcs is the path that creates them.
        /// Unlike that method, this one also sets SP_READNAVIGATOR, to the base name only.
        /// </summary>
        internal static void InitializeStoredProcedures()
        {
            try
            {
                // if they didn't create new stored procedures, then use this old blanket SP.
                SP_READBYTBL = READBYTBL;
                SP_SUMFIELDVALUE = SUMFIELDVALUE;
                SP_AVGFIELDVALUE = AVGFIELDVALUE;
                SP_CNTFIELDVALUE = CNTFIELDVALUE;
                SP_MINFIELDVALUE = MINFIELDVALUE;
                SP_MAXFIELDVALUE = MAXFIELDVALUE;
                SP_DISTINCTFIELD = DISTINCTFIELD;
                SP_READNAVIGATOR = READNAVIGATOR;  // must add item_TableName
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        /// <summary>
        /// Creates the seven generic dynamic-SQL procedures on connStr and leaves each SP_ field
        /// set to its name when the procedure is usable, or "" when creating it failed. Returns
        /// false only when an exception escapes; SP_READNAVIGATOR is not touched.
        /// </summary>
        internal static bool ValidateGlobalStoredProcs(string connStr, bool recreateIfExists = true)
        {
            bool result = true;

            // spListStr and spListCode are parallel: index i of each holds the CREATE text and the
            // name of the same procedure, and CreateStoredProcedures relies on that pairing.
            ArrayList spListStr = new ArrayList();
            ArrayList spListCode = new ArrayList();
            string sp_name = "";
            string sp_cmdText = "";
            int i = 0;

            try
            {
                // Cleared first so that an exception before a name is reassigned leaves that
                // operation with "" instead of a previous value.
                SP_READBYTBL = "";
                SP_SUMFIELDVALUE = "";
                SP_AVGFIELDVALUE = "";
                SP_CNTFIELDVALUE = "";
                SP_MINFIELDVALUE = "";
                SP_MAXFIELDVALUE = "";
                SP_DISTINCTFIELD = "";

                // read -> usp_ReadAllByTable
                SP_READBYTBL = READBYTBL;
                sp_name = SP_READBYTBL;
                // The T-SQL literal '''' used as the @filterText default and in the comparison is
                // a single apostrophe, so a caller that omits the filter gets the unfiltered
                // SELECT. The statement is assembled as text and run with EXEC, so table name and
                // filter become part of the query itself.
                sp_cmdText = "CREATE PROCEDURE " + sp_name +
                             " (@tblName VARCHAR(50), @filterText VARCHAR(MAX) = '''') AS " +
                             "DECLARE @QRY VARCHAR(MAX) " +
                             "If @filterText <> '''' " +
                             "SET @QRY = 'SELECT * FROM ' + @tblName + ' WHERE ' + @filterText " +
                             "Else " +
                             "SET @QRY = 'SELECT * FROM ' + @tblName  " +
                             "EXEC(@QRY)";
                spListStr.Add(sp_cmdText);
                spListCode.Add(sp_name);

                // sum -> usp_ReadSumFieldValue
                SP_SUMFIELDVALUE = SUMFIELDVALUE;
                sp_name = SP_SUMFIELDVALUE;
                // The aggregate procedures add @fldName as the third parameter and alias their
                // single output column Result, so callers read one column named Result whatever
                // the aggregate.
                sp_cmdText = "CREATE PROCEDURE " + sp_name +
                             " (@tblName VARCHAR(50), @filterText VARCHAR(MAX) = '''', " +
                             "@fldName VARCHAR(50)) AS " +
                             "DECLARE @QRY VARCHAR(MAX) " +
                             "If @filterText <> '''' " +
                             "SET @QRY = 'SELECT SUM(' + @fldName + ') AS Result FROM ' + @tblName + ' WHERE ' + @filterText " +
                             "Else " +
                             "SET @QRY = 'SELECT SUM(' + @fldName + ') AS Result FROM ' + @tblName  " +
                             "EXEC(@QRY)";
                spListStr.Add(sp_cmdText);
                spListCode.Add(sp_name);

                // avg -> usp_ReadAvgFieldValue
                SP_AVGFIELDVALUE = AVGFIELDVALUE;
                sp_name = SP_AVGFIELDVALUE;
                sp_cmdText = "CREATE PROCEDURE " + sp_name +
                             " (@tblName VARCHAR(50), @filterText VARCHAR(MAX) = '''', " +
                             "@fldName VARCHAR(50)) AS " +
                             "DECLARE @QRY VARCHAR(MAX) " +
                             "If @filterText <> '''' " +
                             "SET @QRY = 'SELECT AVG(' + @fldName + ') AS Result FROM ' + @tblName + ' WHERE ' + @filterText " +
                             "Else " +
                             "SET @QRY = 'SELECT AVG(' + @fldName + ') AS Result FROM ' + @tblName  " +
                             "EXEC(@QRY)";
                spListStr.Add(sp_cmdText);
                spListCode.Add(sp_name);

                // count -> usp_ReadCntFieldValue
                SP_CNTFIELDVALUE = CNTFIELDVALUE;
                sp_name = SP_CNTFIELDVALUE;
                sp_cmdText = "CREATE PROCEDURE " + sp_name +
                             " (@tblName VARCHAR(50), @filterText VARCHAR(MAX) = '''', " +
                             "@fldName VARCHAR(50)) AS " +
                             "DECLARE @QRY VARCHAR(MAX) " +
                             "If @filterText <> '''' " +
                             "SET @QRY = 'SELECT COUNT(' + @fldName + ') AS Result FROM ' + @tblName + ' WHERE ' + @filterText " +
                             "Else " +
                             "SET @QRY = 'SELECT COUNT(' + @fldName + ') AS Result FROM ' + @tblName  " +
                             "EXEC(@QRY)";
                spListStr.Add(sp_cmdText);
                spListCode.Add(sp_name);

                // max -> usp_ReadMaxFieldValue
                SP_MAXFIELDVALUE = MAXFIELDVALUE;
                sp_name = SP_MAXFIELDVALUE;
                sp_cmdText = "CREATE PROCEDURE " + sp_name +
                             " (@tblName VARCHAR(50), @filterText VARCHAR(MAX) = '''', " +
                             "@fldName VARCHAR(50)) AS " +
                             "DECLARE @QRY VARCHAR(MAX) " +
                             "If @filterText <> '''' " +
                             "SET @QRY = 'SELECT MAX(' + @fldName + ') AS Result FROM ' + @tblName + ' WHERE ' + @filterText " +
                             "Else " +
                             "SET @QRY = 'SELECT MAX(' + @fldName + ') AS Result FROM ' + @tblName  " +
                             "EXEC(@QRY)";
                spListStr.Add(sp_cmdText);
                spListCode.Add(sp_name);

                // min -> usp_ReadMinFieldValue
                SP_MINFIELDVALUE = MINFIELDVALUE;
                sp_name = SP_MINFIELDVALUE;
                sp_cmdText = "CREATE PROCEDURE " + sp_name +
                             " (@tblName VARCHAR(50), @filterText VARCHAR(MAX) = '''', " +
                             "@fldName VARCHAR(50)) AS " +
                             "DECLARE @QRY VARCHAR(MAX) " +
                             "If @filterText <> '''' " +
                             "SET @QRY = 'SELECT MIN(' + @fldName + ') AS Result FROM ' + @tblName + ' WHERE ' + @filterText " +
                             "Else " +
                             "SET @QRY = 'SELECT MIN(' + @fldName + ') AS Result FROM ' + @tblName  " +
                             "EXEC(@QRY)";
                spListStr.Add(sp_cmdText);
                spListCode.Add(sp_name);

                // distinct -> usp_ReadDistinctField
                SP_DISTINCTFIELD = DISTINCTFIELD;
                sp_name = SP_DISTINCTFIELD;
                // DISTINCT(field) applies DISTINCT to that one column, so this returns one row per
                // distinct value in a column named Result rather than a single aggregate.
                sp_cmdText = "CREATE PROCEDURE " + sp_name +
                             " (@tblName VARCHAR(50), @filterText VARCHAR(MAX) = '''', " +
                             "@fldName VARCHAR(50)) AS " +
                             "DECLARE @QRY VARCHAR(MAX) " +
                             "If @filterText <> '''' " +
                             "SET @QRY = 'SELECT DISTINCT(' + @fldName + ') AS Result FROM ' + @tblName + ' WHERE ' + @filterText " +
                             "Else " +
                             "SET @QRY = 'SELECT DISTINCT(' + @fldName + ') AS Result FROM ' + @tblName  " +
                             "EXEC(@QRY)";
                spListStr.Add(sp_cmdText);
                spListCode.Add(sp_name);

                // CreateStoredProcedures blanks spListStr[i] when procedure i could not be
                // created; if it returns false, no entry is inspected and the names assigned above
                // stay in place.
                if (CreateStoredProcedures(ref spListCode, ref spListStr, connStr, recreateIfExists))
                {
                    for (i = 0; i <= spListStr.Count - 1; i++)
                    {
                        // A blank entry marks a failed CREATE; the SP_ field to clear is found by
                        // comparing names, so each blanked procedure clears exactly the field
                        // holding its name.
                        if (spListStr[i].ToString().Length == 0)
                        {
                            // stored proc was removed because it is out of date or null

                            if (SP_READBYTBL == (string)spListCode[i])
                            {
                                SP_READBYTBL = "";
                            }
                            if (SP_SUMFIELDVALUE == (string)spListCode[i])
                            {
                                SP_SUMFIELDVALUE = "";
                            }
                            if (SP_AVGFIELDVALUE == (string)spListCode[i])
                            {
                                SP_AVGFIELDVALUE = "";
                            }
                            if (SP_CNTFIELDVALUE == (string)spListCode[i])
                            {
                                SP_CNTFIELDVALUE = "";
                            }
                            if (SP_MINFIELDVALUE == (string)spListCode[i])
                            {
                                SP_MINFIELDVALUE = "";
                            }
                            if (SP_MAXFIELDVALUE == (string)spListCode[i])
                            {
                                SP_MAXFIELDVALUE = "";
                            }
                            if (SP_DISTINCTFIELD == (string)spListCode[i])
                            {
                                SP_DISTINCTFIELD = "";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only an exception makes the result false; failed creations show up as emptied
                // SP_ fields, not in the return value.
                result = false;
                mData.WriteToLog(ref ex);
            }
            finally
            {
                spListStr.Clear();
                spListCode.Clear();
            }

            return result;
        }

        
        /// <summary>
        /// This stored procedure allows you to view specific fields in a given table.
        /// Please select fields from the information_schema table or from a standard
        /// data table fields by delimiting the field names with a pipe (|) - and ensuring
        /// that you also include the primary key (table_PK).
        /// </summary>
        internal static bool ValidateTableStoredProcs(string connStr, string navigatorFields, string tableName, bool recreateIfExists)
        {
            // Builds one navigator procedure for tableName that selects only navigatorFields, with
            // the same optional filter as the generic procedures. An empty field list does nothing
            // and returns true, leaving SP_READNAVIGATOR as it was.
            bool result = true;

            ArrayList spListStr = new ArrayList();
            ArrayList spListCode = new ArrayList();
            string sp_name = "";
            string sp_cmdText = "";
            int i = 0;

            try
            {
                if (navigatorFields.Length > 0)
                {
                    if (navigatorFields.Contains("|"))
                    {
                        // Pipe-delimited names become a SELECT column list, for example
                        // "Emp_PK|Name|City" becomes "Emp_PK, Name, City".
                        navigatorFields = navigatorFields.Replace("|", ", ");
                    }
                    // Cleared before creation because CreateStoredProcedures sets it only when a
                    // CREATE succeeds; a procedure that already exists and is kept, or cannot be
                    // dropped, leaves it "".
                    SP_READNAVIGATOR = "";

                    // read navigator -> tbl_ReadNavigator_
                    sp_name = gData.SP_READNAVIGATOR_NAME + "_" + tableName;
                    // Unlike the generic procedures, the table and column list are fixed into the
                    // procedure text at creation, so a change to navigatorFields takes effect only
                    // when the procedure is recreated with recreateIfExists true.
                    sp_cmdText = "CREATE PROCEDURE " + sp_name + " (@filterText VARCHAR(MAX) = '''') AS " +
                                 "DECLARE @QRY VARCHAR(MAX) " +
                                 "If @filterText <> '''' " +
                                 "SET @QRY = 'SELECT " + navigatorFields + " FROM " + tableName + " WHERE ' + @filterText " +
                                 "Else " +
                                 "SET @QRY = 'SELECT " + navigatorFields + " FROM " + tableName + "'  " +
                                 "EXEC(@QRY)";
                    spListStr.Add(sp_cmdText);
                    spListCode.Add(sp_name);

                    if (CreateStoredProcedures(ref spListCode, ref spListStr, connStr, recreateIfExists))
                    {
                        for (i = 0; i <= spListStr.Count - 1; i++)
                        {
                            if (spListStr[i].ToString().Length == 0)
                            {
                                // stored proc was removed because it is out of date or null

                                if (SP_READNAVIGATOR == (string)spListCode[i])
                                {
                                    SP_READNAVIGATOR = "";
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // A null navigatorFields or any other exception ends here: logged through gLogs
                // and reported as false.
                result = false;
                gLogs.WriteToLog(ref ex);
            }
            return result;
        }

        /// <summary>
        /// Opens a private connection just for the lookup and closes it again; any failure,
        /// including a connection that cannot open, is reported as false rather than thrown.
        /// </summary>
        internal static bool StoredProcExists(string connString, string storedProcName)
        {
            bool result = false;
            System.Data.OleDb.OleDbConnection conn = null;

            try
            {
                conn = new System.Data.OleDb.OleDbConnection(connString);
                conn.Open();
                if (conn.State == System.Data.ConnectionState.Open)

                {
                    result = StoredProcExists(ref conn, storedProcName);
                }
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                if (conn != null)
                {
                    // State 0 is ConnectionState.Closed, so only a connection that got past Open
                    // is closed.
                    if (conn.State != 0) { conn.Close(); }
                    conn = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Overload used by CreateStoredProcedures so that one open connection serves every check,
        /// drop and create in a batch.
        /// </summary>
        private static bool StoredProcExists(ref System.Data.OleDb.OleDbConnection dbConnection, string storedProcName)
        {
            bool result = false;
            System.Data.OleDb.OleDbDataAdapter dbAdapter = new System.Data.OleDb.OleDbDataAdapter();
            DataSet dbDataSetCustom = new DataSet();
            DataTable dbDataTableCustom = new DataTable();

            try
            {
                if ((dbConnection != null) && (dbConnection.State == System.Data.ConnectionState.Open))
                {
                    // OLE DB binds parameters by position to the ? marker, so the name given to
                    // AddWithValue is only a label; type 'P' limits the match to SQL stored
                    // procedures.
                    dbAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT [Name], [Type] FROM sys.objects WHERE [Type] = 'P' AND [Name] = ?", dbConnection);
                    dbAdapter.SelectCommand.Parameters.AddWithValue("@Name", storedProcName);
                    dbAdapter.Fill(dbDataSetCustom);
                    if (dbDataSetCustom.Tables.Count > 0) { dbDataTableCustom = dbDataSetCustom.Tables[0]; }
                    // Exactly one row counts as found; no row, or a null or closed connection,
                    // leaves the result false.
                    if (dbDataTableCustom.Rows.Count == 1) { result = true; }
                }
            }
            catch (Exception ex)
            {
                result = false;
                mData.WriteErrorLog("StoredProcExists Failed (SP: " + storedProcName + ")" +
                                              "\r\n" + ex.Message, ex.ToString());
            }
            finally
            {
                dbAdapter.Dispose();
                dbDataSetCustom.Dispose();
                dbDataTableCustom.Dispose();
                dbDataTableCustom = null;
            }

            return result;
        }

        /// <summary>
        /// Runs each CREATE PROCEDURE text in storedProcList against one connection, paired by
        /// index with the name in storedNameList. Entry i of storedProcList is set to "" in place
        /// when its CREATE fails, which callers read as procedure unavailable. Returns false only
        /// when an exception escapes, for example a connection that cannot open or a name list
        /// longer than the text list.
        /// </summary>
        internal static bool CreateStoredProcedures(ref ArrayList storedNameList, ref ArrayList storedProcList, string connString,
                                   bool recreateIfExists = false)
        {
            bool result = true;
            System.Data.OleDb.OleDbConnection dbConnection = null;
            bool createProc = true;
            int i = 0;

            try
            {
                dbConnection = new System.Data.OleDb.OleDbConnection(connString);
                dbConnection.Open();
                if (dbConnection.State == System.Data.ConnectionState.Open)
                {
                    for (i = 0; i <= storedNameList.Count - 1; i++)
                    {
                        string storedProcName = storedNameList[i].ToString();
                        string storedProcText = storedProcList[i].ToString();
                        createProc = true;
                        // An existing procedure is dropped first when recreateIfExists is set so
                        // the new text replaces it; otherwise it is kept and its list entry stays
                        // non-empty, so callers treat it as available.
                        if (StoredProcExists(ref dbConnection, storedProcName))
                        {
                            if (recreateIfExists == true)
                            {
                                // delete the old SP before creating a new one
                                if (DeleteStoredProcedure(ref dbConnection, storedProcName) == false)
                                {
                                    // unable to delete stored proc, so use an old one that's already there.
                                    createProc = false;
                                }
                            }
                            else
                            {
                                // don't create a new stored proc - use an old one that's already there
                                createProc = false;
                            }
                        }
                        if (createProc)
                        {
                            System.Data.OleDb.OleDbCommand dbCommand = new System.Data.OleDb.OleDbCommand(storedProcText, dbConnection);
                            // execute the text, which creates a new stored procedure
                            if (ExecuteCommandText(ref dbCommand) == false)
                            {
                                // Blanking is the only per-procedure failure signal; the caller
                                // matches it back to an SP_ field by name.
                                storedProcList[i] = "";
                            }
                            else
                            {
                                // it worked, so save the SP name
                                if (storedProcName.StartsWith(gData.SP_READNAVIGATOR_NAME + "_"))
                                {
                                    // Only a navigator procedure created here updates
                                    // SP_READNAVIGATOR; the generic SP_ fields are set by the
                                    // caller.
                                    SP_READNAVIGATOR = storedProcName;
                                }
                            }
                            dbCommand.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                mData.WriteErrorLog("CreateStoredProcedures Failed\r\n" + ex.Message, ex.ToString());
            }
            finally
            {
                if (dbConnection != null)
                {
                    if (dbConnection.State != 0) { dbConnection.Close(); }
                    dbConnection = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Drops the named procedure on an already open connection; a null or closed connection is
        /// skipped and still reports true. Because ExecuteCommandText reports every failed DROP as
        /// success, false comes back only when building or disposing the command throws.
        /// </summary>
        private static bool DeleteStoredProcedure(ref System.Data.OleDb.OleDbConnection dbConnection, string storedProcName)
        {
            bool result = true;

            try
            {
                if ((dbConnection != null) && (dbConnection.State == System.Data.ConnectionState.Open))
                {
                    System.Data.OleDb.OleDbCommand dbCommand = new System.Data.OleDb.OleDbCommand("DROP PROCEDURE " + storedProcName, dbConnection);
                    if (ExecuteCommandText(ref dbCommand) == false)
                    {
                        result = false;
                    }
                    dbCommand.Dispose();
                }
            }
            catch (Exception ex)
            {
                result = false;
                mData.WriteErrorLog("DeleteStoredProcedure Failed\r\n" + ex.Message, ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Runs a non-query and reports success, while absorbing the errors a drop-then-create
        /// sequence expects. Errors on any DROP statement, and errors on a CREATE whose message
        /// contains ALREADY EXISTS, count as success and are not logged; every other error is
        /// logged with the command text and returns false.
        /// </summary>
        private static bool ExecuteCommandText(ref System.Data.OleDb.OleDbCommand myCommand)
        {
            bool result = true;

            try
            {
                myCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Example: "DROP PROCEDURE x" failing because x is missing returns true; a CREATE
                // PROCEDURE rejected for a syntax error, whose message lacks ALREADY EXISTS,
                // returns false and is logged.
                if (!(myCommand.CommandText.ToUpper().StartsWith("DROP ") ||
                    (myCommand.CommandText.ToUpper().StartsWith("CREATE ") &&
                     ex.Message.ToUpper().Contains("ALREADY EXISTS"))))
                {
                    result = false;
                    mData.WriteErrorLog("ExecuteCommandText Failed: \r\n" + myCommand.CommandText + "\r\n;" +
                                        ex.Message, ex.ToString());
                }
            }

            return result;
        }


        #region "Connection & Database Tools"

        /// <summary>
        /// Reads through a stored procedure when procedureName is given, and runs dataQuery
        /// directly when no procedure is named or the procedure read returns null. The result is
        /// renamed to tableName when both exist; any exception gives null and is logged, with
        /// showMessage passed on to mData.WriteToLog.
        /// </summary>
        internal static DataTable ReadDataTable(string connString, string procedureName, string tableName,
                                               string dataQuery, string fieldName, bool showMessage = true)
        {
            DataTable result = null;
            string filterText = "";
            bool tryDataQuery = true;

            try
            {
                // Passing an SP_ field here means an empty field, a procedure marked unavailable,
                // sends the read straight to dataQuery.
                if (procedureName.Length > 0)
                {
                    // so if they gave you a SQL Query instead of filters, strip off the beginning words.
                    // then they can retry SQL Queries every time if needed
                    if (dataQuery.ToUpper().StartsWith("SELECT "))
                    {
                        // typically, they are using an old dataQuery getter to make it fast to get a table, so parse that quick method
                        // SELECT * FROM tbl_ReadNavigator_Employees WHERE Employees_PK > 0

                        // now remove everything before "WHERE "
                        int pos = dataQuery.ToUpper().LastIndexOf(" WHERE ");
                        // Only the WHERE condition is kept, because the procedures build SELECT
                        // and FROM themselves. Example: "SELECT * FROM tbl_Emp WHERE City = 'X'
                        // ORDER BY Name" first gives "City = 'X' ORDER BY Name", then the ORDER BY
                        // cut below leaves "City = 'X'". A query without WHERE leaves the filter
                        // empty, so the procedure reads the whole table.
                        if (pos > 0) { filterText = dataQuery.Substring(pos + " WHERE ".Length).Trim(); }

                        // now remove everything after "ORDER BY "
                        pos = filterText.ToUpper().LastIndexOf(" ORDER BY ");
                        if (pos > 0) { filterText = filterText.Substring(0, pos).Trim(); }
                    }

                    // A dataQuery that does not start with SELECT contributes no filter; it is
                    // used only if the procedure read fails.
                    result = ReadDataTableByStoredProc(connString, procedureName, tableName, filterText, fieldName);
                    // Only a null result triggers the fallback; an empty table from the procedure
                    // is returned as it is.
                    tryDataQuery = result == null;
                }

                if (tryDataQuery)
                {
                    // gDataOLEDB.ExecuteReadDataQuery is also the only path when procedureName is
                    // "".
                    result = gDataOLEDB.ExecuteReadDataQuery(connString, dataQuery, showMessage);
                }

                // give it a name
                if ((result != null) & (tableName.Length > 0))
                {
                    // The procedure path already maps the table to tableName; this naming also
                    // covers the direct-query fallback.
                    result.TableName = tableName;
                }
            }
            catch (Exception ex)
            {
                result = null;
                mData.WriteToLog(ref ex, showMessage);
            }
            return result;
        }

        /// <summary>
        /// Runs procedureName through an OleDbDataAdapter and returns its first result table, or
        /// null when the connection does not open or anything throws, logged through gLogs without
        /// a message.
        /// </summary>
        private static DataTable ReadDataTableByStoredProc(string connString, string procedureName,
                                                                 string tableName, string filterText, string fieldName)
        {
            System.Data.DataTable result = null;
            System.Data.OleDb.OleDbDataAdapter dbAdapter = null;
            DataSet dbDataSetTemp = new DataSet();
            System.Data.OleDb.OleDbConnection dbConnection = null;

            // An empty connString falls back to mData.CurrentConnectionString.
            if (connString.Length == 0) { connString = mData.CurrentConnectionString; }
            dbConnection = new System.Data.OleDb.OleDbConnection(connString);

            // With a field name but no filter, the filter becomes a not-empty test on the
            // mData.FLD_KEYID column, so aggregate and distinct calls always send @filterText and
            // the procedure takes its WHERE branch.
            if ((fieldName.Length > 0) & (filterText.Length == 0))
            {
                filterText = mData.FLD_KEYID + " <> ''";
            }
            try
            {
                dbConnection.Open();
                if (dbConnection.State == System.Data.ConnectionState.Open)
                {
                    dbAdapter = new System.Data.OleDb.OleDbDataAdapter(procedureName, dbConnection);
                    dbAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                    dbAdapter.SelectCommand.CommandTimeout = 60;   // stored proc
                    // Parameters are added only when their value is non-empty, and OLE DB binds
                    // them by position, so the order here must match the procedure's order of
                    // @tblName, @filterText, @fldName; the default filter above keeps @fldName
                    // third whenever a field is given.
                    if (tableName.Length > 0)
                    {
                        dbAdapter.SelectCommand.Parameters.AddWithValue("@tblName", tableName);
                    }
                    if (filterText.Length > 0)
                    {
                        dbAdapter.SelectCommand.Parameters.AddWithValue("@filterText", filterText);
                    }
                    if (fieldName.Length > 0)
                    {
                        dbAdapter.SelectCommand.Parameters.AddWithValue("@fldName", fieldName);
                    }
                    // When no table name was given, the loaded table is called "Table1".
                    if (tableName.Length == 0) { tableName = "Table1"; }
                    // Maps the adapter's default source name "Table" to tableName, so the returned
                    // DataTable already carries the requested name.
                    dbAdapter.TableMappings.Add("Table", tableName);
                    dbAdapter.Fill(dbDataSetTemp);
                    if (dbDataSetTemp.Tables.Count > 0)
                    {
                        result = dbDataSetTemp.Tables[0];
                    }
                }
                else
                {
                    // the connection object couldn't be created
                    result = null;
                }
            }
            catch (Exception ex)
            {
                result = null;
                gLogs.WriteToLog(ref ex, false);
            }
            finally
            {
                if (dbConnection != null)
                {
                    if (dbConnection.State != 0) { dbConnection.Close(); }
                    dbConnection = null;
                }
                if (dbAdapter != null)
                {
                    dbAdapter.Dispose();
                    dbAdapter = null;
                }
                if (dbDataSetTemp != null)
                {
                    dbDataSetTemp.Dispose();
                    dbDataSetTemp = null;
                }
            }

            return result;
        }


        /// <summary>
        /// Runs the procedure named by storedProcText and returns a mixed-type result: the output
        /// parameter's value as a string when returnParamName is set, 1 when it is not, -1 after an
        /// exception (logged with the message flag on), and null when the opened connection's state
        /// is not Open. Callers must test the type as well as the value.
        /// </summary>
        internal static object ExecuteStoredProcedure(string connString, string storedProcText,
                                              string returnParamName = "", object returnParamDefValue = null)
        {
            object result = null;
            System.Data.OleDb.OleDbConnection conn = null;

            // Created outside the try, so a malformed connection string throws to the caller
            // instead of returning -1.
            conn = new System.Data.OleDb.OleDbConnection(connString);
            try
            {
                conn.Open();
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(storedProcText, conn);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    if (returnParamName.Length > 0)
                    {
                        // OleDbParameter infers the parameter's type from returnParamDefValue,
                        // which is also its initial value.
                        System.Data.OleDb.OleDbParameter parm = new System.Data.OleDb.OleDbParameter(returnParamName, returnParamDefValue);
                        parm.Direction = System.Data.ParameterDirection.Output;
                        cmd.Parameters.Add(parm);
                    }

                    cmd.ExecuteNonQuery();
                    if (returnParamName.Length > 0)
                    {
                        // The value is converted with ToString, so numeric output comes back as
                        // text, for example "42" rather than 42.
                        result = cmd.Parameters[returnParamName].Value.ToString();
                    }
                    else
                    {
                        result = 1;
                    }
                    cmd.Dispose();
                }
            }
            catch (Exception ex)
            {
                result = -1;
                mData.WriteToLog(ref ex, true, "ExecuteStoredProcedure Failed (SP: " + storedProcText + ")");
            }
            finally
            {
                if (conn != null)
                {
                    if (conn.State != 0) { conn.Close(); }
                    conn = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates databaseName on the server reached by connString, replacing an existing one of
        /// that name only after the user confirms every prompt in SQLCreateDatabaseIsOK. Success is
        /// judged by finding the new name in master..sysdatabases afterwards, not by the return of
        /// the schema query; the method returns true exactly when connString is still non-empty at
        /// the end.
        /// </summary>
        internal static bool CreateDatabase(string connString, string databaseName, string serverName,
                                          bool showMessages = true)
        {
            bool result = false;
            string schemaCmdText = "";

            try
            {
                // connString is emptied to mark failure on each path; an empty input returns false
                // with no prompt.
                if (connString.Length > 0)
                {
                    // click form, create database
                    bool dbExistsInSQL = false;
                    if (SQLCreateDatabaseIsOK(ref dbExistsInSQL, connString, databaseName, serverName) == false)
                    {
                        connString = "";
                    }
                    else
                    {
                        // One batch drops any existing database of that name and creates a fresh,
                        // empty one, so connString must not have this database as its catalog, as
                        // in the string CreateConnectionString builds with isNewDatabase. The
                        // lookup doubles apostrophes in the name, while DROP and CREATE insert it
                        // as written.
                        schemaCmdText = "IF EXISTS ( SELECT * FROM master..sysdatabases WHERE Name = '" + databaseName.Replace("'", "''") + "' )" +
                                        Environment.NewLine + "DROP DATABASE " + databaseName +
                                        Environment.NewLine + "CREATE DATABASE " + databaseName;
                        gDataOLEDB.ExecuteSchemaUpdateQuery(connString, schemaCmdText);
                        if (ValidateDatabase(connString, databaseName) == false)
                        {
                            string msg = "Unable to connect to this new SQL database called '" + databaseName + "'. " +
                                "Please verify that you have the correct SQL Role Name and Password setup on the server, " +
                                "and that you are using those values when creating this database.";
                            // WriteToLog receives a null exception here, so only the message text
                            // describes the failure.
                            Exception ex = null;
                            mData.WriteToLog(ref ex, showMessages, msg);
                            connString = "";
                        }
                    }
                }

                result = (connString.Length > 0);
            }
            catch (Exception ex)
            {
                result = false;
                mData.WriteToLog(ref ex, false);
            }

            return result;
        }

        /// <summary>
        /// Returns true when creation may go ahead: at once if the database does not exist,
        /// otherwise only after Yes on three successive Yes/No prompts. dbExists reports what was
        /// found; with isDeletingDB the check is skipped, the database is taken as present and the
        /// prompts use delete wording.
        /// </summary>
        private static bool SQLCreateDatabaseIsOK(ref bool dbExists, string connString, string databaseName,
                                                        string serverName, bool isDeletingDB = false)
        {
            bool fResult = true;
            // The default message describes an overwrite; it is replaced below when deleting.
            string msg = "This database, '" + databaseName + "', currently EXISTS on the server called '" +
                        serverName + ".  If you create a new one with the same name, you will lose all existing data!  " +
                        "Are you sure you want to overwrite this database and create a new, empty database?";

            try
            {
                dbExists = false;
                if (isDeletingDB)
                {
                    dbExists = true;
                    msg = "This database, '" + databaseName + "', currently EXISTS on the server called '" +
                          serverName + ".  Are you sure you want to delete this database?";
                }
                else
                {
                    dbExists = ValidateDatabase(connString, databaseName);
                }
                if (dbExists)
                {
                    // Any No stops at that prompt and returns false; the later prompts are not
                    // shown.
                    if (MessageBox.Show(msg, "Delete Database?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        fResult = false;
                    }
                    else
                    {
                        // are you really really sure!?!?

                        msg = "Are you REALLY, REALLY SURE you want to overwrite the existing database called '" +
                              databaseName + "'?";

                        if (isDeletingDB)
                        {
                            msg = "Are you REALLY, REALLY SURE you want to delete the database called '" +
                              databaseName + "'?";
                        }

                        if (MessageBox.Show(msg, "Delete Database?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            fResult = false;
                        }
                        else
                        {
                            msg = "This is your LAST CHANCE to save the data in this database... are you ABSOLUTELY SURE someone isn't going to " +
                                "yell at you for deleting all of the data in the database called '" + databaseName + "'?";

                            if (MessageBox.Show(msg, "Delete All Data???", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                fResult = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, including one from the existence check, stops the operation by
                // returning false.
                mData.WriteToLog(ref ex);
                fResult = false;
            }
            return fResult;
        }

        /// <summary>
        /// Creates a SQL login from mData.SQLRoleNameDefault and mData.SQLRolePasswordDefault with
        /// expiration and policy checks off, then adds it to the sysadmin server role. The role
        /// step runs only when connString is non-empty and the CREATE LOGIN call returns a value
        /// above -1.
        /// </summary>
        private static void AddDefaultSQLRole(string connString)
        {
            int loadErrNo = 0;
            int runErrNo = 0;

            try
            {
                // The ProjectData error state is reset before work, so a stale error is not
                // mistaken for one raised by this call.
                ProjectData.ClearProjectError();
                // loadErrNo is set before any statement is built, which lets the exception filter
                // below match; with runErrNo at 0, each exception after this point is recorded
                // through ProjectData.SetProjectError instead of propagating.
                loadErrNo = -2;

                string login = "CREATE LOGIN [" + mData.SQLRoleNameDefault + "] WITH PASSWORD=N'" +
                    mData.SQLRolePasswordDefault + "', DEFAULT_DATABASE=[master], DEFAULT_LANGUAGE=[us_english], " +
                    "CHECK_EXPIRATION=OFF, CHECK_POLICY=OFF";

                // Login names are wrapped in square brackets in both statements; the password is
                // placed inside an N'...' literal as it stands.
                string role = "ALTER SERVER ROLE [sysadmin] ADD MEMBER [" + mData.SQLRoleNameDefault + "]";

                if ((connString.Length > 0) &&
                   (gDataOLEDB.ExecuteSchemaUpdateQuery(connString, login) > -1))
                {
                    gDataOLEDB.ExecuteSchemaUpdateQuery(connString, role);
                }
            }
            catch (Exception ex2) when (ex2 != null && loadErrNo != 0 && runErrNo == 0)
            {
                ProjectData.SetProjectError(ex2);
                // bypass the error and leave the default role.
            }

            if (runErrNo != 0) { ProjectData.ClearProjectError(); }
        }

        /// <summary>
        /// Returns true when master..sysdatabases lists databaseName on the server reached by
        /// connString, with apostrophes doubled inside the literal, so A'B becomes 'A''B'. A null
        /// table or no rows gives false; an exception is logged and also gives false.
        /// </summary>
        internal static bool ValidateDatabase(string connString, string databaseName)
        {
            bool result = false;

            // query the database names on this SQL server
            string cmdText = "SELECT * FROM master..sysdatabases WHERE Name = '" + databaseName.Replace("'", "''") + "'";

            // read the CM datatable
            DataTable dt = null;

            try
            {
                // The query goes through gData.ReadDataTable with its other arguments left empty;
                // only the row count is used.
                dt = gData.ReadDataTable(connString, cmdText, "", "", "", "", "", "", "", 1, false);
                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
                mData.WriteToLog(ref ex);
            }
            finally
            {
                dt = null;
            }
            return result;
        }
        
        /// <summary>
        /// Brings tableName in line with a pipe-delimited field list: creates the table when
        /// missing and shouldAddTable is set, adds listed fields the table lacks and backfills
        /// defaults, and with removeUnusedFields drops columns that are not listed. fldsUpdated is
        /// only ever set to true, so the caller must start it false. The result reflects the last
        /// schema statement run, not all of them.
        /// </summary>
        internal static bool ValidateTable(ref bool fldsUpdated, string connectionString, 
           string tableName, string fieldNames, string fieldTypes, string fieldLengths,
           bool shouldAddTable, bool removeUnusedFields = true)
        {
            bool result = true;
            bool tryUpdate = true;
            string cmdText = "";
            string fldName = "";
            string fldDef = "";
            // fieldNames, fieldTypes and fieldLengths are parallel: fields[i] uses types[i] and
            // lengths[i], so a types list shorter than the fields throws once the index runs past
            // it and the call returns false.
            string[] fields = fieldNames.Split('|');
            string[] types = fieldTypes.Split('|');
            string[] lengths = null;
            bool newTable = false;
            string wanted = "";
            object[,] dt = null;
            int fIn = 0, i = 0;

            try
            {
                // A null or empty connection string skips all work and returns true.
                if (!((connectionString == null) || (connectionString.Length == 0)))
                {
                    // update the fields if the length isn't totally unreasonable
                    if (fieldLengths.Length > 0) { lengths = fieldLengths.Split('|'); }
                    else { lengths = new string[fields.GetUpperBound(0) + 1]; }

                    // Lengths are clamped to 0..255, for example "50||300|-5" becomes "50", "0",
                    // "255", "0". A non-numeric length makes Conversions.ToInteger throw, ending
                    // the call with false. With no fieldLengths at all, the array is sized to the
                    // fields and every entry becomes "0".
                    for (i = 0; i <= lengths.GetUpperBound(0); i++)
                    {
                        // for safety
                        if (lengths[i] == null) { lengths[i] = "0"; }
                        else if (lengths[i].Length == 0) { lengths[i] = "0"; }
                        if (Conversions.ToInteger(lengths[i]) <= 0) { lengths[i] = "0"; }
                        if (Conversions.ToInteger(lengths[i]) > 255) { lengths[i] = "255"; }
                    }

                    for (i = 0; i <= types.GetUpperBound(0); i++)
                    {
                        // Types are translated to SQL names once here, so the switches below
                        // compare against translated names.
                        types[i] = mData.TranslateDataTypeToSQL(types[i]);
                    }

                    // tryUpdate is true when the table does not exist yet.
                    tryUpdate = gDataOLEDB.TableExists(connectionString, tableName) == false;
                    // Creating the table replaces the add and remove passes: newTable is set and
                    // removeUnusedFields cleared, so no schema is read and both later passes skip.
                    if (shouldAddTable & tryUpdate)
                    {
                        // instead, recreate the Table...
                        fldName = fields[0];
                        // The first field always becomes the primary key, declared as its type
                        // followed by the length in parentheses, whatever that type is.
                        fldDef = types[0] + " (" + lengths[0] + ") ";
                        // Example: table "tbl_Emp" with first field "Emp_PK" names the constraint
                        // "Emp_PK_tbl_Emp_PK", the final "_PK" coming from PrimaryKey.
                        cmdText = "CREATE TABLE " + tableName + " (" + fldName + " " + fldDef + " NOT NULL CONSTRAINT " + fldName + "_" + tableName + PrimaryKey + " PRIMARY KEY NONCLUSTERED, ";

                        wanted = "";
                        for (i = 1; i <= fields.GetUpperBound(0); i++)
                        {
                            fldDef = FieldCommandTextForSQL(types[i], lengths[i]);
                            // A field whose type FieldCommandTextForSQL does not recognise gets ""
                            // and is left out of the new table.
                            if (fldDef.Length > 0)
                            {
                                wanted += fields[i] + " " + fldDef + ", ";
                            }
                        }
                        // Trim then TrimEnd(',') removes the ", " left after the last added field.
                        wanted = wanted.Trim();
                        wanted = wanted.TrimEnd(',');
                        cmdText += wanted + ");";
                        // ExecuteSchemaUpdateQuery returning 0 is taken as success.
                        result = gDataOLEDB.ExecuteSchemaUpdateQuery(connectionString, cmdText) == 0;
                        newTable = true;
                        fldsUpdated = true;   // added a table
                        removeUnusedFields = false;   // don't even bother to check for removed fields
                    }

                    dt = null;
                    // The schema is read whenever the table existed before this call, or when
                    // unused columns must be removed.
                    if ((newTable == false) || (removeUnusedFields == true))
                    {
                        // A read here only happens for an existing table, so a failed read returns
                        // true without changing anything.
                        if (ReadSchema(ref dt, connectionString, tableName) == false)
                        {
                            // bad schema could be from a read error or a bad connection string...
                            // cancel the SQLTableUpdate...
                            return result;
                        }
                    }
                    // Each row of dt describes one existing column, with its name at index 1,
                    // compared case-insensitively with each wanted field.
                    if ((newTable == false) && (dt != null))
                    {
                        for (fIn = 0; fIn <= fields.GetUpperBound(0); fIn++)
                        {
                            bool hasFound = false;
                            for (i = 0; i <= dt.GetUpperBound(0); i++)
                            {
                                if (dt[i, 1].ToString().ToLower() == fields[fIn].ToLower())
                                {
                                    hasFound = true;
                                    break;
                                }
                            }
                            if (hasFound == false)
                            {
                                fldsUpdated = true;
                                fldDef = FieldCommandTextForSQL(types[fIn], lengths[fIn]);

                                // The column is added with the definition from
                                // FieldCommandTextForSQL and no default, so existing rows hold no
                                // value in it until the backfill below.
                                cmdText = "ALTER TABLE " + tableName + " ADD " + fields[fIn] + " " + fldDef;
                                result = gDataOLEDB.ExecuteSchemaUpdateQuery(connectionString, cmdText) == 0;
                                if (result)
                                {
                                    // if we just added the table, don't run updates
                                    if (newTable == false)
                                    {
                                        // The backfill runs as sixteen UPDATEs, one per leading
                                        // character of KeyID: 0 to 9, then A to F from the switch
                                        // below. Rows whose KeyID starts with any other character
                                        // are not updated.
                                        for (i = 0; i <= 15; i++)
                                        {
                                            // The progress text shows the batch number, for
                                            // example "...updating new field...7+".
                                            mData.ShowProgressBar("Please wait... updating new field..." + i + "+");
                                            // here's where we update the new table with some defaults, because we can't
                                            // modify the table any other way.

                                            string candidate = i.ToString();
                                            switch (i)
                                            {
                                                case 10:
                                                    candidate = "A";
                                                    break;
                                                case 11:
                                                    candidate = "B";
                                                    break;
                                                case 12:
                                                    candidate = "C";
                                                    break;
                                                case 13:
                                                    candidate = "D";
                                                    break;
                                                case 14:
                                                    candidate = "E";
                                                    break;
                                                case 15:
                                                    candidate = "F";
                                                    break;
                                            }

                                            // Default choice: the numeric types in the first case
                                            // list get 0; date, image and the binary types get no
                                            // UPDATE at all; any other type whose clamped length
                                            // is 4 gets 'No'; every remaining type gets the empty
                                            // string ''. Example: a text field of length 4 is set
                                            // to 'No' in every matching row.
                                            string defVal = "''";
                                            string fieldType = types[fIn];
                                            switch (fieldType)
                                            {
                                                case "TINYINT":
                                                case mData.FLDTYPE_BIGINT:
                                                case mData.FLDTYPE_INT:
                                                case mData.FLDTYPE_NUMERIC:
                                                case "FLOAT":
                                                case "MONEY":
                                                case mData.FLDTYPE_DECIMAL:
                                                    {
                                                        defVal = "0";
                                                        break;
                                                    }

                                                default:
                                                    {
                                                        if (fieldType == mData.FLDTYPE_DATE ||
                                                            fieldType == mData.FLDTYPE_IMAGE ||
                                                            fieldType == "LONGVARBINARY" ||
                                                            fieldType == "VARBINARY(MAX)")
                                                        {
                                                            defVal = "";
                                                        }
                                                        else if (Conversions.ToInteger(lengths[fIn]) == 4)
                                                        {
                                                            // yes, if this fields' length is 4.... default is No from now on,
                                                            // this shouldn't impact the length func
                                                            defVal = "'No'";   // yes isProp, no 1099isRec, so forth - all default to no
                                                        }

                                                        // all field defaults should be done
                                                        break;
                                                    }
                                            }
                                            // An empty defVal means no UPDATE is issued for that
                                            // batch.
                                            if (defVal.Length > 0)
                                            {
                                                // Example: a new numeric field Amount on tbl_Emp,
                                                // batch 10, runs UPDATE tbl_Emp SET Amount = 0 WHERE
                                                // KeyID LIKE 'A%'.
                                                cmdText = "UPDATE " + tableName + " SET " + fields[fIn] + " = " + defVal +
                                                " WHERE KeyID LIKE '" + candidate + "%'";
                                                gDataOLEDB.ExecuteUpdateQuery(connectionString, cmdText, false, false, false);
                                            }
                                        }
                                    }
                                    // Clears the progress text after the sixteen batches of one
                                    // field.
                                    mData.ShowProgressBar("");
                                }
                            }
                        }
                    }

                    // With removeUnusedFields, which defaults to true, every existing column not
                    // named in fieldNames is dropped along with its data.
                    if ((removeUnusedFields == true) && (dt != null))
                    {
                        for (fIn = 0; fIn <= dt.GetUpperBound(0); fIn++)
                        {
                            // Columns with an empty name in the schema array are skipped.
                            fldName = dt[fIn, 1].ToString();    // always re-use this. it's defined above from a previous use!
                            if (fldName.Length > 0)
                            {
                                bool hasFound = false;
                                for (i = 0; i <= fields.GetUpperBound(0); i++)
                                {
                                    if (fldName.ToLower() == fields[i].ToLower())
                                    {
                                        hasFound = true;
                                        break;
                                    }
                                }
                                if (hasFound == false)
                                {
                                    // need to delete the POS Key IDX on this table first.
                                    // a recent SQLConvert filled an existing DB with duplicate fields
                                    // CREATE UNIQUE NONCLUSTERED INDEX [POSKey_IDX] ON [tbl_TaxFormLst] ([POSKey] ASC) WHERE ([POSKey] IS NOT NULL ) WITH (FILLFACTOR = 90) ON [PRIMARY]

                                    string indexName = fldName + "_IDX";
                                    // IndexExists matches the index name case-insensitively; the
                                    // DROP INDEX result is not checked, so a failure surfaces when
                                    // the column drop is rejected.
                                    if (IndexExists(connectionString, tableName, indexName))
                                    {
                                        cmdText = "DROP INDEX " + tableName + "." + indexName;
                                        gDataOLEDB.ExecuteSchemaUpdateQuery(connectionString, cmdText);
                                    }

                                    cmdText = "ALTER TABLE " + tableName + " DROP COLUMN " + fldName;
                                    // result is overwritten by each drop, so the last dropped
                                    // column decides it.
                                    result = gDataOLEDB.ExecuteSchemaUpdateQuery(connectionString, cmdText) == 0;
                                }
                            }
                        }
                    }
                    dt = null;
                }
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex);
                result = false;
            }
            // clear the arrays
            fields = null;
            types = null;
            lengths = null;

            return result;
        }

        /// <summary>
        /// Turns a translated type and length into the column definition used by CREATE TABLE and
        /// ALTER TABLE ADD. Integer, date and memo types pass through unchanged; numeric and
        /// decimal get precision and scale (18, 6); image passes through; the varchar type takes
        /// the length, so "50" gives that type plus "(50)"; any type containing (MAX) passes
        /// through; anything else yields "", which ValidateTable treats as unrecognised.
        /// </summary>
        internal static string FieldCommandTextForSQL(string fieldType, string fieldLength)
        {
            string result = "";
            try
            {
                if ((fieldType == mData.FLDTYPE_BIGINT) ||
                    (fieldType == mData.FLDTYPE_INT) ||
                    (fieldType == mData.FLDTYPE_DATE) ||
                    (fieldType == mData.FLDTYPE_MEMO))
                {
                    result = fieldType;
                }
                else if ((fieldType == mData.FLDTYPE_NUMERIC) ||
                        (fieldType == mData.FLDTYPE_DECIMAL))
                {
                    result = fieldType + "(18, 6)";
                }
                else if ((fieldType == mData.FLDTYPE_IMAGE) ||
                        (fieldType == mData.FLDTYPE_DATE))
                {
                    result = fieldType;
                }
                else if (fieldType == mData.FLDTYPE_VARCHAR)
                {
                    result = fieldType + "(" + fieldLength + ")";
                }
                else if (fieldType.Contains("(MAX)"))
                {
                    result = fieldType;
                }
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex, false);
                result = "";
            }
            // Trimmed so callers can place it directly between the field name and the next
            // separator.
            return result.Trim();
        }

        /// <summary>
        /// Lists sys.indexes for the object named tableName, apostrophes doubled, and looks for
        /// indexName case-insensitively, so "Name_IDX" matches "name_idx". A failed read, no rows
        /// or an exception all give false.
        /// </summary>
        private static bool IndexExists(string connString, string tableName, string indexName)
        {
            bool result = false;
            DataTable dt = null;
            int i = 0;

            try
            {
                // SELECT * FROM sys.indexes WHERE object_id = (SELECT object_id FROM sys.objects where name = 'tbl_TaxFormLst')
                string cmdText = "SELECT * FROM sys.indexes WHERE object_id = (SELECT object_id FROM sys.objects where name = '" + tableName.Replace("'", "''") + "') ";
                // Read through gData.ReadDataTable; only the Name column of each row is used.
                dt = gData.ReadDataTable(connString, cmdText, "", "", "", "", "", "", "", 0, false);

                indexName = indexName.ToLower();

                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    for (i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        if (dt.Rows[i]["Name"].ToString().ToLower() == indexName)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex, false);
                result = false;
            }
            finally
            {
                dt = null;
            }

            return result;
        }

        /// <summary>
        /// Returns the indexes of tableName as a new five-column text table named tableName +
        /// "_Indexes", one row per named index with Yes/No flags. Null when the index query returns
        /// null or anything throws; an empty table when there are no named indexes.
        /// </summary>
        internal static DataTable ReadIndexes(string connString, string tableName)
        {
            DataTable result = null;

            try
            {
                // SELECT * FROM sys.indexes WHERE object_id = (SELECT object_id FROM sys.objects where name = 'tbl_ReadNavigator_TaxFormType')
                string cmdText = "SELECT * FROM sys.indexes WHERE object_id = (SELECT object_id FROM sys.objects where name = '" + tableName.Replace("'", "''") + "') ";
                DataTable dtWork = gData.ReadDataTable(connString, cmdText, "", "", "", "", "", "", "", 0, false);
                if (dtWork != null)
                {
                    string columnNames = "TableName|IndexName|IsPrimaryKey|IsUnique|AllowNulls";
                    string fieldTypes = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR";
                    result = mData.CreateEmptyTable(ref columnNames, ref fieldTypes, tableName + "_Indexes");

                    foreach (DataRow dbRow in dtWork.Rows)
                    {
                        // Rows with an empty name are skipped; sys.indexes returns such a row for
                        // a table without a clustered index.
                        string fldName = dbRow["name"].ToString();
                        if (fldName.Length > 0)
                        {
                            DataRow newRow = result.NewRow();

                            newRow["TableName"] = tableName;
                            newRow["IndexName"] = fldName;
                            newRow["IsPrimaryKey"] = "No";
                            newRow["AllowNulls"] = "Yes";
                            // object.Equals matches only a boxed true, so a DBNull or false flag
                            // keeps the "No" default; a primary key is also reported as not
                            // allowing nulls.
                            if (object.Equals(dbRow["is_primary_key"], true))
                            {
                                newRow["IsPrimaryKey"] = "Yes";
                                newRow["AllowNulls"] = "No";
                            }
                            newRow["IsUnique"] = "No";
                            if (object.Equals(dbRow["is_unique"], true))
                            {
                                newRow["IsUnique"] = "Yes";
                            }
                            result.Rows.Add(newRow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex, false);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Returns the distinct, non-empty database names on the server, skipping dbid 1 to 4,
        /// which SQL Server uses for master, tempdb, model and msdb. Errors are logged without a
        /// message and leave whatever names were gathered, usually an empty list.
        /// </summary>
        internal static ArrayList ReadDatabases(string connString, bool showMessages = false)
        {
            ArrayList result = new ArrayList();
            System.Data.OleDb.OleDbDataAdapter dbAdapter = new System.Data.OleDb.OleDbDataAdapter();
            DataSet dbDataSetTemp = new DataSet();
            DataTable dbDataTableTemp = new DataTable();
            // Created outside the try, so a malformed connection string throws to the caller
            // before the finally block is reached.
            System.Data.OleDb.OleDbConnection dbConnection = new System.Data.OleDb.OleDbConnection(connString);

            string cmdText = "SELECT [name] FROM master..sysdatabases WHERE dbid > 4";
            int i = 0;
            string str = "";

            try
            {
                {
                    dbConnection.Open();
                    if (dbConnection != null)
                    {
                        dbAdapter = new System.Data.OleDb.OleDbDataAdapter(cmdText, dbConnection);
                        dbAdapter.Fill(dbDataSetTemp);
                        if (dbDataSetTemp.Tables.Count > 0) { dbDataTableTemp = dbDataSetTemp.Tables[0]; }
                    }

                    if (dbDataTableTemp != null)
                    {
                        for (i = 0; i <= dbDataTableTemp.Rows.Count - 1; i++)
                        {
                            str = dbDataTableTemp.Rows[i]["name"].ToString();
                            // ArrayList.Contains uses string equality, so the duplicate check is
                            // case-sensitive.
                            if ((str.Length > 0) && (result.Contains(str) == false))
                            {
                                result.Add(str);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex, false);
            }
            finally
            {
                if (dbConnection.State != 0) { dbConnection.Close(); }
                dbConnection.Dispose();
                dbAdapter.Dispose();
                dbDataSetTemp.Dispose();
                dbDataTableTemp.Dispose();
            }

            return result;
        }
        /// <summary>
        /// Fills resultsAry with one row per column from INFORMATION_SCHEMA.Columns, ordered by
        /// table then ordinal position, for tableName or for every table when tableName is "". Each
        /// row holds: 0 table name, 1 column name, 2 type translated by
        /// mData.TranslateSystemTypeToCustom, 3 character maximum length, 4 format hint, 5 "x" when
        /// the column is not nullable, else "". Returns true once the array is built, even with no
        /// rows.
        /// </summary>
        internal static bool ReadSchema(ref object[,] resultsAry, string connString, string tableName,
                                      bool showMessages = false)
        {
            bool result = false;
            System.Data.OleDb.OleDbDataAdapter dbAdapter = new System.Data.OleDb.OleDbDataAdapter();
            DataSet dbDataSetTemp = new DataSet();
            DataTable dbDataTableTemp = new DataTable();
            System.Data.OleDb.OleDbConnection dbConnection = new System.Data.OleDb.OleDbConnection(connString);

            string cmdText = "SELECT * FROM INFORMATION_SCHEMA.Columns";
            int i = 0;

            try
            {
                if (tableName.Length > 0)
                {
                    // OLE DB binds the table name positionally to this ? marker.
                    cmdText += " WHERE TABLE_NAME = ?";
                }
                cmdText += " ORDER BY TABLE_NAME, ORDINAL_POSITION";

                dbConnection.Open();
                if (dbConnection != null)
                {
                    dbAdapter = new System.Data.OleDb.OleDbDataAdapter(cmdText, dbConnection);
                    if (tableName.Length > 0)
                    {
                        dbAdapter.SelectCommand.Parameters.AddWithValue("@tableName", tableName);
                    }
                    dbAdapter.Fill(dbDataSetTemp);
                    if (dbDataSetTemp.Tables.Count > 0) { dbDataTableTemp = dbDataSetTemp.Tables[0]; }
                }

                if (dbDataTableTemp != null)
                {
                    // loop through all of the fields since they should be in order
                    // TABLE_NAME   |   COLUMN_NAME  |   IS_NULLABLE   |   DATA_TYPE   |   CHARACTER_MAXIMUM_LENGTH   |   ORDINAL_POSITION

                    resultsAry = new object[dbDataTableTemp.Rows.Count - 1 + 1, 6];

                    string wanted;
                    for (i = 0; i <= dbDataTableTemp.Rows.Count - 1; i++)
                    {
                        // TABLE_NAME
                        string tName = dbDataTableTemp.Rows[i]["TABLE_NAME"].ToString();

                        // COLUMN_NAME
                        string fldName = dbDataTableTemp.Rows[i]["COLUMN_NAME"].ToString();

                        // DATA_TYPE
                        string fldType = dbDataTableTemp.Rows[i]["DATA_TYPE"].ToString().ToUpper();
                        string estFldLength = dbDataTableTemp.Rows[i]["CHARACTER_MAXIMUM_LENGTH"].ToString();
                        string numericPrecision = dbDataTableTemp.Rows[i]["NUMERIC_PRECISION"].ToString();
                        string numericScale = dbDataTableTemp.Rows[i]["NUMERIC_SCALE"].ToString();
                        string allowsNull = dbDataTableTemp.Rows[i]["IS_NULLABLE"].ToString();
                        // Columns without a character length give "" from ToString, stored as "0".
                        if (estFldLength == "") { estFldLength = "0"; }

                        resultsAry[i, 0] = tName;
                        resultsAry[i, 1] = fldName;
                        fldType = mData.TranslateSystemTypeToCustom(fldType);
                        resultsAry[i, 2] = fldType;
                        resultsAry[i, 3] = estFldLength;
                        // format follows on GetAlignmentViaDataType
                        wanted = "";
                        // Format hints: numeric and decimal become "n" plus the scale, so scale 6
                        // gives "n6" and no scale gives "n0"; int and bigint give "n0"; date "d";
                        // image "attach"; every other type "".
                        switch (fldType)
                        {
                            case mData.FLDTYPE_NUMERIC:
                            case mData.FLDTYPE_DECIMAL:
                                if (numericScale.Length > 0)
                                {
                                    wanted = "n" + numericScale;
                                }
                                else
                                {
                                    wanted = "n0";
                                }
                                break;
                            case mData.FLDTYPE_INT:
                            case mData.FLDTYPE_BIGINT:
                                wanted = "n0";
                                break;
                            case mData.FLDTYPE_DATE:
                                wanted = "d";
                                break;
                            case mData.FLDTYPE_IMAGE:
                                wanted = "attach";
                                break;
                            default:
                                break;
                        }
                        resultsAry[i, 4] = wanted;

                        resultsAry[i, 5] = "x";
                        // IS_NULLABLE is compared with "YES" exactly, so only that value clears
                        // the marker.
                        if (allowsNull.Equals("YES")) { resultsAry[i, 5] = ""; }
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex);
                result = false;
            }
            finally
            {
                // Closed and disposed on every path, including after an exception during the read.
                if (dbConnection.State != 0) { dbConnection.Close(); }
                dbConnection.Dispose();
                dbAdapter.Dispose();
                dbDataSetTemp.Dispose();
                dbDataTableTemp.Dispose();
            }

            return result;
        }

        #endregion

    }
}
