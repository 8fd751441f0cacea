/*
 * SetVersion throws ArgumentNullException when the update helper is null; beyond that check it
 * changes nothing.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;
using System;

namespace BELDERIX.LM.BE.Kantonskit.DataModel
{
    internal static class Version240000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper is null)
                throw new ArgumentNullException(nameof(updateHelper));
        }
    }
}
