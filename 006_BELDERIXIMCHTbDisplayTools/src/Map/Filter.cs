/*
 * Builds the filter expression for a map layer, either from a dialog's filter and feature class or
 * from a feature class alone. GetFilter chooses between two paths. If the dialog's filter mentions
 * "rownum" or "FID in", it resolves the dialog record's FIDs to the FIDs of their geometries and
 * joins them into chunked "FID in (...)" clauses. Otherwise it wraps the filter in a TB_SQL
 * subquery tied to the outer row through g.FID. For utility attribute classes, that subquery reads
 * the geometry class and reaches attribute rows through FID_ATTR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using OSGeo.MapGuide;

namespace BELDERIX.IM.CH.TbDisplayTools.Map
{
    public class Filter
    {
        private Document document;
        private Dialog dialog;
        private Autodesk.Map.IM.Data.FeatureClass featureClass;


        /// <summary>
        /// With a dialog, GetFilter reads the dialog's Filter text and FeatureClass, and the dialog
        /// takes precedence over the featureClass field.
        /// </summary>
        public Filter(Document doc, Dialog dia)
        {
            document = doc;
            dialog = dia;
        }

        /// <summary>
        /// Without a dialog, GetFilter takes the regular path with no dialog filter: the layer shows
        /// all features of the class (of a utility attribute class, the geometries of its rows).
        /// </summary>
        public Filter(Document doc, Autodesk.Map.IM.Data.FeatureClass fc)
        {
            document = doc;
            featureClass = fc;
        }


        public string GetFilter()
        {
            // The match is case-sensitive, so a filter containing "fid in" or "ROWNUM" takes the
            // regular path.
            if (dialog != null && (dialog.Filter.Contains("rownum") || dialog.Filter.Contains("FID in")))
            {
                return GetFallBackFilter();
            }

            return GetRegularFilter();
        }

        private string GetRegularFilter()
        {
            // Single quotes are doubled because the filter is embedded in a single-quoted TB_SQL
            // literal, e.g. NAME = 'A' becomes NAME = ''A''. Without a dialog this is null, which
            // selects the unfiltered formats below.
            string filter = dialog?.Filter.Replace("'", "''");
            var featureClass = dialog?.FeatureClass ?? this.featureClass;
            // A non-null result marks a utility attribute class whose geometries live in
            // GeomFeatureClass.
            var utilityClass = Autodesk.Map.IM.Utilities.UtilityFeatureClassFactory.GetInstance(featureClass);
            var geomClass = featureClass;

            if(utilityClass != null)
                geomClass = utilityClass.GeomFeatureClass;

            if (utilityClass != null)
            {
                if (string.IsNullOrEmpty(filter))
                {
                    // Keeps a geometry row when its FID_ATTR points at an existing row of the
                    // attribute class; the outer row is matched through g.FID and passes when the
                    // subquery yields '1'.
                    return string.Format("TB_SQL ('select to_char(1) from {0} a where exists (select FID from {1} where a.FID_ATTR = FID) and a.FID = g.FID') = '1'", geomClass.Name, featureClass.Name);
                }
                else
                        return string.Format("TB_SQL ('select to_char(1) from {0} a where exists (select FID from {1} where ({2}) and a.FID_ATTR = FID) and a.FID = g.FID') = '1'", geomClass.Name, featureClass.Name, filter);
            }
            else
            {
                if (string.IsNullOrEmpty(filter))
                {
                    return string.Format("TB_SQL ('select to_char(1) from {0} where FID = g.FID') = '1'", geomClass.Name);
                }
                else
                        return string.Format("TB_SQL ('select to_char(1) from {0} where ({1}) and FID = g.FID') = '1'", geomClass.Name, filter);
            }
        }

        private string GetFallBackFilter()
        {
            List<Autodesk.Map.IM.Data.Feature> features;
            IEnumerable<long> filteredFids;
            string filterString;

            try
            {
                // Any exception from the lookup or the FID join leaves an empty string, which
                // GetFilter returns unchanged.
                features = document.Connection.FeatureClasses.GetFeatures(dialog.Record.Fids, true).ToList();
                // The FIDs taken are those of each feature's geometries, not the record's own
                // FIDs.
                filteredFids = features.SelectMany(feature => feature.FindGeoms()).Select(item => item.FID);
                filterString = BuildUnlimitedFIDInJoin(filteredFids);
            }
            catch
            {
                filterString = string.Empty;
            }

            return filterString;
        }

        private string BuildUnlimitedFIDInJoin(IEnumerable<long> fids, int chunkSize = 100)
        {
            // The FIDs are materialized once so that Any and Chunk do not rerun the lazy query
            // built in GetFallBackFilter.
            long[] fidArray = fids as long[] ?? fids?.ToArray();
            if (fids == null || !fidArray.Any()) return string.Empty;

            List<string> chunkStrings = new List<string>();
            foreach (IEnumerable<long> items in fidArray.Chunk(chunkSize))
            {
                // For example, 250 FIDs with chunkSize 100 give "FID in (100 ids) or FID in (100
                // ids) or FID in (50 ids)".
                chunkStrings.Add($"FID in ({string.Join(",", items)})");
            }

            return string.Join(" or ", chunkStrings);
        }
    }
}
