/*
 * Pairs a display text with a long value for combo box lists; ToString returns Text, so a ComboBox
 * shows the text while code reads Value.
 */
namespace BELDERIX.IM.CH.Streetmanagement.Workflows.Controls
{
    internal class ComboBoxItem
    {
        public string Text { get; set; }

        public long Value { get; set; }

        public ComboBoxItem()
        {

        }

        public ComboBoxItem(string text, long value)
        {
            Text = text;
            Value = value;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
