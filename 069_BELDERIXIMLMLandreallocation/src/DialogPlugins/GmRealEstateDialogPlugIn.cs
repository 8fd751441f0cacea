namespace BELDERIX.IM.LM.Landreallocation.DialogPlugins
{
    using BELDERIX.IM.API.Functions;
    using BELDERIX.IM.LM.Landreallocation.Controllers;
    using BELDERIX.IM.LM.Landreallocation.Functions;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// dialog plugin for dialog <c>dlgGmRealEstate</c>
    /// </summary>
    [DialogPlugin(MDFPath = "mdf.d.GmRealEstate")]
    public sealed class GmRealEstateDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        /// <summary>
        /// Disposed and replaced on every record change by GetMunicipalityIntersectionSettings, so
        /// only the settings of the current record stay alive.
        /// </summary>
        private IntersectionTreeviewSettings municipalityIntersectionSettings;
        private IntersectionTreeviewSettings planIntersectionSettings;

        /// <summary>
        /// Set once in the Load handler; when the dialog layout has no control of this name, the
        /// plan tree view is never built.
        /// </summary>
        private bool treeViewPlanInfoIsExists;
        private const string treeViewPlanInfoName = "$APIPLANINFOTREEVIEW";

        private bool treeViewMunicipalityIsExists;
        private const string treeViewMunicipalityName = "$APIMUNICIPALITYTREEVIEW";

        private bool treeViewFootNotesIsExists;
        private const string treeViewFootNotesName = "$APIFOOTNOTESTREEVIEW";

        public BelderixApiControlOfT<Autodesk.Map.IM.Forms.TreeView> FootNotesTreeview { get; private set; }

        /// <summary>
        /// cached dictionary for all current treevew.
        /// for the footnotes, all nodes need a click event for open a new <c>dlgGmFootNode</c> dialog.
        /// with return all targets from <c>dlgGmFootNode</c> dialog can be jumps back to current dialog and map view
        /// </summary>
        private readonly Dictionary<Autodesk.Map.IM.Forms.TreeNode, ClickHandler> footnotesClickHandlers = new Dictionary<Autodesk.Map.IM.Forms.TreeNode, ClickHandler>();

        /// <summary>
        /// initialize a new instance of the <see cref="GmRealEstateDialogPlugIn" /> class
        /// </summary>
        public GmRealEstateDialogPlugIn()
        {
            Load += PlugInLoad;
            RecordChecking += GmRealEstateDialogPlugIn_RecordChecking;
        }

        /// <summary>
        /// handles the <see cref="E:Load" /> event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void PlugInLoad(object sender, EventArgs e)
        {
            // Probing the controls once at load means RecordChecking does not have to search the
            // dialog each time the record changes.
            if (Dialog.Controls.Contains(treeViewPlanInfoName))
            {
                treeViewPlanInfoIsExists = true;
            }

            if (Dialog.Controls.Contains(treeViewMunicipalityName))
            {
                treeViewMunicipalityIsExists = true;
            }

            if (Dialog.Controls.Contains(treeViewFootNotesName))
            {
                treeViewFootNotesIsExists = true;
            }
        }

        /// <summary>
        /// handles the <see cref="E:RecordChecking" /> event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RecordCheckingEventArgs" /> instance containing the event data.</param>
        private void GmRealEstateDialogPlugIn_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            // A record still in New mode has no stored FID yet, so there are no intersections or
            // footnotes to list.
            if (Dialog.Record.Available && Dialog.Mode != Autodesk.Map.IM.Forms.DialogMode.New)
            {
                this.InitializeInfoTreeViews();
            }
        }

        /// <summary>
        /// Initializes the info tree views.
        /// </summary>
        private void InitializeInfoTreeViews()
        {
            if (treeViewPlanInfoIsExists)
            {
                IntersectionTreeviewHelper.Initialize(
                    dialog: Dialog,
                    document: Document,
                    treeviewName: treeViewPlanInfoName,
                    treeviewGroupText: Properties.Resources.InfosTreeviewPlanGroupText,
                    getNodeTextFunc: IntersectionTreeviewHelper.GetNameNumber,
                    intersectionTreeviewSettings: this.GetPlanIntersectionSettings());
            }

            if (treeViewMunicipalityIsExists)
            {
                IntersectionTreeviewHelper.Initialize(
                    dialog: Dialog,
                    document: Document,
                    treeviewName: treeViewMunicipalityName,
                    treeviewGroupText: Properties.Resources.InfosTreeviewMunicipalityGroupText,
                    getNodeTextFunc: IntersectionTreeviewHelper.GetNameNumberIdent,
                    intersectionTreeviewSettings: this.GetMunicipalityIntersectionSettings());
            }

            // Handlers bound to the nodes of the previous record are disposed and dropped before
            // the tree is rebuilt, so none of them can open a dialog for a node that is gone.
            if (treeViewFootNotesIsExists)
            {
                foreach (var footnotesClickHandler in footnotesClickHandlers)
                {
                    footnotesClickHandler.Value.Dispose();
                }

                footnotesClickHandlers.Clear();

                InitializeFootNotesTreeView();
            }
        }

        private void InitializeFootNotesTreeView()
        {
            // The FID of the current real estate is the key that links it to its footnotes through
            // FID_REAL_ESTATE.
            var reFid = Dialog.Record.Fid();
            // A new wrapper is made on every rebuild, so the control is looked up again from the
            // dialog rather than reused from an earlier record.
            FootNotesTreeview = new BelderixApiControlOfT<Autodesk.Map.IM.Forms.TreeView>(treeViewFootNotesName, this.Dialog);

            var footNodes = GetFootnotes(reFid, "FID_REAL_ESTATE", Dialog.Connection.FeatureClasses["GM_RE_FOOTNODE"]);
            var groupNodes = TreeViewDataHelper.GetGroupedTreeviewDataNodes(footNodes, Properties.Resources.GmRealEstateDialogPlugInFootnotesTreeview, (footNodeFeature) =>
            {
                // Each node shows the index and at most the first 10 characters of the text, for
                // example "3 (Grenzverla)" for index 3.
                return $"{footNodeFeature.Attributes["FOOT_INDEX"].ValueString} ({CutToMaxStringLength(footNodeFeature.Attributes["FOOT_TEXT"].ValueString, 10)})";
            });

            var treeview = FootNotesTreeview.GetControlOrDefault();
            if (treeview != null)
            {
                treeview.CheckBoxes = false;
                treeview.ShowPictures = false;
                // The old nodes are removed first; without this the footnotes of each visited
                // record would pile up in the tree.
                treeview.Nodes.Clear();

                foreach (var tn in TreeNodeHelper.ToTreeNodes(groupNodes, 
                                                             (treeDataNode, level) =>
                                                              {
                                                                   // The handler is created lazily on the first click
                                                                   // of a node and is cached in footnotesClickHandlers.
                                                                   return (sender, args) =>
                                                                          {
                                                                              this.CreateClickEvent(footnotesClickHandlers, (Autodesk.Map.IM.Forms.TreeNode)sender, Document);
                                                                              return;
                                                                          };
                                                              }, 
                                                              (node, level) =>
                                                              {
                                                                      // Only level 0 nodes get a menu, the one for
                                                                      // creating a new footnote; CreateContextMenu returns
                                                                      // null for deeper levels.
                                                                      return this.CreateContextMenu(node, level);
                                                              }, 
                                                              (node, level) =>
                                                              {
                                                                      return string.Empty;
                                                              }))
                {
                    tn.Expanded = true;
                    treeview.Nodes.Add(tn);
                }

                treeview.Refresh();
            }
        }

        /// <summary>
        /// Gets the plan intersection settings.
        /// </summary>
        /// <returns>The plan intersection settings</returns>
        private IntersectionTreeviewSettings GetPlanIntersectionSettings()
        {
            // The earlier settings are disposed before being replaced, because this method runs
            // again on every record change.
            this.planIntersectionSettings?.Dispose();
            this.planIntersectionSettings = new IntersectionTreeviewSettings
            {
                TcenFeatureClassName = "GM_REAL_ESTATE_TCEN",
                TsurFeatureClassName = "GM_REAL_ESTATE_TSUR",
                IntersectionFeatureClassName = "GM_IS_ESTATE_PLAN",
                PlanTsurFeatureClassName = "GM_AD_PLAN_TSUR",
                PlanTCenFeatureClassName = "GM_AD_PLAN_TCEN",
                PlanCFeatureClassName = "GM_AD_PLAN_C"
            };
            return this.planIntersectionSettings;
        }

        /// <summary>
        /// Gets the municipality intersection settings.
        /// </summary>
        /// <returns>The municipality intersection settings</returns>
        private IntersectionTreeviewSettings GetMunicipalityIntersectionSettings()
        {
            this.municipalityIntersectionSettings?.Dispose();
            this.municipalityIntersectionSettings = new IntersectionTreeviewSettings
            {
                TcenFeatureClassName = "GM_REAL_ESTATE_TCEN",
                TsurFeatureClassName = "GM_REAL_ESTATE_TSUR",
                IntersectionFeatureClassName = "GM_IS_ESTATE_MUNICIP",
                PlanTsurFeatureClassName = "GM_AD_MUNICIPALITY_TSUR",
                PlanTCenFeatureClassName = "GM_AD_MUNICIPALITY_TCEN",
                PlanCFeatureClassName = "GM_AD_MUNICIPALITY_C"
            };
            return this.municipalityIntersectionSettings;
        }

        private static IEnumerable<Autodesk.Map.IM.Data.Feature> GetFootnotes(
            long parentFid,
            string sectionAttributeName,
            Autodesk.Map.IM.Data.FeatureClass sectionFeatureClass)
        {
            // When the feature class is missing, an empty sequence is returned instead of null.
            // The results are materialised with ToList so the query runs once.
            return (sectionFeatureClass?.GetFeatures($"{sectionAttributeName}={parentFid}").ToList() as IEnumerable<Autodesk.Map.IM.Data.Feature>)?? Enumerable.Empty<Autodesk.Map.IM.Data.Feature>();
        }

        /// <summary>
        /// create a context menu for liegenschaftsnachweiß, for the footnotes rows 
        /// </summary>
        /// <param name="treeViewDataNode">the <see cref="T:TreeViewDataNode"/> that represents a row in the liegenschaftsnachweis view.</param>
        /// <param name="level">the level is the tree view hierarchyl. the value 0 is the highest grade row, 1 is the next lower row.</param>
        /// <returns>the created context menu</returns>
        private Autodesk.Map.IM.Forms.Menu CreateContextMenu(TreeViewDataNode treeViewDataNode, int level)
        {
            // Only level 0 nodes, the group rows, offer "create new footnote"; footnote rows get
            // no menu.
            if (level == 0)
            {
                var menu = new Autodesk.Map.IM.Forms.Menu()
                {
                    Name = "treeviewContextMenu"
                };

                var menuItem = new Autodesk.Map.IM.Forms.MenuItem()
                {
                    Text = Properties.Resources.GmRealEstateDialogPlugInCreateNewFootnoteMenuCaption,
                    Description = Properties.Resources.GmRealEstateDialogPlugInCreateNewFootnoteMenuDescription
                };
                menuItem.Click += this.CreateNewFootnote;

                menu.MenuItems.Add(menuItem);
                return menu;
            }

            return null;
        }

        /// <summary>
        /// cut a value string to a max string length
        /// </summary>
        /// <param name="valueString">the value string</param>
        /// <param name="maxLength">the maximum size for the substring</param>
        /// <returns>the cutted value string</returns>
        private string CutToMaxStringLength(string valueString, int maxLength)
        {
            // Null and empty values both come back as an empty string, so the label never shows
            // "null".
            if (string.IsNullOrEmpty(valueString))
            {
                return string.Empty;
            }

            if (valueString.Length > maxLength)
            {
                return valueString.Substring(0, maxLength);
            }
            else
            {
                return valueString;
            }
        }

        /// <summary>
        /// create a click event for the treenode. The <paramref name="treeNode"/> is added to <paramref name="clickHandlers"/> with the a new event handling instance.
        /// on open a new dialog and closing the new dialog. All targets are jumped back to current dialog and map view
        /// </summary>
        /// <param name="clickHandlers">the cached dictionary for current treeview</param>
        /// <param name="treeNode">the <see cref="T:TreeNode"/> that represents a row of the current treeview.</param>
        /// <param name="document">the current document instance</param>
        private void CreateClickEvent(Dictionary<Autodesk.Map.IM.Forms.TreeNode, ClickHandler> clickHandlers, Autodesk.Map.IM.Forms.TreeNode treeNode, Autodesk.Map.IM.Forms.Document document)
        {
            // A node gets exactly one handler; clicking it again reuses the cached handler and its
            // timer.
            if (!clickHandlers.ContainsKey(treeNode))
            {
                clickHandlers.Add(
                        treeNode,
                        new ClickHandler(
                            null,
                            doubleClickAction: () =>
                            {
                                TreeNodeHelper.OpenDialogOnNodeClick(treeNode, document);
                                return;
                            }));
            }

            // The click goes to the handler's timer and not straight to the action, so the dialog
            // opens only once the timer has run.
            clickHandlers[treeNode].StartTimer_Click(treeNode, EventArgs.Empty);
        }

        /// <summary>
        /// create a new footnote with the current fid value in database
        /// </summary>
        /// <param name="sender">triggered sender</param>
        /// <param name="e">relevant event arguments</param>
        private void CreateNewFootnote(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            // The new footnote is saved right away with only its parent FID set; its index is
            // assigned later in the footnote dialog.
            var newFootFeature = this.Dialog.Connection.FeatureClasses["GM_RE_FOOTNODE"].CreateFeature();
            newFootFeature.TrySetAttributeValue<long>("FID_REAL_ESTATE", this.Dialog.Record.Fid());
            newFootFeature.FeatureClass.InsertFeature(ref newFootFeature);
            // The freshly inserted feature is opened in its own dialog so that its text can be
            // entered.
            DocumentExtensions.OpenDialogAndActivateFirst(this.Document, new Autodesk.Map.IM.Data.FeatureList(newFootFeature));
        }
    }
}
