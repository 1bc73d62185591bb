/*
 * Wraps one shared scanner object so scanned images are filed against a parent record. The scanner
 * is created on first use and bound to the main form's window handle, and its ImageScanned event
 * is routed to a single handler. ScanImage stores the parent table, key, category, description,
 * base file name and cancel option in static fields, then starts scanning. The result arrives
 * later through the event, so the handler reads whatever context the latest ScanImage call stored.
 * The handler may rename the file, ask the user to confirm or rescan, and then pass the file to
 * gImages.ScannerImageComplete.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic;

namespace BaseCode6
{
    internal sealed class gScanner
    {
        private static objScanner _scanner = null;
        /// <summary>
        /// The setter unhooks the handler from the old instance before hooking the new one, so only
        /// the current scanner can raise ImageScanned here, and assigning null leaves no handler
        /// attached.
        /// </summary>
        static objScanner _objScan
        {
            get
            {
                return _scanner;
            }
            set
            {
                if (_scanner != null)
                {
                    _scanner.ImageScanned -= _objScan_ImageScanned;
                }
                _scanner = value;
                if (_scanner != null)
                {
                    _scanner.ImageScanned += _objScan_ImageScanned;
                }
            }
        }
        static string _myName = "gScanner.";
        private static string _parentTable = "";
        private static string _parentKeyID = "";
        private static string _fileCategory = "";
        private static string _fileDescription = "";
        private static string _baseFileName = "";
        private static bool _allowUserToCancel = true;

        internal static bool ScanImage(string parentTable, string parentKeyID, string fileDescription, string fileCategory, string baseFileName = "", bool allowUserToCancel = true)
        {
            bool tmpOK = true;

            try
            {
                if (_objScan == null)
                {
                    _objScan = new objScanner();
                    _objScan.Init(BaseCode6.My.MyProject.Forms.fMain.Handle);
                }

                // These fields are the only link between this call and the event handler; a second
                // ScanImage before the first image arrives replaces them.
                _parentTable = parentTable;
                _parentKeyID = parentKeyID;
                _fileCategory = fileCategory;
                _fileDescription = fileDescription;
                _baseFileName = baseFileName;
                _allowUserToCancel = allowUserToCancel;

                _objScan.Init(BaseCode6.My.MyProject.Forms.fMain.Handle);
                _objScan.StartScanner();
            }
            catch (Exception ex)
            {
                // Returns false only if setup or starting throws; true means scanning started, not
                // that an image was saved.
                tmpOK = false;
                gLogs.WriteErrorLog("ScanImage:\r\n" + ex.Message, ex.ToString());
            }

            return tmpOK;
        }

        internal static void CloseScanner()
        {
            try
            {
                if (_objScan != null)
                {
                    // Setting null through the property also detaches the ImageScanned handler;
                    // the next scan call builds and initializes a new scanner.
                    _objScan = null;
                }
            }
            catch (Exception)
            {
                // Errors while closing are ignored
            }
        }

        internal static void SelectScanner()
        {
            try
            {
                if (_objScan == null)
                {
                    _objScan = new objScanner();
                    _objScan.Init(BaseCode6.My.MyProject.Forms.fMain.Handle);
                }
                _objScan.SelectScanner();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        internal static void StartScanner()
        {
            try
            {
                if (_objScan == null)
                {
                    _objScan = new objScanner();
                    _objScan.Init(BaseCode6.My.MyProject.Forms.fMain.Handle);
                }
                _objScan.StartScanner();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Empty or missing file names are ignored. Otherwise the file may be renamed, the user may
        /// be asked to confirm, and then it is recorded with the context stored by ScanImage.
        /// </summary>
        private static void _objScan_ImageScanned(string fileName)
        {
            try
            {
                if ((fileName.Length > 0) && (File.Exists(fileName)))
                {
                    //Try to make final file name...
                    if (_baseFileName.Length > 0)
                    {
                        string tmpPath = Path.GetDirectoryName(fileName);
                        string tmpExtension = Path.GetExtension(fileName);

                        if (tmpPath.Length > 0)
                        {
                            tmpPath = mData.CheckSeparator(tmpPath);
                            // The cleaned name is written back to the static field, so later
                            // images in the same session use the cleaned form.
                            _baseFileName = CleanupFileName(_baseFileName);
                            tmpPath = tmpPath + _baseFileName + tmpExtension;
                            // File.Copy without overwrite throws if the target exists, so an
                            // earlier file with the same name is deleted first.
                            if (File.Exists(tmpPath))
                            {
                                File.Delete(tmpPath);
                            }

                            File.Copy(fileName, tmpPath);
                            // The original is removed only once the copy exists, and fileName then
                            // points at the renamed file for the steps below.
                            if (File.Exists(tmpPath))
                            {
                                File.Delete(fileName);
                                fileName = tmpPath;
                            }

                        }
                    }

                    //Check if user is ok or wants to cancel
                    if (_allowUserToCancel)
                    {
                        dlgScanOK dlgScan = new dlgScanOK();
                        string rtn = "ok";

                        // When the dialog returns false, the handler exits without calling
                        // ScannerImageComplete, so the image is not recorded.
                        if (!dlgScan.ShowScanConfirmation(ref rtn))
                        {
                            return;
                        }

                        // A rescan restarts the scanner without recording this image; the next
                        // ImageScanned event reuses the same stored context.
                        if (rtn == "scan")
                        {
                            _objScan.StartScanner();
                            return;
                        }
                    }

                    //clean data location and try to find a guid FileName...
                    gImages.ScannerImageComplete(fileName, _fileCategory, _fileDescription, _parentKeyID, _parentTable);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Removes most punctuation and turns '@' into '_', keeping letters, digits and spaces; for
        /// example "Smith, J. (2)" becomes "Smith J 2". On an exception it logs and returns the
        /// name as far as it was cleaned.
        /// </summary>
        private static string CleanupFileName(string origName)
        {
            string tmpName = origName;

            try
            {
                tmpName = tmpName.Replace("(", "");
                tmpName = tmpName.Replace(")", "");
                tmpName = tmpName.Replace("-", "");
                tmpName = tmpName.Replace(",", "");
                tmpName = tmpName.Replace(".", "");
                tmpName = tmpName.Replace(";", "");
                tmpName = tmpName.Replace(":", "");
                tmpName = tmpName.Replace("!", "");
                tmpName = tmpName.Replace("@", "_");
                tmpName = tmpName.Replace("$", "");
                tmpName = tmpName.Replace("%", "");
                tmpName = tmpName.Replace("#", "");
                tmpName = tmpName.Replace("?", "");
                tmpName = tmpName.Replace("^", "");
                tmpName = tmpName.Replace("&", "");
                tmpName = tmpName.Replace("[", "");
                tmpName = tmpName.Replace("]", "");
                tmpName = tmpName.Replace("{", "");
                tmpName = tmpName.Replace("}", "");
                tmpName = tmpName.Replace("|", "");
                tmpName = tmpName.Replace("/", "");
                tmpName = tmpName.Replace(@"\", "");
                tmpName = tmpName.Replace("*", "");
                tmpName = tmpName.Replace("'", "");
                tmpName = tmpName.Replace(@"""", "");
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }

            return tmpName;
        }
    }
}
