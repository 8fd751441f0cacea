/*
 * Assigns a member of the IconNames enum from Autodesk.Map.IM.ImageResources.Desktop to each
 * action name; because the values are const, they are compiled into the code that uses them.
 */
namespace BELDERIX.IM.CH.LandCH
{
    using Autodesk.Map.IM.ImageResources.Desktop;

    /// <summary>
    /// Class that contains constants referring to the names of images in the ImageResources dll.
    /// </summary>
    static class ImagesConst
    {
        /// <summary>
        /// To change an action's icon, change the right-hand member; code that uses these constants
        /// must be recompiled to pick up the change.
        /// </summary>
        public const IconNames CREATE_PROPERTY = IconNames.IMG_CLOCKS;
        public const IconNames CREATE_LAND_COVER = IconNames.IMG_BIKINI;
        public const IconNames CREATE_SINGLE_OBJECT = IconNames.IMG_HELICOPTER;
        public const IconNames CREATE_NAME = IconNames.IMG_DISCO;
        public const IconNames CREATE_SERVITUDE = IconNames.IMG_GUITAR;
        public const IconNames CREATE_LOCATION = IconNames.IMG_BOXING;
        public const IconNames SPLIT_REAL_ESTATE = IconNames.IMG_SWIMMING_UNDERWATER;
        public const IconNames MERGE_REAL_ESTATES = IconNames.IMG_SURFING;
        public const IconNames CREATE_BUILDING = IconNames.IMG_BASKETBALL;
        public const IconNames ADD_BUILDING_ELEMENT = IconNames.IMG_RULER;
        public const IconNames CREATE_MAINTENANCEJOB = IconNames.IMG_FLOWER_1;
    }
}
