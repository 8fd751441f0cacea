/*
 * Typed long view of a map attribute with its precision. The setter compares boxed values, writes
 * ValueLong on a change and raises PropertyChanged for Value, so assigning the same number
 * repeatedly notifies only once.
 */
using System.ComponentModel;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.FeatureConvert;

public class LongAttributeType : BaseAttributeType, IFeatureAttribute<long>
{
	public LongAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public long Value
	{
		get => InternalAttribute.ValueLong;
		set
		{
			if (Equals(value, Value)) {return;}
			InternalAttribute.ValueLong = value;
			RaiseValuePropertyChanged();
		}
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}

	public int Precision => InternalAttribute.Precision;
}
