/*
 * Finds the available Implementation subclasses and reads which one the database selects.
 * PluginHandler reads every *.avgbs XML file in the directory of the executing assembly and
 * collects the assembly file names they list. It loads those assemblies and caches them behind the
 * executing assembly. Implementations scans the cached assemblies by reflection, creates one
 * instance of each concrete Implementation subtype, and keys the instances by Identificator.
 * GetCurrentImplementation then resolves the key stored in TB_SETTINGS. Both caches are filled on
 * first use and are not refreshed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Implementations
{
    /// <summary>
    /// Holds the plugins for the avgbs dll
    /// </summary>
    internal static class PluginHandler
    {
        /// <summary>
        /// Null until GetPlugins first runs. After that it holds the executing assembly first,
        /// followed by the plugin assemblies in the order they were listed.
        /// </summary>
        private static List<Assembly> plugins;
        /// <summary>
        /// Returns the list of possible additional reference
        /// </summary>
        internal static List<string> GetAssemblyList()
        {
            List<string> paths = new List<string>();
            XmlSerializer serializer = new XmlSerializer(typeof(AvgbsPlugin));
            string elementPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Each file is deserialized as AvgbsPlugin, and its entries are appended in file
            // order. A name listed in two files therefore appears twice in the result.
            foreach (string pluginFilePath in Directory.GetFiles(elementPath, "*.avgbs"))
            {
                StreamReader reader = new StreamReader(pluginFilePath);
                AvgbsPlugin plugin = (AvgbsPlugin)serializer.Deserialize(reader);
                paths.AddRange(plugin.Assemblies);
                reader.Close();
            }

            return paths;
        }
        /// <summary>
        /// Return the plugins for the avgbs dll
        /// </summary>
        public static List<Assembly> GetPlugins()
        {
            if (plugins != null)
                return plugins;

            plugins = new List<Assembly>();
            plugins.Add(Assembly.GetExecutingAssembly());

            List<string> pluginFiles = PluginHandler.GetAssemblyList();
            string elementPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            foreach (string pluginFile in pluginFiles)
            {
                // Names are resolved against the same directory the .avgbs files came from. If an
                // entry is already an absolute path, Path.Combine returns it unchanged.
                string pluginFilePath = Path.Combine(elementPath, pluginFile);
                Assembly ass = Assembly.LoadFrom(pluginFilePath);
                plugins.Add(ass);
            }

            return plugins;
        }
    }
    /// <summary>
    /// The serialized plugin which holds information about additional version information of the avbgs
    /// </summary>
    public class AvgbsPlugin
    {
        /// <summary>
        /// Expects XML of the form
        /// &lt;Assemblies&gt;&lt;Assembly&gt;name.dll&lt;/Assembly&gt;&lt;/Assemblies&gt; inside
        /// the serialized root element.
        /// </summary>
        [XmlArray("Assemblies")]
        [XmlArrayItem("Assembly", typeof(string))]
        public List<string> Assemblies = new List<string>();
    }

    /// <summary>
    /// Tags a class with an identificator string. A class may carry several of these, and
    /// subclasses do not inherit them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class ImplementationAttribute : Attribute
    {
        private string _identificator;

        public ImplementationAttribute(string identificator)
        {
            _identificator = identificator;
        }

        public string Identificator
        {
            get { return _identificator; }
            set { _identificator = value; }
        }

        public override string ToString()
        {
            return _identificator;
        }
    }

    internal static class Implementations
    {
        /// <summary>
        /// Keyed by Implementation.Identificator. It is null until GetImplementations has run.
        /// </summary>
        private static Dictionary<string, Implementation> _implementations;

        public static IList<Implementation> GetSupportedImplementations()
        {
            if (_implementations == null)
            {
                GetImplementations();
            }
            // Returns a read-only copy of the values, so callers cannot change the cached
            // dictionary through it.
            return _implementations.Values.ToList().AsReadOnly();
        }

        public static Implementation GetCurrentImplementation(Autodesk.Map.IM.Data.TBConnection tbconnection)
        {
            if (_implementations == null)
            {
                GetImplementations();
            }

            Implementation implementation = null;
            using (var cmd = new Autodesk.Map.IM.Data.Provider.Command("", tbconnection))
            {
                cmd.CommandText =
                    "select ITEMVALUE from TB_SETTINGS where USER_ID = 'ALL' and ITEMTHEMA = 'AVGBS' and ITEMKEY = 'IMPLEMENTATION'";
                object result = cmd.ExecuteScalar();
                // A missing row gives null and an empty ITEMVALUE gives DBNull. Both cases, and a
                // key with no registered implementation, return null.
                if ((result != null) && (result.GetType() != typeof(DBNull)))
                {
                    _implementations.TryGetValue(result.ToString(), out implementation);
                }
            }

            return implementation;
        }

        private static void GetImplementations()
        {
            _implementations = new Dictionary<string, Implementation>();
            var implementationType = typeof(Implementation);
            
            var assemblies = BELDERIX.IM.CH.AVGBS.Implementations.PluginHandler.GetPlugins();
            foreach (Assembly assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // When some types fail to load, the exception carries null in their slots.
                    // Keeping the non-null entries lets the remaining types of that assembly still
                    // be scanned.
                    types = ex.Types.Where(import => import != null).ToArray();
                }

                if (types != null)
                {
                    foreach (Type type in types)
                    {
                        // The abstract check excludes Implementation itself, because
                        // IsAssignableFrom also matches the base type.
                        if (implementationType.IsAssignableFrom(type) && !type.IsAbstract)
                        {
                            // Activator.CreateInstance(Type) needs a parameterless constructor on
                            // each subtype.
                            var implementation =
                                (Implementation) Activator.CreateInstance(type);
                            // The first type with a given Identificator wins. The executing
                            // assembly is scanned first, so a plugin cannot replace a built-in key
                            // such as "CH".
                            if (!_implementations.ContainsKey(implementation.Identificator))
                            {
                                _implementations.Add(implementation.Identificator, implementation);
                            }
                        }
                    }
                }
            }
        }
    }

    public abstract class Implementation
    {
        public abstract string Identificator { get; }

        public abstract string Name { get; }

        public abstract string Description { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
