/*
 * Holds one export selection: the chosen model id, which defaults to 0, and the ids of the tables
 * checked in that model.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Interlis2.Controler
{
    internal sealed class ExportModelSelection
    {
        #region Variablen

        private IList<long> checkedTableIds = new System.Collections.Generic.List<long>();

        #endregion

        #region Properties

        internal long ModelId
        {
            get;
            set;
        }

        internal IList<long> CheckedTableIds
        {
            get { return this.checkedTableIds; }
            set
            {
                // Rejecting null keeps CheckedTableIds a usable list at all times; it starts
                // empty.
                if (value == null)
                    throw new ArgumentNullException("value");
                this.checkedTableIds = value;
            }
        }
        #endregion
    }
}
