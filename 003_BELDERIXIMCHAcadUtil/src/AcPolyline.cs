namespace BELDERIX.IM.CH.AcadUtil
{
    using System;
    using System.Reflection;

    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Runtime;

    /// <summary>
    /// Liefert zu einer Punktemenge ein AutoCAD-konformes Polyline-Objekt.
    /// </summary>
    public class AcPolyline : AcEntity
	{
		Point2dCollection m_points;
		Polyline m_polyline;
		DoubleCollection m_bulges;
		double m_constantWidth;
		bool m_closed;
		string m_lineType = string.Empty;
		ObjectId m_linetypeId = ObjectId.Null;

		public AcPolyline()
		{
			m_closed = false;
			m_constantWidth = 0.0;
			m_lineType = string.Empty;
			m_linetypeId = ObjectId.Null;
		}

        public AcPolyline(Point2dCollection points)
        {
            // Neither this constructor nor the one below it resets the fields that the
            // parameterless constructor sets, so they keep their field initialisers or default
            // values.
            m_points = points;
        }

        public AcPolyline(Polyline polyline)
        {
            m_polyline = polyline;
        }

		public void setLinetype(string lineType)
		{
			m_lineType = lineType;
		}

		/// <summary>
		/// Entfernt alle Punkte aus dieser Polyline
		/// </summary>
		public void empty()
		{
			m_closed = false;
			if (m_points != null)
			{
				m_points.Clear();
			}
			if (m_bulges != null)
			{
				m_bulges.Clear();
			}
		}

        /// <summary>
        /// Set points for the polyline.
        /// </summary>
        /// <param name="points">A Collection of Point2D.</param>
		public void setPoints(Point2dCollection points)
		{
			m_points = points;
		}

        /// <summary>
        /// Die Punkte erhalten ein neues Format.
        /// </summary>
        /// <param name="points3d">Ausgangspunktemenge.</param>
		public void setPoints3d(Point3dCollection points3d)
		{
            // das Format enthaelt kein Z-Wert
			if (m_points == null)
			{
				m_points = new Point2dCollection();
			}
			foreach (Point3d p in points3d)
			{
				// Points are appended to any points already held, and Z is dropped.
				m_points.Add(new Point2d(p.X, p.Y));
			}
		}

        /// <summary>
        /// Set the bulges.
        /// </summary>
        /// <param name="bulges">A collection of double values.</param>
		public void setBulges(DoubleCollection bulges)
		{
			m_bulges = bulges;
		}

        /// <summary>
        /// Add one point to the collection of points.
        /// </summary>
        /// <param name="point">The point.</param>
		public void addPoint(Point2d point)
		{
			if (m_points == null)
			{
				m_points = new Point2dCollection();
			}
			m_points.Add(point);
		}

        /// <summary>
        /// Add one piece of line.
        /// </summary>
        /// <param name="p1">Start point.</param>
        /// <param name="p2">End point.</param>
		public void addLine(Point2d p1, Point2d p2)
		{
			if (m_points == null)
			{
				m_points = new Point2dCollection();
			}
			m_points.Add(p1);
			// Both end points are added each time, so joining segments one after another repeats
			// the shared point.
			m_points.Add(p2);
		}

        /// <summary>
        /// Add one piece of line.
        /// </summary>
        /// <param name="p1">Start point.</param>
        /// <param name="p2">End point.</param>
        /// <param name="bulge">The bulge factor.</param>
		public void addLine(Point2d p1, Point2d p2, double bulge)
		{
			if (m_points == null)
			{
				m_points = new Point2dCollection();
			}
			m_points.Add(p1);
			m_points.Add(p2);

			if (m_bulges == null)
			{
				m_bulges = new DoubleCollection();
			}
			// One bulge is added for the start point and zero for the end point, so the bulge
			// list stays in step with the point list.
			while (m_bulges.Count < m_points.Count - 2)
			{
				m_bulges.Add(0.0);
			}
			m_bulges.Add(bulge);
			m_bulges.Add(0.0);
		}

        /// <summary>
        /// Suplies support for the given Line2d class.
        /// </summary>
        /// <param name="line2d">The line to be added.</param>
        public void addLine(Line2d line2d)
        {
            addLine(line2d.StartPoint, line2d.EndPoint);
        }

        /// <summary>
        /// Suplies support for the given LineSegment2d.
        /// </summary>
        /// <param name="lineSegment2d">The LineSegment2d to be added.</param>
        public void addLine(LineSegment2d lineSegment2d)
        {
            addLine(lineSegment2d.StartPoint, lineSegment2d.EndPoint);
        }

        /// <summary>
        /// Set the closed flag.
        /// </summary>
        /// <param name="closed">The closed flag.</param>
		public void setClosed(bool closed)
		{
			m_closed = closed;
		}

        /// <summary>
        /// Sets the const width of the polyline.
        /// This width is used for the entire polyline.
        /// </summary>
        /// <param name="constantWidth">The constant width value</param>
		public void setConstantWidth(double constantWidth)
		{
			m_constantWidth = constantWidth;
		}


		/// <summary>
		/// Creates this polyline line and returns it to the caller.
		/// </summary>
		/// <returns>The polyline.</returns>
        public Polyline Create()
		{
			Polyline pline = null;
			try
			{
				int n = 0;
				// At least two points are needed; fewer throws an exception, which is caught below
				// and makes the method return null.
				if ((m_points == null) || ((n = m_points.Count) < 2))
				{
					throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.UnacceptableEntity);
				}

                pline = new Polyline();
                setDefaults(pline);

                // ggf. doppelten Endpunkt entfernen, damit
                // beim Schließen der Polyline kein falsches Ergebnis entsteht
                if (m_points[0] == m_points[n - 1])
                {
                    m_closed = true;
                    pline.Closed = m_closed;
                    m_points.RemoveAt(n - 1);
                    n = m_points.Count;
                }
                else
                {
                    pline.Closed = m_closed;
                }


                double startEndWidth = 0.0;

                if ((m_bulges != null) && (m_bulges.Count > 0))
                {
					bool resizeBulges = false;
					// When there are fewer bulges than points, the missing bulges default to zero;
					// any extra bulges are ignored.
					if (m_bulges.Count < m_points.Count)
						resizeBulges = true;

                    for (int i = 0; i < m_points.Count; i++)
                    {
						if (!resizeBulges)
						{
							pline.AddVertexAt(i, m_points[i], m_bulges[i], startEndWidth, startEndWidth);
						}
						else if (m_bulges.Count <= i)
						{
							// the number of bulges might be to low
							pline.AddVertexAt(i, m_points[i], 0, startEndWidth, startEndWidth);
						}
						else
						{
							pline.AddVertexAt(i, m_points[i], m_bulges[i], startEndWidth, startEndWidth);
						}
                    }
                }
                else
                {
                    // Hier keine Polylineteile mit Bulges != 0.0
                    int i = 0;
                    foreach (Point2d p in m_points)
                    {
                        pline.AddVertexAt(i++, p, 0.0, startEndWidth, startEndWidth);
                    }
                }

                // A width of zero or less leaves the polyline at the default width of zero.
                if (m_constantWidth > 0.0)
                {
                    pline.ConstantWidth = m_constantWidth;
                }
                if (!string.IsNullOrEmpty(m_lineType))
                {
                    pline.Linetype = m_lineType;
                }
                return pline;
            }
			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
                Ac.WriteMessage(
                    String.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                    MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
                pline?.Dispose();
                return null;
			}
			catch (System.Exception ex)
			{
                string msg = String.Format(
                    "Method failed:{0} \r\n{1} \r\n{2}",
					MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace);
				Ac.Editor().WriteMessage(msg);
				pline?.Dispose();
				return null;
			}
		}

        /// <summary>
        /// Erzeugt die Polyline und schreibt sie in die Zeichnung.
        /// </summary>
        /// <returns>The ObjectID of the new polyline.</returns>
        public ObjectId CreateAndAppendToDatabase()
        {
            ObjectId plineId = ObjectId.Null;
            Polyline pline = Create();
            if (pline != null)
			{
				plineId = AcEntityUtil.AppendToDatabase(pline);
			}
			return plineId;

        }

        /// <summary>
        /// Same as CreateAndAppendToDatabase(), but without return value.
        /// </summary>
        [Obsolete]
        public void AppendToDatabase()
        {
            Polyline pline = Create();
            if (pline != null)
            {
                AcEntityUtil.AppendToDatabase(pline);
            }
        }

        /// <summary>
        /// Appends a pre-computed polyline to the database.
        /// </summary>
        /// <returns>The ObjectID of the new polyline.</returns>
        public ObjectId AppendPolylineToDatabase()
        {
            if (m_polyline != null)
            {
                // setDefaults overwrites the properties that AcEntity sets, including on a
                // polyline supplied by the caller.
                setDefaults(m_polyline);
                return AcEntityUtil.AppendToDatabase(m_polyline);
            }

            return ObjectId.Null;
        }

        public Polyline GetPolyline()
        {
            return m_polyline;
        }

    }
}
