// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Util.StatusDisplaySequence: a status display
// for one step of a longer task; it passes its status text and steps on to the task's display.
namespace Autodesk.Map.IM.Data.Util
{
    public class StatusDisplaySequence : IStatusDisplay
    {
        private readonly IStatusDisplay parent;

        public StatusDisplaySequence(IStatusDisplay parent)
        {
            this.parent = parent;
        }

        public string Status
        {
            get => parent.Status;
            set => parent.Status = value;
        }

        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public int Value { get; set; }

        public bool CancelRequested => parent.CancelRequested;

        public void PerformStep() => Value++;
    }
}
