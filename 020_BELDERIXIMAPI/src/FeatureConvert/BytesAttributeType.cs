/*
 * Typed byte-sequence view of a map attribute. The setter's Equals check compares sequence
 * references rather than contents, so assigning a new array with the same bytes still writes and
 * raises PropertyChanged for Value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.FeatureConvert;

public class BytesAttributeType : BaseAttributeType, IFeatureAttribute<IEnumerable<byte>>
{
	public BytesAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}
	public IEnumerable<byte> Value
	{
		get => InternalAttribute.ValueBytes;
		set
		{
			if (Equals(value, Value)) {return;}
			InternalAttribute.ValueBytes = value;
			RaiseValuePropertyChanged();
		}
	}
	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}
}
