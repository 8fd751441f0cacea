// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DomainEntry: one value of a domain.
namespace Autodesk.Map.IM.Data
{
    public class DomainEntry
    {
        private readonly Domain domain;

        internal DomainEntry(Domain domain, long id, string value, string shortValue)
        {
            this.domain = domain;
            ID = id;
            Value = value;
            ShortValue = shortValue;
        }

        public long ID { get; }

        public string Value { get; set; }

        public string ShortValue { get; set; }

        /// <summary>Whether the value may be chosen (the stand-in's domains have no inactive values).</summary>
        public bool Active => true;

        /// <summary>Writes the changed value and short value to the domain table.</summary>
        public void Update() => domain.Update(this);
    }
}
