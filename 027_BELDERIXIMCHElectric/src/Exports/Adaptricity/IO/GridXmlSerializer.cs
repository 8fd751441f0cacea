/*
 * Holds one shared XmlSerializer for the GRID type, built once when the class is first used.
 */
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.IO
{
    public static class GRIDXmlSerializer
    {
        public static readonly XmlSerializer Default = new XmlSerializer(typeof(GRID));
    }
}
