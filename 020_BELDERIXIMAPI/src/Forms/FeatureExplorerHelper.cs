/*
 * Builds category placeholder nodes for a feature explorer tree: one with the text for "no object
 * selected" and one for a wrong object. Each call returns a new node.
 */
using BELDERIX.IM.API.Properties;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;

namespace BELDERIX.IM.API.Forms
{
#nullable enable
  public class FeatureExplorerHelper
  {
    #region FeatureExplorerHelper Class
    public INodeInformation GetDefauldNoObjectNodeInformation()
    {
      return new CategoryNodeInformation(Resources.TreeViewNoObjectSelected);
    }


    public INodeInformation GetDefaultWrongObjectNodeInformation()
    {
        return new CategoryNodeInformation(Resources.TreeViewWrongObjectSelected);
    }
    #endregion
  }
}
