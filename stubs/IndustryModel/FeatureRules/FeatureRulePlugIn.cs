// Stand-in for the Industry Model's Autodesk.Map.IM.FeatureRules.FeatureRulePlugIn: the base of the
// classes whose methods are feature rules. When a feature of a class with an attached rule is
// written, the host creates the plug-in, gives it the document's connection, asks
// LicenseAvailable() and, when that answers true, calls the rule method (see RuleBaseCollection).
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.FeatureRules
{
    public abstract class FeatureRulePlugIn
    {
        public TBConnection Connection { get; set; }

        public virtual bool LicenseAvailable() => true;

        /// <summary>Tells the user why a rule refused (the stand-in host prints it).</summary>
        protected void ShowMessage(string message) => Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Feature rule: {message}");
    }
}
