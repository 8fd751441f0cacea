/*
 * Typed int view of a map attribute. Reads come from ValueInt, while writes widen the int and go
 * through ValueLong, and only a changed value raises PropertyChanged. Precision is forwarded.
 */
using System.ComponentModel;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.FeatureConvert;

public class IntAttributeType : BaseAttributeType, IFeatureAttribute<int>
{
	public IntAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public int Value
	{
		get => InternalAttribute.ValueInt;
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
