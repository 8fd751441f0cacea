/*
 * Holds hatch pattern settings as properties, defaulting to the predefined solid pattern, and
 * builds a Hatch from them that is not yet in any database. Create applies the inherited layer and
 * colour, then the pattern, scale and angle. Linetype, lineweight and background colour apply only
 * to a pattern other than solid. Before a background colour is set, a registered application named
 * for it is made to exist in the current database. No boundary loops are added here, and failures
 * while setting properties are only written as messages.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;

using BELDERIX.AC.API.AcUtils;

using System;
using System.Reflection;

namespace BELDERIX.AC.API.Entities
{
    public class AcHatch : AcEntity
    {
        public AcHatch()
        {
        }

        #region properties

        public HatchPatternType PatternType { get; set; } = HatchPatternType.PreDefined;

        public string PatternName { get; set; } = "SOLID";

        public string Linetype { get; set; }

        public double PatternScale { get; set; } = 1;

        public double PatternAngle { get; set; }

        public Color BackgroundColor { get; set; }

        public double LinetypeScale { get; set; } = 1;

        public LineWeight LineWeight { get; set; } = LineWeight.ByLineWeightDefault;

        #endregion properties

        /// <summary>
        /// Returns the new hatch for the caller to own, add loops to and append. SetProperties
        /// catches its own exceptions, so a hatch whose settings partly failed is still returned;
        /// null comes back only if the constructor throws.
        /// </summary>
        public Hatch Create()
        {
            Hatch hatch = null;
            
            try
            {
                hatch = new Hatch();
                SetProperties(hatch);

                return hatch;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage($"\r\nMethod failed:{MethodInfo.GetCurrentMethod()} \r\nErrorStatus: {ex.Message} \r\n{ex.StackTrace}");
                return hatch;
            }
            catch (Exception ex)
            {
                AcHelper.WriteMessage($"Method failed:{MethodInfo.GetCurrentMethod()} \r\n{ex.Message} \r\n{ex.StackTrace}");
                return hatch;
            }
        }

        private void SetProperties(Hatch hatch)
        {
            try
            {
                SetDefaults(hatch);
                hatch.SetHatchPattern(PatternType, PatternName);
                hatch.PatternScale = PatternScale;
                hatch.PatternAngle = PatternAngle;
                // The comparison ignores case, so the default "SOLID" skips the linetype,
                // lineweight and background settings below.
                if (!PatternName.Equals("Solid", StringComparison.CurrentCultureIgnoreCase))
                {
                    hatch.Linetype = Linetype;
                    hatch.LinetypeScale = LinetypeScale;
                    hatch.LineWeight = LineWeight;
                    if (BackgroundColor != null)
                    {
                        // Runs in its own locked and committed transaction, separate from the one
                        // the hatch is later appended with.
                        CreateHatchBackgroundColorTableIfNotExisting();
                        hatch.BackgroundColor = BackgroundColor;
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage($"\r\nMethod failed:{MethodInfo.GetCurrentMethod()} \r\nErrorStatus: {ex.Message} \r\n{ex.StackTrace}");
            }
            catch (Exception ex)
            {
                AcHelper.WriteMessage($"Method failed:{MethodInfo.GetCurrentMethod()} \r\n{ex.Message} \r\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// Uses the same millimetre-to-enum mapping as AcBlockReference: 0.5 becomes
        /// "LineWeight050", and a value with no matching member keeps the current LineWeight.
        /// </summary>
        public void SetLineWeight(double lineWeight)
        {
            lineWeight *= 100;
            if (Enum.TryParse($"LineWeight{lineWeight:000}", out LineWeight newLineWeight))
            {
                LineWeight = newLineWeight;
            }
        }

        private void CreateHatchBackgroundColorTableIfNotExisting()
        {
            using (var doclock = AcHelper.Doc().LockDocument())
            {
                using (Transaction tr = AcHelper.TM().StartTransaction())
                {
                    var registeredApplicationsTable = tr.GetObject(AcHelper.DB().RegAppTableId, OpenMode.ForRead) as RegAppTable;
                    // The table is opened for read and upgraded only when the record must be
                    // added; the Commit below keeps the new record.
                    if (!registeredApplicationsTable.Has("HATCHBACKGROUNDCOLOR"))
                    {
                        RegAppTableRecord registeredApplicationsTableRecord = new RegAppTableRecord();
                        registeredApplicationsTableRecord.Name = "HATCHBACKGROUNDCOLOR";
                        registeredApplicationsTable.UpgradeOpen();
                        registeredApplicationsTable.Add(registeredApplicationsTableRecord);
                        tr.AddNewlyCreatedDBObject(registeredApplicationsTableRecord, true);
                    }
                    tr.Commit();
                }
            }
        }
    }
}
