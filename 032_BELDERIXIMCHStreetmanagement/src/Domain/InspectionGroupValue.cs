using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.Streetmanagement.Domain
{
    /// <summary>
    /// Provides logic for determining and assigning a group domain value for an <see cref="Feature"/> based on multiple numeric attributvalues.
    /// The inspection group is resolved by evaluating all specified source attributes and selecting the highest value, counting how often it occurs.
    /// </summary>
    internal sealed class InspectionGroupValue
    {
        private readonly string domainName;
        private readonly string destinationAttributeName;
        private readonly List<string> sourceAttributNames;
        /// <summary>
        /// Null means the raise step is off; only the second constructor sets it.
        /// </summary>
        private readonly int? raiseThreshold;
        private readonly FeatureClass featureClass;
        private DomainEntries domainEntries;
        private bool isReady;

        private bool raiseEnabled => raiseThreshold.HasValue;

        /// <summary>
        /// Stays empty unless attribute validation fails, so a not-ready instance may return an
        /// empty string from GetDomainValue.
        /// </summary>
        private string errorValue = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="InspectionGroupValue"/> class.
        /// </summary>
        /// <param name="featureClass">The feature class containing the feature to evaluate.</param>
        /// <param name="destinationAttributeName">The destination attribute to assign value.</param>
        /// <param name="attributNames">List of attribute names to evaluate.</param>
        /// <param name="domainName">
        /// domain name
        /// </param>
        internal InspectionGroupValue(FeatureClass featureClass, string destinationAttributeName, string[] attributNames, string domainName)
        {
            this.domainName = domainName;
            this.destinationAttributeName = destinationAttributeName;
            sourceAttributNames = attributNames.ToList();
            this.featureClass = featureClass;
            // Validation runs once in the constructor; if it fails every later call returns 0 or
            // the error text without touching attributes.
            isReady = Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InspectionGroupValue"/> class.
        /// </summary>
        /// <param name="featureClass">The feature class containing the feature to evaluate.</param>
        /// <param name="destinationAttributName">The destination attribute to assign value.</param>
        /// <param name="attributNames">List of attribute names to evaluate.</param>
        /// <param name="domainName">
        /// domain name
        /// </param>
        /// <param name="raiseThreshold">
        /// Threshold of feature to raise group value
        /// </param>
        internal InspectionGroupValue(FeatureClass featureClass, string destinationAttributName, string[] attributNames, string domainName, int raiseThreshold)
        {
            this.domainName = domainName;
            this.destinationAttributeName = destinationAttributName;
            sourceAttributNames = attributNames.ToList();
            this.raiseThreshold = raiseThreshold;
            this.featureClass = featureClass;
            isReady = Init();
        }

        /// <summary>
        /// Initializes domain values and validates attribute configuration.
        /// </summary>
        private bool Init()
        {
            if (string.IsNullOrEmpty(domainName))
            {
                return false;
            }

            //Check incoming attributes for type integer
            return CheckAttributes() && LoadDomainValues();
        }

        /// <summary>
        /// Validates that all configured attributes exist and are of type <see cref="DataType.Integer"/>.
        /// </summary>
        /// <returns><see langword="true"/> if all attributes are valid; otherwise, <see langword="false"/>.</returns>
        private bool CheckAttributes()
        {
            if (featureClass == null)
            {
                return false;
            }

            if (sourceAttributNames == null || sourceAttributNames.Count == 0)
            {
                return false;
            }

            foreach (string attributeName in sourceAttributNames)
            {
                // A missing attribute gives null, which also fails this check, so unknown names
                // are reported the same way as wrong types.
                if (featureClass.Attributes[attributeName]?.Type != DataType.Integer)
                {
                    errorValue = Resources.GroupValuesControlMessageDatatyp;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the domain values for validation and lookup.
        /// </summary>
        private bool LoadDomainValues()
        {
            if (domainEntries != null)
            {
                return true;
            }

            if (string.IsNullOrEmpty(domainName))
            {
                return false;
            }

            // A missing domain leaves the instance not ready without setting an error text.
            if (!featureClass.Connection.Domains.Contains(domainName))
            {
                return false;
            }

            domainEntries = featureClass.Connection.Domains[domainName].Entries;
            return true;
        }

        /// <summary>
        /// Determines the final group domain key based on the provided feature’s attribute values.
        /// The method selects the highest valid numeric attribute value, counts how often it occurs,
        /// and optionally raises it if the threshold is reached.
        /// </summary>
        /// <param name="feature">The feature to evaluate.</param>
        /// <returns>Resulting group domain key identifier, or 0 if none apply.</returns>
        private long GetDomainKey(Feature feature)
        {
            if (!isReady || feature == null)
            {
                return 0;
            }

            long count = 0;
            long number = 0;
            foreach (string attributeName in sourceAttributNames)
            {
                // Null values are skipped, so they neither raise the maximum nor count toward it.
                if (!feature.Attributes[attributeName].IsDBNull)
                {
                    long value = feature.Attributes[attributeName].ValueLong;

                    // Tracks the maximum and how many attributes hold it; values of 0 or below
                    // never beat the starting 0 and all-null or all-zero input gives key 0.
                    // Example: values 2, 3, 3 give number 3 and count 2.
                    if (value > number)
                    {
                        number = (int)value;
                        count = 1;
                        continue;
                    }

                    if (value == number)
                    {
                        count++;
                    }
                }
            }

            if (raiseEnabled)
            {
                // With threshold 2 and values 2, 3, 3 the result is raised to 4, but only while
                // number is below the domain entry count, so it never passes that count.
                if (count >= raiseThreshold && number < domainEntries.Count)
                {
                    number++;
                }
            }

            return number;
        }

        /// <summary>
        /// Retrieves the display string for a feature’s resolved group domain key.
        /// </summary>
        /// <param name="feature">The target feature.</param>
        /// <returns>The display value for the determined group domain key, or an empty string if none apply.</returns>
        internal string GetDomainValue(Feature feature)
        {
            if (!isReady)
            {
                return errorValue;
            }

            var domainKey = GetDomainKey(feature);

            // Key 0 means nothing applies; an empty string is returned without a lookup.
            if (domainKey == 0)
            {
                return string.Empty;
            }

            // A key that has no domain entry gives an empty string instead of an exception.
            try
            {
                return domainEntries[domainKey].Value;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Sets feature attributvalue of external group attribut based on the evaluated group results.
        /// </summary>
        /// <param name="feature">The target feature.</param>
        internal void SetGroupValue(Feature feature)
        {
            if (!isReady || string.IsNullOrEmpty(destinationAttributeName))
            {
                return;
            }

            // Only an existing integer destination is written; otherwise the feature is left
            // unchanged and not updated.
            if (!feature.Attributes.Contains(destinationAttributeName) || feature.Attributes[destinationAttributeName].Type != DataType.Integer)
            {
                return;
            }

            var attribute = feature.Attributes[destinationAttributeName];

            var domainKey = GetDomainKey(feature);

            SetValue(attribute, domainKey);

            // The feature is written back to its class after the attribute change, even when the
            // value was cleared.
            feature.FeatureClass.UpdateFeature(ref feature);
        }

        /// <summary>
        /// Assigns a numeric value to an attribute, capped at 5; a value of 0 clears the attribute.
        /// </summary>
        /// <param name="attribute">Target attribute.</param>
        /// <param name="value">Numeric value to assign.</param>
        private void SetValue(Attribute attribute, double value)
        {
            // Zero clears the attribute rather than storing 0. Example: key 7 is stored as 5, key
            // 3 as 3.
            if (value == 0)
            {
                attribute.Value = null;
                return;
            }

            if (value > 5)
            {
                attribute.Value = 5d;
                return;
            }

            attribute.Value = value;
        }
    }
}
