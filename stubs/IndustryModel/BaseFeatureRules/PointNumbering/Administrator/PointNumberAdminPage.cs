// Stand-in for the Industry Model's PointNumberAdminPage: the point numbering administration, which asks registered plug-ins for the plan extents of a connection.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Administrator
{

    public class PointNumberAdminPage
    {
        public delegate ICollection<IPointNumberingRasterPlanDefinition> RasterPlanDefinitionDelegate(object sender, EventArgs e);

        private static readonly ConditionalWeakTable<TBConnection, List<RasterPlanDefinitionDelegate>> handlers = new ConditionalWeakTable<TBConnection, List<RasterPlanDefinitionDelegate>>();

        public static void RegisterRasterPlanDefinitionEvent(TBConnection connection, RasterPlanDefinitionDelegate handler) =>
            handlers.GetOrCreateValue(connection).Add(handler);

        public static void DeRegisterRasterPlanDefinitionEvent(TBConnection connection, RasterPlanDefinitionDelegate handler) =>
            handlers.GetOrCreateValue(connection).Remove(handler);

        /// <summary>The plan extents that the registered plug-ins give for the connection.</summary>
        public static List<IPointNumberingRasterPlanDefinition> GetRasterPlanDefinitions(TBConnection connection)
        {
            var result = new List<IPointNumberingRasterPlanDefinition>();
            foreach (var handler in handlers.GetOrCreateValue(connection).ToArray())
            {
                var defs = handler(connection, EventArgs.Empty);
                if (defs != null)
                {
                    result.AddRange(defs);
                }
            }
            return result;
        }
    }
}
