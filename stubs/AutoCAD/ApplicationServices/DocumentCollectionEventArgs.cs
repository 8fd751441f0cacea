// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs: what a
// drawing-collection event tells its handlers: the drawing it is about.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }
}
