// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs: what a
// drawing-collection event tells its handlers (the handlers that name it read nothing of it).
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentCollectionEventArgs : EventArgs
    {
    }
}
