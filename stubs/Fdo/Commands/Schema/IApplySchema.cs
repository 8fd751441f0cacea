// Stand-in for FDO's OSGeo.FDO.Commands.Schema.IApplySchema.
namespace OSGeo.FDO.Commands.Schema
{
    public interface IApplySchema : ICommand
    {
        OSGeo.FDO.Schema.FeatureSchema FeatureSchema { get; set; }

        void Execute();
    }
}
