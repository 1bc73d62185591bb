using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Linq;

namespace BaseCode6
{
    // Helper Class.

    // =================
    sealed class gCharEncrypt // Modules cannot be inherited, Classes can only inherit from one class. Making Module sealed so it cannot be inherited from.
    // =================


    {

        /// <summary>
        /// Both methods act only when the password equals this text exactly, using an ordinal,
        /// case-sensitive comparison. Any other password returns an empty string.
        /// </summary>
        internal const string VBTEAMPASSWORD = "PCI VB Team Rules";

        // Private Characters to be used.
        private static string _keyList = "5T|7H|4Q|7Y|3X|2U|3I|7Z|1J|7R|8V|2M|5L|8G|3S|9P|1N|9W|8O|6K";

        // Character encrypt strings.
        internal static string EncryptEx(string stringToFlip, string password, bool useLowerCase = false)
        {

            string temp = "";
            string myString = "";
            string x = "";
            // The list splits into twenty entries. The nth encoded character is followed by the
            // nth entry, so input is capped at twenty characters. Each entry ends in a different
            // letter outside A–F, so it can never appear inside the hex digits.
            string[] characterList = _keyList.Split(Convert.ToChar("|"));
            string encryptPassword = "";
            int j = 0;

            try
            {
            if (string.CompareOrdinal(password, VBTEAMPASSWORD) == 0)

            {

                // remove leading and trailing spaces
                temp = stringToFlip.Trim();

                // If the caller wants it all lower case, pass useLowerCase = true.
                if (useLowerCase)
                {
                    temp = temp.ToLower();
                }

                // make sure the string is not longer than the key list
                if (Strings.Len(temp) > (Information.UBound(characterList) + 1))
                {
                    // Input that is too long yields an empty string rather than a truncated
                    // result.
                    encryptPassword = "";
                }
                else
                {

                    int tLength = Strings.Len(temp);

                    for (j = 1; j <= tLength; j++)
                    {

                        myString = Strings.Mid(temp, j, 1);

                        // Example: 'A' (65) at position 2 gives 65 × 2^5 = 2080, written as "820"
                        // and followed by the second entry. Position 1 leaves the code unchanged.
                        x = x + Conversion.Hex(Strings.Asc(myString) * Math.Pow(j, 5)) + characterList[j - 1];

                    }


                    encryptPassword = x;
                }
            }

            }

            catch (Exception sqlrw)
            {

                gLogs.WriteToLog(ref sqlrw, true);
            }

            finally
            {
                // destroy object
                characterList = null;
            }

            // This is empty on a password mismatch, on overlong input, or after a logged
            // exception.
            return encryptPassword;

        }

        // Unencrypt strings.
        internal static string UnEncryptEx(string stringToUnFlip, string password)
        {

            string temp = "";
            string myString = "";
            string[] characterList = _keyList.Split(Convert.ToChar("|"));
            int rowIndex = characterList.Length;
            string[] t = null;
            int realVal = 0;
            int j = 0;

            try
            {
                if (string.CompareOrdinal(password, VBTEAMPASSWORD) == 0)
            {

                // Find the index of the array value in the string to split for the first time
                for (j = 0; j <= characterList.GetUpperBound(0); j++)
                {

                    // The first entry that is not found gives the number of encoded characters. If
                    // every entry is present, all twenty are read.
                    if (Strings.InStr(stringToUnFlip, characterList[j], CompareMethod.Binary) == 0)
                    {
                        rowIndex = j;
                        break;
                    }
                }

                // Convert from Hex to decimal to letter; split string for each pass
                for (j = 0; j <= rowIndex - 1; j++)
                {

                    t = Strings.Split(stringToUnFlip, characterList[j], -1, CompareMethod.Binary);



                    // A value outside Int32 range throws OverflowException. It is logged and an
                    // empty string is returned.
                    realVal = checked((int)Conversions.ToLong("&h" + t[0]));
                    if (j > 0)
                    {
                        // This undoes the position multiplier. j is zero-based here, so the
                        // position is j + 1, e.g. 2080 / 2^5 = 65.
                        realVal = checked((int)Math.Round(realVal / Math.Pow(j + 1, 5)));
                    }

                    myString += Conversions.ToString(Strings.Chr(realVal));

                    // Carry on with the text after this entry's delimiter.
                    stringToUnFlip = t[1];

                }

                temp = myString;
            }

            }

            catch (Exception sqlrw)
            {

                gLogs.WriteToLog(ref sqlrw, true);
            }

            finally
            {
                // destroy objects
                characterList = null;
                t = null;
            }

            return temp;

        }

    }

}
