/*
 * Version step that only rejects a null update helper with ArgumentNullException and changes
 * nothing else.
 */
using Autodesk.Map.IM.Update;
using BELDERIX.LM.SG.Kantonskit.DataModel;
using System;


namespace BELDERIX.LM.SG.Kantonskit
{
    internal static class Version220000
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
