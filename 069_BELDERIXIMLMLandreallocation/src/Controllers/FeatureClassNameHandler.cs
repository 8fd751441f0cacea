namespace BELDERIX.IM.LM.Landreallocation.Controllers
{
    using System.Collections.Generic;

    /// <summary>
    /// Maps each state type to the name of its real estate feature classes; the arrays are indexed
    /// by the integer value of OwStateTypes.
    /// </summary>
    internal sealed class FeatureClassNameHandler
    {
        private const string ILI_OW_CLASS = "GRUNDSTUECK";
        private const string ILI_OW_LABEL = "GRUNDSTUECK_TBL";
        private const string ILI_RE_CLASS = "LIEGENSCHAFT";
        private const string ILI_RE_LINE = "LIEGENSCHAFT_GEOMETRIE";
        private const string RATING_CLASS = "GM_RA_RATING_A";

        private const string NEW_RE_CLASS = "GM_REAL_ESTATE";
        private const string NEW_RE_LINE = "GM_REAL_ESTATE_L";
        private const string NEW_RE_LABEL = "GM_REAL_ESTATE_TBL";
        private const string NEW_RE_TCEN = "GM_REAL_ESTATE_TCEN";
        private const string NEW_RE_TSUR = "GM_REAL_ESTATE_TSUR";
        private const string NEW_IS_RATING = "GM_IS_ESTATE_RATING";

        private const string PLAN_RE_CLASS = "GM_REAL_ESTATE_PLAN";
        private const string PLAN_RE_LINE = "GM_REAL_ESTATE_PLAN_L";
        private const string PLAN_RE_LABEL = "GM_REAL_ESTATE_PLAN_TBL";
        private const string PLAN_RE_TCEN = "GM_REAL_ESTATE_PLAN_TCEN";
        private const string PLAN_RE_TSUR = "GM_REAL_ESTATE_PLAN_TSUR";
        private const string PLAN_IS_RATING = "GM_IS_RE_PLAN_RATING";

        private const string OLD_RE_CLASS = "GM_REAL_ESTATE_OLD";
        private const string OLD_RE_LINE = "GM_REAL_ESTATE_OLD_L";
        private const string OLD_RE_LABEL = "GM_REAL_ESTATE_OLD_TBL";
        private const string OLD_RE_TCEN = "GM_REAL_ESTATE_OLD_TCEN";
        private const string OLD_RE_TSUR = "GM_REAL_ESTATE_OLD_TSUR";
        private const string OLD_IS_RATING = "GM_IS_RE_OLD_RATING";

        /// <summary>
        /// The arrays have exactly three slots, so OwStateTypes values must cast to 0, 1 and 2; any
        /// other value fails at construction.
        /// </summary>
        private string[] arrayReFeatureClasses = new string[3];
        private string[] arrayReLineClasses = new string[3];
        private string[] arrayReLabelClasses = new string[3];
        private string[] arrayReTsurClasses = new string[3];
        private string[] arrayReTcenClasses = new string[3];
        private string[] arrayIsEstateRatingClasses = new string[3];

        internal FeatureClassNameHandler()
        {
            // All arrays are filled once here, so the getters never see an empty slot for the
            // three known states.
            CollectAllArrays();
        }

        /// <summary>
        /// collect all class names into arrays
        /// </summary>
        private void CollectAllArrays()
        {
            CollectReFeatureClasses();
            CollectReLineClasses();
            CollectReLabelClasses();
            CollectReTsurClasses();
            CollectReTcenClasses();
            CollectIsEstateRatingClasses();
        }

        /// <summary>
        /// collect all class names for real estates into an array
        /// </summary>
        private void CollectReFeatureClasses()
        {
            // The slot is chosen by the enum value cast to int, not by the order of these lines.
            this.arrayReFeatureClasses[(int)OwStateTypes.NewState] = NEW_RE_CLASS;
            this.arrayReFeatureClasses[(int)OwStateTypes.PlanState] = PLAN_RE_CLASS;
            this.arrayReFeatureClasses[(int)OwStateTypes.OldState] = OLD_RE_CLASS;
        }

        /// <summary>
        /// collect all line class names for real estates into an array
        /// </summary>
        private void CollectReLineClasses()
        {
            this.arrayReLineClasses[(int)OwStateTypes.NewState] = NEW_RE_LINE;
            this.arrayReLineClasses[(int)OwStateTypes.PlanState] = PLAN_RE_LINE;
            this.arrayReLineClasses[(int)OwStateTypes.OldState] = OLD_RE_LINE;
        }

        /// <summary>
        /// collect all label class names for real estates into an array
        /// </summary>
        private void CollectReLabelClasses()
        {
            this.arrayReLabelClasses[(int)OwStateTypes.NewState] = NEW_RE_LABEL;
            this.arrayReLabelClasses[(int)OwStateTypes.PlanState] = PLAN_RE_LABEL;
            this.arrayReLabelClasses[(int)OwStateTypes.OldState] = OLD_RE_LABEL;
        }
        /// <summary>
        /// collect all tsur class names for real estates into an array
        /// </summary>
        private void CollectReTsurClasses()
        {
            this.arrayReTsurClasses[(int)OwStateTypes.NewState] = NEW_RE_TSUR;
            this.arrayReTsurClasses[(int)OwStateTypes.PlanState] = PLAN_RE_TSUR;
            this.arrayReTsurClasses[(int)OwStateTypes.OldState] = OLD_RE_TSUR;
        }
        /// <summary>
        /// collect all tcen class names for real estates into an array
        /// </summary>
        private void CollectReTcenClasses()
        {
            this.arrayReTcenClasses[(int)OwStateTypes.NewState] = NEW_RE_TCEN;
            this.arrayReTcenClasses[(int)OwStateTypes.PlanState] = PLAN_RE_TCEN;
            this.arrayReTcenClasses[(int)OwStateTypes.OldState] = OLD_RE_TCEN;
        }

        /// <summary>
        /// collect all rating class names for izs estates into an array
        /// </summary>
        private void CollectIsEstateRatingClasses()
        {
            this.arrayIsEstateRatingClasses[(int)OwStateTypes.NewState] = NEW_IS_RATING;
            this.arrayIsEstateRatingClasses[(int)OwStateTypes.PlanState] = PLAN_IS_RATING;
            this.arrayIsEstateRatingClasses[(int)OwStateTypes.OldState] = OLD_IS_RATING;
        }

        /// <summary>
        /// gets a collection of allowed class names for state types
        /// </summary>
        /// <returns>the collection of allowed class names</returns>
        internal Dictionary<string, OwStateTypes> GetAllowdFeatureClasses()
        {
            // A new dictionary is returned on each call, so callers can change it without
            // affecting other callers.
            return new Dictionary<string, OwStateTypes>()
            {
                {NEW_RE_CLASS, OwStateTypes.NewState},
                {PLAN_RE_CLASS, OwStateTypes.PlanState},
                {OLD_RE_CLASS, OwStateTypes.OldState}
            };
        }

        /// <summary>
        /// gets a collection of allowed label class names for state types
        /// </summary>
        /// <returns>the collection of allowed label class names</returns>
        internal Dictionary<string, OwStateTypes> GetAllowdLabelFeatureClasses()
        {
            return new Dictionary<string, OwStateTypes>()
            {
                {NEW_RE_LABEL, OwStateTypes.NewState},
                {PLAN_RE_LABEL, OwStateTypes.PlanState},
                {OLD_RE_LABEL, OwStateTypes.OldState}
            };
        }
        /// <summary>
        /// gets a name of the featureclas from the given typ
        /// </summary>
        /// <param name="owStateType">the state type</param>
        /// <returns>the name of the featureclass for the typ</returns>
        internal string GetReClassName(OwStateTypes owStateType)
        {
            // A state value outside the array range is caught and turned into an empty string
            // instead of an exception.
            try
            {
                return this.arrayReFeatureClasses[(int)owStateType];
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// gets a name of the line featureclas from the given typ
        /// </summary>
        /// <param name="owStateType">the state type</param>
        /// <returns>the name of the line featureclass for the typ</returns>
        internal string GetReLineClassName(OwStateTypes owStateType)
        {
            try
            {
                return this.arrayReLineClasses[(int)owStateType];
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// gets a name of the label featureclas from the given typ
        /// </summary>
        /// <param name="owStateType">the state type</param>
        /// <returns>the name of the label featureclass for the typ</returns>
        internal string GetReLabelClassName(OwStateTypes owStateType)
        {
            try
            {
                return this.arrayReLabelClasses[(int)owStateType];
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// gets a name of the tsur featureclas from the given typ
        /// </summary>
        /// <param name="owStateType">the state type</param>
        /// <returns>the name of the tsur featureclass for the typ</returns>
        internal string GetReTsurClassName(OwStateTypes owStateType)
        {
            try
            {
                return this.arrayReTsurClasses[(int)owStateType];
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// gets a name of the tcen featureclas from the given typ
        /// </summary>
        /// <param name="owStateType">the state type</param>
        /// <returns>the name of the tcen featureclass for the typ</returns>
        internal string GetReTcenClassName(OwStateTypes owStateType)
        {
            try
            {
                return this.arrayReTcenClasses[(int)owStateType];
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// gets a name of the izs estate rating featureclas from the given typ
        /// </summary>
        /// <param name="owStateType">the state type</param>
        /// <returns>the name of the izs estate rating featureclass for the typ</returns>
        internal string GetIsEstateRatingClassName(OwStateTypes owStateType)
        {
            try
            {
                return this.arrayIsEstateRatingClasses[(int)owStateType];
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// gets the name of the rating feature class
        /// </summary>
        /// <returns>the name of the rating feature class</returns>
        internal string GetRatingClassName()
        {
            return RATING_CLASS;
        }

        /// <summary>
        /// gets the name of the ili ow feature class
        /// </summary>
        /// <returns>the name of the ili ow feature class</returns>
        internal string GetIliOwClassName()
        {
            return ILI_OW_CLASS;
        }

        /// <summary>
        /// gets the name of the ili ow label feature class
        /// </summary>
        /// <returns>the name of the ili ow label feature class</returns>
        internal string GetIliOwLabelClassName()
        {
            return ILI_OW_LABEL;
        }

        /// <summary>
        /// gets the name of the ili re feature class
        /// </summary>
        /// <returns>the name of the ili re feature class</returns>
        internal string GetIliReClassName()
        {
            return ILI_RE_CLASS;
        }

        /// <summary>
        /// gets the name of the ili re line feature class
        /// </summary>
        /// <returns>the name of the ili re line feature class</returns>
        internal string GetIliReLineClassName()
        {
            return ILI_RE_LINE;
        }       
    }
}
