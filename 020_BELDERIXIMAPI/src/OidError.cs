using System.Linq;

/// <summary>
/// Stores informations about failed assignment feature from csv file.
/// </summary>
public struct OidError
{
    /// <summary>
    /// Constructor for object with parameters.
    /// </summary>
    /// <param name="errorMessage">Informs about error in reading.</param>
    /// <param name="featureFid">Identifies feature by it's OID.</param>
    public OidError(string errorMessage, string featureFid)
    {
        // Both properties have private setters, so a value holds exactly what was passed here; a
        // default instance has both as null.
        this.ErrorMessage = errorMessage;
        this.FeatureFid = featureFid;
    }
    /// <summary>
    /// Informs about error in reading.
    /// </summary>
    public string ErrorMessage { get; private set; }

    /// <summary>
    /// Identifies feature by it's OID.
    /// </summary>
    public string FeatureFid { get; private set; }
}
