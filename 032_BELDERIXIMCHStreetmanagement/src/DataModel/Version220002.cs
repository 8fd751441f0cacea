using System;
using System.Linq;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.Doc.Core;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
  /// <summary>
  /// Sets the document for the following version: 22.0.2
  /// In 22.0.0 wurde der Workflow (NC_SMSectionCreate) für die Abschnittserstellung verbessert.
  /// dadurch ist die GB_Insert_OID_BI Regel nötig, die auf fast allen SM_RC Tabellen liegen muss.
  /// Durch Tests hat sich herausgestellt, dass es wichtig ist die Regel zuerst zu entfernen und dann neu hinzufügen. Hier für Versionen vor 20.
  /// </summary>
  internal static class Version220002
  {
    /// <summary>
    /// Sets the document version.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="System.ArgumentNullException">updateHelper</exception>
    internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
      // Old rules are removed here; putting the current rule back is left to a later step, as
      // remove-then-add is the required order.
      RemoveOIDRulesBeforeInsert(updateHelper);
    }

    internal static void RemoveOIDRulesBeforeInsert(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      foreach (var featureClass in updateHelper.TBConnection.FeatureClasses)
      {
        // ToList takes a copy because rules are removed inside the loop.
        foreach (var rule in featureClass.RuleBases.ToList())
        {
          // Only rule definitions with major version below 20 are removed; newer copies of the
          // same rule are kept.
          if (rule.RuleDef.Name.Equals("GB_Insert_OID_BI") && rule.RuleDef.Version.Major < 20)
            rule.Remove();
        }
      }
    }
  }
}
