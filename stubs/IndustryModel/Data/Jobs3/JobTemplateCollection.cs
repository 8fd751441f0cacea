// Stand-in for the Industry Model's job templates of a document (TBConnection.JobTemplates), kept in
// memory by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobTemplateCollection : IEnumerable<JobTemplate>
    {
        private readonly List<JobTemplate> templates = new List<JobTemplate>();

        public bool Contains(string name) => templates.Any(t => t.Name == name);

        public JobTemplate this[string name] => templates.FirstOrDefault(t => t.Name == name);

        public void Add(JobTemplate template)
        {
            if (Contains(template.Name))
            {
                throw new ArgumentException($"A job template {template.Name} exists already.");
            }
            templates.Add(template);
        }

        /// <summary>Stores the template's changes; the templates are kept in memory, so an added one holds them already.</summary>
        public void Update(JobTemplate template)
        {
            if (!templates.Contains(template))
            {
                throw new InvalidOperationException($"Job template {template.Name} is not added.");
            }
        }

        public IEnumerator<JobTemplate> GetEnumerator() => templates.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
