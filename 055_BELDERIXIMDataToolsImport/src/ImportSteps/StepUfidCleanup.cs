using BELDERIX.IM.Data.Tools.Import.Data;
using System.Threading.Tasks;

namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
  /// <summary>
  /// Import step to clean up UFIDs.
  /// </summary>
  internal class StepUFIDCleanup : IImportStep
  {
    /// <summary>
    /// Name of this step.
    /// </summary>
    public string Name => Properties.Resources.StepUFIDCleanupName;

    /// <summary>
    /// Flag indicating whether this step is mandatory.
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
    /// Clean up UFID.
    /// </summary>
    public async Task<ResultStatus> RunAsync(ImportData importData)
    {
      importData.Logger.WriteInfo(string.Format(Properties.Resources.UFIDCleanup));

      await Task.Run(() => CleanupUfid(importData)).ConfigureAwait(false);

      return ResultStatus.Success;
    }

    private void CleanupUfid(ImportData importData)
    {
        // Always reports Success. Any exception thrown by Cleanup passes up through the awaited
        // task.
        importData.TargetConnection.UFID.Cleanup();
    }
  }
}
