/*
 * Builds and checks connection strings for SQL Server, SQLite, Access, Excel and BDF databases,
 * choosing the branch from the type that DatabaseTypeFromPath or DatabaseTypeFromConnectionString
 * derives. The interactive path runs from CreateOrOpenDatabaseByUser through SelectDatabaseByType,
 * which shows dialogs, into ValidateDatabase, which fills connString by ref and returns the stored
 * name. Successful picks are then recorded in the SQL server and database lists and in the
 * recent-database list kept in preferences. SQL databases are stored as server + SQL_DELIM +
 * database, and SplitDBServerAndDatabaseName separates them again before a connection string is
 * built. OpenDatabaseFromList and TryOpenDatabase reopen a stored name and restart the
 * application, and the remaining helpers read and write the default path file, build SQL filter
 * fragments and IDs, and create typed DataTable columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BaseCode6;
using Microsoft.VisualBasic;
using static BaseCode6.gBase;
using static BaseCode6.gLogs;

namespace BaseCode6
{
	static partial class mData
	{

	#region DataConnection

	/// <summary>
	/// The type check takes databaseName by ref, so it may rewrite the name before any branch uses
	/// it. The result is "" for an unknown type, for an Excel file that neither exists nor is new,
	/// and after any exception.
	/// </summary>
	internal static string CreateConnectionString(string databaseName, string loginName = "", string loginPwd = "", bool useWindowsAuthSQL = false, bool isNewDatabase = false, bool isDeletingDatabase = false, bool validateConnection = false, bool showMessage = false)
	{
		string fType = DatabaseTypeFromPath(ref databaseName, showMessage);
	    string fRetConnString = "";
	    bool IsAceDriverInstalled = false;
	    try
	    {
			if (fType == FileTypeAccess || fType == FileTypeExcel)
			{
				// The Excel branch reads this result to choose between the Jet and ACE providers.
				IsAceDriverInstalled = IsAce12ProviderInstalled();
			}

			if (fType == FileTypeSQL || fType == FileTypeSQLEXP)
			{
                string fServer = "";
                // On entry databaseName holds the combined server and database name; after the
                // split it holds only the database part, and fServer holds the server.
                SplitDBServerAndDatabaseName(ref databaseName, ref fServer);
                // A missing login without Windows authentication falls back to the shared SQL role
                // credentials.
                if (loginName.Length == 0 && useWindowsAuthSQL == false)
                { //use generic sql role from lorsaRix Common Settings
                    loginName = SQLRoleName;
					loginPwd = SQLRolePassword;
                }
				fRetConnString = gDataSQL.CreateConnectionString(databaseName, fServer, loginName, loginPwd, useWindowsAuthSQL, isNewDatabase, isDeletingDatabase, validateConnection, showMessage);
			}
			else if (fType == FileTypeSQLite)
			{
				fRetConnString = gDataSQLite.CreateConnectionString(databaseName, loginName, isNewDatabase, isDeletingDatabase, validateConnection, showMessage);
			}
			else if (fType == FileTypeAccess)
			{
				fRetConnString = gDataAccess.CreateConnectionString(databaseName, loginPwd, isNewDatabase, isDeletingDatabase, validateConnection, showMessage);
			}
			else if (fType == FileTypeExcel)
			{
				string fProvider = "Microsoft.ACE.OLEDB.12.0";
				string HDR = "Yes";
				if (System.IO.File.Exists(databaseName) || isNewDatabase)
				{
					// Jet 4.0 with Excel 8.0 is the default and is replaced when ACE is found. For
					// example, "book.xlsx" with ACE present gives
					// Provider=Microsoft.ACE.OLEDB.12.0;Data Source=book.xlsx;Extended
					// Properties="Excel 12.0 Xml;HDR=Yes;IMEX=1". HDR=Yes makes the first row the
					// column names.
					fRetConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + databaseName + ";Extended Properties=\"Excel 8.0;HDR=" + HDR + ";IMEX=1\"";
					if (IsAceDriverInstalled)
					{
						fRetConnString = "Provider=" + fProvider + ";Data Source=" + databaseName + ";";
						// Extensions are compared in lower case. Under ACE, any other extension
						// gets no Extended Properties at all.
						if (databaseName.ToLower().EndsWith(".xls"))
						{
							fRetConnString += "Extended Properties=\"Excel 8.0;HDR=" + HDR + ";IMEX=1\"";
						}
						else if (databaseName.ToLower().EndsWith(".xlsx"))
						{
							fRetConnString += "Extended Properties=\"Excel 12.0 Xml;HDR=" + HDR + ";IMEX=1\"";
						}
						else if (databaseName.ToLower().EndsWith(".xlsm"))
						{
							fRetConnString += "Extended Properties=\"Excel 12.0 Macro;HDR=" + HDR + ";IMEX=1\"";
						}
					}
				}
			}
			else if (fType == FileTypeBDF)
			{
				fRetConnString = gDataBDF.BDFCreateConnectionString(databaseName, isNewDatabase, isDeletingDatabase, validateConnection, showMessage);
			}
			else
			{
				fRetConnString = "";
			}
		}
		catch (Exception ex)
		{
			fRetConnString = "";
		}
		return fRetConnString;
	}

	/// <summary>
	/// Looks for ACEOLEDB.DLL under the 32-bit Common Files\Microsoft Shared folder first and then
	/// the 64-bit one. Any exception counts as not installed.
	/// </summary>
	internal static bool IsAce12ProviderInstalled()
	{
		bool aResult = false;
		string fileName = "ACEOLEDB.DLL";

		try
		{

			aResult = gFiles.FileExistsInFolder("C:\\Program Files (x86)\\Common Files\\Microsoft Shared\\", fileName, true);
			if (aResult == false)
			{
				aResult = gFiles.FileExistsInFolder("C:\\Program Files\\Common Files\\Microsoft Shared\\", fileName, true);
			}
		}
		catch (Exception ex)
		{
			aResult = false;
		}
		return aResult;

	}


	/// <summary>
	/// Despite its name, fDatabaseName holds the database type, and the call may rewrite
	/// connectionStr by ref. SQL, SQL Express and Access are all checked through the OLE DB
	/// validator. Excel passes only when the string is an existing file path, and types with no
	/// branch, such as CSV, return false.
	/// </summary>
	internal static bool ValidateConnectionString(string connectionStr, bool showMessage = false)
	{
		string fDatabaseName = DatabaseTypeFromConnectionString(ref connectionStr, showMessage);
		bool isValidConeection = false;
		try
		{
			if (fDatabaseName == FileTypeSQL || fDatabaseName == FileTypeSQLEXP || fDatabaseName == FileTypeAccess)
			{
				isValidConeection = gDataOLEDB.ValidateConnectionString(connectionStr);
			}
			else if (fDatabaseName == FileTypeSQLite)
			{
				isValidConeection = gDataSQLite.ValidateConnectionString(connectionStr);
			}
			else if (fDatabaseName == FileTypeExcel)
			{
				isValidConeection = System.IO.File.Exists(connectionStr);
			}
			else if (fDatabaseName == FileTypeBDF)
			{
				isValidConeection = gDataBDF.BDFValidateDatabase(connectionStr);
			}
		}
		catch (Exception ex)
		{
			isValidConeection = false;
		}

		return isValidConeection;
	}

	#endregion


	#region DataBase

	/// <summary>
	/// Offers the current database type as the starting choice, then hands off to
	/// SelectDatabaseByType with list updates on. It returns "" when the type prompt is cancelled
	/// or an exception is logged.
	/// </summary>
	internal static string CreateOrOpenDatabaseByUser(ref string connString, bool isNewDatabase, bool showMessages = false)
	{
		string fRetDB = "";
		string fDatabaseType = "";
		try
		{
				fDatabaseType = PromptUserForDatabaseType(_currentDatabaseType, false, isNewDatabase);
				if (fDatabaseType.Length > 0)
				{
					fRetDB = SelectDatabaseByType(ref connString, fDatabaseType, isNewDatabase, true, showMessages);
				}

		}
		catch (System.Exception ex)
		{
			fRetDB = "";
			string fSTR = "CreateOrOpenDatabase Failed: \r\n" + ex.Message;
			WriteErrorLog(fSTR, ex.ToString(), true);
		}

		return fRetDB;
	}

	/// <summary>
	/// Returns the stored name: server + SQL_DELIM + database for SQL, or the chosen path for Excel
	/// and CSV. connString receives the connection string from ValidateDatabase, or the file path
	/// for Excel and CSV. An empty result means the user cancelled or validation failed.
	/// </summary>
	internal static string SelectDatabaseByType(ref string connString, string databaseType, bool isNewDatabase, bool updateDBList = true, bool showMessages = false)
	{
	  string fRetDB = "";
		string fSQLServerName = "";
		string fFileName = "";
		string fSQLDBDisplayName = "";
		string fDBType = databaseType;
		string fLoginName = "";
		string fLoginPwd = "";
		bool fUseWindowsAuth = false;
		bool fIsSQL = false;

	  try
		{
			if (databaseType.Length == 0)
			{
				fDBType = PromptUserForDatabaseType(databaseType, false, isNewDatabase);
			}

			if (fDBType.Length > 0)
			{
				// Reset first, so Excel, CSV and BDF selections leave both temporary login fields
				// empty.
				_TMPExternalLoginName = "";
				_TMPExternalLoginPwd = "";
				if (fDBType == FileTypeSQLite)
				{
            if (isNewDatabase)
            {
                fFileName = gDialogs.ShowSaveDialog("Save SQLite Database As...", _sqliteExt);
            }
            else
            {
                fFileName = gDialogs.ShowOpenDialog("Open SQLite Database", _sqliteExt);
            }

					fLoginName = "" ;
					fLoginPwd = gDataSQLite.SQLite_DBPassword;

					_TMPExternalLoginName = "";
					_TMPExternalLoginPwd = fLoginPwd;
				}
				else if (fDBType == FileTypeAccess)
				{
            // A new Access database is offered a save dialog only after the resource database
            // validates. Otherwise fFileName stays "" and nothing below runs.
            if (isNewDatabase)
            {
                //make sure resource DB has been created already
                if (gDataAccess.ValidateResourceDB(true))
                {
                    fFileName = gDialogs.ShowSaveDialog("Save Access Database As...", gDataAccess.ACCESS_EXT);
                }
            }
            else
            {
                fFileName = gDialogs.ShowOpenDialog("Open Access Database", gDataAccess.ACCESS_EXT);
            }

					fLoginName = "";
            fLoginPwd = gDataAccess.AccessDBPassword;

					_TMPExternalLoginName = "";
					_TMPExternalLoginPwd = fLoginPwd;
				}
				else if (fDBType == FileTypeSQL || fDBType == FileTypeSQLEXP)
				{
					// Both fields are still empty at this point, so the shared role credentials
					// are always the values first offered in the server prompt.
					if (fLoginName.Length == 0)
					{
						fLoginName = SQLRoleName;
					}
					if (fLoginPwd.Length == 0)
					{
						fLoginPwd = SQLRolePassword;
					}

					fIsSQL = true;
					if (PromptUserForServerInfo(ref fSQLServerName, ref fFileName, ref fLoginName, ref fLoginPwd, ref fUseWindowsAuth, isNewDatabase, true, false))
					{ //save the server name and full path
						fSQLDBDisplayName = fFileName;
						// For example, server "SRV1" and database "Sales" become "SRV1" +
						// SQL_DELIM + "Sales", the combined form that ValidateDatabase splits
						// apart again.
						fFileName = fSQLServerName + SQL_DELIM + fFileName;
					}
					else
					{
						fFileName = "";
					}

					// With Windows authentication, clearing the credentials means ValidateDatabase
					// gets an empty login and the shared role settings below are not overwritten.
					if (fUseWindowsAuth)
					{ //clear the login name, so it wont search for existing sql role
						fLoginName = "";
						fLoginPwd = "";
					}

					_TMPExternalLoginName = fLoginName;
					_TMPExternalLoginPwd = fLoginPwd;
				}
				else if (fDBType == FileTypeExcel)
				{
					// Excel and CSV skip validation and list updates. The chosen path becomes both
					// the result and connString, and fFileName is cleared so the block below does
					// not run.
					connString = fFileName = gDialogs.ShowOpenDialog("Open Excel Workbook", "*.xls*");
					fRetDB = fFileName;
					fFileName = "";
				}
				else if (fDBType == FileTypeCSV)
				{
					connString = fFileName = gDialogs.ShowOpenDialog("Open Comma-Separate Values Text File", "*.csv");
					fRetDB = fFileName;
					fFileName = "";
				}
				else if (fDBType == FileTypeBDF)
				{
              fFileName = gDataBDF.BDFCreateOrOpenDatabase(isNewDatabase, showMessages);
				}
				else
				{
					fFileName = "";
				}

				// createDBIfNotExist follows isNewDatabase, so opening an existing database never
				// creates tables.
				if (fFileName.Length > 0)
				{
					//validate server name & file name
					fRetDB = ValidateDatabase(ref connString, fFileName, isNewDatabase, fLoginName, fLoginPwd, fUseWindowsAuth);

					//if successful, update the appropriate lists
					if (fRetDB.Length == 0)
					{
						if (showMessages)
						{
							MessageBox.Show(fFileName + " is not a valid database, or you do not have the correct login information.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					else
					{
						if (fIsSQL)
						{
							//save the server name
							string fSQLServers = SQLServerList;
							// Both lists are pipe-delimited strings, and a name is appended only
							// when Contains does not find it in the whole string.
							if (fSQLServers.Length > 0)
							{
								if (fSQLServers.Contains(fSQLServerName) == false)
								{
									fSQLServers += "|" + fSQLServerName;
								}
							}
							else
							{
								fSQLServers = fSQLServerName;
							}

							//save the database name
							string fSQLDBs = SQLDatabaseList;
							if (fSQLDBs.Length > 0)
							{
								if (fSQLDBs.Contains(fFileName) == false)
								{
									fSQLDBs += "|" + fFileName;
								}
							}
							else
							{
								fSQLDBs = fFileName;
							}

							//save it all
							SQLDatabaseList = fSQLDBs;
							SQLServerList = fSQLServers;
							SQLServerName = fSQLServerName;
						}
						//save in the MRU list
						if (updateDBList)
						{
							// A null preference starts a new list, and the whole list is written
							// back through the PrefDatabaseList setter.
							System.Collections.ArrayList fNameArray = gPrefs.PrefDatabaseList;
							if (fNameArray != null)
							{
								if (fNameArray.Contains(fFileName) == false)
								{
									fNameArray.Add(fFileName);
								}
							}
							else
							{
								fNameArray = new System.Collections.ArrayList();
								fNameArray.Add(fFileName);
							}
							gPrefs.PrefDatabaseList = fNameArray;

							if (fIsSQL)
							{
								if (fSQLServerName.Length > 0)
								{
									UserPrefSave(_sectionKey, "LastSQLServerName", fSQLServerName, false);
									if (fSQLDBDisplayName.Length > 0)
									{
										UserPrefSave(_sectionKey, "LastSQLDatabase", fSQLDBDisplayName, false);
									}
								}
								// Only SQL logins become the new shared role. Later calls to
								// CreateConnectionString and ValidateDatabase use it as their
								// fallback when no login is given.
								if (fUseWindowsAuth == false)
								{
									SQLRoleName = fLoginName;
									SQLRolePassword = fLoginPwd;
								}
							}
						}
					}
				}
			}

		}
		catch (System.Exception ex)
		{
			fRetDB = "";
			string fSTR = "CreateOrOpenDatabase Failed: \r\n" + ex.Message;
			WriteErrorLog(fSTR, ex.ToString(), true);
		}
		return fRetDB;
	}

	/// <summary>
	/// A database counts as belonging to this application when gData.TableExists finds
	/// _tblSysSettings in it. TryOpenDatabase passes a connection string here, and any exception
	/// gives false.
	/// </summary>
	internal static bool ValidateIsAppDatabase(string thisDB, bool showMessages)
	  {
      bool isApp = false;
	    try
		{
			isApp = gData.TableExists(thisDB, gBase._tblSysSettings);
	    }
      catch (Exception ex)
  		{
        isApp = false;

      }
      return isApp;
	  }


	/// <summary>
	/// Adds the current database to the saved list and sorts it before showing it. The loop ends
	/// when the user cancels, picks the current database (compared ignoring case) or picks one that
	/// validates. Invalid picks can be removed from the saved list, and then the loop shows the
	/// list again.
	/// </summary>
	internal static bool OpenDatabaseFromList()
	{
		bool fSuccess = false;
		string fConn = "";
		string currDB = CurrentDatabase;
		string fDB = "";

		try
		{
			System.Collections.ArrayList fNameArray = gPrefs.PrefDatabaseList;
			if (fNameArray != null)
			{
				if (fNameArray.Contains(currDB) == false)
				{
					fNameArray.Add(currDB);
				}

				fNameArray.Sort();

        string tempStr =  "";
        while (true)
        {
          tempStr = gDialogs.ShowListBox(fNameArray, currDB, "Open Database", true);
          if (tempStr.Length <= 0 || tempStr.ToUpper() == currDB.ToUpper())
          {
              tempStr = "";
              break;
          }

          // Validation runs with createDBIfNotExist false, so nothing is created. An empty result
          // means the database is invalid or missing.
          if (ValidateDatabase(ref fConn, tempStr, false).Length == 0)
          { //the db might be valid, but not found

            if (gDataBDF.IsBDFType(tempStr) == false)
            {
                ValidateDatabase(ref fConn, tempStr, false);
            }

            if (MessageBox.Show("The database '" + tempStr + "', is no longer valid. Do you want to remove it from the list?", "Remove?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                RemoveDatabaseFromList(ref fNameArray, tempStr);
            }
            tempStr = "";
          }
          else
          { //the database must be valid, so load it
            break;
          }
        }
        // tempStr is empty after a cancel, a pick of the current database or a rejected pick, so
        // none of these reopens anything.
        fDB = tempStr;
		  }
  		else
  		{
  			MessageBox.Show("There are no saved databases.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
  		}
  
  		if (fDB.Length > 0)
      {
        fSuccess = TryOpenDatabase(fDB);
      }
  
    }
    catch (Exception ex)
    {
      fSuccess = false;
      string fSTR = "OpenDatabaseFromList Failed:\r\n" + ex.Message;
      WriteErrorLog(fSTR, ex.ToString(), false);
    }
    return fSuccess;
  }

  /// <summary>
  /// A null list is reloaded from preferences and handed back to the caller through ref. The
  /// preference is saved only when the name was actually present.
  /// </summary>
  private static void RemoveDatabaseFromList(ref System.Collections.ArrayList thisList, string nameToRemove)
  {
    try
    {
		if (thisList == null)
		{
			thisList = gPrefs.PrefDatabaseList;
		}
        //remove the bad DB from the MRU list
        if (thisList.Count > 0)
        {
            if (thisList.Contains(nameToRemove))
            {
                thisList.Remove(nameToRemove);
                gPrefs.PrefDatabaseList = thisList;
            }
        }
  }
  catch (Exception ex)
  {
    WriteToLog(ref ex, true, "");
  }
  }
  /// <summary>
  /// Builds a connection string from the stored name using default credentials, which are the
  /// shared SQL role for SQL. If the database is not an application database, it is removed from
  /// the saved list. On success, _currentDatabase is set before RestartApplication(false) is
  /// called.
  /// </summary>
  private static bool TryOpenDatabase(string thisDB)
  {
    bool isOpened = false;
  try
    {
      if (thisDB.Length > 0)
      {
		  var connString = CreateConnectionString(thisDB);
		  if (connString.Length > 0)
		  {
              isOpened = ValidateIsAppDatabase(connString, true);
		  }
		  if (isOpened == false)
        {
			System.Collections.ArrayList fArray = null;
			RemoveDatabaseFromList(ref fArray, thisDB);
        }
        else
        {
			  _currentDatabase = thisDB;
          gBase.RestartApplication(false);
			isOpened = true;
        }
      }
    }
    catch (Exception ex)
    {
      isOpened = false;
      WriteToLog(ref ex, true, "");
    }
    return isOpened;
  }

	/// <summary>
	/// Returns the stored name, server + SQL_DELIM + database for SQL, and sets connString by ref;
	/// the result is "" on failure. When createDBIfNotExist is true, SQL databases are created
	/// first, and any successful type then has InitializeAllTables run against connString.
	/// </summary>
	internal static string ValidateDatabase(ref string connString, string databaseName, bool createDBIfNotExist = true, string loginName = "", string loginPwd = "", bool useWindowsAuthSQL = false)
	{
		string fRetDB = "";
		bool fIsSQL = false;
		string fServerName = "";

		try
		{
      string fType = DatabaseTypeFromPath(ref databaseName, false);
		  if (fType == FileTypeAccess)
		  {
          //use resource folder for desktop DBs
          connString = gDataAccess.ValidateDatabase(databaseName, gFiles.ResourceFolder, createDBIfNotExist, loginPwd);
          // Access returns the name only when a connString was returned.
          if (connString.Length > 0)
          {
              fRetDB = databaseName;
          }
		  }
		  else if (fType == FileTypeSQLite)
		  {
			    connString = gDataSQLite.ValidateDatabase(databaseName, createDBIfNotExist);
			    if (connString.Length > 0)
			    {
					    fRetDB = databaseName;

			    }
		  }
		  else if (fType == FileTypeSQL || fType == FileTypeSQLEXP)
		  {
		      fIsSQL = true;

		      if (loginName.Length == 0 && useWindowsAuthSQL == false)
		      { //use generic sql role from lorsaRix Common Settings
					    loginName = SQLRoleName;
						loginPwd = SQLRolePassword;
		      }
			    //parse the servername and login, split databaseName, no server or login, bc it could be new
					SplitDBServerAndDatabaseName(ref databaseName, ref fServerName);

			    // createDBIfNotExist is passed as the new-database flag here, while the rebuild
			    // further down always passes false.
			    connString = gDataSQL.CreateConnectionString(databaseName, fServerName, loginName, loginPwd, useWindowsAuthSQL, createDBIfNotExist);
			    if (connString.Length > 0)
			    {
				    // The result is set first and cleared again if creating or validating the SQL
				    // database fails.
				    fRetDB = fServerName + SQL_DELIM + databaseName;
				    if (createDBIfNotExist)
				    {
					    if (gDataSQL.CreateDatabase(connString, databaseName, fServerName, true) == false)
					    {
						    fRetDB = "";
					    }
				    }
				    else
				    {
					    if (gDataSQL.ValidateDatabase(connString, databaseName) == false)
					    {
						    fRetDB = "";
					    }
				    }

			    }
		  }
		  else if (fType == FileTypeBDF)
		  {
			    if (gDataBDF.BDFValidateDatabase(databaseName))
			    {
				    fRetDB = databaseName;
				    connString = gDataBDF.BDFCreateConnectionString(databaseName);
			    }
		  }
		  else
		  {
		      fRetDB = "";
		  }

			if (fRetDB.Length > 0 && createDBIfNotExist)
			{
				//make sure connection lasts throughout this process
				if (fIsSQL)
				{
					// Rebuilt with the new-database flag off, because CreateDatabase has already
					// run for this database.
					connString = gDataSQL.CreateConnectionString(databaseName, fServerName, loginName, loginPwd, useWindowsAuthSQL, false);
				}
				bool fCreated = gBase.InitializeAllTables(connString);
				if (fIsSQL && fCreated)
				{ //ensure the db login or windows login exists
					string fLogIn = fServerName + SQL_DELIM + databaseName;
					// The stored procedures are checked through a connection built by the general
					// CreateConnectionString, which applies the shared-role fallback only without
					// Windows authentication.
					string fConn = CreateConnectionString(fLogIn, loginName, loginPwd, useWindowsAuthSQL);
					if (fConn.Length > 0)
					{
						// When the procedures validate, fRetDB gets the same value it already
						// held. When they fail, or InitializeAllTables returns false, fRetDB keeps
						// its earlier non-empty value.
						if (gDataSQL.ValidateGlobalStoredProcs(fConn, true))
						{
							fRetDB = fServerName + SQL_DELIM + databaseName;
						}
					}

				}

			}
		}
		catch (System.Exception ex)
		{
			fRetDB = "";
			WriteToLog(ref ex, true, "");
		}

		return fRetDB;

	}

	/// <summary>
	/// Reads KEY=value lines from AppDefaultPathFileName in the resource folder. dbPath is left
	/// unchanged when the file is missing. Lines without '=' are skipped, and the value is the text
	/// after the first '='. DBLOGIN and DBPWD are matched by prefix and decrypted with
	/// gText.UnencryptText, and a later line overrides an earlier one with the same key.
	/// </summary>
	internal static void ReadDefaultPathFile(ref string dbPath)
	{
		string fPath = gFiles.ResourceFolder + AppDefaultPathFileName;
		try
		{
			if (System.IO.File.Exists(fPath) == false)
			{
					return;
			}

			//read all the database path file
			string[] fAllLines = System.IO.File.ReadAllLines(fPath);

			string fServer = "";
			string fLogin = "";
			string fPwd = "";
			//read all the lines
			for (int i = 0, loopTo = fAllLines.GetUpperBound(0); i <= loopTo; i++)
			{
				//make sure it isn't blank
				if (fAllLines[i].Contains("="))
				{
					//parse the line
					string fTemp = fAllLines[i];
					fTemp = fTemp.Substring(fTemp.IndexOf("=") + 1);

					if (fAllLines[i].ToUpper().StartsWith("SERVER="))
					{ //server name
						fServer = fTemp;
					}
					else if (fAllLines[i].ToUpper().StartsWith("DATABASE="))
					{ //FILE NAME
						dbPath = fTemp;
					}
					else if (fAllLines[i].ToUpper().StartsWith("DBLOGIN"))
					{ //database login
						fLogin = gText.UnencryptText(fTemp);
					}
					else if (fAllLines[i].ToUpper().StartsWith("DBPWD"))
					{ //database password
						fPwd = gText.UnencryptText(fTemp);
					}
				}
			}

			//release memory
			fAllLines = null;


			// For example, SERVER=SRV1 and DATABASE=Sales give dbPath "SRV1" + SQL_DELIM +
			// "Sales". The login replaces the shared role only when both login and password are
			// non-empty. Without a server, the password is applied to Access only when the path
			// contains ".mdb".
			if (fServer.Length > 0)
			{
				dbPath = fServer + SQL_DELIM + dbPath;

				if (fLogin.Length > 0 && fPwd.Length > 0)
				{
					SQLRoleName = fLogin;
					SQLRolePassword = fPwd;
				}
			}
			else
			{
				if (fPwd.Length > 0 && dbPath.ToLower().Contains(".mdb"))
				{
					gDataAccess.AccessDBPassword = fPwd;
				}
			}
  }
			catch (Exception ex)
			{
				WriteToLog(ref ex, false, "");
			}
		}

		/// <summary>
		/// Writes the file to the desktop folder, while ReadDefaultPathFile reads the same file
		/// name from the resource folder. Login and password are encrypted with gText.EncryptText
		/// to match the reader's UnencryptText. Empty values stay empty, giving lines such as
		/// "DBLOGIN=".
		/// </summary>
		internal static void CreateDefaultPathFile(string serverName, string databaseName, string dbLogin, string dbPwd)
		{
			string fPath = gFiles.DesktopFolderPath() + AppDefaultPathFileName;
			
			try
			{
			//delete the old path file
			if (System.IO.File.Exists(fPath))
			{
				System.IO.File.Delete(fPath);
			}

			if (dbLogin.Length > 0)
			{
				dbLogin = gText.EncryptText(dbLogin);
			}
			if (dbPwd.Length > 0)
			{
				dbPwd = gText.EncryptText(dbPwd);
			}
    //save all the data to the file
    string[] fAllLines = new string[]{"SERVER=" + serverName, "DATABASE=" + databaseName, "DBLOGIN=" + dbLogin, "DBPWD=" + dbPwd};
    System.IO.File.WriteAllLines(fPath, fAllLines);

			//check for success
			if (System.IO.File.Exists(fPath))
			{
				MessageBox.Show("Path File successfully created on your Desktop.", "File Created", MessageBoxButtons.OK, MessageBoxIcon.Information);

			}

		}
		catch (Exception ex)
		{

			WriteToLog(ref ex, true, "");
		}
		finally
		{
		}
	}
	/// <summary>
	/// Appends the platform separator only when it is missing, so "C:\Data" becomes "C:\Data\" and
	/// "C:\Data\" is unchanged. A null path throws inside the try block and returns null.
	/// </summary>
	internal static string CheckSeparator(string dirPath)
	{
		//make sure path has a separator
		string fRet = null;
		try
		{
			if (dirPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) == false)
			{
				dirPath += System.IO.Path.DirectorySeparatorChar;
			}
			fRet = dirPath;
		}
		catch (Exception ex)
		{
			fRet = null;
		}
		return fRet;
	}

	/// <summary>
	/// Clears the current database, its type, its connection string and the temporary external
	/// login, so no earlier selection is left behind.
	/// </summary>
	private static void RestartDataObjects()
	{

		try
		{
			_currentDatabase = "";
			_currentDatabaseType = "";
			_currentConnString = "";
			_TMPExternalLoginName = "";
			_TMPExternalLoginPwd = "";
		}
		catch (Exception ex)
		{
			WriteToLog(ref ex, true, "");
		}
	}


	/// <summary>
	/// Builds a WHERE fragment over every application table from the pipe-separated
	/// gBase.AppAllTables(true). For field "name" and tables "A|B", SQL gives "name IN ('A', 'B')"
	/// after the trailing ", " is trimmed. Other databases get " ( name LIKE 'A%' OR name LIKE 'B%'
	/// ) ", with the final OR removed.
	/// </summary>
	internal static string CreateAllTablesFilter(string fieldName, string tableNamePrefix, string tableNameSuffix, bool isSQL)
	{
		string fRetVal = "";
		string fTables = gBase.AppAllTables(true);
		string[] fTABS = fTables.Split('|');
		try
		{
			fTables = "";
			if (isSQL)
			{
				for (int i = 0, loopTo = fTABS.GetUpperBound(0); i <= loopTo; i++)
				{
					fTables += "'" + tableNamePrefix + fTABS[i] + tableNameSuffix + "', ";
				}
				fTables = fTables.Trim();
				fTables = fTables.TrimEnd(',');
				fRetVal = fieldName + " IN (" + fTables + ")";
			}
			else
			{
				for (int i = 0, loopTo1 = fTABS.GetUpperBound(0); i <= loopTo1; i++)
				{
					fTables += fieldName + " LIKE '" + tableNamePrefix + fTABS[i] + tableNameSuffix + "%' OR ";
				}
				fTables = fTables.Trim();
				if (fTables.EndsWith("OR"))
				{
					fTables = fTables.Substring(0, fTables.Length - 2).Trim();
				}
				fRetVal = " ( " + fTables + " ) ";
			}
		}
		catch (Exception ex)
		{
			fRetVal = "";
			WriteToLog(ref ex, true, "");
		}
		return fRetVal;
	}

	/// <summary>
	/// Doubling single quotes keeps the user key a valid SQL literal. EditDate is a UTC OLE
	/// Automation date formatted with the invariant culture, so the decimal separator is '.' in
	/// every locale.
	/// </summary>
	internal static string SystemFieldUpdateQry()
	{
		//returns the required fields updated whenever a new record is created or modified.

		return $"IsEdited = 'Yes', Editor = '{(gBase.UserKeyID() ?? "").Replace("'", "''")}', EditDate = {DateAndTime.Now.ToUniversalTime().ToOADate().ToString(System.Globalization.CultureInfo.InvariantCulture)}";

	}

	internal static string CreateUniqueID()
	{
		// Uppercase GUID with the hyphens removed: 32 hexadecimal characters.
		return Guid.NewGuid().ToString().ToUpper().Replace("-", "");
	}

	/// <summary>
	/// True only outside the Int32 range; for example, 2147483648 gives true and -5 gives false.
	/// </summary>
	internal static bool IsBigInt(long testValue)
	{	//value must be a whole number
		bool fBools = false;
		try
		{
				if (testValue < Int32.MinValue || testValue > Int32.MaxValue)  {
					fBools = true;
			}
		}
		catch (System.Exception ex)
		{
			fBools = true;
		}
		return fBools;

	}


	#endregion


	#region Interop

	/// <summary>
	/// Case-insensitive test for the SQLOLEDB or MSOLEDBSQL provider. The non-short-circuit |
	/// evaluates both tests but gives the same result as ||.
	/// </summary>
	internal static bool IsConnStrSQL(string connString)
	{
		return (connString.ToUpper().Contains("PROVIDER=SQLOLEDB") | connString.ToUpper().Contains("PROVIDER=MSOLEDBSQL"));
	}

	/// <summary>
	/// True when the lowercased string contains the SQLite extension anywhere.
	/// </summary>
	internal static bool IsConnStrSQLIte(string connString)
	{
		return (connString.ToLower().Contains(gDataSQLite.SQLite_DB_EXT));
	}

	#endregion


	#region DataTable

	/// <summary>
	/// Splits the pipe-separated names and types and passes them to the array overload. It returns
	/// null when that overload fails.
	/// </summary>
	internal static System.Data.DataTable CreateEmptyTable(ref string fldNames, ref string fldTypes, string tableName, bool isXMLTable = false)
	{
		string[] fNames = fldNames.Split('|');
		string[] fTypes = fldTypes.Split('|');

		System.Data.DataTable myTable = null;
		try
		{
			myTable = CreateEmptyTable(ref fNames, ref fTypes, tableName, isXMLTable);
		}
		catch (Exception ex)
		{
			WriteToLog(ref ex, true, "");
		}
		finally
		{
			fNames = null;
			fTypes = null;
		}
		return myTable;
	}
	/// <summary>
	/// An empty table name becomes "Table1", and null field names give a null table. Columns are
	/// added through AppendFieldsToTable, which logs its own exceptions.
	/// </summary>
	internal static System.Data.DataTable CreateEmptyTable(ref string[] flds, ref string[] typs, string tableName, bool isXMLTable = false)
	{
		System.Data.DataTable dtTable = null;
		try
		{
		if (tableName.Length == 0)
		{
			tableName = "Table1";
		}

			if (flds != null)
			{
				dtTable = new System.Data.DataTable();
				dtTable.TableName = tableName;


				AppendFieldsToTable(ref dtTable, ref flds, ref typs, tableName, "", isXMLTable);
			}
		}
		catch (Exception ex)
		{
			dtTable = null;
		}
		return dtTable;
	}

	/// <summary>
	/// The row must already have every system column, or the indexer throws. A null row is ignored,
	/// and EditDate uses the same UTC OLE date form as SystemFieldUpdateQry.
	/// </summary>
	internal static void AddSystemDefaultsToDataRow(ref System.Data.DataRow dRow)
	{
		if (dRow != null)
		{
			dRow[FLD_KEYID] = CreateUniqueID();
			dRow[FLD_ACTIVE] = "Yes";
			dRow[FLD_DELETE] = "No";
			dRow[FLD_EDITED] = "No";
			dRow[FLD_EDITDATE] = DateAndTime.Now.ToUniversalTime().ToOADate();
			dRow[FLD_EDITOR] = gBase.UserKeyID();
		}
	}


	/// <summary>
	/// typs is indexed in parallel with flds, so it needs at least as many entries. If it has
	/// fewer, the exception is caught, false is returned and the columns already added stay. Empty
	/// names are skipped, and only names not already in the table are added.
	/// </summary>
	internal static bool AppendFieldsToTable(ref System.Data.DataTable dtTable, ref string[] flds, ref string[] typs, string tableName, string dupTblName = "", bool isXMLTable = false)
	{
		bool fSuccess = true;
		int i = 0;
		try
		{
		if (tableName.Length > 0)
			{
				if (flds != null)
				{
					if (dtTable != null)
					{
						for (int loopTo = flds.GetUpperBound(0); i <= loopTo; i++)
						{
							string fFLD = flds[i];
							if (fFLD.Length > 0)
							{

								bool fIsNew = !dtTable.Columns.Contains(fFLD);
								if (!fIsNew && dupTblName.Length > 0)
								{
									fFLD = dupTblName + "." + fFLD;
								}
								if (fIsNew)
								{
									AppendNewFieldToTable(ref dtTable, fFLD, typs[i], isXMLTable);
								}
							}
						}
					}
				}
			}

		}
		catch (Exception ex)
		{
			fSuccess = false;
			WriteToLog(ref ex, true, "");
		}
		return fSuccess;
	}

	/// <summary>
	/// Maps the field type code to a CLR type, and any unrecognized code becomes String. Images are
	/// byte arrays except in XML tables, where they become strings. Numeric types default to 0,
	/// varchar and memo to "", and every other type to DBNull. A duplicate column name throws in
	/// Columns.Add, which is caught and returns false.
	/// </summary>
	internal static bool AppendNewFieldToTable(ref System.Data.DataTable dtTable, string fldName, string fldType, bool isXMLTable = false)
	{
		bool fSuccess = false;

		try
		{
			string fSysType = "";
			if (fldType == FLDTYPE_INT)
			{ //                   integer, required to be string for xml format
				fSysType = "System.Int32";
			}
			else if (fldType == FLDTYPE_BIGINT)
			{ //                big integer, required to be string for xml format
				fSysType = "System.Int64";
			}
			else if (fldType == FLDTYPE_NUMERIC || fldType == FLDTYPE_DECIMAL)
			{ //                single-precision floating point num, required to be string for xml format
				fSysType = "System.Decimal";
			}
			else if (fldType == FLDTYPE_DATE)
			{
				fSysType = "System.DateTime";
			}
			else if (fldType == FLDTYPE_IMAGE)
			{ //                binary image
				if (isXMLTable == false)
				{
					fSysType = "System.Byte[]";
				}
				else
				{ //format as string to xml compat
					fSysType = "System.String";
				}
			}
			else
			{ //VARCHAR                string text
				fSysType = "System.String";
			}

			System.Data.DataColumn fCol = new System.Data.DataColumn(fldName, Type.GetType(fSysType));
			if (fldType == FLDTYPE_INT || fldType == FLDTYPE_BIGINT || fldType == FLDTYPE_NUMERIC || fldType == FLDTYPE_DECIMAL)
			{

				fCol.DefaultValue = 0;
			}
			else if (fldType == FLDTYPE_VARCHAR || fldType == FLDTYPE_MEMO)
			{

				fCol.DefaultValue = "";
			}
			else
			{

				fCol.DefaultValue = System.DBNull.Value;
			}

			dtTable.Columns.Add(fCol);
			fSuccess = true;
		}
		catch (Exception ex)
		{
			fSuccess = false;
			WriteToLog(ref ex, true, "");
		}

		return fSuccess;
	}


	#endregion

	}


}
