// Stand-in for the Industry Model's Autodesk.Map.IM.ImageResources.Tiff.TiffNames: the names of the
// host's built-in icons.
namespace Autodesk.Map.IM.ImageResources.Tiff
{
    public enum TiffNames
    {
        Attribute, Centroid, Check, Collection, ComplexLineString, ComplexPolygon, Cuttooldelete,
        Delete, DeleteType, DeselectObject, Empty, Entity_Info, FM_DELETE_FEATURES,
        FM_DIGITIZE_FEATURES, FM_HIGHLIGHT_FEATURE, FM_SHOW_DIALOG, FSFormsShowForm,
        FSFormsShowInMap, FormsField, Highlight, Label, LineString, List, Mapcreatefeature, Maptext,
        NewObjectDelete, NewObjectEditAttributes, ObjectbasedworkflowNewCompundNode, OpenData,
        PickIntoTable, Point, PointAdd, Polygon, Refresh, Report, SelectObject, ShowDlgForm, Sort,
        Themes, TypeToolMgdClassFeatureLink, UnHighlight, bmp151, bmp21, bmp22,
        OpenLink, OpenObjectFlyin, ClassUNR, MRTextClassUNR, IntersectionUNR, UnknownUNR, Area, Line,
        Object, FeatureClassEvent, FeatureClassFeature, FeatureClassLinkEvent, FeatureClassLink, View,
        Default, Topic, InterlisTables, InterlisTable,
        MapError16,
        gbTransferDataCode32Green,
        EditCapture,
        EditCursor,
        Map2d,
        DB,
        mapChooseEntity, Pick, BeldeRixArrowPoint, VectorLayers, LayerInfo, MAP,
        Ba_Anlagenposition_FeldHighlight, Ba_Bistro, Button_SelectCoordinateFromMap, FlowStepEmptyData, FolderOpen, Formular, ICO_MAPSENDSELECTSET, Ikon19_Zoom_Window_16x16x24, ImportExportExternalDataSource, IwhObjects,
        MapTabButtonArrowHead, PlusSelected, Select, Settings_16, UI_Button_Connect16x16, UI_Button_PointSelection16x16, Zoom, bmp_041, bmp_151, icoOpen, icoSelect,
        EspGroupLayer,
        FeaHighlight,
        FeaSelectByGeometry,
        GenOptions,
        zoomtoselectedfeature16_icon,
        BinokularRot, LocateInMap, CirclesRed, ZOOM_EXTENT, FORM_PIPE,
        FeatureSnapFrom,
        MoveTo,
        olsymbolma, mapverschieben2, histok2_16, histtorol_16, treerendez_16, itemrendez_16,
        MapSelectFeature, TabLocation, C6, SelectIcon,
        TIFF_KTAT, Analyze,
        TextDocument, Feature, _1aratr_imagestore5,
        MoVec, ODSettingsPath,
        EditFeatures,
        Cursor_Target,
        BELDERIX_CHOOSE,
        MapSelectObjectMask,
    }
}
