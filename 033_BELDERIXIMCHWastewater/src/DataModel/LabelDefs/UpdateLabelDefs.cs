/*
 * Pushes every label definition into the document structure, one after another, passing each class
 * the number that matches its name.
 */
namespace BELDERIX.IM.CH.Wastewater.DataModel.LabelDefs
{
  using System;

  using Autodesk.Map.IM.Update;

  /// <summary>
  /// Class for update label definitions
  /// </summary>
  internal static class UpdateLabelDefs
  {
    /// <summary>
    /// Update the label definitions
    /// </summary>
    /// <param name="updateHelper">The update helper</param>
    /// <exception cref="ArgumentNullException">updateHelper is null</exception>
    internal static void Update(DocumentStructure updateHelper)
    {
      // The null check runs before any label is written, so a null helper leaves every definition
      // unchanged.
      if (updateHelper == null)
      {
        throw new ArgumentNullException(nameof(updateHelper));
      }

      new LabelDef2802().UpdateLabel(updateHelper, 2802);
      new LabelDef2608().UpdateLabel(updateHelper, 2608);
      new LabelDef2609().UpdateLabel(updateHelper, 2609);
      new LabelDef2653().UpdateLabel(updateHelper, 2653);
      new LabelDef2663().UpdateLabel(updateHelper, 2663);
      new LabelDef2684().UpdateLabel(updateHelper, 2684);
      new LabelDef2673().UpdateLabel(updateHelper, 2673);
      new LabelDef2693().UpdateLabel(updateHelper, 2693);
      new LabelDef2606().UpdateLabel(updateHelper, 2606);
      new LabelDef2607().UpdateLabel(updateHelper, 2607);
    }
  }
}
