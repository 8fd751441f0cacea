namespace BELDERIX.IM.API.Interlis2OID
{
    /// <summary>
    /// The kinds of object identifier a value can be checked as.
    /// </summary>
    public enum OidType
    {
        /// <summary>No OID type is set in the settings.</summary>
        None,
        /// <summary>The same as None (the modules' name).</summary>
        NONE = None,
        STANDARDOID,
        I32OID,
        UUIDOID
    }

    /// <summary>
    /// Outcomes of checking an identifier prefix; isOK means it passed.
    /// </summary>
    public enum TypeCheckPrefix
    {
        ToShort,
        ToLong,
        NoneCH,
        NonePrefix,
        isOK
    }

}
