/*
 * Holds three fixed option lists that map localized captions to integer codes for how point,
 * manhole and section heights are calculated, and turns a stored integer back into its caption.
 * Each list is filled once in the constructor. The getters return the live dictionaries, so a
 * caller that changes them also changes what later lookups find.
 */
using System.Collections.Generic;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Controllers
{
    public class WasteWaterCalcLists
    {
        public Dictionary<string, int> PointCalcList = new Dictionary<string, int>();
        public Dictionary<string, int> ManholeCalcList = new Dictionary<string, int>();
        public Dictionary<string, int> SectionCalcList = new Dictionary<string, int>();

        /// <summary>
        /// Codes for points and manholes are top height 0, bottom height 1 and depth 2. Codes for
        /// sections are bottom height 0, depth 1 and step 2. Captions come from resources and must
        /// be distinct within a list, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        public WasteWaterCalcLists()
        {
            PointCalcList.Add(Resources.wwSetCPointTopHeight, 0);
            PointCalcList.Add(Resources.wwSetCPointDepth, 2);
            PointCalcList.Add(Resources.wwSetCPointBottomHeight, 1);

            ManholeCalcList.Add(Resources.wwSetCManholeTopHeight, 0);
            ManholeCalcList.Add(Resources.wwSetCManholeDepth, 2);
            ManholeCalcList.Add(Resources.wwSetCManholeBottomHeigth, 1);

            SectionCalcList.Add(Resources.wwSetCSectionDepth, 1);
            SectionCalcList.Add(Resources.wwSetCSectionStep, 2);
            SectionCalcList.Add(Resources.wwSetCSectionBottomHeight, 0);
        }

        public Dictionary<string, int> GetPointsCalcList()
        {
            return this.PointCalcList;
        }

        /// <summary>
        /// Looks up by value and returns the caption whose code equals the setting, so 2 gives the
        /// point depth caption. A code not in the list returns null. The loop does not stop at the
        /// first match, so if codes were duplicated the last entry enumerated would win.
        /// </summary>
        public string getPointsCalcListTextFromSettings(int intFromSettings)
        {
            string result = null;

            foreach (KeyValuePair<string, int> entry in this.PointCalcList)
            {
                if (entry.Value == intFromSettings)
                {
                    result = entry.Key;
                }
            }

            return result;
        }
        
        public Dictionary<string, int> GetManholeCalcList()
        {
            return this.ManholeCalcList;
        }

        /// <summary>
        /// Does the same reverse lookup over the manhole list, so 1 gives the bottom height
        /// caption.
        /// </summary>
        public string GetManholeCalcListTextFromSettings(int intFromSettings)
        {
            string result = null;

            foreach (KeyValuePair<string, int> entry in this.ManholeCalcList)
            {
                if (entry.Value == intFromSettings)
                {
                    result = entry.Key;
                }
            }

            return result;
        }

        public Dictionary<string, int> GetSectionsCalcList()
        {
            return this.SectionCalcList;
        }

        /// <summary>
        /// Does the same reverse lookup over the section list, where 0 gives the bottom height
        /// caption and 2 the step caption.
        /// </summary>
        public string GetSectionCalcListTextFromSettings(int intFromSettings)
        {
            string result = null;

            foreach (KeyValuePair<string, int> entry in this.SectionCalcList)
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
