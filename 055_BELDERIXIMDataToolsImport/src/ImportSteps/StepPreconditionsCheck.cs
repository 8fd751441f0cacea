using BELDERIX.IM.Data.Tools.Core.Data;
using BELDERIX.IM.Data.Tools.Import.Data;
using System.Threading.Tasks;

namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
  /// <summary>
  /// Import step to check athe preconditions.
  /// </summary>
  internal class StepPreconditionsCheck : IImportStep
  {
    /// <summary>
    /// Name of this step.
    /// </summary>
    public string Name => Properties.Resources.StepPreconditionsCheckName;

    /// <summary>
    /// Flag indication whether this step is mandatory.
    /// </summary>
    public bool Mandatory { get; }

    /// <summary>
    /// Verificator of execution condition.
    /// </summary>
    public bool Condition(ImportData importData)
    {
      return true;
    }

    /// <summary>
    /// Checks preconditions.
    /// </summary>
    public async Task<ResultStatus> RunAsync(ImportData importData)
    {
      importData.Logger.WriteInfo(Properties.Resources.PreconditionsCheck);
      // Source and target must be different connections. Importing into the same database fails
      // this check.
      var result = await Task.Run(() => !IndustryModelHelper.IsSameConnections(
          importData.SourceConnection, importData.TargetConnection, importData.Logger)).ConfigureAwait(false);
      // Both checks always run, because &= does not short-circuit. The spatial check still logs
      // its own findings even when the connections are the same.
      result &= await Task.Run(() => IndustryModelHelper.CheckSpatial(
          importData.SourceConnection, importData.TargetConnection, importData.Logger)).ConfigureAwait(false);
      return result ? ResultStatus.Success : ResultStatus.Abortion;
    }
  }
}
