/*
 * Hands a URL to the shell, which opens it with the default handler; without UseShellExecute,
 * Process.Start treats the URL as an executable.
 */
using System.Diagnostics;

namespace BELDERIX.API.Core.Web;

public class WebHelper
{
    public static void OpenInDefaultBrowser(string url)
    {
        ProcessStartInfo startInfo = new ProcessStartInfo(url) { UseShellExecute = true };
        Process.Start(startInfo);
    }
}
