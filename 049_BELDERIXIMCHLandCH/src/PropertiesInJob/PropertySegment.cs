/*
 * Links one old property to one new property and collects the intersection pieces between them,
 * mapping each piece FID to its area.
 */
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.CH.LandCH.PropertiesInJob
{
	public class PropertySegment
	{

		JobProperty _fromProperty;
		JobProperty _toProperty;
		Dictionary<long, double> _partialAreas = new Dictionary<long, double>();

		internal PropertySegment(JobProperty fromproperty, JobProperty toproperty)
		{
			_fromProperty = fromproperty;
			_toProperty = toproperty;
		}

		public Dictionary<long, double> PartialAreas { get { return _partialAreas; } }
		public JobProperty FromProperty { get { return _fromProperty; } }
		public JobProperty ToProperty { get { return _toProperty; } }

		/// <summary>
		/// Sum of all piece areas, 0 when none were added. ToString returns the same sum as text.
		/// </summary>
		public double Area
		{
			get
			{
				return _partialAreas.Values.ToArray().Sum();
			}
		}

		public override string ToString()
		{
			return _partialAreas.Values.ToArray().Sum().ToString();
		}

	}
}
