/*
 * Extends a logger record dialog with up to four optional buttons. Two of them let the user pick a
 * line or point feature on the map and store its FID in the record's FID_LINE or FID_POINT column.
 * The other two open the pipe or point attribute dialog that those columns link to. The Load
 * handler records in a flag per button whether the form defines it, and the mode-change handler
 * reads those flags so it never touches a button that was not found. The two map-picking buttons
 * need the host to be running as Product.Map and the dialog to be in QueryWithEdit mode; the two
 * show buttons need only QueryWithEdit. Each selection and show handler reloads the WA_MI_LOGGER
 * feature by the dialog record's FID before reading or writing it.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Properties;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Button = Autodesk.Map.IM.Forms.Button;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Water.DialogPlugIns
{
    public class LoggerDialogPlugIn : DialogPlugIn
    {
        #region VARIABLES
        private ILog logger;

        /// <summary>
        /// Set once in the constructor, and true only when ProductInfo reports Product.Map as
        /// running. It gates the two map-selection buttons, both on Load and on every mode change.
        /// </summary>
        private bool isMapConnected = false;

        /// <summary>
        /// Stays null unless the form has a control named by mapSelectLineBtn. mapLineExists
        /// mirrors that, so other handlers test the flag before touching the field.
        /// </summary>
        private Button mapSelectLine;
        private bool mapLineExists = false;
        private const string mapSelectLineBtn = "$WAMAPSELECTLINE";

        /// <summary>
        /// Same pattern as the line button: the field stays null and isExistMapPoint stays false
        /// when the form has no $WAMAPSELECTPOINT control.
        /// </summary>
        private Button mapSelectPoint;
        private bool isExistMapPoint = false;
        private const string mapSelectPointBtn = "$WAMAPSELECTPOINT";

        /// <summary>
        /// Null unless the form defines $WASHOWFORMPIPE; isExistShowFormPipe guards every later
        /// use.
        /// </summary>
        private Button showFormPipe;
        private bool isExistShowFormPipe = false;
        private const string showFormPipeBtn = "$WASHOWFORMPIPE";

        /// <summary>
        /// Null unless the form defines $WASHOWFORMPOINT; isExistShowFormPoint guards every later
        /// use.
        /// </summary>
        private Button showFormPoint;
        private bool isExistShowFormPoint = false;
        private const string showFormPointBtn = "$WASHOWFORMPOINT";
        #endregion

        #region INIT
        /// <summary>
        /// Only checks the running product and wires the Load and ModeChanged events; all control
        /// lookup waits for the Load handler.
        /// </summary>
        public LoggerDialogPlugIn() : base()
        {
            if (ProductInfo.CurrentlyRunning == Product.Map)
                this.isMapConnected = true;

            this.Load += LoggerDialogPlugIn_Load;
            this.ModeChanged += LoggerDialogPlugIn_ModeChanging;
        }

        /// <summary>
        /// License Check
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            // Takes the product name from the assembly's AssemblyProduct attribute and maps it to
            // a product title, which is null if the product manager has no such product. It then
            // asks the license manager to activate a license for this assembly under that title
            // and the module name; the plug-in counts as licensed only when that call returns
            // true.
            Assembly assembly = GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }
        #endregion

        #region DIALOG HANDLERS
        private void LoggerDialogPlugIn_Load(object sender, EventArgs e)
        {
            this.logger = LogManager.GetLogger(GetType());

            // mapSelectLine
            if (!Dialog.Controls.Contains(mapSelectLineBtn))
            {
                mapLineExists = false;
            }
            else
            {
                // Each button block follows the same steps: set the exists flag, fetch the control
                // by its name, give it an icon, and hook its click handler.
                mapLineExists = true;
                mapSelectLine = Dialog.Controls.ApiItem(mapSelectLineBtn) as Button;
                mapSelectLine.Desktop.Image = TiffFactory.GetImage(TiffNames.ZOOM_EXTENT, iconSize: true);
                mapSelectLine.Click += mapSelectLine_Click;
            }

            // mapSelectPoint
            if (!Dialog.Controls.Contains(mapSelectPointBtn))
            {
                isExistMapPoint = false;
            }
            else
            {
                isExistMapPoint = true;
                mapSelectPoint = Dialog.Controls.ApiItem(mapSelectPointBtn) as Button;
                mapSelectPoint.Desktop.Image = TiffFactory.GetImage(TiffNames.ZOOM_EXTENT, iconSize: true);
                mapSelectPoint.Click += mapSelectPoint_Click;
            }

            // showFormPipe
            if (!Dialog.Controls.Contains(showFormPipeBtn))
            {
                isExistShowFormPipe = false;
            }
            else
            {
                isExistShowFormPipe = true;
                showFormPipe = Dialog.Controls.ApiItem(showFormPipeBtn) as Button;
                showFormPipe.Desktop.Image = TiffFactory.GetImage(TiffNames.FORM_PIPE, true);
                showFormPipe.Click += showFormPipe_Click;
            }

            // showFormPoint
            if (!Dialog.Controls.Contains(showFormPointBtn))
            {
                isExistShowFormPoint = false;
            }
            else
            {
                isExistShowFormPoint = true;
                showFormPoint = Dialog.Controls.ApiItem(showFormPointBtn) as Button;
                // The point button uses the same FORM_PIPE icon as the pipe button.
                showFormPoint.Desktop.Image = TiffFactory.GetImage(TiffNames.FORM_PIPE, true);
                showFormPoint.Click += showFormPoint_Click;
            }

            // Outside Map, the two map-selection buttons are disabled right after loading; the
            // show buttons are left as the form defines them until the first mode change.
            if (!isMapConnected)
            {
                if (mapLineExists)
                    mapSelectLine.Enabled = false;
                if (isExistMapPoint)
                    mapSelectPoint.Enabled = false;
            }
        }

        /// <summary>
        /// Enable/disable controls depending on the open mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoggerDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            // Runs on every mode change and skips each button whose flag is false, because its
            // field is null. Example: with Map running and the mode QueryWithEdit, every button
            // that exists is enabled. In any other mode all of them are disabled. Without Map, the
            // two map buttons stay disabled in every mode.
            if (mapLineExists)
            {
                if (Dialog.Mode == DialogMode.QueryWithEdit && isMapConnected == true)
                {
                    mapSelectLine.Enabled = true;
                }
                else
                {
                    mapSelectLine.Enabled = false;
                }
            }

            if (isExistMapPoint)
            {
                if (Dialog.Mode == DialogMode.QueryWithEdit && isMapConnected == true)
                {
                    mapSelectPoint.Enabled = true;
                }
                else
                {
                    mapSelectPoint.Enabled = false;
                }
            }

            // The show buttons only open other dialogs, so they depend on the mode alone and
            // ignore isMapConnected.
            if (isExistShowFormPipe)
            {
                if (Dialog.Mode == DialogMode.QueryWithEdit)
                {
                    showFormPipe.Enabled = true;
                }
                else
                {
                    showFormPipe.Enabled = false;
                }
            }

            if (isExistShowFormPoint)
            {
                if (Dialog.Mode == DialogMode.QueryWithEdit)
                {
                    showFormPoint.Enabled = true;
                }
                else
                {
                    showFormPoint.Enabled = false;
                }
            }
        }
        #endregion

        #region BTN CLICK
        /// <summary>
        /// opens LineChoose
        /// </summary>
        private void mapSelectLine_Click(object sender, EventArgs e)
        {
            // Passes LineChoose to the host as an interaction callback; the map pick and the write
            // happen there, not in this click handler.
            Application.Interaction(LineChoose);
        }

        /// <summary>
        /// Select the object in the map via the LINE feature class for joining and change its FID_LINE.
        /// </summary>
        private void LineChoose(object sender, InteractionEventArgs e)
        {
            // Getting the current WA-document
            Document doc = Application.Documents.Active;

            // checking if a document was opened and displaying hint if not doing so
            if (doc == null)
            {
                Application.MessageBox(Resources.GenOpenFeatureFirstMessage, Resources.genModulName);
                return;
            }

            // Selecting WA_LINE feature to append
            if (doc.Map.ChooseFeature(Resources.LoggerDialogPlugInChooseLine, out Feature feature, out FeatureClass featureClass, out _, out _))
            {
                long fidAttr = feature.FID;

                // Extract the feature and selected line
                FeatureClass waMiLoggerClass = Document.Connection.FeatureClasses["WA_MI_LOGGER"];
                // Re-reads the logger row as a feature from WA_MI_LOGGER by the dialog's current
                // record FID, so the change is written through the feature class.
                Feature waMiLogger = waMiLoggerClass.GetFeature(Dialog.Record.Fid());

                // If no WA_MI_LOGGER row exists for that FID, the handler shows an error and
                // writes nothing.
                if (waMiLogger == null)
                {
                    Application.MessageBox(Resources.GenInvalidRecord, Resources.genModulName, MessageBoxIcon.Error);
                    return;
                }

                // The pick is not limited to one class, so the class of the chosen feature is
                // checked afterwards, and any class other than WA_LINE is rejected with a message.
                if (featureClass.Name == "WA_LINE")
                {
                    try
                    {
                        // Copies the picked line's FID attribute into FID_LINE, so picking WA_LINE
                        // feature 4711 stores 4711. UpdateFeature writes the row back, and then
                        // the dialog is refreshed and reactivated so it shows the new link.
                        waMiLogger.Attributes["FID_LINE"].Value = feature.Attributes["FID"].ValueLong;
                        waMiLoggerClass.UpdateFeature(ref waMiLogger);

                        // update the dialog
                        Dialog.Refresh();
                        Dialog.Activate();
                    }
                    catch (RootJobIsReadOnlyException roex)
                    {
                        // Read-only job errors show the exception's own message; any other failure
                        // shows the generic update-failed text, so no exception leaves the
                        // handler.
                        Application.MessageBox(roex.Message, Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch (JobIsReadOnlyException jrex)
                    {
                        Application.MessageBox(jrex.Message, Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch
                    {
                        Application.MessageBox(Resources.GenUpdateFailed, Resources.genModulName, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    Application.MessageBox(Resources.GenWrongObjectsError, Resources.genModulName, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// opens PointChoose
        /// </summary>
        private void mapSelectPoint_Click(object sender, EventArgs e)
        {
            // Passes PointChoose to the host as an interaction callback; it follows the same steps
            // as LineChoose, with its own message resources.
            Application.Interaction(PointChoose);
        }

        /// <summary>
        /// Select the object in the map via the POINT feature class for joining and change its FID_POINT.
        /// </summary>
        private void PointChoose(object sender, InteractionEventArgs e)
        {
            // Getting the current WA-document
            Document doc = Application.Documents.Active;

            // checking if a document was opened and displaying hint if not doing so
            if (doc == null)
            {
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return;
            }

            // Selecting WA_point feature to append
            if (doc.Map.ChooseFeature(Resources.ChooseNetworkPoint, out Feature feature, out FeatureClass featureClass, out _, out _))
            {
                long fidAttr = feature.FID;

                // Extract the feature and selected point
                FeatureClass waMiLoggerClass = Document.Connection.FeatureClasses["WA_MI_LOGGER"];
                Feature waMiLogger = waMiLoggerClass.GetFeature(Dialog.Record.Fid());

                if (waMiLogger == null)
                {
                    Application.MessageBox(Resources.norlavan00002msg, Resources.genModulName, MessageBoxIcon.Error);
                    return;
                }

                // Only a pick from WA_POINT is accepted, and its FID goes into FID_POINT of the
                // logger row.
                if (featureClass.Name == "WA_POINT")
                {
                    try
                    {
                        waMiLogger.Attributes["FID_POINT"].Value = feature.Attributes["FID"].ValueLong;
                        waMiLoggerClass.UpdateFeature(ref waMiLogger);

                        // update the dialog
                        Dialog.Refresh();
                        Dialog.Activate();
                    }
                    catch (RootJobIsReadOnlyException roex)
                    {
                        Application.MessageBox(roex.Message, Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch (JobIsReadOnlyException jrex)
                    {
                        Application.MessageBox(jrex.Message, Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch
                    {
                        Application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    Application.MessageBox(Resources.ErrMsgWrongNetworkPoints, Resources.genModulName, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// opens WA_PI_PIPE with selected object
        /// </summary>
        private void showFormPipe_Click(object sender, EventArgs e)
        {
            // Getting the current WA-document
            Document doc = Application.Documents.Active;

            // checking if a document was opened and displaying hint if not doing so
            if (doc == null)
            {
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return;
            }

            FeatureClass waMiLoggerClass = Document.Connection.FeatureClasses["WA_MI_LOGGER"];
            Feature waMiLogger = waMiLoggerClass.GetFeature(Dialog.Record.Fid());

            if (waMiLogger == null)
            {
                Application.MessageBox(Resources.norlavan00002msg, Resources.genModulName, MessageBoxIcon.Error);
                return;
            }

            // A logger with no linked line returns here without showing any message.
            if (waMiLogger.Attributes["FID_LINE"].IsDBNull)
            {
                return;
            }

            FeatureClass waLineClass = Document.Connection.FeatureClasses["WA_LINE"];
            // Looks up the WA_LINE feature whose FID is stored in FID_LINE; if that row does not
            // exist, an error is shown.
            Feature waLine = waLineClass.GetFeature(waMiLogger.Attributes["FID_LINE"].ValueLong);

            if (waLine == null)
            {
                Application.MessageBox(Resources.norlavan00002msg, Resources.genModulName, MessageBoxIcon.Error);
                return;
            }
            // The line's FID_ATTR holds the FID of the WA_PI_PIPE record that is opened. Example:
            // FID_LINE 12 finds WA_LINE 12, whose FID_ATTR is 88, so WA_PI_PIPE 88 opens.
            long fidPipe = waLine.Attributes["FID_ATTR"].ValueLong;

            long[] fids = [fidPipe];
            if (fids.Length == 0)
                return;
            doc.OpenDialog("WA_PI_PIPE", fids, true);
        }

        /// <summary>
        /// opens the corresponding network point (manhole, discharge point, etc.)
        /// </summary>
        private void showFormPoint_Click(object sender, EventArgs e)
        {
            // Getting the current WA-document
            Document doc = Application.Documents.Active;

            // checking if a document was opened and displaying hint if not doing so
            if (doc == null)
            {
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return;
            }

            FeatureClass waMiLoggerClass = Document.Connection.FeatureClasses["WA_MI_LOGGER"];
            Feature waMiLogger = waMiLoggerClass.GetFeature(Dialog.Record.Fid());

            if (waMiLogger == null)
            {
                Application.MessageBox(Resources.norlavan00002msg, Resources.genModulName, MessageBoxIcon.Error);
                return;
            }

            // A logger with no linked point returns here without showing any message.
            if (waMiLogger.Attributes["FID_POINT"].IsDBNull)
            {
                return;
            }

            FeatureClass waPointClass = Document.Connection.FeatureClasses["WA_POINT"];
            Feature waPoint = waPointClass.GetFeature(waMiLogger.Attributes["FID_POINT"].ValueLong);

            if (waPoint == null)
            {
                Application.MessageBox(Resources.norlavan00002msg, Resources.genModulName, MessageBoxIcon.Error);
                return;
            }

            // Resolves a utility feature class for the point feature; its AttrFeatureClass names
            // the dialog that opens, so the form depends on the point's type. If nothing resolves,
            // the click does nothing.
            Autodesk.Map.IM.Utilities.UtilityFeatureClass ufPoint = Autodesk.Map.IM.Utilities.UtilityFeatureClassFactory.GetInstance(waPoint);

            if (ufPoint == null)
                return;

            // The point's FID_ATTR is the FID of its record in that attribute class, and that
            // record is the one opened.
            long fidAttr = waPoint.Attributes["FID_ATTR"].ValueLong;

            long[] fids = [fidAttr];
            if (fids.Length == 0)
                return;
            doc.OpenDialog(ufPoint.AttrFeatureClass.Name, fids, true);
        }
        #endregion
    }
}
