// Stand-in for FDO's OSGeo.FDO.Commands.CommandType: the commands the stand-in's file providers run.
namespace OSGeo.FDO.Commands
{
    public enum CommandType
    {
        CommandType_Select = 0,
        CommandType_Insert = 1,
        CommandType_DescribeSchema = 5,
        CommandType_ApplySchema = 6,
        CommandType_CreateSpatialContext = 10,
        CommandType_CreateDataStore = 18,
    }
}
