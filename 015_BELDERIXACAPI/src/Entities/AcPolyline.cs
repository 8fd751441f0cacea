/*
 * Gathers settings and vertex data for a lightweight Polyline through setters and the
 * AddPoint/AddLine helpers. It can also wrap an existing Polyline passed to the constructor.
 * Create prefers the collected points over the wrapped polyline, then applies width, lineweight,
 * linetype and scale through SetProperties. Failures are written as messages and Create returns
 * null. The append methods call Create, or use the wrapped polyline, and put the result in the
 * database either through AcEntityUtil or through a caller-supplied transaction.
 */
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using BELDERIX.AC.API.AcUtils;

using System;
using System.Linq;
using System.Reflection;
using System.Security;

#nullable disable
namespace BELDERIX.AC.API.Entities
{
    public class AcPolyline: AcEntity, IEntity
    {
        /// <summary>
        /// A non-empty name here takes precedence over lineTypeId in SetProperties.
        /// </summary>
        private string lineType = string.Empty;
        private ObjectId lineTypeId = ObjectId.Null;                
        private LineWeight lineWeight = LineWeight.ByLineWeightDefault;
        private double linetypeScale = 1.0;
        private double constantWidth;
        private bool closed;
        private Point2dCollection points;
        private DoubleCollection bulges;
        /// <summary>
        /// The polyline wrapped by the constructor. Create uses it only when no points have been
        /// collected.
        /// </summary>
        private Polyline polyline;

        public AcPolyline()
        {
        }

        public AcPolyline(Point2dCollection points)
        {
            this.points = points;
        }

        /// <summary>
        /// Reads Closed and ConstantWidth from the argument, so a null polyline throws here.
        /// </summary>
        public AcPolyline(Polyline polyline)
        {
            this.polyline = polyline;
            closed = polyline.Closed;
            constantWidth = polyline.ConstantWidth;
        }


        public void SetLineType(string lineType)
        {
            this.lineType = lineType;
        }

        public void SetLineTypeId(ObjectId lineTypeId)
        {
            this.lineTypeId = lineTypeId;
        }

        public void SetPoints(Point2dCollection points)
        {
            this.points = points;
        }

        /// <summary>
        /// Appends to any points already held rather than replacing them, and drops Z. For example,
        /// (1, 2, 5) is added as (1, 2).
        /// </summary>
        public void SetPoints3d(Point3dCollection points3d)
        {
            if(points == null)
            {
                points = new Point2dCollection();
            }
            foreach (Point3d p3c in points3d)
            {
                points.Add(new Point2d(p3c.X, p3c.Y));
            }
        }

        public void SetBulges(DoubleCollection bulges)
        {
            this.bulges = bulges;
        }

        public void SetClosed(bool closed)
        {
            this.closed = closed;
        }

        public void SetConstantWidth(double constantWidth)
        {
            this.constantWidth = constantWidth;
        }

        public void SetLineWeight(LineWeight lineWeight)
        {
            this.lineWeight = lineWeight;
        }

        /// <summary>
        /// The value is scaled by 100 and zero-padded to three digits to form an enum name: 0.25
        /// becomes "LineWeight025". If no enum member has that name, the current lineweight is left
        /// unchanged.
        /// </summary>
        public void SetLineWeight(double lineWeight)
        {
            lineWeight *= 100;
            if (Enum.TryParse($"LineWeight{lineWeight:000}", out LineWeight myLineWeight))
            {
                this.lineWeight = myLineWeight;
            }
        }

        public void SetLinetypeScale(double linetypeScale)
        {
            this.linetypeScale = linetypeScale;
        }

        /// <summary>
        /// Clears the stored collections in place, so a collection handed to SetPoints or SetBulges
        /// is emptied too. Linetype, lineweight and scale settings are kept.
        /// </summary>
        public void Empty()
        {
            closed = false;
            polyline = null;
            constantWidth = 0;
            if (points != null)
            {
                points.Clear();
            }
            if (bulges != null)
            {
                bulges.Clear();
            }
        }

        public void AddPoint(Point2d point)
        {
            if (points == null)
                points = new Point2dCollection();
            points.Add(point);
            
        }

        public void AddLine(Point2d p1, Point2d p2)
        {
            if (points == null)
                points = new Point2dCollection();
            points.Add(p1);
            points.Add(p2);
        }

        /// <summary>
        /// Each call adds two points but only one bulge. CreateFromPoints matches bulges to
        /// vertices by index, so after two calls bulges 0 and 1 go to vertices 0 and 1 of the four.
        /// </summary>
        public void AddLine(Point2d p1, Point2d p2, double bulge)
        {
            if (points == null)
                points = new Point2dCollection();
            points.Add(p1);
            points.Add(p2);
            if (bulges == null)
                bulges = new DoubleCollection();
            bulges.Add(bulge);
        }

        public void AddLine(Line2d line2d)
        {
            AddLine(line2d.StartPoint, line2d.EndPoint);
        }

