using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data.Provider;
using System.Text.RegularExpressions;

namespace BELDERIX.IM.CH.LandCH.Egrid
{
	/// <summary>
	/// implements the settings for EGRIS EGRID funcionality
	/// Settings are written into the document settings in the database
	/// Sample settings item: Codomain: BELDERIX.IM.CH.LandCH.EGRID : Key: Prefix | Value : 2052
	/// </summary>
	public sealed class EgrisSettings
	{
		/// <summary>
		/// settings item string
		/// </summary>
		public const string ItemThema = "BELDERIX.IM.CH.LandCH.EGRID";
		/// <summary>
		/// settings key string for settings item prefix
		/// </summary>
		public const string ItemKeyPrefix = "PREFIX";
		/// <summary>
		/// settings key string for settings item min range 
		/// </summary>
		public const string ItemKeyMinRange = "MINRANGE";
		/// <summary>
		///  settings key string for settings item max range 
		/// </summary>
		public const string ItemKeyMaxRange = "MAXRANGE";
		/// <summary>
		///  settings key string for settings item where clauses 
		/// </summary>
		public const string ItemKeyWhereClause = "WHERECLAUSE";
		/// <summary>
		/// Sequence name in the database
		/// </summary>
		public const string EgrisSequenceName = "LM_OW_EGRID_COUNTER";

		private Document document;
		/// <summary>
		/// EGRIS prefix
		/// </summary>
		public string Prefix { get; set; }
		/// <summary>
		/// EGRIS counter min range
		/// </summary>
		public int MinRange { get; set; }
		/// <summary>
		/// EGRIS counter max range
		/// </summary>
		public int MaxRange { get; set; }

		/// <summary>
		/// EGRIS where clause
		/// </summary>
		public string WhereClause { get; set; }

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="doc">current document</param>
		public EgrisSettings(Document doc)
		{
			this.document = doc;
			this.ReadSettings();
		}
		/// <summary>
		/// Reading the EGRIS document settings from db
		/// </summary>
		public void ReadSettings()
		{
			this.Prefix = this.document.Settings.ReadString(ItemThema, ItemKeyPrefix, Autodesk.Map.IM.Settings.Dependency.Node, string.Empty);
			this.MinRange = this.document.Settings.ReadInt32(ItemThema, ItemKeyMinRange, Autodesk.Map.IM.Settings.Dependency.Node, 0);
			this.MaxRange = this.document.Settings.ReadInt32(ItemThema, ItemKeyMaxRange, Autodesk.Map.IM.Settings.Dependency.Node, 0);
			this.WhereClause = this.document.Settings.ReadString(ItemThema, ItemKeyWhereClause, Autodesk.Map.IM.Settings.Dependency.Node, string.Empty);
		}
		/// <summary>
		/// Settings in der Datenbank ablegen
		/// Sequence bei den EGRIS Settings updaten.
		/// </summary>
		public void SaveSettings()
		{
			// create the new sequence with new min max limits
			UpdateSequence();


			this.document.Settings.Write(ItemThema, ItemKeyPrefix, Autodesk.Map.IM.Settings.Dependency.Node, this.Prefix);
			this.document.Settings.Write(ItemThema, ItemKeyMinRange, Autodesk.Map.IM.Settings.Dependency.Node, this.MinRange);
			this.document.Settings.Write(ItemThema, ItemKeyMaxRange, Autodesk.Map.IM.Settings.Dependency.Node, this.MaxRange);
			this.document.Settings.Write(ItemThema, ItemKeyWhereClause, Autodesk.Map.IM.Settings.Dependency.Node, this.WhereClause);
		}

		/// <summary>
		/// prüft die EGRIS Settings auf Vollständigkeit
		/// </summary>
		/// <returns></returns>
		public bool IsSettingValid()
        {
			// Also used to enable the dialog button. The 1..999999 range is checked only on the
			// admin page.
			return this.IsPrefixValid(this.Prefix) && this.MaxRange - this.MinRange > 0;
        }

		/// <summary>
		/// Prefix gueltig ? 
		/// </summary>
		/// <param name="pref"></param>
		/// <returns></returns>
		public bool IsPrefixValid(string pref)
        {
			// The prefix must be exactly four characters, made up only of digits, '+', '-' and
			// '.'.
			if (string.IsNullOrEmpty(pref))
				return false;

			Regex exp = new Regex(@"([0-9])|(\+)|(\-)|(\.)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			string rest = exp.Replace(pref, "");
			// Removing every allowed character must leave nothing behind, and the total length
			// must be 4.
			if (pref.Length != 4 || rest.Trim().Length != 0)
				return false;
			return true;
		}

		/// <summary>
		/// create a new sequence using this settings
		/// </summary>
		private void UpdateSequence()
		{
			// Recreating the sequence restarts the counter at MinRange, so counters already issued
			// in that range can be handed out again.
			using (Command command = this.document.Connection.CreateCommand())
			{
				command.CommandText = string.Format("select 1 from user_objects where object_name = '{0}'", EgrisSequenceName);
				object exists = command.ExecuteScalar();
				// An existing sequence is dropped first, since create would fail if the name were
				// already in use.
				if (exists != null && !(exists is DBNull))
				{
					command.CommandText = string.Format("drop sequence {0}", EgrisSequenceName);
					command.ExecuteNonQuery();
				}
				// NOCACHE means no values are preallocated.
				command.CommandText = string.Format("create sequence {0} MINVALUE {1} MAXVALUE {2} NOCACHE", EgrisSequenceName, this.MinRange.ToString(), this.MaxRange.ToString());
				command.ExecuteNonQuery();
			}

		}

	}
}
