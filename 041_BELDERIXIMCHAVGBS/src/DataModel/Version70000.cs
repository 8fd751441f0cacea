using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.AVGBS.Properties;

namespace BELDERIX.IM.CH.AVGBS.DataModel
{
	/// <summary>
	/// Version setting for v 7.00.00.0000 release
	/// </summary>
	public sealed class Version70000 : DocumentStructureUpdateVersionBase
	{
		/// <summary>
		/// The structure version which is required for the changes
		/// to be executed.
		/// </summary>
		public override VersionNumber Version
		{
			// This update runs only for databases whose structure is being brought up to 7.0.0.
			get { return new VersionNumber(7, 0, 0); }
		}

		/// <summary>
		/// Short technical description of the structure changes.
		/// </summary>
		public override string Commentary
		{
			get { return Resources.Version70000Description; }
		}

		/// <summary>
		/// If the update condition is false, the update will be skipped.
		/// If possible, overwrite the function, which returns always 
		/// true.
		/// </summary>
		public override bool UpdateCondition
		{
			get { return true; }
		}

		/// <summary>
		/// Performs the structure update.
		/// </summary>
		/// <exception cref="Exception">All exceptions occuring in the body.</exception>
		public override void UpdateStructure()
		{
			DomainEntry de = null;
			try
			{
				// Only domain entry 7 of this domain is renamed; a missing domain or entry throws
				// and is reported as a message rather than stopping the update.
				de = TBConnection.Domains["AVGBS_PROPERTY_TYPE_TBD"].Entries[7L];
				de.Value = DBResources.domainValueAVGBS_PROPERTY_TYPE_TBD_7;
				de.Update();
			}
			catch
			{
				// Every failure is swallowed here, so the structure update still counts as done
				// even when the value was not changed.
				SendUpdateInfoMessage(Resources.UpdateDomainValueFailedMessage);
			}
		}
	}
}
