// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.ValidationException: a value of the XML
// data model was refused.
namespace Autodesk.Map.IM.Update.Xml
{
    public class ValidationException : System.Exception
    {
        public ValidationException(ValidationResult validationResult)
            : base(validationResult.Message)
        {
            ValidationResult = validationResult;
        }

        public ValidationResult ValidationResult { get; }
    }
}
