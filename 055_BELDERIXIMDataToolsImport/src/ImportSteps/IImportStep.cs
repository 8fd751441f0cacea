using System.Threading.Tasks;
using BELDERIX.IM.Data.Tools.Import.Data;

namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
    /// <summary>
    /// Interface for import steps.
    /// </summary>
    interface IImportStep
    {
        /// <summary>
        /// Step name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Step is busines critical and is always executed.
        /// </summary>
        bool Mandatory { get; }

        /// <summary>
        /// Condition to run step.
        /// </summary>
        bool Condition(ImportData importData);

        /// <summary>
        /// Step execution.
        /// </summary>
        /// <returns>Returns status of step execution.</returns>
        Task<ResultStatus> RunAsync(ImportData importData);
    }
}
