/*
 * Describes a feature attribute that raises change notifications, with caption, description, null
 * state and an untyped value. The generic form adds a typed Value.
 */
using System.ComponentModel;

namespace BELDERIX.IM.API.FeatureConvert
{
    public interface IFeatureAttribute : INotifyPropertyChanged
    {
        string Caption { get; }
        string Description { get; }
        bool IsDbNull { get; }

        string AttributeName { get; }
        object ValueAsObject { get; set; }
    }

    public interface IFeatureAttribute<T> : IFeatureAttribute, INotifyPropertyChanged
    {
        T Value { get; set; }
    }
}
