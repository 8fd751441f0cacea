/*
 * Groups per-feature export data in memory. GeometryList and StructureList index GeometryData and
 * StructureData objects by a string built from attribute name and parent key, so all geometries or
 * structure records of one attribute on one parent feature collect in one list. Lookups return a
 * new empty list when nothing was stored. ValueMapper turns horizontal alignment, vertical
 * alignment and boolean values, given as German or English labels or numeric codes, into fixed
 * English strings.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Graphic;
using BELDERIX.IM.CH.Interlis2.Function;

namespace BELDERIX.IM.CH.Interlis2.ILIDataType
{
    internal sealed class GeometryData
    {
        internal long ParentKey { get; private set; }

        internal string IliAttrName { get; private set; }

        /// <summary>
        /// Stays null until the first AddGeometry call, so an instance made with the two-argument
        /// constructor and never filled exposes null rather than an empty list.
        /// </summary>
        internal List<Geometry> Geometry { get; private set; }

        internal GeometryData(long parentKey, string iliAttrName)
        {
            ParentKey = parentKey;
            IliAttrName = iliAttrName;
        }

        internal GeometryData(long parentKey, string iliAttrName, Geometry geom)
        {
            ParentKey = parentKey;
            IliAttrName = iliAttrName;
            AddGeometry(geom);
        }

        internal void AddGeometry(Geometry geom)
        {
            if (Geometry == null)
            {
                Geometry = new List<Geometry>();
            }
            Geometry.Add(geom);
        }
    }

    internal sealed class StructureData
    {
        internal long ParentKey { get; private set; }

        internal string IliAttrName { get; private set; }

        /// <summary>
        /// Null until the first AddDataRecord call, the same lazy rule as GeometryData.Geometry.
        /// </summary>
        internal List<BasicDataRecordCache> Structures { get; private set; }

        internal StructureData(long parentKey, string iliAttrName)
        {
            ParentKey = parentKey;
            IliAttrName = iliAttrName;
        }

        internal StructureData(long parentKey, string iliAttrName, BasicDataRecordCache dataRecord)
        {
            ParentKey = parentKey;
            IliAttrName = iliAttrName;
            AddDataRecord(dataRecord);
        }

        internal void AddDataRecord(BasicDataRecordCache dataRecord)
        {
            if (Structures == null)
            {
                Structures = new List<BasicDataRecordCache>();
            }
            Structures.Add(dataRecord);
        }
    }

    internal sealed class StructureList
    {
        private Dictionary<string, StructureData> structureDictionary = new Dictionary<string, StructureData>();

        /// <summary>
        /// A duplicate key makes Dictionary.Add throw, and the empty catch drops the new entry and
        /// keeps the one already stored; the public overload avoids this by looking the key up
        /// first.
        /// </summary>
        private void AddStructureData(StructureData structureData)
        {
            try
            {
                structureDictionary.Add(
                    CreateDictKey(structureData.IliAttrName, structureData.ParentKey.ToString()),
                    structureData
                );
            }
            catch { }
        }

        /// <summary>
        /// Appends to the entry already stored for this attribute and parent, or else stores a new
        /// one holding this first record.
        /// </summary>
        internal void AddStructureData(string attrName, long parentFid, BasicDataRecordCache dataRecord)
        {
            var structDat = GetStructureData(attrName, parentFid);
            if (structDat != null)
            {
                structDat.AddDataRecord(dataRecord);
                return;
            }
            structDat = new StructureData(parentFid, attrName, dataRecord);
            AddStructureData(structDat);
        }

        internal List<BasicDataRecordCache> GetDataRecordList(string attrName, long parentFid)
        {
            var structureData = GetStructureData(attrName, parentFid);
            if (structureData != null)
            {
                return structureData.Structures;
            }
            // On a miss a fresh list is returned, so adding to it changes nothing stored; on a hit
            // the stored list itself comes back.
            return new List<BasicDataRecordCache>();
        }

        private StructureData GetStructureData(string attrName, long parentFid)
        {
            StructureData structureData = null;
            if (structureDictionary.TryGetValue(
                    CreateDictKey(attrName, parentFid.ToString()),
                    out structureData)
               )
            {
                return structureData;
            }
            return null;
        }

        /// <summary>
        /// Key example: attribute "Position" with parent 42 gives "Position_42".
        /// </summary>
        private string CreateDictKey(string name, string key)
        {
            return string.Format("{0}_{1}", name, key);
        }
    }

    internal sealed class GeometryList
    {
        private Dictionary<string, GeometryData> geometryDictionary = new Dictionary<string, GeometryData>();

        /// <summary>
        /// If a GeometryData for this attribute and parent is already stored, the new one and its
        /// geometries are dropped silently.
        /// </summary>
        internal void AddGeometry(GeometryData geomData)
        {
            try
            {
                geometryDictionary.Add(CreateDictKey(geomData.IliAttrName, geomData.ParentKey.ToString()), geomData);
            }
            catch { }
        }

        /// <summary>
        /// Appends to the list already stored for this attribute and parent; otherwise it stores a
        /// new GeometryData seeded with this geometry.
        /// </summary>
        internal void AddGeometry(string attrName, long parentFid, Geometry geom)
        {
            var geomDat = GetGeometryData(attrName, parentFid);
            if (geomDat != null)
            {
                geomDat.AddGeometry(geom);
                return;
            }
            geomDat = new GeometryData(parentFid, attrName, geom);
            AddGeometry(geomDat);
        }

        /// <summary>
        /// Returns the stored list itself, which is null for an entry added without any geometry; a
        /// miss gives a new empty list.
        /// </summary>
        internal List<Geometry> GetGeometryList(string attrName, long parentFid)
        {
            var geomDat = GetGeometryData(attrName, parentFid);
            if (geomDat != null)
            {
                return geomDat.Geometry;
            }
            return new List<Geometry>();
        }

        /// <summary>
        /// Returns the first stored geometry as a Point. A miss, an empty list, a null list or a
        /// first geometry of another type all give null, the last two through the caught exception.
        /// </summary>
        internal Point GetPointGeometry(string attrName, long parentFid)
        {
            var geomDat = GetGeometryData(attrName, parentFid);
            Point point = null;
            if (geomDat != null)
            {
                try
                {
                    point = (Point)geomDat.Geometry.FirstOrDefault();
                }
                catch
                {
                    return null;
                }
            }

            return point;
        }

        private GeometryData GetGeometryData(string attrName, long parentFid)
        {
            GeometryData legendData = null;
            if (geometryDictionary.TryGetValue(CreateDictKey(attrName, parentFid.ToString()), out legendData))
            {
                return legendData;
            }

            return null;
        }

        private string CreateDictKey(string name, string key)
        {
            return string.Format("{0}_{1}", name, key);
        }
    }

    /// <summary>
    /// Normalizes raw attribute values through three lookup tables filled once in the constructor;
    /// each Get method reports success and puts the canonical string in value.
    /// </summary>
    internal class ValueMapper
    {
        private const string LEFT = "Left";
        private const string CENTER = "Center";
        private const string RIGHT = "Right";
        private const string TOP = "Top";
        private const string CAP = "Cap";
        private const string HALF = "Half";
        private const string BASE = "Base";
        private const string BOTTOM = "Bottom";
        private const string FALSE = "false";
        private const string TRUE = "true";

        private Dictionary<string, string> haligmentMapping = new Dictionary<string, string>();
        private Dictionary<string, string> valigmentMapping = new Dictionary<string, string>();
        /// <summary>
        /// Each table maps raw input text to one of the constants above, and because Dictionary.Add
        /// throws on a repeated key, every key appears only once per table.
        /// </summary>
        private Dictionary<string, string> booleanMapping = new Dictionary<string, string>();

        internal ValueMapper()
        {
            FillHaligmentDictionary();
            FillValigmentDicitonary();
            FillBooleanDictionray();
        }

        private void FillHaligmentDictionary()
        {
            haligmentMapping.Add("Links", LEFT);
            haligmentMapping.Add("Mittelpunkt", CENTER);
            haligmentMapping.Add("Rechts", RIGHT);

            haligmentMapping.Add(LEFT, LEFT);
            haligmentMapping.Add(CENTER, CENTER);
            haligmentMapping.Add(RIGHT, RIGHT);

            haligmentMapping.Add("1", LEFT);
            haligmentMapping.Add("2", CENTER);
            haligmentMapping.Add("3", RIGHT);
        }

        private void FillValigmentDicitonary()
        {
            valigmentMapping.Add("Oben", TOP);
            valigmentMapping.Add("Oberlinie", CAP);
            valigmentMapping.Add("Halblinie", HALF);
            valigmentMapping.Add("Basislinie", BASE);
            valigmentMapping.Add("Unten", BOTTOM);
            
            valigmentMapping.Add(TOP, TOP);
            valigmentMapping.Add("Capline", CAP);
            valigmentMapping.Add("Halfline", HALF);
            valigmentMapping.Add("Baseline", BASE);
            valigmentMapping.Add(BOTTOM, BOTTOM);

            // Vertical codes count up from the bottom: "1" is Bottom and "5" is Top, with "3"
            // mapping to Half.
            valigmentMapping.Add("5", TOP);
            valigmentMapping.Add("4", CAP);
            valigmentMapping.Add("3", HALF);
            valigmentMapping.Add("2", BASE);
            valigmentMapping.Add("1", BOTTOM);
        }

        private void FillBooleanDictionray()
        {
            booleanMapping.Add(FALSE, FALSE);
            booleanMapping.Add(TRUE, TRUE);
            booleanMapping.Add("falsch", FALSE);
            booleanMapping.Add("wahr", TRUE);
            booleanMapping.Add("nein", FALSE);
            booleanMapping.Add("ja", TRUE);
            booleanMapping.Add("0", FALSE);
            booleanMapping.Add("1", TRUE);
        }

        /// <summary>
        /// The lookup is case-sensitive on key.ToString(), so "left" finds nothing. A miss leaves
        /// value null and returns false, while a null key throws inside ToString and lands in the
        /// catch, which sets value to an empty string.
        /// </summary>
        internal bool GetHaligmentValue(object key, out string value)
        {
            try
            {
                haligmentMapping.TryGetValue(key.ToString(), out value);
                if (value == null)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                value = string.Empty;
                return false;
            }
        }

        internal bool GetValigmentValue(object key, out string value)
        {
            try
            {
                valigmentMapping.TryGetValue(key.ToString(), out value);
                if (value == null)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                value = string.Empty;
                return false;
            }
        }

        internal bool GetBooleanValue(object key, out string value)
        {
            try
            {
                // Only the boolean lookup lower-cases the key, so "Ja", "WAHR" and "True" all
                // match; the result is still the string "true" or "false", not a bool.
                booleanMapping.TryGetValue(key.ToString().ToLower(), out value);
                if (value == null)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                value = string.Empty;
                return false;
            }
        }
    }
}
