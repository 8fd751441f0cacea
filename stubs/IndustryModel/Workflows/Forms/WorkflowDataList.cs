// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.WorkflowDataList: the data of a
// workflow's user controls, by key.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public class WorkflowDataList : List<WorkflowData>
    {
        /// <summary>The data of that key, or null.</summary>
        public WorkflowDataList()
        {
        }

        public WorkflowDataList(IWorkflowContainer container)
        {
            Container = container;
        }

        /// <summary>The container whose data these are.</summary>
        public IWorkflowContainer Container { get; }

        public new void Add(WorkflowData data)
        {
            data.DataList = this;
            base.Add(data);
        }

        public bool ContainsKey(string key) => this[key] != null;

        public WorkflowData this[string key] => this.FirstOrDefault(d => string.Equals(d.Key, key, StringComparison.Ordinal));
    }
}
