// Stand-in for the Industry Model's Autodesk.Map.IM.Update.VersionNumber: the version a data model
// update step brings the document to.
using System;

namespace Autodesk.Map.IM.Update
{
    public class VersionNumber
    {
        public VersionNumber(int major, int minor, int build)
        {
            Version = new Version(major, minor, build);
        }

        public Version Version { get; }

        public override string ToString() => Version.ToString();
    }
}
