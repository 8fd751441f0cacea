// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.DbDataType: the provider's kind of
// a column value.
namespace Autodesk.Map.IM.Data.Provider
{
    public enum DbDataType
    {
        Variant,
        VarChar,
        V255,
        Binary,
        Bit,
        TinyInt,
        SmallInt,
        Int,
        BigInt,
        Real,
        Float,
        DateTime,
        Int64,
        Integer,
        NUMBER,
        CHAR,
        DBDT_INT32,
        Number,
        FloatingPointNumber,
        Double,
        Varchar,
        String,
        NString,
        Long,
        DbInt64,
        Varchar2,
    }
}
