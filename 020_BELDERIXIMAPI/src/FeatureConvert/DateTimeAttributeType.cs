/*
 * Typed DateTime view of a map attribute. The setter skips writing and notifying when the boxed
 * values are equal; DateTime equality compares ticks only, so a change of Kind alone is ignored.
 */
using System;
using System.ComponentModel;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.FeatureConvert;

public class DateTimeAttributeType : BaseAttributeType, IFeatureAttribute<DateTime>
{
	public DateTimeAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public DateTime Value
	{
		get => InternalAttribute.ValueDateTime;
		set
		{
			if (Equals(value, Value)) {return;}
			InternalAttribute.ValueDateTime = value;
			RaiseValuePropertyChanged();
		}
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}
}
