/*
 * Converts the TASK column of DH_SEGMENT from a date to a 255-character text column while keeping
 * its values, by copying them through a temporary column. UpdateCondition is always true. The type
 * test inside UpdateStructure makes a second run do nothing once TASK is no longer a date.
 */
using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;

using Properties = BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel
{
    public class Version10001 : DocumentStructureUpdateVersionBase
    {
        public override VersionNumber Version
        {
            get { return new VersionNumber(1, 0, 1); }
        }

        public override string Commentary
        {
            get { return Properties.Resources.updateVersion1_0_1; }
        }

        public override bool UpdateCondition
        {
            get { return true; }
        }

        public override void UpdateStructure()
        {
            if (TBConnection.FeatureClasses["DH_SEGMENT"].Attributes["TASK"].Type == DataType.Date)
            {
                // The selected job is saved, so the finally block can restore it even when a
                // statement fails.
                Autodesk.Map.IM.Data.Jobs3.Job oldJob = TBConnection.Jobs.Selected;
                try
                {
                    // The schema statements run under the maintenance job.
                    TBConnection.Jobs.Selected = TBConnection.Jobs.MaintenanceJob;
                    using (Command command = TBConnection.CreateCommand())
                    {
                        // The copy out and back through TEMP_TASK keeps the values while TASK is
                        // dropped and re-added with a text type.
                        command.CommandText = "alter table DH_SEGMENT add (TEMP_TASK date)";
                        command.ExecuteNonQuery();
                        command.CommandText = "update DH_SEGMENT set TEMP_TASK = TASK";
                        command.ExecuteNonQuery();
                        command.CommandText = "alter table DH_SEGMENT drop column TASK";
                        command.ExecuteNonQuery();
                        command.CommandText = "alter table DH_SEGMENT add (TASK varchar2(255))";
                        command.ExecuteNonQuery();
                        // Triggers are rebuilt once the new TASK column exists, before rows are
                        // written back. They are rebuilt again after TEMP_TASK is dropped, so the
                        // trigger definitions follow each change to the table's columns.
                        TBConnection.FeatureClasses["DH_SEGMENT"].CreateOrReplaceTriggers();
                        command.CommandText = "update DH_SEGMENT set TASK = TEMP_TASK";
                        command.ExecuteNonQuery();
                        command.CommandText = "alter table DH_SEGMENT drop column TEMP_TASK";
                        command.ExecuteNonQuery();
                        TBConnection.FeatureClasses["DH_SEGMENT"].CreateOrReplaceTriggers();
                    }
                }
                finally
                {
                    TBConnection.Jobs.Selected = oldJob;
                }
            }
        }
    }
}
