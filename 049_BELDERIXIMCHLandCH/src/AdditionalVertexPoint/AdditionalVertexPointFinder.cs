/*
 * Checks one polygon feature for vertices that appear in only one of two vertex tables returned by
 * the surface geometry helper. The constructor resolves the feature class by name and sets
 * IsReadyForCheck and Message. Call Check only when IsReadyForCheck is true, because Check uses
 * TsurFeatureClass and surfaceTool, which a failed setup leaves unset. Check loads the feature and
 * both vertex tables, and compares coordinates only when the row counts differ. It reports the
 * outcome as an AdditionalVertexPointResult whose status says which side has extra vertices or
 * which step failed.
 */
namespace BELDERIX.IM.CH.LandCH.AdditionalVertexPoint
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Autodesk.Map.IM.Data;

    internal class AdditionalVertexPointFinder
    {
        /// <summary>
        /// Only six statuses have a message here; indexing with NotChecked or either of the two
        /// "found" statuses throws KeyNotFoundException.
        /// </summary>
        internal static Dictionary<AdditionalVertexPointStatus, string> StatusMessages = new Dictionary<AdditionalVertexPointStatus, string>
        {
            { AdditionalVertexPointStatus.NoTsurError, Properties.Resources.AdditionVertexPointFinderNoTsurError },
            { AdditionalVertexPointStatus.NoGeometrieError, Properties.Resources.AdditionVertexPointFinderNoGeometrieError },
            { AdditionalVertexPointStatus.VerticeTsurError, Properties.Resources.AdditionVertexPointFinderVerticeTsurError },
            { AdditionalVertexPointStatus.VerticeLineError, Properties.Resources.AdditionVertexPointFinderVerticeLineError },
            { AdditionalVertexPointStatus.VerticeUnknownPositionError, Properties.Resources.AdditionVertexPointFinderLocationUndefined },
            { AdditionalVertexPointStatus.NoAdditionalVerticeFound, Properties.Resources.AdditionVertexPointFinderNoAdditionalVerticeFound }
        };

        /// <summary>
        /// The short texts cover just the geometry error and the two vertex-table errors.
        /// </summary>
        internal static Dictionary<AdditionalVertexPointStatus, string> StatusMessagesShort = new Dictionary<AdditionalVertexPointStatus, string>
        {
            { AdditionalVertexPointStatus.NoGeometrieError, Properties.Resources.AdditionVertexPointFinderNoGeometrieErrorShort },
            { AdditionalVertexPointStatus.VerticeTsurError, Properties.Resources.AdditionVertexPointFinderVerticeTsurErrorShort },
            { AdditionalVertexPointStatus.VerticeLineError, Properties.Resources.AdditionVertexPointFinderVerticeLineErrorShort }
        };

        private TBConnection tbConnection;

        /// <summary>
        /// Created only when the named feature class exists, even if that class is later rejected.
        /// </summary>
        private SurfaceGeometryDefinition surfaceTool;

        public FeatureClass TsurFeatureClass { get; private set; }

        public string Message { get; private set; } = string.Empty;

        public bool IsReadyForCheck { get; private set; }

        internal AdditionalVertexPointFinder(TBConnection connection, string tsurFeatureClassName)
        {
            this.tbConnection = connection;
            this.Init(tsurFeatureClassName);
        }

        /// <summary>
        /// Readiness requires an existing polygon class whose name ends with "_TSUR", and the
        /// suffix check is case-sensitive; failing either test sets Message and clears the flag.
        /// </summary>
        private void Init(string tsurFeatureClassName)
        {
            try
            {
                this.TsurFeatureClass = this.tbConnection.FeatureClasses[tsurFeatureClassName];
                if (this.TsurFeatureClass != null)
                {
                    this.surfaceTool = new SurfaceGeometryDefinition(this.tbConnection);
                    this.IsReadyForCheck = true;
                    if (this.TsurFeatureClass.Type != FeatureClassType.Polygon || !tsurFeatureClassName.EndsWith("_TSUR"))
                    {
                        this.Message = string.Format(Properties.Resources.AdditionVertexPointFinderWrongFeatureClassError, tsurFeatureClassName);
                        this.IsReadyForCheck = false;
                    }
                }
                else
                {
                    this.Message = string.Format(Properties.Resources.FeatureclassInexisted, tsurFeatureClassName);
                    this.IsReadyForCheck = false;
                }
            }
            catch
            {
                // An exception during lookup clears readiness without setting Message, so Message
                // stays empty in that case.
                this.IsReadyForCheck = false;
                return;
            }
        }

        /// <summary>
        /// Statuses are returned in order: missing feature, missing geometry, failure to read
        /// either vertex table, then the comparison result.
        /// </summary>
        internal AdditionalVertexPointResult Check(long fidTsurFeature)
        {
            var feature = this.TsurFeatureClass.GetFeature(fidTsurFeature);

            if (feature == null)
            {
                return new AdditionalVertexPointResult(fidTsurFeature, AdditionalVertexPointStatus.NoTsurError);
            }

            var featureGeometry = feature.Geometry;

            if (feature.Geometry == null)
            {
                return new AdditionalVertexPointResult(fidTsurFeature, AdditionalVertexPointStatus.NoGeometrieError);
            }

            DataTable vertexTsurTable;
            try
            {
                vertexTsurTable = this.surfaceTool.GetAreaTopoSurfaceVertices(feature.FID);
            }
            catch
            {
                return new AdditionalVertexPointResult(fidTsurFeature, AdditionalVertexPointStatus.VerticeTsurError);
            }

            DataTable vertexLineTable;
            try
            {
                vertexLineTable = this.surfaceTool.GetVertices(feature.FID);
            }
            catch
            {
                return new AdditionalVertexPointResult(fidTsurFeature, AdditionalVertexPointStatus.VerticeLineError);
            }

            // Only a difference in row count triggers the coordinate comparison, so two tables
            // with equal counts are reported as NoAdditionalVerticeFound without looking at their
            // coordinates.
            if (vertexTsurTable.Rows.Count != vertexLineTable.Rows.Count)
            {
                return this.GetAdditionalVertexPointCoordinate(fidTsurFeature, vertexTsurTable, vertexLineTable);
            }

            return new AdditionalVertexPointResult(fidTsurFeature, AdditionalVertexPointStatus.NoAdditionalVerticeFound);
        }

        /// <summary>
        /// Vertices that exist only in the first table take priority over those that exist only in
        /// the second. Except yields distinct texts, so duplicates can make the counts differ with
        /// no differing text. For example, five rows against four rows that share the same four
        /// distinct texts leave both differences empty and give VerticeUnknownPositionError.
        /// </summary>
        private AdditionalVertexPointResult GetAdditionalVertexPointCoordinate(long fidTsurFeature, DataTable vertexTsurTable, DataTable vertexLineTable)
        {
            var left = this.CreateVertexList(vertexTsurTable);

            var right = this.CreateVertexList(vertexLineTable);

            // Except is deferred, so Count() and ToList() each run the comparison again.
            var leftExceptRight = left.Except(right, new CoordinatePairWithTextValueComparer());
            if (leftExceptRight.Count() > 0)
            {
                return new AdditionalVertexPointResult(fidTsurFeature, AdditionalVertexPointStatus.AdditionalVerticeTsurFound, leftExceptRight.ToList());
            }

            var rightExceptLeft = right.Except(left, new CoordinatePairWithTextValueComparer());
            if (rightExceptLeft.Count() > 0)
            {
                return new AdditionalVertexPointResult(fidTsurFeature, AdditionalVertexPointStatus.AdditionalVerticeLineFound, rightExceptLeft.ToList());
            }

            return new AdditionalVertexPointResult(fidTsurFeature, AdditionalVertexPointStatus.VerticeUnknownPositionError);
        }

        /// <summary>
        /// Column 0 is read as X and column 1 as Y, and the text is "Y,X" with three decimals. For
        /// example, X=2600000.1234 and Y=1200000.5 give "1200000.500,2600000.123". Vertices that
        /// round to the same text are treated as the same vertex.
        /// </summary>
        private List<CoordinatePairWithTextValue> CreateVertexList(DataTable vertexTable)
        {
            List<CoordinatePairWithTextValue> coordPairList = new List<CoordinatePairWithTextValue>();

            foreach (DataRow row in vertexTable.Rows)
            {
                try
                {
                    var coordY = (double)row.ItemArray[1];
                    var coordX = (double)row.ItemArray[0];
                    // The "#.000" format drops a leading zero, so 0.5 becomes ".500", and it uses
                    // the current culture's decimal separator.
                    var textValue = string.Format("{0},{1}", coordY.ToString("#.000"), coordX.ToString("#.000"));
                    coordPairList.Add(new CoordinatePairWithTextValue(1, coordX, coordY, textValue));
                }
                catch
                {
                    // A value that is not a boxed double, such as DBNull, fails the cast; the row
                    // is then kept as raw text with no coordinate pair, so it still takes part in
                    // the comparison.
                    coordPairList.Add(new CoordinatePairWithTextValue(string.Format("{0},{1}", row.ItemArray[1].ToString(), row.ItemArray[0].ToString())));
                }
            }

            return coordPairList;
        }
    }
}
