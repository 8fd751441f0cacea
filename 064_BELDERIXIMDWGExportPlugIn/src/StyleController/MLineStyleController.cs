/*
 * Resolves multiline style names to object ids in the current drawing and caches every resolved
 * id. A lookup tries the cache first, then the drawing, then a .mln file of the same name on the
 * AutoCAD support path. If all fail, it falls back to a dummy default style that CreateDefault
 * must have registered. The interface's template methods return constant true, so no template
 * drawing is consulted here.
 */
using Autodesk.AutoCAD.DatabaseServices;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

using BELDERIX.AC.API.Styles;
using BELDERIX.AC.API.AcUtils;
using AcAdApp = Autodesk.AutoCAD.ApplicationServices.Application;
using System.Reflection;

namespace BELDERIX.IM.DWG.Export.PlugIn.StyleController
{
    public class MLineStyleController : IStyleImportController
    {
        ILogger logger;
        /// <summary>
        /// Cache from style name to id, using the default case-sensitive ordinal comparer, so "A"
        /// and "a" are cached separately.
        /// </summary>
        Dictionary<string, ObjectId> availableStyles = new Dictionary<string, ObjectId>();

        public MLineStyleController(ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Registers the dummy style under the fallback key. A second call throws on the duplicate
        /// key, and a failed creation leaves GetOrImport without its fallback.
        /// </summary>
        public bool CreateDefault()
        {
            var defaultLineId = AcMLineStyle.CreateDummyStyle();
            if (defaultLineId == ObjectId.Null)
            {
                logger.WriteError(Resources.LineStyleControllerCouldNotCreateDummy);
                return false;
            }

            availableStyles.Add("NORLAVANStandardMultiline", defaultLineId);
            return true;
        }

        public ObjectId GetOrImport(string mlineStyleName)
        {
            if (availableStyles.ContainsKey(mlineStyleName))
                return availableStyles[mlineStyleName];

            // Finds styles that already exist in the drawing but are not cached yet.
            if (CheckAndAddToDictionary(mlineStyleName))
                return availableStyles[mlineStyleName];

            if (ImportMLineStyleFromFile(mlineStyleName))
                return availableStyles[mlineStyleName];

            // Reached only when neither the drawing nor a support-path file provides the style;
            // throws KeyNotFoundException if CreateDefault did not succeed.
            return availableStyles["NORLAVANStandardMultiline"];
        }

        private bool ImportMLineStyleFromFile(string mlineStyleName)
        {
            string[] mlineSupportPaths = GetSupportFilesPath();

            string mlineFile = string.Empty;
            bool mlineFound = false;

            // Support folders are tried in their configured order and the first folder holding
            // name + ".mln" wins; for example, "DASHED" looks for DASHED.mln.
            foreach (string searchPath in mlineSupportPaths)
            {
                mlineFile = Path.Combine(searchPath, mlineStyleName + ".mln");
                if (File.Exists(mlineFile))
                {
                    mlineFound = true;
                    break;
                }
            }

            if (!mlineFound)
                return false;

            // The document is locked while the style file is loaded into its database.
            using (AcHelper.Doc().LockDocument())
            {
                AcHelper.Database.LoadMlineStyleFile(mlineStyleName, mlineFile);
            }

            // LoadMlineStyleFile returns nothing, so the id is looked up by name afterwards; Null
            // means the file gave no style of that name, and the method reports false.
            var mlineId = Get(mlineStyleName);
            if (mlineId == ObjectId.Null)
                return false;
            availableStyles.Add(mlineStyleName, mlineId);
            return true;
        }

        public bool Has(string name)
        {
            var mlineStyle = new AcMLineStyle(name);
            return mlineStyle.Has();
        }

        public ObjectId Get(string mlineStyleName)
        {
            var mlineStyle = new AcMLineStyle(mlineStyleName);
            if (mlineStyle.Has())
                return mlineStyle.GetObjectId();
            return ObjectId.Null;
        }

        //Method to implement the interface.
        public bool SetAndValidateTemplateDrawing(string templateDrwaingPath)
        {
            // Always true, so InitStyleControllers never stops at this controller.
            return true;
        }
        public bool IsReadyForImport()
        {
            return true;
        }

        private bool CheckAndAddToDictionary(string mlineStyleName)
        {
            var mlineStyle = new AcMLineStyle(mlineStyleName);
            if (mlineStyle.Has())
            {
                // The key check keeps a repeated call from throwing on Add.
                if (!availableStyles.ContainsKey(mlineStyleName))
                    availableStyles.Add(mlineStyleName, mlineStyle.GetObjectId());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads Preferences.Files.SupportPath from the AutoCAD COM application through late-bound
        /// reflection and splits it at semicolons into folder paths.
        /// </summary>
        private string[] GetSupportFilesPath()
        {
            object acadObj = AcAdApp.AcadApplication;
            object preferences = acadObj.GetType().InvokeMember("Preferences", BindingFlags.GetProperty, null, acadObj, null);
            object files = preferences.GetType().InvokeMember("Files", BindingFlags.GetProperty, null, preferences, null);
            return ((string)files.GetType().InvokeMember("SupportPath", BindingFlags.GetProperty, null, files, null)).Split(';');
        }
    }
}
