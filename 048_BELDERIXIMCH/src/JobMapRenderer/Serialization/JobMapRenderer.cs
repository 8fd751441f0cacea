using System.Xml.Serialization;

namespace BELDERIX.IM.CH.JobMapRenderer.Serialization
{

    // HINWEIS: Für den generierten Code ist mindestens .NET Framework 4.0 oder .NET-Framework 4.5 erforderlich.
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class JM_Renderer
    {

        private string fileVersionField;

        private JM_RendererPropertyAreaLabels propertyAreaLabelsField;

        private JM_RendererIntersectionAreaLabels intersectionAreaLabelsField;

        private JM_RendererMarkDeletedFeatures markDeletedFeaturesField;

        public JM_Renderer()
        {
            this.fileVersionField = "1.0.1";
        }

        /// <remarks/>
        public string FileVersion
        {
            get
            {
                return this.fileVersionField;
            }
            set
            {
                this.fileVersionField = value;
            }
        }

        /// <remarks/>
        public JM_RendererPropertyAreaLabels PropertyAreaLabels
        {
            get
            {
                return this.propertyAreaLabelsField;
            }
            set
            {
                this.propertyAreaLabelsField = value;
            }
        }

        /// <remarks/>
        public JM_RendererIntersectionAreaLabels IntersectionAreaLabels
        {
            get
            {
                return this.intersectionAreaLabelsField;
            }
            set
            {
                this.intersectionAreaLabelsField = value;
            }
        }

        /// <remarks/>
        public JM_RendererMarkDeletedFeatures MarkDeletedFeatures
        {
            get
            {
                return this.markDeletedFeaturesField;
            }
            set
            {
                this.markDeletedFeaturesField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class JM_RendererPropertyAreaLabels
    {

        private string layerNameField;

        private short layerColorIndexField;

        private JM_RendererPropertyAreaLabelsOldArea oldAreaField;

        private JM_RendererPropertyAreaLabelsNewArea newAreaField;

        private JM_RendererPropertyAreaLabelsOldLabel oldLabelField;

        private JM_RendererPropertyAreaLabelsNewLabel newLabelField;

        private JM_RendererPropertyAreaLabelsModifiedLabel modifiedLabelField;

        public JM_RendererPropertyAreaLabels()
        {
            this.layerNameField = "lm_PropertyAreaLabels";
            this.layerColorIndexField = 5;
        }

        /// <remarks/>
        public string LayerName
        {
            get
            {
                return this.layerNameField;
            }
            set
            {
                this.layerNameField = value;
            }
        }

        /// <remarks/>
        public short LayerColorIndex
        {
            get
            {
                return this.layerColorIndexField;
            }
            set
            {
                this.layerColorIndexField = value;
            }
        }

        /// <remarks/>
        public JM_RendererPropertyAreaLabelsOldArea OldArea
        {
            get
            {
                return this.oldAreaField;
            }
            set
            {
                this.oldAreaField = value;
            }
        }

        /// <remarks/>
        public JM_RendererPropertyAreaLabelsNewArea NewArea
        {
            get
            {
                return this.newAreaField;
            }
            set
            {
                this.newAreaField = value;
            }
        }

        /// <remarks/>
        public JM_RendererPropertyAreaLabelsOldLabel OldLabel
        {
            get
            {
                return this.oldLabelField;
            }
            set
            {
                this.oldLabelField = value;
            }
        }

        /// <remarks/>
        public JM_RendererPropertyAreaLabelsNewLabel NewLabel
        {
            get
            {
                return this.newLabelField;
            }
            set
            {
                this.newLabelField = value;
            }
        }

        /// <remarks/>
        public JM_RendererPropertyAreaLabelsModifiedLabel ModifiedLabel
        {
            get
            {
                return this.modifiedLabelField;
            }
            set
            {
                this.modifiedLabelField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class JM_RendererPropertyAreaLabelsOldArea
    {

        private bool writeAreaField;

        private JM_TextProperties jM_TextPropertiesField;

        public JM_RendererPropertyAreaLabelsOldArea()
        {
            this.writeAreaField = true;
        }

        /// <remarks/>
        public bool WriteArea
        {
            get
            {
                return this.writeAreaField;
            }
            set
            {
                this.writeAreaField = value;
            }
        }

        /// <remarks/>
        public JM_TextProperties JM_TextProperties
        {
            get
            {
                return this.jM_TextPropertiesField;
            }
            set
            {
                this.jM_TextPropertiesField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class JM_TextProperties
    {

        private string styleNameField;

        private string fontNameField;

        private bool boldField;

        private bool italicField;

        private double heightField;

        private short colorIndexField;

        private string attachmentPointField;

        private JM_Overline jM_OverlineField;

        private JM_Midline jM_MidlineField;

        private JM_Underline jM_UnderlineField;

        private JM_Frame jM_FrameField;

        public JM_TextProperties()
        {
            this.styleNameField = "Cadastra";
            this.fontNameField = "Cadastra";
            this.boldField = false;
            this.italicField = false;
            this.heightField = 1.6D;
            this.colorIndexField = 1;
            this.attachmentPointField = "MiddleCenter";
        }

        /// <remarks/>
        public string StyleName
        {
            get
            {
                return this.styleNameField;
            }
            set
            {
                this.styleNameField = value;
            }
        }

        /// <remarks/>
        public string FontName
        {
            get
            {
                return this.fontNameField;
            }
            set
            {
                this.fontNameField = value;
            }
        }

        /// <remarks/>
        public bool Bold
        {
            get
            {
                return this.boldField;
            }
            set
            {
                this.boldField = value;
            }
        }

        /// <remarks/>
        public bool Italic
        {
            get
            {
                return this.italicField;
            }
            set
            {
                this.italicField = value;
            }
        }

        /// <remarks/>
        public double Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        /// <remarks/>
        public short ColorIndex
        {
            get
            {
                return this.colorIndexField;
            }
            set
            {
                this.colorIndexField = value;
            }
        }

        /// <remarks/>
        public string AttachmentPoint
        {
            get
            {
                return this.attachmentPointField;
            }
            set
            {
                this.attachmentPointField = value;
            }
        }

        /// <remarks/>
        public JM_Overline JM_Overline
        {
            get
            {
                return this.jM_OverlineField;
            }
            set
            {
                this.jM_OverlineField = value;
            }
        }

        /// <remarks/>
        public JM_Midline JM_Midline
        {
            get
            {
                return this.jM_MidlineField;
            }
            set
            {
                this.jM_MidlineField = value;
            }
        }

        /// <remarks/>
        public JM_Underline JM_Underline
        {
            get
            {
                return this.jM_UnderlineField;
            }
            set
            {
                this.jM_UnderlineField = value;
            }
        }

        /// <remarks/>
        public JM_Frame JM_Frame
        {
            get
            {
                return this.jM_FrameField;
            }
            set
            {
                this.jM_FrameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class JM_Overline
    {

        private bool drawLineField;

        private short colorIndexField;

        private double offsetDistFactorField;

        private double widthFactorField;

        public JM_Overline()
        {
            this.drawLineField = false;
            this.colorIndexField = 1;
            this.offsetDistFactorField = 0.1D;
            this.widthFactorField = 0.33D;
        }

        /// <remarks/>
        public bool DrawLine
        {
            get
            {
                return this.drawLineField;
            }
            set
            {
                this.drawLineField = value;
            }
        }

        /// <remarks/>
        public short ColorIndex
        {
            get
            {
                return this.colorIndexField;
            }
            set
            {
                this.colorIndexField = value;
            }
        }

        /// <remarks/>
        public double OffsetDistFactor
        {
            get
            {
                return this.offsetDistFactorField;
            }
            set
            {
                this.offsetDistFactorField = value;
            }
        }

        /// <remarks/>
        public double WidthFactor
        {
            get
            {
                return this.widthFactorField;
            }
            set
            {
                this.widthFactorField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class JM_Midline
    {

        private bool drawLineField;

        private short colorIndexField;

        public JM_Midline()
        {
            this.drawLineField = false;
            this.colorIndexField = 1;
        }

        /// <remarks/>
        public bool DrawLine
        {
            get
            {
                return this.drawLineField;
            }
            set
            {
                this.drawLineField = value;
            }
        }

        /// <remarks/>
        public short ColorIndex
        {
            get
            {
                return this.colorIndexField;
            }
            set
            {
                this.colorIndexField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class JM_Underline
    {

        private bool drawLineField;

        private short colorIndexField;

        private double offsetDistFactorField;

        private double widthFactorField;

        public JM_Underline()
        {
            this.drawLineField = true;
            this.colorIndexField = 1;
            this.offsetDistFactorField = 0.1D;
            this.widthFactorField = 0.33D;
        }

        /// <remarks/>
        public bool DrawLine
        {
            get
            {
                return this.drawLineField;
            }
            set
            {
                this.drawLineField = value;
            }
        }

        /// <remarks/>
        public short ColorIndex
        {
            get
            {
                return this.colorIndexField;
            }
            set
            {
                this.colorIndexField = value;
            }
        }

        /// <remarks/>
        public double OffsetDistFactor
        {
            get
            {
                return this.offsetDistFactorField;
            }
            set
            {
                this.offsetDistFactorField = value;
            }
        }

        /// <remarks/>
        public double WidthFactor
        {
            get
            {
                return this.widthFactorField;
            }
            set
            {
                this.widthFactorField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class JM_Frame
    {

        private bool frameLineColorUsedField;

        private short colorIndexField;

        private bool frameFillColorUsedField;

        private short frameFillColorIndexField;

        private bool circumscribedCircleUsedField;

        private short circumscribedColorIndexField;

        private bool circumscribedEllipseUsedField;

        public JM_Frame()
        {
            this.frameLineColorUsedField = false;
            this.colorIndexField = 1;
            this.frameFillColorUsedField = false;
            this.frameFillColorIndexField = 255;
            this.circumscribedCircleUsedField = false;
            this.circumscribedColorIndexField = 256;
            this.circumscribedEllipseUsedField = false;
        }

        /// <remarks/>
        public bool FrameLineColorUsed
        {
            get
            {
                return this.frameLineColorUsedField;
            }
            set
            {
                this.frameLineColorUsedField = value;
            }
        }

        /// <remarks/>
        public short ColorIndex
        {
            get
            {
                return this.colorIndexField;
            }
            set
            {
                this.colorIndexField = value;
            }
        }

        /// <remarks/>
        public bool FrameFillColorUsed
        {
            get
            {
                return this.frameFillColorUsedField;
            }
            set
            {
                this.frameFillColorUsedField = value;
            }
        }

        /// <remarks/>
        public short FrameFillColorIndex
        {
            get
            {
                return this.frameFillColorIndexField;
            }
            set
            {
                this.frameFillColorIndexField = value;
            }
        }

        /// <remarks/>
        public bool CircumscribedCircleUsed
        {
            get
            {
                return this.circumscribedCircleUsedField;
            }
            set
            {
                this.circumscribedCircleUsedField = value;
            }
        }

        /// <remarks/>
        public short CircumscribedColorIndex
        {
            get
            {
                return this.circumscribedColorIndexField;
            }
            set
            {
                this.circumscribedColorIndexField = value;
            }
        }

        /// <remarks/>
        public bool CircumscribedEllipseUsed
        {
            get
            {
                return this.circumscribedEllipseUsedField;
            }
            set
            {
                this.circumscribedEllipseUsedField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class JM_RendererPropertyAreaLabelsNewArea
    {

        private bool writeAreaField;

        private JM_TextProperties jM_TextPropertiesField;

        public JM_RendererPropertyAreaLabelsNewArea()
        {
            this.writeAreaField = true;
        }

        /// <remarks/>
        public bool WriteArea
        {
            get
            {
                return this.writeAreaField;
            }
            set
            {
                this.writeAreaField = value;
            }
        }

        /// <remarks/>
        public JM_TextProperties JM_TextProperties
        {
            get
            {
                return this.jM_TextPropertiesField;
            }
            set
            {
                this.jM_TextPropertiesField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class JM_RendererPropertyAreaLabelsOldLabel
    {

        private bool writeLabelField;

        private JM_TextProperties jM_TextPropertiesField;

        public JM_RendererPropertyAreaLabelsOldLabel()
        {
            this.writeLabelField = true;
        }

        /// <remarks/>
        public bool WriteLabel
        {
            get
            {
                return this.writeLabelField;
            }
            set
            {
                this.writeLabelField = value;
            }
        }

        /// <remarks/>
        public JM_TextProperties JM_TextProperties
        {
            get
            {
                return this.jM_TextPropertiesField;
            }
            set
            {
                this.jM_TextPropertiesField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class JM_RendererPropertyAreaLabelsNewLabel
    {

        private bool writeLabelField;

        private JM_TextProperties jM_TextPropertiesField;

        public JM_RendererPropertyAreaLabelsNewLabel()
        {
            this.writeLabelField = true;
        }

        /// <remarks/>
        public bool WriteLabel
        {
            get
            {
                return this.writeLabelField;
            }
            set
            {
                this.writeLabelField = value;
            }
        }

        /// <remarks/>
        public JM_TextProperties JM_TextProperties
        {
            get
            {
                return this.jM_TextPropertiesField;
            }
            set
            {
                this.jM_TextPropertiesField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class JM_RendererPropertyAreaLabelsModifiedLabel
    {

        private bool writeLabelField;

        private JM_TextProperties jM_TextPropertiesField;

        public JM_RendererPropertyAreaLabelsModifiedLabel()
        {
            this.writeLabelField = true;
        }

        /// <remarks/>
        public bool WriteLabel
        {
            get
            {
                return this.writeLabelField;
            }
            set
            {
                this.writeLabelField = value;
            }
        }

        /// <remarks/>
        public JM_TextProperties JM_TextProperties
        {
            get
            {
                return this.jM_TextPropertiesField;
            }
            set
            {
                this.jM_TextPropertiesField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class JM_RendererIntersectionAreaLabels
    {

        private bool writeAreaField;

        private string layerNameField;

        private short layerColorIndexField;

        private bool drawOnlyAreaMaxField;

        private JM_TextProperties jM_TextPropertiesField;

        public JM_RendererIntersectionAreaLabels()
        {
            this.writeAreaField = true;
            this.layerNameField = "lm_IntersectionAreaLabels";
            this.layerColorIndexField = 5;
            this.drawOnlyAreaMaxField = true;
        }

        /// <remarks/>
        public bool WriteArea
        {
            get
            {
                return this.writeAreaField;
            }
            set
            {
                this.writeAreaField = value;
            }
        }

        /// <remarks/>
        public string LayerName
        {
            get
            {
                return this.layerNameField;
            }
            set
            {
                this.layerNameField = value;
            }
        }

        /// <remarks/>
        public short LayerColorIndex
        {
            get
            {
                return this.layerColorIndexField;
            }
            set
            {
                this.layerColorIndexField = value;
            }
        }

        /// <remarks/>
        public bool DrawOnlyAreaMax
        {
            get
            {
                return this.drawOnlyAreaMaxField;
            }
            set
            {
                this.drawOnlyAreaMaxField = value;
            }
        }

        /// <remarks/>
        public JM_TextProperties JM_TextProperties
        {
            get
            {
                return this.jM_TextPropertiesField;
            }
            set
            {
                this.jM_TextPropertiesField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class JM_RendererMarkDeletedFeatures
    {

        private string layerNameField;

        private short layerColorIndexField;

        private string blockNameErasedPointsField;

        private short erasedPointsColorIndexField;

        private string blockNameErasedLinesField;

        private short erasedLinesColorIndexField;

        private string[] lineFeatureClassesField;

        private string[] pointFeatureClassesField;

        public JM_RendererMarkDeletedFeatures()
        {
            this.layerNameField = "lm_ErasedElements";
            this.layerColorIndexField = 1;
            this.blockNameErasedPointsField = "ErasedMarkerPoints";
            this.erasedPointsColorIndexField = 256;
            this.blockNameErasedLinesField = "ErasedMarkerLines";
            this.erasedLinesColorIndexField = 256;
        }

        /// <remarks/>
        public string LayerName
        {
            get
            {
                return this.layerNameField;
            }
            set
            {
                this.layerNameField = value;
            }
        }

        /// <remarks/>
        public short LayerColorIndex
        {
            get
            {
                return this.layerColorIndexField;
            }
            set
            {
                this.layerColorIndexField = value;
            }
        }

        /// <remarks/>
        public string BlockNameErasedPoints
        {
            get
            {
                return this.blockNameErasedPointsField;
            }
            set
            {
                this.blockNameErasedPointsField = value;
            }
        }

        /// <remarks/>
        public short ErasedPointsColorIndex
        {
            get
            {
                return this.erasedPointsColorIndexField;
            }
            set
            {
                this.erasedPointsColorIndexField = value;
            }
        }

        /// <remarks/>
        public string BlockNameErasedLines
        {
            get
            {
                return this.blockNameErasedLinesField;
            }
            set
            {
                this.blockNameErasedLinesField = value;
            }
        }

        /// <remarks/>
        public short ErasedLinesColorIndex
        {
            get
            {
                return this.erasedLinesColorIndexField;
            }
            set
            {
                this.erasedLinesColorIndexField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("FeatureClass", IsNullable = false)]
        public string[] LineFeatureClasses
        {
            get
            {
                return this.lineFeatureClassesField;
            }
            set
            {
                this.lineFeatureClassesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("FeatureClass", IsNullable = false)]
        public string[] PointFeatureClasses
        {
            get
            {
                return this.pointFeatureClassesField;
            }
            set
            {
                this.pointFeatureClassesField = value;
            }
        }
    }
}
