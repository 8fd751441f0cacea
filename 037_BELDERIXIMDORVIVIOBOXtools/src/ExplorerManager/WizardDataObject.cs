/*
 * Holds the state that the export and import wizard pages share. The pages keep the export target
 * in Path, the import source in PathImp, and in Action either the all-profiles string or a single
 * profile name. The setters of Action, Path, PathImp and CanCloseSilently raise a property change
 * only when the value actually changes. The SelectAllProfiles setter raises no change
 * notification. Profiles is rebuilt from the connection's tree-explorer groups on every read.
 */
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Explorer;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ExplorerManager
{
    /// <summary>WizardDataObject for Explorer-Manager configuration transfer.</summary>
    class WizardDataObject : Autodesk.Map.IM.Forms.WpfControls.Wizard.WizardDataObject
    {
        private bool selectallprofiles;

        private string action;

        private string path;

        private string pathImp;

        private bool canCloseSilently;

        /// <summary>
        /// This list is reused as a buffer by Profiles and is cleared on each read, so it only
        /// holds the result of the latest read.
        /// </summary>
        private List<string> allProfiles = new List<string>();

        /// <summary>Creates a new instance of the WizardDataObject class.</summary>
        /// <param name="document">The instance of the currently opened document.</param>
        public WizardDataObject(Autodesk.Map.IM.Forms.Document document)
            : base(document)
        {
        }

        /// <summary>
        /// Returns the same connection that the pages reach through Document.Connection.
        /// </summary>
        public TBConnection TbConnection
        {
            get
            {
                return base.Document.Connection;
            }
        }

        /// <summary>
        /// Returns a new, sorted array of group names on each read. Duplicate names are kept, and
        /// with no groups the array is empty.
        /// </summary>
        public string[] Profiles
        {
            get
            {
                this.allProfiles.Clear();
                foreach (TreeGroup current in base.Document.Connection.TreeExplorer.Groups)
                {
                    this.allProfiles.Add(current.Name);
                }
                this.allProfiles.Sort();
                return this.allProfiles.ToArray();
            }
        }

        public bool SelectAllProfiles
        {
            get
            {
                return this.selectallprofiles;
            }
            set
            {
                this.selectallprofiles = value;
            }
        }

        public string Action
        {
            get
            {
                return this.action;
            }
            set
            {
                // The static string.Equals accepts null, so null and an empty string count as
                // different values. Assigning the current value again raises no event.
                if (!string.Equals(this.action, value))
                {
                    this.action = value;
                    base.OnPropertyChanged("Action");
                }
            }
        }

        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                if (!string.Equals(this.path, value))
                {
                    this.path = value;
                    base.OnPropertyChanged("Path");
                }
            }
        }

        public string PathImp
        {
            get
            {
                return this.pathImp;
            }
            set
            {
                if (!string.Equals(this.pathImp, value))
                {
                    this.pathImp = value;
                    base.OnPropertyChanged("PathImp");
                }
            }
        }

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
                    base.OnPropertyChanged("CanCloseSilently");
                }
            }
        }
    }
}
