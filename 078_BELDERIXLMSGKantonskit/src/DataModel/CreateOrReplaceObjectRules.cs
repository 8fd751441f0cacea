/*
 * Registers feature rules on a document's feature classes, looking each class up by name through
 * the update helper's connection. CreateRules is the entry point and runs three steps. It first
 * binds an after-delete rule to the mutation perimeter class. Then it binds a before-insert/update
 * OID rule to each class in a long name list, and then an after-insert/update OID label rule to
 * each class in a second list. Each binding creates a fresh rule object and passes a delegate to
 * one of its methods, together with the feature class, to AddFeatureRule. A missing class is
 * tolerated in all three steps: the perimeter helper throws and its caller swallows the exception,
 * while the OID helpers simply return.
 */
namespace BELDERIX.LM.SG.Kantonskit.DataModel
{
  using System;
  using Autodesk.Map.IM.Data;
  using Autodesk.Map.IM.Data.FeatureRules;
  using Autodesk.Map.IM.Update;
  using BELDERIX.IM.API.Interlis2OID;
  /// <summary>
  /// Holds no state of its own; every method acts only on the DocumentStructure passed in, and
  /// CreateRules is the only member reachable from outside the class.
  /// </summary>
  internal static class CreateOrReplaceObjectRules
  {
    /// <summary>
    /// Precondition: updateHelper must not be null. It is checked here because the private helpers
    /// use its TBConnection without a check of their own. The three steps run in a fixed order, and
    /// the first step has its own try, so a failure there never stops the OID steps from running.
    /// </summary>
    internal static void CreateRules (DocumentStructure updateHelper)
    {
      
      // ---------------------------------------------------------
      if (updateHelper == null)
        throw new ArgumentNullException ("updateHelper");
      // ---------------------------------------------------------
      try 
      {
        // When the model has no LM_AD_MUTPERIMETER class, AddLMCHRules throws
        // FeatureClassNotExistsException. The empty catch drops that, and any other exception from
        // this step, so a model without the perimeter class still gets its OID rules.
        AddLMCHRules (updateHelper, "LM_AD_MUTPERIMETER", ObjectRules.LMFeatureRules.LmAgRuleName.LMSG_WarningDeletePerimeter_AD);
      } 
      catch { }
      // Each of these two calls catches its own exceptions, so neither can escape from
      // CreateRules. If this first list stops partway through, the label list on the next line
      // still runs.
      AddCreateAllOIDFeatureRules(updateHelper);
      // Runs after the before-insert/update registrations. Several classes, such as LM_BU_BUILDING
      // and LM_OW_PROPERTY, appear in both lists and so end up with both a before rule and an
      // after rule.
      AddCreateAllOIDLabelFeatureRules(updateHelper);

    }
    #region LM-CH Rules
    /// <summary>
    /// Unlike the OID helpers, this one treats a missing class as an error and throws, leaving the
    /// caller to decide whether to ignore it. Only featureClassName is checked here; updateHelper
    /// relies on the null check in CreateRules.
    /// </summary>
    private static void AddLMCHRules (DocumentStructure updateHelper, 
      string featureClassName, ObjectRules.LMFeatureRules.LmAgRuleName ruleName)
    {
      // ---------------------------------------------------------
      if (string.IsNullOrEmpty (featureClassName))
        throw new ArgumentNullException ("featureClassName");
      // ---------------------------------------------------------
      FeatureClass fclass = updateHelper.TBConnection.FeatureClasses[featureClassName];
      // Example: for a model without LM_AD_MUTPERIMETER, when the lookup yields null the exception
      // is raised here, CreateRules swallows it, and no after-delete rule is registered.
      if (fclass == null)
        throw new FeatureClassNotExistsException (featureClassName);

      // A new LMFeatureRules instance is created per call, and the delegate below is bound to this
      // instance's method.
      ObjectRules.LMFeatureRules rule = new ObjectRules.LMFeatureRules();
      // Only this one enum value leads to a registration. Any other value passes the lookup and
      // the check above and then registers nothing. The delegate type is after-delete, so the
      // bound method runs after a feature of this class is deleted.
      if (ruleName == ObjectRules.LMFeatureRules.LmAgRuleName.LMSG_WarningDeletePerimeter_AD)
        updateHelper.AddFeatureRule (new AfterDeleteFeatureRuleDelegate (rule.LMSG_WarningDeletePerimeter_AD), fclass);
  
    }
    #endregion LM-CH Rules

