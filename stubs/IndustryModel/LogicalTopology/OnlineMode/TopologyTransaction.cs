// Stand-in for the Industry Model's Autodesk.Map.IM.LogicalTopology.OnlineMode.TopologyTransaction:
// edits the links of a logical topology; SaveToDb stores the links added in the document's table
// TB_LTOPO_LINK (TOPOLOGY_ID, FROM_FID, FROM_CLASS_ID, TO_FID, TO_CLASS_ID, FLOW), made when missing.
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Mono.Data.Sqlite;
using LogicalTopologyType = Autodesk.Map.IM.Data.Doc.Topologies.LogicalTopology;

namespace Autodesk.Map.IM.LogicalTopology.OnlineMode
{
    public class TopologyTransaction : IDisposable
    {
        private readonly TBConnection connection;
        private readonly LogicalTopologyType topology;
        private readonly List<Tuple<TopologyFeature, TopologyFeature, LogicalTopologyType.Flow>> links = new List<Tuple<TopologyFeature, TopologyFeature, LogicalTopologyType.Flow>>();

        public TopologyTransaction(TBConnection connection, LogicalTopologyType topology)
        {
            this.connection = connection;
            this.topology = topology;
        }

        /// <summary>The feature of that FID and class as a member of the topology.</summary>
        public TopologyFeature GetTopologyFeature(long fid, long featureClassId) => new TopologyFeature(fid, featureClassId);

        /// <summary>Links the two features, the flow going as given.</summary>
        public void AddLink(TopologyFeature from, TopologyFeature to, LogicalTopologyType.Flow flow) => links.Add(Tuple.Create(from, to, flow));

        public void SaveToDb()
        {
            using (var command = new SqliteCommand("CREATE TABLE IF NOT EXISTS TB_LTOPO_LINK (TOPOLOGY_ID INTEGER, FROM_FID INTEGER, FROM_CLASS_ID INTEGER, TO_FID INTEGER, TO_CLASS_ID INTEGER, FLOW TEXT)", connection.Database))
            {
                command.ExecuteNonQuery();
            }
            foreach (var link in links)
            {
                using (var command = new SqliteCommand("INSERT INTO TB_LTOPO_LINK VALUES (@topology, @fromFid, @fromClass, @toFid, @toClass, @flow)", connection.Database))
                {
                    command.Parameters.AddWithValue("@topology", topology.ID);
                    command.Parameters.AddWithValue("@fromFid", link.Item1.FID);
                    command.Parameters.AddWithValue("@fromClass", link.Item1.FeatureClassId);
                    command.Parameters.AddWithValue("@toFid", link.Item2.FID);
                    command.Parameters.AddWithValue("@toClass", link.Item2.FeatureClassId);
                    command.Parameters.AddWithValue("@flow", link.Item3.ToString());
                    command.ExecuteNonQuery();
                }
            }
            links.Clear();
        }

        public void Dispose() => links.Clear();
    }
}
