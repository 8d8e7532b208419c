/*
 * Wraps one image file path and does three things with it: points a display button at the file,
 * rotates the file on disk by a quarter turn, and prints it on a single page. Rotate removes the
 * display document's cached copy of the picture before rewriting the file, so later draws read the
 * rotated image. Printing runs from Print to PreparePrintDocument, and then the PrintDocument
 * raises PrintPage, which OnPrintPage handles by opening the file again. A static flag shared by
 * every instance makes Draw return at once while another Draw is in progress.
 */
using System;
using LanriNia.Communicator.Utilities.Files;
using VSCommunicatorLib;
using System.Drawing;
using System.Drawing.Printing;

namespace LanriNia.Communicator.PictureViewer
{
    public class GraphicalObject
    {

        private const bool AutoOrientPaper = true;
        private const bool NoZoom = true;
        private const bool CenterPictureOnPaper = true;
        /// <summary>
        /// Path of the image. Draw replaces it with an empty FileString if it is null.
        /// </summary>
        private FileString _path;
        /// <summary>
        /// Static, so a Draw in progress on any instance makes Draw on every other instance return
        /// without effect. It is set before the button changes and cleared after the optional
        /// window refresh.
        /// </summary>
        private static bool _lock = false;
        /// <summary>
        /// Built on the first print and then reused, so the page handler and margins are attached
        /// only once.
        /// </summary>
        private PrintDocument _printDocument = null;
        /// <summary>
        /// Holds the bitmap opened by Print, so that PreparePrintDocument can read its width and
        /// height to choose the orientation.
        /// </summary>
        private Bitmap _bitmap = null;

        public GraphicalObject(string path)
        {
            _path = new FileString(path);
        }

        /// <summary>
        /// All three drawing types set the same file name on the button, so the type does not
        /// change the result. A short file name that starts with a dot gives the button an empty
        /// file name instead. With refreshAfter, the window is refreshed while the lock is still
        /// held, so any Draw called during that refresh returns immediately.
        /// </summary>
        public void Draw(DisplayDocument disDoc, IDisplayButton button, bool refreshAfter, DrawingType type)
        {
            if (_lock) return;

            // The dot test is in an else branch, so a null path skips it and goes straight on to
            // drawing with the empty replacement.
            if (_path == null) _path = new FileString("");
			else if (_path.GetShortFileName().Length > 0 &&  _path.GetShortFileName()[0] == '.')
            {
                button.PictureFileName = "";
                return;
            }

            _lock = true;
            switch (type)
            {
                case DrawingType.AsThumbnail:
                    button.PictureFileName = _path.ToString();
                    break;
                case DrawingType.AsBigPicture:
                    button.PictureFileName = _path.ToString();
                    break;
                case DrawingType.WithTransition:
                    button.PictureFileName = _path.ToString();
                    break;
            }
            if(refreshAfter) disDoc.Application.Tools.Window.Refresh();
            _lock = false;
        }

        /// <summary>
        /// Acts only when the file exists. The cached picture is dropped first so that the old
        /// image is not shown after the file is rewritten. The result of the LeadTools rotation is
        /// not checked, so the caller learns nothing of a failed load.
        /// </summary>
        public void Rotate(RotationDirection direction, DisplayDocument disDoc)
        {
            if (_path != null && System.IO.File.Exists(_path.ToString()))
            {
                disDoc.PictureCollection.RemovePictureCache(_path.ToString());
                RotateLeadTools(direction);
            }
        }

