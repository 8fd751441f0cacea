/*
 * Wraps a DataCheck as a tree category node captioned with its name, keyed by the DataCheck object
 * itself. DataCheckerController keeps one node for each check and adds the result features beneath
 * it.
 */
using Autodesk.Map.IM.Data;

using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;

namespace BELDERIX.IM.JobTools.JobCheckers {
    class DataCheckNodeInformation : CategoryNodeInformation {
        private DataCheck dataCheck;

        public DataCheckNodeInformation(DataCheck dataCheck) : base(dataCheck.Name) {
            this.dataCheck = dataCheck;
        }

        public DataCheckNodeInformation(DataCheck dataCheck, string imageName)
            : base(dataCheck.Name, imageName) {
            this.dataCheck = dataCheck;
        }

        public override object Key { get { return this.dataCheck;} }
        public DataCheck DataCheck { get { return dataCheck; } }
    }
}
