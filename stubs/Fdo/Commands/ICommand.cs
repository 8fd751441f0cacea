// Stand-in for FDO's OSGeo.FDO.Commands.ICommand.
namespace OSGeo.FDO.Commands
{
    public interface ICommand : System.IDisposable
    {
    }
}
