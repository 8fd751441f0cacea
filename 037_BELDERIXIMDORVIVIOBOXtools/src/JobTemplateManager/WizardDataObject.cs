/*
 * Holds the state that one job template wizard run shares between its pages and the plug-in: the
 * chosen export and import paths, an action string, a select-all flag, and whether the window may
 * close without confirmation. The path, action and close properties raise PropertyChanged only
 * when the value really changes, so bound pages are notified once per change.
 */
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.DORVIVIO.BOXtools.JobTemplateManager
{
    internal class WizardDataObject : Autodesk.Map.IM.Forms.WpfControls.Wizard.WizardDataObject
    {
        private List<string> allTemplates = new List<string>();

        public string[] Templates
        {
            get
            {
                // Each read rebuilds the list from the connection's job templates, sorts it with
                // the default string comparer, and returns a new array, so callers never hold the
                // internal list.
                this.allTemplates.Clear();
                // alle vorhandenen Templates holen und die Namen sortiert in die Liste anhängen
                foreach (Autodesk.Map.IM.Data.Jobs3.JobTemplate jt in Document.Connection.JobTemplates)
                {
                    this.allTemplates.Add(jt.Name);
                }
                this.allTemplates.Sort();

                return this.allTemplates.ToArray();
            }
        }

        private bool selectalltemplates = false;
        /// <summary>
        /// Unlike the other properties, this setter raises no change notification.
        /// </summary>
        public bool SelectAllTemplates
        {
            get { return selectalltemplates; }
            set { selectalltemplates = value; }
        }

        private string action;

        public string Action
        {
            get { return action; }
            set
            {
                // string.Equals treats two nulls as equal and compares ordinally, so setting the
                // same text again raises nothing.
                if (!(string.Equals(action, value)))
                {
                    action = value;
                    OnPropertyChanged("Action");
                }
            }
        }

        private string path;

        public string Path
        {
            get { return path; }
            set
            {
                if (!(string.Equals(path, value)))
                {
                    path = value;
                    OnPropertyChanged("Path");
                }
            }
        }

        private string pathImp;

        public string PathImp
        {
            get { return pathImp; }
            set
            {
                if (!(string.Equals(pathImp, value)))
                {
                    pathImp = value;
                    OnPropertyChanged("PathImp");
                }
            }
        }

        /// <summary>
        /// False by default, so closing the wizard window prompts the user until something sets
        /// this to true.
        /// </summary>
        private bool canCloseSilently = false;

        public bool CanCloseSilently
        {
            get
            {
                return this.canCloseSilently;
            }
            set
            {
                if (this.canCloseSilently != value)
                {
                    this.canCloseSilently = value;
                    OnPropertyChanged("CanCloseSilently");
                }
            }
        }


        public WizardDataObject(Autodesk.Map.IM.Forms.Document document)
            : base(document)
        {
        }
    }
}
