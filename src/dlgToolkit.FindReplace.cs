/*
 * Manages the toolkit dialog and two of its tabs: a Find/Replace tool and the Code Search
 * settings. OpenToolkit sets up prefs and logs, initializes each tab, restores the last selected
 * tab and shows the form. CloseToolkit does the reverse: each tab saves its settings, then the tab
 * index is stored and the form closes. Find/Replace keeps padded "find = replace" lines in
 * lstFRText, saved as a text project file whose path is held in _lastFRProjectPath, while
 * _hasChanges marks unsaved edits. Running it gathers every folder under a chosen root, then
 * rewrites each non-empty .vb file with every pair applied in list order.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BaseCode6
{
	internal partial class dlgToolkit : baseDlg
	{
		/// <summary>
		/// Prefs and logs are set up before the Initialize* calls because the tab initializers
		/// shown here read their settings through gPrefs. Any exception skips the remaining steps
		/// and is logged, and the form is not shown.
		/// </summary>
		internal void OpenToolkit()
		{
			try
			{
				gPrefs.InitializePrefsFile();
				gLogs.InitializeLogFile();
				InitializeFindReplace();
				InitializeCodeSearch();
				InitializeDBUtils();
				InitializeFileReader();
				InitializeTableRelationships();
				InitializeGeneralUtilities();
				string selectedTab = gPrefs.ReadSetting(this._sectionKey, "SelectedTab", false);
				// The saved tab index falls back to "0" when it is empty, not numeric, or past the
				// last tab. For example, a saved "7" on a control with 5 tabs fails the check
				// against TabCount - 1 = 4 and becomes "0".
				if (selectedTab.Length == 0)
				{
					selectedTab = "0";
				}
				if (!Versioned.IsNumeric(selectedTab))
				{
					selectedTab = "0";
				}
				if (Conversions.ToInteger(selectedTab) > this.TabControl1.TabCount - 1)
				{
					selectedTab = "0";
				}
				TabControl tabControl1 = this.TabControl1;
				tabControl1.SelectTab(Conversions.ToInteger(selectedTab));
				// _isLoaded is set only after SelectTab, so it is still false while the tab change
				// runs.
				this._isLoaded = true;
				this.Show();
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteToLog(ref exception, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.CloseToolkit();
		}

		/// <summary>
		/// Each tab saves its own settings first, then the selected tab index is stored as text for
		/// OpenToolkit to read back. If any step throws, the later steps and Close are skipped, and
		/// the error is only recorded with SetProjectError, not logged.
		/// </summary>
		private void CloseToolkit()
		{
			try
			{
				ProjectData.ClearProjectError();
				this.CloseFindReplace();
				this.CloseCodeSearch();
				this.CloseDBUtils();
				this.CloseFileReader();
				this.CloseGeneralUtilities();
				this.CloseTableRelationships();
				int selectedIndex = this.TabControl1.SelectedIndex;
				gPrefs.SaveSetting(this._sectionKey, "SelectedTab", selectedIndex.ToString(), false);
				this.Close();
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
			}
		}

		/// <summary>
		/// The label is reset first, so it keeps "No Project Loaded" unless ReadFRSettings loads a
		/// saved project, which replaces the label with that project's path.
		/// </summary>
		private void InitializeFindReplace()
		{
			this.lblProjectPath.Text = "No Project Loaded";
			this.ReadFRSettings();
		}

		private void CloseFindReplace()
		{
			this.SaveFRSettings();
		}

		/// <summary>
		/// Restores the folder box and, when a project path was saved, reloads that list. A saved
		/// path whose file no longer exists leaves the list empty, because LoadFRProject checks
		/// File.Exists.
		/// </summary>
		private void ReadFRSettings()
		{
			string projectPath = "";
			try
			{
				this.txtFRFolder.Text = gPrefs.ReadSetting(this._sectionKey, "FR_Folder", false);
				projectPath = gPrefs.ReadSetting(this._sectionKey, "FR_Project", false);
				if (projectPath.Length > 0)
				{
					this.LoadFRProject(projectPath);
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteToLog(ref exception, true, "");
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// The folder and project path are saved only when non-empty, so blank values never
		/// overwrite earlier saved ones.
		/// </summary>
		private void SaveFRSettings()
		{
			try
			{
				if (this.txtFRFolder.Text.Trim().Length > 0)
				{
					gPrefs.SaveSetting(this._sectionKey, "FR_Folder", this.txtFRFolder.Text, false);
				}
				if (this._lastFRProjectPath.Length > 0)
				{
					gPrefs.SaveSetting(this._sectionKey, "FR_Project", this._lastFRProjectPath, false);
				}
				// Because the MessageBox call comes after &&, the save prompt appears only when
				// the list has items and _hasChanges is true.
				if (this.lstFRText.Items.Count > 0 & this._hasChanges && MessageBox.Show("Do you want to save the Find/Replace values in this list?", "Save Project?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					this.SaveFRProject();
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteToLog(ref exception, true, "");
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Replaces the list with one item per line of the file, then records the path and clears
		/// _hasChanges. A path to a missing file changes nothing, and an empty path only resets the
		/// label.
		/// </summary>
		private void LoadFRProject(string filePath)
		{
			try
			{
				if (filePath.Length > 0)
				{
					if (File.Exists(filePath))
					{
						string[] fileLines = File.ReadAllLines(filePath);
						ListBox listBox = this.lstFRText;
						// With Sorted on, items show in sorted order rather than file order. Later
						// Add calls from btnFRAddText_Click also insert in sort order, so an
						// item's index is not its position in the file.
						listBox.Sorted = true;
						listBox.Items.Clear();
						string[] lines = fileLines;
						foreach (string line in lines)
						{
							listBox.Items.Add(line);
						}
						listBox = null;
						fileLines = null;
						this._lastFRProjectPath = filePath;
						this._hasChanges = false;
						this.lblProjectPath.Text = this._lastFRProjectPath;
					}
				}
				else
				{
					this.lblProjectPath.Text = "No Project Loaded";
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteToLog(ref exception, true, "");
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Asks for a target file every time, starting from the last project path. If the dialog is
		/// cancelled (empty path) or writing fails, _hasChanges stays as it was, and
		/// btnFRNewProject_Click uses that to detect an unsaved list.
		/// </summary>
		private void SaveFRProject()
		{
			string filePath = gDialogs.ShowSaveDialog("Save Project As..", "*.txt", this._lastFRProjectPath, "", true, "");
			int index = 0;
			try
			{
				if (filePath.Length > 0)
				{
					string[] lines = null;
					// The array holds exactly Count entries. An empty list gives an empty array
					// and writes an empty file.
					lines = new string[this.lstFRText.Items.Count - 1 + 1];
					ListBox listBox = this.lstFRText;
					int lastIndex = listBox.Items.Count - 1;
					index = 0;
					while (index <= lastIndex)
					{
						lines[index] = listBox.Items[index].ToString();
						index++;
					}
					listBox = null;
					if (File.Exists(filePath))
					{
						File.Delete(filePath);
					}
					// Each item becomes one line, which is the format LoadFRProject reads back.
					File.WriteAllLines(filePath, lines);
					this._lastFRProjectPath = filePath;
					this.lblProjectPath.Text = this._lastFRProjectPath;
					this._hasChanges = false;
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteToLog(ref exception, true, "");
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// The folder picker opens at the current folder box text. A cancelled dialog returns an
		/// empty string and leaves the box unchanged.
		/// </summary>
		private void btnFRBrowseFldr_Click(object sender, EventArgs e)
		{
			string startFolder = this.txtFRFolder.Text;
			string chosenFolder = "";
			try
			{
				chosenFolder = gDialogs.ShowOpenFolder("Choose the Top Level Folder to Search", startFolder);
				if (chosenFolder.Length > 0)
				{
					this.txtFRFolder.Text = chosenFolder;
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteToLog(ref exception, true, "");
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Builds the entry by padding the find text to at least 60 characters and always by at
		/// least 10 spaces, then adding "=" and ten spaces before the replacement. For example,
		/// "Foo" gives padWidth 13, which is raised to 60, so the entry is "Foo", 57 spaces, "=",
		/// 10 spaces, then the replacement. A 55-character find gives padWidth 65, which is exactly
		/// 10 spaces. Either way the entry contains the ten-spaces, "=", ten-spaces separator that
		/// the parsers search for.
		/// </summary>
		private void btnFRAddText_Click(object sender, EventArgs e)
		{
			string findText = "";
			string replaceText = "";
			dlgDataEntry2 dlgDataEntry = new dlgDataEntry2();
			try
			{
				if (dlgDataEntry.ShowTwoFieldDataEntry(ref findText, ref replaceText, "Enter the Value to Find", "Enter the Value To Replace It", false, false))
				{
					int padWidth = findText.Length + 10;
					if (padWidth < 60)
					{
						padWidth = 60;
					}
					string entry = findText.PadRight(padWidth, ' ') + "=          " + replaceText;
					ListBox listBox = this.lstFRText;
					// Duplicates are detected by comparing whole formatted strings, so the same
					// find text with a different replacement is still added as a separate pair.
					if (!listBox.Items.Contains(entry))
					{
						listBox.Items.Add(entry);
						this._hasChanges = true;
					}
					listBox = null;
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteToLog(ref exception, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnFRDelete_Click(object sender, EventArgs e)
		{
			try
			{
				ListBox listBox = this.lstFRText;
				// Only the selected item is removed. With nothing selected (-1), the list and
				// _hasChanges are left alone.
				if (listBox.SelectedIndex > -1)
				{
					listBox.Items.RemoveAt(listBox.SelectedIndex);
					this._hasChanges = true;
				}
				listBox = null;
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteToLog(ref exception, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnFROpenProj_Click(object sender, EventArgs e)
		{
			// A cancelled open dialog returns an empty path and nothing is loaded. Otherwise the
			// list is replaced and _hasChanges is cleared.
			string filePath = gDialogs.ShowOpenDialog("Open Project..", "*.txt", this._lastFRProjectPath, false);
			try
			{
				if (filePath.Length > 0)
				{
					this.LoadFRProject(filePath);
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteToLog(ref exception, true, "");
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// If the list has unsaved changes and the user chooses to save, SaveFRProject runs. When
		/// _hasChanges is still true afterwards (save cancelled or failed), the method returns and
		/// keeps the list. Answering No discards the pairs.
		/// </summary>
		private void btnFRNewProject_Click(object sender, EventArgs e)
		{
			string projectPath = this._lastFRProjectPath;
			try
			{
				if (this.lstFRText.Items.Count > 0 & this._hasChanges && MessageBox.Show("Do you want to save the Find/Replace values in this list?", "Save Project?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					this.SaveFRProject();
					if (this._hasChanges)
					{
						return;
					}
				}
				if (projectPath.Length > 0)
				{
					string fileName = Path.GetFileName(projectPath);
					// Swaps the file name for "New_Project.txt", keeping the folder. Replace
					// affects every occurrence of the name text in the path, so a folder with the
					// same name changes too. When no project path exists, only the list is
					// cleared.
					projectPath = (this._lastFRProjectPath = projectPath.Replace(fileName, "New_Project.txt"));
					this.lblProjectPath.Text = this._lastFRProjectPath;
				}
				this.lstFRText.Items.Clear();
				this._hasChanges = false;
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteToLog(ref exception, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnFRSaveProject_Click(object sender, EventArgs e)
		{
			this.SaveFRProject();
		}

		/// <summary>
		/// Validates the folder (trimmed and written back to the box) and the list, parses each
		/// item into parallel find and replace lists at the same index, runs the utility and
		/// reports the outcome. The finally block empties both lists whichever path returns.
		/// </summary>
		private void btnFRRun_Click(object sender, EventArgs e)
		{
			string folder = "";
			List<string> findList = new List<string>();
			List<string> replaceList = new List<string>();
			int index = 0;
			try
			{
				this.txtFRFolder.Text = this.txtFRFolder.Text.Trim();
				if (this.txtFRFolder.Text.Length > 0)
				{
					folder = this.txtFRFolder.Text;
					if (this.lstFRText.Items.Count > 0)
					{
						ListBox listBox = this.lstFRText;
						int lastIndex = listBox.Items.Count - 1;
						index = 0;
						while (index <= lastIndex)
						{
							string entry = listBox.Items[index].ToString();
							// A stored item looks like "find<padding>=          replace". The
							// padding is at least ten spaces, so the find part ends where ten
							// spaces, '=' and ten spaces first occur, and the replace part starts
							// after them. An item without that separator makes Substring throw,
							// and that ends the whole run in the catch.
							int sep = entry.IndexOf("          =          ");
							string findText = entry.Substring(0, sep).Trim();
							// Adding 21 skips the whole separator: ten spaces, '=' and ten spaces.
							// Both parts are trimmed, so leading or trailing spaces in a find or
							// replace value are not part of the pair that runs.
							string replaceText = entry.Substring(sep + 21).Trim();
							findList.Add(findText);
							replaceList.Add(replaceText);
							index++;
						}
						listBox = null;
						if (findList.Count > 0)
						{
							string message = "No files were updated.";
							// The success message appears whenever at least one file was
							// rewritten, even if none of the find texts occurred in it.
							if (this.RunFindReplaceUtility(ref findList, ref replaceList, folder))
							{
								message = "All Updates have been made in the " + folder + " directory.";
							}

							MessageBox.Show(message, "Utility Finished", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else
					{
						MessageBox.Show("Please add at least ONE pair of Find/Replace text.", "No Text", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					MessageBox.Show("Please choose the Top Level folder to search.", "No Folder", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				return;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, true, "");
				ProjectData.ClearProjectError();
				return;
			}
			finally
			{
				findList.Clear();
				findList = null;
				replaceList.Clear();
				replaceList = null;
			}
		}

		private void btnFRReformat_Click(object sender, EventArgs e)
		{
			this.ReformatListItems();
		}

		/// <summary>
		/// Rebuilds every item with the same padding rule as btnFRAddText_Click, so items with
		/// uneven spacing, such as lines edited by hand in a project file, line up again. A find
		/// text over 50 characters pushes its "=" further right. Reformatting does not set
		/// _hasChanges.
		/// </summary>
		private void ReformatListItems()
		{
			int index = 0;
			try
			{
				ListBox listBox = this.lstFRText;
				int lastIndex = listBox.Items.Count - 1;
				index = 0;
				while (index <= lastIndex)
				{
					string entry = listBox.Items[index].ToString();
					// This parses items exactly as btnFRRun_Click does. Any item without the
					// separator throws here, and items already rebuilt before that point keep
					// their new formatting.
					int sep = entry.IndexOf("          =          ");
					string findText = entry.Substring(0, sep).Trim();
					string replaceText = entry.Substring(sep + 21).Trim();
					int padWidth = findText.Length + 10;
					if (padWidth < 60)
					{
						padWidth = 60;
					}
					string alignedEntry = findText.PadRight(padWidth, ' ') + "=          " + replaceText;
					listBox.Items[index] = alignedEntry;
					index++;
				}
				listBox = null;
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteToLog(ref exception, true, "");
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Gathers the root and all subfolders, collects every *.vb file in them, then reads each
		/// file, applies each pair with ordinal, case-sensitive String.Replace, and writes it back.
		/// Pairs run in list order, so later pairs see earlier results: A→B followed by B→C turns
		/// every A into C. Returns true once any file is written. An exception stops the run, but
		/// files already written stay changed.
		/// </summary>
		private bool RunFindReplaceUtility(ref List<string> findList, ref List<string> replaceList, string folderToSearch)
		{
			bool result = false;
			ArrayList folders = new ArrayList();
			ArrayList vbFiles = new ArrayList();
			int pairIndex = 0;
			try
			{
				this.CheckSeparator(folderToSearch);
				if (this.ReadDirectoryAndSubFolders(ref folders, folderToSearch, true))
				{
					foreach (object folderItem in folders)
					{
						string folder = Conversions.ToString(folderItem);
						gWait.ShowProgressBar("Searching " + folder + " for .vb Files...");
						// GetFiles searches only the top level of each folder, and the folder list
						// already holds every subfolder, so each file is collected once.
						string[] files = Directory.GetFiles(folder, "*.vb");
						if (files != null && files.Length > 0)
						{
							string[] folderFiles = files;
							foreach (string vbFile in folderFiles)
							{
								vbFiles.Add(vbFile);
							}
						}
					}
					gWait.ShowProgressBar("");
					if (vbFiles.Count > 0)
					{
						IEnumerator fileEnumerator = default(IEnumerator);
						try
						{
							fileEnumerator = vbFiles.GetEnumerator();
							while (fileEnumerator.MoveNext())
							{
								string path = Conversions.ToString(fileEnumerator.Current);
								string fileName = Path.GetFileName(path).ToLower();
								string contents = File.ReadAllText(path);
								// Empty files are skipped, are not rewritten and do not count
								// toward the result.
								if (contents.Length > 0)
								{
									gWait.ShowProgressBar("Updating " + fileName + "...");
									int lastPair = findList.Count - 1;
									pairIndex = 0;
									while (pairIndex <= lastPair)
									{
										contents = contents.Replace(findList[pairIndex], replaceList[pairIndex]);
										pairIndex++;
									}
									File.WriteAllText(path, contents);
									contents = "";
									result = true;
								}
							}
						}
						finally
						{
							if (fileEnumerator is IDisposable)
							{
								(fileEnumerator as IDisposable).Dispose();
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteErrorLog(".RunFindReplaceUtility Failed\r\n" + exception.Message, exception.ToString(), true);
				ProjectData.ClearProjectError();
			}
			finally
			{
				folders.Clear();
				vbFiles.Clear();
				gWait.ShowProgressBar("");
			}
			return result;
		}

		/// <summary>
		/// Works depth-first. It adds the start folder and, when searchSubFolders is true, every
		/// folder beneath it, each normalized to end with "\". The Contains checks keep a folder
		/// from being added twice, and a subfolder is added before its recursive call, so that
		/// call's own check skips it. A start folder that does not exist adds nothing and still
		/// returns true. The return values of recursive calls are ignored, so a failure in a
		/// subfolder is logged while the top call can still return true with the folders gathered
		/// so far.
		/// </summary>
		private bool ReadDirectoryAndSubFolders(ref ArrayList dirList, string startDirectory, bool searchSubFolders = true)
		{
			bool result = true;
			string folder = "";
			int index = 0;
			try
			{
				folder = this.CheckSeparator(startDirectory);
				if (Directory.Exists(folder))
				{
					if (!dirList.Contains(folder))
					{
						dirList.Add(folder);
					}
					if (searchSubFolders)
					{
						string[] directories = Directory.GetDirectories(folder);
						int upperBound = directories.GetUpperBound(0);
						index = 0;
						while (index <= upperBound)
						{
							folder = this.CheckSeparator(directories[index]);
							if (!dirList.Contains(folder))
							{
								dirList.Add(folder);
								this.ReadDirectoryAndSubFolders(ref dirList, folder, searchSubFolders);
							}
							index++;
						}
					}
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				result = false;
				gLogs.WriteErrorLog("ReadDirectoryAndSubFolders Failed\r\n" + exception.Message, exception.ToString(), true);
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Appends a backslash when one is missing, so "Src\Tools" becomes "Src\Tools\" and paths
		/// compare consistently in the folder list. A null path throws inside the try, and the
		/// method then returns null.
		/// </summary>
		private string CheckSeparator(string dirPath)
		{
			string result = null;
			try
			{
				ProjectData.ClearProjectError();
				if (!dirPath.EndsWith("\\"))
				{
					dirPath += "\\";
				}
				result = dirPath;
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
			}
			return result;
		}

		/// <summary>
		/// Code Search settings use UserPrefRead with _keyCS rather than the ReadSetting store used
		/// by Find/Replace. Flags are stored as "1" or "0". Missing values default to checked for
		/// subfolders, ignore case and trim spaces, and to unchecked for excluded types.
		/// </summary>
		private void InitializeCodeSearch()
		{
			try
			{
				ProjectData.ClearProjectError();
				string prefValue = gPrefs.UserPrefRead(this._keyCS, "SubFolders", false);
				if (prefValue.Length == 0)
				{
					prefValue = "1";
				}
				this.chkSubFldrs.Checked = (Operators.CompareString(prefValue, "1", false) == 0);
				prefValue = gPrefs.UserPrefRead(this._keyCS, "IgnoreCase", false);
				if (prefValue.Length == 0)
				{
					prefValue = "1";
				}
				this.chkCase.Checked = (Operators.CompareString(prefValue, "1", false) == 0);
				prefValue = gPrefs.UserPrefRead(this._keyCS, "TrimSpaces", false);
				if (prefValue.Length == 0)
				{
					prefValue = "1";
				}
				this.chkSpaces.Checked = (Operators.CompareString(prefValue, "1", false) == 0);
				prefValue = gPrefs.UserPrefRead(this._keyCS, "ExcludeTypes", false);
				if (prefValue.Length == 0)
				{
					prefValue = "0";
				}
				this.chkExclude.Checked = (Operators.CompareString(prefValue, "1", false) == 0);
				prefValue = gPrefs.UserPrefRead(this._keyCS, "TopFolder", false);
				// A saved top folder that no longer exists is dropped, which also leaves the Run
				// button disabled below.
				if (prefValue.Length > 0 && !Directory.Exists(prefValue))
				{
					prefValue = "";
				}
				this.txtFolder.Text = prefValue;
				prefValue = gPrefs.UserPrefRead(this._keyCS, "SearchText", false);
				this.txtItems.Text = prefValue;
				prefValue = gPrefs.UserPrefRead(this._keyCS, "FileTypes", false);
				this.txtTypes.Text = prefValue;
				prefValue = gPrefs.UserPrefRead(this._keyCS, "ExcludeFolders", false);
				// ExcludeFolders has no default, so a missing value means unchecked. The add and
				// delete buttons are enabled together with the checkbox.
				this.chkExcludeFldrs.Checked = (Operators.CompareString(prefValue, "1", false) == 0);
				this.btnSearchFldrAdd.Enabled = (Operators.CompareString(prefValue, "1", false) == 0);
				this.btnSearchFldrDel.Enabled = (Operators.CompareString(prefValue, "1", false) == 0);
				this.lstExcludeFolders.Items.Clear();
				prefValue = gPrefs.UserPrefRead(this._keyCS, "ExcludedFoldersList", false);
				if (prefValue.Length > 0)
				{
					// The excluded folders are stored as one '|'-separated string. Only folders
					// that still exist are listed again.
					string[] folderList = prefValue.Split(new char[]
					{
						'|'
					});
					ListBox listBox = this.lstExcludeFolders;
					string[] savedFolders = folderList;
					foreach (string folder in savedFolders)
					{
						if (Directory.Exists(folder))
						{
							listBox.Items.Add(folder);
						}
					}
					listBox = null;
				}
				this.btnCodeSearchRun.Enabled = (this.txtFolder.Text.Length > 0);
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
			}
		}

		/// <summary>
		/// Writes back the same keys that InitializeCodeSearch reads. Errors are only recorded with
		/// SetProjectError, and any keys not yet written keep their old values.
		/// </summary>
		private void CloseCodeSearch()
		{
			try
			{
				ProjectData.ClearProjectError();
				string prefValue = "0";
				if (this.chkSubFldrs.Checked)
				{
					prefValue = "1";
				}
				gPrefs.UserPrefSave(this._keyCS, "SubFolders", prefValue, false);
				prefValue = "0";
				if (this.chkExclude.Checked)
				{
					prefValue = "1";
				}
				gPrefs.UserPrefSave(this._keyCS, "ExcludeTypes", prefValue, false);
				prefValue = "0";
				if (this.chkCase.Checked)
				{
					prefValue = "1";
				}
				gPrefs.UserPrefSave(this._keyCS, "IgnoreCase", prefValue, false);
				prefValue = "0";
				if (this.chkSpaces.Checked)
				{
					prefValue = "1";
				}
				gPrefs.UserPrefSave(this._keyCS, "TrimSpaces", prefValue, false);
				gPrefs.UserPrefSave(this._keyCS, "FileTypes", this.txtTypes.Text, false);
				gPrefs.UserPrefSave(this._keyCS, "TopFolder", this.txtFolder.Text, false);
				gPrefs.UserPrefSave(this._keyCS, "SearchText", this.txtItems.Text, false);
				prefValue = "0";
				if (this.chkExcludeFldrs.Checked)
				{
					prefValue = "1";
				}
				gPrefs.UserPrefSave(this._keyCS, "ExcludeFolders", prefValue, false);
				prefValue = "";
				IEnumerator folderEnumerator = this.lstExcludeFolders.Items.GetEnumerator();
				while (folderEnumerator.MoveNext())
				{
					string folder = Conversions.ToString(folderEnumerator.Current);
					prefValue = prefValue + folder + "|";
				}
				if (folderEnumerator is IDisposable)
				{
					(folderEnumerator as IDisposable).Dispose();
				}
				// Each folder is followed by '|', and the last one is trimmed. For example, "A"
				// and "B" become "A|B|" and then "A|B", which matches the Split in
				// InitializeCodeSearch.
				prefValue = prefValue.TrimEnd(new char[]
				{
					'|'
				});
				gPrefs.UserPrefSave(this._keyCS, "ExcludedFoldersList", prefValue, false);
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
			}
		}

		/// <summary>
		/// Normalizes the comma-separated extension list: each part is lowercased, trimmed, given a
		/// leading dot if missing, and the parts are rejoined with ", ". For example, " VB,.Cls "
		/// is trimmed to "VB,.Cls", split into "VB" and ".Cls", and ends as ".vb, .cls".
		/// </summary>
		private void CodeSearchCleanupTypesText()
		{
			string[] fileTypes = null;
			int index = 0;
			try
			{
				this.txtTypes.Text = this.txtTypes.Text.Trim();
				if (this.txtTypes.Text.Length > 0)
				{
					fileTypes = this.txtTypes.Text.Split(new char[]
					{
						','
					});
					int upperBound = fileTypes.GetUpperBound(0);
					index = 0;
					while (index <= upperBound)
					{
						fileTypes[index] = fileTypes[index].ToLower().Trim();
						if (!fileTypes[index].StartsWith("."))
						{
							fileTypes[index] = "." + fileTypes[index];
						}
						index++;
					}
					this.txtTypes.Text = string.Join(", ", fileTypes);
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteErrorLog(".CleanupTypesText Failed\r\n" + exception.Message, exception.ToString(), true);
				ProjectData.ClearProjectError();
			}
			finally
			{
				fileTypes = null;
			}
		}

		private void btnClearFileTypes_Click(object sender, EventArgs e)
		{
			this.txtTypes.Text = "";
		}

		/// <summary>
		/// Normalizes the list first so the Contains checks run on lowercase, dot-prefixed text. It
		/// then collects each listed extension not found in the box and, whether or not any were
		/// added, checks chkExclude.
		/// </summary>
		private void btnExclude_Click(object sender, EventArgs e)
		{
			string typesToAdd = "";
			try
			{
				this.CodeSearchCleanupTypesText();
				if (!this.txtTypes.Text.Contains(".doc"))
				{
					typesToAdd += ".doc, ";
				}
				if (!this.txtTypes.Text.Contains(".docx"))
				{
					typesToAdd += ".docx, ";
				}
				if (!this.txtTypes.Text.Contains(".xls"))
				{
					typesToAdd += ".xls, ";
				}
				if (!this.txtTypes.Text.Contains(".xlsx"))
				{
					typesToAdd += ".xlsx, ";
				}
				if (!this.txtTypes.Text.Contains(".xlsm"))
				{
					typesToAdd += ".xlsm, ";
				}
				if (!this.txtTypes.Text.Contains(".exe"))
				{
					typesToAdd += ".exe, ";
				}
				if (!this.txtTypes.Text.Contains(".log"))
				{
					typesToAdd += ".log, ";
				}
				if (!this.txtTypes.Text.Contains(".dll"))
				{
					typesToAdd += ".dll, ";
				}
				if (!this.txtTypes.Text.Contains(".ocx"))
				{
					typesToAdd += ".ocx, ";
				}
				if (!this.txtTypes.Text.Contains(".mdb"))
				{
					typesToAdd += ".mdb, ";
				}
				if (!this.txtTypes.Text.Contains(".jpg"))
				{
					typesToAdd += ".jpg, ";
				}
				if (!this.txtTypes.Text.Contains(".bmp"))
				{
					typesToAdd += ".bmp, ";
				}
				if (!this.txtTypes.Text.Contains(".gif"))
				{
					typesToAdd += ".gif, ";
				}
				if (!this.txtTypes.Text.Contains(".tif"))
				{
					typesToAdd += ".tif, ";
				}
				if (!this.txtTypes.Text.Contains(".eps"))
				{
					typesToAdd += ".eps, ";
				}
				if (!this.txtTypes.Text.Contains(".pdb"))
				{
					typesToAdd += ".pdb, ";
				}
				if (!this.txtTypes.Text.Contains(".msi"))
				{
					typesToAdd += ".msi, ";
				}
				if (!this.txtTypes.Text.Contains(".zip"))
				{
					typesToAdd += ".zip, ";
				}
				if (!this.txtTypes.Text.Contains(".snk"))
				{
					typesToAdd += ".snk, ";
				}
				if (!this.txtTypes.Text.Contains(".rdl"))
				{
					typesToAdd += ".rdl, ";
				}
				if (!this.txtTypes.Text.Contains(".dat"))
				{
					typesToAdd += ".dat, ";
				}
				if (!this.txtTypes.Text.Contains(".bak"))
				{
					typesToAdd += ".bak, ";
				}
				if (!this.txtTypes.Text.Contains(".svn-base"))
				{
					typesToAdd += ".svn-base, ";
				}
				if (!this.txtTypes.Text.Contains(".rpt"))
				{
					typesToAdd += ".rpt, ";
				}
				// Each addition ends in ", ". Trim removes the final space and TrimEnd removes the
				// final comma, so ".doc, .exe, " becomes ".doc, .exe". The result is appended
				// after ", " or used alone when the box was empty.
				if (typesToAdd.Length > 0)
				{
					typesToAdd = typesToAdd.Trim();
					typesToAdd = typesToAdd.TrimEnd(new char[]
					{
						','
					});
					if (this.txtTypes.Text.Length > 0)
					{
						this.txtTypes.Text = this.txtTypes.Text + ", " + typesToAdd;
					}
					else
					{
						this.txtTypes.Text = typesToAdd;
					}
				}
				this.chkExclude.Checked = true;
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteErrorLog(".Adding Excluded Extensions Failed\r\n" + exception.Message, exception.ToString(), true);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Follows the same collect-and-append pattern as btnExclude_Click for VB6 project
		/// extensions, but leaves chkExclude unchanged.
		/// </summary>
		private void btnVB6_Click(object sender, EventArgs e)
		{
			string typesToAdd = "";
			try
			{
				this.CodeSearchCleanupTypesText();
				if (!this.txtTypes.Text.Contains(".cls"))
				{
					typesToAdd += ".cls, ";
				}
				if (!this.txtTypes.Text.Contains(".ctl"))
				{
					typesToAdd += ".ctl, ";
				}
				if (!this.txtTypes.Text.Contains(".bas"))
				{
					typesToAdd += ".bas, ";
				}
				if (!this.txtTypes.Text.Contains(".vbp"))
				{
					typesToAdd += ".vbp, ";
				}
				if (!this.txtTypes.Text.Contains(".vbw"))
				{
					typesToAdd += ".vbw, ";
				}
				if (!this.txtTypes.Text.Contains(".frm"))
				{
					typesToAdd += ".frm, ";
				}
				if (!this.txtTypes.Text.Contains(".frx"))
				{
					typesToAdd += ".frx, ";
				}
				if (!this.txtTypes.Text.Contains(".ini"))
				{
					typesToAdd += ".ini, ";
				}
				if (typesToAdd.Length > 0)
				{
					typesToAdd = typesToAdd.Trim();
					typesToAdd = typesToAdd.TrimEnd(new char[]
					{
						','
					});
					if (this.txtTypes.Text.Length > 0)
					{
						this.txtTypes.Text = this.txtTypes.Text + ", " + typesToAdd;
					}
					else
					{
						this.txtTypes.Text = typesToAdd;
					}
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteErrorLog(".Adding VB6 Extensions Failed\r\n" + exception.Message, exception.ToString(), true);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Appends each extension one at a time and rechecks the box length before each one, so
		/// only the first addition to an empty box goes in without a leading ", ".
		/// </summary>
		private void btnVBNet_Click(object sender, EventArgs e)
		{
			try
			{
				this.CodeSearchCleanupTypesText();
				if (!this.txtTypes.Text.Contains(".vb"))
				{
					if (this.txtTypes.Text.Length > 0)
					{
						this.txtTypes.Text += ", .vb";
					}
					else
					{
						this.txtTypes.Text += ".vb";
					}
				}
				if (!this.txtTypes.Text.Contains(".sln"))
				{
					if (this.txtTypes.Text.Length > 0)
					{
						this.txtTypes.Text += ", .sln";
					}
					else
					{
						this.txtTypes.Text += ".sln";
					}
				}
				if (!this.txtTypes.Text.Contains(".sou"))
				{
					if (this.txtTypes.Text.Length > 0)
					{
						this.txtTypes.Text += ", .sou";
					}
					else
					{
						this.txtTypes.Text += ".sou";
					}
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				gLogs.WriteErrorLog(".Adding VB.NET Extensions Failed\r\n" + exception.Message, exception.ToString(), true);
				ProjectData.ClearProjectError();
			}
		}
	}
}
