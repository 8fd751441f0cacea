/*
 * Each command here only calls the method of the same name on one held instance of the other
 * Commands class, so the command names and flags are all this class adds; any change to what a
 * command does belongs in that class.
 */
using Autodesk.AutoCAD.Runtime;

namespace BELDERIX.IM.API.Modules.AcMapToAcad
{
    /// <summary>
    /// Map to AutoCAD: the commands of the export stand once, in 001's
    /// BELDERIX.IM.CH.AcMapToAcad.Commands (its dialog, the settings kept in the registry, the
    /// opened drawing cut to the window); this part registers them too, so that its ribbon button
    /// reaches them when only this part is loaded.
    /// </summary>
    public class Commands
    {
        /// <summary>
        /// AutoCAD creates a separate instance of a class with instance command methods for each
        /// drawing, so this forwarded-to object, and anything it holds, is also per drawing.
        /// </summary>
        private readonly BELDERIX.IM.CH.AcMapToAcad.Commands commands = new BELDERIX.IM.CH.AcMapToAcad.Commands();

        [CommandMethod("AC_MAPTOACAD")]
        public void Ac_MapToAcad() => commands.Ac_MapToAcad();

        /// <summary>
        /// NoHistory keeps this helper command out of the repeat-last-command history, and
        /// NoInternalLock means AutoCAD does not lock the document for it, so any lock is up to the
        /// called code.
        /// </summary>
        [CommandMethod("Ac_MapToAcad_DoIt", CommandFlags.NoHistory | CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_DoIt() => commands.Ac_MapToAcad_DoIt();

        [CommandMethod("Ac_MapToAcad_SetViewScaleWithZoom", CommandFlags.NoHistory | CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_SetViewScaleWithZoom() => commands.Ac_MapToAcad_SetViewScaleWithZoom();

        /// <summary>
        /// Without NoInternalLock, AutoCAD locks the active document while this command runs.
        /// </summary>
        [CommandMethod("Ac_MapToAcad_Direct", CommandFlags.NoHistory)]
        public void Ac_MapToAcad_Direct() => commands.Ac_MapToAcad_Direct();

        [CommandMethod("Ac_MapToAcad_Direct_Start", CommandFlags.NoHistory)]
        public void Ac_MapToAcad_Direct_Start() => commands.Ac_MapToAcad_Direct_Start();

        [CommandMethod("Ac_MapToAcad_ProcessDrawing", CommandFlags.NoHistory | CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_ProcessDrawing() => commands.Ac_MapToAcad_ProcessDrawing();

        [CommandMethod("Ac_MapToAcad_OpenDocEnd", CommandFlags.NoHistory | CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_OpenDocEnd() => commands.Ac_MapToAcad_OpenDocEnd();

        [CommandMethod("Ac_MapToAcad_acedCancel", CommandFlags.NoHistory | CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_acedCancel() => commands.Ac_MapToAcad_acedCancel();

        /// <summary>
        /// NoActionRecording also keeps these three extension commands out of Action Recorder
        /// macros.
        /// </summary>
        [CommandMethod("Ac_MapToAcad_Extension", CommandFlags.NoHistory | CommandFlags.NoInternalLock | CommandFlags.NoActionRecording)]
        public void Ac_MapToAcad_Extension() => commands.Ac_MapToAcad_Extension();

        [CommandMethod("Ac_MapToAcad_Extension_make", CommandFlags.NoHistory | CommandFlags.NoInternalLock | CommandFlags.NoActionRecording)]
        public void Ac_MapToAcad_Extension_make() => commands.Ac_MapToAcad_Extension_make();

        [CommandMethod("Ac_MapToAcad_Extension_Clip", CommandFlags.NoHistory | CommandFlags.NoInternalLock | CommandFlags.NoActionRecording)]
        public void Ac_MapToAcad_Extension_Clip() => commands.Ac_MapToAcad_Extension_Clip();
    }
}
