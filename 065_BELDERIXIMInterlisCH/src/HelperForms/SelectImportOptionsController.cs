/*
 * Holds the three options chosen in SelectImportOptions for the caller to read after the dialog
 * returns. The constructor sets no model and both flags to false, so a controller the dialog never
 * writes leads to no model or forms import.
 */
using System.Windows.Forms;

namespace BELDERIX.IM.InterlisCH.HelperForms
{
    /// <summary>
    /// Class that acts as controller for the information to handle during the Interlis2 forms import.
    /// </summary>
    public class SelectImportOptionsController
    {
        // ===== members ==========
        private ILImodelType _ILImodelType;


        private bool _formsImport;
        /// <summary>
        /// Meaningful only when _formsImport is true, because the dialog keeps it false otherwise.
        /// </summary>
        private bool _formsSetLocked;
        // ===== properties ==========
        public ILImodelType ILImodelType
        {
            get { return _ILImodelType; }
            set { _ILImodelType = value; }
        }


        public bool FormsImport
        {
            get { return _formsImport; }
            set { _formsImport = value; }
        }

        public bool FormsSetLocked
        {
            get { return _formsSetLocked; }
            set { _formsSetLocked = value; }
        }

        // ===== constructors ======

        public SelectImportOptionsController()
        {
            ILImodelType = ILImodelType.none;
            FormsImport = false;
            FormsSetLocked = false;
        }
    }
}
