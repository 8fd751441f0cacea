using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
	/// <summary>
  /// Sets the document for the following version: 5.0.4
  /// In 5.0.4 wurden diveserse kleinere Änderungen umgesetzt.
	/// </summary>
	internal static class Version50004
	{
		/// <summary>
		/// Sets the document version.
		/// </summary>
		/// <param name="updateHelper">The update helper.</param>
		/// <exception cref="System.ArgumentNullException">updateHelper</exception>
		internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
		{
      // Only the null check runs; this version adds no data model change.
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
    }
	}
}
