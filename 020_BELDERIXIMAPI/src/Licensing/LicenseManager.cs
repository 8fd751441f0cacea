using Autodesk.Map.IM.Config;
using BELDERIX.API.Licensing.Enums;
using BELDERIX.IM.API.Authentication;
using BELDERIX.IM.API.Licensing.Helpers;
using log4net;
using System;
using System.Reflection;
using System.Threading;

namespace BELDERIX.IM.API.Licensing
{
	public class LicenseManager
	{
		/// <summary>
		/// Period between repeated save-and-quit attempts, for example 10000 ms means one retry
		/// every 10 seconds.
		/// </summary>
		private const int QUITACADACTIONINTERVALMS = 10000;
		private static object quitAcadActionTimerLock = new object();
		private static object expirationAcadActionTimerLock = new object();
		private static object singletonLock = new object();
		/// <summary>
		/// Guards quitInitiated, which is shared by every instance and by both the quit path and
		/// the expiry path.
		/// </summary>
		private static object quitLock = new object();
		private static LicenseManager instance = null;
		private BELDERIX.API.Licensing.LicenseManager licenseManager;
		private static bool quitInitiated = false;

		/// <summary>
		/// It's very imporant have the variable out of the main thread because it cancels itself when it's not referenced and GC removes it
		/// </summary>
		private Timer quitAcadActionTimer;

		/// <summary>
		/// It's very imporant have the variable out of the main thread because it cancels itself when it's not referenced and GC removes it
		/// </summary>
		private Timer expirationAcadActionTimer;

		#region Constructor
		private LicenseManager()
		{
			licenseManager = new BELDERIX.API.Licensing.LicenseManager(AuthenticationController.ClientId, AuthenticationController.ClientSecret);
			AcadActionsHelper.OnQuitInitiated += AcadActionsHelper_OnQuitInitiated;
		}
		#endregion 

		#region Public methods
		public static LicenseManager GetInstance()
		{
			if (instance == null)
			{
				lock (singletonLock)
				{
					// Checked again inside the lock so that two threads racing here never build
					// two managers or subscribe twice to OnQuitInitiated.
					if (instance == null) instance = new LicenseManager();
				}
			}

			return instance;
		}

		/// <summary>
		/// Activate product license.
		/// </summary>
		/// <param name="assembly">Current product assembly for recover assembly metadata.</param>
		/// <param name="translatedProductName">Product name.</param>
		/// <param name="translatedFunctionName">Function name.</param>
		/// <param name="showMessageOnNotLicensed">Show error message if is not licensed.</param>
		/// <param name="quitOnNotLicensed">Quit application if is not licensed.</param>
		/// <returns>True is the license is valid, false otherwise.</returns>
		public bool ActivateLicenseV4(Assembly assembly, string translatedProductName, string translatedFunctionName, bool showMessageOnNotLicensed = false, bool quitOnNotLicensed = false)
		{
			lock (quitLock)
			{
				// After a quit or expiry action has started, every activation fails without
				// contacting the license manager.
				if (quitInitiated) return false;
			}

			// This object is captured by the expiry callback before LicenseType is known, and is
			// filled in after a valid activation.
			ExpirationActionData expirationActionData = new ExpirationActionData()
			{
				TranslatedProductName = translatedProductName,
			};

			var license = licenseManager.ActivateLicenseV4(
				assembly,
				translatedProductName,
				translatedFunctionName,
				LogError,
				LicenseExpirationAction(expirationActionData),
				showMessageOnNotLicensed ? MessageVisibility.ShowAll : MessageVisibility.HideNotLicensedMessage,
				quitOnNotLicensed ? ErrorActionMessageType.QuitApplication : ErrorActionMessageType.DisableFunction);

			// A null license is treated as not licensed.
			if (license?.IsValid != true)
			{
				if (quitOnNotLicensed)
				{
					QuitApplication();
				}

				return false;
			}

			// Set after the callback was handed over, so an expiry that fires earlier sees the
			// default type.
			expirationActionData.LicenseType = license.Type;

			return true;
		}
		#endregion

