/*
 * Keeps one dlgMailbox instance in a static field for the whole program. AddFileToMailbox creates
 * it on first use, or again after it has been disposed, and adds a document to its list.
 * HideMailbox and ShowMailbox only change its window state. CloseMailbox closes it and drops the
 * reference, so the next add builds a new dialog. PromptUserForSubjectChange separately asks the
 * user to edit an email subject.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Linq;
using System.Windows.Forms;

namespace BaseCode6
{
    internal sealed class gMailbox
    {
        private static dlgMailbox _thisDlg;

        internal static void AddFileToMailbox(string filePath, string parentRecordKeyID = "", string parentTable = "")
        {
            try
            {
                // A null or disposed dialog is replaced, so files are always added to a live form.
                if (_thisDlg == null)
                {
                    _thisDlg = new dlgMailbox();
                }
                else if (_thisDlg.IsDisposed)
                {
                    _thisDlg = new dlgMailbox();
                }

                _thisDlg.AddDocumentFileToList(filePath, parentRecordKeyID, parentTable);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, showErrorMessage: true);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Returns true when a dialog reference exists and was minimised. False means no dialog has
        /// been opened since the last close, or the call failed.
        /// </summary>
        internal static bool HideMailbox()
        {
            bool result = false;
            try
            {
                if (_thisDlg != null)
                {
                    _thisDlg.WindowState = FormWindowState.Minimized;
                    result = true;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, showErrorMessage: true);
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        internal static void ShowMailbox()
        {
            try
            {
                if (_thisDlg != null)
                {
                    _thisDlg.WindowState = FormWindowState.Normal;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, showErrorMessage: true);
                ProjectData.ClearProjectError();
            }
        }

        internal static void CloseMailbox()
        {
            int labelResume = 0;
            int labelCatch = 0;
            try
            {
                ProjectData.ClearProjectError();
                labelResume = -2;
                // Clearing the field after closing makes the next AddFileToMailbox create a new
                // dialog rather than reuse a closed one.
                if (_thisDlg != null)
                {
                    _thisDlg.CloseThisDialog();
                    _thisDlg = null;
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

        /// <summary>
        /// A subject containing both "[" and "]" is replaced by a default based on fileCount.
        /// Example: 0 gives "Attention: ", 1 gives "See Attached File", and 3 gives "See Attached
        /// Files (3)". Cancelling the prompt returns "", and an exception returns currentSubject
        /// unchanged.
        /// </summary>
        internal static string PromptUserForSubjectChange(string currentSubject, string tableName, int fileCount)
        {
            string result = "";
            string defaultSubject = currentSubject;
            try
            {
                if (defaultSubject.Contains("[") & defaultSubject.Contains("]"))
                {
                    switch (fileCount)
                    {
                        case 0:
                            defaultSubject = "Attention: ";
                            break;
                        case 1:
                            defaultSubject = "See Attached File";
                            break;
                        default:
                            defaultSubject = "See Attached Files (" + fileCount.ToString() + ")";
                            break;
                    }
                }

                result = Interaction.InputBox("Edit Email Subject:", "Change Subject?", defaultSubject);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                result = currentSubject;
                gLogs.WriteToLog(ref ex, showErrorMessage: true);
                ProjectData.ClearProjectError();
            }
            return result;
        }
    }
}
