/*
 * Setter contract that lets mapper code fill an export object's id, name, description, two bus ids
 * and GIS entries through one interface.
 */
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper
{
    public interface IAdaptricityObject
    {
        void SetId(long value);
        void SetName(string value);
        void SetDescription(string value);
        void SetBusId1(string value);
        void SetBusId2(string value);
        void AddGis(BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain.GISType gis);
    }
}
