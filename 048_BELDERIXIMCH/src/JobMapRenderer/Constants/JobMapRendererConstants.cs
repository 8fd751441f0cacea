/*
 * Holds the ribbon panel id, name and position, plus the command strings the renderer sends or
 * registers.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

namespace BELDERIX.IM.CH.JobMapRenderer.Constants
{
    class JobMapRendererConstants
    {
        public const string RIBBON_PANEL_ID = "PANEL_ID_JMRenderer";
        public const string RIBBON_PANEL_NAME = "JobMapRenderer";
        public const int RIBBON_PANEL_POSITION = 32;
        public const string JOBMAPRENDERER_COMMAND_RIBBONLOAD = "AcRibbon_JobMapRenderer";
        public const string JOBMAPRENDERER_COMMAND_RUN = "AC_JOBMAPRENDERER";
        /// <summary>
        /// Each RUN_n variant is the same command name followed by a space and a numeric argument,
        /// e.g. "AC_JOBMAPRENDERER 500".
        /// </summary>
        public const string JOBMAPRENDERER_COMMAND_RUN_0 = "AC_JOBMAPRENDERER 0";
        public const string JOBMAPRENDERER_COMMAND_RUN_250 = "AC_JOBMAPRENDERER 250";
        public const string JOBMAPRENDERER_COMMAND_RUN_500 = "AC_JOBMAPRENDERER 500";
        public const string JOBMAPRENDERER_COMMAND_RUN_1000 = "AC_JOBMAPRENDERER 1000";
        public const string JOBMAPRENDERER_COMMAND_RUN_5000 = "AC_JOBMAPRENDERER 5000";
        public const string JOBRENDERER_COMMAND_RUN = "ac_JobRenderer";
    }
}
