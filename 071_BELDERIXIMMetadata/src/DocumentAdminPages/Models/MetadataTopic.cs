/*
 * Tree node for a topic: it copies ID, name and caption, always uses the Topic icon name, and
 * holds its subtopics and feature classes in ChildItems. Enabled is never set here, so it stays
 * false.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.ImageResources.Tiff;
using System.Collections.Generic;

namespace BELDERIX.IM.Metadata.DocumentAdminPages.Models
{
	/// <summary>
	/// Model for the treeview, implements the interface IMetadataItem
	/// </summary>
	internal class MetadataTopic : IMetadataItem
	{
		public long Id { get; }
		public string Name { get; }
		public string Caption { get; }
		public string DisplayName => Caption;
		public string TiffName => TiffNames.Topic.ToString();
		public bool Enabled { get; set; }
		public List<IMetadataItem> ChildItems { get; set; } = new List<IMetadataItem>();

		public MetadataTopic(Topic topic)
		{
			Id = topic.ID;
			Name = topic.Name;
			Caption = topic.Caption;
		}
	}
}
