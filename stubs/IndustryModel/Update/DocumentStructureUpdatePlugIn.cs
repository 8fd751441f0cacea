// Stand-in for the Industry Model's Autodesk.Map.IM.Update.DocumentStructureUpdatePlugIn: the base of
// the data model updates (a module's structure update, run by the host version by version); the host
// lists the updates to run and asks each whether it goes with the others.
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;

namespace Autodesk.Map.IM.Update
{
    public abstract class DocumentStructureUpdatePlugIn
    {
        /// <summary>The document the update runs on.</summary>
        public TBConnection TBConnection { get; set; }

        public virtual DMCodeNumber DataModelCode { get; set; }

        public virtual string DataModelCodeText => GetType().FullName;

        /// <summary>Whether the update goes with the other updates of the list (the host runs it only then).</summary>
        public virtual bool IsCompatible(List<DocumentStructureUpdatePlugIn> updatePlugIns, out string errorMessage)
        {
            errorMessage = null;
            return true;
        }

        public virtual bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier) => true;

        /// <summary>The unit the data model wants for a kind of quantity; null leaves the document's.</summary>
        public virtual MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType) => null;

        protected virtual ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions() => new List<DocumentStructureUpdateVersionBase>();
    }
}
