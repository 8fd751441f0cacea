/*
 * Adds a default-stylization command to the context menus of feature class, topic and utility
 * attribute class nodes, and draws matching map layers when it is clicked. Each click handler
 * resolves the selected tree item, makes sure the shared FDO connection identifier in fdoConn is
 * usable through Connect, and draws layers with FdoTools before regenerating the AutoCAD editor.
 * Topic drawing runs inside a progress task that walks the topic tree recursively and nests one
 * layer group per topic. Disposal releases the connection identifier.
 */
using System;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.Interaction;
using Autodesk.Map.IM.Utilities;
using Autodesk.Gis.Map.Platform;
using System.Windows.Forms;
using Menu = Autodesk.Map.IM.Forms.Menu;
using FdoProperties = BELDERIX.IM.CH.TbDisplayTools.Properties;
using OSGeo.MapGuide;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;

namespace BELDERIX.IM.CH.TbDisplayTools
{
    public class DefaultStylization : DocumentPlugIn, IDisposable
    {
        #region Declarations

        #region Private Attributes
        private bool isDisposed = false;
        /// <summary>
        /// Shared by every draw path. Connect sets it on first use and reuses it while the resource
        /// service still reports it as existing. DisposeFdoConn releases it.
        /// </summary>
        private MgResourceIdentifier fdoConn = null;
        #endregion

        #region Public Attributes
        public MenuItem MnuDrawLayer = new MenuItem();
        public MenuItem MnuDrawUtilityLayer = new MenuItem();
        public MenuItem MnuDrawTopic = new MenuItem();
        public MenuItem mnutest = new MenuItem();
        /// <summary>
        /// Its Execute handler is wired in OnInitMenus, so Run draws nothing unless the menus were
        /// initialised first.
        /// </summary>
        private ProgressBarTask drawTopicTask = new ProgressBarTask();
        #endregion

        #endregion

        /// <summary>
        /// Outside IM Data this returns before any menu item or handler is registered, so none of
        /// the commands appear.
        /// </summary>
        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            //Only IM Data allowed
            if (ProductInfo.CurrentlyRunning != Product.IMData)
                return;

            Menu menu = e.Menus[DocumentContextMenuType.FeatureClassNodeMenu];
            menu.MenuItems.Add(MnuDrawLayer, FdoProperties.Resources.Default_Stylization);
            MnuDrawLayer.Click += new MenuItemClickEventHandler(MnuDrawLayer_Click);

            Menu menuTopic = e.Menus[DocumentContextMenuType.TopicNodeMenu];
            menuTopic.MenuItems.Add(MnuDrawTopic, FdoProperties.Resources.Default_Stylization);
            MnuDrawTopic.Click += new MenuItemClickEventHandler(MnuDrawTopic_Click);

            foreach (Utility ut in Document.Connection.Utilities)
            {
                UtilityFeatureClass[] ufcs = UtilityFeatureClassFactory.GetInstances(ut.LineFeatureClass);
                foreach (UtilityFeatureClass ufc in ufcs)
                {
                    // The same MnuDrawUtilityLayer instance is added to the attribute class menu
                    // of every line and point utility class, so one item object backs many menus.
                    e.Menus[ufc.AttrFeatureClass.Name, ufc.AttrFeatureClass.Type].MenuItems.Add(MnuDrawUtilityLayer, FdoProperties.Resources.Default_Stylization);
                }

                UtilityFeatureClass[] ufcsp = UtilityFeatureClassFactory.GetInstances(ut.PointFeatureClass);
                foreach (UtilityFeatureClass ufc in ufcsp)
                {
                    e.Menus[ufc.AttrFeatureClass.Name, ufc.AttrFeatureClass.Type].MenuItems.Add(MnuDrawUtilityLayer, FdoProperties.Resources.Default_Stylization);
                }
            }
            // Subscribed once, after the loop, so a single handler serves every menu that the
            // shared utility item was added to.
            MnuDrawUtilityLayer.Click += new MenuItemClickEventHandler(MnuDrawUtilityLayer_Click);

            drawTopicTask.Execute += new System.EventHandler(drawTopicTask_Execute);
        }

        /// <summary>
        /// Runs when drawTopicTask.Run is called. The progress range covers the topic's feature
        /// classes plus all descendants' classes, matching the one PerformStep per class in
        /// DrawTopic. For example, a topic with 3 classes and a child topic with 2 gives Maximum 5.
        /// </summary>
        private void drawTopicTask_Execute(object sender, System.EventArgs e)
        {
            Topic topic = Document.SelectedTreeItem as Topic;
            if (topic != null)
            {
                drawTopicTask.Minimum = 0;
                drawTopicTask.Maximum = CountFeatureClasses(topic);
                drawTopicTask.Value = 0;

                // A null parent leaves the topic's group at the root of the map.
                DrawTopic(topic, null);
            }
        }

        private void MnuDrawTopic_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (Document.SelectedTreeItem is Topic)
                {
                    // Connect runs before the task because DrawTopic draws plain feature classes
                    // with fdoConn directly and does not connect on its own.
                    Connect(); 
                    drawTopicTask.Run();
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, FdoProperties.Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Sits outside the try block, so the task is closed both after success and after an
            // error has been shown.
            drawTopicTask.Done();
        }

