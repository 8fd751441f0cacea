/*
 * Contract for validating a template drawing, checking readiness, creating defaults, and finding
 * or importing named styles as ObjectIds.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace BELDERIX.IM.DWG.Export.PlugIn.StyleController
{
    public interface IStyleImportController
    {
        bool SetAndValidateTemplateDrawing(string templateDrwaingPath);

        bool IsReadyForImport();

        bool CreateDefault();

        ObjectId Get(string styleName);

        bool Has(string styleName);

        ObjectId GetOrImport(string styleName);
    }
}
