// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.Validation.ValidationFactory: checks a table
// or column name against the database's naming rules (Oracle identifiers: a letter first, then letters,
// digits and '_', at most 30 characters); each broken rule comes with the name that would pass.
using System.Text.RegularExpressions;
using Autodesk.Map.IM.Update.Xml;

namespace Autodesk.Map.IM.Tools.Validation
{
    public class ValidationFactory
    {
        public static ValidationFactory Instance { get; } = new ValidationFactory();

        /// <summary>Adds each broken rule to <paramref name="exceptions"/> (made when null).</summary>
        public void Validate(string name, ValidationTarget target, ref ValidationExceptions exceptions)
        {
            if (exceptions == null)
                exceptions = new ValidationExceptions();
            if (string.IsNullOrEmpty(name))
            {
                exceptions.Exceptions.Add(new ValidationException(new ValidationResult("The " + target + " name is empty.", null)));
                return;
            }
            if (!Regex.IsMatch(name, "^[A-Za-z][A-Za-z0-9_]*$"))
            {
                string fixedName = Regex.Replace(name, "[^A-Za-z0-9_]", "_");
                if (!char.IsLetter(fixedName[0]))
                    fixedName = "X" + fixedName;
                exceptions.Exceptions.Add(new ValidationException(new ValidationResult("The " + target + " name must start with a letter and hold only letters, digits and '_'.", fixedName)));
            }
            if (name.Length > 30)
                exceptions.Exceptions.Add(new ValidationException(new ValidationResult("The " + target + " name is longer than 30 characters.", name.Substring(0, 30))));
        }
    }
}
