/*
 * Integer kinds of creatable equipment; WasteWaterEquipmentList casts caller integers to these
 * values.
 */
namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal enum EquipmentCreateType
    {
        Access = 0,
        BasinCleaning = 1,
        BasinEmptying = 2,
        BwSecurity = 3,
        Cover = 4,
        ConstProfile = 5,
        EleEquipment = 6,
        EleMechEquipment = 7,
        Downspout = 8,
        DwChannel = 9,
        SolidsRetention = 10,
    }
}
