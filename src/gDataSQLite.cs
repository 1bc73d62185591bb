/*
 * Static helpers that open a fresh SqliteConnection per call and close and dispose it in finally.
 * Most report failure by logging through mData.WriteToLog and returning "", null, false or -1.
 * Connection strings come from CreateConnectionString or ValidateDatabase and are passed to the
 * other methods. Saving takes two steps: CreateUpdateQuery writes INSERT or UPDATE text with
 * "@Field" placeholders, then SaveDataRow or SaveDataTable binds each row through
 * BindRowParameters. Schema upkeep goes through ValidateTable, which checks TableExists, reads
 * columns with ReadSchema, builds definitions with FieldCommandTextForSQLite and applies each
 * CREATE or ALTER through ExecuteUpdateQuery.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using Microsoft.VisualBasic.CompilerServices;
using Mono.Data.Sqlite;

namespace BaseCode6
{
    /// <summary>
    /// The SQLite data engine behind gData and mData, on Mono.Data.Sqlite. It mirrors gDataOLEDB and
    /// gDataSQL: one connection per call, the same return codes, the same schema array layout.
    /// </summary>
    internal sealed class gDataSQLite
    {
        /// <summary>
        /// Copied from mData._sqliteExt when this type is first used, so later changes to that
        /// field are not seen here.
        /// </summary>
        internal static string SQLite_DB_EXT = mData._sqliteExt;
        // No database password is given in this source.
        internal static string SQLite_DBPassword = "";

        /// <summary>
        /// The suffix of the primary-key constraint name that ValidateTable builds as
        /// field_table_PK, for example KeyID_Items_PK.
        /// </summary>
        private const string PrimaryKey = "_PK";

        #region Connection

        /// <summary>
        /// "Data Source=file.sqlite;Version=3;" (plus Password when one is given). A missing file
        /// gives "" unless a new database is being made; a deleted database removes the file.
        /// </summary>
        internal static string CreateConnectionString(string databaseName, string databasePwd = "", bool isNewDatabase = false, bool isDeletingDatabase = false, bool validateConnection = false, bool showMessage = false)
        {
            string connString = "";
            try
            {
                if (databaseName.Length > 0)
                {
                    // Deleting returns "" and builds no string. ClearAllPools first releases
                    // pooled connections, which could otherwise keep the file open and make
                    // File.Delete fail.
                    if (isDeletingDatabase)
                    {
                        if (File.Exists(databaseName))
                        {
                            SqliteConnection.ClearAllPools();
                            File.Delete(databaseName);
                        }
                        return "";
                    }
                    // Without isNewDatabase, a missing file yields "", so no string is handed out
                    // for a database that is not there.
                    if (File.Exists(databaseName) || isNewDatabase)
                    {
                        connString = "Data Source=" + databaseName + ";Version=3;";
                        if (databasePwd.Length > 0)
                        {
                            connString += "Password=" + databasePwd + ";";
                        }
                        // With validateConnection, the string is opened once through
                        // ValidateConnectionString and reset to "" when that fails.
                        if (validateConnection && !ValidateConnectionString(connString))
                        {
                            connString = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                connString = "";
                mData.WriteToLog(ref ex, showMessage, "SQLite CreateConnectionString");
            }
            return connString;
        }

        internal static bool ValidateConnectionString(string connString)
        {
            bool outVal = false;
            SqliteConnection conn = null;
            try
            {
                // An empty string is reported invalid without an open attempt. The finally block
                // closes and disposes any connection made, whether or not it opened.
                if (connString.Length > 0)
                {
                    conn = new SqliteConnection(connString);
                    conn.Open();
                    outVal = conn.State == ConnectionState.Open;
                }
            }
            catch (Exception ex)
            {
                outVal = false;
                mData.WriteToLog(ref ex, false, "ValidateSQLiteConnectionString FAILED!");
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
            return outVal;
        }

        /// <summary>
        /// Returns the connection string of the database, creating the file when asked; "" when
        /// the file is missing (and not to be created) or cannot be opened.
        /// </summary>
        internal static string ValidateDatabase(string databaseName, bool createDBIfNotExist)
        {
            string connString = "";
            try
            {
                if (databaseName.Length > 0)
                {
                    // Only a missing file is created, and its folder is made first. A bare file
                    // name has an empty directory part and skips the folder step.
                    if (!File.Exists(databaseName) && createDBIfNotExist)
                    {
                        string folder = Path.GetDirectoryName(databaseName);
                        if (folder.Length > 0 && !Directory.Exists(folder))
                        {
                            Directory.CreateDirectory(folder);
                        }
                        SqliteConnection.CreateFile(databaseName);
                    }
                    // isNewDatabase is false because the file exists by now. Validation is on, so
                    // a file that cannot be opened returns "".
                    connString = CreateConnectionString(databaseName, SQLite_DBPassword, false, false, true, false);
                }
            }
            catch (Exception ex)
            {
                connString = "";
                mData.WriteToLog(ref ex, false, "SQLite ValidateDatabase");
            }
            return connString;
        }

        #endregion

        #region Read

        /// <summary>
        /// SQLite has no "SELECT TOP n": a leading TOP becomes a LIMIT at the end of the query.
        /// </summary>
        internal static string TranslateTopToLimit(string selectQry)
        {
            string qry = selectQry.Trim();
            // The prefix is matched regardless of case, while the rest keeps its casing. For
            // example, "select top 5 Name FROM T;" gives rest "5 Name FROM T;", n = 5 and "SELECT
            // Name FROM T LIMIT 5". The trailing semicolon is dropped so that LIMIT stays inside
            // the statement.
            if (qry.ToUpper().StartsWith("SELECT TOP "))
            {
                string rest = qry.Substring("SELECT TOP ".Length).TrimStart();
                int sp = rest.IndexOf(" ");
                if (sp > 0)
                {
                    string nStr = rest.Substring(0, sp);
                    int n;
                    // A count that is not an integer leaves the query as it was.
                    if (int.TryParse(nStr, out n))
                    {
                        qry = "SELECT " + rest.Substring(sp + 1).Trim().TrimEnd(';') + " LIMIT " + n.ToString();
                    }
                }
            }
            return qry;
        }

        internal static DataTable ReadDataTable(string connString, string tableName, string selectQry, bool showMessage = true)
        {
            DataTable outDataTable = null;
            DataSet dataSet = new DataSet();
            SqliteConnection conn = new SqliteConnection(connString);
            string qry = selectQry;
            try
            {
                if (qry.Length == 0 && tableName.Length > 0)
                {
                    qry = "SELECT * FROM " + tableName;
                }
                // TOP is translated before the schema check and the adapter see the query.
                qry = TranslateTopToLimit(qry);
                conn.Open();
                // SQLite has no INFORMATION_SCHEMA; its column list answers the same query.
                if (qry.ToUpper().StartsWith("SELECT * FROM INFORMATION_SCHEMA.COLUMNS"))
                {
                    // Returns the columns of every table in the database, whatever else the query
                    // says. The finally block still closes the connection after this return.
                    outDataTable = conn.GetSchema("Columns");
                    outDataTable.TableName = "COLUMNS";
                    return outDataTable;
                }
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(qry, conn))
                {
                    adapter.Fill(dataSet);
                }
                if (dataSet.Tables.Count > 0)
                {
                    outDataTable = dataSet.Tables[0];
                    // A DataTable can belong to only one DataSet. Removing it detaches the result
                    // from the DataSet disposed in finally, so callers can add it to another one.
                    dataSet.Tables.Remove(outDataTable);
                    if (tableName.Length > 0)
                    {
                        // Without a table name, the adapter's default name "Table" is kept.
                        outDataTable.TableName = tableName;
                    }
                }
            }
            catch (Exception ex)
            {
                outDataTable = null;
                mData.WriteToLog(ref ex, showMessage, "SQLite ReadDataTable:\r\n(QRY: " + qry + ")");
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
                conn.Dispose();
                dataSet.Dispose();
            }
            return outDataTable;
        }

        #endregion

        #region Save

        /// <summary>
        /// Same statements as gDataOLEDB.CreateUpdateQuery, with one named parameter per field
        /// ("@Field") in place of "?".
        /// </summary>
        internal static string CreateUpdateQuery(string whereClause, string tableName, string fldNames, bool isNewRecord)
        {
            string[] nameAry = fldNames.Split('|');
            string thisQry = "";
            try
            {
                // For example, fldNames "A|B" and table T make vals "@A, @B, ", trimmed to "@A,
                // @B", giving "INSERT INTO T (A, B) VALUES (@A, @B);".
                if (isNewRecord)
                {
                    string vals = "";
                    foreach (string n in nameAry)
                    {
                        vals += "@" + n + ", ";
                    }
                    thisQry = "INSERT INTO " + tableName + " (" + fldNames.Replace("|", ", ") + ") VALUES (" + vals.Trim().TrimEnd(',') + ");";
                }
                else
                {
                    // This gives "UPDATE T SET A = @A, B = @B", plus " WHERE " and whereClause
                    // when one is given. Without one, SaveDataTable can add a WHERE from the key
                    // field.
                    thisQry = "UPDATE " + tableName + " SET ";
                    foreach (string n in nameAry)
                    {
                        thisQry += n + " = @" + n + ", ";
                    }
                    thisQry = thisQry.Trim().TrimEnd(',');
                    if (whereClause.Length > 0)
                    {
                        thisQry += " WHERE " + whereClause;
                    }
                }
            }
            catch (Exception ex)
            {
                thisQry = "";
                mData.WriteToLog(ref ex, false);
            }
            return thisQry;
        }

        /// <summary>
        /// Binds one row's values to the "@Field" parameters of updateQry. A field missing from the
        /// row gets 0 (numbers), NULL (dates) or "" (text), as gDataOLEDB does.
        /// </summary>
        private static void BindRowParameters(SqliteCommand myCommand, DataRow dRow, string[] nameAry, string[] typeAry)
        {
            for (int i = 0; i <= nameAry.GetUpperBound(0); i++)
            {
                string fld = nameAry[i];
                // Blank names get no parameter; SaveDataTable blanks the names of fields its table
                // lacks.
                if (fld.Length == 0)
                {
                    continue;
                }
                // A name with no matching type entry is treated as mData.FLDTYPE_VARCHAR, and
                // types are upper-cased before comparison.
                string typ = (i <= typeAry.GetUpperBound(0)) ? typeAry[i].ToUpper() : mData.FLDTYPE_VARCHAR;
                object val;
                if (dRow.Table.Columns.Contains(fld))
                {
                    val = dRow[fld];
                    // A null text value is bound as "", while null numbers and dates stay DBNull.
                    if ((typ == mData.FLDTYPE_VARCHAR || typ == mData.FLDTYPE_MEMO) && (val == null || val == DBNull.Value))
                    {
                        val = "";
                    }
                }
                else if (typ == mData.FLDTYPE_BIGINT || typ == mData.FLDTYPE_INT || typ == mData.FLDTYPE_NUMERIC || typ == mData.FLDTYPE_DECIMAL)
                {
                    val = 0;
                }
                else if (typ == mData.FLDTYPE_DATE || typ == mData.FLDTYPE_IMAGE)
                {
                    val = DBNull.Value;
                }
                else
                {
                    val = "";
                }
                // Any remaining null is sent as DBNull.Value.
                myCommand.Parameters.AddWithValue("@" + fld, val ?? DBNull.Value);
            }
        }

        /// <summary>
        /// Runs updateQry once for dRow and returns the rows it changed: 0 when nothing matched, or
        /// -1 after an error, which is logged with the query text.
        /// </summary>
        internal static int SaveDataRow(ref DataRow dRow, string connString, string updateQry, string fldNames, string fldTypes, bool isNewData, bool showMessages = true)
        {
            SqliteConnection conn = new SqliteConnection(connString);
            string[] nameAry = fldNames.Split('|');
            string[] typeAry = fldTypes.Split('|');
            int recCnt = 0;
            try
            {
                conn.Open();
                using (SqliteCommand myCommand = new SqliteCommand(updateQry, conn))
                {
                    BindRowParameters(myCommand, dRow, nameAry, typeAry);
                    int affected = myCommand.ExecuteNonQuery();
                    // A negative count from ExecuteNonQuery is not added, so the result stays 0.
                    if (affected > 0)
                    {
                        recCnt += affected;
                    }
                }
            }
            catch (Exception ex)
            {
                recCnt = -1;
                mData.WriteToLog(ref ex, showMessages, "SQLite SaveDataRow:\r\n(QRY: " + updateQry + ")");
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
                conn.Dispose();
            }
            return recCnt;
        }

        /// <summary>
        /// Saves every row with updateQry inside one transaction and returns the number of rows
        /// saved. Without a WHERE in updateQry, an update is matched on the key field. A failed row
        /// is logged and the others go on.
        /// </summary>
        internal static int SaveDataTable(ref DataTable thisTbl, string connString, string updateQry, string tableName, string fldNames, string fldTypes, bool isNewData, bool showProgressBar = true, string keyFldName = "", string navFldName = "")
        {
            SqliteConnection conn = new SqliteConnection(connString);
            string[] nameAry = fldNames.Split('|');
            string[] typeAry = fldTypes.Split('|');
            int recCnt = 0;
            int k = 0;
            try
            {
                if (thisTbl == null)
                {
                    // A null table returns 0; the finally block still runs and clears the progress
                    // bar.
                    return 0;
                }
                // Names of fields the table lacks are blanked, so BindRowParameters skips them
                // rather than binding defaults.
                for (int j = 0; j <= nameAry.GetUpperBound(0); j++)
                {
                    if (!thisTbl.Columns.Contains(nameAry[j]))
                    {
                        nameAry[j] = "";
                    }
                }
                string keyFld = keyFldName.Length > 0 ? keyFldName : mData.FLD_KEYID;
                string qry = updateQry;
                // The update text from CreateUpdateQuery has no WHERE for a whole table; each row is
                // then matched on its key.
                if (!isNewData && !qry.ToUpper().Contains(" WHERE ") && thisTbl.Columns.Contains(keyFld))
                {
                    qry += " WHERE " + keyFld + " = @KEY__" + keyFld;
                }
                string recordCt = thisTbl.Rows.Count.ToString();
                conn.Open();
                // One transaction covers all rows. Row failures are caught inside the loop, so the
                // commit still runs and keeps the rows that worked.
                using (SqliteTransaction trans = conn.BeginTransaction())
                {
                    foreach (DataRow thisRow in thisTbl.Rows)
                    {
                        // Deleted rows are skipped because their current values cannot be read. k
                        // counts only handled rows, so the progress text can stop short of
                        // recordCt, which includes deleted rows.
                        if (thisRow.RowState == DataRowState.Deleted)
                        {
                            continue;
                        }
                        k++;
                        if (showProgressBar)
                        {
                            mData.ShowProgressBar(tableName + ": " + k + " of " + recordCt + "...");
                        }
                        using (SqliteCommand myCommand = new SqliteCommand(qry, conn, trans))
                        {
                            BindRowParameters(myCommand, thisRow, nameAry, typeAry);
                            // Bound only when the query uses the @KEY__ form, as the WHERE added
                            // above does.
                            if (qry.Contains("@KEY__"))
                            {
                                myCommand.Parameters.AddWithValue("@KEY__" + keyFld, thisRow[keyFld]);
                            }
                            try
                            {
                                // A row that changed nothing, such as an update whose key matches
                                // no record, is logged with its position and key instead of being
                                // counted.
                                if (myCommand.ExecuteNonQuery() > 0)
                                {
                                    recCnt++;
                                }
                                else
                                {
                                    mData.WriteErrorLog("IDX: " + k + ((keyFldName.Length > 0) ? ("; KEY: " + thisRow[keyFldName].ToString()) : "") + ((navFldName.Length > 0 && thisTbl.Columns.Contains(navFldName)) ? ("; ID: " + thisRow[navFldName].ToString()) : "") + "\r\nSQLite command returned 0: " + qry, "SQLiteSaveDataTable Failed.", false);
                                }
                            }
                            catch (Exception rowEx)
                            {
                                mData.WriteErrorLog("IDX: " + k + "\r\nSQLite command failed: " + qry + ".  " + rowEx.Message, "SQLiteSaveDataTable Failed.", false);
                            }
                        }
                    }
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex, false, "SQLite SaveDataTable");
            }
            finally
            {
                // The progress bar is cleared even after a failure.
                if (showProgressBar)
                {
                    mData.ShowProgressBar("");
                }
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
                conn.Dispose();
            }
            return recCnt;
        }

        #endregion

        #region Execute

        /// <summary>
        /// Runs one statement in a transaction, rolled back when testQueryOnly. Returns the rows
        /// changed (1 for ALTER/DROP/CREATE TABLE), or -1 on error.
        /// </summary>
        internal static int ExecuteUpdateQuery(string connString, string updateQry, bool testQueryOnly = false, bool showMessage = true)
        {
            int recCnt = 0;
            SqliteConnection conn = new SqliteConnection(connString);
            try
            {
                conn.Open();
                using (SqliteTransaction trans = conn.BeginTransaction())
                using (SqliteCommand myCommand = new SqliteCommand(updateQry, conn, trans))
                {
                    recCnt = myCommand.ExecuteNonQuery();
                    // With testQueryOnly, the statement really runs and is then rolled back, so it
                    // is checked and its count returned without a lasting change.
                    if (testQueryOnly)
                    {
                        trans.Rollback();
                    }
                    else
                    {
                        trans.Commit();
                    }
                }
                string upQry = updateQry.Trim().ToUpper();
                // These schema statements are reported as 1 whatever ExecuteNonQuery returned, so
                // a successful CREATE, ALTER or DROP TABLE reads as one change.
                if (upQry.StartsWith("ALTER TABLE") || upQry.StartsWith("DROP TABLE") || upQry.StartsWith("CREATE TABLE"))
                {
                    recCnt = 1;
                }
            }
            catch (Exception ex)
            {
                recCnt = -1;
                mData.WriteToLog(ref ex, showMessage, "ExecuteUpdateQuery:\r\n(QRY: " + updateQry + ")");
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
                conn.Dispose();
            }
            return recCnt;
        }

        internal static int ExecuteUpdateQueryArray(string connString, ref string[] queryAry, bool testQueryOnly = false, bool showMessage = true)
        {
            int recCnt = 0;
            SqliteConnection conn = new SqliteConnection(connString);
            try
            {
                conn.Open();
                string aryCnt = queryAry.Length.ToString();
                for (int j = 0; j <= queryAry.GetUpperBound(0); j++)
                {
                    // The progress text is shown before the blank check, so blank entries still
                    // advance the count.
                    mData.ShowProgressBar("Running Query #" + (j + 1) + " of " + aryCnt + "...");
                    if (queryAry[j] == null || queryAry[j].Length == 0)
                    {
                        continue;
                    }
                    // Each statement has its own transaction. Those committed before a failure
                    // stay committed, while the whole call returns -1 and skips the rest.
                    using (SqliteTransaction trans = conn.BeginTransaction())
                    using (SqliteCommand myCommand = new SqliteCommand(queryAry[j], conn, trans))
                    {
                        int affected = myCommand.ExecuteNonQuery();
                        if (testQueryOnly)
                        {
                            trans.Rollback();
                        }
                        else
                        {
                            trans.Commit();
                        }
                        // Negative counts are not added to the total.
                        if (affected > 0)
                        {
                            recCnt += affected;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                recCnt = -1;
                mData.WriteToLog(ref ex, showMessage);
            }
            finally
            {
                mData.ShowProgressBar("");
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
                conn.Dispose();
            }
            return recCnt;
        }

        #endregion

        #region Schema

        internal static bool TableExists(string connString, string tableName)
        {
            // Names are compared without case, so "items" finds "Items". A failed read returns
            // false, as for a missing table.
            ArrayList names = TablesReadNames(connString);
            if (names == null)
            {
                return false;
            }
            foreach (string n in names)
            {
                if (n.ToLower() == tableName.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The user tables of the database (GetSchema("Tables"): TABLE_NAME at 2, TABLE_TYPE at 3).
        /// </summary>
        internal static ArrayList TablesReadNames(string connString)
        {
            // null means the read failed; an empty list means there are no user tables.
            ArrayList outVal = null;
            SqliteConnection conn = new SqliteConnection(connString);
            try
            {
                conn.Open();
                DataTable schemaTbl = conn.GetSchema("Tables");
                outVal = new ArrayList();
                foreach (DataRow thisRow in schemaTbl.Rows)
                {
                    string tName = thisRow[2].ToString();
                    // Views and SQLite's own sqlite_ tables are left out, and each name is listed
                    // once.
                    if (thisRow[3].ToString().ToUpper() == "TABLE" && !tName.ToLower().StartsWith("sqlite_") && !outVal.Contains(tName))
                    {
                        outVal.Add(tName);
                    }
                }
            }
            catch (Exception ex)
            {
                outVal = null;
                mData.WriteToLog(ref ex, false);
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
                conn.Dispose();
            }
            return outVal;
        }

        /// <summary>
        /// Fills resultsAry[rows, 6] as gDataSQL.ReadSchema does: table, field, custom type, length,
        /// format, "x" when the field is required. An empty tableName reads every user table.
        /// </summary>
        internal static bool ReadSchema(ref object[,] resultsAry, string connString, string tableName, bool showMessages = false, bool includeSystemTables = false)
        {
            bool result = false;
            SqliteConnection conn = new SqliteConnection(connString);
            try
            {
                conn.Open();
                // The restriction array is catalog, schema, table, so only the third slot filters.
                // A null array reads the columns of every table.
                DataTable cols = conn.GetSchema("Columns", tableName.Length > 0 ? new string[] { null, null, tableName } : null);
                ArrayList rows = new ArrayList();
                foreach (DataRow r in cols.Rows)
                {
                    if (!includeSystemTables && r["TABLE_NAME"].ToString().ToLower().StartsWith("sqlite_"))
                    {
                        continue;
                    }
                    rows.Add(r);
                }
                resultsAry = new object[rows.Count, 6];
                for (int i = 0; i < rows.Count; i++)
                {
                    DataRow r = (DataRow)rows[i];
                    // The engine's type is mapped to the program's custom type, which decides the
                    // length and format below.
                    string fldType = mData.TranslateSystemTypeToCustom(r["DATA_TYPE"].ToString().ToUpper());
                    string fldLength = "0";
                    if (fldType == mData.FLDTYPE_VARCHAR || fldType == mData.FLDTYPE_MEMO)
                    {
                        // Length is kept only for text types. A missing maximum becomes "0", as
                        // does every other type's length.
                        fldLength = r["CHARACTER_MAXIMUM_LENGTH"].ToString();
                        if (fldLength.Length == 0)
                        {
                            fldLength = "0";
                        }
                    }
                    string numericScale = r["NUMERIC_SCALE"].ToString();
                    string fmt = "";
                    if (fldType == mData.FLDTYPE_NUMERIC || fldType == mData.FLDTYPE_DECIMAL)
                    {
                        // For example, a numeric column with scale 2 gets "n2"; without a scale it
                        // gets "n0".
                        fmt = numericScale.Length > 0 ? "n" + numericScale : "n0";
                    }
                    else if (fldType == mData.FLDTYPE_INT || fldType == mData.FLDTYPE_BIGINT)
                    {
                        fmt = "n0";
                    }
                    else if (fldType == mData.FLDTYPE_DATE)
                    {
                        fmt = "d";
                    }
                    else if (fldType == mData.FLDTYPE_IMAGE)
                    {
                        fmt = "attach";
                    }
                    resultsAry[i, 0] = r["TABLE_NAME"].ToString();
                    resultsAry[i, 1] = r["COLUMN_NAME"].ToString();
                    resultsAry[i, 2] = fldType;
                    resultsAry[i, 3] = fldLength;
                    resultsAry[i, 4] = fmt;
                    // Column 5 holds "x" for a NOT NULL column and "" for a nullable one.
                    resultsAry[i, 5] = Conversions.ToBoolean(r["IS_NULLABLE"]) ? "" : "x";
                }
                // No matching columns, as for a missing table, gives false with an empty array.
                result = rows.Count > 0;
            }
            catch (Exception ex)
            {
                result = false;
                mData.WriteToLog(ref ex, showMessages);
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
                conn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// The column definition for a custom type, as gDataSQL.FieldCommandTextForSQL.
        /// </summary>
        internal static string FieldCommandTextForSQLite(string fieldType, string fieldLength)
        {
            string result = "";
            string typ = fieldType.ToUpper();
            // The type is upper-cased first, and these types are written as the bare name.
            if (typ == mData.FLDTYPE_BIGINT || typ == mData.FLDTYPE_INT || typ == mData.FLDTYPE_DATE || typ == mData.FLDTYPE_MEMO || typ == mData.FLDTYPE_IMAGE)
            {
                result = typ;
            }
            else if (typ == mData.FLDTYPE_NUMERIC || typ == mData.FLDTYPE_DECIMAL)
            {
                // Every numeric and decimal column gets precision 18 and scale 6, whatever the
                // length says.
                result = typ + "(18, 6)";
            }
            else if (typ == mData.FLDTYPE_VARCHAR)
            {
                // A blank or zero text length becomes 255. An unknown type returns "", which makes
                // CREATE TABLE in ValidateTable leave that column out.
                if (fieldLength == null || fieldLength.Length == 0 || fieldLength == "0")
                {
                    fieldLength = "255";
                }
                result = typ + "(" + fieldLength + ")";
            }
            return result;
        }

        /// <summary>
        /// Creates the table when missing (first field the primary key), adds the missing fields and,
        /// with removeUnusedFields, drops the fields the design no longer holds.
        /// </summary>
        internal static bool ValidateTable(ref bool fldsUpdated, string connectionString, string tableName, string fieldNames, string fieldTypes, string fieldLengths, bool shouldAddTable, bool removeUnusedFields = false)
        {
            bool result = true;
            string[] fields = fieldNames.Split('|');
            string[] types = fieldTypes.Split('|');
            // With no lengths given, an array of nulls the size of fields is made, so every entry
            // becomes "0" below.
            string[] lengths = fieldLengths.Length > 0 ? fieldLengths.Split('|') : new string[fields.Length];
            string cmdText = "";
            try
            {
                if (connectionString.Length == 0)
                {
                    return false;
                }
                for (int i = 0; i <= lengths.GetUpperBound(0); i++)
                {
                    // Lengths are clamped: blank, zero or negative become "0", and anything over
                    // 255 becomes "255", so "300" gives "255". Text that is not a number throws,
                    // and the method returns false.
                    if (lengths[i] == null || lengths[i].Length == 0 || Conversions.ToInteger(lengths[i]) <= 0) { lengths[i] = "0"; }
                    if (Conversions.ToInteger(lengths[i]) > 255) { lengths[i] = "255"; }
                }

                if (!TableExists(connectionString, tableName))
                {
                    if (!shouldAddTable)
                    {
                        return false;
                    }
                    string lens0 = lengths.Length > 0 ? lengths[0] : "0";
                    // The first field becomes the NOT NULL primary key. For example, fields
                    // "KeyID|Name" on Items give "CREATE TABLE Items (KeyID <definition> NOT NULL
                    // CONSTRAINT KeyID_Items_PK PRIMARY KEY, Name <definition>);".
                    cmdText = "CREATE TABLE " + tableName + " (" + fields[0] + " " + FieldCommandTextForSQLite(types[0], lens0) + " NOT NULL CONSTRAINT " + fields[0] + "_" + tableName + PrimaryKey + " PRIMARY KEY";
                    for (int i = 1; i <= fields.GetUpperBound(0); i++)
                    {
                        string fldDef = FieldCommandTextForSQLite(types[i], i <= lengths.GetUpperBound(0) ? lengths[i] : "0");
                        // Later fields are left out when their name is blank or
                        // FieldCommandTextForSQLite does not know their type.
                        if (fields[i].Length > 0 && fldDef.Length > 0)
                        {
                            cmdText += ", " + fields[i] + " " + fldDef;
                        }
                    }
                    cmdText += ");";
                    result = ExecuteUpdateQuery(connectionString, cmdText, false, false) > -1;
                    // A new table returns here, so the add and drop steps never run for it.
                    // fldsUpdated is set whether or not the CREATE worked.
                    fldsUpdated = true;
                    return result;
                }

                object[,] dt = null;
                // If the columns cannot be read, the method returns true and changes nothing.
                if (!ReadSchema(ref dt, connectionString, tableName))
                {
                    return result;
                }
                for (int fIn = 0; fIn <= fields.GetUpperBound(0); fIn++)
                {
                    if (fields[fIn].Length == 0)
                    {
                        continue;
                    }
                    bool hasFound = false;
                    for (int i = 0; i <= dt.GetUpperBound(0); i++)
                    {
                        // Design names are matched to existing columns without case.
                        if (dt[i, 1].ToString().ToLower() == fields[fIn].ToLower())
                        {
                            hasFound = true;
                            break;
                        }
                    }
                    if (!hasFound)
                    {
                        string typ = types[fIn].ToUpper();
                        string fldDef = FieldCommandTextForSQLite(typ, fIn <= lengths.GetUpperBound(0) ? lengths[fIn] : "0");
                        // Existing rows get the defaults a new row gets: 0 for numbers, "No" for the
                        // 4-character flags, "" for other text.
                        if (typ == mData.FLDTYPE_BIGINT || typ == mData.FLDTYPE_INT || typ == mData.FLDTYPE_NUMERIC || typ == mData.FLDTYPE_DECIMAL)
                        {
                            fldDef += " DEFAULT 0";
                        }
                        else if (typ == mData.FLDTYPE_VARCHAR || typ == mData.FLDTYPE_MEMO)
                        {
                            // Dates and images get no DEFAULT clause, so existing rows hold NULL
                            // there.
                            fldDef += (fIn <= lengths.GetUpperBound(0) && lengths[fIn] == "4") ? " DEFAULT 'No'" : " DEFAULT ''";
                        }
                        cmdText = "ALTER TABLE " + tableName + " ADD COLUMN " + fields[fIn] + " " + fldDef;
                        // Each statement's outcome overwrites result, so the returned value
                        // reflects the last statement run.
                        result = ExecuteUpdateQuery(connectionString, cmdText, false, false) > -1;
                        fldsUpdated = true;
                    }
                }

                if (removeUnusedFields)
                {
                    // Walks the columns read before any were added and drops each one that no
                    // design field names, compared without case.
                    for (int fIn = 0; fIn <= dt.GetUpperBound(0); fIn++)
                    {
                        string fldName = dt[fIn, 1].ToString();
                        bool hasFound = false;
                        foreach (string f in fields)
                        {
                            if (f.ToLower() == fldName.ToLower())
                            {
                                hasFound = true;
                                break;
                            }
                        }
                        if (!hasFound)
                        {
                            cmdText = "ALTER TABLE " + tableName + " DROP COLUMN " + fldName;
                            result = ExecuteUpdateQuery(connectionString, cmdText, false, false) > -1;
                            fldsUpdated = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                // The log includes the last statement built.
                mData.WriteToLog(ref ex, false, "SQLite ValidateTable:\r\n(QRY: " + cmdText + ")");
            }
            return result;
        }

        #endregion
    }
}
