/*
 * Wraps one open document for the job creator and keeps two per-document choices in its settings
 * under section JOBCREATOR: whether it is ticked and which job template it uses. Both are read
 * once in the constructor and written back each time their property is set. The static visibility
 * test is shared with the form and the document list to hide templates restricted for the current
 * user.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;

namespace BELDERIX.IM.JobTools.JobCreator
{
    class JobCreatorDocument
    {
        Document _Document;

        bool _UseDocument;

        JobTemplate _UsedJobTemplate;

        public JobCreatorDocument(Document doc)
        {
            _Document = doc;
            ReadSettingDocument();
            ReadSettingJobTemplate();
        }

        public Document Document
        {
            get
            {
                return _Document;
            }
        }
        public bool UseDocument
        {
            get
            {
                return _UseDocument;
            }
            set
            {
                _UseDocument = value;
                WriteSettingDocument();
            }
        }
        public JobTemplate UsedJobTemplate
        {
            get
            {
                return _UsedJobTemplate;
            }
            set
            {
                _UsedJobTemplate = value;
                WriteSettingJobTemplate();
            }
        }

        public override string ToString()
        {
            string value = _Document.Name;
            if (this._UsedJobTemplate != null)
            {
                value += " : " + this._UsedJobTemplate.Name;
            } 
            return value;
        }

        /// <summary>
        /// Returns true as soon as one of the user's groups is missing from the template's
        /// restriction list: a user in A and B with only A listed gets true, with A and B listed
        /// gets false, and a user with no groups always gets false.
        /// </summary>
        public static bool IsJobTemplateVisibleToUser(
            JobTemplate template, User user)
        {
            foreach (UserGroup usergroup in user.UserGroups)
            {
                if (!template.UserGroupRestrictionList.ContainsUserGroup(usergroup))
                {
                    return true;
                }
            }
            return false;
        }

        private void WriteSettingDocument()
        {
            Document.Settings.Write("JOBCREATOR", "USEDOCUMENT",
                Dependency.CURRENT_DOCUMENT, _UseDocument);
        }

        /// <summary>
        /// Stores the template by ID, or 0 when none is set.
        /// </summary>
        private void WriteSettingJobTemplate()
        {
            long id = 0;
            if (this._UsedJobTemplate != null)
            {
                id = this._UsedJobTemplate.ID;
            }
            Document.Settings.Write("JOBCREATOR", "JOBTEMPLATE",
                Dependency.CURRENT_DOCUMENT, id);
        }

        private void ReadSettingDocument()
        {
            _UseDocument = Document.Settings.ReadBoolean("JOBCREATOR",
                "USEDOCUMENT", Dependency.CURRENT_DOCUMENT, false);
        }

        /// <summary>
        /// Keeps the stored template only if it still exists and is visible to the user. A stored
        /// template that has become hidden leaves the field null, so the write stores 0 in its
        /// place; a stored 0 or unknown ID also leaves null, and the form later assigns the first
        /// visible template when the document is ticked.
        /// </summary>
        private void ReadSettingJobTemplate()
        {
            long id = Document.Settings.ReadInt64("JOBCREATOR", "JOBTEMPLATE",
                Dependency.CURRENT_DOCUMENT, 0L);
            _UsedJobTemplate = null;
            foreach (JobTemplate item in Document.Connection.JobTemplates)
            {
                if (item.ID == id && IsJobTemplateVisibleToUser(item, Document.ApplicationObject.User))
                {
                    _UsedJobTemplate = item;
                }
                if (item.ID == id && !IsJobTemplateVisibleToUser(item, Document.ApplicationObject.User))
                {
                    this.WriteSettingJobTemplate();
                }
            }
        }
    }
}
