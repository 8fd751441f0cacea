/*
 * Presents licensing states to the user through one splash window that runs on its own STA thread.
 * Each interaction first makes sure the window exists, then hands it a licence and a mode and
 * blocks until the window returns a result, which goes back to the caller. A lock serializes
 * window creation. When the window's dialog ends, the field is cleared, so the next interaction
 * builds a new window. CloseWindow acts only while the last window result was true.
 */
using BELDERIX.API.Licensing.Views;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;



namespace BELDERIX.API.Licensing
{
    /// <summary>
    /// Shows the User Interface for this licensing library.
    /// </summary>
    public class LicenceInteractionsUI : ILicenceInteractions
    {
        /// <summary>
        /// Passed unchanged to the window with every information request; this class never reads it
        /// itself.
        /// </summary>
        ILicenseLocalStorage licenseLocalStorage;
        string translatedProductName;
        /// <summary>
        /// Serializes the null check and the thread start, so concurrent callers start only one
        /// window thread.
        /// </summary>
        private object windowCreationLock = new object();
        /// <summary>
        /// Set on the window thread before the creating caller is released, and reset to null when
        /// that thread's dialog ends.
        /// </summary>
        SplashScreenWindow splashScreenWindow;
        /// <summary>
        /// Records that the last window request returned false; CloseWindow then skips closing the
        /// window.
        /// </summary>
        private bool windowIsClosing = false;

        public LicenceInteractionsUI(ILicenseLocalStorage licenseLocalStorage, string translatedProductName)
        {
            this.licenseLocalStorage = licenseLocalStorage;
            this.translatedProductName = translatedProductName;
        }


        #region ILicenceInteractions
        public bool UpdateLicensee(License license, bool saveLicenseeOnly, bool credentialsInvalid = false, bool emailTokenRequired = false, bool emailTokenInvalid = false)
        {
            // Flags are checked in priority order. With emailTokenRequired and emailTokenInvalid
            // both true the mode is InvalidToken, and saveLicenseeOnly overrides every other flag.
            LicenseeViewMode splashScreenMode;
            if (saveLicenseeOnly)
                splashScreenMode = LicenseeViewMode.SaveLicenseeOnly;
            else if (emailTokenInvalid)
                splashScreenMode = LicenseeViewMode.InvalidToken;
            else if (emailTokenRequired)
                splashScreenMode = LicenseeViewMode.TokenRequired;
            else if (credentialsInvalid)
                splashScreenMode = LicenseeViewMode.InvalidCredentials;
            else
                splashScreenMode = LicenseeViewMode.Activate;

            // Must come before the call below: it blocks until splashScreenWindow is assigned, so
            // the field is not null when dereferenced.
            InitAndShowWindowInNewTask();

            //splashScreenWindow will only shut down if new information arrives
            bool success = splashScreenWindow.ShowLicenseeInformation(license, Properties.Resources.LicenseeInformationView_DialogTitle, splashScreenMode);
            windowIsClosing = !success;
            return success;
        }

        public void ShortBeforeExpiration(License license)
        {
            // The remaining day count is the format argument of the resource text, and the licence
            // message code is shown as the error code.
            string message = string.Format(Properties.Resources.InformationView_VerificationPending, license.DaysLeft());
            string errorCode = license.LicenseMessage.Code;
            ShowInfo(license, InformationViewMode.Warning, message, errorCode);
        }

        public void ActivationConfirmation(License license)
        {
            // No message or code is passed, so ShowInfo's empty-string defaults are used.
            ShowInfo(license, InformationViewMode.SuccessQuickClosable);
        }

        public void TrialConfirmation(License license)
        {
            //show countdown. Can't be closed manually.
            string message = string.Format(Properties.Resources.InformationView_TrialVersion, license.DaysLeft());
            ShowInfo(license, InformationViewMode.SuccessLongNotClosable, message);
        }

        public bool InvalidLicense(License license)
        {
            // Show error message.
            return ShowInfo(license, InformationViewMode.ErrorUserChangeable, license.LicenseMessage.Text, license.LicenseMessage.Code);
        }

        public bool Fraud(License license)
        {
            // Unexpected fraud error.
            return ShowInfo(license, InformationViewMode.ErrorUserNotChangeable, license.LicenseMessage.Text, license.LicenseMessage.Code);
        }

        /// <summary>
        /// Shared path for all information screens. The window decides from the mode whether the
        /// screen closes itself or waits for the user, and its answer is returned unchanged.
        /// </summary>
        private bool ShowInfo(License license, InformationViewMode type, string message = "", string errorCode = "") 
        {
            InitAndShowWindowInNewTask();

            //splashScreenWindow will only shut down if new information arrives
            bool success = splashScreenWindow.ShowInformation(licenseLocalStorage, license, translatedProductName, type, message, errorCode);
            windowIsClosing = !success;
            return success;
        }

        /// <summary>
        /// Simple yes/no message box
        /// </summary>
        /// <returns>true if Yes was clicked, false if No was clicked</returns>
        public bool MessageYesNo(string text, string caption)
        {
            // 0x40000: show the message box topmost
            DialogResult dr = MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            // Any result other than Yes yields false.
            if (dr == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        #endregion


        public void CloseWindow()
        {
            // Skipped when the last request returned false. The null-conditional covers a window
            // that was never created or was already cleared after its dialog ended.
            if (windowIsClosing == false)
            {
                splashScreenWindow?.CloseWindow();
            }
        }

        private void InitAndShowWindowInNewTask()
        {
            lock (windowCreationLock)
            {
                if (splashScreenWindow == null)
                {
                    var createWindowCompleted = new TaskCompletionSource<Object>();
                    // A dedicated thread rather than the thread pool, because the apartment state
                    // must be set to STA before Start, as UI windows require.
                    var windowCreationTask = new Thread((ThreadStart)(() =>
                    {
                        ShowWindow(createWindowCompleted);
                    }
                    )
                    );
                    windowCreationTask.SetApartmentState(ApartmentState.STA);
                    windowCreationTask.Start();
                    // Blocks the caller only until ShowWindow has assigned splashScreenWindow, not
                    // until the window closes.
                    createWindowCompleted.Task.Wait();
                }
            }
        }

        private void ShowWindow(TaskCompletionSource<Object> createWindowCompleted)
        {
            splashScreenWindow = new SplashScreenWindow(false);
            // Signals right after construction. ShowDialog below keeps this thread busy until the
            // window closes, so signalling after it would leave the caller waiting.
            createWindowCompleted.TrySetResult(null);

            splashScreenWindow.ShowDialog();

            // Clearing the field lets the next interaction create a new window on a new thread.
            splashScreenWindow = null;
        }

    }
}
