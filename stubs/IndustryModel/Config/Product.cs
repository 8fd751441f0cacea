// Stand-in for the Industry Model's Autodesk.Map.IM.Config.Product: the host products. CAD is the
// Industry Model in AutoCAD Map 3D, which the licence code names ProductDevelopmentKit; ENV the
// stand-alone desktop. AcMap (AutoCAD, Autocad, Desktop, MgPlatformPro) is the same host under the names the modules use,
// Manager under the name the data tools use, IMData under 006's name.
namespace Autodesk.Map.IM.Config
{
    public enum Product
    {
        CAD,
        ENV,
        ProductAssetCreator,
        ProductImDataEditor,
        IMServer,
        LandManager,
        BatchEngine,
        Map,
        Admin,
        TopobaseWebService,
        AutoCADMap,
        VULCAN,
        ProCORE,
        IndustryModelPointNumbering,
        MAP,
        ProductDevelopmentKit = CAD,
        AcMap = CAD,
        MapManager = CAD,
        AutoCAD = CAD,
        Desktop = CAD,
        MgPlatformPro = CAD,
        Autocad = CAD,
        DataStudioASync,
        IM_SIT,
        TopoExplorer,
        ApplicationImportExport,
        Asset,
        Manager = CAD,
        IMData = CAD,
        AutodeskMap = CAD,
        DESKTOP = CAD,
        electric,
        AutodeskMapInspectorForAutoCADElectric,
        Field,
    }
}
