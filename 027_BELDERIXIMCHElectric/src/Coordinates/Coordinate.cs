/*
 * A mutable point with three axes. It carries either LV95 values or converted geographic values,
 * so the meaning of East and North depends on where the object came from.
 */
namespace BELDERIX.IM.CH.Electric.Coordinates
{
    public class Coordinate
    {
        /**
         * E-Koordinate
         */
        public double East { get; set; }

        /**
         * N-Koordinate
         */
        public double North { get; set; }

        /**
         * auch Hoehe genannt
         */
        public double Heigth { get; set; }

        public Coordinate(double east, double north, double heigth)
        {
            East = east;
            North = north;
            Heigth = heigth;
        }
    }
}
