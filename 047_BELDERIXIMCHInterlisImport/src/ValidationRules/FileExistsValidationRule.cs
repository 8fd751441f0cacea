namespace BELDERIX.IM.CH.InterlisImport.ValidationRules
{
    using System.Dynamic;
    using System.Globalization;
    using System.IO;
    using System.Windows.Controls;
    using BELDERIX.IM.CH.InterlisImport.Properties;

    public class FileExistsValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, null);

            // null and empty input pass. Only a text that names a missing file fails.
            string valueAsText = (value ?? string.Empty).ToString();
            // FileInfo throws on a path with invalid characters, so such input raises an exception
            // instead of a failed result.
            if (!string.IsNullOrEmpty(valueAsText) && (!new FileInfo(valueAsText).Exists))
            {
                result = new ValidationResult(false, Resources.FileDoesNotExist);
                return result;
            }

            return result;
        }
    }
}
