namespace BELDERIX.IM.CH.AcadUtil
{
    using System;
    using System.Reflection;

    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;

    public class AcPoint : AcEntity
	{
		private Point3d m_position;

		/// <summary>
		/// The parameterless constructor places the point at the origin.
		/// </summary>
		public AcPoint()
		{
			m_position = Point3d.Origin;
		}
		public AcPoint(Point2d position)
		{
			setPosition(position);
		}
		public AcPoint(Point3d position)
		{
			setPosition(position);
		}
		public void setPosition(Point2d position)
		{
			// The 2D overload puts the point at Z = 0.
			m_position = new Point3d(position.X, position.Y, 0.0);
		}
		public void setPosition(Point3d position)
		{
			m_position = position;
		}

		/// <summary>
		/// Die Methode erstellt einen Punkt im Sinne der AutoCad-API.
		/// </summary>
		/// <returns>AutoCad-Punkt.</returns>
		public DBPoint create()
		{			
			// Any exception is logged and whatever has been built so far is returned, which is
			// null if the DBPoint constructor itself failed.
			DBPoint pt = null;
			try
			{
				pt = new DBPoint(m_position);
				setDefaults(pt);

				return pt;
			}
			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
                Ac.WriteMessage(
                    String.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                    MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
				return pt;
			}
			catch (System.Exception ex)
			{
                Ac.WriteMessage(String.Format("Method failed:{0} \r\n{1} \r\n{2}",
                    MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
				return pt;
			}
		}

		/// <summary>
		/// Die Methode erstellt einen Punkt im Sinne der AutoCad-API und schreibt
        /// ihn in die Zeichnung.
		/// </summary>
		/// <param name="tr">Die aktuelle Transaktion.</param>
		/// <returns>ObjectId des neuen Punktes.</returns>
		public ObjectId createAndAppendToDB(Transaction tr)
		{
			ObjectId ptId = ObjectId.Null;
			Entity ent = create();
			// If creation fails, nothing is appended and ObjectId.Null is returned.
			if (ent != null)
			{
				ptId = appendToDatabase(ent, tr);
			}
			return ptId;
		}


	}
}
