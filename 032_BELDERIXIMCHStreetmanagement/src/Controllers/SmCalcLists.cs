/*
 * Maps the three co-section calculation texts from resources to the setting numbers 0 to 2, which
 * are the same numbers SectionsCalculateMethods uses, and converts a stored number back to its
 * text.
 */
using System.Collections.Generic;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.Controllers
{
    public class SmCalcLists
    {
        public Dictionary<string, int> CoSectionCalcList = new Dictionary<string, int>();

        public SmCalcLists()
        {
            // Add throws ArgumentException if two of these resource texts are equal.
            CoSectionCalcList.Add(Resources.smSetCoSectionLength, 0);
            CoSectionCalcList.Add(Resources.smSetCoSectionWidth, 1);
            CoSectionCalcList.Add(Resources.smSetCoSectionArea, 2);
        }

        public Dictionary<string, int> getCoSectionsCalcList()
        {
            return CoSectionCalcList;
        }

        /// <summary>
        /// Scans every entry and returns null if no value matches, for example for 5.
        /// </summary>
        public string getCoSectionCalcListTextFromSettings(int intFromSettings)
        {
            string result = null;

            foreach (KeyValuePair<string, int> entry in CoSectionCalcList)
            {
                if (entry.Value == intFromSettings)
                {
                    result = entry.Key;
                }
            }
            return result;
        }
    }
}
