// Stand-in for FDO's OSGeo.FDO.Commands.Schema.IDescribeSchema.
namespace OSGeo.FDO.Commands.Schema
{
    public interface IDescribeSchema : ICommand
    {
        OSGeo.FDO.Schema.FeatureSchemaCollection Execute();
    }
}
