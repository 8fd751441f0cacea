/*
 * Typed double? view of a map attribute that also forwards precision and scale. A value is written
 * through ValueNullableDouble and announced only when it differs, with null equal to null and NaN
 * equal to NaN.
 */
using System;
using Autodesk.Map.IM.Data;
using System.ComponentModel;

namespace BELDERIX.IM.API.FeatureConvert;

public class NullableDoubleAttributeType : BaseAttributeType, IFeatureAttribute<Double?>
{
	public NullableDoubleAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public double? Value
	{
		get => InternalAttribute.ValueNullableDouble;
		set
		{
			if (Equals(value, Value)) {return;}
			InternalAttribute.ValueNullableDouble = value;
			RaiseValuePropertyChanged();
		}
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}

	public int Precision => InternalAttribute.Precision;
	public int Scale => InternalAttribute.Scale;
}
