/*
 * Writes and reads the reference rows config file as XML through the shared
 * ReferenceRowsConfigFileXmlSerializer.Default instance. The internal overloads take a path, check
 * their arguments and open the file, then hand the stream to private overloads that do the
 * serializing. Bad arguments and file-opening errors throw, while errors inside the serializer
 * come back as false or as a null config.
 */
using System;
using System.IO;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.Domain;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.IO
{
  internal sealed class ReferenceRowsXmlSerializer
  {
    internal bool Serialize(string fileName, ReferenceRowsConfigFile toSerializeDataSet)
    {
      if (toSerializeDataSet == null)
      {
        throw new ArgumentNullException("toSerializeDataSet");
      }

      if (string.IsNullOrWhiteSpace(fileName))
      {
        throw new ArgumentException(Resources.ErrorNoPathSelected, "fileName");
      }

      // FileMode.Create creates or truncates the file before writing, so a false result can leave
      // it empty or partly written.
      using (var stream = new FileStream(fileName, FileMode.Create))
      {
        return Serialize(stream, toSerializeDataSet);
      }
    }

    private bool Serialize(FileStream stream, ReferenceRowsConfigFile toSerializeDataSet)
    {
      if (stream == null)
      {
        throw new ArgumentNullException("stream");
      }

      if (toSerializeDataSet == null)
      {
        throw new ArgumentNullException("toSerializeDataSet");
      }

      try
      {
        ReferenceRowsConfigFileXmlSerializer.Default.Serialize(stream, toSerializeDataSet);
      }
      catch
      {
        return false;
      }

      return true;
    }

    internal ReferenceRowsConfigFile Deserialize(string fileName)
    {
      if (string.IsNullOrWhiteSpace(fileName))
      {
        throw new ArgumentException(Resources.ErrorNoPathSelected, "fileName");
      }

      ReferenceRowsConfigFile deserializedConfigFile;
      // Errors from opening the file, such as FileNotFoundException, are not caught here and reach
      // the caller.
      using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        deserializedConfigFile = Deserialize(stream);
      }

      return deserializedConfigFile;
    }

    private ReferenceRowsConfigFile Deserialize(FileStream stream)
    {
      if (stream == null)
      {
        throw new ArgumentNullException("stream");
      }

      try
      {
        var deserialize = ReferenceRowsConfigFileXmlSerializer.Default.Deserialize(stream);
        return (ReferenceRowsConfigFile) deserialize;
      }
      catch
      {
        return null;
      }
    }
  }
}
