/*
 * Describes a wrapper around one feature attribute. It exposes metadata such as name, caption,
 * description, precision, scale, length and null state. It also has typed get/set accessors for
 * booleans, bytes, dates, doubles, Guids, ints, longs and strings, with nullable variants beside
 * the plain ones. The wrapped attribute itself is exposed as object.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.FeatureConvert
{
    public interface IFeatureAttributeAdapter
    {
        string AttributeName { get; }
        string Caption { get; }
        string Description { get; }
        bool IsDbNull { get; }
        int Precision { get; }
        int Scale { get; }
        object ValueAsObject { get; set; }
        bool ValueBool { get; set; }
        IEnumerable<byte> ValueBytes { get; set; }
        DateTime ValueDateTime { get; set; }
        double ValueDouble { get; set; }
        Guid ValueGuid { get; set; }
        int ValueInt { get; set; }
        long ValueLong { get; set; }
        bool? ValueNullableBool { get; set; }
        DateTime? ValueNullableDateTime { get; set; }
        double? ValueNullableDouble { get; set; }
        Guid? ValueNullableGuid { get; set; }
        int? ValueNullableInt { get; set; }
        long? ValueNullableLong { get; set; }
        string ValueString { get; set; }
        int Length { get; }
        object InternalAttribute { get; }
    }
}
