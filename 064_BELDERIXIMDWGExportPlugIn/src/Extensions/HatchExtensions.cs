using Autodesk.AutoCAD.DatabaseServices;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Entities;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;
using System;
using AcAdApp = Autodesk.AutoCAD.ApplicationServices.Application;


namespace BELDERIX.IM.DWG.Export.PlugIn.Extensions
{
    static class HatchExtensions
    {
        /// <summary>
        /// Adds boundary loop to hatch and updates it.
        /// https://knowledge.autodesk.com/support/autocad/learn-explore/caas/CloudHelp/cloudhelp/2016/ENU/AutoCAD-NET/files/GUID-0DA02676-BF33-4C9E-9BE4-CA6A2ECB19E8-htm.html
        /// </summary>
        /// <param name="hatch">Current hatch.</param>
        /// <param name="oidsPolylineLoop">Colllection of polylines AcAc ids for looping.</param>
        /// <param name="logger"></param>
        /// <returns></returns>
        public static bool SetBoundary(this Hatch hatch, ObjectIdCollection oidsPolylineLoop, ILogger logger)
        {
            try
            {
                using (var docLock = AcHelper.Doc().LockDocument())
                {
                    //AcAc Entity to hatch boundary
                    hatch.Associative = true;
                    //Add boundary to hatch - [Polyline, (ind/dep flag)]
                    hatch.AppendLoop(HatchLoopTypes.External, oidsPolylineLoop);
                    // Associative is set before AppendLoop so the hatch follows later edits of the
                    // boundary entity.
                    hatch.EvaluateHatch(true);
                }
                // Returns false and logs on failure instead of throwing, so the caller keeps the
                // unbounded hatch.
                return true;
            }
            catch (Exception ex)
            {
                logger.WriteError(string.Format(Resources.HatchExtensionsErrorSetBoundary, ex.Message));
                return false;
            }

        }
    }
}
