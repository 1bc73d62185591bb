/*
 * A modal spell-check dialog that drives Microsoft Word through late-bound COM calls.
 * ShowSpellCheck starts a hidden Word instance and a blank document through IsInitialized. It
 * loads the caller's plain text, plus a hidden RichTextBox copy when RTF is given, and
 * SelectNextWord then walks the text word by word, stopping on the first word for which Word
 * offers suggestions. Change replaces the selected word in both copies and resumes the scan, and
 * Continue closes with OK so the caller's ref strings are overwritten. Word and the hidden boxes
 * are released in ShowSpellCheck's finally block.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using BaseCode6;
using System.Data.SqlClient;


namespace BaseCode6
{
    /// <summary>
    /// State carries between button clicks through the fields below: the current selection in
    /// txtOrigText is the point from which the next scan resumes.
    /// </summary>
    [DesignerGenerated]
    internal class dlgSpellCheck : baseDlg
    {
        private IContainer components;

        internal ToolStrip ToolStrip1;
        internal ToolStripButton btnOK;
        internal ToolStripButton btnCancel;
        internal TextBox txtOrigText;
        internal Button btnIgnore;
        internal Button btnIgnoreAll;
        internal Button btnChange;
        internal ListBox lstSuggest;
        internal Button btnDictionary;
        internal TableLayoutPanel TableLayoutPanel1;
        internal Label lblHelp;
        internal ToolStripSeparator sepCancel;

        /// <summary>
        /// The late-bound Word.Application object, created in IsInitialized and quit in
        /// ShowSpellCheck's finally block.
        /// </summary>
        private object _wordApp;
        /// <summary>
        /// A hidden blank document, closed without saving before Word is quit.
        /// </summary>
        private object _wordDoc;
        /// <summary>
        /// The last collection returned by GetSpellingSuggestions; its Count decides whether the
        /// scan stops on a word.
        /// </summary>
        private object _objSpellSuggest = null;
        /// <summary>
        /// Set true when a word with suggestions is found and false once the scan wraps past the
        /// end; it stops the recursion in SelectNextWord and decides whether "No Errors Found" is
        /// shown.
        /// </summary>
        private bool _hasErrors = true;
        /// <summary>
        /// A hidden copy of the caller's RTF whose selections are set by the same character offsets
        /// as txtOrigText, so the RTF's plain text must match currentText character for character.
        /// </summary>
        private RichTextBox _rtfBox = null;
        private RichTextBox _rtfCorrect = null;
        /// <summary>
        /// True only when the caller passed non-empty RTF; every use of _rtfBox is guarded by it.
        /// </summary>
        private bool _isRTF = false;


        public dlgSpellCheck()
        {
            InitializeComponent();
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// txtOrigText spans rows 0 to 2 of column 2, with btnChange and lstSuggest below it in row
        /// 4; row 3 and column 1 are fixed 20-pixel gaps.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(dlgSpellCheck));
            ToolStrip1 = new ToolStrip();
            btnOK = new ToolStripButton();
            btnCancel = new ToolStripButton();
            txtOrigText = new TextBox();
            btnIgnore = new Button();
            btnIgnoreAll = new Button();
            btnChange = new Button();
            lstSuggest = new ListBox();
            btnDictionary = new Button();
            TableLayoutPanel1 = new TableLayoutPanel();
            lblHelp = new Label();
            sepCancel = new ToolStripSeparator();
            ToolStrip1.SuspendLayout();
            TableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            //
            // ToolStrip1
            //
            ToolStrip1.Items.AddRange(new ToolStripItem[] { btnOK, sepCancel, btnCancel });
            ToolStrip1.Location = new Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.Size = new Size(590, 25);
            ToolStrip1.TabIndex = 0;
            ToolStrip1.Text = "ToolStrip1";
            //
            // btnOK
            //
            btnOK.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnOK.Image = (Image)resources.GetObject("btnOK.Image");
            btnOK.ImageTransparentColor = Color.Magenta;
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(77, 22);
            btnOK.Text = "Continue";
            btnOK.Click += btnOK_Click;
            //
            // btnCancel
            //
            btnCancel.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnCancel.ImageTransparentColor = Color.Magenta;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(50, 22);
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            //
            // txtOrigText
            //
            txtOrigText.BackColor = Color.White;
            txtOrigText.ForeColor = Color.Black;
            txtOrigText.HideSelection = false;
            txtOrigText.Location = new Point(119, 3);
            txtOrigText.Multiline = true;
            txtOrigText.Name = "txtOrigText";
            TableLayoutPanel1.SetRowSpan(txtOrigText, 3);
            txtOrigText.ScrollBars = ScrollBars.Vertical;
            txtOrigText.Size = new Size(422, 164);
            txtOrigText.TabIndex = 4;
            //
            // btnIgnore
            //
            btnIgnore.Location = new Point(3, 3);
            btnIgnore.Name = "btnIgnore";
            btnIgnore.Size = new Size(90, 32);
            btnIgnore.TabIndex = 2;
            btnIgnore.Text = "Ignore";
            btnIgnore.UseVisualStyleBackColor = true;
            btnIgnore.Click += btnIgnore_Click;
            //
            // btnIgnoreAll
            //
            btnIgnoreAll.Location = new Point(3, 41);
            btnIgnoreAll.Name = "btnIgnoreAll";
            btnIgnoreAll.Size = new Size(90, 32);
            btnIgnoreAll.TabIndex = 3;
            btnIgnoreAll.Text = "Ignore All";
            btnIgnoreAll.UseVisualStyleBackColor = true;
            btnIgnoreAll.Click += btnIgnoreAll_Click;
            //
            // btnChange
            //
            btnChange.Location = new Point(3, 193);
            btnChange.Name = "btnChange";
            btnChange.Size = new Size(90, 32);
            btnChange.TabIndex = 1;
            btnChange.Text = "Change";
            btnChange.UseVisualStyleBackColor = true;
            btnChange.Click += btnChange_Click;
            //
            // lstSuggest
            //
            lstSuggest.BackColor = Color.White;
            lstSuggest.ForeColor = Color.Black;
            lstSuggest.FormattingEnabled = true;
            lstSuggest.ItemHeight = 15;
            lstSuggest.Location = new Point(119, 193);
            lstSuggest.Name = "lstSuggest";
            lstSuggest.Size = new Size(422, 139);
            lstSuggest.TabIndex = 0;
            //
            // btnDictionary
            //
            btnDictionary.Location = new Point(547, 79);
            btnDictionary.Name = "btnDictionary";
            btnDictionary.Size = new Size(15, 48);
            btnDictionary.TabIndex = 6;
            btnDictionary.Text = "Add to Dictionary";
            btnDictionary.UseVisualStyleBackColor = true;
            btnDictionary.Click += btnDictionary_Click;
            //
            // TableLayoutPanel1
            //
            TableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TableLayoutPanel1.BackColor = Color.Transparent;
            TableLayoutPanel1.ColumnCount = 4;
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanel1.Controls.Add(btnIgnore, 0, 0);
            TableLayoutPanel1.Controls.Add(lstSuggest, 2, 4);
            TableLayoutPanel1.Controls.Add(btnChange, 0, 4);
            TableLayoutPanel1.Controls.Add(btnIgnoreAll, 0, 1);
            TableLayoutPanel1.Controls.Add(txtOrigText, 2, 0);
            TableLayoutPanel1.Controls.Add(btnDictionary, 3, 2);
            TableLayoutPanel1.Controls.Add(lblHelp, 0, 2);
            TableLayoutPanel1.Location = new Point(14, 41);
            TableLayoutPanel1.Name = "TableLayoutPanel1";
            TableLayoutPanel1.RowCount = 6;
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.Size = new Size(566, 355);
            TableLayoutPanel1.TabIndex = 0;
            //
            // lblHelp
            //
            lblHelp.Anchor = AnchorStyles.None;
            lblHelp.Location = new Point(3, 77);
            lblHelp.Name = "lblHelp";
            lblHelp.Size = new Size(90, 91);
            lblHelp.TabIndex = 7;
            lblHelp.Text = "No Errors Found";
            lblHelp.TextAlign = ContentAlignment.MiddleCenter;
            //
            // sepCancel
            //
            sepCancel.Name = "sepCancel";
            sepCancel.Size = new Size(6, 25);
            //
            // dlgSpellCheck
            //
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(590, 406);
            ControlBox = false;
            Controls.Add(TableLayoutPanel1);
            Controls.Add(ToolStrip1);
            DoubleBuffered = true;
            Font = new Font("Arial", 9f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgSpellCheck";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Spell Check";
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            TableLayoutPanel1.ResumeLayout(false);
            TableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }


        /// <summary>
        /// Both parameters are in/out. On OK, currentText receives the edited text, and rtfText
        /// receives the edited RTF if it was non-empty on entry; on cancel or failure they are left
        /// as they were and false is returned. A null currentText throws inside the try, so it is
        /// logged and false is returned.
        /// </summary>
        internal bool ShowSpellCheck(ref string currentText, ref string rtfText)
        {
            bool result = false;

            try
            {
                _myName = "SpellCheck";
                btnDictionary.Visible = false;

                gWait.ShowProgressBar("Please wait.. initializing Spell Checker...");

                if (IsInitialized())
                {
                    if (currentText.Length > 0)
                    {
                        if (rtfText.Length > 0)
                        {
                            _rtfCorrect = new RichTextBox();
                            _rtfBox = new RichTextBox();

                            _rtfBox.Rtf = rtfText;
                            _isRTF = true;
                        }

                        txtOrigText.Text = currentText;
                        // The first word with suggestions is found and selected before the dialog
                        // appears.
                        SelectNextWord();
                    }

                    gWait.ShowProgressBar("");

                    Form frm = this;
                    gForms.LocateMe(ref frm, false);
                    BringToFront();

                    if (ShowDialog() == DialogResult.OK)
                    {
                        if (_isRTF)
                            rtfText = _rtfBox.Rtf;

                        currentText = txtOrigText.Text;
                        result = true;
                    }
                    frm = this;
                    gForms.LocateMeSave(ref frm);
                }
                else
                {
                    gWait.ShowProgressBar("");
                    MessageBox.Show("Unable to initialize Microsoft Word's Spell Checker. Please " + "make sure you have a Windows version of Word installed on this computer, then " + "try again.", "Word Not Available", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                result = false;
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                // This runs after OK, cancel, a failed start or an exception, so Word is shut down
                // on each of these paths; a partly started Word, where IsInitialized returned
                // false, is still quit here.
                gWait.ShowProgressBar("Closing Spell Checker...");

                if (_wordDoc != null)
                {
                    // Each COM reference is released and GC.Collect is run after closing the
                    // document unsaved and after quitting Word, so the runtime wrappers drop their
                    // hold on the Word process.
                    NewLateBinding.LateCall(_wordDoc, null, "Close", new object[] { false }, new string[] { "SaveChanges" }, null, null, true);
                    if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(_wordDoc))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(_wordDoc));
                    GC.Collect();
                }

                if (_wordApp != null)
                {
                    NewLateBinding.LateCall(_wordApp, null, "Quit", new object[0], null, null, null, true);
                    if (Marshal.IsComObject(RuntimeHelpers.GetObjectValue(_wordApp))) Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(_wordApp));
                    GC.Collect();
                }

                if (_rtfBox != null)
                {
                    _rtfBox.Dispose();
                    _rtfBox = null;
                }

                if (_rtfCorrect != null)
                {
                    _rtfCorrect.Dispose();
                    _rtfCorrect = null;
                }

                gWait.ShowProgressBar("");
            }

            return result;
        }


        /// <summary>
        /// Creates Word by its ProgID, hides it, then adds a document and hides its window. Any
        /// exception is recorded with SetProjectError and swallowed, so the method returns false
        /// rather than throwing; true means both objects exist.
        /// </summary>
        private bool IsInitialized()
        {
            bool result = false;

            int SafeCounter = 0;

            try
            {
                ProjectData.ClearProjectError();
                SafeCounter = -2;
                _wordApp = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("word.application", ""));

                if (_wordApp != null)
                {
                    NewLateBinding.LateSet(_wordApp, null, "Visible", new object[] { false }, null, null);
                    _wordDoc = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(NewLateBinding.LateGet(_wordApp, null, "Documents", new object[0], null, null, null), null, "Add", new object[0], null, null, null));

                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(_wordDoc, null, "ActiveWindow", new object[0], null, null, null), null, "Visible", new object[] { false }, null, null, false, true);
                }

                result = (_wordApp != null && _wordDoc != null);
            }
            catch (Exception exc) when (SafeCounter != 0)
            {
                ProjectData.SetProjectError(exc);
            }

            return result;

        }

        /// <summary>
        /// The selected word is left as is, and the scan resumes from the end of the current
        /// selection.
        /// </summary>
        private void btnIgnore_Click(object sender, EventArgs e)
        {
            SelectNextWord();
        }

        /// <summary>
        /// This ends the session the same way as Continue, accepting the text as it now stands.
        /// </summary>
        private void btnIgnoreAll_Click(object sender, EventArgs e)
        {
            TryOKClick();
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            ChangeWord();
        }

        /// <summary>
        /// Replaces the selected word with the chosen suggestion and moves on. Only the selected
        /// occurrence is changed.
        /// </summary>
        private void ChangeWord()
        {
            string org = "";
            string newText = "";

            try
            {
                if (lstSuggest.SelectedIndex > -1)
                {
                    newText = lstSuggest.Items[lstSuggest.SelectedIndex].ToString();
                }

                if (newText.Length > 0)
                {
                    if (txtOrigText.SelectedText != null)
                    {
                        org = txtOrigText.SelectedText;
                        txtOrigText.SelectedText = newText;
                    }

                    // The RTF copy has the same word selected, so only that selection is
                    // replaced. Its font and colour are put back on the new word, because Mono
                    // gives inserted text the format of the character before it.
                    if (_isRTF)
                    {
                        Font selFont = _rtfBox.SelectionFont;
                        Color selColor = _rtfBox.SelectionColor;
                        _rtfBox.SelectedText = newText;
                        // Assigning SelectedText leaves the caret after the inserted text, so
                        // stepping back by its length reselects it: a word at 10 replaced by
                        // "their" leaves SelectionStart 15, and Select(10, 5) covers the new word.
                        _rtfBox.Select(_rtfBox.SelectionStart - newText.Length, newText.Length);
                        if (selFont != null)
                            _rtfBox.SelectionFont = selFont;
                        if (!selColor.IsEmpty)
                            _rtfBox.SelectionColor = selColor;
                    }
                }

                // Replacing txtOrigText's selection leaves a zero-length selection at the end of
                // the new word, so the scan continues from there.
                SelectNextWord();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        /// <summary>
        /// Loads the string as RTF and falls back to plain Text when setting Rtf throws because the
        /// string is not valid RTF.
        /// </summary>
        private void RemoveRTFFormatting(string originalText)
        {
            try
            {
                _rtfCorrect.Rtf = originalText;
            }
            catch
            {
                _rtfCorrect.Text = originalText;
            }
        }


        /// <summary>
        /// Only a space separates words, so punctuation and line breaks stay in the word sent to
        /// Word. Trace "teh cat" with "teh" selected at 0: lastWord is 3, the space at 3 moves
        /// startPos to 4, and "cat" is collected and selected at 4 with length 3. Once the
        /// selection ends within one character of the end, the scan wraps to 0 and clears
        /// _hasErrors.
        /// </summary>
        private void SelectNextWord()
        {
            string strWorkText = "";
            int startCount = 0;

            try
            {
                lblHelp.Text = "";

                if (txtOrigText.Text.Length > 0)
                {
                    lblHelp.Text = "Click 'Ignore' or 'Change' to move to the next word";

                    int lastWord = 0;
                    if (txtOrigText.SelectedText != null)
                        lastWord = (txtOrigText.SelectionStart + txtOrigText.SelectionLength);
                    else
                        _hasErrors = true;

                    // The wrap to the start is the only place where _hasErrors becomes false.
                    if ((lastWord + 1) >= (txtOrigText.Text.Length))
                    {
                        lastWord = 0;
                        _hasErrors = false;
                    }

                    int startPos = lastWord;

                    // Leading spaces advance startPos, and the first space after collected
                    // characters ends the word.
                    for (startCount = lastWord; startCount <= (txtOrigText.Text.Length - 1); startCount++)
                    {
                        string strThisChar = txtOrigText.Text.Substring(startCount, 1);
                        lastWord = startCount;
                        if (string.Compare(strThisChar, " ", StringComparison.Ordinal) == 0)
                        {
                            if (strWorkText.Length > 0)
                                break;
                            else
                                startPos++;
                        }
                        else
                        {
                            strWorkText = strWorkText + strThisChar;
                        }
                    }

                    if (strWorkText.Length > 0)
                    {
                        txtOrigText.SelectionStart = startPos;
                        txtOrigText.SelectionLength = strWorkText.Length;

                        if (_isRTF)
                        {
                            _rtfBox.SelectionStart = startPos;
                            _rtfBox.SelectionLength = strWorkText.Length;
                        }

                        object[] args = new object[] { strWorkText };
                        object[] CopyBackValues = args;
                        var strings = new string[]{"Word"};
                        bool[] CopyBack = new bool[] {true};

                        // The word is passed as the named argument Word. CopyBack lets the late
                        // binder write a ByRef result back into args, which is then copied into
                        // strWorkText.
                        _objSpellSuggest = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(_wordApp, null, "GetSpellingSuggestions", args, strings, null, CopyBack));

                        if (CopyBack[0])
                        {
                            strWorkText = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(CopyBackValues[0]), typeof(string));
                        }

                        // The scan stops on a word only when Word returns at least one suggestion.
                        if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(_objSpellSuggest, null, "Count", new object[0], null, null, null), 0, false))
                        {
                            _hasErrors = true;

                            lstSuggest.Items.Clear();
                            // Sorting makes Items[0] the alphabetically first suggestion, which is
                            // the one preselected for Change.
                            lstSuggest.Sorted = true;

                            foreach (var objSpell in (IEnumerable)_objSpellSuggest)
                            {
                                lstSuggest.Items.Add(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(objSpell, null, "Name", new object[0], null, null, null)));
                            }

                            lstSuggest.SelectedItem = RuntimeHelpers.GetObjectValue(lstSuggest.Items[0]);
                        }
                        else
                        {
                            lstSuggest.Items.Clear();

                            // The scan recurses only while _hasErrors is true. After a wrap clears
                            // it, the recursion stops at the next word with no suggestions, so a
                            // text with no suggestions is scanned through at most one wrap.
                            if (txtOrigText.SelectedText != null)
                            {
                                if (_hasErrors)
                                    SelectNextWord();
                            }
                        }
                    }
                }

                if (txtOrigText.Text.Length > 0)
                {
                    if (!_hasErrors)
                        lblHelp.Text = "No Errors Found";
                }
                else
                {
                    lblHelp.Text = "";
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        private void btnDictionary_Click(object sender, EventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            TryOKClick();
        }

        /// <summary>
        /// Sets the inherited _isClosing flag and then DialogResult OK, which ends ShowDialog, but
        /// only when ValidateInput agrees.
        /// </summary>
        private void TryOKClick()
        {
            try
            {
                if (ValidateInput())
                {
                    _isClosing = true;
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Cancel makes ShowSpellCheck return false and leave the caller's strings unchanged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            int SafeCounter = 0;

            try
            {
                ProjectData.ClearProjectError();
                SafeCounter = -2;
                _isClosing = true;
                DialogResult = DialogResult.Cancel;
            }
            catch (Exception exc) when (SafeCounter != 0)
            {
                ProjectData.SetProjectError(exc);
            }
        }

        /// <summary>
        /// Returns true in every case; TryOKClick closes the dialog only when it does.
        /// </summary>
        private bool ValidateInput()
        {
            bool result = false;

            try
            {
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                gLogs.WriteToLog(ref ex, false);
            }

            return result;
        }
    }
}
