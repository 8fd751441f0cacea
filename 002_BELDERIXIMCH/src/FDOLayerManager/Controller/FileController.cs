/*
 * Reads and writes layer-manager definitions as XML with XmlSerializer, stamping each saved file
 * with the program version. On reading, the file's version is checked against that version. Errors
 * are reported through the InformUser callback rather than thrown, so a null result from ReadFile
 * or a missing save message is the only sign of failure.
 */
using BELDERIX.IM.CH.FDOLayerManager.Exceptions;
using BELDERIX.IM.CH.FDOLayerManager.Model;
using BELDERIX.IM.CH.FDOLayerManager.Properties;
using System;
using System.IO;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.FDOLayerManager.Controller
{
  internal class FileController
    {
        private System.Action<string> InformUser; 

        internal FileController(System.Action<string> informUser)
        {
            InformUser = informUser;
        }

        internal void CreateOrOverrideFile(string path, FdoLayerManagerDefinition definition)
        {
            try
            {
                // Overwrites the caller's definition version, so every saved file carries the
                // current program version.
                definition.FdoVersion = Version;
                XmlSerializer _writer = new XmlSerializer(typeof(FdoLayerManagerDefinition));
                // Passing false truncates any existing file instead of appending to it.
                using (StreamWriter _file = new StreamWriter(path, false))
                {
                    _writer.Serialize(_file, definition);
                    _file.Flush();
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
                XmlSerializer _serializer = new XmlSerializer(typeof(FdoLayerManagerDefinition));
                using (StreamReader _file = new StreamReader(path))
                {
                    FdoLayerManagerDefinition definition = _serializer.Deserialize(_file) as FdoLayerManagerDefinition;
                    // A version the program cannot read falls through to return null.
                    if (CanReadVersion(definition.FdoVersion))
                    {
                        return definition;
                    }
                }
            }
            catch (Exception ex)
            {
                InformUser(ex.Message);
            }

            return null;
        }

      private bool CanReadVersion(string fdoVersion)
      {
         try
         {
            Version _fileVersion = new Version(fdoVersion);
            Version _programmVersion = new Version(Version);
            // True when the program version is equal to or newer than the file's. For example,
            // file 1.0.0 against program 1.0.0 compares to 0 and passes, while file 1.2.0 gives -1
            // and throws.
            if (_programmVersion.CompareTo(_fileVersion) > -1)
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

        internal static string Version { get; } = "1.0.0";
    }
}
