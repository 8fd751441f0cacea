using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Resources;
using BELDERIX.IM.CH.AVGBS.Converter.Controllers;
using BELDERIX.IM.CH.AVGBS.Converter.Domain;
using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using BELDERIX.IM.CH.AVGBS.Converter.IO;
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using Xunit;

namespace BELDERIX.IM.CH.AVGBS.Converter.Tests
{
    /// <summary>
    /// The program's window (MainWindow, after its licence check) hands each button to
    /// MainWindowModel, which works through AVGBSDataController and SettingsController. WPF does
    /// not run here, so the tests begin behind the window and its licence check and call these
    /// classes as the model does, on the property description Grundstuecksbeschrieb.xml (one
    /// property of 1000 m² with 200 m² building and 790 m² garden cover, one building, one remark).
    /// </summary>
    public sealed class ConverterTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "avgbs-" + Guid.NewGuid().ToString("N"));
        private readonly string sourceFile;

        /// <summary>
        /// MutationtableViewModel keeps WPF controls (MutationtableDetailsProperty), and Mono has
        /// no PresentationFramework: the first method compiled that calls into the view model fails
        /// once with a TypeLoadException (later ones compile; creating one fails each time), and the
        /// classes that hold one in a field can only be set up before that. So the model and the
        /// data controller are set up first, then the one-time failure is taken here, so that the
        /// first file opened below does not meet it.
        /// </summary>
        static ConverterTests()
        {
            try
            {
                new MainWindowModel().Dispose();
                Validate(null);
            }
            catch (TypeLoadException)
            {
            }
        }

        private static void Validate(MutationtableViewModel model) => model?.Validate();

        public ConverterTests()
        {
            Directory.CreateDirectory(folder);
            sourceFile = Path.Combine(folder, "Beschrieb.xml");
            using (var resource = GetType().Assembly.GetManifestResourceStream("Grundstuecksbeschrieb.xml"))
            using (var file = File.Create(sourceFile))
            {
                resource.CopyTo(file);
            }
        }

        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>
        /// Opening a file as MainWindowModel.ReadSourceFile does: schema check, then reading.
        /// </summary>
        private static AVGBSDataController Open(string path)
        {
            var controller = new AVGBSDataController();
            Assert.True(controller.ValidateXmlFileWithXsd(path), controller.LastMessage);
            Assert.True(controller.ReadSourceFile(path), controller.LastMessage);
            return controller;
        }

        [Fact]
        public void TheWindowAndThePrintTemplateAreCompiledWhereTheyAreLoaded()
        {
            // App.xaml starts MainWindow.xaml; PrintController (save as XPS) loads Print\PageTemplate.xaml.
            var assembly = typeof(MainWindowModel).Assembly;
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream("BELDERIX.IM.CH.AVGBS.Converter.g.resources")))
            {
                var names = reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key).ToList();
                Assert.Contains("mainwindow.baml", names);
                Assert.Contains("print/pagetemplate.baml", names);
            }
        }

        [Fact]
        public void OpenReadsThePropertyDescriptionIntoItsViews()
        {
            var controller = Open(sourceFile);

            Assert.Equal(FileTypeIsOpen.AVGBSGrundstücksbeschrieb, controller.FileType);
            Assert.Equal("Testgemeinde", controller.GetHeaderSender());
            var property = Assert.Single(controller.PropertyDetails.PropertyDetailsModelList);
            Assert.Equal(("12", "Musterdorf", 1000.0, 990.0, 200.0),
                (property.PropertyNumber, property.Municipality, property.PropertyArea, property.TotalLandCoverArea, property.TotalLandCoverBuildingArea));
            Assert.Equal("Fixpunkt an der Grenze", Assert.Single(property.RemarkList).Remark);
            Assert.Equal("7", Assert.Single(property.BuildingModelList).BuildingNumber);
            Assert.True(controller.HasPropertysForRerange);
        }

        [Fact]
        public void OpenRefusesAFileThatBreaksTheSchema()
        {
            File.WriteAllText(sourceFile, File.ReadAllText(sourceFile).Replace(" TID=\"G1\"", ""));
            var controller = new AVGBSDataController();

            Assert.False(controller.ValidateXmlFileWithXsd(sourceFile));
            Assert.Contains("TID", controller.LastMessage);
        }

        [Fact]
        public void RerangeFitsTheLandCoverToThePropertyArea()
        {
            var controller = Open(sourceFile);

            Assert.True(controller.RerangeAreaInPropertys(), controller.LastMessage);

            // The building's cover stays; the garden takes the 10 m² that were missing.
            var property = Assert.Single(controller.PropertyDetails.PropertyDetailsModelList);
            Assert.Equal(new[] { 200.0, 800.0 }, property.LandCoverModelList.Select(cover => cover.Area));
            Assert.False(controller.HasPropertysForRerange);
        }

        [Fact]
        public void RerangeGivesAnOnlyBuildingCoverTheWholeArea()
        {
            var cover = new GB2AVGrundstuecksbeschriebBodbdAnteil { Art = GB2AVBBArt.Gebaeude, Flaechenmass = 180 };

            new LiegenschaftRerangeAreaExtension().RerangeLandcoversAreas(200, new[] { cover });

            Assert.Equal(200, cover.Flaechenmass);
        }

        [Fact]
        public void RerangeGivesTheMissingAreaToALandCoverOfNoArea()
        {
            var building = new GB2AVGrundstuecksbeschriebBodbdAnteil { Art = GB2AVBBArt.Gebaeude, Flaechenmass = 150 };
            var garden = new GB2AVGrundstuecksbeschriebBodbdAnteil { Art = GB2AVBBArt.humusiertGartenanlage, Flaechenmass = 0 };

            new LiegenschaftRerangeAreaExtension().RerangeLandcoversAreas(200, new[] { building, garden });

            Assert.Equal((150.0, 50.0), (building.Flaechenmass, garden.Flaechenmass));
        }

        [Fact]
        public void ConvertThenSaveWritesTheMutationTable()
        {
            var controller = Open(sourceFile);
            string target;
            using (var settings = new SettingsController { SourceFilePath = sourceFile })
            {
                // The data are converted first, then the views are rebuilt; under Mono the view of
                // the mutation table cannot be created (see above), so the call answers false here
                // and the converted data are checked in the saved file.
                controller.RewriteToMutationTable(settings);
                settings.SetConvertToMutationstable();
                target = settings.GetAvgbsDestinationFilePath();
            }
            Assert.Equal(FileTypeIsOpen.AVGBSMutationstabelle, controller.FileType);

            Assert.True(controller.WriteAvgbsFile(target), controller.LastMessage);

            Assert.Matches(@"CH0000000000_Mut_9999_\d{14}\.xml$", target);
            var table = (GB2AVMutationstabelle)Assert.Single(new AvgbsXmlDeserializer().Deserialize(target).DATASECTION.Items);
            var mutation = Assert.Single(table.Items.OfType<GB2AVMutationstabelleGB2AVMutationstabelleAVMutation>());
            Assert.Equal(("xo3130", "9999", "CH0000000000"),
                (mutation.TID, mutation.MutationsNummer.GB2AVMutationsNummer.Nummer, mutation.MutationsNummer.GB2AVMutationsNummer.NBIdent));
            var property = Assert.Single(table.Items.OfType<GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft>());
            Assert.Equal(("L1", 1000.0, 2), (property.TID, property.Flaechenmass, property.BodbdAnteil.Length));
            var affected = Assert.Single(table.Items.OfType<GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke>());
            Assert.Equal(("xo3130", "L1"), (affected.AVMutation.REF, affected.betroffeneGrundstuecke.REF));
            Assert.Equal("Fixpunkt an der Grenze", Assert.Single(table.Items.OfType<GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung>()).Bemerkung);
        }

        [Fact]
        public void TheXsdNamespaceIsTheConfiguredOne()
        {
            using (var settings = new SettingsController())
            {
                Assert.Equal("http://www.interlis.ch/INTERLIS2.2", settings.GetXSDNamespace());
            }
        }

        [Fact]
        public void ZipPacksTheExchangeFileWithThePlan()
        {
            File.WriteAllText(Path.Combine(folder, "Beschrieb.pdf"), "Plan");
            using (var model = new MainWindowModel())
            {
                model.settingsController.SourceFilePath = sourceFile;

                model.SaveAsZipFile();
            }

            using (var zip = ZipFile.OpenRead(Path.Combine(folder, "Beschrieb.zip")))
            {
                Assert.Equal(new[] { "Beschrieb.xml", "Beschrieb.pdf" }, zip.Entries.Select(entry => entry.FullName));
            }
        }
    }
}
