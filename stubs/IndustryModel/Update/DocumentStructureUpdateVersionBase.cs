// Stand-in for the Industry Model's Autodesk.Map.IM.Update.DocumentStructureUpdateVersionBase: one
// step of a data model update written in code; the update runs it on the document when its
// condition holds.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Update
{
    public abstract class DocumentStructureUpdateVersionBase
    {
        /// <summary>The document the update runs on.</summary>
        public TBConnection TBConnection { get; set; }

        public abstract VersionNumber Version { get; }

        public abstract string Commentary { get; }

        public abstract bool UpdateCondition { get; }

        public abstract void UpdateStructure();

        /// <summary>The messages the step sent.</summary>
        public System.Collections.Generic.List<string> Messages { get; } = new System.Collections.Generic.List<string>();

        protected void SendUpdateInfoMessage(string message)
        {
            Messages.Add(message);
            Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Update Information: {message}");
        }
    }
}
