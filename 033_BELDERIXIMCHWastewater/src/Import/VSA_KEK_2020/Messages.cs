/*
 * Maps each of the four import result statuses to its localized message text from the resources,
 * so a finished import can look up the text for its outcome by status.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020
{
    internal class Messages
    {
        internal Dictionary<ResultStatus, string> GetResultMessages { get; } = new Dictionary<ResultStatus, string>
        {
            { ResultStatus.Success, Properties.Resources.VSAKEKImport_MsgSuccess },
            { ResultStatus.Warning, Properties.Resources.VSAKEKImport_MsgWarning },
            { ResultStatus.Error, Properties.Resources.VSAKEKImport_MsgError },
            { ResultStatus.Abortion, Properties.Resources.VSAKEKImport_MsgAbortion }
        };
    }
}
