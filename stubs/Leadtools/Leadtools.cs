// Replacement for the imaging engine Leadtools: the members its callers use, done over System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Leadtools
{
    public enum RasterImageFormat
    {
        Unknown,
        Jpeg,
        Cmp,
        Bmp,
        Gif,
        Png,
        Tif
    }

    public struct RasterColor
    {
        public RasterColor(int r, int g, int b) : this() { R = r; G = g; B = b; }
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
    }

    /// <summary>A picture held in memory, not tied to the file it was read from.</summary>
    public class RasterImage : IDisposable
    {
        public RasterImage(Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; internal set; }
        public void Dispose() { Bitmap?.Dispose(); }
    }

    internal static class Formats
    {
        public static RasterImageFormat FromImage(Image image)
        {
            Guid id = image.RawFormat.Guid;
            if (id == ImageFormat.Jpeg.Guid) return RasterImageFormat.Jpeg;
            if (id == ImageFormat.Bmp.Guid) return RasterImageFormat.Bmp;
            if (id == ImageFormat.Gif.Guid) return RasterImageFormat.Gif;
            if (id == ImageFormat.Png.Guid) return RasterImageFormat.Png;
            if (id == ImageFormat.Tiff.Guid) return RasterImageFormat.Tif;
            return RasterImageFormat.Unknown;
        }

        public static ImageFormat ToImageFormat(RasterImageFormat format)
        {
            switch (format)
            {
                case RasterImageFormat.Bmp: return ImageFormat.Bmp;
                case RasterImageFormat.Gif: return ImageFormat.Gif;
                case RasterImageFormat.Png: return ImageFormat.Png;
                case RasterImageFormat.Tif: return ImageFormat.Tiff;
                case RasterImageFormat.Jpeg: return ImageFormat.Jpeg;
                default: throw new NotSupportedException("Cannot save in the format " + format);
            }
        }

        /// <summary>Reads a picture into memory, so the file can be written over afterwards.</summary>
        public static Bitmap Read(string fileName)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(fileName)))
            using (var image = new Bitmap(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}

namespace Leadtools.Codecs
{
    [Flags]
    public enum CodecsTransformFlags
    {
        None = 0,
        Rotate90 = 1,
        Rotate180 = 2,
        Rotate270 = 4
    }

    public class CodecsImageInfo : IDisposable
    {
        public RasterImageFormat Format { get; internal set; }
        public int BitsPerPixel { get; internal set; }
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        public void Dispose() { }
    }

    public class RasterCodecs : IDisposable
    {
        public CodecsImageInfo GetInformation(string fileName, bool totalPages)
        {
            using (var stream = File.OpenRead(fileName))
            using (var image = Image.FromStream(stream, false, false))
            {
                return new CodecsImageInfo
                {
                    Format = Formats.FromImage(image),
                    BitsPerPixel = Image.GetPixelFormatSize(image.PixelFormat),
                    Width = image.Width,
                    Height = image.Height
                };
            }
        }

        public RasterImage Load(string fileName)
        {
            return new RasterImage(Formats.Read(fileName));
        }

        /// <summary>Saves the picture in the given format; the bit depth is the one System.Drawing writes for it.</summary>
        public void Save(RasterImage image, string fileName, RasterImageFormat format, int bitsPerPixel)
        {
            image.Bitmap.Save(fileName, Formats.ToImageFormat(format));
        }

        /// <summary>Turns the picture in a file and writes it to the destination in its own format.</summary>
        public void Transform(string srcFileName, string destFileName, CodecsTransformFlags flags, int pageNumber, object callback)
        {
            RasterImageFormat format;
            using (var stream = File.OpenRead(srcFileName))
            using (var image = Image.FromStream(stream, false, false))
            {
                format = Formats.FromImage(image);
            }
            using (Bitmap bitmap = Formats.Read(srcFileName))
            {
                if ((flags & CodecsTransformFlags.Rotate90) != 0) bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                if ((flags & CodecsTransformFlags.Rotate180) != 0) bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                if ((flags & CodecsTransformFlags.Rotate270) != 0) bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                bitmap.Save(destFileName, Formats.ToImageFormat(format));
            }
        }

        public void Dispose() { }
    }
}

namespace Leadtools.ImageProcessing
{
    [Flags]
    public enum RotateCommandFlags
    {
        None = 0,
        Resize = 1,
        Bicubic = 2
    }

    /// <summary>Turns a picture clockwise by Angle, in hundredths of a degree.</summary>
    public class RotateCommand
    {
        public int Angle { get; set; }
        public RasterColor FillColor { get; set; }
        public RotateCommandFlags Flags { get; set; }

        public void Run(RasterImage image)
        {
            Bitmap source = image.Bitmap;
            double radians = Angle / 100.0 * Math.PI / 180.0;
            int width = source.Width, height = source.Height;
            if ((Flags & RotateCommandFlags.Resize) != 0)
            {
                double cos = Math.Abs(Math.Cos(radians)), sin = Math.Abs(Math.Sin(radians));
                width = (int)Math.Round(source.Width * cos + source.Height * sin);
                height = (int)Math.Round(source.Width * sin + source.Height * cos);
            }
            var result = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(Color.FromArgb(FillColor.R, FillColor.G, FillColor.B));
                g.InterpolationMode = (Flags & RotateCommandFlags.Bicubic) != 0 ? InterpolationMode.HighQualityBicubic : InterpolationMode.NearestNeighbor;
                g.TranslateTransform(width / 2f, height / 2f);
                g.RotateTransform(Angle / 100f);
                g.DrawImage(source, -source.Width / 2f, -source.Height / 2f, source.Width, source.Height);
            }
            source.Dispose();
            image.Bitmap = result;
        }
    }
}
