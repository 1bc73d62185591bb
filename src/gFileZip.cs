/*
 * Packs a single file or a folder into a zip archive with the Ionic.Zip library, and unpacks one,
 * with an optional password. Each method shows the wait cursor and works inside a try block. Any
 * exception is logged through gLogs.WriteToLog with the paths involved, and the method returns
 * false instead of throwing. The default cursor is restored in finally. Both unpack methods pass
 * every entry name through EnsureEntryInsideFolder before extracting it, so an entry that would
 * land outside the destination raises an exception and the call returns false.
 */
using System;
using Ionic.Zip;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace BaseCode6
{
    [StandardModule]
    sealed class gFileZip
    {
        /// <summary>
        /// Returns true when targetFilePath exists afterwards. When source and target name the same
        /// path, ignoring case, nothing is written and the initial true is returned.
        /// </summary>
        internal static bool CompressFile(string filePath, string targetFilePath, string myPassword = "")
        {
            bool flag = true;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Show();
            try
            {
                if (String.CompareOrdinal(filePath.ToLower(), targetFilePath.ToLower()) != 0)
                {
                    // Any existing target is removed first, so the final existence check reflects
                    // only what this call wrote.
                    if (System.IO.File.Exists(targetFilePath))
                    {
                        System.IO.File.Delete(targetFilePath);
                    }
                    // A source that already ends in .zip is copied as it is rather than wrapped in
                    // a second archive, and no password is applied in that case.
                    if (!filePath.ToLower().EndsWith(".zip"))
                    {
                        using (ZipFile zipFile = new ZipFile())
                        {
                            zipFile.Password = myPassword;
                            // The empty directory path stores the file at the archive root,
                            // without its source folders.
                            zipFile.AddFile(filePath, "");
                            zipFile.Save(targetFilePath);
                        }
                    }
                    else
                    {
                        System.IO.File.Copy(filePath, targetFilePath);
                    }
                    flag = System.IO.File.Exists(targetFilePath);
                }
            }
            catch (Exception exception)
            {
                flag = false;
                gLogs.WriteToLog(ref exception, true, string.Concat(new string[] { "CompressFile:\r\nFILE: ", filePath, "\r\nTARGET: ", targetFilePath, "\r\n", exception.Message, "\r\n", exception.ToString() }));
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return flag;
        }

        /// <summary>
        /// Extracts every entry into the folder of targetFilePath, then moves one extracted file
        /// onto targetFilePath itself. A target ending in a backslash skips all work and returns
        /// true.
        /// </summary>
        internal static bool UncompressFile(string sourceZipFile, string targetFilePath, string myPassword = "")
        {
            bool flag = true;
            // fpath is the extraction folder with a trailing backslash, so that fpath plus an
            // entry name forms a file path.
            string fpath = System.IO.Path.GetDirectoryName(targetFilePath) + @"\".ToString();
            string[] myStrngArray1 = null;
            int numStrngArray = 0;
            string unZipFName = "";
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Show();
            try
            {
                if (!targetFilePath.EndsWith(@"\".ToString()))
                {
                    // Deleting the old target keeps the later file scan from picking it up as if
                    // it had just been extracted.
                    if (System.IO.File.Exists(targetFilePath))
                    {
                        System.IO.File.Delete(targetFilePath);
                    }
                    using (ZipFile zipFile = ZipFile.Read(sourceZipFile))
                    {
                        zipFile.Password = myPassword;
                        foreach (ZipEntry zipEntry in zipFile)
                        {
                            EnsureEntryInsideFolder(fpath, zipEntry.FileName);
                            if (System.IO.File.Exists(fpath + zipEntry.FileName))
                            {
                                System.IO.File.Delete(fpath + zipEntry.FileName);
                            }
                            zipEntry.Extract(fpath, ExtractExistingFileAction.OverwriteSilently);
                        }
                        // Only files directly in fpath are listed, so entries extracted into
                        // subfolders are never candidates.
                        myStrngArray1 = System.IO.Directory.GetFiles(fpath);
                        unZipFName = Strings.UCase(System.IO.Path.GetFileName(targetFilePath));
                        if (myStrngArray1 != null)
                        {
                            int upperBound = myStrngArray1.GetUpperBound(0);
                            numStrngArray = 0;
                            while (numStrngArray <= upperBound)
                            {
                                // A file qualifies if its name matches the target's name ignoring
                                // case, or if the folder holds exactly one file, whatever its
                                // name. With target C:\out\data.txt and C:\out holding only
                                // report.txt, report.txt is copied to data.txt and then deleted.
                                // Both operands of | are always evaluated.
                                if (String.CompareOrdinal(Strings.UCase(System.IO.Path.GetFileName(myStrngArray1[numStrngArray])), unZipFName) == 0 | myStrngArray1.Length == 1)
                                {
                                    // If the qualifying file already is the target, it stays in
                                    // place and the scan stops.
                                    if (String.CompareOrdinal(myStrngArray1[numStrngArray].ToLower(), targetFilePath.ToLower()) != 0)
                                    {
                                        System.IO.File.Copy(myStrngArray1[numStrngArray], targetFilePath);
                                        System.IO.File.Delete(myStrngArray1[numStrngArray]);
                                        break;
                                    }
                                    break;
                                }
                                checked { ++numStrngArray; }
                            }
                        }
                        myStrngArray1 = null;
                        flag = System.IO.File.Exists(targetFilePath);
                    }
                }
            }
            catch (Exception exception)
            {
                flag = false;
                gLogs.WriteToLog(ref exception, true, string.Concat(new string[] { "UncompressFile:\r\nZIPFILE: ", sourceZipFile, "\r\nTARGET: ", targetFilePath, "\r\n", exception.Message, "\r\n", exception.ToString() }));
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return flag;
        }

        /// <summary>
        /// Packs the contents of sourceFolder into zipFileName. If the folder does not exist, no
        /// archive is written, and the result only reports whether a file already exists at
        /// zipFileName.
        /// </summary>
        internal static bool CompressFolder(string sourceFolder, string zipFileName, string myPassword = "")
        {
            bool flag = true;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Show();
            try
            {
                if (System.IO.Directory.Exists(sourceFolder))
                {
                    using (ZipFile zipFile = new ZipFile())
                    {
                        // Trailing backslashes are removed before the folder is added, and the
                        // empty archive path places the folder's contents at the archive root.
                        sourceFolder = sourceFolder.TrimEnd('\\');
                        zipFile.Password = myPassword;
                        zipFile.AddItem(sourceFolder, "");
                        zipFile.Save(zipFileName);
                    }
                }
                flag = System.IO.File.Exists(zipFileName);
            }
            catch (Exception exception)
            {
                flag = false;
                gLogs.WriteToLog(ref exception, true, string.Concat(new string[] { "CompressFolder:\r\nFOLDER: ", sourceFolder, "\r\nTARGET: ", zipFileName, "\r\n", exception.Message, "\r\n", exception.ToString() }));
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return flag;
        }

        internal static bool UncompressFolder(string sourceZipFile, string targetFolder, string myPassword = "")
        {
            // Starts false and becomes true only after every entry has been extracted. An
            // exception partway through leaves the earlier entries on disk but returns false.
            bool flag = false;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Show();
            try
            {
                using (ZipFile zipFile = ZipFile.Read(sourceZipFile))
                {
                    if (!System.IO.Directory.Exists(targetFolder))
                    {
                        System.IO.Directory.CreateDirectory(targetFolder);
                    }
                    foreach (ZipEntry zipEntry in zipFile)
                    {
                        EnsureEntryInsideFolder(targetFolder, zipEntry.FileName);
                        // Here the password is assigned to each entry just before extraction,
                        // whereas UncompressFile sets it once on the archive.
                        zipEntry.Password = myPassword;
                        zipEntry.Extract(targetFolder, ExtractExistingFileAction.OverwriteSilently);
                    }
                    flag = true;
                }
            }
            catch (Exception exception)
            {
                flag = false;
                gLogs.WriteToLog(ref exception, true, string.Concat(new string[] { "UncompressFolder:\r\nFILE: ", sourceZipFile, "\r\nTARGET: ", targetFolder, "\r\n", exception.Message, "\r\n", exception.ToString() }));
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return flag;
        }

        /// <summary>
        /// Throws IOException when entryName, combined with baseFolder and fully resolved, lies
        /// outside baseFolder. For example, with baseFolder C:\out the entry ..\x.txt resolves to
        /// C:\x.txt, which does not start with C:\out\, so it is rejected.
        /// </summary>
        private static void EnsureEntryInsideFolder(string baseFolder, string entryName)
        {
            string root = System.IO.Path.GetFullPath(baseFolder);
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                root += System.IO.Path.DirectorySeparatorChar;
            }
            string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(root, entryName));
            if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new System.IO.IOException("Zip entry is outside the target folder: " + entryName);
            }
        }
    }
}
