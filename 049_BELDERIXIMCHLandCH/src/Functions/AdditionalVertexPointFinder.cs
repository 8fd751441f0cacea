/*
 * Finds extra vertex points on a surface feature by comparing two vertex queries from
 * SurfaceGeometryDefinition, GetAreaTopoSurfaceVertices and GetVertices. The constructor resolves
 * the feature class and sets IsReadyForCheck and Message. Check should run only when
 * IsReadyForCheck is true: if the class was not found or Init threw, TsurFeatureClass or
 * surfaceTool can be null and Check would throw. Check returns true only when both queries give
 * the same number of rows. Otherwise it returns a message listing the coordinates found in only
 * one list, compared as strings built by CreateVertexList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Map.IM.Data;
using System.Data;
using BELDERIX.IM.CH.LandCH.Properties;

namespace BELDERIX.IM.CH.LandCH.Functions
{
    class AdditionalVertexPointFinder
    {
        private TBConnection tbConnection = null;
        public FeatureClass TsurFeatureClass { get; private set; }
        private SurfaceGeometryDefinition surfaceTool;
        public string Message { get; private set; } = string.Empty;
        /// <summary>
        /// False when the class is missing, is not a SURFACE class, has a name not ending in
        /// "_TSUR", or Init threw; in the last case Message stays empty.
        /// </summary>
        public bool IsReadyForCheck { get; private set; }

        internal AdditionalVertexPointFinder(TBConnection connection, string tsurFeatureClassName )
        {
            this.tbConnection = connection;
            Init(tsurFeatureClassName);
        }

        private void Init(string tsurFeatureClassName)
        {
            try
            {
                TsurFeatureClass = tbConnection.FeatureClasses[tsurFeatureClassName];
                if (TsurFeatureClass != null)
                {
                    surfaceTool = new SurfaceGeometryDefinition(tbConnection);
                    // Set to true first and reset below, so both tests must pass: a SURFACE class
                    // named "LM_X" fails, as does "LM_X_TSUR" of another type; the suffix test is
                    // case-sensitive.
                    IsReadyForCheck = true;

                    if (TsurFeatureClass.Type != FeatureClassType.SURFACE || !tsurFeatureClassName.EndsWith("_TSUR"))
                    {
                        Message = string.Format(Properties.Resources.AdditionVertexPointFinderWrongFeatureClassError, tsurFeatureClassName);
                        IsReadyForCheck = false;
                    }
                }
                else
                {
                    Message = string.Format(Properties.Resources.FeatureclassInexisted, tsurFeatureClassName);
                    IsReadyForCheck = false;
                }
            }
            catch
            {
                // Every exception is swallowed here, leaving only the flag to show the failure.
                IsReadyForCheck = false;
            }
            
        }

        /// <summary>
        /// The checks run in order (feature, geometry, TSUR vertex query, line vertex query), and
        /// each failure returns false with its own resource message before any comparison.
        /// </summary>
        internal Tuple<bool, string> Check(long fidTsurFeature)
        {
            Feature tsurFeature = TsurFeatureClass.GetFeature(fidTsurFeature);
            if (tsurFeature == null)
            {
                return new Tuple<bool, string>(false, Properties.Resources.AdditionVertexPointFinderNoTsurError);
            }
            if (tsurFeature.Geometry == null)
            {
                return new Tuple<bool, string>(false, Properties.Resources.AdditionVertexPointFinderNoGeometrieError);
            }

            DataTable vertexTsurTable;
            try
            {
                vertexTsurTable = surfaceTool.GetAreaTopoSurfaceVertices(tsurFeature.FID);
            }
            catch
            {
                return new Tuple<bool, string>(false, Properties.Resources.AdditionVertexPointFinderVerticeTsurError);
            }

            DataTable vertexLineTable;
            try
            {
                vertexLineTable = surfaceTool.GetVertices(tsurFeature.FID);
            }
            catch
            {
                return new Tuple<bool, string>(false, Properties.Resources.AdditionVertexPointFinderVerticeLineError);
            }

            // Only the row counts decide the result, so equal counts with different coordinates
            // still give true; with 5 TSUR rows and 4 line rows the coordinates are looked up.
            if (vertexTsurTable.Rows.Count != vertexLineTable.Rows.Count)
            {
                string verticeLocation = GetAdditionlaVertexPointCoordinate(vertexTsurTable, vertexLineTable);


                return new Tuple<bool, string>(false, string.Format(Properties.Resources.AdditionVertexPointFinderAdditionalVerticeFoundError, fidTsurFeature, verticeLocation));
            }
            else
            {
                return new Tuple<bool, string>(true, Properties.Resources.AdditionVertexPointFinderNoAdditionalVerticeFound);
            }
        }

        private string GetAdditionlaVertexPointCoordinate(DataTable vertexTsurTable, DataTable vertexLineTable)
        {
            var vertexListTsur = CreateVertexList(vertexTsurTable);
            var vertexListLine = CreateVertexList(vertexLineTable);

            // Except yields distinct values, so a vertex repeated in one list, such as a closing
            // point, is not counted as a difference.
            var differencesTsur = vertexListTsur.Except(vertexListLine);
            if (differencesTsur.Count() > 0)
            {
                StringBuilder sb = new StringBuilder();
                bool firstValue = true;
                foreach (var tsurVertex in differencesTsur)
                {
                    if (firstValue)
                    {
                        // The first coordinate fills {0} of the resource text, and later ones are
                        // joined with ", "; for TSUR {A,B,C,D} against line {A,B,C}, only D is
                        // reported.
                        sb.Append(string.Format(Properties.Resources.AdditionVertexPointFinderTsurCoordinates, tsurVertex));
                        firstValue = false;
                    }
                    else
                    {
                        sb.Append( $", {tsurVertex}");
                    }
                }
                return sb.ToString();
            }
           
            
            // The line side is checked only when the TSUR side has no differences, and its extra
            // items are joined with "; ".
            var differencesLine = vertexListLine.Except(vertexListTsur);
            if (differencesLine.Count() > 0)
            {
                StringBuilder sb = new StringBuilder();
                bool firstValue = true;
                foreach (var lineVertex in differencesLine)
                {
                    if (firstValue)
                    {
                        sb.Append(string.Format(Properties.Resources.AdditionVertexPointFinderLineCoordinates, lineVertex));
                        firstValue = false;
                    }
                    else
                    {
                        sb.Append( $"; {lineVertex}");
                    }
                }
                return sb.ToString();
            }

            // This happens when the counts differ but both lists hold the same distinct values,
            // for example because of duplicate vertices.
            return Properties.Resources.AdditionVertexPointFinderLocationUndefined;
        }

        private List<string> CreateVertexList(DataTable vertexTable)
        {
            List<string> vertexList = new List<string>();

            foreach (DataRow coordinate in vertexTable.Rows)
            {
                try
                {
                    // Column 1 comes first, then column 0, each rounded to three decimals:
                    // 2600000.12345 becomes "2600000.123", and since "#" drops a zero integer
                    // part, 0.5 becomes ".500".
                    vertexList.Add($"{((double)coordinate.ItemArray[1]).ToString("#.000")},{ ((double)coordinate.ItemArray[0]).ToString("#.000")}");
                }
                catch
                {
                    // When a value is not a double, its raw ToString text is used without
                    // rounding.
                    vertexList.Add($"{coordinate.ItemArray[1].ToString()},{coordinate.ItemArray[0].ToString()}");
                }
            }

            return vertexList;
        }
    }
}
