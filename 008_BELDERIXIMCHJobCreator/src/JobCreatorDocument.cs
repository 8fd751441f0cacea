/*
 * Wraps a Document together with two per-user settings, a use-document flag and a chosen job
 * template, kept in the document's settings store under the JOBCREATOR section. The constructor
 * loads both values, each property setter writes its value back at once, and loading drops a
 * stored template the user can no longer see. JobCreatorDocuments builds the list of wrappers,
 * keeping only job-enabled documents that offer the current user at least one visible template.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Data.Sys;

namespace BELDERIX.IM.CH.JobCreator
{
  class JobCreatorDocument
  {
    private Document _Document = null;
    private Boolean _UseDocument;
    private JobTemplate _UsedJobTemplate;

    /// <summary>
    /// _Document must be assigned before the two reads, since both go through the Document
    /// property.
    /// </summary>
    public JobCreatorDocument(Document doc)
    {
      _Document = doc;
      ReadSettingDocument();
      ReadSettingJobTemplate();
    }
    public Document Document
    {
      get { return _Document; }
    }
    public Boolean UseDocument
    {
      set
      {
        _UseDocument = value;
        WriteSettingDocument();
      }
      get
      {
        return _UseDocument;
      }
    }
    public JobTemplate UsedJobTemplate
    {
      set
      {
        _UsedJobTemplate = value;
        WriteSettingJobTemplate();
      }
      get
      {
        return _UsedJobTemplate;
      }
    }
    /// <summary>
    /// Gives for example "Name : TemplateName", or only the document name when no template is
    /// chosen.
    /// </summary>
    public override String ToString()
    {
      String str = _Document.Name;
      if (_UsedJobTemplate != null)
        str = str + " : " + _UsedJobTemplate.Name;
      return str;
    }
    /// <summary>
    /// Returns true as soon as one of the user's groups is missing from the template's restriction
    /// list, and false when the user has no groups or every group is listed; for example, a user in
    /// groups A and B with a list holding only A gets true once B is checked.
    /// </summary>
    public static Boolean IsJobTemplateVisibleToUser(JobTemplate template, User user)
    {
      //Example: The user is member of user group A. The template is accessable by the user groups A and B. Hence the template is available!
      //Example: The user is member of user group A. The template is accessable by the user groups B and C. Hence the template is not available!
      Boolean result = false;
      foreach (UserGroup group in user.UserGroups)
      {
        result = !(template.UserGroupRestrictionList.ContainsUserGroup(group));
        if (result)
          break;
      }
      return result;
    }
    private void WriteSettingDocument()
    {
      Document.Settings.Write("JOBCREATOR", "USEDOCUMENT", Dependency.User, _UseDocument);
    }
    /// <summary>
    /// No chosen template is stored as 0, the same value the read falls back to when nothing was
    /// written.
    /// </summary>
    private void WriteSettingJobTemplate()
    {
      long lValue = 0;
      if (_UsedJobTemplate != null)
        lValue = _UsedJobTemplate.ID;
      Document.Settings.Write("JOBCREATOR", "JOBTEMPLATE", Dependency.User, lValue);
    }
    private void ReadSettingDocument()
    {
      this._UseDocument = Document.Settings.ReadBoolean("JOBCREATOR", "USEDOCUMENT", Dependency.User, false);
    }
    private void ReadSettingJobTemplate()
    {
      long lValue = Document.Settings.ReadInt64("JOBCREATOR", "JOBTEMPLATE", Dependency.User, 0);
      _UsedJobTemplate = null;
      foreach (JobTemplate template in Document.Connection.JobTemplates)
      {
        //map settings to template
        if (template.ID == lValue && IsJobTemplateVisibleToUser(template, Document.Application.User))
          _UsedJobTemplate = template;
        //Clear settings if template is not accessible any more
        if (template.ID == lValue && !IsJobTemplateVisibleToUser(template, Document.Application.User))
          WriteSettingJobTemplate();
      }
    }
  }
  class JobCreatorDocuments : IEnumerable
  {
    private ArrayList documents = new ArrayList();

    public JobCreatorDocuments(IEnumerable docs)
    {
      // Each item is cast to Document, so an element of any other type throws
      // InvalidCastException.
      foreach (Document doc in docs)
      {
        if (doc.Connection.IsJobEnabled && this.HasValidJobTemplates(doc))
        {
          JobCreatorDocument jcdoc = new JobCreatorDocument(doc);
          documents.Add(jcdoc);
        }
      }
    }
    /// <summary>
    /// Stops at the first template visible to the document's user, and returns false for an empty
    /// template list.
    /// </summary>
    private Boolean HasValidJobTemplates(Document doc)
    {
      foreach (JobTemplate template in doc.Connection.JobTemplates)
      {
        if (JobCreatorDocument.IsJobTemplateVisibleToUser(template, doc.Application.User))
          return true;
      }
      return false;
    }

    public IEnumerator GetEnumerator()
    {
      return documents.GetEnumerator();
    }
  }
}
