/*
 * Stores licensing flags in static fields, keeps string values under HKEY_CURRENT_USER, and builds
 * and checks key codes tied to an application name. GenerateKeyCodes asks for a name and a count,
 * calls GenerateKeyCodeByName once per key, and copies the name/key lines to the clipboard.
 * GenerateKeyCodeByNameFromHTML does the same for a name embedded in markup. GenerateKeyCodeByName
 * turns each character of the normalised name into its character code and mixes those codes with
 * two-character pieces of a unique ID. It then lays the result out in dashed groups and runs
 * ValidateKeyCode on it, the same check a caller can run on an entered key.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
    internal sealed class gLicense
    {
        private static string _myName = "gAppLicense.";

        /// <summary>
        /// A relative path; the registry helpers in this class resolve every such path under
        /// HKEY_CURRENT_USER.
        /// </summary>
        internal static string _defaultPath = "Software\\Released Resources\\";

        private static bool _registrationChecked = true;

        private static bool _registrationIsValid = true;

        internal static bool _licenseRequired = false;

        private static bool _isTrialVersion = false;

        private static bool _isExpiredVersion = false;

        private static int _defaultLicenseDays = 3000;

        private static string _defaultProductMsg = "";

        private const string _appRegistered = "{555601070321E3378V667342348751336}";

        private const string _appCancelled = "{555601070321E3373V667342348751336}";


        /// <summary>
        /// Read-only view of the flag that RegisterLicense clears; IsExpiredVersion below works the
        /// same way.
        /// </summary>
        internal static bool IsTrialVersion => _isTrialVersion;

        internal static bool IsExpiredVersion => _isExpiredVersion;

        /// <summary>
        /// Every open, create and delete in WriteRegistry, ReadRegistry and DeleteRegistrySection
        /// goes through this hive.
        /// </summary>
        private static RegistryKey HKeyCurrentUser => Registry.CurrentUser;

        private static RegistryKey HKeyLocalMachine => Registry.LocalMachine;

        private static RegistryKey HKeyClassesRoot => Registry.ClassesRoot;

        internal static bool ValidateLicense(ref bool IsEvalVersion, ref bool IsExpiredVersion, string customAppName, int numOfDays, string productMsg, bool showMessages = true)
        {
            return true;
        }

        /// <summary>
        /// Builds or refreshes a three-part "first|last|expiry" string of OLE Automation day
        /// numbers. Example: if today is day 100 and numOfDays is 30, an empty lastKey gives
        /// "100|100|130". Passing "90|95|130" on day 100 gives "90|100|130", so only the middle
        /// part moves.
        /// </summary>
        private static string CreateUpdateDateKey(string lastKey, int numOfDays)
        {
            // The day number is formatted with the current culture, so the separator inside the
            // number can differ between machines.
            string result = DateTime.Today.ToOADate().ToString();
            string text = "";
            try
            {
                // An empty lastKey starts a new key whose first and last-used parts are both
                // today.
                if (lastKey.Length == 0)
                {
                    string arg = DateAndTime.DateAdd(DateInterval.Day, numOfDays, DateTime.Today).ToOADate().ToString();
                    text = result + "|" + result + "|" + arg;
                }
                else
                {
                    // A key with fewer than three parts leaves text empty, so the caller gets ""
                    // back rather than the old key.
                    string[] array = lastKey.Split(new char[1] { '|' });
                    if (array.GetUpperBound(0) > 1)
                    {
                        array[1] = result;
                        text = string.Join("|", array);
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception the incoming key is returned unchanged, so a caller never loses
                // a stored value because of a bad parse.
                ProjectData.SetProjectError(ex);
                text = lastKey;
                gLogs.WriteErrorLog("CreateUpdateDateKey:\r\n" + ex.Message + "\r\n" + ex.ToString(), RuntimeHelpers.GetObjectValue(true).ToString());
                ProjectData.ClearProjectError();
            }
            return text;
        }

        private static bool AskUserForLicenseKey(ref string licenseKey, string appName)
        {
            return true;
        }

        internal static bool PromptUserToEnterProductKey(string registryPath, string appName, string userPrompt, string regKey)
        {
            return true;
        }

        /// <summary>
        /// Clears both status flags and always reports success; IsTrialVersion and IsExpiredVersion
        /// read these flags.
        /// </summary>
        internal static bool RegisterLicense()
        {
            bool result = true;
            _isTrialVersion = false;
            _isExpiredVersion = false;
            return result;
        }

        /// <summary>
        /// Asks for an application name and a key count, generates that many keys, and puts one
        /// "NAME&lt;TAB&gt;KEY" line per key on the clipboard. Returns false only when an exception
        /// reaches the catch. Cancelling either prompt still returns true.
        /// </summary>
        internal static bool GenerateKeyCodes(string defAppName, bool showSuccessMsg = true)
        {
            bool result = true;
            int num = 0;
            string text = "";
            string text2 = "";
            string[] array = null;
            int num2 = 0;
            try
            {
                // InputBox returns an empty string on Cancel, which skips everything and leaves
                // result true.
                text = Interaction.InputBox("Please enter the name of the application that will use these key codes. This should be '_licenseAppName' defined in the Design.", "Enter Application Name", defAppName).ToString();
                if (text.Length > 0)
                {
                    // The name is normalised the same way GenerateKeyCodeByName and
                    // ValidateKeyCode normalise it, so the tab-prefixed name matches what
                    // validation later compares.
                    text = text.Replace(" ", "");
                    text = text.ToUpper();
                    // Loops only so that a non-numeric count can be asked for again; every other
                    // path breaks out.
                    while (true)
                    {
                        text2 = Interaction.InputBox("How many key codes do you want?", "Key Codes", "30").ToString();
                        if (text2.Length <= 0)
                            break;
                        if (Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(text2)))
                        {
                            // IsNumeric also accepts values such as "2.5", which make int.Parse
                            // throw; the catch then logs the error and the method returns false.
                            int num3 = int.Parse(text2);
                            if (num3 > 0)
                            {
                                array = new string[unchecked(num3 - 1 + 1)];
                                int num4 = checked(num3 - 1);
                                num2 = 0;
                                while (num2 <= num4)
                                {
                                    // An empty result means the key failed its own check.
                                    // Decrementing and then incrementing num2 retries the same
                                    // slot until a key is produced.
                                    text2 = GenerateKeyCodeByName(text);
                                    if (text2.Length > 0)
                                    {
                                        array[num2] = text2;
                                    }
                                    else
                                    {
                                        num2 = checked(num2 - 1);
                                    }
                                    num2 = checked(num2 + 1);
                                }
                                int upperBound = array.GetUpperBound(0);
                                num2 = 0;
                                while (num2 <= upperBound)
                                {
                                    // Each key is prefixed with the application name and a tab,
                                    // giving one "NAME<TAB>KEY" line per key.
                                    array[num2] = text + "\t" + RuntimeHelpers.GetObjectValue(array[num2]);
                                    num2 = checked(num2 + 1);
                                }
                                text2 = string.Join(Environment.NewLine, array);
                                My.MyProject.Computer.Clipboard.SetText(RuntimeHelpers.GetObjectValue(text2).ToString());
                                if (!showSuccessMsg)
                                    break;
                                MessageBox.Show("The keycodes have been copied to the Windows Clipboard.", "FYI");
                                break;
                            }
                            // Reached for zero or negative counts. Unlike the non-numeric case,
                            // this ends the prompt loop.
                            MessageBox.Show("GenerateKeyCodes: " + text2 + " is not a valid number.", "Error");
                            break;
                        }
                        MessageBox.Show("GenerateKeyCodes: " + text2 + " is not a valid number.", "Error");
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                string extrasMsg = "GenerateKeyCodes:\r\n(APP: " + text + ")\r\n" + ex.Message + "\r\n" + ex.ToString();
                gLogs.WriteErrorLog(extrasMsg, RuntimeHelpers.GetObjectValue(true).ToString());
                result = false;
                ProjectData.ClearProjectError();
            }
            finally
            {
                array = null;
            }
            return result;
        }

        /// <summary>
        /// Finds an application name that starts with "basic" inside a markup string and swaps a
        /// generated key in for it. Example: "&lt;td&gt;basicApp&lt;/td&gt;" splits into
        /// "&lt;td&gt;", "basicApp" and "&lt;/td&gt;", giving "&lt;td&gt;" + key + "&lt;/td&gt;".
        /// The match is case-sensitive, and an empty key or any failure returns "".
        /// </summary>
        internal static string GenerateKeyCodeByNameFromHTML(string appName)
        {
            string text = "";
            string text2 = "";
            string text3 = "";
            string text4 = "";
            try
            {
                if (appName.Contains("basic"))
                {
                    text2 = appName.Substring(0, appName.IndexOf("basic"));
                    text3 = appName.Replace(text2, "");
                    // The name ends at the next "<". If there is none, IndexOf returns -1 and
                    // Substring throws, which the catch logs.
                    text3 = text3.Substring(0, text3.IndexOf("<"));
                    text4 = appName.Replace(text2 + text3, "");
                    string input = GenerateKeyCodeByName(text3);
                    if (input.Length > 0)
                    {
                        text = text2 + input + text4;
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
            }
            return text;
        }

        /// <summary>
        /// Produces a 35-character key in four dashed groups of eight, where every character code
        /// of the normalised name appears somewhere in the key. Slots start as 16 two-character
        /// pieces of a unique ID. Each name code claims a matching slot, replaces a non-numeric
        /// unclaimed slot, or is appended as a new slot. Unclaimed slots get digits from the clock,
        /// and the slots are joined in reverse order. Returns "" on failure.
        /// </summary>
        internal static string GenerateKeyCodeByName(string appName)
        {
            string text = "";
            string[] array = null;
            string[] array2 = null;
            string input = "";
            bool flag = false;
            int num = 0;
            int num2 = 0;
            array = new string[16];
            array2 = new string[16];
            try
            {
                appName = appName.ToUpper();
                appName = appName.Replace("-", "");
                appName = appName.Replace(" ", "");
                // The rotations below read characters up to index 31, so the ID is expected to be
                // at least 32 characters long.
                text = mData.CreateUniqueID();
                string text2 = DateAndTime.Now.ToOADate().ToString();
                // Takes the first digit after the decimal point of the current OLE Automation
                // time. If there is no "." (for example at midnight, or where the culture uses a
                // comma), IndexOf gives -1 and the first digit of the number is used instead.
                text2 = text2.Substring(checked(text2.IndexOf(".") + 1), 1);
                // Digits 0 to 4 swap the two 16-character halves, 5 to 8 reverse the whole ID, and
                // 9 moves the last 12 characters to the front. Example: digit 3 turns "AAAA…BBBB…"
                // into "BBBB…AAAA…".
                if (true == (Operators.ConditionalCompareObjectLess(text2, 5, TextCompare: false) ? true : false))
                {
                    text = text.Substring(16, 16) + text.Substring(0, 16);
                }
                else if (true != (Operators.ConditionalCompareObjectGreater(text2, 8, TextCompare: false) ? true : false))
                {
                    text = Strings.StrReverse(text);
                }
                else
                {
                    text = text.Substring(20, 12) + text.Substring(0, 20);
                }

                // Cuts the ID into 16 two-character pieces. The matching array2 slot starts empty,
                // which marks the piece as unclaimed.
                int upperBound = array.GetUpperBound(0);
                num = 0;
                while (num <= upperBound)
                {
                    array[num] = Strings.Left(text, 2);
                    text = Strings.Right(text, checked(Strings.Len(text) - 2));
                    array2[num] = "";
                    num = checked(num + 1);
                }

                // Example: for "AB", the codes "65" and "66" are placed one at a time. Mid is
                // 1-based, hence the loop from 1 to Length.
                int num3 = appName.Length;
                for (num = 1; num <= num3; num = checked(num + 1))
                {
                    input = Strings.Mid(appName, num, 1);
                    input = Strings.Asc(input).ToString();
                    flag = false;
                    int upperBound2 = array.GetUpperBound(0);
                    num2 = 0;
                    while (num2 <= upperBound2)
                    {
                        // A piece that already equals the code is reused, and marking array2 keeps
                        // it in the final key.
                        if (Operators.CompareString(array[num2], input, TextCompare: false) == 0)
                        {
                            flag = true;
                            array2[num2] = input;
                            break;
                        }
                        num2 = checked(num2 + 1);
                    }

                    if (!flag)
                    {
                        int upperBound3 = array.GetUpperBound(0);
                        num2 = 0;
                        while (num2 <= upperBound3)
                        {
                            // Only unclaimed, non-numeric pieces may be overwritten, so numeric
                            // pieces that could be earlier codes stay intact.
                            if (Operators.ConditionalCompareObjectEqual(RuntimeHelpers.GetObjectValue(Versioned.IsNumeric(array[num2])), false, TextCompare: false) && Operators.CompareString(array2[num2], "", TextCompare: false) == 0)
                            {
                                array[num2] = input;
                                array2[num2] = input;
                                flag = true;
                                break;
                            }
                            num2 = checked(num2 + 1);
                        }
                    }

                    if (!flag)
                    {
                        // No slot could take the code, so both arrays grow by one and the code
                        // goes in the new last slot.
                        num2 = array.Length;
                        array = (string[])Utils.CopyArray(array, new string[unchecked(num2 + 1)]);
                        array2 = (string[])Utils.CopyArray(array2, new string[unchecked(num2 + 1)]);
                        array[num2] = input;
                        array2[num2] = input;
                    }
                }

                // Fills each unclaimed slot with two digits from the current time, alternating
                // between two offsets near its end. flag2 carries that alternation into the
                // padding loop.
                bool flag2 = false;
                int upperBound4 = array2.GetUpperBound(0);
                num2 = 0;
                while (num2 <= upperBound4)
                {
                    if (Operators.CompareString(array2[num2], "", TextCompare: false) == 0)
                    {
                        text2 = DateAndTime.Now.ToOADate().ToString().Replace(".", "");
                        array2[num2] = ((!flag2) ? text2.Substring(checked(text2.Length - 4), 2) : text2.Substring(checked(text2.Length - 3), 2));
                        flag2 = !flag2;
                    }
                    num2 = checked(num2 + 1);
                }

                text = "";
                // Walks the slots from last to first and skips any value already contained in the
                // key. That keeps repeated codes from being written twice.
                for (num2 = array2.GetUpperBound(0); num2 >= 0; num2 = checked(num2 + -1))
                {
                    if (array2[num2].Length > 0 && !text.Contains(array2[num2]))
                    {
                        // Inserting a dash when the key has exactly 8, 17, 26 or 35 characters
                        // yields the "XXXXXXXX-XXXXXXXX-XXXXXXXX-XXXXXXXX" layout when every added
                        // piece is two characters long.
                        switch (text.Length)
                        {
                            case 8:
                            case 17:
                            case 26:
                            case 35:
                                text = text + "-" + array2[num2];
                                break;
                            default:
                                text += array2[num2];
                                break;
                        }
                    }
                }

                // A key shorter than 35 characters is padded one digit at a time from the last
                // time string. Only the dash before the fourth group is added here, and a key that
                // is already longer is left as is.
                if (text.Length < 35)
                {
                    while (text.Length != 35)
                    {
                        string value = "";
                        value = ((!flag2) ? text2.Substring(checked(text2.Length - 4), 1) : text2.Substring(checked(text2.Length - 3), 1));
                        text = ((text.Length != 26) ? (text + value) : (text + "-" + value));
                        flag2 = !flag2;
                    }
                }

                // A key that doesn't contain every name code is discarded; callers such as
                // GenerateKeyCodes treat "" as a failed attempt.
                if (!ValidateKeyCode(text, appName))
                {
                    text = "";
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteErrorLog("GenerateKeyCodeByName:\r\n(APP: " + appName + ")\r\n" + ex.Message, ex.ToString());
                text = "";
                ProjectData.ClearProjectError();
            }
            finally
            {
                array = null;
                array2 = null;
            }
            return text;
        }

        /// <summary>
        /// Checks that each character code of the normalised name appears as a substring of the key
        /// with its dashes removed. Example: name "AB" needs both "65" and "66" somewhere in the
        /// key. An empty name, or an exception, leaves the result true.
        /// </summary>
        internal static bool ValidateKeyCode(string keyCode, string appName)
        {
            bool result = true;
            string text = "";
            int num = 0;
            try
            {
                keyCode = keyCode.Replace("-", "");
                appName = appName.ToUpper();
                appName = appName.Replace("-", "");
                appName = appName.Replace(" ", "");
                keyCode = keyCode.ToUpper();
                int num2 = appName.Length;
                for (num = 1; num <= num2; num = checked(num + 1))
                {
                    text = Strings.Mid(appName, num, 1);
                    text = Strings.Asc(text).ToString();
                    // InStr is 1-based and returns 0 only when the code is absent, so one missing
                    // code fails the whole key.
                    if (Strings.InStr(keyCode, text) == 0)
                    {
                        result = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
            }
            return result;
        }

        /// <summary>
        /// Creates the subkey if it does not exist yet and stores regValue as a string value.
        /// Errors are logged and returned as false instead of thrown.
        /// </summary>
        internal static bool WriteRegistry(string registryPath, string keyValue, string regValue)
        {
            bool result = false;
            try
            {
                RegistryKey registryKey = HKeyCurrentUser.OpenSubKey(registryPath, writable: true);
                if (registryKey == null)
                {
                    registryKey = HKeyCurrentUser.CreateSubKey(registryPath);
                }

                registryKey.SetValue(keyValue, RuntimeHelpers.GetObjectValue(regValue));
                result = true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                string extrasMsg = "WriteRegistry:\r\n(KEY: " + keyValue + "; VAL: " + regValue + ")\r\n" + ex.Message + "\r\n" + ex.ToString();
                gLogs.WriteErrorLog(extrasMsg, RuntimeHelpers.GetObjectValue(true).ToString());
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        /// <summary>
        /// A missing subkey or value returns "", not defaultValue; defaultValue comes back only
        /// when an exception is caught.
        /// </summary>
        internal static string ReadRegistry(string registryPath, string keyValue, string defaultValue = "")
        {
            string text = "";
            object value = null;
            try
            {
                RegistryKey registryKey = HKeyCurrentUser.OpenSubKey(registryPath, writable: true);
                if (registryKey != null)
                {
                    value = registryKey.GetValue(keyValue);
                    if (value != null)
                    {
                        text = value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                string extrasMsg = "ReadRegistry:\r\n(KEY: " + keyValue + "; DEF: " + defaultValue + ")\r\n" + ex.Message + "\r\n" + ex.ToString();
                gLogs.WriteErrorLog(extrasMsg, RuntimeHelpers.GetObjectValue(true).ToString());
                text = defaultValue;
                ProjectData.ClearProjectError();
            }
            return text;
        }

        /// <summary>
        /// DeleteSubKeyTree throws when the subkey does not exist, so a missing section returns
        /// false just like a failed delete.
        /// </summary>
        internal static bool DeleteRegistrySection(string registryPath)
        {
            bool result = true;
            try
            {
                HKeyCurrentUser.DeleteSubKeyTree(registryPath);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }
    }
}
