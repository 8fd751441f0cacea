using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Update;
using BELDERIX.LM.TG.Kantonskit.Properties;
using BELDERIX.IM.API;
using BELDERIX.IM.API.DataModel;
using BELDERIX.LM.TG.Kantonskit.DataModel;
using CreateOrReplaceWorkflows = BELDERIX.LM.SG.Kantonskit.CreateOrReplaceWorkflows;
using CreateOrUpdateJobTemplates = BELDERIX.LM.SG.Kantonskit.DataModel.CreateOrUpdateJobTemplates;


namespace BELDERIX.LM.TG.Kantonskit
{
  /// <summary>
  /// Provides methods to update the DataModel to the desired version
  /// </summary>
  public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
  {
    #region Constants

    private const String dataModelFileName = "GB.DataModelTG.genx";

    #endregion Constants
    #region Plug-In Info Implementations

    /// <summary>
    /// Revision identification number<br/>
    /// Only first, second and third number<br/>
    /// <i><u>example: 10.1.2</u></i><br/>
    /// for each release the revison code must be unique
    /// </summary>
    public override DMCodeNumber DataModelCode
    {
      get
      {
        // This code identifies this plugin's data model among the plugins in the update list, and
        // it must differ for each release.
        return new DMCodeNumber(84, 9, 20);
      }
    }

    /// <summary>
    /// The displayed region of the revison code
    /// </summary>
    public override String DataModelCodeText
    {
      get
      {
        return "AV Kantonskit Sytavik (BELDERIX AG)";
      }
    }

    #endregion Plug-In Info Implementations

    #region Structure Update Implementations

    /// <summary>
    /// Overrides the xml based method to specify if the structure plugin
    /// is compatible with the other structure plugins from different
    /// products
    /// </summary>
    /// <param name="updatePlugIns">the list with all update plugins mentioned to update the document</param>
    /// <param name="errorMessage">error message specifies the reason if the plugin is not compatible</param>
    /// <returns>true if the module is compatible, false otherwise</returns>
    public override Boolean IsCompatible(List<DocumentStructureUpdatePlugIn> updatePlugIns, out String errorMessage)
    {
      if(updatePlugIns == null)
      {
        throw new ArgumentNullException("updatePlugIns");
      }

      // The update runs only when a plugin with data model code 2.9.2 is also in the list;
      // otherwise the resource error message explains that the base model is not activated.
      DMCodeNumber lmCode = new DMCodeNumber(2, 9, 2);
      foreach(DocumentStructureUpdatePlugIn update in updatePlugIns)
      {
        if(lmCode.Equals(update.DataModelCode))
        {
          errorMessage = null;
          return true;
        }
      }

      errorMessage = Resources.errmsgLMCHnotActivated;
      return false;
    }

    /// <summary>
    /// Enables the structure update only if the enterprise mode is enabled
    /// </summary>
    /// <param name="connectionIdentifier">contains the enterprise Mode flag</param>
    /// <returns>the enterprise mode flag</returns>
    public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
    {
      // A connection without enterprise mode hides the module, so none of its update steps run
      // there.
      return connectionIdentifier.EnterpriseMode;
    }

    /// <summary>
    /// sets the category type to AV
    /// </summary>
    /// <returns>CategoryType Value</returns>
    public override CategoryType Category()
    {
      return CategoryType.Av;
    }

    /// <summary>
    /// Gets the Preferred Unit   
    /// </summary>
    /// <param name="unitType">Unit Type whose Preferred Unit is Required</param>
    /// <returns>Preferred Unit</returns>
    public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
    {
      switch (unitType)
      {
        case MeasuringUnitType.Length:
          return MeasuringUnit.Meter;

        case MeasuringUnitType.Area:
          return MeasuringUnit.SquareMeter;

        // no match
        default:
          // Units other than length and area return null, so no preferred unit applies to them.
          return null;
      }
    }

    /// <summary>
    /// Gets the structure update resource name from the executing assembly namespace
    /// </summary>
    protected override void GetXmlStructurePath(
                              out FileInfo xmlStructureUpdateFile,
                              out String fullQualifiedXmlStructureUpdateResourceName)
    {
      // Passing null for the file makes the structure load from an embedded resource instead; its
      // name is the namespace plus the file name, for example
      // "BELDERIX.LM.TG.Kantonskit.GB.DataModelTG.genx", so renaming the namespace or resource
      // breaks loading.
      xmlStructureUpdateFile = null;

      // for IM 20 use namespace name
      fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
    }

    /// <summary>
    /// adds the different versions
    /// </summary>
    /// <returns>all converntional update version with typecast to its base</returns>
    protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
    {
      // Each step is linked to a version number; the update runs the steps whose version is newer
      // than the document's current version. Several versions reuse handlers or resource texts of
      // other versions, for example 1.0.6 and 5.0.1 both run UpdateShortValueDomain.Update.
      List<DocumentStructureUpdateVersionBase> updateVersions = new List<DocumentStructureUpdateVersionBase>
            {
                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 3),
                                                   Resources.Version10003Description,
                                                   SetCantonsSettings.Create),

                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 6),
                                                   Resources.Version10006Description,
                                                   updateHelper => UpdateShortValueDomain.Update(updateHelper, Resources.ResourceManager)),

                new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 8),
                                                   Resources.Version10008Description,
                                                   CreateOrUpdateJobTemplates.CreateOrUpdate),

                new DocumentStructureUpdateVersion(new VersionNumber(1, 1, 1),
                                                   Resources.Version10101Description,
                                                   ImportsExplorerManager.Import),

                new DocumentStructureUpdateVersion(new VersionNumber(2, 0, 1),
                                                   Resources.Version20001Description,
                                                   Version20001.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(2, 0, 2),
                                                   Resources.Version20002Description,
                                                   Version20002.SetRegenerateLabel),

                new DocumentStructureUpdateVersion(new VersionNumber(2, 0, 4),
                                                   Resources.Version20004Description,
                                                   Version20004.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(3, 0, 1),
                                                   Resources.Version30001Description,
                                                   Version30001.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(3, 0, 4),
                                                   Resources.Version30004Description,
                                                   Version30001.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(3, 1, 0),
                                                   Resources.Version30100Description,
                                                   Version30100.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(5, 0, 1),
                                                   Resources.Version50001Description,
                                                   updateHelper => UpdateShortValueDomain.Update(updateHelper, Resources.ResourceManager)),


                new DocumentStructureUpdateVersion(new VersionNumber(5, 0, 2),
                                                   Resources.Version50002Description,
                                                   Version50002.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(5, 0, 4),
                                                   Resources.Version50004Description,
                                                   Version50004.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(6, 0, 0),
                                                   Resources.Version60000Description,
                                                   Version60000.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(7, 0, 0),
                                                   Resources.Version70000Description,
                                                   Version70000.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 0),
                                                   Resources.Version210000Description,
                                                   Version210000.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 1),
                                                   Resources.Version10004Description,
                                                   CreateOrReplaceWorkflows.CreateOrUpdate),

                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 0),
                                                   Resources.Version220000Description,
                                                   Version220000.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 2),
                                                   Resources.Version220002Description,
                                                   Version220002.SetVersion),

                new DocumentStructureUpdateVersion(new VersionNumber(22, 0, 3),
                                                   Resources.VersionCreateOrUpdateFeatureRulesDescription,
                                                   CreateFeatureRules.CreateRules)
            };

      // Steps found by CollectAllStructureUpdateClasses are appended after the listed ones, so the
      // full set of versions comes from both sources.
      List<DocumentStructureUpdateVersionBase> allClassMembers = CollectAllStructureUpdateClasses();
      updateVersions.AddRange(allClassMembers);

      return updateVersions;
    }

    /// <summary>
    /// Attaches all version events that are required for the update
    /// </summary>
    /// <param name="versionEvents">the version events in this dateimodel</param>
    protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
    {
      // This call must come before the dictionary lookup below, because the entry for 1.0.0 is
      // read without a check and a missing key would throw.
      GetCurrentVersion();

      // version will be available because we collected all events from declared
      // back up events to the current version before
      versionEvents[new Version(1, 0, 0)].AfterStructureUpdate += V10000_AfterStructureUpdate;
    }

    /// <summary>
    /// Eventvariable for Structure Update 1.0.0
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="e">Eventargs</param>
    private void V10000_AfterStructureUpdate(object sender, EventArgs e)
    {
      // Marks both dispatch views as class type 'A' before the redirects below point info dialogs
      // from those views to LM_OW_PROPERTY.
      new Command("UPDATE TB_DICTIONARY set F_CLASS_TYPE = 'A' WHERE F_CLASS_NAME in ('LM_V_DSPCH_PROP_PEND_TBL', 'LM_V_DSPCH_PROP_LIVE_TBL')", TBConnection)
                                                        .ExecuteNonQuery();


      // The new id is the current maximum plus one, for example 42 becomes 43. On an empty table
      // max returns null, so the id is null. Each run adds another row because nothing checks for
      // an existing redirect.
      new Command(
        "INSERT INTO TB_GN_INFO_REDIRECT (ID,INFO_FILTER,F_TABLE_NAME,DIALOG_TABLE_NAME) VALUES ((select max(id)+1 from TB_GN_INFO_REDIRECT),'FID in (select FID_PARENT from LM_V_DSPCH_PROP_LIVE_TBL where {Fids})','LM_V_DSPCH_PROP_LIVE_TBL','LM_OW_PROPERTY')", TBConnection)
          .ExecuteNonQuery();

      new Command(
        "INSERT INTO TB_GN_INFO_REDIRECT (ID,INFO_FILTER,F_TABLE_NAME,DIALOG_TABLE_NAME) VALUES ((select max(id)+1 from TB_GN_INFO_REDIRECT),'FID in (select FID_PARENT from LM_V_DSPCH_PROP_PEND_TBL where {Fids})','LM_V_DSPCH_PROP_PEND_TBL','LM_OW_PROPERTY')", TBConnection)
          .ExecuteNonQuery();

      // The filter text holds a carriage return and line feed, built with chr(13) and chr(10),
      // between "where FID in" and the inner select; only the row for this table and dialog pair
      // is changed.
      new Command(
        "UPDATE TB_GN_INFO_REDIRECT set INFO_FILTER = 'FID in (select FID_BU_BUILDING_INSURANCE from LM_BU_BUILD_BUILD_INSUR where FID in'||chr(13)||''||chr(10)||' (select FID_PARENT from LM_BU_BUILD_INSURANCE_TBL where {Fids}))' where F_TABLE_NAME = 'LM_BU_BUILD_INSURANCE_TBL' and DIALOG_TABLE_NAME = 'LM_BU_BUILDING_INSURANCE'", TBConnection)
            .ExecuteNonQuery();
    }

    #endregion Structure Update Implementations
  }
}