    #region OID Rules
    /// <summary>
    /// Registers the before-insert/update OID rule on each listed feature class. Adding a class
    /// means adding its name here.
    /// </summary>
    private static void AddCreateAllOIDFeatureRules(DocumentStructure updateHelper) 
    {
      // Each name below is registered in turn. A class that cannot be found is skipped, so every
      // later name in the list still gets the rule when the model lacks one.
      try 
      {
		
        // The order here is only the order of registration. A single try encloses the whole list,
        // so an exception from one call, for example from AddFeatureRule, ends the list at that
        // name, and every name after it goes without the rule.
        AddCreateOIDRule (updateHelper, "LM_AD_CANTON_BOUNDARY");
        AddCreateOIDRule (updateHelper, "LM_AD_CANTON_BOUNDARY_L");
        AddCreateOIDRule (updateHelper, "LM_AD_COUNTRY_BOUNDARY");
        AddCreateOIDRule (updateHelper, "LM_AD_DISTRICT_BOUNDARY");
        AddCreateOIDRule (updateHelper, "LM_AD_DISTRICT_BOUNDARY_L");
        AddCreateOIDRule (updateHelper, "LM_AD_LOT");
        AddCreateOIDRule (updateHelper, "LM_AD_MUNICIPALITY");
        AddCreateOIDRule (updateHelper, "LM_AD_MUNICIP_BOUNDARY");
        AddCreateOIDRule (updateHelper, "LM_AD_MUNICIP_BOUNDARY_L");
        AddCreateOIDRule (updateHelper, "LM_AD_MUNICIP_BOUND_PROJ");
        AddCreateOIDRule (updateHelper, "LM_AD_MUTPERIMETER");
        AddCreateOIDRule (updateHelper, "LM_BU_BUILD_BUILD_INSUR");
        AddCreateOIDRule (updateHelper, "LM_BU_BUILDING");
        AddCreateOIDRule (updateHelper, "LM_BU_BUILDING_INSURANCE");
        AddCreateOIDRule (updateHelper, "LM_BU_BUILD_INSUR_TBL_L");
        AddCreateOIDRule (updateHelper, "LM_BU_HOUSE_DESCRIPTION");
        AddCreateOIDRule (updateHelper, "LM_BU_HOUSE_ENTRANCE");
        AddCreateOIDRule (updateHelper, "LM_BU_HOUSE_NAME");
        AddCreateOIDRule (updateHelper, "LM_BU_HOUSE_NAME_TBL_L");
        AddCreateOIDRule (updateHelper, "LM_CO_CONS_LINE");
        AddCreateOIDRule (updateHelper, "LM_CO_CONS_POINT");
        AddCreateOIDRule (updateHelper, "LM_CO_DTM_EDGE");
        AddCreateOIDRule (updateHelper, "LM_CO_DTM_POINT");
        AddCreateOIDRule (updateHelper, "LM_CP_ACP");
        AddCreateOIDRule (updateHelper, "LM_CP_PCP");
        AddCreateOIDRule (updateHelper, "LM_HE_CONTOUR_LINE");
        AddCreateOIDRule (updateHelper, "LM_HE_CUT_OUT_SURFACE");
        AddCreateOIDRule (updateHelper, "LM_HE_INDIV_POINT");
        AddCreateOIDRule (updateHelper, "LM_HE_TERRAIN_EDGE");
        AddCreateOIDRule (updateHelper, "LM_LC_CLASSIFICATION");
        AddCreateOIDRule (updateHelper, "LM_LC_CLASSIFICATION_PROJ");
        AddCreateOIDRule (updateHelper, "LM_LC_CODE");
        AddCreateOIDRule (updateHelper, "LM_LC_OBJECT_NAME");
        AddCreateOIDRule (updateHelper, "LM_LC_OBJECT_NUMBER");
        AddCreateOIDRule (updateHelper, "LM_LC_SINGLE_POINT");
        AddCreateOIDRule (updateHelper, "LM_LC_SURFACE");
        AddCreateOIDRule (updateHelper, "LM_LC_SURFACE_L");
        AddCreateOIDRule (updateHelper, "LM_LC_SYMBOL");
        AddCreateOIDRule (updateHelper, "LM_LO_LOCALITY");
        AddCreateOIDRule (updateHelper, "LM_LO_LOCALITY_GROUP");
        AddCreateOIDRule (updateHelper, "LM_LO_LOCALITY_NAME");
        AddCreateOIDRule (updateHelper, "LM_LO_LOCATION");
        AddCreateOIDRule (updateHelper, "LM_LO_LOCATION_NAME");
        AddCreateOIDRule (updateHelper, "LM_LO_LOCATION_NAME_TBL_L");
        AddCreateOIDRule (updateHelper, "LM_LO_NAMED_AREA");
        AddCreateOIDRule (updateHelper, "LM_LO_NPA6");
        AddCreateOIDRule (updateHelper, "LM_LO_ROAD_CLASSIFICATION");
        AddCreateOIDRule (updateHelper, "LM_LO_ROAD_SECTION");
        AddCreateOIDRule (updateHelper, "LM_LO_TARGET_POINT");
        AddCreateOIDRule (updateHelper, "LM_LO_WAY");
        AddCreateOIDRule (updateHelper, "LM_LS_LAND_SLIDE");
        AddCreateOIDRule (updateHelper, "LM_NA_LOCAL_NAME");
        AddCreateOIDRule (updateHelper, "LM_NA_LOCAL_NAME_L");
        AddCreateOIDRule (updateHelper, "LM_NA_NAMED_LOCALITY");
        AddCreateOIDRule (updateHelper, "LM_NA_PLACE_NAME");
        AddCreateOIDRule (updateHelper, "LM_ND_NDGEOMETRY");
        AddCreateOIDRule (updateHelper, "LM_ND_NUMBER_DOMAIN");
        AddCreateOIDRule (updateHelper, "LM_OW_BOUNDARYPOINT");
        AddCreateOIDRule (updateHelper, "LM_OW_BOUNDARYPOINT_TBL_L");
        AddCreateOIDRule (updateHelper, "LM_OW_DPR");
        AddCreateOIDRule (updateHelper, "LM_OW_DPR_L");
        AddCreateOIDRule (updateHelper, "LM_OW_DPR_PROJ");
        AddCreateOIDRule (updateHelper, "LM_OW_DPR_PROJ_L");
        AddCreateOIDRule (updateHelper, "LM_OW_DPR_PROJ_TBL_L");
        AddCreateOIDRule (updateHelper, "LM_OW_DPR_TBL_L");
        AddCreateOIDRule (updateHelper, "LM_OW_MINE");
        AddCreateOIDRule (updateHelper, "LM_OW_MINE_L");
        AddCreateOIDRule (updateHelper, "LM_OW_MINE_PROJ");
        AddCreateOIDRule (updateHelper, "LM_OW_MINE_PROJ_L");
        AddCreateOIDRule (updateHelper, "LM_OW_PROP_ADDRESS_PROJ");
        AddCreateOIDRule (updateHelper, "LM_OW_PROPERTY");
        AddCreateOIDRule (updateHelper, "LM_OW_PROPERTY_ADDRESS");
        AddCreateOIDRule (updateHelper, "LM_OW_PROPERTY_DPR");
        AddCreateOIDRule (updateHelper, "LM_OW_PROP_PROJ");
        AddCreateOIDRule (updateHelper, "LM_OW_PROP_PROJ_TBL_L");
        AddCreateOIDRule (updateHelper, "LM_OW_PROP_TBL_L");
        AddCreateOIDRule (updateHelper, "LM_OW_REAL_ESTATE");
        AddCreateOIDRule (updateHelper, "LM_OW_REAL_ESTATE_L");
        AddCreateOIDRule (updateHelper, "LM_OW_REAL_ESTATE_TBL_L");
        AddCreateOIDRule (updateHelper, "LM_OW_RE_PROJ");
        AddCreateOIDRule (updateHelper, "LM_OW_RE_PROJ_L");
        AddCreateOIDRule (updateHelper, "LM_OW_RE_PROJ_TBL_L");
        AddCreateOIDRule (updateHelper, "LM_PA_OBJECT_NAME_PROJ");
        AddCreateOIDRule (updateHelper, "LM_PA_OBJECT_NUMBER_PROJ");
        AddCreateOIDRule (updateHelper, "LM_PA_PLANNING_PERMISSION");
        AddCreateOIDRule (updateHelper, "LM_PA_STAKEOUT");
        AddCreateOIDRule (updateHelper, "LM_PA_STAKEOUT_LINE");
        AddCreateOIDRule (updateHelper, "LM_PA_STAKEOUT_POINT");
        AddCreateOIDRule (updateHelper, "LM_PA_STAKEOUT_SURFACE");
        AddCreateOIDRule (updateHelper, "LM_PA_SURFACE_PROJ");
        AddCreateOIDRule (updateHelper, "LM_PA_SURFACE_PROJ_L");
        AddCreateOIDRule (updateHelper, "LM_PA_SYMBOL_PROJ");
        AddCreateOIDRule (updateHelper, "LM_PI_LINE_ELEMENT");
        AddCreateOIDRule (updateHelper, "LM_PI_MULTIPURPOSE_POINT");
        AddCreateOIDRule (updateHelper, "LM_PI_PIPE_OBJECT");
        AddCreateOIDRule (updateHelper, "LM_PI_POINT_ELEMENT");
        AddCreateOIDRule (updateHelper, "LM_PI_SIGNAL_POINT");
        AddCreateOIDRule (updateHelper, "LM_PI_SINGLE_POINT");
        AddCreateOIDRule (updateHelper, "LM_PI_SURFACE_ELEMENT");
        AddCreateOIDRule (updateHelper, "LM_PI_SURFACE_ELEMENT_L");
        AddCreateOIDRule (updateHelper, "LM_PL_PLAN");
        AddCreateOIDRule (updateHelper, "LM_PL_PLAN_GEOMETRY");
        AddCreateOIDRule (updateHelper, "LM_PL_PLAN_GEOMETRY_L");
        AddCreateOIDRule (updateHelper, "LM_PO_FOREST_LIMIT");
        AddCreateOIDRule (updateHelper, "LM_PO_FOREST_LIMIT_PROJ");
        AddCreateOIDRule (updateHelper, "LM_SE_LINE_ELEMENT");
        AddCreateOIDRule (updateHelper, "LM_SE_POINT_ELEMENT");
        AddCreateOIDRule (updateHelper, "LM_SE_SERVITUDE");
        AddCreateOIDRule (updateHelper, "LM_SE_SINGLE_POINT");
        AddCreateOIDRule (updateHelper, "LM_SE_SURFACE_ELEMENT");
        AddCreateOIDRule (updateHelper, "LM_SE_SURFACE_ELEMENT_L");
        AddCreateOIDRule (updateHelper, "LM_SO_CODE");
        AddCreateOIDRule (updateHelper, "LM_SO_LINE_ELEMENT");
        AddCreateOIDRule (updateHelper, "LM_SO_OBJECT_NAME");
        AddCreateOIDRule (updateHelper, "LM_SO_OBJECT_NUMBER");
        AddCreateOIDRule (updateHelper, "LM_SO_OBJECT_NUMBER_TBL_L");
        AddCreateOIDRule (updateHelper, "LM_SO_POINT_ELEMENT");
        AddCreateOIDRule (updateHelper, "LM_SO_SINGLE_OBJECT");
        AddCreateOIDRule (updateHelper, "LM_SO_SINGLE_POINT");
        AddCreateOIDRule (updateHelper, "LM_SO_SURFACE_ELEMENT");
        AddCreateOIDRule (updateHelper, "LM_SO_SURFACE_ELEMENT_L");
        AddCreateOIDRule (updateHelper, "LM_SO_SYMBOL");
        AddCreateOIDRule (updateHelper, "LM_TD_TOLERANCEDEGREE");
        AddCreateOIDRule (updateHelper, "LM_TD_TOLERANCEDEGREE_L");
				
      }
      catch{}
    }
    /// <summary>
    /// Binds the OID rule to one feature class. It throws ArgumentNullException for an empty name,
    /// which the caller swallows, and skips an unknown one.
    /// </summary>
    private static void AddCreateOIDRule(DocumentStructure updateHelper, 
      string featureClassName) 
     {
      // ---------------------------------------------------------
      if (string.IsNullOrEmpty (featureClassName))
        throw new ArgumentNullException ("featureClassName");
      // ---------------------------------------------------------
      FeatureClass fclass = updateHelper.TBConnection.FeatureClasses[featureClassName];
      // An unknown class is skipped, so the caller's list carries on with the next name.
      if (fclass == null)
        return;

      // A separate Interlis2OIDFeatureRule is created for each class, so no rule instance is
      // shared between classes.
      Interlis2OIDFeatureRule rule = new Interlis2OIDFeatureRule();
      // GB_Insert_OID_BI is bound as a before-insert/update delegate. It therefore runs before a
      // feature of this class is inserted or updated, ahead of any after-insert/update label rule
      // that the second list adds to the same class.
      updateHelper.AddFeatureRule (new BeforeInsertUpdateFeatureRuleDelegate (rule.GB_Insert_OID_BI), fclass);
    }

