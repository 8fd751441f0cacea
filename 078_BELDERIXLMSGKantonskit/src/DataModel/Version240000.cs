/*
 * Version step 240000 only checks that its update helper is not null and otherwise changes nothing
 * in the data model.
 */
using Autodesk.Map.IM.Update;
using System;
namespace BELDERIX.LM.SG.Kantonskit.DataModel
{
    internal static class Version240000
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
