/*
 * Lists the attachments of one parent record and lets the user add, open, re-attach, rename and
 * delete them. InitializeControl stores the parent key and table, then LoadData reads the
 * attachment rows into _attTbl and shows their File_Description values in the sorted list box.
 * Every add, delete and rename path refreshes through LoadData. SelectedRecord maps the selected
 * list text back to a row by matching File_Description. SetPageMode switches editing on or off;
 * while editing is on, LoadData and CloseControl first pass every held row to ReattachAllItems.
 * Failures are logged rather than thrown.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
    internal partial class ctrlAttach : UserControl
    {
        /// <summary>
        /// Strings start empty rather than null, so SetPageMode and EnableButtons can read
        /// _parentKeyID.Length before InitializeControl has run.
        /// </summary>
        public ctrlAttach()
        {
            _attTbl = null;
            _parentKeyID = "";
            _parentTable = "";
            _currConnString = "";
            _allowEdit = false;
            _lastSelectedKey = "";
            InitializeComponent();
        }

        /// <summary>
        /// Rows from the last LoadData. It stays null until a load with a non-empty parent key, and
        /// CloseControl sets it back to null.
        /// </summary>
        private DataTable _attTbl;

        /// <summary>
        /// An empty key means the parent record has no key yet, so adding is disabled or refused.
        /// </summary>
        private string _parentKeyID;

        private string _parentTable;

        private string _currConnString;

        private bool _allowEdit;

        /// <summary>
        /// Key of the row last found by SelectedRecord or last renamed; btnReAttach_Click falls
        /// back to it when the list has no selection.
        /// </summary>
        private string _lastSelectedKey;

        /// <summary>
        /// The ref flag lets a handler pass a value back to whoever raises the event.
        /// </summary>
        internal delegate void _RequestAddAttachmentsEventHandler(ref bool DocumentsAdded, string parentKeyID, string parentTable);

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal event _RequestAddAttachmentsEventHandler _RequestAddAttachments;

        /// <summary>
        /// Call this whenever the parent record changes; exceptions are logged and not rethrown.
        /// </summary>
        internal void InitializeControl(string parentKeyID, string parentTable, string currentConnString)
        {
            {
                var withBlock = this;
                try
                {
                    withBlock._parentKeyID = parentKeyID;
                    withBlock._parentTable = parentTable;
                    withBlock._currConnString = currentConnString;
                    LoadData();
                }
                catch (Exception ex)
                {
                    Information.Err().Clear();
                    gLogs.WriteToLog(ref ex, true, "");
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from the database for the current parent key, then refreshes the
        /// button states and count.
        /// </summary>
        private void LoadData()
        {
            try
            {
                // Runs against the previous _attTbl before it is replaced, so those rows reach
                // ReattachAttachmentByKeyID while they are still held.
                ReattachAllItems();
                var lstData = lst;
                lstData.Items.Clear();
                // Sorting orders items alphabetically rather than by row, so a list index cannot
                // stand in for a row index; SelectedRecord matches by text instead.
                lstData.Sorted = true;
                // With an empty key the list stays empty, and _attTbl keeps whatever it held
                // before.
                if (_parentKeyID.Length > 0)
                {
                    _attTbl = null;
                    _attTbl = gBase.ReadAttachmentsByParentKey(_parentKeyID, false);
                    if (_attTbl != null && _attTbl.Rows.Count > 0)
                    {
                        foreach (DataRow drAtt in _attTbl.Rows)
                        {
                            string docName = drAtt["File_Description"].ToString();
                            // Descriptions are shown only once. If two rows are both named
                            // "Invoice.pdf", the list gets one entry, and selecting it resolves to
                            // the first matching row.
                            if (!lstData.Items.Contains(docName))
                            {
                                lstData.Items.Add(docName);
                            }
                        }
                    }
                }

                EnableButtons();
                lstData = null;
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Re-attaches the held rows, then empties and drops the table.
        /// </summary>
        internal void CloseControl()
        {
            try
            {
                Information.Err().Clear();
                if (_attTbl is object)
                {
                    ReattachAllItems();
                    _attTbl.Rows.Clear();
                    _attTbl = null;
                }
            }
            catch (Exception)
            {
                Information.Err().Clear();
            }
        }

        /// <summary>
        /// Does nothing unless editing is allowed; rows with an empty key are skipped.
        /// </summary>
        private void ReattachAllItems()
        {
            try
            {
                if (_attTbl is object && _allowEdit == true)
                {
                    int i;
                    var loopTo = _attTbl.Rows.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        string fKeyID = _attTbl.Rows[i][mData.FLD_KEYID].ToString();
                        if (fKeyID.Length > 0)
                        {
                            gBase.ReattachAttachmentByKeyID(fKeyID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        internal void SetPageMode(bool allowEdit)
        {
            _allowEdit = allowEdit;
            EnableButtons();
        }

        /// <summary>
        /// Example: with 3 items and editing off, the label shows "3", Open is enabled, and Add,
        /// Delete and ReAttach are disabled. With editing on but no parent key, Add stays disabled
        /// while Delete and ReAttach follow the item count.
        /// </summary>
        private void EnableButtons()
        {
            int recordCount = lst.Items.Count;
            try
            {
                // FormatNumber with zero decimals adds digit grouping, so 1200 shows as "1,200"
                // under a culture that groups with commas.
                lblCount.Text = Strings.FormatNumber(recordCount, 0);
                btnOpen.Enabled = recordCount > 0;
                btnAdd.Enabled = _allowEdit & _parentKeyID.Length > 0;
                btnDelete.Enabled = (_allowEdit && recordCount > 0);
                btnReAttach.Enabled = (_allowEdit && recordCount > 0);
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void miAddFile_Click(object sender, EventArgs e)
        {
            AttachFile();
        }

        /// <summary>
        /// An empty filePath is passed through unchanged, which is how "Browse for File" calls it.
        /// The list reloads only when the add reports success.
        /// </summary>
        private void AttachFile(string filePath = "", string fileCategory = "")
        {
            try
            {
                if (_parentKeyID.Length > 0)
                {
                    if (gBase.AddAttachmentFromSourceTable(filePath, "", _parentKeyID, _parentTable, fileCategory, ""))
                    {
                        LoadData();
                    }
                }
                else
                {
                    MessageBox.Show("Please complete all other fields for this reoord and save it before attempting to add Documents to this list.", "No Parent Key", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void miSelectScanner_Click(object sender, EventArgs e)
        {
            gImages.ScannerSelect();
        }

        /// <summary>
        /// The property cannot be passed by ref, so a local copy is passed and assigned back. The
        /// assignment runs the setter again, which unhooks and rehooks TextChanged on the same box.
        /// Text written into the hidden box is handled by txtFileName_TextChanged.
        /// </summary>
        private void miScanImage_Click(object sender, EventArgs e)
        {
            TextBox TB = txtFileName;
            gImages.ScannerStart(ref TB, true);
            txtFileName = TB;
        }

        /// <summary>
        /// The text may carry extra data after a '|'; only the part before the first '|' is used.
        /// For example, "C:\scan1.jpg|x" becomes "C:\scan1.jpg". A path to a file that does not
        /// exist is ignored.
        /// </summary>
        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            string sFilePath = txtFileName.Text;
            try
            {
                if (sFilePath.Length > 0)
                {
                    if (sFilePath.Contains("|"))
                    {
                        sFilePath = sFilePath.Substring(0, sFilePath.IndexOf("|"));
                    }

                    if (File.Exists(sFilePath))
                    {
                        AttachFile(sFilePath, "Scanned Document");
                    }
                }

                // Clearing the box raises TextChanged once more with empty text. That call fails
                // the length check and only clears again, so it stops there.
                txtFileName.Text = "";
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Reloads after every import attempt, whatever the result, and logs failures with false as
        /// the second argument, unlike the other handlers.
        /// </summary>
        private void miAttachOutlookMsgs_Click(object sender, EventArgs e)
        {
            try
            {
                if (_parentKeyID.Length > 0)
                {
                    gBase.AddAttachmentsFromOutlook(_parentKeyID, _parentTable, "", false);
                    LoadData();
                }
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        /// <summary>
        /// The three clipboard handlers differ only in flags: the first argument is true for text,
        /// the last is true for an image, and both are false for files.
        /// </summary>
        private void miAttachText_Click(object sender, EventArgs e)
        {
            try
            {
                if (_parentKeyID.Length > 0)
                {
                    gBase.PasteFromClipboard(true, false, _parentKeyID, _parentTable, false);
                    LoadData();
                }
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void miAttachFiles_Click(object sender, EventArgs e)
        {
            try
            {
                if (_parentKeyID.Length > 0)
                {
                    gBase.PasteFromClipboard(false, false, _parentKeyID, _parentTable, false);
                    LoadData();
                }
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void miAttachImage_Click(object sender, EventArgs e)
        {
            try
            {
                if (_parentKeyID.Length > 0)
                {
                    gBase.PasteFromClipboard(false, false, _parentKeyID, _parentTable, true);
                    LoadData();
                }
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Deletes the selected row from _tblSysAttach by its key and reloads only when the delete
        /// reports success. It does nothing when no row matches the selection.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DataRow drAtt = SelectedRecord();
            try
            {
                if (drAtt is object)
                {
                    string fKeyID = drAtt[mData.FLD_KEYID].ToString();
                    if (gBase.DeleteRecordByKey(gBase._tblSysAttach, fKeyID, true, false))
                    {
                        LoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenDocument();
        }

        private void lst_DoubleClick(object sender, EventArgs e)
        {
            OpenDocument();
        }

        /// <summary>
        /// Hands the matched row by ref to DetachAttachmentFromDataRow; with no selection nothing
        /// happens.
        /// </summary>
        private void OpenDocument()
        {
            DataRow drAtt = SelectedRecord();
            try
            {
                if (drAtt is object)
                {
                    string fKeyID = drAtt[mData.FLD_KEYID].ToString();
                    gBase.DetachAttachmentFromDataRow(ref drAtt, true, false, false, "", true);
                }
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Uses the selected row's key, or else _lastSelectedKey. The message appears only when
        /// both are empty.
        /// </summary>
        private void btnReAttach_Click(object sender, EventArgs e)
        {
            DataRow drAtt = SelectedRecord();
            string fKeyID = "";
            try
            {
                fKeyID = drAtt is null ? _lastSelectedKey : drAtt[mData.FLD_KEYID].ToString();
                if (fKeyID.Length > 0)
                {
                    gBase.ReattachAttachmentByKeyID(fKeyID, false, false);
                }
                else
                {
                    MessageBox.Show("Please click on the Document you want to re-attach.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// The menu opens at the click point relative to the list. Right-clicking does not change
        /// the selection, so Rename acts on the item already selected.
        /// </summary>
        private void lst_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Information.Err().Clear();
                if (e.Button == MouseButtons.Right)
                {
                    mnuOpts.Show(lst, e.X, e.Y);
                }
            }
            catch (Exception)
            {
                Information.Err().Clear();
            }
        }

        /// <summary>
        /// Finds the row by its old description, changes the first match, saves it and remembers
        /// its key before reloading. An empty reply leaves the name unchanged; InputBox returns an
        /// empty string on Cancel.
        /// </summary>
        private void miRename_Click(object sender, EventArgs e)
        {
            DataRow drAtt = SelectedRecord();
            string fKeyID = "";
            string fDesc = "";
            try
            {
                mnuOpts.Close();
                if (drAtt is object)
                {
                    fKeyID = drAtt[mData.FLD_KEYID].ToString();
                    fDesc = drAtt["File_Description"].ToString();
                }

                if (fKeyID.Length > 0)
                {
                    string newName = Interaction.InputBox("Enter a New Name", "Rename Attachment", fDesc);
                    if (newName.Length > 0)
                    {
                        // Single quotes are doubled for the DataTable.Select filter, so O'Neil
                        // becomes 'O''Neil'.
                        var drsAtt = _attTbl.Select("File_Description = '" + fDesc.Replace("'", "''") + "'");
                        if (drsAtt is object && drsAtt.Length > 0)
                        {
                            drsAtt[0].BeginEdit();
                            drsAtt[0]["File_Description"] = newName;
                            drsAtt[0].EndEdit();
                            gBase.SaveAttachmentRow(ref drsAtt[0], false);
                            _lastSelectedKey = drsAtt[0][mData.FLD_KEYID].ToString();
                            LoadData();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please click on the Document you want to rename.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Returns the first row whose File_Description equals the selected text, or null. As a
        /// side effect, it updates _lastSelectedKey whenever a row is found.
        /// </summary>
        private DataRow SelectedRecord()
        {
            DataRow dr = null;
            string selectedItem = "";
            try
            {
                if (lst.SelectedIndex > -1)
                {
                    selectedItem = lst.SelectedItem.ToString();
                }

                if (selectedItem.Length > 0)
                {
                    var drsAtt = _attTbl.Select("File_Description = '" + selectedItem.Replace("'", "''") + "'");
                    if (drsAtt is object && drsAtt.Length > 0)
                    {
                        dr = drsAtt[0];
                        _lastSelectedKey = drsAtt[0][mData.FLD_KEYID].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Information.Err().Clear();
                dr = null;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return dr;
        }

        /// <summary>
        /// Counts the distinct descriptions shown in the list, which can be fewer than the rows in
        /// _attTbl.
        /// </summary>
        internal int Value
        {
            get
            {
                return lst.Items.Count;
            }
        }
    }
}
