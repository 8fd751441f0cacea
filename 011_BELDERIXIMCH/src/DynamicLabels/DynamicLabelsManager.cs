/*
 * Draws text labels for the visible map layers into the drawing at a given view scale.
 * RenderLabels opens one transaction and passes each visible MapGuide layer to RenderMgLayer.
 * RenderMgLayer matches the layer by name to display model layers, picks the scale range that
 * contains the scale, and runs one filtered feature query per composite rule. ProcessMgLayer turns
 * each returned point feature into a label through the shared labelStyleMap, and a set of feature
 * ids keeps a feature matched by several rules from being labelled twice. Text style comes from
 * FillParamsFromSymbolInstance, and a plug-in class starts the ribbon command on init and removes
 * it on unload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.Map.Platform;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Display.DisplayModelManagement;
using Autodesk.Map.IM.Display.DisplayModelManagement.Schema;
using Autodesk.Map.IM.Display.GraphicsGeneration;
using Autodesk.Map.IM.Forms;

using OSGeo.MapGuide;

using Transaction = Autodesk.AutoCAD.DatabaseServices.Transaction;

using BELDERIX.IM.CH.AcadUtil;
using BELDERIX.IM.CH.AcFdoUtil;
using BELDERIX.IM.CH.AcRibbons;


namespace BELDERIX.IM.CH.DynamicLabels
{

    /// <summary>
    /// Holds one LabelStyleMap for all layers and features it processes. Every call to SetStyle,
    /// SetStyleAlignment or the colour setters changes the state that later DrawLabel calls see.
    /// </summary>
    public class DynamicLabelsManager
    {

        /// <summary>
        /// Created once per manager and reused, so a setting that one feature does not overwrite is
        /// still in effect for the next DrawLabel call.
        /// </summary>
        LabelStyleMap labelStyleMap = new LabelStyleMap();  


        /// <summary>
        /// acLabelScale is the view scale that is tested against each display model scale range.
        /// All labels of the run are drawn inside one transaction, which is committed only if
        /// nothing throws out of the try block. RenderMgLayer catches its own errors, so a failing
        /// layer is reported without aborting the labels of other layers.
        /// </summary>
        public void RenderLabels(double acLabelScale)
        {
        

            // The same singleton is used by RenderMgLayer to register hidden MapGuide layers and
            // target layer names, so the calls made here and there act on shared state.
            LayerLabelManager layerLabelManager = LayerLabelManager.Instance;

            

            // The scale is appended to the same command-line message, followed by a separate
            // processing message.
            Ac.WriteMessageToCmdLine(Properties.Resources.Processing_Scale_1_to);
            Ac.AppendMessageToCmdLine(acLabelScale.ToString());
            Ac.WriteMessageToCmdLine(Properties.Resources.Processing_DynamicLabels);


            // The transaction is started outside the try block, so the finally block can dispose
            // it whether the run commits or aborts.
            Transaction transaction = Ac.TM().StartTransaction();

            // The stopwatch covers the whole run, and the finally block reports its time even when
            // the run fails.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();


            try
            {

                // These layer-manager calls run once, before the layer loop, in this order:
                // EmptyAcadLayers, HandleLayersSwitched, then TurnOnOffAcadLayers(true).
                layerLabelManager.EmptyAcadLayers();

                // A missing display model throws here, and the catch below then aborts the
                // transaction before any label is drawn.
                IDisplayModel displayModel = Autodesk.Map.IM.Forms.Application.Active.Services.GetService<IGraphicsGenerator>().DisplayModel;
                if (displayModel == null)
                {
                    throw new System.ApplicationException(Properties.Resources.display_model_does_not_exists);
                }

                // Only the first map of the display model is used, and its layers are matched by
                // name inside RenderMgLayer.
                IDisplayModelMap dmMap = displayModel.Maps[0];
                double units = ((DisplayModelMapType)displayModel.Maps[0].Definition).Units;

                layerLabelManager.HandleLayersSwitched();


                layerLabelManager.TurnOnOffAcadLayers(true);
                MgLayerCollection layers;

                // Only layers that are visible at this moment are rendered. RenderMgLayer hides a
                // layer after it labels it, so visibility changes while the loop runs.
                layers = AcMapMap.GetCurrentMap().GetLayers();
                OSGeo.MapGuide.MgLayerBase mgLayer = null;
                for (int i = 0; i < layers.Count; i++)
                {
                    mgLayer = layers.ElementAt(i);
                    if (mgLayer.Visible == true)
                    {
                        RenderMgLayer(mgLayer, acLabelScale, dmMap, transaction);
                    }
                }

                // The commit is reached only after every visible layer has been handled.
                transaction.Commit();

            }
            catch (System.Exception err)
            {
                // The error text holds the method name, message and stack trace. Abort then throws
                // away every label drawn so far in this run.
                Ac.WriteMessage(String.Format("Method failed:{0} \r\n{1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(), err.Message, err.StackTrace));
                transaction.Abort();

            }
            finally
            {
                // Disposal runs after either Commit or Abort.
                transaction.Dispose();
                stopWatch.Stop();
                TimeSpan ts = stopWatch.Elapsed;
                // Milliseconds divided by 10 gives hundredths of a second. For example, 1 min
                // 5.437 s is shown as "00:01:05.43".
                string elapsedTime = String.Format("{0:00}:{1:00}:{2:00}.{3:00}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                Ac.WriteMessage(String.Format("{0,30} : {1}", Properties.Resources.elapsed_Time, elapsedTime));
            }

        }

        /// <summary>
        /// Labels one MapGuide layer. Layers whose feature class lacks HORIZONTAL_ALIGNMENT or
        /// VERTICAL_ALIGNMENT are skipped without a message. Errors are caught and reported here,
        /// so the caller's loop carries on with the next layer.
        /// </summary>
        private void RenderMgLayer(OSGeo.MapGuide.MgLayerBase mgLayer, double mapViewScale, IDisplayModelMap dmMap, Transaction transaction)
        {

            string geomPropertyName = string.Empty;
            string filterString = string.Empty;

            LayerLabelManager layerLabelManager = LayerLabelManager.Instance;


            OSGeo.MapGuide.MgPropertyDefinitionCollection propDefs;
            try
            {
                propDefs = mgLayer.GetClassDefinition().GetProperties();
                geomPropertyName = mgLayer.GetClassDefinition().DefaultGeometryPropertyName;
                // Both alignment properties must exist, because ProcessMgLayer reads them from
                // every feature it labels.
                if (propDefs.Contains("HORIZONTAL_ALIGNMENT") == false) return;
                if (propDefs.Contains("VERTICAL_ALIGNMENT") == false) return;

                // calcLayerName is used only in the progress message. With a colon, everything up
                // to and including the first colon is removed, so "S:ROAD" becomes "ROAD". Without
                // a colon, the text from one character before "CalcProp" is cut, so
                // "ROAD_CalcProp" becomes "ROAD". If "CalcProp" is absent, Remove gets index -2
                // and throws, and the System.Exception handler below reports it.
                string calcLayerName = null;
                int idxColon = mgLayer.FeatureClassName.IndexOf(":");
                if (idxColon == -1)
                {
                    calcLayerName = mgLayer.FeatureClassName.Remove(mgLayer.FeatureClassName.IndexOf("CalcProp") - 1);
                }
                else
                {
                    calcLayerName = mgLayer.FeatureClassName.Remove(0, idxColon + 1);
                }

                // Several display model layers can refer to the same map layer name, and each one
                // is processed in turn.
                List<IDisplayModelMapLayer> dmLayers = new List<IDisplayModelMapLayer>();
                foreach (IDisplayModelMapLayer dmLayer in dmMap.Layers)
                {
                    if (dmLayer.DisplayModelMapLayerType.MapLayer.Name == mgLayer.Name)
                    {
                        dmLayers.Add(dmLayer);
                    }
                }

                // A layer with no matching display model layer is reported and skipped.
                if (dmLayers.Count == 0)
                {
                    Ac.WriteMessage(String.Format("{0} [{1}] [{2}]", Properties.Resources.No_DisplayModelLayer_found_for_MgLayer, mgLayer.Name, mgLayer.FeatureClassName));
                    return;
                }

                foreach (IDisplayModelMapLayer dmLayer in dmLayers)
                {

                    VectorScaleRangeType range;

                    // The result is null when no range contains the scale. That display model
                    // layer then draws nothing.
                    range = GetCurrentScaleRange(dmLayer.VectorLayerDefinition.VectorScaleRange, mapViewScale);
                    
                    if (range != null)
                    {
                        CompositeRule[] cRules = null;
                        // A single query options object is reused for all rules, and its filter is
                        // replaced before each query.
                        OSGeo.MapGuide.MgFeatureQueryOptions featureQueryOptions = new OSGeo.MapGuide.MgFeatureQueryOptions();
                        for (int i = 0; i < range.Items.Length; i++)
                        {
                            object item = range.Items[i];
                            if (item is CompositeTypeStyle)
                            {
                                // The set is created lazily and shared by all rules of one
                                // composite style. A feature labelled by an earlier rule is
                                // skipped by later rules of that style, so the first rule that
                                // labels it wins.
                                HashSet<long> elementsProcessed = null;
                                
                                cRules = ((CompositeTypeStyle)item).CompositeRule;
                                for (int j = 0; j < cRules.Length; j++)
                                {
                                    CompositeRule rule = cRules.ElementAt(j);
                                    // A non-empty filter is wrapped in parentheses. An empty
                                    // filter selects all features of the layer.
                                    if (!string.IsNullOrEmpty(rule.Filter))
                                    {
                                        filterString = string.Format("({0})", rule.Filter);
                                    }
                                    else
                                    {
                                        filterString = string.Empty;
                                    }
                                    featureQueryOptions.SetFilter(filterString);

                                    OSGeo.MapGuide.MgFeatureReader featureReader = null;

                                    // The first ReadNext positions the reader on the first row,
                                    // and ProcessMgLayer reads that row before it advances. If the
                                    // query throws an MgException, only this rule is skipped.
                                    try
                                    {
                                        featureReader = mgLayer.SelectFeatures(featureQueryOptions);
                                        featureReader.ReadNext();
                                    }
                                    catch (OSGeo.MapGuide.MgException mgErr)
                                    {
                                        string errDummy = mgErr.GetType().ToString();
                                        continue;
                                    }

                                    // The layer header line is written only when the first rule's
                                    // query succeeds. ProcessMgLayer later appends the label count
                                    // to it.
                                    if (j == 0)
                                        Ac.WriteMessage(string.Format("{0,30} : {1,30}", mgLayer.Name, calcLayerName));

                                    if (elementsProcessed == null)
                                    {
                                        elementsProcessed = new HashSet<long>();
                                    }

                              
                                    // The reader is handed over to ProcessMgLayer, which reads it
                                    // to the end and closes it after its loop.
                                    ProcessMgLayer(featureReader, propDefs, geomPropertyName, elementsProcessed, rule.CompositeSymbolization, mgLayer, mapViewScale, transaction);
                                    // After the first rule of each composite style, the MapGuide
                                    // layer is hidden while the document is locked and then
                                    // registered with the layer manager. With several styles or
                                    // matching display model layers, this block can run more than
                                    // once for the same layer.
                                    if (j == 0)
                                    {
                                        DocumentLock docLock = Ac.Doc().LockDocument();
                                        using (docLock)
                                        {
                                            mgLayer.Visible = false;
                                            layerLabelManager.AddSwitchedMgLayer(mgLayer);
                                        }


                                        layerLabelManager.AddAcadLayer(mgLayer.Name);

                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (OSGeo.MapGuide.MgApplicationException e)
            {
                // The MgApplicationException handler comes before the MgException handler so the
                // more specific type is caught first. filterString still holds the filter of the
                // rule that was running when the error occurred.
                Ac.WriteMessage(string.Format("{0}: {1} [{2}]", Properties.Resources.Layer_not_proceeded, mgLayer.Name, mgLayer.GetFeatureClassName()));
                string msgDummy = e.GetType().ToString();
                if (filterString != null) Ac.WriteMessage(filterString);
            }


            catch (OSGeo.MapGuide.MgException MgErr)
            {
                Ac.WriteMessage(string.Format("{0}: {1} [{2}]", Properties.Resources.Layer_not_proceeded, mgLayer.Name, mgLayer.GetFeatureClassName()));
                string msgDummy = MgErr.GetType().ToString();
                if (filterString != null) Ac.WriteMessage(filterString);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception AcadErr)
            {
                // Reports AutoCAD runtime errors with the method name and stack trace.
                Ac.WriteMessage(string.Format("Method failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(), AcadErr.Message, AcadErr.StackTrace));
            }
            catch (System.Exception Err)
            {
                // Catches all other errors, such as a failing name cut, a non-numeric FID or a
                // geometry that is not a point.
                Ac.WriteMessage(string.Format("{0} \r\n{1}", Err.Message, Err.StackTrace));
            }


        }

        /// <summary>
        /// Expects the reader to be already positioned on a row. Each pass reads the current row
        /// and then advances, and every skip path either advances or breaks. Nothing is drawn when
        /// the symbolization has no text graphic.
        /// </summary>
        private void ProcessMgLayer(OSGeo.MapGuide.MgFeatureReader featureReader, OSGeo.MapGuide.MgPropertyDefinitionCollection propDefs, string geomPropertyName, HashSet<long> elementsProcessed, CompositeSymbolization compositeSymbolization, OSGeo.MapGuide.MgLayerBase mgLayer, double mapViewScale, Transaction transaction)
        {


            OSGeo.MapGuide.MgByteReader geomByteReader = null;
            OSGeo.MapGuide.MgAgfReaderWriter agfReaderWriter = new OSGeo.MapGuide.MgAgfReaderWriter();


            // Counts the labels drawn for this rule and is reported at the end only if greater
            // than zero.
            int labelCounter = 0;

            DmParameters dmParams = new DmParameters();

            // Without a text graphic there is no style to draw with, so the rule is left out.
            if (FillParamsFromSymbolInstance(compositeSymbolization, dmParams) == false)
            {
                return;
            }

            // The layer style is set once per rule, before any feature. The per-feature settings
            // below then change it further.
            labelStyleMap.SetStyle(mgLayer.Name, dmParams, mapViewScale);

            string featureId = null;
            while (true)
            {

                // Rows with an empty FID, an FID of "0", or an FID already labelled by an earlier
                // rule are skipped. long.Parse throws on a non-numeric FID, and that ends the
                // whole layer in RenderMgLayer's handler.
                AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, "FID", out featureId);
                if (string.IsNullOrEmpty(featureId))
                {
                    if (!featureReader.ReadNext()) { break; }
                    else { continue; }
                }
                if (featureId.Equals("0"))
                {
                    if (!featureReader.ReadNext())
                    { break; }
                    else { continue; }
                }
                long fid = long.Parse(featureId);
                if (elementsProcessed.Contains(fid))
                {
                    if (!featureReader.ReadNext())
                    { break; }
                    else { continue; }
                }

                bool colorFromText = false;

                // The raw ORIENTATION value is passed to AcMath.convertGonToRadiant. Its result is
                // used as a radian angle in Math.Cos and Math.Sin below, and it stays 0 when the
                // property is missing or empty.
                double orientation = 0;

                string orientationValue = "0";
                if (AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, "ORIENTATION", out orientationValue)) 
                {
                    if (!string.IsNullOrEmpty(orientationValue))
                    {
                        orientation = AcMath.convertGonToRadiant(Convert.ToDouble(orientationValue));
                    }
                }




                string labelValue = "";
                // LABEL_TEXT4 is checked first because a CONTENT containing "LABEL_TEXT4" also
                // contains "LABEL_TEXT".
                string nameOfLabelField = dmParams.CONTENT.Contains("LABEL_TEXT4") ? "LABEL_TEXT4" : "LABEL_TEXT";
                AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, nameOfLabelField, out labelValue);

                // Features without label text are not added to elementsProcessed, so a later rule
                // of the same style may still label them.
                if (!string.IsNullOrEmpty(labelValue))
                {

                    // Both tests are substring matches on the CONTENT expression. Any occurrence
                    // of "PRE" or "SUF" in it adds the matching property value.
                    if (dmParams.CONTENT.Contains("PRE"))
                    {
                        string prefix = string.Empty;
                        AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, "PRE", out prefix);
                        labelValue = string.Format("{0}{1}", prefix, labelValue);
                    }
                    if (dmParams.CONTENT.Contains("SUF"))
                    {
                        string suffix = string.Empty;
                        AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, "SUF", out suffix);
                        labelValue = string.Format("{0}{1}", labelValue, suffix);
                    }

                    // Replaces the literal two-character sequence backslash-n with the MText
                    // paragraph code, so "A\nB" becomes "A\PB".
                    labelValue = labelValue.Replace("\\n", "\\P");

                    // A row without geometry is skipped without being counted or recorded.
                    geomByteReader = featureReader.GetGeometry(geomPropertyName);
                    if (geomByteReader == null)
                    {
                        if (!featureReader.ReadNext())
                        { break; }
                        else { continue; }
                    }

                    // The geometry is cast to a point, so only point features can be labelled. Any
                    // other geometry throws here, and that ends the layer. Z is set to 0.
                    MgCoordinate coordinate = ((OSGeo.MapGuide.MgPoint)agfReaderWriter.Read(geomByteReader)).GetCoordinate();
                    Point3d point3d = new Point3d(coordinate.X, coordinate.Y, 0);



                    string horAlignment = string.Empty;
                    AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, "HORIZONTAL_ALIGNMENT", out horAlignment);
                    string verAlignment = string.Empty;
                    AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, "VERTICAL_ALIGNMENT", out verAlignment);

                    // Alignment is set from each feature's own properties, so it replaces the
                    // value set for the previous feature.
                    labelStyleMap.SetStyleAlignment(horAlignment, verAlignment);

                    // Top and Bottom labels are shifted by a third of the text height. For
                    // example, with TextHeight 3 and orientation 0, Top moves the point to y - 1
                    // and Bottom to y + 1. With a rotation, the shift runs along a perpendicular
                    // of the text direction vector.
                    if (verAlignment == "Top" || verAlignment == "Bottom")
                    {
                        double off = labelStyleMap.TextHeight / 3.0;

                        Vector3d offVector;

                        
                        if (orientation == 0)
                        {
                            offVector = (Vector3d.YAxis * off);
                        }
                        else
                        {
                            offVector = new Vector3d(Math.Cos(orientation), Math.Sin(orientation), 0).GetPerpendicularVector() * off;

                        }

                        if (verAlignment == "Top")
                        {
                            point3d -= offVector;
                        }
                        else // "Bottom"
                        {
                            point3d += offVector;
                        }
                    }


                    // When colour lookup is on, the configured property is read and its value
                    // passed to SetColorLookup. Nothing is changed if the property cannot be read.
                    if (labelStyleMap.ColorLookup == true)
                    {
                        string valueOfLookupProperty = string.Empty;
                        if (AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, labelStyleMap.ColorLookupProperty, out valueOfLookupProperty))
                            labelStyleMap.SetColorLookup(valueOfLookupProperty);
                    }
                    
 

                    // TEXTCOLOR is also used as a property name. When the class has it, a numeric
                    // value is turned into uppercase hex, for example 16711680 becomes "FF0000".
                    // Non-numeric values leave the colour unchanged.
                    if (propDefs.Contains(dmParams.TEXTCOLOR))
                    {
                        string valueOfColorProperty = string.Empty;
                        if (AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, dmParams.TEXTCOLOR, out valueOfColorProperty))
                        {
                            long lngCompoundTextColor = 0;
                            if (long.TryParse(valueOfColorProperty, out lngCompoundTextColor))
                            {
                                string hexStyle = lngCompoundTextColor.ToString("X");
                                labelStyleMap.SetColorCompound(hexStyle);
                            }

                        }
                    }


                    // The label is drawn inside the caller's transaction, so an abort in
                    // RenderLabels removes it.
                    labelStyleMap.DrawLabel(labelValue, point3d, orientation, transaction);




                    // The FID is recorded only after a label is drawn, which makes later rules
                    // skip this feature.
                    labelCounter++;
                    elementsProcessed.Add(fid);


                    if (colorFromText == true)
                    {
                        labelStyleMap.SetColor(dmParams.TEXTCOLOR);
                        labelStyleMap.SetDefaultLineValues();
                    }
                }
            
                // Advances to the next row and stops when the reader is exhausted.
                if (!featureReader.ReadNext())
                { break; }
            }
            // The count is appended to the header line that RenderMgLayer wrote for the first
            // rule.
            featureReader.Close();
            if (labelCounter > 0)
            {
                Ac.AppendMessage(String.Format(" [{0}]", labelCounter));
            }
        }

        /// <summary>
        /// Returns the first range that contains the scale, so the array order decides which range
        /// wins when ranges overlap. Returns null when none match.
        /// </summary>
        private VectorScaleRangeType GetCurrentScaleRange(VectorScaleRangeType[] vectorScaleRange, double mapViewScale)
        {
            return vectorScaleRange.FirstOrDefault(range => IsInRange(range, (double)mapViewScale));
        }
        /// <summary>
        /// A missing minimum becomes 0 and a missing maximum becomes double.MaxValue. For example,
        /// a range with no MinScale and MaxScale 5000 matches a scale of 1000. A range whose
        /// minimum and maximum are both 0 matches every scale.
        /// </summary>
        private bool IsInRange(VectorScaleRangeType vectorScaleRangeType, double mapViewScale)
        {
            double minScale = AcMath.CreateValidDouble(vectorScaleRangeType.MinScale, 0);

            double maxScale = AcMath.CreateValidDouble(vectorScaleRangeType.MaxScale, double.MaxValue);

            return (AcMath.IsInRange(mapViewScale, minScale, maxScale) || (minScale == 0 && maxScale == 0));
        }


        //foreach compoundSymbolization there must be one simpleSymbolInhalt with a DrawText
        bool FillParamsFromSymbolInstance(CompositeSymbolization compositeSymbolization, DmParameters dmParams)
        {
            // The result is true if a symbol instance has a text graphic; the loop stops at the
            // first such instance.
            bool retVal = false;

            // Resets the parameters first, so nothing from an earlier rule remains. Any value not
            // filled below keeps its default.
            dmParams.DefaultValues();


            // Each instance's Item is cast to SimpleSymbolDefinition. Any other kind of item
            // throws, and RenderMgLayer's handler reports it.
            foreach (SymbolInstance symbolInstance in compositeSymbolization.SymbolInstance)
            {
                SimpleSymbolDefinition symbolDefinition = (SimpleSymbolDefinition)symbolInstance.Item;
                foreach (GraphicBase gb in symbolDefinition.Graphics)
                {
                    if (gb is Text)
                    {
                        retVal = true;
                        break;
                    }
                }

                // Instance overrides are applied first and definition defaults second. Each flag
                // lets only the first value fill a field. For example, an override FONTHEIGHT of
                // 2.5 beats a definition default of 1. Rotation, overline and justification have
                // no override branch, so they come only from definition defaults.
                if (retVal == true)
                {
                    bool fillContent = false;
                    bool fillFontName = false;
                    bool fillFontHeight = false;
                    bool fillBold = false;
                    bool fillItalic = false;
                    bool fillTextColor = false;
                    bool fillHorizontalAlignment = false;
                    bool fillVerticalAlignment = false;
                    bool fillRotation = false;
                    bool fillFrameFillColor = false;
                    bool fillFrameLineColor = false;
                    bool fillUnderlined = false;
                    bool fillOverlined = false;
                    bool fillJustification = false;

                    // fill params from overridefield in Instance 
                    foreach (Override ovrrd in symbolInstance.ParameterOverrides.Override)
                    {

                        if (fillContent == false && ovrrd.ParameterIdentifier == "CONTENT")
                        {
                            dmParams.CONTENT = ovrrd.ParameterValue;
                            fillContent = true;
                        }
                        else if (fillFontName == false && ovrrd.ParameterIdentifier == "FONTNAME")
                        {
                            dmParams.FONTNAME = ovrrd.ParameterValue;
                            fillFontName = true;
                        }
                        else if (fillFontHeight == false && ovrrd.ParameterIdentifier == "FONTHEIGHT")
                        {
                            // The font height expression is converted to a number, with 1 used
                            // when the result is not valid.
                            dmParams.FONTHEIGHT = AcFdoConvert.ConvertDoubleExpressionFDO(ovrrd.ParameterValue);
                            dmParams.FONTHEIGHT = AcMath.CreateValidDouble(dmParams.FONTHEIGHT, 1);
                            fillFontHeight = true;
                        }
                        else if (fillBold == false && ovrrd.ParameterIdentifier == "BOLD")
                        {
                            // Only "true", in any letter case, sets the flag. Any other text gives
                            // false.
                            dmParams.BOLD = false;
                            if (ovrrd.ParameterValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                            {
                                dmParams.BOLD = true;
                            }
                            fillBold = true;
                        }
                        else if (fillItalic == false && ovrrd.ParameterIdentifier == "ITALIC")
                        {
                            dmParams.ITALIC = false;
                            if (ovrrd.ParameterValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                            {
                                dmParams.ITALIC = true;
                            }
                            fillItalic = true;
                        }
                        else if (fillUnderlined == false && ovrrd.ParameterIdentifier == "UNDERLINED")
                        {
                            dmParams.UNDERLINED = false;
                            if (ovrrd.ParameterValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                            {
                                dmParams.UNDERLINED = true;
                            }
                            fillUnderlined = true;
                        }
                        else if (fillTextColor == false && ovrrd.ParameterIdentifier == "TEXTCOLOR")
                        {
                            dmParams.TEXTCOLOR = ovrrd.ParameterValue;
                            fillTextColor = true;
                        }
                        else if (fillHorizontalAlignment == false && ovrrd.ParameterIdentifier == "HORIZONTALALIGNMENT")
                        {
                            // An override whose value is the quoted property name is ignored, so
                            // the flag stays unset and the definition default can still fill the
                            // field. ProcessMgLayer reads the real alignment from each feature
                            // anyway.
                            if (ovrrd.ParameterValue != "\"HORIZONTAL_ALIGNMENT\"")
                            {
                                dmParams.HORIZONTALALIGNMENT = ovrrd.ParameterValue;
                                fillHorizontalAlignment = true;
                            }
                        }
                        else if (fillVerticalAlignment == false && ovrrd.ParameterIdentifier == "VERTICALALIGNMENT")
                        {
                            if (ovrrd.ParameterValue != "\"VERTICAL_ALIGNMENT\"")
                            {
                                dmParams.VERTICALALIGNMENT = ovrrd.ParameterValue;
                                fillVerticalAlignment = true;
                            }
                        }
                        else if (fillFrameFillColor == false && ovrrd.ParameterIdentifier == "FRAMEFILLCOLOR")
                        {
                            dmParams.FRAMEFILLCOLOR = ovrrd.ParameterValue;
                            fillFrameFillColor = true;
                        }
                        else if (fillFrameLineColor == false && ovrrd.ParameterIdentifier == "FRAMELINECOLOR")
                        {
                            dmParams.FRAMELINECOLOR = ovrrd.ParameterValue;
                            fillFrameLineColor = true;
                        }
                    }

                    // fill params from default values in definition 
                    foreach (Parameter param in symbolDefinition.ParameterDefinition.Parameter)
                    {
                        if (param.DataType == DataType.Content)
                        {
                            if (fillContent == false)
                            {
                                dmParams.CONTENT = param.DefaultValue;
                                fillContent = true;
                            }
                        }
                        else if (param.DataType == DataType.FontName)
                        {
                            if (fillFontName == false)
                            {
                                dmParams.FONTNAME = param.DefaultValue;
                                fillFontName = true;
                            }
                        }

                        //we have to convert all expressionDouble values
                        else if (param.DataType == DataType.FontHeight)
                        {
                            if (fillFontHeight == false)
                            {
                                dmParams.FONTHEIGHT = AcFdoConvert.ConvertDoubleExpressionFDO(param.DefaultValue);
                                dmParams.FONTHEIGHT = AcMath.CreateValidDouble(dmParams.FONTHEIGHT, 1);
                                fillFontHeight = true;
                            }
                        }

                        else if (param.DataType == DataType.Bold)
                        {
                            if (fillBold == false)
                            {
                                dmParams.BOLD = false;
                                if (param.DefaultValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                                {
                                    dmParams.BOLD = true;
                                }
                                fillBold = true;
                            }
                        }
                        else if (param.DataType == DataType.Italic)
                        {
                            if (fillItalic == false)
                            {
                                dmParams.ITALIC = false;
                                if (param.DefaultValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                                {
                                    dmParams.ITALIC = true;
                                }
                                fillItalic = true;
                            }
                        }
                        else if (param.DataType == DataType.Underlined)
                        {
                            if (fillUnderlined == false)
                            {
                                dmParams.UNDERLINED = false;
                                if (param.DefaultValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                                {
                                    dmParams.UNDERLINED = true;
                                }
                                fillUnderlined = true;
                            }
                        }
                        else if (param.DataType == DataType.Overlined)
                        {
                            if (fillOverlined == false)
                            {
                                dmParams.OVERLINED = false;
                                if (param.DefaultValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                                {
                                    dmParams.OVERLINED = true;
                                }
                                fillOverlined = true;
                            }
                        }
                        else if (param.DataType == DataType.Justification)
                        {
                            if (fillJustification == false)
                            {
                                dmParams.JUSTIFICATION = param.DefaultValue;
                                fillJustification = true;
                            }
                        }
                        else if (param.DataType == DataType.TextColor)
                        {
                            if (fillTextColor == false)
                            {
                                dmParams.TEXTCOLOR = param.DefaultValue;
                                fillTextColor = true;
                            }
                        }
                        else if (param.DataType == DataType.FrameLineColor)
                        {
                            if (fillFrameLineColor == false)
                            {
                                dmParams.FRAMELINECOLOR = param.DefaultValue;
                                fillFrameLineColor = true;
                            }
                        }
                        else if (param.DataType == DataType.FrameFillColor)
                        {
                            if (fillFrameFillColor == false)
                            {
                                dmParams.FRAMEFILLCOLOR = param.DefaultValue;
                                fillFrameFillColor = true;
                            }
                        }
                        else if (param.DataType == DataType.HorizontalAlignment)
                        {
                            if (fillHorizontalAlignment == false)
                            {
                                dmParams.HORIZONTALALIGNMENT = param.DefaultValue;
                                fillHorizontalAlignment = true;
                            }
                        }
                        else if (param.DataType == DataType.VerticalAlignment)
                        {
                            if (fillVerticalAlignment == false)
                            {
                                dmParams.VERTICALALIGNMENT = param.DefaultValue;
                                fillVerticalAlignment = true;
                            }
                        }
                        else if (param.DataType == DataType.Angle)
                        {
                            if (fillRotation == false)
                            {
                                // The rotation falls back to 0 when the converted expression is
                                // not a valid number.
                                dmParams.ROTATION = AcFdoConvert.ConvertDoubleExpressionFDO(param.DefaultValue);
                                dmParams.ROTATION = AcMath.CreateValidDouble(dmParams.ROTATION, 0);
                                fillRotation = true;
                            }
                        }
                    }

                }
                // Surrounding single quotes are stripped, so "'Arial'" becomes "Arial". This runs
                // for every instance examined, including ones without text.
                dmParams.FONTNAME = dmParams.FONTNAME.Trim(new char[] { '\'' });
                dmParams.HORIZONTALALIGNMENT = dmParams.HORIZONTALALIGNMENT.Trim(new char[] { '\'' });
                dmParams.VERTICALALIGNMENT = dmParams.VERTICALALIGNMENT.Trim(new char[] { '\'' });
                
                // Any size context other than MappingUnits is stored as DeviceUnits.
                if (symbolInstance.SizeContext == SizeContextType.MappingUnits)
                {
                    dmParams.sizeContext = SizeContextType.MappingUnits;
                }
                else
                {
                    dmParams.sizeContext = SizeContextType.DeviceUnits;
                }


                // only first symbolInstance with a text we need
                if (retVal == true)
                {
                    break;
                }
            }

            return retVal;
        }



    }



    /// <summary>
    /// Acts only when the running product is the Desktop edition.
    /// </summary>
    public class DynamicLabelPlugIn : ApplicationPlugIn
    {
        public override void OnInitComplete(object sender, EventArgs e)
        {

            if (ProductInfo.CurrentlyRunning != Autodesk.Map.IM.Config.Product.Desktop)
                return;

            try
            {
                // Starts the ribbon command once initialisation is complete. A
                // TypeInitializationException is dropped silently, and any other error is shown in
                // a message box.
                Ac.SendStringToExecute("AcRibbon_DynamicLabels");
            }
            catch (Exception err)
            {
                if (err.GetType().Name != "TypeInitializationException")
                {
                    string text = string.Format("Failed to load application {0}.\n", base.PlugIn.AssemblyName);
                    // Walks the inner exception chain, so the message box lists every nested
                    // message on its own line.
                    while (err != null)
                    {
                        text = text + err.Message + Environment.NewLine;
                        err = err.InnerException;
                    }
                    System.Windows.MessageBox.Show(text, base.PlugIn.Name, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }
        /// <summary>
        /// Removes the ribbon on unload, again only for the Desktop edition.
        /// </summary>
        public override void OnUnload(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning != Autodesk.Map.IM.Config.Product.Desktop)
                return;

            AcRibbonBasis.RemoveAcRibbon();
        }
    }

}
