namespace BELDERIX.IM.CH.AVGBS.Converter.Domain {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Mutationstabelle.AVMutation", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelleAVMutation {
        
        private string beschriebField;
        
        private string dateinamePlanField;
        
        private string endeTechnBereitField;
        
        private GB2AVMutationstabelleAVMutationIstProjektMutation istProjektMutationField;
        
        private GB2AVMutationstabelleAVMutationMutationsNummer mutationsNummerField;
        
        private GB2AVGrundstueckNummer[] geloeschteGrundstueckeField;
        
        
        public string GetTID()
        {
            var t = (GB2AVMutationstabelleGB2AVMutationstabelleAVMutation)this;
            return t.TID;
        }
        
        
        public void AddMutationAbschnitt(GB2AVGrundstueckNummer toAddGrundstueckNummer)
        {
            this.geloeschteGrundstueckeField = this.geloeschteGrundstueckeField.AddItem(toAddGrundstueckNummer);
        }
        
        
        public void AddMutationAbschnitt(System.Collections.Generic.IEnumerable<GB2AVGrundstueckNummer> toAddGrundstueckNummerRange)
        {
            this.geloeschteGrundstueckeField = this.geloeschteGrundstueckeField.AddItem(toAddGrundstueckNummerRange);
        }
        
        public void RemoveMutationAbschnitt(GB2AVGrundstueckNummer toRemoveGrundstueckNummer)
        {
            this.geloeschteGrundstueckeField = this.geloeschteGrundstueckeField.RemoveItem(toRemoveGrundstueckNummer);
        }
        
        
        public void RemoveMutationAbschnitt(System.Collections.Generic.IEnumerable<GB2AVGrundstueckNummer> toRemoveMutGrundstueckNummerRange)
        {
            this.geloeschteGrundstueckeField = this.geloeschteGrundstueckeField.RemoveItem(toRemoveMutGrundstueckNummerRange);
        }

        /// <remarks/>
        public string Beschrieb {
            get {
                return this.beschriebField;
            }
            set {
                this.beschriebField = value;
            }
        }
        
        /// <remarks/>
        public string DateinamePlan {
            get {
                return this.dateinamePlanField;
            }
            set {
                this.dateinamePlanField = value;
            }
        }
        
        /// <remarks/>
        public string EndeTechnBereit {
            get {
                return this.endeTechnBereitField;
            }
            set {
                this.endeTechnBereitField = value;
            }
        }
        
        /// <remarks/>
        public GB2AVMutationstabelleAVMutationIstProjektMutation istProjektMutation {
            get {
                return this.istProjektMutationField;
            }
            set {
                this.istProjektMutationField = value;
            }
        }
        
        /// <remarks/>
        public GB2AVMutationstabelleAVMutationMutationsNummer MutationsNummer {
            get {
                return this.mutationsNummerField;
            }
            set {
                this.mutationsNummerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public GB2AVGrundstueckNummer[] geloeschteGrundstuecke {
            get {
                return this.geloeschteGrundstueckeField;
            }
            set {
                this.geloeschteGrundstueckeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Mutationstabelle.Flaeche", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelleFlaeche : ILiegenschaft {
        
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
        
        private double korrekturField;
        
        private bool korrekturFieldSpecified;
        
        private double korrigiertesFlaechenmassField;
        
        private bool korrigiertesFlaechenmassFieldSpecified;
        
        public string GetTID()
        {
            var t = (GB2AVMutationstabelleGB2AVMutationstabelleFlaeche)this;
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

        public bool RerangeLandcoversAreas()
        {
            return true;
        }
        
        /// <remarks/>
        public GB2AVGrundstuecksbeschriebBodbdAnteil[] BodbdAnteil {
            get
            {
                return null;
            }
            set
            {
            }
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
    }

    public class LiegenschaftRerangeAreaExtension
    {
        /// <summary>
        /// Rerange Landcover area of property.
        /// </summary>
        public bool RerangeLandcoversAreas(double propertyArea, GB2AVGrundstuecksbeschriebBodbdAnteil[] landcoverAreas)
        {
            int countAreas = 0;
            var isBuildingCoverInvolved = false;
            double totalLandcoverAreaSum = 0;
            double totalBuildingAreas = 0;
            double totalLandAreas = 0;

            foreach (var landcoverArea in landcoverAreas)
            {
                countAreas++;

                if (landcoverArea.Art == GB2AVBBArt.Gebaeude)
                {
                    totalBuildingAreas += landcoverArea.Flaechenmass;
                    isBuildingCoverInvolved = true;
                }
                else
                {
                    totalLandAreas += landcoverArea.Flaechenmass;
                }

                totalLandcoverAreaSum += landcoverArea.Flaechenmass;
            }

            var diffLandcoverareasAndPropertyArea = propertyArea - totalLandcoverAreaSum;

            // In case there is building landcover (Gebaeude)
            // and that's the only area => assign everything to this area.
            if (isBuildingCoverInvolved && countAreas == 1)
            {
                landcoverAreas[0].Flaechenmass = propertyArea;
                return true;
            }

            GB2AVGrundstuecksbeschriebBodbdAnteil maxSRFArea = null;
            
            var anteilFactor = totalLandAreas / 100;

            double inc = 0;
            foreach (var landcoverArea in landcoverAreas)
            {
                if (landcoverArea.Art != GB2AVBBArt.Gebaeude)
                {
                    var factor = anteilFactor != 0 ? landcoverArea.Flaechenmass / anteilFactor : 0;

                    var newArea = System.Math.Round(landcoverArea.Flaechenmass + (diffLandcoverareasAndPropertyArea / 100 * factor), 0);
                    landcoverArea.Flaechenmass = newArea;
                    inc += newArea;

                    if (maxSRFArea == null || landcoverArea.Flaechenmass > maxSRFArea.Flaechenmass)
                    {
                        maxSRFArea = landcoverArea;
                    }
                }
            }

            var diff = propertyArea - (inc + totalBuildingAreas);
            if (diff != 0 && maxSRFArea != null)
            {
                maxSRFArea.Flaechenmass = maxSRFArea.Flaechenmass + diff;
            }

            return true;
        }
    }
}
