// The stand-in's display model (see IDisplayModel), read from its XML file by XmlSerializer:
//   <DisplayModel><Map><Definition Units="1"/><Layer>...</Layer>...</Map></DisplayModel>
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement
{
    [XmlRoot("DisplayModel")]
    public class DisplayModel : IDisplayModel
    {
        [XmlElement("Map")]
        public List<DisplayModelMap> MapList { get; set; } = new List<DisplayModelMap>();

        IList<IDisplayModelMap> IDisplayModel.Maps => MapList.Cast<IDisplayModelMap>().ToList();
    }
}
