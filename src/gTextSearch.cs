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
		/// Searches a single table. Unless returnAllFields is set, the returned rows keep only the
		/// navigator columns, so callers get record identities rather than the matched text.
		/// </summary>
		internal static DataTable RunTextSearchByTable(ref string searchText, string connString, string tableName, string fldNames, string fldTypes, string fldLengths, string navFields, bool returnAllFields = false, string textToFind = "")
		{
			DataTable result = null;
			string text = "";
			string text2 = "";
			try
			{
				CreateTextSearchFilter(ref searchText, ref text, ref text2, ref textToFind, navFields, tableName, fldNames, fldTypes, fldLengths);
				bool flag = returnAllFields;
				if (flag)
				{
					// "*" reads every column and also skips the column trimming below.
					text2 = "*";
				}
				bool flag2 = text.Length > 0 & text2.Length > 0;
				if (flag2)
				{
					mData.ShowProgressBar("Please wait... reading " + tableName + "...");
					string sqlStatement = "SELECT " + text2 + " FROM " + tableName + " WHERE " + text;
					result = gData.ReadDataTable(connString, sqlStatement, "", tableName, "", "", "", "", "", 0, false);
					bool flag3 = result != null && result.Rows.Count > 0 && !returnAllFields;
					if (flag3)
					{
						navFields = "|" + navFields + "|";
						// Names are collected first and removed afterwards, because removing
						// columns while looping by index would shift the remaining ones.
						ArrayList arrayList = new ArrayList();
						int num = checked(result.Columns.Count - 1);
						for (int i = 0; i <= num; i++)
						{
							string columnName = result.Columns[i].ColumnName;
							bool flag4 = !navFields.Contains("|" + columnName + "|");
							if (flag4)
							{
								arrayList.Add(columnName);
							}
						}
						bool flag5 = arrayList.Count > 0;
						if (flag5)
						{
							int num2 = checked(arrayList.Count - 1);
							for (int i = 0; i <= num2; i++)
							{
								result.Columns.Remove(arrayList[i].ToString());
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				mData.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				mData.ShowProgressBar("");
			}
			return result;
		}

		/// <summary>
		/// Prompts for text and searches every table the user may access. Each field match becomes
		/// its own result row, so one record can appear several times. The returned string is
		/// always empty; results are shown in a worksheet or a message box instead.
		/// </summary>
		internal static string RunTextSearch(bool searchDocuments = false)
		{
			string result = "";
			DataTable dataTable = null;
			string text = "";
			string text2 = mData.CurrentConnectionString;
			string text3 = "KeyID|IsDeleted|Document_ID|Search_For|Search_Results|Table_Name|Field_Name";
			string fldTypes = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|TEXT|VARCHAR|VARCHAR";
			bool flag = false;
			bool flag2 = false;
			bool flag3 = false;
			string text4 = "Search_Results";
			try
			{
				text = Interaction.InputBox("Please enter the text to search for (NOT case-sensitive):", "Enter Text", "", -1, -1);
				bool flag4 = text.Length > 0;
				if (flag4)
				{
					string[] array = gBase.AppAllTables(true).Split(Conversions.ToChar("|"));
					dataTable = mData.CreateEmptyTable(ref text3, ref fldTypes, text4, false);
					string[] array2 = array;
					foreach (string text5 in array2)
					{
						// Empty names come from a leading, trailing or doubled pipe in the table
						// list.
						bool flag5 = text5.Length > 0 && gBase.UserAccessByTable(ref flag, ref flag2, ref flag3, text5, "");
						if (flag5)
						{
							string navFields = "";
							string whereClause = "";
							string sqlFilter = "";
							bool flag6 = false;
							objTbl objTbl = gBase.ReferenceToTableObject(ref flag6, text5);
							bool flag7 = objTbl != null;
							if (flag7)
							{
								string navFld = objTbl._navigatorFld;
								CreateTextSearchFilter(ref navFields, ref whereClause, ref sqlFilter, ref text, objTbl._navFlds, text5, objTbl._fldNames, objTbl._fldTypes, objTbl._fldLengths);
								bool flag8 = whereClause.Length > 0 & sqlFilter.Length > 0;
								if (flag8)
								{
									gWait.ShowProgressBar("Please wait... reading " + text5 + "...");
									string sqlStatement = "SELECT " + sqlFilter + " FROM " + text5 + " WHERE " + whereClause;
									DataTable dataTable2 = gData.ReadDataTable(text2, sqlStatement, "", text5, "", "", "", "", "", 0, false);
									bool flag9 = dataTable2 != null && dataTable2.Rows.Count > 0;
									if (flag9)
									{
										int num = checked(dataTable2.Rows.Count - 1);
										for (int j = 0; j <= num; j++)
										{
											gWait.ShowProgressBar("Searching Row " + (j + 1).ToString() + " of " + dataTable2.Rows.Count.ToString() + "...");
											string text6 = dataTable2.Rows[j]["KeyID"].ToString();
											string text7 = dataTable2.Rows[j][navFld].ToString();
											// The navigator field is checked here on its own. The
											// field loop below skips it and KeyID so the same
											// value is not listed twice.
											bool flag10 = text7.ToLower().Contains(text.ToLower());
											if (flag10)
											{
												DataRow dataRow = dataTable.NewRow();
												dataRow["KeyID"] = text6;
												dataRow["IsDeleted"] = "No";
												dataRow["Document_ID"] = text7;
												dataRow["Search_For"] = text;
												dataRow["Search_Results"] = text7;
												dataRow["Table_Name"] = text5;
												dataRow["Field_Name"] = navFld;
												dataTable.Rows.Add(dataRow);
											}
											string[] array3 = objTbl._fldNames.Split(Conversions.ToChar("|"));
											foreach (string text8 in array3)
											{
												bool flag11 = dataTable2.Columns.Contains(text8);
												if (flag11)
												{
													string left = text8;
													bool flag12 = Operators.CompareString(left, mData.FLD_KEYID, false) != 0 && Operators.CompareString(left, navFld, false) != 0;
													if (flag12)
													{
														string text9 = dataTable2.Rows[j][text8].ToString();
														bool flag13 = text9.ToLower().Contains(text.ToLower());
														if (flag13)
														{
															DataRow dataRow2 = dataTable.NewRow();
															dataRow2["KeyID"] = text6;
															dataRow2["IsDeleted"] = "No";
															dataRow2["Document_ID"] = text7;
															dataRow2["Search_For"] = text;
															dataRow2["Search_Results"] = text9;
															dataRow2["Table_Name"] = text5;
															dataRow2["Field_Name"] = text8;
															dataTable.Rows.Add(dataRow2);
														}
													}
												}
											}
										}
									}
								}
								// flag6 reports whether the table object was already open; only an
								// object opened by this search is closed here.
								bool flag14 = !flag6;
								if (flag14)
								{
									gBase.CloseAppObject(text5);
								}
								bool flag15 = searchDocuments;
								if (flag15)
								{
									// The attachments are searched once, not once per table.
									searchDocuments = false;
									DataTable dataTable3 = gBase.ReadTableData(gBase._tblSysAttach, false, 0, "IsDeleted = 'No'", "", false, false);
									bool flag16 = dataTable3 != null && dataTable3.Rows.Count > 0;
									if (flag16)
									{
										int num2 = 1;
										foreach (DataRow attachRow in dataTable3.Rows)
										{
											DataRow dataRow3 = attachRow;
											gWait.ShowProgressBar("Searching Documents..." + num2.ToString());
											num2++;
											foreach (DataColumn dataColumn in dataTable3.Columns)
											{
												string columnName = dataColumn.ColumnName;
												string text10 = "";
												string text11 = columnName;
												if (Operators.CompareString(text11, "File_Category", false) == 0 | Operators.CompareString(text11, "File_Name", false) == 0 | Operators.CompareString(text11, "File_Description", false) == 0)
												{
													text10 = dataRow3[columnName].ToString();
												}
												else if (Operators.CompareString(text11, "Document", false) == 0)
												{
													text10 = gBase.AttachmentsReadTextFromDocument(ref dataRow3, text);
													// Document text longer than 255 characters is
													// reduced to snippets so the results column stays
													// readable.
													bool flag17 = text10.Length > 255;
													if (flag17)
													{
														text10 = gTextSearch.ReadSectionsFromText(text10, text);
													}
												}
												else
												{
													text10 = "";
												}
												// Matching ignores case by lower-casing both sides,
												// the same way as for table fields.
												bool flag18 = text10.Length > 0 && text10.ToLower().Contains(text.ToLower());
												if (flag18)
												{
													DataRow dataRow4 = dataTable.NewRow();
													dataRow4["KeyID"] = dataRow3["KeyID"].ToString();
													dataRow4["Document_ID"] = dataRow3["Display_Value"].ToString();
													dataRow4["Search_For"] = text;
													dataRow4["Search_Results"] = text10;
													dataRow4["Table_Name"] = gBase._tblSysAttach;
													dataRow4["IsDeleted"] = "No";
													dataRow4["Field_Name"] = dataColumn.ColumnName;
													dataTable.Rows.Add(dataRow4);
												}
											}
										}
									}
								}
							}
						}
					}
					// The progress bar is cleared before the results sheet or message appears. The
					// finally block clears it again when an error skips this line.
					gWait.ShowProgressBar("");
					bool flag19 = dataTable.Rows.Count > 0;
					if (flag19)
					{
						mData.ShowWorksheet(ref dataTable, "", true, "Search Results for '" + text + "'", "");
					}
					else
					{
						MessageBox.Show("No records found for '" + text + "'", "No Matches", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				result = "";
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				dataTable = null;
				gWait.ShowProgressBar("");
			}
			return result;
		}

		/// <summary>
		/// Builds the WHERE clause and column list for one table from its pipe-separated field
		/// names, types and lengths. The three lists are indexed in parallel, so fldTypes and
		/// fldLengths need at least as many entries as fldNames. When textToFind is empty the user
		/// is prompted, and a cancelled or blank entry leaves both outputs untouched.
		/// </summary>
		private static void CreateTextSearchFilter(ref string searchText, ref string whereClause, ref string fieldsToRead, ref string textToFind, string navFields, string tableName, string fldNames, string fldTypes, string fldLengths)
		{
			string[] array = fldNames.Split(Conversions.ToChar("|"));
			string[] array2 = fldTypes.Split(Conversions.ToChar("|"));
			string[] array3 = fldLengths.Split(Conversions.ToChar("|"));
			try
			{
				bool flag = textToFind.Length == 0;
				if (flag)
				{
					textToFind = Interaction.InputBox("Please enter the text to search for (NOT case-sensitive):", "Enter Text", "", -1, -1);
				}
				bool flag2 = textToFind.Length > 0;
				if (flag2)
				{
					searchText = textToFind;
					// Pipes on both ends make Contains match whole names only, so "ID" does not
					// match inside "|KeyID|".
					navFields = "|" + navFields + "|";
					// Single quotes are doubled so the text stays inside the SQL string literal,
					// and the % on both sides matches the text anywhere in the field.
					string text = " LIKE '%" + textToFind.Replace("'", "''") + "%'";
					mData.ShowProgressBar("Please wait... checking " + tableName + "...");
					int upperBound = array.GetUpperBound(0);
					for (int i = 0; i <= upperBound; i++)
					{
						string text2 = array2[i];
						bool flag3 = Operators.CompareString(text2, mData.FLDTYPE_VARCHAR, false) == 0;
						if (flag3)
						{
							// A VARCHAR field shorter than the search text can never contain it,
							// so it is left out of the filter. For example, a 7-character search
							// skips a VARCHAR of length 5. A non-numeric length also skips the
							// field.
							bool flag4 = Versioned.IsNumeric(array3[i]) && Conversions.ToInteger(array3[i]) >= textToFind.Length;
							if (flag4)
							{
								whereClause = whereClause + array[i] + text + " OR ";
								bool flag5 = !navFields.Contains("|" + array[i] + "|");
								if (flag5)
								{
									fieldsToRead = fieldsToRead + array[i] + ", ";
								}
							}
						}
						else
						{
							// Memo fields have no length limit to check, so they are always
							// searched.
							bool flag6 = Operators.CompareString(text2, mData.FLDTYPE_MEMO, false) == 0;
							if (flag6)
							{
								whereClause = whereClause + array[i] + text + " OR ";
								bool flag7 = !navFields.Contains("|" + array[i] + "|");
								if (flag7)
								{
									fieldsToRead = fieldsToRead + array[i] + ", ";
								}
							}
						}
					}
					bool flag8 = whereClause.Length > 0;
					if (flag8)
					{
						whereClause = whereClause.Trim();
						// After Trim the clause ends in "OR", and cutting two characters drops it.
						// The parentheses keep the ORs grouped if more conditions are joined on
						// later.
						bool flag9 = whereClause.EndsWith(" OR");
						if (flag9)
						{
							whereClause = whereClause.Substring(0, checked(whereClause.Length - 2)).Trim();
						}
						whereClause = " ( " + whereClause + " ) ";
					}
					// Navigator fields always come first in the column list. For example, nav
					// "KeyID|Name" with memo field Notes gives "KeyID, Name, Notes".
					navFields = navFields.TrimStart(Conversions.ToChar("|"));
					navFields = navFields.TrimEnd(Conversions.ToChar("|"));
					navFields = navFields.Replace("|", ", ");
					bool flag10 = fieldsToRead.Length > 0;
					if (flag10)
					{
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
				Exception ex2 = ex;
				mData.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
			}
			finally
			{
				// Runs even after an error, so the progress message never stays on screen.
				mData.ShowProgressBar("");
				array = null;
				array2 = null;
				array3 = null;
			}
		}

		/// <summary>
		/// Cuts long document text down to snippets around each match. Each snippet starts at a
		/// match and runs up to the fifth space after it, so it holds the match plus about four
		/// more words. Snippets are joined with ", ", and an empty string means no match.
		/// </summary>
		private static string ReadSectionsFromText(string origText, string textToFind)
		{
			string result = "";
			ArrayList arrayList = new ArrayList();
			string text = "";
			try
			{
				while (origText.Length > 0)
				{
					int num = origText.ToLower().IndexOf(textToFind.ToLower());
					bool flag = num < 0;
					if (flag)
					{
						break;
					}
					string text2 = origText.Substring(num);
					string text3 = "";
					int num2 = 0;
					int num3 = text2.Length - 1;
					for (int i = 0; i <= num3; i++)
					{
						string a = text2.Substring(i, 1);
						bool flag2 = Operators.CompareString(a, " ", false) == 0;
						if (flag2)
						{
							num2++;
							bool flag3 = num2 == 5;
							if (flag3)
							{
								break;
							}
						}
						text3 += a;
					}
					bool flag4 = text3.Length > 0;
					if (flag4)
					{
						arrayList.Add(text3);
						// Stops once the snippet reaches the end of the text. Otherwise the search
						// resumes just after the snippet, so overlapping matches inside it are not
						// reported twice.
						bool flag5 = origText.Length <= checked(text3.Length + num);
						if (flag5)
						{
							break;
						}
						origText = origText.Substring(checked(text3.Length + num));
					}
				}
				bool flag6 = arrayList.Count > 0;
				if (flag6)
				{
					foreach (object obj in arrayList)
					{
						string text4 = Conversions.ToString(obj);
						text = text + text4 + ", ";
					}
					text = text.Trim();
					origText = text.TrimEnd(Conversions.ToChar(","));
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
				Exception ex2 = ex;
				result = "";
				mData.WriteToLog(ref ex2, false, "");
				ProjectData.ClearProjectError();
			}
			return result;
		}

		private static string _myName = "gTextSearch.";
	}
}
