using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(TypeName = "GB2AV.Grundstuecksbeschrieb.Liegenschaft", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    public partial class GB2AVGrundstuecksbeschriebLiegenschaft : LiegenschaftRerangeAreaExtension, ILiegenschaft
    {
        #region Private Fields

        private GB2AVGBPlan[] gBPlaeneField;
        private GB2AVFlurname[] flurnamenField;
        private GB2AVGrundstuecksbeschriebBodbdAnteil[] bodbdAnteilField;

        private double flaechenmassField;
        private bool flaechenmassFieldSpecified;

        private GB2AVGrundstuecksArtAV grundstueckArtField;
        private bool grundstueckArtFieldSpecified;

        private string kantonaleUnterArtField;

        private Gemeinde gemeindeField;
        private LetzteVollzogeneMutation letzteVollzogeneMutationField;
        private Nummer nummerField;

        #endregion

        #region Public Methods

        public string GetTID()
        {
            return this.TID;
        }

        public string GetLiegenschaftNummer()
        {
            if (Nummer != null)
            {
                if (!string.IsNullOrEmpty(Nummer.GB2AVGrundstueckNummer.NummerZusatz))
                {
                    return $"{Nummer.GB2AVGrundstueckNummer.Nummer}.{Nummer.GB2AVGrundstueckNummer.NummerZusatz}";
                }

                if (!string.IsNullOrEmpty(Nummer.GB2AVGrundstueckNummer.SubKreis))
                {
                    return $"{Nummer.GB2AVGrundstueckNummer.Nummer} ({Nummer.GB2AVGrundstueckNummer.SubKreis})";
                }

                return Nummer.GB2AVGrundstueckNummer.Nummer;
            }
            else
            {
                return string.Empty;
            }
        }

        public bool RerangeLandcoversAreas()
        {
            return RerangeLandcoversAreas(Flaechenmass, BodbdAnteil);
        }

        #endregion

        #region Add/Remove Methods

        public void AddBodbdAnteil(GB2AVGrundstuecksbeschriebBodbdAnteil toAddBodbdAnteil)
        {
            this.bodbdAnteilField = ArrayExtensions.AddItem(bodbdAnteilField, toAddBodbdAnteil);
        }

        public void AddBodbdAnteil(IEnumerable<GB2AVGrundstuecksbeschriebBodbdAnteil> toAddBodbdAnteilRange)
        {
            this.bodbdAnteilField = ArrayExtensions.AddItem(bodbdAnteilField, toAddBodbdAnteilRange);
        }

        public void RemoveBodbdAnteil(GB2AVGrundstuecksbeschriebBodbdAnteil toRemoveBodbdAnteil)
        {
            this.bodbdAnteilField = ArrayExtensions.RemoveItem(bodbdAnteilField, toRemoveBodbdAnteil);
        }

        public void RemoveBodbdAnteil(IEnumerable<GB2AVGrundstuecksbeschriebBodbdAnteil> toRemoveBodbdAnteilRange)
        {
            this.bodbdAnteilField = ArrayExtensions.RemoveItem(bodbdAnteilField, toRemoveBodbdAnteilRange);
        }



        public void AddFlurname(GB2AVFlurname toAddFlurname)
        {
            this.flurnamenField = ArrayExtensions.AddItem(flurnamenField, toAddFlurname);
        }

        public void AddFlurname(IEnumerable<GB2AVFlurname> toAddFlurnameRange)
        {
            this.flurnamenField = ArrayExtensions.AddItem(flurnamenField, toAddFlurnameRange);
        }

        public void RemoveFlurname(GB2AVFlurname toRemoveFlurname)
        {
            this.flurnamenField = ArrayExtensions.RemoveItem(flurnamenField, toRemoveFlurname);
        }

        public void RemoveFlurname(IEnumerable<GB2AVFlurname> toRemoveFlurnameRange)
        {
            this.flurnamenField = ArrayExtensions.RemoveItem(flurnamenField, toRemoveFlurnameRange);
        }



        public void AddGbpPlan(GB2AVGBPlan toAddGbpPlan)
        {
            this.gBPlaeneField = ArrayExtensions.AddItem(gBPlaeneField, toAddGbpPlan);
        }

        public void AddGbpPlan(IEnumerable<GB2AVGBPlan> toAddGbpPlanRange)
        {
            this.gBPlaeneField = ArrayExtensions.AddItem(gBPlaeneField, toAddGbpPlanRange);
        }

        public void RemoveGbpPlan(GB2AVGBPlan toRemoveGbpPlan)
        {
            this.gBPlaeneField = ArrayExtensions.RemoveItem(gBPlaeneField, toRemoveGbpPlan);
        }

        public void RemoveGbpPlan(IEnumerable<GB2AVGBPlan> toRemoveGbpPlanRange)
        {
            this.gBPlaeneField = ArrayExtensions.RemoveItem(gBPlaeneField, toRemoveGbpPlanRange);
        }


        public void SetFlaechenMass(double? newValue)
        {
            this.flaechenmassFieldSpecified = newValue.HasValue;
            this.flaechenmassField = newValue.GetValueOrDefault();
        }

        public double? GetFlaechenmass()
        {
            if (!flaechenmassFieldSpecified)
            {
                return default(double?);
            }

            return new double?(this.flaechenmassField);
        }

        public void SetAvGrundstuecksArtAv(GB2AVGrundstuecksArtAV? newValue)
        {
            this.grundstueckArtFieldSpecified = newValue.HasValue;
            this.grundstueckArtField = newValue.GetValueOrDefault();
        }

        public GB2AVGrundstuecksArtAV? GetAvGrundstuecksArtAv()
        {
            if (!grundstueckArtFieldSpecified)
            {
                return default(GB2AVGrundstuecksArtAV?);
            }

            return new GB2AVGrundstuecksArtAV?(this.grundstueckArtField);
        }

        #endregion
        #region Properties

        public double Flaechenmass
        {
            get
            {
                return this.flaechenmassField;
            }
            set
            {
                this.flaechenmassField = value;
            }
        }

        [XmlIgnore]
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

        public GB2AVGrundstuecksArtAV GrundstueckArt
        {
            get
            {
                return this.grundstueckArtField;
            }
            set
            {
                this.grundstueckArtField = value;
            }
        }

        [XmlIgnore]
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

        public string KantonaleUnterArt
        {
            get
            {
                return this.kantonaleUnterArtField;
            }
            set
            {
                this.kantonaleUnterArtField = value;
            }
        }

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

        [XmlArrayItem(IsNullable = false)]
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

        [XmlArrayItem(IsNullable = false)]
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

        [XmlArrayItem(IsNullable = false)]
        public GB2AVGrundstuecksbeschriebBodbdAnteil[] BodbdAnteil
        {
            get
            {
                return this.bodbdAnteilField;
            }
            set
            {
                this.bodbdAnteilField = value;
            }
        }
    }

    #endregion
}
