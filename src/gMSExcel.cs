/*
 * Drives Microsoft Excel through late-bound COM automation. It reads worksheets into arrays and
 * DataTables, exports DataTables and mapped cell values into workbooks, converts delimited, dBase
 * and Excel-readable files into workbooks, renames sheets, runs macros and lays out a
 * table-relationship sheet. Most Excel methods start their own hidden Excel.Application, turn off
 * alerts, screen updating and link prompts, work on one workbook, then restore those settings and
 * release the COM wrappers, usually followed by GC.Collect. Availability is checked through
 * InitializeExcelTalker, and ExcelIsEnabled caches that answer in a static string.
 * CreateMatchingSpreadsheet flows into CreateSpreadsheet and then ExportDataToSpreadsheet, while
 * ReadSpreadsheetData hands ReadSpreadsheet's array to mData for conversion. Most methods swallow
 * or log exceptions and report an empty, null, zero or false result instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

using System.Data;
using System.Drawing;

namespace BaseCode6
{
    /// <summary>
    /// All members are static, and every Excel call goes through NewLateBinding on plain object
    /// references. Excel member names are therefore resolved at run time, so a misspelled member or
    /// wrong argument fails only when that exact call runs, not at compile time.
    /// </summary>
    internal sealed class gMSExcel
    {
        internal const bool USE_EXCEL = true;

        /// <summary>
        /// Both flags are written by ExcelExists, which sets each of them to true on every call.
        /// </summary>
        private static bool _excelVerified = false;
        private static bool _excelExists = false;

        /// <summary>
        /// Cache for ExcelIsEnabled: an empty string means the check has not run yet, "0" means it
        /// ran and failed, and "1" means it succeeded.
        /// </summary>
        private static string _excelActive = "";

        /// <summary>
        /// Runs the availability check at most once per process, on the first read, and reports the
        /// cached answer on every later read without touching Excel again.
        /// </summary>
        internal static bool ExcelIsEnabled
        {
            get
            {
                if (_excelActive.Length == 0)
                {
                    // The cache is set to "0" before the check runs, so a failed check is
                    // remembered and is not repeated on later reads.
                    _excelActive = "0";

                    // Passes false so that reading the property never pops up a message box.
                    if (InitializeExcelTalker(false))
                    {
                        _excelActive = "1";
                    }
                }

                return _excelActive == "1";
            }
        }

        /// <summary>
        /// Returns false when ExcelExists reports no Excel or throws. With showErrorMsg true, the
        /// missing-Excel case also shows an information box before returning. ExcelExists as
        /// written returns true, so this normally yields true without starting Excel.
        /// </summary>
        internal static bool InitializeExcelTalker(bool showErrorMsg = true)
        {
            bool hasExcel = true;

            try
            {
                if (!ExcelExists())
                {
                    hasExcel = false;
                    
                    if (showErrorMsg)
                    {
                        MessageBox.Show("Excel is required, but not found, on this system; creating Charts in Excel will be disabled.", "Excel Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

            }
            catch (Exception ex)
            {
                // The error is logged through gLogs with its message and full text, and false is
                // returned instead of the exception being rethrown.
                hasExcel = false;

                gLogs.WriteErrorLog("InitializeExcelTalker:\r\n" + ex.Message, ex.ToString(), true);
            }

            return hasExcel;
        }

        /// <summary>
        /// Reports availability without starting Excel or inspecting the system: it marks both
        /// static flags true and returns true.
        /// </summary>
        private static bool ExcelExists()
        {
            bool retVal = false;

            try
            {
                _excelExists = true;
                _excelVerified = true;

                retVal = _excelExists;
            }
            catch (Exception ex)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Starts a fresh Excel.Application through COM, reads its Version property and converts it
        /// to an int. Any failure, including the ProgID not being registered, leaves the result at
        /// 0.
        /// </summary>
        internal static int GetExcelVersion()
        {
            int GetExcelVersion = 0;
            object @object = null;

            try
            {
                @object = Interaction.CreateObject("Excel.Application");
                // Version is read as text. Conversions.ToInteger parses it through a numeric
                // conversion, so "16.0" becomes 16 in a culture that uses a period as the decimal
                // separator.
                GetExcelVersion = Conversions.ToInteger(NewLateBinding.LateGet(@object, null, "Version", new object[0], null, null, null));
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Marshal.IsComObject throws on a null reference, which is what remains when
                // CreateObject failed. The inner try keeps that exception from escaping the
                // finally block.
                try
                {
                    if (Marshal.IsComObject(@object)) Marshal.ReleaseComObject(@object);
                }
                catch (Exception ex)
                {
                }

                // GC.Collect lets the runtime clear callable wrappers that are no longer
                // referenced.
                GC.Collect();
            }

            return GetExcelVersion;
        }

        /// <summary>
        /// Picks a file extension from the installed Excel version. Version 12 or higher gives
        /// ".xlsx"; anything lower, including the 0 that GetExcelVersion returns on failure, keeps
        /// ".xls". For example, version 16 gives ".xlsx" and version 11 gives ".xls". Each call
        /// starts Excel once through GetExcelVersion.
        /// </summary>
        internal static string GetExcelExtensionByVersion()
        {
            string GetExcelExtensionByVersion = null;

            try
            {
                string exExt = ".xls";

                int exVersion = GetExcelVersion();

                if (exVersion > 0)
                {
                    if (exVersion >= 12)
                    {
                        exExt = ".xlsx";
                    }
                }

                GetExcelExtensionByVersion = exExt;
            }
            catch (Exception ex)
            {
            }

            return GetExcelExtensionByVersion;
        }

        // ------------------------------------------------------------
        // validate a well-formed table name (whether for import ------
        //    or export purposes) --------------------------------------
        // ------------------------------------------------------------
        internal static string ValidateTableName(string tableName)
        {
            // TrimStart and TrimEnd remove every leading '[', then every trailing ']', then every
            // trailing '$', and the result is rewrapped as [name$]. For example, "Sheet1" and
            // "[Sheet1$]" both become "[Sheet1$]", and "[[A$$]]" becomes "[A$]".
            string ValidateTableName = tableName;

            try
            {
                // An empty name is returned unchanged. A null name throws on Length, and the catch
                // returns that null as given.
                if ((tableName.Length > 0))
                {
                    ValidateTableName = ValidateTableName.TrimStart('[');
                    ValidateTableName = ValidateTableName.TrimEnd(']');
                    ValidateTableName = ValidateTableName.TrimEnd('$');
                    ValidateTableName = "[" + ValidateTableName + "$]";
                }
            }
            catch (Exception ex)
            {
                ValidateTableName = tableName;
            }

            return ValidateTableName;
        }

        /// <summary>
        /// Wraps a field name in single square brackets after stripping any leading '[' and
        /// trailing ']'. "Name" and "[Name]" both give "[Name]". Unlike ValidateTableName, an empty
        /// name still becomes "[]". A null name throws inside the try and is returned as null.
        /// </summary>
        internal static string ValidateFieldName(string fldName)
        {
            // validate that a well-formed field name is used in a Dts.
            string ValidateFieldName = fldName;

            try
            {
                ValidateFieldName = ValidateFieldName.TrimStart('[');
                ValidateFieldName = ValidateFieldName.TrimEnd(']');
                ValidateFieldName = "[" + ValidateFieldName + "]";
            }
            catch (Exception ex)
            {
                ValidateFieldName = fldName;
            }

            return ValidateFieldName;
        }

        /// <summary>
        /// Exports dtTable through ExportDataToSpreadsheet with cleanup, formatting and replace all
        /// off. It returns that method's row count, -1 when the saved file is missing afterwards,
        /// or 0 when no path is chosen or an error occurs. An empty spreadsheetPath first opens a
        /// save dialog that offers the extension chosen by GetExcelExtensionByVersion.
        /// </summary>
        internal static int CreateSpreadsheet(ref DataTable dtTable, string spreadsheetPath, string tableName)
        {
            string retVal = "";

            try
            {
                if (spreadsheetPath.Length == 0)
                {
                    string ext = GetExcelExtensionByVersion();

                    // If the dialog yields an empty string, the next check skips the export and
                    // the method returns 0.
                    spreadsheetPath = gDialogs.ShowSaveDialog("Choose where to save this spreadsheet", ext, "", "", true, "");
                }

                if (spreadsheetPath.Length > 0)
                {
                    // The int result makes a round trip through a string. -1 becomes "-1" and
                    // converts back to -1, so the missing-file code reaches the caller unchanged.
                    retVal = Conversions.ToString(ExportDataToSpreadsheet(ref dtTable, spreadsheetPath, tableName));
                }
            }
            catch (Exception ex)
            {
                // The exception is logged without a message box, and the result falls back to 0.
                gLogs.WriteToLog(ref ex, false, "");
                retVal = "";
            }

            return retVal.Length > 0 ? Conversions.ToInteger(retVal) : 0;
        }

        /// <summary>
        /// Builds a template workbook for a table definition. Fields whose fieldCalcs entry is
        /// non-empty are dropped, and mData.CreateEmptyTable makes a DataTable for the rest. One
        /// sample row then describes each column's type, and CreateSpreadsheet exports it.
        /// spreadsheetPath stays empty, so the user is always asked where to save. The four arrays
        /// are parallel and indexed by position, and fieldCalcs, when given, needs at least as many
        /// entries as fieldNames.
        /// </summary>
        internal static void  CreateMatchingSpreadsheet(ref string[] fieldNames, ref string[] fieldTypes, ref string[] fieldLengths, ref string[] fieldCalcs, string tableName)
        {
            // this will create a spreadsheet for a table that matches the table passed in
            //    including the fields where calculations are not used.

            string spreadsheetPath = "";

            DataTable dtEmptyTable = null;

            string[] fldNms = null;
            string[] fldTyps = null;
            string[] fldLns = null;


            try
            {
                // first check for calculated fields, and remove those that have calculations
                if (fieldCalcs != null)
                {
                    // Each array starts with one slot, and the first kept field resizes it to the
                    // same length, so after any field is kept the arrays hold exactly the kept
                    // fields. If no field is kept, each array keeps a single null entry.
                    fldNms = new string[1];
                    fldTyps = new string[1];
                    fldLns = new string[1];

                    // j is the index of the last kept field and stays -1 until one is kept.
                    int j = -1;
                    int fldCnt = fieldNames.GetUpperBound(0);
                    int i = 0;

                    while (i <= fldCnt)
                    {
                        // A field is kept only when its fieldCalcs entry is empty. A null entry
                        // throws here, and the catch logs the error.
                        if (fieldCalcs[i].Length == 0)
                        {
                            j++;
                            // Utils.CopyArray copies the old contents into the larger array. Each
                            // kept field grows all three arrays by one, so they stay the same
                            // length and aligned.
                            fldNms = (string[])Utils.CopyArray(fldNms, new string[j + 1]);
                            fldTyps = (string[])Utils.CopyArray(fldTyps, new string[j + 1]);
                            fldLns = (string[])Utils.CopyArray(fldLns, new string[j + 1]);

                            fldNms[j] = fieldNames[i];
                            fldTyps[j] = fieldTypes[i];
                            fldLns[j] = fieldLengths[i];
                        }

                        i++;
                    }
                }
                else
                {
                    // With no fieldCalcs, every field is kept. Each copy is sized from its own
                    // source, but the loop runs over fieldNames, so fieldTypes and fieldLengths
                    // must be at least as long.
                    fldNms = new string[fieldNames.GetUpperBound(0) + 1];
                    fldTyps = new string[fieldTypes.GetUpperBound(0) + 1];
                    fldLns = new string[fieldLengths.GetUpperBound(0) + 1];

                    int fldCnt = fieldNames.GetUpperBound(0);
                    int i = 0;

                    while (i <= fldCnt)
                    {
                        fldNms[i] = fieldNames[i];
                        fldTyps[i] = fieldTypes[i];
                        fldLns[i] = fieldLengths[i];

                        i++;
                    }
                }

                // The table is built from the kept names and types only; lengths are used below
                // just for the sample text. A null result skips the sample row, but
                // CreateSpreadsheet is still called.
                dtEmptyTable = mData.CreateEmptyTable(ref fldNms, ref fldTyps, tableName, false);

                if (dtEmptyTable != null)
                {
                    // A single DataRow holds a readable description or a typical value for each
                    // column, so the exported sheet shows the expected content under each header.
                    DataRow dRow = dtEmptyTable.NewRow();

                    int hdrCnt = fldNms.GetUpperBound(0);
                    int i = 0;

                    while (i <= hdrCnt)
                    {
                        // Names that the created table does not contain are skipped, so no sample
                        // is written for them.
                        if (dtEmptyTable.Columns.Contains(fldNms[i]))
                        {
                            string fNm = fldNms[i];
                            string fTy = fldTyps[i];
                            // fldLns already holds strings. ToString throws on a null length, and
                            // that exception ends in the catch.
                            string fLn = fldLns[i].ToString();

                            // The type is matched against mData's type constants. A type with no
                            // case leaves that cell at the column's default value.
                            switch (fTy)
                            {
                                case var @case when @case == mData.FLDTYPE_VARCHAR:
                                    {
                                        // The record key field gets a fixed description. Other
                                        // names ending in "KeyID" are described as link keys.
                                        if ((fNm == mData.FLD_KEYID))
                                        {
                                            dRow[fNm] = "Unique Record Key - 32 char. (Auto-Generated)";
                                        }
                                        else if (fNm.EndsWith("KeyID"))
                                        {
                                            // For example, "CustomerKeyID" gives keyFld
                                            // "CustomerID", so the cell reads "Link Key for
                                            // CustomerID - 32 char.".
                                            string keyFld = fNm.Replace("KeyID", "") + "ID";
                                            dRow[fNm] = "Link Key for " + keyFld + " - 32 char.";
                                        }
                                        else
                                        {
                                            // For example, a length of "50" gives "Text - 50 Max
                                            // characters".
                                            dRow[fNm] = "Text - " + fLn + " Max characters";
                                        }

                                        break;
                                    }

                                case var case1 when case1 == mData.FLDTYPE_MEMO:
                                    {
                                        dRow[fNm] = "Text - no size limit";
                                        break;
                                    }

                                case var case2 when case2 == mData.FLDTYPE_NUMERIC:
                                case var case3 when case3 == mData.FLDTYPE_DECIMAL:
                                    {
                                        // Fixed sample values show the shape of the data: a
                                        // decimal value for numeric and decimal columns, and a
                                        // whole number for int and bigint columns.
                                        dRow[fNm] = 1064.95;
                                        break;
                                    }

                                case var case4 when case4 == mData.FLDTYPE_INT:
                                case var case5 when case5 == mData.FLDTYPE_BIGINT:
                                    {
                                        dRow[fNm] = 123;
                                        break;
                                    }

                                case var case6 when case6 == mData.FLDTYPE_DATE:
                                    {
                                        // Today's date makes a round trip through its short-date
                                        // text and back to a date, so the cell holds a date with
                                        // no time part.
                                        dRow[fNm] = Conversions.ToDate(System.DateTime.Today.ToShortDateString());
                                        break;
                                    }

                                case var case7 when case7 == mData.FLDTYPE_IMAGE:
                                    {
                                        dRow[fNm] = null;
                                        break;
                                    }
                            }
                        }

                        i++;
                    }

                    // The row is added only after every column has been filled, so the export has
                    // exactly one data row under the header row.
                    dtEmptyTable.Rows.Add(dRow);
                }

                // now finally created the spreadsheet with all the normal fields, but only the key fields for
                // the calculated fields
                if (CreateSpreadsheet(ref dtEmptyTable, spreadsheetPath, tableName) > 0)
                {
                    // The message appears only for a positive count. A cancelled dialog (0) or a
                    // missing saved file (-1) shows nothing.
                    MessageBox.Show("The spreadsheet has been successfully saved.", "Spreadsheet Created", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("CreateMatchingSpreadsheet:\r\n" + ex.Message, ex.ToString(), true);
            }
            finally
            {
                fldNms = null;
                fldTyps = null;
                fldLns = null;
            }
        }

        /// <summary>
        /// Returns one worksheet as a DataTable, or null when nothing was read or an error
        /// occurred. ReadSpreadsheet supplies a 1-based object array taken from Excel, and
        /// mData.ConvertDataArrayToTable turns it into the table. A positive numRowsToReturn caps
        /// the data rows read; the header row is always kept on top of that cap.
        /// </summary>
        internal static DataTable ReadSpreadsheetData(string spreadsheetPath, string tblName,  bool showMessage = true,  int numRowsToReturn = 0)
        {
            object[,] driveArray = null;

            // ------------------------------------------------------------
            // first read the spreadsheet into an array ---------------------
            // ------------------------------------------------------------
            DataTable dtTable = null;

            try
            {
                // we need to save the spreadsheet path in the case it's a csv parameter and not really a path
                if (spreadsheetPath.ToUpper().StartsWith("PROVIDER="))
                    spreadsheetPath = mData.DatabaseNameFromConnStr(spreadsheetPath);

                // ReadSpreadsheet returns the number of data rows, so a sheet with only a header
                // row, or any failure, gives 0 and leaves the result null. For example, a used
                // range of one header row and three data rows gives 3.
                if (ReadSpreadsheet(ref driveArray, spreadsheetPath, tblName , "" , numRowsToReturn) > 0)
                {
                    dtTable = mData.ConvertDataArrayToTable(ref driveArray, tblName, showMessage);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("ReadSpreadsheetData:\r\n" + ex.Message, ex.ToString(), showMessage);

                dtTable = null;
            }
            finally
            {
                // The local reference is dropped whether or not the conversion succeeded.
                driveArray = null;

                driveArray = null;
            }

            return dtTable;
        }

        /// <summary>
        /// Works in two modes. With textToFind empty, it reads one worksheet (the named one, or
        /// else the first), copies its used range into dataAry as a 1-based two-dimensional array,
        /// and returns the number of rows after the header. With textToFind set, it scans every
        /// worksheet for cells containing that text, ignoring case, and replaces dataAry with a
        /// one-element array holding the matches, returning 1. Any exception gives 0.
        /// </summary>
        internal static int ReadSpreadsheet(ref object[,] dataAry, string spreadsheetPath, string tableName = "", string textToFind = "", int numRowsToReturn = 0)
        {
            // ------------------------------------------------------------
            // read all data from a specific worksheet from a spreadsheet --
            // ------------------------------------------------------------
            int retVal = 0;

            try
            {
                int numRows = 0;
                string foundList = "";

                // readDone marks that the current sheet was copied into dataAry, and it is reset
                // after each sheet in the list.
                bool readDone = false;

                List<string> wsList = new List<string>();

                object @object = null; //Excel.Application
                // Each call starts its own Excel instance. The empty server name runs it on the
                // local machine.
                @object = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application

                if (@object != null)
                {
                    // Alerts, screen updates, visibility and link prompts are turned off before
                    // the workbook opens, so opening it raises no dialogs.
                    NewLateBinding.LateSet(@object, null, "DisplayAlerts", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "ScreenUpdating", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "Visible", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "AskToUpdateLinks", new object[] { false }, null, null);

                    object objWorkSheet = null;

                    int sheetCnt = 0;

                    int rowCnt = 0;
                    int cellCnt = 0;

                    // This strips wrappers the same way ValidateTableName does, without
                    // rewrapping, so "[Sheet1$]" becomes "Sheet1", which Worksheets accepts as a
                    // sheet name.
                    if ((tableName.Length) > 0)
                    {
                        tableName = tableName.TrimStart('[');
                        tableName = tableName.TrimEnd(']');
                        tableName = tableName.TrimEnd('$');
                    }

                    // Workbooks.Open loads the file. It is closed below with SaveChanges false, so
                    // changes made in memory, such as the unmerge, never reach the file.
                    object objWorkBook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(NewLateBinding.LateGet(@object, null, "Workbooks", new object[0], null, null, null), null, "Open", new object[] { spreadsheetPath }, null, null, null));

                    {
                        // Search mode collects every worksheet name in workbook order, while read
                        // mode uses a single name.
                        if (textToFind.Length > 0)
                        {
                            int maxShtCnt = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(objWorkBook, null, "Worksheets", new object[0], null, null, null), null, "Count", new object[0], null, null, null));
                            sheetCnt = 1;

                            while (sheetCnt <= maxShtCnt)
                            {
                                object objSheet = NewLateBinding.LateGet(objWorkBook, null, "worksheets", new object[] { sheetCnt }, null, null, null);
                                wsList.Add(Conversions.ToString(NewLateBinding.LateGet(objSheet, null, "Name", new object[0], null, null, null)));
                                sheetCnt++;
                            }
                        }
                        else
                        {
                            if ((tableName.Length == 0))
                            {
                                // With no name given, the first worksheet's name is read and used.
                                tableName = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(objWorkBook, null, "Worksheets", new object[] { 1 }, null, null, null), null, "Name", new object[0], null, null, null));
                            }
                            wsList.Add(tableName);
                        }

                        foreach (string sheetName in wsList)
                        {
                            // Indexing Worksheets by a name that does not exist raises a COM
                            // error. That error ends in the outer catch, and the method returns 0.
                            objWorkSheet = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWorkBook, null, "Worksheets", new object[] { sheetName }, null, null, null));

                            if (objWorkSheet != null)
                            {
                                // Merged areas in the used range are unmerged in memory before
                                // reading. Each area's value stays in its top-left cell, and the
                                // other cells of the area read as empty.
                                NewLateBinding.LateCall(NewLateBinding.LateGet(NewLateBinding.LateGet(objWorkSheet, null, "UsedRange", new object[0], null, null, null), null, "Cells", new object[0], null, null, null), null, "UnMerge", new object[0], null, null, null, true);

                                object objRange = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWorkSheet, null, "UsedRange", new object[0], null, null, null));

                                // A row cap applies only when numRowsToReturn is positive and
                                // smaller than the used row count. The range is then resized to
                                // the header row plus that many rows. For example, 500 used rows
                                // and numRowsToReturn 10 give an 11-row range and a return value
                                // of 10.
                                if (Conversions.ToBoolean(RuntimeHelpers.GetObjectValue(Operators.AndObject(numRowsToReturn > 0, Operators.CompareObjectLess(numRowsToReturn, NewLateBinding.LateGet(NewLateBinding.LateGet(objRange, null, "Rows", new object[0], null, null, null), null, "Count", new object[0], null, null, null), false)))))
                                {
                                    objRange = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objRange, null, "Resize", new object[] { numRowsToReturn + 1, NewLateBinding.LateGet(NewLateBinding.LateGet(objRange, null, "Columns", new object[0], null, null, null), null, "Count", new object[0], null, null, null) }, null, null, new bool[] { false, true }));
                                }

                                NewLateBinding.LateCall(objRange, null, "Select", new object[0], null, null, null, true);
                                
                                rowCnt = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(objRange, null, "Rows", new object[0], null, null, null), null, "Count", new object[0], null, null, null));
                                cellCnt = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(objRange, null, "Columns", new object[0], null, null, null), null, "Count", new object[0], null, null, null));

                                dataAry = new object[rowCnt + 1, cellCnt + 1];
                                // The Value of a multi-cell range comes back as a 1-based
                                // object[,], so indexes start at 1 in both dimensions. A used
                                // range of a single cell returns a plain value instead, the cast
                                // throws, and the method returns 0.
                                dataAry = (object[,])NewLateBinding.LateGet(objRange, null, "Value", new object[] { 10 }, null, null, null);  // 10=xlRangeValueDefault

                                // The sheet wrapper is released as soon as its values have been
                                // copied.
                                if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objWorkSheet))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objWorkSheet));

                                GC.Collect();

                                readDone = true;
                            }

                            if (readDone)
                            {
                                if ((textToFind.Length == 0))
                                {
                                    if (dataAry is not null)
                                    {
                                        // The upper bound equals the row count, and subtracting 1
                                        // leaves out the header row. For example, rows 1 to 4 give
                                        // 3.
                                        numRows = dataAry.GetUpperBound(0) - 1;
                                    }
                                }
                                else
                                {
                                    int i = 0;
                                    int j = 0;

                                    string fndVals = "";

                                    // Both loops start at 1 because the array from Excel is
                                    // 1-based.
                                    int dRow = dataAry.GetUpperBound(0);

                                    i = 1;
                                    while (i <= dRow)
                                    {
                                        int dCol = dataAry.GetUpperBound(1);

                                        j = 1;

                                        while (j <= dCol)
                                        {
                                            // Null cells are skipped. The test is a
                                            // case-insensitive substring match, and each matching
                                            // value is appended with a trailing "|".
                                            if ((dataAry[i, j] is not null) && dataAry[i, j].ToString().ToLower().Contains(textToFind.ToLower()))
                                            {
                                                fndVals = fndVals + dataAry[i, j].ToString() + "|";
                                            }

                                            j++;
                                        }

                                        i++;
                                    }

                                    // dataAry is cleared after each sheet's scan. In search mode
                                    // the caller receives only the combined list built at the end.
                                    dataAry = null;

                                    // Worked example: matches "Smith" and "Smithers" build
                                    // "Smith|Smithers|". The two passes collapse doubled
                                    // separators, the third turns "|" into ", ", and Trim drops
                                    // the last space, giving "Smith, Smithers,". TrimEnd then
                                    // removes the final comma, leaving "Smith, Smithers".
                                    fndVals = fndVals.Replace("||", "|").Trim();
                                    fndVals = fndVals.Replace("||", "|").Trim();
                                    fndVals = fndVals.Replace("|", ", ").Trim();

                                    fndVals = fndVals.TrimEnd(',');

                                    // A sheet with no match adds nothing. Each matching sheet adds
                                    // one line, such as "Sheet2: Smith, Smithers", ending in CRLF.
                                    if (fndVals.Length > 0)
                                        foundList = foundList + sheetName + ": " + fndVals + "\r\n";
                                }
                            }

                            // Reset so the next sheet in the list is processed only after it has
                            // been read.
                            readDone = false;
                        }

                        // In search mode the result is a 0-based 1x1 array whose only element is
                        // the combined text. That text is empty when nothing matched, and the
                        // return value is still 1.
                        if (textToFind.Length > 0)
                        {
                            dataAry = new object[1, 1];
                            dataAry[0,0] = foundList;

                            numRows = 1;
                        }
                    }

                    // SaveChanges false is passed by name, so the in-memory unmerge is discarded
                    // with the workbook.
                    NewLateBinding.LateCall(objWorkBook, null, "Close", new object[] { false }, new string[] { "SaveChanges" }, null, null, true);

                    if (objWorkBook is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objWorkBook))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objWorkBook));
                        GC.Collect();
                    }

                    if (@object is not null)
                    {
                        // Application-level settings are restored before Quit. The COM reference
                        // is then released and the garbage collector run, so no wrapper keeps the
                        // Excel process alive.
                        NewLateBinding.LateSet(@object, null, "DisplayAlerts", new object[] { true }, null, null);
                        NewLateBinding.LateSet(@object, null, "ScreenUpdating", new object[] { true }, null, null);
                        NewLateBinding.LateSet(@object, null, "AskToUpdateLinks", new object[] { true }, null, null);

                        NewLateBinding.LateCall(@object, null, "Quit", new object[0], null, null, null, true);

                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(@object))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(@object));

                        @object = null;

                        GC.Collect();
                    }

                    retVal = numRows;
                }
            }
            catch (Exception ex)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Opens the workbook in a hidden Excel instance and returns its worksheet names in
        /// workbook order, without duplicates. When InitializeExcelTalker reports no Excel, the
        /// result is an empty list; when any step throws, it is null, so callers must handle both.
        /// </summary>
        internal static System.Collections.ArrayList ReadWorksheetNames(string spreadsheetPath)
        {
            System.Collections.ArrayList ReadWorksheetNames = null;

            try
            {
                ArrayList wsList = new ArrayList();

                if (InitializeExcelTalker(false))
                {
                    object @object = null; //Excel.Application

                    @object = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application

                    NewLateBinding.LateSet(@object, null, "DisplayAlerts", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "ScreenUpdating", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "AskToUpdateLinks", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "Visible", new object[] { false }, null, null);

                    object objXl = null;
                    string sheetName = "";

                    int sheetCnt = 0;

                    // The workbook is opened normally but closed below with SaveChanges false, so
                    // the file is not changed.
                    object objWorkBook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(NewLateBinding.LateGet(@object, null, "Workbooks", new object[0], null, null, null), null, "Open", new object[] { spreadsheetPath }, null, null, null));
                    object objWorkSheets = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWorkBook, null, "Worksheets", new object[0], null, null, null));
                    int maxShtCnt = Conversions.ToInteger(NewLateBinding.LateGet(objWorkSheets, null, "Count", new object[0], null, null, null));
                    sheetCnt = 1;

                    while (sheetCnt <= maxShtCnt)
                    {
                        // LateIndexGet calls the collection's default indexer, the same as
                        // Worksheets(n), and counting starts at 1.
                        objXl = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objWorkSheets, new object[] { sheetCnt }, null));
                        sheetName = Conversions.ToString(NewLateBinding.LateGet(objXl, null, "Name", new object[0], null, null, null));

                        // A name already in the list is not added again.
                        if (!wsList.Contains(sheetName))
                        {
                            wsList.Add(sheetName);
                        }

                        sheetCnt++;
                    }

                    NewLateBinding.LateCall(objWorkBook, null, "Close", new object[] { false }, new string[] { "SaveChanges" }, null, null, true);

                    // objXl holds only the last sheet wrapper fetched in the loop. It is released
                    // first, then the Worksheets collection, the workbook and the application.
                    if (objXl is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objXl))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objXl));
                        GC.Collect();
                    }

                    if (objWorkSheets is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objWorkSheets))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objWorkSheets));
                        GC.Collect();
                    }

                    if (objWorkBook is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objWorkBook))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objWorkBook));
                        GC.Collect();
                    }

                    if (@object is not null)
                    {
                        NewLateBinding.LateSet(@object, null, "DisplayAlerts", new object[] { true }, null, null);
                        NewLateBinding.LateSet(@object, null, "ScreenUpdating", new object[] { true }, null, null);
                        NewLateBinding.LateSet(@object, null, "AskToUpdateLinks", new object[] { true }, null, null);

                        NewLateBinding.LateCall(@object, null, "Quit", new object[0], null, null, null, true);

                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(@object))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(@object));

                        @object = null;

                        GC.Collect();
                    }

                }

                ReadWorksheetNames = wsList;
            }
            catch (Exception ex)
            {
            }

            return ReadWorksheetNames;
        }

        /// <summary>
        /// Finds a header row on one worksheet and describes each used column as a guessed field
        /// definition. It picks the first sheet whose name matches tableName ignoring case, or the
        /// first sheet when tableName is empty. It returns an object[columns, 6] array holding
        /// sheet name, header text, field type, length, format and an empty string. The result is
        /// null when Excel is unavailable, no sheet matches, or an error occurs.
        /// </summary>
        internal static object[,] ReadFieldNames(string spreadsheetPath, string tableName = "")
        {
            // ------------------------------------------------------------
            // read a spreadsheet's fields at the top row of the spreadsheet
            //    returns an array with names, datatypes, and char lengths
            object[,] ReadFieldNames = null;

            try
            {
                object[,] objAry = null;

                if (InitializeExcelTalker(false))
                {
                    object @object = null; //Excel.Application
                     
                    @object = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application
                    
                    NewLateBinding.LateSet(@object, null, "DisplayAlerts", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "ScreenUpdating", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "AskToUpdateLinks", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "Visible", new object[] { false }, null, null);

                    object objXl = null;
                    string sheetName = "";

                    int sheetCnt = 0;

                    int rowCnt = 0;
                    int cellCnt = 0;

                    // Wrappers are stripped so that "[Orders$]" compares equal to the sheet name
                    // "Orders".
                    if ((tableName.Length) > 0)
                    {
                        tableName = tableName.TrimStart('[');
                        tableName = tableName.TrimEnd(']');
                        tableName = tableName.TrimEnd('$');
                    }

                    object objWorkBook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(NewLateBinding.LateGet(@object, null, "Workbooks", new object[0], null, null, null), null, "Open", new object[] { spreadsheetPath }, null, null, null));
                    object objWorkSheets = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWorkBook, null, "Worksheets", new object[0], null, null, null));

                    if (objWorkSheets is not null)
                    {
                        int maxShtCnt = Conversions.ToInteger(NewLateBinding.LateGet(objWorkSheets, null, "Count", new object[0], null, null, null));

                        sheetCnt = 1;

                        while (sheetCnt <= maxShtCnt)
                        {
                            objXl = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objWorkSheets, new object[] { sheetCnt }, null));
                            sheetName = Conversions.ToString(NewLateBinding.LateGet(objXl, null, "Name", new object[0], null, null, null));

                            // The single | is a non-short-circuit OR on bools. Either a
                            // case-insensitive name match or an empty tableName selects this
                            // sheet, and the outer loop stops at the first sheet selected.
                            if ((tableName.ToUpper() == sheetName.ToUpper() | tableName.Length == 0))
                            {
                                NewLateBinding.LateSet(@object, null, "Visible", new object[] { false }, null, null);

                                // The header search starts at row 1 of the used range.
                                // UsedRange.Cells is relative to the used range, so when data
                                // starts at B3, row 1 column 1 is B3.
                                rowCnt = 1;
                                ArrayList headerList = new ArrayList();
                                int hdrCnt = 0;

                                // A row is taken as the header only when every used column has a
                                // non-empty value in it and at least one value was found;
                                // otherwise the next row is tried. For example, with 4 used
                                // columns, a title row with text in one cell gives hdrCnt 1 and is
                                // skipped, while a row with all 4 cells filled ends the search.
                                while (true)
                                {
                                    int usedColCnt = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(objXl, null, "UsedRange", new object[0], null, null, null), null, "Columns", new object[0], null, null, null), null, "Count", new object[0], null, null, null));

                                    cellCnt = 1;
                                    while (cellCnt <= usedColCnt)
                                    {
                                        object objCell = NewLateBinding.LateGet(NewLateBinding.LateGet(objXl, null, "UsedRange", new object[0], null, null, null), null, "Cells", new object[] { rowCnt, cellCnt }, null, null, null);
                                        string testVal = Convert.ToString(NewLateBinding.LateGet(objCell, null, "Value", new object[0], null, null, null));

                                        if (testVal.Length > 0)
                                        {
                                            // hdrCnt counts every non-empty cell, duplicates
                                            // included, so repeated header text still counts
                                            // toward a full row. headerList keeps only distinct
                                            // values.
                                            hdrCnt++;
                                            if (!headerList.Contains(testVal))
                                            {
                                                headerList.Add(testVal);
                                            }
                                        }

                                        cellCnt++;
                                    }

                                    if (Conversions.ToBoolean(Operators.AndObject(Operators.CompareObjectEqual(hdrCnt, NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(objXl, null, "UsedRange", new object[0], null, null, null), null, "Columns", new object[0], null, null, null), null, "Count", new object[0], null, null, null), false), headerList.Count > 0)))
                                    {
                                        break;
                                    }

                                    headerList.Clear();

                                    rowCnt++;
                                    hdrCnt = 0;
                                }

                                // One output row per used column, with six slots each, indexed
                                // from zero: the used range's first column goes to index 0.
                                objAry = new object[Conversions.ToInteger(Operators.SubtractObject(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(objXl, null, "UsedRange", new object[0], null, null, null), null, "Columns", new object[0], null, null, null), null, "Count", new object[0], null, null, null), 1)) + 1, 6];
                                int maxColCnt = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(objXl, null, "UsedRange", new object[0], null, null, null), null, "Columns", new object[0], null, null, null), null, "Count", new object[0], null, null, null));

                                cellCnt = 1;
                                while (cellCnt <= maxColCnt)
                                {
                                    objAry[cellCnt - 1, 0] = sheetName;
                                    object objCell = NewLateBinding.LateGet(NewLateBinding.LateGet(objXl, null, "UsedRange", new object[0], null, null, null), null, "Cells", new object[] { rowCnt, cellCnt }, null, null, null);
                                    // Every cell of the chosen row was non-empty during the
                                    // search, so Value has content here.
                                    string testVal = NewLateBinding.LateGet(objCell, null, "Value", new object[0], null, null, null).ToString();
                                    objAry[cellCnt - 1, 1] = testVal;
                                    // Defaults are text type, no format and length 0, which the
                                    // header text can then adjust.
                                    string fldType = mData.FLDTYPE_VARCHAR;
                                    string fldFormat = "";
                                    int fldLen = 0;

                                    switch (testVal)
                                    {
                                        // KeyID and Editor are given a text length of 50.
                                        case "KeyID":
                                        case "Editor":
                                            {
                                                fldLen = 50;
                                                break;
                                            }

                                        // The three flag names stay text with length 10.
                                        case "IsDeleted":
                                        case "IsActive":
                                        case "IsEdited":
                                            {
                                                fldLen = 10;
                                                break;
                                            }

                                        // EditDate becomes numeric with length 0, not a date.
                                        case "EditDate":
                                            {
                                                fldType = mData.FLDTYPE_NUMERIC;
                                                break;
                                            }

                                        default:
                                            {
                                                // Other names become dates when they contain "_date"
                                                // or "date_" in any case. For example, "Order_Date"
                                                // matches, while "StartDate" does not and stays text
                                                // with length 0.
                                                if (testVal.ToLower().Contains("_date") | testVal.ToLower().Contains("date_"))
                                                {
                                                    fldType = mData.FLDTYPE_DATE;
                                                    fldLen = 0;
                                                    fldFormat = "d";
                                                }

                                                break;
                                            }
                                    }

                                    objAry[cellCnt - 1, 2] = fldType;
                                    objAry[cellCnt - 1, 3] = fldLen;
                                    objAry[cellCnt - 1, 4] = fldFormat;
                                    // The sixth slot is always an empty string.
                                    objAry[cellCnt - 1, 5] = "";

                                    cellCnt++;
                                }

                                // Only the first selected sheet is described; the sheet loop ends
                                // here.
                                break;
                            }

                            sheetCnt++;
                        }
                    }

                    // Cleanup order: the last sheet wrapper is released, the workbook is closed
                    // without saving, and then the Worksheets collection, the workbook and the
                    // application are released.
                    if (objXl is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objXl))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objXl));
                        GC.Collect();
                    }

                    NewLateBinding.LateCall(objWorkBook, null, "Close", new object[] { false }, new string[] { "SaveChanges" }, null, null, true);

                    if (objWorkSheets is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objWorkSheets))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objWorkSheets));
                        GC.Collect();
                    }

                    if (objWorkBook is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objWorkBook))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objWorkBook));
                        GC.Collect();
                    }

                    if (@object is not null)
                    {
                        NewLateBinding.LateSet(@object, null, "DisplayAlerts", new object[] { true }, null, null);
                        NewLateBinding.LateSet(@object, null, "ScreenUpdating", new object[] { true }, null, null);
                        NewLateBinding.LateSet(@object, null, "AskToUpdateLinks", new object[] { true }, null, null);

                        NewLateBinding.LateCall(@object, null, "Quit", new object[0], null, null, null, true);

                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(@object))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(@object));
                        GC.Collect();
                    }

                    @object = null;
                }

                ReadFieldNames = objAry;
            }
            catch (Exception ex)
            {
            }

            return ReadFieldNames;
        }

        /// <summary>
        /// Returns the column count of the used range on the named worksheet, or on the first
        /// worksheet when no name is given. It returns 0 when Excel is unavailable or an error
        /// occurs, including an unknown sheet name. The count starts at the first used column, so
        /// data in C1:E10 gives 3, not 5.
        /// </summary>
        internal static int SpreadsheetColumnCount(string spreadsheetPath, string tableName = "")
        {
            int SpreadsheetColumnCount = 0;

            try
            {
                int cellCnt = 0;


                if (InitializeExcelTalker(false))
                {
                    object @object = null; //Excel.Application
                    
                    @object = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application
                    
                    NewLateBinding.LateSet(@object, null, "DisplayAlerts", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "ScreenUpdating", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "AskToUpdateLinks", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "Visible", new object[] { false }, null, null);

                    object objXl = null;

                    // Stripping wrappers lets "[Sheet1$]" be passed the same way as "Sheet1".
                    if ((tableName.Length) > 0)
                    {
                        tableName = tableName.TrimStart('[');
                        tableName = tableName.TrimEnd(']');
                        tableName = tableName.TrimEnd('$');
                    }

                    object objWorkBook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(NewLateBinding.LateGet(@object, null, "Workbooks", new object[0], null, null, null), null, "Open", new object[] { spreadsheetPath }, null, null, null));

                    if ((tableName.Length > 0))
                    {
                        objXl = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWorkBook, null, "Worksheets", new object[] { tableName }, null, null, null));
                    }
                    else
                    {
                        objXl = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWorkBook, null, "Worksheets", new object[] { 1 }, null, null, null));
                    }

                    if (objXl is not null)
                    {
                        cellCnt = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(objXl, null, "UsedRange", new object[0], null, null, null), null, "Columns", new object[0], null, null, null), null, "Count", new object[0], null, null, null));
                    }

                    if (objXl is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objXl))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objXl));
                        GC.Collect();
                    }

                    // The workbook is closed with SaveChanges false, so the file is unchanged.
                    NewLateBinding.LateCall(objWorkBook, null, "Close", new object[] { false }, new string[] { "SaveChanges" }, null, null, true);

                    if (objWorkBook is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objWorkBook))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objWorkBook));
                        GC.Collect();
                    }

                    if (@object is not null)
                    {
                        NewLateBinding.LateSet(@object, null, "DisplayAlerts", new object[] { true }, null, null);
                        NewLateBinding.LateSet(@object, null, "ScreenUpdating", new object[] { true }, null, null);
                        NewLateBinding.LateSet(@object, null, "AskToUpdateLinks", new object[] { true }, null, null);

                        NewLateBinding.LateCall(@object, null, "Quit", new object[0], null, null, null, true);

                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(@object))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(@object));
                        GC.Collect();
                    }

                    @object = null;
                }

                SpreadsheetColumnCount = cellCnt;

            }
            catch (Exception ex)
            {
            }

            return SpreadsheetColumnCount;
        }

        /// <summary>
        /// Looks up rangeName on each worksheet in order and returns the text of the first value
        /// found. It returns null when Excel is unavailable or any step throws. A plain address
        /// such as "B2" resolves on the first worksheet, so that sheet's cell is returned. A name
        /// that Range cannot resolve on a sheet raises an error, which ends the search with null.
        /// </summary>
        internal static string ReadRangeValue(string spreadsheetPath, string rangeName)
        {
            string retVal = null;

            try
            {
                string cellVal = "";

                if (InitializeExcelTalker(false))
                {
                    object @object = null; //Excel.Application
                    
                    @object = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application
                    
                    NewLateBinding.LateSet(@object, null, "DisplayAlerts", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "ScreenUpdating", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "AskToUpdateLinks", new object[] { false }, null, null);
                    NewLateBinding.LateSet(@object, null, "Visible", new object[] { false }, null, null);

                    object objBook = null;
                    object objWorkSheets = null;

                    object objXL = null;
                    object objRange = null;

                    int sheetCnt = 0;

                    objBook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(NewLateBinding.LateGet(@object, null, "Workbooks", new object[0], null, null, null), null, "Open", new object[] { spreadsheetPath }, null, null, null));
                    objWorkSheets = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objBook, null, "Worksheets", new object[0], null, null, null));
                    
                    int maxShtCnt = Conversions.ToInteger(NewLateBinding.LateGet(objWorkSheets, null, "Count", new object[0], null, null, null));
                    sheetCnt = 1;

                    while (sheetCnt <= maxShtCnt)
                    {
                        objXL = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objWorkSheets, new object[] { sheetCnt }, null));

                        // Range accepts an A1-style address or a defined name, and the first sheet
                        // that resolves it ends the loop.
                        objRange = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objXL, null, "range", new object[] { rangeName }, null, null, null));

                        if (objRange is not null)
                        {
                            // An empty cell has a null Value, so ToString throws here and the
                            // method returns null rather than an empty string.
                            cellVal = NewLateBinding.LateGet(objRange, null, "Value", new object[0], null, null, null).ToString();

                            break;
                        }

                        sheetCnt++;
                    }

                    // The workbook is closed with SaveChanges false before the wrappers are
                    // released.
                    NewLateBinding.LateCall(objBook, null, "Close", new object[] { false }, new string[] { "SaveChanges" }, null, null, true);

                    if (objWorkSheets is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objWorkSheets))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objWorkSheets));
                        GC.Collect();
                    }

                    if (objXL is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objXL))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objXL));
                        GC.Collect();
                    }

                    if (@object is not null)
                    {
                        NewLateBinding.LateSet(@object, null, "DisplayAlerts", new object[] { true }, null, null);
                        NewLateBinding.LateSet(@object, null, "ScreenUpdating", new object[] { true }, null, null);
                        NewLateBinding.LateSet(@object, null, "AskToUpdateLinks", new object[] { true }, null, null);

                        NewLateBinding.LateCall(@object, null, "Quit", new object[0], null, null, null, true);

                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(@object))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(@object));
                        GC.Collect();
                    }

                    @object = null;

                    retVal = cellVal;
                }
            }
            catch (Exception ex)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Writes dtTable to a worksheet, with column names in row 1 and the data from row 2.
        /// Options clean up column names, bold the headers and format values by type. With
        /// replaceSpreadsheetData and an existing file, it reuses and clears the sheet named after
        /// the table; otherwise it starts a new workbook. A non-empty path saves and closes the
        /// workbook; without one, Excel is left visible for the user. Returns the row count, -1
        /// when the saved file is not found afterwards, and 0 on any error.
        /// </summary>
        internal static int ExportDataToSpreadsheet(ref DataTable dtTable,  string saveAsSpreadsheetPath = "" , string tableName = "",  bool cleanupColumnNames = false, bool formatColumns = false, bool replaceSpreadsheetData = false)
        {
            int retVal = 0;

            try
            {
                int rowCnt = 0;

                object excel = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application

                NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { false }, null, null);
                NewLateBinding.LateSet(excel, null, "ScreenUpdating", new object[] { false }, null, null);
                NewLateBinding.LateSet(excel, null, "AskToUpdateLinks", new object[] { false }, null, null);
                NewLateBinding.LateSet(excel, null, "Visible", new object[] { false }, null, null);

                if (excel is not null)
                {
                    // foundTbl stays true unless an existing sheet is reused below. True leads to
                    // a new workbook and SaveAs; false leads to clearing that sheet and a plain
                    // Save.
                    bool foundTbl = true;

                    // sheetCnt and rowCnt are reused below as column counters and as row indexes.
                    int sheetCnt = 0;
                    int colCnt = 0;

                    // we're creating this worksheet - at least (formatting the spreadsheet) for the first time
                    string useTableName = dtTable.TableName;

                    // Name precedence is the tableName argument, then the DataTable's own name,
                    // then "Table1".
                    if (tableName.Length > 0)
                    {
                        useTableName = tableName;
                    }

                    if (useTableName.Length == 0)
                    {
                        useTableName = "Table1";
                    }

                    object objBook = null;
                    object objWorkBook = null;

                    object objWorkSheets = null;
                    object objWorkSheet = null;

                    // Reuse needs both the flag and an existing file; otherwise a new workbook is
                    // created below.
                    if (replaceSpreadsheetData && System.IO.File.Exists(saveAsSpreadsheetPath))
                    {
                        objBook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(excel, null, "Workbooks", new object[0], null, null, null));
                        objWorkBook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objBook, null, "Open", new object[] { saveAsSpreadsheetPath }, null, null, null));

                        if (objWorkBook is not null)
                        {
                            objWorkSheets = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWorkBook, null, "Worksheets", new object[0], null, null, null));
                            int maxShtCnt = Conversions.ToInteger(NewLateBinding.LateGet(objWorkSheets, null, "Count", new object[0], null, null, null));
                            sheetCnt = 1;

                            while (sheetCnt <= maxShtCnt)
                            {
                                // The name test is a binary comparison, so the sheet name must
                                // match useTableName exactly, including case.
                                if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(objWorkSheets, new object[] { sheetCnt }, null), null, "Name", new object[0], null, null, null), useTableName, false))
                                {
                                    objWorkSheet = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objWorkSheets, new object[] { sheetCnt }, null));
                                    // ClearContents empties the values and formulas of the used
                                    // range but keeps the cell formatting, so the sheet's layout
                                    // survives the refresh.
                                    NewLateBinding.LateCall(NewLateBinding.LateGet(objWorkSheet, null, "UsedRange", new object[0], null, null, null), null, "ClearContents", new object[0], null, null, null, true);

                                    foundTbl = false;
                                    break;
                                }
                                sheetCnt++;
                            }

                        }

                    }

                    if (foundTbl)
                    {
                        // A workbook that was opened but had no matching sheet is closed unsaved
                        // before the new one is added.
                        if (objWorkBook is not null)
                        {
                            NewLateBinding.LateCall(objWorkBook, null, "Close", new object[] { false }, new string[] { "SaveChanges" }, null, null, true);
                        }

                        objBook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(excel, null, "Workbooks", new object[0], null, null, null));
                        // A fresh workbook takes over from any opened file. objBook keeps the
                        // Workbooks collection for the Close call after saving.
                        objWorkBook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objBook, null, "Add", new object[0], null, null, null));
                        objWorkSheets = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWorkBook, null, "Worksheets", new object[0], null, null, null));

                        // rename Sheet1 to our match the table name
                        objWorkSheet = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objWorkSheets, new object[] { 1 }, null));
                        NewLateBinding.LateSet(objWorkSheet, null, "Name", new object[] { useTableName }, null, null);
                    }


                    // ------------------------------------------------------------
                    // Format our spreadsheet with some formatting -----------------
                    // ------------------------------------------------------------
                    gWait.ShowProgressBar("Please wait... formatting spreadsheet...");

                    // Visibility is set to false again before the long formatting and export
                    // steps.
                    NewLateBinding.LateSet(excel, null, "Visible", new object[] { false }, null, null);


                    // Header pass: sheetCnt runs over the zero-based table column index, and
                    // rowCnt, starting from 0, becomes the 1-based sheet column.
                    colCnt = dtTable.Columns.Count - 1;

                    sheetCnt = 0;

                    while (sheetCnt <= colCnt)
                    {
                        string cName = dtTable.Columns[sheetCnt].ColumnName;

                        if (cleanupColumnNames)
                        {
                            // For example, "first_name" becomes "first name", and ProperCase then
                            // gives "First Name".
                            cName = cName.Replace("_", " ");
                            cName = Strings.StrConv(cName, VbStrConv.ProperCase);
                        }

                        rowCnt++;

                        // cells(1, n) is row 1, column n. Setting it through the parameterised
                        // property writes that cell's value.
                        NewLateBinding.LateSet(objWorkSheet, null, "cells", new object[] { 1, rowCnt, cName }, null, null);

                        if (formatColumns)
                        {
                            object objCell = NewLateBinding.LateGet(objWorkSheet, null, "cells", new object[] { 1, rowCnt }, null, null, null);
                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(objCell, null, "Font", new object[0], null, null, null), null, "Bold", new object[] { true }, null, null, false, true);
                        }

                        sheetCnt++;
                    }


                    // One format code per column. An empty code means the value gets only
                    // line-break cleanup.
                    string[] colFormat = new string[dtTable.Columns.Count - 1 + 1];

                    colCnt = dtTable.Columns.Count - 1;

                    sheetCnt = 0;

                    while (sheetCnt <= colCnt)
                    {
                        colFormat[sheetCnt] = "";

                        if (formatColumns)
                        {
                            // The type's full name is lower-cased, for example "system.datetime"
                            // or "system.int32", and then matched by substring.
                            string cTyp = dtTable.Columns[sheetCnt].DataType.ToString().ToLower();

                            // A COLFMT extended property replaces the type name for the tests
                            // below. Its text is not lower-cased, so the tests match it
                            // case-sensitively.
                            if (dtTable.Columns[sheetCnt].ExtendedProperties.Contains("COLFMT"))
                            {
                                cTyp = dtTable.Columns[sheetCnt].ExtendedProperties["COLFMT"].ToString(); // formatNumber formatCurrency formatDate formatDateTime formatPercent
                            }

                            // The first matching test wins. For example, "system.datetime" gives
                            // "d"; "system.decimal" and "system.double" give "n2"; "system.int64"
                            // gives "n0"; "system.string" and "system.boolean" match none and stay
                            // "".
                            if (cTyp.Contains("date"))
                            {
                                colFormat[sheetCnt] = "d";
                            }
                            else if (cTyp.Contains("decimal") | cTyp.Contains("float") | cTyp.Contains("double"))
                            {
                                colFormat[sheetCnt] = "n2";
                            }
                            else if (cTyp.Contains("money"))
                            {
                                colFormat[sheetCnt] = "c2";
                            }
                            else if (cTyp.Contains("int"))
                            {
                                colFormat[sheetCnt] = "n0";
                            }
                        }

                        sheetCnt++;
                    }

                    // ------------------------------------------------------------
                    // Put data into our spreadsheet -------------------------------
                    // ------------------------------------------------------------
                    gWait.ShowProgressBar("Exporting " + dtTable.Rows.Count.ToString() + " records...");

                    // Values go into a zero-based rows-by-columns array so the whole block can be
                    // written to Excel in one call.
                    object[,] byteArr = new object[dtTable.Rows.Count - 1 + 1, dtTable.Columns.Count - 1 + 1];

                    int rowMax = dtTable.Rows.Count - 1;

                    rowCnt = 0;

                    while (rowCnt <= rowMax)
                    {
                        // The progress message shows the zero-based row index.
                        gWait.ShowProgressBar("Exporting Row " + rowCnt.ToString() + "...");

                        DataRow dtRow = dtTable.Rows[rowCnt];

                        int colMax = dtTable.Columns.Count - 1;

                        colCnt = 0;

                        while (colCnt <= colMax)
                        {
                            // DataRow returns DBNull for a null value, and its ToString is empty,
                            // so the default branch below handles it without error.
                            object obj = RuntimeHelpers.GetObjectValue(dtRow[colCnt]);

                            switch (colFormat[colCnt])
                            {
                                case "d":
                                case "dt":
                                case "t":
                                    {
                                        // Only values that IsDate accepts are reformatted; all
                                        // others pass through unchanged.
                                        if (Information.IsDate(RuntimeHelpers.GetObjectValue(obj)))
                                        {
                                            if (Operators.CompareString(colFormat[colCnt], "d", false) == 0)
                                            {
                                                // The date is written as short-date text in the
                                                // current culture.
                                                obj = Conversions.ToDate(obj).ToShortDateString();
                                            }
                                            else if (Operators.CompareString(colFormat[colCnt], "dt", false) == 0)
                                            {
                                                obj = RuntimeHelpers.GetObjectValue(Operators.CompareObjectEqual(Operators.ConcatenateObject(Conversions.ToDate(obj).ToShortDateString() + " ", obj), Conversions.ToDate(obj).ToShortTimeString(), false));
                                            }
                                            else
                                            {
                                                // The "t" code keeps only the short time text.
                                                obj = Conversions.ToDate(obj).ToShortTimeString();
                                            }
                                        }
                                        break;
                                    }

                                case "p0":
                                case "p1":
                                case "p2":
                                case "p3":
                                case "p4":
                                case "c0":
                                case "c2":
                                case "n0":
                                case "n1":
                                case "n2":
                                case "n3":
                                case "n4":
                                case "n5":
                                case "n6":
                                    {
                                        // A non-numeric value in a numeric column passes through
                                        // unchanged.
                                        if (Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(obj)))
                                        {
                                            // The first letter picks percent, number or currency,
                                            // and the rest gives the decimal places. For example,
                                            // "n2" gives numTyp "n" and numDec "2", so 1234.5
                                            // becomes "1,234.50" in a US-English locale.
                                            string numTyp = colFormat[colCnt].Substring(0, 1);
                                            string numDec = colFormat[colCnt].Replace(numTyp, "").Trim();

                                            switch (numTyp)
                                            {
                                                case "p":
                                                    {
                                                        obj = Strings.FormatPercent(RuntimeHelpers.GetObjectValue(obj), Conversions.ToInteger(numDec), TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
                                                        break;
                                                    }

                                                case "n":
                                                    {
                                                        obj = Strings.FormatNumber(RuntimeHelpers.GetObjectValue(obj), Conversions.ToInteger(numDec), TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
                                                        break;
                                                    }

                                                case "c":
                                                    {
                                                        obj = Strings.FormatCurrency(RuntimeHelpers.GetObjectValue(obj), Conversions.ToInteger(numDec), TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
                                                        break;
                                                    }
                                            }
                                        }
                                        break;
                                    }

                                case "nt":
                                    {
                                        if (Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(obj)))
                                        {
                                            // The "nt" code writes the value as whole-number text.
                                            // Conversions.ToLong rounds a fractional value first.
                                            long fsValue = Conversions.ToLong(obj);
                                            obj = fsValue.ToString();
                                        }
                                        break;
                                    }

                                default:
                                    {
                                        // Line breaks become spaces so each value stays on one
                                        // visual line. CRLF is handled first so that it yields one
                                        // space rather than two.
                                        if ((obj.ToString().Contains("\r\n")))
                                        {
                                            obj = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(obj, null, "replace", new object[] { "\r\n", " " }, null, null, null));
                                        }
                                        if (obj.ToString().Contains("\r"))
                                        {
                                            obj = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(obj, null, "replace", new object[] { "\r", " " }, null, null, null));
                                        }
                                        if (obj.ToString().Contains("\n"))
                                        {
                                            obj = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(obj, null, "replace", new object[] { "\n", " " }, null, null, null));
                                        }
                                        break;
                                    }
                            }


                            byteArr[rowCnt, colCnt] = RuntimeHelpers.GetObjectValue(obj);

                            colCnt++;
                        }

                        rowCnt++;
                    }


                    gWait.ShowProgressBar("Adding data to Worksheet...");

                    // The last row number is the data row count plus one for the header. For
                    // example, 10 rows and 3 columns give ColumnLetter(3) "C" and the range
                    // "A2:C11", which matches the 10x3 array exactly.
                    int addRowCnt = dtTable.Rows.Count + 1;
                    int addColumnCnt = dtTable.Columns.Count;

                    string endColLetter = ColumnLetter(addColumnCnt);

                    object objRange = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWorkSheet, null, "Range", new object[] { "A2:" + (endColLetter+addRowCnt.ToString()) }, null, null, null));

                    if (objRange is not null)
                    {
                        // Setting Value to a 2-D array fills the whole range from the array in a
                        // single COM call.
                        NewLateBinding.LateSet(objRange, null, "value", new object[] { byteArr }, null, null);
                    }

                    // ------------------------------------------------------------
                    // now autofit the columns to the widest content and save the file
                    // ------------------------------------------------------------

                    retVal = dtTable.Rows.Count;

                    // WrapText is turned off before AutoFit so columns are sized to single-line
                    // content.
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(objWorkSheet, null, "Cells", new object[0], null, null, null), null, "WrapText", new object[] { false }, null, null, false, true);
                    NewLateBinding.LateCall(NewLateBinding.LateGet(objWorkSheet, null, "Columns", new object[0], null, null, null), null, "AutoFit", new object[0], null, null, null, true);



                    // there's probable more worksheets as well - remove them
                    if (!replaceSpreadsheetData && Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(objWorkSheets, null, "Count", new object[0], null, null, null), 1, false))
                    {
                        // Sheets are deleted from the last down to the second, which keeps the
                        // lower indexes valid while sheets are removed; only sheet 1 with the data
                        // remains. This step is skipped whenever replaceSpreadsheetData is set,
                        // even when a new workbook was created.
                        sheetCnt = Conversions.ToInteger(NewLateBinding.LateGet(objWorkSheets, null, "Count", new object[0], null, null, null));

                        while (sheetCnt >= 2)
                        {
                            object objSheet = NewLateBinding.LateGet(objWorkBook, null, "Worksheets", new object[] { sheetCnt }, null, null, null);
                            NewLateBinding.LateCall(objSheet, null, "Delete", new object[0], null, null, null, true);

                            sheetCnt--;
                        }
                    }

                    if (saveAsSpreadsheetPath.Length > 0)
                    {
                        gWait.ShowProgressBar("Saving Worksheet...");

                        // A reused workbook is saved in place with Save; a new workbook gets
                        // SaveAs to the path.
                        if (!foundTbl)
                        {
                            NewLateBinding.LateCall(objWorkBook, null, "Save", new object[0], null, null, null, true);
                        }
                        else
                        {
                            NewLateBinding.LateCall(objWorkBook, null, "SaveAs", new object[] { saveAsSpreadsheetPath, 51 }, null, null, null, true);
                        }

                        // objBook is the Workbooks collection, so this Close closes every open
                        // workbook in this Excel instance.
                        NewLateBinding.LateCall(objBook, null, "Close", new object[0], null, null, null, true);

                        // A missing file after saving turns the result into -1, even though the
                        // rows were written.
                        if (!System.IO.File.Exists(saveAsSpreadsheetPath))
                        {
                            retVal = -1;
                        }

                        objWorkSheet = null;
                        objWorkSheets = null;
                        objBook = null;
                        objWorkBook = null;
                    }
                    else
                    {
                        // Without a path, the workbook stays open and Excel is shown. UserControl
                        // true hands the instance to the user, so it stays open after the
                        // references are released.
                        NewLateBinding.LateSet(excel, null, "Visible", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excel, null, "UserControl", new object[] { true }, null, null);
                    }


                    if (excel is not null)
                    {
                        NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excel, null, "ScreenUpdating", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excel, null, "AskToUpdateLinks", new object[] { true }, null, null);

                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(excel))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(excel));
                        GC.Collect();

                        excel = null;
                    }

                    gWait.ShowProgressBar("");
                }
            }
            catch (Exception ex)
            {
                // Any failure gives 0, which CreateSpreadsheet passes on to its caller.
                retVal = 0;
            }

            return retVal;
        }

        /// <summary>
        /// Writes DataTable values into fixed cells of an existing workbook and saves it in place.
        /// Each fieldMapList entry has the form "Column=Cell", such as "Total=C12", pairing a table
        /// column with a cell address. With useRowOption, every row goes to the first listed
        /// worksheet and each cell moves down after each row. Otherwise row i goes to the i-th
        /// listed worksheet at the same addresses. Returns true after saving, and false when Excel
        /// is unavailable or any step throws.
        /// </summary>
        internal static bool ExportMappedDataToSpreadsheet(ref DataTable dtTable, string spreadsheetToUpdate, ArrayList worksheetList, ArrayList fieldMapList, bool useRowOption, ArrayList rowNumbers)
        {
            bool retVal = false;

            try
            {
                if (InitializeExcelTalker(false))
                {
                    object excel = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application

                    NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excel, null, "ScreenUpdating", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excel, null, "AskToUpdateLinks", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excel, null, "Visible", new object[] { false }, null, null);

                    ArrayList fldNames = new ArrayList();
                    ArrayList cells = new ArrayList();

                    int rowCnt = 0;


                    int sheetCnt = 0;
                    int fCnt = 0;

                    int curRow = 0;


                    object excelBooks = NewLateBinding.LateGet(excel, null, "Workbooks", new object[0], null, null, null);

                    object objWorkBook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(excelBooks, null, "Open", new object[] { spreadsheetToUpdate }, null, null, null));
                    object objWorkSheets = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWorkBook, null, "Worksheets", new object[0], null, null, null));

                    // Map entries are split at the first "=" and trimmed. Entries without "=",
                    // with an empty side, or naming a column the table lacks are dropped, so
                    // fldNames and cells stay parallel.
                    fCnt = fieldMapList.Count - 1;

                    sheetCnt = 0;

                    while (sheetCnt <= fCnt)
                    {
                        string fldMap = fieldMapList[sheetCnt].ToString();

                        if (fldMap.Contains("="))
                        {
                            string sColName = fldMap.Substring(0, fldMap.IndexOf("=")).Trim();
                            string eColName = fldMap.Substring(fldMap.IndexOf("=") + 1).Trim();

                            if ((sColName.Length > 0 & eColName.Length > 0) && dtTable.Columns.Contains(sColName))
                            {
                                fldNames.Add(sColName);
                                cells.Add(eColName);
                            }
                        }

                        sheetCnt++;
                    }

                    // verify there's worksheets in our selected list that actually exist
                    sheetCnt = worksheetList.Count - 1;

                    // Walking backwards lets RemoveAt drop names without shifting entries that
                    // have not been checked yet. The caller's worksheetList loses those names too,
                    // because the ArrayList is changed in place.
                    while (sheetCnt >= 0)
                    {
                        try
                        {
                            // A missing name normally raises a COM error rather than returning
                            // null; both cases remove the name from the list.
                            if (RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objWorkSheets, new object[] { worksheetList[sheetCnt].ToString() }, null)) == null)
                            {
                                worksheetList.RemoveAt(sheetCnt);
                            }
                        }
                        catch (Exception)
                        {
                            worksheetList.RemoveAt(sheetCnt);
                        }

                        sheetCnt--;
                    }

                    DataTable dataTable = dtTable;
                    string worksheetName = "";

                    // if using row option, then we only need the first worksheet
                    if (useRowOption)
                    {
                        // If filtering emptied worksheetList, this index throws and the method
                        // returns false.
                        worksheetName = worksheetList[0].ToString();

                        object objWorkSheet = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objWorkSheets, new object[] { worksheetName }, null));
                        NewLateBinding.LateCall(objWorkSheet, null, "Select", new object[0], null, null, null, true);

                        gWait.ShowProgressBar("Updating " + worksheetName + "...");
                        
                        int maxRowCnt = dataTable.Rows.Count - 1;

                        sheetCnt = 0;

                        while (sheetCnt <= maxRowCnt)
                        {
                            fCnt = fldNames.Count - 1;
                            int colCnt = 0;

                            while (colCnt <= fCnt)
                            {
                                // AllowEdit is checked first, so cells that cannot be edited are
                                // skipped instead of raising an error on the write.
                                if (Conversions.ToBoolean(NewLateBinding.LateGet(NewLateBinding.LateGet(objWorkSheet, null, "Range", new object[] { cells[colCnt].ToString() }, null, null, null), null, "AllowEdit", new object[0], null, null, null)))
                                {
                                    // The value is written as its ToString text, so DBNull becomes
                                    // an empty string.
                                    NewLateBinding.LateSet(objWorkSheet, null, "Range", new object[] { cells[colCnt].ToString(), dataTable.Rows[sheetCnt][fldNames[colCnt].ToString()].ToString() }, null, null);
                                }

                                colCnt++;
                            }

                            // After each data row is written, every mapped address is moved to its
                            // row for the next data row.
                            fCnt = cells.Count - 1;
                            colCnt = 0;

                            while (colCnt <= fCnt)
                            {
                                // find the current row to update based on the mapping string in the row number ArrayList() - this will allow for repeating areas in the spreadsheet to update from the same
                                // source data - such as multi-plot data.

                                string alphaLetters = "";
                                string numberDigits = "";

                                // The address is split into its non-digit part and its digits. For
                                // example, "B12" gives alphaLetters "B" and numberDigits "12", and
                                // "$B$12" gives "$B$" and "12".
                                foreach (char tChar in cells[colCnt] as string)
                                {
                                    if (Versioned.IsNumeric(tChar))
                                    {
                                        numberDigits += Conversions.ToString(tChar);
                                    }
                                    else
                                    {
                                        alphaLetters += Conversions.ToString(tChar);
                                    }
                                }

                                // An address with no digits makes ToInteger fail on the empty
                                // string, which ends in the catch.
                                curRow = Conversions.ToInteger(numberDigits);

                                // A rowNumbers entry whose text ends in "-" plus the current row
                                // makes the cell jump to the number before the "-" in the next
                                // entry. For example, with "4-6" and "10-12", B6 matches the first
                                // entry and jumps to B10, while B5 matches nothing and moves to
                                // B6.
                                if (rowNumbers.Count > 0)
                                {
                                    // since we can have up to 4 mapped segments we have to evaluate any/all of them for this row...
                                    int useRowCnt = rowNumbers.Count - 1;

                                    bool rowDone = false;

                                    rowCnt = 0;

                                    while (rowCnt <= useRowCnt && !rowDone)
                                    {
                                        if (rowNumbers[rowCnt].ToString().EndsWith("-" + numberDigits))
                                        {
                                            // Cases 0 to 2 differ only in how many entries must
                                            // exist after the match. A match in the fourth entry
                                            // or later reaches the default case and sets -1.
                                            switch (rowCnt)
                                            {
                                                case 0:
                                                    {
                                                        if (rowNumbers.Count > 1)
                                                        {
                                                            string valSplit = Conversions.ToString(rowNumbers[rowCnt + 1]);

                                                            if (valSplit.Contains("-"))
                                                            {
                                                                valSplit = valSplit.Substring(0, valSplit.IndexOf("-"));
                                                            }

                                                            if (Versioned.IsNumeric(valSplit))
                                                            {
                                                                curRow = Conversions.ToInteger(valSplit);
                                                                rowDone = true;
                                                            }
                                                        }
                                                        break;
                                                    }

                                                case 1:
                                                    {
                                                        if (rowNumbers.Count > 2)
                                                        {
                                                            string valSplit = Conversions.ToString(rowNumbers[rowCnt + 1]);

                                                            if (valSplit.Contains("-"))
                                                            {
                                                                valSplit = valSplit.Substring(0, valSplit.IndexOf("-"));
                                                            }

                                                            if (Versioned.IsNumeric(valSplit))
                                                            {
                                                                curRow = Conversions.ToInteger(valSplit);
                                                                rowDone = true;
                                                            }
                                                        }

                                                        break;
                                                    }

                                                case 2:
                                                    {
                                                        if (rowNumbers.Count > 3)
                                                        {
                                                            string valSplit = Conversions.ToString(rowNumbers[rowCnt + 1]);

                                                            if (valSplit.Contains("-"))
                                                            {
                                                                valSplit = valSplit.Substring(0, valSplit.IndexOf("-"));
                                                            }

                                                            if (Versioned.IsNumeric(valSplit))
                                                            {
                                                                curRow = Conversions.ToInteger(valSplit);
                                                                rowDone = true;
                                                            }
                                                        }

                                                        break;
                                                    }

                                                default:
                                                    {
                                                        curRow = -1;
                                                        rowDone = true;
                                                        break;
                                                    }
                                            }
                                        }

                                        rowCnt++;
                                    }
                                    
                                    // When no jump happened, the cell moves down one row; this
                                    // also applies at the end of the last entry. For example, B12
                                    // with "10-12" as the last entry becomes B13.
                                    if (curRow == Conversions.ToInteger(numberDigits))
                                    {
                                        curRow++;
                                    }
                                }
                                else
                                {
                                    curRow++;
                                }

                                // -1 stops updating addresses for this row, and the check after
                                // the loop then ends the whole export, leaving later data rows
                                // unwritten.
                                if (curRow <= -1)
                                {
                                    break;
                                }
                                else
                                {
                                    cells[colCnt] = alphaLetters + curRow.ToString();
                                }

                                colCnt++;
                            }

                            if (curRow == -1)
                            {
                                break;
                            }

                            sheetCnt++;
                        }

                    }
                    else
                    {
                        // process each worksheet - this preserves formulas not used at least in the first row - but also any edit rights within the spreadsheet
                        int dataRowCnt = 0;
                        // Row i is written to worksheetList[i], and rows past the number of listed
                        // sheets are skipped. For example, 3 sheets and 5 rows write rows 0 to 2
                        // and ignore rows 3 and 4.
                        int dataCount = worksheetList.Count;
                        int maxRowCnt = dataTable.Rows.Count - 1;

                        dataRowCnt = 0;

                        while (dataRowCnt <= maxRowCnt)
                        {
                            if (dataRowCnt < dataCount)
                            {
                                worksheetName = worksheetList[dataRowCnt].ToString();

                                object objWorkSheet = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objWorkSheets, new object[] { worksheetName }, null));
                                NewLateBinding.LateCall(objWorkSheet, null, "Select", new object[0], null, null, null, true);

                                gWait.ShowProgressBar("Updating " + worksheetName + "...");

                                int fldMax = fldNames.Count - 1;

                                fCnt = 0;

                                while (fCnt <= fldMax)
                                {
                                    if (Conversions.ToBoolean(NewLateBinding.LateGet(NewLateBinding.LateGet(objWorkSheet, null, "Range", new object[] { cells[fCnt].ToString() }, null, null, null), null, "AllowEdit", new object[0], null, null, null)))
                                    {
                                        NewLateBinding.LateSet(objWorkSheet, null, "Range", new object[] { cells[fCnt].ToString(), dataTable.Rows[dataRowCnt][fldNames[fCnt].ToString()].ToString() }, null, null);
                                    }

                                    fCnt++;
                                }
                            }

                            dataRowCnt++;
                        }

                    }

                    dataTable = null;

                    // The first listed sheet is selected before saving, so it is the active sheet
                    // stored in the file.
                    object objXlSheet = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(objWorkSheets, new object[] { worksheetList[0].ToString() }, null));
                    NewLateBinding.LateCall(objXlSheet, null, "Select", new object[0], null, null, null, true);

                    // SaveAs to the same path overwrites the opened file with format code 51.
                    // DisplayAlerts is off, so no overwrite prompt appears.
                    NewLateBinding.LateCall(objWorkBook, null, "SaveAs", new object[] { spreadsheetToUpdate, 51 }, null, null, null, true);

                    NewLateBinding.LateCall(objWorkBook, null, "Close", new object[0], null, null, null, true);

                    objXlSheet = null;
                    objWorkSheets = null;
                    objWorkBook = null;

                    if (excel is not null)
                    {
                        NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excel, null, "ScreenUpdating", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excel, null, "AskToUpdateLinks", new object[] { true }, null, null);

                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(excel))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(excel));
                        GC.Collect();
                    }

                    fldNames.Clear();
                    cells.Clear();

                    gWait.ShowProgressBar("");

                    retVal = true;
                }
            }
            catch (Exception ex)
            {
            }

            return retVal;
        }


        /// <summary>
        /// Opens a file Excel can read and optionally renames its first sheet. It then turns off
        /// the autofilter and clears the style of the first list object on that sheet, and saves a
        /// workbook copy to fileToSaveAs. Files ending in ".xml" go through Workbooks.OpenXML and
        /// all others through Workbooks.Open. Returns true when a file exists at fileToSaveAs
        /// afterwards, and false when Excel is unavailable or any step throws.
        /// </summary>
        internal static bool ConvertExcelCompatFileToWorkbook(string fileToConvert, string fileToSaveAs, string sheet1Name = "")
        {
            bool convertExcelCompatFileToExcel = false;

            try
            {
                if (InitializeExcelTalker(false))
                {
                    object excel = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application

                    NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excel, null, "ScreenUpdating", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excel, null, "AskToUpdateLinks", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excel, null, "Visible", new object[] { false }, null, null);

                    object excelBooks = NewLateBinding.LateGet(excel, null, "Workbooks", new object[0], null, null, null);

                    bool isXML = fileToConvert.ToLower().EndsWith(".xml");
                    
                    if (isXML)
                    {
                        // Arguments are passed by name through the parallel names array, so their
                        // order need not match the parameter order of the Excel method.
                        NewLateBinding.LateCall(excelBooks, null, "OpenXML", new object[] { fileToConvert, 2 }, new string[] { "Filename", "LoadOption" }, null, null, true);
                    }
                    else
                    {
                        NewLateBinding.LateCall(excelBooks, null, "Open", new object[] { fileToConvert }, new string[] { "Filename" }, null, null, true);
                    }

                    if ((sheet1Name.Length > 0))
                    {
                        // This step and all later ones work on ActiveWorkbook, the workbook just
                        // opened.
                        NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "Worksheets", new object[] { 1 }, null, null, null), null, "Name", new object[] { sheet1Name }, null, null, false, true);
                    }

                    NewLateBinding.LateCall(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "Worksheets", new object[] { 1 }, null, null, null), null, "Cells", new object[] { "A1" }, null, null, null), null, "Select", new object[0], null, null, null, true);
                    

                    // ListObjects(1) must exist on the first sheet. Without a list object this
                    // call raises, and the method returns false.
                    if (Conversions.ToBoolean(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "Worksheets", new object[] { 1 }, null, null, null), null, "ListObjects", new object[] { 1 }, null, null, null), null, "ShowAutoFilter", new object[0], null, null, null)))
                    {
                        NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "Worksheets", new object[] { 1 }, null, null, null), null, "ListObjects", new object[] { 1 }, null, null, null), null, "ShowAutoFilter", new object[] { false }, null, null, false, true);
                    }
                    
                    // An empty TableStyle removes the table's style and keeps the table itself.
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "Worksheets", new object[] { 1 }, null, null, null), null, "ListObjects", new object[] { 1 }, null, null, null), null, "TableStyle", new object[] { "" }, null, null, false, true);
                                        
                    // CreateBackup false stops Excel from writing a backup copy next to the file.
                    NewLateBinding.LateCall(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "SaveAs", new object[] { fileToSaveAs, 51, false }, new string[] { "Filename", "FileFormat", "CreateBackup" }, null, null, true);

                    NewLateBinding.LateCall(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "Close", new object[0], null, null, null, true);
                    NewLateBinding.LateCall(excelBooks, null, "Close", new object[0], null, null, null, true);

                    if (excel is not null)
                    {
                        NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excel, null, "ScreenUpdating", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excel, null, "AskToUpdateLinks", new object[] { true }, null, null);

                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(excel))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(excel));
                        GC.Collect();
                    }

                    // The result checks only that the target path exists after the steps above.
                    convertExcelCompatFileToExcel = System.IO.File.Exists(fileToSaveAs);

                }
            }
            catch (Exception ex)
            {
                convertExcelCompatFileToExcel = false;
            }

            return convertExcelCompatFileToExcel;
        }

        /// <summary>
        /// Turns a dBase, workbook or delimited text file into a workbook at fileToSaveAs. ".dbf"
        /// files are handed to ConvertExcelCompatFileToWorkbook. An ".xlsx" source is first
        /// re-saved as a temporary text file through Excel. When nonStdDelimiter is set, the text
        /// is rewritten tab-separated into a temporary .txt, optionally cut to a header and ten
        /// rows and given generated headers. That file is then opened and saved as a workbook,
        /// optionally renaming its first sheet. The result is whether fileToSaveAs exists at the
        /// end.
        /// </summary>
        internal static bool ConvertFileToSpreadsheet(string fileToConvert, string fileToSaveAs, string nonStdDelimiter = "",  bool limitToSampleRows = false, string sheetName = "", bool sourceHasColumnHeaders = true)
        {
            bool convertFileToSpreadsheet = false;

            try
            {
                string srcExt = System.IO.Path.GetExtension(fileToConvert).ToLower();

                int sheetCnt = 0;
                int rowCnt = 0;

                if ((Operators.CompareString(srcExt, ".dbf", false) == 0))
                {
                    // sheetName and the other options are not passed on for .dbf files.
                    convertFileToSpreadsheet = ConvertExcelCompatFileToWorkbook(fileToConvert, fileToSaveAs);
                }
                else
                {
                    if (InitializeExcelTalker(false))
                    {
                        object excel = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application

                        NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { false }, null, null);
                        NewLateBinding.LateSet(excel, null, "ScreenUpdating", new object[] { false }, null, null);
                        NewLateBinding.LateSet(excel, null, "AskToUpdateLinks", new object[] { false }, null, null);
                        NewLateBinding.LateSet(excel, null, "Visible", new object[] { false }, null, null);

                        object excelBooks = NewLateBinding.LateGet(excel, null, "Workbooks", new object[0], null, null, null);

                        if ((Operators.CompareString(srcExt, ".xlsx", false) == 0))
                        {
                            string tempFile = gFiles.CreateTempDirTempFile(".txt");

                            // The workbook is re-saved as text with format code 20 into a temp
                            // file, which replaces fileToConvert for the steps below. If that file
                            // was not created, the original path is kept.
                            NewLateBinding.LateCall(excelBooks, null, "Open", new object[] { fileToConvert }, new string[] { "Filename" }, null, null, true);

                            NewLateBinding.LateCall(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "SaveAs", new object[] { tempFile, 20, false }, new string[] { "Filename", "FileFormat", "CreateBackup" }, null, null, true);

                            NewLateBinding.LateCall(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "Close", new object[0], null, null, null, true);

                            NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { false }, null, null);

                            if (System.IO.File.Exists(tempFile))
                            {
                                fileToConvert = tempFile;
                            }
                        }


                        // The rewrite, open and save steps below all sit inside this branch.
                        if ((nonStdDelimiter.Length > 0))
                        {
                            // The tab-separated version is written further down to a temp .txt
                            // file, which is the one opened.
                            string[] srcFileLines = System.IO.File.ReadAllLines(fileToConvert);
                            string[] destFileLines = null;

                            if (srcFileLines is not null)
                            {
                                destFileLines = null;

                                // With headers, the output has one line per source line. Without
                                // them, one extra slot holds the generated header line.
                                if (sourceHasColumnHeaders)
                                {
                                    destFileLines = new string[srcFileLines.GetUpperBound(0) + 1];
                                }
                                else
                                {
                                    destFileLines = new string[srcFileLines.GetUpperBound(0) + 1 + 1];
                                }

                                if (!sourceHasColumnHeaders)
                                {
                                    string[] headers = null;

                                    if (srcFileLines[0].Contains(nonStdDelimiter))
                                    {
                                        // Splitting uses Conversions.ToChar, which takes the
                                        // delimiter's first character, while the Replace below
                                        // uses the whole delimiter string. A first line without
                                        // the delimiter is split on tabs instead.
                                        headers = srcFileLines[0].Split(Conversions.ToChar(nonStdDelimiter));
                                    }
                                    else
                                    {
                                        headers = srcFileLines[0].Split('\t');
                                    }

                                    int maxRows = headers.GetUpperBound(0);

                                    sheetCnt = 0;

                                    while (sheetCnt <= maxRows)
                                    {
                                        // For example, three fields give "COL001", "COL002" and
                                        // "COL003", and PadLeft keeps three digits up to COL999.
                                        headers[sheetCnt] = "COL" + (sheetCnt + 1).ToString().PadLeft(3, '0');

                                        sheetCnt++;
                                    }

                                    destFileLines[0] = string.Join("\t", headers);

                                    headers = null;

                                    // Source lines then start at output index 1, after the
                                    // generated header.
                                    rowCnt = 1;
                                }

                                sheetCnt = 0;
                                int maxLines = srcFileLines.GetUpperBound(0);

                                while (sheetCnt <= maxLines)
                                {
                                    // first, replace our custom delimiter
                                    string srcLine = srcFileLines[sheetCnt].Replace(nonStdDelimiter, "\t");

                                    // then strip the trailing and ending quotes
                                    srcLine = srcLine.TrimStart('"');
                                    // Only quotes at the very start and end of the whole line are
                                    // removed; quotes around inner fields stay.
                                    srcLine = srcLine.TrimEnd('"');

                                    // add it the the destination file
                                    destFileLines[rowCnt] = srcLine.Trim();

                                    rowCnt++;

                                    // if we need to limit and this is enough we stop at 10 (today 1-10 row)
                                    if (rowCnt > 10 & limitToSampleRows)
                                    {
                                        // rowCnt counts output lines, so the cut keeps 11 lines:
                                        // the header, real or generated, plus ten rows. With
                                        // generated headers, the loop stops after the tenth source
                                        // line.
                                        destFileLines = (string[])Utils.CopyArray(destFileLines, new string[11]);
                                        break;
                                    }

                                    sheetCnt++;
                                }

                                // make our file, in a temp copy so the caller's source stays as it is
                                fileToConvert = gFiles.CreateTempDirTempFile(".txt");
                                System.IO.File.WriteAllLines(fileToConvert, destFileLines);

                                destFileLines = null;
                            }

                            srcFileLines = null;

                            // CSV, TXT
                            NewLateBinding.LateCall(excelBooks, null, "Open", new object[] { fileToConvert }, new string[] { "Filename" }, null, null, true);

                            // Replace removes every "$", so "Data$" becomes "Data".
                            if ((sheetName.Length > 0))
                            {
                                if (sheetName.EndsWith("$"))
                                {
                                    sheetName = sheetName.Replace("$", "");
                                }

                                NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "Worksheets", new object[] { 1 }, null, null, null), null, "Name", new object[] { sheetName }, null, null, false, true);
                            }

                            // The text workbook is saved as fileToSaveAs with format code 51.
                            NewLateBinding.LateCall(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "SaveAs", new object[] { fileToSaveAs, 51, false }, new string[] { "Filename", "FileFormat", "CreateBackup" }, null, null, true);

                            NewLateBinding.LateCall(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "Close", new object[0], null, null, null, true);
                            NewLateBinding.LateCall(excelBooks, null, "Close", new object[0], null, null, null, true);

                            if (excel is not null)
                            {
                                NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { true }, null, null);
                                NewLateBinding.LateSet(excel, null, "ScreenUpdating", new object[] { true }, null, null);
                                NewLateBinding.LateSet(excel, null, "AskToUpdateLinks", new object[] { true }, null, null);

                                if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(excel))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(excel));
                                GC.Collect();
                            }
                        }

                        // This is computed in every non-.dbf path, whether or not a delimiter was
                        // given.
                        convertFileToSpreadsheet = System.IO.File.Exists(fileToSaveAs);
                    }
                }
            }
            catch (Exception ex)
            {
                convertFileToSpreadsheet = false;
            }

            return convertFileToSpreadsheet;
        }

        /// <summary>
        /// Converts a 1-based column number to its letters. Up to 26 it gives one letter; for
        /// example, 3 gives Chr(67), "C". From 27 to 702 it builds two letters from Int((n-1)/26)
        /// and (n-1) mod 26. For example, 28 gives Int(27/26)=1, so "A", and 27 mod 26 = 1, so "B",
        /// making "AB"; 702 gives "ZZ".
        /// </summary>
        internal static string ColumnLetter(int colNumber)
        {
            string ColumnLetter = "";
            try
            {

                if (colNumber <= 26)
                {
                    ColumnLetter = Conversions.ToString(Strings.Chr(colNumber + 64));
                }
                else
                {
                    ColumnLetter = Conversions.ToString(Strings.Chr((int)System.Math.Round(Conversion.Int(((double)colNumber - 1) / 26d) + 64d))) + Conversions.ToString(Strings.Chr((colNumber - 1) % 26 + 65));
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }

            return Strings.UCase(ColumnLetter);
        }

        /// <summary>
        /// Reverses ColumnLetter for any number of letters, using base 26 with A as 1 and ignoring
        /// case. For example, "AB" gives 1 for A, then 2 + 1×26 = 28 for B. An empty string gives
        /// 0, and a null string throws on Length, is logged, and returns 0.
        /// </summary>
        internal static int ColumnNumber(string colLetter)
        {
            int ColumnNumber = 0;

            int cCounter = 0;

            try
            {
                int strLen = colLetter.Length;

                ColumnNumber = 0;

                int imax = strLen;

                cCounter = 1;

                while (cCounter <= imax)
                {
                    // Each step multiplies the running total by 26 and adds the new letter's
                    // value, so earlier letters carry more weight.
                    ColumnNumber = Strings.Asc(Strings.UCase(Strings.Mid(colLetter, cCounter, 1))) - 64 + ColumnNumber * 26;
                    cCounter++;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }

            return ColumnNumber;
        }

        /// <summary>
        /// Pastes the clipboard into cell A1 of a new workbook's "Sheet1", turns off text wrapping,
        /// autofits the columns, removes every other sheet and leaves Excel visible for the user.
        /// The workbook is not saved. The result is true whenever the Excel object is still present
        /// at the end, including after either error message.
        /// </summary>
        internal static bool PasteIntoNewWorkbook()
        {
            bool pasteIntoNewWorkbook = false;

            try
            {
                bool pastedOK = false;

                int sheetCnt = 0;

                if (InitializeExcelTalker(false))
                {
                    object excelApp = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application

                    NewLateBinding.LateSet(excelApp, null, "DisplayAlerts", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excelApp, null, "ScreenUpdating", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excelApp, null, "AskToUpdateLinks", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excelApp, null, "Visible", new object[] { false }, null, null);

                    object excelWorkbook = null;
                    object excelSheets = null;

                    excelWorkbook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(NewLateBinding.LateGet(excelApp, null, "Workbooks", new object[0], null, null, null), null, "Add", new object[0], null, null, null));

                    if (excelWorkbook != null)
                    {
                        // The sheet is looked up by the name "Sheet1", so a new workbook whose
                        // first sheet has another name raises here and the method returns false.
                        excelSheets = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(excelWorkbook, null, "Sheets", new object[] { "Sheet1" }, null, null, null));
                        
                        if (excelSheets is not null)
                        {
                            // PasteSpecial receives its Paste and Operation arguments by name; the
                            // two numeric codes are passed through as given.
                            NewLateBinding.LateCall(NewLateBinding.LateGet(excelSheets, null, "Range", new object[] { "A1" }, null, null, null), null, "PasteSpecial", new object[] { -4104, -4142 }, new string[] { "Paste", "Operation" }, null, null, true);
                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelSheets, null, "Cells", new object[0], null, null, null), null, "WrapText", new object[] { false }, null, null, false, true);
                            NewLateBinding.LateCall(NewLateBinding.LateGet(excelSheets, null, "Columns", new object[0], null, null, null), null, "AutoFit", new object[0], null, null, null, true);

                            NewLateBinding.LateSet(excelApp, null, "Visible", new object[] { true }, null, null);

                            // there's probable more worksheets as well - remove them
                            if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkbook, null, "Sheets", new object[0], null, null, null), null, "Count", new object[0], null, null, null), 1, false))
                            {
                                sheetCnt = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkbook, null, "Sheets", new object[0], null, null, null), null, "Count", new object[0], null, null, null));

                                // Sheets are deleted from the last down to the second so the
                                // remaining indexes stay valid during deletion.
                                for (; sheetCnt >= 2; sheetCnt += -1)
                                {
                                    object objSheet = NewLateBinding.LateGet(excelWorkbook, null, "Sheets", new object[] { sheetCnt }, null, null, null);
                                    NewLateBinding.LateCall(objSheet, null, "Delete", new object[0], null, null, null, true);
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Unable to create a new worksheet.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Unable to create a new Excel workbook.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    if (excelApp is not null)
                    {
                        NewLateBinding.LateSet(excelApp, null, "Visible", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excelApp, null, "DisplayAlerts", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excelApp, null, "ScreenUpdating", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excelApp, null, "AskToUpdateLinks", new object[] { true }, null, null);

                        pastedOK = true;
                    }
                }

                pasteIntoNewWorkbook = pastedOK;
            }
            catch (Exception ex)
            {
            }

            return pasteIntoNewWorkbook;
        }

        /// <summary>
        /// Renames the first worksheet whose name matches oldSheetName, ignoring case, saves the
        /// workbook and returns true. It returns false when no sheet matches, Excel is unavailable,
        /// or an error occurs. Excel rejects a name already used by another sheet, and that error
        /// ends in the catch with false.
        /// </summary>
        internal static bool RenameSheetTab(string spreadsheetPath, string oldSheetName, string newSheetName)
        {
            bool retVal = false;

            try
            {
                bool isDone = false;

                if (InitializeExcelTalker(false))
                {
                    object excel = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application
                    
                    NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excel, null, "ScreenUpdating", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excel, null, "AskToUpdateLinks", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excel, null, "Visible", new object[] { false }, null, null);

                    object objWorkSheet = null;
                    int sheetCnt = 0;

                    // ReadOnly false is passed by name so that the workbook can be saved after the
                    // rename.
                    object objWorkBook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(NewLateBinding.LateGet(excel, null, "Workbooks", new object[0], null, null, null), null, "Open", new object[] { spreadsheetPath, false }, new string[] { "Filename", "ReadOnly" }, null, null));

                    object excelSheets = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objWorkBook, null, "Worksheets", new object[0], null, null, null));
                    int maxShtCnt = Conversions.ToInteger(NewLateBinding.LateGet(excelSheets, null, "Count", new object[0], null, null, null));
                    sheetCnt = 1;

                    while (sheetCnt <= maxShtCnt)
                    {
                        objWorkSheet = RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(excelSheets, new object[] { sheetCnt }, null));

                        if (Operators.CompareString(Conversions.ToString(NewLateBinding.LateGet(objWorkSheet, null, "Name", new object[0], null, null, null)).ToUpper(), oldSheetName.ToUpper(), false) == 0)
                        {
                            NewLateBinding.LateSet(objWorkSheet, null, "name", new object[] { newSheetName }, null, null);

                            NewLateBinding.LateCall(objWorkBook, null, "Save", new object[0], null, null, null, true);

                            isDone = true;
                            break;
                        }

                        sheetCnt++;
                    }


                    // SaveChanges follows isDone: a renamed workbook is saved again on close, and
                    // an untouched one is discarded.
                    NewLateBinding.LateCall(objWorkBook, null, "Close", new object[] { isDone }, new string[] { "SaveChanges" }, null, null, true);

                    if (objWorkSheet is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objWorkSheet))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objWorkSheet));
                        GC.Collect();
                    }

                    if (excelSheets is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(excelSheets))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(excelSheets));
                        GC.Collect();
                    }

                    if (objWorkBook is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objWorkBook))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objWorkBook));
                        GC.Collect();
                    }

                    if (excel is not null)
                    {
                        NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excel, null, "ScreenUpdating", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excel, null, "AskToUpdateLinks", new object[] { true }, null, null);

                        NewLateBinding.LateCall(excel, null, "Quit", new object[0], null, null, null, true);

                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(excel))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(excel));
                        GC.Collect();
                    }

                    excel = null;
                }

                retVal = isDone;
            }
            catch (Exception ex)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Opens the workbook, runs macroName through Application.Run, then saves and closes
        /// whichever workbook is active afterwards. Returns true when no step throws, and false
        /// when Excel is unavailable or the open, the macro or the save raises an error.
        /// </summary>
        internal static bool RunExcelMacros(string spreadsheetPath, string macroName)
        {
            bool retVal = false;

            try
            {
                if (InitializeExcelTalker(false))
                {
                    object excel = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application

                    NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excel, null, "ScreenUpdating", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excel, null, "AskToUpdateLinks", new object[] { false }, null, null);
                    NewLateBinding.LateSet(excel, null, "Visible", new object[] { false }, null, null);

                    object excelBooks = null;

                    excelBooks = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(excel, null, "Workbooks", new object[0], null, null, null));

                    object objWorkBook = null;

                    objWorkBook = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(excelBooks, null, "Open", new object[] { spreadsheetPath }, null, null, null));

                    // Application.Run finds the macro by name among the open workbooks, and an
                    // unknown name raises, so the method returns false.
                    NewLateBinding.LateCall(excel, null, "Run", new object[] { macroName }, null, null, null, true);

                    // ActiveWorkbook is the one just opened unless the macro activates another
                    // workbook.
                    NewLateBinding.LateCall(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "Save", new object[0], null, null, null, true);
                    NewLateBinding.LateCall(NewLateBinding.LateGet(excel, null, "ActiveWorkbook", new object[0], null, null, null), null, "Close", new object[0], null, null, null, true);

                    if (objWorkBook is not null)
                    {
                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(objWorkBook))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(objWorkBook));
                        GC.Collect();
                    }
                    
                    if (excel is not null)
                    {
                        NewLateBinding.LateSet(excel, null, "DisplayAlerts", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excel, null, "ScreenUpdating", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excel, null, "AskToUpdateLinks", new object[] { true }, null, null);

                        if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(excel))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(excel));
                        GC.Collect();
                    }

                    excel = null;

                    retVal = true;
                }
            }
            catch (Exception ex)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Builds an unsaved, visible workbook that lists table groups. System and single tables
        /// run down column A, and each parent appears in column C with its child names beneath it
        /// in column E. Colors come from ARGB integers converted to OLE colors for Excel. Each
        /// parentList entry must hold a "#" between the parent name and a "|"-separated list of
        /// children. Children ending in "*" are listed after the others in the single-table color.
        /// Returns true once the sheet is filled, and false on any error.
        /// </summary>
        internal static bool ExportTableRelationships(ref List<string> sysList, ref List<string> singleList,  ref List<string> parentList, string tabName, string appName,  int systemClr = -8388480, int singleClr = -1644806,  int parentClr = -16741493, int childClr = -2031617)
        {
            bool retVal = false;

            try
            {
                object excelApp = Interaction.CreateObject("excel.application", System.String.Empty); //Excel.Application

                NewLateBinding.LateSet(excelApp, null, "DisplayAlerts", new object[] { false }, null, null);
                NewLateBinding.LateSet(excelApp, null, "ScreenUpdating", new object[] { false }, null, null);
                NewLateBinding.LateSet(excelApp, null, "AskToUpdateLinks", new object[] { false }, null, null);
                NewLateBinding.LateSet(excelApp, null, "Visible", new object[] { false }, null, null);

                if (excelApp is not null)
                {
                    int rowCnt = 0;
                    int aCnt = 0;

                    // Color.FromArgb unpacks the ARGB integer, and ColorTranslator.ToOle later
                    // converts it to the OLE color value that Excel's Color properties take.
                    Color sysClr = Color.FromArgb(systemClr);
                    Color singClr = Color.FromArgb(singleClr);
                    Color parClr = Color.FromArgb(parentClr);
                    Color chldClr = Color.FromArgb(childClr);

                    object excelWorkSheet = NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(excelApp, null, "Workbooks", new object[0], null, null, null), null, "Add", new object[0], null, null, null), null, "Worksheets", new object[] { 1 }, null, null, null);
                    NewLateBinding.LateSet(excelWorkSheet, null, "Name", new object[] { tabName }, null, null);

                    gWait.ShowProgressBar("Please wait... formatting spreadsheet...");

                    NewLateBinding.LateSet(excelApp, null, "Visible", new object[] { false }, null, null);

                    gWait.ShowProgressBar("Adding data to Worksheet...");
                    
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Cells", new object[0], null, null, null), null, "WrapText", new object[] { false }, null, null, false, true);

                    // Columns A to E get fixed widths. Column A is autofitted again after its
                    // lists are filled.
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Columns", new object[] { "A:A" }, null, null, null), null, "ColumnWidth", new object[] { 20 }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Columns", new object[] { "B:B" }, null, null, null), null, "ColumnWidth", new object[] { 6 }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Columns", new object[] { "C:C" }, null, null, null), null, "ColumnWidth", new object[] { 6 }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Columns", new object[] { "D:D" }, null, null, null), null, "ColumnWidth", new object[] { 16 }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Columns", new object[] { "E:E" }, null, null, null), null, "ColumnWidth", new object[] { 34 }, null, null, false, true);

                    // Row 1 holds the application name, a "Last Updated" label, today's short date
                    // in red, and the legend for starred entries.
                    NewLateBinding.LateSet(excelWorkSheet, null, "Range", new object[] { "A1", appName }, null, null);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "A1" }, null, null, null), null, "Font", new object[0], null, null, null), null, "Bold", new object[] { true }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "A1" }, null, null, null), null, "Font", new object[0], null, null, null), null, "Size", new object[] { 14 }, null, null, false, true);

                    NewLateBinding.LateSet(excelWorkSheet, null, "Range", new object[] { "C1", "Last Updated" }, null, null);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "C1" }, null, null, null), null, "Font", new object[0], null, null, null), null, "Italic", new object[] { true }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "C1" }, null, null, null), null, "Font", new object[0], null, null, null), null, "Size", new object[] { 9 }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "C1" }, null, null, null), null, "HorizontalAlignment", new object[] { -4152 }, null, null, false, true);

                    NewLateBinding.LateSet(excelWorkSheet, null, "Range", new object[] { "D1", DateTime.Today.ToShortDateString() }, null, null);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "D1" }, null, null, null), null, "Font", new object[0], null, null, null), null, "Color", new object[] { ColorTranslator.ToOle(Color.Red) }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "D1" }, null, null, null), null, "HorizontalAlignment", new object[] { -4108 }, null, null, false, true);

                    NewLateBinding.LateSet(excelWorkSheet, null, "Range", new object[] { "E1", "*Related Object (Not Child)" }, null, null);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "E1" }, null, null, null), null, "Font", new object[0], null, null, null), null, "Italic", new object[] { true }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "E1" }, null, null, null), null, "Font", new object[0], null, null, null), null, "Size", new object[] { 9 }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "E1" }, null, null, null), null, "HorizontalAlignment", new object[] { -4152 }, null, null, false, true);

                    NewLateBinding.LateSet(excelWorkSheet, null, "Range", new object[] { "A3", "System Tables" }, null, null);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "A3" }, null, null, null), null, "Font", new object[0], null, null, null), null, "Bold", new object[] { true }, null, null, false, true);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "A3" }, null, null, null), null, "HorizontalAlignment", new object[] { -4108 }, null, null, false, true);

                    // System tables start at row 5 and use every other row. For example, two
                    // entries land in A5 and A7, leaving aCnt at 9.
                    aCnt = 5;

                    int maxRows = sysList.Count - 1;

                    rowCnt = 0;

                    while (rowCnt <= maxRows)
                    {
                        string cellAddr = "A" + aCnt.ToString();

                        // aCnt advances whether or not the cell accepts edits, so a locked cell
                        // leaves a gap instead of shifting later entries.
                        if (Conversions.ToBoolean(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "AllowEdit", new object[0], null, null, null)))
                        {
                            NewLateBinding.LateSet(excelWorkSheet, null, "Range", new object[] { cellAddr, sysList[rowCnt] }, null, null);

                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "HorizontalAlignment", new object[] { -4108 }, null, null, false, true);

                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "range", new object[] { cellAddr }, null, null, null), null, "Interior", new object[0], null, null, null), null, "Color", new object[] { ColorTranslator.ToOle(sysClr) }, null, null, false, true);

                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "Font", new object[0], null, null, null), null, "Color", new object[] { ColorTranslator.ToOle(Color.White) }, null, null, false, true);
                        }

                        aCnt += 2;

                        rowCnt++;
                    }

                    if (singleList.Count > 0)
                    {
                        // The single-tables heading goes one row past the last system slot, and
                        // its entries start two rows below that. For example, after A5 and A7,
                        // aCnt 9 puts the heading in A10 and the first single table in A12.
                        aCnt++;

                        string cellAddr = "A" + aCnt.ToString();

                        NewLateBinding.LateSet(excelWorkSheet, null, "Range", new object[] { cellAddr, "Single Tables" }, null, null);

                        NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "Font", new object[0], null, null, null), null, "Bold", new object[] { true }, null, null, false, true);

                        NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "HorizontalAlignment", new object[] { -4108 }, null, null, false, true);

                        aCnt += 2;

                        maxRows = singleList.Count - 1;

                        rowCnt = 0;

                        while (rowCnt <= maxRows)
                        {
                            cellAddr = "A" + aCnt.ToString();

                            if (Conversions.ToBoolean(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "AllowEdit", new object[0], null, null, null)))
                            {
                                NewLateBinding.LateSet(excelWorkSheet, null, "Range", new object[] { cellAddr, singleList[rowCnt] }, null, null);

                                NewLateBinding.LateSetComplex(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "HorizontalAlignment", new object[] { -4108 }, null, null, false, true);

                                NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "range", new object[] { cellAddr }, null, null, null), null, "Interior", new object[0], null, null, null), null, "Color", new object[] { ColorTranslator.ToOle(singClr) }, null, null, false, true);

                                NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "Font", new object[0], null, null, null), null, "Color", new object[] { ColorTranslator.ToOle(Color.Black) }, null, null, false, true);
                            }

                            aCnt += 2;

                            rowCnt++;
                        }
                    }

                    NewLateBinding.LateCall(NewLateBinding.LateGet(excelWorkSheet, null, "Columns", new object[] { "A:A" }, null, null, null), null, "AutoFit", new object[0], null, null, null, true);

                    NewLateBinding.LateSet(excelWorkSheet, null, "Range", new object[] { "C3", "Parent / Child Tables" }, null, null);

                    int maxChldCnt = 0;

                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { "C3" }, null, null, null), null, "Font", new object[0], null, null, null), null, "Bold", new object[] { true }, null, null, false, true);

                    // The parent list restarts at row 5 beside column A, whatever row column A
                    // reached.
                    aCnt = 5;
                    maxRows = parentList.Count - 1;

                    for (rowCnt = 0; rowCnt <= maxRows; rowCnt++)
                    {
                        string cellAddr = "C" + aCnt.ToString();

                        if (Conversions.ToBoolean(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "AllowEdit", new object[0], null, null, null)))
                        {
                            string dispTable = parentList[rowCnt];

                            // For example, "Orders#Lines|Notes*" gives dispTable "Orders" and the
                            // children "Lines" and "Notes*". An entry without "#" makes
                            // Substring(0, -1) throw, which ends in the catch with false.
                            string sKyFlds = dispTable.Substring(dispTable.IndexOf("#") + 1);

                            dispTable = dispTable.Substring(0, dispTable.IndexOf("#"));

                            string[] childArray = sKyFlds.Split('|');

                            // Children are sorted with the default comparer, so each of the two
                            // passes below lists its group in sorted order.
                            System.Array.Sort(childArray);

                            NewLateBinding.LateSet(excelWorkSheet, null, "Range", new object[] { cellAddr, dispTable }, null, null);

                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "Font", new object[0], null, null, null), null, "Color", new object[] { ColorTranslator.ToOle(Color.White) }, null, null, false, true);

                            cellAddr = "C" + aCnt.ToString() + ":D" + aCnt.ToString();

                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "range", new object[] { cellAddr }, null, null, null), null, "Interior", new object[0], null, null, null), null, "Color", new object[] { ColorTranslator.ToOle(parClr) }, null, null, false, true);

                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "Font", new object[0], null, null, null), null, "Color", new object[] { ColorTranslator.ToOle(Color.White) }, null, null, false, true);

                            cellAddr = "E" + aCnt.ToString();

                            // The parent's own row in column E shows the link text built from the
                            // parent name.
                            NewLateBinding.LateSet(excelWorkSheet, null, "Range", new object[] { cellAddr, "KeyID ---> " + dispTable + "_KeyID" }, null, null);

                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "Font", new object[0], null, null, null), null, "Italic", new object[] { true }, null, null, false, true);

                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "Font", new object[0], null, null, null), null, "Size", new object[] { 9 }, null, null, false, true);

                            maxChldCnt = childArray.GetUpperBound(0);

                            // The first pass writes children without "*" in the child color. The
                            // second pass writes the starred ones in the single-table color. Each
                            // entry goes one row further down with a border around D:E.
                            for (int chldCnt = 0; chldCnt <= maxChldCnt; chldCnt++)
                            {
                                if ((childArray[chldCnt].EndsWith("*")) == false)
                                {
                                    aCnt += 1;
                                    cellAddr = "E" + aCnt.ToString();

                                    NewLateBinding.LateSet(excelWorkSheet, null, "Range", new object[] { cellAddr, childArray[chldCnt] }, null, null);

                                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "range", new object[] { cellAddr }, null, null, null), null, "Interior", new object[0], null, null, null), null, "Color", new object[] { ColorTranslator.ToOle(chldClr) }, null, null, false, true);

                                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "Font", new object[0], null, null, null), null, "Color", new object[] { ColorTranslator.ToOle(Color.Black) }, null, null, false, true);

                                    cellAddr = "D" + aCnt.ToString() + ":E" + aCnt.ToString();

                                    NewLateBinding.LateCall(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "BorderAround", new object[] { 1, 2 }, null, null, null, true);
                                }
                            }

                            int chldMax = childArray.GetUpperBound(0);

                            for (int chldCnt = 0; chldCnt <= chldMax; chldCnt++)
                            {
                                if ((childArray[chldCnt].EndsWith("*")))
                                {
                                    aCnt += 1;
                                    cellAddr = "E" + aCnt.ToString();

                                    NewLateBinding.LateSet(excelWorkSheet, null, "Range",  new object[] { cellAddr , childArray[chldCnt] }, null, null);

                                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "range", new object[] { cellAddr }, null, null, null), null, "Interior", new object[0], null, null, null), null, "Color", new object[] { ColorTranslator.ToOle(singClr) }, null, null, false, true);

                                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "Font", new object[0], null, null, null), null, "Color", new object[] { ColorTranslator.ToOle(Color.Black) }, null, null, false, true);

                                    cellAddr = "D" + aCnt.ToString() + ":E" + aCnt.ToString();

                                    NewLateBinding.LateCall(NewLateBinding.LateGet(excelWorkSheet, null, "Range", new object[] { cellAddr }, null, null, null), null, "BorderAround", new object[] { 1, 2 }, null, null, null, true);
                                }
                            }

                            childArray = null;
                        }

                        // Two more rows leave one blank row before the next parent. For example,
                        // "Orders#Lines|Notes*" at row 5 uses E5 to E7, and the next parent starts
                        // at row 9.
                        aCnt += 2;
                    }

                    if (excelApp is not null)
                    {
                        // Excel is made visible with the unsaved workbook, so the user can review
                        // or save it.
                        NewLateBinding.LateSet(excelApp, null, "Visible", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excelApp, null, "DisplayAlerts", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excelApp, null, "ScreenUpdating", new object[] { true }, null, null);
                        NewLateBinding.LateSet(excelApp, null, "AskToUpdateLinks", new object[] { true }, null, null);
                    }

                    gWait.ShowProgressBar("");

                    retVal = true;
                }
            }
            catch (Exception ex)
            {
            }

            return retVal;
        }
    }
}
