using System;

using Autodesk.Map.IM.Update;

using DocumentStructure = Autodesk.Map.IM.Update.DocumentStructure;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel;

/// <summary>
/// Version der DatenModifikationen in Version 2.3.0.0 des Plugins.
/// </summary>
internal static class Version230000
{
    /// <summary>
    /// Nothing to migrate; the step only marks version 23.0.0 and fails on a null helper.
    /// </summary>
    internal static void SetVersion(DocumentStructure updateHelper)
    {
        if (updateHelper == null) { throw new ArgumentNullException(nameof(updateHelper)); }
    }
}
