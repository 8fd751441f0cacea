// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.FeatureSelectionData: the features
// the user selected for a workflow, by feature class and by utility feature class.
using System.Collections.Generic;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Utilities;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public class FeatureSelectionData : WorkflowData
    {
        public FeatureSelectionData(WorkflowSupport workflowSupport, string key)
            : base(workflowSupport, key, key, null, key)
        {
        }

        /// <summary>A selection limited to the selectable classes; the displayed ones are those the user sees.</summary>
        public FeatureSelectionData(WorkflowSupport workflowSupport, IList<FeatureClass> selectableFeatureClasses, IList<FeatureClass> displayedFeatureClasses, string key, string settingsThema)
            : base(workflowSupport, key, key, settingsThema, key)
        {
            SelectableFeatureClasses = selectableFeatureClasses;
        }

        /// <summary>The classes whose features the user may select; null for all.</summary>
        /// <summary>A selection of features of any class, its settings under the theme given.</summary>
        public FeatureSelectionData(WorkflowSupport workflowSupport, string key, string settingsThema)
            : base(workflowSupport, key, key, settingsThema, key)
        {
        }

        public IList<FeatureClass> SelectableFeatureClasses { get; }

        public ITbDictionary<FeatureClass, ICollection<Feature>> SelectedFeatures { get; } = new TbDictionary<FeatureClass, ICollection<Feature>>();

        public ITbDictionary<UtilityFeatureClass, ICollection<UtilityFeature>> SelectedUtilityFeatures { get; } = new TbDictionary<UtilityFeatureClass, ICollection<UtilityFeature>>();
    }
}
