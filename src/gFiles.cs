/*
 * Resolves application, user, resource and temp paths, rooted differently when the program runs
 * from a removable drive, and names and clears temp files, opens or prints files through the
 * shell, converts images, picks a file by last-write time and writes a system report. Temp paths
 * flow from UserFolderPath through GetTempDirectory into CreateTempDirTempFile. FindFileInFolder
 * calls CompareFileDates once per file, threading the best date, best file and two parallel lists
 * through ref parameters, and may pass the lists to GetSecondNewestFile. WriteSystemInfoToFile
 * saves ReadSystemInfo's text and opens it. Most methods catch their own exceptions and return a
 * fallback.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    internal static class gFiles
    {
        private static string _sectionKey = "FileSettings";
        /// <summary>
        /// Built once, when the class is first initialized, from the application title followed by
        /// " DP.txt", so a later change to gApp.AppTitleCustom is not reflected here.
        /// </summary>
        internal static string AppDefaultPathFileName = gApp.AppTitleCustom + " DP.txt";
        /// <summary>
        /// Relative folder that GetTempDirectory appends to UserFolderPath(); its trailing
        /// backslash lets file names be appended straight after it.
        /// </summary>
        private static string _defaultTempFolder = @"_temp\";
        /// <summary>
        /// Extension that CreateTempDirTempFile uses only when the caller gives neither a file name
        /// nor an extension.
        /// </summary>
        private static string _defaultTempFileExt = ".tmp";
        /// <summary>
        /// Backing store for UserFolder; UserFolderPath computes its path on its own and does not
        /// read this field.
        /// </summary>
        private static string _userFolder = "";
        /// <summary>
        /// Relative data folder that ResourceFolder places right after the drive root when the
        /// application runs from a removable drive; it keeps its trailing backslash because
        /// "Resource\" is appended to it directly.
        /// </summary>
        private static string _removeableDriveDataPath = @"MyData\";

        /// <summary>
        /// These texts serve both as labels a caller can show and as the case labels
        /// CompareFileDates switches on, so a caller must pass one of these exact strings, and
        /// editing a text changes what matches.
        /// </summary>
        internal const string SearchTypeFirstModified = "File Modified Date is Oldest";
        internal const string SearchDatedNewest = "File Modified Date is Newest";
        internal const string SearchDated2ndNewest = "File Modified Date = 2nd Newest";
        internal const string SearchDatedToday = "File Modified Date = Today";
        internal const string SearchDatedYesterday = "File Modified Date = Yesterday";
        internal const string SearchFirstOfMonth = "File Date is First Day of Current Month";
        internal const string SearchLastOfMonth = "File Date is Last Day of Current Month";
        internal const string SearchFirstOfNextMonth = "File Date is First Day of Next Month";
        internal const string SearchLastOfLastMonth = "File Date is Last Day of Last Month";

        /// <summary>
        /// Joins the nine search types with "|", so splitting on that character gives them back in
        /// declaration order; as a static field it is built once, at type initialization.
        /// </summary>
        internal static string SearchTypesAll = SearchTypeFirstModified + "|" + SearchDatedNewest + "|" + SearchDated2ndNewest + "|" + SearchDatedToday + "|" + SearchDatedYesterday + "|" + SearchFirstOfMonth + "|" + SearchLastOfMonth + "|" + SearchFirstOfNextMonth + "|" + SearchLastOfLastMonth;

        /// <summary>
        /// Setting this changes what ResourceFolder returns on later reads; the value is appended
        /// to a three-character drive root such as "E:\", so it needs to be relative and end in a
        /// backslash for the result to be a folder path.
        /// </summary>
        internal static string RemoveableDriveFolder { get { return _removeableDriveDataPath; } set { _removeableDriveDataPath = value; } }
        internal static string UserFolder { get { return _userFolder; } set { _userFolder = value; } }

        /// <summary>
        /// Recomputed on every read, including a drive scan through IsDriveRemoveable. For an
        /// application in "C:\Apps\Tool" on a fixed drive it returns "C:\Apps\Tool\Resource\"; run
        /// from "E:\Apps\Tool" on a removable drive it returns "E:\MyData\Resource\" with the
        /// default RemoveableDriveFolder.
        /// </summary>
        internal static string ResourceFolder
        {
            get
            {
                string resPath = My.MyProject.Application.Info.DirectoryPath;

                // The trailing backslash keeps the later concatenation with "Resource\" from
                // gluing the folder and the name together.
                if (!resPath.EndsWith("\\"))
                {
                    resPath = resPath + @"\";
                }

                if (IsDriveRemoveable(resPath))
                {
                    // Keeps only the first three characters, the drive root of a drive-letter path
                    // such as "E:\", and drops the application's own folder.
                    resPath = resPath.Substring(0, 3) + _removeableDriveDataPath;
                }

                return resPath + @"Resource\";
            }
        }

        /// <summary>
        /// Returns the application directory with a trailing backslash, or null when reading it
        /// throws; that exception is dropped without logging, so callers need to handle null.
        /// </summary>
        internal static string ApplicationPath() 
        { 
            string appPath = null;
            try
            {
                string exeName;
                exeName = My.MyProject.Application.Info.DirectoryPath;
                // The check prevents a doubled separator when the directory is a drive root, which
                // already ends in a backslash.
                if (!exeName.EndsWith("\\"))
                {
                    exeName = exeName + "\\";
                }
                appPath = exeName;
            }
            catch (Exception ex)
            {
            }

            return appPath;
        }

        /// <summary>
        /// No try block here, so any exception from GetFolderPath reaches the caller; the appended
        /// backslash matches the trailing-separator form the other path helpers return.
        /// </summary>
        internal static string DesktopFolderPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\";
        }

        /// <summary>
        /// Picks the per-user data root: "&lt;application folder&gt;\&lt;title&gt;\" when the
        /// application runs from a removable drive, otherwise "&lt;Documents&gt;\&lt;title&gt;\".
        /// The folder is not created here; GetTempDirectory creates it, with any missing parents,
        /// when it builds its temp folder. An exception is logged and leaves the result "".
        /// </summary>
        internal static string UserFolderPath()
        {
            string userDataPath = "";
            string appTitle = gApp.AppTitleCustom;
            try
            {
                if (IsDriveRemoveable(My.MyProject.Application.Info.DirectoryPath))
                {
                    userDataPath = My.MyProject.Application.Info.DirectoryPath + "\\" + appTitle + "\\";
                }
                else
                {
                    // SpecialFolder.Personal is the user's Documents folder on Windows.
                    userDataPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + appTitle + "\\";
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

            return userDataPath;
        }

        /// <summary>
        /// Lets the user choose a folder, writes the names of its files, one per line, to a temp
        /// text file named after that folder, and opens that file with its associated program; when
        /// the file is missing after writing, the names go to the text editor dialog instead. The
        /// folder dialog is called before the try block, so an exception from it reaches the
        /// caller.
        /// </summary>
        internal static void ReadFolderFileNames(bool saveFileNameWithoutExt = true)
        {
            var folderPath = gDialogs.ShowOpenFolder("Choose Folder");
            string fileNamesList = "";

            try
            {
                // An empty path from the dialog skips all work.
                if (folderPath.Length > 0)
                {
                    //get all the file names in the folder
                    var fileNames = System.IO.Directory.GetFiles(folderPath);
                    if (fileNames != null)
                    {
                        // Derives the last folder name for the output file: "C:\Data\Reports\" is
                        // trimmed to "C:\Data\Reports" and cut after the last backslash to
                        // "Reports", so the list is written to "Reports.txt" in the temp folder,
                        // or to a numbered name when that file already exists.
                        string tmpPath01 = folderPath.TrimEnd(@"\".ToCharArray());
                        tmpPath01 = tmpPath01.Substring(tmpPath01.LastIndexOf(@"\") + 1);
                        string tmpName = CreateTempDirTempFile(".txt", tmpPath01 + ".txt");

                        // Each entry is overwritten in place, so the array written to disk and
                        // fileNamesList hold the same shortened names; the list adds CRLF after
                        // every name, including the last.
                        for (var i = 0; i <= fileNames.GetUpperBound(0); i++)
                        {
                            string fileName = fileNames[i];
                            if (saveFileNameWithoutExt)
                            {
                                //removed extension from the end
                                fileNames[i] = System.IO.Path.GetFileNameWithoutExtension(fileName);
                            }
                            else
                            {
                                //removed folder path
                                fileNames[i] = System.IO.Path.GetFileName(fileName);
                            }
                            fileNamesList = fileNamesList + fileNames[i] + "\r\n";
                        }

                        // WriteAllLines writes one name per line; an empty folder gives an empty
                        // array and therefore an empty file, which is still opened.
                        System.IO.File.WriteAllLines(tmpName, fileNames);
                        if (System.IO.File.Exists(tmpName))
                        {
                            // Option 0 opens the file through the shell in a maximized window.
                            LaunchFile(tmpName, 0);
                        }
                        if (!(System.IO.File.Exists(tmpName)))
                        {
                            gDialogs.ShowTextEditor(fileNamesList, true, null, 0, "All Files in " + folderPath);
                        }
                    }
                    fileNames = null;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Finds the first unused numbered copy of a path beside the original: for
        /// "C:\Docs\report.doc" it tries "C:\Docs\report_1.doc", then "report_2.doc" and so on,
        /// returning the first that does not exist. The original name is never returned, even when
        /// free, and an exception inside the loop yields "".
        /// </summary>
        internal static string FileNameArchive(string origFilePath)
        {
            string fileName = origFilePath;

            string origFileExt = System.IO.Path.GetExtension(origFilePath);
            // Cuts the extension off the full path; a path without an extension has an empty
            // extension and stays whole, so "C:\Docs\notes" gives "C:\Docs\notes_1".
            string origFileNoExt = origFilePath.Substring(0, origFilePath.Length - origFileExt.Length);
            string tmpName = "";
            int tmpCnt = 1;
            try
            {
                tmpName = origFileNoExt + "_1" + origFileExt;
                while (System.IO.File.Exists(tmpName))
                {
                    tmpCnt = tmpCnt + 1;
                    tmpName = origFileNoExt + "_" + tmpCnt.ToString() + origFileExt;
                }
                fileName = tmpName;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex , false);
                fileName = "";
            }
            return fileName;
        }

        /// <summary>
        /// Answers with the strings "Yes" or "No" rather than a bool. The extension is lowered
        /// before the switch, so "PHOTO.JPG" matches ".jpg"; a path with no extension, an empty
        /// path, or an exception all give "No".
        /// </summary>
        internal static string FileIsImageFile(string filePath)
        {
            string isImageFile = "No";
            
            try
            {
                if (filePath.Length > 0)
                {
                    string fileExt = System.IO.Path.GetExtension(filePath).ToLower();
                    switch (fileExt)
                    {
                        case @".bmp":
                        case @".jpg":
                        case @".jpeg":
                        case @".gif":
                        case @".png":
                        case @".tif":
                        case @".tiff":
                        case @".eps":
                            {
                                isImageFile = "Yes";
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            return isImageFile;
        }


        /// <summary>
        /// Looks for fileName in folderPath and, when searchSubFolders is true, in each immediate
        /// subfolder only, one level deep. For folderPath "C:\A\" and "b.txt" it checks
        /// "C:\A\b.txt", then "C:\A\Sub1\b.txt", "C:\A\Sub2\b.txt" and so on, stopping at the first
        /// hit. Errors such as a null or unreadable folder give false.
        /// </summary>
        internal static bool FileExistsInFolder(string folderPath, string fileName, bool searchSubFolders = true)
        {
            bool fileFound = false;
            try
            {
                if (folderPath.Length > 0)
                {
                    if(System.IO.Directory.Exists(folderPath))
                    {
                        // The folder and name are joined with no separator, so folderPath needs a
                        // trailing backslash: "C:\A" with "b.txt" checks "C:\Ab.txt". Subfolder
                        // paths from GetDirectories lack one, which is why the loop below adds
                        // "\\".
                        if (System.IO.File.Exists(folderPath + fileName))
                        {
                            fileFound = true;
                        }
                        else
                        {
                            if (searchSubFolders)
                            {
                                var subFolders = System.IO.Directory.GetDirectories(folderPath);
                                if (subFolders != null)
                                {
                                    for (var i = 0; i <= subFolders.GetUpperBound(0); i++)
                                    {
                                        if (System.IO.File.Exists(subFolders[i] + "\\" + fileName))
                                        {
                                            fileFound = true;
                                            break;
                                        }
                                    }
                                }
                                subFolders = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                fileFound = false;
                gLogs.WriteToLog(ref ex);
            }
            return fileFound;
        }

        /// <summary>
        /// Returns the length in bytes, or 0 for an empty path or on any error; FileInfo.Length
        /// throws for a missing file, so a missing file and an empty one both give 0, the missing
        /// one with a log entry.
        /// </summary>
        internal static long FileSize(string filePath)
        {
            long fileSize = 0;
            
            try
            {
                if (filePath.Length > 0)
                {
                    var fInfo = new System.IO.FileInfo(filePath);
                    fileSize = fInfo.Length;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            return fileSize;
        }

        /// <summary>
        /// Returns the "_temp\" folder under UserFolderPath(), creating it and any missing parent
        /// folders. If UserFolderPath returned "", the result is the relative "_temp\", resolved
        /// against the process's current directory.
        /// </summary>
        internal static string GetTempDirectory()
        {
            //just the folder path
            string tempDir = UserFolderPath() + _defaultTempFolder;

            try
            {
                if (!System.IO.Directory.Exists(tempDir))
                {
                    System.IO.Directory.CreateDirectory(tempDir);
                }

                // Keeps the trailing-separator rule even if _defaultTempFolder is changed to a
                // value without one, since callers append file names directly.
                if (!tempDir.EndsWith("\\"))
                {
                    tempDir = tempDir + "\\";
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

            return tempDir;
        }

        /// <summary>
        /// Takes the first eight characters of the ID from mData.CreateUniqueID; Substring throws
        /// if that ID is shorter than eight characters, and there is no try block here.
        /// </summary>
        internal static string TempFolderName()
        {
            return mData.CreateUniqueID().Substring(0,8);
        }

        /// <summary>
        /// Returns a path that does not yet exist in the temp folder, or in subFolderName inside
        /// it, creating the folders but not the file; the name counts as taken only once the caller
        /// writes it. With no arguments the result is an eight-character name from
        /// mData.CreateUniqueID plus ".tmp", such as "&lt;temp&gt;\&lt;id8&gt;.tmp".
        /// </summary>
        internal static string CreateTempDirTempFile(string fileExt = "", string fileName = "", string subFolderName = "")
        {
            string newFileName = "";

            string tmpDir = GetTempDirectory();

            int tmpIdx = 0;
            try
            {
                // The subfolder is appended before the existence check, so CreateDirectory below
                // builds it inside the temp folder.
                if (subFolderName.Length > 0)
                {
                    tmpDir = tmpDir + subFolderName + "\\";
                }

                if (!System.IO.Directory.Exists(tmpDir))
                {
                    System.IO.Directory.CreateDirectory(tmpDir);
                }

                // Normalizes the extension so "txt" and ".txt" behave the same.
                if (fileExt.Length > 0)
                {
                    if (!fileExt.StartsWith("."))
                    {
                        fileExt = "." + fileExt;
                    }
                }

                // Only a generated name gets the default ".tmp"; a caller-supplied name with no
                // extension argument keeps whatever extension it already has, or none.
                if (fileName.Length == 0)
                {
                    string tmpFileName = mData.CreateUniqueID();
                    if (fileExt.Length == 0)
                    {
                        fileExt = _defaultTempFileExt;
                    }
                    // Substring(0, 8) needs the generated ID to have at least eight characters.
                    fileName = tmpFileName.Substring(0, 8);

                }
                else
                {
                    // A name containing ":\" is treated as a full path and reduced to its bare
                    // name, which drops its extension too, so "C:\Pics\photo.png" with ".jpg"
                    // becomes "photo.jpg".
                    if (fileName.Contains(":\\"))
                    {
                        //have a full path name
                        fileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                    }
                }
                // Avoids doubling the extension: "Reports.txt" with ".txt" stays "Reports.txt",
                // and the comparison ignores case. An empty fileExt matches any name, since every
                // string ends with "", so the name is used unchanged.
                if (fileName.ToLower().EndsWith(fileExt.ToLower()))
                {
                    newFileName = tmpDir + fileName;
                }
                else
                {
                    newFileName = tmpDir + fileName + fileExt;
                }
                // On a clash the counter goes after the whole fileName and before fileExt:
                // "ab12cd34.tmp" becomes "ab12cd34_1.tmp", but a name that already held the
                // extension, such as "Reports.txt", becomes "Reports.txt_1.txt". The counter rises
                // until a free name is found.
                while (System.IO.File.Exists(newFileName))
                {
                    tmpIdx = tmpIdx + 1;
                    newFileName = tmpDir + fileName + "_" + tmpIdx.ToString() + fileExt;
                }

            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

            // On error the name built so far is returned, which can be "". Callers should check
            // for an empty result. The name uses the system's separator, as image readers
            // (Image.FromFile) take the path as it is.
            return newFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }


        /// <summary>
        /// Reports whether the path's drive letter belongs to a removable drive by matching its
        /// first character, case-insensitively, against the first character of each drive name; the
        /// first drive with that letter decides. Unlike IsDriveRemoveable, an empty path is not
        /// defaulted: Substring runs before the try block, so an empty string throws to the caller.
        /// </summary>
        internal static bool IsCurrentDirectoryOnRemoveableDrive(string thisDirectory)
        {
            bool onRemoveableDrive = false;
            string sd = thisDirectory.Substring(0, 1).ToUpper();

            try
            {
                foreach (var drive in System.IO.DriveInfo.GetDrives())
                {
                    string dr = drive.Name.ToString().ToUpper();
                    dr = dr.Substring(0, 1);
                    // CompareTo on the two single uppercase letters returns 0 only when they are
                    // the same letter; the break ends the scan at that drive whether or not it is
                    // removable.
                    if (sd.CompareTo(dr.ToUpper()) == 0)
                    {
                        if (drive.DriveType == System.IO.DriveType.Removable)
                        {
                            onRemoveableDrive = true;
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                onRemoveableDrive = false;
                gLogs.WriteErrorLog("IsCurrentDirectoryOnRemoveableDrive: \r\n" + ex.Message, ex.ToString(), false);
            }

            return onRemoveableDrive;
        }
        /// <param name="useThisPath">
        /// optional - if empty string will use My.Application.Info.DirectoryPath as default</param>
        internal static bool IsDriveRemoveable(string useThisPath)
        {
            // Uses the same letter-matching test as IsCurrentDirectoryOnRemoveableDrive, but
            // inside the try block, so a null path or a drive-enumeration error is logged and
            // gives false. For "E:\Apps\Tool" it looks for the drive named "E:\"; a UNC path such
            // as "\\server\share" starts with "\", which matches no drive letter, so it gives
            // false.
            bool onRemoveableDrive = false;
            try
            {
                if (useThisPath.Length == 0)
                {
                    useThisPath = My.MyProject.Application.Info.DirectoryPath;
                }
                string sd = useThisPath.Substring(0, 1).ToUpper();

                foreach (var drive in System.IO.DriveInfo.GetDrives())
                {
                    string dr = drive.Name.ToString().ToUpper();
                    dr = dr.Substring(0, 1);
                    if (sd.CompareTo(dr.ToUpper()) == 0)
                    {
                        // A fixed drive with the matching letter ends the scan with false; only a
                        // removable match sets true.
                        if (drive.DriveType != System.IO.DriveType.Removable)
                        {
                            break;
                        }
                        onRemoveableDrive = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

            return onRemoveableDrive;
        }

        /// <summary>
        /// Probes by writing "tmp.txt" in the folder; an existing "tmp.txt" is not rewritten, so
        /// its presence alone counts as writeable. The probe file is left in place afterwards, and
        /// any exception, such as access denied or a missing folder, gives false without logging.
        /// </summary>
        internal static bool PathIsWriteable(string thisDirectory)
        {
            bool isWriteable = false;
            string fName = "tmp.txt";

            try
            {
                // Adds a backslash only when the folder lacks one, so "C:\Data" and "C:\Data\"
                // both probe "C:\Data\tmp.txt".
                fName = (thisDirectory.EndsWith(@"\")) ? thisDirectory + fName : thisDirectory + @"\" + fName;

                if (!System.IO.File.Exists(fName))
                {
                    System.IO.File.WriteAllText(fName, "-----------");
                }

                isWriteable = System.IO.File.Exists(fName);
            }
            catch (Exception ex)
            {
                isWriteable = false;
            }
            return isWriteable;
        }

        /// <summary>
        /// Starts filePath in a new process with settings chosen by intOption: 0 opens it through
        /// the shell, a path ending in a backslash in a normal window and anything else maximized
        /// or, with minimizeOpenFile, minimized; 10 opens it through the shell in a normal window;
        /// 1 sends the "Print" verb in a hidden window. Any other option starts it with default
        /// settings. The result is false only after a logged exception, and it stays true when
        /// Start returns false.
        /// </summary>
        internal static bool LaunchFile(string filePath, int intOption = 0, bool minimizeOpenFile = false)
        {
            bool launched = true;
            bool started = false;
            var runFile = new System.Diagnostics.Process();

            try
            {
                runFile.StartInfo.FileName = filePath;
                switch (intOption)
                {
                    case 0:
                        {
                            // UseShellExecute lets the shell choose the program associated with
                            // the file's extension, so documents and folders are opened rather
                            // than run as executables.
                            runFile.StartInfo.UseShellExecute = true;
                            if (filePath.EndsWith(@"\"))
                            {
                                runFile.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                            }
                            else
                            {
                                if (minimizeOpenFile)
                                {
                                    runFile.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;
                                }
                                else
                                {
                                    runFile.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                                }
                            }
                            break;
                        }
                    case 10:
                        {
                            runFile.StartInfo.UseShellExecute = true;
                            runFile.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                            break;
                        }
                    case 1:
                        {
                            runFile.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                            runFile.StartInfo.Verb = "Print";
                            break;
                        }
                }
                // Start returns false when no new process was started, and started is read in the
                // finally block, so the print cleanup runs only for a process this call actually
                // started.
                started = runFile.Start();
            }
            catch(Exception ex)
            {
                // The test matches the exception message text, so the fallback applies only when
                // the message contains that phrase. A PNG is then converted to a JPEG copy in the
                // temp folder and opened with the same option, but minimizeOpenFile is not passed
                // on; any other file type with no associated program returns true without anything
                // being opened.
                if (ex.Message.ToLower().Contains("no application is associated"))
                {
                    if (filePath.ToLower().EndsWith(".png"))
                    {
                        // CreateTempDirTempFile gets the bare name, so "C:\Pics\chart.png" becomes
                        // "<temp>\chart.jpg", or "chart_1.jpg" when that exists.
                        // ConvertImageFileFormat receives that path by ref, saves the JPEG there
                        // and, with showMessage true, shows its success message before the copy
                        // opens. The recursion stops after one level, as a ".jpg" path never
                        // re-enters the PNG branch.
                        string tmpName = CreateTempDirTempFile(".jpg", System.IO.Path.GetFileNameWithoutExtension(filePath));
                        ConvertImageFileFormat(filePath, System.Drawing.Imaging.ImageFormat.Jpeg, ref tmpName, ".jpg", true);
                        if (System.IO.File.Exists(tmpName))
                        {
                            LaunchFile(tmpName, intOption);
                        }
                    }

                }
                else
                {
                    gLogs.WriteToLog(ref ex, false);
                    launched = false;
                }
            }
            finally
            {
                // After a print request, waits for the started program to become idle, asks its
                // main window to close, and releases the Process object's resources; a process
                // that has already exited is left alone.
                if(intOption == 1 && started)
                {
                    if(!(runFile.HasExited))
                    {
                        runFile.WaitForInputIdle();
                        runFile.CloseMainWindow();
                        runFile.Close();
                    }
                }
            }

            return launched;
        }
        /// <summary>
        /// Converts fileName to newFormat and saves it at newFilename, returning true when the
        /// output file exists afterwards. An empty fileName prompts with an open dialog and an
        /// empty newFilename with a save dialog; an empty answer from either returns false. Since
        /// newFilename is passed by ref, the chosen or given path goes back to the caller, and the
        /// success message appears only when showMessage is true.
        /// </summary>
        internal static bool ConvertImageFileFormat(string fileName, System.Drawing.Imaging.ImageFormat newFormat, ref string newFilename, string defaultSaveAsTypeExt = "", bool showMessage = true)
        {
            bool registered = false;

            // Each description is paired with its pattern and the pairs are separated by "|",
            // giving six choices for both dialogs.
            string fileFilter = "Bitmap Image Files (*.bmp)|*.bmp|" +
                                "JPG Image Files (*.jpg)|*.jpg|" +
                                "GIF Image Files (*.gif)|*.gif|" +
                                "PNG Image Files (*.png)|*.png|" +
                                "TIFF Image Files (*.tiff)|*.tiff|" +
                                "WMF Image Files (*.wmf)|*.wmf";

            try
            {
                if (fileName.Length == 0)
                {
                    fileName = gDialogs.ShowOpenDialog("Select Image File", fileFilter, "");
                    if (fileName.Length == 0)
                    {
                        return registered;
                    }
                }

                if (newFilename.Length == 0)
                {
                    newFilename = gDialogs.ShowSaveDialog("Save Image File As...", fileFilter, System.IO.Path.GetFullPath(fileName), fileName, true, defaultSaveAsTypeExt);
                    if (newFilename.Length == 0)
                    {
                        return registered;
                    }
                }
                else
                {
                    // A given destination is deleted first, so the save always writes a new file
                    // and the existence check at the end reflects this save.
                    if(System.IO.File.Exists(newFilename))
                    {
                        //remove or take unique name first
                        System.IO.File.Delete(newFilename);
                    }
                }
                // With no format given, the destination's extension decides, ignoring case and
                // dots: "out.TIFF" gives Tiff and "logo.ico" gives Icon. Any other extension, such
                // as ".jpeg" or ".tif", falls to the default and is saved as BMP data under that
                // name.
                if (newFormat == null)
                {
                    string newFileExt = System.IO.Path.GetExtension(newFilename);
                    switch (newFileExt.Replace(".", "").ToLower())
                    {
                        case "bmp":
                            {
                                newFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                                break;
                            }
                        case "jpg":
                            {
                                newFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                                break;
                            }
                        case "gif":
                            {
                                newFormat = System.Drawing.Imaging.ImageFormat.Gif;
                                break;
                            }
                        case "png":
                            {
                                newFormat = System.Drawing.Imaging.ImageFormat.Png;
                                break;
                            }
                        case "ico":
                            {
                                newFormat = System.Drawing.Imaging.ImageFormat.Icon;
                                break;
                            }
                        case "tiff":
                            {
                                newFormat = System.Drawing.Imaging.ImageFormat.Tiff;
                                break;
                            }
                        case "wmf":
                            {
                                newFormat = System.Drawing.Imaging.ImageFormat.Wmf;
                                break;
                            }
                        default:
                            {
                                newFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                                break;
                            }
                    }
                }
                // The switch's default branch means newFormat is never null here, so this block
                // always runs once it is reached.
                if(newFormat != null)
                {
                    // Image.FromFile keeps the source file open until the image is disposed; the
                    // Dispose call below releases it once the save has finished.
                    System.Drawing.Image img = System.Drawing.Image.FromFile(fileName);
                    img.Save(newFilename, newFormat);
                    img.Dispose();
                    // Success is judged by the output file existing, since Save returns nothing.
                    registered = System.IO.File.Exists(newFilename);
                }
                if (registered && showMessage)
                {
                    System.Windows.Forms.MessageBox.Show("The image has been successfully converted.", "Image Converted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                            
            }
            catch (Exception ex)
            {
                registered = false;
                gLogs.WriteErrorLog("ConvertImageFileFormat: \r\n" + ex.Message, ex.ToString(), false);
            }

            return registered;
        }

        /// <summary>
        /// Returns the file's bytes, a one-element array holding a zero byte when the file does not
        /// exist, or null when reading throws, so callers see three distinct outcomes.
        /// </summary>
        internal static byte[] ReadBinaryFile(string fileName)
        {
            byte[] b = new byte[1];
            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    b = My.MyProject.Computer.FileSystem.ReadAllBytes(fileName);
                }

            }
            catch (Exception ex)
            {
                b = null;
                gLogs.WriteToLog(ref ex);
            }
            return b;
        }

        /// <summary>
        /// Writes the whole array, replacing any existing file since append is false; the ref array
        /// is not reassigned. The result is false only when the write throws, and the error is
        /// logged.
        /// </summary>
        internal static bool WriteBinaryFile(string fileName, ref byte[] bAry)
        {
            bool registered = true;
            try
            {
                My.MyProject.Computer.FileSystem.WriteAllBytes(fileName, bAry, false);
            }
            catch (Exception ex)
            {
                registered = false;
                gLogs.WriteToLog(ref ex);
            }
            return registered;
        }

        /// <summary>
        /// Deletes files in the default temp folder, skipping BMPs unless deleteBMPFiles is true,
        /// then clears each subfolder of tempFolder and removes subfolders left empty. Files that
        /// DeleteTempFile keeps, those whose names start with "~$" and those that have such a
        /// companion, survive and keep their folder. Any exception ends the whole pass silently.
        /// </summary>
        internal static void CleanupTempFiles(string otherFolder = "", bool deleteBMPFiles = false)
        {
            try
            {
                string tempFolder = GetTempDirectory();
                // The file list is read before otherFolder can replace tempFolder, so the
                // top-level files removed always come from the default temp folder; only the
                // subfolder pass below uses otherFolder.
                var tempFiles = System.IO.Directory.GetFiles(tempFolder);
                int x = 0;
                bool leaveSubFolder = false;
                if (otherFolder.Length > 0 && System.IO.Directory.Exists(otherFolder))
                {
                    tempFolder = otherFolder;
                }
                if (tempFiles.Length > 0)
                {
                    for (x = 0; x <= tempFiles.GetUpperBound(0); x++)
                    {
                        //leave bmp files in temp folder
                        if (tempFiles[x].Length > 0)
                        {
                            // The non-short-circuit "|" evaluates both sides; a file is deleted
                            // when it is not a BMP or when deleteBMPFiles is set, so "A.BMP" is
                            // lowered to "a.bmp" and kept unless that flag is true.
                            if (!tempFiles[x].ToLower().EndsWith(".bmp") | deleteBMPFiles)
                            {
                                DeleteTempFile(tempFiles[x]);
                            }
                        }
                    }
                }

                //do all temp subfolders
                var tempFolders = System.IO.Directory.GetDirectories(tempFolder);
                if(tempFolders != null)
                {
                    for (x = 0; x <= tempFolders.GetUpperBound(0); x++)
                    {
                        var tmpFiles = System.IO.Directory.GetFiles(tempFolders[x]);
                        if (tmpFiles != null)
                        {
                            for (int i = 0; i <= tmpFiles.GetUpperBound(0); i++)
                            {
                                //leave bmp files in temp folder
                                if (!tmpFiles[i].ToLower().EndsWith(".bmp") | deleteBMPFiles)
                                {
                                    DeleteTempFile(tmpFiles[i]);
                                }

                            }
                        }

                        //delete any remaining subfolder in subfolders
                        leaveSubFolder = true;
                        // A subfolder with nested folders goes to a recursive call, which passes
                        // false for deleteBMPFiles and repeats the top-level pass on the default
                        // temp folder, and that subfolder is not removed in this pass; a subfolder
                        // without nested folders is removed only once it holds no files.
                        var tmpFolders = System.IO.Directory.GetDirectories(tempFolders[x]);
                        if (tmpFolders != null)
                        {
                            if (tmpFolders.Length > 0)
                            {
                                CleanupTempFiles(tempFolders[x], false);
                                leaveSubFolder = false;
                            }

                            //delete the subfolder
                            if (leaveSubFolder && System.IO.Directory.Exists(tempFolders[x]))
                            {
                                var remainingFiles = System.IO.Directory.GetFiles(tempFolders[x]);
                                // Directory.Delete without the recursive flag removes only an
                                // empty folder, which is why the remaining files are counted
                                // first.
                                if(remainingFiles == null)
                                {
                                    System.IO.Directory.Delete(tempFolders[x]);
                                }
                                else if (remainingFiles.Length == 0)
                                {
                                    System.IO.Directory.Delete(tempFolders[x]);
                                }
                            }
                        }
                    }
                }
                tempFiles = null;
                tempFolders = null;
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Deletes a file unless its name starts with "~$" or a companion named "~$" plus its name
        /// exists in the same folder; for "C:\T\Book1.xlsx", the presence of "C:\T\~$Book1.xlsx"
        /// keeps it. A missing file is ignored and errors are dropped silently.
        /// </summary>
        private static void DeleteTempFile(string fileName)
        {
            //leave excel temp files
            //leave word temp files
            //delete everything else
            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    string tmpFileName = System.IO.Path.GetFileName(fileName);
                    if (!tmpFileName.StartsWith("~$"))
                    {
                        tmpFileName = fileName.Replace(tmpFileName, "~$" + tmpFileName);
                        if (!System.IO.File.Exists(tmpFileName))
                        {
                            System.IO.File.Delete(fileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Empties dirPath without removing it: files directly inside are deleted except those
        /// ending in ".dat" or ".bmp", and each subfolder is emptied by a recursive call and then
        /// removed with DeleteFolder. DeleteFolder deletes recursively, so ".dat" and ".bmp" files
        /// inside subfolders are removed along with their folder. Errors are logged with the path,
        /// and the first one stops the rest.
        /// </summary>
        internal static void DeleteDirectoryContents(string dirPath)
        {
            string[] dirs = null;
            string strFile = "";
            string strPath = "";
            int x = 0;
            try
            {
                if (dirPath.Length > 0 && System.IO.Directory.Exists(dirPath))
                {
                    //Files:
                    dirs = System.IO.Directory.GetFiles(dirPath);
                    if (dirs != null)
                    {
                        for (x = 0; x <= dirs.GetUpperBound(0); x++)
                        {
                            // Lowering the path before Delete relies on the file system matching
                            // names regardless of case, as Windows file systems do by default.
                            strFile = dirs[x].ToLower();
                            if (strFile.Length > 0 && !strFile.EndsWith(".dat") && !strFile.EndsWith(".bmp"))
                            {
                                System.IO.File.Delete(strFile);
                            }
                        }
                    }

                    //do all subfolders
                    dirs = System.IO.Directory.GetDirectories(dirPath);
                    if (dirs != null)
                    {
                        for (x = 0; x <= dirs.GetUpperBound(0); x++)
                        {
                            if (dirs[x] != null)
                            {
                                strPath = dirs[x].ToString();
                                if (strPath.Length > 0)
                                {
                                    DeleteDirectoryContents(strPath);
                                    DeleteFolder(strPath);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("DeleteDirectoryContents Error (PTH: " + dirPath + ")\r\n" + ex.Message, ex.ToString(), false);
            }
            finally
            {
                dirs = null;
            }
            return;
        }

        internal static void DeleteFolder(string strPath)
        {
            try
            {
                // Removes the folder with everything in it; any failure, such as a missing folder
                // or a locked file, is swallowed, so the caller cannot tell whether it succeeded.
                var folf = new System.IO.DirectoryInfo(strPath);
                folf.Delete(true);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns the path in fileFolderName that matches fileSearchType, or "" when no file
        /// qualifies, the folder is missing, or an error occurs. fileExt is passed to GetFiles as a
        /// search pattern, so it needs wildcards such as "*.csv". A progress message is shown for
        /// each file.
        /// </summary>
        internal static string FindFileInFolder(string fileFolderName, string fileExt, string fileSearchType, bool showMessages)
        {
            string fileName = "";
            // dateList holds DateTime values and keyList the matching "<time> = <path>" texts;
            // CompareFileDates adds one of each per file in the two newest modes, so both lists
            // have the same count.
            var dateList = new System.Collections.ArrayList();
            var keyList = new System.Collections.ArrayList();
            string dateToKeep = "";
            string fileToKeep = "";
            try
            {
                if (fileFolderName.Length > 0 && System.IO.Directory.Exists(fileFolderName))
                {
                    int x = 0;
                    //store dates and compare
                    var fileList = System.IO.Directory.GetFiles(fileFolderName, fileExt);
                    if (fileList != null)
                    {
                        for (x = 0; x <= fileList.GetUpperBound(0); x++)
                        {
                            gWait.ShowProgressBar("Checking File #" + (x + 1).ToString() + "...");
                            
                            CompareFileDates(ref dateToKeep, ref fileToKeep, 
                                                ref dateList, ref  keyList, 
                                                    fileList[x], fileSearchType, showMessages);
                        }

                        // Only the second-newest mode uses the lists CompareFileDates built; all
                        // other modes return fileToKeep as it stands.
                        if (fileSearchType.CompareTo(SearchDated2ndNewest) == 0)
                        {
                            // With fewer than two recorded files GetSecondNewestFile hands back
                            // the newest file unchanged.
                            fileToKeep = GetSecondNewestFile(ref dateList, ref keyList, fileToKeep);
                        }
                        fileName = fileToKeep;
                    }
                    fileList = null;
                }
            }
            catch (Exception ex)
            {
                fileName = "";
                gLogs.WriteToLog(ref ex, showMessages);
            }
            finally
            {
                // The finally block clears the progress message even after an error and empties
                // both lists.
                gWait.ShowProgressBar();
                dateList.Clear();
                keyList.Clear();
            }
            return fileName;
        }

        /// <summary>
        /// set fileToKeep to file with 2nd newest date... because file will be moved/deleted from folder
        /// </summary>
        /// <param name="dateList"></param>
        /// <param name="keyList"></param>
        /// <param name="currentFileToKeep"></param>
        internal static string GetSecondNewestFile(ref System.Collections.ArrayList dateList, ref System.Collections.ArrayList keyList, string currentFileToKeep)
        {
            // Picks the file whose last-write time ranks second highest in dateList, found through
            // its "<time text> = <path>" key in keyList; with fewer than two entries, or on error,
            // currentFileToKeep is returned. Sort reorders the caller's list in place.
            string fileName = currentFileToKeep;
            int x = 0;
            string tmpFileName = "";
            try
            {
                if (dateList.Count > 1)
                {
                    dateList.Sort();
                    // This takes the date and time text of the second-largest entry after sorting. For
                    // example, {Jan 1, Jan 3, Jan 5} gives Jan 3. Entries are DateTime values
                    // added in CompareFileDates, so the sort is chronological.
                    string tmpDate = Conversions.ToDate(dateList[dateList.Count - 2]).ToString();
                    // The scan runs from the end, so the last key added for that time wins. keyList
                    // is not sorted, so its index x follows the order in which keys were added,
                    // not the sorted dateList order.
                    for (x = dateList.Count - 1; x >= 0; x += -1)
                    {
                        if (keyList[x].ToString().StartsWith(tmpDate + " = "))
                        {
                            tmpFileName = keyList[x].ToString();
                            // IndexOf finds the space before "=", and +2 lands on the space after
                            // it, which Trim removes: for a key "<time> = C:\in\b.csv" the result
                            // is "C:\in\b.csv".
                            fileName = tmpFileName.Substring(tmpFileName.IndexOf(" = ") + 2).Trim();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                fileName = currentFileToKeep;
                gLogs.WriteToLog(ref ex);
            }
            return fileName;
        }
        /// <summary>
        /// Folds one file into the running result for FindFileInFolder: dateToKeep holds the best
        /// last-write time as text and fileToKeep its path, both "" until the first match. Times
        /// are compared after a round trip through ToString and Conversions.ToDate, and
        /// DateTime.ToString() shows no fractions of a second, so times within the same second
        /// compare as equal.
        /// </summary>
        internal static void CompareFileDates( ref string dateToKeep, ref string fileToKeep,
                                                ref System.Collections.ArrayList dateList, ref  System.Collections.ArrayList keyList,
                                                    string filePath, string fileSearchType,  bool showMessages)
        {
            try
            {
                if (filePath.Length > 0 && System.IO.File.Exists(filePath))
                {
                    System.IO.FileInfo fInfo = new System.IO.FileInfo(filePath);

                    string fileDtStr = fInfo.LastWriteTime.ToString();

                    switch (fileSearchType)
                    {
                        case SearchTypeFirstModified:
                            {
                                // The first file scanned sets the baseline and only a strictly
                                // earlier time replaces it, so among equal oldest times the first
                                // file scanned is kept.
                                if (dateToKeep.Length > 0)
                                {
                                    if (DateTime.Compare(Conversions.ToDate(fileDtStr), Conversions.ToDate(dateToKeep)) < 0)
                                    {
                                        dateToKeep = fileDtStr;
                                        fileToKeep = filePath;
                                    }
                                }
                                else
                                {
                                    dateToKeep = fileDtStr;
                                    fileToKeep = filePath;
                                }
                                break;
                            }
                        // Only a strictly later time replaces the kept one, so the first of
                        // several files sharing the newest time is kept.
                        case SearchDatedNewest:
                        case SearchDated2ndNewest:
                            {
                                if (dateToKeep.Length > 0)
                                {
                                    if (DateTime.Compare(Conversions.ToDate(fileDtStr), Conversions.ToDate(dateToKeep)) > 0)
                                    {
                                        dateToKeep = fileDtStr;
                                        fileToKeep = filePath;
                                    }
                                }
                                else
                                {
                                    dateToKeep = fileDtStr;
                                    fileToKeep = filePath;
                                }
                                // Every file is recorded with its full date and time, so
                                // GetSecondNewestFile can rank all candidates.
                                dateList.Add(Conversions.ToDate(fileDtStr));
                                keyList.Add(Conversions.ToDate(fileDtStr).ToString() + " = " + filePath);
                                break;
                            }
                        case SearchDatedToday:
                            {
                                // Compares short date texts, so any time today qualifies, and the
                                // latest time among today's files is kept.
                                if (Conversions.ToDate(fileDtStr).ToShortDateString().CompareTo(DateTime.Today.ToShortDateString()) == 0)
                                {
                                    if (dateToKeep.Length > 0)
                                    {
                                        if (DateTime.Compare(Conversions.ToDate(fileDtStr), Conversions.ToDate(dateToKeep)) > 0)
                                        {
                                            dateToKeep = fileDtStr;
                                            fileToKeep = filePath;
                                        }
                                    }
                                    else
                                    {
                                        dateToKeep = fileDtStr;
                                        fileToKeep = filePath;
                                    }
                                }
                                break;
                            }
                        case SearchDatedYesterday:
                            {
                                // Same as the today test, with the date one day back from
                                // DateAndTime.DateAdd, so month and year boundaries are handled by
                                // the date arithmetic.
                                if (Conversions.ToDate(fileDtStr).ToShortDateString().CompareTo(DateAndTime.DateAdd(DateInterval.Day, -1, DateTime.Today).ToShortDateString()) == 0)
                                {
                                    if (dateToKeep.Length > 0)
                                    {
                                        if (DateTime.Compare(Conversions.ToDate(fileDtStr), Conversions.ToDate(dateToKeep)) > 0)
                                        {
                                            dateToKeep = fileDtStr;
                                            fileToKeep = filePath;
                                        }
                                    }
                                    else
                                    {
                                        dateToKeep = fileDtStr;
                                        fileToKeep = filePath;
                                    }
                                }
                                break;
                            }
                        // The first matching file is kept and a later one replaces it only when
                        // its time equals the kept time exactly, so among files on the first of
                        // the month with different times the first one scanned stays.
                        case SearchFirstOfMonth:
                            {
                                string tmpMonth = DateAndTime.DateSerial(DateTime.Today.Year,DateTime.Today.Month, 1).ToShortDateString();
                                if (Conversions.ToDate(fileDtStr).ToShortDateString().CompareTo(tmpMonth) == 0)
                                {
                                    if (dateToKeep.Length > 0)
                                    {
                                        if (DateTime.Compare(Conversions.ToDate(fileDtStr), Conversions.ToDate(dateToKeep)) == 0)
                                        {
                                            dateToKeep = fileDtStr;
                                            fileToKeep = filePath;
                                        }
                                    }
                                    else
                                    {
                                        dateToKeep = fileDtStr;
                                        fileToKeep = filePath;
                                    }
                                }
                                break;
                            }
                        case SearchLastOfMonth:
                            {
                                // Builds the first day of next month and steps back one day: in
                                // month 12, tmpIdx reaches 13 and wraps to month 1 of the next
                                // year, and one day back lands on the last day of month 12; in
                                // month 2 the step back gives day 28 or 29, depending on the leap
                                // year.
                                int tmpIdx = DateTime.Today.Month + 1;
                                int tmpYr = DateTime.Today.Year;
                                if (tmpIdx == 13)
                                {
                                    tmpIdx = 1;
                                    tmpYr = tmpYr + 1;
                                }
                                string tmpMonth = DateAndTime.DateSerial(tmpYr, tmpIdx, 1).ToShortDateString();
                                // The date goes out as short date text and comes back through
                                // Conversions.ToDate, so both conversions rely on the same culture
                                // to read it correctly.
                                tmpMonth = DateAndTime.DateAdd(DateInterval.Day, -1, Conversions.ToDate(tmpMonth)).ToShortDateString();

                                if (Conversions.ToDate(fileDtStr).ToShortDateString().CompareTo(tmpMonth) == 0)
                                {
                                    if (dateToKeep.Length > 0)
                                    {
                                        if (DateTime.Compare(Conversions.ToDate(fileDtStr), Conversions.ToDate(dateToKeep)) == 0)
                                        {
                                            dateToKeep = fileDtStr;
                                            fileToKeep = filePath;
                                        }
                                    }
                                    else
                                    {
                                        dateToKeep = fileDtStr;
                                        fileToKeep = filePath;
                                    }
                                }
                                break;
                            }
                        case SearchFirstOfNextMonth:
                            {
                                // Uses the same month wrap as the last-of-month case, without the
                                // step back, giving the first day of the following month.
                                int tmpIdx = DateTime.Today.Month + 1;
                                int tmpYr = DateTime.Today.Year;
                                if (tmpIdx == 13)
                                {
                                    tmpIdx = 1;
                                    tmpYr = tmpYr + 1;
                                }

                                string tmpMonth = DateAndTime.DateSerial(tmpYr, tmpIdx, 1).ToShortDateString();               
                                if (Conversions.ToDate(fileDtStr).ToShortDateString().CompareTo(tmpMonth) == 0)
                                {
                                    if (dateToKeep.Length > 0)
                                    {
                                        if (DateTime.Compare(Conversions.ToDate(fileDtStr), Conversions.ToDate(dateToKeep)) == 0)
                                        {
                                            dateToKeep = fileDtStr;
                                            fileToKeep = filePath;
                                        }
                                    }
                                    else
                                    {
                                        dateToKeep = fileDtStr;
                                        fileToKeep = filePath;
                                    }
                                }
                                break;
                            }
                        case SearchLastOfLastMonth:
                            {
                                // The first of the current month minus one day gives the last day
                                // of the previous month; in month 1 DateAdd crosses into month 12
                                // of the previous year.
                                string tmpMonth = DateAndTime.DateSerial(DateTime.Today.Year, DateTime.Today.Month, 1).ToShortDateString();
                                tmpMonth = DateAndTime.DateAdd(DateInterval.Day, -1, Conversions.ToDate(tmpMonth)).ToShortDateString();  
                                if (Conversions.ToDate(fileDtStr).ToShortDateString().CompareTo(tmpMonth) == 0)
                                {
                                    if (dateToKeep.Length > 0)
                                    {
                                        if (DateTime.Compare(Conversions.ToDate(fileDtStr), Conversions.ToDate(dateToKeep)) == 0)
                                        {
                                            dateToKeep = fileDtStr;
                                            fileToKeep = filePath;
                                        }
                                    }
                                    else
                                    {
                                        dateToKeep = fileDtStr;
                                        fileToKeep = filePath;
                                    }
                                }
                                break;
                            }
                        // An unknown search type makes no comparison: each file overwrites
                        // fileToKeep, so the last file scanned is returned.
                        default:
                            {
                                fileToKeep = filePath;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showMessages);
            }
        }

        /// <summary>
        /// Writes the system report to "SystemInfo.txt" on the desktop and opens it; with
        /// showMessages a Yes/No prompt comes first and "No" stops before anything is written. The
        /// old file is deleted beforehand, so AppendAllText starts a fresh file rather than adding
        /// to an earlier report.
        /// </summary>
        internal static void WriteSystemInfoToFile(bool showMessages, bool readApplicationList = true)
        {
            string defPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\SystemInfo.txt";
            try
            {
                if (showMessages)
                {
                    if (System.Windows.Forms.MessageBox.Show("This utility will write the results of scanning your System Information to a text file on your desktop... do you want to proceed?", 
                                                                "Continue?", 
                                                                System.Windows.Forms.MessageBoxButtons.YesNo, 
                                                                System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                if(System.IO.File.Exists(defPath))
                {
                    System.IO.File.Delete(defPath);
                }
                // ReadSystemInfo returns text even on failure, with the error details in place of
                // the report, so that text is written and opened too.
                string info = ReadSystemInfo(showMessages, readApplicationList);
                if (info.Length > 0)
                {
                    //it may be too big to display 
                    System.IO.File.AppendAllText(defPath, info);
                    if (System.IO.File.Exists(defPath))
                    {
                        // Option 0 opens the report through the shell's associated program in a
                        // maximized window.
                        LaunchFile(defPath, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

        }

        /// <summary>
        /// Builds the report as sections, each a title, a line of "=" characters, "Label: value"
        /// lines with labels padded to thirty characters, and a closing line of "-" characters with
        /// blank lines. Each step updates the progress message. Any exception replaces the whole
        /// text with the error message and stack trace. The screen size is read before the try
        /// block, so an error there reaches the caller.
        /// </summary>
        internal static string ReadSystemInfo(bool showMessages, bool readApplicationList = true)
        {
            string info = "";
            string w64 = "64 Bit";
            int screenWidth = My.MyProject.Computer.Screen.Bounds.Size.Width;
            int screenHeight = My.MyProject.Computer.Screen.Bounds.Size.Height;
            string section = "";
            ulong tmpSz = 0;
            long tmpSize = 0;

      
            try
            {
                // IntPtr.Size is the pointer size of the running process, 4 bytes in a 32-bit
                // process, so the label describes the process rather than the operating system.
                if (IntPtr.Size == 4)
                {
                     w64 = "32 Bit";
                }

                gWait.ShowProgressBar("Reading Basic Information...");

                info = "System Information" + "\r\n" + System.DateTime.Now.ToString() + "\r\n";
                info = info + "Generated By:  " + gApp.AppTitleCustom + _breakMajor;
                info = info + "Computer Name:".PadRight(_padSpace, ' ') + My.MyProject.Computer.Name + "\r\n";
                info = info + "OS Name:".PadRight(_padSpace, ' ') + My.MyProject.Computer.Info.OSFullName + "\r\n";
                info = info + "OS Platform:".PadRight(_padSpace, ' ') + My.MyProject.Computer.Info.OSPlatform + "\r\n";
                info = info + "OS Version:".PadRight(_padSpace, ' ') + My.MyProject.Computer.Info.OSVersion + "\r\n";
                info = info + "Culture/Language:".PadRight(_padSpace, ' ') + My.MyProject.Computer.Info.InstalledUICulture.DisplayName + "\r\n";
                info = info + "System:".PadRight(_padSpace, ' ') + w64 + "\r\n";
                info = info + _breakMinor;


                gWait.ShowProgressBar("Reading Memory Information...");
                section = "Memory Information" + _breakMajor;

                // Dividing by 1024 twice turns bytes into megabytes, rounding after each step:
                // 8,589,934,592 bytes give 8,388,608 and then 8,192, shown by FormatNumber with no
                // decimals and the culture's digit grouping.
                tmpSz = (ulong)Math.Round((double)(My.MyProject.Computer.Info.TotalPhysicalMemory) / (double)_byteDiv);
                tmpSz = (ulong)Math.Round((double)(tmpSz) / (double)_byteDiv);
                section = section + "Physical Memory:".PadRight(_padSpace, ' ') + Strings.FormatNumber(tmpSz, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + " MB\r\n";

                tmpSz = (ulong)Math.Round((double)(My.MyProject.Computer.Info.AvailablePhysicalMemory) / (double)_byteDiv);
                tmpSz = (ulong)Math.Round((double)(tmpSz) / (double)_byteDiv);
                section = section + "Available Physical Memory:".PadRight(_padSpace, ' ') + Strings.FormatNumber(tmpSz, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + " MB\r\n";

                tmpSz = (ulong)Math.Round((double)(My.MyProject.Computer.Info.TotalVirtualMemory) / (double)_byteDiv);
                tmpSz = (ulong)Math.Round((double)(tmpSz) / (double)_byteDiv);
                section = section + "Virtual Memory:".PadRight(_padSpace, ' ') + Strings.FormatNumber(tmpSz, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + " MB\r\n";

                tmpSz = (ulong)(Math.Round((double)(My.MyProject.Computer.Info.AvailableVirtualMemory) / (double)_byteDiv));
                tmpSz = (ulong)(Math.Round((double)tmpSz / (double)_byteDiv));
                section = section + "Available Virtual Memory:".PadRight(_padSpace, ' ') + Strings.FormatNumber(tmpSz, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + " MB\r\n";

                info = info + section + _breakMinor;

                gWait.ShowProgressBar("Reading Drive Information...");
                section = "Drive Information" + _breakMajor;
                System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                for (int x = 0; x < drives.Length; x++)
                {
                    System.IO.DriveInfo tmpDrive = drives[x];
                    // Drives that are not ready, such as a removable drive with no media, are
                    // skipped, since reading their label or size throws.
                    if (tmpDrive.IsReady)
                    {
                        section = section + "Volume Label:".PadRight(_padSpace, ' ') + tmpDrive.VolumeLabel.ToString() + "\r\n";
                        section = section + "Drive Name:".PadRight(_padSpace, ' ') + tmpDrive.Name.ToString() + "\r\n";
                        section = section + "Drive Type:".PadRight(_padSpace, ' ') + tmpDrive.DriveType.ToString() + "\r\n";

                        tmpSize = tmpDrive.TotalSize;
                        // The same two-step division as the memory values, done in long rather
                        // than ulong.
                        tmpSize = (long)Math.Round((double)(tmpSize) / (double)_byteDiv);
                        tmpSize = (long)Math.Round((double)(tmpSize) / (double)_byteDiv);
                        section = section + "Total Size:".PadRight(_padSpace, ' ') + Strings.FormatNumber(tmpSize, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + " MB\r\n";
                      
                        tmpSize = tmpDrive.AvailableFreeSpace;
                        tmpSize = (long)Math.Round((double)(tmpSize) / (double)_byteDiv);
                        tmpSize = (long)Math.Round((double)(tmpSize) / (double)_byteDiv);
                        section = section + "Free Space:".PadRight(_padSpace, ' ') + Strings.FormatNumber(tmpSize, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + " MB\r\n";

                    }
                }
                drives = null;
                info = info + section + _breakMinor;


                gWait.ShowProgressBar("Reading Other Hardware Information...");
                section = "Other Hardware Information" + _breakMajor;
                section = section + "Processor Count:".PadRight(_padSpace, ' ') + Environment.ProcessorCount.ToString() + "\r\n";
                section = section + "Screen Resolution:".PadRight(_padSpace, ' ') + screenWidth.ToString() + " x " + screenHeight.ToString() + "\r\n";

                string sMouse = "No Wheel";
                if (My.MyProject.Computer.Mouse.WheelExists)
                {
                    sMouse = "Has Wheel";
                }

                if (My.MyProject.Computer.Mouse.ButtonsSwapped)
                {
                    sMouse = sMouse + "; Right/Left Buttons Are Swapped";
                }
                section = section + "Mouse Info:".PadRight(_padSpace, ' ') + sMouse + "\r\n";

                string ports = "";
                // screenHeight is reused as the loop counter here; its value was already written
                // into the resolution line above.
                for (screenHeight = 0; screenHeight <= My.MyProject.Computer.Ports.SerialPortNames.Count - 1; screenHeight += 1)
                {
                    ports = ports + "  -- " + My.MyProject.Computer.Ports.SerialPortNames[screenHeight].ToString() + "\r\n";
                }
                // With no serial ports the label gets "Not Available" on one line; otherwise each
                // port appears on its own line prefixed with "  -- " under a "Serial Ports:"
                // heading.
                if (ports.Length > 0)
                {
                    ports = "Serial Ports:" + "\r\n" + ports;
                    section = section + ports + "\r\n";
                }
                else
                {
                    section = section + "Serial Ports:".PadRight(_padSpace, ' ') + "Not Available\r\n";
                }
                info = info + section + _breakMinor;


                gWait.ShowProgressBar("Reading User Information...");
                section = "Current User Information" + _breakMajor;
                section = section + "User Name:".PadRight(_padSpace, ' ') + Environment.UserName + "\r\n";
                section = section + "Domain Name:".PadRight(_padSpace, ' ') + Environment.UserDomainName + "\r\n";
                section = section + "Machine Name:".PadRight(_padSpace, ' ') + Environment.MachineName + "\r\n";
                info = info + section + _breakMinor;

                // The application list walks every subfolder under the program folders, so callers
                // can leave it out by passing false for readApplicationList.
                if (readApplicationList)
                {
                    info = info + InstalledApplications() + _breakMinor;
                }

            }
            catch (Exception ex)
            {
                info = "ReadSystemInfo:" + "\r\n" + ex.Message + "\r\n" + ex.ToString();
            }

            return info;
        }

        /// <summary>
        /// Static field initializers run when the class is first used, before any method body, so
        /// these are ready even though they are declared below ReadSystemInfo; this one puts sixty
        /// "=" characters on their own line after a section title.
        /// </summary>
        private static string _breakMajor = "\r\n" + Strings.StrDup(60, '=') + "\r\n";
        /// <summary>
        /// Closes a section with sixty "-" characters followed by two empty lines.
        /// </summary>
        private static string _breakMinor = Strings.StrDup(60, '-') + "\r\n" + "\r\n" + "\r\n";
        /// <summary>
        /// Column width labels are padded to; PadRight never shortens a label, so one longer than
        /// thirty characters would run straight into its value.
        /// </summary>
        private static int _padSpace = 30;
        /// <summary>
        /// Divisor for each bytes-to-megabytes step; every size is divided by it twice.
        /// </summary>
        private static long _byteDiv = 1024L;

        /// <summary>
        /// Lists the full paths of ".exe" files found under each accessible subfolder of the
        /// Program Files folder and, when present, "C:\Program Files (x86)\", sorted and one per
        /// line after the "Applications" header. Executables sitting directly in those root folders
        /// are not listed, since only their subfolders are read.
        /// </summary>
        private static string InstalledApplications()
        {
            // In a 32-bit process on 64-bit Windows, SpecialFolder.ProgramFiles resolves to the
            // x86 folder, so both passes may read the same folder; the Contains checks keep each
            // path only once.
            string tmp = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            var allExes = new System.Collections.ArrayList();
            string section = "";


            try
            {
                //collect in array list then sort and read out

                gWait.ShowProgressBar("Reading Installed Applications...");
                section = "Applications" + _breakMajor;

                var folders = System.IO.Directory.GetDirectories(tmp);

                if (folders != null)
                {
                    foreach (string folder in folders)
                    { 
                        if (HasAccess(folder))
                        {
                            gWait.ShowProgressBar("Reading Exes in " + folder + "...");
                            var tmpAE = ReadEXEFromFolder(folder);
                            if (tmpAE.Count > 0)
                            {
                                foreach (string tmpExe in tmpAE)
                                {
                                    // Contains scans the whole list, so the cost of removing
                                    // duplicates grows with the square of the number of
                                    // executables.
                                    if (!allExes.Contains(tmpExe))
                                    {
                                        allExes.Add(tmpExe);
                                    }
                                }
                            }
                        }
                    }
                }

                // This path is fixed rather than read from the system, and the second pass is
                // skipped when it does not exist.
                tmp = @"C:\Program Files (x86)\";
                if (System.IO.Directory.Exists(tmp))
                {
                    folders = System.IO.Directory.GetDirectories(tmp);
                    if (folders != null)
                    {
                        foreach (string folder in folders)
                        {
                            if (HasAccess(folder))
                            {
                                gWait.ShowProgressBar("Reading Exes in " + folder + "...");
                                var tmpAE = ReadEXEFromFolder(folder);
                                if (tmpAE.Count > 0)
                                {
                                    foreach (string tmpExe in tmpAE)
                                    {
                                        if (!allExes.Contains(tmpExe))
                                        {
                                            allExes.Add(tmpExe);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // ArrayList.Sort uses the default comparer, which orders strings by the current
                // culture.
                allExes.Sort();
                foreach (string tmpItm in allExes)
                {
                    section = section + tmpItm + "\r\n";
                }
                section = section + "\r\n";
        
            }
            catch (Exception ex)
            {
                // An error discards the partial list and returns the error text, which
                // ReadSystemInfo then appends like a normal section.
                section = "InstalledApplications:"  + "\r\n" + ex.Message + "\r\n" + ex.ToString();
            }
            finally
            {
                gWait.ShowProgressBar();
            }
            
            return section; 
        }

        /// <summary>
        /// Recursively collects the full paths of files ending in ".exe" in folderPath and every
        /// accessible subfolder beneath it; the match is case-sensitive, so "SETUP.EXE" is not
        /// listed. Duplicates are left for the caller to remove. An error in one folder is logged
        /// and that folder's list so far is returned, so the walk goes on with its sibling folders.
        /// </summary>
        private static System.Collections.ArrayList ReadEXEFromFolder(string folderPath)
        {
            var exeList = new System.Collections.ArrayList();
            try
            {
                if (System.IO.Directory.Exists(folderPath))
                {
                    //this folder
                    var files = System.IO.Directory.GetFiles(folderPath);
                    foreach (string file in files)
                    {
                        if (file.EndsWith(".exe"))
                        {
                            exeList.Add(file);
                        }
                    }

                    //subfolders
                    var folders = System.IO.Directory.GetDirectories(folderPath);
                    if (folders != null)
                    {
                        foreach (string folder in folders)
                        {
                            // HasAccess is checked first, so an unreadable subfolder is skipped
                            // instead of failing inside the recursive call and adding a log entry.
                            if (folder.Length > 0 && HasAccess(folder))
                            {
                                var tmpAE = ReadEXEFromFolder(folder);
                                if (tmpAE.Count > 0)
                                {
                                    foreach (string tmpItm in tmpAE)
                                    {
                                        exeList.Add(tmpItm);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

            return exeList;
        }

        /// <summary>
        /// Tests readability by listing the folder's files; any exception, such as access denied or
        /// a missing folder, gives false, and the listing itself is discarded.
        /// </summary>
        private static bool HasAccess(string folderPath)
        {
            bool hasAccess = true;
            try
            {
                string[] files = System.IO.Directory.GetFiles(folderPath);

                hasAccess = true;
            }
            catch (Exception ex)
            {
                hasAccess = false;
            }
            finally
            {
            }

            return hasAccess;
        }

    }

}
