namespace BaseCode6
{
    /// <summary>
    /// The module header of mData: the database kinds, field types, system field names and the
    /// state behind the current-database properties.
    /// </summary>
    static partial class mData
    {
        // Database and file kinds, as the pickers show them.
        internal const string FileTypeSQLite = "SQLite";
        internal const string FileTypeSQL = "SQL Server";
        internal const string FileTypeSQLEXP = "SQL Express";
        internal const string FileTypeAccess = "MS Access";
        internal const string FileTypeBDF = gDataBDF.BDF_DBTYPE;
        internal const string FileTypeExcel = "Excel Spreadsheet";
        internal const string FileTypeCSV = "CSV File";
        internal const string FileTypeXML = "XML File";

        // Field types (upper case: callers upper-case a type before comparing).
        internal const string FLDTYPE_INT = "INT";
        internal const string FLDTYPE_BIGINT = "BIGINT";
        internal const string FLDTYPE_NUMERIC = "NUMERIC";
        internal const string FLDTYPE_DECIMAL = "DECIMAL";
        internal const string FLDTYPE_DATE = "DATETIME";
        internal const string FLDTYPE_IMAGE = "IMAGE";
        internal const string FLDTYPE_MEMO = "TEXT";
        internal const string FLDTYPE_VARCHAR = "VARCHAR";

        // The system columns every table holds.
        internal const string FLD_KEYID = "KeyID";
        internal const string FLD_ACTIVE = "IsActive";
        internal const string FLD_DELETE = "IsDeleted";
        internal const string FLD_EDITED = "IsEdited";
        internal const string FLD_EDITOR = "Editor";
        internal const string FLD_EDITDATE = "EditDate";
        internal const string SystemFields = FLD_KEYID + "|" + FLD_ACTIVE + "|" + FLD_DELETE + "|" + FLD_EDITED + "|" + FLD_EDITOR + "|" + FLD_EDITDATE;
        internal const string FILTER_ACTIVE = FLD_DELETE + " = 'No' AND " + FLD_ACTIVE + " = 'Yes'";

        /// <summary>Separates the server from the database in "server\\database".</summary>
        internal const string SQL_DELIM = @"\\";
        internal const string _sqliteExt = ".sqlite";
        private const string _sectionKey = "DataSettings";
        private const string _sqlSectionKey = "SQLSettings";

        private static string _currentDatabase = "";
        private static string _currentConnString = "";
        private static string _currentDatabaseType = "";
        private static string _sqlRoleName = "";
        private static string _sqlRolePwd = "";
        // The built-in SQL login has no value in this source.
        internal static readonly string SQLRoleNameDefault = "";
        internal static readonly string SQLRolePasswordDefault = "";
        internal static string _TMPExternalLoginName = "";
        internal static string _TMPExternalLoginPwd = "";
        // The zip password of backup and replication packages has no value in this source.
        internal static string _RepPkgPassword = "";
        internal static bool TableRemoveUnusedFields = false;

        // Design of the data dictionary that CreateDataDictionary fills.
        private static string _tableNameEx = "Data_Dictionary";
        private static string _fldNamesEx = "Table_Name|Field_Order|Field_Name|Field_Type|Field_Label|Field_Length|Field_Format|Field_Required|Field_Visible|Field_Calc|Field_Control|Field_Buttons|Field_Column_Width|Field_Group|Field_Section";
        private static string _fldTypesEx = "VARCHAR|INT|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR";
    }
}
