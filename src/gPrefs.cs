/*
 * Stores each user's preferences as key/value pairs in a Windows INI file through the kernel32
 * private-profile functions, and exposes most preferences as typed static properties.
 * InitializePrefsFile chooses the folder, sets _prefsFilePath and seeds the file. Until that path
 * is non-empty, every read yields an empty string and every save is dropped. Getters run
 * UserPrefRead → ReadSetting → ReadConfigFile, and setters run UserPrefSave → SaveSetting →
 * WriteConfigFile; most getters turn a missing or malformed value into a fixed default. Colors are
 * stored as ARGB integers, most flags as "1"/"0" and lists as pipe-joined text, and values can
 * optionally go through the reversible digit scrambling of EncryptText and UnencryptText.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Has no instance state; every member is static, so the prefs path and the default colors are
    /// shared by the whole process.
    /// </summary>
    internal sealed class gPrefs
    {
        /// <summary>
        /// Character count of the space-filled buffer that ReadConfigFile hands to
        /// GetPrivateProfileString; a stored value longer than this comes back cut to fit the
        /// buffer.
        /// </summary>
        private const int MAX_NSIZE = 32767;
        private const string EQDELIM = "=";

        /// <summary>
        /// ANSI entry point. Each string is marshalled as a by-reference VB string, so kernel32
        /// gets a null-terminated copy and any change it makes is copied back into the managed
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32",
            EntryPoint = "WritePrivateProfileStringA", ExactSpelling = true,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi,
            SetLastError = true)]
        internal extern static int WritePrivateProfileString(
            [System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
            ref string lpApplicationName,
            [System.Runtime.InteropServices.
            MarshalAs(System.Runtime.InteropServices.
            UnmanagedType.VBByRefStr)]
            ref string lpKeyName,
            [System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.VBByRefStr)]
            ref string lpString,
            [System.Runtime.InteropServices.
            MarshalAs(System.Runtime.InteropServices.UnmanagedType.
            VBByRefStr)]
            ref string lpFileName);

        /// <summary>
        /// Section-level write: takes a block of key=value lines for one section name and replaces
        /// that section's contents in a single call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(
            "kernel32", EntryPoint = "WritePrivateProfileSectionA",
            ExactSpelling =
            true,
                CharSet = System.Runtime.InteropServices.CharSet.Ansi,
            SetLastError = true)]
        internal static extern int WritePrivateProfileSection(
            [System.Runtime.
            InteropServices.MarshalAs(System.Runtime.InteropServices.
            UnmanagedType.VBByRefStr)]
            ref string lpAppName,
            [System.Runtime.InteropServices.
            MarshalAs(System.Runtime.InteropServices.
            UnmanagedType.VBByRefStr)]
            ref string lpString,
            [System.Runtime.InteropServices.
            MarshalAs(System.Runtime.InteropServices.
            UnmanagedType.VBByRefStr)]
            ref string lpFileName);

        /// <summary>
        /// Copies the value of one section/key into lpReturnedString and returns the number of
        /// characters copied, not counting the terminating null. When the section or key is absent
        /// it copies lpDefault instead.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(
            "kernel32", EntryPoint = "GetPrivateProfileStringA",
            ExactSpelling
            = true,
             CharSet = System.Runtime.InteropServices.CharSet.Ansi,
              SetLastError = true)]
        internal static extern int GetPrivateProfileString(
            [System.Runtime.
            InteropServices.MarshalAs(System.Runtime.InteropServices.
            UnmanagedType.VBByRefStr)]
            ref string lpApplicationName,
            [System.Runtime.InteropServices.
            MarshalAs(System.
            Runtime.InteropServices.UnmanagedType.VBByRefStr)]
            ref string lpKeyName,
            [System.Runtime.InteropServices.
            MarshalAs(System.Runtime.InteropServices.
            UnmanagedType.VBByRefStr)]
            ref string lpDefault,
            [System.Runtime.InteropServices.
            MarshalAs(System.Runtime.InteropServices.
            UnmanagedType.VBByRefStr)]
            ref string lpReturnedString, int nSize,
            [System.Runtime.InteropServices.
            MarshalAs(System.Runtime.InteropServices.
            UnmanagedType.VBByRefStr)]
            ref string lpFileName);

        /// <summary>
        /// Fills lpReturnedString with every key=value line of one section, each ending in a null
        /// character, and returns the number of characters copied.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(
            "kernel32", EntryPoint = "GetPrivateProfileSectionA",
            ExactSpelling
            = true,
             CharSet = System.Runtime.InteropServices.CharSet.Ansi,
              SetLastError = true)]
        internal static extern int GetPrivateProfileSection(
            [System.Runtime.
            InteropServices.MarshalAs(System.Runtime.InteropServices.
            UnmanagedType.VBByRefStr)]
            ref string lpAppName,
            [System.Runtime.InteropServices.
            MarshalAs(System.
            Runtime.InteropServices.UnmanagedType.VBByRefStr)]
            ref string lpReturnedString, int nSize,
            [System.Runtime.InteropServices.
            MarshalAs(System.Runtime.InteropServices.
            UnmanagedType.VBByRefStr)]
            ref string lpFileName);

        /// <summary>
        /// INI section that all the typed preference properties read and write; the per-table
        /// helpers further down use the table name or "UserFilters" as the section instead.
        /// </summary>
        private static string _sectionKey = "UserPrefs";
        /// <summary>
        /// Read from gApp once, when the class is first used. PrefFormBackColor falls back to it,
        /// and PrefFormBackColorByTable compares against it to decide whether to use the global
        /// color.
        /// </summary>
        internal static Color _defaultBackcolor = gApp.AppDefaultBackcolor;
        /// <summary>
        /// Built from a packed ARGB integer; PrefViewBackColor falls back to it when the stored
        /// value is missing or not numeric.
        /// </summary>
        internal static Color _defaultViewBackcolor = Color.FromArgb(-2105377);
        /// <summary>
        /// Fallbacks for the grid-selection and required-field color properties when nothing
        /// numeric is stored.
        /// </summary>
        internal static Color _defaultGridSelColor = Color.LightYellow;
        internal static Color _defaultReqFldColor = Color.LightGreen;
        /// <summary>
        /// Full path of the INI file. Empty means preferences are not set up: ReadSetting returns
        /// "" and SaveSetting returns false, and neither touches the disk.
        /// </summary>
        private static string _prefsFilePath = "";

        /// <summary>
        /// Setting a path also creates its containing folder when missing, so a later
        /// WritePrivateProfileString call has a folder in which to create the file.
        /// </summary>
        public static string PrefsFilePath
        {
            get { return _prefsFilePath; }
            set
            {
                _prefsFilePath = value;
                // An empty string only clears the path and creates nothing. A null value is stored
                // first and then throws NullReferenceException at this Length check.
                if (_prefsFilePath.Length > 0)
                {
                    string curFileFullPath = System.IO.Path
                        .GetDirectoryName(_prefsFilePath);
                    curFileFullPath = mData
                        .CheckSeparator(curFileFullPath);
                    if (!System.IO.Directory
                        .Exists(curFileFullPath))
                    {
                        // CreateDirectory also builds any missing parent folders along the way.
                        System.IO.Directory.CreateDirectory(
                            curFileFullPath);
                    }
                }
            }
        }

        // ----------------------------------------------------------------------------
        internal static Color DefaultFormBackColor
        {
            get { return _defaultBackcolor; }
        }
        // ----------------------------------------------------------------------------
        internal static Color DefaultViewBackColor
        {
            get { return _defaultViewBackcolor; }
        }
        // ----------------------------------------------------------------------------
        internal static bool PrefAttachMailMergeDoc
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefAttachMailMergeDoc")
                    .ToString();
                // Accepts "1" exactly, or "True" in any case; any other text, and a missing key,
                // read as false.
                bool flag = Operators.CompareString(curSetting, "1", false) == 0 || Operators.CompareString(curSetting, "True", true) == 0;
                return flag;
            }
            set
            {
                // Conversions.ToString on a bool gives "True" or "False", so this flag is stored
                // as a word, unlike the "1"/"0" flags below; the getter accepts both forms.
                string curSetting = Conversions.ToString(value);
                gPrefs.UserPrefSave(_sectionKey, "PrefAttachMailMergeDoc",
                    curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static string PrefDisplaySetting
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefDisplaySetting");
                // A missing key reads as "100%". Stored text is returned as it is, with no check
                // of its format.
                if (curSetting.Length == 0)
                {
                    curSetting = "100%";
                }
                return curSetting;
            }
            set
            {
                // An empty value is saved as the default instead of a blank entry, so reading it
                // back returns "100%" either way.
                if (value.Length == 0)
                {
                    value = "100%";
                }
                gPrefs.UserPrefSave(_sectionKey, "PrefDisplaySetting", value, false);
            }
        }

        internal static string PrefProgBarLocation
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefProgBarLocation");
                // Same scheme as PrefDisplaySetting with "Bottom Right" as the default, both when
                // reading a missing key and when saving an empty string.
                if (curSetting.Length == 0)
                {
                    curSetting = "Bottom Right";
                }
                return curSetting;
            }
            set
            {
                if (value.Length == 0)
                {
                    value = "Bottom Right";
                }
                gPrefs.UserPrefSave(_sectionKey, "PrefProgBarLocation", value, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static Color PrefFormBackColor
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefFormBackColor");
                // Colors are stored as the decimal string of Color.ToArgb(); for example, opaque
                // white is stored as -1. Empty or non-numeric text is replaced by the default
                // color's ARGB number before conversion.
                bool badData = false;
                if (curSetting.Length == 0)
                {
                    badData = true;
                }
                else if (!Information.IsNumeric(curSetting))
                {
                    badData = true;
                }
                if (badData)
                {
                    curSetting = _defaultBackcolor.ToArgb().ToString();
                }
                // IsNumeric also accepts decimals and numbers beyond the int range.
                // Conversions.ToInteger rounds the first and throws OverflowException for the
                // second, and this getter does not catch it.
                Color retValue = Color.FromArgb(Conversions
                    .ToInteger(curSetting));
                return retValue;
            }
            set
            {
                // Saves the ARGB integer as text and also puts the same number on the clipboard,
                // replacing the clipboard's current contents.
                int curNumber = value.ToArgb();
                gPrefs.UserPrefSave(_sectionKey, "PrefFormBackColor",
                    curNumber.ToString(), false);
                Clipboard.SetText(curNumber.ToString());
            }
        }
        // ----------------------------------------------------------------------------
        internal static Color PrefViewBackColor
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefViewBackColor");
                bool badData = false;
                if (curSetting.Length == 0)
                {
                    badData = true;
                }
                else if (!Information.IsNumeric(curSetting))
                {
                    badData = true;
                }
                if (badData)
                {
                    // Same fallback scheme as PrefFormBackColor, using _defaultViewBackcolor.
                    curSetting = _defaultViewBackcolor.ToArgb().ToString();
                }
                Color retValue = Color.FromArgb(Conversions
                    .ToInteger(curSetting));
                return retValue;
            }
            set
            {
                int curNumber = value.ToArgb();
                gPrefs.UserPrefSave(_sectionKey, "PrefViewBackColor",
                    curNumber.ToString(), false);
                // As in PrefFormBackColor, the saved number is also copied to the clipboard.
                Clipboard.SetText(curNumber.ToString());
            }
        }
        // ----------------------------------------------------------------------------
        internal static Color DefaultGridSelectionColor
        {
            get { return _defaultGridSelColor; }
        }
        // ----------------------------------------------------------------------------
        internal static Color PrefGridSelectionColor
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefGridSelectionColor");
                bool badData = false;
                if (curSetting.Length == 0)
                {
                    badData = true;
                }
                else if (!Information.IsNumeric(curSetting))
                {
                    badData = true;
                }
                if (badData)
                {
                    // Falls back to _defaultGridSelColor using the same empty or non-numeric test
                    // as the other color getters.
                    curSetting = _defaultGridSelColor.ToArgb().ToString();
                }
                Color retValue = Color.FromArgb(Conversions
                    .ToInteger(curSetting));
                return retValue;
            }
            set
            {
                // Unlike the two back-color setters, this one stores the ARGB number without
                // touching the clipboard.
                string curSetting = value.ToArgb().ToString();
                gPrefs.UserPrefSave(_sectionKey, "PrefGridSelectionColor",
                    curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static bool PrefRequiredFieldsBold
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefRequiredFieldsBold");
                if (curSetting.Length == 0)
                {
                    // A missing key defaults to "1", so bold stays on until the user turns it off.
                    // Any stored value other than exactly "1" reads as false.
                    curSetting = "1";
                }
                bool flag = Operators.CompareString(curSetting, "1", false) == 0;
                return flag;
            }
            set
            {
                // Flags are written as "1" or "0", so the getter's ordinal comparison with "1"
                // gives back the same bool that was saved.
                string curSetting = "0";
                if (value)
                {
                    curSetting = "1";
                }
                gPrefs.UserPrefSave(_sectionKey, "PrefRequiredFieldsBold", curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static Color PrefRequiredFieldBackColor
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefRequiredFieldBackColor");
                bool badData = false;
                if (curSetting.Length == 0)
                {
                    badData = true;
                }
                else if (!Information.IsNumeric(curSetting))
                {
                    badData = true;
                }
                if (badData)
                {
                    // Falls back to _defaultReqFldColor; the rest works as in the other color
                    // getters.
                    curSetting = _defaultReqFldColor.ToArgb().ToString();
                }
                Color retValue = Color.FromArgb(Conversions
                    .ToInteger(curSetting));
                return retValue;
            }
            set
            {
                string curSetting = value.ToArgb().ToString();
                gPrefs.UserPrefSave(_sectionKey, "PrefRequiredFieldBackColor",
                    curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static bool PrefChartUseRandomColors
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefChartUseRandomColors");
                if (curSetting.Length == 0)
                {
                    // A missing key reads as on; only an explicit "0" or other non-"1" text turns
                    // random chart colors off.
                    curSetting = "1";
                }
                bool flag = Operators.CompareString(curSetting, "1", false) == 0;
                return flag;
            }
            set
            {
                string curSetting = "0";
                if (value)
                {
                    curSetting = "1";
                }
                gPrefs.UserPrefSave(_sectionKey, "PrefChartUseRandomColors",
                    curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static ArrayList PrefDatabaseList
        {
            get
            {
                ArrayList returnList = new ArrayList();
                // ----------------------------------------------------------------------------
                string curSetting = gPrefs.UserPrefRead(_sectionKey, "PrefDatabaseList");
                // Stored as one pipe-joined string. Splitting skips empty pieces, so "A||B|"
                // yields two entries, and a missing or empty setting yields an empty list, never
                // null.
                if (curSetting.Length > 0)
                {
                    string[] dbNames = curSetting.Split('|');
                    foreach (string dbName in dbNames)
                    {
                        if (dbName.Length > 0)
                        {
                            returnList.Add(dbName);
                        }
                    }
                }
                return returnList;
            }
            set
            {
                string curNameList = "";
                if (value.Count > 0)
                {
                    foreach (object curListItem in value)
                    {
                        // Items go through Conversions.ToString and empty names are skipped. A
                        // name that itself contains '|' would be read back as separate entries.
                        string curDbName = Conversions.ToString(curListItem);
                        if (curDbName.Length > 0)
                        {
                            curNameList = curNameList + curDbName + "|";
                        }
                    }
                }
                // Removes the separator left after the last item: ["A","B"] builds "A|B|" and is
                // saved as "A|B". An empty list is saved as an empty string.
                curNameList = curNameList.TrimEnd('|');
                gPrefs.UserPrefSave(_sectionKey, "PrefDatabaseList", curNameList, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static string PrefImageResize
        {
            get
            {
                string curSetting = gPrefs.UserPrefRead(_sectionKey, "PrefImageResize");
                if (curSetting.Length == 0)
                {
                    // A missing key reads as "480". The setter stores whatever it is given,
                    // including an empty string, which then reads back as "480".
                    curSetting = "480";
                }
                return curSetting;
            }
            set
            {
                gPrefs.UserPrefSave(_sectionKey, "PrefImageResize", value, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static bool PrefShowPieChart
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefShowPieChart");
                if (curSetting.Length == 0)
                {
                    // A missing key reads as on.
                    curSetting = "1";
                }
                bool flag = Operators.CompareString(curSetting, "1", false) == 0;
                return flag;
            }
            set
            {
                string curSetting = "0";
                if (value)
                {
                    curSetting = "1";
                }
                gPrefs.UserPrefSave(_sectionKey, "PrefShowPieChart", curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static bool PrefMinimizeQuickViewGrid
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefMinimizeQuickViewGrid");
                if (curSetting.Length == 0)
                {
                    // A missing key reads as off.
                    curSetting = "0";
                }
                bool flag = Operators.CompareString(curSetting, "1", false) == 0;
                return flag;
            }
            set
            {
                string curSetting = "0";
                if (value)
                {
                    curSetting = "1";
                }
                gPrefs.UserPrefSave(_sectionKey, "PrefMinimizeQuickViewGrid", curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static string PrefOutlookDocumentOpt
        {
            get
            {
                string curSetting = gPrefs.UserPrefRead(_sectionKey, "PrefOutlookDocumentOpt");
                if (curSetting.Length == 0)
                {
                    // A missing key reads as "0"; any other text is returned as stored.
                    curSetting = "0";
                }
                return curSetting;
            }
            set
            {
                gPrefs.UserPrefSave(_sectionKey, "PrefOutlookDocumentOpt", value, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static long PrefOutlookDocumentsize
        {
            get
            {
                long retValue = 0;
                string curSetting = gPrefs.UserPrefRead(_sectionKey, "PrefOutlookDocumentsize");
                // A missing key reads as 5 and a stored "0" reads as 1, so neither case yields 0.
                // Any other text must parse as a long, or Conversions.ToLong throws to the caller.
                if (curSetting.Length == 0)
                {
                    curSetting = "5";
                }
                else if (Operators.CompareString(curSetting, "0", false) == 0)
                {
                    curSetting = "1";
                }
                retValue = Conversions.ToLong(curSetting);
                return retValue;
            }
            set
            {
                // Zero and negative sizes are ignored and leave the stored value unchanged.
                if (value > 0L)
                {
                    gPrefs.UserPrefSave(_sectionKey, "PrefOutlookDocumentsize",
                        value.ToString(), false);
                }
            }
        }
        // ----------------------------------------------------------------------------
        internal static bool PrefMailboxAutoClear
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefMailboxAutoClear");
                // No default: a missing key, or any text other than "1", reads as false.
                bool flag = Operators.CompareString(curSetting, "1", false) == 0;
                return flag;
            }
            set
            {
                string curSetting = "0";
                if (value)
                {
                    curSetting = "1";
                }
                gPrefs.UserPrefSave(_sectionKey, "PrefMailboxAutoClear", curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static bool PrefImageFeaturesEnabled
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefImageFeaturesEnabled");
                // Same rule as PrefMailboxAutoClear: only a stored "1" counts as enabled.
                bool flag = Operators.CompareString(curSetting, "1", false) == 0;
                return flag;
            }
            set
            {
                string curSetting = "0";
                if (value)
                {
                    curSetting = "1";
                }
                gPrefs.UserPrefSave(_sectionKey, "PrefImageFeaturesEnabled", curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static string PrefLastOpenWindow
        {
            get
            {
                // Returns the raw stored text, empty when the key is missing; no default is
                // applied.
                string curSetting = gPrefs.UserPrefRead(_sectionKey, "PrefLastOpenWindow");
                return curSetting;
            }
            set
            {
                gPrefs.UserPrefSave(_sectionKey, "PrefLastOpenWindow", value, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static string PrefDefaultOpenWindow
        {
            get
            {
                // Raw stored text, empty when missing; the setter writes the value unchanged.
                string curSetting = gPrefs.UserPrefRead(_sectionKey, "PrefDefaultOpenWindow");
                return curSetting;
            }
            set
            {
                gPrefs.UserPrefSave(_sectionKey, "PrefDefaultOpenWindow", value, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static string PrefOpenAsWorksheets
        {
            get
            {
                // Raw stored text with no default or validation.
                string curSetting = gPrefs.UserPrefRead(_sectionKey, "PrefOpenAsWorksheets");
                return curSetting;
            }
            set
            {
                gPrefs.UserPrefSave(_sectionKey, "PrefOpenAsWorksheets", value, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static string PrefDisplayParentOnTab
        {
            get
            {
                // Read by PrefDisplayParentOnTabByTable as a pipe-separated list of table names.
                string curSetting = gPrefs.UserPrefRead(_sectionKey, "PrefDisplayParentOnTab");
                return curSetting;
            }
            set
            {
                gPrefs.UserPrefSave(_sectionKey, "PrefDisplayParentOnTab", value, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static bool MSOutlookSupported
        {
            get
            {
                string curSetting = gPrefs.UserPrefRead(_sectionKey, "MSOutlookSupported");
                // Only a stored "1" means supported; a missing key reads as false.
                bool flag = Operators.CompareString(curSetting, "1", false) == 0;
                return flag;
            }
            set
            {
                string curSetting = "0";
                if (value)
                {
                    curSetting = "1";
                }
                gPrefs.UserPrefSave(_sectionKey, "MSOutlookSupported", curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static bool PrefRTFBackupEnable
        {
            get
            {
                string curSetting = gPrefs.UserPrefRead(_sectionKey, "PrefRTFBackupEnable");
                if (curSetting.Length == 0)
                {
                    // A missing key reads as on.
                    curSetting = "1";
                }
                bool flag = Operators.CompareString(curSetting, "1", false) == 0;
                return flag;
            }
            set
            {
                string curSetting = "0";
                if (value)
                {
                    curSetting = "1";
                }
                gPrefs.UserPrefSave(_sectionKey, "PrefRTFBackupEnable", curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static bool PrefRTFBackupClear
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefRTFBackupClear");
                if (curSetting.Length == 0)
                {
                    // A missing key reads as off.
                    curSetting = "0";
                }
                bool flag = Operators.CompareString(curSetting, "1", false) == 0;
                return flag;
            }
            set
            {
                string curSetting = "0";
                if (value)
                {
                    curSetting = "1";
                }
                gPrefs.UserPrefSave(_sectionKey, "PrefRTFBackupClear", curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static int PrefRTFBackupMinutes
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefRTFBackupMinutes");
                if (curSetting.Length == 0)
                {
                    curSetting = "5";
                }
                // A missing key reads as 5. Other text must parse as an int, or
                // Conversions.ToInteger throws. The setter stores any int, including zero or
                // negatives.
                int min = Conversions.ToInteger(curSetting);
                return min;
            }
            set
            {
                gPrefs.UserPrefSave(_sectionKey, "PrefRTFBackupMinutes",
                    value.ToString(), false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static string PrefRTFBackupFolder
        {
            get
            {
                // Derived from gFiles.UserFolderPath() and not stored in the INI file. The folder
                // is created on each read when missing, so callers can write into it directly.
                string curSetting = gFiles.UserFolderPath() + "RTFBackups\\";
                if (!System.IO.Directory.Exists(curSetting))
                {
                    System.IO.Directory.CreateDirectory(curSetting);
                }
                return curSetting;
            }
        }
        // ----------------------------------------------------------------------------
        internal static bool PrefSelectFirstEmptyField
        {
            get
            {
                string curSetting = gPrefs
                    .UserPrefRead(_sectionKey, "PrefSelectFirstEmptyField");
                if (curSetting.Length == 0)
                {
                    curSetting = "0";
                }
                bool flag = Operators.CompareString(curSetting, "1", false) == 0;
                return flag;
            }
            set
            {
                string curSetting = "0";
                if (value)
                {
                    curSetting = "1";
                }
                gPrefs.UserPrefSave(_sectionKey, "PrefSelectFirstEmptyField", curSetting, false);
            }
        }
        // ----------------------------------------------------------------------------
        internal static void InitializePrefsFile()
        {
            string curUserName = Environment.UserName;
            string curApplicationPath = My.MyProject.Application.Info.DirectoryPath;
            // The default location is the user's Documents folder (SpecialFolder.Personal) plus a
            // subfolder named gApp.AppTitleCustom.
            string curFileFullPath = Environment.GetFolderPath(
                Environment.SpecialFolder.Personal) + @"\";
            try
            {
                // Cleared first, so that if anything below throws before the new path is set,
                // ReadSetting and SaveSetting see an empty path and stay inactive instead of using
                // an older file.
                _prefsFilePath = "";
                curFileFullPath = curFileFullPath + gApp.AppTitleCustom + @"\";
                // When the application runs from a removable drive, the preferences live on that
                // drive. The first three characters of the application path are its root, for
                // example "E:\", and gFiles.RemoveableDriveFolder is appended to it.
                if (gFiles.IsDriveRemoveable(curApplicationPath))
                {
                    curFileFullPath = curApplicationPath.Substring(0, 3)
                        + gFiles.RemoveableDriveFolder;
                }
                if (!System.IO.Directory.Exists(curFileFullPath))
                {
                    System.IO.Directory.CreateDirectory(curFileFullPath);
                }
                // The chosen folder also becomes gFiles.UserFolder and holds the log file. The log
                // and INI files are both named after the Windows user name, as <user>.txt and
                // <user>.ini.
                gFiles.UserFolder = curFileFullPath;
                gLogs.LogFilePath = curFileFullPath + curUserName + ".txt";
                // ----------------------------------------------------------------------------
                _prefsFilePath = curFileFullPath + curUserName + ".ini";
                if (!System.IO.File.Exists(_prefsFilePath))
                {
                    // A new user's file is seeded by copying prefs.ini from gFiles.ResourceFolder,
                    // when that template exists.
                    string defPrefsFile = gFiles.ResourceFolder;
                    defPrefsFile += "prefs.ini";
                    if (System.IO.File.Exists(defPrefsFile))
                    {
                        System.IO.File.Copy(defPrefsFile, _prefsFilePath);
                    }
                    else
                    {
                        // With no template, writing a "Created" date and time makes
                        // WritePrivateProfileString create the file. This has to come after the
                        // _prefsFilePath assignment, since SaveSetting does nothing while the path
                        // is empty.
                        gPrefs.UserPrefSave(_sectionKey, "Created",
                            System.DateTime.Today.ToShortDateString()
                            + " " + System.DateTime.Now.ToShortTimeString());
                    }
                }
                // ----------------------------------------------------------------------------
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown. Depending on where it failed,
                // _prefsFilePath may still be empty, which leaves every preference at its default
                // and drops saves.
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }
        // ----------------------------------------------------------------------------
        internal static void ClearPrefsFilePath()
        {
            int _OptVal = 0;
            int ReturnValue = 0;
            try
            {
                ProjectData.ClearProjectError();
                _OptVal = -2;
                // After this, reads return empty strings, so getters give their defaults, and
                // saves are dropped until a path is set again.
                _prefsFilePath = "";
            }
            catch (Exception ex1) when (ex1 != null && _OptVal != 0 && ReturnValue == 0)
            {
                ProjectData.SetProjectError(ex1);
            }

            if (ReturnValue != 0)
            {
                ProjectData.ClearProjectError();
            }
        }
        // ----------------------------------------------------------------------------
        internal static string UserPrefRead(string sectionKey, string settingKey,
            bool decryptValue = false)
        {
            // Passing decryptValue=true unscrambles stored values that IsEncrypted recognizes;
            // other values come back as stored.
            return ReadSetting(sectionKey, settingKey, decryptValue);
        }
        // ----------------------------------------------------------------------------
        internal static void UserPrefSave(string sectionKey, string settingKey,
            string setting, bool encryptValue = false)
        {
            // Passing encryptValue=true scrambles the value before writing, unless it already
            // looks scrambled.
            SaveSetting(sectionKey, settingKey, setting, encryptValue);
        }
        // ----------------------------------------------------------------------------
        internal static void UserPrefDelete(string sectionKey, string settingKey)
        {
            // Removes the key by way of DeleteSetting; it does nothing while no prefs path is set.
            DeleteSetting(sectionKey, settingKey);
        }
        // ----------------------------------------------------------------------------
        internal static void ShowPreferences()
        {
            gDialogs.ShowPreferences();
        }
        // ----------------------------------------------------------------------------
        internal static string ReadSetting(string section, string keyValue,
            bool decryptValue = false)
        {
            string retValue = "";
            try
            {
                // Without a prefs path the result stays "" and the file is never opened.
                if (_prefsFilePath.Length > 0)
                { retValue = ReadConfigFile(_prefsFilePath, section, keyValue); }
                // Unscrambling is tried only for non-empty values and only when requested.
                // UnencryptText itself returns text that does not look scrambled unchanged.
                if ((retValue.Length > 0) & decryptValue)
                {
                    retValue = UnencryptText(retValue);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Errors are logged and the method still returns, so callers never get an
                // exception from this read path.
                gLogs.WriteToLog(ref ex, false, "");
                ProjectData.ClearProjectError();
            }
            return retValue;
        }
        // ----------------------------------------------------------------------------
        private static string ReadConfigFile(string configFilePath, string section,
            string keyValue)
        {
            // Strings.Space builds a buffer of MAX_NSIZE spaces for the API to write into; its
            // length is passed as nSize.
            string xValue = Strings.Space(MAX_NSIZE);

            try
            {
                // Empty default: a missing section or key makes the API return 0, and the
                // Substring below then yields "".
                string setting = "";
                int size = GetPrivateProfileString(ref section, ref keyValue,
                    ref setting, ref xValue, xValue.Length, ref configFilePath);
                // Keeps only the characters the API reported and drops the terminator and the
                // unused spaces. For example, for PrefImageResize=640 the call returns 3 and the
                // result is "640".
                xValue = xValue.Substring(0, size);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false, "");
                // On an exception the partly filled buffer is discarded and "" is returned, so
                // callers fall back to their defaults.
                xValue = "";
                ProjectData.ClearProjectError();
            }
            return xValue;
        }
        // ----------------------------------------------------------------------------
        internal static bool SaveSetting(string section, string keyValue,
            string valueToSave, bool encryptValue = false)
        {
            bool retValue = false;

            try
            {
                // With no prefs path nothing is written and false is returned.
                if (_prefsFilePath.Length > 0)
                {
                    if (encryptValue)
                    {
                        // Scrambling happens before the write, so the file holds only the digit
                        // form. Reads must pass decryptValue=true to get the plain text back.
                        valueToSave = EncryptText(valueToSave);
                    }
                    // The result comes from WriteConfigFile, and the write goes straight to disk
                    // on each call; nothing is cached here.
                    retValue = WriteConfigFile(_prefsFilePath, section, keyValue, valueToSave);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false, "");
                ProjectData.ClearProjectError();
            }
            return retValue;
        }
        // ----------------------------------------------------------------------------
        private static bool WriteConfigFile(string configFilePath,
            string section, string keyValue, string valueToSave)
        {
            bool flag = true;
            try
            {
                // The call creates the file, section and key when they are missing. A negative
                // return shows a message box and yields false; an exception is logged and also
                // yields false.
                if (WritePrivateProfileString(ref section, ref keyValue,
                    ref valueToSave, ref configFilePath) < 0)
                {
                    // ERROR
                    MessageBox.Show("An error occurred trying to write to the configuration file called '"
                        + configFilePath + "'.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false, "");

                flag = false;
                ProjectData.ClearProjectError();

            }
            return flag;
        }
        // ----------------------------------------------------------------------------
        internal static void DeleteSetting(string section, string keyValue)
        {
            try
            {
                if (_prefsFilePath.Length > 0)
                {
                    // Passes null as the value; WritePrivateProfileString removes a key when given
                    // a null string. The empty-path check repeats the one inside SaveSetting.
                    SaveSetting(section, keyValue, null);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false, "");

                ProjectData.ClearProjectError();
            }
        }
        // ----------------------------------------------------------------------------
        // User Filter Settings:
        // ----------------------------------------------------------------------------
        internal static string UserFilterByTable(string tableName)
        {
            // Filters are kept per table in the "UserFilters" section, keyed by table name; a
            // table with no filter reads as "".
            return UserPrefRead("UserFilters", tableName);
        }
        // ----------------------------------------------------------------------------
        internal static void UserFilterClearByTable(string tableName)
        {
            // Clearing writes an empty string, which leaves the key in the file with no value
            // instead of removing it.
            UserPrefSave("UserFilters", tableName, "");
        }
        // ----------------------------------------------------------------------------
        internal static bool SetUserFilter(string tableName, string fldNames, string fldTypes,
            string fldVisible)
        {
            bool retValue = false;
            string curSetting = gPrefs.UserPrefRead("UserFilters", tableName);
            string origFilters = curSetting;
            string userfldNames = "";
            string userfldTypes = "";
            // The three pipe lists run in parallel: index i of each describes the same field.
            // fldTypes and fldVisible need at least as many entries as fldNames, or indexing
            // throws and the catch leaves the result false.
            string[] fldName = fldNames.Split('|');
            string[] fldType = fldTypes.Split('|');
            string[] isVisible = fldVisible.Split('|');
            // Wrapping the system field list in pipes lets Contains match whole names only, so
            // "|Name|" does not match inside "|FirstName|".
            string hideFields = "|" + mData.SystemFields + "|";
            int i = 0;

            try
            {
                // Removing "IsActive|" keeps an IsActive field from being hidden by this list, so
                // it can still be offered for filtering.
                hideFields = hideFields.Replace("IsActive|", "");

                // ----------------------------------------------------------------------------
                int loopTo = fldName.GetUpperBound(0);
                for (i = 0; i <= loopTo; i++)
                {
                    // A field is offered for filtering only if its visible flag is non-empty, it
                    // is not a hidden system field, its name does not end in _KeyID, and its type
                    // is neither mData.FLDTYPE_IMAGE nor mData.FLDTYPE_MEMO.
                    if (isVisible[i].Length > 0)
                    {
                        if (!hideFields.Contains("|" + fldName[i] + "|"))
                        {
                            if (!fldName[i].EndsWith("_KeyID"))
                            {
                                string curType = fldType[i];
                                if (Operators.CompareString(curType,
                                    mData.FLDTYPE_IMAGE, false) != 0)
                                {
                                    if (Operators.CompareString(curType,
                                        mData.FLDTYPE_MEMO, false) != 0)
                                    {
                                        userfldNames = userfldNames + fldName[i] + "|";
                                        userfldTypes = userfldTypes + fldType[i] + "|";
                                    }
                                }
                            }
                        }
                    }
                }
                // Trims the trailing separators left by the loop, so the dialog gets "A|B" instead
                // of "A|B|".
                userfldNames = userfldNames.TrimEnd('|');
                userfldTypes = userfldTypes.TrimEnd('|');
                // ----------------------------------------------------------------------------
                if (mData.ShowFiltersDialog(ref curSetting, userfldNames, userfldTypes, false))
                {
                    if (Operators.CompareString(curSetting, origFilters, false) != 0)
                    {
                        gPrefs.UserPrefSave("UserFilters", tableName, curSetting);
                    }
                }
                // True when the filter text ended up different from the stored original; an
                // unchanged filter, or an exception, gives false.
                retValue = (Operators.CompareString(curSetting, origFilters, false) != 0);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                fldName = null;
                fldType = null;
                isVisible = null;
            }

            return retValue;
        }
        // ----------------------------------------------------------------------------
        internal static System.Drawing.Color PrefFormBackColorByTable(string tableName)
        {
            // Starts from the global default color; a numeric CustomFormBackColor stored under the
            // table's own section overrides it.
            Color retValue = _defaultBackcolor;
            try
            {
                string curValue = gPrefs.UserPrefRead(tableName, "CustomFormBackColor");
                if ((curValue.Length > 0) && Information.IsNumeric(curValue))
                {
                    retValue = System.Drawing.Color.FromArgb(Conversions
                        .ToInteger(curValue));
                }
                // Still equal to the default means no usable per-table color was found, or the
                // stored one matched the default, so the user's global PrefFormBackColor is used
                // instead.
                if (retValue == _defaultBackcolor)
                {
                    retValue = PrefFormBackColor;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false, "");

                ProjectData.ClearProjectError();
            }
            return retValue;
        }
        // ----------------------------------------------------------------------------
        internal static void PrefFormBackColorByTableSave(string tableName, string curColor)
        {
            // curColor is stored as given. PrefFormBackColorByTable uses it only if it is numeric,
            // so a non-numeric string is ignored on read.
            gPrefs.UserPrefSave(tableName, "CustomFormBackColor", curColor);
        }
        // ----------------------------------------------------------------------------
        internal static bool PrefDisplayParentOnTabByTable(string tableName)
        {
            bool retValue = false;
            // Read before the try block, so an exception from this read is not caught by this
            // method.
            string curValue = gPrefs.PrefDisplayParentOnTab;
            
            try
            {
                if (curValue.Length > 0)
                {
                    // For example, "Orders|Items" becomes "|Orders|Items|", which contains
                    // "|Items|" but not "|Item|", so only whole table names match; the match is
                    // case-sensitive.
                    curValue = "|" + curValue + "|"; 
                    retValue = curValue.Contains("|" + tableName + "|");
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                retValue = false;
                ProjectData.ClearProjectError();
            }
            return retValue;
        }
        // ----------------------------------------------------------------------------
        // Encrypting and Unencrypting Text
        // ----------------------------------------------------------------------------
        internal static string EncryptText(string originalValue)
        {
            string retValue = originalValue;
            try
            {
                // Values that already pass IsEncrypted are returned unchanged, so scrambling is
                // never applied twice. This also means a plain value made only of digits, with a
                // length that is a multiple of three such as "123456", is stored as it is.
                if (!IsEncrypted(retValue))
                {
                    retValue = ScrambleText(retValue);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // On any failure the original text is returned, so a caller always gets a usable
                // string back.
                retValue = originalValue;
                gLogs.WriteErrorLog("EncryptText:\r\n" + ex.Message + "\r\n"
                    + ex.ToString(), "", false);
                ProjectData.ClearProjectError();
            }
            return retValue;
        }
        // ----------------------------------------------------------------------------
        internal static string UnencryptText(string originalValue)
        {
            string retValue = originalValue;
            try
            {
                // Empty input is returned unchanged, and so is text that IsEncrypted rejects, so
                // plain values read with decryptValue=true come back as stored.
                if ((retValue.Length > 0) && IsEncrypted(retValue))
                {
                    retValue = UnscrambleText(retValue);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                retValue = originalValue;
                gLogs.WriteErrorLog("UnencryptText:\r\n" + ex.Message + "\r\n"
                    + ex.ToString(), "", false);
                ProjectData.ClearProjectError();
            }
            return retValue;
        }
        // ----------------------------------------------------------------------------
        internal static bool IsEncrypted(string valueText)
        {
            // Recognizes the output form of ScrambleText: a length that is a multiple of 3, with
            // every 3-character chunk numeric. An empty string passes, because 0 is a multiple of
            // 3 and the loop never runs.
            bool retValue = true;
            int i = 0;
            int totLen = valueText.Length;

            try
            {
                if ((totLen % 3) == 0)
                {
                    int loopTo = valueText.Length;
                    // Strings.Mid is 1-based, so i steps 1, 4, 7 and so on over the chunks.
                    // IsNumeric also accepts chunks such as "-12".
                    for (i = 1; i <= loopTo; i += 3)
                    {
                        if (!Information.IsNumeric(Strings.Mid(valueText, i, 3)))
                        {
                            retValue = false;
                            break;
                        }
                    }
                }
                else
                {
                    retValue = false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                retValue = false;
                gLogs.WriteErrorLog("IsEncrypted:\r\n" + ex.Message
                    + "\r\n" + ex.ToString(), "", false);
                ProjectData.ClearProjectError();
            }
            return retValue;
        }
        // ----------------------------------------------------------------------------
        private static string ScrambleText(string valueText)
        {
            // Each character becomes its Strings.Asc code padded to three digits; the codes are
            // joined and the whole digit string is reversed. For example, "AB" gives 065 and 066,
            // joined as "065066" and reversed to "660560".
            string retValue = "";
            string asciiValue = "";
            int i = 0;

            try
            {
                int loopTo = valueText.Length;
                for (i = 1; i <= loopTo; i++)
                {
                    asciiValue = Strings.Asc(Conversions.ToChar(Strings
                        .Mid(valueText, i, 1))).ToString();
                    // The two checks run one after the other, so a one-digit code gets two zeros:
                    // 9 becomes "09" and then "009".
                    if (asciiValue.Length == 1)
                    {
                        asciiValue = "0" + asciiValue;
                    }
                    if (asciiValue.Length == 2)
                    {
                        asciiValue = "0" + asciiValue;
                    }
                    retValue = retValue + asciiValue;
                }
                // Reversing puts the last character's digits first, in reverse order;
                // UnscrambleText reverses again before reading the chunks.
                retValue = Strings.StrReverse(retValue);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // On failure the input is returned unscrambled, and SaveSetting then writes it as
                // plain text.
                retValue = valueText;
                gLogs.WriteErrorLog("ScrambleText:\r\n" + ex.Message 
                    + "\r\n" + ex.ToString(), "", false);
                ProjectData.ClearProjectError();
            }
            return retValue;
        }
        // ----------------------------------------------------------------------------
        private static string UnscrambleText(string valueText)
        {
            string retValue = "";
            string origValue = valueText;
            string newASCII = "";
            int curASCII = 0;
            int i = 0;

            try
            {
                // Inputs of two characters or fewer return "", since no full 3-digit chunk fits.
                if (valueText.Length > 2)
                {
                    // Undoes the reversal: "660560" becomes "065066", which is read as 65 and 66
                    // to give "AB".
                    valueText = Strings.StrReverse(valueText);
                    int loopTo = valueText.Length;
                    for (i = 1; i <= loopTo; i += 3)
                    {
                        curASCII = Conversions.ToInteger(Strings
                            .Mid(valueText, i, 3));
                        // Codes of 256 or more are skipped and leave no character in the result.
                        if (curASCII < 256)
                        {
                            newASCII = Conversions.ToString(Strings
                                .Chr(curASCII));
                            retValue = retValue + newASCII;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // If a chunk fails to convert, the whole scrambled input is returned unchanged
                // instead of a partial result.
                retValue = origValue;
                gLogs.WriteErrorLog("UnscrambleText:\r\n" + ex.Message 
                    + "\r\n" + ex.ToString(), "", false);
                ProjectData.ClearProjectError();
            }
            return retValue;
        }
    }
}
