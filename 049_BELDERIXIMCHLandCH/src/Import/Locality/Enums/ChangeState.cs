/*
 * Lists the kinds of change: none, attribute, geometry, both, new or deleted.
 */
namespace BELDERIX.IM.CH.LandCH.Import.Locality.Enums
{
    public enum ChangeState
    {
        NoChanges,
        AttributeChanged,
        GeomChanged,
        AttributeAndGeomChanged,
        New,
        Deleted
    }
}
