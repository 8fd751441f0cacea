/*
 * Builds its form in code: the constructor lays out a list box with OK and Cancel buttons, then
 * fills the list with the WA_POINT features that have no site but do have an attribute feature.
 * The list entries and pointFids share their indices, so a selected index finds the FID_ATTR to
 * hand to SetSite. SetSite writes the site FID into every WA_POINT with that FID_ATTR.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.API.Data;

namespace BELDERIX.IM.CH.Water.Forms
{
    /// <summary>
    /// Lists the network points (WA_POINT) that belong to no site yet; the points chosen are linked
    /// to the site when the user adds them.
    /// </summary>
    public class AddPointToSite : Form
    {
        private readonly TBConnection connection;
        private readonly long siteFid;
        private readonly ListBox listBox_Points = new ListBox();
        private readonly Button button_Add = new Button();
        private readonly Button button_Cancel = new Button();
        /// <summary>
        /// Holds the FID_ATTR of each list entry at the same index as the entry.
        /// </summary>
        private readonly List<long> pointFids = new List<long>();

        public AddPointToSite(TBConnection connection, long siteFid)
        {
            this.connection = connection;
            this.siteFid = siteFid;

            Text = Properties.Resources.genModulName;
            listBox_Points.Name = nameof(listBox_Points);
            listBox_Points.SelectionMode = SelectionMode.One;
            listBox_Points.Dock = DockStyle.Fill;
            button_Add.Name = nameof(button_Add);
            button_Add.Text = "OK";
            button_Add.Dock = DockStyle.Bottom;
            button_Add.Click += ButtonAdd_Click;
            button_Cancel.Name = nameof(button_Cancel);
            button_Cancel.Text = "Cancel";
            button_Cancel.Dock = DockStyle.Bottom;
            // Cancel closes the form through its DialogResult; OK goes through ButtonAdd_Click.
            button_Cancel.DialogResult = DialogResult.Cancel;
            Controls.Add(listBox_Points);
            Controls.Add(button_Add);
            Controls.Add(button_Cancel);
            AcceptButton = button_Add;
            CancelButton = button_Cancel;

            FillPoints();
        }

        /// <summary>
        /// Links the network point of the attribute feature fidPoint (WA_POINT.FID_ATTR) to the site.
        /// </summary>
        public static void SetSite(TBConnection connection, long fidPoint, long fidSite)
        {
            FeatureClass pointClass = connection.FeatureClasses["WA_POINT"];
            var parameters = new[] { new DataParameter("fidPoint", DbDataType.Int64, fidPoint, ParameterDirection.Input) };
            // All matching geometries are read into a list before the first update, and each of
            // them gets the site.
            foreach (Feature point in pointClass.GetFeatures("FID_ATTR = :fidPoint", parameters).ToList())
            {
                Feature feature = point;
                feature.Attributes["FID_SITE"].Value = fidSite;
                pointClass.UpdateFeature(ref feature);
            }
        }

        private void FillPoints()
        {
            // Only points with no site and a linked attribute feature are listed.
            foreach (Feature point in connection.FeatureClasses["WA_POINT"].GetFeatures("FID_SITE IS NULL AND FID_ATTR IS NOT NULL"))
            {
                Feature attrFeature = point.GetUtilityFeatureFromGeomFeature()?.AttrFeature;
                long fidAttr = point.Attributes["FID_ATTR"].ValueLong;
                // The entry shows the attribute class caption, or the point's own class caption
                // when no attribute feature is found, followed by the FID_ATTR.
                string caption = attrFeature != null ? attrFeature.FeatureClass.Caption : point.FeatureClass.Caption;
                pointFids.Add(fidAttr);
                listBox_Points.Items.Add(caption + " " + fidAttr);
            }
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            // Each selected index is looked up in pointFids; with SelectionMode.One there is at
            // most one.
            foreach (int index in listBox_Points.SelectedIndices)
            {
                SetSite(connection, pointFids[index], siteFid);
            }
            // The form closes with OK even when nothing was selected.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
