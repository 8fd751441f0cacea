/*
 * Shared state of one wizard run, used as the data context of its pages. Path is the export target
 * and PathImp the import source. CanCloseSilently is read by the window's closing handler, and
 * TbConnection returns the document's connection on each access. Each setter raises
 * PropertyChanged only when the value actually changes.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;

namespace BELDERIX.IM.Metadata.DocumentPlugIns.Configuration
{
    class WizardDataObject : Autodesk.Map.IM.Forms.WpfControls.Wizard.WizardDataObject
    {
        private string path;
        private string pathImp;
        private bool canCloseSilently;
        public WizardDataObject(Document document) : base(document)
        {
            
        }

        public TBConnection TbConnection
        {
            get { return Document.Connection; }
        }

        public string Path
        {
            get { return path; }
            set
            {
                // String.Equals here is an ordinal, null-aware comparison, so a change that only
                // alters letter case still raises the notification.
                if (!global::System.String.Equals(path, value))
                {
                    path = value;
                    OnPropertyChanged("Path");
                }
            }
        }

        public string PathImp
        {
            get { return pathImp; }
            set
            {
                if (!global::System.String.Equals(pathImp, value))
                {
                    pathImp = value;
                    OnPropertyChanged("PathImp");
                }
            }
        }

        public bool CanCloseSilently
        {
            get { return canCloseSilently; }
            set
            {
                if (canCloseSilently != value)
                {
                    canCloseSilently = value;
                    OnPropertyChanged("CanCloseSilently");
                }
            }
        }
    }
}
