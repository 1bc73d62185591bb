/*
 * Shows a modal checklist dialog. A caller passes a DataTable column, an ArrayList or a string
 * array of entries, plus the entries to pre-check, and gets back an ArrayList of the entries the
 * user left checked. Each ShowCheckListBox overload fills CheckedListBox1, sets which toolbar
 * buttons show, places the form with gForms.LocateMe and blocks in ShowDialog. Continue runs
 * ValidateInput, which calls ValidateCheckListSelection to copy the checked entries into
 * _selectedList and set DialogResult to OK; ShowCheckListBox then returns that list. When the
 * color button is shown, the list's background color travels as an ARGB number string at the head
 * of both the pre-checked input and the returned list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// A dialog derived from baseDlg. _myName and _isClosing are inherited from that base. One
    /// instance carries its result in _selectedList from the button click until ShowCheckListBox
    /// returns.
    /// </summary>
    internal class dlgChkListbox : baseDlg
    {
        private IContainer components;
        private ToolStrip _ToolStrip1;
        private ToolStripButton _btnOK;
        private ToolStripButton _btnCancel;
        private ToolStripButton _btnAll;
        private ToolStripSeparator _sepCheck;
        private ToolStripButton _btnNone;
        private CheckedListBox _CheckedListBox1;
        private ToolStripSeparator _sepCancel;
        private ToolStripSeparator _sepNone;
        private ToolStripSeparator _sepColor;
        private ToolStripButton _btnColor;
        private const string _delimPipe = "|";
        /// <summary>
        /// Filled only by ValidateCheckListSelection when the user accepts, and returned by
        /// ShowCheckListBox after an OK close. Entries are appended, not replaced.
        /// </summary>
        private ArrayList _selectedList;
        /// <summary>
        /// Background color of the list box. btnColor_Click sets it, and so does a numeric first
        /// pre-checked entry. ValidateCheckListSelection prepends it as an ARGB string while the
        /// color button is visible.
        /// </summary>
        private Color _customColor;
        internal virtual ToolStrip ToolStrip1
        {
            get
            {
                return this._ToolStrip1;
            }
            // Synchronized locks on this instance while the setter runs; the same holds for every
            // setter below.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ToolStrip1 = value;
            }
        }
        internal virtual ToolStripButton btnOK
        {
            get
            {
                return this._btnOK;
            }
            // Assigning a button unhooks btnOK_Click from the old one and hooks it to the new one.
            // The assignment in InitializeComponent is therefore what connects the Continue click.
            // A freshly built delegate still removes the old one, because delegates compare equal
            // by target and method.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler clickHandler = new EventHandler(this.btnOK_Click);
                ToolStripButton toolStripButton = this._btnOK;
                if (toolStripButton != null)
                {
                    toolStripButton.Click -= clickHandler;
                }
                this._btnOK = value;
                toolStripButton = this._btnOK;
                if (toolStripButton != null)
                {
                    toolStripButton.Click += clickHandler;
                }
            }
        }
        internal virtual ToolStripButton btnCancel
        {
            get
            {
                return this._btnCancel;
            }
            // Same rewiring as btnOK, moving btnCancel_Click to the assigned button.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler clickHandler = new EventHandler(this.btnCancel_Click);
                ToolStripButton toolStripButton = this._btnCancel;
                if (toolStripButton != null)
                {
                    toolStripButton.Click -= clickHandler;
                }
                this._btnCancel = value;
                toolStripButton = this._btnCancel;
                if (toolStripButton != null)
                {
                    toolStripButton.Click += clickHandler;
                }
            }
        }
        internal virtual ToolStripButton btnAll
        {
            get
            {
                return this._btnAll;
            }
            // Same rewiring, for btnAll_Click.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler clickHandler = new EventHandler(this.btnAll_Click);
                ToolStripButton toolStripButton = this._btnAll;
                if (toolStripButton != null)
                {
                    toolStripButton.Click -= clickHandler;
                }
                this._btnAll = value;
                toolStripButton = this._btnAll;
                if (toolStripButton != null)
                {
                    toolStripButton.Click += clickHandler;
                }
            }
        }
        internal virtual ToolStripSeparator sepCheck
        {
            get
            {
                return this._sepCheck;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._sepCheck = value;
            }
        }
        internal virtual ToolStripButton btnNone
        {
            get
            {
                return this._btnNone;
            }
            // Same rewiring, for btnNone_Click.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler clickHandler = new EventHandler(this.btnNone_Click);
                ToolStripButton toolStripButton = this._btnNone;
                if (toolStripButton != null)
                {
                    toolStripButton.Click -= clickHandler;
                }
                this._btnNone = value;
                toolStripButton = this._btnNone;
                if (toolStripButton != null)
                {
                    toolStripButton.Click += clickHandler;
                }
            }
        }
        internal virtual CheckedListBox CheckedListBox1
        {
            get
            {
                return this._CheckedListBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._CheckedListBox1 = value;
            }
        }
        internal virtual ToolStripSeparator sepCancel
        {
            get
            {
                return this._sepCancel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._sepCancel = value;
            }
        }
        internal virtual ToolStripSeparator sepNone
        {
            get
            {
                return this._sepNone;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._sepNone = value;
            }
        }
        internal virtual ToolStripSeparator sepColor
        {
            get
            {
                return this._sepColor;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._sepColor = value;
            }
        }
        internal virtual ToolStripButton btnColor
        {
            get
            {
                return this._btnColor;
            }
            // Same rewiring, for btnColor_Click.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler clickHandler = new EventHandler(this.btnColor_Click);
                ToolStripButton toolStripButton = this._btnColor;
                if (toolStripButton != null)
                {
                    toolStripButton.Click -= clickHandler;
                }
                this._btnColor = value;
                toolStripButton = this._btnColor;
                if (toolStripButton != null)
                {
                    toolStripButton.Click += clickHandler;
                }
            }
        }
        /// <summary>
        /// The result list and the color are set before the controls are built. White matches the
        /// list box's design-time BackColor, so a result taken without picking a color reports the
        /// color actually shown.
        /// </summary>
        public dlgChkListbox()
        {
            this._selectedList = new ArrayList();
            this._customColor = Color.White;
            this.InitializeComponent();
        }
        /// <summary>
        /// components is disposed only on an explicit Dispose. base.Dispose sits in finally so the
        /// form is still torn down if that throws.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                bool hasComponents = disposing && this.components != null;
                if (hasComponents)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// Builds the toolbar in the order Continue, Cancel, Select All, Select None, Choose Color,
        /// with separators between them. The buttons are assigned through the properties above,
        /// which attaches their Click handlers. The list is anchored on all four sides, so it
        /// resizes with the form. StartPosition is Manual, leaving placement to gForms.LocateMe.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(dlgChkListbox));
            this.ToolStrip1 = new ToolStrip();
            this.btnOK = new ToolStripButton();
            this.sepCancel = new ToolStripSeparator();
            this.btnCancel = new ToolStripButton();
            this.sepCheck = new ToolStripSeparator();
            this.btnAll = new ToolStripButton();
            this.sepNone = new ToolStripSeparator();
            this.btnNone = new ToolStripButton();
            this.sepColor = new ToolStripSeparator();
            this.btnColor = new ToolStripButton();
            this.CheckedListBox1 = new CheckedListBox();
            this.ToolStrip1.SuspendLayout();
            base.SuspendLayout();
            ToolStripItem[] toolStripItems = new ToolStripItem[]
            {
                this.btnOK,
                this.sepCancel,
                this.btnCancel,
                this.sepCheck,
                this.btnAll,
                this.sepNone,
                this.btnNone,
                this.sepColor,
                this.btnColor
            };
            this.ToolStrip1.Items.AddRange(toolStripItems);
            this.ToolStrip1.Location = new Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new Size(478, 25);
            this.ToolStrip1.TabIndex = 5;
            this.ToolStrip1.Text = "ToolStrip1";
            this.btnOK.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnOK.Image = (Image)componentResourceManager.GetObject("btnOK.Image");
            this.btnOK.ImageTransparentColor = Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(77, 22);
            this.btnOK.Text = "Continue";
            this.sepCancel.Name = "sepCancel";
            this.sepCancel.Size = new Size(6, 25);
            this.btnCancel.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCancel.ImageTransparentColor = Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(50, 22);
            this.btnCancel.Text = "Cancel";
            this.sepCheck.Name = "sepCheck";
            this.sepCheck.Size = new Size(6, 25);
            this.btnAll.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnAll.ImageTransparentColor = Color.Magenta;
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new Size(60, 22);
            this.btnAll.Text = "Select All";
            this.sepNone.Name = "sepNone";
            this.sepNone.Size = new Size(6, 25);
            this.btnNone.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnNone.ImageTransparentColor = Color.Magenta;
            this.btnNone.Name = "btnNone";
            this.btnNone.Size = new Size(78, 22);
            this.btnNone.Text = "Select None";
            this.sepColor.Name = "sepColor";
            this.sepColor.Size = new Size(6, 25);
            this.btnColor.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnColor.Font = new Font("Arial", 9f);
            this.btnColor.ImageTransparentColor = Color.Magenta;
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new Size(88, 22);
            this.btnColor.Text = "Choose Color";
            this.CheckedListBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.CheckedListBox1.BackColor = Color.White;
            this.CheckedListBox1.ForeColor = Color.Black;
            this.CheckedListBox1.FormattingEnabled = true;
            this.CheckedListBox1.Location = new Point(21, 42);
            this.CheckedListBox1.Name = "CheckedListBox1";
            this.CheckedListBox1.Size = new Size(435, 196);
            this.CheckedListBox1.TabIndex = 0;
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(478, 262);
            base.Controls.Add(this.CheckedListBox1);
            base.Controls.Add(this.ToolStrip1);
            this.DoubleBuffered = true;
            this.Font = new Font("Arial", 9f);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "dlgChkListbox";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Choose Items";
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        /// <summary>
        /// Lists column colIdx of dtTbl, optionally joined to column colIdx2 by
        /// multiColumnDelimiter, and pre-checks the matches in selectedItems. The caller's
        /// selectedItems list is rewritten in place to the joined forms. Returns _selectedList on
        /// OK, an empty list on cancel, and the possibly rewritten selectedItems on an exception. A
        /// null dtTbl leaves the list empty.
        /// </summary>
        internal ArrayList ShowCheckListBox(ref DataTable dtTbl, ArrayList selectedItems, string prompt, int colIdx, int colIdx2 = -1, bool sortListBox = false, string multiColumnDelimiter = " ")
        {
            ArrayList result = new ArrayList();
            string colName = "";
            this.btnColor.Visible = false;
            this.sepColor.Visible = false;
            this.btnAll.Visible = true;
            this.btnNone.Visible = true;
            this.sepCheck.Visible = true;
            // A null list becomes one empty string. Every later loop skips empty entries, so this
            // only avoids null checks.
            if (selectedItems == null)
            {
                selectedItems = new ArrayList();
                selectedItems.Add("");
            }
            try
            {
                this._myName = "CheckedListBox";
                CheckedListBox listBox = this.CheckedListBox1;
                listBox.Visible = true;
                listBox.CheckOnClick = true;
                listBox.Sorted = sortListBox;
                listBox.Items.Clear();
                if (dtTbl != null)
                {
                    // For example, a column named Last_Name gives "Last Name", used below in the
                    // "No ..." entries.
                    colName = dtTbl.Columns[colIdx].ColumnName.Replace("_", " ");
                    for (int i = 0; i < dtTbl.Rows.Count; i++)
                    {
                        // Rows whose first-column text is empty are left out of the list.
                        if (dtTbl.Rows[i][colIdx].ToString().Length > 0)
                        {
                            string listEntry = dtTbl.Rows[i][colIdx].ToString();
                            if (colIdx2 > -1)
                            {
                                string secondValue = dtTbl.Rows[i][colIdx2].ToString();
                                listEntry = listEntry + multiColumnDelimiter + secondValue;
                                // A pre-checked entry may name only the second column. With
                                // delimiter " ", a row with "Smith" and "42" builds "Smith 42",
                                // and a selected "42" is replaced by "Smith 42" so it matches.
                                // Only the first matching entry is replaced.
                                if (!selectedItems.Contains(listEntry) && selectedItems.Contains(secondValue))
                                {
                                    for (int j = 0; j < selectedItems.Count; j++)
                                    {
                                        if (Operators.CompareString(selectedItems[j].ToString(), secondValue, false) == 0)
                                        {
                                            selectedItems[j] = listEntry;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Rows producing the same text show once.
                            if (!listBox.Items.Contains(listEntry))
                            {
                                listBox.Items.Add(listEntry);
                            }
                        }
                    }
                    // Pre-checked entries that no row produced are still added, so the user sees
                    // and keeps them.
                    for (int i = 0; i < selectedItems.Count; i++)
                    {
                        string selected = selectedItems[i].ToString();
                        if (selected.Length > 0)
                        {
                            // In two-column mode, an entry without the delimiter matched no row.
                            // With column "Last Name" and delimiter " ", a selected "7" becomes
                            // "No Last Name 7". An entry already containing the delimiter, such as
                            // one with a space when the delimiter is " ", is kept as is.
                            if (colIdx2 > -1 && !selected.Contains(multiColumnDelimiter))
                            {
                                string noValueItem = "No " + colName + multiColumnDelimiter + selected;
                                selectedItems[i] = noValueItem;
                                selected = noValueItem;
                            }
                            if (!listBox.Items.Contains(selected))
                            {
                                listBox.Items.Add(selected);
                            }
                        }
                    }
                    // Checks every list entry that appears in the, now rewritten, selectedItems.
                    for (int i = 0; i < listBox.Items.Count; i++)
                    {
                        string listItem = listBox.Items[i].ToString();
                        if (selectedItems.Contains(listItem))
                        {
                            listBox.SetItemChecked(i, true);
                        }
                    }
                }
                // An empty prompt falls back to a generic title.
                if (prompt.Length > 0)
                {
                    this.Text = prompt;
                }
                else
                {
                    this.Text = "Click to select an item";
                }
                // Positions the form before it is shown; LocateMeSave below runs after it closes.
                Form thisForm = this;
                gForms.LocateMe(ref thisForm, false, "", false, false);
                this.BringToFront();
                // _selectedList was filled by ValidateCheckListSelection before the OK close.
                if (this.ShowDialog() == DialogResult.OK)
                {
                    result = this._selectedList;
                }
                else if (this._selectedList == null)
                {
                    // Cancel leaves result as the empty list created at the top.
                    this._selectedList = new ArrayList();
                    this._selectedList.Clear();
                }
                thisForm = this;
                gForms.LocateMeSave(ref thisForm, "");
            }
            catch (Exception ex)
            {
                // On failure the caller gets selectedItems back, including any rewrites made
                // above.
                ProjectData.SetProjectError(ex);
                result = selectedItems;
                gLogs.WriteErrorLog(this._myName + "ShowCheckListBox:\r\n" + ex.Message, ex.ToString(), true);
                ProjectData.ClearProjectError();
            }
            return result;
        }
        /// <summary>
        /// Lists the non-empty strings of listItems and pre-checks those found in selectedItems. It
        /// can restyle the list as a script view or offer a color choice. result starts as the
        /// caller's own selectedItems, so the cancel and error paths below act on that list.
        /// </summary>
        internal ArrayList ShowCheckListBox(ArrayList listItems, ArrayList selectedItems, string prompt, bool returnOrigListOnCancel = false, bool useScriptFont = false, bool showColorBtn = false)
        {
            ArrayList result = selectedItems;
            try
            {
                this._myName = "CheckedListBox";
                this.btnAll.Visible = true;
                this.btnNone.Visible = true;
                this.sepCheck.Visible = true;
                this.btnColor.Visible = showColorBtn;
                this.sepColor.Visible = showColorBtn;
                CheckedListBox listBox = this.CheckedListBox1;
                // The script font is set on the list box only and is not reset, so it persists if
                // this instance is shown again.
                if (useScriptFont)
                {
                    listBox.Font = new Font("Courier New", 9f, FontStyle.Regular);
                    listBox.ForeColor = Color.MediumBlue;
                }
                listBox.Visible = true;
                listBox.CheckOnClick = true;
                listBox.Items.Clear();
                // Unlike the DataTable overload, duplicates are not removed here.
                for (int i = 0; i < listItems.Count; i++)
                {
                    if (listItems[i].ToString().Length > 0)
                    {
                        listBox.Items.Add(listItems[i].ToString());
                    }
                }
                if (selectedItems != null && selectedItems.Count > 0)
                {
                    // With the color button shown, a numeric first entry is read as an ARGB
                    // integer. For example, "-1" is opaque white. Such an entry is also compared
                    // against the list items below like any other string.
                    if (showColorBtn && Versioned.IsNumeric(selectedItems[0].ToString()))
                    {
                        this._customColor = Color.FromArgb(Conversions.ToInteger(selectedItems[0]));
                        listBox.BackColor = this._customColor;
                    }
                    for (int i = 0; i < listBox.Items.Count; i++)
                    {
                        if (selectedItems.Contains(listBox.Items[i].ToString()))
                        {
                            listBox.SetItemChecked(i, true);
                        }
                    }
                }
                if (prompt.Length > 0)
                {
                    this.Text = prompt;
                }
                else
                {
                    this.Text = "Click to select an item";
                }
                Form thisForm = this;
                gForms.LocateMe(ref thisForm, false, "", false, false);
                this.BringToFront();
                // On OK the caller gets the dialog's list, not its own.
                if (this.ShowDialog() == DialogResult.OK)
                {
                    result = this._selectedList;
                }
                else
                {
                    if (result == null)
                    {
                        result = new ArrayList();
                    }
                    // Clear empties the caller's selectedItems list itself unless
                    // returnOrigListOnCancel is true; a null input gets a new empty list.
                    if (!returnOrigListOnCancel)
                    {
                        result.Clear();
                    }
                }
                thisForm = this;
                gForms.LocateMeSave(ref thisForm, "");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Any exception returns an empty list, and this also empties the caller's
                // selectedItems. A null listItems throws at listItems.Count and lands here.
                if (result == null)
                {
                    result = new ArrayList();
                }
                result.Clear();
                gLogs.WriteErrorLog(this._myName + "ShowCheckListBox:\r\n" + ex.Message, ex.ToString(), true);
                ProjectData.ClearProjectError();
            }
            return result;
        }
        /// <summary>
        /// Copies listAry into an ArrayList and defers to the ArrayList overload. A null array
        /// gives an empty list.
        /// </summary>
        internal ArrayList ShowCheckListBox(string[] listAry, ArrayList selectedItems, string prompt, bool returnOrigListOnCancel = false, bool useScriptFont = false, bool showColorBtn = false)
        {
            ArrayList result = new ArrayList();
            ArrayList listItems = new ArrayList();
            try
            {
                if (listAry != null)
                {
                    // GetUpperBound(0) is the last index, hence <=; a three-element array copies
                    // indexes 0 to 2.
                    for (int i = 0; i <= listAry.GetUpperBound(0); i++)
                    {
                        listItems.Add(listAry[i]);
                    }
                }
                // If this throws, the error is logged and the empty list created above is
                // returned.
                result = this.ShowCheckListBox(listItems, selectedItems, prompt, returnOrigListOnCancel, useScriptFont, showColorBtn);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                // The temporary copy is cleared after the call. The returned list is a different
                // object on every path of the other overload, so clearing the copy does not empty
                // it.
                listItems.Clear();
                listItems = null;
            }
            return result;
        }
        /// <summary>
        /// Runs on Continue. With any entries checked, it appends the color (when its button is
        /// visible) and then the checked entries in display order to _selectedList, then sets
        /// DialogResult to OK, which closes the modal dialog. With none checked it asks for
        /// confirmation: Yes clears the list and closes with OK; No leaves the dialog open.
        /// </summary>
        private void ValidateCheckListSelection()
        {
            try
            {
                CheckedListBox listBox = this.CheckedListBox1;
                if (listBox.CheckedItems.Count > 0)
                {
                    // The color goes first so that passing the result back as selectedItems
                    // restores it through the numeric first-entry check in ShowCheckListBox.
                    if (this.btnColor.Visible)
                    {
                        this._selectedList.Add(this._customColor.ToArgb().ToString());
                    }
                    for (int i = 0; i < listBox.CheckedItems.Count; i++)
                    {
                        this._selectedList.Add(listBox.CheckedItems[i].ToString());
                    }
                    this.DialogResult = DialogResult.OK;
                }
                else if (MessageBox.Show("There are NO items checked... are you sure this is what you want?", "No Items?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this._selectedList.Clear();
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// num is set to -2 before the work. Any exception from SelectItemsInCheckedListBox then
        /// passes the filter, is recorded with SetProjectError and is swallowed. An exception from
        /// ClearProjectError, thrown while num is still 0, propagates.
        /// </summary>
        private void btnAll_Click(object sender, EventArgs e)
        {
            int num = 0;
            int num2 = 0;
            try
            {
                ProjectData.ClearProjectError();
                num = -2;
                this.SelectItemsInCheckedListBox(true);
            }
            catch (Exception ex) when (ex != null && num != 0 && num2 == 0)
            {
                ProjectData.SetProjectError(ex);
            }
            if (num2 != 0)
            {
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// Same pattern as btnAll_Click, unchecking every entry.
        /// </summary>
        private void btnNone_Click(object sender, EventArgs e)
        {
            int num = 0;
            int num2 = 0;
            try
            {
                ProjectData.ClearProjectError();
                num = -2;
                this.SelectItemsInCheckedListBox(false);
            }
            catch (Exception ex) when (ex != null && num != 0 && num2 == 0)
            {
                ProjectData.SetProjectError(ex);
            }
            if (num2 != 0)
            {
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// Sets each entry's check state to selectAll: true checks all, false clears all. Errors
        /// are logged, not thrown.
        /// </summary>
        private void SelectItemsInCheckedListBox(bool selectAll)
        {
            try
            {
                CheckedListBox listBox = this.CheckedListBox1;
                for (int i = 0; i < listBox.Items.Count; i++)
                {
                    listBox.SetItemChecked(i, selectAll);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// The dialog starts from the current color. The result is stored, not only shown, because
        /// ValidateCheckListSelection reports _customColor.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            this._customColor = gDialogs.ShowColorDialog(this._customColor, true);
            this.CheckedListBox1.BackColor = this._customColor;
        }
        /// <summary>
        /// The selection check inside ValidateInput already stores the checked entries and sets
        /// DialogResult when the user accepts.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ValidateInput())
                {
                    this._isClosing = true;
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// The Cancel result makes each ShowCheckListBox overload take its cancel path.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            int num = 0;
            int num2 = 0;
            try
            {
                ProjectData.ClearProjectError();
                num = -2;
                this._isClosing = true;
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex) when (ex != null && num != 0 && num2 == 0)
            {
                ProjectData.SetProjectError(ex);
            }
            if (num2 != 0)
            {
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// Delegates to ValidateCheckListSelection, which decides whether the dialog closes;
        /// exceptions are logged.
        /// </summary>
        private bool ValidateInput()
        {
            bool result = false;
            try
            {
                this.ValidateCheckListSelection();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                result = false;
                gLogs.WriteToLog(ref ex, false, "");
                ProjectData.ClearProjectError();
            }
            return result;
        }
    }
}
