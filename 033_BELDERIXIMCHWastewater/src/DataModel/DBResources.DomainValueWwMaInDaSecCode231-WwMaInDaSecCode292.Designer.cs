namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_231Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_231Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_232 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_232", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_232Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_232Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_233 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_233", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_233Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_233Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_234 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_234", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_234Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_234Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_235 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_235", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_235Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_235Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_236 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_236", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_236Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_236Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_237 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_237", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_237Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_237Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_238 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_238", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_238Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_238Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_239 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_239", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_239Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_239Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_23Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_23Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_24 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_24", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_240 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_240", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_240Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_240Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_241 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_241", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_241Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_241Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_242 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_242", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_242Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_242Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_243 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_243", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_243Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_243Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_244 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_244", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_244Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_244Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_245 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_245", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_245Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_245Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_246 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_246", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_246Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_246Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_247 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_247", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_247Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_247Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_248 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_248", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_248Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_248Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_249 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_249", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_249Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_249Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_24Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_24Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_25 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_25", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_250 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_250", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_250Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_250Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_251 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_251", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_251Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_251Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_252 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_252", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_252Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_252Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_253 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_253", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_253Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_253Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_254 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_254", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_254Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_254Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_256 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_256", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_256Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_256Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_257 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_257", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_257Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_257Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_258 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_258", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_258Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_258Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_259 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_259", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_259Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_259Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_25Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_25Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_26 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_26", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_260 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_260", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_260Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_260Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_261 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_261", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_261Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_261Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_262 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_262", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_262Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_262Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_263 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_263", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_263Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_263Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_264 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_264", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_264Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_264Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_265 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_265", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_265Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_265Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_266 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_266", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_266Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_266Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_267 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_267", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_267Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_267Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_268 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_268", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_268Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_268Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_269 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_269", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_269Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_269Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_26Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_26Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_27 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_27", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_270 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_270", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_270Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_270Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_271 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_271", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_271Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_271Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_272 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_272", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_272Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_272Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_273 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_273", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_273Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_273Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_274 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_274", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_274Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_274Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_275 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_275", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_275Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_275Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_276 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_276", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_276Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_276Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_277 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_277", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_277Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_277Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_278 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_278", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_278Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_278Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_279 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_279", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_279Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_279Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_27Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_27Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_28 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_28", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_280 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_280", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_280Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_280Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_281 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_281", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_281Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_281Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_282 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_282", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_282Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_282Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_283 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_283", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_283Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_283Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_284 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_284", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_284Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_284Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_285 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_285", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_285Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_285Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_286 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_286", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_286Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_286Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_287 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_287", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_287Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_287Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_288 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_288", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_288Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_288Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_289 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_289", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_289Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_289Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_28Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_28Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_29 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_29", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_290 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_290", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_290Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_290Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_291 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_291", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_291Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_291Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_292 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_292", resourceCulture);
            }
        }
    }
}
