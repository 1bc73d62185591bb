/*
 * Stores files as byte data in the System_Attachments table, each linked to a record of another
 * table through SourceTable and SourceKeyID, and writes them back out on demand. Every way of
 * adding a file (a chosen file, clipboard text, a clipboard image, copied files, Outlook
 * selections) ends in AddAttachmentFromSourceTable, which reads the file, fills a new record and
 * saves it, leaving the new key in _lastAddedKey for the caller to pick up. DetachAttachment is
 * the way back out: it writes the stored bytes to disk, unzipping them when Is_Compressed is Yes,
 * and can open or print the result. Each file opened this way is remembered in _detachedFiles with
 * its write time. ReattachAttachmentByKeyID needs that entry to store an edited file back, so a
 * re-attach works only after an open through the same object.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Table object of System_Attachments: files stored in the database (Document) and linked to a
    /// record of any table by SourceTable / SourceKeyID. gBase's attachment routines go through it:
    /// add from a file, the clipboard or Outlook, list a record's attachments, detach (write out and
    /// open or print) and re-attach a file that was edited after it was opened.
    /// </summary>
    internal class objSysAttach : objTbl
    {
        private string _tableNameEx = "System_Attachments";

        /// <summary>
        /// The 20 field names; the other pipe-delimited design strings are read by position against
        /// this list.
        /// </summary>
        private string _fldNamesEx = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|File_No|File_Category|File_Description|File_Name|File_Date|File_Size|Is_Image|Is_Compressed|SourceTable|SourceKeyID|File_Details|Document|Display_Value|System_Attachments_ID";

        private string _fldLabelsEx = "System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|File No.|Category|Description|File Name|File Date|File Size|Is An Image|Is Compressed|Source Table|Source Key|Details|Document|Display Value|Record ID";

        private string _fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|BIGINT|VARCHAR|VARCHAR|VARCHAR|DATETIME|BIGINT|VARCHAR|VARCHAR|VARCHAR|VARCHAR|TEXT|IMAGE|VARCHAR|VARCHAR";

        private string _fldLengthsEx = "100|4|4|4|50|0|0|100|255|255|0|0|4|4|100|100|0|0|255|255";

        /// <summary>
        /// Document carries the "attach" format, File_Date the date format, and File_No and
        /// File_Size the "nt" format.
        /// </summary>
        private string _fldFormatsEx = "sys|sys|sys|sys|sys|sys|nt||||dt|nt||||||attach||";

        /// <summary>
        /// The only "x" sits at position 8, so File_Description is the one required field;
        /// AddAttachmentFromSourceTable fills it with the file name when none is given, which keeps
        /// code-added records valid.
        /// </summary>
        private string _fldRequiredEx = "||||||||x|||||||||||";

        /// <summary>
        /// Is_Compressed, SourceKeyID, Display_Value and the record ID are left hidden on the page.
        /// </summary>
        private string _fldVisibleEx = "|x|x||||x|x|x|x|x|x|x||x||x|x||";

        /// <summary>
        /// Display_Value and System_Attachments_ID use the same formula over File_No and
        /// File_Description, so the navigator ID carries both the file number and its description.
        /// </summary>
        private string _fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM|||||||@DEFAULT(No)|@DEFAULT(No)|||||@TEXT([File_No] - [File_Description])|@TEXT([File_No] - [File_Description])";

        /// <summary>
        /// The file facts (number, name, date, size, image and compressed flags, source table and
        /// key) are read-only on the page because the add and re-attach routines set them from the
        /// file itself.
        /// </summary>
        private string _fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt|txt-ro|cbo-add|txt|txt-ro|txt-ro|txt-ro|chktxt-ro|chktxt-ro|txt-ro|txt-ro|txt-mm|txt|txt|txt";

        private string _fldButtonsEx = "|||||||||||||||||||";

        private string _fldWidthsEx = "1|1|1|1|1|0.5|1|1|1|1|1|1|1|1|1|1|1|1|1|1";

        private string _fldGroupsEx = "|1+||||||||||||||||||";

        private string _fldSectionsEx = "|||||||||||||||||||";

        /// <summary>
        /// File numbers are counted up from _autoNumStart, so descending order shows the newest
        /// attachments first; ReadAttachmentsByParentKey orders by ascending number instead.
        /// </summary>
        private string _defSortEx = "File_No DESC";

        private string _formTitleEx = "File Attachments";

        private string _filterFieldsEx = "IsActive|File_Category|SourceTable";

        /// <summary>Key of the last text pasted from the clipboard as an attachment.</summary>
        internal string _pastedTextAttachKey = "";

        /// <summary>Files written out for the user to open: record key -> path and write time then.</summary>
        private readonly Hashtable _detachedFiles = new Hashtable();

        /// <summary>
        /// The location of one written-out file and its last write time at the moment it was
        /// written, used to tell later whether the user saved changes to it.
        /// </summary>
        private class DetachedFile
        {
            internal string FilePath;
            internal DateTime WriteTime;
        }

        internal override void InitializeDesign()
        {
            try
            {
                // Set before the design strings are copied, together with the other base-class
                // settings.
                _allowEditWithoutParentKey = false;
                _tableName = _tableNameEx;
                _fldNames = _fldNamesEx;
                _fldLabels = _fldLabelsEx;
                _fldTypes = _fldTypesEx;
                _fldLengths = _fldLengthsEx;
                _fldFormats = _fldFormatsEx;
                _fldRequired = _fldRequiredEx;
                _fldVisible = _fldVisibleEx;
                _fldCalcs = _fldCalcsEx;
                _fldControls = _fldControlsEx;
                _fldButtons = _fldButtonsEx;
                _fldWidths = _fldWidthsEx;
                _fldGroups = _fldGroupsEx;
                _fldSections = _fldSectionsEx;
                _navigatorFld = _tableNameEx + "_ID";
                _copyField = "File_Description";
                _dupCheckFld = _tableNameEx + "_ID";
                _colorFld = "File_Category";
                _colorFields = "IsActive|File_Category|SourceTable";
                _autoNumField = "File_No";
                // The first File_No handed out, so file numbers start at 100000.
                _autoNumStart = 100000;
                _column2Field = "";
                _defSort = _defSortEx;
                _defLabelTemplate = "[" + _tableNameEx + "_ID]";
                _formTitle = _formTitleEx;
                _defaultColumnWidth = 450;
                _defaultColumnWidth2 = 260;
                _filterFields = _filterFieldsEx;
                _crossLinkFld = "";
                _parentTable = "";
                _parentKeyFld = "";
                _parentNavFld = "";
                _childTables = "";
                _optionBtns = "";
                _optionSheetBtns = "";
                _newItemOptions = "";
                _altSectionKey = "";
                // The empty table is built only on the first call, so calling InitializeDesign
                // again keeps the table already in use.
                if (_newTbl == null)
                {
                    _newTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName, false);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        internal override string ActiveConnection()
        {
            return mData.CurrentConnectionString;
        }

        internal override bool ValidateDataRow(ref DataRow dRow, bool isNewRecord, bool promptUser)
        {
            return gBase.ValidateInput(ref dRow, _fldNames, _fldTypes, _fldLabels, _fldFormats, _fldLengths, _fldRequired, _fldCalcs, _fldControls, isNewRecord, promptUser);
        }

        internal int GetNextFileNo()
        {
            // Stays 0 when the auto-number cannot be read or converted; the error is logged
            // without a message box.
            int fileNo = 0;
            try
            {
                fileNo = Conversions.ToInteger(NextAutoNumber(""));
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
            return fileNo;
        }

        internal DataTable ReadAttachmentsByParentKey(string sourceKeyValue, bool excludeImageFiles = false)
        {
            // Single quotes in the key are doubled before it goes into the filter text, so a key
            // such as O'Neil becomes O''Neil, and a null key is treated as "". Records marked for
            // deletion are left out.
            string filterText = "SourceKeyID = '" + (sourceKeyValue ?? "").Replace("'", "''") + "' AND " + mData.FLD_DELETE + " = 'No'";
            if (excludeImageFiles)
            {
                // Only non-image files remain, judged by the Is_Image flag that was stored when
                // each file was added.
                filterText += " AND Is_Image = 'No'";
            }
            return ReadTableData(false, 0, filterText, "File_No ASC", false, false);
        }

        /// <summary>
        /// Stores the file as a new attachment of the source record. With no path the user picks
        /// the file; with no description the file name is used.
        /// </summary>
        internal bool AddAttachmentFromSourceTable(string filePath, string fileDescription, string sourceKeyID, string sourceTable, string fileCategory = "", string fileDetails = "")
        {
            bool retVal = false;
            try
            {
                // With no path given, the open dialog supplies one; cancelling it leaves the path
                // empty and the method returns false.
                if (filePath.Length == 0)
                {
                    filePath = gDialogs.ShowOpenDialog("Choose The File To Attach", "*.*", "");
                }
                if (filePath.Length == 0 || !File.Exists(filePath))
                {
                    return false;
                }
                if (fileDescription.Length == 0)
                {
                    fileDescription = Path.GetFileName(filePath);
                }
                // The whole file is read into memory before the record is created, so a file that
                // cannot be read raises an error and logs it before any new record exists.
                byte[] fileBytes = File.ReadAllBytes(filePath);
                DataRow attRow = CreateNewRecord(true);
                if (attRow == null)
                {
                    return false;
                }
                // A new record that comes back without a key gets a unique one here, because the
                // key is what _lastAddedKey and SourceKeyID links refer to.
                if (attRow[mData.FLD_KEYID].ToString().Length == 0)
                {
                    attRow[mData.FLD_KEYID] = mData.CreateUniqueID();
                }
                attRow["File_Category"] = fileCategory;
                attRow["File_Description"] = fileDescription;
                attRow["File_Name"] = Path.GetFileName(filePath);
                // File_Date is the file's last write time on disk, not the time it was attached.
                attRow["File_Date"] = File.GetLastWriteTime(filePath);
                attRow["File_Size"] = fileBytes.LongLength;
                attRow["Is_Image"] = gFiles.FileIsImageFile(filePath);
                // Raw file bytes are stored, so the record is marked uncompressed;
                // DetachAttachment will write these bytes out as they are.
                attRow["Is_Compressed"] = "No";
                attRow["SourceTable"] = sourceTable;
                attRow["SourceKeyID"] = sourceKeyID;
                attRow["File_Details"] = fileDetails;
                attRow["Document"] = fileBytes;
                retVal = SaveAttachmentRow(ref attRow, true);
                if (retVal)
                {
                    // The key is recorded only on success. Callers read _lastAddedKey right after
                    // a true result to learn which record was just created.
                    _lastAddedKey = attRow[mData.FLD_KEYID].ToString();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "AddAttachment: " + filePath);
                retVal = false;
            }
            return retVal;
        }

        private string _lastAddedKey = "";

        internal bool SaveAttachmentRow(ref DataRow attRow, bool isNewRecord = false)
        {
            // SaveDataRow returns a count, and any value above zero counts as saved.
            return SaveDataRow(ref attRow, isNewRecord, false) > 0;
        }

        /// <summary>
        /// Attaches what is on the clipboard: its text (as a .txt file), its image (as a .png file)
        /// or the files copied in Explorer. openRecord opens the new attachment afterwards.
        /// </summary>
        internal void PasteFromClipboard(bool itemIsText, bool openRecord = true, string srcKey = "", string srcTbl = "", bool isImageOnClipboard = false)
        {
            ArrayList addedKeys = new ArrayList();
            try
            {
                // Dots stand in for the colons of the time because colons are not allowed in
                // Windows file names. The stamp is exact to the second, so two pastes within one
                // second get the same description.
                string stamp = DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss");
                // itemIsText decides first; isImageOnClipboard is consulted only when it is false,
                // and the copied-files branch runs only when both are false.
                if (itemIsText)
                {
                    if (!Clipboard.ContainsText())
                    {
                        MessageBox.Show("There is no text on the clipboard.", "Nothing To Paste", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    string txtFile = gFiles.CreateTempDirTempFile(".txt", "Pasted Text " + stamp);
                    // The clipboard text is written as a UTF-8 file so it can go through the same
                    // file-based add as any other attachment.
                    File.WriteAllText(txtFile, Clipboard.GetText(), Encoding.UTF8);
                    if (AddAttachmentFromSourceTable(txtFile, "Pasted Text " + stamp, srcKey, srcTbl, "Pasted Text", ""))
                    {
                        _pastedTextAttachKey = _lastAddedKey;
                        addedKeys.Add(_lastAddedKey);
                    }
                }
                else if (isImageOnClipboard)
                {
                    if (!Clipboard.ContainsImage())
                    {
                        MessageBox.Show("There is no image on the clipboard.", "Nothing To Paste", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    string imgFile = gFiles.CreateTempDirTempFile(".png", "Pasted Image " + stamp);
                    // The image is disposed once saved as a PNG; only the temp file is attached.
                    using (System.Drawing.Image img = Clipboard.GetImage())
                    {
                        img.Save(imgFile, ImageFormat.Png);
                    }
                    if (AddAttachmentFromSourceTable(imgFile, "Pasted Image " + stamp, srcKey, srcTbl, "Pasted Image", ""))
                    {
                        addedKeys.Add(_lastAddedKey);
                    }
                }
                else
                {
                    // Copied files come from an Explorer-style file drop list. A path that no
                    // longer exists is skipped, and each of the others becomes its own attachment
                    // record.
                    StringCollection files = Clipboard.ContainsFileDropList() ? Clipboard.GetFileDropList() : new StringCollection();
                    if (files.Count == 0)
                    {
                        MessageBox.Show("There are no copied files on the clipboard.", "Nothing To Paste", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    foreach (string filePath in files)
                    {
                        if (File.Exists(filePath) && AddAttachmentFromSourceTable(filePath, "", srcKey, srcTbl, "", ""))
                        {
                            addedKeys.Add(_lastAddedKey);
                        }
                    }
                }
                if (openRecord && addedKeys.Count > 0)
                {
                    // When several files were added, only the last one is opened on the page.
                    OpenFormPage("", addedKeys[addedKeys.Count - 1].ToString());
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>Attaches the files (and message text) of the messages selected in Outlook.</summary>
        internal void AddAttachmentsFromOutlook(string sourceKeyID, string sourceTable, string fileCategory = "", bool showMessages = true)
        {
            ArrayList documents = new ArrayList();
            int numAdded = 0;
            try
            {
                // ReadSelectedDocuments fills the list with paths of files written out from the
                // selected messages; a false result ends the method with no message.
                if (!gMSOutlook.ReadSelectedDocuments(ref documents, true))
                {
                    return;
                }
                foreach (object doc in documents)
                {
                    string filePath = Convert.ToString(doc);
                    if (File.Exists(filePath) && AddAttachmentFromSourceTable(filePath, "", sourceKeyID, sourceTable, fileCategory, ""))
                    {
                        numAdded += 1;
                    }
                }
                if (showMessages)
                {
                    // The count covers only files that existed and were saved, so the message also
                    // appears when nothing was attached and then reports 0.
                    MessageBox.Show(numAdded.ToString() + " file(s) were attached from Outlook.", "Outlook Attachments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showMessages);
            }
        }

        /// <summary>Opens the attachments page on the attachments of one record.</summary>
        internal void AttachmentsShowByParentKey(string sourceKeyValue, string sourceTable)
        {
            try
            {
                // The attachments are read first so that the page is not opened on an empty list;
                // the page then gets a filter on the same source key, with quotes doubled.
                DataTable attTbl = ReadAttachmentsByParentKey(sourceKeyValue, false);
                if (attTbl == null || attTbl.Rows.Count == 0)
                {
                    MessageBox.Show("There are no attachments for this record.", "No Attachments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                OpenFormPage("SourceKeyID = '" + (sourceKeyValue ?? "").Replace("'", "''") + "'", "");
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>Writes out the attachment with this key and opens it.</summary>
        internal void AttachmentsOpenByKey(string attachKeyID)
        {
            try
            {
                DataRow attRow = ReadDataRow(attachKeyID);
                if (attRow != null)
                {
                    // Passing openFile as true makes DetachAttachment record the written file,
                    // which is what allows a later re-attach of this key.
                    DetachAttachmentFromDataRow(ref attRow, true, false);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        internal string DetachAttachmentFromDataRow(ref DataRow dRow, bool openFile, bool printFile, bool writeOutFileOnly = false, string writeToFolder = "", bool useActualFileName = true)
        {
            object attObj = dRow["Document"];
            // The compressed flag is passed as a boolean by comparing the stored text with "Yes";
            // messages are shown to the user on this path.
            return DetachAttachment(ref attObj, dRow[mData.FLD_KEYID].ToString(), dRow["File_Name"].ToString(),
                dRow["Is_Compressed"].ToString() == "Yes", openFile, printFile, writeOutFileOnly, writeToFolder, useActualFileName, true);
        }

        /// <summary>
        /// Writes the stored bytes to a file (in the temp folder, or writeToFolder) and returns its
        /// path, or "". A compressed document is unzipped. openFile / printFile hand the file to
        /// its program; an opened file is remembered by key so it can be re-attached after editing.
        /// </summary>
        internal string DetachAttachment(ref object attObj, string keyID, string fileName, bool isCompressed, bool openFile, bool printFile, bool writeOutFileOnly = false, string writeToFolder = "", bool useActualFileName = true, bool showMessages = true)
        {
            string filePath = "";
            try
            {
                // Anything that is not a non-empty byte array, including DBNull from an empty
                // Document field, is treated as no file.
                byte[] fileBytes = attObj as byte[];
                if (fileBytes == null || fileBytes.Length == 0)
                {
                    if (showMessages)
                    {
                        MessageBox.Show("This attachment holds no file.", "No File", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return "";
                }
                fileName = fileName ?? "";
                string fileExt = Path.GetExtension(fileName);
                // The stored file name's base is used only when useActualFileName is set and a
                // name exists; the extension is kept either way, so the launched file still opens
                // in the right program.
                string baseName = useActualFileName && fileName.Length > 0 ? Path.GetFileNameWithoutExtension(fileName) : "";
                if (writeToFolder.Length > 0)
                {
                    if (!writeToFolder.EndsWith("\\") && !writeToFolder.EndsWith("/"))
                    {
                        writeToFolder += "\\";
                    }
                    if (!Directory.Exists(writeToFolder))
                    {
                        Directory.CreateDirectory(writeToFolder);
                    }
                    // Example: writeToFolder C:\Out and file name Report.docx give
                    // C:\Out\Report.docx, so an existing file of that name is overwritten by
                    // File.WriteAllBytes. Without a usable base name, a name from
                    // gFiles.TempFolderName is used instead.
                    filePath = writeToFolder + (baseName.Length > 0 ? baseName : gFiles.TempFolderName()) + fileExt;
                }
                else
                {
                    filePath = gFiles.CreateTempDirTempFile(fileExt, baseName);
                }
                if (isCompressed)
                {
                    // Compressed bytes are first written to a temporary .zip, unzipped into the
                    // target path, and the zip is then deleted whether or not unzipping worked.
                    string zipFile = gFiles.CreateTempDirTempFile(".zip");
                    File.WriteAllBytes(zipFile, fileBytes);
                    if (!gFileZip.UncompressFile(zipFile, filePath))
                    {
                        filePath = "";
                    }
                    File.Delete(zipFile);
                }
                else
                {
                    File.WriteAllBytes(filePath, fileBytes);
                }
                // A single check covers both a failed unzip, which cleared the path, and a write
                // that left no file behind.
                if (filePath.Length == 0 || !File.Exists(filePath))
                {
                    if (showMessages)
                    {
                        MessageBox.Show("The attachment '" + fileName + "' could not be written out.", "Detach Failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return "";
                }
                // writeOutFileOnly returns the path without recording or launching anything;
                // ReadTextFromAttachment relies on this.
                if (!writeOutFileOnly)
                {
                    if (openFile && keyID.Length > 0)
                    {
                        // The write time is taken right after writing and before launching, so a
                        // later save by the user's program gives a newer time that
                        // ReattachAttachmentByKeyID can detect. Only an open with a non-empty key
                        // is recorded.
                        _detachedFiles[keyID] = new DetachedFile { FilePath = filePath, WriteTime = File.GetLastWriteTime(filePath) };
                    }
                    // Printing wins over opening: with both flags set the file is recorded for
                    // re-attach but sent to print.
                    if (printFile)
                    {
                        gFiles.LaunchFile(filePath, 1);
                    }
                    else if (openFile)
                    {
                        gFiles.LaunchFile(filePath, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showMessages);
                filePath = "";
            }
            return filePath;
        }

        /// <summary>
        /// Stores a file that was opened from this attachment (and maybe edited) back into the
        /// record. compareDateTime: only when the file changed since it was opened.
        /// </summary>
        internal void ReattachAttachmentByKeyID(string recordKeyID, bool removeFromListIfNotSaved = false, bool compareDateTime = true)
        {
            try
            {
                // The entry exists only if DetachAttachment opened this key earlier through this
                // same object; the Hashtable returns null for an unknown key, which leads to the
                // message below.
                DetachedFile detached = _detachedFiles[recordKeyID] as DetachedFile;
                if (detached == null)
                {
                    MessageBox.Show("This attachment has not been opened, so there is nothing to re-attach. Open it, make your changes, save them, then re-attach it.", "Not Opened", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                bool saved = false;
                // With compareDateTime set, the file must have been written after it was opened;
                // an unchanged file skips the save, and its entry is kept unless
                // removeFromListIfNotSaved is set.
                if (File.Exists(detached.FilePath) && (!compareDateTime || File.GetLastWriteTime(detached.FilePath) > detached.WriteTime))
                {
                    DataRow attRow = ReadDataRow(recordKeyID);
                    if (attRow != null)
                    {
                        byte[] fileBytes = File.ReadAllBytes(detached.FilePath);
                        // A record stored compressed is compressed again so the stored format
                        // matches its flag.
                        if (attRow["Is_Compressed"].ToString() == "Yes")
                        {
                            string zipFile = gFiles.CreateTempDirTempFile(".zip");
                            if (gFileZip.CompressFile(detached.FilePath, zipFile))
                            {
                                fileBytes = File.ReadAllBytes(zipFile);
                            }
                            else
                            {
                                // If compressing fails, the raw file bytes are stored and the flag
                                // is switched to No, so the next detach writes them out directly
                                // instead of trying to unzip them.
                                attRow["Is_Compressed"] = "No";
                            }
                            File.Delete(zipFile);
                        }
                        attRow["Document"] = fileBytes;
                        attRow["File_Date"] = File.GetLastWriteTime(detached.FilePath);
                        // File_Size is the length of the file on disk, which differs from the
                        // stored byte count when the document is compressed.
                        attRow["File_Size"] = new FileInfo(detached.FilePath).Length;
                        saved = SaveAttachmentRow(ref attRow, false);
                    }
                }
                if (saved)
                {
                    _detachedFiles.Remove(recordKeyID);
                    // The confirmation appears only on the path that does not compare write times.
                    if (!compareDateTime)
                    {
                        MessageBox.Show("The file was re-attached.", "Re-Attached", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (removeFromListIfNotSaved)
                {
                    // Otherwise the entry stays, so the user can save the file again and retry the
                    // re-attach.
                    _detachedFiles.Remove(recordKeyID);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// The text of a text-like attachment (plain text, CSV, HTML, XML, RTF), for the text
        /// search; "" for any other file.
        /// </summary>
        internal string ReadTextFromAttachment(ref DataRow dRow, string textToFind)
        {
            string retVal = "";
            try
            {
                // The type is judged only by the stored file name's extension, compared in lower
                // case; the file content is not inspected.
                string fileExt = Path.GetExtension(dRow["File_Name"].ToString()).ToLower();
                switch (fileExt)
                {
                    case ".txt":
                    case ".csv":
                    case ".log":
                    case ".htm":
                    case ".html":
                    case ".xml":
                    case ".ini":
                    case ".rtf":
                        break;
                    default:
                        return "";
                }
                object attObj = dRow["Document"];
                // An empty key means the file is not recorded for re-attach, writeOutFileOnly
                // means it is not launched, and messages are off so the search runs without
                // dialogs; a generated name is used because useActualFileName is false.
                string filePath = DetachAttachment(ref attObj, "", dRow["File_Name"].ToString(), dRow["Is_Compressed"].ToString() == "Yes", false, false, true, "", false, false);
                if (filePath.Length == 0)
                {
                    return "";
                }
                // ReadAllText picks the encoding from a byte order mark and otherwise reads UTF-8;
                // the temporary copy is deleted right after reading.
                retVal = File.ReadAllText(filePath);
                File.Delete(filePath);
                // RTF markup is loaded into a RichTextBox, and its plain Text replaces the raw
                // markup.
                if (fileExt == ".rtf")
                {
                    using (RichTextBox rtb = new RichTextBox())
                    {
                        rtb.Rtf = retVal;
                        retVal = rtb.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged without a message box and return "", the same result as a
                // file that is not text.
                gLogs.WriteToLog(ref ex, false);
                retVal = "";
            }
            return retVal;
        }
    }
}
