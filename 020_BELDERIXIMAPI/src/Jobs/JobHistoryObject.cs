using System.ComponentModel;

namespace BELDERIX.IM.API.Jobs
{
    /// <summary>
    /// What a job did to a feature (the operation of a row in the feature class's history).
    /// </summary>
    public enum JobOperation
    {
        [Description("Erfasst")]
        Insert,
        [Description("Geändert")]
        Update,
        [Description("Gelöscht")]
        Delete
    }

    /// <summary>
    /// One change of a feature: the job it was made in, the operation, the user and the date.
    /// </summary>
    public class JobHistoryObject
    {
        public string JobName { get; set; }

        public JobOperation JobOperation { get; set; }

        public string JobUser { get; set; }

        public DateTime Date { get; set; }
    }
}
