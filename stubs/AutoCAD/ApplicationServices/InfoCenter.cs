// Stand-in for AutoCAD's information center (Application.InfoCenter): what it tells about the
// running product. The stand-in host has no subscription client, so it reports none.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public class InfoCenter
    {
        /// <summary>The subscription client's product information ("|"-separated); empty here.</summary>
        public string SubAwareClientInfo => string.Empty;
    }
}
