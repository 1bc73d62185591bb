using System;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// The scanner wrapper: Init ties it to the window that owns the scan, SelectScanner picks
    /// the image source (kept in the user prefs), StartScanner scans one page into a temp file
    /// and raises ImageScanned with its path.
    /// </summary>
    internal class objScanner
    {
        internal delegate void ImageScannedEventHandler(string fileName);
        internal event ImageScannedEventHandler ImageScanned;

        private IntPtr _hwnd = IntPtr.Zero;

        internal void Init(IntPtr hwnd)
        {
            _hwnd = hwnd;
        }

        internal void SelectScanner()
        {
            try
            {
                string current = gPrefs.UserPrefRead("Scanner", "Source");
                string source = gDialogs.ShowListBox(ScannerDevice.DeviceManager.SourceNames(), current, "Select Scanner");
                if (source.Length > 0)
                {
                    gPrefs.UserPrefSave("Scanner", "Source", source);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        internal void StartScanner()
        {
            try
            {
                string source = gPrefs.UserPrefRead("Scanner", "Source");
                string fileName = ScannerDevice.DeviceManager.Acquire(source, gFiles.GetTempDirectory());
                if (fileName.Length == 0)
                {
                    MessageBox.Show("The scanner has no page to scan.", "Scan Image", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                ImageScanned?.Invoke(fileName);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }
    }
}
