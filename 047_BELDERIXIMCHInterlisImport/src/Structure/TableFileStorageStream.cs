using System.Collections.Generic;
using System.Data;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.CH.InterlisImport.Structure
{
  /// <summary>
  /// Keeps the INTERLIS model (.ili) and mapping (.tbm) files of a document in its table ILI_Files.
  /// </summary>
  public static class TableFileStorageStream
  {
    /// <summary>
    /// The table holding the files.
    /// </summary>
    public const string TABLE_NAME = "ILI_Files";

    /// <summary>
    /// One file stored in ILI_Files.
    /// </summary>
    public class FileHandler
    {
      internal FileHandler(TBConnection connection, long id, string fileName, FileType fileType)
      {
        Connection = connection;
        Id = id;
        FileName = fileName;
        FileType = fileType;
      }

      internal TBConnection Connection { get; }

      internal long Id { get; }

      /// <summary>
      /// The file's name, without its folder.
      /// </summary>
      public string FileName { get; }

      /// <summary>
      /// What the file holds.
      /// </summary>
      public FileType FileType { get; }
    }

    /// <summary>
    /// The stored files of the given type, in the order they were stored.
    /// </summary>
    public static List<FileHandler> FindFiles(TBConnection connection, FileType fileType)
    {
      var files = new List<FileHandler>();
      using (var command = new Command("SELECT ID, FILENAME FROM " + TABLE_NAME + " WHERE FILETYPE = :filetype ORDER BY ID", connection))
      {
        command.Parameters.Add(new DataParameter("filetype", DbDataType.Int, (int)fileType, ParameterDirection.Input));
        using (var reader = command.ExecuteReader())
        {
          while (reader.Read())
            files.Add(new FileHandler(connection, reader.GetInt64(0), reader.GetString(1), fileType));
        }
      }
      return files;
    }

    /// <summary>
    /// The content of a stored file.
    /// </summary>
    public static string ReadFile(FileHandler file)
    {
      using (var command = new Command("SELECT CONTENT FROM " + TABLE_NAME + " WHERE ID = :id", file.Connection))
      {
        command.Parameters.Add(new DataParameter("id", DbDataType.BigInt, file.Id, ParameterDirection.Input));
        using (var reader = command.ExecuteReader())
          return reader.Read() ? reader.GetString(0) ?? string.Empty : null;
      }
    }

    /// <summary>
    /// Removes a stored file.
    /// </summary>
    public static void DeleteFile(FileHandler file)
    {
      using (var command = new Command("DELETE FROM " + TABLE_NAME + " WHERE ID = :id", file.Connection))
      {
        command.Parameters.Add(new DataParameter("id", DbDataType.BigInt, file.Id, ParameterDirection.Input));
        command.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Stores a file with its content; the new file.
    /// </summary>
    public static FileHandler WriteFile(TBConnection connection, string fileName, FileType fileType, string content, bool useProgressMessages)
    {
      long id;
      using (var command = new Command("SELECT COALESCE(MAX(ID), 0) + 1 FROM " + TABLE_NAME, connection))
      using (var reader = command.ExecuteReader())
      {
        reader.Read();
        id = reader.GetInt64(0);
      }
      using (var command = new Command("INSERT INTO " + TABLE_NAME + " (ID, FILENAME, FILETYPE, CONTENT) VALUES (:id, :filename, :filetype, :content)", connection))
      {
        command.Parameters.Add(new DataParameter("id", DbDataType.BigInt, id, ParameterDirection.Input));
        command.Parameters.Add(new DataParameter("filename", DbDataType.VarChar, fileName, ParameterDirection.Input));
        command.Parameters.Add(new DataParameter("filetype", DbDataType.Int, (int)fileType, ParameterDirection.Input));
        command.Parameters.Add(new DataParameter("content", DbDataType.VarChar, content, ParameterDirection.Input));
        command.ExecuteNonQuery();
      }
      return new FileHandler(connection, id, fileName, fileType);
    }
  }
}
