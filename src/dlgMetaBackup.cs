/*
 * Lets the user pick an action (Backup, Restore or Replicate), a file location and a set of
 * tables, then passes them to gData.BackupSystemTablesToAccess and reports how many records moved.
 * ShowMetaDataBackupUtilities fills the combo and the checked list from saved user preferences,
 * then shows the form modally. The FormClosing handler writes the action, location and checked
 * tables back under the same preference section. Browse picks a save or open dialog by action, and
 * for Restore it also merges the chosen database's table names into the list.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{

	internal partial class dlgMetaBackup : baseDlg
	{

		/// <summary>
		/// Preference section name used for every read and write in this dialog.
		/// </summary>
		private string _sectionKey;

		public dlgMetaBackup()
		{
			// Hooked before InitializeComponent so that closing by any route saves settings
			// through CloseLocalSettings.
			FormClosing += fStartup_FormClosing;

			_sectionKey = "MetaBackup";

			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		#region "UI Functions"

		internal void ShowMetaDataBackupUtilities()
		{
			string setting = "";
			int i = 0;

			try
			{
		ComboBox combo = cboAction;

				// Initial settings
				combo.Items.Clear();
				// The blank first entry lets the combo show no action; ValidateInput and
				// btnFile_Click both treat empty text as no choice.
				combo.Items.Add("");
				combo.Sorted = false;

				combo.Items.Add("Backup");
				combo.Items.Add("Restore");
				combo.Items.Add("Replicate");

				setting = gPrefs.UserPrefRead(_sectionKey, "LastAction");
				if (setting.Length == 0)
					setting = "Backup";
				combo.Text = setting;
				ActionChanged(setting);

				setting = gPrefs.UserPrefRead(_sectionKey, "LastDatabase");
				// A saved location that no longer exists as either a file or a folder is dropped,
				// so the box starts empty.
				if (setting.Length > 0 && System.IO.File.Exists(setting) == false && System.IO.Directory.Exists(setting) == false)
					setting = "";
				txtFile.Text = setting;
			// TABLES_SYSTEM is pipe-separated, and each entry becomes one list item in its given
			// order.
			string[] tTables = gBase.TABLES_SYSTEM.Split('|');

				setting = gPrefs.UserPrefRead(_sectionKey, "SelectedTables");

			CheckedListBox list = lstTables;

				list.CheckOnClick = true;
				list.Items.Clear();
				list.Sorted = false;

				foreach (string table in tTables)
					list.Items.Add(table);

				// Checks are restored by substring match against the saved pipe-joined string, so
				// a saved "UserRoles" also checks an item named "User".
				for (i = 0; i <= list.Items.Count - 1; i++)
					list.SetItemChecked(i, setting.Contains(list.Items[i].ToString()));


				list = null;

				Form argMe = this;
				gForms.LocateMe(ref argMe, false);
				_isLoaded = true;

				// ShowDialog blocks until the form closes, and FormClosing has already saved the
				// settings by the time it returns.
				ShowDialog();

			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void fStartup_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				CloseLocalSettings();
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, false);
			}
		}

		private void CloseLocalSettings()
		{
			try
			{

			string sTmp = cboAction.Text;

				// An empty action is not saved, so the earlier LastAction is kept, while
				// LastDatabase is overwritten even when empty.
				if (sTmp.Length > 0)
					gPrefs.UserPrefSave(_sectionKey, "LastAction", sTmp);
				gPrefs.UserPrefSave(_sectionKey, "LastDatabase", txtFile.Text);

				sTmp = "";
			ArrayList alTmp = ReadSelectedTables();

				// Checked items "A" and "B" give "A|B"; with nothing checked an empty string is
				// saved, which clears the stored selection.
				if (alTmp.Count > 0)
				{
					foreach (string s in alTmp)
						sTmp += s + "|";
					sTmp = sTmp.TrimEnd('|');
				}
				gPrefs.UserPrefSave(_sectionKey, "SelectedTables", sTmp);

				_isClosing = true;
				Form argMe = this;
				gForms.LocateMeSave(ref argMe);

			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, false);
			}

		}

		private void cboAction_SelectedValueChanged(object sender, EventArgs e)
		{
			ActionChanged(cboAction.Text);
		}

		private void ActionChanged(string setting)
		{
		}

		private void btnAddTables_Click(object sender, EventArgs e)
		{

			string[] allTablesArray = gApp.TABLES_CUSTOM.Split('|');
			int i = 0;

			try
			{

				if (allTablesArray is null)
					return;

				ArrayList allTablesList = null;

				// Sorted so the picker shows the names alphabetically.
				Array.Sort(allTablesArray);

				allTablesList = gDialogs.ShowCheckListBox(allTablesArray, null, "Choose additional tables to Backup");
				// A null result from the picker ends the click and leaves the list unchanged.
				if (allTablesList is null)
					return;

				CheckedListBox list = lstTables;

				// Only names not already listed are added; each listed item matching a picked name
				// is then checked, and existing checks stay as they are.
				foreach (string s in allTablesList)
				{
					if (list.Items.Contains(s) == false)
						list.Items.Add(s);
				}

				// Now check all choices from the list above
				for (i = 0; i <= list.Items.Count - 1; i++)
				{
					if (allTablesList.Contains(list.Items[i].ToString()))
						list.SetItemChecked(i, true);
				}
				list = null;

				allTablesList.Clear();

				return;

			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
				return;
			}
			finally
			{
				allTablesArray = null;
			}
		}

		private void btnAll_Click(object sender, EventArgs e)
		{
			SelectTables(true);
		}

		private void btnNone_Click(object sender, EventArgs e)
		{
			SelectTables(false);
		}

		private void SelectTables(bool selectAll)
		{
			int i = 0;

			try
			{
			CheckedListBox list = lstTables;

				for (i = 0; i <= list.Items.Count - 1; i++)
					list.SetItemChecked(i, selectAll);
				list = null;

			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		private void btnFile_Click(object sender, EventArgs e)
		{
			string sCurrent = txtFile.Text;
			string sNewFile = "";

			try
			{

				switch (cboAction.Text)
				{
					case "Backup":
						// Suggested name ends with the year, a zero-padded month and a zero-padded
						// day, in yyyyMMdd form.
						sNewFile = "SystemBackup_" + DateTime.Today.Year.ToString() + DateTime.Today.Month.ToString().PadLeft(2, '0') + DateTime.Today.Day.ToString().PadLeft(2, '0');
						sNewFile = gDialogs.ShowSaveDialog("Save New Backup As...", "*.mdb", sCurrent, sNewFile, true, "*.mdb");
						break;
					case "Restore":
						sNewFile = gDialogs.ShowOpenDialog("Choose the Database to Restore", "*.mdb", sCurrent);
						break;
					case "Replicate":
						sNewFile = gDialogs.ShowOpenDialog("Choose the Database to Replicate With", "*.mdb", sCurrent);
						break;
					default:
						MessageBox.Show("Please choose which Action you will be running.", "No Selected Action");
						cboAction.Select();
						return;
				}

				if (sNewFile.Length > 0)
				{
				string sDestinationConnection = null;

					txtFile.Text = sNewFile;

					// Only for Restore is the chosen database opened to read its table names; new
					// names are added unchecked so the user picks what to restore.
					if (Operators.CompareString(cboAction.Text, "Restore", false) == 0)
					{
						sDestinationConnection = mData.CreateConnectionString(sNewFile, "", "", false);
						if (sDestinationConnection.Length > 0)
						{
						ArrayList alTableNames = default;

							alTableNames = gData.ReadTableNames(sDestinationConnection);
							// The path is already in txtFile at this point, so a null table list
							// only skips the merge.
							if (alTableNames is null)
								return;

							foreach (string s in alTableNames)
							{
								if (lstTables.Items.Contains(s) == false)
									lstTables.Items.Add(s);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		private ArrayList ReadSelectedTables()
		{
		ArrayList alTables = new ArrayList();

			try
			{
			CheckedListBox list = lstTables;

				if (list.CheckedItems.Count > 0)
				{
					foreach (string s in list.CheckedItems)
						alTables.Add(s);
				}

				list = null;

			}
			catch (Exception ex)
			{
				// On failure an empty list is returned, so callers see no selection rather than an
				// exception.
				alTables.Clear();
				gLogs.WriteToLog(ref ex);
			}

			return alTables;

		}

		private void btnRun_Click(object sender, EventArgs e)
		{
			SystemTablesBackup();
		}

		private void SystemTablesBackup()
		{
		string sAction = cboAction.Text;
		ArrayList alTables = null;
		string sConnection = "";
		bool bSourceIsAccess = false;
		bool bDestinationIsAccess = false;

			try
			{
				// Validation
				if (!ValidateInput())
					return;

				// Get the list of selected tables from the display
				alTables = ReadSelectedTables();

				// Source and destination connections
				sConnection = txtFile.Text;

				// Backup marks the source as the Access file and Restore marks the destination;
				// Replicate leaves both flags false, and any other text stops without running.
				switch (sAction)
				{
					case "Backup":
						bSourceIsAccess = true;
						break;
					case "Restore":
						bDestinationIsAccess = true;
						break;
					case "Replicate":
						break;
					default:
						return;
				}

				// Start the backup
			long lRet = gData.BackupSystemTablesToAccess(alTables, sConnection, bSourceIsAccess, bDestinationIsAccess, true);
			string sMsg = "";

				// A result of -1 means failure and 0 means nothing copied; any other value is
				// shown with no decimal places, e.g. 1500 gives "1,500 record(s)" with the user's
				// separators.
				if (lRet == -1L)
				{
					sMsg = "An error prevented this utility from completing; please check the error logs for more information.";
				}
				else if (lRet == 0L)
				{
					sMsg = "NO records were replicated.";
				}
				else
				{
					sMsg = Strings.FormatNumber(lRet, 0) + " record(s) were replicated.";
				}

				MessageBox.Show(sMsg, "Utility Complete");

			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		private bool ValidateInput()
		{
		bool bReturn = false;

			try
			{
				// The action is checked before the tables; only the first failing check shows a
				// message and takes the focus, and an exception also yields false.
				if (cboAction.Text.Length == 0)
				{
					MessageBox.Show("Please choose the action (Backup or Restore).", "No Action Selected");
					cboAction.Select();

				}
				else if (lstTables.CheckedItems.Count == 0)
				{
					MessageBox.Show("Please choose at least ONE table to backup or restore.", "No Tables Selected");
					lstTables.Select();
				}
				else
				{
					bReturn = true;
				}

				return bReturn;

			}
			catch (Exception ex)
			{
				bReturn = false;
				gLogs.WriteToLog(ref ex, false);
				return bReturn;
			}
		}
		#endregion

	}
}
