/*
 * Batch client that starts the topologies named in TopologyNames and logs each outcome. Run picks
 * a log file, opens a console logger and an appending file logger, and writes a header. It then
 * passes the matching topologies to TopologyStarter and writes each result to both loggers as it
 * is produced, ending with a footer.
 */
using System;
using JetBrains.Annotations;
using System.IO;
using System.Linq;
using Autodesk.Map.IM.Batch;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using BELDERIX.API.Core.Linq;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;

namespace BELDERIX.IM.DORVIVIO.BOXtools.Batch
{
	[Serializable]
	public sealed class TopologyStarterBatch : Client
    {
		private string logFile;
		private IStatusDisplay dummyStatusDisplay;
		private StatusDisplaySequence statusDispSeqDummy;

		[CanBeNull]
		public string LogFile
		{
			get { return logFile; }
			set { logFile = value; }
		}

	    public StringCollection TopologyNames { get; set; }

		public TopologyStarterBatch([NotNull] TBConnection connection) : base(connection)
        {
	        dummyStatusDisplay = new DummyStatusDisplay();
	        statusDispSeqDummy = new StatusDisplaySequence(dummyStatusDisplay);
        }

        public override void Run()
        {
            base.Run();

			// No log file set, an empty one, or its folder missing, means a fresh temp file name
			// with ".log" appended is used instead.
			var targetLogFile = string.IsNullOrEmpty(logFile) ? Path.GetTempFileName() + ".log" : logFile;
			// If the log path's folder does not exist, a temp file name is used instead, and that
			// name is printed to the console so the log can be found.
			if (!Directory.Exists(Path.GetDirectoryName(targetLogFile)))
			{
				targetLogFile = Path.GetTempFileName() + ".log";
				Console.WriteLine(Resources.TopologyStarterBatchLogFileNameInformation, targetLogFile);
			}

			using (var consoleLogger = new ConsoleLogger())
			{
				// Opened in append mode, so repeated runs add to the same file; the footer's blank
				// line separates them.
				using (var fileLogger = new FileLogger(new StreamWriter(targetLogFile, true), targetLogFile, true))
				{
					using (var logger = new CustomerFriendlyLogger(fileLogger, false))
					{
						LogHeaderInformation(logger);

						var cleaningTopologyType = new TopologyStarter(Connection, dummyStatusDisplay, statusDispSeqDummy);


						// OfType drops null entries. Names are matched case-insensitively against
						// the connection's topologies. A listed name with no matching topology
						// yields no result, and a name listed twice still starts its topology only
						// once.
						var topologyNamesList = TopologyNames.OfType<string>().ToList();
						var filteredTopologyList = Connection.Topologies.Where(topology => topologyNamesList.Contains(topology.Name, StringComparer.InvariantCultureIgnoreCase));
                        var  starterResults  = cleaningTopologyType.Run(filteredTopologyList);

						// Enumerating here drives the TopologyStarter iterator, so each topology
						// is started and logged before the next one begins.
						foreach (var starterResult in starterResults)
						{
							WriteStarterResultToLogger(starterResult, logger);
							WriteStarterResultToLogger(starterResult, consoleLogger);
						}

						LogFooterInformation(logger);
					}
				}
			}
        }

		private static void LogFooterInformation(CustomerFriendlyLogger logger)
		{
			logger.WriteFooter();
			logger.WriteLine(string.Empty);
		}

		private void LogHeaderInformation(CustomerFriendlyLogger logger)
		{
			logger.WriteHeader(Resources.genModulName, nameof(TopologyStarterBatch));
			logger.WriteInformation(string.Format(Resources.StartTopologyBatchStart, Connection.DocumentName));
			logger.WriteInformation("===================================================================");
		}

		private void WriteStarterResultToLogger(TopologyStarterResult topologyResult, ILogger logger)
		{
			// The success flag chooses the log level for the summary line and for every message
			// below it.
			var writeAction = topologyResult.Successful ? (Action<string>) logger.WriteInformation : logger.WriteError;

			if (!string.IsNullOrEmpty(topologyResult.TopologyName))
			{
				writeAction(string.Format(Resources.TopologyStarterBatchTopologyLogInformation, topologyResult.TopologyName, topologyResult.StartDateTime, topologyResult.EndDateTime, topologyResult.Successful));
			}
			else
			{
				// An unnamed result comes from the closed-connection check and carries only a
				// start time, written in the sortable "s" format.
				writeAction($"{topologyResult.StartDateTime:s}");
			}

			foreach (var message in topologyResult.Messages)
			{
				writeAction(message);
			}
		}
	}
}
