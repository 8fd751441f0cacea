using System.Collections.Generic;
using BELDERIX.IM.CH.AVGBS.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Implementations.CH
{
	/// <summary>
	/// The PropertyCollection ...
	/// </summary>
	public class PropertiesDescriptionCollection
	{
		/// <summary>
		/// Parcels, areas and mines are keyed by the property they describe, so each property holds
		/// at most one entry of each kind.
		/// </summary>
		private Dictionary<PropertyInfo, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft> _parcels = new Dictionary<PropertyInfo, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft>();
		private Dictionary<PropertyInfo, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche> _dprs = new Dictionary<PropertyInfo, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche>();
		private Dictionary<PropertyInfo, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche> _mines = new Dictionary<PropertyInfo, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche>();
		/// <summary>
		/// Comments and buildings are keyed by feature identifier, so adding the same feature twice
		/// throws unless the caller checks first.
		/// </summary>
		private Dictionary<long, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung> _commentaries = new Dictionary<long, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung>();
		/// <summary>
		/// Link tables are keyed by a string, so a duplicate link is rejected only if the caller
		/// builds the same key for the same pair.
		/// </summary>
		private Dictionary<string, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck> _commentariesToProperties = new Dictionary<string, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck>();
		private Dictionary<long, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude> _buildings = new Dictionary<long, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude>();
		private Dictionary<string, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude> _buildingsToProperties = new Dictionary<string, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude>();
		/// <summary>
		/// Links between properties, such as shares of one property in another, are kept apart from
		/// the feature dictionaries they refer to.
		/// </summary>
		private Dictionary<string, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil> _propertiesToProperties = new Dictionary<string, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil>();


		/// <summary>
		/// Gets a collection of all GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft objects.
		/// </summary>
		public Dictionary<PropertyInfo, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft> Parcels
		{
			// The live dictionary is returned, so callers fill and change the collection directly.
			get { return _parcels; }
		}

		/// <summary>
		/// Gets a collection of all Dpr (GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche) objects.
		/// </summary>
		public Dictionary<PropertyInfo, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche> Dprs
		{
			get { return _dprs; }
		}

		/// <summary>
		/// Gets a collection of all Mine (GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche) objects.
		/// </summary>
		public Dictionary<PropertyInfo, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche> Mines
		{
			get { return _mines; }
		}

		/// <summary>
		/// Gets a collection of all GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung objects.
		/// </summary>
		public Dictionary<long, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung> Commentaries
		{
			get { return _commentaries; }
		}

		/// <summary>
		/// Gets a collection of all GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck objects.
		/// </summary>
		public Dictionary<string, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck> CommentariesToProperties
		{
			get { return _commentariesToProperties; }
		}

		/// <summary>
		/// Gets a collection of all GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude objects.
		/// </summary>
		public Dictionary<long, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude> Buildings
		{
			get { return _buildings; }
		}

		/// <summary>
		/// Gets a collection of all GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude objects.
		/// </summary>
		public Dictionary<string, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude> BuildingsToProperties
		{
			get { return _buildingsToProperties; }
		}

		/// <summary>
		/// Gets a collection of all GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil objects.
		/// </summary>
		public Dictionary<string, GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil> PropertiesToProperties
		{
			get { return _propertiesToProperties; }
		}
	}
}
