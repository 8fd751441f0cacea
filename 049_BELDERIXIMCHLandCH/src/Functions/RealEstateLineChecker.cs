/*
 * Resolves a feature class by name on the given connection. IsReadyForCheck is true only when the
 * lookup returns non-null without throwing; otherwise it is false.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.LandCH.Functions
{
	internal class RealEstateLineChecker
	{
		private TBConnection tbConnection;	

		public FeatureClass TsurFeatureClass { get; private set; }

		public bool IsReadyForCheck { get; private set; }
	
		internal RealEstateLineChecker(TBConnection connection, string tsurFeatureClassName)
		{
			this.tbConnection = connection;
			Init(tsurFeatureClassName);
		}

		private void Init(string tsurFeatureClassName)
		{
			try
			{
				TsurFeatureClass = tbConnection.FeatureClasses[tsurFeatureClassName];

				// A null lookup result leaves IsReadyForCheck at its default of false.
				if (TsurFeatureClass != null)
				{
					IsReadyForCheck = true;
				}
			}
			catch
			{
				IsReadyForCheck = false;
			}
		}
	}

}
