// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.Document: one open drawing with its
// command line.
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        public Document(string name)
        {
            Name = name;
            Editor = new Editor(this);
        }

        public string Name { get; }

        public Editor Editor { get; }
    }
}
