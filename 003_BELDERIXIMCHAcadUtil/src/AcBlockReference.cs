/*
 * Collects the settings for one block insertion and turns them into a BlockReference. A block
 * definition id must be set first, either directly or by a name lookup, or create returns null.
 * Position, rotation and scale default to the origin, zero and a unit scale. create also applies
 * any layer and colour set on the AcEntity base, and createAndAppendToDB hands the result to the
 * base class's appendToDatabase with the caller's transaction.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Reflection;

namespace BELDERIX.IM.CH.AcadUtil
{
    public class AcBlockReference : AcEntity
    {
        /// <summary>
        /// Definition to insert; create returns null while this id is not valid.
        /// </summary>
        private ObjectId m_blockTableRecord = ObjectId.Null;
        private Point3d m_position;
        private double m_rotation;
        private Scale3d m_scaleFactors;

        public AcBlockReference()
        {
            m_position = Point3d.Origin;
            m_rotation = 0.0;
            // A unit Scale3d is kept until a setScaleFactors overload is called.
            m_scaleFactors = new Scale3d(1.0);
            m_blockTableRecord = ObjectId.Null;
        }

        /// <summary>
        /// A 2D position is stored with Z = 0.
        /// </summary>
        public AcBlockReference(Point2d position)
        {
            m_rotation = 0.0;
            m_scaleFactors = new Scale3d(1.0);
            m_blockTableRecord = ObjectId.Null;
            setPosition(position);
        }

        public AcBlockReference(Point3d position)
        {
            m_rotation = 0.0;
            m_scaleFactors = new Scale3d(1.0);
            m_blockTableRecord = ObjectId.Null;
            setPosition(position);
        }

        public void setPosition(Point2d position)
        {
            m_position = new Point3d(position.X, position.Y, 0);
        }

        public void setPosition(Point3d position)
        {
            m_position = position;
        }

        public void setBlockTableRecord(ObjectId blockTableRecord)
        {
            m_blockTableRecord = blockTableRecord;
        }

        /// <summary>
        /// Looks up the definition by an exact, case-sensitive name match, stores its id and
        /// returns true. When no record matches, or an AutoCAD error occurs, false is returned and
        /// the previously stored id is kept.
        /// </summary>
        public bool setBlockTableRecord(string blockName)
        {
            try
            {
                using (Transaction tr = Ac.TM().StartTransaction())
                {
                    BlockTable bt = (BlockTable)tr.GetObject(Ac.DB().BlockTableId, OpenMode.ForRead);
                    if (bt.Has(blockName))
                    {
                        foreach (ObjectId btrId in bt)
                        {
                            BlockTableRecord btr = (BlockTableRecord)tr.GetObject(btrId, OpenMode.ForRead);

                            if (blockName == btr.Name)
                            {
                                m_blockTableRecord = btrId;
                                return true;
                            }
                        }
                    }

                    return false;
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                Ac.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
                return false;
            }
        }

        /// <summary>
        /// Method used to set the block rotation along Z.
        /// </summary>
        /// <param name="rotation">rotation angle (rad)</param>
        public void setRotation(double rotation)
        {
            m_rotation = rotation;
        }

        /// <summary>
        /// Method used to set the block rotation along Z.
        /// </summary>
        /// <param name="rotationGon">rotation angle (gon)</param>
        public void setRotationGon(double rotationGon)
        {
            m_rotation = AcMath.convertGonToRadiant(rotationGon);
        }

        /// <summary>
        /// Method used to set the block rotation along Z.
        /// </summary>
        /// <param name="sRotationGon">string with a rotation angle (gon)</param>
        public void setRotationGon(string sRotationGon)
        {
            double rotationGon = Convert.ToDouble(sRotationGon);
            // A parsed 0 leaves the earlier rotation in place, whereas the double overload stores
            // 0.
            if (rotationGon != 0)
            {
                m_rotation = AcMath.convertGonToRadiant(rotationGon);
            }
        }

        public void setScaleFactors(double factor)
        {
            m_scaleFactors = new Scale3d(factor);
        }

        public void setScaleFactors(double factor, double scale)
        {
            // The factor is scaled relative to 50: factor 1 with scale 100 gives 1 * (100 / 50) =
            // 2.0, and scale 50 leaves the factor as given.
            double factorMod = factor * (scale / 50);
            m_scaleFactors = new Scale3d(factorMod);
        }

        public void setScaleFactors(Scale3d scale)
        {
            m_scaleFactors = scale;
        }

        /// <summary>
        /// Builds the reference in memory only; it is not in the database, so the caller owns it
        /// until it is appended.
        /// </summary>
        public BlockReference create()
        {

            BlockReference oBlockRef = null;

            try
            {
                if (!m_blockTableRecord.IsValid)
                {
                    return oBlockRef;
                }

                oBlockRef = new BlockReference(m_position, m_blockTableRecord);
                // Layer and colour from the base class are applied before rotation and scale are
                // set.
                setDefaults(oBlockRef);
                oBlockRef.Rotation = m_rotation;
                oBlockRef.ScaleFactors = m_scaleFactors;

                return oBlockRef;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                Ac.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
                // On failure the partly built reference is disposed and null is returned.
                if (oBlockRef != null) oBlockRef.Dispose();
                return null;
            }
            catch (System.Exception ex)
            {
                Ac.WriteMessage(string.Format("Method failed:{0} \r\n{1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
                if (oBlockRef != null) oBlockRef.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Returns ObjectId.Null when create returns null, for example when no valid definition id
        /// is set.
        /// </summary>
        public ObjectId createAndAppendToDB(Transaction tr)
        {

            ObjectId blkRefId = ObjectId.Null;
            Entity oEnt = create();
            if (oEnt != null)
            {
                blkRefId = appendToDatabase(oEnt, tr);
            }

            return blkRefId;
        }
    }
}
