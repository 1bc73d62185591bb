/*
 * Creates and opens Access database files through OLE DB, and keeps a table's columns in line with
 * pipe-delimited lists of field names, types and lengths. CreateConnectionString picks the Jet 4.0
 * or ACE 12.0 provider. CreateDatabase copies a starter file from the resource folder.
 * ValidateDatabase combines the two: it can create the file first, then returns a connection
 * string that has been validated. ValidateTable and ReadFieldNames both run SELECT TOP 1 to learn
 * a table's columns. Most methods catch exceptions and return an empty string, null or false
 * instead of throwing.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	internal sealed class gDataAccess
	{
		/// <summary>
		/// Counts the retries made by ReadFieldNames and is shared by every call. The catch block
		/// raises it before each retry and sets it back to 0 when a retry succeeds.
		/// </summary>
		private static int readFieldNamesTryCount;

		/// <summary>
		/// The getter reads the stored AccessPassword setting and falls back to
		/// AccessDBPasswordDefault when that setting is empty. The setter ignores an empty value,
		/// so it cannot clear a stored password.
		/// </summary>
		internal static string AccessDBPassword
		{
			get
			{
				string password = Conversions.ToString(mData.ReadSystemSetting("AccessPassword", true));
				if (password.Length == 0)
				{
					password = AccessDBPasswordDefault;
				}
				return password;
			}
			set
			{
				if (value.Length > 0)
				{
					mData.SaveSystemSetting("AccessPassword", value, true);
				}
			}
		}

		/// <summary>
		/// Returns an OLE DB connection string for databaseName. The result is empty when the file
		/// is missing and isNewDatabase is false, when no provider applies, when validation fails,
		/// or when anything throws. For example, app.mdb with the Jet DLL present and a stored
		/// password p gives Provider=Microsoft.Jet.OLEDB.4.0;Data Source=app.mdb;Jet OLEDB:Database
		/// Password=p;.
		/// </summary>
		internal static string CreateConnectionString(string databaseName, string accessPassword = "", bool isNewDatabase = false, bool isDeletingDatabase = false, bool validateConnection = false, bool showMessage = false)
		{
			string connStr = "";
			bool isAceInstalled = gDataAccess.IsAce12ProviderInstalled();
			string prompt = "The Microsoft Access Database Engine is required for this application, but it appears that the data provider is not registered on this computer. Please contact Support for assistance.";
			string aceProvider = "Microsoft.ACE.OLEDB.12.0";
			try
			{
				// The non-short-circuit | tests both sides, so a string is still built for a file
				// that doesn't exist yet when isNewDatabase is true.
				if (File.Exists(databaseName) | isNewDatabase)
				{
					// Only the .mdb extension uses the Jet 4.0 provider, where Windows has it
					// (msjetoledb40.dll in the system folder). Every other extension, including
					// .accdb, goes to ACE 12.0 and needs that provider installed.
					if (databaseName.ToLower().EndsWith(".mdb") && File.Exists(Path.Combine(Environment.SystemDirectory, "msjetoledb40.dll")))
					{
						connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + databaseName + ";";
						// Only the Jet branch falls back to the stored password. The ACE branch
						// adds a password only when the caller passes one.
						if (accessPassword.Length == 0)
						{
							accessPassword = gDataAccess.AccessDBPassword;
						}
						if (accessPassword.Length > 0)
						{
							string connSoFar = connStr;
							connStr = connSoFar + "Jet OLEDB:Database Password=" + accessPassword + ";";
						}
					}
					else if (isAceInstalled)
					{
						if (File.Exists(databaseName) | isNewDatabase)
						{
							// Without a password the ACE string carries Persist Security
							// Info=False. With a password the string is rebuilt and leaves that
							// key out.
							connStr = "Provider=" + aceProvider + ";Data Source=" + databaseName + ";Persist Security Info=False;";
							if (accessPassword.Length > 0)
							{
								connStr = "Provider=" + aceProvider + ";Data Source=" + databaseName + ";Jet OLEDB:Database Password=" + accessPassword + ";";
							}
						}
					}
					else if (showMessage)
					{
						// The message appears only when neither provider applies and showMessage
						// is true; in both cases the result stays empty.
						Interaction.MsgBox(prompt, MsgBoxStyle.OkOnly, "Required Files Not Found");
					}
				}
				// & binds tighter than &&, so this reads as (built & validateConnection) &&
				// !valid. ValidateConnectionString is therefore called only when both are true,
				// and a failed check empties the result.
				if (connStr.Length > 0 & validateConnection && !gDataOLEDB.ValidateConnectionString(connStr))
				{
					connStr = "";
				}
			}
			catch (Exception ex)
			{
				// The exception is not logged, so the caller sees only the empty string.
				ProjectData.SetProjectError(ex);
				connStr = "";
				ProjectData.ClearProjectError();
			}
			return connStr;
		}

		/// <summary>
		/// Looks for ACEOLEDB.DLL in the Common Files\Microsoft Shared folder, or one level below
		/// it, under the x86 Program Files path first and then under the plain one.
		/// </summary>
		private static bool IsAce12ProviderInstalled()
		{
			bool result = false;
			string fileName = "ACEOLEDB.DLL";
			// The ACE provider lives under Common Files\Microsoft Shared, as mData checks.
			result = gDataAccess.FileExistsInFolder("C:\\Program Files (x86)\\Common Files\\Microsoft Shared\\", fileName, true);
			if (!result)
			{
				result = gDataAccess.FileExistsInFolder("C:\\Program Files\\Common Files\\Microsoft Shared\\", fileName, true);
			}
			return result;
		}

		/// <summary>
		/// Returns true when fileName sits directly in folderPath or, if searchSubFolders is set,
		/// in an immediate subfolder; deeper levels are not searched. folderPath needs a trailing
		/// backslash, because the direct check joins the two strings with no separator.
		/// </summary>
		private static bool FileExistsInFolder(string folderPath, string fileName, bool searchSubFolders = true)
		{
			bool result = false;
			int dirIndex = 0;
			try
			{
				if (folderPath.Length > 0 && Directory.Exists(folderPath))
				{
					if (File.Exists(folderPath + fileName))
					{
						result = true;
					}
					else if (searchSubFolders)
					{
						// GetDirectories lists only immediate children, and the loop stops at the
						// first match.
						string[] directories = Directory.GetDirectories(folderPath);
						if (directories != null)
						{
							int upperBound = directories.GetUpperBound(0);
							dirIndex = 0;
							while (dirIndex <= upperBound)
							{
								if (File.Exists(directories[dirIndex] + "\\" + fileName))
								{
									result = true;
									break;
								}
								dirIndex++;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				// Any I/O error, for example while listing subfolders, is logged and yields false.
				mData.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Runs dataQuery through gDataOLEDB.ExecuteReadDataQuery and, when tableName is given,
		/// names the resulting table after it. Returns null when the query throws, and logs the
		/// exception using showMessage.
		/// </summary>
		internal static DataTable ReadDataTable(string connString, string tableName, string dataQuery, bool showMessage = true)
		{
			DataTable dataTable = null;
			try
			{
				dataTable = gDataOLEDB.ExecuteReadDataQuery(connString, dataQuery, showMessage);
				// The non-short-circuit & also evaluates tableName.Length when dataTable is null,
				// so a null tableName throws and lands in the catch.
				if (dataTable != null & tableName.Length > 0)
				{
					dataTable.TableName = tableName;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				dataTable = null;
				mData.WriteToLog(ref ex, showMessage, "");
				ProjectData.ClearProjectError();
			}
			return dataTable;
		}

		/// <summary>
		/// Returns true when either starter file exists in gFiles.ResourceFolder, trying
		/// _accessStarterDatabase first and then _accessStarterDatabase14. Otherwise it reports the
		/// missing file by message box or in the error log.
		/// </summary>
		internal static bool ValidateResourceDB(bool showMessage = false)
		{
			bool result = false;
			string starterPath = gFiles.ResourceFolder + gDataAccess._accessStarterDatabase;
			try
			{
				if (!File.Exists(starterPath))
				{
					starterPath = gFiles.ResourceFolder + gDataAccess._accessStarterDatabase14;
				}
				if (!File.Exists(starterPath))
				{
					// The name shown is the 14 file's, because starterPath was switched to it
					// before this second check.
					string errorMsg = "ERROR: Unable to locate resource file (" + Path.GetFileName(starterPath) + "); please reinstall this application and try again.";
					if (showMessage)
					{
						MessageBox.Show(errorMsg, "Create Access Database Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						gLogs.WriteErrorLog("Create Access Database Error:\r\n" + errorMsg, "", false);
					}
				}
				else
				{
					result = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, false, "");
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Chooses the starter file by extension, so a name containing .accdb uses the 14 starter.
		/// It can create the database, then returns a validated connection string, or an empty
		/// string if the file still doesn't exist.
		/// </summary>
		internal static string ValidateDatabase(string databaseName, string resourceFolder, bool createDBIfNotExist, string databasePwd)
		{
			string result = "";
			string defaultStarterDB = resourceFolder + gDataAccess._accessStarterDatabase;
			if (databaseName.ToLower().Contains(gDataAccess.ACCESS_EXT14))
			{
				defaultStarterDB = resourceFolder + gDataAccess._accessStarterDatabase14;
			}
			try
			{
				if (databasePwd.Length == 0)
				{
					databasePwd = gDataAccess.AccessDBPassword;
				}
				// This short-circuits: when creation isn't requested or the file already exists,
				// CreateDatabase is not called. A failed creation skips ahead to the empty result.
				if (!createDBIfNotExist || File.Exists(databaseName) || gDataAccess.CreateDatabase(databaseName, defaultStarterDB, databasePwd, false))
				{
					if (File.Exists(databaseName))
					{
						// validateConnection is passed as true, so a file that cannot be opened
						// yields an empty string.
						result = gDataAccess.CreateConnectionString(databaseName, "", false, false, true, false);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = "";
				mData.WriteToLog(ref ex, false, "");
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Copies the starter database to databasePath and reports whether that file then exists.
		/// File.Copy does not overwrite, so an existing target throws into the catch and the method
		/// returns false.
		/// </summary>
		internal static bool CreateDatabase(string databasePath, string defaultStarterDB, string accessDBPwd = "", bool showMessages = true)
		{
			bool result = false;
			try
			{
				if (databasePath == null || databasePath.Length == 0)
				{
					if (showMessages)
					{
						MessageBox.Show("ERROR: No database path specified.", "Create Access Database Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					if (gDataAccess.ValidateResourceDB(showMessages))
					{
						// An empty starter path defaults to _accessStarterDatabase in
						// gFiles.ResourceFolder.
						if (defaultStarterDB.Length == 0)
						{
							defaultStarterDB = gFiles.ResourceFolder + gDataAccess._accessStarterDatabase;
						}
						File.Copy(defaultStarterDB, databasePath);
					}
					// This also runs when ValidateResourceDB fails, so a database already at
					// databasePath still counts as success.
					result = File.Exists(databasePath);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				mData.WriteToLog(ref ex, showMessages, "");
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Creates tableName when it is missing and shouldAddTable is true. Otherwise it adds each
		/// listed field not found among the columns, back-filling existing rows. When
		/// removeUnusedFields is true it then drops columns that aren't listed. The lists are
		/// matched by position, so fieldTypes needs at least as many entries as fieldNames. With an
		/// empty connection string nothing runs and the result stays true.
		/// </summary>
		internal static bool ValidateTable(string connectionString, string tableName, string fieldNames, string fieldTypes, string fieldLengths, bool shouldAddTable, bool removeUnusedFields = true)
		{
			bool result = true;
			bool tableExists = true;
			string sql = "";
			string columnDefs = "";
			string name = "";
			string fldType = "";
			string[] fieldNameArr = fieldNames.Split(new char[]
			{
				'|'
			});
			string[] fieldTypeArr = fieldTypes.Split(new char[]
			{
				'|'
			});
			string[] fieldLengthArr = null;
			bool isTableCreated = false;
			string typeDdl = "";
			int num = 0;
			int dropColIndex = 0;
			try
			{
				if (connectionString != null && connectionString.Length != 0)
				{
					if (fieldLengths.Length > 0)
					{
						fieldLengthArr = fieldLengths.Split(new char[]
						{
							'|'
						});
					}
					else
					{
						// Without lengths, an array of nulls the size of fieldNames is made, and
						// the loop below sets every entry to 0.
						fieldLengthArr = new string[fieldNameArr.GetUpperBound(0) + 1];
					}
					int upperBound = fieldLengthArr.GetUpperBound(0);
					num = 0;
					// Clamps each length to the range 0 to 255, and missing or empty entries
					// become 0; for example "300|" gives 255 and 0. A non-numeric entry makes
					// ToInteger throw, and the call returns false.
					while (num <= upperBound)
					{
						if (fieldLengthArr[num] == null)
						{
							fieldLengthArr[num] = "0";
						}
						else if (fieldLengthArr[num].Length == 0)
						{
							fieldLengthArr[num] = "0";
						}
						if (Conversions.ToInteger(fieldLengthArr[num]) <= 0)
						{
							fieldLengthArr[num] = "0";
						}
						if (Conversions.ToInteger(fieldLengthArr[num]) > 255)
						{
							fieldLengthArr[num] = "255";
						}
						num++;
					}
					tableExists = gDataOLEDB.TableExists(connectionString, tableName);
					if (shouldAddTable && !tableExists)
					{
						// The first field becomes the NOT NULL primary key. For example,
						// KeyID|Name with VARCHAR|VARCHAR and 10|50 builds CREATE TABLE T (KeyID
						// VARCHAR (10) NOT NULL PRIMARY KEY, Name VARCHAR (50));.
						name = fieldNameArr[0];
						fldType = gDataAccess.FieldCommandTextForAccess(fieldTypeArr[0], Conversions.ToInteger(fieldLengthArr[0]));
						sql = string.Concat(new string[]
						{
							"CREATE TABLE ",
							tableName,
							" (",
							name,
							" ",
							fldType,
							" NOT NULL PRIMARY KEY, "
						});
						columnDefs = "";
						int upperBound2 = fieldNameArr.GetUpperBound(0);
						num = 1;
						while (num <= upperBound2)
						{
							typeDdl = gDataAccess.FieldCommandTextForAccess(fieldTypeArr[num], Conversions.ToInteger(fieldLengthArr[num]));
							// A field whose type text comes back empty is left out of the
							// statement.
							if (typeDdl.Length > 0)
							{
								columnDefs = string.Concat(new string[]
								{
									columnDefs,
									fieldNameArr[num],
									" ",
									typeDdl,
									", "
								});
							}
							num++;
						}
						// Trim removes the trailing space first, so TrimEnd can then strip the
						// final comma.
						columnDefs = columnDefs.Trim();
						columnDefs = columnDefs.TrimEnd(new char[]
						{
							','
						});
						sql = sql + columnDefs + ");";
						gDataOLEDB.ExecuteSchemaUpdateQuery(connectionString, sql, true);
						isTableCreated = true;
						// A table just built from the list has no extra columns, so the drop step
						// is skipped; dataTable also stays null.
						removeUnusedFields = false;
					}
					DataTable dataTable = null;
					if (!isTableCreated)
					{
						// One row is enough to get the column names, and the match below ignores
						// case.
						dataTable = gDataAccess.ReadDataTable(connectionString, tableName, "SELECT TOP 1 * FROM " + tableName, false);
						int upperBound3 = fieldNameArr.GetUpperBound(0);
						int fieldIndex = 0;
						while (fieldIndex <= upperBound3)
						{
							bool columnExists = false;
							if (dataTable != null)
							{
								int lastColIndex = dataTable.Columns.Count - 1;
								int colIndex = 0;
								while (colIndex <= lastColIndex)
								{
									if (Operators.CompareString(dataTable.Columns[colIndex].ColumnName.ToLower(), fieldNameArr[fieldIndex].ToLower(), false) == 0)
									{
										columnExists = true;
										break;
									}
									colIndex++;
								}
							}
							if (!columnExists)
							{
								fldType = gDataAccess.FieldCommandTextForAccess(fieldTypeArr[fieldIndex], Conversions.ToInteger(fieldLengthArr[fieldIndex]));
								sql = string.Concat(new string[]
								{
									"ALTER TABLE ",
									tableName,
									" ADD ",
									fieldNameArr[fieldIndex],
									" ",
									fldType,
									";"
								});
								gDataOLEDB.ExecuteSchemaUpdateQuery(connectionString, sql, true);
								if (!isTableCreated)
								{
									// Back-fills the new column in 16 passes, one for each leading
									// KeyID character 0-9 and A-F, updating the progress text on
									// each pass. Rows whose KeyID starts with any other character
									// are left untouched, and the table must have a KeyID column.
									num = 0;
									do
									{
										mData.ShowProgressBar("Please wait... updating new field..." + num.ToString() + "+");
										string keyPrefix = num.ToString();
										switch (num)
										{
										case 10:
											keyPrefix = "A";
											break;
										case 11:
											keyPrefix = "B";
											break;
										case 12:
											keyPrefix = "C";
											break;
										case 13:
											keyPrefix = "D";
											break;
										case 14:
											keyPrefix = "E";
											break;
										case 15:
											keyPrefix = "F";
											break;
										}
										// Sets the default value: 0 for FLDTYPE_INT or
										// FLDTYPE_BIGINT, and none for FLDTYPE_DATE or
										// FLDTYPE_IMAGE, which skips the update. Any other type
										// with length 4 gets 'No', and everything else gets the
										// empty literal ''.
										string defaultValue = "''";
										string addedFieldType = fieldTypeArr[fieldIndex];
										if (Operators.CompareString(addedFieldType, mData.FLDTYPE_INT, false) == 0 || Operators.CompareString(addedFieldType, mData.FLDTYPE_BIGINT, false) == 0)
										{
											defaultValue = "0";
										}
										else if (Operators.CompareString(addedFieldType, mData.FLDTYPE_DATE, false) == 0 || Operators.CompareString(addedFieldType, mData.FLDTYPE_IMAGE, false) == 0)
										{
											defaultValue = "";
										}
										else if (Conversions.ToInteger(fieldLengthArr[fieldIndex]) == 4)
										{
											defaultValue = "'No'";
										}
										if (defaultValue.Length > 0)
										{
											sql = string.Concat(new string[]
											{
												"UPDATE ",
												tableName,
												" SET ",
												fieldNameArr[fieldIndex],
												" = ",
												defaultValue,
												" WHERE KeyID LIKE '",
												keyPrefix,
												"%'"
											});
											gDataOLEDB.ExecuteUpdateQuery(connectionString, sql, false, false, false);
										}
										num++;
									}
									while (num <= 15);
								}
								// Clears the progress text once the field is done.
								mData.ShowProgressBar("");
							}
							fieldIndex++;
						}
					}
					// Uses the columns read before any ADD. An existing column whose name,
					// ignoring case, isn't in fieldNames is dropped.
					if (removeUnusedFields && dataTable != null)
					{
						int lastDropColIndex = dataTable.Columns.Count - 1;
						dropColIndex = 0;
						while (dropColIndex <= lastDropColIndex)
						{
							string columnName = dataTable.Columns[dropColIndex].ColumnName;
							if (columnName.Length > 0)
							{
								bool isListed = false;
								int upperBound4 = fieldNameArr.GetUpperBound(0);
								num = 0;
								while (num <= upperBound4)
								{
									if (Operators.CompareString(columnName.ToLower(), fieldNameArr[num].ToLower(), false) == 0)
									{
										isListed = true;
										break;
									}
									num++;
								}
								if (!isListed)
								{
									sql = string.Concat(new string[]
									{
										"ALTER TABLE ",
										tableName,
										" DROP COLUMN ",
										columnName,
										";"
									});
									gDataOLEDB.ExecuteSchemaUpdateQuery(connectionString, sql, true);
								}
							}
							dropColIndex++;
						}
					}
					dataTable = null;
					result = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				mData.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				fieldNameArr = null;
				fieldTypeArr = null;
				fieldLengthArr = null;
			}
			return result;
		}

		/// <summary>
		/// Drops the index named fieldName_IDX on tableName. An exception from the drop, such as a
		/// missing index, is recorded by SetProjectError and is not rethrown.
		/// </summary>
		private static void AccessDeleteIndex(string connString, string tableName, string fieldName)
		{
			int num = 0;
			int num2 = 0;
			try
			{
				ProjectData.ClearProjectError();
				num = -2;
				string sql = "DROP INDEX " + fieldName + "_IDX ON " + tableName;
				gDataOLEDB.ExecuteSchemaUpdateQuery(connString, sql, false);
			}
			catch (Exception ex) when (ex != null && num != 0 && num2 == 0)
			{
				ProjectData.SetProjectError(ex);
			}
			if (num2 != 0)
			{
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Maps a type name to Access DDL. Matches are exact and case-sensitive, and any unmatched
		/// name becomes VARCHAR, with the length in brackets when it is positive. For example,
		/// ("TEXT", 50) gives Memo, ("NVARCHAR", 40) gives VARCHAR (40), and ("varchar", 0) gives
		/// VARCHAR.
		/// </summary>
		internal static string FieldCommandTextForAccess(string fieldType, int fieldLength)
		{
			string result = "";
			try
			{
				if (fieldType == "TEXT")
				{
					result = "Memo";
				}
				else if (fieldType == "INT" || fieldType == "TINYINT" || fieldType == "BIGINT")
				{
					result = "INTEGER";
				}
				else if (fieldType == "FLOAT" || fieldType == "DOUBLE" || fieldType == "CURRENCY" || fieldType == "NUMERIC")
				{
					result = "Double";
				}
				else if (fieldType == "DATETIME")
				{
					result = "DATETIME";
				}
				else if (fieldType == "IMAGE" || fieldType == "BINARY")
				{
					result = "OleObject";
				}
				else
				{
					result = "VARCHAR";
					if (fieldLength > 0)
					{
						result = result + " (" + Conversions.ToString(fieldLength) + ")";
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = "";
				mData.WriteToLog(ref ex, false, "");
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Fills fieldAry with one row per column. The slots hold: [0] the table name used in the
		/// query, [1] the column name, [2] the custom type, [3] the length, [4] the system-type
		/// translation, and [5] "x" when nulls are disallowed. Returns true once the table appears
		/// in gDataOLEDB.TablesReadNames, even if the column read then returns null.
		/// </summary>
		internal static bool ReadFieldNames(ref object[,] fieldAry, string tableName, string connString, bool showMessages = false, bool includeFieldLengths = true)
		{
			bool result = false;
			// Any ".xls" in the connection string, .xlsx included, switches to worksheet naming.
			// Brackets are stripped and $ appended for the lookup, and column names are bracketed.
			bool isExcel = connString.ToLower().Contains(".xls");
			DataTable dataTable = null;
			int colIndex = 0;
			checked
			{
				try
				{
					if (connString != null && connString.Length != 0)
					{
						System.Collections.ArrayList tableNames = gDataOLEDB.TablesReadNames(connString, false);
						if (tableNames != null)
						{
							string lookupName = tableName;
							if (isExcel)
							{
								lookupName = lookupName.TrimStart(new char[]
								{
									'['
								});
								lookupName = lookupName.TrimEnd(new char[]
								{
									']'
								});
								if (!lookupName.EndsWith("$"))
								{
									lookupName += "$";
								}
							}
							// Accepts the name listed either bare or wrapped in single quotes.
							if (tableNames.Contains(lookupName) | tableNames.Contains("'" + lookupName + "'"))
							{
								result = true;
								if (isExcel)
								{
									tableName = gMSExcel.ValidateTableName(tableName);
								}
								else if (tableName.Contains(" ") | tableName.Contains("-") | tableName.Contains("#") | tableName.Contains("$") | tableName.Contains("!"))
								{
									tableName = "[" + tableName + "]";
								}
								dataTable = gDataAccess.ReadDataTable(connString, tableName, "SELECT TOP 1 * FROM " + tableName, false);
								if (dataTable != null)
								{
									fieldAry = new object[dataTable.Columns.Count - 1 + 1, 6];
									int lastColIndex = dataTable.Columns.Count - 1;
									colIndex = 0;
									while (colIndex <= lastColIndex)
									{
										DataColumn dataColumn = dataTable.Columns[colIndex];
										string columnName = dataColumn.ColumnName;
										if (isExcel)
										{
											columnName = "[" + columnName + "]";
										}
										fieldAry[colIndex, 0] = tableName;
										fieldAry[colIndex, 1] = columnName;
										string systemFieldTypeToEvaluate = dataColumn.DataType.ToString();
										fieldAry[colIndex, 2] = mData.TranslateSystemTypeToCustom(systemFieldTypeToEvaluate, false);
										// Only FLDTYPE_VARCHAR columns keep a length. It is 255 by
										// default, or the longest stored value when
										// includeFieldLengths is set and MAX(LEN()) is not null; a
										// longest value of 12 gives 12. Other types get 0.
										int fieldLength = 255;
										if (Operators.ConditionalCompareObjectEqual(fieldAry[colIndex, 2], mData.FLDTYPE_VARCHAR, false))
										{
											if (includeFieldLengths)
											{
												DataTable lengthTable = gData.ReadDataTable(connString, "SELECT MAX(LEN(" + columnName + ")) As Cnt FROM " + tableName, "", tableName, "", "", "", "", "", 0, false);
												if (lengthTable != null && !Convert.IsDBNull(lengthTable.Rows[0]["Cnt"]))
												{
													fieldLength = Conversions.ToInteger(lengthTable.Rows[0]["Cnt"]);
												}
												lengthTable = null;
											}
										}
										else
										{
											fieldLength = 0;
										}
										fieldAry[colIndex, 3] = fieldLength;
										fieldAry[colIndex, 4] = mData.TranslateCustomTypeToSystem(systemFieldTypeToEvaluate, true);
										string requiredMark = string.Empty;
										if (!dataColumn.AllowDBNull)
										{
											requiredMark = "x";
										}
										fieldAry[colIndex, 5] = requiredMark;
										colIndex++;
									}
									result = true;
								}
								dataTable = null;
							}
							else
							{
								result = false;
							}
							tableNames.Clear();
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					// Makes up to five retries by calling itself, counting them in
					// readFieldNamesTryCount. Each retry passes includeFieldLengths as true, and a
					// successful retry sets the count back to 0.
					if (gDataAccess.readFieldNamesTryCount < 5)
					{
						gDataAccess.readFieldNamesTryCount++;
						string prologue = "ReadFieldNames:\r\nUnable to connect to: TBL: " + tableName + "; (TRY#: " + gDataAccess.readFieldNamesTryCount.ToString() + ")";
						mData.WriteToLog(ref ex, false, prologue);
						result = gDataAccess.ReadFieldNames(ref fieldAry, tableName, connString, showMessages, true);
						if (result)
						{
							gDataAccess.readFieldNamesTryCount = 0;
						}
					}
					else
					{
						result = false;
						string prologue2 = "ReadFieldNames:\r\nUnable to connect to: TBL: " + tableName + "; (TRY#: " + gDataAccess.readFieldNamesTryCount.ToString() + ")";
						mData.WriteToLog(ref ex, false, prologue2);
					}
					ProjectData.ClearProjectError();
				}
				finally
				{
					dataTable = null;
				}
				return result;
			}
		}

		/// <summary>
		/// The fallback AccessDBPassword returns when no password is stored.
		/// </summary>
		private static string AccessDBPasswordDefault = "";

		internal static string ACCESS_EXT = ".mdb";

		internal static string ACCESS_EXT14 = ".accdb";

		/// <summary>
		/// Starter database looked up in the resource folder and copied by CreateDatabase.
		/// ValidateDatabase uses the 14 variant for .accdb targets.
		/// </summary>
		internal static string _accessStarterDatabase = "accres.dll";

		internal static string _accessStarterDatabase14 = "accres14.dll";
	}
}
