// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.FileOpenMode: how ReadDwgFile opens a drawing file.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum FileOpenMode
    {
        OpenForReadAndReadShare = 1,
        OpenForReadAndWriteNoShare = 2,
        OpenForReadAndAllShare = 3,
        OpenTryForReadShare = 4,
    }
}
