/*
 * Holds one property of a job as read by JobInfo: its number, the property and surface FIDs fixed
 * at construction, old and new areas, a point location, the operation and the specialization.
 * FromProperties and ToProperties hold the PropertySegment objects that link it to other
 * properties, keyed by the number at the other end, and only JobInfo's intersection pass fills
 * them.
 */
using Autodesk.Map.IM.Graphic;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.LandCH.PropertiesInJob
{
	public class JobProperty
	{

		double _areaNew;
		int _areaNewRegister;
		double _areaOld;
		int _areaOldRegister;
		long _fidProperty;
		long _fidSurface;
		Point _geometry;
		string _identNd;
		JobOperation _operation;
		string _number;
		PropertySpecialization _specialization;
		/// <summary>
		/// Keyed by the old property's number, and the same segment object also sits in that
		/// property's ToProperties.
		/// </summary>
		Dictionary<string, PropertySegment> _fromProperties = new Dictionary<string, PropertySegment>();
		Dictionary<string, PropertySegment> _toProperties = new Dictionary<string, PropertySegment>();

		internal JobProperty(string number, long fidproperty, long fidsurface)
		{
			_number = number;
			_fidProperty = fidproperty;
			_fidSurface = fidsurface;
		}

		public double AreaNew { get { return _areaNew; } set { _areaNew = value; } }
		public double AreaOld { get { return _areaOld; } set { _areaOld = value; } }
		public int AreaNewRegister { get { return _areaNewRegister; } set { _areaNewRegister = value; } }
		public int AreaOldRegister { get { return _areaOldRegister; } set { _areaOldRegister = value; } }
		public long FidProperty { get { return _fidProperty; } }
		public long FidSurface { get { return _fidSurface; } }
		public Point Geometry { get { return _geometry; } set { _geometry = value; } }
		public string IdentNd { get { return _identNd; } set { _identNd = value; } }
		public JobOperation Operation { get { return _operation; } set { _operation = value; } }
		/// <summary>
		/// Changing Number does not rekey the JobInfo dictionaries or the segment dictionaries that
		/// hold this instance under its earlier number.
		/// </summary>
		public string Number { get { return _number; } set { _number = value; } }
		public PropertySpecialization Specialization { get { return _specialization; } set { _specialization = value; } }
		public Dictionary<string, PropertySegment> FromProperties { get { return _fromProperties; } }
		public Dictionary<string, PropertySegment> ToProperties { get { return _toProperties; } }

		public override string ToString()
		{
			return _number;
		}
	}
}