        /// <summary>
        /// Rotates with System.Drawing and saves over the same file. Left maps to a 270 degree
        /// clockwise turn and right to 90 degrees. The save format comes from the file extension.
        /// </summary>
        private void RotateDotNet(RotationDirection direction)
        {
            Bitmap bitmap = new Bitmap(_path.ToString());
            RotateFlipType flipType = RotateFlipType.Rotate90FlipNone;

            switch (direction)
            {
                case RotationDirection.left:
                    flipType = RotateFlipType.Rotate270FlipNone;
                    break;

                case RotationDirection.right:
                    flipType = RotateFlipType.Rotate90FlipNone;
                    break;
            }

            bitmap.RotateFlip(flipType);
            System.Drawing.Imaging.ImageFormat saveFormat = GetFormatFromExtension(_path.GetExtension());
            bitmap.Save(_path.ToString(), saveFormat);
            bitmap.Dispose();
        }

        /// <summary>
        /// Rotates the file in place, because source and dest are the same path. JPEG and CMP files
        /// try a codec transform first. If the transform throws, or the file has any other format,
        /// the image is loaded, turned with RotateCommand and saved with its original format and
        /// bits per pixel. The method returns false only when that load fails. A failure while
        /// rotating or saving is swallowed, and the method still returns true.
        /// </summary>
        private bool RotateLeadTools(RotationDirection direction)
        {
            Leadtools.Codecs.RasterCodecs codecs = new Leadtools.Codecs.RasterCodecs();
            string source = _path.ToString();
            string dest = _path.ToString();
            Leadtools.Codecs.CodecsImageInfo info;
            info = codecs.GetInformation(source, false);
            bool toRotateByCommand = false;

            //JPEG and CMP files are rotated with a transform. all other formats are
            //rotated by command.
            if ((info.Format == Leadtools.RasterImageFormat.Jpeg || info.Format == Leadtools.RasterImageFormat.Cmp))
            {
                Leadtools.Codecs.CodecsTransformFlags transFlag = Leadtools.Codecs.CodecsTransformFlags.Rotate90;
                if (direction == RotationDirection.left)
                {
                    // Left is a 270 degree transform and right is a 90 degree one.
                    transFlag = Leadtools.Codecs.CodecsTransformFlags.Rotate270;
                }
                try
                {
                    codecs.Transform(_path.ToString(), _path.ToString(), transFlag, 1, null);
                }
                catch (Exception)
                {
                    // A failed transform is not final: the command path below then rotates the
                    // file instead.
                    toRotateByCommand = true;
                }
            }
            else
            {
                toRotateByCommand = true;
            }

            if (toRotateByCommand)
            {
                Leadtools.RasterImage img = null;
                bool succssecLoad = true;
                try
                {
                    img = codecs.Load(source);
                }
                catch
                {
                    succssecLoad = false;
                }

                if (!succssecLoad)
                {
                    return false;
                }

                Leadtools.ImageProcessing.RotateCommand rotate = new Leadtools.ImageProcessing.RotateCommand();
                if (direction == RotationDirection.left)
                {
                    // RotateCommand takes the angle in hundredths of a degree, so 270 * 100 is
                    // 27000, a 270 degree turn.
                    rotate.Angle = 270 * 100;
                }
                else
                {
                    rotate.Angle = 90 * 100;
                }
                // Any area that the rotation uncovers is filled with white.
                rotate.FillColor = new Leadtools.RasterColor(255, 255, 255);
                rotate.Flags = Leadtools.ImageProcessing.RotateCommandFlags.Bicubic;
                rotate.Flags = Leadtools.ImageProcessing.RotateCommandFlags.Resize;

                try
                {
                    rotate.Run(img);
                    // Uses the format and bit depth read before loading, so the rewritten file
                    // keeps its type.
                    codecs.Save(img, dest, info.Format, info.BitsPerPixel);
                }
                catch (Exception) { }

                img.Dispose();
            }
            info.Dispose();
            codecs.Dispose();
            return true;
        }

