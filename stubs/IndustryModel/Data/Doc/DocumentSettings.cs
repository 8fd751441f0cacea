// Stand-in for the Industry Model's default document settings of a document (TBConnection.DefaultDocumentSettings):
// its spatial settings.
namespace Autodesk.Map.IM.Data.Doc
{
    public class DocumentSettings
    {
        internal DocumentSettings(TBConnection connection)
        {
            SpatialSettings = new SpatialSettings(connection);
        }

        public SpatialSettings SpatialSettings { get; }
    }
}
