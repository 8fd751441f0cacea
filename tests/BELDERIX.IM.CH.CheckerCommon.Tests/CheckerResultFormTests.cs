/*
 * Builds the checker result form in the same way the job checkers do, binds a UniversalController
 * to its explorer control and shows the form. The test checks its caption, its single Close button
 * below the results control, and that clicking that button disposes and hides the form.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.CheckerCommon.Tests
{
    public class CheckerResultFormTests
    {
        [Fact]
        public void ResultWindowShowsTheCheckersControllerAndCloseDisposesIt()
        {
            var session = new HostSession(new StringWriter());
            session.Start(null);

            // As the job checkers do: a topmost window whose explorer control gets their controller.
            var form = new CheckerResultForm { TopMost = true };
            var disposed = false;
            form.Disposed += (sender, e) => disposed = true;
            // The Assert.Same below shows that constructing the controller attaches it to the
            // control it is given.
            var controller = new UniversalController(session.Document, form.CheckerResultCtrl, null);
            form.Show();

            Assert.Same(controller, form.CheckerResultCtrl.Controller);
            Assert.True(form.CheckerResultCtrl.ShowZoomOnClickButton);
            Assert.Equal("Check results", form.Text);
            var close = form.Controls.OfType<Button>().Single();
            Assert.Equal("Close", close.Text);
            // The results control must end above the button's top edge, so that the button sits
            // below the results and does not overlap them.
            Assert.True(form.CheckerResultCtrl.Bottom < close.Top);

            close.PerformClick();
            // The flag is set by the Disposed handler above, so this proves that the click
            // disposed the form and did not only hide it.
            Assert.True(disposed);
            Assert.False(form.Visible);
        }
    }
}
