using System;
using System.Globalization;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
  /// <summary>
  /// StringFormatValidator Class
  /// </summary>
  public sealed class StringFormatValidator
  {
    /// <summary>
    /// Validates an i-format provider string
    /// </summary>
    /// <param name="toFormatValue"></param>
    /// <param name="toValidateFormat"></param>
    /// <param name="defaultFormat"></param>
    /// <param name="formatProvider"></param>
    /// <returns></returns>
    public static StringFormatValidatorResult Validate(IFormattable toFormatValue, string toValidateFormat, string defaultFormat, IFormatProvider formatProvider = null)
    {
      // Without a provider, the invariant culture is used so that results do not depend on the
      // user's locale.
      formatProvider = formatProvider ?? CultureInfo.InvariantCulture;

      var formatResult = string.Empty;
      var exceptionString = string.Empty;

      bool isValidFormat;

      // Whether the format is valid is judged only by whether ToString throws for this particular
      // value.
      try
      {
        formatResult = toFormatValue.ToString(toValidateFormat, formatProvider);
        isValidFormat = true;
      }
      catch (Exception ex)
      {
        // On failure the full exception text is kept, and FormatResult stays empty.
        exceptionString = ex.ToString();
        isValidFormat = false;
      }

      return new StringFormatValidatorResult(isValidFormat, toValidateFormat, defaultFormat, toFormatValue, formatResult, exceptionString);
    }
  }

  /// <summary>
  /// TString format validator result class
  /// </summary>
  public sealed class StringFormatValidatorResult
  {
    /// <summary>
    /// Format is defintively valid
    /// </summary>
    public bool IsValidFormat { get; private set; }
    /// <summary>
    /// Validated format string
    /// </summary>
    public string ValidatedFormat { get; private set; }
    /// <summary>
    /// Default format
    /// </summary>
    public string DefaultFormat { get; private set; }
    /// <summary>
    /// Apply object
    /// </summary>
    public IFormattable FormatValue { get; set; }
    /// <summary>
    ///  Adapted result. Should be constructed by i-format provider
    /// </summary>
    public string FormatResult { get; set; }
    /// <summary>
    /// Catched exceptions or empty string
    /// </summary>
    public string Exception { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="isValidFormat"></param>
    /// <param name="validatedFormat"></param>
    /// <param name="defaultFormat"></param>
    /// <param name="formatValue"></param>
    /// <param name="formatResult"></param>
    /// <param name="exception"></param>
    public StringFormatValidatorResult(bool isValidFormat, string validatedFormat, string defaultFormat, IFormattable formatValue, string formatResult, string exception)
    {
      IsValidFormat = isValidFormat;
      ValidatedFormat = validatedFormat;
      DefaultFormat = defaultFormat;
      FormatValue = formatValue;
      FormatResult = formatResult;
      Exception = exception;
    }

    /// <summary>
    /// Gets a valid format depends on IsValidFormat set
    /// </summary>
    /// <returns></returns>
    public string GetValidFormat()
    {
      // Falls back to the default format whenever validation failed.
      if (!IsValidFormat)
        return DefaultFormat;
      return ValidatedFormat;
    }
  }
}
