// The host's document fly-ins: the panels beside the map that the parts add. The host creates each
// when the document opens (when its licence is available), raises Load and InitComplete, and
// Unload when it closes; the user reads a fly-in and clicks its buttons. Commands the fly-ins
// register in the application's command registry are typed like any command.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;

namespace Belderix.Host
{
    public partial class HostSession
    {
        public List<DocumentFlyIn> FlyIns { get; } = new List<DocumentFlyIn>();

        /// <summary>The application's command registry and command map.</summary>
        public HostCommandRegistry CommandRegistry
        {
            get
            {
                var registry = Application.Services.GetService<HostCommandRegistry>();
                if (registry == null)
                {
                    registry = new HostCommandRegistry();
                    Application.Services.Add(registry);
                }
                return registry;
            }
        }

        /// <summary>Starts the fly-in of that class (when it is one) on the document.</summary>
        private void StartFlyIn(Type type, Document document)
        {
            if (!typeof(DocumentFlyIn).IsAssignableFrom(type))
            {
                return;
            }
            var flyIn = (DocumentFlyIn)Activator.CreateInstance(type);
            flyIn.Document = document;
            var licensed = flyIn.LicenseAvailable();
            output.WriteLine($"Document fly-in {type.FullName}: licence {(licensed ? "available" : "not available")}");
            if (licensed)
            {
                AttachFlyIn(flyIn);
            }
        }

        /// <summary>Shows the fly-in on its document: its services are there, Load and InitComplete are raised.</summary>
        public void AttachFlyIn(DocumentFlyIn flyIn)
        {
            _ = CommandRegistry;
            flyIn.CreateControl();
            flyIn.Document.PlugIns.Add(new PlugIn(Autodesk.Map.IM.TbpReader.PlugInType.FlyIn, flyIn.GetType().Name, flyIn));
            flyIn.OnPreLoad(flyIn.Document, EventArgs.Empty);
            flyIn.OnLoad(flyIn.Document, EventArgs.Empty);
            flyIn.OnInitComplete(flyIn.Document, EventArgs.Empty);
            FlyIns.Add(flyIn);
        }

        private void StopFlyIns()
        {
            foreach (var flyIn in FlyIns)
            {
                Try(flyIn.GetType(), () => flyIn.OnUnload(flyIn.Document, EventArgs.Empty));
            }
        }

        /// <summary>
        /// FLYIN NAME [BUTTON answers...]...: prints the labels and buttons of the shown fly-in of that
        /// class and clicks the named buttons (or labels); the answers after a button go to the
        /// windows it opens.
        /// </summary>
        [HostAction("FLYIN")]
        public void ShowFlyIn(IList<string> words)
        {
            var flyIn = FlyIns.FirstOrDefault(f => f.GetType().Name == words[0] || f.GetType().FullName == words[0])
                ?? throw new ArgumentException($"No fly-in {words[0]} is shown.");
            foreach (var name in words.Skip(1).Where(w => Descendants<System.Windows.Forms.Control>(flyIn).Any(c => c.Name == w)))
            {
                var control = Descendants<System.Windows.Forms.Control>(flyIn).First(c => c.Name == name);
                output.WriteLine($"Clicked {name}");
                var answers = words.SkipWhile(w => w != name).Skip(1).TakeWhile(w => Descendants<System.Windows.Forms.Control>(flyIn).All(c => c.Name != w));
                RunWithAnswers(answers, () => typeof(System.Windows.Forms.Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty }));
            }
            output.WriteLine($"Fly-in {flyIn.Text}");
            foreach (var control in Descendants<System.Windows.Forms.Control>(flyIn).Where(c => (c is System.Windows.Forms.Label || c is System.Windows.Forms.Button) && !string.IsNullOrEmpty(c.Name)))
            {
                output.WriteLine($"  {control.Name} = {control.Text}{(control.Enabled ? string.Empty : " (disabled)")}");
            }
        }
    }
}
