// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.UtilityFeatureClass: a utility class
// made of an attribute class and a geometry class whose FID_ATTR column refers to the attribute
// feature.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace Autodesk.Map.IM.Utilities
{
    public class UtilityFeatureClass
    {
        public UtilityFeatureClass(FeatureClass attrFeatureClass, FeatureClass geomFeatureClass)
        {
            AttrFeatureClass = attrFeatureClass;
            GeomFeatureClass = geomFeatureClass;
        }

        public FeatureClass AttrFeatureClass { get; }

        public FeatureClass GeomFeatureClass { get; }

        /// <summary>The attribute feature paired with each of its geometry features.</summary>
        public UtilityFeature[] GetUtilityFeatures(Feature attrFeature) =>
            GeomFeatureClass.GetFeatures($"FID_ATTR = {attrFeature.FID}").Select(g => UtilityFeature.Of(attrFeature, g)).ToArray();

        public TBConnection Connection => AttrFeatureClass.Connection;

        /// <summary>The utility object of the geometry feature (with the attribute feature its FID_ATTR refers to).</summary>
        public UtilityFeature GetUtilityFeature(Feature geomFeature) => GetUtilityFeaturesFromGeomFeatures(new[] { geomFeature }).FirstOrDefault();


        public List<UtilityFeature> GetUtilityFeaturesFromAttrFeatures(IEnumerable<Feature> attrFeatures) => attrFeatures.SelectMany(GetUtilityFeatures).ToList();

        /// <summary>The kind of geometry: that of the geometry class.</summary>
        public FeatureClassType GeometryType => GeomFeatureClass.Type;

        /// <summary>Each geometry feature with the attribute feature its FID_ATTR refers to; those without one are left out.</summary>
        public UtilityFeature[] GetUtilityFeaturesFromGeomFeatures(IEnumerable<Feature> geomFeatures) =>
            geomFeatures.Select(g => new { Geom = g, Attr = g.Attributes["FID_ATTR"] is Attribute a && !a.IsDBNull ? AttrFeatureClass.GetFeature(a.ValueLong) : null })
                .Where(p => p.Attr != null).Select(p => UtilityFeature.Of(p.Attr, p.Geom)).ToArray();

        /// <summary>The utility features of attribute features of any utility classes.</summary>
        public static IEnumerable<UtilityFeature> CreateUtilityFeaturesFromMixedAttrFeatures(IEnumerable<Feature> attrFeatures) =>
            attrFeatures.SelectMany(f => UtilityFeatureClassFactory.GetInstance(f)?.GetUtilityFeatures(f) ?? new UtilityFeature[0]).ToList();

        /// <summary>The utility features of geometry features of any utility classes; a feature of a class without FID_ATTR is no geometry feature (AttributeNotFoundException).</summary>
        public static IEnumerable<UtilityFeature> CreateUtilityFeaturesFromMixedGeomFeatures(IEnumerable<Feature> geomFeatures) =>
            geomFeatures.SelectMany(f => !f.FeatureClass.Attributes.Contains("FID_ATTR") && UtilityFeatureClassFactory.GetInstance(f) == null
                ? throw new AttributeNotFoundException("FID_ATTR", f.FeatureClass.Name)
                : UtilityFeatureClassFactory.GetInstance(f)?.GetUtilityFeaturesFromGeomFeatures(new FeatureList(f)) ?? new UtilityFeature[0]).ToList();

        /// <summary>Deletes the geometry feature, and the attribute feature once no geometry refers to it.</summary>
        public void DeleteFeature(UtilityFeature utilityFeature)
        {
            GeomFeatureClass.DeleteFeature(utilityFeature.GeomFeature.FID);
            if (GeomFeatureClass.GetFeatureCount($"FID_ATTR = {utilityFeature.AttrFeature.FID}") == 0)
            {
                AttrFeatureClass.DeleteFeature(utilityFeature.AttrFeature.FID);
            }
        }

        /// <summary>Digitizes one utility object: its geometry, then a new attribute feature for it; null when cancelled.</summary>
        public UtilityFeature Digitize(Document document) => Complete(document.Map.DigitizeFeatures(GeomFeatureClass, GeomFeatureClass.Type, $"Digitize {AttrFeatureClass.Caption}:", null, true)).FirstOrDefault();

        public UtilityFeature[] DigitizeMultiple(Document document) => Complete(document.Map.DigitizeFeatures(GeomFeatureClass, GeomFeatureClass.Type, $"Digitize {AttrFeatureClass.Caption}:", null, false));

        /// <summary>Makes one utility object of a drawing entity the user selects; null when cancelled.</summary>
        public UtilityFeature ConvertFeature(Document document) => Complete(document.Map.InsertEntitiesFromGraphics(GeomFeatureClass, $"Select entity for {AttrFeatureClass.Caption}:", true)).FirstOrDefault();

        public UtilityFeature[] ConvertMultipleFeatures(Document document) => Complete(document.Map.InsertEntitiesFromGraphics(GeomFeatureClass, $"Select entities for {AttrFeatureClass.Caption}:", false));

        /// <summary>A new utility object, not stored yet: a new attribute feature and a new geometry feature.</summary>
        public UtilityFeature Create() => UtilityFeature.Of(AttrFeatureClass.CreateFeature(), GeomFeatureClass.CreateFeature());

        /// <summary>Stores the new utility object: its attribute feature, then its geometry feature referring to it
        /// (in a geometry class shared by several attribute classes, F_CLASS_ID_ATTR names the attribute class).</summary>
        public bool InsertFeature(UtilityFeature utilityFeature)
        {
            var attr = utilityFeature.AttrFeature;
            AttrFeatureClass.InsertFeature(ref attr);
            var geom = utilityFeature.GeomFeature;
            geom.Attributes["FID_ATTR"].Value = attr.FID;
            if (geom.Attributes["F_CLASS_ID_ATTR"] is Data.Attribute classId && classId.IsDBNull)
            {
                classId.Value = AttrFeatureClass.ID;
            }
            return GeomFeatureClass.InsertFeature(ref geom);
        }

        private UtilityFeature[] Complete(FeatureList geomFeatures) => geomFeatures.Select(geom =>
        {
            var attr = AttrFeatureClass.CreateFeature();
            AttrFeatureClass.InsertFeature(ref attr);
            geom.Attributes["FID_ATTR"].Value = attr.FID;
            if (geom.Attributes["F_CLASS_ID_ATTR"] is Data.Attribute classId && classId.IsDBNull)
            {
                classId.Value = AttrFeatureClass.ID;
            }
            GeomFeatureClass.UpdateFeature(ref geom);
            return UtilityFeature.Of(attr, geom);
        }).ToArray();
    
        /// <summary>The utility features of the geometry features.</summary>
        public UtilityFeature[] GetUtilityFeaturesFromGeomFeatures(Feature[] geomFeatures) => GetUtilityFeaturesFromGeomFeatures(new FeatureList(geomFeatures)).ToArray();
}
}
