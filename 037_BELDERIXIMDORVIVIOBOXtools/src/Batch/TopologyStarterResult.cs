/*
 * Holds the outcome of starting one topology: its name, its start and end times, a success flag
 * that defaults to false, and a list of messages.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.DORVIVIO.BOXtools.Batch
{
	internal sealed class TopologyStarterResult
	{
		#region Private Fields	

	    private readonly List<string> messages = new List<string>();

		#endregion

		#region Constructors

		public TopologyStarterResult()
		{
		}

		public TopologyStarterResult(DateTime startDateTime, DateTime endDateTime, string topologyName, IEnumerable<string> messages, bool successful)
		{
			StartDateTime = startDateTime;
			EndDateTime = endDateTime;
			TopologyName = topologyName;
			Successful = successful;
			if (messages != null)
			{
				this.messages.AddRange(messages);
			}
		}

		#endregion

		#region Public Properties

		public DateTime          StartDateTime { get; set; }

		public DateTime          EndDateTime   { get; set; }

		public string            TopologyName  { get; set; }

		/// <summary>
		/// Returns the backing list itself, typed only as a sequence, so additions go through
		/// AddMessage.
		/// </summary>
		public IEnumerable<string> Messages {
			get { return messages; }
		}

        public bool Successful { get; set; }
		
		#endregion

		#region Public Methods

		/// <summary>
		/// Null or empty messages are dropped here, but the full constructor adds its messages
		/// without this filter.
		/// </summary>
		public void AddMessage(string message)
		{
			if (string.IsNullOrEmpty(message))
			{
				return;
			}
			messages.Add(message);
		}

		#endregion
	}
}
