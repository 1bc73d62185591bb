/*
 * Static helpers that move images between controls, files, byte arrays and the scanner. A panel is
 * rendered to a Bitmap, saved as a temporary .bmp and then read back as bytes. Other helpers read
 * the EXIF capture date, convert formats through optional file dialogs, and shrink images through
 * temporary bitmap files. A scanner session starts with ScannerStart, which stores a TextBox.
 * ScannerImageComplete writes the scan result into that TextBox and then forgets it, and
 * ScannerClose also forgets it. Most failures are logged and turned into an empty, null, false or
 * unchanged result.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace BaseCode6
{
    sealed class gImages
    {
        /// <summary>
        /// Chains CreateImageFileFromPanel and File.ReadAllBytes and returns the bytes boxed as an
        /// object, or null. If the file helper failed and returned null, reading imgFile.Length
        /// throws here; the catch turns that into null as well.
        /// </summary>
        internal static object CreateImageObjectFromPanel(ref Panel thisPanel)
        {
            object res = null;
            try
            {
                // create an image file first
                string imgFile = CreateImageFileFromPanel(ref thisPanel);
                // now create the image file object from the image file
                if (imgFile.Length > 0) res = File.ReadAllBytes(imgFile);
            }
            catch (Exception ex)
            {
                res = null;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return res;
        }

        /// <summary>
        /// Has three results: the path of a temporary .bmp holding the rendered panel, "" when no
        /// bitmap was made or the saved file is missing, or null when an exception was caught. The
        /// temporary file is not deleted here.
        /// </summary>
        internal static string CreateImageFileFromPanel(ref Panel thisPanel)
        {
            string imgFile = "";
            try
            {
                // create the bitmap
                Bitmap thisBitmap = CreateBitmapFromPanel(ref thisPanel);
                // write out the panel to a temporay image file
                if (thisBitmap != null)
                {
                    imgFile = gFiles.CreateTempDirTempFile(".bmp");
                    thisBitmap.Save(imgFile);
                    if (!(File.Exists(imgFile))) imgFile = "";
                }
            }
            catch (Exception ex)
            {
                imgFile = null;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return imgFile;
        }

        /// <summary>
        /// The Bitmap is created outside the try, so a zero or negative panel size throws to the
        /// caller. CreateImageFileFromPanel catches that and returns null. Only a failure inside
        /// DrawToBitmap is logged here and returns null.
        /// </summary>
        internal static Bitmap CreateBitmapFromPanel(ref Panel thisPanel)
        {
            Bitmap thisImage = new Bitmap(thisPanel.Width, thisPanel.Height);
            try
            {
                thisPanel.DrawToBitmap(thisImage, new System.Drawing.Rectangle(0, 0, thisPanel.Width, thisPanel.Height));
            }
            catch (Exception ex)
            {
                thisImage = null;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return thisImage;
        }

        internal static string PhotoDateTaken(string imageFile)
        {
            string captureDate = "";

            // The image is opened outside the try and is disposed when the method exits. A
            // missing or unreadable file throws to the caller.
            System.Drawing.Image image = System.Drawing.Image.FromFile(imageFile);

             try
            {
                foreach (var prop in image.PropertyItems)
                {
                    // 0x9003 is the EXIF DateTimeOriginal tag, stored as ASCII text shaped like
                    // YYYY:MM:DD hh:mm:ss.
                    if (prop.Id == 0x9003) //36867
                    {
                        captureDate = Encoding.ASCII.GetString(prop.Value);
                        break;
                    }
                }
                if (captureDate.Length > 0)
                {
                    string timeTaken = "";
                    // Everything after the first space is kept as the time text and is appended
                    // unchanged after the rebuilt date.
                    if (captureDate.Contains(" ")) timeTaken = captureDate.Substring(captureDate.IndexOf(" ")).Trim();
                    // For the usual EXIF shape, splitting on ':' gives five parts: year, month,
                    // "DD hh", minutes and seconds. The day is therefore cut from the third part
                    // at its space.
                    var dTaken = captureDate.Split(':');
                    // Today's year, month and day are the fallbacks. Any part that is not numeric
                    // keeps today's value, so the result is always a date string.
                    int yrTaken = System.DateTime.Today.Year; int moTaken = System.DateTime.Today.Month; int dayTaken = System.DateTime.Today.Day;
                    // At least three parts are needed before the year is taken. The single &
                    // evaluates both operands, which is harmless here because Split always returns
                    // at least one element.
                    if (Information.IsNumeric(dTaken[0]) & dTaken.GetUpperBound(0) >= 2)
                    {
                        yrTaken = Conversions.ToInteger(dTaken[0]);
                        if (Information.IsNumeric(dTaken[1]))
                        {
                            moTaken = Conversions.ToInteger(dTaken[1]);
                            string dayAndTime = dTaken[2].ToString();
                            if (dayAndTime.Contains(" ")) dayAndTime = dayAndTime.Substring(0, dayAndTime.IndexOf(" "));
                            if (Information.IsNumeric(dayAndTime))
                            {
                                dayTaken = Conversions.ToInteger(dayAndTime);
                            }
                        }
                    }
                    // DateSerial builds the date from the three parts, and ToShortDateString
                    // formats it in the current culture, so the text differs by locale.
                    captureDate = DateAndTime.DateSerial(yrTaken, moTaken, dayTaken).ToShortDateString();
                    if (timeTaken.Length > 0)
                        captureDate = captureDate + " " + timeTaken;
                    dTaken = null;
                }
            }
            catch (Exception ex)
            {
                captureDate = "";
                mData.WriteErrorLog("PhotoDateTaken:\r\n" + ex.Message, ex.ToString(), false);
            }
            finally
            {
                // Runs on success and failure alike. It calls ShowProgressBar with empty text,
                // then disposes the image so the file is no longer held open.
                gWait.ShowProgressBar("");
                image.Dispose();
            }
            return captureDate;
        }

        /// <summary>
        /// Returns true only when the target file exists after saving. Passing an empty source name
        /// opens a file-open dialog, and an empty target name opens a save dialog. newFilename is
        /// passed by ref, so a path chosen in the dialog reaches the caller. When the caller
        /// supplies a target name, any existing file there is deleted first.
        /// </summary>
        internal static bool ConvertImageFormat(string fileName, ImageFormat newFormat, ref string newFilename, string defaultSaveAsTypeExt = "", bool showMessage = true)
        {
            bool isDone = false;
            // Dialog filter in pairs of label and pattern separated by '|'. The same filter is
            // used for both the open and the save dialog.
            string imgTypes = "Bitmap Image Files (*.bmp)|*.bmp" +
                "|JPG Image Files (*.jpg)|*.jpg" +
                "|GIF Image Files (*.gif)|*.gif" +
                "|PNG Image Files (*.png)|*.png" +
                "|TIFF Image Files (*.tiff)|*.tiff" +
                "|WMF Image Files (*.wmf)|*.wmf";
            try
            {
                if (fileName.Length == 0)
                {
                    fileName = gDialogs.ShowOpenDialog("Select Image File", imgTypes);
                    if (fileName.Length == 0) return false;
                }
                if (newFilename.Length == 0)
                {
                    newFilename = gDialogs.ShowSaveDialog("Save Image File As...",
                        imgTypes, Path.GetFullPath(fileName), fileName, true,defaultSaveAsTypeExt);
                    if (newFilename.Length == 0) return false;
                }
                else if (File.Exists(newFilename))
                    File.Delete(newFilename);
                // now convert the image file to new format - if supplied
                if (newFormat == null)
                {
                    switch (Path.GetExtension(newFilename).Replace(".", "").ToLower())
                    {
                        case "bmp":
                            newFormat = ImageFormat.Bmp;
                            break;

                        case "jpg":
                            newFormat = ImageFormat.Jpeg;
                            break;

                        case "gif":
                            newFormat = ImageFormat.Gif;
                            break;

                        case "png":
                            newFormat = ImageFormat.Png;
                            break;

                        case "ico":
                            newFormat = ImageFormat.Icon;
                            break;

                        case "tiff":
                            newFormat = ImageFormat.Tiff;
                            break;

                        case "wmf":
                            newFormat = ImageFormat.Wmf;
                            break;

                        default:
                            newFormat = ImageFormat.Bmp;
                            break;
                    }
                }
                if (newFormat != null)
                {
                    // The whole source image is loaded and re-encoded by GDI+ in the chosen
                    // format. The extension alone does not decide the output encoding.
                    var origImage = Image.FromFile(fileName);
                    origImage.Save(newFilename, newFormat);
                    origImage.Dispose();
                    isDone = File.Exists(newFilename);
                }
                if (isDone && showMessage)
                    MessageBox.Show("The image has been successfully converted.", "Image Converted", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                isDone = false;
                gLogs.WriteErrorLog("ConvertImageFormat: \r\n" + ex.Message, ex.ToString(), false);
            }
            return isDone;
        }

        /// <summary>
        /// Looks up the lowercased name in the list. When found, it casts the stored image to
        /// Bitmap and builds an Icon from a new icon handle. A missing key returns null. A stored
        /// image that is not a Bitmap throws on the cast, which is logged and also returns null.
        /// </summary>
        internal static Icon GetIconImage(ref ImageList imgList, string iconName)
        {
            Icon iconImg = null;
            try
            {
                ImageList imgListIn = imgList;
                iconName = iconName.ToLower();
                if (imgListIn.Images.ContainsKey(iconName))
                {
                    //get an Icon image for this device
                    iconImg = System.Drawing.Icon.FromHandle(((Bitmap)imgListIn.Images[iconName]).GetHicon());
                }
                imgListIn = null;
            }
            catch (Exception ex)
            {
                iconImg = null;
                gLogs.WriteErrorLog("GetIconImage Failed\r\n" + ex.Message, ex.ToString(), false);
            }
            return iconImg;
        }

        /// <summary>
        /// Maps the PrefImageResize preference to a fixed maximum size; for example, "640" gives
        /// 640×480. Any other value, including empty, gives 0×0. ResizeImageToNewFile treats 0×0 as
        /// "do not resize" because it needs both limits above zero.
        /// </summary>
        internal static void ImageResizeValues(ref int imgWidth, ref int imgHeight)
        {
            try
            {
                switch (gPrefs.PrefImageResize)
                {
                    case "320":
                        imgWidth = 320;
                        imgHeight = 200;
                        break;
                    case "480":
                        imgWidth = 480;
                        imgHeight = 320;
                        break;
                    case "640":
                        imgWidth = 640;
                        imgHeight = 480;
                        break;
                    case "800":
                        imgWidth = 800;
                        imgHeight = 600;
                        break;
                    case "1024":
                        imgWidth = 1024;
                        imgHeight = 768;
                        break;
                    default:
                        imgWidth = 0;
                        imgHeight = 0;
                        break;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// ControlPaint.Light lightens the colour by the given fraction. If it throws,
        /// default(Color) is returned, which is Color.Empty.
        /// </summary>
        internal static Color LightenColor(Color baseColor, float percOfLightLight)
        {
            System.Drawing.Color rtVal;
            try
            {
                rtVal = ControlPaint.Light(baseColor, percOfLightLight);
            }
            catch (Exception)
            {
                rtVal = default(Color);
            }
            return rtVal;
        }

        /// <summary>
        /// Returns the path of a resized copy only when the image was larger than the limits and
        /// the copy was saved. Otherwise it returns the input name. A non-.bmp source is first
        /// converted to a temporary .bmp, and the temporary name created above with the original
        /// extension is then replaced by a .bmp name. For example, an 800×600 file with limits of
        /// 640×480 is resized, while a 600×400 file comes back untouched.
        /// </summary>
        internal static string ResizeImageToNewFile(string fileName, int imgWidth, int imgHeight)
        {
            string newFileName = fileName;
            PictureBox tmpPictureBox = new PictureBox();
            string origExt = Path.GetExtension(fileName);
            string tempFile = gFiles.CreateTempDirTempFile(origExt);
            try
            {
                PictureBox tPictureBox = tmpPictureBox;
                if (!(origExt.ToLower() == ".bmp"))
                {
                    // convert to a bmp/image file first - do everything in bmp type
                    tempFile = gFiles.CreateTempDirTempFile(".bmp");
                    // convert this image to bmp
                    if (gFiles.ConvertImageFileFormat(fileName, null, ref tempFile, ".bmp", false) && File.Exists(tempFile))
                    {
                        // After a successful conversion, the bmp copy becomes the source and a new
                        // temporary name is taken for the output. If an exception follows, the
                        // catch returns this converted path rather than the caller's original
                        // name.
                        fileName = tempFile;
                        tempFile = gFiles.CreateTempDirTempFile(".bmp");
                    }
                }
                // firstly check the image is not bigger than picture box
                tPictureBox.SizeMode = PictureBoxSizeMode.AutoSize; tPictureBox.ImageLocation = fileName; tPictureBox.Load();
                if ((tPictureBox.Image != null) && ((imgWidth > 0) && (imgHeight > 0)))
                    if ((tPictureBox.Width > imgWidth) | (tPictureBox.Height > imgHeight))
                    {
                        tPictureBox.Image = ResizeImage(tPictureBox.Image, imgWidth, imgHeight);
                        tPictureBox.Image.Save(tempFile);
                        if ((File.Exists(tempFile))) newFileName = tempFile;
                    }
                tPictureBox = null;
            }
            catch (Exception ex)
            {
                newFileName = fileName;
                gLogs.WriteErrorLog("ResizeImageToNewFile: \r\n" + ex.Message, ex.ToString(), false);
            }
            finally
            {
                tmpPictureBox = null;
            }
            return newFileName;
        }

        /// <summary>
        /// With preserveAspectRatio set, one factor scales both sides: the smaller of the width and
        /// height ratios. For example, 1600×900 into 640×480 gives ratios 0.4 and about 0.533, so
        /// 0.4 is used and the result is 640×360. A factor above 1 enlarges the image, so callers
        /// that only want shrinking must check the size first.
        /// </summary>
        internal static Image ResizeImage(Image origImage, int imgWidth, int imgHeight, bool preserveAspectRatio = true)
        {
            Size proposedSize = new Size(imgWidth, imgHeight);
            Image resizedImage = origImage;
            try
            {
                int newWidth; int newHeight;
                if (preserveAspectRatio)
                {
                    int origWidth = origImage.Width;
                    int origHeight = origImage.Height;
                    float percentWidth = (float)proposedSize.Width / (float)origWidth;
                    float percentHeight = (float)proposedSize.Height / (float)origHeight;
                    float percent = percentHeight < percentWidth ? percentHeight : percentWidth;
                    // checked makes an out-of-range size throw OverflowException. The catch then
                    // returns the original image.
                    newWidth = checked((int)Math.Round((double)(origWidth * percent)));
                    newHeight = checked((int)Math.Round((double)(origHeight * percent)));
                }
                else
                {
                    newWidth = proposedSize.Width;
                    newHeight = proposedSize.Height;
                }
                // A zero or negative target size, such as a 0 limit, makes this constructor throw.
                // The method then returns origImage unchanged.
                Bitmap newImage = new Bitmap(newWidth, newHeight);
                var graphicsHandle = Graphics.FromImage(newImage);
                graphicsHandle.CompositingQuality = CompositingQuality.HighQuality;
                graphicsHandle.SmoothingMode = SmoothingMode.HighQuality;
                graphicsHandle.InterpolationMode = InterpolationMode.HighQualityBicubic;
                var newRect = new Rectangle(0, 0, newWidth, newHeight);
                graphicsHandle.DrawImage(origImage, newRect);
                string tempFile = gFiles.CreateTempDirTempFile(".bmp");
                // The drawn bitmap is written to a temporary file in the source image's RawFormat
                // and loaded back through a PictureBox. The returned image therefore comes from
                // that file, not from newImage, which is disposed below.
                newImage.Save(tempFile, origImage.RawFormat);
                PictureBox tmpImage = new PictureBox { ImageLocation = tempFile };
                tmpImage.Load();
                resizedImage = tmpImage.Image;
                tmpImage.Dispose();
                graphicsHandle.Dispose();
                newImage.Dispose();
            }
            catch (Exception ex)
            {
                resizedImage = origImage;
                gLogs.WriteErrorLog("ResizeImage (ImageSize = " + origImage.Size.ToString() +
                    "): \r\n" + ex.Message, ex.ToString(), false);
            }
            return resizedImage;
        }

        /// <summary>
        /// Expects a byte array, for example a field value that may be DBNull. Null, DBNull and
        /// non-array values return false without logging. Arrays of zero or one byte also return
        /// false. A non-byte array fails the cast, which is logged and returns false.
        /// </summary>
        internal static bool LoadBackgroundImage(ref PictureBox picBox, ref object imgObj)
        {
            bool loadSuccess = false;
            try
            {
                if (!(imgObj == null) && !(imgObj == DBNull.Value) && Information.IsArray(imgObj))
                {
                    // is there anything in the image
                    byte[] imgBytes = (byte[])imgObj;
                    if (imgBytes.Length > 1)
                    {
                        // The bytes are copied into a stream that GDI+ decodes into a Bitmap. Zoom
                        // scales the image to fit the box while keeping its proportions.
                        MemoryStream ms = new MemoryStream();
                        ms.Write(imgBytes, 0, imgBytes.Length);
                        Bitmap objSampleBitmap = new Bitmap(ms);
                        picBox.BackgroundImageLayout = ImageLayout.Zoom;
                        picBox.BackgroundImage = objSampleBitmap;
                        ms.Close();
                        loadSuccess = true;
                    }
                }
            }
            catch (Exception ex)
            {
                loadSuccess = false;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return loadSuccess;
        }

        /// <summary>
        /// Follows the same rules as LoadBackgroundImage but returns the decoded Bitmap instead of
        /// assigning it. A null fieldValue is not an array, so it returns null without an
        /// exception.
        /// </summary>
        internal static Image WriteByteArrayToImage(ref object fieldValue)
        {
            Image retVal = null;
            try
            {
                if (fieldValue != DBNull.Value && Information.IsArray(fieldValue))
                {
                    // is there anything in the image
                    byte[] imgBytes = (byte[])fieldValue;
                    if (imgBytes.Length > 1)
                    {
                        MemoryStream ms = new MemoryStream();
                        ms.Write(imgBytes, 0, imgBytes.Length);
                        retVal = new Bitmap(ms);
                        ms.Close();
                    }
                    imgBytes = null;
                }
            }
            catch (Exception ex)
            {
                retVal = null;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return retVal;
        }

        /// <summary>
        /// Passes every argument straight to gScanner.ScanImage and returns its result unchanged.
        /// </summary>
        internal static bool ScanImage(string parentTable, string parentKeyID, string fileDescription, string fileCategory,
            string baseFileName = "", bool allowUserToCancel = true)
        {
            return gScanner.ScanImage(parentTable, parentKeyID, fileDescription, fileCategory, baseFileName, allowUserToCancel);
        }

        internal static void ScannerClose()
        {
            try
            {
                gScanner.CloseScanner();
                // The TextBox reference is dropped after CloseScanner returns. If CloseScanner
                // throws, the reference stays set.
                refToImageCtrlTextBox = null;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        internal static void ScannerSelect()
        {
            gScanner.SelectScanner();
        }

        /// <summary>
        /// Stores the TextBox that will receive the scan result. The scanner object itself is
        /// started only when startScannerObject is true.
        /// </summary>
        internal static void ScannerStart(ref System.Windows.Forms.TextBox imageCtrlTextBox, bool startScannerObject = false)
        {
            try
            {
                refToImageCtrlTextBox = imageCtrlTextBox;
                if (startScannerObject) gScanner.StartScanner();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Holds the TextBox from ScannerStart until ScannerImageComplete or ScannerClose clears
        /// it. While it is null, completions change nothing.
        /// </summary>
        private static TextBox refToImageCtrlTextBox;
        internal static void ScannerImageComplete(string fileName, string fileCategory,
            string fileDescription, string parentKeyID, string parentTable)
        {
            try
            {
                if (File.Exists(fileName) && refToImageCtrlTextBox != null)
                {
                    // The result is written as five '|'-separated fields in this order: file,
                    // category, description, key and table. None of the fields may contain '|' if
                    // a reader splits the text back apart.
                    refToImageCtrlTextBox.Text = fileName + "|" + fileCategory + "|" +
                        fileDescription + "|" + parentKeyID + "|" + parentTable;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog(ex.Message + "\r\n" + ex.ToString(), true.ToString(), false);
            }
            finally
            {
                // Cleared even when the file is missing or the write fails, so only the first
                // completion after each ScannerStart can fill the TextBox.
                refToImageCtrlTextBox = null;
            }
        }
    }
}
