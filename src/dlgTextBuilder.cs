/*
 * A modal editor for a text template whose [Field] tokens and @TITLE marker are filled in later.
 * ShowTextBuilder fills the field list from a pipe-separated name string, loads the stored
 * template, shows the dialog and, on OK, writes the trimmed text back through gPrefs. Every change
 * to the template box reruns ShowPreview, which substitutes values from the caller's current row
 * into a read-only sample. That includes typed text and text inserted by the field list or the
 * buttons through InsertText.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// Builds a text template of [FieldName] tokens and @TITLE for a table: the e-mail subject or the
    /// document's file name of the designed reports. The template is kept as a user preference
    /// (section = table name, key = settingKey), where objSysReports.ReportSubjectFilenameTemplates
    /// and EmailSubjectTemplate/ReportFilenameTemplate read it.
    /// </summary>
    internal class dlgTextBuilder : baseDlg
    {
        private readonly TextBox _txtTemplate = new TextBox();
        private readonly ListBox _lstFields = new ListBox();
        private readonly TextBox _txtPreview = new TextBox();
        /// <summary>
        /// The row used only for the preview; ShowTextBuilder sets it before the dialog is shown.
        /// While it is null, the preview shows the template unchanged.
        /// </summary>
        private DataRow _curRow;
        private string[] _fldNames = new string[0];

        public dlgTextBuilder()
        {
            _myName = "dlgTextBuilder.";
            _allowEnterToCloseForm = false;
            Font = new Font("Arial", 9f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(620, 330);

            Controls.Add(new Label { Text = "Fields (double-click to insert):", Location = new Point(10, 10), Size = new Size(200, 18), BackColor = Color.Transparent });
            _lstFields.Location = new Point(10, 30);
            _lstFields.Size = new Size(200, 250);
            // A double-click wraps the selected name in brackets, so "City" inserts "[City]". With
            // nothing selected an empty string is passed, which InsertText ignores.
            _lstFields.DoubleClick += (s, e) => InsertText(_lstFields.SelectedItem == null ? "" : "[" + _lstFields.SelectedItem + "]");
            Controls.Add(_lstFields);

            Controls.Add(new Label { Text = "Template:", Location = new Point(220, 10), Size = new Size(200, 18), BackColor = Color.Transparent });
            _txtTemplate.Location = new Point(220, 30);
            _txtTemplate.Size = new Size(390, 60);
            _txtTemplate.Multiline = true;
            // Setting Text in code also raises TextChanged, so inserts, Clear and the initial load
            // all refresh the preview too.
            _txtTemplate.TextChanged += (s, e) => ShowPreview();
            Controls.Add(_txtTemplate);
            var btnTitle = new Button { Text = "Insert @TITLE (report title)", Location = new Point(220, 95), Size = new Size(200, 26) };
            btnTitle.Click += (s, e) => InsertText("@TITLE");
            Controls.Add(btnTitle);
            var btnClear = new Button { Text = "Clear", Location = new Point(430, 95), Size = new Size(80, 26) };
            btnClear.Click += (s, e) => _txtTemplate.Text = "";
            Controls.Add(btnClear);

            Controls.Add(new Label { Text = "Sample from the current record:", Location = new Point(220, 135), Size = new Size(300, 18), BackColor = Color.Transparent });
            _txtPreview.Location = new Point(220, 155);
            _txtPreview.Size = new Size(390, 60);
            _txtPreview.Multiline = true;
            _txtPreview.ReadOnly = true;
            Controls.Add(_txtPreview);

            var btnOK = new Button { Text = "OK", Location = new Point(420, 292), Size = new Size(90, 28), DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(520, 292), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>Edits the template saved under (tableName, settingKey); OK saves it.</summary>
        internal bool ShowTextBuilder(ref DataRow curRow, string fieldNames, string fieldTypes, string tableName, string settingKey, string caption)
        {
            bool saved = false;
            try
            {
                Text = caption;
                _curRow = curRow;
                // Empty segments, such as the one after a trailing '|' in "A|B|", are kept in the
                // array but not listed.
                _fldNames = fieldNames.Split('|');
                foreach (string fld in _fldNames)
                {
                    if (fld.Length > 0)
                        _lstFields.Items.Add(fld);
                }
                _txtTemplate.Text = gPrefs.UserPrefRead(tableName, settingKey);
                // Called outright because loading a stored value equal to the current empty text
                // raises no TextChanged.
                ShowPreview();
                if (ShowDialog() == DialogResult.OK)
                {
                    // The trimmed text is saved even when empty, so Clear followed by OK stores an
                    // empty template.
                    gPrefs.UserPrefSave(tableName, settingKey, _txtTemplate.Text.Trim());
                    saved = true;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
            // False on Cancel, and also when an exception was logged before the dialog closed.
            return saved;
        }

        private void InsertText(string text)
        {
            if (text.Length == 0)
                return;
            // Inserts at the caret. Setting Text moves the caret to the start, so it is put back
            // after the insert; for example, caret 4 with "[No]" ends at 8.
            int pos = _txtTemplate.SelectionStart;
            _txtTemplate.Text = _txtTemplate.Text.Insert(pos, text);
            _txtTemplate.SelectionStart = pos + text.Length;
            // Focus returns to the template because clicking the list or a button took it away.
            _txtTemplate.Focus();
        }

        private void ShowPreview()
        {
            try
            {
                string sample = _txtTemplate.Text;
                // Substitution runs only when a row exists and the template holds both brackets;
                // otherwise the sample is the template as typed.
                if (_curRow != null && sample.Contains("[") && sample.Contains("]"))
                {
                    // The names come from the row's own table columns, not from the list shown to
                    // the user.
                    string[] names = new string[_curRow.Table.Columns.Count];
                    for (int i = 0; i < names.Length; i++)
                        names[i] = _curRow.Table.Columns[i].ColumnName;
                    sample = gCalcs.ReplaceFieldNamesWithValues(ref _curRow, ref names, null, sample, true);
                }
                _txtPreview.Text = sample;
            }
            catch (Exception ex)
            {
                // A failed substitution leaves the preview empty rather than showing a stale
                // sample.
                _txtPreview.Text = "";
                gLogs.WriteToLog(ref ex, false, "");
            }
        }
    }
}
