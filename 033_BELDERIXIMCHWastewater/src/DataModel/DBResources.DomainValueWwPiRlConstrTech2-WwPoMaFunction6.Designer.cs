namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        /// <summary>
        /// Each property returns the display text for one coded domain value. The lookup key is a
        /// string literal that matches the property name, but the two are not linked, so renaming
        /// one without the other makes the lookup miss.
        /// </summary>
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_2 {
            get {
                // GetString returns null rather than throwing when no entry with this key exists
                // in the requested culture or its fallbacks. Any form field bound to this value
                // has to cope with null.
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        /// A description key is the label key with "Description" appended and no separator. For
        /// example, "domainValueWW_PI_RL_CONSTR_TECH_TBD_2" becomes
        /// "domainValueWW_PI_RL_CONSTR_TECH_TBD_2Description".
        /// </summary>
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_2Description {
            get {
                // Nothing is cached in this property, and each read performs a new lookup with the
                // current resourceCulture. A culture change therefore shows up on the next read
                // without reloading anything.
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key matching is exact and case-sensitive unless the resource manager has IgnoreCase set.
        /// A key typed as "..._tbd_3" would not find this entry.
        /// </summary>
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_3Description {
            get {
                // If resourceCulture is null, the lookup falls back to the calling thread's
                // CurrentUICulture. The same property can then return different text on threads
                // whose UI cultures differ.
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label and description are separate entries, so one can exist in a culture without the
        /// other. A culture lacking only the description falls back to a parent culture for that
        /// entry, while the label still comes from the requested culture.
        /// </summary>
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_4Description {
            get {
                // If no resource set can be found at all, not even the neutral one, GetString
                // throws MissingManifestResourceException instead of returning null.
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each code is identified only by the number at the end of the key. The number is part of
        /// the string, so codes 6 and 60 would have distinct keys with no overlap.
        /// </summary>
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_9Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Members in this group are declared in ordinal name order, not numeric order. Declaration
        /// order has no effect on lookup, so an entry can be added at any position.
        /// </summary>
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Codes 10 to 16 sit between code 1 and its description because, in ordinal order, "TBD_1"
        /// is a prefix of "TBD_10". Also, '0' (0x30) sorts before 'D' (0x44), so "TBD_10" comes
        /// before "TBD_1Description".
        /// </summary>
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_10 {
            get {
                // The lookup is exact, so "..._TBD_10" never resolves to the text for "..._TBD_1",
                // even though one key starts with the other.
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_10Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_11Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_11Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_12Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_13Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_14", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_14Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_14Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_15", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_15Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_15Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_16", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_16Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_16Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the description for code 1. It appears after code 16 only because of the ordinal
        /// sort explained above.
        /// </summary>
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the single-digit codes follow each other directly, each followed by its
        /// description, because no two-digit code in this group starts with 2 to 9.
        /// </summary>
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_MATERIAL_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_MATERIAL_TBD_9Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// These three codes form a separate key group from the construction and material codes
        /// above. Equal trailing numbers across groups refer to different entries.
        /// </summary>
        internal static string domainValueWW_PI_RL_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        /// A change to the text of this description has no effect on the label for code 1, because
        /// the two are read independently.
        /// </summary>
        internal static string domainValueWW_PI_RL_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Codes 1 to 4 are stored as separate label and description entries. Every code in this
        /// group has both accessors, so a form can show a tooltip for each choice.
        /// </summary>
        internal static string domainValueWW_PI_SEEPAGE_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_SEEPAGE_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this entry is missing from a translation, the result falls back to the parent or
        /// neutral culture rather than being empty.
        /// </summary>
        internal static string domainValueWW_PI_SEEPAGE_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_SEEPAGE_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_SEEPAGE_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_SEEPAGE_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_SEEPAGE_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_SEEPAGE_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_SEEPAGE_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_SEEPAGE_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_SEEPAGE_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_SEEPAGE_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_SEEPAGE_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_SEEPAGE_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_SEEPAGE_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_SEEPAGE_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each value of this domain appears as a pair of accessors. Adding a fourth value means
        /// adding both a label entry and a description entry with matching keys.
        /// </summary>
        internal static string domainValueWW_PO_AMPHEXIT_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_AMPHEXIT_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_AMPHEXIT_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_AMPHEXIT_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_AMPHEXIT_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_AMPHEXIT_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_AMPHEXIT_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_AMPHEXIT_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_AMPHEXIT_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_AMPHEXIT_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_AMPHEXIT_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_AMPHEXIT_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This domain has two codes, each with a label and a description.
        /// </summary>
        internal static string domainValueWW_PO_DI_RELEVANCE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_DI_RELEVANCE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_DI_RELEVANCE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_DI_RELEVANCE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_DI_RELEVANCE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_DI_RELEVANCE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_DI_RELEVANCE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_DI_RELEVANCE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The codes in this group follow the same key pattern. Each property reads exactly one
        /// entry and derives nothing from the code number.
        /// </summary>
        internal static string domainValueWW_PO_FI_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FI_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FI_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FI_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FI_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FI_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FI_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FI_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FI_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FI_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FI_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FI_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FI_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FI_TYPE_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        /// The eight codes in this group are numbered 1 to 8. With no code at 10 or above,
        /// declaration order matches numeric order here.
        /// </summary>
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        /// This description key follows the same pattern: the label key with "Description" appended
        /// directly.
        /// </summary>
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_FUNCTION_MELIO_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_FUNCTION_MELIO_TBD_8Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Codes 1 to 3 are ordered numerically with each description directly after its label,
        /// since no code at 10 or above reorders them.
        /// </summary>
        internal static string domainValueWW_PO_INTERVENTION_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_INTERVENTION_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_INTERVENTION_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_INTERVENTION_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_INTERVENTION_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_INTERVENTION_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_INTERVENTION_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_INTERVENTION_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_INTERVENTION_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_INTERVENTION_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_INTERVENTION_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_INTERVENTION_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This group reaches code 24, so the ordinal sort interleaves it. Codes 10 to 19 come
        /// between code 1 and its description, and codes 20 to 24 come between code 2 and its
        /// description.
        /// </summary>
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ordinally, "TBD_10" sorts after "TBD_1" because the shorter prefix comes first. It sorts
        /// before "TBD_1Description" because '0' (0x30) is less than 'D' (0x44).
        /// </summary>
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_10Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_11Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_11Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_12Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_13Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_14", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_14Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_14Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_15", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_15Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_15Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_16", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_16Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_16Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_17", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_17Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_17Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_18 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_18", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_18Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_18Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_19 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_19", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_19Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_19Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the description for code 1. Its place after code 19 follows from the ordinal
        /// comparison shown above.
        /// </summary>
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        /// "TBD_20" sorts after "TBD_2" because it is the longer string with the same prefix. It
        /// sorts before "TBD_2Description" because '0' (0x30) is less than 'D' (0x44), which is why
        /// this entry sits between code 2 and its description.
        /// </summary>
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_20 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_20", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_20Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_20Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_21 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_21", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_21Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_21Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_22 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_22", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_22Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_22Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_23 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_23", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_23Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_23Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_24 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_24", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_24Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_24Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the description for code 2, placed after codes 20 to 24 by the same ordering.
        /// </summary>
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// From code 3 onward no two-digit code shares the leading digit, so each label is followed
        /// directly by its own description.
        /// </summary>
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookup for code 6 works the same way as for the codes above and depends only on this
        /// exact key string.
        /// </summary>
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_6", resourceCulture);
            }
        }
    }
}
