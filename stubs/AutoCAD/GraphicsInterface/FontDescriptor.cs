// Stand-in for AutoCAD's Autodesk.AutoCAD.GraphicsInterface.FontDescriptor: a font by typeface,
// style and character set.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public struct FontDescriptor
    {
        public FontDescriptor(string typeface, bool bold, bool italic, int characterSet, int pitchAndFamily)
        {
            TypeFace = typeface;
            Bold = bold;
            Italic = italic;
            CharacterSet = characterSet;
            PitchAndFamily = pitchAndFamily;
        }

        public string TypeFace { get; }

        public bool Bold { get; }

        public bool Italic { get; }

        public int CharacterSet { get; }

        public int PitchAndFamily { get; }
    }
}
