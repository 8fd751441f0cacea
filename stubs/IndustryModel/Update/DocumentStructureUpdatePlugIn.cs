// Stand-in for the Industry Model's DocumentStructureUpdatePlugIn: a module's structure update, run by the host version by version.
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;

namespace Autodesk.Map.IM.Update
{

    public abstract class DocumentStructureUpdatePlugIn
    {
        public TBConnection TBConnection { get; set; }

        public virtual DMCodeNumber DataModelCode { get; set; }

        public virtual bool IsCompatible(List<DocumentStructureUpdatePlugIn> updatePlugIns, out string errorMessage)
        {
            errorMessage = null;
            return true;
        }

        public virtual bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier) => true;

        public virtual MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType) => null;

        protected virtual ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions() => new List<DocumentStructureUpdateVersionBase>();
    }
}
