/*
 * Holds the inputs TreeNodeHelper needs to build a parent's related-child nodes and their open,
 * detach and delete menus. Instances come only from Create, which calls the private constructor.
 * The constructor resolves Connection and ChildFeatureClass from the dialog once and fills
 * defaults for the detach text and module name, while OpenMenuText, AddOpenMenu and the converter
 * factory stay settable afterwards.
 */
using BELDERIX.IM.API.Properties;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.API.Functions
{
    public sealed class TreeNodeRelatedChildrenSettings
    {
        public long ParentFid { get; }
        public Dialog Dialog { get; }

        public TBConnection Connection { get; }
        public string ChildFeatureClassName { get; }
        /// <summary>
        /// Resolved once in the constructor. The detach path uses this instance, while the delete
        /// path looks the class up again by name.
        /// </summary>
        public FeatureClass ChildFeatureClass { get; }
        public string ChildFilterWhereFormat { get; }

        /// <summary>
        /// Cache of click handlers keyed by TreeNode and filled by TreeNodeHelper.CreateClickEvent.
        /// The dictionary comes from the caller and is held by reference.
        /// </summary>
        public Dictionary<TreeNode, ExtendedClickHandler> ClickHandlers { get; }

        public string ChildNodePictureName { get; }

        public TreeNode DestinationNode { get; }

        /// <summary>
        /// Invoked at the end of both the delete and the detach action.
        /// </summary>
        public Action RefreshTreeviewAction { get; }

        public string DetachMenuText { get; }

        /// <summary>
        /// The attribute that detaching sets to null on the child feature. Unlike DetachMenuText
        /// and ModuleName, it gets no default.
        /// </summary>
        public string DetachAttributeName { get; }

        public string ModuleName { get; }

        /// <summary>
        /// The converter-factory that will be used when creating the node-text.
        /// </summary>
        public UserFriendlyStringConverterFactory UserFriendlyStringConverterFactory { get; set; } = new UserFriendlyStringConverterFactory();

        /// <summary>
        /// Text for the open menu. Default: "Open"
        /// </summary>
        public string OpenMenuText { get; set; } = Resources.TreeNodeRelatedChildrenSettings_NodeOpenMenuText;

        /// <summary>
        /// Determine if the open-Menuentry will be added. Could not be changed after creation. Default: true
        /// </summary>
        public bool AddOpenMenu { get; set; } = true;

        /// <summary>
        /// dialog must not be null, because Connection and ChildFeatureClass are read from it here.
        /// </summary>
        private TreeNodeRelatedChildrenSettings(long parentFid, Dialog dialog, string childFeatureClassName, string childFilterWhereFormat, Dictionary<TreeNode, ExtendedClickHandler> clickHandlers, string childNodePictureName, string detachMenuText, string detachAttributeName, string moduleName, TreeNode destinationNode, Action refreshTreeviewAction)
        {
            ParentFid = parentFid;
            Dialog = dialog;
            Connection = dialog.Connection;
            ChildFeatureClassName = childFeatureClassName;
            ChildFeatureClass = Dialog.Connection.FeatureClasses[ChildFeatureClassName];
            ChildFilterWhereFormat = childFilterWhereFormat;
            ClickHandlers = clickHandlers;
            ChildNodePictureName = childNodePictureName;
            // A null detach text falls back to "Detach", and a null module name falls back to a
            // placeholder string that is later handed to TrySaveFeature.
            DetachMenuText = detachMenuText ?? "Detach";
            ModuleName = moduleName ?? "missing Modulename";
            DestinationNode = destinationNode;
            RefreshTreeviewAction = refreshTreeviewAction;
            DetachAttributeName = detachAttributeName;
        }

        public static TreeNodeRelatedChildrenSettings Create(long parentFid, Dialog dialog, string childFeatureClassName, string childFilterWhereFormat, Dictionary<TreeNode, ExtendedClickHandler> clickHandlers, string childNodePictureName, string detachMenuText, string detachAttributeName, string moduleName, TreeNode destinationNode, Action refreshTreeviewAction)
        {
            return new TreeNodeRelatedChildrenSettings(parentFid, dialog, childFeatureClassName, childFilterWhereFormat, clickHandlers, childNodePictureName, detachMenuText, detachAttributeName, moduleName, destinationNode, refreshTreeviewAction);
        }
    }
}
