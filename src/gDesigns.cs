/*
 * Fills an objTbl with the form and field design for one of two tables, picked by comparing
 * tableName with gApp._tblSalesTaxRates and gApp._tblTaxCategories. Each branch sets
 * pipe-separated lists in which the nth entry of every list describes the nth name in _fldNames,
 * plus single-valued settings such as title, sort order and navigator field. The values are staged
 * in locals and copied onto the objTbl in one block, and only when a branch matched. Any exception
 * is passed to gLogs.WriteToLog instead of being thrown.
 */
using System;

namespace BaseCode6
{
    sealed class gDesigns
    {
        /// <summary>
        /// Holds the result of gBase.AppAllTables(true), evaluated once by the static field
        /// initializer.
        /// </summary>
        private static string _activeTables = gBase.AppAllTables(true);
        /// <summary>
        /// tableName must equal one of the gApp table-name strings exactly, using case-sensitive
        /// string equality, for anything to be set.
        /// </summary>
        internal static void InitializeDesign(ref objTbl oTable, string tableName, bool showMessages = false)
        {
            // Each setting starts empty, zero or false, so a setting a branch does not assign is
            // still copied over as a blank value.
            string _fldNames = "";
            string _fldLabels = "";
            string _fldTypes = "";
            string _fldLengths = "";
            string _fldFormats = "";
            string _fldRequired = "";
            string _fldVisible = "";
            string _fldCalcs = "";
            string _fldControls = "";
            string _fldButtons = "";
            string _fldWidths = "";
            string _fldGroups = "";
            string _fldSections = "";
            string _navigatorFld = "";
            string _copyField = "";
            string _dupCheckFld = "";
            string _colorFld = "";
            string _colorFields = "";
            string _autoNumField = "";
            int _autoNumStart = 0;
            string _column2Field = "";
            string _defSort = "";
            string _formTitle = "";
            int _defaultColumnWidth = 0;
            int _defaultColumnWidth2 = 0;
            string _filterFields = "";
            string _crossLinkFld = "";
            bool _autoNumIncrementOnCopy = false;
            string _parentTable = "";
            string _parentKeyFld = "";
            string _parentNavFld = "";
            string _childTables = "";
            string _optionBtns = "";
            string _optionSheetBtns = "";
            string _newItemOptions = "";
            bool _allowEnterToTabDown = false;
            bool _allowEditWithoutParentKey = false;
            string _storageFolderSetting = "";
            string _storageField = "";
            string _typeAheadFields = "";

            try
            {
                if (tableName == gApp._tblSalesTaxRates)
                {
                    // There are twelve fields, so every list below keeps exactly twelve entries
                    // (eleven pipes) to stay aligned. For example, entry nine is Sales_Tax_Rate_1
                    // in every list.
                    _fldNames = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Entity_Name|Entity_Abbreviation|Sales_Tax_Rate_1|Sales_Tax_Rate_2|Has_Tax_Rate|Sales_Tax_Rates_ID";
                    _fldLabels = "System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Entity (State) Name|Entity Abbreviation|Sales Tax Rate (1)|Sales Tax Rate (2)|Has Tax Rate|Sales Tax Rates ID";
                    // These type words are ones gDataXML.TranslateDataTypeToDotNetSystemType
                    // knows, where VARCHAR becomes String and NUMERIC becomes Double. EditDate is
                    // NUMERIC, which matches its @EDITDATENUM calc.
                    _fldTypes = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|NUMERIC|NUMERIC|VARCHAR|VARCHAR";
                    _fldLengths = "100|4|4|4|50|0|50|4|0|0|10|255";
                    // The six leading system fields use the sys format, Entity_Abbreviation uses
                    // upper, and both tax rates use p4.
                    _fldFormats = "sys|sys|sys|sys|sys|sys||upper|p4|p4||";
                    _fldRequired = "||||||x|x||||";
                    // Visible entries are IsActive, IsDeleted, Entity_Name, Entity_Abbreviation
                    // and both tax rates. Has_Tax_Rate and Sales_Tax_Rates_ID are hidden even
                    // though they drive colouring and navigation.
                    _fldVisible = "|x|x||||x|x|x|x||";
                    // Has_Tax_Rate is derived from Sales_Tax_Rate_1, and Sales_Tax_Rates_ID is
                    // built from the name and abbreviation, so the navigator and duplicate-check
                    // field comes from those two values. The @IF expression separates its parts
                    // with ! and contains no |, the list separator.
                    _fldCalcs = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM|||||@IF([Sales_Tax_Rate_1] > 0 ! Yes ! No)|[Entity_Name] - [Entity_Abbreviation]";
                    _fldControls = "txt|chktxt|chktxt|txt|txt|txt|txt|txt|txt|txt|txt|txt";
                    _fldButtons = "|||||||||||";
                    _fldWidths = "1|1|1|1|1|0.5|1|0.5|0.5|0.5|1|1";
                    _fldGroups = "|1+||||||||||";
                    // The only section text is at position nine, on Sales_Tax_Rate_1.
                    _fldSections = "||||||||All Contacts Are Updated When You Save Your Changes-@intl|||";
                    _formTitle = "Sales Tax Rates";
                    _defaultColumnWidth = 260;
                    _defaultColumnWidth2 = 300;
                    _navigatorFld = "Sales_Tax_Rates_ID";
                    _dupCheckFld = "Sales_Tax_Rates_ID";
                    _copyField = "Entity_Name";
                    _colorFld = "Has_Tax_Rate";
                    _colorFields = "IsActive|Has_Tax_Rate";
                    _autoNumField = "";
                    _autoNumStart = 0;
                    _autoNumIncrementOnCopy = true;
                    _column2Field = "";
                    _crossLinkFld = "";
                    _defSort = "Entity_Name ASC";
                    _filterFields = "IsActive";
                    _parentTable = "";
                    _parentKeyFld = "";
                    _parentNavFld = "";
                    _childTables = "";
                    _optionBtns = "Update Tax Rates+";
                    _optionSheetBtns = _optionBtns;
                    _newItemOptions = "";
                    _allowEnterToTabDown = false;
                    _allowEditWithoutParentKey = false;
                    _storageFolderSetting = "";
                    _storageField = "";
                    _typeAheadFields = "";
                }
                else if (tableName == gApp._tblTaxCategories)
                {
                    // The same six system fields lead, followed by six table fields, again with
                    // twelve entries per list.
                    _fldNames = "KeyID|IsActive|IsDeleted|IsEdited|Editor|EditDate|Item_No|Tax_Type|Allowable_Rate|Category_Name|Category_Desc|Tax_Categories_ID";
                    _fldLabels = "System Key|Record Is Active|Marked For Deletion|Is Edited|Last Editor|Last Edited On|Item No.|Tax Type|Allowable Rate|Tax Category Name|Description|Record ID";
                    _fldTypes = "VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|NUMERIC|VARCHAR|VARCHAR|VARCHAR";
                    _fldLengths = "100|4|4|4|50|0|4|20|0|100|255|255";
                    _fldFormats = "sys|sys|sys|sys|sys|sys|||n4|||";
                    _fldRequired = "||||||x|x|x|x||";
                    _fldVisible = "|x|x||||x|x|x|x|x|";
                    // Allowable_Rate defaults to 1. Tax_Categories_ID, which is the navigator and
                    // duplicate-check field, is built from Tax_Type and Category_Name.
                    _fldCalcs = "|@DEFAULT(Yes)|@DEFAULT(No)|@DEFAULT(Yes)|@EDITOR|@EDITDATENUM|||@DEFAULT(1)|||[Tax_Type] - [Category_Name]";
                    // Item_No and Tax_Type use cbo-add controls and Category_Desc uses txt-mm. The
                    // other fields use txt or chktxt, as in the sales tax layout.
                    _fldControls = "txt|chktxt|chktxt|txt|txt|txt|cbo-add|cbo-add|txt|txt|txt-mm|txt";
                    _fldButtons = "|||||||||||";
                    _fldWidths = "1|1|1|1|1|0.5|0.5|0.5|0.5|1|1|1";
                    _fldGroups = "|1+||||||||||";
                    _fldSections = "|||||||||||";
                    _formTitle = "Tax Categories";
                    _defaultColumnWidth = 330;
                    _defaultColumnWidth2 = 300;
                    _navigatorFld = "Tax_Categories_ID";
                    _dupCheckFld = "Tax_Categories_ID";
                    _copyField = "Category_Name";
                    _colorFld = "Tax_Type";
                    _colorFields = "IsActive|Tax_Type";
                    // Item_No is the auto-number field, starting at 0 and set to increment when a
                    // record is copied.
                    _autoNumField = "Item_No";
                    _autoNumStart = 0;
                    _autoNumIncrementOnCopy = true;
                    _column2Field = "";
                    _crossLinkFld = "";
                    // Sorts by Item_No and then Category_Name, both ascending. IsActive and
                    // Tax_Type are offered as filters.
                    _defSort = "Item_No ASC, Category_Name ASC";
                    _filterFields = "IsActive|Tax_Type";
                    _parentTable = "";
                    _parentKeyFld = "";
                    _parentNavFld = "";
                    _childTables = "";
                    _optionBtns = "";
                    _optionSheetBtns = _optionBtns;
                    _newItemOptions = "";
                    _allowEnterToTabDown = false;
                    _allowEditWithoutParentKey = false;
                    _storageFolderSetting = "";
                    _storageField = "";
                    _typeAheadFields = "";
                }
                else
                {
                    // something's wrong
                }

                // _fldNames is non-empty only when a branch matched, so for any other table name
                // the caller's object is left exactly as it was.
                if (_fldNames.Length > 0)
                {
                    oTable._tableName = tableName;
                    oTable._fldNames = _fldNames;
                    oTable._fldLabels = _fldLabels;
                    oTable._fldTypes = _fldTypes;
                    oTable._fldLengths = _fldLengths;
                    oTable._fldFormats = _fldFormats;
                    oTable._fldRequired = _fldRequired;
                    oTable._fldVisible = _fldVisible;
                    oTable._fldCalcs = _fldCalcs;
                    oTable._fldControls = _fldControls;
                    oTable._fldButtons = _fldButtons;
                    oTable._fldWidths = _fldWidths;
                    oTable._fldGroups = _fldGroups;
                    oTable._fldSections = _fldSections;
                    oTable._navigatorFld = _navigatorFld;
                    oTable._copyField = _copyField;
                    oTable._dupCheckFld = _dupCheckFld;
                    oTable._colorFld = _colorFld;
                    oTable._colorFields = _colorFields;
                    oTable._autoNumField = _autoNumField;
                    oTable._autoNumStart = _autoNumStart;
                    oTable._column2Field = _column2Field;
                    oTable._defSort = _defSort;
                    oTable._formTitle = _formTitle;
                    oTable._defaultColumnWidth = _defaultColumnWidth;
                    oTable._defaultColumnWidth2 = _defaultColumnWidth2;
                    oTable._filterFields = _filterFields;
                    oTable._crossLinkFld = _crossLinkFld;
                    oTable._autoNumIncrementOnCopy = _autoNumIncrementOnCopy;
                    oTable._parentTable = _parentTable;
                    oTable._parentKeyFld = _parentKeyFld;
                    oTable._parentNavFld = _parentNavFld;
                    oTable._childTables = _childTables;
                    oTable._optionBtns = _optionBtns;
                    oTable._optionSheetBtns = _optionSheetBtns;
                    oTable._newItemOptions = _newItemOptions;
                    // _altSectionKey has no staged local and is always reset to an empty string.
                    oTable._altSectionKey = "";
                    oTable._allowEnterToTabDown = _allowEnterToTabDown;
                    oTable._allowEditWithoutParentKey = _allowEditWithoutParentKey;
                    oTable._storageFolderSetting = _storageFolderSetting;
                    oTable._storageField = _storageField;
                    oTable._typeAheadFields = _typeAheadFields;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller receives whatever fields were
                // assigned before the failure.
                gLogs.WriteToLog(ref ex, true, "");
            }
        }
    }
}
