using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public class HeaderSection {
        
        private Entries[] aLIASField;
        
        private object cOMMENTField;

        private decimal vERSIONField = 2.2M;
        
        private string sENDERField;

        public void AddAliasEntry(Entries toAddEntries)
        {
            aLIASField = aLIASField.AddItem(toAddEntries);
        }

        public void AddAliasEntry(IEnumerable<Entries> toAddEntriesRange)
        {
            aLIASField = aLIASField.AddItem(toAddEntriesRange);
        }

        public void RemoveAliasEntry(Entries toAddEntries)
        {
            aLIASField = aLIASField.RemoveItem(toAddEntries);
        }

        public void RemoveAliasEntry(IEnumerable<Entries> toAddEntriesRange)
        {
            aLIASField = aLIASField.RemoveItem(toAddEntriesRange);
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("ENTRIES", IsNullable=false)]
        public Entries[] ALIAS
        {
            get => aLIASField;
            set => aLIASField = value;
        }
        
        public object COMMENT
        {
            get => cOMMENTField;
            set => cOMMENTField = value;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal VERSION
        {
            get => vERSIONField;
            set => vERSIONField = value;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SENDER
        {
            get => sENDERField;
            set => sENDERField = value;
        }
    }

    public sealed class IdentificationCopy
    {
        public static IIdentification Copy(IIdentification source, IIdentification destination)
        {
            if (source == null || destination == null) return destination;

            destination.BID = source.BID;
            destination.TID = source.TID;
            destination.OPERATION = source.OPERATION;
            
            return destination;
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(TypeName="INTERLIS.COORDSYSTEM", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public class INTERLISCOORDSYSTEM {

        private string nameField;
        
        private INTERLISAXIS[] axisField;

        public void AddInterlisaxis(INTERLISAXIS toAddInterlisaxis) => axisField = axisField.AddItem(toAddInterlisaxis);

        public void AddInterlisaxis(IEnumerable<INTERLISAXIS> toAddInterlisaxisRange) => axisField = axisField.AddItem(toAddInterlisaxisRange);


        public void RemoveInterlisaxis(INTERLISAXIS toRemoveInterlisaxisRange) => axisField = axisField.RemoveItem(toRemoveInterlisaxisRange);


        public void RemoveInterlisaxis(IEnumerable<INTERLISAXIS> toRemoveInterlisaxisRange) => axisField = axisField.RemoveItem(toRemoveInterlisaxisRange);

        public string Name
        {
            get => nameField;
            set => nameField = value;
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public INTERLISAXIS[] Axis
        {
            get => axisField;
            set => axisField = value;
        }
    }
    
    public sealed class LiegenschaftCopy
    {
        public static ILiegenschaft Copy(ILiegenschaft source, ILiegenschaft destination)
        {
            if (source == null || destination == null) return destination;
            
            destination.SetFlaechenMass(source.GetFlaechenmass());
            destination.Flurnamen = CopyArray(source.Flurnamen, sourceFlurname => new GB2AVFlurname {
                Name = sourceFlurname.Name
            });
            destination.GBPlaene = CopyArray(source.GBPlaene, sourcePlan => new GB2AVGBPlan {
                NBIdent = sourcePlan.NBIdent,
                Nummer = sourcePlan.Nummer
            });
            destination.BodbdAnteil = CopyArray(source.BodbdAnteil, sourceBodbdAnteil => new GB2AVGrundstuecksbeschriebBodbdAnteil {
                Art = sourceBodbdAnteil.Art,
                ArtBezeichnung = sourceBodbdAnteil.ArtBezeichnung,
                Flaechenmass = sourceBodbdAnteil.Flaechenmass
            });
            destination.Gemeinde = source.Gemeinde;
            destination.KantonaleUnterArt = source.KantonaleUnterArt;
            destination.Nummer = source.Nummer;
            destination.letzteVollzogeneMutation = source.letzteVollzogeneMutation;
            destination.SetAvGrundstuecksArtAv(source.GetAvGrundstuecksArtAv());
            
            return destination;
        }
        
        private static T[] CopyArray<T>(T[] sourceArray, Func<T, T> createFunc)
        {
            if (sourceArray == null) return null;
            
            return sourceArray.Select(createFunc).ToArray();
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.GrundstueckNummer", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public class GB2AVGrundstueckNummer {
        
        private string eGRIDField;
        
        private string nummerField;
        
        private string nummerZusatzField;
        
        private string amtField;
        
        private string subKreisField;
        
        private string losField;
        
        public string EGRID {
            get => eGRIDField;
            set => eGRIDField = value;
        }
        
        public string Nummer {
            get => nummerField;
            set => nummerField = value;
        }
        
        public string NummerZusatz {
            get => nummerZusatzField;
            set => nummerZusatzField = value;
        }
        
        public string Amt {
            get => amtField;
            set => amtField = value;
        }
        
        public string SubKreis {
            get => subKreisField;
            set => subKreisField = value;
        }
        
        public string Los {
            get => losField;
            set => losField = value;
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Eigentumsverhaeltnis.Eigentum", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public class GB2AVEigentumsverhaeltnisEigentum {
        
        private string anteilZaehlerField;
        
        private string anteilNennerField;
        
        private string bemerkungenField;
        
        private GB2AVEigentumsverhaeltnisEigentumBetroffenesGrundstueck betroffenesGrundstueckField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string AnteilZaehler {
            get => anteilZaehlerField;
            set => anteilZaehlerField = value;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string AnteilNenner {
            get => anteilNennerField;
            set => anteilNennerField = value;
        }
        
        public string Bemerkungen {
            get => bemerkungenField;
            set => bemerkungenField = value;
        }
        
        public GB2AVEigentumsverhaeltnisEigentumBetroffenesGrundstueck betroffenesGrundstueck {
            get => betroffenesGrundstueckField;
            set => betroffenesGrundstueckField = value;
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public class GB2AVEigentumsverhaeltnisEigentumBetroffenesGrundstueck {
        
        private string rEFField;
        
        private string eXTREFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get => rEFField;
            set => rEFField = value;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EXTREF {
            get => eXTREFField;
            set => eXTREFField = value;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get => bIDField;
            set => bIDField = value;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string ORDER_POS {
            get => oRDER_POSField;
            set => oRDER_POSField = value;
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Grundstuecksbeschrieb.BodbdAnteil", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public class GB2AVGrundstuecksbeschriebBodbdAnteil {
        
        private GB2AVBBArt artField;
        
        private double flaechenmassField;
        
        private string artBezeichnungField;
        
        public GB2AVBBArt Art {
            get => artField;
            set => artField = value;
        }
        
        public double Flaechenmass {
            get => flaechenmassField;
            set => flaechenmassField = value;
        }

        public string ArtBezeichnung {
            get => artBezeichnungField;
            set => artBezeichnungField = value;
        }
    }
}
