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

        public string Name { get; }

        public bool Active { get; }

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
