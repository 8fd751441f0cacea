/*
 * Typed bool? view of a map attribute. The lifted == in the setter treats null and false as
 * different, so clearing a false value to null is written and raises PropertyChanged.
 */
using System;
using Autodesk.Map.IM.Data;
using System.ComponentModel;

namespace BELDERIX.IM.API.FeatureConvert;

public class NullableBoollAttributeType : BaseAttributeType, IFeatureAttribute<Boolean?>
{
	public NullableBoollAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public Boolean? Value
	{
		get => InternalAttribute.ValueNullableBool;
		set
		{
			if (value == this.Value) {return;}
			InternalAttribute.ValueNullableBool = value;
			RaiseValuePropertyChanged();
		}
	}
	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}
}
