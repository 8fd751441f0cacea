/*
 * Checks a report logo image and writes its position and size into the TB_RPT_CONTROL rows whose
 * content is the logo placeholder. A path that is null, empty or exactly the default picture name
 * counts as the default image, which is checked against and reset to one fixed position and size.
 * Any other path is opened from disk; its pixel size and resolution decide both whether it fits
 * and where it is placed. ValidateImage and RepositionImageInReport are the entry points, and both
 * branch on IsDefaultImage. Errors inside the helpers are caught and become false, an empty point,
 * a fallback size or a silent return.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using System;
using System.Linq;

namespace BELDERIX.IM.API.ReportPlugIn
{
    static class ImageHelper
    {
        /// <summary>
        /// The default logo's placement and size. ValidateDefaultImage compares each row against
        /// them and RepositionDefaultImageInReport writes them back. In the dimension point, X
        /// holds the width and Y the height.
        /// </summary>
        private static System.Drawing.Point defaultPosition = new System.Drawing.Point(1623, 60);
        private static System.Drawing.Point defaultDimension = new System.Drawing.Point(350, 76);

        #region Validation

        internal static bool ValidateImage(TBConnection conn, string imagePath)
        {
            if (!IsDefaultImage(imagePath))
                return ValidateCustomImage(imagePath);
            else return ValidateDefaultImage(conn);
        }

        private static bool ValidateCustomImage(string imagePath)
        {
            try
            {
                // Allowed size in millimetres, converted to pixels with the image's own DPI. At 96
                // DPI the width must lie in 38..680 px and the height in 19..132 px; for example,
                // 35 mm * 96 / 25.4 = 132.3, which rounds to 132.
                int minWidth = 10;
                int maxWidth = 180;

                int minHeight = 5;
                int maxHeight = 35;

                if (string.IsNullOrEmpty(imagePath))
                    return false;

                // Image.FromFile throws for a missing or unreadable file, and the catch turns that
                // into false. Disposing the image releases the file again.
                using (System.Drawing.Image image = GetImageFromPath(imagePath))
                {
                    if (image.Size.Height < ConvertMilimeterToPixel(minHeight, image.VerticalResolution)) return false;
                    if (image.Size.Height > ConvertMilimeterToPixel(maxHeight, image.VerticalResolution)) return false;

                    if (image.Size.Width < ConvertMilimeterToPixel(minWidth, image.HorizontalResolution)) return false;
                    if (image.Size.Width > ConvertMilimeterToPixel(maxWidth, image.HorizontalResolution)) return false;

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        private static bool ValidateDefaultImage(TBConnection conn)
        {
            try
            {
                // Without a connection the default layout cannot be checked, so it counts as
                // invalid.
                if (conn == null) return false;

                using (Command command = conn.CreateCommand())
                {
                    command.CommandText = @"select left, top, width, height from TB_RPT_CONTROL where content like '{Plugin.GB_REPORT_LOGO_PATH}'";
                    using (DataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int left = reader.GetInt32(0);
                            int top = reader.GetInt32(1);
                            int width = reader.GetInt32(2);
                            int height = reader.GetInt32(3);

                            // Every logo row must match the default layout, and a single differing
                            // row gives false. When the query returns no rows, the loop never runs
                            // and the result is true.
                            if (left != defaultPosition.X || top != defaultPosition.Y || width != defaultDimension.X || height != defaultDimension.Y) return false;
                        }
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region ReposiotioningImage
        internal static void RepositionImageInReport(TBConnection conn, string imagePath)
        {
            if (IsDefaultImage(imagePath))
                RepositionDefaultImageInReport(conn);
            else
                RepositionCustomImageInReport(conn, imagePath);
        }

        private static void RepositionCustomImageInReport(TBConnection conn, string imagePath)
        {
            try
            {
                // ValidateImage runs the size check on this path again, so an image outside the
                // allowed range leaves the report unchanged.
                if (!ValidateImage(conn, imagePath) || conn == null) return;

                // For example, a 480 x 96 px image at 96 DPI gives the dimension (1270, 254) and
                // the start point (1976 - 1270, 60) = (706, 60).
                System.Drawing.Point imagePosition = CalculateImageStartPoint(imagePath);
                System.Drawing.Point imageDimension = CalculateImageDimension(imagePath);

                UpdatePosition(conn, imagePosition, imageDimension);
            }
            catch
            {
                return;
            }
        }

        private static void RepositionDefaultImageInReport(TBConnection conn)
        {
            try
            {
                if (conn == null) return;
                UpdatePosition(conn, defaultPosition, defaultDimension);
            }
            catch
            {
                return;
            }
        }

        internal static void UpdatePosition(TBConnection conn, System.Drawing.Point imagePosition, System.Drawing.Point imageDimension)
        {
            try
            {
                // The doubled braces in the interpolated string produce single literal braces. The
                // where clause therefore names the same placeholder text as the select in
                // ValidateDefaultImage, and every matching control is updated.
                string query = $@"update TB_RPT_CONTROL set
                                   left={imagePosition.X}, top={imagePosition.Y},
                                   width={imageDimension.X}, height={imageDimension.Y}
                                   where content = '{{Plugin.GB_REPORT_LOGO_PATH}}'";

                using (Command command = conn.CreateCommand())
                {
                    command.CommandText = query;
                    command.ExecuteNonQuery();
                }
            }
            catch
            {
                return;
            }
        }

        private static System.Drawing.Image GetImageFromPath(string imagePath)
        {
            return System.Drawing.Image.FromFile(imagePath);
        }

        //for the image startPosition:
        // Starting point must be calculated from the right upper corner
        internal static System.Drawing.Point CalculateImageStartPoint(string imagePath)
        {
            try
            {
                //margin from the document boarder
                int rigthMargin = 1976;
                int topMargin = 60;

                if (string.IsNullOrEmpty(imagePath))
                    return System.Drawing.Point.Empty;

                using (System.Drawing.Image image = GetImageFromPath(imagePath))
                {
                    // The width is converted with the same function CalculateImageDimension uses,
                    // so X plus the stored width comes to 1976 for any image size.
                    int imageWidth = CovertPixelToMilimeter(image.Size.Width, image.HorizontalResolution);
                    return new System.Drawing.Point()
                    {
                        X = rigthMargin - imageWidth,
                        Y = topMargin,
                    };
                }
            }
            catch
            {
                return System.Drawing.Point.Empty;
            }
        }

        private static System.Drawing.Point CalculateImageDimension(string imagePath)
        {
            System.Drawing.Point returnDimenstion = new System.Drawing.Point();

            try
            {
                using (System.Drawing.Image image = GetImageFromPath(imagePath))
                {
                    returnDimenstion.X = CovertPixelToMilimeter(image.Size.Width, image.HorizontalResolution);
                    returnDimenstion.Y = CovertPixelToMilimeter(image.Size.Height, image.VerticalResolution);
                }
            }
            catch
            {
                // If the image cannot be read, a 50 x 50 fallback size is returned rather than an
                // empty point.
                returnDimenstion.X = 50;
                returnDimenstion.Y = 50;
            }

            return returnDimenstion;
        }
        #endregion

        #region Conversions
        // 25.4 milimeters are in one inch
        private static int CovertPixelToMilimeter(int pixels, float dpi)
        {
            try
            {
                // Returns tenths of a millimetre: pixels * 25.4 / dpi gives millimetres and the
                // factor 10 scales that, so 480 px at 96 DPI gives 127 mm and then 1270.
                // Math.Round rounds an exact .5 to the even neighbour. A DPI of 0 gives infinity,
                // which Convert.ToInt32 rejects, so the catch returns 0.
                return Convert.ToInt32(Math.Round((Convert.ToDouble(pixels) * 25.4d) / Convert.ToDouble(dpi) * 10d));
            }
            catch
            {
                return 0;
            }
        }

        private static int ConvertMilimeterToPixel(int milimeters, float dpi)
        {
            try
            {
                // Returns whole pixels for a length in whole millimetres; for example, 10 mm at 96
                // DPI is 37.8, which rounds to 38.
                return Convert.ToInt32(Math.Round((Convert.ToDouble(milimeters) * Convert.ToDouble(dpi)) / 25.4d));
            }
            catch
            {
                return 0;
            }
        }
        #endregion

        #region Helper
        internal static bool IsDefaultImage(string imagePath)
        {
            // A null or empty path counts as the default image, and an empty stored logo setting
            // therefore means the default too.
            if (string.IsNullOrEmpty(imagePath)) return true;

            // Ordinal, case-sensitive comparison of the whole string. A full path to the default
            // file, or the name in different casing, is treated as a custom image.
            return string.Equals(imagePath, GetDefaultPictureName());
        }

        internal static string GetDefaultPictureName()
        {
            return "GB_Logo_Color.png";
        }
        #endregion
    }
}
