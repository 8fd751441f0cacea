/*
 * Wraps a map Attribute behind IFeatureAttributeAdapter, forwarding metadata such as caption,
 * name, precision, scale and length, and exposing the value through one property per CLR type.
 * Every getter reads the attribute's own typed accessor, while every setter writes the boxed value
 * to attribute.Value, so conversion on write is left to the attribute.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.FeatureConvert;

public sealed class AttributeFeatureAttributeAdapter : IFeatureAttributeAdapter
{
    /// <summary>
    /// Wrapped attribute. All reads and writes go straight to it, so the adapter holds no value of
    /// its own.
    /// </summary>
    private readonly Autodesk.Map.IM.Data.Attribute attribute;

    public AttributeFeatureAttributeAdapter(Autodesk.Map.IM.Data.Attribute attribute)
    {
            this.attribute = attribute;
    }

    public string Caption => attribute.Caption;

    public bool IsDbNull => attribute.IsDBNull;
    public string Description => attribute.Description;
    public string AttributeName => attribute.Name;
        
    public object ValueAsObject
    {
        get => attribute.Value;
        set => attribute.Value = value;
    }
    public double ValueDouble
    {
        get => attribute.ValueDouble;
        set => attribute.Value = value;
    }
    public bool ValueBool
    {
        get => attribute.ValueBool;
        set => attribute.Value = value;
    }
    public DateTime ValueDateTime
    {
        get => attribute.ValueDateTime;
        set => attribute.Value = value;
    }
    public Guid ValueGuid
    {
        get => attribute.ValueGuid;
        set => attribute.Value = value;
    }
    /// <summary>
    /// The getter reads ValueByteArray, while the setter stores the given sequence object as is
    /// through Value.
    /// </summary>
    public IEnumerable<byte> ValueBytes
    {
        get => attribute.ValueByteArray;
        set => attribute.Value = value;
    }
    public int ValueInt
    {
        get => attribute.ValueInt;
        set => attribute.Value = value;
    }
    public long ValueLong
    {
        get => attribute.ValueLong;
        set => attribute.Value = value;
    }
    public string ValueString
    {
        get => attribute.ValueString;
        set => attribute.Value = value;
    }
    public double? ValueNullableDouble
    {
        get => attribute.ValueNullableDouble;
        set => attribute.Value = value;
    }
    public bool? ValueNullableBool
    {
        get => attribute.ValueNullableBool;
        set => attribute.Value = value;
    }
    public DateTime? ValueNullableDateTime
    {
        get => attribute.ValueNullableDateTime;
        set => attribute.Value = value;
    }
    public Guid? ValueNullableGuid
    {
        get => attribute.ValueNullableGuid;
        set => attribute.Value = value;
    }
    public int? ValueNullableInt
    {
        get => attribute.ValueNullableInt;
        set => attribute.Value = value;
    }
    public long? ValueNullableLong
    {
        get => attribute.ValueNullableLong;
        set => attribute.Value = value;
    }

    public int Precision => attribute.Precision;
    public int Scale => attribute.Scale;
    public int Length => attribute.Length;
    /// <summary>
    /// Hands out the wrapped Attribute typed as object, for callers that need the underlying
    /// instance.
    /// </summary>
    public object InternalAttribute => attribute;
}
