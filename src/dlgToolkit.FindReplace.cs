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
				// The saved tab index falls back to 0 when it is empty, not numeric, or past the
				// last tab. A negative number passes these checks.
				string text = gPrefs.ReadSetting(this._sectionKey, "SelectedTab", false);
				if (text.Length == 0)
				{
					text = "0";
				}
				if (!Versioned.IsNumeric(text))
				{
					text = "0";
				}
				// This check runs only after IsNumeric, so ToInteger does not fail on text.
				if (Conversions.ToInteger(text) > this.TabControl1.TabCount - 1)
				{
					text = "0";
				}
				TabControl tabControl1 = this.TabControl1;
				tabControl1.SelectTab(Conversions.ToInteger(text));
				this._isLoaded = true;
				this.Show();
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteToLog(ref exception2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.CloseToolkit();
		}

		/// <summary>
		/// Each section's close routine saves its own settings before the selected tab is stored
		/// and the form closes.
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
				// Read before Close, while the TabControl still holds the user's selection.
				int selectedIndex = this.TabControl1.SelectedIndex;
				gPrefs.SaveSetting(this._sectionKey, "SelectedTab", selectedIndex.ToString(), false);
				this.Close();
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
			}
		}

		private void InitializeFindReplace()
		{
			this.lblProjectPath.Text = "No Project Loaded";
			this.ReadFRSettings();
		}

		private void CloseFindReplace()
		{
			this.SaveFRSettings();
		}

		private void ReadFRSettings()
		{
			string text = "";
			try
			{
				this.txtFRFolder.Text = gPrefs.ReadSetting(this._sectionKey, "FR_Folder", false);
				text = gPrefs.ReadSetting(this._sectionKey, "FR_Project", false);
				if (text.Length > 0)
				{
					this.LoadFRProject(text);
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteToLog(ref exception2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void SaveFRSettings()
		{
			try
			{
				if (this.txtFRFolder.Text.Trim().Length > 0)
				{
					gPrefs.SaveSetting(this._sectionKey, "FR_Folder", this.txtFRFolder.Text, false);
				}
				// An empty path is never saved, so a project remembered earlier stays stored.
				if (this._lastFRProjectPath.Length > 0)
				{
					gPrefs.SaveSetting(this._sectionKey, "FR_Project", this._lastFRProjectPath, false);
				}
				// The plain '&' evaluates both sides. The prompt appears only when the list has
				// items and has unsaved edits.
				if (this.lstFRText.Items.Count > 0 & this._hasChanges && MessageBox.Show("Do you want to save the Find/Replace values in this list?", "Save Project?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					this.SaveFRProject();
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteToLog(ref exception2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void LoadFRProject(string filePath)
		{
			try
			{
				if (filePath.Length > 0)
				{
					// A missing file leaves the current list, path and label unchanged.
					if (File.Exists(filePath))
					{
						string[] array = File.ReadAllLines(filePath);
						ListBox listBox = this.lstFRText;
						// Sorted is set before adding, so the list shows the file's lines in
						// alphabetical order, not file order. A later save writes them back in
						// that sorted order.
						listBox.Sorted = true;
						listBox.Items.Clear();
						string[] array2 = array;
						foreach (string value in array2)
						{
							listBox.Items.Add(value);
						}
						listBox = null;
						array = null;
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
				Exception exception2 = exception;
				gLogs.WriteToLog(ref exception2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void SaveFRProject()
		{
			// If the dialog is cancelled it returns an empty string, and nothing is written.
			string text = gDialogs.ShowSaveDialog("Save Project As..", "*.txt", this._lastFRProjectPath, "", true, "");
			int num = 0;
			try
			{
				if (text.Length > 0)
				{
					string[] array = null;
					// The array has exactly one slot per item. Count - 1 + 1 is Count, so an empty
					// list makes a zero-length array.
					array = new string[this.lstFRText.Items.Count - 1 + 1];
					ListBox listBox = this.lstFRText;
					int num2 = listBox.Items.Count - 1;
					num = 0;
					while (num <= num2)
					{
						array[num] = listBox.Items[num].ToString();
						num++;
					}
					listBox = null;
					if (File.Exists(text))
					{
						// An existing file is deleted first, so WriteAllLines always starts from
						// nothing.
						File.Delete(text);
					}
					File.WriteAllLines(text, array);
					this._lastFRProjectPath = text;
					this.lblProjectPath.Text = this._lastFRProjectPath;
					this._hasChanges = false;
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteToLog(ref exception2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnFRBrowseFldr_Click(object sender, EventArgs e)
		{
			string text = this.txtFRFolder.Text;
			string text2 = "";
			try
			{
				text2 = gDialogs.ShowOpenFolder("Choose the Top Level Folder to Search", text);
				if (text2.Length > 0)
				{
					this.txtFRFolder.Text = text2;
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteToLog(ref exception2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnFRAddText_Click(object sender, EventArgs e)
		{
			string item = "";
			string text = "";
			dlgDataEntry2 dlgDataEntry = new dlgDataEntry2();
			try
			{
				if (dlgDataEntry.ShowTwoFieldDataEntry(ref item, ref text, "Enter the Value to Find", "Enter the Value To Replace It", false, false))
				{
					int num = item.Length + 10;
					if (num < 60)
					{
						num = 60;
					}
					// Pads the find text to at least 60 characters, or its length plus 10, so the
					// '=' columns line up in the list. For example, "Foo" gets padded to 60
					// characters, and a 55-character find text gets padded to 65. Trimming both
					// sides on read removes this padding, so find and replace texts lose any
					// leading or trailing spaces.
					string value = item.PadRight(num, ' ') + "=          " + text;
					ListBox listBox = this.lstFRText;
					// An exact duplicate line is not added again. The same find text with a
					// different replacement still gets added.
					if (!listBox.Items.Contains(value))
					{
						listBox.Items.Add(value);
						this._hasChanges = true;
					}
					listBox = null;
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteToLog(ref exception2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnFRDelete_Click(object sender, EventArgs e)
		{
			try
			{
				ListBox listBox = this.lstFRText;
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
				Exception exception2 = exception;
				gLogs.WriteToLog(ref exception2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnFROpenProj_Click(object sender, EventArgs e)
		{
			string text = gDialogs.ShowOpenDialog("Open Project..", "*.txt", this._lastFRProjectPath, false);
			try
			{
				if (text.Length > 0)
				{
					this.LoadFRProject(text);
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteToLog(ref exception2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnFRNewProject_Click(object sender, EventArgs e)
		{
			string text = this._lastFRProjectPath;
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
				if (text.Length > 0)
				{
					string fileName = Path.GetFileName(text);
					// Swaps the file name for "New_Project.txt", keeping the folder. Replace
					// affects every occurrence of the name text in the path, so a folder with the
					// same name changes too. When no project path exists, only the list is
					// cleared.
					text = (this._lastFRProjectPath = text.Replace(fileName, "New_Project.txt"));
					this.lblProjectPath.Text = this._lastFRProjectPath;
				}
				this.lstFRText.Items.Clear();
				this._hasChanges = false;
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteToLog(ref exception2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		private void btnFRSaveProject_Click(object sender, EventArgs e)
		{
			this.SaveFRProject();
		}

		private void btnFRRun_Click(object sender, EventArgs e)
		{
			string text = "";
			List<string> list = new List<string>();
			List<string> list2 = new List<string>();
			int num = 0;
			try
			{
				// The trimmed folder is written back, so a folder made only of spaces counts as
				// empty.
				this.txtFRFolder.Text = this.txtFRFolder.Text.Trim();
				if (this.txtFRFolder.Text.Length > 0)
				{
					text = this.txtFRFolder.Text;
					if (this.lstFRText.Items.Count > 0)
					{
						ListBox listBox = this.lstFRText;
						int num2 = listBox.Items.Count - 1;
						num = 0;
						while (num <= num2)
						{
							string text2 = listBox.Items[num].ToString();
							// A stored item looks like "find<padding>=          replace". The
							// padding is at least ten spaces, so the find part ends where ten
							// spaces, '=' and ten spaces first occur, and the replace part starts
							// after them. An item without that separator makes Substring throw,
							// and that ends the whole run in the catch.
							int sep = text2.IndexOf("          =          ");
							string item = text2.Substring(0, sep).Trim();
							string item2 = text2.Substring(sep + 21).Trim();
							list.Add(item);
							list2.Add(item2);
							num++;
						}
						listBox = null;
						if (list.Count > 0)
						{
							string text3 = "No files were updated.";
							if (this.RunFindReplaceUtility(ref list, ref list2, text))
							{
								text3 = "All Updates have been made in the " + text + " directory.";
							}

							MessageBox.Show(text3, "Utility Finished", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
				Exception ex2 = ex;
				gLogs.WriteToLog(ref ex2, true, "");
				ProjectData.ClearProjectError();
				return;
			}
			finally
			{
				// Runs on both the normal and the error paths. The early returns in the try still
				// pass through here.
				list.Clear();
				list = null;
				list2.Clear();
				list2 = null;
			}
		}

		private void btnFRReformat_Click(object sender, EventArgs e)
		{
			this.ReformatListItems();
		}

		private void ReformatListItems()
		{
			int num = 0;
			try
			{
				ListBox listBox = this.lstFRText;
				int num2 = listBox.Items.Count - 1;
				num = 0;
				while (num <= num2)
				{
					string text = listBox.Items[num].ToString();
					// This parses items exactly as btnFRRun_Click does. Any item without the
					// separator throws here, and items already rebuilt before that point keep
					// their new formatting.
					int sep = text.IndexOf("          =          ");
					string item = text.Substring(0, sep).Trim();
					string item2 = text.Substring(sep + 21).Trim();
					int num3 = item.Length + 10;
					if (num3 < 60)
					{
						num3 = 60;
					}
					string value = item.PadRight(num3, ' ') + "=          " + item2;
					listBox.Items[num] = value;
					num++;
				}
				listBox = null;
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteToLog(ref exception2, true, "");
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Collects every .vb file under folderToSearch and applies all find/replace pairs to each
		/// one. Returns true if at least one file was rewritten. Any exception is logged, and the
		/// result stays whatever it was when the failure happened.
		/// </summary>
		private bool RunFindReplaceUtility(ref List<string> findList, ref List<string> replaceList, string folderToSearch)
		{
			bool result = false;
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			int num = 0;
			try
			{
				// The return value is discarded. ReadDirectoryAndSubFolders adds the separator
				// itself.
				this.CheckSeparator(folderToSearch);
				if (this.ReadDirectoryAndSubFolders(ref arrayList, folderToSearch, true))
				{
					foreach (object current in arrayList)
					{
						string text = Conversions.ToString(current);
						gWait.ShowProgressBar("Searching " + text + " for .vb Files...");
						string[] files = Directory.GetFiles(text, "*.vb");
						if (files != null && files.Length > 0)
						{
							string[] array = files;
							foreach (string value in array)
							{
								arrayList2.Add(value);
							}
						}
					}
					gWait.ShowProgressBar("");
					if (arrayList2.Count > 0)
					{
						IEnumerator enumerator2 = default(IEnumerator);
						try
						{
							enumerator2 = arrayList2.GetEnumerator();
							while (enumerator2.MoveNext())
							{
								string path = Conversions.ToString(enumerator2.Current);
								string fileName = Path.GetFileName(path).ToLower();
								// Empty files are skipped and never count toward a true result.
								string text2 = File.ReadAllText(path);
								if (text2.Length > 0)
								{
									gWait.ShowProgressBar("Updating " + fileName + "...");
									int num2 = findList.Count - 1;
									num = 0;
									while (num <= num2)
									{
										// Replacements run in list order on the same text, so a
										// later pair can rewrite the output of an earlier one. The
										// list box is Sorted after a load, so the order is
										// alphabetical, not the order of entry. Matching is
										// ordinal and case-sensitive.
										text2 = text2.Replace(findList[num], replaceList[num]);
										num++;
									}
									// Every non-empty .vb file is rewritten, even when no find
									// text matched. This replaces the file's contents in place,
									// and no copy is kept.
									File.WriteAllText(path, text2);
									text2 = "";
									result = true;
								}
							}
						}
						finally
						{
							if (enumerator2 is IDisposable)
							{
								(enumerator2 as IDisposable).Dispose();
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteErrorLog(".RunFindReplaceUtility Failed\r\n" + exception2.Message, exception2.ToString(), true);
				ProjectData.ClearProjectError();
			}
			finally
			{
				arrayList.Clear();
				arrayList2.Clear();
				gWait.ShowProgressBar("");
			}
			return result;
		}

		/// <summary>
		/// Adds startDirectory and, when searchSubFolders is set, every folder below it to dirList.
		/// Each path ends with "\\", and the Contains checks keep out duplicates. A missing start
		/// folder adds nothing but still returns true. An exception, such as a folder that can't be
		/// read, returns false and leaves dirList holding whatever had already been added.
		/// </summary>
		private bool ReadDirectoryAndSubFolders(ref ArrayList dirList, string startDirectory, bool searchSubFolders = true)
		{
			bool result = true;
			string text = "";
			int num = 0;
			try
			{
				text = this.CheckSeparator(startDirectory);
				if (Directory.Exists(text))
				{
					if (!dirList.Contains(text))
					{
						dirList.Add(text);
					}
					if (searchSubFolders)
					{
						string[] directories = Directory.GetDirectories(text);
						int upperBound = directories.GetUpperBound(0);
						num = 0;
						while (num <= upperBound)
						{
							text = this.CheckSeparator(directories[num]);
							if (!dirList.Contains(text))
							{
								dirList.Add(text);
								// The recursive result is ignored, so a failure in a subfolder
								// still leaves this call returning true.
								this.ReadDirectoryAndSubFolders(ref dirList, text, searchSubFolders);
							}
							num++;
						}
					}
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				result = false;
				gLogs.WriteErrorLog("ReadDirectoryAndSubFolders Failed\r\n" + exception2.Message, exception2.ToString(), true);
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Returns dirPath with a trailing backslash added when it lacks one, for example "C:\\Src"
		/// becomes "C:\\Src\\". Returns null if dirPath is null, because EndsWith throws and the
		/// catch swallows the error.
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

		private void InitializeCodeSearch()
		{
			try
			{
				ProjectData.ClearProjectError();
				string text = gPrefs.UserPrefRead(this._keyCS, "SubFolders", false);
				if (text.Length == 0)
				{
					text = "1";
				}
				// Sub-folders, ignore case and trim spaces default to on when no setting exists.
				// Exclude types defaults to off.
				this.chkSubFldrs.Checked = (Operators.CompareString(text, "1", false) == 0);
				text = gPrefs.UserPrefRead(this._keyCS, "IgnoreCase", false);
				if (text.Length == 0)
				{
					text = "1";
				}
				this.chkCase.Checked = (Operators.CompareString(text, "1", false) == 0);
				text = gPrefs.UserPrefRead(this._keyCS, "TrimSpaces", false);
				if (text.Length == 0)
				{
					text = "1";
				}
				this.chkSpaces.Checked = (Operators.CompareString(text, "1", false) == 0);
				text = gPrefs.UserPrefRead(this._keyCS, "ExcludeTypes", false);
				if (text.Length == 0)
				{
					text = "0";
				}
				this.chkExclude.Checked = (Operators.CompareString(text, "1", false) == 0);
				text = gPrefs.UserPrefRead(this._keyCS, "TopFolder", false);
				// A saved folder that no longer exists is dropped, which leaves the Run button
				// disabled.
				if (text.Length > 0 && !Directory.Exists(text))
				{
					text = "";
				}
				this.txtFolder.Text = text;
				text = gPrefs.UserPrefRead(this._keyCS, "SearchText", false);
				this.txtItems.Text = text;
				text = gPrefs.UserPrefRead(this._keyCS, "FileTypes", false);
				this.txtTypes.Text = text;
				text = gPrefs.UserPrefRead(this._keyCS, "ExcludeFolders", false);
				this.chkExcludeFldrs.Checked = (Operators.CompareString(text, "1", false) == 0);
				this.btnSearchFldrAdd.Enabled = (Operators.CompareString(text, "1", false) == 0);
				this.btnSearchFldrDel.Enabled = (Operators.CompareString(text, "1", false) == 0);
				this.lstExcludeFolders.Items.Clear();
				text = gPrefs.UserPrefRead(this._keyCS, "ExcludedFoldersList", false);
				if (text.Length > 0)
				{
					string[] array = text.Split(new char[]
					{
						'|'
					});
					ListBox listBox = this.lstExcludeFolders;
					string[] array2 = array;
					foreach (string value in array2)
					{
						// Saved excluded folders that no longer exist are silently discarded on
						// load.
						if (Directory.Exists(value))
						{
							listBox.Items.Add(value);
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

		private void CloseCodeSearch()
		{
			try
			{
				ProjectData.ClearProjectError();
				string text = "0";
				if (this.chkSubFldrs.Checked)
				{
					text = "1";
				}
				gPrefs.UserPrefSave(this._keyCS, "SubFolders", text, false);
				text = "0";
				if (this.chkExclude.Checked)
				{
					text = "1";
				}
				gPrefs.UserPrefSave(this._keyCS, "ExcludeTypes", text, false);
				text = "0";
				if (this.chkCase.Checked)
				{
					text = "1";
				}
				gPrefs.UserPrefSave(this._keyCS, "IgnoreCase", text, false);
				text = "0";
				if (this.chkSpaces.Checked)
				{
					text = "1";
				}
				gPrefs.UserPrefSave(this._keyCS, "TrimSpaces", text, false);
				gPrefs.UserPrefSave(this._keyCS, "FileTypes", this.txtTypes.Text, false);
				gPrefs.UserPrefSave(this._keyCS, "TopFolder", this.txtFolder.Text, false);
				gPrefs.UserPrefSave(this._keyCS, "SearchText", this.txtItems.Text, false);
				text = "0";
				if (this.chkExcludeFldrs.Checked)
				{
					text = "1";
				}
				gPrefs.UserPrefSave(this._keyCS, "ExcludeFolders", text, false);
				text = "";
				IEnumerator enumerator = this.lstExcludeFolders.Items.GetEnumerator();
				while (enumerator.MoveNext())
				{
					string str = Conversions.ToString(enumerator.Current);
					text = text + str + "|";
				}
				if (enumerator is IDisposable)
				{
					(enumerator as IDisposable).Dispose();
				}
				// Joins the folders with '|', which is the same separator the load step splits on.
				text = text.TrimEnd(new char[]
				{
					'|'
				});
				gPrefs.UserPrefSave(this._keyCS, "ExcludedFoldersList", text, false);
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
			}
		}

		private void CodeSearchCleanupTypesText()
		{
			string[] array = null;
			int num = 0;
			try
			{
				this.txtTypes.Text = this.txtTypes.Text.Trim();
				if (this.txtTypes.Text.Length > 0)
				{
					array = this.txtTypes.Text.Split(new char[]
					{
						','
					});
					int upperBound = array.GetUpperBound(0);
					num = 0;
					while (num <= upperBound)
					{
						// Normalises each type to lower case with a leading dot. For example, "VB
						// , Txt" becomes ".vb, .txt". Empty entries, such as one left by a
						// trailing comma, become ".".
						array[num] = array[num].ToLower().Trim();
						if (!array[num].StartsWith("."))
						{
							array[num] = "." + array[num];
						}
						num++;
					}
					this.txtTypes.Text = string.Join(", ", array);
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteErrorLog(".CleanupTypesText Failed\r\n" + exception2.Message, exception2.ToString(), true);
				ProjectData.ClearProjectError();
			}
			finally
			{
				array = null;
			}
		}

		private void btnClearFileTypes_Click(object sender, EventArgs e)
		{
			this.txtTypes.Text = "";
		}

		private void btnExclude_Click(object sender, EventArgs e)
		{
			string text = "";
			try
			{
				this.CodeSearchCleanupTypesText();
				// Contains checks substrings, so an existing ".docx" also counts as ".doc", and
				// ".doc" is then not added. The same applies to ".xls" and to ".tif" against
				// ".tiff".
				if (!this.txtTypes.Text.Contains(".doc"))
				{
					text += ".doc, ";
				}
				if (!this.txtTypes.Text.Contains(".docx"))
				{
					text += ".docx, ";
				}
				if (!this.txtTypes.Text.Contains(".xls"))
				{
					text += ".xls, ";
				}
				if (!this.txtTypes.Text.Contains(".xlsx"))
				{
					text += ".xlsx, ";
				}
				if (!this.txtTypes.Text.Contains(".xlsm"))
				{
					text += ".xlsm, ";
				}
				if (!this.txtTypes.Text.Contains(".exe"))
				{
					text += ".exe, ";
				}
				if (!this.txtTypes.Text.Contains(".log"))
				{
					text += ".log, ";
				}
				if (!this.txtTypes.Text.Contains(".dll"))
				{
					text += ".dll, ";
				}
				if (!this.txtTypes.Text.Contains(".ocx"))
				{
					text += ".ocx, ";
				}
				if (!this.txtTypes.Text.Contains(".mdb"))
				{
					text += ".mdb, ";
				}
				if (!this.txtTypes.Text.Contains(".jpg"))
				{
					text += ".jpg, ";
				}
				if (!this.txtTypes.Text.Contains(".bmp"))
				{
					text += ".bmp, ";
				}
				if (!this.txtTypes.Text.Contains(".gif"))
				{
					text += ".gif, ";
				}
				if (!this.txtTypes.Text.Contains(".tif"))
				{
					text += ".tif, ";
				}
				if (!this.txtTypes.Text.Contains(".eps"))
				{
					text += ".eps, ";
				}
				if (!this.txtTypes.Text.Contains(".pdb"))
				{
					text += ".pdb, ";
				}
				if (!this.txtTypes.Text.Contains(".msi"))
				{
					text += ".msi, ";
				}
				if (!this.txtTypes.Text.Contains(".zip"))
				{
					text += ".zip, ";
				}
				if (!this.txtTypes.Text.Contains(".snk"))
				{
					text += ".snk, ";
				}
				if (!this.txtTypes.Text.Contains(".rdl"))
				{
					text += ".rdl, ";
				}
				if (!this.txtTypes.Text.Contains(".dat"))
				{
					text += ".dat, ";
				}
				if (!this.txtTypes.Text.Contains(".bak"))
				{
					text += ".bak, ";
				}
				if (!this.txtTypes.Text.Contains(".svn-base"))
				{
					text += ".svn-base, ";
				}
				if (!this.txtTypes.Text.Contains(".rpt"))
				{
					text += ".rpt, ";
				}
				if (text.Length > 0)
				{
					text = text.Trim();
					// Trim removes the final space and TrimEnd removes the trailing comma. For
					// example, ".doc, .exe, " becomes ".doc, .exe".
					text = text.TrimEnd(new char[]
					{
						','
					});
					if (this.txtTypes.Text.Length > 0)
					{
						this.txtTypes.Text = this.txtTypes.Text + ", " + text;
					}
					else
					{
						this.txtTypes.Text = text;
					}
				}
				this.chkExclude.Checked = true;
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteErrorLog(".Adding Excluded Extensions Failed\r\n" + exception2.Message, exception2.ToString(), true);
				ProjectData.ClearProjectError();
			}
		}

		private void btnVB6_Click(object sender, EventArgs e)
		{
			string text = "";
			try
			{
				this.CodeSearchCleanupTypesText();
				if (!this.txtTypes.Text.Contains(".cls"))
				{
					text += ".cls, ";
				}
				if (!this.txtTypes.Text.Contains(".ctl"))
				{
					text += ".ctl, ";
				}
				if (!this.txtTypes.Text.Contains(".bas"))
				{
					text += ".bas, ";
				}
				if (!this.txtTypes.Text.Contains(".vbp"))
				{
					text += ".vbp, ";
				}
				if (!this.txtTypes.Text.Contains(".vbw"))
				{
					text += ".vbw, ";
				}
				if (!this.txtTypes.Text.Contains(".frm"))
				{
					text += ".frm, ";
				}
				if (!this.txtTypes.Text.Contains(".frx"))
				{
					text += ".frx, ";
				}
				if (!this.txtTypes.Text.Contains(".ini"))
				{
					text += ".ini, ";
				}
				if (text.Length > 0)
				{
					text = text.Trim();
					text = text.TrimEnd(new char[]
					{
						','
					});
					if (this.txtTypes.Text.Length > 0)
					{
						this.txtTypes.Text = this.txtTypes.Text + ", " + text;
					}
					else
					{
						this.txtTypes.Text = text;
					}
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception exception2 = exception;
				gLogs.WriteErrorLog(".Adding VB6 Extensions Failed\r\n" + exception2.Message, exception2.ToString(), true);
				ProjectData.ClearProjectError();
			}
		}

		private void btnVBNet_Click(object sender, EventArgs e)
		{
			try
			{
				this.CodeSearchCleanupTypesText();
				// Substring matching also applies here: an existing ".vbp" or ".vbw" counts as
				// ".vb", and ".vb" is then skipped.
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
				Exception exception2 = exception;
				gLogs.WriteErrorLog(".Adding VB.NET Extensions Failed\r\n" + exception2.Message, exception2.ToString(), true);
				ProjectData.ClearProjectError();
			}
		}
	}
}
