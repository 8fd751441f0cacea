/*
 * Sets up the LandCH rule configuration on a database model during an update, working through the
 * document structure's connection to its feature classes and rule tables. Create looks up each
 * feature class by name and attaches rules in this order: mutation-relation rules on a fixed list
 * of classes, lock rules on every class with the LM_ prefix, a job-data trigger, line splitting,
 * point and vertex checks, and label regeneration. Most helpers throw
 * FeatureClassNotExistsException when a name does not resolve. The parameterised helpers then find
 * the attached rule bindings by rule name and write comma-joined class lists into their
 * parameters. DropMissingFeatureRules and DeactivateCheckPointIsOnLine remove existing rule rows
 * and bindings, and report failures as update messages instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.FeatureRules;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.CH.LandCH.DataModel
{
	/// <summary>
	/// Defines methods to add LandCH FeatureRules to update helper.
	/// </summary>
	internal static class CreateFeatureRules
	{
		#region Internal methods
		/// <summary>
		/// Creates all LandCH feature rules.
		/// </summary>
		internal static void Create(DocumentStructure updateHelper)
		{
			// A null argument is rejected before any rule is registered, so a failed call leaves
			// the rule tables untouched.
			if (updateHelper == null)
			{
				throw new ArgumentNullException(nameof(updateHelper));
			}
			// One instance of each rule set is shared by every helper call below, which read their
			// rule members from it.
			FeatureRules landCHFeatureRules = new FeatureRules();
			Autodesk.Map.IM.BaseFeatureRules.LineLengthRules baseLineFeatureRules = new Autodesk.Map.IM.BaseFeatureRules.LineLengthRules();

			// The lookup result is passed on without the null check the private helpers make.
			FeatureClass boundaryPointFeatureClass = updateHelper.TBConnection.FeatureClasses["LM_OW_BOUNDARYPOINT"];
			updateHelper.AddFeatureRule(landCHFeatureRules.ProjectMutationBoundaryPoint_BU, boundaryPointFeatureClass);


			// 伝播ルールの設定
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_AD_CANTON_BOUNDARY");
			// Each call attaches the insert, update and delete mutation-relation rules. The first
			// name that does not resolve throws, and rules registered by earlier calls stay in
			// place.
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_AD_DISTRICT_BOUNDARY");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_AD_MUNICIP_BOUNDARY");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_AD_MUNICIP_BOUND_PROJ");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_BU_HOUSE_ENTRANCE");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_CP_ACP");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_CP_PCP");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_HE_CONTOUR_LINE");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_HE_CUT_OUT_SURFACE");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_HE_INDIV_POINT");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_HE_TERRAIN_EDGE");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_LC_SINGLE_POINT");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_LC_SURFACE");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_LO_LOCALITY");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_LO_LOCATION");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_LO_NPA6");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_NA_LOCAL_NAME");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_NA_NAMED_LOCALITY");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_NA_PLACE_NAME");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_OW_BOUNDARYPOINT");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_OW_PROPERTY");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_OW_PROP_PROJ");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_PA_SURFACE_PROJ");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_PI_PIPE_OBJECT");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_PI_SIGNAL_POINT");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_PI_SINGLE_POINT");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_PO_FOREST_LIMIT");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_SE_SERVITUDE");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_SE_SINGLE_POINT");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_SO_SINGLE_OBJECT");
			AddMutationRelationRules(updateHelper, landCHFeatureRules, "LM_SO_SINGLE_POINT");

			// LM_でマークされた全てのFeatureClassにLockRulesを与える
			foreach (FeatureClass featureClass in updateHelper.TBConnection.FeatureClasses)
			{
				// The null check keeps StartsWith from failing on a class without a name. The
				// prefix test ignores case, so "lm_x" also receives lock rules.
				if(featureClass.Name != null && featureClass.Name.StartsWith("LM_", StringComparison.InvariantCultureIgnoreCase))
				{
					AddMaintenancePessimisticLockRules(updateHelper, landCHFeatureRules, featureClass);
				}
			}

			// The helper creates the rule definition only when none exists yet, so this runs
			// safely on repeated updates.
			AddCopyDefaultJobDataRule(updateHelper, "LM_AD_MUTPERIMETER");
			AddAutomaticLineSplitAtVertexRule(updateHelper, baseLineFeatureRules, "LM_AD_CANTON_BOUNDARY_L");
			AddAutomaticLineSplitAtVertexRule(updateHelper, baseLineFeatureRules, "LM_AD_DISTRICT_BOUNDARY_L");
			AddAutomaticLineSplitAtVertexRule(updateHelper, baseLineFeatureRules, "LM_LC_SURFACE_L");
			AddAutomaticLineSplitAtVertexRule(updateHelper, baseLineFeatureRules, "LM_NA_LOCAL_NAME_L");
			AddAutomaticLineSplitAtVertexRule(updateHelper, baseLineFeatureRules, "LM_PL_PLAN_GEOMETRY_L");
			AddAutomaticLineSplitAtVertexRule(updateHelper, baseLineFeatureRules, "LM_OW_REAL_ESTATE_L");
			AddAutomaticLineSplitAtVertexRule(updateHelper, baseLineFeatureRules, "LM_TD_TOLERANCEDEGREE_L");
			// Boundary points and PCP points get the same point and line class lists, so both
			// point kinds are checked against the same boundary lines.
			AddCheckPointOnVerticeRule(updateHelper, landCHFeatureRules, "LM_OW_BOUNDARYPOINT", new string[] { "LM_CP_PCP", "LM_OW_BOUNDARYPOINT" }, new string[] { "LM_OW_REAL_ESTATE_L", "LM_OW_DPR_L", "LM_OW_MINE_L" });
			AddCheckPointOnVerticeRule(updateHelper, landCHFeatureRules, "LM_CP_PCP", new string[] { "LM_CP_PCP", "LM_OW_BOUNDARYPOINT" }, new string[] { "LM_OW_REAL_ESTATE_L", "LM_OW_DPR_L", "LM_OW_MINE_L" });

			AddCheckVerticesForPointsRule(updateHelper, landCHFeatureRules, "LM_OW_REAL_ESTATE_L", new string[] { "LM_OW_BOUNDARYPOINT", "LM_CP_PCP" });
			AddCheckVerticesForPointsRule(updateHelper, landCHFeatureRules, "LM_OW_DPR_L", new string[] { "LM_OW_BOUNDARYPOINT", "LM_CP_PCP" });
			AddCheckVerticesForPointsRule(updateHelper, landCHFeatureRules, "LM_OW_MINE_L", new string[] { "LM_OW_BOUNDARYPOINT", "LM_CP_PCP" });
			AddCheckVerticesForPointsRule(updateHelper, landCHFeatureRules, "LM_AD_DISTRICT_BOUNDARY_L", new string[] { "LM_OW_BOUNDARYPOINT", "LM_CP_PCP" });
			AddCheckVerticesForPointsRule(updateHelper, landCHFeatureRules, "LM_AD_COUNTRY_BOUNDARY", new string[] { "LM_OW_BOUNDARYPOINT", "LM_CP_PCP" });
			AddCheckVerticesForPointsRule(updateHelper, landCHFeatureRules, "LM_AD_MUNICIP_BOUNDARY_L", new string[] { "LM_OW_BOUNDARYPOINT", "LM_CP_PCP" });
			AddCheckVerticesForPointsRule(updateHelper, landCHFeatureRules, "LM_AD_CANTON_BOUNDARY_L", new string[] { "LM_OW_BOUNDARYPOINT", "LM_CP_PCP" });

			AddLabelRegenerationRule(updateHelper, "LM_BU_BUILDING_INSURANCE");
		}

		/// <summary>
		/// 古いLandCHアセンブリのFeatureRulesの削除
		/// </summary>
		internal static void DropMissingFeatureRules(DocumentStructure updateHelper)
		{
			if (updateHelper == null)
			{
				throw new ArgumentNullException(nameof(updateHelper));
			}
			try
			{
				TBConnection tbConnection = updateHelper.TBConnection;
				// The three child tables are emptied before TB_RULE_DEF because their EXISTS
				// subqueries join to TB_RULE_DEF. If the definitions were deleted first, those
				// subqueries would match nothing and the child rows would stay behind. Only
				// definitions whose ASSEMBLY equals 'Autodesk.LandCH.dll' are affected.
				new Command(@"delete TB_RULE_BASE b where EXISTS (select 1 from TB_RULE_DEF r where r.ID = b.rule_def_id and ASSEMBLY = 'Autodesk.LandCH.dll')", tbConnection).ExecuteNonQuery();
				new Command(@"delete TB_RULE_FCLASSTYPE b where EXISTS (select 1 from TB_RULE_DEF r where r.ID = b.rule_def_id and ASSEMBLY = 'Autodesk.LandCH.dll')", tbConnection).ExecuteNonQuery();
				new Command(@"delete TB_RULE_PARAM b where EXISTS (select 1 from TB_RULE_DEF r where r.ID = b.rule_def_id and ASSEMBLY = 'Autodesk.LandCH.dll')", tbConnection).ExecuteNonQuery();
				new Command(@"delete TB_RULE_DEF where ASSEMBLY = 'Autodesk.LandCH.dll'", tbConnection).ExecuteNonQuery();
			}
			catch (Exception)
			{
				// Any exception from the four statements is turned into an error message and
				// swallowed. This method does not undo statements that already ran before the
				// failure.
				updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, "Error in Remove old FeatureRules");
			}
		}

		/// <summary>
		/// 「LM_OW_BOUNDARYPOINT」、LM_CP_PCPの「線上にあるか」のチェック無効化
		/// </summary>
		internal static void DeactivateCheckPointIsOnLine(DocumentStructure updateHelper)
		{
			if (updateHelper == null)
			{
				throw new ArgumentNullException(nameof(updateHelper));
			}
			try
			{
				TBConnection tbConnection = updateHelper.TBConnection;

				FeatureClass boundaryPoints = updateHelper.GetFeatureClass("LM_OW_BOUNDARYPOINT");
				if (boundaryPoints != null)
				{
					// ToList takes a copy of the bindings, so calling Remove does not change the
					// sequence being enumerated.
					foreach (RuleBase ruleBase in boundaryPoints.RuleBases.ToList())
					{
						// The name comparison is ordinal and case-sensitive, and every binding
						// with this rule name on the class is removed, not only the first one.
						if (ruleBase.RuleDef.Name.Equals("CheckIsPointOnLine_BD"))
						{
							ruleBase.Remove();
						}
					}
				}

				// A missing class is skipped without error, unlike in Create, where a missing name
				// throws.
				FeatureClass controlPoints = updateHelper.GetFeatureClass("LM_CP_PCP");
				if (controlPoints != null)
				{
					foreach (RuleBase ruleBase in controlPoints.RuleBases.ToList())
					{
						if (ruleBase.RuleDef.Name.Equals("CheckIsPointOnLine_BD"))
						{
							ruleBase.Remove();
						}
					}
				}
			}
			catch (Exception)
			{
				// The error text is the same as in DropMissingFeatureRules, so the message does
				// not show which of the two methods failed.
				updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, "Error in Remove old FeatureRules");
			}
		}
		#endregion

		#region Private methods
		private static void AddMutationRelationRules(DocumentStructure updateHelper, FeatureRules landCHFeatureRules, string featureClassName)
		{
			// An empty name is reported as ArgumentNullException as well, not as
			// ArgumentException.
			if (String.IsNullOrEmpty(featureClassName))
			{
				throw new ArgumentNullException(nameof(featureClassName));
			}
			FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
			if (featureClass == null)
			{
				throw new FeatureClassNotExistsException(featureClassName);
			}

			// All three rules go onto the same class. The suffixes follow the before-insert,
			// before-update and before-delete naming used elsewhere in this file.
			updateHelper.AddFeatureRule(landCHFeatureRules.MutationRelation_BI, featureClass);
			updateHelper.AddFeatureRule(landCHFeatureRules.MutationRelation_BU, featureClass);
			updateHelper.AddFeatureRule(landCHFeatureRules.MutationRelation_BD, featureClass);
		}

		private static void AddMaintenancePessimisticLockRules(DocumentStructure updateHelper, FeatureRules landCHFeatureRules, FeatureClass featureClass)
		{
			// Only update and delete variants are registered, so inserts get no lock rule from
			// here.
			updateHelper.AddFeatureRule(landCHFeatureRules.MaintenancePessimisticLock_BU, featureClass);
			updateHelper.AddFeatureRule(landCHFeatureRules.MaintenancePessimisticLock_BD, featureClass);
		}

		private static void AddCopyDefaultJobDataRule(DocumentStructure updateHelper, string featureClassName)
		{
			if (String.IsNullOrEmpty(featureClassName))
			{
				throw new ArgumentNullException(nameof(featureClassName));
			}
			FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
			if (featureClass == null)
			{
				throw new FeatureClassNotExistsException(featureClassName);
			}

			// The guard tests only whether definition 1230 exists. If it already exists, nothing
			// is added, even when this class has no binding to it yet.
			if (updateHelper.TBConnection.RuleDefs[1230L] == null)
			{
				// The definition is built in memory and then added to RuleDefs. After that, the
				// binding to the feature class is created and added.
				RuleDef ruleDef = new RuleDef(updateHelper.TBConnection, false, false);
				ruleDef.ID = 1230;
				ruleDef.BeforeInsert = true;
				ruleDef.DefaultPriority = 100;
				ruleDef.Description = Properties.Resources.FeatureRuleDescrCopyDefaultJobData;
				ruleDef.Name = "CopyDefaultJobData_BIR";
				ruleDef.IsSystemRule = true;
				ruleDef.IsRowTrigger = true;
				// The row trigger sets ID_JOB on the new row from job3.getjob(). It then reads
				// NAME, COMMENTARY and DATE_CREATED of that job from TB_JOB and copies them into
				// IDENTIFICATION, DESCRIPTION and DATE_CREATED.
				ruleDef.TriggerText = "declare\r\n  name TB_JOB.NAME%Type;\r\n  commentary TB_JOB.COMMENTARY%Type;\r\n  datecreated TB_JOB.DATE_CREATED%Type;\r\nbegin\r\n  :new.ID_JOB := job3.getjob();\r\n  execute immediate 'select NAME, COMMENTARY, DATE_CREATED from TB_JOB where ID = :1'  into name,  commentary,   datecreated using job3.getjob();\r\n  :new.IDENTIFICATION := name;\r\n  :new.DESCRIPTION  :=  commentary;\r\n  :new.DATE_CREATED := datecreated;\r\nend;";
				updateHelper.TBConnection.RuleDefs.Add(ruleDef);

				RuleBase ruleBase = new RuleBase(updateHelper.TBConnection, ruleDef, featureClass);
				updateHelper.TBConnection.RuleBases.Add(ruleBase, true);
			}
		}

		private static void AddAutomaticLineSplitAtVertexRule(DocumentStructure updateHelper, Autodesk.Map.IM.BaseFeatureRules.LineLengthRules lineFeatureRules, string featureClassName)
		{
			if (String.IsNullOrEmpty(featureClassName))
			{
				throw new ArgumentNullException(nameof(featureClassName));
			}
			FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
			if (featureClass == null)
			{
				throw new FeatureClassNotExistsException(featureClassName);
			}

			// The split rule comes from the base line-length rule set, not from the LandCH rules.
			updateHelper.AddFeatureRule(lineFeatureRules.AutomaticLineSplitAtVertex_BIU, featureClass);
		}

		private static void AddCheckPointOnVerticeRule(DocumentStructure updateHelper, FeatureRules landCHFeatureRules, string featureClassName, string[] pointFeatureClassNames, string[] lineFeatureClassNames)
		{
			if (String.IsNullOrEmpty(featureClassName))
			{
				throw new ArgumentNullException(nameof(featureClassName));
			}
			if (pointFeatureClassNames == null)
			{
				throw new ArgumentNullException(nameof(pointFeatureClassNames));
			}
			if (lineFeatureClassNames == null)
			{
				throw new ArgumentNullException(nameof(lineFeatureClassNames));
			}
			FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
			if (featureClass == null)
			{
				throw new FeatureClassNotExistsException(featureClassName);
			}

			updateHelper.AddFeatureRule(landCHFeatureRules.CheckPointOnVertice_BU, featureClass);
			updateHelper.AddFeatureRule(landCHFeatureRules.CheckPointOnVertice_BD, featureClass);
			// Parameters can only be set after both rules are attached. The loop scans all
			// bindings of the class and matches them by rule name, so any earlier binding with the
			// same name is overwritten too. For example, the line list becomes
			// "LM_OW_REAL_ESTATE_L,LM_OW_DPR_L,LM_OW_MINE_L".
			foreach (RuleBase ruleBase in updateHelper.TBConnection.RuleBases[featureClass])
			{
				if (ruleBase.RuleDef.Name == "CheckPointOnVertice_BU" || ruleBase.RuleDef.Name == "CheckPointOnVertice_BD")
				{
					// Parameter 1 holds the line classes and parameter 2 the point classes, and
					// both rule variants get identical values. Swapping the two arrays would
					// silently swap what the rule checks.
					ruleBase.SetParameter(1/* line feature classes*/, string.Join(",", lineFeatureClassNames));
					ruleBase.SetParameter(2/* point feature classes*/, string.Join(",", pointFeatureClassNames));
					// SetParameter changes only the in-memory binding, and Update writes it back
					// through the connection.
					updateHelper.TBConnection.RuleBases.Update(ruleBase);
				}
			}
		}

		private static void AddCheckVerticesForPointsRule(DocumentStructure updateHelper, FeatureRules landCHFeatureRules, string featureClassName, string[] pointFeatureClassNames)
		{
			if (String.IsNullOrEmpty(featureClassName))
			{
				throw new ArgumentNullException(nameof(featureClassName));
			}
			if (pointFeatureClassNames == null)
			{
				throw new ArgumentNullException(nameof(pointFeatureClassNames));
			}
			FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
			if (featureClass == null)
			{
				throw new FeatureClassNotExistsException(featureClassName);
			}

			updateHelper.AddFeatureRule(landCHFeatureRules.CheckVerticesForPoints_BU, featureClass);
			foreach (RuleBase ruleBase in updateHelper.TBConnection.RuleBases[featureClass])
			{
				if (ruleBase.RuleDef.Name == "CheckVerticesForPoints_BU")
				{
					ruleBase.SetParameter(1/* point feature classes*/, string.Join(",", pointFeatureClassNames));
					updateHelper.TBConnection.RuleBases.Update(ruleBase);
				}
			}
		}

		private static void AddCheckIsPointOnLineRule(DocumentStructure updateHelper, FeatureRules landCHFeatureRules, string featureClassName, string[] lineFeatureClassNames)
		{
			if (String.IsNullOrEmpty(featureClassName))
			{
				throw new ArgumentNullException(nameof(featureClassName));
			}
			if (lineFeatureClassNames == null)
			{
				throw new ArgumentNullException(nameof(lineFeatureClassNames));
			}
			FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
			if (featureClass == null)
			{
				throw new FeatureClassNotExistsException(featureClassName);
			}

			// This mirrors the other check helpers: attach the delete rule, then write the
			// comma-joined line classes into parameter 1 of each binding named
			// CheckIsPointOnLine_BD.
			updateHelper.AddFeatureRule(landCHFeatureRules.CheckIsPointOnLine_BD, featureClass);
			foreach (RuleBase ruleBase in updateHelper.TBConnection.RuleBases[featureClass])
			{
				if (ruleBase.RuleDef.Name == "CheckIsPointOnLine_BD")
				{
					ruleBase.SetParameter(1/* line feature classes*/, string.Join(",", lineFeatureClassNames));
					updateHelper.TBConnection.RuleBases.Update(ruleBase);
				}
			}
		}

		/// <summary>
		/// キー値の更新ラベルが再計算される。
		/// </summary>
		private static void AddLabelRegenerationRule(DocumentStructure updateHelper, string featureClassName)
		{
			// There is no empty-name guard here. The lookup result alone decides whether
			// FeatureClassNotExistsException is thrown.
			FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
			if (featureClass == null)
			{
				throw new FeatureClassNotExistsException(featureClassName);
			}
			Autodesk.Map.IM.BaseFeatureRules.RegenerateLabelRules baseFeatureRules = new Autodesk.Map.IM.BaseFeatureRules.RegenerateLabelRules();
			// Two rules are attached through members of the base rule set, and three by rule name,
			// assembly file and type name. Together they cover the before and after stages of
			// delete and update, plus after insert.
			updateHelper.AddFeatureRule(baseFeatureRules.RegenerateLabel_BD, featureClass);
			updateHelper.AddFeatureRule(baseFeatureRules.RegenerateLabel_AD, featureClass);
			updateHelper.AddFeatureRule("RegenerateLabel_BU", "Autodesk.Map.IM.BaseFeatureRules.dll", "Autodesk.Map.IM.BaseFeatureRules.RegenerateLabelRules", featureClass);
			updateHelper.AddFeatureRule("RegenerateLabel_AU", "Autodesk.Map.IM.BaseFeatureRules.dll", "Autodesk.Map.IM.BaseFeatureRules.RegenerateLabelRules", featureClass);
			updateHelper.AddFeatureRule("RegenerateLabel_AI", "Autodesk.Map.IM.BaseFeatureRules.dll", "Autodesk.Map.IM.BaseFeatureRules.RegenerateLabelRules", featureClass);
		}
		#endregion
	}
}
