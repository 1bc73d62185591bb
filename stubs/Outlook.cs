// Stand-in for Microsoft Outlook's automation object ("Outlook.Application"), which can't be
// had here: Interaction.CreateObject makes this class where there is no COM. Its mail store is
// a folder ($OUTLOOK_STANDIN_FOLDER, default ~/Outlook): a sent message is written as an .eml
// file to Sent, a displayed one to Drafts (and opened with the desktop's mail program when
// there is one), and the messages "selected" in the explorer are the .eml files in Selected,
// oldest first. Only the members the program calls on its mail paths are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Outlook
{
    [ProgId("Outlook.Application")]
    internal class Application
    {
        internal static string StoreFolder
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("OUTLOOK_STANDIN_FOLDER");
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Outlook");
                return root;
            }
        }

        /// <summary>0 (olMailItem) is the only item type the program creates.</summary>
        public MailItem CreateItem(int ItemType)
        {
            // Other item types throw here, unlike Outlook, whose CreateItem also makes
            // appointments, contacts and tasks.
            if (ItemType != 0)
                throw new ArgumentException("Only mail items (0) are supported.");
            return new MailItem();
        }

        public Explorer ActiveExplorer()
        {
            // Always an explorer here; Outlook's ActiveExplorer gives null when no explorer window
            // is open.
            return new Explorer();
        }
    }

    internal class Explorer
    {
        public Selection Selection
        {
            get
            {
                string folder = Path.Combine(Application.StoreFolder, "Selected");
                var sel = new Selection();
                if (Directory.Exists(folder))
                {
                    foreach (FileInfo f in new DirectoryInfo(folder).GetFiles("*.eml").OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.Name))
                        sel.Add(MailItem.Load(f.FullName));
                }
                return sel;
            }
        }
    }

    internal class Selection : List<MailItem>
    {
        /// <summary>Outlook's collections count from 1.</summary>
        public MailItem Item(int Index)
        {
            return this[Index - 1];
        }
    }

    internal class Inspector
    {
    }

    internal class MailItem
    {
        public MailItem()
        {
            To = "";
            CC = "";
            BCC = "";
            Subject = "";
            Body = "";
            HTMLBody = "";
            Attachments = new Attachments();
        }

        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// Body and HTMLBody are kept apart here; in Outlook, setting HTMLBody also changes Body.
        /// </summary>
        public string HTMLBody { get; set; }
        public Attachments Attachments { get; private set; }

        public Inspector GetInspector
        {
            // Each read gives a new Inspector with no members, not the item's own window as in
            // Outlook.
            get { return new Inspector(); }
        }

        public MailItem Copy()
        {
            var copy = (MailItem)MemberwiseClone();
            copy.Attachments = new Attachments();
            copy.Attachments.AddRange(Attachments);
            return copy;
        }

        public void Send()
        {
            Write("Sent");
        }

        public void Display(object Modal = null)
        {
            // Modal is ignored and the call returns at once; in Outlook, true makes the window
            // modal.
            string path = Write("Drafts");
            try
            {
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
            catch (Exception)
            {
                // No mail program to show it; the draft stays in the Drafts folder.
            }
        }

        private string Write(string folderName)
        {
            string folder = Path.Combine(Application.StoreFolder, folderName);
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".eml");
            File.WriteAllText(path, ToMime(), new UTF8Encoding(false));
            return path;
        }

        private string ToMime()
        {
            string boundary = "----=_Part_" + Guid.NewGuid().ToString("N");
            var sb = new StringBuilder();
            sb.Append("From: ").Append(Environment.UserName).Append("\r\n");
            if (To.Length > 0) sb.Append("To: ").Append(To).Append("\r\n");
            if (CC.Length > 0) sb.Append("Cc: ").Append(CC).Append("\r\n");
            if (BCC.Length > 0) sb.Append("Bcc: ").Append(BCC).Append("\r\n");
            sb.Append("Subject: ").Append(Subject).Append("\r\n");
            sb.Append("Date: ").Append(DateTime.UtcNow.ToString("r")).Append("\r\n");
            sb.Append("MIME-Version: 1.0\r\n");
            sb.Append("Content-Type: multipart/mixed; boundary=\"").Append(boundary).Append("\"\r\n\r\n");
            bool html = HTMLBody.Length > 0;
            sb.Append("--").Append(boundary).Append("\r\n");
            sb.Append("Content-Type: ").Append(html ? "text/html" : "text/plain").Append("; charset=utf-8\r\n");
            sb.Append("Content-Transfer-Encoding: base64\r\n\r\n");
            sb.Append(Base64Lines(Encoding.UTF8.GetBytes(html ? HTMLBody : Body)));
            foreach (Attachment a in Attachments)
            {
                sb.Append("--").Append(boundary).Append("\r\n");
                sb.Append("Content-Type: application/octet-stream; name=\"").Append(a.FileName).Append("\"\r\n");
                sb.Append("Content-Disposition: attachment; filename=\"").Append(a.FileName).Append("\"\r\n");
                sb.Append("Content-Transfer-Encoding: base64\r\n\r\n");
                sb.Append(Base64Lines(a.Data));
            }
            sb.Append("--").Append(boundary).Append("--\r\n");
            return sb.ToString();
        }

        private static string Base64Lines(byte[] data)
        {
            string b64 = Convert.ToBase64String(data);
            var sb = new StringBuilder();
            for (int i = 0; i < b64.Length; i += 76)
                sb.Append(b64, i, Math.Min(76, b64.Length - i)).Append("\r\n");
            return sb.ToString();
        }

        /// <summary>Reads a message file: its headers, its text or HTML body and its attachments.</summary>
        internal static MailItem Load(string path)
        {
            var item = new MailItem();
            string text = File.ReadAllText(path).Replace("\r\n", "\n");
            ReadPart(item, text, true);
            return item;
        }

        private static void ReadPart(MailItem item, string part, bool top)
        {
            int split = part.IndexOf("\n\n", StringComparison.Ordinal);
            string head = split < 0 ? part : part.Substring(0, split);
            string body = split < 0 ? "" : part.Substring(split + 2);
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string last = null;
            foreach (string line in head.Split('\n'))
            {
                if ((line.StartsWith(" ") || line.StartsWith("\t")) && last != null)
                    headers[last] += " " + line.Trim();
                else if (line.Contains(":"))
                {
                    last = line.Substring(0, line.IndexOf(':')).Trim();
                    headers[last] = line.Substring(line.IndexOf(':') + 1).Trim();
                }
            }
            if (top)
            {
                string v;
                if (headers.TryGetValue("To", out v)) item.To = v;
                if (headers.TryGetValue("Cc", out v)) item.CC = v;
                if (headers.TryGetValue("Bcc", out v)) item.BCC = v;
                if (headers.TryGetValue("Subject", out v)) item.Subject = v;
            }
            string type;
            headers.TryGetValue("Content-Type", out type);
            type = type ?? "text/plain";
            string encoding;
            headers.TryGetValue("Content-Transfer-Encoding", out encoding);
            if (type.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
            {
                int b = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
                string boundary = type.Substring(b + 9).Trim().Trim('"');
                int semi = boundary.IndexOf(';');
                if (semi >= 0) boundary = boundary.Substring(0, semi).Trim('"');
                foreach (string sub in body.Split(new[] { "--" + boundary }, StringSplitOptions.None).Skip(1))
                {
                    if (sub.StartsWith("--")) break;
                    ReadPart(item, sub.TrimStart('\n'), false);
                }
                return;
            }
            byte[] data = string.Equals(encoding, "base64", StringComparison.OrdinalIgnoreCase)
                ? Convert.FromBase64String(body.Replace("\n", "").Trim())
                : Encoding.UTF8.GetBytes(body);
            string disposition;
            headers.TryGetValue("Content-Disposition", out disposition);
            if (disposition != null && disposition.StartsWith("attachment", StringComparison.OrdinalIgnoreCase))
            {
                int f = disposition.IndexOf("filename=", StringComparison.OrdinalIgnoreCase);
                string name = f < 0 ? "attachment" : disposition.Substring(f + 9).Trim().Trim('"');
                item.Attachments.Add(new Attachment(name, data));
            }
            else if (type.StartsWith("text/html", StringComparison.OrdinalIgnoreCase))
                item.HTMLBody = Encoding.UTF8.GetString(data);
            else
                item.Body = Encoding.UTF8.GetString(data);
        }
    }

    internal class Attachments : List<Attachment>
    {
        /// <summary>Attaches a copy of the file as it is now, as Outlook does.</summary>
        public Attachment Add(string Source)
        {
            // Only a file path is taken; Outlook's Add also takes an Outlook item, a type, a
            // position and a display name.
            var a = new Attachment(Path.GetFileName(Source), File.ReadAllBytes(Source));
            base.Add(a);
            return a;
        }
    }

    internal class Attachment
    {
        internal Attachment(string fileName, byte[] data)
        {
            FileName = fileName;
            Data = data;
        }

        public string FileName { get; private set; }
        internal byte[] Data { get; private set; }
    }
}
