/*
 * Pairs a vertex's comparison text with its coordinates, if any. The text-only constructor leaves
 * CoordinatePair null; it is used for rows whose values could not be read as doubles.
 */
namespace BELDERIX.IM.CH.LandCH.AdditionalVertexPoint
{
    using BELDERIX.IM.API.CoordHelper;

    internal class CoordinatePairWithTextValue
    {
        public string Text { get; set; }

        internal CoordinatePair CoordinatePair { get; private set; }

        public CoordinatePairWithTextValue(string text)
        {
            this.Text = text;
            this.CoordinatePair = null;
        }

        public CoordinatePairWithTextValue(long fid, double coordX, double coordY, string text)
        {
            this.Text = text;
            this.CoordinatePair = new CoordinatePair(fid, coordX, coordY);
        }
    }
}
