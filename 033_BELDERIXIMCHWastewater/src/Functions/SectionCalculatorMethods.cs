/*
 * Enumerations for a section's end, its calculation method and which related sections to select.
 */
namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal enum SectionFromTo
    {
        From = 0,
        To = 1,
    }

    internal enum SectionsCalculateMethods
    {
        BottomHeight = 0,
        Depth = 1,
        Step = 2,
    }

    internal enum SelectRelatedSections
    {
        In = 0,
        Out = 1,
        InOut = 2,
    }
}
