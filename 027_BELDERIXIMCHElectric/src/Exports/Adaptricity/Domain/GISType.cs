using System;
using System.Collections.Generic;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain
{
    using BELDERIX.IM.CH.Electric.Coordinates;
    using Autodesk.Map.IM.Graphic;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GISType
    {
        private GISTypePoints pointsField;

        private ShapeTypeEnum shapeTypeField;

        private bool shapeTypeFieldSpecified;

        /// <remarks/>
        public GISType() { }

        public GISType(ShapeTypeEnum shapeType, Geometry geometry)
        {
            try
            {
                switch (shapeType)
                {
                    case ShapeTypeEnum.Line:
                        AddLine(geometry);
                        break;
                    case ShapeTypeEnum.Point:
                        AddPoint(geometry);
                        break;
                    case ShapeTypeEnum.Polygon:
                        AddPolygon(geometry);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the same point twice to the GISType as a line of zero length.
        /// The point is converted to latitude and longitude.
        /// </summary>
        /// <param name="pointGeometry">Autodesk LV95 geometry</param>
        public bool GenerateAndAddNullLengthLine(Point pointGeometry)
        {
            ShapeType = ShapeTypeEnum.Line;
            ShapeTypeSpecified = true;

            try
            {
                var coordinate = new Coordinate(pointGeometry.X, pointGeometry.Y, pointGeometry.Z);
                var coordinateCollection = new CoordinateCollection(CoordinateSystem.LV95);
                coordinateCollection.AddCoordinate(coordinate);
                coordinateCollection.AddCoordinate(coordinate);

                AddGISPoints(coordinateCollection.GetWgs84CoordList());
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(Properties.Resources.AdaptricityErrorUnableToAddGeom, ex);
            }
        }

        private bool AddLine(Geometry geom)
        {
            ShapeType = ShapeTypeEnum.Line;
            ShapeTypeSpecified = true;

            try
            {
                var coordinateCollection = new CoordinateCollection(CoordinateSystem.LV95);
                foreach (LinePoint vertex in geom as LineString)
                {
                    coordinateCollection.AddCoordinate(new Coordinate(vertex.X, vertex.Y, vertex.Z));
                }

                AddGISPoints(coordinateCollection.GetWgs84CoordList());
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(Properties.Resources.AdaptricityErrorUnableToAddGeom, ex);
            }
        }

        private bool AddPoint(Geometry geom)
        {
            ShapeType = ShapeTypeEnum.Point;
            ShapeTypeSpecified = true;

            try
            {
                var calculator = new Calculator();
                calculator.LV95toWGS84(((Point)geom).X, ((Point)geom).Y, ((Point)geom).Z);

                AddGISPoints(new List<Coordinate>() { calculator.GetWgs84Coordinate() });
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(Properties.Resources.AdaptricityErrorUnableToAddGeom, ex);
            }
        }

        private bool AddPolygon(Geometry geom)
        {
            ShapeType = ShapeTypeEnum.Polygon;
            ShapeTypeSpecified = true;

            try
            {
                var coordinateCollection = new CoordinateCollection(CoordinateSystem.LV95);
                foreach (LinePoint vertex in geom as LineString)
                {
                    coordinateCollection.AddCoordinate(new Coordinate(vertex.X, vertex.Y, vertex.Z));
                }

                AddGISPoints(coordinateCollection.GetWgs84CoordList());
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(Properties.Resources.AdaptricityErrorUnableToAddGeom, ex);
            }
        }

        private void AddGISPoints(List<Coordinate> points)
        {
            var list = new List<GISTypePointsPoint>();
            foreach (var point in points)
            {
                list.Add(GetGISPoint(point));
            }

            Points = new GISTypePoints();
            Points.Point = list.ToArray();
        }

        private GISTypePointsPoint GetGISPoint(Coordinate point)
        {
            return
                new GISTypePointsPoint()
                {
                    Lat = point.North,
                    LatSpecified = true,
                    Lon = point.East,
                    LonSpecified = true
                };
        }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GISTypePoints Points
        {
            get
            {
                return this.pointsField;
            }
            set
            {
                this.pointsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public ShapeTypeEnum ShapeType
        {
            get
            {
                return this.shapeTypeField;
            }
            set
            {
                this.shapeTypeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ShapeTypeSpecified
        {
            get
            {
                return this.shapeTypeFieldSpecified;
            }
            set
            {
                this.shapeTypeFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class GISTypePoints
    {
        private GISTypePointsPoint[] pointField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Point", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GISTypePointsPoint[] Point
        {
            get
            {
                return this.pointField;
            }
            set
            {
                this.pointField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class GISTypePointsPoint
    {
        private double latField;

        private bool latFieldSpecified;

        private double lonField;

        private bool lonFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Lat
        {
            get
            {
                return this.latField;
            }
            set
            {
                this.latField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatSpecified
        {
            get
            {
                return this.latFieldSpecified;
            }
            set
            {
                this.latFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Lon
        {
            get
            {
                return this.lonField;
            }
            set
            {
                this.lonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LonSpecified
        {
            get
            {
                return this.lonFieldSpecified;
            }
            set
            {
                this.lonFieldSpecified = value;
            }
        }
    }
}
