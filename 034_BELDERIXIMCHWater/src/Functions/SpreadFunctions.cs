/*
 * Reads the spread distance and the snap radius from the shared settings once, at construction,
 * and exposes them read-only. checkSettingsOK reports whether both values are usable, and
 * checkAllowedArmature filters armature type ids.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.CH.Water.Controllers;
using BELDERIX.IM.CH.Water.Model;

namespace BELDERIX.IM.CH.Water.Functions
{
    /// <summary>
    /// Diese Klasse vereint alle nötigen Funktionen, um das Spreizen der AnchorLines für die Water Armaturen durchzuführen.
    /// </summary>
    internal class SpreadFunctions
    {
        #region Private Fields

        private double _spreadDistance;
        private double _snapRadius;
        #endregion
        public double SpreadDistance { get { return _spreadDistance; } }
        public double SnapRadius { get { return _snapRadius; } }
        /// <summary>
        /// Only these two ids pass checkAllowedArmature.
        /// </summary>
        private int[] allowedIDs = { 15, 16 };
        #region CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="SpreadFunctions"/> class.
        /// </summary>
        /// <param name="doc"></param>
        public SpreadFunctions(Document doc)
        {
            try
            {
                var settings = WaterSettings.Instance;
                settings.LoadSettings(doc);
                // Any failure in loading or converting is swallowed; the fields then stay at zero,
                // so checkSettingsOK returns false.
                this._spreadDistance = Convert.ToDouble(settings.SpreadDist);
                this._snapRadius = Convert.ToDouble(settings.SnapRadius);


            }
            catch
            {

            }
        }
        #endregion
        #region Internal and Private methods

        internal bool checkSettingsOK()
        {
            // Zero in either value counts as not configured; negative values pass.
            if (_spreadDistance != 0 && _snapRadius != 0) { return true; }
            return false;
        }
        internal bool checkAllowedArmature(int id)
        {
            if (allowedIDs.Contains<int>(id)) return true;
            return false;
        }
        #endregion
    }
}
