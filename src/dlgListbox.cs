/*
 * Presents one list either for a single pick or for editing, depending on which buttons are shown.
 * Each public overload turns its input (a table column, a pipe-delimited string, a string array or
 * a column of a 2-D array) into a list with empty and repeated entries dropped, then hands it to
 * ShowList. ShowList sets up the toolbar, fills and preselects the ListBox, shows the form modally
 * and builds the result. The toolbar and double-click handlers only reorder, add, delete or close.
 * The table overload also fills _valueList, so a picked row can return a second column.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Single-choice list picker behind gDialogs.ShowListBox / ShowListBoxAll. Each overload fills
    /// the list, preselects the current item, shows the form modally and returns the chosen text
    /// ("" on cancel). With the Up/Down or Add/Delete buttons shown, the whole list in its new
    /// order is returned, pipe-joined; ShowListBoxAll returns it as an ArrayList.
    /// </summary>
    internal class dlgListbox : baseDlg
    {
        private ToolStrip ToolStrip1;
        private ToolStripButton btnOK;
        private ToolStripButton btnCancel;
        private ToolStripSeparator sepMove;
        private ToolStripButton btnUp;
        private ToolStripButton btnDown;
        private ToolStripSeparator sepAdd;
        private ToolStripButton btnAdd;
        private ToolStripButton btnDelete;
        private ListBox ListBox1;
        private const string _delimPipe = "|";
        /// <summary>Values returned for each list entry (column colIdx2 of a table), by position.</summary>
        private ArrayList _valueList;

        public dlgListbox()
        {
            _myName = "dlgListbox.";
            _valueList = null;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ToolStrip1 = new ToolStrip();
            btnOK = new ToolStripButton();
            btnCancel = new ToolStripButton();
            sepMove = new ToolStripSeparator();
            btnUp = new ToolStripButton();
            btnDown = new ToolStripButton();
            sepAdd = new ToolStripSeparator();
            btnAdd = new ToolStripButton();
            btnDelete = new ToolStripButton();
            ListBox1 = new ListBox();
            ToolStrip1.SuspendLayout();
            SuspendLayout();
            ToolStrip1.Items.AddRange(new ToolStripItem[] { btnOK, btnCancel, sepMove, btnUp, btnDown, sepAdd, btnAdd, btnDelete });
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            btnOK.Name = "btnOK";
            btnOK.Text = "Continue";
            btnOK.Font = new Font("Arial", 9f);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Font = new Font("Arial", 9f);
            btnUp.Name = "btnUp";
            btnUp.Text = "Move Up";
            btnUp.Font = new Font("Arial", 9f);
            btnDown.Name = "btnDown";
            btnDown.Text = "Move Down";
            btnDown.Font = new Font("Arial", 9f);
            btnAdd.Name = "btnAdd";
            btnAdd.Text = "Add";
            btnAdd.Font = new Font("Arial", 9f);
            btnDelete.Name = "btnDelete";
            btnDelete.Text = "Delete";
            btnDelete.Font = new Font("Arial", 9f);
            ListBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ListBox1.BackColor = Color.White;
            ListBox1.ForeColor = Color.Black;
            ListBox1.FormattingEnabled = true;
            ListBox1.IntegralHeight = false;
            ListBox1.Location = new Point(12, 36);
            ListBox1.Name = "ListBox1";
            ListBox1.Size = new Size(396, 230);
            ListBox1.TabIndex = 0;
            ClientSize = new Size(420, 280);
            Controls.Add(ListBox1);
            Controls.Add(ToolStrip1);
            DoubleBuffered = true;
            Font = new Font("Arial", 9f);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgListbox";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Choose An Item";
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
            btnOK.Click += btnOK_Click;
            btnCancel.Click += btnCancel_Click;
            btnUp.Click += (s, e) => MoveItem(-1);
            btnDown.Click += (s, e) => MoveItem(1);
            btnAdd.Click += btnAdd_Click;
            btnDelete.Click += btnDelete_Click;
            ListBox1.DoubleClick += ListBox1_DoubleClick;
        }

        /// <summary>
        /// Lists column colIdx of dtTbl; returns the chosen row's colIdx value, or its colIdx2 value
        /// when colIdx2 is 0 or more.
        /// </summary>
        internal string ShowListBox(ref DataTable dtTbl, int colIdx, string selectedItem, string prompt, bool sortList = true, int colIdx2 = -1, bool showUpDownButtons = false, bool useScriptFont = false, bool showAddDeleteButtons = false)
        {
            ArrayList listItems = new ArrayList();
            try
            {
                // Values are collected only when a second column is asked for.
                if (colIdx2 > -1)
                {
                    _valueList = new ArrayList();
                }
                if (dtTbl != null)
                {
                    foreach (DataRow dRow in dtTbl.Rows)
                    {
                        string item = dRow[colIdx].ToString();
                        // Duplicates are removed by display text, so the first row with that text
                        // supplies the value and later rows are skipped along with their values.
                        if (item.Length > 0 && !listItems.Contains(item))
                        {
                            listItems.Add(item);
                            if (_valueList != null)
                            {
                                _valueList.Add(dRow[colIdx2].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A bad column index lands here; the error is logged and the dialog is never
                // shown.
                gLogs.WriteErrorLog(_myName + "ShowListBox:\r\n" + ex.Message, ex.ToString(), true);
                return "";
            }
            if (_valueList != null && sortList)
            {
                // Sorted here with their values, so each entry keeps its value by position.
                string[] keys = (string[])listItems.ToArray(typeof(string));
                string[] vals = (string[])_valueList.ToArray(typeof(string));
                // Example: keys {"B","A"} with values {"2","1"} become {"A","B"} and {"1","2"}.
                Array.Sort(keys, vals, StringComparer.CurrentCulture);
                listItems = new ArrayList(keys);
                _valueList = new ArrayList(vals);
                // Clearing sortList keeps ListBox1.Sorted off, because sorting the box again would
                // move entries away from their values.
                sortList = false;
            }
            return ShowList(listItems, selectedItem, prompt, sortList, showUpDownButtons, useScriptFont, showAddDeleteButtons, out _);
        }

        /// <summary>listItems is a pipe-delimited list, e.g. "Open Existing Database|Create New Database".</summary>
        internal string ShowListBox(string listItems, string selectedItem, string prompt, bool sortList = false, bool showUpDownButtons = false, bool useScriptFont = false, bool showAddDeleteButtons = false)
        {
            // A null string gives an empty list; ToList then drops empty pieces and repeats, so
            // "A||B|A" lists A and B.
            string[] arr = listItems == null ? new string[0] : listItems.Split('|');
            return ShowListBox(arr, selectedItem, prompt, sortList, showUpDownButtons, useScriptFont, showAddDeleteButtons);
        }

        internal string ShowListBox(string[] listItems, string selectedItem, string prompt, bool sortList = false, bool showUpDownButtons = false, bool useScriptFont = false, bool showAddDeleteButtons = false)
        {
            return ShowList(ToList(listItems), selectedItem, prompt, sortList, showUpDownButtons, useScriptFont, showAddDeleteButtons, out _);
        }

        /// <summary>Lists arrData[row, colIdx] for every row.</summary>
        internal string ShowListBox(ref string[,] arrData, int colIdx, string selectedItem, string prompt, bool sortList = true, bool showUpDownButtons = false, bool useScriptFont = false, bool showAddDeleteButtons = false)
        {
            ArrayList listItems = new ArrayList();
            if (arrData != null)
            {
                // Walks every row of the first dimension; a null cell counts as empty and is
                // skipped.
                for (int i = 0; i <= arrData.GetUpperBound(0); i++)
                {
                    string item = arrData[i, colIdx] ?? "";
                    if (item.Length > 0 && !listItems.Contains(item))
                    {
                        listItems.Add(item);
                    }
                }
            }
            return ShowList(listItems, selectedItem, prompt, sortList, showUpDownButtons, useScriptFont, showAddDeleteButtons, out _);
        }

        /// <summary>Returns every list entry in its final order on OK, or an empty list on cancel.</summary>
        internal ArrayList ShowListBoxAll(string[] listItems, string prompt, bool sortList = true, bool showUpDownButtons = false, bool useScriptFont = false, bool showAddDeleteButtons = false)
        {
            ArrayList allItems;
            // No preselection is passed, so the first entry is selected; allItems comes back empty
            // when the user cancels.
            ShowList(ToList(listItems), "", prompt, sortList, showUpDownButtons, useScriptFont, showAddDeleteButtons, out allItems);
            return allItems;
        }

        private static ArrayList ToList(string[] listItems)
        {
            ArrayList list = new ArrayList();
            if (listItems != null)
            {
                foreach (string item in listItems)
                {
                    // Keeps the first occurrence of each non-empty string, in input order.
                    if (!string.IsNullOrEmpty(item) && !list.Contains(item))
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        private string ShowList(ArrayList listItems, string selectedItem, string prompt, bool sortList, bool showUpDownButtons, bool useScriptFont, bool showAddDeleteButtons, out ArrayList allItems)
        {
            string result = "";
            allItems = new ArrayList();
            try
            {
                btnUp.Visible = showUpDownButtons;
                btnDown.Visible = showUpDownButtons;
                sepMove.Visible = showUpDownButtons;
                btnAdd.Visible = showAddDeleteButtons;
                btnDelete.Visible = showAddDeleteButtons;
                sepAdd.Visible = showAddDeleteButtons;
                if (useScriptFont)
                {
                    // The script font changes only how entries look, not what is returned.
                    ListBox1.Font = new Font("Courier New", 9f, FontStyle.Regular);
                    ListBox1.ForeColor = Color.MediumBlue;
                }
                // A moved list keeps the order the user gives it, so it is not sorted.
                ListBox1.Sorted = sortList && !showUpDownButtons;
                ListBox1.Items.Clear();
                foreach (object item in listItems)
                {
                    ListBox1.Items.Add(item.ToString());
                }
                selectedItem = selectedItem ?? "";
                if (selectedItem.Length > 0)
                {
                    // FindStringExact returns -1 when nothing matches, and the next check replaces
                    // that with the first entry.
                    ListBox1.SelectedIndex = ListBox1.FindStringExact(selectedItem);
                }
                if (ListBox1.SelectedIndex < 0 && ListBox1.Items.Count > 0)
                {
                    ListBox1.SelectedIndex = 0;
                }
                // A null or empty prompt gets the default caption.
                Text = (prompt ?? "").Length > 0 ? prompt : "Click to select an item";
                Form thisForm = this;
                gForms.LocateMe(ref thisForm, false, "", false, false);
                BringToFront();
                if (ShowDialog() == DialogResult.OK)
                {
                    foreach (object item in ListBox1.Items)
                    {
                        allItems.Add(item.ToString());
                    }
                    // With editing buttons shown, the return value is the whole list in its final
                    // order, such as "C|A|B", and the selection is ignored.
                    if (showUpDownButtons || showAddDeleteButtons)
                    {
                        result = string.Join(_delimPipe, (string[])allItems.ToArray(typeof(string)));
                    }
                    else if (ListBox1.SelectedIndex > -1)
                    {
                        result = ListBox1.SelectedItem.ToString();
                        if (_valueList != null)
                        {
                            // One index serves both lists only because the box was not re-sorted
                            // after _valueList was built.
                            result = _valueList[ListBox1.SelectedIndex].ToString();
                        }
                    }
                }
                thisForm = this;
                gForms.LocateMeSave(ref thisForm, "");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                result = "";
                gLogs.WriteErrorLog(_myName + "ShowListBox:\r\n" + ex.Message, ex.ToString(), true);
                ProjectData.ClearProjectError();
            }
            return result;
        }

        private void MoveItem(int step)
        {
            int idx = ListBox1.SelectedIndex;
            int newIdx = idx + step;
            // Example: moving up from index 0 gives -1 and does nothing; moving down from the last
            // entry is ignored the same way.
            if (idx < 0 || newIdx < 0 || newIdx >= ListBox1.Items.Count)
            {
                return;
            }
            object item = ListBox1.Items[idx];
            ListBox1.Items.RemoveAt(idx);
            // Removing and then inserting at the new index swaps the entry with its neighbour; the
            // selection follows it, so repeated clicks keep moving the same entry.
            ListBox1.Items.Insert(newIdx, item);
            ListBox1.SelectedIndex = newIdx;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // InputBox gives an empty string when cancelled, so cancel adds nothing; an entry
            // already listed is not added twice.
            string newItem = Interaction.InputBox("Enter the new item:", "Add Item", "", -1, -1).Trim();
            if (newItem.Length > 0 && !ListBox1.Items.Contains(newItem))
            {
                // Items.Add returns where the entry landed, which is its sorted place when the box
                // is sorted, and that index is selected.
                ListBox1.SelectedIndex = ListBox1.Items.Add(newItem);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int idx = ListBox1.SelectedIndex;
            if (idx > -1)
            {
                ListBox1.Items.RemoveAt(idx);
                if (ListBox1.Items.Count > 0)
                {
                    // The entry that moved into the freed slot is selected, or the new last one
                    // when the last was deleted: deleting index 2 of 3 selects index 1.
                    ListBox1.SelectedIndex = Math.Min(idx, ListBox1.Items.Count - 1);
                }
            }
        }

        private void ListBox1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click acts as Continue only when an entry is selected.
            if (ListBox1.SelectedIndex > -1)
            {
                btnOK_Click(sender, e);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _isClosing = true;
            _OKToClose = true;
            // Assigning DialogResult ends the modal ShowDialog call; the base-class flags are set
            // before it.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _isClosing = true;
            // Cancel leaves _OKToClose unset, and ShowList then returns an empty result.
            DialogResult = DialogResult.Cancel;
        }
    }
}
