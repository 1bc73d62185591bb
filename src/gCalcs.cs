/*
 * Evaluates the formula language that computes DataRow field values. CalculateFormulas walks
 * parallel arrays of field names, types, formats and formulas, has ReplaceFieldNamesWithValues
 * swap each [field] token for that row's value, routes the text to ProcessMultipleFormulas,
 * EvaluateIfStatement or EvaluateFieldFormula, and converts the answer to the column's type.
 * EvaluateFieldFormula is a long prefix dispatcher over @KEYWORD(...) formulas. It hands
 * arithmetic to EvaluateNumberFormula, conditions to IsStatementTrue and delimiter cuts to
 * EvaluateTextFormula, and runs bare SELECT text against the database. Multi-step formulas, split
 * by SplitFormula, pass each step's result to the next through @VAR references. Rounding, markup,
 * next-date and weighted-average helpers stand alone, and most methods log their own exceptions
 * and return a fallback value.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;

namespace BaseCode6 {
    /// <summary>
    /// All members are static and the class keeps no per-instance state. The only shared state is
    /// the formula lists, rounding names and delimiter strings below, which the code reads but
    /// never assigns.
    /// </summary>
    internal sealed class gCalcs {
        /// <summary>
        /// Step separator for multi-step formulas. CalculateFormulas sends any substituted formula
        /// containing it to ProcessMultipleFormulas. SplitFormula turns each occurrence into a line
        /// break before splitting, so "a###b" becomes the two steps "a" and "b".
        /// </summary>
        private static string _fDelim = "###";
        /// <summary>
        /// Separator inside a single database value returned by a SELECT formula.
        /// EvaluateFieldFormula splits such a value on it and lists each piece once in the joined
        /// result.
        /// </summary>
        private static string _concatDelim = "#--#";
        #region Formulas
        /// <summary>
        /// Pipe-separated catalogue of the standard formula templates, which AllFormulas splits
        /// into one entry per template. String.Split keeps empty entries, so each doubled pipe here
        /// yields an empty string in that list. The bracketed and angle-bracketed parts are
        /// placeholder text. The evaluators match keywords by prefix in their own code, not against
        /// this list, so adding a template here adds no behaviour.
        /// </summary>
        private static string STD_FORMULAS = "@NUMBER([field1] + [field2]; - [field3]; * [field4]; / [field5])|@NUMBERW([field1] + [field2]; - [field3]; * [field4]; / [field5])|" + "@IF(test formula ! value if true ! value if false)|" +
            "@MARKUPDOWN([base amount field], [adjRate field], [round type field])|@ROUNDNUMBER([number field], [roundup choice])|@NUMBERSONLY([field name])|@USERINITIALS|@ISIMAGE([file name field])|@USERNAME|@LENGTH([field(s) or value])|@EDITOR|@LASTEDITOR|@EDITDATE|@EDITDATENUM|@EDITDATELOCAL|@CREATEDATE|@CREATORNAME|" +
            "@DEFAULT(<value>)|" + "@KEYID|@BIRTHDAY|@CURRENTAGE([birth date field])|@TODAY|@TIMEORDER|@NOW|@KEYCODE([applicationField])|@YEAR([date field])|@YEARTODAY|@YEARMONTHTEXT|@MAINTENANCEYEARSTART([datefield])|" +
            "@PHOTODATETIME(<photo field name>)|" + "@YEAR-MONTH-DAY([datefield])|@MONTHENDDATE([date fieldname])|@MONTHTEXT([date fieldname])|@MONTH([date fieldname])||@NEARESTMONTHENDDATE([date fieldname])|@DAYTEXTTODAY|@DAYTEXT([date fieldname])|@YEAR-MONTH([date fieldname])|@DATEFROMYEARMONTHTEXT([fieldname])|" +
            "@DATEDIFFDAYS([date fieldname] OR @TODAY, [date fieldname] OR @TODAY)|@DATEDIFFWORKDAYS([date fieldname] OR @TODAY, [date fieldname] OR @TODAY)|@DATEDIFFTIME([time fieldname], [time fieldname])|@DAYNUMBER([date fieldname])|@DATECONVERT_MMDDYYYY([date fieldname])|" +
            "|@SYSTEMSETTING(<systemKey>)|" +
            "@DATE(<textvalue>)|@RTFTEXT([Comments])|@COPYRIGHT|@PADLEFT([fieldname], <length>, <character>)|" + "@PADRIGHT([fieldname], <length>, <character>)|@LEFT([fieldname], <length>)|@UPPER([fieldnames or value])|@LOWER([fieldnames or value])|@RIGHT([fieldname], <length>)|@FORMAT([field], dd-MMM-yyyy)|" +
            "@MONTHSPAST([datefield])|@YEARSPAST([datefield])|@MONTHSDIFF([datefield1], [datefield2])|@WEEKDAY([datefield])|" +
            "@NEXTDATE([datefield], [timePeriod], [numberOfPeriods], calcFutureDate=True [-1=False])|@CONTAINS([fieldname], <textToFind>, <textToReturnIfNotFound>, <textToReturnIfFound)|@FILETYPE([fieldname])|@FIELDNAME([text to cleanup])|" +
            "@WORKDAYSINDATERANGE([startDate], [endDate], [workDays])|" + "@MONTHFIRSTDATE([datefield])|@MONTHLASTDATE([datefield])|@LASTMONTHTEXT([fieldName])|@MONTHBEGDATE([monthText], [yearText])|@MONTHENDDATE([monthText], [yearText])|@FISCALYEARSTARTDATE([fiscalYrEndDate])|" +
            "@FISCALYEARENDDATE([fiscalEndMonthText], [yearText], [date])";

        /// <summary>
        /// Rounding type names compared by RoundNumberValue, which first converts the requested
        /// type to proper case. So "5 cents" or "TEN DOLLARS" match these values, while any unknown
        /// text falls through to plain whole-number rounding.
        /// </summary>
        internal static string ROUNDUP_NONE = "No Rounding";
        internal static string ROUNDUP_5CENTS = "5 Cents";
        internal static string ROUNDUP_9CENTS = "9 Cents";
        internal static string ROUNDUP_95CENTS = "95 Cents";
        internal static string ROUNDUP_99CENTS = "99 Cents";
        internal static string ROUNDUP_DOLLAR = "Dollar";
        internal static string ROUNDUP_TEN = "Ten Dollars";
        internal static string ROUNDUP_HUNDRED = "Hundred Dollars";
        internal static string ROUNDUP_THOUSAND = "Thousand Dollars";
        /// <summary>
        /// The same nine rounding names as the fields above, joined with pipes into one constant.
        /// The two must be kept in step when a rounding type is added or renamed.
        /// </summary>
        internal const string ROUNDUPS_ALL = "No Rounding|5 Cents|9 Cents|95 Cents|99 Cents|Dollar|Ten Dollars|Hundred Dollars|Thousand Dollars";
        internal static string TEXT_FORMULAS = "@PARENTHESES|@BRACKETS|@CURLYBRACES|@LEFTCOMMA|@LEFTSPACE|" +
            "@LEFTPOUND|@LEFTDASH|@LEFTSPACEDASHSPACE|@LEFTUNDERSCORE|@LEFTCOLON|@LEFTEQUALS|@RIGHTCOMMA|@RIGHTSPACE|@RIGHTSPACEDASH|@RIGHTPOUND|@RIGHTDASH|@RIGHTUNDERSCORE|@RIGHTCOLON|@RIGHTEQUALS";
        #endregion
        /// <summary>
        ///   Returns the current UTC time as an OLE automation date number
        /// </summary>
        internal static double ReplicationEditDate() {

            // Takes the local clock and converts it to UTC, so the same instant gives the same
            // number on machines in different time zones. ToOADate yields whole days since the OLE
            // base date plus the time of day as a fraction, the same figure @EDITDATENUM writes as
            // text.
            DateTime editDate = DateTime.Now;
            editDate = editDate.ToUniversalTime();
            return Conversions.ToDouble(editDate.ToOADate().ToString());
        } // End RepEditDate
        
        /// <summary>
        /// Builds a fresh list of the standard templates followed by the text keywords, each in
        /// string order. On any exception the partly filled list is cleared before being returned,
        /// so callers get either the full list or an empty one.
        /// </summary>
        internal static ArrayList AllFormulas() {
            ArrayList listAry = new ArrayList();
            try {
                foreach (string formula in STD_FORMULAS.Split(new char[] { '|' })) {
                    listAry.Add(formula);
                }
                foreach (string formula in TEXT_FORMULAS.Split(new char[] { '|' })) {
                    listAry.Add(formula);
                }
            } catch (Exception ex) {
                listAry.Clear();
                mData.WriteErrorLog("AllFormulas:" + "\r\n" + ex.Message, ex.ToString());
            }
            return listAry;
        }

        /// <summary>
        /// Recomputes every field that has a formula and writes the result into the row. The four
        /// arrays are parallel: index f in fldAry, typAry, fmtAry and calcAry describes the same
        /// column, and the loop runs over calcAry's bounds, so the other arrays need at least as
        /// many entries. Formulas run in array order, so a formula that reads a field set by an
        /// earlier formula sees the new value. An exception stops the remaining fields and is
        /// logged rather than thrown.
        /// </summary>
        internal static void CalculateFormulas(ref DataRow dRow, ref string[] fldAry, ref string[] typAry, ref string[] fmtAry, ref string[] calcAry, string keyID = "") {
            string v = "";
            int f = 0;
            try {
                // BeginEdit puts the row in edit mode, so the assignments below are held as
                // proposed values and committed together by EndEdit.
                dRow.BeginEdit();
  
                int upb = calcAry.GetUpperBound(0);

                for (f = 0; f <= upb; f++) {
                    // Fields with an empty formula are left untouched.
                    if (calcAry[f].Length > 0) {
                        string currFormula = calcAry[f];
                        string currValue = "";
                        // currValue is the field's existing content as text, empty for null or
                        // DBNull. Keywords such as @TODAY, @CREATEDATE, @DEFAULT and
                        // @PHOTODATETIME use it to keep a value already present instead of
                        // recomputing it.
                        if (dRow[fldAry[f]] != null) {
                            if (dRow[fldAry[f]] != System.DBNull.Value) {
                                currValue = dRow[fldAry[f]].ToString();
                            }
                        }
                        // A formula whose text, with leading @ characters removed, begins with
                        // "SELECT " in any case is treated as a query. Values substituted into it
                        // have their single quotes doubled so they stay inside SQL string
                        // literals.
                        bool isQuery = currFormula.Trim().TrimStart(new char[] { '@' }).ToUpper().StartsWith("SELECT ");
                        // Every [field] token is replaced by that row's value. Empty values are
                        // substituted too, because useEmptyValues is true, so "[a] + [b]" with an
                        // empty b becomes "5 + ".
                        string newValue = gCalcs.ReplaceFieldNamesWithValues(ref dRow, ref fldAry, fmtAry, currFormula, true, isQuery);

                        bool checkForDefault = true;
                        // checkForDefault is always true, so this simply tests for the ###
                        // separator. A formula containing it runs as a multi-step formula even
                        // when its first step starts with @IF, because this test comes first.
                        if (checkForDefault == newValue.Contains(_fDelim)) {
                            newValue = gCalcs.ProcessMultipleFormulas(newValue, currValue);
                        } else if (newValue.ToUpper().StartsWith("@IF(")) {
                            // The @IF( prefix and final parenthesis are stripped before
                            // EvaluateIfStatement splits the rest. Example: after substitution
                            // "@IF(5 > 3 ! High ! Low)" becomes "5 > 3 ! High ! Low", the
                            // condition holds, and "High" is returned because plain text evaluates
                            // to itself.
                            newValue = newValue.Replace("@IF(", "");
                            if (newValue.EndsWith(")")) {
                                newValue = newValue.Substring(0, newValue.Length - 1);
                            }
                            newValue = gCalcs.EvaluateIfStatement(newValue, currValue, keyID, typAry[f]);
                        } else if (newValue.ToUpper().StartsWith("@PHOTODATETIME")) {
                            // @PHOTODATETIME is handled here rather than in EvaluateFieldFormula
                            // because it needs another column's bytes from the row, which that
                            // method does not receive. It only fills an empty field and keeps a
                            // value already present. Its argument is a bare column name, not a
                            // [field] token, so it survives substitution and is looked up in
                            // fldAry with the LINQ Contains.
                            if (currValue.Length == 0) {
                                v = "@PHOTODATETIME(";
                                string photoField = newValue.Substring(v.Length).Trim();
                                photoField = photoField.TrimEnd(new char[] { ')' });
                                if (fldAry.Contains(photoField)) {
                                    object picObject = dRow[photoField];
                                    if (picObject != null) {
                                        if (picObject != System.DBNull.Value) {
                                            // GetPhotoDateFromField returns a date or DBNull. A
                                            // date is stored as its default string form, and
                                            // anything IsDate rejects leaves the result empty.
                                            object photoDate = gCalcs.GetPhotoDateFromField(ref picObject);
                                            if (Microsoft.VisualBasic.Information.IsDate(photoDate)) {
                                                newValue = (Conversions.ToDate(photoDate)).ToString();
                                            } else {
                                                newValue = "";
                                            }
                                        }
                                    }
                                }
                            } else {
                                newValue = currValue;
                            }
                        } else if (newValue.Contains("@") | newValue.ToUpper().StartsWith("SELECT ")) {
                            newValue = gCalcs.EvaluateFieldFormula(newValue, currValue, keyID, typAry[f]);
                        }
                        // The result is converted to the column's type. The type codes are the
                        // mData constants compared case-sensitively below.
                        string currType = typAry[f];
                        if (Operators.CompareString(currType, mData.FLDTYPE_INT, false) == 0 | Operators.CompareString(currType, mData.FLDTYPE_BIGINT, false) == 0) {
                            // DBNull.Value.ToString() is an empty string, so this check and the
                            // next both turn an empty result into 0 before the numeric test. A
                            // non-numeric result such as "n/a" also stores 0. Conversions.ToLong
                            // rounds fractions, so "7.6" is stored as 8.
                            if (newValue == System.DBNull.Value.ToString()) {
                                newValue = Conversions.ToString(0);
                            }
                            if (newValue.ToString().Length == 0) {
                                newValue = Conversions.ToString(0);
                            }
                            if (Versioned.IsNumeric(newValue)) {
                                dRow[fldAry[f]] = Conversions.ToLong(newValue);
                            } else {
                                dRow[fldAry[f]] = 0;
                            }
                        } else if (Operators.CompareString(currType, mData.FLDTYPE_NUMERIC, false) == 0) {
                            // Numeric columns keep fractions as a double and fall back to 0 for
                            // empty or non-numeric results, as the integer branch does.
                            if (newValue == System.DBNull.Value.ToString()) {
                                newValue = Conversions.ToString(0);
                            }
                            if (newValue.ToString().Length == 0) {
                                newValue = Conversions.ToString(0);
                            }
                            if (Versioned.IsNumeric(newValue)) {
                                dRow[fldAry[f]] = Conversions.ToDouble(newValue);
                            } else {
                                dRow[fldAry[f]] = 0;
                            }
                        } else if (Operators.CompareString(currType, mData.FLDTYPE_DATE, false) == 0) {
                            // The two-quote text '' stands for an empty value. An empty or
                            // non-date result stores DBNull rather than a default date.
                            if (Operators.CompareString(newValue, "''", false) == 0) {
                                newValue = "";
                            }
                            if (Microsoft.VisualBasic.Information.IsDate(newValue)) {
                                dRow[fldAry[f]] = Conversions.ToDate(newValue);
                            } else {
                                dRow[fldAry[f]] = System.DBNull.Value;
                            }
                        } else if (Operators.CompareString(currType, mData.FLDTYPE_IMAGE, false) != 0) {
                            // Image columns are never written by this loop, and every other type
                            // is stored as text. The three flag columns named here map "1" and "0"
                            // to "Yes" and "No" and keep other values. All other text columns have
                            // @CR@ and @NEWLINE markers expanded into line breaks.
                            switch (fldAry[f]) {
                                case "IsActive":
                                case "IsDeleted":
                                case "IsEdited": {
                                        if (Operators.CompareString(newValue, "1", false) == 0) {
                                            newValue = "Yes";
                                        } else if (Operators.CompareString(newValue, "0", false) == 0) {
                                            newValue = "No";
                                        }
                                        break;
                                    }
                                default: {
                                        newValue = gCalcs.ReplaceCarriageReturns(newValue);
                                        break;
                                    }
                            }
                            dRow[fldAry[f]] = newValue;
                        }
                    }
                }

                // EndEdit commits the proposed values of all fields at once.
                dRow.EndEdit();
            } catch (Exception ex) {
                mData.WriteErrorLog("CalculateFormulas:" + "\r\n" + ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Reads the photo-taken date embedded in an image stored as a byte array. The bytes are
        /// written to a new temporary file with a .bmp extension so that gText.PhotoDateTaken can
        /// read them from disk. The result is a DateTime when that text is a date, otherwise
        /// DBNull. Non-array values, arrays of one byte or less and any failure also give DBNull.
        /// </summary>
        internal static object GetPhotoDateFromField(ref object picObject) {
            object photoDate = System.DBNull.Value;
            try {
                if (picObject != null & picObject != System.DBNull.Value) {
                    if (Information.IsArray(picObject)) {
                        byte[] imgBytes = (byte[])picObject;
                        if (imgBytes.Length > 1) {
                            string tmpPicFile = gFiles.CreateTempDirTempFile(".bmp", "", "");
                            if (gFiles.WriteBinaryFile(tmpPicFile, ref imgBytes)) {
                                if (System.IO.File.Exists(tmpPicFile)) {
                                    // PhotoDateTaken returns text; only text that IsDate accepts
                                    // replaces the DBNull default.
                                    string tmpPhotoDateTaken = gText.PhotoDateTaken(tmpPicFile);
                                    if (tmpPhotoDateTaken.Length > 0 & Microsoft.VisualBasic.Information.IsDate(tmpPhotoDateTaken)) {
                                        photoDate = Conversions.ToDate(tmpPhotoDateTaken);
                                    }
                                }
                            }
                        }
                        imgBytes = null;
                    }
                }
            } catch (Exception ex) {
                mData.WriteErrorLog("GetPhotoDateFromField:" + "\r\n" + ex.Message, ex.ToString());
            }
            return photoDate;
        }

        /// <summary>
        /// Lists the distinct names written between [ and ], in order of first appearance. A name
        /// is recorded when the next [ is met or when the scan ends, and only characters after a [
        /// and before the following ] are kept. Example: "[a] + [b] * [a]" gives a, then b. Text
        /// lacking either bracket, and any failure, give an empty list.
        /// </summary>
        internal static ArrayList GetFieldsFromFormula(string formula) {
            ArrayList fieldAry = new ArrayList();
            string tmpField = "";
            bool isThisField = false;
            int i = 0;
            try {
                if (formula.Contains("[") & formula.Contains("]")) {
                    int upb = formula.Length - 1;
                    for (i = 0; i <= upb; i++) {
                        string chr = formula.Substring(i, 1);
                        // The ] test comes before the append, so the closing bracket is never
                        // copied into a name. The [ test comes after it, so the opening bracket is
                        // not copied either, and the name collected so far is saved before
                        // collection restarts.
                        if (Operators.CompareString(chr, "]", false) == 0) {
                            isThisField = false;
                        }
                        if (isThisField) {
                            tmpField += chr;
                        }
                        if (Operators.CompareString(chr, "[", false) == 0) {
                            isThisField = true;
                            if (tmpField.Length > 0) {
                                if (!fieldAry.Contains(tmpField)) {
                                    fieldAry.Add(tmpField);
                                }
                            }
                            tmpField = "";
                        }
                    }
                    if (tmpField.Length > 0 && !fieldAry.Contains(tmpField)) {
                        fieldAry.Add(tmpField);
                    }
                }
            } catch (Exception ex) {
                fieldAry.Clear();
                mData.WriteToLog(ref ex, false, "");
            }
            return fieldAry;
        }

        internal static string EvaluateFieldFormula(string formula, string currentValue, string keyID = "", string fldType = "") {
            string results = "";
            double Number = 0d;
            string KeyWord = "";
            DateTime tmpDate = DateTime.Today;
            int m = 0;
            int i = 0;
            try {
                formula = formula.Trim();
                formula = formula.Trim(new char[] { '\r' });
                // @RTFTEXT is exempt from the step and @IF checks because RTF markup may hold line
                // breaks, which would otherwise split it into separate steps.
                if (!formula.ToUpper().StartsWith("@RTFTEXT")) {
                    if (formula.Contains("\r\n") | formula.Contains(_fDelim)) {
                        results = gCalcs.ProcessMultipleFormulas(formula, currentValue);
                        return results;
                    } else if (formula.ToUpper().StartsWith("@IF(")) {
                        results = gCalcs.EvaluateIfStatement(formula, currentValue, keyID, fldType);
                        return results;
                    }
                }
                if (formula.StartsWith("@")) {
                    bool checkForDefault = true;
                    if (checkForDefault == formula.ToUpper().StartsWith("@KEYID")) {

                        // mData.CreateUniqueID is called only when the field has no value yet.
                        if (currentValue.Length == 0) {
                            results = mData.CreateUniqueID();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@COPYRIGHT")) {

                        results = currentValue;
                        if (currentValue.Length == 0) {
                            results = BaseCode6.My.MyProject.Application.Info.Copyright;
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@COPY")) {

                        results = currentValue;

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@TEXT(")) {

                        // @TEXT( returns its argument text. ReplaceFieldNamesWithValues strips
                        // this wrapper itself when a whole formula starts with it, so this branch
                        // serves @TEXT( text reached another way, such as the chosen part of an
                        // @IF.
                        KeyWord = "@TEXT(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        results = formula.TrimEnd(new char[] { ')' }).Trim();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LENGTH(")) {

                        // Counts the characters of the substituted argument after trimming; for
                        // example "@LENGTH(ABC12)" gives "5".
                        KeyWord = "@LENGTH(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' }).Trim();
                        int len = formula.Length;
                        results = len.ToString();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@SYSTEMSETTING(")) {

                        // The argument is the key passed to gBase.ReadSystemSetting. An empty key
                        // leaves the result empty.
                        KeyWord = "@SYSTEMSETTING(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        string sysKey = formula;
                        if (sysKey.Length > 0) {
                            results = gBase.ReadSystemSetting(sysKey, false, false);
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@RTFTEXT(")) {

                        KeyWord = "@RTFTEXT(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        string rtf = formula;
                        if (rtf.Length > 0) {
                            // A RichTextBox parses the RTF and yields plain text. Line breaks
                            // become ", ", and the replacements then drop that comma after
                            // sentence punctuation, so "Done.\nNext" becomes "Done. Next". The
                            // ",," pass runs twice to squeeze longer comma runs.
                            System.Windows.Forms.RichTextBox rtBox = new System.Windows.Forms.RichTextBox();
                            rtBox.Rtf = rtf;
                            results = rtBox.Text;
                            results = results.Replace("\n", ", ");
                            results = results.Replace(".,", ".");
                            results = results.Replace(";,", ";");
                            results = results.Replace(":,", ":");
                            results = results.Replace("-,", "-");
                            results = results.Replace("!,", "!");
                            results = results.Replace("?,", "?");
                            results = results.Replace(",,", ",");
                            results = results.Replace(",,", ",");
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@NUMBERSONLY")) {

                        // A numeric argument is returned as it is. Otherwise only the characters
                        // that IsNumeric accepts one at a time are kept, so "A1B22" gives "122".
                        // An empty argument gives "0".
                        KeyWord = "@NUMBERSONLY(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        string tmpValue = formula;
                        if (tmpValue.Length > 0) {
                            if (!Versioned.IsNumeric(tmpValue)) {
                                tmpValue = "";
                                int upb = formula.Length - 1;
                                for (i = 0; i <= upb; i++) {
                                    string chr = formula.Substring(i, 1);
                                    if (Versioned.IsNumeric(chr)) {
                                        tmpValue += chr;
                                    }
                                }
                            }
                        } else {
                            tmpValue = "0";
                        }
                        results = tmpValue;

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@NUMBER")) {

                        // There are three variants. "@NUMBER(" evaluates the arithmetic as
                        // written, "@NUMBERW" rounds each operand to a whole number first, and
                        // "@NUMBER" followed by a digit n rounds the answer to n decimals.
                        // Example: "@NUMBER2(10; / 3)" drops "@NUMBER2", leaves "10; / 3",
                        // evaluates to 3.333… and FormatNumber makes it 3.33.
                        bool isWhole = false;
                        m = -1;
                        if (formula.ToUpper().StartsWith("@NUMBER(")) {
                            KeyWord = "@NUMBER(";
                        } else {
                            KeyWord = formula.Substring("@NUMBER".Length);
                            KeyWord = KeyWord.Substring(0, 1);
                            if (Versioned.IsNumeric(KeyWord)) {
                                m = Conversions.ToInteger(KeyWord);
                                KeyWord = "@NUMBER" + m.ToString();
                            } else if (Operators.CompareString(KeyWord, "W", false) == 0) {
                                isWhole = true;
                                KeyWord = "@NUMBERW";
                            }
                        }
                        // Replace removes the keyword with its exact case wherever it occurs. The
                        // surrounding parentheses are then trimmed from both ends, including any
                        // doubled ones.
                        formula = formula.Replace(KeyWord, "");
                        formula = formula.TrimStart(new char[] { '(' });
                        formula = formula.TrimEnd(new char[] { ')' });
                        Number = gCalcs.EvaluateNumberFormula(formula, isWhole);
                        if (m > -1) {
                            Number = Conversions.ToDouble(Strings.FormatNumber(Number, m));
                        }
                        results = Number.ToString();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@ROUNDNUMBER")) {

                        // @ROUNDNUMBER(value, type) needs exactly one comma. A non-numeric value
                        // counts as 0, and any other shape keeps the field's current value.
                        // Example: "@ROUNDNUMBER(12.37, 9 cents)" rounds to 12.39.
                        KeyWord = "@ROUNDNUMBER(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        string[] roundItems = formula.Split(new char[] { ',' });
                        if (roundItems.GetUpperBound(0) == 1) {
                            double baseVal = 0;
                            string roundType = "";
                            roundItems[0] = roundItems[0].Trim();
                            if (Versioned.IsNumeric(roundItems[0])) {
                                baseVal = Conversions.ToDouble(roundItems[0]);
                            }
                            roundType = roundItems[1].Trim();
                            results = gCalcs.RoundNumberValue(baseVal, roundType).ToString();
                        } else {
                            results = currentValue;
                        }
                        roundItems = null;

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@MARKUPDOWN")) {

                        // @MARKUPDOWN(base, rate, type) needs exactly two commas. A non-numeric
                        // base or rate counts as 0, and any other shape returns the argument text
                        // itself. A rate of 0 is treated by MarkUpOrDiscountValue as 1, meaning
                        // rounding only.
                        KeyWord = "@MARKUPDOWN(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        string[] upItems = formula.Split(new char[] { ',' });
                        if (upItems.GetUpperBound(0) == 2) {
                            double baseVal = 0;
                            double adjRate = 0;
                            string roundType = "";
                            upItems[0] = upItems[0].Trim();
                            upItems[1] = upItems[1].Trim();
                            if (Versioned.IsNumeric(upItems[0])) {
                                baseVal = Conversions.ToDouble(upItems[0]);
                            }
                            if (Versioned.IsNumeric(upItems[1])) {
                                adjRate = Conversions.ToDouble(upItems[1]);
                            }
                            roundType = upItems[2].Trim();
                            results = gCalcs.MarkUpOrDiscountValue(baseVal, adjRate, roundType).ToString();
                        } else {
                            results = formula;
                        }
                        upItems = null;

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@ISIMAGE")) {

                        // Only the ending of the name is tested, case-insensitively, against six
                        // image extensions. "scan.JPG" gives "Yes" and "scan.pdf" gives "No".
                        KeyWord = "@ISIMAGE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        string lowerCase = formula.ToLower();
                        results = "No";
                        if (lowerCase.EndsWith(".bmp") | lowerCase.EndsWith(".jpg") | lowerCase.EndsWith(".gif") | lowerCase.EndsWith(".tif") | lowerCase.EndsWith(".tiff") | lowerCase.EndsWith(".png")) {
                            results = "Yes";
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@FIELDNAME(")) {

                        // Fills an empty field with the argument cleaned up by
                        // gText.CleanupTableName and keeps an existing value.
                        if (currentValue.Length == 0) {
                            KeyWord = "@FIELDNAME(";
                            formula = formula.Substring(KeyWord.Length).Trim();
                            formula = formula.TrimEnd(new char[] { ')' });
                            results = gText.CleanupTableName(formula, true);
                        } else {
                            results = currentValue;
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@FILETYPE(")) {

                        // @FILETYPE(file name): its extension, without the dot, in upper case.
                        formula = formula.Substring("@FILETYPE(".Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        // Path.GetExtension returns only the last extension, dot included, so
                        // "scan.final.jpg" gives "JPG" and a name without an extension gives an
                        // empty string.
                        results = System.IO.Path.GetExtension(formula).TrimStart('.').ToUpper();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@DATEDIFFTIME(")) {

                        // @DATEDIFFTIME(from, to) returns the gap between two date or time values
                        // in hours, to two decimals, with leftover minutes rounded to quarter
                        // hours. 1–7 minutes add nothing, 8–22 add .25, 23–37 add .5, 38–52 add
                        // .75, and 53 or more add a whole hour. Argument order does not matter
                        // because the minute count is made absolute. Example: 9:00 AM to 10:40 AM
                        // is 100 minutes, one hour plus 40, giving "1.75".
                        KeyWord = "@DATEDIFFTIME(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        string[] formulaItems = formula.Split(new char[] { ',' });
                        if (formulaItems.Length == 2) {
                            string ft = formulaItems[0].Trim();
                            string tt = formulaItems[1].Trim();
                            if (Microsoft.VisualBasic.Information.IsDate(ft) & Microsoft.VisualBasic.Information.IsDate(tt)) {
                                double w = 0d;
                                double diff = DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, Conversions.ToDate(ft), Conversions.ToDate(tt));
                                diff = Math.Abs(diff);
                                // Whole hours are counted only while more than 60 minutes remain.
                                // So exactly 120 minutes ends as one hour plus 60, and the 60
                                // falls in the full-hour band, giving "2.00".
                                while (diff > 60d) {
                                    w++;
                                    diff = diff - 60d;
                                }
                                if (diff > 0d & diff < 8d) {
                                    diff = 0d;
                                } else if (diff >= 8d & diff < 23d) {
                                    diff = 0.25;
                                } else if (diff >= 23d & diff < 38d) {
                                    diff = 0.5;
                                } else if (diff >= 38d & diff < 53d) {
                                    diff = 0.75;
                                } else if (diff >= 53d) {
                                    diff = 1d;
                                }
                                results = Strings.FormatNumber(w + diff, 2).ToString();
                            }
                        }
                        formulaItems = null;

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@DATEDIFFDAYS(")) {

                        // Either argument may be @TODAY or TODAY. The answer is the absolute
                        // number of days between the two dates, and "0" when either one is missing
                        // or not a date.
                        KeyWord = "@DATEDIFFDAYS(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        string[] formulaItems = formula.Split(new char[] { ',' });
                        if (formulaItems.Length == 2) {
                            string ft = formulaItems[0].Trim();
                            string tt = formulaItems[1].Trim();
                            if (Operators.CompareString(ft.ToUpper(), "@TODAY", false) == 0 | Operators.CompareString(ft.ToUpper(), "TODAY", false) == 0) {
                                tmpDate = System.DateTime.Today;
                                ft = tmpDate.ToShortDateString();
                            }
                            if (Operators.CompareString(tt.ToUpper(), "@TODAY", false) == 0 | Operators.CompareString(tt.ToUpper(), "TODAY", false) == 0) {
                                tmpDate = System.DateTime.Today;
                                tt = tmpDate.ToShortDateString();
                            }
                            results = "0";
                            if (ft.Length > 0 & tt.Length > 0) {
                                if (Microsoft.VisualBasic.Information.IsDate(ft) & Microsoft.VisualBasic.Information.IsDate(tt)) {
                                    results = Math.Abs(DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Day, Conversions.ToDate(ft), Conversions.ToDate(tt))).ToString();
                                }
                            }
                        }
                        formulaItems = null;

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@DATEDIFFDAYSPLUS(")) {

                        // Same as @DATEDIFFDAYS but adds one, so both end days are counted: two
                        // equal dates give "1".
                        KeyWord = "@DATEDIFFDAYSPLUS(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        string[] formulaItems = formula.Split(new char[] { ',' });
                        if (formulaItems.Length == 2) {
                            string ft = formulaItems[0].Trim();
                            string tt = formulaItems[1].Trim();
                            if (Operators.CompareString(ft.ToUpper(), "@TODAY", false) == 0 | Operators.CompareString(ft.ToUpper(), "TODAY", false) == 0) {
                                tmpDate = System.DateTime.Today;
                                ft = tmpDate.ToShortDateString();
                            }
                            if (Operators.CompareString(tt.ToUpper(), "@TODAY", false) == 0 | Operators.CompareString(tt.ToUpper(), "TODAY", false) == 0) {
                                tmpDate = System.DateTime.Today;
                                tt = tmpDate.ToShortDateString();
                            }
                            results = "0";
                            if (ft.Length > 0 & tt.Length > 0) {
                                if (Microsoft.VisualBasic.Information.IsDate(ft) & Microsoft.VisualBasic.Information.IsDate(tt)) {
                                    results = Math.Abs(DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Day, Conversions.ToDate(ft), Conversions.ToDate(tt))).ToString();
                                    results = Conversions.ToString(Conversions.ToDouble(results) + 1d);
                                }
                            }
                        }
                        formulaItems = null;

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@DATEDIFFWORKDAYS(")) {

                        // Empty arguments and TODAY both mean today. Days are counted from the
                        // first date through the second inclusive, skipping those whose Weekday is
                        // 1 or 7, which are Sunday and Saturday with the default first day. A
                        // Monday-to-next-Monday span gives 6, and a first date later than the
                        // second gives 0.
                        KeyWord = "@DATEDIFFWORKDAYS(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        string[] formulaItems = formula.Split(new char[] { ',' });
                        if (formulaItems.Length == 2) {
                            string ft = formulaItems[0].Trim();
                            string tt = formulaItems[1].Trim();
                            if (Operators.CompareString(ft.ToUpper(), "@TODAY", false) == 0 | Operators.CompareString(ft.ToUpper(), "TODAY", false) == 0) {
                                ft = "";
                            }
                            if (ft.Length == 0) {
                                tmpDate = System.DateTime.Today;
                                ft = tmpDate.ToShortDateString();
                            }
                            if (Operators.CompareString(tt.ToUpper(), "@TODAY", false) == 0 | Operators.CompareString(tt.ToUpper(), "TODAY", false) == 0) {
                                tt = "";
                            }
                            if (tt.Length == 0) {
                                tmpDate = System.DateTime.Today;
                                tt = tmpDate.ToShortDateString();
                            }
                            if (Microsoft.VisualBasic.Information.IsDate(ft) & Microsoft.VisualBasic.Information.IsDate(tt)) {
                                DateTime d1 = Conversions.ToDate(ft);
                                long totDays = 0L;
                                while (System.DateTime.Compare(d1, Conversions.ToDate(tt)) <= 0) {
                                    if ((Microsoft.VisualBasic.DateAndTime.Weekday(d1) == 1 | Microsoft.VisualBasic.DateAndTime.Weekday(d1) == 7) == false) {
                                        totDays += 1L;
                                    }
                                    d1 = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, 1d, d1);
                                }
                                results = Math.Abs(totDays).ToString();
                            }
                        }
                        formulaItems = null;

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@DATECONVERT_MMDDYYYY")) {

                        // Reads a digits-only value of at least six digits. The last four digits,
                        // held in DD, are passed to DateSerial as the year. Of the rest, a
                        // four-digit prefix gives two month digits in MM and two day digits in YY,
                        // and a shorter prefix gives one month digit with the remainder as the
                        // day. DateSerial takes year, month and day in that order, so eight digits
                        // read as MMDDYYYY and seven as MDDYYYY. Shorter or non-numeric text gives
                        // an empty result.
                        KeyWord = "@DATECONVERT_MMDDYYYY(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        results = "";
                        if (formula.Length > 0 & Versioned.IsNumeric(formula)) {
                            string YY = "";
                            string MM = "";
                            string DD = "";
                            if (formula.Length >= 6) {
                                DD = formula.Substring(formula.Length - 4);
                                KeyWord = formula.Substring(0, formula.Length - 4);
                                if (KeyWord.Length == 4) {
                                    MM = KeyWord.Substring(0, 2);
                                    YY = KeyWord.Substring(2);
                                } else {
                                    MM = KeyWord.Substring(0, 1);
                                    YY = KeyWord.Substring(1);
                                }
                            }
                            if (DD.Length > 0 & MM.Length > 0 & YY.Length > 0) {
                                tmpDate = Microsoft.VisualBasic.DateAndTime.DateSerial((Conversions.ToInteger(DD)), (Conversions.ToInteger(MM)), (Conversions.ToInteger(YY)));
                                results = (tmpDate).ToShortDateString();
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@DATE(")) {

                        // Normalises any text IsDate accepts to the current culture's short date
                        // form; anything else gives an empty result.
                        KeyWord = "@DATE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            tmpDate = Conversions.ToDate(formula);
                            results = (tmpDate).ToShortDateString();
                        } else {
                            results = "";
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@DAYTEXTTODAY")) {

                        // Full weekday name of today in the current culture, from the "dddd"
                        // pattern.
                        results = Strings.Format(System.DateTime.Today, "dddd");

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@DAYTEXT")) {

                        // Weekday name of the argument date. A missing or invalid date gives an
                        // empty result rather than today's name, unlike @DAYNUMBER and @WEEKDAY
                        // below.
                        KeyWord = "@DAYTEXT(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            results = Strings.Format(Microsoft.VisualBasic.DateAndTime.DateValue(formula), "dddd");
                        } else {
                            results = "";
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@DAYNUMBER(")) {

                        // Day of the month of the argument. A missing or invalid date falls back
                        // to today's day.
                        KeyWord = "@DAYNUMBER(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            tmpDate = Conversions.ToDate(formula);
                            i = (tmpDate).Day;
                            results = i.ToString();
                        } else {
                            tmpDate = System.DateTime.Today;
                            i = (tmpDate).Day;
                            results = i.ToString();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@WEEKDAY(")) {

                        // VB Weekday numbers days 1 to 7 starting from Sunday by default, so a
                        // Saturday gives "7". A missing or invalid date uses today.
                        KeyWord = "@WEEKDAY(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            i = Microsoft.VisualBasic.DateAndTime.Weekday(Conversions.ToDate(formula));
                            results = i.ToString();
                        } else {
                            i = Microsoft.VisualBasic.DateAndTime.Weekday(System.DateTime.Today);
                            results = i.ToString();
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@MONTHTEXT")) {

                        // This and the following month tests use Contains rather than StartsWith,
                        // so they match the keyword anywhere. The argument is still read from just
                        // after the keyword's length, counted from the start. The result is the
                        // full month name of the date, or empty.
                        KeyWord = "@MONTHTEXT(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            results = Strings.Format(Conversions.ToDate(formula), "MMMM");
                        } else {
                            results = "";
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@MONTHSPAST")) {

                        // Counts month boundaries between the date and today as VB DateDiff does,
                        // made positive. The last day of one month and the first day of the next
                        // are therefore 1 month apart.
                        KeyWord = "@MONTHSPAST(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            DateTime FromDate = Conversions.ToDate(formula);
                            results = Math.Abs(Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, FromDate, System.DateTime.Today)).ToString();
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@MONTHSDIFF")) {

                        // Same month-boundary count between two comma-separated dates. Anything
                        // other than two valid dates leaves the result empty.
                        KeyWord = "@MONTHSDIFF(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0) {
                            string[] formulaItems = formula.Split(new char[] { ',' });
                            if (formulaItems != null) {
                                if (formulaItems.Length == 2) {
                                    formulaItems[0] = formulaItems[0].Trim();
                                    formulaItems[1] = formulaItems[1].Trim();
                                    if (Microsoft.VisualBasic.Information.IsDate(formulaItems[0]) & Microsoft.VisualBasic.Information.IsDate(formulaItems[1])) {
                                        DateTime FromDate = Conversions.ToDate(formulaItems[0]);
                                        DateTime ToDate = Conversions.ToDate(formulaItems[1]);
                                        results = Math.Abs(Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, FromDate, ToDate)).ToString();
                                    }
                                }
                            }
                            formulaItems = null;
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@LASTMONTHTEXT")) {

                        // Returns the name of the month before the given month name, or before the
                        // current month when none is given. Names are found by formatting the
                        // first day of months 1 to 12 of this year with "MMMM" and comparing
                        // case-sensitively, so the argument must match the culture's spelling
                        // exactly. January wraps to December.
                        KeyWord = "@LASTMONTHTEXT(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length == 0) {
                            formula = Strings.Format(System.DateTime.Today, "MMMM");
                        }
                        int MonthCntr = 0;
                        for (MonthCntr = 1; MonthCntr <= 12; MonthCntr++) {
                            tmpDate = System.DateTime.Today;
                            int tmpYear = (tmpDate).Year;
                            DateTime tmpDateNow = Microsoft.VisualBasic.DateAndTime.DateValue(Conversions.ToString(Microsoft.VisualBasic.DateAndTime.DateSerial(tmpYear, MonthCntr, 1)));
                            results = Strings.Format(tmpDateNow, "MMMM");
                            if (Operators.CompareString(results, formula, false) == 0) {
                                if (MonthCntr == 1) {
                                    m = 12;
                                } else {
                                    m = MonthCntr - 1;
                                }
                                tmpDate = System.DateTime.Today;
                                tmpYear = (tmpDate).Year;
                                tmpDateNow = Microsoft.VisualBasic.DateAndTime.DateValue(Conversions.ToString(Microsoft.VisualBasic.DateAndTime.DateSerial(tmpYear, m, 1)));
                                results = Strings.Format(tmpDateNow, "MMMM");
                                break;
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@MONTHFIRSTDATE")) {

                        // First day of the date's month as a short date; non-dates give an empty
                        // result.
                        results = "";
                        KeyWord = "@MONTHFIRSTDATE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0 && Microsoft.VisualBasic.Information.IsDate(formula)) {
                            DateTime fromDate = Conversions.ToDate(formula);
                            tmpDate = (Microsoft.VisualBasic.DateAndTime.DateSerial((fromDate).Year, (fromDate).Month, 1));
                            results = (tmpDate).ToShortDateString();
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@MONTHLASTDATE")) {

                        // The last day is found by going to the first of the month, adding a month
                        // and stepping back a day. This handles 28-, 29-, 30- and 31-day months
                        // alike, so any date in February of a leap year gives the 29th.
                        results = "";
                        KeyWord = "@MONTHLASTDATE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0 && Microsoft.VisualBasic.Information.IsDate(formula)) {
                            DateTime fromDate = Conversions.ToDate(formula);
                            DateTime tmpDateNow = Microsoft.VisualBasic.DateAndTime.DateSerial((fromDate).Year, (fromDate).Month, 1);
                            tmpDateNow = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Month, 1d, tmpDateNow);
                            tmpDate = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, -1d, tmpDateNow);
                            results = (tmpDate).ToShortDateString();
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@MONTHBEGDATE")) {

                        // @MONTHBEGDATE(month name, year) returns the first day of that month. The
                        // month is the text before the first comma and the year the text after the
                        // last comma. The name is matched case-sensitively against this culture's
                        // month names, and an unknown name falls back to January. The year must be
                        // four digits, otherwise the result is empty.
                        KeyWord = "@MONTHBEGDATE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0) {
                            string monthText = formula.Substring(0, formula.IndexOf(",")).Trim();
                            string yearText = formula.Substring((formula.LastIndexOf(",") + 1)).Trim();
                            results = "";
                            if (Versioned.IsNumeric(yearText) & yearText.Length == 4) {
                                int MonthCntr = 0;
                                int MonthNum = 1;
                                for (MonthCntr = 1; MonthCntr <= 12; MonthCntr++) {
                                    tmpDate = System.DateTime.Today;
                                    int tmpYear = (tmpDate).Year;
                                    DateTime tmpDateMonth = Microsoft.VisualBasic.DateAndTime.DateValue(Conversions.ToString(Microsoft.VisualBasic.DateAndTime.DateSerial(tmpYear, MonthCntr, 1)));
                                    results = Strings.Format(tmpDateMonth, "MMMM");
                                    if (Operators.CompareString(results, monthText, false) == 0) {
                                        MonthNum = MonthCntr;
                                        break;
                                    }
                                }
                                tmpDate = (Microsoft.VisualBasic.DateAndTime.DateSerial(Conversions.ToInteger(yearText), MonthNum, 1));
                                results = (tmpDate).ToShortDateString();
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@MONTHENDDATE") && formula.Contains(",")) {

                        // This branch handles the two-argument form (month name, year) and is
                        // chosen only when the formula has a comma; the single-date form
                        // @MONTHENDDATE(date) falls through to a later branch. Month matching and
                        // year checks follow @MONTHBEGDATE, and the answer is the last day of that
                        // month.
                        KeyWord = "@MONTHENDDATE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0) {
                            string monthText = formula.Substring(0, formula.IndexOf(",")).Trim();
                            string yearText = formula.Substring((formula.LastIndexOf(",") + 1)).Trim();
                            results = "";
                            if (Versioned.IsNumeric(yearText) & yearText.Length == 4) {
                                int MonthCntr = 0;
                                int MonthNum = 1;
                                for (MonthCntr = 1; MonthCntr <= 12; MonthCntr++) {
                                    tmpDate = System.DateTime.Today;
                                    int tmpYear = (tmpDate).Year;
                                    DateTime tmpDateMonth = Microsoft.VisualBasic.DateAndTime.DateValue(Conversions.ToString(Microsoft.VisualBasic.DateAndTime.DateSerial(tmpYear, MonthCntr, 1)));
                                    results = Strings.Format(tmpDateMonth, "MMMM");
                                    if (Operators.CompareString(results, monthText, false) == 0) {
                                        MonthNum = MonthCntr;
                                        break;
                                    }
                                }
                                DateTime tmpDateNow = Microsoft.VisualBasic.DateAndTime.DateSerial(Conversions.ToInteger(yearText), MonthNum, 1);
                                tmpDateNow = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Month, 1d, tmpDateNow);
                                tmpDate = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, -1d, tmpDateNow);
                                results = (tmpDate).ToShortDateString();
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@FISCALYEARENDDATE")) {

                        // @FISCALYEARENDDATE(end month name, year, date) builds the last day of
                        // that month in that year. When that day is before the given date it moves
                        // one year on, so the result is the first fiscal year end on or after the
                        // date. Example: June, year Y and a date in August of Y give 30 June of
                        // Y+1. Anything but three parts, a four-digit year and a valid date gives
                        // an empty result.
                        results = "";
                        KeyWord = "@FISCALYEARENDDATE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0) {
                            string[] formulaItems = formula.Split(new char[] { ',' });
                            if (formulaItems.GetUpperBound(0) == 2) {
                                string fiscalEndMonthText = formulaItems[0].Trim();
                                string yearText = formulaItems[1].Trim();
                                string compareDate = formulaItems[2].Trim();
                                if (Versioned.IsNumeric(yearText) & yearText.Length == 4 & Microsoft.VisualBasic.Information.IsDate(compareDate)) {
                                    int MonthCntr = 0;
                                    int MonthNum = 1;
                                    for (MonthCntr = 1; MonthCntr <= 12; MonthCntr++) {
                                        tmpDate = System.DateTime.Today;
                                        int tmpYear = (tmpDate).Year;
                                        DateTime tmpDateMonth = Microsoft.VisualBasic.DateAndTime.DateValue(Conversions.ToString(Microsoft.VisualBasic.DateAndTime.DateSerial(tmpYear, MonthCntr, 1)));
                                        results = Strings.Format(tmpDateMonth, "MMMM");
                                        if (Operators.CompareString(results, fiscalEndMonthText, false) == 0) {
                                            MonthNum = MonthCntr;
                                            break;
                                        }
                                    }
                                    DateTime tmpDateNow = Microsoft.VisualBasic.DateAndTime.DateSerial(Conversions.ToInteger(yearText), MonthNum, 1);
                                    tmpDateNow = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Month, 1d, tmpDateNow);
                                    tmpDateNow = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, -1d, tmpDateNow);
                                    if (DateTime.Compare(tmpDateNow, Conversions.ToDate(compareDate)) < 0) {
                                        tmpDateNow = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Year, 1d, tmpDateNow);
                                    }
                                    results = (tmpDateNow).ToShortDateString();
                                }
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@FISCALYEARSTARTDATE")) {

                        results = "";
                        KeyWord = "@FISCALYEARSTARTDATE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        // The start is the day after the given fiscal year end, one year earlier;
                        // an end of 30 June gives 1 July of the year before.
                        if (formula.Length > 0 && Microsoft.VisualBasic.Information.IsDate(formula)) {
                            DateTime fiscalEndMonthDate = Conversions.ToDate(formula);
                            DateTime tmpDateNow = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, 1d, fiscalEndMonthDate);
                            tmpDate = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Year, -1d, tmpDateNow);
                            results = (tmpDate).ToShortDateString();
                        }

                    } else if (checkForDefault == (formula.ToUpper().Contains("@FORMATDATE") || formula.ToUpper().StartsWith("@FORMAT("))) {

                        // Covers both @FORMAT( and any formula containing @FORMATDATE. The keyword
                        // is everything up to the first "(". The date is the text before the first
                        // comma and the .NET format string is everything after it, so the format
                        // may itself contain commas. Example: @FORMAT(date, dd-MMM-yyyy) gives a
                        // two-digit day, abbreviated month name and four-digit year.
                        results = "";
                        KeyWord = formula.Substring(0, formula.IndexOf('(') + 1);
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0) {
                            string datePart = formula.Substring(0, formula.IndexOf(",")).Trim();
                            string formatPart = formula.Substring((formula.IndexOf(",") + 1)).Trim();
                            if (datePart.Length > 0 & formatPart.Length > 0) {
                                if (Microsoft.VisualBasic.Information.IsDate(datePart)) {
                                    tmpDate = Conversions.ToDate(datePart);
                                    results = (tmpDate).ToString(formatPart);
                                }
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@YEARSPAST")) {

                        // Counts year boundaries between the date and today, made positive. This
                        // counts calendar years crossed, not completed years, so @CURRENTAGE is
                        // the keyword for an age.
                        KeyWord = "@YEARSPAST(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            DateTime FromDate = Conversions.ToDate(formula);
                            results = Math.Abs(Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Year, FromDate, System.DateTime.Today)).ToString();
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@MONTHENDDATE(")) {

                        // @MONTHENDDATE(date) without a comma gives the last day of the date's
                        // month from a fixed table of month lengths. February takes 29 days when
                        // gText.IsLeapYear says so. A non-date keeps the field's current value.
                        KeyWord = "@MONTHENDDATE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        KeyWord = formula.TrimEnd(new char[] { ')' });
                        results = currentValue;
                        if (Microsoft.VisualBasic.Information.IsDate(KeyWord)) {
                            tmpDate = Conversions.ToDate(KeyWord);
                            m = (tmpDate).Day;
                            tmpDate = Conversions.ToDate(KeyWord);
                            int tmpYear = (tmpDate).Year;
                            tmpDate = Conversions.ToDate(KeyWord);
                            int tempMonth = (tmpDate).Month;
                            switch (tempMonth) {
                                case 1:
                                case 3:
                                case 5:
                                case 7:
                                case 8:
                                case 10:
                                case 12: {
                                        m = 31;
                                        break;
                                    }
                                case 4:
                                case 6:
                                case 9:
                                case 11: {
                                        m = 30;
                                        break;
                                    }
                                default: {
                                        m = 28;
                                        if (gText.IsLeapYear(tmpYear)) {
                                            m = 29;
                                        }
                                        break;
                                    }
                            }
                            tmpDate = Microsoft.VisualBasic.DateAndTime.DateSerial(tmpYear, tempMonth, m);
                            results = (tmpDate).ToShortDateString();
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@NEARESTMONTHENDDATE")) {

                        // Uses the same month-length table as @MONTHENDDATE(date) and keeps the
                        // current value for a non-date. The day of the month read into m only
                        // matters for the January case checked just below, before m is reused for
                        // the month length.
                        KeyWord = "@NEARESTMONTHENDDATE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        KeyWord = formula.TrimEnd(new char[] { ')' });
                        results = currentValue;
                        if (Microsoft.VisualBasic.Information.IsDate(KeyWord)) {
                            tmpDate = Conversions.ToDate(KeyWord);
                            m = (tmpDate).Day;
                            tmpDate = Conversions.ToDate(KeyWord);
                            int tmpYear = (tmpDate).Year;
                            tmpDate = Conversions.ToDate(KeyWord);
                            int tempMonth = (tmpDate).Month;
                            if (m >= 16 && tempMonth == 1) {
                                tempMonth = 12;
                                tmpYear -= 1;
                            }
                            switch (tempMonth) {
                                case 1:
                                case 3:
                                case 5:
                                case 7:
                                case 8:
                                case 10:
                                case 12: {
                                        m = 31;
                                        break;
                                    }
                                case 4:
                                case 6:
                                case 9:
                                case 11: {
                                        m = 30;
                                        break;
                                    }
                                default: {
                                        m = 28;
                                        if (gText.IsLeapYear(tmpYear)) {
                                            m = 29;
                                        }
                                        break;
                                    }
                            }
                            tmpDate = (Microsoft.VisualBasic.DateAndTime.DateSerial(tmpYear, tempMonth, m));
                            results = (tmpDate).ToShortDateString();
                        }

                    } else if (checkForDefault == formula.ToUpper().Contains("@NEXTDATE")) {

                        // @NEXTDATE(date, period, count, flag) needs at least four parts. Catching
                        // up to today is turned off only when the flag is exactly "-1" and there
                        // are exactly four parts, and then a single step from the date is
                        // returned. Otherwise CalculateNextDate steps repeatedly until the date is
                        // today or later. A non-date or non-numeric count keeps the current value.
                        KeyWord = "@NEXTDATE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        results = currentValue;
                        if (formula.Length > 0) {
                            string[] formulaItems = formula.Split(new char[] { ',' });
                            if (formulaItems != null) {
                                if (formulaItems.GetUpperBound(0) >= 3) {
                                    formulaItems[0] = formulaItems[0].Trim();
                                    formulaItems[1] = formulaItems[1].Trim();
                                    formulaItems[2] = formulaItems[2].Trim();
                                    formulaItems[3] = formulaItems[3].Trim();
                                    bool calcFutureDate = true;
                                    if (checkForDefault == (formulaItems.Length == 4 && Operators.CompareString(formulaItems[3], "-1", false) == 0)) {
                                        calcFutureDate = false;
                                    }
                                    if (Microsoft.VisualBasic.Information.IsDate(formulaItems[0]) & formulaItems[1].Length > 0 & Versioned.IsNumeric(formulaItems[2])) {
                                        results = gCalcs.CalculateNextDate((Conversions.ToDate(formulaItems[0])), formulaItems[1], (Conversions.ToInteger(formulaItems[2])), calcFutureDate);
                                    }
                                }
                            }
                            formulaItems = null;
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@WORKDAYSINDATERANGE(")) {

                        // @WORKDAYSINDATERANGE(from, to, names) counts every day from the first
                        // date through the second whose weekday name, as VB WeekdayName gives it
                        // in the current culture, appears anywhere in the upper-cased third
                        // argument. Example: "Monday Wednesday Friday" over any full seven-day
                        // week gives 3. A malformed argument gives "0".
                        KeyWord = "@WORKDAYSINDATERANGE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        int totDays = 0;
                        if (formula.Length > 0) {
                            string[] formulaItems = formula.Split(new char[] { ',' });
                            if (formulaItems != null) {
                                if (formulaItems.Length == 3) {
                                    string fromDate = formulaItems[0];
                                    string toDate = formulaItems[1];
                                    string workDays = formulaItems[2];
                                    if (Microsoft.VisualBasic.Information.IsDate(fromDate) & Microsoft.VisualBasic.Information.IsDate(toDate) & workDays.Length > 0) {
                                        workDays = workDays.ToUpper();
                                        DateTime tempDate = Conversions.ToDate(fromDate);
                                        while (System.DateTime.Compare(tempDate, Conversions.ToDate(toDate)) <= 0) {
                                            string newWorkDay = Microsoft.VisualBasic.DateAndTime.WeekdayName(Microsoft.VisualBasic.DateAndTime.Weekday(tempDate));
                                            if (workDays.Contains(newWorkDay.ToUpper())) {
                                                totDays += 1;
                                            }
                                            tempDate = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, 1d, tempDate);
                                        }
                                    }
                                }
                            }
                            formulaItems = null;
                        }
                        results = totDays.ToString();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@BIRTHDAY(")) {

                        // Next birthday: the month and day are moved into the current year, then a
                        // year at a time until strictly after today. A birthday falling today
                        // therefore gives next year's date.
                        KeyWord = "@BIRTHDAY(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        string tmpValue = formula.ToLower();
                        results = "";
                        if (tmpValue.Length > 0 && Microsoft.VisualBasic.Information.IsDate(tmpValue)) {
                            tmpDate = Microsoft.VisualBasic.DateAndTime.DateValue(tmpValue);
                            int inMonth = (tmpDate).Month;
                            int inDay = (tmpDate).Day;
                            tmpDate = System.DateTime.Today;
                            int inYear = (tmpDate).Year;
                            tmpDate = Microsoft.VisualBasic.DateAndTime.DateSerial(inYear, inMonth, inDay);
                            while (System.DateTime.Compare(tmpDate, System.DateTime.Today) <= 0) {
                                tmpDate = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Year, 1d, tmpDate);
                            }
                            results = (tmpDate).ToShortDateString();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@CURRENTAGE(")) {

                        // Age in completed years. DateDiff counts year boundaries, and one is
                        // taken off when this year's birthday has not come yet; someone born in
                        // October is one year younger on a day in May than the boundary count
                        // says. Non-dates give "0".
                        KeyWord = "@CURRENTAGE(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        string tmpValue = formula.ToLower();
                        results = "0";
                        if (tmpValue.Length > 0 && Microsoft.VisualBasic.Information.IsDate(tmpValue)) {
                            tmpDate = Microsoft.VisualBasic.DateAndTime.DateValue(tmpValue);
                            DateTime whenDate = System.DateTime.Today;
                            int tage = (int)Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Year, (tmpDate), whenDate);
                            if (tmpDate.Month > whenDate.Month) {
                                tage -= 1;
                            } else if (tmpDate.Month == whenDate.Month && tmpDate.Day > whenDate.Day) {
                                tage -= 1;
                            }
                            results = tage.ToString();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@TODAY")) {

                        // @TODAY and @NOW only fill an empty field, so the first calculated value
                        // stays on later recalculations.
                        results = currentValue;
                        if (currentValue.Length == 0) {
                            tmpDate = System.DateTime.Today;
                            results = (tmpDate).ToShortDateString();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@NOW")) {

                        results = currentValue;
                        if (currentValue.Length == 0) {
                            tmpDate = System.DateTime.Now;
                            results = (tmpDate).ToString();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@TIMEORDER")) {

                        // Converts a time to its fraction of a day, as text of exactly eight
                        // characters. TimeValue returns the time on the base date, which ToOADate
                        // treats as time only, so 6:00 PM gives 0.75, padded to "0.750000". Text
                        // that is not a time gives "1", and a bare @TIMEORDER with no argument
                        // gives an empty result.
                        results = "";
                        formula = formula.Length > "@TIMEORDER(".Length ? formula.Substring("@TIMEORDER(".Length).Trim() : "";
                        formula = formula.TrimEnd(new char[] { ')' });
                        results = formula.Trim();
                        if (formula.Length > 0) {
                            if (Microsoft.VisualBasic.Information.IsDate(formula)) {
                                tmpDate = Microsoft.VisualBasic.DateAndTime.TimeValue(formula);
                                results = (tmpDate).ToOADate().ToString();
                                if (results.Length < 8) {
                                    results = results.PadRight(8, '0');
                                }
                                if (results.Length > 8) {
                                    results = results.Substring(0, 8);
                                }
                            } else {
                                results = "1";
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@YEARMONTHTEXT")) {

                        // Gives "year-MM (month name)" for the date, or for today when the
                        // argument is missing or not a date; a March date gives its year followed
                        // by "-03 (March)". The name comes from formatting the first day of that
                        // month in the current year.
                        formula = formula.Length > "@YEARMONTHTEXT(".Length ? formula.Substring("@YEARMONTHTEXT(".Length).Trim() : "";
                        formula = formula.TrimEnd(new char[] { ')' });
                        i = Microsoft.VisualBasic.DateAndTime.Month(System.DateTime.Today);
                        string monthNum = i.ToString();
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            i = Microsoft.VisualBasic.DateAndTime.Year(Microsoft.VisualBasic.DateAndTime.DateValue(formula));
                            results = i.ToString();
                            i = Microsoft.VisualBasic.DateAndTime.Month(Conversions.ToDate(formula));
                            monthNum = i.ToString();
                        } else {
                            i = Microsoft.VisualBasic.DateAndTime.Year(System.DateTime.Today);
                            results = i.ToString();
                        }
                        if (monthNum.Length == 1) {
                            monthNum = "0" + monthNum;
                        }
                        tmpDate = System.DateTime.Today;
                        int tmpYear = (tmpDate).Year;
                        DateTime tmpDateNow = Microsoft.VisualBasic.DateAndTime.DateSerial(tmpYear, Conversions.ToInteger(monthNum), 1);
                        results = results + "-" + monthNum + " (" + Strings.Format(tmpDateNow, "MMMM") + ")";

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@YEAR(")) {

                        // Year of the date, or the current year when the argument is missing or
                        // not a date.
                        formula = formula.Substring("@YEAR(".Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            tmpDate = Conversions.ToDate(formula);
                            i = (tmpDate).Year;
                            results = i.ToString();
                        } else {
                            tmpDate = System.DateTime.Today;
                            i = (tmpDate).Year;
                            results = i.ToString();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@YEAR-MONTH(")) {

                        // Year and two-digit month joined by a dash, so a July date gives its year
                        // followed by "-07". A missing or invalid date uses today.
                        formula = formula.Substring("@YEAR-MONTH(".Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        tmpDate = System.DateTime.Today;
                        i = (tmpDate).Month;
                        string monthNum = i.ToString();
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            tmpDate = Conversions.ToDate(formula);
                            i = (tmpDate).Year;
                            results = i.ToString();
                            tmpDate = Conversions.ToDate(formula);
                            i = (tmpDate).Month;
                            monthNum = i.ToString();
                        } else {
                            tmpDate = System.DateTime.Today;
                            i = (tmpDate).Year;
                            results = i.ToString();
                        }
                        if (monthNum.Length == 1) {
                            monthNum = "0" + monthNum;
                        }
                        results = results + "-" + monthNum;

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@YEAR-MONTH-DAY(")) {

                        // Year, month and day as yyyy-MM-dd with zero padding, taken from the date
                        // or, when it is invalid, from today.
                        formula = formula.Substring("@YEAR-MONTH-DAY(".Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        tmpDate = System.DateTime.Today;
                        i = (tmpDate).Month;
                        string monthNum = i.ToString();
                        tmpDate = System.DateTime.Today;
                        i = (tmpDate).Day;
                        string dayNum = i.ToString();
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            tmpDate = Conversions.ToDate(formula);
                            i = (tmpDate).Year;
                            results = i.ToString();
                            tmpDate = Conversions.ToDate(formula);
                            i = (tmpDate).Month;
                            monthNum = i.ToString();
                            tmpDate = Conversions.ToDate(formula);
                            i = (tmpDate).Day;
                            dayNum = i.ToString();
                        } else {
                            tmpDate = System.DateTime.Today;
                            i = (tmpDate).Year;
                            results = i.ToString();
                        }
                        monthNum = monthNum.PadLeft(2, '0');
                        dayNum = dayNum.PadLeft(2, '0');
                        results = results + "-" + monthNum + "-" + dayNum;

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@DATEFROMYEARMONTHTEXT(")) {
                        // Takes "year-month" text split at the first dash and returns the last day
                        // of that month, found by going to the first of the next month and back
                        // one day. A year followed by "-2" gives the last day of February, the
                        // 29th in a leap year. Anything that does not split into two numbers keeps
                        // the current value.
                        KeyWord = "@DATEFROMYEARMONTHTEXT(";
                        formula = formula.Substring(KeyWord.Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        results = currentValue;
                        if (formula.Length > 0 & formula.Contains("-")) {
                            string yearItem = formula.Substring(0, formula.IndexOf("-")).Trim();
                            string monthItem = formula.Substring((formula.IndexOf("-") + 1)).Trim();
                            if (Versioned.IsNumeric(yearItem) & Versioned.IsNumeric(monthItem)) {
                                tmpDate = Microsoft.VisualBasic.DateAndTime.DateSerial((Conversions.ToInteger(yearItem)), (Conversions.ToInteger(monthItem)), 1);
                                tmpDate = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Month, 1d, tmpDate);
                                tmpDate = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, -1d, tmpDate);
                                results = (tmpDate).ToShortDateString();
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@MAINTENANCEYEARSTART(")) {

                        // First day of the month after the date, one year later. A December date
                        // moves to January two years on, because the month wrap adds a second
                        // year.
                        formula = formula.Substring("@MAINTENANCEYEARSTART(".Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (Microsoft.VisualBasic.Information.IsDate(formula)) {
                            DateTime buyDate = Conversions.ToDate(formula);
                            int monthNum = buyDate.Month + 1;
                            int yearNum = buyDate.Year + 1;
                            if (monthNum > 12) {
                                monthNum = 1;
                                yearNum += 1;
                            }
                            tmpDate = Microsoft.VisualBasic.DateAndTime.DateSerial(yearNum, monthNum, 1);
                            results = (tmpDate).ToShortDateString();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@YEAR(")) {

                        formula = formula.Substring("@YEAR(".Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            tmpDate = Conversions.ToDate(formula);
                            i = (tmpDate).Year;
                            results = i.ToString();
                        } else {
                            results = "";
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@MONTH(")) {

                        // Month number 1 to 12 without padding, or empty for a missing or invalid
                        // date.
                        formula = formula.Substring("@MONTH(".Length).Trim();
                        formula = formula.TrimEnd(new char[] { ')' });
                        if (formula.Length > 0 & Microsoft.VisualBasic.Information.IsDate(formula)) {
                            tmpDate = Conversions.ToDate(formula);
                            i = (tmpDate).Month;
                            results = i.ToString();
                        } else {
                            results = "";
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@YEARTODAY")) {

                        // Current year as four digits; any argument is ignored.
                        tmpDate = System.DateTime.Today;
                        i = (tmpDate).Year;
                        results = i.ToString();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@USERNAME")) {

                        // The user name only fills an empty field.
                        if (currentValue.Length == 0) {
                            results = gBase.UserName();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@USERINITIALS")) {

                        // @USERINITIALS, @EDITOR (the user's key from gBase.UserKeyID),
                        // @LASTEDITOR and the @EDITDATE family overwrite the field on every
                        // calculation. @CREATEDATE and @CREATORNAME, by contrast, keep a value
                        // once set.
                        results = gBase.UserInitials();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@EDITOR")) {

                        results = gBase.UserKeyID();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LASTEDITOR")) {

                        results = gBase.UserName();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@EDITDATENUM")) {

                        // UTC now as an OLE automation date number in text, the same figure
                        // ReplicationEditDate returns as a double.
                        tmpDate = System.DateTime.Now;
                        tmpDate = tmpDate.ToUniversalTime();
                        results = tmpDate.ToOADate().ToString();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@EDITDATELOCAL")) {

                        // Local time as text; @EDITDATE below gives the same moment converted to
                        // UTC.
                        tmpDate = System.DateTime.Now;
                        results = tmpDate.ToString();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@EDITDATE")) {

                        tmpDate = System.DateTime.Now;
                        tmpDate = tmpDate.ToUniversalTime();
                        results = tmpDate.ToString();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@CREATEDATE")) {

                        results = currentValue;
                        if (results.Length == 0) {
                            tmpDate = System.DateTime.Now;
                            results = tmpDate.ToString();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@CREATORNAME")) {

                        results = currentValue;
                        if (currentValue.Length == 0) {
                            results = gBase.UserName();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@KEYCODE(")) {

                        // Only generated for an empty field. With no argument, gApp.AppLicenseKey
                        // is the name passed to gLicense.GenerateKeyCodeByName.
                        if (currentValue.Length == 0) {
                            results = "";
                            formula = formula.Substring("@KEYCODE(".Length);
                            formula = formula.Trim();
                            if (formula.EndsWith(")")) {
                                formula = formula.Substring(0, formula.Length - 1);
                            }
                            if (formula.Length == 0) {
                                formula = gApp.AppLicenseKey;
                            }
                            results = gLicense.GenerateKeyCodeByName(formula);
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@CONTAINS(")) {

                        // @CONTAINS(text, find, ifNotFound[, ifFound]) tests case-insensitively
                        // whether the text contains find. With three parts a match returns find
                        // itself, and a fourth part replaces that. '' gives an empty string, and a
                        // chosen answer starting with @ is evaluated as a formula with an empty
                        // current value. Commas separate the arguments, so none of them may
                        // contain one. Example: "@CONTAINS(Blue Car, car, No, Yes)" gives "Yes".
                        results = currentValue;
                        formula = formula.Substring("@CONTAINS(".Length);
                        formula = formula.Trim();
                        if (formula.EndsWith(")")) {
                            formula = formula.Substring(0, formula.Length - 1);
                        }
                        if (formula.Contains(",")) {
                            string[] formulaItems = formula.Split(new char[] { ',' });
                            if (formulaItems.GetUpperBound(0) >= 2) {
                                string searchArea = formulaItems[0].Trim();
                                string found = formulaItems[1].Trim();
                                string notFound = formulaItems[2].Trim();
                                string foundReturn = found;
                                if (formulaItems.GetUpperBound(0) == 3) {
                                    foundReturn = formulaItems[3].Trim();
                                }
                                results = notFound;
                                if (searchArea.ToUpper().Contains(found.ToUpper())) {
                                    results = foundReturn;
                                }
                                if (Operators.CompareString(results, "''", false) == 0) {
                                    results = "";
                                } else if (results.StartsWith("@")) {
                                    results = gCalcs.EvaluateFieldFormula(results, "", "", fldType);
                                }
                            }
                            formulaItems = null;
                        }
                    } else if (checkForDefault == formula.ToUpper().StartsWith("@DEFAULT(")) {

                        // @DEFAULT(value) fills the field when it is empty, or when an integer,
                        // big integer, numeric or decimal field holds exactly "0"; otherwise it
                        // keeps the field. TODAY and YEAR, with or without @, become today's short
                        // date and the current year. Example: an integer field holding 0 with
                        // @DEFAULT(5) becomes "5".
                        results = currentValue;
                        if (currentValue.Length == 0 | ((Operators.CompareString(fldType, mData.FLDTYPE_INT, false) == 0 | Operators.CompareString(fldType, mData.FLDTYPE_BIGINT, false) == 0 | Operators.CompareString(fldType, mData.FLDTYPE_NUMERIC, false) == 0 | Operators.CompareString(fldType, mData.FLDTYPE_DECIMAL, false) == 0) & Operators.CompareString(currentValue, "0", false) == 0)) {
                            formula = formula.Substring("@DEFAULT(".Length).Trim();
                            formula = formula.TrimEnd(new char[] { ')' });
                            results = formula.Trim();
                            if (Operators.CompareString(results.ToUpper(), "TODAY", false) == 0 | Operators.CompareString(results.ToUpper(), "@TODAY", false) == 0) {
                                tmpDate = System.DateTime.Today;
                                results = (tmpDate).ToShortDateString();
                            } else if (Operators.CompareString(results.ToUpper(), "YEAR", false) == 0 | Operators.CompareString(results.ToUpper(), "@YEAR", false) == 0) {
                                tmpDate = System.DateTime.Today;
                                i = (tmpDate).Year;
                                results = i.ToString();
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@UPPER(")) {

                        // @UPPER here and @LOWER below change the case of the whole substituted
                        // argument. Only one closing parenthesis is removed, so brackets inside
                        // the text survive.
                        formula = formula.Substring("@UPPER(".Length);
                        formula = formula.Trim();
                        if (formula.EndsWith(")")) {
                            formula = formula.Substring(0, formula.Length - 1);
                        }
                        results = formula.ToUpper();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LOWER(")) {

                        formula = formula.Substring("@LOWER(".Length);
                        formula = formula.Trim();
                        if (formula.EndsWith(")")) {
                            formula = formula.Substring(0, formula.Length - 1);
                        }
                        results = formula.ToLower();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LEFT(")) {

                        // @LEFT(text, n): the last comma part is the count, and the other parts
                        // are rejoined with commas, so the text may contain commas. Example:
                        // "@LEFT(Red, Blue, 6)" rejoins "Red, Blue" and returns "Red, B". A count
                        // at least the text's length returns the whole text.
                        formula = formula.Substring("@LEFT(".Length);
                        formula = formula.Trim();
                        if (formula.EndsWith(")")) {
                            formula = formula.Substring(0, formula.Length - 1);
                        }
                        if (formula.Contains(",")) {
                            string[] fnAry = formula.Split(new char[] { ',' });
                            int upb = (fnAry.Length - 1);
                            if (Versioned.IsNumeric(fnAry[upb])) {
                                int toChar = Conversions.ToInteger(fnAry[upb]);
                                string tmpValue = "";
                                int cntr = 0;
                                int upb2 = (fnAry.Length - 2);
                                for (cntr = 0; cntr <= upb2; cntr++) {
                                    tmpValue = tmpValue + fnAry[cntr] + ",";
                                }
                                tmpValue = tmpValue.TrimEnd(new char[] { ',' });
                                if (toChar < tmpValue.Length) {
                                    results = tmpValue.Substring(0, toChar);
                                } else if (tmpValue.Length <= toChar) {
                                    results = tmpValue;
                                }
                            }
                            fnAry = null;
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@MID")) {

                        // @MID(text, start, count) uses VB Mid, whose start position is 1-based.
                        // It needs exactly three parts, with numeric start and count.
                        formula = formula.Substring("@MID(".Length);
                        formula = formula.Trim();
                        if (formula.EndsWith(")")) {
                            formula = formula.Substring(0, formula.Length - 1);
                        }
                        if (formula.Contains(",")) {
                            string[] fnAry = formula.Split(new char[] { ',' });
                            if (fnAry.GetUpperBound(0) == 2 && Versioned.IsNumeric(fnAry[1]) & Versioned.IsNumeric(fnAry[2])) {
                                string tmpField = fnAry[0].Trim();
                                int charNumFrom = Conversions.ToInteger(fnAry[1]);
                                int howManyChars = Conversions.ToInteger(fnAry[2]);
                                int fromCheck = charNumFrom < tmpField.Length ? -1 : 0;
                                int countCheck = fromCheck > howManyChars ? -1 : 0;
                                if (countCheck <= tmpField.Length - charNumFrom) {
                                    results = Microsoft.VisualBasic.Strings.Mid(tmpField, charNumFrom, howManyChars);
                                }
                            }
                            fnAry = null;
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@GROUP100")) {

                        // @GROUP100 keeps only the hundreds digit of the rounded whole number,
                        // followed by "00", so 1234 gives "200" and 350 gives "300". Numbers under
                        // 100 and non-numeric text give "0". @GROUP10 below does the same with the
                        // tens digit, so 1234 gives "30".
                        formula = formula.Substring("@GROUP100(".Length);
                        formula = formula.Trim();
                        if (formula.EndsWith(")")) {
                            formula = formula.Substring(0, formula.Length - 1);
                        }
                        results = "0";
                        if (Versioned.IsNumeric(formula)) {
                            string tmp = Conversions.ToString(Conversions.ToLong(formula));
                            if (Conversions.ToDouble(tmp) < 100d) {
                                tmp = Conversions.ToString(0);
                            } else {
                                int type = tmp.Length - 3;
                                tmp = tmp.Substring(type, 1) + "00";
                            }
                            results = tmp.ToString();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@GROUP10")) {

                        formula = formula.Substring("@GROUP10(".Length);
                        formula = formula.Trim();
                        if (formula.EndsWith(")")) {
                            formula = formula.Substring(0, formula.Length - 1);
                        }
                        results = "0";
                        if (Versioned.IsNumeric(formula)) {
                            string tmp = Conversions.ToString(Conversions.ToLong(formula));
                            if (Conversions.ToDouble(tmp) < 10d) {
                                tmp = Conversions.ToString(0);
                            } else {
                                int type = tmp.Length - 2;
                                tmp = tmp.Substring(type, 1) + "0";
                            }
                            results = tmp.ToString();
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@PADLEFT(")) {

                        // @PADLEFT(text, length, char) pads on the left with the first character
                        // of the third part up to the length. Text already that long is returned
                        // unchanged. Example: "@PADLEFT(42, 5, 0)" gives "00042". @PADRIGHT below
                        // pads on the right in the same way.
                        KeyWord = formula.Substring("@PADLEFT(".Length);
                        KeyWord = KeyWord.TrimEnd(new char[] { ')' });
                        if (KeyWord.Contains(",")) {
                            string[] fReturns = KeyWord.Split(new char[] { ',' });
                            string tmpField = fReturns[0].Trim();
                            string tmpLength = fReturns[1].Trim();
                            string charType = fReturns[2].Trim();
                            charType = charType.Replace(",", "").Trim();
                            if (Versioned.IsNumeric(tmpLength)) {
                                if (Conversions.ToInteger(tmpLength) <= tmpField.Length) {
                                    results = tmpField;
                                } else {
                                    results = tmpField.PadLeft(Conversions.ToInteger(tmpLength), Conversions.ToChar(charType));
                                }
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@PADRIGHT(")) {

                        KeyWord = formula.Substring("@PADRIGHT(".Length);
                        KeyWord = KeyWord.TrimEnd(new char[] { ')' });
                        if (KeyWord.Contains(",")) {
                            string[] fReturns = KeyWord.Split(new char[] { ',' });
                            string tmpField = fReturns[0].Trim();
                            string tmpLength = fReturns[1].Trim();
                            string charType = fReturns[2].Trim();
                            charType = charType.Replace(",", "").Trim();
                            if (Versioned.IsNumeric(tmpLength)) {
                                if (Conversions.ToInteger(tmpLength) <= tmpField.Length) {
                                    results = tmpField;
                                } else {
                                    results = tmpField.PadRight(Conversions.ToInteger(tmpLength), Conversions.ToChar(charType));
                                }
                            }
                        }
                    } else {
                        // Text starting with @ that matched no keyword above goes to
                        // EvaluateTextFormula for the delimiter keywords. That method returns text
                        // it does not recognise unchanged, apart from trimming.
                        results = (formula.Contains("@") ? gCalcs.EvaluateTextFormula(formula) : formula);
                    }
                } else {
                    // Text not starting with @ is returned as it is, unless it is a SELECT
                    // containing " FROM ". Such a query runs on mData.CurrentConnectionString. The
                    // first column of every row is gathered into one list: values are split on
                    // #--#, empty and repeated items are dropped, any ";" inside an item becomes a
                    // comma, and items are joined with "; ". Example: rows "A", "B#--#C" and "B"
                    // give "A; B; C".
                    results = formula;
                    if ((formula.ToUpper().StartsWith("SELECT ") | formula.ToUpper().StartsWith("@SELECT ")) && formula.ToUpper().Contains(" FROM ")) {
                        formula = formula.TrimStart(new char[] { '@' });
                        results = "";
                        string connString = mData.CurrentConnectionString;
                        if (connString.Length > 0) {
                            string tableName = mData.ReadTableNameFromQuery(formula, false);
                            string whereClause = "";
                            if (formula.ToUpper().Contains(" WHERE ")) {
                                // Adding 6 skips " WHERE" up to its final E, and the Trim removes
                                // the following space, leaving just the condition for
                                // gData.ReadDataTable.
                                whereClause = formula.Substring(formula.ToUpper().IndexOf(" WHERE ") + 6).Trim();
                            }
                            DataTable queryTable = gData.ReadDataTable(connString, formula, "", tableName, "", "", "", whereClause, "", 0, false);
                            if (queryTable != null && queryTable.Rows.Count > 0) {
                                string listDelim = "|";
                                int upb = queryTable.Rows.Count - 1;
                                for (i = 0; i <= upb; i++) {
                                    string rowValue = queryTable.Rows[i][0].ToString().Trim();
                                    if (rowValue.Length > 0) {
                                        if (rowValue.Contains(_concatDelim)) {
                                            rowValue = rowValue.Replace(_concatDelim, listDelim);
                                            string[] rowItems = rowValue.Split(new char[] { '|' });
                                            foreach (string rowItem in rowItems) {
                                                // An item is skipped if it already ends the list or
                                                // sits between two pipes; that is how repeats are
                                                // detected in the growing pipe-delimited text.
                                                if (rowItem.Length > 0 && !results.EndsWith(rowItem + listDelim) && !results.Contains(listDelim + rowItem + listDelim)) {
                                                    results = results + rowItem + listDelim;
                                                }
                                            }
                                        } else if (!results.EndsWith(rowValue + listDelim) && !results.Contains(listDelim + rowValue + listDelim)) {
                                            results = results + rowValue + listDelim;
                                        }
                                    }
                                }
                                // Pipes at either end are trimmed, and only then are the remaining
                                // pipes turned into "; ", so the list has no leading or trailing
                                // separator.
                                if (results.Length > 0) {
                                    results = results.Trim();
                                    results = results.TrimStart(new char[] { '|' });
                                    results = results.TrimEnd(new char[] { '|' });
                                    results = results.Replace(";", ",");
                                    results = results.Replace(listDelim, "; ");
                                }
                            }
                            queryTable = null;
                        }
                    }
                }
            } catch (Exception ex) {
                mData.WriteErrorLog("EvaluateFieldFormula:" + "\r\n" + ex.Message, ex.ToString());
            }
            return results;
        }

        private static string EvaluateIfStatement(string formula, string currentValue, string keyID = "", string fldType = "") {
            string calcResults = "";
            string trueResults = "";
            string falseResults = "";
            try {
                if (formula.ToUpper().StartsWith("@IF(")) {
                    formula = formula.Substring((formula.IndexOf("(") + 1));
                    formula = formula.Substring(0, (formula.Length - 1));
                }
                // "!=" is read as "<>", so its "!" does not split the condition.
                string[] calcItems = formula.Replace("!=", "<>").Split(new char[] { '!' });
                // When the split gives four parts and the first is exactly C:\ in any case, the
                // first two parts are rejoined, so a ! following that text stays in the condition.
                if (calcItems.Length == 4 && Operators.CompareString(calcItems[0].ToUpper(), "C:\\", false) == 0) {
                    calcItems[0] = calcItems[0] + calcItems[1];
                    calcItems[1] = calcItems[2];
                    calcItems[2] = calcItems[3];
                    Array.Resize(ref calcItems, 3);
                }
                if (calcItems.Length == 3) {
                    string calcValues = calcItems[0].Trim().ToLower();
                    trueResults = calcItems[1].Trim();
                    falseResults = calcItems[2].Trim();
                    if (Operators.CompareString(trueResults, "''", false) == 0) {
                        trueResults = "";
                    }
                    if (Operators.CompareString(falseResults, "''", false) == 0) {
                        falseResults = "";
                    }
                    // Only the selected part is evaluated, so a keyword in the other part has no
                    // effect, such as generating an ID.
                    if (gCalcs.IsStatementTrue(calcValues)) {
                        calcResults = gCalcs.EvaluateFieldFormula(trueResults, currentValue, keyID, fldType);
                    } else {
                        calcResults = gCalcs.EvaluateFieldFormula(falseResults, currentValue, keyID, fldType);
                    }
                }
                calcItems = null;
            } catch (Exception ex) {
                mData.WriteToLog(ref ex, false, "");
            }
            return calcResults;
        }

        /// <summary>
        /// Evaluates semicolon-separated arithmetic from left to right with a running total. An
        /// item with no space replaces the total with its number, and non-numeric text counts as 0.
        /// An item "a op b" sets the total to a op b, and an item "op b" applies op to the current
        /// total. Example: "5 + 3; - 2; * 4" gives 8, then 6, then 24. Percent signs are removed
        /// first, and any exception returns 0.
        /// </summary>
        internal static double EvaluateNumberFormula(string formula, bool roundEachValue = false) {
            string[] formulaItems = null;
            string[] tmps = null;
            double value1 = 0d;
            double value2 = 0d;
            string operation = "";
            double results = 0d;
            int i = 0;
            formula = formula.Replace("%", "");
            formula = formula.Trim();
            // Single spaces separate the tokens below, so each pair of spaces is reduced to one
            // here.
            formula = formula.Replace("  ", " ");
            formulaItems = formula.Split(new char[] { ';' });
            try {
                int upb = formulaItems.GetUpperBound(0);
                for (i = 0; i <= upb; i++) {
                    formulaItems[i] = formulaItems[i].Trim();
                    if (formulaItems[i].Contains(" ")) {
                        tmps = formulaItems[i].Split(new char[] { ' ' });
                        bool skipToValue = false;
                        // An item containing an upper-case AM or PM token is read as a time
                        // difference, such as "9:00 AM - 10:30 AM". The two times are paired with
                        // their markers, and the absolute gap is returned in hours with minutes as
                        // a fraction, here 1.5. A complete time item ends the whole evaluation, so
                        // later items are ignored.
                        if (tmps.Contains("AM") | tmps.Contains("PM")) {
                            // could be a time difference, need to evaluate
                            string time1 = "";
                            string time2 = "";
                            string int1 = "";
                            string int2 = "";
                            string strOp = "";
                            int upper = tmps.GetUpperBound(0);
                            for (int j = 0; j <= upper; j++) {
                                tmps[j] = tmps[j].Trim();
                                if (tmps[j].Length > 0) {
                                    if (tmps[j].Contains(":") | tmps[j].Contains(";")) {
                                        if (time1.Length == 0) {
                                            time1 = tmps[j];
                                        } else {
                                            time2 = tmps[j];
                                        }
                                    } else if (Operators.CompareString(tmps[j].ToUpper(), "AM", false) == 0 | Operators.CompareString(tmps[j].ToUpper(), "PM", false) == 0) {
                                        if (int1.Length == 0) {
                                            int1 = tmps[j].ToUpper();
                                        } else {
                                            int2 = tmps[j].ToUpper();
                                        }
                                    } else {
                                        strOp = tmps[j];
                                    }
                                }
                            }
                            if (time1.Length > 0 & time2.Length > 0 & strOp.Length > 0 & int1.Length > 0 & int2.Length > 0) {
                                time1 = Microsoft.VisualBasic.DateAndTime.TimeValue(time1.ToString() + " " + int1).ToString();
                                time2 = Microsoft.VisualBasic.DateAndTime.TimeValue(time2.ToString() + " " + int2).ToString();
                                results = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, Conversions.ToDate(time1), Conversions.ToDate(time2));
                                results = Math.Abs(results);
                                double hours = 0d;
                                double integer = 0d;
                                if (results >= 60d) {
                                    integer = results;
                                    while (!(integer < 60d)) {
                                        hours++;
                                        integer = integer - 60d;
                                    }
                                } else {
                                    hours = 0d;
                                    integer = results;
                                }
                                if (integer > 0d) {
                                    integer = integer / 60d;
                                }
                                results = hours + integer;
                                break;
                            }
                            skipToValue = true;
                        }
                        if (!skipToValue) {
                            // The token count picks the form: two tokens are an operator and
                            // operand applied to the running total, three are a full "a op b". A
                            // non-numeric operand counts as 0. A non-numeric first value in a
                            // three-token item throws, so the whole result becomes 0.
                            switch (tmps.GetUpperBound(0)) {
                                case 0: {
                                        operation = tmps[0].Trim();
                                        break;
                                    }
                                case 1: {
                                        value1 = results;
                                        operation = tmps[0].Trim();
                                        value2 = Versioned.IsNumeric(tmps[1]) ? Conversions.ToDouble(tmps[1].Trim()) : 0d;
                                        break;
                                    }
                                case 2: {
                                        value1 = Conversions.ToDouble(tmps[0].Trim());
                                        operation = tmps[1].Trim();
                                        value2 = 0d;
                                        if (Versioned.IsNumeric(tmps[2])) {
                                            value2 = Conversions.ToDouble(tmps[2].Trim());
                                        }
                                        break;
                                    }
                            }
                        }
                        // For @NUMBERW each operand is rounded with Math.Round, which sends halves
                        // to the even neighbour: 2.5 becomes 2 and 3.5 becomes 4.
                        if (roundEachValue) {
                            value1 = Math.Round(value1);
                            value2 = Math.Round(value2);
                        }
                        // Operators are + - * /, ^ as a whole-number power, mod as remainder and
                        // sqrt as the square root of the first value. Dividing by zero returns the
                        // first value unchanged, and an unknown operator resets the total to 0.
                        switch (operation.ToLower()) {
                            case "+": {
                                    results = value1 + value2;
                                    break;
                                }
                            case "-": {
                                    results = value1 - value2;
                                    break;
                                }
                            case "*": {
                                    results = value1 * value2;
                                    break;
                                }
                            case "/": {
                                    results = (value2 == 0d ? value1 : value1 / value2);
                                    break;
                                }
                            case "^": {
                                    results = GetExponentValue(value1, value2);
                                    break;
                                }
                            case "%": {
                                    value2 = value2 / 100d;
                                    results = value1 * value2;
                                    break;
                                }
                            case "mod": {
                                    results = value1 % value2;
                                    break;
                                }
                            case "sqrt": {
                                    results = Math.Sqrt(value1);
                                    break;
                                }
                            default: {
                                    results = 0d;
                                    break;
                                }
                        }
                        continue;
                    }
                    // An item without spaces is a plain value that replaces the running total,
                    // with empty or non-numeric text counting as 0; this is how the first value of
                    // "10; / 3" is set.
                    if (formulaItems[i].Length == 0) {
                        formulaItems[i] = "0";
                    }
                    if (!Versioned.IsNumeric(formulaItems[i])) {
                        formulaItems[i] = "0";
                    }
                    results = Conversions.ToDouble(formulaItems[i]);
                }
            } catch (Exception ex) {
                results = 0d;
                mData.WriteErrorLog("EvaluateNumberFormula:" + "\r\n" + ex.Message, ex.ToString());
            } finally {
                formulaItems = null;
                tmps = null;
            }
            return results;
        }

        /// <summary>
        /// Raises value1 to value2, rounded to a whole number, by repeated multiplication. 2 ^ 3
        /// gives 8, 2 ^ 2.5 rounds the power to 2 and gives 4, and a power of zero or below gives
        /// 1.
        /// </summary>
        private static double GetExponentValue(double value1, double value2) {
            int i = 0;
            double tmp = 1d;
            try {
                int upb = (int)Math.Round(value2);
                for (i = 1; i <= upb; i++) {
                    tmp *= value1;
                }
            } catch (Exception ex) {
                mData.WriteToLog(ref ex, true, "");
            }
            return tmp;
        }

        /// <summary>
        /// Adds numberOfPeriods of the named period to currentDate and returns the short date text.
        /// Period names must match exactly: Day, Week, Month, Quarter, Half Year or Half-Year, and
        /// Year. An unknown name or a zero count leaves the date unchanged and returns it. An
        /// exception is logged and also returns the input date.
        /// </summary>
        internal static string CalculateNextDate(DateTime currentDate, string timePeriod, int numberOfPeriods, bool returnDateAfterToday = true) {
            string results = "";
            DateTime p = currentDate;
            try {
                bool checkForDefault = true;
                // A DateTime always passes IsDate and a boxed int always passes IsNumeric, so this
                // test comes down to timePeriod being non-empty. An empty period returns an empty
                // string.
                if (checkForDefault == (Microsoft.VisualBasic.Information.IsDate(currentDate) & Versioned.IsNumeric(numberOfPeriods) & timePeriod.Length > 0)) {
                    results = currentDate.ToShortDateString();
                    switch (timePeriod) {
                        case "Day": {
                                p = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, numberOfPeriods, currentDate);
                                break;
                            }
                        case "Week": {
                                p = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, numberOfPeriods * 7, currentDate);
                                break;
                            }
                        case "Month": {
                                p = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Month, numberOfPeriods, currentDate);
                                break;
                            }
                        case "Quarter": {
                                p = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Month, numberOfPeriods * 3, currentDate);
                                break;
                            }
                        case "Half Year":
                        case "Half-Year": {
                                p = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Month, numberOfPeriods * 6, currentDate);
                                break;
                            }
                        case "Year": {
                                p = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Year, numberOfPeriods, currentDate);
                                break;
                            }
                    }
                    // With returnDateAfterToday set, each further step calls this method with
                    // catching up turned off, until the date is today or later. Example: monthly
                    // from the 10th of a month three months back gives this month's 10th if today
                    // is on or before it, otherwise next month's 10th. Each step round-trips
                    // through short-date text read back with Conversions.ToDate.
                    if (DateTime.Compare(p, currentDate) != 0) {
                        if (returnDateAfterToday) {
                            // Catch up in steps of the chosen period.
                            while (System.DateTime.Compare(p, System.DateTime.Today) < 0) {
                                p = Conversions.ToDate(gCalcs.CalculateNextDate(p, timePeriod, numberOfPeriods, false));
                            }
                        }
                        results = p.ToShortDateString();
                    }
                }
            } catch (Exception ex) {
                results = currentDate.ToShortDateString();
                mData.WriteErrorLog("CalculateNextDate:" + "\r\n" + ex.Message, ex.ToString());
            }
            return results;
        }

        internal static string ReplaceFieldNamesWithValues(ref DataRow dRow, ref string[] fldAry, string[] fmtAry, string currentFormula, bool useEmptyValues = true, bool fixValuesForQuery = false) {
            string results = currentFormula;
            bool isDateFormat = currentFormula.ToUpper().StartsWith("@TEXT(");
            int i = 0;
            try {
                if (dRow != null) {
                    if (isDateFormat) {
                        string tmpHold = "@TEXT(";
                        results = results.Substring(tmpHold.Length).Trim();
                        if (results.EndsWith(")")) {
                            results = results.Substring(0, results.Length - 1);
                        }
                    }
                    int upb = fldAry.GetUpperBound(0);
                    for (i = 0; i <= upb; i++) {
                        string tmpField = ("[" + fldAry[i]) + "]";
                        if (results.Contains(tmpField)) {
                            // DBNull converts to an empty string here, so a null field substitutes
                            // as nothing.
                            string tmpValue = dRow[fldAry[i]].ToString().Trim();
                            if (tmpValue.Length > 0 | useEmptyValues) {
                                if (isDateFormat) {
                                    string fmtType = fmtAry[i];
                                    // Format codes are adjusted before gText.FormatDisplayText: n0
                                    // counts as no format, n2 and c2 drop to whole-number n0 and
                                    // c0, and dt becomes d.
                                    if (Operators.CompareString(fmtType, "n0", false) == 0) {
                                        fmtType = "";
                                    }
                                    if (fmtType.Length > 0) {
                                        if (Operators.CompareString(fmtType, "n2", false) == 0) {
                                            fmtType = "n0";
                                        }
                                        if (Operators.CompareString(fmtType, "c2", false) == 0) {
                                            fmtType = "c0";
                                        }
                                        if (Operators.CompareString(fmtType, "dt", false) == 0) {
                                            fmtType = "d";
                                        }
                                        tmpValue = gText.FormatDisplayText(tmpValue, fmtType);
                                    } else {
                                        // Without a format, names containing "date" get a short
                                        // date and names containing "time" a short time. Numeric
                                        // values are rounded to a whole number by
                                        // Conversions.ToLong and left-padded with zeros to their
                                        // original length, so "0042" stays "0042" and "12.7"
                                        // becomes "0013".
                                        int intLen = tmpValue.Length;
                                        if (fldAry[i].ToLower().Contains("date")) {
                                            if (Microsoft.VisualBasic.Information.IsDate(tmpValue)) {
                                                tmpValue = Conversions.ToDate(tmpValue).ToShortDateString();
                                            }
                                        } else if (fldAry[i].ToLower().Contains("time")) {
                                            if (Microsoft.VisualBasic.Information.IsDate(tmpValue)) {
                                                tmpValue = Conversions.ToDate(tmpValue).ToShortTimeString();
                                            }
                                        } else if (Versioned.IsNumeric(tmpValue)) {
                                            tmpValue = Conversions.ToLong(tmpValue).ToString();
                                            if (tmpValue.Length < intLen) {
                                                tmpValue = tmpValue.PadLeft(intLen, '0');
                                            }
                                        }
                                    }
                                }
                                if (fixValuesForQuery) {
                                    tmpValue = tmpValue.Replace("'", "''");
                                }
                                results = results.Replace(tmpField, tmpValue);
                            }
                        }
                        // Once no [ and no ] remain, the remaining names are skipped. The check
                        // follows every name, so text that never held brackets stops after the
                        // first.
                        if (results.Contains("[") == false & results.Contains("]") == false) {
                            break;
                        }
                    }
                    // Two passes collapse runs of up to four spaces, left by empty values, into
                    // one. The result is trimmed unless it is all spaces, which is kept as it is.
                    results = results.Replace("  ", " ");
                    results = results.Replace("  ", " ");
                    if (results.Trim().Length > 0) {
                        results = results.Trim();
                    }
                }
            } catch (Exception ex) {
                results = "";
                mData.WriteErrorLog("ReplaceFieldNamesWithValues:" + "\r\n" + ex.Message, ex.ToString());
            }
            return results;
        }

        /// <summary>
        /// Tests a lower-cased condition made of comparisons joined by &amp; (all must hold) or by
        /// the word or (any may hold). &amp; takes priority, so a condition using both is split
        /// only on &amp;. Each part is cut at its first recognised operator, quotes are removed,
        /// and the sides are compared as numbers when both are numeric, else as dates when both are
        /// dates, else as case-insensitive text. A part with no operator is ignored, so an empty
        /// condition counts as true, and an exception counts as false.
        /// </summary>
        private static bool IsStatementTrue(string calculation) {
            bool results = true;
            string[] calculations = null;
            object fieldValue = 0;
            object howMuch = 0;
            string compareSign = "";
            bool thisTrue = false;
            bool orCompare = false;
            ArrayList retAry = new ArrayList();
            try {
                int i = 0;
                if (calculation.Contains("&")) {
                    calculations = calculation.Split(new char[] { '&' });
                } else if (calculation.Contains(" or ") == false) {
                    calculations = new string[] { calculation };
                } else {
                    // The or split walks space-separated words, so spacing inside each part
                    // collapses to single spaces. The caller lower-cases the condition, which is
                    // why " or " also matches OR typed in upper case.
                    orCompare = true;
                    calculations = new string[1];
                    int numCalcs = -1;
                    string[] orItems = calculation.Split(new char[] { ' ' });
                    string partOne = "";
                    int upb = orItems.GetUpperBound(0);
                    for (i = 0; i <= upb; i++) {
                        string tmpItem = orItems[i].Trim();
                        if (tmpItem.Length > 0) {
                            if (Operators.CompareString(tmpItem, "or", false) == 0 & partOne.Length > 0) {
                                numCalcs += 1;
                                Array.Resize(ref calculations, numCalcs + 1);
                                calculations[numCalcs] = partOne.Trim();
                                partOne = "";
                            } else {
                                partOne += tmpItem + " ";
                            }
                        }
                    }
                    if (partOne.Length > 0) {
                        numCalcs += 1;
                        Array.Resize(ref calculations, numCalcs + 1);
                        calculations[numCalcs] = partOne;
                        partOne = "";
                    }
                    orItems = null;
                }
                int upb2 = calculations.GetUpperBound(0);
                for (i = 0; i <= upb2; i++) {
                    thisTrue = false;
                    calculation = calculations[i].Trim();
                    string calcSearch = calculation.ToUpper();
                    bool checkForDefault = true;
                    // The operator search order matters. >= and <= are tried before =, < and >, so
                    // "a >= b" is not cut at =, and <> is tried after =, which it does not
                    // contain. The word operators come last. Because the caller lower-cases the
                    // text, they are located with a case-insensitive IndexOf, and their Contains
                    // test compares two lower-cased values.
                    compareSign = (checkForDefault == calcSearch.Contains(">=") ? ">=" : (checkForDefault == calcSearch.Contains("<=") ? "<=" : (checkForDefault == calcSearch.Contains("!=") ? "!=" : (checkForDefault == calcSearch.Contains("=") ? "=" : (checkForDefault == calcSearch.Contains("<>") ? "<>" : (checkForDefault == calcSearch.Contains("<") ? "<" : (checkForDefault == calcSearch.Contains(">") ? ">" : (checkForDefault == calcSearch.ToUpper().Contains(" CONTAINS ") ? "CONTAINS" : (checkForDefault != calcSearch.Contains(" DOES NOT CONTAIN ") ? "" : "DOES NOT CONTAIN")))))))));
                    if (compareSign.Length > 0) {
                        fieldValue = calculation.Substring(0, calculation.IndexOf(compareSign, StringComparison.OrdinalIgnoreCase));
                        howMuch = calculation.Substring((calculation.IndexOf(compareSign, StringComparison.OrdinalIgnoreCase) + compareSign.Length));
                        fieldValue = fieldValue.ToString().Replace("'", "");
                        fieldValue = fieldValue.ToString().Replace("\"", "");
                        fieldValue = fieldValue.ToString().Trim();
                        howMuch = howMuch.ToString().Replace("'", "");
                        howMuch = howMuch.ToString().Replace("\"", "");
                        howMuch = howMuch.ToString().Trim();
                        switch (compareSign) {
                            case "=": {
                                    // Each operator tries the same three readings in turn:
                                    // numeric, then date, then upper-cased text. So "10" compared
                                    // with "9" is numeric, while "10a" compared with "9a" is text.
                                    if (Versioned.IsNumeric(fieldValue) & Versioned.IsNumeric(howMuch)) {
                                        if (Conversions.ToDouble(fieldValue.ToString()) == Conversions.ToDouble(howMuch.ToString())) {
                                            thisTrue = true;
                                        }
                                    } else if (Microsoft.VisualBasic.Information.IsDate(fieldValue) & Microsoft.VisualBasic.Information.IsDate(howMuch)) {
                                        if (DateTime.Compare((Conversions.ToDate(fieldValue)), (Conversions.ToDate(howMuch))) == 0) {
                                            thisTrue = true;
                                        }
                                    } else if (Operators.CompareString(fieldValue.ToString().ToUpper(), howMuch.ToString().ToUpper(), false) == 0) {
                                        thisTrue = true;
                                    }
                                    break;
                                }
                            case ">=": {
                                    if (Versioned.IsNumeric(fieldValue) & Versioned.IsNumeric(howMuch)) {
                                        if (Conversions.ToDouble(fieldValue.ToString()) >= Conversions.ToDouble(howMuch.ToString())) {
                                            thisTrue = true;
                                        }
                                    } else if (Microsoft.VisualBasic.Information.IsDate(fieldValue) & Microsoft.VisualBasic.Information.IsDate(howMuch)) {
                                        if (DateTime.Compare((Conversions.ToDate(fieldValue)), (Conversions.ToDate(howMuch))) >= 0) {
                                            thisTrue = true;
                                        }
                                    } else if (Operators.CompareString(fieldValue.ToString().ToUpper(), howMuch.ToString().ToUpper(), false) >= 0) {
                                        thisTrue = true;
                                    }
                                    break;
                                }
                            case "<=": {
                                    if (Versioned.IsNumeric(fieldValue) & Versioned.IsNumeric(howMuch)) {
                                        if (Conversions.ToDouble(fieldValue.ToString()) <= Conversions.ToDouble(howMuch.ToString())) {
                                            thisTrue = true;
                                        }
                                    } else if (Microsoft.VisualBasic.Information.IsDate(fieldValue) & Microsoft.VisualBasic.Information.IsDate(howMuch)) {
                                        if (DateTime.Compare((Conversions.ToDate(fieldValue)), (Conversions.ToDate(howMuch))) <= 0) {
                                            thisTrue = true;
                                        }
                                    } else if (Operators.CompareString(fieldValue.ToString().ToUpper(), howMuch.ToString().ToUpper(), false) <= 0) {
                                        thisTrue = true;
                                    }
                                    break;
                                }
                            case ">": {
                                    if (Versioned.IsNumeric(fieldValue) & Versioned.IsNumeric(howMuch)) {
                                        if (Conversions.ToDouble(fieldValue.ToString()) > Conversions.ToDouble(howMuch.ToString())) {
                                            thisTrue = true;
                                        }
                                    } else if (Microsoft.VisualBasic.Information.IsDate(fieldValue) & Microsoft.VisualBasic.Information.IsDate(howMuch)) {
                                        if (DateTime.Compare((Conversions.ToDate(fieldValue)), (Conversions.ToDate(howMuch))) > 0) {
                                            thisTrue = true;
                                        }
                                    } else if (Operators.CompareString(fieldValue.ToString().ToUpper(), howMuch.ToString().ToUpper(), false) > 0) {
                                        thisTrue = true;
                                    }
                                    break;
                                }
                            case "<": {
                                    if (Versioned.IsNumeric(fieldValue) & Versioned.IsNumeric(howMuch)) {
                                        if (Conversions.ToDouble(fieldValue.ToString()) < Conversions.ToDouble(howMuch.ToString())) {
                                            thisTrue = true;
                                        }
                                    } else if (Microsoft.VisualBasic.Information.IsDate(fieldValue) & Microsoft.VisualBasic.Information.IsDate(howMuch)) {
                                        if (DateTime.Compare((Conversions.ToDate(fieldValue)), (Conversions.ToDate(howMuch))) < 0) {
                                            thisTrue = true;
                                        }
                                    } else if (Operators.CompareString(fieldValue.ToString().ToUpper(), howMuch.ToString().ToUpper(), false) < 0) {
                                        thisTrue = true;
                                    }
                                    break;
                                }
                            case "<>":
                            case "!=": {
                                    if (Versioned.IsNumeric(fieldValue) & Versioned.IsNumeric(howMuch)) {
                                        if (Conversions.ToDouble(fieldValue.ToString()) != Conversions.ToDouble(howMuch.ToString())) {
                                            thisTrue = true;
                                        }
                                    } else if (Microsoft.VisualBasic.Information.IsDate(fieldValue) & Microsoft.VisualBasic.Information.IsDate(howMuch)) {
                                        if (DateTime.Compare((Conversions.ToDate(fieldValue)), (Conversions.ToDate(howMuch))) != 0) {
                                            thisTrue = true;
                                        }
                                    } else if (Operators.CompareString(fieldValue.ToString().ToUpper(), howMuch.ToString().ToUpper(), false) != 0) {
                                        thisTrue = true;
                                    }
                                    break;
                                }
                            case "CONTAINS": {
                                    if (fieldValue.ToString().Contains(howMuch.ToString())) {
                                        thisTrue = true;
                                    }
                                    break;
                                }
                            case "DOES NOT CONTAIN": {
                                    thisTrue = !fieldValue.ToString().Contains(howMuch.ToString());
                                    break;
                                }
                        }
                        // In or mode each outcome is stored and examined after the loop. In & mode
                        // the first false part ends the loop with false.
                        if (orCompare) {
                            retAry.Add(thisTrue);
                        } else if (!thisTrue) {
                            results = false;
                            break;
                        }
                    }
                }
                if (orCompare) {
                    results = false;
                    foreach (bool tmpTrue in retAry) {
                        if (tmpTrue) {
                            results = true;
                            break;
                        }
                    }
                }
            } catch (Exception ex) {
                results = false;
                mData.WriteToLog(ref ex, false, "");
            } finally {
                calculations = null;
                retAry.Clear();
            }
            return results;
        }

        /// <summary>
        /// Applies a rate, then rounds. A rate below 1 is a discount multiplier, so 0.9 on 100
        /// gives 90. A rate above 1 is read as a margin: 1.25 divides by 1 - 0.25 = 0.75, turning
        /// 100 into 133.33. A rate of 0 or 1 only rounds. On failure the input is returned
        /// unchanged.
        /// </summary>
        internal static double MarkUpOrDiscountValue(double currentValue, double currentRate, string roundUpType) {
            double results = currentValue;
            if (currentRate == 0d) {
                currentRate = 1d;
            }
            roundUpType = Microsoft.VisualBasic.Strings.StrConv(roundUpType, Microsoft.VisualBasic.VbStrConv.ProperCase, 0);
            try {
                if (currentRate != 1d) {
                    if (currentRate < 1d) {
                        results *= currentRate;
                    } else {
                        double tmpRate = currentRate - 1d;
                        tmpRate = 1d - tmpRate;
                        results /= tmpRate;
                    }
                }
                results = gCalcs.RoundNumberValue(results, roundUpType);
            } catch (Exception ex) {
                results = currentValue;
                mData.WriteErrorLog("MarkUpOrDiscountValue:" + "\r\n" + ex.Message, ex.ToString());
            }
            return results;
        }

        /// <summary>
        /// Rounds a price to the named type after converting the type to proper case. No Rounding
        /// keeps two decimals, and 5 Cents snaps to the nearest 0.05. 9 Cents also snaps to 0.05,
        /// then moves an ending 0 down by 0.01 and an ending 5 up by 0.04, so 12.41 and 12.37 both
        /// give 12.39. All other types first round to a whole number.
        /// </summary>
        internal static double RoundNumberValue(double currentValue, string roundUpType) {
            double results = currentValue;
            roundUpType = Microsoft.VisualBasic.Strings.StrConv(roundUpType, Microsoft.VisualBasic.VbStrConv.ProperCase, 0);
            try {
                bool checkForDefault = true;
                if (checkForDefault == (Operators.CompareString(roundUpType, ROUNDUP_NONE, false) == 0)) {
                    results = Conversions.ToDouble(Strings.FormatNumber(results, 2));
                } else if (checkForDefault == (Operators.CompareString(roundUpType, ROUNDUP_5CENTS, false) == 0)) {
                    // Dividing by 0.05 and rounding to 0 decimals gives the nearest count of
                    // nickels: 12.37 / 0.05 = 247.4, which becomes 247, times 0.05 = 12.35. The
                    // second FormatNumber clears the floating-point tail of that product.
                    results = Conversions.ToDouble(Strings.FormatNumber((results / 0.05), 0)) * 0.05;
                    results = Conversions.ToDouble(Strings.FormatNumber(results, 2));
                } else if (checkForDefault == (Operators.CompareString(roundUpType, ROUNDUP_9CENTS, false) == 0)) {
                    results = Conversions.ToDouble(Strings.FormatNumber((results / 0.05), 0)) * 0.05;
                    results = Conversions.ToDouble(Strings.FormatNumber(results, 2));
                    // The last digit is read from the two-decimal text, so a whole amount such as
                    // 12 is seen as "12.00" and moves to 11.99.
                    string lastDigit = Microsoft.VisualBasic.Strings.Right(Strings.FormatNumber(results, 2), 1);
                    if (Operators.CompareString(lastDigit, "0", false) == 0) {
                        results -= 0.01;
                    } else if (Operators.CompareString(lastDigit, "5", false) == 0) {
                        results += 0.04;
                    }
                } else {
                    // Math.Round sends halves to the even number. Conversions.ToInteger throws for
                    // values outside the int range, and the catch then returns the input. 95 Cents
                    // and 99 Cents subtract 0.05 and 0.01, so 12.6 gives 12.95. Ten, Hundred and
                    // Thousand Dollars round half up to that multiple: 127 gives 130, and 1249
                    // gives 1200 for hundreds. Dollar and any unknown type keep the whole number.
                    results = Conversions.ToInteger(System.Math.Round(results));
                    string tmpCalc = roundUpType;
                    if (Operators.CompareString(tmpCalc, ROUNDUP_95CENTS, false) == 0) {
                        results -= 0.05;
                    } else if (Operators.CompareString(tmpCalc, ROUNDUP_99CENTS, false) == 0) {
                        results -= 0.01;
                    } else if (Operators.CompareString(tmpCalc, ROUNDUP_TEN, false) == 0) {
                        int intBy = (int)Math.Round(results % 10);
                        results = intBy >= 5 ? (results + (10 - intBy)) : (results - intBy);
                    } else if (Operators.CompareString(tmpCalc, ROUNDUP_HUNDRED, false) == 0) {
                        int intBy = (int)Math.Round(results % 100);
                        results = intBy >= 50 ? (results + (100 - intBy)) : (results - intBy);
                    } else if (Operators.CompareString(tmpCalc, ROUNDUP_THOUSAND, false) == 0) {
                        int intBy = (int)Math.Round(results % 1000);
                        results = intBy >= 500 ? (results + (1000 - intBy)) : (results - intBy);
                    }
                }
            } catch (Exception ex) {
                results = currentValue;
                mData.WriteErrorLog("RoundNumberValue:" + "\r\n" + ex.Message, ex.ToString());
            }
            return results;
        }

        /// <summary>
        /// Rounds to an int with Math.Round, so halves go to the even number: 2.5 gives 2 and 3.5
        /// gives 4.
        /// </summary>
        internal static double RoundToNearestWholeNumber(double originalValue) {
            double fixIt = 0d;
            try {
                fixIt = (int)Math.Round(originalValue);
            } catch (Exception ex) {
                fixIt = originalValue;
                mData.WriteErrorLog("RoundToNearestWholeNumber:" + "\r\n" + ex.Message, ex.ToString());
            }
            return fixIt;
        }

        internal static double RoundToNearestCent(double originalValue) {
            double fixIt = 0d;
            try {
                fixIt = Conversions.ToDouble(Strings.FormatNumber(originalValue, 2));
            } catch (Exception ex) {
                fixIt = originalValue;
                mData.WriteErrorLog("RoundToNearestCent:" + "\r\n" + ex.Message, ex.ToString());
            }
            return fixIt;
        }

        private static string EvaluateTextFormula(string formula) {
            string workingFormula = "";
            try {
                if (formula.Length > 0) {
                    bool checkForDefault = true;
                    if (checkForDefault == formula.ToUpper().StartsWith("@PARENTHESES")) {

                        // The keyword's own parenthesis is the first "(" found, so
                        // @PARENTHESES(abc) gives "abc", and in @PARENTHESES(a (b)) the first ")"
                        // ends the result at "a (b". @BRACKETS and @CURLYBRACES below look for
                        // their own marks, so @BRACKETS(Item [42]) gives "42".
                        if (formula.Contains("(") & formula.Contains(")")) {
                            int fStart = formula.IndexOf("(");
                            int fEnd = formula.IndexOf(")");
                            fStart += 1;
                            if (fStart > -1 && fEnd > fStart) {
                                workingFormula = formula.Substring(fStart, (fEnd - fStart));
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@BRACKETS")) {

                        if (formula.Contains("[") & formula.Contains("]")) {
                            int fStart = formula.IndexOf("[");
                            int fEnd = formula.IndexOf("]");
                            fStart += 1;
                            if (fStart > -1 && fEnd > fStart) {
                                workingFormula = formula.Substring(fStart, (fEnd - fStart));
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@CURLYBRACES")) {

                        if (formula.Contains("{") & formula.Contains("}")) {
                            int fStart = formula.IndexOf("{");
                            int fEnd = formula.IndexOf("}");
                            fStart += 1;
                            if (fStart > -1 && fEnd > fStart) {
                                workingFormula = formula.Substring(fStart, (fEnd - fStart));
                            }
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LEFTSPACEDASHSPACE")) {

                        // Text before the first " - ", trimmed, so "Red - Blue" gives "Red".
                        string fText = formula.Substring("@LEFTSPACEDASHSPACE(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains(" - ") ? fText : fText.Substring(0, fText.IndexOf(" - ")).Trim();

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LEFTCOMMA")) {

                        // Text before the first comma: @LEFTCOMMA(Red, Blue) gives "Red". The LEFT
                        // branches that follow work the same way with a space, #, -, _, : or = as
                        // the delimiter.
                        string fText = formula.Substring("@LEFTCOMMA(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains(",") ? fText : fText.Substring(0, fText.IndexOf(","));

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LEFTSPACE(")) {

                        string fText = formula.Substring("@LEFTSPACE(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains(" ") ? fText : fText.Substring(0, fText.IndexOf(" "));
                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LEFTPOUND")) {

                        string fText = formula.Substring("@LEFTPOUND(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains("#") ? fText : fText.Substring(0, fText.IndexOf("#"));
                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LEFTSPACEDASHSPACE")) {

                        string fText = formula.Substring("@LEFTSPACEDASHSPACE(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains(" - ") ? fText : fText.Substring(0, fText.IndexOf(" - "));
                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LEFTDASH")) {

                        string fText = formula.Substring("@LEFTDASH(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains("-") ? fText : fText.Substring(0, fText.IndexOf("-"));

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LEFTUNDERSCORE")) {

                        string fText = formula.Substring("@LEFTUNDERSCORE(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains("_") ? fText : fText.Substring(0, fText.IndexOf("_"));

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LEFTCOLON")) {

                        string fText = formula.Substring("@LEFTCOLON(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains(":") ? fText : fText.Substring(0, fText.IndexOf(":"));

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LEFTEQUALS")) {

                        string fText = formula.Substring("@LEFTEQUALS(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains("=") ? fText : fText.Substring(0, fText.IndexOf("="));

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@LEFT(")) {

                        formula = formula.Substring("@LEFT(".Length);
                        formula = formula.Trim();
                        if (formula.EndsWith(")")) {
                            formula = formula.Substring(0, formula.Length - 1);
                        }
                        if (formula.Contains(",")) {
                            string[] fnAry = formula.Split(new char[] { ',' });
                            int upb = (fnAry.Length - 1);
                            if (Versioned.IsNumeric(fnAry[upb])) {
                                int toChar = Conversions.ToInteger(fnAry[upb]);
                                string tmpValue = "";
                                int cntr = 0;
                                int upb2 = (fnAry.Length - 2);
                                for (cntr = 0; cntr <= upb2; cntr++) {
                                    tmpValue = tmpValue + fnAry[cntr] + ",";
                                }
                                tmpValue = tmpValue.TrimEnd(new char[] { ',' });
                                if (toChar < tmpValue.Length) {
                                    workingFormula = tmpValue.Substring(0, toChar);
                                } else if (tmpValue.Length <= toChar) {
                                    workingFormula = tmpValue;
                                }
                            }
                            fnAry = null;
                        }

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@RIGHTCOMMA")) {

                        string fText = formula.Substring("@RIGHTCOMMA(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        // RIGHT forms take the text after the last delimiter, so @RIGHTCOMMA(a, b,
                        // c) gives " c", which the final Trim turns into "c".
                        workingFormula = !fText.Contains(",") ? fText : fText.Substring((fText.LastIndexOf(",") + 1));

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@RIGHTSPACE(")) {

                        string fText = formula.Substring("@RIGHTSPACE(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains(" ") ? fText : fText.Substring(fText.LastIndexOf(" ") + 1);

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@RIGHTSPACEDASH")) {

                        string fText = formula.Substring("@RIGHTSPACEDASH(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        // Adding 3 skips the three characters of " - ", so "Red - Blue - Green"
                        // gives "Green".
                        workingFormula = !fText.Contains(" - ") ? fText : fText.Substring(fText.LastIndexOf(" - ") + 3);
                    } else if (checkForDefault == formula.ToUpper().StartsWith("@RIGHTPOUND")) {

                        string fText = formula.Substring("@RIGHTPOUND(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains("#") ? fText : fText.Substring(fText.LastIndexOf("#") + 1);
                    } else if (checkForDefault == formula.ToUpper().StartsWith("@RIGHTDASH")) {

                        string fText = formula.Substring("@RIGHTDASH(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains("-") ? fText : fText.Substring(fText.LastIndexOf("-") + 1);

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@RIGHTUNDERSCORE")) {

                        string fText = formula.Substring("@RIGHTUNDERSCORE(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains("_") ? fText : fText.Substring(fText.LastIndexOf("_") + 1);

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@RIGHTCOLON")) {

                        string fText = formula.Substring("@RIGHTCOLON(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains(":") ? fText : fText.Substring(fText.LastIndexOf(":") + 1);

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@RIGHTEQUALS")) {

                        string fText = formula.Substring("@RIGHTEQUALS(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        workingFormula = !fText.Contains("=") ? fText : fText.Substring(fText.LastIndexOf("=") + 1);

                    } else if (checkForDefault == formula.ToUpper().StartsWith("@RIGHT(")) {
                        // @RIGHT(text, n) returns the last n characters when the text is longer
                        // than n. Text without a comma is returned whole.
                        string fText = formula.Substring("@RIGHT(".Length);
                        fText = fText.TrimEnd(new char[] { ')' });
                        if (fText.Contains(",")) {
                            string[] fAry = fText.Split(new char[] { ',' });
                            if (Versioned.IsNumeric(fAry[1])) {
                                fAry[0] = fAry[0].Trim();
                                fText = fAry[1].Trim();
                                if (fAry[0].Length > Conversions.ToInteger(fText)) {
                                    workingFormula = fAry[0].Substring((fAry[0].Length - (Conversions.ToInteger(fText))));
                                }
                            }
                        } else {
                            workingFormula = fText;
                        }
                    } else {
                        workingFormula = formula;
                    }
                    workingFormula = gCalcs.ReplaceCarriageReturns(workingFormula);
                }
                workingFormula = workingFormula.Trim();
            } catch (Exception ex) {
                workingFormula = "";
                mData.WriteErrorLog("EvaluateTextFormula:" + "\r\n" + ex.Message, ex.ToString());
            }
            return workingFormula;
        }

        internal static string ReplaceCarriageReturns(string textResults) {
            string CR = Environment.NewLine.ToString();
            try {
                if (textResults.Contains("@CR@")) {
                    textResults = textResults.Replace("@CR@@CR@", "@CR@");
                    textResults = textResults.Replace("@CR@@CR@", "@CR@");
                    textResults = textResults.Replace("@CR@", CR);
                }
                if (textResults.Contains("@NEWLINE")) {
                    textResults = textResults.Replace("@NEWLINE@NEWLINE", "@NEWLINE");
                    textResults = textResults.Replace("@NEWLINE@NEWLINE", "@NEWLINE");
                    textResults = textResults.Replace("@NEWLINE", CR);
                }
                textResults = textResults.TrimStart(new char[] { '\r' });
                textResults = textResults.TrimStart(new char[] { '\n' });
            } catch (Exception ex) {
                mData.WriteToLog(ref ex, false, "");
            }
            return textResults;
        }

        private static string ProcessMultipleFormulas(string formula, string currentFieldValue, string keyID = "") {
            string formulaResults = "";
            string newFieldValue = currentFieldValue;
            string[] fSplit = null;
            string[] fResults = null;
            int cntr = 0;
            int i = 0;
            try {
                if (formula.Length > 0) {
                    fSplit = SplitFormula(formula);
                    if (fSplit != null) {
                        fResults = new string[((fSplit.GetUpperBound(0) + 1))];
                        int ubF = fSplit.GetUpperBound(0);
                        for (i = 0; i <= ubF; i++) {
                            string tmpFormula = fSplit[i].Trim();
                            if (tmpFormula.Length > 0) {
                                // @VAR numbers are replaced in ascending order in the step text,
                                // after the caller has already substituted [field] tokens.
                                if (i > 0) {
                                    int ubR = (i - 1);
                                    for (cntr = 0; cntr <= ubR; cntr++) {
                                        tmpFormula = tmpFormula.Replace("@VAR" + ((cntr + 1)).ToString(), fResults[cntr]);
                                    }
                                }
                                newFieldValue = gCalcs.EvaluateFieldFormula(tmpFormula, newFieldValue, keyID);
                                // @EXIT is matched case-insensitively against the step's whole
                                // result, so it usually comes from a chosen @IF or @CONTAINS part.
                                if (Operators.CompareString(newFieldValue.ToUpper(), "@EXIT", false) == 0) {
                                    if (i <= 0) {
                                        break;
                                    }
                                    newFieldValue = fResults[i - 1];
                                    break;
                                } else if (tmpFormula.Contains("@NUMBER")) {
                                    if (newFieldValue.Length == 0) {
                                        newFieldValue = "0";
                                    }
                                    if (!Versioned.IsNumeric(newFieldValue)) {
                                        newFieldValue = "0";
                                    }
                                }
                            }
                            fResults[i] = newFieldValue;
                        }
                        formulaResults = newFieldValue;
                    }
                }
            } catch (Exception ex) {
                formulaResults = "";
                mData.WriteToLog(ref ex, false, "");
            } finally {
                fSplit = null;
                fResults = null;
            }
            return formulaResults;
        }

        internal static string[] SplitFormula(string formula) {
            string[] retAry = null;
            string[] fAry = null;
            ArrayList tmpArray = new ArrayList();
            int i = 0;
            try {
                bool checkForDefault = true;
                if (checkForDefault == formula.Length > 0) {
                    formula = formula.Trim();
                    formula = formula.Trim(new char[] { '\r' });
                    // Replacing ### with a line break lets both separators share the one split
                    // below.
                    if (formula.Contains(_fDelim)) {
                        formula = formula.Replace(_fDelim, "\r\n");
                    }
                    if (formula.Contains("\r\n") == false) {
                        fAry = new string[] { formula };
                    } else {
                        formula = formula.Replace("\r\n\r\n", "\r\n");
                        formula = formula.Replace("\r\n\r\n", "\r\n");
                        // Splitting on \r leaves each following line with a leading \n, which the
                        // loop removes.
                        fAry = formula.Split(new char[] { '\r' });
                    }
                    tmpArray.Clear();
                    int upb = fAry.GetUpperBound(0);
                    for (i = 0; i <= upb; i++) {
                        fAry[i] = fAry[i].Replace("\n", "").Trim();
                        string newFormulaValue = fAry[i].Trim();
                        if (newFormulaValue.Length > 0) {
                            if (newFormulaValue.ToUpper().StartsWith("SELECT ")) {
                                fAry[i] = fAry[i].Trim();
                            } else {
                                string tmpField = "";
                                if (i < fAry.GetUpperBound(0)) {
                                    tmpField = fAry[(i + 1)].Trim();
                                } else if (i == fAry.GetUpperBound(0)) {
                                    tmpField = newFormulaValue;
                                }
                                // The neighbouring line is treated as a continuation only when it
                                // is non-empty and neither query test accepts it. The last line
                                // has no successor, so it tests itself and, if it is a
                                // continuation, is appended to the previous saved step.
                                if (tmpField.Length > 0 && gCalcs.IsStandaloneQuery(tmpField) == false & gCalcs.IsCustomQuery(tmpField) == false) {
                                    if (i < fAry.GetUpperBound(0)) {
                                        fAry[i] += " " + tmpField;
                                        fAry[(i + 1)] = "";
                                    } else {
                                        int endAry = (tmpArray.Count - 1);
                                        if (endAry >= 0 && tmpArray[endAry].ToString().Length > 0) {
                                            tmpArray[endAry] = tmpArray[endAry].ToString() + " " + tmpField;
                                            fAry[i] = "";
                                        }
                                    }
                                }
                            }
                        }
                        if (fAry[i].Length > 0) {
                            tmpArray.Add(fAry[i]);
                        }
                    }

                    // If every line ended up empty or merged away, one empty step is returned so
                    // callers still get an array.
                    if (tmpArray.Count <= 0) {
                        retAry = new string[] { "" };
                    } else {
                        retAry = new string[((tmpArray.Count - 1) + 1)];
                        int upb2 = (tmpArray.Count - 1);
                        for (i = 0; i <= upb2; i++) {
                            retAry[i] = tmpArray[i].ToString();
                        }
                    }
                }
            } catch (Exception ex) {
                retAry = null;
                mData.WriteErrorLog("SplitFormula:" + "\r\n" + ex.Message.ToString(), ex.ToString());
            } finally {
                fAry = null;
                tmpArray.Clear();
            }
            return retAry;
        }

        private static bool IsStandaloneQuery(string formulaText) {
            bool checkForDefault = true;
            bool results = false;
            try {
                if (checkForDefault == (formulaText.StartsWith("UPDATE ") | formulaText.StartsWith("DELETE FROM ") | formulaText.StartsWith("INSERT INTO ") | formulaText.StartsWith("ALTER ") | formulaText.StartsWith("@") & formulaText.StartsWith("@EXIT") == false & Operators.CompareString(formulaText, "@READER", false) != 0 & Operators.CompareString(formulaText, "@NONE", false) != 0)) {
                    results = true;
                }
            } catch (Exception ex) {
                results = false;
                mData.WriteErrorLog("IsStandaloneQuery:" + "\r\n" + ex.Message, ex.ToString());
            }
            return results;
        }

        /// <summary>
        /// True for text starting with COPY TO, COPY FROM, DUPLICATE or REFRESH TABLE, matched
        /// case-sensitively. SplitFormula keeps such lines as separate steps.
        /// </summary>
        private static bool IsCustomQuery(string formulaText) {
            bool checkForDefault = true;
            bool results = false;
            try {
                if (checkForDefault == (formulaText.StartsWith("COPY TO ") | formulaText.StartsWith("COPY FROM ") | formulaText.StartsWith("DUPLICATE ") | formulaText.StartsWith("REFRESH TABLE "))) {
                    results = true;
                }
            } catch (Exception ex) {
                results = false;
                mData.WriteErrorLog("IsCustomQuery:" + "\r\n" + ex.Message, ex.ToString());
            }
            return results;
        }

        /// <summary>
        /// Weighted average rate: each rate plus adjustedIntRate is weighted by its amount's share
        /// of the total. Example: amounts 100 and 300 with rates 4 and 8 give 4 × 0.25 + 8 × 0.75 =
        /// 7. Non-numeric entries in either list are overwritten with 0 in place, through the ref
        /// lists. rateList is indexed up to amountList's count, so it needs at least as many
        /// entries. A zero total gives 0.
        /// </summary>
        internal static double CalculateWeightedAverage(ref ArrayList amountList, ref ArrayList rateList, double adjustedIntRate = 0d, bool returnZeroIfZeroRate = true, bool includeAmountIfZeroRate = false) {
            double results = 0d;
            double totAmt = 0d;
            int i = 0;
            try {
                if (amountList != null & rateList != null) {
                    int upb = (amountList.Count - 1);
                    for (i = 0; i <= upb; i++) {
                        if (!Versioned.IsNumeric(amountList[i])) {
                            amountList[i] = 0;
                        }
                        if (!Versioned.IsNumeric(rateList[i])) {
                            rateList[i] = 0;
                        }
                        // A zero rate returns 0 at once when returnZeroIfZeroRate is set.
                        // Otherwise its amount joins the total only if includeAmountIfZeroRate is
                        // set.
                        if (Conversions.ToDouble(rateList[i]) != 0d) {
                            totAmt += Conversions.ToDouble(amountList[i]);
                        } else {
                            if (returnZeroIfZeroRate) {
                                results = 0d;
                                return results;
                            } else if (includeAmountIfZeroRate) {
                                totAmt += Conversions.ToDouble(amountList[i]);
                            }
                        }
                    }
                    if (totAmt != 0d) {
                        int upb2 = (amountList.Count - 1);
                        for (i = 0; i <= upb2; i++) {
                            // This loop runs over every entry, so a zero-rate entry still
                            // contributes adjustedIntRate times its amount over the total.
                            double cntr = Conversions.ToDouble(amountList[i]) / totAmt;
                            double tmpRate = (Conversions.ToDouble(rateList[i]) + adjustedIntRate) * cntr;
                            results += tmpRate;
                        }
                    }
                }
            } catch (Exception ex) {
                results = 0d;
                mData.WriteToLog(ref ex, false, "");
            }
            return results;
        }
    }
}
