// Stand-in for the maker's licensing library (LorsaRix.Licensing), which can't be had here.
// It keeps the trial: the first check stamps the start date in a file beside the user's
// settings, and CheckLicense is true only while TrialDays have not run out (a stamp that can't be
// read or written leaves none). No key is ever accepted, so LicensedUser stays false.
using System;
using System.Globalization;
using System.IO;

namespace LorsaRix.Licensing
{
    public class LicensingLibrary
    {
        private readonly string _productCode;

        public LicensingLibrary(string productCode, string productName, string webSite)
        {
            _productCode = productCode;
            ProductName = productName;
        }

        public string ProductName { get; }
        public int TrialDays { get; set; }
        public bool LicensedUser { get; private set; }
        public string AdditionalInfo { get; private set; } = "";

        /// <summary>The file that holds the first day of the trial.</summary>
        public string TrialFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _productCode + ".trial"); }
        }

        public int TrialDaysLeft
        {
            get
            {
                DateTime start = DateTime.Today;
                try
                {
                    if (File.Exists(TrialFile))
                        DateTime.TryParseExact(File.ReadAllText(TrialFile).Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out start);
                    else
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(TrialFile));
                        File.WriteAllText(TrialFile, start.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                    }
                }
                catch (Exception)
                {
                    // A stamp that can't be read or written leaves no trial days.
                    return 0;
                }
                // A stamp dated after today gives no more than the whole trial.
                return Math.Max(0, Math.Min(TrialDays, TrialDays - (int)(DateTime.Today - start).TotalDays));
            }
        }

        public bool CheckLicense()
        {
            LicensedUser = false;
            int left = TrialDaysLeft;
            AdditionalInfo = left > 0 ? "Trial version: " + left + " day(s) left." : "The trial period has ended.";
            return left > 0;
        }

        /// <summary>Registration needs the maker's licence server, which refuses every key here.</summary>
        public bool Register(string userName, string licenseKey)
        {
            AdditionalInfo = "The license key was refused.";
            return false;
        }
    }
}
