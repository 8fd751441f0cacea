// Stand-in for FDO's OSGeo.FDO.Commands.SpatialContext.ICreateSpatialContext.
namespace OSGeo.FDO.Commands.SpatialContext
{
    public interface ICreateSpatialContext : ICommand
    {
        string Name { get; set; }

        string Description { get; set; }

        string CoordinateSystem { get; set; }

        string CoordinateSystemWkt { get; set; }

        /// <summary>The extent as FDO passes it here: four doubles MinX, MaxX, MinY, MaxY.</summary>
        byte[] Extent { get; set; }

        double XYTolerance { get; set; }

        double ZTolerance { get; set; }

        void Execute();
    }
}
