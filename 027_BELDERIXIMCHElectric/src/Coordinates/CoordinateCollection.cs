/*
 * Holds points in insertion order, converts them in bulk with one shared Calculator, and can
 * render the converted list as text. Every stored point is passed to the LV95 conversion, whatever
 * system the collection was created with.
 */
using System.Collections.Generic;
using System.Text;

namespace BELDERIX.IM.CH.Electric.Coordinates
{
    public class CoordinateCollection
    {
        private CoordinateSystem coordinateSystem;
        private List<Coordinate> coordinateCollection = new List<Coordinate>();

        public CoordinateCollection(CoordinateSystem actualCoordinateSystem)
        {
            coordinateSystem = actualCoordinateSystem;
        }

        public void AddCoordinate(Coordinate coordinate)
        {
            coordinateCollection.Add(coordinate);
        }

        public void AddCoordianteList(List<Coordinate> coordinateList)
        {
            coordinateCollection.AddRange(coordinateList);
        }

        public List<Coordinate> GetWgs84CoordList()
        {
            List<Coordinate> returnList = new List<Coordinate>();
            // Each successful conversion creates a new Coordinate inside the calculator, so the
            // returned entries are separate objects even though one calculator is reused.
            Calculator calc = new Calculator();

            foreach(Coordinate coordinate in this.coordinateCollection)
            {
                calc.LV95toWGS84(coordinate);
                // Failed points are dropped, so the output can be shorter than the input and
                // indices no longer match. For example, three points with the second failing give
                // a list of two.
                if (calc.IsCalculationOk)
                {
                    returnList.Add(calc.GetWgs84Coordinate());
                }
            }

            return returnList;
        }

        public string GetCoordListWgs84String()
        {
            List<Coordinate> coordinateList = GetWgs84CoordList();
            StringBuilder sb = new StringBuilder();

            foreach(Coordinate coordinate in coordinateList)
            {
                // One line per point in the order longitude,latitude,height. Numbers are formatted
                // with the invariant culture, so the decimal separator is always a period.
                sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}{3}", coordinate.East, coordinate.North, coordinate.Heigth, System.Environment.NewLine));
            }
            return sb.ToString();
        }
    }
}
