// The host's display model: loading one (its XML file, see the stand-in's DisplayModel) into the
// application's graphics generator, as the Industry Model does when a display model is opened.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Map.IM.Display.DisplayModelManagement;
using Autodesk.Map.IM.Display.GraphicsGeneration;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>DISPLAYMODEL file.xml: loads the display model and prints its maps' layers.</summary>
        [HostAction("DISPLAYMODEL")]
        public void LoadDisplayModel(IList<string> words)
        {
            DisplayModel displayModel;
            using (var reader = File.OpenRead(words[0]))
            {
                displayModel = (DisplayModel)new XmlSerializer(typeof(DisplayModel)).Deserialize(reader);
            }
            Application.Services.OfType<GraphicsGenerator>().First().DisplayModel = displayModel;
            foreach (var map in displayModel.MapList)
            {
                output.WriteLine($"Display model map ({map.MapDefinition.Units}): {string.Join(", ", map.LayerList.Select(l => ((Autodesk.Map.IM.Display.DisplayModelManagement.Schema.MapLayerCommonType)l.DisplayModelMapLayerType.MapLayer).Name))}");
            }
        }
    }
}
