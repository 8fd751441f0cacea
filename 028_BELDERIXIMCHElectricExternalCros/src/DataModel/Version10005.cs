/*
 * Upgrade step that rejects a null update helper, then has the settings controller insert its
 * default settings into the document reached through the helper's connection.
 */
namespace BELDERIX.IM.CH.Electric.ExternalCrossSection.DataModel
{
    using System;
    using Autodesk.Map.IM.Forms;
    using Autodesk.Map.IM.Update;
    using BELDERIX.IM.CH.Electric.ExternalCrossSection.Controllers;

    internal static class Version10005
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            SettingsController.Instance.InsertDefaultSettings(updateHelper.TBConnection.GetDocument());
        }
    }
}
