/*
 * Tree node for one feature class on the metadata admin page. The constructor copies ID, name and
 * caption from the FeatureClass and picks an icon name from its type, while the caller fills in
 * Enabled and ChildItems.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.ImageResources.Tiff;
using System.Collections.Generic;

namespace BELDERIX.IM.Metadata.DocumentAdminPages.Models
{
	/// <summary>
	/// Model for the treeview, implements the interface IMetadataItem
	/// </summary>
	internal sealed class MetadataFeatureClass : IMetadataItem
    {
		public long Id { get; }
		public string Name { get; }
		public string Caption { get; }
        /// <summary>
        /// Shows the caption and the internal name together, so caption "Pipe" with name "WA_PIPE"
        /// gives "Pipe (WA_PIPE)".
        /// </summary>
        public string DisplayName => Caption + " (" + Name+")";
        public string TiffName { get; }
        public bool Enabled { get; set; }
		/// <summary>
		/// Starts empty and is filled only in the nested object-class and intersection trees.
		/// </summary>
		public List<IMetadataItem> ChildItems { get; set; } = new List<IMetadataItem>();

        internal MetadataFeatureClass(FeatureClass featureClass, bool active = false)
        {
            Id = featureClass.ID;
            Name = featureClass.Name;
            Caption = featureClass.Caption;
            TiffName = GetTiffNameByFeatureType(featureClass.Type);
            // Defaults to false, and MetadataSettingsController overwrites it from the stored
            // settings right after construction.
            Enabled = active;
        }

        private string GetTiffNameByFeatureType(FeatureClassType featureClassType)
        {
            switch (featureClassType)
            {
                case FeatureClassType.ntArea: return TiffNames.Area.ToString();
                case FeatureClassType.ntLine: return TiffNames.Line.ToString();
                case FeatureClassType.ntObject: return TiffNames.Object.ToString();
                case FeatureClassType.ntPoint: return TiffNames.Point.ToString();
                case FeatureClassType.ntNetworkLabel: return TiffNames.Label.ToString();
                case FeatureClassType.ntObjectEvent: return TiffNames.FeatureClassEvent.ToString();
                case FeatureClassType.ntObjectFeature: return TiffNames.FeatureClassFeature.ToString();
                case FeatureClassType.ntObjectLinkEvent: return TiffNames.FeatureClassLinkEvent.ToString();
                case FeatureClassType.ntObjectLinkFeature: return TiffNames.FeatureClassLink.ToString();
                case FeatureClassType.ntObjectView: return TiffNames.View.ToString();
                // Any type not listed above gets the Default icon name.
                default: return TiffNames.Default.ToString();
            }
        }
    }
}
