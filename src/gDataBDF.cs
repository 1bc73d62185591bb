/*
 * Keeps an application's tables as plain files: a .bdf marker file whose first line names the
 * creating application, and a _Data folder in the same directory holding one subfolder per table,
 * one text file of field=value lines per row (named by the row's first column), a _schema.txt of
 * pipe-separated field names and types, and a separate binary file per stored image. The
 * "connection string" passed between these methods is the data folder path ending in a separator,
 * which BDFCreateConnectionString derives from a .bdf path. The current database name is cached in
 * static fields and persisted through gPrefs, together with a pipe-separated list of known
 * databases. Reading goes from BDFReadData through BDFReadFieldNames and CreateEmptyTable to
 * BDFReadDataRowFromTextFile for each record file, then through an optional DataView filter and
 * sort. Saving goes through BDFSaveDataTable or BDFSaveDataRow, which write null markers and
 * newline placeholders that the readers turn back into values.
 */
namespace BaseCode6
{
	using System;
	using System.Data;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>
	/// All members are static, so the cached database fields below are shared by every caller in
	/// the process.
	/// </summary>
	sealed class gDataBDF
	{
		//SYSTEM-defined Types
		internal static string FLDTYPE_INT = "INT";
		/// <summary>
		/// These type names are the tokens written to the fieldtypes line of _schema.txt and
		/// compared ordinally, so case-sensitively, when building columns, choosing formats and
		/// supplying default values.
		/// </summary>
		internal static string FLDTYPE_BIGINT = "BIGINT";
		internal static string FLDTYPE_NUMERIC = "NUMERIC";
		internal static string FLDTYPE_DECIMAL = "DECIMAL";
		internal static string FLDTYPE_DATE = "DATETIME";
		internal static string FLDTYPE_IMAGE = "IMAGE";
		internal static string FLDTYPE_MEMO = "TEXT";
		internal static string FLDTYPE_VARCHAR = "VARCHAR";
		/// <summary>
		/// Pipe-joined list of all eight type names, in the same "|" separator format the schema
		/// file uses.
		/// </summary>
		internal static string FLDTYPES_ALL = "BIGINT" + "|" + "INT" + "|" + "NUMERIC" + "|" + "DECIMAL" + "|" + FLDTYPE_VARCHAR + "|" + FLDTYPE_MEMO + "|" + FLDTYPE_DATE + "|" + FLDTYPE_IMAGE;
		internal const string BDF_DBTYPE = "System Resource File";
		/// <summary>
		/// Written in place of a DBNull value; BDFReadRecordFromFile turns an exact match, after
		/// trimming, back into DBNull, so a text value that is literally "&lt;NULL&gt;" also reads
		/// back as null.
		/// </summary>
		internal const string BDF_NULL_VAL = "<NULL>";
		/// <summary>
		/// An image value lives in its own file named record key + field name + this suffix inside
		/// the table folder; the record readers skip files ending with it when they list records.
		/// </summary>
		internal const string BDF_ATT_EXT = "_ATT4XYZ";
		/// <summary>
		/// Each CRLF in a value is replaced by this marker on write so the value stays on one line;
		/// BDFReadDataRowFromTextFile turns it back into CRLF.
		/// </summary>
		internal const string BDF_CR_PLACEHLDR = "@@@CCRCC@@@";
		/// <summary>
		/// Name of the schema file inside each table folder; BDFReadData skips it by an exact,
		/// case-sensitive file-name match.
		/// </summary>
		internal const string BDF_SCHEMA_FILE = "_schema.txt";
		// The data folder and path separator follow the system (\ on Windows, / on Linux).
		internal static readonly string BDF_DATAFLDR = "_Data" + System.IO.Path.DirectorySeparatorChar;
		/// <summary>
		/// String form of the separator, used for EndsWith checks and path joins.
		/// </summary>
		private static readonly string SEP = System.IO.Path.DirectorySeparatorChar.ToString();
		/// <summary>
		/// BDFCreateConnectionString, BDFReadData and the table-reading methods lower-case the path
		/// before comparing with this, but BDFValidateTable and BDFSaveDataTable compare
		/// case-sensitively, so "X.BDF" takes their data-folder branch there.
		/// </summary>
		internal const string BDF_EXT = ".bdf";
		/// <summary>
		/// BDFWriteRecordToTextFile reads this column from the row before its try block, so a row
		/// lacking it throws out to the caller.
		/// </summary>
		internal const string BDF_EDITDATEFLD = "EditDate";

		/// <summary>
		/// gPrefs section under which the LastOpenDatabase and DatabaseList keys are stored.
		/// </summary>
		private static string _sectionKey = "DataSettings";
		/// <summary>
		/// Cached database name; empty means the next CurrentDatabase read reloads it from
		/// preferences.
		/// </summary>
		internal static string _currentDatabase = "";
		/// <summary>
		/// Cached data folder path for the current database, rebuilt on every read of
		/// CurrentDatabase.
		/// </summary>
		internal static string _currentConnString = "";
		/// <summary>
		/// Current database captured before a create dialog is shown, and passed to that dialog as
		/// its starting value.
		/// </summary>
		private static string _lastDatabaseBeforeCreate = "";

		/// <summary>
		/// Allows for quicker access than calling database connection properties.
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static string CurrentDatabase {
            // Lazily fills the cache from preferences, then rebuilds the data folder path on every
            // read without checking that the folder exists. Example: a stored "C:\db\Sales.bdf"
            // whose file has been deleted gets "" back from BDFCreateConnectionString, so the name
            // is cleared and "" is returned; the next read loads the same stored name and clears
            // it again.
            get {
                if ((Strings.Len(_currentDatabase) == 0)) {
                    _currentDatabase = AppLastOpenDatabase;
                }
                
                if ((Strings.Len(_currentDatabase) > 0)) {
                    _currentConnString = BDFCreateConnectionString(_currentDatabase);
                    
                    if ((Strings.Len(_currentConnString) == 0)) {
                        _currentDatabase = "";
                    }
                }
                
                return _currentDatabase;
            }
            // The value is persisted first, so the preferences list is updated even when the
            // database does not change. String.Compare with ignoreCase false treats "C:\A.bdf" and
            // "c:\a.bdf" as different, which clears both caches; the connection string stays empty
            // until the next get rebuilds it.
            set {
                AppLastOpenDatabase = value;
                
                if ((String.Compare(value, _currentDatabase, false) != 0)) {
                    RestartDataObjects();
                    _currentDatabase = value;
                }
            }
        }

		/// <summary>
		/// Allows for storing/returning the last open database for this app
		/// in the Preferences directory
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static string AppLastOpenDatabase {
            // A non-empty stored value is returned as read, with no check that the file still
            // exists; CurrentDatabase does that filtering.
            get {
                string retVal = gPrefs.UserPrefRead(_sectionKey, "LastOpenDatabase");
                
                if ((Strings.Len(retVal) == 0)) {
                    if ((System.IO.File.Exists(retVal))) {
                        string basePath = System.IO.Path.GetDirectoryName(retVal);
                        basePath = CheckSeparator(basePath);
                        
                        if ((!System.IO.Directory.Exists(basePath))) {
                            System.IO.Directory.CreateDirectory(basePath);
                        }
                    }
                    else {
                        retVal = "";
                    }
                }
                
                return retVal;
            }
            
            // Example: a saved list of "a.bdf" and "b.bdf" plus the new value "c.bdf" is saved
            // back as "a.bdf|b.bdf|c.bdf" under DatabaseList, next to LastOpenDatabase = "c.bdf".
            set {
                gPrefs.UserPrefSave(_sectionKey, "LastOpenDatabase", value);
                
                //Acquire the preferences database list, add this item if not already
                //stored, then re-save the list.
                System.Collections.ArrayList dbList = gPrefs.PrefDatabaseList;
                
                // ArrayList.Contains uses string equality, so the same path typed with different
                // casing is stored as a second entry.
                if (dbList.Count > 0) {
                    if (!dbList.Contains(value)) {
                        dbList.Add(value);
                    }
                }
                else {
                    dbList.Add(value);
                }
                
                //save to preferences
                string dbNames = "";
                foreach (string dStr in dbList) {
                    dbNames = dbNames + dStr + "|";
                }
                // Every name is followed by "|" in the loop, so the final one is trimmed; an empty
                // list saves "".
                dbNames = dbNames.TrimEnd('|');
                gPrefs.UserPrefSave(_sectionKey, "DatabaseList", dbNames);
            }
        }

