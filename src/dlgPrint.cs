/*
 * Runs the SQL typed into txtScripts against the current connection, and handles printer and page
 * setup for the dialog. RunScript sorts a statement by its first keyword. SELECT results open in a
 * worksheet. UPDATE, INSERT and DELETE get a rolled-back test run and a confirmation prompt before
 * the real run. ALTER and DROP are allowed or refused by database type, and anything else runs
 * directly. The printer and page setup handlers share the _prtSettings and _pgSettings fields with
 * the landscape radio button rBtnL, copying its state into the settings before a dialog and back
 * afterwards. PrintSettingMargins flattens the page margins into a pipe-separated string.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;
using System.Drawing.Printing;



namespace BaseCode6
{
	internal partial class dlgPrint : baseDlg
	{

		/// <summary>
		/// Builds a status message in results for each branch; any exception is logged here rather
		/// than passed to the caller.
		/// </summary>
		private void RunScript()
		{
			string connString = mData.CurrentConnectionString;
			// Trimmed so the keyword checks below see the first word; an empty box skips all the
			// work.
			string queryString = txtScripts.Text.Trim();
			int records = 0;

			string results = "";
			try
			{
				if (queryString.Length > 0) {
						// @NOW is replaced by the current UTC time as an OLE Automation date, a
						// day count with the time as a fraction, so noon on a given day ends in
						// .5.
						if (queryString.Contains("@NOW")) {
							string nowAsDblString;
							System.DateTime myNow = DateTime.Now;
							myNow = myNow.ToUniversalTime();
							nowAsDblString = myNow.ToOADate().ToString();
							queryString = queryString.Replace("@NOW", nowAsDblString);
						}
						// The keyword checks ignore case through ToUpper, but the keyword must be
						// at the very start of the text.
						if (queryString.ToUpper().StartsWith("SELECT")) {
							string tableName = mData.ReadTableNameFromQuery(queryString);
							string mainField = "";
							DataTable tmpDT = gData.ReadDataTable(connString, queryString, mainField, tableName, "", "", "", "", "");
							// A null or empty result opens no worksheet.
							if ((tmpDT != null)) {
								if ((tmpDT.Rows.Count > 0)) {
									mData.ShowWorksheet(ref tmpDT, tableName, true, "Results", "");
								}
							}

						}
						else if (queryString.ToUpper().StartsWith("UPDATE") | queryString.ToUpper().StartsWith("INSERT INTO") | queryString.ToUpper().StartsWith("DELETE FROM")) {
							// The test run is rolled back; its row count decides the prompt below,
							// and a Yes executes the statement for real. A negative count means the
							// helper reported a failure.
							records = gData.ExecuteUpdateQuery(connString, queryString, true);
							if (records < 0) {
								results = "Results = ERROR!";
							} else if ((queryString.ToUpper().StartsWith("UPDATE"))) {
									// For the results, we're going to open a dialog asking the users if they want to 
									if ((records > 9000)) {
										// Counts above 9000 get only this notice; no prompt or
										// second run follows.
										results = "The number of rows affected (" + records + ") exceeded " + Constants.vbCrLf + "the number of locks for this table; consequently the 'test run' for the query was " + Constants.vbCrLf + "skipped and the UPDATE was applied.  If you do NOT want this change for all of these " + Constants.vbCrLf + "records, re-write the query to reverse these changes.";
									}
									else if ((records > 0)) {
											results = "Results = " + records + " Record(s) Updated";
											// Answering No leaves only the test run, which was
											// rolled back.
											if ((MessageBox.Show("If run, this will update " + records + " Record(s)" + " Do you want to run this statement?", "Run Query?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)) {
												// This second call omits the test flag, so the
												// change is applied; a negative count again signals
												// failure.
												records = gData.ExecuteUpdateQuery(connString, queryString);
												if (records < 0) {
													MessageBox.Show("An error running the query has occurred; please close this dialog and view the data in the worksheet to see what was affected.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
												} else {
													results = results + Environment.NewLine + "Query Successful!";
												}
											} else {
												results = records + " Record(s) Tested.";
											}
										} else {
											results = "No Records Found";
										}
								} else if ((records > 0)) {
									results = "Results = " + records + " Record(s) Updated";
									if ((MessageBox.Show("If run, this will update " + records + " Record(s)" + " Do you want to run this statement?", "Run Query?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)) {
										records = gData.ExecuteUpdateQuery(connString, queryString);
										if (records < 0) {
											MessageBox.Show("An error running the query has occurred; please close this dialog and view the data in the worksheet to see what was affected.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
										} else {
											results = results + Environment.NewLine + "Query Successful!";
										}
									}
								} else {
									results = "No Records Found";
								}
						} else if (queryString.ToUpper().StartsWith("ALTER ") | queryString.ToUpper().StartsWith("DROP ")) {
							// connString is passed by ref, so the helper may change it before the
							// statement below uses it.
							string databaseFileType = mData.DatabaseTypeFromConnectionString(ref connString, false);
							if (databaseFileType == mData.FileTypeAccess) {
								records = gData.ExecuteUpdateQuery(connString, queryString);
								if (records > -1) {
									results = "Schema Successfully Updated";
								} else {
									results = "Results = ERROR!";
								}
							}
							else if (databaseFileType == mData.FileTypeSQL | databaseFileType == mData.FileTypeSQLEXP) {
								records = gData.ExecuteUpdateQuery(connString, queryString);
								if (records > -1) {
									results = "Schema Successfully Updated";
								} else {
									results = "Results = ERROR!";
								}
							}
							else if (databaseFileType == mData.FileTypeSQLite) {
								// On SQLite a DROP is run here, but an ALTER is refused.
								if (queryString.ToUpper().StartsWith("DROP ")) {
									records = gData.ExecuteUpdateQuery(connString, queryString);
									if (records > -1) {
										results = "Schema Successfully Updated";
									} else {
										results = "Results = ERROR!";
									}
								} else {
									results = "You cannot use an 'ALTER command on a SQLite database.";
								}
							}
							else {
								results = "You cannot use a Schema Update command on this type of database.";
							}
                            // After a DROP that did not fail, the named object is closed in the
                            // application.
                            if ((queryString.ToUpper().StartsWith("DROP ")))
                            {
                                if ((records > -1)) {
                                    // Takes the text after "DROP TABLE " by length: "DROP TABLE
                                    // Orders" has 17 characters, 17 - 10 - 1 = 6, leaving
                                    // "Orders".
                                    string tableName = Strings.Right(queryString, queryString.Length - "DROP TABLE".Length - 1).Trim();
                                    // A name still containing a space, such as one followed by
                                    // extra clauses, is not closed.
                                    if ((!tableName.Contains(" "))) {
                                        gBase.CloseAppObject(tableName);
                                    }
                                }
                            }
						}
						else {
							// Any other statement runs once with no test run, and a count of zero
							// is reported as an error.
							records = gData.ExecuteUpdateQuery(connString, queryString);
							if (records > 0) {
								results = records + " Record(s) Affected";
							} else {
								results = "Results = ERROR!";
							}
						}
				}
			} catch (Exception ex) {
				gLogs.WriteToLog(ref ex, true);
			}

		}

		private void btnPrtrSetup_Click(System.Object sender, System.EventArgs e)
		{
			ShowPrintSetupDialog();
		}

		private void ShowPrintSetupDialog()
		{
			PrintDialog dlg = new PrintDialog();

			try {
				// The dialog starts from the stored printer settings, which are replaced only when
				// the user clicks OK.
				dlg.PrinterSettings = _prtSettings;
				if ((dlg.ShowDialog() == DialogResult.OK)) {
					_prtSettings = dlg.PrinterSettings;
					// Orientation comes from the radio button, not from the printer dialog.
					_pgSettings.Landscape = rBtnL.Checked;
				}
			} catch (Exception ex) {
				gLogs.WriteToLog(ref ex, true);
			} finally {
				dlg = null;
			}
		}

		private void btnPageSettings_Click(System.Object sender, System.EventArgs e)
		{
			ShowPageSettings();
		}

		private void ShowPageSettings()
		{
			try {
				// The page margins are written into the margins object taken from the printer's
				// default page settings before the page setup dialog opens.
				Margins newMargins = _prtSettings.DefaultPageSettings.Margins;
				newMargins.Top = _pgSettings.Margins.Top;
				newMargins.Bottom = _pgSettings.Margins.Bottom;
				newMargins.Left = _pgSettings.Margins.Left;
				newMargins.Right = _pgSettings.Margins.Right;
				_pgSettings.PaperSize = _pgSettings.PaperSize;
				_pgSettings.PaperSource = _pgSettings.PaperSource;
				// Orientation is copied from rBtnL before the dialog and back into it afterwards,
				// so the button and the settings agree.
				_pgSettings.Landscape = rBtnL.Checked;
				_pgSettings = gDialogs.ShowPageSetupDialog(_pgSettings);
				rBtnL.Checked = _pgSettings.Landscape;
			} catch (Exception ex) {
				gLogs.WriteToLog(ref ex, false);
			}

		}


        private string PrintSettingMargins()
		{
			string returnValue = "";

			try {
				if ((_pgSettings != null)) {
					// The order is Right|Left|Top|Bottom in hundredths of an inch, so one-inch
					// margins give "100|100|100|100"; a null _pgSettings returns an empty string.
					returnValue = _pgSettings.Margins.Right.ToString() + "|" + _pgSettings.Margins.Left.ToString() + "|" + _pgSettings.Margins.Top.ToString() + "|" + _pgSettings.Margins.Bottom.ToString();
				}
			} catch (Exception) {
				// Any failure falls back to 50 on every side.
				returnValue = "50|50|50|50";
			}

			return returnValue;
		}

	}
}
