/*
 * Typed long? view of a map attribute with its precision. The setter writes ValueNullableLong and
 * raises PropertyChanged for Value only when the new value differs, with two nulls counting as
 * equal.
 */
using System;
using Autodesk.Map.IM.Data;
using System.ComponentModel;

namespace BELDERIX.IM.API.FeatureConvert;

public class NullableLongAttributeType : BaseAttributeType, IFeatureAttribute<long?>
{
	public NullableLongAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}
	/// <inheritdoc />
	public Int64? Value
	{
		get => InternalAttribute.ValueNullableLong;
		set
		{
			if (Equals(value, Value)) {return;}
			InternalAttribute.ValueNullableLong = value;
			RaiseValuePropertyChanged();
		}
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}

	public int Precision => InternalAttribute.Precision;
}
