// Stand-in for the Industry Model Electric module's ElectricExplorerSettings: the settings of the electric
// explorer for cross sections, read from the document's settings (theme ELECTRIC_EXPLORER).
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;

namespace Autodesk.Map.IM.Modules.Electric.Common
{
    public class ElectricExplorerSettings
    {
        private const string Theme = "ELECTRIC_EXPLORER";
        private readonly DocumentFlyIn explorer;

        private ElectricExplorerSettings(DocumentFlyIn explorer)
        {
            this.explorer = explorer;
        }

        public static ElectricExplorerSettings GetInstance(DocumentFlyIn explorer) => new ElectricExplorerSettings(explorer);

        public bool AutoCreateCrossSection { get; set; } = true;

        public bool AutoCreateCrossSectionConfirmNeeded { get; set; }

        public double AutoCreateCrossSectionThreshold { get; set; }

        public double CrossSectionOffset { get; set; }

        public bool AutoMirrorCrossSection { get; set; }

        public double DefaultCSScaleFactor { get; set; } = 1;

        public bool ConsiderSegmentWhenInsertingCrossSection { get; set; }

        public bool InsertDefaultCsOnRightSide { get; set; }

        /// <summary>Reads the settings stored for the document (those not stored keep their defaults).</summary>
        public void LoadSettings(Dependency dependency)
        {
            var settings = explorer?.Document?.Settings;
            if (settings == null)
            {
                return;
            }
            AutoCreateCrossSection = settings.ReadString(Theme, nameof(AutoCreateCrossSection), dependency) is string auto ? auto == "1" || auto == "True" : AutoCreateCrossSection;
            DefaultCSScaleFactor = double.TryParse(settings.ReadString(Theme, nameof(DefaultCSScaleFactor), dependency), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var scale) ? scale : DefaultCSScaleFactor;
        }
    }
}
