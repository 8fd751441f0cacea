/*
 * Wraps a 3D position and turns it into an AutoCAD DBPoint. The position starts at the origin, and
 * 2D inputs are lifted to Z = 0. Create builds the DBPoint from the stored position and passes it
 * to SetDefaults. CreateAndAppendToDB then appends the result within the caller's transaction.
 */
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using BELDERIX.AC.API.AcUtils;
using Autodesk.AutoCAD.EditorInput;

using System;
using System.Reflection;

#nullable disable
namespace BELDERIX.AC.API.Entities
{
    public class AcPoint : AcEntity, IEntity
    {
        private Point3d position;

        public AcPoint()
        {
            position = Point3d.Origin;
        }
        /// <summary>
        /// A 2D position such as (3, 4) is stored as (3, 4, 0).
        /// </summary>
        public AcPoint(Point2d position)
        {
            SetPosition(position);
        }

        public AcPoint(Point3d position)
        {
            SetPosition(position);
        }

        public void SetPosition(Point2d position)
        {
            this.position = new Point3d(position.X, position.Y, 0.0);
        }

        public void SetPosition(Point3d position)
        {
            this.position = position;
        }        

        public DBPoint Create()
        {
            // Stays null if the DBPoint constructor throws. If SetDefaults throws instead, the
            // already-constructed point is returned through the final return.
            DBPoint acPoint = default(DBPoint);
            try
            {
                acPoint = new DBPoint(position);
                SetDefaults(acPoint);
                return acPoint;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                                        MethodBase.GetCurrentMethod().ToString(),
                                        ex.Message, ex.StackTrace));
            }
            catch (System.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("Method failed:{0} \r\n{1} \r\n{2}",
                                            MethodBase.GetCurrentMethod().ToString(),
                                            ex.Message, ex.StackTrace));
            }
            return acPoint;
        }        
        public ObjectId CreateAndAppendToDB(Transaction tr)
        {
            ObjectId objectId = ObjectId.Null;
            var entity = Create();
            // A failed Create yields null, so nothing is appended and ObjectId.Null is returned.
            if (entity != null)
            {
                objectId = AppendToDatabase(entity, tr);
            }
            return objectId;
        }
    }
}
