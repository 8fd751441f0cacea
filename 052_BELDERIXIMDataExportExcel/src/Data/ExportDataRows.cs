/*
 * Collects the table for one feature class: header strings, data rows, an optional map of
 * attribute order, and the logger used for that export. Headers and rows are appended in the order
 * of the calls and handed out as the live lists, so callers can also change them directly.
 */
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.Data.Export.Excel.Logging;

namespace BELDERIX.IM.Data.Export.Excel.Data
{
    public class ExportDataRows
    {                
        readonly List<string> headers = new List<string>();
        readonly List<ExportDataRow> rows = new List<ExportDataRow>();

        /// <summary>
        /// Stays null until SetAttributeOrder is called. A later call replaces the whole map rather
        /// than merging into it.
        /// </summary>
        private Dictionary<int, string> attributeOrder;
        public Dictionary<int, string> AttributeOrder
        {
            get { return attributeOrder; }
        }

        public List<string> Headers
        {
            get { return headers; }
        } 

        public List<ExportDataRow> Rows
        {
            get { return rows; }
        }

        public FeatureClass FeatureClass { get; }

        public ExportLogger Logger { get; }

        public ExportDataRows(FeatureClass featureClass, ExportLogger exportLogger)
        {
            FeatureClass = featureClass;
            Logger = exportLogger;
        }

        public void SetAttributeOrder(Dictionary<int, string> order)
        {
            attributeOrder = order;
        }

        public void AddHeader(string header)
        {
            headers.Add(header);
        }

        public void AddRow(ExportDataRow row)
        {
            rows.Add(row);
        }
    }
}
