// Stand-in for Map 3D's Autodesk.Gis.Map.Platform.AcMapServiceFactory: the services of the active
// drawing, whose resource repository belongs to the drawing.
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using OSGeo.MapGuide;

namespace Autodesk.Gis.Map.Platform
{
    public static class AcMapServiceFactory
    {
        private static readonly ConditionalWeakTable<Document, MgResourceService> repositories = new ConditionalWeakTable<Document, MgResourceService>();

        /// <summary>The service of the type (MgServiceType); null for a type the stand-in has not.</summary>
        public static MgService GetService(int serviceType)
        {
            var resourceService = repositories.GetValue(Application.DocumentManager.MdiActiveDocument, document => new MgResourceService());
            switch (serviceType)
            {
                case MgServiceType.ResourceService: return resourceService;
                case MgServiceType.FeatureService: return new MgFeatureService(resourceService);
                default: return null;
            }
        }

        /// <summary>The service of the kind (as GetService(MgServiceType)).</summary>
        public static MgService GetService(Autodesk.Gis.Map.Constants.AcMapServiceType serviceType) => GetService((int)serviceType);
    }
}
