using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using System.Windows.Forms;

/// Functions for Batch - Export without ui

namespace BELDERIX.IM.CH.Interlis2.Interface
{
    /// <summary>
    /// Interface for Batch - Configuration 
    /// </summary>
    public interface IBatchConfiguration
    {
        /// <summary>
        /// Get all Models from database
        /// Pair.First is ModelId
        /// Pair.Second is ModelName
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        Dictionary<long, string> GetModels(TBConnection connection);

        /// <summary>
        /// Get all Topics and Tables from selected Model 
        /// (if IliModelId = 0 get it from database)
        /// Pair.First = Topic Name (Key)
        /// Pair.Second = Table List (Value)
        /// </summary>
        /// <returns></returns>
        Dictionary<string, List<string>> GetTopicsAndTables(long IliModelId, TBConnection connection);

        /// <summary>
        /// Get TreeView containing all topics and tables as nodes
        /// </summary>
        /// <returns></returns>
        TreeNode GetTreeView(long IliModelId, TBConnection connection);
    }
}
