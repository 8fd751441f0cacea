using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.Data.Transfer.Core.Transfer
{
    public static class TopologyHelper
    {
        //Suffix of connections
        private static string connEnding = "_CONN";

        //Suffixes which end with CONN but are no connections
        private static List<string> notConnEndings = new List<string>() { "_HOUSE_CONN" };

        //Suffixes which are not towards the user visible  
        private static List<string> topologyEndings = new List<string> { "_TSUR", "_TSER", "_TISL", "_TEDG", "_TCEN" };

        /// <summary>
        /// Check if the current feature class is a connection
        /// </summary>
        /// <param name="featureClassName"></param>
        /// <returns></returns>
        public static bool IsConnectionFeatureClass(string featureClassName)
        {
            // Checked first, because "_HOUSE_CONN" also ends with "_CONN" and would otherwise
            // count as a connection.
            if (notConnEndings.Any(ending => featureClassName.EndsWith(ending, StringComparison.InvariantCultureIgnoreCase)))
            {
                return false;
            }

            // ToLower is redundant alongside the ignore-case comparison, but it does not change
            // the result.
            if (featureClassName.ToLower().EndsWith(connEnding, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check is the current feature class is a topology in the application or not
        /// </summary>
        /// <param name="featureClassName"></param>
        /// <returns></returns>
        public static bool IsTopologyFeatureClass(string featureClassName)
        {
            // Connections count as topology classes too, so the merge skips relations whose parent
            // is a connection class.
            if (IsConnectionFeatureClass(featureClassName))
            {
                return true;
            }

            if (topologyEndings.Any(ending => featureClassName.EndsWith(ending, StringComparison.InvariantCultureIgnoreCase)))
                return true;

            return false;
        }
    }
}
