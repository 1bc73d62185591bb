/*
 * Provides static text helpers for a Windows Forms application. They cover formatting of dates,
 * numbers, phone, zip and tax values, splitting and joining "|"-delimited lists, fixed-width text
 * reports built from data, key-to-character mapping, list builders, font round-tripping and random
 * passwords. Most methods wrap their work in try/catch, log failures through gLogs and hand back a
 * fallback such as an empty string, null or the unchanged input. Report text flows from
 * ConvertDataToText, which sorts a DataTable view and passes a copy to ArrangeTableIntoText; that
 * method sizes lines with CalculateMaxCharsPerLine and formats values with FormatDisplayText,
 * which uses FormatPhoneNumber and FormatZipCode. The only shared state is the password length,
 * kept in user preferences through gPrefs with _defPwdLen as fallback, which CreateRandomPassword
 * reads on each call.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using System.Windows.Forms; //Text length measurements

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;

using System.Data;

using BaseCode6.My;
using System.Linq;

namespace BaseCode6
{
  /// <summary>
  /// All members are static, so the class carries no instance state and is used as a function
  /// library.
  /// </summary>
  internal sealed class gText
  {

    /// <summary>
    /// Password length for generated passwords, stored as text under section "General", key
    /// "PasswordLength" through gPrefs. The getter reads the stored value on each access, so a
    /// value saved through the setter is seen on the next read.
    /// </summary>
    internal static int DefaultPasswordLength
    {
      get
      {
        string thisValue = gPrefs.UserPrefRead("General", "PasswordLength", false);
        // A missing preference comes back as an empty string, which is replaced by the built-in
        // default before conversion.
        if (thisValue.Length == 0) thisValue = _defPwdLen.ToString();
        // Text such as "abc" would make the integer conversion throw, so any non-numeric stored
        // value also falls back to the default. No lower or upper limit is applied, so a stored
        // "0" or "-5" is returned as is.
        if (!Versioned.IsNumeric(thisValue)) thisValue = _defPwdLen.ToString();
        // Conversions.ToInteger rounds numeric text that has a fraction, so a stored "12.7" is
        // read as 13.
        return Conversions.ToInteger(thisValue);
      }
      set
      {
        // The value is written as plain text; validation happens only in the getter when it is
        // read back.
        gPrefs.UserPrefSave("General", "PasswordLength", value.ToString(), false);

      }
    }

    #region Miscellaneous
    /// <summary>
    /// Returns the pixel width TextRenderer reports for the text drawn in the given font; the
    /// height is discarded. Any exception from the measurement yields 0, so callers cannot tell a
    /// failure from empty text.
    /// </summary>
    internal static int MeasureTextLength(string textValue, Font textFont)
    {
      int textLength = 0;
      try
      {
        textLength = TextRenderer.MeasureText(textValue, textFont).Width;
      }
      catch (Exception ex)
      {
        textLength = 0;
      }
      return textLength;
    }

    /// <summary>
    /// Builds a version label from the application assembly version through MyProject. Without
    /// formatting the numbers are joined with no separators, so version 6.2.15 gives "6215"; with
    /// formatting it gives "Release 6.02.15", the minor part padded to two digits. The revision is
    /// passed to string.Format, but the format string has no fourth placeholder, so it does not
    /// appear. On failure the exception is logged and an empty string is returned.
    /// </summary>
    internal static string VersionBuild(bool useFormat= false)
    {
      string stringToReturn = "";
      string buildFormat = "Release {0}.{1:00}.{2}";

      try
      {
        // Major is converted to a string first, so the following + operations join text instead of
        // adding the integers.
        stringToReturn = ! useFormat ? MyProject.Application.Info.Version.Major.ToString() + MyProject.Application.Info.Version.Minor + MyProject.Application.Info.Version.Build : string.Format(buildFormat, MyProject.Application.Info.Version.Major, MyProject.Application.Info.Version.Minor, MyProject.Application.Info.Version.Build, MyProject.Application.Info.Version.Revision);
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, true, "");
      }

      return stringToReturn;
    }

    /// <summary>
    /// Removes textToTrim once from the chosen end of originalText, in place through ref; repeated
    /// occurrences are not removed, so trimming "ab" from the end of "abab" leaves "ab". When the
    /// text does not start or end with textToTrim it is left unchanged. StartsWith and EndsWith
    /// here use culture-sensitive comparison. A null argument throws inside the try and is logged,
    /// with originalText unchanged.
    /// </summary>
    internal static void TrimTextFromString(ref string originalText, string textToTrim, bool trimStart)
    {

      try
      {
        if (trimStart)
        {
          if (originalText.StartsWith(textToTrim)) originalText = originalText.Substring(textToTrim.Length);
        }
        else
        {
          if (originalText.EndsWith(textToTrim)) originalText = originalText.Substring(0, originalText.Length - textToTrim.Length);
        }
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, false, "");
      }
    }

    internal static void TextAddNewValueToString(ref string originalText, string newText, string myDelimiter = "|")
    {
      //This Sub will add the New Text string to the Original string. 
      //- If the Original string is Blank, then just set to the New Text string.
      //- If Original string is Empty, just add New Text string.
      //- If the New Text is blank, do nothing to the Original string

      try
      {
        if (newText.Length > 0)
        {
          // The duplicate test is a plain case-sensitive substring search, so "art" is not added
          // to "party|cake" because it occurs inside "party". Example: "a|b" with new text "c"
          // becomes "a|b|c"; a null originalText throws here and is logged.
          if (! originalText.Contains(newText))
          {
            if (originalText.Length > 0)
            {
              originalText += myDelimiter + newText;
            }
            else
            {
              originalText = newText;
            }
          }
        }
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, true, "");
      }
    }

    /// <summary>
    /// Reorders a list of date strings in place so that newer years come first, converting each
    /// kept entry to the current culture's short date format. Entries that are empty or not
    /// recognized as dates are dropped. A key of the form "year - original text" is built for each
    /// entry, the keys are sorted as strings in ascending order, and the list is refilled from the
    /// end of the sorted keys to get descending years.
    /// </summary>
    internal static void SortDateListByYearDESC(ref System.Collections.ArrayList dateList)
    {
      var sortList = new System.Collections.ArrayList();

      try
      {
       	if (dateList==null) return;

        for (int idx = 0, loopTo = dateList.Count - 1; idx <= loopTo; idx++)
        {
          // The "length" member is read through late binding, so entries are expected to be
          // strings. An entry without such a member, for example a boxed DateTime, throws here;
          // because this happens before dateList.Clear, the caller's list is left as it was.
          if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(dateList[idx], null, "length", new object[] {}, null, null, null), 0, false) && Information.IsDate(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(dateList[idx])))
          {
            int thisYear = Conversions.ToDate(dateList[idx]).Year;
            // Within one year the key continues with the original text, so entries of the same
            // year are ordered as text, not by calendar. "3/5/2020" and "12/1/2020" give keys
            // "2020 - 3/5/2020" and "2020 - 12/1/2020"; the second sorts first, so after the
            // reversed walk "3/5/2020" is output before "12/1/2020".
            sortList.Add(Operators.ConcatenateObject((Conversions.ToString(thisYear) + " - "), dateList[idx]));
          }
        }

        sortList.Sort();
        // The caller's list is emptied only after every key is built; from here on an exception
        // would leave it partly refilled.
        dateList.Clear();

        for (int idx = sortList.Count - 1; idx >= 0; idx -= 1)
        {
          string sortRow = Conversions.ToString(sortList[idx]);

          if (sortRow.Length > 0)
          {
            if (sortRow.Contains(" - "))
            {
              // IndexOf(" - ") + 2 lands on the space before the original text, which Trim
              // removes; the text is then reparsed and reformatted, so any accepted date style
              // comes back as a short date string.
              sortRow = sortRow.Substring(sortRow.IndexOf(" - ") + 2).Trim();
              sortRow = Conversions.ToDate(sortRow).ToShortDateString();
            }
            dateList.Add(sortRow);
          }
        }
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, false, "");
      }
      finally
      {
        sortList.Clear();
        sortList = null;
      }
    }

    /// <summary>
    /// Reads the date a photo was taken from the image's EXIF metadata and returns it as a short
    /// date plus the raw time text. It returns an empty string when the tag is absent or parsing
    /// fails. Image.FromFile runs before the try, so a missing or unreadable file throws to the
    /// caller; once the image is loaded, the finally disposes it on every path.
    /// </summary>
    internal static string PhotoDateTaken(string imageFile)
    {
      Image imageData = Image.FromFile(imageFile);
      string dateToReturn = "";

      try
      {
        //Note: zero bytes seem to have been added to the end of the data to bring the length to an even number of words.
        foreach (PropertyItem imagePropItem in imageData.PropertyItems)
        {
          //(https://msdn.microsoft.com/en-us/library/system.drawing.imaging.propertyitem(v=vs.110).aspx)
          //DateTimeOriginal	36867	Tag indicating Date/Time when original image was generated
          if (imagePropItem.Id == 36867)
          {
            // The tag value is raw bytes decoded as ASCII, so the trailing zero padding described
            // above stays inside the string.
            dateToReturn = Encoding.ASCII.GetString(imagePropItem.Value);
            break;
          }
        }

        if (dateToReturn.Length > 0)
        {

          //Example: "2016:12:26 14:33:20", where 0:00 is 0:00 Hours, no PM/AM
          //There is a \x0 zero character added to the end of the string, as many as are needed to keep 
          //the number of characters in an even number, but always adding at least one.

          string timeText = "";

          // The time is everything after the first space, for example "14:33:20" from "2016:12:26
          // 14:33:20", and is appended unchanged to the result.
          if (dateToReturn.Contains(" ")) timeText = dateToReturn.Substring(dateToReturn.IndexOf(" ")).Trim();
          // Splitting on ':' also cuts through the time, so for the example the tokens are "2016",
          // "12", "26 14", "33" and "20"; only the first three are used.
          string[] dateTokens = dateToReturn.Split(Conversions.ToChar(":"));

          // Today's year, month and day are the fallback for each part that cannot be read, so a
          // partly readable value still yields a date.
          int dtYear = DateTime.Today.Year;
          int dtMonth = DateTime.Today.Month;
          int dtDay = DateTime.Today.Day;

          // The year is taken only when at least three tokens exist; the month is read only after
          // a numeric year, and the day only after a numeric month.
          if (Versioned.IsNumeric(dateTokens[0]) & dateTokens.GetUpperBound(0) >= 2)
          {
            dtYear = Conversions.ToInteger(dateTokens[0]);
            if (Versioned.IsNumeric(dateTokens[1]))
            {
              dtMonth = Conversions.ToInteger(dateTokens[1]);
              string dayText = dateTokens[2].ToString();
              if (dayText.Contains(" "))
              {
                // The day token also holds the hour ("26 14"), so it is cut at the space.
                dayText = dayText.Substring(0, dayText.IndexOf(" "));
              }
              if (Versioned.IsNumeric(dayText))
              {
                dtDay = Conversions.ToInteger(dayText);
              }
            }
          }

          // DateSerial rolls out-of-range month or day values over instead of failing, so a month
          // of 13 becomes January of the next year. For the example the result is "12/26/2016
          // 14:33:20" in a US culture.
          dateToReturn = DateAndTime.DateSerial(dtYear, dtMonth, dtDay).ToShortDateString();
          if (timeText.Length > 0) dateToReturn += " " + timeText;
          dateTokens = null;
        }
      }
      catch (Exception ex)
      {
        dateToReturn = "";
        gLogs.WriteErrorLog("PhotoDateTaken:\r\n" + ex.Message, ex.ToString(), false);
      }
      finally
      {
        // gWait.ShowProgressBar is called with an empty string on every exit after the image is
        // loaded, including after an exception.
        gWait.ShowProgressBar("");
        imageData.Dispose();
      }

      return dateToReturn;
    }
    #endregion

    #region Data Grid
    /// <summary>
    /// Examples of the rule above: 2024 and 2000 are leap years, while 1900 and 2023 are not.
    /// </summary>
    internal static bool IsLeapYear(int yearNumber)
    {
      //based on this algorithm:

      // if (year is not divisible by 4) then (it is a common year)
      // else if (year is not divisible by 100) then (it is a leap year)
      // else if (year is not divisible by 400) then (it is a common year)
      // else (it is a leap year)

      bool isLeap = false;
      try
      {
        if ((yearNumber % 4 == 0 && yearNumber % 100 != 0) || yearNumber % 400 == 0)
        {
          isLeap = true;
        }
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, true, "");
      }
      return isLeap;
    }

    /// <summary>
    /// Type-ahead completion for a TextBox, driven by keyCode. It finds the first list entry that
    /// begins with the typed text, ignoring case, and is not identical to it, ignoring case. The
    /// box text becomes that entry, and the caret is placed after the typed part with the rest of
    /// the entry selected, so the next keystroke replaces the suggestion.
    /// </summary>
    internal static void LookupTypeaheadValue(ref TextBox txtCtrl, ref System.Collections.ArrayList thisList, int keyCode)
    {
      string tempText = "";
      string tempValue = "";
      string tempLower = "";
      string testText = "";
      string testLower = "";
      int tempLen = 0;
      string thisValue = "";

      try
      {
        // Editing, navigation and modifier keys end the method without changes, so Backspace or
        // Delete do not bring a removed completion straight back.
        switch (keyCode)
        {
          case (int)Keys.Delete:
          case (int)Keys.Back:
          case (int)Keys.Tab:
          case (int)Keys.LineFeed:
          case (int)Keys.Enter:
          case (int)Keys.Home:
          case (int)Keys.End:
          case (int)Keys.ShiftKey:
          case (int)Keys.ControlKey:
          case (int)Keys.Menu:
            return;
        }

        tempLower = Strings.LCase(txtCtrl.Text);
        tempText = txtCtrl.Text;
        tempLen = tempText.Length;

        // The null check comes after the text is read, so a null list ends the method with the box
        // untouched.
        if (thisList == null) return;

        for (int idx = 0, loopTo = thisList.Count - 1; idx <= loopTo; idx++)
        {
          // Entries are compared through ToString, so non-string items work; a null entry throws,
          // which is caught and logged and ends the search.
          thisValue = thisList[idx].ToString();
          tempValue = thisValue;

          // Entries shorter than the typed text cannot match a prefix of that length and are
          // skipped, which also keeps Substring in range.
          if (thisValue.Length > 0 && tempLen <= thisValue.Length)
          {
            testText = thisValue.Substring(0, tempLen);
            testLower = Strings.LCase(testText);
            // The last condition excludes an entry equal to the whole typed text. Example: typed
            // "ap" with entries "Apricot" and "Apple" picks "Apricot" because it comes first, and
            // the box shows "Apricot" with "ricot" selected.
            if ((Operators.CompareString(tempText.ToLower(), testLower, false) == 0 | Operators.CompareString(tempText, testText, false) == 0) && Operators.CompareString(tempLower, Strings.LCase(tempValue), false) != 0)
            {
              testText = tempValue;
              if (testText.Length < tempLen)
                break;

              // The typed characters are replaced by the entry's own casing.
              txtCtrl.Text = testText;
              txtCtrl.SelectionStart = tempLen;
              txtCtrl.SelectionLength = testText.Length;
              break;
            }
          }
        }
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, false, "");
      }
    }
    #endregion

    #region File Routines

    /// <summary>
    /// Opens, shows or prints a file or folder through Process.Start. intOption 0 opens with shell
    /// execute, 10 opens a folder window and 1 uses the "Print" verb with a hidden window; any
    /// other value starts the path with no further settings. Returns false only when an exception
    /// other than the "no application is associated" case is caught.
    /// </summary>
    internal static bool LaunchFile(string filePath, int intOption, bool minimizeOpenFile = false)
    {
      bool isSuccessful = true;
      bool isStarted = false;
      Process processFile = new Process();

      try
      {
        processFile.StartInfo.FileName = filePath;
        switch (intOption)
        {
          case 0:
            {
              //Open the file
              processFile.StartInfo.UseShellExecute = true;

              // A path ending in a backslash is treated as a folder and shown in a normal window;
              // otherwise minimizeOpenFile chooses between a minimized and a maximized window.
              if (filePath.EndsWith(@"\"))
              {
                //Folder Requested
                processFile.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
              }
              else if (minimizeOpenFile)
              {
                processFile.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
              }
              else
              {
                //filePath is a file
                processFile.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
              }
              break;
            }
          case 10: //FolderWindow:
            {
              //Open a folder
              processFile.StartInfo.UseShellExecute = true;
              processFile.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
              break;
            }

          case 1: //Print
            {
              processFile.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
              processFile.StartInfo.Verb = "Print";
              break;
            }
        }

        // Start returns false when no new process was started, which skips the print cleanup in
        // the finally.
        isStarted = processFile.Start();
      }
      catch (Exception ex)
      {
        // When the shell reports that no program is associated with the file type and the file is
        // a .png, a .jpg copy is made in a temp location through gFiles and launched with the same
        // option. The result of that retry is not used and the method returns true; for any other
        // extension this case ends without logging and also returns true.
        if (ex.Message.ToLower().Contains("no application is associated"))
        {
          //Convert a .png file to .jpg and try again
          if (filePath.ToLower().EndsWith(".png"))
          {
            string filePathNew = gFiles.CreateTempDirTempFile(".jpg", Path.GetFileNameWithoutExtension(filePath), "");
            gFiles.ConvertImageFileFormat(filePath, ImageFormat.Jpeg, ref filePathNew, ".jpg", true);
            if (File.Exists(filePathNew))
            {
              // The retry passes only intOption, so minimizeOpenFile falls back to false for the
              // converted file.
              LaunchFile(filePathNew, intOption);
            }
          }
        }
        else
        {
          gLogs.WriteToLog(ref ex, false, "");
          isSuccessful = false;
        }
      }
      finally
      {
        // For printing, the finally waits until the started program is idle, asks it to close its
        // main window and releases the Process. This happens only when Start reported a new
        // process and it has not already exited.
        if (intOption == 1 && isStarted)
        {
          if (!processFile.HasExited)
          {
            processFile.WaitForInputIdle();
            processFile.CloseMainWindow();
            processFile.Close();
          }
        }
      }

      return isSuccessful;
    }

    #endregion

    #region I/O String Parsing
    /// <summary>
    /// Turns a key event into the text of the character it stands for. Two switches run in order:
    /// the first maps by the lower-cased key name, and the second maps by KeyCode and overrides the
    /// first wherever it has a case. Non-printing keys give an empty string, Backspace gives
    /// "back", and on an exception the lower-cased key name is returned.
    /// </summary>
    internal static string SwapKeyCodeForText(KeyEventArgs e)
    {
      string newText;
      newText = e.KeyCode.ToString().ToLower();

      try
      {
        switch (newText ?? "")
        {
          case "oemminus":
            {
              newText = "-";
              break;
            }
          case "oemplus":
            {
              newText = "+";
              break;
            }
          case "oemcomma":
            {
              newText = ",";
              break;
            }
          case "oemperiod":
            {
              newText = ".";
              break;
            }
          case "oembackslash":
            {
              newText = @"\";
              break;
            }
          case "oemquestion":
            {
              newText = "?";
              break;
            }
          case "oemsemicolon":
            {
              newText = ";";
              break;
            }
          case "&":
            {
              newText = "&";
              break;
            }
          default:
            {
              // Keys with no case above that are not OEM keys take the character of their numeric
              // key value, for example Keys.A (65) gives "A"; Shift is not consulted, so letters
              // come out upper-case. Unmatched OEM keys become empty.
              newText = !newText.StartsWith("oem") ? Strings.Chr(e.KeyValue).ToString() : "";
              break;
            }
        }

        // Digit keys on the main row and the keypad give digits, and with Shift they give the
        // symbols shown above the digits ("1" becomes "!", "2" becomes "@", and so on). Several
        // OEM keys share these cases, so OemSemicolon, first mapped to ";" above, ends up as "1",
        // or "!" with Shift.
        switch (e.KeyCode)
        {
          case Keys.D0:
          case Keys.NumPad0:
            {
              newText = "0";
              break;
            }
          case Keys.D1:
          case Keys.NumPad1:
          case Keys.OemSemicolon:
            {
              newText = "1";
              if (e.Shift)
                newText = "!";
              break;
            }

          case Keys.D2:
          case Keys.NumPad2:
          case Keys.OemQuestion:
            {
              newText = "2";
              if (e.Shift)
                newText = "@";
              break;
            }

          case Keys.D3:
          case Keys.NumPad3:
          case Keys.Oemtilde:
            {
              newText = "3";
              if (e.Shift)
                newText = "#";
              break;
            }

          case Keys.D4:
          case Keys.NumPad4:
          case Keys.OemOpenBrackets:
            {
              newText = "4";
              if (e.Shift)
                newText = "$";
              break;
            }

          case Keys.D5:
          case Keys.NumPad5:
          case Keys.OemPipe:
            {
              newText = "5";
              if (e.Shift)
                newText = "%";
              break;
            }

          case Keys.D6:
          case Keys.NumPad6:
          case Keys.OemCloseBrackets:
            {
              newText = "6";
              if (e.Shift)
                newText = "^";
              break;
            }

          case Keys.D7:
          case Keys.NumPad7:
          case Keys.OemQuotes:
            {
              newText = "7";
              if (e.Shift)
                newText = "&";
              break;
            }

          case Keys.D8:
          case Keys.NumPad8:
          case Keys.Oem8:
            {
              newText = "8";
              if (e.Shift)
                newText = "*";
              break;
            }

          case Keys.D9:
          case Keys.NumPad9:
            {
              newText = "9";
              if (e.Shift)
                newText = "(";
              break;
            }

          // Keypad operator keys map to their symbols; Separator maps to empty text.
          case Keys.Multiply:
            {
              newText = "*";
              break;
            }

          case Keys.Add:
            {
              newText = "+";
              break;
            }

          case Keys.Separator:
            {
              newText = "";
              break;
            }

          case Keys.Subtract:
            {
              newText = "-";
              break;
            }

          case Keys.Decimal:
            {
              newText = ".";
              break;
            }

          case Keys.Divide:
            {
              newText = "/";
              break;
            }

          // Mouse buttons, navigation, lock, modifier and function keys produce no text.
          case Keys.LButton:
          case Keys.RButton:
          case Keys.Cancel:
          case Keys.MButton:
          case Keys.Tab:
          case Keys.Clear:
          case Keys.Return:
          case Keys.ShiftKey:
          case Keys.ControlKey:
          case Keys.Menu:
          case Keys.Pause:
          case Keys.Capital:
          case Keys.Escape:
          case Keys.Prior:
          case Keys.Next:
          case Keys.End:
          case Keys.Home:
          case Keys.Left:
          case Keys.Up:
          case Keys.Right:
          case Keys.Down:
          case Keys.Select:
          case Keys.Print:
          case Keys.Execute:
          case Keys.Snapshot:
          case Keys.Insert:
          case Keys.Delete:
          case Keys.Help:
          case Keys.F1:
          case Keys.F2:
          case Keys.F3:
          case Keys.F4:
          case Keys.F6:
          case Keys.F7:
          case Keys.F8:
          case Keys.F9:
          case Keys.F10:
          case Keys.F11:
          case Keys.F12:
          case Keys.F13:
          case Keys.F14:
          case Keys.F15:
          case Keys.F16:
          case Keys.F17:
          case Keys.F18:
          case Keys.F19:
          case Keys.F20:
          case Keys.F21:
          case Keys.F22:
          case Keys.F23:
          case Keys.F24:
          case Keys.NumLock:
          case Keys.Scroll:
          case Keys.Control:
            {
              newText = "";
              break;
            }

          // Backspace is reported as the word "back" rather than a character, so callers can tell
          // it apart from typed text.
          case Keys.Back:
            {
              newText = "back";
              break;
            }

        }
      }
      catch (Exception ex)
      {
        newText = e.KeyCode.ToString().ToLower();
        gLogs.WriteErrorLog("SwapKeyCodeForText:\r\n" + ex.Message, ex.ToString(), false);
      }

      return newText;
    }

    /// <summary>
    /// Splits delimited text into a list with each item trimmed. Conversions.ToChar uses the first
    /// character of delimChar, so a longer delimiter splits on its first character only. Empty
    /// pieces are kept: "a | b||c" gives "a", "b", "" and "c". Empty text gives an empty list; null
    /// text throws inside the try, so null is returned and an error is logged.
    /// </summary>
    internal static System.Collections.ArrayList StringToArrayList(string textValue, string delimChar = "|")
    {
      System.Collections.ArrayList thisList = new System.Collections.ArrayList();
      try
      {
        if (textValue.Length > 0)
        {
          thisList = new System.Collections.ArrayList(textValue.Split(Conversions.ToChar(delimChar)));
          for (int idx = 0, loopTo = thisList.Count - 1; idx <= loopTo; idx++)
            thisList[idx] = thisList[idx].ToString().Trim();
        }
      }
      catch (Exception ex)
      {
        thisList = null;
        gLogs.WriteErrorLog("StringToArrayList:\r\n" + ex.Message, ex.ToString(), false);
      }

      return thisList;
    }

    /// <summary>
    /// Converts a list to a string array by joining it with "|" through ArrayListToString and
    /// splitting again, so empty items are dropped and an item containing "|" becomes several
    /// entries. An empty or null list produces "" from the join, and splitting that yields a
    /// one-element array holding "".
    /// </summary>
    internal static string[] ArrayListToStringArray(ref System.Collections.ArrayList thisList)
    {
      string[] stringArray = null;
      try
      {
        stringArray = ArrayListToString(ref thisList, "|").Split(Conversions.ToChar("|"));
      }
      catch (Exception ex)
      {
        stringArray = null;
      }
      return stringArray;
    }

    /// <summary>
    /// Joins the non-empty text of each item, following each with delimChar, then strips delimiters
    /// from the end in a loop: ["a", "", "b"] gives "a|b|" and then "a|b". The loop removes every
    /// trailing delimiter, including one inside the last item's own text, so ["a", "b|"] also gives
    /// "a|b". An empty list returns ""; a null list throws inside the try and returns "" after
    /// logging.
    /// </summary>
    internal static string ArrayListToString(ref System.Collections.ArrayList thisList, string delimChar = "|")
    {
      string stringToReturn = "";
      try
      {
        if (thisList.Count > 0)
        {

          foreach (object myItem in thisList)
          {
            var thisText = Conversions.ToString(myItem);
            if (thisText.Length > 0)
            {
              stringToReturn = stringToReturn + thisText + delimChar;
            }
          }

          if (stringToReturn.Length > 0)
          {
            while (stringToReturn.EndsWith(delimChar))
              stringToReturn = stringToReturn.Substring(0, stringToReturn.Length - delimChar.Length);
          }
        }
      }
      catch (Exception ex)
      {
        stringToReturn = "";
        gLogs.WriteErrorLog("ArrayListToString:\r\n" + ex.Message, ex.ToString(), false);
      }

      return stringToReturn;
    }

    /// <summary>
    /// Current date in the culture's short date format followed by the current short time, for
    /// example "3/5/2024 2:07 PM" in a US culture. The date and the time come from two separate
    /// clock reads.
    /// </summary>
    internal static string NowDateTimeToText()
    {
      string nowText = "";
      try
      {
        nowText = DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, true, "");
      }
      return nowText;
    }

    /// <summary>
    /// Turns a full month name and a year into a short date string for the first day of that month,
    /// or its last day when returnEndOfMonth is set. The year must be numeric and between 1900 and
    /// 2200; otherwise, or when the month name does not match, an empty string is returned.
    /// </summary>
    internal static string ConvertMonthYearToDate(string monthText, string yearText, bool returnEndOfMonth)
    {
      string returnDate = "";
      int monthNumber = 0;
      int dayNumber = 1;
      int loopNumber = 0;

      try
      {
        if (monthText.Length > 0 & yearText.Length > 0 && Versioned.IsNumeric(yearText) && Conversions.ToInteger(yearText) >= 1900 & Conversions.ToInteger(yearText) <= 2200)
        {
          loopNumber = 1;
          do
          {
            // Each month 1 to 12 is rendered as its full name ("MMMM") in the current culture and
            // compared upper-cased. The match ignores case but needs a full name in the current
            // language, so "Feb" does not match.
            string checkYear = DateAndTime.DateSerial(Conversions.ToInteger(yearText), loopNumber, 1).ToString("MMMM").ToUpper();
            if (Operators.CompareString(checkYear, monthText.ToUpper(), false) == 0)
            {
              monthNumber = loopNumber;

              if (returnEndOfMonth)
              {
                switch (monthNumber)
                {
                  case 1:
                  case 3:
                  case 5:
                  case 7:
                  case 8:
                  case 10:
                  case 12:
                    {
                      dayNumber = 31;
                      break;
                    }

                  case 2:
                    {
                      // February's length depends on the year: "February", "2024", true gives day
                      // 29 and "2/29/2024" in a US culture; for 2023 the day is 28.
                      dayNumber = IsLeapYear(Conversions.ToInteger(yearText)) ? 29 : 28;
                      break;
                    }

                  case 4:
                  case 6:
                  case 9:
                  case 11:
                    {
                      dayNumber = 30;
                      break;
                    }

                }
              }

              returnDate = DateAndTime.DateSerial(Conversions.ToInteger(yearText), monthNumber, dayNumber).ToShortDateString();
              break;
            }

            loopNumber += 1;
          }
          while (loopNumber <= 12);
        }
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, true, "");
      }
      return returnDate;
    }

    /// <summary>
    /// Lower-cases short joining words such as "The" or "Of" when they stand between single spaces,
    /// so "Gone With The Wind" becomes "Gone With the Wind". A word at the start or end of the
    /// text, or next to punctuation, is left alone, and matching is case-sensitive, so "THE" is
    /// unchanged. Replace does not overlap matches: in "X Of Of Y" the first match uses the space
    /// before the second "Of", so the result is "X of Of Y".
    /// </summary>
    internal static string CleanupKeyWords(string originalText)
    {
      string adjustedText = originalText;

      string[] keyWords = "And|As|Else|For|If|In|Is|Of|Or|On|The|To|Where".Split(Conversions.ToChar("|"));

      try
      {
        if (adjustedText.Length > 0)
        {
          foreach (string keyWord in keyWords)
          {
            string tempWord = " " + keyWord + " ";
            adjustedText = adjustedText.Replace(tempWord, tempWord.ToLower());
          }
        }
      }

      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, false, "");
      }

      finally
      {
        keyWords = null;
      }

      return adjustedText;
    }

    /// <summary>
    /// Makes a string usable as a file name by removing or replacing a set of characters. The dot
    /// becomes "_", so the name should be passed without its extension; "report.v2" becomes
    /// "report_v2". Runs of underscores are collapsed by two passes that replace "__" with "_",
    /// which reduces runs of up to four to one: "____" becomes "__", then "_".
    /// </summary>
    internal static string CleanupFileName(string origName)
    {
      string newName = origName;

      try
      {
        newName = newName.Replace("\"", "");
        newName = newName.Replace("#", "");
        newName = newName.Replace("%", "");
        newName = newName.Replace("*", "");

        newName = newName.Replace(":", " "); //Windows Will Ignore Colon anyway
        newName = newName.Replace(";", "_");

        newName = newName.Replace(">", "");
        newName = newName.Replace("<", "");
        newName = newName.Replace("?", "");
        newName = newName.Replace("/", "-");
        newName = newName.Replace(@"\", "-");
        newName = newName.Replace("~", "-");

        newName = newName.Replace("&", " ");
        newName = newName.Replace("{", "");
        newName = newName.Replace("}", "");
        newName = newName.Replace(".", "_");

        newName = newName.Replace("__", "_");
        newName = newName.Replace("__", "_");
      }

      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, false, "");
      }

      return newName;
    }

    /// <summary>
    /// Turns a caption into a table or field name. Punctuation is removed, "@" and "&amp;" become
    /// "_", spaces become "_" and doubled underscores are collapsed in two passes. A name that
    /// starts with a digit gets a "T" prefix: "2023 Sales (Q1)" becomes "2023_Sales_Q1" and then
    /// "T2023_Sales_Q1". When nothing is left, "Field1" or "Table1" is returned, depending on
    /// isFieldName.
    /// </summary>
    internal static string CleanupTableName(string origName, bool isFieldName = false)
    {
      string newName = origName;

      try
      {
        //After cleaning up the common characters...
        //Cannot start with a digit
        //Cannot use equal sign
        newName = newName.Replace("(", "");
        newName = newName.Replace(")", "");
        newName = newName.Replace("-", "");
        newName = newName.Replace(",", "");
        newName = newName.Replace(".", "");
        newName = newName.Replace(";", "");
        newName = newName.Replace(":", "");

        newName = newName.Replace("!", "");
        newName = newName.Replace("@", "_");
        newName = newName.Replace("$", "");
        newName = newName.Replace("%", "");
        newName = newName.Replace("#", "");
        newName = newName.Replace("?", "");
        newName = newName.Replace("&", "_");
        newName = newName.Replace("^", "");

        newName = newName.Replace("&", "");
        newName = newName.Replace("[", "");
        newName = newName.Replace("]", "");
        newName = newName.Replace("{", "");
        newName = newName.Replace("}", "");
        newName = newName.Replace("|", "");
        newName = newName.Replace("/", "");
        newName = newName.Replace(@"\", "");

        newName = newName.Replace("*", "");
        newName = newName.Replace("'", "");
        newName = newName.Replace(@"""", "");

        // Spaces are replaced only after the other characters are removed, so "a - b" becomes "a
        // b", then "a__b", and the collapse gives "a_b".
        newName = newName.Replace(" ", "_");
        newName = newName.Replace("__", "_");
        newName = newName.Replace("__", "_");

        //Keep this one at the end
        newName = newName.Replace(">", "");
        newName = newName.Replace("<", "");
        newName = newName.Replace("~", "");

        if (newName.Length > 0)
        {
          if (Versioned.IsNumeric(newName.Substring(0, 1)))
          {
            //Do NOT use 'Table' as an alternative
            newName = "T" + newName;
          }
        }
        else
        {
          newName = isFieldName ? "Field1" : "Table1";
        }
      }

      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, false, "");
      }

      return newName;
    }

    /// <summary>
    /// Builds report text from a DataTable. allFlds, allTyps and allFrmts are parallel
    /// "|"-separated lists giving column name, type code and display format for each field; the
    /// type and format lists need at least as many entries as allFlds, or an index error is logged
    /// through WriteErrorLog and "" is returned. The table's default view is sorted by each varchar
    /// field in list order, and a sorted copy goes to ArrangeTableIntoText.
    /// </summary>
    internal static string ConvertDataToText(ref DataTable dtTable, string allFlds, string allTyps, string allFrmts, float fontSize, int pageOrientation, string reportTitle = "", bool addSpacing = true, int adjustedMaxCharsPerLine = 0)
    {
      string outText = "";

      var tempFlds = allFlds.Split(Conversions.ToChar("|"));
      var tempTyps = allTyps.Split(Conversions.ToChar("|"));
      var tempFrmts = allFrmts.Split(Conversions.ToChar("|"));

      string fields = "";
      int idx = 0;

      try
      {
        int sortUpperBound = tempFlds.GetUpperBound(0);
        for (idx = 0; idx <= sortUpperBound; idx++)
        {
          if (Operators.CompareString(tempTyps[idx], mData.FLDTYPE_VARCHAR, false) == 0)
          {
            // Example: fields "Name|Age|City" with types varchar, int and varchar give "Name ASC,
            // City ASC, ", and the Trim and TrimEnd below turn that into "Name ASC, City ASC".
            fields = fields + tempFlds[idx] + " ASC, ";
          }
        }

        if (fields.Length > 0)
        {
          fields = fields.Trim();
          fields = fields.TrimEnd(new char[] { Conversions.ToChar(",") });
        }

        var dv = dtTable.DefaultView;
        // DefaultView belongs to the table, so the new sort stays on the caller's table view after
        // the method returns; an empty sort string keeps the table's row order.
        dv.Sort = fields;
        // ToTable copies the rows in view order, so the renderer walks them sorted without
        // depending on the view.
        var tempTable = dv.ToTable();

        outText = ArrangeTableIntoText(ref tempTable, tempFlds, tempTyps, tempFrmts, fontSize, pageOrientation, addSpacing, adjustedMaxCharsPerLine, reportTitle);
      }

      catch (Exception ex)
      {
        gLogs.WriteErrorLog("ConvertDataToText:\r\n" + ex.Message, ex.ToString(), true);
      }

      finally
      {
        tempFlds = null;
        tempTyps = null;
        tempFrmts = null;
      }

      return outText;
    }

    /// <summary>
    /// Renders each data row as a block of "Label: value" lines, one per field, followed by a
    /// dashed divider, with an optional title block between "=" lines first. Fields whose names
    /// contain "keyid" in any case are left out. Values are formatted by field type, labels are
    /// padded to a shared column, and long lines are wrapped to the printable width. Any exception
    /// returns "" after logging.
    /// </summary>
    internal static string ArrangeTableIntoText(ref DataTable dtTable, string[] flds, string[] typs, string[] frmts, float fontSize, int pageOrientation, bool addSpacing = true, int adjustedMaxCharsPerLine = 0, string reportTitle = "")
    {
      // The line width comes from the printer page and font size, minus 2; adjustedMaxCharsPerLine
      // can only narrow it, never widen it. CalculateMaxCharsPerLine gives 0 for rounded font
      // sizes other than 8, 9 and 10, which makes the width negative and the divider lines empty.
      int charsPerLine = CalculateMaxCharsPerLine(fontSize, pageOrientation) - 2;
      if (adjustedMaxCharsPerLine > 0 && adjustedMaxCharsPerLine < charsPerLine) charsPerLine = adjustedMaxCharsPerLine;
      string dividerLine = Strings.StrDup(Math.Max(charsPerLine, 0), "-");
      string reportLine = dividerLine.Replace("-", "=");
      string fldLabels = "";
      string thisLabels = "";
      int mainIdx = 0;
      int labelMax = 0;
      int tokenCount = 0;
      int lineIdx = 0;

      try
      {
        if (reportTitle.Length > 0)
        {
          fldLabels = reportLine + "\r\n" + reportTitle + "\r\n" + reportLine + "\r\n";
          if (addSpacing) fldLabels += "\r\n";
        }

        //Get the The Maximum Length for the Field Names/Labels
        int loopTo = flds.GetUpperBound(0);
        for (mainIdx = 0; mainIdx <= loopTo; mainIdx++)
        {
          if (flds[mainIdx].Length > labelMax) labelMax = flds[mainIdx].Length;
        }
        // The value column starts three characters past the longest field name, counting the
        // hidden keyid fields too. Example: longest name "Address" (7) gives 10, so "City:" is
        // padded to "City:     " and the value starts at position 10.
        labelMax += 3;

        var myTable = dtTable;
        var loopTo1 = myTable.Rows.Count - 1;
        for (mainIdx = 0; mainIdx <= loopTo1; mainIdx++)
        {
          thisLabels = "";
          var loopTo2 = flds.GetUpperBound(0);
          for (tokenCount = 0; tokenCount <= loopTo2; tokenCount++)
          {
            string thisField = flds[tokenCount];
            if (! thisField.ToLower().Contains("keyid"))
            {
              string dataRow = myTable.Rows[mainIdx][thisField].ToString();

              if (dataRow.Length > 0)
              {
                string fieldType = typs[tokenCount];

                // Dates use the field's format through FormatDisplayText when one is given, else
                // VB "Short Date"; numeric and decimal values default to two places; integers
                // always get group separators with no decimals, and their format is ignored.
                // Non-numeric text in a numeric field makes FormatNumber throw, which empties the
                // whole report.
                if (Operators.CompareString(fieldType, mData.FLDTYPE_DATE, false) == 0)
                {
                  dataRow = frmts[tokenCount].Length > 0 ? FormatDisplayText(dataRow, frmts[tokenCount]) : Strings.Format(dataRow, "Short Date");
                }
                else if (Operators.CompareString(fieldType, mData.FLDTYPE_NUMERIC, false) == 0 || Operators.CompareString(fieldType, mData.FLDTYPE_DECIMAL, false) == 0)
                {
                  dataRow = frmts[tokenCount].Length > 0 ? FormatDisplayText(dataRow, frmts[tokenCount]) : Strings.FormatNumber(dataRow, 2);
                }
                else if (Operators.CompareString(fieldType, mData.FLDTYPE_INT, false) == 0 || Operators.CompareString(fieldType, mData.FLDTYPE_BIGINT, false) == 0)
                {
                  dataRow = Strings.FormatNumber(dataRow, 0);
                }
                else
                {
                  // For other types a format of "pwd" or "*" masks the value with one asterisk per
                  // character, so the length stays visible.
                  if (Operators.CompareString(frmts[tokenCount], "pwd", false) == 0 | Operators.CompareString(frmts[tokenCount], "*", false) == 0)
                  {
                    dataRow = Strings.StrDup(dataRow.Length, "*");
                  }
                }
              }

              // Underscores in the name are shown as spaces and a colon is added; the label is one
              // character longer than the name, so padding to labelMax still leaves at least two
              // spaces before the value.
              thisField = thisField.Replace("_", " ");
              thisField += ":";

              string oldLabels = thisField.PadRight(labelMax) + dataRow;
              string thisLabels1 = "";
              string lineBuffer = "";
              string[] fieldTokens = null;
              string fieldDelim = " ";
              // A memo value containing ";" is broken at each semicolon even when it fits on one
              // line; the semicolons are dropped and the pieces are rejoined with spaces as width
              // allows.
              if (Operators.CompareString(typs[tokenCount], mData.FLDTYPE_MEMO, false) == 0 && oldLabels.Contains(";"))
              {
                fieldDelim = ";";
              }
              // The `|` forces the split whenever the delimiter is ";", regardless of length.
              if (oldLabels.Length > charsPerLine | Operators.CompareString(fieldDelim, ";", false) == 0)
              {
                fieldTokens = oldLabels.Split(Conversions.ToChar(fieldDelim));
                int fieldUpperBound = fieldTokens.GetUpperBound(0);
                for (lineIdx = 0; lineIdx <= fieldUpperBound; lineIdx++)
                {
                  string tempLabel = fieldTokens[lineIdx].Trim();
                  // Greedy packing: tokens are added to lineBuffer until the next one would pass
                  // charsPerLine, then the buffer is emitted and a new one starts with labelMax -
                  // 1 spaces, and the joining space brings continuation text to the value column.
                  // A token longer than the width is placed alone without being cut. Empty tokens
                  // from the label padding each add one space, so the padding survives the split.
                  if (lineBuffer.Length + tempLabel.Length > charsPerLine)
                  {
                    thisLabels1 = thisLabels1 + lineBuffer + "\r\n";
                    lineBuffer = Strings.Space(labelMax - 1);
                  }
                  lineBuffer = lineBuffer.Length > 0 ? lineBuffer + " " + tempLabel : tempLabel;
                }
                thisLabels1 = thisLabels1 + lineBuffer + "\r\n";
              }
              else
              {
                thisLabels1 = oldLabels + "\r\n";
              }
              fieldTokens = null;
              thisLabels += thisLabels1;
            }
          }

          // A row whose fields are all keyid fields adds nothing, not even a divider.
          if (thisLabels.Length > 0)
          {
            fldLabels = fldLabels + thisLabels + dividerLine + "\r\n";
            if (addSpacing) fldLabels += "\r\n";
          }
        }
        myTable = null;
      }
      catch (Exception ex)
      {
        fldLabels = "";
        gLogs.WriteErrorLog("ArrangeTableIntoText:\r\n" + ex.Message, ex.ToString(), true);
      }

      return fldLabels;
    }

    /// <summary>
    /// Re-aligns lines of text whose columns are separated by runs of spaces into fixed-width
    /// columns, replacing txtAry in place. Each line is cut into one cell per name in fldNames,
    /// column widths are the longest cell plus columnGap, and cells are padded and formatted by
    /// type from fldTypes and fldFmts. Returns false after logging if an exception occurs; txtAry
    /// may then already hold shortened entries from parsing. A null txtAry returns true with
    /// nothing done.
    /// </summary>
    internal static bool ArrangeArrayIntoText(ref string[] txtAry, string fldNames, string fldTypes, string fldFmts, int columnGap)
    {
      bool txtItOut = true;
      string tempText = "";

      var myAry = new System.Collections.ArrayList();

      var myFlds = fldNames.Split(Conversions.ToChar("|"));
      var myTyps = fldTypes.Split(Conversions.ToChar("|"));
      var myFmts = fldFmts.Split(Conversions.ToChar("|"));

      object[,] aryGroup = null;
      int[] aryWidth = null;
      // A column boundary is a run of columnGap - 1 spaces. StrDup runs before the try, so a
      // columnGap below 1 throws to the caller instead of being logged.
      string columnDelim = Strings.StrDup(columnGap - 1, " ");

      int idxLoop = 0;
      int idxCon = 0;

      try
      {
        if (txtAry != null)
        {
          // aryGroup holds one row per input line and one column per field; cells of blank lines
          // stay null and produce empty output lines, which are dropped later.
          aryGroup = new object[txtAry.GetUpperBound(0) + 1, myFlds.GetUpperBound(0) + 1];
          aryWidth = new int[myFlds.GetUpperBound(0) + 1];

          int upperOuter = txtAry.GetUpperBound(0);
          for (idxLoop = 0; idxLoop <= upperOuter; idxLoop++)
          {
            if (txtAry[idxLoop].Trim().Length > 0)
            {
              int upperBound = myFlds.GetUpperBound(0);
              for (idxCon = 0; idxCon <= upperBound; idxCon++)
              {
                string txtAdj = "";
                if (txtAry[idxLoop].Contains(columnDelim))
                {
                  // Example with columnGap 3 (boundary of two spaces): "Smith  42  Boston" gives
                  // cell "Smith", and the line becomes "42  Boston", then gives "42", then
                  // "Boston" once no boundary remains. The entry in txtAry is shortened as cells
                  // are taken.
                  txtAdj = txtAry[idxLoop].Substring(0, txtAry[idxLoop].IndexOf(columnDelim)).Trim();
                  txtAry[idxLoop] = txtAry[idxLoop].Trim();
                  txtAry[idxLoop] = txtAry[idxLoop].Substring(txtAdj.Length + 1).Trim();
                }
                else
                {
                  txtAdj = txtAry[idxLoop].Trim();
                }
                aryGroup[idxLoop, idxCon] = txtAdj;
                if (txtAdj.Length > aryWidth[idxCon])
                {
                  aryWidth[idxCon] = txtAdj.Length;
                }
              }
            }
          }
          // Widths are widened by the full gap, so each padded column leaves at least columnGap
          // spaces before the next one.
          int upperBack = aryWidth.GetUpperBound(0);
          for (idxCon = 0; idxCon <= upperBack; idxCon++)
            aryWidth[idxCon] += columnGap;
          int upperBound1 = aryGroup.GetUpperBound(0);
          for (idxLoop = 0; idxLoop <= upperBound1; idxLoop++)
          {
            tempText = "";
            int upperBound = myFlds.GetUpperBound(0);
            for (idxCon = 0; idxCon <= upperBound; idxCon++)
            {
              string myLabel = "";
              if (aryGroup[idxLoop, idxCon] != null)
              {
                myLabel = aryGroup[idxLoop, idxCon].ToString();
              }
              if (myLabel.Length > 0)
              {
                string fieldType = myTyps[idxCon];
                if (Operators.CompareString(fieldType, mData.FLDTYPE_DATE, false) == 0)
                {
                  myLabel = myFmts[idxCon].Length > 0 ? FormatDisplayText(myLabel, myFmts[idxCon]) : Strings.Format(myLabel, "Short Date");
                  myLabel = myLabel.PadRight(aryWidth[idxCon]);
                }
                else if (Operators.CompareString(fieldType, mData.FLDTYPE_NUMERIC, false) == 0 || Operators.CompareString(fieldType, mData.FLDTYPE_DECIMAL, false) == 0)
                {
                  myLabel = myFmts[idxCon].Length > 0 ? FormatDisplayText(myLabel, myFmts[idxCon]) : Strings.FormatNumber(myLabel, 2);
                  // Numbers are right-aligned in their width and followed by the boundary plus a
                  // space, so a numeric column takes columnGap more characters than its width.
                  myLabel = myLabel.PadLeft(aryWidth[idxCon]);
                  myLabel = myLabel + columnDelim + " ";
                }
                else if (Operators.CompareString(fieldType, mData.FLDTYPE_INT, false) == 0 || Operators.CompareString(fieldType, mData.FLDTYPE_BIGINT, false) == 0)
                {
                  myLabel = Strings.FormatNumber(myLabel, 0);
                  myLabel = myLabel.PadLeft(aryWidth[idxCon]);
                  myLabel = myLabel + columnDelim + " ";
                }
                else
                {
                  if (Operators.CompareString(myFmts[idxCon], "pwd", false) == 0 | Operators.CompareString(myFmts[idxCon], "*", false) == 0)
                  {
                    myLabel = Strings.StrDup(myLabel.Length, "*");
                  }
                  myLabel = myLabel.PadRight(aryWidth[idxCon]);
                }
              }
              tempText = tempText + myLabel;
            }

            // Trailing spaces from padding are removed, and lines that end up empty are left out.
            tempText = tempText.TrimEnd(Conversions.ToChar(" "));
            if (tempText.Length > 0) myAry.Add(tempText);
          }

          if (myAry.Count > 0)
          {
            // txtAry is replaced only when at least one line remains; otherwise the caller keeps
            // the array as the parsing pass left it.
            txtAry = new string[myAry.Count - 1 + 1];
            int upperCount = myAry.Count - 1;
            for (idxLoop = 0; idxLoop <= upperCount; idxLoop++)
              txtAry[idxLoop] = myAry[idxLoop].ToString();
          }
        }
      }
      catch (Exception ex)
      {
        txtItOut = false;
        gLogs.WriteErrorLog("ArrangeArrayIntoText:\r\n" + ex.Message, ex.ToString(), true);
      }

      finally
      {
        myAry.Clear();
        aryGroup = null;
        myFlds = null;
        myTyps = null;
        myFmts = null;
        aryWidth = null;
        myAry.Clear();
      }

      return txtItOut;
    }

    /// <summary>
    /// Maps the application's format keywords to standard .NET format strings for display columns:
    /// "d" or "D" for dates, "t" or "T" for times, "n2", "c2" and "p2" as defaults for number,
    /// currency and percent, and precision codes such as "n3" or "p0" passed through. Matching is
    /// exact and case-sensitive, so "Date" or "n9" map to "". Keywords that FormatDisplayText
    /// handles itself, such as "phone" or "upper", and also "longdatetime" or "dtl", give "" here.
    /// </summary>
    internal static string TranslateFormatForColumn(string formatText)
    {
      string newFormat = "";

      try
      {
        switch (formatText)
        {
          case "date":
          case "shortdate":
          case "d":
            {
              newFormat = "d";
              break;
            }
          case "longdate":
            {
              newFormat = "D";
              break;
            }
          case "time":
          case "shorttime":
          case "t":
          case "short time":
            {
              newFormat = "t"; //"hh:mm tt"
              break;
            }
          case "longtime":
          case "long time":
            {
              newFormat = "T";
              break;
            }
          case "shortdatetime":
          case "dt":
            {
              // Custom pattern with two spaces between date and time; FormatDisplayText puts one
              // space between them for the same keywords.
              newFormat = "MM/dd/yyyy  hh:mm:ss tt";
              break;
            }

          case "number":
          case "n":
            {
              newFormat = "n2";
              break;
            }
          case "currency":
            {
              newFormat = "c2";
              break;
            }
          case "percent":
            {
              newFormat = "p2";
              break;
            }

          case "p0":
          case "p1":
          case "p2":
          case "p3":
          case "p4":
          case "p5":
          case "p6":
          case "p7":
          case "p8":
            {
              newFormat = formatText;
              break;
            }
          case "c0":
          case "c1":
          case "c2":
          case "c3":
          case "c4":
          case "n0":
          case "n1":
          case "n2":
          case "n3":
          case "n4":
          case "n5":
          case "n6":
          case "n7":
          case "n8":
            {
              newFormat = formatText;
              break;
            }

          case "nt":
            {
              newFormat = "";
              break;
            }
          case "sys":
          case "dup":
          case "pwd":
          case "phone":
          case "email":
          case "website":
          case "url":
          case "attach":
          case "attachfile":
          case "attachcomp":
          case "attachimg":
          case "upper":
          case "lower":
          case "proper":
          case "nogrid":
            {
              newFormat = "";
              break;
            }

          default:
            {
              newFormat = "";
              break;
            }
        }
      }
      catch (Exception ex)
      {
        newFormat = "";
      }
      return newFormat;
    }

    /// <summary>
    /// Formats a value for display by keyword. The value is returned unchanged when it or the
    /// keyword is empty, when the keyword is one of the pass-through names further down, or when a
    /// date or number keyword meets text that is not a date or number. Keywords are matched
    /// case-sensitively. On an exception the error is logged and the value is returned in whatever
    /// state the branch had reached.
    /// </summary>
    internal static string FormatDisplayText(string itemValue, string formatText)
    {
      string txtToReturn = itemValue;
      try
      {
        if (formatText == null) formatText = "";
        if (itemValue.Length > 0 & formatText.Length > 0)
        {
          switch (formatText)
          {
            case "date":
            case "shortdate":
            case "d":
              {
                if (Information.IsDate(itemValue))
                  itemValue = Strings.FormatDateTime(Conversions.ToDate(itemValue), DateFormat.ShortDate);
                break;
              }
            case "longdate":
              {
                if (Information.IsDate(itemValue))
                  itemValue = Strings.FormatDateTime(Conversions.ToDate(itemValue), DateFormat.LongDate);
                break;
              }
            case "time":
            case "shorttime":
            case "t":
            case "short time":
              {
                // Time keywords use a fixed 12-hour pattern, so "14:07" becomes "02:07 PM".
                if (Information.IsDate(itemValue))
                  itemValue = Conversions.ToDate(itemValue).ToString("hh:mm tt");
                break;
              }
            case "longtime":
            case "long time":
              {
                if (Information.IsDate(itemValue))
                  itemValue = Strings.FormatDateTime(Conversions.ToDate(itemValue), DateFormat.LongTime);
                break;
              }

            case "shortdatetime":
            case "dt":
              {
                // Fixed month-first pattern: "2024-03-05 14:07" becomes "03/05/2024 02:07:00 PM";
                // "/" in a custom pattern is the culture's date separator.
                if (Information.IsDate(itemValue))
                  itemValue = Conversions.ToDate(itemValue).ToString("MM/dd/yyyy") + " " + Conversions.ToDate(itemValue).ToString("hh:mm:ss tt");
                break;
              }
            case "longdatetime":
            case "dtl":
              {
                if (Information.IsDate(itemValue))
                  itemValue = Strings.FormatDateTime(Conversions.ToDate(itemValue), DateFormat.LongDate) + " " + Strings.FormatDateTime(Conversions.ToDate(itemValue), DateFormat.LongTime);
                break;
              }

            case "nt":
              {
                // ToLong rounds to a whole number, so "12.7" becomes "13".
                if (Versioned.IsNumeric(itemValue))
                  itemValue = Conversions.ToLong(itemValue).ToString();
                break;
              }

            case "n0":
            case "n1":
            case "n2":
            case "n3":
            case "n4":
            case "n5":
            case "n6":
            case "n7":
            case "n8":
            case "number":
              {
                if (Operators.CompareString(formatText, "number", false) == 0) formatText = "n2";
                if (Versioned.IsNumeric(itemValue))
                  itemValue = string.Format(@"{0:" + formatText + "}", Conversions.ToDouble(itemValue));
                break;
              }

            case "c0":
            case "c1":
            case "c2":
            case "c3":
            case "c4":
            case "currency":
              {
                if (Operators.CompareString(formatText, "currency", false) == 0) formatText = "c2";
                if (Versioned.IsNumeric(itemValue))
                  itemValue = string.Format(@"{0:" + formatText + "}", Conversions.ToDouble(itemValue));
                break;
              }

            case "p0":
            case "p1":
            case "p2":
            case "p3":
            case "p4":
            case "p5":
            case "p6":
            case "p7":
            case "p8":
            case "percent":
              {
                // "percent" means "p2", and the digits after "p" give the decimal places. A "%"
                // sign is removed, and when the number is 1 or more, or a "%" was present, it is
                // divided by 100, so "45", "45%" and "0.45" all give "45.00%". A value below 1
                // without "%" is taken as a fraction already, so "0.5" gives "50.00%" while "0.5%"
                // gives "0.50%".
                if (Operators.CompareString(formatText, "percent", false) == 0) formatText = "p2";
                int points = 0;
                if (itemValue.Length > 0)
                {
                  bool isPercent = itemValue.Contains("%");
                  points = Conversions.ToInteger(formatText.Substring(1));
                  itemValue = itemValue.Replace("%", "");
                  if (Versioned.IsNumeric(itemValue) && Conversions.ToDouble(itemValue) >= 1 | isPercent)
                  {
                    itemValue = (Conversions.ToDouble(itemValue) / 100.00).ToString();
                  }
                }
                else
                {
                  itemValue = "0";
                }

                itemValue = Strings.FormatPercent(itemValue, points);
                break;
              }

            case "upper":
              {
                itemValue = itemValue.ToUpper();
                break;
              }
            case "lower":
              {
                itemValue = itemValue.ToLower();
                break;
              }
            case "proper":
              {
                itemValue = Strings.StrConv(itemValue, VbStrConv.ProperCase);
                break;
              }
            case "phone":
              {
                itemValue = FormatPhoneNumber(itemValue, false);
                break;
              }
            case "zip":
              {
                itemValue = FormatZipCode(itemValue);
                break;
              }
            case "state":
              {
                // Two-letter values are upper-cased ("ny" becomes "NY"); longer ones get proper
                // case ("new york" becomes "New York").
                itemValue = itemValue.Length == 2 ? itemValue.ToUpper() : Strings.StrConv(itemValue, VbStrConv.ProperCase);
                break;
              }

            // These named keywords leave the value unchanged, bypassing the custom-format default
            // below.
            case "n":
              {
                break;
              }

            case "sys":
              {
                break;
              }
            case "dup":
              {
                break;
              }
            case "pwd":
              {
                break;
              }
            case "email":
              {
                break;
              }
            case "website":
              {
                break;
              }
            case "url":
              {
                break;
              }
            case "attach":
              {
                break;
              }
            case "attachfile":
              {
                break;
              }
            case "attachcomp":
              {
                break;
              }
            case "attachimg":
              {
                break;
              }
            case "nogrid":
              {
                break;
              }

            default:
              {

                if (formatText.Length > 0 & itemValue.Length > 0)
                {
                  // Any other keyword is applied as a custom format through string.Format; braces
                  // in the keyword can break the composite format string, which throws and is
                  // logged.
                  itemValue = string.Format(@"{0:" + formatText + "}", itemValue);
                }

                break;
              }

          }

          txtToReturn = itemValue;
        }
      }
      catch (Exception ex)
      {
        txtToReturn = itemValue;
        gLogs.WriteErrorLog("FormatDisplayText:\r\n" + ex.Message, ex.ToString(), true);
      }

      return txtToReturn;
    }

    /// <summary>
    /// Chooses a column header from a label list in which one label may hold several "/"-separated
    /// names that spill over to the following empty labels. With labels "Street/City/State", "" and
    /// "", the empty label at index 1 takes "City" and the one at index 2 takes "State". Results
    /// are trimmed, stripped of leading dots and cut to 32 characters plus "..."; when empty, or on
    /// any exception, the column name with underscores as spaces is used. fldLbls is only read.
    /// </summary>
    internal static string ParseColumnLabel(ref string[] fldLbls, string thisLbl, string colName, int fldIdx)
    {
      string tempLbl = "";
      try
      {
        if (! thisLbl.Contains("/"))
        {
          if (thisLbl.Contains(" - "))
          {
            // A label containing " - " is replaced by the column name with underscores shown as
            // spaces.
            thisLbl = colName.Replace("_", " ");
          }
          else if (thisLbl.Length == 0 && fldIdx > 0)
          {
            string fixLbl = fldLbls[fldIdx - 1];
            if (fixLbl.Length > 0 && fixLbl.Contains("/"))
            {
              var fixLbls = fixLbl.Split(Conversions.ToChar("/"));
              if (fixLbls.Length >= 2) thisLbl = fixLbls[1];
              fixLbls = null;
            }

            if (thisLbl.Length == 0)
            {
              // When fldIdx is 1 and the previous label gave nothing, fldIdx - 2 is -1 and this
              // lookup throws; the catch then returns the column name.
              fixLbl = fldLbls[fldIdx - 2];
              if (fixLbl.Length > 0 && fixLbl.Contains("/"))
              {
                var fixLbls = fixLbl.Split(Conversions.ToChar("/"));
                if (fixLbls.Length >= 3) thisLbl = fixLbls[2];
                fixLbls = null;
              }
            }

            if (thisLbl.Length == 0)
            {
              fixLbl = fldLbls[fldIdx - 3];
              if (fixLbl.Length > 0 && fixLbl.Contains("/"))
              {
                var fixLbls = fixLbl.Split(Conversions.ToChar("/"));
                if (fixLbls.Length >= 4) thisLbl = fixLbls[3];
                fixLbls = null;
              }
            }
          }
        }
        else
        {
          // A label that parses as a date, such as "1/2/2020", is returned as given and skips the
          // trimming and length rules below; otherwise only the part before the first "/" is kept.
          if (! Information.IsDate(thisLbl)) //Prevent common dates from being used as the header
          {
            if (thisLbl.Contains("/"))
            {
              thisLbl = thisLbl.Substring(0, thisLbl.IndexOf("/")).Trim();
            }
          }
          else
          {
            return thisLbl;
          }
        }

        if (thisLbl.StartsWith(".")) thisLbl = thisLbl.TrimStart(Conversions.ToChar(".")).Trim();
        thisLbl = thisLbl.Trim();

        // A 40-character label becomes its first 32 characters followed by "...", 35 characters in
        // all.
        if (thisLbl.Length > 32)
        {
          //reduce this just in case too much was added
          thisLbl = thisLbl.Substring(0, 32) + "...";
        }
        else if (thisLbl.Length == 0)
        {
          thisLbl = colName.Replace("_", " ");
        }
        else if (Operators.CompareString(thisLbl, "IsActive", false) == 0)
        {
          thisLbl = "Is Active";
        }

        tempLbl = thisLbl;
      }
      catch (Exception ex)
      {
        tempLbl = colName.Replace("_", " ");
      }

      return tempLbl;
    }

    /// <summary>
    /// Strips "-", "+", parentheses, dots, commas and spaces, then regroups by length; other
    /// lengths return the input unchanged. Letters are not removed, so they count toward the
    /// length. Examples without parentheses: "15551234567" gives "1+555-123-4567", a 10-character
    /// value gives "555-123-4567", and a 7-character value gives "123-4567".
    /// </summary>
    internal static string FormatPhoneNumber(string itemValue, bool useParentheses = false)
    {
      string actVal = itemValue;
      string telVal = "";

      try
      {
        telVal = itemValue.Replace("-", "");
        telVal = telVal.Replace("+", "");
        telVal = telVal.Replace("(", "");
        telVal = telVal.Replace(")", "");
        telVal = telVal.Replace(".", "");
        telVal = telVal.Replace(",", "");
        telVal = telVal.Replace(" ", "");
        telVal = telVal.Trim();

        if (telVal.Length == 11)
        {
          itemValue = telVal;
          telVal = itemValue.Substring(0, 1);
          telVal = telVal + "+" + itemValue.Substring(1, 3);
          // With useParentheses the middle group is wrapped instead, giving "1+555(123)-4567" for
          // 11 characters and "555(123) -4567" for 10.
          telVal = useParentheses ? telVal + "(" + itemValue.Substring(4, 3) + ")" : telVal + "-" + itemValue.Substring(4, 3);
          telVal = telVal + "-" + itemValue.Substring(7);
          actVal = telVal;
        }
        else if (telVal.Length == 10)
        {
          itemValue = telVal;
          telVal = itemValue.Substring(0, 3);
          telVal = useParentheses ? telVal + "(" + itemValue.Substring(3, 3) + ") " : telVal + "-" + itemValue.Substring(3, 3);
          telVal = telVal + "-" + itemValue.Substring(6);
          actVal = telVal;
        }
        else if (telVal.Length == 7)
        {
          itemValue = telVal;
          // Seven characters with useParentheses give "(123) -4567".
          telVal = useParentheses ? "(" + itemValue.Substring(0, 3) + ") " : itemValue.Substring(0, 3);
          telVal = telVal + "-" + itemValue.Substring(3);
          actVal = telVal;
        }
      }
      catch (Exception ex)
      {
        actVal = itemValue;
        gLogs.WriteErrorLog("FormatPhoneNumber:\r\n" + ex.Message, ex.ToString(), true);
      }

      return actVal;
    }

    /// <summary>
    /// Removes dashes and spaces. Five characters are returned compact, more than five are split
    /// after the fifth ("123456789" gives "12345-6789"), and fewer than five return the input
    /// unchanged.
    /// </summary>
    internal static string FormatZipCode(string itemValue)
    {
      string actVal = itemValue;
      string zipVal = "";
      try
      {
        zipVal = itemValue.Replace("-", "");
        zipVal = zipVal.Replace(" ", "");
        zipVal = zipVal.Trim();

        if (zipVal.Length == 5)
        {
          actVal = zipVal;
        }
        else if (zipVal.Length > 5)
        {
          itemValue = zipVal;
          zipVal = itemValue.Substring(0, 5);
          zipVal = zipVal + "-" + itemValue.Substring(5);
          actVal = zipVal;
        }
      }
      catch (Exception ex)
      {
        actVal = itemValue;
        gLogs.WriteErrorLog("FormatPhoneNumber:\r\n" + ex.Message, ex.ToString(), true);
      }
      return actVal;
    }

    /// <summary>
    /// Accepts nine characters after dashes and spaces are removed, and returns "12-3456789" for a
    /// business EIN or "123-45-6789" otherwise; any other length returns the input unchanged.
    /// </summary>
    internal static string FormatTaxID(string itemValue, bool isBusinessEIN = false)
    {
      string actVal = itemValue;
      string taxIDval = "";
      string part1 = "";
      string part2 = "";
      string part3 = "";

      try
      {
        taxIDval = itemValue.Replace("-", "");
        taxIDval = taxIDval.Replace(" ", "");
        taxIDval = taxIDval.Trim();

        if (taxIDval.Length == 9)
        {
          itemValue = taxIDval;
          //Standard Business EIN has this of format: XX-XXXXXXX
          //Standard Person TAX ID has this format: XXX-XX-XXXX
          if (isBusinessEIN)
          {
            part1 = itemValue.Substring(0, 2);
            part2 = itemValue.Substring(2);
            actVal = part1 + "-" + part2;
          }
          else
          {
            part1 = itemValue.Substring(0, 3);
            part2 = itemValue.Substring(3, 2);
            // Replace removes the five-character prefix; the four characters left are too short to
            // contain it again, so part3 is the last four characters.
            part3 = itemValue.Replace(part1 + part2, "");
            actVal = part1 + "-" + part2 + "-" + part3;
          }
        }
      }
      catch (Exception ex)
      {
        actVal = itemValue;
        gLogs.WriteErrorLog("FormatTaxID:\r\n" + ex.Message, ex.ToString(), true);
      }
      return actVal;
    }

    /// <summary>
    /// Formats a value for text replacement by an upper-case type name. Unknown types, non-numeric
    /// text in numeric types and non-date text in DATETIME are returned unchanged. Integers get
    /// group separators and no decimals ("1234" gives "1,234"); floating and money types get two
    /// decimals ("1234.5" gives "1,234.50"), in a US culture. Conversions run only after IsNumeric
    /// or IsDate accept the text, and the method has no try/catch of its own.
    /// </summary>
    internal static string FormatValueForReplacement(string fldValue, string fieldType)
    {
      string newValue = fldValue;

      switch (fieldType)
      {
        case "INT":
        case "TINYINT":
        case "BIGINT":
          {
            if (! Versioned.IsNumeric(fldValue)) break;
            newValue = Strings.FormatNumber(fldValue, 0);
            break;
          }

        case "FLOAT":
        case "DOUBLE":
        case "MONEY":
        case "CURRENCY":
          {
            if (! Versioned.IsNumeric(fldValue)) break;
            newValue = Strings.FormatNumber(fldValue, 2);
            break;
          }

        case "DATETIME":
          {
            // A value with AM/PM and a "/" or "-" keeps its date and short time, except exactly
            // midnight ("12:00:00 AM"), which keeps only the date. AM/PM without a date separator
            // keeps only the time. Text without AM/PM keeps only the date, so a 24-hour value such
            // as "2024-03-05 14:30" loses its time.
            if (Information.IsDate(fldValue))
            {
              if (fldValue.ToUpper().Contains("AM") | fldValue.ToUpper().Contains("PM"))
              {
                if (fldValue.Contains("/") | fldValue.Contains("-"))
                {
                  if (fldValue.Contains("12:00:00 AM"))
                  {
                    newValue = Conversions.ToDate(fldValue).ToShortDateString();
                  }
                  else
                  {
                    var newDate = Conversions.ToDate(fldValue);
                    newValue = newDate.ToShortDateString() + " " + newDate.ToShortTimeString();
                  }
                }
                else
                {
                  newValue = Conversions.ToDate(fldValue).ToShortTimeString();
                }
              }
              else
              {
                newValue = Conversions.ToDate(fldValue).ToShortDateString();
              }
            }

            break;
          }
      }

      return newValue;
    }

    /// <summary>
    /// Joins address parts as "City, ST 12345", dropping separators for missing parts, and puts the
    /// street line above it with CRLF: ("1 Main St", "Springfield", "IL", "62701") gives "1 Main
    /// St\r\nSpringfield, IL 62701", and a state and zip alone give "IL 62701". A null part throws
    /// inside the try, and "" is returned after logging.
    /// </summary>
    internal static string ConcatenateAddress(string addressText, string cityName, string stateName, string zipCode)
    {
      string myAddress = "";
      string cityStZip = "";
      try
      {
        if (cityName.Length > 0) cityStZip = cityName;
        if (stateName.Length > 0) cityStZip = cityStZip.Length > 0 ? cityStZip + ", " + stateName : stateName;
        if (zipCode.Length > 0) cityStZip = cityStZip.Length > 0 ? cityStZip + " " + zipCode : zipCode;

        myAddress = addressText.Length > 0 ? cityStZip.Length > 0 ? addressText + "\r\n" + cityStZip : addressText : cityStZip;
        myAddress = myAddress.Trim();
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, false, "");
      }
      return myAddress;
    }

    /// <summary>
    /// Estimates how many characters fit across a printed line for the default page settings.
    /// PrintableArea, PaperSize and Margins are in hundredths of an inch, so width minus side
    /// margins divided by 100 gives inches; landscape uses the height with the top and bottom
    /// margins. Only rounded font sizes 10, 9 and 8 have a characters-per-inch rate; other sizes
    /// and any exception give 0.
    /// </summary>
    private static int CalculateMaxCharsPerLine(float fontSize, int pageOrientation)
    {
      int adjPrintable = 0;

      var pageSett = new PageSettings();

      float inchPerHun = 0f;

      try
      {
        if (pageOrientation == 0 //Portrait
          )
        {
          // When the printable area reports a width of zero, the paper width is used instead; the
          // margins are subtracted in both cases.
          inchPerHun = ((pageSett.PrintableArea.Width > 0 ? pageSett.PrintableArea.Width : pageSett.PaperSize.Width) - pageSett.Margins.Left - pageSett.Margins.Right) / 100.0f;
        }
        else //Landscape 
        {
          inchPerHun = ((pageSett.PrintableArea.Height > 0 ? pageSett.PrintableArea.Height : pageSett.PaperSize.Height) - pageSett.Margins.Top - pageSett.Margins.Bottom) / 100.0f;
        }

        // Math.Round uses banker's rounding, so 8.5 rounds to 8 and 9.5 to 10. Example: a
        // printable width of 800 with left and right margins of 100 gives 6.0 inches, which is 72
        // characters at size 10.
        switch ((int)Math.Round((double)fontSize))
        {
          case 10: //12 characters per inch...
            {
              adjPrintable = (int)Math.Round((double)(inchPerHun * 12.0f));
              break;
            }

          case 9: //13 characters per inch...
            {
              adjPrintable = (int)Math.Round((double)(inchPerHun * 13.0f));
              break;
            }

          case 8: //14.5 characters per inch...
            {
              adjPrintable = (int)Math.Round(inchPerHun * 14.5);
              break;
            }

        }
      }

      catch (Exception ex)
      {
        adjPrintable = 0;
        gLogs.WriteErrorLog("CalculateMaxCharsPerLine:\r\n" + ex.Message, ex.ToString(), false);
      }

      finally
      {
        pageSett = null;
      }

      return adjPrintable;

    }
    #endregion

    #region CryptoGraphic Encryption/Decription
    /// <summary>
    /// The three encryption helpers forward directly to gPrefs with no handling of their own, so
    /// behaviour and errors are those of gPrefs.
    /// </summary>
    internal static string EncryptText(string originalValue)
    {
      return gPrefs.EncryptText(originalValue);
    }

    internal static string UnencryptText(string originalValue)
    {
      return gPrefs.UnencryptText(originalValue);
    }

    internal static bool IsEncrypted(string valueText)
    {
      return gPrefs.IsEncrypted(valueText);
    }
    #endregion

    #region Converters
    /// <summary>
    /// Stores the text on a DataObject under the RTF format name and returns what GetData yields
    /// for that format; on any exception the input text is returned after logging.
    /// </summary>
    internal static string ConvertTextToRTF(string thisText)
    {
      //http://stackoverflow.com/questions/3339998/string-to-rtf-using-c-sharp

      string rtfText = thisText;
      var iData = new DataObject();
      try
      {
        iData.SetData(DataFormats.Rtf, thisText);
        rtfText = Conversions.ToString(iData.GetData(DataFormats.Rtf));
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, true, "");
      }

      return rtfText;
    }

    /// <summary>
    /// Replaces the caller's list reference with a new list of 101 items: "All" followed by "Top 1"
    /// through "Top 100". The old list object is not modified.
    /// </summary>
    internal static void GenerateTopNumberComboList(ref System.Collections.ArrayList thisList)
    {

      int counter = 0;

      try
      {
        thisList = new System.Collections.ArrayList();
        thisList.Add("All");
        counter = 1;
        do
        {
          thisList.Add("Top " + counter.ToString());
          counter += 1;
        }
        while (counter <= 100);
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, false, "");
      }
    }

    /// <summary>
    /// Builds zero-padded item numbers from startNo to endNo inclusive, so 1 to 100 gives "001"
    /// through "100"; PadLeft does not truncate, so 1000 stays "1000". Both bounds must be positive
    /// and endNo larger than startNo, otherwise the list is empty, including for equal bounds. On
    /// an exception the list holds just "001".
    /// </summary>
    internal static System.Collections.ArrayList GenerateItemNoList(int startNo = 1, int endNo = 100)
    {
      var tempList = new System.Collections.ArrayList();
      int counter = 0;

      try
      {
        if (startNo > 0 && endNo > 0 && endNo > startNo)
        {
          counter = startNo;
          do
          {
            string counterText = counter.ToString().PadLeft(3, '0');
            tempList.Add(counterText);
            counter += 1;
          }
          while (counter <= endNo);
        }
      }
      catch (Exception ex)
      {
        tempList.Clear();
        tempList.Add("001");
      }

      return tempList;
    }

    /// <summary>
    /// Day names come from WeekdayName with its default first-day setting, so their language and
    /// starting day follow the system. "Daily" is put first when requested, giving 8 items instead
    /// of 7.
    /// </summary>
    internal static System.Collections.ArrayList GenerateDayList(bool addDailyOption = false)
    {
      var tempList = new System.Collections.ArrayList();
      int counter = 0;

      try
      {
        if (addDailyOption) tempList.Add("Daily");
        counter = 1;
        do
        {
          tempList.Add(DateAndTime.WeekdayName(counter, false));
          counter += 1;
        }
        while (counter <= 7);
      }
      catch (Exception ex)
      {
        tempList.Clear();
        gLogs.WriteToLog(ref ex, true, "");
      }

      return tempList;
    }

    internal static System.Collections.ArrayList GenerateMonthList()
    {
      var tempList = new System.Collections.ArrayList();
      int counter = 0;

      try
      {
        counter = 1;
        do
        {
          // The year 2015 only serves to build a valid date; just the month name is kept, in the
          // current culture.
          DateTime checkDate = DateAndTime.DateSerial(2015, counter, 1);
          tempList.Add(Strings.Format(checkDate, "MMMM"));
          counter += 1;
        }
        while (counter <= 12);
      }
      catch (Exception ex)
      {
        tempList.Clear();
        gLogs.WriteToLog(ref ex, true, "");
      }

      return tempList;
    }

    /// <summary>
    /// Twenty-one boxed integers, not strings, from ten years before to ten years after the current
    /// year; for 2024 that is 2014 to 2034.
    /// </summary>
    internal static System.Collections.ArrayList GenerateYearList()
    {
      var tempList = new System.Collections.ArrayList();
      int thisYear = DateTime.Today.Year;
      int counter = 0;

      try
      {
        int startYear = thisYear - 10;
        int endYear = thisYear + 10;

        for (counter = startYear; counter <= endYear; counter++)
          tempList.Add(counter);
      }

      catch (Exception ex)
      {
        tempList.Clear();
        gLogs.WriteToLog(ref ex, true, "");
      }

      return tempList;
    }

    /// <summary>
    /// Returns the 50 state abbreviations plus DC, or the matching full names. Both lists share the
    /// same order, so an index in one names the same place in the other.
    /// </summary>
    internal static System.Collections.ArrayList GenerateStateList(bool returnFullNames = false)
    {
      var tempList = new System.Collections.ArrayList();
      string abbrevName = "AL|AK|AZ|AR|CA|CO|CT|DE|FL|GA|HI|ID|IL|IN|IA|KS|KY|LA|ME|MD|MA|MI|MN|MS|MO|MT|NE|NV|NH|NJ|NM|NY|NC|ND|OH|OK|OR|PA|RI|SC|SD|TN|TX|UT|VT|VA|WA|WV|WI|WY|DC";
      string fullName = "Alabama|Alaska|Arizona|Arkansas|California|Colorado|Connecticut|Delaware|Florida|Georgia|Hawaii|Idaho|Illinois|Indiana|Iowa|Kansas|Kentucky|Louisiana|Maine|Maryland|Massachusetts|Michigan|Minnesota|Mississippi|Missouri|Montana|Nebraska|Nevada|New Hampshire|New Jersey|New Mexico|New York|North Carolina|North Dakota|Ohio|Oklahoma|Oregon|Pennsylvania|Rhode Island|South Carolina|South Dakota|Tennessee|Texas|Utah|Vermont|Virginia|Washington|West Virginia|Wisconsin|Wyoming|Washington DC";

      try
      {
        foreach (string stateName in !returnFullNames ? abbrevName.Split(Conversions.ToChar("|")) : fullName.Split(Conversions.ToChar("|")))
          tempList.Add(stateName);
      }
      catch (Exception ex)
      {
        tempList.Clear();
        gLogs.WriteToLog(ref ex, true, "");
      }

      return tempList;
    }

    /// <summary>
    /// Wraps each piece of text in "&lt;br&gt;" and "&lt;/br&gt;" after splitting on carriage
    /// returns only, so with CRLF input the line feed stays at the start of the next piece:
    /// "a\r\nb" gives "&lt;br&gt;a&lt;/br&gt;&lt;br&gt;\nb&lt;/br&gt;". The text is not
    /// HTML-encoded. The split runs before the try, so null input throws to the caller.
    /// </summary>
    internal static string ConvertTextToHtml(string textString)
    {
      string newText = "";
      string leadingTag = "<br>";
      string closingTag = "</br>";
      string[] textTokens = textString.Split(Conversions.ToChar("\r"));
      int idx = 0;

      try
      {
        int upperBound = textTokens.GetUpperBound(0);
        for (idx = 0; idx <= upperBound; idx++)
        {
          newText = newText + leadingTag + textTokens[idx] + closingTag;
        }
      }
      catch (Exception ex2)
      {
        return textString;
      }

      finally
      {
        textTokens = null;
      }

      return newText;
    }

    /// <summary>
    /// Builds an anchor whose address and visible text are both httpLink, inserted without
    /// encoding.
    /// </summary>
    internal static string ConvertTextToHtmlLink(string httpLink)
    {
      try
      {
        return @"<a href=""" + httpLink + @""">" + httpLink + "</a>";
      }
      catch (Exception ex)
      {
        return httpLink;
      }
    }

    /// <summary>
    /// Wraps the text in bold tags without encoding.
    /// </summary>
    internal static string ConvertTextToBoldText(string thisText)
    {
      try
      {
        return @"<b>" + thisText + "</b>";
      }
      catch (Exception ex)
      {
        return thisText;
      }
    }

    /// <summary>
    /// Normalizes date text. Text the VB date parser accepts is returned trimmed; space-separated
    /// parts without AM/PM are retried with "/", so "3 5 2024" gives "3/5/2024". Digit-only text is
    /// read month-first with the year at the end and is accepted only as a valid date in the
    /// allowed year range; otherwise the result is "". Text that contains "/" but is not a date is
    /// returned unchanged.
    /// </summary>
    internal static string VerifyDateText(string fieldValue)
    {
      string actualDate = "";
      string md1 = "";
      string dd2 = "";

      try
      {
        // DBNull.Value.ToString() is the empty string, so this compares with "". A null fieldValue
        // throws at ToString below, and "" is returned.
        if (fieldValue == DBNull.Value.ToString()) fieldValue = "";
        fieldValue = fieldValue.ToString().Trim();

        if (Information.IsDate(fieldValue))
        {
          actualDate = fieldValue;
        }
        else
        {
          if (fieldValue.ToString().Contains(" ") & ! fieldValue.ToString().ToUpper().Contains("AM") & ! fieldValue.ToString().ToUpper().Contains("PM"))
          {
            string testVal = fieldValue.Replace(" ", "/");
            if (Information.IsDate(testVal))
            {
              return testVal;
            }
          }

          if (! fieldValue.ToString().Contains("/"))
          {
            //We will only convert the date into the standard MM/DD/YYYY date from YYYYMMDD text.

            string yyyy = "";
            string mm = "";
            string dd = "";
            string convDate = "";

            if (fieldValue.Length >= 4 & Versioned.IsNumeric(fieldValue))
            {
              bool rightToLeft = true;

              // rightToLeft is always true, so each test reduces to checking the length; eight
              // digits are MMDDYYYY, so "03052024" gives "03/05/2024".
              if (rightToLeft == (fieldValue.Length == 8))
              {
                yyyy = fieldValue.Substring(fieldValue.Length - 4);
                mm = fieldValue.Substring(0, 2);
                dd = fieldValue.Substring(2, 2);
              }
              else if (rightToLeft == (fieldValue.Length == 7))
              {
                // Seven digits are read first as MMDYYYY and, if that month is invalid, as
                // MDDYYYY: "3152024" gives month "31", which is rejected, and then "3/15/2024".
                yyyy = fieldValue.Substring(fieldValue.Length - 4);
                mm = fieldValue.Substring(0, 2);
                dd = fieldValue.Substring(2, 1);
                md1 = fieldValue.Substring(0, 1);
                dd2 = fieldValue.Substring(1, 2);
              }
              else if (rightToLeft == (fieldValue.Length == 6))
              {
                yyyy = fieldValue.Substring(fieldValue.Length - 4);
                // If the last four digits start with 19 or 20 they are the year and the text is
                // MDYYYY ("352024" gives "3/5/2024"); otherwise the text is MMDDYY with the
                // current century, so "030524" gives "03/05/2024".
                if (yyyy.StartsWith("19") | yyyy.StartsWith("20"))
                {
                  mm = fieldValue.Substring(0, 1);
                  dd = fieldValue.Substring(1, 1);
                }
                else
                {
                  yyyy = fieldValue.Substring(fieldValue.Length - 2);
                  yyyy = DateTime.Today.Year.ToString().Substring(0, 2) + yyyy;
                  mm = fieldValue.Substring(0, 2);
                  dd = fieldValue.Substring(2, 2);
                }
              }
              else if (rightToLeft == (fieldValue.Length == 5 | fieldValue.Length == 4))
              {
                // A two-digit year takes the current century; five digits are read as MMDYY and
                // then MDDYY ("31524" gives "3/15/2024"), and four digits as MDYY ("3524" gives
                // "3/5/2024").
                yyyy = fieldValue.Substring(fieldValue.Length - 2);
                if (Conversions.ToInteger(yyyy) >= 00 & Conversions.ToInteger(yyyy) < 100)
                {
                  yyyy = DateTime.Today.Year.ToString().Substring(0, 2) + yyyy;
                  if (fieldValue.Length == 5)
                  {
                    mm = fieldValue.Substring(0, 2);
                    dd = fieldValue.Substring(2, 1);
                    md1 = fieldValue.Substring(0, 1);
                    dd2 = fieldValue.Substring(1, 2);
                  }
                  else
                  {
                    mm = fieldValue.Substring(0, 1);
                    dd = fieldValue.Substring(1, 1);
                  }
                }
              }

              if (Versioned.IsNumeric(yyyy))
              {
                // The year must be after 1950 and at most ten years past the current one, so
                // "03051949" gives "".
                if (Conversions.ToInteger(yyyy) > 1950 & Conversions.ToInteger(yyyy) <= DateTime.Today.Year + 10)
                {
                  if (Versioned.IsNumeric(mm) && Conversions.ToInteger(mm) >= 1 && Conversions.ToInteger(mm) <= 12 && Versioned.IsNumeric(dd) && Conversions.ToInteger(dd) >= 1 && Conversions.ToInteger(dd) <= 31)
                  {
                    convDate = mm + "/" + dd + "/" + yyyy;
                  }
                  if (convDate.Length == 0 && md1.Length > 0 & dd2.Length > 0 && Conversions.ToInteger(md1) >= 1 && Conversions.ToInteger(md1) <= 12 && Versioned.IsNumeric(dd2) && Conversions.ToInteger(dd2) >= 1 && Conversions.ToInteger(dd2) <= 31)
                  {
                    convDate = md1 + "/" + dd2 + "/" + yyyy;
                  }
                }
              }
            }

            fieldValue = "";
            // IsDate rejects combinations such as "2/31/2024" that pass the 1–12 and 1–31 checks.
            if (convDate.Length > 0 && Information.IsDate(convDate))
            {
              fieldValue = convDate;
            }
          }

          actualDate = fieldValue;
        }
      }
      catch (Exception ex)
      {
        actualDate = "";
      }
      return actualDate;
    }

    /// <summary>
    /// Builds a numeric stamp from OLE Automation dates (days since 30 December 1899, with the time
    /// as a fraction), fixed to fullLength characters. Date and time: "45356.6041666667" becomes
    /// "45356_6041666667" and is cut to "45356_60416", while a shorter value is padded with zeros
    /// on the right. Date only: "45356" is padded on the left to "00000045356". Time only keeps its
    /// decimal point, as in "0.604166666". With neither flag the result is all zeros.
    /// </summary>
    internal static string CreateDateTimeFileExtension(bool useDate = true, bool useTime = true, int fullLength = 11)
    {
      string dtString = "";
      try
      {
        // ToString uses the current culture, so only a "." decimal separator is replaced by "_".
        if (useDate)
        {
          if (useTime)
            dtString = DateTime.Now.ToOADate().ToString().Replace(".", "_");
          else
            dtString = DateTime.Today.ToOADate().ToString();
        }
        else if (useTime)
        {
          // TimeValue keeps just the time of day, and ToOADate of such a value is the fraction of
          // the day.
          dtString = DateAndTime.TimeValue(Conversions.ToString(DateTime.Now)).ToOADate().ToString();
        }

        if (dtString.Length > fullLength)
        {
          dtString = dtString.Substring(0, fullLength);
        }
        else if (dtString.Length < fullLength)
        {
          dtString = useDate & useTime ? dtString.PadRight(fullLength, '0') : dtString.PadLeft(fullLength, '0');
        }
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, true, "");
      }
      return dtString;
    }
    #endregion

    #region FORMS: Routines for Forms
    /// <summary>
    /// Lists the family names of the installed fonts; on failure the list is empty.
    /// </summary>
    internal static System.Collections.ArrayList ReadFontNames()
    {
      var fontNames = new System.Collections.ArrayList();

      try
      {
        InstalledFontCollection installedFonts = new InstalledFontCollection();
        foreach (FontFamily oneFontFamily in installedFonts.Families)
        {
          fontNames.Add(oneFontFamily.Name);
        }
      }
      catch (Exception ex)
      {
        fontNames.Clear();
        gLogs.WriteErrorLog("ReadFontNames: \r\n" + ex.Message, ex.ToString(), false);
      }

      return fontNames;
    }

    /// <summary>
    /// Case-insensitive exact match of fontName against installed family names; false on failure. A
    /// null fontName throws and returns false after logging.
    /// </summary>
    internal static bool FontIsInstalled(string fontName)
    {

      var fontFound = false;

      try
      {
        InstalledFontCollection installedFonts = new InstalledFontCollection();
        foreach (FontFamily oneFontFamily in installedFonts.Families)
        {
          if (Operators.CompareString(oneFontFamily.Name.ToLower(), fontName.ToLower(), false) == 0)
          {
            fontFound = true;
            break;
          }

        }
      }
      catch (Exception ex)
      {
        fontFound = false;
        gLogs.WriteErrorLog("ReadFontNames: \r\n" + ex.Message, ex.ToString(), false);
      }

      return fontFound;
    }

    /// <summary>
    /// Writes a font as "family;size;style;color", with the style taken from FontStyle's flag names
    /// lower-cased, for example Bold | Italic gives "bold, italic", the form ConvertTextToFont
    /// expects. The size uses the current culture's decimal separator. theFont.Style is read before
    /// the try, so a null font throws to the caller; an empty color name becomes "Black".
    /// </summary>
    internal static string ConvertFontToText(ref Font theFont, string fontColorName = "")
    {
      //Result format: Courier New;9.25;regular;Black
      string fontText = "";
      string fontStyle = theFont.Style.ToString().ToLower();

      try
      {
        if (fontColorName.Length == 0) fontColorName = "Black";
        fontText = theFont.FontFamily.Name + ";" + theFont.Size.ToString() + ";" + fontStyle + ";" + fontColorName;
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, true, "");
      }

      return fontText;
    }

    /// <summary>
    /// Parses the text from ConvertFontToText back into a Font. Exactly four ";" fields are
    /// required, otherwise null is returned; a non-numeric size falls back to 10, and a style
    /// string not listed falls back to Regular. The listed style strings follow FontStyle's flag
    /// order (bold, italic, underline, strikeout), so a different order does not match. Null text
    /// throws inside the try and returns null after logging.
    /// </summary>
    internal static Font ConvertTextToFont(string fontText)
    {
      //fontText  Courier New;9.25;regular;Black

      Font fontToReturn = null;
      string fName = "";
      float fSize = 10;
      string fStyle = "";
      string[] tokens = null;
      string fontSize = "";

      try
      {
        if (fontText.Length > 0 && fontText.Contains(";"))
        {
          tokens = fontText.Split(Conversions.ToChar(";"));
          if (tokens.Length == 4)
          {
            fName = tokens[0];

            fontSize = tokens[1];
            if (Versioned.IsNumeric(fontSize)) fSize = Conversions.ToSingle(fontSize);

            fStyle = tokens[2];
            string fColor = tokens[3];

            switch (fStyle.ToLower() ?? "")
            {
              case "regular":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Regular);
                  break;
                }

              case "underline":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Underline);
                  break;
                }

              case "strikeout":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Strikeout);
                  break;
                }

              case "underline, strikeout":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Underline | FontStyle.Strikeout);
                  break;
                }

              case "italic":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Italic);
                  break;
                }

              case "italic, underline":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Italic | FontStyle.Underline);
                  break;
                }

              case "italic, strikeout":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Italic | FontStyle.Strikeout);
                  break;
                }

              case "italic, underline, strikeout":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
                  break;
                }

              case "bold":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Bold);
                  break;
                }

              case "bold, underline":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Bold | FontStyle.Underline);
                  break;
                }

              case "bold, strikeout":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Bold | FontStyle.Strikeout);
                  break;
                }

              case "bold, underline, strikeout":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Bold | FontStyle.Underline | FontStyle.Strikeout);
                  break;
                }

              case "bold, italic":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Bold | FontStyle.Italic);
                  break;
                }

              case "bold, italic, underline":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
                  break;
                }

              case "bold, italic, strikeout":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Strikeout);
                  break;
                }

              case "bold, italic, underline, strikeout":
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
                  break;
                }

              default:
                {
                  fontToReturn = new Font(fName, fSize, FontStyle.Regular);
                  break;
                }
            }
          }
          tokens = null;
        }
      }
      catch (Exception ex)
      {
        gLogs.WriteToLog(ref ex, true, "");
      }
      return fontToReturn;
    }

    /// <summary>
    /// Builds a password of DefaultPasswordLength characters from GUID hex digits. Each GUID
    /// without dashes gives 32 characters, and GUIDs are appended until the text is long enough,
    /// then cut. Letters alternate lower and upper case, starting lower. A digit already present
    /// earlier is replaced by a symbol from a fixed table (0 becomes "&gt;", 1 becomes "&lt;", and
    /// so on), unless the previous character is already that symbol. A length of 0 gives an empty
    /// password; a negative length makes Substring throw, and "" is returned after logging.
    /// </summary>
    internal static string CreateRandomPassword(bool showMessage = true)
    {
      string fullPwd = "";
      int pwdCount = DefaultPasswordLength;
      string lastAppend = "";
      string thisItem = "";
      string thisGuid = "";
      bool lastCase = false;

      try
      {
        thisGuid = Guid.NewGuid().ToString();
        thisGuid = thisGuid.Replace("-", "");

        while (thisGuid.Length < pwdCount)
        {
          string moreGuid = Guid.NewGuid().ToString();
          moreGuid = moreGuid.Replace("-", "");
          thisGuid += moreGuid;
        }

        thisGuid = thisGuid.Substring(0, pwdCount);

        fullPwd = "";
        int loopTo = thisGuid.Length - 1;
        for (int pwdCounter = 0; pwdCounter <= loopTo; pwdCounter++)
        {
          thisItem = thisGuid.Substring(pwdCounter, 1);
          switch (thisItem ?? "")
          {
            case "0":
              {
                // Example: hex "a1b1" gives "a" (lower), "1" (first 1), "B" (upper) and "<" (1
                // seen before), so "a1B<"; a further "1" right after "<" stays "1" because that
                // symbol was the last character appended.
                if (pwdCounter > 0 & fullPwd.Contains(thisItem) && Operators.CompareString(lastAppend, ">", false) != 0)
                  thisItem = ">";
                break;
              }
            case "1":
              {
                if (pwdCounter > 0 & fullPwd.Contains(thisItem) && Operators.CompareString(lastAppend, "<", false) != 0)
                  thisItem = "<";
                break;
              }
            case "2":
              {
                if (pwdCounter > 0 & fullPwd.Contains(thisItem) && Operators.CompareString(lastAppend, "#", false) != 0)
                  thisItem = "#";
                break;
              }
            case "3":
              {
                if (pwdCounter > 0 & fullPwd.Contains(thisItem) && Operators.CompareString(lastAppend, "&", false) != 0)
                  thisItem = "&";
                break;
              }
            case "4":
              {
                if (pwdCounter > 0 & fullPwd.Contains(thisItem) && Operators.CompareString(lastAppend, "!", false) != 0)
                  thisItem = "!";
                break;
              }
            case "5":
              {
                if (pwdCounter > 0 & fullPwd.Contains(thisItem) && Operators.CompareString(lastAppend, "?", false) != 0)
                  thisItem = "?";
                break;
              }
            case "6":
              {
                if (pwdCounter > 0 & fullPwd.Contains(thisItem) && Operators.CompareString(lastAppend, "%", false) != 0)
                  thisItem = "%";
                break;
              }
            case "7":
              {
                if (pwdCounter > 0 & fullPwd.Contains(thisItem) && Operators.CompareString(lastAppend, "@", false) != 0)
                  thisItem = "@";
                break;
              }
            case "8":
              {
                if (pwdCounter > 0 & fullPwd.Contains(thisItem) && Operators.CompareString(lastAppend, @"\", false) != 0)
                  thisItem = @"\";
                break;
              }
            case "9":
              {
                if (pwdCounter > 0 & fullPwd.Contains(thisItem) && Operators.CompareString(lastAppend, "/", false) != 0)
                  thisItem = "/";
                break;
              }
            default:
              {
                if (!Versioned.IsNumeric(thisItem))
                {
                  if (lastCase) thisItem = thisItem.ToUpper();
                  lastCase = !lastCase;
                }

                break;
              }
          }

          fullPwd += thisItem;
          lastAppend = thisItem;
        }
      }
      catch (Exception ex)
      {
        fullPwd = "";
        gLogs.WriteErrorLog("CreateRandomPassword\r\n" + ex.Message, ex.ToString(), showMessage);
      }

      return fullPwd;
    }
    #endregion

    /// <summary>
    /// Fallback length used when the stored preference is missing or not numeric.
    /// </summary>
    private static int _defPwdLen = 20;

  }
}
