/*
 * Drives a table object end to end through its save rules, its page with navigator and form, its
 * add/edit dialog and its worksheet, each test building a new database, working the objects
 * through code and handler calls, and closing them in a finally block. Modal dialogs and prompts
 * are answered by callbacks set up before the call that shows them, and non-public handlers are
 * reached by name through Click and Call. The save return codes checked here are 1 for saved, 0
 * for nothing written, -1 for failed validation and -2 for a refused duplicate. Tests that store
 * user preferences clear them again, since the navigator test shows a stored filter still in force
 * after the page is closed and reopened.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseCode6;
using Xunit;
using static BaseCode6.Tests.Ui;

namespace BaseCode6.Tests
{
    /// <summary>
    /// A table page (fPage with its navigator and form), the fEdit add/edit dialog and
    /// objTbl's save, validation and navigator rules, on the System_Lookups table of a new SQLite
    /// database.
    /// </summary>
    public class PagesTests
    {
        /// <summary>
        /// Creates the database first so the table object fetched next is built against it;
        /// asserting IsInitialized here makes a setup failure show in this helper rather than as a
        /// puzzling later assert.
        /// </summary>
        private static objTbl NewLookupsTable()
        {
            NewSqliteDatabase("pagestest");
            // The ref flag is filled in by the lookup call and is not read by these tests.
            bool was = false;
            objTbl tbl = gBase.ReferenceToTableObject(ref was, gBase._tblSysLkups);
            Assert.NotNull(tbl);
            Assert.True(tbl.IsInitialized());
            return tbl;
        }

        /// <summary>
        /// Builds a row with CreateNewRecord, sets the two fields that make up the navigator value
        /// and returns SaveDataRow's code, so callers can assert 1, -1 or -2 directly.
        /// </summary>
        private static int AddLookup(objTbl tbl, string table, string field, bool promptUser = false)
        {
            DataRow row = tbl.CreateNewRecord(true);
            row["Table_Name"] = table;
            row["Field_Name"] = field;
            // With promptUser true a failed validation shows its message, which the caller must
            // have answered beforehand; with false the tests expect no prompt.
            return tbl.SaveDataRow(ref row, true, promptUser);
        }

        /// <summary>
        /// Cast&lt;string&gt; throws if the navigator list holds anything other than strings, so a
        /// changed item type fails the test loudly.
        /// </summary>
        private static string[] Nav(objTbl tbl) => tbl._cNav.NavigatorList().Cast<string>().ToArray();

        private static int RowCount(objTbl tbl, string filter)
        {
            // An empty filter reads every row, as the counts below show; deleted rows are reached
            // by filtering on IsDeleted.
            DataTable dt = tbl.ReadTableData(false, 0, filter, "", false, false);
            // Returning -1 for a null table keeps a failed read apart from a read that found no
            // rows.
            return dt == null ? -1 : dt.Rows.Count;
        }

        [Fact]
        public void SaveRules_ValidateCalculateAndRefuseDuplicates()
        {
            objTbl tbl = NewLookupsTable();
            try
            {
                // The first save gets the navigator value "Orders - Status", built as Table_Name,
                // " - ", Field_Name, and Reference_No 100001.
                Assert.Equal(1, AddLookup(tbl, "Orders", "Status"));
                DataRow saved = tbl.ReadDataRowByFilter("Table_Name = 'Orders'", false);
                // The calculated navigator value and the auto-number come with the save.
                Assert.Equal("Orders - Status", saved["System_Lookups_ID"].ToString());
                Assert.Equal("100001", saved["Reference_No"].ToString());

                // Same table and field: a duplicate of the navigator value is refused.
                Assert.Equal(-2, AddLookup(tbl, "Orders", "Status"));
                // A required field left empty fails validation (with its message).
                AnswerMessage("Field Is Required", DialogResult.OK);
                // The empty Table_Name fails validation before anything is written, so the count
                // on the next line is still the one row saved above.
                Assert.Equal(-1, AddLookup(tbl, "", "Status", true));
                Assert.Equal(1, RowCount(tbl, ""));

                // The next record gets the next number.
                Assert.Equal(1, AddLookup(tbl, "Orders", "Region"));
                // The second saved record gets Reference_No 100002, one past the first.
                Assert.Equal("100002", tbl.ReadDataRowByFilter("Field_Name = 'Region'", false)["Reference_No"].ToString());

                // Saving an unchanged record writes nothing; a changed one is saved.
                DataRow row = tbl.ReadDataRowByFilter("Field_Name = 'Region'", false);
                // _origRow holds a separate read of the same record, so SaveDataRow compares the
                // row against unchanged stored values and returns 0 without writing.
                tbl._origRow = tbl.ReadDataRowByFilter("Field_Name = 'Region'", false);
                Assert.Equal(0, tbl.SaveDataRow(ref row, false, false));
                row["Field_Name"] = "Area";
                // Once Field_Name differs from _origRow the save writes and returns 1, and the
                // navigator value is worked out again: Orders plus Area gives "Orders - Area".
                Assert.Equal(1, tbl.SaveDataRow(ref row, false, false));
                Assert.Equal("Orders - Area", tbl.ReadDataRowByFilter("Field_Name = 'Area'", false)["System_Lookups_ID"].ToString());
            }
            finally
            {
                // CloseObject runs even after a failed assert so the page, forms and connection of
                // this table object do not carry into the next test.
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

                // DoEvents on the next line lets the new page handle its pending messages before
                // Visible is asserted.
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
                // Save starts disabled while a record is only shown; New turns it on and sets the
                // page mode to "add".
                Assert.False(tbl._fPage.btnSave.Enabled);

                // New, fill in, Save: the record is stored and listed.
                Click(tbl._fPage, "btnNew_Click");
                Assert.True(tbl._fPage.btnSave.Enabled);
                Assert.Equal("add", tbl._cFlds.PageModeCurrent);
                tbl._cFlds.SetFieldValue("Invoices", "Table_Name");
                tbl._cFlds.SetFieldValue("Terms", "Field_Name");
                // After Save the record count is 3, the new value appears in the navigator, the
                // count label reads "Count = 3" and the form returns to mode "none" still showing
                // the saved record.
                Click(tbl._fPage, "btnSave_Click");
                Assert.Equal(3, RowCount(tbl, ""));
                Assert.Contains("Invoices - Terms", Nav(tbl));
                Assert.Equal("Count = 3", tbl._cNav.lblCount.Text);
                // A table without option buttons shows no options button on its form.
                Assert.False(tbl._cFlds.btnOpts.Visible);
                Assert.Equal("none", tbl._cFlds.PageModeCurrent);
                Assert.Equal("Invoices", tbl._cFlds.GetFieldValue("Table_Name"));

                // Save / Add New: saved, and the form goes on with a new record.
                Click(tbl._fPage, "btnNew_Click");
                tbl._cFlds.SetFieldValue("Invoices", "Table_Name");
                tbl._cFlds.SetFieldValue("Agent", "Field_Name");
                // Save & Add New stores the record (4 rows) and leaves the form in "add" mode with
                // Field_Name cleared for the next entry.
                Click(tbl._fPage, "btnSaveNew_Click");
                Assert.Equal(4, RowCount(tbl, ""));
                Assert.Equal("add", tbl._cFlds.PageModeCurrent);
                Assert.Equal("", tbl._cFlds.GetFieldValue("Field_Name"));
                // Cancel on that empty new record writes nothing: the count stays 4 and the mode
                // goes back to "none".
                Click(tbl._fPage, "btnCancel_Click");
                Assert.Equal("none", tbl._cFlds.PageModeCurrent);
                Assert.Equal(4, RowCount(tbl, ""));

                // Edit the first record, Cancel: nothing changes.
                tbl._cNav.SelectItem("Orders - Status", true);
                Click(tbl._fPage, "btnEdit_Click");
                Assert.Equal("edit", tbl._cFlds.PageModeCurrent);
                tbl._cFlds.SetFieldValue("Phase", "Field_Name");
                // Cancel after an edit puts the shown value back to "Status" and leaves the stored
                // row as it was.
                Click(tbl._fPage, "btnCancel_Click");
                Assert.Equal("Status", tbl._cFlds.GetFieldValue("Field_Name"));
                Assert.Equal(1, RowCount(tbl, "Field_Name = 'Status'"));

                // Edit and Save: the record and its navigator item change.
                Click(tbl._fPage, "btnEdit_Click");
                tbl._cFlds.SetFieldValue("Phase", "Field_Name");
                // Saving the edit renames the navigator item from "Orders - Status" to "Orders -
                // Phase" because the item text is built from the changed field.
                Click(tbl._fPage, "btnSave_Click");
                Assert.Equal(1, RowCount(tbl, "Field_Name = 'Phase'"));
                Assert.Contains("Orders - Phase", Nav(tbl));
                Assert.DoesNotContain("Orders - Status", Nav(tbl));

                // Delete (answering the question): the record is marked deleted and leaves the list.
                tbl._cNav.SelectItem("Orders - Phase", true);
                // The Yes answer for the "Ready?" question is set up first because btnDelete asks
                // before deleting.
                AnswerMessage("Ready?", DialogResult.Yes);
                Click(tbl._fPage, "btnDelete_Click");
                // Delete keeps the row and sets IsDeleted to Yes under the same KeyID; the
                // navigator then lists 3 of the 4 stored rows.
                Assert.Equal(1, RowCount(tbl, "KeyID = '" + ordersKey + "' AND IsDeleted = 'Yes'"));
                Assert.DoesNotContain("Orders - Phase", Nav(tbl));
                Assert.Equal(3, Nav(tbl).Length);

                // The deleted view lists it again.
                tbl._cNav.cboNav.Text = "<Show Deleted>";
                Call(tbl._cNav, "ShowSelectedView");
                Assert.Equal(new[] { "Orders - Phase" }, Nav(tbl));
                Assert.True(tbl._cNav.IsDeletedView);

                // Unmarking it on the form and saving undeletes it: it leaves the deleted list.
                tbl._cNav.SelectItem("Orders - Phase", true);
                Click(tbl._fPage, "btnEdit_Click");
                // Setting IsDeleted back to No and saving undeletes the row, so the deleted view
                // it is shown in becomes empty and its label reads "Count = 0".
                tbl._cFlds.SetFieldValue("No", "IsDeleted");
                Click(tbl._fPage, "btnSave_Click");
                Assert.Equal(1, RowCount(tbl, "KeyID = '" + ordersKey + "' AND IsDeleted = 'No'"));
                Assert.Empty(Nav(tbl));
                Assert.Equal("Count = 0", tbl._cNav.lblCount.Text);
                tbl._cNav.cboNav.Text = "<Show All>";
                Call(tbl._cNav, "ShowSelectedView");
                Assert.Contains("Orders - Phase", Nav(tbl));
                // Back in the full view all 4 records are listed again.
                Assert.Equal(4, Nav(tbl).Length);

                // Close, then open the page again: it is built anew and lists the records.
                fPage closed = tbl._fPage;
                // Close clears both _fPage and _cNav on the table object, so OpenFormPage
                // afterwards builds a new page rather than showing the closed one.
                Click(closed, "btnClose_Click");
                Assert.Null(tbl._fPage);
                Assert.Null(tbl._cNav);
                // Either disposed or hidden is accepted, since the assert only needs the closed
                // page to be gone from view.
                Assert.True(closed.IsDisposed || !closed.Visible);
                tbl.OpenFormPage();
                Application.DoEvents();
                Assert.True(tbl._fPage.Visible);
                Assert.Equal(4, Nav(tbl).Length);

                // A listed name shared with a deleted record shows the listed record, not the
                // deleted one.
                tbl._cNav.SelectItem("Invoices - Terms", true);
                // The key of the record about to be deleted is kept to show that the later record
                // with the same navigator text is a different row.
                string deletedKey = tbl._cFlds.GetFieldValue("KeyID");
                AnswerMessage("Ready?", DialogResult.Yes);
                Click(tbl._fPage, "btnDelete_Click");
                Click(tbl._fPage, "btnClose_Click");
                tbl.OpenFormPage();
                Application.DoEvents();
                // A new record with the same Table_Name and Field_Name as the deleted one is
                // saved, so its duplicate check does not count the deleted row.
                Click(tbl._fPage, "btnNew_Click");
                tbl._cFlds.SetFieldValue("Invoices", "Table_Name");
                tbl._cFlds.SetFieldValue("Terms", "Field_Name");
                Click(tbl._fPage, "btnSave_Click");
                // KeyIDByFilter with IsDeleted = 'No' picks the live row's key out of the two rows
                // sharing Field_Name Terms.
                string liveKey = tbl.KeyIDByFilter("Field_Name = 'Terms' AND IsDeleted = 'No'");
                Assert.NotEqual(deletedKey, liveKey);
                // Two rows now share the text "Invoices - Terms"; selecting it shows the live
                // row's KeyID, not the deleted row's.
                tbl._cNav.SelectItem("Invoices - Terms", true);
                Assert.Equal(liveKey, tbl._cFlds.GetFieldValue("KeyID"));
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
                int dialogWidth = 0, formWidth = 0;
                // The callback is given before AddEditRecord because that call shows the dialog
                // and only returns once it closes; the form inside is the first control of
                // pnlFlds.
                Answer<fEdit>(d =>
                {
                    var flds = (ctrlFlds)d.pnlFlds.Controls[0];
                    dialogWidth = d.pnlFlds.ClientSize.Width;
                    formWidth = flds.Width;
                    flds.SetFieldValue("Products", "Table_Name");
                    flds.SetFieldValue("Color", "Field_Name");
                    Click(d, "btnOK_Click");
                });
                string key = "";
                // With an empty key and the add flag, AddEditRecord returns the navigator value of
                // the saved record and writes its new KeyID back through the ref argument.
                string name = tbl.AddEditRecord(ref key, true);
                Assert.Equal("Products - Color", name);
                // The dialog opens wide enough for the form built in it.
                Assert.True(dialogWidth >= formWidth, dialogWidth + " < " + formWidth);
                // The returned key has 32 characters, the same length as the key read from the
                // navigator in the search test.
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
                // Editing passes the stored key in; the dialog shows the saved Field_Name "Color",
                // and the key comes back unchanged.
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
                    // OK with an empty required field answers the message and keeps the dialog
                    // visible; only the Cancel that follows closes it.
                    Click(d, "btnOK_Click");
                    Assert.True(d.Visible);
                    Click(d, "btnCancel_Click");
                });
                string none = "";
                // A cancelled dialog makes AddEditRecord return an empty string, and no row with
                // Field_Name Weight is stored.
                Assert.Equal("", tbl.AddEditRecord(ref none, true));
                Assert.Equal(0, RowCount(tbl, "Field_Name = 'Weight'"));
            }
            finally
            {
                tbl.CloseObject();
            }
        }

        [Fact]
        public void Navigator_FiltersSearchesAndViewsRecords()
        {
            objTbl tbl = NewLookupsTable();
            try
            {
                Assert.Equal(1, AddLookup(tbl, "Orders", "Status"));
                Assert.Equal(1, AddLookup(tbl, "Orders", "Region"));
                Assert.Equal(1, AddLookup(tbl, "Contacts", "City"));
                tbl.OpenFormPage();
                Application.DoEvents();
                Assert.Equal(3, Nav(tbl).Length);

                // Filter by a field: the value picked in the list narrows the navigator.
                Answer<dlgListbox>(d =>
                {
                    var lst = (ListBox)d.Controls.Find("ListBox1", true)[0];
                    lst.SelectedItem = "Contacts";
                    d.DialogResult = DialogResult.OK;
                });
                tbl._cNav.cboNav.Text = "Table Name";
                Call(tbl._cNav, "ShowSelectedView");
                Assert.Equal(new[] { "Contacts - City" }, Nav(tbl));
                Assert.Contains("Table_Name = 'Contacts'", tbl._fPage.CurrentNavigatorFilter);

                // Show All again, then a text search lists the matches as search results.
                tbl._cNav.cboNav.Text = "<Show All>";
                Call(tbl._cNav, "ShowSelectedView");
                Assert.Equal(3, Nav(tbl).Length);

                // Typing in the list adds the typed character to the search text, not the key code's.
                Call(tbl._cNav, "lstNav_KeyDown", tbl._cNav.lstNav, new KeyEventArgs(Keys.NumPad5));
                Call(tbl._cNav, "lstNav_KeyPress", tbl._cNav.lstNav, new KeyPressEventArgs('5'));
                Call(tbl._cNav, "lstNav_KeyDown", tbl._cNav.lstNav, new KeyEventArgs(Keys.OemPeriod));
                Call(tbl._cNav, "lstNav_KeyPress", tbl._cNav.lstNav, new KeyPressEventArgs('.'));
                Assert.Equal("5.", tbl._cNav.txtSearch.Text);
                // The search box is cleared so the typed "5." does not carry into the text search
                // below.
                Call(tbl._cNav, "btnClear_Click_1", null, EventArgs.Empty);

                // "regi" finds "Orders - Region" although its case differs, the combo shows
                // "<Search Results>" and the form shows the found record.
                AnswerInput("Text Search", "regi");
                Click(tbl._fPage, "btnSearch_Click");
                Assert.Equal(new[] { "Orders - Region" }, Nav(tbl));
                Assert.Equal("<Search Results>", tbl._cNav.cboNav.Text);
                Assert.Equal("Region", tbl._cFlds.GetFieldValue("Field_Name"));

                // View Record: the viewer shows the record, read only.
                string key = tbl._cNav.CurrentRecordKey();
                Assert.Equal(32, key.Length);
                // ViewRecord opens the record in _nEdit with its form in _nFlds; OK and Save & Add
                // New are hidden there, so the viewer cannot save.
                tbl.ViewRecord(key);
                Application.DoEvents();
                Assert.True(tbl._nEdit.Visible);
                Assert.Equal("Region", tbl._nFlds.GetFieldValue("Field_Name"));
                Assert.False(tbl._nEdit.btnOK.Visible);
                Assert.False(tbl._nEdit.btnSaveNew.Visible);
                tbl._nEdit.Close();

                // View Record in Worksheet: a worksheet with that record only.
                Call(tbl, "_cNav__ViewItem", key, true);
                Application.DoEvents();
                Assert.Equal(1, tbl._altSheet.DataGridView1.Rows.Count);
                Call(tbl, "_altSheet__ClosePage");

                // Copy on the page: the copy is saved, listed and shown.
                tbl._cNav.cboNav.Text = "<Show All>";
                Call(tbl._cNav, "ShowSelectedView");
                tbl._cNav.SelectItem("Contacts - City", true);
                // The copy prompt is answered with 1, so one copy is saved: 3 records become 4,
                // and all 4 are listed.
                AnswerInput("Enter Number", "1");
                Click(tbl._fPage, "btnCopy_Click");
                Assert.Equal(4, RowCount(tbl, ""));
                Assert.Equal(4, Nav(tbl).Length);

                // A stored user filter stays shown and in force when the view is changed.
                gPrefs.UserPrefSave("UserFilters", gBase._tblSysLkups, "Table_Name = 'Orders'");
                Click(tbl._fPage, "btnClose_Click");
                tbl.OpenFormPage();
                Application.DoEvents();
                Assert.Equal(2, Nav(tbl).Length);
                // Switching to "<Show All>" keeps the stored filter in the label and in the filter
                // text in force.
                tbl._cNav.cboNav.Text = "<Show All>";
                Call(tbl._cNav, "ShowSelectedView");
                Assert.Equal("Table_Name = 'Orders'", tbl._cNav.lblFilter.Text);
                Assert.Contains("Table_Name = 'Orders'", tbl._cNav.CurrentFilterText());
            }
            finally
            {
                // The stored filter is cleared in finally so it is not read by a later page of
                // this table.
                gPrefs.UserFilterClearByTable(gBase._tblSysLkups);
                tbl.CloseObject();
            }
        }

        [Fact]
        public void ParentPage_ShowsTheChildWorksheetOnATab()
        {
            // Only the database creation is needed here, so the lookups table object is closed at
            // once; the Contacts and Contact_Notes tables come from that database.
            NewLookupsTable().CloseObject();
            bool was = false;
            objTbl contacts = gBase.ReferenceToTableObject(ref was, "Contacts");
            objTbl notes = gBase.ReferenceToTableObject(ref was, "Contact_Notes");
            Assert.NotNull(contacts);
            Assert.NotNull(notes);
            try
            {
                DataRow c = contacts.CreateNewRecord(true);
                c["Company_Name"] = "Acme Tools";
                Assert.Equal(1, contacts.SaveDataRow(ref c, true, false));
                string acmeKey = c["KeyID"].ToString();
                // The saved contact's Contacts_ID is its Company_Name, "Acme Tools", which is also
                // the text used to select it in the navigator.
                string acmeID = contacts.ReadDataRow(acmeKey, "", "", false)["Contacts_ID"].ToString();
                Assert.Equal("Acme Tools", acmeID);

                // A note added through the dialog under the contact gets its parent key and name.
                Answer<fEdit>(d =>
                {
                    var flds = (ctrlFlds)d.pnlFlds.Controls[0];
                    flds.SetFieldValue("Pat", "Person_Name");
                    flds.SetFieldValue("Price list", "Contact_Subject");
                    Click(d, "btnOK_Click");
                });
                string noteKey = "";
                // The parent key and ID passed to AddEditRecord are written into the note's
                // Contacts_KeyID and Contacts_ID.
                Assert.NotEqual("", notes.AddEditRecord(ref noteKey, true, false, false, acmeKey, acmeID));
                DataRow note = notes.ReadDataRow(noteKey, "", "", false);
                Assert.Equal(acmeKey, note["Contacts_KeyID"].ToString());
                Assert.Equal(acmeID, note["Contacts_ID"].ToString());

                // Type-ahead: a name typed in a type-ahead field is completed from the saved ones.
                notes.TypeAheadFillList("Person_Name");
                var txt = new TextBox { Text = "p" };
                txt.SelectionStart = 1;
                // With "p" typed and the caret after it, the handler completes the text to "pat"
                // and selects the added "at" (start 1, length 2), so further typing replaces the
                // completion.
                Call(notes, "_cFlds__TextBoxLookupTypeaheadValue", txt, "Person_Name", (int)Keys.P);
                Assert.Equal("pat", txt.Text);
                Assert.Equal(1, txt.SelectionStart);
                Assert.Equal(2, txt.SelectionLength);

                // The contact's page shows the notes on a tab, loaded for the selected contact.
                contacts.OpenFormPage();
                Application.DoEvents();
                contacts._cNav.SelectItem("Acme Tools", true);
                // The tab control is a non-public field of fPage, so it is read by reflection; the
                // tab title carries the child count in parentheses.
                var tabs = (TabControl)typeof(fPage).GetField("__tabCtrl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(contacts._fPage);
                Assert.NotNull(tabs);
                Assert.Equal("Contact Notes (1)", tabs.TabPages[0].Text);
                Assert.Equal(1, notes._sheet.DataGridView1.Rows.Count);

                // A note added from the tab's sheet shows in it and in the tab's count.
                DataRow note2 = notes.CreateNewRecord(true);
                note2["Contacts_KeyID"] = acmeKey;
                note2["Contacts_ID"] = acmeID;
                note2["Person_Name"] = "Lee";
                note2["Contact_Subject"] = "Delivery";
                Assert.Equal(1, notes.SaveDataRow(ref note2, true, false));
                // Saving a note for the contact reloads the tab's sheet to 2 rows and updates the
                // tab title to "(2)".
                Assert.Equal(2, notes._sheet.DataGridView1.Rows.Count);
                Assert.Equal("Contact Notes (2)", tabs.TabPages[0].Text);

                // Saving the contact without renaming it leaves its notes alone; a rename is
                // carried to them.
                string noteEdited = notes.ReadDataRow(noteKey, "", "", false)["EditDate"].ToString();
                // Waiting just over a second makes a rewrite of the note during the next save show
                // as a changed EditDate text.
                System.Threading.Thread.Sleep(1100);
                Click(contacts._fPage, "btnEdit_Click");
                contacts._cFlds.SetFieldValue("Springfield", "City_Name");
                Click(contacts._fPage, "btnSave_Click");
                Assert.Equal("Springfield", contacts.ReadDataRow(acmeKey, "", "", false)["City_Name"].ToString());
                Assert.Equal(noteEdited, notes.ReadDataRow(noteKey, "", "", false)["EditDate"].ToString());
                Click(contacts._fPage, "btnEdit_Click");
                contacts._cFlds.SetFieldValue("Acme Supply", "Company_Name");
                // Changing Company_Name changes the contact's ID, and the note's Contacts_ID
                // follows it to "Acme Supply"; the navigator lists the new name.
                Click(contacts._fPage, "btnSave_Click");
                Assert.Equal("Acme Supply", notes.ReadDataRow(noteKey, "", "", false)["Contacts_ID"].ToString());
                Assert.Contains("Acme Supply", contacts._cNav.NavigatorList().Cast<string>());

                // Toggle Tabs: the page opens again with the contact on the first tab.
                Click(contacts._fPage, "miToggleTabs_Click");
                Application.DoEvents();
                tabs = (TabControl)typeof(fPage).GetField("__tabCtrl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(contacts._fPage);
                Assert.Equal(2, tabs.TabPages.Count);
                Assert.Same(contacts._cFlds, tabs.TabPages[0].Controls[0]);
                Assert.StartsWith("Contact Notes", tabs.TabPages[1].Text);
                Assert.Equal("Acme Supply", contacts._cFlds.GetFieldValue("Company_Name"));
                // Toggling again puts the page back in its first layout before it is closed.
                Click(contacts._fPage, "miToggleTabs_Click");
            }
            finally
            {
                contacts.CloseObject();
                notes.CloseObject();
            }
        }

        [Fact]
        public void SaveRules_NewParentRecordLeavesChildTablesAlone()
        {
            // Contacts is a parent table; its child table has not been created in this database.
            NewLookupsTable().CloseObject();
            bool was = false;
            objTbl contacts = gBase.ReferenceToTableObject(ref was, "Contacts");
            string shown = null;
            // The timer checks every 100 ms for a visible modal form, notes its title and closes
            // it with OK, so a dialog shown during the save neither blocks the test nor goes
            // unseen.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && f.Modal)
                    {
                        shown = f.Text;
                        f.DialogResult = DialogResult.OK;
                    }
                }
            };
            timer.Start();
            try
            {
                DataRow c = contacts.CreateNewRecord(true);
                c["Company_Name"] = "Zeta Labs";
                Assert.Equal(1, contacts.SaveDataRow(ref c, true, false));
                // DoEvents runs any pending ticks before the assert that no modal form was shown.
                Application.DoEvents();
                Assert.Null(shown);
            }
            finally
            {
                // The timer is stopped before closing so its handler does not run on after the
                // test.
                timer.Stop();
                contacts.CloseObject();
            }
        }

        [Fact]
        public void Navigator_ListsSettingsSavedByCodeWhileThePageIsOpen()
        {
            // A BDF database with the System Settings page open; the Company Information rows are
            // then saved by code (as the Company Information dialog does).
            gPrefs.InitializePrefsFile();
            // A short random suffix gives each run its own directory for the new database file.
            string dir = Path.Combine(Path.GetTempPath(), "pagesbdf-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            string bdf = Path.Combine(dir, "shop.bdf");
            Assert.True(gDataBDF.BDFCreateDatabase(bdf, true, false));
            // The current database and its connection string are set before the table object is
            // fetched, and CloseAllAppObjects is called in between.
            mData.CurrentDatabase = bdf;
            mData.CurrentConnectionString = mData.CreateConnectionString(bdf, "", "", false, false, false, true);
            gBase.CloseAllAppObjects(true);
            bool was = false;
            var settings = (objSysSettings)gBase.ReferenceToTableObject(ref was, gBase._tblSysSettings);
            try
            {
                settings.OpenFormPage();
                Application.DoEvents();
                // The count is taken with the page open, so the later rise comes from rows saved
                // by code while the page is shown.
                int before = Nav(settings).Length;
                Assert.True(settings.AddCompanyLogosInfos(false));
                string[] items = Nav(settings);
                // AddCompanyLogosInfos adds 15 navigator items; each item is listed once, and the
                // count label matches the list length.
                Assert.Equal(before + 15, items.Length);
                Assert.Contains("CompanyInfo99", items);
                Assert.Equal(items.Length, items.Distinct().Count());
                Assert.Equal("Count = " + items.Length, settings._cNav.lblCount.Text);
            }
            finally
            {
                settings.CloseObject();
            }
        }

        [Fact]
        public void Worksheet_AddsThroughTheDialogAndBatchEditsSelectedRows()
        {
            objTbl tbl = NewLookupsTable();
            try
            {
                Assert.Equal(1, AddLookup(tbl, "Orders", "Status"));
                Assert.Equal(1, AddLookup(tbl, "Orders", "Region"));
                // The worksheet's grid starts with the two saved rows.
                tbl.OpenWorksheet();
                Application.DoEvents();
                ctrlSheet sheet = tbl._sheet;
                Assert.NotNull(sheet);
                Assert.Equal(2, sheet.DataGridView1.Rows.Count);

                // New from the worksheet: the dialog's "Save & Add New" saves one record and
                // starts the next, OK saves that one too; the sheet reloads with both.
                Answer<fEdit>(d =>
                {
                    var flds = (ctrlFlds)d.pnlFlds.Controls[0];
                    flds.SetFieldValue("Invoices", "Table_Name");
                    flds.SetFieldValue("Terms", "Field_Name");
                    Click(d, "btnSaveNew_Click");
                    // The form is read from the panel again after Save & Add New; its Field_Name
                    // is empty for the next record.
                    flds = (ctrlFlds)d.pnlFlds.Controls[0];
                    Assert.Equal("", flds.GetFieldValue("Field_Name"));
                    flds.SetFieldValue("Invoices", "Table_Name");
                    flds.SetFieldValue("Agent", "Field_Name");
                    Click(d, "btnOK_Click");
                });
                // The New click opens the dialog answered above; both records are saved, giving 4
                // rows in the table and in the reloaded grid.
                Click(sheet, "btnNew_Click");
                Assert.Equal(4, RowCount(tbl, ""));
                Assert.Equal(4, sheet.DataGridView1.Rows.Count);

                // Batch edit two records: only the field changed on the empty form is written.
                var keys = new ArrayList();
                keys.Add(tbl.KeyIDByFilter("Field_Name = 'Status'"));
                keys.Add(tbl.KeyIDByFilter("Field_Name = 'Region'"));
                Answer<fEdit>(d =>
                {
                    var flds = (ctrlFlds)d.pnlFlds.Controls[0];
                    // Only Table_Name is set on the batch form; the fields left empty are not
                    // written to the two records.
                    flds.SetFieldValue("Contacts", "Table_Name");
                    Click(d, "btnOK_Click");
                });
                Assert.True(tbl.BatchEditRecord(keys, false));
                Assert.Equal(2, RowCount(tbl, "Table_Name = 'Contacts'"));
                Assert.Equal(1, RowCount(tbl, "Table_Name = 'Contacts' AND Field_Name = 'Region'"));
                // Both records become Contacts and keep their own Field_Name, and the two Invoices
                // rows stay as they were.
                Assert.Equal(2, RowCount(tbl, "Table_Name = 'Invoices'"));
                // The batch edit also works out the navigator value again: Contacts plus Region
                // gives "Contacts - Region".
                Assert.Equal("Contacts - Region", tbl.ReadDataRow(keys[1].ToString(), "", "", false)["System_Lookups_ID"].ToString());
            }
            finally
            {
                tbl.CloseObject();
            }
        }

        [Fact]
        public void Worksheet_UserFilterIsClearedAndReplaced()
        {
            objTbl tbl = NewLookupsTable();
            try
            {
                foreach (string f in new[] { "Status", "Region", "Agent" })
                    Assert.Equal(1, AddLookup(tbl, "Orders", f));
                foreach (string f in new[] { "City", "State" })
                    Assert.Equal(1, AddLookup(tbl, "Contacts", f));
                tbl.OpenWorksheet();
                Application.DoEvents();
                ctrlSheet sheet = tbl._sheet;
                // Each call sets the filter text through the dialog's non-public txtWhere field
                // and accepts it, after the callback is set up before the menu click that shows
                // the dialog.
                Action<string> editUserFilter = text =>
                {
                    Answer<dlgFilterMini>(d =>
                    {
                        ((TextBox)typeof(dlgFilterMini).GetField("txtWhere", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d)).Text = text;
                        d.DialogResult = DialogResult.OK;
                    });
                    Click(sheet, "miUserFilter_Click");
                };
                editUserFilter("Table_Name = 'Orders'");
                // Three of the five rows are Orders rows and two are Contacts rows.
                Assert.Equal(3, sheet.DataGridView1.Rows.Count);

                // Clear User Filter shows every row; a filter set afterwards still applies.
                Click(sheet, "miUserFilterClear_Click");
                // After Clear User Filter all 5 rows show, and a new Contacts filter then shows 2.
                Assert.Equal(5, sheet.DataGridView1.Rows.Count);
                editUserFilter("Table_Name = 'Contacts'");
                Assert.Equal(2, sheet.DataGridView1.Rows.Count);

                // An emptied filter shows every row too.
                editUserFilter("");
                Assert.Equal(5, sheet.DataGridView1.Rows.Count);
            }
            finally
            {
                tbl.CloseObject();
            }
        }

        [Fact]
        public void NavigatorColors_AreChosenSavedAndGivenToTheList()
        {
            objTbl tbl = NewLookupsTable();
            try
            {
                Assert.Equal(1, AddLookup(tbl, "Orders", "Status"));
                tbl.OpenFormPage();
                Application.DoEvents();
                int red = System.Drawing.Color.Red.ToArgb();
                Answer<dlgNavColors>(d =>
                {
                    // The chosen colours are a non-public dictionary in the dialog keyed by field
                    // value; mapping "Yes" to red and accepting stores them.
                    var colors = (System.Collections.Generic.Dictionary<string, System.Drawing.Color>)typeof(dlgNavColors)
                        .GetField("_colors", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d);
                    colors["Yes"] = System.Drawing.Color.Red;
                    d.DialogResult = DialogResult.OK;
                });
                Click(tbl._fPage, "miNavColors_Click");
                // The stored preferences hold the colour field IsActive, the value "Yes" and red
                // as its ARGB integer in text.
                Assert.Equal("IsActive", gPrefs.UserPrefRead("System_Lookups", "ColorFieldSelected", false));
                Assert.Equal("Yes", gPrefs.UserPrefRead("System_Lookups", "ColorFieldValues", false));
                Assert.Equal(red.ToString(), gPrefs.UserPrefRead("System_Lookups", "ColorDisplayValues", false));
                // ColorByText gives the saved record's navigator item the red brush, the colour
                // stored for "Yes".
                var brush = (System.Drawing.SolidBrush)Call(tbl._cNav, "ColorByText", "Orders - Status");
                Assert.Equal(red, brush.Color.ToArgb());

                // Custom Field Color: the checked fields get the chosen colour.
                Answer<dlgChkListbox>(d =>
                {
                    var clb = (CheckedListBox)d.Controls.Find("CheckedListBox1", true)[0];
                    // List items are a caption followed by the field name in parentheses; that
                    // full text is what the preference stores.
                    clb.SetItemChecked(clb.Items.IndexOf("Reference No. (Reference_No)"), true);
                    typeof(dlgChkListbox).GetField("_customColor", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(d, System.Drawing.Color.Red);
                    // The colour is set through the non-public _customColor field and
                    // ValidateCheckListSelection is called to accept the choice.
                    Call(d, "ValidateCheckListSelection");
                });
                Click(tbl._fPage, "miColorFields_Click");
                // Red is stored as ARGB text, the checked item as its caption text, and the form
                // gets Reference_No in its coloured fields together with that colour.
                Assert.Equal(red.ToString(), gPrefs.UserPrefRead("System_Lookups", "CustomFieldColor", false));
                Assert.Equal("Reference No. (Reference_No)", gPrefs.UserPrefRead("System_Lookups", "CustomColoredFields", false));
                Assert.Contains("Reference_No", tbl._cFlds._coloredFields);
                Assert.Equal(red, tbl._cFlds._colorCustomFields.ToArgb());

                // Toggle Field Names shows the field names in place of the captions, and back.
                Click(tbl._fPage, "miToggleFieldNames_Click");
                Assert.Equal("IsActive", tbl._cFlds.FindMyControl("IsActive").Text);
                Click(tbl._fPage, "miToggleFieldNames_Click");
                Assert.Equal("Record Is Active", tbl._cFlds.FindMyControl("IsActive").Text);
            }
            finally
            {
                // The colour preferences are emptied in finally so later pages of this table start
                // without them.
                gPrefs.UserPrefSave("System_Lookups", "CustomFieldColor", "", false);
                gPrefs.UserPrefSave("System_Lookups", "CustomColoredFields", "", false);
                gPrefs.UserPrefSave("System_Lookups", "ColorFieldValues", "", false);
                gPrefs.UserPrefSave("System_Lookups", "ColorDisplayValues", "", false);
                tbl.CloseObject();
            }
        }
    }
}
