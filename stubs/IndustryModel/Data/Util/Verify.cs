// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Util.Verify: argument checks.
using System;

namespace Autodesk.Map.IM.Data.Util
{
    public static class Verify
    {
        /// <summary>Throws ArgumentNullException when the value is null.</summary>
        public static void ArgumentNotNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
