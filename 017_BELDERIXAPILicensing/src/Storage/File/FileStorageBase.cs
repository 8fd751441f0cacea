/*
 * Provides JSON file helpers for storage classes. Read and Save use Newtonsoft.Json through the
 * overridable Deserialize and Serialize, and Read, Save and Delete each make up to three attempts.
 * Only the last failed attempt is written to the activation log. Failures surface as null or false
 * rather than as exceptions.
 */
using Newtonsoft.Json;
using BELDERIX.API.Licensing.Logging;

namespace BELDERIX.API.Licensing.Storage.File
{
    public abstract class FileStorageBase
    {
        #region protected methods

        protected virtual T? Read<T>(string filePath) where T : class
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            if (System.IO.File.Exists(filePath) == false)
            {
                return null;
            }

            // Only IO errors from ReadAllText are retried. Deserialize swallows its own errors, so
            // invalid JSON returns null on the first attempt. The attempts run back to back with
            // no delay.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    string filecontent = System.IO.File.ReadAllText(filePath);
                    return Deserialize<T>(filecontent);
                }
                catch (Exception exc)
                {
                    if (i == 2)
                    {
                        ActivationLogger.GetInstance().WriteError($"Error reading file: {filePath}, Message: {exc.Message}");
                    }
                }
            }

            return null;
        }

        protected virtual T? Deserialize<T>(string objectAsJson) where T : class
        {
            if (string.IsNullOrEmpty(objectAsJson))
            {
                return null;
            }

            try
            {
                // Empty or unparsable content yields null instead of throwing.
                return JsonConvert.DeserializeObject<T>(objectAsJson);
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected virtual bool Save<T>(T objectToSerialize, string filePath)
        {
            // A null object, an empty path or an empty serialization result returns false without
            // touching the file.
            if (objectToSerialize == null || string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            for (int i = 0; i < 3; i++)
            {
                try
                {
                    string content = Serialize(objectToSerialize);

                    if (string.IsNullOrEmpty(content))
                    {
                        return false;
                    }

                    // The first attempt assumes the directory exists. If WriteAllText then fails,
                    // for example because the directory is missing, later attempts create it
                    // first.
                    if (i != 0)
                    {
                        string directory = Path.GetDirectoryName(filePath);

                        if (Directory.Exists(directory) == false)
                        {
                            Directory.CreateDirectory(directory);
                        }
                    }

                    // Overwrites any existing file completely.
                    System.IO.File.WriteAllText(filePath, content);
                    return true;
                }
                catch (Exception exc)
                {
                    if (i == 2)
                    {
                        ActivationLogger.GetInstance().WriteError($"Error writing file: {filePath}, Message: {exc.Message}");
                    }
                }
            }

            return false;
        }

        protected virtual string Serialize<T>(T objectToSerialize)
        {
            if (objectToSerialize == null)
            {
                // An empty result signals failure; Save treats it that way and does not write.
                return string.Empty;
            }

            try
            {
                return JsonConvert.SerializeObject(objectToSerialize);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        protected virtual bool Delete(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            for (int i = 0; i < 3; i++)
            {
                try
                {
                    // File.Delete does not throw for a file that is already absent, so a missing
                    // file still returns true.
                    System.IO.File.Delete(filePath);
                    return true;
                }
                catch (Exception exc)
                {
                    if (i == 2)
                    {
                        ActivationLogger.GetInstance().WriteError($"Error deleting file: {filePath}, Message: {exc.Message}");
                    }
                }
            }

            return false;
        }

        #endregion protected methods
    }
}