		private Action LicenseExpirationAction(ExpirationActionData expirationActionData)
		{
			if (ProductInfo.CurrentlyRunning is Product.ProductDevelopmentKit)
			{
				return () => ExpirationActionAcad(expirationActionData);
			}
			else if (ProductInfo.CurrentlyRunning is Product.ProductAssetCreator or Product.ProductImDataEditor)
			{
				return () => ExpirationActionDorvivioAndImDataEditor(expirationActionData);
			}
			else
			{
				// Any other host product gets an expiry action that does nothing.
				return () => { };
			}
		}

		private void QuitApplication()
		{
			lock (quitLock)
			{
				if (quitInitiated) return;
				quitInitiated = true;
			}

			if (ProductInfo.CurrentlyRunning is Product.ProductDevelopmentKit)
			{
				// The check before the lock skips locking once a timer exists, and the check
				// inside it stops a second timer being created.
				if (quitAcadActionTimer == null)
				{
					//Only one action allowed
					lock (quitAcadActionTimerLock)
					{
						if (quitAcadActionTimer == null)
						{
							// First tick after 1 ms, then every QUITACADACTIONINTERVALMS, until
							// OnQuitInitiated disposes the timer.
							quitAcadActionTimer = new Timer(
							state =>
							{
								AcadActionsHelper.SaveDocumentsAndQuitAcadInCommandContext(); //Repeat action too because there are some race conditions possibilities.
							}, null, 1, QUITACADACTIONINTERVALMS);
						}
					}
				}
			}
			else
			{
				// Outside AutoCAD the process exits at once with code 1 and saves nothing.
				Environment.Exit(1);
			}
		}

		private void ExpirationActionAcad(ExpirationActionData expirationActionData)
		{
			// Shares quitInitiated with QuitApplication, so only one of quitting or expiry
			// handling ever runs.
			lock (quitLock)
			{
				if (quitInitiated) return;
				quitInitiated = true;
			}

			if (expirationAcadActionTimer == null)
			{
				//Only one action allowed
				lock (expirationAcadActionTimerLock)
				{
					if (expirationAcadActionTimer == null)
					{
						// Keeps retrying until OnQuitInitiated disposes the timer;
						// ExpirationActionAcad has its own flag, so the message appears only once.
						expirationAcadActionTimer = new Timer(
						state =>
						{
							BELDERIX.IM.API.Licensing.ExpirationActionAcad.Run(expirationActionData); //Repeat action too because there are some race conditions possibilities.
						}, null, 1, QUITACADACTIONINTERVALMS);
					}
				}
			}
		}

		private void ExpirationActionDorvivioAndImDataEditor(ExpirationActionData expirationActionData)
		{
			lock (quitLock)
			{
				if (quitInitiated)
				{
					return;
				}
				quitInitiated = true;
			}

			BELDERIX.IM.API.Licensing.ExpirationActionDorvivioAndImDataEditor.Run(expirationActionData);
		}

		/// <summary>
		/// Runs once the quit has started; stopping both timers prevents further attempts.
		/// </summary>
		private void AcadActionsHelper_OnQuitInitiated(object sender, EventArgs e)
		{
			//No needed anymore because the action reaches this point
			if (quitAcadActionTimer != null)
			{
				lock (quitAcadActionTimerLock)
				{
					if (quitAcadActionTimer != null)
					{
						quitAcadActionTimer.Dispose();
						quitAcadActionTimer = null;
					}
				}
			}


			//No needed anymore because the action reaches this point
			if (expirationAcadActionTimer != null)
			{
				lock (expirationAcadActionTimerLock)
				{
					if (expirationAcadActionTimer != null)
					{
						expirationAcadActionTimer.Dispose();
						expirationAcadActionTimer = null;
					}
				}
			}
		}

		private void LogError(string licenseErrorMessage)
		{
			// Null messages are ignored and are not logged.
			if (licenseErrorMessage == null) return;
			ILog log = LogManager.GetLogger(GetType()); //Important to get logger here because the logger reference is not serialized by json host
			log.Error(licenseErrorMessage);
		}
	}
}
