using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL.Queries;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Functions;
using BELDERIX.IM.CH.Water.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Water.ObjectRules
{
    /// <summary>
    /// This class is for Feature rules via Attribute 'FeatureRuleDefAttribute'
    /// </summary>
    public class WelbeTroFeatureRules : FeatureRulePlugIn
    {
        /// <summary>
        /// This enumeration contains the names of the feature rules, that are defined in this class.
        /// </summary>
        public enum FeatureRulesNames
        {
            GB_WA_SetPressureZone_AI,
            GB_WA_SetPressureZone_G_BI,
            GB_WA_SetPressureZone_A_BI,
        }

        /// <summary>
        /// This enumeration contains the positions of the data entries
        /// </summary>
        private enum DictDataEntries
        {
            GeomFeature = 0,
            AttrFeature = 1,
            PressureZone = 2
        }

        /// <summary>
        /// Filled by the geometry before-insert rule and read by the attribute before-insert rule.
        /// It holds the FIDs and class names of the last batch only.
        /// </summary>
        private Dictionary<long, string> GeomFeatureList = new Dictionary<long, string>();

        //Dictionary of the cached geometry FIDs to the attribute FID in their FID_ATTR
        private Dictionary<long, long> GeomAttrList = new Dictionary<long, long>();

        /// <summary>Determines if license is available.</summary>
        /// <returns>True, if the license has been successfully activated.</returns>
        public sealed override bool LicenseAvailable()
        {
            // The assembly must carry an AssemblyProductAttribute. Without one, FirstOrDefault
            // returns null and reading Product throws.
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string version = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, version, Resources.genModulName, false, false);
        }

        #region GB_WA_SetPressureZone_G_BI
        /// <summary>
        /// This rule stores the fids and feature class names of the inserted features in a private list
        /// </summary>
        [BeforeInsertUpdateFeatureRuleDef(155,
            nameof(FeatureRulesNames.GB_WA_SetPressureZone_G_BI),
            "FCDescriptionSetPressureZoneGBI", RuleTriggerEvent.BeforeInsert, "3.00.01")]
        public void GB_WA_SetPressureZone_G_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // Cleared on every batch so that FIDs from an earlier insert are never joined again.
            GeomFeatureList.Clear();
            GeomAttrList.Clear();
            foreach (FeatureCancelEventArgs fcArg in eventArgs)
            {
                Feature geomFeature = fcArg.Feature;
                //stop if geometry cannot be read
                if (!geomFeature.GeometryRead)
                {
                    // Ends the whole batch. Features already added stay in the list, and later
                    // ones in the batch are never added.
                    return;
                }
                // Dictionary.Add throws if the same FID appears twice in one batch.
                GeomFeatureList.Add(geomFeature.FID, geomFeature.FeatureClass.Name);
                if (geomFeature.Attributes.TryGet("FID_ATTR", out var attribute) && !attribute.IsDBNull)
                {
                    GeomAttrList[geomFeature.FID] = attribute.ValueLong;
                }

            }
        }
        #endregion

        #region GB_WA_SetPressureZone_A_BI
        /// <summary>
        /// This rule sets the pressurezone if there is exactly one pressurezone within the geometry
        /// </summary>
        [BeforeInsertUpdateFeatureRuleDef(75,
              nameof(FeatureRulesNames.GB_WA_SetPressureZone_A_BI), "FCDescriptionSetPressureZoneABI", RuleTriggerEvent.BeforeInsert, "3.00.01")]
        public void GB_WA_SetPressureZone_A_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            foreach (FeatureCancelEventArgs fcArg in eventArgs)
            {
                Feature attrFeature = fcArg.Feature;

                // The stored geometry FIDs that belong to this attribute feature (its own FID, or
                // those whose FID_ATTR names it) are joined against the zones; where none does,
                // the stored FIDs whose FID_ATTR names no feature are joined.
                long[] geomfids = GeomFeatureList.Keys.Where(fid => fid == attrFeature.FID || GeomAttrList.TryGetValue(fid, out var attrFid) && attrFid == attrFeature.FID).ToArray();
                if (geomfids.Length == 0)
                {
                    geomfids = GeomFeatureList.Keys.Where(fid => !GeomAttrList.ContainsKey(fid)).ToArray();
                }
                string fcname = "";
                // The class name of the last joined entry is kept. The join therefore assumes the
                // joined FIDs belong to that one class.
                foreach (var item in GeomFeatureList)
                {
                    if (!geomfids.Contains(item.Key))
                    {
                        continue;
                    }
                    fcname = item.Value;
                }
                // A joined geometry serves this feature only, so a later insert never joins it again.
                foreach (long fid in geomfids)
                {
                    GeomFeatureList.Remove(fid);
                }

                if (geomfids.Length != 0)
                {
                    if (fcname != "")
                    {
                        long pzFid;
                        if (GetJoinGeomWithZone(fcArg, "WA_AD_PRESSUREZONE", fcname, geomfids, true, out pzFid))
                        {
                            // Set before insert, so the value is written together with the new
                            // record and needs no extra update.
                            attrFeature.Attributes["FID_PRESSUREZONE"].Value = pzFid;
                        }
                    }
                }
            }
        }
        #endregion

        #region GB_WA_SetPressureZone_AI
        /// <summary>
        /// This rule sets the pressurezone if there is exactly one pressurezone within the geometry
        /// </summary>
        [AfterInsertUpdateFeatureRuleDef(75,
              nameof(FeatureRulesNames.GB_WA_SetPressureZone_AI), "FCDescriptionSetPressureZoneAI", RuleTriggerEvent.AfterInsert, "3.00.01")]
        public void GB_WA_SetPressureZone_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            foreach (FeatureEventArgs fcArg in eventArgs)
            {
                Feature attrFeature = fcArg.Feature;

                // After insert the feature has its own FID and class, so it joins its own geometry
                // instead of the stored list.
                long[] geomfids = new long[1];
                geomfids[0] = attrFeature.FID;
                string fcname = attrFeature.FeatureClass.Name;

                if (geomfids.Length != 0)
                {
                    if (fcname != "")
                    {
                        long pzFid;
                        if (GetJoinGeomWithZone(fcArg, "WA_AD_PRESSUREZONE", fcname, geomfids, true, out pzFid))
                        {
                            attrFeature.Attributes["FID_PRESSUREZONE"].Value = pzFid;
                            // need for AI
                            fcArg.FeatureClass.UpdateFeature(ref attrFeature);
                        }
                    }
                }
            }
        }
        #endregion

        #region Helper
        /// <summary>
        /// Returns true with zoneFid set when one zone is found, or when the user picks one.
        /// Otherwise it returns false with zoneFid = -1, or with the first found FID when the user
        /// cancels. Only 2D connections are handled.
        /// </summary>
        private bool GetJoinGeomWithZone(IDataContainer container, string polyTabName, string geomTabName, long[] geomFid, bool showSelector, out long zoneFid)
        {
            zoneFid = -1;
            List<long> zoneFids = new List<long>();
            FeatureClass polyFclass = Connection.FeatureClasses[polyTabName];
            FeatureClass geomFclass = Connection.FeatureClasses[geomTabName];

            // The geometry class is not checked here. An unknown geomTabName fails at the first
            // use of geomFclass.
            if (polyFclass is null)
            {
                return false;
            }

            //im Falle der 2D-Rule
            if (Connection.DefaultDimension == 2)
            {
                // Split breaks the IN list into several conditions, so long FID lists are queried
                // in chunks.
                Condition inCond = Condition.In(new QField(geomFclass.Attributes.PrimaryKey), geomFid);
                var conds = inCond.Split(Connection);
                foreach (var cond in conds)
                {
                    // The result holds one row per zone/geometry pair that interacts. The same
                    // zone FID can therefore appear several times.
                    Condition inter = Condition.AnyInteract(new QField(polyFclass.Attributes.Geometry), new QField(geomFclass.Attributes.Geometry));
                    foreach (var record in new Query().Select(new QField(polyFclass.Attributes.PrimaryKey)).From(new QTable(polyFclass), new QTable(geomFclass)).Where(cond & inter).Execute(Connection))
                    {
                        zoneFids.Add(record.GetInt64(0).Value);
                    }
                }

            }
            //im Falle der 3D-Rule
            else
            {
                return false;
            }

            // The list can contain duplicates, so counting rows is not counting distinct zones.
            if (zoneFids.Count == 1)
            {
                foreach (var item in zoneFids)
                {
                    zoneFid = item;
                }
                return true;
            }
            else if (zoneFids.Count > 1)
            {
                //check if all fids are equal
                bool checkAllEqual = true;
                // Example: [7, 7, 7] gives 7 and returns true. [7, 9] leaves checkAllEqual false
                // and the user must choose.
                foreach (var item in zoneFids)
                {
                    if (zoneFid == -1)
                    {
                        zoneFid = item;
                    }
                    else if (zoneFid != item)
                    {
                        checkAllEqual = false;
                    }
                }
                if (checkAllEqual)
                {
                    foreach (var item in zoneFids)
                    {
                        zoneFid = item;
                    }
                    return true;
                }
                else
                {
                    if (!checkAllEqual && !showSelector)
                    {
                        return false;
                    }
                    else if (!checkAllEqual && showSelector)
                    {
                        Dictionary<long, string> descrList = new Dictionary<long, string>();
                        // Duplicate zone FIDs appear only once in the dialog. Zones that can no
                        // longer be read are left out.
                        foreach (var item in zoneFids)
                        {
                            if (!descrList.ContainsKey(item))
                            {
                                var row = polyFclass.GetFeature(item);
                                if (row != null)
                                {
                                    descrList.Add(row.FID, row.Attributes["NAME_NUMBER"].ValueString);
                                }
                            }
                        }
                        {
                            WADialogShowSelector wADialogShowSelector = new WADialogShowSelector();
                            DialogResult res = wADialogShowSelector.Show(Resources.WelbeTroFeatureRulesPrintZoneSelection, Resources.WelbeTroFeatureRulesSeveralPrintZonesFoundMessage, descrList);
                            if (res == DialogResult.OK)
                            {
                                // A returnFID of -1 means OK was pressed without a choice, which
                                // counts as no zone.
                                if (wADialogShowSelector.returnFID != -1)
                                {
                                    zoneFid = wADialogShowSelector.returnFID;
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }
}
