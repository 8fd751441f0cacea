// Stand-in for the Industry Model Schematics' SchematicWorkflows: the workflows of the schematics
// module; BuildSchematic builds the schematic plan of the selection (the stand-in says so).
namespace Autodesk.Map.IM.Schematics.UI
{
    public class SchematicWorkflows
    {
        public void BuildSchematic() => Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine("Build schematic");
    }
}
