// Stand-in for the Industry Model's Autodesk.Map.IM.Data.LabelDef: a label definition of a label
// class, by which labels are placed for the features of the labelled class.
namespace Autodesk.Map.IM.Data
{
    public class LabelDef
    {
        public LabelDef(FeatureClass labelClass, long id, string name, bool active, bool userSelectsPosition)
        {
            LabelClass = labelClass;
            ID = id;
            Name = name;
            Active = active;
            UserSelectsPosition = userSelectsPosition;
        }

        /// <summary>The label class whose labels this definition places.</summary>
        public FeatureClass LabelClass { get; }

        public long ID { get; }

        public string Name { get; set; }

        public bool Active { get; set; }

        /// <summary>The orientation of the labels (in the document's angle unit).</summary>
        public double Orientation { get; set; }

        /// <summary>The offset of the labels from the labelled feature, relative to the text size.</summary>
        public double RelativeOffsetX { get; set; }

        public double RelativeOffsetY { get; set; }

        /// <summary>Whether an empty label text overwrites the stored one.</summary>
        public bool OverwriteLabelTextWithNull { get; set; }

        public int VerticalAlignment { get; set; }

        public int HorizontalAlignment { get; set; }

        /// <summary>Put before and after the label's text.</summary>
        public string Prefix { get; set; }

        public string Suffix { get; set; }

        /// <summary>The text of the label of the feature: the first value that the select statement gives ($id its FID), or null.</summary>
        public string GetLabelText(long fid)
        {
            if (string.IsNullOrEmpty(SelectStatement))
            {
                return null;
            }
            using (var command = new Mono.Data.Sqlite.SqliteCommand(System.Text.RegularExpressions.Regex.Replace(SelectStatement, @"\$id", fid.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Text.RegularExpressions.RegexOptions.IgnoreCase), LabelClass.Connection.Database))
            {
                var value = command.ExecuteScalar();
                return value == null || value is System.DBNull ? null : System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Stores the changed definition (kept in memory: the object is the stored one).</summary>
        public void Update()
        {
        }

        public bool UserSelectsPosition { get; }

        /// <summary>The SQL that selects the texts of the labels.</summary>
        public string SelectStatement { get; set; }

        /// <summary>The SQL that gives the label's geometry.</summary>
        public string GeomSelectStatement { get; set; }

        /// <summary>Whether labels are placed automatically.</summary>
        public bool AutoLabel { get; set; } = true;

        /// <summary>The label the definition belongs to.</summary>
        public LabelOfDef Label => new LabelOfDef(LabelClass);

        /// <summary>The label of a label definition: its label class.</summary>
        public class LabelOfDef
        {
            internal LabelOfDef(FeatureClass labelFeatureClass)
            {
                LabelFeatureClass = labelFeatureClass;
            }

            public FeatureClass LabelFeatureClass { get; }
        }
    }
}
