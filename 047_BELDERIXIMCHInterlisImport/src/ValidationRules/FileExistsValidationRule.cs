/*
 * Checks WPF input as a path to an existing file. Null or empty text passes; any other text that
 * File.Exists does not confirm fails with the FileDoesNotExist resource message.
 */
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

            // Null turns into empty text, so an empty field counts as valid. A path naming a
            // directory fails, because File.Exists looks only for files.
            string valueAsText = (value ?? string.Empty).ToString();
            // File.Exists returns false on a path with invalid characters, so such input
            // gives a failed result.
            if (!string.IsNullOrEmpty(valueAsText) && (!File.Exists(valueAsText)))
            {
                result = new ValidationResult(false, Resources.FileDoesNotExist);
                return result;
            }

            return result;
        }
    }
}
