/*
 * Converts LV95 points to geographic ETRF93 values with the swisstopo Reframe engine, and keeps
 * the last input and the last result on the instance. Call an LV95toWGS84 overload first, then
 * test IsCalculationOk before using the getters. A failed conversion leaves the previous result,
 * or null, in place.
 */
using swisstopo.geodesy.reframe;

namespace BELDERIX.IM.CH.Electric.Coordinates
{
    public class Calculator
    {
        private Reframe reframe;
        private Coordinate coordLV95;
        private Coordinate coordWGS84;

        public bool IsCalculationOk;

        public Calculator()
        {
            reframe = new Reframe();
        }

        public void LV95toWGS84(double east, double north, double heigth)
        {
            IsCalculationOk = false;
            coordLV95 = new Coordinate(east, north, heigth);
            calculateWgs84();
        }

        public void LV95toWGS84(Coordinate coordinateLV95)
        {
            // The flag is reset before the conversion because the coordinate's fields are read
            // outside the try. A null argument therefore throws from here with the flag still
            // false.
            IsCalculationOk = false;
            coordLV95 = coordinateLV95;
            calculateWgs84();
        }

        private void calculateWgs84()
        {
            double east = coordLV95.East;
            double north = coordLV95.North;
            double heigth = coordLV95.Heigth;
            try
            {
                // The three variables are overwritten in place. Afterwards East and North hold
                // geographic values, no longer LV95 metres.
                reframe.ComputeGpsref(ref east, ref north, ref heigth, Reframe.ProjectionChange.LV95ToETRF93Geographic);
                coordWGS84 = new Coordinate(east, north, heigth);
                IsCalculationOk = true;
            }
            catch
            {
                IsCalculationOk = false;
            }
        }

        public Coordinate GetWgs84Coordinate()
        {
            return coordWGS84;
        }

        public double GetWgs84East()
        {
            return coordWGS84.East;
        }

        public double GetWgs84North()
        {
            return coordWGS84.North;
        }

        public double GetWgs84Heigth()
        {
            return coordWGS84.Heigth;
        }

        public string GetLV95String()
        {
            return $"LV95  : {coordLV95.East} / {coordLV95.North}";
        }

        public string GetWgs84String()
        {
            return $"WGS84 : {coordWGS84.East} / {coordWGS84.North}";
        }
    }
}
