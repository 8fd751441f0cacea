/*
 * Status display that adds export counters, elapsed time, the current topic and table, and a
 * cancel request.
 */
using System;
using Autodesk.Map.IM.Data.Util;

namespace BELDERIX.IM.CH.InterlisExport.UI
{
	public interface IExportStatusDisplay : IStatusDisplay
	{
		long FeatureCount { get; set; }

		long LineCount { get; set; }

		TimeSpan ElapsedTime { get; set; }

		string Processing { get; set; }

		string CurrentTopic { get; set; }

		string CurrentTable { get; set; }

		void RequestCancel();
	}
}
