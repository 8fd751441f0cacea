/*
 * Extends the logger dialog with four optional buttons: two link a GA_MI_LOGGER record to a line
 * or a point picked on the map, and two open the dialogs of the linked features. Load finds each
 * button by its control key, sets its image and click handler, and records whether it exists.
 * ModeChanged enables the pick buttons only in ViewRecord mode under Map, and the show buttons in
 * ViewRecord mode under any product. Pick callbacks write the picked feature's FID into FID_LINE
 * or FID_POINT, and the show buttons read those fields back.
 */
#region Using Directives
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Controls;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.IM.CH.Gas.Properties;
using System.Reflection;
using System.Linq;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using Button = Autodesk.Map.IM.Forms.Button;
#endregion

namespace BELDERIX.IM.CH.Gas.DialogPlugIns
{
    public class LoggerDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Fixed in the constructor; while false, the two map pick buttons are never enabled.
        /// </summary>
        private bool isMapConnect = false;

        /// <summary>
        /// Each button below has an existence flag and a control key. The button reference is
        /// assigned only when Load finds the key, and every other use checks the flag first.
        /// </summary>
        private Button mapSelectLine = null;
        private bool isExistMapLine = false;
        private const String mapSelectLineBtn = "$GAMAPSELECTLINE";

        private Button mapSelectPoint = null;
        private bool isExistMapPoint = false;
        private const String mapSelectPointBtn = "$GAMAPSELECTPOINT";

        private Button showFormPipe = null;
        private bool isExistShowFormPipe = false;
        private const String showFormPipeBtn = "$GASHOWFORMPIPE";

        private Button showFormPoint = null;
        private bool isExistShowFormPoint = false;
        private const String showFormPointBtn = "$GASHOWFORMPOINT";

