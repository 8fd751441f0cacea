/*
 * Creates equipment records, such as covers, under the features of a form dialog. CreateEquipment
 * chooses which feature ids to handle: the current record, or all records in the filter after a
 * confirmation dialog. It looks up the target feature class for the type and calls Create for each
 * parent that has no equipment yet. A cover gets Z and geometry from the parent's single utility
 * feature; other types get only the link and the designation. The static cover helpers work
 * without an instance.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Properties;
using log4net;
using System;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal class EquipmentHandler
    {
        /// <summary>
        /// Maps each type, cast to int, to its display name, feature class name and designation
        /// prefix.
        /// </summary>
        private WasteWaterEquipmentList wwEquipmentList = new WasteWaterEquipmentList();

        private ILog logger;
        private TBConnection connection;

        internal void CreateEquipment(Dialog dialog, EquipmentCreateType type, bool singleExecute, ILog logInstance, string documentName)
        {
            // The logger is set before the null check because the null-dialog branch already logs
            // through it.
            logger = logInstance;

            if (dialog == null)
            {
                logger.ErrorFormat(Resources.norlavan10006msg, documentName);
                return;
            }

            connection = dialog.Connection;

            // An empty record set returns before any dialog or progress bar is shown.
            if (dialog.Record.Count < 1)
                return;

            MultiExecutionHandler multiExcutionHandler = new MultiExecutionHandler(true, true);
            long[] fidsForExecute;
            FeatureClass fc;

            if (singleExecute)
            {
                // A single run handles only the current record and turns off the handler's summary
                // messages.
                fidsForExecute = new long[1] { dialog.Record.Fid() };
                multiExcutionHandler.SetNoMessage();
            }
            else
            {
                MultiExecutionDialog multiExecutionDia = new MultiExecutionDialog(dialog.Record.Count,
                                                                                  string.Format(Resources.EquipmentHandlerCreateEquipment,
                                                                                                wwEquipmentList.GetEquipmentName((int)type)));
                // Cancelling returns before the try block, so the finally block's refresh is not
                // run.
                if (multiExecutionDia.ShowDialog() == DialogResult.OK)
                {
                    if (multiExecutionDia.AllInFilter)
                    {
                        fidsForExecute = dialog.Record.Fids;
                    }
                    else
                    {
                        fidsForExecute = new long[1] { dialog.Record.Fid() };
                    }
                }
                else
                {
                    return;
                }
            }

            fc = connection.FeatureClasses[wwEquipmentList.GetEqipmentFclassName((int)type)];

            if (fc == null)
                return;

            try
            {
                bool refreshNeeded = false; int countExecute = 0;
                // The progress bar appears only for more than one id. For 5 ids, the bar's maximum
                // is 5 and it is set to 1 through 5 as the loop goes on.
                if (fidsForExecute.Length > 1)
                {
                    multiExcutionHandler.RunProgressBar(Resources.EquipmentHandlerProgressbarText, fidsForExecute.Length);
                    refreshNeeded = true;
                }
                foreach (long fidFeature in fidsForExecute)
                {
                    if (refreshNeeded)
                    {
                        countExecute++; multiExcutionHandler.SetProgressBarValue(countExecute);
                    }
                    // Parents that already have equipment are skipped. So are ids that no longer
                    // resolve to a feature in the dialog's feature class.
                    if (!CheckIsEquipmentExists(ref fc, fidFeature))
                    {
                        Feature parent = dialog.FeatureClass.GetFeature(fidFeature);
                        if (parent != null)
                        {
                            Create(type, ref parent, ref fc);
                        }
                    }
                }
            }
            catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException rjior)
            {
                // Any exception ends the loop, so the ids after the failing one are not processed.
                dialog.ApplicationObject.MessageBox(rjior.Message, Resources.genModulName, MessageBoxIcon.Error);
            }
            catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException jior)
            {
                dialog.ApplicationObject.MessageBox(jior.Message, Resources.genModulName, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                dialog.ApplicationObject.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and on error: it closes the progress handling, then refreshes
                // and focuses the dialog so new records show.
                multiExcutionHandler.Finish(dialog.ApplicationObject, Resources.genModulName);
                dialog.Refresh();
                dialog.Activate();
            }
        }

        private void Create(EquipmentCreateType createType, ref Feature fParent, ref FeatureClass fcEquipment)
        {
            // The prefixed designation is built from the parent's own DESIGNATION.
            long fidParent = fParent.FID; string designation = GetDesignation(fParent.Attributes["DESIGNATION"].ValueString, (int)createType);

            if (createType == EquipmentCreateType.Cover)
            {
                double? z = null;

                // REF_Z is optional. Without the attribute, or when it is null, the cover gets a
                // null Z.
                if (fParent.Attributes.Contains("REF_Z"))
                    z = fParent.Attributes["REF_Z"].ValueNullableDouble;

                CreateCover(fidParent, ref fParent, designation, z, ref fcEquipment);
            }
            else
            {
                CreateOther(fidParent, designation, ref fcEquipment);
            }
        }

        private void CreateOther(long fidParent, string designation, ref FeatureClass fcEquipment)
        {
            Feature fNew = fcEquipment.CreateFeature();
            fNew.Attributes["FID_FEATURE"].Value = fidParent;
            fNew.Attributes["DESIGNATION"].Value = designation;
            fcEquipment.InsertFeature(ref fNew);
        }

        private void CreateCover(long fidParent, ref Feature fParent, string designation, double? z, ref FeatureClass fcCover)
        {
            UtilityFeatureClass utilInstance = UtilityFeatureClassFactory.GetInstance(fParent);
            UtilityFeature parentUtilityFeature = null;

            if (utilInstance != null)
            {
                // A cover is made only when the parent has exactly one utility feature. With none
                // or several, it returns without creating anything or telling anyone.
                UtilityFeature[] parentUtilityFeatures = utilInstance.GetUtilityFeatures(fParent);

                if (parentUtilityFeatures.Length == 1)
                {
                    parentUtilityFeature = parentUtilityFeatures[0];
                }
            }

            if (parentUtilityFeature == null)
                return;

            CreateInitializedCover(fidParent, designation, z, fcCover, parentUtilityFeature);
        }


        /// <summary>
        /// Checks its arguments and fills a new feature through OverwriteCoverAttributes. It
        /// inserts the feature and returns it.
        /// </summary>
        internal static Feature CreateInitializedCover(long fidParent, string designation, double? z, FeatureClass coverFeatureClass, UtilityFeature parentUtilityFeature)
        {
            if (coverFeatureClass == null)
            {
                throw new ArgumentNullException(nameof(coverFeatureClass));
            }
            if (parentUtilityFeature == null)
            {
                throw new ArgumentNullException(nameof(parentUtilityFeature));
            }

            var initializedCover = OverwriteCoverAttributes(
                fidParent,
                designation,
                z,
                parentUtilityFeature,
                coverFeatureClass.CreateFeature());

            coverFeatureClass.InsertFeature(ref initializedCover);

            return initializedCover;
        }

        internal static Feature OverwriteCoverAttributes(
            long fidParent,
            string designation,
            double? z,
            UtilityFeature parentUtilityFeature,
            Autodesk.Map.IM.Data.Feature cover)
        {
            cover.Attributes["FID_FEATURE"].Value = fidParent;
            cover.Attributes["DESIGNATION"].Value = designation;
            cover.Attributes["Z"].Value = z;
            // Each new cover is marked as the main cover. Its geometry is taken from the parent
            // utility feature's geometry feature.
            cover.Attributes["IS_MAIN_COVER"].Value = 1;

            cover.Geometry = parentUtilityFeature.GeomFeature.Geometry;

            return cover;
        }

        /// <summary>
        /// Sets the same four attributes as OverwriteCoverAttributes but leaves the cover's
        /// geometry as it is.
        /// </summary>
        internal static Feature OverwriteCoverAttributesWithoutGeometry(
            long fidParent,
            string designation,
            double? z,
            Feature cover)
        {
            cover.Attributes["FID_FEATURE"].Value = fidParent;
            cover.Attributes["DESIGNATION"].Value = designation;
            cover.Attributes["Z"].Value = z;
            cover.Attributes["IS_MAIN_COVER"].Value = 1;

            return cover;
        }

        private bool CheckIsEquipmentExists(ref FeatureClass fcEquipment, long fidFeature)
        {
            try
            {
                // Any exception from the query counts as "exists", so that parent gets no new
                // equipment.
                if (fcEquipment.GetFeatures("FID_FEATURE = " + fidFeature.ToString()).Count == 0)
                {
                    return false;

                }
            }
            catch
            {
                return true;
            }
            return true;

        }

        private string GetDesignation(string designation, int type)
        {
            // An empty designation becomes "Gen " followed by today's date as day.month.year.
            if (designation == string.Empty)
                designation = "Gen " + DateTime.Now.ToString("dd.MM.yyyy");

            // Strings longer than 16 characters keep their first 17. A 20-character designation
            // becomes 17 characters, and a 17-character one is unchanged.
            if (designation.Length > 16)
                designation = designation.Substring(0, 17);

            // The type prefix is added after the cut, so the final designation can be longer than
            // 17 characters.
            return wwEquipmentList.GetDescriptionPrefix(type) + designation;
        }
    }
}
