/*
 * Draws property area labels for the selected job into the AutoCAD drawing and keeps the renderer
 * settings they need. ReadUserSettings loads those settings from the document and falls back to
 * defaults. PropertyAreaLabels also falls back to defaults when nothing was loaded.
 * PropertyAreaLabels empties the label layer and builds up to five label styles through
 * mapAreaLabels. It then writes rounded area texts for the new and old property states and redraws
 * stored label texts of the property features through drawFeature. All drawing runs in one AutoCAD
 * transaction, and the job info and the new-area style object stay in fields for later calls.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Map.IM.Data;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Entities;
using BELDERIX.AC.API.Styles;
using BELDERIX.IM.API.Modules.DynamicLabels;
using BELDERIX.IM.CH.JobMapRenderer.Domain;
using BELDERIX.IM.CH.JobMapRenderer.Properties;
using BELDERIX.IM.CH.JobMapRenderer.Serialization;
using BELDERIX.IM.CH.LandCH.PropertiesInJob;
using System;
using System.Collections.Generic;
using System.Diagnostics;


using Autodesk.Map.IM.Forms;


using Autodesk.Map.IM.Exception;


namespace BELDERIX.IM.CH.JobMapRenderer.Controller
{
    public sealed partial class JobMapRendererManager
    {
        /// <summary>
        /// Renderer settings used by PropertyAreaLabels; null until ReadUserSettings or the first
        /// labelling run fills it.
        /// </summary>
        private JM_Renderer jmRenderer = null;
        // Job
        private JobInfo lmchJobInfo;

        /// <summary>
        /// Set by ReadUserSettings; while it is null, JMSettingsPath returns the not-found resource
        /// text instead of a path.
        /// </summary>
        private JobMapRendererObject jobMapRendereObject = null;

        public JM_Renderer JmRenderer
        {
            get
            {
                return jmRenderer;
            }

            set { jmRenderer = value; }
        }

        /// <summary>
        /// One style object shared by every run as the new-area style; it is reset with InitValues
        /// whenever new-area labels are written.
        /// </summary>
        private LabelStyle labelStyle = new LabelStyle();

        public string JMSettingsPath()
        {
            if (jobMapRendereObject == null) { return Resources.SettingsJMFilePathNotFound; }

            return jobMapRendereObject.JMSettingsPath;
        }


        #region Ribbon

        /// <summary>
        /// Loads the renderer settings for the given document. A fresh JobMapRendererObject is kept
        /// in the field so JMSettingsPath can report its path later. If loading throws, a message
        /// is written and the method returns, but finally still runs.
        /// </summary>
        public void ReadUserSettings(Autodesk.Map.IM.Forms.Document tbDocument)
        {

            try
            {
                jobMapRendereObject = new JobMapRendererObject();
                jmRenderer = jobMapRendereObject.JobMapRendererSettings(tbDocument);
            }
            catch (Exception)
            {
                string message = string.Format("{0}.", Resources.JobMapRenderer__Defaults_will_be_used);

                AcHelper.WriteMessageToCmdLine(message);
                return;
            }
            finally
            {
                // Runs after the try and after the catch's return alike, so a thrown exception and
                // a null result without an exception both end with default settings, never with
                // null.
                if (jmRenderer == null)
                {
                    // Defaults
                    jmRenderer = new JobMapRendererObject().JobMapRendererDefaults();
                }
            }
        }
        #endregion //Ribbon
        #region Labels

        #region PropertyAreaLabel


        /// <summary>
        /// Writes area and label texts for the selected job at the given label scale; jobs with an
        /// ID below 3 are left untouched. When the job info reports errors, the errors are written
        /// and nothing is drawn. Otherwise the counts of new, old and redrawn labels are appended
        /// to the processing message, and the elapsed time is written at the end.
        /// </summary>
        public void PropertyAreaLabels(double acLabelScale, Autodesk.Map.IM.Data.TBConnection tbConnection, BELDERIX.IM.API.Modules.DynamicLabels.DynamicLabelCommands dynamicLabelCommands)
        {
            if (tbConnection.Jobs.Selected.ID < 3) return;

            // Declared outside the try so finally can dispose it; it is still null on the early
            // returns taken before it is started, such as the job-info error path.
            Transaction tr = null;
            try
            {
                if (jmRenderer == null)
                {
                    // Defaults
                    jmRenderer = new JobMapRendererObject().JobMapRendererDefaults();
                }

                AcHelper.WriteMessageToCmdLine(Resources.Processing + " LM_PropertyAreaLabels...");

                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();

                TimeSpan ts = TimeSpan.Zero;
                string elapsedTime = null;

                // The job info is built on the first call only and kept in the field for every
                // later call on this manager.
                if (this.lmchJobInfo == null)
                {
                    this.lmchJobInfo = new JobInfo(tbConnection, 0.5);
                }
                if (lmchJobInfo.HasErrors)
                {
                    AcHelper.WriteMessageToCmdLine(lmchJobInfo.Errors);
                    return;
                }


                tr = AcHelper.TM().StartTransaction();

                // Cleanup Layer

                string label_layer_name = jmRenderer.PropertyAreaLabels.LayerName;
                AcLayer alt_stand_labels_layer = new AcLayer(label_layer_name);


                // Only an existing layer is emptied, so labels from an earlier run are cleared
                // before new ones are drawn; the layer is then registered with the layer label
                // manager.
                if (alt_stand_labels_layer.Exists())
                {
                    AcLayers.Empty(alt_stand_labels_layer.GetObjectId());
                }

                AddAcadLayerAloneToLayerManager(label_layer_name);

                // MText formatting code for "m" followed by a superscript two, appended after
                // every area value.
                string m_squere = @"m{\U+00B2}";


                #region Formatierungen


                // Aliases the labelStyle field rather than copying it, so the settings applied
                // here remain on the field after the call.
                LabelStyle new_label_style = labelStyle;

                // The other four styles are created only when their output is switched on and stay
                // null otherwise.
                LabelStyle old_label_style = null;
                LabelStyle new_multi_label_style = null;
                LabelStyle old_multi_label_style = null;
                LabelStyle modified_multi_label_style = null;

                bool write_new_area = false;
                bool write_old_area = false;
                bool write_new_multi_label = false;
                bool write_old_multi_label = false;
                bool write_modified_texts = false;


                #region New Label

                if (jmRenderer.PropertyAreaLabels.NewArea.WriteArea)
                {
                    write_new_area = true;
                    BELDERIX.IM.CH.JobMapRenderer.Serialization.JM_TextProperties jm_text_properties = jmRenderer.PropertyAreaLabels.NewArea.JM_TextProperties;

                    // Clears values left on the shared style by a previous run before the new
                    // settings are mapped onto it.
                    new_label_style.InitValues();

                    new_label_style.LayerName = jmRenderer.PropertyAreaLabels.LayerName;
                    new_label_style.LayerColor = AcHelper.FromColorIndex(jmRenderer.PropertyAreaLabels.LayerColorIndex);

                    mapAreaLabels(ref new_label_style, ref jm_text_properties, acLabelScale);

                    new_label_style.SetLayerAndTextStyle();
                }

                #endregion //New Label
                #region Old Label

                if (jmRenderer.PropertyAreaLabels.OldArea.WriteArea)
                {
                    write_old_area = true;
                    old_label_style = new LabelStyle();
                    BELDERIX.IM.CH.JobMapRenderer.Serialization.JM_TextProperties jm_text_properties = jmRenderer.PropertyAreaLabels.OldArea.JM_TextProperties;

                    old_label_style.LayerName = label_layer_name;
                    old_label_style.LayerColor = AcHelper.FromColorIndex(jmRenderer.PropertyAreaLabels.LayerColorIndex);

                    mapAreaLabels(ref old_label_style, ref jm_text_properties, acLabelScale);

                    old_label_style.SetLayerAndTextStyle();
                }

                #endregion //Old Label
                #region New MultiLabel

                if (jmRenderer.PropertyAreaLabels.NewLabel.WriteLabel)
                {
                    write_new_multi_label = true;
                    new_multi_label_style = new LabelStyle();
                    BELDERIX.IM.CH.JobMapRenderer.Serialization.JM_TextProperties jm_text_properties = jmRenderer.PropertyAreaLabels.NewLabel.JM_TextProperties;

                    new_multi_label_style.LayerName = label_layer_name;
                    new_multi_label_style.LayerColor = AcHelper.FromColorIndex(jmRenderer.PropertyAreaLabels.LayerColorIndex);

                    mapAreaLabels(ref new_multi_label_style, ref jm_text_properties, acLabelScale);

                    new_multi_label_style.SetLayerAndTextStyle();
                }

                #endregion //New MultiLabel
                #region Old MultiLabel

                if (jmRenderer.PropertyAreaLabels.OldLabel.WriteLabel)
                {
                    write_old_multi_label = true;
                    old_multi_label_style = new LabelStyle();
                    BELDERIX.IM.CH.JobMapRenderer.Serialization.JM_TextProperties jm_text_properties = jmRenderer.PropertyAreaLabels.OldLabel.JM_TextProperties;

                    old_multi_label_style.LayerName = label_layer_name;
                    old_multi_label_style.LayerColor = AcHelper.FromColorIndex(jmRenderer.PropertyAreaLabels.LayerColorIndex);

                    mapAreaLabels(ref old_multi_label_style, ref jm_text_properties, acLabelScale);

                    old_multi_label_style.SetLayerAndTextStyle();
                }

                #endregion //Old MultiLabel
                #region Modified MultiLabel

                if (jmRenderer.PropertyAreaLabels.ModifiedLabel.WriteLabel)
                {
                    write_modified_texts = true;
                    modified_multi_label_style = new LabelStyle();
                    BELDERIX.IM.CH.JobMapRenderer.Serialization.JM_TextProperties jm_text_properties = jmRenderer.PropertyAreaLabels.ModifiedLabel.JM_TextProperties;
                    // Without own text properties the modified labels reuse the new-label style;
                    // when new labels are switched off, the new-label text properties are mapped.
                    if (jm_text_properties == null && new_multi_label_style == null) jm_text_properties = jmRenderer.PropertyAreaLabels.NewLabel.JM_TextProperties;
                    if (jm_text_properties != null)
                    {
                        modified_multi_label_style.LayerName = label_layer_name;
                        modified_multi_label_style.LayerColor = AcHelper.FromColorIndex(jmRenderer.PropertyAreaLabels.LayerColorIndex);

                        mapAreaLabels(ref modified_multi_label_style, ref jm_text_properties, acLabelScale);

                        modified_multi_label_style.SetLayerAndTextStyle();
                    }
                    else
                    {
                        // Reached when no text properties are available even after the fallback
                        // above; the new-label style object is then used as it is for modified
                        // features.
                        modified_multi_label_style = new_multi_label_style;
                    }
                }


                #endregion //Modified MultiLabel

                #endregion //Formatierungen

                // With every output switched off, the transaction is committed without drawing and
                // the method returns; the layer emptying above has already been requested.
                if (!write_new_area && !write_old_area && !write_new_multi_label && !write_old_multi_label && !write_modified_texts)
                {
                    tr.Commit();
                    return;
                }

                string write_text = null;

                #region Read Layer Step 1

                int new_count = 0;
                if (write_new_area)
                {
                    int areaint = 0;
                    foreach (JobProperty current in lmchJobInfo.NewState.Values)
                    {
                        // Math.Round uses banker's rounding by default: 12.5 becomes 12 and 13.5
                        // becomes 14. An area of 0.4 rounds to 0 and gets no label.
                        areaint = (int)Math.Round(current.AreaNew);
                        if (areaint > 0)
                        {
                            Autodesk.Map.IM.Graphic.Point oPoint = current.Geometry;
                            Autodesk.AutoCAD.Geometry.Point3d label_position = new Autodesk.AutoCAD.Geometry.Point3d(oPoint.X, oPoint.Y, 0);


                            // A geometry lying exactly at 0,0 is treated as having no position; it
                            // is skipped and not counted.
                            if (label_position != Point3d.Origin)
                            {
                                // For example, an area of 245.6 gives the text "246 m{\U+00B2}",
                                // which displays as 246 m².
                                write_text = string.Format("{0} {1}", areaint, m_squere);
                                new_label_style.DrawLabel(write_text, label_position, 0, tr);
                                new_count += 1;
                            }
                        }
                    }
                }

                int old_count = 0;
                if (write_old_area)
                {
                    int areaint = 0;
                    foreach (JobProperty current in lmchJobInfo.OldState.Values)
                    {
                        // Old states use AreaOld with the same rounding and origin rules as the
                        // new states.
                        areaint = (int)Math.Round(current.AreaOld);
                        if (areaint > 0)
                        {
                            Autodesk.Map.IM.Graphic.Point oPoint = current.Geometry;
                            Autodesk.AutoCAD.Geometry.Point3d label_position = new Autodesk.AutoCAD.Geometry.Point3d(oPoint.X, oPoint.Y, 0);

                            if (label_position != Point3d.Origin)
                            {
                                write_text = string.Format("{0} {1}", areaint, m_squere);
                                old_label_style.DrawLabel(write_text, label_position, 0, tr);
                                old_count += 1;
                            }
                        }
                    }
                }
                int modi_count = 0;
                // The current ShowDeletedRows value is saved and forced to true so features
                // removed in the job can still be loaded; finally restores it even when drawing
                // fails.
                bool old_multi = tbConnection.Jobs.ShowDeletedRows;
                try
                {
                    tbConnection.Jobs.ShowDeletedRows = true;
                    // If the feature class is not found, no multi-labels are drawn, but the three
                    // counts are still reported.
                    FeatureClass fc = tbConnection.FeatureClasses["LM_OW_PROPERTY"];
                    if (fc != null)
                    {
                        List<long> delete_fids = new List<long>();
                        List<long> insert_fids = new List<long>();
                        List<long> modify_fids = new List<long>();

                        foreach (JobProperty current in lmchJobInfo.NewState.Values)
                        {
                            insert_fids.Add(current.FidProperty);
                        }
                        foreach (JobProperty current in lmchJobInfo.OldState.Values)
                        {
                            delete_fids.Add(current.FidProperty);
                        }

                        // Fids present in both states are moved to modify_fids. Example: new
                        // {1,2,3} and old {2,4} give modify {2}, insert {1,3} and delete {4}.
                        // Remove drops only the first occurrence of a fid.
                        foreach (long f1 in insert_fids)
                        {
                            foreach (long f2 in delete_fids)
                            {
                                if (f1 == f2)
                                {
                                    modify_fids.Add(f1);
                                    break;
                                }
                            }
                        }
                        foreach (long current in modify_fids)
                        {
                            insert_fids.Remove(current);
                            delete_fids.Remove(current);
                        }

                        // All three passes add to the same modi_count, which counts the features
                        // for which drawFeature found a label text.
                        if (write_new_multi_label)
                        {
                            foreach (long current in insert_fids)
                            {
                                if (drawFeature(fc, current, new_multi_label_style, tr, "newState")) modi_count += 1;
                            }
                        }
                        if (write_old_multi_label)
                        {
                            foreach (long current in delete_fids)
                            {
                                if (drawFeature(fc, current, old_multi_label_style, tr, "oldState")) modi_count += 1;
                            }
                        }
                        if (write_modified_texts)
                        {
                            foreach (long current in modify_fids)
                            {
                                if (drawFeature(fc, current, modified_multi_label_style, tr, "modified")) modi_count += 1;
                            }
                        }
                    }

                    AcHelper.AppendMessageToCmdLine(string.Format(" [{0}, {1}, {2}]", new_count, old_count, modi_count));
                }
                catch (Exception exc)
                {
                    // Errors in the multi-label section are only reported here; the method goes on
                    // and still commits whatever was drawn before them.
                    AcHelper.ErrorToCmdLine(exc);
                }
                finally
                {
                    tbConnection.Jobs.ShowDeletedRows = old_multi;
                }

                #endregion //Read Layer Step 1

                tr.Commit();

                stopWatch.Stop();

                ts = stopWatch.Elapsed;
                // Dividing the milliseconds by 10 gives hundredths, so 1 s and 234 ms prints as
                // 00:00:01.23.
                elapsedTime = string.Format("{0:00}:{1:00}:{2:00}.{3:00}", ts.Hours, ts.Minutes,
                    ts.Seconds, ts.Milliseconds / 10);

                AcHelper.WriteMessage(string.Format("{0,30} : {1}", Resources.elapsed_Time, elapsedTime));
            }
            catch (IMException imEx)
            {
                AcHelper.ErrorToCmdLine(imEx);
            }
            catch (Exception exc)
            {
                AcHelper.ErrorToCmdLine(exc);
            }
            finally
            {
                // Disposing a transaction that was never committed discards its changes, so an
                // exception before Commit leaves none of this run's drawing behind.
                if (tr != null) tr.Dispose();
            }
        }
        /// <summary>
        /// Opens the feature by fid and handles the first of its label children that carries a
        /// LABEL_TEXT attribute. deleteMTextAtPosition is called with that text and position, then
        /// the text is drawn in the given style. Returns true as soon as such a child is found,
        /// even when its position is 0,0 and nothing is drawn. Returns false when no child carries
        /// the attribute.
        /// </summary>
        private bool drawFeature
            (Autodesk.Map.IM.Data.FeatureClass fc, long fid, LabelStyle style, Autodesk.AutoCAD.DatabaseServices.Transaction tr, string state)
        {
            Autodesk.Map.IM.Data.Feature feature = new Autodesk.Map.IM.Data.Feature(fc, fid);
            if (feature != null)
            {
                foreach (Autodesk.Map.IM.Data.Feature currentLabel in feature.LabelChildFeatures)
                {
                    Autodesk.Map.IM.Data.Attribute attr = currentLabel.Attributes.Get("LABEL_TEXT");
                    if (attr != null)
                    {
                        string label_text = attr.ValueString;
                        Autodesk.Map.IM.Graphic.Point oPoint = currentLabel.Geometry as Autodesk.Map.IM.Graphic.Point;

                        Autodesk.AutoCAD.Geometry.Point3d label_position = new Autodesk.AutoCAD.Geometry.Point3d(oPoint.X, oPoint.Y, 0);
                        if (label_position != Point3d.Origin)
                        {
                            deleteMTextAtPosition(label_text, label_position);

                            style.DrawLabel(label_text, label_position, 0, tr);
                        }
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Copies the serialized text properties onto the style. Colour indices for the text, the
        /// frame and the circumscribed shapes are converted with FromColorIndex, while the three
        /// line colour indices are passed on as raw indices. The height is scaled through SetHeight
        /// with acLabelScale.
        /// </summary>
        private void mapAreaLabels
            (ref LabelStyle style, ref BELDERIX.IM.CH.JobMapRenderer.Serialization.JM_TextProperties tp, double acLabelScale)
        {
            style.TextStyleName = tp.StyleName;
            style.FontName = tp.FontName;
            style.Bold = tp.Bold;
            style.Italic = tp.Italic;
            style.AttachmentPoint = LabelStyle.MapAttachmentPoint(tp.AttachmentPoint);
            style.Color = AcHelper.FromColorIndex(tp.ColorIndex);
            style.SetHeight(tp.Height, acLabelScale);
            style.Overline = tp.JM_Overline.DrawLine;
            style.Midline = tp.JM_Midline.DrawLine;
            style.Underline = tp.JM_Underline.DrawLine;
            style.OverLineColorIndex = tp.JM_Overline.ColorIndex;
            style.MidLineColorIndex = tp.JM_Midline.ColorIndex;
            style.UnderLineColorIndex = tp.JM_Underline.ColorIndex;
            style.FrameLineColorUsed = tp.JM_Frame.FrameLineColorUsed;
            style.FrameLineColor = AcHelper.FromColorIndex(tp.JM_Frame.ColorIndex);
            style.FrameFillColorUsed = tp.JM_Frame.FrameFillColorUsed;
            style.FrameFillColor = AcHelper.FromColorIndex(tp.JM_Frame.FrameFillColorIndex);
            style.CircumscribedCircleUsed = tp.JM_Frame.CircumscribedCircleUsed;
            style.CircumscribedEllipseUsed = tp.JM_Frame.CircumscribedEllipseUsed;
            style.CircumscribedColor = AcHelper.FromColorIndex(tp.JM_Frame.CircumscribedColorIndex);
        }
        /// <summary>
        /// Registers the layer only when a LayerLabelManager instance exists; otherwise the call
        /// does nothing.
        /// </summary>
        private void AddAcadLayerAloneToLayerManager(string layerName)
        {
            if (LayerLabelManager.Instance != null) LayerLabelManager.Instance.AddAcadLayersAlone(layerName);
        }

        #endregion //PropertyAreaLabel

        #endregion //Labels
    }
}
