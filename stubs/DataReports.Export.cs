// Stand-in for the DataReports report engine, part 2: writing the generated pages to a PDF file
// (a minimal PDF 1.4 writer: the standard Helvetica/Times/Courier fonts with WinAnsi encoding,
// lines, boxes and JPEG images), to an HTML page and to one image file (all pages one under another).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;

namespace DataReports
{
    internal static class RptPdfWriter
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private static string N(float v)
        {
            return Math.Round(v, 2).ToString("0.##", Inv);
        }

        private static string PdfFontName(RptItem it)
        {
            string n = it.FontName.ToLowerInvariant();
            bool bold = (it.Style & FontStyle.Bold) != 0, italic = (it.Style & FontStyle.Italic) != 0;
            if (n.Contains("courier") || n.Contains("mono"))
                return "Courier" + (bold ? (italic ? "-BoldOblique" : "-Bold") : (italic ? "-Oblique" : ""));
            if (n.Contains("times") || n.Contains("serif") && !n.Contains("sans") || n.Contains("georgia") || n.Contains("garamond"))
                return bold ? (italic ? "Times-BoldItalic" : "Times-Bold") : (italic ? "Times-Italic" : "Times-Roman");
            return "Helvetica" + (bold ? (italic ? "-BoldOblique" : "-Bold") : (italic ? "-Oblique" : ""));
        }

        private static readonly Dictionary<char, byte> WinAnsi = new Dictionary<char, byte>
        {
            { '\u20AC', 0x80 }, { '\u201A', 0x82 }, { '\u0192', 0x83 }, { '\u201E', 0x84 }, { '\u2026', 0x85 },
            { '\u2020', 0x86 }, { '\u2021', 0x87 }, { '\u02C6', 0x88 }, { '\u2030', 0x89 }, { '\u0160', 0x8A },
            { '\u2039', 0x8B }, { '\u0152', 0x8C }, { '\u017D', 0x8E }, { '\u2018', 0x91 }, { '\u2019', 0x92 },
            { '\u201C', 0x93 }, { '\u201D', 0x94 }, { '\u2022', 0x95 }, { '\u2013', 0x96 }, { '\u2014', 0x97 },
            { '\u02DC', 0x98 }, { '\u2122', 0x99 }, { '\u0161', 0x9A }, { '\u203A', 0x9B }, { '\u0153', 0x9C },
            { '\u017E', 0x9E }, { '\u0178', 0x9F }
        };

        /// <summary>A PDF string literal in WinAnsi encoding, non-ASCII bytes as octal escapes.</summary>
        private static string PdfString(string text)
        {
            var sb = new StringBuilder("(");
            foreach (char ch in text)
            {
                int code;
                byte b;
                if (ch >= 32 && ch < 127) code = ch;
                else if (ch >= 0xA0 && ch <= 0xFF) code = ch;
                else if (WinAnsi.TryGetValue(ch, out b)) code = b;
                else if (ch == '\t') code = ' ';
                else code = '?';
                if (code == '(' || code == ')' || code == '\\')
                    sb.Append('\\').Append((char)code);
                else if (code < 127)
                    sb.Append((char)code);
                else
                    sb.Append('\\').Append(Convert.ToString(code, 8).PadLeft(3, '0'));
            }
            return sb.Append(')').ToString();
        }

        /// <summary>Splits text into the lines it takes in a box of the given width (1/100 inch).</summary>
        internal static List<string> WrapLines(Graphics g, Font f, string text, float width)
        {
            var lines = new List<string>();
            foreach (string para in text.Replace("\r\n", "\n").Split('\n'))
            {
                string[] words = para.Split(' ');
                string line = "";
                foreach (string w in words)
                {
                    string trial = line.Length == 0 ? w : line + " " + w;
                    if (line.Length > 0 && Measure(g, f, trial) > width)
                    {
                        lines.Add(line);
                        line = w;
                    }
                    else
                    {
                        line = trial;
                    }
                }
                lines.Add(line);
            }
            return lines;
        }