        public void AddLine(LineSegment2d lineSegment2d)
        {
            AddLine(lineSegment2d.StartPoint, lineSegment2d.EndPoint);
        }

        public Polyline Create()
        {
            Polyline acPoly = null;
            try
            {                
                // Collected points win over a wrapped polyline. In the wrapped case, SetProperties
                // changes that same Polyline object.
                if (points != null)
                {
                    acPoly = CreateFromPoints();
                }
                else if (polyline != null)
                {
                    acPoly = polyline;
                }
                else
                    throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.NotImplementedYet);

                SetProperties(acPoly);
                return acPoly;                
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                                        MethodBase.GetCurrentMethod().ToString(),
                                        ex.Message, ex.StackTrace));
            }
            catch (System.Exception ex)
            {
                var mess = string.Format("Method failed:{0} \r\n{1} \r\n{2}", 
                                           MethodBase.GetCurrentMethod().ToString(),
                                           ex.Message, ex.StackTrace);
                // This branch writes through the editor, whereas the AutoCAD-exception branch uses
                // AcHelper.WriteMessage.
                AcHelper.Editor().WriteMessage(mess);
            }
            return null;
        }       

        private void SetProperties(Polyline polyline)
        {
            SetDefaults(polyline);
            // A width of zero or less leaves the polyline's existing ConstantWidth untouched.
            // Lineweight and linetype scale are always overwritten.
            if (constantWidth > 0)
            {
                polyline.ConstantWidth = constantWidth;
            }            
            polyline.LineWeight = lineWeight;            
            if (!string.IsNullOrEmpty(lineType))
            {
                polyline.Linetype = lineType;
            }
            else if(lineTypeId!= ObjectId.Null)
            {
                polyline.LinetypeId = lineTypeId;
            }
            
            polyline.LinetypeScale = linetypeScale;                       
        }

        private Polyline CreateFromPoints()
        {
            Polyline polyline;
            int pointCount;
            // Fewer than two points raises InvalidInput, which Create catches, so Create returns
            // null.
            if (points == null || (pointCount = points.Count) < 2)
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.InvalidInput);
            polyline = new Polyline();
            // A closing point equal to the first one is removed from the stored collection itself,
            // and closed is set in the field. For example, (0,0),(1,0),(1,1),(0,0) becomes three
            // vertices with Closed true, and a later Create sees only those three points.
            if (points[0] == points[pointCount - 1])
            {
                closed = true;
                polyline.Closed = closed;
                points.RemoveAt(pointCount - 1);
            }
            else
            {
                polyline.Closed = closed;
            }
            // Every vertex gets zero start and end width. A constant width is applied afterwards
            // by SetProperties.
            double startWidth = 0;
            if (bulges != null && bulges.Count > 0)
            {
                bool sameCount = false;
                // sameCount is true when there are fewer bulges than points. With 3 points and 1
                // bulge, vertex 0 gets that bulge and vertices 1 and 2 get 0. Otherwise bulges are
                // read by vertex index, and any extra bulges are ignored.
                if (bulges.Count < points.Count)
                    sameCount = true;
                for (int index = 0; index < points.Count; ++index)
                {
                    if (!sameCount)
                        polyline.AddVertexAt(index, points[index], bulges[index], startWidth, startWidth);
                    else
                    {
                        if (bulges.Count <= index)
                        {
                            polyline.AddVertexAt(index, points[index], 0, startWidth, startWidth);
                            continue;
                        }
                        polyline.AddVertexAt(index, points[index], bulges[index], startWidth, startWidth);

                    }
                }
            }
            else
            {
                int index = 0;
                foreach (Point2d point in points)
                    polyline.AddVertexAt(index++, point, 0, startWidth, startWidth);
                
            }
            return polyline;
        }
        
        /// <summary>
        /// Appends without a caller transaction through AcEntityUtil. It returns ObjectId.Null when
        /// Create fails.
        /// </summary>
        public ObjectId CreateAndAppendToDatabase()
        {
            ObjectId polyline = ObjectId.Null;
            var entity = Create();
            if (entity != null)
            {
                polyline = AcEntityUtil.AppendToDatabase(entity);
            }
            return polyline;
        }

        /// <summary>
        /// Uses only the wrapped polyline, ignoring collected points, and applies SetDefaults but
        /// not SetProperties.
        /// </summary>
        public ObjectId AppendPolylineToDatabase()
        {
            if (polyline != null)
            {
                SetDefaults(polyline);
                return AcEntityUtil.AppendToDatabase(polyline);
            }
            else
                return ObjectId.Null;
        }        

        public ObjectId CreateAndAppendToDB(Transaction tr)
        {
            ObjectId objectId = ObjectId.Null;
            var entity = Create();
            if (entity != null)
            {
                objectId = AppendToDatabase(entity, tr);
            }
            return objectId;
        }

        /// <summary>
        /// Returns the wrapped polyline, not one built from points. After Empty it returns null.
        /// </summary>
        public Polyline GetPolyline()
        {
            return polyline;
        }
    }
}
