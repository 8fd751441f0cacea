/*
 * Contract for exporting a model to a file, deleting a model and importing from a file. Each
 * method returns a bool and fills errorText by reference; the export and delete overloads take a
 * caption, a name or an IliModel.
 */
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.PlaneGeometry;
using BELDERIX.IM.CH.InterlisExport.API;
using JetBrains.Annotations;

namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
	public interface IEConfig
	{
		bool Export(string modelNameCaption, string fileName, bool replaceFile, ref string errorText);

		bool Export(ref string modelName, string fileName, bool replaceFile, ref string errorText);

		bool Export(BELDERIX.IM.CH.InterlisExport.API.IliModel iliModel, string fileName, bool replaceFile, ref string errorText);

		bool Delete(string modelNameCaption, ref string errorText);

		bool Delete(ref string modelName, ref string errorText);

		bool Delete(BELDERIX.IM.CH.InterlisExport.API.IliModel iliModel, ref string errorText);

		bool Import(string fileName, bool replaceModel, ref string errorText);

	}
}
