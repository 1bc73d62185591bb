using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseCode6;
using Xunit;

namespace BaseCode6.Tests
{
    /// <summary>
    /// P3 (p3a): a table page (fPage with its navigator and form), the fEdit add/edit dialog and
    /// objTbl's save, validation and navigator rules, on the System_Lookups table of a new SQLite
    /// database.
    /// </summary>
    public class P3aPagesTests
    {
        private static void Answer<T>(Action<T> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T dlg && f.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        act(dlg);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Answers the next message box whose caption is given.</summary>
        private static void AnswerMessage(string caption, DialogResult answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && f.Text == caption)
                    {
                        timer.Stop();
                        timer.Dispose();
                        f.DialogResult = answer;
                        return;
                    }
                }
            };
            timer.Start();
        }

        private static object Call(object target, string method, params object[] args)
        {
            var mi = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return mi.Invoke(target, args);
        }

        private static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        private static objTbl NewLookupsTable()
        {
            gPrefs.InitializePrefsFile();
            string dbPath = Path.Combine(Path.GetTempPath(), "p3atest-" + Guid.NewGuid().ToString("N").Substring(0, 8) + mData._sqliteExt);
            string conn = mData.CreateConnectionString(dbPath, "", "", false, true, false, false, false);
            Assert.False(string.IsNullOrEmpty(conn));
            mData.CurrentDatabase = dbPath;
            mData.CurrentConnectionString = conn;
            gBase.CloseAllAppObjects(true);
            bool was = false;
            objTbl tbl = gBase.ReferenceToTableObject(ref was, gBase._tblSysLkups);
            Assert.NotNull(tbl);
            Assert.True(tbl.IsInitialized());
            return tbl;
        }

        private static int AddLookup(objTbl tbl, string table, string field, bool promptUser = false)
        {
            DataRow row = tbl.CreateNewRecord(true);
            row["Table_Name"] = table;
            row["Field_Name"] = field;
            return tbl.SaveDataRow(ref row, true, promptUser);
        }

        private static string[] Nav(objTbl tbl) => tbl._cNav.NavigatorList().Cast<string>().ToArray();

        private static int RowCount(objTbl tbl, string filter)
        {
            DataTable dt = tbl.ReadTableData(false, 0, filter, "", false, false);
            return dt == null ? -1 : dt.Rows.Count;
        }

        [Fact]
        public void SaveRules_ValidateCalculateAndRefuseDuplicates()
        {
            objTbl tbl = NewLookupsTable();
            try
            {
                Assert.Equal(1, AddLookup(tbl, "Orders", "Status"));
                DataRow saved = tbl.ReadDataRowByFilter("Table_Name = 'Orders'", false);
                // The calculated navigator value and the auto-number come with the save.
                Assert.Equal("Orders - Status", saved["System_Lookups_ID"].ToString());
                Assert.Equal("100001", saved["Reference_No"].ToString());

                // Same table and field: a duplicate of the navigator value is refused.
                Assert.Equal(-2, AddLookup(tbl, "Orders", "Status"));
                // A required field left empty fails validation (with its message).
                AnswerMessage("Field Is Required", DialogResult.OK);
                Assert.Equal(-1, AddLookup(tbl, "", "Status", true));
                Assert.Equal(1, RowCount(tbl, ""));

                // The next record gets the next number.
                Assert.Equal(1, AddLookup(tbl, "Orders", "Region"));
                Assert.Equal("100002", tbl.ReadDataRowByFilter("Field_Name = 'Region'", false)["Reference_No"].ToString());

                // Saving an unchanged record writes nothing; a changed one is saved.
                DataRow row = tbl.ReadDataRowByFilter("Field_Name = 'Region'", false);
                tbl._origRow = tbl.ReadDataRowByFilter("Field_Name = 'Region'", false);
                Assert.Equal(0, tbl.SaveDataRow(ref row, false, false));
                row["Field_Name"] = "Area";
                Assert.Equal(1, tbl.SaveDataRow(ref row, false, false));
                Assert.Equal("Orders - Area", tbl.ReadDataRowByFilter("Field_Name = 'Area'", false)["System_Lookups_ID"].ToString());
            }
            finally
            {
                tbl.CloseObject();
            }
        }

        [Fact]
        public void Page_ListsShowsAddsEditsAndDeletesRecords()
        {
            objTbl tbl = NewLookupsTable();
            try
            {
                Assert.Equal(1, AddLookup(tbl, "Orders", "Status"));
                Assert.Equal(1, AddLookup(tbl, "Contacts", "City"));

                tbl.OpenFormPage();
                Application.DoEvents();
                Assert.NotNull(tbl._fPage);
                Assert.True(tbl._fPage.Visible);
                var items = Nav(tbl);
                Assert.Equal(2, items.Length);
                Assert.Contains("Orders - Status", items);

                // Selecting an item shows its record on the form.
                tbl._cNav.SelectItem("Orders - Status", true);
                Assert.Equal("Orders", tbl._cFlds.GetFieldValue("Table_Name"));
                Assert.Equal("Status", tbl._cFlds.GetFieldValue("Field_Name"));
                string ordersKey = tbl._cFlds.GetFieldValue("KeyID");
                Assert.Equal(ordersKey, tbl._fPage.CurrentRecordKey);
                Assert.False(tbl._fPage.btnSave.Enabled);

                // New, fill in, Save: the record is stored and listed.
                Click(tbl._fPage, "btnNew_Click");
                Assert.True(tbl._fPage.btnSave.Enabled);
                Assert.Equal("add", tbl._cFlds.PageModeCurrent);
                tbl._cFlds.SetFieldValue("Invoices", "Table_Name");
                tbl._cFlds.SetFieldValue("Terms", "Field_Name");
                Click(tbl._fPage, "btnSave_Click");
                Assert.Equal(3, RowCount(tbl, ""));
                Assert.Contains("Invoices - Terms", Nav(tbl));
                Assert.Equal("none", tbl._cFlds.PageModeCurrent);
                Assert.Equal("Invoices", tbl._cFlds.GetFieldValue("Table_Name"));

                // Edit the first record, Cancel: nothing changes.
                tbl._cNav.SelectItem("Orders - Status", true);
                Click(tbl._fPage, "btnEdit_Click");
                Assert.Equal("edit", tbl._cFlds.PageModeCurrent);
                tbl._cFlds.SetFieldValue("Phase", "Field_Name");
                Click(tbl._fPage, "btnCancel_Click");
                Assert.Equal("Status", tbl._cFlds.GetFieldValue("Field_Name"));
                Assert.Equal(1, RowCount(tbl, "Field_Name = 'Status'"));

                // Edit and Save: the record and its navigator item change.
                Click(tbl._fPage, "btnEdit_Click");
                tbl._cFlds.SetFieldValue("Phase", "Field_Name");
                Click(tbl._fPage, "btnSave_Click");
                Assert.Equal(1, RowCount(tbl, "Field_Name = 'Phase'"));
                Assert.Contains("Orders - Phase", Nav(tbl));
                Assert.DoesNotContain("Orders - Status", Nav(tbl));

                // Delete (answering the question): the record is marked deleted and leaves the list.
                tbl._cNav.SelectItem("Orders - Phase", true);
                AnswerMessage("Ready?", DialogResult.Yes);
                Click(tbl._fPage, "btnDelete_Click");
                Assert.Equal(1, RowCount(tbl, "KeyID = '" + ordersKey + "' AND IsDeleted = 'Yes'"));
                Assert.DoesNotContain("Orders - Phase", Nav(tbl));
                Assert.Equal(2, Nav(tbl).Length);

                // The deleted view lists it again.
                tbl._cNav.cboNav.Text = "<Show Deleted>";
                Call(tbl._cNav, "ShowSelectedView");
                Assert.Equal(new[] { "Orders - Phase" }, Nav(tbl));
                Assert.True(tbl._cNav.IsDeletedView);
            }
            finally
            {
                tbl.CloseObject();
            }
        }

        [Fact]
        public void EditDialog_AddsAndEditsARecordThroughItsForm()
        {
            objTbl tbl = NewLookupsTable();
            try
            {
                // Add through the fEdit dialog: the fields typed in are saved, the navigator value
                // is returned and the key handed back.
                Answer<fEdit>(d =>
                {
                    var flds = (ctrlFlds)d.pnlFlds.Controls[0];
                    flds.SetFieldValue("Products", "Table_Name");
                    flds.SetFieldValue("Color", "Field_Name");
                    Click(d, "btnOK_Click");
                });
                string key = "";
                string name = tbl.AddEditRecord(ref key, true);
                Assert.Equal("Products - Color", name);
                Assert.Equal(32, key.Length);
                Assert.Equal(1, RowCount(tbl, "KeyID = '" + key + "'"));

                // Edit it: the dialog shows the stored values, the change is saved.
                string shown = "";
                Answer<fEdit>(d =>
                {
                    var flds = (ctrlFlds)d.pnlFlds.Controls[0];
                    shown = flds.GetFieldValue("Field_Name");
                    flds.SetFieldValue("Size", "Field_Name");
                    Click(d, "btnOK_Click");
                });
                string editKey = key;
                Assert.Equal("Products - Size", tbl.AddEditRecord(ref editKey, false));
                Assert.Equal("Color", shown);
                Assert.Equal(key, editKey);
                Assert.Equal(1, RowCount(tbl, "Field_Name = 'Size'"));

                // A required field left empty keeps the dialog open; Cancel then saves nothing.
                Answer<fEdit>(d =>
                {
                    var flds = (ctrlFlds)d.pnlFlds.Controls[0];
                    flds.SetFieldValue("", "Table_Name");
                    flds.SetFieldValue("Weight", "Field_Name");
                    AnswerMessage("Field Is Required", DialogResult.OK);
                    Click(d, "btnOK_Click");
                    Assert.True(d.Visible);
                    Click(d, "btnCancel_Click");
                });
                string none = "";
                Assert.Equal("", tbl.AddEditRecord(ref none, true));
                Assert.Equal(0, RowCount(tbl, "Field_Name = 'Weight'"));
            }
            finally
            {
                tbl.CloseObject();
            }
        }
    }
}
