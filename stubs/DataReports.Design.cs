// Stand-in for the DataReports report engine, part 4: the end-user layout designer. It shows the
// layout's bands and controls (see the layout format in DataReports.cs), lets the user select
// (click, Ctrl+click), move (drag, arrow keys), resize (drag the lower right corner; a band's lower
// edge) and edit them (double-click: properties), and runs the designer commands the program's
// toolbar sends (CommandType). Every change edits the layout XML held by Report; undo/redo keep
// copies of that XML.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DataReports.Design.UserDesigner
{
    public class EndUserDesigner : UserControl
    {
        public event EventHandler SelectionChanged;
        public event LayoutChangedHandler LayoutChanged;

        private const float S = 0.96f;          // screen pixels per 1/100 inch
        private const int BAND_BAR = 16;        // height of a band's title bar in pixels
        private const float GRID = 10f;         // grid step in 1/100 inch
        private static readonly List<XElement> _clipboard = new List<XElement>();

        private readonly Panel _scroller = new Panel();
        private readonly Surface _surface;
        private readonly List<XElement> _selected = new List<XElement>();
        private readonly List<string> _undo = new List<string>();
        private readonly List<string> _redo = new List<string>();
        private string _filePath = "";
        private bool _showGrid = true;
        private XElement _currentBand;
        private ExplorerForm _explorer;

        public EndUserDesigner()
        {
            Report = new dbATReport();
            _surface = new Surface(this);
            _scroller.Dock = DockStyle.Fill;
            _scroller.AutoScroll = true;
            _scroller.BackColor = Color.Gray;
            _scroller.Controls.Add(_surface);
            Controls.Add(_scroller);
            RefreshSurface();
        }

        /// <summary>The report whose layout is designed.</summary>
        public dbATReport Report { get; private set; }

        /// <summary>The page margins ×10 (the page setting's millimetres, in tenths).</summary>
        public new Padding Margin
        {
            get
            {
                PageMargins m = Report.PageSetting.Margins;
                return new Padding((int)Math.Round(m.Left * 10f), (int)Math.Round(m.Top * 10f), (int)Math.Round(m.Right * 10f), (int)Math.Round(m.Bottom * 10f));
            }
        }

        public int SelectedControlCount => _selected.Count;

        public bool ClipBoardStatus => _clipboard.Count > 0;

        public void LoadLayout(string path)
        {
            Report.LoadLayout(path);
            _filePath = path;
            ResetState();
        }

        public void SaveLayout(System.IO.Stream stream)
        {
            Report.SaveLayout(stream);
        }

        private void ResetState()
        {
            _selected.Clear();
            _undo.Clear();
            _redo.Clear();
            _currentBand = null;
            RefreshSurface();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        // ---- model helpers ----

        internal IEnumerable<XElement> Bands => Report.Layout.Root.Elements("Section");

        internal static float F(XElement e, string name, float fallback = 0f)
        {
            return RptUtil.ParseFloat(dbATReport.Attr(e, name), fallback);
        }

        internal static void SetF(XElement e, string name, float value)
        {
            e.SetAttributeValue(name, Math.Round(Math.Max(0f, value), 1).ToString(CultureInfo.InvariantCulture));
        }

        internal float PrintableWidth
        {
            get
            {
                PageSetting ps = Report.PageSetting;
                return ps.PaperSizeHundredths().Width - RptUtil.MmToHundredths(ps.Margins.Left) - RptUtil.MmToHundredths(ps.Margins.Right);
            }
        }

        private void BeginChange()
        {
            _undo.Add(Report.GetLayoutText());
            if (_undo.Count > 100)
                _undo.RemoveAt(0);
            _redo.Clear();
        }

        private void EndChange()
        {
            RefreshSurface();
            _explorer?.Reload();
            LayoutChanged?.Invoke(this, new LayoutChangedArgs());
        }

        private void RestoreLayout(string xml)
        {
            // Selected elements belong to the old XML; they are re-found by their path.
            var paths = _selected.Select(PathOf).ToList();
            Report.SetLayoutText(xml);
            _selected.Clear();
            foreach (var p in paths)
            {
                XElement e = ElementAt(p);
                if (e != null)
                    _selected.Add(e);
            }
            _currentBand = null;
        }

        private int[] PathOf(XElement e)
        {
            var list = new List<int>();
            for (XElement x = e; x.Parent != null; x = x.Parent)
                list.Insert(0, x.Parent.Elements().ToList().IndexOf(x));
            return list.ToArray();
        }

        private XElement ElementAt(int[] path)
        {
            XElement e = Report.Layout.Root;
            foreach (int i in path)
            {
                List<XElement> kids = e.Elements().ToList();
                if (i < 0 || i >= kids.Count)
                    return null;
                e = kids[i];
            }
            return e;
        }

        internal void Select(XElement e, bool toggle)
        {
            if (!toggle)
                _selected.Clear();
            if (e != null)
            {
                if (_selected.Contains(e))
                {
                    if (toggle)
                        _selected.Remove(e);
                }
                else
                {
                    _selected.Add(e);
                }
                _currentBand = e.Name.LocalName == "Section" ? e : e.Parent;
            }
            _surface.Invalidate();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal IReadOnlyList<XElement> Selected => _selected;

        internal bool IsSelected(XElement e) => _selected.Contains(e);

        internal bool ShowGrid => _showGrid;

        internal void RefreshSurface()
        {
            float height = 0f;
            foreach (XElement b in Bands)
                height += BAND_BAR + F(b, "Height") * S;
            _surface.Size = new Size((int)(PrintableWidth * S) + 1, (int)height + 40);
            _surface.Invalidate();
        }

        internal XElement TargetBand()
        {
            if (_currentBand != null && _currentBand.Parent != null)
                return _currentBand;
            return Bands.FirstOrDefault(b => dbATReport.Attr(b, "Type") == "Detail") ?? Bands.FirstOrDefault();
        }

        // ---- commands ----

        public void Execute(CommandType command)
        {
            var controls = _selected.Where(e => e.Name.LocalName != "Section").ToList();
            switch (command)
            {
                case CommandType.FileNew:
                    Report.SetLayoutText(dbATReport.NewLayout().ToString());
                    _filePath = "";
                    ResetState();
                    return;
                case CommandType.FileSave:
                    if (_filePath.Length == 0)
                    {
                        using (var dlg = new SaveFileDialog { Filter = "Report layouts (*.xml)|*.xml", DefaultExt = "xml" })
                        {
                            if (dlg.ShowDialog(this) != DialogResult.OK)
                                return;
                            _filePath = dlg.FileName;
                        }
                    }
                    Report.SaveLayout(_filePath);
                    return;
                case CommandType.PageSetup:
                    PageSetup();
                    return;
                case CommandType.EditScript:
                    EditScript();
                    return;
                case CommandType.ViewReportExplorer:
                    if (_explorer == null || _explorer.IsDisposed)
                        _explorer = new ExplorerForm(this);
                    _explorer.Reload();
                    _explorer.Show(FindForm());
                    return;
                case CommandType.ViewPropertyGrid:
                    EditProperties(_selected.FirstOrDefault() ?? TargetBand());
                    return;
                case CommandType.ViewGrid:
                    _showGrid = !_showGrid;
                    _surface.Invalidate();
                    return;
                case CommandType.ReorderGroups:
                    ReorderGroups();
                    return;
                case CommandType.EditUndo:
                    if (_undo.Count > 0)
                    {
                        _redo.Add(Report.GetLayoutText());
                        RestoreLayout(_undo[_undo.Count - 1]);
                        _undo.RemoveAt(_undo.Count - 1);
                        EndChange();
                    }
                    return;
                case CommandType.EditRedo:
                    if (_redo.Count > 0)
                    {
                        _undo.Add(Report.GetLayoutText());
                        RestoreLayout(_redo[_redo.Count - 1]);
                        _redo.RemoveAt(_redo.Count - 1);
                        EndChange();
                    }
                    return;
                case CommandType.EditCopy:
                    if (controls.Count > 0)
                    {
                        _clipboard.Clear();
                        _clipboard.AddRange(controls.Select(e => new XElement(e)));
                        SelectionChanged?.Invoke(this, EventArgs.Empty);
                    }
                    return;
                case CommandType.EditPaste:
                    if (_clipboard.Count > 0)
                    {
                        XElement band = TargetBand();
                        if (band == null)
                            return;
                        BeginChange();
                        _selected.Clear();
                        foreach (XElement c in _clipboard)
                        {
                            var copy = new XElement(c);
                            SetF(copy, "Left", F(copy, "Left") + GRID);
                            SetF(copy, "Top", F(copy, "Top") + GRID);
                            band.Add(copy);
                            _selected.Add(copy);
                        }
                        EndChange();
                        SelectionChanged?.Invoke(this, EventArgs.Empty);
                    }
                    return;
            }

            if (controls.Count == 0)
                return;
            XElement primary = controls[0];
            float pl = F(primary, "Left"), pt = F(primary, "Top"), pw = F(primary, "Width"), ph = F(primary, "Height");
            BeginChange();
            switch (command)
            {
                case CommandType.EditCut:
                case CommandType.EditDelete:
                    if (command == CommandType.EditCut)
                    {
                        _clipboard.Clear();
                        _clipboard.AddRange(controls.Select(e => new XElement(e)));
                    }
                    foreach (XElement c in controls)
                        c.Remove();
                    _selected.Clear();
                    EndChange();
                    SelectionChanged?.Invoke(this, EventArgs.Empty);
                    return;
                case CommandType.AlignLefts:
                    foreach (XElement c in controls) SetF(c, "Left", pl);
                    break;
                case CommandType.AlignCenters:
                    foreach (XElement c in controls) SetF(c, "Left", pl + pw / 2f - F(c, "Width") / 2f);
                    break;
                case CommandType.AlignRights:
                    foreach (XElement c in controls) SetF(c, "Left", pl + pw - F(c, "Width"));
                    break;
                case CommandType.AlignTops:
                    foreach (XElement c in controls) SetF(c, "Top", pt);
                    break;
                case CommandType.AlignMiddles:
                    foreach (XElement c in controls) SetF(c, "Top", pt + ph / 2f - F(c, "Height") / 2f);
                    break;
                case CommandType.AlignBottoms:
                    foreach (XElement c in controls) SetF(c, "Top", pt + ph - F(c, "Height"));
                    break;
                case CommandType.SameWidth:
                    foreach (XElement c in controls) SetF(c, "Width", pw);
                    break;
                case CommandType.SameHeight:
                    foreach (XElement c in controls) SetF(c, "Height", ph);
                    break;
                case CommandType.SameSize:
                    foreach (XElement c in controls) { SetF(c, "Width", pw); SetF(c, "Height", ph); }
                    break;
                case CommandType.HorizSpaceEqual:
                case CommandType.HorizSpaceIncrease:
                case CommandType.HorizSpaceDecrease:
                case CommandType.HorizSpaceRemove:
                    Space(controls, "Left", "Width", command == CommandType.HorizSpaceEqual ? 0 : command == CommandType.HorizSpaceIncrease ? 1 : command == CommandType.HorizSpaceDecrease ? -1 : 2);
                    break;
                case CommandType.VertSpaceEqual:
                case CommandType.VertSpaceIncrease:
                case CommandType.VertSpaceDecrease:
                case CommandType.VertSpaceRemove:
                    Space(controls, "Top", "Height", command == CommandType.VertSpaceEqual ? 0 : command == CommandType.VertSpaceIncrease ? 1 : command == CommandType.VertSpaceDecrease ? -1 : 2);
                    break;
                case CommandType.CenterHorizontally:
                    {
                        float minL = controls.Min(c => F(c, "Left")), maxR = controls.Max(c => F(c, "Left") + F(c, "Width"));
                        float shift = (PrintableWidth - (maxR - minL)) / 2f - minL;
                        foreach (XElement c in controls) SetF(c, "Left", F(c, "Left") + shift);
                        break;
                    }
                case CommandType.CenterVertically:
                    {
                        float bandH = F(primary.Parent, "Height");
                        float minT = controls.Min(c => F(c, "Top")), maxB = controls.Max(c => F(c, "Top") + F(c, "Height"));
                        float shift = (bandH - (maxB - minT)) / 2f - minT;
                        foreach (XElement c in controls) SetF(c, "Top", F(c, "Top") + shift);
                        break;
                    }
                case CommandType.AlignToGrid:
                    foreach (XElement c in controls) { SetF(c, "Left", Snap(F(c, "Left"))); SetF(c, "Top", Snap(F(c, "Top"))); }
                    break;
                case CommandType.SizeToGrid:
                    foreach (XElement c in controls) { SetF(c, "Width", Snap(F(c, "Width"))); SetF(c, "Height", Snap(F(c, "Height"))); }
                    break;
                case CommandType.SendToBack:
                    foreach (XElement c in controls.AsEnumerable().Reverse()) { XElement p = c.Parent; c.Remove(); p.AddFirst(c); }
                    break;
                case CommandType.BringToFront:
                    foreach (XElement c in controls) { XElement p = c.Parent; c.Remove(); p.Add(c); }
                    break;
                default:
                    _undo.RemoveAt(_undo.Count - 1);
                    return;
            }
            EndChange();
        }

        private static float Snap(float v)
        {
            return (float)Math.Round(v / GRID) * GRID;
        }

        /// <summary>mode 0: equal gaps; 1/-1: each gap one grid step wider/narrower; 2: no gaps.</summary>
        private static void Space(List<XElement> controls, string pos, string size, int mode)
        {
            var sorted = controls.OrderBy(c => F(c, pos)).ToList();
            if (sorted.Count < 2)
                return;
            if (mode == 0)
            {
                float start = F(sorted[0], pos), end = F(sorted[sorted.Count - 1], pos) + F(sorted[sorted.Count - 1], size);
                float total = sorted.Sum(c => F(c, size));
                float gap = (end - start - total) / (sorted.Count - 1);
                float at = start;
                foreach (XElement c in sorted) { SetF(c, pos, at); at += F(c, size) + gap; }
            }
            else if (mode == 2)
            {
                float at = F(sorted[0], pos);
                foreach (XElement c in sorted) { SetF(c, pos, at); at += F(c, size); }
            }
            else
            {
                for (int i = 1; i < sorted.Count; i++)
                    SetF(sorted[i], pos, F(sorted[i], pos) + mode * GRID * i);
            }
        }

        private void PageSetup()
        {
            PageSetting ps = Report.PageSetting;
            try
            {
                var settings = new PageSettings();
                settings.Landscape = ps.Orientation == PageOrientation.Landscape;
                foreach (PaperSize size in settings.PrinterSettings.PaperSizes)
                {
                    if (size.Kind == ps.PaperKind)
                    {
                        settings.PaperSize = size;
                        break;
                    }
                }
                settings.Margins = new Margins((int)RptUtil.MmToHundredths(ps.Margins.Left), (int)RptUtil.MmToHundredths(ps.Margins.Right), (int)RptUtil.MmToHundredths(ps.Margins.Top), (int)RptUtil.MmToHundredths(ps.Margins.Bottom));
                using (var dlg = new PageSetupDialog { PageSettings = settings, EnableMetric = false })
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                        return;
                }
                BeginChange();
                ps.Orientation = settings.Landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
                ps.PaperKind = settings.PaperSize.Kind;
                ps.DefaultPaperSize = false;
                ps.Margins.Left = settings.Margins.Left * 0.254f;
                ps.Margins.Right = settings.Margins.Right * 0.254f;
                ps.Margins.Top = settings.Margins.Top * 0.254f;
                ps.Margins.Bottom = settings.Margins.Bottom * 0.254f;
                EndChange();
            }
            catch (InvalidPrinterException ex)
            {
                MessageBox.Show(ex.Message, "Page Setup", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void EditScript()
        {
            using (var frm = new Form { Text = "Report Script (" + Report.ScriptLanguage + ")", Size = new Size(700, 500), StartPosition = FormStartPosition.CenterParent })
            {
                var txt = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsTab = true, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f), Text = Report.Script ?? "" };
                var buttons = OkCancel(frm);
                frm.Controls.Add(txt);
                frm.Controls.Add(buttons);
                if (frm.ShowDialog(this) == DialogResult.OK && txt.Text != (Report.Script ?? ""))
                {
                    BeginChange();
                    Report.Script = txt.Text;
                    EndChange();
                }
            }
        }

        private static FlowLayoutPanel OkCancel(Form frm)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            panel.Controls.Add(cancel);
            panel.Controls.Add(ok);
            frm.CancelButton = cancel;
            return panel;
        }

        private static readonly string[] ControlAttributes = { "Name", "Left", "Top", "Width", "Height", "Text", "DataField", "Format", "SummaryType", "CanGrow", "Source", "FontName", "FontSize", "FontStyle", "ForeColor", "BackColor", "Align", "Border", "LineWidth", "Visible" };
        private static readonly string[] SectionAttributes = { "Type", "Height", "GroupBy", "NewPage", "Visible" };

        /// <summary>Edits an element's attributes in a two-column grid.</summary>
        internal void EditProperties(XElement e)
        {
            if (e == null)
                return;
            bool isSection = e.Name.LocalName == "Section";
            var names = (isSection ? SectionAttributes : ControlAttributes).ToList();
            foreach (XAttribute a in e.Attributes())
            {
                if (!names.Contains(a.Name.LocalName))
                    names.Add(a.Name.LocalName);
            }
            using (var frm = new Form { Text = "Properties: " + e.Name.LocalName, Size = new Size(420, 520), StartPosition = FormStartPosition.CenterParent })
            {
                var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
                grid.Columns.Add("Property", "Property");
                grid.Columns.Add("Value", "Value");
                grid.Columns[0].ReadOnly = true;
                foreach (string n in names)
                    grid.Rows.Add(n, dbATReport.Attr(e, n));
                frm.Controls.Add(grid);
                frm.Controls.Add(OkCancel(frm));
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
                grid.EndEdit();
                BeginChange();
                foreach (DataGridViewRow r in grid.Rows)
                {
                    string n = Convert.ToString(r.Cells[0].Value);
                    string v = Convert.ToString(r.Cells[1].Value) ?? "";
                    if (v.Length == 0 && n != "Text")
                        e.SetAttributeValue(n, null);
                    else
                        e.SetAttributeValue(n, v);
                }
                EndChange();
            }
        }

        private void ReorderGroups()
        {
            List<XElement> headers = Bands.Where(b => dbATReport.Attr(b, "Type") == "GroupHeader").ToList();
            if (headers.Count < 2)
            {
                MessageBox.Show("The report has fewer than two groups.", "Reorder Groups", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            using (var frm = new Form { Text = "Reorder Groups", Size = new Size(320, 300), StartPosition = FormStartPosition.CenterParent })
            {
                var list = new ListBox { Dock = DockStyle.Fill };
                foreach (XElement h in headers)
                    list.Items.Add(dbATReport.Attr(h, "GroupBy"));
                var side = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 90, FlowDirection = FlowDirection.TopDown };
                var up = new Button { Text = "Up" };
                var down = new Button { Text = "Down" };
                up.Click += (s, a) => MoveItem(list, -1);
                down.Click += (s, a) => MoveItem(list, 1);
                side.Controls.Add(up);
                side.Controls.Add(down);
                frm.Controls.Add(list);
                frm.Controls.Add(side);
                frm.Controls.Add(OkCancel(frm));
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
                var order = list.Items.Cast<string>().ToList();
                BeginChange();
                var newHeaders = order.Select(g => new XElement(headers.First(h => dbATReport.Attr(h, "GroupBy") == g))).ToList();
                List<XElement> footers = Bands.Where(b => dbATReport.Attr(b, "Type") == "GroupFooter").ToList();
                // Footers close the groups in the reverse order of the headers.
                var newFooters = order.AsEnumerable().Reverse().Select(g => footers.FirstOrDefault(f => dbATReport.Attr(f, "GroupBy") == g)).Where(f => f != null).Select(f => new XElement(f)).ToList();
                for (int i = 0; i < headers.Count; i++)
                    headers[i].ReplaceWith(newHeaders[i]);
                for (int i = 0; i < footers.Count && i < newFooters.Count; i++)
                    footers[i].ReplaceWith(newFooters[i]);
                _selected.Clear();
                EndChange();
            }
        }

        private static void MoveItem(ListBox list, int dir)
        {
            int i = list.SelectedIndex, j = i + dir;
            if (i < 0 || j < 0 || j >= list.Items.Count)
                return;
            object item = list.Items[i];
            list.Items.RemoveAt(i);
            list.Items.Insert(j, item);
            list.SelectedIndex = j;
        }

        // ---- adding from the explorer ----

        internal IEnumerable<string> DataFieldNames()
        {
            DataTable t = Report.DataSource as DataTable ?? (Report.DataSource as DataView)?.Table;
            return t == null ? Enumerable.Empty<string>() : t.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
        }

        internal void AddControl(string kind, string dataField)
        {
            XElement band = TargetBand();
            if (band == null)
                return;
            BeginChange();
            float left = band.Elements().Any() ? band.Elements().Max(c => F(c, "Left") + F(c, "Width")) + GRID : 0f;
            float top = 0f;
            float width = kind == "Line" ? 200f : kind == "Picture" ? 100f : 120f;
            float height = kind == "Line" ? 0f : kind == "Picture" ? 100f : 20f;
            if (left + width > PrintableWidth)
            {
                left = 0f;
                top = band.Elements().Max(c => F(c, "Top") + F(c, "Height")) + GRID / 2f;
            }
            var e = new XElement(kind, new XAttribute("Name", kind.ToLower() + (band.Elements().Count() + 1)));
            SetF(e, "Left", left);
            SetF(e, "Top", top);
            SetF(e, "Width", width);
            SetF(e, "Height", height);
            if (kind == "Label")
                e.SetAttributeValue("Text", dataField.Length > 0 ? dataField.Replace("_", " ") : "Label");
            else if (kind == "TextBox")
                e.SetAttributeValue("DataField", dataField);
            else if (kind == "Picture")
                e.SetAttributeValue("Source", dataField.Length > 0 ? dataField : "ImageFile1");
            band.Add(e);
            if (F(band, "Height") < top + height)
                SetF(band, "Height", top + height);
            _selected.Clear();
            _selected.Add(e);
            EndChange();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void AddSection(string type, string groupBy)
        {
            BeginChange();
            var band = new XElement("Section", new XAttribute("Type", type), new XAttribute("Height", "25"));
            if (groupBy.Length > 0)
                band.SetAttributeValue("GroupBy", groupBy);
            XElement root = Report.Layout.Root;
            List<XElement> bands = Bands.ToList();
            string[] order = { "ReportHeader", "PageHeader", "GroupHeader", "Detail", "GroupFooter", "PageFooter", "ReportFooter" };
            int rank = Array.IndexOf(order, type);
            XElement before = bands.FirstOrDefault(b => Array.IndexOf(order, dbATReport.Attr(b, "Type")) > rank
                || (type == "GroupFooter" && dbATReport.Attr(b, "Type") == "GroupFooter"));
            if (before != null)
                before.AddBeforeSelf(band);
            else if (bands.Count > 0)
                bands[bands.Count - 1].AddAfterSelf(band);
            else
                root.AddFirst(band);
            _currentBand = band;
            EndChange();
        }

        internal void DeleteSection(XElement band)
        {
            BeginChange();
            band.Remove();
            _selected.Clear();
            _currentBand = null;
            EndChange();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        // ---- drawing and mouse ----

        private sealed class Surface : Control
        {
            private readonly EndUserDesigner _d;
            private Point _down;
            private int _mode;          // 0 none, 1 move, 2 resize control, 3 resize band
            private bool _changed;
            private XElement _bandDrag;
            private Dictionary<XElement, RectangleF> _start = new Dictionary<XElement, RectangleF>();

            public Surface(EndUserDesigner d)
            {
                _d = d;
                DoubleBuffered = true;
                BackColor = Color.White;
                TabStop = true;
            }

            private IEnumerable<Tuple<XElement, Rectangle, Rectangle>> BandRects()
            {
                int y = 0;
                int w = Width;
                foreach (XElement b in _d.Bands)
                {
                    int h = (int)(F(b, "Height") * S);
                    yield return Tuple.Create(b, new Rectangle(0, y, w, BAND_BAR), new Rectangle(0, y + BAND_BAR, w, h));
                    y += BAND_BAR + h;
                }
            }

            private static RectangleF CtrlRect(XElement c, Rectangle body)
            {
                return new RectangleF(body.X + F(c, "Left") * S, body.Y + F(c, "Top") * S, Math.Max(F(c, "Width") * S, 1f), Math.Max(F(c, "Height") * S, 1f));
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                foreach (var br in BandRects())
                {
                    XElement b = br.Item1;
                    Rectangle bar = br.Item2, body = br.Item3;
                    using (var barBrush = new SolidBrush(b == _d._currentBand ? Color.SteelBlue : Color.LightSteelBlue))
                        g.FillRectangle(barBrush, bar);
                    string title = dbATReport.Attr(b, "Type") + (dbATReport.Attr(b, "GroupBy").Length > 0 ? " [" + dbATReport.Attr(b, "GroupBy") + "]" : "");
                    using (var f = new Font("Arial", 8f))
                        g.DrawString(title, f, Brushes.Black, 2, bar.Y + 1);
                    if (_d.ShowGrid)
                    {
                        for (float x = 0; x < body.Width; x += GRID * S)
                            for (float y = body.Y; y < body.Bottom; y += GRID * S)
                                g.FillRectangle(Brushes.Silver, x, y, 1, 1);
                    }
                    foreach (XElement c in b.Elements())
                        DrawControl(g, c, CtrlRect(c, body));
                }
            }

            private void DrawControl(Graphics g, XElement c, RectangleF r)
            {
                string kind = c.Name.LocalName;
                Color fore = RptUtil.ParseColor(dbATReport.Attr(c, "ForeColor"), Color.Black);
                switch (kind)
                {
                    case "Line":
                        using (var pen = new Pen(fore, Math.Max(1f, F(c, "LineWidth", 1f) * S)))
                            g.DrawLine(pen, r.Left, r.Top, r.Left + F(c, "Width") * S, r.Top + F(c, "Height") * S);
                        break;
                    case "Box":
                        using (var pen = new Pen(fore))
                            g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                        break;
                    default:
                        string text = kind == "TextBox" ? "[" + dbATReport.Attr(c, "DataField") + "]" : kind == "Picture" ? "<" + dbATReport.Attr(c, "Source") + ">" : dbATReport.Attr(c, "Text");
                        var style = FontStyle.Regular;
                        string fs = dbATReport.Attr(c, "FontStyle");
                        if (fs.Contains("Bold")) style |= FontStyle.Bold;
                        if (fs.Contains("Italic")) style |= FontStyle.Italic;
                        using (var font = new Font(dbATReport.Attr(c, "FontName").Length > 0 ? dbATReport.Attr(c, "FontName") : "Arial", F(c, "FontSize", 9f) * S, style, GraphicsUnit.Point))
                        using (var brush = new SolidBrush(fore))
                            g.DrawString(text, font, brush, r);
                        using (var pen = new Pen(Color.LightGray) { DashStyle = DashStyle.Dot })
                            g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                        break;
                }
                if (_d.IsSelected(c))
                {
                    using (var pen = new Pen(c == _d.Selected[0] ? Color.Blue : Color.DodgerBlue, 1f) { DashStyle = DashStyle.Dash })
                        g.DrawRectangle(pen, r.X - 1, r.Y - 1, r.Width + 2, r.Height + 2);
                    g.FillRectangle(Brushes.Blue, r.Right - 2, r.Bottom - 2, 5, 5);
                }
            }

            private XElement HitControl(Point p, out Rectangle body, out XElement band)
            {
                body = Rectangle.Empty;
                band = null;
                foreach (var br in BandRects())
                {
                    if (br.Item2.Contains(p) || br.Item3.Contains(p) || Math.Abs(p.Y - br.Item3.Bottom) <= 3)
                    {
                        band = br.Item1;
                        body = br.Item3;
                        foreach (XElement c in br.Item1.Elements().Reverse())
                        {
                            RectangleF r = CtrlRect(c, br.Item3);
                            r.Inflate(3, 3);
                            if (r.Contains(p))
                                return c;
                        }
                        if (br.Item2.Contains(p) || br.Item3.Contains(p))
                            return null;
                    }
                }
                return null;
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                Focus();
                _down = e.Location;
                _mode = 0;
                _changed = false;
                Rectangle body;
                XElement band;
                XElement hit = HitControl(e.Location, out body, out band);
                bool ctrl = (ModifierKeys & Keys.Control) != 0;
                if (hit != null)
                {
                    if (ctrl || !_d.IsSelected(hit))
                        _d.Select(hit, ctrl);
                    RectangleF r = CtrlRect(hit, body);
                    _mode = _d.Selected.Count == 1 && Math.Abs(e.X - r.Right) <= 4 && Math.Abs(e.Y - r.Bottom) <= 4 ? 2 : 1;
                }
                else if (band != null)
                {
                    if (Math.Abs(e.Y - body.Bottom) <= 3)
                    {
                        _mode = 3;
                        _bandDrag = band;
                    }
                    if (!ctrl)
                        _d.Select(null, false);
                    _d._currentBand = band;
                    Invalidate();
                }
                _start = _d.Selected.ToDictionary(c => c, c => new RectangleF(F(c, "Left"), F(c, "Top"), F(c, "Width"), F(c, "Height")));
                if (_mode == 3)
                    _start[_bandDrag] = new RectangleF(0, 0, 0, F(_bandDrag, "Height"));
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (e.Button != MouseButtons.Left || _mode == 0)
                    return;
                float dx = (e.X - _down.X) / S, dy = (e.Y - _down.Y) / S;
                if (!_changed && Math.Abs(dx) < 2 && Math.Abs(dy) < 2)
                    return;
                if (!_changed)
                {
                    _d.BeginChange();
                    _changed = true;
                }
                foreach (var kv in _start)
                {
                    if (_mode == 1)
                    {
                        SetF(kv.Key, "Left", SnapIf(kv.Value.X + dx));
                        SetF(kv.Key, "Top", SnapIf(kv.Value.Y + dy));
                    }
                    else if (_mode == 2)
                    {
                        SetF(kv.Key, "Width", SnapIf(kv.Value.Width + dx));
                        SetF(kv.Key, "Height", kv.Key.Name.LocalName == "Line" ? kv.Value.Height + dy : SnapIf(kv.Value.Height + dy));
                    }
                    else if (_mode == 3 && kv.Key == _bandDrag)
                    {
                        SetF(kv.Key, "Height", SnapIf(kv.Value.Height + dy));
                    }
                }
                if (_mode == 3)
                    _d.RefreshSurface();
                Invalidate();
            }

            private float SnapIf(float v)
            {
                return _d.ShowGrid ? Snap(v) : v;
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (_changed)
                    _d.EndChange();
                _mode = 0;
                _changed = false;
            }

            protected override void OnMouseDoubleClick(MouseEventArgs e)
            {
                base.OnMouseDoubleClick(e);
                Rectangle body;
                XElement band;
                XElement hit = HitControl(e.Location, out body, out band);
                _d.EditProperties(hit ?? band);
            }

            protected override bool IsInputKey(Keys keyData)
            {
                Keys k = keyData & Keys.KeyCode;
                return k == Keys.Left || k == Keys.Right || k == Keys.Up || k == Keys.Down || base.IsInputKey(keyData);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                if (e.KeyCode == Keys.Delete)
                {
                    _d.Execute(CommandType.EditDelete);
                    return;
                }
                float dx = e.KeyCode == Keys.Left ? -1 : e.KeyCode == Keys.Right ? 1 : 0;
                float dy = e.KeyCode == Keys.Up ? -1 : e.KeyCode == Keys.Down ? 1 : 0;
                if ((dx == 0 && dy == 0) || _d.Selected.Count == 0)
                    return;
                float step = _d.ShowGrid ? GRID : 1f;
                _d.BeginChange();
                foreach (XElement c in _d.Selected)
                {
                    SetF(c, "Left", F(c, "Left") + dx * step);
                    SetF(c, "Top", F(c, "Top") + dy * step);
                }
                _d.EndChange();
                e.Handled = true;
            }
        }

        /// <summary>The report explorer: the bands and their controls, the data fields, and adding or removing items.</summary>
        private sealed class ExplorerForm : Form
        {
            private readonly EndUserDesigner _d;
            private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            private readonly ListBox _fields = new ListBox { Dock = DockStyle.Fill };

            public ExplorerForm(EndUserDesigner d)
            {
                _d = d;
                Text = "Report Explorer";
                FormBorderStyle = FormBorderStyle.SizableToolWindow;
                ShowInTaskbar = false;
                Size = new Size(320, 560);
                StartPosition = FormStartPosition.Manual;
                var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 260 };
                split.Panel1.Controls.Add(_tree);
                split.Panel2.Controls.Add(_fields);
                split.Panel2.Controls.Add(new Label { Text = "Data fields (double-click adds a text box):", Dock = DockStyle.Top, Height = 18 });
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 96 };
                AddButton(buttons, "Field", () => { if (_fields.SelectedItem != null) _d.AddControl("TextBox", _fields.SelectedItem.ToString()); });
                AddButton(buttons, "Field Label", () => _d.AddControl("Label", _fields.SelectedItem == null ? "" : _fields.SelectedItem.ToString()));
                AddButton(buttons, "Line", () => _d.AddControl("Line", ""));
                AddButton(buttons, "Box", () => _d.AddControl("Box", ""));
                AddButton(buttons, "Picture", () => _d.AddControl("Picture", ""));
                AddButton(buttons, "Section...", AddSection);
                AddButton(buttons, "Delete", DeleteItem);
                Controls.Add(split);
                Controls.Add(buttons);
                _fields.DoubleClick += (s, e) => { if (_fields.SelectedItem != null) _d.AddControl("TextBox", _fields.SelectedItem.ToString()); };
                _tree.AfterSelect += (s, e) =>
                {
                    if (e.Action != TreeViewAction.Unknown && e.Node?.Tag is XElement x)
                        _d.Select(x, false);
                };
                _tree.NodeMouseDoubleClick += (s, e) => { if (e.Node?.Tag is XElement x) _d.EditProperties(x); };
            }

            private static void AddButton(FlowLayoutPanel panel, string text, Action click)
            {
                var b = new Button { Text = text, AutoSize = true };
                b.Click += (s, e) => click();
                panel.Controls.Add(b);
            }

            internal void Reload()
            {
                _tree.BeginUpdate();
                _tree.Nodes.Clear();
                foreach (XElement band in _d.Bands)
                {
                    var node = new TreeNode(dbATReport.Attr(band, "Type") + (dbATReport.Attr(band, "GroupBy").Length > 0 ? " [" + dbATReport.Attr(band, "GroupBy") + "]" : "")) { Tag = band };
                    foreach (XElement c in band.Elements())
                    {
                        string detail = dbATReport.Attr(c, "DataField").Length > 0 ? dbATReport.Attr(c, "DataField") : dbATReport.Attr(c, "Text");
                        node.Nodes.Add(new TreeNode(c.Name.LocalName + ": " + (dbATReport.Attr(c, "Name").Length > 0 ? dbATReport.Attr(c, "Name") : "") + (detail.Length > 0 ? " (" + detail + ")" : "")) { Tag = c });
                    }
                    _tree.Nodes.Add(node);
                }
                _tree.ExpandAll();
                _tree.EndUpdate();
                _fields.Items.Clear();
                foreach (string f in _d.DataFieldNames())
                    _fields.Items.Add(f);
            }

            private void AddSection()
            {
                using (var frm = new Form { Text = "Add Section", Size = new Size(300, 170), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog })
                {
                    var type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 10), Width = 260 };
                    type.Items.AddRange(new object[] { "ReportHeader", "PageHeader", "GroupHeader", "Detail", "GroupFooter", "PageFooter", "ReportFooter" });
                    type.SelectedIndex = 2;
                    var group = new ComboBox { Location = new Point(10, 45), Width = 260 };
                    foreach (string f in _d.DataFieldNames())
                        group.Items.Add(f);
                    frm.Controls.Add(type);
                    frm.Controls.Add(group);
                    frm.Controls.Add(OkCancel(frm));
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        string t = type.Text;
                        string g = t.StartsWith("Group") ? group.Text.Trim() : "";
                        if (t.StartsWith("Group") && g.Length == 0)
                            return;
                        _d.AddSection(t, g);
                    }
                }
            }

            private void DeleteItem()
            {
                if (_tree.SelectedNode?.Tag is XElement x)
                {
                    if (x.Name.LocalName == "Section")
                        _d.DeleteSection(x);
                    else
                    {
                        _d.Select(x, false);
                        _d.Execute(CommandType.EditDelete);
                    }
                }
            }
        }
    }
}
