/*
 * Serves as the 4.0.4 update step. Despite its data, graphic and logging imports, its body only
 * validates the helper.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.FilterBase;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Update;
using log4net;
using System;

namespace BELDERIX.IM.CH.Gas.DataModel
{
    internal static class Version40004
    {
        /// <summary>
        /// SetVersion methode
        /// </summary>
        /// <param name="updateHelper">DocumentStructure</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // A null helper throws ArgumentNullException. Otherwise no structure change is made.
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");
        }
    }
}
