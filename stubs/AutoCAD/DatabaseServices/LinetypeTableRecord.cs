// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.LinetypeTableRecord: a linetype, its
// description and its dash pattern.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LinetypeTableRecord : SymbolTableRecord
    {
        private List<double> dashLengths = new List<double>();

        public string AsciiDescription { get; set; } = string.Empty;

        public string Comments { get; set; } = string.Empty;

        public double PatternLength { get; set; }

        /// <summary>The number of dashes; setting it sizes the pattern (new dashes have length 0).</summary>
        public int NumDashes
        {
            get => dashLengths.Count;
            set => dashLengths = dashLengths.Take(value).Concat(Enumerable.Repeat(0.0, System.Math.Max(0, value - dashLengths.Count))).ToList();
        }

        public double DashLengthAt(int index) => dashLengths[CheckIndex(index)];

        public void SetDashLengthAt(int index, double length) => dashLengths[CheckIndex(index)] = length;

        private int CheckIndex(int index) => index >= 0 && index < dashLengths.Count ? index : throw new Exception(ErrorStatus.InvalidIndex);
    }
}
