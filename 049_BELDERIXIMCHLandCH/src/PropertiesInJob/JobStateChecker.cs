using Autodesk.Map.IM.Data.Jobs3;

namespace BELDERIX.IM.CH.LandCH.PropertiesInJob
{
	/// <summary>
	/// Helper Class that is used to check if the Job-State of a Job is in a given state
	/// </summary>
	public sealed class JobStateChecker
	{

		/// <summary>
		/// Checks if the Job is in pending State (waiting for check)
		/// </summary>
		/// <param name="job"></param>
		/// <returns></returns>
		public static bool IsJobStateInPending(Job job)
		{
			foreach (JobTopic topic in job.JobTopics)
			{
				// Only the LM_OWNERSHIP topic counts; other topics never make this true.
				if (topic.Topic.Name == "LM_OWNERSHIP")
				{
					if (topic.CurrentJobStateID == 2) return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Checks if the Job is in open state (created, but not yet finished)
		/// </summary>
		/// <param name="job"></param>
		/// <returns></returns>
		public static bool IsJobStateInOpen(Job job)
		{
			foreach (JobTopic topic in job.JobTopics)
			{
				if (topic.Topic.Name == "LM_OWNERSHIP")
				{
					if (topic.CurrentJobStateID == 3) return true;
				}
			}
			return false;
		}
	}
}
