// Stand-in for the Industry Model's TemplateInstance: inserting a template makes a feature of each of its
// template features, its geometry placed by the transformation, and keeps them as the feature group.
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.Templates.Data;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Templates
{
    public class TemplateInstance
    {
        private readonly TBConnection connection;
        private readonly long templateId;

        public TemplateInstance(DocumentPlugIn templatePlugIn, long templateId)
        {
            connection = ((TemplateDocumentPlugIn)templatePlugIn).Connection;
            this.templateId = templateId;
        }

        public FeatureGroup FeatureGroup { get; } = new FeatureGroup();

        /// <summary>The template features of a template.</summary>
        public static List<TemplateFeature> TemplateFeatures(TBConnection connection, long templateId)
        {
            var features = new List<TemplateFeature>();
            if (!connection.ExistsTable("TB_TEMPLATE_FEATURE"))
            {
                return features;
            }
            using (var command = new SqliteCommand("SELECT ID, F_CLASS_NAME, GEOM FROM TB_TEMPLATE_FEATURE WHERE TEMPLATE_ID = @id ORDER BY ID", connection.Database))
            {
                command.Parameters.AddWithValue("@id", templateId);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        features.Add(new TemplateFeature(reader.GetInt64(0), connection.FeatureClasses[reader.GetString(1)], Geometry.FromWkt(reader.IsDBNull(2) ? null : reader.GetString(2))));
                    }
                }
            }
            return features;
        }

        public void Insert(Point point, MathOrientation orientation) => Insert(GeometryTransformation.ToFeatureGeometry(point, orientation));

        public void Insert(GeometryTransformation transformation)
        {
            foreach (var templateFeature in TemplateFeatures(connection, templateId))
            {
                var feature = templateFeature.FeatureClass.CreateFeature();
                if (templateFeature.RelativeGeometry != null)
                {
                    feature.Geometry = transformation.Transform(templateFeature.RelativeGeometry);
                }
                templateFeature.FeatureClass.InsertFeature(ref feature);
                FeatureGroup.Features.Add(new FeatureGroupFeature(feature, templateFeature.ID));
            }
        }
    }
}
