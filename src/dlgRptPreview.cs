/*
 * Hosts a report preview control inside a dialog and forwards preview, print and PDF export
 * requests to it. Each entry point first calls SetupInterface, which creates the preview control
 * when none exists, sizes it to the form, puts the close button on top of it, and hooks the
 * control's ClosePage event through the _ctrlPreview property setter. The close button and the
 * control's ClosePage event both end in CloseThisPage, which closes the control before the form.
 * FormClosing then removes the control and clears the field, so a later call builds a new one.
 * Resize and visibility changes keep the control sized to the form.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
    internal partial class dlgRptPreview
    {
        public dlgRptPreview() : base()
        {
            // The same handler runs on VisibleChanged as well as Resize, so the control is sized
            // when the form is shown and not only when it is resized.
            Resize += dlgDataRptPreview_Resize;
            VisibleChanged += dlgDataRptPreview_Resize;
            FormClosing += dlgDataRptPreview_FormClosing;
            // Going through the property setter with null leaves the ClosePage handler unhooked
            // until SetupInterface assigns a real control.
            _ctrlPreview = null;
            EMailSubjectTemplate = "";
            EmailFileNameTemplate = "";

            // This call is required by the designer.
            InitializeComponent();
        }


        /// <summary>
        /// The email templates must be copied onto the control before it renders. The form is shown
        /// only when previewReport is true: modal if showModal is set, otherwise non-modal unless
        /// the form is already disposed. With previewReport false, the control still receives the
        /// data but the form stays hidden. Exceptions are logged and not rethrown.
        /// </summary>
        internal void ShowReportPrintPreview(ref System.Data.DataTable rptDataTable, string layoutFileName, string fontColor, string fontName, bool previewReport, string reportTitle = "", string reportID = "", string attachToRecordID = "", string attachTableName = "", string queryPromptText = "", string queryResultsText = "", bool showModal = false, bool useTodayDate = false)
        {
            try
            {
                if (!SetupInterface())
                {
                    return;
                }

                _ctrlPreview.EMailSubjectTemplate = EMailSubjectTemplate;
                _ctrlPreview.EmailFileNameTemplate = EmailFileNameTemplate;
                Text = "Reports: " + layoutFileName;
                _ctrlPreview.ShowReportPrintPreview(ref rptDataTable, layoutFileName, fontColor, fontName, previewReport, reportTitle, reportID, attachToRecordID, attachTableName, queryPromptText, queryResultsText, useTodayDate);
                WindowState = FormWindowState.Maximized;
                _isLoaded = true;
                if (previewReport)
                {
                    if (showModal)
                    {
                        ShowDialog();
                    }
                    else if (!IsDisposed)
                    {
                        Show();
                    }
                }
            }


            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        internal void PrintReport(ref System.Data.DataTable rptDataTable, string layoutFileName, string fontColor, string fontName, string reportID = "", string queryPromptText = "", string queryResultsText = "")
        {
            try
            {
                // The report is printed without showing the form; if setup fails, nothing happens
                // and the caller gets no error.
                if (SetupInterface())
                {
                    _ctrlPreview.PrintReport(ref rptDataTable, layoutFileName, fontColor, fontName, reportID, false, queryPromptText, queryResultsText);
                }
            }


            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

        }

        internal void SaveReportAsPDFFile(ref System.Data.DataTable rptDataTable, string layoutFileName, string fontColor, string fontName, string exportFilePath, bool addToMailbox, string reportID = "", string queryPromptText = "", string queryResultsText = "")
        {
            try
            {
                // As with printing, the export runs without showing the form.
                if (SetupInterface())
                {
                    _ctrlPreview.SaveReportAsPDFFile(ref rptDataTable, layoutFileName, fontColor, fontName, exportFilePath, addToMailbox, reportID, queryPromptText, queryResultsText);
                }
            }


            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }

        }

        /// <summary>
        /// Returns true only when a preview control exists after setup. A control is built only
        /// when the field is null: on first use, or after FormClosing has cleared it.
        /// </summary>
        private bool SetupInterface()
        {
            var returnBoolean = false;
            try
            {
                _myName = "dlgDataRptPreview.";
                _isClosing = true;
                if (_ctrlPreview is null)
                {
                    _ctrlPreview = new ctrlRptPreview();
                    Controls.Add(_ctrlPreview);
                    var withBlock = _ctrlPreview;
                    withBlock.Location = new Point(2, 2);
                    // ResizeMe runs before the control is anchored, so it starts at the form size
                    // less a fixed margin.
                    ResizeMe();
                    withBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
                    withBlock.Visible = true;
                    var withBlock1 = btnClose;
                    // The button is shrunk to 26 by 26 and brought to the front so it stays
                    // visible over the control's top-left corner.
                    withBlock1.Size = new Size(26, 26);
                    withBlock1.Location = new Point(6, 3);
                    withBlock1.BringToFront();
                    var toolTipHelper = new ToolTip();
                    toolTipHelper.SetToolTip(btnClose, "Close Report");
                    btnClose.Select();
                }

                returnBoolean = _ctrlPreview is not null;
                return returnBoolean;
            }

            catch (Exception ex)
            {
                returnBoolean = false;
                gLogs.WriteToLog(ref ex);
            }

            return returnBoolean;
        }

        private void dlgDataRptPreview_Resize(object sender, EventArgs e)
        {
            ResizeMe();
        }

        private void ResizeMe()
        {
            try
            {
                if (_ctrlPreview is not null)
                {
                    // Uses the form's outer size, not its client size: a form 800 wide by 600 high
                    // gives a control 792 by 560.
                    _ctrlPreview.Size = new Size(Width - 8, Height - 40);
                }
            }


            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        /// <summary>
        /// Setting the field to null through the setter also unhooks ClosePage. Errors here are
        /// ignored so closing is not blocked.
        /// </summary>
        private void dlgDataRptPreview_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_ctrlPreview is not null)
                {
                    Controls.Remove(_ctrlPreview);
                    _ctrlPreview = null;
                }
            }


            catch (Exception)
            {
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            CloseThisPage();
        }

        private void _ctrlPreview__ClosePage()
        {
            CloseThisPage();
        }

        /// <summary>
        /// The control is told to close before the form closes; any exception is swallowed.
        /// </summary>
        private void CloseThisPage()
        {
            try
            {
                _isClosing = true;
                _ctrlPreview.CloseControl();
                Close();
            }


            catch (Exception)
            {
            }
        }
    }
}
