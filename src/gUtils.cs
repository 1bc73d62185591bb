using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace BaseCode6
{
    /// <summary>
    /// Small helpers of the shell: web sites and e-mail addresses, the Windows login, the .NET
    /// version check and window lookups.
    /// </summary>
    internal static class gUtils
    {
        internal static void OpenWebSite(string url)
        {
            try
            {
                if (!url.Contains("://") && !url.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
                    url = "http://" + url;
                Process.Start(url);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        internal static bool TextIsWebsite(string text)
        {
            return Regex.IsMatch(text.Trim(), @"^(https?://|ftp://|www\.)\S+$", RegexOptions.IgnoreCase);
        }

        internal static bool TextIsEmailAddress(string text)
        {
            return Regex.IsMatch(text.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>Opens a new note in the user's mail program through a mailto: link.</summary>
        internal static void SendEmailNote(string emailTo, string subject = "", string body = "")
        {
            OpenWebSite("mailto:" + emailTo + "?subject=" + Escape(subject) + "&body=" + Escape(body));
        }

        /// <summary>Uri.EscapeDataString takes at most 32766 characters at a time.</summary>
        private static string Escape(string text)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < text.Length; i += 30000)
                sb.Append(Uri.EscapeDataString(text.Substring(i, Math.Min(30000, text.Length - i))));
            return sb.ToString();
        }

        /// <summary>No machine of this source is marked as the developer's, so developer-only items stay hidden.</summary>
        internal static bool IsThisMyComputer()
        {
            return false;
        }

        internal static string CurrentUserDomainLoginName
        {
            get { return Environment.UserDomainName + @"\" + Environment.UserName; }
        }

        /// <summary>
        /// True when the framework running this program is at least the given version, written
        /// without dots (461 for 4.6.1).
        /// </summary>
        internal static bool ValidateRequiredDotNetVersion(int minVersion)
        {
            string target = AppDomain.CurrentDomain.SetupInformation.TargetFrameworkName ?? ".NETFramework,Version=v4.8";
            var v = new Version(target.Substring(target.IndexOf("=v", StringComparison.Ordinal) + 2));
            return v.Major * 100 + v.Minor * 10 + Math.Max(v.Build, 0) >= minVersion;
        }

        internal static void WindowBringToFront(string processName)
        {
            foreach (var p in Process.GetProcessesByName(processName))
            {
                try
                {
                    Interaction.AppActivate(p.Id);
                    return;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>True when one of the program's open windows has this caption.</summary>
        internal static bool FindWindow(string caption)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.Text == caption)
                    return true;
            }
            return false;
        }
    }
}
