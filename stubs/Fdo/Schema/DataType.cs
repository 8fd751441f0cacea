// Stand-in for FDO's OSGeo.FDO.Schema.DataType: the type of a data value.
namespace OSGeo.FDO.Schema
{
    public enum DataType
    {
        DataType_Decimal,
        DataType_Double,
        DataType_Int16,
        DataType_Int32,
        DataType_Int64,
        DataType_String,
        DataType_Boolean,
        DataType_Byte,
        DataType_DateTime,
        DataType_Single,
        DataType_BLOB,
        DataType_CLOB,
    }
}
