using System;
using Microsoft.VisualBasic;

namespace BaseCode6
{
    internal partial class ctrlLinks : System.Windows.Forms.UserControl
    {
        internal delegate void _RequestLinkListButtonClickEventHandler(string fieldName, string buttonText, string selectedValue);
        internal event _RequestLinkListButtonClickEventHandler _RequestLinkListButtonClick;

        public ctrlLinks()
        {
            Resize += ctrlLinks_Resize;
            _allowEdit = false;
            _isEditor = true;
            InitializeComponent();
        }

        internal int ListCount()
        {
            int returnValue = default;
            try
            {
                returnValue = lst.Items.Count;
            }
            catch (Exception ex)
            {
            }
            return returnValue;
        }

        internal string GetFieldValue()
        {
            string returnValue = default;
            try
            {
                string tmp = "";
                var _with1 = lst;
                if (_with1.SelectedIndex > -1)
                    tmp = _with1.Items[_with1.SelectedIndex].ToString();
                returnValue = tmp;
            }
            catch (Exception ex)
            {
            }
            return returnValue;
        }

        internal void AddValueToList(string listValue)
        {
            try
            {
                var _with2 = lst;
                if (!_with2.Items.Contains(listValue))
                {
                    _with2.Items.Add(listValue);
                    EnableButtons();
                }
            }
            catch (Exception ex)
            {
            }
        }

        internal void EditValueInList(string listValue)
        {
            try
            {
                var _with3 = lst;
                if (_with3.SelectedIndex > -1)
                    _with3.Items[_with3.SelectedIndex] = listValue;
            }
            catch (Exception ex)
            {
            }
        }

        internal void RemoveValueFromList(string listValue)
        {
            try
            {
                var _with4 = lst;
                if (_with4.Items.Contains(listValue))
                {
                    _with4.Items.Remove(listValue);
                    EnableButtons();
                }
            }
            catch (Exception ex)
            {
            }
        }

        internal void FillList(ref System.Data.DataTable dtTbl, string columnName)
        {
            try
            {
                var _with5 = lst;
                _with5.Items.Clear();
                _with5.Sorted = true;
                if (dtTbl is object && dtTbl.Rows.Count > 0)
                {
                    if (dtTbl.Columns.Contains(columnName))
                    {
                        var loopTo = dtTbl.Rows.Count - 1;
                        for (int i = 0; i <= loopTo; i++)
                            _with5.Items.Add(dtTbl.Rows[i][columnName].ToString());
                    }
                }

                EnableButtons();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        internal void FillList(System.Collections.ArrayList itmList)
        {
            try
            {
                var _with6 = lst;
                _with6.Items.Clear();
                _with6.Sorted = true;
                if (itmList is object && itmList.Count > 0)
                {
                    var loopTo = itmList.Count - 1;
                    for (int i = 0; i <= loopTo; i++)
                        _with6.Items.Add(itmList[i].ToString());
                }

                EnableButtons();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        internal int ItemCount()
        {
            int returnValue = 0;
            try
            {
                returnValue = lst.Items.Count;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
            return returnValue;
        }

        internal void SetPageMode(bool isPageModeNone, bool isEditor)
        {
            _allowEdit = isPageModeNone;
            _isEditor = isEditor;
            EnableButtons();
        }

        private void EnableButtons()
        {
            int listCount = lst.Items.Count;
            try
            {
                lblCount.Text = Strings.FormatNumber(listCount, 0);
                btnAdd.Enabled = _allowEdit & _isEditor;
                btnDelete.Enabled = listCount > 0 & _allowEdit & _isEditor;
                btnJump.Enabled = listCount > 0 & _allowEdit;
                btnRefresh.Enabled = _allowEdit;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            _RequestLinkListButtonClick?.Invoke(Name, "add", "");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string selectedValue = GetFieldValue();
            if (selectedValue.Length > 0)
                _RequestLinkListButtonClick?.Invoke(Name, "delete", selectedValue);
        }

        private void btnJump_Click(object sender, EventArgs e)
        {
            string selectedValue = GetFieldValue();
            if (selectedValue.Length > 0)
                _RequestLinkListButtonClick?.Invoke(Name, "jump", selectedValue);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            _RequestLinkListButtonClick?.Invoke(Name, "refresh", "");
        }

        private void ctrlLinks_Resize(object sender, EventArgs e)
        {
            try
            {
                lst.Top = ToolStrip1.Top + ToolStrip1.Height + 2;
                lst.Height = Height - (lst.Top + 4);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
