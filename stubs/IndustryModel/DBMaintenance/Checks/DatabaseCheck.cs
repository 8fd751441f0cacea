// Stand-in for the Industry Model's Autodesk.Map.IM.DBMaintenance.Checks.DatabaseCheck: a check of the
// database maintenance (one click). The host gives it the document (or, in a batch run, only the
// connection), runs Analyze and shows the results and messages; Fix runs when it is IFixable.
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;

namespace Autodesk.Map.IM.DBMaintenance.Checks
{
    public abstract class DatabaseCheck
    {
        public abstract string Title { get; }

        public abstract string Description { get; }

        /// <summary>Whether the check is offered for the document; the host runs only supported checks.</summary>
        public virtual bool IsSupported => true;

        /// <summary>The open document; null in a batch run.</summary>
        public Forms.Document Document { get; set; }

        public TBConnection Connection { get; set; }

        /// <summary>The titles of the result columns.</summary>
        public string[] ResultsTitle { get; protected set; }

        public List<Result> Results { get; } = new List<Result>();

        public List<Message> Messages { get; } = new List<Message>();

        public abstract void Analyze(IStatusDisplay statusDisplay);
    }
}
