/*
 * Keeps one shared, lazily created object that caches document-scoped settings read from the
 * active document's settings store under the theme Resources.genSettingsThema. The cached values
 * are calculation defaults, section-point auto-create options and complex-label options.
 * LoadSetting fills every cached value and then marks the object as loaded; before that, the
 * getters return the field defaults (0, false or null). ClearInstance drops the cached object, so
 * the next Instance access yields a new, unloaded one that needs LoadSetting again.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using AMUtil = Autodesk.Map.IM.Utilities;
using BELDERIX.IM.CH.Wastewater.Properties;
using System;

namespace BELDERIX.IM.CH.Wastewater.Controllers
{
    public sealed class WasteWaterSettings
    {
        #region BerechnungswerkzeugeDefaultsSettings
        /// <summary>
        /// Holds the integer read for the points key, or -1 when the read falls back; it stays 0
        /// until LoadSetting runs.
        /// </summary>
        private int calcPointsDefault;
        private int calcSectionDefault;
        /// <summary>
        /// Constant keys; each read below passes them under the same theme with
        /// Dependency.Document.
        /// </summary>
        public string ItemKeyCalcPointsDef { get { return "Calculate.Points.Default"; } }
        public string ItemKeyCalcSectionDef { get { return "Calculate.Sections.Default"; } }
        #endregion

        #region SectionPointAutoCreate
        /// <summary>
        /// Holds the parsed distance, or 0.4 when the stored text cannot be converted.
        /// </summary>
        private double createSecPointDefDist;
        private bool createSecPointAutoCreate;
        public string ItemKeyCreSecPointDefDist { get { return "SectionPoints.AutoCreate.Dist"; } }
        public string ItemKeyCreSecPointAutoCreate { get { return "SectionPoints.AutoCreate.Create"; } }
        #endregion

        #region Complex Labelling Settings
        // Hide empty heights
        private bool complexLabelHideEmptyHeightsEnabled;
        // Hide identical heights
        private bool complexLabelHideIdenticalHeightsEnabled;
        // decimal format
        private string complexLabelDecimalFormat;
        // separation char
        private string complexLabelSeparationChar;
        public string ItemKeyComplexLabelHideEmptyHeightsEnabled { get { return "ComplexLabel.HideEmptyHeightsEnabled.Default"; } }
        public string ItemKeyComplexLabelHideIdenticalHeightsEnabled { get { return "ComplexLabel.HideIdenticalHeightsEnabled.Default"; } }
        public string ItemKeyComplexLabelDecimalFormat { get { return "ComplexLabel.ComplexLabelDecimalFormat.Default"; } }
        public string ItemKeyComplexLabelSeparationChar { get { return "ComplexLabel.ComplexLabelSeparationChar.Default"; } }
        #endregion

        #region Public
        public int CalcPointsDefault
        {
            get
            {
                return this.calcPointsDefault;
            }
        }

        public int CalcSectionDefault
        {
            get
            {
                return this.calcSectionDefault;
            }
        }

        public double CreateSecPointDefDist
        {
            get
            {
                return this.createSecPointDefDist;
            }
        }

        public bool CreateSecPointAutoCreate
        {
            get
            {
                return this.createSecPointAutoCreate;
            }
        }

        public bool ComplexLabelHideEmptyHeightsEnabled
        {
            get { return this.complexLabelHideEmptyHeightsEnabled; }
        }

        public bool ComplexLabelHideIdenticalHeightsEnabled
        {
            get {return this.complexLabelHideIdenticalHeightsEnabled; }
        }

        public string ComplexLabelDecimalFormat
        {
            get { return this.complexLabelDecimalFormat; }
        }

        public string ComplexLabelSeparationChar
        {
            get { return this.complexLabelSeparationChar; }
        }
        #endregion
        /// <summary>
        /// Set to true only after all three read steps in LoadSetting have finished.
        /// </summary>
        private bool isLoadSettings = false;

        public bool IsLoadSettings
        {
            get { return isLoadSettings; }
        }

        /// <summary>
        /// If any read throws, the exception propagates and the loaded flag keeps its previous
        /// value.
        /// </summary>
        public void LoadSetting(Document activeDoc)
        {
            ReadCalculationSettings(activeDoc);
            ReadSectionPointAutoCreateSettings(activeDoc);
            ReadComplexLabelSettings(activeDoc);
            this.isLoadSettings = true;
        }

        private void ReadComplexLabelSettings(Document activeDoc)
        {
            // Only a stored 1 enables the option; 0, the fallback -1, or any other integer
            // disables it.
            var hideEmptyHeightsEnabledSetting = activeDoc.Settings.ReadInt32(Resources.genSettingsThema, this.ItemKeyComplexLabelHideEmptyHeightsEnabled, Dependency.Document, -1);
            if(hideEmptyHeightsEnabledSetting == 1)
            {
                this.complexLabelHideEmptyHeightsEnabled = true;
            }
            else
            {
                this.complexLabelHideEmptyHeightsEnabled = false;
            }
            var hideIdenticalHeightsEnabledSetting = activeDoc.Settings.ReadInt32(Resources.genSettingsThema, this.ItemKeyComplexLabelHideIdenticalHeightsEnabled,Dependency.Document, -1);
            if( hideIdenticalHeightsEnabledSetting == 1)
            {
                this.complexLabelHideIdenticalHeightsEnabled = true;
            }
            else
            {
                this.complexLabelHideIdenticalHeightsEnabled = false;
            }
            // The string fallbacks apply when the read cannot supply a stored value, so the format
            // defaults to "#,###,###.00" and the separator to ": ".
            this.complexLabelDecimalFormat = activeDoc.Settings.ReadString(Resources.genSettingsThema, this.ItemKeyComplexLabelDecimalFormat,Dependency.Document, "#,###,###.00");
            this.complexLabelSeparationChar = activeDoc.Settings.ReadString(Resources.genSettingsThema, this.ItemKeyComplexLabelSeparationChar,Dependency.Document,": ");
        }

        private void ReadSectionPointAutoCreateSettings(Document activeDoc)
        {
            try
            {
                this.createSecPointDefDist = Convert.ToDouble(activeDoc.Settings.ReadString(Resources.genSettingsThema, this.ItemKeyCreSecPointDefDist, Dependency.Document));
            }
            catch( Exception ex )
            { 
                // The fallback distance when conversion fails.
                this.createSecPointDefDist = 0.4;
            }

            // Same rule as the label flags: auto-creation is on only when exactly 1 is stored.
            var autoCreate = activeDoc.Settings.ReadInt32(Resources.genSettingsThema, this.ItemKeyCreSecPointAutoCreate, Dependency.Document,-1);
            if (autoCreate == 1)
            {
                this.createSecPointAutoCreate = true;
            }
            else
            {
                this.createSecPointAutoCreate = false;
            }
        }

        private void ReadCalculationSettings(Document activeDoc)
        {
            // Raw integers are stored without range checks, so the fallback -1 reaches callers
            // unchanged.
            this.calcPointsDefault = activeDoc.Settings.ReadInt32(Resources.genSettingsThema, this.ItemKeyCalcPointsDef, Dependency.Document,-1);
            this.calcSectionDefault = activeDoc.Settings.ReadInt32(Resources.genSettingsThema, this.ItemKeyCalcSectionDef, Dependency.Document,-1);
        }

        /// <summary>
        /// Shared by all callers; Instance creates it and ClearInstance resets it.
        /// </summary>
        private static WasteWaterSettings instance;
        public static WasteWaterSettings Instance
        {
            get
            {
                // A newly created object has not been loaded, so callers check IsLoadSettings or
                // call LoadSetting first.
                if (instance == null)
                {
                    instance = new WasteWaterSettings();
                }
                return instance;
            }
        }

        /// <summary>
        /// Callers that still hold the old object keep its loaded values; only later Instance calls
        /// see a fresh one.
        /// </summary>
        public static void ClearInstance()
        {
            instance = null;
        }
    }
}
