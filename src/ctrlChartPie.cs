/*
 * A Windows Forms pie chart that groups the rows of a DataTable by a text column, aggregates a
 * value column per group, and draws the result as a legend plus a pie image inside Panel1.
 * LoadChart works out the groups, their values, counts and totals, then hands the text and number
 * lists to CreatePieChart. CreatePieChart builds one pair of legend labels per group and an
 * optional totals line, then calls RefreshSlices. RefreshSlices draws one slice for each value
 * label it finds among Panel1's controls, using each label's Tag as the slice amount and its
 * BackColor as the slice colour. The fields _totalPieValue, _pieLeft and _pieLabelWidth carry
 * sizes and totals from LoadChart through to the drawing, and a Resize redraws the slices from the
 * existing labels once a load has finished.
 */
using Microsoft.VisualBasic; using Microsoft.VisualBasic.CompilerServices; using System; using System.Collections; using System.ComponentModel; using System.Data; using System.Diagnostics; using System.Drawing; using System.Drawing.Drawing2D; using System.Linq; using System.Runtime.CompilerServices; using System.Threading; using System.Windows.Forms;
namespace BaseCode6{[DesignerGenerated()]
    internal class ctrlChartPie : UserControl
    {
        // UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes sure the base control is disposed even if disposing the
            // component container throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private IContainer components;
        /// <summary>
        /// Creates Panel1, anchored to the top, left and right so it stretches with the control's
        /// width, and sets DPI scaling, auto-scroll and the Arial 9pt font that the legend labels
        /// copy.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Panel1 = new Panel();
            SuspendLayout();
            // 
            // Panel1
            // 
            Panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            Panel1.BackColor = Color.White;
            Panel1.ForeColor = Color.Black;
            Panel1.Location = new Point(5, 3);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(385, 304);
            Panel1.TabIndex = 2;
            // 
            // ctrlChartPie
            // 
            AutoScaleDimensions = new SizeF(96.0f, 96.0f);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            AutoScrollMargin = new Size(10, 10);
            Controls.Add(Panel1);
            Font = new Font("Arial", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(0));

            Name = "ctrlChartPie";
            Size = new Size(415, 321);
            ResumeLayout(false);
        }