        internal static float Measure(Graphics g, Font f, string text)
        {
            if (text.Length == 0)
                return 0f;
            return g.MeasureString(text, f, PointF.Empty, StringFormat.GenericTypographic).Width;
        }

        private static byte[] JpegOf(Image img)
        {
            int w = img.Width, h = img.Height;
            float scale = Math.Min(1f, 1600f / Math.Max(w, h));
            w = Math.Max(1, (int)(w * scale));
            h = Math.Max(1, (int)(h * scale));
            using (var bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.DrawImage(img, 0, 0, w, h);
                }
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Jpeg);
                    return ms.ToArray();
                }
            }
        }

        private static string ColorOp(Color c, bool stroke)
        {
            return N(c.R / 255f) + " " + N(c.G / 255f) + " " + N(c.B / 255f) + (stroke ? " RG" : " rg");
        }

        internal static void Write(RptDocument doc, string path, string title)
        {
            var objects = new List<byte[]>();   // object n is objects[n - 1]
            Func<int> reserve = () => { objects.Add(null); return objects.Count; };
            Action<int, string> set = (n, s) => objects[n - 1] = Encoding.ASCII.GetBytes(s);
            int catalogId = reserve();
            int pagesId = reserve();
            var fontIds = new Dictionary<string, int>();
            var pageIds = new List<int>();

            using (var bmp = new Bitmap(1, 1))
            {
                bmp.SetResolution(100f, 100f);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.PageUnit = GraphicsUnit.Pixel;
                    foreach (RptPage page in doc.Pages)
                    {
                        float pw = page.Size.Width * 0.72f, ph = page.Size.Height * 0.72f;
                        var content = new StringBuilder();
                        var pageFonts = new Dictionary<string, int>();
                        var pageImages = new Dictionary<string, int>();
                        Func<float, float> X = v => v * 0.72f;
                        Func<float, float> Y = v => ph - v * 0.72f;
                        foreach (RptItem it in page.Items)
                        {
                            RectangleF r = it.Bounds;
                            if ((it.Kind == RptItemKind.Text || it.Kind == RptItemKind.Box) && it.Back != Color.Empty && it.Back.A > 0)
                                content.Append(ColorOp(it.Back, false) + " " + N(X(r.X)) + " " + N(Y(r.Bottom)) + " " + N(X(r.Width)) + " " + N(X(r.Height)) + " re f\n");
                            switch (it.Kind)
                            {
                                case RptItemKind.Text:
                                    {
                                        string fontName = PdfFontName(it);
                                        int fontId;
                                        if (!fontIds.TryGetValue(fontName, out fontId))
                                        {
                                            fontId = reserve();
                                            set(fontId, "<< /Type /Font /Subtype /Type1 /BaseFont /" + fontName + " /Encoding /WinAnsiEncoding >>");
                                            fontIds[fontName] = fontId;
                                        }
                                        string res = "F" + fontId;
                                        pageFonts[res] = fontId;
                                        using (Font f = it.CreateFont())
                                        {
                                            float lineH = f.GetHeight(100f);
                                            float ascent = f.Size * f.FontFamily.GetCellAscent(f.Style) / f.FontFamily.GetEmHeight(f.Style) * 100f / 72f;
                                            float pad = f.Size * 100f / 72f / 6f;
                                            content.Append("q " + N(X(r.X)) + " " + N(Y(r.Bottom)) + " " + N(X(r.Width)) + " " + N(X(r.Height)) + " re W n\n");
                                            content.Append(ColorOp(it.Fore, false) + " " + ColorOp(it.Fore, true) + "\n");
                                            float y = r.Y;
                                            foreach (string line in WrapLines(g, f, it.Text, r.Width - 2f * pad))
                                            {
                                                if (y > r.Bottom)
                                                    break;
                                                float w = Measure(g, f, line);
                                                float x = r.X + pad;
                                                if (it.Align == StringAlignment.Center) x = r.X + (r.Width - w) / 2f;
                                                else if (it.Align == StringAlignment.Far) x = r.Right - pad - w;
                                                if (line.Length > 0)
                                                    content.Append("BT /" + res + " " + N(it.FontSize) + " Tf " + N(X(x)) + " " + N(Y(y + ascent)) + " Td " + PdfString(line) + " Tj ET\n");
                                                if ((it.Style & FontStyle.Underline) != 0 && line.Length > 0)
                                                    content.Append("0.5 w " + N(X(x)) + " " + N(Y(y + ascent + 1.5f)) + " m " + N(X(x + w)) + " " + N(Y(y + ascent + 1.5f)) + " l S\n");
                                                y += lineH;
                                            }
                                            content.Append("Q\n");
                                        }
                                        break;
                                    }
                                case RptItemKind.Line:
                                    content.Append(ColorOp(it.Fore, true) + " " + N(it.LineWidth * 0.72f) + " w " + N(X(r.Left)) + " " + N(Y(r.Top)) + " m " + N(X(r.Right)) + " " + N(Y(r.Bottom)) + " l S\n");
                                    break;
                                case RptItemKind.Image:
                                    {
                                        Image img = it.GetImage();
                                        if (img != null)
                                        {
                                            byte[] jpg = JpegOf(img);
                                            int imgId = reserve();
                                            int w, h;
                                            using (var ms = new MemoryStream(jpg))
                                            using (Image j = Image.FromStream(ms))
                                            {
                                                w = j.Width;
                                                h = j.Height;
                                            }
                                            var head = Encoding.ASCII.GetBytes("<< /Type /XObject /Subtype /Image /Width " + w + " /Height " + h + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpg.Length + " >>\nstream\n");
                                            var tail = Encoding.ASCII.GetBytes("\nendstream");
                                            var all = new byte[head.Length + jpg.Length + tail.Length];
                                            Buffer.BlockCopy(head, 0, all, 0, head.Length);
                                            Buffer.BlockCopy(jpg, 0, all, head.Length, jpg.Length);
                                            Buffer.BlockCopy(tail, 0, all, head.Length + jpg.Length, tail.Length);
                                            objects[imgId - 1] = all;
                                            pageImages["Im" + imgId] = imgId;
                                            RectangleF ir = it.ImageRect();
                                            content.Append("q " + N(X(ir.Width)) + " 0 0 " + N(X(ir.Height)) + " " + N(X(ir.X)) + " " + N(Y(ir.Bottom)) + " cm /Im" + imgId + " Do Q\n");
                                        }
                                        break;
                                    }
                            }
                            if (it.Border || it.Kind == RptItemKind.Box)
                                content.Append(ColorOp(it.Fore, true) + " " + N(it.LineWidth * 0.72f) + " w " + N(X(r.X)) + " " + N(Y(r.Bottom)) + " " + N(X(r.Width)) + " " + N(X(r.Height)) + " re S\n");
                        }
                        int contentId = reserve();
                        byte[] cbytes = Encoding.ASCII.GetBytes(content.ToString());
                        set(contentId, "<< /Length " + cbytes.Length + " >>\nstream\n" + content + "endstream");
                        var resources = new StringBuilder("<< /Font << ");
                        foreach (var kv in pageFonts) resources.Append("/" + kv.Key + " " + kv.Value + " 0 R ");
                        resources.Append(">> /XObject << ");
                        foreach (var kv in pageImages) resources.Append("/" + kv.Key + " " + kv.Value + " 0 R ");
                        resources.Append(">> >>");
                        int pageId = reserve();
                        set(pageId, "<< /Type /Page /Parent " + pagesId + " 0 R /MediaBox [0 0 " + N(pw) + " " + N(ph) + "] /Resources " + resources + " /Contents " + contentId + " 0 R >>");
                        pageIds.Add(pageId);
                    }
                }
            }
            var kids = new StringBuilder();
            foreach (int id in pageIds) kids.Append(id + " 0 R ");
            set(pagesId, "<< /Type /Pages /Kids [" + kids + "] /Count " + pageIds.Count + " >>");
            set(catalogId, "<< /Type /Catalog /Pages " + pagesId + " 0 R >>");
            int infoId = reserve();
            set(infoId, "<< /Title " + PdfString(title ?? "") + " /Producer (DataReports stand-in) /CreationDate (D:" + DateTime.Now.ToString("yyyyMMddHHmmss", Inv) + ") >>");

            using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                var offsets = new long[objects.Count];
                // "%PDF-1.4", then a comment of four high bytes that marks the file as binary.
                byte[] header = new byte[] { 0x25, 0x50, 0x44, 0x46, 0x2D, 0x31, 0x2E, 0x34, 0x0A, 0x25, 0xE2, 0xE3, 0xCF, 0xD3, 0x0A };
                fs.Write(header, 0, header.Length);
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets[i] = fs.Position;
                    byte[] start = Encoding.ASCII.GetBytes((i + 1) + " 0 obj\n");
                    byte[] body = objects[i] ?? Encoding.ASCII.GetBytes("null");
                    byte[] end = Encoding.ASCII.GetBytes("\nendobj\n");
                    fs.Write(start, 0, start.Length);
                    fs.Write(body, 0, body.Length);
                    fs.Write(end, 0, end.Length);
                }
                long xref = fs.Position;
                var sb = new StringBuilder();
                sb.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long off in offsets)
                    sb.Append(off.ToString("D10", Inv) + " 00000 n \n");
                sb.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root " + catalogId + " 0 R /Info " + infoId + " 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                byte[] trailer = Encoding.ASCII.GetBytes(sb.ToString());
                fs.Write(trailer, 0, trailer.Length);
            }
        }
    }

    internal static class RptHtmlWriter
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private static string In(float hundredths)
        {
            return (hundredths / 100f).ToString("0.###", Inv) + "in";
        }

        private static string Css(Color c)
        {
            return "#" + c.R.ToString("x2") + c.G.ToString("x2") + c.B.ToString("x2");
        }

        private static string Enc(string s)
        {
            return System.Net.WebUtility.HtmlEncode(s ?? "");
        }

        internal static void Write(RptDocument doc, string documentName, string path)
        {
            var sb = new StringBuilder();
            sb.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + Enc(documentName) + "</title>\n");
            sb.Append("<style>body{background:#e0e0e0;margin:0;padding:10px} .page{position:relative;background:#fff;margin:0 auto 12px auto;overflow:hidden;box-shadow:0 0 4px #888} .page div,.page img,.page svg{position:absolute}</style>\n</head><body>\n");
            int n = 0;
            foreach (RptPage page in doc.Pages)
            {
                n++;
                sb.Append("<div class=\"page\" id=\"page" + n + "\" style=\"width:" + In(page.Size.Width) + ";height:" + In(page.Size.Height) + "\">\n");
                var svg = new StringBuilder();
                foreach (RptItem it in page.Items)
                {
                    RectangleF r = it.Bounds;
                    string box = "left:" + In(r.X) + ";top:" + In(r.Y) + ";width:" + In(r.Width) + ";height:" + In(r.Height) + ";";
                    string border = it.Border ? "outline:" + (it.LineWidth / 100f).ToString("0.###", Inv) + "in solid " + Css(it.Fore) + ";" : "";
                    string back = it.Back != Color.Empty && it.Back.A > 0 ? "background:" + Css(it.Back) + ";" : "";
                    switch (it.Kind)
                    {
                        case RptItemKind.Text:
                            string align = it.Align == StringAlignment.Center ? "center" : it.Align == StringAlignment.Far ? "right" : "left";
                            string style = "font-family:'" + Enc(it.FontName) + "',sans-serif;font-size:" + it.FontSize.ToString("0.#", Inv) + "pt;color:" + Css(it.Fore) + ";text-align:" + align + ";overflow:hidden;white-space:pre-wrap;";
                            if ((it.Style & FontStyle.Bold) != 0) style += "font-weight:bold;";
                            if ((it.Style & FontStyle.Italic) != 0) style += "font-style:italic;";
                            if ((it.Style & FontStyle.Underline) != 0) style += "text-decoration:underline;";
                            sb.Append("<div style=\"" + box + style + back + border + "\">" + Enc(it.Text) + "</div>\n");
                            break;
                        case RptItemKind.Box:
                            sb.Append("<div style=\"" + box + back + "outline:" + (it.LineWidth / 100f).ToString("0.###", Inv) + "in solid " + Css(it.Fore) + ";\"></div>\n");
                            break;
                        case RptItemKind.Line:
                            svg.Append("<line x1=\"" + r.Left.ToString(Inv) + "\" y1=\"" + r.Top.ToString(Inv) + "\" x2=\"" + r.Right.ToString(Inv) + "\" y2=\"" + r.Bottom.ToString(Inv) + "\" stroke=\"" + Css(it.Fore) + "\" stroke-width=\"" + it.LineWidth.ToString(Inv) + "\"/>");
                            break;
                        case RptItemKind.Image:
                            Image img = it.GetImage();
                            if (img != null)
                            {
                                RectangleF ir = it.ImageRect();
                                using (var ms = new MemoryStream())
                                {
                                    using (var copy = new Bitmap(img))
                                        copy.Save(ms, ImageFormat.Png);
                                    sb.Append("<img alt=\"\" src=\"data:image/png;base64," + Convert.ToBase64String(ms.ToArray()) + "\" style=\"left:" + In(ir.X) + ";top:" + In(ir.Y) + ";width:" + In(ir.Width) + ";height:" + In(ir.Height) + "\">\n");
                                }
                            }
                            if (it.Border)
                                sb.Append("<div style=\"" + box + border + "\"></div>\n");
                            break;
                    }
                }
                if (svg.Length > 0)
                    sb.Append("<svg style=\"left:0;top:0;width:" + In(page.Size.Width) + ";height:" + In(page.Size.Height) + "\" viewBox=\"0 0 " + page.Size.Width.ToString(Inv) + " " + page.Size.Height.ToString(Inv) + "\">" + svg + "</svg>\n");
                sb.Append("</div>\n");
            }
            sb.Append("</body></html>\n");
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }
    }

    internal static class RptImageWriter
    {
        /// <summary>Writes all pages, one under another, to one image file; the format follows the extension.</summary>
        internal static void Write(RptDocument doc, string path, float dpi)
        {
            var pages = new List<Bitmap>();
            try
            {
                foreach (RptPage p in doc.Pages)
                    pages.Add(RptPainter.PageBitmap(p, dpi));
                int gap = pages.Count > 1 ? (int)(dpi / 10f) : 0;
                int width = 1, height = 0;
                foreach (Bitmap b in pages)
                {
                    width = Math.Max(width, b.Width);
                    height += b.Height + gap;
                }
                height = Math.Max(1, height - gap);
                using (var all = new Bitmap(width, height, PixelFormat.Format24bppRgb))
                {
                    all.SetResolution(dpi, dpi);
                    using (Graphics g = Graphics.FromImage(all))
                    {
                        g.Clear(Color.LightGray);
                        int y = 0;
                        foreach (Bitmap b in pages)
                        {
                            g.DrawImageUnscaled(b, 0, y);
                            y += b.Height + gap;
                        }
                    }
                    // Through a managed stream, so the path gets the same handling as other files.
                    using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                        all.Save(fs, FormatOf(path));
                }
            }
            finally
            {
                foreach (Bitmap b in pages)
                    b.Dispose();
            }
        }

        internal static ImageFormat FormatOf(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".bmp": return ImageFormat.Bmp;
                case ".gif": return ImageFormat.Gif;
                case ".jpg":
                case ".jpeg": return ImageFormat.Jpeg;
                case ".tif":
                case ".tiff": return ImageFormat.Tiff;
                default: return ImageFormat.Png;
            }
        }
    }
}
