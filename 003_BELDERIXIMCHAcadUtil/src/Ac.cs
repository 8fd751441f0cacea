/*
 * Static shortcuts to the active AutoCAD drawing with no state of their own: every member forwards
 * its call unchanged to AcHelper, except documentManager, which reads Application.DocumentManager
 * itself. Because nothing is cached, each call returns whatever the helper gives at that moment,
 * such as the drawing that is active at the time of the call. Both mdiActiveDocument and Doc() go
 * through AcHelper.Doc(), so callers can use either form.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using BELDERIX.AC.API.AcUtils;

namespace BELDERIX.IM.CH.AcadUtil
{
    /// <summary>
    /// Shortcuts to the active drawing, its command line and AutoCAD colours, under the names the
    /// callers of this library use. The work is done by the API's BELDERIX.AC.API.AcUtils.AcHelper.
    /// </summary>
    public static class Ac
    {
        /// <summary>
        /// Comes straight from the AutoCAD application object and holds every open drawing, not
        /// only the active one.
        /// </summary>
        public static DocumentCollection documentManager
        {
            get { return Application.DocumentManager; }
        }

        public static Document mdiActiveDocument
        {
            get { return AcHelper.Doc(); }
        }

        public static TransactionManager transactionManager
        {
            get { return AcHelper.TransactionManager; }
        }

        public static Document Doc()
        {
            return AcHelper.Doc();
        }

        public static Database DB()
        {
            return AcHelper.DB();
        }

        public static TransactionManager TM()
        {
            return AcHelper.TM();
        }

        public static Editor Editor()
        {
            return AcHelper.Editor();
        }

        public static void WriteMessage(string message)
        {
            AcHelper.WriteMessage(message);
        }

        public static void WriteMessageToCmdLine(string message)
        {
            AcHelper.WriteMessageToCmdLine(message);
        }

        public static void AppendMessage(string message)
        {
            AcHelper.AppendMessage(message);
        }

        public static void AppendMessageToCmdLine(string message)
        {
            AcHelper.AppendMessageToCmdLine(message);
        }

        /// <summary>
        /// Declared with this, so it can also be called as ex.ErrorToCmdLine() on any exception.
        /// The overload below adds a context text.
        /// </summary>
        public static void ErrorToCmdLine(this Exception ex)
        {
            AcHelper.ErrorToCmdLine(ex);
        }

        public static void ErrorToCmdLine(Exception ex, string context)
        {
            AcHelper.ErrorToCmdLine(ex, context);
        }

        public static void SendStringToExecute(string command)
        {
            AcHelper.SendStringToExecute(command);
        }

        public static void SendStringToExecuteD(string command)
        {
            AcHelper.SendStringToExecuteD(command);
        }

        public static void SendEscape()
        {
            AcHelper.SendEscape();
        }

        /// <summary>
        /// Turning the text into a colour is left entirely to AcHelper.ConvertColor.
        /// </summary>
        public static Color convertColor(string colorString)
        {
            return AcHelper.ConvertColor(colorString);
        }

        public static Color FromColorIndex(short colorIndex)
        {
            return AcHelper.FromColorIndex(colorIndex);
        }
    }
}