        private void MnuDrawLayer_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (Document.SelectedTreeItem is FeatureClass)
                {
                    FeatureClass fc = Document.SelectedTreeItem as FeatureClass;
                    // Feature classes whose names end in _TSER are refused with a warning, and
                    // nothing is drawn.
                    if (fc.Name.EndsWith("_TSER"))
                    {
                        MessageBox.Show(FdoProperties.Resources.TSER_Feature_classes_are_not_supported, FdoProperties.Resources.Create_Layer, 
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // Attribute tables are silently skipped here. They are drawn through the
                    // utility menu item instead.
                    if (!fc.IsAttributeTable)
                    {
                        Connect();
                        AcMapLayer layer = FdoTools.DrawDefaultLayer(fc, fdoConn, null, fc.Caption);
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, FdoProperties.Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MnuDrawUtilityLayer_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (Document.SelectedTreeItem is FeatureClass)
                {
                    FeatureClass fc = Document.SelectedTreeItem as FeatureClass;
                    // Returns null for classes that are not utility attribute classes, and then
                    // nothing is drawn.
                    UtilityFeatureClass ufc = UtilityFeatureClassFactory.GetInstance(fc);
                    if (ufc != null)
                    {
                        DrawUtilityFeatureClass(ufc);
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, FdoProperties.Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Helper

        private void Connect()
        {
            //Check for FDO connection
            MgResourceService rs = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);
            // Rebuilds the identifier when there is none yet or when the resource service no
            // longer holds it. It first tries the connection already tied to the document and
            // creates a new FDO connection only if that yields null.
            if ((fdoConn == null) || (fdoConn != null && !rs.ResourceExists(fdoConn)))
            {
                fdoConn = FdoTools.GetTopobaseConnection(Document.Connection);
                if (fdoConn == null)
                {
                   fdoConn = FdoTools.ConnectToFdo(Document.Connection);
                }
            }
        }

        private void DrawTopic(Topic topic, AcMapLayerGroup parentgroup)
        {
            AcMapMap map = AcMapMap.GetCurrentMap();
            MgLayerGroupCollection lgc = map.GetLayerGroups();
            // Each group gets a unique name derived from the topic caption and is inserted at
            // index 0, the front of the map's group collection. Child topics are then linked under
            // the parent group.
            AcMapLayerGroup group = new AcMapLayerGroup(FdoTools.GetUniqueGroupName(topic.Caption));
            group.LegendLabel = group.Name;
            lgc.Insert(0, group);
            if (parentgroup != null)
                group.Group = parentgroup;

            foreach (FeatureClass fc in topic.FeatureClasses)
            {
                // Checked before each feature class. The return leaves already created groups and
                // layers in the map.
                if (drawTopicTask.CancelRequested)
                {
                    return;
                }

                drawTopicTask.Status = FdoProperties.Resources.Processing_feature_class + ": " + fc.Caption;
                // The step comes before the branch, so _TSER classes and non-utility attribute
                // tables still advance the progress bar, keeping it aligned with
                // CountFeatureClasses.
                drawTopicTask.PerformStep();

                if (fc.Name.EndsWith("_TSER"))
                {
                    //ignore
                }
                else if (!fc.IsAttributeTable)
                {
                    AcMapLayer layer = FdoTools.DrawDefaultLayer(fc, fdoConn, String.Empty, fc.Caption);

                    layer.Group = group;
                }
                else 
                {
                    // Attribute tables are drawn only when they resolve to a utility class. The
                    // layer uses the geometry class, as in DrawUtilityFeatureClass.
                    UtilityFeatureClass ufc = UtilityFeatureClassFactory.GetInstance(fc);
                    if (ufc != null)
                    {
                        AcMapLayer layer = DrawUtilityFeatureClass(ufc);
                        layer.Group = group;
                    }
                }
            }

            foreach (Topic childtopic in topic.ChildTopics)
            {
                DrawTopic(childtopic, group);
            }
        }

        /// <summary>
        /// Calls Connect itself, because the utility click handler reaches this method without
        /// connecting first. The Map.Filter restricts the drawn geometry class to the rows of the
        /// attribute class.
        /// </summary>
        private AcMapLayer DrawUtilityFeatureClass(UtilityFeatureClass ufc)
        {
            Connect();

            Map.Filter f = new Map.Filter(Document, ufc.AttrFeatureClass);
            // The layer geometry comes from the geometry class while the label uses the attribute
            // class caption, limited to the geometries of the attribute class's rows.
            AcMapLayer layer = FdoTools.DrawDefaultLayer(ufc.GeomFeatureClass, fdoConn, f.GetFilter(), ufc.AttrFeatureClass.Caption);

            return layer;
        }

        /// <summary>
        /// Recursive total over the topic and all its descendants. It counts every feature class,
        /// including the ones DrawTopic later skips.
        /// </summary>
        private int CountFeatureClasses(Topic topic)
        {
            int count = topic.FeatureClasses.Count;
            foreach (Topic childTopic in topic.ChildTopics)
            {
                count += CountFeatureClasses(childTopic);
            }
            return count;
        }

        #endregion

        #region Dispose
        private void DisposeFdoConn()
        {
            // Only acts under IM Data, the same condition under which the menus and connection
            // were set up. Otherwise fdoConn is left untouched.
            if (ProductInfo.CurrentlyRunning == Product.IMData)
            {
                if (fdoConn != null)
                    fdoConn.Dispose();
                fdoConn = null;
            }
        }

        public void Dispose()
        {
             Dispose(true);
             GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The isDisposed flag makes repeated calls no-ops. The finalizer passes false, so fdoConn
        /// is only released on an explicit Dispose and never from the finalizer thread.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (isDisposed)
             {
                 return;
             }

             isDisposed = true;
             if (isDisposing)
             {
                 DisposeFdoConn();
             }
        }

        ~DefaultStylization()
        {
            Dispose(false);
        }

        #endregion
    }
}
