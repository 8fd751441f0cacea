namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum BusTypeEnum {
        
        TransformerStation,
        
        DistributionCabinet,
        
        CableJunction,
        
        BusBar,
        
        ConnectionPoint,
        
        SmallConnectionPoint,
        
        Other,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum GenerationCategoryEnum {
        
        PV,
        
        Wind,
        
        Biomass,
        
        Hydro,
        
        [System.Xml.Serialization.XmlEnumAttribute("Gas turbine")]
        Gasturbine,
        
        [System.Xml.Serialization.XmlEnumAttribute("Combined heat and power")]
        Combinedheatandpower,
        
        Other,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum LoadCategoryEnum {
        
        Residential,
        
        Industrial,
        
        [System.Xml.Serialization.XmlEnumAttribute("Heat pump")]
        Heatpump,
        
        [System.Xml.Serialization.XmlEnumAttribute("Electric heating")]
        Electricheating,
        
        [System.Xml.Serialization.XmlEnumAttribute("Electric water heater")]
        Electricwaterheater,
        
        [System.Xml.Serialization.XmlEnumAttribute("EV charger")]
        EVcharger,
        
        [System.Xml.Serialization.XmlEnumAttribute("Stationary battery")]
        Stationarybattery,
        
        Other,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum MeasuredVoltageBusEnum {
        
        Bus1,
        
        Bus2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum ShapeTypeEnum {
        
        Point,
        
        Line,
        
        Polygon,
    }
}
