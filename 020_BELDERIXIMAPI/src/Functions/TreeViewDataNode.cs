/*
 * Tree node data for a tree view: display text, a list of FIDs and child nodes, filled through
 * AddFid and AddChild. AddFid returns the node itself so calls can be chained. Null inputs and
 * FIDs below 1 are skipped, while duplicates are kept.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.API.Functions
{
#nullable enable
  public sealed class TreeViewDataNode
  {
    #region TreeViewDataNode Class
    private readonly List<long> fids = new List<long>();
    private readonly List<TreeViewDataNode> childNodes = new List<TreeViewDataNode>();

    public string? NodeText { get; set; }


    public IEnumerable<long> Fids => fids;

    public bool IsEmpty { get; set; }

    public TreeViewDataNode AddFid(long fid)
    {
      // FIDs of 0 or below are skipped, e.g. AddFid(0) leaves the list unchanged; duplicates are
      // not checked.
      if (fid < 1)
      {
        return this;
      }

      fids.Add(fid);
      return this;
    }

    public TreeViewDataNode AddFid(IEnumerable<long>? fidRange)
    {
      if (fidRange != null)
      {
        foreach (long fid in fidRange)
        {
          AddFid(fid);
        }
      }

      return this;
    }

    public IEnumerable<TreeViewDataNode> ChildNodes => childNodes;

    public void AddChild(IEnumerable<TreeViewDataNode>? childRange)
    {
      if (childRange == null)
      {
        return;
      }

      foreach (TreeViewDataNode child in childRange)
      {
        AddChild(child);
      }

    }

    /// <summary>
    /// Null children are skipped; the same node may be added more than once.
    /// </summary>
    public void AddChild(TreeViewDataNode? child)
    {
      if (child == null)
      {
        return;
      }
      childNodes.Add(child);

    }

    /// <summary>
    /// Placeholder node flagged by IsEmpty, with the resource text and no FIDs or children.
    /// </summary>
    public static TreeViewDataNode CreateEmptyTreeViewDataNode()
    {
      return new TreeViewDataNode { IsEmpty = true, NodeText = Properties.Resources.TreeViewEmptyNodeText };
    }
    #endregion
  }
}
