using Autodesk.Map.IM.Data.Util;
namespace BELDERIX.IM.CH.Interlis2.UI
{
    /// ****************************************************************
    ///  <summary>
    ///  Abstract ExportProgressData.
    ///  </summary>
    /// ****************************************************************
    public interface IExportProgressData : IStatusDisplay
    {
        #region Feature-Array

        /// ------------------------------------------------------------
        /// 
        /// ResetFeatureCounter with 
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        void ResetFeatureCounter();

        /// ------------------------------------------------------------
        /// 
        /// FeatureCounterSetStep
        /// 
        /// <summary>
        ///* Incrementing array counter
        ///* If counter arrived at 0:
        ///    Possible reasons:
        ///        - new table. 
        ///            => Update the status display to something like X features copied
        ///        - counter max was reached
        ///            => Update the status display 
        ///            => Commit transaction and start new one
        /// </summary>
        /// ------------------------------------------------------------
        void FeatureCounterSetStep();

        #endregion

        #region Properties

        /// ------------------------------------------------------------
        /// 
        /// IliModel
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        string IliModel { get; set; }

        /// ------------------------------------------------------------
        /// 
        /// IliTopic
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        string IliTopic { get; set; }

        /// ------------------------------------------------------------
        /// 
        /// IliClass
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        string IliClass { get; set; }

        /// ------------------------------------------------------------
        /// 
        /// FeatureCounter
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        int FeatureCounter { get; set; }

        /// ------------------------------------------------------------
        /// 
        /// AllFeatureCounter
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        int AllFeatureCounter { get; set; }

        /// ------------------------------------------------------------
        /// 
        /// ElapsedTime
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        string ElapsedTime { get; set; }

        #endregion
    }
}
