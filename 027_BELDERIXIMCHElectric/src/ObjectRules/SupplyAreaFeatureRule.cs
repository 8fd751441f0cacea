/*
 * Assigns newly inserted features to an EL_SUPPLY_AREA polygon by spatial overlap. Two
 * before-insert rules on the same instance share two dictionaries. The geometry rule records the
 * fids and class names of inserted geometry features, plus their FID_ATTR where set. For each
 * inserted attribute feature, the attribute rule picks its collected geometries, finds the areas
 * that interact with them and writes the area fid into FID_SUPPLY_AREA. It does nothing unless the
 * geometry rule has collected something earlier. When several distinct areas are found, a dialog
 * lets the user choose one.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL.Queries;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.Forms;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.ObjectRules
{
    public class SupplyAreaFeatureRule : FeatureRulePlugIn
    {
        #region Private Vars

        /// <summary>
        /// Maps each collected geometry fid to its feature class name; the attribute rule removes
        /// entries as it uses them.
        /// </summary>
        private Dictionary<long, string> GeomFeatureList = new Dictionary<long, string>();

        /// <summary>
        /// Collected geometry fids mapped to the attribute feature fid in their FID_ATTR.
        /// </summary>
        private Dictionary<long, long> GeomAttrList = new Dictionary<long, long>();

        #endregion

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Collects the newly inserted geometry features for the supply area assignment.
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <param name="parameters"></param>
        [BeforeInsertUpdateFeatureRuleDef(78, "GB_EL_SetSupplyArea_G_BI", "FCDescriptionSetSupplyAreaGBI", RuleTriggerEvent.OnInsert, "23.00.02")]
        public void GB_EL_SetSupplyArea_G_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // Both lists are cleared on every call, so only the latest batch is kept for the
            // attribute rule.
            GeomFeatureList.Clear();
            GeomAttrList.Clear();
            foreach (var feature in eventArgs)
            {
                var f = feature.Feature;
                // Collection stops at the first feature whose geometry has not been read, so that
                // feature and every later one in the batch stay out of the lists.
                if (!f.GeometryRead)
                {
                    return;
                }
                GeomFeatureList.Add(f.FID, f.FeatureClass.Name);
                // A missing or null FID_ATTR gives no GeomAttrList entry, so the geometry serves
                // as the fallback for containers that own none.
                if (f.Attributes.TryGet("FID_ATTR", out var attribute) && !attribute.IsDBNull)
                {
                    GeomAttrList[f.FID] = attribute.ValueLong;
                }
            }
        }

        [BeforeInsertUpdateFeatureRuleDef(38, "GB_EL_SetSupplyArea_A_BI", "FCDescriptionSetSupplyAreaABI", RuleTriggerEvent.OnInsert, "23.00.02")]
        public void GB_EL_SetSupplyArea_A_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // With nothing collected, FID_SUPPLY_AREA is left as it is for the whole batch.
            if (!GeomFeatureList.Any())
            {
                return;
            }


            foreach (var c in eventArgs)
            {
                // This list is recomputed for each container because earlier iterations remove
                // used fids. Example: 101 has FID_ATTR 5 and 102 has none. Container 5 takes [101]
                // as its own fids. Container 7 then finds only 102 here and uses it.
                long[] geomFids = GeomFeatureList.Keys.Where(fid => !GeomAttrList.ContainsKey(fid)).ToArray();
                string geomTableName;
                // The table name comes from the first of these fids only, so they are assumed to
                // belong to that one class.
                geomTableName = geomFids.Length != 0 ? GeomFeatureList[geomFids[0]] : null;
                var ownFids = GeomFeatureList.Keys.Where(fid => fid == c.Feature.FID || GeomAttrList.TryGetValue(fid, out var attrFid) && attrFid == c.Feature.FID).ToArray();
                if (ownFids.Length != 0)
                {
                    geomFids = ownFids;
                    geomTableName = GeomFeatureList[ownFids[0]];
                }
                // A joined geometry serves this feature only, so a later insert never joins it again.
                foreach (var fid in geomFids)
                {
                    GeomFeatureList.Remove(fid);
                }
                // A null table name means no collected geometry was left for this container, so
                // the spatial join is skipped.
                if (!string.IsNullOrEmpty(geomTableName))
                {
                    // A container uses only the collected geometries that belong to it (its own
                    // fid, or those whose FID_ATTR names it); otherwise the collected geometry fids
                    // whose FID_ATTR names no feature are used.
                    var success = GetJoinGeomWithArea(c, "EL_SUPPLY_AREA", geomTableName, geomFids, true, out var areaFid);
                    // When no class is found, nothing overlaps or the dialog is cancelled,
                    // FID_SUPPLY_AREA keeps its previous value.
                    if (success)
                    {
                        c.Feature.Attributes["FID_SUPPLY_AREA"].Value = areaFid;
                    }
                }
            }
        }

        /// <summary>
        /// eventArgs are always the newly created geometry, therefore primaryPolygonFeatureClass is the geomtable
        /// and the secondaryPolygonFeatureClass will be the areatable and we want the fid from the secondaryPolygonFeatureClass.
        /// </summary>
        /// <param name="container"></param>
        /// <param name="areaTableName"></param>
        /// <param name="geomTableName"></param>
        /// <param name="geomFid"></param>
        /// <param name="showSelector"></param>
        /// <param name="areaFid"></param>
        /// <returns></returns>
        private bool GetJoinGeomWithArea(IDataContainer container, string areaTableName, string geomTableName, long[] geomFid, bool showSelector, out long areaFid)
        {
            // Returns false with areaFid -1 when either class is missing or the connection's
            // default dimension is not 2.
            areaFid = -1;
            FeatureClass primaryPolygonFeatureClass = Connection.FeatureClasses[areaTableName];   // => area type
            FeatureClass secondaryPolygonFeatureClass = Connection.FeatureClasses[geomTableName]; // => geometry type

            if (primaryPolygonFeatureClass == null || secondaryPolygonFeatureClass == null || Connection.DefaultDimension != 2)
            {
                return false;
            }

            // The classes are passed swapped, so inside GetPolygonsAnyInteract the geometry class
            // is filtered by fid and the area class supplies the returned fids.
            var areaIntersectionFids = GetPolygonsAnyInteract(secondaryPolygonFeatureClass, primaryPolygonFeatureClass, geomFid);
            if (areaIntersectionFids.Count == 1)
            {
                areaFid = areaIntersectionFids[0];

                return true;
            }

            if (areaIntersectionFids.Count > 1)
            {

                // Several geometries can touch the same area, so repeated hits of one fid count as
                // a single match: hits 12, 12, 12 give 12, while 12 and 15 go to the selector.
                if (areaIntersectionFids.GroupBy(elem => elem).Count() == 1)
                {
                    areaFid = areaIntersectionFids[0];
                    return true;
                }
                
                // Auswahlliste aller gefundener AreaFids
                if (showSelector && AskUserForAreaSelection(areaIntersectionFids, primaryPolygonFeatureClass, out var userSelectedAreaFid))
                {
                    areaFid = userSelectedAreaFid;
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Builds a fid-to-NAME_NUMBER list of the distinct areas, leaving out fids for which no
        /// feature is found. It shows the list in a SelectorDialog and returns the chosen fid only
        /// when the dialog ends with OK; otherwise it returns false with -1.
        /// </summary>
        private bool AskUserForAreaSelection(List<long> areaIntersectionFids, FeatureClass areaTable, out long userSelectedAreaFid)
        {
            var areas = new Dictionary<long, string>();
            foreach (var areaFid in areaIntersectionFids)
            {
                if (areas.ContainsKey(areaFid))
                {
                    continue;
                }
                var area = areaTable.GetFeature(areaFid);
                if (area != null)
                {
                    areas.Add(area.FID, area.Attributes["NAME_NUMBER"].ValueString);
                }
            }

            var selectForm = new SelectorDialog();
            var message = Resources.GBElectroFeatureRulesMultipleAreasFoundText;
            var caption = Resources.GBElectroFeatureRulesMultipleAreasFoundCaption;
            var result = selectForm.Show(message, caption, areas);
            if (result == DialogResult.OK)
            {
                userSelectedAreaFid = selectForm.SelectedFID;
                return true;
            }

            userSelectedAreaFid = -1;
            return false;
        }


        /// <summary>
        /// Splits the fid IN condition through the connection and runs one query per resulting
        /// condition. Each query joins both tables where their geometries interact and selects the
        /// second class's primary key. Results are appended in order, with duplicates kept.
        /// </summary>
        private List<long> GetPolygonsAnyInteract(FeatureClass primaryPolygonFeatureClass, FeatureClass secondaryPolygonFeatureClass, long[] primaryPolygonFids)
        {
            QField primaryKeyPrimaryPolygonFeatureClass = new QField(primaryPolygonFeatureClass.Attributes.PrimaryKey);
            QField geometryPrimaryPolygonFeatureClass = new QField(primaryPolygonFeatureClass.Attributes.Geometry);

            IEnumerable<Condition> conditions = Condition.In(primaryKeyPrimaryPolygonFeatureClass, primaryPolygonFids).Split(Connection);

            var resultList = new List<long>();

            QField primaryKeySecondaryPolygonFeatureClass = new QField(secondaryPolygonFeatureClass.Attributes.PrimaryKey);
            QField geometrySecondaryPolygonFeatureClass = new QField(secondaryPolygonFeatureClass.Attributes.Geometry);

            foreach (Condition primaryPolygonCondition in conditions)
            {
                Condition anyInteract = Condition.AnyInteract(geometrySecondaryPolygonFeatureClass, geometryPrimaryPolygonFeatureClass);

                Query query = new Query();
                query.Select(primaryKeySecondaryPolygonFeatureClass).From(new QTable(secondaryPolygonFeatureClass), new QTable(primaryPolygonFeatureClass))
                    .Where(primaryPolygonCondition&anyInteract);

                var records = query.Execute(Connection);
                foreach (Record rec in records)
                {
                    resultList.Add(rec.GetInt64(0).Value);
                }
            }

            return resultList;

        }
    }
}
