/*
 * Loads users, user groups, workspaces, documents and their link tables from a SysConnection once,
 * in the constructor. From those cached collections it builds tree views and flat name pairs for
 * export. FillTreeView clears the one shared treeNodeList, then fills it with root nodes for the
 * requested view and returns that same list instance. The GetXxxList methods return (name, name)
 * pairs for the Excel and HTML writers and return null if anything throws. Every node is created
 * through GetTreeNode, which applies the icon for the node kind.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Desktop;
using BELDERIX.IM.DORVIVIO.BOXtools.Functions;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;

namespace BELDERIX.IM.DORVIVIO.BOXtools.DocumentOverview
{
    /// <summary>
    /// Works only on data read at construction time, so database changes made later are not seen
    /// until a new controller is created.
    /// </summary>
    internal class DocumentOverviewController
    {
        private ILog logger;

        /// <summary>
        /// When this is null, ReadDataFromConnection leaves all cached collections null. Later tree
        /// fills then throw and show an error node, and the list getters return null.
        /// </summary>
        private SysConnection connection;

        private Users allUser;

        private UserGroups allUserGroups;

        /// <summary>
        /// Workspaces are keyed by ID so that link rows, which carry only a workspace ID, can be
        /// resolved to a name.
        /// </summary>
        private Dictionary<Guid, Workspace> allWorkspaces;

        private Documents allDocuments;

        /// <summary>
        /// These are the workspace-to-document links; each entry carries a WorkspaceId and its
        /// Document.
        /// </summary>
        private WorkspaceDocumentList allWorkspacesDoc;

        /// <summary>
        /// These are the user-group-to-workspace links that the Total view walks for each group.
        /// </summary>
        private UserGroupWorkspaces allGroupWorkspaces;

        private ContextMenuStrip treeUserMenu;

        /// <summary>
        /// This one list instance is returned by every FillTreeView call. A caller that kept an
        /// earlier result will see it emptied and refilled on the next call.
        /// </summary>
        private List<TreeNode> treeNodeList = new List<TreeNode>();


        /// <summary>
        /// The logger has to be assigned before ReadDataFromConnection runs, because that method
        /// logs through it when the connection is null. The menu is only stored here and is
        /// attached later to user nodes in FillTreeUsers.
        /// </summary>
        internal DocumentOverviewController(SysConnection connection, ContextMenuStrip treeUserMenu, ILog logger)
        {
            this.connection = connection;
            this.logger = logger;

            // Load DB data
            ReadDataFromConnection();

            // Get context help menu for double clicking on user
            this.treeUserMenu = treeUserMenu;

        }

        /// <summary>
        /// When a fill method fails, it has already added its own database-failure node after any
        /// nodes built before the exception. This method then adds a second, generic error node, so
        /// a failed view ends with two warning nodes.
        /// </summary>
        internal List<TreeNode> FillTreeView(DocumentOverviewType docOverviewType)
        {
            treeNodeList.Clear();
            switch (docOverviewType)
            {
                case DocumentOverviewType.Total:
                    if(FillTreeTotal())
                    {
                        return treeNodeList;
                    }
                    else
                    {
                        treeNodeList.Add(GetErrorNode());
                        return treeNodeList;
                    }
                case DocumentOverviewType.Document:
                    if(FillTreeDocument())
                    {
                        return treeNodeList;
                    }
                    else
                    {
                        treeNodeList.Add(GetErrorNode());
                        return treeNodeList;
                    }
                case DocumentOverviewType.Users:
                    if (FillTreeUsers())
                    {
                        return treeNodeList;
                    }
                    else
                    {
                        treeNodeList.Add(GetErrorNode());
                        return treeNodeList;
                    }
                case DocumentOverviewType.Workspace:
                    if (FillTreeWorkspace())
                    {
                        return treeNodeList;
                    }
                    else
                    {
                        treeNodeList.Add(GetErrorNode());
                        return treeNodeList;
                    }
                // An enum value with no case returns the freshly cleared list, which stays empty.
                default:
                    return treeNodeList;
            }
        }

        /// <summary>
        /// Copies the connection's collections into fields and builds the workspace dictionary.
        /// This runs only once, from the constructor.
        /// </summary>
        private void ReadDataFromConnection()
        {
            if (connection == null)
            {
                logger.Error(Resources.norlavan20001msg);
                return;
            }

            allUser = connection.Users;
            allUserGroups = connection.UserGroups;

            // OfType<Row> keeps only Row items. ToDictionary throws on a repeated workspace ID,
            // and that exception comes out of the constructor because nothing catches it here.
            allWorkspaces = connection.Workspaces.Table.GetRows()
                .OfType<Row>()
                .Select(row => new Workspace(connection, row))
                .ToDictionary(wsKey => wsKey.ID, wsValue => wsValue);
            allDocuments = connection.Documents;
            allWorkspacesDoc = connection.WorkspaceDocumentList;
            allGroupWorkspaces = connection.UserGroupWorkspaces;
        }

        /// <summary>
        /// Builds one root per user group, with two collapsed children: a user root listing the
        /// group's members, and a workspace root. Under the workspace root go the workspaces linked
        /// to the group, each listing its documents. For every group it scans all group-workspace
        /// links, and for each matching link it scans all workspace-document links.
        /// </summary>
        private bool FillTreeTotal()
        {
            try
            {
                // get all users and workspaces and documents
                foreach (UserGroup userGroups in allUserGroups)
                {
                    // get user group node
                    TreeNode userGroupNode = GetUserGroupNode(userGroups.Name);
                    // get root for users
                    TreeNode userRootNode = GetRootUserNode(false);
                    userGroupNode.Nodes.Add(userRootNode);
                    foreach (User user in userGroups.Users)
                    {
                        // add user node to user group node
                        userRootNode.Nodes.Add(GetUserNode(user.Name, false));
                    }
                    //get root for workspaces
                    TreeNode workspaceRootNode = GetRootWorkspaceNode(false);
                    userGroupNode.Nodes.Add(workspaceRootNode);
                    foreach (UserGroupWorkspace groupWorkspace in allGroupWorkspaces)
                    {
                        //check: do we have the right user group
                        if (groupWorkspace.UserGroupID == userGroups.ID)
                        {
                            //check: does id find the user group in database, or must database be repaired?
                            if (groupWorkspace.UserGroup == null)
                            {
                                TreeNode errorNode = GetErrorNode();
                                errorNode.Text = string.Format(Resources.ErrorUserGroupIdNotFoundMessage, groupWorkspace.UserGroupID);
                                treeNodeList.Add(errorNode);
                            }
                            else
                            {
                                //add workspace node to root node
                                TreeNode workspaceNode = GetWorkspaceNode(allWorkspaces[groupWorkspace.WorkspaceID].Name);
                                foreach (WorkspaceDocument workspaceDocument in allWorkspacesDoc)
                                {
                                    //check: do we have right workspace
                                    if(workspaceDocument.WorkspaceId == groupWorkspace.WorkspaceID)
                                    {
                                        // add document node to workspace node
                                        workspaceNode.Nodes.Add(GetDocumentNode(workspaceDocument.Document.Name, false));
                                    }
                                }
                                workspaceRootNode.Nodes.Add(workspaceNode);
                            }
                        }
                    }
                    // The group node is added only after all its children are built, so an
                    // exception part way through leaves this group out but keeps earlier groups.
                    treeNodeList.Add(userGroupNode);
                }
                return true;
            }
            catch(NullReferenceException ex)
            {
                logger.ErrorFormat(Resources.norlavan20002msg, "TreeView-Total (Null-Objekt)");
                if(ex.Message != null)
                {
                    logger.Error(ex.Message);
                }
                TreeNode errorNode = GetErrorNode();
                errorNode.Text = Resources.ErrorFoundFailureInDatabaseMessage;
                treeNodeList.Add(errorNode);
                return false;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat(Resources.norlavan20002msg, "TreeView-Total (Exception)");
                if (ex.Message != null)
                {
                    logger.Error(ex.Message);
                }
                TreeNode errorNode = GetErrorNode();
                errorNode.Text = Resources.ErrorFoundFailureInDatabaseMessage;
                treeNodeList.Add(errorNode);
                return false;
            }
        }

        /// <summary>
        /// Builds one expanded root per document, with its linked workspaces as collapsed children.
        /// Links are matched by document name, not ID. If two documents are both named "A", each
        /// "A" node lists the workspaces of both.
        /// </summary>
        private bool FillTreeDocument()
        {
            try
            {
                // collect all documents
                foreach (Document document in allDocuments)
                {
                    // name attribute of document
                    string nameDocument = document.Name;
                    // create node for document
                    TreeNode docNode = GetDocumentNode(nameDocument);

                    // to reference a workspace we need to use workspacedocuments
                    foreach(WorkspaceDocument worDoc in allWorkspacesDoc)
                    {
                        string nameDoc = worDoc.Document.Name;

                        // check: does document added to the correct node
                        if(nameDocument == nameDoc)
                        {
                            // An unknown workspace ID becomes a per-document warning node, so this
                            // view still succeeds when a link points to a missing workspace.
                            if (allWorkspaces.ContainsKey(worDoc.WorkspaceId))
                            {
                                // add workspace node to document node
                                docNode.Nodes.Add(GetWorkspaceNode(allWorkspaces[worDoc.WorkspaceId].Name, false));
                            }
                            else
                            {
                                // create custom error node for missing workspace
                                docNode.Nodes.Add(GetErrorNode(string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.DocOverviewController_InvalidWorkspaceId, nameDoc, worDoc.WorkspaceId)));
                            }
                        }
                    }
                    // Every document gets a root node, including one with no links, which is then
                    // shown without children.
                    treeNodeList.Add(docNode);
                }

                return true;
            }
            catch (NullReferenceException ex)
            {
                logger.ErrorFormat(Resources.norlavan20002msg, "TreeView-Total (Null-Objekt)");
                if (ex.Message != null)
                {
                    logger.Error(ex.Message);
                }
                TreeNode errorNode = GetErrorNode();
                errorNode.Text = Resources.ErrorFoundFailureInDatabaseMessage;
                treeNodeList.Add(errorNode);
                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(Resources.norlavan20002msg, "TreeView-Total (Null-Objekt)");
                if (ex.Message != null)
                {
                    logger.Error(ex.Message);
                }
                TreeNode errorNode = GetErrorNode();
                errorNode.Text = Resources.ErrorFoundFailureInDatabaseMessage;
                treeNodeList.Add(errorNode);
                return false;
            }
        }

        /// <summary>
        /// Builds one expanded root per user, whose text is the name followed by the admin or user
        /// flag text. Its children are the groups that list a member with the same name. The bare
        /// name goes into the tooltip, and the user ID goes into Tag, so the context-menu code can
        /// identify the user without parsing the decorated text.
        /// </summary>
        private bool FillTreeUsers()
        {
            try
            {
                // collect all users
                foreach (User user in allUser)
                {
                    // get name and convert it belderix clientInformation name style
                    string currUserName = user.Name;
                    string FlagUser = Resources.DocOverviewUserIsUser;
                    // Only a value equal to true gives the admin flag; every other value keeps the
                    // plain user flag.
                    if (user.IsAdmin == true)
                    {
                        FlagUser = Resources.DocOverviewUserIsAdmin;
                    }
                    string nodeUserName = currUserName + FlagUser;
                    bool isExpanded = true;

                    // create node with name and flag attribute
                    TreeNode currUserNode = GetUserNode(nodeUserName, isExpanded);

                    // add the ID of the user to the node
                    currUserNode.Tag = user.ID;
                    currUserNode.ToolTipText = currUserName;

                    // add contexthelp menu to node for selecting user in contextmenu
                    currUserNode.ContextMenuStrip = treeUserMenu;

                    // collect all user groups
                    foreach (UserGroup userGroup in allUserGroups)
                    {
                        // collect all users
                        foreach (User member in userGroup.Users)
                        {
                            // select usergroups of defined user
                            if (member.Name == currUserName)
                            {
                                // adding user group of current user name
                                currUserNode.Nodes.Add(GetUserGroupNode(userGroup.Name, false));
                            }
                        }
                    }
                    // A user who belongs to no group still gets a root node, with no children.
                    treeNodeList.Add(currUserNode);
                }
                return true;
            }
            catch (NullReferenceException ex)
            {
                logger.ErrorFormat(Resources.norlavan20002msg, "TreeView-Total (Null-Objekt)");
                if (ex.Message != null)
                {
                    logger.Error(ex.Message);
                }
                TreeNode errorNode = GetErrorNode();
                errorNode.Text = Resources.ErrorFoundFailureInDatabaseMessage;
                treeNodeList.Add(errorNode);
                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(Resources.norlavan20002msg, "TreeView-Total (Null-Objekt)");
                if (ex.Message != null)
                {
                    logger.Error(ex.Message);
                }
                TreeNode errorNode = GetErrorNode();
                errorNode.Text = Resources.ErrorFoundFailureInDatabaseMessage;
                treeNodeList.Add(errorNode);
                return false;
            }
        }

        /// <summary>
        /// Builds one expanded root per workspace in dictionary order, with collapsed document
        /// children chosen by matching the link's WorkspaceId to the workspace ID.
        /// </summary>
        private bool FillTreeWorkspace()
        {
            try
            {
                // collect all workspaces
                foreach (Workspace workspace in allWorkspaces.Values)
                {
                    string nameWorkspace = workspace.Name;
                    Guid keyWorkspace = workspace.ID;
                    TreeNode currWorkspace = GetWorkspaceNode(nameWorkspace);

                    // add document to workspace
                    foreach (WorkspaceDocument workspaceDocument in allWorkspacesDoc)
                    {
                        if (workspaceDocument.WorkspaceId == keyWorkspace)
                        {
                            // The document name is read through the link's Document reference. A
                            // link without a document throws NullReferenceException, which the
                            // first catch handles.
                            currWorkspace.Nodes.Add(GetDocumentNode(workspaceDocument.Document.Name, false));
                        }
                    }
                    treeNodeList.Add(currWorkspace);
                }
                return true;
            }
            catch(NullReferenceException ex)
            {
                logger.ErrorFormat(Resources.norlavan20002msg, "TreeView-Total (Null-Objekt)");
                if (ex.Message != null)
                {
                    logger.Error(ex.Message);
                }
                TreeNode errorNode = GetErrorNode();
                errorNode.Text = Resources.ErrorFoundFailureInDatabaseMessage;
                treeNodeList.Add(errorNode);
                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(Resources.norlavan20002msg, "TreeView-Total (Null-Objekt)");
                if (ex.Message != null)
                {
                    logger.Error(ex.Message);
                }
                TreeNode errorNode = GetErrorNode();
                errorNode.Text = Resources.ErrorFoundFailureInDatabaseMessage;
                treeNodeList.Add(errorNode);
                return false;
            }
        }

        /// <summary>
        /// Uses the same icon index for the normal and the selected state, so selecting a node does
        /// not change its picture.
        /// </summary>
        private TreeNode GetTreeNode(string nodeName, IconNames nodeIcon, bool isExpanded)
        {
            TreeNode treeNodeDoc = new TreeNode();
            treeNodeDoc.Text = nodeName;
            treeNodeDoc.ImageIndex = ImageListProvider.GetImageIndex(nodeIcon);
            treeNodeDoc.SelectedImageIndex = ImageListProvider.GetImageIndex(nodeIcon);
            if (isExpanded)
            {
                treeNodeDoc.Expand();
            }
            return treeNodeDoc;
        }

        /// <summary>
        /// Falls back to the generic error text from the resources.
        /// </summary>
        private TreeNode GetErrorNode()
        {
            return GetErrorNode(Resources.genTreeNodeErrorText);
        }

        /// <summary>
        /// Error nodes always use the warning icon and are always created expanded.
        /// </summary>
        private TreeNode GetErrorNode(string errorText)
        {
            return GetTreeNode(errorText, IconNames.WARNING, true);
        }

        /// <summary>
        /// Like the other node helpers, this defaults to expanded; callers pass false to get
        /// collapsed child nodes.
        /// </summary>
        private TreeNode GetDocumentNode(string name, bool isExpanded = true)
        {
            return GetTreeNode(name, IconNames.DOCUMENT, isExpanded);
        }

        private TreeNode GetWorkspaceNode(string name, bool isExpanded = true)
        {
            return GetTreeNode(name, IconNames.WORKSPACECLOSED, isExpanded);
        }

        private TreeNode GetUserNode(string name, bool isExpanded = true)
        {
            return GetTreeNode(name, IconNames.PERSON, isExpanded);
        }

        private TreeNode GetUserGroupNode(string name, bool isExpanded = true)
        {
            return GetTreeNode(name, IconNames.GROUP, isExpanded);
        }
        /// <summary>
        /// Builds the label node that groups the members inside a Total-view group.
        /// </summary>
        private TreeNode GetRootUserNode(bool isExpanded = true)
        {
            return GetTreeNode(Resources.DocOverviewTreeRootNodeTextUser, IconNames.PERSONDOCUMENT, isExpanded);
        }
        /// <summary>
        /// Builds the label node that groups the workspaces inside a Total-view group.
        /// </summary>
        private TreeNode GetRootWorkspaceNode(bool isExpanded = true)
        {
            return GetTreeNode(Resources.DocOverviewTreeRootNodeTextWorkspace, IconNames.WORKSPACEDOCUMENT, isExpanded);
        }

        /// <summary>
        /// Returns one (decorated user name, group name) pair per group membership, with the same
        /// name-plus-flag text as the Users tree. For example, user "Ann", who is an admin and in
        /// two groups, gives two pairs with the same key. Users without a group produce no pair.
        /// Any exception gives null instead of a partial list.
        /// </summary>
        internal List<KeyValuePair<string, string>> GetUserList()
        {
            try
            {
                List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                // collect all users
                foreach (User user in allUser)
                {
                    // get name of user
                    string currUserName = user.Name;
                    // get flag of user and convert value in belderix clientInformation name style
                    string FlagUser = Resources.DocOverviewUserIsUser;
                    if (user.IsAdmin == true)
                    {
                        FlagUser = Resources.DocOverviewUserIsAdmin;
                    }
                    string nodeUserName = currUserName + FlagUser;

                    // collect all user groups
                    foreach (UserGroup userGroup in allUserGroups)
                    {
                        // collect all users
                        foreach (User member in userGroup.Users)
                        {
                            // select usergroups of defined user
                            if (member.Name == currUserName)
                            {
                                // finally: KeyValuePair<string, string> = (userName, userGroupName)
                                list.Add(new KeyValuePair<string, string>(nodeUserName, userGroup.Name));
                            }
                        }
                    }
                }
                return list;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns (group name, member name) pairs in group order. Groups without members add
        /// nothing, and any exception gives null.
        /// </summary>
        internal List<KeyValuePair<string, string>> GetUserGroupList()
        {
            try
            {
                List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                foreach (UserGroup userGroup in allUserGroups)
                {
                    foreach (User user in userGroup.Users)
                    {
                        list.Add(new KeyValuePair<string, string>(userGroup.Name, user.Name));
                    }
                }
                return list;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the links from each workspace's own WorkspaceDocuments collection, not from the
        /// cached link table used by the tree views. It returns (workspace name, document name)
        /// pairs, or null on any exception.
        /// </summary>
        internal List<KeyValuePair<string, string>> GetWorkspaceList()
        {
            try
            {
                List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                foreach (Workspace workspace in allWorkspaces.Values)
                {
                    foreach (WorkspaceDocument workspaceDocument in workspace.WorkspaceDocuments)
                    {
                        list.Add(new KeyValuePair<string, string>(workspace.Name, workspaceDocument.Document.Name));
                    }
                }
                return list;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns (document name, workspace name) pairs, matching links by document ID rather than
        /// by name as the Document tree does.
        /// </summary>
        internal List<KeyValuePair<string, string>> GetDocumentList()
        {
            try
            {
                List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                // collect all documents
                foreach(Document document in allDocuments)
                {
                    foreach (WorkspaceDocument workspaceDocument in allWorkspacesDoc)
                    {
                        if(workspaceDocument.DocumentId == document.ID)
                        {

                            // TryGetValue leaves the workspace null for an unknown ID, so such
                            // links are skipped silently instead of failing the list.
                            allWorkspaces.TryGetValue(workspaceDocument.WorkspaceId, out Workspace workspace);

                            if(workspace != null)
                            {
                                // finally: KeyValuePair<string, string> = (documentNameName, workspaceName)
                                list.Add(new KeyValuePair<string, string>(document.Name, workspace.Name));
                            }
                        }
                    }
                }
                return list;
            }
            catch
            {
                return null;
            }
        }
    }
}
