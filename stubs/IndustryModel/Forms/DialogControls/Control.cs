// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DialogControls.Control: a control of a
// feature class form, with its name and the value of the column it shows.
namespace Autodesk.Map.IM.Forms.DialogControls
{
    public class Control
    {
        public Control(string name)
        {
            Name = name;
        }

        public Control()
        {
        }

        public string Name { get; set; }

        /// <summary>The control's value as text (null when empty).</summary>
        public string Value
        {
            get => ColumnValue is System.DBNull || ColumnValue == null ? null : System.Convert.ToString(ColumnValue, System.Globalization.CultureInfo.InvariantCulture);
            set => ColumnValue = (object)value ?? System.DBNull.Value;
        }

        /// <summary>Whether the user changed the value since the record was shown.</summary>
        public bool ValueChanged { get; set; }

        /// <summary>The value as the form shows it.</summary>
        public string DisplayValue => Value;

        /// <summary>The text of the control's caption.</summary>
        public string Caption { get; set; }

        /// <summary>The value of the form's column that the control shows (DBNull when empty).</summary>
        public object ColumnValue { get; set; } = System.DBNull.Value;

        public bool Enabled { get; set; } = true;

        /// <summary>The control's value as a number (0 when empty or not a number).</summary>
        public double ValueNumeric
        {
            get => ColumnValue is System.DBNull || ColumnValue == null ? 0 : double.TryParse(System.Convert.ToString(ColumnValue, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var number) ? number : 0;
            set => ColumnValue = value;
        }
    }
}
