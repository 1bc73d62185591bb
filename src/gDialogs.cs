/*
 * Wraps the WinForms common dialogs and the program's own dialog forms in static methods that
 * return plain values, such as a path, a colour or a list, and log any exception through gLogs
 * instead of passing it to the caller. The open and save dialogs build their filter lists through
 * GetFilterFromExtensions, which maps short extension keys onto the filter constants here. Chosen
 * files and folders are remembered in process environment variables, so later dialogs can start
 * where the user last was. The other methods each create one dialog form, pass their arguments on
 * and return its result, or an empty or false value if it throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing.Printing;
using System.Collections;

namespace BaseCode6
{
    /// <summary>
    /// Holds no instance state; every member is static, and the only mutable fields are the pipe
    /// delimiter and the retry counter used by ShowOpenDialog.
    /// </summary>
    sealed class gDialogs
    {
        public gDialogs()
        {
        }

        /// <summary>
        /// Each filter constant is a description and a pattern joined by a pipe, the pair format
        /// FileDialog.Filter expects. Joining several constants with another pipe adds more entries
        /// to the dialog's type dropdown.
        /// </summary>
        private const string _filterAllFiles = "All Files (*.*)|*.*";
        private const string _filterPDF = "PDF Documents (*.pdf)|*.pdf";
        /// <summary>
        /// This constant holds two description/pattern pairs, so it adds two entries to a dialog's
        /// filter list, not one.
        /// </summary>
        private const string _filterWord = "Word 2007 - 2010 Documents (*.docx)|*.docx|Word Documents (*.doc)|*.doc";
        private const string _filterExcel = "Excel Workbooks (*.xls*)|*.xls*";
        /// <summary>
        /// Like the Word filter, this adds two dropdown entries.
        /// </summary>
        private const string _filterAccess = "Access Databases (*.mdb)|*.mdb|Access 2007/2010 Database (*.accdb)|*.accdb";
        private const string _filterSQLCE = "SQL Compact Edition Databases (*.sdf)|*.sdf";
        private const string _filterDBF = "DBF Files (*.dbf)|*.dbf";
        private const string _filterBDF = "Basic Database Files (*.bdf)|*.bdf";
        private const string _filterText = "Text Files (*.txt)|*.txt";
        /// <summary>
        /// Uses the *.txt pattern, so a tab separated file is picked through the same wildcard as
        /// plain text, under a different description.
        /// </summary>
        private const string _filterTSV = "Tab Separated Values (*.txt)|*.txt";
        private const string _filterCSV = "Comma Separated Values (*.csv)|*.csv";
        private const string _filterXML = "XML Documents (*.xml)|*.xml";
        private const string _filterRTF = "Rich Text Documents (*.rtf)|*.rtf";
        private const string _filterINI = "Configuration Files (*.ini)|*.ini";
        private const string _filterBAK = "Backup Files (*.bak)|*.bak";
        private const string _filterBMP = "Bitmap Image Files (*.bmp)|*.bmp";
        private const string _filterJPG = "JPG Image Files (*.jpg)|*.jpg";
        private const string _filterGIF = "GIF Image Files (*.gif)|*.gif";
        private const string _filterPNG = "PNG Image Files (*.png)|*.png";
        private const string _filterTIFF = "TIFF Image Files (*.tiff)|*.tiff";
        private const string _filterWMF = "WMF Image Files (*.wmf)|*.wmf";
        private const string _filterICON = "ICON Image Files (*.ico)|*.ico";


        /// <summary>
        /// Seven image filters joined into one Filter string, giving one dropdown entry per image
        /// type.
        /// </summary>
        internal const string AllImageExtensions = _filterBMP + "|" +
                                                   _filterJPG + "|" +
                                                   _filterGIF + "|" +
                                                   _filterPNG + "|" +
                                                   _filterICON + "|" +
                                                   _filterTIFF + "|" +
                                                   _filterWMF;

        /// <summary>
        /// The same image list as above without the icon entry.
        /// </summary>
        internal const string AllImageExtensionsForConversion = _filterBMP + "|" +
                                                                _filterJPG + "|" +
                                                                _filterGIF + "|" +
                                                                _filterPNG + "|" +
                                                                _filterTIFF + "|" +
                                                                _filterWMF;

        /// <summary>
        /// Returns the chosen path, the chosen paths joined with '|' when multi-select is on, or ""
        /// on cancel or failure. fileExtensions is a '|'-separated list of keys such as
        /// "*.pdf|*.csv" and is turned into the Filter through GetFilterFromExtensions.
        /// </summary>
        internal static string ShowOpenDialog(string userPrompt = "Open File", string fileExtensions = "*.*", string currentPath = "", bool allowSelectMultiple = false)
        {
            string returnValue = "";
            OpenFileDialog openFileDialog = new OpenFileDialog();
            string filterString = "";
            string saveExt = "";
            string fileExtSubstring = "";

            try
            {
                // An existing file sets the starting folder to that file's folder. A path ending
                // in a backslash is a folder: the folder becomes the starting directory and the
                // file name box shows "*.*". Any other non-empty path leaves the starting folder
                // unset, but its file-name part still goes into the name box.
                if (IsValidFile(currentPath))
                    saveExt = System.IO.Path.GetDirectoryName(currentPath);
                else if (currentPath.EndsWith(@"\")) // only passed a folder name, so setup as a folder
                {
                    saveExt = currentPath;
                    currentPath = saveExt + "*.*";
                }

                // An empty caption falls back to the default prompt, so the dialog never shows a
                // blank title.
                if (userPrompt.Length == 0) userPrompt = "Open File";

                // set defaults for openFileDialog filters
                openFileDialog.FileName = (currentPath.Length > 0) ? System.IO.Path.GetFileName(currentPath) : "";
                if (saveExt.Length > 0) openFileDialog.InitialDirectory = saveExt;
                openFileDialog.Title = userPrompt;
                if (fileExtensions.Length > 0)
                {
                    // look for extension two different ways, one will define the initial file extension
                    // both will integrate on the file extension filter dropdown
                    // pipes: *.txt|*.sql indicates to use the first file extension (*.txt) to be the initial default file
                    // slashes: txt/sql would indicate to open with that from the clicked button on the file dialog control
                    if (fileExtensions.Contains("|"))
                        openFileDialog.DefaultExt = fileExtensions.Substring(0, fileExtensions.IndexOf('|'));
                    else if (fileExtensions.Contains("/"))
                        openFileDialog.DefaultExt = fileExtensions.Substring(0, fileExtensions.IndexOf('/'));
                    else
                        openFileDialog.DefaultExt = fileExtensions;

                    // Only keys GetFilterFromExtensions recognises produce filter entries. A key
                    // of "*.*" collapses the whole filter to All Files.
                    openFileDialog.Filter = GetFilterFromExtensions(fileExtensions);
                }
                else // filter on all files
                {
                    // With no extension list at all, the dialog lists every file.
                    openFileDialog.DefaultExt = ".*";
                    openFileDialog.Filter = _filterAllFiles;
                }

                openFileDialog.Multiselect = allowSelectMultiple;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (allowSelectMultiple)
                    {
                        if (openFileDialog.FileNames != null && openFileDialog.FileNames.Length > 0)
                        {
                            // Callers that allow multiple selection must split the result on '|'
                            // to get the separate paths.
                            returnValue = string.Join("|", openFileDialog.FileNames);
                        }
                    }
                    else
                    {
                        returnValue = openFileDialog.FileName;
                    }
                }

                // remember new path
                if (returnValue.Length > 0)
                {
                    // The key is the text after the last dot, so "C:\data\report.csv" gives "csv".
                    // With multi-select the joined string ends with the last chosen file, so its
                    // extension is the one used. ShowSaveDialog reads this "lastpathopen-" value
                    // back when no save path has been remembered for the same key.
                    fileExtSubstring = returnValue.Substring(returnValue.LastIndexOf(".") + 1);
                    // The environment variable is set for the current process only, so the
                    // remembered path lasts only until the program exits.
                    System.Environment.SetEnvironmentVariable("lastpathopen-" + fileExtSubstring, returnValue);
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                returnValue = "";
                // The error is logged and the dialog is tried again with no starting path, in case
                // the failure came from the path given.
                gLogs.WriteErrorLog("gDialogs.ShowOpenDialog: Failed:\r\n" + ex.Message, ex.ToString());
                // _tryCtr is shared across calls. It reaches 3 after the third failure in a row,
                // so there are at most three attempts before "" is returned.
                _tryCtr++;
                if (_tryCtr < 3) returnValue = ShowOpenDialog(userPrompt, fileExtensions, "", allowSelectMultiple);
                return returnValue;
            }
            finally
            {
                // returnValue is never null at this point, so the counter is reset after every
                // call, including each nested retry, once that retry has finished.
                if (returnValue == null)
                    returnValue = "";
                else
                    _tryCtr = 0;
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Reports true only for a non-empty path naming an existing file. A folder path returns
        /// false, and any exception, such as a null path, is logged and also gives false.
        /// </summary>
        private static bool IsValidFile(string filePath)
        {
            bool returnValue = false;

            try
            {
                if (filePath.Length > 0 && System.IO.File.Exists(filePath))
                {
                    returnValue = true;
                }
            }
            catch (Exception ex)
            {
                returnValue = false;
                gLogs.WriteToLog(ref ex, false);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the chosen save path or "" on cancel or failure. The starting folder comes from
        /// currentPath when one is given and defaultSaveAsTypeExt is empty. Otherwise it comes from
        /// the path remembered for the extension key, looking up "lastpathsave-" first and then
        /// "lastpathopen-".
        /// </summary>
        internal static string ShowSaveDialog(string userPrompt = "Save File As", string fileExtensions = "*.*", string currentPath = "", string saveFileName = "", bool promptToOverwrite = true, string defaultSaveAsTypeExt = "")
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            string fileExtSubstring = "";
            int fileExtIndex = 0;

            // Takes the last four characters as the extension when they start with a dot, so
            // "C:\x\a.txt" gives ".txt" and then "txt". Anything else, such as a folder ending in
            // a backslash, is treated as a folder and gets "*.*" appended.
            if (currentPath.Length > 0 & defaultSaveAsTypeExt.Length == 0)
            {
                fileExtSubstring = Strings.Right(currentPath, 4);
                if (Operators.CompareString(fileExtSubstring.Substring(0, 1), ".", false) == 0)
                {
                    fileExtSubstring = fileExtSubstring.TrimStart('.');
                }
                else
                {
                    currentPath = currentPath + "*.*";
                }
            }
            else // try to get from known paths for encoded filename
            {
                // Here the key is the first '|' piece of fileExtensions with its dots removed,
                // e.g. "txt|csv" gives "txt". An explicit defaultSaveAsTypeExt takes priority. In
                // this branch any currentPath passed in is replaced by the remembered path, which
                // may be null.
                if (defaultSaveAsTypeExt.Length == 0)
                {
                    fileExtSubstring = fileExtensions;
                    if (fileExtensions.Contains("|"))
                        fileExtSubstring = fileExtensions.Substring(0, fileExtensions.IndexOf('|'));
                    fileExtSubstring = fileExtSubstring.Replace(".", "");
                }
                else
                    fileExtSubstring = defaultSaveAsTypeExt;
                // The last saved path for this key is preferred. If no file of this type has been
                // saved yet in this process, the last opened path is used instead.
                currentPath = System.Environment.GetEnvironmentVariable("lastpathsave-" + fileExtSubstring);
                if (currentPath == null)
                    currentPath = System.Environment.GetEnvironmentVariable("lastpathopen-" + fileExtSubstring);
            }

            string returnValue = "";

            if (userPrompt.Length == 0) userPrompt = "Save File As...";
            
            try
            {
                saveFileDialog.FileName = saveFileName;
                // Only the folder part of the remembered or given path is used. The file name box
                // is filled from saveFileName alone.
                if (currentPath != null && currentPath.Length > 0)
                    saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(currentPath);
                saveFileDialog.Title = userPrompt;
                saveFileDialog.OverwritePrompt = promptToOverwrite;
                saveFileDialog.Filter = GetFilterFromExtensions(fileExtensions);
                // The dialog appends this extension when the user types a name without one.
                saveFileDialog.DefaultExt = fileExtSubstring;
                // The matching loop runs only when fileExtensions holds at least two pipes, i.e.
                // three or more pieces. With one or two pieces the dialog keeps its default first
                // filter.
                if (fileExtensions.IndexOf("|") != fileExtensions.LastIndexOf("|"))
                {
                    string[] arrExt = fileExtensions.Split('|');
                    int ubd = arrExt.GetUpperBound(0);
                    for (fileExtIndex = 0; fileExtIndex <= ubd; fileExtIndex++)
                    {
                        // The first piece of the split extension string that contains the type key
                        // sets the filter index (1-based, one filter per piece); if nothing
                        // contains it, the index stays unchanged.
                        if (arrExt[fileExtIndex].Contains(fileExtSubstring))
                        {
                            // The index lines up with the dialog's list only while every earlier
                            // piece adds exactly one filter entry. Word and Access keys add two
                            // each, and unknown keys add none. For "pdf|txt|csv" with key "txt",
                            // the second piece matches and FilterIndex becomes 2.
                            saveFileDialog.FilterIndex = fileExtIndex + 1;
                            break;
                        }
                    }
                }

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    returnValue = saveFileDialog.FileName;
                }

                // remember last saved file for this file type
                if (returnValue.Length > 0)
                {
                    // Here the key is the last three characters of the saved path, e.g.
                    // "C:\out\data.csv" gives "csv", and the path is stored for later
                    // ShowSaveDialog calls with the same key.
                    fileExtSubstring = Strings.Right(returnValue, 3);
                    Environment.SetEnvironmentVariable("lastpathsave-" + fileExtSubstring, returnValue);
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                returnValue = "";
                // Unlike ShowOpenDialog, a failure here is logged once and not retried.
                gLogs.WriteErrorLog("gDialogs.ShowSaveDialog: Failed:\r\n" + ex.Message, ex.ToString());
                return returnValue;
            }
            finally
            {
                if (returnValue == null)
                    returnValue = "";
                saveFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Returns the chosen folder with a trailing backslash, "" on cancel, or the starting
        /// folder if the dialog throws. A missing or non-existent currentPath is replaced by the
        /// process-wide "lastpath" value, which may be null.
        /// </summary>
        internal static string ShowOpenFolder(string userPrompt = "Open Folder", string currentPath = "")
        {
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            if (currentPath.Length > 0)
            {
                if (!System.IO.Directory.Exists(currentPath))
                    currentPath = System.Environment.GetEnvironmentVariable("lastpath");
            }
            else
                currentPath = System.Environment.GetEnvironmentVariable("lastpath");

            string returnValue = currentPath;

            try
            {
                folderBrowser.ShowNewFolderButton = true;
                folderBrowser.SelectedPath = currentPath;
                if (folderBrowser.ShowDialog() == DialogResult.OK)
                {
                    returnValue = folderBrowser.SelectedPath;
                    // The trailing backslash lets callers append a file name directly. It also
                    // makes the result match the folder form that ShowOpenDialog recognises.
                    if (!returnValue.EndsWith(@"\"))
                        returnValue = returnValue + @"\";
                }
                else
                {
                    returnValue = "";
                }

                if (returnValue == null)
                    returnValue = "";

                // remember last folder open
                if (returnValue.Length > 0)
                {
                    // Only a confirmed choice overwrites "lastpath", so a cancel keeps the
                    // previous folder for the next call.
                    System.Environment.SetEnvironmentVariable("lastpath", returnValue);
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                // On failure the caller gets back the folder the dialog started from, not "".
                returnValue = currentPath;
                gLogs.WriteErrorLog("gDialogs.ShowOpenFolder: Failed:\r\n" + ex.Message, ex.ToString());
                return returnValue;
            }
            finally
            {
                folderBrowser.Dispose();
            }
        }

        /// <summary>
        /// Returns the picked colour, or currentColor unchanged on cancel or failure, so callers
        /// cannot tell a cancel from re-picking the same colour. AllowFullOpen lets the user expand
        /// to custom colours even when showFullDialog is false.
        /// </summary>
        internal static Color ShowColorDialog(Color currentColor, bool showFullDialog = true)
        {
            ColorDialog colorDialog = new ColorDialog();

            Color returnValue = currentColor;

            try
            {
                colorDialog.AllowFullOpen = true;
                colorDialog.FullOpen = showFullDialog;
                colorDialog.AnyColor = true;
                colorDialog.Color = currentColor;
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    returnValue = colorDialog.Color;
                }
                return returnValue;
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("ShowColorDialog\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                colorDialog.Dispose();
            }
        }

        /// <summary>
        /// Edits the textbox's font and fore colour in place and returns true on OK. On cancel,
        /// false is returned and the caller's variable is set to null through the ref parameter.
        /// </summary>
        internal static bool ShowFontDialog(ref TextBox txtBox) // also can change called txtBox color
        {
            FontDialog fontDialog = new FontDialog();
            bool returnValue = false;
            try
            {
                fontDialog.ShowColor = true;
                // Seeding the dialog with the current font and colour makes OK without changes
                // keep what the textbox already had.
                fontDialog.Font = txtBox.Font;
                fontDialog.Color = txtBox.ForeColor;
                if (fontDialog.ShowDialog() == DialogResult.OK)
                {
                    txtBox.Font = fontDialog.Font;
                    txtBox.ForeColor = fontDialog.Color;
                    returnValue = true;
                }
                else
                    txtBox = null;
                return returnValue;
            }
            catch (Exception ex)
            {
                returnValue = false;
                gLogs.WriteErrorLog("ShowFontDialog\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                fontDialog.Dispose();
            }
        }

        /// <summary>
        /// Turns a '|'-separated list of extension keys into a FileDialog filter string. Each piece
        /// has its '*' and '.' removed and is lowercased before lookup, so "*.PDF", ".pdf" and
        /// "pdf" all match "pdf". Recognised pieces are appended in order: "*.pdf|*.csv" gives the
        /// PDF entry followed by the CSV entry. Unrecognised pieces add nothing, so a list of only
        /// unknown keys returns "". Any exception yields the All Files filter.
        /// </summary>
        private static string GetFilterFromExtensions(string fileExtensions)
        {
            string[] argExt = null;
            string returnValue = "";
            string currFileString = "";

            try
            {
                if (fileExtensions.Length > 0)
                {
                    argExt = fileExtensions.Split('|');

                    int ubd = argExt.GetUpperBound(0);
                    for (int idx = 0; idx <= ubd; idx++)
                    {
                        currFileString = "";
                        
                        switch (argExt[idx].Replace("*", "").Replace(".", "").ToLower())
                        {
                            // A piece that strips to nothing, such as "*.*", replaces everything
                            // gathered so far with All Files. Setting idx to ubd ends the loop
                            // after this pass, so later pieces are ignored.
                            case "":
                                returnValue = _filterAllFiles;
                                idx = ubd;
                                break;
                            case "pdf":
                                currFileString = _filterPDF;
                                break;
                            case "doc":
                            case "docx":
                            // Combined keys written with slashes map to the same multi-entry
                            // filter as their single keys.
                            case "docx/doc":
                            case "doc/docx":
                                currFileString = _filterWord;
                                break;
                            case "xls":
                            case "xlsm":
                            case "xlsx":
                            case "xlsx/xlsm/xls":
                                currFileString = _filterExcel;
                                break;
                            case "mdb":
                            case "accdb":
                            case "mdb/accdb":
                                currFileString = _filterAccess;
                                break;
                            case "sdf":
                                currFileString = _filterSQLCE;
                                break;
                            case "txt":
                                currFileString = _filterText;
                                break;
                            // The "tsv" key maps to a filter whose pattern is *.txt.
                            case "tsv":
                                currFileString = _filterTSV;
                                break;
                            case "csv":
                                currFileString = _filterCSV;
                                break;
                            case "dbf":
                                currFileString = _filterDBF;
                                break;
                            case "bdf":
                                currFileString = _filterBDF;
                                break;
                            case "xml":
                                currFileString = _filterXML;
                                break;
                            case "rtf":
                                currFileString = _filterRTF;
                                break;
                            case "ini":
                                currFileString = _filterINI;
                                break;
                            case "bak":
                                currFileString = _filterBAK;
                                break;
                            case "bmp":
                                currFileString = _filterBMP;
                                break;
                            case "jpg":
                                currFileString = _filterJPG;
                                break;
                            case "gif":
                                currFileString = _filterGIF;
                                break;
                            case "png":
                                currFileString = _filterPNG;
                                break;
                            case "tiff":
                                currFileString = _filterTIFF;
                                break;
                            case "wmf":
                                currFileString = _filterWMF;
                                break;
                            case "ico":
                                currFileString = _filterICON;
                                break;
                            default:
                                currFileString = "";
                                break;
                        }

                        // _delimPipe separates entries, so the result stays in Filter's
                        // alternating description|pattern form.
                        if (currFileString.Length > 0)
                            returnValue = (returnValue.Length > 0) ? returnValue + _delimPipe + currFileString : currFileString;
                    }
                }
                else
                {
                    returnValue = _filterAllFiles;
                }
                return returnValue;
            }
            catch (Exception ex)
            {
                returnValue = _filterAllFiles;
                gLogs.WriteErrorLog("GetFilterFromExtensions\r\n" + ex.Message, ex.ToString());
                return returnValue;
            }
        }

        /// <summary>
        /// Returns the settings the dialog holds after OK. On cancel or failure it returns the
        /// object that was passed in.
        /// </summary>
        internal static PrinterSettings ShowPrintSetupDialog(PrinterSettings currentSettings)
        {
            PrinterSettings returnValue = currentSettings;
            PrintDialog printDialog = new PrintDialog();

            try
            {
                printDialog.PrinterSettings = currentSettings;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    returnValue = printDialog.PrinterSettings;
                }
                return returnValue;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
                return returnValue;
            }
            finally
            {
                printDialog = null;
            }
        }

        /// <summary>
        /// Behaves like ShowPrintSetupDialog: on OK the dialog's PageSettings are returned,
        /// otherwise the settings passed in.
        /// </summary>
        internal static PageSettings ShowPageSetupDialog(PageSettings currentSettings)
        {
            PageSettings returnValue = currentSettings;
            PageSetupDialog pageDialog = new PageSetupDialog();

            try
            {
                pageDialog.PageSettings = returnValue;
                if (pageDialog.ShowDialog() == DialogResult.OK)
                {
                    returnValue = pageDialog.PageSettings;
                }
                return returnValue;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
                return returnValue;
            }
            finally
            {
                pageDialog = null;
            }
        }

        /// <summary>
        /// Opens the preferences form. Any exception is logged, so the caller never sees a failure.
        /// </summary>
        internal static void ShowPreferences()
        {
            dlgPrefs prefsDialog = new dlgPrefs();
            try
            {
                prefsDialog.ShowUserPrefs();
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("ShowPreferences:\r\n" + ex.Message, ex.ToString());
            }
            finally
            {
                prefsDialog = null;
            }
        }

        /// <summary>
        /// currentValue is passed to the calculator by value even though it arrives by ref, so the
        /// caller's string is not changed here. The result is whatever the calculator form returns,
        /// or "" if it throws.
        /// </summary>
        internal static string ShowStdCalculator(ref string currentValue)
        {
            string returnValue = "";
            dlgCalculator frmCalc = new dlgCalculator();
            try
            {
                returnValue = frmCalc.ShowCalculator(currentValue);
                return returnValue;
            }
            catch (Exception ex)
            {
                returnValue = "";
                gLogs.WriteErrorLog("ShowStdCalculator\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                frmCalc = null;
            }
        }

        /// <summary>
        /// Passes both dates through as strings; the calendar form decides their format and what it
        /// returns. "" comes back on failure.
        /// </summary>
        internal static string ShowCalendar(string currentDate, string endDate = "")
        {
            string returnValue = "";
            dlgCalendar dtCalendar = new dlgCalendar();
            try
            {
                returnValue = dtCalendar.ShowCalendar(currentDate, endDate);
                return returnValue;
            }
            catch (System.Exception ex)
            {
                returnValue = "";
                gLogs.WriteErrorLog("ShowCalendar\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dtCalendar = null;
            }
        }

        /// <summary>
        /// Lists one column, or two when colIdx2 is not -1, of the table passed by ref, so the
        /// dialog can replace the caller's table. The order of selectedItem, prompt and colIdx
        /// differs between this method and the form's method; the call below reorders them.
        /// </summary>
        internal static string ShowListBox(ref System.Data.DataTable dtTbl, string selectedItem, string prompt, int colIdx, bool sortList = true, int colIdx2 = -1, bool showUpDownButtons = false, bool useScriptFont = false, bool showAddDeleteButtons = false)
        {
            string returnValue = "";
            dlgListbox dlg = new dlgListbox();
            try
            {
                returnValue = dlg.ShowListBox(ref dtTbl, colIdx, selectedItem, prompt, sortList, colIdx2, showUpDownButtons, useScriptFont, showAddDeleteButtons);
                return returnValue;
            }
            catch (System.Exception ex)
            {
                returnValue = "";
                gLogs.WriteErrorLog("ShowListBox\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlg = null;
            }
        }

        /// <summary>
        /// Same as the table form but takes the items as a single string, which the form itself
        /// splits. Sorting is off by default here, unlike the table and 2-D array overloads.
        /// </summary>
        internal static string ShowListBox(string listItems, string selectedItem, string prompt, bool sortList = false, bool showUpDownButtons = false, bool useScriptFont = false, bool showAddDeleteButtons = false)
        {
            string returnValue = "";
            dlgListbox dlg = new dlgListbox();
            try
            {
                returnValue = dlg.ShowListBox(listItems, selectedItem, prompt, sortList, showUpDownButtons, useScriptFont, showAddDeleteButtons);
                return returnValue;
            }
            catch (System.Exception ex)
            {
                returnValue = "";
                gLogs.WriteErrorLog("ShowListBox\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlg = null;
            }
        }

        internal static string ShowListBox(string[] listItems, string selectedItem, string prompt, bool sortList = false, bool showUpDownButtons = false, bool useScriptFont = false, bool showAddDeleteButtons = false)
        {
            string returnValue = "";
            dlgListbox dlg = new dlgListbox();
            try
            {
                returnValue = dlg.ShowListBox(listItems, selectedItem, prompt, sortList, showUpDownButtons, useScriptFont, showAddDeleteButtons);
                return returnValue;
            }
            catch (System.Exception ex)
            {
                returnValue = "";
                gLogs.WriteErrorLog("ShowListBox\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlg = null;
            }
        }

        /// <summary>
        /// The 2-D array is passed by ref, so changes the dialog makes to it, such as reordering,
        /// adding or deleting, can reach the caller.
        /// </summary>
        internal static string ShowListBox(ref string[,] arrData, string selectedItem, string prompt, int colIdx, bool sortList = true, bool showUpDownButtons = false, bool useScriptFont = false, bool showAddDeleteButtons = false)
        {
            string returnValue = "";
            dlgListbox dlg = new dlgListbox();
            try
            {
                returnValue = dlg.ShowListBox(ref arrData, colIdx, selectedItem, prompt, sortList, showUpDownButtons, useScriptFont, showAddDeleteButtons);
                return returnValue;
            }
            catch (System.Exception ex)
            {
                returnValue = "";
                gLogs.WriteErrorLog("ShowListBox\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlg = null;
            }
        }
        
        internal static string ShowListBox(System.Collections.ArrayList itemList, string selectedItem, string prompt, bool sortList = true, bool showUpDownButtons = false, bool useScriptFont = false, bool showAddDeleteButtons = false)
        {
            string returnValue = "";
            dlgListbox dlg = new dlgListbox();
            // The conversion runs before the try block. A null list, or any element that is not a
            // string, makes ToArray throw straight to the caller instead of being logged.
            string[] arrItems = (string[])itemList.ToArray(Type.GetType("System.String"));
            try
            {
                returnValue = dlg.ShowListBox(arrItems, selectedItem, prompt, sortList, showUpDownButtons, useScriptFont, showAddDeleteButtons);
                return returnValue;
            }
            catch (System.Exception ex)
            {
                returnValue = "";
                gLogs.WriteErrorLog("ShowListBox\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlg = null;
                arrItems = null;
            }
        }

        /// <summary>
        /// Returns the whole list as the dialog leaves it rather than a single selection, or null
        /// on failure, unlike the check-list methods, which return an empty list on failure.
        /// </summary>
        internal static System.Collections.ArrayList ShowListBoxAll(System.Collections.ArrayList itemList, string prompt, bool sortList = true, bool showUpDownButtons = false, bool useScriptFont = false, bool showAddDeleteButtons = false)
        {
            System.Collections.ArrayList returnValue = null;
            dlgListbox dlg = new dlgListbox();
            // As in ShowListBox, this conversion sits outside the try, so a non-string element
            // throws to the caller.
            string[] arrItems = (string[])itemList.ToArray(Type.GetType("System.String"));
            try
            {
                returnValue = dlg.ShowListBoxAll(arrItems, prompt, sortList, showUpDownButtons, useScriptFont, showAddDeleteButtons);
                return returnValue;
            }
            catch (System.Exception ex)
            {
                returnValue = null;
                gLogs.WriteErrorLog("ShowListBoxAll\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlg = null;
            }
        }

        /// <summary>
        /// The fresh ArrayList is returned only if the form throws. Then it is still empty, so the
        /// caller gets an empty list, never null, from the failure path.
        /// </summary>
        internal static System.Collections.ArrayList ShowCheckListBox(ref System.Data.DataTable dtTbl, System.Collections.ArrayList selectedItems, string prompt, int colIdx, int colIdx2 = -1, bool sortListBox = false, string multiColumnDelimiter = "")
        {
            System.Collections.ArrayList returnValue = new System.Collections.ArrayList();
            dlgChkListbox dlg = new dlgChkListbox();
            try
            {
                returnValue = dlg.ShowCheckListBox(ref dtTbl, selectedItems, prompt, colIdx, colIdx2, sortListBox, multiColumnDelimiter);
                return returnValue;
            }
            catch (System.Exception ex)
            {
                returnValue.Clear();
                gLogs.WriteErrorLog("ShowCheckListBox\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlg = null;
            }
        }

        /// <summary>
        /// With returnOrigListOnCancel set, the form may return the original selection on cancel;
        /// that choice is made inside the form.
        /// </summary>
        internal static System.Collections.ArrayList ShowCheckListBox(System.Collections.ArrayList listItems, System.Collections.ArrayList selectedItems, string prompt, bool returnOrigListOnCancel = false, bool useScriptFont = false, bool showColorButton = false)
        {
            System.Collections.ArrayList returnValue = new System.Collections.ArrayList();
            dlgChkListbox dlg = new dlgChkListbox();
            try
            {
                returnValue = dlg.ShowCheckListBox(listItems, selectedItems, prompt, returnOrigListOnCancel, useScriptFont, showColorButton);
                return returnValue;
            }
            catch (System.Exception ex)
            {
                returnValue.Clear();
                gLogs.WriteErrorLog("ShowCheckListBox\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlg = null;
            }
        }

        internal static System.Collections.ArrayList ShowCheckListBox(string[] listAry, System.Collections.ArrayList selectedItems, string prompt, bool returnOrigListOnCancel = false, bool useScriptFont = false, bool showColorButton = false)
        {
            System.Collections.ArrayList returnValue = new System.Collections.ArrayList();
            dlgChkListbox dlg = new dlgChkListbox();
            try
            {
                returnValue = dlg.ShowCheckListBox(listAry, selectedItems, prompt, returnOrigListOnCancel, useScriptFont, showColorButton);
                return returnValue;
            }
            catch (System.Exception ex)
            {
                returnValue.Clear();
                gLogs.WriteErrorLog("ShowCheckListBox\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlg = null;
            }
        }

        /// <summary>
        /// All options are passed straight to the memo editor form; the text it returns becomes the
        /// result, or "" if it throws. textColor is an int, so a colour passes here in ToArgb form.
        /// </summary>
        internal static string ShowTextEditor(string originalText, bool allowEdit = true, System.Drawing.Font textFont = null, int textColor = 0, string dialogCaption = "", bool clearValuesOnCancel = false, bool showFormulaBtn = false, bool hideSpellCheck = false, bool showPrintButton = false, bool showEmailButton = false, string selectListItems = "")
        {
            string returnValue = "";
            dlgMemoEditor dlg = new dlgMemoEditor();

            try
            {
                returnValue = dlg.ShowTextEditor(originalText, allowEdit, textFont, textColor, dialogCaption, clearValuesOnCancel, showFormulaBtn, hideSpellCheck, showPrintButton, showEmailButton, selectListItems);
                return returnValue;
            }
            catch (System.Exception ex)
            {
                returnValue = "";
                gLogs.WriteErrorLog("ShowTextEditor\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlg = null;
            }
        }

        /// <summary>
        /// Both texts are ref, so a successful spell check rewrites the caller's plain and RTF
        /// strings. The bool result is the form's own, or false if it throws.
        /// </summary>
        internal static bool ShowSpellCheck(ref string currentText, ref string rtfText)
        {
            dlgSpellCheck dlgSpell = new dlgSpellCheck();
            bool returnValue = false;
            try
            {
                returnValue = dlgSpell.ShowSpellCheck(ref currentText, ref rtfText);
                return returnValue;
            }
            catch (System.Exception ex)
            {
                returnValue = false;
                gLogs.WriteErrorLog("ShowSpellCheck\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlgSpell = null;
            }
        }

        internal static string ShowClipper(bool displayOnFloaterDialog = true, bool allowEdit = true)
        {
            dlgClipper dlg = new dlgClipper();
            string returnFileName = "";
            
            try
            {
                // The form fills returnFileName through ref and reports success separately. A
                // false result clears the name even if the form set one.
                if (!dlg.ShowClipper(ref returnFileName))
                    returnFileName = "";
                
                // Both operands are evaluated, but the floater opens only for a non-empty name
                // with displayOnFloaterDialog set. Because the name passes by ref, the floater may
                // change the path returned to the caller.
                if (returnFileName.Length > 0 & displayOnFloaterDialog)
                    ShowFloaterImage(ref returnFileName, "New Image", allowEdit);

                return returnFileName;
            }
            catch (Exception ex )
            {
                gLogs.WriteToLog(ref ex,  true);
                return returnFileName;
            }
            finally
            {
                dlg = null;
            }
        }

        /// <summary>
        /// Returns the form's result, or false if it throws.
        /// </summary>
        internal static bool ShowImageOnClipper(string fileName)
        {
            // show specified inmage in the given folder
            bool result = false;
            dlgClipper dlg = new dlgClipper();

            try
            {
                result = dlg.ShowImageOnClipper(fileName);
                return result;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex,  true);
                return result;
            }
            finally
            {
                dlg = null;
            }
        }

        /// <summary>
        /// fileName is passed through by ref, so a path the floater changes, e.g. after an edit is
        /// saved, flows back to the caller, as ShowClipper relies on.
        /// </summary>
        internal static void ShowFloaterImage(ref string fileName, string formCaption, bool allowEdit)
        {
            //.............................Floater Image Prompt..........................
            dlgFloater dlg = new dlgFloater();

            try
            {
                dlg.ShowFloaterImageBox(ref fileName, formCaption, allowEdit);
                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex,  true);
                return;
            }
            finally
            {
                dlg = null;
            }
        }

        /// <summary>
        /// Colour fields hold a colour as the decimal string of its signed ARGB int. Colour.Red,
        /// for example, is stored as "-65536", and the same string reads back as red here. A
        /// non-numeric or empty value starts the picker on black.
        /// </summary>
        internal static void ShowNavigatorColorDialog(ref ctrlFlds fldCtrl, string fieldName, string fieldValue)
        {
            // setup new modified fields value
            Color oldArgbValue = Color.Black; // default black if no existing value
            try
            {
                // The checked cast throws for numbers outside the int range; the catch below logs
                // that, and the field is left unchanged.
                if (Versioned.IsNumeric(fieldValue)) oldArgbValue = Color.FromArgb(checked((int)Conversions.ToLong(fieldValue)));

                // let user select new color for this field
                Color colorResult = ShowColorDialog(oldArgbValue);
                // A cancelled picker hands back the starting colour; the field is left as it was.
                if (colorResult == oldArgbValue) return;

                // set the resulting color argb into this field picker
                // this will eventually be saved into database if user clicks save on navigator
                fldCtrl.SetFieldValue(colorResult.ToArgb().ToString(), fieldName, "nt");
                // The field value is written first, then the text colour, so the control shows the
                // colour it now stores.
                fldCtrl.SetFieldTextColor(colorResult, fieldName);       // apply new color to text of flds 
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex,  true);
                return;
            }
        }

        /// <summary>
        /// parentForm is passed by ref to the floater form, which uses it as the owner.
        /// fileSavePath and documentName go through unchanged, and an empty string is passed on as
        /// given.
        /// </summary>
        internal static void ShowFloaterText(ref Form parentForm, string textData, bool allowEdit, string fileSavePath = "", string formCaption = "", System.Drawing.Font textFont = null, string documentName = "", bool useWordWrap = true)
        {
            dlgFloater dlg = new dlgFloater();

            try
            {
                dlg.ShowFloaterTextbox(ref parentForm, textData, allowEdit, fileSavePath, formCaption, textFont, documentName, useWordWrap);
                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex,  true);
                return;
            }
            finally
            {
                dlg = null;
            }
        }

        /// <summary>
        /// Loads the named RTF file into a floater window; errors are logged and swallowed.
        /// </summary>
        internal static void ShowFloaterRTFBox(string fileNameToLoad, string formCaption, bool allowEdit)
        {
            dlgFloater dlg = new dlgFloater();

            try
            {
                dlg.ShowFloaterRTFBox(fileNameToLoad, formCaption, allowEdit);
                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex,  true);
                return;
            }
            finally
            {
                dlg = null;
            }
        }

        /// <summary>
        /// Passes the login state and database name through to the about form; nothing is returned.
        /// </summary>
        internal static void ShowAboutDialog(string appTitle, string currentDatabase, bool userIsLoggedIn)
        {
            dlgAbout aboutDlg = new dlgAbout();

            // open about dialog
            try
            {
                aboutDlg.OpenAboutDialog(appTitle, currentDatabase, userIsLoggedIn);
                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex,  true);
                return;
            }
            finally
            {
                aboutDlg = null;
            }
        }

        /// <summary>
        /// On success the form writes the chosen bounds back through the two ref strings.
        /// isNumberRange is passed on to the form unchanged. A failure returns false and leaves the
        /// caller's strings as the form left them.
        /// </summary>
        internal static bool PromptForValueRange(ref string lowRange, ref string highRange, bool isNumberRange)
        {
            //.............................Data Entry Prompt..........................
            dlgChooseRange dlg = new dlgChooseRange();

            bool returnValue = false;
            try
            {
                returnValue = dlg.PromptForValueRange(ref lowRange, ref highRange, isNumberRange);
                return returnValue;
            }
            catch (Exception ex)
            {
                returnValue = false;
                gLogs.WriteErrorLog("PromptForValueRange Failed:\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlg = null;
            }
        }

        /// <summary>
        /// Both entries are ref and seed the form; on confirmation the form writes the edited
        /// values back. validateFindReplace is passed on to the form unchanged.
        /// </summary>
        internal static bool ShowTwoFieldDataEntry(ref string entry1, ref string entry2, string caption1 = "Enter First Value", string caption2 = "Enter Secon Value", bool validateFindReplace = false)
        {
            //.............................Data Entry Prompt..........................
            dlgDataEntry2 dlgData = new dlgDataEntry2();

            bool returnValue = false;
            try
            {
                returnValue = dlgData.ShowTwoFieldDataEntry(ref entry1, ref entry2, caption1, caption2, validateFindReplace);
                return returnValue;
            }
            catch (Exception ex)
            {
                returnValue = false;
                gLogs.WriteErrorLog("ShowTwoFieldDataEntry Failed:\r\n" + ex.Message, ex.ToString(), true);
                return returnValue;
            }
            finally
            {
                dlgData = null;
            }
        }

        /// <summary>
        /// Separator for joining filter entries in GetFilterFromExtensions. It is a static field,
        /// not a const, so changing it at run time changes every filter built after that.
        /// </summary>
        private static string _delimPipe = "|";
        /// <summary>
        /// Counts consecutive ShowOpenDialog failures across nested retries; the finally block of
        /// each call resets it to 0.
        /// </summary>
        private static int _tryCtr;

    }

    // note that at end of each procedure call, a Finally() procedure always gets called with the catch
    //   if something wrong happened, report error, just prevent hard crash
}
