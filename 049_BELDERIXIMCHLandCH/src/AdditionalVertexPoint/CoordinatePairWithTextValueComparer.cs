/*
 * Lets Except compare vertices by their formatted text alone, so coordinates play no part in
 * equality. Hashes follow from the same text, which keeps equal items in the same hash bucket.
 */
namespace BELDERIX.IM.CH.LandCH.AdditionalVertexPoint
{
    using System.Collections.Generic;

    internal class CoordinatePairWithTextValueComparer : IEqualityComparer<CoordinatePairWithTextValue>
    {
        public bool Equals(CoordinatePairWithTextValue x, CoordinatePairWithTextValue y)
        {
            if (object.ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // A null Text matches only another null Text.
            return string.Equals(x.Text, y.Text);
        }

        public int GetHashCode(CoordinatePairWithTextValue coordinatePairWithTextValue)
        {
            if (coordinatePairWithTextValue == null)
            {
                return 0;
            }

            // Null and empty texts both hash to 0, but Equals still tells them apart.
            if (!string.IsNullOrEmpty(coordinatePairWithTextValue.Text))
            {
                return coordinatePairWithTextValue.Text.GetHashCode();
            }

            return 0;
        }
    }
}
