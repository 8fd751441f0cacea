namespace BELDERIX.IM.CH.AVGBS.Implementations.CH
{
	/// <summary/>
	public class PropertyRelation
	{
		/// <summary>
		/// The child side of the relation; the parent is held only by its feature identifier.
		/// </summary>
		private PropertyInfo _childProperty;
		private long _fidParentProperty;
		/// <summary>
		/// Area of the share this relation describes.
		/// </summary>
		private double _area;

		/// <summary>
		/// Gets or sets the child property.
		/// </summary>
		/// <value>The child property.</value>
		public PropertyInfo ChildProperty
		{
			get { return _childProperty; }
			set { _childProperty = value; }
		}

		/// <summary>
		/// Gets or sets the parent property.
		/// </summary>
		/// <value>The parent property.</value>
		public long FidParentProperty
		{
			get { return _fidParentProperty; }
			set { _fidParentProperty = value; }
		}

		/// <summary>
		/// Gets or sets the area.
		/// </summary>
		/// <value>The area.</value>
		public double Area
		{
			get { return _area; }
			set { _area = value; }
		}
	}
}
