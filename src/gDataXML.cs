/*
 * Moves DataTable contents to and from XML files, and builds empty DataTables from pipe-separated
 * field-name and field-type lists. WriteDataTableToXML waits until the target file can be read,
 * then writes to it and reports success by the file existing afterwards. ReadDataSetFromXML clears
 * the caller's table, loads the file into a DataSet and hands the named table back through the ref
 * parameter. TableCreateEmpty uses TranslateDataTypeToDotNetSystemType to turn each SQL-style type
 * word into a .NET type name. Each method catches its own errors, passes them to
 * gLogs.WriteErrorLog, and returns false or null rather than throwing.
 */
using System;
using System.Data;
using System.IO;

namespace BaseCode6
{
    sealed class gDataXML
    {
        /// <summary>
        /// An empty file name returns false without writing. A null name throws on Length, which is
        /// caught, logged, and also returns false.
        /// </summary>
        internal static bool WriteDataTableToXML(ref DataTable dtTable, string fileToSaveAsXML)
        {
            // Purpose: Write the DataTable to an XML file
            bool returnValue = false;
            string tempFile;

            try
            {
                if (fileToSaveAsXML.Length > 0)
                {
                    tempFile = fileToSaveAsXML;

                    // Spins with an empty body and no delay until FileIsOpen says the existing
                    // file can be read, so a file held open elsewhere blocks this call until it is
                    // released.
                    while (FileIsOpen(tempFile))
                    {
                    }
                    dtTable.WriteXml(tempFile);

                    returnValue = File.Exists(tempFile);
                }
            }
            catch (Exception ex)
            {
                returnValue = false;

                gLogs.WriteErrorLog("WriteDataTableToXML:\r\n(FILE: " + fileToSaveAsXML + ")\r\n" + ex.Message, ex.ToString(), true);
            }
            finally
            {
            }
            return returnValue;
        }
        /// <summary>
        /// Treats a file as open when reading its whole text throws for any reason. A missing file
        /// counts as not open, and the text that was read is discarded.
        /// </summary>
        static bool FileIsOpen(string filePath)
        {
            bool returnValue =
            false;

            //  will raise an exception if the file is open
            try
            {
                if (File.Exists(filePath))
                {
                    var tmpFileContents = File.ReadAllText(filePath);
                }
            }
            catch
            {
                returnValue =
                true;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns true only when the file exists, holds a table named tableName, and that table
        /// has at least one row. Otherwise it returns false, with dtTable left either emptied or
        /// null.
        /// </summary>
        internal static bool ReadDataSetFromXML(ref DataTable dtTable, string XMLFilename, string tableName)
        {
            // Purpose: Read the XML file into the active instance
            // NOTE: You need the Saved XML data, and the current instance DataTable will be replaced by the new Data
            bool returnValue = true;
            DataSet tblObj = new DataSet();

            try
            {
                if (dtTable != null)
                {
                    // The caller's table is emptied before the file is checked, so a missing file
                    // still leaves it with no rows and the method returns false.
                    dtTable.Clear();
                }
                else { }

                // A path ending in a backslash is treated as a folder, and the file name is built
                // from the table name. For example, Data\ with table Orders becomes
                // Data\Orders.xml.
                if (XMLFilename.EndsWith(@"\"))
                {
                    XMLFilename += tableName + ".xml";
                }
                else { }

                if (File.Exists(XMLFilename))
                {
                    tblObj.ReadXml(XMLFilename);

                    if (tblObj != null)
                    {
                        // DataSet.Tables returns null for a name it does not hold, so such a file
                        // sets dtTable to null and the result is false. On a match, the caller's
                        // reference now points at the loaded table instead of the one it passed
                        // in.
                        dtTable = tblObj.Tables[tableName];
                    }
                    else { }
                }
                else { }

                if (dtTable == null)
                {
                    returnValue = false;
                }
                else
                {
                    if (dtTable.Rows.Count == 0)
                    {
                        returnValue = false;
                    }
                }
            }
            catch (Exception ex)
            {
                returnValue = false;

                gLogs.WriteErrorLog("ReadDataSetFromXML:\r\n(FILE: " + XMLFilename + ")\r\n" + ex.Message, ex.ToString(), true);
            }
            finally
            {
                tblObj = null;
            }
            return returnValue;
        }
        internal static void CloseDataSource()
        {
            try
            {
            }
            finally
            {
            }
        }
        /// <summary>
        /// The two lists are matched by position. For example, KeyID|Amount with VARCHAR|NUMERIC
        /// gives a String column KeyID and a Double column Amount. Empty names are skipped. If the
        /// type list is shorter than the name list, the indexing throws, the error is logged, and
        /// null is returned instead of a partial table.
        /// </summary>
        internal static DataTable TableCreateEmpty(string tableName, string fldNames, string fldTypes)
        {
            // Purpose: Create an empty table with the given fields
            DataTable returnValue = new DataTable();
            DataColumn tblCol = null;
            string[] fldNamesArray = fldNames.Split('|');
            string[] fldTypesArray = fldTypes.Split('|');
            string f;
            int i;
            try
            {
                returnValue.TableName = tableName;

                int max = (fldNamesArray.GetUpperBound(0));
                for (i = 0; i <= max; i++)
                {
                    if (fldNamesArray[i].Length > 0)
                    {
                        f = TranslateDataTypeToDotNetSystemType(fldTypesArray[i]);
                        tblCol = new DataColumn(fldNamesArray[i], System.Type.GetType(f));
                        // INT and NUMERIC columns default to 0, VARCHAR columns to an empty
                        // string, and every other type word to DBNull.
                        switch (fldTypesArray[i].ToUpper())
                        {
                            case "INT":
                                tblCol.DefaultValue = 0;
                                break;
                            case "NUMERIC":
                                tblCol.DefaultValue = 0;
                                break;
                            case "VARCHAR":
                                tblCol.DefaultValue = "";
                                break;
                            default:
                                tblCol.DefaultValue = DBNull.Value;
                                break;
                        }
                        returnValue.Columns.Add(tblCol);
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("TableCreateEmpty:\r\n(TBL: " + tableName + ")\r\n" + ex.Message, ex.ToString(), true);
                returnValue = null;
            }
            finally
            {
                fldNamesArray = null;
                fldTypesArray = null;
            }
            return returnValue;
        }
        /// <summary>
        /// The match ignores case. Any word not listed, including an empty one, maps to
        /// System.Byte[]. A null input throws on ToUpper, is logged, and is returned as null.
        /// </summary>
        private static string TranslateDataTypeToDotNetSystemType(string sqlFieldType)
        {
            // Purpose: Translate the SQL field type to a .NET system type name
            string returnValue = "";
            try
            {
                switch (sqlFieldType.ToUpper())
                {
                    case "INT":
                        returnValue = "System.Int32";
                        break;
                    case "NUMERIC":
                        returnValue = "System.Double";
                        break;
                    case "VARCHAR":
                        returnValue = "System.String";
                        break;
                    case "DATETIME":
                    case "DATE":
                        returnValue = "System.DateTime";
                        break;
                    case "IMAGE":
                        returnValue = "System.Byte[]";
                        break;
                    default:
                        returnValue = "System.Byte[]";
                        break;
                }
            }
            catch (Exception ex)
            {
                returnValue = sqlFieldType;

                gLogs.WriteErrorLog("TranslateDataTypeToDotNetSystemType:\r\n(FLD: " + sqlFieldType + ")\r\n" + ex.Message, ex.ToString(), true);
            }
            return returnValue;
        }
    }
}
