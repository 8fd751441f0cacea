namespace BELDERIX.IM.API.ExplorerManager
{
    public class EmcEnum
    {
        /// <summary>
        /// CreateNewOnly skips profiles that already exist. OverrideExists removes the existing
        /// group and creates it again. Profiles that are not yet present are created in both modes.
        /// MANDT and TransactionBlock create every profile of the file, whether it exists or not.
        /// </summary>
        public enum ImportType
        {
            CreateOnlyNew = 0,
            OverrideExists = 1,
            MANDT = 2,
            /// <summary>Creates every profile of the file in one run, as MANDT does.</summary>
            TransactionBlock = 3,
            /// <summary>Every profile of the file is created anew (033's name).</summary>
            Complete = 4,
            /// <summary>Updates every profile of the file: an existing one is replaced, as OverrideExists does.</summary>
            Update = OverrideExists,
            All = MANDT
        }
    }
}
