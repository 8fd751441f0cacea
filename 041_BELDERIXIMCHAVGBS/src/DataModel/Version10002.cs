using System.Diagnostics.CodeAnalysis;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.AVGBS.Properties;
using BELDERIX.IM.CH.AVGBS.Implementations;
using Autodesk.Map.IM.Settings;
namespace BELDERIX.IM.CH.AVGBS.DataModel
{
	/// <summary>
	/// Version settings for v 1.00.02.0000 release
	/// </summary>
	public sealed class Version10002 : DocumentStructureUpdateVersionBase
	{
		/// <summary>
		/// The structure version which is required for the changes
		/// to be executed.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public override VersionNumber Version
		{
			get { return new VersionNumber(1, 0, 2); }
		}

		/// <summary>
		/// Short technical description of the structure changes.
		/// </summary>
		public override string Commentary
		{
			get { return Resources.Version10002Description; }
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
			// Settings are read and written under the "ALL" scope for the current user and
			// computer.
			Database settings = new Database(TBConnection, "ALL");
			string senderName = settings.ReadString("AVGBS", "SENDERNAME", Dependency.CurrentUserComputer, null);
			// The dialog appears only when no sender name is stored yet, so a database that
			// already has one is updated without asking the user.
			if (string.IsNullOrEmpty(senderName))
			{
				ImplementationSelectionForm form = new ImplementationSelectionForm();
                // The dialog opens with the stored choices, defaulting to using deleted jobs when
                // nothing is stored.
                form.UseDeletedJobs = settings.ReadBoolean("AVGBS", "USE_DEL_JOBS", Dependency.CurrentUserComputer, true);
				Implementation oldImp = Implementations.Implementations.GetCurrentImplementation(TBConnection);
				if (oldImp != null)
				{
					form.SelectedImplementation = oldImp;
				}
				form.ShowDialog();
                
				// The implementation and deleted-jobs choices are saved with the sender name.
				settings.Write("AVGBS", "IMPLEMENTATION", Dependency.CurrentUserComputer, form.SelectedImplementation.Identificator);
				settings.Write("AVGBS", "USE_DEL_JOBS", Dependency.CurrentUserComputer, form.UseDeletedJobs);
				settings.Write("AVGBS", "SENDERNAME", Dependency.CurrentUserComputer, form.SenderName);
			}
		}
	}
}
