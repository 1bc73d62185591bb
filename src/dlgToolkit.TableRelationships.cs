/*
 * Builds a report of table relationships by scanning .vb source files and handing the result to an
 * Excel exporter. DocumentTableRelationships collects folders under each include root and drops
 * any folder also found under an exclude root. It reads declaration lines from files whose names
 * start with "obj" and sorts each table into system tables, stand-alone tables or parent entries,
 * using DoesParentTableExists to keep the parent entries. The exporter colours each group with the
 * four colour labels. ReadTableRelationshipSettings loads the colours and both folder lists from
 * preferences when the tab initializes, and SaveTableRelationshipSettings writes them back on
 * close.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BaseCode6
{

    internal partial class dlgToolkit
    {
        /// <summary>
        /// Each prefix is matched with StartsWith against a trimmed source line, so a declaration
        /// must begin with exactly this text, spacing included; the prefix is then removed with
        /// Replace to leave the assigned value.
        /// </summary>
        private static object _codeBldrTableText = "Private _tableNameEx As String =";
        private static string _codeBldrParentText = "Private _parentTableEx As String =";
        private static string _codeBldrParentKeyFld = "Private _parentKeyFldEx As String = ";
        private static string _codeBldrChildTablesText = "Private _childTablesEx As String =";
        /// <summary>
        /// In a .vb file this is a comment line, and finding it ends the scan of that file, so any
        /// declaration below it is ignored.
        /// </summary>
        private static string _codeBldrRelatedTables = "'RELATED TABLES =";
        /// <summary>
        /// Only files whose name without extension starts with this text are parsed; other .vb
        /// files in the folders are skipped.
        /// </summary>
        private static string _filePrefix = "obj";

        /// <summary>
        /// Produces three lists for the exporter: system tables, stand-alone tables, and parent
        /// entries of the form "Parent#Child1|Child2". childTableHasParentList is only working
        /// state: it records every table seen as someone's child so that table can later be removed
        /// from the stand-alone list. The folders always come from lstRelInclude, because the
        /// parameter is overwritten by each list item.
        /// </summary>
        internal void DocumentTableRelationships(string folderToSearch = "")
        {
            var codeFolderList = new ArrayList();
            var codeFolderListExcludeList = new ArrayList();
            var searchFiles = new List<string>();
            var parentTableList = new List<string>();
            var childTableSingleList = new List<string>();
            var childTableHasParentList = new List<string>();
            var systemTableList = new List<string>();
            string parentKeyField = "";
            string appName = "";
            int i;
            try
                {
                // With an empty include list, nothing is scanned and only an information message
                // is shown.
                if (lstRelInclude.Items.Count > 0)
                    {
                    for (i = 0; i <= lstRelInclude.Items.Count - 1; i++)
                        {
                        folderToSearch = lstRelInclude.Items[i].ToString();
                        CheckSeparator(folderToSearch);
                        // If nothing can be read from a root, Yes on the prompt ends the whole run
                        // and No skips this root, which also leaves it out of the application-name
                        // guess.
                        if (!ReadDirectoryAndSubFolders(ref codeFolderList, folderToSearch))
                            {
                            if (MessageBox.Show("Unable to read any files from " + folderToSearch + "... Do you want to cancel this utility?", "Cancel Code Search?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                return;
                                }

                            continue;
                            }

                        // The default application name comes from the first readable root:
                        // "C:\Code\Inventory\" trims to "C:\Code\Inventory", the last segment is
                        // "Inventory", and the default becomes "basic Inventory v6.01".
                        if (appName.Length == 0)
                            {
                            appName = folderToSearch.TrimEnd('\\', '/');
                            appName = appName.Substring(appName.LastIndexOfAny(new[] { '\\', '/' }) + 1).Trim();
                            // A root whose last segment starts with "_" gives no default here, so
                            // the saved name is used instead.
                            appName = appName.StartsWith("_") ? "" : "basic " + appName + " v6.01";
                            }
                        }

                    if (lstRelExclude.Items.Count > 0)
                        {
                        for (i = 0; i <= lstRelExclude.Items.Count - 1; i++)
                            {
                            folderToSearch = lstRelExclude.Items[i].ToString();
                            CheckSeparator(folderToSearch);
                            // Exclude roots are expanded by the same call into a list of folders;
                            // a failure here is not reported.
                            ReadDirectoryAndSubFolders(ref codeFolderListExcludeList, folderToSearch);
                            }
                        }

                    // Falls back to the name saved by an earlier run only when no root gave a
                    // default.
                    if (appName.Length == 0)
                        {
                        appName = gPrefs.UserPrefRead("DEVTOOLS", "TableRelationshipsAppName");
                        }

                    // Interaction.InputBox returns an empty string on Cancel, so cancelling gives
                    // "Unknown Application" and leaves the saved name unchanged.
                    appName = Interaction.InputBox("Is this the correct Application for the selected code folders?", "Application Name", appName);
                    if (appName.Length == 0)
                        {
                        appName = "Unknown Application";
                        }
                    else
                        {
                        gPrefs.UserPrefSave("DEVTOOLS", "TableRelationshipsAppName", appName);
                        }

                    foreach (string folder in codeFolderList)
                        {
                        // A folder is excluded only when its path string exactly matches one
                        // collected from an exclude root.
                        if (!codeFolderListExcludeList.Contains(folder))
                            {
                            gWait.ShowProgressBar("Searching " + folder + " For .vb Files...");
                            // Directory.GetFiles without a search option reads only this folder
                            // itself; subfolders are covered because they appear as separate
                            // entries in codeFolderList.
                            string[] folderFiles = Directory.GetFiles(folder, "*.vb");
                            if (folderFiles is object)
                                {
                                if (folderFiles.Length > 0)
                                    {
                                    foreach (string fileName in folderFiles)
                                        {
                                        // The prefix test is case-sensitive, so a file named
                                        // "ObjOrders.vb" is not parsed.
                                        if (System.IO.Path.GetFileNameWithoutExtension(fileName).StartsWith(_filePrefix))
                                            {
                                            searchFiles.Add(fileName);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    gWait.ShowProgressBar("");
                    // When no file matches, nothing is exported and no message is shown.
                    if (searchFiles.Count > 0)
                        {
                        foreach (string codeFile in searchFiles)
                            {
                            var table = "";
                            var parentTable = "";
                            var childTableList2 = "";
                            var relatedTableList = "";
                            parentKeyField = "";
                            string[] codeFileText = File.ReadAllLines(codeFile);
                            if (codeFileText is object)
                                {
                                // When a prefix occurs more than once before the related-tables
                                // marker, the last matching line wins.
                                foreach (string fileLine in codeFileText)
                                    {
                                    string fileLine2 = fileLine;
                                    fileLine2 = fileLine2.Trim();
                                    // For the line Private _tableNameEx As String = "Orders" '
                                    // main, removing the prefix and trimming leaves "Orders" '
                                    // main, and dropping the quotes leaves Orders ' main; the
                                    // comment is cut off further down.
                                    if (fileLine2.StartsWith(Conversions.ToString(_codeBldrTableText)))
                                        {
                                        table = fileLine2.Replace(Conversions.ToString(_codeBldrTableText), "").Trim();
                                        table = table.Replace(@"""", "");
                                        }

                                    if (fileLine2.StartsWith(_codeBldrParentText))
                                        {
                                        parentTable = fileLine2.Replace(_codeBldrParentText, "").Trim();
                                        parentTable = parentTable.Replace(@"""", "");
                                        // A parent assigned from the _tableName field, not from a
                                        // literal, is treated as having no parent.
                                        if (parentTable.StartsWith("_tableName"))
                                            {
                                            parentTable = "";
                                            }
                                        }

                                    // This prefix ends with a space, so the line only matches when
                                    // a space follows the "=".
                                    if (fileLine2.StartsWith(_codeBldrParentKeyFld))
                                        {
                                        parentKeyField = fileLine2.Replace(_codeBldrParentKeyFld, "").Trim();
                                        parentKeyField = parentKeyField.Replace(@"""", "");
                                        if (parentKeyField.StartsWith("_tableName"))
                                            {
                                            parentKeyField = "";
                                            }
                                        }

                                    if (fileLine2.StartsWith(_codeBldrChildTablesText))
                                        {
                                        // The child list is a single pipe-delimited string such as
                                        // "Lines|Notes".
                                        childTableList2 = fileLine2.Replace(_codeBldrChildTablesText, "").Trim();
                                        childTableList2 = childTableList2.Replace(@"""", "");
                                        }

                                    // Stopping here keeps declarations after the marker from
                                    // overwriting the values already read.
                                    if (fileLine2.StartsWith(_codeBldrRelatedTables))
                                        {
                                        relatedTableList = fileLine2.Replace(_codeBldrRelatedTables, "").Trim();
                                        relatedTableList = relatedTableList.Replace(@"""", "");
                                        break;
                                        }
                                    }

                                // A file without a table-name line adds nothing to any list.
                                if (table.Length > 0)
                                    {
                                    if (table.Contains(@"'"))
                                        {
                                        // There is a comment attached
                                        table = table.Substring(0, table.IndexOf(@"'"));
                                        table = table.Trim();
                                        }

                                    // The SYSTEM_ test ignores case. A system table is listed once
                                    // and takes no part in the parent and child handling.
                                    if (table.ToUpper().StartsWith("SYSTEM_"))
                                        {
                                        if (!systemTableList.Contains(table))
                                            {
                                            systemTableList.Add(table);
                                            }
                                        }
                                    else
                                        {
                                        // A table with a child list becomes a parent: for table
                                        // Orders with children "Lines|Notes", parentTableList
                                        // gains "Orders#Lines|Notes", and Lines and Notes are
                                        // recorded as having a parent.
                                        if (childTableList2.Length > 0)
                                            {
                                            if (childTableList2.Contains(@"'"))
                                                {
                                                childTableList2 = childTableList2.Substring(0, childTableList2.IndexOf(@"'"));
                                                childTableList2 = childTableList2.Trim();
                                                }

                                            int j;
                                            string[] childTables = childTableList2.Split('|');
                                            int ch = childTables.GetUpperBound(0);
                                            for (j = 0; j <= ch; j++)
                                                {
                                                DoesParentTableExists(ref parentTableList, table, childTables[j]);
                                                // The same child may be recorded more than once
                                                // here; the later lookups only test membership.
                                                childTableHasParentList.Add(childTables[j]);
                                                }

                                            childTables = null;
                                            // Related tables are added as further children, but
                                            // only for tables that also declare a child list.
                                            if (relatedTableList.Length > 0)
                                                {
                                                childTables = relatedTableList.Split('|');
                                                int ch2 = childTables.GetUpperBound(0);
                                                for (j = 0; j <= ch2; j++)
                                                    {
                                                    DoesParentTableExists(ref parentTableList, table, childTables[j]);
                                                    childTableHasParentList.Add(childTables[j]);
                                                    }

                                                childTables = null;
                                                }
                                            }
                                        else if (parentTable.Length == 0)
                                            {
                                            // A table with neither children nor a declared parent
                                            // is only a candidate at this point, since another
                                            // file may still name it as a child.
                                            childTableSingleList.Add(table);
                                            }

                                        // parentKeyField is declared outside the file loop and is
                                        // reset at the start of each file, so a value read from an
                                        // earlier file does not carry into files that lack the key
                                        // line.
                                        if (parentKeyField.Length > 0)
                                            {
                                            // A key field such as "Customer_KeyID" becomes the
                                            // parent name "Customer", and this table is added
                                            // under Customer as a child.
                                            if (parentKeyField.Contains("_KeyID"))
                                                {
                                                parentKeyField = parentKeyField.Replace("_KeyID", "");
                                                // The comparison is case-sensitive, so a key naming
                                                // the table itself is skipped. The table is recorded
                                                // as having a parent only when DoesParentTableExists
                                                // returns an index, and it returns -1 when the table
                                                // is already listed under that parent.
                                                if (parentKeyField.Length > 0 && Operators.CompareString(parentKeyField, table, false) != 0 && DoesParentTableExists(ref parentTableList, parentKeyField, table, addChildTable: true) > -1)
                                                    {
                                                    childTableHasParentList.Add(table);
                                                    }
                                                }
                                            else
                                                {
                                                // A key field without "_KeyID" adds no relationship.
                                                parentKeyField = "";
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        // The walk runs from the end of the list so that removing an entry does
                        // not shift entries still waiting to be checked.
                        i = childTableSingleList.Count - 1;
                        while (i >= 0)
                            {
                            string addSingle = childTableSingleList[i];
                            // Child names taken from a child list may end in "*", so a stand-alone
                            // candidate is also dropped when its starred form was recorded as a
                            // child.
                            if (childTableHasParentList.Contains(addSingle) || childTableHasParentList.Contains(addSingle + "*"))
                                {
                                childTableSingleList.Remove(addSingle);
                                }

                            i -= 1;
                            }

                        // Parent entries sort by their whole string, which in effect orders them
                        // by parent name before the "#".
                        systemTableList.Sort();
                        parentTableList.Sort();
                        childTableSingleList.Sort();
                        // The label colours are passed as ARGB integers, so whatever the user
                        // picked on the colour labels is what the export uses.
                        int systemColor = lblClrSystem.BackColor.ToArgb();
                        int singleColor = lblClrSingle.BackColor.ToArgb();
                        int parentColor = lblClrParent.BackColor.ToArgb();
                        int childColor = lblClrChild.BackColor.ToArgb();
                        gMSExcel.ExportTableRelationships(ref systemTableList, ref childTableSingleList, ref parentTableList, "Object_Relationships", appName, systemColor, singleColor, parentColor, childColor);
                        }
                    }
                else
                    {
                    MessageBox.Show("Please choose at least ONE folder to search.", "No Folder", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            catch (Exception ex)
                {
                // Any failure during the scan or export is logged and the run ends without a
                // message to the user.
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
                }
            finally
                {
                // The lists are emptied in finally, so this runs on every return path, including
                // the early cancel.
                codeFolderList.Clear();
                codeFolderList = null;
                searchFiles.Clear();
                searchFiles = null;
                childTableSingleList.Clear();
                childTableSingleList = null;
                parentTableList.Clear();
                parentTableList = null;
                childTableHasParentList.Clear();
                childTableHasParentList = null;
                }
            }

        /// <summary>
        /// Finds the entry for parentTable in parentList and adds childTableToAdd to it, or creates
        /// the entry when none exists and addChildTable is true. Returns the entry's index, or -1
        /// when the child is already listed, when no entry exists and none is added, or when an
        /// exception occurs. A -1 therefore does not mean the parent is missing.
        /// </summary>
        private int DoesParentTableExists(ref List<string> parentList, string parentTable, string childTableToAdd, bool addChildTable = true)
        {
            int parentIndex = -1;
            bool foundTable = false;
            int i;
            try
            {
                i = 0;
                while (i <= parentList.Count - 1)
                    {
                    // The "#" delimiter keeps parent "Order" from matching an entry for "Orders".
                    // Only the first matching entry is used.
                    if (parentList[i].StartsWith(parentTable + "#"))
                        {
                        foundTable = true;
                        string childTables = parentList[i];
                        string childTables2 = "";
                        string[] ct;
                        childTables = childTables.Substring(childTables.IndexOf("#") + 1);
                        childTables2 = childTables.Replace(@"|", @"*|");
                        // For "Orders#Lines|Notes", childTables is "Lines|Notes", childTables2 is
                        // "Lines*|Notes", and the split gives Lines, Notes, Lines* and Notes*, so
                        // a child matches whether or not it carries a trailing "*".
                        ct = (childTables + "|" + childTables2 + "*").Split('|');
                        if (ct.Contains(childTableToAdd))
                            {
                            // A duplicate child ends the search with parentIndex still -1.
                            break;
                            }
                        else
                            {
                            parentIndex = i;
                            // When addChildTable is false, the index of the entry is returned
                            // without changing it.
                            if (!addChildTable)
                                {
                                break;
                                }

                            parentList[i] = parentList[i] + "|" + childTableToAdd;
                            break;
                            }
                        }

                    i += 1;
                    }

                // A new entry holds just this one child, for example "Customer#Orders", and its
                // index is the last position in the list.
                if (!foundTable && addChildTable)
                    {
                    parentList.Add(parentTable + "#" + childTableToAdd);
                    parentIndex = parentList.Count - 1;
                    }
                }
            catch (Exception ex)
                {
                // The second argument to WriteToLog differs from the other handlers in this file;
                // parentIndex is forced to -1 so callers add nothing after a failure.
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false);
                parentIndex = -1;
                ProjectData.ClearProjectError();
                }

            return parentIndex;
            }

        private void btnFileReaderBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // The folder picker opens at the current text, and an empty result leaves the text
                // box unchanged.
                string folderPath = gDialogs.ShowOpenFolder("Choose the Top Level Folder", txtFileReaderFolder.Text);
                if (folderPath.Length > 0)
                {
                    txtFileReaderFolder.Text = folderPath;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Errors here are shown to the user in full instead of being written to the log.
                MessageBox.Show(ex.Message + "\r\n" + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ProjectData.ClearProjectError();
            }
        }

        private void btnFileReaderRun_Click(System.Object sender, System.EventArgs e)
        {
            ReadFileInfoInFolder();
        }

        /// <summary>
        /// A blank or whitespace-only folder box saves nothing, so the previously saved folder
        /// stays in the settings.
        /// </summary>
        private void SaveFileReaderSettings()
        {
            try
                {
                if (txtFileReaderFolder.Text.Trim().Length > 0)
                    {
                    gPrefs.SaveSetting(_sectionKey, "FileReader_Folder", txtFileReaderFolder.Text);
                    }
                }
            catch (Exception ex)
                {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
                }
            }


        /// <summary>
        /// Loads the colours and folder lists; pairs with CloseTableRelationships, which saves
        /// them.
        /// </summary>
        private void InitializeTableRelationships()
        {
            ReadTableRelationshipSettings();
        }

        /// <summary>
        /// Saves the current colours and both folder lists so the next InitializeTableRelationships
        /// can restore them.
        /// </summary>
        private void CloseTableRelationships()
        {
            SaveTableRelationshipSettings();
        }

        /// <summary>
        /// Double-clicking an entry removes it from the include list; SelectedIndex is -1 when
        /// nothing is selected.
        /// </summary>
        private void lstRelInclude_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                var lstBox = lstRelInclude;
                if (lstBox.SelectedIndex > -1)
                {
                    lstBox.Items.RemoveAt(lstBox.SelectedIndex);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
            }
        }

        /// <summary>
        /// Double-clicking an entry removes it from the exclude list; the change is only stored
        /// when the settings are saved on close.
        /// </summary>
        private void lstRelExclude_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                var lstBox = lstRelExclude;
                if (lstBox.SelectedIndex > -1)
                {
                    lstBox.Items.RemoveAt(lstBox.SelectedIndex);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
            }
        }

        private void btnRelInclude_Click(object sender, EventArgs e)
        {
            // The picker starts at the folder most recently added through this button, kept under
            // a preference key separate from the saved application name.
            string appName = gPrefs.UserPrefRead("DEVTOOLS", "TableRelationships");
            string folderName = "";
            try
                {
                folderName = gDialogs.ShowOpenFolder("Please choose the top-level code folder.", appName);
                if (folderName.Length > 0)
                    {
                    // A folder already in the list, by exact string, is neither added again nor
                    // saved as the new starting folder.
                    if (!lstRelInclude.Items.Contains(folderName))
                        {
                        lstRelInclude.Items.Add(folderName);
                        gPrefs.UserPrefSave("DEVTOOLS", "TableRelationships", folderName);
                        }
                    }
                }
            catch (Exception ex)
                {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
                }
            }

        private void btnRelExclude_Click(object sender, EventArgs e)
        {
            string appName = "";
            try
                {
                if (lstRelInclude.Items.Count > 0)
                    {
                    // The exclude picker starts at the first include folder, since folders to
                    // exclude are usually below it.
                    appName = lstRelInclude.Items[0].ToString();
                    }

                appName = gDialogs.ShowOpenFolder("Please choose a folder to exclude.", appName);
                if (appName.Length > 0)
                    {
                    // Duplicate exclude folders are ignored by exact string match.
                    if (!lstRelExclude.Items.Contains(appName))
                        {
                        lstRelExclude.Items.Add(appName);
                        }
                    }
                }
            catch (Exception ex)
                {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
                }
            }

        private void btnTableRel_Click(object sender, EventArgs e)
        {
            // The empty argument has no effect, because the folders are taken from the include
            // list.
            DocumentTableRelationships("");
        }

        /// <summary>
        /// Restores the four colours and both folder lists. Colours are stored as ARGB integer
        /// strings, and an empty or non-numeric value falls back to the colour's default.
        /// </summary>
        private void ReadTableRelationshipSettings()
        {
            string tempVal = "";
            int i;
            try
                {
                tempVal = gPrefs.ReadSetting(_sectionKey, "TblRelClrSystem");
                if (tempVal.Length == 0)
                    {
                    tempVal = Color.Purple.ToArgb().ToString();
                    }

                if (!Versioned.IsNumeric(tempVal))
                    {
                    tempVal = Color.Purple.ToArgb().ToString();
                    }

                // A value that is numeric but outside the Int32 range makes Conversions.ToInteger
                // throw, which jumps to the catch and leaves the later colours and both lists
                // unloaded.
                lblClrSystem.BackColor = Color.FromArgb(Conversions.ToInteger(tempVal));
                tempVal = gPrefs.ReadSetting(_sectionKey, "TblRelClrSingle");
                if (tempVal.Length == 0)
                    {
                    tempVal = Color.Lavender.ToArgb().ToString();
                    }

                if (!Versioned.IsNumeric(tempVal))
                    {
                    tempVal = Color.Lavender.ToArgb().ToString();
                    }

                lblClrSingle.BackColor = Color.FromArgb(Conversions.ToInteger(tempVal));
                tempVal = gPrefs.ReadSetting(_sectionKey, "TblRelClrParent");
                if (tempVal.Length == 0)
                    {
                    tempVal = Color.DarkCyan.ToArgb().ToString();
                    }

                if (!Versioned.IsNumeric(tempVal))
                    {
                    tempVal = Color.DarkCyan.ToArgb().ToString();
                    }

                lblClrParent.BackColor = Color.FromArgb(Conversions.ToInteger(tempVal));
                tempVal = gPrefs.ReadSetting(_sectionKey, "TblRelClrChild");
                if (tempVal.Length == 0)
                    {
                    tempVal = Color.LightCyan.ToArgb().ToString();
                    }

                if (!Versioned.IsNumeric(tempVal))
                    {
                    tempVal = Color.LightCyan.ToArgb().ToString();
                    }

                lblClrChild.BackColor = Color.FromArgb(Conversions.ToInteger(tempVal));

                // Include list
                ListBox lst = lstRelInclude;
                // Sorting is turned off so the paths keep the order in which they were saved.
                lst.Sorted = false;
                lst.Items.Clear();
                i = 0;
                // Keys are read from _1 upward and reading stops at the first empty one, so a gap
                // hides any later paths. At most keys _1 to _21 are read, because the loop breaks
                // once i passes 20.
                while (true)
                    {
                    tempVal = gPrefs.ReadSetting(_sectionKey, "TblRelIncludePath_" + (i + 1).ToString());
                    if (tempVal.Length > 0)

                        {
                        lst.Items.Add(tempVal);
                        }
                    else
                        {
                        break;
                        }

                    i += 1;
                    if (i > 20)
                        {
                        break;
                        }
                    }

                // exclude list
                lst = lstRelExclude;
                lst.Sorted = false;
                lst.Items.Clear();
                i = 0;
                while (true)
                    {
                    tempVal = gPrefs.ReadSetting(_sectionKey, "TblRelExcludePath_" + (i + 1).ToString());
                    if (tempVal.Length > 0)

                        {
                        lst.Items.Add(tempVal);
                        }
                    else
                        {
                        break;
                        }

                    i += 1;
                    if (i > 20)
                        {
                        break;
                        }
                    }
                }
            catch (Exception ex)
                {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
                }
            }


        /// <summary>
        /// Saves the four colours, then rewrites both folder lists from key _1 upward in list
        /// order.
        /// </summary>
        private void SaveTableRelationshipSettings()
        {
            string tempVal = "";
            int i;
            try
                {
                gPrefs.SaveSetting(_sectionKey, "TblRelClrSystem", lblClrSystem.BackColor.ToArgb().ToString());
                gPrefs.SaveSetting(_sectionKey, "TblRelClrSingle", lblClrSingle.BackColor.ToArgb().ToString());
                gPrefs.SaveSetting(_sectionKey, "TblRelClrParent", lblClrParent.BackColor.ToArgb().ToString());
                gPrefs.SaveSetting(_sectionKey, "TblRelClrChild", lblClrChild.BackColor.ToArgb().ToString());
                i = 0;
                // Keys _1 to _21 of both lists are blanked first, so paths removed since the last
                // save do not reappear; reading stops at the first blank key.
                while (true)
                    {
                    gPrefs.SaveSetting(_sectionKey, "TblRelIncludePath_" + (i + 1).ToString(), "");
                    gPrefs.SaveSetting(_sectionKey, "TblRelExcludePath_" + (i + 1).ToString(), "");
                    i += 1;
                    if (i > 20)
                        {
                        break;
                        }
                    }

                ListBox lst = lstRelInclude;
                int ct = lst.Items.Count - 1;
                // Every item is written, but only the first 21 keys are read back when the
                // settings load.
                for (i = 0; i <= ct; i++)
                    {
                    tempVal = lst.Items[i].ToString();
                    gPrefs.SaveSetting(_sectionKey, "TblRelIncludePath_" + (i + 1).ToString(), tempVal);
                    }

                lst = lstRelExclude;
                ct = lst.Items.Count - 1;
                for (i = 0; i <= ct; i++)
                    {
                    tempVal = lst.Items[i].ToString();
                    gPrefs.SaveSetting(_sectionKey, "TblRelExcludePath_" + (i + 1).ToString(), tempVal);
                    }
                }
            catch (Exception ex)
                {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
                }
            }

        /// <summary>
        /// Clears only the on-screen lists; the stored paths are replaced when the settings are
        /// saved on close.
        /// </summary>
        private void btnTableRelClear_Click(object sender, EventArgs e)
        {
            lstRelInclude.Items.Clear();
            lstRelExclude.Items.Clear();
        }

        /// <summary>
        /// Shared by the colour labels: the dialog opens with the label's current colour, and the
        /// result becomes the label's BackColor, which both the export and the saved settings read.
        /// </summary>
        private void LabelColor_DoubleClick(object sender, EventArgs e)
        {
            var lbl = (Label)sender;
            Color curClr = lbl.BackColor;
            Color newClr;
            lbl.BackColor = newClr = gDialogs.ShowColorDialog(curClr, true);
        }
    }
}
