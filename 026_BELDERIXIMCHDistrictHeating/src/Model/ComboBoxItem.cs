/*
 * Pairs a numeric Id with a display string. ToString returns Value, so any list control showing
 * the item shows that text.
 */
namespace BELDERIX.IM.CH.DistrictHeating.Model
{
	internal class ComboBoxItem
	{
		public long Id { get; set; }

		public string Value { get; set; }

		public ComboBoxItem()
		{
		}

		public ComboBoxItem(long id, string value)
		{
			this.Id = id;
			this.Value = value;
		}

		public override string ToString()
		{
			return this.Value;
		}
	}
}
