using System;
using System.Windows;
using BELDERIX.IM.CH.LandCH.Properties;
using Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer;
using Autodesk.Map.IM.Data.Doc.PointNumbering;
using BELDERIX.IM.CH.LandCH.Info;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.CH.LandCH.DialogPlugIns
{
    /// <summary>
    /// Summary description for LmOwBoundaryPointDialogPlugIn.
    /// </summary>
    public class LmOwBoundaryPointDialogPlugIn : DialogPlugIn
    {
        #region Member variables

        /// <summary>
        /// Menu item 'Filter'
        /// </summary>
        public MenuItem mnuFilter = new MenuItem();

        /// <summary>
        /// Menu item 'Filter from to'
        /// </summary>
        public MenuItem mnuItemFilterFromTo = new MenuItem();

        #endregion Member variables

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public LmOwBoundaryPointDialogPlugIn()
        {
            // The constructor only subscribes, and the menu and toolbar are built when the host
            // raises InitMenu and InitToolBar.
            this.InitMenu += new MenuEventHandler(LmOwBoundaryPointDialogPlugIn_InitMenu);
            this.InitToolBar += new ToolBarEventHandler(LmOwBoundaryPointDialogPlugIn_InitToolBar);
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Initialize toolbar
        /// </summary>
        /// <param name="sender">request sender</param>
        /// <param name="e">toolbar event arguments</param>
        void LmOwBoundaryPointDialogPlugIn_InitToolBar(object sender, ToolBarEventArgs e)
        {
            var newToolBarButton = new ToolBarButton();
            newToolBarButton.Click += new System.EventHandler(Button_Click);

            // The icon is the one the property dialog also uses for its highest property number
            // button.
            e.ToolBar.Buttons.Add(newToolBarButton, "lmchFilterPointNumber_16.png", Resources.PointNumbers_ShowHighestPointnumber);
        }

        /// <summary>
        /// Extract highest pointnumber from filtered boundary point table 
        /// </summary>
        /// <param name="sender">request sender</param>
        /// <param name="e">event arguments</param>
        private void Button_Click(object sender, System.EventArgs e)
        {
            // Any failure while building the controller or the info dialog ends in one generic
            // message, and the exception itself is neither shown nor logged.
            try
            {
                var pointNumberLayer = PointNumberLayer.GetInstance(Document.Connection);
                var pointNumberGroups = Document.Connection.PointNumberGroups;

                // Both the point number layer and the point number groups come from the document
                // connection at click time, so the dialog reflects the current state of the
                // connection.
                var controller = new BoundaryPointInfoController(Document, pointNumberLayer, pointNumberGroups);
                controller.ShowInfoDialog();
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.LmOwBoundaryPointDialogPlugIn_ErrHighestPointnumberCouldNotBeCalculated);
            }
        }

        /// <summary>
        /// Initialize menu
        /// </summary>
        /// <param name="sender">request sender</param>
        /// <param name="e">Menu event arguments</param>
        private void LmOwBoundaryPointDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            e.Menu.MenuItems.Add(mnuFilter, Resources.PropertyMenuTitleFilter);
            mnuFilter.MenuItems.Add(mnuItemFilterFromTo, Resources.PropertyMenuTitleFilterFromTo);
            // The click handler is attached each time InitMenu runs, so a repeated InitMenu would
            // run the filter once per subscription.
            mnuItemFilterFromTo.Click += new MenuItemClickEventHandler(MnuItemFilterFromTo_Click);
        }

        /// <summary>
        /// Handle click on menu item 'Filter from to'
        /// </summary>
        /// <param name="sender">request sender</param>
        /// <param name="e">Menu event arguments</param>
        private void MnuItemFilterFromTo_Click(object sender, MenuItemClickEventArgs e)
        {
            // The filter starts from the feature of the current record, so the dialog must be
            // positioned on a record when the item is clicked.
            var curFeature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
            // "TB_POINTNUMBER" is the attribute the from-to range is applied to.
            var filterControllerBoundaryPoint = new Filter.FilterController(Document, Dialog, curFeature, "TB_POINTNUMBER");
            filterControllerBoundaryPoint.ShowFilter();
        }

        #endregion Methods
    }
}
