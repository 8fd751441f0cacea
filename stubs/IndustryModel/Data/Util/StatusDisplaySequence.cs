// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Util.StatusDisplaySequence: a display for a
// sequence of tasks inside another display; each task takes its weight's share of the outer range.
using System.Linq;

namespace Autodesk.Map.IM.Data.Util
{
    public class StatusDisplaySequence : IStatusDisplay
    {
        private readonly IStatusDisplay outer;
        private double[] weights;
        private int task = -1;
        private int value;

        public StatusDisplaySequence(IStatusDisplay outer)
            : this(outer, new double[0])
        {
        }

        public StatusDisplaySequence(IStatusDisplay outer, params double[] taskWeights)
        {
            this.outer = outer;
            weights = taskWeights;
        }

        public string Status
        {
            get => outer.Status;
            set => outer.Status = value;
        }

        public int Minimum { get; set; }

        public int Maximum { get; set; } = 100;

        public int Value
        {
            get => value;
            set
            {
                this.value = value;
                var total = weights.Sum();
                if (total <= 0 || task < 0 || task >= weights.Length)
                    return;
                var start = weights.Take(task).Sum() / total;
                var share = Maximum > Minimum ? (double)(value - Minimum) / (Maximum - Minimum) : 0;
                outer.Value = outer.Minimum + (int)((outer.Maximum - outer.Minimum) * (start + share * weights[task] / total));
            }
        }

        private bool cancelRequested;

        public bool CancelRequested => cancelRequested || outer.CancelRequested;

        /// <summary>The user asks to cancel the sequence.</summary>
        public void RequestCancel() => cancelRequested = true;

        public void PerformStep() => Value = value + 1;

        /// <summary>Adds a task of that weight to the end of the sequence.</summary>
        public void AddTask(double weight) => weights = weights.Concat(new[] { weight }).ToArray();

        /// <summary>Adds that many tasks of the same weight.</summary>
        public void AddEqualWeighedTasks(int count, double weight)
        {
            for (var i = 0; i < count; i++)
            {
                AddTask(weight);
            }
        }

        /// <summary>Begins the next task of the sequence.</summary>
        public void NextTask()
        {
            task++;
            Value = Minimum;
        }
    }
}
