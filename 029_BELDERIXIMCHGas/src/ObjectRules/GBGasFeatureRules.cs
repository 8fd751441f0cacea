/*
 * Fills FID_PRESSUREZONE on gas attribute features with the GA_AD_PRESSUREZONE polygon that their
 * geometry touches, and only in 2D projects. Before insert, GB_GA_SetPressureZone_G_BI caches
 * inserted geometry features and their FID_ATTR links in two instance dictionaries.
 * GB_GA_SetPressureZone_A_BI then matches each inserted attribute feature to those cached
 * geometries, removes them from the cache and sets the zone before the row is written.
 * GB_GA_SetPressureZone_AI handles the after-insert case by querying with the attribute feature's
 * own FID and saving the zone with an update. Both attribute rules rely on GetJoinGeomWithZone,
 * which runs a spatial query and asks the user through WADialogShowSelector when several distinct
 * polygons are hit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL.Queries;
using Autodesk.Map.IM.Data.DAL.Queries.Support;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;
using System.Reflection;
using Autodesk.Map.IM.Graphic.U2D;
using Autodesk.Map.IM.Utilities.ApplicationEnvironment;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Graphic.U2D.PaintServers;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.API;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Gas.Properties;

namespace BELDERIX.IM.CH.Gas.ObjectRules
{
    public class GBGasFeatureRules : FeatureRulePlugIn
    {
        private enum DictDataEntries
        {
            GeomFeature,
            AttrFeature,
            PressureZone
        }

        /// <summary>
        /// The product name comes from the assembly's first AssemblyProduct attribute, which must
        /// exist because its Product is read directly. The product title is looked up by that name
        /// and is null when no product matches. Both go, with the module name resource, to
        /// ActivateLicenseV4, whose result is returned.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance()
                .ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        // active rules
        public enum FeatureRulesNames
        {
            GB_GA_SetPressureZone_AI,
            GB_GA_SetPressureZone_G_BI,
            GB_GA_SetPressureZone_A_BI
        }

        //Dictionary to cache the input features in BeforeInsertUpdate functions
        private Dictionary<long, string> GeomFeatureList = new Dictionary<long, string>();

        //Dictionary of the cached geometry FIDs to the attribute FID in their FID_ATTR
        private Dictionary<long, long> GeomAttrList = new Dictionary<long, long>();

        /// <summary>
        /// Sets no attribute itself and only records geometry features for
        /// GB_GA_SetPressureZone_A_BI. Both caches are cleared first, so later attribute inserts
        /// can only join geometry from the latest batch.
        /// </summary>
        [BeforeInsertUpdateFeatureRuleDef(155,
            nameof(FeatureRulesNames.GB_GA_SetPressureZone_G_BI),
            nameof(Resources.FCDescriptionSetPressureZoneGBI),
            RuleTriggerEvent.BeforeInsert, "3.00.01")]
        public void GB_GA_SetPressureZone_G_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            GeomFeatureList.Clear();
            GeomAttrList.Clear();

            foreach (var eventArg in eventArgs)
            {
                var feature = eventArg.Feature;

                if (!feature.GeometryRead)
                {
                    return;
                }

                GeomFeatureList.Add(feature.FID, feature.FeatureClass.Name);
                // Only a non-null FID_ATTR is recorded. A geometry that is absent from
                // GeomAttrList counts as unlinked and becomes the fallback for any attribute
                // feature that matches no geometry.
                if (feature.Attributes.TryGet("FID_ATTR", out var attribute) && !attribute.IsDBNull)
                {
                    GeomAttrList[feature.FID] = attribute.ValueLong;
                }
            }
        }

        /// <summary>
        /// Depends on the cache that GB_GA_SetPressureZone_G_BI filled; with an empty cache
        /// FID_PRESSUREZONE stays unchanged. The zone is set before the insert, so no separate
        /// update is needed.
        /// </summary>
        [BeforeInsertUpdateFeatureRuleDef(75,
            nameof(FeatureRulesNames.GB_GA_SetPressureZone_A_BI),
            nameof(Resources.FCDescriptionSetPressureZoneABI),
            RuleTriggerEvent.BeforeInsert, "3.00.01")]
        public void GB_GA_SetPressureZone_A_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            foreach (var eventArg in eventArgs)
            {
                var feature = eventArg.Feature;

                // Rebuilt per attribute feature from the cached geometry features that belong to
                // it (its own FID, or those whose FID_ATTR names it); where none does, the cached
                // FIDs whose FID_ATTR names no feature are joined.
                var key = GeomFeatureList.Keys.Where(fid => fid == feature.FID || GeomAttrList.TryGetValue(fid, out var attrFid) && attrFid == feature.FID).ToArray();
                // Example: with cached geometries 101 and 102 and GeomAttrList holding 101→500,
                // attribute feature 500 gets key [101]. Attribute feature 600 matches nothing and
                // falls back to [102], the only geometry without FID_ATTR.
                if (key.Length == 0)
                {
                    key = GeomFeatureList.Keys.Where(fid => !GeomAttrList.ContainsKey(fid)).ToArray();
                }

                var fctClassName = "";
                // Keeps the last joined entry's class name, so the joined FIDs are queried against
                // that one class.
                foreach (var dictEntry in GeomFeatureList)
                {
                    if (!key.Contains(dictEntry.Key))
                    {
                        continue;
                    }
                    fctClassName = dictEntry.Value;
                }
                // A joined geometry serves this feature only, so a later insert never joins it again.
                foreach (var fid in key)
                {
                    GeomFeatureList.Remove(fid);
                }

                // The attribute stays as it was when the key is empty, no class name was found,
                // the join finds no zone, or the user makes no choice.
                if (key.Length != 0 && fctClassName != "" &&
                    GetJoinGeomWithZone(eventArg, "GA_AD_PRESSUREZONE", fctClassName, key, true,
                        out var joinedfid))
                {
                    feature.Attributes["FID_PRESSUREZONE"].Value = joinedfid;
                }
            }
        }

        /// <summary>
        /// Looks the zone up by the inserted feature's own FID within its own class, so the spatial
        /// query uses the attribute feature's own geometry.
        /// </summary>
        [AfterInsertUpdateFeatureRuleDef(75,
            nameof(FeatureRulesNames.GB_GA_SetPressureZone_AI),
            nameof(Resources.FCDescriptionSetPressureZoneAI),
            RuleTriggerEvent.AfterInsert, "3.00.01")]
        public void GB_GA_SetPressureZone_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            //Funktion, die ausgelöst wird beim einfügen eines Attributfeatures
            foreach (var eventArg in eventArgs)
            {
                var feature = eventArg.Feature;

                // The skip only applies when the connection is an IUOW. A created GA_POINT counts
                // only if it is not marked deleted and its FID_ATTR converts to this feature's
                // FID.
                if (eventArg.Connection is IUOW uow && uow.Created.Any(x =>
                        x.State != DataState.Deleted && x.FeatureClass.Name == "GA_POINT" &&
                        Convert.ToInt64(x.Attributes["FID_ATTR"].Value) == feature.FID))
                {
                    // special case: inserting an attribute feature during the creation of utility features
                    continue;
                }
                
                var key = new[] {feature.FID};
                var fctClassName = feature.FeatureClass.Name;

                if (key.Length != 0 && fctClassName != "" &&
                    GetJoinGeomWithZone(eventArg, "GA_AD_PRESSUREZONE", fctClassName, key, true,
                        out var joinedfid))
                {
                    feature.Attributes["FID_PRESSUREZONE"].Value = joinedfid;
                    // The feature is already inserted at this point, so the new zone is written
                    // back through UpdateFeature.
                    eventArg.FeatureClass.UpdateFeature(ref feature);
                }
            }
        }

        /// <summary>
        /// Returns true with the polygon FID in zoneFid when the geomFid features hit exactly one
        /// distinct polygon of polyTabName, or when the user picks one. It returns false when the
        /// polygon class is missing, the project is not 2D, nothing is hit, or several distinct
        /// polygons are hit and showSelector is false or no choice is made. On false, zoneFid holds
        /// -1 or the first polygon found.
        /// </summary>
        private bool GetJoinGeomWithZone(IDataContainer container, string polyTabName, string geomTabName,
            long[] geomFid, bool showSelector, out long zoneFid)
        {
            zoneFid = -1;

            var fidList = new List<long>();

            var polyTab = Connection.FeatureClasses[polyTabName];
            var geomTab = Connection.FeatureClasses[geomTabName];

            if (polyTab == null)
                return false;

            //Nur bei 2d-Projekten ausführen
            if (Connection.DefaultDimension == 2)
            {
                // The geometry FIDs become an IN condition on the primary key of the geometry
                // class. Split returns a list of conditions, each is queried in turn, and all hits
                // are collected in fidList.
                List<Condition> conditions = Condition.In(new QField(geomTab.Attributes.PrimaryKey), geomFid)
                    .Split(Connection);

                foreach (var condition in conditions)
                {
                    // The two tables are joined only through AnyInteract on their geometries. Each
                    // interacting geometry–polygon pair therefore returns one row, and a polygon
                    // can appear several times.
                    var whereCondition =
                        condition & Condition.AnyInteract(new QField(polyTab.Attributes.Geometry),
                            new QField(geomTab.Attributes.Geometry));

                    var query = new Query().Select(new QField(polyTab.Attributes.PrimaryKey))
                        .From(new QTable(polyTab), new QTable(geomTab))
                        .Where(whereCondition);

                    //Wenn zwei unterschiedlich Geometrien an der gleichen Stelle liegen
                    foreach (var record in query.Execute(Connection))
                    {
                        fidList.Add(record.GetInt64(0).Value);
                    }
                }
            }
            else
            {
                return false;
            }

            // Example: hits [7] return 7, hits [7, 7] also return 7, and hits [7, 9] need the
            // user's choice.
            if (fidList.Count == 1)
            {
                //Nehme die einzige FID die gefunden wurde
                foreach (var fid in fidList)
                {
                    zoneFid = fid;
                }

                return true;
            }
            else if (fidList.Count > 1)
            {
                //Wenn alle Geometrie und Attributfeatures zum gleichen Polygon gehören, dann setze die FID
                bool SingleTouch = true;
                // zoneFid keeps the first hit, and SingleTouch turns false as soon as any later
                // FID differs from it.
                foreach (var fid in fidList)
                {
                    if (zoneFid == -1)
                    {
                        zoneFid = fid;
                    }
                    else if (zoneFid != fid)
                    {
                        SingleTouch = false;
                    }
                }

                //Sonst frage per Dialog nach welches Polygon genutzt werden soll
                if (SingleTouch)
                {
                    foreach (var fid in fidList)
                    {
                        zoneFid = fid;
                    }

                    return true;
                }
                else if (!SingleTouch && !showSelector)
                {
                    return false;
                }
                else if (!SingleTouch & showSelector)
                {
                    // Each polygon is listed once, labelled with its NAME_NUMBER. The ContainsKey
                    // check stops repeated hits from being added twice, and FIDs that no longer
                    // load are left out.
                    Dictionary<long, string> polygonOutput = new Dictionary<long, string>();

                    foreach (var fid in fidList)
                    {
                        if (polygonOutput.ContainsKey(fid))
                            continue;

                        var feature = polyTab.GetFeature(fid);
                        if (feature != null)
                            polygonOutput.Add(feature.FID, feature.Attributes["NAME_NUMBER"].ValueString);
                    }

                    var selectorWindow = new WADialogShowSelector();

                    var result = selectorWindow.Show(Resources.GBGasFeatureRulesPrintZoneSelection, Resources.GBGasFeatureRulesSeveralPrintZonesFoundMessage, polygonOutput);

                    if (result == DialogResult.OK)
                    {
                        // returnFID stays -1 when no entry matched the selected text, and that
                        // counts as no choice.
                        if (selectorWindow.returnFID != -1)
                        {
                            zoneFid = selectorWindow.returnFID;

                            return true;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A modal picker that lists each dictionary entry as "(ID: key) value" in a combo box with
        /// OK and Cancel, then maps the selected text back to its key. returnFID is -1 until a
        /// selection matches.
        /// </summary>
        private class WADialogShowSelector
        {
            private string _value;
            private long _returnFID = -1;

            public string Value
            {
                get { return _value; }
            }

            public long returnFID
            {
                get { return _returnFID; }
            }

            /// <summary>
            /// Builds the form in code, shows it modally and returns its DialogResult. OK is the
            /// accept button, so Enter confirms, and closing the window counts as Cancel.
            /// </summary>
            public DialogResult Show(string caption, string text, Dictionary<long, string> list)
            {
                var items = new string[list.Count];

                int i = 0;
                foreach (var item in list)
                {
                    items[i] = "(ID: " + item.Key.ToString() + ") " + item.Value.ToString();
                    i++;
                }

                Form form = new Form();
                Button buttonOk = new Button();
                Button buttonCancel = new Button();
                Label label = new Label();
                TextBox textbox = new TextBox();
                ComboBox comboBox = new ComboBox();

                label.Text = text;
                form.Text = caption;
                form.Size = new System.Drawing.Size(220, 100);
                form.FormBorderStyle = FormBorderStyle.FixedSingle;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.AcceptButton = buttonOk;
                label.AutoSize = true;
                label.Parent = form;
                comboBox.Parent = form;
                comboBox.Bounds = new System.Drawing.Rectangle(6, 20, 200, comboBox.Height);

                foreach (var item in items)
                {
                    comboBox.Items.Add(item);
                }

                // With an empty list, items[0] throws and the catch leaves the combo box with no
                // selection.
                try
                {
                    comboBox.SelectedItem = items[0].ToString();
                }
                catch
                {
                }

                buttonOk.Parent = form;
                buttonOk.Text = "OK";
                buttonOk.DialogResult = DialogResult.OK;
                buttonOk.Bounds = new System.Drawing.Rectangle(6, 45, buttonOk.Width, buttonOk.Height);
                buttonCancel.Parent = form;
                buttonCancel.Text = "Cancel";
                buttonCancel.DialogResult = DialogResult.Cancel;
                buttonCancel.Bounds = new System.Drawing.Rectangle(207 - buttonCancel.Width, 45,
                    buttonCancel.Width, buttonCancel.Height);

                form.ShowDialog();

                DialogResult tempDialogResult = form.DialogResult;

                _value = null;
                // The selection is matched by rebuilding the same label format used above, so both
                // places must build identical labels. If two entries render the same label, the
                // last one wins.
                foreach (var item in list)
                {
                    if (comboBox.SelectedItem.ToString() ==
                        "(ID: " + item.Key.ToString() + ") " + item.Value.ToString())
                    {
                        _value = item.Key.ToString();
                        _returnFID = item.Key;
                    }
                }

                form.Dispose();

                return tempDialogResult;
            }
        }
    }
}
