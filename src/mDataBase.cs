/*
 * Works on in-memory DataTable objects passed by reference to build a navigator's field and type
 * lists, collapse duplicate rows, split delimited values into extra rows and trim columns. The
 * three database-wide routines drop tables missing from the application's table list, alter column
 * types and sizes to match the design, and purge rows flagged IsDeleted = 'Yes'. Each of them asks
 * for confirmation, calls gBase.CloseAllAppObjects before touching the database and reports
 * progress through ShowProgressBar. Names and types travel as pipe-delimited strings that are
 * split into arrays and read in parallel by index. Every method catches its own exceptions and
 * logs them without rethrowing, so callers learn of a failure only from the log, a return value or
 * ref arguments left as they were.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    static partial class mData
    {
        /// <summary>
        /// Builds a pipe-delimited field list for a navigator and a type list that matches it entry
        /// for entry. The four fixed fields and the navigator field come first, all typed as
        /// varchar. The duplicate-check field follows when it differs from the navigator field,
        /// then the parent key field when one is given. Color, filter and sort fields are added
        /// only when found in fldNames, taking the type at the same index of fldTypes, and none is
        /// added twice.
        /// </summary>
        internal static string ConcatenateNavigatorFields(ref string lstFlds, ref string lstTyps, string navigatorFld, string parentKeyFld, string dupCheckFld, string colorFields, string filterFlds, string defaultSort, string fldNames, string fldTypes)
        {
            // answer never changes, so the method returns "True" on every path, including after a
            // logged exception. An unchanged lstFlds, not the result, is what shows a failure.
            bool answer = true;
            string newFlds = "";
            string newTyps = "";
            // fldNames and fldTypes are parallel lists: the type for aFlds[i] is read from
            // aTyps[i], so fldTypes needs at least as many entries as fldNames.
            string[] aFlds = fldNames.Split('|');
            string[] aTyps = fldTypes.Split('|');
            int i = 0;
            try
            {
                newFlds = FLD_KEYID + "|" + FLD_DELETE + "|" + FLD_ACTIVE + "|" + navigatorFld;
                newTyps = FLDTYPE_VARCHAR + "|" + FLDTYPE_VARCHAR + "|" + FLDTYPE_VARCHAR + "|" + FLDTYPE_VARCHAR;
                // CompareString with false is a binary, case-sensitive comparison, so a
                // duplicate-check field that differs from the navigator field only in letter case
                // is still appended.
                if (Operators.CompareString(dupCheckFld, navigatorFld, false) != 0)
                {
                    newFlds = newFlds + "|" + dupCheckFld;
                    newTyps = newTyps + "|" + FLDTYPE_VARCHAR;
                }
                // The parent key is appended as varchar without being looked up in fldNames and
                // without a duplicate check.
                if (parentKeyFld.Length > 0)
                {
                    newFlds = newFlds + "|" + parentKeyFld;
                    newTyps = newTyps + "|" + FLDTYPE_VARCHAR;
                }
                if (colorFields.Length > 0)
                {
                    string[] sArray = colorFields.Split('|');
                    foreach (string colField in sArray)
                    {
                        // The check wraps the list and the name in '|' so only a whole name
                        // matches. Every added name follows a '|', since the first
                        // four entries are always present.
                        if (!("|" + newFlds + "|").Contains("|" + colField + "|"))
                        {
                            // This is a linear search for the color field in the full field list.
                            // A name that is not found is skipped, because it has no type to pair
                            // with.
                            int count = aFlds.GetUpperBound(0);
                            i = 0;
                            while (i <= count)
                            {
                                if (Operators.CompareString(aFlds[i], colField, false) == 0)
                                {
                                    newFlds = newFlds + "|" + colField;
                                    newTyps = newTyps + "|" + aTyps[i];
                                    break;
                                }
                                i++;
                            }
                        }
                    }
                }
                string[] sArray2 = filterFlds.Split('|');
                foreach (string filterFld in sArray2)
                {
                    // Empty entries, such as those from an empty filterFlds or a doubled '|', are
                    // skipped. The whole-name check keeps a field that is already listed from
                    // appearing twice.
                    if (filterFld.Length > 0 && !("|" + newFlds + "|").Contains("|" + filterFld + "|"))
                    {
                        int count2 = aFlds.GetUpperBound(0);
                        i = 0;
                        while (i <= count2)
                        {
                            if (Operators.CompareString(aFlds[i], filterFld, false) == 0)
                            {
                                newFlds = newFlds + "|" + filterFld;
                                newTyps = newTyps + "|" + aTyps[i];
                                break;
                            }
                            i++;
                        }
                    }
                }
                if (defaultSort.Length > 0)
                {
                    // Direction keywords are stripped before the split so that only field names
                    // remain. For example, "LastName DESC, FirstName" splits into "LastName " and
                    // " FirstName", and the Trim below gives LastName and FirstName.
                    defaultSort = defaultSort.Replace("ASC", "");
                    defaultSort = defaultSort.Replace("DESC", "");
                    string[] sArray3 = defaultSort.Split(',');
                    for (int k = 0; k < sArray3.Length; k++)
                    {
                        string defSortFld = sArray3[k];
                        defSortFld = defSortFld.Trim();
                        if (defSortFld.Length > 0 && !("|" + newFlds + "|").Contains("|" + defSortFld + "|"))
                        {
                            int count3 = aFlds.GetUpperBound(0);
                            i = 0;
                            while (i <= count3)
                            {
                                if (Operators.CompareString(aFlds[i], defSortFld, false) == 0)
                                {
                                    newFlds = newFlds + "|" + defSortFld;
                                    newTyps = newTyps + "|" + aTyps[i];
                                    break;
                                }
                                i++;
                            }
                        }
                    }
                }
                // The outputs are set only here, at the end of the try block, so an exception
                // anywhere above leaves both ref arguments as the caller passed them.
                lstFlds = newFlds;
                lstTyps = newTyps;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                aFlds = null;
                aTyps = null;
            }
            return Conversions.ToString(answer);
        }

        /// <summary>
        /// Collapses rows of dtTbl that share the same values in chkDupFlds into one row per
        /// distinct combination. For each combination, the matching rows are selected in sortText
        /// order. The first row is kept and its keyFld value goes into keepList, and the keyFld
        /// values of the others go into the returned list. dtTbl is replaced by the collapsed table
        /// only when duplicates exist and, if prompted, the user agrees.
        /// </summary>
        internal static ArrayList DeDuplicateTable(ref DataTable dtTbl, ref ArrayList keepList, string chkDupFlds, string keyFld, string sortText, bool showMessages = true, bool sumNumberFields = false, bool concatenateTextFields = false)
        {
            ArrayList removeList = new ArrayList();
            DataTable dupTbl = null;
            DataTable newTbl = null;
            int dupCount = 0;
            string[] dupFlds = null;
            string[] dupTyps = null;
            string[] numFlds = null;
            object[] numTots = null;
            string[] fldNames = null;
            bool ok = true;
            int i = 0;
            int k = 0;
            int n = 0;
            try
            {
                // keepList is replaced on every call. It stays empty when dtTbl is null or empty,
                // when there are no duplicates, or when the user declines.
                keepList = new ArrayList();
                if (dtTbl != null && dtTbl.Rows.Count > 0)
                {
                    // Duplicate fields may be separated by ';' (with or without a following space)
                    // or by '|', and a ';' anywhere takes precedence. "City; State" and
                    // "City|State" both give City and State, and a single name becomes a one-entry
                    // array.
                    if (!chkDupFlds.Contains(";"))
                    {
                        if (chkDupFlds.Contains("|"))
                        {
                            dupFlds = chkDupFlds.Split('|');
                        }
                        else
                        {
                            dupFlds = new string[] { chkDupFlds };
                        }
                    }
                    else
                    {
                        chkDupFlds = chkDupFlds.Replace("; ", ";");
                        dupFlds = chkDupFlds.Split(';');
                    }
                    // Every duplicate field starts as varchar. The column loop below overwrites
                    // the entry with the column's translated type when a column of exactly that
                    // name exists. That type later decides how each value is quoted in the filter.
                    dupTyps = new string[checked(dupFlds.GetUpperBound(0) + 1)];
                    int count = dupTyps.GetUpperBound(0);
                    n = 0;
                    while (n <= count)
                    {
                        dupTyps[n] = FLDTYPE_VARCHAR;
                        n++;
                    }
                    // Both arrays start with one empty slot and k starts at -1, so the first
                    // numeric column found overwrites slot 0 and each later one grows the arrays
                    // by one.
                    numTots = new object[] { "" };
                    numFlds = new string[] { "" };
                    // Groups are read from a copy so that changes to a kept row never reach dtTbl.
                    DataTable srcTbl = dtTbl.Copy();
                    // newTbl has dtTbl's columns but no rows, and it collects one surviving row
                    // per distinct combination.
                    newTbl = dtTbl.Copy();
                    newTbl.Rows.Clear();
                    k = -1;
                    fldNames = new string[checked(dtTbl.Columns.Count - 1 + 1)];
                    int count2 = checked(dtTbl.Columns.Count - 1);
                    i = 0;
                    while (i <= count2)
                    {
                        // fldNames records every column name so that the kept row can be copied
                        // field by field into newTbl.
                        string fldName = fldNames[i] = dtTbl.Columns[i].ColumnName;
                        string strTyp = dtTbl.Columns[i].DataType.ToString();
                        strTyp = TranslateSystemTypeToCustom(strTyp, false);
                        int count3 = dupFlds.GetUpperBound(0);
                        n = 0;
                        while (n <= count3)
                        {
                            if (Operators.CompareString(dupFlds[n], fldName, false) == 0)
                            {
                                dupTyps[n] = strTyp;
                                break;
                            }
                            n++;
                        }
                        // Only bigint, int, numeric and decimal columns are totalled, and only if
                        // they are not themselves duplicate-check fields.
                        if (sumNumberFields && !dupFlds.Contains(fldName))
                        {
                            if (Operators.CompareString(strTyp, FLDTYPE_BIGINT, false) == 0 || Operators.CompareString(strTyp, FLDTYPE_INT, false) == 0 || Operators.CompareString(strTyp, FLDTYPE_NUMERIC, false) == 0 || Operators.CompareString(strTyp, FLDTYPE_DECIMAL, false) == 0)
                            {
                                k = checked(k + 1);
                                numFlds = (string[])Utils.CopyArray(numFlds, new string[checked(k + 1)]);
                                numFlds[k] = fldName;
                                numTots = (object[])Utils.CopyArray(numTots, new object[checked(k + 1)]);
                                numTots[k] = 0;
                            }
                        }
                        i++;
                    }
                    // ToTable with distinct set to true returns one row per distinct combination
                    // of the duplicate fields. The row-count difference is the number of rows to
                    // remove: 10 rows over 7 combinations gives dupCount = 3.
                    dupTbl = dtTbl.DefaultView.ToTable(true, dupFlds);
                    if (dupTbl != null)
                    {
                        dupCount = checked(dtTbl.Rows.Count - dupTbl.Rows.Count);
                        if (dupCount > 0)
                        {
                            if (showMessages)
                            {
                                string sortMessage = "NOTE: the OLDEST record will be kept (first one created) ";
                                // The message only describes the survivor. The row actually kept
                                // is the first one in sortText order, and the test looks for "
                                // DESC" with a leading space after upper-casing.
                                if (sortText.ToUpper().Contains(" DESC"))
                                {
                                    sortMessage = "NOTE: the LAST record will be kept (newest one) ";
                                }
                                if (chkDupFlds.Contains("|"))
                                {
                                    // The '|' separators are turned into "; " only for display in
                                    // the prompt.
                                    chkDupFlds = chkDupFlds.Replace("|", "; ");
                                }
                                // Answering No sets ok to false. The removal loop is then skipped,
                                // dtTbl is left unchanged, and both keepList and the returned list
                                // stay empty.
                                ok = Conversions.ToBoolean(Interaction.IIf(MessageBox.Show("We found " + Strings.FormatNumber(RuntimeHelpers.GetObjectValue(dupCount), 0, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault) + " duplicate records in the current data set based on " + chkDupFlds + "  field(s). " + sortMessage + "... do you want to delete the duplicates?", "Remove Duplicates?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes, true, false));
                            }
                            if (ok)
                            {
                                // Each pass handles one distinct combination: it builds a
                                // DataTable filter expression matching that combination, then
                                // selects the rows that match it.
                                int count4 = checked(dupTbl.Rows.Count - 1);
                                n = 0;
                                while (n <= count4)
                                {
                                    string defVals = "";
                                    int count5 = dupFlds.GetUpperBound(0);
                                    i = 0;
                                    while (i <= count5)
                                    {
                                        string dupFld = dupFlds[i];
                                        string strVal = dupTbl.Rows[n][dupFld].ToString();
                                        // Apostrophes are doubled so that a value such as O'Neil
                                        // stays inside its quoted literal.
                                        strVal = strVal.Replace("'", "''");
                                        // Field names containing spaces are wrapped in brackets so
                                        // that the filter parser reads each one as a single column
                                        // name.
                                        if (dupFld.Contains(" "))
                                        {
                                            dupFld = "[" + dupFld + "]";
                                        }
                                        string typ = dupTyps[i];
                                        // Numeric types go into the filter unquoted, dates go
                                        // between '#' signs, and every other type goes between
                                        // apostrophes. For example: Qty = 5, City = 'Paris'.
                                        if (Operators.CompareString(typ, FLDTYPE_BIGINT, false) != 0 && Operators.CompareString(typ, FLDTYPE_INT, false) != 0 && Operators.CompareString(typ, FLDTYPE_DECIMAL, false) != 0 && Operators.CompareString(typ, FLDTYPE_NUMERIC, false) != 0)
                                        {
                                            if (Operators.CompareString(typ, FLDTYPE_DATE, false) == 0)
                                            {
                                                object dateVal = dupTbl.Rows[n][dupFlds[i]];
                                                if (dateVal is DateTime)
                                                {
                                                    // A DateTime is written in invariant ISO form with
                                                    // seven fraction digits, so the literal does not
                                                    // depend on the current culture and keeps the
                                                    // value's full tick precision.
                                                    strVal = ((DateTime)dateVal).ToString("yyyy-MM-dd'T'HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
                                                }
                                                strVal = strVal.Replace("'", "''");
                                                strVal = "#" + strVal + "#";
                                            }
                                            else
                                            {
                                                strVal = "'" + strVal + "'";
                                            }
                                        }
                                        string curDef = dupFld + " = " + strVal;
                                        // An empty date renders as "##", which is not a valid
                                        // literal. It is matched with IS NULL instead. A null
                                        // value of any type is matched the same way.
                                        if (dupTbl.Rows[n][dupFlds[i]] == DBNull.Value || (Operators.CompareString(dupTyps[i], FLDTYPE_DATE, false) == 0 && Operators.CompareString(strVal, "##", false) == 0))
                                        {
                                            curDef = dupFld + " IS NULL";
                                        }
                                        // The conditions are joined with AND, for example City =
                                        // 'Paris' AND [Zip Code] = '75001'.
                                        defVals = ((!(defVals.Length > 0)) ? curDef : (defVals + " AND " + curDef));

                                        i++;
                                    }
                                    // Rows come from srcTbl in sortText order, so dr[0] is the
                                    // survivor. If the filter matches nothing, this combination
                                    // adds no row to newTbl.
                                    DataRow[] dr = srcTbl.Select(defVals, sortText);
                                    if (dr != null && dr.Length != 0)
                                    {
                                        // The survivor's original key is recorded before the
                                        // concatenation below can overwrite its key field.
                                        keepList.Add(dr[0][keyFld].ToString());
                                        if (dr.Length > 1)
                                        {
                                            // The progress text shows the index of the current
                                            // combination, and it appears only for groups with
                                            // more than one row.
                                            gWait.ShowProgressBar("Checking..." + n.ToString() + "...");
                                            int count6 = dr.GetUpperBound(0);
                                            for (k = 1; k <= count6; k = checked(k + 1))
                                            {
                                                removeList.Add(dr[k][keyFld].ToString());
                                            }
                                            if (sumNumberFields)
                                            {
                                                int count7 = numFlds.GetUpperBound(0);
                                                k = 0;
                                                while (k <= count7)
                                                {
                                                    // numTots is shared across groups, so the totals are
                                                    // reset before each group is summed.
                                                    numTots[k] = 0;
                                                    k = checked(k + 1);
                                                }
                                                count7 = dr.GetUpperBound(0);
                                                // The sum covers every row in the group, including
                                                // the kept one, and values that are not numeric are
                                                // skipped. For example, quantities 2, 3 and 5 in one
                                                // group leave 10 in the kept row.
                                                for (k = 0; k <= count7; k = checked(k + 1))
                                                {
                                                    int count8 = numFlds.GetUpperBound(0);
                                                    i = 0;
                                                    while (i <= count8)
                                                    {
                                                        object val = RuntimeHelpers.GetObjectValue(dr[k][numFlds[i]]);
                                                        if (Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(val)))
                                                        {
                                                            numTots[i] = Operators.AddObject(numTots[i], RuntimeHelpers.GetObjectValue(val));
                                                        }
                                                        i = checked(i + 1);
                                                    }
                                                }
                                                // The totals are written into the row inside srcTbl.
                                                // They reach the result because that row's fields
                                                // are copied into newTbl just below.
                                                dr[0].BeginEdit();
                                                count7 = numFlds.GetUpperBound(0);
                                                i = 0;
                                                while (i <= count7)
                                                {
                                                    dr[0][numFlds[i]] = RuntimeHelpers.GetObjectValue(numTots[i]);
                                                    i = checked(i + 1);
                                                }
                                                dr[0].EndEdit();
                                            }
                                            else if (concatenateTextFields)
                                            {
                                                // This branch runs only when sumNumberFields is
                                                // false. It gathers the group's distinct, non-empty
                                                // key values, so keys A, B, A give "A; B".
                                                string newVal = "";
                                                int newKeyCnt = 0;
                                                string[] newKeyFlds = null;
                                                // The array starts with one null slot and the
                                                // counter at -1, so the first key fills slot 0 and
                                                // each later distinct key grows the array by one.
                                                newKeyCnt = -1;
                                                newKeyFlds = new string[1];
                                                int count9 = dr.GetUpperBound(0);
                                                for (k = 0; k <= count9; k = checked(k + 1))
                                                {
                                                    string drKeyID = dr[k][keyFld].ToString();
                                                    if (drKeyID.Length > 0 && !newKeyFlds.Contains(drKeyID))
                                                    {
                                                        newKeyCnt = checked(newKeyCnt + 1);
                                                        newKeyFlds = (string[])Utils.CopyArray(newKeyFlds, new string[checked(newKeyCnt + 1)]);
                                                        newKeyFlds[newKeyCnt] = drKeyID;
                                                    }
                                                }
                                                // If no row has a non-empty key, the single null
                                                // slot remains and Join turns it into an empty
                                                // string.
                                                newVal = string.Join("; ", newKeyFlds);
                                                newKeyFlds = null;
                                                dr[0].BeginEdit();
                                                // The joined keys replace the key only in the kept
                                                // row of srcTbl, while keepList already holds the
                                                // original key.
                                                dr[0][keyFld] = newVal;
                                                dr[0].EndEdit();
                                            }
                                        }
                                        // The kept row, including any totals or joined keys, is
                                        // copied value by value into newTbl, because a DataRow
                                        // cannot belong to two tables.
                                        DataRow newDr = newTbl.NewRow();
                                        int count11 = fldNames.GetUpperBound(0);
                                        k = 0;
                                        while (k <= count11)
                                        {
                                            newDr[fldNames[k]] = RuntimeHelpers.GetObjectValue(dr[0][fldNames[k]]);
                                            k = checked(k + 1);
                                        }
                                        newTbl.Rows.Add(newDr);
                                    }
                                    n = checked(n + 1);
                                }
                            }
                        }
                    }
                    // When dupCount is zero the removal loop never ran and only the message is
                    // shown. Otherwise dtTbl is swapped out only if the user agreed.
                    if (dupCount == 0)
                    {
                        if (showMessages)
                        {
                            MessageBox.Show("There are NO duplicate records based on the " + chkDupFlds + " field(s).", "No Duplicates Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else if (ok)
                    {
                        // A copy of newTbl replaces the caller's reference. The DataTable object
                        // the caller passed in is not modified.
                        dtTbl = newTbl.Copy();
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // On an exception, the list of keys to remove is emptied, so a caller acting on it
                // deletes nothing. keepList may still hold keys added before the failure, and
                // dtTbl stays as it was because the swap comes last.
                removeList.Clear();
                gLogs.WriteToLog(ref ex, showMessages, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                // The progress bar is cleared on every exit, including after a failure.
                gWait.ShowProgressBar("");
                dupFlds = null;
                numFlds = null;
                numTots = null;
                newTbl = null;
                dupTbl = null;
            }
            return removeList;
        }

        /// <summary>
        /// Turns each row whose fieldName value contains the delimiter into one row per piece. The
        /// first piece, trimmed, replaces the value in the original row. Each further piece goes
        /// into a new row that copies every other column, with a fresh KeyID from CreateUniqueID
        /// when a column named exactly KeyID exists. For example, "Red, Green,Blue" split on ","
        /// leaves Red in the row and adds rows holding Green and Blue.
        /// </summary>
        internal static void SplitFieldByDelimiter(ref DataTable thisTbl, string fieldName, string fieldDelimiter)
        {
            DataTable tmpTbl = null;
            int x = 0;
            int n = 0;
            int k = 0;
            try
            {
                if (thisTbl != null && thisTbl.Columns.Contains(fieldName))
                {
                    // tmpTbl has the same schema but no rows. New rows are gathered there and
                    // merged only after the loop, so they are not split again and the row count
                    // read at the start stays valid.
                    tmpTbl = thisTbl.Copy();
                    tmpTbl.Rows.Clear();
                    int count = checked(thisTbl.Rows.Count - 1);
                    for (x = 0; x <= count; x = checked(x + 1))
                    {
                        string val = thisTbl.Rows[x][fieldName].ToString();
                        if (val.Length > 0 && val.Contains(fieldDelimiter))
                        {
                            // Conversions.ToChar takes the first character of fieldDelimiter, and
                            // that single character is what the split uses.
                            string[] aVals = val.Split(Conversions.ToChar(fieldDelimiter));
                            int count2 = aVals.GetUpperBound(0);
                            for (n = 0; n <= count2; n = checked(n + 1))
                            {
                                if (n == 0)
                                {
                                    thisTbl.Rows[x].BeginEdit();
                                    thisTbl.Rows[x][fieldName] = aVals[n].Trim();
                                    thisTbl.Rows[x].EndEdit();
                                }
                                else
                                {
                                    // Every piece after the first becomes a new row, including an
                                    // empty piece produced by two delimiters in a row.
                                    DataRow newRow = tmpTbl.NewRow();
                                    int count3 = checked(tmpTbl.Columns.Count - 1);
                                    for (k = 0; k <= count3; k = checked(k + 1))
                                    {
                                        string newCol = tmpTbl.Columns[k].ColumnName;
                                        // The KeyID column gets a new ID so that the added row
                                        // does not repeat the original key. The split column gets
                                        // the trimmed piece, and every other column copies the
                                        // original row's value.
                                        switch (Operators.CompareString(newCol, "KeyID", false))
                                        {
                                            default:
                                                switch (Operators.CompareString(newCol, fieldName, false))
                                                {
                                                    default:
                                                        newRow[newCol] = RuntimeHelpers.GetObjectValue(thisTbl.Rows[x][newCol]);
                                                        break;
                                                    case 0:
                                                        newRow[newCol] = aVals[n].Trim();
                                                        break;
                                                }
                                                break;
                                            case 0:
                                                newRow[newCol] = CreateUniqueID();
                                                break;
                                        }
                                    }
                                    tmpTbl.Rows.Add(newRow);
                                }
                            }
                        }
                    }
                    if (tmpTbl.Rows.Count > 0)
                    {
                        // Merge with preserveChanges set to true and MissingSchemaAction.Add
                        // appends the new rows. If thisTbl has a primary key, a new row whose key
                        // matches an existing row is merged into that row instead.
                        thisTbl.Merge(tmpTbl, true, MissingSchemaAction.Add);
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // The error is logged and swallowed. If it happens inside the loop, rows already
                // edited keep their first-piece values and no new rows are merged.
                WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
                return;
            }
            finally
            {
                tmpTbl = null;
            }
        }

        /// <summary>
        /// Keeps only the columns of dtTable whose names appear in flds and removes the others in
        /// place, matching names exactly and case-sensitively. It returns false only when an
        /// exception is thrown, for example when a column cannot be removed, and columns removed
        /// before that point stay removed. If flds or the table is null, nothing changes and the
        /// result is true.
        /// </summary>
        internal static bool RemoveFieldsFromTable(ref DataTable dtTable, ref string[] flds, bool isXMLTable = false)
        {
            bool answer = true;
            int i = 0;
            try
            {
                if (flds != null & dtTable != null)
                {
                    // Columns are visited from the last index down, so removing one does not shift
                    // the indexes that are still to be visited.
                    i = checked(dtTable.Columns.Count - 1);
                    while (i >= 0)
                    {
                        string colName = dtTable.Columns[i].ColumnName;
                        if (colName.Length > 0 && !flds.Contains(colName))
                        {
                            dtTable.Columns.Remove(colName);
                        }
                        checked
                        {
                            i--;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                answer = false;
                WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            return answer;
        }

        /// <summary>
        /// After confirmation, drops every table in the current database whose name is not in the
        /// application's own table list. Names are compared case-insensitively by upper-casing both
        /// sides. BDF databases go through gData.DeleteTable and every other type gets a DROP TABLE
        /// statement. App objects are closed before the work and again after the summary message.
        /// </summary>
        internal static void DeleteOrphanTables()
        {
            int tCnt = 0;
            int i = 0;
            try
            {
                if (MessageBox.Show("Do you want to delete all tables in this database that are NOT a part of this application's design?", "Delete Orphan Tables?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    gBase.CloseAllAppObjects(false);
                    string dbType = CurrentDatabaseType;
                    string dbPath = CurrentConnectionString;
                    // tblList holds the names actually present in the database, and tblNames is
                    // the application's pipe-delimited list.
                    ArrayList tblList = gData.ReadTableNames(dbPath);
                    string tblNames = gBase.AppAllTables(true);
                    // When the application reports no tables, nothing is dropped. Without this
                    // check, every table in the database would count as an orphan.
                    if (tblNames.Length > 0)
                    {
                        // Wrapping the list and each name in '|' makes Contains match whole names
                        // only. For example, a database table ORDERS is still treated as an orphan
                        // when the application list holds only ORDERSARCHIVE.
                        tblNames = "|" + tblNames.ToUpper() + "|";
                        int count = checked(tblList.Count - 1);
                        i = 0;
                        while (i <= count)
                        {
                            string tblName = tblList[i].ToString();
                            if (tblName.Length > 0)
                            {
                                string oTblName = tblName;
                                tblName = "|" + tblName.ToUpper() + "|";
                                if (!tblNames.Contains(tblName))
                                {
                                    ShowProgressBar("Removing " + oTblName + "...");
                                    switch (Operators.CompareString(dbType, FileTypeBDF, false))
                                    {
                                        case 0:
                                            gData.DeleteTable(dbPath, FileTypeBDF, oTblName);
                                            break;
                                        default:
                                            gData.ExecuteUpdateQuery(dbPath, "DROP TABLE " + oTblName, false, false);
                                            break;
                                    }
                                    // tCnt counts each table a removal was issued for. The results
                                    // of DeleteTable and ExecuteUpdateQuery are not checked.
                                    tCnt = checked(tCnt + 1);
                                }
                            }
                            i++;
                        }
                    }
                    ShowProgressBar("");
                    if (tCnt > -1)
                    {
                        string msgText = Strings.FormatNumber(tCnt, 0, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault) + " orphan tables were removed from this database.";
                        if (tCnt == 0)
                        {
                            msgText = "No orphan tables were found or removed from this database.";
                        }
                        MessageBox.Show(msgText, "Update Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        gBase.CloseAllAppObjects(false);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                ShowProgressBar("");
            }
        }

        /// <summary>
        /// After confirmation, the user picks application tables, and each field's column type and
        /// varchar size in the database is brought in line with that table's design. The design
        /// comes from DesignInfoByTable, and the current state comes from one read of
        /// INFORMATION_SCHEMA.COLUMNS covering all tables. Each ALTER that succeeds is counted and
        /// written to the log.
        /// </summary>
        internal static void ResizeFieldsByTable()
        {
            string DBPath = CurrentConnectionString;
            int fldCnt = 0;
            int i = 0;
            int k = 0;
            try
            {
                if (MessageBox.Show("Do you want to verify all field sizes in one or more tables in this database?", "Reset Field Sizes?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                gBase.CloseAllAppObjects(false);
                gData.ReadTableNames(DBPath);
                // The database type is derived from the connection string, and it selects the
                // command-text builder used below.
                string dbType = DatabaseTypeFromConnectionString(ref DBPath, false);
                string appTables = gBase.AppAllTables(true);
                if (appTables.Length > 0)
                {
                    string[] sArray = appTables.Split('|');
                    ArrayList tblList = new ArrayList();
                    foreach (string tblName in sArray)
                    {
                        tblList.Add(tblName);
                    }
                    // The application's tables are offered in a check list, with the same list
                    // passed for both list arguments. A null result skips the work but still shows
                    // the "No fields were updated" message, while an empty selection returns with
                    // no message.
                    ArrayList chosenList = gDialogs.ShowCheckListBox(tblList, tblList, "Choose Tables to Review", false, false, false);
                    if (chosenList != null)
                    {
                        if (chosenList.Count <= 0)
                        {
                            return;
                        }
                        string cmdText = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS";
                        // Column metadata for the whole database is read once and filtered per
                        // table below. If it cannot be read, fldCnt is set to -1 so that no
                        // summary message follows the error message.
                        DataTable schemaTbl = gData.ReadDataTable(DBPath, cmdText, "", "", "", "", "", "", "", 0, false);
                        if (schemaTbl != null)
                        {
                            foreach (object item in chosenList)
                            {
                                string tableName = Conversions.ToString(item);
                                if (tableName.Length > 0)
                                {
                                    ShowProgressBar("Verifying " + tableName + "...");
                                    string items = "";
                                    string items2 = "";
                                    string items3 = "";
                                    string items4 = "";
                                    string items5 = "";
                                    string items6 = "";
                                    bool anySort = true;
                                    // DesignInfoByTable fills items with the design's field names,
                                    // items2 with their types and items3 with their sizes. Each is
                                    // pipe-delimited and read below in parallel by index, so all
                                    // three must have the same number of entries.
                                    DesignInfoByTable(ref items, ref items2, ref items3, ref items4, ref items5, ref items6, ref anySort, tableName, false);
                                    if (items.Length > 0)
                                    {
                                        string[] fldNames = items.Split('|');
                                        string[] fldTypes = items2.Split('|');
                                        string[] fldSizes = items3.Split('|');
                                        int count = fldSizes.GetUpperBound(0);
                                        for (i = 0; i <= count; i = checked(i + 1))
                                        {
                                            // Sizes that are not numbers, such as an empty entry,
                                            // become 0 so that the integer conversions below do
                                            // not fail.
                                            if (!Versioned.IsNumeric(fldSizes[i]))
                                            {
                                                fldSizes[i] = "0";
                                            }
                                        }
                                        // Select returns an empty array when the table has no
                                        // schema rows. The inner loop then finds nothing and the
                                        // field keeps its design values.
                                        DataRow[] schemaRows = schemaTbl.Select("table_name = '" + tableName + "'");
                                        int count2 = fldNames.GetUpperBound(0);
                                        for (i = 0; i <= count2; i = checked(i + 1))
                                        {
                                            ShowProgressBar("Checking field '" + fldNames[i] + "'...");
                                            string newType = "";
                                            string curType = fldTypes[i];
                                            // curType and curSize start as the design values, so a
                                            // field with no schema row compares equal to its
                                            // design and is not altered.
                                            int curSize = Conversions.ToInteger(fldSizes[i]);
                                            if (schemaRows != null)
                                            {
                                                int count3 = schemaRows.GetUpperBound(0);
                                                for (k = 0; k <= count3; k = checked(k + 1))
                                                {
                                                    if (Operators.CompareString(schemaRows[k]["column_name"].ToString(), fldNames[i], false) == 0)
                                                    {
                                                        // character_maximum_length is null for non-character
                                                        // columns, and in that case the design size is kept
                                                        // for the comparison.
                                                        if (schemaRows[k]["character_maximum_length"] != DBNull.Value)
                                                        {
                                                            curSize = Conversions.ToInteger(schemaRows[k]["character_maximum_length"]);
                                                        }
                                                        curType = schemaRows[k]["data_type"].ToString();
                                                        curType = TranslateSystemTypeToCustom(curType, false);
                                                        break;
                                                    }
                                                }
                                            }
                                            // Two cases lead to an ALTER: the types differ (size
                                            // is ignored), or both are varchar and the sizes
                                            // differ. For example, a design varchar of 100 against
                                            // a database length of 50 builds the varchar-100
                                            // command text for the database type.
                                            if (Operators.CompareString(curType, fldTypes[i], false) != 0)
                                            {
                                                // In this branch only Access and SQL Server types
                                                // build a command. Any other type, including SQLite,
                                                // leaves newType empty and the field unchanged.
                                                if (Operators.CompareString(dbType, FileTypeAccess, false) == 0)
                                                {
                                                    newType = gDataAccess.FieldCommandTextForAccess(fldTypes[i], Conversions.ToInteger(fldSizes[i]));
                                                }
                                                else if (Operators.CompareString(dbType, FileTypeSQL, false) == 0 || Operators.CompareString(dbType, FileTypeSQLEXP, false) == 0)
                                                {
                                                    newType = gDataSQL.FieldCommandTextForSQL(fldTypes[i], fldSizes[i]);
                                                }
                                                else if (Operators.CompareString(dbType, FileTypeBDF, false) == 0)
                                                {
                                                    newType = "";
                                                }
                                            }
                                            else if (Operators.CompareString(fldTypes[i], FLDTYPE_VARCHAR, false) == 0 && curSize != Conversions.ToInteger(fldSizes[i]))
                                            {
                                                // In the size branch, SQLite also gets command text,
                                                // while BDF still gets none.
                                                if (Operators.CompareString(dbType, FileTypeAccess, false) == 0)
                                                {
                                                    newType = gDataAccess.FieldCommandTextForAccess(fldTypes[i], Conversions.ToInteger(fldSizes[i]));
                                                }
                                                else if (Operators.CompareString(dbType, FileTypeSQLite, false) == 0)
                                                {
                                                    newType = gDataSQLite.FieldCommandTextForSQLite(fldTypes[i], fldSizes[i]);
                                                }
                                                else if (Operators.CompareString(dbType, FileTypeSQL, false) == 0 || Operators.CompareString(dbType, FileTypeSQLEXP, false) == 0)
                                                {
                                                    newType = gDataSQL.FieldCommandTextForSQL(fldTypes[i], fldSizes[i]);
                                                }
                                                else if (Operators.CompareString(dbType, FileTypeBDF, false) == 0)
                                                {
                                                    newType = "";
                                                }
                                            }
                                            if (newType.Length > 0)
                                            {
                                                cmdText = "ALTER TABLE " + tableName + " ALTER COLUMN " + fldNames[i] + " " + newType;
                                                // A result above -1 counts as success, and only then
                                                // is the field counted and a log line written.
                                                if (gData.ExecuteUpdateQuery(DBPath, cmdText, false, false) > -1)
                                                {
                                                    fldCnt = checked(fldCnt + 1);
                                                    WriteErrorLog("Field called '" + fldNames[i] + "' updated in " + tableName + " to type of " + newType + ".", "", false);
                                                }
                                            }
                                        }
                                        fldNames = null;
                                        fldTypes = null;
                                        fldSizes = null;
                                    }
                                }
                            }
                            schemaTbl = null;
                        }
                        else
                        {
                            MessageBox.Show("Unable to read the current Schema from this database.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            fldCnt = -1;
                        }
                    }
                }
                ShowProgressBar("");
                if (fldCnt > -1)
                {
                    string msgText = Strings.FormatNumber(fldCnt, 0, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault) + " fields were updated in this database. To see how many were changed in each table, view the Log file.";
                    if (fldCnt == 0)
                    {
                        msgText = "No fields were updated in this database.";
                    }
                    MessageBox.Show(msgText, "Refresh Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    gBase.CloseAllAppObjects(false);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                ShowProgressBar("");
            }
        }

        /// <summary>
        /// After confirmation, permanently deletes every row whose IsDeleted field is 'Yes' from
        /// each application table. BDF databases use gData.DeleteByQueryOrKey with that filter, and
        /// all other types run a DELETE statement. Positive per-table counts are logged per table,
        /// added up and reported in one message at the end.
        /// </summary>
        internal static void PurgeDeletedRecords()
        {
            int tCnt = 0;
            int i = 0;
            try
            {
                if (MessageBox.Show("Do you want to remove all records marked for deletion (IsDeleted = 'Yes') from every table in this database?", "Purge Data?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    gBase.CloseAllAppObjects(false);
                    string dbType = CurrentDatabaseType;
                    string dbPath = CurrentConnectionString;
                    string AppTables = gBase.AppAllTables(true);
                    // Splitting an empty table list gives a single empty name, which the length
                    // check below skips.
                    string[] tblNames = AppTables.Split('|');
                    int count = tblNames.GetUpperBound(0);
                    i = 0;
                    while (i <= count)
                    {
                        // Inside checked, an overflowing total throws and is caught below, which
                        // ends the purge after the tables already purged.
                        checked
                        {
                            string tblName = tblNames[i];
                            if (tblName.Length > 0)
                            {
                                ShowProgressBar("Updating " + tblName + "...");
                                int delCnt = 0;
                                delCnt = ((Operators.CompareString(dbType, FileTypeBDF, false) != 0) ? gData.ExecuteUpdateQuery(dbPath, "DELETE FROM " + tblName + " WHERE IsDeleted = 'Yes'", false, false) : gData.DeleteByQueryOrKey(dbPath, tblName, "IsDeleted = 'Yes'", "", false, false));
                                // Only positive counts are added and logged. A zero or negative
                                // result is neither counted nor written to the log.
                                if (delCnt > 0)
                                {
                                    tCnt += delCnt;
                                    WriteErrorLog(delCnt + " records purged from " + tblName + ".", "", false);
                                }
                            }
                            i++;
                        }
                    }
                    tblNames = null;
                    ShowProgressBar("");
                    if (tCnt > -1)
                    {
                        string text = Strings.FormatNumber(tCnt, 0, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault) + " records were removed from this database. To see how many were deleted from each table, view the Log file.";
                        if (tCnt == 0)
                        {
                            text = "No records were found or removed from this database.";
                        }
                        MessageBox.Show(text, "Purge Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        gBase.CloseAllAppObjects(false);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                ShowProgressBar("");
            }
        }
    }
}
