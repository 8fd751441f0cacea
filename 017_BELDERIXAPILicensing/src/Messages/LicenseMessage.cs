/*
 * Describes one licensing outcome as a numeric code, a severity type, optional extra data and text
 * shown to the user. Constructors set the code and type and derive Summary from the type through
 * GetDefaultSummary. Text returns either a custom string, given at construction or through the
 * setter, or a localized resource looked up by the code. ToString joins the code with that text.
 */
using BELDERIX.API.Licensing.Messages.Enums;
using BELDERIX.API.Licensing.Properties;

namespace BELDERIX.API.Licensing;

public sealed class LicenseMessage
{
    /// <summary>
    /// Once set, by the setter or a custom-text constructor, it stays true, so later reads return
    /// customText even when that is null or empty.
    /// </summary>
    private bool customTextEnabled;
    private string customText;

    public string Summary { get; set; } = string.Empty;

    public string Text
    {
        get
        {
            if (this.customTextEnabled)
            {
                return customText;
            }

            try
            {
                // Without a code and without custom text, Text is empty.
                if (!this.Code.HasValue)
                {
                    return string.Empty;
                }

                // Looks up keys such as "ErrorCode_NORLAVAN42" for code 42; a missing key gives null,
                // and only an exception reaches UnknownError.
                return Resources.ResourceManager.GetString($"ErrorCode_NORLAVAN{this.Code}");
            }
            catch
            { }
            return Resources.UnknownError;
        }
        set
        {
            this.customText = value;
            this.customTextEnabled = true;
        }
    }

    public int? Code { get; set; }

    public LicenseMessageTyp Typ { get; set; }

    public object ErrorData { get; set; }

    /// <summary>
    /// Leaves Code null, Summary empty and Typ at its default value, so Text is empty until a code
    /// or custom text is set.
    /// </summary>
    public LicenseMessage()
    {

    }

    public LicenseMessage(int code, LicenseMessageTyp typ, object errorData = null)
    {
        this.Code = code;
        this.Typ = typ;
        this.ErrorData = errorData;
        this.Summary = GetDefaultSummary(typ);
    }
    public LicenseMessage(int code, string customText, LicenseMessageTyp typ, object errorData = null)
    {
        this.Code = code;
        this.Typ = typ;
        this.customText = customText;
        this.customTextEnabled = true;
        this.ErrorData = errorData;
        this.Summary = GetDefaultSummary(typ);
    }
    public LicenseMessage(LicenseMessageCode licenseMessage, LicenseMessageTyp typ, object errorData = null)
    {
        this.Code = (int)licenseMessage;
        this.Typ = typ;
        this.ErrorData = errorData;
        this.Summary = GetDefaultSummary(typ);
    }

    public LicenseMessage(LicenseMessageCode licenseMessage, string customText, LicenseMessageTyp typ, object errorData = null)
    {
        this.Code = (int)licenseMessage;
        this.Typ = typ;
        this.customText = customText;
        this.customTextEnabled = true;
        this.ErrorData = errorData;
        this.Summary = GetDefaultSummary(typ);
    }

    /// <summary>
    /// Types other than the four listed get an empty summary.
    /// </summary>
    private string GetDefaultSummary(LicenseMessageTyp typ)
    {
        switch (typ)
        {
            case LicenseMessageTyp.Success:
                return Resources.SummaryActivationSuccess;
            case LicenseMessageTyp.Info:
                return Resources.SummaryActivationInformation;
            case LicenseMessageTyp.Warning:
                return Resources.SummaryActivationWarning;
            case LicenseMessageTyp.Error:
                return Resources.SummaryActivationError;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// With no code this gives "NORLAVAN: " followed by the text.
    /// </summary>
    public override string ToString()
    {
        // For code 42 this gives "NORLAVAN42: " followed by the text.
        return $"NORLAVAN{this.Code}: {this.Text}";
    }
}
