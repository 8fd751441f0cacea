namespace BELDERIX.IM.CH.Wastewater
{
    /// <summary>
    /// The names of the link columns that the forms' map picks write.
    /// </summary>
    internal static class ColumnNames
    {
        internal const string FID_FEATURE = "FID_FEATURE";
        internal const string FID_FEATURE_TO = "FID_FEATURE_TO";
        internal const string FID_DISCHARGE = "FID_DISCHARGE";
    }
}
