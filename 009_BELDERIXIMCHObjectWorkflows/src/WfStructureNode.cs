/*
 * Defines an abstract node of a structure tree where each node stands for one feature class and,
 * below the root, for the relation that links that class to its parent node's class. The
 * constructor works out which side of that relation this class is on. The two protected helpers
 * use that side to walk from a feature up to its parent node's feature and down again. Child nodes
 * live in a collection that checks each added node's relation and sets its parent link. Subclasses
 * supply selection, tree building and the lookup from a feature to its node.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
  public abstract class WfStructureNode
  {
    private List<FeatureCheck> _featureChecks = new List<FeatureCheck>();

    /// <summary>
    /// Set and cleared by WfStructureNodeCollection when this node is added to or removed from
    /// another node's Nodes; it stays null at the root, which is what HasParent reports.
    /// </summary>
    internal WfStructureNode _parentNode = null;
    internal Relation _parentRelation = null; 
    private WfStructureNodeCollection _nodes = null;
    protected Document document;
    private FeatureClass _featureClass = null;
    private WfStructureNodeRelationType _relationType;
    string _caption = null;
    string _imagekey = null;
    System.Windows.Forms.TreeView _treeview = null;
    bool _showDlgAfterCreateFeature = false;
    bool _digitizeMultipleFeatures = false;

    public WfStructureNode(Document doc, FeatureClass featureclass, Relation parentrelation)
    {
      // The collection gets this node as its owner, so every child added later is checked against
      // this node's feature class.
      _nodes = new WfStructureNodeCollection(this);

      document = doc;
      _featureClass = featureclass;
      _parentRelation = parentrelation;
      _caption = featureclass.Caption;

      // The side decides the type. If the relation's child class is this class, the parent node
      // holds the relation's parent class (ParentIsParent). If its parent class is this class, the
      // parent node holds the child class (ParentIsChild). For a relation linking a class to
      // itself, the first test wins.
      if (parentrelation == null)
      {
        _relationType = WfStructureNodeRelationType.NoRelation;
      }
      else if (parentrelation.ChildFeatureClass == featureclass)
      {
        _relationType = WfStructureNodeRelationType.ParentIsParent;
      }
      else if (parentrelation.ParentFeatureClass == featureclass)
      {
        _relationType = WfStructureNodeRelationType.ParentIsChild;
      }
      else
      {
        // A relation that names this class on neither side cannot link it to any parent node.
        throw new ArgumentException(Properties.Resources.InvalidParentRelation);
      }
    }

    public WfStructureNodeCollection Nodes
    {
      get
      {
        return _nodes;
      }
    }

    public abstract void SelectObject(Feature feature);

    public abstract void BuildTreeView(Feature parentfeatue, BaseViewNode parentviewnode);

    public abstract WfStructureNode GetStructureNodeForFeature(Feature feature);

    public WfStructureNode ParentNode
    {
      get
      {
        return _parentNode;
      }
    }

    public WfStructureNodeRelationType RelationType
    {
      get
      {
        return _relationType;
      }
    }

    public Relation ParentRelation
    {
      get
      {
        return _parentRelation;
      }
    }

    public FeatureClass FeatureClass
    {
      get
      {
        return _featureClass;
      }
    }

    /// <summary>
    /// Returns the single feature of the parent node's class that f hangs under, or null for a root
    /// node with NoRelation.
    /// </summary>
    protected Feature GetParentNodeFeatureForFeature(Feature f)
    {
      switch (RelationType)
      {
        case WfStructureNodeRelationType.NoRelation:
          return null;
        case WfStructureNodeRelationType.ParentIsParent:
          // ParentIsParent: f carries the key in the relation's child column, and the parent is
          // fetched by that id. A null key leaves id at 0, so it throws just like a stored 0 or
          // negative value instead of returning null.
          long id = 0;
          if (!f.Attributes[ParentRelation.ChildColumnName].IsDBNull)  //can be null for digitizeMultiple
          {
            id = f.Attributes[ParentRelation.ChildColumnName].ValueLong;
          }

          if (id <= 0)
          {
            throw new System.ApplicationException(string.Format(Properties.Resources.FeatureHasNoRelation, f.FeatureClass.Caption, f.FID.ToString(), ParentRelation.ParentTableName));
          }

          return ParentRelation.ParentFeatureClass.GetFeature(id);
        case WfStructureNodeRelationType.ParentIsChild:
          // ParentIsChild: the parent node's features belong to the relation's child class, so
          // that class is searched for rows whose child column equals f's FID. Exactly one match
          // is required; zero or several throw.
          FeatureList fl = ParentRelation.ChildFeatureClass.GetFeatures(string.Format("{0} = {1}", ParentRelation.ChildColumnName, f.FID.ToString()));

          if (fl.Count > 1)
          {
            throw new System.ApplicationException(string.Format(Properties.Resources.FeatureHasMultipleChilds, f.FeatureClass.Caption, f.FID.ToString(), ParentRelation.ChildFeatureClass.Caption));
          }

          if (fl.Count == 0)
          {
            throw new System.ApplicationException(string.Format(Properties.Resources.FeatureHasNoChild, f.FeatureClass.Caption, f.FID.ToString(), ParentRelation.ChildFeatureClass.Caption));
          }

          return fl[0];
      }
      return null;
    }
    public string Caption
    {
      get
      {
        return _caption;
      }
      set
      {
        _caption = value;
      }
    }

    public string ImageKey
    {
      get
      {
        return _imagekey;
      }
      set
      {
        _imagekey = value;
      }
    }
    public bool HasParent
    {
      get
      {
        if (_parentNode != null) return true;
        return false;
      }
    }

    /// <summary>
    /// Works the other way from GetParentNodeFeatureForFeature. Given a feature of the parent
    /// node's class, it returns this node's features linked to it. It never returns null: a null
    /// key, a missing feature or NoRelation all give an empty list.
    /// </summary>
    protected FeatureList GetFeaturesForParentNodeFeature(Feature f)
    {
      FeatureList fl = null;

      switch (RelationType)
      {
        case WfStructureNodeRelationType.ParentIsParent:
          if (!f.Attributes[ParentRelation.ParentColumnName].IsDBNull)
          {
            // Here f is on the relation's parent side, so its parent column value is matched
            // against this class's child column, which can yield several features.
            fl = this.FeatureClass.GetFeatures(string.Format("{0} = {1}", ParentRelation.ChildColumnName, f.Attributes[ParentRelation.ParentColumnName].ValueLong));
          }
          break;
        case WfStructureNodeRelationType.ParentIsChild:
          if (!f.Attributes[ParentRelation.ChildColumnName].IsDBNull)
          {
            // Here f is on the child side and its child column holds this class's id, so the
            // result holds at most one feature.
            Feature child = FeatureClass.GetFeature(f.Attributes[ParentRelation.ChildColumnName].ValueLong);
            if (child != null)
            {
              fl = new FeatureList(child);
            }
          }
          break;
      }
      if (fl == null)
      {
        fl = new FeatureList();
      }
      return fl;
    }
    public System.Windows.Forms.TreeView TreeView
    {
      get
      {
        return _treeview;
      }
      set
      {
        _treeview = value;
      }
    }

    public List<FeatureCheck> FeatureChecks
    {
      get
      {
        return _featureChecks;
      }
      set
      {
        _featureChecks = value;
      }
    }

    public bool ShowDlgAfterCreateFeature
    {
      get
      {
        return _showDlgAfterCreateFeature;
      }
      set
      {
        _showDlgAfterCreateFeature = value;
      }
    }


    public bool DigitizeMultipleFeatures
    {
      get
      {
        return _digitizeMultipleFeatures;
      }
      set
      {
        // Only a ParentIsParent node can have several features under one parent feature, so any
        // assignment on another node type throws, even an assignment of false.
        if (this.RelationType != WfStructureNodeRelationType.ParentIsParent)
        {
          throw new ApplicationException(Properties.Resources.NotPossibleToDigitMultipleFeatures);
        }
        _digitizeMultipleFeatures = value;
      }
    }
  }
}
