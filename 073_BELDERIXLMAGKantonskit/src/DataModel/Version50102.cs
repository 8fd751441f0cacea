using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Versions;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Doc.Maps;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Views;
using Autodesk.Map.IM.Data.Selectors;
using Autodesk.Map.IM.Data.Symbols;
using Autodesk.Map.IM.Data.Quality;
using Autodesk.Map.IM.Data.Quality.Exceptions;
using Autodesk.Map.IM.Data.Quality.Reaction;
using Autodesk.Map.IM.Data.Labels;
using Autodesk.Map.IM.Data.Users;
using Autodesk.Map.IM.Data.Relations;
using Autodesk.Map.IM.Data.StructureRules;
using Autodesk.Map.IM.Data.Alterations;
using Autodesk.Map.IM.Data.Alterations.SchemaAlter;
using Autodesk.Map.IM.Data.Objects;
using Autodesk.Map.IM.Data.Functions;
using Autodesk.Map.IM.Data.FeatureGroups;
using Autodesk.Map.IM.FeatureRules;
using log4net;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Data.Web;
using Autodesk.Map.IM.Data.Ciphering;
using Autodesk.Map.IM.Data.Web.OGC;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    /// <summary>
    /// Update step for this version; it makes no schema changes of its own.
    /// </summary>
    internal static class Version50102
    {
        /// <summary>
        /// Entry point for this version's update. It only checks the helper, so running it is
        /// harmless and leaves the data model unchanged.
        /// </summary>
        internal static void SetVersion(DocumentStructure updateHelper)
        {

            if (updateHelper == null) throw new ArgumentNullException("updateHelper");


        }
    }
}
