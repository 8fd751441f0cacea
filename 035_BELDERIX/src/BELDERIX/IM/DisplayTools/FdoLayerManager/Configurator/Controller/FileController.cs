/*
 * Reads and writes FdoLayerManagerDefinition objects as XML files with XmlSerializer, guarding
 * reads by a format version. Writing stamps the definition with Version. Reading accepts only
 * files whose version is not newer than Version. Errors never reach callers: each is passed as a
 * message to InformUser, and reading then returns null.
 */
using BELDERIX.IM.CH.FDOLayerManager.Exceptions;
using BELDERIX.IM.CH.FDOLayerManager.Model;
using System;
using System.IO;
using System.Xml.Serialization;
using Resources = BELDERIX.IM.CH.FDOLayerManager.Properties.Resources;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.Controller
{
    class FileController
    {
        private Action<string> InformUser;

        internal static string Version { get; } = "1.0.0";

        internal FileController(Action<string> informUser)
        {
            InformUser = informUser;
        }

        internal void CreateOrOverrideFile(string path, FdoLayerManagerDefinition definition)
        {
            try
            {
                // Stamped on every save, so a saved file always carries this controller's version,
                // whatever version it was read with.
                definition.FdoVersion = Version;
                XmlSerializer serializer = new XmlSerializer(typeof(FdoLayerManagerDefinition));
                // false truncates an existing file instead of appending to it.
                using (StreamWriter writer = new StreamWriter(path, false))
                {
                    serializer.Serialize(writer, definition);
                    writer.Flush();
                }
                InformUser(Resources.ContextController_FileSaved);
            }
            catch (Exception ex)
            {
                InformUser(ex.Message);
            }
        }

        internal FdoLayerManagerDefinition ReadFile(string path)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(FdoLayerManagerDefinition));
                using (StreamReader reader = new StreamReader(path))
                {
                    var instance = serializer.Deserialize(reader) as FdoLayerManagerDefinition;
                    if (CanReadVersion(instance.FdoVersion))
                    {
                        return instance;
                    }
                }
            }
            catch (Exception ex)
            {
                InformUser(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns true when Version is equal to or greater than the file's version: a file at
        /// 1.0.0 passes, and one at 1.1.0 does not. A newer file raises
        /// FileWasCreatedWithNewerVersionException, which is rethrown so that ReadFile shows its
        /// message. A null or unparsable version returns false, so ReadFile returns null without a
        /// message.
        /// </summary>
        private bool CanReadVersion(string fdoVersion)
        {
            try
            {
                Version fileVersion = new Version(fdoVersion);
                Version appVersion = new Version(Version);
                if (appVersion.CompareTo(fileVersion) > -1)
                {
                    return true;
                }
                throw new FileWasCreatedWithNewerVersionException(Resources.ErrFileWasCreatedInNewerVersion);
            }
            catch (FileWasCreatedWithNewerVersionException)
            {
                throw;
            }
            catch
            {
                return false;
            }
        }
    }
}
