/*
 * Saves images as PNG or JPEG and produces JPEG thumbnails and small in-memory previews with
 * System.Drawing. Public static fields set the size, quality and format. Convert and both GetThumb
 * overloads set the shared static result field and return it. JPEG encoding goes through getCodec,
 * which looks up an encoder by its format description. When ThumbRestrict is set,
 * getProportionSize works out the thumbnail size so the aspect ratio is kept.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace FlashShow
{
    //图片解码
    internal static class ImageConvert
    {
        /// <summary>
        /// Used only by the GetThumb overload without size arguments: an exact size when
        /// ThumbRestrict is false, a bounding box when it is true.
        /// </summary>
        public static int ThumbWidth = 120;
        public static int ThumbHeight = 120;

        /// <summary>
        /// When true, GetThumb fits the image inside ThumbWidth by ThumbHeight and keeps its aspect
        /// ratio. When false, it stretches the image to that exact size.
        /// </summary>
        public static bool ThumbRestrict = true;
        public static long ThumbQuality = 90;

        /// <summary>
        /// Only the exact string "PNG" selects PNG in Convert. Any other value, including lowercase
        /// "png", yields JPEG.
        /// </summary>
        public static string ImageFormat = "JPEG";
        public static int ImageQuality = 85;

        /// <summary>
        /// Shared by Convert and both GetThumb overloads. Each one sets it to true first and to
        /// false in its catch block.
        /// </summary>
        private static bool result = false;
        private const int previewSize = 48;

        /// <summary>
        /// Any format other than "PNG" is saved as JPEG at ImageQuality. Returns false on any save
        /// failure, and always disposes sourceimg, so callers must not use it afterwards.
        /// </summary>
        public static bool Convert(Image sourceimg, string targetfile)
        {
            result = true;
            try
            {
                if (ImageFormat == "PNG")
                    sourceimg.Save(targetfile, System.Drawing.Imaging.ImageFormat.Png);
                else
                {
                    EncoderParameters ps = new EncoderParameters(1);
                    ps.Param[0] = new EncoderParameter(Encoder.Quality, ImageQuality);
                    sourceimg.Save(targetfile, getCodec("JPEG"), ps);
                }
            }
            catch
            {
                result = false;
            }
            sourceimg.Dispose();
            return result;
        }

        /// <summary>
        /// 缩略图生成
        /// </summary>
        //需要注意的是，GetThumbnailImage的第三个参数为Image.GetThumbnailImageAbort委托，这是强制性的
        public static bool GetThumb(string sourcefile, string targetfile)
        {
            result = true;
            Image sourceimg = null;
            try
            {
                Image.GetThumbnailImageAbort ImageCallBack = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                sourceimg = Image.FromFile(sourcefile);
                Image targetimg;
                if (ThumbRestrict)
                {
                    // For example, a 400x200 source in a 120x120 box gives a 120x60 thumbnail.
                    Size newsize = getProportionSize(sourceimg.Size, ThumbWidth, ThumbHeight);
                    targetimg = sourceimg.GetThumbnailImage(newsize.Width, newsize.Height, ImageCallBack, IntPtr.Zero);
                }
                else
                    targetimg = sourceimg.GetThumbnailImage(ThumbWidth, ThumbHeight, ImageCallBack, IntPtr.Zero);

                EncoderParameters ps = new EncoderParameters(1);
                ps.Param[0] = new EncoderParameter(Encoder.Quality, ThumbQuality);
                // Thumbnails are always JPEG at ThumbQuality, whatever ImageFormat is set to.
                targetimg.Save(targetfile, getCodec("JPEG"), ps);
                targetimg.Dispose();
                sourceimg.Dispose();
            }
            catch
            {
                // Releases the loaded source image if loading succeeded but the thumbnail step or
                // the save threw.
                if (sourceimg != null) sourceimg.Dispose();
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Takes an explicit size and quality and ignores ThumbRestrict and the static settings, so
        /// the output is stretched to exactly hWidth by hHeight.
        /// </summary>
        public static bool GetThumb(string sourcefile, string targetfile, int hWidth, int hHeight, int hQuality)
        {
            result = true;
            Image sourceimg = null;
            try
            {
                Image.GetThumbnailImageAbort ImageCallBack = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                sourceimg = Image.FromFile(sourcefile);
                Image targetimg = sourceimg.GetThumbnailImage(hWidth, hHeight, ImageCallBack, IntPtr.Zero);

                EncoderParameters ps = new EncoderParameters(1);
                // hQuality is an int, so this parameter carries a 32-bit value rather than the
                // long used for ThumbQuality.
                ps.Param[0] = new EncoderParameter(Encoder.Quality, hQuality);
                targetimg.Save(targetfile, getCodec("JPEG"), ps);
                targetimg.Dispose();
                sourceimg.Dispose();
            }
            catch
            {
                if (sourceimg != null) sourceimg.Dispose();
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns a 48x48 thumbnail. On any failure it writes the message to the console and
        /// returns a blank 48x48 Bitmap, so the caller always receives an image to dispose.
        /// </summary>
        public static Image GetPreview(string sourcefile)
        {
            try
            {
                Image.GetThumbnailImageAbort ImageCallBack = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                Image sourceimg = Image.FromFile(sourcefile);
                Image targetimg = sourceimg.GetThumbnailImage(previewSize, previewSize, ImageCallBack, IntPtr.Zero);
                sourceimg.Dispose();
                return targetimg;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return new Bitmap(previewSize, previewSize);
            }
        }

        /// <summary>
        /// Matches on FormatDescription, such as "JPEG". If no installed encoder matches, it
        /// throws, and Convert and GetThumb catch that and return false.
        /// </summary>
        private static ImageCodecInfo getCodec(String codecName)
        {
            ImageCodecInfo[] Info = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo ici in Info)
            {
                if (ici.FormatDescription == codecName)
                    return ici;
            }
            throw new Exception("No " + codecName + " codec found");
        }

        /// <summary>
        /// Returning false tells GetThumbnailImage not to abort.
        /// </summary>
        private static bool ThumbnailCallback()
        { return false; }

        /// <summary>
        /// Fills whichever dimension is relatively tighter. For 400x200 into 120x120, 2.0 &gt; 1.0,
        /// so the height becomes 200*120/400 = 60 and the width 120. For 200x400 the else branch
        /// gives 60x120. Integer division truncates, and equal ratios take the else branch.
        /// </summary>
        private static Size getProportionSize(Size orgsize, int areaWidth, int areaHeight)
        {
            int tWidth = orgsize.Width;
            int tHeight = orgsize.Height;

            if ((double)tWidth / tHeight > (double)areaWidth / areaHeight)
            {
                tHeight = tHeight * areaWidth / tWidth;
                tWidth = areaWidth;
            }
            else
            {
                tWidth = tWidth * areaHeight / tHeight;
                tHeight = areaHeight;
            }
            return new Size(tWidth, tHeight);
        }
    }
}
