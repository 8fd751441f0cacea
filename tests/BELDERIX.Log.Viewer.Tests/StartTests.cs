using System.Collections;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace BELDERIX.Log.Viewer.Tests
{
    /// <summary>
    /// The program's start (App.xaml, StartupUri="MainWindow.xaml") loads its window from the
    /// compiled XAML in the assembly. WPF does not run here, so the test reads the assembly's
    /// resources instead of opening the window.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void TheWindowThatTheStartNamesIsCompiledIntoTheProgram()
        {
            var assembly = Assembly.Load("BELDERIX.Log.Viewer");

            using (var reader = new ResourceReader(assembly.GetManifestResourceStream("BELDERIX.Log.Viewer.g.resources")))
            {
                Assert.Contains("mainwindow.baml", reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key));
            }
        }
    }
}
