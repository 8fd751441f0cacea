/*
 * Typed string view of a map attribute with its length. string.Equals compares ordinally and
 * treats null and empty as different, so replacing null with an empty string is written and
 * notified.
 */
using System.ComponentModel;

namespace BELDERIX.IM.API.FeatureConvert;

public class StringAttributeType : BaseAttributeType, IFeatureAttribute<string>
{
	public StringAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	public string Value
	{
		set
		{
			if (string.Equals(value, this.Value)) {return;}
			InternalAttribute.ValueString = value;
			RaiseValuePropertyChanged();
		}
		get => InternalAttribute.ValueString;
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}

	public int Length => InternalAttribute.Length;
}
