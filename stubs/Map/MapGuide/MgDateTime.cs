// Stand-in for MapGuide's OSGeo.MapGuide.MgDateTime: a date and time value of a feature.
using System;
using System.Globalization;

namespace OSGeo.MapGuide
{
    public class MgDateTime
    {
        private readonly DateTime value;

        internal MgDateTime(DateTime value)
        {
            this.value = value;
        }

        public override string ToString() => value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }
}
