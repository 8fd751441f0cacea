/*
 * Collects the settings for one block insertion through setter calls: insertion point, rotation,
 * scale, block definition, linetype and lineweight. It then builds a BlockReference from them. A
 * block definition must be set, by id or by looking up its name, before Create; otherwise Create
 * returns null. Create applies the inherited layer and colour through SetDefaults before its own
 * values. CreateAndAppendToDB adds the result to model space in the caller's transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Reflection;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Calculations;

namespace BELDERIX.AC.API.Entities
{
    public class AcBlockReference : AcEntity
    {
        #region fields

        /// <summary>
        /// Insertion point of the reference; the Point2d overloads store it with Z = 0.
        /// </summary>
        private Point3d position;
        private double rotation;
        private Scale3d scaleFactors;
        /// <summary>
        /// Stays ObjectId.Null until a SetBlockTableRecord call sets it, and Create returns null
        /// while it is not valid.
        /// </summary>
        private ObjectId blockTableRecord = ObjectId.Null;
        /// <summary>
        /// Empty means SetProperties leaves the linetype that SetDefaults took from the database.
        /// </summary>
        private string lineType = string.Empty;
        private LineWeight lineWeight = LineWeight.ByLineWeightDefault;

        #endregion fields

        public AcBlockReference() : base()
        {
            position = Point3d.Origin;
            rotation = 0.0;
            scaleFactors = new Scale3d(1.0);
            blockTableRecord = ObjectId.Null;
        }

        /// <summary>
        /// This constructor and the Point3d one set the same defaults as the parameterless one, but
        /// take the insertion point through SetPosition.
        /// </summary>
        public AcBlockReference(Point2d position)
        {
            rotation = 0.0;
            scaleFactors = new Scale3d(1.0);
            blockTableRecord = ObjectId.Null;
            SetPosition(position);
        }

        public AcBlockReference(Point3d position)
        {
            rotation = 0.0;
            scaleFactors = new Scale3d(1.0);
            blockTableRecord = ObjectId.Null;
            SetPosition(position);
        }

        public void SetLinetype(string lineType)
        {
            this.lineType = lineType;
        }

        public void SetLineWeight(LineWeight lineWeight)
        {
            this.lineWeight = lineWeight;
        }

        /// <summary>
        /// Takes a lineweight in millimetres and maps it onto a LineWeight member by name: 0.25
        /// becomes 25 and then "LineWeight025". The "000" format rounds, so floating noise such as
        /// 35.000000000000004 still yields "035". A value with no matching member, such as 0.27
        /// giving "LineWeight027", leaves the current lineweight unchanged.
        /// </summary>
        public void SetLineWeight(double lineWeight)
        {
            lineWeight *= 100;
            if (Enum.TryParse($"LineWeight{lineWeight:000}", out LineWeight newLineWeight))
            {
                this.lineWeight = newLineWeight;
            }
        }

        public void SetPosition(Point2d position)
        {
            this.position = new Point3d(position.X, position.Y, 0.0);
        }

        public void SetPosition(Point3d position)
        {
            this.position = position;
        }

        public void SetBlockTableRecord(ObjectId blockTableRecord)
        {
            this.blockTableRecord = blockTableRecord;
        }

        /// <summary>
        /// Looks up a block definition by name in the current database's block table and stores its
        /// id, returning true only when one was found.
        /// </summary>
        public bool SetBlockTableRecord(string blockName)
        {
            var tr = AcHelper.TM().StartTransaction();
            // The transaction is only read from, and it is disposed without Commit on every path,
            // including the early returns.
            using (tr)
            {
                try
                {
                    var blockTable = (BlockTable)AcHelper.TM().GetObject(AcHelper.DB().BlockTableId, OpenMode.ForRead);
                    if (blockTable.Has(blockName))
                    {
                        var blockEnumerator = blockTable.GetEnumerator();
                        while (blockEnumerator.MoveNext())
                        {
                            var blockId = blockEnumerator.Current;
                            var block = (SymbolTableRecord)tr.GetObject(blockId, OpenMode.ForRead);
                            // The == comparison is ordinal and case-sensitive, so only an exactly
                            // spelled name sets the record; otherwise the loop ends and false is
                            // returned.
                            if (blockName == block.Name)
                            {
                                blockTableRecord = blockId;
                                return true;
                            }
                        }
                    }
                    return false;
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    // AutoCAD errors are written as a message and reported as false; other
                    // exception types propagate to the caller.
                    AcHelper.WriteMessage($"\r\nMethod failed:{MethodInfo.GetCurrentMethod()} \r\nErrorStatus: {ex.Message} \r\n{ex.StackTrace}");
                    return false;
                }
            }
        }

        public void SetRotation(double rotation)
        {
            this.rotation = rotation;
        }

        public void SetRotationGon(double rotationGon)
        {
            this.rotation = AcMath.ConvertGonToRadiant(rotationGon);
        }

        public void SetRotationGon(string sRotationGon)
        {
            var rotationGon = Convert.ToDouble(sRotationGon);
            if (rotationGon != 0.0)
            {
                this.rotation = AcMath.ConvertGonToRadiant(rotationGon);
            }
        }

        public void SetScaleFactors(double factor)
        {
            scaleFactors = new Scale3d(factor);
        }

        /// <summary>
        /// Sets a uniform scale of factor * scale / 50; for example, factor 2 with scale 100 gives
        /// 4, and scale 50 keeps the factor unchanged.
        /// </summary>
        public void SetScaleFactors(double factor, double scale)
        {
            double newScale = factor * (scale / 50.0);
            scaleFactors = new Scale3d(newScale);
        }
        
        public void SetScaleFactors(Scale3d scale)
        {
            scaleFactors = scale;
        }

        /// <summary>
        /// Returns a new BlockReference that is in no database yet, so the caller owns it and must
        /// append or dispose it. It returns null when the block definition id is not valid, or when
        /// construction or property setting throws; in that case any partly built reference is
        /// disposed first.
        /// </summary>
        public BlockReference Create()
        {
            BlockReference blockReference = null;
            try
            {
                if (!blockTableRecord.IsValid)
                {
                    return blockReference;
                }

                blockReference = new BlockReference(position, blockTableRecord);
                SetProperties(blockReference);

                return blockReference;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage($"\r\nMethod failed:{MethodInfo.GetCurrentMethod()} \r\nErrorStatus: {ex.Message} \r\n{ex.StackTrace}");
                blockReference?.Dispose();
                return null;
            }
            catch (Exception ex)
            {
                AcHelper.WriteMessage($"Method failed:{MethodInfo.GetCurrentMethod()} \r\n{ex.Message} \r\n{ex.StackTrace}");
                blockReference?.Dispose();
                return null;
            }
        }

        private void SetProperties(BlockReference blockReference)
        {
            // SetDefaults runs first, so the database defaults do not reset the linetype and
            // weight set below, and layer and colour from the base override them.
            SetDefaults(blockReference);
            // Rotation is in radians, whether set directly or converted by the SetRotationGon
            // overloads.
            blockReference.Rotation = rotation;
            blockReference.ScaleFactors = scaleFactors;
            blockReference.LineWeight = lineWeight;
            if (!string.IsNullOrEmpty(lineType))
            {
                blockReference.Linetype = lineType;
            }
        }

        /// <summary>
        /// Returns the model-space id of the new reference, or ObjectId.Null when Create yields
        /// null. The append only persists once the caller commits tr.
        /// </summary>
        public ObjectId CreateAndAppendToDB(Transaction tr)
        {
            ObjectId objectId = ObjectId.Null;
            var entity = Create();
            if (entity != null)
            {
                objectId = this.AppendToDatabase(entity, tr);
            }

            return objectId;
        }
    }
}
