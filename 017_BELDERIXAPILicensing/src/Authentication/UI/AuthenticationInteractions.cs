using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Logging;
using BELDERIX.API.Licensing.ViewModels;
using BELDERIX.API.Licensing.Views;
using BELDERIX.API.Licensing.Views.Enums;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace BELDERIX.API.Licensing.Authentication.UI;

/// <summary>
/// Shows the login view. Every view opens in a window of its own on an STA thread and the caller
/// waits until the window is closed. A window that cannot be shown counts as closed without an
/// answer (false); the reason goes to the activation log.
/// </summary>
public class AuthenticationInteractions : IAuthenticationInteractions
{
    private readonly CancelButton cancelButton;
    private readonly object windowLock = new object();

    /// <summary>
    /// The open window (a System.Windows.Window), kept as object so that this class loads where
    /// WPF is missing.
    /// </summary>
    private object openWindow;

    public AuthenticationInteractions(CancelButton cancelButton)
    {
        this.cancelButton = cancelButton;
    }

    /// <summary>
    /// Shows the link to the network settings in the views.
    /// </summary>
    public bool ShowSettingsButton { get; set; }

    public bool ShowLogin(Credentials credentials, bool invalidCredentialsNotification = false)
    {
        var loginViewModel = new LoginViewModel(credentials, invalidCredentialsNotification, ShowSettingsButton, cancelButton);
        return ShowView(loginViewModel.Title, 0, callBack => loginViewModel.SuccessAndCloseCallBack = callBack, () => new LoginView(loginViewModel));
    }

    /// <summary>
    /// Closes a window that is still open.
    /// </summary>
    public void CloseWindow()
    {
        object window;
        lock (windowLock)
        {
            window = openWindow;
        }

        if (window != null)
        {
            CloseWindow(window);
        }
    }

    /// <summary>
    /// Shows a view and waits for its answer.
    /// </summary>
    /// <param name="title">Window title.</param>
    /// <param name="selfCloseSeconds">Seconds until the window closes by itself; 0 for never.</param>
    /// <param name="setCallBack">Hands the view model the call back that answers and closes.</param>
    /// <param name="createView">Creates the view (a WPF element).</param>
    /// <returns>The answer of the view; false when the window was closed otherwise or could not be shown.</returns>
    protected bool ShowView(string title, int selfCloseSeconds, Action<Action<bool>> setCallBack, Func<object> createView)
    {
        bool result = false;
        Exception error = null;

        var windowThread = new Thread(() =>
        {
            try
            {
                result = RunWindow(title, selfCloseSeconds, setCallBack, createView);
            }
            catch (Exception ex)
            {
                error = ex;
            }
        });
        windowThread.SetApartmentState(ApartmentState.STA);
        windowThread.Start();
        windowThread.Join();

        if (error != null)
        {
            ActivationLogger.GetInstance().WriteError($"Window \"{title}\" could not be shown. Message: {error.Message}");
        }

        return result;
    }

    private bool RunWindow(string title, int selfCloseSeconds, Action<Action<bool>> setCallBack, Func<object> createView)
    {
        // The call backs keep the window only as object, so that no class made for them needs WPF.
        var shownWindow = new ShownWindow
        {
            Window = new Window
            {
                Title = title,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Topmost = true
            }
        };
        var window = (Window)shownWindow.Window;

        setCallBack(answer =>
        {
            shownWindow.Answer = answer;
            CloseWindow(shownWindow.Window);
        });
        window.Content = createView();

        if (selfCloseSeconds > 0)
        {
            var selfCloseTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(selfCloseSeconds) };
            selfCloseTimer.Tick += (sender, e) =>
            {
                ((DispatcherTimer)sender).Stop();
                CloseWindow(shownWindow.Window);
            };
            selfCloseTimer.Start();
        }

        lock (windowLock)
        {
            openWindow = window;
        }

        try
        {
            window.ShowDialog();
        }
        finally
        {
            lock (windowLock)
            {
                openWindow = null;
            }
        }

        return shownWindow.Answer;
    }

    private static void CloseWindow(object window)
    {
        var wpfWindow = (Window)window;
        wpfWindow.Dispatcher.BeginInvoke(new Action(wpfWindow.Close));
    }

    /// <summary>
    /// The window of one view and the answer given there.
    /// </summary>
    private sealed class ShownWindow
    {
        public object Window;
        public bool Answer;
    }
}
