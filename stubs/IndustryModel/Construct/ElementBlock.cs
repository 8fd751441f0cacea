// Stand-in for the Industry Model's Autodesk.Map.IM.Construct.ElementBlock: the rows of a construction
// form's matrix that show one element: its own row (with the radius of an arc) and the rows of its
// start and end point (with their coordinates). Cells are read back as the user typed them.
using System.Globalization;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Math;

namespace Autodesk.Map.IM.Construct
{
    public class ElementBlock
    {
        private readonly MatrixForm form;
        private readonly int[] rows;
        private readonly int[] columns;

        /// <param name="rowKeys">The keys of the element's row and of its two point rows.</param>
        /// <param name="columnKeys">The keys of the columns: name, X, Y, Z, offset, radius, tangent.</param>
        /// <param name="titles">The titles of the rows.</param>
        /// <param name="number">The element's number in the form (from 1).</param>
        public ElementBlock(MatrixForm form, int[] rowKeys, int[] columnKeys, string[] titles, int number)
        {
            this.form = form;
            rows = rowKeys;
            columns = columnKeys;
            for (var i = 0; i < rowKeys.Length; i++)
            {
                form.AddRow(rowKeys[i], titles[i]);
            }
            form.ElementBlocks.Add(this);
        }

        public Element Element { get; set; } = new Element.Undefined();

        public int ShiftP1 { get; set; }

        public int ShiftP2 { get; set; }

        /// <summary>The offset of the shifted element.</summary>
        public int ShiftElement { get; set; }

        public Point3D P1 => Element.P1;

        public Point3D P2 => Element.P2;

        /// <summary>The radius of an arc element, negative for a clockwise one; 0 for others.</summary>
        public double Radius => Element is Element.Circle circle ? (circle.Arc.Clockwise ? -circle.Arc.Radius : circle.Arc.Radius) : 0d;

        /// <summary>The FID of the feature the element comes from (0 for none).</summary>
        public long Fid { get; private set; }

        public void SetFidAndFclass(Feature feature) => Fid = feature?.FID ?? 0;

        /// <summary>The element moved sideways by ShiftElement: the element itself while that is 0.</summary>
        public Element ShiftedElement() =>
            ShiftElement == 0 ? Element : throw new System.NotSupportedException("The stand-in does not shift elements.");

        /// <summary>Writes the element's points and radius into its rows.</summary>
        public void UpdateMatrixFromMembers()
        {
            for (var p = 1; p <= 2; p++)
            {
                var point = p == 1 ? P1 : P2;
                form.SetFieldDouble(rows[p], columns[1], point?.X ?? double.NaN);
                form.SetFieldDouble(rows[p], columns[2], point?.Y ?? double.NaN);
                form.SetFieldDouble(rows[p], columns[3], point == null || form.Document.Connection.DefaultDimension != 3 ? double.NaN : point.Z);
            }
            form.SetFieldDouble(rows[0], columns[5], Element is Element.Circle ? Radius : double.NaN);
        }

        /// <summary>Makes the element from its rows: an arc where a radius is given, else a line between the points.</summary>
        public void UpdateMembersFromMatrix()
        {
            var p1 = PointOfRow(rows[1]);
            var p2 = PointOfRow(rows[2]);
            if (p1 == null || p2 == null)
            {
                return;
            }
            var radius = form.GetFieldDouble(rows[0], columns[5]);
            Element = double.IsNaN(radius) || radius == 0 ? new Element.Line(p1, p2) : (Element)new Element.Circle(new Arc(p1, p2, radius));
        }

        /// <summary>Lets the user pick the element: a feature at a segment ("FID,N"), whose segment becomes the element.</summary>
        public void ElementClick(object sender, InteractionEventArgs e)
        {
            Feature feature = null;
            FeatureClass featureClass = null;
            int first = 0, second = 0;
            if (form.Document.Map.ChooseSegment(string.Empty, ref feature, ref featureClass, ref first, ref second)
                && feature.Geometry is Graphic.LineString line)
            {
                Element = Element.CreateElement(line, first, featureClass.Tolerance);
                SetFidAndFclass(feature);
                UpdateMatrixFromMembers();
            }
        }

        private Point3D PointOfRow(int row)
        {
            double x = form.GetFieldDouble(row, columns[1]), y = form.GetFieldDouble(row, columns[2]), z = form.GetFieldDouble(row, columns[3]);
            return double.IsNaN(x) || double.IsNaN(y) ? null : new Point3D(x, y, double.IsNaN(z) ? 0 : z);
        }
    }
}