		/// <summary>
		/// View all known databases from Preferences, pass the database
		/// name into TryOpenDatabase for validation.
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static bool OpenDatabaseFromList() {

            // Shows the saved list until the user picks a name that passes the name-based check,
            // cancels, or picks the open database; only then is TryOpenDatabase called, which
            // checks the data folder on disk and may still fail. Returns false on cancel, on
            // failure or on any exception, which is logged.
            bool retVal = false;
            string cnStr = "";
			// Reading CurrentDatabase may reload it from preferences and clear a stale name; the
			// current name is then added to the list so it is shown and preselected.
			string curDB = CurrentDatabase;
            string thisDB = "";
			try {
				System.Collections.ArrayList dbList = gPrefs.PrefDatabaseList;
				
				if (dbList == null) {
                    System.Windows.Forms.MessageBox.Show("There are no saved databases.", "No Data", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
				else {
					if (!dbList.Contains(curDB)) {
                        dbList.Add(curDB);
                    }
					
					dbList.Sort();
					
					//Invalid selections may be removed from the list in the preferences,
					//  after which the selection is shown again.
					string selectedName = "";
					
					// Declining the removal shows the same list again with the invalid entry still
					// in it; accepting removes it from both the shown list and preferences before
					// the list is shown again.
					while (true) {
						//Give the user a selection of available databases from preferences.  If they select 
						//  nothing or the currently open database, nothing is opened.
						selectedName = gDialogs.ShowListBox(dbList, curDB, "Open Database");
						
						// Compared case-insensitively through ToUpper, so picking the open
						// database under different casing opens nothing.
						if (selectedName.Length == 0 || String.Compare(selectedName.ToUpper(), curDB.ToUpper(), StringComparison.Ordinal) == 0) {
							break;
						}

						// ValidateDatabase accepts any name ending in .bdf or the data-folder
						// suffix, or any existing file, without looking at the data folder; a .bdf
						// whose file is gone still passes here.
						if (ValidateDatabase(ref cnStr, selectedName, false) == selectedName) {
							thisDB = selectedName;
							break;
						}

						if (!IsBDFType(selectedName)) {
							ValidateDatabase(ref cnStr, selectedName, false);
						}
						
						//The database is invalid, ask the user to remove it
						if (System.Windows.Forms.MessageBox.Show("The database '" + selectedName + "', is no longer valid. Do you want to remove it from the list?", "Remove?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                            // Passed by ref, so the removal edits the very list shown in the next
                            // pass and is saved to preferences.
                            RemoveDatabaseFromList(ref dbList, selectedName);
                        }
					}
				}
				
				if ((thisDB.Length > 0)) {
                    // On failure TryOpenDatabase also removes the name from the saved list.
                    retVal = TryOpenDatabase(thisDB);
                }
				
			}
			catch (Exception ex) {
				retVal = false;
				gLogs.WriteToLog(ref ex);
			}

			//Return true if the selected database was opened
			return retVal;
		}


		/// <summary>
		/// RemoveDatabaseFromList:  Removes the specified item from the database list or
		///		   the default dbList.
		/// </summary>
		/// <param name="thisList"></param>
		/// <param name="nameToRemove"></param>
		/// <remarks></remarks>
		internal static void RemoveDatabaseFromList(ref System.Collections.ArrayList thisList, string nameToRemove) {
            // A null list is replaced by the preferences list, and the ref parameter hands that
            // list back to the caller. ArrayList.Remove drops only the first equal entry, and the
            // list is saved back only when something was removed. Exceptions are logged, not
            // rethrown.
            try {
                if ((thisList == null)) {
                    thisList = gPrefs.PrefDatabaseList;
                }
                
                if ((thisList.Count > 0 & thisList.Contains(nameToRemove))) {
                    thisList.Remove(nameToRemove);
                    gPrefs.PrefDatabaseList = thisList;
                }
            }
            catch (Exception ex) {
                gLogs.WriteToLog(ref ex);
            }
        }

		/// <summary>
		/// Try to open the database; if this fails, remove it from the list.  Return value
		/// lets the user know if we were able to open the database
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static bool TryOpenDatabase(string thisDB) {
            // Example: for "C:\db\Sales.bdf" with the file and "C:\db\_Data\" both present, cnStr
            // becomes "C:\db\_Data\", BDFValidateDatabase passes it because it ends with the
            // data-folder suffix, and CurrentDatabase is set. If either is missing, cnStr is ""
            // and the name is removed from the saved list.
            bool retVal = false;
			string cnStr = "";
			try {
				if (thisDB.Length > 0) {
					cnStr = BDFCreateConnectionString(thisDB, false, false, true);
					
					if (cnStr.Length > 0) {
                        retVal = BDFValidateDatabase(cnStr);
                    }
					
					//We cannot open the database, so remove it from our list
					if (!retVal) {
						System.Collections.ArrayList dbList = null;
                        RemoveDatabaseFromList(ref dbList, thisDB);
					}
					else {
						// Assigning through the property persists the name and, when it differs,
						// resets the cached connection string.
						CurrentDatabase = thisDB;
						retVal = true;
					}
				}
			}
			catch (Exception ex) {
				retVal = false;
				gLogs.WriteToLog(ref ex);
			}

			//Return true if the database can be open
			return retVal;
		}


		/// <summary>
		/// Validates if this database is valid, and if wanted creates it.
		/// </summary>
		/// <param name="connString"></param>
		/// <param name="databaseName"></param>
		/// <param name="createDBIfNotExist"></param>
		/// <param name="loginName"></param>
		/// <param name="loginPwd"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static string ValidateDatabase(ref string connString, string databaseName, bool createDBIfNotExist = true, string loginName = "", string loginPwd = "", bool useWindowsAuthSQL = false) {
            // Returns databaseName when it passes BDFValidateDatabase and "" otherwise; connString
            // is changed only on success, and then without a data-folder existence check.
            string retVal = "";
			try {
				if (BDFValidateDatabase(databaseName)) {
					retVal = databaseName;
					connString = BDFCreateConnectionString(retVal);
				}

				//Create this database if requested
				if ((retVal.Length > 0 & createDBIfNotExist)) {
                    // With the flag set, a missing marker file and data folder are created without
                    // messages; the result is not checked.
                    BDFCreateDatabase(retVal, true, false);
                }
				
			}
			catch (Exception ex) {
				retVal = "";
				gLogs.WriteToLog(ref ex);
			}

			return retVal;
		}

		/// <summary>
		/// Sets certain properties to empty/nothing so that they can be re-evaluated,
		/// on next pass.  Used when the user changes the current database.
		/// </summary>
		/// <remarks></remarks>
		private static void RestartDataObjects() {
            //Restart all objects so that recreating the new database will be
            //possible.
            try {
                // Both caches are cleared so the next CurrentDatabase read rebuilds them from the
                // stored name.
                _currentDatabase = "";
                _currentConnString = "";
            }
            catch (Exception ex) {
                gLogs.WriteToLog(ref ex);
            }
        }


		internal static bool IsBDFType(string databaseName) {

            // Purely name-based, with no disk access: "Sales.BDF" and "C:\db\_data\" both pass,
            // case-insensitively. A null name throws inside the try and returns false.
            bool retVal = false;
            try {
                if ((databaseName.ToLower().EndsWith(BDF_EXT.ToLower()) | databaseName.ToLower().EndsWith(BDF_DATAFLDR.ToLower()))) {
                    retVal = true;
                }
            }
            catch (Exception ex) {
                retVal = false;
            }

            return retVal;
        }


		/// <summary>
		/// Creates a connections string based on the database name, and if wanted
		/// will also validate the database.
		/// </summary>
		/// <param name="databaseName"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static string BDFCreateConnectionString(string databaseName, bool isNewDatabase = false, bool isDeletingDatabase = false, bool validateConnection = false, bool showMessage = false) {
			// Turns a .bdf path or a data folder path into the data folder path. Example:
			// "C:\db\Sales.bdf" becomes "C:\db\" and then "C:\db\_Data\". Returns "" for an empty
			// name, for a missing .bdf unless isNewDatabase is set, for a missing data folder when
			// validateConnection is set on an existing database, and on any exception.
			string retVal = "";
			string databasePath = databaseName;
			
			//validate the database
			try {
				if (databasePath.ToLower().EndsWith(BDF_EXT) & !(System.IO.File.Exists(databasePath)) & !isNewDatabase) {
					databasePath = "";
				}
				
				if (databasePath.Length > 0) {
					// For a data folder input such as "C:\db\_Data\", GetDirectoryName returns
					// "C:\db\_Data"; after the separator is restored, the EndsWith check below
					// keeps the suffix from being doubled.
					databasePath = System.IO.Path.GetDirectoryName(databasePath);
					databasePath = CheckSeparator(databasePath);
					
					if (!databasePath.EndsWith(BDF_DATAFLDR)) {
						databasePath += BDF_DATAFLDR;
					}
					
					if (validateConnection) {
						// An existing database must already have its data folder; a new one is
						// allowed to lack it.
						if (!isNewDatabase && !(System.IO.Directory.Exists(databasePath))) {
							databasePath = "";
						}
					} 

					retVal = databasePath;
				}
				
			}
			catch (Exception ex) {
				retVal = "";
				gLogs.WriteToLog(ref ex, showMessage);
			}

			return retVal;
		}


		///<summary>
        ///Used to create or open a database.
        ///</summary>
        ///<param name="isNewDatabase">Pass true to create a database, false to open an existing one.</param>
        ///<param name="showMessages">Will display messages if file does not exist.</param>
        ///<returns></returns>
        ///<remarks></remarks> 
		internal static string BDFCreateOrOpenDatabase(bool isNewDatabase, bool showMessages = false) {

            // Returns the chosen path without changing CurrentDatabase; a cancelled dialog (empty
            // path), a rejected file or a failed create returns "". With showMessages false,
            // rejection of a file is silent.
            string retVal = "";
            string filePath = "";
            try {
                //Lets the user save the file, or pick the file.  If successful,
                //we will then verify it.
                if (isNewDatabase) {
                    // Saved so the save dialog can start from the currently open database.
                    _lastDatabaseBeforeCreate = CurrentDatabase;
                    filePath = gDialogs.ShowSaveDialog("Save Basic-DB Database As...", BDF_EXT, _lastDatabaseBeforeCreate);
                }
                else {
                    filePath = gDialogs.ShowOpenDialog("Open Basic-DB Database", BDF_EXT);
                }

                if (filePath.Length > 0) {
                    if ((!isNewDatabase)) {	
                        //Open existing database
                        if ((!IsApplicationDatabase(filePath))) {
                            if ((showMessages)) {
                                System.Windows.Forms.MessageBox.Show(filePath + " is NOT a database that belongs to this application.", "Not An Application Database", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else {
                            retVal = filePath;
                        }
                    }
                    else {
                        //Create new database
                        if ((BDFCreateDatabase(filePath, true, showMessages))) {
                            retVal = filePath;
                        }
                    }
                }
            }
            catch (Exception ex) {
                retVal = "";
                gLogs.WriteToLog(ref ex);
            }

            return retVal;
        }

        /// <summary>
		/// Opens a database to verify that it is a database that belongs to this application.
		/// </summary>
		/// <param name="databaseName"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static bool IsApplicationDatabase(string databaseName) {

            // Reads the whole file and accepts it when it starts with the application's title
            // followed by " - BDF", which is how BDFCreateDatabase begins its marker. For other
            // content the user is asked and shown the entire file content. A missing file returns
            // false without asking; read errors are logged and return false.
            bool retVal = false;

            try {
                if (System.IO.File.Exists(databaseName)) {
                    string fContent = System.IO.File.ReadAllText(databaseName);

                    if ((fContent.StartsWith(My.MyProject.Application.Info.Title + " - BDF"))) {
                        retVal = true;
                    }
                    else {
                        
                        if ((System.Windows.Forms.MessageBox.Show("This database was created by an application called '" + fContent + "'. Do you want to open it anyway?", "Open Database?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)) {

                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception ex) {
                retVal = false;
                gLogs.WriteToLog(ref ex);
            }

            return retVal;
        }


		/// <summary>
		/// Validate that a database file choosen is valid
		/// </summary>
		/// <param name="databaseName"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static bool BDFValidateDatabase(string databaseName) {

            // Name ends in .bdf or the data-folder suffix passes even if nothing exists on disk;
            // any other name must be an existing file.
            bool retVal = false;
            try {
                retVal = IsBDFType(databaseName) || System.IO.File.Exists(databaseName);
            }
            catch (Exception ex) {
                retVal = false;
            }

            return retVal;
        }

		/// <summary>
		/// Creates a database by creating the ".bdf" file for the database build
		/// and the data folder ("_Data\\").
		/// </summary>
		/// <param name="databaseName"></param>
		/// <param name="createDBIfNotExist"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static bool BDFCreateDatabase(string databaseName, bool createDBIfNotExist, bool showMessages = true) {
			// With createDBIfNotExist, an existing file is left untouched; a missing one gets a
			// header line of the application title, " - BDF Database Created ", the UTC date and
			// time in the current culture's short formats and the user name, followed by a line of
			// 60 dashes. Returns true once the file exists and the data folder has been ensured.
			bool retVal = false;
			//validate the database
			try {
				if (createDBIfNotExist) {
                    if (!System.IO.File.Exists(databaseName)) { 
                        //Create a file to mark this as a database
                        DateTime n = System.DateTime.Now.ToUniversalTime();
                        string timeStamp = My.MyProject.Application.Info.Title + " - BDF Database Created " + n.ToShortDateString() + " " + n.ToShortTimeString() + " by " + System.Environment.UserName + "\r\n" + Strings.StrDup(60, "-") + "\r\n";
					
                        System.IO.File.WriteAllText(databaseName, timeStamp);
                    }

                    if (System.IO.File.Exists((databaseName))) {
                        //Create storage folder
                        string basePath = System.IO.Path.GetDirectoryName(databaseName);
                        basePath = CheckSeparator(basePath);
                        // The data folder sits next to the marker file, so it is shared with any
                        // other .bdf in that directory.
                        basePath += BDF_DATAFLDR;
				
                        if (!(System.IO.Directory.Exists(basePath))) {
                            System.IO.Directory.CreateDirectory(basePath);	
                        }
						
                        retVal = true;
                    }
                }
                else {
                    // Without the create flag this only checks the marker, which may prompt the
                    // user.
                    retVal = IsApplicationDatabase(databaseName);
                }
				
			}
			catch (Exception ex) {
				retVal = false;
				gLogs.WriteToLog(ref ex);
			}

			return retVal;
		}

		/// <summary>
		/// Copies the entire database contents (_DATA) to the new location, cleanly.
		/// </summary>
		/// <param name="newPath"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static bool BDFCopyDatabase(string newPath) {
			// Copies each table folder of CurrentDatabase into newPath, then offers to delete the
			// source. curSrcPath is used directly as a folder and later joined as curSrcPath +
			// tableName + SEP, so CurrentDatabase must be a data folder path ending in a separator
			// here. Returns true when at least one table folder was created at the destination,
			// whether or not the old data was deleted.
			bool retVal = false;
			
			int totT = 0;
			int totR = 0;
			
			string curSrcPath = CurrentDatabase;
			
			try {
				// Example: "D:\new" becomes "D:\new\" and then "D:\new\Data\"; a path already
				// ending in "_Data\" also ends in "Data\" and is kept.
				newPath = CheckSeparator(newPath);
				if (!newPath.EndsWith("Data" + SEP)) {
                    newPath += "Data" + SEP;
                }

				if (!System.IO.Directory.Exists(newPath)) {
                    System.IO.Directory.CreateDirectory(newPath);
                }
				

				string[] folders = System.IO.Directory.GetDirectories(curSrcPath);
				if ((folders != null)) {
					foreach (string tblFolder in folders) {
						// Example: "C:\db\_Data\Sales" becomes "\Sales" after the Substring,
						// because it starts at the last separator, and "Sales" after TrimStart.
						string srcTblPath = tblFolder.TrimEnd(System.IO.Path.DirectorySeparatorChar);
						srcTblPath = srcTblPath.Substring(srcTblPath.LastIndexOf(SEP));
						srcTblPath = srcTblPath.TrimStart(System.IO.Path.DirectorySeparatorChar);
						string destTblPath = newPath + srcTblPath;
						destTblPath = CheckSeparator(destTblPath);
						if (!System.IO.Directory.Exists(destTblPath)) {
                            System.IO.Directory.CreateDirectory(destTblPath);
                        }
						
						if (System.IO.Directory.Exists(destTblPath)) {
							totT++;
							
							string[] rFiles = System.IO.Directory.GetFiles(curSrcPath + srcTblPath + SEP);
							if ((rFiles != null)) {
								string fName = "";
								foreach (string srcFileName in rFiles) {
									fName = System.IO.Path.GetFileName(srcFileName);
									
									fName = destTblPath + fName;
									
									// File.Copy does not overwrite, so a file already at the
									// destination throws; the catch returns false with the copy
									// left partly done.
									System.IO.File.Copy(srcFileName, fName);
									if (System.IO.File.Exists(fName)) {
                                        // Counts every copied file, including _schema.txt and
                                        // image attachment files, so the "record(s)" shown in the
                                        // message is a file count.
                                        totR++;
                                    }
								}
							}
						}
					}
				}
				
				//ask user if they want to remove old data
				if (totT > 0) {
					if (System.Windows.Forms.MessageBox.Show("This utility copied " + totT + " table(s) and a total of " + totR + " record(s) to " + newPath + ". Do you want to delete the old Data Files?", "Remove Old Data?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
						foreach (string tblFolder in folders) {
							string[] rFiles = System.IO.Directory.GetFiles(tblFolder);
							// The folder is listed again after each pass and the loop repeats
							// until it is empty.
							while ((rFiles.Length > 0)) {
                                foreach (string fName in rFiles) {
                                    System.IO.File.Delete(fName);
                                }

                                rFiles = System.IO.Directory.GetFiles(tblFolder);
							}
						}
						
						foreach (string tblFolder in folders) {
                            // Directory.Delete without the recursive flag needs each table folder,
                            // and then the data folder, to be empty; a file directly in the data
                            // folder makes the delete below throw, and the catch returns false.
                            System.IO.Directory.Delete(tblFolder);
                        }
						
						System.IO.Directory.Delete(curSrcPath);
						
						if (!System.IO.Directory.Exists(curSrcPath)) {
                            System.Windows.Forms.MessageBox.Show("All old data has been deleted.", "Update Complete", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else {
                            System.Windows.Forms.MessageBox.Show("One or more files were not deleted. Please view this folder (" + curSrcPath + ") and manually delete them.", "Update Incomplete", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
					}
					
					// Reached whether the user chose to delete or not.
					retVal = true;
				}
				else {
                    System.Windows.Forms.MessageBox.Show("This utility may have failed; please view the new data location and verify that all data is correct.", "Unknown Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
				
				folders = null;
				
			}
			catch (Exception ex) {
				retVal = false;
				gLogs.WriteToLog(ref ex);
			}
			
			return retVal;
		}
		
		
		/// <summary>
		/// Creates tables if they don't exist - we ONLY create tables with the _data 
		/// container and do not ever create a new database.
		/// </summary>
		/// <param name="connectionString"></param>
		/// <param name="tableName"></param>
		/// <param name="fieldNames"></param>
		/// <param name="fieldTypes"></param>
		/// <param name="shouldAddTable"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static bool BDFValidateTable(string connectionString, string tableName, string fieldNames, string fieldTypes, bool shouldAddTable) {

			// Accepts either a .bdf path, whose data folder is derived and created, or a data
			// folder path ending in a separator. When the table folder exists afterwards,
			// _schema.txt is rewritten on every call, replacing whatever field list it held.
			// Exceptions return false without logging.
			bool retVal = false;
			string folderPath = "";

			try {
                if (connectionString.EndsWith(BDF_EXT)) {
                    folderPath = System.IO.Path.GetDirectoryName(connectionString);
                    folderPath = CheckSeparator(folderPath);

                    folderPath += BDF_DATAFLDR;

                    if (!System.IO.Directory.Exists(folderPath)) {
                        System.IO.Directory.CreateDirectory(folderPath);
                    }

                    // Example: "C:\db\Sales.bdf" with table "Orders" gives "C:\db\_Data\Orders\".
                    folderPath += tableName + SEP;
                }
                else {
                    folderPath = connectionString + tableName + SEP;
                }

                if (shouldAddTable & !System.IO.Directory.Exists(folderPath)) {
                    System.IO.Directory.CreateDirectory(folderPath);
                }

                retVal = System.IO.Directory.Exists(folderPath);

                if (retVal) {
                    // Example: "Orders", "KeyID|Qty", "BIGINT|INT" give the three lines
                    // "tablename=Orders", "fieldnames=KeyID|Qty" and "fieldtypes=BIGINT|INT",
                    // which BDFReadFieldNames parses back.
                    string fTxt = "tablename=" + tableName + "\r\nfieldnames=" + fieldNames + "\r\nfieldtypes=" + fieldTypes + "\r\n";
                    System.IO.File.WriteAllText(folderPath + BDF_SCHEMA_FILE, fTxt);
                }
                
			}
			catch (Exception ex) {
				retVal = false;
			}

            return retVal;
        }

		/// <summary>
		/// Deletes a database - removes the &lt;dbName&gt;_data\ folder structure
		/// </summary>
		/// <param name="databasePath"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static bool BDFDeleteDatabase(string databasePath, bool showMessages = true) {

            // Needs the .bdf file to exist; removes the data folder next to it through gFiles but
            // leaves the marker file in place. Returns true even when there was no data folder.
            // Because the folder is derived from the directory, it is also the data folder of any
            // other .bdf in that directory.
            bool retVal = false;

            try {
                if ((System.IO.File.Exists(databasePath))) {
                    //Here databasePath will be a full file path - with the filename (must exist)
                    string folderPath = System.IO.Path.GetDirectoryName(databasePath);
                    folderPath = CheckSeparator(folderPath);
                    folderPath += BDF_DATAFLDR;
					
                    if ((System.IO.Directory.Exists(folderPath))) {
						//Provide delete functionality as well as cleanup (RemoveDir)
						gFiles.DeleteDirectoryContents(folderPath);
						gFiles.DeleteFolder(folderPath);
                    }
					
                    retVal = true;
                }
            }
            catch (Exception ex) {
                retVal = false;
                gLogs.WriteToLog(ref ex, showMessages);
            }

            return retVal;
        }


		/// <summary>
		/// Deletes a table by removing its contents and the folder.
		/// </summary>
		/// <param name="databasePath"></param>
		/// <param name="tableName"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static bool BDFDeleteTable(string databasePath, string tableName) {

            // Example: "C:\db\Sales.bdf" and "Orders" target "C:\db\_Data\Orders\", while the
            // folder form "C:\db\_Data" targets "C:\db\_Data\Orders\". Returns true only when the
            // table folder existed and is gone afterwards; exceptions return false without
            // logging.
            bool retVal = false;
            try {
                // databasePath is the .bdf file or, as in a connection string, its data folder.
                if ((System.IO.File.Exists((databasePath))) || System.IO.Directory.Exists(databasePath)) {
                    string folderPath = CheckSeparator(databasePath) + tableName + SEP;
                    if (System.IO.File.Exists(databasePath)) {
                        folderPath = System.IO.Path.GetDirectoryName(databasePath);
                        folderPath = CheckSeparator(folderPath);
                        folderPath += BDF_DATAFLDR + tableName + SEP;
                    }

                    if ((System.IO.Directory.Exists((folderPath)))) {
						//Provide delete functionality as well as cleanup (RemoveDir)
						gFiles.DeleteDirectoryContents(folderPath);
						gFiles.DeleteFolder(folderPath);

						//final test
						retVal = !System.IO.Directory.Exists(folderPath);
                    }
                }
            }
            catch (Exception ex) {
                retVal = false;
            }

            return retVal;
        }


		/// <summary>
		/// Checks the directory to verify that the table exists
		/// </summary>
		/// <param name="databaseConnStr"></param>
		/// <param name="tableName"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static bool BDFTableExists(string databaseConnStr, string tableName) {

			// The loop compares each subfolder's name with the table name.
			bool retVal = false;
			try {
				// A .bdf path fails this Directory.Exists check, so only a data folder path can
				// find a table. Names are compared case-insensitively: table "sales" matches
				// folder "Sales".
				if ((System.IO.Directory.Exists(databaseConnStr))) {
                    string[] folders = System.IO.Directory.GetDirectories(databaseConnStr);
                    if ((folders != null)) {
                        foreach (string f in folders) {
                            if (String.Compare(System.IO.Path.GetFileName(f.TrimEnd(System.IO.Path.DirectorySeparatorChar)).ToUpper(), tableName.ToUpper(), StringComparison.Ordinal) == 0) {
                                retVal = true;
                                break;
                            }
                        }

                        folders = null;
                    }
                }
				
			}
			catch (Exception ex) {
				retVal = false;
			}

			return retVal;
		}


		/// <summary>
		/// Returns all of the table names
		/// </summary>
		/// <param name="databaseConnStr"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static System.Collections.ArrayList BDFReadTableNames(string databaseConnStr) {
            // Every subfolder name is returned as a table, with no schema check; a missing folder
            // gives an empty list and an exception gives null.
            System.Collections.ArrayList retVal = new System.Collections.ArrayList();
            try {
                //removes the .bdf filename
                if (databaseConnStr.ToLower().EndsWith(BDF_EXT.ToLower())) {
                    // Keeps the path through its last separator, so "C:\db\Sales.bdf" becomes
                    // "C:\db\", the directory that holds the marker file.
                    databaseConnStr = Strings.Left(databaseConnStr, (databaseConnStr.LastIndexOf(SEP) + 1));
                }

                if ((System.IO.Directory.Exists(databaseConnStr))) {
                    string[] folders = System.IO.Directory.GetDirectories(databaseConnStr);

                    if ((folders != null)) {
                        foreach (string tblPath in folders) {
                            // GetDirectories returns paths without a trailing separator, so the
                            // text after the last separator is the folder name.
                            string tblName = tblPath.Substring(tblPath.LastIndexOf(SEP) + 1);
                            retVal.Add(tblName);
                        }

                        folders = null;
                    }
                }
            }
            catch (Exception ex) {
                retVal = null;
            }

            return retVal;
        }


		/// <summary>
		/// Loads the schema file to acquire the field names
		/// </summary>
		/// <param name="databaseConnStr"></param>
		/// <param name="tableName"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static object BDFReadFieldNames(string databaseConnStr, string tableName) {

			// Returns an object[,] with one row per field and six columns (table, field, type,
			// size, format, visible flag), or null when no fields are found or on an exception;
			// BDFReadData casts it back.
			string tableRoot = "";
			object retVal = null;
			
			System.Collections.ArrayList fList = new System.Collections.ArrayList();
			
			try {
                if (databaseConnStr.ToLower().EndsWith(BDF_EXT.ToLower())) {
                    databaseConnStr = Strings.Left(databaseConnStr, (databaseConnStr.LastIndexOf(SEP) + 1));
                    tableRoot = databaseConnStr + tableName + SEP;
                }

                // For a data folder input the path is joined directly, so it must end with a
                // separator.
                tableRoot = databaseConnStr + tableName + SEP;

                if ((System.IO.Directory.Exists(tableRoot))) {
                    string schemaCfg = tableRoot + BDF_SCHEMA_FILE;

                    //Load field names from the schema file
                    if ((System.IO.File.Exists(schemaCfg))) {
                        string[] fSet = System.IO.File.ReadAllLines(schemaCfg);

						string fNames = "";
						string fTypes = "";

                        int i = fSet.GetUpperBound(0);
						for (int j = 0; j <= i; j++) {
                            // The tablename line must end with "=" plus the requested name,
                            // case-sensitively; otherwise the loop stops, and when that line comes
                            // first both lists stay empty and the record-file fallback below is
                            // used.
                            if (fSet[j].StartsWith("tablename=")) {
                                if (!(fSet[j].EndsWith("=" + tableName))) {
                                    break;
                                }
                            }
                            else if (fSet[j].StartsWith("fieldnames=")) {
                                fNames = fSet[j].Replace("fieldnames=", "").Trim();
                            }
                            else if (fSet[j].StartsWith("fieldtypes=")) {
                                fTypes = fSet[j].Replace("fieldtypes=", "").Trim();
                            }
                        }

                        //Now we actually dimension the array and set the field names and types
                        if ((fNames.Length > 0 & fTypes.Length > 0)) {
                            string[] fNA = fNames.Split('|');
                            string[] ftA = fTypes.Split('|');
							
                            // Example: fieldnames "KeyID|Name|Price" split into three parts, so
                            // the array is 3 rows by 6 columns.
                            object[,] retValA = new object[fNA.GetUpperBound(0) + 1, 6]; //0:  tblName, 1:  fld, 2:  typ (sys), 3: size, 4: fmt (visible), 5: vis

                            i = fNA.GetUpperBound(0);
							for (int j = 0; j <= i; j++) {
                                retValA[j, 0] = tableName;
                                retValA[j, 1] = fNA[j];
                                retValA[j, 2] = ftA[j];
                                
								//size, format, visible
								int sz = 0;
								string fmt = "";
								string typ = ftA[j];
								
								//Integer Types
								if (String.Compare(typ, FLDTYPE_INT, StringComparison.Ordinal) == 0 || String.Compare(typ, FLDTYPE_BIGINT, StringComparison.Ordinal) == 0) {
									fmt = "n0";
								} 
								
								//Decimal types
								else if (String.Compare(typ, FLDTYPE_NUMERIC, StringComparison.Ordinal) == 0 || String.Compare(typ, FLDTYPE_DECIMAL, StringComparison.Ordinal) == 0) {
									fmt = "n2";
								}
								//Date types
								else if (String.Compare(typ, FLDTYPE_DATE, StringComparison.Ordinal) == 0) {
									fmt = "d";
								} 
								//Blob types
								else if (String.Compare(typ, FLDTYPE_MEMO, StringComparison.Ordinal) == 0 || String.Compare(typ, FLDTYPE_IMAGE, StringComparison.Ordinal) == 0) {
									//Do nothing
								} 
								//Other string types
								else {
									// VARCHAR and any type name not matched above get size 255;
									// TEXT and IMAGE keep size 0.
									sz = 255;
								}
								
								//Size
								retValA[j, 3] = sz;
                                
								//format
								retValA[j, 4] = fmt;
								
								//visible
								retValA[j, 5] = "x";
								
                            }

                            retVal = retValA;

                            fNA = null;
                            ftA = null;
                        }
                    }

                    //If no list item is created or found, we will check the files
                    if ((retVal) == null) {
                        // Without a usable schema, field names come from the first record file
                        // found.
                        string[] rFiles = System.IO.Directory.GetFiles(tableRoot);

                        if ((rFiles != null)) {
                            foreach (string fName in rFiles) {
                                // Only the first file returned that is not an attachment is read;
                                // the break below ends the search after it.
                                if (!(fName.EndsWith(BDF_ATT_EXT))) {
                                    //Read the first row of this file
                                    string[] rec = System.IO.File.ReadAllLines(fName);

                                    int i = rec.GetUpperBound(0);
									for (int j = 0; j <= i; j++) {
                                        string fLine = rec[j];
                                        if (fLine.Contains("=")) {
                                            // Example: a line "Qty=5" contributes the field name
                                            // "Qty"; lines without "=" are ignored.
                                            fLine = fLine.Substring(0, fLine.IndexOf("="));
                                            fList.Add(fLine);
                                        }
                                    }

                                    rec = null;
                                    break;
                                }
                            }

                            if (fList.Count > 0) {
                                // Every field found this way is typed VARCHAR with size 255 and no
                                // format.
                                object[,] retValA = new object[fList.Count - 1 + 1, 6];

								int i = fList.Count - 1;
								for (int j = 0; j <= i; j++) {
                                    retValA[j, 0] = tableName;
                                    retValA[j, 1] = fList[j].ToString();
                                    retValA[j, 2] = FLDTYPE_VARCHAR; //[0:  tblName, 1:  fld, 2:  typ (sys), 3: size, 4: fmt (visible), 5: vis]
                                    retValA[j, 3] = 255; //size
                                    retValA[j, 4] = ""; //format
                                    retValA[j, 5] = "x"; //visible
                                }

                                retVal = retValA;
                            }
                        }

                        rFiles = null;
                    }
                }
			}
			catch (Exception ex) {
                retVal = null;
			}

			return retVal;
		}

		/// <summary>
		/// Creates a DataTable from data that exists inside the table folder.
		/// The default Observer will be a single table (multiple tables = too much work)
		/// </summary>
		/// <param name="databasePath"></param>
		/// <param name="tableName"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static System.Data.DataTable BDFReadData(string databasePath, string tableName, string fieldNames, string fieldTypes, bool showMessage = true, string filterText = "", string sortText = "") {

			// Builds a DataTable from the record files of a table folder. The folder is created if
			// missing, so reading a new table name leaves an empty folder behind. Returns null
			// when the table name is empty, when no field list can be found, or on any exception,
			// which is logged without a message.
			DataTable retVal = null;
			DataTable dtImported = null;

			string[] derivedFlds = null;
			string[] derivedTyps = null;
			string folderPath = "";
			
			int i = 0;

			try {
                if ((tableName.Length > 0)) {
                    // A .bdf path is cut back to its own directory, not its data folder; a data
                    // folder path is used as given.
                    if (databasePath.ToLower().EndsWith(BDF_EXT.ToLower())) {
                        databasePath = Strings.Left(databasePath, databasePath.LastIndexOf(SEP) + 1);
                    }

                    folderPath = databasePath + tableName + SEP;

                    if (!System.IO.Directory.Exists(folderPath)) {
                        System.IO.Directory.CreateDirectory(folderPath);
                    }

                    // A non-empty fieldNames is split together with fieldTypes; otherwise names
                    // and types come from BDFReadFieldNames, and when that returns null
                    // derivedFlds stays null.
                    if (fieldNames.Length > 0) {
                        derivedFlds = fieldNames.Split('|');
                        derivedTyps = fieldTypes.Split('|');
                    }
                    else {
                        object[,] fSet = (object[,])BDFReadFieldNames(databasePath, tableName);

                        if ((fSet != null)) {
                            // [0:  tblName, 1:  fld, 2:  typ (sys), 3: size, 4: fmt (visible), 5: vis]
                            derivedFlds = new string[fSet.GetUpperBound(0) + 1];
                            derivedTyps = new string[derivedFlds.GetUpperBound(0) + 1];

                            i = fSet.GetUpperBound(0);
							for (int j = 0; j <= i; j++) {
                                derivedFlds[j] = fSet[j, 1].ToString();
                                derivedTyps[j] = fSet[j, 2].ToString();
                            }
                        }
                    }

                    // A null field array makes CreateEmptyTable return null, so the method returns
                    // null.
                    dtImported = (DataTable)CreateEmptyTable(ref derivedFlds, ref derivedTyps, tableName);
                    if ((dtImported != null)) {
                        string[] dFiles = System.IO.Directory.GetFiles(folderPath);

                        if ((dFiles != null)) {
                            foreach (string fName in dFiles) {
                                // Every file other than attachments and the schema file becomes
                                // one row.
                                if (!(fName.EndsWith(BDF_ATT_EXT)) & String.Compare(System.IO.Path.GetFileName(fName), BDF_SCHEMA_FILE, StringComparison.Ordinal) != 0) {
                                    DataRow dRow = dtImported.NewRow();
                                    // A false result, for example from a value the column type
                                    // cannot take, leaves that file's row out of the table.
                                    if ((BDFReadDataRowFromTextFile(ref dRow, ref derivedFlds, ref derivedTyps, fName))) {
                                        dtImported.Rows.Add(dRow);
                                    }
                                }
                            }
                        }

                        dFiles = null;

                        //Sort and Filter
                        if ((filterText.StartsWith("SELECT "))) {
                            //Change into a data format that is used for filtering
                            //SELECT RowID FROM SalesTbl WHERE SaleDate >= #7/1/2007#
                            //Select ProductNameTypeShortName, ProductName From ProductNamesTbl Order by Name ASC
							
                            if ((filterText.Contains(" WHERE "))) {
                                filterText = filterText.Substring(filterText.IndexOf(" WHERE ")).Trim();

                                filterText = filterText.Substring("WHERE".Length).Trim();
                            }
                            else {
                                filterText = "";
                            }
                        }

                        // A condition that ends in ORDER BY, as a query's WHERE part does, gives
                        // that part as the sort and keeps it out of the RowFilter.
                        if ((filterText.Contains(" ORDER BY "))) {
                            // Example: "Qty > 5 ORDER BY Name ASC" gives sort "Name ASC" and
                            // filter "Qty > 5"; this replaces any sortText passed in.
                            sortText = filterText.Substring(filterText.IndexOf(" ORDER BY ")).Trim();
                            sortText = sortText.Substring("ORDER BY".Length).Trim();
                            filterText = filterText.Substring(0, filterText.IndexOf(" ORDER BY ")).Trim();
                        }

                        if ((filterText.Length > 0 | sortText.Length > 0)) {
                            // An expression that RowFilter or Sort cannot parse throws, and the
                            // method returns null.
                            DataView dv = dtImported.DefaultView;
                            dv.RowFilter = filterText;

                            if ((sortText.Length > 0)) {
                                dv.Sort = sortText;
                            }

                            retVal = dv.ToTable();
                        }
                        else {
                            // A copy is returned so the result is detached from the working table,
                            // which is dropped in the finally block.
                            retVal = dtImported.Copy();
                        }
                    }
                }
			}

			catch (Exception ex) {
				retVal = null;
				gLogs.WriteToLog(ref ex, false);
			} finally {
                derivedFlds = null;
                derivedTyps = null;
				dtImported = null;
			}

			return retVal;
		}

		/// <summary>
		/// Fills dRow from one record file: each expected field is matched to the file's lines by
		/// exact name, image fields are loaded from their attachment files, and fields missing from
		/// the file get type defaults. Returns false when an assignment throws, which BDFReadData
		/// treats as a row to skip.
		/// </summary>
		internal static bool BDFReadDataRowFromTextFile(ref DataRow dRow, ref string[] flds, ref string[] typs, string fileName) {

			bool flgVal = false;
			string[] hFlds = null;
			object[] hVals = null;

			bool hFnd = false;

			int K = 0;
			int k1 = 0;
			
			try {
				// One-element placeholders; BDFReadRecordFromFile grows them to the number of
				// field=value lines it finds.
				hFlds = new string[1];
				hVals = new object[1];

				if ((BDFReadRecordFromFile(ref hFlds, ref hVals, fileName))) {
					int i1 = flds.GetUpperBound(0);
					for (K = 0; K <= i1; K++) {
                        hFnd = false;
                        string fld = flds[K];

                        int i2 = hFlds.GetUpperBound(0);
						for (k1 = 0; k1 <= i2; k1++) {
                            // Ordinal, case-sensitive match; if the file repeats a field name, the
                            // first line wins.
                            if (String.Compare(hFlds[k1], fld, StringComparison.Ordinal) == 0) {
                                if (String.Compare(typs[K], FLDTYPE_IMAGE, StringComparison.Ordinal) == 0) {
                                    // The path is the record file path plus field name plus
                                    // suffix, matching the writer's folder + key + field + suffix,
                                    // for example "...\Orders\17" + "Photo" + "_ATT4XYZ". The
                                    // stored line value is not used for images, and a missing
                                    // attachment leaves the column at its default.
                                    string attFile = fileName + fld + BDF_ATT_EXT;

                                    if (System.IO.File.Exists(attFile)) {
                                        byte[] imgByte = System.IO.File.ReadAllBytes(attFile);
                                        dRow[fld] = imgByte;
                                    }
                                }
                                else if (hVals[k1] != System.DBNull.Value) {
                                    string fVal = hVals[k1].ToString();
                                    fVal = fVal.Replace(BDF_CR_PLACEHLDR, "\r\n");
                                    dRow[fld] = fVal;
                                }

                                hFnd = true;
                                break;
                            }
                        }

						//Provide a default value if not found in the record file
						if (!hFnd) {
                            // Fields absent from the file get DBNull for IMAGE and DATETIME, 0 for
                            // the four numeric types, and "" for everything else.
                            string fTyp = typs[K];
                            if (String.Compare(fTyp, FLDTYPE_IMAGE, StringComparison.Ordinal) == 0 || String.Compare(fTyp, FLDTYPE_DATE, StringComparison.Ordinal) == 0) {
                                dRow[fld] = System.DBNull.Value;
                            }
                            else if (String.Compare(fTyp, FLDTYPE_INT, StringComparison.Ordinal) == 0 || String.Compare(fTyp, FLDTYPE_BIGINT, StringComparison.Ordinal) == 0 || String.Compare(fTyp, FLDTYPE_NUMERIC, StringComparison.Ordinal) == 0 || String.Compare(fTyp, FLDTYPE_DECIMAL, StringComparison.Ordinal) == 0) {
                                dRow[fld] = 0;
                            }
                            else {
                                dRow[fld] = "";
                            }
                        }
					}
				}

				// Also reached when the file has no field=value lines, so such a file still
				// produces a row of default values.
				flgVal = true;
			} 
			
			catch (Exception ex) {
				flgVal = false;
				gLogs.WriteToLog(ref ex, false);
			} finally {
				hFlds = null;
				hVals = null;
			}

			return flgVal;
		}
		
		/// <summary>
		/// Reads the field=value lines of a record file into the field
		/// and value arrays
		/// </summary>
		/// <param name="flds"></param>
		/// <param name="vals"></param>
		/// <param name="filePath"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		private static bool BDFReadRecordFromFile(ref string[] flds, ref object[] vals, string filePath) {
            // Invalidate return value
            bool retVal = false;

            string[] fData = null;

            // Index of the last stored pair; -1 means none has been read.
            int numF = -1;
            try {
                if (filePath.Length > 0) {
                    if (System.IO.File.Exists(filePath)) {
                        fData = System.IO.File.ReadAllLines(filePath);

                        if ((fData != null)) {
                            foreach (string fString in fData) {
                                if (fString.Contains("=")) {
                                    numF++;

                                    // Utils.CopyArray copies the existing entries into a new array
                                    // one element larger, so both arrays grow by one per pair and
                                    // stay the same length.
                                    flds = (string[])Utils.CopyArray(flds, new string[numF + 1]);
                                    vals = (object[])Utils.CopyArray(vals, new object[numF + 1]);
                                    
                                    // The name is the text before the first "=" and is not
                                    // trimmed; the value is everything after it, trimmed:
                                    // "Note=a=b" gives "Note" and "a=b".
                                    flds[numF] = fString.Substring(0, fString.IndexOf("="));
                                    vals[numF] = fString.Substring(fString.IndexOf("=") + 1).Trim();
                                    
                                    if ((vals[numF].ToString() == BDF_NULL_VAL)) {
                                        vals[numF] = System.DBNull.Value;
                                    }
                                }
                            }
                        }
                    }
                }

                // True when at least one line held "="; a missing or empty file gives false.
                retVal = numF > -1;
            }
            catch (Exception ex) {
                retVal = false;
                gLogs.WriteToLog(ref ex, false);
            }
            finally {
                fData = null;
            }

            return retVal;
        }

		/// <summary>
		/// Save a row of data in a file.
		/// </summary>
		/// <param name="dRow"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static int BDFSaveDataRow(ref DataRow dRow, string databasePath, string tableName, string bdfFldNames = "", string bdfFldTypes = "") {

			// Returns 1 when the row's file was written, 0 for a null row or a failed write, and
			// -1 on an exception. databasePath is joined directly with the table name, so it must
			// be a data folder path ending in a separator; unlike BDFSaveDataTable this does not
			// write or update the schema file.
			int retVal = 0;
			
			// Without a field list, the row's own columns and their types are written.
			DataTable rowTable = dRow?.Table;
			if (bdfFldNames.Length == 0) mData.ReadSchemaFromTable(ref rowTable, ref bdfFldNames, ref bdfFldTypes);
			// These lists must have at least one entry per column of the row, since the writer
			// indexes them by column position.
			string[] fldNames = bdfFldNames.Split('|');
			string[] fldTypes = bdfFldTypes.Split('|');
			
			
			string folderPath = databasePath + tableName + SEP;

			try {
                if (!System.IO.Directory.Exists(folderPath)) {
                    System.IO.Directory.CreateDirectory(folderPath);
                }
				
				if ((dRow != null)) {
                    //Add or Edit, call the correct method
                    if (BDFWriteRecordToTextFile(ref dRow, ref fldNames, ref fldTypes, folderPath).Length > 0) {
                        retVal += 1;
                    }
				}
			}
			catch (Exception ex) {
				retVal = -1;
				gLogs.WriteToLog(ref ex, false);
			} finally {
				fldNames = null;
				fldTypes = null;
			}

			return retVal;
		}
		
		/// <summary>
		/// Writes a row to its own text file of field=value lines
		/// </summary>
		/// <param name="dRow"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		private static string BDFWriteRecordToTextFile(ref DataRow dRow, ref string[] fldNames, ref string[] fldTypes, string folderPath, string indexFilePath = "") {

			string retVal = "";
			// One output line per column of the row, with fldNames and fldTypes read at the same
			// positions; shorter lists throw inside the try and return "". The file name is the
			// first column's value, and the EditDate column must exist.
			int numF = dRow.ItemArray.GetUpperBound(0);
			string[] saveData = new string[numF + 1];
			string saveTo = dRow[0].ToString();
			string editDate = dRow[BDF_EDITDATEFLD].ToString();
			int i = 0;
			
			try {
				int j = numF;
				for (i = 0; i <= j; i++) {
					string fld = fldNames[i].ToString();

					// A name that is not a column leaves its slot null, which WriteAllLines writes
					// as an empty line and the reader skips.
					if ((dRow.Table.Columns.Contains(fld))) {
                        //Special processing for binary fields, create a byte array and save
                        //using a binary write as another file.  User can then delete
                        if (String.Compare(fldTypes[i], FLDTYPE_IMAGE, StringComparison.Ordinal) == 0) {
                            string attFile = "";
                            if (dRow[fld] != System.DBNull.Value) {
                                // Example: folder "C:\db\_Data\Orders\", key "17" and field
                                // "Photo" give "C:\db\_Data\Orders\17Photo_ATT4XYZ"; an older
                                // attachment is deleted before the bytes are written.
                                attFile = folderPath + saveTo + fld + BDF_ATT_EXT;
                                if (System.IO.File.Exists(attFile)) {
                                    System.IO.File.Delete(attFile);
                                }

                                byte[] imgByte = (byte[])dRow[fld];
                                System.IO.File.WriteAllBytes(attFile, imgByte);
                            }

                            // Holds the attachment path, or is "Photo=" style when the value is
                            // DBNull; the reader ignores this value and looks for the attachment
                            // by name.
                            saveData[i] = fld + "=" + attFile;
                        }
                        else if (dRow[fld] == System.DBNull.Value) {
                            saveData[i] = fld + "=" + BDF_NULL_VAL;
                        }
                        else {
                            string fValue = dRow[fld].ToString();
                            // Only CRLF pairs are replaced with the placeholder.
                            fValue = fValue.Replace("\r\n", BDF_CR_PLACEHLDR);
                            saveData[i] = fld + "=" + fValue;
                        }
                    }
				}
				
				//eliminate any old cached data first
				string fPathL = folderPath + saveTo;
				if ((System.IO.File.Exists(fPathL))) {
                    System.IO.File.Delete(fPathL);
                }

				System.IO.File.WriteAllLines(fPathL, saveData);

				if (indexFilePath.Length > 0) {
                    // Appends "key#editDate#path" with no line break after it.
                    System.IO.File.AppendAllText(indexFilePath, saveTo + "#" + editDate + "#" + fPathL);
                }
				
				// The full record file path, used by BDFSaveDataRow as its success signal.
				retVal = fPathL;
			} 
			
			catch (Exception ex) {
				retVal = "";
				gLogs.WriteToLog(ref ex, false);
			} finally {
				saveData = null;
			}

			return retVal;
		}


		/// <summary>
		/// Saves ALL rows contained in a datatable to text files, one file per row.
		/// </summary>
		/// <param name="thisTbl"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static long BDFSaveDataTable(ref System.Data.DataTable thisTbl, string databasePath, string tableName, string bdfFldNames = "", string bdfFldTypes = "") {
			// Writes one file per row, named by the row's first column, and returns the number of
			// files written, or -1 on an exception, with files already written left in place.
			// Accepts a .bdf path, whose data folder is derived, or a data folder path ending in a
			// separator.
			long retVal = 0;
			string[] fldNames = null;
			string[] fldTypes = null;
			int numFlds = 0;
			string[] saveData = null;
			string folderPath = "";
			int i = 0;
			
			try {
                if (databasePath.EndsWith(BDF_EXT)) {
                    folderPath = System.IO.Path.GetDirectoryName(databasePath);
                    folderPath = CheckSeparator(folderPath);

                    folderPath += BDF_DATAFLDR;

                    if (!System.IO.Directory.Exists(folderPath)) {
                        System.IO.Directory.CreateDirectory(folderPath);
                    }

                    folderPath += tableName + SEP;
                }
                else {
                    folderPath = databasePath + tableName + SEP;
                }

                // Both lists must be given; otherwise names come from the columns and types from
                // their .NET type names, for example "System.Int32" to INT, "System.Decimal" to
                // DECIMAL and "System.String" to VARCHAR.
                if ((bdfFldNames.Length > 0 & bdfFldTypes.Length > 0)) {
                    fldNames = bdfFldNames.Split('|');
                    fldTypes = bdfFldTypes.Split('|');
                }
                else {
                    fldNames = new string[thisTbl.Columns.Count - 1 + 1];
                    fldTypes = new string[thisTbl.Columns.Count - 1 + 1];

                    int j = thisTbl.Columns.Count - 1;
					for (i = 0; i <= j; i++) {
                        fldNames[i] = thisTbl.Columns[i].ColumnName;
                        fldTypes[i] = gDataBDF.TranslateSystemTypeToCustom(thisTbl.Columns[i].DataType.ToString());
                    }

                    // Joined back so the schema written by BDFValidateTable matches the lists used
                    // for the rows.
                    bdfFldNames = string.Join("|", fldNames);
                    bdfFldTypes = string.Join("|", fldTypes);
                }

                numFlds = fldNames.GetUpperBound(0);
                
                saveData = new string[numFlds + 1];

                // An empty table returns 0 before anything is written; otherwise BDFValidateTable
                // creates the table folder and rewrites its schema before any row is saved.
                if ((thisTbl != null && thisTbl.Rows.Count > 0 && BDFValidateTable(databasePath, tableName, bdfFldNames, bdfFldTypes, true))) {

                    foreach (DataRow dRow in thisTbl.Rows) {
                        string saveTo = dRow[0].ToString();

                        int j = numFlds;
                        for (i = 0; i <= j; i++) {
                            string fld = fldNames[i];

                            if ((thisTbl.Columns.Contains(fld))) {
                                //Special processing for binary fields, create a byte array and save
                                //using a binary write as another file.  User can then delete
                                if (String.Compare(fldTypes[i], FLDTYPE_IMAGE, StringComparison.Ordinal) == 0) {
                                    string attFile = "";
                                    if (dRow[fld] != System.DBNull.Value) {
                                        byte[] imgByte = (byte[])dRow[fld];
                                        // An image is written only when it holds more than one
                                        // byte; otherwise its line is "field=" with no attachment.
                                        if (imgByte != null && imgByte.Length > 1) {
                                            attFile = folderPath + saveTo + fld + BDF_ATT_EXT;
                                            if (System.IO.File.Exists(attFile)) {
                                                System.IO.File.Delete(attFile);
                                            }

                                            System.IO.File.WriteAllBytes(attFile, imgByte);
                                        }
                                    }

                                    saveData[i] = fld + "=" + attFile;
                                }
                                else if (dRow[fld] == System.DBNull.Value) {
                                    saveData[i] = fld + "=" + BDF_NULL_VAL;
                                }
                                else {
                                    string fValue = dRow[fld].ToString();
                                    fValue = fValue.Replace("\r\n", BDF_CR_PLACEHLDR);
                                    saveData[i] = fld + "=" + fValue;
                                }
                            }
                        }

                        //Save the data
                        string tblPath = "";
                        // Rows whose first column is empty are skipped and not counted.
                        if (saveTo.Length > 0) {
                            tblPath = folderPath + saveTo;
                            if (System.IO.File.Exists((tblPath))) {
                                System.IO.File.Delete(tblPath);
                            }

                            System.IO.File.WriteAllLines(tblPath, saveData);

                            retVal += 1;
                        }
                    }
                }
			}
			catch (Exception ex) {
				retVal = -1;
				gLogs.WriteToLog(ref ex, false);
			} finally {
				fldNames = null;
				fldTypes = null;
				saveData = null;
			}

			return retVal;
		}


		/// <summary>
		/// Delete a file by WHERE query or rowid
		/// </summary>
		/// <param name="whereClause"></param>
		/// <param name="keyValue"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static int BDFDeleteByQueryOrKey(string databasePath, string tableName, string whereClause, string keyValue = "", bool showMessage = true) {
			// A non-empty whereClause takes precedence over keyValue. Returns the number of record
			// files deleted, or -1 on an exception, with files deleted before it staying deleted.
			// Attachment files are not removed. databasePath is joined directly with the table
			// name, so it must be a data folder path ending in a separator.
			long retVal = 0;

			System.Collections.ArrayList fNames = new System.Collections.ArrayList();

			string folderPath = databasePath + tableName + SEP;
			int i = 0;

			try {
				if ((whereClause.Length > 0)) {
                    // The clause goes to BDFReadData as its filter, so it may be a bare condition
                    // such as "Qty > 5" or a "SELECT ... WHERE ..." query.
                    DataTable allRows = BDFReadData(databasePath, tableName, "", "", false, whereClause);

                    if ((allRows != null)) {
                        DataTable thisTbl = allRows;
                        //Return the file names matching the query
                        int j = thisTbl.Rows.Count - 1;
                        for (i = 0; i <= j; i++) {
                            // Rows must have a KeyID column holding the record file name; without
                            // it this line throws and the method returns -1.
                            string fName = folderPath + thisTbl.Rows[i]["KeyID"].ToString();
                            if (System.IO.File.Exists(fName)) {
                                fNames.Add(fName);
                            }
                        }

                        thisTbl = null;
                        allRows = null;
                    }
                }
                else if (keyValue.Length > 0) {
                    //Delete ONE row based on keyid
                    string fName = folderPath + keyValue;
                    if ((System.IO.File.Exists(fName))) {
                        fNames.Add(fName);
                    }
                }

                // Files are collected first and deleted afterwards, so a query never sees a
                // half-deleted table.
                int n = fNames.Count - 1;
                for (i = 0; i <= n; i++) {
                    System.IO.File.Delete(fNames[i].ToString());
                    retVal += 1;
                }

			}
			catch (Exception ex) {
				retVal = -1;
				gLogs.WriteToLog(ref ex, false);
			} finally {
				fNames.Clear();
				fNames = null;
			}

			return (int)retVal;
		}

		
		/// <summary>
		/// Returns the custom format type based on the system Sql/VB type.  Correctly
		/// handles sql, vb and sqlite system data types.
		/// </summary>
		/// <param name="systemFieldType"></param>
		/// <param name="returnFormatString"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static string TranslateSystemTypeToCustom(string systemFieldType, bool returnFormatString = false) {

