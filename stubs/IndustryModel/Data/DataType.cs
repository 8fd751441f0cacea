// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DataType: the kind of a column, read from
// its declared type.
namespace Autodesk.Map.IM.Data
{
    public enum DataType
    {
        Unknown,
        VarChar,
        NVarChar,
        Char,
        NChar,
        Numeric,
        Integer,
        Float,
        Double = Float,
        ManagedFloat,
        DateTime,
        Date = DateTime,
        Binary,
        Text = VarChar,
        Long = Integer,
    }
}
