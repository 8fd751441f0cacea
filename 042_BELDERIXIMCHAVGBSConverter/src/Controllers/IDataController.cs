/*
 * Contract for a conversion controller. It reads a source file, exposes the detected
 * FileTypeIsOpen kind and detail view models, can rewrite the data to a mutation table using a
 * SettingsController and rerange property areas, and writes and XSD-validates AVGBS XML, with each
 * step returning a bool.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using System;

namespace BELDERIX.IM.CH.AVGBS.Converter.Controllers
{
    public interface IDataController
    {
        FileTypeIsOpen FileType { get; }

        string FileTypeString { get; }

        string LastMessage { get; }

        string GetHeaderSender();

        string GetHeaderComment();

        bool ReadSourceFile(string sourceFilePath);

        bool WriteAvgbsFile(string destinationFilePath);

        bool ValidateXmlFileWithXsd(string filePath);

        bool RewriteToMutationTable(SettingsController settingsController);

        bool HasPropertysForRerange { get; }

        bool RerangeAreaInPropertys();

        MutationtableViewModel MutationtableDetails { get; }

        PropertyDetailViewModel PropertyDetails { get; }

        BuildingDetailViewModel BuildingDetails { get; }
    }
}
