/*
 * Turns a DataTable and a report layout file into a generated dbATReport, then shows it in an
 * embedded PrintViewer with a floating toolbar, prints it, or exports it to PDF without showing
 * it. ShowReportPrintPreview, PrintReport and SaveReportAsPDFFile copy their arguments into fields
 * and then call GenerateReport, which fills the report from those fields and from company data
 * loaded once per instance. Toolbar actions set routing flags such as _FTPFiles, _attachDocInDB,
 * _exportToFolder, _emailDocument and _addToMailbox, then ask the viewer for a PDF or an image.
 * The viewer's PDFFileCreatedForEmail and ImageCreatedFromDocument handlers read those flags to
 * upload, attach, save, email or queue the file, so the flags must be set before each export
 * starts. CloseControl deletes the layout file and releases the report, designer, viewer and
 * toolbar.
 */
using DataReports;
using DataReports.Design.UserDesigner;
using DataReports.Viewer;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace BaseCode6
{
    internal partial class ctrlRptPreview
    {
        /// <summary>
        /// Prefix put in front of the error text in GenerateReport's failure message box.
        /// </summary>
        private string _myName = "ctrlDataRptPreview.";
        /// <summary>
        /// Set by the host. Only ShowReportPrintPreview copies it into _emailSubject, and
        /// PDFFileNameFromPrintViewer uses that subject as the PDF name when no document name is
        /// set.
        /// </summary>
        internal string EMailSubjectTemplate = "";
        /// <summary>
        /// Copied into _documentName by ShowReportPrintPreview. RenameFileName also reads it
        /// directly and offers it as the suggested name.
        /// </summary>
        internal string EmailFileNameTemplate = "";
        /// <summary>
        /// Backing field. Assign through _printViewer1 so that viewer events are moved to the new
        /// instance.
        /// </summary>
        private PrintViewer __printViewer1;
        /// <summary>
        /// The report built by the last successful GenerateReport. CloseReportObjects blanks its
        /// text properties and disposes it.
        /// </summary>
        private dbATReport _dataRpt = null;
        /// <summary>
        /// Designer that loads the layout file. GenerateReport keeps it after loading because it
        /// reads the page margins from it. CloseReportObjects disposes both the designer and its
        /// Report.
        /// </summary>
        private EndUserDesigner _dsnBuild = null;
        /// <summary>
        /// Path of the layout file. CloseControl deletes this file, so a caller must not pass a
        /// file it needs to keep.
        /// </summary>
        private string _layoutFile = "";
        /// <summary>
        /// Refreshed only by ShowReportPrintPreview. On the PrintReport and SaveReportAsPDFFile
        /// paths it keeps its last value, which starts as true. SendDocumentInEmail sends nothing
        /// while it is false.
        /// </summary>
        private bool _outlookEnabled = true;
        private string _designName = "";
        /// <summary>
        /// Source data for the report. GenerateReport shows "There is no data available to print."
        /// when this is null, and the HTML, data and worksheet actions do nothing.
        /// </summary>
        private DataTable _rptDataTbl = null;
        /// <summary>
        /// Cleared by ChooseFileType. While it is true, PDFDocumentCreatedFromReport ignores every
        /// PDF the viewer reports.
        /// </summary>
        private bool _isRunningMassEmail = false;
        private bool _isRunningBatchPrint = false;
        private string _queryPromptText = "";
        private string _queryResultsText = "";
        /// <summary>
        /// Filled from EMailSubjectTemplate. It is used as the mail subject and as a fallback PDF
        /// name in PDFFileNameFromPrintViewer.
        /// </summary>
        private string _emailSubject = "";
        private string _emailAddressList = "";
        private string _emailAddressListCC = "";
        private string _emailAddressListBCC = "";
        private string _emailBodyText = "";
        /// <summary>
        /// Preferred base name for exported files. It is cleaned with CleanupFileName before use.
        /// When it is empty, callers fall back to the design name, the email subject or a generated
        /// name.
        /// </summary>
        private string _documentName = "";
        /// <summary>
        /// Target path for PDF exports. When it is empty, AddDocumentToMailbox and CreateDocument
        /// create a temp file and store its path here, so later exports from this control reuse
        /// that same path. An empty value makes ExportToHTMLDoc ask the user for a path.
        /// </summary>
        private string _exportFilePath = "";
        /// <summary>
        /// Image format chosen in ChooseFileType, with no dot, for example "png". It is empty after
        /// a PDF choice.
        /// </summary>
        private string _imageExtension = "";
        /// <summary>
        /// Passed to every ExportDocumentAsPDF call in this class.
        /// </summary>
        private bool _embedFonts = true;
        /// <summary>
        /// When true, ChooseFileType skips the format list and always exports a PDF.
        /// </summary>
        private bool _directExportToPDF = false;
        /// <summary>
        /// Base name for temp PDFs in AddDocumentToMailbox and CreateDocument. Only
        /// ShowReportPrintPreview sets it, so the other entry points use whatever it already holds.
        /// </summary>
        private string _reportTitle = "";
        private string _reportKey = "";
        private string _emailFilter = "";
        private string _emailCompanyFld = "";
        private bool _enableImageFeatures = false;
        /// <summary>
        /// Passed unchanged to dbATReport.TextColor in GenerateReport.
        /// </summary>
        private string _defaultColor = "-1";
        /// <summary>
        /// Font that CheckXMLFile writes into the layout in place of DEF_FONT.
        /// </summary>
        private string _defaultFont = "Arial";
        /// <summary>
        /// Record id passed with attachments and mailbox entries.
        /// </summary>
        private string _attachToRecordID = "";
        /// <summary>
        /// Table name paired with _attachToRecordID when attaching or queueing a file.
        /// </summary>
        private string _attachSourceTable = "";
        /// <summary>
        /// The font name CheckXMLFile searches for in the layout text.
        /// </summary>
        private string DEF_FONT = "Arial";
        /// <summary>
        /// Set to true only at the end of a LoadCompanyInfoData run that threw nothing. After a
        /// failure it stays false, so the next GenerateReport tries the load again.
        /// </summary>
        private bool _companyInfoDataIsLoaded = false;
        /// <summary>
        /// Company logo paths with every single backslash doubled by LoadCompanyInfoData. They are
        /// read with File.ReadAllBytes in GenerateReport.
        /// </summary>
        private string _image1FilePath = "";
        private string _image2FilePath = "";
        private string _image3FilePath = "";
        private string _image4FilePath = "";
        /// <summary>
        /// Signature image path. It is looked up only when the current user key is non-empty.
        /// </summary>
        private string _imageSignaturePath = "";
        /// <summary>
        /// Company info slots 1 to 10, filled by CompanyInfoByIndex with the same index.
        /// </summary>
        private string _infoText1 = "";
        private string _infoText2 = "";
        private string _infoText3 = "";
        private string _infoText4 = "";
        private string _infoText5 = "";
        private string _infoText6 = "";
        private string _infoText7 = "";
        private string _infoText8 = "";
        private string _infoText9 = "";
        private string _infoText10 = "";
        /// <summary>
        /// Filled from company info index 99.
        /// </summary>
        private string _infoComments = "";
        private bool _useTodayDate = false;
        /// <summary>
        /// Backing field. Assign through _toolbar so that the ten toolbar events are rewired.
        /// </summary>
        private dlgRptToolbar __toolbar;
        /// <summary>
        /// Routing flags. Each toolbar action sets at most one of _FTPFiles, _attachDocInDB,
        /// _exportToFolder, _emailDocument and _addToMailbox to true and clears the rest. The
        /// created-file handlers test them in that order.
        /// </summary>
        private bool _useEmailSelector = false;
        private bool _exportToFolder = false;
        private bool _attachDocInDB = false;
        private bool _addToMailbox = false;
        private bool _FTPFiles = false;
        private bool _emailDocument = false;

        /// <summary>
        /// Raised by ShowReportPrintPreview when GenerateReport fails, so the host can close the
        /// page that holds this control.
        /// </summary>
        internal delegate void _ClosePageEventHandler();
        internal event _ClosePageEventHandler _ClosePage;

        /// <summary>
        /// The setter unhooks the image and PDF events from the old viewer before storing the new
        /// one, then hooks them to the new viewer. Replacing a viewer therefore never leaves two
        /// viewers calling back. The old viewer is not disposed here.
        /// </summary>
        private PrintViewer _printViewer1
        {
            // Returns the backing field with no other work.
            get
            {
                return __printViewer1;
            }
            // Synchronized locks the instance while the viewer is swapped and its event handlers
            // are rewired.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (__printViewer1 != null)
                {
                    __printViewer1.ImageCreatedFromDocument -= _printViewer1_ImageCreatedFromDocument;
                    __printViewer1.PDFFileCreatedForEmail -= _printViewer1_PDFFileCreatedForEmail;
                }
                __printViewer1 = value;
                if (__printViewer1 != null)
                {
                    __printViewer1.ImageCreatedFromDocument += _printViewer1_ImageCreatedFromDocument;
                    __printViewer1.PDFFileCreatedForEmail += _printViewer1_PDFFileCreatedForEmail;
                }
            }
        }

        /// <summary>
        /// Same pattern as _printViewer1. Each assignment detaches all ten toolbar events from the
        /// previous toolbar and attaches them to the new one, so setting it to null disconnects the
        /// toolbar completely.
        /// </summary>
        private dlgRptToolbar _toolbar
        {
            get
            {
                return __toolbar;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (__toolbar != null)
                {
                    __toolbar._RelocateToolbar -= _toolbar__RelocateToolbar;
                    __toolbar._AttachInDatabase -= _toolbar__AttachInDatabase;
                    __toolbar._CreateChartPreview -= _toolbar__CreateChartPreview;
                    __toolbar._EmailDirectToOutlook -= _toolbar__EmailDirectToOutlook;
                    __toolbar._EmailStoreInFileAttacher -= _toolbar__EmailStoreInFileAttacher;
                    __toolbar._ExportPDFToFolder -= _toolbar__ExportPDFToFolder;
                    __toolbar._ExportAsHTML -= _toolbar__ExportAsHTML;
                    __toolbar._ExportData -= _toolbar__ExportData;
                    __toolbar._UploadFTP -= _toolbar__UploadFTP;
                    __toolbar._ShowWorksheet -= _toolbar__ShowWorksheet;
                }
                __toolbar = value;
                if (__toolbar != null)
                {
                    __toolbar._RelocateToolbar += _toolbar__RelocateToolbar;
                    __toolbar._AttachInDatabase += _toolbar__AttachInDatabase;
                    __toolbar._CreateChartPreview += _toolbar__CreateChartPreview;
                    __toolbar._EmailDirectToOutlook += _toolbar__EmailDirectToOutlook;
                    __toolbar._EmailStoreInFileAttacher += _toolbar__EmailStoreInFileAttacher;
                    __toolbar._ExportPDFToFolder += _toolbar__ExportPDFToFolder;
                    __toolbar._ExportAsHTML += _toolbar__ExportAsHTML;
                    __toolbar._ExportData += _toolbar__ExportData;
                    __toolbar._UploadFTP += _toolbar__UploadFTP;
                    __toolbar._ShowWorksheet += _toolbar__ShowWorksheet;
                }
            }
        }

        /// <summary>
        /// Move and Resize both resize the viewer and move the toolbar. Both helpers do nothing
        /// while the viewer or toolbar is null, so size changes raised before a report is shown
        /// have no effect.
        /// </summary>
        public ctrlRptPreview()
        {
            Move += UpdateToolbarLocation;
            Resize += UpdateToolbarLocation;
            InitializeComponent();
        }

        /// <summary>
        /// Main preview path. The method saves the old zoom and frees the old report, stores the
        /// new arguments, generates the report, then shows the toolbar and points a live viewer at
        /// the document. If generation fails, _ClosePage is raised instead. Exceptions are logged
        /// rather than rethrown.
        /// </summary>
        internal void ShowReportPrintPreview(ref DataTable rptDataTable, string layoutFileName, string fontColor, string fontName, bool previewReport, string reportTitle = "", string reportID = "", string attachToRecordID = "", string attachTableName = "", string queryPromptText = "", string queryResultsText = "", bool useTodayDate = false)
        {
            try
            {
                // Checked first because ShowToolbar hides the Outlook and mailbox buttons, and
                // SendDocumentInEmail refuses to send, while this is false.
                _outlookEnabled = gMSOutlook.OutlookIsActive(true);
                // Must run before _designName is overwritten. CloseReportObjects saves the
                // viewer's zoom under the design name of the report being replaced.
                CloseReportObjects();
                EnableImageFeatures();
                // The table name serves as the design name. It is used for preference keys, the
                // viewer title and file names.
                _designName = rptDataTable.TableName;
                _rptDataTbl = rptDataTable;
                _layoutFile = layoutFileName;
                _queryPromptText = queryPromptText;
                _queryResultsText = queryResultsText;
                _defaultFont = fontName;
                _defaultColor = fontColor;
                _reportTitle = reportTitle;
                _useTodayDate = useTodayDate;
                _emailSubject = EMailSubjectTemplate;
                _documentName = EmailFileNameTemplate;
                // With no title given, a table named "Sales_By_Month" gives the title "Sales By
                // Month".
                if (_reportTitle.Length == 0)
                {
                    _reportTitle = _designName.Replace("_", " ");
                }
                _attachSourceTable = attachTableName;
                _attachToRecordID = attachToRecordID;
                Text = "Reports: " + layoutFileName;
                // GenerateReport replaces _dataRpt with the newly built report.
                if (GenerateReport(ref _dataRpt, reportID))
                {
                    string pdfFileName = "";
                    string baseName = "";
                    // Tests the reportTitle argument rather than _reportTitle. With no title, the
                    // table name is cleaned instead, so "Sales_By_Month" stays "Sales_By_Month".
                    baseName = reportTitle.Length <= 0 ? gText.CleanupFileName(_designName) : gText.CleanupFileName(reportTitle);
                    pdfFileName = gFiles.CreateTempDirTempFile(".pdf", baseName, "");
                    // Removes any earlier file at the temp path, so a PDF found there later was
                    // written by this viewer.
                    if (File.Exists(pdfFileName))
                    {
                        File.Delete(pdfFileName);
                    }
                    ShowToolbar();
                    // A viewer is created when none exists or when ClosePrintViewerControl or the
                    // host has disposed it. Otherwise the existing viewer is reused.
                    if (_printViewer1 == null)
                    {
                        _printViewer1 = new PrintViewer();
                        Controls.Add(_printViewer1);
                    }
                    else if (_printViewer1.IsDisposed)
                    {
                        _printViewer1 = new PrintViewer();
                        Controls.Add(_printViewer1);
                    }
                    // The zoom is stored per design name by CloseReportObjects. When nothing has
                    // been saved yet, it falls back to "100%".
                    string zoomSetting = gPrefs.UserPrefRead(_designName, "ZoomPageWidth", false);
                    if (zoomSetting.Length == 0)
                    {
                        zoomSetting = "100%";
                    }
                    PrintViewer viewer = _printViewer1;
                    viewer.pdfFilename = pdfFileName;
                    viewer.pdfTitle = _designName.Replace("_", " ");
                    viewer.Dock = DockStyle.None;
                    viewer.Font = new Font("Arial", 9f, FontStyle.Regular);
                    viewer.Location = new Point(2, 2);
                    // Called after Location is set, so the viewer fills the control minus the
                    // margins.
                    ResizePrintViewer();
                    // The complement of None sets every anchor bit, so the viewer stays anchored
                    // to all four sides as the control resizes.
                    viewer.Anchor = ~AnchorStyles.None;
                    viewer.Document = _dataRpt.Document;
                    viewer.Visible = true;
                    // Applied after Document is assigned, so the zoom acts on the new document.
                    viewer.ZoomPageWidth = zoomSetting;
                    // Clears any mailbox routing left from SaveReportAsPDFFile, so a later PDF
                    // from the viewer is not queued by mistake.
                    _addToMailbox = false;
                }
                else
                {
                    _ClosePage?.Invoke();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Keeps the viewer 16 pixels narrower and 8 pixels shorter than the control. For example,
        /// an 800 by 600 control gives a 784 by 592 viewer at offset (2, 2).
        /// </summary>
        private void ResizePrintViewer()
        {
            try
            {
                if (_printViewer1 != null)
                {
                    _printViewer1.Size = new Size(checked(Width - 16), checked(Height - 8));
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        /// <summary>
        /// Prints without showing a preview. A new PrintViewer is created and never added to
        /// Controls. showPrintDialog chooses between Print and PrintBatch(false). _designName, the
        /// title and _outlookEnabled are left as they were.
        /// </summary>
        internal void PrintReport(ref DataTable rptDataTable, string layoutFileName, string fontColor, string fontName, string reportID = "", bool showPrintDialog = true, string queryPromptText = "", string queryResultsText = "")
        {
            _layoutFile = layoutFileName;
            _queryPromptText = queryPromptText;
            _queryResultsText = queryResultsText;
            _rptDataTbl = rptDataTable;
            _defaultColor = fontColor;
            _defaultFont = fontName;
            try
            {
                EnableImageFeatures();
                if (GenerateReport(ref _dataRpt, reportID))
                {
                    // Assigning through the property unhooks the events from any earlier viewer
                    // before this one is used.
                    _printViewer1 = new PrintViewer();
                    _printViewer1.Document = _dataRpt.Document;
                    if (showPrintDialog)
                    {
                        _printViewer1.Print();
                    }
                    else
                    {
                        _printViewer1.PrintBatch(false);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Generates the report and writes it as a PDF to exportFilePath without showing it. With
        /// addToMailbox the PDF is queued in the mailbox. Otherwise CreateDocument only writes the
        /// file. An empty exportFilePath makes those methods create a temp file named from
        /// _reportTitle.
        /// </summary>
        internal void SaveReportAsPDFFile(ref DataTable rptDataTable, string layoutFileName, string fontColor, string fontName, string exportFilePath, bool addToMailbox, string reportID = "", string queryPromptText = "", string queryResultsText = "")
        {
            _layoutFile = layoutFileName;
            _exportFilePath = exportFilePath;
            _queryPromptText = queryPromptText;
            _queryResultsText = queryResultsText;
            _rptDataTbl = rptDataTable;
            _defaultColor = fontColor;
            _defaultFont = fontName;
            try
            {
                EnableImageFeatures();
                if (GenerateReport(ref _dataRpt, reportID))
                {
                    // A new, invisible viewer is created because exporting needs a viewer that
                    // holds the generated document.
                    _printViewer1 = new PrintViewer();
                    _printViewer1.Document = _dataRpt.Document;
                    if (addToMailbox)
                    {
                        AddDocumentToMailbox();
                    }
                    else
                    {
                        CreateDocument();
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Builds the report from the fields set by the caller. The method checks the data and the
        /// layout, loads company data or fixes the layout, loads the layout through EndUserDesigner
        /// into memory, binds the data, copies margins, images and texts, and calls Generate. It
        /// returns true only when Generate completes. Every caller passes ref _dataRpt, so the new
        /// object assigned to _dataRpt is the same one reached through dataRpt.
        /// </summary>
        private bool GenerateReport(ref dbATReport dataRpt, string reportID = "")
        {
            bool success = false;
            MemoryStream layoutStream = new MemoryStream();
            string message = "";
            try
            {
                // Each check that fails sets a message, and a single message box shows it below.
                // No report is built in that case.
                if (_rptDataTbl != null)
                {
                    if (_layoutFile.Length > 0)
                    {
                        if (File.Exists(_layoutFile))
                        {
                            // Company info, logos and the signature are loaded once per control
                            // instance. Later reports reuse the cached values, so changes made
                            // after the first load are not seen until a new control is created.
                            // Each later layout still gets its font and ending checked.
                            if (!_companyInfoDataIsLoaded)
                            {
                                LoadCompanyInfoData();
                            }
                            else
                            {
                                CheckXMLFile(_layoutFile, _defaultFont);
                            }
                            // A fresh designer is created on every run. Any earlier one is
                            // disposed only by CloseReportObjects.
                            _dsnBuild = new EndUserDesigner();
                            _dsnBuild.LoadLayout(_layoutFile);
                            _dsnBuild.SaveLayout(layoutStream);
                            // The stream is rewound after SaveLayout so that LoadLayout reads it
                            // from the start.
                            layoutStream.Position = 0L;
                            _dataRpt = new dbATReport();
                            // Binding to DefaultView means any sort or row filter on the table's
                            // default view applies to the report.
                            dataRpt.DataSource = _rptDataTbl.DefaultView;
                            // LoadLayout takes a ref Stream, so the MemoryStream goes through a
                            // Stream variable. It is cast back afterwards so the finally block
                            // closes the right object. A non-MemoryStream coming back would fail
                            // the cast and end in the catch block.
                            Stream reportStream = layoutStream;
                            dataRpt.LoadLayout(ref reportStream);
                            layoutStream = (MemoryStream)reportStream;
                            // Each designer margin is divided by 10 for PageSetting. For example,
                            // a left margin of 100 becomes 10.
                            dataRpt.PageSetting.Margins.Left = (float)(_dsnBuild.Margin.Left / 10d);
                            dataRpt.PageSetting.Margins.Right = (float)(_dsnBuild.Margin.Right / 10d);
                            dataRpt.PageSetting.Margins.Top = (float)(_dsnBuild.Margin.Top / 10d);
                            dataRpt.PageSetting.Margins.Bottom = (float)(_dsnBuild.Margin.Bottom / 10d);
                            dataRpt.ReportNumber = reportID;
                            string reportImagePath = "";
                            dataRpt.Image1FilePath = _image1FilePath;
                            dataRpt.Image2FilePath = _image2FilePath;
                            dataRpt.Image3FilePath = _image3FilePath;
                            dataRpt.Image4FilePath = _image4FilePath;
                            dataRpt.ImageSignaturePath = _imageSignaturePath;
                            // Each image file is read into the report only when its path is
                            // non-empty. A missing file throws, and the whole report then fails
                            // with the field and script message.
                            if (_image1FilePath.Length > 0)
                            {
                                dataRpt.ImageFile1 = File.ReadAllBytes(_image1FilePath);
                            }
                            // Reads the image path back from the report and compares it
                            // case-insensitively. If the report changed the value, both paths are
                            // written to the error log, and generation goes on.
                            reportImagePath = dataRpt.Image1FilePath;
                            if (reportImagePath.ToLower() != _image1FilePath.ToLower())
                            {
                                gLogs.WriteErrorLog("Image 1 FilePath = '" + reportImagePath + "'; Local Image 1 Path = '" + _image1FilePath + "'", Conversions.ToString(false), false);
                            }
                            if (_image2FilePath.Length > 0)
                            {
                                dataRpt.ImageFile2 = File.ReadAllBytes(_image2FilePath);
                            }
                            if (_image3FilePath.Length > 0)
                            {
                                dataRpt.ImageFile3 = File.ReadAllBytes(_image3FilePath);
                            }
                            if (_image4FilePath.Length > 0)
                            {
                                dataRpt.ImageFile4 = File.ReadAllBytes(_image4FilePath);
                            }
                            if (_imageSignaturePath.Length > 0)
                            {
                                dataRpt.ImageSignature = File.ReadAllBytes(_imageSignaturePath);
                            }
                            dataRpt.InfoText1 = _infoText1;
                            dataRpt.InfoText2 = _infoText2;
                            dataRpt.InfoText3 = _infoText3;
                            dataRpt.InfoText4 = _infoText4;
                            dataRpt.InfoText5 = _infoText5;
                            dataRpt.InfoText6 = _infoText6;
                            dataRpt.InfoText7 = _infoText7;
                            dataRpt.InfoText8 = _infoText8;
                            dataRpt.InfoText9 = _infoText9;
                            dataRpt.InfoText10 = _infoText10;
                            dataRpt.InfoComments = _infoComments;
                            dataRpt.QueryPromptText = _queryPromptText;
                            dataRpt.QueryResultsText = _queryResultsText;
                            dataRpt.UseTodayDate = _useTodayDate;
                            dataRpt.TextColor = _defaultColor;
                            dataRpt.CustomFieldNames = "";
                            // Exceptions from Generate, such as a layout field missing from the
                            // data, are caught below.
                            dataRpt.Generate();
                            success = true;
                        }
                        else
                        {
                            message = "No report design file found.";
                        }
                    }
                    else
                    {
                        message = "No report design file found.";
                    }
                }
                else
                {
                    message = "There is no data available to print.";
                }
                // Reached only for the missing-data and missing-layout cases. In those cases
                // success is still false.
                if (message.Length > 0)
                {
                    MessageBox.Show(message, "PrintReport Failed");
                }
            }
            catch (Exception ex)
            {
                success = false;
                // The same message is shown for every exception in this method, including failed
                // image reads and layout loads. The exception details go only to the log.
                message = "PrintReport Failed: \r\nThe report design has a field that doesn't exist in the data or a script in the report has failed. Please check the design in Report Designer; if everything appears OK, you may have some 'bad' data in the record(s) you're attempting to print.";
                MessageBox.Show(_myName + message, "Error");
                gLogs.WriteToLog(ref ex, false, "");
            }
            finally
            {
                // Runs on every path, including the early failure messages, so the layout stream
                // is always closed.
                layoutStream.Close();
            }
            return success;
        }

        /// <summary>
        /// Rewrites the layout file in place. It replaces every occurrence of DEF_FONT with
        /// fontName when fontName is non-empty, different and installed. It also adds "&gt;" when
        /// the trimmed text does not end with one. For example, with "Verdana", every "Arial"
        /// anywhere in the text becomes "Verdana". The file is written only when something changed,
        /// and the trimming is saved only together with another change.
        /// </summary>
        private void CheckXMLFile(string fileName, string fontName)
        {
            string xmlText = "";
            bool changed = false;
            try
            {
                if (File.Exists(fileName))
                {
                    xmlText = File.ReadAllText(fileName);
                    xmlText = xmlText.Trim();
                    // Once the font has been replaced, the file no longer contains DEF_FONT, so
                    // later calls make no further font change to it.
                    if (fontName.Length > 0 && fontName != DEF_FONT && gText.FontIsInstalled(fontName))
                    {
                        xmlText = xmlText.Replace(DEF_FONT, fontName);
                        changed = true;
                    }
                    if (!xmlText.EndsWith(">"))
                    {
                        xmlText += ">";
                        changed = true;
                    }
                    if (changed)
                    {
                        // The file is deleted and then written again. If the write fails, the
                        // layout file is left missing and the error is logged.
                        File.Delete(fileName);
                        File.WriteAllText(fileName, xmlText);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Fills the image paths, signature path and info texts from gBase, then runs CheckXMLFile
        /// on the layout. The flag is set last, so only a run that threw nothing marks the data as
        /// loaded. After an exception, the fields loaded so far keep their new values.
        /// </summary>
        private void LoadCompanyInfoData()
        {
            bool loadImage1 = true;
            bool loadImage2 = true;
            bool loadImage3 = true;
            bool loadImage4 = true;
            try
            {
                // GenerateReport already checks the flag. This check also stops a direct second
                // call from reloading.
                if (_companyInfoDataIsLoaded)
                {
                    return;
                }
                if (loadImage1)
                {
                    _image1FilePath = gBase.CompanyLogoByIndex(1);
                    // Each single backslash is doubled unless the path already contains a double
                    // one. For example, C:\Logos\a.png becomes C:\\Logos\\a.png, while a path that
                    // already has "\\" anywhere is left as it is.
                    if (!_image1FilePath.Contains("\\\\"))
                    {
                        _image1FilePath = _image1FilePath.Replace("\\", "\\\\");
                    }
                }
                if (loadImage2)
                {
                    _image2FilePath = gBase.CompanyLogoByIndex(2);
                    if (!_image2FilePath.Contains("\\\\"))
                    {
                        _image2FilePath = _image2FilePath.Replace("\\", "\\\\");
                    }
                }
                if (loadImage3)
                {
                    _image3FilePath = gBase.CompanyLogoByIndex(3);
                    if (!_image3FilePath.Contains("\\\\"))
                    {
                        _image3FilePath = _image3FilePath.Replace("\\", "\\\\");
                    }
                }
                if (loadImage4)
                {
                    _image4FilePath = gBase.CompanyLogoByIndex(4);
                    if (!_image4FilePath.Contains("\\\\"))
                    {
                        _image4FilePath = _image4FilePath.Replace("\\", "\\\\");
                    }
                }
                // The signature is looked up only for a non-empty user key. Otherwise it keeps its
                // previous value, which starts empty.
                string userKey = gBase.UserKeyID();
                if (userKey.Length > 0)
                {
                    _imageSignaturePath = gBase.UserValueByKeyOrName(userKey, "", false, false, false, false, true, false, false);
                }
                _infoText1 = gBase.CompanyInfoByIndex(1);
                _infoText2 = gBase.CompanyInfoByIndex(2);
                _infoText3 = gBase.CompanyInfoByIndex(3);
                _infoText4 = gBase.CompanyInfoByIndex(4);
                _infoText5 = gBase.CompanyInfoByIndex(5);
                _infoText6 = gBase.CompanyInfoByIndex(6);
                _infoText7 = gBase.CompanyInfoByIndex(7);
                _infoText8 = gBase.CompanyInfoByIndex(8);
                _infoText9 = gBase.CompanyInfoByIndex(9);
                _infoText10 = gBase.CompanyInfoByIndex(10);
                _infoComments = gBase.CompanyInfoByIndex(99);
                // The layout is checked here because the first GenerateReport takes this branch
                // instead of calling CheckXMLFile itself.
                if (_layoutFile.Length > 0 && File.Exists(_layoutFile))
                {
                    CheckXMLFile(_layoutFile, _defaultFont);
                }
                _companyInfoDataIsLoaded = true;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        /// <summary>
        /// Repositions the toolbar when the toolbar asks for it.
        /// </summary>
        private void _toolbar__RelocateToolbar()
        {
            LocateTheToolbarForm();
        }

        /// <summary>
        /// Handler for both Move and Resize, wired in the constructor.
        /// </summary>
        private void UpdateToolbarLocation(object sender, EventArgs e)
        {
            ResizePrintViewer();
            LocateTheToolbarForm();
        }

        /// <summary>
        /// Creates the toolbar once and reuses it for later previews. Buttons hidden while Outlook
        /// was inactive are not shown again here. Show(this) makes this control the toolbar's
        /// owner.
        /// </summary>
        private void ShowToolbar()
        {
            try
            {
                if (_toolbar == null)
                {
                    _toolbar = new dlgRptToolbar();
                }
                if (!_outlookEnabled)
                {
                    _toolbar.HideButton("btnOutlook");
                    _toolbar.HideButton("btnMailbox");
                    // Clears the email filter when Outlook is not active.
                    _emailFilter = "";
                }
                _toolbar.Show(this);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Places the toolbar 40 pixels right of and 90 pixels below the parent form's top-left
        /// corner. For example, a form at (100, 50) puts the toolbar at (140, 140). A null
        /// ParentForm throws, and the exception is logged.
        /// </summary>
        private void LocateTheToolbarForm()
        {
            try
            {
                if (_toolbar != null)
                {
                    _toolbar.Location = new Point(checked(ParentForm.Left + 40), checked(ParentForm.Top + 90));
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        /// <summary>
        /// Reads the preference each time a report is set up, so a changed setting applies to the
        /// next report.
        /// </summary>
        private void EnableImageFeatures()
        {
            _enableImageFeatures = gPrefs.PrefImageFeaturesEnabled;
        }

        /// <summary>
        /// Routes the next created file to AttachDocumentToDatabase. The file itself is produced by
        /// ChooseFileType.
        /// </summary>
        private void _toolbar__AttachInDatabase()
        {
            try
            {
                _FTPFiles = false;
                _attachDocInDB = true;
                _exportToFolder = false;
                _useEmailSelector = false;
                _addToMailbox = false;
                _emailDocument = false;
                ChooseFileType("Choose Format To Attach");
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        private void _toolbar__CreateChartPreview()
        {
        }

        /// <summary>
        /// Sends by email with userChoosesEmailAddresses false.
        /// </summary>
        private void _toolbar__EmailDirectToOutlook()
        {
            EmailDocument(false);
        }

        /// <summary>
        /// Sets email routing and stores whether the user picks addresses. The format chooser then
        /// produces the file, which a created-file handler passes to SendDocumentInEmail.
        /// </summary>
        private void EmailDocument(bool userChoosesEmailAddresses)
        {
            try
            {
                _FTPFiles = false;
                _attachDocInDB = false;
                _exportToFolder = false;
                _useEmailSelector = userChoosesEmailAddresses;
                _addToMailbox = false;
                _emailDocument = true;
                ChooseFileType("Choose Format To Email");
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        /// <summary>
        /// The mailbox action always exports a PDF, without offering the format list.
        /// </summary>
        private void _toolbar__EmailStoreInFileAttacher()
        {
            AddDocumentToMailbox();
        }

        /// <summary>
        /// Writes the viewer's document as a PDF to _exportFilePath with mailbox routing on. If the
        /// viewer then raises PDFFileCreatedForEmail, PDFDocumentCreatedFromReport adds the file to
        /// the mailbox. A temp path named from _reportTitle is created when no export path is set.
        /// </summary>
        private void AddDocumentToMailbox()
        {
            try
            {
                if (_exportFilePath.Length == 0)
                {
                    string baseName = _reportTitle;
                    _exportFilePath = gFiles.CreateTempDirTempFile(".pdf", baseName, "");
                }
                _FTPFiles = false;
                _attachDocInDB = false;
                _exportToFolder = false;
                _useEmailSelector = false;
                _addToMailbox = true;
                _emailDocument = false;
                _printViewer1.pdfFilename = _exportFilePath;
                _printViewer1.ExportDocumentAsPDF(_embedFonts);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Writes the PDF to _exportFilePath with every routing flag cleared. If the viewer then
        /// raises PDFFileCreatedForEmail, the path it holds already equals _exportFilePath, so
        /// PDFFileNameFromPrintViewer neither deletes nor copies it, and no routing branch runs.
        /// </summary>
        private void CreateDocument()
        {
            try
            {
                if (_exportFilePath.Length == 0)
                {
                    string baseName = _reportTitle;
                    _exportFilePath = gFiles.CreateTempDirTempFile(".pdf", baseName, "");
                }
                _FTPFiles = false;
                _attachDocInDB = false;
                _exportToFolder = false;
                _useEmailSelector = false;
                _addToMailbox = false;
                _emailDocument = false;
                _printViewer1.pdfFilename = _exportFilePath;
                _printViewer1.ExportDocumentAsPDF(_embedFonts);
            }
            catch (Exception ex)
            {
                // Failures are logged with the target path and design name and are not shown to
                // the user.
                gLogs.WriteErrorLog("The export file '" + _exportFilePath + "' has failed for the document called '" + _designName + "'.", ex.Message + "\r\n" + ex.ToString(), false);
            }
        }

        /// <summary>
        /// Routes the next created file to StoreDocumentInFolder, which asks where to save it.
        /// </summary>
        private void _toolbar__ExportPDFToFolder()
        {
            try
            {
                _FTPFiles = false;
                _attachDocInDB = false;
                _exportToFolder = true;
                _useEmailSelector = false;
                _addToMailbox = false;
                _emailDocument = false;
                ChooseFileType("Choose Format To Export");
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void _toolbar__ExportAsHTML()
        {
            // Passes the current export path. An empty value makes ExportToHTMLDoc ask the user
            // for a path.
            ExportToHTMLDoc(_exportFilePath);
        }

        /// <summary>
        /// Exports the viewed document as HTML. The page name is _documentName, or the design name
        /// when that is empty. A given path has its last extension replaced, for example
        /// C:\out\rpt.pdf becomes C:\out\rpt.html. An empty path opens a save dialog, and an empty
        /// result from the dialog skips the export.
        /// </summary>
        private void ExportToHTMLDoc(string htmlFilePath)
        {
            string documentName = _documentName;
            try
            {
                if (_rptDataTbl != null)
                {
                    if (documentName.Length == 0)
                    {
                        documentName = _designName;
                    }
                    if (htmlFilePath.Length == 0)
                    {
                        htmlFilePath = gDialogs.ShowSaveDialog("Save HTML Page As...", ".html", "", "", true, "");
                    }
                    else
                    {
                        int dotIndex = htmlFilePath.LastIndexOf(".");
                        if (dotIndex >= 0)
                        {
                            htmlFilePath = htmlFilePath.Substring(0, dotIndex);
                        }
                        htmlFilePath += ".html";
                    }
                    if (htmlFilePath.Length > 0)
                    {
                        _printViewer1.ExportDocumentAsHTML(documentName, htmlFilePath, false);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Passes the report's data table to the shared data exporter under the design name.
        /// </summary>
        private void _toolbar__ExportData()
        {
            try
            {
                if (_rptDataTbl != null)
                {
                    gExport.DataExportFromTable(ref _rptDataTbl, "", _designName, "", "", "", "", "", false, true, true, false, false, "");
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Offers the format list only when FTP profiles exist. The created file is then handed to
        /// ShowUploadDialog. Without profiles, the user is told to set one up and nothing is
        /// exported.
        /// </summary>
        private void _toolbar__UploadFTP()
        {
            try
            {
                if (gBase.FTPProfilesExist)
                {
                    _FTPFiles = true;
                    _attachDocInDB = false;
                    _exportToFolder = false;
                    _useEmailSelector = false;
                    _addToMailbox = false;
                    _emailDocument = false;
                    ChooseFileType("Choose Format To Upload");
                }
                else
                {
                    MessageBox.Show("There are no profiles defined on the FTP Profile page. Please setup at least one FTP Profile (Administration tab) before uploading this document.", "No Profiles Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the report's data in a worksheet titled by the design name.
        /// </summary>
        private void _toolbar__ShowWorksheet()
        {
            try
            {
                if (_rptDataTbl != null)
                {
                    mData.ShowWorksheet(ref _rptDataTbl, _designName, true, _documentName, "");
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Asks for PDF or an image format and starts the export. The last choice is remembered
        /// under PrtPreview/PrtPreviewFileType. The result arrives later through the viewer's
        /// created-file events, which read the routing flags. Returns true when an export was
        /// started. An empty choice from the list exports nothing and leaves the preference
        /// unchanged.
        /// </summary>
        private bool ChooseFileType(string userPrompt)
        {
            bool chosen = false;
            string fileType = "PDF Document (.pdf)";
            try
            {
                // Clears both run flags so the PDF handler does not ignore this export as part of
                // a mass email.
                _isRunningMassEmail = false;
                _isRunningBatchPrint = false;
                if (!_directExportToPDF)
                {
                    if (userPrompt.Length == 0)
                    {
                        userPrompt = "Choose Format";
                    }
                    string lastFileType = gPrefs.UserPrefRead("PrtPreview", "PrtPreviewFileType", false);
                    if (lastFileType.Length == 0)
                    {
                        lastFileType = "PDF Document (.pdf)";
                    }
                    ArrayList fileTypes = new ArrayList { "PDF Document (.pdf)", "BITMAP Image (.bmp)", "GIF Image (.gif)", "JPEG Image (.jpg)", "PNG Image (.png)", "TIFF Image (.tiff)" };
                    fileType = gDialogs.ShowListBox(fileTypes, lastFileType, userPrompt, false, false, false, false);
                    if (fileType.Length > 0)
                    {
                        gPrefs.UserPrefSave("PrtPreview", "PrtPreviewFileType", fileType, false);
                        _imageExtension = "";
                        if (fileType == "PDF Document (.pdf)")
                        {
                            _printViewer1.ExportDocumentAsPDF(_embedFonts);
                        }
                        else
                        {
                            // Takes the text after the last "(" and strips ")" and ".". For
                            // example, "TIFF Image (.tiff)" gives ".tiff)", then ".tiff", then
                            // "tiff".
                            string extension = fileType.Substring(fileType.LastIndexOf("(") + 1);
                            extension = extension.Replace(")", "");
                            _imageExtension = extension.Replace(".", "").Trim();
                            // The image name is built with doubled backslashes.
                            // ImageDocumentCreatedFromReport turns them back into single ones
                            // before using the path.
                            _printViewer1.imageFilename = CreateImageFileName(_imageExtension, true);
                            _printViewer1.CreateImageFromDocument();
                        }
                        chosen = true;
                    }
                }
                else
                {
                    _printViewer1.ExportDocumentAsPDF(_embedFonts);
                    chosen = true;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
            return chosen;
        }

        private void _printViewer1_ImageCreatedFromDocument(object sender, EventArgs e)
        {
            ImageDocumentCreatedFromReport();
        }

        /// <summary>
        /// Handles an image written by the viewer. Unless the format is jpg, the user may rename
        /// the file and it is converted into a new temp subfolder. The file then goes to the first
        /// routing flag that is set. With no flag set, the image is converted into _exportFilePath
        /// and a confirmation is shown. An empty or missing image path ends the method at once.
        /// </summary>
        private void ImageDocumentCreatedFromReport()
        {
            string imagePath = _printViewer1.imageFilename;
            try
            {
                if (imagePath.Length <= 0)
                {
                    return;
                }
                // Reverses the doubling from CreateImageFileName, so C:\\Temp\\a.png goes back to
                // C:\Temp\a.png.
                imagePath = imagePath.Replace("\\\\", "\\");
                if (!File.Exists(imagePath))
                {
                    return;
                }
                gMailbox.HideMailbox();
                // JPEG files skip the rename prompt and the conversion step and go straight to
                // routing.
                if (_imageExtension != "jpg")
                {
                    // Only the file name of the renamed copy is used below. The conversion still
                    // reads the original imagePath.
                    string renamedPath = RenameFileName(imagePath);
                    if (_imageExtension.Length == 0)
                    {
                        _imageExtension = Path.GetExtension(imagePath);
                    }
                    _imageExtension = _imageExtension.Replace(".", "");
                    // The renamed path takes the target extension, for example "Report.bmp"
                    // with "png" gives "Report.png" and "Report.tif" with "tiff" "Report.tiff".
                    renamedPath = Path.ChangeExtension(renamedPath, _imageExtension);
                    // The converted file goes into a fresh temp subfolder and keeps the renamed
                    // file name, for example <temp>\<folder>\Report.png. If the conversion fails,
                    // imagePath stays on the unconverted file.
                    string tempFolderName = gFiles.TempFolderName();
                    string convertedPath = gFiles.GetTempDirectory();
                    convertedPath = convertedPath + tempFolderName + "\\";
                    if (!Directory.Exists(convertedPath))
                    {
                        Directory.CreateDirectory(convertedPath);
                    }
                    convertedPath += Path.GetFileName(renamedPath);
                    if (gFiles.ConvertImageFileFormat(imagePath, null, ref convertedPath, _imageExtension, false))
                    {
                        imagePath = convertedPath;
                    }
                }
                // The routing checks run in the same order as in PDFDocumentCreatedFromReport, and
                // each one ends the method once it has handled the file.
                if (_FTPFiles)
                {
                    gBase.ShowUploadDialog(imagePath);
                    return;
                }
                if (_attachDocInDB)
                {
                    AttachDocumentToDatabase(imagePath);
                    return;
                }
                if (_exportToFolder)
                {
                    StoreDocumentInFolder(imagePath);
                    return;
                }
                if (_emailDocument)
                {
                    SendDocumentInEmail(imagePath);
                    return;
                }
                if (_addToMailbox)
                {
                    gMailbox.AddFileToMailbox(imagePath, _attachToRecordID, _attachSourceTable);
                    return;
                }
                // Fallback when no routing flag is set: any existing file at the export path is
                // removed before the image is converted into it.
                if (_exportFilePath.Length > 0 && File.Exists(_exportFilePath))
                {
                    File.Delete(_exportFilePath);
                }
                if (gFiles.ConvertImageFileFormat(imagePath, null, ref _exportFilePath, _imageExtension, false))
                {
                    MessageBox.Show("The image has been successfully saved as " + _exportFilePath + ".", "Image Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Builds a temp image path named from the cleaned _documentName, or with an empty base
        /// name when there is none, inside a temp subfolder. By default every backslash is doubled.
        /// On an exception it returns whatever had been built so far, possibly an empty string.
        /// </summary>
        private string CreateImageFileName(string fileExtension, bool includeDoubleBackWhacks = true)
        {
            string baseName = "";
            string tempFolderName = "";
            string imagePath = "";
            try
            {
                if (_documentName.Length > 0)
                {
                    baseName = CleanupFileName(_documentName);
                }
                tempFolderName = gFiles.TempFolderName();
                imagePath = gFiles.CreateTempDirTempFile(fileExtension, baseName, tempFolderName);
                if (includeDoubleBackWhacks)
                {
                    imagePath = imagePath.Replace("\\", "\\\\");
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
            return imagePath;
        }

        /// <summary>
        /// Offers the current file name, or EmailFileNameTemplate when one is set, in an input box.
        /// A new name that differs ignoring case is cleaned and the file is copied beside the
        /// original under that name, and the copy's path is returned. The original file is kept. A
        /// cancelled box or a failed copy, for example when the target already exists, returns the
        /// original path.
        /// </summary>
        private string RenameFileName(string filePath)
        {
            string result = filePath;
            try
            {
                string currentName = Path.GetFileNameWithoutExtension(filePath);
                if (EmailFileNameTemplate.Length > 0)
                {
                    currentName = EmailFileNameTemplate;
                }
                string newName = Interaction.InputBox("Do you want to rename this file?", "Rename File?", currentName, -1, -1);
                if (newName.Length > 0 && newName.ToLower() != currentName.ToLower())
                {
                    // Dots become underscores in the cleanup, so the extension cannot be changed.
                    // Typing "Q1 draft.v2" gives "Q1 draft_v2.pdf" for a PDF.
                    newName = CleanupFileName(newName);
                    string folder = mData.CheckSeparator(Path.GetDirectoryName(filePath));
                    string extension = Path.GetExtension(filePath);
                    string newPath = folder + newName + extension;
                    if (newPath != filePath)
                    {
                        File.Copy(filePath, newPath);
                        if (File.Exists(newPath))
                        {
                            result = newPath;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = filePath;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return result;
        }

        private void _printViewer1_PDFFileCreatedForEmail(object sender, EventArgs e)
        {
            PDFDocumentCreatedFromReport();
        }

        /// <summary>
        /// Handles a PDF written by the viewer. It does nothing during a mass email. It asks
        /// PDFFileNameFromPrintViewer for the final path and passes the file to the first routing
        /// flag that is set. Only the attach and email routes offer a rename first. With no flag
        /// set, it only hides the mailbox.
        /// </summary>
        private void PDFDocumentCreatedFromReport()
        {
            try
            {
                if (_isRunningMassEmail)
                {
                    return;
                }
                string pdfPath = PDFFileNameFromPrintViewer();
                if (pdfPath.Length > 0 && File.Exists(pdfPath))
                {
                    gMailbox.HideMailbox();
                    if (_FTPFiles)
                    {
                        gBase.ShowUploadDialog(pdfPath);
                    }
                    else if (_attachDocInDB)
                    {
                        pdfPath = RenameFileName(pdfPath);
                        AttachDocumentToDatabase(pdfPath);
                    }
                    else if (_exportToFolder)
                    {
                        StoreDocumentInFolder(pdfPath);
                    }
                    else if (_emailDocument)
                    {
                        pdfPath = RenameFileName(pdfPath);
                        SendDocumentInEmail(pdfPath);
                    }
                    else if (_addToMailbox)
                    {
                        gMailbox.AddFileToMailbox(pdfPath, _attachToRecordID, _attachSourceTable);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Decides which file path to hand on. With an export path set, the viewer's PDF is copied
        /// over an existing export file and the viewer's own path is returned. Otherwise the PDF is
        /// moved to a name built from the document name or email subject, or to a fresh unique temp
        /// folder. On an exception it falls back to the viewer's path.
        /// </summary>
        private string PDFFileNameFromPrintViewer()
        {
            string pdfPath = _printViewer1.pdfFilename;
            string documentName = _documentName;
            try
            {
                if (File.Exists(pdfPath))
                {
                    if (_exportFilePath.Length > 0)
                    {
                        if (File.Exists(_exportFilePath))
                        {
                            if (pdfPath != _exportFilePath)
                            {
                                File.Delete(_exportFilePath);
                            }
                            // Copies only when the export file was removed above. When the viewer
                            // already wrote straight to the export path, the file is left as it
                            // is.
                            if (!File.Exists(_exportFilePath))
                            {
                                File.Copy(pdfPath, _exportFilePath);
                            }
                        }
                    }
                    else if (pdfPath.Length > 0)
                    {
                        if (documentName.Length == 0 && _emailSubject.Length > 0)
                        {
                            documentName = _emailSubject;
                        }
                        if (documentName.Length > 0)
                        {
                            // The name is cleaned and placed beside the viewer's PDF. For example,
                            // "Invoice #12" becomes "<folder>\Invoice 12.pdf".
                            documentName = CleanupFileName(documentName);
                            string folder = Path.GetDirectoryName(pdfPath) + "\\";
                            if (!Directory.Exists(folder))
                            {
                                Directory.CreateDirectory(folder);
                            }
                            if (documentName.Contains("."))
                            {
                                documentName = Path.GetFileNameWithoutExtension(documentName);
                            }
                            documentName = folder + documentName + ".pdf";
                            if (File.Exists(pdfPath) && pdfPath.ToLower() != documentName.ToLower())
                            {
                                // When that name is already taken, a temp file path is created
                                // from it instead, so an existing file is not overwritten.
                                if (File.Exists(documentName))
                                {
                                    string tempFolderName = gFiles.TempFolderName();
                                    string baseName = documentName.Substring(0, documentName.Length - 4);
                                    documentName = gFiles.CreateTempDirTempFile(".pdf", baseName, tempFolderName);
                                }
                                File.Copy(pdfPath, documentName);
                                // The original is removed after copying, so the returned path is
                                // the only copy left.
                                DeleteFileCopy(pdfPath);
                                pdfPath = documentName;
                            }
                        }
                        else
                        {
                            string uniquePath;
                            do
                            {
                                // Repeats until the target does not exist. Each pass uses a new
                                // 8-character folder from CreateUniqueID and strips numeric
                                // suffixes _1 to _99, so "Report_3.pdf" becomes "Report.pdf".
                                string uniqueFolder = mData.CreateUniqueID().Substring(0, 8);
                                string fileName = Path.GetFileName(pdfPath);
                                for (int index = 1; index <= 99; index++)
                                {
                                    if (fileName.Contains("_" + index.ToString() + "."))
                                    {
                                        fileName = fileName.Replace("_" + index.ToString() + ".", ".");
                                    }
                                }
                                uniquePath = gFiles.GetTempDirectory() + uniqueFolder + "\\";
                                if (!Directory.Exists(uniquePath))
                                {
                                    Directory.CreateDirectory(uniquePath);
                                }
                                uniquePath += fileName;
                            }
                            while (File.Exists(uniquePath));
                            File.Copy(pdfPath, uniquePath);
                            DeleteFileCopy(pdfPath);
                            pdfPath = uniquePath;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                pdfPath = _printViewer1.pdfFilename;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return pdfPath;
        }

        /// <summary>
        /// Stores the file as an attachment on _attachToRecordID in _attachSourceTable, described
        /// by the design name with spaces for underscores. On success it beeps and deletes the
        /// local file. On failure the file stays where it is. An empty or missing path does
        /// nothing.
        /// </summary>
        private void AttachDocumentToDatabase(string filePath)
        {
            try
            {
                if (filePath.Length <= 0 || !File.Exists(filePath))
                {
                    return;
                }
                string description = _designName.Replace("_", " ");
                if (gBase.AddAttachmentFromSourceTable(filePath, description, _attachToRecordID, _attachSourceTable, "", ""))
                {
                    Interaction.Beep();
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Sends one message through Outlook with the file as its only attachment, using the stored
        /// subject, body and address lists. Nothing is sent, and no message is shown, when the path
        /// is empty, the file is missing or _outlookEnabled is false.
        /// </summary>
        private void SendDocumentInEmail(string filePath)
        {
            try
            {
                if (filePath.Length > 0 && File.Exists(filePath))
                {
                    string toList = "";
                    string bccList = "";
                    ArrayList attachments = new ArrayList();
                    attachments.Add(filePath);
                    if (_emailAddressList.Length > 0)
                    {
                        toList = _emailAddressList;
                    }
                    bccList = _emailAddressListBCC;
                    if (_outlookEnabled)
                    {
                        gMSOutlook.SendEmailMessage(toList, _emailSubject, _emailBodyText, attachments, _emailAddressListCC, bccList, true, "HTML");
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Asks where to save the file. The dialog starts in the last saved folder, or in the
        /// file's own folder when that preference is empty or the folder is gone. The file is
        /// copied, replacing any existing target, unless the target is the same path ignoring case.
        /// The chosen folder is saved for next time. A cancelled dialog ends the method without
        /// saving anything.
        /// </summary>
        private void StoreDocumentInFolder(string filePath)
        {
            string folder = "";
            try
            {
                folder = gPrefs.UserPrefRead("Printing", "ExportToFolder", false);
                if (folder.Length > 0)
                {
                    if (!Directory.Exists(folder))
                    {
                        folder = Path.GetDirectoryName(filePath);
                    }
                }
                else
                {
                    folder = Path.GetDirectoryName(filePath);
                }
                folder = mData.CheckSeparator(folder);
                string fileName = Path.GetFileName(filePath);
                string savePath = gDialogs.ShowSaveDialog("Save File As", "", folder + fileName, fileName, true, "");
                if (savePath.Length <= 0)
                {
                    return;
                }
                if (filePath.ToLower() != savePath.ToLower())
                {
                    if (File.Exists(savePath))
                    {
                        File.Delete(savePath);
                    }
                    File.Copy(filePath, savePath);
                }
                if (File.Exists(savePath))
                {
                    MessageBox.Show("The file, '" + savePath + "', has been saved.", "File Saved");
                }
                folder = Path.GetDirectoryName(savePath);
                folder = mData.CheckSeparator(folder);
                gPrefs.UserPrefSave("Printing", "ExportToFolder", folder, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Deletes the file and repeats while it still exists, giving up after 10001 attempts. An
        /// exception from File.Delete, such as a locked file, ends the loop and is logged.
        /// </summary>
        private void DeleteFileCopy(string fileName)
        {
            int attempts = 0;
            try
            {
                while (File.Exists(fileName))
                {
                    File.Delete(fileName);
                    attempts = checked(attempts + 1);
                    if (attempts > 10000)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        /// <summary>
        /// Makes a name usable in file paths by removing or replacing reserved and awkward
        /// characters. For example, "Q1/Q2 (draft).v2" becomes "Q1-Q2 draft_v2". Spaces are kept.
        /// </summary>
        private string CleanupFileName(string fileName)
        {
            try
            {
                fileName = fileName.Replace("\"", "");
                fileName = fileName.Replace("#", "");
                fileName = fileName.Replace("%", "");
                fileName = fileName.Replace("*", "");
                fileName = fileName.Replace("?", "");
                fileName = fileName.Replace("/", "-");
                fileName = fileName.Replace("\\", "-");
                fileName = fileName.Replace("~", "-");
                fileName = fileName.Replace("&", " ");
                fileName = fileName.Replace("{", "");
                fileName = fileName.Replace("}", "");
                // Done twice so that runs of up to four underscores collapse: "____" becomes "__"
                // and then "_".
                fileName = fileName.Replace("__", "_");
                fileName = fileName.Replace("__", "_");
                fileName = fileName.Replace("(", "");
                fileName = fileName.Replace(")", "");
                fileName = fileName.Replace(".", "_");
                fileName = fileName.Replace(",", "_");
                fileName = fileName.Replace(":", "_");
                fileName = fileName.Replace(";", "_");
                // The two-character operators are replaced before the single ones. Otherwise "<="
                // would become "Less_ThanEquals" instead of "Less_Than_Equal".
                fileName = fileName.Replace("<=", "Less_Than_Equal");
                fileName = fileName.Replace(">=", "Greater_Than_Equal");
                fileName = fileName.Replace("<", "Less_Than");
                fileName = fileName.Replace(">", "Greater_Than");
                fileName = fileName.Replace("=", "Equals");
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
            return fileName;
        }

        /// <summary>
        /// Tears the control down. It deletes the layout file, frees the report objects, disposes
        /// the viewer, and closes the toolbar and sets it to null, which unhooks its events.
        /// CloseReportObjects must run before ClosePrintViewerControl because it reads the viewer's
        /// zoom to save it.
        /// </summary>
        internal void CloseControl()
        {
            try
            {
                if (File.Exists(_layoutFile))
                {
                    File.Delete(_layoutFile);
                }
                CloseReportObjects();
                ClosePrintViewerControl();
                if (_toolbar != null)
                {
                    _toolbar.Close();
                    _toolbar = null;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Saves the viewer's zoom under the current design name, then blanks the report's text and
        /// image-path properties and disposes it. The designer's Report is disposed before the
        /// designer itself. Both fields end up null, so GenerateReport starts from scratch. Any
        /// exception is discarded.
        /// </summary>
        private void CloseReportObjects()
        {
            try
            {
                SuspendLayout();
                if (_printViewer1 != null)
                {
                    string zoomSetting = _printViewer1.ZoomPageWidth;
                    if (zoomSetting.Length > 0)
                    {
                        gPrefs.UserPrefSave(_designName, "ZoomPageWidth", zoomSetting, false);
                    }
                }
                if (_dataRpt != null)
                {
                    _dataRpt.Image1FilePath = "";
                    _dataRpt.Image2FilePath = "";
                    _dataRpt.Image3FilePath = "";
                    _dataRpt.Image4FilePath = "";
                    _dataRpt.ReportNumber = "";
                    _dataRpt.InfoText1 = "";
                    _dataRpt.InfoText2 = "";
                    _dataRpt.InfoText3 = "";
                    _dataRpt.InfoText4 = "";
                    _dataRpt.InfoText5 = "";
                    _dataRpt.InfoText6 = "";
                    _dataRpt.InfoText7 = "";
                    _dataRpt.InfoText8 = "";
                    _dataRpt.InfoText9 = "";
                    _dataRpt.InfoText10 = "";
                    _dataRpt.QueryPromptText = "";
                    _dataRpt.QueryResultsText = "";
                    _dataRpt.Dispose();
                    _dataRpt = null;
                }
                if (_dsnBuild != null)
                {
                    _dsnBuild.Report.Dispose();
                    _dsnBuild.Dispose();
                    _dsnBuild = null;
                }
                ResumeLayout();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes the viewer and sets the field to null through the property, which unhooks its
        /// events. Either branch does the same work. ShowReportPrintPreview creates a new viewer
        /// the next time it runs.
        /// </summary>
        private void ClosePrintViewerControl()
        {
            try
            {
                if (_printViewer1 != null)
                {
                    if (!_printViewer1.IsDisposed)
                    {
                        _printViewer1.Dispose();
                        _printViewer1 = null;
                    }
                    else if (_printViewer1 != null)
                    {
                        _printViewer1.Dispose();
                        _printViewer1 = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
