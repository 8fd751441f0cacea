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

        /// <summary>The rules the plug-in defines in code (beside those its methods' attributes define).</summary>
        public virtual FeatureRuleDef[] GetRules() => new FeatureRuleDef[0];

        /// <summary>Tells the user why a rule refused (the stand-in host prints it).</summary>
        protected void ShowMessage(string message) => Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Feature rule: {message}");

        /// <summary>Shows the message to the user (the stand-in host prints it with its level).</summary>
        public void ShowMessage(string message, Logging.LogLevel level) =>
            Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Message ({level}): {message}");
    }
}
