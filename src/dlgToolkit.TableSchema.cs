/*
 * Builds schema reports for one or two data sources chosen on the dialog and opens each report as
 * a temporary spreadsheet. ValidateSourceConnection1 and ValidateSourceConnection2 turn the path
 * and login boxes into the _conn1 and _conn2 connection strings. Each report method calls them
 * first, because the readers below take their connection only from those fields.
 * AnalyzeTableSchema either reads SQL Server schema objects in one call or hands off to
 * AnalyzeTableSchemaNonSQL, which queries each table and produces one descriptive row per column.
 * CompareTableSchema lists the fields of the first source, then matches the second source's fields
 * onto those rows by table and field name.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.CompilerServices.Conversions;
using static Microsoft.VisualBasic.CompilerServices.LateBinding;
using static Microsoft.VisualBasic.CompilerServices.Operators;
using static Microsoft.VisualBasic.CompilerServices.ProjectData;

namespace BaseCode6
{
    internal partial class dlgToolkit : baseDlg
    {
        /// <summary>
        /// Returns true only when a non-empty connection string has been stored in _conn1. An empty
        /// path, a failed conversion, an empty connection string or any exception all give false.
        /// It sets the wait cursor but does not restore it; the calling report method's finally
        /// block does that.
        /// </summary>
        private bool ValidateSourceConnection1()
        {
            bool ret = false;

            string dataPath1 = txtPath1.Text;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // An empty path stops here with a prompt and moves focus to the browse button so
                // the user can pick a source.
                if (dataPath1.Length == 0)
                {
                    MessageBox.Show("Please click the \'Browse\' button and choose database.", "No Database Selected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btnBrowse1.Select();
                    return ret;
                }

                // The path is replaced by the result of ConvertTextFileToExcel, and an empty
                // result ends validation with false and no message from this method.
                dataPath1 = ConvertTextFileToExcel(dataPath1);
                if (dataPath1.Length == 0)
                {
                    return ret;
                }

                // Leaving both login and password empty selects a trusted connection; if either
                // box has text, the typed credentials are used instead.
                bool onlyTrustedValue = false;
                if (txtLogin1.Text.Length == 0 & txtPwd1.Text.Length == 0)
                {
                    onlyTrustedValue = true;
                }

                // The result is kept in the _conn1 field because the schema readers take the
                // connection string from there rather than from a return value.
                _conn1 = mData.CreateConnectionString(dataPath1, txtLogin1.Text, txtPwd1.Text, onlyTrustedValue, false, false, true, true);
                if (_conn1.Length == 0)
                {
                    MessageBox.Show("Unable to connect to this data source with the current login information.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return ret;
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller just sees false.
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
            }

            return ret;
        }

        /// <summary>
        /// Passes the second source's path, login and password to VerifyConnection; an exception is
        /// recorded with SetProjectError but is not logged or shown.
        /// </summary>
        private void btnVerify2_Click(object sender, EventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                string dataPath2 = txtPath2.Text;
                string userName2 = txtLogin2.Text;
                string pw2 = txtPwd2.Text;
                VerifyConnection(dataPath2, userName2, pw2);
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
            }
        }

        /// <summary>
        /// Copies the three boxes into locals so OpenDatabase can edit them by reference, and
        /// writes them back only when it returns true, so a cancelled dialog leaves the boxes
        /// unchanged.
        /// </summary>
        private void btnBrowse2_Click(object sender, EventArgs e)
        {
            string dataPath2 = txtPath2.Text;
            string userName2 = txtLogin2.Text;
            string pw2 = txtPwd2.Text;

            if (OpenDatabase(ref dataPath2, ref userName2, ref pw2))
            {
                txtPath2.Text = dataPath2;
                txtLogin2.Text = userName2;
                txtPwd2.Text = pw2;
            }
        }

        /// <summary>
        /// Toggles masking of the second password box: a '*' mask is cleared to '\0', which shows
        /// the text, and any other mask value, including none, becomes '*'.
        /// </summary>
        private void btnPwd2_Click(object sender, EventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                TextBox pwTxt = txtPwd2;
                if (CompareString(Conversions.ToString(pwTxt.PasswordChar), "*", false) == 0)
                {
                    pwTxt.PasswordChar = '\0';
                }
                else
                {
                    pwTxt.PasswordChar = '*';
                    pwTxt = null;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
            }
        }

        /// <summary>
        /// Does for the second source what ValidateSourceConnection1 does for the first, storing
        /// the connection string in _conn2 and returning true only when it is non-empty.
        /// </summary>
        private bool ValidateSourceConnection2()
        {
            bool ret = false;

            string dataPath2 = txtPath2.Text;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Checking the box text is the same as checking dataPath2 here, since the path has
                // not been converted yet.
                if (txtPath2.Text.Length == 0)
                {
                    _ = MessageBox.Show("Please click the \'Browse\' button and choose database.", "No Database Selected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btnBrowse2.Select();
                    return ret;
                }

                dataPath2 = ConvertTextFileToExcel(dataPath2);
                if (dataPath2.Length == 0)
                {
                    return ret;
                }

                bool onlyTrustedValue = false;
                // Same trusted-connection rule as the first source: both boxes empty means no
                // explicit credentials.
                if (txtLogin2.Text.Length == 0 & txtPwd2.Text.Length == 0)
                {
                    onlyTrustedValue = true;
                }

                _conn2 = mData.CreateConnectionString(dataPath2, txtLogin2.Text, txtPwd2.Text, onlyTrustedValue, false, false, true, true);
                if (_conn2.Length == 0)
                {
                    _ = MessageBox.Show("Unable to connect to this data source with the current login information.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return ret;
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
            }

            return ret;
        }


        /// <summary>
        /// Reports on the first source only. SQL Server and SQL Express sources with
        /// readSystemObjectsOnly set are read with one schema-object call. Every other case,
        /// including SQL sources with the flag clear, goes through AnalyzeTableSchemaNonSQL. The
        /// result is exported to a new temporary spreadsheet and opened.
        /// </summary>
        private void AnalyzeTableSchema(bool readSystemObjectsOnly)
        {
            gFiles.CreateTempDirTempFile(".txt", "", "");
            DataTable resultsTbl = null;

            try
            {
                // Validation must come first because it fills _conn1, which both readers below
                // use.
                if (!ValidateSourceConnection1())
                {
                    return;
                }

                string dataPath = txtPath1.Text;
                // The type is derived from txtPath1.Text, not from the path that validation
                // converted. dataPath is passed by reference, and whatever the call leaves in it
                // goes on to the non-SQL reader.
                string databaseType = mData.DatabaseTypeFromPath(ref dataPath, false);

                string dbType = databaseType;
                if (CompareString(dbType, mData.FileTypeSQL, false) == 0 || CompareString(dbType, mData.FileTypeSQLEXP, false) == 0)
                {
                    if (readSystemObjectsOnly)
                    {
                        gWait.ShowProgressBar("Please wait... reading objects...");
                        resultsTbl = gDataOLEDB.ReadAllSQLSchemaObjects(_conn1);
                    }
                    else
                    {
                        AnalyzeTableSchemaNonSQL(ref resultsTbl, dataPath, databaseType);
                    }
                }
                else
                {
                    AnalyzeTableSchemaNonSQL(ref resultsTbl, dataPath, databaseType);
                }

                gWait.ShowProgressBar("");

                // A null table means the reader gave nothing back, so this returns without a
                // message; an empty table gets a message instead.
                if (resultsTbl is null)
                {
                    return;
                }
                else if (resultsTbl.Rows.Count == 0)
                {
                    this.Cursor = Cursors.Default;
                    gLogs.WriteErrorLog("No results found for system objects");
                    _ = MessageBox.Show("No readable data was found.", "Results", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The temp file extension comes from the installed Excel version; an empty path
                // skips the export silently.
                string xlPath = gFiles.CreateTempDirTempFile(gMSExcel.GetExcelExtensionByVersion(), "", "");
                if (xlPath.Length > 0)
                {
                    // The sheet is named SQLSchemaObjects for both the SQL and non-SQL results;
                    // the file is launched only when at least one item was exported.
                    int result = gMSExcel.ExportDataToSpreadsheet(ref resultsTbl, xlPath, "SQLSchemaObjects");
                    if (result > 0)
                    {
                        gLogs.WriteErrorLog(result.ToString() + " items exported for selected search criteria");
                        gFiles.LaunchFile(xlPath);
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gWait.ShowProgressBar("");
                this.Cursor = Cursors.Default;
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
                return;
            }
            finally
            {
                // This runs on every exit, including the early returns, so the progress bar and
                // cursor are reset, including the wait cursor set during validation.
                gWait.ShowProgressBar("");
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills resultsTbl, through the ref parameter, with one row per column of every table in
        /// _conn1. The table is assigned before any table is read, so if an exception stops the
        /// loop the caller still receives the rows added so far.
        /// </summary>
        private void AnalyzeTableSchemaNonSQL(ref DataTable resultsTbl, string dbName, string dbType)
        {
            string[] fieldNames = null;
            string[] fieldTypes = null;
            // The report's column names and types come from pipe-delimited strings whose entries
            // must line up by position, name n with type n.
            string fldNamesSchemaAnalysis = _fldNamesSA;
            string fldTypesSchemaAnalysis = _fldTypesSA;

            DataTable tmpIdxTbl = null;
            bool indexesAvailable = false;
            bool anyPrimaryIDAvailable = false;

            try
            {
                // Access and SQLite sources get four extra text columns for index details appended
                // to both lists, keeping the two lists the same length.
                if (CompareString(dbType, mData.FileTypeAccess, false) == 0 | CompareString(dbType, mData.FileTypeSQLite, false) == 0)
                {
                    fldNamesSchemaAnalysis = fldNamesSchemaAnalysis + "|IndexName|IsPrimaryKey|IsUnique|AllowNulls";
                    fldTypesSchemaAnalysis = fldTypesSchemaAnalysis + "|VARCHAR|VARCHAR|VARCHAR|VARCHAR";
                }

                fieldNames = fldNamesSchemaAnalysis.Split(new[] { '|' });
                fieldTypes = fldTypesSchemaAnalysis.Split(new[] { '|' });
                resultsTbl = mData.CreateEmptyTable(ref fieldNames, ref fieldTypes, "SchemaAnalysis");

                gWait.ShowProgressBar("Please wait... reading tables...");

                // ReadTableNames may return null, in which case the table stays empty, with only
                // its columns.
                ArrayList tblNamesList = default;

                tblNamesList = gData.ReadTableNames(_conn1);

                if (!(tblNamesList is null))
                {
                    foreach (string object_Name in tblNamesList)
                    {
                        string tblName = object_Name;
                        // This one name is blanked so that the length check below skips it like an
                        // empty name.
                        if (CompareString(tblName, "_xlnm#Database", false) == 0)
                        {
                            tblName = "";
                        }

                        // Make sure the table is not a system table and Has a valid data
                        if (tblName.Length > 0 && !(resultsTbl is null))
                        {
                            gWait.ShowProgressBar("Analyzing " + tblName + "...");

                            var objRS = default(DataTable);

                            string fldName;
                            string fldType;
                            int fldLen = 0;
                            string fldFormat;
                            string fldRequired;
                            string fldVisible;
                            string fldCalc;
                            string fldControl;
                            string fldBtns;
                            // i holds the Item_No for the current column and is reset for each
                            // table; n counts the index rows used so far for this table.
                            int i = 0;
                            int n = 0;
                            string tblNameQry = tblName;

                            // Then construct a SQL statement to obtain data from the table
                            if (CompareString(dbType, mData.FileTypeCSV, false) == 0 | CompareString(dbType, mData.FileTypeExcel, false) == 0)
                            {
                                // Excel and CSV sheets are addressed as "name$". The outer
                                // brackets are added by the queries below, so the final form is
                                // [name$].
                                tblNameQry = tblName + "$";
                            }

                            string strQuery = "SELECT * FROM [" + tblNameQry + "]";
                            // Only the column metadata of objRS is used below, not its rows.
                            objRS = gData.ReadDataTable(_conn1, strQuery, "", tblNameQry, "", "", "", "", "", 1, false);

                            if (!(objRS is null))
                            {
                                gWait.ShowProgressBar("Reading Column Information in " + tblName + "...");

                                int lastColumn = objRS.Columns.Count - 1;
                                for (int j = 0, loopTo = lastColumn; j <= loopTo; j++)
                                {
                                    var newRow = resultsTbl.NewRow();
                                    fldName = objRS.Columns[j].ColumnName;
                                    // The .NET type name of the column, such as System.String, is
                                    // translated into the report's own type names, which the
                                    // switch on fldType below compares against.
                                    fldType = mData.TranslateSystemTypeToCustom(objRS.Columns[j].DataType.ToString());

                                    // Defaults for an ordinary column: visible, text control, no
                                    // format, not required, and length 0 until the type branch
                                    // sets it.
                                    fldLen = 0;
                                    fldFormat = "";
                                    fldRequired = "";
                                    fldVisible = "x";
                                    fldCalc = "";
                                    fldControl = "txt";
                                    fldBtns = "";

                                    // Named housekeeping columns get fixed Item_No values and are
                                    // hidden with format sys: KeyID or GuidID 1, IsDeleted 2,
                                    // IsActive 3, IsEdited 4, IsArchived 5, Editor 6, EditDate 7.
                                    // Any other name falls to the default branch.
                                    switch (fldName ?? "")
                                    {
                                        case "KeyID":
                                        case "GuidID":
                                            {
                                                fldLen = 50;
                                                fldFormat = "sys";
                                                fldRequired = "";
                                                fldVisible = "";
                                                if (CompareString(fldName, "Editor", false) == 0)
                                                {
                                                    fldCalc = "@EDITOR";
                                                }

                                                i = 1;       // Start GUid ID field with '1'
                                                // Marks that the table has a key column; the
                                                // index-detail condition further down reads this
                                                // flag.
                                                anyPrimaryIDAvailable = true;
                                                break;
                                            }

                                        case "Editor":
                                            {
                                                fldLen = 50;
                                                fldFormat = "sys";
                                                fldRequired = "";
                                                fldVisible = "";
                                                fldCalc = "@EDITOR";
                                                i = 6;
                                                break;
                                            }

                                        // Flag columns are given length 4 and a default: Yes for
                                        // IsActive and IsEdited, No for IsDeleted and IsArchived.
                                        // An INT flag is reported as VARCHAR.
                                        case "IsActive":
                                        case "IsEdited":
                                        case "IsDeleted":
                                        case "IsArchived":
                                            {
                                                fldLen = 4;
                                                if (CompareString(fldType, "INT", false) == 0)
                                                {
                                                    fldType = "VARCHAR";
                                                }

                                                fldFormat = "sys";
                                                fldRequired = "";
                                                fldVisible = "";
                                                fldCalc = "@DEFAULT(Yes)";
                                                if (CompareString(fldName, "IsDeleted", false) == 0 | CompareString(fldName, "IsArchived", false) == 0)
                                                {
                                                    fldCalc = "@DEFAULT(No)";
                                                }

                                                if (CompareString(fldName, "IsDeleted", false) == 0)
                                                {
                                                    i = 2;
                                                }

                                                if (CompareString(fldName, "IsActive", false) == 0)
                                                {
                                                    i = 3;
                                                }

                                                if (CompareString(fldName, "IsEdited", false) == 0)
                                                {
                                                    i = 4;
                                                }

                                                if (CompareString(fldName, "IsArchived", false) == 0)
                                                {
                                                    i = 5;
                                                }

                                                break;
                                            }

                                        case "EditDate":
                                            {
                                                fldLen = 0;
                                                fldFormat = "sys";
                                                fldRequired = "";
                                                fldVisible = "";
                                                fldCalc = "@EDITDATENUM";
                                                i = 7;
                                                break;
                                            }

                                        // Ordinary columns are marked required when the column
                                        // disallows nulls, then numbered and sized by type.
                                        default:
                                            {
                                                if (!objRS.Columns[j].AllowDBNull)
                                                {
                                                    fldRequired = "x";
                                                }

                                                // Numbering continues from the previous column,
                                                // except that a column after EditDate (i = 7) jumps
                                                // to the column count plus 10. With 12 columns that
                                                // is 22, and the columns after it continue 23, 24
                                                // and so on.
                                                i = i == 7 ? objRS.Columns.Count + 10 : i + 1;
                                                switch (fldType ?? "")
                                                {
                                                    case var fieldType when fieldType == mData.FLDTYPE_VARCHAR:
                                                        {
                                                            // Measures the longest stored value; any ] in the
                                                            // column name is doubled so the bracketed identifier
                                                            // stays intact.
                                                            strQuery = "SELECT MAX(LEN([" + fldName.Replace("]", "]]") + "])) As Cnt FROM [" + tblNameQry + "]";
                                                            var tmpRS = gData.ReadDataTable(_conn1, strQuery, "", tblNameQry, "", "", "", "", "", 0, false);
                                                            if (!(tmpRS is null) && tmpRS.Rows.Count > 0)
                                                            {
                                                                // A NULL maximum, as from a table with no rows, is
                                                                // treated as 255; otherwise the measured length is
                                                                // used.
                                                                fldLen = tmpRS.Rows[0]["Cnt"] == System.DBNull.Value ? 255 : Conversions.ToInteger(tmpRS.Rows[0]["Cnt"]);
                                                            }

                                                            tmpRS = null;
                                                            // Text longer than 255 is reported as a memo with
                                                            // length 0 and a multi-line control, so the length
                                                            // checks below no longer apply to it.
                                                            if (fldLen > 255)
                                                            {
                                                                fldType = mData.FLDTYPE_MEMO;
                                                                fldLen = 0;
                                                                fldControl = "txt-m";
                                                            }

                                                            // A length of exactly 4 gets the checkbox-style text
                                                            // control, matching the length given to flag
                                                            // columns.
                                                            switch (fldLen)
                                                            {
                                                                case 4:
                                                                    {
                                                                        fldControl = "chktxt";
                                                                        break;
                                                                    }

                                                                default:
                                                                    {
                                                                        break;
                                                                    }
                                                            }

                                                            // Lengths strictly between 4 and 255 are rounded up
                                                            // to the next multiple of 10. 37 has remainder 7 and
                                                            // becomes 40, and 254 becomes 260, while 40, 4 and
                                                            // 255 stay as they are.
                                                            if (fldLen > 4 & fldLen < 255)
                                                            {
                                                                int rem = fldLen % 10;
                                                                if (rem > 0)
                                                                {
                                                                    fldLen = (fldLen + (10 - rem));
                                                                }
                                                            }

                                                            break;
                                                        }

                                                    // Integers get the whole-number format n0 and
                                                    // numerics the two-decimal format n2; memo and image
                                                    // types only change the control.
                                                    case var fieldType when fieldType == mData.FLDTYPE_INT:
                                                        {
                                                            fldFormat = "n0";
                                                            break;
                                                        }

                                                    case var fieldType when fieldType == mData.FLDTYPE_NUMERIC:
                                                        {
                                                            fldFormat = "n2";
                                                            break;
                                                        }

                                                    case var fieldType when fieldType == mData.FLDTYPE_MEMO:
                                                        {
                                                            fldControl = "txt-m";
                                                            break;
                                                        }

                                                    case var fieldType when fieldType == mData.FLDTYPE_IMAGE:
                                                        {
                                                            fldControl = "IMAGE";
                                                            break;
                                                        }

                                                    // Any other type keeps an empty format.
                                                    default:
                                                        {
                                                            fldFormat = "";
                                                            break;
                                                        }
                                                }

                                                break;
                                            }
                                    }       // See if we can find an index name for this field

                                    newRow["TableName"] = tblName;
                                    newRow["Item_No"] = i;
                                    newRow["FieldName"] = fldName;
                                    // The display label swaps underscores for spaces, so
                                    // First_Name shows as First Name.
                                    newRow["FieldDisplay"] = fldName.Replace("_", " ");
                                    newRow["FieldType"] = fldType;
                                    // Length and column width are stored as text, and FieldButtons
                                    // stays empty for every column.
                                    newRow["FieldLength"] = fldLen.ToString();
                                    newRow["FieldFormat"] = fldFormat;
                                    newRow["FieldRequired"] = fldRequired;
                                    newRow["FieldVisible"] = fldVisible;
                                    newRow["FieldCalc"] = fldCalc;
                                    newRow["FieldControl"] = fldControl;
                                    newRow["FieldButtons"] = fldBtns;
                                    newRow["FieldColWidth"] = "1.0";

                                    if (indexesAvailable)
                                    {
                                        if (anyPrimaryIDAvailable && i <= 7 || !anyPrimaryIDAvailable)
                                        {
                                            if (n <= tmpIdxTbl.Rows.Count - 1)
                                            {
                                                newRow["IndexName"] = tmpIdxTbl.Rows[n]["IndexName"];
                                                newRow["IsPrimaryKey"] = tmpIdxTbl.Rows[n]["IsPrimaryKey"];
                                                newRow["IsUnique"] = tmpIdxTbl.Rows[n]["IsUnique"];
                                                newRow["AllowNulls"] = tmpIdxTbl.Rows[n]["AllowNulls"];
                                                n += 1;
                                            }
                                        }
                                    }

                                    // The row is added whether or not index details were filled.
                                    resultsTbl.Rows.Add(newRow);
                                }
                            }

                            objRS = null;
                        }
                    }
                }

                gWait.ShowProgressBar("");
                return;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gWait.ShowProgressBar("");
                this.Cursor = Cursors.Default;
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
                return;
            }
            finally
            {
                // Runs on every exit, including after an exception, so the locals are cleared and
                // the progress bar and cursor are reset.
                fieldNames = null;
                fieldTypes = null;
                tmpIdxTbl = null;
                gWait.ShowProgressBar("");
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds a side-by-side field list for the two sources. The first pass adds one row per
        /// field of each first-source table, leaving the second-source columns blank. The second
        /// pass fills those columns on a matching row, or appends a row whose first-source columns
        /// are blank. The result is exported to a temporary spreadsheet and opened.
        /// </summary>
        private void CompareTableSchema()
        {
            ArrayList tblNames = new ArrayList();
            object[,] fieldsList = null;
            DataTable resultsTbl = null;

            string dataPath1 = txtPath1.Text;
            string dataPath2 = txtPath2.Text;

            string[] x_fldNamesTC = _fldNamesTC.Split(new[] { '|' });
            string[] x_fldTypesTC = _fldTypesTC.Split(new[] { '|' });

            try
            {
                // The non-short-circuit & runs both validations even when the first fails, so each
                // source can show its own message; both must succeed to continue.
                if (!(ValidateSourceConnection1() & ValidateSourceConnection2()))
                {
                    return;
                }

                // Open database and obtain table names
                tblNames = gData.ReadTableNames(_conn1);

                if (!(tblNames is null))
                {
                    // Make sure no spaces are contained in the name
                    resultsTbl = mData.CreateEmptyTable(ref x_fldNamesTC, ref x_fldTypesTC, "TablesCompare");

                    if (!(resultsTbl is null))
                    {
                        int n;
                        int lastTable = tblNames.Count - 1;
                        // origNames maps each normalized name back to the name the source
                        // reported, because the sorted list holds only the normalized names.
                        var origNames = new Hashtable();
                        for (n = 0; n <= lastTable; n += 1)
                        {
                            // Spaces in table names become underscores before the sort. The same
                            // change is made for the second source, so names can match across both
                            // sources. The original name is the one passed to ReadFieldNames.
                            string origName = tblNames[n].ToString();
                            tblNames[n] = origName.Replace(" ", "_");
                            origNames[tblNames[n]] = origName;
                        }

                        // Sorting makes the report list tables alphabetically by their normalized
                        // names.
                        tblNames.Sort();      // Arrange list of table names in ascending order

                        // Get fields for each table and populate results column
                        if (dataPath1.ToLower().EndsWith(".mdb") | dataPath1.ToLower().EndsWith(".xls") | dataPath1.ToLower().EndsWith(".xlsx") | dataPath1.ToLower().EndsWith(".xlsm") | dataPath1.ToLower().EndsWith(".csv"))
                        {
                            // File-based sources (.mdb, Excel, .csv and .bdf) are labelled with
                            // the file name alone in the Database_1 column.
                            dataPath1 = Path.GetFileName(dataPath1);
                        }
                        else if (dataPath1.ToLower().EndsWith(".bdf"))
                        {
                            dataPath1 = Path.GetFileName(dataPath1);
                        }
                        else if (dataPath1.Contains(mData.SQL_DELIM))
                        {
                            string dataPath1DB = "";
                            // For a path containing SQL_DELIM, whatever
                            // SplitDBServerAndDatabaseName leaves in dataPath1 becomes the
                            // Database_1 label.
                            mData.SplitDBServerAndDatabaseName(ref dataPath1, ref dataPath1DB);
                        }

                        if (dataPath2.ToLower().EndsWith(".mdb") | dataPath2.ToLower().EndsWith(".xls") | dataPath2.ToLower().EndsWith(".xlsx") | dataPath2.ToLower().EndsWith(".xlsm") | dataPath2.ToLower().EndsWith(".csv"))
                        {
                            // The second source gets the same labelling. Both labels are computed
                            // only inside this first pass, so if the first source gives no table
                            // list, the rows show the full paths.
                            dataPath2 = Path.GetFileName(dataPath2);
                        }
                        else if (dataPath2.ToLower().EndsWith(".bdf"))
                        {
                            dataPath2 = Path.GetFileName(dataPath2);
                        }
                        else if (dataPath2.Contains(mData.SQL_DELIM))
                        {
                            string dataPath2DB = "";
                            mData.SplitDBServerAndDatabaseName(ref dataPath2, ref dataPath2DB);
                        }

                        // The recordset and following code works on all OLEDB users tables
                        foreach (string object_Name in tblNames)
                        {
                            var tblName = object_Name;
                            fieldsList = null;      // Write over values with each iteration

                            gWait.ShowProgressBar("Reading information for table called '" + tblName + "'... please wait");

                            // Fields are read using the original name from origNames, while the
                            // row records the normalized name.
                            fieldsList = (object[,])gData.ReadFieldNames(_conn1, (string)origNames[tblName]);

                            if (!(fieldsList is null))
                            {
                                // Each row of fieldsList is one field, and its columns 1, 2 and 3
                                // are read as name, type and length; column 0 is not used here.
                                int upperBound = fieldsList.GetUpperBound(0);
                                for (n = 0; n <= upperBound; n += 1)
                                {
                                    // Item_No is the row count plus one, so numbers run 1, 2, 3
                                    // across both passes without gaps.
                                    int iNo = resultsTbl.Rows.Count + 1;
                                    var newRow = resultsTbl.NewRow();
                                    newRow["Item_No"] = iNo;
                                    newRow["TableName"] = tblName;
                                    newRow["Database_1"] = dataPath1;
                                    newRow["FieldName1"] = fieldsList[n, 1].ToString();
                                    newRow["FieldType1"] = fieldsList[n, 2].ToString();
                                    newRow["FieldLength1"] = fieldsList[n, 3].ToString();
                                    newRow["Database_2"] = dataPath2;
                                    newRow["FieldName2"] = "";
                                    newRow["FieldType2"] = "";
                                    // The second-source columns start blank, with length "0",
                                    // until the second pass fills them.
                                    newRow["FieldLength2"] = "0";
                                    resultsTbl.Rows.Add(newRow);
                                }
                            }
                        }
                    }
                }

                tblNames.Clear();

                // Open database in second data source and obtain table names
                tblNames = gData.ReadTableNames(_conn2);

                // Second pass: fields of the second source are matched against the rows the first
                // pass created.
                if (!(tblNames is null))
                {
                    // If the first source produced no table list, the report table is created here
                    // instead.
                    if (resultsTbl is null)
                    {
                        resultsTbl = mData.CreateEmptyTable(ref x_fldNamesTC, ref x_fldTypesTC, "TablesCompare");
                    }

                    if (!(resultsTbl is null))
                    {
                        int n;
                        int lastTable = tblNames.Count - 1;
                        var origNames = new Hashtable();
                        for (n = 0; n <= lastTable; n += 1)
                        {
                            string origName = tblNames[n].ToString();
                            // Second-source names are normalized the same way, so Order Details in
                            // either source becomes Order_Details and the two can match.
                            tblNames[n] = origName.Replace(" ", "_");
                            origNames[tblNames[n]] = origName;
                        }

                        tblNames.Sort();      // Arrange list of table names in ascending order

                        // The recordset and following code works on all OLEDB users tables
                        foreach (string tableName in tblNames)
                        {
                            var tblName = tableName;
                            fieldsList = null;      // Write over values with each iteration
                            fieldsList = (object[,])gData.ReadFieldNames(_conn2, (string)origNames[tblName]);

                            if (!(fieldsList is null))
                            {
                                int upperBound = fieldsList.GetUpperBound(0);
                                for (n = 0; n <= upperBound; n += 1)
                                {
                                    bool updated = false;
                                    // Finds the first-pass row with the same table and field name.
                                    // Single quotes are doubled because the DataTable.Select
                                    // filter wraps values in quotes, so O'Brien becomes O''Brien.
                                    var sRows = resultsTbl.Select("TableName = '" + tblName.Replace("'", "''") + "' AND FieldName1 = '" + fieldsList[n, 1].ToString().Replace("'", "''") + "'");
                                    if (!(sRows is null) && sRows.Length != 0)
                                    {
                                        // Only the first matching row is updated; if a field
                                        // appears on several first-pass rows, the others keep
                                        // blank second-source columns.
                                        updated = true;
                                        sRows[0].BeginEdit();
                                        sRows[0]["FieldName2"] = fieldsList[n, 1].ToString();
                                        sRows[0]["FieldType2"] = fieldsList[n, 2].ToString();
                                        sRows[0]["FieldLength2"] = fieldsList[n, 3].ToString();
                                        sRows[0].EndEdit();
                                    }

                                    // A field with no first-source match gets its own row with the
                                    // first-source columns blank.
                                    if (!updated)
                                    {
                                        int iNo = resultsTbl.Rows.Count + 1;
                                        var newRow = resultsTbl.NewRow();
                                        newRow["Item_No"] = iNo;
                                        newRow["TableName"] = tblName;
                                        newRow["Database_1"] = dataPath1;
                                        newRow["Database_2"] = dataPath2;
                                        newRow["FieldName1"] = "";
                                        newRow["FieldType1"] = "";
                                        newRow["FieldLength1"] = "0";
                                        newRow["FieldName2"] = fieldsList[n, 1].ToString();
                                        newRow["FieldType2"] = fieldsList[n, 2].ToString();
                                        newRow["FieldLength2"] = fieldsList[n, 3].ToString();
                                        resultsTbl.Rows.Add(newRow);
                                    }
                                }
                            }
                        }
                    }
                }

                // An empty result gets a message instead of an export.
                if (resultsTbl.Rows.Count == 0)
                {
                    gWait.ShowProgressBar("");
                    this.Cursor = Cursors.Default;
                    gLogs.WriteErrorLog("No results found for selected search criteria");
                    _ = MessageBox.Show("No matching items were found.", "Results", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string xlPath = gFiles.CreateTempDirTempFile(gMSExcel.GetExcelExtensionByVersion(), "", "");
                if (xlPath.Length > 0)
                {
                    // The rows are written to a sheet named TableCompare, and the file is opened
                    // only when at least one item was exported.
                    int result = gMSExcel.ExportDataToSpreadsheet(ref resultsTbl, xlPath, "TableCompare", false);
                    if (result > 0)
                    {
                        gLogs.WriteErrorLog(result.ToString() + " items exported for selected search criteria");
                        gFiles.LaunchFile(xlPath);
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gWait.ShowProgressBar("");
                this.Cursor = Cursors.Default;
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
                return;
            }
            finally
            {
                // Runs on every exit, so the progress bar and the wait cursor set during
                // validation are always reset.
                fieldsList = null;
                // tblNames can be null here after a failed read, so it is only cleared when set.
                tblNames?.Clear();
                x_fldNamesTC = null;
                x_fldTypesTC = null;
                gWait.ShowProgressBar("");
                this.Cursor = Cursors.Default;
            }
        }
    }
}
