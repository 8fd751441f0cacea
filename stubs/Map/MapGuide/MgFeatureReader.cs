// Stand-in for MapGuide's OSGeo.MapGuide.MgFeatureReader: reads features one by one (ReadNext
// before the first): their geometry and the values of their data properties.
using System;
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    /// <summary>
    /// Walks parallel lists of geometries and property values with an index that starts at -1, so
    /// getters work only after a ReadNext that returned true and before Close. Values are not
    /// converted: a stored long read with GetInt32, a null, or a reader built without values throws
    /// MgException.
    /// </summary>
    public class MgFeatureReader
    {
        private readonly MgClassDefinition classDefinition;
        private readonly IReadOnlyList<byte[]> geometries;
        private int index = -1;
        private bool closed;

        internal MgFeatureReader(MgClassDefinition classDefinition, IReadOnlyList<byte[]> geometries)
        {
            this.classDefinition = classDefinition;
            this.geometries = geometries;
        }

        private readonly IReadOnlyList<IReadOnlyDictionary<string, object>> values;

        internal MgFeatureReader(MgClassDefinition classDefinition, IReadOnlyList<byte[]> geometries, IReadOnlyList<IReadOnlyDictionary<string, object>> values)
            : this(classDefinition, geometries)
        {
            this.values = values;
        }

        public MgClassDefinition GetClassDefinition() => classDefinition;

        public bool GetBoolean(string propertyName) => Value<bool>(propertyName);

        public byte GetByte(string propertyName) => Value<byte>(propertyName);

        public MgDateTime GetDateTime(string propertyName) => new MgDateTime(Value<DateTime>(propertyName));

        public float GetSingle(string propertyName) => Value<float>(propertyName);

        public double GetDouble(string propertyName) => Value<double>(propertyName);

        public short GetInt16(string propertyName) => Value<short>(propertyName);

        public int GetInt32(string propertyName) => Value<int>(propertyName);

        public long GetInt64(string propertyName) => Value<long>(propertyName);

        public string GetString(string propertyName) => Value<string>(propertyName);

        /// <summary>The current feature's value; MgException when no feature is current, the class has no such property, the value is null or of another type.</summary>
        private T Value<T>(string propertyName)
        {
            if (closed || index < 0 || index >= geometries.Count)
            {
                throw new MgException("The reader is not on a feature.");
            }
            if (values == null || classDefinition.GetProperties().IndexOf(propertyName) < 0)
            {
                throw new MgException($"{classDefinition.GetName()} has no property \"{propertyName}\".");
            }
            values[index].TryGetValue(propertyName, out var value);
            if (value == null)
            {
                throw new MgException($"The property \"{propertyName}\" is null.");
            }
            return value is T typed ? typed : throw new MgException($"The property \"{propertyName}\" is no {typeof(T).Name}.");
        }

        public bool ReadNext() => closed ? throw new MgException("The reader is closed.") : ++index < geometries.Count;

        /// <summary>The geometry of the current feature; MgException for another property or when no feature is current.</summary>
        public MgByteReader GetGeometry(string propertyName)
        {
            if (propertyName != classDefinition.GetDefaultGeometryPropertyName())
            {
                throw new MgException($"{classDefinition.GetName()} has no geometry property \"{propertyName}\".");
            }
            if (closed || index < 0 || index >= geometries.Count)
            {
                throw new MgException("The reader is not on a feature.");
            }
            return new MgByteReader(geometries[index]);
        }

        public void Close() => closed = true;
    }
}
