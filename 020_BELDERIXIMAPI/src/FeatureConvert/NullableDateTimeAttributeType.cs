/*
 * Typed DateTime? view of a map attribute. Equals on the boxed values treats two nulls as equal,
 * so assigning null to an attribute that is already null neither writes nor notifies.
 */
using System;
using Autodesk.Map.IM.Data;
using System.ComponentModel;

namespace BELDERIX.IM.API.FeatureConvert;

public class NullableDateTimeAttributeType : BaseAttributeType, IFeatureAttribute<DateTime?>
{
	public NullableDateTimeAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public DateTime? Value
	{
		get => InternalAttribute.ValueNullableDateTime;
		set
		{
			if (Equals(value, Value)) {return;}
			InternalAttribute.ValueNullableDateTime = value;
			RaiseValuePropertyChanged();
		}
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}
}
