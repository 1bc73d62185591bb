/*
 * Searches database tables, and optionally stored attachments, for a text the user enters, without
 * regard to case. CreateTextSearchFilter turns a table's pipe-separated field names, types and
 * lengths into a parenthesized OR of LIKE tests plus a column list. RunTextSearchByTable runs that
 * query on one table and keeps only its navigator columns. RunTextSearch runs it on every table
 * the user may read, checks each returned field in memory and collects one result row per matching
 * field; long attachment text is cut to excerpts by ReadSectionsFromText. Errors are logged and
 * swallowed, and the progress bar is cleared on exit.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	internal sealed class gTextSearch
	{
		/// <summary>
		/// Returns the rows of tableName that hold the text in a searchable column, or null when no
		/// text is entered, no column qualifies or the read fails first. searchText receives the
		/// text actually used, which is prompted for when textToFind is empty.
		/// </summary>
		internal static DataTable RunTextSearchByTable(ref string searchText, string connString, string tableName, string fldNames, string fldTypes, string fldLengths, string navFields, bool returnAllFields = false, string textToFind = "")
		{
			DataTable result = null;
			string whereClause = "";
			string fieldsToRead = "";
			try
			{
				CreateTextSearchFilter(ref searchText, ref whereClause, ref fieldsToRead, ref textToFind, navFields, tableName, fldNames, fldTypes, fldLengths);
				bool readAllColumns = returnAllFields;
				if (readAllColumns)
				{
					// Every column is read, but the WHERE clause still limits the rows to those
					// containing the text.
					fieldsToRead = "*";
				}
				// A table with no VARCHAR or MEMO column able to hold the text gets no WHERE
				// clause and is not queried, so result stays null.
				bool hasFilter = whereClause.Length > 0 & fieldsToRead.Length > 0;
				if (hasFilter)
				{
					mData.ShowProgressBar("Please wait... reading " + tableName + "...");
					string sqlStatement = "SELECT " + fieldsToRead + " FROM " + tableName + " WHERE " + whereClause;
					result = gData.ReadDataTable(connString, sqlStatement, "", tableName, "", "", "", "", "", 0, false);
					bool trimToNavColumns = result != null && result.Rows.Count > 0 && !returnAllFields;
					if (trimToNavColumns)
					{
						// Pipes on both ends let each name match whole: with navFields
						// "KeyID|Title", "|Title|" is found but a column named "Tit" is not.
						navFields = "|" + navFields + "|";
						// Names are gathered first and removed afterwards, because removing
						// columns while indexing over them would shift later indexes and skip
						// columns.
						ArrayList extraColumns = new ArrayList();
						int lastColumnIndex = checked(result.Columns.Count - 1);
						for (int i = 0; i <= lastColumnIndex; i++)
						{
							string columnName = result.Columns[i].ColumnName;
							bool isExtraColumn = !navFields.Contains("|" + columnName + "|");
							if (isExtraColumn)
							{
								extraColumns.Add(columnName);
							}
						}
						bool hasExtraColumns = extraColumns.Count > 0;
						if (hasExtraColumns)
						{
							int lastExtraIndex = checked(extraColumns.Count - 1);
							for (int i = 0; i <= lastExtraIndex; i++)
							{
								// With columns KeyID, Title and Notes and navFields "KeyID|Title",
								// only Notes is removed.
								result.Columns.Remove(extraColumns[i].ToString());
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				// The error is not rethrown, so the caller gets whatever result held when it
				// occurred.
				mData.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				mData.ShowProgressBar("");
			}
			return result;
		}

		/// <summary>
		/// The returned string is empty on every path; matches are shown in a worksheet, or a
		/// message reports none.
		/// </summary>
		internal static string RunTextSearch(bool searchDocuments = false)
		{
			string result = "";
			DataTable resultsTable = null;
			string searchText = "";
			string connString = mData.CurrentConnectionString;
			string fldNames = "KeyID|IsDeleted|Document_ID|Search_For|Search_Results|Table_Name|Field_Name";
			string fldTypes = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|TEXT|VARCHAR|VARCHAR";
			bool isEditor = false;
			bool isOwner = false;
			bool isReader = false;
			string resultsTableName = "Search_Results";
			try
			{
				// An empty entry, as from a cancelled prompt, skips the whole search.
				searchText = Interaction.InputBox("Please enter the text to search for (NOT case-sensitive):", "Enter Text", "", -1, -1);
				bool hasSearchText = searchText.Length > 0;
				if (hasSearchText)
				{
					string[] allTables = gBase.AppAllTables(true).Split(Conversions.ToChar("|"));
					resultsTable = mData.CreateEmptyTable(ref fldNames, ref fldTypes, resultsTableName, false);
					string[] tableNames = allTables;
					foreach (string tableName in tableNames)
					{
						// Empty names, such as from a trailing pipe, are skipped before access is
						// checked.
						bool canReadTable = tableName.Length > 0 && gBase.UserAccessByTable(ref isEditor, ref isOwner, ref isReader, tableName, "");
						if (canReadTable)
						{
							string navFields = "";
							string whereClause = "";
							string sqlFilter = "";
							bool wasInitialized = false;
							// wasInitialized is set by reference and decides below whether this
							// search closes the table object.
							objTbl objTbl = gBase.ReferenceToTableObject(ref wasInitialized, tableName);
							bool hasTableObject = objTbl != null;
							if (hasTableObject)
							{
								string navFld = objTbl._navigatorFld;
								// The text already entered goes in as textToFind, so the filter
								// builder does not prompt again; sqlFilter receives the column
								// list.
								CreateTextSearchFilter(ref navFields, ref whereClause, ref sqlFilter, ref searchText, objTbl._navFlds, tableName, objTbl._fldNames, objTbl._fldTypes, objTbl._fldLengths);
								bool hasFilter = whereClause.Length > 0 & sqlFilter.Length > 0;
								if (hasFilter)
								{
									gWait.ShowProgressBar("Please wait... reading " + tableName + "...");
									string sqlStatement = "SELECT " + sqlFilter + " FROM " + tableName + " WHERE " + whereClause;
									DataTable foundRows = gData.ReadDataTable(connString, sqlStatement, "", tableName, "", "", "", "", "", 0, false);
									// The LIKE filter only narrows the rows; the loop below finds
									// which fields hold the text, lowercasing both sides for a
									// case-insensitive match.
									bool hasFoundRows = foundRows != null && foundRows.Rows.Count > 0;
									if (hasFoundRows)
									{
										int lastRowIndex = checked(foundRows.Rows.Count - 1);
										for (int j = 0; j <= lastRowIndex; j++)
										{
											gWait.ShowProgressBar("Searching Row " + (j + 1).ToString() + " of " + foundRows.Rows.Count.ToString() + "...");
											// KeyID and the navigator field are read by name, so
											// the column list built from _navFlds has to contain
											// them.
											string keyId = foundRows.Rows[j]["KeyID"].ToString();
											string navValue = foundRows.Rows[j][navFld].ToString();
											bool navMatches = navValue.ToLower().Contains(searchText.ToLower());
											if (navMatches)
											{
												DataRow navMatchRow = resultsTable.NewRow();
												navMatchRow["KeyID"] = keyId;
												navMatchRow["IsDeleted"] = "No";
												navMatchRow["Document_ID"] = navValue;
												navMatchRow["Search_For"] = searchText;
												navMatchRow["Search_Results"] = navValue;
												navMatchRow["Table_Name"] = tableName;
												navMatchRow["Field_Name"] = navFld;
												resultsTable.Rows.Add(navMatchRow);
											}
											// Each matching field adds its own result row, so a
											// record with the text in two fields appears twice;
											// Document_ID carries the navigator value to identify
											// the record.
											string[] fieldNames = objTbl._fldNames.Split(Conversions.ToChar("|"));
											foreach (string fieldName in fieldNames)
											{
												bool hasField = foundRows.Columns.Contains(fieldName);
												if (hasField)
												{
													string left = fieldName;
													// KeyID is skipped and the navigator field was
													// checked above, so neither is reported again;
													// CompareString with false compares
													// case-sensitively.
													bool isOtherField = Operators.CompareString(left, mData.FLD_KEYID, false) != 0 && Operators.CompareString(left, navFld, false) != 0;
													if (isOtherField)
													{
														string fieldValue = foundRows.Rows[j][fieldName].ToString();
														bool fieldMatches = fieldValue.ToLower().Contains(searchText.ToLower());
														if (fieldMatches)
														{
															DataRow fieldMatchRow = resultsTable.NewRow();
															fieldMatchRow["KeyID"] = keyId;
															fieldMatchRow["IsDeleted"] = "No";
															fieldMatchRow["Document_ID"] = navValue;
															fieldMatchRow["Search_For"] = searchText;
															fieldMatchRow["Search_Results"] = fieldValue;
															fieldMatchRow["Table_Name"] = tableName;
															fieldMatchRow["Field_Name"] = fieldName;
															resultsTable.Rows.Add(fieldMatchRow);
														}
													}
												}
											}
										}
									}
								}
								// wasInitialized reports whether the table object was already open; only an
								// object opened by this search is closed here.
								bool openedHere = !wasInitialized;
								if (openedHere)
								{
									gBase.CloseAppObject(tableName);
								}
								// This step uses no data from the current table; it runs in
								// whichever table pass reaches it first.
								bool searchAttachments = searchDocuments;
								if (searchAttachments)
								{
									// The attachments are searched once, not once per table.
									searchDocuments = false;
									DataTable attachTable = gBase.ReadTableData(gBase._tblSysAttach, false, 0, "IsDeleted = 'No'", "", false, false);
									bool hasAttachments = attachTable != null && attachTable.Rows.Count > 0;
									if (hasAttachments)
									{
										int docNumber = 1;
										foreach (DataRow attachRow in attachTable.Rows)
										{
											DataRow docRow = attachRow;
											gWait.ShowProgressBar("Searching Documents..." + docNumber.ToString());
											docNumber++;
											foreach (DataColumn attachColumn in attachTable.Columns)
											{
												string columnName = attachColumn.ColumnName;
												string columnText = "";
												string text11 = columnName;
												// Only these three columns and Document are
												// searched; any other attachment column gets empty
												// text and never matches.
												if (Operators.CompareString(text11, "File_Category", false) == 0 | Operators.CompareString(text11, "File_Name", false) == 0 | Operators.CompareString(text11, "File_Description", false) == 0)
												{
													columnText = docRow[columnName].ToString();
												}
												else if (Operators.CompareString(text11, "Document", false) == 0)
												{
													// Past 255 characters the document text is replaced
													// by excerpts around each occurrence, so
													// Search_Results holds excerpts rather than the
													// whole document.
													columnText = gBase.AttachmentsReadTextFromDocument(ref docRow, searchText);
													bool isLongText = columnText.Length > 255;
													if (isLongText)
													{
														columnText = gTextSearch.ReadSectionsFromText(columnText, searchText);
													}
												}
												else
												{
													columnText = "";
												}
												bool textMatches = columnText.Length > 0 && columnText.ToLower().Contains(searchText.ToLower());
												if (textMatches)
												{
													DataRow docMatchRow = resultsTable.NewRow();
													docMatchRow["KeyID"] = docRow["KeyID"].ToString();
													// Display_Value identifies the attachment and
													// Table_Name is the attachment table, so these rows
													// sit beside table matches in one worksheet.
													docMatchRow["Document_ID"] = docRow["Display_Value"].ToString();
													docMatchRow["Search_For"] = searchText;
													docMatchRow["Search_Results"] = columnText;
													docMatchRow["Table_Name"] = gBase._tblSysAttach;
													docMatchRow["IsDeleted"] = "No";
													docMatchRow["Field_Name"] = attachColumn.ColumnName;
													resultsTable.Rows.Add(docMatchRow);
												}
											}
										}
									}
								}
							}
						}
					}
					gWait.ShowProgressBar("");
					bool hasResults = resultsTable.Rows.Count > 0;
					if (hasResults)
					{
						mData.ShowWorksheet(ref resultsTable, "", true, "Search Results for '" + searchText + "'", "");
					}
					else
					{
						MessageBox.Show("No records found for '" + searchText + "'", "No Matches", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = "";
				// An error ends the whole search, and the rows gathered so far are not shown.
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				resultsTable = null;
				gWait.ShowProgressBar("");
			}
			return result;
		}

		/// <summary>
		/// The three pipe-separated lists are read in step by index. textToFind is prompted for
		/// when empty and copied to searchText; if it stays empty, none of the ref outputs change.
		/// </summary>
		private static void CreateTextSearchFilter(ref string searchText, ref string whereClause, ref string fieldsToRead, ref string textToFind, string navFields, string tableName, string fldNames, string fldTypes, string fldLengths)
		{
			string[] fieldNameList = fldNames.Split(Conversions.ToChar("|"));
			string[] fieldTypeList = fldTypes.Split(Conversions.ToChar("|"));
			string[] fieldLengthList = fldLengths.Split(Conversions.ToChar("|"));
			try
			{
				bool promptForText = textToFind.Length == 0;
				if (promptForText)
				{
					textToFind = Interaction.InputBox("Please enter the text to search for (NOT case-sensitive):", "Enter Text", "", -1, -1);
				}
				bool hasText = textToFind.Length > 0;
				if (hasText)
				{
					searchText = textToFind;
					navFields = "|" + navFields + "|";
					// Doubling single quotes keeps a quote in the text from closing the SQL
					// literal; % on both sides matches the text anywhere in the value.
					string likeClause = " LIKE '%" + textToFind.Replace("'", "''") + "%'";
					mData.ShowProgressBar("Please wait... checking " + tableName + "...");
					int upperBound = fieldNameList.GetUpperBound(0);
					for (int i = 0; i <= upperBound; i++)
					{
						string fieldType = fieldTypeList[i];
						bool isVarchar = Operators.CompareString(fieldType, mData.FLDTYPE_VARCHAR, false) == 0;
						if (isVarchar)
						{
							// A VARCHAR column is searched only if its length is numeric and at
							// least the text length, since a shorter column cannot hold it: for a
							// 5-letter text, a length of 3 is skipped.
							bool fitsSearchText = Versioned.IsNumeric(fieldLengthList[i]) && Conversions.ToInteger(fieldLengthList[i]) >= textToFind.Length;
							if (fitsSearchText)
							{
								whereClause = whereClause + fieldNameList[i] + likeClause + " OR ";
								bool isNotNavField = !navFields.Contains("|" + fieldNameList[i] + "|");
								if (isNotNavField)
								{
									fieldsToRead = fieldsToRead + fieldNameList[i] + ", ";
								}
							}
						}
						else
						{
							// MEMO columns are searched whatever their length; columns of any
							// other type are ignored.
							bool isMemo = Operators.CompareString(fieldType, mData.FLDTYPE_MEMO, false) == 0;
							if (isMemo)
							{
								whereClause = whereClause + fieldNameList[i] + likeClause + " OR ";
								bool isNotNavMemo = !navFields.Contains("|" + fieldNameList[i] + "|");
								if (isNotNavMemo)
								{
									fieldsToRead = fieldsToRead + fieldNameList[i] + ", ";
								}
							}
						}
					}
					bool hasWhereClause = whereClause.Length > 0;
					if (hasWhereClause)
					{
						// Trim drops the trailing space so the clause ends in " OR"; cutting two
						// characters removes OR and the next Trim the space before it.
						whereClause = whereClause.Trim();
						bool endsWithOr = whereClause.EndsWith(" OR");
						if (endsWithOr)
						{
							whereClause = whereClause.Substring(0, checked(whereClause.Length - 2)).Trim();
						}
						// For text "ab" over Title and Notes this gives " ( Title LIKE '%ab%' OR
						// Notes LIKE '%ab%' ) ".
						whereClause = " ( " + whereClause + " ) ";
					}
					// Turns "|KeyID|Title|" back into "KeyID, Title".
					navFields = navFields.TrimStart(Conversions.ToChar("|"));
					navFields = navFields.TrimEnd(Conversions.ToChar("|"));
					navFields = navFields.Replace("|", ", ");
					bool hasFieldsToRead = fieldsToRead.Length > 0;
					if (hasFieldsToRead)
					{
						// With Notes also eligible, "KeyID, Title" plus ", Notes, " becomes
						// "KeyID, Title, Notes" after the trims below.
						fieldsToRead = navFields + ", " + fieldsToRead;
					}
					else
					{
						fieldsToRead = navFields;
					}
					fieldsToRead = fieldsToRead.Trim();
					fieldsToRead = fieldsToRead.TrimEnd(Conversions.ToChar(","));
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				mData.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				mData.ShowProgressBar("");
				fieldNameList = null;
				fieldTypeList = null;
				fieldLengthList = null;
			}
		}

		/// <summary>
		/// Keeps, for each case-insensitive occurrence of textToFind, the text from its start up to
		/// but not including the fifth space after it, and joins these with ", ". Returns empty
		/// when there is no occurrence or an error occurs. Example: in "a b foo c d e f g", "foo"
		/// at index 4 gives "foo c d e f".
		/// </summary>
		private static string ReadSectionsFromText(string origText, string textToFind)
		{
			string result = "";
			ArrayList snippets = new ArrayList();
			string joinedSnippets = "";
			try
			{
				while (origText.Length > 0)
				{
					int matchIndex = origText.ToLower().IndexOf(textToFind.ToLower());
					bool noMatch = matchIndex < 0;
					if (noMatch)
					{
						break;
					}
					string fromMatch = origText.Substring(matchIndex);
					string snippet = "";
					int spaceCount = 0;
					int lastCharIndex = fromMatch.Length - 1;
					// Spaces before the fifth stay in the snippet, so it holds the match and up to
					// four more words.
					for (int i = 0; i <= lastCharIndex; i++)
					{
						string currentChar = fromMatch.Substring(i, 1);
						bool isSpace = Operators.CompareString(currentChar, " ", false) == 0;
						if (isSpace)
						{
							spaceCount++;
							bool isFifthSpace = spaceCount == 5;
							if (isFifthSpace)
							{
								break;
							}
						}
						snippet += currentChar;
					}
					bool hasSnippet = snippet.Length > 0;
					if (hasSnippet)
					{
						snippets.Add(snippet);
						// The search resumes after the snippet: in the example 4 + 11 = 15 is
						// under 17, so " g" remains, has no match, and ends the loop.
						bool reachedEnd = origText.Length <= checked(snippet.Length + matchIndex);
						if (reachedEnd)
						{
							break;
						}
						origText = origText.Substring(checked(snippet.Length + matchIndex));
					}
				}
				bool hasSnippets = snippets.Count > 0;
				if (hasSnippets)
				{
					foreach (object obj in snippets)
					{
						string listedSnippet = Conversions.ToString(obj);
						joinedSnippets = joinedSnippets + listedSnippet + ", ";
					}
					joinedSnippets = joinedSnippets.Trim();
					// Trim removes the final space and TrimEnd the final comma.
					origText = joinedSnippets.TrimEnd(Conversions.ToChar(","));
				}
				else
				{
					origText = "";
				}
				result = origText;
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

		private static string _myName = "gTextSearch.";
	}
}
