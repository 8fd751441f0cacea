/*
 * Table and column names of the metadata info feature class, used to address its records.
 */
namespace BELDERIX.IM.Metadata.IMMetadata
{
  public static class MetadataInfoFeatureClass
    {
        internal const string FeatureClassName = "GB_MD_INFO";
        internal const string Fid = "FID";
        public const string NameNumber = "NAME_NUMBER";
        internal const string Active = "ACTIVE";
    }
}
