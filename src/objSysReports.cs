/*
 * Manages the System_Reports table, where each row holds a saved report: its data query, a choice
 * of connection, display options and the bytes of a report layout template. The constructor sets
 * positional pipe-delimited design strings, and InitializeDesign copies them into the base-table
 * fields that FillLists, RunToolsOption and ValidateDataRow use for the form. Running a report
 * follows one path. A row is chosen, ReadDesignParameters writes its layout to a temp XML file and
 * builds, filters, prompts and reads its query, and PrintPreviewReport then previews, prints or
 * exports the result as a PDF. Other procedures import, export, inspect or strip templates, and
 * keep company info, logos and email templates as settings or preferences.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using DataReports.Design.UserDesigner;
using DataReports;
using Ionic.Zip;

namespace BaseCode6
{
    /// <summary>
    /// Overrides the objTbl hooks for design, list filling, button handling and validation, and
    /// adds the report procedures that other code calls by name, such as ActiveReports, RunReports,
    /// RunSystemReport and WriteMultipleReportsToPDF.
    /// </summary>
    class objSysReports : objTbl
    {
        /// <summary>
        ///  Please edit this table definition INSTEAD of any other InitalizeDesign section 
        ///  (these strings should be the ONLY place you need to define the table structure)
        /// </summary>
        #region "Table Design Strings"

        //One-Line Summary...See objTblTemplate for more info...
        //Fields are defined similarly in the lookup objects, but they are re-defined from the 
        //Lookups\catLookups.cs - InitalizeLookupObjects sections

        string _tableNameEx;
        /// <summary>
        /// Each _fld...Ex string is a positional list split on '|'. The nth entry of every list
        /// describes the nth name here, so adding, removing or moving a field means editing the
        /// same position in all of these strings.
        /// </summary>
        string _fldNamesEx;
        string _fldLabelsEx;
        /// <summary>
        /// SQL type for each field, passed to mData.CreateEmptyTable and gBase.ValidateInput.
        /// Report_Template is the IMAGE column whose bytes are the layout file that this class
        /// writes out, opens in the designer and stores back.
        /// </summary>
        string _fldTypesEx;
        string _fldLengthsEx;
        /// <summary>
        /// The six 'sys' entries cover the bookkeeping fields at the front. The one 'attach' entry
        /// falls on position 25, which is Report_Template.
        /// </summary>
        string _fldFormatsEx;
        /// <summary>
        /// An 'x' marks a required field. ValidateDataRow works on a copy of this list and, for
        /// rows that do not use the current connection, also requires Data_Source_Name and
        /// Data_Source_Type.
        /// </summary>
        string _fldRequiredEx;
        string _fldVisibleEx;
        string _fldCalcsEx;
        /// <summary>
        /// FillLists dispatches on these kinds. Any kind starting with 'txt' gets a type-ahead
        /// list, 'cbo-refresh' goes to RunToolsOption, and the rest ('cbo', 'cbo-add', 'chktxt') go
        /// to its per-field switch.
        /// </summary>
        string _fldControlsEx;
        /// <summary>
        /// The single 'Edit' entry sits at position 14, which is Data_Query. The matching "Edit"
        /// case in RunToolsOption opens the query builder for the three query fields.
        /// </summary>
        string _fldButtonsEx;
        string _fldWidthsEx;
        string _fldGroupsEx;
        /// <summary>
        /// The only header text is at position 10, which is Use_Current_Connection, so the data
        /// source heading comes just before that checkbox and the source fields that follow it.
        /// </summary>
        string _fldSectionsEx;
        /// <summary>
        /// The navigator and the duplicate check both use System_Reports_ID, the composite of menu
        /// table, title and item number.
        /// </summary>
        string _navigatorFldEx;
        string _copyFieldEx;
        string _dupCheckFldEx;
        string _colorFldEx;
        string _colorFieldsEx;
        string _autoNumFieldEx;
        Int32 _autoNumStartEx;
        string _column2FieldEx;
        /// <summary>
        /// Every ReadTableData call in this class passes this sort, so report lists come back
        /// ordered by menu table, then item number, then title.
        /// </summary>
        string _defSortEx;
        string _defLabelTemplateEx;
        string _formTitleEx;
        Int32 _defaultColumnWidthEx;
        Int32 _defaultColumnWidthEx2;
        string _crossLinkFldEx;
        string _filterFieldsEx;
        string _parentTableEx;
        string _parentKeyFldEx;
        string _parentNavFldEx;
        string _childTablesEx;
        /// <summary>
        /// Apart from the trailing '/', '//' or '+' marks, the tab captions match the buttonText
        /// cases in RunToolsOption: "Open Designer", "Preview Report", "Company Info" and "Designer
        /// Utilities".
        /// </summary>
        string _optionBtnsEx;
        string _optionSheetBtnsEx;
        string _newItemOptionsEx;
        //End Table Designer

        string _allAppTables;

        internal string ReportPromptText;
        internal string ReportUserResponse;

        /// <summary>
        /// Pipe list shown by ShowReportUtilities. Each entry must equal a case label there, or
        /// picking it does nothing.
        /// </summary>
        string _utilItems;
        /// <summary>
        /// Preference keys under which the email subject and document file name templates are
        /// stored per table name. Both the readers and the editors at the end of the class use
        /// them.
        /// </summary>
        string _sectionKeyEmailTemplate;
        string _sectionKeyDocumentTemplate;

        public objSysReports()
        {
            //*********Edit table specific items below per your design**********
            //For string arrays, Ctrl+D=New Line and Ctrl+F=Convert To Delimited Text

            //'---Specify the table name...
            _tableNameEx = "System_Reports";

            //'---Specify the field names...
            _fldNamesEx = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Item_No|Report_Category|Report_Title|Report_Description|Use_Current_Connection|Data_Source_Type|Data_Source_Name|Data_Source_Connection|Data_Query|Data_Query_Calc|Data_Query_Group|Menu_Table|Is_Reporter_Report|Is_SingleReport|Is_ChartReport|Default_Font|Default_Color|Include_Date|Image_Enabled_Signature|Report_Template|Display_Value|System_Reports_ID";

            //'---Specify the labels for the controls...
            _fldLabelsEx = "System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Ref No. / Category||Report Title|Description|Use Current Connection|Data Source Type|Connection Name|Connection String|Data Query|Calculated Query|Group Query|Display on Table…|Show in Reporter List|Design is for Single Records|Design is for Printing Charts|Font Name / Contrast Color||Use Today's Date|Use Personal Signature|Report Template|Display Value|System Reports ID";

            //'---Specify the SQL Types for the Fields...
            _fldTypesEx = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|VARCHAR|TEXT|VARCHAR|VARCHAR|VARCHAR|TEXT|TEXT|TEXT|TEXT|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|IMAGE|VARCHAR|VARCHAR"; //Valid Types:[INTEGER]|[FLOAT|DECIMAL][TEXT|VARCHAR|BOOL][DATE]

            //'---Specify the Lengths for each Field...
            _fldLengthsEx = "100|4|4|4|50|0|4|50|100|0|4|50|255|0|0|0|0|30|4|4|4|30|30|4|4|0|255|255";

            //'---Specify the formatting for each Field...
            _fldFormatsEx = "sys|sys|sys|sys|sys|sys||||||||||||||||||||attach||";

            //'---Specify the required fields (by 'x')...
            _fldRequiredEx = "||||||x|x|x||||||x|||x||||x|x|||||";

            //'---Specify fields to be hidden (by 'x')...
            _fldVisibleEx = "|x|x||||x|x|x|x|x|x|x||x|x|x|x|x|x|x|x|x|x|x|||";

            //'---Specify the 'Before New' action for each field...
            _fldCalcsEx = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM|||||@DEFAULT(Yes)|||||||||||@DEFAULT(Arial)|@DEFAULT(0)||||[Report_Title] ([Item_No])|[Menu_Table] - [Report_Title] ([Item_No])";

            //'---Specify the Control Type on the form (typically based on field type, but sometimes specific use, see InitializeDesign)...
            //Control values you can specify: txt (size m or letter w for wider controls), txt-script(-row QTY), txt-btn, txt-btn-lu, cbo, cbo-#, chkbox, chktxt, txt-fp, txt-img
            _fldControlsEx = "txt|chktxt|chktxt|txt|txt|txt|cbo-add|cbo-add|txt|txt-m|chktxt|cbo|txt-btn-ro|txt|txt-script-3|txt-script-2|txt-script-2|cbo|chktxt|chktxt|chktxt|cbo|txt-btn|chktxt|chktxt|txt|txt|txt";

            //'---Specify any buttons relative to the fields arranged...
            _fldButtonsEx = "||||||||||||||Edit|||||||||||||";

            //'---Specify the percent width for width of column on form...
            _fldWidthsEx = "1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1";

            //'---Specify the Groups for each row...
            _fldGroupsEx = "|1+|||||1+|||||||||||||1+||1+||1+||||";

            //'---Specify the Header Sections for each row...
            _fldSectionsEx = "||||||||||Choose the Data Source-@byg|||||||||||||||||";

            //'---Specify the field name for the Navigator Panel (defaults to [TableName]_ID)...
            _navigatorFldEx = _tableNameEx + "_ID";

            //'---Specify the field name to use in the 'Copy' command...
            _copyFieldEx = "Report_Title"; //(MUST be the name of a text or textbox field)

            //'---Specify a field to check for duplicates on the form...
            _dupCheckFldEx = _tableNameEx + "_ID";

            //'---Specify the field name which contains the format structure for the form (optional)...
            _colorFldEx = "Report_Category";

            //'---Specify field names which contain colorization parameters (optional)...
            _colorFieldsEx = "IsActive|Report_Category|Menu_Table|Is_SingleReport|Is_ChartReport";

            //'---Specify an autoNumber field to use for new items and where the auto-field starts at (if zero or blank, then no auto-field)...
            _autoNumFieldEx = "Item_No";
            _autoNumStartEx = 0;

            //'---Specify the second field to show beneath the navigator...
            _column2FieldEx = "";

            //'---Specify the default sort of the table on load and navigation...
            _defSortEx = "Menu_Table ASC, Item_No ASC, Report_Title ASC";

            //'---Specify the way records are to be displayed in table navigation...
            _defLabelTemplateEx = "[" + _tableNameEx + "_ID]";

            //'---Specify a template for the form's title bar...
            _formTitleEx = _tableNameEx.Replace("_", " ");

            //'---Specify the default column width in pixels for the two column display only if fewer than three...
            _defaultColumnWidthEx = 400;
            _defaultColumnWidthEx2 = 300;

            //'---Specify the field name to use with the Ctrl+G function...
            _crossLinkFldEx = "";

            //'---Specify any filtering fields (order of fields affects sort)...
            _filterFieldsEx = "IsActive|Report_Category|Menu_Table|Is_Reporter_Report|Is_SingleReport|Is_ChartReport";

            //'---Specify any dependent records filtering by this record must carry...
            _parentTableEx = "";
            _parentKeyFldEx = "";
            _parentNavFldEx = "";

            //'---Specify any table names that have a child/dependent on this record...
            _childTablesEx = "";

            //'---Specify the options buttons which are shown as bottom tabs on the form ('/' for grouping tabs, '+' for build virtual fields, '-' for Separators)...
            _optionBtnsEx = "Open Designer/|Preview Report//|-|Company Info//|Designer Utilities+";
            // The sheet view gets the same option tabs as the form.
            _optionSheetBtnsEx = _optionBtnsEx;

            //'---Specify the Options Menu functions in the 'New' button drop-down (for duplicate items, etc.)...
            _newItemOptionsEx = "";

            //*********Edit table specific items above per your design**********

            //'---Initialize this object...
            _allAppTables = gBase.AppAllTables(true);
            ReportPromptText = "";
            ReportUserResponse = "";
            _utilItems = "Import Design|Export Design|Clear Design|Clear Script|Read Field Names|Restore Default Reports";
            _sectionKeyEmailTemplate = "EmailSubjectTemplate";
            _sectionKeyDocumentTemplate = "FileTemplate";
            //*******************************************************************
        }

        #endregion

        #region "Initialization and Deletion Routines"
        /// <summary>
        /// Copies the constructor's design strings into the base-class fields. The empty DataTable
        /// built from names and types is created only when _newTbl is still null, so a repeat call
        /// refreshes the strings but keeps the existing structure.
        /// </summary>
        internal override void InitializeDesign()
        {
            try
            {
                //'---Set the table info...
                _tableName = _tableNameEx;
                _fldNames = _fldNamesEx;
                _fldLabels = _fldLabelsEx;
                _fldTypes = _fldTypesEx;
                _fldLengths = _fldLengthsEx;
                _fldFormats = _fldFormatsEx;
                _fldRequired = _fldRequiredEx;
                _fldVisible = _fldVisibleEx;
                _fldCalcs = _fldCalcsEx;
                _fldControls = _fldControlsEx;
                _fldButtons = _fldButtonsEx;
                _fldWidths = _fldWidthsEx;
                _fldGroups = _fldGroupsEx;
                _fldSections = _fldSectionsEx;
                _navigatorFld = _navigatorFldEx;
                _copyField = _copyFieldEx;
                _dupCheckFld = _dupCheckFldEx;
                _colorFld = _colorFldEx;
                _colorFields = _colorFieldsEx;
                _autoNumField = _autoNumFieldEx;
                _autoNumStart = _autoNumStartEx;
                _column2Field = _column2FieldEx;
                _defSort = _defSortEx;
                _defLabelTemplate = _defLabelTemplateEx;
                _formTitle = _formTitleEx;
                _defaultColumnWidth = _defaultColumnWidthEx;
                _defaultColumnWidth2 = _defaultColumnWidthEx2;
                _filterFields = _filterFieldsEx;
                _crossLinkFld = _crossLinkFldEx;
                _parentTable = _parentTableEx;
                _parentKeyFld = _parentKeyFldEx;
                _parentNavFld = _parentNavFldEx;
                _childTables = _childTablesEx;
                _optionBtns = _optionBtnsEx;
                _optionSheetBtns = _optionSheetBtnsEx;
                _newItemOptions = _newItemOptionsEx;

                //'---Create the new data structure...
                if (_newTbl == null)
                {
                    // The names and types must hold the same number of entries, since the
                    // structure is built position by position.
                    _newTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so a failure partway through leaves the
                // fields assigned so far in place.
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        internal override string ActiveConnection()
        {
            // Reports use the application's current connection string here, whatever the row's own
            // Data_Source_Connection says. Per-row sources are resolved in ReadDesignParameters.
            return mData.CurrentConnectionString;
        }

        internal override void CloseTableObject()
        {
            // There is nothing to release. The try only clears any pending project error.
            try
            {
                //Nothing custom yet
                ProjectData.ClearProjectError();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
            }
        }
        #endregion

        #region "Load List and Combo Box data, specific to this table..."

        //-----------------------------------------------------------------------------------
        //'''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''
        //'---The FillLists procedure loads the drop-down/combo boxes, as well as any
        //'   custom controls, with lists of data.  It may also load viewing parameters
        //'   on fields that need to be formatted, such as formatting the color for the
        //'   Priority, or number formats for Total Cost fields.   The fields argument
        //'   object should only be used for this purpose (don't write to or change the 
        //'   field values).
        //'
        //'   Most lists are run by procedures to read table data which match a default
        //'   or specified criteria.  So, the two function sections below are critical:
        //'   Developer custom list procedures should follow the SelectQueryParameters
        //'   function to define your SQL command, which will be run by the AddListData
        //'   function accordingly.
        //'''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''

        internal override void FillLists(ref ctrlFlds cFlds)
        {
            // alColors carries the font names from the Default_Font case to the shared fill step
            // after the switch. alIgnoredFields collects the fields filled here and is then handed
            // to FillListBoxes.
            ArrayList alColors = new ArrayList();
            ArrayList alIgnoredFields = new ArrayList();
            string[] aFldNames = _fldNames.Split('|');
            string[] aFldControls = _fldControls.Split('|');

            try
            {

                // FILTER_ACTIVE is read into filter, and no call below takes it.
                string filter = mData.FILTER_ACTIVE;

                //'---Now load list and combo boxes...
                string fName = "";
                // Both flags are reset to true for every field, so each combo filled here gets the
                // blank and clear entries.
                bool insertBlank = true;
                bool insertClear = true;
                // Fields are walked by position, so _fldNames needs at least as many entries as
                // _fldControls. A shorter names list makes aFldNames[fldCnt] throw, and the catch
                // logs it, which ends the fill for the remaining fields.
                for (int fldCnt = 0; fldCnt <= aFldControls.GetUpperBound(0); fldCnt++)
                {
                    fName = aFldNames[fldCnt];
                    insertBlank = true;
                    insertClear = true;
                    // 'cbo-refresh' fields go to RunToolsOption with action 300. With empty button
                    // text, that call matches no button case, and in this class case 300 only
                    // breaks.
                    if (aFldControls[fldCnt].Equals("cbo-refresh") | aFldControls[fldCnt].Equals("cbo-refresh-"))
                    {
                        //--Last Record Used Combo...
                        RunToolsOption(fName, "", "", 300, "");
                    }
                    else if (aFldControls[fldCnt].Equals("txt") | aFldControls[fldCnt].StartsWith("txt"))
                    {
                        //--TypeAHeadFill Combo...
                        TypeAheadFillList(fName);
                    }
                    else //This is a standard look-up combo/list box fill
                    {
                        // Only three fields get lists here. Every other field, including the
                        // 'cbo-add' Item_No and Report_Category and all 'chktxt' fields, hits
                        // default, which blanks fName so it is not added to the ignored list.
                        switch (fName)
                        {
                            case "Data_Source_Type":
                                // The data source types come from mData.ImportTypesAll and fill
                                // the combo directly. alColors stays empty for this field, so the
                                // step after the switch adds nothing more.
                                string[] aLines = mData.ImportTypesAll.Split('|');
                                cFlds.FillComboListBox(ref aLines, fName, insertBlank, insertClear);
                                aLines = null;
                                break;
                            case "Menu_Table":
                                // The table list is read fresh from gBase each time, not taken
                                // from _allAppTables set in the constructor.
                                aLines = gBase.AppAllTables(true).Split('|');
                                cFlds.FillComboListBox(ref aLines, fName, insertBlank, insertClear);
                                aLines = null;
                                break;
                            case "Default_Font":
                                // The font names are only collected here. The shared step below
                                // fills the Default_Font combo with them.
                                alColors = gText.ReadFontNames();
                                break;
                            default:
                                fName = "";
                                break;
                        }
                    }

                    // fName is empty exactly when the default case ran, so only the three listed
                    // fields are recorded and possibly filled again.
                    if (fName.Length > 0)
                    {
                        alIgnoredFields.Add(fName);

                        // For Default_Font this fills the font names, then clears the list so a
                        // later field in the loop cannot reuse them.
                        if (alColors != null && alColors.Count > 0)
                        {
                            cFlds.FillComboListBox(alColors, fName, insertBlank, insertClear);
                            alColors.Clear();
                        }
                    }
                }

                //Now Load any ListBoxes...
                FillListBoxes(ref cFlds, ref alIgnoredFields);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                if (alColors != null)
                {
                    alColors.Clear();
                    alColors = null;
                }
                if (alIgnoredFields != null)
                {
                    alIgnoredFields.Clear();
                    alIgnoredFields = null;
                }
                aFldNames = null;
                aFldControls = null;
            }
        }

        //-----------------------------------------------------------------------------------
        //'''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''
        //'---The RunToolsOption option defines the all button (and clsFields control
        //'   custom button) clicks for this table
        //'''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''
        internal override bool RunToolsOption(string fieldName, string buttonText, string fieldValue, int ctrlAction, string currentKeyID)
        {
            // result starts false and nothing in this method sets it to true, so every caller gets
            // false back.
            bool result = false;
            try
            {
                // buttonText is matched first. A named tab or field button returns at once, and
                // the ctrlAction switch below runs only when the text matches none of them, for
                // example the empty text that FillLists passes.
                switch (buttonText)
                {
                    case "Open Designer":
                        {
                            DataRow reportRow = null;
                            // _cFlds is copied into a local because a field cannot be passed by
                            // ref here. The copy is written back after each call so _cFlds and
                            // cFlds stay the same object reference.
                            ctrlFlds cFlds = _cFlds;
                            bool foundRow = ReadRowFromForm(ref cFlds, ref reportRow);
                            _cFlds = cFlds;
                            // && keeps OpenDesigner from running without a row. The form is
                            // redrawn only when the designer stored new layout bytes into
                            // reportRow, so the updated template shows without a reload.
                            if (foundRow && OpenDesigner(ref reportRow))
                            {
                                cFlds = _cFlds;
                                ShowRowOnForm(ref cFlds, ref reportRow);
                                _cFlds = cFlds;
                            }
                            reportRow = null;
                            return result;
                        }

                    case "Preview Report":
                        // Previews from the values on the form and needs no row here;
                        // ReadDesignParameters reports its own problems.
                        PreviewReportFromDesigner();
                        return result;

                    case "Designer Utilities":
                        {
                            DataRow reportRow = null;
                            ctrlFlds cFlds = _cFlds;
                            bool foundRow = ReadRowFromForm(ref cFlds, ref reportRow);
                            _cFlds = cFlds;
                            // The same read, act and redraw round trip as for the designer, but
                            // the redraw happens only when the chosen utility returns true, such
                            // as an import or a cleared script.
                            if (foundRow && ShowReportUtilities(ref reportRow, _userFilter))
                            {
                                cFlds = _cFlds;
                                ShowRowOnForm(ref cFlds, ref reportRow);
                                _cFlds = cFlds;
                            }
                            reportRow = null;
                            return result;
                        }

                    case "Company Info":
                        // Opens the company info dialog, which handles its own reading and saving.
                        ShowCompanyInfo();
                        return result;


                    //---------------------------------------------------------
                    //'   The edit button is used to edit/write queries, build
                    //'   the table and calc statements for a given report query.
                    //---------------------------------------------------------
                    case "Edit":
                        // The builder edits all three query parts together: the base SELECT, the
                        // calculated fields and the group text.
                        string query = _cFlds.GetFieldValue("Data_Query");
                        string queryCalc = _cFlds.GetFieldValue("Data_Query_Calc");
                        string queryGrp = _cFlds.GetFieldValue("Data_Query_Group");
                        string qrySourceType = _cFlds.GetFieldValue("Data_Source_Type");
                        string qrySource = _cFlds.GetFieldValue("Data_Source_Connection");
                        // The builder is pointed at the app connection when the row uses it
                        // ('Yes') or has no connection string of its own, so a new row can still
                        // be edited.
                        if (_cFlds.GetFieldValue("Use_Current_Connection").Equals("Yes") | qrySource.Length == 0)
                            qrySource = mData.CurrentConnectionString;

                        // The query strings come back by ref and are written to the form only on a
                        // true return, so cancelling the builder leaves all three fields
                        // unchanged.
                        if (mData.ShowQueryBuilder(ref query, ref queryCalc, ref queryGrp, qrySourceType, qrySource))
                        {
                            _cFlds.SetFieldValue(query, "Data_Query", "");
                            _cFlds.SetFieldValue(queryCalc, "Data_Query_Calc", "");
                            _cFlds.SetFieldValue(queryGrp, "Data_Query_Group", "");
                        }
                        return result;
                }

                //'---Specific action type (i.e.: 200 series):
                switch (ctrlAction)
                {
                    case 300: //'---Refresh
                        break;

                    case 400: //'---RecordView List
                        break;

                    case 500: //'---FieldSearch List
                        break;

                    //------------------------
                    //'   600+ Series Commands
                    //------------------------
                    case 600: //'---Form teg Click
                        // A click on Data_Source_Name opens the browse routine for the chosen
                        // source type. ChooseDataSource refuses when no type is set.
                        if (fieldName.Equals("Data_Source_Name"))
                        {
                            //'---Specify the type of data source we will open for a browse routine...
                            ChooseDataSource();
                        }
                        else if (fieldName.Equals("Default_Color"))
                        {
                            // Colors are stored as ARGB integers in text. An empty value starts
                            // the dialog at black, whose ARGB value is -16777216, and the chosen
                            // color is written back as text and also used to tint the field.
                            string curColor = _cFlds.GetFieldValue("Default_Color");
                            if (curColor.Length == 0) curColor = Color.Black.ToArgb().ToString();
                            // A stored value that is not an integer makes ToInteger throw. The
                            // catch at the end of the method absorbs it, and the color stays
                            // unchanged.
                            Color newColor = gDialogs.ShowColorDialog(Color.FromArgb(Conversions.ToInteger(curColor)), true);
                            _cFlds.SetFieldValue(newColor.ToArgb().ToString(), "Default_Color", "");
                            _cFlds.SetFieldTextColor(newColor, "Default_Color", false);
                        }
                        break;

                    case 910: //'---Changed (also run for loads and drop-downs)
                        // findEditedSource decides whether the two source fields are marked
                        // required. It stays true for any value of the checkbox other than 'Yes'.
                        bool findEditedSource = true;

                        //'---Manage the form behavior when this field is changed...
                        if (fieldName.Equals("Use_Current_Connection"))
                        {
                            // Choosing the current connection empties the separate source fields,
                            // so a row set to 'Yes' does not keep an old connection string with
                            // it.
                            if (fieldValue.Equals("Yes"))
                            {
                                //'---Hide those fields
                                findEditedSource = false;
                                _cFlds.SetFieldValue("", "Data_Source_Name", "");
                                _cFlds.SetFieldValue("", "Data_Source_Type", "");
                                _cFlds.SetFieldValue("", "Data_Source_Login", "");
                                _cFlds.SetFieldValue("", "Data_Source_Pwd", "");
                                _cFlds.SetFieldValue("", "Data_Source_Connection", "");
                            }
                            
                            // These calls run for both 'Yes' and 'No', so unticking the box marks
                            // the source fields required again. ValidateDataRow applies the same
                            // rule at save time.
                            _cFlds.UpdateRequiredFieldStatus(findEditedSource, "Data_Source_Name");
                            _cFlds.UpdateRequiredFieldStatus(findEditedSource, "Data_Source_Type");
                        }
                        break;

                    //----------------------------------------
                    //'   Exit code behavior specific to this button, or clicked field
                    //----------------------------------------
                    case 100:
                    case 200:
                    case 700:
                    case 800:
                    case 900:
                        break;

                    default:
                        break;
                }

                return result;
            }
            catch (Exception ex)
            {
                // Exceptions here are cleared without being logged, unlike the other handlers in
                // this class, and the method still returns false.
                ProjectData.SetProjectError(ex);
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        //-----------------------------------------------------------------------------------
        //'''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''
        //'---The ValidateDataRow function runs final verification and updates to the row
        //'   data to be saved on the form, as well as executes pre-save procedures when
        //'   the record is being edited.
        //'''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''
        internal override bool ValidateDataRow(ref DataRow dRow, bool isNewRecord, bool promptUser)
        {
            bool success = false;
            // reqFields starts as the design's list and is replaced only for rows that carry their
            // own data source.
            string reqFields = _fldRequired;
            try
            {
                // Only the exact text 'No' adds the extra rule. A blank or 'Yes' value validates
                // with the design's list as it is.
                if (dRow["Use_Current_Connection"].ToString().Equals("No"))
                {
                    // Split makes new arrays, so marking entries never alters _fldRequired itself.
                    // In the current design, Data_Source_Type is entry 11 and Data_Source_Name is
                    // entry 12.
                    string[] aFldsNames = _fldNames.Split('|');
                    string[] aFldsRequired = _fldRequired.Split('|');
                    for (int fCnt = 0; fCnt <= aFldsNames.GetUpperBound(0); fCnt++)
                    {
                        string fName = aFldsNames[fCnt];
                        if (fName.Equals("Data_Source_Name") || fName.Equals("Data_Source_Type"))
                        {
                            aFldsRequired[fCnt] = "x";
                        }
                    }

                    // The list is rejoined in the same order, so it still lines up position by
                    // position with _fldNames for ValidateInput.
                    reqFields = string.Join("|", aFldsRequired);
                }

                // All per-field checks (types, lengths, required, formats, before-new calcs) are
                // left to gBase.ValidateInput, which receives every positional design string plus
                // the adjusted required list.
                success = gBase.ValidateInput(ref dRow, _fldNames, _fldTypes, _fldLabels, _fldFormats, _fldLengths, reqFields, _fldCalcs, _fldControls, isNewRecord, promptUser);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                success = false;
                ProjectData.ClearProjectError();
            }
            return success;
        }
        #endregion

        #region "Procedures which are specific to this object"

        private void ChooseDataSource()
        {
            // A type is needed first because the database picker opens for that type only. Without
            // one, the user gets a message and nothing changes.
            string dataSourceType = _cFlds.GetFieldValue("Data_Source_Type");
            try
            {
                if (dataSourceType.Length > 0)
                {
                    string dataSourceName = _cFlds.GetFieldValue("Data_Source_Name");
                    string nCon = "";
                    // The picker returns the source name and sets nCon by ref. The form is updated
                    // only when both are non-empty, so cancelling keeps the old name and
                    // connection.
                    string nSource = mData.SelectDatabaseByType(ref nCon, dataSourceType, false, false, true);
                    if (nCon.Length > 0 & nSource.Length > 0)
                    {
                        _cFlds.SetFieldValue(nSource, "Data_Source_Name", "");
                        _cFlds.SetFieldValue(nCon, "Data_Source_Connection", "");
                    }
                }
                else MessageBox.Show("Please choose the Type of Data Source.", "No Data Source Type Selected", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Fills two title lists for a table's active reports: single-record designs go to sngList
        /// and the rest to rptList, or every title goes to rptList when chartRptsOnly is set. Both
        /// lists are replaced with new ones, so earlier contents are dropped. Returns true only
        /// when at least one report row was read.
        /// </summary>
        internal bool ActiveReports(ref ArrayList sngList, ref ArrayList rptList, string tableName, bool chartRptsOnly = false)
        {
            bool success = false;
            string repFilter = "";
            DataTable dTotal = null;

            try
            {
                sngList = new ArrayList();
                rptList = new ArrayList();
                // Quotes in the table name are doubled for the filter text, so Client's_Items
                // becomes Client''s_Items. An empty tableName reads active reports for every
                // table.
                repFilter = tableName.Length > 0 ? "Menu_Table = '" + tableName.Replace("'", "''") + "' AND " + mData.FILTER_ACTIVE : mData.FILTER_ACTIVE;
                // Chart mode adds the Is_ChartReport = 'Yes' condition and then ignores
                // Is_SingleReport when placing titles.
                if (chartRptsOnly) repFilter += " AND " + " Is_ChartReport" + " = 'Yes'";
                // Rows come back in _defSort order, so each list keeps that order.
                dTotal = ReadTableData(false, 0, repFilter, _defSort);

                if (dTotal != null && dTotal.Rows.Count > 0)
                {
                    foreach (DataRow dRow in dTotal.Rows)
                    {
                        if (chartRptsOnly)
                        {
                            rptList.Add(dRow["Report_Title"].ToString());
                        }
                        else
                        {
                            if (dRow["Is_SingleReport"].ToString().Equals("Yes"))
                            {
                                sngList.Add(dRow["Report_Title"].ToString());
                            }
                            else
                            {
                                rptList.Add(dRow["Report_Title"].ToString());
                            }
                        }

                        // success is set inside the loop, so it turns true on the first row read,
                        // whichever list that row went to.
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                success = false;
                gLogs.WriteToLog(ref ex, false, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                dTotal = null;
            }
            return success;
        }

        internal void ShowCompanyInfo()
        {
            // The dialog object is created before the try, so a failure in its constructor is not
            // caught by this handler.
            dlgRptInfo frmReportInfo = new dlgRptInfo();
            bool showMessages = true;
            try
            {
                //'---Show the dialogue box and return any changes...
                frmReportInfo.UpdateReportInfo(showMessages);

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, showMessages, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                frmReportInfo = null;
            }
        }

        internal string CompanyUseDate()
        {
            string useDateSet = "";
            try
            {
                // Returns the raw setting text. Elsewhere, gBase.CompanyUseDate() is compared with
                // "1" to decide whether the date is shown.
                useDateSet = gBase.ReadSystemSetting("CompanyUseDate");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            return useDateSet;
        }

        internal bool CompanyUseDateSave(string setting)
        {
            bool success = false;
            try
            {
                // Writes under the same "CompanyUseDate" key that CompanyUseDate reads. Returns
                // false if the save reports failure or throws.
                success = gBase.SaveSystemSetting("CompanyUseDate", setting);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            return success;
        }

        internal string CompanyInfoByIndex(int itemIdx)
        {
            string info = "";
            string idxStr = "";

            try
            {
                // Keys are "CompanyInfo" plus the index padded to two digits: 3 reads
                // "CompanyInfo03" and 12 reads "CompanyInfo12". 123 stays three digits because
                // PadLeft never truncates.
                idxStr = itemIdx.ToString().PadLeft(2, '0');
                info = gBase.ReadSystemSetting("CompanyInfo" + idxStr);

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            return info;
        }

        internal bool CompanyInfoByIndexSave(int itemIdx, string infoText)
        {
            bool success = false;
            string idxStr = "";

            try
            {
                // Uses the same padded key as CompanyInfoByIndex, so a read and a write for one
                // index meet.
                idxStr = itemIdx.ToString().PadLeft(2, '0');
                success = gBase.SaveSystemSetting("CompanyInfo" + idxStr, infoText);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            return success;
        }

        internal string CompanyLogoByIndex(int itemIdx)
        {
            string imgLogoPath = "";
            string idxStr = "";

            try
            {
                // Logos use the "CompanyLogo" key with the same two-digit padding and come back as
                // an image path. A failure returns an empty string.
                idxStr = itemIdx.ToString().PadLeft(2, '0');
                imgLogoPath = gBase.ReadImageByKey("CompanyLogo" + idxStr);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            return imgLogoPath;
        }

        internal bool CompanyLogoByIndexSave(int itemIdx, string filePath)
        {
            // success starts true and turns false only if SaveImageByKey throws, since its return
            // value is not read.
            bool success = true;
            string idxStr = "";
            try
            {
                idxStr = itemIdx.ToString().PadLeft(2, '0');
                gBase.SaveImageByKey("CompanyLogo" + idxStr, filePath);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                success = false;
                ProjectData.ClearProjectError();
            }
            return success;
        }

        internal bool OpenDesigner(ref DataRow reportRow)
        {
            bool success = false;
            // dtTbl and layoutFile are filled by ReadDesignParameters and then passed on to the
            // designer by ref.
            DataTable dtTbl = null;
            byte[] bAry = null;
            string layoutFile = "";
            dlgRptLayout frmLayout = new dlgRptLayout();

            try
            {
                if (reportRow != null)
                {
                    // Reads at most 10 rows for the designer, with messages on. The bool result is
                    // not checked, so the designer opens whenever a layout file exists, including
                    // after a cancelled prompt, when that method's cancel branch reads data
                    // without WHERE.
                    ReadDesignParameters(ref reportRow, ref dtTbl, ref layoutFile, 10, "", true, true);
                    if (layoutFile.Length > 0)
                    {
                        // layoutFile is passed by ref. If it is still non-empty afterwards, the
                        // file is taken as the saved design.
                        frmLayout.ShowReportDesigner(ref dtTbl, ref layoutFile, true, false);
                        if (layoutFile.Length > 0)
                        {
                            // The whole file becomes the new Report_Template value. Only the row
                            // is changed; this method does not save it, and RunToolsOption then
                            // shows the row on the form.
                            bAry = File.ReadAllBytes(layoutFile);
                            reportRow["Report_Template"] = bAry;
                            success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                success = false;
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                dtTbl = null;
                bAry = null;
            }
            return success;
        }

        /// <summary>
        /// Turns a report row into runnable parts. It picks the connection, assembles the query,
        /// writes the layout to a temp file, adds record and security filters, prompts for criteria
        /// and reads the data into dtTbl. Each step runs only if the previous one passed; with
        /// showMessages set, a failure shows its own message, and otherwise the method quietly
        /// returns false.
        /// </summary>
        private bool ReadDesignParameters(ref DataRow reportRow, ref DataTable dtTbl, ref string layoutFile, int rowsToRead, string singleRecordKeyID, bool showMessages = false, bool isShowingDesigner = false)
        {
            bool success = false;
            string query = "";
            string calcQry = "";
            string grpQry = "";
            string connStr = "";

            bool foundRows = false;
            try
            {
                if (reportRow != null)
                {
                    // 'Yes' selects the app's connection. Any other value selects the row's stored
                    // connection string, and an empty result ends the method with false and no
                    // message.
                    connStr = reportRow["Use_Current_Connection"].ToString().Equals("Yes") ? mData.CurrentConnectionString : reportRow["Data_Source_Connection"].ToString();
                    if (connStr.Length > 0)
                    {
                        if (mData.ValidateConnectionString(connStr, showMessages))
                        {
                            //'---Read the query, and define a temp directory for the design file...
                            query = reportRow["Data_Query"].ToString();
                            if (query.Length > 0)
                            {
                                calcQry = reportRow["Data_Query_Calc"].ToString();
                                grpQry = reportRow["Data_Query_Group"].ToString();
                                // Calculated fields are merged before the group text, so grouping
                                // applies to a query that already holds the calculated columns.
                                if (calcQry.Length > 0) query = mData.InsertCalculatedFields(query, calcQry);
                                if (grpQry.Length > 0) query = mData.InsertGroupByText(query, grpQry);

                                // The title is cleaned for use as a file name before it names the
                                // temp layout file.
                                string repTitle = gText.CleanupFileName(reportRow["Report_Title"].ToString());
                                // The layout is written before any data is read, so a row without
                                // a template asks the user for a sample here. Choosing none
                                // returns false before the query runs.
                                layoutFile = WriteOutLayoutFile(ref reportRow, repTitle);

                                if (layoutFile.Length > 0)
                                {
                                    // The table name is taken from the query text and used for the
                                    // key qualifier, the security filter and the name of the
                                    // DataTable that is read.
                                    string rptTbl = mData.ReadTableNameFromQuery(query);

                                    //'---Insert Single Record Restrictions...
                                    if (singleRecordKeyID.Length > 0)
                                    {
                                        // For a table Orders and key A7, the filter becomes
                                        // [Orders].<_keyFld> = 'A7', with quotes doubled. The
                                        // Contains check skips it when the query already holds
                                        // that exact comparison.
                                        string qualifier = "[" + rptTbl + "]." + _keyFld;
                                        if (!query.Contains(" " + qualifier + " = '"))
                                        {
                                            string qFilter = qualifier + " = '" + singleRecordKeyID.Replace("'", "''") + "'";
                                            query = mData.InsertAdditionalQry(query, qFilter);
                                        }
                                    }

                                    //'---Insert security filter restrictions by user level
                                    string secFilter = gBase.SecurityFilterByUserKey(rptTbl);
                                    // The user-level security filter is added after any record
                                    // filter, so single-record runs are still restricted by it.
                                    if (secFilter.Length > 0)
                                    {
                                        query = mData.InsertAdditionalQry(query, secFilter);
                                    }

                                    //'---Define Prompt Parameters for any report criteria found...
                                    if (mData.ShowQueryPrompt(ref query, _connString, singleRecordKeyID))
                                    {
                                        // rowsToRead is passed straight to the read: OpenDesigner
                                        // passes 10 and the run paths pass 0.
                                        dtTbl = gData.ReadDataTable(connStr, query, "", rptTbl, "", "", "", "", "", rowsToRead, showMessages);
                                        if (dtTbl != null)
                                        {
                                            if (dtTbl.Rows.Count > 0)
                                            {
                                                foundRows = true;
                                            }
                                            else if (showMessages)
                                            {
                                                MessageBox.Show("The query is valid, but no data was found based on the 'WHERE' logic.", "No Data Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            }
                                        }
                                        else if (showMessages) MessageBox.Show("The data table is 'Nothing', meaning the query has failed.", "Invalid Query", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                        // A query that runs but returns no rows gives false, so
                                        // RunReports and RunSystemReport treat it as no data.
                                        success = foundRows && layoutFile.Length > 0;
                                    }
                                    else //CANCELLED
                                    {
                                        //'---Supplemental block applies to Design Only...
                                        if (isShowingDesigner)
                                        {
                                            // For the designer only, the query is rebuilt from the
                                            // stored text with calculated fields but no group
                                            // text, and cut at its first " WHERE ". The designer
                                            // then still gets columns and sample rows, though
                                            // success stays false in this branch.
                                            query = reportRow["Data_Query"].ToString();
                                            if (calcQry.Length > 0) query = mData.InsertCalculatedFields(query, calcQry);
                                            if (query.Contains(" WHERE ")) query = query.Substring(0, query.IndexOf(" WHERE ")).Trim();
                                            dtTbl = gData.ReadDataTable(connStr, query, "", rptTbl, "", "", "", "", "", rowsToRead, showMessages);
                                            if (dtTbl != null && dtTbl.Rows.Count > 0)
                                            {
                                                foundRows = true;
                                            }
                                        }
                                        else if (query != "CANCELLED" & showMessages)
                                        {
                                            MessageBox.Show("Unable to process this query; please review the Data Source and query for this report and try again.", "Invalid Query", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                    }
                                }
                            }
                            else if (showMessages) MessageBox.Show("Please define the Query.", "No SELECT Statement", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else if (showMessages) MessageBox.Show("The selected Connection String Is Not valid; please re-select the Data Source for this query.", "Cannot Connect", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                success = false;
                gLogs.WriteToLog(ref ex, showMessages, "");
                ProjectData.ClearProjectError();
            }
            return success;

        }

        /// <summary>
        /// Writes the row's stored template to a new temp XML file named from the report title and
        /// returns its path. A row without a template falls back to a sample picked in
        /// ChooseReportTemplate, copied to that path. Returns an empty string when nothing is
        /// chosen or an error occurs.
        /// </summary>
        private string WriteOutLayoutFile(ref DataRow rptRow, string reportTitle)
        {
            string layoutFile = "";
            byte[] bAry = null;
            string fldName = "Report_Template";
            string newFile = gText.CleanupTableName(reportTitle);
            bool makeAttempt = true;

            try
            {
                // The temp file is created first, so the stored bytes and the sample copy both end
                // up at this path.
                layoutFile = gFiles.CreateTempDirTempFile(".xml", newFile);
                if (rptRow[fldName] != null && rptRow[fldName] != DBNull.Value)
                {
                    bAry = (byte[])rptRow[fldName];
                    File.WriteAllBytes(layoutFile, bAry);
                    makeAttempt = false;
                }

                if (makeAttempt)
                {
                    string tmpFile = ChooseReportTemplate();
                    if (tmpFile.Length > 0)
                    {
                        // File.Copy without overwrite needs the target to be absent. Any exception
                        // is caught below and the path becomes empty.
                        File.Copy(tmpFile, layoutFile);
                    }
                    else layoutFile = "";
                }

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                layoutFile = "";
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                bAry = null;
            }
            return layoutFile;
        }

        internal string ChooseReportTemplate()
        {
            string selItem = "";
            // The samples are rows under Menu_Table 'System_Settings' whose titles start with
            // "Sample - ". Deleted rows are left out by IsDeleted, while IsActive is not checked.
            string fltr = "Menu_Table = 'System_Settings' AND Report_Title LIKE 'Sample - %' AND IsDeleted = 'No'";
            DataTable dtTbl = null;
            byte[] bAry = null;
            string fldName = "Report_Template";

            try
            {
                dtTbl = ReadTableData(false, 0, fltr, _defSort);
                if (dtTbl != null)
                {
                    int dispColIdx = dtTbl.Columns["Display_Value"].Ordinal;
                    // The list shows each row's Display_Value and returns the chosen text, or an
                    // empty string when nothing is picked.
                    selItem = gDialogs.ShowListBox(ref dtTbl, selItem, "Please choose a report template.", dispColIdx, true);
                    if (selItem.Length > 0)
                    {
                        //'---Now find the layout for this item...
                        string newFile = gText.CleanupTableName(selItem);
                        newFile = gFiles.CreateTempDirTempFile(".xml", newFile);
                        // The chosen text is matched back to a row by Display_Value, and the first
                        // matching row wins.
                        foreach (DataRow item in dtTbl.Rows) 
                        {
                            if (item["Display_Value"].ToString().Equals(selItem))
                            {
                                if (item[fldName] == null || item[fldName] == DBNull.Value) break;
                                bAry = (byte[])item[fldName];
                                File.WriteAllBytes(newFile, bAry);
                                // The temp path is returned only if the file now exists.
                                selItem = File.Exists(newFile) ? newFile : "";
                                break;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                selItem = "";
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                bAry = null;
                dtTbl = null;
            }
            return selItem;
        }

        /// <summary>
        /// Prints or previews caller-supplied data with a design kept under the system settings
        /// menu table, found by its exact title. Exactly one matching row is needed; zero or
        /// several matches do nothing and show no message.
        /// </summary>
        internal void RunSystemReport(ref DataTable dtTbl, string reportName, string reportTitle, bool previewReport, bool showMessages = true)
        {
            string layoutFile = "";
            DataTable ddTbl = null;
            try
            {
                if (reportName.Length > 0)
                {
                    // Quotes in the report name are doubled, and only rows not marked deleted are
                    // considered.
                    string repFilter = "Report_Title = '" + reportName.Replace("'", "''") + "' AND Menu_Table = '" + gBase._tblSysSettings + "' AND IsDeleted = 'No'";
                    DataTable dTbl = ReadTableData(false, 0, repFilter, _defSort);
                    if (dTbl != null)
                    {
                        //'---Read the current design and prep a draft file...
                        if (dTbl.Rows.Count == 1)
                        {
                            DataRow drow = dTbl.Rows[0];
                            string fileType = "";
                            // The design's own query is still built and read. It gates the run,
                            // since the report is produced only when it returns rows, but the data
                            // printed is the caller's dtTbl, not ddTbl.
                            if (ReadDesignParameters(ref drow, ref ddTbl, ref layoutFile, 0, "", showMessages))
                            {
                                if (ddTbl.Rows.Count > 0)
                                {
                                    string fontColor = dTbl.Rows[0]["Default_Color"].ToString();
                                    string fontName = dTbl.Rows[0]["Default_Font"].ToString();
                                    bool useTodayDate = dTbl.Rows[0]["Include_Date"].ToString().Equals("Yes");
                                    // The date is included when the row asks for it or when the
                                    // company-wide setting is "1".
                                    if(!useTodayDate) useTodayDate = gBase.CompanyUseDate().Equals("1");
                                    // fileType is empty, so no report ID is passed. reportTitle is
                                    // passed both as the title and as the query results text.
                                    PrintPreviewReport(ref dtTbl, layoutFile, reportTitle, fileType, previewReport, false, "", false, fontColor, fontName, "", "", "", reportTitle, showMessages, useTodayDate);
                                }
                            }
                            else if (showMessages) MessageBox.Show("There is no data for the report '" + reportName + "'.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    dTbl = null;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                ddTbl = null;
            }

        }

        /// <summary>
        /// Previews the report currently on the form from the row that ReadRowFromForm builds, so
        /// unsaved edits to the query or design are used. Messages are on throughout because the
        /// user started the preview.
        /// </summary>
        private void PreviewReportFromDesigner()
        {
            DataTable dtTbl = null;
            DataRow reportRow = null;
            string recordKeyID = "";
            string recordTableName = "";
            string layoutFile = "";
            string reportTitle = "";
            string fontColor = "";
            string fontName = "";
            string itemNoTxt = "";
            bool useTodayDate = false;
            try
            {
                //'---Re-initialize form for update...
                ctrlFlds cFlds = _cFlds;
                bool foundRow = ReadRowFromForm(ref cFlds, ref reportRow);
                _cFlds = cFlds;
                if (foundRow && ReadDesignParameters(ref reportRow, ref dtTbl, ref layoutFile, 0, "", true))
                {
                    fontColor = reportRow["Default_Color"].ToString();
                    fontName = reportRow["Default_Font"].ToString();
                    // Item_No is passed on as the report ID.
                    itemNoTxt = reportRow["Item_No"].ToString();
                    useTodayDate = reportRow["Include_Date"].ToString().Equals("Yes");
                    if (!useTodayDate) useTodayDate = gBase.CompanyUseDate().Equals("1");

                    //'---Now reduce dataset to the last record found in the prompt screen...
                    if (dtTbl != null && reportRow["Is_SingleReport"].ToString().Equals("Yes"))
                    {
                        // Single-record designs keep only the last row read: with 5 rows, the key
                        // of row index 4 becomes a RowFilter, and ToTable copies every row that
                        // shares that key.
                        recordKeyID = dtTbl.Rows[dtTbl.Rows.Count - 1][_keyFld].ToString();
                        DataView dtView = dtTbl.DefaultView;
                        dtView.RowFilter = _keyFld + " = '" + recordKeyID.Replace("'", "''") + "'";
                        dtTbl = dtView.ToTable();
                    }

                    // reportTitle and recordTableName are still empty here, so the email templates
                    // are read for an empty table name and the report has no title text.
                    PrintPreviewReport(ref dtTbl, layoutFile, reportTitle, itemNoTxt, true, false, Conversions.ToString(false), false, fontColor, fontName, recordKeyID, recordTableName, "", "", true, useTodayDate);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                dtTbl = null;
                reportRow = null;
            }

        }


        /// <summary>
        ///  This procedure will exectute any reports in the queued array lists
        /// </summary>
        /// <param name="sngReportList"></param>
        /// <param name="fullReportList"></param>
        /// <param name="currentRecordKeyID"></param>
        /// <param name="tableName"></param>
        /// <param name="showPreview"></param>
        /// <param name="directExportToPDF"></param>
        /// <param name="exportToPDFFolder"></param>
        /// <param name="sendToMailbox"></param>
        /// <param name="showMessages"></param>
        internal void RunReports(ArrayList sngReportList, ArrayList fullReportList, string currentRecordKeyID, string tableName, bool showPreview, bool directExportToPDF, string exportToPDFFolder, bool sendToMailbox, bool showMessages = true)
        {
            DataTable dtTotal = null;
            string layoutFile = "";
            string itemNoTxt = "";
            try
            {
                // Null lists are treated as empty. When both are empty, the method returns before
                // any read.
                if (sngReportList == null) sngReportList = new ArrayList();
                if (fullReportList == null) fullReportList = new ArrayList();
                if (sngReportList.Count <= 0 & fullReportList.Count <= 0) return;

                // Every active report for the table is read once, and each queued name is then
                // looked up in memory by exact title.
                string repFilter = "Menu_Table = '" + tableName.Replace("'", "''") + "' AND " + mData.FILTER_ACTIVE;
                dtTotal = ReadTableData(false, 0, repFilter, _defSort);

                if (dtTotal == null) return;

                if (sngReportList.Count > 0)
                {
                    foreach (var sngReport in sngReportList)
                    {
                        string reportName = sngReport.ToString();
                        if (reportName.Length > 0)
                        {
                            // Only the first row with a matching title runs; the break skips any
                            // later rows with the same title.
                            foreach (DataRow item in dtTotal.Rows)
                            {
                                if (item["Report_Title"].ToString().Equals(reportName))
                                {
                                    DataTable dtTbl = null;
                                    DataRow reportRow = item;
                                    // Single-record reports pass currentRecordKeyID so the query
                                    // is cut to that record, and they run with
                                    // ReadDesignParameters' messages off. Their no-data message is
                                    // shown here instead.
                                    if (ReadDesignParameters(ref reportRow, ref dtTbl, ref layoutFile, 0, currentRecordKeyID))
                                    {
                                        if (dtTbl.Rows.Count > 0)
                                        {
                                            string fontColor = reportRow["Default_Color"].ToString();
                                            string fontName = reportRow["Default_Font"].ToString();
                                            itemNoTxt = reportRow["Item_No"].ToString();
                                            bool useTodayDate = reportRow["Include_Date"].ToString().Equals("Yes");
                                            if(!useTodayDate) useTodayDate = gBase.CompanyUseDate().Equals("1");
                                            PrintPreviewReport(ref dtTbl, layoutFile, reportName, itemNoTxt, showPreview, directExportToPDF, exportToPDFFolder, sendToMailbox, fontColor, fontName, currentRecordKeyID, tableName, "", "", showMessages, useTodayDate);
                                        }
                                    }
                                    else if (showMessages) MessageBox.Show("There is no data for the report '" + reportName + "'.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    dtTbl = null;
                                    // layoutFile is shared across iterations and reset after each
                                    // report so the next lookup starts empty.
                                    layoutFile = "";
                                    break;
                                }
                            }
                        }
                    }
                }

                if (fullReportList.Count <= 0) return;

                foreach (var fullReport in fullReportList)
                {
                    string reportName = fullReport.ToString();
                    if (reportName.Length > 0)
                    {
                        foreach (DataRow item in dtTotal.Rows)
                        {
                            //'---Find it and collect the report's design/layout...
                            if (item["Report_Title"].ToString().Equals(reportName))
                            {
                                DataTable dtTbl = null;
                                DataRow reportRow = item;
                                // Full reports get no record key and pass showMessages through. A
                                // report that yields no rows is skipped with no message of its own
                                // here.
                                if (ReadDesignParameters(ref reportRow, ref dtTbl, ref layoutFile, 0, "", showMessages) && dtTbl.Rows.Count > 0)
                                {
                                    string fontColor = reportRow["Default_Color"].ToString();
                                    string fontName = reportRow["Default_Font"].ToString();
                                    itemNoTxt = reportRow["Item_No"].ToString();
                                    bool useTodayDate = reportRow["Include_Date"].ToString().Equals("Yes");
                                    if (!useTodayDate) useTodayDate = gBase.CompanyUseDate().Equals("1");
                                    PrintPreviewReport(ref dtTbl, layoutFile, reportName, itemNoTxt, showPreview, directExportToPDF, exportToPDFFolder, sendToMailbox, fontColor, fontName, currentRecordKeyID, tableName, "", "", showMessages, useTodayDate);
                                }
                                dtTbl = null;
                                layoutFile = "";
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                dtTotal = null;
            }

        }

        /// <summary>
        /// Exports the queued reports as PDFs into the temp directory. Returns the path of the PDF
        /// named after documentTitle if that file exists afterwards, and an empty string otherwise.
        /// The lists are read without a null check.
        /// </summary>
        internal string WriteMultipleReportsToPDF(ArrayList sngList, ArrayList rptList, string currentRecordKeyID, string documentTitle, string tableName, bool showMessages = true)
        {
            string outFile = "";
            string filePath = "";
            string pdfTempDir = gFiles.GetTempDirectory();

            try
            {
                if (sngList.Count > 0 | rptList.Count > 0)
                {
                    //'---Generate any reports attached...
                    if (pdfTempDir.Length > 0)
                    {
                        // The temp directory is created when missing and checked again, so a
                        // failed creation leaves filePath empty.
                        if (!Directory.Exists(pdfTempDir))
                        {
                            Directory.CreateDirectory(pdfTempDir);
                        }

                        if (Directory.Exists(pdfTempDir))
                        {
                            string pdfName = gText.CleanupFileName(documentTitle);
                            // The directory text is joined to the cleaned title as it is, with no
                            // separator added.
                            filePath = pdfTempDir + pdfName + ".pdf";
                            // Any older file of that name is removed first, so the existence check
                            // below reflects only this run.
                            if (File.Exists(filePath)) File.Delete(filePath);
                            // The reports are written to the temp folder, each named after its
                            // title, so the existence check decides the result.
                            RunReports(sngList, rptList, currentRecordKeyID, tableName, false, true, pdfTempDir, false, false);
                        }
                    }

                    if (filePath.Length > 0 && !File.Exists(filePath)) filePath = "";

                    outFile = filePath;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                outFile = "";
                gLogs.WriteToLog(ref ex, showMessages, "");
                ProjectData.ClearProjectError();
            }
            return outFile;
        }

        internal void PrintPreviewReport(ref DataTable dtTbl, string layoutFile, string reportTitle, string reportID, bool showPreview, bool directExportToPDF, string exportToPDFFolder, bool sendToMailbox, string fontColor, string fontName, string recordKeyID, string recordTableName, string queryPromptText = "", string queryResultsText = "", bool showMessages = true, bool useTodayDate = false)
        {
            string outFilePath = "";
            dlgRptPreview dlg = new dlgRptPreview();
            try
            {
                // Mailbox delivery always goes through a PDF export, so it overrides both flags
                // passed in.
                if (sendToMailbox)
                {
                    directExportToPDF = true;
                    showPreview = false;
                }

                if (directExportToPDF)
                {
                    // The cleaned title becomes the PDF name. Folder "Reports" with title "Sales"
                    // gives "Reports\Sales.pdf", and the folder is created if missing. Without a
                    // folder, a temp file named from the title is used, and an empty cleaned title
                    // leaves the path empty.
                    outFilePath = gText.CleanupFileName(reportTitle);
                    if (outFilePath.Length > 0)
                    {
                        if (exportToPDFFolder.Length > 0)
                        {
                            if (!Directory.Exists(exportToPDFFolder))
                            {
                                Directory.CreateDirectory(exportToPDFFolder);
                            }
                            if (!exportToPDFFolder.EndsWith(@"\")) exportToPDFFolder += @"\";
                            outFilePath = exportToPDFFolder + outFilePath + ".pdf";
                        }
                        else
                        {
                            outFilePath = gFiles.CreateTempDirTempFile(".pdf", outFilePath);
                        }
                    }
                }

                string emailSubjectTemplate = "";
                string emailFileNameTemplate = "";
                // The templates are filled only from row 0, so later rows never affect the subject
                // or file name.
                if (dtTbl != null && dtTbl.Rows.Count > 0)
                {
                    // Both templates are looked up by recordTableName, which callers pass as the
                    // table the report was run from.
                    emailSubjectTemplate = gBase.ReportsEmailSubjectTemplateRead(recordTableName);
                    emailFileNameTemplate = gBase.ReportsEmailFileNameTemplateRead(recordTableName);
                    if (emailSubjectTemplate.Length > 0 | emailFileNameTemplate.Length > 0)
                    {
                        for (int i = 0; i <= dtTbl.Columns.Count - 1; i++)
                        {
                            string fldName = dtTbl.Columns[i].ColumnName;
                            string fldType = dtTbl.Columns[i].DataType.ToString();
                            string fldValue = dtTbl.Rows[0][fldName].ToString();

                            if(fldValue.Length > 0)
                            {
                                // Values are formatted by column type before substitution. A date
                                // shows as a short date, a double or decimal such as 1234.5 as
                                // 1,234.50 under a comma-grouping culture, and Int32 or Int64
                                // values with no decimals.
                                switch (fldType.ToLower())
                                {
                                    case "system.datetime":
                                        if (Information.IsDate(fldValue)) fldValue = Conversions.ToDate(fldValue).ToShortDateString();
                                        break;
                                    case "system.double":
                                    case "system.decimal":
                                    case "system.float":
                                        if (Versioned.IsNumeric(fldValue)) fldValue = Strings.FormatNumber(Conversions.ToDouble(fldValue), 2);
                                        break;
                                    case "system.int":
                                    case "system.int64":
                                    case "system.int32":
                                    case "system.bigint":
                                        if (Versioned.IsNumeric(fldValue)) fldValue = Strings.FormatNumber(Conversions.ToLong(fldValue), 0);
                                        break;
                                }
                            }

                            // Every [ColumnName] token is replaced, with empty text when the value
                            // is empty. String.Replace matches the column name case-sensitively.
                            emailSubjectTemplate = emailSubjectTemplate.Replace("[" + fldName + "]", fldValue );
                            emailFileNameTemplate = emailFileNameTemplate.Replace("[" + fldName + "]", fldValue);

                        }
                    }
                }


                dlg.EMailSubjectTemplate = emailSubjectTemplate;
                dlg.EmailFileNameTemplate = emailFileNameTemplate;

                if (directExportToPDF)
                {
                    // The progress bar is shown only for the export. The finally block always
                    // calls ShowProgressBar with empty text, after preview and print as well.
                    gWait.@ShowProgressBar("Please wait...creating " + reportTitle);
                    dlg.SaveReportAsPDFFile(ref dtTbl, layoutFile, fontColor, fontName, outFilePath, sendToMailbox, reportID, queryPromptText, queryResultsText);
                }
                else if (showPreview)
                {
                    // Only the preview receives recordKeyID, recordTableName, the report title and
                    // useTodayDate. Export and print get a narrower set of arguments.
                    dlg.ShowReportPrintPreview(ref dtTbl, layoutFile, fontColor, fontName, true, reportTitle, reportID, recordKeyID, recordTableName, queryPromptText, queryResultsText, false, useTodayDate);
                }
                else
                {
                    dlg.PrintReport(ref dtTbl, layoutFile, fontColor, fontName, reportID, queryPromptText, queryResultsText);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                gWait.@ShowProgressBar("");
            }
        }

        /// <summary>
        /// Lets the user pick one of the _utilItems and applies it to curRow. A true result tells
        /// RunToolsOption to redraw the row on the form.
        /// </summary>
        internal bool ShowReportUtilities(ref DataRow curRow, string curFilter)
        {
            bool success = false;
            string selItem = "";

            try
            {
                // The list is shown before the null check, so with no row the user can pick an
                // item but nothing happens.
                selItem = gDialogs.ShowListBox(_utilItems, "", "Select A Report Utility");
                if (curRow != null)
                {
                    switch (selItem)
                    {
                        case "Import Design":
                            {
                                byte[] bAry = null;
                                // A DBNull template leaves bAry null, and ImportReportTemplate
                                // then imports without asking to replace.
                                if (curRow["Report_Template"] != DBNull.Value) bAry = (byte[])curRow["Report_Template"];
                                if (ImportReportTemplate(ref bAry))
                                {
                                    curRow.BeginEdit();
                                    curRow["Report_Template"] = bAry;
                                    curRow.EndEdit();
                                    // Import is the only utility that saves the row here. It
                                    // counts as success when SaveDataRow reports more than zero.
                                    success = SaveDataRow(ref curRow, false, false, true) > 0;
                                }
                                break;
                            }

                        case "Export Design":
                            {
                                // Export and Read Field Names both need stored bytes and show the
                                // same message when the column is DBNull.
                                if (curRow["Report_Template"] == DBNull.Value)
                                {
                                    MessageBox.Show("There is no design template for this report.", "No Template", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    string rptTitle = curRow["Report_Title"].ToString();
                                    byte[] bAry = (byte[])curRow["Report_Template"];
                                    ExportReportTemplate(ref bAry, rptTitle);
                                    bAry = null;
                                }
                                break;
                            }

                        case "Read Field Names":
                            {
                                if (curRow["Report_Template"] == DBNull.Value)
                                {
                                    MessageBox.Show("There is no design template for this report.", "No Template", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    string rptTitle = curRow["Report_Title"].ToString();
                                    byte[] bAry = (byte[])curRow["Report_Template"];
                                    ReadFieldsFromTemplate(ref bAry, rptTitle);
                                    bAry = null;
                                }
                                break;
                            }

                        case "Clear Design":
                            {
                                if (MessageBox.Show("Are you sure you want to delete the current design?", "Clear Design?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    curRow["Report_Template"] = null;
                                    success = true;
                                }
                                break;
                            }

                        case "Clear Script":
                            {
                                // Clearing scripts changes the row in memory and returns true so
                                // the form shows the new bytes. Saving happens through the form.
                                success = ClearScriptFromXML(ref curRow);
                                break;
                            }

                        case "Restore Default Reports":
                            {
                                if (MessageBox.Show("This utility will restore the original reports, updating any that may have been modified, and preserving any new reports you've created.  Do you want to continue?", "Restore Default Reports?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // Restores the table's default rows through gResource. The
                                    // navigator is reloaded only when at least one record came
                                    // back.
                                    int recCnt = gResource.RestoreTableData(_tableName, "");
                                    if(recCnt > 0 ) LoadNavigator(true, true, 0, "");
                                    success = false;
                                }
                                break;
                            }
                    }
                }


            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                success = false;
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            return success;

        }

        /// <summary>
        /// Reads a chosen XML file into bAry. An existing template is replaced only after the user
        /// answers Yes; a cancelled dialog or No leaves bAry unchanged and returns false.
        /// </summary>
        private bool ImportReportTemplate(ref byte[] bAry)
        {
            bool success = false;
            string templatePath = gDialogs.ShowOpenDialog("Select Report Template", "*.xml");

            try
            {
                // The open dialog has already run before the try. A row with no template imports
                // without the replace prompt.
                if (templatePath.Length > 0)
                {
                    if (bAry == null || MessageBox.Show("Do you want to replace the current template?", "Replace Template?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        bAry = File.ReadAllBytes(templatePath);
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }

            return success;
        }

        internal void ExportReportTemplate(ref byte[] bAry, string reportTitle)
        {
            if (bAry == null) return;
            try
            {
                // The report title is offered as the file name. Nothing is written when the dialog
                // is cancelled.
                string outPath = gDialogs.ShowSaveDialog("Save Report Template", ".xml", "", reportTitle, true);
                if (outPath.Length > 0)
                {
                    File.WriteAllBytes(outPath, bAry);
                    MessageBox.Show("The file has been successfully exported.", "Template Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Lists the data fields a layout uses and opens them as a text file. It collects the
        /// DataField attributes from the XML and the names quoted in _report.Fields(...) calls in
        /// the report script, each group sorted under its own heading.
        /// </summary>
        internal void ReadFieldsFromTemplate(ref byte[] bAry, string reportTitle)
        {
            EndUserDesigner designer = null;
            string dataFields = "";
            string scriptFields = "";
            string dField;
            int fCnt = 0;

            if (bAry == null) return;
            try
            {
                string tmpFile = gFiles.CreateTempDirTempFile(".xml");
                if (tmpFile.Length > 0)
                {
                    File.WriteAllBytes(tmpFile, bAry);
                    if (File.Exists(tmpFile))
                    {
                        string fSource = File.ReadAllText(tmpFile);
                        if (fSource.Length > 0)
                        {
                            //'---Read fields from layout
                            string[] aLines = fSource.Split(' ');
                            foreach (string aLine in aLines)
                            {
                                if (aLine.StartsWith("DataField="))
                                {
                                    dField = aLine;
                                    dField = dField.Replace("DataField=", "");
                                    dField = dField.Replace("\"", "");
                                    dField = dField.Trim();
                                    if (dField.Length > 0) dataFields += dField + "|";
                                }
                            }
                            aLines = null;

                            //'---Read fields from Script
                            designer = new EndUserDesigner();
                            designer.LoadLayout(tmpFile);
                            fSource = ((DataReports.dbATReport)(designer.Report)).Script;
                            if (fSource.Length > 0)
                            {
                                // Line breaks and tabs become spaces so that each call in the
                                // script can start its own token.
                                fSource = fSource.Replace("\r\n", " ");
                                fSource = fSource.Replace("\t", " ");
                                string[] aLines2 = fSource.Split(' ');
                                dField = "";
                                foreach (string aLine in aLines2)
                                {
                                    // The prefix match ignores case, and the field name is the
                                    // text between the first two quotes:
                                    // _report.Fields("Total").Value gives Total.
                                    if (aLine.Length > 0 && aLine.ToUpper().StartsWith("_REPORT.FIELDS("))
                                    {
                                        string scriptField = "";
                                        bool start = false;
                                        for (fCnt = 0; fCnt <= aLine.Length - 1; fCnt++)
                                        {
                                            dField = aLine.Substring(fCnt, 1);
                                            if (dField.Equals("\""))
                                            {
                                                if (start) break;
                                                else start = true;
                                            }
                                            else if (start)
                                            {
                                                scriptField += dField;
                                            }
                                        }

                                        scriptField = scriptField.Trim();
                                        // The placeholder names MyDateFld, MyTextFld and
                                        // field_name are left out, as are empty names.
                                        if(!scriptField.Equals("MyDateFld") && !scriptField.Equals("MyTextFld") && !scriptField.Equals("field_name") && scriptField.Length > 0) scriptFields += scriptField + "|";
                                    }
                                }
                            }

                            if (dataFields.Length > 0)
                            {
                                dataFields = dataFields.TrimStart('|');
                                dataFields = dataFields.TrimEnd('|');
                                // Both passes collapse doubled pipes before sorting. Duplicate
                                // names are kept and end up side by side.
                                dataFields = dataFields.Replace("||", "|");
                                dataFields = dataFields.Replace("||", "|");
                                aLines = dataFields.Split('|');
                                Array.Sort(aLines);
                                dataFields = string.Join("|", aLines);
                                dataFields = "Layout Fields" + "|" + "---------------" + "|" + dataFields;
                                aLines = null;
                            }
                            

                            if (scriptFields.Length > 0)
                            {
                                scriptFields = scriptFields.TrimStart('|');
                                scriptFields = scriptFields.TrimEnd('|');
                                scriptFields = scriptFields.Replace("||", "|");
                                scriptFields = scriptFields.Replace("||", "|");
                                aLines = scriptFields.Split('|');
                                Array.Sort(aLines);
                                scriptFields = string.Join("|", aLines);
                                scriptFields = "Script Fields" + "|" + "---------------" + "|" + scriptFields;
                                aLines = null;
                            }

                            if (dataFields.Length > 0 | scriptFields.Length > 0)
                            {
                                // The two groups are joined with a blank line between them. When
                                // only one group has names, the blank lines fall before or after
                                // it instead.
                                dataFields += "||" + scriptFields;
                                aLines = dataFields.Split('|');
                                tmpFile = gFiles.CreateTempDirTempFile(".txt");
                                File.WriteAllLines(tmpFile, aLines);
                                // The list is written to a new temp text file, which is then
                                // opened.
                                if (File.Exists(tmpFile)) gFiles.LaunchFile(tmpFile, 0, false);
                                aLines = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                if (designer != null)
                {
                    designer.Dispose();
                    designer = null;
                }
            }
        }

        /// <summary>
        /// Strips the report script from the stored template after the user confirms, by rewriting
        /// its last Script attribute as an empty string. The row is changed but not saved.
        /// </summary>
        internal bool ClearScriptFromXML(ref DataRow curRow)
        {
            bool success = false;
            string layoutFile = gFiles.CreateTempDirTempFile(".xml");
            string uCheck = "";
            byte[] bAry = null;
            string xmlStart = "";
            string xmlEnd = "";

            try
            {
                if (curRow["Report_Template"] != null && !curRow["Report_Template"].Equals(DBNull.Value))
                {
                    if (MessageBox.Show("Do you want to clear all scripts from this Design?  NOTE: You should only do so if you are not able to open it in the Designer.", "Clear Scripts?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        bAry = (byte[])curRow["Report_Template"];
                        File.WriteAllBytes(layoutFile, bAry);
                        uCheck = File.ReadAllText(layoutFile);
                        // Only templates that contain "Script=" are touched. Otherwise the method
                        // returns false without a message.
                        if (uCheck.Contains("Script="))
                        {
                            // For text ending ...Name="R1" Script="x=1" />, xmlStart is everything
                            // before the last " Script=", and xmlEnd keeps the rest from its first
                            // "/>". The result is ...Name="R1" Script=""/>, so the value and the
                            // space before "/>" are dropped.
                            xmlStart = uCheck.Substring(0, uCheck.LastIndexOf(" Script="));
                            xmlEnd = uCheck.Replace(xmlStart, "");
                            xmlStart += " Script=";
                            xmlEnd = xmlEnd.Substring(xmlEnd.IndexOf("/>"));
                            uCheck = xmlStart + @"""""" + xmlEnd;
                            // The rewritten text goes to a second temp file, whose bytes become
                            // the new template.
                            layoutFile = gFiles.CreateTempDirTempFile(".xml");
                            File.WriteAllText(layoutFile, uCheck);
                            if (File.Exists(layoutFile))
                            {
                                bAry = File.ReadAllBytes(layoutFile);
                                curRow.BeginEdit();
                                curRow["Report_Template"] = bAry;
                                curRow.EndEdit();
                                MessageBox.Show("The Scripts have been cleared from the Design.", "Update Complete");
                                success = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                success = false;
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                if (bAry != null) bAry = null;
            }
            return success;
        }
        /// <summary>
        ///  Procedures and functions to create dynamic email subject and filename templates using the report
        /// </summary>

        internal string EmailSubjectTemplate(string tableName)
        {
            // Reads the subject template stored for the table under the EmailSubjectTemplate key.
            // An error gives an empty string, logged without a message.
            string result = "";
            try
            {
                result = gPrefs.UserPrefRead(tableName, _sectionKeyEmailTemplate);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                result = "";
                gLogs.WriteToLog(ref ex, false, "");
                ProjectData.ClearProjectError();
            }

            return result;
        }

        internal string ReportFilenameTemplate(string tableName)
        {
            // Reads the document name template for the table under the FileTemplate key, with the
            // same silent fallback to an empty string.
            string result = "";
            try
            {
                result = gPrefs.UserPrefRead(tableName, _sectionKeyDocumentTemplate);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                result = "";
                gLogs.WriteToLog(ref ex, false, "");
                ProjectData.ClearProjectError();
            }

            return result;
        }

        internal void EditEmailSubjectTemplate(ref DataRow curRow, string tableName, string fieldNames, string fieldTypes)
        {
            dlgTextBuilder dTextBldr = new dlgTextBuilder();
            try
            {
                // The text builder receives the same preference key that EmailSubjectTemplate
                // reads, so an edit made here is what later reads return.
                dTextBldr.ShowTextBuilder(ref curRow, fieldNames, fieldTypes, tableName, _sectionKeyEmailTemplate, "Edit Email Subject Template");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                dTextBldr = null;
            }
        }

        internal void EditEmailFileNameTemplate(ref DataRow curRow, string tableName, string fieldNames, string fieldTypes)
        {
            dlgTextBuilder dTextBldr = new dlgTextBuilder();
            try
            {
                // This uses the FileTemplate key, which pairs it with ReportFilenameTemplate and
                // the file name half of ReportSubjectFilenameTemplates.
                dTextBldr.ShowTextBuilder(ref curRow, fieldNames, fieldTypes, tableName, _sectionKeyDocumentTemplate, "Edit Email Document Name Template");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                dTextBldr = null;
            }
        }

        internal void ReportSubjectFilenameTemplates(ref DataRow curRow, ref string emailSubjectTemplate, ref string filenameTemplate, string tableName, string currentKeyID, string reportTitle)
        {
            int fCnt = 0;
            try
            {
                string template = gPrefs.UserPrefRead(tableName, _sectionKeyEmailTemplate);
                // Field substitution runs only when the template has both brackets and a row is
                // given. Otherwise the text passes through, changed only by @TITLE.
                if (template.Length > 0 && template.Contains("[") & template.Contains("]") && curRow != null)
                {
                    // The array holds one name per column of the row's table, in column order.
                    string[] aFldNames = new string[curRow.Table.Columns.Count - 1 + 1];
                    for (fCnt = 0; fCnt <= curRow.Table.Columns.Count - 1; fCnt++)
                    {
                        aFldNames[fCnt] = curRow.Table.Columns[fCnt].ColumnName;
                    }
                    template = gCalcs.ReplaceFieldNamesWithValues(ref curRow, ref aFldNames, null, template, true);
                    aFldNames = null;
                }
                // The subject uses the full title, including any "(...)" suffix.
                if (template.Contains("@TITLE")) template = template.Replace("@TITLE", reportTitle);
                emailSubjectTemplate = template;
                template = gPrefs.UserPrefRead(tableName, _sectionKeyDocumentTemplate);
                if (template.Length > 0 && template.Contains("[") & template.Contains("]") && curRow != null)
                {
                    string[] aFldNames = new string[curRow.Table.Columns.Count - 1 + 1];
                    for (fCnt = 0; fCnt <= curRow.Table.Columns.Count - 1; fCnt++)
                    {
                        aFldNames[fCnt] = curRow.Table.Columns[fCnt].ColumnName;
                    }
                    template = gCalcs.ReplaceFieldNamesWithValues(ref curRow, ref aFldNames, null, template, true);
                    aFldNames = null;
                }
                if (template.Contains("@TITLE"))
                {
                    // For the file name only, a trailing parenthetical is dropped: "Invoice
                    // (INV-7)" has "(" at index 8, and Substring(0, 7) gives "Invoice".
                    if (reportTitle.Contains("("))
                    {
                        int endPt = reportTitle.LastIndexOf("(");
                        reportTitle = reportTitle.Substring(0, endPt - 1).Trim();
                    }
                    template = template.Replace("@TITLE", reportTitle);
                }
                filenameTemplate = template;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                emailSubjectTemplate = "";
                filenameTemplate = "";
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        #endregion
    }
}
