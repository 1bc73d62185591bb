/*
 * Keeps a per-user plain-text log that each entry appends a timestamp, the message and a dashed
 * separator to, optionally showing the message in a dialog. InitializeLogFile picks the default
 * path from the preferences folder and the user name, and starts a new file once the old one
 * passes 10 MB. WriteToLog turns an exception into a message naming the calling method and passes
 * it to WriteErrorLog, which does the file write. WriteErrorLog appends to the path directly, so
 * InitializeLogFile or the LogFilePath setter should run first. The other methods open the log in
 * the default viewer or mail it.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace BaseCode6
{
    internal sealed class gLogs
    {
        /// <summary>
        /// 10 MB, that is 10 × 1024 × 1024 bytes; InitializeLogFile repeats the same literal.
        /// </summary>
        private const int MAX_LOG_SIZE = 10485760;

        private static string _logFilePath = "";

        private static string _nLine = Environment.NewLine;

        /// <summary>
        /// Separator line of 50 dashes written after every entry.
        /// </summary>
        private static string _break = Strings.StrDup(50, '-');

        /// <summary>
        /// Namespace plus ".", removed from caller names so log entries show "Class.Method" only.
        /// </summary>
        private static string _appNamespace = typeof(gLogs).Namespace + ".";

        internal static string LogFilePath
        {
            get
            {
                return _logFilePath;
            }
            set
            {
                _logFilePath = value;
            }
        }

        internal static void InitializeLogFile()
        {
            try
            {
                // Only an unset path gets the default, so a path set through LogFilePath
                // beforehand is kept.
                if (_logFilePath.Length == 0)
                {
                    _logFilePath = gPrefs.PrefsFilePath + Environment.UserName + ".txt";
                }

                // A missing file is created by writing its first entry, since AppendAllText
                // creates the file.
                if (!System.IO.File.Exists(_logFilePath))
                {
                    WriteErrorLog("Log File Created");
                    return;
                }
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(_logFilePath);
                if (fileInfo.Length > 10485760L)
                {
                    // An oversized log is copied to the archive name and deleted, then a fresh
                    // file starts with "Log File Created". If no archive name comes back, the
                    // large file stays in place.
                    string archivePath = gFiles.FileNameArchive(_logFilePath);
                    if (archivePath.Length > 0)
                    {
                        System.IO.File.Copy(_logFilePath, archivePath);
                        System.IO.File.Delete(_logFilePath);
                        WriteErrorLog("Log File Created");
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// A null ex logs additionalInfo alone and always shows the dialog. Otherwise the entry is
        /// "Source: message", followed by the caller and the note, with the full exception text as
        /// the technical part.
        /// </summary>
        internal static void WriteToLog(ref Exception ex, bool showErrorMessage = false, string additionalInfo = "")
        {
            int labelResume = 0;
            int labelCatch = 0;
            try
            {
                string logMessage;
                string codeSource;
                ProjectData.ClearProjectError();
                // labelCatch never changes from 0 here, so after this line the filter catches any
                // exception and records it in ProjectData. The final ClearProjectError block is
                // then skipped.
                labelResume = -2;
                logMessage = "";
                codeSource = "";
                if (ex != null)
                {
                    logMessage = ex.Message;
                    codeSource = ErrorCallingFunction(ref ex);
                    if (codeSource.Length > 0)
                    {
                        logMessage = logMessage + "\r\n\r\nCode Source: " + codeSource;
                    }
                    if (additionalInfo.Length > 0)
                    {
                        logMessage = logMessage + "\r\nNOTE: " + additionalInfo;
                    }
                }
                else
                {
                    logMessage = additionalInfo;
                    showErrorMessage = true;
                }
                if (logMessage.Length > 0)
                {
                    if (ex != null)
                    {
                        WriteErrorLog(ex.Source + ": " + logMessage, ex.ToString(), showErrorMessage);
                    }
                    else
                    {
                        WriteErrorLog(logMessage, "", showErrorMessage);
                    }
                }
            }
            catch (Exception ex2) when (ex2 != null && labelResume != 0 && labelCatch == 0)
            {
                ProjectData.SetProjectError(ex2);
            }
            if (labelCatch != 0)
            {
                ProjectData.ClearProjectError();
            }
        }

        private static string ErrorCallingFunction(ref Exception errObj)
        {
            int labelResume = 0;
            int labelCatch = 0;
            string result = default(string);
            try
            {
                ProjectData.ClearProjectError();
                labelResume = -2;
                string callerName = "";
                string[] traceWords = null;
                if (errObj != null)
                {
                    // Splitting on spaces turns each frame into words; the word after "at" is the
                    // method name followed by its "(" parameter list.
                    traceWords = errObj.StackTrace.ToString().Split(new char[1] { ' ' });
                    if (traceWords != null)
                    {
                        for (int wordIndex = traceWords.Length - 1; wordIndex >= 0; wordIndex = checked(wordIndex + -1))
                        {
                            if (Operators.CompareString(traceWords[wordIndex].ToLower(), "at", TextCompare: false) == 0)
                            {
                                callerName = traceWords[checked(wordIndex + 1)];
                                if (callerName.Contains("("))
                                {
                                    callerName = callerName.Substring(0, callerName.IndexOf("("));
                                }
                                // Frames outside the app namespace are kept with their full name.
                                if (!callerName.StartsWith(_appNamespace))
                                {
                                    break;
                                }
                                callerName = callerName.Replace(_appNamespace, "");
                                break;
                            }
                        }

                        // Looks only at the last two words, so the line number shown belongs to
                        // the last frame in the trace.
                        int lineLabelIndex = checked(traceWords.GetUpperBound(0) - 1);
                        if (traceWords[lineLabelIndex].EndsWith(":line") & Versioned.IsNumeric(traceWords[checked(lineLabelIndex + 1)]))
                        {
                            callerName = callerName + " [Ln: " + traceWords[checked(lineLabelIndex + 1)] + "]";
                        }
                    }
                }

                traceWords = null;
                result = callerName;
            }
            catch (Exception ex) when (ex != null && labelResume != 0 && labelCatch == 0)
            {
                ProjectData.SetProjectError(ex);
            }
            if (labelCatch != 0)
            {
                ProjectData.ClearProjectError();
                return result;
            }
            return result;
        }

        /// <summary>
        /// The dialog shows only userMessage; techMessage goes to the file alone. While a debugger
        /// is attached every entry opens the dialog.
        /// </summary>
        internal static void WriteErrorLog(string userMessage, string techMessage = "", bool showErrorMessage = false)
        {
            int labelResume = 0;
            int labelCatch = 0;
            try
            {
                ProjectData.ClearProjectError();
                labelResume = -2;
                string logFilePath = LogFilePath;
                string timeStamp = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                string entryText = userMessage;
                if (techMessage.Length > 0)
                {
                    entryText = entryText + "\r\n" + techMessage;
                }

                // This writes to _logFilePath, not the local copy. If that path is still empty,
                // AppendAllText throws and the filter swallows the exception, so nothing is
                // logged.
                System.IO.File.AppendAllText(_logFilePath, timeStamp + " " + entryText + _nLine + _break + _nLine);
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    showErrorMessage = true;
                }
                if (showErrorMessage)
                {
                    MessageBox.Show(userMessage, "More Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex) when (ex != null && labelResume != 0 && labelCatch == 0)
            {
                ProjectData.SetProjectError(ex);
            }
            if (labelCatch != 0)
            {
                ProjectData.ClearProjectError();
            }
        }

        internal static void LogFileView()
        {
            string logFilePath = LogFilePath;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            try
            {
                if (System.IO.File.Exists(_logFilePath))
                {
                    process.StartInfo.FileName = logFilePath;
                    // UseShellExecute lets the operating system open the file with whatever
                    // program is registered for .txt.
                    process.StartInfo.UseShellExecute = true;
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                    process.Start();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Mails the log to the application's address. If Outlook is active, the file is attached
        /// and the subject is reused as the body. Otherwise the whole log text becomes the body of
        /// a plain note.
        /// </summary>
        internal static void LogFileEmail()
        {
            string logFilePath = LogFilePath;
            try
            {
                if (System.IO.File.Exists(_logFilePath))
                {
                    string logText = System.IO.File.ReadAllText(_logFilePath);
                    string subject = gApp.AppTitleCustom + " Logs from " + Environment.UserName;
                    if (gMSOutlook.OutlookIsActive(true))
                    {
                        ArrayList attachments = new ArrayList();
                        attachments.Add(_logFilePath);
                        gMSOutlook.SendEmailMessage(gApp.AppEmailAddress, subject, subject, attachments, "", "", true, "HTML");
                    }
                    else
                    {
                        gUtils.SendEmailNote(gApp.AppEmailAddress, subject, logText);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }
    }
}
