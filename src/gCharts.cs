/*
 * Shows a DataTable as a chart in its own window and handles the chart control's requests to
 * print, save an image or log an error. ShowChart closes any open chart window and fills a
 * bracketed column name in the title from the table's first row. It then loads a ctrlCharts
 * through LoadChartControl and hosts it in a new Form placed by gForms.LocateMe. The static
 * _dlgChart and _charts properties hold the one current window and control, and their setters move
 * event subscriptions from the old instance to the new one. Closing the form saves its position
 * and disposes the control.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BaseCode6.My;

namespace BaseCode6
{
    sealed class gCharts
    {

        internal static string ChartProjectSystemKey = "CHTS";

        /// <summary>
        /// Used both as the chart form's Name and as the control's ChartTableName.
        /// </summary>
        const string _chartTableName = "System_Charts";
        /// <summary>
        /// Shared by both loaders: ShowChart sets it, then passes it to LoadChartControl, which
        /// stores the same value again.
        /// </summary>
        static string _reportPromptText = "";

        // Default print width and height
        const int _defPrintWidthInches = 7;
        /// <summary>
        /// Passed as inches to ChartPrintMaxWidth and ChartPrintMaxHeight, so printed charts are
        /// held to 7 by 9.
        /// </summary>
        const int _defPrintHeightInches = 9;

        // Define default and available bar chart colors strings.
        internal static string BARCHART_COLORS_DEFAULT = "<Random Colors>";
        /// <summary>
        /// Pipe-delimited list of colour choices; the first entry matches BARCHART_COLORS_DEFAULT.
        /// </summary>
        internal static string BARCHART_COLORS = "<Random Colors>|Blue|Green|Red|Gold|Brown|Orange|Gray|Purple|Turquoise";

        static Form __dlgChart;
        /// <summary>
        /// Every assignment, including null, unhooks FormClosing from the previous form before
        /// hooking the new one, so a form never gets the handler twice.
        /// </summary>
        static Form _dlgChart
        {
            get
            {
                return __dlgChart;
            }

            // On a static property, Synchronized locks on the type, so concurrent setters cannot
            // interleave the unhook and hook steps.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A new delegate is built on each set, but delegates with the same method and
                // target compare equal, so -= still removes the one added earlier.
                var eventHandler = new FormClosingEventHandler(_dlgChart_FormClosing);

                if (__dlgChart != null)
                    __dlgChart.FormClosing -= eventHandler;
                __dlgChart = value;
                if (__dlgChart != null)
                    __dlgChart.FormClosing += eventHandler;
            }
        }

        static ctrlCharts __charts;
        /// <summary>
        /// Same swap pattern as _dlgChart, applied to the control's three request events.
        /// </summary>
        static ctrlCharts _charts
        {
            get
            {
                return __charts;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var eventHandler = new ctrlCharts._RequestPrintDataEventHandler(_chartsRequestPrintData);
                var eventHandler1 = new ctrlCharts._RequestSaveChartBitmapEventHandler(_chartsRequestSaveChartBitmap);
                var eventHandler2 = new ctrlCharts._RequestLogErrorEventHandler(_chartsRequestLogError);

                if (__charts != null)
                {
                    __charts._RequestPrintData -= eventHandler;
                    __charts._RequestSaveChartBitmap -= eventHandler1;
                    __charts._RequestLogError -= eventHandler2;
                }
                __charts = value;
                if (__charts != null)
                {
                    __charts._RequestPrintData += eventHandler;
                    __charts._RequestSaveChartBitmap += eventHandler1;
                    __charts._RequestLogError += eventHandler2;
                }
            }
        }

        // Open Dialog and show Chart control.
        internal static void ShowChart(ref DataTable dtTbl, string displayTextField, string valueField, string barColor, bool sortByGroupByFld, string chartTitle, int numDecimals, string calculationType, bool excludeEmptyValues, bool includeCountsOnLegend, bool countsExcludeZeros, bool calculateByFullTotal, string sortByValueTotal, string displayFilterText = "", string currentChartType = "", bool includePercentsAndTotal = true, string reportPrompt = "")
        { 

            // Any failure is logged and leaves the chart window unshown.
            try
            {

                // capture report prompt for later printing
                _reportPromptText = reportPrompt;

                // close any chart window that is still open.
                CloseCharting();

                // destory search object.
                if (_charts != null)
                    _charts = null;

                _charts = new ctrlCharts();

                // Example: for "Sales for [Region]" with a Region column whose first row is
                // "West", the title becomes "Sales for West". Only the first bracket pair is
                // handled.
                if (chartTitle.Contains("[") && chartTitle.Contains("]"))
                {
                    string paramValue = "";
                    string paramTitle = chartTitle.Substring((chartTitle.IndexOf("[") + 1));

                    paramTitle = paramTitle.Substring(0, paramTitle.IndexOf("]"));

                    // If the column exists but the table has no rows, Rows[0] throws and the catch
                    // below logs it.
                    if (dtTbl.Columns.Contains(paramTitle))
                        paramValue = dtTbl.Rows[0][paramTitle].ToString();

                    // A missing column or empty cell leaves the placeholder in the title as
                    // written.
                    if (paramValue.Length > 0)
                    {
                        if (Information.IsDate(paramValue))
                            paramValue = Conversions.ToDate(paramValue).ToShortDateString();

                        chartTitle = chartTitle.Replace("[" + paramTitle + "]", paramValue);
                    }
                }

                // A ref argument cannot be a property, so the control goes through a local and is
                // copied back.
                ctrlCharts argctrlChart = _charts;
                LoadChartControl(ref argctrlChart, ref dtTbl, displayTextField, valueField, barColor, chartTitle, sortByGroupByFld, calculationType, numDecimals, _reportPromptText, excludeEmptyValues, includeCountsOnLegend, countsExcludeZeros, calculateByFullTotal, sortByValueTotal, displayFilterText, currentChartType, includePercentsAndTotal);
                _charts = argctrlChart;

                // destory dialog object.
                if (_dlgChart != null)
                    _dlgChart = null;

                // The window is built in code at 900 by 600 pixels.
                _dlgChart = new Form();

                Form argdlgChart = _dlgChart;
                argdlgChart.Name = _chartTableName;
                argdlgChart.Width = 900;
                argdlgChart.Height = 600;
                argdlgChart.BackColor = System.Drawing.Color.White;
                argdlgChart.WindowState = FormWindowState.Normal;
                argdlgChart.FormBorderStyle = FormBorderStyle.Sizable;
                argdlgChart.Icon = MyProject.Forms.baseMain.Icon;
                argdlgChart.Text = chartTitle;
                argdlgChart.Controls.Add(_charts);

                ctrlCharts argctrlChart1 = _charts;
                argctrlChart1.ShowCloseButton = true;
                argctrlChart1.ShowFontDropDownList = true;
                // A non-empty requested type is set on the control again after LoadChart has run.
                if (currentChartType.Length > 0)
                    argctrlChart1.ChartType = currentChartType;
                argctrlChart1.Left = 0;
                argctrlChart1.Top = 0;
                // The control is sized 880 by 540 to leave room for borders and the caption. The
                // anchors then keep it sized with the form.
                argctrlChart1.Width = _dlgChart.Width - 20;
                argctrlChart1.Height = _dlgChart.Height - 60;
                argctrlChart1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
                argctrlChart1.Visible = true;

                Form argdlgChart1 = _dlgChart;
                // LocateMe takes the form by ref, so the result is stored back through the
                // property. If it returned a different form, the setter would re-hook FormClosing.
                gForms.LocateMe(ref argdlgChart1, false, "", false, false);
                _dlgChart = argdlgChart1;
                // Show is modeless, so the caller continues while the chart stays open.
                _dlgChart.Show();
            }
            catch (Exception sqlrw)
            {

                gLogs.WriteToLog(ref sqlrw, true);
            }

        }

        // Loads Chart Control.
        internal static void LoadChartControl(ref ctrlCharts myChart, ref DataTable dtTbl, string displayTextField, string valueField, string barColor, string chartTitle, bool sortByGroupFld, string calculationType, int numDecimals, string reportPromptText, bool excludeEmptyValues, bool includeCountsOnLegend, bool countsExcludeZeros, bool calculateByFullTotal, string sortByValueTotal, string displayFilterText = "", string chartTypeRequested = "", bool includePercentsAndTotal = true)
        {

            // The user preference picks Pie Chart only when no type is requested. An explicit
            // request always wins.
            string chartType = "Bar Chart";

            try
            {

                // get system title preference; assign to the control's chart title
                if (chartTypeRequested.Length == 0)
                {
                    if (gPrefs.PrefShowPieChart == true)
                        chartType = "Pie Chart";
                }
                else
                    chartType = chartTypeRequested;

                // capture report prompt for later printing
                _reportPromptText = reportPromptText;

                // check for an existing chart window
                if (myChart == null)
                    myChart = new ctrlCharts();

                // load chart
                ctrlCharts argctrlChart = myChart;
                argctrlChart.ChartTableName = _chartTableName;
                argctrlChart.ChartTitleField = "System_Settings_ID";
                argctrlChart.ChartSubTitleField = "SystemValue";
                argctrlChart.ChartImageField = "SystemImage";
                // The control writes chart image files here. Those paths come back through
                // ChartSaveChartBitmap.
                argctrlChart.TempDirectory = gFiles.GetTempDirectory();
                argctrlChart.ChartPrintMaxWidth = _defPrintWidthInches;
                argctrlChart.ChartPrintMaxHeight = _defPrintHeightInches;
                argctrlChart.LoadChart(ref dtTbl, displayTextField, valueField, barColor, sortByGroupFld, numDecimals, chartTitle, calculationType, excludeEmptyValues, includeCountsOnLegend, countsExcludeZeros, calculateByFullTotal, sortByValueTotal, chartType, displayFilterText, includePercentsAndTotal);

            }

            catch (Exception sqlrw)
            {
                gLogs.WriteToLog(ref sqlrw, true);
            }


        }

        // Close the Chart dialog.
        internal static void CloseCharting()
        {

            // Errors while closing are swallowed, so ShowChart can still build the new window.
            try
            {
                if (_dlgChart != null)
                {
                    // Close raises FormClosing while _dlgChart still refers to this form. The
                    // handler therefore saves its position and disposes the control before the
                    // field is cleared.
                    _dlgChart.Close();
                    _dlgChart = null;
                }
            }

            catch { }

        }

        /// <summary>
        /// The form position is saved before the control is removed, and any failure is ignored so
        /// closing always proceeds.
        /// </summary>
        private static void _dlgChart_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // save form position
                Form argdlgChart = _dlgChart;
                gForms.LocateMeSave(ref argdlgChart, "");
                _dlgChart = argdlgChart;

                if (_charts != null)
                {
                    // clear the print menu
                    _charts.ClearPrintMenu();

                    // The control is detached from the form before it is disposed, and the
                    // property is nulled to unhook its events.
                    _dlgChart.Controls.Remove(_charts);
                    _charts.Dispose();
                    _charts = null;

                }

            }

            catch { }

        }

        /// <summary>
        /// These three handlers only forward the control's events to the internal methods below.
        /// </summary>
        private static void _chartsRequestPrintData(ref DataTable chartTable, string reportTitle, string reportName)
        {
            ChartPrintData(ref chartTable, reportTitle, reportName);
        }

        private static void _chartsRequestSaveChartBitmap(string filePath)
        {
            ChartSaveChartBitmap(filePath);
        }

        private static void _chartsRequestLogError(string sourceAction, string errorMessage)
        {
            ChartLogError(sourceAction, errorMessage);
        }

        // Run chart data to one of system report...
        internal static void ChartPrintData(ref DataTable chartTable, string reportTitle, string reportName)
        {
            try
            {
                // A null table is ignored, and nothing is printed.
                if (chartTable != null)
                {
                    gBase.RunSystemReport(ref chartTable, reportName, reportTitle, true, true);
                }
            }

            catch (Exception sqlrw)
            {

                gLogs.WriteToLog(ref sqlrw, true);
            }

        }

        internal static void ChartSaveChartBitmap(string filePath)
        {
            try
            {
                // An empty path or a missing source file ends the method without prompting.
                if (filePath.Length <= 0)
                    return;

                // Does the bitmap file exist?
                if (!System.IO.File.Exists(filePath))
                    return;

                // An empty result from the dialog skips the copy.
                string saveFilePath = gDialogs.ShowSaveDialog("Save Chart As...", ".bmp", "", "", true);

                if (saveFilePath.Length > 0)
                {
                    // File.Copy without overwrite throws if the destination exists, so an existing
                    // target is deleted first.
                    if (System.IO.File.Exists(saveFilePath) == true)
                        System.IO.File.Delete(saveFilePath);

                    System.IO.File.Copy(filePath, saveFilePath);

                    // The temporary source is deleted only once the copy is confirmed on disk, and
                    // the beep signals success.
                    if (System.IO.File.Exists(saveFilePath) == true)
                    {
                        System.IO.File.Delete(filePath);
                        Interaction.Beep();
                    }
                }
            }

            catch (Exception sqlrw)
            {

                gLogs.WriteToLog(ref sqlrw, true);
            }

        }

        internal static void ChartLogError(string sourceAction, string errorMessage)
        {
            // Stays false for any action not listed in the switch, including a null action, which
            // is compared as "".
            bool hasErrors = false;

            try
            {
                // identify actions so we can route them to the appropriate Log file
                switch (sourceAction ?? "")
                {
                    case "Print Chart":
                        {
                            hasErrors = true;
                            break;
                        }

                    case "Load Chart":
                        {
                            hasErrors = true;
                            break;
                        }

                    case "Resize Image":
                        {
                            hasErrors = true;
                            break;
                        }

                    case "Create Image":
                        {
                            hasErrors = true;
                            break;
                        }

                    case "Create Image File":
                        {
                            hasErrors = true;
                            break;
                        }

                    case "Save Image":
                        {
                            hasErrors = true;
                            break;
                        }

                    case "Copy Image To Clipboard":
                        {
                            hasErrors = true;
                            break;
                        }
                }

                // Every error is written whether or not its action matched, with the flag passed
                // as the string "True" or "False".
                gLogs.WriteErrorLog(errorMessage, Conversions.ToString(hasErrors));

            }

            catch (Exception sqlrw)
            {

                gLogs.WriteToLog(ref sqlrw, true);
            }

        }

    }

}
