/*
 * Unit tests of the core library, one feature per test: product lookup, image resources, the diff
 * comparer, HTML report templates, the customer-friendly logger, the registry path, sequence
 * helpers and argument guards. The tests share no state and use no host session. The logger test
 * writes to a temporary file that it reads back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BELDERIX.API.Core.Comparison;
using BELDERIX.API.Core.Diagnostics;
using BELDERIX.API.Core.FunctionalExtensions;
using BELDERIX.API.Core.HtmlCreator;
using BELDERIX.API.Core.ImageResources;
using BELDERIX.API.Core.Linq;
using BELDERIX.API.Core.Logging;
using BELDERIX.API.Core.Products;
using BELDERIX.API.Core.Registry;
using Xunit;

namespace BELDERIX.API.Core.Tests
{
    public class CoreTests
    {
        [Fact]
        public void ProductNameOfAnAssemblyMapsToItsTitleAndUnknownNamesToNull()
        {
            var manager = ProductManager.GetInstance();
            // Lookup by name is case-sensitive: the same name in lower case gives null, which is
            // why the result is accessed with ?.
            Assert.Equal("BELDERIX GIS Modules", manager.GetProductByName("BELDERIX GIS Modules")?.Title);
            Assert.Equal("GBBOX", manager.GetProductByKey("GBBOX").Key);
            Assert.Null(manager.GetProductByName("belderix gis modules"));
            Assert.Contains(manager.GetLicenseRequiredProducts(), p => p.Key == "GBLAM");
            Assert.DoesNotContain(manager.GetIndustryModelProducts(), p => p.Key == "GBCL");
        }

        [Fact]
        public void ImageFactoryReadsThePageOfTheRequestedSizeAndFallsBackToTheEmptyImage()
        {
            // A found image is a different object from the shared EmptyImage, which is returned by
            // reference for an undefined size (9) or an unknown name.
            Assert.NotSame(ImageFactory.EmptyImage, ImageFactory.GetImage(ImageNames.Add, ImageSizes.ExtraSmall));
            Assert.NotSame(ImageFactory.EmptyImage, ImageFactory.GetImage(ImageNames.Bullet, isDarkTheme: true));
            Assert.Same(ImageFactory.EmptyImage, ImageFactory.GetImage(ImageNames.Add, (ImageSizes)9));
            Assert.Same(ImageFactory.EmptyImage, ImageFactory.GetImage("NoSuchImage"));
            // ImageExists takes the full resource name including the theme suffix, so "Add_light"
            // exists but the bare "Add" does not.
            Assert.True(ImageFactory.ImageExists("Add_light"));
            Assert.False(ImageFactory.ImageExists("Add"));
        }

        private class Settings
        {
            public string Name { get; set; }
            public List<int> Values { get; set; }
            /// <summary>
            /// Ignored by the comparer, so first, which is saved now, still equals an object left
            /// at the default date.
            /// </summary>
            [IgnoreDiff]
            public DateTime Saved { get; set; }
        }

        [Fact]
        public void DiffFindsChangedPropertiesAndSkipsIgnoredOnes()
        {

            var first = new Settings { Name = "a", Values = new List<int> { 1, 2 }, Saved = DateTime.Now };
            var factory = new DiffComparerFactory();
            // Registers a comparer for Settings under the name "Settings"; the child results are
            // named with this prefix, an underscore and the property name.
            factory.AddTypeComparer(typeof(Settings), new DiffDefaultComplexTypeComparer<Settings>("Settings"));
            var context = new DiffContext { DiffComparerFactory = factory };
            var comparer = context.DiffComparerFactory.FindDiffComparer(typeof(Settings));

            var same = comparer.Diff(context, first, new Settings { Name = "a", Values = new List<int> { 1, 2 } }, typeof(Settings), "Settings");
            var changed = comparer.Diff(context, first, new Settings { Name = "b", Values = new List<int> { 1, 3 } }, typeof(Settings), "Settings");

            Assert.True(same.AreEqual);
            Assert.False(changed.AreEqual);
            // Both Name and Values differ: Values holds {1,2} against {1,3}, so the lists are
            // compared item by item.
            Assert.Equal(new[] { "Settings_Name", "Settings_Values" }, changed.ChildResults.Where(r => !r.AreEqual).Select(r => r.ComparedFieldName));
        }

        [Fact]
        public void ReportTemplateGetsTheTablesAndDefaultPlaceholdersInOnePass()
        {
            // The default replacements map the title placeholder to "Overview", and the rendered
            // table is added under [CONTENT].
            var replacements = BelderixHtmlWriterReplacements.DefaultReplacements("Overview");
            replacements.Add("[CONTENT]", new BelderixHtmlWriter().Write(new[] { new InformationTable("T", new[] { new[] { "H" } }, new[] { new[] { "[title]" } }) }));

            // IgnoreCase lets [Title] in the template match. The "[title]" cell inside the table
            // content stays as it is, so text that has been inserted is not searched again.
            var html = StringTemplateReplacer.Replace("<h1>[Title]</h1>[CONTENT]", replacements, RegexOptions.IgnoreCase);

            Assert.StartsWith("<h1>Overview</h1><div>", html);
            Assert.Contains("<th>H</th>", html);
            Assert.Contains("<td>[title]</td>", html);
        }

        [Fact]
        public void CustomerFriendlyLoggerFramesTheRunAndCountsProblems()
        {
            var path = Path.GetTempFileName();
            // The true flag and the FileLogger both take part in the framing checked below.
            using (var logger = new CustomerFriendlyLogger(FileLogger.Create(path, false), true))
            {
                logger.WriteHeader("Export", "Water");
                logger.WriteInformation("started");
                // Information alone counts neither as a warning nor as an error.
                Assert.False(logger.HasWarnings || logger.HasErrors);
                logger.WriteWarning("odd");
                logger.WriteFooter();
                Assert.True(logger.HasWarnings);
                Assert.False(logger.HasErrors);
            }
            var lines = File.ReadAllLines(path);
            // The header line comes first, and the warning is the fifth line, so the header and
            // the information take up the four lines before it.
            Assert.Equal("Module: Export", lines[0]);
            Assert.Equal("WARNING odd", lines[4]);
            // The footer reports the warning on the last line of the file.
            Assert.Equal("Finished with errors or warnings.", lines.Last());
        }

        [Fact]
        public void HelpersRejectMissingArgumentsAndChunkSequences()
        {
            // The product path is built from the fixed parts, the product name and the release,
            // joined with the platform's separator.
            Assert.Equal(Path.Combine("SOFTWARE", "BELDERIX", "GIS", "R2025"), new RegHelper("GIS").ProductRegPath);
            // An empty second argument is refused as missing, not just as empty.
            Assert.Throws<ArgumentNullException>(() => new RegHelper("GIS", ""));
            // Five items in chunks of two give sizes 2, 2 and 1: the last chunk holds the rest. A
            // size of 0 is out of range.
            Assert.Equal(new[] { 2, 2, 1 }, Enumerable.Range(1, 5).Chunk(2).Select(c => c.Count()));
            Assert.Throws<ArgumentOutOfRangeException>(() => new[] { 1 }.Chunk(0));
            // Head of a null sequence gives an empty option instead of throwing.
            Assert.False(((IEnumerable<int>)null).Head().IsSome());
        }

        [Fact]
        public void StringGuardsNameTheMissingParameter()
        {
            // A blank string fails the whitespace guard, an empty one fails the empty guard, and
            // both exceptions carry the parameter name they were given.
            Assert.Equal("name", Assert.Throws<ArgumentException>(() => " ".ThrowIfStringIsNullOrWhitespace("name")).ParamName);
            Assert.Equal("name", Assert.Throws<ArgumentException>(() => "".ThrowIfStringIsNullOrEmpty("name")).ParamName);
        }
    }
}
