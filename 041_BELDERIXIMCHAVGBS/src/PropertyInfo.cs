using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS
{
    /// <summary>
    /// Represents a dictionary of property information
    /// </summary>
    public class PropertyInfoList : Dictionary<long, PropertyInfo>
    {
        public PropertyInfoList()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AVGBS.PropertyInfoList
        /// class that contains elements copied from the
        /// dictionary specified through its parameter.
        /// </summary>
        /// <param name="collection">Dictionary{long, PropertyInfo} of PropertyInfo</param>
        public PropertyInfoList(Dictionary<long, PropertyInfo> collection) : base(collection)
        { }

        /// <summary>
        /// Adds a range of <see cref="Dictionary{long, PropertyInfo}">Dictionary</see> 
        /// to the <see cref="AVGBS.PropertyInfoList">AVGBS.PropertyInfoList</see>
        /// </summary>
        /// <param name="collection">Dictionary{long, PropertyInfo} which will be added to this instance</param>
        public void AddRange(Dictionary<long, PropertyInfo> collection)
        {
            // Entries with an existing key overwrite the stored value; new keys are added. Same
            // result as assigning this[item.Key] directly.
            foreach (KeyValuePair<long, PropertyInfo> item in collection)
            {
                if (this.ContainsKey(item.Key))
                {
                    //Update record
                    this[item.Key] = item.Value;
                }
                else
                {
                    //New record
                    Add(item.Key, item.Value);
                }
            }
        }
    }

    /// <summary>
    /// Represents the information of a property and its specializations
    /// </summary>
    public class PropertyInfo
    {
        private long _fidProperty;
        /// <summary>
        /// Always starts as an empty list; the getter has no setter, so callers fill it in place.
        /// </summary>
        private List<PropertySpecialization> _specializations = new List<PropertySpecialization>();
        private PropertySpecType _specializationType;

        /// <summary>
        /// Feature ID of the property
        /// </summary>
        public long FidProperty
        {
            get { return this._fidProperty; }
            set { this._fidProperty = value; }
        }

        /// <summary>
        /// A number of specializations of the property
        /// </summary>
        public List<PropertySpecialization> Specializations
        {
            get { return this._specializations; }
        }

        /// <summary>
        /// The type of the specialization
        /// </summary>
        public PropertySpecType SpecializationType
        {
            get { return this._specializationType; }
            set { this._specializationType = value; }
        }

        private int _tbPropertyTypeID;
        /// <summary>
        /// ID of the property type
        /// </summary>
        public int TbPropertyTypeID
        {
            get { return _tbPropertyTypeID; }
            set { _tbPropertyTypeID = value; }
        }

        private string _number;
        /// <summary>
        /// Surveying number
        /// </summary>
        public string Number
        {
            get { return _number; }
            set { _number = value; }
        }

        private int _dprLevel;
        /// <summary>
        /// Degree of precision risk level
        /// </summary>
        public int DprLevel
        {
            get { return _dprLevel; }
            set { _dprLevel = value; }
        }

        public override string ToString()
        {
            // Returns null when no number is set.
            return Number;
        }
    }

    /// <summary>
    /// Represents a specialization information which can be serialized
    /// </summary>
    public class PropertySpecialization
    {
        private long _fidSpecialization;
        private long _fidSurface;

        /// <summary>
        /// Feature ID of the specialization(can be 0 if not obtainable)
        /// </summary>
        public long FidSpecialization
        {
            get { return this._fidSpecialization; }
            set { this._fidSpecialization = value; }
        }

        /// <summary>
        /// Feature ID of the surface of the specialization
        /// </summary>
        public long FidSurface
        {
            get { return this._fidSurface; }
            set { this._fidSurface = value; }
        }
    }
}
