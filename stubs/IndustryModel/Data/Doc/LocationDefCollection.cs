// Stand-in for the Industry Model's location definitions of a document (TBConnection.LocationDefs): the list, the one selected and the default one.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Doc
{
    public class LocationDefCollection : List<LocationDef>
    {
        /// <summary>The location the user works in; the default one unless another is chosen.</summary>
        public LocationDef Selected
        {
            get => selected ?? DefaultLocationDef;
            set => selected = value;
        }

        private LocationDef selected;

        /// <summary>The document's default location (the first), or null when it has none.</summary>
        public LocationDef DefaultLocationDef => this.FirstOrDefault();
    }
}
