/*
 * Typed Guid? view of a map attribute. Null and Guid values pass through ValueNullableGuid, and
 * the setter raises PropertyChanged for Value only when the new value differs from the current
 * one.
 */
using System;
using Autodesk.Map.IM.Data;
using System.ComponentModel;

namespace BELDERIX.IM.API.FeatureConvert;

public class NullableGuidAttributeType : BaseAttributeType, IFeatureAttribute<Guid?>
{
	public NullableGuidAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public Guid? Value
	{
		get => InternalAttribute.ValueNullableGuid;
		set
		{
			if (Equals(value, Value)) {return;}
			InternalAttribute.ValueNullableGuid = value;
			RaiseValuePropertyChanged();
		}
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}
}