        /// <summary>
        /// Matches the extension exactly and with case, for example "png" gives Png. Any other
        /// value, such as "JPG" or ".png", falls back to Jpeg.
        /// </summary>
        private System.Drawing.Imaging.ImageFormat GetFormatFromExtension(string extension)
        {
            if (extension == "bmp") { return System.Drawing.Imaging.ImageFormat.Bmp; }
            else if (extension == "jpg" || extension == "jpeg") { return System.Drawing.Imaging.ImageFormat.Jpeg; }
            else if (extension == "gif") { return System.Drawing.Imaging.ImageFormat.Gif; }
            else if (extension == "png") { return System.Drawing.Imaging.ImageFormat.Png; }

            return System.Drawing.Imaging.ImageFormat.Jpeg;
        }

        /// <summary>
        /// The bitmap is kept in _bitmap only long enough for PreparePrintDocument to read its
        /// size, and the using block disposes of it. Nothing is printed when the file is missing or
        /// the printer settings are not valid.
        /// </summary>
        public void Print()
        {
            if (_path != null && System.IO.File.Exists(_path.ToString()))
            {
                using (Bitmap bitmap = _bitmap = new Bitmap(_path.ToString()))
                {
                    PreparePrintDocument();
                    if (_printDocument.PrinterSettings.IsValid)
                    {
                        _printDocument.Print();
                    }
                }
            }
        }

        /// <summary>
        /// On first use, sets 100-unit margins on every side (hundredths of an inch in
        /// System.Drawing.Printing) and places the drawing origin at the top-left margin corner. On
        /// every call, chooses landscape when the bitmap is at least as wide as it is tall: for
        /// example, 800x800 and 1024x768 print landscape and 600x800 prints portrait.
        /// </summary>
        private void PreparePrintDocument()
        {
            if (_printDocument == null)
            {
                _printDocument = new PrintDocument();
                _printDocument.PrintPage +=
                  new PrintPageEventHandler(OnPrintPage);
                
                _printDocument.DefaultPageSettings.Margins.Bottom = 100;
                _printDocument.DefaultPageSettings.Margins.Right = 100;
                _printDocument.DefaultPageSettings.Margins.Left = 100;
                _printDocument.DefaultPageSettings.Margins.Top = 100;

                _printDocument.OriginAtMargins = true;
            }
            if (_bitmap.Width >= _bitmap.Height)
            {
                _printDocument.DefaultPageSettings.Landscape = true;
            }
            else
            {
                _printDocument.DefaultPageSettings.Landscape = false;
            }

        }

        /// <summary>
        /// Opens the image file again for the page instead of using the bitmap held by Print, so
        /// the page shows the file as it is when printing runs.
        /// </summary>
        private void OnPrintPage(object sender,
          PrintPageEventArgs e)
        {
            
            using (Bitmap bitmap = new Bitmap(_path.ToString()))
            {
                RectangleF marginBounds = e.MarginBounds;
                GraphicsUnit unit = GraphicsUnit.Inch;
                // Get bounding rectangle of bitmap in its original size
                RectangleF bmpLocation = bitmap.GetBounds(ref unit);
                // Scale the bounds to fit within the margins
                float xRatio = marginBounds.Width / bmpLocation.Width;
                float yRatio = marginBounds.Height / bmpLocation.Height;
                // One ratio for both sides keeps the aspect ratio. For example, margin bounds of
                // 650 by 900 and bounds of 1300 by 1200 give ratios of 0.5 and 0.75, so 0.5 is
                // used and the picture becomes 650 by 600. Centring then offsets it by 0 and 150,
                // measured from the margin corner.
                float ratio = Math.Min(xRatio, yRatio);
                ratio = Math.Min(ratio, 1);  // don't enlarge
                bmpLocation.Width *= ratio;
                bmpLocation.Height *= ratio;
                // Reposition to show picture in middle of page
                bmpLocation.Offset(
                    (marginBounds.Width - bmpLocation.Width) / 2,
                    (marginBounds.Height - bmpLocation.Height) / 2);
                // Draw the image
                e.Graphics.DrawImage(bitmap, bmpLocation);
                // Only one page is printed
                e.HasMorePages = false;
            }
        }
    }
}
