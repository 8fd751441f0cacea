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

        /// <summary>A new entry of the domain; it reaches the table with the domain's update.</summary>
        public DomainEntry(Domain domain, long id, string value, string commentary, bool active)
            : this(domain, id, value, null)
        {
            Commentary = commentary;
            Active = active;
        }

        public string Commentary { get; internal set; }

        /// <summary>Whether the entry is offered; Update writes it to the ACTIVE column.</summary>
        public bool Active { get; set; } = true;

        public System.DateTime DateOfCreation { get; set; }

        public string Designer { get; set; }

        public long Priority { get; set; }

        public long ID { get; }

        public string Value { get; set; }

        public string ShortValue { get; set; }

        /// <summary>The entry as lists show it: its value.</summary>
        public override string ToString() => Value;

        /// <summary>Writes the changed value, short value and active flag to the domain table.</summary>
        public void Update() => domain.Update(this);
    }
}
