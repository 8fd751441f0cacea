/*
 * Typed Guid view of a map attribute. Assigning an equal Guid does nothing; any other value is
 * written through ValueGuid and announced as a Value change.
 */
using System;
using System.ComponentModel;

namespace BELDERIX.IM.API.FeatureConvert;

public class GuidAttributeType : BaseAttributeType, IFeatureAttribute<Guid>
{
	public GuidAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public Guid Value
	{
		get => InternalAttribute.ValueGuid;
		set
		{
			if (Equals(value, Value)) {return;}
			InternalAttribute.ValueGuid = value;
			RaiseValuePropertyChanged();
		}
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}
}
