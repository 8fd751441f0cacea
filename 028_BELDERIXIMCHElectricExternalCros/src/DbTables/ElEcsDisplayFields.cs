namespace BELDERIX.IM.CH.Electric.ExternalCrossSection.DbTables
{
    /// <summary>
    /// Column names of EL_ECS_DISPLAY (the display definitions of external cross sections).
    /// </summary>
    internal static class ElEcsDisplayFields
    {
        internal const string Id = "ID";
        internal const string Name = "NAME";
        internal const string UserCreated = "USER_CREATED";
        internal const string DateCreated = "DATE_CREATED";
    }
}
