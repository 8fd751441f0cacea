namespace BELDERIX.IM.CH.AVGBS.Converter.Domain {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Mutationstabelle.Liegenschaft", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelleLiegenschaft : LiegenschaftRerangeAreaExtension, ILiegenschaft {
        
        private double flaechenmassField;
        
        private bool flaechenmassFieldSpecified;
        
        private GB2AVGrundstuecksArtAV grundstueckArtField;
        
        private bool grundstueckArtFieldSpecified;
        
        private string kantonaleUnterArtField;
        
        private Gemeinde gemeindeField;
        
        private LetzteVollzogeneMutation letzteVollzogeneMutationField;
        
        private Nummer nummerField;
        
        private GB2AVGBPlan[] gBPlaeneField;
        
        private GB2AVFlurname[] flurnamenField;
        
        private GB2AVGrundstuecksbeschriebBodbdAnteil[] bodbdAnteilField;
        
        private double korrekturField;
        
        private bool korrekturFieldSpecified;
        
        private double korrigiertesFlaechenmassField;
        
        private bool korrigiertesFlaechenmassFieldSpecified;
        
        private GB2AVMutationstabelleAbschnitt[] zugangField;
        
        public string GetTID()
        {
            var t = (GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft)this;
            return t.TID;
        }
        
        public string GetLiegenschaftNummer()
        {
            if (this.Nummer != null)
            {
                if (!string.IsNullOrEmpty(this.Nummer.GB2AVGrundstueckNummer.NummerZusatz))
                {
                    return string.Format("{0}.{1}", this.Nummer.GB2AVGrundstueckNummer.Nummer, this.Nummer.GB2AVGrundstueckNummer.NummerZusatz);
                }

                if (!string.IsNullOrEmpty(this.Nummer.GB2AVGrundstueckNummer.SubKreis))
                {
                    return string.Format("{0} ({1})", this.Nummer.GB2AVGrundstueckNummer.Nummer, this.Nummer.GB2AVGrundstueckNummer.SubKreis);
                }

                return this.Nummer.GB2AVGrundstueckNummer.Nummer;
            }

            return string.Empty;
        }

        /// <summary>
        /// Rerange Landcover area of property.
        /// </summary>
        public bool RerangeLandcoversAreas()
        {
            return this.RerangeLandcoversAreas(this.Flaechenmass, this.BodbdAnteil);
        }

        public void SetKorrigiertesFlaechenmass(double? newValue)
        {
            this.korrigiertesFlaechenmassFieldSpecified = newValue != null;
            this.korrigiertesFlaechenmassField = newValue.GetValueOrDefault();
        }

        public void SetKorrektur(double? newValue)
        {
            this.korrekturFieldSpecified = newValue != null;
            this.korrekturField = newValue.GetValueOrDefault();
        }

        public void SetGrundstueckArt(GB2AVGrundstuecksArtAV? gb2AvGrundstuecksArt)
        {
            this.grundstueckArtFieldSpecified = gb2AvGrundstuecksArt != null;
            this.grundstueckArtField = gb2AvGrundstuecksArt.GetValueOrDefault();
        }

        public void SetFlaechenMass(double? newValue)
        {
            this.flaechenmassFieldSpecified = newValue != null;
            this.flaechenmassField = newValue.GetValueOrDefault();
        }

        public double? GetFlaechenmass()
        {
            if (!this.flaechenmassFieldSpecified)
            {
                return null;
            }
            
            return this.flaechenmassField;
        }

        public void SetAvGrundstuecksArtAv(GB2AVGrundstuecksArtAV? newValue)
        {
            this.grundstueckArtFieldSpecified = newValue != null;
            this.grundstueckArtField = newValue.GetValueOrDefault();
        }

        public GB2AVGrundstuecksArtAV? GetAvGrundstuecksArtAv()
        {
            if (!this.grundstueckArtFieldSpecified)
            {
                return null;
            }
            
            return this.grundstueckArtField;
        }

        public void AddBodbdAnteil(GB2AVGrundstuecksbeschriebBodbdAnteil toAddBodbdAnteil)
        {
            this.bodbdAnteilField = this.bodbdAnteilField.AddItem(toAddBodbdAnteil);
        }

        public void AddBodbdAnteil(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebBodbdAnteil> toAddBodbdAnteilRange)
        {
            this.bodbdAnteilField = this.bodbdAnteilField.AddItem(toAddBodbdAnteilRange);
        }

        public void RemoveBodbdAnteil(GB2AVGrundstuecksbeschriebBodbdAnteil toRemoveBodbdAnteil)
        {
            this.bodbdAnteilField = this.bodbdAnteilField.RemoveItem(toRemoveBodbdAnteil);
        }

        public void RemoveBodbdAnteil(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebBodbdAnteil> toRemoveBodbdAnteilRange)
        {
            this.bodbdAnteilField = this.bodbdAnteilField.RemoveItem(toRemoveBodbdAnteilRange);
        }

        public void AddFlurname(GB2AVFlurname toAddFlurname)
        {
            this.flurnamenField = this.flurnamenField.AddItem(toAddFlurname);
        }

        public void AddFlurname(System.Collections.Generic.IEnumerable<GB2AVFlurname> toAddFlurnameRange)
        {
            this.flurnamenField = this.flurnamenField.AddItem(toAddFlurnameRange);
        }

        public void RemoveFlurname(GB2AVFlurname toRemoveFlurname)
        {
            this.flurnamenField = this.flurnamenField.RemoveItem(toRemoveFlurname);
        }

        public void RemoveFlurname(System.Collections.Generic.IEnumerable<GB2AVFlurname> toRemoveFlurnameRange)
        {
            this.flurnamenField = this.flurnamenField.RemoveItem(toRemoveFlurnameRange);
        }

        public void AddGbpPlan(GB2AVGBPlan toAddGbpPlan)
        {
            this.gBPlaeneField = this.gBPlaeneField.AddItem(toAddGbpPlan);
        }

        public void AddGbpPlan(System.Collections.Generic.IEnumerable<GB2AVGBPlan> toAddGbpPlanRange)
        {
            this.gBPlaeneField = this.gBPlaeneField.AddItem(toAddGbpPlanRange);
        }

        public void RemoveGbpPlan(GB2AVGBPlan toRemoveGbpPlan)
        {
            this.gBPlaeneField = this.gBPlaeneField.RemoveItem(toRemoveGbpPlan);
        }

        public void RemoveGbpPlan(System.Collections.Generic.IEnumerable<GB2AVGBPlan> toRemoveGbpPlanRange)
        {
            this.gBPlaeneField = this.gBPlaeneField.RemoveItem(toRemoveGbpPlanRange);
        }

        public void AddMutationAbschnitt(GB2AVMutationstabelleAbschnitt toAddMutAbschnitt)
        {
            this.zugangField = this.zugangField.AddItem(toAddMutAbschnitt);
        }

        public void AddMutationAbschnitt(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleAbschnitt> toAddMutAbschnittRange)
        {
            this.zugangField = this.zugangField.AddItem(toAddMutAbschnittRange);
        }

        public void RemoveMutationAbschnitt(GB2AVMutationstabelleAbschnitt toRemoveMutAbschnitt)
        {
            this.zugangField = this.zugangField.RemoveItem(toRemoveMutAbschnitt);
        }

        public void RemoveMutationAbschnitt(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleAbschnitt> toRemoveMutAbschnittRange)
        {
            this.zugangField = this.zugangField.RemoveItem(toRemoveMutAbschnittRange);
        }

        /// <remarks/>
        public double Flaechenmass {
            get {
                return this.flaechenmassField;
            }
            set {
                this.flaechenmassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FlaechenmassSpecified {
            get {
                return this.flaechenmassFieldSpecified;
            }
            set {
                this.flaechenmassFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public GB2AVGrundstuecksArtAV GrundstueckArt {
            get {
                return this.grundstueckArtField;
            }
            set {
                this.grundstueckArtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GrundstueckArtSpecified {
            get {
                return this.grundstueckArtFieldSpecified;
            }
            set {
                this.grundstueckArtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string KantonaleUnterArt {
            get {
                return this.kantonaleUnterArtField;
            }
            set {
                this.kantonaleUnterArtField = value;
            }
        }
        
        /// <remarks/>
        public Gemeinde Gemeinde {
            get {
                return this.gemeindeField;
            }
            set {
                this.gemeindeField = value;
            }
        }
        
        /// <remarks/>
        public LetzteVollzogeneMutation letzteVollzogeneMutation {
            get {
                return this.letzteVollzogeneMutationField;
            }
            set {
                this.letzteVollzogeneMutationField = value;
            }
        }
        
        /// <remarks/>
        public Nummer Nummer {
            get {
                return this.nummerField;
            }
            set {
                this.nummerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public GB2AVGBPlan[] GBPlaene {
            get {
                return this.gBPlaeneField;
            }
            set {
                this.gBPlaeneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public GB2AVFlurname[] Flurnamen {
            get {
                return this.flurnamenField;
            }
            set {
                this.flurnamenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public GB2AVGrundstuecksbeschriebBodbdAnteil[] BodbdAnteil {
            get {
                return this.bodbdAnteilField;
            }
            set {
                this.bodbdAnteilField = value;
            }
        }
        
        /// <remarks/>
        public double Korrektur {
            get {
                return this.korrekturField;
            }
            set {
                this.korrekturField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KorrekturSpecified {
            get {
                return this.korrekturFieldSpecified;
            }
            set {
                this.korrekturFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double korrigiertesFlaechenmass {
            get {
                return this.korrigiertesFlaechenmassField;
            }
            set {
                this.korrigiertesFlaechenmassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool korrigiertesFlaechenmassSpecified {
            get {
                return this.korrigiertesFlaechenmassFieldSpecified;
            }
            set {
                this.korrigiertesFlaechenmassFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public GB2AVMutationstabelleAbschnitt[] Zugang {
            get {
                return this.zugangField;
            }
            set {
                this.zugangField = value;
            }
        }
    }
}
