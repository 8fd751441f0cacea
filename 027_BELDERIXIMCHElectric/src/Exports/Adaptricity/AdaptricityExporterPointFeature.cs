using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using System;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity
{
    /// <summary>
    /// Wraps a point device with its geometry and the one or two bus ids it connects to in the
    /// export.
    /// </summary>
    public class AdaptricityExporterPointFeature
    {
        /// <summary>
        /// Die Feature ID
        /// </summary>
        public long FID { get; private set; }

        /// <summary>
        /// Das Attribut Feature aus der Quelldatei
        /// </summary>
        public Feature AttributFeature { get; set; }

        /// <summary>
        /// Die Geometry des Pointfeature
        /// </summary>
        public Geometry PointGeometry { get; set; }

        /// <summary>
        /// Die Bus ID 1 des Punktes, bei einem Einzelpunkt wird bus 2 als Bus 1 verwendet
        /// </summary>
        public long Bus1ID {get;private set;}

        /// <summary>
        /// Die Bus ID 2 des Punktes, bei einem Einzelpunkt wird diese auf die Bus 1ID gesetzt
        /// </summary>
        public long Bus2ID { get; private set; }

        public AdaptricityExporterPointFeature(Feature attributFeature, Geometry geometry)
        {
            AttributFeature = attributFeature;
            PointGeometry = geometry;
            FID = attributFeature.FID;
            // Bus ids depend on the feature class and FID, so FID must be set before this call.
            CreateBusIds();
        }

        public bool IsGeometryNull()
        {
            if (PointGeometry == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Bilde die Id für Bus1 als String, gibt ein leere Strin zurück wenn keine Id vorhanden ist.
        /// </summary>
        /// <returns></returns>
        public string GetBusId1()
        {
            // A bus id of 0 is treated as absent and yields an empty string, which SetBusId1 and
            // SetBusId2 then skip.
            if (Bus1ID != 0)
            {
                return Bus1ID.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Bilde die Id für Bus2 als String, gibt ein leere Strin zurück wenn keine Id vorhanden ist.
        /// </summary>
        /// <returns></returns>
        public string GetBusId2()
        {
            if (Bus2ID != 0)
            {
                return Bus2ID.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Erzeugt die BusIDs für den Export
        /// </summary>
        private void CreateBusIds()
        {
            // Two-terminal devices get distinct node ids for each side; single-terminal devices
            // share one node id for both buses; any other class falls back to the raw FID for
            // both.
            switch (AttributFeature.FeatureClass.Name)
            {
                case "EL_SWITCH":
                case "EL_BREAKER":
                case "EL_ISOLATOR":
                case "EL_TRANSFORMER":
                    Bus1ID = AdaptricityExporterIdGenerator.GenerateNode1Id(FID);
                    Bus2ID = AdaptricityExporterIdGenerator.GenerateNode2Id(FID);
                    break;
                case "EL_ATTACHMENT_DEVICE":
                case "EL_LIGHT":
                case "EL_MOTOR":
                case "EL_MINOR_CONSUMER":
                case "EL_SERVICE_POINT":
                case "EL_GENERATOR":
                    Bus1ID = AdaptricityExporterIdGenerator.GenerateNode1Id(FID);
                    // Node 1 is used for both buses on purpose, so a one-sided device sits on a
                    // single bus.
                    Bus2ID = AdaptricityExporterIdGenerator.GenerateNode1Id(FID);
                    break;
                default:
                    // Unknown classes reuse the feature FID as bus id instead of a generated node
                    // id.
                    Bus1ID = FID;
                    Bus2ID = FID;
                    break;
            }
        }

    }
}
