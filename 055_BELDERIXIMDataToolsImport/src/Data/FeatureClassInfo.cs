/*
 * Tracks one feature class through the import: its name, model flag, exclusion, parent relations,
 * order and availability, and its attributes. Attributes are split into two dictionaries by the
 * same rule everywhere. An attribute goes into ImportAttributes only when its Availability is Both
 * and it is not excluded; otherwise it goes into IgnoredAttributes. AddAttribute rejects a name
 * already present in either dictionary. UpdateAttribute moves a known attribute between the
 * dictionaries after its flags change, and silently does nothing for a name in neither. HasOid is
 * worked out from ImportAttributes on its first read and then cached.
 */
using Autodesk.Map.IM.Data.Provider;
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.Data.Tools.Core.Data;
using BELDERIX.IM.Data.Tools.Core.Database;
using BELDERIX.IM.Data.Tools.Core.Logging;

namespace BELDERIX.IM.Data.Tools.Import.Data
{
    /// <summary>
    /// Informations related to an FeatureClass used for importing
    /// </summary>
    internal class FeatureClassInfo
    {
        internal string Name { get; }

        internal bool IsModelFeatureClass { get; }

        /// <summary>
        /// Is FeatureClass excluded for import
        /// </summary>
        internal bool IsExcluded { get; set; }

        /// <summary>
        /// Reason for exluding the FeatureClass from import
        /// </summary>
        internal string ExcludeReason { get; set; }

        /// <summary>
        /// Required for import FeatureClasses
        /// </summary>
        internal HashSet<string> ParentRelations { get; set; } = new HashSet<string>();    

        /// <summary>
        /// Informations related to occurring attributes
        /// key = attribute name
        /// </summary>
        private Dictionary<string, AttributeInfo> importAttributes = new Dictionary<string, AttributeInfo>();

        /// <summary>
        /// Informations related to occurring attributes
        /// key = attribute name
        /// </summary>
        internal IReadOnlyDictionary<string, AttributeInfo> ImportAttributes => importAttributes;

        /// <summary>
        /// Informations related to ignored attributes
        /// key = attribute name
        /// </summary>
        private Dictionary<string, AttributeInfo> ignoredAttributes = new Dictionary<string, AttributeInfo>();

        /// <summary>
        /// Informations related to ignored attributes
        /// key = attribute name
        /// </summary>
        internal IReadOnlyDictionary<string, AttributeInfo> IgnoredAttributes => ignoredAttributes;

        /// <summary>
        /// Null means not yet computed. The cache is never reset, so attributes added or moved
        /// after the first HasOid read do not change the answer.
        /// </summary>
        private bool? hasOid = null;

        internal bool HasOid
        {
            get
            {
                if (!hasOid.HasValue)
                {
                    // The OID attribute name depends on IsModelFeatureClass. If that attribute was
                    // put in IgnoredAttributes, for example because it is excluded, HasOid is
                    // false.
                    hasOid = importAttributes.ContainsKey(FeatureClassHelper.GetOidAttributeName(IsModelFeatureClass));
                }
                return hasOid.Value;
            }
        }

        internal int Order { get; set; } = int.MaxValue;


        internal FeatureClassAvailability Availability { get; set; } = FeatureClassAvailability.Both;

        internal FeatureClassInfo(FeatureClass featureClass)
        {
            Name = featureClass.Name;
            IsModelFeatureClass = featureClass.IsModelFeatureClass;
        }

        internal void AddAttribute(AttributeInfo importAttribute)
        {
            // A name is checked against both dictionaries, so one attribute can never sit in both.
            // A repeat throws ArgumentException naming the class and the attribute.
            if (importAttributes.ContainsKey(importAttribute.Name) || ignoredAttributes.ContainsKey(importAttribute.Name))
            {
                throw new ArgumentException("An element with the same key already exists (FeatureClass: " + Name + ", Attribute: " + importAttribute.Name + ").");
            }

            // Example: an attribute with Availability Both goes to ImportAttributes unless
            // IsExcluded is set, in which case it goes to IgnoredAttributes.
            if (importAttribute.Availability == AttributeAvailability.Both && !importAttribute.IsExcluded)
            {
                importAttributes.Add(importAttribute.Name, importAttribute);
            }
            else
            {
                ignoredAttributes.Add(importAttribute.Name, importAttribute);
            }
        }

        internal void UpdateAttribute(AttributeInfo importAttribute)
        {
            if (importAttributes.ContainsKey(importAttribute.Name))
            {
                // Example: an attribute that was imported but has now been marked excluded is
                // removed here and added to IgnoredAttributes.
                if (importAttribute.Availability != AttributeAvailability.Both || importAttribute.IsExcluded)
                {
                    importAttributes.Remove(importAttribute.Name);
                    ignoredAttributes.Add(importAttribute.Name, importAttribute);
                }
                else
                {
                    // Replaces the stored entry with the passed object, which may be a different
                    // instance with the same name.
                    importAttributes[importAttribute.Name] = importAttribute;
                }
            }
            else if (ignoredAttributes.ContainsKey(importAttribute.Name))
            {
                // Moves a previously ignored attribute back into the import set once it is
                // available on both sides and not excluded.
                if (importAttribute.Availability == AttributeAvailability.Both && !importAttribute.IsExcluded)
                {
                    ignoredAttributes.Remove(importAttribute.Name);
                    importAttributes.Add(importAttribute.Name, importAttribute);
                }
                else
                {
                    ignoredAttributes[importAttribute.Name] = importAttribute;
                }
            }
        }
    }
}
