/*
 * Drops the electric display views listed in DeleteViewsCE during a data model update, one at a
 * time through DropView. Names that do not exist are skipped. A failure on one view is reported as
 * a warning and does not stop the others.
 */
using System;
using System.Collections.Generic;

using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    internal static class HandleCeViews
    {
        /// <summary>
        /// A null helper throws ArgumentNullException before any view is touched.
        /// </summary>
        internal static void DeleteViewsCE(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            foreach (var views in new List<string> {
              "EL_V_DSP_ACCESS_POINT",
              "EL_V_DSP_ATT_DEVICE",
              "EL_V_DSP_BUS_BAR",
              "EL_V_DSP_CAPACITOR",
              "EL_V_DSP_CONDUCTOR",
              "EL_V_DSP_CONNECTOR",
              "EL_V_DSP_CS_CONDUCTOR",
              "EL_V_DSP_CS_DUCT",
              "EL_V_DSP_CURR_REG",
              "EL_V_DSP_EL_POINT",
              "EL_V_DSP_FEEDER",
              "EL_V_DSP_FT_THROWER",
              "EL_V_DSP_FUSE",
              "EL_V_DSP_GENERATOR",
              "EL_V_DSP_GROUND",
              "EL_V_DSP_ISOLATOR",
              "EL_V_DSP_JUNCTION",
              "EL_V_DSP_LIGHT",
              "EL_V_DSP_LINK_BOX",
              "EL_V_DSP_MANHOLE",
              "EL_V_DSP_METER",
              "EL_V_DSP_MIN_CONS",
              "EL_V_DSP_POLE",
              "EL_V_DSP_RISER",
              "EL_V_DSP_SECTIONAL",
              "EL_V_DSP_SEGMENT",
              "EL_V_DSP_SERV_POINT",
              "EL_V_DSP_SLEEVE",
              "EL_V_DSP_STR_ELEMENTS",
              "EL_V_DSP_SWITCH",
              "EL_V_DSP_TERMINATION",
              "EL_V_DSP_TRAFO_STATION",
              "EL_V_DSP_TRANSFORMER",
              "EL_V_DSP_VOLT_CONV",
              "EL_V_ELECTRIC_ELEMENTS",})
            {
                DropView(ref updateHelper, views);
            }
        }

        /// <summary>
        /// Existence is checked with ExistsTable before calling DropView. Any exception is caught
        /// and sent as a Warning message naming the view, unlike the Error type HandleCeTables uses
        /// when a table fails.
        /// </summary>
        private static void DropView(ref DocumentStructure dc, string viewName)
        {
            try
            {
                if (dc.TBConnection.ExistsTable(viewName))
                {
                    dc.DropView(viewName);
                }
            }
            catch
            {
                dc.SendUpdateInfoMessage(UpdateMessageType.Warning, $"View {viewName} konnte nicht entfernt werden.");
            }

        }
    }
}
