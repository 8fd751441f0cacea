/*
 * Pairs a display name with a typed value; list controls show Name through ToString.
 */
namespace BELDERIX.IM.MAP.BOXtools.Model
{
    public class ComboBoxItem<T>
    {
        public string Name { get; set; }

        public T Value { get; set; }

        public override string ToString() => Name;
    }
}
