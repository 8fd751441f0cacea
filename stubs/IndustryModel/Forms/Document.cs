// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Document: one open document.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Forms
{
    public class Document
    {
        private static readonly ConditionalWeakTable<TBConnection, Document> documents = new ConditionalWeakTable<TBConnection, Document>();

        public Document(Application application, TBConnection connection)
        {
            Application = application;
            Connection = connection;
            Dialogs = new Dialogs.DialogCollection(this);
            documents.Remove(connection);
            documents.Add(connection, this);
        }

        /// <summary>The open document of the connection, or null.</summary>
        internal static Document Of(TBConnection connection) => connection != null && documents.TryGetValue(connection, out var document) ? document : null;

        public Application ApplicationObject => Application;

        /// <summary>Raised when the document closes.</summary>
        public event EventHandler Unload;

        /// <summary>The report engine of the document (its report templates).</summary>
        public Report.ReportEngine ReportEngine => new Report.ReportEngine(Connection);
        /// <summary>The settings stored in the document's database.</summary>
        public Settings.Database Settings => new Settings.Database(Connection);

        /// <summary>The data model codes installed in the document.</summary>
        public DMCodes DMCodes => new DMCodes(Connection.DataModelCodes);

        /// <summary>The plug-ins loaded for the document.</summary>
        public PlugInList PlugIns { get; } = new PlugInList();

        /// <summary>Places the form beside the host's window (the stand-in host has one screen: its centre).</summary>
        public void LocateForm(System.Windows.Forms.Form form, bool remember) => form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

        /// <summary>Redraws the document's map and explorer.</summary>
        public void Refresh() => Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine("Document refreshed");

        /// <summary>Opens the form of each feature class with its features.</summary>
        public void OpenDialog(FeatureList features)
        {
            foreach (var group in features.GroupBy(f => f.FeatureClass.Name, StringComparer.OrdinalIgnoreCase))
            {
                Dialogs.Item(group.First().FeatureClass).Show(group.Select(f => f.FID).ToArray());
            }
        }

        /// <summary>Opens the form of the feature class with the features the SQL condition selects (all when it is empty).</summary>
        public void OpenDialog(string featureClassName, string whereClause)
        {
            var featureClass = Connection.FeatureClasses.Get(featureClassName);
            Dialogs.Item(featureClass).Show(featureClass.GetFeatures(string.IsNullOrEmpty(whereClause) ? "1 = 1" : whereClause).Select(f => f.FID).ToArray());
        }

        /// <summary>Opens the form of the feature class with the features of those FIDs.</summary>
        public void OpenDialog(string featureClassName, long[] fids, bool asTable) =>
            Dialogs.Item(Connection.FeatureClasses.Get(featureClassName)).Show(fids);

        /// <summary>Opens the form of the feature's class with the feature.</summary>
        public void OpenDialog(Feature feature) => Dialogs.Item(feature.FeatureClass).Show(feature);

        /// <summary>Opens the form of the class of the feature with that FID, with the feature.</summary>
        public void OpenDialog(long fid)
        {
            var featureClass = Connection.FeatureClasses.GetFeatureClassWithFID(fid) ?? throw new ArgumentException($"There is no feature {fid}.", nameof(fid));
            Dialogs.Item(featureClass).Show(new[] { fid });
        }

        public void OpenDialog(IList<FcFidPair> features)
        {
            foreach (var group in features.GroupBy(f => f.FeatureClass.Name, StringComparer.OrdinalIgnoreCase))
            {
                Dialogs.Item(group.First().FeatureClass).Show(group.Select(f => f.Fid).ToArray());
            }
        }

        public Application Application { get; }

        public TBConnection Connection { get; }

        public TBConnection TBConnection => Connection;

        public string Name => Connection.DocumentName;

        /// <summary>The document's id in the system database (empty for one not read from it).</summary>
        public System.Guid ID { get; internal set; }

        public override string ToString() => Name;

        private Map.MapControl map;

        /// <summary>The map (drawing window) of the document.</summary>
        public Map.MapControl Map => map ?? (map = new Map.MapControl(this));

        /// <summary>The forms of the feature classes.</summary>
        public Dialogs.DialogCollection Dialogs { get; }

        /// <summary>The document's context menus.</summary>
        public Menus ContextMenus { get; } = new Menus();

        /// <summary>The node selected in the document's tree (a feature class, a topic, ...), set by the host.</summary>
        public object SelectedTreeItem { get; set; }

        /// <summary>Whether the document is the administrator's preview of a document (none here).</summary>
        public bool IsAdminPreview { get; set; }
    }
}
