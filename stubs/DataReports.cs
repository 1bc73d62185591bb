// Stand-in for the DataReports report engine (an outside, closed library the program was built
// against: dbATReport, DataReports.Viewer.PrintViewer, DataReports.Design.UserDesigner.EndUserDesigner).
// It carries only the members the program calls, written from those calls:
//  - a report layout is kept as its XML text (see "Layout format" below): load, save, and the
//    designer's commands edit that XML;
//  - dbATReport.Generate lays the data rows out on pages (bands, groups, page breaks, page header
//    and footer, [tokens], summaries);
//  - the pages are previewed (PrintViewer), printed (System.Drawing.Printing), and exported to PDF
//    (a small PDF writer with the standard PDF fonts, DataReports.Export.cs), image files and HTML.
// The layout scripts (VB text in Script) are kept and saved but not run: the values the scripts
// filled in (page numbers, date, report number, company info and logos) are [tokens] and picture
// sources instead.
//
// Layout format (units: 1/100 inch; margins in millimetres):
// <Report>
//   <PageSettings PaperKind="Letter" Orientation="Portrait" DefaultPaperSize="True" DefaultPaperSource="True"
//                 MarginLeft="12.7" MarginRight="12.7" MarginTop="12.7" MarginBottom="12.7" />
//   <Section Type="ReportHeader|PageHeader|GroupHeader|Detail|GroupFooter|PageFooter|ReportFooter"
//            Height="30" [GroupBy="Field"] [NewPage="Before"]>
//     <Label Name="" Left="" Top="" Width="" Height="" Text="Page [PageNumber] of [PageCount]" />
//     <TextBox ... DataField="Field" [Format="N2"] [SummaryType="Sum|Count|Avg|Min|Max"] [CanGrow="True"] />
//     <Picture ... Source="ImageFile1..4|ImageSignature|<DataField>" />
//     <Line ... />  (from Left,Top to Left+Width,Top+Height)   <Box ... />
//     common: FontName FontSize FontStyle="Bold,Italic,Underline" ForeColor (name, ARGB or "TextColor")
//             BackColor Align="Left|Center|Right" Border="True" LineWidth
//   </Section>
//   <ScriptInfo ScriptLanguage="VB" Script="..." />
// </Report>
// Tokens in Label text: [PageNumber] [PageCount] [Date] (today's date when UseTodayDate is set)
// [ReportNumber] [InfoText1]..[InfoText10] [InfoComments] [QueryPromptText] [QueryResultsText] and
// [AnyDataField] of the current row.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace DataReports
{
    /// <summary>
    /// dbATReport keeps its layout as an XDocument: SetLayoutText copies the page settings and
    /// script into properties, and GetLayoutText writes them back. Generate hands the report to
    /// RptRenderer, which reads rows from a DataView, a DataTable or a DataSet's first table. When
    /// a GroupBy value changes, it emits group footers innermost first, then group headers
    /// outermost first. It starts a new page when a band on a page that already holds body bands
    /// would run past the page footer's top. [PageCount] is filled in after all pages exist, and
    /// RptPainter draws the items for screen, bitmap and printer.
    /// </summary>
    public enum PageOrientation
    {
        Portrait = 0,
        Landscape = 1
    }

    public enum ScriptLanguage
    {
        VB = 0,
        CSharp = 1
    }

    public class PageMargins
    {
        /// <summary>Millimetres.</summary>
        public float Left { get; set; } = 12.7f;
        public float Right { get; set; } = 12.7f;
        public float Top { get; set; } = 12.7f;
        public float Bottom { get; set; } = 12.7f;
    }

    public class PageSetting
    {
        public PageMargins Margins { get; } = new PageMargins();
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public bool DefaultPaperSize { get; set; } = true;
        public PageOrientation Orientation { get; set; } = PageOrientation.Portrait;

        /// <summary>The paper size in 1/100 inch, turned for landscape.</summary>
        internal SizeF PaperSizeHundredths()
        {
            SizeF s;
            switch (PaperKind)
            {
                case PaperKind.A4: s = new SizeF(827f, 1169f); break;
                case PaperKind.A5: s = new SizeF(583f, 827f); break;
                case PaperKind.A3: s = new SizeF(1169f, 1654f); break;
                case PaperKind.Legal: s = new SizeF(850f, 1400f); break;
                case PaperKind.Executive: s = new SizeF(725f, 1050f); break;
                case PaperKind.Tabloid: s = new SizeF(1100f, 1700f); break;
                default: s = new SizeF(850f, 1100f); break;
            }
            return Orientation == PageOrientation.Landscape ? new SizeF(s.Height, s.Width) : s;
        }
    }

    /// <summary>The report: its layout (XML), data, parameters and the generated pages.</summary>
    public class dbATReport : IDisposable
    {
        internal XDocument Layout;

        public dbATReport()
        {
            Layout = NewLayout();
        }

        public object DataSource { get; set; }
        public PageSetting PageSetting { get; } = new PageSetting();

        public PaperKind PaperKind
        {
            get { return PageSetting.PaperKind; }
            set { PageSetting.PaperKind = value; }
        }

        public PageOrientation Orientation
        {
            get { return PageSetting.Orientation; }
            set { PageSetting.Orientation = value; }
        }

        public bool DefaultPaperSize
        {
            get { return PageSetting.DefaultPaperSize; }
            set { PageSetting.DefaultPaperSize = value; }
        }

        public bool DefaultPaperSource { get; set; } = true;
        public ScriptLanguage ScriptLanguage { get; set; } = ScriptLanguage.VB;
        public string Script { get; set; } = "";

        // Parameters the layouts use.
        public string ReportNumber { get; set; } = "";
        public string Image1FilePath { get; set; } = "";
        public string Image2FilePath { get; set; } = "";
        public string Image3FilePath { get; set; } = "";
        public string Image4FilePath { get; set; } = "";
        public string ImageSignaturePath { get; set; } = "";
        public byte[] ImageFile1 { get; set; }
        public byte[] ImageFile2 { get; set; }
        public byte[] ImageFile3 { get; set; }
        public byte[] ImageFile4 { get; set; }
        public byte[] ImageSignature { get; set; }
        public string InfoText1 { get; set; } = "";
        public string InfoText2 { get; set; } = "";
        public string InfoText3 { get; set; } = "";
        public string InfoText4 { get; set; } = "";
        public string InfoText5 { get; set; } = "";
        public string InfoText6 { get; set; } = "";
        public string InfoText7 { get; set; } = "";
        public string InfoText8 { get; set; } = "";
        public string InfoText9 { get; set; } = "";
        public string InfoText10 { get; set; } = "";
        public string InfoComments { get; set; } = "";
        public string QueryPromptText { get; set; } = "";
        public string QueryResultsText { get; set; } = "";
        public bool UseTodayDate { get; set; }
        /// <summary>ARGB as text; the colour of the controls whose ForeColor is "TextColor".</summary>
        public string TextColor { get; set; } = "";
        public string CustomFieldNames { get; set; } = "";

        /// <summary>The generated pages, for the viewer and the printer.</summary>
        public RptDocument Document { get; private set; }

        internal static XDocument NewLayout()
        {
            return new XDocument(new XElement("Report",
                new XElement("PageSettings"),
                new XElement("Section", new XAttribute("Type", "PageHeader"), new XAttribute("Height", "40")),
                new XElement("Section", new XAttribute("Type", "Detail"), new XAttribute("Height", "25")),
                new XElement("Section", new XAttribute("Type", "PageFooter"), new XAttribute("Height", "30")),
                new XElement("ScriptInfo", new XAttribute("ScriptLanguage", "VB"), new XAttribute("Script", ""))));
        }

        public void LoadLayout(ref Stream layoutStream)
        {
            using (var reader = new StreamReader(layoutStream, Encoding.UTF8, true, 4096, true))
                SetLayoutText(reader.ReadToEnd());
        }

        internal void LoadLayout(string path)
        {
            SetLayoutText(File.ReadAllText(path));
        }

        /// <summary>Parses the layout XML and reads the page settings and the script out of it.</summary>
        internal void SetLayoutText(string xml)
        {
            XDocument doc = XDocument.Parse(xml.Trim());
            if (doc.Root == null || doc.Root.Name.LocalName != "Report")
                throw new InvalidDataException("The file is not a report layout.");
            Layout = doc;
            XElement ps = doc.Root.Element("PageSettings");
            if (ps != null)
            {
                PageSetting.PaperKind = RptUtil.ParseEnum(Attr(ps, "PaperKind"), PaperKind.Letter);
                PageSetting.Orientation = RptUtil.ParseEnum(Attr(ps, "Orientation"), PageOrientation.Portrait);
                PageSetting.DefaultPaperSize = Attr(ps, "DefaultPaperSize") != "False";
                DefaultPaperSource = Attr(ps, "DefaultPaperSource") != "False";
                PageSetting.Margins.Left = RptUtil.ParseFloat(Attr(ps, "MarginLeft"), 12.7f);
                PageSetting.Margins.Right = RptUtil.ParseFloat(Attr(ps, "MarginRight"), 12.7f);
                PageSetting.Margins.Top = RptUtil.ParseFloat(Attr(ps, "MarginTop"), 12.7f);
                PageSetting.Margins.Bottom = RptUtil.ParseFloat(Attr(ps, "MarginBottom"), 12.7f);
            }
            XElement si = doc.Root.Element("ScriptInfo");
            Script = si == null ? "" : Attr(si, "Script");
            ScriptLanguage = si == null ? ScriptLanguage.VB : RptUtil.ParseEnum(Attr(si, "ScriptLanguage"), ScriptLanguage.VB);
        }

        /// <summary>The layout XML with the current page settings and script written into it.</summary>
        internal string GetLayoutText()
        {
            XElement root = Layout.Root;
            XElement ps = root.Element("PageSettings");
            if (ps == null)
            {
                ps = new XElement("PageSettings");
                root.AddFirst(ps);
            }
            ps.SetAttributeValue("PaperKind", PageSetting.PaperKind.ToString());
            ps.SetAttributeValue("Orientation", PageSetting.Orientation.ToString());
            ps.SetAttributeValue("DefaultPaperSize", PageSetting.DefaultPaperSize.ToString());
            ps.SetAttributeValue("DefaultPaperSource", DefaultPaperSource.ToString());
            ps.SetAttributeValue("MarginLeft", PageSetting.Margins.Left.ToString(CultureInfo.InvariantCulture));
            ps.SetAttributeValue("MarginRight", PageSetting.Margins.Right.ToString(CultureInfo.InvariantCulture));
            ps.SetAttributeValue("MarginTop", PageSetting.Margins.Top.ToString(CultureInfo.InvariantCulture));
            ps.SetAttributeValue("MarginBottom", PageSetting.Margins.Bottom.ToString(CultureInfo.InvariantCulture));
            XElement si = root.Element("ScriptInfo");
            if (si != null)
                si.Remove();
            // The script element stays the last one and Script its last attribute.
            root.Add(new XElement("ScriptInfo", new XAttribute("ScriptLanguage", ScriptLanguage.ToString()), new XAttribute("Script", Script ?? "")));
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), NewLineHandling = NewLineHandling.Entitize };
            var sb = new StringBuilder();
            using (var sw = new RptUtf8StringWriter(sb))
            using (XmlWriter xw = XmlWriter.Create(sw, settings))
                Layout.Save(xw);
            return sb.ToString();
        }

        public void SaveLayout(string path)
        {
            File.WriteAllText(path, GetLayoutText(), new UTF8Encoding(false));
        }

        internal void SaveLayout(Stream stream)
        {
            byte[] data = new UTF8Encoding(false).GetBytes(GetLayoutText());
            stream.Write(data, 0, data.Length);
        }

        internal static string Attr(XElement e, string name)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? "" : a.Value;
        }

        /// <summary>Lays the data rows out on pages.</summary>
        public void Generate()
        {
            Document = new RptRenderer(this).Render();
        }

        public void Dispose()
        {
            if (Document != null)
            {
                Document.Dispose();
                Document = null;
            }
        }
    }

    internal sealed class RptUtf8StringWriter : StringWriter
    {
        public RptUtf8StringWriter(StringBuilder sb) : base(sb, CultureInfo.InvariantCulture) { }
        public override Encoding Encoding => new UTF8Encoding(false);
    }

    internal static class RptUtil
    {
        internal static T ParseEnum<T>(string text, T fallback) where T : struct
        {
            T val;
            return Enum.TryParse(text, true, out val) ? val : fallback;
        }

        internal static float ParseFloat(string text, float fallback)
        {
            float val;
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out val) ? val : fallback;
        }

        internal static Color ParseColor(string text, Color fallback)
        {
            if (string.IsNullOrEmpty(text))
                return fallback;
            int argb;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out argb))
            {
                Color c = Color.FromArgb(argb);
                // An ARGB value with no alpha (such as "0") means the opaque colour.
                return c.A == 0 ? Color.FromArgb(255, c) : c;
            }
            if (text.StartsWith("#") && text.Length == 7)
            {
                try { return ColorTranslator.FromHtml(text); } catch (Exception) { return fallback; }
            }
            Color named = Color.FromName(text);
            return named.IsKnownColor ? named : fallback;
        }

        internal static float MmToHundredths(float mm)
        {
            return mm / 25.4f * 100f;
        }
    }

    internal enum RptItemKind
    {
        Text,
        Line,
        Box,
        Image
    }

    /// <summary>One drawn thing on a page; positions in 1/100 inch from the page's top left corner.</summary>
    public class RptItem
    {
        internal RptItemKind Kind;
        internal RectangleF Bounds;
        internal string Text = "";
        internal string FontName = "Arial";
        internal float FontSize = 9f;
        internal FontStyle Style = FontStyle.Regular;
        internal Color Fore = Color.Black;
        internal Color Back = Color.Empty;
        internal StringAlignment Align = StringAlignment.Near;
        internal bool Border;
        internal float LineWidth = 1f;
        internal byte[] ImageData;
        private Image _image;

        internal Image GetImage()
        {
            if (_image == null && ImageData != null && ImageData.Length > 0)
            {
                try
                {
                    using (var ms = new MemoryStream(ImageData))
                        _image = new Bitmap(Image.FromStream(ms));
                }
                catch (Exception)
                {
                    ImageData = null;
                }
            }
            return _image;
        }

        internal Font CreateFont()
        {
            try
            {
                return new Font(FontName, FontSize <= 0 ? 9f : FontSize, Style, GraphicsUnit.Point);
            }
            catch (Exception)
            {
                return new Font(FontFamily.GenericSansSerif, FontSize <= 0 ? 9f : FontSize, Style, GraphicsUnit.Point);
            }
        }

        /// <summary>The image's rectangle inside Bounds, zoomed with its aspect ratio kept.</summary>
        internal RectangleF ImageRect()
        {
            Image img = GetImage();
            if (img == null || img.Width == 0 || img.Height == 0)
                return Bounds;
            float scale = Math.Min(Bounds.Width / img.Width, Bounds.Height / img.Height);
            float w = img.Width * scale, h = img.Height * scale;
            return new RectangleF(Bounds.X + (Bounds.Width - w) / 2f, Bounds.Y + (Bounds.Height - h) / 2f, w, h);
        }

        internal void Release()
        {
            if (_image != null)
            {
                _image.Dispose();
                _image = null;
            }
        }
    }

    public class RptPage
    {
        internal SizeF Size;
        internal List<RptItem> Items = new List<RptItem>();
    }

    /// <summary>The generated pages; printing it prints them.</summary>
    public class RptDocument : PrintDocument
    {
        internal List<RptPage> Pages = new List<RptPage>();
        internal PageSetting Setting;
        private int _printIndex;
        private int _printLast;

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            try
            {
                DefaultPageSettings.Landscape = Setting.Orientation == PageOrientation.Landscape;
                if (!Setting.DefaultPaperSize)
                {
                    foreach (PaperSize ps in PrinterSettings.PaperSizes)
                    {
                        if (ps.Kind == Setting.PaperKind)
                        {
                            DefaultPageSettings.PaperSize = ps;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The printer's own settings stay.
            }
            _printIndex = 0;
            _printLast = Pages.Count - 1;
            if (PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                _printIndex = Math.Max(0, PrinterSettings.FromPage - 1);
                _printLast = Math.Min(Pages.Count - 1, PrinterSettings.ToPage - 1);
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (_printIndex <= _printLast && _printIndex < Pages.Count)
            {
                Graphics g = e.Graphics;
                g.PageUnit = GraphicsUnit.Display;
                // Page items are placed from the paper's corner; the printer's origin is its
                // printable area.
                g.TranslateTransform(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY);
                RptPainter.DrawPage(g, Pages[_printIndex], true);
                g.ResetTransform();
            }
            _printIndex++;
            e.HasMorePages = _printIndex <= _printLast && _printIndex < Pages.Count;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (RptPage p in Pages)
                {
                    foreach (RptItem it in p.Items)
                        it.Release();
                }
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Draws a page's items on a Graphics whose unit is 1/100 inch.</summary>
    internal static class RptPainter
    {
        private static readonly bool MonoPrinting = Type.GetType("Mono.Runtime") != null;

        internal static void DrawPage(Graphics g, RptPage page, bool forPrinter)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            foreach (RptItem it in page.Items)
            {
                switch (it.Kind)
                {
                    case RptItemKind.Text:
                        if (it.Back != Color.Empty && it.Back.A > 0)
                            using (var b = new SolidBrush(it.Back))
                                g.FillRectangle(b, it.Bounds);
                        using (Font f = it.CreateFont())
                        using (var brush = new SolidBrush(it.Fore))
                        using (var sf = new StringFormat { Alignment = it.Align, Trimming = StringTrimming.Word })
                        {
                            // Mono's printer graphics drop text clipped to its layout box.
                            if (forPrinter)
                                sf.FormatFlags |= StringFormatFlags.NoClip;
                            RectangleF box = it.Bounds;
                            // Mono's printer graphics place text in points (1/72 inch) while
                            // everything else is in 1/100 inch: the text box is scaled to match.
                            if (forPrinter && MonoPrinting)
                                box = new RectangleF(box.X * 0.72f, box.Y * 0.72f, box.Width * 0.72f, box.Height * 0.72f);
                            g.DrawString(it.Text, f, brush, box, sf);
                        }
                        if (it.Border)
                            using (var pen = new Pen(it.Fore, it.LineWidth))
                                g.DrawRectangle(pen, it.Bounds.X, it.Bounds.Y, it.Bounds.Width, it.Bounds.Height);
                        break;
                    case RptItemKind.Line:
                        using (var pen = new Pen(it.Fore, it.LineWidth))
                            g.DrawLine(pen, it.Bounds.Left, it.Bounds.Top, it.Bounds.Right, it.Bounds.Bottom);
                        break;
                    case RptItemKind.Box:
                        if (it.Back != Color.Empty && it.Back.A > 0)
                            using (var b = new SolidBrush(it.Back))
                                g.FillRectangle(b, it.Bounds);
                        using (var pen = new Pen(it.Fore, it.LineWidth))
                            g.DrawRectangle(pen, it.Bounds.X, it.Bounds.Y, it.Bounds.Width, it.Bounds.Height);
                        break;
                    case RptItemKind.Image:
                        Image img = it.GetImage();
                        if (img != null)
                            g.DrawImage(img, it.ImageRect());
                        if (it.Border)
                            using (var pen = new Pen(it.Fore, it.LineWidth))
                                g.DrawRectangle(pen, it.Bounds.X, it.Bounds.Y, it.Bounds.Width, it.Bounds.Height);
                        break;
                }
            }
        }

        /// <summary>A page drawn on a white bitmap at the given resolution.</summary>
        internal static Bitmap PageBitmap(RptPage page, float dpi)
        {
            int w = Math.Max(1, (int)Math.Ceiling(page.Size.Width * dpi / 100f));
            int h = Math.Max(1, (int)Math.Ceiling(page.Size.Height * dpi / 100f));
            var bmp = new Bitmap(w, h);
            bmp.SetResolution(dpi, dpi);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.PageUnit = GraphicsUnit.Pixel;
                g.ScaleTransform(dpi / 100f, dpi / 100f);
                DrawPage(g, page, false);
            }
            return bmp;
        }
    }

    /// <summary>Lays the report's bands out on pages, one band instance after another.</summary>
    internal class RptRenderer
    {
        private readonly dbATReport _rpt;
        private readonly List<DataRow> _rows = new List<DataRow>();
        private DataTable _table;
        private readonly RptDocument _doc = new RptDocument();
        private SizeF _paper;
        private float _left, _right, _top, _bottom;
        private RptPage _page;
        private float _y;
        private bool _pageHasBody;
        private XElement _pageHeader, _pageFooter;
        private DataRow _curRow;
        private readonly Graphics _measure;
        private readonly Bitmap _measureBmp;
        private Color _textColor;

        internal RptRenderer(dbATReport rpt)
        {
            _rpt = rpt;
            _measureBmp = new Bitmap(1, 1);
            _measureBmp.SetResolution(100f, 100f);
            _measure = Graphics.FromImage(_measureBmp);
            _measure.PageUnit = GraphicsUnit.Pixel;
        }

        private void ReadRows()
        {
            object src = _rpt.DataSource;
            if (src is DataView dv)
            {
                _table = dv.Table;
                foreach (DataRowView drv in dv)
                    _rows.Add(drv.Row);
            }
            else if (src is DataTable dt)
            {
                _table = dt;
                foreach (DataRow r in dt.Rows)
                {
                    if (r.RowState != DataRowState.Deleted)
                        _rows.Add(r);
                }
            }
            else if (src is DataSet ds && ds.Tables.Count > 0)
            {
                _table = ds.Tables[0];
                foreach (DataRow r in _table.Rows)
                    _rows.Add(r);
            }
        }

        internal RptDocument Render()
        {
            try
            {
                ReadRows();
                PageSetting ps = _rpt.PageSetting;
                _doc.Setting = ps;
                _paper = ps.PaperSizeHundredths();
                _left = RptUtil.MmToHundredths(ps.Margins.Left);
                _right = RptUtil.MmToHundredths(ps.Margins.Right);
                _top = RptUtil.MmToHundredths(ps.Margins.Top);
                _bottom = RptUtil.MmToHundredths(ps.Margins.Bottom);
                _textColor = RptUtil.ParseColor(_rpt.TextColor, Color.Black);

                List<XElement> sections = _rpt.Layout.Root.Elements("Section").ToList();
                XElement reportHeader = FindSection(sections, "ReportHeader");
                XElement reportFooter = FindSection(sections, "ReportFooter");
                XElement detail = FindSection(sections, "Detail");
                _pageHeader = FindSection(sections, "PageHeader");
                _pageFooter = FindSection(sections, "PageFooter");
                List<XElement> groupHeaders = sections.Where(s => dbATReport.Attr(s, "Type") == "GroupHeader").ToList();
                List<XElement> groupFooters = sections.Where(s => dbATReport.Attr(s, "Type") == "GroupFooter").ToList();
                var groupFields = groupHeaders.Select(g => dbATReport.Attr(g, "GroupBy")).ToList();
                int groupCount = groupHeaders.Count;
                var groupStart = new int[groupCount];

                _curRow = _rows.Count > 0 ? _rows[0] : null;
                NewPage(reportHeader);

                for (int i = 0; i < _rows.Count; i++)
                {
                    DataRow row = _rows[i];
                    int changed = groupCount;
                    if (i == 0)
                    {
                        changed = 0;
                    }
                    else
                    {
                        for (int g = 0; g < groupCount; g++)
                        {
                            if (GroupValue(_rows[i - 1], groupFields[g]) != GroupValue(row, groupFields[g]))
                            {
                                changed = g;
                                break;
                            }
                        }
                    }
                    if (i > 0)
                    {
                        for (int g = groupCount - 1; g >= changed; g--)
                            EmitGroupFooter(groupFooters, groupFields[g], groupStart[g], i);
                    }
                    for (int g = changed; g < groupCount; g++)
                    {
                        groupStart[g] = i;
                        _curRow = row;
                        EmitBand(groupHeaders[g], row, GroupRows(i, groupFields, g));
                    }
                    _curRow = row;
                    if (detail != null)
                        EmitBand(detail, row, new List<DataRow> { row });
                }
                if (_rows.Count > 0)
                {
                    for (int g = groupCount - 1; g >= 0; g--)
                        EmitGroupFooter(groupFooters, groupFields[g], groupStart[g], _rows.Count);
                }
                if (reportFooter != null)
                    EmitBand(reportFooter, _curRow, _rows);
                FinishPage();

                int count = _doc.Pages.Count;
                foreach (RptPage p in _doc.Pages)
                {
                    foreach (RptItem it in p.Items)
                    {
                        if (it.Kind == RptItemKind.Text && it.Text.IndexOf("[PageCount]", StringComparison.OrdinalIgnoreCase) >= 0)
                            it.Text = ReplaceToken(it.Text, "[PageCount]", count.ToString());
                    }
                }
                return _doc;
            }
            finally
            {
                _measure.Dispose();
                _measureBmp.Dispose();
            }
        }

        private static XElement FindSection(List<XElement> sections, string type)
        {
            return sections.FirstOrDefault(s => dbATReport.Attr(s, "Type") == type);
        }

        private string GroupValue(DataRow row, string field)
        {
            if (row == null || field.Length == 0 || !row.Table.Columns.Contains(field))
                return "";
            return Convert.ToString(row[field], CultureInfo.InvariantCulture);
        }

        /// <summary>The rows of the group (level g) that starts at row index start.</summary>
        private List<DataRow> GroupRows(int start, List<string> fields, int level)
        {
            var list = new List<DataRow>();
            for (int j = start; j < _rows.Count; j++)
            {
                bool same = true;
                for (int g = 0; g <= level && same; g++)
                    same = GroupValue(_rows[j], fields[g]) == GroupValue(_rows[start], fields[g]);
                if (!same)
                    break;
                list.Add(_rows[j]);
            }
            return list;
        }

        private void EmitGroupFooter(List<XElement> footers, string field, int start, int end)
        {
            XElement footer = footers.FirstOrDefault(f => dbATReport.Attr(f, "GroupBy") == field);
            if (footer == null)
                return;
            EmitBand(footer, _rows[end - 1], _rows.GetRange(start, end - start));
        }

        private float BodyBottom()
        {
            float footer = _pageFooter == null ? 0f : RptUtil.ParseFloat(dbATReport.Attr(_pageFooter, "Height"), 0f);
            return _paper.Height - _bottom - footer;
        }

        /// <summary>Starts a page: the report header (first page only), then the page header.</summary>
        private void NewPage(XElement reportHeader = null)
        {
            FinishPage();
            _page = new RptPage { Size = _paper };
            _doc.Pages.Add(_page);
            _y = _top;
            _pageHasBody = false;
            if (reportHeader != null && dbATReport.Attr(reportHeader, "Visible") != "False")
                _y += PlaceBand(reportHeader, _curRow, _rows, _y);
            if (_pageHeader != null)
                _y += PlaceBand(_pageHeader, _curRow, _rows, _y);
        }

        private void FinishPage()
        {
            if (_page != null && _pageFooter != null)
            {
                float h = RptUtil.ParseFloat(dbATReport.Attr(_pageFooter, "Height"), 0f);
                PlaceBand(_pageFooter, _curRow, _rows, _paper.Height - _bottom - h);
            }
            _page = null;
        }

        private void EmitBand(XElement band, DataRow row, List<DataRow> scope)
        {
            if (dbATReport.Attr(band, "Visible") == "False")
                return;
            float h = MeasureBand(band, row, scope);
            bool newPageBefore = dbATReport.Attr(band, "NewPage") == "Before";
            if (_pageHasBody && (newPageBefore || _y + h > BodyBottom()))
            {
                _curRow = row;
                NewPage();
            }
            _y += PlaceBand(band, row, scope, _y);
            _pageHasBody = true;
            if (dbATReport.Attr(band, "NewPage") == "After")
            {
                _curRow = row;
                NewPage();
            }
        }

        private float MeasureBand(XElement band, DataRow row, List<DataRow> scope)
        {
            // A growing text control makes its band taller by as much as it grows.
            float h = RptUtil.ParseFloat(dbATReport.Attr(band, "Height"), 0f);
            float grow = 0f;
            foreach (XElement c in band.Elements())
            {
                if (dbATReport.Attr(c, "CanGrow") != "True")
                    continue;
                grow = Math.Max(grow, ControlHeight(c, row, scope) - RptUtil.ParseFloat(dbATReport.Attr(c, "Height"), 20f));
            }
            return h + grow;
        }

        private float ControlHeight(XElement c, DataRow row, List<DataRow> scope)
        {
            float height = RptUtil.ParseFloat(dbATReport.Attr(c, "Height"), 20f);
            if (dbATReport.Attr(c, "CanGrow") != "True" || (c.Name.LocalName != "TextBox" && c.Name.LocalName != "Label"))
                return height;
            RptItem probe = TextItem(c, row, scope, new RectangleF(0, 0, RptUtil.ParseFloat(dbATReport.Attr(c, "Width"), 100f), height));
            using (Font f = probe.CreateFont())
            {
                SizeF s = _measure.MeasureString(probe.Text, f, (int)Math.Max(1f, probe.Bounds.Width));
                return Math.Max(height, s.Height + 2f);
            }
        }

        /// <summary>Places the band's controls at y on the current page; returns the band's height.</summary>
        private float PlaceBand(XElement band, DataRow row, List<DataRow> scope, float y)
        {
            float h = MeasureBand(band, row, scope);
            foreach (XElement c in band.Elements())
            {
                if (dbATReport.Attr(c, "Visible") == "False")
                    continue;
                float left = _left + RptUtil.ParseFloat(dbATReport.Attr(c, "Left"), 0f);
                float top = y + RptUtil.ParseFloat(dbATReport.Attr(c, "Top"), 0f);
                float width = RptUtil.ParseFloat(dbATReport.Attr(c, "Width"), 100f);
                float height = ControlHeight(c, row, scope);
                var bounds = new RectangleF(left, top, width, height);
                RptItem item = null;
                switch (c.Name.LocalName)
                {
                    case "Label":
                    case "TextBox":
                        item = TextItem(c, row, scope, bounds);
                        break;
                    case "Line":
                        item = new RptItem { Kind = RptItemKind.Line, Bounds = bounds };
                        break;
                    case "Box":
                        item = new RptItem { Kind = RptItemKind.Box, Bounds = bounds };
                        break;
                    case "Picture":
                        item = new RptItem { Kind = RptItemKind.Image, Bounds = bounds, ImageData = PictureData(dbATReport.Attr(c, "Source"), row) };
                        if (item.ImageData == null && dbATReport.Attr(c, "Border") != "True")
                            item = null;
                        break;
                }
                if (item == null)
                    continue;
                if (item.Kind != RptItemKind.Text)
                {
                    item.Fore = ControlColor(dbATReport.Attr(c, "ForeColor"), Color.Black);
                    item.Back = ControlColor(dbATReport.Attr(c, "BackColor"), Color.Empty);
                    item.Border = dbATReport.Attr(c, "Border") == "True";
                    item.LineWidth = RptUtil.ParseFloat(dbATReport.Attr(c, "LineWidth"), 1f);
                }
                _page.Items.Add(item);
            }
            return h;
        }

        private Color ControlColor(string text, Color fallback)
        {
            if (text == "TextColor")
                return _textColor;
            return RptUtil.ParseColor(text, fallback);
        }

        private RptItem TextItem(XElement c, DataRow row, List<DataRow> scope, RectangleF bounds)
        {
            var item = new RptItem { Kind = RptItemKind.Text, Bounds = bounds };
            item.FontName = dbATReport.Attr(c, "FontName");
            if (item.FontName.Length == 0)
                item.FontName = "Arial";
            item.FontSize = RptUtil.ParseFloat(dbATReport.Attr(c, "FontSize"), 9f);
            string style = dbATReport.Attr(c, "FontStyle");
            if (style.Contains("Bold")) item.Style |= FontStyle.Bold;
            if (style.Contains("Italic")) item.Style |= FontStyle.Italic;
            if (style.Contains("Underline")) item.Style |= FontStyle.Underline;
            item.Fore = ControlColor(dbATReport.Attr(c, "ForeColor"), Color.Black);
            item.Back = ControlColor(dbATReport.Attr(c, "BackColor"), Color.Empty);
            item.Border = dbATReport.Attr(c, "Border") == "True";
            item.LineWidth = RptUtil.ParseFloat(dbATReport.Attr(c, "LineWidth"), 1f);
            switch (dbATReport.Attr(c, "Align"))
            {
                case "Center": item.Align = StringAlignment.Center; break;
                case "Right": item.Align = StringAlignment.Far; break;
            }
            string field = dbATReport.Attr(c, "DataField");
            if (c.Name.LocalName == "TextBox" && field.Length > 0)
                item.Text = FieldText(field, dbATReport.Attr(c, "Format"), dbATReport.Attr(c, "SummaryType"), row, scope);
            else
                item.Text = ReplaceTokens(dbATReport.Attr(c, "Text"), row);
            return item;
        }

        private static string FormatValue(object value, string format)
        {
            if (value == null || value == DBNull.Value)
                return "";
            if (format.Length > 0 && value is IFormattable fmt)
            {
                try { return fmt.ToString(format, CultureInfo.CurrentCulture); } catch (FormatException) { }
            }
            if (value is DateTime dt)
                return dt.TimeOfDay == TimeSpan.Zero ? dt.ToShortDateString() : dt.ToString(CultureInfo.CurrentCulture);
            if (value is byte[])
                return "";
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private string FieldText(string field, string format, string summary, DataRow row, List<DataRow> scope)
        {
            if (row == null || !row.Table.Columns.Contains(field))
                return "";
            if (summary.Length == 0 || summary == "None")
                return FormatValue(row[field], format);
            var values = new List<double>();
            foreach (DataRow r in scope)
            {
                object v = r[field];
                double d;
                if (v != null && v != DBNull.Value && double.TryParse(Convert.ToString(v, CultureInfo.CurrentCulture), NumberStyles.Any, CultureInfo.CurrentCulture, out d))
                    values.Add(d);
            }
            double result;
            switch (summary)
            {
                case "Count": return FormatValue(scope.Count, format);
                case "Avg": result = values.Count == 0 ? 0 : values.Average(); break;
                case "Min": result = values.Count == 0 ? 0 : values.Min(); break;
                case "Max": result = values.Count == 0 ? 0 : values.Max(); break;
                default: result = values.Sum(); break;
            }
            return FormatValue(result, format);
        }

        private static string ReplaceToken(string text, string token, string value)
        {
            int idx;
            while ((idx = text.IndexOf(token, StringComparison.OrdinalIgnoreCase)) >= 0)
                text = text.Substring(0, idx) + value + text.Substring(idx + token.Length);
            return text;
        }

        private string ReplaceTokens(string text, DataRow row)
        {
            if (text.IndexOf('[') < 0)
                return text;
            text = ReplaceToken(text, "[PageNumber]", _doc.Pages.Count.ToString());
            text = ReplaceToken(text, "[Date]", _rpt.UseTodayDate ? DateTime.Today.ToShortDateString() : "");
            text = ReplaceToken(text, "[ReportNumber]", _rpt.ReportNumber ?? "");
            text = ReplaceToken(text, "[InfoText10]", _rpt.InfoText10 ?? "");
            text = ReplaceToken(text, "[InfoText1]", _rpt.InfoText1 ?? "");
            text = ReplaceToken(text, "[InfoText2]", _rpt.InfoText2 ?? "");
            text = ReplaceToken(text, "[InfoText3]", _rpt.InfoText3 ?? "");
            text = ReplaceToken(text, "[InfoText4]", _rpt.InfoText4 ?? "");
            text = ReplaceToken(text, "[InfoText5]", _rpt.InfoText5 ?? "");
            text = ReplaceToken(text, "[InfoText6]", _rpt.InfoText6 ?? "");
            text = ReplaceToken(text, "[InfoText7]", _rpt.InfoText7 ?? "");
            text = ReplaceToken(text, "[InfoText8]", _rpt.InfoText8 ?? "");
            text = ReplaceToken(text, "[InfoText9]", _rpt.InfoText9 ?? "");
            text = ReplaceToken(text, "[InfoComments]", _rpt.InfoComments ?? "");
            text = ReplaceToken(text, "[QueryPromptText]", _rpt.QueryPromptText ?? "");
            text = ReplaceToken(text, "[QueryResultsText]", _rpt.QueryResultsText ?? "");
            if (row != null)
            {
                foreach (DataColumn col in row.Table.Columns)
                {
                    string token = "[" + col.ColumnName + "]";
                    if (text.IndexOf(token, StringComparison.OrdinalIgnoreCase) >= 0)
                        text = ReplaceToken(text, token, FormatValue(row[col], ""));
                }
            }
            return text;
        }

        private byte[] PictureData(string source, DataRow row)
        {
            switch (source)
            {
                case "ImageFile1": return _rpt.ImageFile1 ?? ReadFile(_rpt.Image1FilePath);
                case "ImageFile2": return _rpt.ImageFile2 ?? ReadFile(_rpt.Image2FilePath);
                case "ImageFile3": return _rpt.ImageFile3 ?? ReadFile(_rpt.Image3FilePath);
                case "ImageFile4": return _rpt.ImageFile4 ?? ReadFile(_rpt.Image4FilePath);
                case "ImageSignature": return _rpt.ImageSignature ?? ReadFile(_rpt.ImageSignaturePath);
            }
            if (row != null && source.Length > 0 && row.Table.Columns.Contains(source))
            {
                object v = row[source];
                if (v is byte[] bytes)
                    return bytes;
                if (v != null && v != DBNull.Value)
                    return ReadFile(v.ToString());
            }
            return null;
        }

        private static byte[] ReadFile(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            path = path.Replace("\\\\", "\\");
            try
            {
                return File.Exists(path) ? File.ReadAllBytes(path) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

namespace DataReports.Design
{
    public enum CommandType
    {
        FileNew,
        FileSave,
        PageSetup,
        EditDelete,
        EditCut,
        EditCopy,
        EditPaste,
        EditUndo,
        EditRedo,
        EditScript,
        ViewReportExplorer,
        ViewPropertyGrid,
        ViewGrid,
        ReorderGroups,
        AlignLefts,
        AlignCenters,
        AlignRights,
        AlignTops,
        AlignMiddles,
        AlignBottoms,
        SameWidth,
        SameHeight,
        SameSize,
        HorizSpaceEqual,
        HorizSpaceIncrease,
        HorizSpaceDecrease,
        HorizSpaceRemove,
        VertSpaceEqual,
        VertSpaceIncrease,
        VertSpaceDecrease,
        VertSpaceRemove,
        CenterHorizontally,
        CenterVertically,
        AlignToGrid,
        SizeToGrid,
        SendToBack,
        BringToFront
    }

    public class LayoutChangedArgs : EventArgs
    {
    }

    public delegate void LayoutChangedHandler(object sender, LayoutChangedArgs e);
}
