/*
 * Pairs a numeric Id with display text. ToString returns Value, so a WinForms ComboBox shows the
 * text while callers read Id from the selected item.
 */
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Water.Model
{
    public class ComboBoxItem
    {
        public long Id { get; set; }
        public string Value { get; set; }
        public ComboBoxItem() { }
        public ComboBoxItem(long id, string value)
        {
            Id = id;
            Value = value;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
