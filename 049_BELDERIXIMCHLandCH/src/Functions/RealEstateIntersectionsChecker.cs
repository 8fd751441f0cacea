/*
 * Checks LM_REAL_ESTATE_TSUR features against their nominal area through an
 * IntersectionAreaChecker. The constructor resolves the feature class and builds that checker.
 * IsReadyForCheck becomes true only when both steps succeed, so callers test it before
 * GetTsurAllFids or Check, which use them without null checks. Check returns a pair of a success
 * flag and a message list.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.LandCH.Logic;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.CH.LandCH.Properties;

namespace BELDERIX.IM.CH.LandCH.Functions
{
	internal class RealEstateIntersectionsChecker
	{
		private TBConnection tbConnection;

		internal IntersectionAreaChecker IntersectionAreaChecker;
		
		public FeatureClass TsurFeatureClass { get; private set; }
		
		internal bool IsReadyForCheck { get; private set; }

		#region Consructor

		internal RealEstateIntersectionsChecker(TBConnection connection, bool checkLifeIntersection)
		{
			this.tbConnection = connection;
			Init("LM_REAL_ESTATE_TSUR", checkLifeIntersection);
		}

		#endregion //Consructor

		private void Init(string tsurFeatureClassName, bool checkLifeIntersection)
		{
			try
			{
				TsurFeatureClass = tbConnection.FeatureClasses[tsurFeatureClassName];

				// The connection's indexer can return null here, which leaves the checker not
				// ready.
				if (TsurFeatureClass == null)
				{
					IsReadyForCheck = false;
					return;
				}

				IntersectionAreaChecker = new IntersectionAreaChecker(this.tbConnection, TsurFeatureClass, checkLifeIntersection);

				// Readiness follows the inner checker; if that is not ready, IsReadyForCheck keeps
				// its default of false.
				if (IntersectionAreaChecker.IsReadyForCheck)
				{
					IsReadyForCheck = true;
				}
			}
			catch
			{
				IsReadyForCheck = false;
			}

		}

		internal List<long> GetTsurAllFids()
		{
			return TsurFeatureClass.GetFeatures().FIDs.ToList();
		}

		internal System.Tuple<bool, List<string>> Check(long fidTsurFeature)
		{
			var feature = TsurFeatureClass.GetFeature(fidTsurFeature);
			var errorMessage = new List<string>();

			if (feature == null)
			{				
				errorMessage.Add(Resources.RealEstateIntersectionCheckerNoTsurError);
				return new System.Tuple<bool, List<string>>(false, errorMessage);				
			}

			// A null nominal area stops the check before CheckArea runs.
			if (feature.Attributes["AREA_NOMINAL"].IsDBNull)
			{
				errorMessage.Add(Resources.RealEstateIntersectionCheckerNoAreaError);
				return new System.Tuple<bool, List<string>>(false, errorMessage);
			}
			

			// The list from CheckArea replaces the local one, and an empty list means success.
			errorMessage = IntersectionAreaChecker.CheckArea(feature);

			if (errorMessage.Count > 0)
			{
				return new System.Tuple<bool, List<string>>(false, errorMessage);				
			}
			
			return new System.Tuple<bool, List<string>>(true, errorMessage);

		}
	}

}
