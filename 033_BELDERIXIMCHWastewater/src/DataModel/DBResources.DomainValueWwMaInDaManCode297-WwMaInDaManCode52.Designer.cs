namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_297Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_297Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_298 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_298", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_298Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_298Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_299 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_299", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_299Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_299Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_29Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_29Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_30 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_30", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_300 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_300", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_300Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_300Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_301 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_301", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_301Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_301Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_302 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_302", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_302Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_302Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_303 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_303", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_303Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_303Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_304 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_304", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_304Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_304Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_305 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_305", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_305Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_305Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_306 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_306", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_306Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_306Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_307 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_307", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_307Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_307Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_308 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_308", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_308Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_308Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_309 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_309", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_309Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_309Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_30Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_30Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_31 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_31", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_310 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_310", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_310Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_310Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_311 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_311", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_311Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_311Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_312 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_312", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_312Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_312Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_313 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_313", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_313Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_313Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_314 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_314", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_314Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_314Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_315 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_315", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_315Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_315Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_316 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_316", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_316Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_316Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_317 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_317", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_317Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_317Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_318 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_318", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_318Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_318Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_319 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_319", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_319Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_319Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_31Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_31Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_32 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_32", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_320 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_320", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_320Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_320Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_321 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_321", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_321Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_321Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_322 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_322", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_322Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_322Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_323 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_323", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_323Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_323Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_324 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_324", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_324Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_324Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_325 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_325", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_325Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_325Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_326 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_326", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_326Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_326Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_327 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_327", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_327Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_327Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_328 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_328", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_328Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_328Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_329 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_329", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_329Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_329Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_32Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_32Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_33 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_33", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_330 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_330", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_330Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_330Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_331 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_331", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_331Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_331Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_332 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_332", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_332Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_332Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_333 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_333", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_333Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_333Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_334 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_334", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_334Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_334Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_335 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_335", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_335Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_335Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_336 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_336", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_336Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_336Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_33Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_33Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_34 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_34", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_34Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_34Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_35 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_35", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_35Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_35Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_36 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_36", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_36Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_36Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_37 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_37", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_37Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_37Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_38 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_38", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_38Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_38Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_39 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_39", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_39Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_39Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_40 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_40", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_40Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_40Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_41 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_41", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_41Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_41Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_42 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_42", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_42Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_42Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_43 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_43", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_43Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_43Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_44 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_44", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_44Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_44Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_45 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_45", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_45Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_45Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_46 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_46", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_46Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_46Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_47 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_47", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_47Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_47Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_48 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_48", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_48Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_48Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_49 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_49", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_49Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_49Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_50 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_50", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_50Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_50Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_51 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_51", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_51Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_51Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_52 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_52", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_52Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_52Description", resourceCulture);
            }
        }
    }
}
