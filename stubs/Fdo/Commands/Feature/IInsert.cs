// Stand-in for FDO's OSGeo.FDO.Commands.Feature.IInsert.
namespace OSGeo.FDO.Commands.Feature
{
    public interface IInsert : ICommand
    {
        PropertyValueCollection PropertyValues { get; }

        void SetFeatureClassName(string value);

        IFeatureReader Execute();
    }
}
