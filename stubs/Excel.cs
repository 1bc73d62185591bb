// Stand-in for Microsoft Excel's automation object model ("Excel.Application"), which can't be
// had here: Interaction.CreateObject makes this class where there is no COM. Workbooks hold real
// cells and are read from and saved to real files: .xlsx (values, bold, dates; no formulas,
// merges or other formatting), .csv (comma), .txt (tab) and, through OpenXML, a data-set .xml.
// Setting Visible to true shows the open workbooks: each is saved (unsaved ones to a temp
// folder) and opened with the desktop's spreadsheet program when there is one. Only the
// members the program's spreadsheet code calls are here; formatting it sets that the files
// don't keep (colours, alignment, widths, borders) is accepted and not stored.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;

namespace Excel
{
    [ProgId("Excel.Application")]
    internal class Application
    {
        private bool _visible;

        public Application()
        {
            Workbooks = new Workbooks(this);
            DisplayAlerts = true;
            ScreenUpdating = true;
            AskToUpdateLinks = true;
        }

        public string Version
        {
            // Fixed value in this stub, whatever is installed, unlike Excel, which reports its own
            // installed version.
            get { return "16.0"; }
        }

        public bool DisplayAlerts { get; set; }
        public bool ScreenUpdating { get; set; }
        public bool AskToUpdateLinks { get; set; }
        public bool UserControl { get; set; }
        public Workbooks Workbooks { get; private set; }

        public Workbook ActiveWorkbook
        {
            get { return Workbooks.Count == 0 ? null : Workbooks.Active; }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (value && !_visible)
                    ShowWorkbooks();
                _visible = value;
            }
        }

        public void Quit()
        {
            Workbooks.Close();
        }

