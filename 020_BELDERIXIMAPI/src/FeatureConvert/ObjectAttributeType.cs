/*
 * Untyped view of a map attribute. Value forwards straight to the base ValueAsObject without an
 * equality check of its own, and the override names Value in change notifications.
 */
using System.ComponentModel;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.FeatureConvert;

public class ObjectAttributeType : BaseAttributeType, IFeatureAttribute<object>
{
	public ObjectAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute) : base(internalAttribute)
	{
	}

	protected override void RaiseValuePropertyChanged()
	{
		OnPropertyChanged(this, new PropertyChangedEventArgs(nameof(Value)));
	}

	public object Value { get => base.ValueAsObject; set => base.ValueAsObject = value; }
}