        private Panel _Panel1;
        /// <summary>
        /// Every legend label, the totals label and the pie PictureBox are created as children of
        /// this panel, and it is what CreateBitmapFromPanel captures.
        /// </summary>
        internal virtual Panel Panel1
        {
            get
            {
                return _Panel1;
            }

            // The setter is synchronized, so assignments lock on this control instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Panel1 = value;
            }
        }

        /// <summary>
        /// Supplies the random slice colours used by RandomRGBColor.
        /// </summary>
        private Random _random;    
        /// <summary>
        /// Turns true only after LoadChart has finished with a non-null table; until then a Resize
        /// does not redraw.
        /// </summary>
        private bool _isLoaded;    
        /// <summary>
        /// True while LoadChart runs, so a Resize raised by the panel height changes during a load
        /// does not redraw the slices halfway through.
        /// </summary>
        private bool _isUpdating;    
        private bool _updateColors;    
        private string _tempDirectory;    
        /// <summary>
        /// Sum of the absolute group values; RefreshSlices divides by it to get each slice's sweep,
        /// so negative values still get a positive slice.
        /// </summary>
        private double _totalPieValue;    
        /// <summary>
        /// Signed sum of the group values, used for the legend percentages and the TOTAL or AVERAGE
        /// line; with values 10 and -5 it is 5 while _totalPieValue is 15.
        /// </summary>
        private double _totalValueActual;    
        /// <summary>
        /// Sum of the per-group row counts; it stays 0 in COUNT mode because counts are only
        /// gathered for SUM or AVG style calculations.
        /// </summary>
        private long _totalCount;    
        private int _defaultLeft = 9;    
        private int _defaultTop = 12;    
        /// <summary>
        /// Pixel width of the widest formatted group value plus 4 pixels of padding; every value
        /// label in the legend gets this width so the columns line up.
        /// </summary>
        private int _pieLabelWidth = 0;    
        /// <summary>
        /// X position where the pie picture starts, that is the right edge of the widest legend
        /// text plus spacing, worked out in CreatePieChart.
        /// </summary>
        private int _pieLeft = 0;    
        /// <summary>
        /// The PictureBox that shows the pie bitmap; ClearSlices disposes it and sets it to null
        /// before RefreshSlices creates a new one.
        /// </summary>
        private PictureBox _pieChartPic = null;    
        private DataTable _thisTbl = null;    
        private string _displayTextField = "";    
        private string _valueField = "";    
        private string _chartTitle = "";    
        private int _numDecimals = 0;    
        private bool _sortByDisplayField = true;    
        private string _calculationType = "";    
        private bool _includePercentsAndTotal = true;    
        private bool _includeCountsOnLegend = true;    
        private bool _countsExcludeZeros = true;    
        private bool _calculateByFullTotal = true;    
        /// <summary>
        /// Holds a sort direction for the group values, optionally followed by " - TOP n", for
        /// example "DESC - TOP 5"; empty means no value sort.
        /// </summary>
        private string _sortByValueTotal = "";    
        private bool _excludeEmptyValues = false;    
        /// <summary>
        /// Text shown for groups whose display text is empty, and the marker CreatePieChart looks
        /// for when it leaves out empty groups.
        /// </summary>
        private string _emptyValue = "<Empty Value>";    
        /// <summary>
        /// Compared with "MEDIUM" and "LARGE" to pick the legend line spacing; LoadChart
        /// upper-cases it and strips the word "FONT".
        /// </summary>
        private string _fontSize = "MEDIUM";    
        /// <summary>
        /// When true, CreatePieChart leaves a 70 pixel gap above the totals line instead of 10.
        /// </summary>
        internal bool IsRunningInvisible;    

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestLogErrorEventHandler _RequestLogErrorEvent;
        /// <summary>
        /// Raised with a title and the exception text whenever a chart step catches an exception,
        /// so the host can log it.
        /// </summary>
        internal event _RequestLogErrorEventHandler _RequestLogError
        {
            // Lock-free subscribe: build the combined delegate and swap it in with
            // CompareExchange, retrying if another thread changed the field in between. The other
            // event accessors follow the same pattern.
            add
            {
                var onRequestLogErrorEventHandlerEvent = _RequestLogErrorEvent;
                _RequestLogErrorEventHandler prevRequestLogErrorEventHandlerEvent;
                do
                {
                    prevRequestLogErrorEventHandlerEvent = onRequestLogErrorEventHandlerEvent;
                    var newRequestLogErrorEventHandlerEvent = (_RequestLogErrorEventHandler)Delegate.Combine(prevRequestLogErrorEventHandlerEvent, value);
                    onRequestLogErrorEventHandlerEvent = Interlocked.CompareExchange(ref _RequestLogErrorEvent, newRequestLogErrorEventHandlerEvent, prevRequestLogErrorEventHandlerEvent);
                }
                while (!ReferenceEquals(onRequestLogErrorEventHandlerEvent, prevRequestLogErrorEventHandlerEvent));
            }
            remove
            {
                var onRequestLogErrorEventHandlerEvent = _RequestLogErrorEvent;
                _RequestLogErrorEventHandler prevRequestLogErrorEventHandlerEvent;
                do
                {
                    prevRequestLogErrorEventHandlerEvent = onRequestLogErrorEventHandlerEvent;
                    var newRequestLogErrorEventHandlerEvent = (_RequestLogErrorEventHandler)Delegate.Remove(prevRequestLogErrorEventHandlerEvent, value);
                    onRequestLogErrorEventHandlerEvent = Interlocked.CompareExchange(ref _RequestLogErrorEvent, newRequestLogErrorEventHandlerEvent, prevRequestLogErrorEventHandlerEvent);
                }
                while (!ReferenceEquals(onRequestLogErrorEventHandlerEvent, prevRequestLogErrorEventHandlerEvent));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestDoubleClickEventHandler _RequestDoubleClickEvent;
        /// <summary>
        /// Raised when the user double-clicks a value label, the totals label or the pie picture.
        /// </summary>
        internal event _RequestDoubleClickEventHandler _RequestDoubleClick
        {
            add
            {
                var onRequestDoubleClickEventHandlerEvent = _RequestDoubleClickEvent;
                _RequestDoubleClickEventHandler prevRequestDoubleClickEventHandlerEvent;
                do
                {
                    prevRequestDoubleClickEventHandlerEvent = onRequestDoubleClickEventHandlerEvent;
                    var newRequestDoubleClickEventHandlerEvent = (_RequestDoubleClickEventHandler)Delegate.Combine(prevRequestDoubleClickEventHandlerEvent, value);
                    onRequestDoubleClickEventHandlerEvent = Interlocked.CompareExchange(ref _RequestDoubleClickEvent, newRequestDoubleClickEventHandlerEvent, prevRequestDoubleClickEventHandlerEvent);
                }
                while (!ReferenceEquals(onRequestDoubleClickEventHandlerEvent, prevRequestDoubleClickEventHandlerEvent));
            }
            remove
            {
                var onRequestDoubleClickEventHandlerEvent = _RequestDoubleClickEvent;
                _RequestDoubleClickEventHandler prevRequestDoubleClickEventHandlerEvent;
                do
                {
                    prevRequestDoubleClickEventHandlerEvent = onRequestDoubleClickEventHandlerEvent;
                    var newRequestDoubleClickEventHandlerEvent = (_RequestDoubleClickEventHandler)Delegate.Remove(prevRequestDoubleClickEventHandlerEvent, value);
                    onRequestDoubleClickEventHandlerEvent = Interlocked.CompareExchange(ref _RequestDoubleClickEvent, newRequestDoubleClickEventHandlerEvent, prevRequestDoubleClickEventHandlerEvent);
                }
                while (!ReferenceEquals(onRequestDoubleClickEventHandlerEvent, prevRequestDoubleClickEventHandlerEvent));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _RequestCreateTempFileEventHandler _RequestCreateTempFileEvent;
        /// <summary>
        /// Raised by RefreshSlices to get a file path for the pie bitmap; the handler writes the
        /// path into the ref argument.
        /// </summary>
        internal event _RequestCreateTempFileEventHandler _RequestCreateTempFile
        {
            add
            {
                var onRequestCreateTempFileEventHandlerEvent = _RequestCreateTempFileEvent;
                _RequestCreateTempFileEventHandler prevRequestCreateTempFileEventHandlerEvent;
                do
                {
                    prevRequestCreateTempFileEventHandlerEvent = onRequestCreateTempFileEventHandlerEvent;
                    var newRequestCreateTempFileEventHandlerEvent = (_RequestCreateTempFileEventHandler)Delegate.Combine(prevRequestCreateTempFileEventHandlerEvent, value);
                    onRequestCreateTempFileEventHandlerEvent = Interlocked.CompareExchange(ref _RequestCreateTempFileEvent, newRequestCreateTempFileEventHandlerEvent, prevRequestCreateTempFileEventHandlerEvent);
                }
                while (!ReferenceEquals(onRequestCreateTempFileEventHandlerEvent, prevRequestCreateTempFileEventHandlerEvent));
            }
            remove
            {
                var onRequestCreateTempFileEventHandlerEvent = _RequestCreateTempFileEvent;
                _RequestCreateTempFileEventHandler prevRequestCreateTempFileEventHandlerEvent;
                do
                {
                    prevRequestCreateTempFileEventHandlerEvent = onRequestCreateTempFileEventHandlerEvent;
                    var newRequestCreateTempFileEventHandlerEvent = (_RequestCreateTempFileEventHandler)Delegate.Remove(prevRequestCreateTempFileEventHandlerEvent, value);
                    onRequestCreateTempFileEventHandlerEvent = Interlocked.CompareExchange(ref _RequestCreateTempFileEvent, newRequestCreateTempFileEventHandlerEvent, prevRequestCreateTempFileEventHandlerEvent);
                }
                while (!ReferenceEquals(onRequestCreateTempFileEventHandlerEvent, prevRequestCreateTempFileEventHandlerEvent));
            }
        }

        /// <summary>
        /// Subscribes Resize before InitializeComponent sets the control's size; the resize this
        /// may raise does nothing because _isLoaded is still false.
        /// </summary>
        public ctrlChartPie()
        {
            Resize += ctrlChartPie_Resize;
            _random = new Random();
            _isLoaded = false;
            _isUpdating = false;
            _updateColors = false;
            _tempDirectory = "";
            _totalPieValue = 0.0d;
            _totalValueActual = 0.0d;
            _totalCount = 0L;
            _defaultLeft = 9;
            _defaultTop = 12;
            _pieLabelWidth = 0;
            _pieLeft = 0;
            _pieChartPic = null;
            _thisTbl = null;
            _displayTextField = "";
            _valueField = "";
            _chartTitle = "";
            _numDecimals = 0;
            _sortByDisplayField = true;
            _calculationType = "";
            _includePercentsAndTotal = true;
            _includeCountsOnLegend = true;
            _countsExcludeZeros = true;
            _calculateByFullTotal = true;
            _sortByValueTotal = "";
            _excludeEmptyValues = false;
            _emptyValue = "<Empty Value>";
            _fontSize = "MEDIUM";
            IsRunningInvisible = false;
            // Panel1 exists only after this call, so no chart method may run before construction
            // finishes.
            InitializeComponent();
        }

        /// <summary>
        /// The handler returns the path through tempFileName; leaving it empty makes RefreshSlices
        /// skip saving and showing the bitmap.
        /// </summary>
        internal delegate void _RequestCreateTempFileEventHandler(ref string tempFileName, string fileExt);
        internal delegate void _RequestDoubleClickEventHandler();
        internal delegate void _RequestLogErrorEventHandler(string title, string errorMsg);

        /// <summary>
        /// Entry point that rebuilds the whole chart. It collects the distinct display texts,
        /// computes an aggregate of valueField for each with DataTable.Compute, optionally sorts by
        /// value and keeps only the top n groups, then draws the legend and pie. Errors are
        /// reported through _RequestLogError and never thrown to the caller. displayTextField is
        /// used as written in the Compute filters and with surrounding brackets trimmed when
        /// reading row values, so "[Region]" and "Region" both work.
        /// </summary>
        internal void LoadChart(ref DataTable thisTable, string displayTextField, string valueField, bool sortByGroupFld, int numDecimals, string chartTitle,
                                   string calculationType, bool excludeEmptyValues, bool includeCountsOnLegend, bool countsExcludeZeros, bool calculateByFullTotal, 
                                   string sortByValueTotal, string fontSize, bool includePercentsAndTotal=true)
        {
            // These three lists run in parallel: index i holds a group's display text, its
            // aggregate value and its row count.
            ArrayList arraysX = new ArrayList();
            ArrayList arrayNums = new ArrayList();
            ArrayList arrayCounts = new ArrayList();
            // False only for COUNT, which decides whether per-group row counts are gathered and
            // shown in brackets on the legend.
            bool isSumOrAvg = true;
            int i = 0;

            try
            {
                _isUpdating = true;
                // A private copy of the table is stored, but the grouping below reads the caller's
                // table.
                _thisTbl = thisTable.Copy();
                _displayTextField = displayTextField;
                _valueField = valueField;
                _numDecimals = numDecimals;
                _chartTitle = chartTitle;
                _sortByDisplayField = sortByGroupFld;
                _excludeEmptyValues = excludeEmptyValues;
                _calculationType = calculationType;
                _totalValueActual = 0.0d;
                // Calls ToUpper on fontSize directly, so a null fontSize throws here and ends up
                // in the error event.
                _fontSize = fontSize.ToUpper();
                _includePercentsAndTotal = includePercentsAndTotal;
                _includeCountsOnLegend = includeCountsOnLegend;
                _countsExcludeZeros = countsExcludeZeros;
                _calculateByFullTotal = calculateByFullTotal;
                _sortByValueTotal = sortByValueTotal;

                // An empty calculation type falls back to COUNT for the Compute call and the
                // totals line.
                if (_calculationType.Length == 0)
                    _calculationType = "COUNT";

                // Strips "FONT", so "LARGE FONT" becomes "LARGE" and matches the switch in
                // CreatePieChart.
                _fontSize = _fontSize.Replace("FONT", "").Trim();
                // Uses the parameter rather than _calculationType, so an empty type also counts as
                // a SUM or AVG style calculation here even though Compute runs COUNT.
                isSumOrAvg = calculationType.ToUpper() != "COUNT";


                // keep track of totals:
                _totalPieValue = 0.0d;
                // Totals are reset before each load because the group loop only adds to them.
                _totalValueActual = 0.0d;
                _totalCount = 0L;
                _pieLabelWidth = 0;

                BackColor = Color.Transparent;
                // Removes and disposes the previous legend labels and pie before anything new is
                // built.
                ClearInterface();

                if (thisTable != null)
                {
                    var dt = thisTable;

                    // Trimming the brackets turns "[Region]" into a plain column name that the row
                    // indexer accepts.
                    var tblFld = displayTextField.TrimStart('[');
                    tblFld = tblFld.TrimEnd(']');


                    // remove any duplicates, and sort if needed:
                    int loopTo = dt.Rows.Count - 1;
                    // First pass: each distinct display text is added once in first-seen order,
                    // with its value and count slots set to 0.
                    for (i = 0; i <= loopTo; i++)
                    {
                        string tmpX = dt.Rows[i][tblFld].ToString();
                        if (!arraysX.Contains(tmpX))
                        {
                            arraysX.Add(tmpX);
                            arrayNums.Add(0);
                            arrayCounts.Add(0);
                        }
                    }  // i As Integer = 0 To dt.Rows.Count - 1
                    // ArrayList.Sort orders the texts as strings, so numeric texts sort as "10"
                    // before "9".
                    if (_sortByDisplayField)
                        arraysX.Sort();


                    // now find totals of each group:
                    int loopTo1 = arraysX.Count - 1;
                    // Second pass: one Compute call per group gives its aggregate, and the totals
                    // and the widest value label are updated along the way.
                    for (i = 0; i <= loopTo1; i++)
                    {
                        // try to find number for this item:
                        string x = arraysX[i].ToString();
                        // Single quotes are doubled for the DataTable expression syntax, so the
                        // text O'Neil gives the filter [Name] = 'O''Neil' when displayTextField is
                        // "[Name]".
                        string fltr = displayTextField + " = '" + x.Replace("'", "''") + "'";

                        // The aggregate expression is built from the type and field, for example
                        // "SUM(Amount)" or "COUNT(Amount)", and evaluated only over rows that
                        // match the group filter.
                        object tmpVal = RuntimeHelpers.GetObjectValue(thisTable.Compute(_calculationType + "(" + valueField + ")", fltr));
                        if (tmpVal != null)
                        {
                            // Compute returns DBNull when no rows qualify, for example AVG over
                            // nulls only; it is treated as 0 so the conversions below succeed.
                            if (tmpVal is System.DBNull)
                                tmpVal = 0;

                            // store the value:
                            arrayNums[i] = Conversions.ToDouble(tmpVal);

                            // A group that sums or averages to zero gets empty text when empty
                            // values are excluded, so CreatePieChart later shows it as _emptyValue
                            // or leaves it out.
                            if (isSumOrAvg)
                            {
                                // don't include it ?
                                if (_excludeEmptyValues == true && Conversions.ToDouble(tmpVal) == 0.0d)
                                    arraysX[i] = "";

                                // With zero exclusion on, rows whose value is 0 are not counted in
                                // the bracketed row count, although the aggregate above still
                                // includes them.
                                if (_countsExcludeZeros)
                                    fltr = fltr + " AND " + valueField + " <> 0";

                                // subtotal the count
                                object tmpCount = RuntimeHelpers.GetObjectValue(thisTable.Compute("COUNT(" + displayTextField + ")", fltr));
                                if (tmpCount != null)
                                {
                                    // The count is stored only when Compute returns something
                                    // numeric; otherwise the slot keeps its 0.
                                    if (Information.IsNumeric(RuntimeHelpers.GetObjectValue(tmpCount)))
                                        arrayCounts[i] = Conversions.ToLong(tmpCount);
                                }
                                else
                                {
                                    // If the count query returns null, the aggregate value itself,
                                    // converted to a long, stands in as the count.
                                    arrayCounts[i] = Conversions.ToLong(tmpVal);
                                }
                            }  // isSumOrAvg
                               // calculate total:
                            _totalValueActual = _totalValueActual + Conversions.ToDouble(tmpVal);
                            // Both totals get the same value here: the actual total keeps the sign
                            // and the pie total takes the absolute value.
                            _totalPieValue = _totalPieValue + Math.Abs(Conversions.ToDouble(tmpVal));
                            _totalCount = _totalCount + Conversions.ToLong(arrayCounts[i]);

                            // figure out largest reported text value:
                            int tmpChk = TextRenderer.MeasureText(Strings.FormatNumber(arrayNums[i], numDecimals, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault), Panel1.Font).Width;
                            // Only widens, so after the loop _pieLabelWidth fits the widest value
                            // text measured with the panel's font.
                            if (tmpChk > _pieLabelWidth)
                                _pieLabelWidth = tmpChk;
                        }
                    }  // i As Integer = 0 To arraysX.Count - 1

                    // try to resize for percent and total:
                    int pctTotWidth = 0;
                    if (_includePercentsAndTotal)
                        pctTotWidth = TextRenderer.MeasureText(" (100.0%)", Panel1.Font).Width;

                    // With no rows there are no groups; the chart stays cleared, no pie is drawn,
                    // but _isLoaded still becomes true.
                    if (arraysX.Count > 0)
                    {

                        int loopTo2 = arraysX.Count - 1;
                        // Adds the row count in brackets to each legend text, for example "East
                        // [12]"; empty texts first become _emptyValue so they are labelled too.
                        for (i = 0; i <= loopTo2; i++)
                        {
                            string tmpOut = arraysX[i].ToString();
                            // The substitute is used only when counts are appended; otherwise the
                            // entry stays empty for CreatePieChart to handle.
                            if (tmpOut.Length == 0)
                                tmpOut = _emptyValue;

                            if (isSumOrAvg == true && _includeCountsOnLegend == true)
                                arraysX[i] = tmpOut + " [" + Strings.FormatNumber(arrayCounts[i], 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + "]";
                        }


                        // add padding:
                        _pieLabelWidth = _pieLabelWidth + 4;


                        // Is there a sort total on Destinct Values?
                        if (_sortByValueTotal.Length > 0)
                        {
                            // The parallel lists are copied into a temporary table so a DataView
                            // can sort all three together by value.
                            string colNames = "numValue|textValue|countValue";
                            string colTypes = "NUMERIC|VARCHAR|BIGINT";
                            // CreateEmptyTable receives pipe-separated column names and matching
                            // types; when it returns null the value sort is skipped and the
                            // first-pass order is kept.
                            var tmpTbl = mData.CreateEmptyTable(ref colNames, ref colTypes, "Chart", false);
                            if (tmpTbl != null)
                            {
                                int loopTo3 = arraysX.Count - 1;
                                for (i = 0; i <= loopTo3; i++)
                                {
                                    var dtr = tmpTbl.NewRow();
                                    dtr["numValue"] = Conversions.ToDouble(arrayNums[i]);
                                    dtr["textValue"] = RuntimeHelpers.GetObjectValue(arraysX[i]);
                                    dtr["countValue"] = Conversions.ToLong(arrayCounts[i]);
                                    tmpTbl.Rows.Add(dtr);
                                }  // i As Integer = 0 To arraysX.Count - 1

                                // topX stays 0 unless the sort setting asks for a TOP limit, and 0
                                // means every group is kept.
                                int topX = 0;
                                var tmpSort = _sortByValueTotal;
                                // For "DESC - TOP 5", tmpSort becomes "DESC" and topX becomes 5,
                                // read from the text after the last space.
                                if (tmpSort.Contains(" - TOP"))
                                {
                                    // get TOP number:
                                    tmpSort = _sortByValueTotal.Substring(0, _sortByValueTotal.IndexOf(" - ")).Trim();
                                    topX = Conversions.ToInteger(_sortByValueTotal.Substring(_sortByValueTotal.LastIndexOf(" ")));
                                }

                                var dv = tmpTbl.DefaultView;

                                // NOTE: do NOT use RESULT as column name!
                                string neSortBy = "numValue " + tmpSort;
                                // Ties on value are broken alphabetically when the display-field
                                // sort is also on, for example "numValue DESC, textValue ASC".
                                if (_sortByDisplayField)
                                    neSortBy = neSortBy + ", textValue ASC";

                                dv.Sort = neSortBy;
                                // ToTable materialises the rows in the sorted view order, so they
                                // can be read back by index.
                                tmpTbl = dv.ToTable();

                                // re-load:
                                arraysX.Clear();
                                arrayNums.Clear();
                                arrayCounts.Clear();

                                int loopTo4 = tmpTbl.Rows.Count - 1;
                                // Refills the lists in sorted order and stops once topX entries
                                // are kept, so with 8 groups and TOP 5 only the first 5 return.
                                for (i = 0; i <= loopTo4; i++)
                                {
                                    arraysX.Add(tmpTbl.Rows[i]["textValue"].ToString());
                                    arrayNums.Add(Conversions.ToDouble(tmpTbl.Rows[i]["numValue"]));
                                    arrayCounts.Add(Conversions.ToLong(tmpTbl.Rows[i]["countValue"]));

                                    if (topX > 0 && arraysX.Count == topX)
                                        break;
                                }  // i As Integer = 0 To tmpTbl.Rows.Count - 1

                                // With a TOP limit, the groups left out either drop out of the
                                // totals or are merged into one extra entry.
                                if (topX > 0)
                                {
                                    // Recomputing totals from the kept groups makes the
                                    // percentages and the pie describe only the top n groups.
                                    if (_calculateByFullTotal == false)
                                    {
                                        // must re-calc total AFTER this process!
                                        _totalValueActual = 0.0d;
                                        _totalPieValue = 0.0d;
                                        _totalCount = 0L;

                                        // Sums the kept entries only, for example the five values
                                        // left by TOP 5.
                                        int loopTo5 = arrayNums.Count - 1;
                                        for (i = 0; i <= loopTo5; i++)
                                        {
                                            _totalValueActual = _totalValueActual + Conversions.ToDouble(arrayNums[i]);
                                            _totalPieValue = _totalPieValue + Math.Abs(Conversions.ToDouble(arrayNums[i]));
                                            _totalCount = _totalCount + Conversions.ToLong(arrayCounts[i]);
                                        } // i As Integer = 0 To arrayNums.Count - 1
                                    }
                                    else
                                    {
                                        // add everything else together - display as group "Remaining XX Items":
                                        int backupCount = 0;
                                        double backupOut = 0.0d;
                                        int loopTo6 = tmpTbl.Rows.Count - 1;
                                        // Rows from index topX to the end are the ones not kept;
                                        // with 8 rows and TOP 5 that is rows 5, 6 and 7, whose
                                        // values and counts go into one "<All Others>" entry while
                                        // the totals still cover every group.
                                        for (i = topX; i <= loopTo6; i++)
                                        {
                                            backupOut = backupOut + Conversions.ToDouble(tmpTbl.Rows[i]["numValue"]);
                                            backupCount = (int)(backupCount + Conversions.ToLong(tmpTbl.Rows[i]["countValue"]));
                                        } // i As Integer = topX To tmpTbl.Rows.Count - 1

                                        arraysX.Add("<All Others> [" + Strings.FormatNumber(backupCount, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + "]");
                                        arrayNums.Add(backupOut);
                                        arrayCounts.Add(backupCount);
                                    }

                                    tmpTbl = null;
                                }
                            }
                        }


                        // arraysX is passed by reference, but CreatePieChart only reads it.
                        CreatePieChart(ref arraysX, arrayNums);
                    }

                    // mark that we've loaded:
                    _isLoaded = true;
                }

                // This reset sits inside the try, after the chart is built.
                _isUpdating = false;
            }
            catch (Exception ex)
            {
                // Any exception anywhere in the load is passed to the host as message plus full
                // text rather than thrown.
                _RequestLogErrorEvent?.Invoke("Load Chart", ex.Message + "\r\n" + ex.ToString());
            }
            finally
            {
                // clear arrays to free memory:
                arraysX.Clear();
                // The lists are emptied whether the load succeeds or fails; the legend labels
                // already hold everything the redraw needs.
                arrayNums.Clear();
                arrayCounts.Clear();
            }
        }

        /// <summary>
        /// Returns a new bitmap the caller must dispose, or null if drawing fails. The panel is
        /// drawn addHeight pixels down, so the extra rows stay blank at the top; with addHeight 20
        /// and a 304 pixel panel the bitmap is 324 pixels high.
        /// </summary>
        internal Bitmap CreateBitmapFromPanel(int addHeight=0)
        {
            // Creates a bitmap of the chart - NOTE: it may increase in height if dealing with a
            // scrolling situation; addHeight is in pixels

            var bmap = new Bitmap(Panel1.Width, (Panel1.Height + addHeight));

            try
            {
                Panel1.DrawToBitmap(bmap, new Rectangle(0, addHeight, Panel1.Width, Panel1.Height));
            }
            catch (Exception)
            {
                // On failure the half-made bitmap is dropped and null is returned, so callers must
                // check for null.
                bmap = null;
            }

            return bmap;
        }

        /// <summary>
        /// Shared by the value labels, the totals label and the pie picture, so a double-click on
        /// any of them raises _RequestDoubleClick.
        /// </summary>
        private void DoubleClickChart(object sender, EventArgs e)
        {
            _RequestDoubleClickEvent?.Invoke();
        }

        /// <summary>
        /// Lets the host empty the chart, disposing the legend labels and pie picture.
        /// </summary>
        internal void CloseControl()
        {
            ClearInterface();
        }

        /// <summary>
        /// Random.Next treats the upper bound as exclusive, so each channel ranges 0 to 254, and
        /// alpha is always fully opaque.
        /// </summary>
        private Color RandomRGBColor()
        {
            return Color.FromArgb(255, _random.Next(0, 255), _random.Next(0, 255), _random.Next(0, 255));
        }

        /// <summary>
        /// Removes and disposes every control on the panel, then sizes the panel to the control
        /// height minus 48, for example 321 - 48 = 273.
        /// </summary>
        private void ClearInterface()
        {
            try
            {
                foreach (Control ctrl in Panel1.Controls)
                {
                    Panel1.Controls.Remove(ctrl);
                    ctrl.Dispose();
                }

                // Calls itself again while any controls remain, so the panel ends up empty even if
                // a single pass leaves some behind.
                if (Panel1.Controls.Count > 0)
                    ClearInterface();

                // clear form, and reset size:
                Panel1.Height = Height - 48;
            }
            catch (Exception ex)
            {
                _RequestLogErrorEvent?.Invoke("Clear Chart", ex.Message + "\r\n" + ex.ToString());
            }
        }

        /// <summary>
        /// A finished chart is redrawn at the new size with its existing slice colours; resizes
        /// during a load are ignored.
        /// </summary>
        private void ctrlChartPie_Resize(object sender, EventArgs e)
        {
            try
            {
                if (_isLoaded & !_isUpdating)
                {
                    _updateColors = false;
                    // Passing true keeps each value label's current BackColor, so slices do not
                    // get new random colours on every resize.
                    RefreshSlices(true);
                }
            }
            catch (Exception ex)
            {
                _RequestLogErrorEvent?.Invoke("Resize Chart", ex.Message + "\r\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Builds the legend: for each group a grey value label, whose Tag carries the absolute
        /// amount and later becomes a pie slice, and a text label to its right, whose Tag of "-1"
        /// marks it as not a slice. It then adds the totals line, works out _pieLeft, and calls
        /// RefreshSlices to draw the pie.
        /// </summary>
        private void CreatePieChart(ref ArrayList textVals, ArrayList numVals)
        {
            // create: pieChartPic + all of the label name / value:
            int lineSpacing = 2;         // modified for font size
            int thisi = 0;

            try
            {
                _pieLeft = 0;

                // SMALL or any other value keeps the spacing of 2; MEDIUM gives 3 and LARGE gives
                // 4 pixels between legend rows.
                switch (_fontSize ?? "")
                {
                    case "MEDIUM":
                        {
                            lineSpacing = 3;
                            break;
                        }

                    case "LARGE":
                        {
                            lineSpacing = 4;
                            break;
                        }
                }

                // create legend:
                int legTop = _defaultTop;
                int loopTo = textVals.Count - 1;
                for (thisi = 0; thisi <= loopTo; thisi++)
                {
                    bool okToInclude = true;
                    // With empty values excluded, any entry whose text contains _emptyValue gets
                    // no legend row and so no slice.
                    if (textVals[thisi].ToString().Contains(_emptyValue) && _excludeEmptyValues)
                        okToInclude = false;

                    if (okToInclude == true)
                    {
                        // new:
                        double amount = Conversions.ToDouble(RuntimeHelpers.GetObjectValue(numVals[thisi]));
                        // Empty texts display as _emptyValue, and an empty entry whose amount is
                        // also 0 is skipped so it does not take a legend row.
                        string tmpOut = _emptyValue;
                        if (textVals[thisi].ToString().Length > 0)
                            tmpOut = textVals[thisi].ToString();

                        // if 0 and emptyvalue:
                        if (!(amount == 0.0d & tmpOut == _emptyValue))
                        {
                            // The label is added to the panel before it is set up; its Name uses
                            // the list index, so skipped entries leave gaps in the numbering.
                            var tmpL = new Label();
                            Panel1.Controls.Add(tmpL);
                            tmpL.Name = "n" + thisi;
                            tmpL.Top = legTop;
                            tmpL.Left = _defaultLeft;
                            tmpL.Font = Font;
                            tmpL.BackColor = Color.LightGray;
                            tmpL.ForeColor = Color.White;
                            tmpL.BorderStyle = BorderStyle.FixedSingle;
                            tmpL.TextAlign = ContentAlignment.MiddleRight;
                            // RefreshSlices reads this Tag back as the slice size, so only value
                            // labels may carry a number other than -1 here.
                            tmpL.Tag = Math.Abs(amount);
                            // All value labels share the measured width, so the name labels after
                            // them start at the same x.
                            tmpL.Width = _pieLabelWidth;
                            tmpL.Text = Strings.FormatNumber(amount, _numDecimals, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
                            var withBlock = tmpL;
                            withBlock.BringToFront();
                            withBlock.Visible = true;
                            tmpL.DoubleClick += DoubleClickChart;


                            // add its name:
                            var tmpLt = new Label();
                            Panel1.Controls.Add(tmpLt);
                            var withBlock1 = tmpLt;
                            withBlock1.Name = "t" + thisi;
                            withBlock1.Top = legTop + 2;
                            // The name label sits one _defaultLeft gap to the right of its value
                            // label and 2 pixels lower.
                            withBlock1.Left = tmpL.Left + tmpL.Width + _defaultLeft;
                            withBlock1.Font = Font;
                            withBlock1.AutoSize = true;
                            withBlock1.ForeColor = Color.Black;
                            withBlock1.BackColor = Color.White;
                            withBlock1.BorderStyle = BorderStyle.None;
                            withBlock1.TextAlign = ContentAlignment.MiddleLeft;
                            withBlock1.UseMnemonic = true;
                            if (_includePercentsAndTotal)
                            {
                                // The percentage uses the signed total and its absolute value is
                                // shown with one decimal; 25 out of 200 gives 12.5%. A signed
                                // total of 0 makes the division infinite or undefined.
                                double pct = amount / _totalValueActual;
                                withBlock1.Text = tmpOut + " (" + Strings.FormatPercent(Math.Abs(pct), 1, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + ")";
                            }
                            else
                            {
                                withBlock1.Text = tmpOut;
                            }

                            // Tracks the widest auto-sized name label, which decides where the pie
                            // can start.
                            if (withBlock1.Width > _pieLeft)
                                _pieLeft = withBlock1.Width;

                            // "-1" marks this label as legend text so RefreshSlices skips it when
                            // drawing slices.
                            withBlock1.Tag = "-1";
                            withBlock1.BringToFront();
                            withBlock1.Visible = true;


                            // increment the spacer:
                            legTop = legTop + tmpL.Height + lineSpacing;
                            // Grows the panel after every row so the legend fits with 30 pixels to
                            // spare.
                            Panel1.Height = legTop + 30;
                        }
                    }
                }  // i As Integer = 0 To textVals.Count - 1

                // The pie starts past the widest name label, the value column and gaps: with names
                // 120 wide and values 50 wide, _pieLeft is 120 + 9 + 50 + 30 = 209.
                _pieLeft = _pieLeft + _defaultLeft + _pieLabelWidth + 30;

                // Leaves a gap above the totals line; the larger 70 pixel gap applies when the
                // chart runs invisibly.
                if (IsRunningInvisible == false)
                    legTop = legTop + 10;
                else
                    legTop = legTop + 70;


                // totals line:
                if (_includePercentsAndTotal)
                {
                    // Counts every entry passed in, including any "<All Others>" entry and entries
                    // left out of the legend, and is the divisor for the average.
                    int recordCount = textVals.Count;

                    var lblTotal = new Label();
                    Panel1.Controls.Add(lblTotal);
                    var withBlock2 = lblTotal;
                    withBlock2.Name = "lblTotal";
                    withBlock2.Top = legTop;
                    withBlock2.Left = _defaultLeft;
                    withBlock2.Font = Font;
                    withBlock2.AutoSize = true;
                    withBlock2.ForeColor = Color.Black;
                    withBlock2.BackColor = Color.White;
                    withBlock2.BorderStyle = BorderStyle.None;
                    withBlock2.TextAlign = ContentAlignment.MiddleLeft;

                    string disTxt = "";
                    // Matches the stored calculation type exactly, so only the upper-case strings
                    // "AVG" and "COUNT" get their own wording and anything else shows "TOTAL".
                    switch (_calculationType ?? "")
                    {
                        case "AVG":
                            {
                                {
                                    // The average shown is the mean of the group values, for
                                    // example groups averaging 4 and 6 give 5, not an average over
                                    // all rows.
                                    disTxt = "AVERAGE: " + Strings.FormatNumber(_totalValueActual / recordCount, _numDecimals, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
                                    if (_includeCountsOnLegend)
                                        disTxt = disTxt + " [" + Strings.FormatNumber(_totalCount, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + "]";
                                    break;
                                }
                            }

                        case "COUNT":
                            {
                                // In COUNT mode the group values are row counts, so their total is
                                // shown with no decimals and without a bracketed count.
                                disTxt = "TOTAL COUNT: " + Strings.FormatNumber(_totalValueActual, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
                                break;
                            }

                        default:
                            {
                                disTxt = "TOTAL: " + Strings.FormatNumber(_totalValueActual, _numDecimals, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
                                if (_includeCountsOnLegend)
                                    disTxt = disTxt + " [" + Strings.FormatNumber(_totalCount, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + "]";
                                break;
                            }
                    }
                    withBlock2.Text = disTxt;

                    // A totals line wider than the legend pushes the pie further right, to the
                    // label's right edge plus 10.
                    if (withBlock2.Left + withBlock2.Width > _pieLeft)
                        _pieLeft = withBlock2.Left + withBlock2.Width + 10;

                    withBlock2.UseMnemonic = true;
                    // "-1" keeps the totals label out of the slices.
                    withBlock2.Tag = "-1";
                    withBlock2.Visible = true;
                    withBlock2.BringToFront();

                    // The panel grows below the totals line as it does below each legend row.
                    legTop = legTop + lblTotal.Height + lineSpacing;
                    Panel1.Height = legTop + 30;

                    // keep:
                    lblTotal.DoubleClick += DoubleClickChart;
                }


                _updateColors = true;
                // RefreshSlices runs without isResizing, so every value label gets a new random
                // colour.
                RefreshSlices();
            }
            catch (Exception ex)
            {
                _RequestLogErrorEvent?.Invoke("Create Pie Chart", ex.Message + "\r\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Removes the current pie picture: any controls inside it move back to Panel1, hidden at
        /// the origin, then the picture and its background image are disposed.
        /// </summary>
        private void ClearSlices()
        {
            try
            {
                // Nothing to clear before the first draw or after a previous clear.
                if (_pieChartPic == null)
                    return;

                // unload all slices from the picture box:
                foreach (Control c in _pieChartPic.Controls)
                {
                    Panel1.Controls.Add(c);
                    c.Location = new Point(0, 0);
                    c.Visible = false;
                }

                Panel1.Controls.Remove(_pieChartPic);
                // The background image was loaded with Image.FromFile, which keeps the file open,
                // so disposing it releases the temp file.
                if (_pieChartPic.BackgroundImage != null)
                    _pieChartPic.BackgroundImage.Dispose();
                _pieChartPic.Dispose();
                _pieChartPic = null;
            }
            catch (Exception ex)
            {
                _RequestLogErrorEvent?.Invoke("ClearSlices", ex.Message + "\r\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Redraws the pie as a square bitmap sized to the space right of the legend: with a 385
        /// pixel panel and _pieLeft 209 the side is 385 - 18 - 209 = 158 pixels, and a panel
        /// shorter than that grows to the side plus 40. Each value label found on Panel1 becomes
        /// one slice in control order.
        /// </summary>
        private void RefreshSlices(bool isResizing=false)
        {
            // NOTE: total for each shown numbers total to display immediately below them - no spacing
            int pieWidth = Panel1.Width - (_defaultLeft * 2) - _pieLeft;

            // 20190313: adjust height for next create:
            if (Panel1.Height < pieWidth)
                Panel1.Height = pieWidth + 40;

            // these match controls unloaded/loaded:
            var picPos = new Point(_pieLeft, _defaultTop * 2);
            // Slices are drawn inset 2 pixels on each side of the bitmap so the pie edge is not
            // clipped.
            var subPos = new Point(2, 2);
            var picSize = new Size(pieWidth, pieWidth);
            var subSize = new Size(pieWidth - 4, pieWidth - 4);

            // need new bitmap for drawing:
            var subOut = new Bitmap(pieWidth, pieWidth);
            // The Graphics and the bitmap are disposed in the finally block, whatever happens.
            var pieChart = Graphics.FromImage(subOut);
            float startAngle = 0.0f;

            try
            {
                // The old picture must go first so the loop below does not meet it or its
                // background among the panel's controls.
                ClearSlices(); // remove old slices
                // The white fill gives the bitmap an opaque background before the slices are
                // drawn.
                pieChart.FillRectangle(new SolidBrush(Color.White), 0, 0, pieWidth, pieWidth);

                // create the new container:
                _pieChartPic = new PictureBox();
                // The new picture is added to the panel, so its "-1" Tag is what keeps it out of
                // the slice loop below.
                Panel1.Controls.Add(_pieChartPic);
                var withBlock = _pieChartPic;
                withBlock.BackgroundImageLayout = ImageLayout.Zoom;
                withBlock.Name = "pix";
                withBlock.Tag = "-1";
                withBlock.Location = picPos;
                withBlock.Size = picSize;
                withBlock.BorderStyle = BorderStyle.None;
                withBlock.BackColor = Color.White;
                withBlock.Font = Font;
                withBlock.BringToFront();
                withBlock.Visible = true;
                // Double-clicking the pie is reported like a double-click on the legend.
                _pieChartPic.DoubleClick += DoubleClickChart;

                // Layout stays suspended while the slices are drawn and resumes after the bitmap
                // has been placed.
                Panel1.SuspendLayout();

                // load each pie slice:
                foreach (Control ctrl in Panel1.Controls)
                {
                    // Every panel control's Tag is read as a number: value labels carry their
                    // amount and everything else carries "-1".
                    float amount = Conversions.ToSingle(ctrl.Tag);
                    // Only value labels get past this test, so the cast to Label below holds for
                    // every control that does.
                    if (amount != -1.0f)
                    {
                        amount = Math.Abs(amount);
                        var tmpLabel = (Label)ctrl;
                        var colAct = tmpLabel.BackColor;

                        // keep same color when resizing the chart:
                        if (!isResizing)
                            colAct = tmpLabel.BackColor = RandomRGBColor();
                        // The sweep is the slice's share of the absolute total in degrees: with
                        // amounts 30 and 70 the first slice sweeps 108 degrees and the second 252.
                        float sweepAngle = (float)(amount * 100.0f / _totalPieValue * 360.0d / 100.0d);
                        // startAngle is kept as a running percentage and turned into degrees here,
                        // so after a 30% slice the next one starts at 30 * 3.6 = 108 degrees.
                        float currentAngle = startAngle * 360.0f / 100.0f;

                        var newBounds = new Rectangle(subPos, subSize);

                        // Each slice fades horizontally from WhiteSmoke on the left to its colour
                        // across the bitmap's width.
                        LinearGradientBrush linearBrush = new LinearGradientBrush(new Point(0, 0), new Point(newBounds.Width, 0), Color.WhiteSmoke, colAct);
                        pieChart.FillPie(linearBrush, newBounds, currentAngle, sweepAngle);


                        // keep track of where we are at:
                        startAngle = (float)(startAngle + (amount * 100.0f / _totalPieValue));
                    }
                }

                // save to temp file, too:
                if (subOut != null)
                {
                    // Stays empty unless a handler for _RequestCreateTempFile fills in a path.
                    string expName = "";
                    _RequestCreateTempFileEvent?.Invoke(ref expName, ".bmp");
                    if (expName.Length > 0)
                    {
                        // Saves with Bitmap.Save's default format, whatever extension the handler
                        // returned.
                        subOut.Save(expName);
                        // The picture shows the image reloaded from the file rather than subOut,
                        // so disposing subOut in the finally block does not blank the chart.
                        _pieChartPic.BackgroundImage = Image.FromFile(expName);
                    }
                }

                _updateColors = false;
                Panel1.ResumeLayout();
            }
            catch (Exception ex)
            {
                _RequestLogErrorEvent?.Invoke("Refresh Chart", ex.Message + "\r\n" + ex.ToString());
            }
            finally
            {
                // The drawing bitmap and Graphics are released after success and after errors.
                subOut.Dispose();
                pieChart.Dispose();
            }
        }
    }
}
