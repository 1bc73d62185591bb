/*
 * Exercises the data layer end to end against throwaway databases in the temp folder, one fresh
 * folder per test so runs never share files. NewFolder, NewSQLite and NewBDF build the store, Fill
 * creates the shared Things table with five known rows, and Read reads it back typed by the same
 * field lists, so most tests reduce to checking counts and values derived from those five rows.
 * Tests that rely on mData's static current connection or database type swap it in and restore it
 * in a finally block so later tests see the old values. Dialog tests queue their answers through
 * the Ui helpers before calling the method that shows the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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
    /// The data layer: SQLite and BDF databases through gData/mData (create, read, save, update,
    /// delete), connection-string types, SELECT TOP, replication, backup zips, export, import
    /// mapping, the @ query prompt and the new application database.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// Names, Types and Lens are parallel pipe lists: entry n of each describes the same
        /// column, so a column added to one must be added to all three. There are eleven entries,
        /// which is the field count Crud expects back from ReadFieldNames.
        /// </summary>
        private const string Names = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Name|Amount|Qty|Born|Notes";
        private const string Types = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|DECIMAL|INT|DATETIME|TEXT";
        /// <summary>
        /// Only VARCHAR columns get a length here; every other type carries 0.
        /// </summary>
        private const string Lens = "100|4|4|4|50|0|50|0|0|0|0";

        private static string NewFolder(string name)
        {
            // The eight-character Guid suffix keeps repeated or parallel runs of the same test
            // from landing in one folder.
            string dir = Path.Combine(Path.GetTempPath(), "datatests", name + "_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static string NewSQLite(string dir, string name = "shop.sqlite")
        {
            // The result is used directly as a connection string; the SQLite test expects it to
            // begin with "Data Source=".
            return gDataSQLite.ValidateDatabase(Path.Combine(dir, name), true);
        }

        private static string NewBDF(string dir)
        {
            string bdf = Path.Combine(dir, "shop.bdf");
            // The BDF database must exist before its connection string is built. The returned
            // string is a folder path ending in "_Data" and a separator, so a table folder is
            // reached by appending the table name.
            Assert.True(gDataBDF.BDFCreateDatabase(bdf, true, false));
            return mData.CreateConnectionString(bdf, "", "", false, false, false, true);
        }

        private static DataTable Read(string conn, string qry, int rows = 0)
        {
            // Every read uses the fixed Names and Types so columns come back with the same types.
            // A rows value of 0 returns all rows, while a positive value caps the count.
            return gData.ReadDataTable(conn, qry, "", "Things", "", Names, Types, "", "", rows, false);
        }

        /// <summary>Creates the table and adds KEY1..KEY5 through gData.SaveDataRow.</summary>
        private static void Fill(string conn)
        {
            // upd receives ValidateTable's by-ref flag and is not checked afterwards.
            bool upd = false;
            // The final true lets ValidateTable build Things from the three lists; the empty-table
            // check below proves each test starts from a new table.
            Assert.True(gData.ValidateTable(ref upd, conn, "Things", Names, Types, Lens, true));
            Assert.True(gData.TableExists(conn, "Things"));
            DataTable dt = Read(conn, "SELECT * FROM Things");
            Assert.Equal(0, dt.Rows.Count);
            // For row i, Qty is i and Amount is i × 1.5, so KEY3 has Amount 4.5 and "Qty > 2"
            // matches KEY3, KEY4 and KEY5.
            for (int i = 1; i <= 5; i++)
            {
                DataRow r = dt.NewRow();
                // Defaults go in first so the test's own KeyID and values set afterwards take
                // precedence. The system columns such as EditDate are not set here, so they come
                // from this call or the save.
                mData.AddSystemDefaultsToDataRow(ref r);
                r["KeyID"] = "KEY" + i;
                r["Name"] = "Name " + i;
                r["Amount"] = i * 1.5m;
                r["Qty"] = i;
                r["Born"] = new DateTime(2000, 1, i);
                // The embedded CRLF checks that multi-line text survives saving, replication and
                // reading back.
                r["Notes"] = "line1\r\nline2";
                dt.Rows.Add(r);
                // The row joins dt before saving, and the true flag saves it as a new row; the
                // call must report exactly one affected row.
                Assert.Equal(1, gData.SaveDataRow(ref r, conn, "Things", Names, Types, true, false));
            }
        }

        private static void Crud(string conn)
        {
            Fill(conn);
            // Three rows come back: KEY3 to KEY5 have Qty above 2.
            DataTable dt = Read(conn, "SELECT * FROM Things WHERE Qty > 2");
            Assert.Equal(3, dt.Rows.Count);
            DataRow u = dt.Select("KeyID = 'KEY3'")[0];
            u["Name"] = "Changed";
            // The false flag saves KEY3 as an update of the existing row, not as an insert.
            Assert.Equal(1, gData.SaveDataRow(ref u, conn, "Things", Names, Types, false, false));
            DataRow back = Read(conn, "SELECT * FROM Things WHERE KeyID = 'KEY3'").Rows[0];
            Assert.Equal("Changed", back["Name"].ToString());
            // Notes and Amount are read back to confirm that the update left the columns it did
            // not touch unchanged.
            Assert.Equal("line1\r\nline2", back["Notes"].ToString());
            Assert.Equal(4.5m, Convert.ToDecimal(back["Amount"]));
            // Two delete paths are covered, first by condition and then by raw SQL, leaving 5 − 2
            // = 3 rows.
            Assert.True(gData.DeleteByQueryOrKey(conn, "Things", "KeyID = 'KEY1'", "", false, false) > 0);
            Assert.True(gData.ExecuteUpdateQuery(conn, "DELETE FROM Things WHERE KeyID = 'KEY2'", false, false) > 0);
            Assert.Equal(3, Read(conn, "SELECT * FROM Things").Rows.Count);
            Assert.Contains("Things", gData.ReadTableNames(conn).ToArray());
            // ReadFieldNames returns a two-dimensional array with one row per field, so its first
            // dimension equals the eleven names.
            Assert.Equal(11, ((object[,])gData.ReadFieldNames(conn, "Things", true)).GetLength(0));
            Assert.True(gData.DeleteTable(conn, "", "Things"));
            Assert.False(gData.TableExists(conn, "Things"));
        }

        [Fact]
        public void SQLite_CreateReadSaveUpdateDelete()
        {
            string conn = NewSQLite(NewFolder("sqlite"));
            Assert.StartsWith("Data Source=", conn);
            Crud(conn);
        }

        [Fact]
        public void SchemaTypes_Int64IsBigintAndTimeIsADate()
        {
            // A long (Int64) column must be reported as BIGINT.
            var dt = new DataTable("Big");
            dt.Columns.Add("Serial", typeof(long));
            string names = "", types = "", lens = "";
            Assert.True(mData.ReadSchemaFromTable(ref dt, ref names, ref types, ref lens));
            Assert.Equal("BIGINT", types);
            string conn = NewSQLite(NewFolder("times"));
            // The check is ">= 0" because a CREATE TABLE can affect no rows.
            Assert.True(gData.ExecuteUpdateQuery(conn, "CREATE TABLE Shifts (KeyID VARCHAR(50), Starts TIME)", false, false) >= 0);
            // Row 1 is the second field, Starts; column 2 holds its type. A TIME column is
            // expected to read back as DATETIME.
            Assert.Equal("DATETIME", ((object[,])gData.ReadFieldNames(conn, "Shifts", true))[1, 2]);
            Assert.Equal("DATETIME", gDataBDF.TranslateSystemTypeToCustom("TIME"));
        }

        [Fact]
        public void Schema_TableNamesFromALowercaseQuery_AndGridColumnsAfterABlankHeader()
        {
            var dt = new DataTable("Big");
            dt.Columns.Add("Serial", typeof(long));
            string names = "", types = "", lens = "";
            // With a query and the true flag, field names are qualified as Table.Column, and the
            // lowercase "from" must still give the table name.
            Assert.True(mData.ReadSchemaFromTable(ref dt, ref names, ref types, ref lens, "select * from Big", true));
            Assert.Equal("Big.Serial", names);
            // Bracketed names and an unnamed computed column in the select list must still be
            // accepted.
            Assert.True(mData.ReadSchemaFromTable(ref dt, ref names, ref types, ref lens, "select [Big].[Serial], 1 from [Big]", true));

            // A one-based 2×3 array mimics a worksheet range: row 1 is the header row and its
            // first cell is left blank. The expected result is that Name and City still become
            // columns and row 2 becomes the first data row.
            var grid = (object[,])Array.CreateInstance(typeof(object), new[] { 2, 3 }, new[] { 1, 1 });
            grid[1, 2] = "Name";
            grid[1, 3] = "City";
            grid[2, 1] = "x";
            grid[2, 2] = "Ann";
            grid[2, 3] = "Oslo";
            DataTable people = mData.ConvertDataArrayToTable(ref grid, "People", false);
            Assert.Equal("Ann", people.Rows[0]["Name"]);
            Assert.Equal("Oslo", people.Rows[0]["City"]);
        }

        [Fact]
        public void BDF_CreateReadSaveUpdateDelete()
        {
            string conn = NewBDF(NewFolder("bdf"));
            // BDF connection strings are folders ending in "_Data" and the directory separator.
            Assert.EndsWith("_Data" + Path.DirectorySeparatorChar, conn);
            Crud(conn);
        }

        [Fact]
        public void BDF_SortsWithOrWithoutAFilter_AndSavesARowByItsOwnColumns()
        {
            string conn = NewBDF(NewFolder("bdfsort"));
            Fill(conn);
            // With both a WHERE and an ORDER BY clause, KEY5, KEY4 and KEY3 are expected in
            // descending Qty order.
            DataTable dt = Read(conn, "SELECT * FROM Things WHERE Qty > 2 ORDER BY Qty DESC");
            Assert.Equal("KEY5,KEY4,KEY3", string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["KeyID"])));
            // Here the sort is passed as a separate argument with no filter in the query, so all
            // five rows come back in descending order.
            dt = gData.ReadDataTable(conn, "SELECT * FROM Things", "", "Things", "", Names, Types, "", "Qty DESC", 0, false);
            Assert.Equal("KEY5,KEY4,KEY3,KEY2,KEY1", string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["KeyID"])));

            // Row 0 of the sorted table is KEY5, which is why the read-back below selects KEY5.
            DataRow row = dt.Rows[0];
            row["Name"] = "Saved alone";
            // BDFSaveDataRow gets no name or type lists, so it must work out the columns from the
            // row itself.
            Assert.Equal(1, gDataBDF.BDFSaveDataRow(ref row, conn, "Things"));
            Assert.Equal("Saved alone", Read(conn, "SELECT * FROM Things WHERE KeyID = 'KEY5'").Rows[0]["Name"].ToString());
        }

        [Fact]
        public void ConnectionStringTypes()
        {
            string dir = NewFolder("types");
            string sq = NewSQLite(dir);
            string bdf = NewBDF(dir);
            // Both the SQLite and the BDF connection strings made above must be recognised by
            // their form.
            Assert.Equal(mData.FileTypeSQLite, mData.DatabaseTypeFromConnectionString(ref sq, false));
            Assert.Equal(mData.FileTypeBDF, mData.DatabaseTypeFromConnectionString(ref bdf, false));
            // A server and database joined by SQL_DELIM is recognised as SQL Server, and an .mdb
            // extension as Access.
            string p = "srv" + mData.SQL_DELIM + "db";
            Assert.Equal(mData.FileTypeSQL, mData.DatabaseTypeFromPath(ref p));
            p = "x.mdb";
            Assert.Equal(mData.FileTypeAccess, mData.DatabaseTypeFromPath(ref p));
            // A SQLEXPRESS instance in the Data Source gives FileTypeSQLEXP, not plain
            // FileTypeSQL.
            string sqlConn = "Provider=SQLOLEDB;Data Source=SRV\\SQLEXPRESS;Initial Catalog=Sales";
            Assert.Equal(mData.FileTypeSQLEXP, mData.DatabaseTypeFromConnectionString(ref sqlConn, false));
            // A missing SQLite file gives no connection unless it is a new database.
            Assert.Equal("", gDataSQLite.CreateConnectionString(Path.Combine(dir, "none.sqlite")));
        }

        [Fact]
        public void SqlServerPrompt_ContinueAndCancelCloseIt()
        {
            // These by-ref values receive what the dialog returns; winAuth starts true.
            string server = "", db = "", login = "", pwd = "";
            bool winAuth = true;
            var dlg = new dlgSQLBrowse();
            // The callback is queued before PromptForServerInfo shows the dialog. It fills the
            // server and database boxes and invokes the private OK handler by name.
            Answer<dlgSQLBrowse>(d => { d.cboServer.Text = "localhost"; d.cboDatabases.Text = "Sales"; Click(d, "btnOK_Click"); });
            Assert.True(dlg.PromptForServerInfo(ref server, ref db, ref login, ref pwd, ref winAuth, true, new ArrayList(), new ArrayList()));
            Assert.Equal("localhost", server);
            Assert.Equal("Sales", db);
            // After OK the prompt returns true, passes the typed values back, and leaves the
            // dialog hidden.
            Assert.False(dlg.Visible);

            dlg = new dlgSQLBrowse();
            // A fresh dialog answered with Cancel must return false and also end up hidden.
            Answer<dlgSQLBrowse>(d => Click(d, "btnCancel_Click"));
            Assert.False(dlg.PromptForServerInfo(ref server, ref db, ref login, ref pwd, ref winAuth, true, new ArrayList(), new ArrayList()));
            Assert.False(dlg.Visible);
        }

        [Fact]
        public void SelectTopAndRowLimitOnSQLite()
        {
            // TOP n is removed from the select list and added as a trailing LIMIT n, and the final
            // semicolon is dropped; a query without TOP passes through unchanged.
            Assert.Equal("SELECT a, b FROM t WHERE x = 1 LIMIT 10", gDataSQLite.TranslateTopToLimit("SELECT TOP 10 a, b FROM t WHERE x = 1;"));
            Assert.Equal("SELECT a FROM t", gDataSQLite.TranslateTopToLimit("SELECT a FROM t"));
            string conn = NewSQLite(NewFolder("top"));
            Fill(conn);
            // TOP used in a query passed through Read still limits SQLite to 2 rows, and the
            // row-limit argument alone caps the result at 3.
            Assert.Equal(2, Read(conn, "SELECT TOP 2 * FROM Things ORDER BY KeyID").Rows.Count);
            Assert.Equal(3, Read(conn, "SELECT * FROM Things", 3).Rows.Count);
            // AddTOPNumberToQuery works in the opposite direction, inserting TOP n directly after
            // SELECT.
            Assert.Equal("SELECT TOP 50 a FROM t", mData.AddTOPNumberToQuery("SELECT a FROM t", 50));
        }

        [Fact]
        public void UpdateQueriesUseParameters()
        {
            // SQLite queries use named @Field parameters, and the INSERT form ignores the
            // condition. The OLE DB form uses positional "?" marks, so parameter values must
            // follow field order.
            Assert.Equal("INSERT INTO T (A, B) VALUES (@A, @B);", gDataSQLite.CreateUpdateQuery("", "T", "A|B", true));
            Assert.Equal("UPDATE T SET A = @A, B = @B WHERE KeyID = 'x'", gDataSQLite.CreateUpdateQuery("KeyID = 'x'", "T", "A|B", false));
            Assert.Equal("UPDATE T SET A = ?, B = ? WHERE K = 1", gDataOLEDB.CreateUpdateQuery("K = 1", "T", "A|B", false));
            // A whole-table update on SQLite is matched row by row on the key.
            string conn = NewSQLite(NewFolder("upd"));
            Fill(conn);
            DataTable dt = Read(conn, "SELECT * FROM Things");
            foreach (DataRow r in dt.Rows)
            {
                r["Name"] = "N-" + r["KeyID"];
            }
            // Passing "KeyID" as the key lets each of the five changed rows match its stored row,
            // so all five are updated.
            Assert.Equal(5, gData.SaveDataTable(ref dt, conn, "Things", Names, Types, false, false, "KeyID", ""));
            Assert.Equal("N-KEY4", Read(conn, "SELECT * FROM Things WHERE KeyID = 'KEY4'").Rows[0]["Name"].ToString());
        }

        [Fact]
        public void ReplicationNewAndMerge()
        {
            string dir = NewFolder("rep");
            string sq = Path.Combine(dir, "src.sqlite");
            // ReplicateDatabases takes source and target paths by ref and returns the number of
            // rows copied as a long.
            string conn = gDataSQLite.ValidateDatabase(sq, true);
            Fill(conn);
            // SQLite -> new BDF -> new SQLite keeps every row and value.
            string bdf = Path.Combine(dir, "bdf", "copy.bdf");
            Directory.CreateDirectory(Path.GetDirectoryName(bdf));
            gDataBDF.BDFCreateDatabase(bdf, true, false);
            string src = sq, trg = bdf;
            // The filter "Qty > 0" matches all five rows, so the copy to BDF counts 5. The full
            // copies pass true as the fifth argument and the merge passes false.
            Assert.Equal(5L, mData.ReplicateDatabases(ref src, ref trg, true, "Qty > 0", true, null, "", "", false, false));
            string sq2 = Path.Combine(dir, "back.sqlite");
            src = bdf; trg = sq2;
            // Limiting the copy back to the Things table still moves all five rows.
            Assert.Equal(5L, mData.ReplicateDatabases(ref src, ref trg, true, "", true, new[] { "Things" }, "", "", false, false));
            string conn2 = mData.CreateConnectionString(sq2);
            Assert.Equal("line1\r\nline2", Read(conn2, "SELECT * FROM Things WHERE KeyID = 'KEY3'").Rows[0]["Notes"].ToString());
            // Merge: a newer edit replaces the target's row, a new key is added, the rest stay.
            DataRow r = Read(conn, "SELECT * FROM Things WHERE KeyID = 'KEY4'").Rows[0];
            r["Name"] = "Newer";
            // Adding 1 to EditDate makes the source KEY4 newer than the target's copy, so the
            // merge takes it.
            r["EditDate"] = Convert.ToDouble(r["EditDate"]) + 1;
            gData.SaveDataRow(ref r, conn, "Things", Names, Types, false, false);
            DataRow n = r.Table.NewRow();
            mData.AddSystemDefaultsToDataRow(ref n);
            n["KeyID"] = "KEY9";
            gData.SaveDataRow(ref n, conn, "Things", Names, Types, true, false);
            src = sq; trg = sq2;
            // The merge counts 2: KEY4 replaced and KEY9 added. The target then holds the original
            // five plus KEY9, six rows.
            Assert.Equal(2L, mData.ReplicateDatabases(ref src, ref trg, true, "", false, new[] { "Things" }, "", "", false, false));
            Assert.Equal("Newer", Read(conn2, "SELECT * FROM Things WHERE KeyID = 'KEY4'").Rows[0]["Name"].ToString());
            Assert.Equal(6, Read(conn2, "SELECT * FROM Things").Rows.Count);
        }

        [Fact]
        public void BackupZipOfATableFolderRestores()
        {
            string dir = NewFolder("zip");
            string conn = NewBDF(dir);
            Fill(conn);
            string zip = Path.Combine(dir, "Things.zip");
            // The connection string ends in a separator, so appending "Things" gives that table's
            // folder, which is zipped with the shared package password.
            Assert.True(gFileZip.CompressFolder(conn + "Things", zip, mData._RepPkgPassword));
            string restored = Path.Combine(dir, "restore", "shop.bdf");
            Directory.CreateDirectory(Path.GetDirectoryName(restored));
            gDataBDF.BDFCreateDatabase(restored, true, false);
            string rconn = gDataBDF.BDFCreateConnectionString(restored);
            // The restore target needs the trailing separator to address the table folder inside
            // the new database.
            Assert.True(gFileZip.UncompressFolder(zip, rconn + "Things" + Path.DirectorySeparatorChar, mData._RepPkgPassword));
            // Empty name and type lists make the reader take the schema from the restored table.
            Assert.Equal(5, gData.ReadDataTable(rconn, "SELECT * FROM Things", "", "Things", "", "", "", "", "", 0, false).Rows.Count);
        }

        [Fact]
        public void ExportCsvAndXml()
        {
            string dir = NewFolder("export");
            string conn = NewSQLite(dir);
            Fill(conn);
            DataTable dt = Read(conn, "SELECT * FROM Things");
            string csv = Path.Combine(dir, "things.csv");
            // The export returns the row count. The file must have 6 lines, a header plus five
            // rows, so the CRLF inside Notes must not be written as raw line breaks.
            Assert.Equal(5, gExport.DataExportFromTable(ref dt, "", "Things", Names, Types, Lens, mData.FileTypeCSV, csv, false, true, false));
            Assert.Equal(6, File.ReadAllLines(csv).Length);
            Assert.StartsWith("KeyID,IsActive", File.ReadAllLines(csv)[0]);
            // A second export to the same path replaces the file.
            Assert.Equal(5, gExport.DataExportFromTable(ref dt, "", "Things", Names, Types, Lens, mData.FileTypeCSV, csv, false, true, false));
            Assert.Equal(6, File.ReadAllLines(csv).Length);
            string xml = Path.Combine(dir, "things.xml");
            Assert.Equal(5, gExport.DataExportFromTable(ref dt, "", "Things", Names, Types, Lens, mData.FileTypeXML, xml, false, true, false));
            // Reading the XML back into a DataSet must give a "Things" table with all five rows.
            DataSet ds = new DataSet();
            ds.ReadXml(xml);
            Assert.Equal(5, ds.Tables["Things"].Rows.Count);
            // The extension comes back as a file-dialog pattern such as "*.xml".
            Assert.Equal("*.xml", gExport.FileExtensionByExportType(mData.FileTypeXML));
            Assert.Equal("*.mdb", gExport.FileExtensionByExportType(mData.FileTypeAccess));
        }

        [Fact]
        public void ImportMappingCopiesAndMergesByKey()
        {
            // An underscore in the requested name must match a bracketed source name that has a
            // space.
            Assert.Equal("[Full Name]", dlgImport.FindSourceByName("Full_Name", new[] { "City", "[Full Name]" }));
            // ReadMappings splits "target = source" pairs on the pipe and keys them by target.
            Assert.Equal("City", dlgImport.ReadMappings("Name = [Full Name]|City = City")["City"]);
            DataTable targ = new DataTable("Things");
            targ.Columns.Add("KeyID");
            targ.Columns.Add("Name");
            targ.Columns.Add("Qty", typeof(int));
            targ.Columns.Add("City");
            targ.Rows.Add("K1", "Old", 1, "Paris");
            DataTable src = new DataTable("Src");
            src.Columns.Add("Key");
            src.Columns.Add("Full Name");
            src.Columns.Add("Count", typeof(int));
            src.Rows.Add("K1", "Replaced", 5);
            src.Rows.Add("", "New", 7);
            int dup = 0;
            // Source row K1 matches an existing KeyID, so it updates that row and counts one
            // duplicate. The row with a blank key is added as a new row; both count toward n = 2.
            int n = gImport.CopyDataByFieldMaps(ref src, ref targ, ref dup, "KeyID = Key|Name = [Full Name]|Qty = Count", "KeyID");
            Assert.Equal(2, n);
            Assert.Equal(1, dup);
            Assert.Equal(2, targ.Rows.Count);
            Assert.Equal("Replaced", targ.Select("KeyID = 'K1'")[0]["Name"]);
            // A column that is not mapped keeps its value in the updated row.
            Assert.Equal("Paris", targ.Select("KeyID = 'K1'")[0]["City"]);
        }

        [Fact]
        public void QueryPromptFillsParameters()
        {
            // A quoted '@USERKEYID' is still a parameter, but the @ inside the mail address is
            // not. Names come back without the @, in order of appearance.
            string q = "SELECT * FROM T WHERE Name = @Name AND Owner = '@USERKEYID' AND Mail = 'a@b.com' AND D >= @Start AND N > @Num";
            Assert.Equal(new[] { "Name", "USERKEYID", "Start", "Num" }, dlgQryPrompt.ReadQueryParameters(q).ToArray());
            var v = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "Name", "O'Neil" }, { "USERKEYID", "U1" }, { "Start", "3/5/2024" }, { "Num", "12.5" } };
            // Text is quoted with apostrophes doubled, the number is left bare, and for SQLite the
            // date becomes a quoted year-month-day string.
            Assert.Equal("SELECT * FROM T WHERE Name = 'O''Neil' AND Owner = 'U1' AND Mail = 'a@b.com' AND D >= '2024-03-05' AND N > 12.5",
                dlgQryPrompt.ReplaceQueryParameters(q, v, mData.FileTypeSQLite));
            // For BDF the same date parameter is written between # marks instead.
            Assert.Contains("D >= #3/5/2024#", dlgQryPrompt.ReplaceQueryParameters(q, v, mData.FileTypeBDF));
            // CreateCondition brackets the field name and uses # marks for a BDF DATETIME value.
            Assert.Equal("[Born] >= #3/5/2024#", dlgFilterMini.CreateCondition("Born", "DATETIME", ">=", "3/5/2024", mData.FileTypeBDF, true));
            // A query without parameters runs as it is.
            string plain = "SELECT * FROM T WHERE Mail = 'a@b.com'";
            // With no parameters to fill, the prompt returns true and leaves the query text
            // unchanged.
            Assert.True(new dlgQryPrompt().PromptUserWithQuery(ref plain, "", mData.FileTypeSQLite));
            Assert.Equal("SELECT * FROM T WHERE Mail = 'a@b.com'", plain);
        }

        [Fact]
        public void NewApplicationDatabaseHasEveryTable()
        {
            string dir = NewFolder("appdb");
            string sq = Path.Combine(dir, "app.sqlite");
            string conn = "";
            // ValidateDatabase returns the path and fills conn by ref, creating the application
            // tables such as Contacts.
            Assert.Equal(sq, mData.ValidateDatabase(ref conn, sq, true, "", gDataSQLite.SQLite_DBPassword, false));
            Assert.True(gData.ReadTableNames(conn).Contains("Contacts"));
            Assert.True(mData.ValidateIsAppDatabase(mData.CreateConnectionString(sq), false));
            string bdf = Path.Combine(dir, "b", "app.bdf");
            Directory.CreateDirectory(Path.GetDirectoryName(bdf));
            gDataBDF.BDFCreateDatabase(bdf, true, false);
            conn = "";
            // The BDF path uses the default arguments and must also end up holding the application
            // tables, such as System_Settings.
            Assert.Equal(bdf, mData.ValidateDatabase(ref conn, bdf, true));
            Assert.True(gData.ReadTableNames(conn).Contains("System_Settings"));
            Assert.True(mData.ValidateIsAppDatabase(mData.CreateConnectionString(bdf), false));
        }

        [Fact]
        public void MetaDataBackupIsAccessOnlyAndKeepsTheCurrentTables()
        {
            string dir = NewFolder("meta");
            string conn = NewSQLite(dir);
            Fill(conn);
            string mdb = Path.Combine(dir, "backup.mdb");
            // An empty file stands at the backup path so restore has a file to open.
            File.WriteAllText(mdb, "");
            // No OLE DB provider here: an Access file gives no connection string, so nothing reaches OLE DB.
            Assert.Equal("", mData.CreateConnectionString(mdb));
            string oldConn = mData.CurrentConnectionString;
            // BackupSystemTablesToAccess works on the static current connection, so it is pointed
            // at this test's database and restored in finally.
            mData.CurrentConnectionString = conn;
            try
            {
                ArrayList tables = new ArrayList { "Things" };
                // Restore stops before the current tables are emptied; Backup has no starter database.
                Assert.Equal(0L, gData.BackupSystemTablesToAccess(tables, mdb, false, true, false));
                Assert.Equal(0L, gData.BackupSystemTablesToAccess(tables, Path.Combine(dir, "new.mdb"), true, false, false));
                Assert.Equal(5, Read(conn, "SELECT * FROM Things").Rows.Count);
            }
            finally
            {
                mData.CurrentConnectionString = oldConn;
            }
        }

        [Fact]
        public void DeDuplicateMarksTheNewerCopy()
        {
            string conn = NewSQLite(NewFolder("dedup"));
            Fill(conn);
            DataRow r = Read(conn, "SELECT * FROM Things WHERE KeyID = 'KEY2'").Rows[0];
            DataRow copy = r.Table.NewRow();
            // The copy takes every value from KEY2, then gets a new key and a later EditDate, so
            // it matches KEY2 on Name and Qty and is the newer of the two.
            copy.ItemArray = r.ItemArray;
            copy["KeyID"] = "KEY2B";
            copy["EditDate"] = Convert.ToDouble(r["EditDate"]) + 1;
            gData.SaveDataRow(ref copy, conn, "Things", Names, Types, true, false);
            DataTable dt = Read(conn, "SELECT * FROM Things");
            ArrayList keep = null;
            // With "EditDate ASC" the older row of each group is kept, so only KEY2B is listed for
            // removal; keep is passed null by ref.
            ArrayList remove = mData.DeDuplicateTable(ref dt, ref keep, "Name|Qty", "KeyID", "EditDate ASC", false);
            Assert.Equal(new object[] { "KEY2B" }, remove.ToArray());
            // Rows whose compared field is empty (null) form a group of their own.
            DataTable blanks = new DataTable("Things");
            blanks.Columns.Add("KeyID");
            blanks.Columns.Add("Name");
            blanks.Columns.Add("EditDate", typeof(double));
            blanks.Rows.Add("B1", null, 1.0);
            blanks.Rows.Add("B2", null, 2.0);
            blanks.Rows.Add("B3", "Ann", 3.0);
            // B1 and B2 both have a null Name and form one group, so the newer B2 is removed. The
            // row count of 2 shows that the rows are also taken out of the table passed in.
            remove = mData.DeDuplicateTable(ref blanks, ref keep, "Name", "KeyID", "EditDate ASC", false);
            Assert.Equal(new object[] { "B2" }, remove.ToArray());
            Assert.Equal(2, blanks.Rows.Count);
        }

        [Fact]
        public void PurgeDeletedDataAndDeleteOrphanTablesOnBDF()
        {
            string dir = NewFolder("purge");
            string bdf = Path.Combine(dir, "app.bdf");
            gDataBDF.BDFCreateDatabase(bdf, true, false);
            string conn = "";
            // ValidateDatabase fills conn and adds the application tables, including System_Notes.
            mData.ValidateDatabase(ref conn, bdf, true);
            Fill(conn); // "Things" is no table of the application
            const string noteNames = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|System_Notes_ID";
            const string noteTypes = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR";
            DataTable notes = gData.ReadDataTable(conn, "SELECT * FROM System_Notes", "", "System_Notes", "", noteNames, noteTypes, "", "", 0, false);
            foreach (string key in new[] { "N1", "N2" })
            {
                DataRow n = notes.NewRow();
                mData.AddSystemDefaultsToDataRow(ref n);
                n["KeyID"] = key;
                // N1 is marked as deleted and N2 is not, so the purge should leave only N2.
                n["IsDeleted"] = key == "N1" ? "Yes" : "No";
                gData.SaveDataRow(ref n, conn, "System_Notes", noteNames, noteTypes, true, false);
            }
            string oldConn = mData.CurrentConnectionString, oldType = mData.CurrentDatabaseType;
            mData.CurrentConnectionString = conn;
            // Purge and orphan deletion use the static current connection and type, so both are
            // set here and restored in finally.
            mData.CurrentDatabaseType = mData.FileTypeBDF;
            try
            {
                // The answers are queued by message title before the call, one to confirm and one
                // to close the completion message.
                AnswerMessage("Purge Data?", DialogResult.Yes);
                AnswerMessage("Purge Complete", DialogResult.OK);
                mData.PurgeDeletedRecords();
                DataTable left = gData.ReadDataTable(conn, "SELECT * FROM System_Notes", "", "System_Notes", "", noteNames, noteTypes, "", "", 0, false);
                Assert.Equal(new object[] { "N2" }, left.Rows.Cast<DataRow>().Select(x => x["KeyID"]).ToArray());
                AnswerMessage("Delete Orphan Tables?", DialogResult.Yes);
                AnswerMessage("Update Complete", DialogResult.OK);
                // Things is not one of the application's tables, so it is dropped, while
                // System_Notes stays.
                mData.DeleteOrphanTables();
                Assert.False(gData.TableExists(conn, "Things"));
                Assert.True(gData.TableExists(conn, "System_Notes"));
            }
            finally
            {
                mData.CurrentConnectionString = oldConn;
                mData.CurrentDatabaseType = oldType;
            }
        }

        [Fact]
        public void QueryResultsWorksheetShowsTheRows()
        {
            string conn = NewSQLite(NewFolder("sheet"));
            Fill(conn);
            DataTable dt = Read(conn, "SELECT KeyID, Name, Qty FROM Things");
            // ShowWorksheet returns while its form stays open, so the form is found afterwards
            // among the open forms; Last picks the newest one with that title.
            mData.ShowWorksheet(ref dt, "Things", true, "Query Results");
            baseDlg dlg = Application.OpenForms.OfType<baseDlg>().Last(f => f.Text == "Query Results");
            try
            {
                // DoEvents lets pending messages run before the grid's row count is read.
                Application.DoEvents();
                Assert.Equal(5, dlg.Controls.OfType<ctrlSheet>().Single().DataGridView1.Rows.Count);
            }
            finally
            {
                // The form is closed in finally so that it does not stay open after this test.
                dlg.Close();
            }
        }

        [Fact]
        public void MeasurementConverterResults()
        {
            dlgConverter dlg = new dlgConverter();
            // Both handlers are private, so they are reached through reflection and invoked with a
            // null sender.
            MethodInfo update = typeof(dlgConverter).GetMethod("UpdateMeasurementValues", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo calc = typeof(dlgConverter).GetMethod("CalculateConversion", BindingFlags.Instance | BindingFlags.NonPublic);
            // The order matters: the type is set first, UpdateMeasurementValues then refills the
            // unit lists, and only after that are the from and to units, the number and the
            // calculation set.
            Func<string, string, string, double, double> convert = (type, from, to, number) =>
            {
                dlg.cboType.Items.Clear();
                dlg.cboType.Items.Add(type);
                dlg.cboType.Text = type;
                update.Invoke(dlg, new object[] { null, EventArgs.Empty });
                dlg.cboFrom.Text = from;
                dlg.cboTo.Text = to;
                dlg.txtNumber.Text = number.ToString();
                calc.Invoke(dlg, new object[] { null, EventArgs.Empty });
                return double.Parse(dlg.txtResults.Text);
            };
            // For example, 2 quarts is about 1892.7 mL, inside the 1890 to 1896 range allowed for
            // rounding.
            Assert.InRange(convert("Volume", "Quart(s)", "Milliliter(s)", 2), 1890, 1896);
            Assert.InRange(convert("Volume", "Cup(s)", "Liter(s)", 4), 0.943, 0.95);
            Assert.InRange(convert("Volume", "Cubic Feet", "Fluid Ounce(s)", 1), 955, 960);
            Assert.InRange(convert("Length", "Statute Mile(s)", "Kilometer(s)", 3), 4.82, 4.83);
            Assert.InRange(convert("Weight", "Pound(s)", "Kilogram(s)", 10), 4.53, 4.54);
            // 212 °F is exactly 100 °C, so the result is compared to six decimal places.
            Assert.Equal(100.0, convert("Temperature", "Degrees Fahrenheit", "Degrees Centigrade", 212), 6);
            dlg.Dispose();
        }
    }
}
