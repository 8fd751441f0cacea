using Autodesk.Map.IM.Data;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Water.Functions
{
    /// <summary>
    /// Implements methods to update labels with multiple lines and cross spaces.
    /// Also implements methods to update the help line of the label.
    /// </summary>
    internal interface IComplexLabelUpdater
    {
        /// <summary>
        /// Updates the labels of the <paramref name="fids"/>.
        /// </summary>
        /// <param name="fids">The features identifier list.</param>
        /// <param name="featureClass">The feature class name.</param>
        void UpdateLabel(IEnumerable<long> fids, string featureClass);

        /// <summary>
        /// Inserts the labels of the <paramref name="fids"/>.
        /// </summary>
        /// <param name="fids">The features identifier list.</param>
        /// <param name="featureClass">The feature class name.</param>
        void InsertLabel(IEnumerable<long> fids, string featureClass);

        /// <summary>
        /// Updates the help line of the label.
        /// </summary>
        /// <param name="labelFeature">The label feature.</param>
        void UpdateHelpLine(Feature labelFeature);

        /// <summary>
        /// Updates the help line of the label.
        /// </summary>
        /// <param name="labelFID">The label feature unique identifier.</param>
        /// <param name="featureClass">The label feature feature class name.</param>
        void UpdateHelpLine(long labelFID, string featureClass);
    }
}   //end of namespace BELDERIX.IM.CH.Water.Functions
