using BELDERIX.IM.CH.AVGBS.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Implementations.CH
{
	/// <summary/>
	public class Building
	{
		/// <summary>
		/// Feature identifier of the building record, kept beside the serialized element so the
		/// export can be linked back to the database row.
		/// </summary>
		private long _fidBuilding;
		private GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude _avgbsBuilding;
		/// <summary>
		/// Share of the building's area that lies on the property it is attached to.
		/// </summary>
		private double _partialArea;

		/// <summary>
		/// Gets or sets the Building's feature identifier.
		/// </summary>
		/// <value>The Building's feature identifier.</value>
		public long FidBuilding
		{
			get { return _fidBuilding; }
			set { _fidBuilding = value; }
		}

		/// <summary>
		/// Gets or sets the Building.
		/// </summary>
		/// <value>The Building.</value>
		public GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude AvgbsBuilding
		{
			get { return _avgbsBuilding; }
			set { _avgbsBuilding = value; }
		}

		/// <summary>
		/// Gets or sets the partial area.
		/// </summary>
		/// <value>The partial area.</value>
		public double PartialArea
		{
			get { return _partialArea; }
			set { _partialArea = value; }
		}
	}
}
