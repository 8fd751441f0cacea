/*
 * Holds the transformer elements of the export. Each AddTransformer call appends to a private list
 * and rebuilds Items, which XmlSerializer writes as repeated Transformer elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class GRIDTRANSFORMER
    {
        private List<GRIDTRANSFORMERTransformer> transformerList = new List<GRIDTRANSFORMERTransformer>();

        public void AddTransformer(GRIDTRANSFORMERTransformer transformer)
        {
            transformerList.Add(transformer);
            // Items is a fresh copy after each call, so an array assigned to Items directly is
            // overwritten by the next Add; before the first Add it is null and no Transformer
            // element is written.
            Items = transformerList.ToArray();
        }

        /// <remarks/>
        [XmlElement("Transformer", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GRIDTRANSFORMERTransformer[] Items { get; set; }
    }
}