    #endregion ObjRules

    #region OID Label Rules
    /// <summary>
    /// Binds the after-insert/update OID label rule to each listed class, mirroring
    /// AddCreateAllOIDFeatureRules. The list mixes base names with _TBL names. None of these _TBL
    /// classes appears in the before list, whose related names end in _TBL_L instead, so they get
    /// only this after rule.
    /// </summary>
    private static void AddCreateAllOIDLabelFeatureRules(DocumentStructure updateHelper) 
    {
      // As in the first list, one try covers every call. A thrown exception stops registration at
      // that name and leaves the remaining names without a label rule, while unknown names do not
      // throw and are passed over.
      try 
      {
				
        // Names mostly come in pairs, a class followed by its _TBL counterpart, e.g.
        // LM_AD_MUNICIPALITY then LM_AD_MUNICIPALITY_TBL. Each name is looked up on its own, so
        // when only one half of a pair exists, that half still gets the rule.
        AddCreateOIDLabelRule (updateHelper, "LM_AD_MUNICIPALITY");
        AddCreateOIDLabelRule (updateHelper, "LM_AD_MUNICIPALITY_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_BU_BUILD_BUILD_INSUR");
        AddCreateOIDLabelRule (updateHelper, "LM_BU_BUILDING");
        AddCreateOIDLabelRule (updateHelper, "LM_BU_BUILDING_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_BU_BUILD_INSURANCE_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_BU_HOUSE_ENTRANCE");
        AddCreateOIDLabelRule (updateHelper, "LM_BU_HOUSE_ENTRANCE_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_BU_HOUSE_NAME");
        AddCreateOIDLabelRule (updateHelper, "LM_BU_HOUSE_NAME_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_CO_CONS_LINE");
        AddCreateOIDLabelRule (updateHelper, "LM_CO_CONS_LINE_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_CO_CONS_POINT");
        AddCreateOIDLabelRule (updateHelper, "LM_CO_CONS_POINT_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_CO_DTM_EDGE");
        AddCreateOIDLabelRule (updateHelper, "LM_CO_DTM_EDGE_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_CO_DTM_POINT");
        AddCreateOIDLabelRule (updateHelper, "LM_CO_DTM_POINT_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_CP_ACP");
        AddCreateOIDLabelRule (updateHelper, "LM_CP_ACP_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_CP_PCP");
        AddCreateOIDLabelRule (updateHelper, "LM_CP_PCP_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_HE_CONTOUR_LINE");
        AddCreateOIDLabelRule (updateHelper, "LM_HE_CONTOUR_LINE_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_HE_INDIV_POINT");
        AddCreateOIDLabelRule (updateHelper, "LM_HE_INDIV_POINT_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_LC_OBJECT_NAME");
        AddCreateOIDLabelRule (updateHelper, "LM_LC_OBJECT_NAME_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_LC_OBJECT_NUMBER");
        AddCreateOIDLabelRule (updateHelper, "LM_LC_OBJECT_NUMBER_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_LC_SINGLE_POINT");
        AddCreateOIDLabelRule (updateHelper, "LM_LC_SINGLE_POINT_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_LO_LOCALITY_NAME");
        AddCreateOIDLabelRule (updateHelper, "LM_LO_LOCALITY_NAME_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_LO_LOCATION_NAME");
        AddCreateOIDLabelRule (updateHelper, "LM_LO_LOCATION_NAME_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_LO_TARGET_POINT");
        AddCreateOIDLabelRule (updateHelper, "LM_LO_TARGET_POINT_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_LS_LAND_SLIDE");
        AddCreateOIDLabelRule (updateHelper, "LM_LS_LAND_SLIDE_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_NA_LOCAL_NAME");
        AddCreateOIDLabelRule (updateHelper, "LM_NA_LOCAL_NAME_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_NA_NAMED_LOCALITY");
        AddCreateOIDLabelRule (updateHelper, "LM_NA_NAMED_LOCALITY_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_NA_PLACE_NAME");
        AddCreateOIDLabelRule (updateHelper, "LM_NA_PLACE_NAME_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_ND_NUMBER_DOMAIN");
        AddCreateOIDLabelRule (updateHelper, "LM_ND_NUMBER_DOMAIN_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_BOUNDARYPOINT");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_BOUNDARYPOINT_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_DPR");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_DPR_PROJ");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_DPR_PROJ_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_DPR_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_PROPERTY");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_PROPERTY_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_PROP_PROJ");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_PROP_PROJ_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_REAL_ESTATE");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_REAL_ESTATE_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_RE_PROJ");
        AddCreateOIDLabelRule (updateHelper, "LM_OW_RE_PROJ_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_PA_OBJECT_NAME_PROJ");
        AddCreateOIDLabelRule (updateHelper, "LM_PA_OBJECT_NUMBER_PROJ");
        AddCreateOIDLabelRule (updateHelper, "LM_PA_OBJ_NAME_PROJ_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_PA_OBJ_NUMBER_PROJ_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_PI_PIPE_OBJECT");
        AddCreateOIDLabelRule (updateHelper, "LM_PI_PIPE_OBJECT_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_PI_SIGNAL_POINT");
        AddCreateOIDLabelRule (updateHelper, "LM_PI_SIGNAL_POINT_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_PI_SINGLE_POINT");
        AddCreateOIDLabelRule (updateHelper, "LM_PI_SINGLE_POINT_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_PL_PLAN");
        AddCreateOIDLabelRule (updateHelper, "LM_PL_PLAN_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_SE_SERVITUDE");
        AddCreateOIDLabelRule (updateHelper, "LM_SE_SERVITUDE_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_SE_SINGLE_POINT");
        AddCreateOIDLabelRule (updateHelper, "LM_SE_SINGLE_POINT_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_SO_OBJECT_NAME");
        AddCreateOIDLabelRule (updateHelper, "LM_SO_OBJECT_NAME_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_SO_OBJECT_NUMBER");
        AddCreateOIDLabelRule (updateHelper, "LM_SO_OBJECT_NUMBER_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_SO_SINGLE_OBJECT");
        AddCreateOIDLabelRule (updateHelper, "LM_SO_SINGLE_OBJECT_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_SO_SINGLE_POINT");
        AddCreateOIDLabelRule (updateHelper, "LM_SO_SINGLE_POINT_TBL");
        AddCreateOIDLabelRule (updateHelper, "LM_TD_TOLERANCEDEGREE");
        AddCreateOIDLabelRule (updateHelper, "LM_TD_TOLERANCEDEGREE_TBL");				
      }
      catch{}
    }
    /// <summary>
    /// Uses the same lookup and skip behaviour as AddCreateOIDRule; only the delegate type and the
    /// rule method differ. An empty name throws ArgumentNullException, which the caller's catch
    /// swallows, ending its list at that point.
    /// </summary>
    private static void AddCreateOIDLabelRule(DocumentStructure updateHelper, 
      string featureClassName) 
     {
      // ---------------------------------------------------------
      if (string.IsNullOrEmpty (featureClassName))
        throw new ArgumentNullException ("featureClassName");
      // ---------------------------------------------------------
      FeatureClass fclass = updateHelper.TBConnection.FeatureClasses[featureClassName];
      // As above, an unknown name is skipped so the caller's list carries on.
      if (fclass == null)
        return;

      // Another fresh rule instance, separate from the one AddCreateOIDRule binds for the same
      // class, so the before and after delegates never share an instance.
      Interlis2OIDFeatureRule rule = new Interlis2OIDFeatureRule();
      // GB_Insert_OID_Labels_AI is bound as an after-insert/update delegate. For a class that is
      // in both lists, it runs once the insert or update has taken place, after that class's
      // before-insert/update OID rule.
      updateHelper.AddFeatureRule (new AfterInsertUpdateFeatureRuleDelegate (rule.GB_Insert_OID_Labels_AI), fclass);
    }

    #endregion ObjRules
  }
}
