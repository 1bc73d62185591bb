/*
 * Draws a horizontal bar chart from a DataTable by building Label controls inside Panel1, one row
 * per distinct value of a display column, with bar length set by an aggregate (COUNT, SUM, AVG and
 * so on) of a value column. LoadChart stores the settings, aggregates each group through
 * DataTable.Compute, measures the legend width, optionally sorts and trims to a top-N list, and
 * passes parallel text and number lists to CreateBarChart. CreateBarChart creates the labels, and
 * RefreshBars turns each bar's stored amount into a pixel width around a zero line, sharing the
 * range, total and layout fields. Resize reruns RefreshBars once loaded.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace BaseCode6
{

	    /// <summary>
	    /// Designer-built user control whose Panel1 holds every chart label; AutoScroll with a
	    /// 10-pixel margin lets the control scroll when the panel grows taller than the control.
	    /// </summary>
	    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    internal class ctrlChartBar : System.Windows.Forms.UserControl
    {
        //UserControl overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The designer container is released only on an explicit dispose; child controls
                // such as Panel1 and its labels are released by base.Dispose.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // Runs in finally so the base control is disposed even if releasing the container
                // throws.
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.Panel1 = new System.Windows.Forms.Panel();
        this.SuspendLayout();
        //
        //Panel1
        //
        this.Panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.Panel1.BackColor = System.Drawing.Color.White;
        this.Panel1.ForeColor = System.Drawing.Color.Black;
        this.Panel1.Location = new System.Drawing.Point(5, 3);
        this.Panel1.Name = "Panel1";
        this.Panel1.Size = new System.Drawing.Size(402, 304);
        this.Panel1.TabIndex = 1;
        //
        //ctrlChartBar
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.AutoScrollMargin = new System.Drawing.Size(10, 10);
        this.Controls.Add(this.Panel1);
        this.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
        this.Name = "ctrlChartBar";
        this.Size = new System.Drawing.Size(415, 321);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// AccessedThroughProperty ties this backing field to the Panel1 property used everywhere else
    /// in the class.
    /// </summary>
    [System.Runtime.CompilerServices.AccessedThroughProperty("Panel1")]
    private System.Windows.Forms.Panel _Panel1;

    internal virtual System.Windows.Forms.Panel Panel1
    {
        get
        {
            return _Panel1;
        }

        // Synchronized makes the setter lock on the control instance, so concurrent assignments of
        // the panel are serialized.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            _Panel1 = value;
        }
    }
    // Event declarations
        internal delegate void _RequestLogErrorEventHandler(string title, string errorMsg);

        /// <summary>
        /// Backing delegate for _RequestLogError; raised with a title naming the failing step (Load
        /// Chart, Clear Chart, Refresh Chart, Resize Chart) and the exception's message followed by
        /// its full text.
        /// </summary>
        private _RequestLogErrorEventHandler _RequestLogErrorEvent;

        internal event _RequestLogErrorEventHandler _RequestLogError
        {
            // Lock-free subscribe: combine the new handler with a snapshot and publish it with
            // CompareExchange, retrying if another thread replaced the delegate in between so no
            // subscription is lost.
            add
            {
                _RequestLogErrorEventHandler handler = _RequestLogErrorEvent;
                _RequestLogErrorEventHandler handler2;
                do
                {
                    handler2 = handler;
                    _RequestLogErrorEventHandler handler3 = (_RequestLogErrorEventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange(ref _RequestLogErrorEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            // Mirror of add: removes the handler from a snapshot and retries until the swap
            // succeeds against an unchanged field.
            remove
            {
                _RequestLogErrorEventHandler handler = _RequestLogErrorEvent;
                _RequestLogErrorEventHandler handler2;
                do
                {
                    handler2 = handler;
                    _RequestLogErrorEventHandler handler3 = (_RequestLogErrorEventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange(ref _RequestLogErrorEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }

        internal delegate void _RequestDoubleClickEventHandler();

        /// <summary>
        /// Backing delegate for _RequestDoubleClick; DoubleClickChart raises it from every text,
        /// bar, value and total label.
        /// </summary>
        private _RequestDoubleClickEventHandler _RequestDoubleClickEvent;

        internal event _RequestDoubleClickEventHandler _RequestDoubleClick
        {
            // Same compare-and-swap retry loop as the log-error event.
            add
            {
                _RequestDoubleClickEventHandler handler = _RequestDoubleClickEvent;
                _RequestDoubleClickEventHandler handler2;
                do
                {
                    handler2 = handler;
                    _RequestDoubleClickEventHandler handler3 = (_RequestDoubleClickEventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange(ref _RequestDoubleClickEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            remove
            {
                _RequestDoubleClickEventHandler handler = _RequestDoubleClickEvent;
                _RequestDoubleClickEventHandler handler2;
                do
                {
                    handler2 = handler;
                    _RequestDoubleClickEventHandler handler3 = (_RequestDoubleClickEventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange(ref _RequestDoubleClickEvent, handler3, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }
        /// <summary>
        /// Seeds every setting with defaults before InitializeComponent creates Panel1; the Resize
        /// handler is attached first but does nothing until LoadChart sets _isLoaded.
        /// </summary>
        public ctrlChartBar()
        {
            Resize += ctrlChartBar_Resize;
            _random = new Random();
            _isLoaded = false;
            _isClearing = false;
            _isUpdating = false;
            _thisTbl = null;
            _tempDirectory = "";

            _updateColors = false;
            _maxBarValue = 0.0d;
            _minBarValue = 0.0d;
            _totalValueActual = 0.0d;
            _totalCount = 0L;

            // Pixel margins for the first text label; _barLeft and _barCenter are recomputed on
            // each load and refresh.
            _defaultLeft = 9;
            _defaultTop = 12;
            _barLeft = 0;
            _barCenter = 0;

            _includePercentsAndTotal = true;
            _includeCountsOnLegend = true;
            _countsExcludeZeros = true;
            _calculateByFullTotal = true;
            _sortByValueTotal = "";
            _chartColor = "";
            _outlineBars = false;

            _displayTextField = "";
            _valueField = "";
            _chartTitle = "";
            _numDecimals = 0;
            _sortByDisplayField = true;
            _calculationType = "";
            _fontSize = "MEDIUM";
            _excludeEmptyValues = false;
            // Placeholder shown for groups whose display value is blank; CreateBarChart also
            // searches label text for it to decide which bars to hide.
            _emptyValue = "<Empty Value>";
            InitializeComponent();
        }
        #region Public Methods 

        /// <summary>
        /// Rebuilds the chart. Groups thisTable by displayTextField (brackets allowed, e.g.
        /// [Region]), aggregates valueField per group with calculationType, and fills three
        /// index-aligned lists: textVals (labels), numVals (aggregates) and numCounts (row counts).
        /// sortByValueTotal is a sort direction optionally followed by ' - TOP n'; barColorPref is
        /// a colour name, where a trailing '*' turns on bar outlines. The table is only read and
        /// copied here.
        /// </summary>
        internal void LoadChart(ref DataTable thisTable, string displayTextField, string valueField,
            bool sortByGroupFld, int numDecimals, string chartTitle, string calculationType,
            bool excludeEmptyValues, bool includeCountsOnLegend, bool countsExcludeZeros, bool calculateByFullTotal, string sortByValueTotal,
            string fontSize, bool includePercentsAndTotal = true, string barColorPref = "")
        {
            var textVals = new ArrayList();
            var numVals = new ArrayList();
            var numCounts = new ArrayList();
            // True for any aggregate other than COUNT; only then are per-group row counts computed
            // for the legend and totals, since for COUNT the value itself is already the count.
            bool noTotalCountAllowed = true;
            int i = 0;

            try
            {
                // Keeps the Resize handler from refreshing while the controls are torn down and
                // rebuilt.
                _isUpdating = true;

                _thisTbl = thisTable.Copy();
                _displayTextField = displayTextField;
                _valueField = valueField;
                _numDecimals = numDecimals;
                _chartTitle = chartTitle;
                _sortByDisplayField = sortByGroupFld;
                _excludeEmptyValues = excludeEmptyValues;
                _calculationType = calculationType;
                _totalValueActual = 0;
                _totalCount = 0;
                _fontSize = fontSize.ToUpper();

                _includePercentsAndTotal = includePercentsAndTotal;
                _includeCountsOnLegend = includeCountsOnLegend;
                _countsExcludeZeros = countsExcludeZeros;
                _calculateByFullTotal = calculateByFullTotal;
                _sortByValueTotal = sortByValueTotal;

                // A trailing '*' means outlined bars: 'Green*' sets _outlineBars and leaves
                // 'Green' as the name GetChartBarColor looks up.
                if (barColorPref.Length > 0)
                {
                    if (barColorPref.EndsWith("*"))
                    {
                        _outlineBars = true;
                        barColorPref = barColorPref.TrimEnd('*');
                    }
                    _chartColor = barColorPref;
                }
                else
                {
                    _chartColor = gCharts.BARCHART_COLORS_DEFAULT;
                }

                // Normalizes names such as 'Medium Font' to 'MEDIUM', the keys CreateBarChart uses
                // to pick bar spacing.
                _fontSize = _fontSize.Replace("FONT", "").Trim();

                // An empty aggregate name defaults to COUNT, so the Compute expression below is
                // always well formed, e.g. COUNT([Amount]).
                if (_calculationType.Length == 0)
                {
                    _calculationType = "COUNT";
                }

                _maxBarValue = 0.0d;
                _minBarValue = 0.0d;
                _barCenter = 0;

                // Tests the argument rather than the defaulted field, ignoring case, so 'count' is
                // treated as COUNT here while an empty string is not.
                noTotalCountAllowed = calculationType.ToUpper() != "COUNT";

                BackColor = Color.Transparent;

                // Clearing also zeroes _minBarValue, _maxBarValue, _barLeft and _barCenter, so
                // range and layout values start fresh for this load.
                ClearInterface();

                if (thisTable is object)
                {
                    var t1Copy = thisTable;
                    // Brackets are stripped for direct row indexing, while the bracketed form is
                    // kept for the Compute expressions, where it quotes names containing spaces.
                    string fld = displayTextField.TrimStart('[');
                    fld = fld.TrimEnd(']');

                    int loopTo = t1Copy.Rows.Count - 1;
                    // Collects distinct display values in first-seen order, each with zero
                    // placeholders in numVals and numCounts so the three lists stay index-aligned;
                    // a DBNull value becomes an empty string here.
                    for (i = 0; i <= loopTo; i++)
                    {
                        var thisVal = t1Copy.Rows[i][fld].ToString();
                        if (!textVals.Contains(thisVal))
                        {
                            textVals.Add(thisVal);
                            numVals.Add(0);
                            numCounts.Add(0);
                        }
                    }

                    // Now - since that showed the distinct values that we want - loop through each instance of that value 
                    // and get the total, then we can follow the 'Sort List Alpha' option
                    // any empty value items will be called '<Empty Value>'

                    if (_sortByDisplayField) // sort list alpha
                    {
                        // Alphabetical order of the distinct values; aggregates are computed after
                        // sorting, so numVals lines up with the sorted labels.
                        textVals.Sort();
                    }

                    int loopTo1 = textVals.Count - 1;
                    for (i = 0; i <= loopTo1; i++)
                    {
                        string displayText = textVals[i].ToString();
                        // Row filter for one group with single quotes doubled, so O'Brien becomes
                        // [Name] = 'O''Brien'.
                        string sSQLCap = displayTextField + " = '" + displayText.Replace("'", "''") + "'";
                        // Aggregates the value column over the group, e.g. SUM([Amount]) with that
                        // filter; Compute returns DBNull when nothing qualifies, which is mapped
                        // to zero below.
                        var thValue = thisTable.Compute(_calculationType + "(" + valueField + ")", sSQLCap);
                        if (thValue is object)
                        {
                            if (thValue == DBNull.Value)
                                thValue = 0;
                            numVals[i] = Conversions.ToDouble(thValue);

                            if (noTotalCountAllowed)
                            {
							// get the count of actual rows included in this group 
							if (_excludeEmptyValues && Conversions.ToDouble(thValue) == 0.0d)
                                {
                                    // Blank text marks a zero-valued group; CreateBarChart later
                                    // drops zero bars whose label is only the empty placeholder.
                                    textVals[i] = "";
                                }
                                // this will be either 0 items in group (exclude any 0 values) or a count of all with that as displaylabel
                                if (_countsExcludeZeros)
                                {
                                    // Counting then skips rows whose value is zero, e.g. a group
                                    // with row values 5, 0 and 3 reports [2] instead of [3].
                                    sSQLCap = sSQLCap + " AND " + valueField + " <> 0";
                                }
                                // Row count for the group; the result feeds both the legend suffix
                                // and _totalCount.
                                var theCount = thisTable.Compute("COUNT(" + displayTextField + ')', sSQLCap);
                                if (theCount is object)
                                {
                                    if (Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(theCount)))
                                    {
                                        numCounts[i] = Conversions.ToLong(theCount);
                                    }
                                }
                                else
                                {
                                    numCounts[i] = Conversions.ToLong(thValue);
                                }
                            }

                            // Because both bounds start at zero, _minBarValue stays at or below 0
                            // and _maxBarValue at or above 0; RefreshBars uses their absolute sum
                            // as the full range spanning the zero line.
                            if (Conversions.ToDouble(thValue) > _maxBarValue)
                                _maxBarValue = Conversions.ToDouble(thValue);
                            if (Conversions.ToDouble(thValue) < _minBarValue)
                                _minBarValue = Conversions.ToDouble(thValue);
                            _totalValueActual += Conversions.ToDouble(thValue);
                            // For COUNT the numCounts entries stay 0, so _totalCount only
                            // accumulates for other aggregates.
                            _totalCount += Conversions.ToLong(numCounts[i]);
                        }
                    }

                    int maxPercLabel = 0;
                    if (_includePercentsAndTotal)
                    {
                        // Width of the longest possible percentage text, added to every legend
                        // width when percentages are on, which widens the gap before the bars.
                        maxPercLabel = TextRenderer.MeasureText(" (100.0%)", Panel1.Font).Width;
                    }
                    if (textVals.Count > 0)
                    {
                        // Get the value string sizes & find out how wide we need the labels
                        int loopTo2 = textVals.Count - 1;
                        for (i = 0; i <= loopTo2; i++)
                        {
                            string valTxt = textVals[i].ToString();
                            // Blank groups are measured as the placeholder text, since that is
                            // what will be displayed.
                            if (valTxt.Length == 0)
                            {
                                valTxt = _emptyValue;
                            }
                            if (noTotalCountAllowed && _includeCountsOnLegend)
                            {
                                // Appends the row count, e.g. 'East [12]', and stores it back so
                                // the legend, the sort table and the bar chart all use the
                                // suffixed text.
                                textVals[i] = valTxt + " [" + Strings.FormatNumber(numCounts[i], 0) + "]";
                                valTxt = (string)textVals[i];
                            }

                            int textSize = TextRenderer.MeasureText(valTxt, Panel1.Font).Width;
                            // Legend width plus left margin, 4 pixels and the percentage
                            // allowance; _barLeft keeps the largest, e.g. 120 + 9 + 4 + 60 = 193,
                            // and gains 4 more after the loop.
                            textSize = textSize + _defaultLeft + 4 + maxPercLabel;
                            if (textSize > _barLeft)
                            {
                                _barLeft = textSize;
                            }
                        }

                        _barLeft = _barLeft + 4;

                        // Value ordering: a temporary table holds the three lists together so one
                        // DataView sort reorders all of them consistently.
                        if (_sortByValueTotal.Length > 0)
                        {
                            // now we're going to order the bars from most to least (biggest to smallest)
                            // we use a separate temp table to sort and create a date view
                            string colList = "numValue|textValue|countValue";
                            string colType = "NUMERIC|VARCHAR|BIGINT";
                            // These column names are the ones the sort string and the copy-back
                            // loop read.
                            var dt = mData.CreateEmptyTable(ref colList, ref colType, "Chart", false);
                            if (dt is object)
                            {
                                int loopTo3 = textVals.Count - 1;
                                for (i = 0; i <= loopTo3; i++)
                                {
                                    var aRow = dt.NewRow();
                                    aRow["numValue"] = Conversions.ToDouble(numVals[i]);
                                    aRow["textValue"] = RuntimeHelpers.GetObjectValue(textVals[i]);
                                    aRow["countValue"] = Conversions.ToLong(numCounts[i]);
                                    dt.Rows.Add(aRow);
                                }

                                int takeFirstXRows = 0;
                                string sSort;
                                sSort = _sortByValueTotal;
                                // A value such as 'DESC - TOP 10' splits into the sort direction
                                // 'DESC' and takeFirstXRows = 10, read from the text after the
                                // last space.
                                if (sSort.Contains(" - TOP"))
                                {
                                    sSort = _sortByValueTotal.Substring(0, _sortByValueTotal.IndexOf(" - ")).Trim();
                                    takeFirstXRows = Conversions.ToInteger(_sortByValueTotal.Substring(_sortByValueTotal.LastIndexOf(" ")));
                                }

                                var dv = dt.DefaultView;
                                string ss;
                                ss = "numValue " + sSort;
                                // Ties on value fall back to alphabetical order when alphabetical
                                // sorting was requested.
                                if (_sortByDisplayField)
                                {
                                    ss = ss + ", textValue ASC";
                                }

                                dv.Sort = ss;

                                // ToTable materializes the rows in the view's sort order so they
                                // can be read back by index.
                                var newTbl = dv.ToTable();

                                // The lists are refilled from the sorted table, keeping the three
                                // indices aligned; with a TOP limit the loop stops once that many
                                // rows are copied.
                                textVals.Clear();
                                numVals.Clear();
                                numCounts.Clear();

                                int loopTo4 = newTbl.Rows.Count - 1;
                                for (i = 0; i <= loopTo4; i++)
                                {
                                    textVals.Add(newTbl.Rows[i]["textValue"].ToString());
                                    numVals.Add(Conversions.ToDouble(newTbl.Rows[i]["numValue"]));
                                    numCounts.Add(Conversions.ToLong(newTbl.Rows[i]["countValue"]));
                                    if (takeFirstXRows > 0 && textVals.Count == takeFirstXRows)
                                        break;
                                }

                                if (takeFirstXRows > 0) // we only took "TOP XX" of the list so reset the max/min & total values
                                {
                                    // When totals follow only the shown bars, range, total and
                                    // count are recomputed from the kept rows so percentages refer
                                    // to the visible bars, e.g. keeping groups worth 50, 30 and 10
                                    // out of 100 makes the total 90.
                                    if (!_calculateByFullTotal)
                                    {
                                        _maxBarValue = 0.0d;
                                        _minBarValue = 0.0d;
                                        _totalValueActual = 0.0d;
                                        _totalCount = 0L;
                                        int loopTo5 = numVals.Count - 1;
                                        for (i = 0; i <= loopTo5; i++)
                                        {
                                            if (Conversions.ToDouble(numVals[i]) > _maxBarValue)
                                                _maxBarValue = Conversions.ToDouble(numVals[i]);
                                            if (Conversions.ToDouble(numVals[i]) < _minBarValue)
                                                _minBarValue = Conversions.ToDouble(numVals[i]);
                                            _totalValueActual += Conversions.ToDouble(numVals[i]);
                                            _totalCount += Conversions.ToLong(numCounts[i]);
                                        }
                                    }
                                    else  // we need to add the other items to a new "OTHER" bar segment 
                                    {
                                        // Otherwise the full-data totals stay and the skipped rows
                                        // are summed into one extra bar, e.g. TOP 10 of 14 groups
                                        // folds rows 10 to 13 into '<All Others> [n]'; when the
                                        // limit covers every row this bar gets amount 0 and count
                                        // 0.
                                        int otherCount = 0;
                                        double otherAmount = 0.0d;
                                        int loopTo6 = newTbl.Rows.Count - 1;
                                        for (i = takeFirstXRows; i <= loopTo6; i++)
                                        {
                                            otherAmount = otherAmount + Conversions.ToDouble(newTbl.Rows[i]["numValue"]);
                                            otherCount = (int)(otherCount + Conversions.ToLong(newTbl.Rows[i]["countValue"]));
                                        }
                                        textVals.Add("<All Others> [" + Strings.FormatNumber(otherCount, 0) + "]");
                                        numVals.Add(otherAmount);
                                        numCounts.Add(otherCount);
                                        // Only the range is widened for the extra bar; its amount
                                        // is already included in _totalValueActual from the first
                                        // pass.
                                        if (otherAmount > _maxBarValue)
                                            _maxBarValue = otherAmount;
                                        if (otherAmount < _minBarValue)
                                            _minBarValue = otherAmount;
                                    }
                                }
                                newTbl = null;
                            }
                        }
                        // Builds the labels from the final lists; it must run before the finally
                        // block clears them.
                        CreateBarChart(ref textVals, numVals);
                    }
                    // Set even when the table has no rows, which lets later resizes call
                    // RefreshBars.
                    _isLoaded = true;
                    t1Copy = null;
                }
                _isUpdating = false;
                return;
            }
            catch (Exception ex)
            {
                // Errors are reported to subscribers instead of propagating to the caller.
                _RequestLogErrorEvent?.Invoke("Load Chart", ex.Message + "\r\n" + ex.ToString());
                return;
            }
            finally
            {
                // The lists are only working storage; the chart now lives in the labels' Text and
                // Tag values.
                textVals.Clear();
                numVals.Clear();
                numCounts.Clear();
            }

        }

        /// <summary>
        /// Renders Panel1 into a new bitmap addHeight pixels taller than the panel, drawing the
        /// panel below a band of that height that is left unpainted at the top; returns null if
        /// drawing fails, and the caller owns the bitmap.
        /// </summary>
        internal Bitmap CreateBitmapFromPanel(int addHeight = 0)
        {
            Bitmap dBMap = new Bitmap(Panel1.Width, Panel1.Height + addHeight);
            try
            {
                Panel1.DrawToBitmap(dBMap, new Rectangle(0, addHeight, Panel1.Width, Panel1.Height));  // draw everything in the picture box
            }
            catch (Exception ex)
            {
                dBMap = null;
            }
            return dBMap;
        }

        #endregion

        #region Interface Actions
        /// <summary>
        /// Shared DoubleClick handler for every chart label; forwards to _RequestDoubleClick
        /// subscribers with no arguments.
        /// </summary>
        private void DoubleClickChart(object sender, EventArgs e)
        {
            _RequestDoubleClickEvent?.Invoke();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Copy of the last loaded table, assigned by LoadChart.
        /// </summary>
        private DataTable _thisTbl;
        /// <summary>
        /// Removes and disposes all chart labels through ClearInterface.
        /// </summary>
        internal void CloseControl()
        {
            ClearInterface();
        }

        private Color RandomRGBColor()
        {
            // Used for colour names that GetChartBarColor does not list; Random.Next's upper bound
            // is exclusive, so each channel ranges from 0 to 254.
            return Color.FromArgb(255, _random.Next(0, 255), _random.Next(0, 255), _random.Next(0, 255));
        }

        private void ClearInterface()
        {
            try
            {
                // While set, RefreshBars returns immediately, so a resize during teardown does not
                // touch half-removed labels.
                _isClearing = true;
                // Each label is removed and disposed; if any remain after this pass, the method
                // calls itself until the panel is empty.
                foreach (Control control in Panel1.Controls)
                {
                    Panel1.Controls.Remove(control);
                    control.Dispose();
                }
                if (Panel1.Controls.Count > 0)
                {
                    ClearInterface();
                }
                _minBarValue = 0.0d;
                _maxBarValue = 0.0d;
                _barLeft = 0;
                _barCenter = 0;
                // Resets the panel to the control height minus 12 pixels; CreateBarChart grows it
                // again as bars are added.
                Panel1.Height = Height - 12;
                _isClearing = false;
            }
            catch (Exception ex)
            {
                _RequestLogErrorEvent?.Invoke("Clear Chart", ex.Message + "\r\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Creates a label triple per entry: text label 't{i}' at the left margin, bar label 'n{i}'
        /// whose Tag holds the amount, and hidden value label 'v{i}'. The shared index i is how
        /// RefreshBars pairs each bar with its value label. Positions and widths set here are
        /// provisional; RefreshBars recalculates them in pixels from the panel width.
        /// </summary>
        private void CreateBarChart(ref ArrayList textVals, ArrayList numVals)
        {
            const int barWidth = 100;
            int barSpacing = 2;

            int i = 0;
            try
            {
                // Vertical gap between bars by font setting: 3 for MEDIUM, 4 for LARGE and 2 for
                // any other value.
                switch (_fontSize)
                {
                    case "MEDIUM":
                        {
                            barSpacing = 3;
                            break;
                        }

                    case "LARGE":
                        {
                            barSpacing = 4;
                            break;
                        }
                }

                int defaultTop = _defaultTop;
                int loopTo = textVals.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {

                    // ADDITIONAL OPTION (EXCLUDE BLANK VALUES)
                    // Main question - do we NOT want to show blank/empty values
                    bool showBar = true;

                    // make sure we don't get a false exclude blank event - tie it to a user setting
                    if (textVals[i].ToString().Contains(_emptyValue) && _excludeEmptyValues)
                    {
                        // An entry whose text contains the placeholder, with or without a count
                        // suffix, is hidden when empty values are excluded.
                        showBar = false;
                    }

                    if (showBar)
                    {
                        double thisAmt = Conversions.ToDouble(numVals[i]);
                        string displayText = _emptyValue;
                        if (textVals[i].ToString().Length > 0)
                        {
                            displayText = textVals[i].ToString();
                        }

                        // Skips zero-amount groups that would show only the placeholder, whatever
                        // the exclusion setting.
                        if (!(thisAmt == 0.0d && displayText == _emptyValue))
                        {
                            // add a label for the displaytext 
                            var lblTxt = new Label();
                            Panel1.Controls.Add(lblTxt);
                            // Tag 'xxx' marks non-bar labels; RefreshBars treats any other Tag as
                            // a numeric bar amount.
                            lblTxt.Name = "t" + i.ToString();
                            lblTxt.Top = defaultTop;
                            lblTxt.Left = _defaultLeft;
                            lblTxt.Font = Font;
                            lblTxt.AutoSize = true;
                            lblTxt.ForeColor = Color.Black;
                            lblTxt.BackColor = Color.White;
                            lblTxt.BorderStyle = BorderStyle.None;
                            lblTxt.TextAlign = ContentAlignment.MiddleLeft;
                            lblTxt.UseMnemonic = true;
                            lblTxt.Text = displayText;
                            lblTxt.Tag = "xxx";
                            lblTxt.DoubleClick += DoubleClickChart;
                            lblTxt.Visible = true;

                            // add the bar chart item for the val  
                            var lblBar = new Label();
                            Panel1.Controls.Add(lblBar);
                            Label lblBarCap = lblBar;
                            lblBarCap.Name = "n" + i.ToString();
                            lblBarCap.Top = defaultTop;
                            if (thisAmt > 0.0d)
                            {
                                // Raw value units, not pixels; RefreshBars overwrites Left once
                                // the scale is known.
                                lblBarCap.Left = (int)Math.Round(_barLeft + Math.Abs(_minBarValue));
                            }
                            else
                            {
                                lblBarCap.Left = (int)Math.Round(_barLeft + (Math.Abs(_minBarValue) - Math.Abs(thisAmt)));
                            }

                            lblBarCap.Font = Font;
                            lblBarCap.ForeColor = Color.Black;
                            lblBarCap.BackColor = Color.White;
                            if (_outlineBars)
                            {
                                lblBarCap.BorderStyle = BorderStyle.FixedSingle;
                            }
                            else
                            {
                                lblBarCap.BorderStyle = BorderStyle.None;
                            }

                            lblBarCap.TextAlign = ContentAlignment.MiddleLeft;
                            // The amount stored in Tag is what RefreshBars reads to size and place
                            // the bar.
                            lblBarCap.Tag = thisAmt;
                            lblBarCap.Width = barWidth;
                            // Custom paint draws the gradient fill and optional outline over the
                            // bar.
                            lblBarCap.Paint += PaintBackground;
                            lblBarCap.DoubleClick += DoubleClickChart;
                            lblBarCap.Visible = true;
                            // Advances by the bar's height plus spacing so the next row starts
                            // below it; after the value label the panel height is set to this
                            // position plus 36 pixels.
                            defaultTop = defaultTop + lblBar.Height + barSpacing;
                            lblBarCap = null;

                            // let's add the value text label too
                            var lblVal = new Label();
                            // The value label starts hidden below the bar; RefreshBars moves it to
                            // the bar's right end and shows it.
                            Panel1.Controls.Add(lblVal);
                            Label lblValCap = lblVal;
                            lblValCap.Name = "v" + i.ToString();
                            lblValCap.Top = defaultTop;
                            lblValCap.Left = lblBar.Left + lblBar.Width + 8;
                            lblValCap.Font = Font;
                            lblValCap.AutoSize = true;
                            lblValCap.ForeColor = Color.Black;
                            lblValCap.BackColor = Color.White;
                            lblValCap.BorderStyle = BorderStyle.None;
                            lblValCap.TextAlign = ContentAlignment.MiddleLeft;
                            if (_includePercentsAndTotal)
                            {
                                // Share of the total, e.g. 25 out of 200 with 0 decimals shows '25
                                // (12.5%)'.
                                double percAmt = thisAmt / _totalValueActual;
                                lblValCap.Text = Strings.FormatNumber(thisAmt, _numDecimals) + " (" + Strings.FormatPercent(percAmt, 1) + ")";
                            }
                            else
                            {
                                lblValCap.Text = Strings.FormatNumber(thisAmt, _numDecimals);
                            }
                            lblValCap.DoubleClick += DoubleClickChart;
                            lblValCap.UseMnemonic = true;
                            lblValCap.Tag = "xxx";  // to kill the 'none' for counting later
                            lblValCap.Visible = false;
                            lblValCap = null;

                            // set the next starting point to be at the bottom of the whole elements 
                            // give us a bit more vertical space & resize our panel once you're all done with it
                            Panel1.Height = defaultTop + 36;
                        }
                    }
                }

                // now add the totals at the bottom and a total percentage on the lower left
                if (_includePercentsAndTotal)
                {
                    // Counts every list entry, including hidden ones and any '<All Others>' bar;
                    // it is the divisor for the average.
                    int showItemsAmt = textVals.Count;
                    var lblTotal = new Label();
                    Panel1.Controls.Add(lblTotal);
                    Label lblTotalCap = lblTotal;
                    lblTotalCap.Name = "lblTotal";
                    lblTotalCap.Top = defaultTop;
                    lblTotalCap.Left = _defaultLeft;
                    lblTotalCap.Font = Font;
                    lblTotalCap.AutoSize = true;
                    lblTotalCap.ForeColor = Color.Black;
                    lblTotalCap.BackColor = Color.White;
                    lblTotalCap.BorderStyle = BorderStyle.None;
                    lblTotalCap.TextAlign = ContentAlignment.MiddleLeft;

                    string thisTot = "";
                    switch (_calculationType)
                    {
                        // AVG divides the sum of group averages by the number of entries, e.g.
                        // group averages 10, 20 and 30 give AVERAGE: 20.
                        case "AVG":
                            {
                                thisTot = "AVERAGE: " + Strings.FormatNumber(_totalValueActual / showItemsAmt, _numDecimals);
                                if (_includeCountsOnLegend)
                                {
                                    thisTot = thisTot + " [" + Strings.FormatNumber(_totalCount, 0) + "]";
                                }

                                break;
                            }

                        // For COUNT the summed values are the row count, shown without decimals
                        // and without a bracketed count.
                        case "COUNT":
                            {
                                thisTot = "TOTAL COUNT: " + Strings.FormatNumber(_totalValueActual, 0);
                                break;
                            }

                        // Any other aggregate, such as SUM, shows the summed group values.
                        default:
                            {
                                thisTot = "TOTAL: " + Strings.FormatNumber(_totalValueActual, _numDecimals);
                                if (_includeCountsOnLegend)
                                {
                                    thisTot = thisTot + " [" + Strings.FormatNumber(_totalCount, 0) + "]";
                                }

                                break;
                            }
                    }

                    lblTotalCap.Text = thisTot;
                    lblTotalCap.DoubleClick += DoubleClickChart;
                    lblTotalCap.UseMnemonic = true;
                    lblTotalCap.Tag = "xxx";  // to kill the 'none' for counting later
                    // Hidden until RefreshBars places it under the last bar via ShowTotalLabel.
                    lblTotalCap.Visible = false;
                }
                // then call the refresh bars to fill it in
                _updateColors = true;
                // _updateColors is set just before this call so this first refresh assigns bar
                // colours; later resizes keep them.
                RefreshBars();
            }
            catch (Exception ex)
            {
                _RequestLogErrorEvent?.Invoke("Load Chart", ex.Message + "\r\n" + ex.ToString());
            }
        }
        /// <summary>
        /// _isLoaded gates the Resize handler, _isClearing stops RefreshBars during teardown, and
        /// _isUpdating covers a running LoadChart.
        /// </summary>
        private bool _isLoaded;
        private bool _isClearing;
        private bool _isUpdating;
        /// <summary>
        /// Converts each bar's stored amount to pixels. The drawable width is the panel width minus
        /// both margins, the legend column and room for value text; dividing by the value range
        /// gives pixels per unit. Example: width 402, margin 9, _barLeft 193, font size 9: 402 - 18
        /// - 193 - 107 = 84; with values from -10 to 30, barHt = 84 / 40 = 2.1 and the zero line
        /// _barCenter = 193 + 10 × 2.1 = 214.
        /// </summary>
        private void RefreshBars()
        {
            double bigBarSpace = (int)Math.Round((double)(Panel1.Width - _defaultLeft * 2 - _barLeft - (Panel1.Font.Size * 3 + 80)));
            double barHt = bigBarSpace / (Math.Abs(_minBarValue) + Math.Abs(_maxBarValue));

            int thisLabelTop = 0;
            int thisLabelHeight = 0;
            try
            {
                // Returns while ClearInterface is removing labels.
                if (_isClearing)
                {
                    return;
                }

                // the new center (0) line and thus 0 offet position
                _barCenter = (int)Math.Round(_barLeft + Math.Abs(_minBarValue) * barHt);

                // we'll do this replacement so there's no flickr and call the resize again to 
                // fix anything that didn't show up this time
                foreach (Control elm in Panel1.Controls)
                {
                    // Only bar labels carry a numeric Tag; the text, value and total labels are
                    // tagged 'xxx'.
                    if (Operators.CompareString(elm.Tag.ToString(), "xxx", false) != 0)
                    {
                        double thisVal = Conversions.ToDouble(elm.Tag);
                        if (thisVal == 0.0d)
                        {
                            // Zero amounts get a 1-pixel sliver at the zero line so the row still
                            // shows a bar.
                            elm.Width = 1;
                            elm.Left = _barCenter;
                        }
                        else
                        {
                            // Positive bars grow right from the zero line and negative bars end at
                            // it, e.g. -10 at 2.1 pixels per unit is 21 pixels wide with Left 214
                            // - 21 = 193.
                            elm.Width = (int)Math.Round(Math.Abs(thisVal) * barHt);
                            elm.Left = _barCenter;
                            if (thisVal < 0.0d)
                            {
                                elm.Left = _barCenter - elm.Width;
                            }
                        }
                        if (_updateColors)
                        {
                            // Colours are assigned only when requested, so resizes do not
                            // reshuffle random colours.
                            elm.BackColor = GetChartBarColor(true);
                            elm.ForeColor = Color.White;
                        }
                        var thisBar = (Label)elm;
                        // After the loop these hold the last bar's left edge and its bottom plus 4
                        // pixels, which place the total label; with no bars both stay 0.
                        thisLabelTop = thisBar.Left;
                        thisLabelHeight = thisBar.Top + thisBar.Height + 4;

                        // get the referencing value label 
                        string valLbl = elm.Name.Replace("n", "v");
                        var fnds = Panel1.Controls.Find(valLbl, true);
                        if (fnds is object && fnds.Length > 0)
                        {
                            var thisValLbl = (Label)fnds[0];
                            thisValLbl.Top = thisBar.Top + 4;
                            thisValLbl.Left = thisBar.Left + thisBar.Width + 4;
                            thisValLbl.BackColor = Color.White;
                            thisValLbl.ForeColor = Color.Black;
                            if (_includePercentsAndTotal)
                            {
                                // CreateBarChart already appends the percentage when enabled, so
                                // this check stops repeated refreshes from appending it again.
                                if (!thisValLbl.Text.Contains("%"))
                                {
                                    double percAmt = thisVal / _totalValueActual;
                                    thisValLbl.Text = thisValLbl.Text + " (" + Strings.FormatPercent(percAmt, 1) + ")";
                                }
                            }
                            thisValLbl.Visible = true;
                            // Brought to the front so an overlapping bar does not cover it.
                            thisValLbl.BringToFront();
                        }
                        fnds = null;
                    }
                }  // all bars
                // The total sits 8 more pixels below the last bar, aligned with that bar's left
                // edge.
                ShowTotalLabel(thisLabelTop, thisLabelHeight + 8);
                _updateColors = false;
            }
            catch (Exception ex)
            {
                _RequestLogErrorEvent?.Invoke("Refresh Chart", ex.Message + "\r\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Maps the colour name from LoadChart to a fixed colour; isBackgroundBar picks the darker
        /// shade of each pair, and the bars always request it. Names not listed get a new random
        /// colour on each call, so each bar then differs.
        /// </summary>
        private Color GetChartBarColor(bool isBackgroundBar)
        {
            Color thisCol = RandomRGBColor();

            try
            {
                switch (_chartColor)
                {
                    case "Blue":
                        {
                            thisCol = !isBackgroundBar ? Color.LightBlue : Color.Blue;
                            break;
                        }

                    case "Green":
                        {
                            thisCol = !isBackgroundBar ? Color.LightGreen : Color.Green;
                            break;
                        }

                    case "Red":
                        {
                            thisCol = !isBackgroundBar ? Color.Pink : Color.Red;
                            break;
                        }

                    case "Gold":
                        {
                            thisCol = !isBackgroundBar ? Color.Gold : Color.DarkGoldenrod;
                            break;
                        }

                    case "Brown":
                        {
                            thisCol = !isBackgroundBar ? Color.Tan : Color.Brown;
                            break;
                        }

                    case "Orange":
                        {
                            thisCol = !isBackgroundBar ? Color.Orange : Color.DarkOrange;
                            break;
                        }

                    case "Gray":
                        {
                            thisCol = !isBackgroundBar ? Color.LightGray : Color.DarkGray;
                            break;
                        }

                    case "Purple":
                        {
                            thisCol = !isBackgroundBar ? Color.Lavender : Color.Purple;
                            break;
                        }

                    case "Turquoise":
                        {
                            thisCol = !isBackgroundBar ? Color.LightCyan : Color.Teal;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                thisCol = RandomRGBColor();
            }
            return thisCol;
        }

        /// <summary>
        /// Places and reveals the hidden 'lblTotal' label; does nothing when totals are off or the
        /// label is not found, and swallows any error.
        /// </summary>
        private void ShowTotalLabel(int lblLeft, int lblTop)
        {
            try
            {
                if (_includePercentsAndTotal)
                {
                    var fnds = Panel1.Controls.Find("lblTotal", true);
                    if (fnds is object && fnds.Length > 0)
                    {
                        fnds[0].Left = lblLeft;
                        fnds[0].Top = lblTop;
                        fnds[0].Visible = true;
                    }
                    fnds = null;
                }
            }
            catch (Exception ex)
            {
            }
        }

        private Random _random;
        bool _updateColors;
        /// <summary>
        /// Value range of the plotted bars; reset to 0 on each load, so the range always includes
        /// zero.
        /// </summary>
        double _maxBarValue;
        double _minBarValue;
        /// <summary>
        /// Sum of the group values, for all groups or only the shown ones depending on
        /// _calculateByFullTotal; it is the denominator for every percentage.
        /// </summary>
        double _totalValueActual;
        /// <summary>
        /// Sum of per-group row counts, shown in brackets on the total label.
        /// </summary>
        long _totalCount;

        int _defaultLeft;
        int _defaultTop;
        /// <summary>
        /// _barLeft is the pixel x right of the widest legend where bars may start; _barCenter is
        /// the pixel x of the zero line.
        /// </summary>
        int _barLeft;
        int _barCenter;
        private bool _includePercentsAndTotal;
        private bool _includeCountsOnLegend;
        private bool _countsExcludeZeros;
        private bool _calculateByFullTotal;
        /// <summary>
        /// Sort direction for value ordering, optionally followed by ' - TOP n'; empty keeps the
        /// label order.
        /// </summary>
        private string _sortByValueTotal;
        private string _chartColor;
        private bool _outlineBars;
        private string _displayTextField;
        private string _valueField;
        private string _chartTitle;
        private int _numDecimals;
        private bool _sortByDisplayField;
        private string _calculationType;
        private string _fontSize;
        private bool _excludeEmptyValues;
        private string _emptyValue;
        string _tempDirectory;
        /// <summary>
        /// Paint handler for bar labels: fills the client area with a horizontal gradient from the
        /// bar's BackColor on the left to white on the right, then draws a 1-pixel black outline
        /// when outlining is on.
        /// </summary>
        private void PaintBackground(object sender, PaintEventArgs e)
        {
            try
            {
                // Resets the Visual Basic Err state before painting.
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

                // Responsible for painting the background gradient on the
                // item.

                var graph = e.Graphics;
                var backBrushColor = ((Label)sender).BackColor;
                // ClientRectangle is read by late binding; if the result is not a Rectangle, an
                // empty rectangle is used and nothing visible is drawn.
                object switchValue = NewLateBinding.LateGet(sender, null, "ClientRectangle", new object[0], null, null, null);
                var ctlBounds = switchValue is Rectangle argvalue ? argvalue : new Rectangle();
                var backBrush = new LinearGradientBrush(new Point(0, 0), new Point(ctlBounds.Width, 0), backBrushColor, Color.White);
                graph.FillRectangle(backBrush, ctlBounds);
                // Shrinks by one pixel so DrawRectangle's right and bottom edges land inside the
                // label.
                ctlBounds = new Rectangle(0, 0, ctlBounds.Width - 1, ctlBounds.Height - 1);

                if (_outlineBars)
                {
                    var backBorderPen = new Pen(Color.Black, 1);
                    graph.DrawRectangle(backBorderPen, ctlBounds);
                }
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        #region Resize Methods
        /// <summary>
        /// Re-lays out bars for the new size only once a chart is loaded and LoadChart is not
        /// mid-rebuild, keeping the existing colours.
        /// </summary>
        private void ctrlChartBar_Resize(object sender, EventArgs e)
        {
            try
            {
                if (_isLoaded & !_isUpdating)
                {
                    _updateColors = false;
                    RefreshBars();
                }
            }
            catch (Exception ex)
            {
                _RequestLogErrorEvent?.Invoke("Resize Chart", ex.Message + "\r\n" + ex.ToString());
            }
        }
        #endregion
    }
}
