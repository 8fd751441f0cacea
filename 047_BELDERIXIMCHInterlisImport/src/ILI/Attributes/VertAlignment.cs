/*
 * Predefined vertical alignment enumeration whose five top-level elements get the codes 0 Top, 1
 * Cap, 2 Half, 3 Base and 4 Bottom by their order; it writes itself back only as the keyword
 * VALIGNMENT.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;
using BELDERIX.IM.CH.InterlisImport.Mapper;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>VALIGNMENT: the enumeration (Top, Cap, Half, Base, Bottom).</summary>
    public class VertAlignment : Enumeration
    {
        public VertAlignment()
        {
            AddElement("Top");
            AddElement("Cap");
            AddElement("Half");
            AddElement("Base");
            AddElement("Bottom");
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            sb.Append("VALIGNMENT");
        }
    }
}
