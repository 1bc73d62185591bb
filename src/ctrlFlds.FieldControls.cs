namespace BaseCode6
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    // The form builder and the members the table objects call to open, fill and close the field panel.
    internal partial class ctrlFlds : UserControl
    {
        /// <summary>
        /// Width of every side button. With the 2-pixel spacing, each button takes 26 pixels from
        /// its field's width.
        /// </summary>
        private const int SIDE_BUTTON_WIDTH = 24;

        /// <summary>
        /// Builds the form from the table's field-design lists, one '|'-separated entry per field:
        /// a field shows when its visible entry is "x" (others get a hidden text box so their values
        /// still travel with the record); a group entry such as "1+" or "2+" puts the next one or two
        /// fields on the same row under the first field's label; a width entry is the share of the
        /// column the control takes; a section entry ("Text-@b") puts a heading above the field;
        /// fields from column2Field onwards go into a second column.
        /// </summary>
        internal bool InitializeFieldControl(string fldNames, string fldLabels, string fldTypes, string fldLengths, string fldFormats, string fldRequired, string fldVisible, string fldControls, string fldButtons, string fldWidths, string fldGroups, string fldSections, string optionButtons, int defaultColumnWidth, int defaultColumnWidth2 = 0, string column2Field = "")
        {
            bool retVal = true;

            try
            {
                // This is set back to true only after a complete build, so a build that throws
                // leaves the control marked as not loaded.
                _isLoaded = false;
                // Layout is held until every control is placed, so the panel is laid out once
                // rather than after each Add.
                SuspendLayout();
                Panel1.SuspendLayout();

                // The name list sets the field count. Every other design list is read against it
                // by index.
                string[] names = fldNames.Split('|');
                int fldCount = names.Length;
                // Shorter lists are padded with empty strings, and entries past the field count
                // take no part in the layout.
                string[] labels = SplitDesign(fldLabels, fldCount);
                string[] types = SplitDesign(fldTypes, fldCount);
                string[] lengths = SplitDesign(fldLengths, fldCount);
                string[] formats = SplitDesign(fldFormats, fldCount);
                string[] required = SplitDesign(fldRequired, fldCount);
                string[] visible = SplitDesign(fldVisible, fldCount);
                string[] controls = SplitDesign(fldControls, fldCount);
                string[] buttons = SplitDesign(fldButtons, fldCount);
                string[] widths = SplitDesign(fldWidths, fldCount);
                string[] groups = SplitDesign(fldGroups, fldCount);
                string[] sections = SplitDesign(fldSections, fldCount);

                // These lists are rebuilt on every call, so they describe only the current form.
                _visFlds = new List<string>();
                _visLbls = new List<string>();
                _visSecs = new List<string>();
                _requiredFields.Clear();
                _firstVisibleField = "";
                LastCtrlRight = 0;
                Panel1.AutoScroll = true;
                // The page-mode colouring looks fields up in this list, so it must exist.
                if (_coloredFields == null)
                    CustomColoredFields = "";

                // Array.IndexOf compares whole names exactly, and an unknown name gives -1. For
                // "A|B|C|D" with column2Field "C", the second column starts at index 2.
                int col2Start = column2Field.Length > 0 ? Array.IndexOf(names, column2Field) : -1;
                // A missing name, or one that names the first field, puts every field in the first
                // column.
                if (col2Start <= 0)
                    col2Start = fldCount;

                int colWidth1 = defaultColumnWidth > 0 ? defaultColumnWidth : _minCtrlWidth;
                int colWidth2 = defaultColumnWidth2 > 0 ? defaultColumnWidth2 : colWidth1;
                int lblWidth1 = LabelColumnWidth(names, labels, controls, visible, 0, col2Start);
                int lblWidth2 = LabelColumnWidth(names, labels, controls, visible, col2Start, fldCount);

                int lblLeft = _defaultLeft;
                int lblWidth = lblWidth1;
                int colWidth = colWidth1;
                int ctrlLeft = lblLeft + lblWidth + _defaultGap;

                int top = _defaultTop;
                // AddOptionButtons moves top down past the buttons it places, so the first field
                // starts below them.
                if (optionButtons.Length > 0)
                {
                    top += 8;
                    AddOptionButtons(ref top, colWidth1, lblLeft, optionButtons);
                }
                else
                {
                    // Without options the options and sticky-note buttons are not shown.
                    btnOpts.Visible = false;
                    btnStickyNote.Visible = false;
                }

                int firstTop = top;
                int tabCtr = 0;
                // Marks fields already drawn as members of an earlier group row, so the loop never
                // draws them twice.
                var placed = new bool[fldCount];

                for (int i = 0; i < fldCount; i++)
                {
                    string fldName = names[i].Trim();
                    if (fldName.Length == 0 || placed[i])
                        continue;

                    // Group rows stop before col2Start, so the field here is never already placed
                    // when the column switches.
                    if (i == col2Start)
                    {
                        // The second column starts beside the first one, at the first row's height.
                        lblLeft = ctrlLeft + colWidth1 + (4 * _defaultGap);
                        lblWidth = lblWidth2;
                        colWidth = colWidth2;
                        ctrlLeft = lblLeft + lblWidth + _defaultGap;
                        top = firstTop;
                    }

                    // Only an exact lower-case "x" shows a field. "X", " x" or an empty entry
                    // gives a hidden field.
                    if (visible[i] != "x")
                    {
                        AddHiddenField(fldName);
                        continue;
                    }

                    // Everything added for this row is found afterwards to measure the row's height.
                    var existing = new HashSet<Control>(Panel1.Controls.Cast<Control>());

                    // SECTION HEADING
                    string sectionText = "";
                    if (sections[i].Length > 0)
                    {
                        sectionText = sections[i];
                        string sectionStyle = "";
                        // LastIndexOf takes the last "-@". So "Totals-@bi" gives the heading
                        // "Totals" in bold italic, and style letters other than b and i are
                        // ignored.
                        int styleAt = sectionText.LastIndexOf("-@");
                        if (styleAt > -1)
                        {
                            sectionStyle = sectionText.Substring(styleAt + 2).ToLower();
                            sectionText = sectionText.Substring(0, styleAt);
                        }

                        var secLbl = new Label();
                        Panel1.Controls.Add(secLbl);
                        secLbl.Name = "lblSec" + fldName;
                        secLbl.AutoSize = false;
                        secLbl.Text = sectionText;
                        secLbl.Left = lblLeft;
                        secLbl.Top = top + 4;
                        // The heading spans both the label and the control column.
                        secLbl.Width = lblWidth + _defaultGap + colWidth;
                        secLbl.Height = _defaultHt;
                        var style = FontStyle.Regular;
                        if (sectionStyle.Contains("b"))
                            style |= FontStyle.Bold;
                        if (sectionStyle.Contains("i"))
                            style |= FontStyle.Italic;
                        secLbl.Font = new Font(Font.Name, Font.Size, style);
                        top = secLbl.Top + secLbl.Height + _defaultGap;
                    }

                    // ROW MEMBERS: the field and the next N visible fields of its group
                    var rowFields = new List<int>();
                    rowFields.Add(i);
                    // groupCount is the number of fields that join this one, so "2+" allows up to
                    // three fields on the row.
                    int groupCount = GroupFieldCount(groups[i]);
                    int columnEnd = i < col2Start ? col2Start : fldCount;
                    // Only visible, named fields count towards the group, and the search stops at
                    // the end of the current column. A row gets fewer members when too few such
                    // fields follow.
                    for (int j = i + 1; j < columnEnd && rowFields.Count <= groupCount; j++)
                    {
                        if (visible[j] == "x" && names[j].Trim().Length > 0)
                            rowFields.Add(j);
                    }

                    // ROW LABEL (check boxes carry their own text)
                    bool hasLabel = !IsCheckBoxControl(controls[i]);
                    if (hasLabel)
                    {
                        string lblText = labels[i];
                        // With no label entry, the field name is shown with underscores turned
                        // into spaces.
                        if (lblText.Length == 0)
                            lblText = fldName.Replace("_", " ");
                        var lbl = new Label();
                        Panel1.Controls.Add(lbl);
                        lbl.Name = "lbl" + fldName;
                        lbl.AutoSize = false;
                        lbl.Text = lblText;
                        lbl.Left = lblLeft;
                        lbl.Top = top + 3;
                        lbl.Width = lblWidth;
                        lbl.Height = _defaultHt - 4;
                        lbl.Font = new Font(Font.Name, Font.Size, FontStyle.Regular);
                        lbl.Visible = true;
                    }

                    // CONTROLS: a group shares the column by the members' width entries
                    double widthSum = 0;
                    foreach (int k in rowFields)
                        widthSum += WidthFactor(widths[k]);
                    // The gaps between members are taken out of the column first.
                    int rowAvailable = colWidth - ((rowFields.Count - 1) * _defaultGap);
                    int left = ctrlLeft;

                    foreach (int k in rowFields)
                    {
                        placed[k] = true;
                        // A lone field gets colWidth times its factor, so "0.5" gives half the
                        // column and "1.5" runs past it. In a group with colWidth 300, a gap of 5
                        // and widths 1, 2 and 1, the 290 pixels left split into 72, 145 and 72.
                        int ctrlWidth = rowFields.Count == 1 ? (int)(colWidth * WidthFactor(widths[k])) : (int)(rowAvailable * WidthFactor(widths[k]) / widthSum);
                        string memberName = names[k].Trim();
                        // Only the row's first field has a label, and custom buttons sit under it.
                        string customBtns = k == i && hasLabel ? buttons[k] : "";

                        // Tab order follows placement order, so every first-column field comes
                        // before the second column.
                        tabCtr += 1;
                        AddFieldControl(memberName, labels[k], types[k], lengths[k], formats[k], controls[k], customBtns, top, left, ctrlWidth, tabCtr);
                        left += ctrlWidth + _defaultGap;

                        // Like visible, required needs an exact lower-case "x".
                        if (required[k] == "x")
                            UpdateRequiredFieldStatus(true, memberName);

                        // These three lists stay the same length, one entry per visible field. The
                        // section text is stored only against a row's first field.
                        _visFlds.Add(memberName);
                        _visLbls.Add(labels[k]);
                        _visSecs.Add(k == i ? sectionText : "");
                        if (_firstVisibleField.Length == 0)
                            _firstVisibleField = memberName;
                    }

                    // The next row starts under the lowest control of this row.
                    int rowBottom = top + _defaultHt;
                    foreach (Control c in Panel1.Controls)
                    {
                        if (!existing.Contains(c) && c.Bottom > rowBottom)
                            rowBottom = c.Bottom;
                    }

                    top = rowBottom + _defaultGap;
                }

                // SIZE THE PANEL TO ITS FIELDS
                int maxRight = 0;
                int maxBottom = 0;
                foreach (Control c in Panel1.Controls)
                {
                    // The hidden template and value panels and the option buttons above the fields are left out.
                    if (ReferenceEquals(c, pnlControls) || ReferenceEquals(c, pnlHidden) || ReferenceEquals(c, btnOpts) || ReferenceEquals(c, btnStickyNote))
                        continue;
                    if (c.Right > maxRight)
                        maxRight = c.Right;
                    if (c.Bottom > maxBottom)
                        maxBottom = c.Bottom;
                }

                // LastCtrlRight may already hold a larger value from AddFieldControl, which counts
                // the side buttons.
                if (maxRight > LastCtrlRight)
                    LastCtrlRight = maxRight;
                _minimumWidth = LastCtrlRight + (2 * _defaultLeft) + Panel1.Left;
                // The control is only widened here, never narrowed. Its height, by contrast, is
                // always reset to fit the fields.
                if (Width < _minimumWidth)
                    Width = _minimumWidth;
                Height = maxBottom + _defaultTop + Panel1.Top;

                // This runs after the controls exist, because it looks up the image flag field to
                // hook its TextChanged event.
                SetupAttachmentPreview(names, formats);

                Panel1.ResumeLayout();
                ResumeLayout();
                _isLoaded = true;
            }
            catch (Exception ex)
            {
                retVal = false;
                gLogs.WriteToLog(ref ex, true);
            }

            return retVal;
        }

        /// <summary>
        /// Makes the control for one field, with the buttons its control code and format call for.
        /// </summary>
        private void AddFieldControl(string fldName, string fldLabel, string fldType, string fldLength, string fldFormat, string fldControl, string customBtns, int top, int left, int width, int tabCtr)
        {
            // For example, "cbo-refresh-add" gives kind "cbo". The lower-case copy is used for
            // matching. code keeps its case for the trailing "+" and "-" checks and is stored as
            // it is on check boxes.
            string code = fldControl.Trim();
            string lowerCode = code.ToLower();
            string[] parts = lowerCode.Split('-');
            string kind = parts[0];
            string fmt = fldFormat.Trim().ToLower();
            // InitializeFieldControl adds the row label before this call, so only a row's first
            // field finds one here.
            bool hasLabel = FindMyControl("lbl" + fldName) is Label;
            Control newCtrl = null;

            // Buttons shown to the right of the control take their width from it.
            var sideButtons = new List<string>();
            if (fmt == "pwd" || fmt == "*")
            {
                sideButtons.Add("btnPwd");
                sideButtons.Add("btnPwdC");
            }
            // These are substring checks, so "-btn+" also counts as "-btn". The order of these
            // tests sets the left-to-right order of the buttons.
            if (lowerCode.Contains("-browse"))
                sideButtons.Add("btnBrowse");
            if (lowerCode.Contains("-btn"))
                sideButtons.Add("btnCustom");
            if (lowerCode.Contains("-refresh"))
                sideButtons.Add("btnRefresh");
            if (kind == "cbo" && lowerCode.Contains("-add"))
                sideButtons.Add("btnAdd");
            if (lowerCode.Contains("-clr"))
                sideButtons.Add("btnColor");
            if (lowerCode.Contains("-cmt"))
                sideButtons.Add("btnComment");
            if (lowerCode.Contains("-hlp"))
                sideButtons.Add("btnHelp");

            // For example, a 300-pixel field with browse and help buttons leaves 248 pixels for
            // the control. The 40-pixel floor lets a field with many buttons run past its given
            // width.
            int ctrlWidth = width - (sideButtons.Count * (SIDE_BUTTON_WIDTH + 2));
            if (ctrlWidth < 40)
                ctrlWidth = 40;

            // Image fields return from this block, so the side buttons above, the shared placement
            // below and the LastCtrlRight update are not applied to them.
            if (fldType == mData.FLDTYPE_IMAGE || kind == "ctrlimage" || kind == "image" || kind == "img")
            {
                int imgTop = top;
                if (fmt == "attach")
                {
                    // The picture is four rows high and leaves 80 pixels on its right for the
                    // preview button.
                    AddImageFieldControl(ref imgTop, fldName, "attach", 4 * _defaultHt, ctrlWidth - 80, left, tabCtr, "");
                    // The preview button sits beside the picture and is enabled for image attachments.
                    _btnPreview = NewButton("btnAttPreview" + fldName, btnAttPreview, AttachmentImagePreview, left + ctrlWidth - 76, top, "Preview Image");
                    _btnPreview.Text = btnAttPreview.Text;
                    _btnPreview.Size = btnAttPreview.Size;
                    _btnPreview.Enabled = false;
                    // Untagged, the page mode leaves it alone: the image flag alone enables it.
                    _btnPreview.Tag = null;
                }
                else
                {
                    // "image-m" makes the picture 14 rows high instead of 11.
                    AddImageFieldControl(ref imgTop, fldName, fmt, fmt == "image-m" ? 14 * _defaultHt : 11 * _defaultHt, ctrlWidth, left, tabCtr, hasLabel ? customBtns : "");
                }
                return;
            }

            switch (kind)
            {
                case "chktxt":
                case "chkbox":
                case "chk":
                    {
                        var chk = new CheckBox();
                        Panel1.Controls.Add(chk);
                        chk.Name = fldName;
                        chk.Text = fldLabel.Length > 0 ? fldLabel : fldName.Replace("_", " ");
                        chk.AutoSize = false;
                        chk.Height = _defaultHt;
                        // GetFieldValue reports Yes/No for "chktxt" boxes and 1/0 for the others.
                        chk.AccessibleDescription = code;
                        chk.CheckedChanged += CheckBoxValueChanged;
                        chk.KeyUp += CheckBoxToTabForward;
                        chk.MouseUp += DefaultValueAdd;
                        newCtrl = chk;
                        break;
                    }

                case "cbo":
                    {
                        var cbo = new ComboBox();
                        Panel1.Controls.Add(cbo);
                        cbo.Name = fldName;
                        // The DropDown style lets a value be typed as well as picked.
                        cbo.DropDownStyle = ComboBoxStyle.DropDown;
                        cbo.Height = _defaultHt;
                        cbo.DropDownWidth = ctrlWidth;
                        cbo.AccessibleDescription = fldFormat;
                        cbo.SelectedIndexChanged += ComboBoxSelectionChanged;
                        // Lists marked "+" take typed text; the others pick an item by its first letter.
                        if (!code.EndsWith("+"))
                            cbo.KeyPress += ComboBoxKeyPress;
                        cbo.MouseWheel += ComboBoxPreventScroll;
                        cbo.KeyUp += ComboToTabForward;
                        cbo.MouseUp += DefaultValueAdd;
                        newCtrl = cbo;
                        break;
                    }

                case "chklst":
                    {
                        var clb = new CheckedListBox();
                        Panel1.Controls.Add(clb);
                        clb.Name = fldName;
                        clb.CheckOnClick = true;
                        clb.IntegralHeight = false;
                        // "-lg" makes the list 12 rows instead of 6. IntegralHeight is off, so the
                        // height is kept exactly rather than rounded to whole items.
                        clb.Height = (lowerCode.Contains("-lg") ? 12 : 6) * (_defaultHt - 4);
                        clb.Click += CheckedListBoxItemChecked;
                        clb.Click += CheckedListBoxClick;
                        clb.MouseDown += CheckedListBoxMouseDown;
                        clb.KeyUp += CheckedListBoxToTabForward;
                        newCtrl = clb;
                        break;
                    }

                case "lst":
                    {
                        if (lowerCode.StartsWith("lst-link"))
                        {
                            var lnk = new ctrlLinks();
                            Panel1.Controls.Add(lnk);
                            lnk.Name = fldName;
                            lnk.Height = (lowerCode.Contains("-lg") ? 12 : 7) * _defaultHt;
                            // The link list's event is forwarded, so handlers subscribe to this
                            // control instead of to each link list.
                            lnk._RequestLinkListButtonClick += (fieldName, buttonText, selectedValue) => _RequestLinkListButtonClickEvent?.Invoke(fieldName, buttonText, selectedValue);
                            newCtrl = lnk;
                        }
                        else
                        {
                            var lst = new ListBox();
                            Panel1.Controls.Add(lst);
                            lst.Name = fldName;
                            lst.IntegralHeight = false;
                            lst.Height = (lowerCode.Contains("-lg") ? 12 : 6) * (_defaultHt - 4);
                            lst.SelectedIndexChanged += ListBoxSelect;
                            lst.DoubleClick += ListBoxDoubleClick;
                            lst.LostFocus += ListBoxLostFocus;
                            newCtrl = lst;
                        }
                        break;
                    }

                case "att":
                    {
                        var att = new ctrlAttach();
                        Panel1.Controls.Add(att);
                        att.Name = fldName;
                        // This is forwarded the same way, with documentsAdded passed back by
                        // reference.
                        att._RequestAddAttachments += (ref bool documentsAdded, string parentKeyID, string parentTable) => _RequestAddAttachmentsEvent?.Invoke(ref documentsAdded, parentKeyID, parentTable);
                        newCtrl = att;
                        break;
                    }

                case "rtf":
                    {
                        var rtf = new RichTextBox();
                        Panel1.Controls.Add(rtf);
                        rtf.Name = fldName;
                        // "rtf-10" gives 10 rows, and a missing or non-numeric second segment
                        // gives 6. With a _defaultHt of 25, "rtf-10" is 10 * 20 + 6 = 206 pixels
                        // high.
                        int rtfRows = parts.Length > 1 && int.TryParse(parts[1], out int r) ? r : 6;
                        rtf.Height = rtfRows * (_defaultHt - 5) + 6;
                        rtf.BorderStyle = BorderStyle.FixedSingle;
                        // RichTextBoxCopyText finds the field from the menu's name.
                        var rtfMenu = new ContextMenu();
                        rtfMenu.Name = fldName + " MENU";
                        rtfMenu.MenuItems.Add(new MenuItem("Copy Text", RichTextBoxCopyText));
                        rtf.ContextMenu = rtfMenu;
                        rtf.DoubleClick += OpenRTFEditor;
                        newCtrl = rtf;
                        break;
                    }

                default:
                    {
                        var txt = new TextBox();
                        Panel1.Controls.Add(txt);
                        txt.Name = fldName;
                        txt.AccessibleDescription = fldFormat;

                        // "m" segments make a taller, multi-line box; "script-N" makes one N rows high.
                        int multiRows = 0;
                        for (int p = 1; p < parts.Length; p++)
                        {
                            // A segment made only of m's sets the row count by its length, so
                            // "txt-mm" gives 2. A later segment overrides an earlier one.
                            if (parts[p].Length > 0 && parts[p].Trim('m').Length == 0)
                                multiRows = parts[p].Length;
                            else if (parts[p] == "script" && p + 1 < parts.Length && int.TryParse(parts[p + 1], out int s))
                                multiRows = s;
                        }

                        if (multiRows > 0)
                        {
                            txt.Multiline = true;
                            txt.AcceptsReturn = true;
                            txt.ScrollBars = ScrollBars.Vertical;
                            txt.WordWrap = true;
                            // Each row is two field heights, so "txt-mm" makes a box four field
                            // heights tall.
                            txt.Height = 2 * multiRows * _defaultHt;
                            // A fixed-width font keeps script text in columns. It applies only
                            // when the code has both a row count and "script".
                            if (lowerCode.Contains("script"))
                                txt.Font = new Font("Courier New", Font.Size);
                            txt.DoubleClick += OpenTextEditor;
                        }
                        else
                        {
                            txt.Height = _defaultHt;
                            txt.KeyPress += EnterToTabForwardKillBeep;
                            txt.KeyUp += EnterToTabForward;
                        }

                        // Password fields get no length limit. A length that is missing, zero or
                        // not a number leaves the TextBox default.
                        if (fldType == mData.FLDTYPE_VARCHAR && int.TryParse(fldLength, out int maxLen) && maxLen > 0 && fmt != "pwd" && fmt != "*")
                            txt.MaxLength = maxLen;

                        switch (fmt)
                        {
                            case "pwd":
                            case "*":
                                txt.PasswordChar = '*';
                                txt.TextChanged += PasswordFieldTextChanged;
                                break;
                            case "url":
                                txt.DoubleClick += OpenWebsite;
                                break;
                            case "email":
                                txt.DoubleClick += SendEmail;
                                break;
                        }

                        // Calendar and calculator double-clicks are added only to single-line
                        // boxes whose double-click is not already used for a web or mail action.
                        if (multiRows == 0 && fmt != "url" && fmt != "email")
                        {
                            if (fldType == mData.FLDTYPE_DATE || fmt == "d" || fmt == "dt")
                                txt.DoubleClick += OpenCalendar;
                            else if (fldType == mData.FLDTYPE_INT || fldType == mData.FLDTYPE_BIGINT || fldType == mData.FLDTYPE_NUMERIC || fldType == mData.FLDTYPE_DECIMAL)
                                txt.DoubleClick += OpenCalculator;
                        }

                        if (lowerCode.Contains("-lu"))
                            txt.KeyUp += TextBoxLookupAutoType;

                        // With no format, or one of the formats listed, the Leave handler is not
                        // added.
                        if (fmt.Length > 0 && fmt != "sys" && fmt != "dup" && fmt != "nogrid" && fmt != "pwd" && fmt != "*")
                            txt.Leave += TextBoxLeave;
                        txt.LostFocus += TextBoxLostFocus;
                        // The right-click menu of the field offers the default-value choices instead.
                        txt.ContextMenu = _blankContextMenu;
                        txt.MouseUp += DefaultValueAdd;
                        newCtrl = txt;
                        break;
                    }
            }

            // Every non-image control shares this placement, using the width already reduced for
            // its side buttons.
            newCtrl.Left = left;
            newCtrl.Top = top;
            newCtrl.Width = ctrlWidth;
            newCtrl.TabIndex = tabCtr;
            newCtrl.TabStop = true;
            newCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            newCtrl.Visible = true;

            // SIDE BUTTONS
            int btnLeft = left + ctrlWidth + 2;
            foreach (string btnKind in sideButtons)
            {
                Button btn = null;
                switch (btnKind)
                {
                    case "btnPwd":
                        btn = NewButton("btnPwd" + fldName, btnPwd, ButtonTogglePasswordChar, btnLeft, top, "Show/Hide Password");
                        break;
                    case "btnPwdC":
                        btn = NewButton("btnPwdC" + fldName, btnCustomSm, ButtonPasswordCopyFieldText, btnLeft, top, "Copy Password to Clipboard");
                        break;
                    case "btnBrowse":
                        btn = NewButton("btnBrowse" + fldName, btnBrowse, ButtonBrowse, btnLeft, top, "Browse");
                        break;
                    case "btnCustom":
                        btn = NewButton("btnCustom" + fldName, btnCustomSm, ButtonCustomClick, btnLeft, top, fldLabel.Length > 0 ? fldLabel : fldName.Replace("_", " "));
                        // "-btn+" keeps the button usable while the record is only displayed.
                        btn.Tag = lowerCode.Contains("-btn+") ? "+" : "";
                        break;
                    case "btnRefresh":
                        btn = NewButton("btnRefresh" + fldName, btnRefresh, ButtonRefreshField, btnLeft, top, "Refresh List");
                        // "cbo-refresh" shows the Refresh / Add New / Open Record menu; "cbo-refresh-" only refreshes.
                        btn.Tag = code.EndsWith("-") ? "refresh" : "reload";
                        break;
                    case "btnAdd":
                        btn = NewButton("btnAdd" + fldName, btnAdd, ButtonAddNewListValue, btnLeft, top, "Add a New Value");
                        break;
                    case "btnColor":
                        btn = NewButton("btnColor" + fldName, btnColor, ButtonColorClick, btnLeft, top, "Choose Color");
                        break;
                    case "btnComment":
                        btn = NewButton("btnComment" + fldName, btnComment, ButtonCommentClick, btnLeft, top, "Comments");
                        btn.Tag = "comment";
                        break;
                    case "btnHelp":
                        btn = NewButton("btnHelp" + fldName, btnHelp, ButtonHelpClick, btnLeft, top, "Help");
                        break;
                }

                if (btn != null)
                    btnLeft = btn.Right + 2;
            }

            // STANDARD LIST BUTTONS under the label: select all / none for checked lists
            bool hasStandardButtons = false;
            // hasLabel already proved the label exists, so lbl is not null here. The All and None
            // buttons sit side by side just under it.
            if (kind == "chklst" && hasLabel)
            {
                var lbl = FindMyControl("lbl" + fldName);
                NewButton("btnAll" + fldName, btnAll, ButtonSelectAllItems, lbl.Left + 8, lbl.Bottom + 2, "Select All");
                NewButton("btnNone" + fldName, btnNone, ButtonDeselectAllItems, lbl.Left + 8 + SIDE_BUTTON_WIDTH + 2, lbl.Bottom + 2, "Select None");
                hasStandardButtons = true;
            }

            // Custom buttons go only under a label, so group members after the first never get
            // them.
            if (customBtns.Length > 0 && hasLabel)
                AddCustomButton(customBtns, fldName, hasStandardButtons);

            // By now btnLeft has passed every side button, so this right edge includes them.
            int rt = btnLeft;
            if (rt > LastCtrlRight)
                LastCtrlRight = rt;
        }

        /// <summary>
        /// Only the image and font come from the template. Size, position and behaviour are set
        /// here, the same for every side button.
        /// </summary>
        private Button NewButton(string btnName, Button template, EventHandler clickHandler, int left, int top, string toolTip)
        {
            var btn = new Button();
            Panel1.Controls.Add(btn);
            btn.Name = btnName;
            btn.Image = template.Image;
            btn.Font = template.Font;
            // With top - 1 and a height of _defaultHt + 2, the button reaches one pixel above and
            // one below a single-line field.
            btn.Size = new Size(SIDE_BUTTON_WIDTH, _defaultHt + 2);
            btn.Left = left;
            btn.Top = top - 1;
            // Buttons are left out of the tab order so Tab moves between fields only.
            btn.TabStop = false;
            // A tagged button follows the page mode (gBase.SetPageMode): usable only while editing.
            btn.Tag = "";
            btn.UseVisualStyleBackColor = true;
            btn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            btn.Click += clickHandler;
            btn.Visible = true;
            // Brought to the front so a wide neighbouring control cannot cover it.
            btn.BringToFront();
            ToolTip1.SetToolTip(btn, toolTip);
            return btn;
        }

        /// <summary>
        /// Fields not shown on the form still hold their values, in a hidden text box of the same name.
        /// </summary>
        private void AddHiddenField(string fldName)
        {
            // A name already present keeps its existing box, so no name is ever added twice.
            if (pnlHidden.Controls[fldName] != null)
                return;
            var txt = new TextBox();
            pnlHidden.Controls.Add(txt);
            txt.Name = fldName;
            txt.TabStop = false;
        }

        /// <summary>
        /// The attachment preview needs the attachment, its file name, compression flag and image flag fields.
        /// </summary>
        private void SetupAttachmentPreview(string[] names, string[] formats)
        {
            _attachFunctionsOK = false;
            // Only the first field with the "attach" format is used.
            int attachIdx = Array.FindIndex(formats, f => f.Trim().ToLower() == "attach");
            if (attachIdx < 0)
                return;

            _attachFld = names[attachIdx];
            foreach (string n in names)
            {
                if (n == _attachFld)
                    continue;
                // Roles are matched by substring in field order, and each role takes the first
                // matching name while it is still empty. Because of the else chain, one name fills
                // at most one role.
                if (_attachFldFile.Length == 0 && n.Contains("File_Name"))
                    _attachFldFile = n;
                else if (_attachFldComp.Length == 0 && n.Contains("Compress"))
                    _attachFldComp = n;
                else if (_attachFldImg.Length == 0 && n.Contains("Image"))
                    _attachFldImg = n;
            }

            // The preview works only when all three partner fields have been found.
            _attachFunctionsOK = _attachFldFile.Length > 0 && _attachFldComp.Length > 0 && _attachFldImg.Length > 0;
            if (_attachFldImg.Length > 0)
            {
                var imgFlag = FindMyControl(_attachFldImg);
                // The preview button follows the image flag's text even when the other two fields
                // are missing.
                if (imgFlag != null)
                    imgFlag.TextChanged += AttachmentEnablePreviewButton;
            }
        }

        private static string[] SplitDesign(string designList, int fldCount)
        {
            // A null list counts as empty. The result is never shorter than fldCount and holds no
            // nulls, so callers can index it and read Length without checks.
            var items = (designList ?? "").Split('|');
            if (items.Length < fldCount)
                Array.Resize(ref items, fldCount);
            for (int i = 0; i < items.Length; i++)
                items[i] = items[i] ?? "";
            return items;
        }

        private static bool IsCheckBoxControl(string fldControl)
        {
            string kind = fldControl.Trim().ToLower().Split('-')[0];
            return kind == "chktxt" || kind == "chkbox" || kind == "chk";
        }

        /// <summary>
        /// "1+", "+1" and "2+" put that many following fields on the row.
        /// </summary>
        private static int GroupFieldCount(string groupText)
        {
            // All digits are joined, so "1+" and "+1" both give 1, and text without digits gives
            // 0.
            string digits = new string(groupText.Where(char.IsDigit).ToArray());
            return digits.Length > 0 ? int.Parse(digits) : 0;
        }

        private static double WidthFactor(string widthText)
        {
            // Invariant culture reads "0.5" the same under any locale. Blank, zero, negative or
            // unreadable entries count as 1.
            if (double.TryParse(widthText, NumberStyles.Float, CultureInfo.InvariantCulture, out double w) && w > 0)
                return w;
            return 1.0;
        }

        private int LabelColumnWidth(string[] names, string[] labels, string[] controls, string[] visible, int firstIdx, int lastIdx)
        {
            // The result lies between 60 and 220 pixels: the widest shown label plus 8, counted
            // from firstIdx up to but not including lastIdx. Because labels do not auto-size,
            // longer labels are cut off.
            int maxWidth = 60;
            for (int i = firstIdx; i < lastIdx; i++)
            {
                if (visible[i] != "x" || IsCheckBoxControl(controls[i]))
                    continue;
                string lblText = labels[i].Length > 0 ? labels[i] : names[i].Replace("_", " ");
                int w = gText.MeasureTextLength(lblText, Font) + 8;
                if (w > maxWidth)
                    maxWidth = w;
            }
            return Math.Min(maxWidth, 220);
        }

        internal void CloseControl()
        {
            try
            {
                // Cleared first, so the control counts as unloaded while it is being shut down.
                _isLoaded = false;
                foreach (Control c in Panel1.Controls)
                {
                    // Attachments that were opened and edited are re-attached as the form closes.
                    if (c is ctrlAttach att)
                        att.CloseControl();
                }

                var pic = Panel1.Controls["picImage"] as PictureBox;
                if (pic != null && pic.BackgroundImage != null)
                {
                    // The picture is disposed and cleared so its image is released now rather than
                    // at garbage collection.
                    pic.BackgroundImage.Dispose();
                    pic.BackgroundImage = null;
                }

                if (_dlgDocWriter != null && !_dlgDocWriter.IsDisposed)
                    _dlgDocWriter.Close();
                // The reference is dropped even when the dialog was already disposed, so the next
                // edit creates a new editor.
                _dlgDocWriter = null;
                _requiredFields.Clear();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        internal void FillCtrlLinkList(ArrayList linkList, string fieldName)
        {
            // Nothing happens when the field is missing or is not a link list.
            if (FindMyControl(fieldName) is ctrlLinks lnk)
                lnk.FillList(linkList);
        }

        internal void LinkListAddValue(string fieldName, string listValue)
        {
            if (FindMyControl(fieldName) is ctrlLinks lnk)
                lnk.AddValueToList(listValue);
        }

        internal void LinkListDeleteValue(string fieldName, string listValue)
        {
            if (FindMyControl(fieldName) is ctrlLinks lnk)
                lnk.RemoveValueFromList(listValue);
        }
    }
}
