/*
 * Fills a dialog's sections tree view for a given parent id. It does nothing when the dialog is
 * null or has no control under the tree-view name.
 */
#nullable enable
using Autodesk.Map.IM.Data.LRS;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Properties;
using System;
using System.Linq;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
  internal static class SectionsTreeviewHelper
  {
    private const string TreeviewControlName = "$APISECTIONSTREEVIEW";
    internal static void InitializeTreeview(Dialog? dialog, long parentId)
    {
      if (dialog == null)
        return;


      if (!HasTreeviewControl(dialog))
      {
        return;
      }

      var treeView = GetTreeviewControl(dialog);
      var treeFiller = new SectionsTreeview();
      treeFiller.InitializeTreeview(parentId, treeView, dialog.Document);
    }

    private static bool HasTreeviewControl(Dialog? dialog) => dialog?.Controls.Contains(TreeviewControlName) ?? false;

    /// <summary>
    /// Returns null when the control exists but is not a TreeView, and that null is still passed on
    /// to InitializeTreeview.
    /// </summary>
    private static TreeView? GetTreeviewControl(Dialog? dialog) => dialog?.Controls.ApiItem(TreeviewControlName) as TreeView;
  }
}
#nullable disable
