using BELDERIX.IM.CH.AVGBS;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;
using BELDERIX.IM.CH.AVGBS.Implementations;

namespace BELDERIX.LM.AG.AVGBS
{
    /// <summary>
    /// Implementierung des BELDERIX-Auftrags für den Datenabzug der Mutationen nach AV-Qualität
    /// für den Kanton Aargau
    /// </summary>
    class ImplementationAG : Implementation
    {
        #region Abstrake properties -------------------------------------------------------------

        /// <summary>
        /// Eindeutiger Identifikator der Implementierung
        /// </summary>
        public override string Identificator
        {
            // Must match the key in the Implementation attribute of MutationFactoryAG so the
            // factory is tied to this implementation.
            get { return "AG"; }
        }

        /// <summary>
        /// Name der Implementierung
        /// </summary>
        public override string Name
        {
            // Taken from the resources so the display text can be localized without changing code.
            get { return Properties.Resources.ImplementationName; }
        }

        /// <summary>
        /// Beschreibung der Implementierung
        /// </summary>
        public override string Description
        {
            get { return Properties.Resources.ImplementationDescription; }
        }

        #endregion Abstrake properties ----------------------------------------------------------
    }
}
