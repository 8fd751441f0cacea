/*
 * Typed bool view of a map attribute. The getter reads ValueBool, and the setter returns early
 * when the value is unchanged; otherwise it writes the value and raises PropertyChanged for Value.
 */
using System.ComponentModel;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.FeatureConvert;

public class BoolAttributeType : BaseAttributeType, IFeatureAttribute<bool>
{
	public BoolAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public bool Value
	{
		get => InternalAttribute.ValueBool;
		set
		{
			if (value == this.Value) {return;}
			InternalAttribute.ValueBool = value;
			RaiseValuePropertyChanged();
		}
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}
}
