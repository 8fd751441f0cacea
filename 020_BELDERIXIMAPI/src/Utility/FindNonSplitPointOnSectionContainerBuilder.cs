/*
 * Finds the point features of the utility's point class that lie on one of its line features
 * without sitting on any vertex of that line. BuildContainer builds a workflow container holding a
 * combo box of the point class and subscribes to its Closed event. ContainerClosed then reads the
 * chosen class, loads every LineString of the utility's line class once, tests each point feature
 * against them with SplitsNot, highlights the matches and reports how many there are and their
 * FIDs. The three nested classes only carry the keys, texts and settings location handed to the
 * constructor.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.API.Utility
{
    /// <summary>
    /// Builds the workflow page that finds the points of a utility that lie on one of its lines
    /// without splitting it (inside the line, not on one of its vertices): the user chooses the point
    /// class (kept in the settings for the next run) and, on OK, the points found are highlighted and
    /// listed.
    /// </summary>
    public class FindNonSplitPointOnSectionContainerBuilder
    {
        /// <summary>
        /// Set once in the constructor and read by BuildContainer and by ContainerClosed later;
        /// none of them is checked for null.
        /// </summary>
        private readonly WorkflowSupport workflowSupport;
        private readonly Autodesk.Map.IM.Data.Utility utility;
        private readonly DataIdentifiers dataIdentifiers;
        private readonly ResourcesData resourcesData;
        private readonly SettingsData settingsData;

        public FindNonSplitPointOnSectionContainerBuilder(WorkflowSupport workflowSupport, Autodesk.Map.IM.Data.Utility utility,
            DataIdentifiers dataIdentifiers, ResourcesData resourcesData, SettingsData settingsData)
        {
            this.workflowSupport = workflowSupport;
            this.utility = utility;
            this.dataIdentifiers = dataIdentifiers;
            this.resourcesData = resourcesData;
            this.settingsData = settingsData;
        }

        public IWorkflowContainer BuildContainer()
        {
            var container = WorkflowContainerFactory.Create(workflowSupport, ContainerButtons.None, resourcesData.Title);
            // The data is stored under ChosenFeatureClassKey so that ContainerClosed can find it
            // again in the container's data list; the settings theme and key are passed to the
            // combo box data here.
            var classData = new ComboBoxData(workflowSupport, dataIdentifiers.ChosenFeatureClassKey, resourcesData.Title, settingsData.SettingsTheme, settingsData.SettingsKey)
            {
                AvailableItems = new[] { utility.PointFeatureClass }.Where(c => c != null)
                    .Select(c => new ComboBoxData.DataItem(c.Caption, c)).ToArray(),
            };
            // FirstOrDefault yields null for an empty list, and ContainerClosed then takes the
            // cancel path.
            classData.SelectedItem = classData.AvailableItems.FirstOrDefault();
            container.AddUserControl(WorkflowUserControlFactory.Create(classData));
            // The sender is the container itself, so the handler reads the dialog result and data
            // list of the container that closed.
            container.Closed += (sender, e) => ContainerClosed((IWorkflowContainer)sender);
            return container;
        }

        private void ContainerClosed(IWorkflowContainer container)
        {
            // Each `as` and `?.` step turns a missing entry, a different data type, no selection
            // or a tag that is not a FeatureClass into null.
            var pointClass = (container.DataList[dataIdentifiers.ChosenFeatureClassKey] as ComboBoxData)?.SelectedItem?.Tag as FeatureClass;
            // The search is skipped on cancel, when no point class was chosen, or when the utility
            // has no line class; the fly-in is hidden in each of these cases.
            if (container.DialogResult != DialogResult.OK || pointClass == null || utility.LineFeatureClass == null)
            {
                workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }
            // Only LineString geometries are kept, and they are materialised once so that they are
            // not re-read for every point.
            var lines = utility.LineFeatureClass.GetFeatures().Select(f => f.Geometry).OfType<LineString>().ToList();
            var found = new FeatureList();
            // Point features are tested against every line, so a point that sits on a vertex of
            // one line still counts when it lies inside another line.
            found.AddRange(pointClass.GetFeatures().Where(f => f.Geometry is Point point && lines.Any(line => SplitsNot(line, point))));
            // Replace drops any earlier highlight, so only this run's matches stay marked.
            workflowSupport.Document.Map.HighlightFeatures(found, HighlightModes.Replace);
            // For example, two matches with FIDs 17 and 23 give "Caption: 2 (17, 23)".
            workflowSupport.WorkflowExplorerFlyIn.ShowMessage($"{pointClass.Caption}: {found.Count} ({string.Join(", ", found.Select(f => f.FID))})");
        }

        /// <summary>The point lies on the line but on none of its vertices.</summary>
        private static bool SplitsNot(LineString line, Point point)
        {
            // The tolerance is absolute and in the data's coordinate units; it is used both for
            // the vertex match and for the on-segment test.
            const double tolerance = 1e-6;
            var points = line.Points;
            // A point within the tolerance of any vertex of this line splits it, so it is rejected
            // before the segments are tested.
            if (points.Any(p => Math.Abs(p.X - point.X) < tolerance && Math.Abs(p.Y - point.Y) < tolerance))
            {
                return false;
            }
            // Zip pairs each vertex with the next one to form the segments; a line with fewer than
            // two points has no segments and gives false.
            return points.Zip(points.Skip(1), (a, b) => new { a, b }).Any(s =>
            {
                var length = Math.Sqrt((s.b.X - s.a.X) * (s.b.X - s.a.X) + (s.b.Y - s.a.Y) * (s.b.Y - s.a.Y));
                var toA = Math.Sqrt((point.X - s.a.X) * (point.X - s.a.X) + (point.Y - s.a.Y) * (point.Y - s.a.Y));
                var toB = Math.Sqrt((point.X - s.b.X) * (point.X - s.b.X) + (point.Y - s.b.Y) * (point.Y - s.b.Y));
                // The point lies on the segment when the distances to both ends add up to the
                // segment length. For the segment (0,0)-(4,0), the point (2,0) gives 2+2-4 = 0, so
                // it lies on it; the point (2,1) gives 2.236+2.236-4 ≈ 0.47, so it does not.
                return Math.Abs(toA + toB - length) < tolerance;
            });
        }

        /// <summary>The keys of the page's data.</summary>
        public class DataIdentifiers
        {
            /// <summary>
            /// ChosenFeatureClassKey is the key that BuildContainer and ContainerClosed share for
            /// the combo box data.
            /// </summary>
            public DataIdentifiers(string chosenFeatureClassKey, string chosenFeatureKey)
            {
                ChosenFeatureClassKey = chosenFeatureClassKey;
                ChosenFeatureKey = chosenFeatureKey;
            }

            public string ChosenFeatureClassKey { get; }

            public string ChosenFeatureKey { get; }
        }

        /// <summary>The texts of the page: its title and the workflow node it belongs to.</summary>
        public class ResourcesData
        {
            public ResourcesData(string title, string parentNodeName)
            {
                Title = title;
                ParentNodeName = parentNodeName;
            }

            public string Title { get; }

            public string ParentNodeName { get; }
        }

        /// <summary>Where the chosen point class is kept between runs.</summary>
        public class SettingsData
        {
            /// <summary>
            /// Both values go unchanged to the ComboBoxData created in BuildContainer.
            /// </summary>
            public SettingsData(string settingsTheme, string settingsKey)
            {
                SettingsTheme = settingsTheme;
                SettingsKey = settingsKey;
            }

            public string SettingsTheme { get; }

            public string SettingsKey { get; }
        }
    }
}
