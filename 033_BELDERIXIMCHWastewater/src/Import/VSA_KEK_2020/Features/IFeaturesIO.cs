/*
 * Checks an object class against a database connection, reporting through a logger.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Logging;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features
{
  internal interface IFeaturesIO
  {
    bool CheckObjectClass(TBConnection connection, ILogger logger);
  }
}
