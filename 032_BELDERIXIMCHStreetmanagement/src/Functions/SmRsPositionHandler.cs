using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    public static class SmRsPositionHandler
    {
        /// <summary>
        /// get Signs the SignPosition refers to
        /// </summary>
        /// <param name="featureClass">FeatureClass which contains the sign</param>
        /// <param name="fid">FID of the SignPosition</param>
        /// <returns>List of sign features</returns>
        public static Dictionary<long, string> GetLinkedItems(Autodesk.Map.IM.Forms.Document document, FeatureClass featureClass, long fid)
        {

            Dictionary<long, string> lstSigns = new Dictionary<long, string>();

            // The position FID is put straight into the filter, so the sign class must have a
            // FID_RS_POSITION column.
            foreach (Feature feature in featureClass.GetFeatures("FID_RS_POSITION = " + fid).ToList())
            {
                StringBuilder sb = new StringBuilder();
                Autodesk.Map.IM.Data.Attribute attribute;

                //mounting order
                if (TryGetAttribute(feature, "MOUNTING_ORDER", out attribute))
                {
                    sb.Append((attribute.IsDBNull) ? "[null]" : attribute.ValueString).Append(": ");
                }

                //type
                if (TryGetAttribute(feature, "ID_TYPE", out attribute))
                {
                    sb.Append((attribute.IsDBNull) ? "[null]" : GetDomainTypeName(document, featureClass, attribute.ValueLong)).Append(" ");
                }

                // The FID closes the label, for example "2: Stop (4711)", which keeps labels
                // distinct when order and type repeat.
                sb.Append("(").Append(feature.FID).Append(")");

                lstSigns.Add(feature.FID, sb.ToString());
            }

            // Sorting is by label text, so the mounting order sorts as a string: "10" comes before
            // "2". The result depends on the dictionary keeping insertion order.
            return lstSigns.OrderBy(elem => elem.Value).ToDictionary(elem => elem.Key, elem => elem.Value);
        }

        /// <summary>
        /// check if attribut exits in the feature and then writes the reference in the attribute
        /// </summary>
        /// <param name="feature">feature to read from</param>
        /// <param name="attributName">name of the attribut</param>
        /// <param name="attribut">out: value</param>
        /// <returns>true, if the attribut is richtig</returns>
        private static bool TryGetAttribute(Feature feature, string attributName, out Autodesk.Map.IM.Data.Attribute attribute)
        {
            // Not every sign class has MOUNTING_ORDER or ID_TYPE, so missing attributes are
            // skipped instead of throwing.
            if (feature.Attributes.Contains(attributName))
            {
                attribute = feature.Attributes.Get(attributName);
                return true;
            };
            attribute = null;
            return false;
        }

        private static string GetDomainTypeName(Autodesk.Map.IM.Forms.Document doc, FeatureClass fc, long typeID)
        {
            try
            {
                Dictionary<string, string> classes = GetFeatureClasses();
                // A class missing from the table throws KeyNotFoundException, which the catch
                // turns into an empty name, as it does for a domain lookup that fails.
                DomainEntry entry = doc.Connection.Domains[classes[fc.Name]].Entries[typeID];
                return entry != null ? entry.Value : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// holds the needed information of FeatureClass and its corresponding domain
        /// </summary>
        private static Dictionary<string, string> GetFeatureClasses()
        {
            // Maps each sign feature class name to the domain holding its type names. A new sign
            // class needs an entry here, or its type shows empty.
            return new Dictionary<string, string>()
            {
                {"SM_RS_FW_HINT_SIGN", "SM_RS_FW_HINT_TYPE_TBD"},
                {"SM_RS_FW_SIGN_POST", "SM_RS_FW_SIGN_TYPE_TBD"},
                {"SM_RS_INFO_NOTES", "SM_RS_INFONOTE_TYPE_TBD"},
                {"SM_RS_MIRROR", "SM_RS_MIRROR_TYPE_TBD"},
                {"SM_RS_NUMBER_PANEL", "SM_RS_NRPANEL_TYPE_TBD"},
                {"SM_RS_SIGN", "SM_RS_SIGN_TYPE_TBD"},
                {"SM_RS_SIGN_POST", "SM_RS_SIGNPOST_TYPE_TBD"},
                {"SM_RS_STREET_SIGN", "SM_RS_STRSIGN_TYPE"},
                {"SM_RS_SUPPLEMENTS", "SM_RS_SUPPLEMENT_TYPE_TBD"},
                {"SM_RS_TOWN_SIGN", "*none*"},
            };
        }
    }
}
