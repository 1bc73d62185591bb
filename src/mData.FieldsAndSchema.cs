/*
 * Moves data between DataTables and the module's own field-type codes. It coerces incoming values
 * into DataRow cells, repairs date text typed without separators, and builds an all-text DataTable
 * from a two-dimensional grid whose first row holds the headers. It also pulls the WHERE and ORDER
 * BY text out of a query string, and describes a table's columns as three matching pipe-delimited
 * lists of names, type codes and lengths. UpdateFieldByColumnDataType relies on
 * TranslateSystemTypeToCustom to pick a type code and on VerifyDateText to rescue date text. Every
 * method catches its own exceptions and returns an empty or default result, so callers never see a
 * throw.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    static partial class mData
    {
        #region FUNCTIONS

        /// <summary>
        /// Writes fieldValue into dRow[fieldName], coerced to the field's type code. The code comes
        /// from targFieldType when one is given, otherwise from the column's .NET DataType. maxLen
        /// only matters for text and overrides the column's MaxLength when it is non-zero. Any
        /// exception is logged and swallowed, so the cell may be left unchanged.
        /// </summary>
        internal static void UpdateFieldByColumnDataType(ref DataRow dRow, string fieldName, object fieldValue, int maxLen = 0, string targFieldType = "")
        {
            string fldType = targFieldType;
            try
            {
                if (fldType.Length == 0)
                {
                    // DataType.ToString() gives a full name such as "System.Int32".
                    // TranslateSystemTypeToCustom uppercases it before matching.
                    fldType = TranslateSystemTypeToCustom(dRow.Table.Columns[fieldName].DataType.ToString(), false);
                }
                // A text column that carries an "IsMemo" extended property is handled as memo: it
                // is written without trimming or truncation. This also applies when the caller
                // passed the VARCHAR code explicitly.
                if (fldType == FLDTYPE_VARCHAR)
                {
                    if (dRow.Table.Columns[fieldName].ExtendedProperties.Count > 0)
                    {
                        if (dRow.Table.Columns[fieldName].ExtendedProperties["IsMemo"] != null)
                        {
                            fldType = mData.FLDTYPE_MEMO;
                        }
                    }
                }
                if (fldType == FLDTYPE_NUMERIC || fldType == FLDTYPE_DECIMAL)
                {
                    // For numeric types, DBNull and any non-numeric input both store 0 instead of
                    // failing, so these columns never receive DBNull from this method.
                    if ((fieldValue == DBNull.Value) == true)
                    { fieldValue = 0; }
                    if (!Versioned.IsNumeric(fieldValue))
                    { dRow[fieldName] = 0; }
                    else
                    { dRow[fieldName] = Conversions.ToDouble(fieldValue); }
                }
                else if (fldType == FLDTYPE_INT)
                {
                    if ((fieldValue == DBNull.Value) == true)
                    { fieldValue = 0; }
                    if (!Versioned.IsNumeric(fieldValue))
                    { dRow[fieldName] = 0; }
                    else
                    {
                        // Values outside the Int32 range store 0 rather than overflow. For example
                        // 3000000000 fails the upper check and writes 0.
                        if (Conversions.ToLong(fieldValue) >= -2147483648L)
                        {
                            if (Conversions.ToLong(fieldValue) <= 2147483647L)
                            { dRow[fieldName] = Conversions.ToInteger(fieldValue); }
                            else
                            { dRow[fieldName] = 0; }
                        }
                        else
                        { dRow[fieldName] = 0; }
                    }
                }
                else if (fldType == FLDTYPE_BIGINT)
                {
                    if ((fieldValue == DBNull.Value) == true)
                    { fieldValue = 0; }
                    if (!Versioned.IsNumeric(fieldValue))
                    { dRow[fieldName] = 0; }
                    else
                    { dRow[fieldName] = Conversions.ToLong(fieldValue); }
                }
                else if (fldType == FLDTYPE_IMAGE)
                {
                    // Only array values, such as byte arrays, are stored. Anything else clears the
                    // cell to DBNull.
                    if (!Information.IsArray(fieldValue))
                    { dRow[fieldName] = DBNull.Value; }
                    else
                    { dRow[fieldName] = fieldValue; }
                }
                else if (fldType == FLDTYPE_DATE)
                {
                    if ((fieldValue == DBNull.Value) == true)
                    {
                        fieldValue = "";
                    }
                    // Non-empty text that does not parse as a date gets one repair attempt, so
                    // "01152019" becomes "01/15/2019". Text that still does not parse, or empty
                    // text, stores DBNull.
                    if (fieldValue.ToString().Length > 0 & !Information.IsDate(fieldValue))
                    {
                        fieldValue = VerifyDateText(fieldValue.ToString());
                    }
                    if (!Information.IsDate(fieldValue))
                    { dRow[fieldName] = DBNull.Value; }
                    else
                    { dRow[fieldName] = Conversions.ToDate(fieldValue); }
                }
                else if (fldType == FLDTYPE_VARCHAR)
                {
                    if ((fieldValue == DBNull.Value) == true)
                    { fieldValue = ""; }
                    // Text is trimmed first, then cut to the limit. With maxLen 0 and column
                    // MaxLength 10, "  abcdefghijkl " becomes "abcdefghij".
                    fieldValue = fieldValue.ToString().Trim();
                    int mLen = maxLen;
                    if (mLen == 0)
                    {
                        mLen = dRow.Table.Columns[fieldName].MaxLength;
                    }
                    // A DataColumn's MaxLength is -1 when it is unlimited, so only a positive
                    // limit truncates.
                    if (mLen > 0)
                    {
                        if ((fieldValue.ToString().Length > mLen))
                        {
                            fieldValue = fieldValue.ToString().Substring(0, mLen);
                        }
                    }
                    switch (fieldName)
                    {
                        // Short numeric item numbers are left-padded with zeros to three
                        // characters, so "7" is stored as "007". Padding happens after truncation.
                        case "Item_No":
                            {
                                if ((Versioned.IsNumeric(fieldValue) && fieldValue.ToString().Length < 3))
                                {
                                    fieldValue = fieldValue.ToString().PadLeft(3, '0');
                                }
                                break;
                            }
                    }
                    dRow[fieldName] = fieldValue.ToString();
                }
                else if (fldType == FLDTYPE_MEMO)
                {
                    dRow[fieldName] = fieldValue.ToString();
                }
            }
            catch (Exception ex)
            {
                WriteToLog(ref ex, false, "");
            }
        }

        /// <summary>
        /// Returns fieldValue trimmed when it already parses as a date. Otherwise it tries
        /// space-to-slash replacement and then the all-digit layouts below, returning
        /// "M/D/YYYY"-style text or "". Input that still fails but contains a slash is returned
        /// trimmed and unchanged. Any exception returns "".
        /// </summary>
        internal static string VerifyDateText(string fieldValue)
        {
            string retValue = "";
            string fldValue2 = "";
            string fldValue3 = "";
            try
            {
                if ((fieldValue == DBNull.Value.ToString()) == true)
                { fieldValue = ""; }
                fieldValue = fieldValue.ToString().Trim();
                if (Information.IsDate(fieldValue))
                { retValue = fieldValue; }
                else
                {
                    //Replace any spaces with Slashes
                    if (fieldValue.ToString().Contains(" ") & !fieldValue.ToString().ToUpper().Contains("AM") & !fieldValue.ToString().ToUpper().Contains("PM"))
                    {
                        string dt2 = fieldValue.Replace(" ", "/");
                        if (Microsoft.VisualBasic.Information.IsDate(dt2))
                        {
                            return dt2;
                        }
                    }
                    //If there is no slash then use the other check to look for compacted Dates
                    if (!fieldValue.ToString().Contains("/"))
                    {
                        string mmDD = "";
                        string yy = "";
                        string dt = "";
                        string dateText = "";
                        // Only all-digit input of four to eight characters is split. Other lengths
                        // leave dateText empty, so the method returns "".
                        if ((fieldValue.Length >= 4 & Information.IsNumeric(fieldValue)))
                        {
                            bool boolK = true;
                            //If 8 chars then handle like 01012019
                            if ((boolK == (fieldValue.Length == 8)))
                            {
                                // Eight digits are read as MMDDYYYY. For example "01152019" gives
                                // month "01", day "15", year "2019".
                                yy = fieldValue.Substring(fieldValue.Length - 4);
                                mmDD = fieldValue.Substring(0, 2);
                                dt = fieldValue.Substring(2, 2);
                            }  //If 7 chars then handle like 1212019
                            else if ((boolK == (fieldValue.Length == 7)))
                            {
                                // Seven digits have two possible splits. "1212019" is tried first
                                // as month "12", day "1", and kept in fldValue2/fldValue3 as month
                                // "1", day "21" as a fallback. "1302019" fails the month check as
                                // 13, so the fallback gives "1/30/2019".
                                yy = fieldValue.Substring(fieldValue.Length - 4);
                                mmDD = fieldValue.Substring(0, 2);
                                dt = fieldValue.Substring(2, 1);
                                fldValue2 = fieldValue.Substring(0, 1);
                                fldValue3 = fieldValue.Substring(1, 2);
                            }  //If 6 chars then handle like 122019
                            else if ((boolK == (fieldValue.Length == 6)))
                            {
                                // Six digits ending in a year starting with 19 or 20 are read as
                                // MDYYYY, so "122019" gives "1/2/2019". Otherwise they are read as
                                // MMDDYY.
                                yy = fieldValue.Substring(fieldValue.Length - 4);
                                if (yy.StartsWith("19") | yy.StartsWith("20"))
                                {
                                    mmDD = fieldValue.Substring(0, 1);
                                    dt = fieldValue.Substring(1, 1);
                                }
                                else
                                {
                                    // A two-digit year takes the current century, as in the
                                    // four- and five-digit path.
                                    yy = fieldValue.Substring(fieldValue.Length - 2);
                                    // The century is the first two digits of today's year.
                                    // "121518" in a 20xx year becomes "12/15/2018".
                                    yy = DateTime.Today.Year.ToString().Substring(0, 2) + yy;
                                    mmDD = fieldValue.Substring(0, 2);
                                    dt = fieldValue.Substring(2, 2);
                                }
                            }
                            else if ((boolK == (fieldValue.Length == 5 | fieldValue.Length == 4)))
                            {
                                // Four digits are MDYY, so "1219" gives "1/2/<century>19". Five
                                // digits are MMDYY with an MDDYY fallback: "12519" gives month
                                // "12", day "5", or else month "1", day "25".
                                yy = fieldValue.Substring(fieldValue.Length - 2);
                                //assume as MDyy or MMDyy so prefix with century
                                if (Conversions.ToInteger(yy) >= 0 & Conversions.ToInteger(yy) < 100)
                                {
                                    yy = DateTime.Today.Year.ToString().Substring(0, 2) + yy;
                                    if (fieldValue.Length == 5)
                                    {
                                        mmDD = fieldValue.Substring(0, 2);
                                        dt = fieldValue.Substring(2, 1);
                                        fldValue2 = fieldValue.Substring(0, 1);
                                        fldValue3 = fieldValue.Substring(1, 2);
                                    }
                                    else
                                    {
                                        mmDD = fieldValue.Substring(0, 1);
                                        dt = fieldValue.Substring(1, 1);
                                    }
                                }
                            }
                            if (Information.IsNumeric(yy))
                            {
                                //If not before 1950 and not later than 10 years from now
                                if ((Conversions.ToInteger(yy) > 1950) & (Conversions.ToInteger(yy) <= (DateTime.Today.Year + 10)))
                                {
                                    //assume mmDD as primary
                                    if (Information.IsNumeric(mmDD))
                                    {
                                        if ((Conversions.ToInteger(mmDD) >= 1) & (Conversions.ToInteger(mmDD) <= 12))
                                        {
                                            if (Information.IsNumeric(dt))
                                            {
                                                // The day check only limits it to 1 through 31. A
                                                // value such as "2/31/2019" is built here and then
                                                // rejected by the final IsDate test.
                                                if ((Conversions.ToInteger(dt) >= 1) & (Conversions.ToInteger(dt) <= 31))
                                                {
                                                    dateText = mmDD + "/" + dt + "/" + yy;
                                                }
                                            }
                                        }
                                    }
                                    //assume the other month and day split as secondary
                                    if ((dateText.Length == 0 & fldValue2.Length > 0 & fldValue3.Length > 0))
                                    {
                                        if (Information.IsNumeric(fldValue2))
                                        {
                                            if ((Conversions.ToInteger(fldValue2) >= 1) & (Conversions.ToInteger(fldValue2) <= 12))
                                            {
                                                if (Information.IsNumeric(fldValue3))
                                                {
                                                    if ((Conversions.ToInteger(fldValue3) >= 1) & (Conversions.ToInteger(fldValue3) <= 31))
                                                    {
                                                        dateText = fldValue2 + "/" + fldValue3 + "/" + yy;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // On this path the result is cleared first, so text that cannot be rebuilt
                        // into a valid date comes back as "".
                        fieldValue = "";
                        if (dateText.Length > 0)
                        {
                            if (Information.IsDate(dateText))
                            {
                                fieldValue = dateText;
                            }
                        }
                    }
                    retValue = fieldValue;
                }
            }
            catch (Exception ex)
            {
                retValue = "";
            }
            return retValue;
        }
        
        /// <summary>
        /// Builds a DataTable from a grid indexed from 1: row 1 holds headers and rows 2 onward
        /// hold data. Every column is typed "VARCHAR" and every cell is stored as trimmed text.
        /// Returns null for a null grid, a grid whose second dimension has upper bound below 1, no
        /// non-null headers, or any exception, which is logged.
        /// </summary>
        internal static DataTable ConvertDataArrayToTable(ref object[,] dataAry, string tableName, bool showMessage = true)
        {
            DataTable dt = null;
            string[] fldList = null;
            string[] fldList2 = null;
            int[] colList = null;
            string fldNames = "";
            string fldTypes = "";
            int xy = 0;
            int yz = 0;
            try
            {
                if (dataAry != null)
                {
                    //identify the column headers
                    yz = dataAry.GetUpperBound(1);
                    int zd = 1;
                    if (yz >= 1)
                    {
                        // An empty table name defaults to "Table1".
                        if ((tableName.Length == 0))
                        { tableName = "Table1"; }
                        fldList = new string[1];
                        fldList2 = new string[1];
                        colList = new int[1];
                        int xc = -1;
                        int tu = dataAry.GetUpperBound(1);
                        for (xy = 1; xy <= tu; xy++)
                        {
                            // Empty header cells are skipped; colList keeps the grid column of
                            // each field kept.
                            if (dataAry[zd, xy] != null)
                            {
                                xc += 1;
                                // Utils.CopyArray keeps existing elements while growing each array
                                // by one slot. The three arrays therefore stay parallel: name,
                                // type and source grid column share an index.
                                fldList = (string[])Utils.CopyArray(fldList, new string[xc + 1]);
                                fldList[xc] = dataAry[zd, xy].ToString().Trim();
                                colList = (int[])Utils.CopyArray(colList, new int[xc + 1]);
                                colList[xc] = xy;
                                fldList2 = (string[])Utils.CopyArray(fldList2, new string[xc + 1]);
                                fldList2[xc] = "VARCHAR";
                            }
                        }
                        // When no header is non-null, the arrays still hold one unfilled slot, the
                        // joined names are empty, and no table is created.
                        fldNames = string.Join("|", fldList);
                        fldTypes = string.Join("|", fldList2);
                        //create the datatable
                        if (fldNames.Length > 0)
                        {
                            // Moves zd from the header row to the first data row.
                            zd++;
                            dt = CreateEmptyTable(ref fldNames, ref fldTypes, tableName, false);
                            if (dt != null)
                            {
                                DataRow dNewRow;
                                int rd = dataAry.GetUpperBound(0);
                                for (xy = zd; xy <= rd; xy++)
                                {
                                    dNewRow = dt.NewRow();
                                    int ne = fldList.GetUpperBound(0);
                                    for (yz = 0; yz <= ne; yz++)
                                    {
                                        string fildName = fldList[yz];
                                        // Only fields that exist as columns in the created table
                                        // are filled. Other headers are skipped for every row.
                                        if (dt.Columns.Contains(fildName))
                                        {
                                            object fd = dataAry[xy, colList[yz]];
                                            // Both null and DBNull cells become empty text, so the
                                            // table holds no nulls.
                                            if (fd == null)
                                            { fd = ""; }
                                            else if ((fd == DBNull.Value) == true)
                                            { fd = ""; }
                                            dNewRow[fildName] = fd.ToString().Trim();
                                        }
                                    }
                                    dt.Rows.Add(dNewRow);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                dt = null;
                gLogs.WriteToLog(ref ex, true, "");
            }
            finally
            {
                fldList = null;
                fldList2 = null;
            }
            return dt;
        }
        
        /// <summary>
        /// Splits dataQry on single spaces and copies the words after WHERE into filterText and the
        /// words after ORDER BY into sortText. Keyword matching ignores case but only matches whole
        /// space-separated words. For "SELECT * FROM T WHERE A = 1 ORDER BY B", filterText is "A =
        /// 1" and sortText is "B". Both outputs are reset to "" first.
        /// </summary>
        internal static void ReadFilterAndSortTextFromQuery(ref string filterText, ref string sortText, string dataQry)
        {
            string[] aParts = null;
            bool chkWhere = false;
            bool chkSort = false;
            int ay;
            try
            {
                filterText = "";
                sortText = "";
                // Without WHERE or ORDER BY anywhere in the text, both outputs stay empty.
                if ((!(dataQry.ToUpper().Contains("WHERE") | dataQry.ToUpper().Contains("ORDER BY"))))
                { return; }
                aParts = dataQry.Split(' ');
                int sp = aParts.GetUpperBound(0);
                for (ay = 0; ay <= sp; ay++)
                {
                    // The stop tests run before the append, so "ORDER" and "GROUP" never land in
                    // the filter. The start tests run after it, so "WHERE" and "BY" are not copied
                    // either.
                    if ((aParts[ay].ToUpper() == "ORDER") && (aParts[ay + 1].ToUpper() == "BY"))
                    { chkWhere = false; }
                    // GROUP BY ends both captures. Anything after it, including a later ORDER BY,
                    // still restarts sort capture.
                    if ((aParts[ay].ToUpper() == "GROUP") && (aParts[ay + 1].ToUpper() == "BY"))
                    { chkWhere = false; chkSort = false; }
                    if (chkWhere)
                    { filterText += aParts[ay] + " "; }
                    if (chkSort)
                    { sortText += aParts[ay] + " "; }
                    if ((aParts[ay].ToUpper() == "WHERE"))
                    { chkWhere = true; chkSort = false; }
                    if ((aParts[ay].ToUpper() == "BY") && (aParts[ay - 1].ToUpper() == "ORDER"))
                    { chkWhere = false; chkSort = true; }
                }
                filterText = filterText.Trim();
                sortText = sortText.Trim();
            }
            catch (Exception ex)
            {
                WriteToLog(ref ex, true, "");
            }
            finally
            {
                aParts = null;
            }
        }
        
        /// <summary>
        /// Same as the overload below, but discards the column-length list.
        /// </summary>
        internal static bool ReadSchemaFromTable(ref DataTable dtTbl, ref string fieldNames, ref string fieldTypes, string originalDataQry = "", bool includeTableNameWithFieldNames = false)
        {
            bool retValue = false;
            string fieldLens = "";
            try
            {
                retValue = mData.ReadSchemaFromTable(ref dtTbl, ref fieldNames, ref fieldTypes, ref fieldLens, originalDataQry, includeTableNameWithFieldNames);
            }
            catch (Exception ex)
            { WriteToLog(ref ex, true, ""); }
            return retValue;
        }
        
        /// <summary>
        /// Fills three parallel pipe-delimited lists for every column of dtTbl: names, type codes
        /// and lengths. Returns true when at least one column was listed, and false for a table
        /// with no columns or on any logged exception. With includeTableNameWithFieldNames set,
        /// names found qualified in originalDataQry are prefixed with their table.
        /// </summary>
        internal static bool ReadSchemaFromTable(ref DataTable dtTbl, ref string fieldNames, ref string fieldTypes, ref string fieldLens, string originalDataQry = "", bool includeTableNameWithFieldNames = false)
        {
            bool retValue = true;
            System.Collections.ArrayList tableNamesList = new System.Collections.ArrayList();
            // A query with bracketed table.column names, like "[T].[Col]", sends every column name
            // through gMSExcel.ValidateFieldName.
            bool checkForTableName = (originalDataQry.Contains("].["));
            int i = 0; int j = 0;
            try
            {
                DataTable dTable = dtTbl;
                fieldNames = "";
                fieldTypes = "";
                fieldLens = "";
                //Check fields for table names  If Any
                if ((!(includeTableNameWithFieldNames == false) & originalDataQry.Length > 0 && (originalDataQry.Contains("].") | originalDataQry.ToUpper().Contains(" * FROM"))))
                {
                    bool chk = false;
                    if ((originalDataQry.ToUpper().Contains(" * FROM")))
                    {
                        // For SELECT * queries, the single table name is the word right after
                        // FROM, in any case.
                        string tbl = originalDataQry.Substring(originalDataQry.ToUpper().IndexOf(" FROM ")).Trim();
                        tbl = tbl.Substring("FROM".Length + 1).Trim();
                        tbl = tbl.Split(' ')[0].Trim();
                        tableNamesList.Add(tbl);
                    }
                    else
                    {
                        // Otherwise the select list is split on commas. The leading SELECT or
                        // "SELECT TOP 1" is removed from the first piece, and the piece holding "
                        // FROM " is cut before it and ends the scan.
                        string[] tsp = originalDataQry.Split(',');
                        int tp = tsp.GetUpperBound(0);
                        for (i = 0; i <= tp; i++)
                        {
                            tsp[i] = tsp[i].Trim();
                            if ((tsp[i].ToUpper().StartsWith("SELECT TOP 1")))
                            { tsp[i] = tsp[i].Substring("SELECT TOP 1".Length).Trim(); }
                            else if ((tsp[i].ToUpper().StartsWith("SELECT ")))
                            { tsp[i] = tsp[i].Substring("SELECT ".Length).Trim(); }
                            else if ((tsp[i].ToUpper().Contains(" FROM ")))
                            {
                                tsp[i] = tsp[i].Substring(0, tsp[i].ToUpper().IndexOf(" FROM ")).Trim();
                                chk = true;
                            }
                            if ((tsp[i].Contains("].")))
                            {
                                // The table part runs from the first "[" up to the "]" before
                                // "].", so "[Orders].[Id]" yields "[Orders]". Duplicates are kept
                                // out of the list.
                                string tbl = tsp[i].Substring(0, tsp[i].IndexOf("].") + 1).Trim();
                                tbl = tbl.Substring(tbl.IndexOf("[")).Trim();
                                if ((!tableNamesList.Contains(tbl)))
                                { tableNamesList.Add(tbl); }
                            }
                            if (chk)
                            { break; }
                        }
                        tsp = null;
                    }
                }
                int dt = dTable.Columns.Count - 1;
                for (i = 0; i <= dt; i++)
                {
                    string col = dTable.Columns[i].ColumnName;
                    string typ = dTable.Columns[i].DataType.ToString().ToLower();
                    int mLen = dTable.Columns[i].MaxLength;
                    // Column names containing a space also go through ValidateFieldName, so the
                    // emitted name can differ from the DataTable's.
                    if ((checkForTableName | col.Contains(" ")))
                    { col = gMSExcel.ValidateFieldName(col); }
                    // The cases are tested in order, so "bigint" and "int64" must come before
                    // "int". A type name that contains "date" is matched first.
                    switch (true)
                    {
                        // switch (true) with these guards takes the first case whose Contains test
                        // is true, matching against the lowercased .NET type name, such as
                        // "system.int64".
                        case var case3 when ((case3 == typ.Contains("date"))):
                            {
                                typ = FLDTYPE_DATE;
                                mLen = 0;
                                break;
                            }
                        case var case4 when ((case4 == typ.Contains("bigint") | case4 == typ.Contains("int64"))):
                            {
                                typ = FLDTYPE_BIGINT;
                                mLen = 0;
                                break;
                            }
                        case var case5 when ((case5 == typ.Contains("int"))):
                            {
                                typ = FLDTYPE_INT;
                                mLen = 0;
                                break;
                            }
                        // Double, money and float names map to the NUMERIC code, and decimal maps
                        // separately to DECIMAL. Non-text types all report length 0.
                        case var case6 when ((case6 == typ.Contains("double") | case6 == typ.Contains("money") | case6 == typ.Contains("float"))):
                            {
                                typ = FLDTYPE_NUMERIC;
                                mLen = 0;
                                break;
                            }
                        case var case7 when ((case7 == typ.Contains("decimal"))):
                            {
                                typ = FLDTYPE_DECIMAL;
                                mLen = 0;
                                break;
                            }
                        // Any type name containing "byte" maps to IMAGE, which also catches the
                        // single-byte type, not just byte arrays.
                        case var case8 when ((case8 == typ.Contains("byte") | case8 == typ.Contains("binary"))):
                            {
                                typ = FLDTYPE_IMAGE;
                                mLen = 0;
                                break;
                            }
                        default:
                            {
                                //Must be string or memo. So Check data for length
                                typ = FLDTYPE_VARCHAR;
                                // Text columns default to VARCHAR with length 255. Any row whose
                                // cell text is longer than 255 turns the whole column into MEMO
                                // with length 0; a 300-character value is enough.
                                mLen = 255;
                                int rd = dTable.Rows.Count - 1;
                                for (j = 0; j <= rd; j++)
                                {
                                    if ((dTable.Rows[j][i].ToString().Length > 255))
                                    {
                                        typ = FLDTYPE_MEMO;
                                        mLen = 0;
                                        break;
                                    }
                                }
                                break;
                            }
                    }
                    if ((!(includeTableNameWithFieldNames == false) & tableNamesList.Count > 0))
                    {
                        int kd = tableNamesList.Count - 1;
                        for (j = 0; j <= kd; j++)
                        {
                            // The first collected table whose "table.col" appears in the query
                            // followed by a comma or space wins. For a SELECT * query every column
                            // takes the first name in the list.
                            if ((originalDataQry.Contains(tableNamesList[j] + "." + col + ",") | originalDataQry.Contains(tableNamesList[j] + "." + col + " ") | originalDataQry.ToUpper().Contains(" * FROM ")))
                            {
                                col = tableNamesList[j] + "." + col;
                                break;
                            }
                        }
                    }
                    // Each column adds a trailing "|" to all three lists, so they stay aligned by
                    // position. The last separator is removed below.
                    fieldNames += col + "|"; fieldTypes += typ + "|"; fieldLens += Conversions.ToString(mLen) + "|";
                }
                if (fieldNames.Length > 0)
                {
                    if (fieldNames.EndsWith("|"))
                    {
                        fieldNames = fieldNames.Substring(0, fieldNames.Length - 1);
                        fieldTypes = fieldTypes.Substring(0, fieldTypes.Length - 1);
                        fieldLens = fieldLens.Substring(0, fieldLens.Length - 1);
                    }
                    retValue = true;
                }
                else
                { retValue = false; }
                dTable = null;
            }
            catch (Exception ex)
            {
                retValue = false;
                WriteToLog(ref ex, false, "");
            }
            finally
            {
                tableNamesList.Clear();
            }
            return retValue;
        }

        /// <summary>
        /// Maps a type name to one of the module's field-type codes, ignoring case. Inputs can be
        /// .NET full names, SqlTypes names, SQL type keywords, or the codes themselves. With
        /// returnFormatString set it returns a .NET format string instead: "n0" for integers, "n2"
        /// for decimal and floating types, "t" or "d" for dates, and "" for the rest.
        /// </summary>
        internal static string TranslateSystemTypeToCustom(string systemFieldType, bool returnFormatString = false)
        {
            string retValue = "";
            try
            {
                string sysType = systemFieldType.ToUpper();
                if (sysType == "SYSTEM.INT16" || sysType == "SQLINT16" || sysType == "SYSTEM.INT32" || sysType == "SYSTEM.BYTE" || sysType == "TINYINT" || sysType == "SQLINT32" || sysType == FLDTYPE_INT)
                {
                    retValue = FLDTYPE_INT;
                    if (returnFormatString)
                    { retValue = "n0"; }
                }
                else if (sysType == "SQLINT64" || sysType == "SYSTEM.INT64" || sysType == "BIGINT" || sysType == FLDTYPE_BIGINT)
                {
                    retValue = FLDTYPE_BIGINT;
                    if (returnFormatString)
                    { retValue = "n0"; }
                }
                else if (sysType == "SQLDECIMAL" || sysType == "SYSTEM.DECIMAL" || sysType == "SQLMONEY" || sysType == "SYSTEM.MONEY" || sysType == "MONEY" || sysType == FLDTYPE_DECIMAL)
                {
                    retValue = FLDTYPE_DECIMAL;
                    if (returnFormatString)
                    { retValue = "n2"; }
                }
                else if (sysType == "SQLDOUBLE" || sysType == "FLOAT" || sysType == "SYSTEM.DOUBLE" || sysType == FLDTYPE_NUMERIC)
                {
                    retValue = FLDTYPE_NUMERIC;
                    if (returnFormatString)
                    { retValue = "n2"; }
                }
                else if (sysType == "SQLDATETIME" || sysType == "TIME")
                {
                    // SqlDateTime and TIME map to the DATE code like other dates, but their format
                    // string is "t", a short time, instead of "d".
                    retValue = FLDTYPE_DATE;
                    if (returnFormatString)
                    { retValue = "t"; }
                }
                else if (sysType == "SYSTEM.DATETIME" || sysType == "DATE" || sysType == "DATETIME" || sysType == FLDTYPE_DATE)
                {
                    retValue = FLDTYPE_DATE;
                    if (returnFormatString)
                    { retValue = "d"; }
                }
                else if (sysType == "SYSTEM.BINARY" || sysType == "TEXT" || sysType == FLDTYPE_MEMO || sysType == "SQLBINARY" || sysType == "BINARY")
                {
                    retValue = FLDTYPE_MEMO;
                    if (returnFormatString)
                    { retValue = ""; }
                }
                else if (sysType == "SYSTEM.BYTE[]" || sysType == "IMAGE" || sysType == "VARBINARY" || sysType == FLDTYPE_IMAGE)
                {
                    retValue = FLDTYPE_IMAGE;
                    if (returnFormatString)
                    { retValue = ""; }
                }
                else
                {
                    // Any unrecognised name, including "SYSTEM.STRING" and "SYSTEM.BOOLEAN", falls
                    // through to VARCHAR. The method returns "" only after an exception.
                    retValue = FLDTYPE_VARCHAR;
                    if (returnFormatString)
                    { retValue = ""; }
                }
            }
            catch (Exception ex)
            {
                retValue = "";
                WriteToLog(ref ex, false, "TranslateSystemTypeToCustom: (TYP: " + systemFieldType + ")");
            }
            return retValue;
        }
        /// <summary>
        /// Maps a field-type code back to an uppercase .NET type name such as "SYSTEM.INT32", or to
        /// the same format strings as TranslateSystemTypeToCustom when returnFormatString is set.
        /// The input is uppercased before it is compared with the code constants.
        /// </summary>
        internal static string TranslateCustomTypeToSystem(string customFieldType, bool returnFormatString = false)
        {
            string retValue = "";
            try
            {
                string custType = customFieldType.ToUpper();
                if (custType == FLDTYPE_INT)
                {
                    retValue = "SYSTEM.INT32";
                    if (returnFormatString)
                    { retValue = "n0"; }
                }
                else if (custType == FLDTYPE_BIGINT)
                {
                    retValue = "SYSTEM.INT64";
                    if (returnFormatString)
                    { retValue = "n0"; }
                }
                else if (custType == FLDTYPE_NUMERIC)
                {
                    retValue = "SYSTEM.DOUBLE";
                    if (returnFormatString)
                    { retValue = "n2"; }
                }
                else if (custType == FLDTYPE_DATE)
                {
                    retValue = "SYSTEM.DATETIME";
                    if (returnFormatString)
                    { retValue = "d"; }
                }
                else if (custType == FLDTYPE_IMAGE)
                {
                    retValue = "SYSTEM.BYTE[]";
                    if (returnFormatString)
                    { retValue = ""; }
                }
                else
                {
                    // Any code not matched above maps to "SYSTEM.STRING" with no format string.
                    retValue = "SYSTEM.STRING";
                    if (returnFormatString)
                    { retValue = ""; }
                }
            }
            catch (Exception ex)
            {
                retValue = "";
                WriteToLog(ref ex, false, "TranslateCustomTypeToSystem: (TYP: " + customFieldType + ")");
            }
            return retValue;
        }
        #endregion
    }
}
