/*
 * A tree node for the feature explorer that stands for one FeatureCheck. It shows the check's name
 * as its caption and keeps the check object itself as its key, so the controller can find a
 * check's node again.
 */
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;

namespace BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks
{
    internal class FeatureCheckNodeInformation : CategoryNodeInformation
    {
        private FeatureCheck featureCheck;

        internal FeatureCheckNodeInformation(FeatureCheck featureCheck)
            : base(featureCheck.Name)
        {
            this.featureCheck = featureCheck;
        }


        internal FeatureCheckNodeInformation(FeatureCheck featureCheck, string imageName)
               : base(featureCheck.Name, imageName)
        {
            this.featureCheck = featureCheck;
        }


        /// <summary>
        /// The key is the FeatureCheck instance rather than the caption, so two checks that share a
        /// name still count as different nodes.
        /// </summary>
        public override object Key
        {
            get { return this.featureCheck; }
        }


        internal FeatureCheck FeatureCheck
        {
            get { return this.featureCheck; }
        }
    }
}
