using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace BELDERIX.IM.CH.Licensing.Windows
{
    /// <summary>
    /// Interaction logic for InvalidLicenseInformationUserControl.xaml
    /// </summary>
    public partial class InvalidLicenseInformationUserControl : UserControl
    {
        public string ProductVersion { get; }

        public string LicenseVersion { get; }

        public string TranslatedProductName { get; }

        /// <summary>
        /// When null, the edit licensee button stays hidden and clicking it has no effect.
        /// </summary>
        public LicenseManager LicenseManager { get; }

        public License License { get; }

        public bool IsEditingLicenseModeActivated { set; get; } = false;

        public bool HasTimerElapsed { set; get; } = false;

        public string LastLisenceErrorText => License?.LastLicenseError?.ToString();

        /// <summary>
        /// Parameterless constructor for the XAML designer: no license, placeholder texts and no
        /// countdown.
        /// </summary>
        public InvalidLicenseInformationUserControl() : this(null, null, "Product Version missing", "TranslatedProductName missing", 0)
        {
        }

        public InvalidLicenseInformationUserControl(LicenseManager licenseManager,
            License license,
            string productVersion,
            string translatedProductName,
            int waitTimeInSeconds = 0)
        {
            LicenseManager = licenseManager;
            License = license;
            ProductVersion = productVersion;
            // Shows the version of the assembly that contains this control, not the product
            // version passed in.
            LicenseVersion = GetType().Assembly.GetName().Version.ToString();
            TranslatedProductName = translatedProductName;
            
            DataContext = this;
            InitializeComponent();
            
            WaitTimeInSeconds = waitTimeInSeconds;
            // Countdowns of three seconds or less are too short to show a progress bar, so it
            // stays hidden.
            WaitTimeProgressControlsGrid.Visibility = WaitTimeInSeconds > 3 ? Visibility.Visible : Visibility.Hidden;
            ProgressbarAnimation.Duration = new Duration(new TimeSpan(0, 0, 0, waitTimeInSeconds));

            // Editing is offered only with a license manager and either an invalid-customer error
            // or a licensee that reports itself invalid.
            ShowLicenseeButton.Visibility = HasLicenseManager() && (license?.LastLicenseError?.IsInvalidCustomerError() == true || license?.Licensee?.IsValid() == false)
                ? Visibility.Visible
                : Visibility.Hidden;
        }

        public int WaitTimeInSeconds { get; private set; }

        private bool HasLicenseManager()
        {
            return LicenseManager != null;
        }

        public static void Show(LicenseManager licenseManager, License license, int autoCloseInSeconds, string productVersion, string translatedProductName)
        {
            // create the window to show the timer control
            var window = new Window();
            // A wait time of zero makes the System.Timers.Timer throw, because its interval must
            // be greater than zero.
            var invalidLicense = new InvalidLicenseInformationUserControl(licenseManager, license, productVersion, translatedProductName, autoCloseInSeconds);
            // we keep the UserControl in the same project while the code to open it is in a different project. Because the Timer 
            // class is loaded in the context of the RootProject, we are forced to declare it differently. Otherwise, we would need
            // to create a XAML file in a csharp project which doesn't work out of the box.
            using(System.Timers.Timer aTimer = new System.Timers.Timer(autoCloseInSeconds * 1000))
            {
                // The closure captures this local so the handler can disable the same timer it was
                // raised from.
                var timerClosure = aTimer;
                aTimer.Elapsed += new System.Timers.ElapsedEventHandler((sender, elapsedEventArgs) => invalidLicense.TimerOnElapsed(window, timerClosure));
                aTimer.Enabled = true;

                // inline TimerControl because window.Show() needs a UIElement.Window that's not common for generic UserControls
                window.Content = invalidLicense;
                window.WindowStyle = WindowStyle.None;
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                window.Width = ((UserControl)window.Content).Width;
                window.Height = ((UserControl)window.Content).Height;
                window.MinHeight = 400;
                window.MinWidth = 600;
                window.MaxHeight = 400;
                window.MaxWidth = 600;
                window.ResizeMode = ResizeMode.NoResize;
                // Blocks until the window closes, so the timer is disposed only after the dialog
                // ends.
                window.ShowDialog();

                // after ShowDialog() has finished, shutdown the timer that might be pending
                aTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on a timer thread, not the UI thread. While the licensee is being edited, the
        /// window stays open and the close happens after the edit instead.
        /// </summary>
        private void TimerOnElapsed(Window window, System.Timers.Timer timer)
        {
            // Recorded so ShowLicenseeButton_Click can close the window if the countdown ran out
            // while editing.
            HasTimerElapsed = true;
            if(IsEditingLicenseModeActivated)
            {
                timer.Enabled = false;
            }
            else
            {
                CloseWindow(timer, window);
            }
        }

        private static void CloseWindow(System.Timers.Timer timer, Window window)
        {
            timer.Enabled = false;
            CloseWindowOnDispatcher(window);
        }

        private static void CloseWindowOnDispatcher(Window window)
        {
            // Window.Close must run on the window's own thread, so the call is marshalled there.
            window.Dispatcher.Invoke(() =>
            {
                window.Close();
            });
        }

        private void ShowLicenseeButton_Click(object sender, RoutedEventArgs e)
        {
            // Set while UpdateLicensee blocks, so a timer elapsing meanwhile will not close the
            // window under the open edit dialog.
            IsEditingLicenseModeActivated = true;
            LicenseManager?.UpdateLicensee(License);
            IsEditingLicenseModeActivated = false;

            if(HasTimerElapsed)
            {
                Window.GetWindow(this)?.Close();
            }
        }
    }
}
