/*
 * Table and column names of the metadata object feature class, which links a feature FID to a
 * metadata info FID.
 */
namespace BELDERIX.IM.Metadata.IMMetadata
{
  public static class MetadataObjectFeatureClass
    {
        internal const string FeatureClassName = "GB_MD_OBJECT";
        internal const string Fid = "FID";
        public const string FidMetadataInfo = "FID_METADATA_INFO";
        public const string FidFeature = "FID_FEATURE";
    }
}
