using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// Label printing from the Print dialog's Labels tab: fills the label template once per row,
    /// lays the labels out on the chosen sheet and hands them to cPrintLabels to preview or print.
    /// </summary>
    internal static class gPrintLabels
    {
        /// <summary>A field value as it reads on a label or in the template preview.</summary>
        internal static string FormatValueForReplacement(string fldValue, string fieldType)
        {
            return gText.FormatValueForReplacement(fldValue, fieldType);
        }

        /// <summary>
        /// labelTemplate holds the label lines (CR LF between them) with [Field_Name] tokens.
        /// firstLabelIndex is the 1-based position of the first label on the sheet; copies is the
        /// number of copies of each label; uniqueOnly drops a label whose text is already on the run.
        /// </summary>
        internal static void RunLabelPrinter(ref DataTable lblTbl, ref DataRow curRow, string tableName, string labelType, string labelTemplate, Font labelFont, int foreColorArgb,
                                             int firstLabelIndex, bool curRecordOnly, bool uniqueOnly, int copies, bool showPreview, string fldNames, string fldTypes, bool showMessages)
        {
            DataGridView grid = new DataGridView();
            ArrayList labels = new ArrayList();
            string[] flds = fldNames.Split('|');
            string[] typs = fldTypes.Split('|');
            int cols = 3, rows = 10;
            double width = 2.625, height = 1.0, top = 0.5, side = 0.1875;

            try
            {
                if (lblTbl == null)
                    return;

                // The sheets of the label types the dialog offers.
                switch (labelType.ToLower())
                {
                    case "return address":
                        cols = 4; rows = 20; width = 1.75; height = 0.5; side = 0.3;
                        break;
                    case "shipping (10)":
                        cols = 2; rows = 5; width = 4.0; height = 2.0; side = 0.15625;
                        break;
                    case "shipping (6)":
                        cols = 2; rows = 3; width = 4.0; height = 3.333; side = 0.15625;
                        break;
                    case "price tags":
                        cols = 5; rows = 10; width = 1.5; height = 1.0; side = 0.5;
                        break;
                }

                // The label text of each row, as the dialog's template preview builds it.
                foreach (DataRow dRow in lblTbl.Rows)
                {
                    string text = labelTemplate;
                    for (int i = 0; i < flds.Length; i++)
                    {
                        if (flds[i].Length == 0 || !lblTbl.Columns.Contains(flds[i]))
                            continue;
                        string value = dRow[flds[i]].ToString();
                        if (value.Length > 0 && i < typs.Length)
                            value = FormatValueForReplacement(value, typs[i]);
                        text = text.Replace("[" + flds[i] + "]", value);
                    }
                    text = text.Replace("\r\n\r\n", "\r\n").TrimEnd('\r', '\n');
                    if (uniqueOnly && labels.Contains(text))
                        continue;
                    for (int c = 0; c < Math.Max(copies, 1); c++)
                        labels.Add(text);
                }

                if (labels.Count == 0)
                {
                    if (showMessages)
                        MessageBox.Show("There are no labels to print.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Sheet positions before the first label stay blank.
                for (int i = 1; i < firstLabelIndex; i++)
                    labels.Insert(0, "");

                grid.AllowUserToAddRows = false;
                grid.ColumnCount = cols;
                for (int i = 0; i < labels.Count; i += cols)
                {
                    int r = grid.Rows.Add();
                    for (int c = 0; c < cols && i + c < labels.Count; c++)
                        grid.Rows[r].Cells[c].Value = labels[i + c];
                }

                cPrintLabels prt = new cPrintLabels(grid);
                prt.DocumentName = tableName.Replace("_", " ") + " Labels";
                prt.LabelColumns = cols;
                prt.LabelRows = rows;
                prt.LabelWidth = width;
                prt.LabelHeight = height;
                prt.MarginTopInches = top;
                prt.MarginBtmInches = top;
                prt.MarginLeftInches = side;
                prt.MarginRightInches = side;
                if (labelFont != null)
                    prt.GridFont = labelFont;
                prt.FontColor = Color.FromArgb(foreColorArgb);

                if (showPreview)
                    prt.PrintPreview();
                else
                    prt.Print();
                prt.Dispose();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                grid.Dispose();
                labels.Clear();
            }
        }
    }
}
