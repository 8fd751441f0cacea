/*
 * Checks, before anything is written, that every object class the write step targets or reads from
 * can be accessed over the import connection, and aborts the import if one cannot.
 */
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features;
using BELDERIX.IM.CH.Wastewater.Properties;
using System.Threading.Tasks;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.ImportSteps
{ 
    internal class ImportStepDmCheck : IImportStep
    {
        public string Name => Resources.VSAKEKImport_StepNameCheckDm;

        public async Task<ResultStatus> RunAsync(ImportData importData)
        {
            return await Task.Run(()=>Run(importData));
        }

        /// <summary>
        /// Builds a throwaway ImportStepWriteFeatures only to reuse its writer and reader lists, so
        /// both steps always check and write the same classes.
        /// </summary>
        public ResultStatus Run(ImportData importData)
        {
            var myImportStepWriteFeatures = new ImportStepWriteFeatures();
            foreach (FeaturesWriter featuresWriter in myImportStepWriteFeatures.FeaturesWriters)
            {
                // Stops at the first failing class, so classes later in either list are not
                // checked and the success message is not logged.
                if (!featuresWriter.CheckObjectClass(importData.Connection, importData.Logger))
                {
                    return ResultStatus.Abortion;
                }
            }

            foreach (IFeaturesIO featuresReader in myImportStepWriteFeatures.OtherFeaturesOI)
            {
                if (!featuresReader.CheckObjectClass(importData.Connection, importData.Logger))
                {
                    return ResultStatus.Abortion;
                }
            }

            importData.Logger.WriteInformation(Resources.VSAKEKImport_LogCheckDmSuccess);
            return ResultStatus.Success;
        }
    }
}
