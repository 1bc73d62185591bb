/*
 * Tests the record form that ctrlFlds builds from pipe-separated design lists, the worksheet
 * ctrlSheet, and two helpers it relies on: grid column statistics and image markers. The
 * attachment test at the end uses a ctrlAttach that lives on that same form. Private handlers and
 * fields are reached through reflection. Modal dialogs and message boxes are answered through the
 * Ui helpers before the call that opens them, so that call does not block. The worksheet test
 * hosts the sheet in a shown form and supplies its data through _RequestLoadData. It then checks
 * the arguments that each toolbar or menu action raises on its request events.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseCode6;
using Xunit;

namespace BaseCode6.Tests
{
    // The record form built by ctrlFlds, the worksheet (ctrlSheet) and its grid statistics.
    public class FormAndSheetTests
    {
        /// <summary>
        /// Thirteen field names; every other list passed to InitializeFieldControl gives one entry
        /// per name, in this same order.
        /// </summary>
        private const string Names = "KeyID|IsActive|IsDeleted|Client_Name|Category|Tags|Pwd|Notes|Links|Docs|Photo|Qty|Due_Date";

        /// <summary>
        /// Builds the shared test form. KeyID is the only blank entry in the list of x marks, and
        /// the first test finds it in pnlHidden. The control codes (chktxt, cbo-add, chklst,
        /// lst-link, att, ctrlImage, txt-mm) are what the assertions map to control types.
        /// </summary>
        private static ctrlFlds BuildForm()
        {
            var flds = new ctrlFlds();
            bool built = flds.InitializeFieldControl(
                Names,
                "System Key|Record Is Active|Marked For Deletion|Client / Category||Tags|Password|Notes|Links|Documents|Photo|Quantity|Due Date",
                "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|TEXT|VARCHAR|TEXT|INT|VARCHAR|IMAGE|INT|DATETIME",
                "100|4|4|50|50|0|50|0|0|0|0|0|0",
                "sys|sys|sys||||pwd||||image-m|n0|d",
                "|||x|||||||||",
                "|x|x|x|x|x|x|x|x|x|x|x|x",
                "txt|chktxt|chktxt|txt|cbo-add|chklst|txt|txt-mm|lst-link|att|ctrlImage|txt|txt",
                "|||||||||||||",
                "1|1|1|1.5|0.5|1|1|1|1|1|1|0.5|0.5",
                "|1+||1+|||||||||",
                "||||||||Related Records-@b||||",
                "", 300, 0, "");
            // The remaining arguments after the design lists are passed as they stand; the tests
            // check only that the build reports success.
            Assert.True(built);
            return flds;
        }

        [Fact]
        public void FieldFormIsBuiltFromTheDesignLists()
        {
            var flds = BuildForm();

            // Hidden fields keep a value holder; visible ones get the control their code asks for.
            Assert.IsType<TextBox>(flds.pnlHidden.Controls["KeyID"]);
            Assert.IsType<CheckBox>(flds.FindMyControl("IsActive"));
            Assert.IsType<ComboBox>(flds.FindMyControl("Category"));
            // A cbo-add field also gets a button named btnAdd plus the field name.
            Assert.IsType<Button>(flds.FindMyControl("btnAddCategory"));
            Assert.IsType<CheckedListBox>(flds.FindMyControl("Tags"));
            // A chklst field also gets a btnAll plus field-name button.
            Assert.IsType<Button>(flds.FindMyControl("btnAllTags"));
            Assert.IsType<ctrlLinks>(flds.FindMyControl("Links"));
            Assert.IsType<ctrlAttach>(flds.FindMyControl("Docs"));
            Assert.IsType<ctrlImage>(flds.FindMyControl("Photo"));
            // The Links entry in the section list, "Related Records-@b", goes with this
            // lblSecLinks label.
            Assert.NotNull(flds.FindMyControl("lblSecLinks"));

            // The "pwd" format entry on Pwd gives the masked box and the two btnPwd buttons
            // checked below.
            var pwd = (TextBox)flds.FindMyControl("Pwd");
            Assert.Equal('*', pwd.PasswordChar);
            Assert.NotNull(flds.FindMyControl("btnPwdPwd"));
            Assert.NotNull(flds.FindMyControl("btnPwdCPwd"));
            Assert.True(((TextBox)flds.FindMyControl("Notes")).Multiline);

            // Groups share a row; later rows come below; the panel is as tall as its fields.
            Assert.Equal(flds.FindMyControl("IsActive").Top, flds.FindMyControl("IsDeleted").Top);
            Assert.Equal(flds.FindMyControl("Client_Name").Top, flds.FindMyControl("Category").Top);
            Assert.True(flds.FindMyControl("Category").Left > flds.FindMyControl("Client_Name").Right);
            Assert.True(flds.FindMyControl("Tags").Top > flds.FindMyControl("Client_Name").Bottom);
            Assert.True(flds.Height >= flds.FindMyControl("Due_Date").Bottom);
        }

        [Fact]
        public void FieldValuesAndLinkListsGoThroughTheForm()
        {
            var flds = BuildForm();

            flds.SetFieldValue("Yes", "IsActive");
            Assert.Equal("Yes", flds.GetFieldValue("IsActive"));
            flds.SetFieldValue("Acme", "Client_Name");
            Assert.Equal("Acme", flds.GetFieldValue("Client_Name"));

            // A cancelled colour picker leaves the field as it was.
            Ui.Answer(f => f.Modal && f.Text.Contains("Color"), f => f.DialogResult = DialogResult.Cancel);
            // The form is passed by ref; the handler registered just above cancels the modal
            // colour dialog when it appears.
            gDialogs.ShowNavigatorColorDialog(ref flds, "Client_Name", "Acme");
            Assert.Equal("Acme", flds.GetFieldValue("Client_Name"));

            flds.FillComboListBox("red|green|blue", "Tags", true, false);
            // The value is read back with ", " as its separator and in the order it was given
            // ("blue, red"), not in list order (red, green, blue).
            flds.SetFieldValue("blue; red", "Tags");
            Assert.Equal("blue, red", flds.GetFieldValue("Tags"));

            var links = (ctrlLinks)flds.FindMyControl("Links");
            // Filling replaces the list, so two items give a count of 2; add and delete then step
            // it to 3 and back to 2.
            flds.FillCtrlLinkList(new ArrayList { "Beta", "Alpha" }, "Links");
            Assert.Equal(2, links.ItemCount());
            flds.LinkListAddValue("Links", "Gamma");
            Assert.Equal(3, links.ItemCount());
            flds.LinkListDeleteValue("Links", "Alpha");
            Assert.Equal(2, links.ItemCount());

            // The link list's buttons reach the form's own event, which the table object handles.
            string clicked = "";
            // The handler receives the field name, the button name and a value; only the first two
            // are recorded.
            flds._RequestLinkListButtonClick += (field, button, value) => clicked = field + ":" + button;
            links.SetPageMode(true, true);
            // The private btnAdd_Click is invoked with a null sender, as a click would raise it.
            typeof(ctrlLinks).GetMethod("btnAdd_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(links, new object[] { null, EventArgs.Empty });
            Assert.Equal("Links:add", clicked);

            flds.CloseControl();
        }

        /// <summary>
        /// Three string-typed rows, k1 to k3, numbered 001 to 003 in Item_No; only k2 is Paid.
        /// </summary>
        private static DataTable OrdersTable()
        {
            var dt = new DataTable("Orders");
            foreach (string c in new[] { "KeyID", "IsActive", "IsDeleted", "Item_No", "Order_Name", "Paid" })
                dt.Columns.Add(c, typeof(string));
            dt.Rows.Add("k1", "Yes", "No", "001", "First", "No");
            dt.Rows.Add("k2", "Yes", "No", "002", "Second", "Yes");
            dt.Rows.Add("k3", "Yes", "No", "003", "Third", "No");
            return dt;
        }

        /// <summary>
        /// Invokes a non-public handler of the (sender, EventArgs) shape. If GetMethod finds no
        /// such method it returns null, and the Invoke call then throws NullReferenceException.
        /// </summary>
        private static object Run(object target, string method, object sender = null)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { sender, EventArgs.Empty });
        }

        [Fact]
        public void WorksheetToolbarAndMenusAskTheHostForTheirWork()
        {
            var dt = OrdersTable();
            // The byte[] Photo column is moved to ordinal 3 so the table's columns match the order
            // of the field list given to the sheet.
            dt.Columns.Add("Photo", typeof(byte[])).SetOrdinal(3);
            var form = new Form { Width = 900, Height = 500 };
            var sheet = new ctrlSheet { Dock = DockStyle.Fill };
            form.Controls.Add(sheet);
            // The sheet asks its host for data through this event; the handler hands back dt by
            // ref.
            sheet._RequestLoadData += (ref DataTable tbl, string nav, string tableName) => tbl = dt;
            // The form is shown so the grid and toolbar get handles and layout; DoEvents below
            // lets pending messages run before counting rows.
            form.Show();
            try
            {
                // Item_No is given as both the sort and the auto-number field.
                Assert.True(sheet.InitializeControl("", "", "Orders", "KeyID", "Order_Name",
                    "KeyID|IsActive|IsDeleted|Photo|Item_No|Order_Name|Paid", "Key|Active|Deleted|Photo|Item No|Name|Paid",
                    "VARCHAR|VARCHAR|VARCHAR|IMAGE|VARCHAR|VARCHAR|VARCHAR", "sys|sys|sys||||", "|x|x|x|x|x|x",
                    "txt|chktxt|chktxt|ctrlImage|txt|txt|chktxt", "Item_No ASC", "Item_No", 0));
                Application.DoEvents();
                Assert.Equal(3, sheet.DataGridView1.Rows.Count);

                // The table has an auto-number field, so the move and renumber buttons show.
                Assert.True(sheet.btnUp.Available);
                Assert.True(sheet.btnRenumber.Available);

                var grid = sheet.DataGridView1;
                grid.ClearSelection();
                // Only the first row (k1) is selected, so each action that follows works on k1.
                grid.Rows[0].Selected = true;

                // Down: swap row 1's number with row 2's.
                string swap = "";
                sheet._RequestSwapAutoNumberValues += (ref bool reload, string one, string two, bool down, string t) => swap = one + ">" + two + ":" + down;
                Run(sheet, "btnDown_Click");
                // Moving k1 down pairs it with k2, with the down flag true.
                Assert.Equal("k1>k2:True", swap);

                // Toggle Yes/No on the selected rows: the field is read back from the menu text.
                string toggled = "";
                sheet._RequestToggleYesNo += (ref bool reload, ArrayList keys, string t, string field) => toggled = field + "=" + string.Join(",", keys.Cast<string>());
                var paidToggle = sheet.mnuCols.Items.Cast<ToolStripItem>().First(i => i.Text == "Toggle 'Paid'");
                // The menu item must be the sender, because the field name is taken from its text.
                typeof(ctrlSheet).GetMethod("ToggleYesNoValue", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sheet, new object[] { paidToggle, EventArgs.Empty });
                Assert.Equal("Paid=k1", toggled);
                // The same toggle event fires with IsActive; the handler overwrites the string.
                Run(sheet, "miToggleActive_Click", sheet.miToggleActive);
                Assert.Equal("IsActive=k1", toggled);

                // Renumber passes the displayed rows in their order and the gap.
                string renumber = "";
                // The swap handler changed nothing and left reload false, so the displayed order
                // is still k1, k2, k3; miRenum5 supplies a gap of 5.
                sheet._RequestRenumberAutoNumberField += (ref bool reload, string filter, string sort, ArrayList keys, int gap, string t) => renumber = string.Join(",", keys.Cast<string>()) + " by " + gap;
                Run(sheet, "miRenum5_Click");
                Assert.Equal("k1,k2,k3 by 5", renumber);

                // Export displayed rows hands over the sheet's current filter.
                string export = "";
                sheet._RequestExportData += (string filter, string key, bool all, bool displayed, bool record) => export = filter + "|" + all + displayed + record;
                Run(sheet, "miExportDisplayed_Click");
                // The displayed export sends the sheet's filter with flags all=False,
                // displayed=True, record=False; the plain export below sends an empty filter with
                // all=True.
                Assert.Equal(sheet.CurrentFilter + "|FalseTrueFalse", export);
                Run(sheet, "miExport_Click");
                Assert.Equal("|TrueFalseFalse", export);

                // Resave with validation asks the host and reloads when it reports changes.
                bool validated = false;
                // The handler sets reload to true to act as a host that reports changes.
                sheet._RequestResaveTable += (ref bool reload, string filter, bool useValidation) => { validated = useValidation; reload = true; };
                Run(sheet, "miResaveValidate_Click");
                Assert.True(validated);

                // Back from the deleted view to the current one, the Delete button is plain again.
                Run(sheet, "miViewDeleted_Click");
                Assert.Equal("Delete/Undelete", sheet.btnDelete.Text);
                Run(sheet, "miViewCurrent_Click");
                Assert.Equal("Delete", sheet.btnDelete.Text);

                // After the user filter dialog, the default column order still restores.
                Ui.Answer<dlgFilterMini>(d => d.DialogResult = DialogResult.Cancel);
                Run(sheet, "miUserFilter_Click");
                grid.Columns["Paid"].DisplayIndex = 1;
                Ui.AnswerMessage("Restore Columns?", DialogResult.Yes);
                Ui.Call(sheet, "RestoreDefaultColumnOrder");
                // Paid was moved to index 1, and the restore brings it back to index 5, one less
                // than its position (6) in the field list.
                Assert.Equal(5, grid.Columns["Paid"].DisplayIndex);
            }
            finally
            {
                // The host form is closed even when an assertion fails.
                form.Close();
            }
        }

        [Fact]
        public void ColumnStatisticsCoverLargeValuesAndLeaveEmptyCells()
        {
            var grid = new DataGridView();
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Amount", ValueType = typeof(double) });
            grid.Rows.Add(2000000000.0);
            grid.Rows.Add(5.0);
            grid.Rows.Add(-300000000.0);
            // The fourth row is emptied so the statistics have a blank cell to skip.
            grid.Rows.Add();
            grid.Rows[3].Cells[0].Value = null;

            int count = 0;
            double total = 0, average = 0;
            object min = null, max = null;
            string formula = "@Count([Amount])";
            // By-ref parameters are written back into this array by reflection: index 1 is the
            // count, 2 the total, 3 the average, 4 the min and 5 the max.
            var args = new object[] { grid, count, total, average, min, max, formula, false };
            bool ok = (bool)typeof(mGridFunctions).GetMethod("CalculateAggregateValue", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);

            Assert.True(ok);
            // Only three rows hold values, so the empty cell is not counted.
            Assert.Equal(3, (int)args[1]);
            Assert.Equal(-300000000.0, Convert.ToDouble(args[4]));
            Assert.Equal(2000000000.0, Convert.ToDouble(args[5]));
            // The calculation leaves the empty cell unchanged.
            Assert.Null(grid.Rows[3].Cells[0].Value);
        }

        [Fact]
        public void ImageMarkersOnScreenAreNotOfferedAgain()
        {
            var img = new ctrlImage { ShowMarkers = true, Width = 400, Height = 300 };
            img.PageMode = "edit";
            // Entries are separated by '#', and the first part of each entry names the marker (3
            // and 1 here).
            img.MarkerInfo = "3|0.25|0.5#1|0.5|0.5";

            // Markers 1 and 3 are shown, so only 2 is free for the next marker.
            var free = (ArrayList)typeof(ctrlImage).GetField("_ctrList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(img);
            Assert.Equal(new[] { "2" }, free.Cast<string>().ToArray());

            // Marker 3's slot is freed; marker 1, dragged after that, is still written once.
            img.DeleteMarker("3");
            var one = (Label)img.picImage.Controls.Find("1", false)[0];
            one.Left = 100;
            // Moving the label and then invoking LabelMouseUp with the left button acts as the end
            // of a drag, which rewrites MarkerInfo.
            typeof(ctrlImage).GetMethod("LabelMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(img, new object[] { one, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            // Marker 3 is gone and marker 1 is written once, so MarkerInfo holds a single entry.
            Assert.Single(img.MarkerInfo.Split('#'));
            // Clearing MarkerInfo removes the marker labels from the picture.
            img.MarkerInfo = null;
            Assert.Empty(img.picImage.Controls.Find("1", false));
        }

        [Fact]
        public void AttachmentFieldListsTheRecordsFiles()
        {
            Ui.NewSqliteDatabase("sheettest");

            // Each run writes to a temp file with a random six-character suffix.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sheet-note-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".txt");
            System.IO.File.WriteAllText(file, "Call back on Monday.");
            Assert.True(gBase.AddAttachmentFromSourceTable(file, "Phone note", "ORDERKEY1", "Orders", "Notes", ""));

            var flds = BuildForm();
            var docs = (ctrlAttach)flds.FindMyControl("Docs");
            docs.InitializeControl("ORDERKEY1", "Orders", mData.CurrentConnectionString);
            // The ctrlAttach on the form is pointed at the same key and table, so it finds the one
            // attachment and lists it by its description.
            Assert.Equal(1, docs.Value);
            Assert.Equal("Phone note", docs.lst.Items[0].ToString());
            flds.CloseControl();
        }
    }
}
