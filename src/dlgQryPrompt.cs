/*
 * Turns a query holding @Name placeholders into runnable text. PromptUserWithQuery gets the names
 * from ReadQueryParameters and fills the fixed ones from its arguments or the clock. It builds one
 * labelled text box for each remaining name and shows the dialog. It then hands every value to
 * ReplaceQueryParameters, which formats each one through FormatQueryValue. Both scanners use the
 * same rule for where a placeholder may start, so a name that is read is also a name that gets
 * replaced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Fills in the @ parameters of a query before it runs: the user's key (@USERKEYID), the
    /// current record's key (@KEYID), today (@TODAY, @NOW); every other @Name is asked for.
    /// </summary>
    internal class dlgQryPrompt : baseDlg
    {
        /// <summary>
        /// Preference section that holds the last value typed for each asked name; it is read
        /// before the dialog shows and written after OK, so the next prompt starts with the last
        /// answer.
        /// </summary>
        private const string _sectionKey = "QueryPrompts";
        private TableLayoutPanel tblParams;
        private Button btnOK;
        private Button btnCancel;
        private Label lblQuery;
        /// <summary>
        /// Text box for each asked name. Keys ignore case, like the values dictionary, and
        /// ReadQueryParameters already returns names that are unique ignoring case, so no box
        /// replaces another.
        /// </summary>
        private readonly Dictionary<string, TextBox> _inputs = new Dictionary<string, TextBox>(StringComparer.OrdinalIgnoreCase);

        public dlgQryPrompt() : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblQuery = new Label();
            tblParams = new TableLayoutPanel();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblQuery.Location = new Point(12, 9);
            lblQuery.Size = new Size(420, 48);
            lblQuery.BackColor = Color.Transparent;
            lblQuery.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tblParams.Location = new Point(12, 62);
            tblParams.Size = new Size(420, 40);
            tblParams.ColumnCount = 2;
            tblParams.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160f));
            tblParams.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tblParams.BackColor = Color.Transparent;
            tblParams.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btnOK.Text = "OK";
            btnOK.Size = new Size(80, 26);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.Size = new Size(80, 26);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(444, 150);
            btnOK.Location = new Point(266, 116);
            btnCancel.Location = new Point(352, 116);
            Controls.Add(lblQuery);
            Controls.Add(tblParams);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "dlgQryPrompt";
            Text = "Enter Query Values";
            ResumeLayout(false);
        }

        /// <summary>
        /// The @ names of a query, in order, outside quoted text ("@@" and e-mail style text are no
        /// parameters).
        /// </summary>
        internal static List<string> ReadQueryParameters(string qry)
        {
            List<string> names = new List<string>();
            bool inQuote = false;
            for (int i = 0; i < qry.Length; i++)
            {
                char c = qry[i];
                if (c == '\'')
                {
                    inQuote = !inQuote;
                    continue;
                }
                // A quoted name counts only when the '@' directly follows the opening quote and
                // the name ends at the closing quote, as in '@City'; text such as 'at @City now'
                // is left alone.
                bool quotedPlaceholder = inQuote && i > 0 && qry[i - 1] == '\'';
                // An '@' right after a letter, digit, '_' or another '@' starts nothing, which
                // skips e-mail text and the second '@' of @@ROWCOUNT.
                if (c == '@' && (!inQuote || quotedPlaceholder) && (i == 0 || !(char.IsLetterOrDigit(qry[i - 1]) || qry[i - 1] == '@' || qry[i - 1] == '_')))
                {
                    int j = i + 1;
                    while (j < qry.Length && (char.IsLetterOrDigit(qry[j]) || qry[j] == '_'))
                    {
                        j++;
                    }
                    // The name must start with a letter or '_', so @1st gives nothing. Trace for
                    // "A = @Name AND B = '@City'": Name is read outside quotes, the quote turns
                    // inQuote on, and @City follows it and ends at the closing quote, so the
                    // result is Name, City.
                    if (j > i + 1 && (char.IsLetter(qry[i + 1]) || qry[i + 1] == '_') && (!inQuote || (j < qry.Length && qry[j] == '\'')))
                    {
                        string n = qry.Substring(i + 1, j - i - 1);
                        // A name seen again with different case is not added twice; the first
                        // spelling is kept.
                        if (!names.Exists(x => string.Compare(x, n, StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            names.Add(n);
                        }
                    }
                    // Skip the scanned name, whether or not it was kept, so its characters are not
                    // scanned again.
                    i = j - 1;
                }
            }
            return names;
        }

        /// <summary>
        /// A value as query text for the database type: numbers as they are, dates in the
        /// database's date form, text quoted. Inside quotes ('@Name') only the quotes are doubled.
        /// </summary>
        internal static string FormatQueryValue(string value, string databaseType, bool isQuoted)
        {
            if (isQuoted)
            {
                return value.Replace("'", "''");
            }
            // Numbers are tested before dates, so a value that passes both tests is written as a
            // number; an empty value skips both tests and becomes ''.
            if (value.Length > 0 && Versioned.IsNumeric(value))
            {
                return value.Trim();
            }
            if (value.Length > 0 && Information.IsDate(value))
            {
                DateTime d = Conversions.ToDate(value);
                // SQLite gets the date quoted in year-month-day form; every other type goes to
                // TranslateDateToQueryString, whose second argument is true only for Access and
                // BDF.
                if (databaseType == mData.FileTypeSQLite)
                {
                    return "'" + d.ToString("yyyy-MM-dd") + "'";
                }
                return mData.TranslateDateToQueryString(d, databaseType == mData.FileTypeAccess || databaseType == mData.FileTypeBDF, true);
            }
            // Plain text is quoted with inner quotes doubled: O'Brien becomes 'O''Brien'.
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>Puts each value in place of its @ name (not inside other quoted text).</summary>
        internal static string ReplaceQueryParameters(string qry, Dictionary<string, string> values, string databaseType)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool inQuote = false;
            for (int i = 0; i < qry.Length; i++)
            {
                char c = qry[i];
                if (c == '\'')
                {
                    inQuote = !inQuote;
                    sb.Append(c);
                    continue;
                }
                bool quotedPlaceholder = inQuote && i > 0 && qry[i - 1] == '\'';
                if (c == '@' && (!inQuote || quotedPlaceholder) && (i == 0 || !(char.IsLetterOrDigit(qry[i - 1]) || qry[i - 1] == '@' || qry[i - 1] == '_')))
                {
                    int j = i + 1;
                    while (j < qry.Length && (char.IsLetterOrDigit(qry[j]) || qry[j] == '_'))
                    {
                        j++;
                    }
                    string n = qry.Substring(i + 1, j - i - 1);
                    string v;
                    // Inserting into '@City' keeps the query's own quotes, so FormatQueryValue
                    // only doubles the quotes in the value and adds none.
                    bool isQuoted = quotedPlaceholder && j < qry.Length && qry[j] == '\'';
                    // A name missing from values, or an '@' that starts no name, is copied as a
                    // single character and the loop goes on, so the name's letters are copied as
                    // plain text.
                    if (n.Length > 0 && (!inQuote || isQuoted) && values.TryGetValue(n, out v))
                    {
                        sb.Append(FormatQueryValue(v, databaseType, isQuoted));
                        i = j - 1;
                        continue;
                    }
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        internal bool PromptUserWithQuery(ref string currentQry, string connString, string databaseType, string userKeyID = "", string recordKeyID = "", string dialogTitle = "", string childTable = "")
        {
            bool success = false;
            try
            {
                List<string> names = ReadQueryParameters(currentQry);
                Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                List<string> toAsk = new List<string>();
                foreach (string n in names)
                {
                    string u = n.ToUpper();
                    // The user's key fills these names even when userKeyID is empty. The record's
                    // key fills KEYID or RECORDKEYID only when one is given; otherwise that name
                    // is asked for.
                    if (u == "USERKEYID" || u == "USERID" || u == "CURRENTUSER")
                    {
                        values[n] = userKeyID;
                    }
                    else if ((u == "KEYID" || u == "RECORDKEYID") && recordKeyID.Length > 0)
                    {
                        values[n] = recordKeyID;
                    }
                    else if (u == "TODAY")
                    {
                        // TODAY and NOW are current-culture text; unless quoted, FormatQueryValue
                        // reads them back as dates and writes them in the database's form.
                        values[n] = DateTime.Today.ToShortDateString();
                    }
                    else if (u == "NOW")
                    {
                        values[n] = DateTime.Now.ToString();
                    }
                    else
                    {
                        toAsk.Add(n);
                    }
                }

                if (toAsk.Count > 0)
                {
                    tblParams.RowCount = toAsk.Count;
                    // Each asked name gets one 29-pixel row.
                    tblParams.Height = toAsk.Count * 29;
                    foreach (string n in toAsk)
                    {
                        tblParams.RowStyles.Add(new RowStyle(SizeType.Absolute, 29f));
                    }
                    foreach (string n in toAsk)
                    {
                        Label lbl = new Label();
                        lbl.Text = n.Replace("_", " ") + ":";
                        lbl.AutoSize = false;
                        lbl.Dock = DockStyle.Fill;
                        lbl.TextAlign = ContentAlignment.MiddleRight;
                        TextBox txt = new TextBox();
                        txt.Dock = DockStyle.Fill;
                        txt.Text = gPrefs.UserPrefRead(_sectionKey, n, false);
                        tblParams.Controls.Add(lbl);
                        tblParams.Controls.Add(txt);
                        _inputs[n] = txt;
                    }
                    Text = dialogTitle.Length > 0 ? dialogTitle : "Enter Query Values";
                    lblQuery.Text = "Enter the values for this query" + (childTable.Length > 0 ? " (" + childTable.Replace("_", " ") + ")" : "") + ":";
                    // The form height is the table top (62) plus the rows plus 50 for the buttons,
                    // so three names give a client height of 199, with the buttons at 165.
                    ClientSize = new Size(ClientSize.Width, 62 + toAsk.Count * 29 + 50);
                    btnOK.Top = ClientSize.Height - 34;
                    btnCancel.Top = btnOK.Top;
                    Form f = this;
                    gForms.LocateMe(ref f, false, "", false, false);
                    _isLoaded = true;
                    // Any result other than OK returns false with currentQry unchanged and nothing
                    // saved to the preferences.
                    if (ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    foreach (string n in toAsk)
                    {
                        values[n] = _inputs[n].Text;
                        gPrefs.UserPrefSave(_sectionKey, n, _inputs[n].Text, false);
                    }
                }
                // When no names were found, the query comes back as it went in.
                if (values.Count > 0)
                {
                    currentQry = ReplaceQueryParameters(currentQry, values, databaseType);
                }
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                // Any exception is logged and gives false; currentQry is assigned only after the
                // replacing succeeds.
                gLogs.WriteToLog(ref ex, true, "");
            }
            return success;
        }
    }
}
