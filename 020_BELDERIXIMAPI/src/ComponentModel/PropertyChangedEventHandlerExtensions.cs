/*
 * Sets a value through the given getter and setter and raises PropertyChanged only when the value
 * actually changes. The event uses the calling member's name unless a name is passed explicitly.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BELDERIX.API.Core.Diagnostics;

namespace BELDERIX.IM.API.ComponentModel;

public static class PropertyChangedEventHandlerExtensions
{
    public static void ChangeValue<T>(this PropertyChangedEventHandler propertyChangedEventHandler, Func<T> getter, Action<T> setter, T newValue, object sender,
        [CallerMemberName] string propertyName = null)
    {
        getter.ThrowIfIsNull(nameof(getter));
        setter.ThrowIfIsNull(nameof(setter));

        // Equals handles nulls on both sides. An equal value causes neither a set nor an event.
        if (Equals(getter.Invoke(), newValue))
        {
            return;
        }

        setter.Invoke(newValue);

        // With no subscribers the new value is still stored and no event is raised.
        propertyChangedEventHandler?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
    }
}
