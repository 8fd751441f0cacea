namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class GRIDLINEWITHVOLTAGEREGULATOR
    {
    }
}
