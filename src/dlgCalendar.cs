/*
 * Builds a fixed tool-window dialog in code around a `MonthCalendar` and lays out its buttons on
 * Load from the calendar's real size. `ShowCalendar` sets the starting selection, shows the dialog
 * modally and reads `SelectionStart` only when the dialog closes with OK, which OK or clicking a
 * date produces.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Date picker behind gDialogs.ShowCalendar. It opens on the date in the caller's text (today
    /// when that is not a date), with endDate marking the end of the shown range, and returns the
    /// chosen date as short-date text. Cancel gives back the text it was called with, so a field
    /// filled from it keeps its value.
    /// </summary>
    internal class dlgCalendar : baseDlg
    {
        private MonthCalendar Calendar1;
        private Button btnOK;
        private Button btnCancel;
        private Button btnToday;

        public dlgCalendar()
        {
            // Used as the prefix of the log message that `ShowCalendar` writes on error.
            _myName = "dlgCalendar.";
            InitializeComponent();
        }

        /// <summary>
        /// `DateSelected` closes with OK, so clicking a date accepts it at once, while Today only
        /// moves the selection.
        /// </summary>
        private void InitializeComponent()
        {
            Calendar1 = new MonthCalendar();
            btnOK = new Button();
            btnCancel = new Button();
            btnToday = new Button();
            SuspendLayout();
            Calendar1.Location = new Point(10, 10);
            Calendar1.Name = "Calendar1";
            Calendar1.MaxSelectionCount = 366;
            Calendar1.ShowWeekNumbers = false;
            Calendar1.TabIndex = 0;
            btnToday.Name = "btnToday";
            btnToday.Text = "Today";
            btnToday.Size = new Size(70, 26);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Size = new Size(70, 26);
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Size = new Size(70, 26);
            Controls.Add(Calendar1);
            Controls.Add(btnToday);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgCalendar";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Choose A Date";
            Font = new Font("Arial", 9f);
            ResumeLayout(false);
            btnOK.Click += (s, e) => { _isClosing = true; DialogResult = DialogResult.OK; };
            btnCancel.Click += (s, e) => { _isClosing = true; DialogResult = DialogResult.Cancel; };
            btnToday.Click += (s, e) => Calendar1.SetDate(DateTime.Today);
            Calendar1.DateSelected += (s, e) => { _isClosing = true; DialogResult = DialogResult.OK; };
            Load += dlgCalendar_Load;
        }

        private void dlgCalendar_Load(object sender, EventArgs e)
        {
            // Sized around the calendar once it has its real size.
            Size calSize = Calendar1.Size;
            // With a 227×162 calendar at (10,10), `btnTop` is 180, Cancel sits at x 167, OK at x
            // 91, and the client area becomes 247×216.
            int btnTop = Calendar1.Top + calSize.Height + 8;
            btnToday.Location = new Point(10, btnTop);
            btnCancel.Location = new Point(Calendar1.Left + calSize.Width - 70, btnTop);
            btnOK.Location = new Point(btnCancel.Left - 76, btnTop);
            ClientSize = new Size(calSize.Width + 20, btnTop + 36);
        }

        internal string ShowCalendar(string currentDate, string endDate = "")
        {
            // A null input becomes empty text, so the method never returns null.
            string result = currentDate ?? "";
            try
            {
                DateTime startDt = DateTime.Today;
                if (Information.IsDate(currentDate))
                {
                    startDt = Conversions.ToDate(currentDate);
                }
                DateTime endDt = startDt;
                // An end date before the start is ignored, so the selection covers only the start
                // day.
                if (Information.IsDate(endDate) && Conversions.ToDate(endDate) >= startDt)
                {
                    endDt = Conversions.ToDate(endDate);
                }
                Calendar1.SelectionRange = new SelectionRange(startDt, endDt);
                if (ShowDialog() == DialogResult.OK)
                {
                    // Only the first day is returned, even when the selection spans several days.
                    result = Calendar1.SelectionStart.ToShortDateString();
                }
            }
            catch (Exception ex)
            {
                // On error the failure is logged, and the caller gets back the text it passed in.
                ProjectData.SetProjectError(ex);
                gLogs.WriteErrorLog(_myName + "ShowCalendar:\r\n" + ex.Message, ex.ToString(), true);
                ProjectData.ClearProjectError();
            }
            return result;
        }
    }
}