			// Upper-cases the input, then maps .NET, SqlTypes-style, SQL and custom names onto the
			// eight custom types, or onto a display format when returnFormatString is set.
			// Example: "System.Int32" becomes "SYSTEM.INT32" and gives INT, or "n0";
			// "System.Double" gives NUMERIC, or "n2". A null input throws, is logged, and returns
			// "".
			string retVal = "";
			try {
				string thisType = systemFieldType.ToUpper();
				//Integer Types
				if (String.Compare(thisType, "SYSTEM.INT16", StringComparison.Ordinal) == 0 || String.Compare(thisType, "SQLINT16", StringComparison.Ordinal) == 0 || String.Compare(thisType, "SYSTEM.INT32", StringComparison.Ordinal) == 0 || thisType == "SYSTEM.Byte" || thisType == "TINYINT" || thisType == "SQLINT32" || thisType == "SYSTEM.INT32" || String.Compare(thisType, FLDTYPE_INT, StringComparison.Ordinal) == 0) {
                    retVal = FLDTYPE_INT;
					if (returnFormatString) {
                        retVal = "n0";
                    }
				}
				
				//Big Integer Types
				else if (thisType == "SQLINT64" || thisType == "SYSTEM.INT64" || thisType == "BIGINT" || String.Compare(thisType, FLDTYPE_BIGINT, StringComparison.Ordinal) == 0) {
                    retVal = FLDTYPE_BIGINT;
					if (returnFormatString) {
                        retVal = "n0";
                    }
				}
				
				//Decimal Number (Money) Types
				else if (thisType == "SQLDECIMAL" || thisType == "SYSTEM.DECIMAL" || thisType == "SQLMONEY" || thisType == "SYSTEM.MONEY" || thisType == "MONEY" || String.Compare(thisType, FLDTYPE_DECIMAL, StringComparison.Ordinal) == 0) {
                    retVal = FLDTYPE_DECIMAL;
					if (returnFormatString) {
                        retVal = "n2";
                    }
				}
				
				//Basic Number Types
				else if (thisType == "SQLDOUBLE" || thisType == "FLOAT" || thisType == "SYSTEM.DOUBLE" || String.Compare(thisType, FLDTYPE_NUMERIC, StringComparison.Ordinal) == 0) {
                    retVal = FLDTYPE_NUMERIC;
					if (returnFormatString) {
                        retVal = "n2";
                    }
				}

				//Time Types
				else if (thisType == "SQLDATETIME" || thisType == "TIME") {
                    // SQLDATETIME and TIME are dates, with the "t" time format.
                    retVal = FLDTYPE_DATE;
					if (returnFormatString) {
                        retVal = "t";
                    }
				}

				//Date Types
				else if (thisType == "SYSTEM.DATETIME" || thisType == "SYSTEM.DATETIME" || thisType == "DATE" || thisType == "DATETIME" || String.Compare(thisType, FLDTYPE_DATE, StringComparison.Ordinal) == 0) {
                    retVal = FLDTYPE_DATE;
					if (returnFormatString) {
                        retVal = "d";
                    }
				}
				
				//Memo Types
				else if (String.Compare(thisType, "SYSTEM.BINARY", StringComparison.Ordinal) == 0 || thisType == "TEXT" || thisType == "SQLBINARY" || thisType == "BINARY" || String.Compare(thisType, FLDTYPE_MEMO, StringComparison.Ordinal) == 0) {
                    retVal = FLDTYPE_MEMO;
					if (returnFormatString) {
                        retVal = "";
                    }
				}
				
				//Binary Types
				else if (thisType == "SYSTEM.BYTE[]" || thisType == "IMAGE" || thisType == "VARBINARY" || String.Compare(thisType, FLDTYPE_IMAGE, StringComparison.Ordinal) == 0) {
                    retVal = FLDTYPE_IMAGE;
					if (returnFormatString) {
                        retVal = "";
                    }
				}
				
				//Other string types
				else {
                    retVal = FLDTYPE_VARCHAR;
					if (returnFormatString) {
                        retVal = "";
                    }
				}
			}
			catch (Exception ex) {
				retVal = "";
				gLogs.WriteToLog(ref ex, false, "TranslateSystemTypeToCustom: (TYP: " + systemFieldType + ")");
			}

