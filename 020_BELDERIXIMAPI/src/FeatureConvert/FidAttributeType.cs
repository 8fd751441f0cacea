/*
 * Typed long view of a key attribute. The setter compares with ==, writes ValueLong only on a
 * change and then raises PropertyChanged for Value.
 */
using System.ComponentModel;

namespace BELDERIX.IM.API.FeatureConvert;

public class FidAttributeType : BaseAttributeType, IFeatureAttribute<long>
{
	public FidAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public long Value
	{
		get => InternalAttribute.ValueLong;
		set
		{
			if (value == this.Value) {return;}
			InternalAttribute.ValueLong = value;
			RaiseValuePropertyChanged();
		}
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}
}
