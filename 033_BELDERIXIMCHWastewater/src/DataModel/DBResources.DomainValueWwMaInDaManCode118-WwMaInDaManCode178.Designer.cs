namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {

        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_118Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_118Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_119 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_119", resourceCulture);
            }
        }
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_119Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_119Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_11Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_11Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_120 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_120", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_120Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_120Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_121 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_121", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_121Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_121Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_122 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_122", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_122Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_122Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_123 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_123", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_123Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_123Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_124 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_124", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_124Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_124Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_125 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_125", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_125Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_125Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_126 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_126", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_126Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_126Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_127 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_127", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_127Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_127Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_128 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_128", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_128Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_128Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_129 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_129", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_129Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_129Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_12Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_130 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_130", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_130Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_130Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_131 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_131", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_131Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_131Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_132 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_132", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_132Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_132Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_133 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_133", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_133Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_133Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_134 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_134", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_134Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_134Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_135 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_135", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_135Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_135Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_136 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_136", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_136Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_136Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_137 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_137", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_137Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_137Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_138 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_138", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_138Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_138Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_139 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_139", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_139Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_139Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_13Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_14", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_140 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_140", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_140Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_140Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_141 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_141", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_141Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_141Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_142 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_142", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_142Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_142Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_143 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_143", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_143Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_143Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_144 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_144", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_144Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_144Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_145 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_145", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_145Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_145Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_146 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_146", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_146Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_146Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_147 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_147", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_147Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_147Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_148 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_148", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_148Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_148Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_149 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_149", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_149Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_149Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_14Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_14Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_15", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_150 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_150", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_150Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_150Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_151 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_151", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_151Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_151Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_152 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_152", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_152Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_152Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_153 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_153", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_153Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_153Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_154 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_154", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_154Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_154Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_155 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_155", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_155Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_155Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_156 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_156", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_156Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_156Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_157 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_157", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_157Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_157Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_158 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_158", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_158Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_158Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_159 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_159", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_159Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_159Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_15Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_15Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_16", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_160 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_160", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_160Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_160Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_161 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_161", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_161Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_161Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_162 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_162", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_162Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_162Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_163 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_163", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_163Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_163Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_164 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_164", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_164Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_164Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_165 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_165", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_165Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_165Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_166 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_166", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_166Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_166Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_167 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_167", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_167Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_167Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_168 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_168", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_168Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_168Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_169 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_169", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_169Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_169Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_16Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_16Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_17", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_170 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_170", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_170Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_170Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_171 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_171", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_171Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_171Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_172 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_172", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_172Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_172Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_173 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_173", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_173Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_173Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_174 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_174", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_174Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_174Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_175 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_175", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_175Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_175Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_176 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_176", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_176Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_176Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_177 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_177", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_177Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_177Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_178 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_178", resourceCulture);
            }
        }
    }
}
