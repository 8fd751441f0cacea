/*
 * Adds GetAttribute to Feature, which looks up an attribute by name and casts its value to T. A
 * missing attribute (attr stays null) or a failed cast ends in the catch and returns default(T).
 */
using System;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.LandCH.ExtensionMethods
{
    public static class FeatureExtensionMethods
    {
        public static T GetAttribute<T>(this Feature feature, string attrName)
        {
            try
            {
                Autodesk.Map.IM.Data.Attribute attr = null;
                feature.Attributes.TryGet(attrName, out attr);
                return (T)attr.Value;
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
