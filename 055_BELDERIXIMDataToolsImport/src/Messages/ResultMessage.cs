/*
 * Maps each ResultStatus to a localized result text, with one table for import runs and one for
 * check-only runs. The getters use the dictionary indexer, so a status missing from a table throws
 * KeyNotFoundException. Success, Warning, Error and Abortion are in both tables.
 */
using BELDERIX.IM.Data.Tools.Import.Properties;

using System.Collections.Generic;

namespace BELDERIX.IM.Data.Tools.Import.Messages
{
  internal static class ResultMessage
  {
    private static Dictionary<ResultStatus, string> importMessages = new Dictionary<ResultStatus, string>
    {
      {ResultStatus.Success, Resources.ImportMsgSuccess},
      {ResultStatus.Warning, Resources.ImportMsgWarning},
      {ResultStatus.Error, Resources.ImportMsgError},
      {ResultStatus.Abortion, Resources.ImportMsgAbortion}
    };

    private static Dictionary<ResultStatus, string> checkMessages = new Dictionary<ResultStatus, string>
    {
      {ResultStatus.Success, Resources.CheckMsgSuccess},
      {ResultStatus.Warning, Resources.CheckMsgWarning},
      {ResultStatus.Error, Resources.CheckMsgError},
      {ResultStatus.Abortion, Resources.CheckMsgAbortion}
    };

    internal static string GetImportMessage(ResultStatus resultStatus)
    {
      return importMessages[resultStatus];
    }

    internal static string GetCheckMessage(ResultStatus resultStatus)
    {
      return checkMessages[resultStatus];
    }
  }
}
