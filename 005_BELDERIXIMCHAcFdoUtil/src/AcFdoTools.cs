/*
 * Reads one named property of a feature as a string and dumps a class definition's properties to
 * the AutoCAD command line. Both methods catch MgException and swallow it: the reader returns
 * false, and the listing stops where the exception occurred.
 */
using OSGeo.MapGuide;
using System;
using Ac = BELDERIX.IM.CH.AcadUtil.Ac;

namespace BELDERIX.IM.CH.AcFdoUtil
{
    public static class AcFdoTools
    {
        /// <summary>
        /// Finds the property by name in propDefs and hands its definition to
        /// AcFdoConvert.MgDataPropertyDefinition_ToString for the typed read and string conversion.
        /// The reader is not advanced, so the value comes from whichever feature it currently
        /// points at. For an empty name, a null reader or an unknown property, false is returned
        /// with propertyValue left empty, and an MgException also yields false.
        /// </summary>
        public static bool GetFeatureProperty(ref MgFeatureReader featureReader, ref MgPropertyDefinitionCollection propDefs, string propertyName, out string propertyValue)
        {
            propertyValue = "";
            try
            {
                if (string.IsNullOrEmpty(propertyName))
                    return false;
                if (featureReader == null)
                    return false;

                int propIndex = 0;
                // Existing Property needed to be found for retrieving value
                if ((propIndex = propDefs.IndexOf(propertyName)) < 0)
                    return false;
                MgPropertyDefinition propDef = propDefs.GetItem(propIndex);

                // Property type mapping
                return AcFdoConvert.MgDataPropertyDefinition_ToString(ref featureReader, ref propDef, out propertyValue);
            }
            catch (MgException fdoException)
            {
                string txt = string.Format("{0} \n{1}", fdoException.Message, fdoException.ToString());
                Type t = fdoException.GetType();
                return false;
            }
        }

        /// <summary>
        /// Writes the class and qualified name, name, description and .NET type of each property,
        /// then does the same for the identity properties. Any identity property that GetProperties
        /// also returns therefore appears in both lists.
        /// </summary>
        static void listFeatureProperties(MgClassDefinition classDefinition)
        {
            try
            {
                MgPropertyDefinitionCollection propDefCol = classDefinition.GetProperties();
                MgPropertyDefinitionCollection idPropDefCol = classDefinition.GetIdentityProperties();
                Ac.WriteMessage("\nClassDefinition.Name: " + classDefinition.Name
                                + " / ClassName: " + classDefinition.GetClassName());

                Ac.WriteMessage("classDefinition.GetProperties()");
                foreach (MgPropertyDefinition propDef in propDefCol)
                {
                    Ac.WriteMessage(string.Format("{0,20}: {1} \n {2,20}: {3} \n{4,20}: {5} \n {6,20}: {7} \n {8,20}: {9}",
                                                  "GetClassName", propDef.GetClassName(),
                                                  "GetQualifiedName", propDef.GetQualifiedName(),
                                                  "GetName", propDef.GetName(),
                                                  "GetDescription", propDef.GetDescription(),
                                                  "GetType", propDef.GetType().ToString()));
                }
                Ac.WriteMessage("classDefinition.GetIdentityProperties()");
                foreach (MgPropertyDefinition propDef in idPropDefCol)
                {
                    Ac.WriteMessage(string.Format("{0,20}: {1} \n {2,20}: {3} \n{4,20}: {5} \n {6,20}: {7} \n {8,20}: {9}",
                                                  "GetClassName", propDef.GetClassName(),
                                                  "GetQualifiedName", propDef.GetQualifiedName(),
                                                  "GetName", propDef.GetName(),
                                                  "GetDescription", propDef.GetDescription(),
                                                  "GetType", propDef.GetType().ToString()));
                }
            }
            catch (MgException fdoException)
            {
                Type t = fdoException.GetType();
            }
        }

    }
}
