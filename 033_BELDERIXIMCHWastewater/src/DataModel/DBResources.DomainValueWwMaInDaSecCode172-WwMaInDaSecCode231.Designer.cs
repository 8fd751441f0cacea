namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_172Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_172Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_173 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_173", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_173Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_173Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_174 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_174", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_174Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_174Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_175 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_175", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_175Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_175Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_176 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_176", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_176Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_176Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_177 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_177", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_177Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_177Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_178 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_178", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_178Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_178Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_179 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_179", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_179Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_179Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_17Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_17Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_18 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_18", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_180 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_180", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_180Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_180Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_181 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_181", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_181Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_181Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_182 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_182", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_182Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_182Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_183 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_183", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_183Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_183Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_184 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_184", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_184Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_184Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_185 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_185", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_185Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_185Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_186 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_186", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_186Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_186Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_187 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_187", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_187Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_187Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_188 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_188", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_188Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_188Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_189 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_189", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_189Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_189Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_18Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_18Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_19 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_19", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_190 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_190", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_190Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_190Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_191 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_191", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_191Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_191Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_192 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_192", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_192Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_192Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_193 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_193", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_193Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_193Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_194 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_194", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_194Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_194Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_195 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_195", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_195Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_195Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_196 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_196", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_196Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_196Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_197 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_197", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_197Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_197Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_198 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_198", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_198Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_198Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_199 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_199", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_199Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_199Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_19Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_19Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_20 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_20", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_200 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_200", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_200Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_200Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_201 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_201", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_201Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_201Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_202 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_202", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_202Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_202Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_203 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_203", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_203Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_203Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_204 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_204", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_204Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_204Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_205 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_205", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_205Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_205Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_206 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_206", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_206Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_206Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_207 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_207", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_207Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_207Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_208 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_208", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_208Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_208Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_209 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_209", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_209Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_209Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_20Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_20Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_21 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_21", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_210 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_210", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_210Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_210Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_211 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_211", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_211Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_211Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_212 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_212", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_212Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_212Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_213 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_213", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_213Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_213Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_214 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_214", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_214Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_214Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_215 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_215", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_215Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_215Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_216 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_216", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_216Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_216Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_217 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_217", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_217Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_217Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_218 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_218", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_218Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_218Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_219 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_219", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_219Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_219Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_21Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_21Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_22 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_22", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_220 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_220", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_220Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_220Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_221 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_221", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_221Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_221Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_222 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_222", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_222Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_222Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_223 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_223", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_223Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_223Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_224 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_224", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_224Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_224Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_225 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_225", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_225Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_225Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_226 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_226", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_226Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_226Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_227 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_227", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_227Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_227Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_228 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_228", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_228Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_228Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_229 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_229", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_229Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_229Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_22Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_22Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_23 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_23", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_230 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_230", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_230Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_230Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_231 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_231", resourceCulture);
            }
        }
    }
}
