/*
 * Adds a default-stylization entry to the layer, topic and utility context menus of an AutoCAD Map
 * document and, on click, draws map layers for the selected feature class, utility class or whole
 * topic tree. Each click handler draws through the shared MapGuide resource identifier fdoConn,
 * which Connect creates or re-creates when it is missing. A topic click calls Connect, then starts
 * a progress bar task whose Execute handler sizes the bar and calls DrawTopic. DrawTopic builds
 * nested layer groups recursively. Disposal releases fdoConn, but only when running under AutoCAD
 * Map.
 */
namespace BELDERIX.IM.DisplayTools.DefaultStylization
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Forms;
    using Autodesk.Map.IM.Forms.Events;
    using Autodesk.Gis.Map.Platform;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.Gis.Map.Constants;
    using OSGeo.MapGuide;
    using Autodesk.Gis.Map.ObjectData;
    using Autodesk.Map.IM.Config;
    using Autodesk.Map.IM.Forms.Interaction;
    using Autodesk.Map.IM.Utilities;
    using BELDERIX.IM.BOXtools.Common.Fdo;
    using BELDERIX.API.Core.Products;
    using BELDERIX.IM.API.Licensing;

    using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
    using Filter = BELDERIX.IM.BOXtools.Common.Map.Filter;
    using Menu = Autodesk.Map.IM.Forms.Menu;
    using MenuItem = Autodesk.Map.IM.Forms.MenuItem;
    using Product = Autodesk.Map.IM.Config.Product;

    /// <summary>
    /// One instance holds fdoConn across clicks, so later draws reuse the connection that Connect
    /// set up.
    /// </summary>
    public class DefaultStylization : DocumentPlugIn, IDisposable
    {
        /// <summary>
        /// Determines if the license for this plug-in is available.
        /// </summary>
        /// <returns>True if the license could be activated.</returns>
        public sealed override bool LicenseAvailable()
        {
            // Variable
            Assembly assembly = this.GetType().Assembly;

            // Gets product
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // If no product has this name, the null-conditional makes the title null, and that
            // null is passed to license activation.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            // Checks license
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModuleName, false, false);
        }

        /// <inheritdoc/>
        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            // Under any other host no menu entries are added and no handlers are attached,
            // including the progress task's Execute handler.
            if (ProductInfo.CurrentlyRunning != Product.AutoCAD_Map)
                return;

            //Add menu item to layer menu
            Menu oLayerMenu = e.Menus.Item(DocumentContextMenuType.DocumentCMLayerContextMenu);
            oLayerMenu.MenuItems.Add(this.MnuDrawLayer, Properties.Resources.Default_Stylization);
            // Detaching before attaching keeps repeated menu initialisation from attaching the
            // handler twice, which would draw the layer twice per click.
            this.MnuDrawLayer.Click -= this.MnuDrawLayer_Click;
            this.MnuDrawLayer.Click += this.MnuDrawLayer_Click;

            //Add menu item to topic menu
            Menu oTopicMenu = e.Menus.Item(DocumentContextMenuType.DocumentCMTopicContextMenu);
            oTopicMenu.MenuItems.Add(this.MnuDrawTopic, Properties.Resources.Default_Stylization);
            this.MnuDrawTopic.Click -= this.MnuDrawTopic_Click;
            this.MnuDrawTopic.Click += this.MnuDrawTopic_Click;


            //Utility


            foreach (Utility utility in this.Document.Connection.Utilities)
            {

                // The single MnuDrawUtilityLayer item is added to the menu of every line and point
                // attribute class of every utility. Its handler therefore reads the selected tree
                // item to learn which class was clicked.
                UtilityFeatureClass[] LineClasses = UtilityFeatureClassFactory.GetInstances(utility.LineFeatureClass);
                foreach (UtilityFeatureClass utilityFeatureClass in LineClasses)
                {
                    Menu utilityMenu = e.Menus.Item(utilityFeatureClass.AttrFeatureClass.Name, utilityFeatureClass.AttrFeatureClass.Type);
                    utilityMenu.MenuItems.Add(this.MnuDrawUtilityLayer, Properties.Resources.Default_Stylization);
                }

                UtilityFeatureClass[] PointClasses = UtilityFeatureClassFactory.GetInstances(utility.PointFeatureClass);
                foreach (UtilityFeatureClass utilityFeatureClass in PointClasses)
                {
                    Menu utilityMenu = e.Menus.Item(utilityFeatureClass.AttrFeatureClass.Name, utilityFeatureClass.AttrFeatureClass.Type);
                    utilityMenu.MenuItems.Add(this.MnuDrawUtilityLayer, Properties.Resources.Default_Stylization);

                }
            }
            // The item is shared, so its handler is wired once after the loops rather than once
            // per menu.
            this.MnuDrawUtilityLayer.Click -= MnuDrawUtilityLayer_Click;
            this.MnuDrawUtilityLayer.Click += MnuDrawUtilityLayer_Click;

            //Progress bar
            drawTopicTask.Execute -= drawTopicTask_Execute;
            // The topic drawing runs in this Execute handler, and the topic click starts the task
            // with Run.
            drawTopicTask.Execute += drawTopicTask_Execute;
        }

        void drawTopicTask_Execute(object sender, EventArgs e)
        {

            // The selection is read again here; if it is not a Topic, the bar is not set up and
            // nothing is drawn.
            Topic topic = this.Document.SelectedTreeItem as Topic;
            if (topic != null)
            {
                this.drawTopicTask.Minimum = 0;
                // The maximum counts the feature classes of the topic and all its descendants,
                // matching the one PerformStep per class in DrawTopic. Example: a topic with 3
                // classes and one child with 2 gives Maximum 5 and five steps.
                this.drawTopicTask.Maximum = CountFeatureClasses(topic);
                this.drawTopicTask.Value = 0;

                // A null parent leaves the topic's top group at the root of the map's layer
                // groups.
                this.DrawTopic(topic, null);
            }
        }
        public MenuItem MnuDrawLayer = new MenuItem();
        public MenuItem MnuDrawUtilityLayer = new MenuItem();
        public MenuItem MnuDrawTopic = new MenuItem();
        public MenuItem mnutest = new MenuItem();
        private ProgressBarTask drawTopicTask = new ProgressBarTask();
        private void MnuDrawTopic_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (this.Document.SelectedTreeItem is Topic)
                {
                    // DrawTopic passes fdoConn directly for ordinary classes without connecting,
                    // so this call must come before Run.
                    Connect();
                    this.drawTopicTask.Run();
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Done sits after the try/catch, so the task is finished both after a successful draw
            // and after an error message.
            drawTopicTask.Done();
        }

        private void MnuDrawLayer_Click(object sender, MenuItemClickEventArgs e)
        {


            try
            {
                if (this.Document.SelectedTreeItem is FeatureClass)
                {
                    FeatureClass fc = this.Document.SelectedTreeItem as FeatureClass;
                    // Classes whose name ends in _TSER are refused here with a warning, while
                    // DrawTopic skips them silently.
                    if (fc.Name.EndsWith("_TSER"))
                    {
                        MessageBox.Show(Properties.Resources.TSER_Feature_classes_are_not_supported, Properties.Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Nothing is drawn here for attribute tables; those are handled by the utility
                    // menu item through their geometry class.
                    if (!fc.IsAttributeTable)
                    {
                        Connect();

                        AcMapLayer layer = FdoTools.DrawDefaultLayer(fc, this.fdoConn, null, fc.Caption);
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
                    }


                }

            }
            catch (Exception ex)
            {
               MessageBox.Show(ex.Message, Properties.Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MnuDrawUtilityLayer_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (this.Document.SelectedTreeItem is FeatureClass)
                {
                    FeatureClass fc = this.Document.SelectedTreeItem as FeatureClass;

                    // GetInstance returning null means the class does not belong to a utility, and
                    // the click then does nothing.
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
                MessageBox.Show(ex.Message, Properties.Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Connect()
        {
            // An existing fdoConn is reused only while the resource service still reports that the
            // resource exists. Otherwise it is rebuilt.
            MgResourceService resSrv = (MgResourceService)AcMapServiceFactory.GetService(AcMapServiceType.AcMapResourceService);

            if (this.fdoConn == null || (this.fdoConn != null && !resSrv.ResourceExists(this.fdoConn)))
            {
                // A Topobase-specific connection is tried first; the general FDO connection is the
                // fallback.
                this.fdoConn = FdoTools.GetTopobaseConnection(this.Document.Connection);
                if (this.fdoConn == null) // Topobase Connections support
                {
                    this.fdoConn = FdoTools.ConnectToFdo(this.Document.Connection);
                }
            }

        }

        private void DrawTopic(Topic topic, AcMapLayerGroup parentgroup)
        {
            AcMapMap map;
            map = AcMapMap.GetCurrentMap();
            MgLayerGroupCollection groups = map.GetLayerGroups();
            // A unique name lets the same topic be drawn repeatedly into separate groups, and the
            // legend label shows that same unique name.
            AcMapLayerGroup group = new AcMapLayerGroup(FdoTools.GetUniqueGroupName(topic.Caption));
            group.LegendLabel = group.Name;

            // Each new group is inserted at index 0, so it lands at the front of the map's group
            // collection. Nested groups are then attached to their parent.
            groups.Insert(0, group);
            if (parentgroup != null)
            {
                group.Group = parentgroup;
            }

            foreach (FeatureClass fc in topic.FeatureClasses)
            {
                // Cancelling returns at the start of a class, so child topics are not visited.
                // Layers already drawn stay in the map.
                if (drawTopicTask.CancelRequested)
                    return;


                this.drawTopicTask.Status = Properties.Resources.Processing_feature_class + ": " + fc.Caption;
                // The step is taken before the _TSER skip, so skipped classes still advance the
                // bar and the total matches CountFeatureClasses.
                this.drawTopicTask.PerformStep();

                if (fc.Name.EndsWith("_TSER"))
                    continue;


                if (!fc.IsAttributeTable)
                {
                    AcMapLayer layer = FdoTools.DrawDefaultLayer(fc, this.fdoConn, string.Empty, fc.Caption);
                    layer.Group = group;
                }
                else
                {
                    
                    // Attribute tables are drawn only when they belong to a utility; any others
                    // are passed over without a layer.
                    UtilityFeatureClass utility = UtilityFeatureClassFactory.GetInstance(fc);
                    if (utility != null)
                    {
                        AcMapLayer layer = DrawUtilityFeatureClass(utility);
                        layer.Group = group;
                    }
                }
            }

            foreach (Topic childTopic in topic.ChildTopics)
            {
                // The recursion is depth-first, and each child topic's group is placed under the
                // current group.
                DrawTopic(childTopic, group);
            }
        }

        /// <summary>
        /// Connect is called here so that this method also works from the utility click handler,
        /// which does not connect first.
        /// </summary>
        private AcMapLayer DrawUtilityFeatureClass(UtilityFeatureClass ufc)
        {
            Connect();

            // The filter is built from the attribute class in the context of this document.
            Filter filter = new Filter(this.Document, ufc.AttrFeatureClass);

            // The layer is built from the geometry class but labelled with the attribute class
            // caption and restricted to the geometries of the attribute class's rows.
            return FdoTools.DrawDefaultLayer(ufc.GeomFeatureClass, this.fdoConn, filter.GetFilter(), ufc.AttrFeatureClass.Caption);
        }

        /// <summary>
        /// The count is the recursive sum of feature class counts, with no skipping of _TSER or
        /// attribute classes, so it equals the number of PerformStep calls.
        /// </summary>
        private int CountFeatureClasses(Topic topic)
        {
            int count = topic.FeatureClasses.Count;

            foreach (Topic childTopic in topic.ChildTopics)
            {
                count = count + CountFeatureClasses(childTopic);
            }

            return count;
        }


        #region Dispose

        private bool isDisposed = false;
        /// <summary>
        /// Set lazily by Connect, shared by all draw paths and released in DisposeFdoConn.
        /// </summary>
        private MgResourceIdentifier fdoConn;

        /// <summary>
        /// Dispose-method of the IDisposable interface
        /// </summary>
        /// <remarks>This method frees the resources which have been used.</remarks>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose-method that implements dispose-logic.
        /// </summary>
        /// <param name="isDisposing">Boolean: true means the object 
        /// is in process of being disposed.</param>
        protected virtual void Dispose(bool isDisposing)
        {
            // The flag makes repeated Dispose calls, or a finalizer run after Dispose, do nothing.
            if (this.isDisposed == true)
            {
                return; // object is already disposed. :)
            }

            // The flag is set before cleanup, so a failure during cleanup still leaves the object
            // marked as disposed.
            this.isDisposed = true;

            // cleanup step 1. clean your objects - AFTER this step it is not allowed
            // to use your objects any more!
            if (isDisposing == true)
            {
                // fdoConn is released only on an explicit Dispose. The finalizer path passes false
                // and leaves it alone.
                DisposeFdoConn();
            }
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~DefaultStylization()
        {
            // False tells Dispose it is running from finalization, so it skips touching fdoConn.
            this.Dispose(false);
        }

        /// <summary>
        /// Disposes the FDO connection resource identifier.
        /// </summary>
        private void DisposeFdoConn()
        {
            // The identifier is released only under AutoCAD Map, the same host for which the menus
            // and drawing are set up.
            if (ProductInfo.CurrentlyRunning == Product.AutoCAD_Map)
            {
                this.fdoConn?.Dispose();
                this.fdoConn = null;				// just to ensure that no one can call methods of disposed object
            }
        }
        #endregion
    }
}
