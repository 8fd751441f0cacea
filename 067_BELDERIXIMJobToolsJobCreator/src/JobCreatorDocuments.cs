/*
 * Builds the list of open documents offered by the job creator. Only documents whose connection
 * has jobs enabled and at least one template visible to the current user are wrapped in
 * JobCreatorDocument, in the order the source yields them, and enumeration returns those wrappers
 * as plain objects.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Forms;
using System.Collections;

namespace BELDERIX.IM.JobTools.JobCreator
{
    class JobCreatorDocuments : IEnumerable
    {
        ArrayList documents = new ArrayList();

        public JobCreatorDocuments(IEnumerable docs)
        {
            foreach (Document doc in docs)
            {
                if (doc.Connection.IsJobEnabled && this.HasValidJobTemplates(doc))
                {
                    JobCreatorDocument jobdoc = new JobCreatorDocument(doc);
                    this.documents.Add(jobdoc);
                }
            }
        }

        private bool HasValidJobTemplates(Document doc)
        {
            foreach (JobTemplate template in doc.Connection.JobTemplates)
            {
                if (JobCreatorDocument.IsJobTemplateVisibleToUser(template, doc.ApplicationObject.User))
                {
                    return true;
                }
            }
            return false;
        }

        public IEnumerator GetEnumerator()
        {
            return documents.GetEnumerator();
        }
    }
}
