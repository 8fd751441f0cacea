using System.ComponentModel;

namespace BELDERIX.IM.API.FeatureConvert;

/// <summary>
/// Base of the typed attribute wrappers: reads and writes the Map IM attribute through an
/// <see cref="IFeatureAttributeAdapter"/> and tells PropertyChanged listeners about new values.
/// </summary>
public abstract class BaseAttributeType : IFeatureAttribute
{
	protected BaseAttributeType(Autodesk.Map.IM.Data.Attribute internalAttribute)
	{
		if (internalAttribute is null)
		{
			throw new ArgumentNullException(nameof(internalAttribute));
		}

		InternalAttribute = new AttributeFeatureAttributeAdapter(internalAttribute);
	}

	public IFeatureAttributeAdapter InternalAttribute { get; }

	public string Caption => InternalAttribute.Caption;

	public string Description => InternalAttribute.Description;

	public bool IsDbNull => InternalAttribute.IsDbNull;

	public string AttributeName => InternalAttribute.AttributeName;

	/// <summary>
	/// An equal value changes nothing and raises no event.
	/// </summary>
	public object ValueAsObject
	{
		get => InternalAttribute.ValueAsObject;
		set
		{
			if (Equals(value, ValueAsObject)) {return;}
			InternalAttribute.ValueAsObject = value;
			RaiseValuePropertyChanged();
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	protected void OnPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
	{
		PropertyChanged?.Invoke(sender, eventArgs);
	}

	/// <summary>
	/// Raises PropertyChanged for the typed Value of the wrapper.
	/// </summary>
	protected abstract void RaiseValuePropertyChanged();
}
