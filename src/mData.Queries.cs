/*
 * Rewrites SQL query text by splitting it on single spaces, patching tokens and joining it back.
 * It covers date literals, WHERE conditions, extra select columns, GROUP BY, TOP and bracketed
 * table prefixes, and it also reads the table name or field names back out of a query. Three
 * interactive routines sit alongside: a query builder that first builds a connection string, a
 * BDF-to-Excel export, and a data dictionary export of every application table. Each method
 * catches its own exceptions, logs them and returns a fallback value instead of throwing. Keyword
 * matching is mostly case-sensitive, so the helpers expect upper-case keywords with single spaces
 * around them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	static partial class mData
	{
		/// <summary>
		/// Builds month/day/year from the date parts with no zero padding, so single-digit months
		/// and days stay one digit. When includeTypeMarkers is true, it wraps the text in # for
		/// Access or in single quotes for other databases.
		/// </summary>
		internal static string TranslateDateToQueryString(System.DateTime queryDate, bool useAccessFormat, bool includeTypeMarkers = true)
		{
			string rtnDate = "";
			try
			{
				rtnDate = queryDate.Month.ToString() + "/" + queryDate.Day.ToString() + "/" + queryDate.Year.ToString();
				if (includeTypeMarkers)
				{
					if (useAccessFormat)
					{
						// Access date literals are enclosed in # signs.
						rtnDate = rtnDate.TrimStart('#');
						rtnDate = rtnDate.TrimEnd('#');
						rtnDate = "#" + rtnDate + "#";
					}
					else
					{
						// SQL Server and SQLite take dates as quoted string literals.
						rtnDate = rtnDate.TrimStart('\'');
						rtnDate = rtnDate.TrimEnd('\'');
						rtnDate = "'" + rtnDate + "'";
					}
				}
			}
			catch (System.Exception ex)
			{
				// On failure the caller gets an empty string, not a partial date.
				rtnDate = "";
				WriteToLog(ref ex, false, "TranslateDateToQueryString: (DATE: " + queryDate.ToString() + ")");
			}
			return rtnDate;
		}

		/// <summary>
		/// Picks the delimiter from CurrentConnectionString instead of a flag. Text that
		/// Information.IsDate rejects yields an empty string.
		/// </summary>
		internal static string TranslateDateToQueryString(string queryDate)
		{
			// Starts as true for anything that is not SQL Server, then is cleared for SQLite. As a
			// result, only connection strings that are neither get # delimiters.
			bool useAccessFormat = !IsConnStrSQL(CurrentConnectionString);
			string rtnDate = "";
			try
			{
				if (useAccessFormat)
					useAccessFormat = !IsConnStrSQLIte(CurrentConnectionString);

				if (Information.IsDate(queryDate))
				{
					var tmpDate = Conversions.ToDate(queryDate);

					rtnDate = tmpDate.Month.ToString() + "/" + tmpDate.Day.ToString() + "/" + tmpDate.Year.ToString();
					if (useAccessFormat)
					{
						rtnDate = rtnDate.TrimStart('#');
						rtnDate = rtnDate.TrimEnd('#');
						rtnDate = "#" + rtnDate + "#";
					}
					else
					{
						rtnDate = rtnDate.TrimStart('\'');
						rtnDate = rtnDate.TrimEnd('\'');
						rtnDate = "'" + rtnDate + "'";
					}
				}
			}
			catch (System.Exception ex)
			{
				rtnDate = "";
				WriteToLog(ref ex, false, "TranslateDateToQueryString: (DATE: " + queryDate.ToString() + ")");
			}
			return rtnDate;
		}

		/// <summary>
		/// Maps image and LONGVARBINARY column types to VARBINARY(MAX) and passes every other type
		/// through unchanged. The input is upper-cased before comparing, so FLDTYPE_IMAGE only
		/// matches if it is upper case.
		/// </summary>
		internal static string TranslateDataTypeToSQL(string sqlFieldType)
		{
			var rtnStr = sqlFieldType;
			try
			{
				var fldType = sqlFieldType.ToUpper();
				if (fldType == FLDTYPE_IMAGE | fldType == "LONGVARBINARY")
				{
					rtnStr = "VARBINARY(MAX)";
				}
				else
				{
					rtnStr = sqlFieldType;
				}
			}
			catch (System.Exception ex)
			{
				rtnStr = sqlFieldType;
				WriteToLog(ref ex, false, "");
			}
			return rtnStr;
		}

		/// <summary>
		/// Strips table prefixes from words that start with a bracket. For example, "SELECT
		/// [T].[A], [T].[B] FROM [T]" becomes "SELECT [A], [B] FROM [T]". Words such as T.[A] that
		/// lack a leading bracket are left as they are. On error it returns an empty string rather
		/// than the original query.
		/// </summary>
		internal static string RemoveTableNamesFromQuery(string originalQry)
		{
			string rtnQry = originalQry;
			int f = 0;
			try
			{
				if ((originalQry.Length > 0) & originalQry.Contains("]."))
				{
					rtnQry = "";

					{
						// Splitting on single spaces keeps empty tokens for repeated spaces, and
						// Join puts them back, so the spacing is preserved.
						var withBlock = Strings.Split(originalQry, " ");
						int loopTo = Information.UBound(withBlock);
						for (f = 0; f <= loopTo; f++)
						{
							if (withBlock[f].StartsWith("[") & withBlock[f].Contains("]."))
							{
								// Keeps everything after the first "].", including any trailing
								// comma: "[T].[A]," becomes "[A],".
								withBlock[f] = withBlock[f].Substring(withBlock[f].IndexOf("].") + 2);
							}
						}

						rtnQry = string.Join(" ", withBlock);
					}
				}
			}
			catch (System.Exception ex)
			{
				rtnQry = "";
				WriteToLog(ref ex, true, "");
			}
			return rtnQry;
		}

		/// <summary>
		/// Adds a condition ahead of the existing WHERE conditions, or appends a new WHERE clause.
		/// Nothing changes if moreQuery is empty or its exact text already appears in the query.
		/// </summary>
		internal static string InsertAdditionalQry(string currentQuery, string moreQuery)
		{
			var rtnStr = currentQuery;
			int f = 0;
			try
			{
				if ((moreQuery.Length > 0) & !currentQuery.Contains(moreQuery))
				{
					if (currentQuery.Contains(" WHERE "))
					{
						{
							var withBlock = Strings.Split(currentQuery, " ");
							// Scans from the end, so only the last token equal to WHERE is
							// changed. "... WHERE A=1" plus "B=2" gives "... WHERE B=2 AND  A=1",
							// with a double space because the replacement token ends in a space.
							for (f = Information.UBound(withBlock); f >= 0; f += -1)
							{
								if (withBlock[f] == "WHERE")
								{
									withBlock[f] = "WHERE " + moreQuery + " AND ";
									break;
								}
							}

							rtnStr = string.Join(" ", withBlock);
						}
					}
					else
					{
						rtnStr = currentQuery + " WHERE " + moreQuery;
					}
				}
			}
			catch (System.Exception ex)
			{
				rtnStr = currentQuery;
				WriteToLog(ref ex, true, "");
			}
			return rtnStr;
		}

		/// <summary>
		/// Adds extra select-list expressions just before the first FROM token. "SELECT A FROM T"
		/// plus "B*2 AS C" gives "SELECT A, B*2 AS C FROM  T". The query must contain " FROM ", and
		/// moreQuery must not already be in it.
		/// </summary>
		internal static string InsertCalculatedFields(string currentQuery, string moreQuery)
		{
			var rtnStr = currentQuery;
			int f = 0;
			try
			{
				if ((moreQuery.Length > 0) & !currentQuery.Contains(moreQuery) & currentQuery.Contains(" FROM "))
				{
					{
						var withBlock = Strings.Split(currentQuery, " ");
						int loopTo = Information.UBound(withBlock);
						for (f = 0; f <= loopTo; f++)
						{
							if ((withBlock[f].Length > 0) && withBlock[f] == "FROM")
							{
								// The word before FROM gets a comma so the inserted expressions
								// join the existing select list.
								withBlock[f - 1] += ",";
								withBlock[f] = moreQuery + " FROM ";
								break;
							}
						}

						rtnStr = string.Join(" ", withBlock);
					}
				}
			}
			catch (System.Exception ex)
			{
				rtnStr = currentQuery;
				WriteToLog(ref ex, true, "");
			}
			return rtnStr;
		}

		/// <summary>
		/// Adds a GROUP BY clause, prefixing "GROUP BY " when the caller gave only the column list.
		/// It skips the change when the trimmed text already occurs anywhere in the query, even as
		/// a column name.
		/// </summary>
		internal static string InsertGroupByText(string currentQuery, string groupByText)
		{
			var rtnStr = currentQuery;
			try
			{
				groupByText = groupByText.Trim();
				if (groupByText.Length > 0 & !currentQuery.Contains(groupByText))
				{
					if (!currentQuery.Contains(" ORDER BY "))
					{
						if (!groupByText.StartsWith("GROUP BY"))
						{
							rtnStr = currentQuery + " GROUP BY " + groupByText;
						}
						else
						{
							rtnStr = currentQuery + " " + groupByText;
						}
					}
					else
					{
						// With an ORDER BY present, the GROUP BY must go before it. The query is
						// cut at the first " ORDER BY ". For example, "SELECT Dept FROM T ORDER BY
						// Dept" plus "GROUP BY Dept" becomes "SELECT Dept FROM T GROUP BY Dept
						// ORDER BY Dept".
						var firstSection = currentQuery.Substring(0, currentQuery.IndexOf(" ORDER BY ")).Trim();
						// Removing the leading text from the whole query leaves the ORDER BY
						// clause as lastSection.
						var lastSection = currentQuery.Replace(firstSection, "").Trim();
						if (!groupByText.StartsWith("GROUP BY"))
						{
							groupByText = "GROUP BY " + groupByText;
						}

						rtnStr = firstSection + " " + groupByText + " " + lastSection;
					}
				}
			}
			catch (System.Exception ex)
			{
				rtnStr = currentQuery;
				WriteToLog(ref ex, true, "");
			}
			return rtnStr;
		}

		/// <summary>
		/// Returns the first name after the last FROM, or after the last JOIN when returnChildTable
		/// is set, with brackets removed. It returns an empty string when the query is empty, the
		/// keyword is missing, or the keyword sits at position 0.
		/// </summary>
		internal static string ReadTableNameFromQuery(string dataQry, bool returnChildTable = false)
		{
			string rtnStr = "";
			var qryWords = default(string[]);
			string lastTable = "";
			int startPos = 0;
			int f = 0;
			int t = 0;
			try
			{
				if (dataQry.Length > 0)
				{
					lastTable = !returnChildTable ? "FROM" : "JOIN";
					// LastIndexOf is case-sensitive here, while the token compare below
					// upper-cases. A lower-case keyword is therefore never found.
					startPos = dataQry.LastIndexOf(lastTable);
					if (startPos > 0)
					{
						{
							var withBlock = dataQry.Substring(startPos).Split(' ');
							int loopTo = Information.UBound(withBlock);
							for (f = 0; f <= loopTo; f++)
							{
								if (withBlock[f].ToUpper().Trim() == lastTable)
								{
									int loopTo1 = Information.UBound(withBlock);
									for (t = f + 1; t <= loopTo1; t++)
									{
										if (withBlock[t].Trim().Length > 0)
										{
											rtnStr = withBlock[t].Trim();
											// A bracketed name with spaces is split across tokens.
											// It is rebuilt word by word until a token ends in
											// "]": "[Order" plus "Lines]" gives "[Order Lines]",
											// which becomes "Order Lines".
											if (rtnStr.StartsWith("[") & !rtnStr.EndsWith("]"))
											{
												int loopTo2 = Information.UBound(withBlock);
												for (int n = t + 1; n <= loopTo2; n++)
												{
													rtnStr += " " + withBlock[n];
													if (rtnStr.EndsWith("]"))
														break;
												}
											}
											if (rtnStr.StartsWith("[") & rtnStr.EndsWith("]"))
											{
												rtnStr = rtnStr.Replace("[", "");
												rtnStr = rtnStr.Replace("]", "");
											}
											break;
										}
									}
									break;
								}
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				rtnStr = "";
				WriteToLog(ref ex, true, "");
			}
			finally
			{
				qryWords = null;
			}
			return rtnStr;
		}

		/// <summary>
		/// Collects field names from the select list before the last FROM. Names start at index 0,
		/// and if none are found the result is a single empty string. An empty query returns null.
		/// </summary>
		internal static string[] ReadFieldNamesFromQuery(string dataQry, bool includeTableNames = false)
		{
			var rtnNames = default(string[]);
			string lastTable = "";
			int p = 0;
			int i = 0;
			int a = 0;
			int n = 0;
			try
			{
				if (dataQry.Length > 0)
				{
					lastTable = "FROM";
					a = -1;
					rtnNames = new[] { "" };
					p = dataQry.LastIndexOf(lastTable);
					if (p > 0)
					{
						{
							// Cuts one character before FROM to drop the separating space, then
							// tokenizes the select list.
							var withBlock = dataQry.Substring(0, p - 1).Split(' ');
							int loopTo1 = Information.UBound(withBlock);
							for (i = 0; i <= loopTo1; i++)
							{
								string str = withBlock[i].ToUpper().Trim();
								switch (str ?? "")
								{
									// SELECT, TOP, AS and bare operators are never field names.
									case "SELECT":
									case "TOP":
									case "AS":
									case "*":
									case "-":
									case "/":
									case "+":
									{
										str = "";
										break;
									}

									default:
									{
										// Tokens ending in ")" are function calls or expressions
										// and are dropped. A token right after AS is taken
										// verbatim as an alias.
										if (!str.EndsWith(")"))
										{
											if (withBlock[i - 1].ToUpper() == "AS")
											{
												str = withBlock[i];
											}
											else if (str.StartsWith("REPLACE(") | str.StartsWith("(ABS(") | str.StartsWith("ABS(") | str.StartsWith("("))
											{
												str = "";
											}
											else
											{
												// Unbracketed words fall through to the final else
												// and are dropped. Only bracketed names and AS
												// aliases are collected. Positions come from the
												// upper-cased copy, but the substring is taken from
												// the original token to keep its case.
												if (str.Contains(".["))
												{
													str = withBlock[i].Substring(str.IndexOf(".[") + 1);
												}
												else if (str.Contains("[") && !str.StartsWith("["))
												{
													str = withBlock[i].Substring(str.IndexOf("["));
												}
												else if (str.StartsWith("["))
												{
													// A plain bracketed token loses its brackets and
													// trailing comma, so "[Qty]," becomes "Qty".
													str = withBlock[i].Trim().TrimStart('[').TrimEnd(',').TrimEnd(']');
												}
												else
												{
													str = "";
												}
												if (str.EndsWith("]"))
												{
													str = str.TrimEnd(']');
												}
											}
										}

										break;
									}
								}

								if (str.StartsWith("(ABS(") | str.StartsWith("ABS("))
								{
									str = "";
								}

								if (str.Length > 0)
								{
									// Drops literals that are only digits, quotes, parentheses and
									// minus signs, such as '5' or (10).
									string tmpNum = str;
									tmpNum = tmpNum.Replace("'", "");
									tmpNum = tmpNum.Replace("(", "");
									tmpNum = tmpNum.Replace(")", "");
									tmpNum = tmpNum.Replace("-", "");
									for (n = 0; n <= 9; n++)
										tmpNum = tmpNum.Replace(n.ToString(), "");
									if (tmpNum.Length == 0)
									{
										str = "";
									}
								}

								if (str.Length > 0)
								{
									if (str.EndsWith(", "))
									{
										str = str.TrimEnd();
									}
									if (str.EndsWith(","))
									{
										str = str.TrimEnd(',');
									}
									// Unless includeTableNames is set, only the text after the
									// last dot is kept.
									if (!includeTableNames && str.Contains("."))
									{
										str = str.Substring(str.LastIndexOf(".") + 1);
									}
									a += 1;
									// Grows the array by one slot per name; CopyArray preserves
									// the earlier entries.
									rtnNames = (string[])Utils.CopyArray(rtnNames, new string[a + 1]);
									rtnNames[a] = str.Trim();
								}
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				rtnNames = new[] { "" };
				WriteToLog(ref ex, true, "");
			}

			return rtnNames;
		}

		/// <summary>
		/// Inserts TOP n after a leading "SELECT ": "SELECT * FROM T" with 50 gives "SELECT TOP 50
		/// * FROM T". Queries that already use TOP, DISTINCT or a leading aggregate are returned
		/// unchanged, as are queries with leading whitespace or a row count of zero or less.
		/// </summary>
		internal static string AddTOPNumberToQuery(string dataQuery, int numberOfRowsToReturn)
		{
			string rtnStr = dataQuery;
			try
			{
				if (numberOfRowsToReturn > 0 && dataQuery.ToUpper().StartsWith("SELECT ") && !dataQuery.ToUpper().StartsWith("SELECT TOP ") & !dataQuery.ToUpper().StartsWith("SELECT DISTINCT") & !dataQuery.ToUpper().StartsWith("SELECT COUNT") & !dataQuery.ToUpper().StartsWith("SELECT SUM") & !dataQuery.ToUpper().StartsWith("SELECT AVG") & !dataQuery.ToUpper().StartsWith("SELECT AVERAGE") & !dataQuery.ToUpper().StartsWith("SELECT MAX") & !dataQuery.ToUpper().StartsWith("SELECT MIN"))
				{
					dataQuery = dataQuery.Trim();

					// The rest of the query keeps its original case; only the new prefix is upper
					// case.
					rtnStr = "SELECT TOP " + numberOfRowsToReturn.ToString() + " " + dataQuery.Substring("SELECT ".Length);
				}
			}
			catch (System.Exception ex)
			{
				gLogs.WriteToLog(ref ex, false, "");
			}
			return rtnStr;
		}

		/// <summary>
		/// Asks for a data source, remembering the last choice in user preferences, and turns it
		/// into a connection string. SQL sources use the server prompt; file sources use an open
		/// dialog. It then lets the user paste a query, passes it through ShowQueryBuilder and
		/// shows the result in a second editor.
		/// </summary>
		internal static void ReadDataThroughQueryBuilder()
		{
			string curTable = "";
			bool fileBased = false;
			string dlgFilter = "";
			string curImport = "";
			string dataSource = "";
			string connString = "";
			string serverName = "";
			string databaseName = "";
			string userName = "";
			string userPass = "";
			bool integSec = false;
			string colNames = "";
			try
			{
				curImport = gPrefs.UserPrefRead("ReadDataSource", "LastDataSource", false);
				dataSource = gDialogs.ShowListBox(ImportTypesAll, curImport, "Choose Data Source", true, false, false, false);
				if (dataSource.Length == 0)
					return;
				gPrefs.UserPrefSave("ReadDataSource", "LastDataSource", dataSource, false);

				switch (dataSource ?? "")
				{
					// Each file type sets the open-dialog filter. Any type not listed ends the
					// routine.
					case var @case when @case == FileTypeSQLite:
						{
							dlgFilter = gDataSQLite.SQLite_DB_EXT;
							break;
						}

					case var case1 when case1 == FileTypeAccess:
						{
							dlgFilter = ".mdb|.accdb";
							break;
						}

					case var case2 when case2 == FileTypeExcel:
						{
							// Here fileBased is true only when Excel is not enabled; it blocks
							// Excel and CSV reads further down.
							fileBased = !gMSExcel.ExcelIsEnabled;
							dlgFilter = ".xls*";
							break;
						}

					case var case3 when case3 == FileTypeCSV:
						{
							fileBased = !gMSExcel.ExcelIsEnabled;
							dlgFilter = ".csv";
							break;
						}

					case var case4 when case4 == FileTypeBDF:
						{
							dlgFilter = ".bdf";
							break;
						}

					case var case5 when case5 == FileTypeSQL || case5 == FileTypeSQLEXP:
						{
							if (PromptUserForServerInfo(ref serverName, ref databaseName, ref userName, ref userPass, ref integSec, false, true, false))
							{
								dataSource = FileTypeSQL;
								// A server name containing EXPRESS marks the source as the express
								// variant.
								if (serverName.ToUpper().Contains("EXPRESS"))
									dataSource = FileTypeSQLEXP;
								// Server and database are joined with SQL_DELIM, the form that
								// SplitDBServerAndDatabaseName separates again.
								connString = CreateConnectionString(serverName + SQL_DELIM + databaseName, userName, userPass, integSec, false, false, true, false);
								if (connString.Length == 0)
									return;
							}
							else
							{
								return;
							}

							break;
						}

					default:
						{
							return;
						}
				} // /dataSource

				// SQL sources already have a connection string here, so the file dialog is only
				// shown for file types.
				if (fileBased)
				{
					MessageBox.Show("Unable To read data from " + dataSource + ", As this system does Not have an active version Of Microsoft Excel installed, which Is required For this type Of import.", "No Excel Installed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else if (connString.Length == 0)
				{
					string dbFile = gDialogs.ShowOpenDialog("Read Data From...", dlgFilter);
					if (dbFile.Length > 0)
					{
						switch (dataSource ?? "")
						{
							case var case6 when case6 == FileTypeSQLite:
								{
									connString = CreateConnectionString(dbFile, "", gDataSQLite.SQLite_DBPassword, false, false, false, false, true);
									break;
								}

							case var case7 when case7 == FileTypeAccess:
								{
									// Access tries the stored password, then no password, then one
									// typed by the user. If the typed password also fails,
									// connString stays empty and the routine ends quietly.
									connString = CreateConnectionString(dbFile, "", gData.ACCESS_DBPWD, false, false, false, false, true);
									if (connString.Length == 0)
									{
										var newString = CreateConnectionString(dbFile, "", "", false, false, false, false, true);
										connString = newString;
										if (newString.Length == 0)
										{
											if (MessageBox.Show("Unable To read the data from " + dbFile + ". If this database has a password, click 'Yes', then enter the password in the next dialog. Do you want to enter a password for this database?", "Requires Password?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
											{
												return;
											}
											else
											{
												string newPwd = Interaction.InputBox("Enter the Database Password:", "Enter Password", gDataAccess.AccessDBPassword);
												if (newPwd.Length > 0)
												{
													newString = CreateConnectionString(dbFile, "", newPwd, false, false, false, false, true);
													if (newString.Length > 0)
														connString = newString;
												}
											}
										}
									}
									break;
								}

							case var case8 when case8 == FileTypeExcel:
								{
									connString = CreateConnectionString(dbFile, "", "", false, false, false, false, true);
									break;
								}

							case var case9 when case9 == FileTypeBDF:
								{
									connString = CreateConnectionString(dbFile, "", "", false, false, false, false, false);
									break;
								}

							default:
								{
									// CSV and any other type use the file path itself as the
									// connection string.
									connString = dbFile;
									break;
								}
						} // /dataSource
					}
				}

				if (connString.Length > 0)
				{
					string newQry = "";
					string currentVals = "";
					string showVals = "";
					newQry = gDialogs.ShowTextEditor("", true, new Font("Consolas", 10f), Color.MediumBlue.ToArgb(), "Paste Query Text");
					// ShowQueryBuilder returns the edited query through newQry. An empty result
					// skips the second editor.
					ShowQueryBuilder(ref newQry, ref currentVals, ref showVals, dataSource, connString);
					if (newQry.Length > 0)
					{
						newQry = gDialogs.ShowTextEditor(newQry, true, new Font("Consolas", 10f), Color.MediumBlue.ToArgb(), "New Query Text");
					}
				}
			}

			catch (System.Exception ex)
			{
				WriteErrorLog("ReadDataThroughQueryBuilder:\r\n(TBL: " + curTable + "; MSG: " + colNames + "\r\n" + ex.Message + "\r\n" + ex.ToString(), "", false);
			}
		}

		/// <summary>
		/// Exports one table of a BDF data set to a spreadsheet and opens it.
		/// BDFCreateConnectionString turns the chosen file into a directory whose subfolders are
		/// read as tables.
		/// </summary>
		internal static void ReadBDFFiles()
		{
			// The open dialog runs before the try block, so any exception it throws is not logged
			// here.
			string bdfFile = gDialogs.ShowOpenDialog("Open BDF Data File", ".bdf");
			string newFile = "";
			string dataDir = "";
			string excDataExt = gMSExcel.GetExcelExtensionByVersion();
			int f = 0;
			try
			{
				if (bdfFile.Length == 0)
					return;

				bdfFile = gDataBDF.BDFCreateConnectionString(bdfFile, false, false, false, false);
				if (bdfFile.Length > 0)
				{
					string[] bdfFldrs = System.IO.Directory.GetDirectories(bdfFile);
					if (bdfFldrs is object)
					{
						if (bdfFldrs.Length > 0)
						{
							int loopTo = Information.UBound(bdfFldrs);
							for (f = 0; f <= loopTo; f++)
							{
								// Reduces each full folder path to its last segment, which is the
								// table name passed to ReadDataTable.
								bdfFldrs[f] = bdfFldrs[f].Substring(bdfFldrs[f].LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
							}

							// The list is only shown when there is a choice; a single folder is
							// used directly.
							if (bdfFldrs.Length > 1)
							{
								dataDir = gDialogs.ShowListBox(bdfFldrs, "", "Choose Table To Read", false);
							}
							else
							{
								dataDir = bdfFldrs[0];
							}
						}
					}

					if (dataDir.Length > 0)
					{
						newFile = gDialogs.ShowSaveDialog("Save Data As Excel In...", excDataExt, "");
						if (newFile.Length > 0)
						{
							DataTable rtnTable = gData.ReadDataTable(bdfFile, "", "", dataDir);
							if (rtnTable is object)
							{
								f = gMSExcel.ExportDataToSpreadsheet(ref rtnTable, newFile, dataDir);
								if (System.IO.File.Exists(newFile))
								{
									gFiles.LaunchFile(newFile, 0);
								}

								rtnTable = null;
							}
						}
					}

					// Returns here so the invalid-path message appears only when no connection
					// string could be built.
					return;
				}

				MessageBox.Show("Unable to find correct path.", "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (System.Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		/// <summary>
		/// Builds one row per field of every application table from each table's design metadata
		/// and exports the rows to a spreadsheet. Each metadata string is a pipe-delimited list
		/// read by the same index as _fldNames. A list shorter than the names list throws and ends
		/// the whole export through the catch.
		/// </summary>
		internal static void CreateDataDictionary()
		{
			string allTables = gBase.AppAllTables(true);
			var tableList = Strings.Split(allTables, "|");
			DataTable rtnTable = null;
			string curTbl = "";
			// Pipes around the list let Contains match whole field names only.
			string skipFldNames = "|" + SystemFields + "|";
			string curSkipFlds = "";
			string curFldName = "";
			int f = 0;
			int c = 0;
			bool openedNewTbl = false;
			try
			{
				allTables = "";
				rtnTable = CreateEmptyTable(ref _fldNamesEx, ref _fldTypesEx, _tableNameEx, false);
				if (rtnTable is null)
					return;
				int loopTo = Information.UBound(tableList);
				for (f = 0; f <= loopTo; f++)
				{
					if (tableList[f].Length > 0)
					{
						var appTbl = gBase.ReferenceToTableObject(ref openedNewTbl, tableList[f]);
						if (appTbl is object)
						{
							var obj = appTbl;
							obj.InitializeDesign();
							curTbl = obj._tableName;
							// The settings table lists its system fields too; every other table
							// skips them.
							if (curTbl == gBase._tblSysSettings)
							{
								curSkipFlds = "";
							}
							else
							{
								curSkipFlds = skipFldNames;
							}

							var fNames = Strings.Split(obj._fldNames, "|");
							var fTypes = Strings.Split(obj._fldTypes, "|");
							var fFormats = Strings.Split(obj._fldFormats, "|");
							var fLabels = Strings.Split(obj._fldLabels, "|");
							var fLengths = Strings.Split(obj._fldLengths, "|");
							var fReqd = Strings.Split(obj._fldRequired, "|");
							var fVisible = Strings.Split(obj._fldVisible, "|");
							var fCalcs = Strings.Split(obj._fldCalcs, "|");
							var fControls = Strings.Split(obj._fldControls, "|");
							var fButtons = Strings.Split(obj._fldButtons, "|");
							var fWidths = Strings.Split(obj._fldWidths, "|");
							var fGroups = Strings.Split(obj._fldGroups, "|");
							var fSections = Strings.Split(obj._fldSections, "|");
							int loopTo1 = Information.UBound(fNames);
							for (c = 0; c <= loopTo1; c++)
							{
								var curFld = fNames[c];
								if (curFld.Length > 0 & !curSkipFlds.Contains("|" + curFld + "|"))
								{
									var newRow = rtnTable.NewRow();
									newRow["Table_Name"] = curTbl;
									newRow["Field_Order"] = c;
									newRow["Field_Name"] = curFld;
									newRow["Field_Type"] = fTypes[c];
									curFldName = fLabels[c];
									// Grouped labels keep the text before the slash minus one more
									// character, so "Total / Sum" becomes "Total".
									if (fGroups[c].Length > 0 && curFldName.Contains("/"))
									{
										curFldName = curFldName.Substring(0, curFldName.IndexOf("/") - 1).Trim();
									}

									if (curFldName.Length == 0)
									{
										// An empty label falls back to the field name with
										// underscores shown as spaces.
										curFldName = fNames[c].Replace("_", " ");
									}

									newRow["Field_Label"] = curFldName;
									newRow["Field_Length"] = fLengths[c];
									newRow["Field_Format"] = fFormats[c];
									curFldName = "N";
									// Any non-empty required flag counts as required.
									if (fReqd[c].Length > 0)
									{
										curFldName = "Y";
									}

									newRow["Field_Required"] = curFldName;
									curFldName = fVisible[c];
									// Only the codes g and x are translated; other visibility
									// values are written as they are.
									if (curFldName == "g")
									{
										curFldName = "Grid Only";
									}
									else if (curFldName == "x")
									{
										curFldName = "Form & Grid";
									}

									newRow["Field_Visible"] = curFldName;
									newRow["Field_Calc"] = fCalcs[c];
									newRow["Field_Control"] = fControls[c];
									newRow["Field_Buttons"] = fButtons[c];
									newRow["Field_Column_Width"] = fWidths[c];
									newRow["Field_Group"] = fGroups[c];
									newRow["Field_Section"] = fSections[c];
									rtnTable.Rows.Add(newRow);
								}
							}

							fNames = null;
							fTypes = null;
							fFormats = null;
							fLabels = null;
							fLengths = null;
							fReqd = null;
							fVisible = null;
							fGroups = null;
							fCalcs = null;
							fButtons = null;
							fControls = null;
							fWidths = null;
							fSections = null;
							obj = null;
							if (appTbl is object)
							{
								{
									var withBlock1 = curTbl;
									// The settings and security tables stay open; other tables are
									// closed after reading.
									if (withBlock1 != gBase._tblSysSettings && withBlock1 != gBase._tblSysSecurity)
										gBase.CloseAppObject(curTbl);
								}
							}
						}
					}
				}

				if (rtnTable.Rows.Count > 0)
				{
					// A title made from the assembly name is put on the clipboard for the user to
					// paste.
					f = gMSExcel.ExportDataToSpreadsheet(ref rtnTable, "", _tableNameEx, true, true);
					Clipboard.SetText(My.MyProject.Application.Info.AssemblyName + " Table Schema");
					MessageBox.Show("The Title is on the Clipboard.", "Title Copied");
				}
			}
			catch (System.Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
			finally
			{
				tableList = null;
			}
		}

		/// <summary>
		/// Splits "server" + SQL_DELIM + "database" into its two parts in place. Without the
		/// delimiter, both values are left unchanged. It returns false only when an exception
		/// occurs.
		/// </summary>
		internal static bool SplitDBServerAndDatabaseName(ref string databaseName, ref string serverName)
		{
			bool rtnSuccess = true;
			try
			{
				if (databaseName.Contains(SQL_DELIM))
				{
					serverName = databaseName.Substring(0, databaseName.IndexOf(SQL_DELIM));
					databaseName = databaseName.Replace(serverName + SQL_DELIM, "");
				}
			}
			catch (System.Exception ex)
			{
				WriteToLog(ref ex, false, "");
				rtnSuccess = false;
			}
			return rtnSuccess;
		}
	}
}
