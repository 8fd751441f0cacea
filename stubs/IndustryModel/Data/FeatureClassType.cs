// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClassType: the kinds of feature
// class (by their geometry, or none for attribute tables). 006 names the surface kind 7 and the line
// kind 8 by number (the compound area and line kinds).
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
        CompoundAreaFeature,
        CompoundLineFeature,
        Collection,
        Label,
        Text,
        Custom,
        grid,
        Centroid,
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
        Help,
        Background,
        POINT = Point,
        LINE = Line,
        POLYGON = Polygon,
    }
}
