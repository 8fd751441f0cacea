/*
 * Builds an AutoCAD Mline from a point list, using style, linetype, lineweight and scale settings
 * held in fields. The setters only store values. Create turns the points into an Mline via
 * CreateFromPoints and applies the stored settings through SetProperties. On any exception it logs
 * the failure, disposes the partly built entity and returns null. The two CreateAndAppend methods
 * call Create and return ObjectId.Null when nothing was built, so one instance can be refilled and
 * reused after Empty.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using BELDERIX.AC.API.AcUtils;
using System.Reflection;

namespace BELDERIX.AC.API.Entities
{
    public class AcMultiline : AcEntity, IEntity
    {
        /// <summary>
        /// Set to true by CreateFromPoints when the first and last points coincide, and it stays
        /// true for later builds until Empty or SetClosed resets it.
        /// </summary>
        private bool closed = false;
        private String lineType = String.Empty;
        private ObjectId lineTypeId = ObjectId.Null;
        private ObjectId mlineTypeId = ObjectId.Null;
        private Autodesk.AutoCAD.DatabaseServices.LineWeight lineWeight = (Autodesk.AutoCAD.DatabaseServices.LineWeight)(-3);
        private double linetypeScale = 1.0;
        private double scale = 1.0;

        /// <summary>
        /// Null until a constructor or SetPoints supplies points. A Point3dCollection passed in is
        /// held by reference, and CreateFromPoints and Empty change it in place.
        /// </summary>
        private Point3dCollection? points;
        public AcMultiline(Point3dCollection points)
        {
            this.points = points;
        }
        /// <summary>
        /// Each 2D point becomes a 3D point at Z = 0.
        /// </summary>
        public AcMultiline(Point2dCollection points2d)
        {
            points = new Point3dCollection();
            foreach (Point2d item in points2d)
            {
                points.Add(new Point3d(item.X, item.Y, 0));
            }
        }
        public AcMultiline() : base()
        {
        }

        public void SetLineType(string lineType)
        {
            this.lineType = lineType;
        }
        public void SetLineTypeId(ObjectId lineTypeId)
        {
            this.lineTypeId = lineTypeId;
        }
        public void SetMLineTypeId(ObjectId mlineTypeId)
        {
            this.mlineTypeId = mlineTypeId;
        }
        public void SetPoints(Point3dCollection points)
        {
            this.points = points;
        }
        /// <summary>
        /// Appends to any points already held rather than replacing them, so call Empty first to
        /// start a new shape; the Point3dCollection overload replaces instead.
        /// </summary>
        public void SetPoints(Point2dCollection points2d)
        {
            if (points == null)
            {
                points = new Point3dCollection();
            }
            foreach (Point2d item in points2d)
            {
                points.Add(new Point3d(item.X, item.Y, 0));
            }
        }
        public void SetClosed(bool closed)
        {
            this.closed = closed;
        }
        public void SetLineWeight(LineWeight lineWeight)
        {
            this.lineWeight = lineWeight;
        }
        /// <summary>
        /// Scales a width by 100 and looks up the enum member by name: 0.25 becomes 25, formatted
        /// as "LineWeight025". The "000" format rounds to a whole number, so 0.29 (28.999... after
        /// scaling) still gives "LineWeight029". If no member has that name, the stored lineweight
        /// is left unchanged.
        /// </summary>
        public void SetLineWeight(double lineWeight)
        {
            lineWeight *= 100;
            LineWeight lw;
            if (Enum.TryParse($"LineWeight{lineWeight:000}", out lw))
            {
                this.lineWeight = lw;
            }
        }
        public void SetLinetypeScale(double linetypeScale)
        {
            this.linetypeScale = linetypeScale;
        }
        public void SetScale(double scale)
        {
            this.scale = scale;
        }

        /// <summary>
        /// Resets only the closed flag and the points; style, linetype, lineweight and scale
        /// settings carry over to the next build.
        /// </summary>
        public void Empty()
        {
            closed = false;
            if (points != null)
            {
                points.Clear();
            }
        }
        /// <summary>
        /// A null point list raises an AutoCAD exception, so it takes the same logged,
        /// null-returning path as any other failure. AutoCAD exceptions go to
        /// AcHelper.WriteMessage, and all others go to the editor when one is returned.
        /// </summary>
        public Mline? Create()
        {
            Mline? mline = null;
            try
            {
                if (points == null)
                {
                    throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.InsufficientMemory);
                }
                mline = CreateFromPoints();
                SetProperties(mline);
                return mline;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(String.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod()?.ToString(), ex.Message, ex.StackTrace));
                mline?.Dispose();
                return null;
            }
            catch (System.Exception ex)
            {
                string msg = String.Format("Method failed:{0} \r\n{1} \r\n{2}", MethodBase.GetCurrentMethod()?.ToString(), ex.Message, ex.StackTrace);
                AcHelper.Editor()?.WriteMessage(msg);
                mline?.Dispose();
                return null;
            }
        }
        /// <summary>
        /// SetDefaults runs first so the stored values below override what it sets. A linetype name
        /// takes precedence over a linetype id; with neither, the linetype stays as it is after
        /// SetDefaults.
        /// </summary>
        private void SetProperties(Mline mline)
        {
            SetDefaults(mline);
            mline.LineWeight = lineWeight;
            if (!string.IsNullOrEmpty(lineType))
            {
                mline.Linetype = lineType;
            }
            else if (lineTypeId != ObjectId.Null)
            {
                mline.LinetypeId = lineTypeId;
            }
            mline.LinetypeScale = linetypeScale;
            mline.Scale = scale;
        }
        /// <summary>
        /// Needs at least two points, otherwise it throws InvalidSize, which Create catches.
        /// </summary>
        private Mline CreateFromPoints()
        {
            Mline ml;
            if (points == null || points.Count < 2)
            {
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.InvalidSize);
            }
            ml = new Mline();
            ml.Style = mlineTypeId;
            ml.Normal = Vector3d.ZAxis;
            // A last point equal to the first closes the shape: the flag is forced on and the
            // duplicate is removed from the held collection. For example, (0,0),(5,0),(5,5),(0,0)
            // yields a closed Mline with three vertices.
            if (points[0] == points[points.Count - 1])
            {
                closed = true;
                ml.IsClosed = closed;
                points.RemoveAt(points.Count - 1);
            }
            else
            {
                ml.IsClosed = closed;
            }

            foreach (Point3d pt in points)
            {
                ml.AppendSegment(pt);
            }

            return ml;
        }
        /// <summary>
        /// Appends through AcEntityUtil without a caller-supplied transaction, and returns
        /// ObjectId.Null if Create failed.
        /// </summary>
        public ObjectId CreateAndAppendToDatabase()
        {
            ObjectId id = ObjectId.Null;
            Mline? mline = this.Create();
            if (mline != null)
            {
                id = AcEntityUtil.AppendToDatabase(mline);
            }
            return id;
        }
        /// <summary>
        /// Appends inside the caller's transaction through the base class's AppendToDatabase, and
        /// returns ObjectId.Null if Create failed.
        /// </summary>
        public ObjectId CreateAndAppendToDB(Transaction tr)
        {
            ObjectId id = ObjectId.Null;
            Entity? entity = this.Create();
            if (entity != null)
            {
                id = this.AppendToDatabase(entity, tr);
            }
            return id;
        }
    }
}
