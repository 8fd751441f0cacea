/*
 * Starts a batch of topologies and reports one result for each. Run checks that the connection is
 * open, then dispatches each topology by its exact runtime type through a handler dictionary built
 * once per run. Area and logical topologies are initialized by their maintenance classes, and any
 * other type gets a not-supported result. Each handler call runs inside a try block, so a failure
 * is recorded in that topology's result and the loop moves on to the next one.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.AreaTopology;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Util;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using JetBrains.Annotations;
using LogicalMaintainance = Autodesk.Map.IM.LogicalTopology.Maintainance;


namespace BELDERIX.IM.DORVIVIO.BOXtools.Batch
{
	internal sealed class TopologyStarter
	{
		[NotNull]
		private readonly TBConnection           tbConnection;
		public IStatusDisplay           StatusDisplay         { get; }
		public StatusDisplaySequence    StatusDisplaySequence { get; }
	
		#region Constructors

		public TopologyStarter([NotNull] TBConnection tbConnection, IStatusDisplay statusDisplay, StatusDisplaySequence statusDisplaySequence)
		{
			if (tbConnection == null)
			{
				throw new ArgumentNullException(nameof(tbConnection));
			}
			if (statusDisplay == null)
			{
				throw new ArgumentNullException(nameof(statusDisplay));
			}
			if (statusDisplaySequence == null)
			{
				throw new ArgumentNullException(nameof(statusDisplaySequence));
			}

			this.tbConnection = tbConnection;
			this.StatusDisplay        = statusDisplay;
			this.StatusDisplaySequence = statusDisplaySequence;
		}

		#endregion
		
		#region Public Methods

		/// <summary>
		/// This is an iterator, so nothing runs until the caller enumerates, not even the
		/// connection check. Each topology starts only when its result is requested. A closed
		/// connection yields a single failed, unnamed result and then stops.
		/// </summary>
		public IEnumerable<TopologyStarterResult> Run(IEnumerable<Topology> toStartTopologies)
		{
	
            if (!tbConnection.IsOpen)
			{
				yield return CreateConnectionNotOpenErrorResult();
				yield break;
			}

			var topologyStarterFunctions = GetTopologyStarterFunctions();

			foreach (var topology in toStartTopologies.IgnoreNullItems())
			{
				var topologyType = topology.GetType();
				var topologyStarterResult = CreateStarterResult(topology);

				// Any exception from the handler, including one thrown by InitializeTopology,
				// marks the result failed and stores the exception text, so the remaining
				// topologies still run.
				try
				{
					var topologyStarterFunc       = GetTopologyStarterFunction(topologyStarterFunctions, topologyType);
                    topologyStarterFunc.Invoke(topology, topologyStarterResult);
				}
				catch (Exception exception)
				{
					topologyStarterResult.Successful = false;
					topologyStarterResult.AddMessage(exception.ToString());
				}
				// Set on both the success and failure paths, so failed starts also get an end
				// time.
				topologyStarterResult.EndDateTime = DateTime.Now;
				yield return topologyStarterResult;
			}
		}
		
		#endregion
		
		#region Static Methods

		/// <summary>
		/// Only the exact runtime type matches, so a subclass of AreaTopology finds no entry and
		/// falls back to the Topology handler, which reports it as not supported. The fallback key
		/// is always present in the dictionary that GetTopologyStarterFunctions builds.
		/// </summary>
		private static Action<Topology, TopologyStarterResult> GetTopologyStarterFunction( Dictionary<Type, Action<Topology, TopologyStarterResult>> topologyStarterFunctions, Type topologyType)
		{
            if (!topologyStarterFunctions.TryGetValue(topologyType, out var value)) {
                return topologyStarterFunctions[typeof(Topology)];
            }
			return value;
        }
		
		#endregion
		
		#region Methods	
		
		/// <summary>
		/// The as-casts in the lambdas cannot produce null, because each lambda is reached only
		/// when the exact type matched its key.
		/// </summary>
		private Dictionary<Type, Action<Topology, TopologyStarterResult>> GetTopologyStarterFunctions()
		{
			return new Dictionary<Type, Action<Topology, TopologyStarterResult>>
			{
				{
					typeof(AreaTopology),
					(topology, starterResult) => RunAreaTopology(topology as AreaTopology, starterResult)
				},
				{
					typeof(LogicalTopology),
					(topology, starterResult) => RunLogicalTopology(topology as LogicalTopology, starterResult)
				},
				{typeof(Topology), RunTopology}
			};
		}
		
		/// <summary>
		/// The result has no topology name, which TopologyStarterBatch uses to print only the start
		/// time.
		/// </summary>
		private static TopologyStarterResult CreateConnectionNotOpenErrorResult()
		{
			var topologyStarterResult = CreateStarterResult(null);	
			topologyStarterResult.StartDateTime = DateTime.Now;
			topologyStarterResult.EndDateTime   = DateTime.Now;
			topologyStarterResult.AddMessage(Resources.TopologyStarterConnectionNotOpenError);
			topologyStarterResult.Successful = false;
			return topologyStarterResult;
		}

		private static TopologyStarterResult CreateStarterResult(Topology topology)
		{
			return new TopologyStarterResult
			{
				TopologyName = topology?.Name,
				StartDateTime = DateTime.Now
			};
		}

		private void RunTopology(Topology topology, TopologyStarterResult topologyStarterResult)
		{
			topologyStarterResult.Successful = false;
			topologyStarterResult.AddMessage(Resources.TopologyStarterNotSupportedTopology);
		}

		/// <summary>
		/// Successful becomes true only if InitializeTopology returns; a throw is left to the catch
		/// in Run. A maintenance object is created and disposed for each topology.
		/// </summary>
		private void RunAreaTopology(AreaTopology topology, TopologyStarterResult topologyStarterResult)
		{
			using (var maintainance = new Maintainance(tbConnection))
			{
				maintainance.InitializeTopology(topology, false, false, false, StatusDisplaySequence);
				topologyStarterResult.Successful = true;
			}
		}

		private void RunLogicalTopology(LogicalTopology topology, TopologyStarterResult topologyStarterResult)
		{
			using (var maintainance = new LogicalMaintainance(tbConnection))
			{
				maintainance.InitializeTopology(topology, StatusDisplaySequence);
				topologyStarterResult.Successful = true;
			}
		}

		#endregion
	}
}
