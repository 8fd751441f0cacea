/*
 * Hands the short value domain update to the shared API routine, passing this module's SVResources
 * resource manager.
 */
using BELDERIX.IM.API.DataModel;
using global::Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    static class UpdateShortValueDomain
    {
        internal static void Update(DocumentStructure updateHelper)
        {
            BELDERIX.IM.API.DataModel.UpdateShortValueDomain.Update(updateHelper, SVResources.ResourceManager);
        }
    }
}
