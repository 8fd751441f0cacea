/*
 * Holds shared display constants: a format string for the message shown when a context menu cannot
 * be added, and the icon chosen for each land-register command. The icons come from the image
 * resource enum of the Map IM desktop libraries.
 */
namespace BELDERIX.IM.CH.LandCH.Constants
{
    using Autodesk.Map.IM.ImageResources.Desktop;

    internal static class Constant
    {
        /// <summary>
        /// Fill {0} with the menu name through string.Format.
        /// </summary>
        public const string FAILEDADDMESSAGE = "Failed to add context menu '{0}'";
    }

    internal static class ImagesConst
    {
        public const IconNames CREATE_PROPERTY = IconNames.OLMouseSubmitModeBoundary;
        public const IconNames CREATE_LAND_COVER = IconNames.OLMouseSubmitMode;
        public const IconNames CREATE_SINGLE_OBJECT = IconNames.NewLand;
        public const IconNames CREATE_NAME = IconNames.LabelTool;
        public const IconNames CREATE_SERVITUDE = IconNames.NewRight;
        public const IconNames CREATE_LOCATION = IconNames.OLMouseSubmitModeCircle;

        /// <summary>
        /// Split, merge and building commands reuse icons named for other tools, so change the
        /// mapping here rather than at each command.
        /// </summary>
        public const IconNames SPLIT_REAL_ESTATE = IconNames.CurveEdgeTool;
        public const IconNames MERGE_REAL_ESTATES = IconNames.Combine2Areas;
        public const IconNames CREATE_BUILDING = IconNames.Building;
        public const IconNames ADD_BUILDING_ELEMENT = IconNames.AddVertexArea;
        public const IconNames CREATE_MAINTENANCEJOB = IconNames.Notes;
    }
}
