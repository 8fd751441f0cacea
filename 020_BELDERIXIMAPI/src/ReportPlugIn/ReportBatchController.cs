/*
 * Batch client that either sets a new report logo or re-fits the stored one through a database
 * connection, printing progress and errors to the console. Run dispatches on Mode. "SetAndResize"
 * checks the mode and image file, then stores the new path and repositions the logo through
 * ReportController. "Resize" repositions the logo already stored in the settings. Mode, and for
 * SetAndResize also ImageFile, must be set before Run is called.
 */
using Autodesk.Map.IM.Batch;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.ReportPlugIn;
using BELDERIX.IM.API.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.API.ReportPlugIn
{
    public class ReportBatchController : Client
    {
        #region Fields
        private TBConnection conn;

        //Modes
        private const string SETANDRESIZE = "SetAndResize";
        private const string RESIZE = "Resize";
        #endregion

        #region Properties
        /// <summary>
        /// Defines what mode the program should be executed in (either resize the image or set a new image and resize).
        /// </summary>
        public string Mode { get; set; }

        /// <summary>
        /// Holds the absolute image-path.
        /// </summary>
        public string ImageFile { get; set; }

        #endregion

        #region Constructors
        public ReportBatchController(TBConnection connection) : base(connection)
        {
            // Stored for SetNewImage and Resize, which hand it to a new ReportController on each
            // call.
            this.conn = connection;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Starts the batch client.
        /// </summary>
        public override void Run()
        {
            Console.WriteLine(Resources.ReportLogoBatchMessageStart);

            // Mode is compared case-sensitively. A value matching neither constant skips both
            // branches, so ModeIsValid is never reached and only the start message is printed.
            if (Mode.Equals(SETANDRESIZE))
            {
                if (ArgumentsAreValid())
                {
                    // Success is printed only when the setting was written; a rejected image or a
                    // failed write prints nothing further here.
                    if (SetNewImage(conn, ImageFile))
                        WriteSuccess();
                }
            }
            else if(Mode.Equals(RESIZE) && ModeIsValid())
            {
                Resize(conn);
                // RepositionImageInReports returns nothing and its helpers swallow their errors,
                // so success is printed whenever this branch runs.
                WriteSuccess();
            }
        }

        private static void WriteSuccess()
        {
            Console.WriteLine("--------------------------------------------------------------------------");
            Console.WriteLine(String.Format(Resources.ReportLogoBatchMessageSuccess, Environment.NewLine));
        }

        private bool SetNewImage(TBConnection conn, string imagePath)
        {
            Console.WriteLine(Resources.ReportLogoBatchMessageSetAndResizeImage);
            ReportController controller = new ReportController();
            return controller.SetNewImageInReports(conn, imagePath);
        }
        private void Resize(TBConnection conn)
        {
            Console.WriteLine(Resources.ReportLogoBatchMessageResizeImage);
            ReportController controller = new ReportController();
            controller.RepositionImageInReports(conn);
        }

        private bool ArgumentsAreValid()
        {
            return ModeIsValid() && ImageFileIsValid();
        }

        private bool ModeIsValid()
        {
            bool result = false;
            // An empty Mode prints this error and then the invalid-mode messages again in the else
            // branch, since it matches neither constant.
            if (string.IsNullOrEmpty(this.Mode))
                Console.WriteLine(Resources.ReportLogoBatchErrorMsgInvalidMode);

            if (Mode.Equals(SETANDRESIZE))
            {
                result = true;
            }
            else if (Mode.Equals(RESIZE))
            {
                result = true;
            }
            else
            {
                Console.WriteLine(Resources.ReportLogoBatchErrorMsgInvalidMode);
                Console.WriteLine(Resources.ReportLogoBatchErrorMsgInvalidModeAllowedModes);
            }

            return result;
        }

        private bool ImageFileIsValid()
        {
            bool result = false;
            if (string.IsNullOrEmpty(this.ImageFile))
                Console.WriteLine(Resources.ReportLogoBatchErrorMsgInvalidImageFile);

            // The extension alone sets the result. The missing-file message below is printed
            // without changing it, and a missing custom file is rejected later when
            // ValidateCustomImage cannot load it.
            if (HasValidExtension(System.IO.Path.GetExtension(this.ImageFile)))
            {
                result = true;
            }
            else
            {
                Console.WriteLine(Resources.ReportLogoBatchErrorMsgInvalidExtension);
                Console.WriteLine(Resources.ReportLogoBatchErrorMsgInvalidImageFileAllowedExtensions);
            }

            if (!System.IO.File.Exists(this.ImageFile))
                Console.WriteLine(Resources.ReportLogoBatchErrorMsgImageNotFound);

            return result;
        }

        private bool HasValidExtension(string extension)
        {
            // Matching is exact and case-sensitive, so ".PNG" or ".jpeg" is rejected.
            List<string> ValidExtensions = new List<string>() { ".png", ".jpg", ".bmp", ".gif" };
            return ValidExtensions.Contains(extension);
        }
        #endregion
    }
}
