using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.ImportCleanUp.Logging;

using Autodesk.Map.IM.Data;

using log4net;

using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;


namespace BELDERIX.IM.CH.Wastewater.ImportCleanUp.ViewsModels
{
	/// <summary>
	/// Main viewmodel for the clean up view.
	/// This view model uses <see cref="INotifyPropertyChanged"/> with help of the attribute <see cref="CallerMemberNameAttribute"/>.
	/// </summary>
	public class CleanUpViewModel : INotifyPropertyChanged
	{

		#region propertys
		/// <summary>
		/// Logger for the app
		/// </summary>
		public UILogger UILogger { get; set; }

		/// <summary>
		/// Deivce root folder.
		/// </summary>
		public string DeviceRootFolder
		{
			get => deviceRootFolder;
			set
			{
				deviceRootFolder = value;
				OnPropertyChanged(nameof(DeviceRootFolder));
			}
		}

		/// <summary>
		/// Import feature id.
		/// </summary>
		public string ImportInfoFid
		{
			get => importInfoFid;
			set
			{
				importInfoFid = value;
				OnPropertyChanged(nameof(ImportInfoFid));
			}
		}

		/// <summary>
		/// Import user info from the database.
		/// </summary>
		public string ImportInfoUser
		{
			get => importInfoUser;
			set
			{
				importInfoUser = value;
				OnPropertyChanged(nameof(ImportInfoUser));
			}
		}

		/// <summary>
		/// Import date from the database.
		/// </summary>
		public string ImportInfoDate
		{
			get => importInfoDate;
			set
			{
				importInfoDate = value;
				OnPropertyChanged(nameof(ImportInfoDate));
			}
		}

		/// <summary>
		/// Is the envroiment ready to go on "true"
		/// </summary>
		public bool EnvroimentReadyState
		{
			get => envroimentReadyState;
			set
			{
				envroimentReadyState = value;
				OnPropertyChanged(nameof(EnvroimentReadyState));
			}
		}

		/// <summary>
		/// Is the deivce and files cleanup ready?
		/// </summary>
		public bool DeviceAndFileCleanUpReady
		{
			get => deviceAndFileCleanUpReady;
			set
			{
				deviceAndFileCleanUpReady = value;
				OnPropertyChanged(nameof(DeviceAndFileCleanUpReady));
			}
		}
		#endregion

		#region constructor
		/// <summary>
		/// Constructor for the viewmodel.
		/// </summary>
		/// <param name="tbConnection">Database connection.</param>
		/// <param name="feature">Import feature.</param>
		/// <param name="logger">App logger.</param>
		public CleanUpViewModel(TBConnection tbConnection, Feature feature, ILog logger)
		{
			connection = tbConnection;
			importFeature = feature;
			appLogger = logger;
			UILogger = new UILogger();

			// Must run after UILogger is created, because a failed attribute read writes a warning
			// to it.
			InitAndSetCleanUpEnvroiment();
		}
		#endregion

		#region public methods
		/// <summary>
		/// Init and set the clean up envroiment from the feature import.
		/// Get all informations which will needed for the clean up (import fid, import date and who has did the import).
		/// </summary>
		private void InitAndSetCleanUpEnvroiment()
		{
			// Without an import feature the environment stays not ready, and the FID, date and
			// user fields stay null. The backing field is set directly, so no change notification
			// is raised. Nothing can have subscribed yet while the constructor runs.
			if (importFeature == null)
			{
				envroimentReadyState = false;
				return;
			}

			ImportInfoFid = importFeature.FID.ToString();

			// If either attribute lookup throws, both date and user show "-", even when the date
			// was already read.
			try
			{
				ImportInfoDate = importFeature.Attributes["DATE_IMPORT"].ValueString;
				ImportInfoUser = importFeature.Attributes["IMPORTUSER"].ValueString;
			}
			catch
			{
				ImportInfoDate = "-";
				ImportInfoUser = "-";
				UILogger.WriteWarning(Properties.Resources.CleanUpViewModelCouldNotReadInformation);
			}
			envroimentReadyState = true;
		}

