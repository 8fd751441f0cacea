/*
 * Each test gets a host session with the dynamic labels assembly loaded, two point features
 * inserted on map layer TB:GB_LABEL, and a temporary folder of its own. A test writes the XML
 * display model into that folder, loads it with the DISPLAYMODEL command and then runs the
 * AC_DYNAMICLABELS commands. It checks the result in three places: the MText entities in model
 * space, the visibility of the map layer and the text the host writes to its output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Gis.Map.Platform;
using BELDERIX.IM.CH.AcadUtil;
using BELDERIX.IM.CH.DynamicLabels;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.DynamicLabels.Tests
{
    /// <summary>Each test starts the host with this part loaded and a new drawing and document open.</summary>
    public class DynamicLabelsTests : IDisposable
    {
        /// <summary>A display model with one label layer: LABEL_TEXT of the features of KIND 'A', up to scale 2000.</summary>
        private const string LabelDisplayModel = @"<DisplayModel><Map><Definition Units=""1""/><Layer>
  <DisplayModelMapLayerType><MapLayer Name=""TB:GB_LABEL""/></DisplayModelMapLayerType>
  <VectorLayerDefinition><VectorScaleRange MinScale=""0"" MaxScale=""2000""><CompositeTypeStyle><CompositeRule>
    <Filter>""KIND"" = 'A'</Filter>
    <CompositeSymbolization><SymbolInstance><SimpleSymbolDefinition><Graphics><Text/></Graphics>
      <ParameterDefinition><Parameter DataType=""Content"" DefaultValue=""LABEL_TEXT""/><Parameter DataType=""FontHeight"" DefaultValue=""2.5""/></ParameterDefinition>
    </SimpleSymbolDefinition><SizeContext>DeviceUnits</SizeContext></SymbolInstance></CompositeSymbolization>
  </CompositeRule></CompositeTypeStyle></VectorScaleRange></VectorLayerDefinition>
</Layer></Map></DisplayModel>";

        /// <summary>
        /// The command creates two points: FID 1 of KIND A with the text Hello, and FID 2 of KIND B
        /// with the text Other, which the display model's rule leaves out.
        /// </summary>
        private const string LabelFeatures = "MAPFEATURE TB:GB_LABEL \"POINT (10 20)\" FID=1 KIND=A LABEL_TEXT=Hello HORIZONTAL_ALIGNMENT=Center VERTICAL_ALIGNMENT=Bottom "
            + "\"POINT (30 40)\" FID=2 KIND=B LABEL_TEXT=Other HORIZONTAL_ALIGNMENT=Left VERTICAL_ALIGNMENT=Top";

        private readonly StringWriter output = new StringWriter();
        private readonly HostSession session;
        /// <summary>
        /// A new GUID in the name gives each test instance its own folder. The constructor creates
        /// it and Dispose deletes it recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "h011-" + Guid.NewGuid().ToString("N"));

        public DynamicLabelsTests()
        {
            Directory.CreateDirectory(folder);
            session = new HostSession(output);
            // The assembly is loaded before Start, so the host starts with the labels plug-in in
            // place.
            session.LoadAssemblies(new[] { typeof(DynamicLabelPlugIn).Assembly.Location });
            session.Start(null);
            session.Execute(LabelFeatures);
        }

        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>
        /// Reads every MText in the current database's model space inside a read-only transaction.
        /// </summary>
        private List<MText> Labels()
        {
            using (var tr = Ac.TM().StartTransaction())
            {
                var blockTable = (BlockTable)tr.GetObject(Ac.DB().BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                // ToList runs the lazy Select while the transaction is still open. Without it, the
                // GetObject calls would run after the transaction was disposed.
                return modelSpace.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<MText>().ToList();
            }
        }

        private void LoadLabelDisplayModel()
        {
            File.WriteAllText(Path.Combine(folder, "labels.xml"), LabelDisplayModel);
            // The path is quoted so that a temp path with spaces reaches the command as one
            // argument.
            session.Execute($"DISPLAYMODEL \"{Path.Combine(folder, "labels.xml")}\"");
        }

        [Fact]
        public void DynamicLabelsDrawTheTextOfTheFeaturesTheRuleSelectsAndHideTheMapLayer()
        {
            LoadLabelDisplayModel();
            // Scale 500 lies inside the range 0 to 2000, so the rule applies.
            session.Execute("AC_DYNAMICLABELS 500");

            var label = Assert.Single(Labels());
            // The label takes the name of the map layer as its drawing layer.
            Assert.Equal(("Hello", "TB:GB_LABEL"), (label.Contents, label.Layer));
            Assert.False(session.MapLayers["TB:GB_LABEL"].Visible);
            // The view scale is set to the command's argument and compared to six decimal places.
            Assert.Equal(500, AcMapMap.GetCurrentMap().GetViewScale(), 6);
        }

        [Fact]
        public void LabelsToggleWithTheirMapLayerAndDisablingErasesThem()
        {
            LoadLabelDisplayModel();
            session.Execute("AC_DYNAMICLABELS 500");

            // Toggling shows the map layer again, and the host reports it with "MgLayer On".
            session.Execute("AC_DYNAMICLABELS_TURNONOFF");
            Assert.True(session.MapLayers["TB:GB_LABEL"].Visible);
            Assert.Contains("MgLayer On", output.ToString());

            // Disabling erases every label and leaves the map layer visible.
            session.Execute("AC_DYNAMICLABELS_DISABLE");
            Assert.Empty(Labels());
            Assert.True(session.MapLayers["TB:GB_LABEL"].Visible);
        }

        [Fact]
        public void LabelsNeedADisplayModelAndAScaleRangeThatHoldsTheScale()
        {
            // No display model is loaded yet, so the command only prints its message.
            session.Execute("AC_DYNAMICLABELS 500");
            Assert.Contains("This display model does not exists at server.", output.ToString());

            LoadLabelDisplayModel();
            // 5000 is above MaxScale 2000, so no label is drawn and the map layer is not hidden.
            session.Execute("AC_DYNAMICLABELS 5000");
            Assert.Empty(Labels());
            Assert.True(session.MapLayers["TB:GB_LABEL"].Visible);
        }
    }
}
