/*
 * Schema-update steps for the electric data model, each taking the DocumentStructure it is handed
 * and working on that document's connection: one drops the POWER attribute from EL_LIGHT_MODEL,
 * one links three feature classes to their model classes, and one installs the EL_UTIL_NORLAVAN
 * package on Oracle. Each step checks for missing classes or attributes and skips them instead of
 * failing. GetEmbeddedResource supplies the package step with SQL text stored in this assembly.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Electric.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    internal sealed class DataModelUpdater
    {
        /// <summary>
        /// Deletes Power attribute for light model
        /// </summary>
        /// <param name="updateHelper">The document structure history.</param>
        internal static void DeletePowerAttributeForLightModel(DocumentStructure updateHelper)
        {
            // The class is looked up through the update helper itself, and a null result skips the
            // whole step.
            var modelFeatureClass = updateHelper.GetFeatureClass("EL_LIGHT_MODEL");

            if (modelFeatureClass != null)
            {
                var powerAttribute = modelFeatureClass.Attributes["POWER"];

                // A null attribute is treated as already removed, so running the step again
                // changes nothing.
                if (powerAttribute != null)
                {
                    modelFeatureClass.Attributes.Remove(powerAttribute);
                    // Update is reached only after a removal, so an unchanged class is not written
                    // back.
                    modelFeatureClass.Update();
                }
            }
        }
        
        /// <summary>
        /// Updates prerequisites for Geo Structures
        /// </summary>
        /// <param name="updateHelper">The document structure.</param>
        public static void UpdateFeatureClassModelClass(DocumentStructure updateHelper)
        {
            // Each pair is handled on its own; an error on one is reported inside the helper and
            // does not stop the next pair.
            CreateOrUpdateFeatureModelClass(updateHelper, "EL_ADMIN_AREA", "EL_ADMIN_AREA_MODEL");
            CreateOrUpdateFeatureModelClass(updateHelper, "EL_ARRESTOR", "EL_ARRESTOR_MODEL");
            CreateOrUpdateFeatureModelClass(updateHelper, "EL_CONDUCTOR_HOLD", "EL_COND_HOLD_MODEL");
        }

        private static void CreateOrUpdateFeatureModelClass(DocumentStructure updateHelper, string destinationFeatureClassName, string modelFeatureClassName)
        {
            // Unlike the POWER step, classes are looked up directly in
            // TBConnection.FeatureClasses; a missing name on either side ends the method without a
            // message.
            FeatureClass destinationFeatureClass = updateHelper.TBConnection.FeatureClasses[destinationFeatureClassName];
            if (destinationFeatureClass == null)
            {
                return;
            }

            FeatureClass modelFeatureClass = updateHelper.TBConnection.FeatureClasses[modelFeatureClassName];
            if (modelFeatureClass == null)
            {
                return;
            }

            // An existing model link is left as it is, so this only ever sets a link and never
            // replaces one.
            if (destinationFeatureClass.HasModelFeatureClass)
            {
                return;
            }
            // Errors from setting or saving the link become two messages, a located error and then
            // the exception text, and are not rethrown, so the surrounding update continues.
            try
            {
                destinationFeatureClass.ModelFeatureClass = modelFeatureClass;
                destinationFeatureClass.Update();
            }
            catch (Exception ex)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, $"Feature-Class [{destinationFeatureClassName}] - Modell-Class [{modelFeatureClassName}] -> Error in Update.");
                updateHelper.SendUpdateInfoMessage(ex.Message);
            }
        }
        /// <summary>
        /// Register the NORLAVAN_UTIL Package on an Oracle 
        /// </summary>
        /// <param name="documentstructure">Document structure</param>
        public static void RegisterNorlavanUtilPackage(DocumentStructure documentstructure)
        {
            var tbConnection = documentstructure.TBConnection;
            if (tbConnection.Identifier.DatabaseType != "Oracle")
                return;

            //Get EmbeddedResource=NORLAVAN_UTIL Package specification
            string pkS = GetEmbeddedResource("BELDERIX.IM.CH.Electric.DataModel.EL_UTIL_NORLAVAN.pks");
            // The specification runs before the body because Oracle compiles a package body
            // against its specification; any exception here is not caught and leaves the method
            // before the body is tried.
            using (Command command = new Command(pkS, tbConnection))
            {
                command.ExecuteNonQuery();
                // The message follows the statement, so it is sent only when the statement
                // returned.
                documentstructure.SendUpdateInfoMessage(Resources.PackageCreated, "EL_UTIL_NORLAVAN.pks");
            }
            //Get EmbeddedResource=NORLAVAN_UTIL Package body
            string pkB = GetEmbeddedResource("BELDERIX.IM.CH.Electric.DataModel.EL_UTIL_NORLAVAN.pkb");
            using (Command command = new Command(pkB, tbConnection))
            {
                command.ExecuteNonQuery();
                documentstructure.SendUpdateInfoMessage(Resources.PackageCreated, "EL_UTIL_NORLAVAN.pkb");
            }
            // The recompile runs once both specification and body exist.
            using (Command command = new Command("ALTER PACKAGE el_util_norlavan COMPILE", tbConnection))
            {
                command.ExecuteNonQuery();
            }
        }
        
        //Reads an embedded resource
        private static string GetEmbeddedResource(string resourceName)
        {
            // Starting empty means a resource name that is not found yields an empty string, not
            // null.
            var str = "";
            Assembly exeAssembly = Assembly.GetAssembly(typeof(DataModelUpdater));
            // The name must be the full manifest name, namespace plus file name, as in the calls
            // above.
            using (var resourceStream = exeAssembly.GetManifestResourceStream(resourceName))
            {
                if (resourceStream != null)
                {
                    var streamReader = new StreamReader(resourceStream);
                    str = streamReader.ReadToEnd();
                    streamReader.Close();
                }
                // A final slash, the SQL*Plus run terminator, is cut before the text is run as one
                // command; only a slash that is the very last character goes, so "END;\n/" becomes
                // "END;\n" but text ending in "/\r\n" keeps it.
                if (str.EndsWith("/"))
                {
                    str = str.Remove(str.Length - 1);
                }
                // Windows line endings are turned into \n after the slash check, so "A\r\nB" comes
                // back as "A\nB".
                return str.Replace("\r\n", "\n");
            }
        }
    }
}
