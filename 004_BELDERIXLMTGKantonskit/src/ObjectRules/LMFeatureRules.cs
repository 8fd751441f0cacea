using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using BELDERIX.LM.TG.Kantonskit.Properties;

namespace BELDERIX.LM.TG.ObjectRules
{
  /// <summary>
  /// Feature rules of the kit
  /// </summary>
  public class LMFeatureRules : FeatureRulePlugIn
  {
    /// <summary>
    /// the rules of the kit
    /// </summary>
    internal enum LmTgRuleName
    {
      LMTG_WarningDeletePerimeter_AD,
    }

    /// <summary>
    /// warns that a mutation perimeter was deleted
    /// </summary>
    [AfterDeleteFeatureRuleDef(195, nameof(LmTgRuleName.LMTG_WarningDeletePerimeter_AD), nameof(Resources.FRule_WarningDeletePerimeter_Message), "22.00.03")]
    public void LMTG_WarningDeletePerimeter_AD(FidEventArgs[] eventArgs, params string[] parameters)
    {
      this.ShowMessage(Resources.FRule_WarningDeletePerimeter_Message, Autodesk.Map.IM.Logging.LogLevel.Info);
    }
  }
}
