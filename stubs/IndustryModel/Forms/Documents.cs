// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Documents: the open documents of the
// application (Application.Documents).
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms
{
    public class Documents : List<Document>
    {
    }
}
