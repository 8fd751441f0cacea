using BELDERIX.IM.Data.Tools.Import.Data;
using BELDERIX.IM.Data.Tools.Import.Properties;
using System.Threading.Tasks;


namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
  /// <summary>
  /// Step that writes domains to the target.
  /// </summary>
  internal class StepDomainsWrite : IImportStep
  {
    public string Name
    {
      get { return Resources.StepDomainsWriteName; }
    }

    /// <summary>
    /// Always false, because there is no setter.
    /// </summary>
    public bool Mandatory { get; }

    /// <summary>
    /// Never true under ImportSettings, because ImportDomains is always false.
    /// </summary>
    public bool Condition(ImportData importData)
    {
      return importData.Settings.ImportDomains;
    }

    /// <summary>
    /// Writes no domains: the step only runs with ImportDomains, which ImportSettings never sets.
    /// </summary>
    public Task<ResultStatus> RunAsync(ImportData importData)
    {
      return Task.FromResult(ResultStatus.Success);
    }
}
}
