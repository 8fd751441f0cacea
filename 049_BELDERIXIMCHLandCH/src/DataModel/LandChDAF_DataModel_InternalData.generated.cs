/*
 * Exposes named text entries from a resource store as read-only static string properties of the
 * partial class DBResources, one property per entry. Every getter passes its own property name,
 * spelled identically, as the key to ResourceManager.GetString along with resourceCulture. Nothing
 * is cached, so each read runs a new lookup and uses whatever resourceCulture holds at that
 * moment. The keys form fc-prefixed groups and intersection-prefixed groups. Most intersection
 * stems come as sets of four keys built from one stem.
 */
namespace BELDERIX.IM.CH.LandCH.DataModel
{
    internal partial class DBResources {
        
        /// <summary>
        /// Reads the entry stored under the key fcLM_PL_PLAN_GEOMETRY. The key literal matches the
        /// property name character for character, and that match is what ties each property here to
        /// its entry. Renaming only the property leaves it reading the old key. Renaming only the
        /// stored entry leaves this getter looking up a key that no longer exists.
        /// </summary>
        internal static string fcLM_PL_PLAN_GEOMETRY {
            get {
                // The lookup runs on every get and no field holds its result. Two reads separated
                // by a change to resourceCulture can therefore return text for different cultures.
                return ResourceManager.GetString("fcLM_PL_PLAN_GEOMETRY", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a separate entry from fcLM_PL_PLAN_GEOMETRY, because the _L suffix is part of
        /// the key text rather than a parameter. The two properties resolve independently, and
        /// either entry can exist in the store without the other.
        /// </summary>
        internal static string fcLM_PL_PLAN_GEOMETRY_L {
            get {
                return ResourceManager.GetString("fcLM_PL_PLAN_GEOMETRY_L", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _TBL suffix likewise forms a distinct key. fcLM_PL_PLAN_TBL shares only the prefix
        /// fcLM_PL_ with the two geometry entries above and is looked up on its own.
        /// </summary>
        internal static string fcLM_PL_PLAN_TBL {
            get {
                return ResourceManager.GetString("fcLM_PL_PLAN_TBL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins the fcLM_PO_ group of two keys. Like every property in this class, it is static
        /// and get-only, so callers read DBResources.fcLM_PO_FOREST_LIMIT without an instance and
        /// cannot assign to it.
        /// </summary>
        internal static string fcLM_PO_FOREST_LIMIT {
            get {
                return ResourceManager.GetString("fcLM_PO_FOREST_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key text is fcLM_PO_FOREST_LIMIT_PROJ. Resource lookup matches whole names, so this
        /// getter never falls back to the fcLM_PO_FOREST_LIMIT entry even though that key is a
        /// prefix of this one.
        /// </summary>
        internal static string fcLM_PO_FOREST_LIMIT_PROJ {
            get {
                return ResourceManager.GetString("fcLM_PO_FOREST_LIMIT_PROJ", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins the fcLM_SE_ group, whose eight keys run through fcLM_SE_SURFACE_ELEMENT_L. Each
        /// key is read through the same one-line getter as every other property in the class.
        /// </summary>
        internal static string fcLM_SE_LINE_ELEMENT {
            get {
                return ResourceManager.GetString("fcLM_SE_LINE_ELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_SE_POINT_ELEMENT is found by exact key. The fcLM_SO_POINT_ELEMENT and
        /// fcLM_V_DSP_SO_POINT_ELEMENT keys further down share the POINT_ELEMENT ending but are
        /// separate entries with their own getters.
        /// </summary>
        internal static string fcLM_SE_POINT_ELEMENT {
            get {
                return ResourceManager.GetString("fcLM_SE_POINT_ELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_SE_SERVITUDE and fcLM_SE_SERVITUDE_TBL follow the base/_TBL pairing seen in the
        /// fcLM_PL_ group: two keys and two independent lookups.
        /// </summary>
        internal static string fcLM_SE_SERVITUDE {
            get {
                return ResourceManager.GetString("fcLM_SE_SERVITUDE", resourceCulture);
            }
        }
        
        internal static string fcLM_SE_SERVITUDE_TBL {
            get {
                return ResourceManager.GetString("fcLM_SE_SERVITUDE_TBL", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_SE_SINGLE_POINT and its _TBL partner have counterparts under fcLM_SO_ with the same
        /// endings. Changing SE to SO in either literal moves the property onto a different entry,
        /// and no error is raised when that happens.
        /// </summary>
        internal static string fcLM_SE_SINGLE_POINT {
            get {
                return ResourceManager.GetString("fcLM_SE_SINGLE_POINT", resourceCulture);
            }
        }
        
        internal static string fcLM_SE_SINGLE_POINT_TBL {
            get {
                return ResourceManager.GetString("fcLM_SE_SINGLE_POINT_TBL", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_SE_SURFACE_ELEMENT and fcLM_SE_SURFACE_ELEMENT_L form a base/_L pair. Each getter
        /// carries its own literal, so editing one key leaves the other untouched.
        /// </summary>
        internal static string fcLM_SE_SURFACE_ELEMENT {
            get {
                return ResourceManager.GetString("fcLM_SE_SURFACE_ELEMENT", resourceCulture);
            }
        }
        
        internal static string fcLM_SE_SURFACE_ELEMENT_L {
            get {
                return ResourceManager.GetString("fcLM_SE_SURFACE_ELEMENT_L", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins the fcLM_SO_ group of 15 keys, which ends at fcLM_SO_SYMBOL. Several stems in it
        /// appear both bare and with _TBL, and some also appear with _L.
        /// </summary>
        internal static string fcLM_SO_CODE {
            get {
                return ResourceManager.GetString("fcLM_SO_CODE", resourceCulture);
            }
        }
        
        internal static string fcLM_SO_LINE_ELEMENT {
            get {
                return ResourceManager.GetString("fcLM_SO_LINE_ELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_SO_OBJECT_NAME and fcLM_SO_OBJECT_NAME_TBL form another base/_TBL pair. A caller
        /// that builds the table key by appending _TBL to the base key gets the text in this pair's
        /// second literal.
        /// </summary>
        internal static string fcLM_SO_OBJECT_NAME {
            get {
                return ResourceManager.GetString("fcLM_SO_OBJECT_NAME", resourceCulture);
            }
        }
        
        internal static string fcLM_SO_OBJECT_NAME_TBL {
            get {
                return ResourceManager.GetString("fcLM_SO_OBJECT_NAME_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_SO_OBJECT_NUMBER {
            get {
                return ResourceManager.GetString("fcLM_SO_OBJECT_NUMBER", resourceCulture);
            }
        }
        
        internal static string fcLM_SO_OBJECT_NUMBER_TBL {
            get {
                return ResourceManager.GetString("fcLM_SO_OBJECT_NUMBER_TBL", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_SO_OBJECT_NUMBER_TBL_L carries both suffixes. It is a third independent key beside
        /// fcLM_SO_OBJECT_NUMBER and fcLM_SO_OBJECT_NUMBER_TBL, not a combination of their values.
        /// </summary>
        internal static string fcLM_SO_OBJECT_NUMBER_TBL_L {
            get {
                return ResourceManager.GetString("fcLM_SO_OBJECT_NUMBER_TBL_L", resourceCulture);
            }
        }
        
        internal static string fcLM_SO_POINT_ELEMENT {
            get {
                return ResourceManager.GetString("fcLM_SO_POINT_ELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_SO_SINGLE_OBJECT and its _TBL partner are two more independent keys. Because
        /// lookups go by key string alone, the position of a property within the class has no
        /// effect on what it returns.
        /// </summary>
        internal static string fcLM_SO_SINGLE_OBJECT {
            get {
                return ResourceManager.GetString("fcLM_SO_SINGLE_OBJECT", resourceCulture);
            }
        }
        
        internal static string fcLM_SO_SINGLE_OBJECT_TBL {
            get {
                return ResourceManager.GetString("fcLM_SO_SINGLE_OBJECT_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_SO_SINGLE_POINT {
            get {
                return ResourceManager.GetString("fcLM_SO_SINGLE_POINT", resourceCulture);
            }
        }
        
        internal static string fcLM_SO_SINGLE_POINT_TBL {
            get {
                return ResourceManager.GetString("fcLM_SO_SINGLE_POINT_TBL", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_SO_SURFACE_ELEMENT and its _L variant mirror the fcLM_SE_ surface pair, with SO in
        /// place of SE in both literals.
        /// </summary>
        internal static string fcLM_SO_SURFACE_ELEMENT {
            get {
                return ResourceManager.GetString("fcLM_SO_SURFACE_ELEMENT", resourceCulture);
            }
        }
        
        internal static string fcLM_SO_SURFACE_ELEMENT_L {
            get {
                return ResourceManager.GetString("fcLM_SO_SURFACE_ELEMENT_L", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_SO_SYMBOL closes the fcLM_SO_ group that began at fcLM_SO_CODE.
        /// </summary>
        internal static string fcLM_SO_SYMBOL {
            get {
                return ResourceManager.GetString("fcLM_SO_SYMBOL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The fcLM_TD_ group has three keys: the base key, an _L variant and a _TBL variant. Each
        /// key is resolved on its own.
        /// </summary>
        internal static string fcLM_TD_TOLERANCEDEGREE {
            get {
                return ResourceManager.GetString("fcLM_TD_TOLERANCEDEGREE", resourceCulture);
            }
        }
        
        internal static string fcLM_TD_TOLERANCEDEGREE_L {
            get {
                return ResourceManager.GetString("fcLM_TD_TOLERANCEDEGREE_L", resourceCulture);
            }
        }
        
        internal static string fcLM_TD_TOLERANCEDEGREE_TBL {
            get {
                return ResourceManager.GetString("fcLM_TD_TOLERANCEDEGREE_TBL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins the fcLM_V_DSP_ group, the largest in the class, with 39 keys running through
        /// fcLM_V_DSP_SO_SURFACE_ELE_L. Its keys split into bare and _TBL forms with a few _L
        /// forms.
        /// </summary>
        internal static string fcLM_V_DSP_ACP_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_ACP_TBL", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_V_DSP_BOUNDARYP_TBL is read exactly as written. The trailing P belongs to the key
        /// text, so the literal must keep it for the lookup to hit this entry.
        /// </summary>
        internal static string fcLM_V_DSP_BOUNDARYP_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_BOUNDARYP_TBL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits are part of the key text and must be copied exactly.
        /// fcLM_V_DSP_GEOBAU_01219_TBL and fcLM_V_DSP_GEOBAU_01229_TBL differ in one digit, so a
        /// typo in either literal silently points the property at a different entry or at none.
        /// </summary>
        internal static string fcLM_V_DSP_GEOBAU_01219_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01219_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01229_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01229_TBL", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the GEOBAU keys run in ascending digit order. That order is only how the class
        /// is laid out, since each getter finds its entry by key string alone.
        /// </summary>
        internal static string fcLM_V_DSP_GEOBAU_01311 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01311", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01312 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01312", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01313 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01313", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01314 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01314", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01315 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01315", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01316 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01316", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01321 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01321", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01322 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01322", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_V_DSP_GEOBAU_01329_TBL is the only _TBL key among the GEOBAU entries from 01311
        /// through 01811. A caller that appends _TBL to other keys in that range gets text that
        /// matches no property here.
        /// </summary>
        internal static string fcLM_V_DSP_GEOBAU_01329_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01329_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01332 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01332", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01333 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01333", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01343 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01343", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01351 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01351", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01352 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01352", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01361 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01361", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01362 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01362", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01363 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01363", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_GEOBAU_01365 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01365", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_V_DSP_GEOBAU_01811 ends the numbered GEOBAU keys. Every GEOBAU key in this class
        /// keeps the five-digit form with its leading zero, which must stay in the literal.
        /// </summary>
        internal static string fcLM_V_DSP_GEOBAU_01811 {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_GEOBAU_01811", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins the LC_ subset of fcLM_V_DSP_ keys. Four of its six keys end in _TBL, while
        /// fcLM_V_DSP_LC_SURFACE and fcLM_V_DSP_LC_SURFACE_L form a base/_L pair.
        /// </summary>
        internal static string fcLM_V_DSP_LC_HOUSE_ENT_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_LC_HOUSE_ENT_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_LC_HOUSE_INS_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_LC_HOUSE_INS_TBL", resourceCulture);
            }
        }
        
        /// <summary>
        /// HOUSENAME is written without an underscore, while HOUSE_ENT and HOUSE_INS have one. Each
        /// literal keeps its own form, so key text cannot be assembled from HOUSE plus a suffix in
        /// one uniform way.
        /// </summary>
        internal static string fcLM_V_DSP_LC_HOUSENAME_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_LC_HOUSENAME_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_LC_OBJ_NAME_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_LC_OBJ_NAME_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_LC_SURFACE {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_LC_SURFACE", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_LC_SURFACE_L {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_LC_SURFACE_L", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_V_DSP_PCP_TBL and fcLM_V_DSP_PROPERTY_TBL carry neither the LC_ nor the SO_ infix.
        /// They sit directly under fcLM_V_DSP_ between those two subsets.
        /// </summary>
        internal static string fcLM_V_DSP_PCP_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_PCP_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_PROPERTY_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_PROPERTY_TBL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SO_ subset mirrors four LC_ keys. For example, replacing LC_ with SO_ in
        /// fcLM_V_DSP_LC_HOUSE_ENT_TBL gives fcLM_V_DSP_SO_HOUSE_ENT_TBL, the key read here, and
        /// the same substitution holds for HOUSE_INS_TBL, HOUSENAME_TBL and OBJ_NAME_TBL.
        /// </summary>
        internal static string fcLM_V_DSP_SO_HOUSE_ENT_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_SO_HOUSE_ENT_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_SO_HOUSE_INS_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_SO_HOUSE_INS_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_SO_HOUSENAME_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_SO_HOUSENAME_TBL", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcLM_V_DSP_SO_LINE_ELEMENT and fcLM_V_DSP_SO_POINT_ELEMENT have no _TBL form. Their keys
        /// are the fcLM_SO_ line and point keys with V_DSP_ inserted after fcLM_.
        /// </summary>
        internal static string fcLM_V_DSP_SO_LINE_ELEMENT {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_SO_LINE_ELEMENT", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_SO_OBJ_NAME_TBL {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_SO_OBJ_NAME_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_SO_POINT_ELEMENT {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_SO_POINT_ELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The surface keys in this subset end in the shortened ELE. fcLM_V_DSP_SO_SURFACE_ELE
        /// therefore differs from fcLM_SO_SURFACE_ELEMENT in both its infix and its ending, so code
        /// that derives one from the other by string editing must handle both differences.
        /// </summary>
        internal static string fcLM_V_DSP_SO_SURFACE_ELE {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_SO_SURFACE_ELE", resourceCulture);
            }
        }
        
        internal static string fcLM_V_DSP_SO_SURFACE_ELE_L {
            get {
                return ResourceManager.GetString("fcLM_V_DSP_SO_SURFACE_ELE_L", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins the fcLM_V_POS_ group of three keys, which ends at fcLM_V_POS_STREET. Its keys
        /// have no _TBL or _L variants.
        /// </summary>
        internal static string fcLM_V_POS_ADRESS {
            get {
                return ResourceManager.GetString("fcLM_V_POS_ADRESS", resourceCulture);
            }
        }
        
        internal static string fcLM_V_POS_PROPERTY {
            get {
                return ResourceManager.GetString("fcLM_V_POS_PROPERTY", resourceCulture);
            }
        }
        
        internal static string fcLM_V_POS_STREET {
            get {
                return ResourceManager.GetString("fcLM_V_POS_STREET", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcPLT_ is the only fc group outside fcLM_. Its two keys form a base/_TBL pair.
        /// </summary>
        internal static string fcPLT_PLOT_TEXT {
            get {
                return ResourceManager.GetString("fcPLT_PLOT_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        /// fcPLT_PLOT_TEXT_TBL is the last fc key, and every property after it has a key starting
        /// with intersection.
        /// </summary>
        internal static string fcPLT_PLOT_TEXT_TBL {
            get {
                return ResourceManager.GetString("fcPLT_PLOT_TEXT_TBL", resourceCulture);
            }
        }

        /// <summary>
        /// Begins the intersection keys. Most stems come as four entries: the stem, the stem plus
        /// _Pending, and each of those two with IntersectionFeatureClassCaption appended. For
        /// intersectionDPR_LC_Surface that gives intersectionDPR_LC_Surface_Pending,
        /// intersectionDPR_LC_Surface_PendingIntersectionFeatureClassCaption and
        /// intersectionDPR_LC_SurfaceIntersectionFeatureClassCaption, the four keys read here.
        /// </summary>
        internal static string intersectionDPR_LC_Surface {
            get {
                return ResourceManager.GetString("intersectionDPR_LC_Surface", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_LC_Surface_Pending {
            get {
                return ResourceManager.GetString("intersectionDPR_LC_Surface_Pending", resourceCulture);
            }
        }
        
        /// <summary>
        /// The caption suffix is appended with no separator. The pending caption key therefore ends
        /// in PendingIntersectionFeatureClassCaption, with no underscore before Intersection.
        /// </summary>
        internal static string intersectionDPR_LC_Surface_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_LC_Surface_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_LC_SurfaceIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_LC_SurfaceIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The intersectionDPR_Local_Name set follows the four-key pattern with a single underscore
        /// before Pending.
        /// </summary>
        internal static string intersectionDPR_Local_Name {
            get {
                return ResourceManager.GetString("intersectionDPR_Local_Name", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_Local_Name_Pending {
            get {
                return ResourceManager.GetString("intersectionDPR_Local_Name_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_Local_Name_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_Local_Name_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_Local_NameIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_Local_NameIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The intersectionDPR_Municipality set uses the same four-key layout. Its stem plus
        /// IntersectionFeatureClassCaption gives exactly the key read at the last property of the
        /// set.
        /// </summary>
        internal static string intersectionDPR_Municipality {
            get {
                return ResourceManager.GetString("intersectionDPR_Municipality", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_Municipality_Pending {
            get {
                return ResourceManager.GetString("intersectionDPR_Municipality_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_Municipality_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_Municipality_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_MunicipalityIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_MunicipalityIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// For the stem intersectionDPR_PCP, appending IntersectionFeatureClassCaption gives
        /// intersectionDPR_PCPIntersectionFeatureClassCaption, which matches the fourth key of this
        /// set character for character.
        /// </summary>
        internal static string intersectionDPR_PCP {
            get {
                return ResourceManager.GetString("intersectionDPR_PCP", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_PCP_Pending {
            get {
                return ResourceManager.GetString("intersectionDPR_PCP_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_PCP_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_PCP_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_PCPIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_PCPIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The pending key for this stem has a double underscore: intersectionDPR_Place_Name plus
        /// __Pending gives intersectionDPR_Place_Name__Pending. Appending a single _Pending to the
        /// stem would produce intersectionDPR_Place_Name_Pending, which is not one of the keys
        /// here.
        /// </summary>
        internal static string intersectionDPR_Place_Name {
            get {
                return ResourceManager.GetString("intersectionDPR_Place_Name", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_Place_Name__Pending {
            get {
                return ResourceManager.GetString("intersectionDPR_Place_Name__Pending", resourceCulture);
            }
        }
        
        /// <summary>
        /// The pending caption key keeps the double underscore, because it is the pending key with
        /// IntersectionFeatureClassCaption appended.
        /// </summary>
        internal static string intersectionDPR_Place_Name__PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_Place_Name__PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_Place_NameIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_Place_NameIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The stem is written intersectionDPR_Plan, but its pending keys use PLAN in capitals. The
        /// stem plus _Pending gives intersectionDPR_Plan_Pending, which differs in case from the
        /// key read by the next property, so each literal must be kept exactly as shown.
        /// </summary>
        internal static string intersectionDPR_Plan {
            get {
                return ResourceManager.GetString("intersectionDPR_Plan", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_PLAN_Pending {
            get {
                return ResourceManager.GetString("intersectionDPR_PLAN_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_PLAN_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_PLAN_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The non-pending caption key keeps the mixed-case Plan of the stem, so only the two
        /// pending keys of this set carry PLAN.
        /// </summary>
        internal static string intersectionDPR_PlanIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_PlanIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// intersectionDPR_Real_Estate is another stem whose pending keys use a double underscore,
        /// as in intersectionDPR_Real_Estate__Pending and its caption key.
        /// </summary>
        internal static string intersectionDPR_Real_Estate {
            get {
                return ResourceManager.GetString("intersectionDPR_Real_Estate", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_Real_Estate__Pending {
            get {
                return ResourceManager.GetString("intersectionDPR_Real_Estate__Pending", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_Real_Estate__PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_Real_Estate__PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionDPR_Real_EstateIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionDPR_Real_EstateIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// intersectionLC_Surface_House_Entrance also uses __Pending with two underscores. Its
        /// caption keys are formed by appending the suffix to the stem and to the pending key as in
        /// the other sets.
        /// </summary>
        internal static string intersectionLC_Surface_House_Entrance {
            get {
                return ResourceManager.GetString("intersectionLC_Surface_House_Entrance", resourceCulture);
            }
        }
        
        internal static string intersectionLC_Surface_House_Entrance__Pending {
            get {
                return ResourceManager.GetString("intersectionLC_Surface_House_Entrance__Pending", resourceCulture);
            }
        }
        
        internal static string intersectionLC_Surface_House_Entrance__PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionLC_Surface_House_Entrance__PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionLC_Surface_House_EntranceIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionLC_Surface_House_EntranceIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The intersectionNPA6_House_Entrance set uses a single underscore before Pending, unlike
        /// the LC_Surface_House_Entrance set just above, which ends in the same House_Entrance.
        /// </summary>
        internal static string intersectionNPA6_House_Entrance {
            get {
                return ResourceManager.GetString("intersectionNPA6_House_Entrance", resourceCulture);
            }
        }
        
        internal static string intersectionNPA6_House_Entrance_Pending {
            get {
                return ResourceManager.GetString("intersectionNPA6_House_Entrance_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionNPA6_House_Entrance_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionNPA6_House_Entrance_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionNPA6_House_EntranceIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionNPA6_House_EntranceIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// Starts the intersectionReal_Estate_ stems, each pairing Real_Estate with a second name.
        /// Every pending key among them uses a single underscore before Pending.
        /// </summary>
        internal static string intersectionReal_Estate_Land_Slide {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Land_Slide", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Land_Slide_Pending {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Land_Slide_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Land_Slide_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Land_Slide_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Land_SlideIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Land_SlideIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// intersectionReal_Estate_LC_Surface reverses the order of the two names in
        /// intersectionDPR_LC_Surface's pattern only in its first part. The two stems are unrelated
        /// keys and each set is read on its own.
        /// </summary>
        internal static string intersectionReal_Estate_LC_Surface {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_LC_Surface", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_LC_Surface_Pending {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_LC_Surface_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_LC_Surface_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_LC_Surface_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_LC_SurfaceIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_LC_SurfaceIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Local_Name {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Local_Name", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Local_Name_Pending {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Local_Name_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Local_Name_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Local_Name_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Local_NameIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Local_NameIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The intersectionReal_Estate_Municipality set has the same four-key layout, with the
        /// caption suffix appended directly to the stem and to the pending key.
        /// </summary>
        internal static string intersectionReal_Estate_Municipality {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Municipality", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Municipality_Pending {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Municipality_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Municipality_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Municipality_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_MunicipalityIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_MunicipalityIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// This stem has two keys in this class: the stem itself and the stem with
        /// IntersectionFeatureClassCaption appended. There are no _Pending keys for it.
        /// </summary>
        internal static string intersectionReal_Estate_old_Real_Estate_new {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_old_Real_Estate_new", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_old_Real_Estate_newIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_old_Real_Estate_newIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The intersectionReal_Estate_PCP set returns to the four-key layout.
        /// intersectionReal_Estate_PCP plus _Pending gives the key read next.
        /// </summary>
        internal static string intersectionReal_Estate_PCP {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_PCP", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_PCP_Pending {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_PCP_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_PCP_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_PCP_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_PCPIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_PCPIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// Here the pending key uses one underscore, intersectionReal_Estate_Place_Name_Pending,
        /// unlike intersectionDPR_Place_Name__Pending. The two families cannot share one
        /// key-building rule for Place_Name.
        /// </summary>
        internal static string intersectionReal_Estate_Place_Name {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Place_Name", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Place_Name_Pending {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Place_Name_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Place_Name_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Place_Name_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Place_NameIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Place_NameIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// In this set Plan keeps the same case in the stem and in both pending keys, in contrast
        /// to the PLAN used in the DPR pending keys.
        /// </summary>
        internal static string intersectionReal_Estate_Plan {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Plan", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Plan_Pending {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Plan_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Plan_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Plan_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_PlanIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_PlanIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// intersectionReal_Estate_Road_Section follows the four-key layout with a single
        /// underscore before Pending.
        /// </summary>
        internal static string intersectionReal_Estate_Road_Section {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Road_Section", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Road_Section_Pending {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Road_Section_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Road_Section_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Road_Section_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_Road_SectionIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_Road_SectionIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SO_Line_Element and SO_Point_Element stems keep the SO_ infix inside the key after
        /// Real_Estate_. Each set again has four keys.
        /// </summary>
        internal static string intersectionReal_Estate_SO_Line_Element {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_SO_Line_Element", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_SO_Line_Element_Pending {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_SO_Line_Element_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_SO_Line_Element_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_SO_Line_Element_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_SO_Line_ElementIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_SO_Line_ElementIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_SO_Point_Element {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_SO_Point_Element", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_SO_Point_Element_Pending {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_SO_Point_Element_Pending", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_SO_Point_Element_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_SO_Point_Element_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        internal static string intersectionReal_Estate_SO_Point_ElementIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionReal_Estate_SO_Point_ElementIntersectionFeatureClassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// intersectionSO_Surface_Element_DPR places DPR at the end of the stem, the reverse of the
        /// intersectionDPR_ stems above. Its set in this class has three keys: the stem, the
        /// _Pending key and the pending caption key.
        /// </summary>
        internal static string intersectionSO_Surface_Element_DPR {
            get {
                return ResourceManager.GetString("intersectionSO_Surface_Element_DPR", resourceCulture);
            }
        }
        
        internal static string intersectionSO_Surface_Element_DPR_Pending {
            get {
                return ResourceManager.GetString("intersectionSO_Surface_Element_DPR_Pending", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last property reads the pending caption key, which is the pending key
        /// intersectionSO_Surface_Element_DPR_Pending with IntersectionFeatureClassCaption
        /// appended.
        /// </summary>
        internal static string intersectionSO_Surface_Element_DPR_PendingIntersectionFeatureClassCaption {
            get {
                return ResourceManager.GetString("intersectionSO_Surface_Element_DPR_PendingIntersectionFeatureClassCaption", resourceCulture);
            }
        }
    }
}
