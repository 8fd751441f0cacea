/*
 * Holds a feature id together with an X and a Y coordinate. CoordinatePairCalculator reads these
 * as its start and end points and returns new instances from CalculateNewPosition.
 */
namespace BELDERIX.IM.CH.Wastewater.Functions
{
    public class CoordinatePair
    {
        private long fid;
        private double coordX;
        private double coordY;

        public long Fid
        {
            get
            {
                return fid;
            }
            set
            {
                fid = value;
            }
        }

        public double CoordX
        {
            get
            {
                return coordX;
            }
            set
            {
                coordX = value;
            }
        }

        public double CoordY
        {
            get
            {
                return coordY;
            }
            set
            {
                coordY = value;
            }
        }


        /// <summary>
        /// Stores the values exactly as given, with no checks.
        /// </summary>
        public CoordinatePair(long fid, double coordX, double coordY)
        {
            this.fid = fid;
            this.coordX = coordX;
            this.coordY = coordY;
        }

    }
}
