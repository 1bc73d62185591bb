/*
 * Generates VB.NET registration code for table classes. It walks a chosen folder tree, picks out
 * .vb files whose names start with obj, and reads from each the table and parent table names
 * declared in lines starting Private _tableNameEx and Private _parentTableEx. CreateFrameworkCode
 * drives the run, using ReadDirectoryAndSubFolders to collect every folder and CheckSeparator to
 * add a trailing backslash. The names become pipe-joined string constants, field declarations and
 * Select Case arms, which are written to a temp text file and opened. The scanned source files are
 * only read.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.VisualBasic;

namespace BaseCode6
{
    sealed class gDevTools
    {
        /// <summary>
        /// Lines are compared with these prefixes after trimming. The text after the prefix, with
        /// every double quote removed, is taken as the name.
        /// </summary>
        static string _codeBldrTableText = "Private _tableNameEx As String =";
        static string _codeBldrParentText = "Private _parentTableEx As String =";
        static string _codeBldrChildTablesText = "Private _childTablesEx As String =";
        static string _codeBldrParentKeyFld = "Private _parentKeyFldEx As String = ";
        static string _codeBldrRelatedTables = "'RELATED TABLES =";

        /// <summary>
        /// Compared case-sensitively with the file name without its extension. For example,
        /// objCustomers.vb is read, but Customers.vb and ObjCustomers.vb are not.
        /// </summary>
        static string _filePrefix = "obj";
        /// <summary>
        /// Passing a folder skips the dialog. Otherwise the last folder saved under
        /// DEVTOOLS/LastFrameworkFolder is offered as the starting point, and an empty result from
        /// the dialog ends the run with no output.
        /// </summary>
        internal static void CreateFrameworkCode(string folderToSearch = "")
        {
            string prefFolder = gPrefs.UserPrefRead("DEVTOOLS", "LastFrameworkFolder", false);
            ArrayList dirList = new ArrayList();
            ArrayList filesFound = new ArrayList();
            ArrayList classList = new ArrayList();
            ArrayList tableList = new ArrayList();
            ArrayList parentList = new ArrayList();
            string constStrTables;
            string constStrParents;
            string tempStr;
            string textToShow;
            int indx;

            try
            {
                if (folderToSearch.Length == 0)
                {
                    folderToSearch = gDialogs.ShowOpenFolder("Please choose the Top Level folder", prefFolder);
                }
                else { }

                if (folderToSearch.Length == 0)
                {
                    return;
                }
                else { }

                CheckSeparator(folderToSearch);
                // The folder is saved before scanning, so the next run starts there even if this
                // one finds nothing.
                gPrefs.UserPrefSave("DEVTOOLS", "LastFrameworkFolder", folderToSearch, false);

                // Collects the start folder and every subfolder at any depth. A failed walk ends
                // the run.
                if (!ReadDirectoryAndSubFolders(ref dirList, folderToSearch, true))
                {
                    return;
                }
                else { }

                foreach (string iitem in dirList)
                {
                    gWait.ShowProgressBar("Searching " + iitem + " for .vb Files...");

                    // Only the folder itself is searched, because dirList already holds each
                    // subfolder as a separate entry.
                    string[] tempFilesF = Directory.GetFiles(iitem, "*.vb");
                    if (tempFilesF != null)
                    {
                        if (tempFilesF.Length > 0)
                        {
                            foreach (string fItem in tempFilesF)
                            {
                                if (Path.GetFileNameWithoutExtension(fItem).StartsWith(_filePrefix))
                                {
                                    filesFound.Add(fItem);
                                }
                                else { }
                            }
                        }
                        else { }
                    }
                    else { }
                }
                gWait.ShowProgressBar("");

                if (filesFound.Count <= 0)
                {
                    return;
                }
                else { }

                foreach (string arg in filesFound)
                {
                    string ff = Path.GetFileNameWithoutExtension(arg);

                    string[] wbArry = File.ReadAllLines(arg);
                    if (wbArry != null)
                    {
                        foreach (string oitem in wbArry)
                        {
                            // Trimming lets indented declarations match the prefixes.
                            string sitem = oitem.Trim();

                            if (sitem.StartsWith(_codeBldrTableText))
                            {
                                // For example, Private _tableNameEx As String = "Sales_Tax_Rates"
                                // yields Sales_Tax_Rates. The class name is taken from the file
                                // name, so classList and tableList stay paired by index, with one
                                // pair per table line.
                                string txt = sitem.Replace(_codeBldrTableText, "").Trim();
                                txt = txt.Replace("\"", "");

                                classList.Add(ff);
                                tableList.Add(txt);
                            }

                            if (sitem.StartsWith(_codeBldrParentText))
                            {
                                string txt = sitem.Replace(_codeBldrParentText, "").Trim();
                                txt = txt.Replace("\"", "");
                                if (parentList.Contains(txt))
                                {
                                    // Both branches stop reading this file at its first parent
                                    // line, so a table line placed after it is never seen. A
                                    // parent already listed is not added again.
                                    break;
                                }
                                else { }
                                parentList.Add(txt);
                                break;
                            }
                        }
                    }
                }

                // tables
                constStrTables = "";
                // Closes the literal with a & continuation whenever the current line passes 130
                // characters, and continuation lines begin with eight spaces and a quote. With
                // tables A_B and C the result is Friend Shared TABLES_CUSTOM As String = "A_B|C".
                // With no tables it is an empty literal.
                tempStr = @"Friend Shared TABLES_CUSTOM As String = """;
                for (indx = 0; indx <= tableList.Count - 1; indx++)
                {
                    string txt = tableList[indx].ToString();
                    tempStr += txt + "|";
                    if (tempStr.Length > 130)
                    {
                        constStrTables += tempStr + "\" & \r\n";
                        tempStr = "        \"";
                    }
                    else { }
                }
                // Right after a wrap, tempStr is just eight spaces and a quote, which is length 1
                // once trimmed. In that case the else branch cuts constStrTables back before its
                // last pipe, dropping the pending continuation, and closes the literal there.
                if (tempStr.Trim().Length > 1)
                {
                    tempStr = tempStr.TrimEnd('|');
                    constStrTables += tempStr + "\"\r\n";
                    tempStr = "";
                }
                else
                {
                    constStrTables = constStrTables.Substring(0, constStrTables.LastIndexOf('|'));
                    constStrTables += "\"";
                }

                // parents
                constStrParents = "";
                tempStr = @"Friend Shared TABLES_PARENT As String = """;
                for (indx = 0; indx <= parentList.Count - 1; indx++)
                {
                    string txt = parentList[indx].ToString();
                    // Empty parent names, such as from a declaration set to "", are left out of
                    // the constant.
                    if (txt.Length > 0)
                    {
                        tempStr += txt + "|";
                        if (tempStr.Length > 130)
                        {
                            constStrParents += tempStr + "\" & \r\n";
                            tempStr = "        \"";
                        }
                        else { }
                    }
                    else { }
                }

                if (tempStr.Trim().Length > 1)
                {
                    tempStr = tempStr.TrimEnd('|');
                    constStrParents += tempStr + "\"\r\n";
                    tempStr = "";
                }
                else
                {
                    constStrParents = constStrParents.Substring(0, constStrParents.LastIndexOf('|'));
                    constStrParents += "\"";
                }

                // This is checked only after both constants are built, so with no table lines
                // nothing is shown even if parents were found.
                if (classList.Count <= 0)
                {
                    return;
                }
                else { }

                // The generated text is VB.NET. Its comment lines start with an apostrophe, and
                // each section header is followed by a rule of 50 dashes.
                textToShow = "Add To gApp:\r\n\r\n" + constStrTables + "\r\n\r\n";
                textToShow += constStrParents + "\r\n\r\n";
                textToShow += " 'this creates the table and object references\r\n" + Strings.StrDup(50, "-") + "\r\n";

                // tables and parent tables
                for (indx = 0; indx <= tableList.Count - 1; indx++)
                {
                    // Identifiers drop the underscores while the string value keeps them. For
                    // example, Sales_Tax_Rates in objSalesTaxRates gives Private Shared
                    // _oSalesTaxRates As objSalesTaxRates = Nothing and Friend Shared
                    // _tblSalesTaxRates As String = "Sales_Tax_Rates".
                    string type = tableList[indx].ToString();
                    type = type.Replace("_", "");

                    string type2 = classList[indx].ToString();

                    textToShow += "Private Shared _o" + type + " As " + type2 + " = Nothing\r\n";
                    textToShow += "Friend Shared _tbl" + type + " As String = \"" + tableList[indx].ToString() + "\"\r\n";

                    textToShow += "\r\n";
                }
                textToShow += "\r\n";

                textToShow += "'this will plug into IsObjectInitialized()\r\n" + Strings.StrDup(50, "-") + "\r\n";
                for (indx = 0; indx <= tableList.Count - 1; indx++)
                {
                    tempStr = tableList[indx].ToString();
                    tempStr = tempStr.Replace("_", "");

                    string type2 = classList[indx].ToString();

                    // Each arm creates the object only when it is Nothing, sets WasInitialized to
                    // False in that case, and then asks the object for IsInitialized().
                    textToShow += "Case _tbl" + tempStr + "\r\n";
                    textToShow += "    If _o" + tempStr + " Is Nothing Then\r\n";
                    textToShow += "        _o" + tempStr + " = New " + type2 + "\r\n";
                    textToShow += "        WasInitialized = False\r\n";
                    textToShow += "    End If\r\n";
                    textToShow += "    retValue = _o" + tempStr + ".IsInitialized()\r\n";
                    textToShow += "\r\n";
                }
                textToShow += "\r\n";

                textToShow += "'this will plug into ReferenceToTableObject\r\n" + Strings.StrDup(50, "-") + "\r\n";
                for (indx = 0; indx <= tableList.Count - 1; indx++)
                {
                    tempStr = tableList[indx].ToString();
                    tempStr = tempStr.Replace("_", "");
                    textToShow += "Case _tbl" + tempStr + "\r\n";
                    textToShow += "    retValue = _o" + tempStr + "\r\n";
                    textToShow += "\r\n";
                }
                textToShow += "\r\n";

                textToShow += "'this will populate the CloseAppObject hashtable\r\n" + Strings.StrDup(50, "-") + "\r\n";
                for (indx = 0; indx <= tableList.Count - 1; indx++)
                {
                    tempStr = tableList[indx].ToString();
                    tempStr = tempStr.Replace("_", "");

                    string type2 = classList[indx].ToString();

                    // Each arm calls CloseObject and then sets the field to Nothing, but only when
                    // the object exists.
                    textToShow += "Case _tbl" + tempStr + "\r\n";
                    textToShow += "    If _o" + tempStr + " IsNot Nothing Then\r\n";
                    textToShow += "        _o" + tempStr + ".CloseObject()\r\n";
                    textToShow += "        _o" + tempStr + " = Nothing\r\n";
                    textToShow += "    End If\r\n";
                    textToShow += "\r\n";
                }

                // The security lines are emitted already commented out with a leading apostrophe.
                textToShow += "'this populates fMain.SetSecurity - no Security code\r\n" + Strings.StrDup(50, "-") + "\r\n";
                for (indx = 0; indx <= tableList.Count - 1; indx++)
                {
                    tempStr = tableList[indx].ToString();
                    tempStr = tempStr.Replace("_", "");
                    textToShow += "'btn" + tempStr + ".Enabled = _isLoggedIn\r\n";
                }
                textToShow += "\r\n";

                textToShow += "'this populates fMain.SetSecurity - ELSE Statement\r\n" + Strings.StrDup(50, "-") + "\r\n";
                for (indx = 0; indx <= tableList.Count - 1; indx++)
                {
                    tempStr = tableList[indx].ToString();
                    tempStr = tempStr.Replace("_", "");
                    textToShow += "'enableIt = gBase.UserAccessByTable(False, False, True, gApp._tbl" + tempStr + ")\r\n";
                    textToShow += "'btn" + tempStr + ".Enabled = enableIt\r\n";
                    textToShow += "\r\n";
                }

                if (textToShow.Length > 0)
                {
                    // The text goes to a temp .txt file from gFiles.CreateTempDirTempFile, which
                    // is opened only if it exists after the write.
                    string FLN = gFiles.CreateTempDirTempFile(".txt", "Framework Code", "");
                    File.WriteAllText(FLN, textToShow);
                    if (File.Exists(FLN))
                    {
                        gFiles.LaunchFile(FLN, 0, false);
                    }
                    else { }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
            finally
            {
                // The lists are cleared on every exit path, including the early returns above.
                dirList.Clear();
                dirList = null;

                filesFound.Clear();
                filesFound = null;

                classList.Clear();
                classList = null;

                tableList.Clear();
                tableList = null;

                parentList.Clear();
                parentList = null;
            }
        }
        /// <summary>
        /// Appends a backslash when it is missing. For example, Code becomes Code\, and Code\ is
        /// unchanged. A null path throws inside the try, is swallowed, and returns null.
        /// </summary>
        static string CheckSeparator(string dirPath)
        {
            string returnValue = null;
            try
            {
                if (dirPath.EndsWith(@"\") == false)
                {
                    dirPath += @"\";
                }
                else { }

                returnValue = dirPath;
            }
            catch
            {
            }
            return returnValue;
        }
        /// <summary>
        /// Depth-first: each folder is added before its subfolders are descended, and the Contains
        /// checks keep each path only once. A start folder that does not exist adds nothing and
        /// still returns true. With searchSubFolders false, only the start folder is listed. An
        /// exception is logged and makes that call return false.
        /// </summary>
        static bool ReadDirectoryAndSubFolders(ref ArrayList dirList, string startDirectory, bool searchSubFolders = true)
        {
            string tempDir;
            bool returnValue = true;
            try
            {
                tempDir = CheckSeparator(startDirectory);
                if (Directory.Exists(tempDir))
                {
                    // Directory exists
                    if (!dirList.Contains(tempDir))
                    {
                        dirList.Add(tempDir);
                    }
                    else { }

                    if (searchSubFolders)
                    {
                        // Find subdirectories
                        string[] myDirArr = Directory.GetDirectories(tempDir);

                        // Add subdirectories
                        int max = (myDirArr.GetUpperBound(0));
                        for (int i = 0; i <= max; i++)
                        {
                            tempDir = CheckSeparator(myDirArr[i]);
                            if (!dirList.Contains(tempDir))
                            {
                                dirList.Add(tempDir);

                                // Search folder
                                ReadDirectoryAndSubFolders(ref dirList, tempDir, searchSubFolders);
                            }
                            else { }
                        }
                    }
                    else { }
                }
                else { }
            }
            catch (Exception ex)
            {
                returnValue = false;

                gLogs.WriteErrorLog("ReadDirectoryAndSubFolders Failed\r\n" + ex.Message, ex.ToString(), true);
            }
            finally
            {
            }
            return returnValue;
        }
    }
}
