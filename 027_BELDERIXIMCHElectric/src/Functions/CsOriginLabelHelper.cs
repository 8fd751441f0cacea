using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Graphic;

namespace BELDERIX.IM.CH.Electric.Functions
{
    /// <summary>
    /// Places the labels of cross-section origins (EL_CS_ORIGIN_TBL) at their origin (EL_CS_ORIGIN):
    /// at the origin's point, turned as the origin is turned.
    /// </summary>
    internal class CsOriginLabelHelper
    {
        private const string GeometryAttributeName = "GEOM";
        private const string OrientationAttributeName = "ORIENTATION";

        private readonly TBConnection connection;

        internal CsOriginLabelHelper(TBConnection connection)
        {
            this.connection = connection;
        }

        internal FeatureClass CsOriginFeatureClass => connection.FeatureClasses["EL_CS_ORIGIN"];

        internal FeatureClass CsOriginLabelFeatureClass => connection.FeatureClasses["EL_CS_ORIGIN_TBL"];

        /// <summary>
        /// Aligns the labels of each origin.
        /// </summary>
        internal void AlignLabelGeometry(IEnumerable<Feature> csOrigins, bool onlyApplyForLabelAtAutoGeomLocation)
        {
            var labelFeatureClass = CsOriginLabelFeatureClass;
            if (labelFeatureClass == null)
            {
                return;
            }
            foreach (var csOrigin in csOrigins)
            {
                var parameters = new[] { new DataParameter("fid", DbDataType.Int64, csOrigin.FID, ParameterDirection.Input) };
                foreach (Feature label in labelFeatureClass.GetFeatures("FID_PARENT = :fid", parameters))
                {
                    AlignLabelGeometry(label, csOrigin, onlyApplyForLabelAtAutoGeomLocation);
                }
            }
        }

        /// <summary>
        /// Moves the label to its origin's point and turns it as the origin. With
        /// onlyApplyForLabelAtAutoGeomLocation a label the user placed elsewhere stays: only a label
        /// without a place of its own, or still at the origin's point, follows.
        /// </summary>
        internal void AlignLabelGeometry(Feature csOriginLabel, Feature csOrigin, bool onlyApplyForLabelAtAutoGeomLocation)
        {
            if (csOriginLabel == null || csOrigin == null || !(csOrigin.Geometry is Point originPoint))
            {
                return;
            }
            var labelGeometry = csOriginLabel.Attributes[GeometryAttributeName];
            if (labelGeometry == null)
            {
                return;
            }
            if (onlyApplyForLabelAtAutoGeomLocation && csOriginLabel.Geometry is Point labelPoint && !labelPoint.Tolerance2DEquals(originPoint, 1e-6))
            {
                return;
            }

            var label = csOriginLabel.FeatureClass.GetFeature(csOriginLabel.FID) ?? csOriginLabel;
            var originOrientation = csOrigin.Attributes[OrientationAttributeName];
            var labelOrientation = label.Attributes[OrientationAttributeName];
            var turn = labelOrientation != null && originOrientation != null && !originOrientation.IsDBNull
                && (labelOrientation.IsDBNull || labelOrientation.ValueDouble != originOrientation.ValueDouble);
            var move = !(label.Geometry is Point current && current.Tolerance2DEquals(originPoint, 1e-6));
            // An aligned label is not written again (writing it runs the update rules once more).
            if (!turn && !move)
            {
                return;
            }
            label.Geometry = new Point(originPoint.X, originPoint.Y);
            if (turn)
            {
                labelOrientation.Value = originOrientation.Value;
            }
            label.FeatureClass.UpdateFeature(ref label);
        }
    }
}
