/*
 * Holds the spread settings and the fitting-type rule used by the fitting dialog's spread run. The
 * constructor reads spread distance and snap radius from the document's map settings;
 * checkSettingsOK and checkAllowedArmature then answer the caller's checks.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace BELDERIX.IM.CH.Gas.Functions
{
    internal class SpreadFunctions
    {
        private const string ItemKeySpreadDist = "Spread.Distance";
        private const string ItemKeySnapRadius = "Spread.Snap.Radius";

        private double _spreadDistance = 0;
        private double _snapRadius = 0;

        public double SpreadDistance
        {
            get { return _spreadDistance; }
        }

        public double SnapRadius
        {
            get { return _snapRadius; }
        }

        /// <summary>
        /// Only fittings whose ID_TYPE is 14 or 15 may be spread; checkAllowedArmature tests
        /// membership in this array.
        /// </summary>
        private int[] allowedIDs = { 14, 15 };

        public SpreadFunctions(Autodesk.Map.IM.Forms.Document doc)
        {
            try
            {
                _spreadDistance = Convert.ToDouble(doc.Settings.ReadString(BELDERIX.IM.CH.Gas.Properties.Resources.genSettingsThema, ItemKeySpreadDist, Autodesk.Map.IM.Settings.Dependency.MapSettings));
                _snapRadius = Convert.ToDouble(doc.Settings.ReadString(BELDERIX.IM.CH.Gas.Properties.Resources.genSettingsThema, ItemKeySnapRadius, Autodesk.Map.IM.Settings.Dependency.MapSettings));
            }
            catch
            { }
        }

        /// <summary>
        /// Only zero is rejected; a negative distance or radius passes.
        /// </summary>
        internal bool checkSettingsOK()
        {
            if (_spreadDistance != 0 && _snapRadius != 0)
            {
                return true;
            }
            return false;
        }


        internal bool checkAllowedArmature(int id)
        {
            if (allowedIDs.Contains(id))
            {
                return true;
            }
            return false;
        }
    }
}
