/*
 * Contract for one named import step that can run synchronously or asynchronously, each run
 * reporting success, abortion, error or warning.
 */
using System.Threading.Tasks;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.ImportSteps
{
  internal interface IImportStep
  {
    string Name { get; }

    ResultStatus Run(ImportData importData);

    Task<ResultStatus> RunAsync(ImportData importData);
  }
}

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020
{
  internal enum ResultStatus
  {
    Success,
    Abortion,
    Error,
    Warning
  }
}
