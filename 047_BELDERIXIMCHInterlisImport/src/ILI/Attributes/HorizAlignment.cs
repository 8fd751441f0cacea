/*
 * Predefined alignment enumeration whose three elements are added in order at the top level, so
 * they get the transfer codes 0 Left, 1 Center and 2 Right; it writes itself back as the keyword
 * HALIGNMENT instead of listing them.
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
    /// <summary>HALIGNMENT: the enumeration (Left, Center, Right).</summary>
    public class HorizAlignment : Enumeration
    {
        public HorizAlignment()
        {
            AddElement("Left");
            AddElement("Center");
            AddElement("Right");
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            sb.Append("HALIGNMENT");
        }
    }
}