        /// <summary>
        /// The product check runs once here, before Load, because Load and the mode handler both
        /// read isMapConnect.
        /// </summary>
        public LoggerDialogPlugIn()
        {
            this.Load += new System.EventHandler(this.LoggerDialogPlugIn_Load);
            this.ModeChanged += new System.EventHandler(this.LoggerDialogPlugIn_ModeChanging);

            if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map)
            {
                this.isMapConnect = true;
            }
        }

        /// <summary>
        /// Activates a license for this assembly under the product title looked up from its
        /// AssemblyProductAttribute name; the title is null if the product manager does not know
        /// that name.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = this.GetType().Assembly;
            string assemblyProduct = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string assemblyProductTitle = ProductManager.GetInstance().GetProductByName(assemblyProduct)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, assemblyProductTitle, Resources.genModulName, false, false);
        }

        private void LoggerDialogPlugIn_Load(object sender, EventArgs e)
        {
            #region Button 'Map select pipe'
            // The four blocks below repeat one pattern: a missing control only clears its flag,
            // while a found one gets its image and click handler. The pick buttons use the map
            // image and the show buttons the database image.
            if (!this.Dialog.Controls.Contains(mapSelectLineBtn))
            {
                this.isExistMapLine = false;
            }
            else
            {
                this.isExistMapLine = true;
                this.mapSelectLine = this.Dialog.Controls.ApiItem(mapSelectLineBtn) as Button;
                this.mapSelectLine.Desktop.Image = TiffFactory.GetImage(TiffNames.Map2d, true);
                this.mapSelectLine.Click += new System.EventHandler(this.mapSelectLine_Click);
            }
            #endregion

            #region Button 'Map select point'
            if (!this.Dialog.Controls.Contains(mapSelectPointBtn))
            {
                this.isExistMapPoint = false;
            }
            else
            {
                this.isExistMapPoint = true;
                this.mapSelectPoint = this.Dialog.Controls.ApiItem(mapSelectPointBtn) as Button;
                this.mapSelectPoint.Desktop.Image = TiffFactory.GetImage(TiffNames.Map2d, true);
                this.mapSelectPoint.Click += new System.EventHandler(this.mapSelectPoint_Click);
            }
            #endregion

            #region Button 'Show form pipe'
            if (!this.Dialog.Controls.Contains(showFormPipeBtn))
            {
                this.isExistShowFormPipe = false;
            }
            else
            {
                this.isExistShowFormPipe = true;
                this.showFormPipe = this.Dialog.Controls.ApiItem(showFormPipeBtn) as Button;
                this.showFormPipe.Desktop.Image = TiffFactory.GetImage(TiffNames.DB, true);
                this.showFormPipe.Click += new System.EventHandler(this.showFormPipe_Click);
            }
            #endregion

            #region Button 'Show form point'
            if (!this.Dialog.Controls.Contains(showFormPointBtn))
            {
                this.isExistShowFormPoint = false;
            }
            else
            {
                this.isExistShowFormPoint = true;
                this.showFormPoint = this.Dialog.Controls.ApiItem(showFormPointBtn) as Button;
                this.showFormPoint.Desktop.Image = TiffFactory.GetImage(TiffNames.DB, true);
                this.showFormPoint.Click += new System.EventHandler(this.showFormPoint_Click);
            }
            #endregion

            // Outside Map both pick buttons start disabled; the show buttons keep their state
            // until the first mode change.
            if (!this.isMapConnect)
            {
                if (this.isExistMapLine)
                {
                    this.mapSelectLine.Enabled = false;
                }
                if (this.isExistMapPoint)
                {
                    this.mapSelectPoint.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Called on every mode change. Each existing button is enabled in ViewRecord mode and
        /// disabled in any other mode; the pick buttons also require Map, while the show buttons do
        /// not.
        /// </summary>
        private void LoggerDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            #region Button 'Map select pipe'
            if (this.isExistMapLine)
            {
                // check if mode is ModeType.View
                if (this.Dialog.Mode == DialogMode.ViewRecord && this.isMapConnect)
                {
                    this.mapSelectLine.Enabled = true;
                }
                else
                {
                    this.mapSelectLine.Enabled = false;
                }
            }
            #endregion

            #region Button 'Map select point'
            if (this.isExistMapPoint)
            {
                // check if mode is ModeType.View
                if (this.Dialog.Mode == DialogMode.ViewRecord && this.isMapConnect)
                {
                    this.mapSelectPoint.Enabled = true;
                }
                else
                {
                    this.mapSelectPoint.Enabled = false;
                }
            }
            #endregion

            #region Button 'Show form pipe'
            if (this.isExistShowFormPipe)
            {
                // check if mode is ModeType.View
                if (this.Dialog.Mode == DialogMode.ViewRecord)
                {
                    this.showFormPipe.Enabled = true;
                }
                else
                {
                    this.showFormPipe.Enabled = false;
                }
            }
            #endregion

            #region Button 'Show form point'
            if (this.isExistShowFormPoint)
            {
                // check if mode is ModeType.View
                if (this.Dialog.Mode == DialogMode.ViewRecord)
                {
                    this.showFormPoint.Enabled = true;
                }
                else
                {
                    this.showFormPoint.Enabled = false;
                }
            }
            #endregion
        }

        /// <summary>
        /// Starts a host interaction; the pick and the write happen in LineChoose when the host
        /// calls back.
        /// </summary>
        private void mapSelectLine_Click(object sender, EventArgs e)
        {
            this.Application.Interaction(new InteractionEventHandler(this.LineChoose));
        }

        /// <summary>
        /// Without an active document the user is asked to open one first. If ChooseFeature picks
        /// nothing, the method returns silently.
        /// </summary>
        private void LineChoose(object sender, InteractionEventArgs e)
        {
            Document doc = this.Application.Documents.Active;

            if (doc == null)
            {
                this.Application.MessageBox(Resources.GenOpenFeatureFirstMessage, Resources.genModulName);
                return;
            }

            Feature fcoFeature;
            FeatureClass fcoFeatureclass;
            int fcoIndex;
            int fid;

            if (doc.Map.ChooseFeature(Resources.LoggerDialogPluginLineChoose, out fcoFeature, out fcoFeatureclass, out fcoIndex, out fid))
            {
                long fcoFid = fcoFeature.FID;
                // The logger row is fetched from GA_MI_LOGGER by the FID of the record shown in
                // the dialog; a null row gives an invalid record error and no write.
                FeatureClass tableClass = this.Document.Connection.FeatureClasses["GA_MI_LOGGER"];
                Feature loggerFeature = tableClass.GetFeature(this.Dialog.Record.Fid());

                if (loggerFeature == null)
                {
                    this.Application.MessageBox(Resources.GenInvalidRecordError, Resources.genModulName, MessageBoxIcon.Error);
                    return;
                }

                // check if choosen feature is a pipe
                if (fcoFeatureclass.Name.ToString() == "GA_LINE")
                {
                    // Read-only job exceptions show their own message, any other exception a
                    // generic update failure, and none escapes to the host.
                    try
                    {
                        // Unlike the damage dialog, this stores the picked line's FID, not its
                        // FID_ATTR; showFormPipe_Click relies on this when it looks the line up in
                        // GA_LINE by FID_LINE.
                        loggerFeature.Attributes["FID_LINE"].Value = fcoFeature.Attributes["FID"].ValueLong;

                        tableClass.UpdateFeature(ref loggerFeature);

                        // Refresh shows the new link in the dialog, and Activate returns focus to
                        // it after the map pick.
                        this.Dialog.Refresh();

                        this.Dialog.Activate();
                    }
                    catch (RootJobIsReadOnlyException rootEx)
                    {
                        this.Application.MessageBox(rootEx.Message.ToString(), Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch (JobIsReadOnlyException jorEx)
                    {
                        this.Application.MessageBox(jorEx.Message.ToString(), Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch
                    {
                        this.Application.MessageBox(Resources.GenUpdateFailedError, Resources.genModulName, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // A pick outside GA_LINE is rejected and the logger row stays unchanged.
                    this.Application.MessageBox(Resources.ErrMsgWrongObjects, Resources.genModulName, MessageBoxIcon.Error);
                }
            }
            else
            {
                return;
            }
        }

        private void mapSelectPoint_Click(object sender, EventArgs e)
        {
            this.Application.Interaction(new InteractionEventHandler(this.PointChoose));
        }

        /// <summary>
        /// Follows the same steps as LineChoose, but accepts only GA_POINT features and writes to
        /// FID_POINT.
        /// </summary>
        private void PointChoose(object sender, InteractionEventArgs e)
        {
            Document doc = this.Application.Documents.Active;

            if (doc == null)
            {
                this.Application.MessageBox(Resources.GenOpenFeatureFirstMessage, Resources.genModulName);
                return;
            }

            Feature fcoFeature;
            FeatureClass fcoFeatureclass;
            int fcoIndex;
            int fid;

            if (doc.Map.ChooseFeature(Resources.LoggerDialogPluginChooseFeature, out fcoFeature, out fcoFeatureclass, out fcoIndex, out fid))
            {
                long fcoFid = fcoFeature.FID;
                FeatureClass tableClass = this.Document.Connection.FeatureClasses["GA_MI_LOGGER"];
                Feature loggerFeature = tableClass.GetFeature(this.Dialog.Record.Fid());

                if (loggerFeature == null)
                {
                    this.Application.MessageBox(Resources.GenInvalidRecordError, Resources.genModulName, MessageBoxIcon.Error);
                    return;
                }

                // check if choosen feature is a point
                if (fcoFeatureclass.Name.ToString() == "GA_POINT")
                {
                    try
                    {
                        // Stores the point's FID, which showFormPoint_Click later uses to look the
                        // point up in GA_POINT.
                        loggerFeature.Attributes["FID_POINT"].Value = fcoFeature.Attributes["FID"].ValueLong;

                        tableClass.UpdateFeature(ref loggerFeature);

                        this.Dialog.Refresh();

                        this.Dialog.Activate();
                    }
                    catch (RootJobIsReadOnlyException rootEx)
                    {
                        this.Application.MessageBox(rootEx.Message.ToString(), Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch (JobIsReadOnlyException jorEx)
                    {
                        this.Application.MessageBox(jorEx.Message.ToString(), Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch
                    {
                        this.Application.MessageBox(Resources.GenUpdateFailedError, Resources.genModulName, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Any class other than GA_POINT is refused with an error and nothing is
                    // written.
                    this.Application.MessageBox(Resources.LoggerDialogPlugPointsInvalid, Resources.genModulName, MessageBoxIcon.Error);
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Opens the pipe dialog for the line linked to this logger. It needs an active document, a
        /// GA_MI_LOGGER row for the dialog record, and a set FID_LINE.
        /// </summary>
        private void showFormPipe_Click(object sender, EventArgs e)
        {
            Document doc = this.Application.Documents.Active;

            if (doc == null)
            {
                this.Application.MessageBox(Resources.GenOpenFeatureFirstMessage, Resources.genModulName);
                return;
            }

            Feature loggerFeature = this.Document.Connection.FeatureClasses["GA_MI_LOGGER"].GetFeature(this.Dialog.Record.Fid());

            if (loggerFeature == null)
            {
                this.Application.MessageBox(Resources.GenInvalidRecordError, Resources.genModulName, MessageBoxIcon.Error);
                return;
            }

            // An unset FID_LINE means no line is linked yet, and the click then does nothing and
            // shows no message.
            if (loggerFeature.Attributes["FID_LINE"].IsDBNull)
            {
                return;
            }

            // get feature of pipe
            Feature pipeFeature = this.Document.Connection.FeatureClasses["GA_LINE"].GetFeature(loggerFeature.Attributes["FID_LINE"].ValueLong);

            // A FID_LINE value with no GA_LINE feature behind it is reported as an invalid record.
            if (pipeFeature == null)
            {
                this.Application.MessageBox(Resources.GenInvalidRecordError, Resources.genModulName, MessageBoxIcon.Error);
                return;
            }

            // get fid of the pipe attribute
            long[] fids = { pipeFeature.Attributes["FID_ATTR"].ValueLong };

            // only open the pipe dialog if a feature is selected
            if (fids.Count() > 0)
            {
                // Opens GA_PI_PIPE for the line's FID_ATTR value; for example, a linked line whose
                // FID_ATTR is 42 opens pipe record 42.
                doc.OpenDialog("GA_PI_PIPE", fids, true);
            }
        }

        /// <summary>
        /// Opens the attribute dialog for the point linked to this logger, after the same document,
        /// logger row and null checks as showFormPipe_Click, this time on FID_POINT.
        /// </summary>
        private void showFormPoint_Click(object sender, EventArgs e)
        {
            Document doc = this.Application.Documents.Active;

            if (doc == null)
            {
                this.Application.MessageBox(Resources.GenOpenFeatureFirstMessage, Resources.genModulName);
                return;
            }

            Feature loggerFeature = this.Document.Connection.FeatureClasses["GA_MI_LOGGER"].GetFeature(this.Dialog.Record.Fid());

            if (loggerFeature == null)
            {
                this.Application.MessageBox(Resources.GenInvalidRecordError, Resources.genModulName, MessageBoxIcon.Error);
                return;
            }

            // An unset FID_POINT means no point is linked, so the click returns silently.
            if (loggerFeature.Attributes["FID_POINT"].IsDBNull)
            {
                return;
            }

            // get feature of the point
            Feature pointFeature = this.Document.Connection.FeatureClasses["GA_POINT"].GetFeature(loggerFeature.Attributes["FID_POINT"].ValueLong);

            if (pointFeature == null)
            {
                this.Application.MessageBox(Resources.GenInvalidRecordError, Resources.genModulName, MessageBoxIcon.Error);
                return;
            }

            // The utility feature class of the point supplies the name of the dialog to open,
            // through its AttrFeatureClass; if there is none, the click ends without a message.
            UtilityFeatureClass UFC = UtilityFeatureClassFactory.GetInstance(pointFeature);

            if (UFC == null)
            {
                return;
            }

            // get fid of the point attribute
            long[] fids = new long[] { pointFeature.Attributes["FID_ATTR"].ValueLong};

            // only open the point dialog if a feature is selected
            if (fids.Count() > 0)
            {
                // Opens that attribute class's dialog for the point's FID_ATTR value.
                doc.OpenDialog(UFC.AttrFeatureClass.Name, fids, true);
            }
        }
    }
}
