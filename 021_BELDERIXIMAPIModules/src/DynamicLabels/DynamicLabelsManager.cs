/*
 * Draws MapGuide feature labels as AutoCAD text for the active display model at a given scale.
 * RenderLabels opens one transaction, walks the visible layers of the current map and hands each
 * one to RenderMgLayer. RenderMgLayer keeps only layers that have horizontal and vertical
 * alignment properties, matches them to display model layers by name, picks the scale range for
 * the view scale and queries features once per composite rule filter. ProcessMgLayer turns each
 * queried point feature into label text, a position, an alignment and colours, and draws it
 * through the shared labelStyleMap, whose style FillParamsFromSymbolInstance takes from the rule's
 * text symbol. A per-style set of feature ids stops a feature from being labelled by more than one
 * rule, and a layer whose first rule query succeeds is hidden and registered with
 * LayerLabelManager.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.Map.Platform;
using Autodesk.Map.IM.Display.DisplayModelManagement;
using Autodesk.Map.IM.Display.DisplayModelManagement.Schema;
using Autodesk.Map.IM.Forms;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Calculations;
using BELDERIX.IM.AC.API.Fdo;
using BELDERIX.IM.API.Modules.Properties;
using OSGeo.MapGuide;
using System.Diagnostics;
using System.Reflection;
using Application = Autodesk.Map.IM.Forms.Application;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

namespace BELDERIX.IM.API.Modules.DynamicLabels
{
    /// <summary>
    /// Dynamic labels manager
    /// </summary>
    public class DynamicLabelsManager
    {
        // Label manager

        /// <summary>
        /// The label style map
        /// </summary>
        private LabelStyleMap labelStyleMap = new LabelStyleMap();

        /// <summary>
        /// Renders the labels
        /// </summary>
        /// <param name="acLabelScale">The ac label scale</param>
        public void RenderLabels(double acLabelScale)
        {
            LayerLabelManager ALM = LayerLabelManager.Instance;
            AcHelper.WriteMessageToCmdLine($"{Resources.DynamicLabelsProcessingScale1To}");
            AcHelper.AppendMessageToCmdLine($"{acLabelScale}");
            AcHelper.WriteMessageToCmdLine($"{Resources.DynamicLabelsProcessingDynamicLabels}");

            // One transaction covers every layer. It is committed after the loop, aborted by the
            // catch, and disposed in finally in both cases.
            Autodesk.AutoCAD.DatabaseServices.Transaction tr = AcHelper.TM().StartTransaction();

            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
            stopWatch.Start();

            try
            {
                // The label manager is prepared before anything is drawn: its AutoCAD layers are
                // emptied, then HandleLayersSwitched and TurnOnOffAcadLayers(true) run before the
                // first layer is rendered.
                ALM.EmptyAcadLayers();
                IDisplayModel displayModel = Application.Active.Services.GetService<Autodesk.Map.IM.Display.GraphicsGeneration.IGraphicsGenerator>().DisplayModel;
                // A missing display model is raised as an exception so that the catch below logs
                // it and aborts the transaction, and no layer is processed.
                if (displayModel == null)
                {
                    throw new ApplicationException($"{Resources.DynamicLabelsDisplayModelDoesNotExists}");
                }
                // Only the first display model map is used. RenderMgLayer matches its layers to
                // map layers by name.
                IDisplayModelMap dmMap = displayModel.Maps[0];
                _ = ((DisplayModelMapType)displayModel.Maps[0].Definition).Units;
                ALM.HandleLayersSwitched();
                ALM.TurnOnOffAcadLayers(true);

                MgLayerCollection calcLayers = AcMapMap.GetCurrentMap().GetLayers();

                MgLayerBase layer = null;
                // Only visible layers are rendered. RenderMgLayer may set a layer invisible after
                // labelling it, which doesn't disturb this index-based loop because the collection
                // is read by position.
                for (int i = 0; i < calcLayers.Count; i++)
                {
                    layer = calcLayers.ElementAt(i);
                    if (layer.Visible)
                    {
                        RenderMgLayer(layer, acLabelScale, dmMap, tr);
                    }
                }
                // RenderMgLayer catches all of its own exceptions, so a failing layer doesn't
                // prevent the commit of labels already drawn for the other layers.
                tr.Commit();
            }
            catch (System.Exception ex)
            {
                AcHelper.WriteMessage($"Method failed:{MethodBase.GetCurrentMethod()} \r\n{ex.Message} \r\n{ex.StackTrace}");
                tr.Abort();
            }
            finally
            {
                tr.Dispose();
                stopWatch.Stop();
                TimeSpan ts = stopWatch.Elapsed;
                // Hundredths of a second come from integer division of the milliseconds. For
                // example, 1 min 2.345 s gives 345 / 10 = 34 and prints 00:01:02.34.
                string et = $"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                AcHelper.WriteMessage($"{Resources.DynamicLabelsElapsedTime,30} : {et}");
            }
        }

        /// <summary>
        /// Renders the mg layer
        /// </summary>
        /// <param name="mgLayer">The mg layer</param>
        /// <param name="mapViewScale">The map view scale</param>
        /// <param name="dmMap">The dm map</param>
        /// <param name="transaction">The transaction</param>
        private void RenderMgLayer(MgLayerBase mgLayer, double mapViewScale, IDisplayModelMap dmMap, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
        {
            // This is declared outside the try so that the MapGuide catch blocks can log the last
            // filter applied when a query fails.
            string mgFeatureFilter = string.Empty;
            LayerLabelManager ALM = LayerLabelManager.Instance;

            try
            {
                MgPropertyDefinitionCollection propDefs = mgLayer.GetClassDefinition().GetProperties();
                string geomPropertyName = mgLayer.GetClassDefinition().DefaultGeometryPropertyName;

                #region No labels
                // Layers that lack either alignment property are skipped without a message and
                // keep their visibility.
                if (!propDefs.Contains("HORIZONTAL_ALIGNMENT"))
                {
                    return;
                }

                if (!propDefs.Contains("VERTICAL_ALIGNMENT"))
                {
                    return;
                }
                #endregion

                string layerName = null;
                // The name is used only in the header message. "Schema:Roads" becomes "Roads" (the
                // text after the first colon). Without a colon, "Roads_CalcProp" is cut one
                // character before "CalcProp", giving "Roads". If "CalcProp" is absent, Remove
                // gets a negative index and the exception is logged by the last catch.
                int i = mgLayer.FeatureClassName.IndexOf(@":");
                if (i == -1)
                {
                    layerName = mgLayer.FeatureClassName.Remove(mgLayer.FeatureClassName.IndexOf("CalcProp") - 1);
                }
                else
                {
                    layerName = mgLayer.FeatureClassName.Remove(0, i + 1);
                }
                // A map layer can match several display model layers of the same name, and each
                // match is processed in turn.
                List<IDisplayModelMapLayer> dmLayers = new List<IDisplayModelMapLayer>();
                foreach (IDisplayModelMapLayer dmMapLayer in dmMap.Layers)
                {
                    if (((MapLayerCommonType)dmMapLayer.DisplayModelMapLayerType.MapLayer).Name == mgLayer.Name)
                        dmLayers.Add(dmMapLayer);
                }
                if (dmLayers.Count == 0)
                {
                    AcHelper.WriteMessage($"{Resources.DynamicLabelsNoDisplayModelLayerFoundForMgLayer} [{mgLayer.Name}] [{mgLayer.FeatureClassName}]");
                    return;
                }
                foreach (IDisplayModelMapLayer dmLayer in dmLayers)
                {
                    // Display model layers that have no range covering the view scale contribute
                    // no labels.
                    VectorScaleRangeType range = GetCurrentScaleRange(dmLayer.VectorLayerDefinition.VectorScaleRange, mapViewScale);
                    if (range == null) continue;
                    CompositeRule[] compRules = null;
                    // One options object is reused for every rule, and SetFilter replaces its
                    // filter before each query.
                    MgFeatureQueryOptions queryOptions = new MgFeatureQueryOptions();
                    for (int k = 0; k < range.Items.Length; k++)
                    {
                        object it = range.Items[k];
                        // Only composite style items are labelled. Any other item kind in the
                        // range is ignored.
                        if (it is CompositeTypeStyle)
                        {
                            // The id set is created once per composite style and shared by all of
                            // its rules. A feature already labelled by an earlier rule is skipped
                            // by later ones, so with rules A then B, a feature matching both is
                            // drawn with A's style.
                            HashSet<long> fIds = null;
                            compRules = (it as CompositeTypeStyle).CompositeRule;
                            for (int j = 0; j < compRules.Length; j++)
                            {
                                CompositeRule compRule = compRules.ElementAt(j);
                                if (!string.IsNullOrEmpty(compRule.Filter))
                                {
                                    // The rule filter is wrapped in parentheses, so TYPE = 1
                                    // becomes (TYPE = 1). A rule without a filter queries with an
                                    // empty filter string.
                                    mgFeatureFilter = string.Format("({0})", compRule.Filter);
                                }
                                else
                                {
                                    mgFeatureFilter = string.Empty;
                                }
                                queryOptions.SetFilter(mgFeatureFilter);
                                MgFeatureReader featureReader = null;
                                try
                                {
                                    // ReadNext positions the reader on its first row, because
                                    // ProcessMgLayer reads the current row before advancing. A
                                    // MapGuide error here skips only this rule.
                                    featureReader = (MgFeatureReader)mgLayer.SelectFeatures(queryOptions);
                                    featureReader.ReadNext();
                                }
                                catch (MgException ex)
                                {
                                    ex.GetType();
                                    continue;
                                }

                                // The header line is written only for the first rule.
                                // ProcessMgLayer then appends its label count after it.
                                if (j == 0)
                                {
                                    AcHelper.WriteMessage($"{mgLayer.Name,30} : {layerName,30}");
                                }

                                if (fIds == null) fIds = new HashSet<long>();
                                ProcessMgLayer(featureReader, propDefs, geomPropertyName, fIds, compRule.CompositeSymbolization, mgLayer, mapViewScale, transaction);
                                // Hiding and registering happen only for the first rule, and only
                                // if its query succeeded. If rule 0 fails, later rules still draw
                                // labels but the layer stays visible and unregistered.
                                if (j == 0)
                                {
                                    // The document lock is held only around the visibility change
                                    // and the registration, and finally releases it even if they
                                    // throw.
                                    var dbLocker = AcHelper.Doc().LockDocument();
                                    try
                                    {
                                        mgLayer.Visible = false;
                                        ALM.AddSwitchedMgLayer(mgLayer);
                                    }
                                    finally { dbLocker.Dispose(); }
                                    ALM.AddAcadLayer(mgLayer.Name);
                                }
                            }
                        }
                    }
                }
            }
            catch (MgApplicationException ex)
            {
                // A MapGuide error ends this layer only. The message names the layer and its
                // feature class, followed by the last filter that was set.
                AcHelper.WriteMessage($"{Resources.DynamicLabelsLayerNotProceeded}: {mgLayer.Name} [{mgLayer.GetFeatureClassName()}]");
                ex.GetType();
                if (mgFeatureFilter != null) AcHelper.WriteMessage(mgFeatureFilter);
            }
            catch (MgException ex)
            {
                AcHelper.WriteMessage($"{Resources.DynamicLabelsLayerNotProceeded}: {mgLayer.Name} [{mgLayer.GetFeatureClassName()}]");
                ex.GetType();
                if (mgFeatureFilter != null) AcHelper.WriteMessage(mgFeatureFilter);
            }
            catch (Exception ex)
            {
                // Exception here is the AutoCAD runtime exception, through the alias in the using
                // directives. It is caught before the general handler below.
                AcHelper.WriteMessage($"Method failed:{MethodBase.GetCurrentMethod()} \r\nErrorStatus: {ex.Message} \r\n{ex.StackTrace}");
            }
            catch (System.Exception ex)
            {
                // Any other error, such as a failed cast, a failed parse or a failed name cut, is
                // logged here, and the caller moves on to the next layer.
                AcHelper.WriteMessage($"{ex.Message} \r\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// Processes the mg layer
        /// </summary>
        /// <param name="featureReader">The feature reader</param>
        /// <param name="propDefs">The prop defs</param>
        /// <param name="geomPropertyName">Name of the geom property</param>
        /// <param name="elementsProcessed">The elements processed</param>
        /// <param name="compositeSymbolization">The composite symbolization</param>
        /// <param name="mgLayer">The mg layer</param>
        /// <param name="mapViewScale">The map view scale</param>
        /// <param name="transaction">The transaction</param>
        private void ProcessMgLayer(MgFeatureReader featureReader, MgPropertyDefinitionCollection propDefs, string geomPropertyName, HashSet<long> elementsProcessed, CompositeSymbolization compositeSymbolization, MgLayerBase mgLayer, double mapViewScale, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
        {
            MgByteReader geomRdr = null;
            MgAgfReaderWriter agfRW = new MgAgfReaderWriter();

            int countLabelsProcessed = 0;
            DmParameters dmParams = new DmParameters();

            // The label style comes from the rule's first text symbol. A rule without one returns
            // before any row is read.
            if (!FillParamsFromSymbolInstance(compositeSymbolization, dmParams))
            {
                // no text symbol was found.
                return;
            }
            // SetStyle runs once per rule, before the loop. Alignment and colour setters then run
            // for each feature.
            labelStyleMap.SetStyle(mgLayer.Name, dmParams, mapViewScale);
            // The loop expects the reader to be on a row already. Every skip path advances with
            // ReadNext and leaves the loop when no rows remain.
            while (true)
            {
                AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, "FID", out string fid);

                if (string.IsNullOrEmpty(fid))
                {
                    if (featureReader.ReadNext()) continue;
                    else break;
                }
                // An FID of "0" is treated like a missing id and skipped.
                if (fid.Equals("0"))
                {
                    if (featureReader.ReadNext()) continue;
                    else break;
                }

                // A non-numeric or out-of-range FID makes long.Parse throw, and the caller's catch
                // ends this layer.
                long fId = long.Parse(fid);
                if (elementsProcessed.Contains(fId))
                {
                    if (featureReader.ReadNext()) continue;
                    else break;
                }

                // Orientation defaults to 0 radians when the property is missing or empty.
                double orientation = 0;
                string orValue = "0";
                if (AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, "ORIENTATION", out orValue))
                {
                    if (!string.IsNullOrEmpty(orValue))
                    {
                        // The stored value is in gon: 100 gon gives π/2 rad (90°), and 400 gon a
                        // full turn.
                        orientation = AcMath.ConvertGonToRadiant(Convert.ToDouble(orValue));
                    }
                }

                // read the label text property
                string theLabelText = "";
                // CONTENT is checked by substring, so any content expression that mentions
                // LABEL_TEXT4 selects that column instead of LABEL_TEXT.
                string labelTextProperty = dmParams.CONTENT.Contains("LABEL_TEXT4") ? "LABEL_TEXT4" : "LABEL_TEXT";
                AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, labelTextProperty, out theLabelText);
                // A feature with empty label text is neither drawn nor added to the processed set,
                // so a later rule may still label it.
                if (!string.IsNullOrEmpty(theLabelText))
                {
                    // PRE is prepended and SUF appended only when CONTENT mentions them. For
                    // example, PRE "N ", text "12" and SUF "a" give "N 12a".
                    if (dmParams.CONTENT.Contains("PRE"))
                    {
                        string vPre = string.Empty;
                        AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, "PRE", out vPre);
                        theLabelText = string.Format("{0}{1}", vPre, theLabelText);
                    }

                    if (dmParams.CONTENT.Contains("SUF"))
                    {
                        string vSuf = string.Empty;
                        AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, "SUF", out vSuf);
                        theLabelText = string.Format("{0}{1}", theLabelText, vSuf);
                    }

                    // replace \n with \P to have a new line in cad
                    theLabelText = theLabelText.Replace("\\n", "\\P");

                    // A feature without geometry is skipped and not marked as processed.
                    geomRdr = featureReader.GetGeometry(geomPropertyName);
                    if (geomRdr == null)
                    {
                        if (featureReader.ReadNext()) continue;
                        else break;
                    }

                    // The geometry must be a point; any other type fails the cast, and the
                    // exception ends the layer in the caller. The label is placed at Z = 0.
                    MgPoint point = (MgPoint)agfRW.Read(geomRdr);
                    MgCoordinate coord = point.GetCoordinate();
                    Point3d pos = new(coord.X, coord.Y, 0);

                    string hAlignment = string.Empty;
                    AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, "HORIZONTAL_ALIGNMENT", out hAlignment);
                    string vAlignment = string.Empty;
                    AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, "VERTICAL_ALIGNMENT", out vAlignment);

                    // Alignment is taken from each feature's own properties, not from the symbol
                    // parameters, and is applied to the shared style before drawing.
                    labelStyleMap.SetStyleAlignment(hAlignment, vAlignment);

                    // Top and Bottom labels are shifted by a third of the text height. With height
                    // 3 and orientation 0, Top moves (10,20) to (10,19) and Bottom moves it to
                    // (10,21).
                    if (vAlignment == "Top" || vAlignment == "Bottom")
                    {
                        double move = (labelStyleMap.TextHeight / 3);
                        Vector3d v1;
                        if (orientation == 0)
                        {
                            v1 = Vector3d.YAxis * move;
                        }
                        else
                        {
                            // For rotated text the shift follows a vector perpendicular to the
                            // text direction (cos, sin) of the orientation in radians.
                            Vector3d v0 = new(Math.Cos(orientation), Math.Sin(orientation), 0d);
                            v1 = v0.GetPerpendicularVector() * move;
                        }
                        if (vAlignment == "Top")
                        {
                            pos -= v1;
                        }
                        else
                        {
                            pos += v1;
                        }
                    }

                    #region Color lookup
                    // color lookup
                    if (labelStyleMap.ColorLookup)
                    {
                        string vlook = string.Empty;
                        // SetColorLookup is called only when the lookup property can be read from
                        // the current row.
                        if (AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, labelStyleMap.ColorLookupProperty, out vlook))
                        {
                            labelStyleMap.SetColorLookup(vlook);
                        }
                    }
                    #endregion

                    #region Color
                    //If we have Text Color column we want to color the label using it.
                    if (propDefs.Contains(dmParams.TEXTCOLOR))
                    {
                        // TEXTCOLOR holds a property name here. Its value is parsed as an integer
                        // and passed as uppercase hex without padding: 16711680 becomes FF0000 and
                        // 255 becomes FF. Non-numeric values are ignored.
                        string vcolor = string.Empty;
                        if (AcFdoTools.GetFeatureProperty(ref featureReader, ref propDefs, dmParams.TEXTCOLOR, out vcolor))
                        {
                            if (long.TryParse(vcolor, out long vLValue))
                            {
                                string vHex = vLValue.ToString("X");
                                labelStyleMap.SetColorCompound(vHex);
                            }
                        }
                    }


                    #endregion

                    // The label is drawn into the caller's transaction. Only drawn features are
                    // counted and marked as processed.
                    labelStyleMap.DrawLabel(theLabelText, pos, orientation, transaction);
                    countLabelsProcessed++;
                    elementsProcessed.Add(fId);
                }

                if (!featureReader.ReadNext()) break;
            }

            // On normal completion the reader is closed, and a non-zero count is appended to the
            // current message line, for example " [42]".
            featureReader.Close();
            if (countLabelsProcessed > 0)
            {
                AcHelper.AppendMessage($" [{countLabelsProcessed}]");
            }
        }

        /// <summary>
        /// Gets the current scale range
        /// </summary>
        /// <param name="vectorScaleRange">The vector scale range</param>
        /// <param name="mapViewScale">The map view scale</param>
        /// <returns>A VectorScaleRangeType</returns>
        private VectorScaleRangeType GetCurrentScaleRange(VectorScaleRangeType[] vectorScaleRange, double mapViewScale)
        {
            // The first range in array order that contains the scale wins, so overlapping ranges
            // resolve to the earlier one. A null result means the layer is not labelled at this
            // scale.
            VectorScaleRangeType selectedRange = vectorScaleRange.FirstOrDefault(range => IsInRange(range, mapViewScale));
            return selectedRange;
        }

        /// <summary>
        /// Determines whether is in range
        /// </summary>
        /// <param name="vectorScaleRangeType">The vector scale range type</param>
        /// <param name="mapViewScale">The map view scale</param>
        /// <returns>The bool</returns>
        private bool IsInRange(VectorScaleRangeType vectorScaleRangeType, double mapViewScale)
        {
            // CreateValidDouble is given 0 and double.MaxValue as fallbacks for the lower and
            // upper bounds. A range whose bounds are both 0 matches every scale, such as 1:500 and
            // 1:50000 alike.
            double minScale = AcMath.CreateValidDouble(vectorScaleRangeType.MinScale, 0);
            double maxScale = AcMath.CreateValidDouble(vectorScaleRangeType.MaxScale, double.MaxValue);
            return AcMath.IsInRange(mapViewScale, minScale, maxScale) || (minScale == 0 && maxScale == 0);
        }

        /// <summary>
        /// Fills the params from symbol instance
        /// </summary>
        /// <param name="compositeSymbolization">The composite symbolization</param>
        /// <param name="dmParams">The dm params</param>
        /// <returns>The bool</returns>
        private bool FillParamsFromSymbolInstance(CompositeSymbolization compositeSymbolization, DmParameters dmParams)
        {
            #region SymbolInstance
            // This flag is not reset per instance. The loop stops at the first instance that
            // contains text, so true means such an instance was found and read.
            bool hasTextArray = false;
            // Defaults come first, so any field that neither an override nor a definition sets
            // keeps its default value.
            dmParams.DefaultValues();
            foreach (SymbolInstance symbolInstance in compositeSymbolization.SymbolInstance)
            {
                SimpleSymbolDefinition symbolDef = symbolInstance.Item as SimpleSymbolDefinition;
                // A single Text graphic is enough to mark the instance as a text symbol.
                foreach (object graphObj in symbolDef.Graphics)
                {
                    if (graphObj is Text)
                    {
                        hasTextArray = true;
                        break;
                    }
                }
                if (hasTextArray)
                {
                    // The flags give first-wins precedence: an override read here blocks the
                    // definition default below, and a repeated identifier is ignored.
                    bool hasCont, hasFName, hasFHeight, hasBold, hasItalic, hasUndelined, hasOverlined, hasTextcolor, hasHoriAlign, hasVertAlign, hasFFColor, hasFLColor, hasJust, hasRot;
                    hasCont = hasFName = hasFHeight = hasBold = hasItalic = hasUndelined = hasOverlined = hasTextcolor = hasHoriAlign = hasVertAlign = hasFFColor = hasFLColor = hasJust = hasRot = false;
                    // Overrides cover only some fields. OVERLINED, JUSTIFICATION and ROTATION come
                    // solely from the definition defaults.
                    foreach (Override uideOverride in symbolInstance.ParameterOverrides.Override)
                    {
                        if (!hasCont && uideOverride.ParameterIdentifier == "CONTENT")
                        {
                            dmParams.CONTENT = uideOverride.ParameterValue;
                            hasCont = true;
                        }
                        else if (!hasFName && uideOverride.ParameterIdentifier == "FONTNAME")
                        {
                            dmParams.FONTNAME = uideOverride.ParameterValue;
                            hasFName = true;
                        }
                        else if (!hasFHeight && uideOverride.ParameterIdentifier == "FONTHEIGHT")
                        {
                            // The FDO expression is converted to a double, with 1 given as the
                            // fallback when it isn't a valid number.
                            dmParams.FONTHEIGHT = AcFdoConvert.ConvertDoubleExpressionFDO(uideOverride.ParameterValue);
                            dmParams.FONTHEIGHT = AcMath.CreateValidDouble(dmParams.FONTHEIGHT, 1);
                            hasFHeight = true;
                        }
                        else if (!hasBold && uideOverride.ParameterIdentifier == "BOLD")
                        {
                            dmParams.BOLD = false;
                            // A case-insensitive "true" sets the flag; any other text leaves it
                            // false.
                            if (uideOverride.ParameterValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                            {
                                dmParams.BOLD = true;
                            }
                            hasBold = true;
                        }
                        else if (!hasItalic && uideOverride.ParameterIdentifier == "ITALIC")
                        {
                            dmParams.ITALIC = false;
                            if (uideOverride.ParameterValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                            {
                                dmParams.ITALIC = true;
                            }
                            hasItalic = true;
                        }
                        else if (!hasUndelined && uideOverride.ParameterIdentifier == "UNDERLINED")
                        {
                            dmParams.UNDERLINED = false;
                            if (uideOverride.ParameterValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                            {
                                dmParams.UNDERLINED = true;
                            }
                            hasUndelined = true;
                        }
                        else if (!hasTextcolor && uideOverride.ParameterIdentifier == "TEXTCOLOR")
                        {
                            dmParams.TEXTCOLOR = uideOverride.ParameterValue;
                            hasTextcolor = true;
                        }
                        else if (!hasHoriAlign && uideOverride.ParameterIdentifier == "HORIZONTALALIGNMENT")
                        {
                            // An override whose value is the quoted property name is not taken and
                            // leaves the flag unset, so the definition default can fill this
                            // field.
                            if (uideOverride.ParameterValue != "\"HORIZONTAL_ALIGNMENT\"")
                            {
                                dmParams.HORIZONTALALIGNMENT = uideOverride.ParameterValue;
                                hasHoriAlign = true;
                            }
                        }
                        else if (!hasVertAlign && uideOverride.ParameterIdentifier == "VERTICALALIGNMENT")
                        {
                            if (uideOverride.ParameterValue != "\"VERTICAL_ALIGNMENT\"")
                            {
                                dmParams.VERTICALALIGNMENT = uideOverride.ParameterValue;
                                hasVertAlign = true;
                            }
                        }
                        else if (!hasFFColor && uideOverride.ParameterIdentifier == "FRAMEFILLCOLOR")
                        {
                            dmParams.FRAMEFILLCOLOR = uideOverride.ParameterValue;
                            hasFFColor = true;
                        }
                        else if (!hasFLColor && uideOverride.ParameterIdentifier == "FRAMELINECOLOR")
                        {
                            dmParams.FRAMELINECOLOR = uideOverride.ParameterValue;
                            hasFLColor = true;
                        }
                    }

                    // Definition defaults fill only the fields that no override has set.
                    foreach (Parameter uidParam in symbolDef.ParameterDefinition.Parameter)
                    {
                        if (uidParam.DataType == DataType.Content)
                        {
                            if (!hasCont)
                            {
                                dmParams.CONTENT = uidParam.DefaultValue;
                                hasCont = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.FontName)
                        {
                            if (!hasFName)
                            {
                                dmParams.FONTNAME = uidParam.DefaultValue;
                                hasFName = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.FontHeight)
                        {
                            if (!hasFHeight)
                            {
                                dmParams.FONTHEIGHT = AcFdoConvert.ConvertDoubleExpressionFDO(uidParam.DefaultValue);
                                dmParams.FONTHEIGHT = AcMath.CreateValidDouble(dmParams.FONTHEIGHT, 1);
                                hasFHeight = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.Bold)
                        {
                            if (!hasBold)
                            {
                                dmParams.BOLD = false;
                                if (uidParam.DefaultValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                                {
                                    dmParams.BOLD = true;
                                }
                                hasBold = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.Italic)
                        {
                            if (!hasItalic)
                            {
                                dmParams.ITALIC = false;
                                if (uidParam.DefaultValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                                {
                                    dmParams.ITALIC = true;
                                }
                                hasItalic = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.Underlined)
                        {
                            if (!hasUndelined)
                            {
                                dmParams.UNDERLINED = false;
                                if (uidParam.DefaultValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                                {
                                    dmParams.UNDERLINED = true;
                                }
                                hasUndelined = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.Overlined)
                        {
                            if (!hasOverlined)
                            {
                                dmParams.OVERLINED = false;
                                if (uidParam.DefaultValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                                {
                                    dmParams.OVERLINED = true;
                                }
                                hasOverlined = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.Justification)
                        {
                            if (!hasJust)
                            {
                                dmParams.JUSTIFICATION = uidParam.DefaultValue;
                                hasJust = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.TextColor)
                        {
                            if (!hasTextcolor)
                            {
                                dmParams.TEXTCOLOR = uidParam.DefaultValue;
                                hasTextcolor = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.FrameLineColor)
                        {
                            if (!hasFLColor)
                            {
                                dmParams.FRAMELINECOLOR = uidParam.DefaultValue;
                                hasFLColor = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.FrameFillColor)
                        {
                            if (!hasFFColor)
                            {
                                dmParams.FRAMEFILLCOLOR = uidParam.DefaultValue;
                                hasFFColor = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.HorizontalAlignment)
                        {
                            if (!hasHoriAlign)
                            {
                                dmParams.HORIZONTALALIGNMENT = uidParam.DefaultValue;
                                hasHoriAlign = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.VerticalAlignment)
                        {
                            if (!hasVertAlign)
                            {
                                dmParams.VERTICALALIGNMENT = uidParam.DefaultValue;
                                hasVertAlign = true;
                            }
                        }
                        else if (uidParam.DataType == DataType.Angle)
                        {
                            if (!hasRot)
                            {
                                // Rotation falls back to 0 when the default value isn't a valid
                                // number.
                                dmParams.ROTATION = AcFdoConvert.ConvertDoubleExpressionFDO(uidParam.DefaultValue);
                                dmParams.ROTATION = AcMath.CreateValidDouble(dmParams.ROTATION, 0);
                                hasRot = true;
                            }
                        }
                    }
                }
                // Surrounding single quotes are trimmed, so 'Arial' becomes Arial. This runs for
                // every instance visited, whether or not it has text.
                dmParams.FONTNAME = dmParams.FONTNAME.Trim('\'');
                dmParams.HORIZONTALALIGNMENT = dmParams.HORIZONTALALIGNMENT.Trim('\'');
                dmParams.VERTICALALIGNMENT = dmParams.VERTICALALIGNMENT.Trim('\'');

                if (!hasTextArray)
                {
                    continue;
                }
                // The size context is copied from the first text instance and the loop ends there.
                // Any value other than DeviceUnits is stored as MappingUnits.
                if (symbolInstance.SizeContext == SizeContextType.DeviceUnits)
                {
                    dmParams.sizeContext = SizeContextType.DeviceUnits;
                    break;
                }
                else
                {
                    dmParams.sizeContext = SizeContextType.MappingUnits;
                    break;
                }
            }
            #endregion
            // False means no instance had a Text graphic, and ProcessMgLayer then draws nothing
            // for the rule.
            return hasTextArray;
        }
    }
}
