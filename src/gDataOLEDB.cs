/*
 * Runs queries, row saves and schema lookups against databases through OLE DB. Each database
 * method builds its own connection from a connection string and closes it in a finally block
 * before returning. Reads return a table, list or flag, with null or false after a logged failure;
 * most writes return a row count, with -1 marking an error. CreateUpdateQuery builds INSERT or
 * UPDATE text with positional ? markers, which SaveDataRow and SaveDataTable fill with one
 * parameter per non-empty field name, in the pipe-separated order of fldNames. Two static counters
 * limit the retries of reads and row saves, and every caller shares them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	internal class gDataOLEDB
	{

		/// <summary>
		/// Counts failed connection attempts in ExecuteReadDataQuery. It is static, so all callers
		/// share it, and once it reaches 5 a failing read is logged and returns null without
		/// another retry.
		/// </summary>
		private static int readQueryTryCount;

		/// <summary>
		/// Shared by all SaveDataRow calls: at 0 a failed save is retried once, and at 1 or more
		/// the failure is final and returns -1.
		/// </summary>
		private static int saveRowTryCount;

		/// <summary>
		/// Returns the first result set of selectQry as a DataTable, an empty new table when the
		/// query yields no result set, or null when it fails. Failures while connecting are retried
		/// through recursion; failures after the connection opened are not.
		/// </summary>
		internal static System.Data.DataTable ExecuteReadDataQuery(string connString, string selectQry, bool showMessage = true)
		{
			System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter();
			System.Data.DataSet dataSet = new System.Data.DataSet();
			System.Data.DataTable outDataTable = new System.Data.DataTable();
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString);
			try
			{
				conn.Open();
				if (conn != null)
				{
					adapter = new System.Data.OleDb.OleDbDataAdapter(selectQry, conn);
					_ = adapter.Fill(dataSet);
					if (dataSet.Tables.Count > 0)
					{
						outDataTable = dataSet.Tables[0];
					}
				}
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				// Trace: the first call fails with the counter at 0, raises it to 1 and recurses,
				// and each failed retry raises it again. The call that fails with the counter at 5
				// returns null, so a read gets at most 6 attempts in all.
				if (readQueryTryCount >= 5)
				{
					mData.WriteToLog(ref ex, false, "ExecuteReadDataQuery:\r\n(QRY: " + selectQry + ")");
					outDataTable = null;
				}
				else if (conn.State != ConnectionState.Open)
				{
					readQueryTryCount = checked(readQueryTryCount + 1);
					mData.WriteToLog(ref ex, false, "ExecuteReadDataQuery:\r\nUnable to connect; (TRY#: " + readQueryTryCount.ToString() + ")");
					// The retry replaces conn with a connection that has no connection string, so
					// the query is run again through a fresh call. The counter is reset only when
					// that call returns a table.
					ReTryConnection(ref conn);
					outDataTable = ExecuteReadDataQuery(connString, selectQry, showMessage);
					if (outDataTable != null)
					{
						readQueryTryCount = 0;
					}
				}
				else
				{
					// The connection was open, so the error came from the query itself; it is
					// logged with the caller's showMessage choice and not retried.
					mData.WriteToLog(ref ex, showMessage);
					outDataTable = null;
				}
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			finally
			{
				// Because ReTryConnection takes conn by ref, conn may now be the replacement
				// connection, and that is the one closed and disposed here.
				if (conn.State != ConnectionState.Closed)
				{
					conn.Close();
				}
				conn.Dispose();
				conn = null;
				adapter.Dispose();
				dataSet.Dispose();
			}
			return outDataTable;
		}

		/// <summary>
		/// Closes the given connection, replaces the caller's variable through ref with a new
		/// OleDbConnection and tries to open it. Any exception is only recorded in the VB project
		/// error state and is not passed on to the caller.
		/// </summary>
		private static void ReTryConnection(ref OleDbConnection dbConnection)
		{
			try
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				if (dbConnection.State != ConnectionState.Closed)
				{
					dbConnection.Close();
				}
				dbConnection = null;
				dbConnection = new OleDbConnection();
				dbConnection.Open();
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
			}
		}

		/// <summary>
		/// Reads every row of SQL Server's sys.all_objects catalog view, ordered by type
		/// description and then name. On any failure it logs and returns null, with no retry.
		/// </summary>
		internal static System.Data.DataTable ReadAllSQLSchemaObjects(string connString)
		{
			System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter();
			System.Data.DataSet dataSet = new System.Data.DataSet();
			System.Data.DataTable outDataTable = new System.Data.DataTable();
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString);
			string selectQry = "SELECT * FROM [sys].[all_objects] ORDER BY [type_desc] ASC, [name] ASC";
			try
			{
				conn.Open();
				if (conn != null)
				{
					adapter = new System.Data.OleDb.OleDbDataAdapter(selectQry, conn);
					_ = adapter.Fill(dataSet);
					if (dataSet.Tables.Count > 0)
					{
						outDataTable = dataSet.Tables[0];
					}
				}
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, false, "ReadAllSQLSchemaObjects:\r\n(QRY: " + selectQry + ")");
				outDataTable = null;
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			finally
			{
				if (conn.State != ConnectionState.Closed)
				{
					conn.Close();
				}
				conn.Dispose();
				conn = null;
				adapter.Dispose();
				dataSet.Dispose();
			}
			return outDataTable;
		}

		/// <summary>
		/// Binds one parameter per non-empty name in fldNames to updateQry, such as the text
		/// CreateUpdateQuery builds, runs it once and returns the affected row count. Names and
		/// types are pipe-separated and paired by index, so fldTypes needs at least as many entries
		/// as fldNames.
		/// </summary>
		internal static int SaveDataRow(ref System.Data.DataRow dRow, string connString, string updateQry, string fldNames, string fldTypes, bool isSQL, bool isNewData, bool showMessages = true)
		{
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString);
			string[] nameAry = fldNames.Split(new char[1] { '|' });
			string[] typeAry = fldTypes.Split(new char[1] { '|' });
			int recCnt = 0;
			try
			{
				conn.Open();
				if (conn != null)
				{
					System.Data.OleDb.OleDbCommand myCommand = new System.Data.OleDb.OleDbCommand(updateQry, conn);
					myCommand.CommandType = System.Data.CommandType.Text;
					int upperIdx = nameAry.GetUpperBound(0);
					// OLE DB text commands match ? markers by position, not by parameter name, so
					// parameters are added here in the same order as the fields in updateQry.
					for (int i = 0; i <= upperIdx; i = checked(i + 1))
					{
						if (nameAry[i].Length > 0)
						{
							string fldType = typeAry[i];
							if (Operators.CompareString(fldType, mData.FLDTYPE_IMAGE, false) == 0)
							{
								// For SQL sources an image is sent as a VarBinary parameter sized
								// to its byte length, and a DBNull cell sends a null array with
								// size 0. Other sources pass the raw cell value.
								if (isSQL)
								{
									int imgSize = 0;
									byte[] imgArray = null;
									if (!RuntimeHelpers.GetObjectValue(dRow[nameAry[i]]).Equals(System.DBNull.Value))
									{
										imgArray = (byte[])dRow[nameAry[i]];
										imgSize = imgArray.Length;
									}
									myCommand.Parameters.Add(nameAry[i], System.Data.OleDb.OleDbType.VarBinary, imgSize).Value = imgArray;
									imgArray = null;
								}
								else
								{
									_ = myCommand.Parameters.AddWithValue(nameAry[i], RuntimeHelpers.GetObjectValue(dRow[nameAry[i]]));
								}
							}
							else if (dRow.Table.Columns.Contains(nameAry[i]))
							{
								// Text and memo fields turn null or DBNull into an empty string,
								// so these fields never send a database null.
								if (Operators.CompareString(fldType, mData.FLDTYPE_VARCHAR, false) == 0 || Operators.CompareString(fldType, mData.FLDTYPE_MEMO, false) == 0)
								{
									string currVal = "";
									if (dRow[nameAry[i]] != null && !RuntimeHelpers.GetObjectValue(dRow[nameAry[i]]).Equals(System.DBNull.Value))
									{
										currVal = dRow[nameAry[i]].ToString();
									}
									_ = myCommand.Parameters.AddWithValue(nameAry[i], currVal);
								}
								else
								{
									_ = myCommand.Parameters.AddWithValue(nameAry[i], RuntimeHelpers.GetObjectValue(dRow[nameAry[i]]));
								}
							}
							else
							{
								// A field missing from the row's table still gets a value, so the
								// parameter positions stay aligned: 0 for the numeric types,
								// DBNull for dates and an empty string otherwise.
								if (Operators.CompareString(fldType, mData.FLDTYPE_BIGINT, false) == 0 || Operators.CompareString(fldType, mData.FLDTYPE_INT, false) == 0 || Operators.CompareString(fldType, mData.FLDTYPE_NUMERIC, false) == 0 || Operators.CompareString(fldType, mData.FLDTYPE_DECIMAL, false) == 0)
								{
									_ = myCommand.Parameters.AddWithValue(nameAry[i], 0);
								}
								else if (Operators.CompareString(fldType, mData.FLDTYPE_DATE, false) == 0)
								{
									_ = myCommand.Parameters.AddWithValue(nameAry[i], System.DBNull.Value);
								}
								else
								{
									_ = myCommand.Parameters.AddWithValue(nameAry[i], "");
								}
							}
						}
					}
					int affected = myCommand.ExecuteNonQuery();
					// Only positive counts are added. A -1 from a statement that reports no row
					// count leaves recCnt at 0.
					if (affected > 0)
					{
						recCnt = checked(recCnt + affected);
					}
					myCommand.Dispose();
				}
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				// The first failure is logged without a message and the save runs once more. The
				// counter is checked before recursing, so recursion goes only one level deep, and
				// a retry that returns above -1 resets the counter to 0.
				if (saveRowTryCount < 1)
				{
					mData.WriteToLog(ref ex, false);
					saveRowTryCount = checked(saveRowTryCount + 1);
					recCnt = SaveDataRow(ref dRow, connString, updateQry, fldNames, fldTypes, isSQL, isNewData, showMessages);
					if (recCnt > -1)
					{
						saveRowTryCount = 0;
					}
				}
				else
				{
					// A failure seen while the counter is already 1 or more ends the save with -1
					// and logs with the caller's showMessages setting.
					recCnt = -1;
					mData.WriteToLog(ref ex, showMessages);
				}
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			finally
			{
                nameAry = null;
                typeAry = null;
				if (conn.State != ConnectionState.Closed)
				{
					conn.Close();
				}
				conn.Dispose();
			}
			return recCnt;
		}

		/// <summary>
		/// Saves each row of thisTbl by running updateQry once per row over one open connection,
		/// and returns how many rows affected at least one record. A failed row is logged with its
		/// position and optional key and nav values, and the loop goes on. The caller's table is
		/// changed: columns not named in fldNames are removed from it.
		/// </summary>
		internal static int SaveDataTable(ref System.Data.DataTable thisTbl, string connString, string updateQry, string tableName, string fldNames, string fldTypes, bool isSQL, bool isNewData, bool showProgressBar = true, string keyFldName = "", string navFldName = "")
		{
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString);
			string[] nameAry = fldNames.Split(new char[1] { '|' });
			string[] typeAry = fldTypes.Split(new char[1] { '|' });
			int recCnt = 0;
			int rowNumber = 0;
			string recordCt = "0";
			int j = 0;
			try
			{
				conn.Open();
				if (conn != null && thisTbl != null)
				{
					int upperIdx = nameAry.GetUpperBound(0);
					// Names and types of fields the table lacks are blanked rather than removed,
					// which keeps the two arrays index-aligned; blank entries bind no parameter
					// below.
					for (j = 0; j <= upperIdx; j = checked(j + 1))
					{
						if (!thisTbl.Columns.Contains(nameAry[j]))
						{
							nameAry[j] = "";
							typeAry[j] = "";
						}
					}
					// The key and nav names are only used in the failure log, so a missing one is
					// cleared and does not stop the save.
					if (keyFldName.Length > 0 && !thisTbl.Columns.Contains(keyFldName))
					{
						keyFldName = "";
					}
					if (navFldName.Length > 0 && !thisTbl.Columns.Contains(navFldName))
					{
						navFldName = "";
					}
					// Columns are walked from the end so that RemoveAt does not shift the indexes
					// still to be visited.
					for (j = checked(thisTbl.Columns.Count - 1); j >= 0; j = checked(j + -1))
					{
						if (!((IEnumerable<string>)nameAry).Contains(thisTbl.Columns[j].ColumnName))
						{
							thisTbl.Columns.RemoveAt(j);
						}
					}
					// The row total is fixed before the loop and used in the "n of total" progress
					// text.
					recordCt = thisTbl.Rows.Count.ToString();
					IEnumerator rowEnumerator = null;
					try
					{
						rowEnumerator = thisTbl.Rows.GetEnumerator();
						while (rowEnumerator.MoveNext())
						{
							System.Data.DataRow thisRow = (System.Data.DataRow)rowEnumerator.Current;
							if (showProgressBar)
							{
								rowNumber = checked(rowNumber + 1);
								mData.ShowProgressBar(tableName + ": " + rowNumber + " of " + recordCt + "...");
							}
							// Each row gets its own command with fresh parameters, and all of them
							// share conn.
							System.Data.OleDb.OleDbCommand myCommand = new System.Data.OleDb.OleDbCommand(updateQry, conn);
							myCommand.CommandType = System.Data.CommandType.Text;
							int rowUpperIdx = nameAry.GetUpperBound(0);
							j = 0;
							while (j <= rowUpperIdx)
							{
								if (nameAry[j].Length > 0)
								{
									string fldType = typeAry[j];
									if (Operators.CompareString(fldType, mData.FLDTYPE_IMAGE, false) == 0)
									{
										// SQL sources send images as a VarBinary parameter sized
										// to the byte count, with a null array for DBNull, as
										// SaveDataRow does.
										if (isSQL)
										{
											int imgSize = 0;
											byte[] imgArray = null;
											if (!RuntimeHelpers.GetObjectValue(thisRow[nameAry[j]]).Equals(System.DBNull.Value))
											{
												imgArray = (byte[])thisRow[nameAry[j]];
												imgSize = imgArray.Length;
											}
											myCommand.Parameters.Add(nameAry[j], System.Data.OleDb.OleDbType.VarBinary, imgSize).Value = imgArray;
											imgArray = null;
										}
										else if (Operators.CompareString(typeAry[j], mData.FLDTYPE_VARCHAR, false) == 0)
										{
											string strVal = thisRow[nameAry[j]].ToString();
											int fldSize = thisTbl.Columns[nameAry[j]].MaxLength;
											if (fldSize > 0)
											{
												if (strVal.Length > fldSize)
												{
													strVal = strVal.Substring(0, fldSize);
													_ = myCommand.Parameters.AddWithValue(nameAry[j], strVal);
												}
											}
											else
											{
												_ = myCommand.Parameters.AddWithValue(nameAry[j], RuntimeHelpers.GetObjectValue(thisRow[nameAry[j]]));
											}
										}
										else
										{
											_ = myCommand.Parameters.AddWithValue(nameAry[j], RuntimeHelpers.GetObjectValue(thisRow[nameAry[j]]));
										}
									}
									else if (thisRow.Table.Columns.Contains(nameAry[j]))
									{
										// Other fields present in the table bind their raw cell
										// value, DBNull included; unlike SaveDataRow, text values
										// are not turned into empty strings here.
										_ = myCommand.Parameters.AddWithValue(nameAry[j], RuntimeHelpers.GetObjectValue(thisRow[nameAry[j]]));
									}
									else
									{
										if (Operators.CompareString(fldType, mData.FLDTYPE_VARCHAR, false) == 0 || Operators.CompareString(fldType, mData.FLDTYPE_MEMO, false) == 0)
										{
											string currVal = "";
											if (thisRow[nameAry[j]] != null && !RuntimeHelpers.GetObjectValue(thisRow[nameAry[j]]).Equals(System.DBNull.Value))
											{
												currVal = thisRow[nameAry[j]].ToString();
											}
											_ = myCommand.Parameters.AddWithValue(nameAry[j], currVal);
										}
										else if (Operators.CompareString(fldType, mData.FLDTYPE_BIGINT, false) == 0 || Operators.CompareString(fldType, mData.FLDTYPE_INT, false) == 0 || Operators.CompareString(fldType, mData.FLDTYPE_NUMERIC, false) == 0 || Operators.CompareString(fldType, mData.FLDTYPE_DECIMAL, false) == 0)
										{
											_ = myCommand.Parameters.AddWithValue(nameAry[j], 0);
										}
										else if (Operators.CompareString(fldType, mData.FLDTYPE_DATE, false) == 0)
										{
											_ = myCommand.Parameters.AddWithValue(nameAry[j], System.DBNull.Value);
										}
										else
										{
											_ = myCommand.Parameters.AddWithValue(nameAry[j], "");
										}
									}
								}
								checked
								{
									++j;
								}
							}
							// ExecuteCommandText catches exceptions and returns an empty string
							// only when the command affected at least one row, so a row whose
							// update matched nothing counts as failed, not saved.
							string sqlError = ExecuteCommandText(ref myCommand);
							if (sqlError.Length == 0)
							{
								recCnt = checked(recCnt + 1);
							}
							else
							{
								// The key and nav fields already start with "; ", so a failed row
								// logs as "IDX: 3; ; KEY: 17; " with doubled separators. rowNumber only
								// advances when showProgressBar is true; with the bar off every
								// failure reports IDX: 0.
								sqlError = "IDX: " + rowNumber + "; " + ((keyFldName.Length > 0) ? ("; KEY: " + thisRow[keyFldName].ToString() + "; ") : "") + ((navFldName.Length > 0) ? ("; ID: " + thisRow[navFldName].ToString() + "; ") : "") + "\r\n" + sqlError;
								mData.WriteErrorLog(sqlError, "OLEDBSaveDataTable Failed.", false);
							}
							myCommand.Dispose();
						}
					}
					finally
					{
						if (rowEnumerator is System.IDisposable)
						{
							(rowEnumerator as System.IDisposable).Dispose();
						}
					}
				}
			}
			catch (System.Exception ex)
            {
				// An exception outside the per-row execution, such as a failed Open or a bad
				// column lookup, ends the loop, and recCnt still returns the rows saved before it.
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				mData.WriteToLog(ref ex, false);
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				}
			finally
			{
				// The progress bar is cleared with an empty string even when the save failed.
				if (showProgressBar)
				{
					mData.ShowProgressBar("");
				}
                nameAry = null;
                typeAry = null;
				if (conn.State != ConnectionState.Closed)
				{
					conn.Close();
				}
				conn.Dispose();
			}
			return recCnt;
		}

		/// <summary>
		/// Runs the command and returns an empty string when at least one row was affected.
		/// Otherwise it returns a message holding the row count, or the command text, exception
		/// message and full exception text, so callers test the returned length instead of
		/// catching.
		/// </summary>
		private static string ExecuteCommandText(ref System.Data.OleDb.OleDbCommand myCommand)
		{
			string outString = "";
			int recCnt = 0;
			try
			{
				recCnt = myCommand.ExecuteNonQuery();
				if (recCnt < 1)
				{
					outString = "ExecuteCommandText Returned " + recCnt + ": " + myCommand.CommandText;
				}
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				outString = "ExecuteCommandText Failed: " + myCommand.CommandText + ".  " + ex.Message + " / " + ex.ToString();
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			return outString;
		}

		/// <summary>
		/// Builds parameterized SQL from a pipe-separated field list, one ? per entry. For fldNames
		/// "A|B|C" and table T, an insert gives "INSERT INTO T (A, B, C) VALUES (?, ?, ?);" and an
		/// update gives "UPDATE T SET A = ?, B = ?, C = ?", plus " WHERE " and whereClause when
		/// whereClause is not empty. If building fails, it logs and returns an empty string.
		/// </summary>
		internal static string CreateUpdateQuery(string whereClause, string tableName, string fldNames, bool isNewRecord)
		{
			string fldList = fldNames.Replace("|", ", ");
			string[] nameAry = fldNames.Split(new char[1] { '|' });
			string thisQry = "";
			int k = 0;
			try
			{
				checked
				{
					if (isNewRecord)
					{
						thisQry = "INSERT INTO " + tableName + " (" + fldList + ") VALUES (";
						int upperIdx = nameAry.GetUpperBound(0);
						for (k = 0; k <= upperIdx; k++)
						{
							thisQry += "?, ";
						}
						// Trim drops the trailing space and TrimEnd the last comma, so "?, ?, ?, "
						// becomes "?, ?, ?".
						thisQry = thisQry.Trim();
						thisQry = thisQry.TrimEnd(',');
						thisQry += ");";
					}
					else
					{
						thisQry = "UPDATE " + tableName + " SET ";
						int upperIdx = nameAry.GetUpperBound(0);
						for (k = 0; k <= upperIdx; k++)
						{
							thisQry = thisQry + nameAry[k] + " = ?, ";
						}
						thisQry = thisQry.Trim();
						thisQry = thisQry.TrimEnd(',');
						if (whereClause.Length > 0)
						{
							thisQry = thisQry + " WHERE " + whereClause;
						}
					}
				}
			}
			catch (System.Exception ex)
            {
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				thisQry = "";
				mData.WriteToLog(ref ex, false);
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				}
			finally
			{
                nameAry = null;
			}
			return thisQry;
		}

		/// <summary>
		/// Runs one statement in a transaction and returns the affected row count, or -1 after
		/// logging. With testQueryOnly the transaction is rolled back, so the count can be read
		/// without keeping the change, except that a count of 9000 or more is committed anyway. SQL
		/// text first has its # delimiters turned into quotes.
		/// </summary>
		internal static int ExecuteUpdateQuery(string connString, string updateQry, bool isSQLQry, bool testQueryOnly = false, bool showMessage = true)
		{
			int recCnt = 0;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString);
			System.Data.OleDb.OleDbCommand myCommand = new System.Data.OleDb.OleDbCommand(updateQry, conn);
			try
			{
				if (isSQLQry)
				{
					updateQry = SchemaCleanupDateTags(updateQry);
					myCommand.CommandText = updateQry;
				}
				conn.Open();
				if (conn != null)
				{
					System.Data.OleDb.OleDbTransaction myTrans = myCommand.Transaction = conn.BeginTransaction();
					recCnt = myCommand.ExecuteNonQuery();
					if (recCnt >= 9000)
					{
						testQueryOnly = false;
					}
					if (testQueryOnly)
					{
						myTrans.Rollback();
					}
					else
					{
						myTrans.Commit();
					}
					// ALTER TABLE and DROP TABLE report -1 rows; they are mapped to 1 so that a
					// successful one is not read as the -1 error value.
					if (recCnt == -1 && updateQry.ToUpper().StartsWith("ALTER TABLE") | updateQry.ToUpper().StartsWith("DROP TABLE"))
					{
						recCnt = 1;
					}
				}
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				mData.WriteToLog(ref ex, showMessage, "ExecuteUpdateQuery:\r\n(QRY: " + updateQry + ")");
				recCnt = -1;
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			finally
			{
				if (conn.State == System.Data.ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				myCommand.Dispose();
			}
			return recCnt;
		}

		/// <summary>
		/// Runs each entry of queryAry on one connection, each in its own transaction, and returns
		/// the sum of the positive affected counts. Null and empty entries are skipped but still
		/// advance the progress text. An exception stops the remaining queries and returns -1,
		/// while queries committed before it stay committed.
		/// </summary>
		internal static int ExecuteUpdateQueryArray(string connString, ref string[] queryAry, bool isSQLQry, bool testQueryOnly = false, bool showMessage = true)
		{
			int recCnt = 0;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString);
			int affected = 0;
			int j = 0;
			try
			{
				conn.Open();
				if (conn != null)
				{
					string aryCnt = queryAry.Length.ToString();
					int upperIdx = queryAry.GetUpperBound(0);
					for (j = 0; j <= upperIdx; j = checked(j + 1))
					{
						mData.ShowProgressBar("Running Query #" + checked(j + 1) + " of " + aryCnt + "...");
						if (queryAry[j] == null)
						{
							continue;
						}
						string strQry = queryAry[j];
						if (strQry.Length <= 0)
						{
							continue;
						}
						if (isSQLQry)
						{
							strQry = SchemaCleanupDateTags(strQry);
						}
						System.Data.OleDb.OleDbCommand myCommand = new System.Data.OleDb.OleDbCommand(strQry, conn);
						System.Data.OleDb.OleDbTransaction myTrans = myCommand.Transaction = conn.BeginTransaction();
						affected = myCommand.ExecuteNonQuery();
						// This sets the parameter to false for the rest of the loop, so once any
						// query affects 9000 or more rows, every later query in the array is
						// committed as well.
						if (affected >= 9000)
						{
							testQueryOnly = false;
						}
						if (testQueryOnly)
						{
							myTrans.Rollback();
						}
						else
						{
							myTrans.Commit();
						}
						if (affected > 0)
						{
							recCnt = checked(recCnt + affected);
						}
						myTrans.Dispose();
						myCommand.Dispose();
					}
				}
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				mData.WriteToLog(ref ex, showMessage);
				recCnt = -1;
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			finally
			{
				mData.ShowProgressBar("");
				if (conn.State == System.Data.ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
			}
			return recCnt;
		}

		/// <summary>
		/// Rewrites # delimiters next to a space or a closing parenthesis as single quotes, so "d =
		/// #v# AND" becomes "d = 'v' AND". Each pass works out which text is inside a literal from
		/// the unmodified query, so quotes added by an earlier pass do not shift later passes. On
		/// failure the original text is returned.
		/// </summary>
		private static string SchemaCleanupDateTags(string thisQry)
		{
			string outQry = thisQry;
			try
			{
				if (thisQry.Contains(" #"))
				{
					thisQry = ReplaceOutsideLiterals(thisQry, outQry, " #", " '");
				}
				if (thisQry.Contains("# "))
				{
					thisQry = ReplaceOutsideLiterals(thisQry, outQry, "# ", "' ");
				}
				if (thisQry.Contains("#)"))
				{
					thisQry = ReplaceOutsideLiterals(thisQry, outQry, "#)", "')");
				}
				outQry = thisQry;
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				mData.WriteToLog(ref ex, false);
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			return outQry;
		}

		/// <summary>
		/// Replaces find with repl at each position of original that lies outside single-quoted
		/// text, editing a copy of qry. Indexes taken from original are used directly in the
		/// builder, so find and repl must have the same length and qry the same length as original;
		/// all three calls above use two-character pairs.
		/// </summary>
		private static string ReplaceOutsideLiterals(string qry, string original, string find, string repl)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(qry);
			bool inLiteral = false;
			for (int i = 0; i < original.Length; i++)
			{
				// Each apostrophe toggles the literal state, so a doubled '' inside a literal
				// toggles twice and leaves the state unchanged.
				if (original[i] == '\'')
				{
					inLiteral = !inLiteral;
				}
				else if (!inLiteral && string.CompareOrdinal(original, i, find, 0, find.Length) == 0)
				{
					sb.Remove(i, find.Length).Insert(i, repl);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns true only if connString is non-empty, names a data source and actually opens.
		/// Failures are logged with any password masked by HidePassword.
		/// </summary>
		internal static bool ValidateConnectionString(string connString)
		{
			bool outVal = false;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection();
			try
			{
				if (connString.Length > 0)
				{
					conn = new System.Data.OleDb.OleDbConnection(connString);
					// A string that parses but names no data source returns false without any
					// attempt to open.
					if (conn.DataSource.Length > 0)
					{
						conn.Open();
						outVal = true;
					}
				}
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				outVal = false;
				mData.WriteToLog(ref ex, false, "ValidateSQLConnectionString FAILED!\r\nConnection String = " + HidePassword(connString));
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			finally
			{
				if (conn != null)
				{
					if (conn.State != ConnectionState.Closed)
					{
						conn.Close();
					}
					conn = null;
				}
			}
			return outVal;
		}

		private static string HidePassword(string connString)
		{
			if (connString == null)
			{
				return "";
			}
			// Masks everything after password= or pwd= up to the next semicolon, in any case. "Pwd
			// = x;Data Source=y" becomes "Pwd=*****;Data Source=y", and the key keeps its original
			// spelling.
			return Regex.Replace(connString, "(?i)(password|pwd)\\s*=\\s*[^;]*", "$1=*****");
		}

		/// <summary>
		/// Runs one statement without a transaction and returns its affected count, or -1 after
		/// logging. For the SQLOLEDB or MSOLEDBSQL provider, matched in the connection string in
		/// any case, a -1 count from a statement that reports no rows becomes 0.
		/// </summary>
		internal static int ExecuteSchemaUpdateQuery(string connString, string updateQry, bool showMessage = true)
		{
			int recCnt = 0;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString);
			System.Data.OleDb.OleDbCommand myCmd = new System.Data.OleDb.OleDbCommand(updateQry, conn);
			try
			{
				conn.Open();
				if (conn != null)
				{
					recCnt = myCmd.ExecuteNonQuery();
					if (recCnt == -1 & (connString.ToUpper().Contains("PROVIDER=SQLOLEDB") | connString.ToUpper().Contains("PROVIDER=MSOLEDBSQL")))
					{
						recCnt = 0;
					}
				}
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				recCnt = -1;
				mData.WriteToLog(ref ex, showMessage, "ExecuteSchemaUpdateQuery: \r\n(QRY: " + updateQry + ")");
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			finally
			{
				if (conn.State == System.Data.ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				myCmd.Dispose();
			}
			return recCnt;
		}

		/// <summary>
		/// Scans the OLE DB Tables schema, where the third column holds the table name and the
		/// fourth its type, for a TABLE row whose name matches tableName ignoring case. Rows of
		/// other types, such as views, never match. It returns false on an error as well as when no
		/// table is found.
		/// </summary>
		internal static bool TableExists(string connString, string tableName)
		{
			bool outVal = false;
			System.Data.DataTable schemaTbl = null;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connString);
			try
			{
				conn.Open();
				if (conn != null)
				{
					schemaTbl = conn.GetSchema("Tables");
					IEnumerator rowEnumerator = null;
					try
					{
						rowEnumerator = schemaTbl.Rows.GetEnumerator();
						while (rowEnumerator.MoveNext())
						{
							System.Data.DataRow thisRow = (System.Data.DataRow)rowEnumerator.Current;
							if (Operators.CompareString(thisRow[3].ToString(), "TABLE", false) == 0 && Operators.CompareString(thisRow[2].ToString().ToLower(), tableName.ToLower(), false) == 0)
							{
								outVal = true;
								break;
							}
						}
					}
					finally
					{
						if (rowEnumerator is System.IDisposable)
						{
							(rowEnumerator as System.IDisposable).Dispose();
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				mData.WriteToLog(ref ex, false);
				outVal = false;
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			finally
			{
				if (conn.State == System.Data.ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
			}
			return outVal;
		}

		/// <summary>
		/// Lists the names of the TABLE entries in the OLE DB Tables schema, or returns null after
		/// logging a failure. With cleanupTableNames, a name holding a $ loses every $ and
		/// apostrophe and any trailing underscores: "'My Sheet$'" becomes "My Sheet" and "Data$_"
		/// becomes "Data".
		/// </summary>
		internal static ArrayList TablesReadNames(string connString, bool cleanupTableNames = true)
		{
			ArrayList outVal = null;
			DataTable schemaTbl = null;
			DataRow thisRow = null;
			OleDbConnection conn = new OleDbConnection(connString);
			try
			{
				conn.Open();
				if (conn != null)
				{
					schemaTbl = conn.GetSchema("Tables");
					outVal = new ArrayList();
					IEnumerator rowEnumerator = null;
					try
					{
						rowEnumerator = schemaTbl.Rows.GetEnumerator();
						while (rowEnumerator.MoveNext())
						{
							thisRow = (DataRow)rowEnumerator.Current;
							if (Operators.CompareString(thisRow[3].ToString(), "TABLE", false) == 0)
							{
								string thisTableName = thisRow[2].ToString();
								if (cleanupTableNames && thisTableName.Contains("$"))
								{
									thisTableName = thisTableName.Replace("$", "");
									thisTableName = thisTableName.Replace("'", "");
									if (thisTableName.EndsWith("_"))
									{
										thisTableName = thisTableName.TrimEnd(new char[1] { '_' });
									}
								}
								// Duplicates are checked after cleanup, so two raw names that
								// clean to the same text give one entry. ArrayList.Contains
								// compares strings case-sensitively.
								if (!outVal.Contains(thisTableName))
								{
									outVal.Add(thisTableName);
								}
							}
						}
					}
					finally
					{
						if (rowEnumerator is System.IDisposable)
						{
							(rowEnumerator as System.IDisposable).Dispose();
						}
					}
				}
			}
			catch (System.Exception ex)
            {
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				mData.WriteToLog(ref ex, false);
				outVal = null;
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				}
			finally
			{
				schemaTbl = null;
				thisRow = null;
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
			}
			return outVal;
		}
	}

}
