// Stand-in for the Industry Model's Autodesk.Map.IM.Batch.Client: a batch job run on a document
// without the desktop. The batch host creates it with the document's connection, sets its public
// properties from the job's parameters and calls Run.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Batch
{
    public abstract class Client
    {
        protected Client(TBConnection connection)
        {
            Connection = connection;
        }

        public TBConnection Connection { get; }

        public virtual void Run()
        {
        }
    }
}
