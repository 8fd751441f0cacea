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

        public string Name { get; }

        /// <summary>The value of the form's column that the control shows (DBNull when empty).</summary>
        public object ColumnValue { get; set; } = System.DBNull.Value;

        public bool Enabled { get; set; } = true;
    }
}
