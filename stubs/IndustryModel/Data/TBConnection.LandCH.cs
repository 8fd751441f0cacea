// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection: its data models, spatial
// tolerance, label classes and the chunked "in" conditions of its queries.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        /// <summary>The data models (modules) installed in the document.</summary>
        public DataModelCodeCollection DataModelCodes => new DataModelCodeCollection(this);

        /// <summary>The installed version of each data model.</summary>
        public DataModelCodeCollection Versions => DataModelCodes;

        /// <summary>The spatial tolerance of the document (1 mm).</summary>
        public double DefaultSpatialTolerance { get; set; } = 0.001;

        /// <summary>The document's default settings (its spatial settings hold the spatial tolerance).</summary>
        public Doc.DocumentSettings DefaultDocumentSettings => new Doc.DocumentSettings(this);

        /// <summary>Whether the document works with jobs (it has the job table).</summary>
        public bool IsJobEnabled => ExistsTable("TB_JOB");

        /// <summary>The label classes of the document.</summary>
        public Doc.LabelClasses Labels => new Doc.LabelClasses();

        /// <summary>
        /// Splits "COLUMN in (...)" conditions over the values into parameterized chunks (1000 values
        /// each, as Oracle allows), each with its parameters.
        /// </summary>
        public IEnumerable<KeyValuePair<string, IList<Provider.DataParameter>>> BuildMultipleInConditionsEnumerable(Provider.DbDataType type, IEnumerable<long> values, string tableAlias, string column)
        {
            var all = values.ToList();
            for (int start = 0; start < all.Count; start += 1000)
            {
                var parameters = all.Skip(start).Take(1000).Select((v, i) => new Provider.DataParameter($"in{start + i}", type, v, System.Data.ParameterDirection.Input)).ToList();
                yield return new KeyValuePair<string, IList<Provider.DataParameter>>(
                    $"{tableAlias}.{column} in ({string.Join(", ", parameters.Select(p => ":" + p.Name))})", parameters);
            }
        }
    }
}
