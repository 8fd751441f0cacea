/*
 * Holds the update step for this version. SetVersion only checks its argument and makes no change
 * to the database.
 */
using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.FeatureRules;
using log4net;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Data.UnitSupport;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    internal static class Version210000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {

            // A null helper throws ArgumentNullException; any other helper returns at once, so
            // repeated calls have no effect.
            if (updateHelper == null) throw new ArgumentNullException("updateHelper");


        }
    }
}
