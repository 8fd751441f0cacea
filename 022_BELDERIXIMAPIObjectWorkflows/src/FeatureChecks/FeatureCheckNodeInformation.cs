using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using Autodesk.Map.IM.Graphic.SpatialDataTypes;
using Autodesk.Map.IM.ImageResources.Tiff;

namespace BELDERIX.IM.API.ObjectWorkflows.FeatureChecks
{
    /// <summary>
    /// This check contains all the information of one feature check.
    /// </summary>
    internal class FeatureCheckNodeInformation : CategoryNodeInformation
    {
        #region Members

        /// <summary>
        /// This node's key and the value it exposes; the controller looks nodes up by this check.
        /// </summary>
        private FeatureCheck featureCheck;

        #endregion Members

        #region Constructors

        /// <summary>
        /// This node contains all the information of one feature check.
        /// </summary>
        /// <param name="featureCheck">The feature check.</param>
        internal FeatureCheckNodeInformation(FeatureCheck featureCheck)
            : base(featureCheck.Name)
        {
            // The check's Name is read in the base call, so a null check fails there before this
            // line is reached.
            this.featureCheck = featureCheck;
        }

        /// <summary>
        /// This node contains all the information of one feature check.
        /// </summary>
        /// <param name="featureCheck">The feature check.</param>
        /// <param name="imageName">The name (key) of the image in the image list.</param>
        internal FeatureCheckNodeInformation(FeatureCheck featureCheck, String imageName)
            : base(featureCheck.Name, imageName)
        {
            this.featureCheck = featureCheck;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Object representing the key.
        /// </summary>
        public override Object Key
        {
            // Returning the check itself makes node identity follow the check object rather than
            // the caption text.
            get
            {
                return this.featureCheck;
            }
        }

        /// <summary>
        /// The feature check which this node represents.
        /// </summary>
        internal FeatureCheck FeatureCheck
        {
            get
            {
                return this.featureCheck;
            }
        }
        #endregion Properties
    }
}
