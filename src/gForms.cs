/*
 * Restores and saves a form's window state, size, position and splitter through per-user
 * preferences in gPrefs, keyed by the form's Name or by an alternate key. LocateMe reads the
 * values, clamps them to the screen and the form's minimum size, and applies them. LocateMeSave
 * writes the same values back, so both calls must use the same altKey. MoveToPrimaryScreen
 * supplies the primary screen's working area when LocateMe is asked to open there. Exceptions are
 * logged through gLogs.WriteToLog, not thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace BaseCode6
{
    [StandardModule]
    sealed class gForms
    {
        /// <summary>
        /// Applies saved placement to fDlg. When showMe is true, the form is hidden while its size
        /// and position change and shown again at the end.
        /// </summary>
        internal static void LocateMe(ref Form fDlg, bool showMe = true, string altKey = "", bool maximizeByDefault = false, bool openOnPrimaryScreen = false)
        {
            // fLeft, fTop, fHeight and fWidth start from the form's current bounds, so any value
            // without a usable preference keeps its current setting.
            string prefKey = fDlg.Name;
            int fLeft = fDlg.Left;
            int fTop = fDlg.Top;
            int fHeight = fDlg.Height;
            int fWidth = fDlg.Width;
            string tmpTruePref = "";
            try
            {
                if (altKey.Length > 0)
                {
                    prefKey = altKey;
                }
                if (showMe)
                {
                    fDlg.Hide();
                }
                bool handleOwnPosition = false;
                // Resizable and borderless forms get their window state restored, and their size
                // too unless borderless. Fixed-border forms only get their position.
                if (fDlg.FormBorderStyle == FormBorderStyle.Sizable | fDlg.FormBorderStyle == FormBorderStyle.None | fDlg.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                {
                    tmpTruePref = gPrefs.UserPrefRead(prefKey, "Maximize", false);
                    // & binds tighter than |, so this reads as (maximizeByDefault and nothing
                    // saved) or saved "1". A first run with maximizeByDefault true opens
                    // maximized, while a saved "0" overrides the default.
                    if (maximizeByDefault & tmpTruePref.Length == 0 | String.CompareOrdinal(tmpTruePref, "1") == 0)
                    {
                        fDlg.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        fDlg.WindowState = FormWindowState.Normal;
                        if ((fDlg.FormBorderStyle != FormBorderStyle.None))
                        {
                            tmpTruePref = gPrefs.UserPrefRead(prefKey, "Height", false);
                            if (tmpTruePref.Length > 0)
                            {
                                // Only numeric values above zero replace the current height, and
                                // the same rule applies to width below.
                                if (Information.IsNumeric(tmpTruePref) && Conversions.ToInteger(tmpTruePref) > 0)
                                {
                                    fHeight = Conversions.ToInteger(tmpTruePref);
                                }
                            }
                            tmpTruePref = gPrefs.UserPrefRead(prefKey, "Width", false);
                            if (tmpTruePref.Length > 0)
                            {
                                if (Information.IsNumeric(tmpTruePref) && Conversions.ToInteger(tmpTruePref) > 0)
                                {
                                    fWidth = Conversions.ToInteger(tmpTruePref);
                                }
                            }
                            // Size is first capped at the working area, then raised to
                            // MinimumSize, so the minimum wins. A saved height of 1200, a working
                            // area 1040 high and a minimum of 1100 give 1040, then 1100.
                            if (fHeight > BaseCode6.My.MyProject.Computer.Screen.WorkingArea.Height)
                            {
                                fHeight = BaseCode6.My.MyProject.Computer.Screen.WorkingArea.Height;
                            }
                            if (fWidth > BaseCode6.My.MyProject.Computer.Screen.WorkingArea.Width)
                            {
                                fWidth = BaseCode6.My.MyProject.Computer.Screen.WorkingArea.Width;
                            }
                            if (fDlg.MinimumSize.Height > 0)
                            {
                                if (fHeight < fDlg.MinimumSize.Height)
                                {
                                    fHeight = fDlg.MinimumSize.Height;
                                }
                            }
                            if (fDlg.MinimumSize.Width > 0)
                            {
                                if (fWidth < fDlg.MinimumSize.Width)
                                {
                                    fWidth = fDlg.MinimumSize.Width;
                                }
                            }
                            fDlg.Size = new System.Drawing.Size(fWidth, fHeight);
                        }
                        // A maximized form is not repositioned here; only a form in the Normal
                        // state goes on to positioning.
                        handleOwnPosition = true;
                    }
                }
                else if (fDlg.FormBorderStyle == FormBorderStyle.FixedToolWindow | fDlg.FormBorderStyle == FormBorderStyle.FixedDialog | fDlg.FormBorderStyle == FormBorderStyle.FixedSingle | fDlg.FormBorderStyle == FormBorderStyle.Fixed3D)
                {
                    handleOwnPosition = true;
                }
                // Positioning is done here only for StartPosition Manual; any other start position
                // leaves placement to Windows Forms.
                if ((fDlg.StartPosition != FormStartPosition.Manual))
                {
                    handleOwnPosition = false;
                }
                if (handleOwnPosition)
                {
                    Rectangle scrnRec = new Rectangle();
                    if (openOnPrimaryScreen)
                    {
                        // Fills scrnRec with the primary screen's working area and moves the form
                        // to its origin. Only the rectangle's Width and Height feed the
                        // calculations below.
                        MoveToPrimaryScreen(ref scrnRec, ref fDlg);
                    }
                    else
                    {
                        scrnRec = BaseCode6.My.MyProject.Computer.Screen.WorkingArea;
                    }
                    tmpTruePref = gPrefs.UserPrefRead(prefKey, "Top", false);
                    if (tmpTruePref.Length > 0)
                    {
                        if (Information.IsNumeric(tmpTruePref))
                        {
                            // A negative saved Top means centered vertically. For a working area
                            // 1040 high and a form 600 high, the centered top is 220.
                            fTop = Conversions.ToInteger(tmpTruePref) < 0 ? checked((int)Math.Round((double)(scrnRec.Height - fHeight) / 2.0)) : Conversions.ToInteger(tmpTruePref);
                            // A form that would extend past the bottom is lifted to 10 pixels
                            // above it. A saved top of 700 with the figures above gives 1040 - 600
                            // - 10 = 430.
                            if (checked(fTop + fDlg.Height) > scrnRec.Height)
                            {
                                fTop = checked(scrnRec.Height - fDlg.Height - 10);
                            }
                        }
                    }
                    else
                    {
                        fTop = checked((int)Math.Round((double)(scrnRec.Height - fHeight) / 2.0));
                    }
                    if (fTop < 0)
                    {
                        fTop = 0;
                    }
                    tmpTruePref = gPrefs.UserPrefRead(prefKey, "Left", false);
                    if (tmpTruePref.Length > 0)
                    {
                        if (Information.IsNumeric(tmpTruePref))
                        {
                            // Left follows the same centering rule as Top but has no right-edge
                            // check. A working area 1920 wide and a form 800 wide center at 560.
                            fLeft = Conversions.ToInteger(tmpTruePref) < 0 ? checked((int)Math.Round((double)(scrnRec.Width - fWidth) / 2.0)) : Conversions.ToInteger(tmpTruePref);
                        }
                    }
                    else
                    {
                        fLeft = checked((int)Math.Round((double)(scrnRec.Width - fWidth) / 2.0));
                    }
                    fDlg.Location = new System.Drawing.Point(fLeft, fTop);
                }
                // Only a control named SplitContainer1, searched through all nested controls, is
                // handled, and the first match is used.
                var myCtrl = fDlg.Controls.Find("SplitContainer1", true);
                if (myCtrl != null && myCtrl.Length != 0)
                {
                    SplitContainer isSplit = (SplitContainer)myCtrl[0];
                    if (isSplit != null)
                    {
                        if (fDlg.WindowState == FormWindowState.Maximized)
                        {
                            // A maximized form gets a fixed distance of 180. A normal form gets
                            // the saved value, or 270 when none is saved, and keeps its current
                            // distance if the saved value is not numeric.
                            isSplit.SplitterDistance = 180;
                        }
                        else
                        {
                            tmpTruePref = gPrefs.UserPrefRead(prefKey, "Splitter", false);
                            if (tmpTruePref.Length > 0)
                            {
                                if (Information.IsNumeric(tmpTruePref))
                                {
                                    isSplit.SplitterDistance = Conversions.ToInteger(tmpTruePref);
                                }
                            }
                            else
                            {
                                isSplit.SplitterDistance = 270;
                            }
                        }
                    }
                }
                if (showMe)
                {
                    fDlg.Show();
                }
            }
            catch (Exception exception)
            {
                gLogs.WriteToLog(ref exception, false, "");
            }
        }

        internal static void LocateMeSave(ref Form fDlg, string altKey = "")
        {
            string prefKey = fDlg.Name;
            try
             {
                if (altKey.Length > 0)
                {
                    prefKey = altKey;
                }
                // Top and Left are stored only when greater than zero, so a form at or beyond the
                // top or left edge keeps its earlier saved value.
                if (fDlg.Top > 0)
                {
                    gPrefs.UserPrefSave(prefKey, "Top", Conversions.ToString(fDlg.Top), false);
                }
                if (fDlg.Left > 0)
                {
                    gPrefs.UserPrefSave(prefKey, "Left", fDlg.Left.ToString(), false);
                }
                // Window state and size are stored only for Sizable and SizableToolWindow borders.
                if (fDlg.FormBorderStyle == FormBorderStyle.Sizable | fDlg.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                {
                    string fMax = "0";
                    // A minimized form is recorded as maximized, so LocateMe reopens it maximized.
                    if (fDlg.WindowState == FormWindowState.Maximized | fDlg.WindowState == FormWindowState.Minimized)
                    {
                        fMax = "1";
                    }
                    gPrefs.UserPrefSave(prefKey, "Maximize", fMax, false);
                    // Height and Width are written only in the normal state, so the size saved
                    // before maximizing survives for the next normal open.
                    if (String.CompareOrdinal(fMax, "0") == 0)
                    {
                        gPrefs.UserPrefSave(prefKey, "Height", fDlg.Height.ToString(), false);
                        gPrefs.UserPrefSave(prefKey, "Width", fDlg.Width.ToString(), false);
                    }
                }
                var myCtrl = fDlg.Controls.Find("SplitContainer1", true);
                if (myCtrl != null && myCtrl.Length != 0)
                {
                    SplitContainer isSplit = (SplitContainer)myCtrl[0];
                    if (isSplit != null)
                    {
                        gPrefs.UserPrefSave(prefKey, "Splitter", Conversions.ToString(isSplit.SplitterDistance), false);
                    }
                }
            }
            catch (Exception exception)
            {
                gLogs.WriteToLog(ref exception, false, "");
            }
        }

        /// <summary>
        /// Sets workRec to the working area of the first screen marked primary and moves thisForm
        /// to that area's top-left corner. If no screen is marked primary, both are left unchanged.
        /// </summary>
        internal static void MoveToPrimaryScreen(ref Rectangle workRec, ref Form thisForm)
        {
            try
            {
                foreach (var myScrn in Screen.AllScreens)
                {
                    if (myScrn.Primary)
                    {
                        workRec = myScrn.WorkingArea;
                        thisForm.Location = workRec.Location;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                gLogs.WriteToLog(ref exception, true, "");
            }
        }
    }
}
