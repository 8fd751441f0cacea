#pragma warning disable 1591

namespace BELDERIX.IM.CH.Wastewater.DataModel {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class DBResources {
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_292Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_292Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_293 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_293", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_293Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_293Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_294 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_294", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_294Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_294Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_295 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_295", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_295Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_295Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_296 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_296", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_296Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_296Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_297 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_297", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_297Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_297Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_298 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_298", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_298Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_298Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_299 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_299", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_299Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_299Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_29Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_29Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_30 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_300 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_300", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_300Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_300Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_301 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_301", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_301Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_301Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_302 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_302", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_302Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_302Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_303 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_303", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_303Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_303Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_304 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_304", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_304Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_304Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_305 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_305", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_305Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_305Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_306 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_306", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_306Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_306Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_307 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_307", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_307Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_307Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_308 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_308", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_308Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_308Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_309 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_309", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_309Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_309Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_30Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_30Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_31 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_310 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_310", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_310Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_310Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_311 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_311", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_311Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_311Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_312 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_312", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_312Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_312Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_313 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_313", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_313Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_313Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_314 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_314", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_314Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_314Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_315 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_315", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_315Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_315Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_316 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_316", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_316Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_316Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_317 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_317", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_317Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_317Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_318 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_318", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_318Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_318Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_319 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_319", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_319Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_319Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_31Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_31Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_32 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_320 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_320", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_320Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_320Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_321 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_321", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_321Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_321Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_322 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_322", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_322Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_322Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_323 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_323", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_323Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_323Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_324 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_324", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_324Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_324Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_32Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_32Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_33 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_33", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_33Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_33Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_34 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_34", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_34Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_34Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_35 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_35", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_35Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_35Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_36 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_36", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_36Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_36Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_37 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_37", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_37Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_37Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_38 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_38", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_38Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_38Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_39 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_39", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_39Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_39Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_40 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_40", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_40Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_40Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_41 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_41", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_41Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_41Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_42 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_42", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_42Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_42Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_43 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_43", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_43Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_43Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_44 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_44", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_44Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_44Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_45 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_45", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_45Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_45Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_46 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_46", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_46Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_46Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_47 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_47", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_47Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_47Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_48 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_48", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_48Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_48Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_49 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_49", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_49Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_49Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_50 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_50Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_50Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_51 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_51", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_51Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_51Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_52 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_52", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_52Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_52Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_53 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_53", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_53Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_53Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_54 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_54", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_54Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_54Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_55 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_55", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_55Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_55Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_56 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_56", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_56Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_56Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_57 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_57", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_57Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_57Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_58 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_58", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_58Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_58Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_59 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_59", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_59Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_59Description", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
