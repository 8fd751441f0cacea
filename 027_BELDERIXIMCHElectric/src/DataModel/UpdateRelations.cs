/*
 * Points the lookup-table relations of electric tables at new parent tables during a data model
 * update. Each RelationReplacer describes one child column. Its ReplaceDomainRelation first
 * removes the relation to the old parent table, then adds a domain relation from the new parent
 * table. The two entry points build a list of replacers and run them in order. A failure in either
 * step becomes an info message and never stops the loop, so a partly applied change finishes
 * without an exception.
 */
using System.Collections.Generic;
using BELDERIX.IM.API;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    sealed class UpdateRelations
    {
        #region Internals

        /// <summary>
        /// Moves ID_MATERIAL of EL_POLE and EL_POLE_MODEL from EL_MATERIAL_TBD to
        /// EL_POLE_MATERIAL_TBD, and of EL_PAD and EL_PAD_MODEL to EL_PAD_MATERIAL_TBD.
        /// </summary>
        internal static void UpdateInterlisDomainRelations(DocumentStructure updateHelper)
        {
            List<RelationReplacer> replacers = new List<RelationReplacer>();
            replacers.Add(new RelationReplacer

                              {
                                  OldParentTableName = "EL_MATERIAL_TBD",
                                  OldColumnName = "ID",
                                  ParentTableName = "EL_POLE_MATERIAL_TBD",
                                  ParentColumnName = "ID",
                                  ChildTableName = "EL_POLE",
                                  ChildColumnName = "ID_MATERIAL"
                              });

            replacers.Add(new RelationReplacer
                              {
                                  OldParentTableName = "EL_MATERIAL_TBD",
                                  OldColumnName = "ID",
                                  ParentTableName = "EL_POLE_MATERIAL_TBD",
                                  ParentColumnName = "ID",
                                  ChildTableName = "EL_POLE_MODEL",
                                  ChildColumnName = "ID_MATERIAL"
                              });

            replacers.Add(new RelationReplacer
                              {
                                  OldParentTableName = "EL_MATERIAL_TBD",
                                  OldColumnName = "ID",
                                  ParentTableName = "EL_PAD_MATERIAL_TBD",
                                  ParentColumnName = "ID",
                                  ChildTableName = "EL_PAD",
                                  ChildColumnName = "ID_MATERIAL"
                              });

            replacers.Add(new RelationReplacer
                              {
                                  OldParentTableName = "EL_MATERIAL_TBD",
                                  OldColumnName = "ID",
                                  ParentTableName = "EL_PAD_MATERIAL_TBD",
                                  ParentColumnName = "ID",
                                  ChildTableName = "EL_PAD_MODEL",
                                  ChildColumnName = "ID_MATERIAL"
                              });

            // The replacers run one after another against the same helper; each one handles its
            // own failures, so later entries still run.
            foreach (RelationReplacer replacer in replacers)
            {
                replacer.ReplaceDomainRelation(updateHelper);
            }
        }

        /// <summary>
        /// Moves ID_NORMAL_STATE of 26 device tables from EL_STATE_TBD to EL_SWITCH_STATE_TBD; the
        /// order of the list is the order in which the replacements run.
        /// </summary>
        internal static void UpdateSwitchStateDomainRelations(DocumentStructure updateHelper)
        {
            List<RelationReplacer> replacers = new List<RelationReplacer>();


            replacers.Add(GetSwitchStateRelationReplacer("EL_LIGHT"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_LIGHTNING_ARRESTER"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_TERMINATION"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_GROUND"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_GENERATOR"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_RISER"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_MINOR_CONSUMER"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_CAPACITOR"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_RECLOSER"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_SECTIONALIZER"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_METER"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_MOTOR"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_SLEEVE"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_SERVICE_POINT"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_JUNCTION"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_FEEDER"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_REGULATOR"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_BUS_BAR"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_SWITCH"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_FAULT_THROWER"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_BREAKER"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_SECONDARY_RELAY"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_FUSE"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_CURRENT_REGULATOR"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_TRANSFORMER"));
            replacers.Add(GetSwitchStateRelationReplacer("EL_ISOLATOR"));

            foreach (RelationReplacer replacer in replacers)
            {
                replacer.ReplaceDomainRelation(updateHelper);
            }
        }

        #endregion Internals

        #region Privates

        /// <summary>
        /// Only the child table varies. For example, "EL_FUSE" removes EL_STATE_TBD.ID &gt;&gt;
        /// EL_FUSE.ID_NORMAL_STATE and adds the domain relation EL_SWITCH_STATE_TBD &gt;&gt;
        /// EL_FUSE.ID_NORMAL_STATE.
        /// </summary>
        private static RelationReplacer GetSwitchStateRelationReplacer(string childTabelName)
        {
            return new RelationReplacer
            {
                OldParentTableName = "EL_STATE_TBD",
                OldColumnName = "ID",
                ParentTableName = "EL_SWITCH_STATE_TBD",
                ParentColumnName = "ID",
                ChildTableName = childTabelName,
                ChildColumnName = "ID_NORMAL_STATE"
            };
        }

        /// <summary>
        /// Holds one relation change as plain settable names; the object initializers above fill
        /// them before ReplaceDomainRelation runs.
        /// </summary>
        private class RelationReplacer
        {
            #region Properties

            public string ParentTableName { get; set; }

            public string ParentColumnName { get; set; }

            public string ChildTableName { get; set; }

            public string ChildColumnName { get; set; }

            /// <summary>
            /// The old parent table and its column, together with the child table and column,
            /// identify the relation to remove.
            /// </summary>
            public string OldParentTableName { get; set; }

            public string OldColumnName { get; set; }

            #endregion Properties

            #region Publics

            /// <summary>
            /// Removal runs first. Each step catches its own exceptions, so a failed removal still
            /// lets the add be attempted.
            /// </summary>
            public void ReplaceDomainRelation(DocumentStructure updateHelper)
            {
                RemoveRelation(updateHelper);
                AddDomainRelation(updateHelper);
            }

            #endregion Publics

            #region Privates

            private void RemoveRelation(DocumentStructure updateHelper)
            {
                // Any exception from the removal is swallowed and reported in German, naming the
                // relation as OldParent.Column >> Child.Column; the caller continues.
                try
                {
                    updateHelper.RemoveRelation(OldParentTableName, OldColumnName, ChildTableName, ChildColumnName);
                }
                catch
                {
                    updateHelper.SendUpdateInfoMessage($"Die Relation '{OldParentTableName}.{OldColumnName}' >> '{ChildTableName}.{ChildColumnName}' konnte nicht entfernt werden.");
                }
            }

            private void AddDomainRelation(DocumentStructure updateHelper)
            {
                // AddRelationToDomain gets the new parent table plus the child table and column;
                // any exception is likewise swallowed and reported.
                try
                {
                    updateHelper.AddRelationToDomain(ParentTableName, ChildTableName, ChildColumnName);
                }
                catch
                {
                    updateHelper.SendUpdateInfoMessage($"Die Domain-Relation '{ParentTableName}' >> '{ChildTableName}.{ChildColumnName}' konnte nicht hinzugefügt werden.");
                }
            }

            #endregion Privates
        }
        #endregion Privates
    }
}
