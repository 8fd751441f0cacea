/*
 * Accumulates areas for one property by numeric area type, keeping a running sum per type and an
 * overall total; GetArea then returns the sum that belongs to the type most recently added.
 */
namespace BELDERIX.LM.AG.Kantonskit.Functions
{
    internal class DeforestationAreaInfo
    {
        public long PropertyFid { get; }
        public string PropertyNumber { get; }
        public long AreaTemp { get; private set; } 
        public long AreaDef { get; private set; }
        public long AreaReal { get; private set; }
        public long AreaNl { get; private set; }
        public long AreaTotal { get; private set; }
        public int AreaType { get; private set; }

        internal DeforestationAreaInfo(long fid, string propertyNumber)
        {
            PropertyFid = fid;
            PropertyNumber = propertyNumber;
        }

        /// <summary>
        /// Types 1 to 4 add to their own sum and to AreaTotal; any other type is ignored entirely
        /// and leaves AreaType unchanged. Example: AddArea(2, 100), AddArea(3, 50), AddArea(7, 20)
        /// gives AreaDef 100, AreaReal 50, AreaTotal 150 and AreaType 3.
        /// </summary>
        internal void AddArea(int areaType, long area)
        {
            bool isValidAreaType = true;
            switch (areaType)
            {
                case 1:
                    AreaTemp += area;
                    break;
                case 2:
                    AreaDef += area;
                    break;
                case 3:
                    AreaReal += area;
                    break;
                case 4:
                    AreaNl += area;
                    break;
                default:
                    isValidAreaType = false;
                    break;
            }

            if (isValidAreaType)
            {
                AreaTotal += area;
                AreaType = areaType;
            }
        }

        /// <summary>
        /// Returns only the sum for the last valid type added, not AreaTotal; in the example above
        /// that is 50, and before any valid AddArea it is 0.
        /// </summary>
        internal long GetArea()
        {
            switch (AreaType)
            {
                case 1:
                    return AreaTemp;
                case 2:
                    return AreaDef;
                case 3:
                    return AreaReal;
                case 4:
                    return AreaNl;
            }

            return 0;
        }
    }
}
