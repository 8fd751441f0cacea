/*
 * Typed double view of a map attribute that also exposes precision and scale. The setter writes
 * through ValueAsObject and uses Equals, under which NaN equals NaN, so assigning NaN over NaN
 * raises no PropertyChanged.
 */
using System.ComponentModel;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.FeatureConvert;

public class DoubleAttributeType : BaseAttributeType, IFeatureAttribute<double>
{
	public DoubleAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public double Value
	{
		get => InternalAttribute.ValueDouble;
		set
		{
			if (Equals(value, Value)) {return;}
			InternalAttribute.ValueAsObject = value;
			RaiseValuePropertyChanged();
		}
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}

	public int Precision => InternalAttribute.Precision;
	public int Scale => InternalAttribute.Scale;
}
