namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;

    /// <remarks />
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "GB2AV.Grundstuecksbeschrieb.Flaeche", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebFlaeche : ILiegenschaft
    {
        public string GetTID()
        {
            return ((GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche)this).TID;
        }

        public string GetLiegenschaftNummer()
        {
            if (this.Nummer != null)
            {
                if (!string.IsNullOrEmpty(Nummer.GB2AVGrundstueckNummer.NummerZusatz))
                {
                    return $"{Nummer.GB2AVGrundstueckNummer.Nummer}.{Nummer.GB2AVGrundstueckNummer.NummerZusatz}";
                }

                if (!string.IsNullOrEmpty(Nummer.GB2AVGrundstueckNummer.SubKreis))
                {
                    return string.Format("{0} ({1})", Nummer.GB2AVGrundstueckNummer.Nummer, Nummer.GB2AVGrundstueckNummer.SubKreis);
                }

                return Nummer.GB2AVGrundstueckNummer.Nummer;
            }

            return string.Empty;
        }

        public bool RerangeLandcoversAreas() { 
            int bodbdAnteilCount = 0;
            bool isBuildingCoverInvolved = false;
            var landParcelArea = this.Flaechenmass;
            double bodbdAnteilArea = 0, totalBuildingAreas = 0, totalLandAreas = 0;

            foreach (var bodbdAnteil in this.BodbdAnteil) {
                bodbdAnteilCount++;
                if (bodbdAnteil.Art == GB2AVBBArt.Gebaeude) {
                    totalBuildingAreas += bodbdAnteil.Flaechenmass;
                    isBuildingCoverInvolved = true;
                }
                else {
                    totalLandAreas += bodbdAnteil.Flaechenmass;
                }

                bodbdAnteilArea += bodbdAnteil.Flaechenmass;
            }

            if (isBuildingCoverInvolved && bodbdAnteilCount == 1) {
                this.BodbdAnteil[0].Flaechenmass = landParcelArea;
                return true;
            }

            GB2AVGrundstuecksbeschriebBodbdAnteil landCoverWithMostChanges = null;
            var percent = totalLandAreas / 100.0;
            var difference = landParcelArea - bodbdAnteilArea;

            double tmpNewTotalLandAreas = 0;

            foreach (var bodbdAnteil in this.BodbdAnteil) {
                if (bodbdAnteil.Art == GB2AVBBArt.Gebaeude) {
                    continue;
                }

                var factor = percent != 0 ? bodbdAnteil.Flaechenmass / percent : 0;
                var newArea = bodbdAnteil.Flaechenmass + (difference / 100.0) * factor;
                bodbdAnteil.Flaechenmass = newArea;
                tmpNewTotalLandAreas += newArea;

                if (landCoverWithMostChanges == null ||
                    bodbdAnteil.Flaechenmass > landCoverWithMostChanges.Flaechenmass)
                {
                    landCoverWithMostChanges = bodbdAnteil;
                }
            }

            var missingArea = (landParcelArea - totalBuildingAreas) - tmpNewTotalLandAreas;
            if (landCoverWithMostChanges != null) {
                landCoverWithMostChanges.Flaechenmass += missingArea;
            }

            return true;
        }

        /// <remarks />
        public GB2AVGrundstuecksbeschriebBodbdAnteil[] BodbdAnteil
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public void SetGrundstuecksArt(GB2AVGrundstuecksArtAV? grundstuecksArt)
        {
            this.grundstueckArtFieldSpecified = grundstuecksArt.HasValue;
            this.grundstueckArtField = grundstuecksArt.GetValueOrDefault();
        }

        public void AddFlurname(GB2AVFlurname toAddFlurname)
        {
            this.flurnamenField = ArrayExtensions.AddItem(this.flurnamenField, toAddFlurname);
        }

        public void AddFlurname(System.Collections.Generic.IEnumerable<GB2AVFlurname> toAddFlurnameRange)
        {
            this.flurnamenField = ArrayExtensions.AddItem(this.flurnamenField, toAddFlurnameRange);
        }

        public void RemoveFlurname(GB2AVFlurname toRemoveFlurname)
        {
            this.flurnamenField = ArrayExtensions.RemoveItem(this.flurnamenField, toRemoveFlurname);
        }

        public void RemoveFlurname(System.Collections.Generic.IEnumerable<GB2AVFlurname> toRemoveFlurnameRange)
        {
            this.flurnamenField = ArrayExtensions.RemoveItem(this.flurnamenField, toRemoveFlurnameRange);
        }

        public void AddGbpPlan(GB2AVGBPlan toAddGbpPlan)
        {
            this.gBPlaeneField = ArrayExtensions.AddItem(this.gBPlaeneField, toAddGbpPlan);
        }

        public void AddGbpPlan(System.Collections.Generic.IEnumerable<GB2AVGBPlan> toAddGbpPlanRange)
        {
            this.gBPlaeneField = ArrayExtensions.AddItem(this.gBPlaeneField, toAddGbpPlanRange);
        }

        public void RemoveGbpPlan(GB2AVGBPlan toRemoveGbpPlan)
        {
            this.gBPlaeneField = ArrayExtensions.RemoveItem(this.gBPlaeneField, toRemoveGbpPlan);
        }

        public void RemoveGbpPlan(System.Collections.Generic.IEnumerable<GB2AVGBPlan> toRemoveGbpPlanRange)
        {
            this.gBPlaeneField = ArrayExtensions.RemoveItem(this.gBPlaeneField, toRemoveGbpPlanRange);
        }

		public void SetFlaechenMass(double? newValue) {
			this.flaechenmassFieldSpecified = (newValue != null);
			this.flaechenmassField = newValue.GetValueOrDefault();
		}
		
		public double? GetFlaechenmass() {
			if ((this.flaechenmassFieldSpecified == false)) {
				return null;
			}
			else {
				return this.flaechenmassField;
			}
		}
		
		public void SetAvGrundstuecksArtAv(GB2AVGrundstuecksArtAV? newValue) {
			this.grundstueckArtFieldSpecified = (newValue != null);
			this.grundstueckArtField = newValue.GetValueOrDefault();
		}
		
		public GB2AVGrundstuecksArtAV? GetAvGrundstuecksArtAv() {
			if ((this.grundstueckArtFieldSpecified == false)) {
				return null;
			}
			else {
				return this.grundstueckArtField;
			}
		}

        /// <remarks />
        
        public double Flaechenmass {
    		get {
    			return this.flaechenmassField;
    		}
    		set {
    			this.flaechenmassField = value;
    		}
    	}

        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FlaechenmassSpecified
        {
            get
            {
                return this.flaechenmassFieldSpecified;
            }
            set
            {
                this.flaechenmassFieldSpecified = value;
            }
        }

        /// <remarks />

        public GB2AVGrundstuecksArtAV GrundstueckArt {
            get {
                return this.grundstueckArtField;
            }
            set {
                this.grundstueckArtField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GrundstueckArtSpecified
        {
            get
            {
                return this.grundstueckArtFieldSpecified;
            }
            set
            {
                this.grundstueckArtFieldSpecified = value;
            }
        }

        /// <remarks />

        public string KantonaleUnterArt {
            get {
                return this.kantonaleUnterArtField;
            }
            set {
                this.kantonaleUnterArtField = value;
            }
        }

        /// <remarks />
        public Gemeinde Gemeinde
        {
            get
            {
                return this.gemeindeField;
            }
            set
            {
                this.gemeindeField = value;
            }
        }

        /// <remarks />
        public LetzteVollzogeneMutation letzteVollzogeneMutation
        {
            get
            {
                return this.letzteVollzogeneMutationField;
            }
            set
            {
                this.letzteVollzogeneMutationField = value;
            }
        }

        /// <remarks />
        public Nummer Nummer
        {
            get
            {
                return this.nummerField;
            }
            set
            {
                this.nummerField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public GB2AVGBPlan[] GBPlaene
        {
            get
            {
                return this.gBPlaeneField;
            }
            set
            {
                this.gBPlaeneField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public GB2AVFlurname[] Flurnamen
        {
            get
            {
                return this.flurnamenField;
            }
            set
            {
                this.flurnamenField = value;
            }
        }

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
    }
}
