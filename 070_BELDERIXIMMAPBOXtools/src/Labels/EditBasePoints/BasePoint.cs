/*
 * Holds a pair of alignment strings, horizontal and vertical, either set through the two-argument
 * constructor or left null by the empty one and assigned later.
 */
namespace BELDERIX.IM.MAP.BOXtools.Labels.EditBasePoints
{
    public class BasePoint
    {
        // PROPERTIES
        public string horizonal { get; set; }
        public string vertical { get; set; }

        // CONSTRUCTOR
        public BasePoint()
        {
            // EMPTY
        }
        public BasePoint(string horizontalAlignment, string verticalAlignment)
        {
            this.horizonal = horizontalAlignment;
            this.vertical = verticalAlignment;
        }
    }
}
