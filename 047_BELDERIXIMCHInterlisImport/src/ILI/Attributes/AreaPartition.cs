using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>AREA WITH (forms) VERTEX pointType ...: a partition of the plane into areas.</summary>
    public class AreaPartition : Surface
    {
        public AreaPartition(List<Shape> shapes, AttributeType pointType, string @base, double? overlap)
            : base(shapes, pointType, @base, overlap)
        { }

        protected override string Keyword
        {
            get { return "AREA"; }
        }
    }
}
