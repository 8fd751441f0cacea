// Stand-in for the Industry Model's PointNumberLayer: the point numbering settings of a document, with its active layer.
using System;
using Autodesk.Map.IM.Data;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer
{
    public class PointNumberLayer
    {
        /// <summary>
        /// The document's point numbering: valid when it has the TB_PN_LAYER table; its active layer is the
        /// row with ACTIVE = 1 (ID, PN_TYPE, INCREMENT_SIZE, PREFIX, ACTIVE), a document layer when it has a prefix.
        /// </summary>
        public static PointNumberLayer GetInstance(TBConnection connection)
        {
            var instance = new PointNumberLayer { IsValid = connection.ExistsTable("TB_PN_LAYER") };
            if (!instance.IsValid)
            {
                return instance;
            }
            using (var command = new SqliteCommand("SELECT PN_TYPE, INCREMENT_SIZE, PREFIX FROM TB_PN_LAYER WHERE ACTIVE = 1 ORDER BY ID LIMIT 1", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    var type = (PointNumberType)Enum.Parse(typeof(PointNumberType), Convert.ToString(reader[0]), true);
                    var prefix = reader[2] as string;
                    instance.ActiveLayer = string.IsNullOrEmpty(prefix) ? new PNLayer() : new PNDocumentLayer { Prefix = prefix };
                    instance.ActiveLayer.PNType = type;
                    instance.ActiveLayer.IncrementSize = Convert.ToInt32(reader[1]);
                }
            }
            return instance;
        }

        public bool IsValid { get; private set; }

        public PNLayer ActiveLayer { get; private set; }
    }
}
