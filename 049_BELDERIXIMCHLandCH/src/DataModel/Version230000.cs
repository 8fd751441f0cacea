/*
 * Update step whose SetVersion rejects a null DocumentStructure with ArgumentNullException and
 * otherwise changes nothing.
 */
using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.LandCH.DataModel
{
	internal static class Version230000
	{
		internal static void SetVersion(DocumentStructure updateHelper)
		{
			if (updateHelper == null)
			{
				throw new ArgumentNullException("updateHelper");
			}
		}
	}
}
