/*
 * Typed int? view of a map attribute. Reads use ValueNullableInt, while writes cast to long? and
 * go through ValueNullableLong, so null stays null and 5 is stored as 5L. Only changes notify.
 */
using System;
using Autodesk.Map.IM.Data;
using System.ComponentModel;

namespace BELDERIX.IM.API.FeatureConvert;

public class NullableIntAttributeType : BaseAttributeType, IFeatureAttribute<int?>
{
	public NullableIntAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public int? Value
	{
		get => InternalAttribute.ValueNullableInt;
		set
		{
			if (Equals(value, Value)) {return;}
			InternalAttribute.ValueNullableLong = (long?) value;
			RaiseValuePropertyChanged();
		}
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}

	public int Precision => InternalAttribute.Precision;
}
