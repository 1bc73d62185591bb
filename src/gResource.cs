using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Collections;
using Microsoft.VisualBasic;

namespace BaseCode6
{
    class gResource
    {
        /// <summary>
        /// Every system table except the settings table, as a '|' list; nothing in this class reads
        /// it.
        /// </summary>
        static string _sysTables = gBase.TABLES_SYSTEM.Replace(gBase._tblSysSettings + "|", "");
        static string _keyFld = mData.FLD_KEYID;
        static string _resourceDB = "basicRes21.dll";
        static string _resourceDBName = "Resource.bdf";

        /// <summary>
        /// Admin tool: copies the chosen tables' live rows into a new packaged resource database
        /// and remembers the choice in the "ResourceList" setting. Any failure is logged with a
        /// message shown, and the wait bar is always cleared.
        /// </summary>
        internal static void CreateResourceFile()
        {
            // Populate the static tables into the sqlite resource file and then it will be included in the installer

            string cleanCopyFullPath = "";
            string cleanCopyConn = "";
            string currentDataFileConn = mData.CurrentConnectionString;
            string allStaticSystemTables = gBase.ReadSystemSetting("ResourceList", false, false);
            int numEntries = 0;

            try
            {
                // Confirm Action
                if (MessageBox.Show("This utility will copy the current database into the Resource File which should be included in the Installer. Do you want to continue?",
                    "Build basicRes21.dll?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                // Ask user where to create the resource file
                cleanCopyFullPath = gDialogs.ShowSaveDialog("Create Database As...", "*.*", "", "Resource", true, ".bdf");

                // Exit if canceled
                if (cleanCopyFullPath.Length <= 0)
                {
                    return;
                }

                // Add basicRes21.dll folder into the path if needed
                if (!cleanCopyFullPath.Contains("basicRes21"))
                {
                    string cleanCopyFileName = Path.GetFileName(cleanCopyFullPath);
                    // Replace removes every occurrence of the file name in the path, not only the
                    // last segment.
                    cleanCopyFullPath = cleanCopyFullPath.Replace(cleanCopyFileName, "");
                    cleanCopyFullPath = cleanCopyFullPath + "basicRes21\\";
                    if (!Directory.Exists(cleanCopyFullPath))
                    {
                        Directory.CreateDirectory(cleanCopyFullPath);
                    }
                    cleanCopyFullPath = cleanCopyFullPath + cleanCopyFileName;
                }

                // Create resource file
                if (!gDataBDF.BDFCreateDatabase(cleanCopyFullPath, true, false))
                {
                    return;
                }

                // Save connection string
                cleanCopyConn = gDataBDF.BDFCreateConnectionString(cleanCopyFullPath, true, false, true, false);

                // Get list of tables
                string[] tblNames = gBase.AppAllTables(true).Split('|');

                // Need to prompt and get list of tables to export
                ArrayList lstFull = new ArrayList();
                ArrayList lstSelected = new ArrayList();
                // With no saved list, every table starts checked.
                foreach (string tblName in tblNames)
                {
                    lstFull.Add(tblName);
                    lstSelected.Add(tblName);
                }

                // A saved "ResourceList" replaces the default selection, so the dialog opens with
                // the previous choice.
                if (allStaticSystemTables.Length > 0)
                {
                    string[] lstPrevious = allStaticSystemTables.Split('|');
                    lstSelected.Clear();
                    foreach (string tblName2 in lstPrevious)
                    {
                        lstSelected.Add(tblName2);
                    }
                }

                // Ask user for list
                lstSelected = gDialogs.ShowCheckListBox(lstFull, lstSelected, "Choose Which Tables To Include", false, false, false);

                lstFull.Clear();
                lstFull = null;

                // Process tables that are selected
                if (lstSelected != null && lstSelected.Count > 0)
                {
                    allStaticSystemTables = "";

                    //save last list
                    foreach (string tbl in lstSelected)
                    {
                        string tblName = tbl;
                        //check that table exists first
                        if (!gData.TableExists(currentDataFileConn, tblName))
                        {
                            tblName = "";
                        }

                        if (tblName.Length > 0)
                        {
                            // save to last entered list...
                            allStaticSystemTables = allStaticSystemTables + tblName + "|";

                            // 1) Show patient message since this will take a few minutess...
                            gWait.ShowProgressBar("Reading data from " + tblName + "...");

                            // 2) Read table data from local file
                            DataTable dt = gData.ReadDataTable(currentDataFileConn, "SELECT * FROM " + tblName + " WHERE IsDeleted = 'No'", "", tblName);
                            if (dt != null)
                            {
                                // 3) Save rows into the clean copy
                                if (dt.Rows.Count > 0)
                                {
                                    gWait.ShowProgressBar("Exporting " + tblName + " data...");

                                    int ret = (int)gDataBDF.BDFSaveDataTable(ref dt, cleanCopyConn, tblName);
                                    // Negative or zero results from the save are not counted, so
                                    // the total shows only rows reported saved.
                                    if (ret > 0)
                                    {
                                        numEntries = numEntries + ret;
                                    }
                                }
                                // 4) Cleanup
                                dt = null;
                            }
                        }
                    }
                }

                // Cleanup
                if (lstSelected != null)
                {
                    lstSelected.Clear();
                }
                lstSelected = null;

                // Save list to settings
                allStaticSystemTables = allStaticSystemTables.TrimEnd('|');
                // The setting is only overwritten when at least one existing table was processed;
                // an all-missing selection keeps the old list.
                if (allStaticSystemTables.Length > 0)
                {
                    gBase.SaveSystemSetting("ResourceList", allStaticSystemTables, false);
                }

                // Done, clear wait
                gWait.ShowProgressBar("");
                MessageBox.Show(Strings.FormatNumber(numEntries, 0) + " records were exported.", "Resource File Populated", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                gWait.ShowProgressBar("");
            }
        }

        /// <summary>
        /// Silent restore of one table (no prompts, errors logged without a message). Returns the
        /// rows saved, or 0 on error.
        /// </summary>
        internal static int RestoreTableData(string tableName, string tableFilter = "")
        {
            int numEntries = 0;

            try
            {
                numEntries = RestoreSystemData(tableName, tableFilter, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
            return numEntries;
        }

        /// <summary>
        /// Restores default rows from the packaged resource file into the live tables. Returns the
        /// number of rows saved, -5 if the user ticked nothing, and 0 if the resource file can't be
        /// extracted.
        /// </summary>
        internal static int RestoreSystemData(string tableName = "", string tableFilter = "", bool promptUser = true)
        {
            int numEntries = 0;
            string resourceFileConn = "";
            ArrayList lstTables = new ArrayList();
            ArrayList lstSelected = new ArrayList();
            string sysTables = gBase.TABLES_SYSTEM + "|" + gBase.TABLES_SYSTEM_DESIGNS + "|Tax_Categories|Sales_Tax_Rates";

            try
            {
                // First, extract core setup table data (copy resource file DLL locally and read from there)
                // NOTICE -- do not drop and create the resource file table each time (too much bandwidth and not needed since tables existe already if you got the installer working)
                resourceFileConn = ExtractResourceFile();
                if (resourceFileConn.Length > 0)
                {
                    // Prompt user if needed 
                    if (tableName.Length > 0)
                    {
                        // for a specific table
                        lstTables.Add(tableName);
                        promptUser = false; //skip asking user
                    }
                    else
                    {
                        // get tables in the selected app from resource file
                        lstTables = gData.ReadTableNames(resourceFileConn);

                        // find system tables like the user preferences settings and use as defaults when asking user
                        foreach (string chgTable in lstTables)
                        {
                            // Whole-name test on the '|' list, so only a listed system table
                            // is preselected.
                            if (Array.IndexOf(sysTables.Split('|'), chgTable) >= 0)
                            {
                                lstSelected.Add(chgTable);
                            }
                        }

                        // Get list of user tables, defaulting with system tables for user themes
                        if (promptUser)
                        {
                            lstSelected = gDialogs.ShowCheckListBox(lstTables, lstSelected, "Choose Tables to Restore with Default Data", false, false, false);
                            lstTables.Clear();
                            // A cancelled dialog (null) leaves lstTables empty, so nothing is
                            // restored and 0 is returned, unlike the -5 for an empty choice.
                            if (lstSelected != null)
                            {
                                if (lstSelected.Count > 0)
                                {
                                    foreach (string chgTable in lstSelected)
                                    {
                                        lstTables.Add(chgTable);
                                    }
                                }
                                else
                                {
                                    return -5; //Issue preparing internal resource file
                                }
                            }
                        }
                    }

                    // Process tables that are selected
                    if (lstTables.Count > 0)
                    {
                        int X = 0;
                        for (X = 0; X <= lstTables.Count - 1; X++)
                        {
                            string tblName = lstTables[X].ToString().Trim();
                            if (tblName.Length > 0)
                            {
                                // Import data from internal resource file
                                int ret = RestoreResourceData(tblName, resourceFileConn, tableFilter, promptUser);
                                // A failure in one table is logged and the loop continues with the
                                // next table.
                                if (ret > -1)
                                {
                                    numEntries = numEntries + ret;
                                }
                                else
                                {
                                    gLogs.WriteErrorLog("RestoreResourceData Failed for " + tblName + ".");
                                }
                            }
                        }
                    }
                } //  connection string not empty, data resource file exists
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, promptUser);
            }
            finally
            {
                lstTables = null;
                gWait.ShowProgressBar("");
            }

            return numEntries;
        }

        /// <summary>
        /// Upserts each resource row into the live table by key: it updates when the key exists and
        /// inserts otherwise. Only fields in both the table object and the resource data are
        /// copied. Returns rows saved, or -1 on an exception.
        /// </summary>
        private static int RestoreResourceData(string tableName, string resourceFileConn, string tableFilter = "", bool promptUser = true)
        {
            int numEntries = 0;
            DataTable tmpTable = null;
            objTbl tmpTbl = null;
            bool wasAlreadyOpen = false;
            string[] flds = null;
            int X = 0;
            int Y = 0;

            try
            {
                if (resourceFileConn.Length > 0)
                {
                    // find the right table
                    tmpTbl = gBase.ReferenceToTableObject(ref wasAlreadyOpen, tableName);
                    if (tmpTbl != null)
                    {
                        // get the raw data to export
                        tmpTable = gData.ReadDataTable(resourceFileConn, "SELECT * FROM " + tableName, "", tableName, "", "", "", tableFilter);
                        if (tmpTable != null && tmpTable.Rows.Count > 0)
                        {
                            flds = tmpTbl._fldNames.Split('|');

                            // disable certain things
                            tmpTbl._isImporting = true;
                            tmpTbl._checkDuplicates = false;

                            // Loop through table in resource file
                            string totNumRows = tmpTable.Rows.Count.ToString();
                            for (X = 0; X <= tmpTable.Rows.Count - 1; X++)
                            {
                                // Show patient message
                                gWait.ShowProgressBar("Updating " + tableName + ": " + (X + 1).ToString() + " of " + totNumRows + "...");

                                // The key column must be present in the resource table, or the
                                // indexer throws and the whole table returns -1.
                                string keyID = tmpTable.Rows[X][_keyFld].ToString();
                                bool isNew = false;
                                DataRow chgRow = tmpTbl.ReadDataRow(keyID, "", "", false);
                                if (chgRow == null)
                                {
                                    isNew = true;
                                    chgRow = tmpTbl.CreateNewRecord(true, false);
                                }
                                else
                                {
                                    // Changes to an existing row are bracketed by
                                    // BeginEdit/EndEdit so they are committed together; new rows
                                    // need no edit bracket.
                                    chgRow.BeginEdit();
                                }

                                // assign updated values and save
                                int Z_max = flds.GetUpperBound(0);
                                for (Y = 0; Y <= Z_max; Y++)
                                {
                                    if (tmpTable.Columns.Contains(flds[Y]))
                                    {
                                        chgRow[flds[Y]] = tmpTable.Rows[X][flds[Y]];
                                    }
                                }
                                // matches the BeingEdit/EndEdit above
                                if (!isNew)
                                {
                                    chgRow.EndEdit();
                                }

                                // Save updated record
                                if (tmpTbl.SaveDataRow(ref chgRow, isNew, false, true) > 0)
                                {
                                    numEntries = numEntries + 1;
                                }
                            }

                            // Done, clear wait
                            gWait.ShowProgressBar("");
                        }

                        // Set back
                        tmpTbl._isImporting = false;
                        tmpTbl._checkDuplicates = true;

                        // Close if it wasn't open in the first place
                        if (wasAlreadyOpen == false)
                        {
                            gBase.CloseAppObject(tableName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, promptUser);
                numEntries = -1;
            }
            finally
            {
                gWait.ShowProgressBar("");

                tmpTable = null;
                flds = null;
            }

            return numEntries;
        }

        /// <summary>
        /// Unpacks the resource file (a zip named .dll) into a temp subfolder and returns a
        /// connection string to the database inside. Returns "" if the file is missing, unpacking
        /// fails or an error occurs.
        /// </summary>
        internal static string ExtractResourceFile()
        {
            string unpackConn = "";
            string resourceFilePath = gFiles.ResourceFolder + _resourceDB;
            string resourceZipPath = _resourceDB.Replace(".dll", ".zip");
            string tempPath = gFiles.GetTempDirectory();
            string tempFolder = tempPath + "TempResDLL\\";
            string extractPath = "";
            string extractFullPath = "";
            bool extractIt = true;

            try
            {
                // First, try and extract data locally from the resource file, if its been modified (copy resource file DLL locally and read from there)
                if (File.Exists(resourceFilePath))
                {
                    if (!Directory.Exists(tempFolder))
                    {
                        Directory.CreateDirectory(tempFolder);
                    }

                    // See if the main subfolder matches the resource file
                    extractPath = Path.GetFileNameWithoutExtension(resourceFilePath);
                    extractPath = tempFolder + extractPath + "\\";
                    // A previous extraction is reused; ResourceFolderCleanup removes it so a later
                    // call re-extracts fresh data.
                    if (Directory.Exists(extractPath))
                    {
                        extractFullPath = extractPath + _resourceDBName;
                        if (File.Exists(extractFullPath))
                        {
                            // The file was already extracted, so reuse it instead of recopying
                            extractIt = false;
                        }
                    }

                    // Extract zip if needed
                    if (extractIt)
                    {
                        resourceZipPath = tempPath + resourceZipPath;
                        // The .dll is copied under a .zip name in the temp folder before
                        // unzipping, overwriting any earlier copy.
                        File.Copy(resourceFilePath, resourceZipPath, true);
                        if (File.Exists(resourceZipPath) && gFileZip.UncompressFolder(resourceZipPath, tempFolder))
                        {
                            // See if the main subfolder matches the resource file
                            extractPath = Path.GetFileNameWithoutExtension(resourceFilePath);
                            extractPath = tempFolder + extractPath + "\\";
                            if (Directory.Exists(extractPath))
                            {
                                extractFullPath = extractPath + _resourceDBName;
                            }
                        }
                    }

                    // Overridde
                    if (File.Exists(extractFullPath))
                    {
                        unpackConn = mData.CreateConnectionString(extractFullPath, "", "", false, true, false, true, false);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
                unpackConn = "";
            }

            return unpackConn;
        }

        /// <summary>
        /// Deletes the temp zip copy and the extracted folder's contents so the next restore
        /// unpacks the resource file again.
        /// </summary>
        internal static void ResourceFolderCleanup()
        {
            // Clear out temp folder of resource file once everything is loaded in case any random issues come up with second or third attempts at updates...
            try
            {
                // These paths must match the ones built in ExtractResourceFile or the leftovers
                // are never removed.
                string resourceZipPath = gFiles.GetTempDirectory() + _resourceDB.Replace(".dll", ".zip");
                string tempPath = gFiles.GetTempDirectory();
                string tempFolder = tempPath + "TempResDLL\\";

                // Cleanup main "zip" file of resources
                if (resourceZipPath.Length > 0 && File.Exists(resourceZipPath))
                {
                    File.Delete(resourceZipPath);
                }

                // Now delete subfolder from above and everything in it
                if (tempFolder.Length > 0 && Directory.Exists(tempFolder))
                {
                    gWait.ShowProgressBar("Clearing Temp Files...");
                    gFiles.DeleteDirectoryContents(tempFolder);
                }
            }
            catch (Exception)
            {
                // Cleanup errors are ignored
            }
        }
    }
}
