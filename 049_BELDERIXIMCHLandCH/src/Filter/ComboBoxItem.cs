/*
 * Pairs display text with a value, and ToString makes combo boxes show the Text.
 */
namespace BELDERIX.IM.CH.LandCH.Filter
{
	public class ComboBoxItem<T>
	{
		public string Text { get; set; }
		public T Value { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}
}
