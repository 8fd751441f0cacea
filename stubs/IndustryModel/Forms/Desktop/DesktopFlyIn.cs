// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Desktop.DesktopFlyIn: the host's panel that
// shows a document fly-in; the host prints when its mode changes.
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.Map.IM.Forms.Desktop
{
    public class DesktopFlyIn : FlyIn
    {
        private FlyInMode flyInMode = FlyInMode.Docked;

        public override FlyInMode FlyInMode
        {
            get => flyInMode;
            set
            {
                flyInMode = value;
                Editor.Output.WriteLine($"Fly-in {flyInMode}");
            }
        }
    }
}
