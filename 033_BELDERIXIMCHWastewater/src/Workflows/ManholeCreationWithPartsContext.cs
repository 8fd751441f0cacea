using System.Collections.Generic;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Utilities;

namespace BELDERIX.IM.CH.Wastewater.Workflows
{
    /// <summary>
    ///     Context für Schachterstellung in einem Erstellauftrag.
    /// </summary>
    public sealed class ManholeCreationWithPartsContext
    {
        /// <summary>
        ///     Schachtfeature.
        /// </summary>
        public UtilityFeature Manhole { get; set; }

        /// <summary>
        ///     Datendeckelfeature.
        /// </summary>
        public UtilityFeature UtilityCover { get; set; }

        /// <summary>
        ///     Deckelfeature.
        /// </summary>
        public Feature CoverFeature { get; set; }

        /// <summary>
        ///     Collection der Zubehörfeatures.
        /// </summary>
        public IEnumerable<Feature> Equipments
        {
            // Callers get a read-only view of the list; the only way to add is AddEquipment, and
            // nothing here removes entries.
            get { return equipments; }
        }

        /// <summary>
        ///     Zubehör hinzufügen.
        /// </summary>
        /// <param name="toAddEquipmentFeature">Feature.</param>
        public void AddEquipment(Feature toAddEquipmentFeature)
        {
            // No null or duplicate check: the same feature can be added twice and will then appear
            // twice in Equipments.
            equipments.Add(toAddEquipmentFeature);
        }

        /// <summary>
        /// Created once with the context and never replaced, so Equipments is empty, not null,
        /// before the first AddEquipment.
        /// </summary>
        private readonly List<Feature> equipments = new List<Feature>();
    }
}
