/*
 * Pairs an existing database feature with an incoming import feature of the same class and derives
 * a ChangeState for the pair. An instance starts from one side: an existing feature gives Deleted
 * until SetImportFeature supplies its match, and an import-only feature gives New. When a match
 * arrives, every name in AttributesToImport is compared and the differing ones are recorded, which
 * sets the geometry and attribute flags of the state. WriteImport then copies only those recorded
 * attributes onto the existing feature and saves it. The geometry tolerance is read once and
 * cached in a static field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.LandCH.Import.Locality.Enums;

namespace BELDERIX.IM.CH.LandCH.Import.Locality.Model
{
    public sealed class FeatureImport
    {
        /// <summary>
        /// Cache for the Tolerance
        /// </summary>
        private static double? tolerance;

        private BELDERIX.API.Core.Logging.ILogger logger;

        /// <summary>
        /// if the Geometry is Equals2D the Tolerance is needed
        /// </summary>
        private double Tolerance
        {
            get
            {
                return GetTolerance();
            }
        }

        public string FeatureClassName { get; private set; }
        public string ImportFeatureIli1Id { get; private set; }
        public string Identifier { get; private set; }
        /// <summary>
        /// New rows start selected.
        /// </summary>
        public bool Selected { get; set; } = true;
        public ChangeState ChangeState { get; private set; }
        public Feature ExistingFeature { get; private set; }
        public Feature ImportFeature { get; private set; }
        /// <summary>
        /// Created only in LoadChanges, so it stays null until an import feature is matched to an
        /// existing one.
        /// </summary>
        private List<string> AttributesWithChanges { get; set; }
        private List<string> AttributesToImport { get; set; }

        public string ExistingFeatureCaption
        {
            get
            {
                if (ExistingFeature == null)
                {
                    return string.Empty;
                }

                return string.Format("{0} - FID: {1}", FeatureClassName, ExistingFeature.FID);
            }
        }

        public string ImportFeatureCaption
        {
            get
            {
                if (string.IsNullOrEmpty(ImportFeatureIli1Id))
                {
                    return string.Empty;
                }

                return FeatureClassName + " - ILI1_ID: " + ImportFeatureIli1Id;
            }
        }

        /// <summary>
        /// isExistingFeature decides which side the feature fills, and the other side is left null.
        /// </summary>
        public FeatureImport(Feature feature, string identifier, List<string> attributesToImport, ILogger logger, bool isExistingFeature = true)
        {
            if (feature == null)
            {
                throw new ArgumentNullException();
            }

            Identifier = identifier;
            AttributesToImport = attributesToImport;
            this.logger = logger;
            FeatureClassName = feature.FeatureClass.Name;

            if (isExistingFeature)
            {
                ExistingFeature = feature;
                // Deleted holds until a matching import feature is given through SetImportFeature.
                ChangeState = ChangeState.Deleted;
            }
            else
            {
                SetImportFeature(feature);
            }
        }

        public void SetImportFeature(Feature feature)
        {
            if (feature == null)
            {
                throw new ArgumentNullException();
            }

            // The feature must belong to the class captured when the instance was built.
            if (feature.FeatureClass.Name != FeatureClassName)
            {
                throw new ArgumentException(string.Format(Properties.Resources.LocalityImport_ExceptionWrongFeatureClass, FeatureClassName));
            }

            ImportFeature = feature;
            // Without an ILI1_ID attribute the id is empty, which also makes ImportFeatureCaption
            // empty.
            ImportFeatureIli1Id = feature.Attributes["ILI1_ID"]?.Value.ToString() ?? string.Empty;

            if (ExistingFeature == null)
            {
                ChangeState = ChangeState.New;
            }
            else
            {
                // Resetting to NoChanges before LoadChanges lets a repeated call recompute the
                // state from scratch. LoadChanges also starts a fresh change list.
                ChangeState = ChangeState.NoChanges;
                LoadChanges();
            }
        }

        public void WriteImport()
        {
            // Short-circuit order matters here. AttributesWithChanges is read only when both
            // features are set, which is exactly when LoadChanges has created it. Unmatched or
            // unchanged pairs write nothing.
            if (ExistingFeature == null || ImportFeature == null || AttributesWithChanges.Count == 0)
            {
                return;
            }

            string attributsListString = string.Empty;
            foreach (var attributName in AttributesWithChanges)
            {
                var existingFeatureAttribute = ExistingFeature.Attributes[attributName];
                var importFeatureAttribute = ImportFeature.Attributes[attributName];
                // This changes the value in memory only; UpdateFeature below persists it.
                existingFeatureAttribute.Value = importFeatureAttribute.Value;

                attributsListString += attributName + " ,";
            }

            // Anything UpdateFeature assigns back to the local variable is not copied into
            // ExistingFeature.
            Feature existingFeature = ExistingFeature;/// A property cannot be passed as ref parameter
            ExistingFeature.FeatureClass.UpdateFeature(ref existingFeature);

            // Removes the trailing " ," separator. For example, "TEXT ,ID_LANGUAGE ," becomes
            // "TEXT ,ID_LANGUAGE". The list is known to be non-empty because of the guard above.
            attributsListString = attributsListString.Substring(0, attributsListString.Length - 2);
            logger.WriteInformation(string.Format(Properties.Resources.LocalityImport_ImportedAttributes, FeatureClassName, ExistingFeature.FID, attributsListString));
        }

        /// <summary>
        /// Checks the difference between the ExistingFeature and the ImportFeature
        /// </summary>
        private void LoadChanges()
        {
            if (ExistingFeature == null || ImportFeature == null)
            {
                return;
            }

            AttributesWithChanges = new List<string>();

            foreach (var attributName in AttributesToImport)
            {
                CheckAttributeForChanges(attributName);
            }
        }

        /// <summary>
        /// Checks if the attribut has changed and sets the ChangeState
        /// </summary>
        /// <param name="attributName"></param>
        private void CheckAttributeForChanges(string attributName)
        {
            var existingFeatureAttribute = ExistingFeature.Attributes[attributName];
            var importFeatureAttribute = ImportFeature.Attributes[attributName];

            // Missing or DBNull values are settled without a comparison, and that step may already
            // record a change.
            if (IsAnyAttributeNull(existingFeatureAttribute, importFeatureAttribute, attributName))
            {
                return;
            }

            Func<Autodesk.Map.IM.Data.Attribute, Autodesk.Map.IM.Data.Attribute, bool> isChanged;
            // "geom" is matched in any letter case. It is compared by geometry within the
            // tolerance, not by attribute value, and the lambda ignores its arguments.
            if (attributName.ToLower() == "geom")
            {
                // Every comparer returns true when the two sides are equal, so the check below
                // records a change when it returns false.
                isChanged = (x, y) => ExistingFeature.Geometry.Equals2DPredicate(Tolerance)(ImportFeature.Geometry);
            }
            else if (existingFeatureAttribute.Value.GetType().IsPrimitive)
            {
                isChanged = (x, y) => x.Value.Equals(y.Value);
            }
            else if (existingFeatureAttribute.Value.GetType() == typeof(string))
            {
                isChanged = (x, y) => x.ValueString == y.ValueString;
            }
            else
            {
                logger.WriteWarning("Es konnte nicht ausgewertet werden, ob sich das Attribut[" + attributName + "], der Objektklasse [" + FeatureClassName + "] verändert hat.");
                return;
            }

            // If the comparison throws, for example while reading the tolerance, a warning is
            // logged and the attribute counts as unchanged.
            try
            {
                if (!isChanged(existingFeatureAttribute, importFeatureAttribute))
                {
                    AttributesWithChanges.Add(attributName);
                    SetAttributeChanged(attributName);
                }
            }
            catch
            {
                logger.WriteWarning(string.Format(Properties.Resources.LocalityImport_ChangesCouldNotBeEvaluated, attributName, FeatureClassName));
            }
        }

        /// <summary>
        /// Sets the ChangeState of the Feature to the corresponding value if an attribut has changed.
        /// </summary>
        /// <param name="attributName"></param>
        private void SetAttributeChanged(string attributName)
        {
            // The flags only accumulate. For example, a TEXT change turns NoChanges into
            // AttributeChanged, and a later geom change turns it into AttributeAndGeomChanged,
            // which never reverts.
            if (ChangeState == ChangeState.AttributeAndGeomChanged)
            {
                return;
            }

            if (attributName.ToLower() == "geom")
            {
                if (ChangeState == ChangeState.GeomChanged)
                {
                    return;
                }
                else if (ChangeState == ChangeState.AttributeChanged)
                {
                    ChangeState = ChangeState.AttributeAndGeomChanged;
                }
                else
                {
                    ChangeState = ChangeState.GeomChanged;
                }
            }
            else
            {
                if (ChangeState == ChangeState.AttributeChanged)
                {
                    return;
                }
                else if (ChangeState == ChangeState.GeomChanged)
                {
                    ChangeState = ChangeState.AttributeAndGeomChanged;
                }
                else
                {
                    ChangeState = ChangeState.AttributeChanged;
                }
            }
        }

        /// <summary>
        /// Checks if one of the Attributes is null
        /// </summary>
        /// <param name="existingFeatureAttribute"></param>
        /// <param name="importFeatureAttribute"></param>
        /// <param name="attributName"></param>
        /// <returns>true, if any of the requested Attributes is null</returns>
        private bool IsAnyAttributeNull(Autodesk.Map.IM.Data.Attribute existingFeatureAttribute, Autodesk.Map.IM.Data.Attribute importFeatureAttribute, string attributName)
        {
            // A missing attribute on either side is logged and skipped, with no change recorded.
            if (existingFeatureAttribute == null || importFeatureAttribute == null)
            {
                logger.WriteWarning(string.Format(Properties.Resources.LocalityImport_ChangesCouldNotBeEvaluated, attributName, FeatureClassName));

                return true;
            }
            else if (existingFeatureAttribute.IsDBNull && importFeatureAttribute.IsDBNull)
            {
                /// No need to check -> no changes
                return true;
            }
            else if (existingFeatureAttribute.IsDBNull || importFeatureAttribute.IsDBNull)
            {
                /// There are allready different null values -> no need to check
                AttributesWithChanges.Add(attributName);
                // For example, an existing DBNull against an imported value counts as changed
                // without comparing the values.
                SetAttributeChanged(attributName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get Tolerance
        /// </summary>
        private double GetTolerance()
        {
            // The tolerance is computed once per process, from the first instance that needs it.
            if (!tolerance.HasValue)
            {
                double spatialTolerance;
                // Reads the SpatialTolerance setting from the existing feature's connection. First
                // throws when no setting has that name, and that exception reaches the caller's
                // try block.
                if (double.TryParse(ExistingFeature.FeatureClass.Connection.DefaultDocumentSettings.SpatialSettings.GetSpatialSettingProperties().Values
                                    .ToList().SelectMany(s => s).Where(s => s.Name == "SpatialTolerance").First().Value?.ToString(), out spatialTolerance))
                {
                    tolerance = spatialTolerance;
                }
                else
                {
                    // This fallback is used when the setting's value is null or does not parse as
                    // a double.
                    tolerance = 0.0005;
                }
            }

            return (double)tolerance;
        }
    }
}
