namespace BELDERIX.IM.CH.InterlisImport.API
{
  /// <summary>
  /// A helper class to hold the topic names.
  /// </summary>
  public static class Topics
  {
    /// <summary>
    /// The import topic.
    /// </summary>
    public const string IMPORT = "IMPORT";
  }
}
