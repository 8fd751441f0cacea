// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClassType: the kinds of feature
// class (by their geometry, or none for attribute tables).
namespace Autodesk.Map.IM.Data
{
    public enum FeatureClassType
    {
        Attribute,
        Attributes,
        Point,
        LineString,
        Line,
        Line_,
        Polygon,
        Collection,
        Label,
        Text,
        CompoundAreaFeature,
        CompoundLineFeature,
        Custom,
        grid,
        ntPoint = Point,
        ntLine = Line,
        ntArea = Polygon,
        ntNetworkLabel = Label,
        ntObject = Attribute,
        ntObjectEvent = grid + 1,
        ntObjectFeature,
        ntObjectLinkEvent,
        ntObjectLinkFeature,
        ntObjectView,
        Compound,
        PlotCompound,
        CompoundElement,
        CompoundSurface,
        Surface,
        SurfaceSimple,
        Symbol,
        LineOrBoundary,
        Basic,
        View,
    }
}
