namespace BELDERIX.IM.JobTools.JobHistory.Constants
{
    /// <summary>
    /// Command strings here must stay in step with the command names the ribbon and job form
    /// register, because a changed name would stop the lookup from matching.
    /// </summary>
    internal static class JobHistoryConstants
    {
        /// <summary>
        /// The ribbon panel id
        /// </summary>
        public const string RIBBON_PANEL_ID = "PANEL_ID_Jobs";

        /// <summary>
        /// The position of the ribbon panel
        /// </summary>
        public const int RIBBON_PANEL_POSITION = 70;

        /// <summary>
        /// The command to load the ribbon part
        /// </summary>
        public const string JOBHISTORY_COMMAND_RIBBONLOAD = "GBRIBBON_JOBSINFO";
        /// <summary>
        /// The command to load the job form
        /// </summary>
        public const string JOBHISTORY_COMMAND_SHOWJOBFORM = "GB_SHOW_JOBFORM";
    }
}
