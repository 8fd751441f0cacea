// Stand-in for the Industry Model's Autodesk.Map.IM.Update.DocumentStructureUpdateVersionBase: one
// step of a data model update, bringing the document to its version. A step either is given its
// version and description, or names them itself and updates the structure when its condition holds.
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;

namespace Autodesk.Map.IM.Update
{
    public abstract class DocumentStructureUpdateVersionBase
    {
        private readonly VersionNumber version;
        private readonly string description;

        protected DocumentStructureUpdateVersionBase()
        {
        }

        protected DocumentStructureUpdateVersionBase(VersionNumber version, string description)
        {
            this.version = version;
            this.description = description;
        }

        public virtual VersionNumber Version => version;

        public virtual string Commentary => description;

        public string Description => Commentary;

        /// <summary>False when the step is to be skipped.</summary>
        public virtual bool UpdateCondition => true;

        /// <summary>The connection of the document being updated.</summary>
        protected TBConnection TBConnection { get; private set; }

        public virtual void Update(DocumentStructure updateHelper)
        {
            TBConnection = updateHelper.TBConnection;
            if (UpdateCondition)
            {
                UpdateStructure(new ConsoleStatusDisplay(false));
            }
        }

        public virtual void UpdateStructure(IStatusDisplay status)
        {
        }
    }
}
