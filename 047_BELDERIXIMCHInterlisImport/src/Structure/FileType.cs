namespace BELDERIX.IM.CH.InterlisImport.Structure
{
  /// <summary>
  /// The file types the system can import.
  /// </summary>
  public enum FileType
  {
    /// <summary>
    /// The interlis structure file.
    /// </summary>
    InterlisStructure = 0,

    /// <summary>
    /// The Topobase mapping file.
    /// </summary>
    TopobaseMapping = 1
  }
}
