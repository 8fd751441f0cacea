// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedDocumentStructureUpdatePlugIn, its
// versions: the data model file's <Version Number="1.0.2"> elements (holding their tables) each get
// their events, which the plug-in attaches to (AttachVersionEvents) and which are raised in order of
// the version once the tables stand; the connection being updated; the preferred units.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.UnitSupport;

namespace Autodesk.Map.IM.Update
{
    public abstract partial class XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>The document being updated (set while Update runs).</summary>
        protected TBConnection TBConnection { get; private set; }

        /// <summary>The unit the data model asks for a kind of quantity; null leaves the document's.</summary>
        public virtual MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType) => null;

        protected virtual void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
        }

        /// <summary>The version of the data model the document has (TB_SETTINGS, theme DATAMODEL, key the code), or null.</summary>
        protected VersionNumber GetCurrentVersion()
        {
            var setting = TBConnection?.TbSettings.GetSetting("DATAMODEL", DataModelCode.ToString(), "ALL", null);
            return Version.TryParse(setting?.Value, out var version) ? new VersionNumber(version.Major, version.Minor, version.Build) : null;
        }

        /// <summary>Lets the plug-in attach to the versions of the data model file and raises their events in order.</summary>
        private void RaiseVersionEvents(DocumentStructure updateHelper, XDocument dataModel)
        {
            TBConnection = updateHelper.TBConnection;
            var versionEvents = dataModel.Descendants("Version").Select(v => Version.Parse((string)v.Attribute("Number")))
                .Distinct().ToDictionary(v => v, v => new XmlBasedStructureVersionEvents());
            AttachVersionEvents(versionEvents);
            foreach (var version in versionEvents.OrderBy(v => v.Key))
            {
                version.Value.RaiseAfterStructureUpdate(updateHelper);
            }
        }
    }
}
