/*
 * Drives a desktop Outlook instance through late-bound COM calls to send mail, read selected or
 * foldered messages, save their attachments to disk, and file replication packages out of a mail
 * folder. The other internal methods reach Outlook through InitializeOutTalker, directly or
 * through ReadSelectedNotes; it consults OutlookExists (a preference plus a one-time COM probe)
 * and can launch outlook.exe. After that the caller attaches to a running Outlook.Application or
 * creates one. Static fields cache the probe result, the executable path and the enabled flag for
 * the life of the process. _outlookVerified is shared by OutlookExists and ShowNoConnectMessage,
 * so the connect warning appears at most once. Message bodies pass through CleanupBodyText and
 * StripIllegalChar, and most methods swallow exceptions and fall back to an empty, zero, null or
 * false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Runtime.CompilerServices;

namespace BaseCode6
{
	sealed class gMSOutlook
	{
		internal const bool USE_OUTLOOK = true;

		/// <summary>
		/// Prefix for error-log entries written by this class; it stays empty, so logged entries
		/// start with the method name.
		/// </summary>
		private static string _myName = "";
		/// <summary>
		/// Set once OutlookExists has finished its reachability probe or ShowNoConnectMessage has
		/// logged its warning; nothing clears it, so both happen at most once per process.
		/// </summary>
		private static bool _outlookVerified = false;
		/// <summary>
		/// Last result of OutlookExists: the IsInstalled preference, left true when the COM probe
		/// succeeds.
		/// </summary>
		private static bool _outlookExists = false;
		/// <summary>
		/// Lazy cache for OutlookIsEnabled: empty means not yet checked, "0" means disabled and "1"
		/// means enabled.
		/// </summary>
		private static string _outlookActive = "";
		/// <summary>
		/// Path of outlook.exe found by LaunchOutlookEXE; once it is set, it is reused and the
		/// folders are not searched again.
		/// </summary>
		private static string _outlookExePath = "";

		/// <summary>
		/// The answer is computed once per process: the first read runs InitializeOutTalker
		/// silently and without launching Outlook, and later reads return the cached value even if
		/// Outlook is closed or installed afterwards.
		/// </summary>
		internal static bool OutlookIsEnabled
		{
			get
			{
				if (_outlookActive.Length == 0)
				{
					// Set to "0" before the probe, so a failed probe is cached as disabled and is
					// not repeated.
					_outlookActive = "0";
					if (InitializeOutTalker(showErrorMsg: false, openOutlookIfNotOpen: false))
					{
						_outlookActive = "1";
					}
				}
				return Operators.CompareString(_outlookActive, "1", TextCompare: false) == 0;
			}
		}

		/// <summary>
		/// Unlike OutlookIsEnabled, this rechecks on every call, and it returns false without
		/// touching Outlook when the MSOutlookSupported preference is off.
		/// </summary>
		internal static bool OutlookIsActive(bool showErrorMsg = true)
		{
			bool result = gPrefs.MSOutlookSupported;

			// only run the functions below if Outlook is supported

			if (result)
			{
				result = InitializeOutTalker(showErrorMsg, false);
			}

			return result;
		}

		/// <summary>
		/// Returns false only when OutlookExists reports no Outlook or an exception is caught; when
		/// openOutlookIfNotOpen is set and the launch fails, it can show a message but still
		/// returns true.
		/// </summary>
		internal static bool InitializeOutTalker(bool showErrorMsg = true, bool openOutlookIfNotOpen = false)
		{
			bool setOutTalk;

			setOutTalk = true;

			try
			{
				if (!OutlookExists())
				{
					setOutTalk = false;
					if (showErrorMsg)
					{
                        MessageBox.Show("Outlook is required, but not found, on this system; all integrated Outlook features will be disabled.", "Outlook Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
				else
				{
					// The launch is attempted only on request; LaunchOutlookEXE returns false when
					// no outlook.exe was found, not when Outlook is merely closed.
					if (openOutlookIfNotOpen && !LaunchOutlookEXE())
					{
						if (showErrorMsg)
						{
                            MessageBox.Show("Outlook must be open to send Email Messages; please open Outlook on your desktop to ensure the email(s) will be sent.", "Outlook Not Open", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
				}
			}
			catch (Exception e)
			{
				// SetProjectError and ClearProjectError mirror the Visual Basic Err object around
				// the handler; the exception is logged and the method reports failure.
				ProjectData.SetProjectError(e);

				setOutTalk = false;
				gLogs.WriteErrorLog(_myName + "InitializeOutTalker:\r\n" + e.Message + "\r\n" + e.ToString(), Conversions.ToString(true), false);
				ProjectData.ClearProjectError();
			}
			return setOutTalk;
		}

		/// <summary>
		/// Finds outlook.exe on first use with a recursive search of two fixed Office folders, then
		/// starts it unless an instance already answers over COM. Returns true whenever a path is
		/// known, whether or not a new process was started.
		/// </summary>
		private static bool LaunchOutlookEXE()
		{
			bool LaunchOutlookEXERet = default;

			LaunchOutlookEXERet = false;

			try
			{
				if (_outlookExePath.Length == 0)
				{
					// check program files

					string DirToSearch;

					DirToSearch = "C:\\Program Files\\Microsoft Office\\";
					if (Directory.Exists(DirToSearch))
					{
						string[] directList;
						// GetFiles walks every subfolder, so when several copies exist the first
						// one in enumeration order is used.
						directList = Directory.GetFiles(DirToSearch, "outlook.exe", SearchOption.AllDirectories);
						if (directList != null)
						{
							if (directList.Length > 0)
							{
								_outlookExePath = directList[0];
							}
							directList = null;
						}
					}
					// if outlook not in program files, then search program files (x86)

					if (_outlookExePath.Length == 0)
					{
						DirToSearch = "C:\\Program Files (x86)\\Microsoft Office\\";
						if (Directory.Exists(DirToSearch))
						{
							string[] directList;
							directList = Directory.GetFiles(DirToSearch, "outlook.exe", SearchOption.AllDirectories);
							if (directList != null)
							{
								if (directList.Length > 0)
								{
									_outlookExePath = directList[0];
								}
								directList = null;
							}
						}
					}
				}

				// launch the file - if the file was found

				if (_outlookExePath.Length > 0)
				{
					// Avoids starting a second Outlook when one is already reachable through
					// GetObject.
					if (!IsOutlookRunning())
					{
						gFiles.LaunchFile(_outlookExePath, 0, true);
					}
					LaunchOutlookEXERet = true;
				}
			}
			catch (Exception e)
			{
				// Any IO or launch error, such as an unreadable folder during the recursive
				// search, yields false and leaves the cached path as it was.
				ProjectData.SetProjectError(e);
				LaunchOutlookEXERet = false;
				ProjectData.ClearProjectError();
			}

			return LaunchOutlookEXERet;
		}

		/// <summary>
		/// GetObject with no path attaches only to an already running Outlook.Application; when
		/// none is running the call throws and the catch turns that into false, so this check never
		/// starts Outlook itself.
		/// </summary>
		private static bool IsOutlookRunning()
		{
			bool IsOutlookRunningRet = default;

			IsOutlookRunningRet = false;

			try
			{
				if (Interaction.GetObject(null, "Outlook.Application") != null)
				{
					IsOutlookRunningRet = true;
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				IsOutlookRunningRet = false;
				ProjectData.ClearProjectError();
			}

			return IsOutlookRunningRet;
		}

		/// <summary>
		/// Answers from the IsInstalled user preference and treats a missing value as installed.
		/// When the MSOutlookSupported preference is on, the first call also tries to attach to or
		/// create Outlook.Application: success keeps the result true, while failure beeps and
		/// writes the connect warning to the log without a dialog.
		/// </summary>
		private static bool OutlookExists()
		{
			int errorMode = 0;

			try
			{
				// errorMode becomes nonzero at once, so the filtered catch below covers every
				// later statement, after which the method returns false.
				ProjectData.ClearProjectError();
				errorMode = -2;

				bool OutlookThere;

				OutlookThere = false;

				string readVal = gPrefs.UserPrefRead("Outlook", "IsInstalled", false);

				if (readVal.Length == 0)
				{
					readVal = "1";
				}

				// Only the exact string "1" counts as installed; "0" or any other stored text
				// disables Outlook.
				OutlookThere = Operators.CompareString(readVal, "1", false) == 0;

				_outlookExists = OutlookThere;
				if (gPrefs.MSOutlookSupported)
				{
					// the first time, check that Outlook can actually be reached

					if (!_outlookVerified)
					{
						if (OutlookThere)
						{
							// Attaching first reuses an open Outlook; an exception from GetObject
							// only means none is running.
							object outTest = null; try { outTest = Interaction.GetObject(null, "Outlook.Application"); } catch (Exception) { }
							if (outTest == null)
							{
								// If CreateObject throws, the outer catch returns false before
								// _outlookVerified is set, so the probe runs again on the next
								// call.
								outTest = Interaction.CreateObject("Outlook.Application", "");
							}
							if (outTest != null)
							{
								_outlookExists = true;
							}
							else
							{
								Interaction.Beep();

								// With showMessage false the warning goes only to the error log,
								// and ShowNoConnectMessage sets _outlookVerified as well.
								ShowNoConnectMessage(showMessage: false);
							}
							outTest = null;
						}
						_outlookVerified = true;
					}
				}

				return _outlookExists;
			}
			catch (Exception e) when (errorMode != 0)
			{
				ProjectData.SetProjectError(e);
			}

			return false;
		}

		// === SEND EMAIL MESSAGE ===

		// * FILE ATTACHMENTS *:  a list of files to send as attachments with the message
		// * BODY FORMAT *:       HTML - fills the HTML body; any other value fills the plain text body

		internal static bool SendEmailMessage(string mailToList, string mailSubject, string mailBody, ArrayList fileAttachmentList, string ccEmailList = "", string bccEmailList = "", bool displayMessage = true, string bodyFormat = "HTML")
		{
			// Returns true once the message has been displayed or handed to Send; any exception
			// from the COM calls is swallowed and gives false.
			int errorMode = 0;

			try
			{
				ProjectData.ClearProjectError();
				errorMode = -2;

				bool successful;
				int i;

				successful = false;

				// With openOutlookIfNotOpen true, outlook.exe is started when it was found but is
				// not running, before the code attaches to it below.
				if (InitializeOutTalker(showErrorMsg: false, openOutlookIfNotOpen: true))
				{
					object outlookEmail = null;

					// Attach to the running Outlook, or create one when GetObject throws or
					// returns nothing; every method here that talks to Outlook opens with this
					// pattern.
					outlookEmail = null; try { outlookEmail = Interaction.GetObject(null, "Outlook.Application"); } catch (Exception) { }
					if (outlookEmail == null)
					{
						outlookEmail = Interaction.CreateObject("Outlook.Application", "");
					}

					if (outlookEmail == null)
					{
						ShowNoConnectMessage();
					}
					else
					{
						object miMail;

						// CreateItem with type 0 returns a new mail item; every member below is
						// reached through late binding, so a misspelled member name fails only at
						// run time.
						miMail = NewLateBinding.LateGet(outlookEmail, null, "CreateItem", new object[]
						{
                            0
						}, null, null, null);

						// To, CC and BCC take the caller's strings unchanged; the empty defaults
						// leave CC and BCC blank.
						NewLateBinding.LateSet(miMail, null, "To", new object[]
						{
                            mailToList
						}, null, null);

						NewLateBinding.LateSet(miMail, null, "CC", new object[]
						{
                            ccEmailList
						}, null, null);

						NewLateBinding.LateSet(miMail, null, "BCC", new object[]
						{
                            bccEmailList
						}, null, null);

						NewLateBinding.LateSet(miMail, null, "Subject", new object[]
						{
                            mailSubject
						}, null, null);

						// The comparison is case-sensitive: only "HTML" selects the HTML body, so
						// "html" falls through to the plain Body branch.
						if (Operators.CompareString(bodyFormat, "HTML", false) == 0)
						{
							// outlookEmail is reused to hold the Inspector. The inspector is
							// fetched before HTMLBody is read, and the supplied text goes in front
							// of whatever HTMLBody then holds, so any existing content stays after
							// mailBody.
							outlookEmail = NewLateBinding.LateGet(miMail, null, "GetInspector", new object[0], null, null, null);
							NewLateBinding.LateSet(miMail, null, "HTMLBody", new object[]
							{
                                Operators.ConcatenateObject(mailBody, NewLateBinding.LateGet(miMail, null, "HTMLBody", new object[0], null, null, null))
							}, null, null);
						}
						else
						{
							// Plain text gets the same treatment: mailBody comes first, followed
							// by any text the new item already has in Body.
							NewLateBinding.LateSet(miMail, null, "Body", new object[]
							{
                                Operators.ConcatenateObject(mailBody, NewLateBinding.LateGet(miMail, null, "Body", new object[0], null, null, null))
							}, null, null);
						}

						// Each entry is converted with ToString and trimmed, and blank entries are
						// skipped; a null entry throws, and the whole send then returns false.
						if (fileAttachmentList != null && fileAttachmentList.Count > 0)
						{
							i = 0;
							int loopTo = checked(fileAttachmentList.Count - 1);
							for (i = 0; i <= loopTo; i = checked(i + 1))
							{
								string attachmentFileName = fileAttachmentList[i].ToString().Trim();

								if (attachmentFileName.Length > 0)
								{
									object[] addArgs = new object[]
									{
                                        attachmentFileName
									};

									bool[] copyBack = new bool[]
									{
                                        true
									};

									// The copyBack array lets the late binder write a by-reference
									// argument changed by the COM method back into addArgs; every
									// LateCall with copyBack in this class follows this pattern.
									NewLateBinding.LateCall(NewLateBinding.LateGet(miMail, null, "Attachments", new object[0], null, null, null), null, "Add", addArgs, null, null, copyBack, true);

									if (copyBack[0])
									{
										attachmentFileName = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[0]), typeof(string));
									}
								}
							}
						}

						// Display opens the message window for the user to edit and send; Send
						// sends it without showing a window.
						if (displayMessage)
						{
							NewLateBinding.LateCall(miMail, null, "Display", new object[0], null, null, null, true);
						}
						else
						{
							NewLateBinding.LateCall(miMail, null, "Send", new object[0], null, null, null, true);
						}

						successful = true;
					}
				}

				return successful;
			}
			catch (Exception e) when (errorMode != 0)
			{
				ProjectData.SetProjectError(e);
			}

			return false;
		}

		/// <summary>
		/// Logs the troubleshooting text only while _outlookVerified is unset, and also shows it in
		/// a dialog when showMessage is true; after that, calls do nothing. OutlookExists also sets
		/// the flag after its first probe, so connection failures after that probe are not reported
		/// here.
		/// </summary>
		private static void ShowNoConnectMessage(bool showMessage = true)
		{
			int errorMode = 0;

			try
			{
				ProjectData.ClearProjectError();
				errorMode = -2;

				if (!_outlookVerified)
				{
					// The flag is set before logging, so the warning does not repeat even if
					// writing the log or showing the dialog throws.
					_outlookVerified = true;

					string warnMess = "Unable to connect to Outlook; this may be caused by a Windows update that Is currently running Or waiting to start. If an update Is pending Or in progress, please close this application until the update Is finished, then restart your computer And try again.\r\n\r\nIf no update Is running, close all applications, right-click on your Outlook shortcut (on the Start Or Taskbar menu Or on your desktop) choose Properties, Compatibility (tab) And make sure the 'Run this application as administrator' checkbox is NOT CHECKED.\r\n\r\nIf still not working, close all applications and reinstall Microsoft Office (or Outlook, if a single install), using the 'Repair' option.";

					gLogs.WriteErrorLog(warnMess, "", false);

					if (showMessage)
                    {
                        MessageBox.Show(warnMess, "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                }
			}
			catch (Exception e) when (errorMode != 0)
			{
				ProjectData.SetProjectError(e);
			}
		}

		// ReadAllInfoFromSelectedEmails - reads all info for all selected emails

		internal static int ReadAllInfoFromSelectedEmails(ref ArrayList myEmailNames, ref ArrayList myEmailAddresses, ref ArrayList mySubjects, ref ArrayList myDates, ref ArrayList myNotes, ref ArrayList myDocuments, bool firstMessageOnly = false, bool splitMultipleAddresses = true)
		{
			// Fills the six parallel lists through ReadSelectedNotes, then tidies each note in
			// place and returns the number of entries in myEmailNames, or -1 if anything throws.
			// The lists are not cleared first, so earlier contents are kept and their notes are
			// processed again.
			int ReadAllInfoFromSelectedEmailsRet = default;

			int i;
			int j;

			string crLf = Environment.NewLine;

			string outlookUser = "";

			ReadAllInfoFromSelectedEmailsRet = 0;

			try
			{
				// Notes are post-processed only when ReadSelectedNotes succeeds; the name count is
				// returned either way.
				if (ReadSelectedNotes(ref myEmailNames, ref myEmailAddresses, ref mySubjects, ref myDates, ref myNotes, ref myDocuments, ref outlookUser, firstMessageOnly, splitMultipleAddresses))
				{
					string nodeName;
					string newNote;
					string[] noteParts;
					int blanks;

					i = 0;

					int loopTo = checked(myNotes.Count - 1);
					for (i = 0; i <= loopTo; i = checked(i + 1))
					{
						newNote = myNotes[i].ToString();
						// Index i relies on myNotes and myEmailNames having the same length, which
						// the padding loop in ReadSelectedNotes provides for each extra recipient.
						nodeName = myEmailNames[i].ToString().Trim();

						// ToChar of the two-character newline takes its first character, so this
						// splits on carriage returns; the line feed left at the start of each part
						// is removed by the Trim below.
						noteParts = newNote.Split(Conversions.ToChar(crLf));
						newNote = "";
						blanks = 0;
						j = 0;

						int loopTo1 = noteParts.GetUpperBound(0);
						for (j = 0; j <= loopTo1; j = checked(j + 1))
						{
							noteParts[j] = noteParts[j].Trim();
							if (noteParts[j].Length > 0)
							{
								blanks = 0;
								// skip any urls which may be in the email
								if (noteParts[j].ToUpper().StartsWith("HYPERLINK"))
								{
									continue;
								}

								newNote = newNote + crLf + noteParts[j];
								// The matching line itself is kept, and every line after it is
								// discarded; the comparison ignores case on both sides.
								if (Operators.CompareString(noteParts[j].ToLower(), nodeName.ToLower(), TextCompare: false) == 0)
								{
									// once we've reached the person's name, stop processing the text

									break;
								}
							}
							else
							{
								// only add additional LFs in instances of 2 blanks or more

								blanks = checked(blanks + 1);
								// Blank lines add line breaks only in pairs: for lines a, four
								// blanks, b, the counter reaches 2 twice, so two extra breaks sit
								// before b; a single blank line between two text lines adds
								// nothing.
								if (blanks > 1)
								{
									newNote += crLf;
									blanks = 0;
								}
							}
						}

						noteParts = null;

						// Pipes become dashes, and two passes of double-space replacement turn a
						// run of four spaces into one, while longer runs can keep more than one
						// space. The final Trim removes the break placed before the first kept
						// line.
						newNote = newNote.Replace("|", "-");
						newNote = newNote.Replace("  ", " ");
						newNote = newNote.Replace("  ", " ").Trim();

						myNotes[i] = newNote;
					}
				}

				ReadAllInfoFromSelectedEmailsRet = myEmailNames.Count;

				return ReadAllInfoFromSelectedEmailsRet;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				gLogs.WriteErrorLog(_myName + "ReadAllInfoFromSelectedEmails:" + "\r\n" + ex.Message + "\r\n" + ex.ToString(), Conversions.ToString(true), false);

				ReadAllInfoFromSelectedEmailsRet = -1;

				ProjectData.ClearProjectError();
			}
			return ReadAllInfoFromSelectedEmailsRet;
		}

		// ReadMessageFromSelectedEmails - reads Outlook message text from selected email messages

		internal static string ReadMessageFromSelectedEmails(bool firstMessageOnly = false)
		{
			// Builds one text block from the selected messages: each note is flattened to a single
			// line and prefixed with its subject, and consecutive notes are separated by a line of
			// 20 dashes. Returns an empty string when nothing was read or an exception occurs, and
			// the finally block clears the six local lists.
			string ReadMessageFromSelectedEmailsRet = default;

			ArrayList emailNames = new ArrayList();
			ArrayList emailAddress = new ArrayList();
			ArrayList emailSubject = new ArrayList();
			ArrayList emailDates = new ArrayList();
			ArrayList emailNotes = new ArrayList();
			ArrayList emailDocuments = new ArrayList();

			string crLf = Environment.NewLine;

			string outlookUser = "";

			ReadMessageFromSelectedEmailsRet = "";

			try
			{
				if (ReadSelectedNotes(ref emailNames, ref emailAddress, ref emailSubject, ref emailDates, ref emailNotes, ref emailDocuments, ref outlookUser, firstMessageOnly))
				{
					string nodeName = "";
					string newNote;
					string[] noteParts;
					int j;

					int loopTo = checked(emailNotes.Count - 1);
					for (int i = 0; i <= loopTo; i = checked(i + 1))
					{
						newNote = emailNotes[i].ToString();
						nodeName = emailNames[i].ToString().Trim();

						// The note is cut at the name line only when the name is non-empty and
						// appears in the note with matching case; otherwise the whole note is
						// kept, with its line breaks turned into spaces.
						if (nodeName.Length > 0 & newNote.Contains(nodeName))
						{
							noteParts = newNote.Split(Conversions.ToChar(crLf));
							newNote = "";

							int loopTo1 = noteParts.GetUpperBound(0);
							for (j = 0; j <= loopTo1; j = checked(j + 1))
							{
								noteParts[j] = noteParts[j].Trim();
								if (noteParts[j].Length > 0)
								{
									if (Operators.CompareString(noteParts[j].ToLower(), nodeName.ToLower(), TextCompare: false) == 0)
									{
										// The name line ends the note on a new line: lines Hi,
										// Thanks, NAME, quoted become " Hi Thanks", a line break,
										// then NAME, and the quoted text is dropped.
										newNote = newNote + crLf + noteParts[j];
										break;
									}
									else
									{
										newNote = newNote + " " + noteParts[j];
									}
								}
							}
							noteParts = null;
						}
						else
						{
							// With no name to cut at, each carriage-return and line-feed pair
							// becomes a space; the Trim and the double-space passes below tidy the
							// result.
							newNote = newNote.Replace(Conversions.ToString(crLf), " ");
						}

						newNote = newNote.Replace("|", "-");
						newNote = newNote.Replace("  ", " ");
						newNote = newNote.Replace("  ", " ").Trim();

						if ((emailSubject[i].ToString() ?? "").Length > 0)
						{
							newNote = emailSubject[i] + ": " + newNote;
						}

						if (newNote.Length > 0)
						{
							// Each added note puts a line break in front of the text gathered so
							// far: for notes A and B the result is a line break, A, a line break,
							// twenty dashes, a line break, B; a third note adds another leading
							// break.
							ReadMessageFromSelectedEmailsRet = ReadMessageFromSelectedEmailsRet.Length <= 0 ? newNote : crLf + ReadMessageFromSelectedEmailsRet + crLf + Strings.StrDup(20, "-") + crLf + newNote;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				gLogs.WriteErrorLog(_myName + "ReadMessageFromSelectedEmails:" + "\r\n" + ex.Message + "\r\n" + ex.ToString(), Conversions.ToString(true), false);

				ReadMessageFromSelectedEmailsRet = "";

				ProjectData.ClearProjectError();
			}
			finally
			{
				emailNames.Clear();
				emailAddress.Clear();
				emailSubject.Clear();
				emailDates.Clear();
				emailNotes.Clear();
				emailDocuments.Clear();
			}

			return ReadMessageFromSelectedEmailsRet;
		}

		// ReadAllMessages - reads the body of every message in the given folder (of each Outlook store),
		// collects the sender addresses and moves each read message to the processed folder

		internal static ArrayList ReadAllMessages(ref ArrayList senderList, string folderToSearch, string processedFolder)
		{
			// Stays null unless the try reaches its end or the catch keeps collected messages, so
			// a caller can get null after an early exception and an empty list when Outlook is not
			// reachable.
			ArrayList ReadAllMessagesRet = null;
			ArrayList messageList = new ArrayList();

			int errorMode = 0;

			try
			{
				ProjectData.ClearProjectError();
				errorMode = -2;

				bool outlookOpenedByUs;

				object storeFolders = null;
				object desktopFolder = null;
				object mailItem = null;

				outlookOpenedByUs = false;

				// Called without showErrorMsg and without launching outlook.exe; when Outlook is
				// not reachable, the method returns an empty list.
				if (InitializeOutTalker(showErrorMsg: false))
				{
					object outlookEmail;

					outlookEmail = null; try { outlookEmail = Interaction.GetObject(null, "Outlook.Application"); } catch (Exception) { }
					if (outlookEmail == null)
					{
						outlookEmail = Interaction.CreateObject("Outlook.application", "");
						outlookOpenedByUs = true;
					}

					if (outlookEmail == null)
					{
						ShowNoConnectMessage();
					}
					else
					{
						// senderList is cleared or created so that it lines up with the returned
						// list: entry k of both comes from the same mail item.
						if (senderList == null)
						{
							senderList = new ArrayList();
						}
						else
						{
							senderList.Clear();
						}

						// Session.Folders holds one top-level folder per store; both folder names
						// are looked up by name under each store's root.
						storeFolders = NewLateBinding.LateGet(NewLateBinding.LateGet(outlookEmail, null, "Session", new object[0], null, null, null), null, "Folders", new object[0], null, null, null);
						if (storeFolders != null)
						{
							int storeCount = Conversions.ToInteger(NewLateBinding.LateGet(storeFolders, null, "Count", new object[0], null, null, null));

							// Outlook collections are 1-based, hence the count from 1 to Count.
							for (int i = 1; i <= storeCount; i = checked(i + 1))
							{
								desktopFolder = NewLateBinding.LateGet(NewLateBinding.LateIndexGet(storeFolders, new object[]
								{
                                    i
								}, null), null, "Folders", new object[0], null, null, null);

								if (desktopFolder != null)
								{
									object doneFolder = null;
									// If the lookup throws, the processed folder is treated as
									// missing in this store, so it is created with Add and fetched
									// again.
									try
									{
										doneFolder = NewLateBinding.LateIndexGet(desktopFolder, new object[]
										{
                                            processedFolder
										}, null);
									}
									catch (Exception ex)
									{
										ProjectData.SetProjectError(ex);
										doneFolder = null;
										ProjectData.ClearProjectError();
									}

									if (doneFolder == null)
									{
										object[] addArgs = new object[]
										{
                                            processedFolder
										};

										bool[] copyBack = new bool[]
										{
                                            true
										};

										NewLateBinding.LateCall(desktopFolder, null, "Add", addArgs, null, null, copyBack, true);

										if (copyBack[0])
										{
											processedFolder = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[0]), typeof(string));
										}

										doneFolder = NewLateBinding.LateIndexGet(desktopFolder, new object[]
										{
                                            processedFolder
										}, null);
									}

									// An exception from this lookup is not caught locally; the
									// outer catch then ends the read and returns any messages
									// already collected.
									object searchFolder = NewLateBinding.LateIndexGet(desktopFolder, new object[]
									{
                                        folderToSearch
									}, null);

									if (searchFolder != null && Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(NewLateBinding.LateGet(searchFolder, null, "Items", new object[0], null, null, null), null, "Count", new object[0], null, null, null), 0, false))
									{
										int itemIndex = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(searchFolder, null, "Items", new object[0], null, null, null), null, "Count", new object[0], null, null, null));

										// work backwards, as read messages are moved out of the folder
										for (; itemIndex >= 1; itemIndex = checked(itemIndex - 1))
										{
											// Each item is fetched by passing its index to Items;
											// the starting index is the Count read once before the
											// loop.
											mailItem = NewLateBinding.LateGet(searchFolder, null, "Items", new object[]
											{
                                                itemIndex
											}, null, null, null);

											if (mailItem != null)
											{
												string emailMessage = Conversions.ToString(NewLateBinding.LateGet(mailItem, null, "Body", new object[0], null, null, null));
												emailMessage = emailMessage.Trim();

												// Messages whose body is empty after trimming are
												// neither returned nor moved, so they stay in the
												// search folder.
												if (emailMessage.Length > 0)
												{
													emailMessage = CleanupBodyText(emailMessage);
													senderList.Add(NewLateBinding.LateGet(mailItem, null, "SenderEmailAddress", new object[0], null, null, null).ToString());
													messageList.Add(emailMessage);

													// The message is marked read before Move, so it
													// lands in the processed folder already read.
													if (doneFolder != null)
													{
														NewLateBinding.LateSet(mailItem, null, "UnRead", new object[]
														{
                                                            false
														}, null, null);

														object[] moveArgs = new object[]
														{
                                                            doneFolder
														};

														bool[] copyBack = new bool[]
														{
                                                            true
														};

														NewLateBinding.LateCall(mailItem, null, "Move", moveArgs, null, null, copyBack, true);

														if (copyBack[0])
														{
															doneFolder = RuntimeHelpers.GetObjectValue(moveArgs[0]);
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}

				storeFolders = null;
				desktopFolder = null;
				mailItem = null;

				ReadAllMessagesRet = messageList;
			}
			catch (Exception e) when (errorMode != 0)
			{
				ProjectData.SetProjectError(e);
				gLogs.WriteErrorLog(_myName + "ReadAllMessages:\r\n" + e.Message + "\r\n" + e.ToString(), Conversions.ToString(true), false);
				// A partial list is returned only when it has entries; otherwise the result stays
				// null.
				if (messageList.Count > 0)
				{
					ReadAllMessagesRet = messageList;
				}
			}

			return ReadAllMessagesRet;
		}

		// ReadSelectedNotes - reads the sender (or recipients), subject, date and cleaned body text of
		// each selected Outlook message; attached files are saved to the temp directory and
		// 'myDocuments' receives the '|'-separated list of the saved files for each message

		internal static bool ReadSelectedNotes(ref ArrayList myEmailNames, ref ArrayList myEmailAddresses, ref ArrayList mySubjects, ref ArrayList myDates, ref ArrayList myNotes, ref ArrayList myDocuments, ref string currentUserName, bool firstMessageOnly = false, bool splitMultipleAddresses = true)
		{
			// Returns whether myEmailNames is non-empty afterwards, counting any entries it
			// already held; an unreachable Outlook or an exception gives false. The lists are only
			// appended to.
			bool readEmailRet = default;

			int errorMode = 0;

			try
			{
				ProjectData.ClearProjectError();
				errorMode = -2;

				readEmailRet = false;

				if (InitializeOutTalker(showErrorMsg: false))
				{
					object outlookEmail;
					object outlookSEL = null;
					object outlookItem = null;
					string emailDocuments;
					string saveFileName;

					bool outlookOpenedByUs;
					string inboxDir;

					emailDocuments = "";
					saveFileName = "";

					outlookOpenedByUs = false;
					// Attachment files are written straight into this directory, and names are
					// appended to its path without adding a separator.
					inboxDir = gFiles.GetTempDirectory();

					outlookEmail = null; try { outlookEmail = Interaction.GetObject(null, "Outlook.Application"); } catch (Exception) { }
					if (outlookEmail == null)
					{
						outlookEmail = Interaction.CreateObject("Outlook.application", "");
						outlookOpenedByUs = true;
					}

					if (outlookEmail == null)
					{
						ShowNoConnectMessage();
					}
					else
					{
						// Without an open explorer window there is no selection, and nothing is
						// read.
						if (NewLateBinding.LateGet(outlookEmail, null, "ActiveExplorer", new object[0], null, null, null) != null)
						{
							// Get current user name

							currentUserName = Conversions.ToString(
							                                       NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(outlookEmail, null, "Session", new object[0], null, null, null),
							                                                                                                 null, "CurrentUser", new object[0], null, null, null),
							                                                                                          null, "Name", new object[0], null, null, null));

							outlookSEL = NewLateBinding.LateGet(NewLateBinding.LateGet(outlookEmail, null, "ActiveExplorer", new object[0], null, null, null),
							                                    null, "Selection", new object[0], null, null, null);

							// Selection is 1-based; each selected item adds one entry to every
							// list, or several when its recipients are split below.
							if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(outlookSEL, null, "Count", new object[0], null, null, null), 0, false))
							{
								int loopTo = Conversions.ToInteger(NewLateBinding.LateGet(outlookSEL, null, "Count", new object[0], null, null, null));

								for (int i = 1; i <= loopTo; i = checked(i + 1))
								{
									outlookItem = NewLateBinding.LateGet(outlookSEL, null, "Item", new object[]
									{
                                        i
									}, null, null, null);

									emailDocuments = "";

									string displayName = Conversions.ToString(NewLateBinding.LateGet(outlookItem, null, "SenderName", new object[0], null, null, null));
									string eMailAddress = Conversions.ToString(NewLateBinding.LateGet(outlookItem, null, "To", new object[0], null, null, null));

									int namesBefore = myEmailNames.Count;
									string checkEmailAddress = eMailAddress;

									// Either name containing the other, ignoring case, marks the
									// message as sent by the current user; an empty SenderName or
									// an empty user name makes this test true.
									if (displayName.ToLower().Contains(currentUserName.ToLower()) | currentUserName.ToLower().Contains(displayName.ToLower()))
									{
										// sent by the current user - use the recipients
										if (eMailAddress.Contains("@") && (eMailAddress.Contains("(") & eMailAddress.Contains(")")))
										{
											// For a To value of the form NAME (ADDR) containing an
											// '@', the text between the first '(' and the
											// following ')' becomes checkEmailAddress, trimmed and
											// stripped of outer quotes, and "(ADDR)" is removed
											// from eMailAddress.
											checkEmailAddress = eMailAddress.Substring(checked(eMailAddress.IndexOf("(") + 1));
											checkEmailAddress = checkEmailAddress.Substring(0, checkEmailAddress.IndexOf(")"));
											checkEmailAddress = checkEmailAddress.Trim();

											checkEmailAddress = checkEmailAddress.TrimStart('\'');
											checkEmailAddress = checkEmailAddress.TrimEnd('\'');

											eMailAddress = eMailAddress.Replace("(" + checkEmailAddress + ")", "");
										}

										// Outer single quotes are stripped only from values longer
										// than two characters.
										if (eMailAddress.Length > 2)
										{
											eMailAddress = eMailAddress.TrimStart('\'');
											eMailAddress = eMailAddress.TrimEnd('\'');
										}

										if (eMailAddress.Contains(";"))
										{
											// Each non-empty recipient becomes its own entry, and
											// all of them share the one address taken from the
											// parentheses, or the whole To text when there were
											// none.
											if (splitMultipleAddresses)
											{
												string[] addresses = eMailAddress.Split(';');
												for (int r = 0; r < addresses.Length; r++)
												{
													string address = addresses[r];
													address = address.Trim();
													address = address.TrimStart('\'');
													address = address.TrimEnd('\'');

													if (address.Length > 0)
													{
														myEmailNames.Add(address);
														myEmailAddresses.Add(checkEmailAddress);
													}
												}
											}
											else
											{
												myEmailNames.Add(eMailAddress);
												myEmailAddresses.Add(checkEmailAddress);
											}
										}
										else
										{
											myEmailNames.Add(eMailAddress);
											myEmailAddresses.Add(checkEmailAddress);
										}
									}
									else
									{
										// Received mail gives one entry built from the sender's
										// display name and SenderEmailAddress.
										myEmailNames.Add(displayName);
										myEmailAddresses.Add(NewLateBinding.LateGet(outlookItem, null, "SenderEmailAddress", new object[0], null, null, null));
									}

									// Subject and date are added once per message here; extra
									// recipients get copies in the padding loop further down.
									mySubjects.Add(NewLateBinding.LateGet(outlookItem, null, "Subject", new object[0], null, null, null));
									// ToShortDateString on ReceivedTime gives a date-only string
									// formatted for the current culture.
									myDates.Add(NewLateBinding.LateGet(NewLateBinding.LateGet(outlookItem, null, "ReceivedTime", new object[0], null, null, null),
									                                                                                 null, "ToShortDateString", new object[0], null, null, null));

									string myNote;

									myNote = Conversions.ToString(NewLateBinding.LateGet(outlookItem, null, "Body", new object[0], null, null, null));
									myNote = CleanupBodyText(myNote);
									myNotes.Add(myNote);

									if (Operators.ConditionalCompareObjectGreater(
									                                              NewLateBinding.LateGet(NewLateBinding.LateGet(outlookItem, null, "Attachments", new object[0], null, null, null),
									                                                                                                                                null, "Count", new object[0], null, null, null),
									                                              0,
									                                              false))
									{
										// A counter is added to each saved name, so two
										// attachments named report.pdf in one message become
										// report_1.pdf and report_2.pdf after CleanupTableName.
										// The counter restarts for every message, so a later
										// message's report.pdf maps to report_1.pdf again and,
										// since existing files are not overwritten, is listed
										// without being saved.
										int saveFileCntr = 0;

										// collect attachments
										IEnumerator attachmentEnum = ((IEnumerable)NewLateBinding.LateGet(outlookItem, null, "Attachments", new object[0], null, null, null)).GetEnumerator();
										try
										{
											while (attachmentEnum.MoveNext())
											{
												object attachment = attachmentEnum.Current;
												if (attachment != null)
												{
													string attachmentName;
													string extension;

													attachmentName = GetAttachmentFileName(attachment);
													// The extension is the text from the last '.', and
													// Replace removes every occurrence of that text from
													// the name, not only the trailing one.
													extension = attachmentName.LastIndexOf(".") >= 0 ? attachmentName.Substring(attachmentName.LastIndexOf(".")) : "";
													if (extension.Length > 0)
														attachmentName = attachmentName.Replace(extension, "");
													attachmentName = gText.CleanupTableName(attachmentName, false);

													saveFileCntr = checked(saveFileCntr + 1);
													attachmentName = attachmentName + "_" + saveFileCntr.ToString();

													saveFileName = inboxDir + attachmentName + extension;
													if (saveFileName.Length > 0)
													{
														// An existing file is kept as it is, but it is still
														// listed below.
														if (!File.Exists(saveFileName))
														{
															object[] saveArgs = new object[]
															{
                                                                saveFileName
															};

															bool[] copyBack = new bool[]
															{
                                                                true
															};

															NewLateBinding.LateCall(attachment, null, "SaveAsFile", saveArgs, null, null, copyBack, true);

															if (copyBack[0])
															{
																saveFileName = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(saveArgs[0]), typeof(string));
															}
														}
														// A saved .msg attachment is opened with
														// CreateItemFromTemplate so its own attachments can
														// be saved; those keep their cleaned names without a
														// counter, and the .msg file is deleted afterwards.
														if (saveFileName.ToLower().EndsWith(".msg"))
														{
															string msgFile;

															msgFile = saveFileName;

															object[] templateArgs = new object[]
															{
                                                                saveFileName
															};

															bool[] templateCopyBack = new bool[]
															{
                                                                true
															};

															object msgItem = NewLateBinding.LateGet(NewLateBinding.LateGet(attachment, null, "Application", new object[0], null, null, null),
															                                        null, "CreateItemFromTemplate", templateArgs, null, null, templateCopyBack);

															if (templateCopyBack[0])
															{
																saveFileName = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(templateArgs[0]), typeof(string));
															}

															// save the files attached to the attached message
															IEnumerator innerEnum = ((IEnumerable)NewLateBinding.LateGet(msgItem, null, "Attachments", new object[0], null, null, null)).GetEnumerator();
															try
															{
																while (innerEnum.MoveNext())
																{
																	object innerAttachment = innerEnum.Current;
																	string innerName = GetAttachmentFileName(innerAttachment);
																	extension = innerName.LastIndexOf(".") >= 0 ? innerName.Substring(innerName.LastIndexOf(".")) : "";
																	if (extension.Length > 0)
																		innerName = innerName.Replace(extension, "");
																	innerName = gText.CleanupTableName(innerName, false);

																	saveFileName = inboxDir + innerName + extension;
																	if (!File.Exists(saveFileName))
																	{
																		object[] innerSaveArgs = new object[]
																		{
                                                                            saveFileName
																		};

																		bool[] innerCopyBack = new bool[]
																		{
                                                                            true
																		};

																		NewLateBinding.LateCall(innerAttachment, null, "SaveAsFile", innerSaveArgs, null, null, innerCopyBack, true);

																		if (innerCopyBack[0])
																		{
																			saveFileName = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(innerSaveArgs[0]), typeof(string));
																		}
																	}
																	// The '|' framing tests whole entries: with
																	// emailDocuments "a|b|", checking b looks for "|b|"
																	// in "|a|b|" and finds it, while a file named ab
																	// would not match.
																	if (File.Exists(saveFileName) && !("|" + emailDocuments).Contains("|" + saveFileName + "|"))
																	{
																		emailDocuments = emailDocuments + saveFileName + "|";
																	}
																}
															}
															finally
															{
																if (innerEnum is IDisposable)
																    (innerEnum as IDisposable).Dispose();
															}

															// The .msg is deleted once its inner attachments are
															// saved, so it is never part of the list.
															if (File.Exists(msgFile))
															{
																File.Delete(msgFile);
															}
														}
													}
													// After a .msg, saveFileName holds the last inner
													// attachment, which is already listed, or the
													// deleted .msg path, so nothing new is added; for
													// any other attachment this lists the saved file.
													if (File.Exists(saveFileName) && !("|" + emailDocuments).Contains("|" + saveFileName + "|"))
                                                    {
                                                         emailDocuments = emailDocuments + saveFileName + "|";
                                                    }
                                               }
											}
										}
										finally
										{
											if (attachmentEnum is IDisposable)
											    (attachmentEnum as IDisposable).Dispose();
										}
									}

									if (emailDocuments.EndsWith("|"))
									{
										emailDocuments = emailDocuments.TrimEnd('|');
									}
									myDocuments.Add(emailDocuments);
									// Keeps the lists parallel when one message produced several
									// names: with namesBefore 2 and three recipients, Count is 5
									// and n takes 3 and 4, copying the last subject, date, note
									// and document list twice.
									for (int n = checked(namesBefore + 1); n < myEmailNames.Count; n = checked(n + 1))
									{
										mySubjects.Add(mySubjects[mySubjects.Count - 1]);
										myDates.Add(myDates[myDates.Count - 1]);
										myNotes.Add(myNotes[myNotes.Count - 1]);
										myDocuments.Add(emailDocuments);
									}

									// Stops after the current message once any name exists, which
									// includes names the caller passed in.
									if (myEmailNames.Count > 0 & firstMessageOnly)
									{
										break;
									}
								}
							}
						}

						bool isSuccessful;

						isSuccessful = myEmailNames.Count > 0;

						outlookSEL = null;
						outlookItem = null;

						// Dropping the local reference is the only cleanup; Outlook itself is left
						// running.
						if (outlookOpenedByUs)
						{
							outlookEmail = null;
						}

						readEmailRet = isSuccessful;
					}
				}

				return readEmailRet;
			}
			catch (Exception e) when (errorMode != 0)
			{
				ProjectData.SetProjectError(e);
			}

			return false;
		}

		// ReadSelectedDocuments - saves the attached files of the selected Outlook messages to the temp
		// directory (optionally with the message text as a .txt file) and adds them to 'myDocuments'

		internal static bool ReadSelectedDocuments(ref ArrayList myDocuments, bool includeBodyText = true)
		{
			// Returns true when myDocuments is non-empty afterwards, including entries it held
			// before the call; a path is added only if it is not already present.
			bool readDocumentsRet = false;

			int errorMode = 0;

			try
			{
				ProjectData.ClearProjectError();
				errorMode = -2;

				if (InitializeOutTalker(showErrorMsg: false))
				{
					object outlookEmail;
					string saveFileName;
					bool outlookOpenedByUs;
					string inboxDir;

					saveFileName = "";
					outlookOpenedByUs = false;
					inboxDir = gFiles.GetTempDirectory();

					outlookEmail = null; try { outlookEmail = Interaction.GetObject(null, "Outlook.Application"); } catch (Exception) { }
					if (outlookEmail == null)
					{
						outlookEmail = Interaction.CreateObject("Outlook.application", "");
						outlookOpenedByUs = true;
					}

					if (outlookEmail == null)
					{
						ShowNoConnectMessage();
					}
					else
					{
						// A null list is replaced with a new one, which the caller receives
						// through ref.
						if (myDocuments == null)
						{
							myDocuments = new ArrayList();
						}

						object outlookSEL = null;
						object outlookItem = null;

						if (NewLateBinding.LateGet(outlookEmail, null, "ActiveExplorer", new object[0], null, null, null) != null)
						{
							outlookSEL = NewLateBinding.LateGet(NewLateBinding.LateGet(outlookEmail, null, "ActiveExplorer", new object[0], null, null, null),
							                                    null, "Selection", new object[0], null, null, null);

							if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(outlookSEL, null, "Count", new object[0], null, null, null), 0, false))
							{
								int loopTo = Conversions.ToInteger(NewLateBinding.LateGet(outlookSEL, null, "Count", new object[0], null, null, null));

								for (int i = 1; i <= loopTo; i = checked(i + 1))
								{
									outlookItem = NewLateBinding.LateGet(outlookSEL, null, "Item", new object[]
									{
                                        i
									}, null, null, null);

									// Messages without attachments contribute nothing, not even
									// their body text.
									if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(NewLateBinding.LateGet(outlookItem, null, "Attachments", new object[0], null, null, null),
									                                                                     null, "Count", new object[0], null, null, null), 0, false))
									{
										// The cleaned body is written to SUBJECT.txt in the temp
										// directory, or EmailText.txt for an empty subject,
										// overwriting any file of that name; two selected messages
										// with the same subject therefore share one file holding
										// the later body.
										if (includeBodyText)
										{
											string subjectLine = Conversions.ToString(NewLateBinding.LateGet(outlookItem, null, "Subject", new object[0], null, null, null));
											string bodyText = Conversions.ToString(NewLateBinding.LateGet(outlookItem, null, "Body", new object[0], null, null, null));

											bodyText = CleanupBodyText(bodyText);

											if (subjectLine.Length == 0)
											{
												subjectLine = "EmailText";
											}
											else
											{
												subjectLine = gText.CleanupTableName(subjectLine, false);
											}

											saveFileName = inboxDir + subjectLine + ".txt";
											File.WriteAllText(saveFileName, bodyText);

											if (File.Exists(saveFileName) && !myDocuments.Contains(saveFileName))
											{
												myDocuments.Add(saveFileName);
											}
										}

										IEnumerator attachmentEnum = ((IEnumerable)NewLateBinding.LateGet(outlookItem, null, "Attachments", new object[0], null, null, null)).GetEnumerator();
										try
										{
											while (attachmentEnum.MoveNext())
											{
												object attachment = attachmentEnum.Current;
												if (attachment != null)
												{
													// Unlike ReadSelectedNotes, attachments keep their
													// original file names, with no counter and no
													// cleanup, and an existing file of that name is
													// listed without being overwritten.
													saveFileName = inboxDir + GetAttachmentFileName(attachment);

													if (saveFileName.Length > 0)
													{
														if (!File.Exists(saveFileName))
														{
															object[] saveArgs = new object[]
															{
                                                                saveFileName
															};

															bool[] copyBack = new bool[]
															{
                                                                true
															};

															NewLateBinding.LateCall(attachment, null, "SaveAsFile", saveArgs, null, null, copyBack, true);

															if (copyBack[0])
															{
																saveFileName = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(saveArgs[0]), typeof(string));
															}
														}

														// Same .msg handling as in ReadSelectedNotes: inner
														// attachments are saved and listed, then the saved
														// .msg file is removed.
														if (saveFileName.ToLower().EndsWith(".msg"))
														{
															string msgFile = saveFileName;

															object[] templateArgs = new object[]
															{
                                                                saveFileName
															};

															bool[] templateCopyBack = new bool[]
															{
                                                                true
															};

															object msgItem = NewLateBinding.LateGet(NewLateBinding.LateGet(attachment, null, "Application", new object[0], null, null, null),
															                                        null, "CreateItemFromTemplate", templateArgs, null, null, templateCopyBack);

															if (templateCopyBack[0])
															{
																saveFileName = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(templateArgs[0]), typeof(string));
															}

															IEnumerator innerEnum = ((IEnumerable)NewLateBinding.LateGet(msgItem, null, "Attachments", new object[0], null, null, null)).GetEnumerator();
															try
															{
																while (innerEnum.MoveNext())
																{
																	object innerAttachment = innerEnum.Current;
																	saveFileName = inboxDir + GetAttachmentFileName(innerAttachment);

																	if (!File.Exists(saveFileName))
																	{
																		object[] innerSaveArgs = new object[]
																		{
                                                                            saveFileName
																		};

																		bool[] innerCopyBack = new bool[]
																		{
                                                                            true
																		};

																		NewLateBinding.LateCall(innerAttachment, null, "SaveAsFile", innerSaveArgs, null, null, innerCopyBack, true);

																		if (innerCopyBack[0])
																		{
																			saveFileName = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(innerSaveArgs[0]), typeof(string));
																		}
																	}
																	if (File.Exists(saveFileName) && !myDocuments.Contains(saveFileName))
																	{
																		myDocuments.Add(saveFileName);
																	}
																}
															}
															finally
															{
																if (innerEnum is IDisposable)
																    (innerEnum as IDisposable).Dispose();
															}

															if (File.Exists(msgFile))
															{
																File.Delete(msgFile);
															}
														}
													}

													// After a .msg, saveFileName names the last inner
													// file or the deleted .msg, so nothing new is added
													// in that case.
													if (File.Exists(saveFileName) && !myDocuments.Contains(saveFileName))
													{
														myDocuments.Add(saveFileName);
													}
												}
											}
										}
										finally
										{
											if (attachmentEnum is IDisposable)
											    (attachmentEnum as IDisposable).Dispose();
										}
									}
								}
							}
						}

						bool isSuccessful = myDocuments.Count > 0;

						outlookSEL = null;
						outlookItem = null;

						if (outlookOpenedByUs)
						{
							outlookEmail = null;
						}

						readDocumentsRet = isSuccessful;
					}
				}
			}
			catch (Exception e) when (errorMode != 0)
			{
				ProjectData.SetProjectError(e);
			}

			return readDocumentsRet;
		}

		// *****************************
		// *** SETUP OUTLOOK INBOX SEARCH ***
		// *****************************

		// CreateInboxFolder - checks whether a folder with the given name exists in the first
		//                     Outlook store; returns 0 if the folder exists, 1 if it was created,
		//                     -1 if no store was found and 0 if Outlook could not be reached

		internal static int CreateInboxFolder(string inboxFolder)
		{
			int CreateInboxFolderRet = default;

			int errorMode = 0;

			try
			{
				ProjectData.ClearProjectError();
				errorMode = -2;

				int ixTest;
				int i;
				int j;

				bool isAlreadyCreated;

				// An exception leaves the return at its default 0, the same value reported for a
				// folder that already exists.
				ixTest = -1;

				if (InitializeOutTalker(showErrorMsg: false))
				{
					object outlookEmail;
					object nameSpace;
					object tempFolder;
					object desktopFolder = null;
					bool outlookOpenedByUs;

					outlookOpenedByUs = false;
					isAlreadyCreated = false;

					outlookEmail = null; try { outlookEmail = Interaction.GetObject(null, "Outlook.Application"); } catch (Exception) { }
					if (outlookEmail == null)
					{
						outlookEmail = Interaction.CreateObject("Outlook.application", "");
						outlookOpenedByUs = true;
					}
					if (outlookEmail == null)
					{
						ShowNoConnectMessage();
					}
					else
					{
						nameSpace = NewLateBinding.LateGet(outlookEmail, null, "Session", new object[0], null, null, null);
						tempFolder = NewLateBinding.LateGet(nameSpace, null, "Folders", new object[0], null, null, null);
						if (tempFolder != null)
						{
							i = Conversions.ToInteger(NewLateBinding.LateGet(tempFolder, null, "Count", new object[0], null, null, null));

							if (i >= 1)
							{
								// Only the top-level folders of store 1 are searched or extended;
								// any other stores are ignored.
								desktopFolder = NewLateBinding.LateGet(NewLateBinding.LateIndexGet(tempFolder, new object[]
								{
                                    1
								}, null), null, "Folders", new object[0], null, null, null);
								int folderCount = Conversions.ToInteger(NewLateBinding.LateGet(desktopFolder, null, "Count", new object[0], null, null, null));

								for (j = 1; j <= folderCount; j = checked(j + 1))
								{
									// Both sides are lowercased, so "Packages" matches "packages".
									if (Operators.CompareString(Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(desktopFolder,
									                                                                                                                            new object[]
									                                                                                                                            {
												j
									                                                                                                                            }, null),
									                                                                                                             null, "Name", new object[0], null, null, null), null,
									                                                                                      "tolower", new object[0], null, null, null)).ToLower(),
									                            inboxFolder.ToLower(), false) == 0)
									{
										isAlreadyCreated = true;
										ixTest = 0;
										break;
									}
								}

								if (isAlreadyCreated == false)
								{
									object[] addArgs = new object[]
									{
                                        inboxFolder
									};

									bool[] copyBack = new bool[]
									{
                                        true
									};

									// Folders.Add creates the folder directly under the root of
									// the first store.
									NewLateBinding.LateCall(desktopFolder, null, "Add", addArgs, null, null, copyBack, true);

									if (copyBack[0])
									{
										inboxFolder = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[0]), typeof(string));
									}

									ixTest = 1;
								}
							}
						}

						desktopFolder = null;

						if (outlookOpenedByUs)
						{
							outlookEmail = null;
						}

						CreateInboxFolderRet = ixTest;
					}
				}
			}
			catch (Exception e) when (errorMode != 0)
			{
				ProjectData.SetProjectError(e);
			}

			return CreateInboxFolderRet;
		}

		// SearchInboxForRepPkgs - searches the given Outlook folder of each store for messages whose
		//                         subject holds the subject key and ends with one of the replication
		//                         codes; saves their attachments as a "package" below packageFolder
		//                         and moves the messages to outlookFolder

		internal static void SearchInboxForRepPkgs(string packageFolder, string outlookFolder, string subjectKey, bool serverIsLooking, string inboxFolder = "", bool isTaskSearch = false)
		{
			// Walks every store's inboxFolder from the first item up; a message qualifies when its
			// uppercased subject contains subjectKey and ends with one of the codes, optionally
			// followed by ']'. Attachments of qualifying messages are saved under packageFolder in
			// a folder named from the subject, and every qualifying message is marked read and
			// moved to outlookFolder. A qualifying message whose subject lacks "*1 of 1*" ends the
			// pass and restarts the search recursively; the recursion stops after a pass that
			// finds none.
			int errorMode = 0;

			try
			{
				ProjectData.ClearProjectError();
				errorMode = -2;

				if (InitializeOutTalker(showErrorMsg: false))
				{
					object outlookEmail;
					bool outlookOpenedByUs;

					outlookOpenedByUs = false;

					outlookEmail = null; try { outlookEmail = Interaction.GetObject(null, "Outlook.Application"); } catch (Exception) { }
					if (outlookEmail == null)
					{
						outlookEmail = Interaction.CreateObject("Outlook.application", "");
						outlookOpenedByUs = true;
					}

					if (outlookEmail == null)
					{
						ShowNoConnectMessage();
					}
					else
					{
						string[] hideCodes = default;

						// A task search looks only for the server-to-client task code; otherwise
						// the '|'-separated incoming server codes replace the client codes when
						// serverIsLooking is set.
						if (isTaskSearch)
						{
							hideCodes = new string[1];
							hideCodes[0] = gReplication.RC_ServerToClientTask;
						}
						else
						{
							hideCodes = gReplication.IncomingClientCodes.Split('|');
							if (serverIsLooking)
							{
								hideCodes = gReplication.IncomingServerCodes.Split('|');
							}
						}

						bool packageFound;
						string attachmentFile;
						string rcTitle;
						bool rcFound;

						packageFound = false;
						attachmentFile = "";
						rcTitle = "";
						rcFound = false;

						object storeFolders;
						object desktopFolder = null;
						object searchControls = null;
						object attachment = null;
						object innerAttachment = null;

						storeFolders = NewLateBinding.LateGet(NewLateBinding.LateGet(outlookEmail, null, "Session", new object[0], null, null, null), null, "Folders", new object[0], null,
						                                      null, null);
						if (storeFolders != null)
						{
							int storeCount = Conversions.ToInteger(NewLateBinding.LateGet(storeFolders, null, "Count", new object[0], null, null, null));

							for (int i = 1; i <= storeCount; i = checked(i + 1))
							{
								desktopFolder = NewLateBinding.LateGet(NewLateBinding.LateIndexGet(storeFolders, new object[]
								{
                                    i
								}, null), null, "Folders", new object[0], null, null, null);

								if (desktopFolder != null)
								{
									// inboxFolder defaults to an empty name; any exception from
									// this lookup ends the search through the outer catch.
									object tempFolder = NewLateBinding.LateIndexGet(desktopFolder, new object[]
									{
                                        inboxFolder
									}, null);

									if (tempFolder != null && Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(NewLateBinding.LateGet(tempFolder, null, "Items", new object[0],
									                                                                                                            null, null, null), null, "Count", new object[0], null,
									                                                                                                 null, null), 0, false))
									{
										int itemCount = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(tempFolder, null, "Items", new object[0], null, null,
										                                                                                          null), null, "Count", new object[0], null, null, null));

										for (int selectedIndex = 1; selectedIndex <= itemCount; selectedIndex = checked(selectedIndex + 1))
										{
											searchControls = NewLateBinding.LateGet(tempFolder, null, "Items", new object[]
											{
                                                selectedIndex
											}, null, null, null);

											// The subject and subjectKey are both uppercased, so
											// the key match ignores case, but the codes are
											// compared unchanged, so a code containing lowercase
											// letters cannot match.
											string subjectLine = NewLateBinding.LateGet(searchControls, null, "Subject", new object[0], null, null, null).ToString().ToUpper();

											if (subjectLine.Contains(subjectKey.ToUpper()))
											{
												rcFound = false;
												int loopTo = hideCodes.GetUpperBound(0);
												for (int k = 0; k <= loopTo; k = checked(k + 1))
												{
													// With a code AB, subjects ending in "AB]" or "AB"
													// match, while one ending in "AB ]" does not.
													if (subjectLine.EndsWith(hideCodes[k] + "]") | subjectLine.EndsWith(hideCodes[k]))
													{
														rcFound = true;
														break;
													}
												}

												// The package is saved only when a code matched and
												// the message has attachments; the move below
												// depends on the code match alone.
												if (Conversions.ToBoolean(Operators.AndObject(rcFound, Operators.CompareObjectGreater(
												                                                                                      NewLateBinding.LateGet(
												                                                                                                             NewLateBinding.LateGet(searchControls, null, "Attachments", new object[0], null, null, null),
												                                                                                                             null, "Count", new object[0], null, null, null), 0, false))))
												{
													// The title is everything before the character that
													// precedes the first '*', with any prefix through
													// the first ':' removed: "RE: PKG 7 *1 of 2* [AB]"
													// gives "RE: PKG 7", then "PKG 7". A subject without
													// '*' makes Substring throw, which ends the search
													// in the outer catch.
													rcTitle = subjectLine.Substring(0, checked(subjectLine.IndexOf('*') - 1)).Trim();
													if (rcTitle.Contains(":"))
													{
														rcTitle = rcTitle.Substring(checked(rcTitle.IndexOf(':') + 1)).Trim();
													}

													// GetFileName drops anything up to a path separator
													// and TrimEnd removes trailing dots and spaces, so
													// the title becomes one folder name appended
													// directly to packageFolder, which therefore needs a
													// trailing backslash.
													rcTitle = Path.GetFileName(rcTitle.TrimEnd('.', ' '));
													rcTitle = packageFolder + rcTitle + "\\";
													if (!Directory.Exists(rcTitle))
                                                         Directory.CreateDirectory(rcTitle);

													IEnumerator attachmentEnum = ((IEnumerable)NewLateBinding.LateGet(searchControls, null, "Attachments", new object[0], null, null, null)).GetEnumerator();
													try
													{
														while (attachmentEnum.MoveNext())
														{
															attachment = attachmentEnum.Current;
															// Attachments keep their own names inside the
															// package folder, and existing files are not
															// overwritten.
															attachmentFile = rcTitle + GetAttachmentFileName(attachment);

															if (attachmentFile.Length > 0)
															{
																if (!File.Exists(attachmentFile))
																{
																	object[] saveArgs = new object[]
																	{
                                                                        attachmentFile
																	};

																	bool[] copyBack = new bool[]
																	{
                                                                        true
																	};

																	NewLateBinding.LateCall(attachment, null, "SaveAsFile", saveArgs, null, null, copyBack, true);

																	if (copyBack[0])
																	{
																		attachmentFile = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(saveArgs[0]), typeof(string));
																	}
																}

																// Same .msg handling as in the other readers: inner
																// attachments go into the package folder, and the
																// saved .msg is deleted.
																if (attachmentFile.ToLower().EndsWith(".msg"))
																{
																	string msgFile;

																	msgFile = attachmentFile;

																	object[] templateArgs = new object[]
																	{
                                                                        attachmentFile
																	};

																	bool[] templateCopyBack = new bool[]
																	{
                                                                        true
																	};

																	object msgItem = NewLateBinding.LateGet(NewLateBinding.LateGet(attachment, null, "Application", new object[0], null, null, null),
																	                                        null, "CreateItemFromTemplate", templateArgs, null, null, templateCopyBack);

																	if (templateCopyBack[0])
																	{
																		attachmentFile = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(templateArgs[0]), typeof(string));
																	}

																	IEnumerator innerEnum = ((IEnumerable)NewLateBinding.LateGet(msgItem, null, "Attachments", new object[0], null, null, null)).GetEnumerator();
																	try
																	{
																		while (innerEnum.MoveNext())
																		{
																			innerAttachment = innerEnum.Current;
																			attachmentFile = rcTitle + GetAttachmentFileName(innerAttachment);
																			if (!File.Exists(attachmentFile))
																			{
																				object[] innerSaveArgs = new object[]
																				{
                                                                                    attachmentFile
																				};

																				bool[] innerCopyBack = new bool[]
																				{
                                                                                    true
																				};

																				NewLateBinding.LateCall(innerAttachment, null, "SaveAsFile", innerSaveArgs, null, null, innerCopyBack, true);

																				if (innerCopyBack[0])
																				{
																					attachmentFile = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(innerSaveArgs[0]), typeof(string));
																				}
																			}
																		}
																	}
																	finally
																	{
																		if (innerEnum is IDisposable)
																		    (innerEnum as IDisposable).Dispose();
																	}

																	if (File.Exists(msgFile))
																	{
																		File.Delete(msgFile);
																	}
																}
															}
														}
													}
													finally
													{
														if (attachmentEnum is IDisposable)
														{
															(attachmentEnum as IDisposable).Dispose();
														}
													}
												}

												// The processed folder is created when the lookup
												// returns null, then fetched again by name so
												// doneFolder refers to it.
												if (rcFound)
												{
													object doneFolder = NewLateBinding.LateIndexGet(desktopFolder, new object[]
													{
                                                        outlookFolder
													}, null);
													if (doneFolder == null)
													{
														object[] addArgs = new object[]
														{
                                                            outlookFolder
														};

														bool[] copyBack = new bool[]
														{
                                                            true
														};

														NewLateBinding.LateCall(desktopFolder, null, "Add", addArgs, null, null, copyBack, true);

														if (copyBack[0])
														{
															outlookFolder = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[0]), typeof(string));
														}
													}

													doneFolder = NewLateBinding.LateIndexGet(desktopFolder, new object[]
													{
                                                        outlookFolder
													}, null);
													if (doneFolder != null)
													{
														NewLateBinding.LateSet(searchControls, null, "UnRead", new object[]
														{
                                                            false
														}, null, null);

														object[] moveArgs = new object[]
														{
                                                            doneFolder
														};

														bool[] copyBack = new bool[]
														{
                                                            true
														};

														NewLateBinding.LateCall(searchControls, null, "Move", moveArgs, null, null, copyBack, true);

														if (copyBack[0])
														{
															doneFolder = RuntimeHelpers.GetObjectValue(moveArgs[0]);
														}
													}

													// A single-part package lets the item loop continue;
													// any other qualifying message ends this pass right
													// after its move.
													if (!subjectLine.Contains("*1 of 1*"))
													{
														packageFound = true;
														break;
													}
												}
											}
										}
									}
								}

								if (packageFound)
								{
									break;
								}
							}
						}

						hideCodes = null;
						storeFolders = null;
						desktopFolder = null;
						attachment = null;
						searchControls = null;
						innerAttachment = null;

						if (outlookOpenedByUs)
						{
							outlookEmail = null;
						}

						if (packageFound)
						{
							// Each restart rescans from the first store and handles at least one
							// more multi-part message, so the recursion depth grows by one per
							// such message found.
							SearchInboxForRepPkgs(packageFolder, outlookFolder, subjectKey, serverIsLooking, inboxFolder, isTaskSearch);
						}
					}
				}
			}
			catch (Exception e) when (errorMode != 0)
			{
				ProjectData.SetProjectError(e);
			}
		}

		/// <summary>
		/// Trims the body, unifies line breaks, blanks separator and marker lines, drops everything
		/// from an end-of-forwarded-message line on, and puts blank lines between kept lines before
		/// StripIllegalChar removes punctuation. An empty or whitespace-only body gives an empty
		/// string; on an exception the trimmed original is returned.
		/// </summary>
		private static string CleanupBodyText(string origText)
		{
			string newText = "";
			string[] txtParts;
			string checkPart;
			int i;
			int j;

			try
			{
				origText = origText.Trim();
				if (origText.Length > 0)
				{
					txtParts = new string[] { "" };

					newText = origText;

					newText = newText.Replace("\r\n", "\r\n");
					// Every \n becomes \r\n, so an existing \r\n turns into \r\r\n; splitting on
					// \r then yields empty parts and parts starting with \n, which the Trim in the
					// loop handles.
					newText = newText.Replace("\n", "\r\n");

					string[] chkTxtPart;
					int blankLn;

					chkTxtPart = newText.Split('\r');
					if (chkTxtPart != null)
					{
						blankLn = -1;

						i = 0;
						int loopTo = chkTxtPart.GetUpperBound(0);
						for (i = 0; i <= loopTo; i = checked(i + 1))
						{
							chkTxtPart[i] = chkTxtPart[i].Trim();
							// The literal text "vblf &" is removed wherever it appears on a line.
							chkTxtPart[i] = chkTxtPart[i].Replace("vblf &", "").Trim();

							checkPart = chkTxtPart[i];
							// A line made only of dashes, at least five of them, is blanked, and
							// so is the next line when it contains an http or https link; a line
							// mixing dashes with other text is left alone.
							if (checkPart.Contains("-----"))
							{
								checkPart = checkPart.Replace("-", "");
								if (checkPart.Length == 0)
								{
									chkTxtPart[i] = "";
									if (i + 1 < chkTxtPart.Length)
									{
										if (chkTxtPart[i + 1].ToLower().Contains("http://") | chkTxtPart[i + 1].ToLower().Contains("https://"))
										{
											chkTxtPart[checked(i + 1)] = "";
										}
									}
								}
							}

							checkPart = chkTxtPart[i];
							// Same rule for lines made only of underscores, at least six of them.
							if (checkPart.Contains("______"))
							{
								checkPart = checkPart.Replace("_", "");
								if (checkPart.Length == 0)
								{
									chkTxtPart[i] = "";
									if (i + 1 < chkTxtPart.Length)
									{
										if (chkTxtPart[i + 1].ToLower().Contains("http://") | chkTxtPart[i + 1].ToLower().Contains("https://"))
										{
											chkTxtPart[checked(i + 1)] = "";
										}
									}
								}
							}

							// Lines containing either marker text are removed.
							if (chkTxtPart[i].Contains("Hotmail�") | chkTxtPart[i].ToLower().Contains("microsoft live"))
							{
								chkTxtPart[i] = "";
							}
							// A line starting with "from:" gets two line breaks in front, and one
							// starting with "subject;", with the semicolon as written, gets two
							// after.
							if (chkTxtPart[i].ToLower().StartsWith("from:"))
							{
								chkTxtPart[i] = "\r\n\r\n" + chkTxtPart[i];
							}
							if (chkTxtPart[i].ToLower().StartsWith("subject;"))
							{
								chkTxtPart[i] += "\r\n\r\n";
							}
							// This line and every later one are blanked, and the loop stops.
							if (chkTxtPart[i].ToLower().Contains("- end of forwarded message"))
							{
								chkTxtPart[i] = "";

								int loopTo1 = chkTxtPart.GetUpperBound(0);
								for (j = checked(i + 1); j <= loopTo1; j = checked(j + 1))
								{
									chkTxtPart[j] = "";
								}
								break;
							}

							// Only non-empty lines are kept: blankLn counts kept lines from 0, and
							// CopyArray grows txtParts while keeping earlier entries, so the
							// initial empty element is overwritten by the first kept line.
							if (chkTxtPart[i].Length > 0)
							{
								blankLn = checked(blankLn + 1);
								txtParts = (string[])Utils.CopyArray(txtParts, new string[checked(blankLn + 1)]);
								txtParts[blankLn] = chkTxtPart[i] + "\r\n\r\n";
							}
						}
					}

					// Each kept line already ends with two breaks and Join adds one more between
					// lines, so lines a and b become a, three line breaks, b, two line breaks;
					// with nothing kept, the result is empty.
					newText = string.Join("\r\n", txtParts);
					// Punctuation removal also hits header text, so "From: x" ends up as "From x".
					newText = StripIllegalChar(newText);

					chkTxtPart = null;
					txtParts = null;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				newText = origText;
				gLogs.WriteErrorLog(_myName + "CleanupBodyText:" + "\r\n" + ex.Message, ex.ToString(), false);

				ProjectData.ClearProjectError();
			}
			return newText;
		}

		/// <summary>
		/// Path.GetFileName keeps only the final name part of the FileName property, and callers
		/// join that part onto their own folder.
		/// </summary>
		private static string GetAttachmentFileName(object attachment)
		{
			string fileName = NewLateBinding.LateGet(attachment, null, "FileName", new object[0], null, null, null)?.ToString();
			return Path.GetFileName(fileName);
		}

		/// <summary>
		/// Uses a VBScript RegExp COM object whose character class lists the double quote, ! @ # $
		/// % ^ &amp; * ( ) = + | [ ] { } ` ' ; : &lt; &gt; ? / and the comma; with Global set,
		/// every match is replaced by nothing. Periods, hyphens, underscores and line breaks are
		/// kept, and on any failure the input is returned as a string.
		/// </summary>
		private static string StripIllegalChar(object originalText)
		{
			string DecipherRichText = Conversions.ToString(originalText);
			object wrdFix = null;

			try
			{
				wrdFix = Interaction.CreateObject("vbscript.regexp", "");

				NewLateBinding.LateSet(wrdFix, null, "Pattern", new object[]
				{
                    "[\\\"\\!\\@\\#\\$\\%\\^\\&\\*\\(\\)\\=\\+\\|\\[\\]\\{\\}\\`\\'\\;\\:\\<\\>\\?\\/\\,]"
				}, null, null);
				NewLateBinding.LateSet(wrdFix, null, "IgnoreCase", new object[]
				{
                    true
				}, null, null);
				NewLateBinding.LateSet(wrdFix, null, "Global", new object[]
				{
                    true
				}, null, null);

				// Replace takes the source text and the replacement text; only the first argument
				// is marked for copy-back, and the returned string, not the copied-back argument,
				// becomes the result.
				object[] replaceArgs = new object[]
				{
                    originalText,
                    ""
				};

				bool[] copyBack = new bool[]
				{
                    true,
					false,
				};

				object replaced = NewLateBinding.LateGet(wrdFix, null, "Replace", replaceArgs, null, null, copyBack);

				if (copyBack[0])
				{
					originalText = RuntimeHelpers.GetObjectValue(replaceArgs[0]);
				}

				DecipherRichText = Conversions.ToString(replaced);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				gLogs.WriteToLog(ref ex, false, "");

				ProjectData.ClearProjectError();
			}
			finally
			{
				wrdFix = null;
			}

			return DecipherRichText;
		}

		// * MASSEMAIL FUNCTIONS *

		// MassEmailSelectedMessage - copies the first selected Outlook message to each address,
		// replacing @VERSION with the version number and @KEYCODE with the address' key code;
		// returns the number of messages created

		internal static int MassEmailSelectedMessage(ref string[] emailAddresses, ref string[] keyCodes, ref string emailSubject, string versionNo, bool displayMessage = true)
		{
			// Stays 0 when Outlook cannot be reached, nothing is selected, or an exception occurs
			// before the count is stored, even if some messages were already displayed or sent.
			int MassEmailSelectedMessageRet = default;

            int errorMode = 0;

			try
			{
				ProjectData.ClearProjectError();
				errorMode = -2;

				int i;

				bool outlookOpenedByUs;

				outlookOpenedByUs = false;

				if (InitializeOutTalker(showErrorMsg: false))
				{
					object outlookEmail;
					object miMail = null;
					object outlookSEL = null;
					object miMail1 = null;
					string emailText;

					outlookEmail = null; try { outlookEmail = Interaction.GetObject(null, "Outlook.Application"); } catch (Exception) { }
					if (outlookEmail == null)
					{
						outlookEmail = Interaction.CreateObject("Outlook.application", "");
						outlookOpenedByUs = true;
					}

					if (outlookEmail == null)
					{
						ShowNoConnectMessage();
					}
					else
					{
						i = 0;

						int sentCount = 0;

						outlookSEL = NewLateBinding.LateGet(outlookEmail, null, "ActiveExplorer", new object[0], null, null, null);
						if (outlookSEL != null)
						{
							outlookSEL = NewLateBinding.LateGet(NewLateBinding.LateGet(outlookEmail, null, "ActiveExplorer", new object[0], null, null, null),
							                                                                                 null, "Selection", new object[0], null, null,
							                                                                                 null);
							if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(outlookSEL, null, "Count", new object[0], null, null, null), 0,
						                                                                       false))
							{
								// Only the first selected item serves as the template; it is
								// copied for each address, and the copy is what gets changed.
								miMail = NewLateBinding.LateGet(outlookSEL, null, "Item", new object[]
								{
                                    1
								}, null, null, null);

								int loopTo = emailAddresses.GetUpperBound(0);
								// keyCodes is indexed by the same i as emailAddresses, so it needs
								// at least as many entries whenever the text holds @KEYCODE; an
								// empty address is skipped along with its key code.
								for (i = 0; i <= loopTo; i = checked(i + 1))
								{
									string sEmail = emailAddresses[i];
									if (sEmail.Length > 0)
									{
										miMail1 = NewLateBinding.LateGet(miMail, null, "Copy", new object[0], null, null, null);
										NewLateBinding.LateSet(miMail1, null, "To", new object[]
										{
											sEmail
										}, null, null);

                                        // emailSubject is overwritten through ref with the
                                        // template's subject on every iteration, so the caller
                                        // gets it back once any address is processed.
                                        emailSubject = Conversions.ToString(NewLateBinding.LateGet(miMail, null, "Subject", new object[0], null, null, null));

										emailText = Conversions.ToString(NewLateBinding.LateGet(miMail1, null, "Body", new object[0], null, null, null));
										// outlookEmail is reused for the copy's Inspector, which
										// is obtained before htmlbody is read; the plain body is
										// used only when htmlbody comes back null.
										outlookEmail = NewLateBinding.LateGet(miMail1, null, "GetInspector", new object[0], null, null, null);

										emailText = Conversions.ToString(NewLateBinding.LateGet(miMail1, null, "htmlbody", new object[0], null, null, null));
										if (emailText == null)
										{
											emailText = Conversions.ToString(NewLateBinding.LateGet(miMail1, null, "body", new object[0], null, null, null));
										}

										// @VERSION is replaced only when versionNo is non-empty,
										// and @KEYCODE only when that address's key code is
										// non-empty; otherwise the placeholder text stays in the
										// message.
										if (emailText.Contains("@VERSION") & versionNo.Length > 0)
										{
											emailText = emailText.Replace("@VERSION", versionNo);
										}

										if (emailText.Contains("@KEYCODE"))
                                        {
                                             if (keyCodes[i].ToString().Length > 0)
                                             {
                                                string thisKeyCode = keyCodes[i].ToString();
                                                  emailText = emailText.Replace("@KEYCODE", thisKeyCode);
                                             }
                                        }

                                        // The result always goes into HTMLBody, including text
                                        // that was taken from the plain body.
                                        NewLateBinding.LateSet(miMail1, null, "HTMLBody", new object[]
									    {
                                            emailText
									    }, null, null);

										// The count rises for each processed address before the
										// message is shown or sent.
										sentCount = checked(sentCount + 1);

										if (displayMessage)
										{
											NewLateBinding.LateCall(miMail1, null, "Display", new object[0], null, null, null, true);
											// Displaying clears outlookOpenedByUs, so the
											// reference release after the loop is skipped.
											outlookOpenedByUs = false;
										}
										else
										{
											NewLateBinding.LateCall(miMail1, null, "Send", new object[0], null, null, null, true);
										}

									}
								}
							}
						}

						outlookSEL = null;
						miMail = null;
						miMail1 = null;

						if (outlookOpenedByUs)
						{
							outlookEmail = null;
						}

						MassEmailSelectedMessageRet = sentCount;
					}
				}
			}
			catch (Exception ex) when (errorMode != 0)
			{
				ProjectData.SetProjectError(ex);
			}

			return MassEmailSelectedMessageRet;
		}

		internal static string SelectedMessageSubject(bool returnStatusMsgs = false)
		{
			// Returns the first selected item's subject, or, with returnStatusMsgs, a bracketed
			// status text when no explorer is open or nothing is selected. Gives an empty string
			// when Outlook cannot be reached, and null after an exception, because the result is
			// assigned only at the end of the try.
			string SelectedMessageSubjectRet = default;

	        int errorMode = 0;

	        try
			{
				ProjectData.ClearProjectError();
				errorMode = -2;

				string subjectLine;
				string errorMessage;
				bool outlookOpenedByUs;

				subjectLine = "";
				errorMessage = "";
				outlookOpenedByUs = false;

				if (InitializeOutTalker(showErrorMsg: false))
				{
					object outlookEmail;
					object outlookSEL = null;
					object miMail = null;

					outlookOpenedByUs = false;

					outlookEmail = null; try { outlookEmail = Interaction.GetObject(null, "Outlook.Application"); } catch (Exception) { }
					if (outlookEmail == null)
					{
						outlookEmail = Interaction.CreateObject("Outlook.application", "");
						outlookOpenedByUs = true;
					}

					if (outlookEmail == null)
					{
						ShowNoConnectMessage();
					}
					else
					{
						if (NewLateBinding.LateGet(outlookEmail, null, "ActiveExplorer", new object[0], null, null, null) != null)
						{
							outlookSEL = NewLateBinding.LateGet(NewLateBinding.LateGet(outlookEmail, null, "ActiveExplorer", new object[0], null, null, null),
							                                                                                 null, "Selection", new object[0], null, null, null);
							if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(outlookSEL, null, "Count", new object[0], null, null, null), 0,
						                                                      false))
							{
								miMail = NewLateBinding.LateGet(outlookSEL, null, "Item", new object[]
								{
                                    1
								}, null, null, null);
								if (miMail != null)
								{
									subjectLine = Conversions.ToString(NewLateBinding.LateGet(miMail, null, "Subject", new object[0], null, null, null));
								}
							}
							else
							{
								errorMessage = "<No Messages Selected>";
							}
						}
						else
						{
							errorMessage = "<Outlook Is Not Open>";
						}

						// An empty subject is replaced only when status messages are requested; a
						// selected item with a blank subject still yields an empty string, since
						// errorMessage stays empty in that case.
						if (subjectLine.Length == 0)
						{
							if (returnStatusMsgs)
							{
								subjectLine = errorMessage;
							}
						}
					}

					outlookSEL = null;
					miMail = null;

					if (outlookOpenedByUs)
					{
						outlookEmail = null;
					}
				}

				SelectedMessageSubjectRet = subjectLine;
			}
			catch (Exception e) when (errorMode != 0)
			{
				ProjectData.SetProjectError(e);
			}

			return SelectedMessageSubjectRet;
		}
	}
}