		/// <summary>
		/// Create special geometries for the damages.
		/// An manhole or section which has an damage, gets an point geometry for better handling in the kanewin.
		/// </summary>
		public void CreateDamageGeometries()
		{
			// Section points are created before manhole points. Both are limited to features of
			// this import FID and report into the same UILogger.
			DamageSectionPointHelper damageSectionPointHelper = new(UILogger, connection);
			damageSectionPointHelper.CreateDamageSectionPointByFidImport(importFeature.FID);

			DamageManholePointHelper damageManholePointHelper = new(UILogger, connection);
			damageManholePointHelper.CreateDamageManholePointByFidImport(importFeature.FID);
		}

		/// <summary>
		/// Choose and set the better device root path for the new geo path entries.
		/// </summary>
		public void ChooseAndSetDeviceRootPath()
		{
			UILogger.WriteInformation(Properties.Resources.CleanUpViewModelSetRootDirectoryFilesAndVolume);

			DeviceAndFilesHandler deviceAndFilesHandler = new(UILogger, connection);
			string chosenString = deviceAndFilesHandler.ChooseDeviceRootDirectory();
			// Null or empty is treated as a cancel. The ready flag is reset, but DeviceRootFolder
			// keeps its previous value.
			if (string.IsNullOrEmpty(chosenString))
			{
				UILogger.WriteInformation(Properties.Resources.CleanUpViewModelCanceled);
				DeviceAndFileCleanUpReady = false;
				return;
			}
			DeviceRootFolder = chosenString;
			DeviceAndFileCleanUpReady = true;
			UILogger.WriteInformation(string.Format(Properties.Resources.CleanUpViewModelSetRootDirectory, DeviceRootFolder));
		}

		/// <summary>
		/// Set the GEO_PATH, GEO_PATH_REL and GEO_VOLUME attributes to the importFeautre and all other related features.
		/// </summary>
		public void CleanDeviceAndFiles()
		{
			DeviceAndFilesHandler deviceAndFilesHandler = new(UILogger, connection);

			// Checked again at run time because the folder may have been removed since it was
			// chosen. A null DeviceRootFolder also fails here, because Directory.Exists returns
			// false for null.
			if (!Directory.Exists(DeviceRootFolder))
			{
				UILogger.WriteError(Properties.Resources.CleanUpViewModelDirectoryInvalid);
				return;
			}

			deviceAndFilesHandler.SetAndSaveAllFilePathForImport(importFeature.FID, DeviceRootFolder);
		}

		/// <summary>
		/// Clean up the references to all the files (pictures, plan, videos and attachments) in the database.
		/// </summary>
		public void CleanReferences()
		{
			MaintenanceCleanUpHelper maintenanceCleanUpHelper = new(UILogger, connection, true);
			maintenanceCleanUpHelper.StartCleanUp(importFeature.FID);
		}

		/// <summary>
		/// Get tthe assembly version.
		/// Version will shown in the title bar of the app.
		/// </summary>
		/// <returns></returns>
		internal string GetAssemblyVersion()
		{
			Version? version = Assembly.GetExecutingAssembly().GetName().Version;
			return string.Format("Version: {0}.{1}.{2}", version.Major, version.Minor, version.Build);
		}
		#endregion

		#region INotifyPropertyChanged
		/// <summary>
		/// Property changed event to update all registered bindings
		/// </summary>
		public event PropertyChangedEventHandler? PropertyChanged;

		/// <summary>
		/// Notify the view with the name of the property which has been changed.
		/// </summary>
		/// <param name="propertyName">Changed property</param>
		protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
		{
			// With no subscribers the event is null and nothing is raised.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		#region privates
		private TBConnection connection;
		private Feature importFeature;
		private ILog appLogger;

		private string deviceRootFolder;
		private string importInfoFid;
		private string importInfoUser;
		private string importInfoDate;
		private bool envroimentReadyState;
		private bool deviceAndFileCleanUpReady;
		#endregion


	}
}
