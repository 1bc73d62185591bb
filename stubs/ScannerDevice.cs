// Stand-in for the scanner device (the TWAIN/WIA image source behind objScanner), which can't
// be had here. Each source is a "feeder" folder: scanning takes the next image file in it
// (oldest first), hands back a copy of it as the scanned page and moves the page to the
// feeder's "scanned" subfolder, as paper leaves a document feeder. The feeder folders are the
// subfolders of $SCANNER_FEED (default ~/ScannerFeed); the root itself is "Default Scanner".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ScannerDevice
{
    internal static class DeviceManager
    {
        internal const string DefaultSource = "Default Scanner";
        private static readonly string[] _imageExtensions = { ".bmp", ".jpg", ".jpeg", ".png", ".gif", ".tif", ".tiff" };

        internal static string FeedRoot
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("SCANNER_FEED");
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "ScannerFeed");
                return root;
            }
        }

        /// <summary>The sources that can be selected: the default feeder plus one per subfolder.</summary>
        internal static string[] SourceNames()
        {
            var names = new List<string> { DefaultSource };
            if (Directory.Exists(FeedRoot))
            {
                names.AddRange(Directory.GetDirectories(FeedRoot)
                    .Select(Path.GetFileName)
                    .Where(n => !string.Equals(n, "scanned", StringComparison.OrdinalIgnoreCase))
                    .OrderBy(n => n));
            }
            return names.ToArray();
        }

        /// <summary>
        /// Scans one page from the source into targetFolder and returns the new file's path, or
        /// "" when the feeder is empty.
        /// </summary>
        internal static string Acquire(string sourceName, string targetFolder)
        {
            string feeder = FeedRoot;
            if (!string.IsNullOrEmpty(sourceName) && sourceName != DefaultSource)
                feeder = Path.Combine(feeder, sourceName);
            if (!Directory.Exists(feeder))
                return "";
            FileInfo page = new DirectoryInfo(feeder).GetFiles()
                .Where(f => _imageExtensions.Contains(f.Extension.ToLowerInvariant()))
                .OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.Name)
                .FirstOrDefault();
            if (page == null)
                return "";
            // The program writes folders with '\'; the page is handed back under the system's own
            // separator so that image readers that don't map paths can open it.
            targetFolder = targetFolder.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(targetFolder);
            string scanned = Path.Combine(targetFolder, "Scan" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + page.Extension.ToLowerInvariant());
            page.CopyTo(scanned, true);
            string done = Path.Combine(feeder, "scanned");
            Directory.CreateDirectory(done);
            string donePath = Path.Combine(done, page.Name);
            if (File.Exists(donePath))
                File.Delete(donePath);
            page.MoveTo(donePath);
            return scanned;
        }
    }
}
