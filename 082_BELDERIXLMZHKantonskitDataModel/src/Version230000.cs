using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.LM.ZH.Kantonskit.DataModel
{
   /// <summary>
   /// Helper class to update the data model from an older version to version 23.0.0
   /// </summary>
   internal static class Version230000
   {
      /// <summary>
      /// Called for every target data model found in the update information resource
      /// </summary>
      internal static void SetVersion(DocumentStructure updateHelper)
      {
         // Only the argument is checked here, so a run through this target version changes nothing
         // in the data model.
         if (updateHelper == null)
            throw new ArgumentNullException("updateHelper");
      }
   }
}
