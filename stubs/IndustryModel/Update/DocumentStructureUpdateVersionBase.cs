// Stand-in for the Industry Model's Autodesk.Map.IM.Update.DocumentStructureUpdateVersionBase: one
// step of a data model update, bringing the document to its version. A step either is given its
// version and description, or names them itself and does its work when its condition holds.
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;

namespace Autodesk.Map.IM.Update
{
    public abstract class DocumentStructureUpdateVersionBase
    {
        protected DocumentStructureUpdateVersionBase(VersionNumber version, string description)
        {
            Version = version;
            Description = description;
        }

        /// <summary>A step that gives its version, commentary, condition and work by overriding them.</summary>
        protected DocumentStructureUpdateVersionBase()
        {
        }

        public virtual VersionNumber Version { get; }

        public string Description { get; }

        public virtual string Commentary => Description;

        /// <summary>Whether the step's work is to be done on the document.</summary>
        public virtual bool UpdateCondition => true;

        /// <summary>The document the step runs on.</summary>
        public Data.TBConnection TBConnection { get; set; }

        /// <summary>The step's work on <see cref="TBConnection"/>.</summary>
        public virtual void UpdateStructure()
        {
        }

        /// <summary>The step's work on <see cref="TBConnection"/>, showing its progress.</summary>
        public virtual void UpdateStructure(IStatusDisplay status) => UpdateStructure();

        /// <summary>Runs the step on the document (its work when its condition holds).</summary>
        public virtual void Update(DocumentStructure updateHelper)
        {
            TBConnection = updateHelper.TBConnection;
            if (UpdateCondition)
            {
                UpdateStructure(new ConsoleStatusDisplay(false));
            }
        }

        protected void SendUpdateInfoMessage(string message) =>
            Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Update Information: {message}");
    }
}
