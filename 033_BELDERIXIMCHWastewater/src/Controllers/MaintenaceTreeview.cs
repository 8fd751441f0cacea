/*
 * Builds a read-only tree of maintenance records and their recorded damages for one wastewater
 * object, identified by the FID passed to InitializeTreeview. Link rows in WW_MA_CONNECTION that
 * point at that object lead to WW_MA_MAINTENANCE features. Each maintenance becomes a root node,
 * and its section and manhole damages are grouped beneath it under captions from the resources.
 * Damage texts use damage-code domains that are loaded on first use and then cached in the two
 * mapping fields, so InitializeTreeview must have stored the connection before any damage text is
 * built. Every clickable node opens a dialog through TreeNodeHelper.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.CH.Wastewater.Properties;
using static BELDERIX.IM.API.Functions.TreeNodeHelper;
using static BELDERIX.IM.API.Functions.TreeViewDataHelper;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.Wastewater.Controllers;

internal sealed class MaintenaceTreeview
{
    /// <summary>
    /// Set by InitializeTreeview and read by LoadDamageCode, so it must be assigned before any
    /// damage text is formatted.
    /// </summary>
    private TBConnection? connection;
    /// <summary>
    /// Maps a damage-code ID to display text for section damages. It stays empty until the first
    /// section damage is formatted, is filled once, and is reused for later trees built by the same
    /// instance.
    /// </summary>
    private Dictionary<long, string> sectionDamageCodeMapping = new();
    private Dictionary<long, string> manholeDamageCodeMapping = new();

    public void InitializeTreeview(long fidParent, TreeView treeviewControl, Autodesk.Map.IM.Forms.Document document, bool isSection)
    {
        if (treeviewControl is null)
        {
            throw new ArgumentNullException(nameof(treeviewControl));
        }

        if (document is null)
        {
            throw new ArgumentNullException(nameof(document));
        }

        connection = document.Connection;
        treeviewControl.CheckBoxes = false;
        treeviewControl.ShowPictures = false;
        // Clearing first lets the same control be reinitialized for another object without keeping
        // the old nodes.
        treeviewControl.Nodes.Clear();

        FeatureClass? maintenanceParentFeatureClass = document.Connection.FeatureClasses["WW_MA_CONNECTION"];
        FeatureClass? maintenanceFeatureClass = document.Connection.FeatureClasses["WW_MA_MAINTENANCE"];
        FeatureClass? sectionDamageFeatureClass = document.Connection.FeatureClasses["WW_MA_IN_DA_SECTION"];
        FeatureClass? manholeDamageFeatureClass = document.Connection.FeatureClasses["WW_MA_IN_DA_MANHOLE"];
        string maintenanceInnerParentAttributeName = "FID_FEATURE";
        // Sections are linked through FID_SECTION, and every other object through FID_FEATURE.
        if (isSection)
        {
            maintenanceInnerParentAttributeName = "FID_SECTION";
        }

        foreach (Feature maintenanceParentFeature in GetFeatures(fidParent, maintenanceInnerParentAttributeName, maintenanceParentFeatureClass))
        {
            // Link rows without a maintenance reference are skipped, so they add no node.
            if (!maintenanceParentFeature.Attributes["FID_MAINTENANCE"].IsDBNull)
            {
                // Looks up the maintenance by its own FID, so this normally yields at most one
                // feature.
                foreach (Feature maintenanceFeature in GetFeatures(maintenanceParentFeature.Attributes["FID_MAINTENANCE"].ValueLong, "FID", maintenanceFeatureClass))
                {
                    // Create treenode for damage
                    List<TreeViewDataNode> damageNodes = new List<TreeViewDataNode>();

                    // Both damage lists are materialized because each is used twice: once for the
                    // grouped child nodes and once as an argument when creating the maintenance
                    // node.
                    List<Feature> sectionDamages = GetFeatures(maintenanceFeature.FID, "FID_MAINTENANCE", sectionDamageFeatureClass).ToList();
                    List<Feature> manholeDamages = GetFeatures(maintenanceFeature.FID, "FID_MAINTENANCE", manholeDamageFeatureClass).ToList();

                    AddSectionsTreeViewDataNodes(damageNodes, Resources.MaintenanceTreeviewSectionDamageNodeText, sectionDamages);
                    AddManholeTreeViewDataNodes(damageNodes, Resources.MaintenanceTreeviewManholeDamageNodeText, manholeDamages);

                    // Create treenode for maintenance
                    TreeNode maintenanceTreeNode = CreateMaintenanceTreeNode(treeviewControl, maintenanceFeature, sectionDamages, manholeDamages, document);
                    // The click callback sends every damage node to the same dialog opening as the
                    // maintenance node. The other two callbacks return null and an empty string
                    // for each node.
                    foreach (TreeNode damageNode in damageNodes.ToTreeNodes(
                        (treeDataNode, level) => (EventHandler)((sender, args) =>
                        {
                            CreateClickEvent((TreeNode)sender, document);
                        }),
                        (node, level) => null,
                        (node, level) => string.Empty))
                    {
                        // Children are expanded so damages are visible without clicking.
                        damageNode.Expanded = true;
                        maintenanceTreeNode.Nodes.Add(damageNode);
                    }
                }
            }
        }

        treeviewControl.Refresh();
    }

    /// <summary>
    /// Creates the root node for one maintenance, adds it to the control right away and returns it
    /// so the caller can attach damage nodes. The text is the resource caption, the acquisition
    /// date as dd.MM.yyyy and the designation, each replaced by "-" when missing or null. The Tag
    /// holds the maintenance FID as a one-element list.
    /// </summary>
    private TreeNode CreateMaintenanceTreeNode(TreeView treeviewControl, Feature maintenanceFeature, List<Feature> damageSections, List<Feature> damageManholes, Autodesk.Map.IM.Forms.Document document)
    {
        // Create title for maintenance
        string maintenanceDateAquired = GetAttributValueOrDefault(maintenanceFeature, "DATE_ACQUIRED");
        string maintenanceDesignation = maintenanceFeature.Attributes.TryGet("DESIGNATION", out Attribute designation) && !designation.IsDBNull ? designation.ValueString : "-";
        string maintenanceTreeNodeText = $"{Resources.MaintenanceTreeviewMaintenanceNodeText} {maintenanceDateAquired}: {maintenanceDesignation}";
        TreeNode maintenanceTreeNode = new TreeNode
        {
            Text = maintenanceTreeNodeText,
            Expanded = true,
            Tag = new List<long> { maintenanceFeature.FID }
        };
        maintenanceTreeNode.Expanded = true;
        maintenanceTreeNode.Clickable = true;
        maintenanceTreeNode.Click += (sender, args) =>
        {
            CreateClickEvent((TreeNode)sender, document);
        };

        treeviewControl.Nodes.Add(maintenanceTreeNode);
        return maintenanceTreeNode;
    }

    /// <summary>
    /// Queries features whose attribute equals the given FID, with the FID written as a quoted
    /// literal in the filter. A null feature class, or any exception from the query, yields an
    /// empty sequence, so a missing table or attribute leaves that branch of the tree empty instead
    /// of failing. ToList runs the query once, here.
    /// </summary>
    private static IEnumerable<Feature> GetFeatures(long parentFid, string attributeName, FeatureClass? featureClass)
    {
        try
        {
            return featureClass != null ? featureClass.GetFeatures($"{attributeName} = '{parentFid}'").ToList() : Enumerable.Empty<Feature>();
        }
        catch (Exception e)
        {
            var message = e.Message;
            return Enumerable.Empty<Feature>();
        }
    }

    /// <summary>
    /// Appends the grouped nodes for section damages under the given caption, with item texts from
    /// GetTreeNodeSectionDamageString.
    /// </summary>
    private void AddSectionsTreeViewDataNodes(List<TreeViewDataNode> treeViewDataNodes, string nodeParentCaption, IEnumerable<Feature> features)
    {
        treeViewDataNodes.AddRange(
            GetGroupedTreeviewDataNodes(
                features,
                nodeParentCaption,
                item => GetTreeNodeSectionDamageString(item)));
    }

    /// <summary>
    /// Appends the grouped nodes for manhole damages under the given caption, with item texts from
    /// GetTreeNodeManholeDamageString.
    /// </summary>
    private void AddManholeTreeViewDataNodes(List<TreeViewDataNode> treeViewDataNodes, string nodeParentCaption, IEnumerable<Feature> features)
    {
        treeViewDataNodes.AddRange(
            GetGroupedTreeviewDataNodes(
                features,
                nodeParentCaption,
                item => GetTreeNodeManholeDamageString(item)));
    }

    private void CreateClickEvent(TreeNode treeNode, Autodesk.Map.IM.Forms.Document document)
    {
        TreeNodeHelper.OpenDialogOnNodeClick(treeNode, document);
    }

    /// <summary>
    /// Returns "NAME_NUMBER (FID)" when that attribute exists, otherwise just the FID. For example,
    /// name S12 with FID 4711 gives "S12 (4711)".
    /// </summary>
    private string GetTreeNodeString(Feature feature)
    {
        if (feature.Attributes.TryGet("NAME_NUMBER", out _))
        {
            return string.Format("{0} ({1})", feature.Attributes.Get("NAME_NUMBER").ValueString, feature.FID);
        }

        return feature.FID.ToString();
    }

    /// <summary>
    /// Formats a section damage as "[D: distance] code (FID)". For example, DISTANCE 3.5, a known
    /// code and FID 4711 give "[D: 03.50] &lt;code text&gt; (4711)". A missing distance or an
    /// unknown code shows "-".
    /// </summary>
    private string GetTreeNodeSectionDamageString(Feature feature)
    {
        string damageCodeString = "-";
        // An empty map means the codes are not loaded yet. A missing domain yields a one-entry
        // placeholder map, so it is not queried again. A domain with no entries returns an empty
        // map and is therefore queried on every call.
        if (sectionDamageCodeMapping.Count == 0)
        {
            sectionDamageCodeMapping = LoadDamageCode("WW_MA_IN_DA_SEC_CODE_TBD");
        }

        if (feature.Attributes.TryGet("ID_DAMAGE_CODE", out Attribute damageCode)
            && sectionDamageCodeMapping.ContainsKey(damageCode.ValueLong))
        {
            damageCodeString = sectionDamageCodeMapping[damageCode.ValueLong];
        }

        string distance = GetAttributValueOrDefault(feature, "DISTANCE");
        return $"[D: {distance}] {damageCodeString} ({feature.FID})";
    }

    /// <summary>
    /// Formats a manhole damage as "code (FID)", with "-" for an unknown code. When the feature has
    /// no ID_DAMAGE_CODE attribute at all, only the FID is returned.
    /// </summary>
    private string GetTreeNodeManholeDamageString(Feature feature)
    {
        // Loads the manhole codes lazily, under the same empty-map rule as the section codes.
        if (manholeDamageCodeMapping.Count == 0)
        {
            manholeDamageCodeMapping = LoadDamageCode("WW_MA_IN_DA_MAN_CODE_TBD");
        }

        if (feature.Attributes.TryGet("ID_DAMAGE_CODE", out Attribute damageCode))
        {
            string damageCodeString = "-";
            if (manholeDamageCodeMapping.ContainsKey(damageCode.ValueLong))
            {
                damageCodeString = manholeDamageCodeMapping[damageCode.ValueLong];
            }

            return $"{damageCodeString} ({feature.FID})";
        }

        return feature.FID.ToString();
    }

    /// <summary>
    /// Builds an ID-to-text map from a domain table, using each entry's Commentary and falling back
    /// to its Value when Commentary is null. It relies on the connection set by InitializeTreeview.
    /// If the domain is not found, it returns {0: "-"}, so ID 0 shows "-" and the map is not empty.
    /// Dictionary.Add throws if an entry ID repeats.
    /// </summary>
    private Dictionary<long, string> LoadDamageCode(string domainName)
    {
        Dictionary<long, string> codeMapping = new();
        Domain? damageCode = connection!.Domains[domainName];
        if (damageCode is null)
        {
            codeMapping.Add(0, "-");
            return codeMapping;
        }

        foreach (var entry in damageCode.Entries)
        {
            codeMapping.Add(entry.ID, entry.Commentary ?? entry.Value);
        }

        return codeMapping;
    }

    /// <summary>
    /// Returns display text for a DateTime or Double attribute. Dates are shown as dd.MM.yyyy.
    /// Doubles get at least two integer digits and exactly two decimals, so 3.456 becomes "03.46",
    /// with the decimal separator taken from the current culture. A missing attribute, a database
    /// null or any other type gives "-".
    /// </summary>
    private string GetAttributValueOrDefault(Feature feature, string attributName)
    {
        string attributValue = "-";
        if (feature.Attributes.TryGet(attributName, out Attribute messageNumber))
        {
            if (messageNumber.IsDBNull)
            {
                return attributValue;
            }

            if (messageNumber.Type == DataType.DateTime)
            {
                attributValue = messageNumber.ValueDateTime.ToString("dd.MM.yyyy");
            }

            if (messageNumber.Type == DataType.Double)
            {
                attributValue = messageNumber.ValueDouble.ToString("00.00");
            }
        }

        return attributValue;
    }
}
