/*
 * Builds the HTML version report by filling placeholders in a resource template. Write picks the
 * template, and CreateReplacements adds the [EMAILUSERINFORMATIONCLASS] and [CONTENT] placeholders
 * to the default set. CreateTables renders three information tables through BelderixHtmlWriter as
 * the [CONTENT] value. The rows come straight from the controller's properties and lists,
 * including any "not found" placeholder values.
 */
namespace BELDERIX.IM.API.Modules.VersionOverview;

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BELDERIX.API.Core.HtmlCreator;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Modules.Properties;

internal sealed class VersionOverviewHtmlWriter
{
    private IEnumerable<KeyValuePair<string, string>> CreateReplacements(
        VersionOverviewController versionOverviewController, bool showEmailInformation)
    {
        // Dictionary.Add below throws if the default replacements already contain either key, so
        // these two keys must stay unique.
        Dictionary<string, string> replacements = BelderixHtmlWriterReplacements.DefaultReplacements(title: "BELDERIX Versionsübersicht");

        // The template receives one of two CSS class names, which hides or shows the e-mail
        // section.
        replacements.Add(
            key: "[EMAILUSERINFORMATIONCLASS]",
            value: showEmailInformation ? "emailInformationVisible" : "emailInformationHidden");

        // All tables are rendered to a single string here before the template replacement runs.
        replacements.Add(
            key: "[CONTENT]",
            value: this.CreateTables(versionOverviewController));

        return replacements;
    }

    private string CreateTables(VersionOverviewController versionOverviewController)
    {
        return new BelderixHtmlWriter().Write(this.CreateInformationTables(versionOverviewController));
    }

    /// <summary>
    /// Yields three tables in a fixed order: general info, BELDERIX products, Autodesk products.
    /// </summary>
    private IEnumerable<InformationTable> CreateInformationTables(VersionOverviewController versionOverviewController)
    {
        // Each table has one header row with two cells, followed by its data rows.
        yield return new InformationTable(Resources.VersionOverviewHtmlExportTableGeneralInfo,
                new[]
                {
                    new[]
                    {
                        Resources.VersionOverviewHtmlExportTableGeneralInfoTH1,
                        Resources.VersionOverviewHtmlExportTableGeneralInfoTH2,
                    },
                },
                this.CreateRowsGeneralInfo(versionOverviewController));

        // Both software tables use the same header resources; only the titles and the source lists
        // differ.
        yield return new InformationTable(
            title: Resources.VersionOverviewParentNodeBelderixProducts,
            headerRows: new[]
            {
                new[]
                {
                    Resources.VersionOverviewTableReportSoftwareTH1,
                    Resources.VersionOverviewTableReportSoftwareTH2,
                },
            },
            rows: this.CreateRowsBELDERIXSoftware(versionOverviewController));

        yield return new InformationTable(
            title: Resources.VersionOverviewParentNodeAutodeskProducts,
            headerRows: new[]
            {
                new[]
                {
                    Resources.VersionOverviewTableReportSoftwareTH1,
                    Resources.VersionOverviewTableReportSoftwareTH2,
                },
            },
            rows: this.CreateRowsAutodeskSoftware(versionOverviewController));
    }

    /// <summary>
    /// Produces eight label/value rows in a fixed order: creation date, the three IDs, Windows
    /// version, processor architecture, and the two Oracle versions.
    /// </summary>
    private IEnumerable<IEnumerable<string>> CreateRowsGeneralInfo(
        VersionOverviewController versionOverviewController)
    {
        List<IEnumerable<string>> rows = new();

        // The date is taken when the report is rendered, not when the controller was loaded, and
        // is formatted as two-digit day, two-digit month and four-digit year separated by dots.
        rows.Add(new[]
        {
            Resources.VersionOverviewHtmlExportTableGeneralInfoReportCreationDate,
            DateTime.Now.ToString("dd.MM.yyyy"),
        });

        // Unlike the first row, these labels are fixed German text rather than resource strings.
        rows.Add(new[]
        {
            "BELDERIX-ID:",
            versionOverviewController.BelderixId,
        });

        rows.Add(new[]
        {
            "Computer-ID:",
            versionOverviewController.ComputerId,
        });

        rows.Add(new[]
        {
            "Hardware-ID:",
            versionOverviewController.HardwareId,
        });

        rows.Add(new[]
        {
            "Windows-Version:",
            versionOverviewController.WindowsVersion,
        });

        rows.Add(new[]
        {
            "Prozessorarchitektur:",
            versionOverviewController.OsArchitecture,
        });

        rows.Add(new[]
        {
            "Oracle-Server Version:",
            versionOverviewController.OracleServerVersion,
        });

        rows.Add(new[]
        {
            "Oracle-Client Version:",
            versionOverviewController.OracleClientVersion,
        });

        return rows;
    }

    /// <summary>
    /// Produces one name/version row per entry; an empty product search shows here as the single
    /// "not found" / "-" row.
    /// </summary>
    private IEnumerable<IEnumerable<string>> CreateRowsBELDERIXSoftware(
        VersionOverviewController versionOverviewController)
    {
        List<IEnumerable<string>> rows = new();

        foreach (Software belderixSoftware in versionOverviewController.BelderixSoftware)
        {
            rows.Add(new[]
            {
                belderixSoftware.Name,
                belderixSoftware.Version,
            });
        }

        return rows;
    }

    /// <summary>
    /// Mirrors the BELDERIX rows, using the Autodesk list.
    /// </summary>
    private IEnumerable<IEnumerable<string>> CreateRowsAutodeskSoftware(
        VersionOverviewController versionOverviewController)
    {
        List<IEnumerable<string>> rows = new();

        foreach (Software autodeskSoftware in versionOverviewController.AutodeskSoftware)
        {
            rows.Add(new[]
            {
                autodeskSoftware.Name,
                autodeskSoftware.Version,
            });
        }

        return rows;
    }

    public string Write(VersionOverviewController versionOverviewController, bool showEmailInformation)
    {
        // The e-mail flag selects both the template here and the CSS class in CreateReplacements,
        // so the two choices always match.
        string htmlTemplate = showEmailInformation ? Resources.reportTemplateEmail : Resources.reportTemplate;

        // The regex options are passed to StringTemplateReplacer together with the template and
        // the replacements.
        return StringTemplateReplacer.Replace(
            templateString: htmlTemplate,
            replacements: CreateReplacements(versionOverviewController, showEmailInformation),
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture);
    }
}
