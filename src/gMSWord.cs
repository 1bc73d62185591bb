/*
 * Wraps Microsoft Word automation through late-bound COM calls: it checks whether Word is present,
 * reads its version, spell or grammar checks a TextBox, reads a document's text, converts RTF to a
 * Word or PDF file, and fills [[marker]] templates from table rows. WordIsEnabled caches its
 * answer by calling InitializeWordTalker, which relies on WordExists, itself cached in
 * _wordVerified and _wordExists. The document methods either start Word with CreateObject or
 * attach to a running instance with GetObject, and they quit only an instance they started. They
 * then release COM references and force a garbage collection. Most methods catch errors, record
 * them in the Visual Basic Err object and return a failure value instead of throwing.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

namespace BaseCode6
{
    /// <summary>
    /// Every member is static, so all state lives in the private static fields below and is shared
    /// by every caller in the process.
    /// </summary>
    sealed class gMSWord
    {
        // Set this flag if Word can or should not be used
        internal const bool USE_WORD = true;

        // For changing focus from one app to another; try to eliminate error message when comparing Word with WordToDocument on Win7.
        [System.Runtime.InteropServices.DllImport("ole32.dll", SetLastError = true, ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern long CoAllowSetForegroundWindow(object pUnk, long lpvReserved);

        //Local Vars for Try/Catch error routine
        private static string _myName = "";

        /// <summary>
        /// Becomes true only after a registry check that did not throw, so the lookup runs at most
        /// once per process once it has succeeded; nothing shown here resets it.
        /// </summary>
        private static bool _wordVerified = false;
        /// <summary>
        /// Result of that one check, returned by WordExists on every later call; it is only
        /// meaningful while _wordVerified is true.
        /// </summary>
        private static bool _wordExists = false;
        /// <summary>
        /// Filled lazily by WordIsEnabled and never cleared here, so installing or removing Word
        /// after the first test is not noticed until the program restarts.
        /// </summary>
        private static string _wordActive = "";   // "" = not tested; 0 = is not active; 1 = active
        /// <summary>
        /// Sentinel compared with the text of each row's first column in
        /// UpdateWordDocumentWithData; a row whose first column matches it is skipped, although it
        /// still counts toward the progress number.
        /// </summary>
        private static string _noData = "<<NO DATA>>";
        //============================================================================================================================
        internal static bool WordIsEnabled
        // Test to see if Word is in our system
        {
            // The first read runs the test and every later read only compares the cached string,
            // so the cost of checking for Word is paid once.
            get
            {
                if (_wordActive.Length == 0)
                {
                    // Set to "0" before testing, so a failed test leaves "0" behind and is not
                    // retried on the next read.
                    _wordActive = "0";
                    // Passes false so this probe never shows the "Word Not Found" message box;
                    // callers that want the message call InitializeWordTalker directly.
                    if (InitializeWordTalker(false) == true)
                    {
                        _wordActive = "1";
                    }
                }

                // Only the exact string "1" counts as enabled; CompareTo returns 0 when the
                // strings are equal.
                return (_wordActive.CompareTo("1") == 0 ? true : false);
            }
        }

        //============================================================================================================================
        internal static bool InitializeWordTalker(bool showErrorMsg = true)
        // The INITIALIZEWORDTALKER procedure checks that Word can be used on this system and, if asked to, tells the user when it cannot.
        {
            // Starts as true and is cleared only when Word is ruled out or an error occurs, so
            // true means nothing ruled Word out, not that Word was actually started.
            bool msgBack = true;

            // If a load error happens with Word, this will branch us to error processing.
            try
            {
                //        Hand off processing if Word isn't installed and USE_WORD flag is not set.
                if (!USE_WORD || !WordExists())
                {
                    // Reached when the USE_WORD constant is off or WordExists finds neither the
                    // registry key nor the type.
                    msgBack = false;
                    // The parameter defaults to true, so a bare call shows the message;
                    // WordIsEnabled, SpellOrGrammarCheck and ReadTextFromDocument all pass false.
                    if (showErrorMsg == true)
                    {
                        System.Windows.Forms.MessageBox.Show("Word is required, but not found, on this system; Spell Checking using Word will be disabled.",
                            "Word Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            // Some type of error load from Word; abort processing without word
            catch (Exception excep)
            {
                // Records the exception in the Visual Basic Err object, as the rest of this file
                // does, before logging it.
                ProjectData.SetProjectError(excep);
                msgBack = false;
                // The log entry carries both the short message and the full ToString text, which
                // includes the exception type and stack trace.
                gLogs.WriteErrorLog(_myName + "InitializeWordTalker:\r\n" + excep.Message + "\r\n" + excep.ToString());
                // Clears Err again so that no later Err check elsewhere sees this already-handled
                // failure.
                ProjectData.ClearProjectError();
            }
            return msgBack;
        }

        //============================================================================================================================
        static private bool WordExists()
        // Check to see if Word is registered on the system.
        {
            // Guard for the exception filter below: it is 0 until it is set to -2 inside the try,
            // so only exceptions raised after that assignment are caught, and an exception thrown
            // earlier would leave the method.
            int doLoopToLine = 0;
            bool WordExists = false;

            //If there are any errors, skip the rest of the routine
            try
            {
                // Resets the Visual Basic Err object before the real work begins.
                ProjectData.ClearProjectError();
                doLoopToLine = -2;
                if (_wordVerified == false)
                {
                    // Word counts as present when its Word.Application ProgID key exists under
                    // HKEY_CLASSES_ROOT, or when the program holds a Word.Application class that
                    // CreateObject makes where there is no COM. Whether Word starts is not tested.
                    _wordExists = !(Registry.ClassesRoot.OpenSubKey("word.Application") == null) || Type.GetType("Word.Application") != null;
                    // Marks the check as done only after the lookup returned without throwing.
                    _wordVerified = true;
                }
                // The local result mirrors the cached field, so repeated calls return the same
                // answer without touching the registry again.
                WordExists = _wordExists;
            }
            // Some type of error load from Word; abort processing and don't use Word
            catch (Exception excep) when (excep != null && doLoopToLine != 0)
            {
                // The error is recorded in Err but not cleared. WordExists is still false here, so
                // a failing registry read reports Word as absent, and because _wordVerified stays
                // false the check runs again on the next call.
                ProjectData.SetProjectError(excep);
            }
            return WordExists;
        }

        //============================================================================================================================
        internal static int GetWordVersion()
        // Returns the version number of Word; 0 if Word cannot be reached
        {
            // Held as a plain object because every Word call in this file is late bound through
            // NewLateBinding; no Word interop types are referenced.
            object Word = null;
            int verNum = 0;

            //If there are any errors, skip the rest of the routine
            // Any errors and we cannot communicate with Word; do nothing else here
            try
            {
                // Starts a Word instance through its ProgID on every call; if Word cannot be
                // created this throws and verNum stays 0.
                Word = Interaction.CreateObject("Word.Application", "");
                // Word reports Version as text such as "12.0"; Conversions.ToInteger turns that
                // into 12, which GetWordExtensionByVersion compares against.
                verNum = Conversions.ToInteger(NewLateBinding.LateGet(Word, null, "Version", new object[] { }, null, null, null));
            }
            // Some type of error communicating with Word; abort processing and don't use Word
            catch (Exception excep)
            {
                // The error is recorded and cleared at once, so it is swallowed and the method
                // returns 0, which callers read as Word being unreachable.
                ProjectData.SetProjectError(excep);
                ProjectData.ClearProjectError();
            }
            // Release the Word if it's still active
            finally
            {
                // The release step has its own try so that any failure in it, including when
                // CreateObject failed and Word is still null, cannot replace the value being
                // returned.
                try
                {
                    // Releases the runtime callable wrapper so the Word process is not kept alive
                    // by this reference; Quit is not called here.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(Word)) System.Runtime.InteropServices.Marshal.ReleaseComObject(Word);
                }
                catch (Exception excep)
                {
                    ProjectData.SetProjectError(excep);
                    ProjectData.ClearProjectError();
                }
                // Forces a collection so released COM wrappers are cleaned up now rather than at
                // the next automatic collection.
                GC.Collect();
            }
            return verNum;
        }

        //============================================================================================================================
        internal static string GetWordExtensionByVersion()
        // Using the Word version number, returns the extension to save the document with.
        // Documents are saved differently depending upon the version.
        {
            // Same Err and doLoopToLine pattern as WordExists: exceptions after the assignment
            // below are caught, and the method then returns null.
            int doLoopToLine = 0;
            string myResult = null;
            //If there are any errors, skip the rest of the routine
            try
            {
                ProjectData.ClearProjectError();
                doLoopToLine = -2;

                // The default applies both when Word could not be reached (version 0) and when its
                // version is below 12.
                string fileName = ".doc";
                // This starts and releases a separate Word instance just to read the version
                // number.
                int versionNum = GetWordVersion();
                // Worked values: version 0 gives ".doc", 11 gives ".doc", and 12 or 16 gives
                // ".docx".
                if (versionNum > 0)
                {
                    if (versionNum >= 12)   // Version 12 is equiv to Word 2007
                    {
                        fileName = ".docx";
                    }
                }
                // A caller gets ".doc" or ".docx" on success; null comes back only if an exception
                // escaped the code above.
                myResult = fileName;
            }
            // Some type of error load from Word; abort processing and don't use Word
            catch (Exception excep) when (excep != null && doLoopToLine != 0)
            {
                // The error stays recorded in Err and myResult is still null, so the caller
                // receives null rather than a default extension.
                ProjectData.SetProjectError(excep);
            }
            return myResult;
        }

        //============================================================================================================================
        internal static void SpellOrGrammarCheck(ref TextBox TextBoxToCheck, bool runSpellCheck)
        // Have Word check the spelling of the text in the TextBox passed in.  If runSpellCheck is false, do a grammar check.
        {
            // When Word is unavailable the method returns silently and the TextBox text is left as
            // it was.
            if (InitializeWordTalker(false))
            {
                // An empty TextBox never starts Word at all.
                if ((TextBoxToCheck.Text.Length != 0))
                {
                    object objWord = null;
                    object doc = null;
                    long appTops = 0;
                    // Always starts a fresh Word instance instead of attaching to a running one.
                    // This method has no try/catch, so any COM failure from here on reaches the
                    // caller.
                    objWord = Interaction.CreateObject("Word.Application", "");

                    // To try and eliminate the error msg in Win7 when comparing Word with WordToDocument,
                    // try to change focus to Word before beginning the check. 
                    gUtils.WindowBringToFront("winword");

                    // Hide Word app
                    doc = NewLateBinding.LateGet(NewLateBinding.LateGet(objWord, null, "Documents", new object[] { }, null, null, null), null, "Add", new object[] { }, null, null, null);
                    // Word's window Top is saved before it is changed, so it can be put back just
                    // before Quit.
                    appTops = Conversions.ToLong(NewLateBinding.LateGet(objWord, null, "Top", new object[] { }, null, null, null));
                    NewLateBinding.LateSet(objWord, null, "WindowState", new object[] { 0 }, null, null);
                    NewLateBinding.LateSet(objWord, null, "Top", new object[] { -3000 }, null, null);  //-3000 is a dummy value; just had to have something here
                    // Word is made visible and activated because CheckSpelling and CheckGrammar
                    // open Word's own dialogs, which the user works through before the call
                    // returns.
                    NewLateBinding.LateSet(objWord, null, "Visible", new object[] { true }, null, null);
                    NewLateBinding.LateCall(objWord, null, "Activate", new object[] { }, null, null, null, true);

                    // The text travels into Word through the clipboard and comes back the same
                    // way, so whatever the user had on the clipboard is replaced.
                    Clipboard.SetDataObject(TextBoxToCheck.Text);

                    // doc2 is a second reference to the same added document; it is used for every
                    // document call below.
                    object doc2 = doc;
                    // Pastes the clipboard text into the document's whole content range of the
                    // blank document added above.
                    NewLateBinding.LateCall(NewLateBinding.LateGet(doc2, null, "Content", new object[] { }, null, null, null), null, "Paste", new object[] { }, null, null, null, true);
                    NewLateBinding.LateCall(doc2, null, "Activate", new object[] { }, null, null, null, true);
                    // runSpellCheck true runs only the spelling check; false runs the grammar
                    // check instead.
                    if (runSpellCheck)
                        NewLateBinding.LateCall(doc2, null, "CheckSpelling", new object[] { }, null, null, null, true);
                    else
                        NewLateBinding.LateCall(doc2, null, "CheckGrammar", new object[] { }, null, null, null, true);

                    // After the dialogs close, the whole document content, including the user's
                    // corrections, is copied back to the clipboard.
                    NewLateBinding.LateCall(NewLateBinding.LateGet(doc2, null, "Content", new object[] { }, null, null, null), null, "Copy", new object[] { }, null, null, null, true);
                    // Only applied when the clipboard holds text. Word content ends with a
                    // paragraph mark, so TrimEnd strips it together with any trailing line breaks;
                    // "helo" comes back as "hello" rather than "hello" followed by a carriage
                    // return.
                    if (Clipboard.ContainsText())
                        TextBoxToCheck.Text = Clipboard.GetText().TrimEnd('\r', '\n');

                    // Marking the scratch document as saved lets Close run without Word asking
                    // whether to save it.
                    NewLateBinding.LateSet(doc2, null, "Saved", new object[] { true }, null, null);
                    NewLateBinding.LateCall(doc2, null, "Close", new object[] { }, null, null, null, true);
                    doc2 = null;
                    doc = null;

                    // The window is hidden and its original Top restored before Quit, so the saved
                    // position is what Word keeps for its next start.
                    NewLateBinding.LateSet(objWord, null, "Visible", new object[] { false }, null, null);
                    NewLateBinding.LateSet(objWord, null, "Top", new object[] { appTops }, null, null);
                    NewLateBinding.LateCall(objWord, null, "Quit", new object[] { }, null, null, null, true);
                    // Only the local reference is dropped here; unlike the other methods, no
                    // explicit COM release or garbage collection follows.
                    objWord = null;
                }
            }
        }

        //============================================================================================================================
        internal static string ReadTextFromDocument(string filePath, string textToFind = "")
        // Open the passed-in document in Word, retrieve the words and then close the document.
        // Use the textToFind to locate only the lines with that phrase; used for owner and manager names.
        {
            // Same Err and doLoopToLine pattern: an exception after the assignment below is
            // caught, and the method then returns null.
            int doLoopToLine = 0;
            string myResult = null;
            //If there are any errors, skip the rest of the routine
            try
            {
                // Stays "" when Word is unavailable, so the caller gets an empty string in that
                // case and null only after an exception.
                string filetext = "";
                ProjectData.ClearProjectError();
                doLoopToLine = -2;
                int i;
                if (InitializeWordTalker(false) == true)
                {
                    // Create instance; trap for any errors.
                    object Word = null;
                    // A new Word instance is started for every call; it is quit at the end of this
                    // block.
                    Word = Interaction.CreateObject("word.application", "");
                    // Screen updating is turned off while the document is processed and turned
                    // back on just before Quit.
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(Word, null, "Application", new object[] { }, null, null, null), null, "ScreenUpdating", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);

                    //Add new document using filePath value passed-in
                    object objNewDoc = null;
                    object documents = NewLateBinding.LateGet(Word, null, "Documents", new object[] { }, null, null, null);
                    object[] addArgs = new object[] { filePath };
                    // copyBack marks which arguments late binding may write back into the local
                    // variables, in the way a by-reference parameter would; only the first entry
                    // is true, so only filePath can change.
                    bool[] copyBack = new bool[] { true };
                    // Documents.Add takes filePath as the template, so Word creates a new, unsaved
                    // document based on that file, and the file on disk is not edited.
                    object addedDoc = NewLateBinding.LateGet(documents, null, "Add", addArgs, null, null, copyBack);
                    if (copyBack[0]) { filePath = (string) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(addArgs[0]), typeof(string)); }
                    objNewDoc = addedDoc;

                    // Hide Word app
                    NewLateBinding.LateSet(Word, null, "WindowState", new object[] { 0 }, null, null);
                    // The window is shifted and hidden only after the document exists, while
                    // screen updating is already off.
                    NewLateBinding.LateSet(Word, null, "Top", new object[] { -3000 }, null, null);
                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(Word, null, "Application", new object[] { }, null, null, null), null, "Visible", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);

                    // Number of tables in the new document, read before any of them is converted.
                    int maxTables = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateGet(objNewDoc, null, "Tables", new object[] { }, null, null, null), null, "Count", new object[] { }, null, null, null));
                    // Walks from the last table to the first. Converting a table turns it into
                    // text and removes it from the Tables collection, so counting down keeps index
                    // i pointing at a table that has not been converted yet; with three tables the
                    // order is 3, 2, 1.
                    for (i = maxTables; i >= 1; i = checked(i - 1))
                    {
                        //Convert tables to text - throws error when trying to get words in tables in Access.
                        object[] tableArgs = new object[] { i };
                        copyBack = new bool[] { true };
                        object table = NewLateBinding.LateGet(objNewDoc, null, "Tables", tableArgs, null, null, copyBack);
                        // i is passed by reference through copyBack, so the loop counter is
                        // refreshed from whatever the late-bound call left in tableArgs.
                        if (copyBack[0]) { i = (int) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(tableArgs[0]), typeof(int)); }
                        // Cells are joined with a single space; the second argument also converts
                        // tables nested inside this one.
                        NewLateBinding.LateCall(table, null, "ConvertToText", new object[] { " ", true }, null, null, null, true);
                    }

                    // The whole document text, with tables already flattened; Word separates
                    // paragraphs with carriage returns.
                    filetext = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(objNewDoc, null, "Content", new object[] { }, null, null, null), null, "Text", new object[] { }, null, null, null));

                    //Look for textToFind on line and select that line only
                    if (filetext.Length > 0 & textToFind.Length > 0 && filetext.ToLower().Contains(textToFind.ToLower()))
                    {
                        // Without a textToFind, or when the document does not contain it in any
                        // letter case, this block is skipped and the whole document text is
                        // returned unchanged.
                        string workText = filetext;
                        // Collects one phrase per occurrence of textToFind, in document order.
                        ArrayList tempNames = new ArrayList();
                        string finalNames = "";

                        // Each pass finds the next occurrence in workText, copies a phrase
                        // starting there, and then cuts workText down to the text after that
                        // phrase.
                        while (workText.Length > 0)
                        {
                            // Both sides are lowered, so the search ignores letter case; startPos
                            // is then used as an index into the original workText.
                            int startPos = workText.ToLower().IndexOf(textToFind.ToLower());
                            if (startPos > -1)
                            {
                                // tstText starts exactly at the match, so every phrase begins with
                                // the searched text itself.
                                string tstText = workText.Substring(startPos);

                                string oneName = "";
                                int spCount = 0;
                                int j = 0;
                                // This was changed to look for words only ending in a space.  This will allow pNotes that have commas
                                // to be returned in the list to MDaemon.
                                for (j = 0; j <= tstText.Length - 1; j++)
                                {
                                    // Copies one character at a time so the spaces can be counted
                                    // as they pass.
                                    string chkText = tstText.Substring(j, 1);
                                    // MDaemon does not like commas in the ework table nor on the TO: list.. This attempts to get only the assignments.
                                    if (chkText.CompareTo(" ") == 0)
                                    {
                                        // Copying stops at the fifth space, so a phrase holds the
                                        // found text plus up to four more space-separated words;
                                        // commas and line breaks are copied through unchanged.
                                        spCount = checked(spCount + 1);
                                        if (spCount == 5)
                                        {
                                            // Example: from "Owner: Ann Lee, Bob Roe Sr" the break
                                            // comes at the space after "Roe", giving "Owner: Ann
                                            // Lee, Bob Roe"; the fifth space itself is never
                                            // appended.
                                            break;
                                        }
                                    }
                                    oneName += chkText;
                                }
                                // Trimming removes any leading or trailing whitespace that was
                                // copied, including line breaks at the end of the phrase.
                                oneName = oneName.Trim();

                                if (oneName.Length > 0)
                                {
                                    tempNames.Add(oneName);
                                    // Moves past the phrase just taken: with startPos 10 and a
                                    // 22-character phrase, workText continues from index 32. When
                                    // nothing is left after the phrase, the loop ends.
                                    if (workText.Length > checked(oneName.Length + startPos))
                                    {
                                        workText = workText.Substring(checked(oneName.Length + startPos));
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // No further occurrence exists, so scanning stops.
                                break;
                            }
                        }

                        // When no phrase was collected the result becomes empty rather than the
                        // full document text.
                        if (tempNames.Count > 0)
                        {
                            IEnumerator enumerator = default;
                            try
                            {
                                enumerator = tempNames.GetEnumerator();
                                while (enumerator.MoveNext())
                                {
                                    string currentName = Conversions.ToString(enumerator.Current);

                                    currentName = currentName.Trim();
                                    if (currentName.Length > 0)
                                    {
                                        // Every non-empty phrase is followed by ", ", so the
                                        // joined text always ends with a trailing comma and space.
                                        finalNames = finalNames + currentName + ", ";
                                    }
                                }
                            }
                            finally
                            {
                                if (enumerator is IDisposable)
                                {
                                    (enumerator as IDisposable).Dispose();
                                }
                            }
                            // Trim leaves the last ", " as ",", and TrimEnd below removes it:
                            // ["Owner: Ann", "Owner: Bob"] becomes "Owner: Ann, Owner: Bob".
                            finalNames = finalNames.Trim();
                            filetext = finalNames.TrimStart(',');
                            filetext = filetext.TrimEnd(',');
                            // A phrase that ends in its own comma joins as "Ann,, Bob", and this
                            // turns it into "Ann, Bob"; the two passes reduce runs of up to four
                            // commas to a single comma.
                            filetext = filetext.Replace(",,", ",");  // Just in case the user put more than the allowed number of commas on these lines.
                            filetext = filetext.Replace(",,", ",");
                        }
                        else
                        {
                            filetext = "";
                        }
                        // The list is emptied once its text has been built.
                        tempNames.Clear();
                    }

                    // Closes the new document without saving, so the table conversions never reach
                    // any file.
                    NewLateBinding.LateCall(objNewDoc, null, "Close", new object[] { false }, null, null, null, true);
                    objNewDoc = null;

                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(Word, null, "Application", new object[] { }, null, null, null), null, "ScreenUpdating", new object[] { true }, null, null, OptimisticSet: false, RValueBase: true);
                    // Top is set back to 0 before Quit, not to a value saved earlier.
                    NewLateBinding.LateSet(Word, null, "Top", new object[] { 0 }, null, null);
                    NewLateBinding.LateCall(Word, null, "Quit", new object[] { }, null, null, null, true);
                    if (Word != null)
                    {
                        // Releases the COM wrapper after Quit, and the collection that follows
                        // cleans up released wrappers right away.
                        if (System.Runtime.InteropServices.Marshal.IsComObject(Word)) System.Runtime.InteropServices.Marshal.ReleaseComObject(Word);
                        GC.Collect();
                    }
                }
                // Holds the full text, the joined phrases, or "" depending on the branches above.
                myResult = filetext;
            }
            // Some type of error load from Word; abort processing and don't use Word
            catch (Exception excep) when (excep != null && doLoopToLine != 0)
            {
                ProjectData.SetProjectError(excep);
            }
            return myResult;
        }

        //============================================================================================================================
        internal static bool ConvertRTFDocToWord(string rtfFilePath, string docFilePath, string printSettings = "", int pgOrientation = 0)
        {
            // Opens rtfFilePath in Word, applies the page orientation and optional margins, and
            // saves the document to docFilePath in a format chosen by the target name. It deletes
            // the RTF when the target exists afterwards and returns whether that target exists.
            // The doLoopToLine guard works as in the other methods, and a caught exception returns
            // false.
            int doLoopToLine = 0;
            bool fileCreated = false;

            //If there are any errors, skip the rest of the routine
            try
            {
                ProjectData.ClearProjectError();
                doLoopToLine = -2;

                object myDoc = null;
                // Records whether this method started Word, so that a Word session the user
                // already had open is never quit.
                bool wordCreated = false;
                // Check to see if word is active; if not, create it.
                object oApp = null;
                try
                {
                    // GetObject with no path attaches to a running Word instance; it throws when
                    // none is running, and that is turned into null here.
                    oApp = Interaction.GetObject(null, "word.Application");
                }
                catch (Exception)
                {
                    oApp = null;
                }
                if (oApp == null)
                {
                    // No running instance was found, so one is started and will be quit at the
                    // end.
                    oApp = Interaction.CreateObject("word.application", "");
                    wordCreated = true;
                }

                // Open the RTF source file and prepare to save it
                if (oApp != null)
                {
                    object documents = NewLateBinding.LateGet(oApp, null, "Documents", new object[] { }, null, null, null);
                    // Only FileName carries data; the other arguments ask Word for no conversion
                    // prompt, a writable document and no recent-files entry.
                    object[] openArgs = new object[] { rtfFilePath          // FileName
                                             , false               // ConfirmConversions
                                             , false               // ReadOnly
                                             , false               // AddToRecentFiles
                                             , ""                  // PasswordDocument
                                             , ""                  // PasswordTemplate
                                             , false               // Revert
                                             , ""                  // WritePasswordDocument
                                             , ""                  // WritePasswordTemplate
                                             , 0                   // Format
                                             , ""                  // XMLTransform
                                          };
                    string[] argNames = new string[] { "FileName"
                                                  , "ConfirmConversions"
                                                  , "ReadOnly"
                                                  , "AddToRecentFiles"
                                                  , "PasswordDocument"
                                                  , "PasswordTemplate"
                                                  , "Revert"
                                                  , "WritePasswordDocument"
                                                  , "WritePasswordTemplate"
                                                  , "Format"
                                                  , "XMLTransform"
                                                 };
                    // One entry for each of the eleven arguments; only FileName may be written
                    // back.
                    bool[] copyBack = new bool[] { true, false, false, false, false, false, false, false, false, false, false };
                    object openedDoc = NewLateBinding.LateGet(documents, null, "Open", openArgs, argNames, null, copyBack);
                    if (copyBack[0]) { rtfFilePath = (string) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(openArgs[0]), typeof(string)); }
                    myDoc = openedDoc;
                    if ((myDoc != null))
                    {
                        // Set the page orientation and if the passed-in printSettings variable contains data, set the margins.
                        NewLateBinding.LateSetComplex(NewLateBinding.LateGet(myDoc, null, "PageSetup", new object[] { }, null, null, null), null, "Orientation", new object[] { pgOrientation }, null, null, OptimisticSet: false, RValueBase: true);
                        // printSettings is expected as four '|'-separated numbers in the order
                        // right, left, top, bottom; an empty string leaves the margins alone.
                        if (printSettings.Length > 0)
                        {
                            object[] pSettings = printSettings.Split('|');
                            if ((pSettings != null))
                            {
                                // Any other number of parts leaves the margins unchanged; a part
                                // that is not a number makes Conversions.ToInteger throw, and the
                                // outer catch then returns false.
                                if (pSettings.Length == 4)
                                {
                                    // The Word margins are settable in POINTS (72 per INCH).  When the printSettings variable was built,
                                    // each number saved is [inches] X 100.  In order to apply these values to Word's page setup margins,
                                    // the value should be divided by 100 to get the margins in inches, and then multiplied by 72 to
                                    // set the margin in POINTS.
                                    double topm = Conversions.ToInteger(pSettings[2]) / 100D;
                                    // The D suffix makes this a floating-point division; "75"
                                    // becomes 0.75, whereas integer division would give 0.
                                    double botm = Conversions.ToInteger(pSettings[3]) / 100D;
                                    double leftm = Conversions.ToInteger(pSettings[1]) / 100D;
                                    // Worked example for "100|75|50|125": right 1.00 in gives 72
                                    // pt, left 0.75 gives 54 pt, top 0.50 gives 36 pt, and bottom
                                    // 1.25 gives 90 pt.
                                    double rightm = Conversions.ToInteger(pSettings[0]) / 100D;
                                    object objPgSetup = NewLateBinding.LateGet(myDoc, null, "PageSetup", new object[] { }, null, null, null);
                                    // Top Margin
                                    NewLateBinding.LateSetComplex(objPgSetup, null, "TopMargin", new object[] { topm * 72D }, null, null, OptimisticSet: false, RValueBase: true);
                                    // Bottom Margin
                                    NewLateBinding.LateSetComplex(objPgSetup, null, "BottomMargin", new object[] { botm * 72D }, null, null, OptimisticSet: false, RValueBase: true);
                                    // Left Margin
                                    NewLateBinding.LateSetComplex(objPgSetup, null, "LeftMargin", new object[] { leftm * 72D }, null, null, OptimisticSet: false, RValueBase: true);
                                    // Right Margin
                                    NewLateBinding.LateSetComplex(objPgSetup, null, "RightMargin", new object[] { rightm * 72D }, null, null, OptimisticSet: false, RValueBase: true);
                                    // Release Word.
                                    objPgSetup = null;
                                }
                                // Done with the parsed parts once the margins have been applied.
                                pSettings = null;
                            }
                        }

                        // Set the output document type: doc=12 or pdf=17
                        if (docFilePath.ToLower().Contains(".doc"))
                        {
                            // The branch test uses Contains rather than EndsWith, so targets
                            // ending in .doc, .docx or .docm all come here and are saved with
                            // FileFormat 12; the PDF branch below needs a name ending in .pdf.
                            object[] saveArgs = new object[] { docFilePath     // FileName
                                                     , 12             // FileFormat
                                                     , false          // LockComments
                                                     , ""             // Password
                                                     , false          // AddToRecentFiles
                                                     , false          // SaveNativePictureFormat
                                                     , false          // SaveFormsData
                                                     , false          // SaveAsAOCELetter
                                                     , 15             // CompatibilityMode
                                               };
                            // Names for the arguments of the save call, given in the same order as
                            // saveArgs.
                            argNames = new string[] { "FileName"
                                                , "FileFormat"
                                                , "LockComments"
                                                , "Password"
                                                , "AddToRecentFiles"
                                                , "SaveNativePictureFormat"
                                                , "SaveFormsData"
                                                , "SaveAsAOCELetter"
                                                , "CompatibilityMode"
                                                };
                            copyBack = new bool[] { true, false, false, false, false, false, false, false, false };
                            // SaveAs2 takes named arguments, so each value in saveArgs is matched
                            // to Word's parameter by the name at the same index.
                            NewLateBinding.LateCall(myDoc, null, "SaveAs2", saveArgs, argNames, null, copyBack, true);
                            if (copyBack[0]) { docFilePath = (string) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(saveArgs[0]), typeof(string)); }
                        }
                        else if (docFilePath.ToLower().EndsWith(".pdf"))
                        {
                            // Same save call as above, but with FileFormat 17 so Word writes a PDF
                            // to docFilePath.
                            object[] saveArgs = new object[] { docFilePath     // FileName
                                                     , 17             // FileFormat
                                                     , false          // LockComments
                                                     , ""             // Password
                                                     , false          // AddToRecentFiles
                                                     , false          // SaveNativePictureFormat
                                                     , false          // SaveFormsData
                                                     , false          // SaveAsAOCELetter
                                                     , 15             // CompatibilityMode
			                                                 };

                            argNames = new string[] { "FileName"
                                                , "FileFormat"
                                                , "LockComments"
                                                , "Password"
                                                , "AddToRecentFiles"
                                                , "SaveNativePictureFormat"
                                                , "SaveFormsData"
                                                , "SaveAsAOCELetter"
                                                , "CompatibilityMode"
                                                };
                            copyBack = new bool[] { true, false, false, false, false, false, false, false, false };
                            NewLateBinding.LateCall(myDoc, null, "SaveAs2", saveArgs, argNames, null, copyBack, true);
                            if (copyBack[0]) { docFilePath = (string) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(saveArgs[0]), typeof(string)); }
                        }
                        // The document is closed whichever save branch ran, including when the
                        // name matched neither branch and nothing was saved.
                        NewLateBinding.LateCall(myDoc, null, "Close", new object[] { }, null, null, null, true);
                    }
                }
                // Success if the save file exists.
                bool myResult = File.Exists(docFilePath);
                // Success is judged only by the target file existing after the save step; when it
                // does, the source RTF is deleted, so callers must not rely on rtfFilePath
                // afterwards.
                if (myResult == true)
                {
                    // Delete the rtf source file
                    if (File.Exists(rtfFilePath) == true)
                    {
                        File.Delete(rtfFilePath);
                    }
                }

                // Release the Word definition and exit.
                if (myDoc != null)
                {
                    // Releases the document's COM wrapper before Word itself is dealt with.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(myDoc)) System.Runtime.InteropServices.Marshal.ReleaseComObject(myDoc);
                    myDoc = null;
                }
                // Quits Word only when this method started it.
                if (wordCreated == true && oApp != null)
                {
                    NewLateBinding.LateCall(oApp, null, "Quit", new object[] { }, null, null, null, true);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(oApp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(oApp);
                    GC.Collect();
                }
                // Becomes the return value; an exception caught below leaves it false.
                fileCreated = myResult;
            }
            // Some type of error load from Word; abort processing and don't use Word
            catch (Exception excep) when (excep != null && doLoopToLine != 0)
            {
                ProjectData.SetProjectError(excep);
            }
            return fileCreated;
        }

        //============================================================================================================================
        // Process a word document passed-in, replace image and text markers with passed-in picture files and text values.
        // Image markers are [[field name]] of type FLDTYPE_IMAGE
        // Text markers are [[field name]] of the other types
        internal static bool UpdateWordDocumentWithData(string docFilePath, ref DataTable dtTbl, string mergeFldNames, string mergeFldTypes, ArrayList stdTagList, ArrayList tagValList, bool saveAsPDF = false)
        {
            // Same Err and doLoopToLine pattern as the other methods; an exception after the
            // assignment below is caught, and the method then returns false.
            int doLoopToLine = 0;
            bool fileSaved = false;
            //If there are any errors, skip the rest of the routine
            try
            {
                ProjectData.ClearProjectError();
                doLoopToLine = -2;

                string mergeBegMarker = "[[";
                string mergeEndMarker = "]]";
                // Each '|' list is split twice: fieldNames keeps the raw column names used to read
                // each DataRow, while txtReplace becomes the [[name]] markers searched for in the
                // document. All four arrays are indexed by the same i, so mergeFldTypes needs at
                // least as many parts as mergeFldNames.
                string[] fieldNames = mergeFldNames.Split('|');
                string[] txtReplace = mergeFldNames.Split('|');
                // fieldTypes keeps the raw type names for the image test, while picSizes is
                // rewritten below into format strings.
                string[] fieldTypes = mergeFldTypes.Split('|');
                string[] picSizes = mergeFldTypes.Split('|');
                int i = 0;
                // g counts every table row, including skipped ones, and is shown in the progress
                // message.
                int g = 0;
                // Set only when this method starts Word, so a user's running Word session is not
                // quit at the end.
                bool doQuit = false;
                object newDoc = null;

                // Check to see if word is active; if not, create it.
                object oApp = null;
                try
                {
                    // Attaches to a running Word if there is one; the resulting exception is
                    // turned into null when none is running.
                    oApp = Interaction.GetObject(null, "word.Application");
                }
                catch (Exception)
                {
                    oApp = null;
                }
                if (oApp == null)
                {
                    oApp = Interaction.CreateObject("word.application", "");
                    doQuit = true;
                }

                // Put the begin/ending markers on the field names passed in.
                int arrayCt = txtReplace.GetUpperBound(0);
                // Wraps each name in the markers, so "Amount|Due" becomes "[[Amount]]" and
                // "[[Due]]".
                for (i = 0; i <= arrayCt; i = checked(i + 1))
                {
                    txtReplace[i] = mergeBegMarker + txtReplace[i] + mergeEndMarker;
                }

                // Convert field types to .NET string formatting strings
                arrayCt = picSizes.GetUpperBound(0);
                for (i = 0; i <= arrayCt; i = checked(i + 1))
                {
                    // The switch matches exactly, with letter case mattering: NUMERIC and DECIMAL
                    // become "n2", INT and BIGINT become "n0", DATE and DATETIME become short date
                    // "d", and TIME becomes short time "t". Anything else, including the image
                    // type, gets no format string, so its value is written as plain ToString.
                    switch (picSizes[i])
                    {
                        case "NUMERIC":
                        case "DECIMAL":
                            {
                                picSizes[i] = "n2";
                                break;
                            }
                        case "INT":
                        case "BIGINT":
                            {
                                picSizes[i] = "n0";
                                break;
                            }
                        case "DATE":
                        case "DATETIME":
                            {
                                picSizes[i] = "d";
                                break;
                            }
                        case "TIME":
                            {
                                picSizes[i] = "t";
                                break;
                            }
                        default:
                            {
                                picSizes[i] = "";
                                break;
                            }
                    }
                }

                if (oApp != null)
                {
                    object documents = NewLateBinding.LateGet(oApp, null, "Documents", new object[] { }, null, null, null);
                    // The document is opened for editing in place, unlike ReadTextFromDocument,
                    // which works on a new copy.
                    object[] openArgs = new object[] { docFilePath          // FileName
                                                     , false      // ConfirmConversions
                                                     , false      // ReadOnly
                                                     , false      // AddToRecentFiles
                                                     , ""         // PasswordDocument
                                                     , ""         // PasswordTemplate
                                                     , false      // Revert
                                                     , ""         // WritePasswordDocument
                                                     , ""         // WritePasswordTemplate
                                                     , 0          // Format
                                                     , ""         // XMLTransform
                                                   };
                    string[] argNames = new string[] { "FileName"
                                                         , "ConfirmConversions"
                                                         , "ReadOnly"
                                                         , "AddToRecentFiles"
                                                         , "PasswordDocument"
                                                         , "PasswordTemplate"
                                                         , "Revert"
                                                         , "WritePasswordDocument"
                                                         , "WritePasswordTemplate"
                                                         , "Format"
                                                         , "XMLTransform"
                                                        };
                    // Only FileName can be written back; the rest of the eleven arguments are
                    // passed one way.
                    bool[] copyBack = new bool[] { true, false, false, false, false, false, false, false, false, false, false };
                    object openedDoc = NewLateBinding.LateGet(documents, null, "Open", openArgs, argNames, null, copyBack);
                    if (copyBack[0]) { docFilePath = (string) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(openArgs[0]), typeof(string)); }
                    newDoc = openedDoc;
                    // When the file could not be opened, no replacement or save takes place, but
                    // the method still reports true below.
                    if ((newDoc != null))
                    {
                        // Loop thru dtTbl and update the document with the values of each row.
                        // Each replacement values is brought in as a string and then replaced, or if an Image, then loaded into the
                        // document.
                        if (dtTbl != null)
                        {
                            IEnumerator enumerator = default;
                            try
                            {
                                // Rows are visited in table order, and every row's values are
                                // applied to this one open document.
                                enumerator = dtTbl.Rows.GetEnumerator();
                                while (enumerator.MoveNext())
                                {
                                    DataRow dr = (DataRow)enumerator.Current;
                                    // Incremented before the sentinel test, so skipped rows still
                                    // advance the number shown to the user.
                                    g = checked(g + 1);
                                    // Rows whose first column reads as the sentinel are passed
                                    // over without touching the document.
                                    if (dr[0].ToString() != _noData)
                                    {
                                        gWait.ShowProgressBar("Please wait... updating document " + g + "...");
                                        // The upper bound comes from fieldNames, so fieldTypes,
                                        // picSizes and txtReplace must each reach at least this
                                        // index.
                                        int loopCount = fieldNames.GetUpperBound(0);
                                        for (i = 0; i <= loopCount; i = checked(i + 1))
                                        {
                                            string repText = "";
                                            string dataFile = "";
                                            // Field is an Image data-type.
                                            if (fieldTypes[i].ToUpper() == mData.FLDTYPE_IMAGE)
                                            {
                                                // Get the image file stored in the database and locate its place in the document.
                                                if (dr[fieldNames[i]] != System.DBNull.Value)
                                                {
                                                    // An image cell must hold a byte array; any other
                                                    // non-null type makes this cast throw, which ends
                                                    // the whole merge through the outer catch with a
                                                    // false result.
                                                    byte[] dataToConvert = (byte[])dr[fieldNames[i]];
                                                    // For this document; the picture data could be null; if so, leave text alone for this iteration.
                                                    if (dataToConvert != null && dataToConvert.Length > 0)
                                                    {
                                                        // The bytes are written to a temporary file because
                                                        // AddPicture takes a file name, not raw data.
                                                        dataFile = gFiles.CreateTempDirTempFile(".bmp");
                                                        File.WriteAllBytes(dataFile, dataToConvert);
                                                        dataToConvert = null;
                                                        if (File.Exists(dataFile) == true)
                                                        {
                                                            object range = NewLateBinding.LateGet(newDoc, null, "Range", new object[] { }, null, null, null);
                                                            NewLateBinding.LateCall(NewLateBinding.LateGet(range, null, "Find", new object[] { }, null, null, null), null, "ClearFormatting", new object[] { }, null, null, null, true);
                                                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(range, null, "Find", new object[] { }, null, null, null), null, "Text", new object[] { txtReplace[i] }, null, null, OptimisticSet: false, RValueBase: true);
                                                            // Execute returns true only when the marker text is
                                                            // found in the document.
                                                            if (Conversions.ToBoolean(NewLateBinding.LateGet(NewLateBinding.LateGet(range, null, "Find", new object[] { }, null, null, null), null, "Execute", new object[] { }, null, null, null)))
                                                            {
                                                                NewLateBinding.LateCall(range, null, "MoveRight", new object[] { }, null, null, null, true);
                                                                NewLateBinding.LateCall(NewLateBinding.LateGet(NewLateBinding.LateGet(range, null, "Find", new object[] { }, null, null, null), null, "Range", new object[] { }, null, null, null), null, "Select", new object[] { }, null, null, null, true);
                                                                object shapes = NewLateBinding.LateGet(range, null, "InlineShapes", new object[] { }, null, null, null);
                                                                // LinkToFile false with SaveWithDocument true embeds
                                                                // a copy of the picture, so the document does not
                                                                // depend on the temporary file afterwards.
                                                                object[] pictureArgs = new object[] { dataFile // FileName
                                                                                                , false     // LinkToFile
                                                                                                , true      // SaveWithDocument
                                                                                               };
                                                                argNames = new string[] { "FileName"
                                                                                          , "LinkToFile"
                                                                                          , "SaveWithDocument"
                                                                                        };
                                                                copyBack = new bool[] { true, false, false };
                                                                NewLateBinding.LateCall(shapes, null, "AddPicture", pictureArgs, argNames, null, copyBack, true);
                                                                // The file name can be written back through
                                                                // copyBack, like the other late-bound by-reference
                                                                // arguments.
                                                                if (copyBack[0]) { dataFile = (string) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(pictureArgs[0]), typeof(string)); }
                                                            }
                                                            range = null;
                                                        }

                                                        // repText stays empty for image fields, so the text
                                                        // replacement that follows for every field deletes
                                                        // the [[marker]] text itself. The same happens when
                                                        // the image cell is DBNull or empty.
                                                        repText = "";
                                                        dataFile = "";
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                dataFile = "";
                                                // A DataRow returns DBNull.Value rather than null
                                                // for a missing value, so this test passes for it.
                                                // Formatting DBNull produces an empty string, so an
                                                // empty database value blanks its marker.
                                                if (dr[fieldNames[i]] != null)
                                                {
                                                    if (picSizes[i].Length > 0)
                                                    {
                                                        // Builds a format item such as "{0:n2}"; 1234.5 is
                                                        // then written as "1,234.50" under a culture that
                                                        // groups thousands with commas.
                                                        repText = string.Format("{0:" + picSizes[i] + "}", dr[fieldNames[i]]);
                                                    }
                                                    else
                                                    {
                                                        repText = dr[fieldNames[i]].ToString();
                                                    }
                                                }
                                            }
                                            // Prevent 'UI has memory write violation' error; copy/paste big items through clipboard.
                                            if (repText.Length >= 255)
                                            {
                                                // Long values go through the clipboard: in Word's
                                                // replacement syntax ^c inserts the clipboard
                                                // contents, so the marker receives the full text.
                                                // This replaces whatever the user had on the
                                                // clipboard.
                                                Clipboard.SetText(repText);
                                                repText = "^c";
                                            }
                                            // A fresh Find is taken from the whole document range
                                            // for each field, and every matching option is then
                                            // set explicitly. This gives a plain,
                                            // case-insensitive, non-wildcard search that runs
                                            // forward.
                                            object objFindRep = NewLateBinding.LateGet(NewLateBinding.LateGet(newDoc, null, "Range", new object[] { }, null, null, null), null, "Find", new object[] { }, null, null, null);
                                            NewLateBinding.LateSetComplex(objFindRep, null, "Text", new object[] { txtReplace[i] }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(objFindRep, null, "Replacement", new object[] { }, null, null, null), null, "Text", new object[] { repText }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep, null, "Forward", new object[] { true }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep, null, "Wrap", new object[] { 1 }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep, null, "Format", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep, null, "MatchCase", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep, null, "MatchWholeWord", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep, null, "MatchWildcards", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep, null, "MatchSoundsLike", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep, null, "MatchAllWordForms", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);
                                            // Execute is given only the named Replace argument;
                                            // the search text, replacement text and options all
                                            // come from the properties set just above.
                                            NewLateBinding.LateCall(objFindRep, null, "Execute", new object[] { 2 }, new string[] { "Replace" }, null, null, true);
                                            objFindRep = null;
                                        }
                                        // stdTagList and tagValList are read as parallel lists, so
                                        // tagValList needs at least as many entries as stdTagList.
                                        int docTagCt = checked(stdTagList.Count - 1);
                                        for (i = 0; i <= docTagCt; i = checked(i + 1))
                                        {
                                            string repText = "";
                                            // A tag beginning with "[[Image" takes its matching
                                            // value as a picture file path; an empty path or a
                                            // missing file inserts nothing, and the tag is still
                                            // removed below.
                                            if (stdTagList[i].ToString().StartsWith("[[Image"))
                                            {
                                                string imgFile = tagValList[i].ToString();
                                                // The picture is inserted only when the path is
                                                // non-empty and the file exists.
                                                if (imgFile.Length > 0 && File.Exists(imgFile) == true)
                                                {
                                                    object objFindRep = NewLateBinding.LateGet(newDoc, null, "Range", new object[] { }, null, null, null);
                                                    NewLateBinding.LateCall(NewLateBinding.LateGet(objFindRep, null, "Find", new object[] { }, null, null, null), null, "ClearFormatting", new object[] { }, null, null, null, true);
                                                    NewLateBinding.LateSetComplex(NewLateBinding.LateGet(objFindRep, null, "Find", new object[] { }, null, null, null), null, "Text", new object[] { stdTagList[i].ToString() }, null, null, OptimisticSet: false, RValueBase: true);
                                                    if (Conversions.ToBoolean(NewLateBinding.LateGet(NewLateBinding.LateGet(objFindRep, null, "Find", new object[] { }, null, null, null), null, "Execute", new object[] { }, null, null, null)))
                                                    {
                                                        NewLateBinding.LateCall(objFindRep, null, "MoveRight", new object[] { }, null, null, null, true);
                                                        NewLateBinding.LateCall(NewLateBinding.LateGet(NewLateBinding.LateGet(objFindRep, null, "Find", new object[] { }, null, null, null), null, "Range", new object[] { }, null, null, null), null, "Select", new object[] { }, null, null, null, true);
                                                        object shapes = NewLateBinding.LateGet(objFindRep, null, "InlineShapes", new object[] { }, null, null, null);
                                                        object[] pictureArgs = new object[] { imgFile  // FileName
                                                                                         , false     // LinkToFile
                                                                                         , true      // SaveWithDocument
                                                                                        };
                                                        argNames = new string[] { "FileName"
                                                                                  , "LinkToFile"
                                                                                  , "SaveWithDocument"
                                                                                };
                                                        copyBack = new bool[] { true, false, false };
                                                        // Embeds the picture at the found tag, using the
                                                        // same LinkToFile and SaveWithDocument settings as
                                                        // the database images above.
                                                        NewLateBinding.LateCall(shapes, null, "AddPicture", pictureArgs, argNames, null, copyBack, true);
                                                        if (copyBack[0]) { imgFile = (string) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(pictureArgs[0]), typeof(string)); }
                                                    }
                                                    objFindRep = null;
                                                    imgFile = "";
                                                    repText = "";
                                                }
                                            }
                                            else
                                            {
                                                // Any other non-empty tag is replaced by its value's
                                                // text.
                                                if (stdTagList[i].ToString().Length > 0)
                                                {
                                                    repText = tagValList[i].ToString();
                                                }
                                            }
                                            // Runs for every tag, so an image tag's text is
                                            // cleared after its picture has been inserted, just as
                                            // with the field markers.
                                            object objFindRep2 = NewLateBinding.LateGet(NewLateBinding.LateGet(newDoc, null, "Range", new object[] { }, null, null, null), null, "Find", new object[] { }, null, null, null);
                                            NewLateBinding.LateSetComplex(objFindRep2, null, "Text", new object[] { stdTagList[i].ToString() }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(NewLateBinding.LateGet(objFindRep2, null, "Replacement", new object[] { }, null, null, null), null, "Text", new object[] { repText }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep2, null, "Forward", new object[] { true }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep2, null, "Wrap", new object[] { 1 }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep2, null, "Format", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep2, null, "MatchCase", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep2, null, "MatchWholeWord", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep2, null, "MatchWildcards", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep2, null, "MatchSoundsLike", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);
                                            NewLateBinding.LateSetComplex(objFindRep2, null, "MatchAllWordForms", new object[] { false }, null, null, OptimisticSet: false, RValueBase: true);
                                            // The same replace call as for the field markers, this
                                            // time searching for the tag text exactly as it
                                            // appears in stdTagList.
                                            NewLateBinding.LateCall(objFindRep2, null, "Execute", new object[] { 2 }, new string[] { "Replace" }, null, null, true);
                                            objFindRep2 = null;
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                if (enumerator is IDisposable)
                                {
                                    (enumerator as IDisposable).Dispose();
                                }
                            }
                        }
                        // Check to see if the document should be saved as a workbook only or as .doc and .pdf
                        if (saveAsPDF == true)
                        {
                            // Swaps the extension after the last '.': C:\out\letter.docx becomes
                            // C:\out\letter.pdf. A path with no '.' makes Substring throw, and the
                            // outer catch then returns false.
                            docFilePath = docFilePath.Substring(0, docFilePath.LastIndexOf("."));
                            docFilePath += ".pdf";
                            // FileFormat 17 writes a PDF. In this branch only the PDF is written,
                            // and the merged edits are not saved back to the opened file.
                            object[] saveArgs = new object[] { docFilePath    // FileName
                                                     , 17             // FileFormat
                                                     , false          // LockComments
                                                     , ""             // Password
                                                     , false          // AddToRecentFiles
                                                     , false          // SaveNativePictureFormat
                                                     , false          // SaveFormsData
                                                     , false          // SaveAsAOCELetter
                                                     , 15             // CompatibilityMode
                                         };
                            argNames = new string[] { "FileName"
                                                 , "FileFormat"
                                                 , "LockComments"
                                                 , "Password"
                                                 , "AddToRecentFiles"
                                                 , "SaveNativePictureFormat"
                                                 , "SaveFormsData"
                                                 , "SaveAsAOCELetter"
                                                 , "CompatibilityMode"
                                                };
                            copyBack = new bool[] { true, false, false, false, false, false, false, false, false };
                            NewLateBinding.LateCall(newDoc, null, "SaveAs2", saveArgs, argNames, null, copyBack, true);
                            if (copyBack[0]) { docFilePath = (string) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(saveArgs[0]), typeof(string)); }
                        }
                        else
                        {
                            // Without PDF output, closing with SaveChanges writes the merged
                            // result back into the file opened from docFilePath, overwriting its
                            // marker version.
                            NewLateBinding.LateCall(newDoc, null, "Close", new object[] { true }, new string[] { "SaveChanges" }, null, null, true);
                        }
                    }
                }
                // True whenever execution gets this far, whether or not the document opened; only
                // an exception makes the method return false.
                bool myResult = true;

                if (newDoc != null)
                {
                    // The document reference is released in both save branches, including the PDF
                    // branch where the document was not closed.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(newDoc)) System.Runtime.InteropServices.Marshal.ReleaseComObject(newDoc);
                    newDoc = null;
                }

                // Quits Word only when this method started it.
                if (doQuit == true && oApp != null)
                {
                    NewLateBinding.LateCall(oApp, null, "Quit", new object[] { }, null, null, null, true);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(oApp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(oApp);
                    GC.Collect();
                }
                oApp = null;

                fieldNames = null;
                txtReplace = null;
                fieldTypes = null;
                picSizes = null;
                gWait.ShowProgressBar("");
                // Becomes the return value; an exception caught below leaves it false.
                fileSaved = myResult;
            }
            // Some type of error load from Word; abort processing and don't use Word
            catch (Exception excep) when (excep != null && doLoopToLine != 0)
            {
                ProjectData.SetProjectError(excep);
            }
            return fileSaved;
        }

    }
}
