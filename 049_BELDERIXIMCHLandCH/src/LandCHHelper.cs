/*
 * Bundles the map and data helpers that the LandCH commands share on one document: showing
 * messages, reporting exceptions, picking and highlighting features, digitizing features and
 * labels, opening feature dialogs, and checking jobs. One instance is bound to each connection by
 * storing it in the connection's user tags, so the constructor may run only once per connection,
 * and IsInstanced tells whether it already has. Most map actions first pass
 * CheckActionStartConditions, and when the graphic is not connected they do nothing or return
 * null. The selection methods build on each other: single-class and parent selections call the
 * multi-class prompt loop, which repeats until a feature of an expected class is picked or the
 * user leaves the prompt. Topology selections draw temporary outlines whose native entity ids are
 * kept in a table until the caller erases them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Map.MeasuringUnitOptions;
using Autodesk.Map.IM.Map.PromptResults;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Workflows;
using log4net;
using BELDERIX.IM.CH.LandCH.Properties;
using ResourceTypes = BELDERIX.IM.CH.LandCH.Properties.Resources;

namespace BELDERIX.IM.CH.LandCH
{
    /// <summary>
    /// Instance state is the document and the temporary outline table; the static members work from
    /// their arguments alone and need no document.
    /// </summary>
    internal class LandCHHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(LandCHHelper));

        /// <summary>
        /// Maps each handle returned by SelectTopologyFeatureFromMap to the native entity ids drawn
        /// for that outline. It stays null until a highlighted selection needs it and is set back
        /// to null when all outlines are erased, so code that reads it either checks for null or
        /// has just created it.
        /// </summary>
        private Dictionary<int, long[]> temporaryEntitiesID;
        /// <summary>
        /// Source of those handles. It is only ever incremented, so the first handle is 0 and a
        /// handle is not issued twice, even after the table is cleared.
        /// </summary>
        private int nextTemporaryEntitiesID;

        /// <summary>
        /// Attribute on label and compound element rows that holds the FID of their parent feature.
        /// </summary>
        private const string ATTRIBUTENAME_FID_PARENT = "FID_PARENT";

        private readonly Document document;
        /// <summary>
        /// The {0} slot takes an IN condition on FID built at run time, and :JobId is bound to the
        /// current job, so the query yields each FID that has a version row under another job with
        /// a STATE other than 1.
        /// </summary>
        private const string STATEMENTSELECTFIDJOBMODIFIED =
            "select distinct FID from TB_JOB_VERSION where {0} and JOB_ID <> :JobId and STATE <> 1";

        /// <summary>
        /// Selects where ShowMessageToUser sends text: a modal box or the map's command line.
        /// </summary>
        internal enum MessageType
        {
            MessageBox,
            Commandline,
        }

        /// <summary>
        /// The key is built from this type alone, so a connection holds at most one helper, and
        /// this check tells whether it is already there.
        /// </summary>
        internal static bool IsInstanced(TBConnection connection)
        {
            var userTagKey = new Autodesk.Map.IM.Data.Doc.UserTagKey(typeof(LandCHHelper));
            return connection.UserTags.ContainsKey(userTagKey);
        }

        /// <summary>
        /// A second registration on the same connection throws InvalidOperationException instead of
        /// replacing the first helper.
        /// </summary>
        private void AddInstance(TBConnection connection, LandCHHelper helper)
        {
            var userTagKey = new Autodesk.Map.IM.Data.Doc.UserTagKey(typeof(LandCHHelper));

            if (connection.UserTags.ContainsKey(userTagKey))
            {
                throw new InvalidOperationException("LandCH Helper is already registered, use GetInstance()");
            }

            connection.UserTags.Add(userTagKey, helper, true);
        }

        /// <summary>
        /// Registration comes first, so constructing a second helper for a connection fails before
        /// anything else is touched. The extended boolean IS_MAINTENANCE attribute is then
        /// registered on the connection's jobs; GetJobIsMaintenance and SetJobIsMaintenance read
        /// and write it later.
        /// </summary>
        internal LandCHHelper(Document document)
        {
            this.document = document;
            this.AddInstance(document.Connection, this);

            var isMaintenanceAttribute = new FieldAttribute("IS_MAINTENANCE", typeof(bool))
                                                                    {IsExtendedAttribute = true};
            document.Connection.Jobs.TryRegisterAdditionalAttribute(isMaintenanceAttribute);
        }

        internal Document Document
        {
            get { return document; }
        }

        /// <summary>
        /// Read from the resources once per instance; it serves as the title of every message box
        /// that is not an error.
        /// </summary>
        private readonly string moduleName = ResourceTypes.ModuleName;

        internal string ModuleName
        {
            get { return moduleName; }
        }

        /// <summary>
        /// Builds the default orientation passed to label creation: a quarter turn of minus pi over
        /// two in internal units, converted into the angle unit configured on the connection.
        /// </summary>
        private MeasuringUnitDoubleOption GetOrthogonalAngle()
        {
            var angleUnit = document.Connection.GetUnit(MeasuringUnitType.Angle);

            return new MeasuringUnitDoubleOption(angleUnit,
                (double)Conversion.FromInternalUnit(-0.5 * Math.PI, angleUnit));
        }

        #region Message display

        /// <summary>
        /// These overloads only fix the error flag, the channel and the icon before calling the
        /// full ShowMessageToUser. Only ShowExceptionMessageToUser sets the error flag, which
        /// switches the title to the error caption.
        /// </summary>
        internal void ShowMessageToUser(string message, MessageType messageType)
        {
            this.ShowMessageToUser(message, false, messageType, MessageBoxIcon.Information);
        }

        internal void ShowMessageBoxToUser(string message)
        {
            this.ShowMessageToUser(message, false, MessageType.MessageBox, MessageBoxIcon.Information);
        }

        internal void ShowMessageBoxToUser(string message, MessageBoxIcon messageBoxIcon)
        {
            this.ShowMessageToUser(message, false, MessageType.MessageBox, messageBoxIcon);
        }

        internal void ShowMessageCommandlineToUser(string message)
        {
            this.ShowMessageToUser(message, false, MessageType.Commandline, MessageBoxIcon.Information);
        }

        internal void ShowExceptionMessageToUser(string message)
        {
            this.ShowMessageToUser(message, true, MessageType.MessageBox, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Picks a channel in order: a message box when one is asked for, the command line only
        /// when it is asked for and the map is connected and supports WriteMessage, and otherwise
        /// the application's own message box. If showing fails for any reason, the error is logged
        /// and the application message box is used as a last resort.
        /// </summary>
        protected void ShowMessageToUser(string message, bool error, MessageType messageType,
            MessageBoxIcon messageBoxIcon)
        {
            // Error messages get the error title from the resources; all others carry the module
            // name.
            string title = error ? ResourceTypes.DlgTitleError : this.ModuleName;

            try
            {
                if (messageType == MessageType.MessageBox)
                {
                    Log.Debug("Show message with MessageBox");

                    // Outside the product compared here, a WinForms MessageBox with the requested
                    // icon is shown. Inside it, the application object's box is called with text
                    // and title only, so the icon is not passed on.
                    if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning != Autodesk.Map.IM.Config.Product.ProCORE)
                    {
                        MessageBox.Show(message, title, MessageBoxButtons.OK, messageBoxIcon);
                    }
                    else
                    {
                        document.ApplicationObject.MessageBox(message, title);
                    }
                }
                else if ((messageType == MessageType.Commandline) && this.IsGraphicConnected() &&
                         this.document.Map.IsValid(Autodesk.Map.IM.Map.MapLogic.Members.WriteMessage))
                {
                    Log.Debug("Show message in Client command line");
                    this.document.Map.WriteMessage(message);
                }
                else
                {
                    Log.Debug("Show message with MessageBox (fallback)");
                    document.ApplicationObject.MessageBox(message, title);
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("Failed to show message: {0}", ex);
                Log.Debug("Show message with MessageBox.");
                document.ApplicationObject.MessageBox(message, title);
            }
        }

        #endregion

        #region Exception handling

        /// <summary>
        /// The workflow's own default handler always runs first, and only when it leaves handled
        /// false does this code look further. Only a LandCHDataException is then shown, by its
        /// message text, and marked handled; any other type leaves handled false for the caller.
        /// Throws ArgumentNullException when workflowSupport is null.
        /// </summary>
        public static void DefaultLandCHExceptionHandler(Exception ex, ref bool handled,
            WorkflowSupport workflowSupport)
        {
            if (workflowSupport == null)
            {
                throw new ArgumentNullException("workflowSupport");
            }

            workflowSupport.DefaultWorkflowExceptionHandler(ex, ref handled);

            if (handled == false)
            {
                // Unwrap inner exceptions if necessary
                if (ex is Autodesk.Map.IM.LogicalTopology.DbWriterException ||
                    ex is TargetInvocationException)
                {
                    // Only one level is removed. A TargetInvocationException that wraps a
                    // DbWriterException, which in turn wraps a LandCHDataException, stops at the
                    // DbWriterException and is not shown here.
                    if (ex.InnerException != null)
                    {
                        ex = ex.InnerException;
                    }
                }

                // Try out more specific exceptions
                if (ex is LandCHDataException)
                {
                    // If the exceptions are not handled, show it to the user
                    workflowSupport.ShowExceptionMessageBox(ex.Message);

                    // Remember that it was handled to avoid multiple message boxes
                    handled = true;
                }
            }
        }

        /// <summary>
        /// Joins the message of the exception and of each inner exception with ': ', outermost
        /// first. For example, an outer 'Save failed' wrapping 'Timeout' gives 'Save failed:
        /// Timeout'; a null exception gives the empty string.
        /// </summary>
        internal static string FormatExceptionText(Exception ex)
        {
            string msg = String.Empty;

            while (ex != null)
            {
                if (msg.Length > 0)
                    msg += ": ";

                msg += ex.Message;
                ex = ex.InnerException;
            }

            return msg;
        }

        #endregion

        #region Graphic

        /// <summary>
        /// Checks the map connection with the showUserWarning argument false;
        /// IsGraphicConnected(true) and CheckActionStartConditions pass true instead.
        /// </summary>
        internal bool IsGraphicConnected()
        {
            return this.Document.Map.IsConnected(false);
        }

        internal bool IsGraphicConnected(bool showUserWarning)
        {
            return this.Document.Map.IsConnected(showUserWarning);
        }

        /// <summary>
        /// Gate used by most map operations here. With checkGraphic set it fails when the map is
        /// not connected, passing true to IsConnected; without it, it always succeeds. Because it
        /// is virtual, a derived helper can add conditions, and every gated method then obeys them.
        /// </summary>
        internal virtual bool CheckActionStartConditions(bool checkGraphic)
        {
            if (checkGraphic && this.Document.Map.IsConnected(true) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The caller owns the returned object and is expected to dispose of it, typically in a
        /// using block around the drawing work.
        /// </summary>
        internal IDisposable InitiateDrawBurst()
        {
            return this.Document.Map.InitiateDrawBurst(true);
        }

        internal void HighlightFeatures(IEnumerable<IGeometryFeatureItem> featureItems)
        {
            this.HighlightFeatures(featureItems, false);
        }

        /// <summary>
        /// Each item's geometry feature is preferred, and its plain feature is used when that is
        /// null. The collected list goes to the FeatureList overload, which performs the connection
        /// check.
        /// </summary>
        internal void HighlightFeatures(IEnumerable<IGeometryFeatureItem> featureItems, bool zoomTo)
        {
            FeatureList features = new FeatureList();

            foreach (IGeometryFeatureItem featureItem in featureItems)
            {
                if (featureItem.GeomFeature != null)
                {
                    features.Add(featureItem.GeomFeature);
                }
                else
                {
                    features.Add(featureItem.Feature);
                }
            }

            this.HighlightFeatures(features, zoomTo);
        }

        internal void HighlightFeatures(IEnumerable<Feature> features)
        {
            this.HighlightFeatures(features, false);
        }

        internal void HighlightFeatures(FeatureList features)
        {
            this.HighlightFeatures(features, false);
        }

        /// <summary>
        /// Null throws even when the map is disconnected, because the argument check comes before
        /// the connection check. The features are then copied into a FeatureList and handed on.
        /// </summary>
        internal void HighlightFeatures(IEnumerable<Feature> features, bool zoomTo)
        {
            if (features == null)
            {
                throw new ArgumentNullException("features");
            }

            if (this.CheckActionStartConditions(true) == false)
            {
                return;
            }

            FeatureList featureList = new FeatureList();
            foreach (Feature feature in features)
            {
                featureList.Add(feature);
            }
            this.HighlightFeatures(featureList, zoomTo);
        }

        /// <summary>
        /// Every highlight overload ends here. The features are highlighted in feature mode, zoomTo
        /// is passed through to the map, and a disconnected map makes this a no-op.
        /// </summary>
        internal void HighlightFeatures(FeatureList features, bool zoomTo)
        {
            if (features == null)
            {
                throw new ArgumentNullException("features");
            }

            if (this.CheckActionStartConditions(true) == false)
            {
                return;
            }

            this.Document.Map.HighlightFeatures(features, Autodesk.Map.IM.Map.MapLogic.HighlightModes.Features, zoomTo);
        }

        /// <summary>
        /// The selection loops call this after a rejected pick, so the wrong feature does not stay
        /// marked for the next prompt.
        /// </summary>
        internal void UnhighlightFeatures()
        {
            if (this.CheckActionStartConditions(true) == false)
            {
                return;
            }

            this.document.Map.UnhighlightFeatures();
        }

        /// <summary>
        /// Plain prompt without a class filter. It returns null, not a cancelled result, when the
        /// map is not connected.
        /// </summary>
        internal MapPromptFeatureResult SelectFeatureFromMap(string prompt)
        {
            if (this.CheckActionStartConditions(true) == false)
            {
                return null;
            }

            return this.Document.Map.SelectFeature(prompt);
        }

        /// <summary>
        /// The prompt comes from the SelectPrompt resource, with the class caption in its
        /// placeholder.
        /// </summary>
        internal MapPromptFeatureResult SelectFeatureFromMap(FeatureClass expectedFC)
        {
            string prompt = String.Format(ResourceTypes.SelectPrompt, expectedFC.Caption);

            return this.SelectFeatureFromMap(expectedFC, prompt);
        }

        internal MapPromptFeatureResult SelectFeatureFromMap(FeatureClass expectedFC, string prompt)
        {
            List<FeatureClass> expectedFCs = new List<FeatureClass>();
            expectedFCs.Add(expectedFC);
            return this.SelectFeatureFromMap(expectedFCs, prompt);
        }

        /// <summary>
        /// Repeats the map prompt until the user picks a feature of one of the expected classes or
        /// leaves the prompt. Any status other than Normal is returned as it is, so callers see
        /// cancel and similar results. A Normal result without a feature just prompts again. A
        /// feature of another class writes a command-line message listing every accepted caption
        /// and clears the highlight before the next prompt. Returns null when the map is not
        /// connected.
        /// </summary>
        internal MapPromptFeatureResult SelectFeatureFromMap(ICollection<FeatureClass> expectedFCs, string prompt)
        {
            if (this.CheckActionStartConditions(true) == false)
            {
                return null;
            }

            MapPromptFeatureResult result;

            do
            {
                result = this.Document.Map.SelectFeature(prompt);

                if (result.Status != Autodesk.Map.IM.Map.PromptResults.Status.Normal)
                {
                    return result;
                }

                if (result.Feature != null)
                {
                    FeatureList features = new FeatureList(result.Feature);

                    if (expectedFCs.Contains(features[0].FeatureClass))
                    {
                        break;
                    }
                    List<string> captions = new List<string>(expectedFCs.Count);
                    foreach (FeatureClass fc in expectedFCs)
                    {
                        captions.Add(fc.Caption);
                    }
                    string allCaptions = String.Join(", ", captions.ToArray());
                    // The template depends on how many classes are accepted: with classes A and B
                    // the plural text gets 'A, B'; with A alone the single-class text gets 'A'.
                    string messageTemplate = (expectedFCs.Count == 1)
                        ? Resources.NoFeaturesSelectedFilterFC
                        : Resources.NoFeaturesSelectedFilterFCs;
                    this.ShowMessageCommandlineToUser(String.Format(messageTemplate, allCaptions));
                    this.UnhighlightFeatures();
                }
            }
            while (true);

            return result;
        }

        /// <summary>
        /// Multi-pick version of the loop above. A non-Normal status, or a missing or empty list,
        /// returns at once. Otherwise features of unexpected classes are removed from the result's
        /// own list. If any remain, the filtered result is returned; if all were removed, the user
        /// is told which classes count and is prompted again. For example, picking three features
        /// of which only one has an expected class returns a list holding that one.
        /// </summary>
        internal MapPromptFeatureListResult SelectFeaturesFromMap(ICollection<FeatureClass> expectedFCs, string prompt)
        {
            if (this.CheckActionStartConditions(true) == false)
            {
                return null;
            }

            MapPromptFeatureListResult result;

            do
            {
                result = this.Document.Map.SelectFeatures(prompt);

                if ((result.Status != Autodesk.Map.IM.Map.PromptResults.Status.Normal) ||
                    (result.FeatureList == null) || (result.FeatureList.Count == 0))
                {
                    return result;
                }

                // Walking backwards keeps the indices of items not yet visited valid while
                // RemoveAt shifts the later ones down.
                for (int i = result.FeatureList.Count - 1; i >= 0; --i)
                {
                    Feature feature = result.FeatureList[i];
                    if (!expectedFCs.Contains(feature.FeatureClass))
                    {
                        result.FeatureList.RemoveAt(i);
                    }
                }

                if (result.FeatureList.Count > 0)
                {
                    return result;
                }
                List<string> captions = new List<string>(expectedFCs.Count);
                foreach (FeatureClass fc in expectedFCs)
                {
                    captions.Add(fc.Caption);
                }
                string allCaptions = String.Join(", ", captions.ToArray());
                string messageTemplate = (expectedFCs.Count == 1)
                    ? Resources.NoFeaturesSelectedFilterFC
                    : Resources.NoFeaturesSelectedFilterFCs;
                this.ShowMessageCommandlineToUser(String.Format(messageTemplate, allCaptions));
                this.UnhighlightFeatures();
            }
            while (true);
        }

        internal Feature SelectParentFeatureFromMap(ICollection<FeatureClass> expectedSelectFCs,
            FeatureClass expectedParentFC, string prompt)
        {
            return this.SelectParentFeatureFromMap(expectedSelectFCs, expectedParentFC, null, prompt);
        }

        /// <summary>
        /// Wraps the single parent class in a list. selectTopologySurface may be null, and then
        /// polygon picks are not resolved through centroids.
        /// </summary>
        internal Feature SelectParentFeatureFromMap(ICollection<FeatureClass> expectedSelectFCs,
            FeatureClass expectedParentFC, AreaTopology selectTopologySurface, string prompt)
        {
            if (expectedParentFC == null)
            {
                throw new ArgumentNullException("expectedParentFC");
            }

            List<FeatureClass> expectedParentFCs = new List<FeatureClass>();
            expectedParentFCs.Add(expectedParentFC);
            return this.SelectParentFeatureFromMap(expectedSelectFCs, expectedParentFCs, selectTopologySurface,
                prompt);
        }

        /// <summary>
        /// Lets the user pick any feature that leads to a parent of an expected class, and returns
        /// that parent. A pick is resolved step by step: an expected class is returned at once; a
        /// label is replaced by its parent; a surface polygon of the given topology by its single
        /// inside centroid; a compound element by its compound; and finally the first matching
        /// parent relation is followed. After each replacement the class is tested again. A failed
        /// step writes a command-line message and restarts the prompt; a cancel, an empty pick or a
        /// disconnected map returns null.
        /// </summary>
        internal Feature SelectParentFeatureFromMap(ICollection<FeatureClass> expectedSelectFCs,
            ICollection<FeatureClass> expectedParentFCs, AreaTopology selectTopologySurface, string prompt)
        {
            if (expectedSelectFCs == null)
            {
                throw new ArgumentNullException("expectedSelectFCs");
            }

            if (expectedParentFCs == null)
            {
                throw new ArgumentNullException("expectedParentFCs");
            }

            if (selectTopologySurface != null)
            {
                if (selectTopologySurface.PolygonClass == null)
                {
                    throw new InvalidDataModelException(
                        String.Format(ResourceTypes.ExceptionMissingPolygonClassOnTopology, selectTopologySurface.Name),
                        InvalidDataModelException.Types.None);
                }

                // Polygon picks must pass the class filter in SelectFeatureFromMap, so the
                // topology's polygon class is added to the caller's own collection. That
                // collection is therefore changed by the call and must be writable.
                if (!expectedSelectFCs.Contains(selectTopologySurface.PolygonClass))
                {
                    expectedSelectFCs.Add(selectTopologySurface.PolygonClass);
                }
            }

            MapPromptFeatureResult result;
            Feature selectedFeature;
            string relationMessage;
            Feature parentFeature;

            do
            {
                result = this.SelectFeatureFromMap(expectedSelectFCs, prompt);

                if ((result == null) || (result.Feature == null) ||
                    (result.Status != Autodesk.Map.IM.Map.PromptResults.Status.Normal))
                {
                    return null;
                }

                selectedFeature = result.Feature;

                // A feature that is already of an expected class skips all the resolving steps
                // below.
                if (expectedParentFCs.Contains(selectedFeature.FeatureClass))
                {
                    return selectedFeature;
                }

                // if label selected, try to get parent polygon

                if (selectedFeature.FeatureClass.Type == FeatureClassType.Label)
                {
                    Feature labelParentFeature = this.GetLabelParentFeature(selectedFeature);
                    if (labelParentFeature == null)
                    {
                        this.ShowMessageCommandlineToUser(
                            Resources.CommandMessageSelectedLabelNoRelatedParent);
                        continue;
                    }

                    selectedFeature = labelParentFeature;
                    if (expectedParentFCs.Contains(selectedFeature.FeatureClass))
                    {
                        return selectedFeature;
                    }
                }

                // if surface polygon selected, try to get inside centroid

                if ((selectTopologySurface != null) &&
                    (selectedFeature.FeatureClass == selectTopologySurface.PolygonClass))
                {
                    string centroidMessage;
                    Feature centroidInParentFeature = this.GetRelatedCentroid(selectedFeature,
                        selectTopologySurface, out centroidMessage);
                    if (centroidInParentFeature == null)
                    {
                        this.ShowMessageCommandlineToUser(centroidMessage);
                        continue;
                    }

                    selectedFeature = centroidInParentFeature;
                    if (expectedParentFCs.Contains(selectedFeature.FeatureClass))
                    {
                        return selectedFeature;
                    }
                }

                // if compound element selected, try to get parent feature

                if ((selectedFeature.FeatureClass.Type == FeatureClassType.CompoundElement) &&
                    (selectedFeature.FeatureClass.ParentFeatureClass != null) &&
                    (selectedFeature.FeatureClass.ParentFeatureClass.Type == FeatureClassType.Compound))
                {
                    Feature ceParentFeature = LandCHHelper.GetCompoundElementParentFeature(selectedFeature);
                    if (ceParentFeature == null)
                    {
                        this.ShowMessageCommandlineToUser(
                            Resources.CommandMessageSelectedCompoundElementNoRelatedParent);
                        continue;
                    }

                    selectedFeature = ceParentFeature;
                    if (expectedParentFCs.Contains(selectedFeature.FeatureClass))
                    {
                        return selectedFeature;
                    }
                }

                // Try to get related parent feature

                parentFeature = LandCHHelper.GetParentFeature(selectedFeature, expectedParentFCs,
                    out relationMessage);
                if (parentFeature != null)
                {
                    break;
                }

                this.ShowMessageCommandlineToUser(relationMessage);
            }
            while (true);

            return parentFeature;
        }

        /// <summary>
        /// Asks for a point rather than a feature and returns the first polygon of the topology's
        /// polygon class found at it, prompting again while the point hits none; a null point
        /// returns null. With highlight set, the polygon's outline is drawn as native entities
        /// using the document's ER perimeter colour and pattern settings. The handle under which
        /// their ids are stored comes back in temporaryHighlightEntityID so the outline can be
        /// erased later; it is null whenever nothing was drawn.
        /// </summary>
        internal Feature SelectTopologyFeatureFromMap(AreaTopology selectTopologySurface, bool highlight,
            out int? temporaryHighlightEntityID, string prompt)
        {
            if (selectTopologySurface == null)
            {
                throw new ArgumentNullException("selectTopologySurface");
            }

            if (selectTopologySurface.PolygonClass == null)
            {
                throw new InvalidDataModelException(
                    String.Format(ResourceTypes.ExceptionMissingPolygonClassOnTopology, selectTopologySurface.Name),
                    InvalidDataModelException.Types.None);
            }

            // Assigned before the connection check, so the early return still leaves a defined
            // null handle.
            temporaryHighlightEntityID = null;

            if (this.CheckActionStartConditions(true) == false)
            {
                return null;
            }

            // The table is created lazily, and again after UnhighlightTemporaryTopologySurfaces
            // has dropped it.
            if ((this.temporaryEntitiesID == null) && (highlight))
            {
                this.temporaryEntitiesID = new Dictionary<int, long[]>();
            }

            Autodesk.Map.IM.Graphic.Point pointPosition;
            FeatureList features;
            Feature firstFeature;

            do
            {
                pointPosition = this.Document.Map.GetPoint(prompt);
                if (pointPosition == null)
                {
                    return null;
                }

                // The point hits the polygon class itself, so polygons are found even where no
                // feature would have been selected.
                features = selectTopologySurface.PolygonClass.GetFeatures(true, pointPosition);
                if ((features == null) || (features.Count == 0))
                {
                    this.ShowMessageCommandlineToUser(
                        Resources.CommandMessageNoValidGeometryFoundAtThisPosition);
                }
                else
                {
                    break;
                }
            }
            while (true);

            // Where polygons overlap at the point, only the first one in the returned list is
            // used.
            firstFeature = features[0];

            if (highlight)
            {
                long[] temporaryHighlightEntitiesID = this.Document.Map.DrawNativeEntityPolygon(
                    firstFeature.Geometry as Autodesk.Map.IM.Graphic.Polygon,
                    this.Document.Map.DocumentSettings.ERPerimeterColorIndex,
                    this.Document.Map.DocumentSettings.ERPerimeterPatternName,
                    this.Document.Map.DocumentSettings.ERPerimeterPatternSpace,
                    this.Document.Map.DocumentSettings.ERPerimeterPatternSpace);
                // Handles come from the counter: the first highlighted pick gets 0 and the next
                // one 1, each mapped to the array of entity ids that the draw call returned.
                temporaryHighlightEntityID = this.GetNextTemporaryEntitiesID();
                this.temporaryEntitiesID.Add(temporaryHighlightEntityID.Value, temporaryHighlightEntitiesID);
            }

            return firstFeature;
        }

        /// <summary>
        /// Single-class convenience over the collection overload; the highlight handle is not
        /// returned to the caller.
        /// </summary>
        internal Feature SelectParentTopologyFeatureFromMap(FeatureClass expectedFC,
            AreaTopology selectTopologySurface, bool highlight, string prompt)
        {
            if (expectedFC == null)
            {
                throw new ArgumentNullException("expectedFC");
            }

            List<FeatureClass> expectedFCs = new List<FeatureClass>();
            expectedFCs.Add(expectedFC);
            return this.SelectParentTopologyFeatureFromMap(expectedFCs, selectTopologySurface, highlight, prompt);
        }

        /// <summary>
        /// The highlight handle is discarded, so an outline drawn for the accepted pick can be
        /// removed only by UnhighlightTemporaryTopologySurfaces.
        /// </summary>
        internal Feature SelectParentTopologyFeatureFromMap(ICollection<FeatureClass> expectedParentFCs,
            AreaTopology selectTopologySurface, bool highlight, string prompt)
        {
            int? highlightEntityID;
            return this.SelectParentTopologyFeatureFromMap(expectedParentFCs, selectTopologySurface, highlight, prompt,
                out highlightEntityID);
        }

        /// <summary>
        /// Point-based variant of the parent selection. The polygon at the picked point is resolved
        /// to its single inside centroid and, if that is not of an expected class, to a parent
        /// through the first matching relation. When a step fails, the message is written to the
        /// command line and the outline drawn for that attempt is erased before the next prompt.
        /// Only the accepted polygon's outline therefore stays on screen, and its handle comes back
        /// in highlightEntityID.
        /// </summary>
        internal Feature SelectParentTopologyFeatureFromMap(ICollection<FeatureClass> expectedParentFCs,
            AreaTopology selectTopologySurface, bool highlight, string prompt, out int? highlightEntityID)
        {
            if (expectedParentFCs == null)
            {
                throw new ArgumentNullException("expectedParentFCs");
            }

            if (selectTopologySurface == null)
            {
                throw new ArgumentNullException("selectTopologySurface");
            }

            if (selectTopologySurface.PolygonClass == null)
            {
                throw new InvalidDataModelException(
                    String.Format(ResourceTypes.ExceptionMissingPolygonClassOnTopology, selectTopologySurface.Name),
                    InvalidDataModelException.Types.None);
            }

            Feature selectedFeature;
            string message;
            Feature parentFeature;
            Feature relatedParentfeature;

            do
            {
                // Each attempt may draw a new outline and overwrite highlightEntityID, so the
                // erase calls below target only the current attempt's outline.
                selectedFeature = this.SelectTopologyFeatureFromMap(selectTopologySurface, highlight, out highlightEntityID, prompt);

                if (selectedFeature == null)
                {
                    return null;
                }

                if (expectedParentFCs.Contains(selectedFeature.FeatureClass))
                {
                    return selectedFeature;
                }

                parentFeature = this.GetRelatedCentroid(selectedFeature, selectTopologySurface, out message);
                if (parentFeature == null)
                {
                    this.ShowMessageCommandlineToUser(message);
                    this.UnhighlightTemporaryTopologySurface(highlightEntityID);
                    continue;
                }

                selectedFeature = parentFeature;

                if (expectedParentFCs.Contains(selectedFeature.FeatureClass))
                {
                    return selectedFeature;
                }

                // GetParentFeature throws InvalidDataModelException when the centroid's class has
                // no relation to an expected class, instead of returning a message that leads to a
                // new prompt.
                relatedParentfeature = LandCHHelper.GetParentFeature(selectedFeature, expectedParentFCs,
                    out message);
                if (relatedParentfeature != null)
                {
                    break;
                }

                this.ShowMessageCommandlineToUser(message);
                this.UnhighlightTemporaryTopologySurface(highlightEntityID);
            }
            while (true);

            return relatedParentfeature;
        }

        /// <summary>
        /// Erases every outline still recorded by flattening all id arrays into one erase call,
        /// then drops the whole table. The handle counter is not reset.
        /// </summary>
        internal void UnhighlightTemporaryTopologySurfaces()
        {
            if ((this.temporaryEntitiesID != null) && (this.temporaryEntitiesID.Count > 0))
            {
                List<long> completeHighlightEntitiesID = new List<long>();
                foreach (long[] highlightEntitiesId in this.temporaryEntitiesID.Values)
                {
                    completeHighlightEntitiesID.AddRange(highlightEntitiesId);
                }
                this.UnhighlightTemporaryEntities(completeHighlightEntitiesID.ToArray());
                this.temporaryEntitiesID = null;
            }
        }

        /// <summary>
        /// Removes one outline by the id returned from SelectTopologyFeatureFromMap. A null id, or
        /// one already removed, does nothing. This also holds after the map was dropped by a full
        /// unhighlight.
        /// </summary>
        internal void UnhighlightTemporaryTopologySurface(int? temporaryHighlightEntityID)
        {
            if (!temporaryHighlightEntityID.HasValue || (this.temporaryEntitiesID == null) ||
                !this.temporaryEntitiesID.ContainsKey(temporaryHighlightEntityID.Value))
            {
                return;
            }

            // The entry is removed only after the connection check passes; while the map is
            // disconnected the handle stays recorded, and a later call can still erase it.
            if (this.CheckActionStartConditions(true) == false)
            {
                return;
            }

            this.UnhighlightTemporaryEntities(this.temporaryEntitiesID[temporaryHighlightEntityID.Value]);
            this.temporaryEntitiesID.Remove(temporaryHighlightEntityID.Value);
        }

        /// <summary>
        /// Shared erase step: null arrays and a disconnected map are ignored, and otherwise the
        /// native entities are erased from the map.
        /// </summary>
        private void UnhighlightTemporaryEntities(long[] temporaryHighlightEntitiesID)
        {
            if (temporaryHighlightEntitiesID == null)
            {
                return;
            }

            if (this.CheckActionStartConditions(true) == false)
            {
                return;
            }

            this.Document.Map.EraseNativeEntities(temporaryHighlightEntitiesID);
        }

        /// <summary>
        /// Finds the centroids lying inside a polygon of the given area topology and accepts
        /// exactly one. No centroid, or more than one, returns null with the matching resource text
        /// in message, which callers write to the command line. Throws ArgumentException when the
        /// polygon does not belong to that topology's polygon class.
        /// </summary>
        private Feature GetRelatedCentroid(Feature polygonFeature, AreaTopology topologyPolygon,
            out string message)
        {
            if (polygonFeature == null)
            {
                throw new ArgumentNullException("polygonFeature");
            }

            if (topologyPolygon == null)
            {
                throw new ArgumentNullException("topologyPolygon");
            }

            if (polygonFeature.FeatureClass != topologyPolygon.PolygonClass)
            {
                throw new ArgumentException("Feature is not matching with the topology.");
            }

            message = null;

            FeatureList centroids = new Autodesk.Map.IM.AreaTopology.Analysis.ElementFinder(
                Document.Connection, topologyPolygon).CentroidsInside(polygonFeature.FID);
            if ((centroids == null) || (centroids.Count == 0))
            {
                message = Resources.CommandMessageSelectedSurfaceIsInvalidMissingCentroid;
                return null;
            }

            if (centroids.Count > 1)
            {
                message = Resources.CommandMessageSelectedSurfaceIsInvalidMoreThanOneCentroid;
                return null;
            }

            return centroids[0];
        }

        /// <summary>
        /// Follows a foreign key from a child feature to its parent. The first parent relation of
        /// the child's class whose parent class is expected is chosen, so with several matches the
        /// order of ParentRelations decides. The child's value in the relation's child column is
        /// the parent FID; a DBNull value, or an FID without a feature, gives null and a
        /// command-line message text. A missing relation or a missing child column is a data-model
        /// error and throws InvalidDataModelException.
        /// </summary>
        internal static Feature GetParentFeature(Feature childFeature, ICollection<FeatureClass> expectedParentFCs,
            out string message)
        {
            message = null;

            Relation selectedParentRelation = null;

            foreach (Relation parentRelation in childFeature.FeatureClass.ParentRelations)
            {
                if (expectedParentFCs.Contains(parentRelation.ParentFeatureClass))
                {
                    selectedParentRelation = parentRelation;
                    break;
                }
            }

            if (selectedParentRelation == null)
            {
                throw new InvalidDataModelException(
                    String.Format(ResourceTypes.ExceptionMissingParentRelationOfChild,
                        childFeature.FeatureClass.Caption),
                    InvalidDataModelException.Types.None);
            }

            Autodesk.Map.IM.Data.Attribute childAttribute =
                childFeature.Attributes[selectedParentRelation.ChildColumnName];
            if (childAttribute == null)
            {
                throw new InvalidDataModelException(String.Format(
                    ResourceTypes.ExceptionMissingAttributeDefinedOnTheRelation,
                    selectedParentRelation.ChildColumnName, selectedParentRelation.ID, childFeature.FeatureClass.Caption),
                    InvalidDataModelException.Types.None);
            }

            Feature fkParent = null;

            if (!childAttribute.IsDBNull)
            {
                fkParent = selectedParentRelation.ParentFeatureClass.GetFeature(childAttribute.ValueLong);
            }

            if (fkParent == null)
            {
                message = Resources.CommandMessageFeatureHasNoRelatedParentFeature;
                return null;
            }

            return fkParent;
        }

        /// <summary>
        /// Resolves a label to its parent: the parent class comes from the connection's label
        /// registry and the FID from the FID_PARENT attribute. A feature that is not a label, an
        /// unknown parent class or a missing FID_PARENT attribute returns null.
        /// </summary>
        private Feature GetLabelParentFeature(Feature labelFeature)
        {
            if ((labelFeature == null) || (labelFeature.FeatureClass.Type != FeatureClassType.Label))
            {
                return null;
            }

            FeatureClass parentFeatureClass =
                Document.Connection.Labels.GetParentFeatureClass(labelFeature.FeatureClass);
            if (parentFeatureClass == null)
            {
                return null;
            }

            Autodesk.Map.IM.Data.Attribute fkFID = labelFeature.Attributes[LandCHHelper.ATTRIBUTENAME_FID_PARENT];
            if (null == fkFID)
            {
                return null;
            }

            return parentFeatureClass.GetFeature(fkFID.ValueLong);
        }

        /// <summary>
        /// Same lookup for compound elements. The parent class is the element class's
        /// ParentFeatureClass and must be a compound or a plot compound, and the parent FID is read
        /// from FID_PARENT; any unmet condition returns null.
        /// </summary>
        private static Feature GetCompoundElementParentFeature(Feature compoundElementFeature)
        {
            if ((compoundElementFeature == null) || (compoundElementFeature.FeatureClass.ParentFeatureClass == null))
            {
                return null;
            }

            FeatureClass parentFeatureClass = compoundElementFeature.FeatureClass.ParentFeatureClass;
            if ((parentFeatureClass.Type != FeatureClassType.Compound) && (parentFeatureClass.Type != FeatureClassType.PlotCompound))
            {
                return null;
            }

            Autodesk.Map.IM.Data.Attribute fkFID = compoundElementFeature.Attributes[LandCHHelper.ATTRIBUTENAME_FID_PARENT];
            if (null == fkFID)
            {
                return null;
            }

            return parentFeatureClass.GetFeature(fkFID.ValueLong);
        }

        /// <summary>
        /// Post-increment inside a lock on the instance, so each call returns a distinct value,
        /// starting from 0, even when called from several threads.
        /// </summary>
        private int GetNextTemporaryEntitiesID()
        {
            lock (this)
            {
                int result = this.nextTemporaryEntitiesID++;
                return result;
            }
        }

        #endregion

        #region Digitize & Label

        /// <summary>
        /// In these overloads a null prompt means DigitizeFeature builds a default text from the
        /// class caption.
        /// </summary>
        internal Feature DigitizeOneFeature(FeatureClass featureClass)
        {
            return this.DigitizeOneFeature(featureClass, null);
        }

        internal Feature DigitizeOneFeature(FeatureClass featureClass, string promptText)
        {
            var features = this.DigitizeFeature(featureClass, promptText, true);
            if (features != null && features.Count > 0)
            {
                return features[0];
            }

            return null;
        }

        internal IList<Feature> DigitizeFeatures(FeatureClass featureClass)
        {
            return this.DigitizeFeatures(featureClass, null);
        }

        internal IList<Feature> DigitizeFeatures(FeatureClass featureClass, string promptText)
        {
            return this.DigitizeFeature(featureClass, promptText, false);
        }

        /// <summary>
        /// Runs the map's digitizing for the class, with onlyOne limiting it to a single feature.
        /// The result is filtered to features of exactly this class, so features of other classes
        /// that the map returns alongside are dropped. Returns null rather than an empty list
        /// whenever nothing usable is left.
        /// </summary>
        private IList<Feature> DigitizeFeature(FeatureClass featureClass, string promptText, bool onlyOne)
        {
            if (featureClass == null)
            {
                throw new ArgumentNullException("featureClass");
            }

            if (promptText == null)
            {
                promptText = String.Format(ResourceTypes.DigitizeFeatureDigitizeTheFeatureOfTheClass,
                    featureClass.Caption);
            }

            FeatureList features = this.Document.Map.DigitizeFeatures(featureClass,
                featureClass.Type, promptText, null, onlyOne);

            if ((features == null) || (features.Count == 0))
            {
                return null;
            }

            // For compound and plot compound classes, a single returned feature without child
            // features counts as a cancel and yields null.
            if (features.Count == 1)
            {
                if ((featureClass.Type == FeatureClassType.Compound) ||
                    (featureClass.Type == FeatureClassType.PlotCompound))
                {
                    // Cancelled

                    if (features[0].ChildFeatures.Count == 0)
                    {
                        return null;
                    }
                }
            }

            // only features of the selected feature class

            List<Feature> retList = new List<Feature>(features.Count);

            foreach (Feature feature in features)
            {
                if (feature.FeatureClass == featureClass)
                {
                    retList.Add(feature);
                }
            }

            if (retList.Count <= 0)
            {
                return null;
            }

            return retList;
        }

        internal IList<Feature> DigitizeLabel(Feature parentFeature)
        {
            return DigitizeLabel(parentFeature, null, null);
        }

        internal IList<Feature> DigitizeLabel(Feature parentFeature, string promptText)
        {
            return DigitizeLabel(parentFeature, null, promptText);
        }

        internal IList<Feature> DigitizeLabel(Feature parentFeature, LabelDef labelDefinition)
        {
            return DigitizeLabel(parentFeature, labelDefinition, null);
        }

        /// <summary>
        /// Creates labels for one parent feature. A null definition is replaced by the class's only
        /// active definition when exactly one exists, and the map then places one label with it,
        /// prompting for position and orientation with the quarter-turn default. With zero or
        /// several active definitions, a selection provider over just this parent lets the map
        /// create the labels itself, and only results of the parent's label class are kept. Returns
        /// null when no label results or the map is disconnected.
        /// </summary>
        internal IList<Feature> DigitizeLabel(Feature parentFeature, LabelDef labelDefinition, string promptText)
        {
            if (parentFeature == null)
            {
                throw new ArgumentNullException("parentFeature");
            }

            // A class without a label class fails with an InvalidDataModelException whose text is
            // the class followed by '_TBL'.
            if (parentFeature.FeatureClass.LabelFeatureClass == null)
            {
                throw new InvalidDataModelException(parentFeature.FeatureClass + "_TBL");
            }

            if (this.CheckActionStartConditions(true) == false)
            {
                return null;
            }

            if (promptText == null)
            {
                promptText = ResourceTypes.DigitizeLabelSelectTheLabelPosition;
            }

            List<Feature> retList = null;

            if (labelDefinition == null)
            {
                List<LabelDef> labelDefinitions = new List<LabelDef>();

                foreach (LabelDef labelDef in parentFeature.FeatureClass.LabelDefinitions)
                {
                    if (labelDef.Active)
                    {
                        labelDefinitions.Add(labelDef);
                    }
                }

                if (labelDefinitions.Count == 1)
                {
                    labelDefinition = labelDefinitions[0];
                }
            }

            if (labelDefinition != null)
            {
                Feature labelFeature = this.Document.Map.CreateLabel(
                    promptText, ResourceTypes.DigitizeLabelSelectTheOrientation,
                    this.GetOrthogonalAngle(), parentFeature, labelDefinition);

                if (labelFeature != null)
                {
                    retList = new List<Feature>(1);
                    retList.Add(labelFeature);
                }
            }
            else
            {
                // The provider holds only this parent, so the map's label creation cannot reach
                // other features of the class.
                Autodesk.Map.IM.Map.DefaultSelectionProvider selPro =
                    new Autodesk.Map.IM.Map.DefaultSelectionProvider(parentFeature.FeatureClass, new[] { parentFeature },
                        1);

                FeatureList labelFeatures = this.Document.Map.CreateLabel(
                    null, promptText, ResourceTypes.DigitizeLabelSelectTheOrientation,
                    this.GetOrthogonalAngle(), selPro);

                FeatureClass labelFC = parentFeature.FeatureClass.LabelFeatureClass;

                foreach (Feature feature in labelFeatures)
                {
                    if (feature.FeatureClass == labelFC)
                    {
                        if (retList == null)
                        {
                            retList = new List<Feature>(labelFeatures.Count);
                        }
                        retList.Add(feature);
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Places a label at a known position without any prompt. All arguments are required, and a
        /// disconnected map returns null.
        /// </summary>
        internal Feature CreateLabel(Feature parentFeature, LabelDef labelDefinition, Autodesk.Map.IM.Graphic.Point position)
        {
            if (parentFeature == null)
            {
                throw new ArgumentNullException("parentFeature");
            }

            if (labelDefinition == null)
            {
                throw new ArgumentNullException("labelDefinition");
            }

            if (position == null)
            {
                throw new ArgumentNullException("position");
            }

            if (parentFeature.FeatureClass.LabelFeatureClass == null)
            {
                throw new InvalidDataModelException(parentFeature.FeatureClass + "_TBL");
            }

            if (this.CheckActionStartConditions(true) == false)
            {
                return null;
            }

            return this.Document.Map.CreateLabel(parentFeature, labelDefinition, position, 100);
        }

        /// <summary>
        /// With exactly one active label definition the label is placed on the point itself without
        /// prompting. Otherwise the interactive DigitizeLabel runs and the first label it created
        /// is returned, or null when it created none.
        /// </summary>
        internal Feature CreateAutoLabelForPointFeature(Feature parentPointFeature)
        {
            if (parentPointFeature == null)
            {
                throw new ArgumentNullException("parentPointFeature");
            }

            if (parentPointFeature.Geometry == null)
            {
                throw new ArgumentException("Missing feature geometry.", "parentPointFeature");
            }

            Autodesk.Map.IM.Graphic.Point parentPosition = (parentPointFeature.Geometry as Autodesk.Map.IM.Graphic.Point);
            if (parentPosition == null)
            {
                throw new ArgumentException("Wrong feature geometry. A point is required.", "parentPointFeature");
            }

            List<LabelDef> labelDefinitions = new List<LabelDef>();

            foreach (LabelDef labelDef in parentPointFeature.FeatureClass.LabelDefinitions)
            {
                if (labelDef.Active)
                {
                    labelDefinitions.Add(labelDef);
                }
            }

            if (labelDefinitions.Count == 1)
            {
                return this.CreateLabel(parentPointFeature, labelDefinitions[0], parentPosition);
            }

            IList<Feature> labelFeatures = this.DigitizeLabel(parentPointFeature);
            if ((labelFeatures == null) || (labelFeatures.Count == 0))
            {
                return null;
            }

            return labelFeatures[0];
        }

        /// <summary>
        /// Shows a keyword prompt and returns the value GetKeyword gives, or null when it gives -1
        /// or the map is disconnected. Spaces are removed from each keyword before prompting and
        /// written back into the caller's array, so 'Select all' becomes 'Selectall' for the caller
        /// too. An empty question or an empty list also throws ArgumentNullException.
        /// </summary>
        internal int? KeywordUserOptions(string question, string[] keywordList)
        {
            if (String.IsNullOrEmpty(question))
            {
                throw new ArgumentNullException("question");
            }

            if ((keywordList == null) || (keywordList.Length == 0))
            {
                throw new ArgumentNullException("keywordList");
            }

            if (this.CheckActionStartConditions(true) == false)
            {
                return null;
            }

            int n = 0;
            foreach (string _keyword in keywordList)
            {
                keywordList[n] = _keyword.Replace(" ", string.Empty);
                n++;
            }

            int ret = Document.Map.GetKeyword(question, keywordList);

            return (ret == -1) ? null : (int?)ret;
        }

        #endregion

        #region DocumentDialog

        /// <summary>
        /// A null feature does nothing; otherwise it is wrapped in a one-item list for the
        /// collection overload.
        /// </summary>
        internal void ShowGenericDialog(Feature feature)
        {
            if (feature == null)
            {
                return;
            }

            List<Feature> features = new List<Feature>(1);
            features.Add(feature);
            this.ShowGenericDialog(features);
        }

        /// <summary>
        /// Opens feature dialogs for a mixed collection. FIDs are grouped by feature class, and
        /// each class's dialog is shown once with all its FIDs; for example, two parcels and one
        /// building open the parcel dialog with two FIDs and the building dialog with one. A null
        /// collection does nothing.
        /// </summary>
        internal void ShowGenericDialog(ICollection<Feature> featureCollection)
        {
            if (featureCollection == null)
            {
                return;
            }

            MultiHashMap<FeatureClass, long, List<long>> shownFeatures =
                new MultiHashMap<FeatureClass, long, List<long>>(
                    Autodesk.Map.IM.Collections.Generic.ContainerManipulators.ListManipulator<long>.Instance);

            foreach (Feature feature in featureCollection)
            {
                shownFeatures.PutValue(feature.FeatureClass, feature.FID);
            }

            foreach (KeyValuePair<FeatureClass, ICollection<long>> pair in shownFeatures)
            {
                Dialog openDlg = Document.Dialogs.Item(pair.Key);
                long[] idArray = new long[pair.Value.Count];
                // The dialog's Show takes an array, so the grouped FIDs are copied out of the
                // collection first.
                pair.Value.CopyTo(idArray, 0);
                openDlg.Show(idArray);
            }
        }

        #endregion

        #region Check job modified

        /// <summary>
        /// Reads the IS_MAINTENANCE extended value registered in the constructor, using the
        /// metadata of the job's own collection. An ArgumentOutOfRangeException from the lookup is
        /// reported as InvalidDataModelException naming the attribute and TB_JOB.
        /// </summary>
        internal bool GetJobIsMaintenance(Job job)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }

            try
            {
                job.UseMetaDataInfoOf(job.Collection);
                return job.GetExtendedValue<bool>("IS_MAINTENANCE");
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new InvalidDataModelException(
                    String.Format(ResourceTypes.ExceptionInvalidDMAttributeOnTableMissing, "IS_MAINTENANCE", "TB_JOB"),
                    InvalidDataModelException.Types.None);
            }
        }

        /// <summary>
        /// Writes the same flag, but takes the metadata from the connection's job collection rather
        /// than from the job's own; the error mapping is the same.
        /// </summary>
        internal void SetJobIsMaintenance(Job job, bool value)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }
            try
            {
                job.UseMetaDataInfoOf(Document.Connection.Jobs);
                job.SetExtendedValue("IS_MAINTENANCE", value);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new InvalidDataModelException(
                    String.Format(ResourceTypes.ExceptionInvalidDMAttributeOnTableMissing, "IS_MAINTENANCE", "TB_JOB"),
                    InvalidDataModelException.Types.None);
            }
        }

        /// <summary>
        /// Writes the insert-failed message and, when a child feature is given, tries to delete it
        /// by FID from its class. Any exception from the delete is swallowed, so the message stays
        /// the only visible effect.
        /// </summary>
        internal void FeatureInsertFailedMessage(Feature childFeatureToDelete = null)
        {
            this.ShowMessageCommandlineToUser(Resources.CommandMessageFeatureInsertFailed);
            if (childFeatureToDelete != null)
            {
                try
                {
                    childFeatureToDelete.FeatureClass.DeleteFeature(childFeatureToDelete.FID);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Update counterpart with the same delete-and-ignore handling of the optional child
        /// feature.
        /// </summary>
        internal void FeatureUpdateFailedMessage(Feature childFeatureToDelete = null)
        {
            this.ShowMessageCommandlineToUser(Resources.CommandMessageFeatureUpdateFailed);
            if (childFeatureToDelete != null)
            {
                try
                {
                    childFeatureToDelete.FeatureClass.DeleteFeature(childFeatureToDelete.FID);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the FIDs among featureFIDs that have version rows in other jobs whose STATE is
        /// not 1. The connection builds one or more IN conditions over the FID list, each with its
        /// own parameters. Each one runs as a separate query with the current job id bound, and the
        /// results are appended in query order. An empty list throws ArgumentNullException just
        /// like a null one; no matches give an empty list.
        /// </summary>
        internal IList<long> FeaturesModifiedInOtherJobs(Job currentJob, IList<long> featureFIDs)
        {
            if (currentJob == null)
            {
                throw new ArgumentNullException("currentJob");
            }

            if (featureFIDs == null || featureFIDs.Count == 0)
            {
                throw new ArgumentNullException("featureFIDs");
            }

            List<long> featuresFIDsModifiedInOtherJobs = new List<long>();

            IEnumerable<KeyValuePair<string, IList<DataParameter>>> parametrizedWhereTuples = document.Connection.
                BuildMultipleInConditionsEnumerable(DbDataType.Int64, featureFIDs,
                    "TB_JOB_VERSION", "FID");

            foreach (KeyValuePair<string, IList<DataParameter>> parametrizedWhereTuple in parametrizedWhereTuples)
            {
                using (Command cmd = new Command(
                    String.Format(STATEMENTSELECTFIDJOBMODIFIED, parametrizedWhereTuple.Key), Document.Connection))
                {
                    // JobId is added before the IN parameters, and the statement refers to it by
                    // name as :JobId.
                    cmd.Parameters.Add(new DataParameter("JobId", DbDataType.Int64, currentJob.ID,
                        System.Data.ParameterDirection.Input));
                    cmd.Parameters.AddRange(parametrizedWhereTuple.Value);

                    using (DataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            featuresFIDsModifiedInOtherJobs.Add(rdr.GetInt64(0));
                        }
                    }
                }
            }

            return featuresFIDsModifiedInOtherJobs;
        }

        /// <summary>
        /// Looks the table up as a feature class first and otherwise as a plain database table. A
        /// missing table or attribute yields 0 rather than an error, so 0 covers both an unknown
        /// attribute and a zero length.
        /// </summary>
        internal int GetAttributeLength(string tableName, string attributeName)
        {
            if (String.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }

            if (String.IsNullOrEmpty(attributeName))
            {
                throw new ArgumentNullException("attributeName");
            }

            Autodesk.Map.IM.Data.Attribute attribute;

            FeatureClass fc = Document.Connection.FeatureClasses[tableName];

            if (fc != null)
            {
                attribute = fc.Attributes[attributeName];
                if (attribute == null)
                {
                    return 0;
                }
            }
            else
            {
                DBTable dbTable = new DBTable(Document.Connection, tableName);
                if (dbTable.Exists())
                {
                    attribute = dbTable.Attributes[attributeName];
                    if (attribute == null)
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }

            return GetAttributeLength(attribute);
        }

        internal int GetAttributeLength(DBTable dbTable, string attributeName)
        {
            if (dbTable == null)
            {
                throw new ArgumentNullException("dbTable");
            }

            Autodesk.Map.IM.Data.Attribute attribute = dbTable.Attributes[attributeName];

            if (attribute == null)
            {
                return 0;
            }

            return GetAttributeLength(attribute);
        }

        internal int GetAttributeLength(FeatureClass featureClass, string attributeName)
        {
            if (featureClass == null)
            {
                throw new ArgumentNullException("featureClass");
            }

            Autodesk.Map.IM.Data.Attribute attribute = featureClass.Attributes[attributeName];

            if (attribute == null)
            {
                return 0;
            }

            return GetAttributeLength(attribute);
        }

        /// <summary>
        /// Double attributes report their precision and all others their length; for example, a
        /// text column of length 50 gives 50.
        /// </summary>
        internal static int GetAttributeLength(Autodesk.Map.IM.Data.Attribute attribute)
        {
            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            if (attribute.Type == DataType.Double)
            {
                return attribute.Precision;
            }

            return attribute.Length;
        }

        /// <summary>
        /// Adds one to a number held as text, parsed with Convert.ToDecimal in the current culture:
        /// '41' gives '42', '1.5' gives '2.5' where '.' is the decimal separator, and '007' gives
        /// '8'. Null, empty or unparsable text returns false with nextNumber equal to the input.
        /// </summary>
        internal static bool TryNextNumber(string currentNumber, out string nextNumber)
        {
            if (String.IsNullOrEmpty(currentNumber))
            {
                nextNumber = currentNumber;
                return false;
            }

            try
            {
                decimal currentValue = Convert.ToDecimal(currentNumber);
                currentValue += 1;
                nextNumber = Convert.ToString(currentValue);
                return true;
            }
            catch (Exception)
            {
                nextNumber = currentNumber;
                return false;
            }
        }

        /// <summary>
        /// Orders domain entries by their Value text, case-insensitively under the current culture,
        /// so 'a' and 'A' compare equal. A null entry throws ArgumentNullException instead of being
        /// sorted first.
        /// </summary>
        internal class DomainEntriesValueComparer : IComparer<DomainEntry>
        {
            public int Compare(DomainEntry x, DomainEntry y)
            {
                if (x == null || y == null)
                {
                    throw new ArgumentNullException();
                }

                return String.Compare(x.Value, y.Value, true, CultureInfo.CurrentCulture);
            }
        }
        #endregion
    }
}
