// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.ValidationResult: why a value of the XML
// data model was refused, and the value that would be taken instead (null: none).
namespace Autodesk.Map.IM.Update.Xml
{
    public class ValidationResult
    {
        public ValidationResult(string message, string fixedValue)
        {
            Message = message;
            FixedValue = fixedValue;
        }

        public string Message { get; }

        public string FixedValue { get; }

        /// <summary>Gives the value to take instead of <paramref name="value"/>; false when there is none.</summary>
        public bool TryFixError(string value, out string fixedValue)
        {
            fixedValue = FixedValue;
            return FixedValue != null && FixedValue != value;
        }
    }
}
