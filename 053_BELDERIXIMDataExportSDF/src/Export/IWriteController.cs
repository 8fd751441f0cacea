using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Export.SDF.FDO;
using BELDERIX.IM.Data.Export.SDF.Logging;

namespace BELDERIX.IM.Data.Export.SDF.Export
{
    /// <summary>
    /// An interface representing the high level API for writing SDF Files
    /// </summary>
    internal interface IWriteController
    {
        /// <summary>
        /// Implementations write one feature class per call into exportDirectory and report
        /// progress through statusDisplay.
        /// </summary>
        void Write(IProgressData statusDisplay, ExportLogger logger, string exportDirectory, SchemaConverterObject schemaFeatureClass);
    }
}
