/*
 * Hosts an image in a user control with a toolbar. The image can come from a file dialog, the
 * clipboard, a path written into a hidden text box by the scanner code, or a byte array, and it is
 * shown scaled to fit the control. Every file-based source sets _imageFileName and then calls
 * LookupSettings before LoadSelectedImage, because the latter returns early until LookupSettings
 * has computed the ideal display size. The hidden picMeasure box loads the image at its natural
 * size so its dimensions can be read, and picImage then shows the same image, zoomed down when
 * needed. In edit mode, clicks on the image add numbered yellow labels as markers, which can be
 * dragged or deleted; their positions are stored as fractions of picImage's size and serialized
 * into MarkerInfo.
 */
#pragma warning disable IDE1006 // Naming Styles

namespace BaseCode6
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Media;
    using System.Runtime.Serialization.Formatters;
    using System.Security;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    using ComboBox = System.Windows.Forms.ComboBox;
    using TextBox = System.Windows.Forms.TextBox;

    partial class ctrlImage : UserControl
    {
        // Locals for image resize
        private string _imageFileName ;

        /// <summary>
        /// Natural size of picMeasure, captured by the first ResetImageBoxes call. Zero means not
        /// yet captured; each later reset restores both boxes to this size.
        /// </summary>
        private float _origWidth ;

        private float _origHeight ;

        /// <summary>
        /// Largest size picImage may take. LookupSettings sets it to the control's width minus 10
        /// and height minus 40, and LoadSelectedImage does nothing while either value is zero.
        /// </summary>
        private float _idealWidth ;

        private float _idealHt ;

        /// <summary>
        /// Size limit filled in by gImages.ImageResizeValues. An image larger than it in either
        /// dimension is shrunk on load, and a zero in either value turns the limit off.
        /// </summary>
        private int _imageResizeWidth;

        private int _imageResizeHeight;

        private bool _imageResizeValuesRead ;

        // Locals for Save and last file type
        private string _desktopPath;

        /// <summary>
        /// Temp folder from gFiles. A file name that starts with it is treated as a generated copy,
        /// so the open and save dialogs start on the desktop instead of at that file.
        /// </summary>
        private string _tempDir;

        /// <summary>
        /// Start path for the open and save dialogs. It is set once when empty; after that only
        /// BrowseForImageFile updates it, to the picked file.
        /// </summary>
        private string _lastPath;

        /// <summary>
        /// Prefix for error log text, giving "ctrlImage.".
        /// </summary>
        private string _myName;

        // locals for edit
        private bool _isInEditMode;

        // File Extensions
        private const string ImageExtensionsBMP = "Bitmap Image Files (*.bmp)|*.bmp|";

        /// <summary>
        /// Each filter constant is a description|pattern pair ending in a separator, so the
        /// constants can be joined in any order. BrowseForImageFile trims the final separator.
        /// </summary>
        private const string ImageExtensionsJPG = "JPG Image Files (*.jpg)|*.jpg|";

        private const string ImageExtensionsGIF = "GIF Image Files (*.gif)|*.gif|";

        private const string ImageExtensionsPNG = "PNG Image Files (*.png)|*.png|";

        // to allow to be called from bCodes via LateBound
        internal event MouseDidClickEventHandler MouseDidClick;

        /// <summary>
        /// Raised after the image is replaced or cleared. imageCleared is true for browse, delete
        /// and scanned files; for paste it carries the clearMarkers argument.
        /// </summary>
        internal event _ImageChangedEventHandler _ImageChanged;

        /// <summary>
        /// Raised with null event args right after _ImageChanged, so the host can flag unsaved
        /// changes.
        /// </summary>
        internal event _ValueChangedEventHandler _ValueChanged;

        /// <summary>
        /// Raised when a marker is added, pressed, deleted or all cleared. The number is passed by
        /// ref so the handler may change it.
        /// </summary>
        internal event _ImageMarkerUpdatedEventHandler _ImageMarkerUpdated;

        // locals for markers
        private bool _blnMoving;

        /// <summary>
        /// Mouse position inside the label at the moment it was pressed. LabelMouseMove moves the
        /// label by the distance from this point.
        /// </summary>
        private int _mouseX;

        private int _mouseY;

        /// <summary>
        /// Highest marker number handed out or loaded. A new marker takes the next number only when
        /// no freed number is waiting.
        /// </summary>
        private int _lblCtr;

        /// <summary>
        /// Freed marker numbers, stored as strings. New markers reuse them, lowest first, before
        /// _lblCtr grows.
        /// </summary>
        private ArrayList _ctrList;

        /// <summary>
        /// Name of the label pressed last, which is its marker number. Dragging and the Delete
        /// Marker menu act on it.
        /// </summary>
        private string _selectedLbl;

        private bool _showMarkers;

        /// <summary>
        /// Serialized markers as "number|fractionLeft|fractionTop" entries joined by '#', e.g.
        /// "1|0.2|0.25#3|0.5|0.1".
        /// </summary>
        private string _markerInfo;

        /// <summary>
        /// When true, loaded images skip the size limit. Setting ShowMarkers to true also sets
        /// this.
        /// </summary>
        private bool _showImageFullSize;

        /// <summary>
        /// Position of one marker label as fractions of picImage's size, so the label can be placed
        /// again on a box of another size. An empty labelText marks a freed slot.
        /// </summary>
        private struct LabelLocation
        {
            public string labelText;

            public float pctFromTop;

            public float pctFromLeft;
        }

        /// <summary>
        /// Slots for marker positions. It stays null until the first marker is placed, and
        /// ClearLocations resets it to null.
        /// </summary>
        private LabelLocation[] _lblLocs;

        // locals for misc
        private bool _autoResizeImgCtrl;

        /// <summary>
        /// Set when the control is hidden after its first visible load. From then on it keeps
        /// ctrlImage_VisibleChanged from loading markers.
        /// </summary>
        private bool _isClosing;

        /// <summary>
        /// Ensures ctrlImage_VisibleChanged loads the image at most once.
        /// </summary>
        private bool _visibleChangedHasRun;

        internal delegate void MouseDidClickEventHandler(string ctrlName);

        internal delegate void _ImageChangedEventHandler(bool imageCleared, string fieldName);

        /// <summary>
        /// markerNumber is by ref: LabelMouseDown copies the handler's value back to the label's
        /// text. newMarker and markerDeleted tell which change took place.
        /// </summary>
        internal delegate void _ImageMarkerUpdatedEventHandler(ref string markerNumber, bool newMarker, bool markerDeleted, string fieldName);

        internal delegate void _ValueChangedEventHandler(object sender, System.EventArgs e);

        /// <summary>
        /// Set to none, View or Edit
        /// </summary>
        internal string PageMode
        {
            // Resets the shared state first: the measuring box is hidden, the scan menu shown,
            // clip enabled only with an image, and edit mode off. The switch then sets the rest.
            // Any value other than "none", including a view mode, enables the tools and turns edit
            // mode on, which lets clicks add markers.
            set
            {
                // Whether an image is shown decides which image tools the switch enables.
                bool tempIsImageLoaded = picImage.Image is not null;

                picMeasure.Visible = false;
                miScanImg.Visible = true;

                miImageClip.Enabled = tempIsImageLoaded;
                _isInEditMode = false;
                btnPreview.Visible = false;

                switch (value)
                {
                    // In "none" mode only Detach/Save can stay usable, and only while an image is
                    // shown, so the image can still be exported.
                    case "none":
                        btnMarkers.Enabled = false;
                        miImageCrop.Enabled = false;
                        btnTools.Enabled = false;
                        miBrowseImg.Enabled = false;
                        miDeleteImg.Enabled = false;
                        miScanImg.Enabled = false;
                        miDetachImg.Enabled = tempIsImageLoaded; // enabled only if there is an image on the page

                        break;
                    default:       // (either Edit or View)
                        btnMarkers.Enabled = tempIsImageLoaded;
                        btnMarkers.Enabled = tempIsImageLoaded;
                        miImageCrop.Enabled = tempIsImageLoaded;
                        btnTools.Enabled = true;
                        miBrowseImg.Enabled = true;
                        miDeleteImg.Enabled = tempIsImageLoaded;
                        miScanImg.Enabled = true;
                        miDetachImg.Enabled = tempIsImageLoaded;

                        _isInEditMode = true;

                        break;
                }

                Enabled = true;
                // always remains enabled to allow user to paste image
                LookupSettings();
            }
        }

        /// <summary>
        /// Shows or hides the whole toolbar; the image box and markers are left as they are.
        /// </summary>
        internal bool ShowToolBar
        {
            set
            {
                ToolStrip1.Visible = value;
            }
        }

        internal string ImageFileName
        {
            get
            {
                return _imageFileName;
            }

            // Loads the given path directly. Unlike Browse it raises no change events, and an
            // empty path leaves the shown image in place because LoadSelectedImage returns early.
            set
            {
                _imageFileName = value;

                LookupSettings();
                LoadSelectedImage();
            }
        }

        internal bool ShowMarkers
        {
            // Turning markers on also forces full-size loading, so the image is not shrunk by the
            // size limit. Turning them off leaves _showImageFullSize as it was.
            set
            {
                btnMarkers.Visible = value;
                _showMarkers = value;
                if (_showMarkers)
                {
                    _showImageFullSize = true;
                }
            }
        }

        internal bool AutoResizeImgCtrl
        {
            set
            {
                _autoResizeImgCtrl = value;
            }
        }

        internal string MarkerInfo
        {
            get
            {
                return _markerInfo;
            }

            set
            {
                // Null and empty compare equal, so assigning the same text again does not rebuild
                // the labels. A non-empty value redraws all markers from the text; an empty one
                // removes them.
                if (!string.Equals(_markerInfo ?? "", value ?? "", StringComparison.Ordinal))
                {
                    _markerInfo = value;
                    if (!string.IsNullOrEmpty(_markerInfo))
                    {
                        ShowLocations();
                    }
                    else
                    {
                        ClearLocations();
                    }
                }
            }
        }

        internal bool ShowImageFullSize
        {
            set
            {
                _showImageFullSize = value;
            }
        }

        internal object ImageBinary
        {
            // Reads the image file from disk on every call. With no file it returns a one-byte
            // array, the same value the setter treats as no image, and it returns null if the read
            // throws.
            get
            {
                object returnObj = new byte[1];
                if ((_imageFileName.Length > 0) && (File.Exists(_imageFileName)))
                {
                    returnObj = ReadBinaryFile(_imageFileName);
                }

                return returnObj;
            }

            // Only an array longer than one byte counts as an image: it is written to a new temp
            // .bmp file and loaded from there. Null, DBNull, a one-byte array or a failed write
            // clears the image instead.
            set
            {
                bool clearRetVal = true;

                if (value is not null && value is not System.DBNull && value is Array)
                {
                    byte[] binaryValue = (byte[])value;

                    if (binaryValue.Length > 1)
                    {
                        // The bytes are written unchanged under a .bmp name, whatever their real
                        // format.
                        _imageFileName = gFiles.CreateTempDirTempFile(fileExt: ".bmp", subFolderName: "");
                        btnShowClipper.Enabled = true;
                        if (WriteBinaryFile(fileName: _imageFileName, bAry: ref binaryValue))
                        {
                            LookupSettings();
                            LoadSelectedImage();
                            clearRetVal = false;
                        }
                    }
                }

                if (clearRetVal)
                {
                    ClearImage();
                }

                Refresh();
            }
        }

        internal byte[] ImageBinaryXML
        {
            // Same as ImageBinary but typed as byte[], for callers that need the array itself.
            get
            {
                byte[] returnObj = new byte[1];
                if ((_imageFileName.Length > 0) && (File.Exists(_imageFileName)))
                {
                    returnObj = ReadBinaryFile(_imageFileName);
                }

                return returnObj;
            }

            // Same rules as the ImageBinary setter: more than one byte loads the image, anything
            // else clears it.
            set
            {
                bool clearRetVal = true;

                if (value is not null && value is Array && value.Length > 1)
                {
                    _imageFileName = gFiles.CreateTempDirTempFile(fileExt: ".bmp", subFolderName: "");
                    btnShowClipper.Enabled = true;
                    if (WriteBinaryFile(fileName: _imageFileName, bAry: ref value))
                    {
                        LookupSettings();
                        LoadSelectedImage();
                        clearRetVal = false;
                    }
                }

                if (clearRetVal)
                {
                    ClearImage();
                }

                Refresh();
            }
        }

        /// <summary>
        /// Fields are set before InitializeComponent, and VisibleChanged is hooked first, so the
        /// first show of the control finds them ready.
        /// </summary>
        public ctrlImage()
        {
            VisibleChanged += new System.EventHandler(ctrlImage_VisibleChanged);

            _imageFileName = "";
            _origWidth = 0;
            _origHeight = 0;
            _idealWidth = 0;
            _idealHt = 0;

            _imageResizeWidth = 0;
            _imageResizeHeight = 0;
            _imageResizeValuesRead = false;

            // Kept with a trailing backslash so a file name can be appended directly, as
            // DetachImageFile and BrowseForImageFile do.
            _desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\";

            _tempDir = gFiles.GetTempDirectory();
            _lastPath = "";

            _myName = nameof(ctrlImage) + ".";

            // locals for doing markers
            _isInEditMode = false;

            _blnMoving = false;
            _lblCtr = 0;

            _ctrList = new ArrayList();
            _selectedLbl = "";

            _showMarkers = false;
            _markerInfo = "";
            _showImageFullSize = false;
            _lblLocs = null;

            _autoResizeImgCtrl = false;
            _isClosing = false;

            InitializeComponent();
        }

        /// <summary>
        /// Refreshes the size limit and the ideal display size from the control's current size; at
        /// the designer size of 374 by 288 the ideal is 364 by 248. Run it before
        /// LoadSelectedImage, which needs both ideal values above zero.
        /// </summary>
        private void LookupSettings()
        {
            try
            {
                gImages.ImageResizeValues(ref _imageResizeWidth, ref _imageResizeHeight);

                _idealHt = Height - 40;
                _idealWidth = Width - 10;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Shows image bytes straight from memory. Unlike the ImageBinary setter it writes no temp
        /// file, leaves _imageFileName unchanged and raises no events. Null, DBNull, non-arrays or
        /// a one-byte array clear the image.
        /// </summary>
        internal void DisplayImageOnUI(object value)
        {
            MemoryStream memStream;
            bool clearRetVal = true;

            try
            {
                if (value is not null && value is not System.DBNull && value is Array)
                {
                    var imgData = (byte[])value;
                    if (imgData.Length > 1)
                    {
                        memStream = new MemoryStream();
                        memStream.Write(imgData, 0, imgData.Length);
                        memStream.Position = 0;
                        LoadSelectedImageFromMemoryStream(ref memStream);
                        clearRetVal = false;

                        memStream.Close();
                        memStream = null;
                    }
                }

                if (clearRetVal)
                {
                    ClearImage();
                }

                Refresh();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showErrorMessage: false);
            }
        }

        /// <summary>
        /// Returns a one-byte array when the file is missing and null when reading throws, so
        /// callers can get data, one byte, or null.
        /// </summary>
        private byte[] ReadBinaryFile(string fileName)
        {
            // read file from HD
            byte[] fileData = new byte[1];
            try
            {
                if (File.Exists(fileName))
                {
                    fileData = BaseCode6.My.MyProject.Computer.FileSystem.ReadAllBytes(fileName);
                }
            }
            catch (Exception)
            {
                fileData = null;
            }

            return fileData;
        }

        /// <summary>
        /// Overwrites the file rather than appending. A failure is logged without a message box and
        /// reported as false.
        /// </summary>
        private bool WriteBinaryFile(string fileName, ref byte[] bAry)
        {
            bool writeSuccess = true;
            try
            {
                BaseCode6.My.MyProject.Computer.FileSystem.WriteAllBytes(fileName, bAry, false);
            }
            catch (System.Exception ex)
            {
                writeSuccess = false;
                gLogs.WriteToLog(ref ex, showErrorMessage: false);
            }

            return writeSuccess;
        }

        /// <summary>
        /// Only reports the click with the control's name. In edit mode picImage_MouseUp also runs
        /// for the same click and adds a marker.
        /// </summary>
        private void picImage_MouseClick(object sender, MouseEventArgs e)
        {
            MouseDidClickEventHandler evt = MouseDidClick;
            evt?.Invoke(Name);
        }

        private void miBrowseImg_Click(object sender, EventArgs e)
        {
            BrowseForImageFile();
        }

        private void miDetachImg_Click(object sender, EventArgs e)
        {
            DetachImageFile();
        }

        /// <summary>
        /// Clears the picture and markers, then raises _ImageChanged before _ValueChanged.
        /// </summary>
        private void miDeleteImg_Click(object sender, EventArgs e)
        {
            try
            {
                ClearImage();
                _ImageChangedEventHandler evt = _ImageChanged;
                evt?.Invoke(true, Name);

                // preemptive mark as dirty
                _ValueChangedEventHandler evt1 = _ValueChanged;
                evt1?.Invoke(this, null);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void miSelectScanner_Click(object sender, EventArgs e)
        {
            gScanner.SelectScanner();
        }

        /// <summary>
        /// gImages.ScannerStart receives the hidden txtFileName by ref; txtFileName_TextChanged
        /// loads whatever path appears in it.
        /// </summary>
        private void miScanImage_Click(object sender, EventArgs e)
        {
            gImages.ScannerStart(ref txtFileName, true);
        }

        /// <summary>
        /// The clipper dialog opens on the current file. When it returns true, PasteImage(false)
        /// takes the image from the clipboard, replacing the shown image but keeping the markers.
        /// </summary>
        private void miImageCrop_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((_imageFileName.Length > 0) && (gDialogs.ShowImageOnClipper(_imageFileName)))
                {
                    PasteImage(false);       // dont clear the markers
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Uses the same dialog as crop but leaves the shown image unchanged; a true result only
        /// produces a beep.
        /// </summary>
        private void miImageClip_Click(object sender, EventArgs e)
        {
            try
            {
                if ((_imageFileName.Length > 0) && (gDialogs.ShowImageOnClipper(_imageFileName)))
                {
                    Interaction.Beep();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void miPasteImg_Click(object sender, EventArgs e)
        {
            PasteImage();     // clear the markers
        }

        private void picImage_DoubleClick(object sender, EventArgs e)
        {
            ViewImage();
        }

        /// <summary>
        /// An image with no file behind it, such as one shown from memory by DisplayImageOnUI, is
        /// first saved to a new temp file, which also becomes _imageFileName. The file is then
        /// opened with gFiles.LaunchFile.
        /// </summary>
        private void ViewImage()
        {
            Bitmap bitmapImage;

            try
            {
                // save to temp file for viewing
                if ((_imageFileName.Length == 0) && (picImage.Image is not null))
                {
                    btnShowClipper.Enabled = true;
                    _imageFileName = gFiles.CreateTempDirTempFile(fileExt: ".jpg", subFolderName: "");

                    // A new Bitmap copy is saved and disposed, leaving picImage's own image
                    // untouched.
                    bitmapImage = new Bitmap(picImage.Image);
                    bitmapImage.Save(_imageFileName);
                    bitmapImage.Dispose();
                }

                if ((_imageFileName.Length > 0) && (File.Exists(_imageFileName)))
                {
                    gFiles.LaunchFile(_imageFileName, 0);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Suggests a path, asks for a target with the save dialog and writes the displayed image
        /// there. An empty answer from the dialog cancels.
        /// </summary>
        private void DetachImageFile()
        {
            string fileName;
            Bitmap bitmapImage;
            try
            {
                // save to temp file for export
                if ((_imageFileName.Length == 0) && (picImage.Image is not null))
                {
                    btnShowClipper.Enabled = true;
                    _imageFileName = gFiles.CreateTempDirTempFile(fileExt: ".jpg", subFolderName: "");
                    bitmapImage = new Bitmap(picImage.Image);
                    bitmapImage.Save(_imageFileName);
                    bitmapImage.Dispose();
                }

                if (_imageFileName.Length > 0)
                {
                    // On first use the suggestion is image1.jpg on the desktop for a temp copy, or
                    // the image's own path otherwise. Later calls reuse it, since this method
                    // never updates _lastPath.
                    if (_lastPath.Length == 0)
                    {
                        if (_imageFileName.StartsWith(_tempDir))
                        {
                            _lastPath = _desktopPath + @"image1.jpg";
                        }
                        else
                        {
                            _lastPath = _imageFileName;
                        }
                    }

                    fileName = gDialogs.ShowSaveDialog(
                        userPrompt: "Save Image As...",
                        fileExtensions: "*.jpg",
                        currentPath: _lastPath);

                    if (fileName.Length > 0)
                    {
                        // The file written holds picImage's current image, which may be the
                        // resized copy rather than the original file's bytes.
                        bitmapImage = new Bitmap(picImage.Image);
                        bitmapImage.Save(fileName);

                        if (File.Exists(fileName))
                        {
                            // The sound confirms that the file now exists.
                            My.MyProject.Computer.Audio.PlaySystemSound(SystemSounds.Exclamation);
                        }
                        bitmapImage.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// After a file is chosen, its extension is stored as the preferred type and the file is
        /// loaded. _ImageChanged and _ValueChanged are then raised, in that order.
        /// </summary>
        private void BrowseForImageFile()
        {
            string filter = "";

            string fileName;
            string fileType;
            try
            {
                if (_lastPath.Length == 0)
                {
                    if (_imageFileName.StartsWith(_tempDir))
                    {
                        // no last path, default to the desktop each time the app runs
                        _lastPath = _desktopPath + @"*.bmp";
                    }
                    else
                    {
                        _lastPath = _imageFileName;
                    }
                }

                // if previously used particular format, show those first;
                switch (gPrefs.UserPrefRead("General", "LastImageType", false))
                {
                    // The stored type only reorders the filter. For example, "GIF" puts the GIF
                    // entry first so the dialog opens on it; any other value, including BMP or
                    // JPEG, gets the bitmap-first order.
                    case "JPG":
                        filter = ImageExtensionsJPG + ImageExtensionsBMP + ImageExtensionsGIF + ImageExtensionsPNG;
                        break;
                    case "GIF":
                        filter = ImageExtensionsGIF + ImageExtensionsJPG + ImageExtensionsBMP + ImageExtensionsPNG;
                        break;
                    case "PNG":
                        filter = ImageExtensionsPNG + ImageExtensionsJPG + ImageExtensionsBMP + ImageExtensionsGIF;
                        break;
                    default:
                        filter = ImageExtensionsBMP + ImageExtensionsJPG + ImageExtensionsGIF + ImageExtensionsPNG;
                        break;
                }

                // Each constant ends with '|', and a filter string ending with it would have an
                // odd number of parts, so the last separator is trimmed.
                filter = filter.TrimEnd(new char[] { '|' });

                fileName = gDialogs.ShowOpenDialog("Select Image File", filter, _lastPath, false);

                if (fileName.Length > 0)
                {
                    // Text after the last dot, uppercased: "photo.png" gives "PNG". A name with no
                    // dot stores the whole name.
                    string fileExtension = fileName.Substring(fileName.LastIndexOf('.') + 1);
                    gPrefs.UserPrefSave("General", "LastImageType", fileExtension.ToUpper(), false);

                    _imageFileName = fileName;
                    btnShowClipper.Enabled = true;
                    _lastPath = fileName;
                    LookupSettings();
                    LoadSelectedImage();

                    _ImageChangedEventHandler evt = _ImageChanged;
                    evt?.Invoke(true, Name);

                    // preemptive mark as dirty
                    _ValueChangedEventHandler evt1 = _ValueChanged;
                    evt1?.Invoke(this, null);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog(_myName + "BrowseForImageFile:\r\n" + ex.Message, ex.ToString(), true);
            }
        }

        /// <summary>
        /// The first call records picMeasure's current size. Every call then sets both boxes back
        /// to that size and restores the sizing modes: AutoSize for measuring and Zoom for display.
        /// </summary>
        private void ResetImageBoxes()
        {
            try
            {
                if (_origWidth == 0 | _origHeight == 0)
                {
                    _origWidth = picMeasure.Width;
                    _origHeight = picMeasure.Height;      // save the original for future resets to ControlSet size
                }

                picMeasure.Width = (int)Math.Round(_origWidth);
                picMeasure.Height = (int)Math.Round(_origHeight);
                picImage.Width = (int)Math.Round(_origWidth);
                picImage.Height = (int)Math.Round(_origHeight);

                picMeasure.SizeMode = PictureBoxSizeMode.AutoSize;
                picImage.SizeMode = PictureBoxSizeMode.Zoom;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void LoadSelectedImage()
        {
            bool awayFromIdealSize = default;
            float zoomSize = 1.0f;
            float zoomW = 1.0f;
            float zoomH = 1.0f;

            try
            {
                // Returns without change until LookupSettings has set both ideal values and a file
                // name is present.
                if (!((_idealHt > 0) & (_idealWidth > 0) & (_imageFileName.Length > 0)))
                {
                    return;
                }

                {
                    // picMeasure loads the file in AutoSize mode, so its Width and Height report
                    // the image's own pixel size.
                    ref var withBlock = ref picMeasure;
                    withBlock.SizeMode = PictureBoxSizeMode.AutoSize;
                    withBlock.ImageLocation = _imageFileName;
                    withBlock.Load();

                    // Full-size mode passes the box's current size, which AutoSize has set to the
                    // image size, so the size-limit branch is skipped.
                    if (_showImageFullSize)
                    {
                        withBlock.Image = gImages.ResizeImage(withBlock.Image, withBlock.Width, withBlock.Height, true);
                    }
                    else if (_imageResizeWidth > 0 & _imageResizeHeight > 0 && withBlock.Width > _imageResizeWidth | withBlock.Height > _imageResizeHeight)
                    {
                        withBlock.Image = gImages.ResizeImage(withBlock.Image, _imageResizeWidth, _imageResizeHeight, true);
                    }

                    // Either dimension above the ideal size means picImage must zoom down.
                    if (withBlock.Width > _idealWidth | withBlock.Height > _idealHt)
                    {
                        awayFromIdealSize = true;
                    }
                }

                {
                    ref var withBlock1 = ref picImage;
                    // picImage starts at the ideal size. The branch below either shrinks it to the
                    // zoomed size or lets AutoSize fit it to the image.
                    withBlock1.Width = (int)Math.Round(_idealWidth);
                    withBlock1.Height = (int)Math.Round(_idealHt);
                    withBlock1.Image = picMeasure.Image;
                    if (awayFromIdealSize)
                    {
                        withBlock1.SizeMode = PictureBoxSizeMode.Zoom;
                        if (picMeasure.Width > _idealWidth)
                        {
                            zoomW = _idealWidth / picMeasure.Width;
                        }
                        if (picMeasure.Height > _idealHt)
                        {
                            zoomH = _idealHt / picMeasure.Height;
                        }

                        // The smaller ratio wins so both sides fit. With an ideal of 364 by 248
                        // and a 728 by 372 image, zoomW is 0.5 and zoomH about 0.667, so picImage
                        // becomes 364 by 186.
                        zoomSize = zoomW;
                        if (zoomH < zoomW)
                        {
                            zoomSize = zoomH;
                        }

                        withBlock1.Width = (int)Math.Round(picMeasure.Width * zoomSize);
                        withBlock1.Height = (int)Math.Round(picMeasure.Height * zoomSize);
                    }
                    else
                    {
                        withBlock1.SizeMode = PictureBoxSizeMode.AutoSize;
                    }

                }

                // The Clear Markers button works only with markers shown in edit mode.
                btnMarkers.Enabled = _showMarkers & _isInEditMode;
            }
            catch (System.Exception ex)
            {
                // A load failure leaves no file name and disables the clipper, so crop, clip and
                // view find no image file.
                _imageFileName = "";
                btnShowClipper.Enabled = false;
                gLogs.WriteToLog(ref ex, showErrorMessage: false);
            }
        }

        /// <summary>
        /// Follows LoadSelectedImage but uses a Bitmap made from the stream, and recomputes the
        /// ideal size itself after the resize step.
        /// </summary>
        private void LoadSelectedImageFromMemoryStream(ref MemoryStream memStream)
        {
            bool awayFromIdealSize = default;
            Bitmap bitmapImg = new (memStream);

            float zoomSize = 1.0f;
            float zoomW = 1.0f;
            float zoomH = 1.0f;

            try
            {
                // Unlike the file path, this check needs no file name, only the ideal size from an
                // earlier LookupSettings call.
                if (!(_idealHt > 0 & _idealWidth > 0))
                {
                    return;
                }

                {
                    ref var withBlock = ref picMeasure;
                    withBlock.SizeMode = PictureBoxSizeMode.AutoSize;
                    withBlock.Image = bitmapImg;
                    if (_showImageFullSize)
                    {
                        withBlock.Image = gImages.ResizeImage(withBlock.Image, withBlock.Width, withBlock.Height, true);
                    }
                    else
                    {
                        // Refreshes the resize limit before checking it; the ideal size is set
                        // again just below in either case.
                        LookupSettings();
                        if (_imageResizeWidth > 0 & _imageResizeHeight > 0 && withBlock.Width > _imageResizeWidth | withBlock.Height > _imageResizeHeight)
                        {
                            withBlock.Image = gImages.ResizeImage(withBlock.Image, _imageResizeWidth, _imageResizeHeight, true);
                        }
                    }

                    _idealHt = Height - 40;
                    _idealWidth = Width - 10;
                    if (withBlock.Width > _idealWidth | withBlock.Height > _idealHt)
                    {
                        awayFromIdealSize = true;
                    }
                }

                {
                    ref var withBlock1 = ref picImage;
                    // picImage is hidden while its size, image and mode change, and shown again at
                    // the end.
                    withBlock1.Visible = false;
                    withBlock1.Width = (int)Math.Round(_idealWidth);
                    withBlock1.Height = (int)Math.Round(_idealHt);
                    withBlock1.Image = picMeasure.Image;
                    if (awayFromIdealSize)
                    {
                        withBlock1.SizeMode = PictureBoxSizeMode.Zoom;
                        if (picMeasure.Width > _idealWidth)
                        {
                            zoomW = _idealWidth / picMeasure.Width;
                        }
                        if (picMeasure.Height > _idealHt)
                        {
                            zoomH = _idealHt / picMeasure.Height;
                        }

                        zoomSize = zoomW;
                        if (zoomH < zoomW)
                        {
                            zoomSize = zoomH;
                        }

                        withBlock1.Width = (int)Math.Round(picMeasure.Width * zoomSize);
                        withBlock1.Height = (int)Math.Round(picMeasure.Height * zoomSize);
                    }
                    else
                    {
                        withBlock1.SizeMode = PictureBoxSizeMode.AutoSize;
                    }

                    withBlock1.Visible = true;
                }

                btnMarkers.Enabled = _showMarkers & _isInEditMode;
            }
            catch (System.Exception ex)
            {
                _imageFileName = "";
                btnShowClipper.Enabled = false;

                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Empties both boxes, forgets the file name and disables the marker and clipper buttons;
        /// markers are removed only when shown. It raises no events, and any exception is ignored.
        /// </summary>
        internal void ClearImage()
        {
            try
            {
                picImage.Image = null;
                picMeasure.Image = null;

                btnMarkers.Enabled = false;

                _imageFileName = "";
                btnShowClipper.Enabled = false;
                if (_showMarkers)
                {
                    ClearLocations();
                }
            }
            catch (Exception)
            {
            }
        }

        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            // txtFileName is a hidden channel for paths. Text up to the first '|' is taken, so
            // "scan1.bmp|extra" gives "scan1.bmp", and an existing file is loaded and reported as
            // changed.
            string fileName = txtFileName.Text;

            try
            {
                if (fileName.Length > 0)
                {
                    int Pos = fileName.IndexOf("|");
                    if (Pos >= 0)
                    {
                        fileName = fileName.Substring(0, Pos);
                    }

                    if (File.Exists(fileName))
                    {
                        _imageFileName = fileName;
                        btnShowClipper.Enabled = true;

                        LookupSettings();
                        LoadSelectedImage();
                        _ImageChangedEventHandler evt = _ImageChanged;
                        evt?.Invoke(true, Name);

                        // preemptive mark as dirty
                        _ValueChangedEventHandler evt1 = _ValueChanged;
                        evt1?.Invoke(this, null);
                    }
                }

                // Emptying the box lets the next path raise TextChanged even if it equals the last
                // one. The nested call this triggers sees empty text and does nothing.
                txtFileName.Text = "";
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showErrorMessage: false);
            }
        }

        /// <summary>
        /// Reads the clipboard image into picMeasure, saves it to a new temp .bmp file and loads it
        /// from there. With clearMarkers true and markers shown, existing markers and MarkerInfo
        /// are cleared first; the same flag goes to _ImageChanged as imageCleared.
        /// </summary>
        internal void PasteImage(bool clearMarkers = true)
        {
            try
            {
                {
                    ref var withBlock = ref picMeasure;
                    withBlock.Image = Clipboard.GetImage();

                    // With no image on the clipboard, picMeasure is left empty, but picImage, the
                    // file name and the markers stay as they were and no event is raised.
                    if (withBlock.Image is not null)
                    {
                        _imageFileName = gFiles.CreateTempDirTempFile(fileExt: ".bmp", subFolderName: "");
                        btnShowClipper.Enabled = true;

                        withBlock.Image.Save(_imageFileName);

                        if (_showMarkers & clearMarkers)
                        {
                            ClearLocations();
                            _markerInfo = "";
                        }

                        LookupSettings();
                        LoadSelectedImage();
                        _ImageChangedEventHandler evt = _ImageChanged;
                        evt?.Invoke(clearMarkers, Name);

                        // preemptive mark as dirty
                        _ValueChangedEventHandler evt1 = _ValueChanged;
                        evt1?.Invoke(this, null);

                        // Unlike LoadSelectedImage, this enables Clear Markers whenever markers
                        // are shown, in any mode.
                        btnMarkers.Enabled = _showMarkers;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showErrorMessage: false);
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removes every marker and empties MarkerInfo, then reports the change with an empty
        /// number and markerDeleted true.
        /// </summary>
        private void btnMarkers_Click(object sender, EventArgs e)
        {
            try
            {
                if (_isInEditMode & _showMarkers)
                {
                    ClearLocations();
                    _markerInfo = "";
                    _ImageMarkerUpdatedEventHandler evt = _ImageMarkerUpdated;
                    string markerNumber = "";
                    evt?.Invoke(ref markerNumber, false, true, Name);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Records a label's position in _lblLocs as fractions of picImage's size. It finds the
        /// label's slot, reuses a free slot or grows the array by one, and in edit mode then
        /// rebuilds _markerInfo.
        /// </summary>
        private void UpdateLocationPosition(ref Label thisLabel)
        {
            if (!_showMarkers)
            {
                return;
            }

            int imgW = picImage.Width;
            int imgH = picImage.Height;

            bool lblExists = false;
            int lblIdx = 0;
            int lr;

            try
            {
                if (_lblLocs is null)
                {
                    // The first marker creates a one-slot array already holding its text, so the
                    // loop below finds it at index 0.
                    _lblLocs = new[] { new LabelLocation() };
                    _lblLocs[0].labelText = thisLabel.Text;
                }

                int lMax = _lblLocs.GetUpperBound(0);

                for (lr = 0; lr <= lMax; lr++)
                {
                    // An empty labelText marks a slot freed by DeleteMarker. The first free slot
                    // is reused before the array is grown, unless a slot already holds this label.
                    if (_lblLocs[lr].labelText.Length > 0)
                    {
                        if (string.Equals(_lblLocs[lr].labelText, thisLabel.Text, StringComparison.Ordinal))
                        {
                            lblIdx = lr;
                            lblExists = true;
                            break;
                        }
                    }
                    else if (Array.IndexOf(Array.ConvertAll(_lblLocs, l => l.labelText), thisLabel.Text) < 0)
                    {
                        _lblLocs[lr].labelText = thisLabel.Text;
                        lblIdx = lr;
                        lblExists = true;
                        break;
                    }
                }

                // No match and no free slot: the array grows by one and the label takes the new
                // last slot.
                if (!lblExists)
                {
                    lblIdx = _lblLocs.GetUpperBound(0) + 1;
                    Array.Resize(ref _lblLocs, lblIdx + 1);
                    _lblLocs[lblIdx].labelText = thisLabel.Text;
                }

                int lblTop = thisLabel.Top;
                int lblLeft = thisLabel.Left;

                // Example: a label at Left 60, Top 50 on a 300 by 200 picImage gives pctFromLeft
                // 0.2 and pctFromTop 0.25. The division is done in double, so a zero-size box
                // yields infinity or NaN rather than an exception.
                _lblLocs[lblIdx].pctFromTop = (float)((double)lblTop / (double)imgH);
                _lblLocs[lblIdx].pctFromLeft = (float)((double)lblLeft / (double)imgW);

                if (_isInEditMode)
                {
                    ReadLocations();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showErrorMessage: false);
            }
        }

        /// <summary>
        /// Rebuilds _markerInfo from _lblLocs, skipping freed slots and any entry whose label is no
        /// longer among picImage's child controls. The order follows the slots, not the marker
        /// numbers.
        /// </summary>
        private void ReadLocations()
        {
            int lr = 0;

            try
            {
                _markerInfo = "";
                int lMax = _lblLocs.GetUpperBound(0);

                for (lr = 0; lr <= lMax; lr++)
                {
                    if (_lblLocs[lr].labelText.Length > 0)
                    {
                        string ctrlName = _lblLocs[lr].labelText;
                        var lblCtrl = picImage.Controls.Find(ctrlName, false);

                        if (lblCtrl is not null && lblCtrl.Length > 0)
                        {
                            // Each entry is "name|left|top" and is joined to the others with '#'.
                            // The numbers use the current culture's formatting.
                            string s = ctrlName + "|" + _lblLocs[lr].pctFromLeft + "|" + _lblLocs[lr].pctFromTop;
                            if (_markerInfo.Length > 0)
                            {
                                _markerInfo += "#" + s;
                            }
                            else
                            {
                                _markerInfo = s;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showErrorMessage: false);
            }
        }

        /// <summary>
        /// Rebuilds all marker labels from _markerInfo. It clears the current ones, adds a label
        /// for each valid entry at its fraction of picImage's current size, then lists the unused
        /// numbers below the highest as free.
        /// </summary>
        private void ShowLocations()
        {
            if (!_showMarkers)
            {
                return;
            }

            int imgW = picImage.Width;
            int imgH = picImage.Height;

            ArrayList alNo = new ArrayList();
            int lr = 0;

            try
            {
                // clear existing
                ClearLocations();

                // Nothing is drawn while picImage has no size, since the positions are fractions
                // of it.
                if (_markerInfo.Length > 0 & imgW > 0 & imgH > 0)
                {
                    SuspendLayout();
                    foreach (var locPos in _markerInfo.Split(new char[] { '#' }))
                    {
                        if (locPos.Length > 0)
                        {
                            string[] locVals = locPos.Split(new char[] { '|' });
                            // An entry needs exactly three parts: a non-empty name and two numeric
                            // fractions. Other entries are skipped.
                            if (locVals.GetUpperBound(0) == 2 && locVals[0].Length > 0 && Information.IsNumeric(locVals[1]) & Information.IsNumeric(locVals[2]))
                            {
                                // Example: the entry "3|0.2|0.25" on a 300 by 200 picImage puts
                                // marker 3 at left 60, top 50.
                                int lblLeft = (int)Math.Round(imgW * Conversions.ToDouble(locVals[1]));
                                int lblTop = (int)Math.Round(imgH * Conversions.ToDouble(locVals[2]));

                                // AddMarker stores the position again through
                                // UpdateLocationPosition, which in edit mode rewrites _markerInfo.
                                // The loop runs on the array already split from the old text.
                                AddMarker(Conversions.ToInteger(locVals[0]), lblLeft, lblTop);

                                // pick local running value for new label creation
                                if (Information.IsNumeric(locVals[0]))
                                {
                                    if (Conversions.ToInteger(locVals[0]) > _lblCtr)
                                        _lblCtr = Conversions.ToInteger(locVals[0]);
                                    if (!alNo.Contains(Conversions.ToInteger(locVals[0])))
                                    {
                                        alNo.Add(Conversions.ToInteger(locVals[0]));
                                    }
                                }
                            }
                        }
                    }

                    ResumeLayout();
                }

                // add to available control list all available numbers up to current locals value
                if (alNo.Count > 0)
                {
                    // Every number from 1 up to the counter that is not on screen goes into
                    // _ctrList as reusable.
                    for (lr = 1; lr <= _lblCtr; lr++)
                    {
                        // For example, markers 1 and 4 give _lblCtr 4 and the free numbers "2" and
                        // "3".
                        if (!alNo.Contains(lr))
                        {
                            _ctrList.Add(lr.ToString());
                        }
                    }
                }

                alNo.Clear();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showErrorMessage: false);
            }
        }

        /// <summary>
        /// Removes only child labels whose text is numeric, walking backwards so removals do not
        /// shift the indexes still to visit. It then resets _lblLocs, the counter and the free
        /// list; _markerInfo is left for the caller.
        /// </summary>
        private void ClearLocations()
        {
            int i = 0;

            try
            {
                SuspendLayout();
                for (i = picImage.Controls.Count - 1; i >= 0; i--)
                {
                    System.Windows.Forms.Control thisCtrl = picImage.Controls[i];
                    if (thisCtrl is Label & Information.IsNumeric(thisCtrl.Text))
                    {
                        picImage.Controls.Remove(thisCtrl);
                    }
                }

                ResumeLayout();
                picImage.Refresh();

                if (_lblLocs is not null)
                {
                    _lblLocs = null;
                    _lblLocs = null;
                    _lblCtr = 0;
                }

                _ctrList.Clear();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showErrorMessage: false);
            }
        }

        /// <summary>
        /// Creates a draggable numbered label at the given point inside picImage. Its name and text
        /// are both the number, so Controls.Find can locate it. The number is taken off the free
        /// list and its position recorded.
        /// </summary>
        internal void AddMarker(int lblIdx, int posLeft, int posTop)
        {
            if (!_showMarkers)
            {
                return;
            }

            Point pos = new (posLeft, posTop);
            Label newLabel = new ();

            try
            {
                picImage.Controls.Add(newLabel);
                {
                    newLabel.BackColor = Color.Yellow;
                    newLabel.BorderStyle = BorderStyle.FixedSingle;
                    newLabel.Font = new Font("Arial", 8.25f, FontStyle.Bold);
                    newLabel.TextAlign = ContentAlignment.MiddleCenter;

                    newLabel.AutoSize = true;
                    newLabel.Text = lblIdx.ToString();
                    newLabel.Name = lblIdx.ToString();
                    newLabel.Cursor = Cursors.Hand;
                    newLabel.Location = pos;
                    newLabel.Visible = true;
                    newLabel.BringToFront();

                    newLabel.MouseUp += LabelMouseUp;
                    newLabel.MouseDown += LabelMouseDown;
                    newLabel.MouseMove += LabelMouseMove;
                }

                if (_ctrList.Contains(lblIdx.ToString()))
                {
                    _ctrList.Remove(lblIdx.ToString());
                }

                UpdateLocationPosition(ref newLabel);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showErrorMessage: false);
            }
        }

        /// <summary>
        /// In edit mode each mouse release on the image adds a marker at that point. The number is
        /// reported through _ImageMarkerUpdated before the label exists.
        /// </summary>
        private void picImage_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (_isInEditMode)
                {
                    int lblIdx = 0;
                    // When no numbers are free, the counter is incremented and used. Otherwise the
                    // lowest free number is reused.
                    if (_ctrList.Count == 0)
                    {
                        _lblCtr += 1;
                        lblIdx = _lblCtr;
                    }
                    else
                    {
                        // Example: the free list {"5", "2"} gives 2, and the counter is not
                        // changed.
                        lblIdx = int.MaxValue;
                        foreach (object freeNo in _ctrList)
                            lblIdx = Math.Min(lblIdx, Conversions.ToInteger(freeNo));
                    }

                    _ImageMarkerUpdatedEventHandler evt = _ImageMarkerUpdated;
                    var x = lblIdx.ToString();
                    // AddMarker uses lblIdx; any value the handler writes back into x is not read
                    // here.
                    evt?.Invoke(ref x, true, false, Name);

                    AddMarker(lblIdx, e.X, e.Y);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Loads the image once, on the first show. With markers shown and MarkerInfo set, it also
        /// draws the markers; otherwise it loads only when AutoResizeImgCtrl is on, using the
        /// control's size at that moment.
        /// </summary>
        private void ctrlImage_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (Visible)
                {
                    if (!_visibleChangedHasRun && !_isClosing && _showMarkers & _markerInfo.Length > 0)
                    {
                        _visibleChangedHasRun = true;

                        LookupSettings();
                        LoadSelectedImage();
                        ShowLocations();
                    }
                    else if (!_visibleChangedHasRun & _autoResizeImgCtrl)
                    {
                        _visibleChangedHasRun = true;

                        LookupSettings();
                        LoadSelectedImage();
                    }
                }
                else if (_visibleChangedHasRun)
                {
                    // Hiding the control after the first load marks it as closing.
                    _isClosing = true;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// In edit mode a left press starts a drag, and any other button opens the marker menu at
        /// the press point. In every mode the press is reported, and the handler's value for the
        /// number becomes the label's text.
        /// </summary>
        private void LabelMouseDown(object sender, MouseEventArgs e)
        {
            var lbl = (Label)sender;

            try
            {
                if (_isInEditMode)
                {
                    _selectedLbl = lbl.Name;

                    _mouseX = e.X;
                    _mouseY = e.Y;
                    if (e.Button == MouseButtons.Left)
                    {
                        _blnMoving = true;
                    }
                    else
                    {
                        mnuMarker.Show(lbl, _mouseX, _mouseY);
                    }
                }

                _ImageMarkerUpdatedEventHandler evt = _ImageMarkerUpdated;
                {
                    var withBlock = lbl;
                    string A = withBlock.Text;
                    evt?.Invoke(ref A, true, false, Name);
                    withBlock.Text = A;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Closes the menu and deletes the label chosen by the last LabelMouseDown; exceptions are
        /// ignored.
        /// </summary>
        private void miDeleteMarker_Click(object sender, EventArgs e)
        {
            try
            {
                mnuMarker.Close();
                DeleteMarker(_selectedLbl);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes the label named markerNo, frees its slot in _lblLocs, puts its number on the
        /// free list, rebuilds _markerInfo and reports the number with markerDeleted true. An
        /// unknown number does nothing.
        /// </summary>
        internal void DeleteMarker(string markerNo)
        {
            var ctrl = picImage.Controls.Find(markerNo.ToString(), false);

            try
            {
                if (ctrl is not null && ctrl.Length > 0)
                {
                    int deletedLblIdx = Conversions.ToInteger(ctrl[0].Name);

                    // code to remove control from array
                    int lr = 0;
                    int lMax = _lblLocs.GetUpperBound(0);

                    for (lr = 0; lr <= lMax; lr++)
                    {
                        if (_lblLocs[lr].labelText.Length > 0 && string.Equals(_lblLocs[lr].labelText, ctrl[0].Text, StringComparison.Ordinal))
                        {
                            if (!_ctrList.Contains(ctrl[0].Text))
                            {
                                _ctrList.Add(ctrl[0].Text);
                            }

                            _lblLocs[lr].labelText = "";
                            _lblLocs[lr].pctFromLeft = 0;
                            _lblLocs[lr].pctFromTop = 0;
                            break;
                        }
                    }

                    picImage.Controls.Remove(ctrl[0]);
                    ReadLocations();

                    _ImageMarkerUpdatedEventHandler evt = _ImageMarkerUpdated;
                    var x = deletedLblIdx.ToString();
                    evt?.Invoke(ref x, false, true, Name);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// A left release ends the drag and stores the new position as fractions. Other buttons
        /// leave the drag state as it is.
        /// </summary>
        private void LabelMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (_isInEditMode)
                {

                    if (e.Button == MouseButtons.Left)
                    {
                        // this puts the location info in the memory variable.
                        Label lbl = (Label)sender;
                        UpdateLocationPosition(ref lbl);

                        _blnMoving = false;
                        _selectedLbl = "";
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// e is in label coordinates, so the label moves by the distance from the press point.
        /// Pressed at (5, 4) and now at (9, 4), it moves 4 pixels right, bringing the grab point
        /// back under the mouse.
        /// </summary>
        private void LabelMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (_isInEditMode && _blnMoving)
                {
                    var ctrl = picImage.Controls.Find(_selectedLbl, false);

                    if (ctrl is not null && ctrl.Length > 0)
                    {
                        Point pos = default;
                        pos.X = ctrl[0].Location.X + (e.X - _mouseX);
                        pos.Y = ctrl[0].Location.Y + (e.Y - _mouseY);

                        ctrl[0].Location = pos;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }
    }
}
#pragma warning restore IDE1006 // Naming Styles
