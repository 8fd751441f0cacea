// Stand-in for the Industry Model's Autodesk.Map.IM.ImageResources.Desktop.IconNames: the names of the
// desktop's icons.
namespace Autodesk.Map.IM.ImageResources.Desktop
{
    public enum IconNames
    {
        SelectAllSegments,
        StreetPressure,
        ActiveReference,
        DOCUMENT,
        ExportExternalData,
        File,
        Form,
        GROUP,
        PERSON,
        PERSONDOCUMENT,
        Report,
        State,
        TopicsDataCheckersCreateReport,
        Validate,
        WARNING,
        WORKSPACECLOSED,
        WORKSPACEDOCUMENT,
        check,
        CheckedGreen,
        CheckmarkPositive,
        ReferenceRowOpened,
        Report_color16,
        Folder_download,
        Icon_PositionFinder16,
        Icon_CloseAll16,
        InterlisExport_API_ExportDatenIncColor,
        InterlisExport_ConfiguratorExpTasks_ExportDatenIncColor,
        ImportIcon,
    }
}
