/*
 * Builds ChooseFeatureController instances, each limited to one group of electric feature class
 * names. The allowed names come from ElectricUtilityClasses; each method picks point and/or line
 * lists for plain or structure utilities.
 */
using BELDERIX.IM.API.Controllers;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public static class ChooseFeatureControllerFactory
    {

        /// <summary>
        /// Allows only electric point utility classes; the list is passed by position, so any other
        /// restrictions keep the controller's defaults.
        /// </summary>
        public static ChooseFeatureController CreateChooseElectricOnlyUtilityPointFeatureController()
        {
            return new ChooseFeatureController(
                BELDERIX.IM.CH.Electric.DataModel.ElectricUtilityClasses.GetElectricPointUtilityFeatureClassNames());
        }

        /// <summary>
        /// Sets the point list to null explicitly, so the choice depends on the electric line
        /// classes only.
        /// </summary>
        public static ChooseFeatureController CreateChooseElectricOnlyUtilityLineFeatureController()
        {
            return new ChooseFeatureController(
                allowedPointUtilityFeatureClassNames: null,
                allowedLineUtilityFeatureClassNames: BELDERIX.IM.CH.Electric.DataModel.ElectricUtilityClasses.GetElectricLineUtilityFeatureClassNames());
        }

        /// <summary>
        /// Allows only electric structure point classes.
        /// </summary>
        public static ChooseFeatureController CreateChooseElectricOnlyStructureUtilityPointFeatureController()
        {
            return new ChooseFeatureController( 
                   allowedPointUtilityFeatureClassNames: BELDERIX.IM.CH.Electric.DataModel.ElectricUtilityClasses.GetElectricStructurePointUtilityFeatureClassNames());
        }

        /// <summary>
        /// The one method that allows both structure points and structure lines.
        /// </summary>
        public static ChooseFeatureController CreateChooseElectricStructureUtilityFeatureController()
        {
            return new ChooseFeatureController(
                allowedPointUtilityFeatureClassNames: BELDERIX.IM.CH.Electric.DataModel.ElectricUtilityClasses.GetElectricStructurePointUtilityFeatureClassNames(),
                allowedLineUtilityFeatureClassNames: BELDERIX.IM.CH.Electric.DataModel.ElectricUtilityClasses.GetElectricStructureLineUtilityFeatureClassNames());
        }
    }
}
