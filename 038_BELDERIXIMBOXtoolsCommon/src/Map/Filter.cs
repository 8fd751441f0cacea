/*
 * Builds the feature filter for a map layer, either from a dialog's current filter or from a whole
 * feature class. GetFilter picks the path. If the dialog filter contains "rownum" or "FID in", the
 * dialog's record FIDs are resolved to geometry FIDs and listed as OR-joined FID sets. Otherwise
 * the filter is wrapped in a TB_SQL expression that is evaluated against each feature g.
 */
using Autodesk.Map.IM.Forms;
using System.Collections.Generic;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.API.Data;
using static System.String;
using System.Linq;

namespace BELDERIX.IM.BOXtools.Common.Map
{
    /// <summary>
    /// Each constructor sets either the dialog or the feature class and leaves the other null; the
    /// FID fallback relies on the dialog and is only reached when one is set.
    /// </summary>
    public class Filter
    {
        private Document document;
        private Dialog dialog;
        private Autodesk.Map.IM.Data.FeatureClass featureClass;

        public Filter(Document doc, Dialog dia)
        {
            document = doc;
            dialog = dia;
        }

        /// <summary>
        /// Without a dialog there is no dialog filter: the layer shows all features of the class
        /// (of a utility attribute class, the geometries of its rows).
        /// </summary>
        public Filter(Document doc, Autodesk.Map.IM.Data.FeatureClass fc)
        {
            document = doc;
            featureClass = fc;
        }


        public string GetFilter()
        {
            if (dialog != null)
                if (dialog.Filter.Contains("rownum" ) || dialog.Filter.Contains("FID in"))
                    return GetFallBackFilter();

            return GetRegularFilter();
        }

        /// <summary>
        /// Quotes are doubled because the filter is embedded in a single-quoted literal: NAME = 'A'
        /// becomes NAME = ''A''. Without a dialog the filter is null, so the unconditioned form is
        /// used.
        /// </summary>
        private string GetRegularFilter()
        {
            var filter = dialog?.Filter.Replace("'", "''");
            var fc = dialog?.FeatureClass ?? featureClass;

            var utilityFc = Autodesk.Map.IM.Utilities.UtilityFeatureClassFactory.GetInstance(fc);
            var dfc = fc;
            if (utilityFc != null)
            {
                dfc = utilityFc.GeomFeatureClass;
            }

            // For a utility class, a geometry row of dfc passes when its FID_ATTR points to an
            // attribute row of fc that satisfies the filter.
            if (utilityFc != null)
    		{
        		if (string.IsNullOrEmpty(filter)) 
				{
					return "TB_SQL ('select to_char(1) from " + dfc.Name + " a where exists (select FID from " +
						   fc.Name + " where a.FID_ATTR = FID) and a.FID = g.FID') = '1'";
				}
			
				return "TB_SQL ('select to_char(1) from "+ dfc.Name + " a where exists (select FID from " +
					   fc.Name + " where ("+filter+ ") and a.FID_ATTR = FID) and a.FID = g.FID') = '1'";
    		}
    
    
   		if (string.IsNullOrEmpty(filter))
        {
            return "TB_SQL ('select to_char(1) from " + dfc.Name + " where FID = g.FID') = '1'";
        }

        return "TB_SQL ('select to_char(1) from " + dfc.Name + " where ("+filter+") and FID = g.FID') = '1'";
        }

        /// <summary>
        /// Loads the dialog record's features and collects the FIDs of their geometries; any
        /// exception returns an empty string, meaning no filter.
        /// </summary>
        private string GetFallBackFilter()
        {
                try
                {
                    var fids = document.Connection.FeatureClasses.GetFeatures(dialog.Record.Fids, true)
                        .ToList()
                        .SelectMany(feature => feature.FindGeoms())
                        .Select(item => item.FID);

                    return BuildUnlimitedFIDInJoin(fids, 100);
                }
                catch
                {
                    return string.Empty;
                }
            
        }

        /// <summary>
        /// Example: 250 FIDs with chunk size 100 give three "FID in (...)" clauses of 100, 100 and
        /// 50 joined by " or ". A null or empty input gives an empty string.
        /// </summary>
        private string BuildUnlimitedFIDInJoin(IEnumerable<long> fids, int chunkSize = 100)
        {
            var fidArray = fids as long[] ?? fids?.ToArray();

            if (fids is null || !fidArray.Any())
                return string.Empty;

            var fidClauses = new List<string>();
            
            foreach (var chunk in fidArray.Chunk(chunkSize))
                fidClauses.Add($"FID in ({string.Join(",", chunk)})");
            

            // Combine clauses with OR
            return string.Join(" or ", fidClauses);
        }

    }
}
