// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Util.DummyStatusDisplay: a progress display
// that shows nothing and is never cancelled.
namespace Autodesk.Map.IM.Data.Util
{
    public class DummyStatusDisplay : IStatusDisplay
    {
        public string Status { get; set; }

        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public int Value { get; set; }

        public bool CancelRequested => false;

        public void PerformStep() => Value++;
    }
}
