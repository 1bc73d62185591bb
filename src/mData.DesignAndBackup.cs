/*
 * Copies field values from an outside source (Excel, Access, XML, CSV, SQL Server or SQLite) into
 * rows of an app table, reads a table's field design lists, and backs up or restores the whole
 * database as one zip archive per table folder. The update path picks a table and a source through
 * dialogs, reads the source rows, finds each matching destination row with a filter built from
 * paired field names, and writes converted values back. Backup replicates the current database
 * into a new BDF database, zips each of its folders with the replication package password, and
 * copies those zips and a text manifest into a chosen folder. Restore unzips such archives into a
 * temporary BDF database and replicates the tables they name into the current or a new database.
 * Table objects from ReferenceToTableObject are closed afterwards only when they were not already
 * open, and most failures are logged and turned into a zero or empty result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	static partial class mData
	{
		/// <summary>
		/// Runs the interactive update and returns how many destination rows were saved. Steps run
		/// in a fixed order: pick the table, confirm, pick the source type and file, pick the
		/// source table, pick the field pairs, read the source, then update row by row. Cancelling
		/// at any step returns 0, and the finally block still runs.
		/// </summary>
		internal static int UpdateTableFromLookupSource(string tblToUpdate)
		{
			int returnVal = 0;

			// Set by ReferenceToTableObject to say whether the table was already open, so the
			// finally block only closes a table this method opened.
			bool isOpen = false;

			objTbl tbl = null;

			System.Data.DataTable srcTbl = null;

			string srcSheetTable = "";

			List<string> destFields = new List<string>();

			List<string> sourceFields = new List<string>();

			// Entries in matchFields and updateFields are "x=y" pairs: the part before '=' names a
			// destination field in tbl, and the part after names a column in the source data
			// table.
			List<string> matchFields = new List<string>();

			List<string> updateFields = new List<string>();

			// Holds the destination type of each updateFields entry at the same index, filled once
			// before the row loop.
			List<string> updateFieldsOrigType = new List<string>();

			dlgUpdateFields frm = new dlgUpdateFields();

			string fld = "";

			string fldField = "";

			string dstField = "";

			string filter = "";

			string destFilter = "";

			int i = 0;

			int j = 0;

			int k = 0;

			try
			{
				// An empty table name makes the user pick one from every app table.
				if (tblToUpdate.Length == 0)
				{
					tblToUpdate = gDialogs.ShowListBox(gBase.AppAllTables(true).Split('|'), "", "Choose which table to update", true, false, false, false);
					if (tblToUpdate.Length == 0)
					{
						return returnVal;
					}
				}
				if (MessageBox.Show("This utility will update one or more fields in this table from this database or another source... do you want to continue?", "Run Updater?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return returnVal;
				}
				string dbType = gDialogs.ShowListBox(ImportTypesAll.Split('|'), "", "Choose Source Type", false, false, false, false);
				if (dbType.Length <= 0)
				{
					return returnVal;
				}
				string srvName = "";
				string dbName = "";
				string dbLogin = "";
				string dbPwd = "";
				string winAuth = "";
				if (!BrowseForDataSource(ref dbType, ref srvName, ref dbName, ref dbLogin, ref dbPwd, ref winAuth))
				{
					return returnVal;
				}
				// Builds the connection string from the browsed file or database name; winAuth
				// must be exactly "Yes" to request Windows authentication.
				string connectStr = CreateConnectionString(dbName, dbLogin, dbPwd, Operators.CompareString(winAuth, "Yes", false) == 0, false, false, true, false);
				if (connectStr.Length <= 0)
				{
					return returnVal;
				}
				ArrayList tables = gData.ReadTableNames(connectStr);
				// With one source table it is used directly, with several the user chooses, and
				// with none the method stops.
				if (tables.Count > 1)
				{
					srcSheetTable = gDialogs.ShowListBox(tables, "", "Choose the Source Table", true, false, false, false);
				}
				else if (tables.Count == 1)
				{
					srcSheetTable = tables[0].ToString();
				}
				else
				{
					return returnVal;
				}
				if (srcSheetTable.Length <= 0)
				{
					return returnVal;
				}
				// Column 1 of each row in the returned array holds a source field name.
				object[,] fldData = (object[,])gData.ReadFieldNames(connectStr, srcSheetTable, false);
				if (fldData == null)
				{
					return returnVal;
				}
				int upbnd = fldData.GetUpperBound(0);
				for (i = 0; i <= upbnd; i++)
				{
					sourceFields.Add(fldData[i, 1].ToString());
				}
				tbl = gBase.ReferenceToTableObject(ref isOpen, tblToUpdate);
				if (tbl == null)
				{
					return returnVal;
				}
				// Batch editing is switched on for the whole run and switched off again in the
				// finally block.
				tbl._isBatchEditing = true;
				string[] destFldNames = tbl._fldNames.Split('|');
				upbnd = destFldNames.GetUpperBound(0);
				for (i = 0; i <= upbnd; i++)
				{
					destFields.Add(destFldNames[i].ToString());
				}
				destFldNames = null;
				// The dialog fills the field lists by reference; the SELECT below reads whatever
				// sourceFields holds after it returns.
				if (!frm.ShowUpdateFieldOptions(ref destFields, ref sourceFields, ref matchFields, ref updateFields, ref destFilter, tblToUpdate))
				{
					return returnVal;
				}
				string fldsFromSource = string.Join(", ", sourceFields);
				// Excel sheet names need brackets and a trailing '$': "Sheet1" becomes
				// "[Sheet1$]", "Sheet1$" becomes "[Sheet1$]", and "[Sheet1$]" is left as is.
				if (Operators.CompareString(dbType, FileTypeExcel, false) == 0)
				{
					if (!srcSheetTable.EndsWith("$]"))
					{
						if (!srcSheetTable.EndsWith("$"))
						{
							srcSheetTable = "[" + srcSheetTable + "$]";
						}
						else
						{
							srcSheetTable = "[" + srcSheetTable + "]";
						}
					}
				}
				else if (Operators.CompareString(dbType, FileTypeCSV, false) == 0)
				{
					// A CSV source such as "data.csv" becomes "[data.csv]" so the dot is not read
					// as a qualifier.
					if (!srcSheetTable.EndsWith("]"))
					{
						srcSheetTable = "[" + srcSheetTable + "]";
					}
				}
				string readSql = "SELECT " + fldsFromSource + " FROM " + srcSheetTable;
				// The filter typed in the dialog restricts the source rows read, not the
				// destination rows.
				if (destFilter.Length > 0)
				{
					readSql = readSql + " WHERE " + destFilter;
				}
				srcTbl = gData.ReadDataTable(connectStr, readSql, "", srcSheetTable, "", "", "", "", "", 0, true);
				if (srcTbl != null)
				{
					if (srcTbl.Rows.Count <= 0)
					{
						MessageBox.Show("There are no records in this Source.", "No Data Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return returnVal;
					}
					if (MessageBox.Show("There are " + srcTbl.Rows.Count.ToString() + " records in the Source available to update this table. Do you want to continue?", "Run Update?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// Destination types are looked up once here rather than for every source
						// row.
						int pbnd = updateFields.Count - 1;
						for (j = 0; j <= pbnd; j++)
						{
							fld = updateFields[j].Substring(0, updateFields[j].IndexOf("="));
							fldField = tbl.TypeByFieldName(fld);
							updateFieldsOrigType.Add(fldField);
						}
						int ubnd = srcTbl.Rows.Count - 1;
						for (i = 0; i <= ubnd; i++)
						{
							// One filter is built per source row, joining every match pair with
							// AND.
							filter = "";
							int pbnd2 = matchFields.Count - 1;
							for (k = 0; k <= pbnd2; k++)
							{
								string srcField = matchFields[k].Substring(0, matchFields[k].IndexOf("="));
								dstField = matchFields[k].Substring(matchFields[k].IndexOf("=") + 1);
								// Brackets are removed because the name is used as a DataTable
								// column key, not in SQL.
								bool isBracketed = dstField.StartsWith("[") | dstField.EndsWith("]");
								if (isBracketed)
								{
									dstField = dstField.TrimStart(new char[]
									{
										'['
									});
									dstField = dstField.TrimEnd(new char[]
									{
										']'
									});
								}
								string fldValue = srcTbl.Rows[i][dstField].ToString();
								string fldType = srcTbl.Columns[dstField].DataType.ToString();
								// The source column's .NET type is mapped to an app field type to
								// decide on quoting: a numeric value 42 for pair "CustID=[ID]"
								// gives CustID = 42, while text gives a quoted literal.
								fldType = TranslateCustomTypeToSystem(fldType, false);
								bool isNumericSource = Operators.CompareString(fldType, mData.FLDTYPE_BIGINT, false) == 0 | Operators.CompareString(fldType, mData.FLDTYPE_INT, false) == 0 | Operators.CompareString(fldType, mData.FLDTYPE_NUMERIC, false) == 0 | Operators.CompareString(fldType, mData.FLDTYPE_DECIMAL, false) == 0;
								if (isNumericSource)
								{
									bool filterStarted = filter.Length > 0;
									if (filterStarted)
									{
										filter = filter + " AND " + srcField + " = " + fldValue;
									}
									else
									{
										filter = srcField + " = " + fldValue;
									}
								}
								else
								{
									// Single quotes are doubled so a value such as O'Neil becomes
									// 'O''Neil' inside the filter.
									fldValue = fldValue.Replace("'", "''");
									bool filterStarted = filter.Length > 0;
									if (filterStarted)
									{
										filter = filter + " AND " + srcField + " = '" + fldValue + "'";
									}
									else
									{
										filter = srcField + " = '" + fldValue + "'";
									}
								}
							}
							// With no match pairs the filter is empty and no row is updated; a
							// source row that matches no destination row is skipped without
							// notice.
							bool hasFilter = filter.Length > 0;
							if (hasFilter)
							{
								System.Data.DataRow dr = tbl.ReadDataRowByFilter(filter, false);
								bool isRowFound = dr != null;
								if (isRowFound)
								{
									gWait.ShowProgressBar("Updating row " + (i + 1).ToString() + "...");
									dr.BeginEdit();
									int pbnd3 = updateFields.Count - 1;
									for (j = 0; j <= pbnd3; j++)
									{
										fld = updateFields[j].Substring(0, updateFields[j].IndexOf("="));
										dstField = updateFields[j].Substring(updateFields[j].IndexOf("=") + 1);
										dstField = dstField.TrimStart(new char[]
										{
											'['
										});
										dstField = dstField.TrimEnd(new char[]
										{
											']'
										});
										// The value is read from the source column named after '='
										// and written to the destination field named before it.
										object fldValue2 = RuntimeHelpers.GetObjectValue(srcTbl.Rows[i][dstField]);
										string fldType2 = updateFieldsOrigType[j];
										bool isNumericDest = Operators.CompareString(fldType2, mData.FLDTYPE_BIGINT, false) == 0 || Operators.CompareString(fldType2, mData.FLDTYPE_INT, false) == 0 || Operators.CompareString(fldType2, mData.FLDTYPE_DECIMAL, false) == 0 || Operators.CompareString(fldType2, mData.FLDTYPE_NUMERIC, false) == 0;
										// For numeric destinations, null, DBNull and values that
										// do not parse as numbers all become 0, so "abc" writes 0
										// rather than failing.
										if (isNumericDest)
										{
											bool isNull = fldValue2 == null;
											if (isNull)
											{
												fldValue2 = 0;
											}
											else
											{
												bool isDBNull = fldValue2 == DBNull.Value;
												if (isDBNull)
												{
													fldValue2 = 0;
												}
												else
												{
													bool isNotNumeric = !Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(fldValue2));
													if (isNotNumeric)
													{
														fldValue2 = 0;
													}
												}
											}
											// BIGINT is stored as long and INT as int; any other
											// numeric type is stored as double.
											bool isBigInt = Operators.CompareString(updateFieldsOrigType[j], mData.FLDTYPE_BIGINT, false) == 0;
											if (isBigInt)
											{
												dr[fld] = Conversions.ToLong(fldValue2);
											}
											else
											{
												bool isInt = Operators.CompareString(updateFieldsOrigType[j], mData.FLDTYPE_INT, false) == 0;
												if (isInt)
												{
													dr[fld] = Conversions.ToInteger(fldValue2);
												}
												else
												{
													dr[fld] = Conversions.ToDouble(fldValue2);
												}
											}
										}
										else
										{
											// A date destination gets a converted DateTime when
											// the value parses as a date; otherwise the raw value
											// is assigned unchanged.
											bool isDate = Operators.CompareString(fldType2, mData.FLDTYPE_DATE, false) == 0;
											if (isDate)
											{
												bool parsesAsDate = Information.IsDate(RuntimeHelpers.GetObjectValue(fldValue2));
												if (parsesAsDate)
												{
													fldValue2 = Conversions.ToDate(fldValue2);
												}
												dr[fld] = RuntimeHelpers.GetObjectValue(fldValue2);
											}
											else
											{
												// Any other destination type receives text, with
												// null and DBNull written as an empty string.
												bool isNull = fldValue2 == null;
												if (isNull)
												{
													fldValue2 = "";
												}
												else
												{
													bool isDBNull = fldValue2 == DBNull.Value;
													if (isDBNull)
													{
														fldValue2 = "";
													}
												}
												dr[fld] = fldValue2.ToString();
											}
										}
									}
									dr.EndEdit();
									// Only rows whose save returns a positive result add to the
									// count.
									bool isSaved = tbl.SaveDataRow(ref dr, false, false, true) > 0;
									if (isSaved)
									{
										returnVal++;
									}
								}
							}
						}
					}
				}
				gWait.ShowProgressBar("");
				string resultMsg = "";
				// The summary is shown whenever the flow reaches this point, including when the
				// user declined the row-count prompt.
				if (returnVal == 0)
				{
					resultMsg = "No records were updated in this database.";
				}
				else
				{
					resultMsg = Strings.FormatNumber(returnVal, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + " records were updated in this database.";
				}
				MessageBox.Show(resultMsg, "Update Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				// Any exception is logged and makes the result 0, even if some rows were already
				// saved.
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				returnVal = 0;
				ProjectData.ClearProjectError();
			}
			finally
			{
				gWait.ShowProgressBar("");
				destFields = null;
				sourceFields = null;
				srcTbl = null;
				matchFields = null;
				updateFieldsOrigType = null;
				updateFields = null;
				frm = null;
				// tbl is null when the method returned before the table was referenced, so cleanup
				// only touches a table that was obtained.
				bool hasTable = tbl != null;
				if (hasTable)
				{
					tbl._isBatchEditing = false;
					bool openedHere = !isOpen;
					if (openedHere)
					{
						gBase.CloseAppObject(tblToUpdate);
					}
				}
			}
			return returnVal;
		}

		/// <summary>
		/// Lets the user select the source for the given dbType and stores the chosen file or
		/// database name in dbName. Only dbName is written here; the server, login, password and
		/// authentication values keep what the caller passed.
		/// </summary>
		internal static bool BrowseForDataSource(ref string dbType, ref string srvName, ref string dbName, ref string dbLogin, ref string dbPwd, ref string winAuth)
		{
			bool returnVal = false;
			try
			{
				bool hasType = dbType.Length > 0;
				if (hasType)
				{
					string type = dbType;
					bool isExcel = Operators.CompareString(type, FileTypeExcel, false) == 0;
					if (isExcel)
					{
						dbName = gDialogs.ShowOpenDialog("Choose the Excel Spreadsheet", ".xlsx/.xlsm/.xls", dbName, false);
					}
					else
					{
						bool isAccess = Operators.CompareString(type, FileTypeAccess, false) == 0;
						if (isAccess)
						{
							dbName = gDialogs.ShowOpenDialog("Choose the Access Database", ".mdb/.accdb", dbName, false);
						}
						else
						{
							bool isXml = Operators.CompareString(type, FileTypeXML, false) == 0;
							if (isXml)
							{
								dbName = gDialogs.ShowOpenDialog("Choose the XML File", ".xml", dbName, false);
							}
							else
							{
								bool isCsv = Operators.CompareString(type, FileTypeCSV, false) == 0;
								if (isCsv)
								{
									dbName = gDialogs.ShowOpenDialog("Choose the Comma-Separated Values File", ".csv", dbName, false);
								}
								else
								{
									// Both SQL Server types go through the shared create-or-open
									// dialog instead of a file picker.
									bool isSqlServer = Operators.CompareString(type, FileTypeSQL, false) == 0 || Operators.CompareString(type, FileTypeSQLEXP, false) == 0;
									if (isSqlServer)
									{
										dbName = CreateOrOpenDatabaseByUser(ref dbName, false, false);
									}
									else
									{
										bool isSQLite = Operators.CompareString(type, FileTypeSQLite, false) == 0;
										if (isSQLite)
										{
											dbName = gDialogs.ShowOpenDialog("Choose the SQLLite Database", gDataSQLite.SQLite_DB_EXT, dbName, false);
										}
										else
										{
											// An unrecognised type clears dbName, so the method
											// returns false.
											dbName = "";
										}
									}
								}
							}
						}
					}
				}
				else
				{
					MessageBox.Show("Please choose the Database Type.", "No Type", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				// Success simply means dbName is not empty; with no type given, dbName keeps its
				// incoming value, so a caller's preset name still yields true.
				returnVal = (dbName.Length > 0);
				return returnVal;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				returnVal = false;
				ProjectData.ClearProjectError();
			}
			return returnVal;
		}
	
		/// <summary>
		/// Fills the ref strings with a table's pipe-delimited field names, types, lengths and
		/// formats plus its current filter and sort. With printInfoOnly the lists hold only visible
		/// fields; otherwise they are the table's full stored lists and includeImgFld is ignored.
		/// </summary>
		internal static void DesignInfoByTable(ref string fldNames, ref string fldTypes, ref string fldLengths, ref string fldFormats, ref string currentFilter, ref string sortOrder, ref bool includeImgFld, string tableName, bool printInfoOnly = true)
		{
			bool isOpen = false;

			try
			{
				bool noTableName = tableName.Length <= 0;
				if (!noTableName)
				{
					objTbl tbl = gBase.ReferenceToTableObject(ref isOpen, tableName);
					bool noTable = tbl == null;
					if (!noTable)
					{
						if (printInfoOnly)
						{
							// The five lists are read by the same index, so each must have an
							// entry for every field name.
							string[] fldArr = tbl._fldNames.Split('|');
							string[] typeArr = tbl._fldTypes.Split('|');
							string[] showArr = tbl._fldVisible.Split('|');
							string[] formatArr = tbl._fldFormats.Split('|');
							string[] lenArr = tbl._fldLengths.Split('|');
							int i = 0;
							fldNames = "";
							fldTypes = "";
							fldFormats = "";
							fldLengths = "";
							int upbnd = fldArr.GetUpperBound(0);
							for (i = 0; i <= upbnd; i++)
							{
								// A field counts as visible when its entry in the visibility list
								// is not empty.
								bool isVisible = showArr[i].Length > 0;
								if (isVisible)
								{
									bool includeField = true;
									// Image fields are dropped only when includeImgFld is false.
									bool isExcludedImage = !includeImgFld & Operators.CompareString(typeArr[i], mData.FLDTYPE_IMAGE, false) == 0;
									if (isExcludedImage)
									{
										includeField = false;
									}
									bool isIncluded = includeField;
									if (isIncluded)
									{
										fldNames = fldNames + fldArr[i] + "|";
										fldTypes = fldTypes + typeArr[i] + "|";
										fldFormats = fldFormats + formatArr[i] + "|";
										fldLengths = fldLengths + lenArr[i] + "|";
									}
								}
							}
							// Removes the trailing '|'. If no field was kept the string is empty,
							// Substring throws, and the catch block logs it, leaving the ref lists
							// empty.
							fldNames = fldNames.Substring(0, fldNames.Length - 1);
							fldTypes = fldTypes.Substring(0, fldTypes.Length - 1);
							fldFormats = fldFormats.Substring(0, fldFormats.Length - 1);
							fldLengths = fldLengths.Substring(0, fldLengths.Length - 1);
							fldArr = null;
							typeArr = null;
							formatArr = null;
							lenArr = null;
							showArr = null;
						}
						else
						{
							fldNames = tbl._fldNames;
							fldTypes = tbl._fldTypes;
							fldLengths = tbl._fldLengths;
							fldFormats = tbl._fldFormats;
						}
						// The table reports its current filter and sort order through the two ref
						// arguments.
						tbl.CurrentFilterSort(ref currentFilter, ref sortOrder);
						// The system settings and security tables stay open, as does any table
						// that was open before this call.
						bool shouldClose = Operators.CompareString(tableName, gBase._tblSysSettings, false) != 0 & Operators.CompareString(tableName, gBase._tblSysSecurity, false) != 0 && !isOpen;
						if (shouldClose)
						{
							gBase.CloseAppObject(tableName);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}
	
		/// <summary>
		/// Returns a table's full pipe-delimited field name and type lists through the ref
		/// arguments, leaving them unchanged when the table cannot be referenced.
		/// </summary>
		internal static void DesignFieldsTypesByTable(ref string fldNames, ref string fldTypes, string tableName)
		{
			bool isOpen = false;

			try
			{
				bool hasTableName = tableName.Length > 0;
				if (hasTableName)
				{
					objTbl tbl = gBase.ReferenceToTableObject(ref isOpen, tableName);
					bool hasTable = tbl != null;
					if (hasTable)
					{
						fldNames = tbl._fldNames;
						fldTypes = tbl._fldTypes;
					}
					// The close rule also runs when tbl is null, following the same settings,
					// security and already-open exceptions as DesignInfoByTable.
					bool shouldClose = Operators.CompareString(tableName, gBase._tblSysSettings, false) != 0 & Operators.CompareString(tableName, gBase._tblSysSecurity, false) != 0 && !isOpen;
					if (shouldClose)
					{
						gBase.CloseAppObject(tableName);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
		}
	
		/// <summary>
		/// Backs the current database up into saveToFolder and returns the number of rows
		/// replicated into the intermediate BDF database. That count is returned even if zipping or
		/// copying later fails, since those failures are only logged.
		/// </summary>
		internal static long BackupDatabase(string saveToFolder)
		{
			string newDatabase = "";
			string backupPwd = gReplication._RepPkgPassword;
			string sourceDatabase = CurrentDatabase;
			string whereFilter = "";
			long returnVal = 0L;
			int i = 0;
			try
			{
				// A new BDF database is created or opened as the replication target; an empty name
				// stops the backup.
				newDatabase = gDataBDF.BDFCreateOrOpenDatabase(true, true);
				bool noDatabase = newDatabase.Length == 0;
				if (!noDatabase)
				{
					bool excludeDeleted = MessageBox.Show("Do you want to exclude all Deleted records (IsDeleted = 'Yes')?", "Exclude Deleted Records?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
					if (excludeDeleted)
					{
						// Declining the prompt leaves the filter empty, so deleted records are
						// copied too.
						whereFilter = "IsDeleted = 'No'";
					}
					bool hasDatabase = newDatabase.Length > 0;
					if (hasDatabase)
					{
						returnVal = ReplicateDatabases(ref sourceDatabase, ref newDatabase, true, whereFilter, true, null, "", "", false, false);
						bool hasReplicatedRows = returnVal > 0L;
						if (hasReplicatedRows)
						{
							// The BDF connection string is used as a folder path, and each of its
							// subfolders is zipped separately.
							string[] dirsToZip = System.IO.Directory.GetDirectories(gDataBDF.BDFCreateConnectionString(newDatabase, false, false, false, false));
							ArrayList dirsZipped = new ArrayList();
							bool hasDirs = dirsToZip != null;
							if (hasDirs)
							{
								int upbnd = dirsToZip.GetUpperBound(0);
								i = 0;
								while (i <= upbnd)
								{
									// Appending a separator makes GetDirectoryName return the folder
									// itself, so C:\Db\Orders is zipped to C:\Db\Orders.zip beside
									// it.
									string zipFile = System.IO.Path.GetDirectoryName(dirsToZip[i] + System.IO.Path.DirectorySeparatorChar) + ".zip";
									bool isZipped = gFileZip.CompressFolder(dirsToZip[i], zipFile, backupPwd);
									if (isZipped)
									{
										dirsZipped.Add(zipFile);
									}
									i++;
								}
								// A separator is added so the file names below can be appended
								// directly.
								bool lacksSeparator = !saveToFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString());
								if (lacksSeparator)
								{
									saveToFolder += System.IO.Path.DirectorySeparatorChar;
								}
								bool folderMissing = !System.IO.Directory.Exists(saveToFolder);
								if (folderMissing)
								{
									System.IO.Directory.CreateDirectory(saveToFolder);
								}
								// The manifest name has the month and day each padded to two
								// digits, so month 3 and day 7 give "_0307" after the year.
								string backupFile = saveToFolder + "Backup_" + DateTime.Today.Year.ToString() + "_" + DateTime.Today.Month.ToString().PadLeft(2, '0') + DateTime.Today.Day.ToString().PadLeft(2, '0') + ".txt";
								string packageTables = "";
								// The manifest lists every folder found, while the copy loop below
								// copies only archives that zipped successfully.
								string[] tableFolders = dirsToZip;
								for (i = 0; i < tableFolders.Length; i++)
								{
									string zip = tableFolders[i];
									packageTables = packageTables + System.IO.Path.GetFileName(zip) + ".zip; ";
								}
								packageTables = packageTables.Trim();
								packageTables = packageTables.TrimEnd(new char[]
								{
									';'
								});
								string packageInfo = "Package Date = " + DateTime.Today.ToShortDateString();
								string currentLoginName = "";
								bool noLoginName = currentLoginName.Length == 0;
								if (noLoginName)
								{
									currentLoginName = gUtils.CurrentUserDomainLoginName;
								}
								packageInfo = packageInfo + "\r\nDatabase Owner = " + currentLoginName;
								packageInfo = packageInfo + "\r\nOriginal Database = " + CurrentDatabase + " (" + CurrentDatabaseType + ")";
								packageInfo = packageInfo + "\r\nFiles = " + packageTables;
								System.IO.File.WriteAllText(backupFile, packageInfo);
								// File.Copy is called without overwrite, so an archive already
								// present in saveToFolder throws, the catch logs it, and the
								// remaining archives are not copied.
								int pbnd = dirsZipped.Count - 1;
								i = 0;
								while (i <= pbnd)
								{
									string destFile = saveToFolder + System.IO.Path.GetFileName(Conversions.ToString(dirsZipped[i]));
									System.IO.File.Copy(Conversions.ToString(dirsZipped[i]), destFile);
									i++;
								}
							}
							dirsZipped.Clear();
							dirsToZip = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
			return returnVal;
		}
	
		/// <summary>
		/// Restores zipped tables from restoreFolder and returns the number of rows replicated.
		/// When isNewDatabase is true the user selects the target database and its name is returned
		/// through newDatabase; otherwise the current database receives the rows.
		/// </summary>
		internal static long RestoreDatabase(ref string newDatabase, string restoreFolder, bool isNewDatabase, bool showMessages = true)
		{
			// The folder is read before the try block, so a missing or unreadable folder throws to
			// the caller instead of being logged.
			string[] restoreFiles = System.IO.Directory.GetFiles(restoreFolder);
			string tempDatabase = "";
			string tempFolder = "";
			string msg = "";
			string tables = "|";
			long unzippedCount = 0L;
			long rowsAffected = 0L;
			long totalRowsAffected = 0L;
			string backupPwd = gReplication._RepPkgPassword;
			int i = 0;
			try
			{
				bool hasFiles = restoreFiles != null;
				if (hasFiles)
				{
					// The prompt counts every file in the folder, not only the .zip files handled
					// below.
					bool declined = MessageBox.Show("There are " + restoreFiles.Length.ToString() + " 'Zipped' tables which are available to restore... do you want to continue?", "Restore Database?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes;
					if (!declined)
					{
						// A temporary BDF database serves as the unzip target and then as the
						// replication source.
						tempDatabase = gFiles.CreateTempDirTempFile(".bdf", "RestoreDB", "");
						bool createFailed = !gDataBDF.BDFCreateDatabase(tempDatabase, true, false);
						if (createFailed)
						{
							bool shouldShow = showMessages;
							if (shouldShow)
							{
								MessageBox.Show("Unable to create a temporary folder for unzipping the backup files.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
						}
						else
						{
							tempFolder = gDataBDF.BDFCreateConnectionString(tempDatabase, false, false, true, false);
							i = 0;
							string[] filesInFolder = restoreFiles;
							for (i = 0; i < filesInFolder.Length; i++)
							{
								string restoreFile = filesInFolder[i];
								// The extension check ignores case, so ".ZIP" files are restored
								// too.
								bool isZip = restoreFile.ToLower().EndsWith(".zip");
								if (isZip)
								{
									gWait.ShowProgressBar("Unzipping file # " + (i + 1).ToString() + "...");
									string dbName = System.IO.Path.GetFileNameWithoutExtension(restoreFile);
									// Each archive is unzipped into a subfolder named after the
									// zip file, which becomes a table name, matching the
									// per-folder archives that BackupDatabase writes.
									string unzipFolder = tempFolder + dbName + System.IO.Path.DirectorySeparatorChar;
									bool unzipFailed = !gFileZip.UncompressFolder(restoreFile, unzipFolder, backupPwd);
									if (unzipFailed)
									{
										WriteErrorLog(unzipFolder + " - Unzipping failed!", "", false);
									}
									else
									{
										unzippedCount += 1L;
										// Names are wrapped in '|' when checked so that "Ord" is
										// not taken as already present inside "|Orders|".
										bool isNewTable = !tables.Contains("|" + dbName + "|");
										if (isNewTable)
										{
											tables = tables + dbName + "|";
										}
									}
								}
							}
							gWait.ShowProgressBar("");
							bool anyUnzipped = unzippedCount > 0L;
							if (anyUnzipped)
							{
								string useDatabase = "";
								bool useCurrent = !isNewDatabase;
								if (useCurrent)
								{
									useDatabase = CurrentDatabase;
								}
								else
								{
									// If the user cancels choosing the new database, the method
									// returns 0 before any replication, and the finally block
									// still runs.
									string fileExt = Conversions.ToString(true);
									useDatabase = CreateOrOpenDatabaseByUser(ref fileExt, showMessages, false);
									if (useDatabase.Length == 0)
									{
										return totalRowsAffected;
									}
									newDatabase = useDatabase;
								}
								// Removes the outer separators, so "|Orders|Items|" becomes
								// "Orders|Items" before it is split into the table list.
								tables = tables.Trim(new char[]
								{
									'|'
								});
								string[] restoreTables = tables.Split('|');
								// Only the tables unzipped above are replicated from the temporary
								// database into the target.
								rowsAffected = ReplicateDatabases(ref tempDatabase, ref useDatabase, true, "", isNewDatabase, restoreTables, "", "", false, false);
								restoreTables = null;
								// The error text stays unless replication reports at least one
								// row; if nothing was unzipped, msg keeps its initial empty value.
								msg = "One or more errors occurred during this restore. Please check the logs for more information.";
								bool anyRestored = rowsAffected > 0L;
								if (anyRestored)
								{
									totalRowsAffected += rowsAffected;
									msg = totalRowsAffected.ToString() + " records were successfully restored.";
								}
							}
							gWait.ShowProgressBar("");
							if (showMessages)
							{
								MessageBox.Show(msg, "Restore Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, showMessages, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				restoreFiles = null;
				gWait.ShowProgressBar("");
			}
			// The total is 0 on cancel, on failure, or when nothing was unzipped or replicated.
			return totalRowsAffected;
		}
	}
}
