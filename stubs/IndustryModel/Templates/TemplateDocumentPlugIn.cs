// Stand-in for the Industry Model's template plug-in of a document (TBConnection.GetTemplatePlugIn):
// templates are kept in TB_TEMPLATE_FEATURE (TEMPLATE_ID, F_CLASS_NAME, GEOM relative to the
// template's origin), the features an inserted template made in TB_FEATURE_GROUP.
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace Autodesk.Map.IM.Templates
{
    public class TemplateDocumentPlugIn : DocumentPlugIn
    {
        internal TemplateDocumentPlugIn(TBConnection connection)
        {
            Connection = connection;
        }

        internal TBConnection Connection { get; }

        public override bool FeatureGroupAvailable => Connection.ExistsTable("TB_TEMPLATE_FEATURE");
    }

    public static class TemplateConnectionExtensions
    {
        /// <summary>The document's template plug-in.</summary>
        public static DocumentPlugIn GetTemplatePlugIn(this TBConnection connection) => new TemplateDocumentPlugIn(connection);
    }
}
