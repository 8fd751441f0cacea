/*
 * Hands out one AVGBS instance per schema name returned by AVGBS.GetOraSchemaName and keeps it in
 * a static dictionary. A new instance is built when none is cached or when the cached instance's
 * connection is disposed or closed. Building an instance wires five factories and writers, each
 * chosen by reflection across plugin assemblies. The chosen type derives from the base type and
 * carries an ImplementationAttribute whose Identificator matches the instance's
 * CurrentImplementation; if none does, the base type itself is used.
 */
#region Using-Directives
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.AVGBS.Implementations;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;
#endregion

namespace BELDERIX.IM.CH.AVGBS
{
    public static class AVGBSFactory
    {
        /// <summary>
        /// Keyed by schema name. Entries are added or overwritten but never removed.
        /// </summary>
        static Dictionary<string, AVGBS> avgbsList = new Dictionary<string, AVGBS>();

        public static AVGBS GetInstance(TBConnection connection)
        {
            string schemaName = AVGBS.GetOraSchemaName(connection);
            AVGBS result = null;
            avgbsList.TryGetValue(schemaName, out result);

            if (result == null)
            {
                result = CreateAVGBSInstance(connection);
                avgbsList.Add(schemaName, result);
            }
            // This check also runs on an instance built just above. If the given connection is
            // itself closed, a second instance is created and stored.
            if (result.Connection.IsDisposed || !result.Connection.IsOpen)
            {
                result = CreateAVGBSInstance(connection);
                avgbsList[schemaName] = result;
            }
            return result;
        }

        private static AVGBS CreateAVGBSInstance(TBConnection connection)
        {
            AVGBS avgbs = new AVGBS(connection);
            Type filenameFactoryType = GetImplementationType(typeof (FilenameFactory), avgbs.CurrentImplementation);
            // Activator needs a constructor taking the connection. The cast fails with
            // InvalidCastException unless the plugin type derives from the CH class named here.
            avgbs.FilenameFactory =
                (BELDERIX.IM.CH.AVGBS.Implementations.CH.FilenameFactory) Activator.CreateInstance(filenameFactoryType, connection);

            Type propertyFactoryType = GetImplementationType(typeof (PropertyFactory), avgbs.CurrentImplementation);
            avgbs.PropertyFactory =
                (BELDERIX.IM.CH.AVGBS.Implementations.CH.PropertyFactory) Activator.CreateInstance(propertyFactoryType, connection);

            Type mutationFactoryType = GetImplementationType(typeof (MutationFactory), avgbs.CurrentImplementation);
            avgbs.MutationFactory = (MutationFactory) Activator.CreateInstance(mutationFactoryType, connection);

            Type enforcementStateImpWriterType = GetImplementationType(typeof(EnfStateImpWriter), avgbs.CurrentImplementation);
            avgbs.EnforcementStateImpWriter = (BELDERIX.IM.CH.AVGBS.Implementations.CH.EnfStateImpWriter)Activator.CreateInstance(enforcementStateImpWriterType, connection);

            Type ownershipImpWriterType = GetImplementationType(typeof(OwnershipImpWriter), avgbs.CurrentImplementation);
            avgbs.OwnershipImpWriter = (BELDERIX.IM.CH.AVGBS.Implementations.CH.OwnershipImpWriter)Activator.CreateInstance(ownershipImpWriterType, connection);

            return avgbs;
        }

        /// <summary>
        /// Returns the first match in plugin and type order. A null implementation, or no match at
        /// all, yields basetype itself.
        /// </summary>
        private static Type GetImplementationType(Type basetype, Implementation implementation)
        {
            if (implementation == null)
            {
                return basetype;
            }
            var assemblies = PluginHandler.GetPlugins();
            foreach (var  assembly in assemblies)
            {
                Type[] assemblyTypes;
                try
                {
                    assemblyTypes = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e) 
                {
                    // When some types fail to load, the exception's Types array contains nulls for
                    // them. The remaining loadable types are still searched.
                    assemblyTypes = e.Types.Where(t => t != null).ToArray();
                }
                if (assemblyTypes != null)
                {
                    Type attrType = typeof (ImplementationAttribute);
                    foreach (var type in assemblyTypes)
                    {
                        // IsAssignableFrom is also true for basetype itself, so the base class can
                        // match if it carries the attribute.
                        if (basetype.IsAssignableFrom(type))
                        {
                            // With inherit set to false, the attribute has to sit on the type
                            // itself, not on a base class.
                            object[] attrs = type.GetCustomAttributes(attrType, false);
                            foreach (System.Attribute attr in attrs)
                            {
                                if (implementation.Identificator == ((ImplementationAttribute) attr).Identificator)
                                {
                                    return type;
                                }
                            }
                        }
                    }
                }
            }
            return basetype;
        }
    }


}
