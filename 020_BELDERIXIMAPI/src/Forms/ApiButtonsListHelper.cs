namespace BELDERIX.IM.API.Forms
{
  /// <summary>
  /// Helps the dialog plug-ins that keep their API buttons in a list.
  /// </summary>
  public static class ApiButtonsListHelper
  {
    /// <summary>Disposes each item, then empties the list.</summary>
    public static void ClearWithItemDisposal(List<IDisposable> toClearList)
    {
      foreach (var toClearItem in toClearList)
      {
        toClearItem.Dispose();
      }
      toClearList.Clear();
    }
  }
}