			return retVal;
		}


		/// <summary>
		/// Create and return an empty system table (DataTable) based on the fields and types passed.
		/// </summary>
		/// <param name="fldNames"></param>
		/// <param name="fldTypes"></param>
		/// <param name="tableName"></param>
		/// <param name="isXMLTable"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static DataTable CreateEmptyTable(ref string fldNames, ref string fldTypes, string tableName, bool isXMLTable = false) {
			DataTable retVal = null;

			// Example: "KeyID|Name" with "BIGINT|VARCHAR" give two-element arrays; these Split
			// calls sit outside the try, so a null argument throws to the caller.
			string[] fNames = fldNames.Split('|');
			string[] fTypes = fldTypes.Split('|');

			try {
                // Passing string arrays by ref selects the array overload below.
                retVal = (DataTable)CreateEmptyTable(ref fNames, ref fTypes, tableName, isXMLTable);
            }
			catch (Exception ex) {
				gLogs.WriteToLog(ref ex);
			} finally {
                fNames = null;
				fTypes = null;
			}

			return retVal;
		}


		/// <summary>
		/// Create and return an empty system table (DataTable) based on the fields and types passed.
		/// </summary>
		/// <param name="flds"></param>
		/// <param name="typs"></param>
		/// <param name="tableName"></param>
		/// <param name="isXMLTable"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static DataTable CreateEmptyTable(ref string[] flds, ref string[] typs, string tableName, bool isXMLTable = false) {

			DataTable retVal = null;

			try {
                // An empty name falls back to "Table1".
                if (tableName.Length == 0) {
                    tableName = "Table1";
                }
                
                // A null field array returns null, which BDFReadData treats as "no table".
                if ((flds != null)) {
                    retVal = new DataTable();
                    retVal.TableName = tableName;

                    gDataBDF.AppendFieldsToTable(ref retVal, ref flds, ref typs, tableName, "", false);
                }
			}
			
			catch (Exception ex) {
				retVal = null;
			}

			return retVal;
		}


		/// <summary>
		/// Appends the fields passed to the table, skipping fields that already exist.
		/// </summary>
		/// <param name="dtTable"></param>
		/// <param name="flds"></param>
		/// <param name="typs"></param>
		/// <param name="tableName"></param>
		/// <param name="isXMLTable"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static bool AppendFieldsToTable(ref DataTable dtTable, ref string[] flds, ref string[] typs, string tableName, string dupTblName = "", bool isXMLTable = false) {

			// fldExists is true when the column is not yet present, and only such fields are
			// added, so existing columns are skipped. Empty names, such as the part after a
			// trailing "|", are skipped as well. Returns true even when nothing was added or an
			// argument was null, and false only on an exception.
			bool retVal = true;
			int i = 0;

			try {
                if (tableName.Length > 0 & flds != null & dtTable != null) {
                    int j = flds.GetUpperBound(0);
                    for (i = 0; i <= j; i++) {
                        string fld = flds[i];

                        if (fld.Length > 0) {
                            bool fldExists = !dtTable.Columns.Contains(fld);

                            if (!fldExists) {
                                if ((dupTblName.Length > 0)) {
                                    fld = dupTblName + "." + fld;
                                }
                            }
                            
                            //Don't append anything, just add exactly what you are given
                            if (fldExists) {
                                // typs needs an entry at the same index as the field, or the
                                // exception makes the method return false with earlier columns
                                // already added.
                                AppendNewFieldToTable(ref dtTable, fld, typs[i], isXMLTable);
                            }
                        }
                    }
                }
                
				retVal = true;
			} 
			catch (Exception ex) {
				retVal = false;
				gLogs.WriteToLog(ref ex);
			}

			return retVal;
		}
		
		
		/// <summary>
		/// Use to append fields to any open dataset or datatable
		/// </summary>
		/// <param name="dtTable"></param>
		/// <param name="fldName"></param>
		/// <param name="fldType"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		internal static bool AppendNewFieldToTable(ref DataTable dtTable, string fldName, string fldType, bool isXMLTable = false) {
			// Maps a custom type name to a column type: INT to Int32, BIGINT to Int64, NUMERIC and
			// DECIMAL to Decimal, DATETIME to DateTime, IMAGE to Byte[] (or String for an XML
			// table), and any other name, including VARCHAR, TEXT and unknown names, to String.
			bool retVal = false;
			
			try {
				string t = "";

				t = "";
				if (String.Compare(fldType, FLDTYPE_INT, StringComparison.Ordinal) == 0) {
                    t = "System.Int32";
                }
                else if (String.Compare(fldType, FLDTYPE_BIGINT, StringComparison.Ordinal) == 0) {
                    t = "System.Int64";
                }
                else if (String.Compare(fldType, FLDTYPE_NUMERIC, StringComparison.Ordinal) == 0 || String.Compare(fldType, FLDTYPE_DECIMAL, StringComparison.Ordinal) == 0) {
                    t = "System.Decimal";
                }
                else if (String.Compare(fldType, FLDTYPE_DATE, StringComparison.Ordinal) == 0) {
                    t = "System.DateTime";
                }
                else if (String.Compare(fldType, FLDTYPE_IMAGE, StringComparison.Ordinal) != 0) {
                    t = "System.String";
                }
                else if (!isXMLTable)
                {
                    t = "System.Byte[]";
                }
                else {
                    t = "System.String";
                }
                
				DataColumn myDataColumn = new DataColumn(fldName, System.Type.GetType(t));

				//Adds a default value to prevent NULLS being returned later
				if (String.Compare(fldType, FLDTYPE_INT, StringComparison.Ordinal) == 0 || String.Compare(fldType, FLDTYPE_BIGINT, StringComparison.Ordinal) == 0 || String.Compare(fldType, FLDTYPE_NUMERIC, StringComparison.Ordinal) == 0 || String.Compare(fldType, FLDTYPE_DECIMAL, StringComparison.Ordinal) == 0) {
                    myDataColumn.DefaultValue = 0;
                }
                else if (String.Compare(fldType, FLDTYPE_VARCHAR, StringComparison.Ordinal) == 0 || String.Compare(fldType, FLDTYPE_MEMO, StringComparison.Ordinal) == 0) {
                    myDataColumn.DefaultValue = "";
                }
                else {
                    myDataColumn.DefaultValue = System.DBNull.Value;
                }

				// Adding a name that is already a column throws, and the method logs it and
				// returns false.
				dtTable.Columns.Add(myDataColumn);
				
				retVal = true;
				
			}
			catch (Exception ex) {
				retVal = false;
				gLogs.WriteToLog(ref ex);
			}

			return retVal;
		}

		#region Private/internal common functions used extensively in details report and this class

		/// <summary>
		/// Checks for the "\" character at the end of the directory or file path.
		/// </summary>
		/// <param name="dirPath"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		private static System.String CheckSeparator(string dirPath) {

            // Example: "C:\db" becomes "C:\db\", and "C:\db\" is returned unchanged. A null path
            // throws inside the try, the exception is swallowed, and null is returned.
            string retVal = null;

            try {
                if (!dirPath.EndsWith(SEP)) {
                    dirPath += SEP;
                }

                retVal = dirPath;

            }
            catch (Exception ex) {
            }

            return retVal;
        }
		
		#endregion
	}


}
