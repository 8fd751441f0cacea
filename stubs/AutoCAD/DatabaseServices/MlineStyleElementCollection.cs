// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.MlineStyleElementCollection: the lines
// of a multiline style.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class MlineStyleElementCollection
    {
        private readonly List<MlineStyleElement> elements = new List<MlineStyleElement>();

        public int Count => elements.Count;

        public MlineStyleElement this[int index] => elements[index];

        public void Add(MlineStyleElement element, bool isNewlyCreated) => elements.Add(element);
    }
}
