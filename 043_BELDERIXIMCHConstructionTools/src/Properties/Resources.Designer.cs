namespace BELDERIX.IM.CH.ConstructionTools.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELDERIX.IM.CH.ConstructionTools.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BELDERIX Cogos.
        /// </summary>
        internal static string AcRibbonPanel_Title {
            get {
                return ResourceManager.GetString("AcRibbonPanel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string Button1_Content {
            get {
                return ResourceManager.GetString("Button1_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string Button1_ExpandedContent {
            get {
                return ResourceManager.GetString("Button1_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string Button1_Text {
            get {
                return ResourceManager.GetString("Button1_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Radius.
        /// </summary>
        internal static string Button1_Title {
            get {
                return ResourceManager.GetString("Button1_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;New Cogo Record.
        /// </summary>
        internal static string ButtonNew {
            get {
                return ResourceManager.GetString("ButtonNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S&amp;ave.
        /// </summary>
        internal static string ButtonSaveFeature {
            get {
                return ResourceManager.GetString("ButtonSaveFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Construct CircularCurve.
        /// </summary>
        internal static string Construct {
            get {
                return ResourceManager.GetString("Construct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acquiring the Point (Escape to End).
        /// </summary>
        internal static string DigitisePoint {
            get {
                return ResourceManager.GetString("DigitisePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal ElementNumNotDefined.
        /// </summary>
        internal static string ElementNumNotDefined {
            get {
                return ResourceManager.GetString("ElementNumNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The feature does not have a geometry.
        /// </summary>
        internal static string FeatureWithoutGeometry {
            get {
                return ResourceManager.GetString("FeatureWithoutGeometry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The external ring provided is larger than the internal ring provided.
        /// </summary>
        internal static string InnerRingMustBeInsideOuterRing {
            get {
                return ResourceManager.GetString("InnerRingMustBeInsideOuterRing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Geometry in InversePointOnBothSides.
        /// </summary>
        internal static string InvalidProposedGeometry {
            get {
                return ResourceManager.GetString("InvalidProposedGeometry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid radius value.
        /// </summary>
        internal static string InvalidRadiusValue {
            get {
                return ResourceManager.GetString("InvalidRadiusValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collection Line {0}, Element {1}.
        /// </summary>
        internal static string LabelElement {
            get {
                return ResourceManager.GetString("LabelElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} - Point # {1}.
        /// </summary>
        internal static string LabelPoint {
            get {
                return ResourceManager.GetString("LabelPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collection Line {0}, Shifted Element {1}.
        /// </summary>
        internal static string LabelShiftedElement {
            get {
                return ResourceManager.GetString("LabelShiftedElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} - Shifted Point # {1}.
        /// </summary>
        internal static string LabelShiftedPoint {
            get {
                return ResourceManager.GetString("LabelShiftedPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap lmchChangeRadius24 {
            get {
                object obj = ResourceManager.GetObject("lmchChangeRadius24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Azimuth.
        /// </summary>
        internal static string MatrixAzimuth {
            get {
                return ResourceManager.GetString("MatrixAzimuth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to    Easting.
        /// </summary>
        internal static string MatrixEasting {
            get {
                return ResourceManager.GetString("MatrixEasting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elevation.
        /// </summary>
        internal static string MatrixElevation {
            get {
                return ResourceManager.GetString("MatrixElevation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mid.
        /// </summary>
        internal static string MatrixMiddlePoint {
            get {
                return ResourceManager.GetString("MatrixMiddlePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Northing.
        /// </summary>
        internal static string MatrixNorthing {
            get {
                return ResourceManager.GetString("MatrixNorthing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to   Offset.
        /// </summary>
        internal static string MatrixOffset {
            get {
                return ResourceManager.GetString("MatrixOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Point #.
        /// </summary>
        internal static string MatrixPoint {
            get {
                return ResourceManager.GetString("MatrixPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Point #.
        /// </summary>
        internal static string MatrixPoints {
            get {
                return ResourceManager.GetString("MatrixPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rad.
        /// </summary>
        internal static string MatrixRadius {
            get {
                return ResourceManager.GetString("MatrixRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tan.
        /// </summary>
        internal static string MatrixTangent {
            get {
                return ResourceManager.GetString("MatrixTangent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tangentials Long Chord Middle Ordinate.
        /// </summary>
        internal static string MatrixTangentials {
            get {
                return ResourceManager.GetString("MatrixTangentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculate Point.
        /// </summary>
        internal static string MenuCalculate {
            get {
                return ResourceManager.GetString("MenuCalculate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Close.
        /// </summary>
        internal static string MenuClose {
            get {
                return ResourceManager.GetString("MenuClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Tool help.
        /// </summary>
        internal static string MenuDynamicalHelp {
            get {
                return ResourceManager.GetString("MenuDynamicalHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Element.
        /// </summary>
        internal static string MenuElementOne {
            get {
                return ResourceManager.GetString("MenuElementOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;File.
        /// </summary>
        internal static string MenuFile {
            get {
                return ResourceManager.GetString("MenuFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        internal static string MenuHelp {
            get {
                return ResourceManager.GetString("MenuHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Highlight This Element.
        /// </summary>
        internal static string MenuHighlightElementOne {
            get {
                return ResourceManager.GetString("MenuHighlightElementOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Cogo Record.
        /// </summary>
        internal static string MenuNew {
            get {
                return ResourceManager.GetString("MenuNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        internal static string MenuSave {
            get {
                return ResourceManager.GetString("MenuSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;View.
        /// </summary>
        internal static string MenuView {
            get {
                return ResourceManager.GetString("MenuView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Null or Empty value for the featClassName.
        /// </summary>
        internal static string NullFeatClassName {
            get {
                return ResourceManager.GetString("NullFeatClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select an item to highlight or use CTRL-Key to select a multiple set.
        /// </summary>
        internal static string SelectElement {
            get {
                return ResourceManager.GetString("SelectElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal ShiftedElementNumNotDefined.
        /// </summary>
        internal static string ShiftedElementNumNotDefined {
            get {
                return ResourceManager.GetString("ShiftedElementNumNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Define Radius for feature ID =.
        /// </summary>
        internal static string TitleRadius {
            get {
                return ResourceManager.GetString("TitleRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geometry type not supported..
        /// </summary>
        internal static string UnsupportedParentGeometryType {
            get {
                return ResourceManager.GetString("UnsupportedParentGeometryType", resourceCulture);
            }
        }
    }
}
