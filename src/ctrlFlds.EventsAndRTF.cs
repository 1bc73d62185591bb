/*
 * Handles a field panel's rich-text and default-value interactions: it declares the delegate types
 * for the panel's outgoing events, copies or edits rich text fields through a document-writer
 * dialog, and drives a right-click menu that sets, clears or searches values. Controls are found
 * by name through FindMyControl, so field names and menu names passed in must match control names.
 * A right-click stores the clicked control's name in _ctrlClicked, and the menu item handlers
 * later read it. Editing reuses a live dialog if one is held and drops the reference after each
 * call, saving template text per field in user preferences.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace BaseCode6
{
    partial class ctrlFlds
    {
        internal delegate void _RequestLinkListButtonClickEventHandler(string fieldName, string buttonText, string selectedValue);

        internal delegate void _TextBoxLookupTypeaheadValueEventHandler(ref TextBox txtBox, string fieldName, int keyCode);

        internal delegate void _ButtonClickBrowseEventHandler(string fieldName);

        internal delegate void _ButtonClickColorEventHandler(string fieldName, string fieldValue);

        internal delegate void _ButtonClickCustomEventHandler(string fieldName, string buttonText);

        internal delegate void _CheckBoxValueChangedEventHandler(string fieldName, bool isChecked);

        internal delegate void _CheckedListBoxClickEventHandler(string fieldName);

        internal delegate void _ComboBoxValueChangedEventHandler(string fieldName, string selectedValue);

        internal delegate void _TextBoxLostFocusEventHandler(string fieldName, string selectedValue);

        internal delegate void _ListBoxDoubleClickEventHandler(string fieldName, bool isEnabled);

        /// <summary>
        /// navigatorValue is passed by ref so a subscriber can hand a value back to the code that
        /// raises the event.
        /// </summary>
        internal delegate void _RequestRefreshAddEditItemEventHandler(ref string navigatorValue, string fieldName);

        internal delegate void _RequestSendEmailEventHandler(string fieldName, string fieldValue);

        internal delegate void _RequestOpenWebsiteEventHandler(string fieldName, string fieldValue);

        /// <summary>
        /// defaultValue is by ref so a subscriber can supply the default back to the raiser.
        /// </summary>
        internal delegate void _RequestDefaultValueEventHandler(ref string defaultValue, string fieldName);
        internal delegate void _DefaultValueChangedEventHandler(string fieldName, string newValue);
        internal delegate void _RequestRefreshListEventHandler(string fieldName);

        internal delegate void _ImageChangedEventHandler(bool imageCleared, string fieldName);
        internal delegate void _ImageMarkerUpdatedEventHandler(ref string markerNumber, bool newMarker, bool markerDeleted, string fieldName);
        internal delegate void _RequestRTFDataUpdatedEventHandler(string fieldName);
        internal delegate void _ScannerTXTFileInfoChangedEventHandler(string fileInfo);
        internal delegate void _RequestAddAttachmentsEventHandler(ref bool documentsAdded, string parentKeyID, string parentTable);
        /// <summary>
        /// Recovers the target control from the context menu's name, which is expected to be the
        /// control name plus " MENU". For example, "Notes MENU" becomes "Notes". Only the plain
        /// Text is copied to the clipboard, not the Rtf markup.
        /// </summary>
        private void RichTextBoxCopyText(object sender, EventArgs e)
        {
            MenuItem menuItem = (MenuItem)sender;
            try
            {
                if (menuItem == null) { return; }
                // If the item's parent is not a ContextMenu, this cast throws, and the exception
                // is logged by the catch below.
                ContextMenu parentMenu = (ContextMenu)menuItem.Parent;
                if (parentMenu != null)
                {
                    string controlName = parentMenu.Name;
                    controlName = controlName.Replace(" MENU", "").Trim();
                    Control ctrl = FindMyControl(controlName);
                    if (ctrl != null)
                    {
                        // A control found under that name that is not a RichTextBox throws here,
                        // and the catch logs it.
                        RichTextBox rtfTxt = (RichTextBox)ctrl;
                        if (rtfTxt != null)
                        {
                            Clipboard.SetText(rtfTxt.Text);
                        }
                        ctrl = null;
                    }

                    menuItem = null;
                }

                parentMenu = null;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Event handler whose sender must be the RichTextBox itself. Read-only or disabled boxes
        /// are skipped. Unlike OpenRTFEditorFromUI, it raises no update event after a successful
        /// edit.
        /// </summary>
        internal void OpenRTFEditor(object sender, EventArgs e)
        {
            string rtfText = "";
            try
            {
                RichTextBox rtfControl = (RichTextBox)sender;
                if (rtfControl != null && !rtfControl.ReadOnly && rtfControl.Enabled)
                {
                    rtfText = rtfControl.Rtf;
                    if (EditRichText(ref rtfText, rtfControl.Name) == true)
                    {
                        rtfControl.Rtf = rtfText;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// When no control is passed, the control is looked up by fieldName, and the one found is
        /// written back to the caller through the ref parameter.
        /// </summary>
        internal void OpenRTFEditorFromUI(ref RichTextBox rtfControl, string fieldName)
        {
            string rtfText = "";
            try
            {
                if (rtfControl == null && fieldName.Length > 0)
                {
                    var ctrl = FindMyControl(fieldName);
                    if (ctrl != null)
                    {
                        rtfControl = (RichTextBox)ctrl;
                    }
                    ctrl = null;
                }

                if (rtfControl != null && !rtfControl.ReadOnly && rtfControl.Enabled)
                {
                    rtfText = rtfControl.Rtf;

                    if (EditRichText(ref rtfText, rtfControl.Name) == true)
                    {
                        rtfControl.Rtf = rtfText;
                        // Raised only when the dialog reports an accepted edit, after the new Rtf
                        // is in place.
                        _RequestRTFDataUpdatedEvent?.Invoke(rtfControl.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Pushes rtfData from the dialog into the named field and raises the update event. An
        /// empty or unmatched field name does nothing.
        /// </summary>
        private void _dlgDocWriter__RequestValueChanged(string fieldName, string rtfData)
        {
            RichTextBox txtField = null;
            try
            {
                if (fieldName.Length > 0)
                {
                    var ctrl = FindMyControl(fieldName);
                    if (ctrl != null)
                    {
                        txtField = (RichTextBox)ctrl;
                    }
                    ctrl = null;
                }

                if (txtField != null)
                {
                    txtField.Rtf = rtfData;
                    _RequestRTFDataUpdatedEvent?.Invoke(fieldName);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }
        /// <summary>
        /// Reads the per-field template text from the "RTFEditor" preferences under "RTFTxt-" plus
        /// the field name, then shows the dialog with rtfData by ref. It returns true only when the
        /// dialog reports acceptance, and then saves the possibly changed template text back. For
        /// "Case_Notes", the title is "Edit Case Notes" and the key is "RTFTxt-Case_Notes".
        /// </summary>
        internal bool EditRichText(ref string rtfData, string fieldName)
        {
            bool isChanged = false;
            string TEMPLATES_RTF = gPrefs.UserPrefRead("RTFEditor", "RTFTxt-" + fieldName, false);

            try
            {
                if (_dlgDocWriter == null)
                {
                    _dlgDocWriter = new dlgDocWriter();
                }
                else if (_dlgDocWriter.IsDisposed == true)
                {
                    _dlgDocWriter = new dlgDocWriter();
                }

                #region ShowDocWriter

                // An empty field name skips the dialog, so the method returns false and rtfData is
                // unchanged.
                if (fieldName.Length > 0)
                {
                    string sTitle = fieldName.Replace("_", " ");
                    string editTitle = "Edit " + sTitle;
                    int templateUsed = 0;

                    if (_dlgDocWriter.ShowDocWriter(ref editTitle, ref rtfData, ref TEMPLATES_RTF, ref templateUsed, "", true, false, fieldName, "") == true)
                    {
                        isChanged = true;
                        gPrefs.UserPrefSave("RTFEditor", "RTFTxt-" + fieldName, TEMPLATES_RTF, false);
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);

                // Returning false on error makes callers leave the control's Rtf untouched.
                isChanged = false;
            }
            finally
            {
                // Dropping the reference here means the next call builds a new dialog.
                _dlgDocWriter = null;
            }

            return isChanged;
        }

        /// <summary>
        /// Acts only on right-clicks, and only when _isPageModeNone is false. It records the
        /// clicked control's name for the menu handlers and shows the search items only for combo
        /// boxes. Any exception is swallowed silently.
        /// </summary>
        private void DefaultValueAdd(object sender, MouseEventArgs e)
        {
            Control txtField;
            bool showGetChoices;

            try
            {
                if (_isPageModeNone == false)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        // Late binding reads Name from whatever type the sender is.
                        _ctrlClicked = Conversions.ToString(NewLateBinding.LateGet(sender, null, "Name", new object[] { }, null, null, null));
                        txtField = FindMyControl(_ctrlClicked);
                        showGetChoices = false;
                        if (txtField != null)
                        {
                            if (txtField is ComboBox)
                            {
                                showGetChoices = true;
                            }
                        }

                        sepList.Visible = showGetChoices;
                        miSearchList.Visible = showGetChoices;

                        mnuDefaults.Show((Control)sender, e.X, e.Y);

                        txtField = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores the clicked field's current value as its new default.
        /// </summary>
        private void miDefaultSet_Click(object sender, EventArgs e)
        {
            try
            {
                mnuDefaults.Close();

                if (_ctrlClicked.Length > 0)
                {
                    string value = GetFieldValue(_ctrlClicked);
                    DefaultValueUpdate(value);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// An empty string is passed as the new default, which clears it.
        /// </summary>
        private void miDefaultClear_Click(object sender, EventArgs e)
        {
            string setting = "";

            if (_ctrlClicked.Length > 0)
            {
                DefaultValueUpdate(setting);
            }
        }

        /// <summary>
        /// _ctrlClicked is reset only after the event returns without throwing. A later Set or
        /// Clear without a fresh right-click then does nothing, because both check its length.
        /// </summary>
        private void DefaultValueUpdate(string setting)
        {
            try
            {
                UpdateDefaultValueByField(_ctrlClicked, setting);
                _ctrlClicked = "";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only raises _DefaultValueChangedEvent; storing the value is left to subscribers.
        /// </summary>
        internal void UpdateDefaultValueByField(string fieldName, string newDefaultValue)
        {
            _DefaultValueChangedEvent?.Invoke(fieldName, newDefaultValue);
        }
        /// <summary>
        /// Prompts for text and selects the first combo box item that contains it, ignoring case.
        /// For example, input "SMI" against items "Jones" and "Smith" becomes "smi" and matches
        /// "smith" at index 1. Empty input returns early. _ctrlClicked is not reset here.
        /// </summary>
        private void miSearchList_Click(object sender, EventArgs e)
        {
            Control txtField;
            ComboBox cboList;
            string searchValue;
            int i;

            mnuDefaults.Close();

            txtField = FindMyControl(_ctrlClicked);
            if (txtField == null) { return; }
            cboList = (ComboBox)txtField;
            if (cboList == null) { return; }

            searchValue = Interaction.InputBox("Enter Text To Find (NOT Case-Sensitive)", "Search For...", "");
            if (searchValue.Length < 1) { return; }

            // The foreach over Items gives no index, so i counts positions alongside it for
            // SelectedIndex.
            i = 0;
            searchValue = searchValue.ToLower();

            foreach (object item in cboList.Items)
            {
                if (item.ToString().ToLower().Contains(searchValue) == true)
                {
                    cboList.Text = item.ToString();
                    cboList.SelectedIndex = i;
                    break;
                }
                i += 1;
            }
        }
    }
}
