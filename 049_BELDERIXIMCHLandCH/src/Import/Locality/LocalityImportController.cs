/*
 * Pairs each feature already in the target connection with its counterpart in an import source,
 * across five locality feature classes, and then writes back the pairs the user selected.
 * LoadFeatures first checks that both connections carry the required attributes. It then wraps
 * every existing feature in a FeatureImport keyed by its identifier, and after that attaches the
 * matching import feature to each wrapper. LoadExistingFeatures must therefore run before
 * LoadImportFeatures. NPA6, group and name features are matched by identifier, while locality and
 * name-table features are matched by following related records through text, language and ILI1
 * references. The wrappers live in fields between LoadFeatures and ImportFeatures.
 */
using BELDERIX.API.Core.Logging;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.LandCH.Import.Locality.Helpers;
using BELDERIX.IM.CH.LandCH.Import.Locality.Model;
using BELDERIX.IM.CH.LandCH.Import.Locality.Extensions;
using BELDERIX.IM.CH.LandCH.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.CH.LandCH.Import.Locality
{
    internal class LocalityImportController
    {
        /// <summary>
        /// Keyed by LocalityImportIdentifier. LoadExistingFeatures fills these, and
        /// LoadImportFeatureClass then updates the same wrappers in place.
        /// </summary>
        private Dictionary<string, FeatureImport> importFeaturesNpa6;
        private Dictionary<string, FeatureImport> importFeaturesLocalityGroup;
        private Dictionary<string, FeatureImport> importFeaturesLocalityName;
        /// <summary>
        /// Kept as lists because these two classes are matched through related records, not by
        /// identifier lookup.
        /// </summary>
        private List<FeatureImport> importFeaturesLocality;
        private List<FeatureImport> importFeaturesLocalityNameTbl;
        /// <summary>
        /// Lazily built attribute maps keyed by feature class name; see the three
        /// Get…AttributeNames methods.
        /// </summary>
        private Dictionary<string, List<string>> ili1Attributes;
        private Dictionary<string, List<string>> idAttributes;
        private Dictionary<string, List<string>> valueAttributes;
        private TBConnection connection;
        private ILogger logger;

        /// <summary>
        /// The same class names are looked up in both the target and the import source connection.
        /// </summary>
        private readonly string fcNpa6Name = "LM_LO_NPA6";
        private readonly string fcLocalityGroupName = "LM_LO_LOCALITY_GROUP";
        private readonly string fcLocalityName = "LM_LO_LOCALITY";
        private readonly string fcLocalityNameName = "LM_LO_LOCALITY_NAME";
        private readonly string fcLocalityNameTblName = "LM_LO_LOCALITY_NAME_TBL";

        public LocalityImportController(TBConnection connection, ILogger logger)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }
            this.connection = connection;
            this.logger = logger;
        }

        /// <summary>
        /// Lädt alle zu updatenden Features
        /// </summary>
        internal List<FeatureImport> LoadFeatures(TBConnection importSourceConnection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(importSourceConnection));
            }

            // Failed checks have already logged their details, so null is returned instead of
            // throwing; callers must handle a null list.
            if (!CheckPreconditions(importSourceConnection))
            {
                return null;
            }

            // Any exception here is swallowed and logged once with a generic message. This
            // includes a duplicate identifier in LoadExistingFeatureClass and a non-numeric
            // FID_PARENT in the name-table lookup.
            try
            {
                LoadExistingFeatures();
                LoadImportFeatures(importSourceConnection);
            }
            catch
            {
                logger.WriteError(Properties.Resources.LocalityImport_ErrorLoadingFeatureClass);
                return null;
            }

            // Every existing wrapper is returned, matched or not, in this order: NPA6, groups,
            // names, localities, name tables.
            List<FeatureImport> featureImportsAll = new List<FeatureImport>();
            featureImportsAll.AddRange(importFeaturesNpa6.Values.ToList());
            featureImportsAll.AddRange(importFeaturesLocalityGroup.Values.ToList());
            featureImportsAll.AddRange(importFeaturesLocalityName.Values.ToList());
            featureImportsAll.AddRange(importFeaturesLocality);
            featureImportsAll.AddRange(importFeaturesLocalityNameTbl);

            return featureImportsAll;
        }

        internal void ImportFeatures(List<FeatureImport> importFeatures)
        {
            if (importFeatures == null)
            {
                throw new ArgumentNullException(nameof(importFeatures));
            }

            foreach (FeatureImport importFeature in importFeatures)
            {
                // Only entries the user flagged as Selected are written.
                if (importFeature.Selected)
                {
                    importFeature.WriteImport();
                }
            }
        }

        /// <summary>
        /// The target needs the copied and the identifying attributes. The import source also needs
        /// the ILI1 attributes, because the related-record lookups query them.
        /// </summary>
        private bool CheckPreconditions(TBConnection importSourceConnection)
        {
            if (!FeatureHelper.CheckFeaturesAndAttributes(connection, GetAttributeNamesToImport(), logger) ||
                !FeatureHelper.CheckFeaturesAndAttributes(connection, GetAdditionalAttributeNames(), logger))
            {
                logger.WriteError(Properties.Resources.LocalityImport_StructurIssue);
                return false;
            }

            if (!FeatureHelper.CheckFeaturesAndAttributes(importSourceConnection, GetAttributeNamesToImport(), logger) ||
                !FeatureHelper.CheckFeaturesAndAttributes(importSourceConnection, GetAdditionalAttributeNames(), logger) ||
                !FeatureHelper.CheckFeaturesAndAttributes(importSourceConnection, GetIli1AttributeNames(), logger))
            {
                logger.WriteError(Properties.Resources.LocalityImport_ImportStructurIssue);
                return false;
            }

            return true;
        }

        private void LoadExistingFeatures()
        {
            // Indexing by name relies on CheckPreconditions having confirmed that each class
            // exists.
            importFeaturesNpa6 = LoadExistingFeatureClass(connection.FeatureClasses[fcNpa6Name]);
            importFeaturesLocalityGroup = LoadExistingFeatureClass(connection.FeatureClasses[fcLocalityGroupName]);
            importFeaturesLocalityName = LoadExistingFeatureClass(connection.FeatureClasses[fcLocalityNameName]);

            // Identifiers are still required to build the wrappers, but only the values are kept
            // because matching happens by relation.
            importFeaturesLocality = LoadExistingFeatureClass(connection.FeatureClasses[fcLocalityName]).Values.ToList();
            importFeaturesLocalityNameTbl = LoadExistingFeatureClass(connection.FeatureClasses[fcLocalityNameTblName]).Values.ToList();
        }

        private void LoadImportFeatures(TBConnection importSourceConnection)
        {
            importFeaturesNpa6 = LoadImportFeatureClass(importSourceConnection.FeatureClasses[fcNpa6Name], importFeaturesNpa6);
            importFeaturesLocalityGroup = LoadImportFeatureClass(importSourceConnection.FeatureClasses[fcLocalityGroupName], importFeaturesLocalityGroup);
            importFeaturesLocalityName = LoadImportFeatureClass(importSourceConnection.FeatureClasses[fcLocalityNameName], importFeaturesLocalityName);

            // Each delegate supplies the class-specific chain of lookups to the shared list
            // overload below.
            Func<Feature, TBConnection, Feature> localityDelegate = (f, c) => GetRelatedImportFeatureLocality(f, c);
            importFeaturesLocality = LoadImportFeatureClass(importFeaturesLocality, localityDelegate, importSourceConnection);

            Func<Feature, TBConnection, Feature> localityTblDelegate = (f, c) => GetRelatedImportFeatureLocalityTbl(f, c);
            importFeaturesLocalityNameTbl = LoadImportFeatureClass(importFeaturesLocalityNameTbl, localityTblDelegate, importSourceConnection);
        }

        /// <summary>
        /// Attaches each import feature to the existing wrapper with the same identifier. Import
        /// features without a counterpart are ignored, and unmatched wrappers keep no import
        /// feature. The dictionary passed in is the one returned, modified in place.
        /// </summary>
        private Dictionary<string, FeatureImport> LoadImportFeatureClass(FeatureClass importFeatureClass, Dictionary<string, FeatureImport> importFeaturesList)
        {
            foreach (Feature feature in importFeatureClass.GetFeatures())
            {
                // If several import features share an identifier, each one is passed to
                // SetImportFeature in turn.
                if (importFeaturesList.ContainsKey(feature.LocalityImportIdentifier()))
                {
                    importFeaturesList[feature.LocalityImportIdentifier()].SetImportFeature(feature);
                }
            }

            return importFeaturesList;
        }

        /// <summary>
        /// Resolves the import counterpart of each wrapper through the delegate. A null result
        /// means no unique match, and the wrapper is left unchanged.
        /// </summary>
        private List<FeatureImport> LoadImportFeatureClass(List<FeatureImport> existingImportFeatures, Func<Feature, TBConnection, Feature> GetRelatedFeature, TBConnection importSourceConnection)
        {
            foreach (FeatureImport featureImport in existingImportFeatures)
            {
                Feature relatedFeature = GetRelatedFeature(featureImport.ExistingFeature, importSourceConnection);

                if (relatedFeature == null)
                {
                    continue;
                }
                featureImport.SetImportFeature(relatedFeature);
            }

            return existingImportFeatures;
        }

        /// <summary>
        /// A feature with an empty identifier is logged and skipped. A second feature with the same
        /// identifier makes Dictionary.Add throw, which aborts the whole load in LoadFeatures.
        /// </summary>
        private Dictionary<string, FeatureImport> LoadExistingFeatureClass(FeatureClass featureClass)
        {
            Dictionary<string, FeatureImport> existingFeatures = new Dictionary<string, FeatureImport>();

            foreach (Feature feature in featureClass.GetFeatures())
            {
                string identifier = feature.LocalityImportIdentifier();

                if (string.IsNullOrEmpty(identifier))
                {
                    logger.WriteError(string.Format(Properties.Resources.LocalityImport_AttributaValueMissing, featureClass.Name, feature.FID));
                    continue;
                }

                // The class name must be one of the five keys of GetAttributeNamesToImport, or the
                // indexer throws KeyNotFoundException.
                FeatureImport featureImport = new FeatureImport(feature, identifier, GetAttributeNamesToImport()[featureClass.Name], logger, true);
                existingFeatures.Add(featureImport.Identifier, featureImport);
            }

            return existingFeatures;
        }

        /// <summary>
        /// Follows this chain: local locality FID, then the local name whose FID_LO_LOCALITY equals
        /// it, then that name's TEXT and ID_LANGUAGE, then the import name with the same pair, then
        /// its ILI1_ID_REF_LO_LOCALITY, then the import locality with that ILI1_ID. For example,
        /// FID 42 gives "FID_LO_LOCALITY = '42'". Text Bern with language 1 then gives "TEXT =
        /// 'Bern' And ID_LANGUAGE = '1'". Any step that does not yield exactly one feature returns
        /// null.
        /// </summary>
        private Feature GetRelatedImportFeatureLocality(Feature existingFeature, TBConnection importSourceConnection)
        {
            TBConnection connectionLocal = existingFeature.FeatureClass.Connection;

            (string FIDAttributeName, string FIDAttributeValue)[] queryForLocalityNameLocal = new (string FIDAttributeName, string FIDAttributeValue)[]
            {
                (FIDAttributeName: "FID_LO_LOCALITY", FIDAttributeValue: existingFeature.FID.ToString())
            };

            // A locality with more than one local name matches more than once here, so it gets no
            // import counterpart.
            Feature localityName = SingleFeatureByAttributes(
                connectionLocal.FeatureClasses["LM_LO_LOCALITY_NAME"],
                queryForLocalityNameLocal);

            if (localityName == null)
            {
                return null;
            }

            (string FIDAttributeName, string FIDAttributeValue)[] queryForLocalityNameImport =
                localityName.GetFeatureAttributValues(new string[] { "TEXT", "ID_LANGUAGE" });

            if (queryForLocalityNameImport.IsAnyAttributeEmpty())
            {
                return null;
            }

            Feature importLocalityName = SingleFeatureByAttributes(
                importSourceConnection.FeatureClasses["LM_LO_LOCALITY_NAME"],
                queryForLocalityNameImport);

            if (importLocalityName == null)
            {
                return null;
            }

            (string FIDAttributeName, string FIDAttributeValue)[] queryForLocalityImport =
                importLocalityName.GetFeatureAttributValues(new string[] { "ILI1_ID_REF_LO_LOCALITY" });

            if (queryForLocalityImport.IsAnyAttributeEmpty())
            {
                return null;
            }

            // The array element is modified in place, so the reference value is searched in the
            // ILI1_ID column of the import localities.
            queryForLocalityImport[0].FIDAttributeName = "ILI1_ID";

            return SingleFeatureByAttributes(
                importSourceConnection.FeatureClasses["LM_LO_LOCALITY"],
                queryForLocalityImport);
        }

        /// <summary>
        /// FID_PARENT of the table entry gives the local name, read directly by FID. Its TEXT and
        /// ID_LANGUAGE find the import name. That name's ILI1_ID is then searched in
        /// ILI1_ID_LO_LOCALITY_NAME of the import name table.
        /// </summary>
        private Feature GetRelatedImportFeatureLocalityTbl(Feature existingFeature, TBConnection importSourceConnection)
        {
            TBConnection connectionLocal = existingFeature.FeatureClass.Connection;

            (string FIDAttributeName, string FIDAttributeValue)[] queryForLocalityNameLocal =
                existingFeature.GetFeatureAttributValues(new string[] { "FID_PARENT" });

            if (queryForLocalityNameLocal.IsAnyAttributeEmpty())
            {
                return null;
            }

            // Int64.Parse throws if FID_PARENT is not numeric.
            Feature localityName = connectionLocal.FeatureClasses["LM_LO_LOCALITY_NAME"].GetFeature(Int64.Parse(queryForLocalityNameLocal[0].FIDAttributeValue));

            if (localityName == null)
            {
                return null;
            }

            (string FIDAttributeName, string FIDAttributeValue)[] queryForLocalityNameImport =
                localityName.GetFeatureAttributValues(new string[] { "TEXT", "ID_LANGUAGE" });

            if (queryForLocalityNameImport.IsAnyAttributeEmpty())
            {
                return null;
            }

            Feature importLocalityName = SingleFeatureByAttributes(
                importSourceConnection.FeatureClasses["LM_LO_LOCALITY_NAME"],
                queryForLocalityNameImport);

            if (importLocalityName == null)
            {
                return null;
            }

            (string FIDAttributeName, string FIDAttributeValue)[] queryForLocalityImport =
                importLocalityName.GetFeatureAttributValues(new string[] { "ILI1_ID" });

            // Changes the column name in place so the import name's ILI1_ID is matched against the
            // name-table reference column.
            queryForLocalityImport[0].FIDAttributeName = "ILI1_ID_LO_LOCALITY_NAME";

            return SingleFeatureByAttributes(
                importSourceConnection.FeatureClasses["LM_LO_LOCALITY_NAME_TBL"],
                queryForLocalityImport);
        }

        /// <summary>
        /// Builds a filter such as "A = 'x' And B = 'y'", with every value quoted and escaped. A
        /// feature is returned only when exactly one matches; none or several yield null.
        /// </summary>
        private Feature SingleFeatureByAttributes(FeatureClass featureClass, (string FIDAttributeName, string FIDAttributeValue)[] attributes)
        {
            string query = string.Empty;

            foreach (var item in attributes)
            {
                if (string.IsNullOrEmpty(query))
                {
                    query = item.FIDAttributeName + " = '" + EscapeSqlValue(item.FIDAttributeValue) + "'";
                    continue;
                }
                query = query + " And " + item.FIDAttributeName + " = '" + EscapeSqlValue(item.FIDAttributeValue) + "'";
            }
            FeatureList featureList = featureClass.GetFeatures(query);

            if (featureList == null || featureList.Count != 1)
            {
                return null;
            }

            return featureList.First();
        }

        /// <summary>
        /// Doubles single quotes, so O'Neil becomes O''Neil. A null value stays null and
        /// concatenates as empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Attributes whose values are copied on import. FeatureImport receives the list for its
        /// class, and both connections are checked for them.
        /// </summary>
        private Dictionary<string, List<string>> GetAttributeNamesToImport()
        {
            if (valueAttributes != null)
            {
                return valueAttributes;
            }

            valueAttributes = new Dictionary<string, List<string>>();

            List<string> localityGroup = new List<string> { "IS_EMPTY" };
            valueAttributes.Add("LM_LO_LOCALITY_GROUP", localityGroup);

            List<string> locality = new List<string> { "ID_STATE", "CHANGING", "GEOM" };
            valueAttributes.Add("LM_LO_LOCALITY", locality);

            List<string> localityName = new List<string> { "SHORT_TEXT", "INDEX_TEXT" };
            valueAttributes.Add("LM_LO_LOCALITY_NAME", localityName);

            List<string> localityNpa6 = new List<string> { "GEOM", "ID_STATE", "CHANGING" };
            valueAttributes.Add("LM_LO_NPA6", localityNpa6);

            List<string> localityNameTbl = new List<string> { "GEOM", "ORIENTATION", "HORIZONTAL_ALIGNMENT", "VERTICAL_ALIGNMENT", "ID_FONTSIZE", "ID_TEXTSTYLE", "LABEL_DEF_ID", "LABEL_TEXT", "PRE", "SUF" };
            valueAttributes.Add("LM_LO_LOCALITY_NAME_TBL", localityNameTbl);

            return valueAttributes;
        }

        /// <summary>
        /// Attributes that relate or identify features. Both connections must have them, but they
        /// are not in the copied list.
        /// </summary>
        private Dictionary<string, List<string>> GetAdditionalAttributeNames()
        {
            if (idAttributes != null)
            {
                return idAttributes;
            }

            idAttributes = new Dictionary<string, List<string>>();

            List<string> localityGroup = new List<string> { "TEXT", "ID_LANGUAGE" };
            idAttributes.Add("LM_LO_LOCALITY_GROUP", localityGroup);

            List<string> locality = new List<string> { "FID_LO_LOCALITY_GROUP" };
            idAttributes.Add("LM_LO_LOCALITY", locality);

            List<string> localityName = new List<string> { "FID_LO_LOCALITY", "TEXT", "ID_LANGUAGE" };
            idAttributes.Add("LM_LO_LOCALITY_NAME", localityName);

            List<string> localityNpa6 = new List<string> { "FID_LO_LOCALITY", "NPA", "ADDITIONAL_NUMBER" };
            idAttributes.Add("LM_LO_NPA6", localityNpa6);

            List<string> localityNameTbl = new List<string> { "FID_PARENT" };
            idAttributes.Add("LM_LO_LOCALITY_NAME_TBL", localityNameTbl);

            return idAttributes;
        }

        /// <summary>
        /// ILI1 reference attributes, required only in the import source, where the relation
        /// lookups use them.
        /// </summary>
        private Dictionary<string, List<string>> GetIli1AttributeNames()
        {
            if (ili1Attributes != null)
            {
                return ili1Attributes;
            }

            ili1Attributes = new Dictionary<string, List<string>>();

            List<string> localityGroup = new List<string> { "ILI1_ID" };
            ili1Attributes.Add("LM_LO_LOCALITY_GROUP", localityGroup);

            List<string> locality = new List<string> { "ILI1_ID", "ILI1_ID_REF_LOCALITY_GROUP" };
            ili1Attributes.Add("LM_LO_LOCALITY", locality);

            List<string> localityName = new List<string> { "ILI1_ID", "ILI1_ID_REF_LO_LOCALITY" };
            ili1Attributes.Add("LM_LO_LOCALITY_NAME", localityName);

            List<string> localityNpa6 = new List<string> { "ILI1_ID", "ILI1_ID_REF_LO_LOCALITY" };
            ili1Attributes.Add("LM_LO_NPA6", localityNpa6);

            List<string> localityNameTbl = new List<string> { "ILI1_ID", "ILI1_ID_LO_LOCALITY_NAME" };
            ili1Attributes.Add("LM_LO_LOCALITY_NAME_TBL", localityNameTbl);

            return ili1Attributes;
        }
    }
}
