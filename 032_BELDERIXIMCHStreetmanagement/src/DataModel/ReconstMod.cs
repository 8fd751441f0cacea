namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
    /// <summary>
    /// Used for transportation of the data for the information dialog of RC_RECONSTRUCTION_MOD.
    /// </summary>
    internal class ReconstMod
    {
        /// <summary>
        /// Default constructor, used for Autodesk procedures.
        /// </summary>
        public ReconstMod()
        {
        }

        /// <summary>
        /// Fills the fields shown by the reconstruction-modification information dialog.
        /// </summary>
        public ReconstMod(long rcType, long rcReconstType, long rcCoverType, string modelName, long rcUnitType)
        {
            ID_RC_TYPE = rcType;
            ID_RC_RECONST_TYPE = rcReconstType;
            ID_RC_COVER_TYPE = rcCoverType;
            MODEL_NAME = modelName;
            ID_RC_UNIT_TYPE = rcUnitType;
        }

        /// <summary>
        /// Property names match the column names, so the values bind by name.
        /// </summary>
        internal long ID_RC_TYPE { get; set; }
        internal long ID_RC_RECONST_TYPE { get; set; }
        internal long ID_RC_COVER_TYPE { get; set; }
        internal string MODEL_NAME { get; set; }
        internal long ID_RC_UNIT_TYPE { get; set; }
    }
}