        private void ShowWorkbooks()
        {
            foreach (Workbook wb in Workbooks.List.ToList())
            {
                if (wb.FullName.Length == 0)
                {
                    string folder = Path.Combine(Path.GetTempPath(), "Excel");
                    Directory.CreateDirectory(folder);
                    wb.SaveAs(Path.Combine(folder, wb.Name + "-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx"), 51);
                }
                try
                {
                    Process.Start(new ProcessStartInfo(wb.FullName) { UseShellExecute = true });
                }
                catch (Exception)
                {
                    // No spreadsheet program to show it; the saved file stays.
                }
            }
        }
    }

    internal class Workbooks : IEnumerable
    {
        private readonly Application _app;
        private int _bookNo;
        internal readonly List<Workbook> List = new List<Workbook>();
        internal Workbook Active;

        internal Workbooks(Application app)
        {
            _app = app;
        }

        public int Count
        {
            get { return List.Count; }
        }

        [IndexerName("Item")]
        public Workbook this[object Index]
        {
            get
            {
                // A name that matches no open workbook makes First throw an
                // InvalidOperationException here, where Excel raises a COMException.
                if (Index is string name)
                    return List.First(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase));
                return List[Convert.ToInt32(Index) - 1];
            }
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }

        /// <summary>
        /// Template is ignored here, so every new book gets one blank sheet, unlike Excel, which
        /// bases the book on a template file or a sheet-type constant when one is given.
        /// </summary>
        public Workbook Add(object Template = null)
        {
            _bookNo++;
            var wb = new Workbook(this, "Book" + _bookNo);
            wb.Worksheets.Add();
            return Register(wb);
        }

        /// <summary>
        /// UpdateLinks, ReadOnly, Format and Password are ignored in this stub, unlike Excel, which
        /// applies each of them when opening.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null)
        {
            string path = Path.GetFullPath(Filename);
            var wb = new Workbook(this, Path.GetFileNameWithoutExtension(path));
            SpreadsheetFiles.Load(wb, path);
            wb.FullName = path;
            wb.FileFormat = SpreadsheetFiles.FormatOf(path);
            return Register(wb);
        }

        /// <summary>Imports an XML data file as a list (LoadOption 2, xlXmlLoadImportToList).</summary>
        public Workbook OpenXML(string Filename, object Stylesheets = null, object LoadOption = null)
        {
            string path = Path.GetFullPath(Filename);
            var wb = new Workbook(this, Path.GetFileNameWithoutExtension(path));
            SpreadsheetFiles.LoadXmlData(wb, path);
            return Register(wb);
        }

        public void Close()
        {
            foreach (Workbook wb in List.ToList())
                wb.Close(false);
        }

        private Workbook Register(Workbook wb)
        {
            List.Add(wb);
            Active = wb;
            return wb;
        }

        internal void Remove(Workbook wb)
        {
            List.Remove(wb);
            if (Active == wb)
                Active = List.LastOrDefault();
        }
    }

    internal class Workbook
    {
        private readonly Workbooks _owner;

        internal Workbook(Workbooks owner, string name)
        {
            _owner = owner;
            Name = name;
            FullName = "";
            Worksheets = new Sheets(this);
        }

        public string Name { get; internal set; }
        public string FullName { get; internal set; }
        internal int FileFormat = 51;
        public Sheets Worksheets { get; private set; }

        public Sheets Sheets
        {
            get { return Worksheets; }
        }

        public void Save()
        {
            SpreadsheetFiles.Save(this, FullName, FileFormat);
        }

        public void SaveAs(string Filename, object FileFormat = null, object Password = null, object WriteResPassword = null, object ReadOnlyRecommended = null, object CreateBackup = null)
        {
            string path = Path.GetFullPath(Filename);
            int format = FileFormat == null ? SpreadsheetFiles.FormatOf(path) : Convert.ToInt32(FileFormat);
            SpreadsheetFiles.Save(this, path, format);
            FullName = path;
            Name = Path.GetFileNameWithoutExtension(path);
            this.FileFormat = format;
        }

        /// <summary>
        /// With SaveChanges omitted the book is dropped unsaved in this stub, unlike Excel, which
        /// asks the user whether to save a changed book while DisplayAlerts is true.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null)
        {
            if (SaveChanges != null && Convert.ToBoolean(SaveChanges))
            {
                if (Filename != null)
                    SaveAs(Filename.ToString());
                else
                    Save();
            }
            _owner.Remove(this);
        }
    }

    internal class Sheets : IEnumerable
    {
        private readonly Workbook _book;
        internal readonly List<Worksheet> List = new List<Worksheet>();

        internal Sheets(Workbook book)
        {
            _book = book;
        }

        public int Count
        {
            get { return List.Count; }
        }

        [IndexerName("Item")]
        public Worksheet this[object Index]
        {
            get
            {
                // An unknown sheet name throws an ArgumentException here, where Excel raises a
                // COMException.
                if (Index is string name)
                {
                    Worksheet ws = List.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
                    if (ws == null)
                        throw new ArgumentException("No worksheet named " + name + ".");
                    return ws;
                }
                return List[Convert.ToInt32(Index) - 1];
            }
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }

        /// <summary>
        /// The new sheet always goes after the last one here, unlike Excel, which by default
        /// inserts it before the active sheet.
        /// </summary>
        public Worksheet Add()
        {
            int no = List.Count + 1;
            while (List.Any(s => s.Name == "Sheet" + no))
                no++;
            var ws = new Worksheet(this, "Sheet" + no);
            List.Add(ws);
            return ws;
        }

        internal Worksheet Add(string name)
        {
            var ws = new Worksheet(this, name);
            List.Add(ws);
            return ws;
        }

        internal void Remove(Worksheet ws)
        {
            List.Remove(ws);
        }
    }

    internal class Cell
    {
        public object Value;
        public bool Bold;
    }

    internal class Worksheet
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;
        private readonly Sheets _owner;
        private string _name;
        internal readonly Dictionary<long, Cell> Cells_ = new Dictionary<long, Cell>();
        private ListObjects _listObjects;

        internal Worksheet(Sheets owner, string name)
        {
            _owner = owner;
            _name = name;
        }

        /// <summary>Excel's rules for a sheet name: 1 to 31 characters, none of : \ / ? * [ ].</summary>
        public string Name
        {
            get { return _name; }
            set
            {
                string name = value ?? "";
                if (name.Length == 0 || name.Length > 31 || name.IndexOfAny(new[] { ':', '\\', '/', '?', '*', '[', ']' }) >= 0)
                    throw new ArgumentException("That name is not valid for a worksheet.");
                if (_owner.List.Any(s => s != this && string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)))
                    throw new ArgumentException("That name is already taken.");
                _name = name;
            }
        }

        public Range Cells
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns); }
        }

        public Range Range
        {
            get { return Cells; }
        }

        public Range Columns
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns, RangeMode.Columns); }
        }

        public Range Rows
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns, RangeMode.Rows); }
        }

        public Range UsedRange
        {
            get
            {
                if (Cells_.Count == 0)
                    return new Range(this, 1, 1, 1, 1);
                int r1 = int.MaxValue, c1 = int.MaxValue, r2 = 0, c2 = 0;
                foreach (long key in Cells_.Keys)
                {
                    int r = (int)(key / 100000), c = (int)(key % 100000);
                    r1 = Math.Min(r1, r); c1 = Math.Min(c1, c); r2 = Math.Max(r2, r); c2 = Math.Max(c2, c);
                }
                return new Range(this, r1, c1, r2, c2);
            }
        }

        public ListObjects ListObjects
        {
            get { return _listObjects ?? (_listObjects = new ListObjects(this)); }
        }

        /// <summary>
        /// Empty body in this stub, unlike Excel, which makes the sheet the selected one.
        /// </summary>
        public void Select()
        {
        }

        /// <summary>
        /// Empty body in this stub, unlike Excel, which makes this the active sheet.
        /// </summary>
        public void Activate()
        {
        }

        /// <summary>
        /// The sheet is removed without any prompt or check, so a book can be left with no sheets,
        /// unlike Excel, which asks first while DisplayAlerts is true and refuses to delete the
        /// last visible sheet.
        /// </summary>
        public void Delete()
        {
            _owner.Remove(this);
        }

        internal static long Key(int row, int col)
        {
            return (long)row * 100000 + col;
        }

        internal Cell GetCell(int row, int col, bool create)
        {
            Cell cell;
            if (!Cells_.TryGetValue(Key(row, col), out cell) && create)
            {
                cell = new Cell();
                Cells_[Key(row, col)] = cell;
            }
            return cell;
        }

        internal void SetValue(int row, int col, object value)
        {
            if (value == null || value is DBNull || (value is string s && s.Length == 0))
            {
                Cell cell = GetCell(row, col, false);
                if (cell != null)
                {
                    cell.Value = null;
                    if (!cell.Bold)
                        Cells_.Remove(Key(row, col));
                }
                return;
            }
            GetCell(row, col, true).Value = value;
        }
    }

    internal enum RangeMode
    {
        Cells,
        Rows,
        Columns
    }

    /// <summary>Range.Value, which takes an optional RangeValueDataType (10, xlRangeValueDefault).</summary>
    internal class RangeValue
    {
        internal Worksheet Sheet;
        internal int R1, C1, R2, C2;

        [IndexerName("Value")]
        public object this[int RangeValueDataType = 10]
        {
            get
            {
                if (R1 == R2 && C1 == C2)
                {
                    Cell cell = Sheet.GetCell(R1, C1, false);
                    return cell == null ? null : cell.Value;
                }
                int rows = R2 - R1 + 1, cols = C2 - C1 + 1;
                var arr = (object[,])Array.CreateInstance(typeof(object), new[] { rows, cols }, new[] { 1, 1 });
                foreach (KeyValuePair<long, Cell> kv in Sheet.Cells_)
                {
                    int r = (int)(kv.Key / 100000), c = (int)(kv.Key % 100000);
                    if (r >= R1 && r <= R2 && c >= C1 && c <= C2)
                        arr[r - R1 + 1, c - C1 + 1] = kv.Value.Value;
                }
                return arr;
            }
            set
            {
                if (value is object[,] arr)
                {
                    int lb0 = arr.GetLowerBound(0), lb1 = arr.GetLowerBound(1);
                    int rows = Math.Min(arr.GetLength(0), R2 - R1 + 1), cols = Math.Min(arr.GetLength(1), C2 - C1 + 1);
                    for (int i = 0; i < rows; i++)
                        for (int j = 0; j < cols; j++)
                            Sheet.SetValue(R1 + i, C1 + j, arr[lb0 + i, lb1 + j]);
                    return;
                }
                for (int r = R1; r <= R2; r++)
                    for (int c = C1; c <= C2; c++)
                        Sheet.SetValue(r, c, value);
            }
        }
    }

    internal class Range : RangeValue, IEnumerable
    {
        private readonly RangeMode _mode;

        internal Range(Worksheet sheet, int r1, int c1, int r2, int c2, RangeMode mode = RangeMode.Cells)
        {
            Sheet = sheet;
            R1 = r1; C1 = c1; R2 = r2; C2 = c2;
            _mode = mode;
        }

        /// <summary>Pastes the clipboard's tab- and line-separated text into the cells from this range on.</summary>
        public void PasteSpecial(object Paste = null, object Operation = null)
        {
            // Paste and Operation are ignored, and every field is stored as text. Excel instead
            // pastes what it holds on its own clipboard in the chosen paste type, and converts
            // pasted text to numbers.
            string[] lines = System.Windows.Forms.Clipboard.GetText().Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            for (int r = 0; r < lines.Length; r++)
            {
                string[] vals = lines[r].Split('\t');
                for (int c = 0; c < vals.Length; c++)
                    Sheet.GetCell(R1 + r, C1 + c, true).Value = vals[c];
            }
        }

        /// <summary>
        /// Cells(row, column) relative to this range, Range("A1") / Range("A2:C11") / Columns("A:A")
        /// by address relative to it, or the n-th cell (column, row) of the range.
        /// </summary>
        [IndexerName("Item")]
        public object this[object RowIndex, object ColumnIndex = null]
        {
            get { return ItemRange(RowIndex, ColumnIndex); }
            set { ((RangeValue)ItemRange(RowIndex, ColumnIndex))[10] = value; }
        }

        private Range ItemRange(object RowIndex, object ColumnIndex)
        {
            if (RowIndex is string address)
            {
                int[] a = ParseAddress(address);
                return new Range(Sheet, R1 + a[0] - 1, C1 + a[1] - 1, R1 + a[2] - 1, C1 + a[3] - 1);
            }
            int row = Convert.ToInt32(RowIndex);
            if (ColumnIndex == null)
            {
                if (_mode == RangeMode.Columns)
                    return new Range(Sheet, R1, C1 + row - 1, R2, C1 + row - 1);
                if (_mode == RangeMode.Rows)
                    return new Range(Sheet, R1 + row - 1, C1, R1 + row - 1, C2);
                int width = C2 - C1 + 1;
                return new Range(Sheet, R1 + (row - 1) / width, C1 + (row - 1) % width, R1 + (row - 1) / width, C1 + (row - 1) % width);
            }
            int col = ColumnIndex is string letters ? ColumnNumber(letters) : Convert.ToInt32(ColumnIndex);
            return new Range(Sheet, R1 + row - 1, C1 + col - 1, R1 + row - 1, C1 + col - 1);
        }

        public Range Cells
        {
            get { return new Range(Sheet, R1, C1, R2, C2); }
        }

        public Range Columns
        {
            get { return new Range(Sheet, R1, C1, R2, C2, RangeMode.Columns); }
        }

        public Range Rows
        {
            get { return new Range(Sheet, R1, C1, R2, C2, RangeMode.Rows); }
        }

        public int Count
        {
            get
            {
                if (_mode == RangeMode.Columns) return C2 - C1 + 1;
                if (_mode == RangeMode.Rows) return R2 - R1 + 1;
                return (R2 - R1 + 1) * (C2 - C1 + 1);
            }
        }

        public int Row
        {
            get { return R1; }
        }

        public int Column
        {
            get { return C1; }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        public Interior Interior
        {
            get { return new Interior(); }
        }

        public object HorizontalAlignment { get; set; }
        public object WrapText { get; set; }
        public object ColumnWidth { get; set; }

        /// <summary>The stand-in never protects a sheet.</summary>
        public bool AllowEdit
        {
            get { return true; }
        }

        public Range Resize(object RowSize = null, object ColumnSize = null)
        {
            int rows = RowSize == null ? R2 - R1 + 1 : Convert.ToInt32(RowSize);
            int cols = ColumnSize == null ? C2 - C1 + 1 : Convert.ToInt32(ColumnSize);
            return new Range(Sheet, R1, C1, R1 + rows - 1, C1 + cols - 1);
        }

        /// <summary>
        /// Nothing is selected in this stub, unlike Excel, which selects the cells and fails when
        /// their sheet is not active.
        /// </summary>
        public bool Select()
        {
            return true;
        }

        public bool ClearContents()
        {
            foreach (long key in Sheet.Cells_.Keys.ToList())
            {
                int r = (int)(key / 100000), c = (int)(key % 100000);
                if (r >= R1 && r <= R2 && c >= C1 && c <= C2)
                    Sheet.SetValue(r, c, null);
            }
            return true;
        }

        /// <summary>The stand-in's cells are never merged.</summary>
        public void UnMerge()
        {
        }

        public bool AutoFit()
        {
            return true;
        }

        public bool BorderAround(object LineStyle = null, object Weight = null)
        {
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            for (int r = R1; r <= R2; r++)
                for (int c = C1; c <= C2; c++)
                    yield return new Range(Sheet, r, c, r, c);
        }

        internal void SetBold(bool bold)
        {
            for (int r = R1; r <= R2; r++)
                for (int c = C1; c <= C2; c++)
                {
                    if (bold)
                        Sheet.GetCell(r, c, true).Bold = true;
                    else
                    {
                        Cell cell = Sheet.GetCell(r, c, false);
                        if (cell != null) cell.Bold = false;
                    }
                }
        }

        internal bool GetBold()
        {
            Cell cell = Sheet.GetCell(R1, C1, false);
            return cell != null && cell.Bold;
        }

        /// <summary>"B3" or "A2:C11" or "A:C" as {row1, col1, row2, col2}.</summary>
        internal static int[] ParseAddress(string address)
        {
            string[] parts = address.Replace("$", "").ToUpperInvariant().Split(':');
            int[] first = ParseCell(parts[0], true);
            int[] last = parts.Length > 1 ? ParseCell(parts[1], false) : ParseCell(parts[0], false);
            return new[] { first[0], first[1], last[0], last[1] };
        }

        private static int[] ParseCell(string cell, bool isStart)
        {
            string letters = new string(cell.TakeWhile(char.IsLetter).ToArray());
            string digits = cell.Substring(letters.Length);
            int col = letters.Length == 0 ? (isStart ? 1 : Worksheet.MaxColumns) : ColumnNumber(letters);
            int row = digits.Length == 0 ? (isStart ? 1 : Worksheet.MaxRows) : int.Parse(digits, CultureInfo.InvariantCulture);
            return new[] { row, col };
        }

        internal static int ColumnNumber(string letters)
        {
            int n = 0;
            foreach (char ch in letters.ToUpperInvariant())
                n = n * 26 + (ch - 'A' + 1);
            return n;
        }

        internal static string ColumnLetters(int col)
        {
            string s = "";
            while (col > 0)
            {
                int m = (col - 1) % 26;
                s = (char)('A' + m) + s;
                col = (col - 1) / 26;
            }
            return s;
        }
    }

    internal class Font
    {
        private readonly Range _range;

        internal Font(Range range)
        {
            _range = range;
        }

        public bool Bold
        {
            get { return _range.GetBold(); }
            set { _range.SetBold(value); }
        }

        public object Italic { get; set; }
        public object Size { get; set; }
        public object Color { get; set; }
    }

    internal class Interior
    {
        public object Color { get; set; }
    }

    /// <summary>The stand-in treats a sheet's used block of cells as its one list (table).</summary>
    internal class ListObjects
    {
        private readonly ListObject _list;

        internal ListObjects(Worksheet sheet)
        {
            _list = new ListObject(sheet);
        }

        public int Count
        {
            // Always 1 here, even on a sheet with no cells, unlike Excel, which gives 0 for a
            // sheet without tables.
            get { return 1; }
        }

        [IndexerName("Item")]
        public ListObject this[object Index]
        {
            get
            {
                if (Convert.ToInt32(Index) != 1)
                    throw new ArgumentOutOfRangeException("Index");
                return _list;
            }
        }
    }

    internal class ListObject
    {
        private readonly Worksheet _sheet;

        internal ListObject(Worksheet sheet)
        {
            _sheet = sheet;
            ShowAutoFilter = true;
            TableStyle = "";
        }

        public bool ShowAutoFilter { get; set; }
        public object TableStyle { get; set; }

        public Range Range
        {
            get { return _sheet.UsedRange; }
        }
    }

    /// <summary>Reading and writing the workbook files.</summary>
    internal static class SpreadsheetFiles
    {
        private const string MainNs = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string RelNs = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private const string PkgRelNs = "http://schemas.openxmlformats.org/package/2006/relationships";

        /// <summary>51 xlsx, 6 csv, 20 tab-delimited text, from the file's extension.</summary>
        internal static int FormatOf(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".csv": return 6;
                case ".txt":
                case ".tab": return 20;
                default: return 51;
            }
        }

        internal static void Load(Workbook wb, string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("Excel cannot find " + path + ".", path);
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".xlsx":
                case ".xlsm":
                    LoadXlsx(wb, path);
                    break;
                case ".csv":
                    LoadText(wb, path, ',');
                    break;
                case ".txt":
                case ".tab":
                    LoadText(wb, path, '\t');
                    break;
                case ".xml":
                    LoadXmlData(wb, path);
                    break;
                default:
                    throw new NotSupportedException("The Excel stand-in cannot open " + Path.GetExtension(path) + " files.");
            }
        }

        internal static void Save(Workbook wb, string path, int format)
        {
            if (path.Length == 0)
                throw new InvalidOperationException("The workbook has no file name.");
            switch (format)
            {
                case 6:
                    // Only the first sheet is written to text here, unlike Excel, which writes the
                    // active sheet.
                    SaveText(wb.Worksheets[1], path, ',');
                    break;
                case 20:
                case 21:
                case 42:
                case -4158:
                    SaveText(wb.Worksheets[1], path, '\t');
                    break;
                default:
                    SaveXlsx(wb, path);
                    break;
            }
        }

        // ---------------- delimited text ----------------

        private static void LoadText(Workbook wb, string path, char delimiter)
        {
            Worksheet ws = wb.Worksheets.Add(SafeSheetName(Path.GetFileNameWithoutExtension(path)));
            int row = 0;
            foreach (List<string> fields in ReadDelimited(File.ReadAllText(path), delimiter))
            {
                row++;
                for (int c = 0; c < fields.Count; c++)
                    ws.SetValue(row, c + 1, TypedValue(fields[c]));
            }
        }

        private static IEnumerable<List<string>> ReadDelimited(string text, char delimiter)
        {
            var fields = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (quoted)
                {
                    if (ch == '"' && i + 1 < text.Length && text[i + 1] == '"') { sb.Append('"'); i++; }
                    else if (ch == '"') quoted = false;
                    else sb.Append(ch);
                }
                else if (ch == '"' && sb.Length == 0) quoted = true;
                else if (ch == delimiter) { fields.Add(sb.ToString()); sb.Clear(); }
                else if (ch == '\r') { }
                else if (ch == '\n')
                {
                    fields.Add(sb.ToString()); sb.Clear();
                    yield return fields;
                    fields = new List<string>();
                }
                else sb.Append(ch);
            }
            if (sb.Length > 0 || fields.Count > 0)
            {
                fields.Add(sb.ToString());
                yield return fields;
            }
        }

        /// <summary>As Excel does on opening text: numbers become numbers, the rest stays text.</summary>
        private static object TypedValue(string field)
        {
            // Only numbers in the invariant culture are converted here, unlike Excel, which also
            // turns dates, percentages and numbers in the user's regional format into values when
            // it opens text.
            if (field.Length == 0)
                return null;
            double d;
            if (double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d;
            return field;
        }

        private static void SaveText(Worksheet ws, string path, char delimiter)
        {
            Range used = ws.UsedRange;
            var sb = new StringBuilder();
            for (int r = 1; r <= used.R2; r++)
            {
                var fields = new List<string>();
                for (int c = 1; c <= used.C2; c++)
                {
                    Cell cell = ws.GetCell(r, c, false);
                    string s = cell == null || cell.Value == null ? "" : Convert.ToString(cell.Value, CultureInfo.CurrentCulture);
                    if (s.IndexOf(delimiter) >= 0 || s.Contains("\"") || s.Contains("\n"))
                        s = "\"" + s.Replace("\"", "\"\"") + "\"";
                    fields.Add(s);
                }
                sb.Append(string.Join(delimiter.ToString(), fields)).Append("\r\n");
            }
            File.WriteAllText(path, sb.ToString());
        }

        // ---------------- XML data (OpenXML import to a list) ----------------

        internal static void LoadXmlData(Workbook wb, string path)
        {
            var ds = new DataSet();
            ds.ReadXml(path);
            if (ds.Tables.Count == 0)
                throw new InvalidDataException("The XML file holds no rows.");
            DataTable table = ds.Tables[0];
            Worksheet ws = wb.Worksheets.Add(SafeSheetName(Path.GetFileNameWithoutExtension(path)));
            for (int c = 0; c < table.Columns.Count; c++)
                ws.SetValue(1, c + 1, table.Columns[c].ColumnName);
            for (int r = 0; r < table.Rows.Count; r++)
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    object v = table.Rows[r][c];
                    ws.SetValue(r + 2, c + 1, v is string s ? TypedValue(s) : v);
                }
        }

        private static string SafeSheetName(string name)
        {
            foreach (char ch in new[] { ':', '\\', '/', '?', '*', '[', ']' })
                name = name.Replace(ch, '_');
            if (name.Length > 31) name = name.Substring(0, 31);
            return name.Length == 0 ? "Sheet1" : name;
        }

        // ---------------- xlsx ----------------

        private static void SaveXlsx(Workbook wb, string path)
        {
            XNamespace m = MainNs, r = RelNs, p = PkgRelNs;
            XNamespace ct = "http://schemas.openxmlformats.org/package/2006/content-types";
            string tmp = path + ".tmp";
            using (var zip = ZipFile.Open(tmp, ZipArchiveMode.Create))
            {
                var types = new XElement(ct + "Types",
                    new XElement(ct + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
                    new XElement(ct + "Default", new XAttribute("Extension", "xml"), new XAttribute("ContentType", "application/xml")),
                    new XElement(ct + "Override", new XAttribute("PartName", "/xl/workbook.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml")),
                    new XElement(ct + "Override", new XAttribute("PartName", "/xl/styles.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml")));
                var sheets = new XElement(m + "sheets");
                var wbRels = new XElement(p + "Relationships");
                int n = 0;
                foreach (Worksheet ws in wb.Worksheets.List)
                {
                    n++;
                    types.Add(new XElement(ct + "Override", new XAttribute("PartName", "/xl/worksheets/sheet" + n + ".xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml")));
                    sheets.Add(new XElement(m + "sheet", new XAttribute("name", ws.Name), new XAttribute("sheetId", n), new XAttribute(r + "id", "rId" + n)));
                    wbRels.Add(new XElement(p + "Relationship", new XAttribute("Id", "rId" + n), new XAttribute("Type", RelNs + "/worksheet"), new XAttribute("Target", "worksheets/sheet" + n + ".xml")));
                    Write(zip, "xl/worksheets/sheet" + n + ".xml", SheetXml(ws));
                }
                wbRels.Add(new XElement(p + "Relationship", new XAttribute("Id", "rId" + (n + 1)), new XAttribute("Type", RelNs + "/styles"), new XAttribute("Target", "styles.xml")));
                Write(zip, "[Content_Types].xml", types);
                Write(zip, "_rels/.rels", new XElement(p + "Relationships",
                    new XElement(p + "Relationship", new XAttribute("Id", "rId1"), new XAttribute("Type", RelNs + "/officeDocument"), new XAttribute("Target", "xl/workbook.xml"))));
                Write(zip, "xl/workbook.xml", new XElement(m + "workbook", new XAttribute(XNamespace.Xmlns + "r", RelNs), sheets));
                Write(zip, "xl/_rels/workbook.xml.rels", wbRels);
                Write(zip, "xl/styles.xml", StylesXml());
            }
            if (File.Exists(path))
                File.Delete(path);
            File.Move(tmp, path);
        }

        private static void Write(ZipArchive zip, string name, XElement root)
        {
            using (var w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), root).Save(w);
        }

        /// <summary>Cell styles: 0 plain, 1 bold, 2 date, 3 bold date.</summary>
        private static XElement StylesXml()
        {
            XNamespace m = MainNs;
            return new XElement(m + "styleSheet",
                new XElement(m + "fonts", new XAttribute("count", 2),
                    new XElement(m + "font", new XElement(m + "sz", new XAttribute("val", 11)), new XElement(m + "name", new XAttribute("val", "Calibri"))),
                    new XElement(m + "font", new XElement(m + "b"), new XElement(m + "sz", new XAttribute("val", 11)), new XElement(m + "name", new XAttribute("val", "Calibri")))),
                new XElement(m + "fills", new XAttribute("count", 2),
                    new XElement(m + "fill", new XElement(m + "patternFill", new XAttribute("patternType", "none"))),
                    new XElement(m + "fill", new XElement(m + "patternFill", new XAttribute("patternType", "gray125")))),
                new XElement(m + "borders", new XAttribute("count", 1), new XElement(m + "border")),
                new XElement(m + "cellStyleXfs", new XAttribute("count", 1), new XElement(m + "xf", new XAttribute("numFmtId", 0), new XAttribute("fontId", 0), new XAttribute("fillId", 0), new XAttribute("borderId", 0))),
                new XElement(m + "cellXfs", new XAttribute("count", 4),
                    Xf(0, 0), Xf(0, 1), Xf(22, 0), Xf(22, 1)));
        }

        private static XElement Xf(int numFmtId, int fontId)
        {
            XNamespace m = MainNs;
            return new XElement(m + "xf", new XAttribute("numFmtId", numFmtId), new XAttribute("fontId", fontId), new XAttribute("fillId", 0), new XAttribute("borderId", 0), new XAttribute("xfId", 0),
                new XAttribute("applyFont", fontId > 0 ? 1 : 0), new XAttribute("applyNumberFormat", numFmtId > 0 ? 1 : 0));
        }

        private static XElement SheetXml(Worksheet ws)
        {
            XNamespace m = MainNs;
            var data = new XElement(m + "sheetData");
            foreach (var row in ws.Cells_.GroupBy(kv => kv.Key / 100000).OrderBy(g => g.Key))
            {
                var xrow = new XElement(m + "row", new XAttribute("r", row.Key));
                foreach (var kv in row.OrderBy(kv => kv.Key % 100000))
                {
                    string addr = Range.ColumnLetters((int)(kv.Key % 100000)) + row.Key;
                    object v = kv.Value.Value;
                    int style = kv.Value.Bold ? 1 : 0;
                    var c = new XElement(m + "c", new XAttribute("r", addr));
                    if (v is DateTime dt)
                    {
                        style += 2;
                        c.Add(new XElement(m + "v", dt.ToOADate().ToString("R", CultureInfo.InvariantCulture)));
                    }
                    else if (v is bool b)
                    {
                        c.Add(new XAttribute("t", "b"), new XElement(m + "v", b ? "1" : "0"));
                    }
                    else if (v is sbyte || v is byte || v is short || v is ushort || v is int || v is uint || v is long || v is ulong || v is float || v is double || v is decimal)
                    {
                        c.Add(new XElement(m + "v", Convert.ToString(v, CultureInfo.InvariantCulture)));
                    }
                    else if (v != null)
                    {
                        c.Add(new XAttribute("t", "inlineStr"), new XElement(m + "is", new XElement(m + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), Convert.ToString(v, CultureInfo.CurrentCulture))));
                    }
                    if (style > 0)
                        c.Add(new XAttribute("s", style));
                    xrow.Add(c);
                }
                data.Add(xrow);
            }
            return new XElement(m + "worksheet", data);
        }

        private static void LoadXlsx(Workbook wb, string path)
        {
            XNamespace m = MainNs, r = RelNs, p = PkgRelNs;
            using (var zip = ZipFile.OpenRead(path))
            {
                XDocument book = Read(zip, "xl/workbook.xml");
                XDocument rels = Read(zip, "xl/_rels/workbook.xml.rels");
                var targets = rels.Root.Elements(p + "Relationship").ToDictionary(e => (string)e.Attribute("Id"), e => (string)e.Attribute("Target"));
                var shared = new List<string>();
                if (zip.GetEntry("xl/sharedStrings.xml") != null)
                {
                    foreach (XElement si in Read(zip, "xl/sharedStrings.xml").Root.Elements(m + "si"))
                        shared.Add(string.Concat(si.Descendants(m + "t").Select(t => t.Value)));
                }
                var dateStyles = new HashSet<int>();
                var boldStyles = new HashSet<int>();
                if (zip.GetEntry("xl/styles.xml") != null)
                {
                    XElement styles = Read(zip, "xl/styles.xml").Root;
                    var customDates = new HashSet<int>((styles.Element(m + "numFmts")?.Elements(m + "numFmt") ?? Enumerable.Empty<XElement>())
                        .Where(f => IsDateFormat((string)f.Attribute("formatCode")))
                        .Select(f => (int)f.Attribute("numFmtId")));
                    var boldFonts = new HashSet<int>((styles.Element(m + "fonts")?.Elements(m + "font") ?? Enumerable.Empty<XElement>())
                        .Select((f, i) => f.Element(m + "b") != null ? i : -1).Where(i => i >= 0));
                    int i2 = 0;
                    foreach (XElement xf in styles.Element(m + "cellXfs")?.Elements(m + "xf") ?? Enumerable.Empty<XElement>())
                    {
                        int fmt = (int?)xf.Attribute("numFmtId") ?? 0;
                        // Only numFmtId values 14 to 22 and 45 to 47, plus custom codes
                        // IsDateFormat accepts, count as dates here, so other built-in date and
                        // time formats load as plain numbers, unlike in Excel.
                        if ((fmt >= 14 && fmt <= 22) || (fmt >= 45 && fmt <= 47) || customDates.Contains(fmt))
                            dateStyles.Add(i2);
                        if (boldFonts.Contains((int?)xf.Attribute("fontId") ?? 0))
                            boldStyles.Add(i2);
                        i2++;
                    }
                }
                foreach (XElement sheet in book.Root.Element(m + "sheets").Elements(m + "sheet"))
                {
                    Worksheet ws = wb.Worksheets.Add((string)sheet.Attribute("name"));
                    string target = targets[(string)sheet.Attribute(r + "id")];
                    string entry = target.StartsWith("/") ? target.Substring(1) : "xl/" + target;
                    foreach (XElement c in Read(zip, entry).Descendants(m + "c"))
                    {
                        int[] a = Range.ParseAddress((string)c.Attribute("r"));
                        string type = (string)c.Attribute("t") ?? "n";
                        int style = (int?)c.Attribute("s") ?? 0;
                        string raw = (string)c.Element(m + "v");
                        object value = null;
                        switch (type)
                        {
                            case "s": value = shared[int.Parse(raw, CultureInfo.InvariantCulture)]; break;
                            case "inlineStr": value = string.Concat(c.Descendants(m + "t").Select(t => t.Value)); break;
                            case "str": value = raw; break;
                            case "b": value = raw == "1"; break;
                            case "e": value = raw; break;
                            default:
                                if (raw != null)
                                {
                                    double d = double.Parse(raw, NumberStyles.Float, CultureInfo.InvariantCulture);
                                    value = dateStyles.Contains(style) ? (object)DateTime.FromOADate(d) : d;
                                }
                                break;
                        }
                        ws.SetValue(a[0], a[1], value);
                        if (boldStyles.Contains(style))
                            ws.GetCell(a[0], a[1], true).Bold = true;
                    }
                }
            }
        }

        private static bool IsDateFormat(string code)
        {
            if (string.IsNullOrEmpty(code)) return false;
            string plain = System.Text.RegularExpressions.Regex.Replace(code, "\"[^\"]*\"|\\[[^\\]]*\\]", "").ToLowerInvariant();
            return plain.IndexOfAny(new[] { 'd', 'y' }) >= 0 || (plain.Contains("m") && !plain.Contains("0"));
        }

        private static XDocument Read(ZipArchive zip, string name)
        {
            ZipArchiveEntry e = zip.GetEntry(name);
            if (e == null)
                throw new InvalidDataException(name + " is missing from the workbook.");
            using (Stream s = e.Open())
                return XDocument.Load(s);
        }
    }
}
